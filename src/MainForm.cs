/*
 * Main window of a table-schema editor. The table list keeps each table's DatabaseSchema in its
 * item's Tag, the fields list shows the selected table's fields, and the grid shows that table's
 * records, with its columns rebuilt from those fields. Schemas are read and written through
 * DatabaseFile and exchanged with an indicator through DownloadForm and UploadForm, while records
 * travel line by line through a Communicator built from the saved settings. Two flags track
 * unsaved state: fileIsDirty for schema edits, checked before close, open and schema upload, and
 * dataIsDirty for grid rows, checked before an upload replaces them. Settings are reloaded from
 * file at each use, and toolbar buttons and double-clicks forward to menu items or buttons through
 * PerformClick.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ProAction;

namespace ProactionDB
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Path of the open schema file. Empty means no file or an unsaved new one, and in that
        /// case Save goes to Save As.
        /// </summary>
        private String fileName;
        /// <summary>
        /// True once the schema list differs from what was last opened or saved. Close, open and
        /// schema upload all prompt while it is set.
        /// </summary>
        private Boolean fileIsDirty;

        /// <summary>
        /// Printer choice from Print Setup. It stays null until that dialog returns OK, and later
        /// print and preview runs then reuse it.
        /// </summary>
        private PrinterSettings printSettings;

        /// <summary>
        /// True when the grid holds rows not yet matched to the indicator. Adding rows or editing
        /// cells sets it; rebuilding the grid or refreshing the record count clears it.
        /// </summary>
        private Boolean dataIsDirty;

        /// <summary>
        /// Starts with no file and no table selected, so UpdateUI disables every table, field and
        /// data control. The table Add button is never touched by UpdateUI and stays enabled.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();

            fileName = "";
            UpdateUI();
        }

        /// <summary>
        /// Runs once at startup and takes one of two paths from Program's static fields. Either it
        /// opens the named schema file, or it runs a scheduled upload and closes at once, so the
        /// window does not stay open in that mode.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            UpdateVisibilityOfStatusBarAndToolBar();

            if (Program.openFileName != "")
            {
                fileName = Program.openFileName;
                OpenFile();
            }
            else if (Program.uploadFileName != "")
            {
                ScheduledUploadData();
                // Closing from Load goes through MainForm_FormClosing. Nothing is dirty yet, so
                // that handler only clears the view.
                Close();
            }
        }

        /// <summary>
        /// Reads the saved toolbar and status bar flags from the settings file and applies each one
        /// to both the menu check mark and the strip. The view toggles call this after saving, so
        /// the check marks mirror the file.
        /// </summary>
        private void UpdateVisibilityOfStatusBarAndToolBar()
        {
            Settings settings = SettingsTools.LoadFromFile();

            viewToolbarToolStripMenuItem.Checked = settings.Toolbar;
            mainToolStrip.Visible = viewToolbarToolStripMenuItem.Checked;

            viewStatusbarToolStripMenuItem.Checked = settings.Statusbar;
            mainStatusStrip.Visible = viewStatusbarToolStripMenuItem.Checked;
        }

        /// <summary>
        /// Offers to save a dirty schema. Cancel keeps the form open. Yes runs the same Save or
        /// Save As path as the menu, then checks fileIsDirty again, because SaveFile clears it only
        /// on success.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (fileIsDirty)
            {
                DialogResult result = MessageBox.Show(this, "Save the changes?", Application.ProductName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (result == DialogResult.Cancel)
                {
                    e.Cancel = true;
                    return;
                }
                else if (result == DialogResult.Yes)
                {
                    // No file name yet means Save As, and its dialog can be cancelled.
                    if (fileName.Length == 0) fileSaveAsToolStripMenuItem.PerformClick();
                    else fileSaveToolStripMenuItem.PerformClick();

                    // A cancelled or failed save leaves the file dirty and keeps the form open.
                    if (fileIsDirty)
                    {
                        e.Cancel = true;
                        return;
                    }
                }
            }

            CloseFile();
        }

        /// <summary>
        /// Reads the schedule file named in Program.uploadFileName and runs it. A file that fails
        /// to read returns false without running anything.
        /// </summary>
        private bool ScheduledUploadData()
        {
            ScheduleFile scheduleFile = new ScheduleFile();

            if (scheduleFile.Read(Program.uploadFileName))
            {
                return scheduleFile.Run();
            }
            else
            {
                return false;
            }
        }

        private void DisplayMessage(String message, MessageBoxIcon icon)
        {
            MessageBox.Show(this, message, Application.ProductName, MessageBoxButtons.OK, icon);
        }

        /// <summary>
        /// Rebuilds the window title from fileName and fileIsDirty. A file Plant.DBE gives
        /// "ProAction DBE - [Plant]"; an asterisk is appended while dirty and stripped once clean.
        /// </summary>
        private void ShowFileName()
        {
            if (fileName.Length > 0)
            {
                String file = Path.GetFileNameWithoutExtension(fileName);
                // The Contains test skips rewriting when the bracketed name is already shown. An
                // existing asterisk therefore stays until the dirty check below handles it.
                if (!this.Text.Contains("[" + file + "]")) this.Text = String.Format("ProAction DBE - [{0}]", file);
            }
            else if (this.Text.Contains("["))
            {
                // File could be a new (unsaved) file
                this.Text = "ProAction DBE";
            }

            // Adds at most one asterisk and removes it only when clean, so repeated calls leave
            // the title stable.
            if (fileIsDirty && !this.Text.Contains("*")) this.Text = this.Text + "*";
            else if (!fileIsDirty && this.Text.Contains("*")) this.Text = this.Text.Replace("*", "");
        }

        /// <summary>
        /// Reads the schemas from fileName into the table list and shows the name in the title. On
        /// any exception the message is shown and fileName is cleared, so a later Save asks for a
        /// new name.
        /// </summary>
        private void OpenFile()
        {
            try
            {
                DatabaseFile databaseFile = new DatabaseFile();
                List<DatabaseSchema> list = databaseFile.ReadFile(fileName);
                LoadTables(list);
                ShowFileName();
            }
            catch (Exception e)
            {
                DisplayMessage("File Open Error: " + e.Message, MessageBoxIcon.Error);
                fileName = "";
            }
        }

        /// <summary>
        /// Empties the three views and resets the file state; clearing the grid's columns also
        /// drops its rows. No save prompt appears here, so callers must handle saving first.
        /// </summary>
        private void CloseFile()
        {
            tablesListView.Items.Clear();
            fieldsListView.Items.Clear();
            dataGridView.Columns.Clear();

            fileName = "";
            fileIsDirty = false;
            ShowFileName();
        }

        /// <summary>
        /// Writes the tables in list order, taking each schema from its item's Tag. fileIsDirty is
        /// cleared only after DatabaseFile.SaveFile returns, so a failed write keeps the asterisk
        /// and lets close and open callers detect the failure.
        /// </summary>
        private void SaveFile()
        {
            List<DatabaseSchema> list = new List<DatabaseSchema>();
            foreach (ListViewItem listItem in tablesListView.Items)
            {
                DatabaseSchema schema = (DatabaseSchema)listItem.Tag;
                list.Add(schema);
            }
            try
            {
                DatabaseFile databaseFile = new DatabaseFile();
                databaseFile.SaveFile(fileName, list);

                fileIsDirty = false;
                ShowFileName();
            }
            catch (Exception e)
            {
                DisplayMessage("File Save Error: " + e.Message, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Sets enabled states from the current table selection. TRUCK is matched
        /// case-insensitively on the Name column and its structure is read-only: its edit, delete
        /// and field buttons stay off, while its fields list and data controls stay on.
        /// </summary>
        private void UpdateUI()
        {
            Boolean tableItemIsSelected = tablesListView.SelectedItems.Count > 0;
            Boolean truckTableIsSelected = false;
            if (tableItemIsSelected)
            {
                if (tablesListView.SelectedItems[0].SubItems[1].Text.ToUpper() == "TRUCK") truckTableIsSelected = true;
            }

            tableEditButton.Enabled = tableItemIsSelected && (truckTableIsSelected == false);
            tableDeleteButton.Enabled = tableItemIsSelected && (truckTableIsSelected == false);

            fieldsListView.Enabled = tableItemIsSelected;
            fieldAddButton.Enabled = tableItemIsSelected && (truckTableIsSelected == false);
            fieldEditButton.Enabled = tableItemIsSelected && (truckTableIsSelected == false);
            fieldDeleteButton.Enabled = tableItemIsSelected && (truckTableIsSelected == false);

            dataGridView.Enabled = tableItemIsSelected;
            dataDownloadButton.Enabled = tableItemIsSelected;
            dataUploadButton.Enabled = tableItemIsSelected;
            dataImportButton.Enabled = tableItemIsSelected;
            dataExportButton.Enabled = tableItemIsSelected;
            dataClearButton.Enabled = tableItemIsSelected;
        }

        /// <summary>
        /// Scans every table and returns the Index of the last one in list order whose Location
        /// equals location. Returns -1 when no table uses that location.
        /// </summary>
        private int GetExistingTableIndex(string location)
        {
            int existingIndex = -1;

            foreach (ListViewItem listItem in tablesListView.Items)
            {
                DatabaseSchema schema = (DatabaseSchema)listItem.Tag;

                if (schema.Location == location)
                    existingIndex = schema.Index;
            }

            return existingIndex;
        }

        /// <summary>
        /// Gives a new table the next index at its location: one past the index found there. With
        /// on-board tables 2 and 3 listed in that order, a new on-board table gets 4.
        /// </summary>
        private int GetNewSchemaIndex(string location)
        {
            int index = GetExistingTableIndex(location);

            // On-board numbering starts at 2 because index 1 belongs to TRUCK, while card slots
            // start at 1. The location must equal the Location text exactly.
            if (location == "On-Board Memory")
            {
                if (index == -1)
                    return 2; // start at 2 because of TRUCK
                else
                    return index + 1;
            }
            else
            {
                if (index == -1)
                    return 1;
                else
                    return index + 1;
            }
        }

        /// <summary>
        /// Adds one item per schema, with columns Index, Name, Rows, Size and Location matching the
        /// header order, then recomputes each Size from its fields. Selecting the first item raises
        /// SelectedIndexChanged, which fills the fields list, and the final UpdateDataGrid rebuilds
        /// the grid columns from that list.
        /// </summary>
        private void LoadTables(List<DatabaseSchema> list)
        {
            ListViewItem item;

            foreach (DatabaseSchema databaseSchema in list)
            {
                item = new ListViewItem();
                item.Text = databaseSchema.Index.ToString();
                item.SubItems.Add(databaseSchema.Name);
                item.SubItems.Add(databaseSchema.Rows.ToString());
                item.SubItems.Add(databaseSchema.Size.ToString());
                item.SubItems.Add(databaseSchema.Location);

                item.Tag = databaseSchema;

                tablesListView.Items.Add(item);
                UpdateDatabaseSize(item, databaseSchema);
            }

            if (tablesListView.Items.Count > 0)
            {
                ListViewItem firstItem = tablesListView.Items[0];
                firstItem.EnsureVisible();
                firstItem.Selected = firstItem.Focused = true;
            }

            UpdateDataGrid();
        }

        /// <summary>
        /// Caps the list at 8 tables, counting TRUCK. The dialog is told whether the saved
        /// IndicatorType is above zero. A new table has no fields, so its Size is 0, and selecting
        /// it refreshes the fields list and grid through SelectedIndexChanged.
        /// </summary>
        private void tableAddButton_Click(object sender, EventArgs e)
        {
            if (tablesListView.Items.Count >= 8)
            {
                DisplayMessage("The maximum number of tables is 8.", MessageBoxIcon.Information);
                return;
            }

            Settings settings = SettingsTools.LoadFromFile();

            using (TableForm tableForm = new TableForm(settings.IndicatorType > 0))
            {
                if (tableForm.ShowDialog() == DialogResult.OK)
                {
                    DatabaseSchema databaseSchema = tableForm.Schema;

                    databaseSchema.Index = GetNewSchemaIndex(databaseSchema.Location);
                    databaseSchema.Size = 0;

                    ListViewItem item = new ListViewItem();

                    item.Text = databaseSchema.Index.ToString();
                    item.SubItems.Add(databaseSchema.Name);
                    item.SubItems.Add(databaseSchema.Rows.ToString());
                    item.SubItems.Add(databaseSchema.Size.ToString());
                    item.SubItems.Add(databaseSchema.Location);

                    item.Tag = databaseSchema;

                    tablesListView.Items.Add(item);
                    item.EnsureVisible();
                    item.Selected = item.Focused = true;

                    fileIsDirty = true;
                    ShowFileName();
                }
            }
        }

        /// <summary>
        /// Edits the selected schema in TableForm and rewrites the row from the returned schema.
        /// Renumbering follows because a changed Location can move the table into another
        /// location's numbering sequence.
        /// </summary>
        private void tableEditButton_Click(object sender, EventArgs e)
        {
            if (tablesListView.SelectedItems.Count != 1) return;

            // TRUCK is refused by name, matched case-insensitively on the Name column.
            if (tablesListView.SelectedItems[0].SubItems[1].Text.ToUpper() == "TRUCK")
            {
                DisplayMessage("The table TRUCK cannot be edited.", MessageBoxIcon.Information);
                return;
            }

            ListViewItem item = tablesListView.SelectedItems[0];
            DatabaseSchema databaseSchema = (DatabaseSchema)item.Tag;
            Settings settings = SettingsTools.LoadFromFile();
            
            using (TableForm tableForm = new TableForm((settings.IndicatorType > 0), databaseSchema))
            {
                if (tableForm.ShowDialog() == DialogResult.OK)
                {
                    databaseSchema = tableForm.Schema;

                    item.Text = databaseSchema.Index.ToString();
                    item.SubItems[1].Text = databaseSchema.Name;
                    item.SubItems[2].Text = databaseSchema.Rows.ToString();
                    // UpdateDatabaseSize both writes column 3 and stores the recomputed Size back
                    // into the schema.
                    UpdateDatabaseSize(item, databaseSchema);
                    item.SubItems[4].Text = databaseSchema.Location;

                    item.Tag = databaseSchema;
                    ReNumberTables();

                    fileIsDirty = true;
                    ShowFileName();
                }
            }
        }

        /// <summary>
        /// Removes the selected table after a Yes confirmation, then renumbers the rest so each
        /// location's indexes stay consecutive. For example, with TRUCK 1 and on-board tables 2 and
        /// 3, deleting table 2 makes the remaining one 2.
        /// </summary>
        private void tableDeleteButton_Click(object sender, EventArgs e)
        {
            if (tablesListView.SelectedItems.Count != 1) return;

            // Uses the invariant culture for the case-insensitive TRUCK test.
            if (tablesListView.SelectedItems[0].SubItems[1].Text.ToUpper(CultureInfo.InvariantCulture) == "TRUCK")
            {
                DisplayMessage("The table TRUCK cannot be deleted.", MessageBoxIcon.Information);
                return;
            }

            DialogResult result = MessageBox.Show(this, "Are you sure you want to delete this table?",
                Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    
            if (result == DialogResult.No) return;

            tablesListView.SelectedItems[0].Remove();
            ReNumberTables();

            UpdateUI();
            fileIsDirty = true;
            ShowFileName();
        }

        /// <summary>
        /// Refreshes enabled states first, then lists the selected table's fields. With no
        /// selection, the fields list and grid are emptied; this branch is the only place old field
        /// rows are cleared, because the loop below only appends.
        /// </summary>
        private void tablesListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateUI();

            if (tablesListView.SelectedItems.Count == 0)
            {
                fieldsListView.Items.Clear();
                dataGridView.Columns.Clear();
                return;
            }
                
            DatabaseSchema databaseSchema = (DatabaseSchema)tablesListView.SelectedItems[0].Tag;
            foreach (DatabaseField databaseField in databaseSchema.FieldList)
            {
                ListViewItem item = new ListViewItem();
                item.Text = databaseField.Index.ToString();
                item.SubItems.Add(databaseField.Name);
                item.SubItems.Add(databaseField.DataType);
                item.SubItems.Add(databaseField.Length.ToString());

                // Tag holds the DatabaseField object taken from FieldList, so edits made through
                // the list item reach the same instance the schema holds.
                item.Tag = databaseField;
                fieldsListView.Items.Add(item);
            }

            // Rebuilds the grid columns from the fields just listed, which drops any rows shown
            // for the previous table.
            UpdateDataGrid();
        }

        private void tablesListView_DoubleClick(object sender, EventArgs e)
        {
            tableEditButton.PerformClick();
        }

        /// <summary>
        /// Caps a table at 20 fields. FieldForm receives the total size of all tables and this
        /// table's row count. The new field takes the next 1-based position, is listed and
        /// selected, and the grid is rebuilt before the field is appended to FieldList, so list
        /// order and Index stay in step.
        /// </summary>
        private void fieldAddButton_Click(object sender, EventArgs e)
        {
            if (fieldsListView.Items.Count >= 20)
            {
                DisplayMessage("The maximum number of fields is 20.", MessageBoxIcon.Information);
                return;
            }

            DatabaseSchema schema = (DatabaseSchema)tablesListView.SelectedItems[0].Tag;

            using (FieldForm fieldForm = new FieldForm(CalculateTotalDatabaseSize(), schema.Rows))
            {
                if (fieldForm.ShowDialog() == DialogResult.OK)
                {
                    DatabaseField field = fieldForm.Field;

                    field.Index = fieldsListView.Items.Count + 1;

                    ListViewItem item = new ListViewItem();
                    item.Text = field.Index.ToString();
                    item.SubItems.Add(field.Name);
                    item.SubItems.Add(field.DataType);
                    item.SubItems.Add(field.Length.ToString());
                    item.Tag = field;
                    fieldsListView.Items.Add(item);
                    item.EnsureVisible();
                    item.Selected = item.Focused = true;

                    // Runs before FieldList.Add, but reads its columns from fieldsListView, which
                    // already holds the new item, so the new field gets a column.
                    UpdateDataGrid();

                    schema.FieldList.Add(field);
                    UpdateDatabaseSize(tablesListView.SelectedItems[0], schema);

                    fileIsDirty = true;
                    ShowFileName();
                }
            }
        }

        /// <summary>
        /// Stores the recomputed byte size in the schema and shows it in the Size column, sub-item
        /// 3.
        /// </summary>
        private void UpdateDatabaseSize(ListViewItem item, DatabaseSchema schema)
        {
            schema.Size = CalculateDatabaseSize(schema);
            item.SubItems[3].Text = schema.Size.ToString();
        }

        /// <summary>
        /// Size is the sum of the field lengths times the row count. Fields of 4 and 10 bytes in a
        /// 100-row table give (4 + 10) × 100 = 1400; no fields or zero rows give 0.
        /// </summary>
        private int CalculateDatabaseSize(DatabaseSchema schema)
        {
            int size = 0;
            foreach (DatabaseField databaseField in schema.FieldList)
            {
                size += databaseField.Length;
            }

            return size * schema.Rows;
        }

        /// <summary>
        /// Adds up the byte size of every listed table, recomputed from its fields rather than read
        /// from the stored Size.
        /// </summary>
        private int CalculateTotalDatabaseSize()
        {
            int size = 0;

            for (int i = 0; i < tablesListView.Items.Count; i++)
            {
                size += CalculateDatabaseSize((DatabaseSchema)tablesListView.Items[i].Tag);
            }

            return size;
        }

        private List<DatabaseSchema> GetDatabaseList()
        {
            List<DatabaseSchema> databaseList = new List<DatabaseSchema>();
            
            for (int i = 0; i < tablesListView.Items.Count; i++)
            {
                databaseList.Add((DatabaseSchema)tablesListView.Items[i].Tag);
            }

            return databaseList;
        }

        /// <summary>
        /// Edits the selected field and writes the result back to its list item and to FieldList at
        /// position Index - 1. This relies on Index matching the field's 1-based position, which
        /// ReNumberFields keeps true after deletes.
        /// </summary>
        private void fieldEditButton_Click(object sender, EventArgs e)
        {
            if (fieldsListView.SelectedItems.Count != 1) return;

            ListViewItem item = fieldsListView.SelectedItems[0];
            DatabaseField field = (DatabaseField)item.Tag;
            DatabaseSchema schema = (DatabaseSchema)tablesListView.SelectedItems[0].Tag;

            using (FieldForm fieldForm = new FieldForm(field, CalculateTotalDatabaseSize(), schema.Rows))
            {
                if (fieldForm.ShowDialog() == DialogResult.OK)
                {
                    field = fieldForm.Field;

                    item.Text = field.Index.ToString();
                    item.SubItems[1].Text = field.Name;
                    item.SubItems[2].Text = field.DataType;
                    item.SubItems[3].Text = field.Length.ToString();
                    item.Tag = field;

                    UpdateDataGrid();

                    schema.FieldList[field.Index - 1] = field;
                    UpdateDatabaseSize(tablesListView.SelectedItems[0], schema);

                    fileIsDirty = true;
                    ShowFileName();
                }
            }
        }

        /// <summary>
        /// After a Yes confirmation, removes the field from the list view, then removes the schema
        /// entry with the same Index at position Index - 1. The loop breaks at once because
        /// FieldList has just changed under the foreach. Renumbering then closes the gap in both
        /// lists, and the size and grid columns are recomputed.
        /// </summary>
        private void fieldDeleteButton_Click(object sender, EventArgs e)
        {
            if (fieldsListView.SelectedItems.Count != 1) return;

            DialogResult result = MessageBox.Show(this, "Are you sure you want to delete this field?",
                Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    
            if (result == DialogResult.No) return;

            DatabaseField field = (DatabaseField)fieldsListView.SelectedItems[0].Tag;
            fieldsListView.SelectedItems[0].Remove();

            DatabaseSchema schema = (DatabaseSchema)tablesListView.SelectedItems[0].Tag;
            foreach (DatabaseField databaseField in schema.FieldList)
            {
                if (databaseField.Index == field.Index)
                {
                    schema.FieldList.RemoveAt(databaseField.Index - 1);
                    break;
                }
            }

            ReNumberFields();
            UpdateDatabaseSize(tablesListView.SelectedItems[0], schema);

            UpdateDataGrid();

            fileIsDirty = true;
            ShowFileName();
        }

        private void fieldsListView_DoubleClick(object sender, EventArgs e)
        {
            fieldEditButton.PerformClick();
        }

        /// <summary>
        /// Gives each location its own running index in list order. Slots 1 and 2 start at 1;
        /// on-board starts at 1 only when the first listed table is TRUCK, otherwise at 2. For
        /// example, TRUCK, A (on-board) and B (slot 1) become 1, 2 and 1. A Location matching none
        /// of the three strings keeps its old Index.
        /// </summary>
        private void ReNumberTables()
        {
            int[] indexCount = new int[] { 1, 1, 1 };
            if (tablesListView.Items.Count > 0)
            {
                if (tablesListView.Items[0].SubItems[1].Text.ToUpper(CultureInfo.InvariantCulture) != "TRUCK") indexCount[0] = 2;
            }

            foreach (ListViewItem item in tablesListView.Items)
            {
                DatabaseSchema schema = (DatabaseSchema)item.Tag;

                if (schema.Location == "On-Board Memory") schema.Index = indexCount[0]++;
                else if (schema.Location == "Slot 1 Memory Card") schema.Index = indexCount[1]++;
                else if (schema.Location == "Slot 2 Memory Card") schema.Index = indexCount[2]++;

                item.Text = schema.Index.ToString();
            }
        }

        /// <summary>
        /// Numbers FieldList and the list rows 1, 2, 3 and so on, each in its own order. Both must
        /// already be in the same order for the row text and the field Index to agree.
        /// </summary>
        private void ReNumberFields()
        {
            int i = 1;

            DatabaseSchema schema = (DatabaseSchema)tablesListView.SelectedItems[0].Tag;
            foreach (DatabaseField field in schema.FieldList) { field.Index = i++; }
            
            i = 1;
            foreach (ListViewItem item in fieldsListView.Items)
            {
                item.Text = i.ToString();
                i++;
            }
        }

        /// <summary>
        /// Replaces the grid columns with one per listed field, named and headed by the field name.
        /// Columns follow list order, so column j lines up with FieldList[j] in DownloadData and
        /// UploadData. Clearing the columns discards the rows, so dataIsDirty is reset.
        /// </summary>
        private void UpdateDataGrid()
        {
            dataGridView.Columns.Clear();

            foreach (ListViewItem item in fieldsListView.Items)
            {
                DatabaseField field = (DatabaseField)item.Tag;
                dataGridView.Columns.Add(field.Name, field.Name);
            }

            dataIsDirty = false;
        }

        /// <summary>
        /// Asks for a file first, then closes the current one through the Close menu handler, which
        /// may prompt to save.
        /// </summary>
        private void fileOpenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                openFileDialog.Title = "Open ProAction Database Schema";
                openFileDialog.Filter = "ProAction DBE Schema Files (*.DBE)|*.DBE|All Files (*.*)|*.*";
                if (openFileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    fileCloseToolStripMenuItem.PerformClick();

                    // Check to see if the action was cancelled
                    if (fileIsDirty || (fileName != "")) return;

                    // A completed close leaves fileName empty and fileIsDirty false; a cancel or a
                    // failed save leaves one of them set, so the check above stops here.
                    fileName = openFileDialog.FileName;
                    OpenFile();
                }
            }
        }

        /// <summary>
        /// Prompts only while dirty. Yes goes through Save or Save As and stops the close if the
        /// file is still dirty afterwards; No discards the changes. UpdateUI then disables the
        /// table controls, since the list is now empty.
        /// </summary>
        private void fileCloseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (fileIsDirty)
            {
                DialogResult result = MessageBox.Show(this, "Save the changes?", Application.ProductName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (result == DialogResult.Cancel) return;
                else if (result == DialogResult.Yes)
                {
                    if (fileName.Length == 0) fileSaveAsToolStripMenuItem.PerformClick();
                    else fileSaveToolStripMenuItem.PerformClick();

                    // A cancelled or failed save leaves the file dirty and open.
                    if (fileIsDirty) return;
                }
            }

            CloseFile();
            UpdateUI();
        }

        /// <summary>
        /// Saves in place when a name exists, otherwise defers to Save As.
        /// </summary>
        private void fileSaveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (fileName.Length > 0) SaveFile();
            else fileSaveAsToolStripMenuItem.PerformClick();
        }

        /// <summary>
        /// Takes the chosen name before saving, so fileName changes even if the write then fails.
        /// </summary>
        private void fileSaveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog saveFileDialog = new SaveFileDialog())
            {
                saveFileDialog.Title = "Save ProAction Database Schema";
                saveFileDialog.Filter = "ProAction DBE Schema Files (*.DBE)|*.DBE|All Files (*.*)|*.*";
                if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    fileName = saveFileDialog.FileName;
                    SaveFile();
                }
            }
        }

        /// <summary>
        /// Seeds the dialog with the previous choice and keeps the new one only on OK.
        /// </summary>
        private void filePrintSetupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (PrintDialog printDialog = new PrintDialog())
            {
                if (printSettings != null) printDialog.PrinterSettings = printSettings;
                if (printDialog.ShowDialog(this) == DialogResult.OK)
                {
                    printSettings = printDialog.PrinterSettings;
                }
            }
        }

        /// <summary>
        /// Builds the document from the current tables and shows the preview modelessly at (100,
        /// 50) with a size of 800 by 600.
        /// </summary>
        private void filePrintPreviewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PrintTextDocument printTextDocument = CreatePrintTextDocument();
            PrintPreviewDialog printPreview = new PrintPreviewDialog();
            printPreview.Document = printTextDocument;
            printPreview.DesktopBounds = new Rectangle(100, 50, 800, 600);
            printPreview.Show(this);
        }

        /// <summary>
        /// Prints at once without a dialog, using printSettings if Print Setup was used, and
        /// disposes the document afterwards.
        /// </summary>
        private void filePrintToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PrintTextDocument printTextDocument = CreatePrintTextDocument();
            printTextDocument.Print();
            printTextDocument.Dispose();
        }

        /// <summary>
        /// Wraps the whole text as one range from 0 to its length, in word-wrap mode with header
        /// and footer on. The document name is the file name without extension, or a fixed label
        /// for an unsaved schema.
        /// </summary>
        private PrintTextDocument CreatePrintTextDocument()
        {
            string text = GeneratePrintDocumentText();
            PrintTextDocument printTextDocument = new PrintTextDocument(text, 0, text.Length);
            if (printSettings != null) printTextDocument.PrinterSettings = printSettings;
            printTextDocument.DocumentName = fileName.Length > 0 ? Path.GetFileNameWithoutExtension(fileName) : "Unsaved ProAction DBE Schema";
            printTextDocument.Header = "&c&n";
            printTextDocument.PrintHeader = true;
            printTextDocument.Footer = "&rPage &p";
            printTextDocument.PrintFooter = true;
            printTextDocument.PrintMode = PrintTextMode.WordWrap;
            return printTextDocument;
        }

        /// <summary>
        /// Concatenates each schema's ToString output in table list order.
        /// </summary>
        private String GeneratePrintDocumentText()
        {
            StringBuilder text = new StringBuilder();
            foreach (ListViewItem item in tablesListView.Items)
            {
                DatabaseSchema schema = (DatabaseSchema)item.Tag;
                text.Append(schema.ToString());
            }
            return text.ToString();
        }

        /// <summary>
        /// Writes the serial commands to a temporary file, opens it in Notepad, then deletes it
        /// after three seconds. The pause gives Notepad time to load the file before it is removed.
        /// </summary>
        private void fileShowDownloadCommandsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            String file = Path.GetTempFileName();
            WriteTempFileWithDownloadCommands(file);
            Utilities.RunExternalExecutable("NotePad.exe", file);
            Thread.Sleep(3000);
            File.Delete(file);
        }

        /// <summary>
        /// Unlike GetSchemaContentToDownload, this includes TRUCK's command. Each carriage return
        /// becomes CR LF, so "A\rB\r" is written as "A\r\nB\r\n".
        /// </summary>
        private void WriteTempFileWithDownloadCommands(String file)
        {
            StringBuilder text = new StringBuilder();
            foreach (ListViewItem item in tablesListView.Items)
            {
                DatabaseSchema schema = (DatabaseSchema)item.Tag;
                text.Append(schema.GetSerialCommand());
            }
            String textFinal = text.ToString();
            textFinal = textFinal.Replace("\r", "\r\n"); // Notepad wants this
            {
                StreamWriter outputFile = new StreamWriter(file);
                outputFile.Write(textFinal);
                outputFile.Close();
            }
        }

        private void fileExitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Passes the concatenated schema commands to DownloadForm as one string.
        /// </summary>
        private void communicationsDownloadDatabaseSchemaToIndicatorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            String schemaContentToDownload = GetSchemaContentToDownload();
            using (DownloadForm downloadForm = new DownloadForm(schemaContentToDownload))
            {
                downloadForm.ShowDialog(this);
            }
        }

        /// <summary>
        /// Builds one string of serial commands from every table in list order.
        /// </summary>
        private String GetSchemaContentToDownload()
        {
            String schemaContentToDownload = "";
            foreach (ListViewItem item in tablesListView.Items)
            {
                DatabaseSchema schema = (DatabaseSchema)item.Tag;

                // Skip TRUCK - internally defined by the indicator
                if (schema.Name.ToUpper() == "TRUCK") continue;

                // Append the schema definitions that will be sent to the indicator's serial port
                schemaContentToDownload += schema.GetSerialCommand();
            }
            return schemaContentToDownload;
        }

        /// <summary>
        /// Closes the current file first, with the usual save prompt, and stops if that close did
        /// not complete. On OK the received lines become schemas, which are listed and renumbered;
        /// fileName stays empty, so saving asks for a new name.
        /// </summary>
        private void communicationsUploadDatabaseSchemaFromIndicatorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            fileCloseToolStripMenuItem.PerformClick();

            // Check to see if the action was cancelled
            if (fileIsDirty || (fileName != "")) return;

            using (UploadForm uploadForm = new UploadForm())
            {
                if (uploadForm.ShowDialog() == DialogResult.OK)
                {
                    List<DatabaseSchema> databaseList = ReadSchemas(uploadForm.Schemas);
                    LoadTables(databaseList);
                    ReNumberTables();
                }
            }
        }

        /// <summary>
        /// Parses the received lines in order. A line without a comma starts a new schema. Each
        /// line with a comma fills the next schema in creation order, using its own counter: header
        /// A, header B, detail, detail fills A and then B.
        /// </summary>
        private List<DatabaseSchema> ReadSchemas(List<String> downloadedSchemaData)
        {
            List<DatabaseSchema> list = new List<DatabaseSchema>();
            int index = 0;

            foreach (String line in downloadedSchemaData)
            {
                // Parse each line into tokens
                String[] fields = line.Split(new Char[] { ',', '|' });

                if (!line.Contains(","))
                {
                    DatabaseSchema databaseSchema = CreateNewSchema(fields);
                    list.Add(databaseSchema);
                }
                else
                {
                    list[index] = CreateSchemaFields(list[index], fields, index);
                    index++;
                }
            }

            return list;
        }

        /// <summary>
        /// Reads a header line: token 0 is the location code (0 on-board, 1 slot 1, 2 slot 2) and
        /// token 1 the name. Any other code leaves Location unset, and a non-numeric code makes
        /// Convert.ToInt32 throw.
        /// </summary>
        private DatabaseSchema CreateNewSchema(String[] fields)
        {
            DatabaseSchema schema = new DatabaseSchema();

            int location = Convert.ToInt32(fields[0]);
            schema.Name = fields[1];

            if (location == 0)
            {
                schema.Location = "On-Board Memory";
            }
            else if (location == 1)
            {
                schema.Location = "Slot 1 Memory Card";
            }
            else if (location == 2)
            {
                schema.Location = "Slot 2 Memory Card";
            }

            return schema;
        }

        /// <summary>
        /// Reads a detail line: token 0 is the row count, token 1 is not read, and from token 2 on,
        /// each group of three tokens gives one field's name, type code and length. Field Index is
        /// i / 3 + 1, so tokens 2, 5 and 8 give fields 1, 2 and 3. An unrecognised type code leaves
        /// DataType unset. schema.Index is set to the detail line's 1-based order, and the upload
        /// handler renumbers afterwards.
        /// </summary>
        private DatabaseSchema CreateSchemaFields(DatabaseSchema schema, String[] fields, Int32 index)
        {
            schema.Rows = Int32.Parse(fields[0]);

            for (int i = 2; i < fields.Length; i += 3)
            {
                DatabaseField field = new DatabaseField();
                field.Index = i / 3 + 1;
                field.Name = fields[i];

                if (fields[i + 1] == "3") field.DataType = "integer";
                else if (fields[i + 1] == "4") field.DataType = "real";
                else if (fields[i + 1] == "5") field.DataType = "double";
                else if (fields[i + 1] == "7") field.DataType = "string";
                else if (fields[i + 1] == "8") field.DataType = "datetime";
                else if (fields[i + 1] == "1") field.DataType = "byte";
                else if (fields[i + 1] == "2") field.DataType = "short";

                field.Length = Int32.Parse(fields[i + 2]);
                schema.Index = index + 1;
                schema.FieldList.Add(field);
            }

            return schema;
        }

        /// <summary>
        /// Shows the options dialog on the loaded settings and saves only its CommSettings result
        /// on OK.
        /// </summary>
        private void toolsOptionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Settings settings = SettingsTools.LoadFromFile();

            using (OptionForm optionForm = new OptionForm(settings))
            {
                if (optionForm.ShowDialog(this) == DialogResult.OK)
                {
                    SettingsTools.SaveToFile(optionForm.CommSettings);
                }
            }
        }

        /// <summary>
        /// Opens the terminal on a serial port or a TCP/IP endpoint, according to the saved Mode.
        /// </summary>
        private void toolsMonitorModeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Settings settings = SettingsTools.LoadFromFile();

            using (TerminalForm terminalForm = settings.Mode == ConnectionType.COM 
                ? new TerminalForm(settings.SerialPort, settings.BaudRate, settings.Parity, settings.DataBits, settings.StopBits) 
                : new TerminalForm(settings.TCPIPAddress, settings.TCPIPPort))
            {
                terminalForm.ShowDialog(this);
            }
        }

        /// <summary>
        /// Hands the current settings to the scheduling dialog; nothing is saved here.
        /// </summary>
        private void toolsScheduleDatabaseExportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Settings settings = SettingsTools.LoadFromFile();

            using (ScheduleUploadForm scheduleForm = new ScheduleUploadForm(settings))
            {
                scheduleForm.ShowDialog(this);
            }
        }

        /// <summary>
        /// Loops until the editor starts or the user cancels. An empty saved path prompts for one
        /// and saves it. A launch error is reported, the path is cleared and saved, and the loop
        /// prompts again. Cancel in the prompt ends the loop without launching.
        /// </summary>
        private void pCEEditorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Settings settings = SettingsTools.LoadFromFile();

            while (true)
            {
                if (String.IsNullOrEmpty(settings.PCEEPath))
                {
                    using (ToolPathForm pathForm = new ToolPathForm())
                    {
                        if (pathForm.ShowDialog() == DialogResult.Cancel) break;
                        settings.PCEEPath = pathForm.ToolPath;
                        SettingsTools.SaveToFile(settings);
                    }
                }

                try
                {
                    Utilities.RunExternalExecutable(settings.PCEEPath);
                }
                catch (Exception ex)
                {
                    Utilities.ReportExternalExecutableError(ex.Message);
                    settings.PCEEPath = "";
                    SettingsTools.SaveToFile(settings);
                    continue; // try again
                }

                break;
            }
        }

        /// <summary>
        /// Same ask, launch and retry loop as the editor item, using PCESimulatorPath.
        /// </summary>
        private void pCESimulatorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Settings settings = SettingsTools.LoadFromFile();

            while (true)
            {
                if (String.IsNullOrEmpty(settings.PCESimulatorPath))
                {
                    using (ToolPathForm pathForm = new ToolPathForm())
                    {
                        if (pathForm.ShowDialog() == DialogResult.Cancel) break;
                        settings.PCESimulatorPath = pathForm.ToolPath;
                        SettingsTools.SaveToFile(settings);
                    }
                }

                try
                {
                    Utilities.RunExternalExecutable(settings.PCESimulatorPath);
                }
                catch (Exception ex)
                {
                    Utilities.ReportExternalExecutableError(ex.Message);
                    settings.PCESimulatorPath = "";
                    SettingsTools.SaveToFile(settings);
                    continue; // try again
                }

                break;
            }
        }

        /// <summary>
        /// Checked still shows the old state when the item is clicked, so the new setting is its
        /// inverse. It is saved first, then reapplied from the file.
        /// </summary>
        private void viewToolbarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Settings settings = SettingsTools.LoadFromFile();
            settings.Toolbar = !viewToolbarToolStripMenuItem.Checked;
            SettingsTools.SaveToFile(settings);
            
            UpdateVisibilityOfStatusBarAndToolBar();
        }

        /// <summary>
        /// Status bar counterpart of the toolbar toggle.
        /// </summary>
        private void viewStatusbarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Settings settings = SettingsTools.LoadFromFile();
            settings.Statusbar = !viewStatusbarToolStripMenuItem.Checked;
            SettingsTools.SaveToFile(settings);

            UpdateVisibilityOfStatusBarAndToolBar();
        }

        /// <summary>
        /// Opens the help file expected in the executable's folder.
        /// </summary>
        private void helpContentsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            String path = Application.StartupPath;
            path = Path.Combine(path, @".\ProActionDBE.chm");
            Help.ShowHelp(this, path);
        }

        private void helpAboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (AboutForm aboutForm = new AboutForm())
            {
                aboutForm.ShowDialog();
            }
        }

        /// <summary>
        /// Sends the selected table's grid rows to the indicator, first warning if the schema has
        /// unsaved changes. The button stays disabled until the transfer returns.
        /// </summary>
        private void dataDownloadButton_Click(object sender, EventArgs e)
        {
            if (tablesListView.SelectedItems.Count == 0) return;

            if (fileIsDirty)
            {
                DialogResult result = MessageBox.Show(this, "The schema has changed and may not be\r\nloaded in the indicator.\r\n\r\nContinue?", 
                    Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.No) return;
            }

            dataDownloadButton.Enabled = false;
            if (DownloadData())
            {
                // Rows.Count includes the grid's empty new-row line, so 1 means no records were
                // sent and the table was only cleared.
                if (dataGridView.Rows.Count > 1) DisplayMessage("The data was successfully downloaded!", MessageBoxIcon.Information);
                else DisplayMessage("The data was successfully cleared!", MessageBoxIcon.Information);
            }
            dataDownloadButton.Enabled = true;
            dataDownloadButton.Focus();
        }

        /// <summary>
        /// Clears the table in the indicator, then sends each cell as its own command. The row loop
        /// stops one short of Rows.Count to skip the new-row line, and column j takes its type from
        /// FieldList[j]. Any reply without OK closes the connection and returns false, so a failure
        /// partway leaves the table cleared or partly filled.
        /// </summary>
        private Boolean DownloadData()
        {
            DatabaseSchema schema = (DatabaseSchema)tablesListView.SelectedItems[0].Tag;
            int tableIndex = schema.Index;
            int slotNumber = schema.SlotNumber;

            Communicator communicator = CreateCommunicator();
            if (!communicator.Open())
            {
                DisplayCommError("Error downloading data.");
                return false;
            }

            String command;
            String response;

            // For table 2 in slot 0 the command is DB.CLEAR.2#0. The first reply line may echo the
            // command, in which case the next line is read as the status.
            command = String.Format("DB.CLEAR.{0}#{1}", tableIndex.ToString(), slotNumber.ToString());
            communicator.SendCommand(command);
            response = communicator.GetSingleResponseLine();
            if (response.Contains("DB.CLEAR")) response = communicator.GetSingleResponseLine();
            if (response.Contains("OK") == false)
            {
                communicator.Close();
                DisplayCommError("Error downloading data.");
                return false;
            }

            for (int i = 0; i < dataGridView.Rows.Count - 1; i++)
            {
                for (int j = 0; j < dataGridView.Columns.Count; j++)
                {
                    String columnText = (String)dataGridView.Rows[i].Cells[j].Value;

                    // Numbers are parsed in the user's culture and sent in invariant form, so
                    // "1,5" typed under a comma-decimal culture goes out as "1.5". Unparsable
                    // numbers are sent as 0, and both real and double go through Single.
                    if ((schema.FieldList[j].DataType == "real") || (schema.FieldList[j].DataType == "double"))
                    {
                        Single value;
                        if (!Single.TryParse(columnText, NumberStyles.Number, CultureInfo.CurrentCulture, out value))
                        {
                            value = 0;
                        }
                        columnText = value.ToString(CultureInfo.InvariantCulture);
                    }
                    else if (schema.FieldList[j].DataType == "integer")
                    {
                        Int32 value;
                        if (!Int32.TryParse(columnText, NumberStyles.Number, CultureInfo.CurrentCulture, out value))
                        {
                            value = 0;
                        }
                        columnText = value.ToString(CultureInfo.InvariantCulture);
                    }
                    else if (schema.FieldList[j].DataType == "datetime")
                    {
                        // An unparsable date is replaced with the current time; dates are sent as
                        // ddMMyyyy HHmm.
                        DateTime value;
                        if (!DateTime.TryParse(columnText, CultureInfo.CurrentCulture, DateTimeStyles.AssumeLocal, out value))
                        {
                            value = DateTime.Now;
                        }
                        columnText = value.ToString("ddMMyyyy HHmm", CultureInfo.InvariantCulture);
                    }

                    // Every column but the last gets a trailing "|". Row values 5 and abc in table
                    // 2, slot 0 are sent as DB.DATA.2#0=5| and then DB.DATA.2#0=abc.
                    command = String.Format("DB.DATA.{0}#{1}={2}", tableIndex.ToString(), slotNumber.ToString(), columnText);
                    if ((j + 1) != dataGridView.Columns.Count)
                        command += "|";
                    communicator.SendCommand(command);
                    response = communicator.GetSingleResponseLine();
                    if (response.Contains("DB.DATA")) response = communicator.GetSingleResponseLine();
                    if (response.Contains("OK") == false)
                    {
                        communicator.Close();
                        DisplayCommError("Error downloading data.");
                        return false;
                    }
                }
            }

            communicator.Close();
            return true;
        }

        /// <summary>
        /// Replaces the grid contents with the indicator's records for the selected table, first
        /// asking before grid rows marked dirty are discarded.
        /// </summary>
        private void dataUploadButton_Click(object sender, EventArgs e)
        {
            if (tablesListView.SelectedItems.Count == 0) return;

            if (dataIsDirty)
            {
                DialogResult result = MessageBox.Show(this, "There is unsaved data in the data grid.\r\nIf you continue, the data will be lost.\r\n\r\nContinue?", 
                    Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.No) return;

                dataIsDirty = false;
            }

            // Clearing rows raises RowsRemoved, which refreshes the record count.
            dataGridView.Rows.Clear();
            dataUploadButton.Enabled = false;

            int dataRecords;
            if (UploadData(out dataRecords))
            {
                if (dataRecords > 0) DisplayMessage("The data was successfully uploaded!", MessageBoxIcon.Information);
                else DisplayMessage("There is no data to upload.", MessageBoxIcon.Information);
            }

            dataUploadButton.Enabled = true;
            dataUploadButton.Focus();
        }

        /// <summary>
        /// Requests all records with DB.DATA.index#slot and reads one reply line per record until
        /// an empty line or one containing "??". Each line is split on "|", converted per field
        /// type from invariant to current-culture text, and added as a grid row. dataRecords counts
        /// the rows added and is 0 when the port fails to open.
        /// </summary>
        private Boolean UploadData(out int dataRecords)
        {
            DatabaseSchema schema = (DatabaseSchema)tablesListView.SelectedItems[0].Tag;
            int tableIndex = schema.Index;
            int slotNumber = schema.SlotNumber;

            dataRecords = 0;
            String command = String.Format("DB.DATA.{0}#{1}", tableIndex.ToString(), slotNumber.ToString());

            Communicator communicator = CreateCommunicator();

            if (!communicator.Open())
            {
                DisplayCommError("Could not open the port.");
                return false;
            }

            int i = 0;
            communicator.SendCommand(command);
            String downloadedData = communicator.GetSingleResponseLine(); // skip the command that is echoed by the indicator
            // Only a line containing the exact command text is treated as the echo.
            if (downloadedData.Contains(command)) downloadedData = communicator.GetSingleResponseLine();

            while ((downloadedData.Length > 0) && !downloadedData.Contains("??"))
            {
                // Token j is read as field j. Tokens beyond the schema's fields are dropped.
                String[] fields = downloadedData.Split('|');
                // A line with fewer tokens than fields keeps its length, so the remaining cells
                // stay empty.
                Array.Resize(ref fields, Math.Min(fields.Length, schema.FieldList.Count));
                Int32 j = 0;
                
                foreach (String token in fields)
                {
                    if ((schema.FieldList[j].DataType == "real") || (schema.FieldList[j].DataType == "double"))
                    {
                        Single value;
                        String converted;

                        // A number that fails to parse becomes a single space in the grid rather
                        // than 0.
                        if (!Single.TryParse(token, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                        {
                            converted = " ";
                        }
                        else
                        {
                            converted = value.ToString(CultureInfo.CurrentCulture);
                        }

                        fields[j] = converted;
                    }
                    else if (schema.FieldList[j].DataType == "integer")
                    {
                        Int32 value;
                        String converted;

                        if (!Int32.TryParse(token, NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
                        {
                            converted = " ";
                        }
                        else
                        {
                            converted = value.ToString(CultureInfo.CurrentCulture);
                        }

                        fields[j] = converted;
                    }
                    else if (schema.FieldList[j].DataType == "datetime")
                    {
                        DateTime value;
                        String converted;
                        // Rearranges the "ddMMyyyy HHmm" text into "dd-MM-yyyy HH:mm" by position.
                        // A token shorter than 13 characters does not parse.
                        String dateText = token.Length < 13 ? token : token.Substring(0, 2) + "-" + token.Substring(2, 2) + "-" + token.Substring(4, 7) + ":" + token.Substring(11, 2);

                        // Substring(4, 7) carries the year, the space and the hour together, and a
                        // colon plus the last two characters complete the time. Text that fails
                        // the exact parse is shown as the current time.
                        if (!DateTime.TryParseExact(dateText, "dd-MM-yyyy HH:mm", CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal, out value))
                        {
                            value = DateTime.Now;
                        }

                        converted = value.ToString(CultureInfo.CurrentCulture);

                        fields[j] = converted;
                    }
                    j++;
                }

                // Adding a row raises RowsAdded, which marks the data dirty.
                // DataRecordCountHasChanged below resets that, since the grid now matches the
                // indicator.
                dataGridView.Rows.Add(fields);

                // Lets the window repaint and show each row before the next line is read.
                Application.DoEvents();
                i++;
                downloadedData = communicator.GetSingleResponseLine();
            }

            dataRecords = i;
            DataRecordCountHasChanged();
            communicator.Close();
            return true;
        }

        /// <summary>
        /// Builds a Communicator from freshly loaded settings: serial parameters when Mode is COM,
        /// otherwise address and port for TCP/IP. The caller opens and closes it.
        /// </summary>
        internal static Communicator CreateCommunicator()
        {
            Communicator communicator;
            Settings settings = SettingsTools.LoadFromFile();

            if (settings.Mode == ConnectionType.COM)
            {
                communicator = new Communicator(
                new SerialCommunication(
                    settings.SerialPort,
                    settings.BaudRate,
                    settings.Parity,
                    settings.DataBits,
                    settings.StopBits));
            }
            else
            {
                communicator = new Communicator(
                new TCPIPCommunication(
                    settings.TCPIPAddress,
                    settings.TCPIPPort));
            }
            return communicator;
        }

        /// <summary>
        /// Refreshes the record label and marks the grid as not dirty; called after uploads,
        /// imports and row removals.
        /// </summary>
        private void DataRecordCountHasChanged()
        {
            UpdateDataRecordCount();
            dataIsDirty = false;
        }

        private void DisplayCommError(String error)
        {
            MessageBox.Show(this, "Communication Error:\r\n\r\n" + error, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Writes the grid rows to the chosen text file through Export.ProcessExport.
        /// </summary>
        private void dataExportButton_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog saveDialog = new SaveFileDialog())
            {
                saveDialog.OverwritePrompt = true;
                saveDialog.RestoreDirectory = true;
                saveDialog.Title = "Data Export";
                saveDialog.Filter = "Text files (*.txt)|*.txt|All files (*.*)|*.*";
                if (saveDialog.ShowDialog() == DialogResult.OK)
                {
                    // Scraped grid data
                    List<String> datarows = GetDataRowsForExport();

                    // Now output the export file
                    Export.ProcessExport(saveDialog.FileName, datarows);
                }
            }
        }

        /// <summary>
        /// Joins each row's cells with "|" and writes empty text for null cells, so cells a, null
        /// and c give "a||c". The loop also visits the grid's new-row line; rows that
        /// Export.IsEmptyRow reports as empty are left out.
        /// </summary>
        private List<String> GetDataRowsForExport()
        {
            List<String> databaseRows = new List<String>();

            // Get the data in the grid so it can be exported as a straight text file
            // that uses the pipe character to delineate between fields.
            StringBuilder builder = new StringBuilder();
            foreach (DataGridViewRow row in dataGridView.Rows)
            {
                // Resetting Length reuses one builder for every row.
                builder.Length = 0;
                for (int i = 0; i < dataGridView.Columns.Count; i++)
                {
                    if (row.Cells[i].Value != null) builder.Append(row.Cells[i].Value.ToString());
                    else  builder.Append("");
                    if ((i + 1) != dataGridView.Columns.Count) builder.Append("|");
                }

                String rowData = builder.ToString();
                if (!Export.IsEmptyRow(rowData)) databaseRows.Add(rowData);
            }

            return databaseRows;
        }

        /// <summary>
        /// Appends the rows read by Import.ProcessImport to whatever the grid already holds,
        /// splitting each on "|". DataRecordCountHasChanged then clears dataIsDirty, so a later
        /// upload does not warn about imported rows.
        /// </summary>
        private void dataImportButton_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog openDialog = new OpenFileDialog())
            {
                openDialog.Multiselect = false;
                openDialog.RestoreDirectory = true;
                openDialog.Title = "Data Import";
                openDialog.Filter = "Text files (*.txt)|*.txt|All files (*.*)|*.*";

                if (openDialog.ShowDialog() == DialogResult.OK)
                {
                    List<String> databaseRows = Import.ProcessImport(openDialog.FileName);

                    foreach (String s in databaseRows)
                    {
                        String[] tokens = s.Split('|');
                        dataGridView.Rows.Add(tokens);
                    }

                    DataRecordCountHasChanged();
                }
            }
        }

        /// <summary>
        /// Empties only the grid; the indicator's table is cleared by a later Download with no
        /// rows, as the message says. RowsRemoved updates the record count.
        /// </summary>
        private void dataClearButton_Click(object sender, EventArgs e)
        {
            dataGridView.Rows.Clear();
            MessageBox.Show(this, "The data has been cleared.\r\n\r\nTo clear the data in the indicator for this table,\r\npress Download while the data grid is empty.",
                Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// This and the toolbar handlers below forward to their menu items with PerformClick, so
        /// each toolbar action shares its menu item's code path.
        /// </summary>
        private void openToolStripButton_Click(object sender, EventArgs e)
        {
            fileOpenToolStripMenuItem.PerformClick();
        }

        private void saveToolStripButton_Click(object sender, EventArgs e)
        {
            fileSaveToolStripMenuItem.PerformClick();
        }

        private void printToolStripButton_Click(object sender, EventArgs e)
        {
            filePrintToolStripMenuItem.PerformClick();
        }

        private void downloadToolStripButton_Click(object sender, EventArgs e)
        {
            communicationsDownloadDatabaseSchemaToIndicatorToolStripMenuItem.PerformClick();
        }

        private void uploadToolStripButton_Click(object sender, EventArgs e)
        {
            communicationsUploadDatabaseSchemaFromIndicatorToolStripMenuItem.PerformClick();
        }

        private void optionsToolStripButton_Click(object sender, EventArgs e)
        {
            toolsOptionsToolStripMenuItem.PerformClick();
        }

        private void aboutToolStripButton_Click(object sender, EventArgs e)
        {
            helpAboutToolStripMenuItem.PerformClick();
        }

        private void helpToolStripButton_Click(object sender, EventArgs e)
        {
            helpContentsToolStripMenuItem.PerformClick();
        }

        /// <summary>
        /// Rows.Count above 1 means at least one real row besides the new-row line, so creating
        /// that line alone does not mark the data dirty.
        /// </summary>
        private void dataGridView_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            if (dataGridView.Rows.Count > 1)
            {
                dataIsDirty = true;
            }

            UpdateDataRecordCount();
        }

        private void dataGridView_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            DataRecordCountHasChanged();
        }

        private void dataGridView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            dataIsDirty = true; // The user manualy changed the content of a cell
        }

        /// <summary>
        /// Subtracts the new-row line: 4 grid rows show "Table Data (3 Records)", and a grid with
        /// no rows shows 0.
        /// </summary>
        private void UpdateDataRecordCount()
        {
            Int32 records = 0;
            if (dataGridView.Rows.Count > 0) records = dataGridView.Rows.Count - 1;
            dataLabel.Text = String.Format("Table Data ({0} Records)", records.ToString());
        }
    }
}
