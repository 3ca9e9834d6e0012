/*
 * A modal dialog with one masked text box that asks for the storage password. Its only menu item
 * sets DialogResult to OK. Closing it any other way leaves a non-OK result, which the main form
 * treats as an error.
 */
using System.Drawing;
using System.Windows.Forms;

namespace eSec
{
	/// <summary>
	/// Summary description for PasswordDialog.
	/// </summary>
	public class PasswordDialog : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		public System.Windows.Forms.TextBox textBox_password;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem_ok;

		public PasswordDialog()
		{
			InitializeComponent();
		}

		private void menuItem_ok_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
			Close();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{ 
			this.textBox_password = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItem_ok = new System.Windows.Forms.MenuItem();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.Add(this.menuItem_ok);
			// 
			// menuItem_ok
			// 
			this.menuItem_ok.Text = "OK";
			this.menuItem_ok.Click += new System.EventHandler(this.menuItem_ok_Click);
			// 
			// textBox_password
			// 
			this.textBox_password.Location = new System.Drawing.Point(18, 45);
			this.textBox_password.Name = "textBox_password";
			this.textBox_password.PasswordChar = '*';
			this.textBox_password.Size = new System.Drawing.Size(201, 23);
			this.textBox_password.TabIndex = 0;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(18, 22);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(100, 20);
			this.label1.Text = "Password";
			// 
			// PasswordDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(238, 206);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.textBox_password);
			this.MaximizeBox = false;
			this.Menu = this.mainMenu1;
			this.MinimizeBox = false;
			this.Name = "PasswordDialog";
			this.Text = "eSec Access";
			this.ResumeLayout(false);

		}
	}
}
