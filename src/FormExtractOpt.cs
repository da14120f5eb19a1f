/*
 * Shows a dialog that asks for an extraction folder and whether to overwrite existing files,
 * keeping the last folder in a per-user registry value. On load it fills the text box from the
 * registry, and the browse button can replace that text. OK accepts only an existing folder, saves
 * it back and closes with DialogResult.OK. Callers then read ExtractDirectory and Overwrite, which
 * hold "" and false until OK succeeds; Cancel leaves them at those values.
 */
using System;
using System.Windows.Forms;
using System.IO;
using Microsoft.Win32;

namespace ssunpack
{
    public class FormExtractOpt : Form
    {
        private System.ComponentModel.IContainer components;
        private FolderBrowserDialog folderSelect;
        private TextBox txtDir;
        private CheckBox chkOverwrite;
        private Label lblHdr;
        private Button btnDir;
        private Button btnOK;
        private Button btnCancel;

        private string strDir = "";
        private string strRegPath = "HKEY_CURRENT_USER\\Software\\Bluefin Labs\\SS_Unpack";
        private bool doOverwrite = false;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormExtractOpt));
            this.folderSelect = new System.Windows.Forms.FolderBrowserDialog();
            this.txtDir = new System.Windows.Forms.TextBox();
            this.chkOverwrite = new System.Windows.Forms.CheckBox();
            this.lblHdr = new System.Windows.Forms.Label();
            this.btnDir = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // folderSelect
            // 
            this.folderSelect.Description = "Select folder for volume extraction.";
            // 
            // txtDir
            // 
            this.txtDir.Location = new System.Drawing.Point(8, 24);
            this.txtDir.Name = "txtDir";
            this.txtDir.Size = new System.Drawing.Size(216, 21);
            this.txtDir.TabIndex = 0;
            this.txtDir.WordWrap = false;
            // 
            // chkOverwrite
            // 
            this.chkOverwrite.Location = new System.Drawing.Point(8, 64);
            this.chkOverwrite.Name = "chkOverwrite";
            this.chkOverwrite.Size = new System.Drawing.Size(216, 17);
            this.chkOverwrite.TabIndex = 1;
            this.chkOverwrite.Text = "Overwrite existing files";
            this.chkOverwrite.UseVisualStyleBackColor = true;
            // 
            // lblHdr
            // 
            this.lblHdr.AutoSize = true;
            this.lblHdr.Location = new System.Drawing.Point(8, 8);
            this.lblHdr.Name = "lblHdr";
            this.lblHdr.Size = new System.Drawing.Size(90, 13);
            this.lblHdr.TabIndex = 2;
            this.lblHdr.Text = "Extract to folder:";
            // 
            // btnDir
            // 
            this.btnDir.Location = new System.Drawing.Point(232, 24);
            this.btnDir.Name = "btnDir";
            this.btnDir.Size = new System.Drawing.Size(28, 21);
            this.btnDir.TabIndex = 3;
            this.btnDir.Text = "...";
            this.btnDir.UseVisualStyleBackColor = true;
            this.btnDir.Click += new System.EventHandler(this.btnDir_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(264, 64);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(264, 96);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // FormExtractOpt
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(344, 124);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnDir);
            this.Controls.Add(this.lblHdr);
            this.Controls.Add(this.chkOverwrite);
            this.Controls.Add(this.txtDir);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormExtractOpt";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Starsiege Unpack - Extraction Options";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.FormExtractOpt_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public FormExtractOpt()
        {
            InitializeComponent();
        }

        private void FormExtractOpt_Load(object sender, EventArgs e)
        {
            // GetValue returns null only when the registry key itself is missing; if the key
            // exists without this value the default "" comes back and nothing is written.
            object valkey = Registry.GetValue(strRegPath, "ssext", "");
            if (valkey == null)
            { 
                Registry.SetValue(strRegPath, "ssext", "C:\\Dynamix\\Starsiege\\temp");
            }

            txtDir.Text = Registry.GetValue(strRegPath, "ssext", "C:\\Dynamix\\Starsiege\\temp").ToString();
        }

        private void btnDir_Click(object sender, EventArgs e)
        {
            if (folderSelect.ShowDialog(this) == DialogResult.OK)
            {
                txtDir.Text = folderSelect.SelectedPath;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        { 
            if (Directory.Exists(txtDir.Text))
            {
                // Existence is tested on the untrimmed text, while the trimmed path is what gets
                // stored and written back.
                strDir = txtDir.Text.Trim();
                Registry.SetValue(strRegPath, "ssext", strDir);
                doOverwrite = chkOverwrite.Checked;
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else
            {
                MessageBox.Show("The directory does not exist, please select a different directory.",
                    "SS Unpack", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        public string ExtractDirectory
        {
            get { return strDir; }
        }
        public bool Overwrite
        {
            get { return doOverwrite; }
        }
    }
}
