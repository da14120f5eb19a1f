using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ssunpack.Tests
{
    /// <summary>
    /// Acts on the modal dialogs that the program opens, from a timer that ticks inside their
    /// message loops: each step takes the next window that comes on top, and one that comes after
    /// the last step is closed, so that no test is left waiting. Disposing it stops the timer.
    /// </summary>
    public static class Dialogs
    {
        public static IDisposable Then(params Action<Form>[] steps)
        {
            Form[] before = Application.OpenForms.Cast<Form>().ToArray();
            Form last = null;
            int next = 0;
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible);
                if (top == null || top == last || before.Contains(top))
                    return;
                last = top;
                // Posted, so that a dialog the step opens is not run inside this tick.
                Action<Form> step = next < steps.Length ? steps[next++] : f => f.Close();
                top.BeginInvoke(step, top);
            };
            timer.Start();
            return timer;
        }

        public static T Get<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls[name];
        }

        public static void Click(Form form, string text)
        {
            form.Controls.OfType<Button>().First(b => b.Text == text).PerformClick();
        }
    }
}
