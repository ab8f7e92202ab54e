namespace ProactionDB
{
    partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.mainMenuStrip = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fileOpenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fileCloseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.fileSaveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fileSaveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.filePrintSetupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.filePrintPreviewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.filePrintToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.fileShowDownloadCommandsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.fileExitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.communicationsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.communicationsDownloadDatabaseSchemaToIndicatorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.communicationsUploadDatabaseSchemaFromIndicatorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsOptionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.toolsScheduleDatabaseExportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.toolsMonitorModeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.pCEEditorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pCESimulatorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolbarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewStatusbarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpContentsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.helpAboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mainToolStrip = new System.Windows.Forms.ToolStrip();
            this.openToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.saveToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.printToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.uploadToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.downloadToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.optionsToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.aboutToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.helpToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.mainStatusStrip = new System.Windows.Forms.StatusStrip();
            this.tablesLabel = new System.Windows.Forms.Label();
            this.tablesListView = new System.Windows.Forms.ListView();
            this.tableIndexColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.tableNameColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.tableRowsColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.tableSizeColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.tableLocationColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.tableAddButton = new System.Windows.Forms.Button();
            this.tableEditButton = new System.Windows.Forms.Button();
            this.tableDeleteButton = new System.Windows.Forms.Button();
            this.fieldDeleteButton = new System.Windows.Forms.Button();
            this.fieldEditButton = new System.Windows.Forms.Button();
            this.fieldAddButton = new System.Windows.Forms.Button();
            this.fieldsListView = new System.Windows.Forms.ListView();
            this.fieldIndexColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.fieldNameColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.fieldDataTypeColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.fieldSizeColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.fieldsLabel = new System.Windows.Forms.Label();
            this.dataLabel = new System.Windows.Forms.Label();
            this.dataGridView = new System.Windows.Forms.DataGridView();
            this.dataDownloadButton = new System.Windows.Forms.Button();
            this.dataUploadButton = new System.Windows.Forms.Button();
            this.dataExportButton = new System.Windows.Forms.Button();
            this.dataImportButton = new System.Windows.Forms.Button();
            this.dataClearButton = new System.Windows.Forms.Button();
            this.mainMenuStrip.SuspendLayout();
            this.mainToolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // mainMenuStrip
            // 
            this.mainMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.communicationsToolStripMenuItem,
            this.toolsToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.mainMenuStrip.Location = new System.Drawing.Point(0, 0);
            this.mainMenuStrip.Name = "mainMenuStrip";
            this.mainMenuStrip.Size = new System.Drawing.Size(592, 24);
            this.mainMenuStrip.TabIndex = 0;
            this.mainMenuStrip.Text = "Main Menu Strip";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileOpenToolStripMenuItem,
            this.fileCloseToolStripMenuItem,
            this.toolStripSeparator1,
            this.fileSaveToolStripMenuItem,
            this.fileSaveAsToolStripMenuItem,
            this.toolStripSeparator2,
            this.filePrintSetupToolStripMenuItem,
            this.filePrintPreviewToolStripMenuItem,
            this.filePrintToolStripMenuItem,
            this.toolStripSeparator3,
            this.fileShowDownloadCommandsToolStripMenuItem,
            this.toolStripSeparator4,
            this.fileExitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(35, 20);
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // fileOpenToolStripMenuItem
            // 
            this.fileOpenToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("fileOpenToolStripMenuItem.Image")));
            this.fileOpenToolStripMenuItem.Name = "fileOpenToolStripMenuItem";
            this.fileOpenToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.fileOpenToolStripMenuItem.Size = new System.Drawing.Size(228, 22);
            this.fileOpenToolStripMenuItem.Text = "&Open...";
            this.fileOpenToolStripMenuItem.Click += new System.EventHandler(this.fileOpenToolStripMenuItem_Click);
            // 
            // fileCloseToolStripMenuItem
            // 
            this.fileCloseToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("fileCloseToolStripMenuItem.Image")));
            this.fileCloseToolStripMenuItem.Name = "fileCloseToolStripMenuItem";
            this.fileCloseToolStripMenuItem.Size = new System.Drawing.Size(228, 22);
            this.fileCloseToolStripMenuItem.Text = "&Close";
            this.fileCloseToolStripMenuItem.Click += new System.EventHandler(this.fileCloseToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(225, 6);
            // 
            // fileSaveToolStripMenuItem
            // 
            this.fileSaveToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("fileSaveToolStripMenuItem.Image")));
            this.fileSaveToolStripMenuItem.Name = "fileSaveToolStripMenuItem";
            this.fileSaveToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.fileSaveToolStripMenuItem.Size = new System.Drawing.Size(228, 22);
            this.fileSaveToolStripMenuItem.Text = "&Save";
            this.fileSaveToolStripMenuItem.Click += new System.EventHandler(this.fileSaveToolStripMenuItem_Click);
            // 
            // fileSaveAsToolStripMenuItem
            // 
            this.fileSaveAsToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("fileSaveAsToolStripMenuItem.Image")));
            this.fileSaveAsToolStripMenuItem.Name = "fileSaveAsToolStripMenuItem";
            this.fileSaveAsToolStripMenuItem.Size = new System.Drawing.Size(228, 22);
            this.fileSaveAsToolStripMenuItem.Text = "Save &As...";
            this.fileSaveAsToolStripMenuItem.Click += new System.EventHandler(this.fileSaveAsToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(225, 6);
            // 
            // filePrintSetupToolStripMenuItem
            // 
            this.filePrintSetupToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("filePrintSetupToolStripMenuItem.Image")));
            this.filePrintSetupToolStripMenuItem.Name = "filePrintSetupToolStripMenuItem";
            this.filePrintSetupToolStripMenuItem.Size = new System.Drawing.Size(228, 22);
            this.filePrintSetupToolStripMenuItem.Text = "Print Setup...";
            this.filePrintSetupToolStripMenuItem.Click += new System.EventHandler(this.filePrintSetupToolStripMenuItem_Click);
            // 
            // filePrintPreviewToolStripMenuItem
            // 
            this.filePrintPreviewToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("filePrintPreviewToolStripMenuItem.Image")));
            this.filePrintPreviewToolStripMenuItem.Name = "filePrintPreviewToolStripMenuItem";
            this.filePrintPreviewToolStripMenuItem.Size = new System.Drawing.Size(228, 22);
            this.filePrintPreviewToolStripMenuItem.Text = "Print Pre&view";
            this.filePrintPreviewToolStripMenuItem.Click += new System.EventHandler(this.filePrintPreviewToolStripMenuItem_Click);
            // 
            // filePrintToolStripMenuItem
            // 
            this.filePrintToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("filePrintToolStripMenuItem.Image")));
            this.filePrintToolStripMenuItem.Name = "filePrintToolStripMenuItem";
            this.filePrintToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P)));
            this.filePrintToolStripMenuItem.Size = new System.Drawing.Size(228, 22);
            this.filePrintToolStripMenuItem.Text = "&Print";
            this.filePrintToolStripMenuItem.Click += new System.EventHandler(this.filePrintToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(225, 6);
            // 
            // fileShowDownloadCommandsToolStripMenuItem
            // 
            this.fileShowDownloadCommandsToolStripMenuItem.Name = "fileShowDownloadCommandsToolStripMenuItem";
            this.fileShowDownloadCommandsToolStripMenuItem.Size = new System.Drawing.Size(228, 22);
            this.fileShowDownloadCommandsToolStripMenuItem.Text = "Show &Download Commands...";
            this.fileShowDownloadCommandsToolStripMenuItem.Click += new System.EventHandler(this.fileShowDownloadCommandsToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(225, 6);
            // 
            // fileExitToolStripMenuItem
            // 
            this.fileExitToolStripMenuItem.Name = "fileExitToolStripMenuItem";
            this.fileExitToolStripMenuItem.Size = new System.Drawing.Size(228, 22);
            this.fileExitToolStripMenuItem.Text = "E&xit";
            this.fileExitToolStripMenuItem.Click += new System.EventHandler(this.fileExitToolStripMenuItem_Click);
            // 
            // communicationsToolStripMenuItem
            // 
            this.communicationsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.communicationsDownloadDatabaseSchemaToIndicatorToolStripMenuItem,
            this.communicationsUploadDatabaseSchemaFromIndicatorToolStripMenuItem});
            this.communicationsToolStripMenuItem.Name = "communicationsToolStripMenuItem";
            this.communicationsToolStripMenuItem.Size = new System.Drawing.Size(96, 20);
            this.communicationsToolStripMenuItem.Text = "&Communications";
            // 
            // communicationsDownloadDatabaseSchemaToIndicatorToolStripMenuItem
            // 
            this.communicationsDownloadDatabaseSchemaToIndicatorToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("communicationsDownloadDatabaseSchemaToIndicatorToolStripMenuItem.Image")));
            this.communicationsDownloadDatabaseSchemaToIndicatorToolStripMenuItem.Name = "communicationsDownloadDatabaseSchemaToIndicatorToolStripMenuItem";
            this.communicationsDownloadDatabaseSchemaToIndicatorToolStripMenuItem.Size = new System.Drawing.Size(292, 22);
            this.communicationsDownloadDatabaseSchemaToIndicatorToolStripMenuItem.Text = "&Download Database Schema to Indicator...";
            this.communicationsDownloadDatabaseSchemaToIndicatorToolStripMenuItem.Click += new System.EventHandler(this.communicationsDownloadDatabaseSchemaToIndicatorToolStripMenuItem_Click);
            // 
            // communicationsUploadDatabaseSchemaFromIndicatorToolStripMenuItem
            // 
            this.communicationsUploadDatabaseSchemaFromIndicatorToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("communicationsUploadDatabaseSchemaFromIndicatorToolStripMenuItem.Image")));
            this.communicationsUploadDatabaseSchemaFromIndicatorToolStripMenuItem.Name = "communicationsUploadDatabaseSchemaFromIndicatorToolStripMenuItem";
            this.communicationsUploadDatabaseSchemaFromIndicatorToolStripMenuItem.Size = new System.Drawing.Size(292, 22);
            this.communicationsUploadDatabaseSchemaFromIndicatorToolStripMenuItem.Text = "&Upload Database Schema from Indicator...";
            this.communicationsUploadDatabaseSchemaFromIndicatorToolStripMenuItem.Click += new System.EventHandler(this.communicationsUploadDatabaseSchemaFromIndicatorToolStripMenuItem_Click);
            // 
            // toolsToolStripMenuItem
            // 
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolsOptionsToolStripMenuItem,
            this.toolStripSeparator10,
            this.toolsScheduleDatabaseExportToolStripMenuItem,
            this.toolStripSeparator11,
            this.toolsMonitorModeToolStripMenuItem,
            this.toolStripSeparator12,
            this.pCEEditorToolStripMenuItem,
            this.pCESimulatorToolStripMenuItem});
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            this.toolsToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.toolsToolStripMenuItem.Text = "&Tools";
            // 
            // toolsOptionsToolStripMenuItem
            // 
            this.toolsOptionsToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("toolsOptionsToolStripMenuItem.Image")));
            this.toolsOptionsToolStripMenuItem.Name = "toolsOptionsToolStripMenuItem";
            this.toolsOptionsToolStripMenuItem.Size = new System.Drawing.Size(224, 22);
            this.toolsOptionsToolStripMenuItem.Text = "&Options...";
            this.toolsOptionsToolStripMenuItem.Click += new System.EventHandler(this.toolsOptionsToolStripMenuItem_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(221, 6);
            // 
            // toolsScheduleDatabaseExportToolStripMenuItem
            // 
            this.toolsScheduleDatabaseExportToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("toolsScheduleDatabaseExportToolStripMenuItem.Image")));
            this.toolsScheduleDatabaseExportToolStripMenuItem.Name = "toolsScheduleDatabaseExportToolStripMenuItem";
            this.toolsScheduleDatabaseExportToolStripMenuItem.Size = new System.Drawing.Size(224, 22);
            this.toolsScheduleDatabaseExportToolStripMenuItem.Text = "&Schedule Database Export...";
            this.toolsScheduleDatabaseExportToolStripMenuItem.Click += new System.EventHandler(this.toolsScheduleDatabaseExportToolStripMenuItem_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(221, 6);
            // 
            // toolsMonitorModeToolStripMenuItem
            // 
            this.toolsMonitorModeToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("toolsMonitorModeToolStripMenuItem.Image")));
            this.toolsMonitorModeToolStripMenuItem.Name = "toolsMonitorModeToolStripMenuItem";
            this.toolsMonitorModeToolStripMenuItem.Size = new System.Drawing.Size(224, 22);
            this.toolsMonitorModeToolStripMenuItem.Text = "&Monitor Mode...";
            this.toolsMonitorModeToolStripMenuItem.Click += new System.EventHandler(this.toolsMonitorModeToolStripMenuItem_Click);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            this.toolStripSeparator12.Size = new System.Drawing.Size(221, 6);
            // 
            // pCEEditorToolStripMenuItem
            // 
            this.pCEEditorToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("pCEEditorToolStripMenuItem.Image")));
            this.pCEEditorToolStripMenuItem.Name = "pCEEditorToolStripMenuItem";
            this.pCEEditorToolStripMenuItem.Size = new System.Drawing.Size(224, 22);
            this.pCEEditorToolStripMenuItem.Text = "&PCE Editor...";
            this.pCEEditorToolStripMenuItem.Click += new System.EventHandler(this.pCEEditorToolStripMenuItem_Click);
            // 
            // pCESimulatorToolStripMenuItem
            // 
            this.pCESimulatorToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("pCESimulatorToolStripMenuItem.Image")));
            this.pCESimulatorToolStripMenuItem.Name = "pCESimulatorToolStripMenuItem";
            this.pCESimulatorToolStripMenuItem.Size = new System.Drawing.Size(224, 22);
            this.pCESimulatorToolStripMenuItem.Text = "PCE Sim&ulator...";
            this.pCESimulatorToolStripMenuItem.Click += new System.EventHandler(this.pCESimulatorToolStripMenuItem_Click);
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.viewToolbarToolStripMenuItem,
            this.viewStatusbarToolStripMenuItem});
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Size = new System.Drawing.Size(41, 20);
            this.viewToolStripMenuItem.Text = "&View";
            // 
            // viewToolbarToolStripMenuItem
            // 
            this.viewToolbarToolStripMenuItem.Name = "viewToolbarToolStripMenuItem";
            this.viewToolbarToolStripMenuItem.Size = new System.Drawing.Size(135, 22);
            this.viewToolbarToolStripMenuItem.Text = "&Tool Bar";
            this.viewToolbarToolStripMenuItem.Click += new System.EventHandler(this.viewToolbarToolStripMenuItem_Click);
            // 
            // viewStatusbarToolStripMenuItem
            // 
            this.viewStatusbarToolStripMenuItem.Name = "viewStatusbarToolStripMenuItem";
            this.viewStatusbarToolStripMenuItem.Size = new System.Drawing.Size(135, 22);
            this.viewStatusbarToolStripMenuItem.Text = "&Status Bar";
            this.viewStatusbarToolStripMenuItem.Click += new System.EventHandler(this.viewStatusbarToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.helpContentsToolStripMenuItem,
            this.toolStripSeparator5,
            this.helpAboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(40, 20);
            this.helpToolStripMenuItem.Text = "&Help";
            // 
            // helpContentsToolStripMenuItem
            // 
            this.helpContentsToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("helpContentsToolStripMenuItem.Image")));
            this.helpContentsToolStripMenuItem.Name = "helpContentsToolStripMenuItem";
            this.helpContentsToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.helpContentsToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.helpContentsToolStripMenuItem.Text = "&Contents...";
            this.helpContentsToolStripMenuItem.Click += new System.EventHandler(this.helpContentsToolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(157, 6);
            // 
            // helpAboutToolStripMenuItem
            // 
            this.helpAboutToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("helpAboutToolStripMenuItem.Image")));
            this.helpAboutToolStripMenuItem.Name = "helpAboutToolStripMenuItem";
            this.helpAboutToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.helpAboutToolStripMenuItem.Text = "&About...";
            this.helpAboutToolStripMenuItem.Click += new System.EventHandler(this.helpAboutToolStripMenuItem_Click);
            // 
            // mainToolStrip
            // 
            this.mainToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripButton,
            this.saveToolStripButton,
            this.toolStripSeparator6,
            this.printToolStripButton,
            this.toolStripSeparator7,
            this.uploadToolStripButton,
            this.downloadToolStripButton,
            this.toolStripSeparator8,
            this.optionsToolStripButton,
            this.toolStripSeparator9,
            this.aboutToolStripButton,
            this.helpToolStripButton});
            this.mainToolStrip.Location = new System.Drawing.Point(0, 24);
            this.mainToolStrip.Name = "mainToolStrip";
            this.mainToolStrip.Size = new System.Drawing.Size(592, 25);
            this.mainToolStrip.TabIndex = 1;
            this.mainToolStrip.Text = "Main Tool Strip";
            // 
            // openToolStripButton
            // 
            this.openToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.openToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("openToolStripButton.Image")));
            this.openToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.openToolStripButton.Name = "openToolStripButton";
            this.openToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.openToolStripButton.Text = "toolStripButton1";
            this.openToolStripButton.ToolTipText = "Open a Database Configuration file";
            this.openToolStripButton.Click += new System.EventHandler(this.openToolStripButton_Click);
            // 
            // saveToolStripButton
            // 
            this.saveToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.saveToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("saveToolStripButton.Image")));
            this.saveToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.saveToolStripButton.Name = "saveToolStripButton";
            this.saveToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.saveToolStripButton.Text = "toolStripButton1";
            this.saveToolStripButton.ToolTipText = "Save the current Database Configuration file";
            this.saveToolStripButton.Click += new System.EventHandler(this.saveToolStripButton_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 25);
            // 
            // printToolStripButton
            // 
            this.printToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.printToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("printToolStripButton.Image")));
            this.printToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.printToolStripButton.Name = "printToolStripButton";
            this.printToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.printToolStripButton.Text = "toolStripButton1";
            this.printToolStripButton.ToolTipText = "Print the current Database Configuration file";
            this.printToolStripButton.Click += new System.EventHandler(this.printToolStripButton_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(6, 25);
            // 
            // uploadToolStripButton
            // 
            this.uploadToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.uploadToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("uploadToolStripButton.Image")));
            this.uploadToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.uploadToolStripButton.Name = "uploadToolStripButton";
            this.uploadToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.uploadToolStripButton.Text = "toolStripButton1";
            this.uploadToolStripButton.ToolTipText = "Download the Database Configuration to the Indicator";
            this.uploadToolStripButton.Click += new System.EventHandler(this.downloadToolStripButton_Click);
            // 
            // downloadToolStripButton
            // 
            this.downloadToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.downloadToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("downloadToolStripButton.Image")));
            this.downloadToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.downloadToolStripButton.Name = "downloadToolStripButton";
            this.downloadToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.downloadToolStripButton.Text = "toolStripButton1";
            this.downloadToolStripButton.ToolTipText = "Upload the Database Configuration from the Indicator";
            this.downloadToolStripButton.Click += new System.EventHandler(this.uploadToolStripButton_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(6, 25);
            // 
            // optionsToolStripButton
            // 
            this.optionsToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.optionsToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("optionsToolStripButton.Image")));
            this.optionsToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.optionsToolStripButton.Name = "optionsToolStripButton";
            this.optionsToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.optionsToolStripButton.Text = "toolStripButton1";
            this.optionsToolStripButton.ToolTipText = "Options";
            this.optionsToolStripButton.Click += new System.EventHandler(this.optionsToolStripButton_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(6, 25);
            // 
            // aboutToolStripButton
            // 
            this.aboutToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.aboutToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("aboutToolStripButton.Image")));
            this.aboutToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.aboutToolStripButton.Name = "aboutToolStripButton";
            this.aboutToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.aboutToolStripButton.Text = "toolStripButton1";
            this.aboutToolStripButton.ToolTipText = "About PCE Database Editor";
            this.aboutToolStripButton.Click += new System.EventHandler(this.aboutToolStripButton_Click);
            // 
            // helpToolStripButton
            // 
            this.helpToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.helpToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("helpToolStripButton.Image")));
            this.helpToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.helpToolStripButton.Name = "helpToolStripButton";
            this.helpToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.helpToolStripButton.Text = "toolStripButton1";
            this.helpToolStripButton.ToolTipText = "Help";
            this.helpToolStripButton.Click += new System.EventHandler(this.helpToolStripButton_Click);
            // 
            // mainStatusStrip
            // 
            this.mainStatusStrip.Location = new System.Drawing.Point(0, 444);
            this.mainStatusStrip.Name = "mainStatusStrip";
            this.mainStatusStrip.Size = new System.Drawing.Size(592, 22);
            this.mainStatusStrip.TabIndex = 18;
            this.mainStatusStrip.Text = "Main Status Strip";
            // 
            // tablesLabel
            // 
            this.tablesLabel.AutoSize = true;
            this.tablesLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tablesLabel.Location = new System.Drawing.Point(13, 53);
            this.tablesLabel.Name = "tablesLabel";
            this.tablesLabel.Size = new System.Drawing.Size(88, 13);
            this.tablesLabel.TabIndex = 2;
            this.tablesLabel.Text = "Database Tables";
            // 
            // tablesListView
            // 
            this.tablesListView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tablesListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.tableIndexColumnHeader,
            this.tableNameColumnHeader,
            this.tableRowsColumnHeader,
            this.tableSizeColumnHeader,
            this.tableLocationColumnHeader});
            this.tablesListView.FullRowSelect = true;
            this.tablesListView.HideSelection = false;
            this.tablesListView.Location = new System.Drawing.Point(13, 70);
            this.tablesListView.MultiSelect = false;
            this.tablesListView.Name = "tablesListView";
            this.tablesListView.Size = new System.Drawing.Size(486, 97);
            this.tablesListView.TabIndex = 3;
            this.tablesListView.UseCompatibleStateImageBehavior = false;
            this.tablesListView.View = System.Windows.Forms.View.Details;
            this.tablesListView.SelectedIndexChanged += new System.EventHandler(this.tablesListView_SelectedIndexChanged);
            this.tablesListView.DoubleClick += new System.EventHandler(this.tablesListView_DoubleClick);
            // 
            // tableIndexColumnHeader
            // 
            this.tableIndexColumnHeader.Text = "Index";
            // 
            // tableNameColumnHeader
            // 
            this.tableNameColumnHeader.Text = "Name";
            // 
            // tableRowsColumnHeader
            // 
            this.tableRowsColumnHeader.Text = "Rows";
            // 
            // tableSizeColumnHeader
            // 
            this.tableSizeColumnHeader.Text = "Size (bytes)";
            this.tableSizeColumnHeader.Width = 75;
            // 
            // tableLocationColumnHeader
            // 
            this.tableLocationColumnHeader.Text = "Location";
            this.tableLocationColumnHeader.Width = 120;
            // 
            // tableAddButton
            // 
            this.tableAddButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tableAddButton.Location = new System.Drawing.Point(505, 70);
            this.tableAddButton.Name = "tableAddButton";
            this.tableAddButton.Size = new System.Drawing.Size(75, 23);
            this.tableAddButton.TabIndex = 4;
            this.tableAddButton.Text = "Add";
            this.tableAddButton.UseVisualStyleBackColor = true;
            this.tableAddButton.Click += new System.EventHandler(this.tableAddButton_Click);
            // 
            // tableEditButton
            // 
            this.tableEditButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tableEditButton.Location = new System.Drawing.Point(505, 99);
            this.tableEditButton.Name = "tableEditButton";
            this.tableEditButton.Size = new System.Drawing.Size(75, 23);
            this.tableEditButton.TabIndex = 5;
            this.tableEditButton.Text = "Edit";
            this.tableEditButton.UseVisualStyleBackColor = true;
            this.tableEditButton.Click += new System.EventHandler(this.tableEditButton_Click);
            // 
            // tableDeleteButton
            // 
            this.tableDeleteButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tableDeleteButton.Location = new System.Drawing.Point(505, 128);
            this.tableDeleteButton.Name = "tableDeleteButton";
            this.tableDeleteButton.Size = new System.Drawing.Size(75, 23);
            this.tableDeleteButton.TabIndex = 6;
            this.tableDeleteButton.Text = "Delete";
            this.tableDeleteButton.UseVisualStyleBackColor = true;
            this.tableDeleteButton.Click += new System.EventHandler(this.tableDeleteButton_Click);
            // 
            // fieldDeleteButton
            // 
            this.fieldDeleteButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.fieldDeleteButton.Location = new System.Drawing.Point(505, 244);
            this.fieldDeleteButton.Name = "fieldDeleteButton";
            this.fieldDeleteButton.Size = new System.Drawing.Size(75, 23);
            this.fieldDeleteButton.TabIndex = 11;
            this.fieldDeleteButton.Text = "Delete";
            this.fieldDeleteButton.UseVisualStyleBackColor = true;
            this.fieldDeleteButton.Click += new System.EventHandler(this.fieldDeleteButton_Click);
            // 
            // fieldEditButton
            // 
            this.fieldEditButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.fieldEditButton.Location = new System.Drawing.Point(505, 215);
            this.fieldEditButton.Name = "fieldEditButton";
            this.fieldEditButton.Size = new System.Drawing.Size(75, 23);
            this.fieldEditButton.TabIndex = 10;
            this.fieldEditButton.Text = "Edit";
            this.fieldEditButton.UseVisualStyleBackColor = true;
            this.fieldEditButton.Click += new System.EventHandler(this.fieldEditButton_Click);
            // 
            // fieldAddButton
            // 
            this.fieldAddButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.fieldAddButton.Location = new System.Drawing.Point(505, 186);
            this.fieldAddButton.Name = "fieldAddButton";
            this.fieldAddButton.Size = new System.Drawing.Size(75, 23);
            this.fieldAddButton.TabIndex = 9;
            this.fieldAddButton.Text = "Add";
            this.fieldAddButton.UseVisualStyleBackColor = true;
            this.fieldAddButton.Click += new System.EventHandler(this.fieldAddButton_Click);
            // 
            // fieldsListView
            // 
            this.fieldsListView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.fieldsListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.fieldIndexColumnHeader,
            this.fieldNameColumnHeader,
            this.fieldDataTypeColumnHeader,
            this.fieldSizeColumnHeader});
            this.fieldsListView.FullRowSelect = true;
            this.fieldsListView.HideSelection = false;
            this.fieldsListView.Location = new System.Drawing.Point(12, 186);
            this.fieldsListView.MultiSelect = false;
            this.fieldsListView.Name = "fieldsListView";
            this.fieldsListView.Size = new System.Drawing.Size(486, 97);
            this.fieldsListView.TabIndex = 8;
            this.fieldsListView.UseCompatibleStateImageBehavior = false;
            this.fieldsListView.View = System.Windows.Forms.View.Details;
            this.fieldsListView.DoubleClick += new System.EventHandler(this.fieldsListView_DoubleClick);
            // 
            // fieldIndexColumnHeader
            // 
            this.fieldIndexColumnHeader.Text = "Index";
            // 
            // fieldNameColumnHeader
            // 
            this.fieldNameColumnHeader.Text = "Name";
            // 
            // fieldDataTypeColumnHeader
            // 
            this.fieldDataTypeColumnHeader.Text = "Data Type";
            this.fieldDataTypeColumnHeader.Width = 100;
            // 
            // fieldSizeColumnHeader
            // 
            this.fieldSizeColumnHeader.Text = "Size (bytes)";
            this.fieldSizeColumnHeader.Width = 75;
            // 
            // fieldsLabel
            // 
            this.fieldsLabel.AutoSize = true;
            this.fieldsLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fieldsLabel.Location = new System.Drawing.Point(10, 170);
            this.fieldsLabel.Name = "fieldsLabel";
            this.fieldsLabel.Size = new System.Drawing.Size(64, 13);
            this.fieldsLabel.TabIndex = 7;
            this.fieldsLabel.Text = "Table Fields";
            // 
            // dataLabel
            // 
            this.dataLabel.AutoSize = true;
            this.dataLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dataLabel.Location = new System.Drawing.Point(9, 286);
            this.dataLabel.Name = "dataLabel";
            this.dataLabel.Size = new System.Drawing.Size(118, 13);
            this.dataLabel.TabIndex = 12;
            this.dataLabel.Text = "Table Data (0 Records)";
            // 
            // dataGridView
            // 
            this.dataGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.Location = new System.Drawing.Point(12, 302);
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.Size = new System.Drawing.Size(486, 139);
            this.dataGridView.TabIndex = 13;
            this.dataGridView.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dataGridView_RowsAdded);
            this.dataGridView.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellEndEdit);
            this.dataGridView.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.dataGridView_RowsRemoved);
            // 
            // dataDownloadButton
            // 
            this.dataDownloadButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dataDownloadButton.Location = new System.Drawing.Point(505, 302);
            this.dataDownloadButton.Name = "dataDownloadButton";
            this.dataDownloadButton.Size = new System.Drawing.Size(75, 23);
            this.dataDownloadButton.TabIndex = 14;
            this.dataDownloadButton.Text = "Download";
            this.dataDownloadButton.UseVisualStyleBackColor = true;
            this.dataDownloadButton.Click += new System.EventHandler(this.dataDownloadButton_Click);
            // 
            // dataUploadButton
            // 
            this.dataUploadButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dataUploadButton.Location = new System.Drawing.Point(505, 331);
            this.dataUploadButton.Name = "dataUploadButton";
            this.dataUploadButton.Size = new System.Drawing.Size(75, 23);
            this.dataUploadButton.TabIndex = 15;
            this.dataUploadButton.Text = "Upload";
            this.dataUploadButton.UseVisualStyleBackColor = true;
            this.dataUploadButton.Click += new System.EventHandler(this.dataUploadButton_Click);
            // 
            // dataExportButton
            // 
            this.dataExportButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dataExportButton.Location = new System.Drawing.Point(505, 360);
            this.dataExportButton.Name = "dataExportButton";
            this.dataExportButton.Size = new System.Drawing.Size(75, 23);
            this.dataExportButton.TabIndex = 16;
            this.dataExportButton.Text = "Export";
            this.dataExportButton.UseVisualStyleBackColor = true;
            this.dataExportButton.Click += new System.EventHandler(this.dataExportButton_Click);
            // 
            // dataImportButton
            // 
            this.dataImportButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dataImportButton.Location = new System.Drawing.Point(505, 389);
            this.dataImportButton.Name = "dataImportButton";
            this.dataImportButton.Size = new System.Drawing.Size(75, 23);
            this.dataImportButton.TabIndex = 17;
            this.dataImportButton.Text = "Import";
            this.dataImportButton.UseVisualStyleBackColor = true;
            this.dataImportButton.Click += new System.EventHandler(this.dataImportButton_Click);
            // 
            // dataClearButton
            // 
            this.dataClearButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dataClearButton.Location = new System.Drawing.Point(505, 418);
            this.dataClearButton.Name = "dataClearButton";
            this.dataClearButton.Size = new System.Drawing.Size(75, 23);
            this.dataClearButton.TabIndex = 19;
            this.dataClearButton.Text = "Clear Data";
            this.dataClearButton.UseVisualStyleBackColor = true;
            this.dataClearButton.Click += new System.EventHandler(this.dataClearButton_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(592, 466);
            this.Controls.Add(this.dataClearButton);
            this.Controls.Add(this.dataImportButton);
            this.Controls.Add(this.dataExportButton);
            this.Controls.Add(this.dataUploadButton);
            this.Controls.Add(this.dataDownloadButton);
            this.Controls.Add(this.dataGridView);
            this.Controls.Add(this.dataLabel);
            this.Controls.Add(this.fieldDeleteButton);
            this.Controls.Add(this.fieldEditButton);
            this.Controls.Add(this.fieldAddButton);
            this.Controls.Add(this.fieldsListView);
            this.Controls.Add(this.fieldsLabel);
            this.Controls.Add(this.tableDeleteButton);
            this.Controls.Add(this.tableEditButton);
            this.Controls.Add(this.tableAddButton);
            this.Controls.Add(this.tablesListView);
            this.Controls.Add(this.tablesLabel);
            this.Controls.Add(this.mainStatusStrip);
            this.Controls.Add(this.mainToolStrip);
            this.Controls.Add(this.mainMenuStrip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.mainMenuStrip;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ProAction DBE";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.mainMenuStrip.ResumeLayout(false);
            this.mainMenuStrip.PerformLayout();
            this.mainToolStrip.ResumeLayout(false);
            this.mainToolStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip mainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fileOpenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fileCloseToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem fileSaveToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fileSaveAsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem filePrintSetupToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem filePrintPreviewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem filePrintToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem fileExitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem communicationsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem communicationsDownloadDatabaseSchemaToIndicatorToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem communicationsUploadDatabaseSchemaFromIndicatorToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolsOptionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewToolbarToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewStatusbarToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpContentsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem helpAboutToolStripMenuItem;
        private System.Windows.Forms.ToolStrip mainToolStrip;
        private System.Windows.Forms.ToolStripButton openToolStripButton;
        private System.Windows.Forms.ToolStripButton saveToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripButton printToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripButton uploadToolStripButton;
        private System.Windows.Forms.ToolStripButton downloadToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripButton optionsToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripButton aboutToolStripButton;
        private System.Windows.Forms.ToolStripButton helpToolStripButton;
        private System.Windows.Forms.StatusStrip mainStatusStrip;
        private System.Windows.Forms.Label tablesLabel;
        private System.Windows.Forms.ListView tablesListView;
        private System.Windows.Forms.ColumnHeader tableIndexColumnHeader;
        private System.Windows.Forms.ColumnHeader tableNameColumnHeader;
        private System.Windows.Forms.ColumnHeader tableRowsColumnHeader;
        private System.Windows.Forms.ColumnHeader tableSizeColumnHeader;
        private System.Windows.Forms.ColumnHeader tableLocationColumnHeader;
        private System.Windows.Forms.Button tableAddButton;
        private System.Windows.Forms.Button tableEditButton;
        private System.Windows.Forms.Button tableDeleteButton;
        private System.Windows.Forms.Button fieldDeleteButton;
        private System.Windows.Forms.Button fieldEditButton;
        private System.Windows.Forms.Button fieldAddButton;
        private System.Windows.Forms.ListView fieldsListView;
        private System.Windows.Forms.ColumnHeader fieldIndexColumnHeader;
        private System.Windows.Forms.ColumnHeader fieldNameColumnHeader;
        private System.Windows.Forms.ColumnHeader fieldDataTypeColumnHeader;
        private System.Windows.Forms.ColumnHeader fieldSizeColumnHeader;
        private System.Windows.Forms.Label fieldsLabel;
        private System.Windows.Forms.Label dataLabel;
        private System.Windows.Forms.DataGridView dataGridView;
        private System.Windows.Forms.Button dataDownloadButton;
        private System.Windows.Forms.Button dataUploadButton;
        private System.Windows.Forms.Button dataExportButton;
        private System.Windows.Forms.Button dataImportButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem fileShowDownloadCommandsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolsMonitorModeToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripMenuItem toolsScheduleDatabaseExportToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.Button dataClearButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        private System.Windows.Forms.ToolStripMenuItem pCEEditorToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pCESimulatorToolStripMenuItem;
    }
}
