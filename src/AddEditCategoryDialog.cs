/*
 * Shows a dialog for picking a category title and one icon from a given image list, with the
 * second constructor prefilling both from an existing tree node. The dialog closes with OK only
 * when an icon is selected, and the caller then reads the public text box and list view.
 */
using System;
using System.Windows.Forms;

namespace eSec
{
    public partial class AddEditCategoryDialog : Form
    {
        public AddEditCategoryDialog(ImageList availableIcons)
        {
            InitializeComponent();
            InitIconListView(availableIcons);

            this.Text = "eSec Add Category";
        }

        /// <summary>
        /// The node's ImageIndex is used directly as a position in the icon list, so it must be
        /// below the number of images or the indexer throws.
        /// </summary>
        public AddEditCategoryDialog(ImageList availableIcons, TreeNode categoryToEditNode)
        {
            InitializeComponent();
            InitIconListView(availableIcons);

            this.Text = "eSec Edit Category";

            textBox_categoryTitle.Text = categoryToEditNode.Text;
            // Clears the default selection made by InitIconListView so that only the node's icon
            // is left selected.
            listView_categoryIcon.Items[0].Selected = false;
            listView_categoryIcon.Items[categoryToEditNode.ImageIndex].Selected = true;
        }

        private void InitIconListView(ImageList availableIcons)
        {
            this.listView_categoryIcon.SmallImageList = availableIcons;
            int iconIndex = 0;
            foreach (System.Drawing.Image image in availableIcons.Images)
            {
                ListViewItem thisItem = new ListViewItem("Icon " + iconIndex);
                thisItem.ImageIndex = iconIndex;
                this.listView_categoryIcon.Items.Add(thisItem);
                iconIndex++;
            }

            // Item n shows image n, so list positions and image indices match. Preselecting item 0
            // needs at least one image.
            this.listView_categoryIcon.Items[0].Selected = true;
        }

        private void menuItem_ok_Click(object sender, EventArgs e)
        {
            // The caller takes the selected icon
            if (listView_categoryIcon.SelectedIndices.Count == 0)
            {
                MessageBox.Show("No icon selected!", "Info");
                return;
            }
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
