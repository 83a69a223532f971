/*
 * Lets the user pick a video file, shows the four bytes stored at byte offset 0xbc (188), and
 * overwrites those bytes with the chosen code. Browse stores the path in the file field and reads
 * the bytes through GetFourCC. Set then writes through SetFourCC, either into that file or into a
 * prefixed copy, depending on cbSaveOption.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Text;

namespace MPEG4Watcher
{
	/// <summary>
	/// Summary description for FourCC.
	/// </summary>
	public class FourCC : Form
	{
		private Button buttBrowse;
		private TextBox txtfile;
		/// <summary>
		/// Stays empty until Browse succeeds, so File.Exists fails and Set does nothing.
		/// </summary>
		private string file = string.Empty;
		private Label lblFourCC;
		private Label label1;
		private ComboBox cbNewFourCC;
		private Button buttClose;
		private Label label2;
		private Button buttSetFourCC;
		private ComboBox cbSaveOption;
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// The same encoding is used for reading and writing, so a code read back shows exactly
		/// what was written.
		/// </summary>
		readonly Encoding encoding = Encoding.Default;

		public FourCC(string appText)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			this.Text = appText + " - FourCC Changer";
			// cbNewFourCC is a DropDownList, so this text selects the matching "DX50" item.
			cbNewFourCC.Text = "DX50";
			// Index 1 is "Save to a copy", so the original file is left unchanged by default.
			cbSaveOption.SelectedIndex = 1;
		}

		private string GetFourCC(string path)
		{
			// FileShare.ReadWrite lets the read proceed while another process has the file open
			// for writing.
			FileStream fileStream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
			byte[] buffer = new byte[4];
			fileStream.Seek(0xbcL, SeekOrigin.Begin);
			fileStream.Read(buffer, 0, buffer.Length);
			fileStream.Close();

			return encoding.GetString(buffer);
		}

		private void SetFourCC(string path, string fourCC)
		{
			FileStream fileStream = new FileStream(path, FileMode.Open);
			// Each listed code is four ASCII characters, so exactly the bytes 0xbc to 0xbf are
			// overwritten.
			byte[] buffer = encoding.GetBytes(fourCC);
			fileStream.Seek(0xbcL, SeekOrigin.Begin);
			fileStream.Write(buffer, 0, buffer.Length);
			fileStream.Close();
		}

		private void buttBrowse_Click(object sender, EventArgs e)
		{
			OpenFileDialog o = new OpenFileDialog();
			o.Filter = "Compatible files|*.avi;*.divx|All files|*.*";
			if (DialogResult.OK == o.ShowDialog())
			{
				file = o.FileName;
				txtfile.Text = file;
				try
				{
					lblFourCC.Text = "Current FourCC: " + GetFourCC(file);
				}
				catch (Exception ex)
				{
					MessageBox.Show("FourCC code could not be read\r\n\r\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
			}
		}

		private void buttSetFourCC_Click(object sender, EventArgs e)
		{
			if (File.Exists(file))
			{
				bool saved = false;

				try
				{
					string tmpFile = file;

					if (cbSaveOption.SelectedIndex == 1)
					{
						FileInfo fi = new FileInfo(file);
						// For example, C:\v\a.avi becomes C:\v\FourCC_Changed_a.avi.
						string tmpPath = fi.Directory + @"\FourCC_Changed_" + fi.Name;

						if (File.Exists(tmpPath))
						{
							DialogResult dr = MessageBox.Show("A file with that name exists, overwrite?:\r\n\r\n" + tmpPath, "File exists", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
							// On Cancel, saved stays false, so no success message appears.
							if (DialogResult.OK == dr)
							{
								File.Copy(file, tmpPath, true);
								SetFourCC(tmpPath, cbNewFourCC.Text);
								saved = true;
							}
						}
						else
						{
							File.Copy(file, tmpPath, true);
							SetFourCC(tmpPath, cbNewFourCC.Text);
							saved = true;
						}

						// In copy mode the label keeps showing the original file's code.
						tmpFile = tmpPath;
					}
					else
					{
						SetFourCC(file, cbNewFourCC.Text);
						// Rereads the bytes so the label reflects what was actually written.
						lblFourCC.Text = "Current FourCC: " + GetFourCC(file);
						saved = true;
					}

					if (saved) MessageBox.Show("FourCC code has been changed to file:\r\n\r\n" + tmpFile, "Success", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
				catch (Exception ex)
				{
					MessageBox.Show("FourCC code could not be changed\r\n\r\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
			}
		}

		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				if (components != null)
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FourCC));
			this.buttBrowse = new System.Windows.Forms.Button();
			this.txtfile = new System.Windows.Forms.TextBox();
			this.lblFourCC = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.cbNewFourCC = new System.Windows.Forms.ComboBox();
			this.buttClose = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.buttSetFourCC = new System.Windows.Forms.Button();
			this.cbSaveOption = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// buttBrowse
			// 
			this.buttBrowse.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)) ;
			this.buttBrowse.Location = new System.Drawing.Point(245, 37);
			this.buttBrowse.Name = "buttBrowse";
			this.buttBrowse.Size = new System.Drawing.Size(75, 23);
			this.buttBrowse.TabIndex = 0;
			this.buttBrowse.Text = "Browse";
			this.buttBrowse.UseVisualStyleBackColor = true;
			this.buttBrowse.Click += new System.EventHandler(this.buttBrowse_Click);
			// 
			// txtfile
			// 
			this.txtfile.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right) ;
			this.txtfile.BackColor = System.Drawing.Color.White;
			this.txtfile.Location = new System.Drawing.Point(12, 39);
			this.txtfile.Name = "txtfile";
			this.txtfile.ReadOnly = true;
			this.txtfile.Size = new System.Drawing.Size(227, 20);
			this.txtfile.TabIndex = 1;
			// 
			// lblFourCC
			// 
			this.lblFourCC.AutoSize = true;
			this.lblFourCC.Location = new System.Drawing.Point(12, 70);
			this.lblFourCC.Name = "lblFourCC";
			this.lblFourCC.Size = new System.Drawing.Size(82, 13);
			this.lblFourCC.TabIndex = 2;
			this.lblFourCC.Text = "Current FourCC:";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 91);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(59, 13);
			this.label1.TabIndex = 3;
			this.label1.Text = "Change to:";
			// 
			// cbNewFourCC
			// 
			this.cbNewFourCC.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbNewFourCC.FormattingEnabled = true;
			this.cbNewFourCC.Items.AddRange(new object[] {
															 "DIVX",
															 "DIV3",
															 "DIV5",
															 "DX50",
															 "XVID"});
			this.cbNewFourCC.Location = new System.Drawing.Point(12, 107);
			this.cbNewFourCC.Name = "cbNewFourCC";
			this.cbNewFourCC.Size = new System.Drawing.Size(75, 21);
			this.cbNewFourCC.TabIndex = 4;
			// 
			// buttClose
			// 
			this.buttClose.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)) ;
			this.buttClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttClose.Location = new System.Drawing.Point(245, 134);
			this.buttClose.Name = "buttClose";
			this.buttClose.Size = new System.Drawing.Size(75, 23);
			this.buttClose.TabIndex = 6;
			this.buttClose.Text = "Close";
			this.buttClose.UseVisualStyleBackColor = true;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(93, 110);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(181, 13);
			this.label2.TabIndex = 7;
			this.label2.Text = "DX50 is recomended for compatibility";
			// 
			// buttSetFourCC
			// 
			this.buttSetFourCC.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)) ;
			this.buttSetFourCC.Location = new System.Drawing.Point(12, 134);
			this.buttSetFourCC.Name = "buttSetFourCC";
			this.buttSetFourCC.Size = new System.Drawing.Size(75, 23);
			this.buttSetFourCC.TabIndex = 8;
			this.buttSetFourCC.Text = "Set FourCC";
			this.buttSetFourCC.UseVisualStyleBackColor = true;
			this.buttSetFourCC.Click += new System.EventHandler(this.buttSetFourCC_Click);
			// 
			// cbSaveOption
			// 
			this.cbSaveOption.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbSaveOption.FormattingEnabled = true;
			this.cbSaveOption.Items.AddRange(new object[] {
															  "Save to original file",
															  "Save to a copy"});
			this.cbSaveOption.Location = new System.Drawing.Point(12, 12);
			this.cbSaveOption.Name = "cbSaveOption";
			this.cbSaveOption.Size = new System.Drawing.Size(224, 21);
			this.cbSaveOption.TabIndex = 9;
			// 
			// FourCC
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttClose;
			this.ClientSize = new System.Drawing.Size(332, 163);
			this.Controls.Add(this.cbSaveOption);
			this.Controls.Add(this.buttSetFourCC);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.buttClose);
			this.Controls.Add(this.cbNewFourCC);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.lblFourCC);
			this.Controls.Add(this.txtfile);
			this.Controls.Add(this.buttBrowse);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FourCC";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "FourCC Changer";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
