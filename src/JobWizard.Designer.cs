namespace MPEG4Watcher
{
    partial class JobWizard
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(JobWizard));
            this.txtUnpackTo = new System.Windows.Forms.TextBox();
            this.buttBrowseUnpack = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.txtFolder = new System.Windows.Forms.TextBox();
            this.buttBrowseFolder = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.buttOk = new System.Windows.Forms.Button();
            this.buttCancel = new System.Windows.Forms.Button();
            this.lblStatus = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtJobName = new System.Windows.Forms.TextBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.txtCommands = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.buttRunProgram = new System.Windows.Forms.Button();
            this.txtRunProgram = new System.Windows.Forms.TextBox();
            this.cbRunProgram = new System.Windows.Forms.CheckBox();
            this.pnlRunProgram = new System.Windows.Forms.Panel();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.pnlRunProgram.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtUnpackTo
            // 
            this.txtUnpackTo.BackColor = System.Drawing.Color.White;
            this.txtUnpackTo.Location = new System.Drawing.Point(9, 97);
            this.txtUnpackTo.Name = "txtUnpackTo";
            this.txtUnpackTo.ReadOnly = true;
            this.txtUnpackTo.Size = new System.Drawing.Size(263, 20);
            this.txtUnpackTo.TabIndex = 11;
            // 
            // buttBrowseUnpack
            // 
            this.buttBrowseUnpack.Location = new System.Drawing.Point(278, 94);
            this.buttBrowseUnpack.Name = "buttBrowseUnpack";
            this.buttBrowseUnpack.Size = new System.Drawing.Size(69, 23);
            this.buttBrowseUnpack.TabIndex = 10;
            this.buttBrowseUnpack.Text = "Browse";
            this.buttBrowseUnpack.UseVisualStyleBackColor = true;
            this.buttBrowseUnpack.Click += new System.EventHandler(this.buttBrowseUnpack_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 42);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(87, 13);
            this.label1.TabIndex = 9;
            this.label1.Text = "Watch this folder";
            // 
            // txtFolder
            // 
            this.txtFolder.BackColor = System.Drawing.Color.White;
            this.txtFolder.Location = new System.Drawing.Point(9, 58);
            this.txtFolder.Name = "txtFolder";
            this.txtFolder.ReadOnly = true;
            this.txtFolder.Size = new System.Drawing.Size(263, 20);
            this.txtFolder.TabIndex = 8;
            // 
            // buttBrowseFolder
            // 
            this.buttBrowseFolder.Location = new System.Drawing.Point(278, 55);
            this.buttBrowseFolder.Name = "buttBrowseFolder";
            this.buttBrowseFolder.Size = new System.Drawing.Size(69, 23);
            this.buttBrowseFolder.TabIndex = 7;
            this.buttBrowseFolder.Text = "Browse";
            this.buttBrowseFolder.UseVisualStyleBackColor = true;
            this.buttBrowseFolder.Click += new System.EventHandler(this.buttBrowseFolder_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 81);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(105, 13);
            this.label2.TabIndex = 12;
            this.label2.Text = "Unpack to this folder";
            // 
            // buttOk
            // 
            this.buttOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttOk.Location = new System.Drawing.Point(229, 198);
            this.buttOk.Name = "buttOk";
            this.buttOk.Size = new System.Drawing.Size(69, 23);
            this.buttOk.TabIndex = 13;
            this.buttOk.Text = "Ok";
            this.buttOk.UseVisualStyleBackColor = true;
            this.buttOk.Click += new System.EventHandler(this.buttOk_Click);
            // 
            // buttCancel
            // 
            this.buttCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttCancel.Location = new System.Drawing.Point(304, 198);
            this.buttCancel.Name = "buttCancel";
            this.buttCancel.Size = new System.Drawing.Size(69, 23);
            this.buttCancel.TabIndex = 14;
            this.buttCancel.Text = "Cancel";
            this.buttCancel.UseVisualStyleBackColor = true;
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(6, 127);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(157, 13);
            this.lblStatus.TabIndex = 15;
            this.lblStatus.Text = "Set input and output directories!";
            this.lblStatus.Visible = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 3);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 13);
            this.label3.TabIndex = 17;
            this.label3.Text = "Job name";
            // 
            // txtJobName
            // 
            this.txtJobName.BackColor = System.Drawing.Color.White;
            this.txtJobName.Location = new System.Drawing.Point(9, 19);
            this.txtJobName.Name = "txtJobName";
            this.txtJobName.Size = new System.Drawing.Size(263, 20);
            this.txtJobName.TabIndex = 1;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new System.Drawing.Point(12, 12);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(361, 180);
            this.tabControl1.TabIndex = 18;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.label3);
            this.tabPage1.Controls.Add(this.lblStatus);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Controls.Add(this.txtJobName);
            this.tabPage1.Controls.Add(this.buttBrowseFolder);
            this.tabPage1.Controls.Add(this.txtFolder);
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Controls.Add(this.buttBrowseUnpack);
            this.tabPage1.Controls.Add(this.txtUnpackTo);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(353, 154);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "General";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.pnlRunProgram);
            this.tabPage2.Controls.Add(this.cbRunProgram);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(353, 154);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Advanced";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // txtCommands
            // 
            this.txtCommands.BackColor = System.Drawing.Color.White;
            this.txtCommands.Location = new System.Drawing.Point(3, 42);
            this.txtCommands.Name = "txtCommands";
            this.txtCommands.Size = new System.Drawing.Size(263, 20);
            this.txtCommands.TabIndex = 21;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(3, 26);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(62, 13);
            this.label5.TabIndex = 20;
            this.label5.Text = "Commands:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(3, 64);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(185, 39);
            this.label4.TabIndex = 19;
            this.label4.Text = "You can use these commands:\r\n%W - Directory that were watched\r\n%D - Directory where files were saved";
            // 
            // buttRunProgram
            // 
            this.buttRunProgram.Location = new System.Drawing.Point(272, 0);
            this.buttRunProgram.Name = "buttRunProgram";
            this.buttRunProgram.Size = new System.Drawing.Size(69, 23);
            this.buttRunProgram.TabIndex = 9;
            this.buttRunProgram.Text = "Browse";
            this.buttRunProgram.UseVisualStyleBackColor = true;
            this.buttRunProgram.Click += new System.EventHandler(this.buttRunProgram_Click);
            // 
            // txtRunProgram
            // 
            this.txtRunProgram.BackColor = System.Drawing.Color.White;
            this.txtRunProgram.Location = new System.Drawing.Point(3, 3);
            this.txtRunProgram.Name = "txtRunProgram";
            this.txtRunProgram.ReadOnly = true;
            this.txtRunProgram.Size = new System.Drawing.Size(263, 20);
            this.txtRunProgram.TabIndex = 10;
            // 
            // cbRunProgram
            // 
            this.cbRunProgram.AutoSize = true;
            this.cbRunProgram.Location = new System.Drawing.Point(6, 8);
            this.cbRunProgram.Name = "cbRunProgram";
            this.cbRunProgram.Size = new System.Drawing.Size(213, 17);
            this.cbRunProgram.TabIndex = 0;
            this.cbRunProgram.Text = "Run this program when the jobb is done";
            this.cbRunProgram.UseVisualStyleBackColor = true;
            this.cbRunProgram.CheckedChanged += new System.EventHandler(this.cbRunProgram_CheckedChanged);
            // 
            // pnlRunProgram
            // 
            this.pnlRunProgram.Controls.Add(this.txtRunProgram);
            this.pnlRunProgram.Controls.Add(this.txtCommands);
            this.pnlRunProgram.Controls.Add(this.buttRunProgram);
            this.pnlRunProgram.Controls.Add(this.label5);
            this.pnlRunProgram.Controls.Add(this.label4);
            this.pnlRunProgram.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlRunProgram.Enabled = false;
            this.pnlRunProgram.Location = new System.Drawing.Point(3, 29);
            this.pnlRunProgram.Name = "pnlRunProgram";
            this.pnlRunProgram.Size = new System.Drawing.Size(347, 122);
            this.pnlRunProgram.TabIndex = 22;
            // 
            // JobWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(385, 227);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.buttCancel);
            this.Controls.Add(this.buttOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "JobWizard";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Jobwizard";
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.pnlRunProgram.ResumeLayout(false);
            this.pnlRunProgram.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TextBox txtUnpackTo;
        private System.Windows.Forms.Button buttBrowseUnpack;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtFolder;
        private System.Windows.Forms.Button buttBrowseFolder;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button buttOk;
        private System.Windows.Forms.Button buttCancel;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtJobName;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button buttRunProgram;
        private System.Windows.Forms.TextBox txtRunProgram;
        private System.Windows.Forms.CheckBox cbRunProgram;
        private System.Windows.Forms.TextBox txtCommands;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Panel pnlRunProgram;
    }
}
