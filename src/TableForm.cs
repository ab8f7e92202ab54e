/*
 * Asks for a table's name, its row count (1 to 1,000,000, starting at 100) and its location, and
 * stores them in a DatabaseSchema. The one-argument constructor fills the location list and makes
 * a new schema. The two-argument constructor runs that one, then swaps in the given schema and
 * loads its values into the controls. On OK with a non-blank name, the values are written into the
 * schema and the dialog closes. Cancel leaves the schema as it was, and Schema returns the same
 * object either way.
 */
using System;
using System.Windows.Forms;

namespace ProactionDB
{
    /// <summary>
    /// Asks a table's name, rows and location. The memory card slots are offered only when the
    /// indicator has them.
    /// </summary>
    public class TableForm : Form
    {
        private DatabaseSchema schema;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label nameLabel;
        private System.Windows.Forms.TextBox nameTextBox;
        private System.Windows.Forms.Label rowsLabel;
        private System.Windows.Forms.NumericUpDown rowsNumericUpDown;
        private System.Windows.Forms.Label locationLabel;
        private System.Windows.Forms.ComboBox locationComboBox;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.nameLabel = new System.Windows.Forms.Label();
            this.nameTextBox = new System.Windows.Forms.TextBox();
            this.rowsLabel = new System.Windows.Forms.Label();
            this.rowsNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.locationLabel = new System.Windows.Forms.Label();
            this.locationComboBox = new System.Windows.Forms.ComboBox();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.rowsNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // nameLabel
            // 
            this.nameLabel.AutoSize = true;
            this.nameLabel.Location = new System.Drawing.Point(12, 15);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.Size = new System.Drawing.Size(38, 13);
            this.nameLabel.TabIndex = 0;
            this.nameLabel.Text = "Name:";
            // 
            // nameTextBox
            // 
            this.nameTextBox.Location = new System.Drawing.Point(80, 12);
            this.nameTextBox.Name = "nameTextBox";
            this.nameTextBox.Size = new System.Drawing.Size(160, 20);
            this.nameTextBox.TabIndex = 1;
            // 
            // rowsLabel
            // 
            this.rowsLabel.AutoSize = true;
            this.rowsLabel.Location = new System.Drawing.Point(12, 41);
            this.rowsLabel.Name = "rowsLabel";
            this.rowsLabel.Size = new System.Drawing.Size(37, 13);
            this.rowsLabel.TabIndex = 2;
            this.rowsLabel.Text = "Rows:";
            // 
            // rowsNumericUpDown
            // 
            this.rowsNumericUpDown.Location = new System.Drawing.Point(80, 38);
            this.rowsNumericUpDown.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.rowsNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.rowsNumericUpDown.Name = "rowsNumericUpDown";
            this.rowsNumericUpDown.Size = new System.Drawing.Size(100, 20);
            this.rowsNumericUpDown.TabIndex = 3;
            this.rowsNumericUpDown.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // locationLabel
            // 
            this.locationLabel.AutoSize = true;
            this.locationLabel.Location = new System.Drawing.Point(12, 67);
            this.locationLabel.Name = "locationLabel";
            this.locationLabel.Size = new System.Drawing.Size(51, 13);
            this.locationLabel.TabIndex = 4;
            this.locationLabel.Text = "Location:";
            // 
            // locationComboBox
            // 
            this.locationComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.locationComboBox.FormattingEnabled = true;
            this.locationComboBox.Location = new System.Drawing.Point(80, 64);
            this.locationComboBox.Name = "locationComboBox";
            this.locationComboBox.Size = new System.Drawing.Size(160, 21);
            this.locationComboBox.TabIndex = 5;
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(84, 100);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 6;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(165, 100);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 7;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // TableForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(254, 135);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.locationComboBox);
            this.Controls.Add(this.locationLabel);
            this.Controls.Add(this.rowsNumericUpDown);
            this.Controls.Add(this.rowsLabel);
            this.Controls.Add(this.nameTextBox);
            this.Controls.Add(this.nameLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TableForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Table";
            ((System.ComponentModel.ISupportInitialize)(this.rowsNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public TableForm(Boolean hasMemoryCardSlots)
        {
            InitializeComponent();

            schema = new DatabaseSchema();
            locationComboBox.Items.Add("On-Board Memory");
            if (hasMemoryCardSlots)
            {
                locationComboBox.Items.Add("Slot 1 Memory Card");
                locationComboBox.Items.Add("Slot 2 Memory Card");
            }
            locationComboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// Edits the given schema in place on OK; its fields are kept.
        /// </summary>
        public TableForm(Boolean hasMemoryCardSlots, DatabaseSchema schema) : this(hasMemoryCardSlots)
        {
            this.schema = schema;
            nameTextBox.Text = schema.Name;
            // The control throws for a value below its Minimum of 1, so a schema with 0 rows opens
            // showing 1.
            rowsNumericUpDown.Value = Math.Max(schema.Rows, 1);
            // A location that is not in the list, such as a card slot when the dialog was built
            // without slots, leaves On-Board Memory selected.
            if (locationComboBox.Items.Contains(schema.Location)) locationComboBox.SelectedItem = schema.Location;
        }

        public DatabaseSchema Schema
        {
            get { return schema; }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            if (nameTextBox.Text.Trim().Length == 0)
            {
                MessageBox.Show(this, "Please enter a table name.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // The name is stored as typed; only the blank check trims it.
            schema.Name = nameTextBox.Text;
            schema.Rows = (Int32)rowsNumericUpDown.Value;
            schema.Location = (String)locationComboBox.SelectedItem;
            // Setting DialogResult closes the modal dialog, which is why the early return above
            // keeps it open.
            DialogResult = DialogResult.OK;
        }
    }
}
