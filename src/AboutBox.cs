/*
 * Builds a small fixed-size dialog entirely in code. A label shows the product name and version
 * from the assembly on two lines, and the caption comes from the caller. OK carries
 * DialogResult.OK and is also the AcceptButton, so OK or Enter ends a modal showing.
 */
using System;
using System.Windows.Forms;

namespace MPEG4Watcher
{
	/// <summary>
	/// Shows the program's name and version; OK closes it.
	/// </summary>
	public class AboutBox : Form
	{
		private Label lblProduct;
		private Button buttOk;

		/// <summary>
		/// The main form passes its own title here, and the tests expect the two captions to match.
		/// </summary>
		public AboutBox(string appText)
		{
			this.lblProduct = new System.Windows.Forms.Label();
			this.buttOk = new System.Windows.Forms.Button();
			// 
			// lblProduct
			// 
			this.lblProduct.AutoSize = true;
			this.lblProduct.Location = new System.Drawing.Point(12, 12);
			this.lblProduct.Name = "lblProduct";
			this.lblProduct.Text = Application.ProductName + "\r\nVersion " + Application.ProductVersion;
			// 
			// buttOk
			// 
			this.buttOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttOk.Location = new System.Drawing.Point(117, 60);
			this.buttOk.Name = "buttOk";
			this.buttOk.Size = new System.Drawing.Size(75, 23);
			this.buttOk.Text = "OK";
			this.buttOk.UseVisualStyleBackColor = true;
			// 
			// AboutBox
			// 
			this.AcceptButton = this.buttOk;
			this.ClientSize = new System.Drawing.Size(204, 95);
			this.Controls.Add(this.lblProduct);
			this.Controls.Add(this.buttOk);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AboutBox";
			// CenterParent centres the box only when it is shown with an owner.
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = appText;
		}
	}
}
