/*
 * A modal settings dialog. The caller passes the current option values to the constructor, which
 * loads them into checkboxes and a text box on three tabs, and reads them back through the
 * read-only Get properties once the dialog closes. The context-menu checkbox does not come from
 * the caller: it shows whether a per-user shell verb already exists for both .avi and .divx. The
 * registry changes only when Ok is pressed, by writing or deleting that verb under
 * HKEY_CURRENT_USER\Software\Classes for the file types the two extensions map to.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Microsoft.Win32;

namespace MPEG4Watcher
{
	/// <summary>
	/// Summary description for ConfigForm.
	/// </summary>
	public class ConfigForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// These controls are the dialog's only store for the settings; the Get properties read
		/// them directly and keep no separate copy.
		/// </summary>
		private System.Windows.Forms.CheckBox cbRecursiveSearch;
		private System.Windows.Forms.CheckBox cbLogChecking;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabGeneral;
		private System.Windows.Forms.TabPage tabExpert;
		private System.Windows.Forms.CheckBox cbErrorTooManyVops;
		private System.Windows.Forms.CheckBox cbErrorStartCode;
		private System.Windows.Forms.Button buttOk;
		private System.Windows.Forms.Button buttCancel;
		private System.Windows.Forms.Label lblWarning;
		private System.Windows.Forms.CheckBox cbContextMenu;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.TabPage tabFilehandling;
		private System.Windows.Forms.CheckBox cbDeleteArchives;
		private System.Windows.Forms.CheckBox cbDeleteOrgFile;
		private System.Windows.Forms.CheckBox cbMoveNonpacked;
		private System.Windows.Forms.CheckBox cbDeleteOrgRar;
		private System.Windows.Forms.CheckBox cbUnpackArchives;
		private System.Windows.Forms.CheckBox cbOnlyLogErrors;
		private System.Windows.Forms.CheckBox cbIgnoreSample;
		private System.Windows.Forms.TextBox txtIgnoreWord;
		private System.Windows.Forms.CheckBox cbStartTimerOnStartup;
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components holds the tooltip and is released only on an explicit Dispose, not on
			// finalization.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigForm));
			this.cbRecursiveSearch = new System.Windows.Forms.CheckBox();
			this.cbLogChecking = new System.Windows.Forms.CheckBox();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabGeneral = new System.Windows.Forms.TabPage();
			this.cbOnlyLogErrors = new System.Windows.Forms.CheckBox();
			this.cbContextMenu = new System.Windows.Forms.CheckBox();
			this.tabFilehandling = new System.Windows.Forms.TabPage();
			this.cbIgnoreSample = new System.Windows.Forms.CheckBox();
			this.cbDeleteArchives = new System.Windows.Forms.CheckBox();
			this.cbDeleteOrgFile = new System.Windows.Forms.CheckBox();
			this.cbMoveNonpacked = new System.Windows.Forms.CheckBox();
			this.cbDeleteOrgRar = new System.Windows.Forms.CheckBox();
			this.cbUnpackArchives = new System.Windows.Forms.CheckBox();
			this.tabExpert = new System.Windows.Forms.TabPage();
			this.lblWarning = new System.Windows.Forms.Label();
			this.cbErrorTooManyVops = new System.Windows.Forms.CheckBox();
			this.cbErrorStartCode = new System.Windows.Forms.CheckBox();
			this.buttOk = new System.Windows.Forms.Button();
			this.buttCancel = new System.Windows.Forms.Button();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.txtIgnoreWord = new System.Windows.Forms.TextBox();
			this.cbStartTimerOnStartup = new System.Windows.Forms.CheckBox();
			this.tabControl1.SuspendLayout();
			this.tabGeneral.SuspendLayout();
			this.tabFilehandling.SuspendLayout();
			this.tabExpert.SuspendLayout();
			this.SuspendLayout();
			// 
			// cbRecursiveSearch
			// 
			this.cbRecursiveSearch.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
			this.cbRecursiveSearch.AutoSize = true;
			this.cbRecursiveSearch.Location = new System.Drawing.Point(2, 36);
			this.cbRecursiveSearch.Name = "cbRecursiveSearch";
			this.cbRecursiveSearch.Size = new System.Drawing.Size(142, 17);
			this.cbRecursiveSearch.TabIndex = 22;
			this.cbRecursiveSearch.Text = "Recursive search of files";
			this.toolTip1.SetToolTip(this.cbRecursiveSearch, "Search for files recursively in folder");
			this.cbRecursiveSearch.UseVisualStyleBackColor = true;
			// 
			// cbLogChecking
			// 
			this.cbLogChecking.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
			this.cbLogChecking.AutoSize = true;
			this.cbLogChecking.Location = new System.Drawing.Point(2, 13);
			this.cbLogChecking.Name = "cbLogChecking";
			this.cbLogChecking.Size = new System.Drawing.Size(195, 17);
			this.cbLogChecking.TabIndex = 21;
			this.cbLogChecking.Text = "Log the time when checking occurs";
			this.toolTip1.SetToolTip(this.cbLogChecking, "Log the time when checking occurs");
			this.cbLogChecking.UseVisualStyleBackColor = true;
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabGeneral);
			this.tabControl1.Controls.Add(this.tabFilehandling);
			this.tabControl1.Controls.Add(this.tabExpert);
			this.tabControl1.Location = new System.Drawing.Point(12, 12);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(363, 123);
			this.tabControl1.TabIndex = 23;
			// 
			// tabGeneral
			// 
			this.tabGeneral.Controls.Add(this.cbStartTimerOnStartup);
			this.tabGeneral.Controls.Add(this.cbOnlyLogErrors);
			this.tabGeneral.Controls.Add(this.cbContextMenu);
			this.tabGeneral.Controls.Add(this.cbLogChecking);
			this.tabGeneral.Controls.Add(this.cbRecursiveSearch);
			this.tabGeneral.Location = new System.Drawing.Point(4, 22);
			this.tabGeneral.Name = "tabGeneral";
			this.tabGeneral.Padding = new System.Windows.Forms.Padding(3);
			this.tabGeneral.Size = new System.Drawing.Size(355, 97);
			this.tabGeneral.TabIndex = 0;
			this.tabGeneral.Text = "General";
			this.tabGeneral.UseVisualStyleBackColor = true;
			// 
			// cbOnlyLogErrors
			// 
			this.cbOnlyLogErrors.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
			this.cbOnlyLogErrors.AutoSize = true;
			this.cbOnlyLogErrors.Location = new System.Drawing.Point(203, 13);
			this.cbOnlyLogErrors.Name = "cbOnlyLogErrors";
			this.cbOnlyLogErrors.Size = new System.Drawing.Size(95, 17);
			this.cbOnlyLogErrors.TabIndex = 24;
			this.cbOnlyLogErrors.Text = "Log only errors";
			this.toolTip1.SetToolTip(this.cbOnlyLogErrors, "Only add a line in the log when an error occurs.");
			this.cbOnlyLogErrors.UseVisualStyleBackColor = true;
			// 
			// cbContextMenu
			// 
			this.cbContextMenu.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
			this.cbContextMenu.AutoSize = true;
			this.cbContextMenu.Location = new System.Drawing.Point(2, 59);
			this.cbContextMenu.Name = "cbContextMenu";
			this.cbContextMenu.Size = new System.Drawing.Size(139, 17);
			this.cbContextMenu.TabIndex = 23;
			this.cbContextMenu.Text = "Include in context menu";
			this.toolTip1.SetToolTip(this.cbContextMenu, "Add \"Save as unpacked\" to context menu which enables you to \r\nright-click on a fi" +
					"le, .avi/.divx, and unpack directly to the source folder");
			this.cbContextMenu.UseVisualStyleBackColor = true;
			this.cbContextMenu.CheckedChanged += new System.EventHandler(this.cbContextMenu_CheckedChanged);
			// 
			// tabFilehandling
			// 
			this.tabFilehandling.Controls.Add(this.txtIgnoreWord);
			this.tabFilehandling.Controls.Add(this.cbIgnoreSample);
			this.tabFilehandling.Controls.Add(this.cbDeleteArchives);
			this.tabFilehandling.Controls.Add(this.cbDeleteOrgFile);
			this.tabFilehandling.Controls.Add(this.cbMoveNonpacked);
			this.tabFilehandling.Controls.Add(this.cbDeleteOrgRar);
			this.tabFilehandling.Controls.Add(this.cbUnpackArchives);
			this.tabFilehandling.Location = new System.Drawing.Point(4, 22);
			this.tabFilehandling.Name = "tabFilehandling";
			this.tabFilehandling.Padding = new System.Windows.Forms.Padding(3);
			this.tabFilehandling.Size = new System.Drawing.Size(355, 97);
			this.tabFilehandling.TabIndex = 2;
			this.tabFilehandling.Text = "File handling";
			this.tabFilehandling.UseVisualStyleBackColor = true;
			// 
			// cbIgnoreSample
			// 
			this.cbIgnoreSample.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
			this.cbIgnoreSample.AutoSize = true;
			this.cbIgnoreSample.Location = new System.Drawing.Point(2, 59);
			this.cbIgnoreSample.Name = "cbIgnoreSample";
			this.cbIgnoreSample.Size = new System.Drawing.Size(234, 17);
			this.cbIgnoreSample.TabIndex = 33;
			this.cbIgnoreSample.Text = "Ignore files that contains the following string:";
			this.toolTip1.SetToolTip(this.cbIgnoreSample, "Ignore files that contains a certain string.\r\nYou can use this if you don\'t want" +
					" to check sample-files.");
			this.cbIgnoreSample.UseVisualStyleBackColor = true;
			// 
			// cbDeleteArchives
			// 
			this.cbDeleteArchives.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
			this.cbDeleteArchives.AutoSize = true;
			this.cbDeleteArchives.Location = new System.Drawing.Point(137, 36);
			this.cbDeleteArchives.Name = "cbDeleteArchives";
			this.cbDeleteArchives.Size = new System.Drawing.Size(95, 17);
			this.cbDeleteArchives.TabIndex = 32;
			this.cbDeleteArchives.Text = "Delete archive";
			this.toolTip1.SetToolTip(this.cbDeleteArchives, "Delete the Rar and Zip archive after unpacking.");
			this.cbDeleteArchives.UseVisualStyleBackColor = true;
			// 
			// cbDeleteOrgFile
			// 
			this.cbDeleteOrgFile.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
			this.cbDeleteOrgFile.AutoSize = true;
			this.cbDeleteOrgFile.Location = new System.Drawing.Point(2, 13);
			this.cbDeleteOrgFile.Name = "cbDeleteOrgFile";
			this.cbDeleteOrgFile.Size = new System.Drawing.Size(109, 17);
			this.cbDeleteOrgFile.TabIndex = 31;
			this.cbDeleteOrgFile.Text = "Delete original file";
			this.toolTip1.SetToolTip(this.cbDeleteOrgFile, "Delete original file after unpacking of the bitstream is done.\r\nNot the Rar/Zip-f" +
					"iles, only the video-file.");
			this.cbDeleteOrgFile.UseVisualStyleBackColor = true;
			// 
			// cbMoveNonpacked
			// 
			this.cbMoveNonpacked.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
			this.cbMoveNonpacked.AutoSize = true;
			this.cbMoveNonpacked.Location = new System.Drawing.Point(2, 36);
			this.cbMoveNonpacked.Name = "cbMoveNonpacked";
			this.cbMoveNonpacked.Size = new System.Drawing.Size(129, 17);
			this.cbMoveNonpacked.TabIndex = 30;
			this.cbMoveNonpacked.Text = "Move non-packed file";
			this.toolTip1.SetToolTip(this.cbMoveNonpacked, "If no packed bitstream is found then\r\nmove the file to destination folder.");
			this.cbMoveNonpacked.UseVisualStyleBackColor = true;
			// 
			// cbDeleteOrgRar
			// 
			this.cbDeleteOrgRar.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
			this.cbDeleteOrgRar.AutoSize = true;
			this.cbDeleteOrgRar.Location = new System.Drawing.Point(254, 13);
			this.cbDeleteOrgRar.Name = "cbDeleteOrgRar";
			this.cbDeleteOrgRar.Size = new System.Drawing.Size(93, 17);
			this.cbDeleteOrgRar.TabIndex = 29;
			this.cbDeleteOrgRar.Text = "Delete original";
			this.toolTip1.SetToolTip(this.cbDeleteOrgRar, "Delete the original file that was unpacked\r\nfrom RAR after and if unpacking of th" +
					"e bitstream.");
			this.cbDeleteOrgRar.UseVisualStyleBackColor = true;
			this.cbDeleteOrgRar.Visible = false;
			// 
			// cbUnpackArchives
			// 
			this.cbUnpackArchives.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
			this.cbUnpackArchives.AutoSize = true;
			this.cbUnpackArchives.Location = new System.Drawing.Point(137, 13);
			this.cbUnpackArchives.Name = "cbUnpackArchives";
			this.cbUnpackArchives.Size = new System.Drawing.Size(107, 17);
			this.cbUnpackArchives.TabIndex = 28;
			this.cbUnpackArchives.Text = "Unpack archives";
			this.toolTip1.SetToolTip(this.cbUnpackArchives, "Unpack Rar and Zip archives if they contain compatiple files.");
			this.cbUnpackArchives.UseVisualStyleBackColor = true;
			// 
			// tabExpert
			// 
			this.tabExpert.Controls.Add(this.lblWarning);
			this.tabExpert.Controls.Add(this.cbErrorTooManyVops);
			this.tabExpert.Controls.Add(this.cbErrorStartCode);
			this.tabExpert.Location = new System.Drawing.Point(4, 22);
			this.tabExpert.Name = "tabExpert";
			this.tabExpert.Padding = new System.Windows.Forms.Padding(3);
			this.tabExpert.Size = new System.Drawing.Size(355, 97);
			this.tabExpert.TabIndex = 1;
			this.tabExpert.Text = "Expert";
			this.tabExpert.UseVisualStyleBackColor = true;
			// 
			// lblWarning
			// 
			this.lblWarning.AutoSize = true;
			this.lblWarning.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblWarning.ForeColor = System.Drawing.Color.Red;
			this.lblWarning.Location = new System.Drawing.Point(1, 5);
			this.lblWarning.Name = "lblWarning";
			this.lblWarning.Size = new System.Drawing.Size(352, 39);
			this.lblWarning.TabIndex = 26;
			this.lblWarning.Text = "If you encounter a file which can\'t be opened or saved when\r\nattempting to unpack" +
				" the bitstream, you can try to bybass\r\nthese errors.";
			// 
			// cbErrorTooManyVops
			// 
			this.cbErrorTooManyVops.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
			this.cbErrorTooManyVops.AutoSize = true;
			this.cbErrorTooManyVops.Checked = true;
			this.cbErrorTooManyVops.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbErrorTooManyVops.Location = new System.Drawing.Point(6, 74);
			this.cbErrorTooManyVops.Name = "cbErrorTooManyVops";
			this.cbErrorTooManyVops.Size = new System.Drawing.Size(263, 17);
			this.cbErrorTooManyVops.TabIndex = 24;
			this.cbErrorTooManyVops.Text = "Stop loading if there are too many VOPs in a frame";
			this.cbErrorTooManyVops.UseVisualStyleBackColor = true;
			// 
			// cbErrorStartCode
			// 
			this.cbErrorStartCode.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
			this.cbErrorStartCode.AutoSize = true;
			this.cbErrorStartCode.Checked = true;
			this.cbErrorStartCode.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbErrorStartCode.Location = new System.Drawing.Point(6, 51);
			this.cbErrorStartCode.Name = "cbErrorStartCode";
			this.cbErrorStartCode.Size = new System.Drawing.Size(244, 17);
			this.cbErrorStartCode.TabIndex = 23;
			this.cbErrorStartCode.Text = "Stop loading if no startcode in a frame is found";
			this.cbErrorStartCode.UseVisualStyleBackColor = true;
			// 
			// buttOk
			// 
			this.buttOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttOk.Location = new System.Drawing.Point(215, 141);
			this.buttOk.Name = "buttOk";
			this.buttOk.Size = new System.Drawing.Size(75, 23);
			this.buttOk.TabIndex = 24;
			this.buttOk.Text = "Ok";
			this.buttOk.UseVisualStyleBackColor = true;
			this.buttOk.Click += new System.EventHandler(this.buttOk_Click);
			// 
			// buttCancel
			// 
			this.buttCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttCancel.Location = new System.Drawing.Point(296, 141);
			this.buttCancel.Name = "buttCancel";
			this.buttCancel.Size = new System.Drawing.Size(75, 23);
			this.buttCancel.TabIndex = 25;
			this.buttCancel.Text = "Cancel";
			this.buttCancel.UseVisualStyleBackColor = true;
			// 
			// txtIgnoreWord
			// 
			this.txtIgnoreWord.Location = new System.Drawing.Point(232, 57);
			this.txtIgnoreWord.Name = "txtIgnoreWord";
			this.txtIgnoreWord.Size = new System.Drawing.Size(115, 20);
			this.txtIgnoreWord.TabIndex = 34;
			// 
			// cbStartTimerOnStartup
			// 
			this.cbStartTimerOnStartup.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
			this.cbStartTimerOnStartup.AutoSize = true;
			this.cbStartTimerOnStartup.Location = new System.Drawing.Point(203, 36);
			this.cbStartTimerOnStartup.Name = "cbStartTimerOnStartup";
			this.cbStartTimerOnStartup.Size = new System.Drawing.Size(123, 17);
			this.cbStartTimerOnStartup.TabIndex = 25;
			this.cbStartTimerOnStartup.Text = "Start timer on startup";
			this.toolTip1.SetToolTip(this.cbStartTimerOnStartup, "Start the timer when the application starts.");
			this.cbStartTimerOnStartup.UseVisualStyleBackColor = true;
			// 
			// ConfigForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(388, 174);
			this.Controls.Add(this.buttCancel);
			this.Controls.Add(this.buttOk);
			this.Controls.Add(this.tabControl1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(333, 191);
			this.Name = "ConfigForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Configuration";
			this.tabControl1.ResumeLayout(false);
			this.tabGeneral.ResumeLayout(false);
			this.tabGeneral.PerformLayout();
			this.tabFilehandling.ResumeLayout(false);
			this.tabFilehandling.PerformLayout();
			this.tabExpert.ResumeLayout(false);
			this.tabExpert.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		
		// To reference later.
		private readonly string keyAppName = Application.ProductName;

		/// <summary>
		/// InitializeComponent must run first because it creates the controls. The values set
		/// afterwards replace designer defaults, such as the two expert boxes that start checked.
		/// </summary>
		public ConfigForm(string appText, bool logChecking, bool logOnlyErrors, bool recursiveSearch, bool unpackArchive, bool deleteArchive, bool moveNonPacked, bool deleteOrgFile, bool ignoreSample, bool startCodeError, bool VopError, string ignoreWord, bool startTimerOnStartup)
		{
			// Required for Win Form Designer support.
			InitializeComponent();

			// Set initial values.
			this.Text = appText + " - Configuration";
			cbLogChecking.Checked = logChecking;
			cbOnlyLogErrors.Checked = logOnlyErrors;
			cbRecursiveSearch.Checked = recursiveSearch;
			cbUnpackArchives.Checked = unpackArchive;
			cbDeleteArchives.Checked = deleteArchive;
			cbMoveNonpacked.Checked = moveNonPacked;
			cbDeleteOrgFile.Checked = deleteOrgFile;
			cbIgnoreSample.Checked = ignoreSample;
			cbErrorStartCode.Checked = startCodeError;
			cbErrorTooManyVops.Checked = VopError;
			txtIgnoreWord.Text = ignoreWord;
			cbStartTimerOnStartup.Checked = startTimerOnStartup;

			// Check if context menu item is installed.
			cbContextMenu.Checked = CheckForContextKey();
		}

		/// <summary>
		/// Each Get property returns the live control state, so it reflects whatever the user left
		/// before closing, whether the dialog ended with Ok or Cancel.
		/// </summary>
		public bool GetLogChecking
		{
			get{ return cbLogChecking.Checked;}
		}

		public bool GetLogOnlyErrors
		{
			get{ return cbOnlyLogErrors.Checked;}
		}
		
		public bool GetRecursiveSearch
		{
			get{ return cbRecursiveSearch.Checked;}
		}

		public bool GetUnpackArchive
		{
			get{ return cbUnpackArchives.Checked;}
		}

		public bool GetDeleteOrgRar
		{
			get{ return cbDeleteOrgRar.Checked;}
		}

		public bool GetDeleteArchive
		{
			get{ return cbDeleteArchives.Checked;}
		}

		public bool GetMoveNonPacked
		{
			get{ return cbMoveNonpacked.Checked;}
		}

		public bool GetDeleteOrgFile
		{
			get{ return cbDeleteOrgFile.Checked;}
		}

		public bool GetIgnoreSample
		{
			get{ return cbIgnoreSample.Checked;}
		}

		public bool GetStartCodeError
		{
			get{ return cbErrorStartCode.Checked;}
		}

		public bool GetVopError
		{
			get{ return cbErrorTooManyVops.Checked;}
		}

		public string GetIgnoreWord
		{
			get{ return txtIgnoreWord.Text;}
		}

		public bool GetStartTimerOnStartup
		{
			get{ return cbStartTimerOnStartup.Checked;}
		}

		/// <summary>
		/// Returns true only when the verb key under the product name exists for both file types.
		/// For example, with only the .avi verb present it returns false, and pressing Ok then
		/// rewrites both.
		/// </summary>
		private bool CheckForContextKey()
		{
			// Get extension values
			string aviExt = GetStartKeyValue(".avi");
			string divxExt = GetStartKeyValue(".divx");
			RegistryKey contextKeyAVI = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Classes\"+ aviExt + @"\Shell\" + keyAppName + @"\", false);
			RegistryKey contextKeyDIVX = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Classes\"+ divxExt + @"\Shell\" + keyAppName + @"\", false);
			// Only whether each key is null matters afterwards, so the keys are closed
			// immediately.
			if(contextKeyAVI != null) contextKeyAVI.Close();
			if(contextKeyDIVX != null) contextKeyDIVX.Close();
			
			if(contextKeyAVI != null && contextKeyDIVX != null)
				return true;
			
			return false;
		}
		
		/// <summary>
		/// Maps an extension to its file-type name through the default value of the extension key
		/// under HKEY_CLASSES_ROOT. Any exception is swallowed. A missing key or an empty value
		/// falls back to the extension itself, so a missing .divx key yields ".divx".
		/// </summary>
		private string GetStartKeyValue(string key)
		{
			// Open registry.
			RegistryKey value = null;
			try
			{
				value = Registry.ClassesRoot.OpenSubKey(key);
			}
			catch{}
			
			string option = string.Empty;
			
			// Get value.
			if( value != null )
			{
				try
				{
					// GetValue returns null when there is no default value; ToString then throws,
					// the exception is caught, and option stays empty.
					option = value.GetValue("").ToString();
				}
				catch{}
				value.Close();
			}
			
			// If not present use defaults.
			if( option.Equals(string.Empty) )
				option = key;
			return option;
		}
		
		// This function will add the command under the specified extension.
		private void SetShellCommand(string key)
		{
			// Open extension root.
			RegistryKey RootKey = Registry.CurrentUser.CreateSubKey(@"software\classes\" + key + @"\shell\");

			// CreateSubKey opens the shell key, or creates it if it is absent.
			if(RootKey != null)
			{
				try
				{
					// Setup the command section
					RegistryKey commandKey = RootKey.CreateSubKey(keyAppName + @"\command\");
					// Quoting %1 makes the shell pass the clicked file's full path as one
					// argument, even when it contains spaces.
					commandKey.SetValue("",  Application.ExecutablePath + " " + "\"%1\"");
					commandKey.Close();
					// The verb key was created as the parent of command; it is reopened writable
					// so that its default value can hold the menu text. A failure here leaves the
					// command written but the label unset, because errors are swallowed.
					commandKey = RootKey.OpenSubKey(keyAppName + @"\", true);
					commandKey.SetValue("",  "Save as unpacked");

					// Close
					commandKey.Close();
					RootKey.Close();	
				}
				catch{}

				RootKey.Close();	
			}
		}

		/// <summary>
		/// Deletes the verb key together with its command subkey. Nothing happens if the shell key
		/// is absent, and an exception for a missing verb key is caught.
		/// </summary>
		private void RemoveShellCommand(string key)
		{
			// Open extension root.
			RegistryKey RootKey = Registry.CurrentUser.OpenSubKey(@"software\classes\" + key + @"\shell\", true);

			// Delete subkey
			if(RootKey != null)
			{
				try
				{
					RootKey.DeleteSubKeyTree(keyAppName);
				}	
				catch{}
				RootKey.Close();	
			}
		}

		/// <summary>
		/// This function adds the context menu item to the shell.
		/// </summary>
		private void AddContextMenuItem()
		{
			// Get extension values
			string aviExt = GetStartKeyValue(".avi");
			string divxExt = GetStartKeyValue(".divx");
			
			
			// If both extensions map to the same type, the second call writes the same values
			// again.
			SetShellCommand(aviExt);
			SetShellCommand(divxExt);
		}

		/// <summary>
		/// Remove the context menu item from the shell.
		/// </summary>
		private void RemoveContextMenuItem()
		{
			// Get extension values
			string aviExt = GetStartKeyValue(".avi");
			string divxExt = GetStartKeyValue(".divx");

			RemoveShellCommand(aviExt);
			RemoveShellCommand(divxExt);			
		}

		private void cbContextMenu_CheckedChanged(object sender, EventArgs e)
		{
	
		}

		/// <summary>
		/// The button's DialogResult is OK, so this handler runs as the dialog closes. It adds or
		/// removes the verb on every Ok, even when the box was not changed, and rewriting an
		/// existing verb just overwrites the same values.
		/// </summary>
		private void buttOk_Click(object sender, EventArgs e)
		{
			if(cbContextMenu.Checked)
				AddContextMenuItem();
			else
				RemoveContextMenuItem();
		}




	}
}
