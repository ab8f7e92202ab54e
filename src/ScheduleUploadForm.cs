/*
 * Lets the user pick one database from an indicator, set export options, save or reopen those
 * choices as a schedule file, and run the export at once. The constructor opens a Communicator
 * over serial or TCP/IP from the given settings, then fills the checked list from the indicator's
 * database list, or with placeholders when none come back. Any edit sets isDirty. Open, Close and
 * Exit ask before discarding unsaved edits, and Save and Save As clear the flag only when a save
 * succeeds. Save and Run Now both build a ScheduleFile from the controls, taking the slot and the
 * table's position within that slot from the checked item's text.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using ProAction;

#endregion

namespace ProactionDB
{
	public class ScheduleUploadForm : Form
	{
		#region Private member data
		/// <summary>
		/// Connection to the indicator, built once in the constructor and used here only to read
		/// the database list.
		/// </summary>
		Communicator comm;
		/// <summary>
		/// Path of the current schedule file. Empty means none has been chosen yet, so Save falls
		/// through to Save As.
		/// </summary>
		String filename;
		/// <summary>
		/// Set by every edit handler. Cleared after a successful save, an open or a close.
		/// </summary>
		bool isDirty;
		#endregion
		#region Controls
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label databaseLabel;
		private System.Windows.Forms.CheckedListBox tableCheckedListBox;
		private System.Windows.Forms.CheckBox clearTableCheckBox;
		private System.Windows.Forms.Label exportFolderLabel;
		private System.Windows.Forms.TextBox exportFolderTextBox;
		private System.Windows.Forms.Button exportFolderButton;
		private System.Windows.Forms.Label exportFilenameLabel;
		private System.Windows.Forms.TextBox exportFilenameTextBox;
		private System.Windows.Forms.CheckBox autonameCheckBox;
		private System.Windows.Forms.CheckBox includeHeaderCheckBox;
		private System.Windows.Forms.MenuStrip scheduleMenuStrip;
		private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem closeToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem saveAsToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem toolsRunNowToolStripMenuItem;
		#endregion
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}
		#region Windows Form Designer generated code

		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScheduleUploadForm));
            this.databaseLabel = new System.Windows.Forms.Label();
            this.tableCheckedListBox = new System.Windows.Forms.CheckedListBox();
            this.clearTableCheckBox = new System.Windows.Forms.CheckBox();
            this.exportFolderLabel = new System.Windows.Forms.Label();
            this.exportFolderTextBox = new System.Windows.Forms.TextBox();
            this.exportFolderButton = new System.Windows.Forms.Button();
            this.exportFilenameLabel = new System.Windows.Forms.Label();
            this.exportFilenameTextBox = new System.Windows.Forms.TextBox();
            this.autonameCheckBox = new System.Windows.Forms.CheckBox();
            this.includeHeaderCheckBox = new System.Windows.Forms.CheckBox();
            this.scheduleMenuStrip = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsRunNowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.scheduleMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // databaseLabel
            // 
            this.databaseLabel.AutoSize = true;
            this.databaseLabel.Location = new System.Drawing.Point(12, 38);
            this.databaseLabel.Name = "databaseLabel";
            this.databaseLabel.Size = new System.Drawing.Size(56, 13);
            this.databaseLabel.TabIndex = 0;
            this.databaseLabel.Text = "Database:";
            // 
            // tableCheckedListBox
            // 
            this.tableCheckedListBox.CheckOnClick = true;
            this.tableCheckedListBox.FormattingEnabled = true;
            this.tableCheckedListBox.Location = new System.Drawing.Point(15, 55);
            this.tableCheckedListBox.Name = "tableCheckedListBox";
            this.tableCheckedListBox.Size = new System.Drawing.Size(170, 109);
            this.tableCheckedListBox.TabIndex = 1;
            this.tableCheckedListBox.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.tableCheckedListBox_ItemCheck);
            // 
            // clearTableCheckBox
            // 
            this.clearTableCheckBox.AutoSize = true;
            this.clearTableCheckBox.Location = new System.Drawing.Point(191, 55);
            this.clearTableCheckBox.Name = "clearTableCheckBox";
            this.clearTableCheckBox.Size = new System.Drawing.Size(188, 17);
            this.clearTableCheckBox.TabIndex = 2;
            this.clearTableCheckBox.Text = "Clear the database after download";
            this.clearTableCheckBox.UseVisualStyleBackColor = true;
            this.clearTableCheckBox.CheckedChanged += new System.EventHandler(this.setting_Changed);
            // 
            // exportFolderLabel
            // 
            this.exportFolderLabel.AutoSize = true;
            this.exportFolderLabel.Location = new System.Drawing.Point(12, 183);
            this.exportFolderLabel.Name = "exportFolderLabel";
            this.exportFolderLabel.Size = new System.Drawing.Size(72, 13);
            this.exportFolderLabel.TabIndex = 3;
            this.exportFolderLabel.Text = "Export Folder:";
            // 
            // exportFolderTextBox
            // 
            this.exportFolderTextBox.Location = new System.Drawing.Point(103, 180);
            this.exportFolderTextBox.Name = "exportFolderTextBox";
            this.exportFolderTextBox.Size = new System.Drawing.Size(249, 20);
            this.exportFolderTextBox.TabIndex = 4;
            this.exportFolderTextBox.TextChanged += new System.EventHandler(this.setting_Changed);
            // 
            // exportFolderButton
            // 
            this.exportFolderButton.Location = new System.Drawing.Point(358, 177);
            this.exportFolderButton.Name = "exportFolderButton";
            this.exportFolderButton.Size = new System.Drawing.Size(25, 25);
            this.exportFolderButton.TabIndex = 5;
            this.exportFolderButton.Text = "...";
            this.exportFolderButton.UseVisualStyleBackColor = true;
            this.exportFolderButton.Click += new System.EventHandler(this.exportFolderButton_Click);
            // 
            // exportFilenameLabel
            // 
            this.exportFilenameLabel.AutoSize = true;
            this.exportFilenameLabel.Location = new System.Drawing.Point(12, 214);
            this.exportFilenameLabel.Name = "exportFilenameLabel";
            this.exportFilenameLabel.Size = new System.Drawing.Size(85, 13);
            this.exportFilenameLabel.TabIndex = 6;
            this.exportFilenameLabel.Text = "Export Filename:";
            // 
            // exportFilenameTextBox
            // 
            this.exportFilenameTextBox.Location = new System.Drawing.Point(103, 211);
            this.exportFilenameTextBox.Name = "exportFilenameTextBox";
            this.exportFilenameTextBox.Size = new System.Drawing.Size(249, 20);
            this.exportFilenameTextBox.TabIndex = 7;
            this.exportFilenameTextBox.TextChanged += new System.EventHandler(this.setting_Changed);
            // 
            // autonameCheckBox
            // 
            this.autonameCheckBox.AutoSize = true;
            this.autonameCheckBox.Location = new System.Drawing.Point(103, 237);
            this.autonameCheckBox.Name = "autonameCheckBox";
            this.autonameCheckBox.Size = new System.Drawing.Size(247, 17);
            this.autonameCheckBox.TabIndex = 8;
            this.autonameCheckBox.Text = "Auto Generate Filename (using Date and Time)";
            this.autonameCheckBox.UseVisualStyleBackColor = true;
            this.autonameCheckBox.CheckedChanged += new System.EventHandler(this.autonameCheckBox_CheckedChanged);
            // 
            // includeHeaderCheckBox
            // 
            this.includeHeaderCheckBox.AutoSize = true;
            this.includeHeaderCheckBox.Location = new System.Drawing.Point(103, 260);
            this.includeHeaderCheckBox.Name = "includeHeaderCheckBox";
            this.includeHeaderCheckBox.Size = new System.Drawing.Size(126, 17);
            this.includeHeaderCheckBox.TabIndex = 9;
            this.includeHeaderCheckBox.Text = "Include Header in file";
            this.includeHeaderCheckBox.UseVisualStyleBackColor = true;
            this.includeHeaderCheckBox.CheckedChanged += new System.EventHandler(this.setting_Changed);
            // 
            // scheduleMenuStrip
            // 
            this.scheduleMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.toolsToolStripMenuItem});
            this.scheduleMenuStrip.Location = new System.Drawing.Point(0, 0);
            this.scheduleMenuStrip.Name = "scheduleMenuStrip";
            this.scheduleMenuStrip.Size = new System.Drawing.Size(394, 24);
            this.scheduleMenuStrip.TabIndex = 12;
            this.scheduleMenuStrip.Text = "Schedule Menu Strip";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripMenuItem,
            this.closeToolStripMenuItem,
            this.toolStripSeparator1,
            this.saveToolStripMenuItem,
            this.saveAsToolStripMenuItem,
            this.toolStripSeparator2,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(35, 20);
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("openToolStripMenuItem.Image")));
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.openToolStripMenuItem.Text = "&Open...";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // closeToolStripMenuItem
            // 
            this.closeToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("closeToolStripMenuItem.Image")));
            this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
            this.closeToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.closeToolStripMenuItem.Text = "&Close";
            this.closeToolStripMenuItem.Click += new System.EventHandler(this.closeToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(133, 6);
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("saveToolStripMenuItem.Image")));
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.saveToolStripMenuItem.Text = "&Save";
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // saveAsToolStripMenuItem
            // 
            this.saveAsToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("saveAsToolStripMenuItem.Image")));
            this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
            this.saveAsToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.saveAsToolStripMenuItem.Text = "&Save As...";
            this.saveAsToolStripMenuItem.Click += new System.EventHandler(this.saveAsToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(133, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.exitToolStripMenuItem.Text = "&Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // toolsToolStripMenuItem
            // 
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolsRunNowToolStripMenuItem});
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            this.toolsToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.toolsToolStripMenuItem.Text = "&Tools";
            // 
            // toolsRunNowToolStripMenuItem
            // 
            this.toolsRunNowToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("toolsRunNowToolStripMenuItem.Image")));
            this.toolsRunNowToolStripMenuItem.Name = "toolsRunNowToolStripMenuItem";
            this.toolsRunNowToolStripMenuItem.Size = new System.Drawing.Size(128, 22);
            this.toolsRunNowToolStripMenuItem.Text = "&Run Now";
            this.toolsRunNowToolStripMenuItem.Click += new System.EventHandler(this.toolsRunNowToolStripMenuItem_Click);
            // 
            // ScheduleUploadForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(394, 295);
            this.Controls.Add(this.includeHeaderCheckBox);
            this.Controls.Add(this.autonameCheckBox);
            this.Controls.Add(this.exportFilenameTextBox);
            this.Controls.Add(this.exportFilenameLabel);
            this.Controls.Add(this.exportFolderButton);
            this.Controls.Add(this.exportFolderTextBox);
            this.Controls.Add(this.exportFolderLabel);
            this.Controls.Add(this.clearTableCheckBox);
            this.Controls.Add(this.tableCheckedListBox);
            this.Controls.Add(this.databaseLabel);
            this.Controls.Add(this.scheduleMenuStrip);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MainMenuStrip = this.scheduleMenuStrip;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ScheduleUploadForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Scheduled Export";
            this.scheduleMenuStrip.ResumeLayout(false);
            this.scheduleMenuStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
		/// <summary>
		/// Constructor for the Schedule Form
		/// </summary>
		public ScheduleUploadForm( Settings settings)
		{
			// Must run before GetDatabases, which adds items to tableCheckedListBox.
			InitializeComponent();
			filename = "";
			// COM selects a serial link. Any other mode uses TCP/IP.
			if ( settings.Mode == ConnectionType.COM )
			{
				comm = new Communicator(new SerialCommunication(settings.SerialPort,settings.BaudRate,
					settings.Parity,settings.DataBits,settings.StopBits));
			}
			else
			{
				comm = new Communicator(new TCPIPCommunication(settings.TCPIPAddress, settings.TCPIPPort));
			}

			// Queries the indicator while the form is being constructed, so the list is filled
			// before the form can be shown.
			GetDatabases();
		}
		/// <summary>
		/// Get all the available databases from the indicator
		/// </summary>
		private void GetDatabases()
		{
			List<string> databases = new List<string>();
			List<string> data = comm.UploadDatabases();

			foreach ( string line in data )
			{
				// Keeps only lines that contain a '|' separator and no "??".
				if (line.Contains("|")  && !line.Contains("??") )
				{
					databases.Add(line);
				}
			}
			if ( databases.Count == 0 )
			{
				// With no usable lines, eight slot 0 entries keep the form usable.
				LoadDatabasePlaceholders();
				return;
			}
			
			string[] dbData;
			string dbStr;

			foreach ( string str in databases )
			{
				// A line such as "2|Truck" becomes "Slot 2\tTruck". GetCardNumber and
				// GetTableNumber later parse this "Slot N" text.
				dbData = str.Split('|');
				dbStr =String.Format("Slot {0}\t{1}", dbData[0], dbData[1]);

				tableCheckedListBox.Items.Add(dbStr);
			}
		}
		private void LoadDatabasePlaceholders()
		{
			// All placeholders share slot 0, so GetTableNumber numbers them 1 to 8 in list order.
			tableCheckedListBox.Items.Add("Slot 0\tTruck");
			tableCheckedListBox.Items.Add("Slot 0\tDatabase #2");
			tableCheckedListBox.Items.Add("Slot 0\tDatabase #3");
			tableCheckedListBox.Items.Add("Slot 0\tDatabase #4");
			tableCheckedListBox.Items.Add("Slot 0\tDatabase #5");
			tableCheckedListBox.Items.Add("Slot 0\tDatabase #6");
			tableCheckedListBox.Items.Add("Slot 0\tDatabase #7");
			tableCheckedListBox.Items.Add("Slot 0\tDatabase #8");
		}
		private void tableCheckedListBox_ItemCheck(object sender, ItemCheckEventArgs e)
		{
			isDirty = true;
			// ItemCheck fires before the state changes, so CurrentValue Unchecked means this item
			// is being checked. Unchecking every item first leaves the new one as the only checked
			// item.
			if ( e.CurrentValue == 0)
			{
				for ( int index = 0; index < tableCheckedListBox.Items.Count; index++ )
				{
					tableCheckedListBox.SetItemChecked(index, false);
				}
			}
		}
		private void exportFolderButton_Click(object sender, EventArgs e)
		{
			using (FolderBrowserDialog fd = new FolderBrowserDialog())
			{
               fd.Description = "Select a Folder to Export to:";
                // Only OK changes the folder. Setting the text raises TextChanged, which marks the
                // settings dirty.
                if (fd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    exportFolderTextBox.Text = fd.SelectedPath;
                }
			}
		}
		/// <summary>
		/// Any edit of the settings leaves them unsaved until the next Save, Open or Close.
		/// </summary>
		private void setting_Changed(object sender, EventArgs e)
		{
			isDirty = true;
		}
		private void autonameCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			isDirty = true;
			// Auto naming blanks and disables the filename box. Unchecking re-enables the box but
			// does not restore the old text.
			if ( autonameCheckBox.Checked )
			{
				exportFilenameTextBox.Text = String.Empty;
				exportFilenameTextBox.Enabled = false;
			}
			else
			{
				exportFilenameTextBox.Enabled = true;
			}
		}
		/// <summary>
		/// Returns false, after a message, when no database is checked.
		/// </summary>
		private bool SaveScheduleFile()
		{
			if ( tableCheckedListBox.CheckedIndices.Count == 0 )
			{
				MessageBox.Show(this,"Please select a database to export from.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
				return false;
			}

			ScheduleFile scheduleFile = new ScheduleFile();
			// Only the first checked index is stored. ItemCheck normally keeps a single item
			// checked.
			scheduleFile.ListIndex = this.tableCheckedListBox.CheckedIndices[0];
			scheduleFile.Slot = GetCardNumber();
			scheduleFile.TableIndex = GetTableNumber();
			scheduleFile.ClearTable = clearTableCheckBox.Checked;
			scheduleFile.ExportFolder = exportFolderTextBox.Text;
			scheduleFile.ExportFilename = exportFilenameTextBox.Text;
			scheduleFile.AutoName = autonameCheckBox.Checked;
			scheduleFile.IncludeHeaders = includeHeaderCheckBox.Checked;
			// Callers set filename before reaching here.
			scheduleFile.Save(filename);
			return true;
		}
		private void OpenScheduleFile()
		{
			ScheduleFile scheduleFile = new ScheduleFile();
			// Restoring the controls below raises their change handlers and sets isDirty.
			// openToolStripMenuItem_Click resets the flag afterwards.
			scheduleFile.Read(filename);
			// A saved index outside the current list checks nothing. Checking it raises ItemCheck,
			// which clears any earlier choice.
			if ( scheduleFile.ListIndex >= 0 && scheduleFile.ListIndex < tableCheckedListBox.Items.Count )
			{
				tableCheckedListBox.SetItemCheckState(scheduleFile.ListIndex, CheckState.Checked);
				tableCheckedListBox.SelectedIndex = scheduleFile.ListIndex;
			}
			clearTableCheckBox.Checked = scheduleFile.ClearTable;
			exportFolderTextBox.Text = scheduleFile.ExportFolder;
			exportFilenameTextBox.Text = scheduleFile.ExportFilename;
			autonameCheckBox.Checked = scheduleFile.AutoName;
			includeHeaderCheckBox.Checked = scheduleFile.IncludeHeaders;
		}
		private int GetCardNumber()
		{
			if ( tableCheckedListBox.CheckedItems.Count == 0 )
				return -1;
			// Splitting "Slot 2\tTruck" on space and tab gives ["Slot", "2", "Truck"], so data[1]
			// yields 2. Spaces inside the name do not matter because only index 1 is read.
			string checkedData =  tableCheckedListBox.CheckedItems[0].ToString();

			string[] data;

			data = checkedData.Split(' ', '\t');
			
			return Convert.ToInt32(data[1]);
		}
		private int GetTableNumber()
		{
			// Counts the checked item's position among items whose text contains this slot label.
			// Example: items "Slot 1\tA", "Slot 2\tB", "Slot 2\tC" with C checked. B gets 1 and is
			// not checked, so the count moves to 2, and C returns 2. With nothing checked the
			// label is "Slot -1", nothing matches, and the result is -1.
			string slotText = "Slot " + GetCardNumber().ToString();
			bool slotHit = false;
			int tableNumber = -1;

			foreach ( object o in tableCheckedListBox.Items )
			{
				string itemText = o.ToString();
				
				if ( itemText.Contains(slotText) )
				{
					if ( slotHit == false )
					{
						slotHit = true;
						// The first matching item is numbered 1.
						tableNumber = 1;
					}
					if ( slotHit && tableCheckedListBox.CheckedItems.Contains(o) )
					{
						return tableNumber;
					}
					else
					{
						tableNumber++;
					}
				}
			}

			return -1;
		}
		private void openToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Declining keeps the current edits and skips the dialog.
			if ( !ConfirmWhenDirty() )
				return;

			using ( OpenFileDialog fd = new OpenFileDialog())
			{
				fd.Filter = "Schedule files (*.DBESchedule)|*.DBESchedule|All files (*.*)|*.*";
				fd.Title = "Open Scheduled Upload File";

				if ( fd.ShowDialog() == DialogResult.OK )
				{
					filename = fd.FileName;
					OpenScheduleFile();
					// Reset after OpenScheduleFile, whose control updates marked the settings
					// dirty.
					isDirty = false;
				}
			}
		}
		private void closeToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if ( ConfirmWhenDirty() == false )
				return;

			// Resets the option controls and the file path. The database checks in the list are
			// left as they are.
			clearTableCheckBox.Checked = false;
			exportFolderTextBox.Text = String.Empty;
			exportFilenameTextBox.Text = String.Empty;
			autonameCheckBox.Checked = false;
			includeHeaderCheckBox.Checked = false;
            filename = String.Empty;

			// Cleared after the resets above, which raised the change handlers.
			isDirty = false;
		}
		private void saveToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// A known path saves in place. SaveScheduleFile returns false without writing when no
			// database is checked.
			if ( filename.Length > 0 )
			{
				if ( SaveScheduleFile() )
					isDirty = false;
			}
			else
			{
				// Save As clears isDirty only when it saves.
				saveAsToolStripMenuItem.PerformClick();
			}
		}
		private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			using ( SaveFileDialog fd = new SaveFileDialog())
			{
				fd.Filter = "Schedule files (*.DBESchedule)|*.DBESchedule|All files (*.*)|*.*";
				fd.Title = "Save Scheduled Upload File";

				if ( fd.ShowDialog() == DialogResult.OK )
				{
					// The new path is kept even when SaveScheduleFile declines, so a later Save
					// reuses it.
					filename = fd.FileName;
					if ( SaveScheduleFile() )
						isDirty = false;
				}
			}
		}
		private void exitToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if ( !ConfirmWhenDirty() )
				return;
			// Runs only after confirmation when there are unsaved edits.
			this.Close();
		}
		private bool ConfirmWhenDirty()
		{
			// Asks only when edits are unsaved. Any answer other than No lets the caller continue.
			if ( isDirty )
			{
				DialogResult result = MessageBox.Show(this, 
					"The file has not been saved.\r\nContinue?", 
					Application.ProductName, 
					MessageBoxButtons.YesNo, 
					MessageBoxIcon.Question);
				if ( result == DialogResult.No )
					return false;
			}
			return true;
		}
		private bool RunScheduledTask()
		{
			// Requires exactly one checked database. Unlike SaveScheduleFile, this check also
			// rejects more than one.
			if ( tableCheckedListBox.CheckedIndices.Count != 1 )
			{
				MessageBox.Show(this,"Please select a database to export from.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
				return false;
			}

			// Builds the same fields as SaveScheduleFile but runs the export instead of writing a
			// file. Neither filename nor isDirty changes.
			ScheduleFile scheduleFile = new ScheduleFile();
			scheduleFile.ListIndex = this.tableCheckedListBox.CheckedIndices[0];
			scheduleFile.Slot = GetCardNumber();
			scheduleFile.TableIndex = GetTableNumber();
			scheduleFile.ClearTable = clearTableCheckBox.Checked;
			scheduleFile.ExportFolder = exportFolderTextBox.Text;
			scheduleFile.ExportFilename = exportFilenameTextBox.Text;
			scheduleFile.AutoName = autonameCheckBox.Checked;
			scheduleFile.IncludeHeaders = includeHeaderCheckBox.Checked;

			return scheduleFile.Run();
		}
		private void toolsRunNowToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// A false result also follows the no-database message, so that case shows two messages
			// in a row.
			if ( RunScheduledTask() )
			{
				MessageBox.Show(this, "The file has been exported successfully!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			else
			{
				MessageBox.Show(this, "An error occurred exporting the data.\r\n\r\nMake sure the program and indicator are connected correctly.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

	}
}
