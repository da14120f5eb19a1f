/*
 * A window for browsing and unpacking a volume file. Open asks for a .vol file, builds a Volume
 * from it and lists each entry's name and size, tagging each list item with its Entry. Extract
 * asks FormExtractOpt for a folder and an overwrite flag, then extracts the selected entries or,
 * with no selection, all of them, and reports how many were written and how many were skipped. The
 * vol field carries the open volume between the two buttons.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace ssunpack
{
    public class FormMain : Form
    {
        private System.ComponentModel.IContainer components;
        private OpenFileDialog openVol;
        private ListView lstFiles;
        private ColumnHeader colName;
        private ColumnHeader colSize;
        private Button btnOpen;
        private Button btnExtract;

        /// <summary>
        /// Set only by a successful open, and btnExtract is enabled only after that, so
        /// btnExtract_Click always finds a volume here.
        /// </summary>
        private Volume vol;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.openVol = new System.Windows.Forms.OpenFileDialog();
            this.lstFiles = new System.Windows.Forms.ListView();
            this.colName = new System.Windows.Forms.ColumnHeader();
            this.colSize = new System.Windows.Forms.ColumnHeader();
            this.btnOpen = new System.Windows.Forms.Button();
            this.btnExtract = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // openVol
            // 
            this.openVol.Filter = "Volume files (*.vol)|*.vol";
            // 
            // lstFiles
            // 
            this.lstFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
            this.lstFiles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                this.colName,
                this.colSize});
            this.lstFiles.FullRowSelect = true;
            this.lstFiles.Location = new System.Drawing.Point(8, 8);
            this.lstFiles.Name = "lstFiles";
            this.lstFiles.Size = new System.Drawing.Size(328, 248);
            this.lstFiles.TabIndex = 0;
            this.lstFiles.UseCompatibleStateImageBehavior = false;
            this.lstFiles.View = System.Windows.Forms.View.Details;
            // 
            // colName
            // 
            this.colName.Text = "File name";
            this.colName.Width = 220;
            // 
            // colSize
            // 
            this.colSize.Text = "Size";
            this.colSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.colSize.Width = 80;
            // 
            // btnOpen
            // 
            this.btnOpen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOpen.Location = new System.Drawing.Point(180, 264);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(75, 23);
            this.btnOpen.TabIndex = 1;
            this.btnOpen.Text = "Open...";
            this.btnOpen.UseVisualStyleBackColor = true;
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // btnExtract
            // 
            this.btnExtract.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExtract.Enabled = false;
            this.btnExtract.Location = new System.Drawing.Point(261, 264);
            this.btnExtract.Name = "btnExtract";
            this.btnExtract.Size = new System.Drawing.Size(75, 23);
            this.btnExtract.TabIndex = 2;
            this.btnExtract.Text = "Extract...";
            this.btnExtract.UseVisualStyleBackColor = true;
            this.btnExtract.Click += new System.EventHandler(this.btnExtract_Click);
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(344, 295);
            this.Controls.Add(this.btnExtract);
            this.Controls.Add(this.btnOpen);
            this.Controls.Add(this.lstFiles);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "FormMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Starsiege Unpack";
            this.ResumeLayout(false);
        }

        public FormMain()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A file that is not a volume is refused with a warning, and the list stays as it was.
        /// </summary>
        private void btnOpen_Click(object sender, EventArgs e)
        {
            if (openVol.ShowDialog(this) != DialogResult.OK)
                return;
            try
            {
                // If this throws, vol and the list both keep the previous volume.
                vol = new Volume(openVol.FileName);
            }
            catch (InvalidDataException ex)
            {
                MessageBox.Show(ex.Message, "SS Unpack", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Cleared first, so a second volume replaces the list instead of adding to it.
            lstFiles.Items.Clear();
            foreach (Volume.Entry f in vol.Files)
            {
                ListViewItem item = new ListViewItem(new string[] { f.Name, f.Size.ToString() });
                // The Tag lets btnExtract_Click recover the Entry without searching by name.
                item.Tag = f;
                lstFiles.Items.Add(item);
            }
            btnExtract.Enabled = true;
        }

        /// <summary>
        /// Extracts the selected files, or all of them when none is selected.
        /// </summary>
        private void btnExtract_Click(object sender, EventArgs e)
        {
            using (FormExtractOpt opt = new FormExtractOpt())
            {
                if (opt.ShowDialog(this) != DialogResult.OK)
                    return;
                List<Volume.Entry> which = new List<Volume.Entry>();
                foreach (ListViewItem item in lstFiles.SelectedItems)
                    which.Add((Volume.Entry)item.Tag);
                if (which.Count == 0)
                    which = vol.Files;
                int written = vol.Extract(which, opt.ExtractDirectory, opt.Overwrite);
                // Skipped files are the chosen count minus the written count; for example, 2
                // chosen and 1 written gives "1 files written, 1 existing files left alone."
                MessageBox.Show(written + " files written, " + (which.Count - written) + " existing files left alone.",
                    "SS Unpack", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
    }
}
