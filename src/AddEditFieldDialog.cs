/*
 * Edits one label/value pair, and the caller reads the public text boxes after an OK result.
 */
using System;
using System.Windows.Forms;

namespace eSec
{
    public partial class AddEditFieldDialog : Form
    {
        public AddEditFieldDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Prefills from a row whose first column is the label and whose second is the value, so
        /// the item needs at least two subitems.
        /// </summary>
        public AddEditFieldDialog(ListViewItem myListViewItem)
        {
            InitializeComponent();
            textBox_label.Text = myListViewItem.SubItems[0].Text;
            textBox_value.Text = myListViewItem.SubItems[1].Text;
        }

        private void menuItem_ok_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void menuItem_cancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
