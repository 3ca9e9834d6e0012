/*
 * Drives the main window and its dialogs through their menus, checking the tree it shows, the
 * messages it raises and the storage file it writes under the eSec folder. Each test starts from
 * an empty eSec folder made by the constructor and opens the window with Open or FirstStart. An
 * Answers block lists, in the order they are expected to come up, the steps that fill in and close
 * each dialog or message box, and it collects the message texts for the asserts. Lock saves the
 * tree and closes the window. After that, Open or Start reads the tree back with the password.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static eSec.Tests.Answers;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace eSec.Tests
{
    /// <summary>
    /// The jobs of the main window, driven through its menus. Under Mono the documents folder is
    /// HOME, which eSec.runsettings points at a folder of the tests'.
    /// </summary>
    public class JobTests : IDisposable
    {
        /// <summary>
        /// Resolved once from the documents folder, and every test reads and writes only under it,
        /// so tests sharing it must not run in parallel.
        /// </summary>
        private static readonly string eSecFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "eSec");
        /// <summary>
        /// The file that Lock writes and a later start reads back; the constructor removes it with
        /// its folder, so each test begins with no stored tree.
        /// </summary>
        private static readonly string storageFile = Path.Combine(eSecFolder, "storage.dat");
        /// <summary>
        /// The window most recently created by Open or by a test; each new Open replaces it, and
        /// Dispose closes it if the test left it open.
        /// </summary>
        private MainForm form;

        public JobTests()
        {
            // Deleting recursively also removes any directory a test made at the storage file's
            // path and any logo bitmap saved there.
            if (Directory.Exists(eSecFolder))
            {
                Directory.Delete(eSecFolder, true);
            }
            // Recreated empty so that a logo can be written into it before the window has saved
            // anything.
            Directory.CreateDirectory(eSecFolder);
        }

        public void Dispose()
        {
            // A successful Lock has already disposed the window, so it is disposed here only when
            // still alive.
            if (form != null && !form.IsDisposed)
            {
                form.Dispose();
            }
        }

        private static TreeView Tree(Form mainForm)
        {
            // Relies on the tree view being the window's first control; every tree lookup in these
            // tests goes through here.
            return (TreeView)mainForm.Controls[0];
        }

        /// <summary>Shows a node as text: title, icon, entry fields and children.</summary>
        private static string Describe(TreeNode node)
        {
            // Category nodes carry no Entry in Tag, so they print with empty braces; only entry
            // nodes show their data.
            Entry entry = node.Tag as Entry;
            // An empty logo name leaves two commas in a row, as in Mail,6,,user=me, and fields
            // appear in the dictionary's enumeration order.
            string fields = entry == null ? "" : entry.Title + "," + entry.ImageIndex + "," + entry.LogoFilename + "," + string.Join(",", entry.Fields.Select(f => f.Key + "=" + f.Value));
            // Children recurse in tree order, separated by spaces; for example, the default tree
            // prints as Root:1{}[Mail Accounts:0{}[] ...].
            return node.Text + ":" + node.ImageIndex + "{" + fields + "}[" + string.Join(" ", node.Nodes.Cast<TreeNode>().Select(Describe)) + "]";
        }

        /// <summary>Starts the main window as Program.Main does, answering its first forms.</summary>
        private MainForm Open(params Action<Form>[] steps)
        {
            // The password prompt and the first-start message come up while MainForm is being
            // built, so the steps are used up before this block ends.
            using (Answers answers = new Answers(steps))
            {
                form = new MainForm();
                // Any message must be the first-start notice; with a stored file and the right
                // password there is none, and All passes on an empty list.
                Assert.All(answers.Messages, m => Assert.StartsWith("Storage file not found!", m));
            }
            // Shown without blocking, so the tests can click its menus directly.
            form.Show();
            return form;
        }

        private MainForm FirstStart()
        {
            // With no storage file, the only prompt is the not-found message, answered with OK.
            return Open(Press(DialogResult.OK));
        }

        private static Action<Form> Password(string password)
        {
            return f =>
            {
                ((PasswordDialog)f).textBox_password.Text = password;
                Click(f.Menu, "OK");
            };
        }

        private static Action<Form> NewPassword(string password, string confirmation)
        {
            return f =>
            {
                // The two boxes are filled separately, so a test can give a confirmation that does
                // not match.
                ChangePasswordDialog dialog = (ChangePasswordDialog)f;
                dialog.textBox_newPassword.Text = password;
                dialog.textBox_newPasswordConfirmation.Text = confirmation;
                Click(dialog.Menu, "OK");
            };
        }

        /// <summary>Locks the main window, giving the password that Lock asks for.</summary>
        private void Lock()
        {
            // While no password is set, Lock first opens the change-password dialog; the OK press
            // answers the Password updated! message, after which the tree is saved and the window
            // closes.
            using (new Answers(NewPassword("secret", "secret"), Press(DialogResult.OK)))
            {
                Click(form.Menu, "Lock");
            }
        }

        private static void Start()
        {
            // Runs the program's entry point by reflection with no arguments, which fits an entry
            // point that takes none.
            typeof(MainForm).Assembly.EntryPoint.Invoke(null, null);
        }

        /// <summary>Selects the icon at index alone, or none for -1.</summary>
        private static void SelectIcon(ListView icons, int index)
        {
            // Clearing first leaves exactly one icon selected, or none for -1, so a dialog's No
            // icon selected! check can be reached.
            icons.SelectedIndices.Clear();
            if (index >= 0)
            {
                icons.Items[index].Selected = true;
            }
        }

        private static string SelectedIcons(ListView icons)
        {
            // Gives 5 when only icon 5 is selected and an empty string when none is; used to read
            // what a dialog pre-selected.
            return string.Join(",", icons.SelectedIndices.Cast<int>());
        }

        /// <summary>
        /// Builds an entry node directly instead of through the Add Entry dialog, copying the icon
        /// onto the node and keeping the Entry in Tag, where Edit Entry, Show Entry and saving read
        /// it.
        /// </summary>
        private void AddEntryNode(TreeNode category, int icon, string logo)
        {
            Entry entry = new Entry { Title = "Bank", ImageIndex = icon, LogoFilename = logo, Fields = new Dictionary<string, string> { { "user", "me" }, { "pin", "1234" } } };
            TreeNode node = new TreeNode(entry.Title);
            node.ImageIndex = icon;
            node.Tag = entry;
            category.Nodes.Add(node);
            // Selecting it makes the tree's context-menu commands act on this entry.
            Tree(form).SelectedNode = node;
        }

        [Fact]
        public void FirstStartShowsTheDefaultTree()
        {
            // Built without Open so the whole first-start message can be checked, not just its
            // start.
            using (Answers answers = new Answers(Press(DialogResult.OK)))
            {
                form = new MainForm();
                Assert.Equal(new[] { "Storage file not found!\r\nNew file is created on exit!" }, answers.Messages);
            }
            // A fresh window has only the Lock and Settings top menus.
            Assert.Equal(new[] { "Lock", "Settings" }, form.Menu.MenuItems.Cast<MenuItem>().Select(m => m.Text));
            // The default tree is a root with icon 1 and three empty categories with icon 0.
            Assert.Equal("Root:1{}[Mail Accounts:0{}[] Bank Accounts:0{}[] Internet Passwords:0{}[]]", Describe(Tree(form).Nodes[0]));
        }

        [Fact]
        public void LockWritesTheTreeThatTheNextStartOpens()
        {
            // An entry is added so the round trip covers entry fields, icon and logo, not only
            // categories.
            FirstStart();
            AddEntryNode(Tree(form).Nodes[0].Nodes[1], 7, "bank.bmp");
            string saved = Describe(Tree(form).Nodes[0]);
            // Lock asks for a password while none is set, and the window stays open until the tree is saved.
            Directory.CreateDirectory(storageFile);
            // Cancel closes the first Lock's password dialog; NewPassword and OK answer the second
            // Lock's dialog and its Password updated! message; the last OK answers the second
            // message.
            using (Answers answers = new Answers(Press(DialogResult.Cancel), NewPassword("secret", "secret"), Press(DialogResult.OK), Press(DialogResult.OK)))
            {
                Click(form.Menu, "Lock");
                Click(form.Menu, "Lock");
                Assert.False(form.IsDisposed);
                // The folder is removed before the third Lock, and the file exists afterwards, so
                // saving recreates the folder.
                Directory.Delete(eSecFolder, true);
                Click(form.Menu, "Lock");
                Assert.Equal("Password updated!", answers.Messages[0]);
                Assert.Equal(2, answers.Messages.Count);
            }
            // Only the save that succeeded closed the window.
            Assert.True(form.IsDisposed);
            Assert.True(File.Exists(storageFile));

            string loaded = null;
            // The first step enters the password; the second receives the main window itself,
            // records its tree and locks it so the started program ends.
            using (Answers answers = new Answers(Password("secret"), f =>
            {
                loaded = Describe(Tree(f).Nodes[0]);
                Click(f.Menu, "Lock");
            }))
            {
                Start();
                // No messages: the file was found and the password accepted.
                Assert.Empty(answers.Messages);
            }
            // Compared as text, so titles, icons, logo and fields must all survive the save.
            Assert.Equal(saved, loaded);
        }

        [Fact]
        public void WrongPasswordOrNoConfirmationEndsTheProgram()
        {
            FirstStart();
            Lock();
            // Kept to show that the refused starts below leave the stored file untouched.
            byte[] stored = File.ReadAllBytes(storageFile);

            // First start: wrong password, then OK on the refusal. Second start: the password
            // dialog is closed without OK, and the resulting error is answered with OK.
            using (Answers answers = new Answers(Password("wrong"), Press(DialogResult.OK), f => f.Close(), Press(DialogResult.OK)))
            {
                Start();
                Start();
                Assert.Equal(new[] { "Wrong password!\r\nAccess denied!", "Error: DialogResult != OK" }, answers.Messages);
            }
            // Equal byte for byte, so neither refused start wrote the storage file.
            Assert.Equal(stored, File.ReadAllBytes(storageFile));
        }

        [Fact]
        public void ChangePasswordTakesOnlyAMatchingOne()
        {
            FirstStart();
            using (Answers answers = new Answers(NewPassword("", ""), Press(DialogResult.OK), NewPassword("a", "b"), Press(DialogResult.OK), NewPassword("secret", "secret"), Press(DialogResult.OK)))
            {
                // MenuItems[1] is Settings; each Password click uses the next NewPassword and OK
                // pair.
                for (int i = 0; i < 3; i++)
                {
                    Click(form.Menu.MenuItems[1], "Password");
                }
                // A blank pair is refused even though both boxes agree.
                Assert.Equal(new[] { "Blank password not allowed!\r\nPassword not updated!", "Entered passwords do not match!\r\nPassword not updated!", "Password updated!" }, answers.Messages);
            }
            // The password is now set, so Lock saves at once without asking.
            Click(form.Menu, "Lock");

            // Reopening with the new password loads the saved default tree of three categories.
            Open(Password("secret"));
            Assert.Equal(3, Tree(form).Nodes[0].Nodes.Count);
        }

        [Fact]
        public void AddCategoryPutsItUnderTheSelectedOne()
        {
            TreeView tree = Tree(FirstStart());
            // Bank Accounts is selected, so the new category becomes its child.
            tree.SelectedNode = tree.Nodes[0].Nodes[1];
            using (Answers answers = new Answers(f =>
            {
                AddEditCategoryDialog dialog = (AddEditCategoryDialog)f;
                dialog.textBox_categoryTitle.Text = "Savings";
                // With no icon selected, OK raises No icon selected!, which the next OK press
                // answers.
                SelectIcon(dialog.listView_categoryIcon, -1);
                Click(dialog.Menu, "OK");
            }, Press(DialogResult.OK), f =>
            {
                // This step only picks icon 4, yet the result is titled Savings, so the title
                // typed in the first try is kept.
                SelectIcon(((AddEditCategoryDialog)f).listView_categoryIcon, 4);
                Click(f.Menu, "OK");
            }))
            {
                Click(tree.ContextMenu, "Add Category");
                Assert.Equal(new[] { "No icon selected!" }, answers.Messages);
            }
            Assert.Equal("Bank Accounts:0{}[Savings:4{}[]]", Describe(tree.Nodes[0].Nodes[1]));
        }

        [Fact]
        public void EditCategoryChangesItOnOkOnly()
        {
            TreeView tree = Tree(FirstStart());
            TreeNode mail = tree.Nodes[0].Nodes[0];
            string shown = null;
            // Each step records what the dialog shows on opening, sets a title, picks an icon
            // unless given -1, and clicks the given menu item; shown keeps only the last call's
            // value.
            Func<string, int, string, Action<Form>> edit = (title, icon, menu) => f =>
            {
                AddEditCategoryDialog dialog = (AddEditCategoryDialog)f;
                shown = dialog.textBox_categoryTitle.Text + ":" + SelectedIcons(dialog.listView_categoryIcon);
                dialog.textBox_categoryTitle.Text = title;
                if (icon >= 0)
                {
                    SelectIcon(dialog.listView_categoryIcon, icon);
                }
                Click(dialog.Menu, menu);
            };
            using (new Answers(edit("Post", 5, "Cancel"), edit("Post", 5, "OK"), edit("Letters", -1, "OK")))
            {
                tree.SelectedNode = mail;
                Click(tree.ContextMenu, "Edit Category");
                // Cancel leaves the title and icon unchanged.
                Assert.Equal("Mail Accounts:0", Describe(mail).Split('{')[0]);
                tree.SelectedNode = mail;
                Click(tree.ContextMenu, "Edit Category");
                Assert.Equal("Post:5", Describe(mail).Split('{')[0]);
                tree.SelectedNode = mail;
                Click(tree.ContextMenu, "Edit Category");
            }
            // The third dialog opened with the current title and with icon 5 selected.
            Assert.Equal("Post:5", shown);
            // With no new icon picked, the pre-selected 5 stays and only the title changes.
            Assert.Equal("Letters:5", Describe(mail).Split('{')[0]);
        }

        [Fact]
        public void DeleteCategoryAsksAndKeepsRoot()
        {
            TreeView tree = Tree(FirstStart());
            // Cancel and OK answer the two delete confirmations; the last OK answers the refusal
            // for the root.
            using (Answers answers = new Answers(Press(DialogResult.Cancel), Press(DialogResult.OK), Press(DialogResult.OK)))
            {
                tree.SelectedNode = tree.Nodes[0].Nodes[1];
                // A child under Bank Accounts shows that a confirmed delete removes the category
                // together with its subtree.
                tree.SelectedNode.Nodes.Add("Savings");
                Click(tree.ContextMenu, "Delete Category");
                // Cancel kept all three categories.
                Assert.Equal(3, tree.Nodes[0].Nodes.Count);
                Click(tree.ContextMenu, "Delete Category");
                tree.SelectedNode = tree.Nodes[0];
                // The root is refused with a message instead of a confirmation.
                Click(tree.ContextMenu, "Delete Category");
                Assert.Equal(new[] { "Really delete selected Category?", "Really delete selected Category?", "You can't delete root node!" }, answers.Messages);
            }
            Assert.Equal("Root:1{}[Mail Accounts:0{}[] Internet Passwords:0{}[]]", Describe(tree.Nodes[0]));
        }

        [Fact]
        public void AddEntryTakesTitleIconAndFields()
        {
            TreeView tree = Tree(FirstStart());
            tree.SelectedNode = tree.Nodes[0].Nodes[0];
            AddEditEntryDialog dialog = null;
            string shownField = null;
            // Records what the field dialog showed before filling it, so after Edit Field,
            // shownField holds the selected row's label and value.
            Func<string, string, Action<Form>> fieldDialog = (label, value) => f =>
            {
                AddEditFieldDialog fields = (AddEditFieldDialog)f;
                shownField = fields.textBox_label.Text + "=" + fields.textBox_value.Text;
                fields.textBox_label.Text = label;
                fields.textBox_value.Text = value;
                Click(fields.Menu, "OK");
            };
            // Selects the given row, or none for -1, then uses the field list's context menu; it
            // also captures the entry dialog for the ok steps.
            Func<int, string, Action<Form>> fieldMenu = (row, menu) => f =>
            {
                dialog = (AddEditEntryDialog)f;
                dialog.listView_fields.SelectedIndices.Clear();
                if (row >= 0)
                {
                    dialog.listView_fields.Items[row].Selected = true;
                }
                Click(dialog.listView_fields.ContextMenu, menu);
            };
            // Sets the title and icon on the entry dialog captured by an earlier fieldMenu step,
            // then clicks OK.
            Func<int, Action<Form>> ok = icon => f =>
            {
                dialog.textBox_entryTitle.Text = "Mail";
                SelectIcon(dialog.listView_entryIcon, icon);
                Click(dialog.Menu, "OK");
            };
            // A second user label is accepted into the list. OK first fails on the missing icon,
            // then on the duplicate label, and succeeds once row 2 (user=x) is deleted.
            using (Answers answers = new Answers(
                fieldMenu(-1, "Add Field"), fieldDialog("user", "me"),
                fieldMenu(-1, "Add Field"), fieldDialog("pass", "old"),
                fieldMenu(-1, "Add Field"), fieldDialog("user", "x"),
                fieldMenu(1, "Edit Field"), fieldDialog("pass", "new"),
                ok(-1), Press(DialogResult.OK), ok(6), Press(DialogResult.OK),
                fieldMenu(2, "Delete Field"), ok(6)))
            {
                Click(tree.ContextMenu, "Add Entry");
                Assert.Equal(new[] { "No icon selected!", "Each label may be used only once!" }, answers.Messages);
            }
            // Edit Field on row 1 opened showing pass=old.
            Assert.Equal("pass=old", shownField);
            // The logo stays empty, and the edited pass value replaced the old one in place.
            Assert.Equal("Mail Accounts:0{}[Mail:6{Mail,6,,user=me,pass=new}[]]", Describe(tree.Nodes[0].Nodes[0]));
        }

        [Fact]
        public void EditEntryKeepsTheNewIconAfterLock()
        {
            FirstStart();
            // Icon 5 and the bank.bmp logo are what the edit dialog should show on opening.
            AddEntryNode(Tree(form).Nodes[0].Nodes[1], 5, "bank.bmp");
            string shown = null;
            using (new Answers(f =>
            {
                AddEditEntryDialog dialog = (AddEditEntryDialog)f;
                shown = dialog.textBox_entryTitle.Text + ":" + SelectedIcons(dialog.listView_entryIcon) + "," + dialog.textBox_logoImageFilename.Text + "," + string.Join(",", dialog.listView_fields.Items.Cast<ListViewItem>().Select(i => i.SubItems[0].Text + "=" + i.SubItems[1].Text));
                dialog.textBox_entryTitle.Text = "Savings";
                SelectIcon(dialog.listView_entryIcon, 3);
                // Removing the pin row from the list directly drops that field on OK.
                dialog.listView_fields.Items.RemoveAt(1);
                Click(dialog.Menu, "OK");
            }))
            {
                Click(Tree(form).ContextMenu, "Edit Entry");
            }
            Assert.Equal("Bank:5,bank.bmp,user=me,pin=1234", shown);
            // Lock saves; reopening then shows the edit reached the stored Entry and not only the
            // tree node.
            Lock();

            Open(Password("secret"));
            Assert.Equal("Bank Accounts:0{}[Savings:3{Savings,3,bank.bmp,user=me}[]]", Describe(Tree(form).Nodes[0].Nodes[1]));
        }

        [Fact]
        public void DeleteEntryRemovesItOnOk()
        {
            FirstStart();
            // Uses an empty logo name; the entry goes under Internet Passwords and is selected.
            AddEntryNode(Tree(form).Nodes[0].Nodes[2], 2, "");
            using (Answers answers = new Answers(Press(DialogResult.OK)))
            {
                Click(Tree(form).ContextMenu, "Delete Entry");
                Assert.Equal(new[] { "Really delete selected Entry?" }, answers.Messages);
            }
            Assert.Empty(Tree(form).Nodes[0].Nodes[2].Nodes);
        }

        [Fact]
        public void ShowEntryShowsTitleLogoAndFields()
        {
            FirstStart();
            using (Bitmap logo = new Bitmap(20, 10))
            {
                // Saved into the eSec folder, where Show Entry found it by its bare file name, as
                // the 20x10 size shows.
                logo.Save(Path.Combine(eSecFolder, "bank.bmp"), System.Drawing.Imaging.ImageFormat.Bmp);
            }
            AddEntryNode(Tree(form).Nodes[0].Nodes[1], 5, "bank.bmp");
            string shown = null;
            using (Answers answers = new Answers(f =>
            {
                // The entry window's controls by position: field list, logo picture, then title.
                ListView fields = (ListView)f.Controls[0];
                Image image = ((PictureBox)f.Controls[1]).Image;
                shown = f.Controls[2].Text + ":" + image.Width + "x" + image.Height + "," + string.Join(",", fields.Items.Cast<ListViewItem>().Select(i => i.SubItems[0].Text + "=" + i.SubItems[1].Text));
                // Closing the window lets the Show Entry command return.
                f.Close();
            }))
            {
                Click(Tree(form).ContextMenu, "Show Entry");
                Assert.Empty(answers.Messages);
            }
            Assert.Equal("Bank:20x10,user=me,pin=1234", shown);
        }
    }
}
