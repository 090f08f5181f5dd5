/*
 * Shows a fixed-size window for choosing files to rename and setting the rename options. The file
 * list lives in the static UltraName.filesList, which this form and Main share. Files added
 * through the "+" dialog or by drag and drop skip exact duplicates. After each add or remove the
 * list is re-sorted and bound to the list box again. GO sets UltraName.workOrdered and closes the
 * form, and Main then reads the options back from the internal controls. The two about buttons
 * open local HTML files.
 */
using System;
using System.Collections;
using System.IO;  //For Directory functions
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Torvarex.Common.UnicodeIcons;

namespace Torvarex.Ultraname
{
	/// <summary>
	/// GUI for UltraName.
	/// </summary>
	public class GUI : System.Windows.Forms.Form
	{
		/// <summary>
		/// Bound to UltraName.filesList, so its items are full path strings; internal so Main can
		/// bind it and read the other controls.
		/// </summary>
		internal System.Windows.Forms.ListBox listBox_files;
		internal System.Windows.Forms.TextBox textBox_prefix;
		internal System.Windows.Forms.TextBox textBox_baseName;
		internal System.Windows.Forms.TextBox textBox_extension;
		internal System.Windows.Forms.CheckBox checkBox_addCount;
		/// <summary>
		/// Main reads this text with TryParse, and rename raises the value to the number of digits
		/// in the file count.
		/// </summary>
		internal System.Windows.Forms.ComboBox comboBox_numDigits;
		internal System.Windows.Forms.Label label_digitsClose;
		internal System.Windows.Forms.Label label_digitsOpen;
		internal System.Windows.Forms.Label label_extensionDot;
		internal System.Windows.Forms.Button button_go;
		internal System.Windows.Forms.Button button_addFiles;
		internal System.Windows.Forms.OpenFileDialog openFileDialog_selectFiles;
		internal System.Windows.Forms.ToolTip toolTip1;
		internal System.Windows.Forms.CheckBox checkBox_renameMore;
		internal System.Windows.Forms.ComboBox comboBox_prefixSeparator;
		internal System.Windows.Forms.ComboBox comboBox_suffixSeparator;
		internal System.Windows.Forms.Button button_Remove;
		internal System.Windows.Forms.Button button_aboutTorvarex;
		internal System.Windows.Forms.Button button_about;
		/// <summary>
		/// Main replaces this text with the expiry date when the copy is unregistered.
		/// </summary>
		internal System.Windows.Forms.Label label_expirationDate;
		private System.ComponentModel.IContainer components;
		
