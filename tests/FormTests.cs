using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ssunpack.Tests
{
    public class FormTests : IDisposable
    {
        private readonly string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;

        public FormTests()
        {
            // Mono's open dialog falls back to the desktop folder when the one it remembers is gone,
            // and warns when that is missing too.
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));
        }

        public void Dispose() { Directory.Delete(dir, true); }

        // Types the path into the open dialog's file name box (the combo box that isn't the
        // filter) and clicks Open.
        private static Action<Form> Choose(string path)
        {
            return f =>
            {
                f.Controls.OfType<ComboBox>().First(c => !c.Text.StartsWith("Volume files")).Text = path;
                Dialogs.Click(f, "Open");
            };
        }

        [Fact]
        public void MainWindowOpensAVolumeAndListsItsFiles()
        {
            string bad = Path.Combine(dir, "bad.vol");
            File.WriteAllText(bad, "not a volume");
            using (FormMain main = new FormMain())
            {
                main.Show();
                ListView list = Dialogs.Get<ListView>(main, "lstFiles");
                Button extract = Dialogs.Get<Button>(main, "btnExtract");
                Assert.False(extract.Enabled);

                using (Dialogs.Then(Choose(TestVolume.Write(dir))))
                    Dialogs.Click(main, "Open...");
                Assert.Equal(new[] { "a.txt 5", "b.bin 3" },
                    list.Items.Cast<ListViewItem>().Select(i => i.Text + " " + i.SubItems[1].Text));
                Assert.True(extract.Enabled);

                // A file that is not a volume is refused with a warning, and the list stays.
                string caption = null;
                using (Dialogs.Then(Choose(bad), warning => { caption = warning.Text; warning.Close(); }))
                    Dialogs.Click(main, "Open...");
                Assert.Equal("SS Unpack", caption);
                Assert.Equal(2, list.Items.Count);
            }
        }

        [Fact]
        public void MainWindowExtractsThroughTheOptionsDialog()
        {
            string outDir = Directory.CreateDirectory(Path.Combine(dir, "out")).FullName;
            string a = Path.Combine(outDir, "a.txt"), b = Path.Combine(outDir, "b.bin");
            File.WriteAllText(a, "old");
            using (FormMain main = new FormMain())
            {
                main.Show();
                using (Dialogs.Then(Choose(TestVolume.Write(dir))))
                    Dialogs.Click(main, "Open...");

                // A missing folder is refused and the dialog stays open until an existing one is
                // given; without Overwrite the existing file is left alone.
                using (Dialogs.Then(
                    opt => { Dialogs.Get<TextBox>(opt, "txtDir").Text = Path.Combine(dir, "missing"); Dialogs.Click(opt, "OK"); },
                    warning => warning.Close(),
                    opt => { Dialogs.Get<TextBox>(opt, "txtDir").Text = outDir; Dialogs.Click(opt, "OK"); }))
                    Dialogs.Click(main, "Extract...");
                Assert.Equal("old", File.ReadAllText(a));
                Assert.Equal(TestVolume.B, File.ReadAllBytes(b));

                // The folder is stored for the next time, and with Overwrite the file is replaced.
                string stored = null;
                using (Dialogs.Then(opt =>
                {
                    stored = Dialogs.Get<TextBox>(opt, "txtDir").Text;
                    Dialogs.Get<CheckBox>(opt, "chkOverwrite").Checked = true;
                    Dialogs.Click(opt, "OK");
                }))
                    Dialogs.Click(main, "Extract...");
                Assert.Equal(outDir, stored);
                Assert.Equal(TestVolume.A, File.ReadAllBytes(a));

                // Cancel writes nothing.
                File.Delete(a);
                File.Delete(b);
                using (Dialogs.Then(opt => Dialogs.Click(opt, "Cancel")))
                    Dialogs.Click(main, "Extract...");
                Assert.Empty(Directory.GetFiles(outDir));
            }
        }
    }
}
