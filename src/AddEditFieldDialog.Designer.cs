namespace eSec
{
    partial class AddEditFieldDialog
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
            this.textBox_label = new System.Windows.Forms.TextBox();
            this.textBox_value = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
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
            this.label1.Location = new System.Drawing.Point(13, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 20);
            this.label1.Text = "Label";
            // 
            // textBox_label
            // 
            this.textBox_label.Location = new System.Drawing.Point(13, 41);
            this.textBox_label.Name = "textBox_label";
            this.textBox_label.Size = new System.Drawing.Size(215, 23);
            this.textBox_label.TabIndex = 1;
            // 
            // textBox_value
            // 
            this.textBox_value.Location = new System.Drawing.Point(13, 110);
            this.textBox_value.Name = "textBox_value";
            this.textBox_value.Size = new System.Drawing.Size(215, 23);
            this.textBox_value.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(13, 87);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 20);
            this.label2.Text = "Value";
            // 
            // AddEditFieldDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(243, 323);
            this.Controls.Add(this.textBox_value);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBox_label);
            this.Controls.Add(this.label1);
            this.MaximizeBox = false;
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "AddEditFieldDialog";
            this.Text = "eSec Add or Edit Field";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.TextBox textBox_label;
        public System.Windows.Forms.TextBox textBox_value;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.MenuItem menuItem_ok;
        private System.Windows.Forms.MenuItem menuItem_cancel;
    }
}
