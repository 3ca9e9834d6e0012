/*
 * This is the main window of the password store: a tree of categories and entries that is loaded
 * from and saved to one encrypted storage file. At start, init asks for the password, then
 * loadData decrypts the file, checks a four-byte marker and rebuilds the tree through
 * putCategoryNodeTree. Lock turns the tree back into objects with getCategoryNodeTree, and
 * saveData encrypts them with the same key derivation. A node whose Tag is null is a category and
 * a node whose Tag holds an Entry is an entry. That rule drives saving, loading and the choice of
 * context menu.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.IO;

namespace eSec
{
	public class MainForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem_Lock;
		private System.Windows.Forms.MenuItem menuItem_settings;
		private System.Windows.Forms.TreeView treeView_eSecEntries;
		private System.Windows.Forms.ContextMenu contextMenu_eSecElementTreeView1;
		private System.Windows.Forms.MenuItem menuItem_addCategory;
		private System.Windows.Forms.MenuItem menuItem_addEntry;
		private System.Windows.Forms.MenuItem menuItem_editCategory;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.ImageList imageList_eSecElementTreeView;
		private System.Windows.Forms.MenuItem menuItem_deleteCategory;
		private System.Windows.Forms.ContextMenu contextMenu_eSecElementTreeView2;
		private System.Windows.Forms.MenuItem menuItem_editEntry;
		private System.Windows.Forms.MenuItem menuItem_deleteEntry;
		private System.Windows.Forms.MenuItem menuItem_showEntry;
		private System.Windows.Forms.MenuItem menuItem_ChangePassword;

		/// <summary>
		/// The storage file sits in an eSec subfolder of the personal folder. saveData creates that
		/// folder when it is missing.
		/// </summary>
		private string storageFilename = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "eSec", "storage.dat");
		/// <summary>
		/// This is the key source for saveData. It is set by a load or by the change-password menu,
		/// and it stays empty until then.
		/// </summary>
		private string password = "";

		/// <summary>
		/// InitializeComponent must run first, because init may replace the designer's default
		/// tree.
		/// </summary>
		public MainForm()
		{			
			InitializeComponent();
			init();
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

		/// <summary>
		/// The default tree is Root with three categories. It stays when no storage file exists,
		/// and loadData clears it when a file is loaded.
		/// </summary>
		private void InitializeComponent()
		{
			System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("Root");
			System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("Mail Accounts");
			System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("Bank Accounts");
			System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("Internet Passwords");
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItem_Lock = new System.Windows.Forms.MenuItem();
			this.menuItem_settings = new System.Windows.Forms.MenuItem();
			this.menuItem_ChangePassword = new System.Windows.Forms.MenuItem();
			this.treeView_eSecEntries = new System.Windows.Forms.TreeView();
			this.contextMenu_eSecElementTreeView1 = new System.Windows.Forms.ContextMenu();
			this.menuItem_addEntry = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItem_addCategory = new System.Windows.Forms.MenuItem();
			this.menuItem_editCategory = new System.Windows.Forms.MenuItem();
			this.menuItem_deleteCategory = new System.Windows.Forms.MenuItem();
			this.imageList_eSecElementTreeView = new System.Windows.Forms.ImageList();
			this.contextMenu_eSecElementTreeView2 = new System.Windows.Forms.ContextMenu();
			this.menuItem_showEntry = new System.Windows.Forms.MenuItem();
			this.menuItem_editEntry = new System.Windows.Forms.MenuItem();
			this.menuItem_deleteEntry = new System.Windows.Forms.MenuItem();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.Add(this.menuItem_Lock);
			this.mainMenu1.MenuItems.Add(this.menuItem_settings);
			// 
			// menuItem_Lock
			// 
			this.menuItem_Lock.Text = "Lock";
			this.menuItem_Lock.Click += new System.EventHandler(this.menuItem_Lock_Click);
			// 
			// menuItem_settings
			// 
			this.menuItem_settings.MenuItems.Add(this.menuItem_ChangePassword);
			this.menuItem_settings.Text = "Settings";
			// 
			// menuItem_ChangePassword
			// 
			this.menuItem_ChangePassword.Text = "Password";
			this.menuItem_ChangePassword.Click += new System.EventHandler(this.menuItem_ChangePassword_Click);
			// 
			// treeView_eSecEntries
			// 
			this.treeView_eSecEntries.ContextMenu = this.contextMenu_eSecElementTreeView1;
			this.treeView_eSecEntries.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeView_eSecEntries.ImageIndex = 0;
			this.treeView_eSecEntries.ImageList = this.imageList_eSecElementTreeView;
			this.treeView_eSecEntries.Location = new System.Drawing.Point(0, 0);
			this.treeView_eSecEntries.Name = "treeView_eSecEntries";
			treeNode1.ImageIndex = 1;
			treeNode2.ImageIndex = 0;
			treeNode2.Text = "Mail Accounts";
			treeNode3.ImageIndex = 0;
			treeNode3.Text = "Bank Accounts";
			treeNode4.ImageIndex = 0;
			treeNode4.Text = "Internet Passwords";
			treeNode1.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
																			 treeNode2,
																			 treeNode3,
																			 treeNode4});
			treeNode1.Text = "Root";
			this.treeView_eSecEntries.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
																							 treeNode1});
			this.treeView_eSecEntries.SelectedImageIndex = 0;
			this.treeView_eSecEntries.Size = new System.Drawing.Size(313, 374);
			this.treeView_eSecEntries.TabIndex = 0;
			this.treeView_eSecEntries.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView_eSecEntries_AfterSelect);
			// 
			// contextMenu_eSecElementTreeView1
			// 
			this.contextMenu_eSecElementTreeView1.MenuItems.Add(this.menuItem_addEntry);
			this.contextMenu_eSecElementTreeView1.MenuItems.Add(this.menuItem1);
			this.contextMenu_eSecElementTreeView1.MenuItems.Add(this.menuItem_addCategory);
			this.contextMenu_eSecElementTreeView1.MenuItems.Add(this.menuItem_editCategory);
			this.contextMenu_eSecElementTreeView1.MenuItems.Add(this.menuItem_deleteCategory);
			// 
			// menuItem_addEntry
			// 
			this.menuItem_addEntry.Text = "Add Entry";
			this.menuItem_addEntry.Click += new System.EventHandler(this.menuItem_addEntry_Click);
			// 
			// menuItem1
			// 
			this.menuItem1.Text = "-";
			// 
			// menuItem_addCategory
			// 
			this.menuItem_addCategory.Text = "Add Category";
			this.menuItem_addCategory.Click += new System.EventHandler(this.menuItem_addCategory_Click);
			// 
			// menuItem_editCategory
			// 
			this.menuItem_editCategory.Text = "Edit Category";
			this.menuItem_editCategory.Click += new System.EventHandler(this.menuItem_editCategory_Click);
			// 
			// menuItem_deleteCategory
			// 
			this.menuItem_deleteCategory.Text = "Delete Category";
			this.menuItem_deleteCategory.Click += new System.EventHandler(this.menuItem_deleteCategory_Click);
			// 
			// imageList_eSecElementTreeView
			// 
			this.imageList_eSecElementTreeView.Images.Clear();
			this.imageList_eSecElementTreeView.Images.Add(((System.Drawing.Image)(resources.GetObject("resource"))));
			this.imageList_eSecElementTreeView.Images.Add(((System.Drawing.Image)(resources.GetObject("resource1"))));
			this.imageList_eSecElementTreeView.Images.Add(((System.Drawing.Image)(resources.GetObject("resource2"))));
			this.imageList_eSecElementTreeView.Images.Add(((System.Drawing.Image)(resources.GetObject("resource3"))));
			this.imageList_eSecElementTreeView.Images.Add(((System.Drawing.Image)(resources.GetObject("resource4"))));
			this.imageList_eSecElementTreeView.Images.Add(((System.Drawing.Image)(resources.GetObject("resource5"))));
			this.imageList_eSecElementTreeView.Images.Add(((System.Drawing.Image)(resources.GetObject("resource6"))));
			this.imageList_eSecElementTreeView.Images.Add(((System.Drawing.Image)(resources.GetObject("resource7"))));
			this.imageList_eSecElementTreeView.Images.Add(((System.Drawing.Image)(resources.GetObject("resource8"))));
			this.imageList_eSecElementTreeView.Images.Add(((System.Drawing.Image)(resources.GetObject("resource9"))));
			this.imageList_eSecElementTreeView.Images.Add(((System.Drawing.Image)(resources.GetObject("resource10"))));
			this.imageList_eSecElementTreeView.Images.Add(((System.Drawing.Image)(resources.GetObject("resource11"))));
			this.imageList_eSecElementTreeView.Images.Add(((System.Drawing.Image)(resources.GetObject("resource12"))));
			// 
			// contextMenu_eSecElementTreeView2
			// 
			this.contextMenu_eSecElementTreeView2.MenuItems.Add(this.menuItem_showEntry);
			this.contextMenu_eSecElementTreeView2.MenuItems.Add(this.menuItem_editEntry);
			this.contextMenu_eSecElementTreeView2.MenuItems.Add(this.menuItem_deleteEntry);
			// 
			// menuItem_showEntry
			// 
			this.menuItem_showEntry.Text = "Show Entry";
			this.menuItem_showEntry.Click += new System.EventHandler(this.menuItem_showEntry_Click);
			// 
			// menuItem_editEntry
			// 
			this.menuItem_editEntry.Text = "Edit Entry";
			this.menuItem_editEntry.Click += new System.EventHandler(this.menuItem_editEntry_Click);
			// 
			// menuItem_deleteEntry
			// 
			this.menuItem_deleteEntry.Text = "Delete Entry";
			this.menuItem_deleteEntry.Click += new System.EventHandler(this.menuItem_deleteEntry_Click);
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(313, 374);
			this.Controls.Add(this.treeView_eSecEntries);
			this.Menu = this.mainMenu1;
			this.Name = "MainForm";
			this.Text = "eSec";
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Without a storage file, the default tree stays and the password stays empty. With a
		/// file, a cancelled prompt or a failed load shows a message and closes the form. Otherwise
		/// the entered password is kept for saving.
		/// </summary>
		private void init()
		{
			// Try to load crypted storage file
			if(!File.Exists(storageFilename))
			{
				MessageBox.Show("Storage file not found!\r\nNew file is created on exit!", "Info");
			}
			else
			{
				PasswordDialog passwordDialog = new PasswordDialog();
				DialogResult passwordDialogResult = passwordDialog.ShowDialog();
				if(passwordDialogResult == DialogResult.OK)
				{
					if(!loadData(passwordDialog.textBox_password.Text))
					{
						// loadData returns false: Wrong Password or ERROR - so program terminates
						MessageBox.Show("Wrong password!\r\nAccess denied!");
						this.Close();
						this.Dispose();
					}
					password = passwordDialog.textBox_password.Text;
				}
				else
				{
					// Exit because no password specified
					MessageBox.Show("Error: DialogResult != OK");
					this.Close();
					this.Dispose();
				}
			}
		}

		/// <summary>
		/// Recursively copies the TreeView into CategoryNode objects. A child without a Tag becomes
		/// a child category, and a child with an Entry Tag is added to Entries as that same object.
		/// </summary>
		private CategoryNode getCategoryNodeTree(TreeNode currentTreeNode)
		{
			CategoryNode currentCategoryNode = new CategoryNode();
			currentCategoryNode.Title = currentTreeNode.Text;
			currentCategoryNode.ImageIndex = currentTreeNode.ImageIndex;
			
			currentCategoryNode.Entries = new System.Collections.Generic.List<Entry>();
			currentCategoryNode.ChildCategoryNodes = new System.Collections.Generic.List<CategoryNode>();

			foreach(TreeNode node in currentTreeNode.Nodes)
			{
				if(node.Tag == null)
				{
					currentCategoryNode.ChildCategoryNodes.Add(getCategoryNodeTree(node));
				}
				else
				{
					currentCategoryNode.Entries.Add((Entry)node.Tag);
				}
			}
			return currentCategoryNode;
		}

		/// <summary>
		/// This is the inverse of getCategoryNodeTree. Child categories are added before entries,
		/// so after a reload each category lists its subcategories first. Entry nodes get their
		/// Entry as Tag, which marks them as entries.
		/// </summary>
		private void putCategoryNodeTree(CategoryNode currentCategoryNode, TreeNode currentTreeNode)
		{
			currentTreeNode.Text = currentCategoryNode.Title;
			currentTreeNode.ImageIndex = currentCategoryNode.ImageIndex;

			foreach(CategoryNode nextCategoryNode in currentCategoryNode.ChildCategoryNodes)
			{
				TreeNode nextTreeNode = new TreeNode();
				currentTreeNode.Nodes.Add(nextTreeNode);
				putCategoryNodeTree(nextCategoryNode, nextTreeNode);
			}

			foreach(Entry entry in currentCategoryNode.Entries)
			{
				TreeNode nextTreeNode = new TreeNode();
				nextTreeNode.Text = entry.Title;
				nextTreeNode.ImageIndex = entry.ImageIndex;
				nextTreeNode.Tag = entry;

				currentTreeNode.Nodes.Add(nextTreeNode);
			}
		}


		// return false if the tree was not saved
		private bool saveData()
		{
			// The algorithm settings, IV and key derivation must match loadData, or saved files
			// will not load. Any exception is shown, and the method returns false.
			bool ret = false;
			FileStream fileStream = null;
			CryptoStream cryptoStream = null;
			
			try
			{
				// Create an instance of the Rijndael class.  
				RijndaelManaged RMCrypto = new RijndaelManaged();
				RMCrypto.KeySize = 256;
				RMCrypto.Mode = CipherMode.CBC;
				RMCrypto.Padding = PaddingMode.PKCS7;
				RMCrypto.BlockSize = 128;
				byte[] initVector = new byte[16];	// Zero IV

				// Create an encryptor
				byte[] key = getKeyFromString(password);
				ICryptoTransform encryptor = RMCrypto.CreateEncryptor(key, initVector);

				// Create the streams used for encryption, and the eSec folder if it is missing.
				Directory.CreateDirectory(Path.GetDirectoryName(storageFilename));
				// FileMode.Create truncates an existing file, so the old storage is overwritten.
				fileStream = new FileStream(storageFilename, FileMode.Create);
				cryptoStream = new CryptoStream(fileStream, encryptor, CryptoStreamMode.Write);
				
				// Write file-id to stream
				byte[] fileId = new byte[]{0x65,0x53,0x65,0x63}; // represents eSec
				// loadData compares these four decrypted bytes to tell a right password from a
				// wrong one.
				cryptoStream.Write(fileId, 0, fileId.Length);

				CategoryNode rootCategoryNode = getCategoryNodeTree(treeView_eSecEntries.Nodes[0]);
				rootCategoryNode.Save(cryptoStream);
				// The padded last block is written before ret becomes true, so a failure here
				// counts as not saved.
				cryptoStream.FlushFinalBlock();
				ret = true;
			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message, "Error");
			}
			finally
			{
				if(cryptoStream != null)
				{
					cryptoStream.Close();
				}
				if(fileStream != null)
				{
					fileStream.Close();
				}
			}	
			return ret;
		}

		// return false if file was not opened with specified password
		private bool loadData(string password)
		{
			// The tree is replaced only when the first four decrypted bytes match the marker from
			// saveData. A mismatch returns false and leaves the tree unchanged. An exception, such
			// as a missing file, shows a message and also returns false.
			bool ret = false;
			FileStream fileStream = null;
			CryptoStream cryptoStream = null;

			try
			{
				// Create an instance of the Rijndael class.  
				RijndaelManaged RMCrypto = new RijndaelManaged();
				RMCrypto.KeySize = 256;
				RMCrypto.Mode = CipherMode.CBC;
				RMCrypto.Padding = PaddingMode.PKCS7;
				RMCrypto.BlockSize = 128;
				byte[] initVector = new byte[16];	// Zero IV

				// Create an decryptor
				byte[] key = getKeyFromString(password);
				ICryptoTransform decryptor = RMCrypto.CreateDecryptor(key, initVector);

				// Create the streams used for decryption.
				fileStream = new FileStream(storageFilename, FileMode.Open);
				
				cryptoStream = new CryptoStream(fileStream, decryptor, CryptoStreamMode.Read);

				byte[] fileId = new byte[0x4];
				cryptoStream.Read(fileId, 0, fileId.Length);

				if(fileId[0] == 0x65 && fileId[1] == 0x53 && fileId[2] == 0x65 && fileId[3] == 0x63)
				{
					CategoryNode rootCategoryNode = new CategoryNode();
					rootCategoryNode.Load(cryptoStream);

					// The tree is cleared only after Load has finished, so a Load exception leaves
					// the current tree in place.
					treeView_eSecEntries.Nodes.Clear();
					treeView_eSecEntries.Nodes.Add("Root");
					putCategoryNodeTree(rootCategoryNode, treeView_eSecEntries.Nodes[0]);

					ret = true;
					treeView_eSecEntries.Nodes[0].Expand();
				}
				else
				{
					ret = false;
				}
			}
			catch
			{
				MessageBox.Show("Could not load storage file!", "Error");
			}
			finally
			{
				// Errors while closing are swallowed so they cannot override the result.
				try
				{
					if(cryptoStream != null)
					{
						cryptoStream.Close();
					}
					if(fileStream != null)
					{
						fileStream.Close();
					}
				}
				catch{} // have to be there because occur error if storageFile is not present in CollapseTreeMode		
			}
			return ret;
		}

		/// <summary>
		/// Builds a 32-byte key from eight equal slices of the phrase. The phrase is padded with X
		/// to a multiple of 8, and each slice's hash code supplies 4 bytes. For example, a
		/// 10-character phrase is padded to 16, so j is 2; slice i starts at 2i and fills key bytes
		/// 4i to 4i+3.
		/// </summary>
		private byte[] getKeyFromString(string keyphrase)
		{
			byte[] key = new byte[32];
			while(keyphrase.Length%8 != 0)
			{
				keyphrase += "X";
			}
			int j = keyphrase.Length/8;
			for(int i = 0; i < 8; i++)
			{
				string subkey = keyphrase.Substring(j*i, j);
				byte[] subkeyByte = BitConverter.GetBytes(subkey.GetHashCode()); 
				for(int n = 0; n < 4; n++)
				{
					key[i*4+n] = subkeyByte[n];
				}		
			}
			return key;
		}

		/// <summary>
		/// With no password yet, this first opens the change-password dialog. The form closes only
		/// when a password is set and saveData succeeds; otherwise the window and its tree stay
		/// open.
		/// </summary>
		private void menuItem_Lock_Click(object sender, System.EventArgs e)
		{
			// No blank password for the storage file: ask for one first
			if(password == "")
			{
				menuItem_ChangePassword_Click(sender, e);
			}
			// Close only once the tree is saved, so that nothing is lost
			if(password != "" && saveData())
			{
				this.Close();
				this.Dispose();
			}
		}

		/// <summary>
		/// A new password is accepted only when it is non-blank and typed the same twice. It
		/// replaces the in-memory password and reaches the file at the next save.
		/// </summary>
		private void menuItem_ChangePassword_Click(object sender, System.EventArgs e)
		{
			ChangePasswordDialog changePasswordDialog = new ChangePasswordDialog();
			DialogResult changePasswordDialogResult = changePasswordDialog.ShowDialog();
			if(changePasswordDialogResult == DialogResult.OK)
			{
				if(changePasswordDialog.textBox_newPassword.Text != "" && changePasswordDialog.textBox_newPassword.Text.Equals(changePasswordDialog.textBox_newPasswordConfirmation.Text))
				{
					password = changePasswordDialog.textBox_newPassword.Text;
					MessageBox.Show("Password updated!");
				}
				else
				{
					if(changePasswordDialog.textBox_newPassword.Text == "")
					{
						MessageBox.Show("Blank password not allowed!\r\nPassword not updated!");
					}
					else
					{
						MessageBox.Show("Entered passwords do not match!\r\nPassword not updated!");
					}
				}
			}
		}

		/// <summary>
		/// Adds a category under the selected node, using the ImageIndex of the chosen icon item.
		/// This needs both a selected node and a selected icon.
		/// </summary>
		private void menuItem_addCategory_Click(object sender, System.EventArgs e)
		{
			AddEditCategoryDialog addCategoryDialog = new AddEditCategoryDialog(imageList_eSecElementTreeView);
			DialogResult addCategoryDialogResult = addCategoryDialog.ShowDialog();
			if(addCategoryDialogResult == DialogResult.OK)
			{
				TreeNode newTreeNode = new TreeNode(addCategoryDialog.textBox_categoryTitle.Text);
				newTreeNode.ImageIndex = addCategoryDialog.listView_categoryIcon.Items[addCategoryDialog.listView_categoryIcon.SelectedIndices[0]].ImageIndex;
				treeView_eSecEntries.SelectedNode.Nodes.Add(newTreeNode);
			}
		}

		private void menuItem_editCategory_Click(object sender, System.EventArgs e)
		{
			AddEditCategoryDialog addCategoryDialog = new AddEditCategoryDialog(imageList_eSecElementTreeView, treeView_eSecEntries.SelectedNode);
			DialogResult addCategoryDialogResult = addCategoryDialog.ShowDialog();
			if(addCategoryDialogResult == DialogResult.OK)
			{
				treeView_eSecEntries.SelectedNode.Text = addCategoryDialog.textBox_categoryTitle.Text;
				treeView_eSecEntries.SelectedNode.ImageIndex = addCategoryDialog.listView_categoryIcon.SelectedIndices[0];
				// Selecting the root fires AfterSelect, which resets the context menu to the
				// category actions.
				treeView_eSecEntries.SelectedNode = treeView_eSecEntries.Nodes[0]; // Looks better in callapsed mode
			}
		}

		/// <summary>
		/// Keeps the highlighted icon equal to the node's own icon. It also shows the category menu
		/// for nodes without a Tag and the entry menu for nodes with an Entry, so each handler acts
		/// on the right kind of node.
		/// </summary>
		private void treeView_eSecEntries_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			treeView_eSecEntries.SelectedImageIndex = treeView_eSecEntries.SelectedNode.ImageIndex;
			if(treeView_eSecEntries.SelectedNode.Tag == null)
			{
				treeView_eSecEntries.ContextMenu = contextMenu_eSecElementTreeView1;
			}
			else
			{
				treeView_eSecEntries.ContextMenu = contextMenu_eSecElementTreeView2;
			}
		}

		private void menuItem_deleteCategory_Click(object sender, System.EventArgs e)
		{
			// saveData always takes Nodes[0] as the root, so the root must stay. Removing any
			// other category drops its whole subtree, including entries.
			if(treeView_eSecEntries.SelectedNode != treeView_eSecEntries.Nodes[0]) // don't try to allow delete of rootnode
			{
				DialogResult yesnoDialogResult = MessageBox.Show("Really delete selected Category?", "Confirmation", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
				if(yesnoDialogResult == DialogResult.OK)
				{
					treeView_eSecEntries.SelectedNode.Remove();
				}
			}
			else
			{
				MessageBox.Show("You can't delete root node!");
			}
		}

		/// <summary>
		/// The Entry in the new node's Tag is what makes that node an entry. Each list row becomes
		/// one field, and a repeated label makes Dictionary.Add throw.
		/// </summary>
		private void menuItem_addEntry_Click(object sender, System.EventArgs e)
		{
			AddEditEntryDialog addEntryDialog = new AddEditEntryDialog(imageList_eSecElementTreeView);
			DialogResult addEntryDialogResult = addEntryDialog.ShowDialog();

			if(addEntryDialogResult == DialogResult.OK)
			{
				Entry newEntry = new Entry();
				newEntry.Title = addEntryDialog.textBox_entryTitle.Text;
				newEntry.LogoFilename = addEntryDialog.textBox_logoImageFilename.Text;
				newEntry.ImageIndex = addEntryDialog.listView_entryIcon.Items[addEntryDialog.listView_entryIcon.SelectedIndices[0]].ImageIndex;
				newEntry.Fields = new System.Collections.Generic.Dictionary<string, string>();

				foreach(ListViewItem concreteEntryField in addEntryDialog.listView_fields.Items)
				{
					newEntry.Fields.Add(concreteEntryField.SubItems[0].Text, concreteEntryField.SubItems[1].Text);
				}
				TreeNode newTreeNode = new TreeNode(addEntryDialog.textBox_entryTitle.Text);
				newTreeNode.ImageIndex = addEntryDialog.listView_entryIcon.Items[addEntryDialog.listView_entryIcon.SelectedIndices[0]].ImageIndex;
				newTreeNode.Tag = newEntry;
				treeView_eSecEntries.SelectedNode.Nodes.Add(newTreeNode);
			}
		}

		private void menuItem_editEntry_Click(object sender, System.EventArgs e)
		{
			AddEditEntryDialog addEntryDialog = new AddEditEntryDialog(imageList_eSecElementTreeView, treeView_eSecEntries.SelectedNode);
			DialogResult addEntryDialogResult = addEntryDialog.ShowDialog();
			if(addEntryDialogResult == DialogResult.OK)
			{
				treeView_eSecEntries.SelectedNode.Text = addEntryDialog.textBox_entryTitle.Text;
				treeView_eSecEntries.SelectedNode.ImageIndex = addEntryDialog.listView_entryIcon.SelectedIndices[0];

				// The same Entry object is updated in place, so the next save picks up the
				// changes.
				Entry modifiedEntry = (Entry) treeView_eSecEntries.SelectedNode.Tag;
				modifiedEntry.ImageIndex = addEntryDialog.listView_entryIcon.SelectedIndices[0];
				modifiedEntry.Title = addEntryDialog.textBox_entryTitle.Text;
				modifiedEntry.LogoFilename = addEntryDialog.textBox_logoImageFilename.Text;
				modifiedEntry.Fields = new System.Collections.Generic.Dictionary<string, string>();

				foreach(ListViewItem concreteEntryField in addEntryDialog.listView_fields.Items)
				{
					modifiedEntry.Fields.Add(concreteEntryField.SubItems[0].Text, concreteEntryField.SubItems[1].Text);
				}

				treeView_eSecEntries.SelectedNode = treeView_eSecEntries.Nodes[0]; // Looks better in callapsed mode
			}
		}

		private void menuItem_deleteEntry_Click(object sender, System.EventArgs e)
		{
			DialogResult yesnoDialogResult = MessageBox.Show("Really delete selected Entry?", "Confirmation", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
			if(yesnoDialogResult == DialogResult.OK)
			{
				treeView_eSecEntries.SelectedNode.Remove();
			}
		}

		private void menuItem_showEntry_Click(object sender, System.EventArgs e)
		{
			Entry clickedEntry = (Entry) treeView_eSecEntries.SelectedNode.Tag;
			ShowEntryDialog showEntryDialog = new ShowEntryDialog(clickedEntry);
			showEntryDialog.ShowDialog();
			// A dialog shown with ShowDialog is not disposed when it closes, so this call also
			// frees the logo bitmap.
			showEntryDialog.Dispose();
		}
	}
}
