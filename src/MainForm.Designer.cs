namespace MPEG4Watcher
{
	partial class MainForm
	{
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.rtbInfo = new System.Windows.Forms.RichTextBox();
			this.logMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.clearLogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.label4 = new System.Windows.Forms.Label();
			this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
			this.label5 = new System.Windows.Forms.Label();
			this.lblTimePassed = new System.Windows.Forms.Label();
			this.lblTimeLeft = new System.Windows.Forms.Label();
			this.buttCheckNow = new System.Windows.Forms.Button();
			this.buttStartTimer = new System.Windows.Forms.Button();
			this.buttStopTimer = new System.Windows.Forms.Button();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.lblStatus = new System.Windows.Forms.ToolStripStatusLabel();
			this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
			this.notifyMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.restoreToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.buttFourCC = new System.Windows.Forms.Button();
			this.buttConfig = new System.Windows.Forms.Button();
			this.buttAbout = new System.Windows.Forms.Button();
			this.lvJobs = new System.Windows.Forms.ListView();
			this.chCheckbox = new System.Windows.Forms.ColumnHeader();
			this.chDate = new System.Windows.Forms.ColumnHeader();
			this.chName = new System.Windows.Forms.ColumnHeader();
			this.buttAddJob = new System.Windows.Forms.Button();
			this.buttRemoveJob = new System.Windows.Forms.Button();
			this.buttEdit = new System.Windows.Forms.Button();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.logMenu.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
			this.statusStrip1.SuspendLayout();
			this.notifyMenu.SuspendLayout();
			this.SuspendLayout();
			// 
			// rtbInfo
			// 
			this.rtbInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.rtbInfo.BackColor = System.Drawing.Color.White;
			this.rtbInfo.ContextMenuStrip = this.logMenu;
			this.rtbInfo.Location = new System.Drawing.Point(12, 166);
			this.rtbInfo.Name = "rtbInfo";
			this.rtbInfo.ReadOnly = true;
			this.rtbInfo.Size = new System.Drawing.Size(436, 58);
			this.rtbInfo.TabIndex = 2;
			this.rtbInfo.Text = "";
			this.rtbInfo.WordWrap = false;
			// 
			// logMenu
			// 
			this.logMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.clearLogToolStripMenuItem,
			this.copyToolStripMenuItem});
			this.logMenu.Name = "logMenu";
			this.logMenu.Size = new System.Drawing.Size(128, 48);
			// 
			// clearLogToolStripMenuItem
			// 
			this.clearLogToolStripMenuItem.Name = "clearLogToolStripMenuItem";
			this.clearLogToolStripMenuItem.Size = new System.Drawing.Size(127, 22);
			this.clearLogToolStripMenuItem.Text = "Clear log";
			this.clearLogToolStripMenuItem.Click += new System.EventHandler(this.clearLogToolStripMenuItem_Click);
			// 
			// copyToolStripMenuItem
			// 
			this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
			this.copyToolStripMenuItem.Size = new System.Drawing.Size(127, 22);
			this.copyToolStripMenuItem.Text = "Copy";
			this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
			// 
			// timer1
			// 
			this.timer1.Interval = 1000;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(12, 115);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(67, 13);
			this.label4.TabIndex = 8;
			this.label4.Text = "Check every";
			// 
			// numericUpDown1
			// 
			this.numericUpDown1.BackColor = System.Drawing.Color.White;
			this.numericUpDown1.Location = new System.Drawing.Point(85, 113);
			this.numericUpDown1.Maximum = new decimal(new int[] {
			10080,
			0,
			0,
			0});
			this.numericUpDown1.Minimum = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.numericUpDown1.Name = "numericUpDown1";
			this.numericUpDown1.ReadOnly = true;
			this.numericUpDown1.Size = new System.Drawing.Size(52, 20);
			this.numericUpDown1.TabIndex = 9;
			this.numericUpDown1.Value = new decimal(new int[] {
			10080,
			0,
			0,
			0});
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(143, 115);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(44, 13);
			this.label5.TabIndex = 10;
			this.label5.Text = "Minutes";
			// 
			// lblTimePassed
			// 
			this.lblTimePassed.AutoSize = true;
			this.lblTimePassed.Location = new System.Drawing.Point(9, 9);
			this.lblTimePassed.Name = "lblTimePassed";
			this.lblTimePassed.Size = new System.Drawing.Size(42, 13);
			this.lblTimePassed.TabIndex = 11;
			this.lblTimePassed.Text = "Passed";
			this.lblTimePassed.Visible = false;
			// 
			// lblTimeLeft
			// 
			this.lblTimeLeft.AutoSize = true;
			this.lblTimeLeft.Location = new System.Drawing.Point(12, 96);
			this.lblTimeLeft.Name = "lblTimeLeft";
			this.lblTimeLeft.Size = new System.Drawing.Size(114, 13);
			this.lblTimeLeft.TabIndex = 12;
			this.lblTimeLeft.Text = "Time until next check: ";
			// 
			// buttCheckNow
			// 
			this.buttCheckNow.Location = new System.Drawing.Point(165, 137);
			this.buttCheckNow.Name = "buttCheckNow";
			this.buttCheckNow.Size = new System.Drawing.Size(69, 23);
			this.buttCheckNow.TabIndex = 13;
			this.buttCheckNow.Text = "Check now";
			this.buttCheckNow.UseVisualStyleBackColor = true;
			this.buttCheckNow.Click += new System.EventHandler(this.buttCheckNow_Click);
			// 
			// buttStartTimer
			// 
			this.buttStartTimer.Location = new System.Drawing.Point(15, 137);
			this.buttStartTimer.Name = "buttStartTimer";
			this.buttStartTimer.Size = new System.Drawing.Size(69, 23);
			this.buttStartTimer.TabIndex = 14;
			this.buttStartTimer.Text = "Start timer";
			this.buttStartTimer.UseVisualStyleBackColor = true;
			this.buttStartTimer.Click += new System.EventHandler(this.buttStartTimer_Click);
			// 
			// buttStopTimer
			// 
			this.buttStopTimer.Location = new System.Drawing.Point(90, 137);
			this.buttStopTimer.Name = "buttStopTimer";
			this.buttStopTimer.Size = new System.Drawing.Size(69, 23);
			this.buttStopTimer.TabIndex = 15;
			this.buttStopTimer.Text = "Stop timer";
			this.buttStopTimer.UseVisualStyleBackColor = true;
			this.buttStopTimer.Click += new System.EventHandler(this.buttStopTimer_Click);
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.lblStatus});
			this.statusStrip1.Location = new System.Drawing.Point(0, 229);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(468, 22);
			this.statusStrip1.TabIndex = 16;
			this.statusStrip1.Text = "statusStrip1";
			// 
			// lblStatus
			// 
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Size = new System.Drawing.Size(163, 17);
			this.lblStatus.Text = "Set input and output directories!";
			// 
			// notifyIcon1
			// 
			this.notifyIcon1.ContextMenuStrip = this.notifyMenu;
			this.notifyIcon1.Icon = global::MPEG4Watcher.Properties.Resources.gnome_monitor_small;
			this.notifyIcon1.DoubleClick += new System.EventHandler(this.notifyIcon1_DoubleClick);
			// 
			// notifyMenu
			// 
			this.notifyMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.restoreToolStripMenuItem,
			this.closeToolStripMenuItem});
			this.notifyMenu.Name = "notifyMenu";
			this.notifyMenu.Size = new System.Drawing.Size(124, 48);
			// 
			// restoreToolStripMenuItem
			// 
			this.restoreToolStripMenuItem.Name = "restoreToolStripMenuItem";
			this.restoreToolStripMenuItem.Size = new System.Drawing.Size(123, 22);
			this.restoreToolStripMenuItem.Text = "Restore";
			this.restoreToolStripMenuItem.Click += new System.EventHandler(this.restoreToolStripMenuItem_Click);
			// 
			// closeToolStripMenuItem
			// 
			this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
			this.closeToolStripMenuItem.Size = new System.Drawing.Size(123, 22);
			this.closeToolStripMenuItem.Text = "Close";
			this.closeToolStripMenuItem.Click += new System.EventHandler(this.closeToolStripMenuItem_Click);
			// 
			// buttFourCC
			// 
			this.buttFourCC.Location = new System.Drawing.Point(315, 137);
			this.buttFourCC.Name = "buttFourCC";
			this.buttFourCC.Size = new System.Drawing.Size(94, 23);
			this.buttFourCC.TabIndex = 19;
			this.buttFourCC.Text = "FourCC Changer";
			this.buttFourCC.UseVisualStyleBackColor = true;
			this.buttFourCC.Click += new System.EventHandler(this.buttFourCC_Click);
			// 
			// buttConfig
			// 
			this.buttConfig.Location = new System.Drawing.Point(240, 137);
			this.buttConfig.Name = "buttConfig";
			this.buttConfig.Size = new System.Drawing.Size(69, 23);
			this.buttConfig.TabIndex = 21;
			this.buttConfig.Text = "Config";
			this.buttConfig.UseVisualStyleBackColor = true;
			this.buttConfig.Click += new System.EventHandler(this.buttConfig_Click);
			// 
			// buttAbout
			// 
			this.buttAbout.Image = global::MPEG4Watcher.Properties.Resources.dialog_information1;
			this.buttAbout.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.buttAbout.Location = new System.Drawing.Point(415, 136);
			this.buttAbout.Name = "buttAbout";
			this.buttAbout.Size = new System.Drawing.Size(33, 25);
			this.buttAbout.TabIndex = 22;
			this.buttAbout.UseVisualStyleBackColor = true;
			this.buttAbout.Click += new System.EventHandler(this.buttAbout_Click);
			// 
			// lvJobs
			// 
			this.lvJobs.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.lvJobs.CheckBoxes = true;
			this.lvJobs.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.chCheckbox,
			this.chDate,
			this.chName});
			this.lvJobs.FullRowSelect = true;
			this.lvJobs.Location = new System.Drawing.Point(12, 12);
			this.lvJobs.Name = "lvJobs";
			this.lvJobs.Size = new System.Drawing.Size(358, 81);
			this.lvJobs.TabIndex = 23;
			this.lvJobs.UseCompatibleStateImageBehavior = false;
			this.lvJobs.View = System.Windows.Forms.View.Details;
			this.lvJobs.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lvJobs_MouseDoubleClick);
			this.lvJobs.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lvJobs_ItemChecked);
			// 
			// chCheckbox
			// 
			this.chCheckbox.Text = "";
			this.chCheckbox.Width = 23;
			// 
			// chDate
			// 
			this.chDate.Text = "Date";
			this.chDate.Width = 88;
			// 
			// chName
			// 
			this.chName.Text = "Job name";
			this.chName.Width = 230;
			// 
			// buttAddJob
			// 
			this.buttAddJob.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttAddJob.Location = new System.Drawing.Point(379, 12);
			this.buttAddJob.Name = "buttAddJob";
			this.buttAddJob.Size = new System.Drawing.Size(69, 23);
			this.buttAddJob.TabIndex = 24;
			this.buttAddJob.Text = "Add";
			this.toolTip1.SetToolTip(this.buttAddJob, "Add job");
			this.buttAddJob.UseVisualStyleBackColor = true;
			this.buttAddJob.Click += new System.EventHandler(this.buttAddJob_Click);
			// 
			// buttRemoveJob
			// 
			this.buttRemoveJob.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttRemoveJob.Location = new System.Drawing.Point(379, 41);
			this.buttRemoveJob.Name = "buttRemoveJob";
			this.buttRemoveJob.Size = new System.Drawing.Size(69, 23);
			this.buttRemoveJob.TabIndex = 25;
			this.buttRemoveJob.Text = "Remove";
			this.toolTip1.SetToolTip(this.buttRemoveJob, "Remove job");
			this.buttRemoveJob.UseVisualStyleBackColor = true;
			this.buttRemoveJob.Click += new System.EventHandler(this.buttRemoveJob_Click);
			// 
			// buttEdit
			// 
			this.buttEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttEdit.Location = new System.Drawing.Point(379, 70);
			this.buttEdit.Name = "buttEdit";
			this.buttEdit.Size = new System.Drawing.Size(69, 23);
			this.buttEdit.TabIndex = 26;
			this.buttEdit.Text = "Edit";
			this.toolTip1.SetToolTip(this.buttEdit, "Edit jobb");
			this.buttEdit.UseVisualStyleBackColor = true;
			this.buttEdit.Click += new System.EventHandler(this.buttEdit_Click);
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(468, 251);
			this.Controls.Add(this.buttEdit);
			this.Controls.Add(this.buttRemoveJob);
			this.Controls.Add(this.buttAddJob);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.lblTimeLeft);
			this.Controls.Add(this.rtbInfo);
			this.Controls.Add(this.buttStopTimer);
			this.Controls.Add(this.lvJobs);
			this.Controls.Add(this.buttAbout);
			this.Controls.Add(this.lblTimePassed);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.numericUpDown1);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.buttConfig);
			this.Controls.Add(this.buttStartTimer);
			this.Controls.Add(this.buttCheckNow);
			this.Controls.Add(this.buttFourCC);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(476, 285);
			this.Name = "Form1";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Resize += new System.EventHandler(this.Form1_Resize);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
			this.Load += new System.EventHandler(this.Form1_Load);
			this.logMenu.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.notifyMenu.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.RichTextBox rtbInfo;
		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.NumericUpDown numericUpDown1;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label lblTimePassed;
		private System.Windows.Forms.Label lblTimeLeft;
		private System.Windows.Forms.Button buttCheckNow;
		private System.Windows.Forms.Button buttStartTimer;
		private System.Windows.Forms.Button buttStopTimer;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.ToolStripStatusLabel lblStatus;
		private System.Windows.Forms.NotifyIcon notifyIcon1;
		private System.Windows.Forms.ContextMenuStrip notifyMenu;
		private System.Windows.Forms.ToolStripMenuItem restoreToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem closeToolStripMenuItem;
		private System.Windows.Forms.ContextMenuStrip logMenu;
		private System.Windows.Forms.ToolStripMenuItem clearLogToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
		private System.Windows.Forms.Button buttFourCC;
		private System.Windows.Forms.Button buttConfig;
		private System.Windows.Forms.Button buttAbout;
		private System.Windows.Forms.ListView lvJobs;
		private System.Windows.Forms.Button buttAddJob;
		private System.Windows.Forms.Button buttRemoveJob;
		private System.Windows.Forms.ColumnHeader chDate;
		private System.Windows.Forms.ColumnHeader chName;
		private System.Windows.Forms.ColumnHeader chCheckbox;
		private System.Windows.Forms.Button buttEdit;
		private System.Windows.Forms.ToolTip toolTip1;
	}
}
