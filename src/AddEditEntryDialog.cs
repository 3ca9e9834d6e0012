/*
 * Collects an entry's title, icon, logo file and a list of label/value fields, either blank or
 * prefilled from the Entry stored in a tree node's Tag. Field rows are added and changed through
 * AddEditFieldDialog, which is shown modally and disposed after its text boxes are read. OK closes
 * the dialog only when an icon is selected and every label is distinct. The caller then reads the
 * public controls to build the Entry.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace eSec
{
    public partial class AddEditEntryDialog : Form
    {
        public AddEditEntryDialog(ImageList availableIcons)
        {
            InitializeComponent();
            InitIconListView(availableIcons);

            this.Text = "eSec Add Entry";
        }

        /// <summary>
        /// The node's Tag must hold an Entry, or the cast below throws.
        /// </summary>
        public AddEditEntryDialog(ImageList availableIcons, TreeNode entryNodeToEdit)
        {
            InitializeComponent();
            InitIconListView(availableIcons);

            this.Text = "eSec Edit Entry";

            // The node's ImageIndex is used as a position in this list, so it must be below the
            // icon count. It replaces the preselected icon 0.
            listView_entryIcon.Items[0].Selected = false;
            listView_entryIcon.Items[entryNodeToEdit.ImageIndex].Selected = true;
            Entry myEntry = (Entry)entryNodeToEdit.Tag;
            textBox_entryTitle.Text = myEntry.Title;
            textBox_logoImageFilename.Text = myEntry.LogoFilename;
            // Each field becomes one row, with the label as the item text and the value as its
            // second column.
            foreach (string label in myEntry.Fields.Keys)
            {
                listView_fields.Items.Add(new ListViewItem(new string[] {label, myEntry.Fields[label]}));
            }
        }

        /// <summary>
        /// Item n shows image n and has the text "Icon n", so a list position equals an image
        /// index. Preselecting item 0 needs at least one image.
        /// </summary>
        private void InitIconListView(ImageList availableIcons)
        {
            listView_entryIcon.SmallImageList = availableIcons;
            int iconIndex = 0;
            foreach (Image image in availableIcons.Images)
            {
                ListViewItem thisItem = new ListViewItem("Icon " + iconIndex);
                thisItem.ImageIndex = iconIndex;
                listView_entryIcon.Items.Add(thisItem);
                iconIndex++;
            }

            listView_entryIcon.Items[0].Selected = true;
        }

        private void button_logoImageBrowse_Click(object sender, EventArgs e)
        {
            // The trailing separator keeps the prefix test below from matching a sibling folder
            // whose name starts with eSec, such as eSec2.
            string eSecFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "eSec") + Path.DirectorySeparatorChar;
            OpenFileDialog myOpenFileDialog = new OpenFileDialog();
            myOpenFileDialog.InitialDirectory = eSecFolder;
            myOpenFileDialog.Filter = "Bitmap Files (*.bmp)|*.bmp";
            DialogResult myResult = myOpenFileDialog.ShowDialog();
            if (myResult == DialogResult.OK)
            {
                // Only files under that folder are accepted, and the path below it is kept, so
                // LogoFilename is relative to it. For example "...\eSec\logos\logo.bmp" is stored as
                // "logos\logo.bmp".
                if (myOpenFileDialog.FileName.StartsWith(eSecFolder))
                {
                    textBox_logoImageFilename.Text = myOpenFileDialog.FileName.Substring(eSecFolder.Length);
                }
                else
                {
                    // A file outside the folder leaves the current logo filename unchanged.
                    MessageBox.Show("Image must be located in\r\n" + eSecFolder, "Info");
                }
            }
            myOpenFileDialog.Dispose();
        }

        private void menuItem_ok_Click(object sender, EventArgs e)
        {
            // The caller takes the selected icon, and the labels become the keys of the fields
            if (listView_entryIcon.SelectedIndices.Count == 0)
            {
                MessageBox.Show("No icon selected!", "Info");
                return;
            }
            // Distinct compares labels case-sensitively, so fewer distinct labels than rows means
            // a label repeats. For example, labels PIN, PIN, User give 2 against 3 and stop here,
            // while PIN and pin both pass.
            if (listView_fields.Items.Cast<ListViewItem>().Select(field => field.Text).Distinct().Count() < listView_fields.Items.Count)
            {
                MessageBox.Show("Each label may be used only once!", "Info");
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

        private void menuItem_addField_Click(object sender, EventArgs e)
        {
            AddEditFieldDialog myAddEditFieldDialog = new AddEditFieldDialog();
            DialogResult myAddEditFieldResult = myAddEditFieldDialog.ShowDialog();
            if (myAddEditFieldResult == DialogResult.OK)
            {
                // Rows are appended without checking the label, so a repeated label is caught only
                // when OK is pressed.
                this.listView_fields.Items.Add(new ListViewItem(new string[] { myAddEditFieldDialog.textBox_label.Text, myAddEditFieldDialog.textBox_value.Text }));
            }
            myAddEditFieldDialog.Dispose();
        }

        private void menuItem_editField_Click(object sender, EventArgs e)
        {
            if (listView_fields.SelectedIndices.Count > 0)
            {
                // Only the first selected row is edited, and it is changed in place only after OK.
                ListViewItem selectedListViewItem = listView_fields.Items[listView_fields.SelectedIndices[0]];
                AddEditFieldDialog myAddEditFieldDialog = new AddEditFieldDialog(selectedListViewItem);
                DialogResult myAddEditFieldResult = myAddEditFieldDialog.ShowDialog();
                if (myAddEditFieldResult == DialogResult.OK)
                {
                    selectedListViewItem.SubItems[0].Text = myAddEditFieldDialog.textBox_label.Text;
                    selectedListViewItem.SubItems[1].Text = myAddEditFieldDialog.textBox_value.Text;
                }
                myAddEditFieldDialog.Dispose();
            }
        }

        private void menuItem_deleteField_Click(object sender, EventArgs e)
        {
            if (listView_fields.SelectedIndices.Count > 0)
            {
                // Only the first selected row is removed; with nothing selected the command does
                // nothing.
                listView_fields.Items.RemoveAt(listView_fields.SelectedIndices[0]);
            }
        }
    }
}
