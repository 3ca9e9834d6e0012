namespace eSec
{
    partial class AddEditEntryDialog
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MainMenu mainMenu1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItem_ok = new System.Windows.Forms.MenuItem();
            this.menuItem_cancel = new System.Windows.Forms.MenuItem();
            this.listView_entryIcon = new System.Windows.Forms.ListView();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.textBox_entryTitle = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBox_logoImageFilename = new System.Windows.Forms.TextBox();
            this.button_logoImageBrowse = new System.Windows.Forms.Button();
            this.listView_fields = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.contextMenu1 = new System.Windows.Forms.ContextMenu();
            this.menuItem_addField = new System.Windows.Forms.MenuItem();
            this.menuItem_editField = new System.Windows.Forms.MenuItem();
            this.menuItem_deleteField = new System.Windows.Forms.MenuItem();
            this.label4 = new System.Windows.Forms.Label();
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
            // listView_entryIcon
            // 
            this.listView_entryIcon.FullRowSelect = true;
            this.listView_entryIcon.Location = new System.Drawing.Point(11, 76);
            this.listView_entryIcon.Name = "listView_entryIcon";
            this.listView_entryIcon.Size = new System.Drawing.Size(213, 39);
            this.listView_entryIcon.TabIndex = 10;
            this.listView_entryIcon.View = System.Windows.Forms.View.SmallIcon;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(11, 56);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(201, 20);
            this.label2.Text = "Icon";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(11, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(201, 16);
            this.label1.Text = "Title";
            // 
            // textBox_entryTitle
            // 
            this.textBox_entryTitle.Location = new System.Drawing.Point(11, 30);
            this.textBox_entryTitle.Name = "textBox_entryTitle";
            this.textBox_entryTitle.Size = new System.Drawing.Size(213, 23);
            this.textBox_entryTitle.TabIndex = 9;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(11, 118);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(201, 20);
            this.label3.Text = "Logo Image (max 231x60)";
            // 
            // textBox_logoImageFilename
            // 
            this.textBox_logoImageFilename.Location = new System.Drawing.Point(11, 138);
            this.textBox_logoImageFilename.Name = "textBox_logoImageFilename";
            this.textBox_logoImageFilename.ReadOnly = true;
            this.textBox_logoImageFilename.Size = new System.Drawing.Size(135, 23);
            this.textBox_logoImageFilename.TabIndex = 14;
            // 
            // button_logoImageBrowse
            // 
            this.button_logoImageBrowse.Location = new System.Drawing.Point(152, 138);
            this.button_logoImageBrowse.Name = "button_logoImageBrowse";
            this.button_logoImageBrowse.Size = new System.Drawing.Size(72, 23);
            this.button_logoImageBrowse.TabIndex = 16;
            this.button_logoImageBrowse.Text = "Browse...";
            this.button_logoImageBrowse.Click += new System.EventHandler(this.button_logoImageBrowse_Click);
            // 
            // listView_fields
            // 
            this.listView_fields.Columns.Add(this.columnHeader1);
            this.listView_fields.Columns.Add(this.columnHeader2);
            this.listView_fields.ContextMenu = this.contextMenu1;
            this.listView_fields.FullRowSelect = true;
            this.listView_fields.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listView_fields.Location = new System.Drawing.Point(11, 182);
            this.listView_fields.Name = "listView_fields";
            this.listView_fields.Size = new System.Drawing.Size(212, 82);
            this.listView_fields.TabIndex = 17;
            this.listView_fields.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Label";
            this.columnHeader1.Width = 80;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Value";
            this.columnHeader2.Width = 129;
            // 
            // contextMenu1
            // 
            this.contextMenu1.MenuItems.Add(this.menuItem_addField);
            this.contextMenu1.MenuItems.Add(this.menuItem_editField);
            this.contextMenu1.MenuItems.Add(this.menuItem_deleteField);
            // 
            // menuItem_addField
            // 
            this.menuItem_addField.Text = "Add Field";
            this.menuItem_addField.Click += new System.EventHandler(this.menuItem_addField_Click);
            // 
            // menuItem_editField
            // 
            this.menuItem_editField.Text = "Edit Field";
            this.menuItem_editField.Click += new System.EventHandler(this.menuItem_editField_Click);
            // 
            // menuItem_deleteField
            // 
            this.menuItem_deleteField.Text = "Delete Field";
            this.menuItem_deleteField.Click += new System.EventHandler(this.menuItem_deleteField_Click);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(11, 164);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(213, 18);
            this.label4.Text = "Fields";
            // 
            // AddEditEntryDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(237, 280);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.listView_fields);
            this.Controls.Add(this.button_logoImageBrowse);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textBox_logoImageFilename);
            this.Controls.Add(this.listView_entryIcon);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBox_entryTitle);
            this.Menu = this.mainMenu1;
            this.Name = "AddEditEntryDialog";
            this.Text = "eSec Add or Edit Entry";
            this.ResumeLayout(false);
        }

        public System.Windows.Forms.ListView listView_entryIcon;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.TextBox textBox_entryTitle;
        private System.Windows.Forms.Label label3;
        public System.Windows.Forms.TextBox textBox_logoImageFilename;
        private System.Windows.Forms.Button button_logoImageBrowse;
        private System.Windows.Forms.MenuItem menuItem_ok;
        private System.Windows.Forms.MenuItem menuItem_cancel;
        public System.Windows.Forms.ListView listView_fields;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ContextMenu contextMenu1;
        private System.Windows.Forms.MenuItem menuItem_addField;
        private System.Windows.Forms.MenuItem menuItem_editField;
        private System.Windows.Forms.MenuItem menuItem_deleteField;
    }
}