		public GUI()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// InitializeComponent sets AllowDrop but does not attach these handlers; without them
			// a drop onto the list would do nothing.
			this.listBox_files.DragDrop += new System.Windows.Forms.DragEventHandler(this.GUI_DragDrop);
			this.listBox_files.DragEnter += new System.Windows.Forms.DragEventHandler(this.GUI_DragEnter);
			 
		}
		

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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
		
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(GUI));
			this.listBox_files = new System.Windows.Forms.ListBox();
			this.textBox_prefix = new System.Windows.Forms.TextBox();
			this.textBox_baseName = new System.Windows.Forms.TextBox();
			this.textBox_extension = new System.Windows.Forms.TextBox();
			this.checkBox_addCount = new System.Windows.Forms.CheckBox();
			this.comboBox_numDigits = new System.Windows.Forms.ComboBox();
			this.comboBox_prefixSeparator = new System.Windows.Forms.ComboBox();
			this.comboBox_suffixSeparator = new System.Windows.Forms.ComboBox();
			this.label_digitsClose = new System.Windows.Forms.Label();
			this.label_digitsOpen = new System.Windows.Forms.Label();
			this.label_extensionDot = new System.Windows.Forms.Label();
			this.button_go = new System.Windows.Forms.Button();
			this.button_addFiles = new System.Windows.Forms.Button();
			this.openFileDialog_selectFiles = new System.Windows.Forms.OpenFileDialog();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.checkBox_renameMore = new System.Windows.Forms.CheckBox();
			this.button_Remove = new System.Windows.Forms.Button();
			this.button_about = new System.Windows.Forms.Button();
			this.button_aboutTorvarex = new System.Windows.Forms.Button();
			this.label_expirationDate = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// listBox_files
			// 
			this.listBox_files.AllowDrop = true;
			this.listBox_files.Location = new System.Drawing.Point(16, 0);
			this.listBox_files.Name = "listBox_files";
			this.listBox_files.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
			this.listBox_files.Size = new System.Drawing.Size(592, 95);
			this.listBox_files.TabIndex = 10;
			this.toolTip1.SetToolTip(this.listBox_files, "Files listed here will be renamed as specified below.");
			// 
			// textBox_prefix
			// 
			this.textBox_prefix.Location = new System.Drawing.Point(0, 96);
			this.textBox_prefix.Name = "textBox_prefix";
			this.textBox_prefix.TabIndex = 20;
			this.textBox_prefix.Text = "";
			this.toolTip1.SetToolTip(this.textBox_prefix, "All files will be given this prefix.  Leave blank to not add a prefix.");
			// 
			// textBox_baseName
			// 
			this.textBox_baseName.Location = new System.Drawing.Point(136, 96);
			this.textBox_baseName.Name = "textBox_baseName";
			this.textBox_baseName.Size = new System.Drawing.Size(176, 20);
			this.textBox_baseName.TabIndex = 40;
			this.textBox_baseName.Text = "";
			this.toolTip1.SetToolTip(this.textBox_baseName, @"Changing this will change the base name that all files have.  If you leave it blank, the files will keep their original name (possibly with added prefix or suffix).  If you use this feature (by not leaving it blank) it will force the use of the count suffix.");
			// 
			// textBox_extension
			// 
			this.textBox_extension.Location = new System.Drawing.Point(568, 96);
			this.textBox_extension.Name = "textBox_extension";
			this.textBox_extension.Size = new System.Drawing.Size(24, 20);
			this.textBox_extension.TabIndex = 80;
			this.textBox_extension.Text = "";
			this.toolTip1.SetToolTip(this.textBox_extension, "Change this to the three digit extension you want all files to have.  If you leave" +
				" it blank, the files will retain their original extension.");
			// 
			// checkBox_addCount
			// 
			this.checkBox_addCount.Location = new System.Drawing.Point(352, 96);
			this.checkBox_addCount.Name = "checkBox_addCount";
			this.checkBox_addCount.Size = new System.Drawing.Size(120, 24);
			this.checkBox_addCount.TabIndex = 60;
			this.checkBox_addCount.Text = "Add a count suffix";
			this.toolTip1.SetToolTip(this.checkBox_addCount, "If you check this box, a numeric suffix will be added to each filename.");
			// 
			// comboBox_numDigits
			// 
			this.comboBox_numDigits.Items.AddRange(new object[] {
																	"1",
																	"2",
																	"3",
																	"4",
																	"5"});
			this.comboBox_numDigits.Location = new System.Drawing.Point(480, 96);
			this.comboBox_numDigits.Name = "comboBox_numDigits";
			this.comboBox_numDigits.Size = new System.Drawing.Size(40, 21);
			this.comboBox_numDigits.TabIndex = 70;
			this.toolTip1.SetToolTip(this.comboBox_numDigits, "This will allow you to select the number of digits.  This will be forced to the m" +
				"inimum number of digits needed to count all selected files.");
			// 
			// comboBox_prefixSeparator
			// 
			this.comboBox_prefixSeparator.Items.AddRange(new object[] {
																		  "_",
																		  "-"});
			this.comboBox_prefixSeparator.Location = new System.Drawing.Point(96, 96);
			this.comboBox_prefixSeparator.Name = "comboBox_prefixSeparator";
			this.comboBox_prefixSeparator.Size = new System.Drawing.Size(40, 21);
			this.comboBox_prefixSeparator.TabIndex = 30;
			this.toolTip1.SetToolTip(this.comboBox_prefixSeparator, "If a prefix is added, this character will separate the prefix from the basename." +
				"");
			// 
			// comboBox_suffixSeparator
			// 
			this.comboBox_suffixSeparator.Items.AddRange(new object[] {
																		  "_",
																		  "-"});
			this.comboBox_suffixSeparator.Location = new System.Drawing.Point(312, 96);
			this.comboBox_suffixSeparator.Name = "comboBox_suffixSeparator";
			this.comboBox_suffixSeparator.Size = new System.Drawing.Size(40, 21);
			this.comboBox_suffixSeparator.TabIndex = 50;
			this.toolTip1.SetToolTip(this.comboBox_suffixSeparator, "Character to separate the basename from the count suffix.");
			// 
			// label_digitsClose
			// 
			this.label_digitsClose.BackColor = System.Drawing.Color.Transparent;
			this.label_digitsClose.Location = new System.Drawing.Point(520, 96);
			this.label_digitsClose.Name = "label_digitsClose";
			this.label_digitsClose.Size = new System.Drawing.Size(40, 23);
			this.label_digitsClose.TabIndex = 8;
			this.label_digitsClose.Text = "digits)";
			// 
			// label_digitsOpen
			// 
			this.label_digitsOpen.BackColor = System.Drawing.Color.Transparent;
			this.label_digitsOpen.Location = new System.Drawing.Point(472, 96);
			this.label_digitsOpen.Name = "label_digitsOpen";
			this.label_digitsOpen.Size = new System.Drawing.Size(8, 23);
			this.label_digitsOpen.TabIndex = 9;
			this.label_digitsOpen.Text = "(";
			// 
			// label_extensionDot
			// 
			this.label_extensionDot.BackColor = System.Drawing.Color.Transparent;
			this.label_extensionDot.Font = new System.Drawing.Font("Arial Black", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label_extensionDot.Location = new System.Drawing.Point(552, 104);
			this.label_extensionDot.Name = "label_extensionDot";
			this.label_extensionDot.Size = new System.Drawing.Size(8, 16);
			this.label_extensionDot.TabIndex = 10;
			this.label_extensionDot.Text = "·";
			// 
			// button_go
			// 
			this.button_go.Font = new System.Drawing.Font("Arial Black", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.button_go.Location = new System.Drawing.Point(592, 96);
			this.button_go.Name = "button_go";
			this.button_go.Size = new System.Drawing.Size(40, 48);
			this.button_go.TabIndex = 90;
			this.button_go.Text = "GO";
			this.toolTip1.SetToolTip(this.button_go, "Click this to begin the renaming.");
			this.button_go.Click += new System.EventHandler(this.button_go_Click);
			// 
			// button_addFiles
			// 
			this.button_addFiles.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.button_addFiles.Location = new System.Drawing.Point(0, 0);
			this.button_addFiles.Name = "button_addFiles";
			this.button_addFiles.Size = new System.Drawing.Size(16, 96);
			this.button_addFiles.TabIndex = 5;
			this.button_addFiles.Text = "+";
			this.toolTip1.SetToolTip(this.button_addFiles, "Use this button to add files to the list for renaming.");
			this.button_addFiles.Click += new System.EventHandler(this.button_addFiles_Click);
			// 
			// openFileDialog_selectFiles
			// 
			this.openFileDialog_selectFiles.Multiselect = true;
			this.openFileDialog_selectFiles.RestoreDirectory = true;
			this.openFileDialog_selectFiles.Title = "Select Files to be Renamed";
			this.openFileDialog_selectFiles.ValidateNames = false;
			// 
			// checkBox_renameMore
			// 
			this.checkBox_renameMore.Location = new System.Drawing.Point(296, 120);
			this.checkBox_renameMore.Name = "checkBox_renameMore";
			this.checkBox_renameMore.Size = new System.Drawing.Size(296, 24);
			this.checkBox_renameMore.TabIndex = 100;
			this.checkBox_renameMore.Text = "Check this box to rename more files after this batch.";
			this.toolTip1.SetToolTip(this.checkBox_renameMore, @"If you uncheck this and click ""GO"", the program will terminate afterwards.");
			// 
			// button_Remove
			// 
			this.button_Remove.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.button_Remove.Location = new System.Drawing.Point(608, 0);
			this.button_Remove.Name = "button_Remove";
			this.button_Remove.Size = new System.Drawing.Size(16, 96);
			this.button_Remove.TabIndex = 15;
			this.button_Remove.Text = "-";
			this.toolTip1.SetToolTip(this.button_Remove, "Use this button to REMOVE files from the list for renaming.");
			this.button_Remove.Click += new System.EventHandler(this.button_Remove_Click);
			// 
			// button_about
			// 
			this.button_about.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.button_about.Location = new System.Drawing.Point(0, 120);
			this.button_about.Name = "button_about";
			this.button_about.Size = new System.Drawing.Size(88, 23);
			this.button_about.TabIndex = 110;
			this.button_about.Text = "About";
			this.button_about.Click += new System.EventHandler(this.button_about_Click);
			// 
			// button_aboutTorvarex
			// 
			this.button_aboutTorvarex.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.button_aboutTorvarex.Location = new System.Drawing.Point(88, 120);
			this.button_aboutTorvarex.Name = "button_aboutTorvarex";
			this.button_aboutTorvarex.Size = new System.Drawing.Size(96, 23);
			this.button_aboutTorvarex.TabIndex = 120;
			this.button_aboutTorvarex.Text = "About Torvarex";
			this.button_aboutTorvarex.Click += new System.EventHandler(this.button_aboutTorvarex_Click);
			// 
			// label_expirationDate
			// 
			this.label_expirationDate.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label_expirationDate.Location = new System.Drawing.Point(192, 120);
			this.label_expirationDate.Name = "label_expirationDate";
			this.label_expirationDate.Size = new System.Drawing.Size(96, 16);
			this.label_expirationDate.TabIndex = 103;
			this.label_expirationDate.Text = "(Expiry Date)";
			this.label_expirationDate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// GUI
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(627, 144);
			this.Controls.Add(this.label_expirationDate);
			this.Controls.Add(this.button_aboutTorvarex);
			this.Controls.Add(this.button_about);
			this.Controls.Add(this.button_Remove);
			this.Controls.Add(this.checkBox_renameMore);
			this.Controls.Add(this.button_addFiles);
			this.Controls.Add(this.button_go);
			this.Controls.Add(this.label_extensionDot);
			this.Controls.Add(this.label_digitsOpen);
			this.Controls.Add(this.label_digitsClose);
			this.Controls.Add(this.comboBox_suffixSeparator);
			this.Controls.Add(this.comboBox_prefixSeparator);
			this.Controls.Add(this.comboBox_numDigits);
			this.Controls.Add(this.checkBox_addCount);
			this.Controls.Add(this.textBox_extension);
			this.Controls.Add(this.textBox_baseName);
			this.Controls.Add(this.textBox_prefix);
			this.Controls.Add(this.listBox_files);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "GUI";
			this.Text = "(Programmer must set the title)";
			this.ResumeLayout(false);
		}
		#endregion
		
		#region Code behind controls (EventHandlers)

		private void button_addFiles_Click(object sender, System.EventArgs e)
		{
			this.Enabled = false;

			// The dialog starts in the process's current directory each time it opens.
			openFileDialog_selectFiles.InitialDirectory = Directory.GetCurrentDirectory();
			if (openFileDialog_selectFiles.ShowDialog(this) != DialogResult.Cancel)
			{
				ArrayList filenames = new ArrayList(openFileDialog_selectFiles.FileNames);
				for (int i = 0 ; i < filenames.Count ; i++)
				{
					// ArrayList.Contains compares strings exactly, so only identical full paths
					// count as duplicates.
					if (UltraName.filesList.Contains(filenames[i]))
					{
						try
						{
							Console.WriteLine(UnicodeIcons.WarnNotice("Not adding duplicate filename " + Path.GetFileName((string)filenames[i]) + " to the list"));
						}
						catch
						{ // .NET strings are unicode so dealing with the GetFileName above should not have had exceptions.
						  // But if you do, here's a fallback:
						  
							Console.WriteLine(UnicodeIcons.WarnNotice("Not adding a file and got an exception trying to name it."));
						}
				
					}
					else
					{
						UltraName.filesList.Add(filenames[i]);
					}
				}

				// rename numbers files in list order, so sorting decides the counts: if b.jpg is
				// added before a.jpg, a.jpg still gets 1.
				UltraName.filesList.Sort();
			
				// ArrayList raises no change events, so the list box is unbound first and then
				// bound again to make it reread the items.
				listBox_files.DataSource = null;
				listBox_files.DataSource = UltraName.filesList;
			}
			
			this.Enabled = true;
		}

		private void button_go_Click(object sender, System.EventArgs e)
		{
			this.Enabled = false;
			// Tells Main's loop to read the options and rename; any other way of closing leaves it
			// false and ends the loop.
			UltraName.workOrdered = true;
			// Mono ignores Close on a disabled form; a dialog result ends ShowDialog all the same.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void button_Remove_Click(object sender, System.EventArgs e)
		{
			this.Enabled = false;

			// Copies the selected paths first, so the loop works on a fixed snapshot while
			// filesList changes.
			ArrayList itemsToRemove = new ArrayList(this.listBox_files.SelectedItems);
			
			for (int i = 0 ; i < itemsToRemove.Count ; i++)
			{
				// IndexOf returns -1 when a selected item is no longer in filesList.
				int index = UltraName.filesList.IndexOf(itemsToRemove[i]);
				if (index == -1)
				{
					try
					{
					Console.WriteLine(UnicodeIcons.WarnNotice("Not removing " + Path.GetFileName((string)itemsToRemove[i]) + " from the list:  Not in the list."));
					}
					catch
					{ // .NET strings are unicode so dealing with the GetFileName above should not have had exceptions.
						// But if you do, here's a fallback:
						  
						Console.WriteLine(UnicodeIcons.WarnNotice("Not removing a file and got an exception trying to name it."));
					}
				}
				else
				{
					UltraName.filesList.RemoveAt(index);
				}
			}

			UltraName.filesList.Sort();
			
			listBox_files.DataSource = null;
			// Mono keeps the old list position once the list is empty and then throws; a new
			// BindingContext forgets it.
			listBox_files.BindingContext = new BindingContext();
			listBox_files.DataSource = UltraName.filesList;
			
			this.Enabled = true;
		}
  
		private void GUI_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// Only file drops are taken; other dragged data is ignored.
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				// FileDrop data is a string[] of full paths, the same form the open dialog and
				// Main store.
				ArrayList filenames = new ArrayList( (string[])(e.Data.GetData(DataFormats.FileDrop)));
				for (int i = 0 ; i < filenames.Count ; i++)
				{
					if (UltraName.filesList.Contains(filenames[i]))
					{
						try
						{
							Console.WriteLine(UnicodeIcons.WarnNotice("Not adding duplicate filename " + Path.GetFileName((string)filenames[i]) + " to the list"));
						}
						catch
						{ // .NET strings are unicode so dealing with the GetFileName above should not have had exceptions.
							// But if you do, here's a fallback:
						  
							Console.WriteLine(UnicodeIcons.WarnNotice("Not adding a file and got an exception trying to name it."));
						}							
					}
					else
					{
						UltraName.filesList.Add(filenames[i]);
					}
				}

				UltraName.filesList.Sort();
			
				listBox_files.DataSource = null;
				listBox_files.DataSource = UltraName.filesList;
			}
		}

		private void GUI_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// Effect starts as None, which refuses the drop; Copy is allowed for any data, and
			// GUI_DragDrop does the filtering.
			e.Effect = DragDropEffects.Copy;
		}
		#endregion

		private void button_about_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The relative name is resolved against the current directory and opened with the
				// program associated with .html.
				System.Diagnostics.Process.Start("about_ultraname.html");
			}
			catch
			{
				// Any failure to start the file is reported as the file being missing.
				MessageBox.Show("The UltraName documentation file is missing!"
				                ,UltraName.titleString
				                ,MessageBoxButtons.OK
				                ,MessageBoxIcon.Error);
			}
		}

		private void button_aboutTorvarex_Click(object sender, System.EventArgs e)
		{
			try
			{
				System.Diagnostics.Process.Start("about_torvarex.html");
			}
			catch
			{
				MessageBox.Show("The HTML file containing a shameless plug about my software projects is missing!"
				                ,UltraName.titleString
				                ,MessageBoxButtons.OK
				                ,MessageBoxIcon.Error);
			}
		}
	}
}
