/*
 * Shows one entry read-only: its title, an optional logo and its label/value fields in a
 * two-column list. The constructor fills everything once from the Entry passed in, so later
 * changes to that Entry are not shown.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace eSec
{
	/// <summary>
	/// Summary description for ShowEntryDialog.
	/// </summary>
	public class ShowEntryDialog : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label_entryTitle;
		private System.Windows.Forms.PictureBox pictureBox_logoImage;
		private System.Windows.Forms.ListView listView_entryFields;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.MainMenu mainMenu1;

		public ShowEntryDialog(Entry myEntry)
		{
			InitializeComponent();		
			label_entryTitle.Text = myEntry.Title;
			if(myEntry.LogoFilename != "")
			{
				try
				{
					// The logo name is resolved inside the same eSec folder that holds the storage
					// file. An unreadable image only shows a message and leaves the box empty.
					Image picImage = new Bitmap(System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "eSec", myEntry.LogoFilename));
					pictureBox_logoImage.Image = picImage;
				}
				catch
				{
					MessageBox.Show("Error loading logo image!");
				}
			}
			// Each field becomes one row with the label in the first column and the value in the
			// second.
			foreach(string key in myEntry.Fields.Keys)
			{
				listView_entryFields.Items.Add(new ListViewItem(new String[] {key, myEntry.Fields[key]}));
			}
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
				// The logo bitmap was loaded for this dialog alone
				if (pictureBox_logoImage.Image != null)
				{
					pictureBox_logoImage.Image.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{ 
			this.label_entryTitle = new System.Windows.Forms.Label();
			this.pictureBox_logoImage = new System.Windows.Forms.PictureBox();
			this.listView_entryFields = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.SuspendLayout();
			// 
			// label_entryTitle
			// 
			this.label_entryTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.label_entryTitle.Location = new System.Drawing.Point(3, 9);
			this.label_entryTitle.Name = "label_entryTitle";
			this.label_entryTitle.Size = new System.Drawing.Size(231, 20);
			this.label_entryTitle.Text = "Entry Title";
			// 
			// pictureBox_logoImage
			// 
			this.pictureBox_logoImage.Location = new System.Drawing.Point(3, 29);
			this.pictureBox_logoImage.Name = "pictureBox_logoImage";
			this.pictureBox_logoImage.Size = new System.Drawing.Size(231, 60);
			this.pictureBox_logoImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			// 
			// listView_entryFields
			// 
			this.listView_entryFields.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.listView_entryFields.Columns.Add(this.columnHeader1);
			this.listView_entryFields.Columns.Add(this.columnHeader2);
			this.listView_entryFields.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listView_entryFields.Location = new System.Drawing.Point(3, 95);
			this.listView_entryFields.Name = "listView_entryFields";
			this.listView_entryFields.Size = new System.Drawing.Size(231, 182);
			this.listView_entryFields.TabIndex = 2;
			this.listView_entryFields.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Label";
			this.columnHeader1.Width = 111;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Value";
			this.columnHeader2.Width = 117;
			// 
			// ShowEntryDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(237, 280);
			this.Controls.Add(this.listView_entryFields);
			this.Controls.Add(this.pictureBox_logoImage);
			this.Controls.Add(this.label_entryTitle);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Menu = this.mainMenu1;
			this.MinimizeBox = false;
			this.Name = "ShowEntryDialog";
			this.Text = "eSec Show Entry";
			this.ResumeLayout(false);

		}
	}
}
