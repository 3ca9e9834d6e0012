namespace eSec
{
    partial class AddEditCategoryDialog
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
            this.label1 = new System.Windows.Forms.Label();
            this.textBox_categoryTitle = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.listView_categoryIcon = new System.Windows.Forms.ListView();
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
            this.label1.Location = new System.Drawing.Point(28, 44);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(201, 20);
            this.label1.Text = "Category Title";
            // 
            // textBox_categoryTitle
            // 
            this.textBox_categoryTitle.Location = new System.Drawing.Point(28, 67);
            this.textBox_categoryTitle.Name = "textBox_categoryTitle";
            this.textBox_categoryTitle.Size = new System.Drawing.Size(201, 23);
            this.textBox_categoryTitle.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(28, 113);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(201, 20);
            this.label2.Text = "Category Icon";
            // 
            // listView_categoryIcon
            // 
            this.listView_categoryIcon.FullRowSelect = true;
            this.listView_categoryIcon.Location = new System.Drawing.Point(28, 136);
            this.listView_categoryIcon.Name = "listView_categoryIcon";
            this.listView_categoryIcon.Size = new System.Drawing.Size(201, 100);
            this.listView_categoryIcon.TabIndex = 6;
            this.listView_categoryIcon.View = System.Windows.Forms.View.SmallIcon;
            // 
            // AddEditCategoryDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(274, 353);
            this.Controls.Add(this.listView_categoryIcon);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBox_categoryTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "AddEditCategoryDialog";
            this.Text = "eSec Add Category";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.MenuItem menuItem_ok;
        private System.Windows.Forms.MenuItem menuItem_cancel;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.TextBox textBox_categoryTitle;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.ListView listView_categoryIcon;
    }
}
