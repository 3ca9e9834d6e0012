/*
 * A modal dialog that collects a new password twice in masked text boxes and reports OK or Cancel
 * through DialogResult from its two menu items. The text boxes are public so the caller can read
 * them after ShowDialog returns. The caller compares the two entries and rejects a blank one.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace eSec
{
	/// <summary>
	/// Summary description for ChangePasswordDialog.
	/// </summary>
	public class ChangePasswordDialog : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem_ok;
		private System.Windows.Forms.MenuItem menuItem_cancel;
		private System.Windows.Forms.Label label1;
		public System.Windows.Forms.TextBox textBox_newPassword;
		private System.Windows.Forms.Label label2;
		public System.Windows.Forms.TextBox textBox_newPasswordConfirmation;

		public ChangePasswordDialog()
		{
			InitializeComponent();
		}

		private void menuItem_ok_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
			Close();
		}

		private void menuItem_cancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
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
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItem_ok = new System.Windows.Forms.MenuItem();
			this.menuItem_cancel = new System.Windows.Forms.MenuItem();
			this.label1 = new System.Windows.Forms.Label();
			this.textBox_newPassword = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.textBox_newPasswordConfirmation = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.Add(this.menuItem_ok);
			this.mainMenu1.MenuItems.Add(this.menuItem_cancel);
			// 
			// menuItem_ok
			// 
			this.menuItem_ok.Text = "OK";
			this.menuItem_ok.Click += new System.EventHandler(this.menuItem_ok_Click);
			// 
			// menuItem_cancel
			// 
			this.menuItem_cancel.Text = "Cancel";
			this.menuItem_cancel.Click += new System.EventHandler(this.menuItem_cancel_Click);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(21, 33);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(201, 20);
			this.label1.Text = "New Password";
			// 
			// textBox_newPassword
			// 
			this.textBox_newPassword.Location = new System.Drawing.Point(21, 56);
			this.textBox_newPassword.Name = "textBox_newPassword";
			this.textBox_newPassword.PasswordChar = '*';
			this.textBox_newPassword.Size = new System.Drawing.Size(201, 23);
			this.textBox_newPassword.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(21, 93);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(201, 20);
			this.label2.Text = "New Password Confirmation";
			// 
			// textBox_newPasswordConfirmation
			// 
			this.textBox_newPasswordConfirmation.Location = new System.Drawing.Point(21, 116);
			this.textBox_newPasswordConfirmation.Name = "textBox_newPasswordConfirmation";
			this.textBox_newPasswordConfirmation.PasswordChar = '*';
			this.textBox_newPasswordConfirmation.Size = new System.Drawing.Size(201, 23);
			this.textBox_newPasswordConfirmation.TabIndex = 4;
			// 
			// ChangePasswordDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(252, 275);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.textBox_newPasswordConfirmation);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.textBox_newPassword);
			this.MaximizeBox = false;
			this.Menu = this.mainMenu1;
			this.MinimizeBox = false;
			this.Name = "ChangePasswordDialog";
			this.Text = "eSec Change Password";
			this.ResumeLayout(false);

		}
	}
}
