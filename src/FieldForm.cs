/*
 * Edits one field's name, type and length, and keeps a live label with the byte size of all tables
 * if the field took its current values. The constructor stores the field and subtracts the field's
 * old share (length times rows) from the given total. Choosing a type sets or unlocks the length,
 * and either change recomputes the label. OK writes the values back into the same object that the
 * Field property returns, so the caller's field changes only on OK.
 */
using System;
using System.Windows.Forms;

namespace ProactionDB
{
    /// <summary>
    /// Asks a field's name, type and length. Fixed types have fixed lengths; a string's length is
    /// chosen. The label shows the total size of all tables that the field would give.
    /// </summary>
    public class FieldForm : Form
    {
        /// <summary>
        /// Lengths in the order of the type list; 0 marks the string, whose length is chosen.
        /// </summary>
        private static readonly Int32[] fixedLengths = { 1, 2, 4, 4, 8, 0, 4 };

        /// <summary>
        /// The field passed in, changed only by okButton_Click; the new-field constructor passes a
        /// fresh DatabaseField.
        /// </summary>
        private DatabaseField editedField;
        private Int32 rows;
        /// <summary>
        /// The total with this field's old bytes removed, so adding the current length times rows
        /// gives the new total.
        /// </summary>
        private Int32 sizeWithoutField;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label nameLabel;
        private System.Windows.Forms.TextBox nameTextBox;
        private System.Windows.Forms.Label typeLabel;
        private System.Windows.Forms.ComboBox typeComboBox;
        private System.Windows.Forms.Label lengthLabel;
        private System.Windows.Forms.NumericUpDown lengthNumericUpDown;
        private System.Windows.Forms.Label totalSizeLabel;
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
            this.typeLabel = new System.Windows.Forms.Label();
            this.typeComboBox = new System.Windows.Forms.ComboBox();
            this.lengthLabel = new System.Windows.Forms.Label();
            this.lengthNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.totalSizeLabel = new System.Windows.Forms.Label();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.lengthNumericUpDown)).BeginInit();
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
            // typeLabel
            // 
            this.typeLabel.AutoSize = true;
            this.typeLabel.Location = new System.Drawing.Point(12, 41);
            this.typeLabel.Name = "typeLabel";
            this.typeLabel.Size = new System.Drawing.Size(34, 13);
            this.typeLabel.TabIndex = 2;
            this.typeLabel.Text = "Type:";
            // 
            // typeComboBox
            // 
            this.typeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.typeComboBox.FormattingEnabled = true;
            this.typeComboBox.Items.AddRange(new object[] {
            "byte",
            "short",
            "integer",
            "real",
            "double",
            "string",
            "datetime"});
            this.typeComboBox.Location = new System.Drawing.Point(80, 38);
            this.typeComboBox.Name = "typeComboBox";
            this.typeComboBox.Size = new System.Drawing.Size(160, 21);
            this.typeComboBox.TabIndex = 3;
            this.typeComboBox.SelectedIndexChanged += new System.EventHandler(this.typeComboBox_SelectedIndexChanged);
            // 
            // lengthLabel
            // 
            this.lengthLabel.AutoSize = true;
            this.lengthLabel.Location = new System.Drawing.Point(12, 67);
            this.lengthLabel.Name = "lengthLabel";
            this.lengthLabel.Size = new System.Drawing.Size(43, 13);
            this.lengthLabel.TabIndex = 4;
            this.lengthLabel.Text = "Length:";
            // 
            // lengthNumericUpDown
            // 
            this.lengthNumericUpDown.Location = new System.Drawing.Point(80, 64);
            this.lengthNumericUpDown.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.lengthNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.lengthNumericUpDown.Name = "lengthNumericUpDown";
            this.lengthNumericUpDown.Size = new System.Drawing.Size(100, 20);
            this.lengthNumericUpDown.TabIndex = 5;
            this.lengthNumericUpDown.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.lengthNumericUpDown.ValueChanged += new System.EventHandler(this.lengthNumericUpDown_ValueChanged);
            // 
            // totalSizeLabel
            // 
            this.totalSizeLabel.AutoSize = true;
            this.totalSizeLabel.Location = new System.Drawing.Point(12, 93);
            this.totalSizeLabel.Name = "totalSizeLabel";
            this.totalSizeLabel.Size = new System.Drawing.Size(60, 13);
            this.totalSizeLabel.TabIndex = 6;
            this.totalSizeLabel.Text = "Total Size:";
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(84, 120);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 7;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(165, 120);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 8;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // FieldForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(254, 155);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.totalSizeLabel);
            this.Controls.Add(this.lengthNumericUpDown);
            this.Controls.Add(this.lengthLabel);
            this.Controls.Add(this.typeComboBox);
            this.Controls.Add(this.typeLabel);
            this.Controls.Add(this.nameTextBox);
            this.Controls.Add(this.nameLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FieldForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Field";
            ((System.ComponentModel.ISupportInitialize)(this.lengthNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// totalSize is the size of all tables now, rows the row count of this field's table.
        /// </summary>
        public FieldForm(Int32 totalSize, Int32 rows) : this(new DatabaseField(), totalSize, rows)
        {
        }

        /// <summary>
        /// Edits the given field in place on OK; its Index is kept.
        /// </summary>
        public FieldForm(DatabaseField field, Int32 totalSize, Int32 rows)
        {
            InitializeComponent();

            editedField = field;
            this.rows = rows;
            // Example: total 5000, rows 100 and old length 20 give 3000. A new field has length 0,
            // so the total is left as it is.
            sizeWithoutField = totalSize - field.Length * rows;

            nameTextBox.Text = field.Name;
            Int32 typeIndex = typeComboBox.Items.IndexOf(field.DataType);
            // Setting SelectedIndex raises typeComboBox_SelectedIndexChanged, which sets the
            // length and its Enabled state. An empty or unknown type falls back to string.
            typeComboBox.SelectedIndex = (typeIndex < 0) ? typeComboBox.Items.IndexOf("string") : typeIndex;
            // Only a string keeps the field's own length, capped at the control's maximum of 255.
            // A length of 0 leaves the default of 10.
            if (lengthNumericUpDown.Enabled && (field.Length > 0)) lengthNumericUpDown.Value = Math.Min(field.Length, 255);
        }

        public DatabaseField Field
        {
            get { return editedField; }
        }

        private void ShowTotalSize()
        {
            // Example: 3000 bytes without the field, plus length 20 times 100 rows, shows 5000
            // bytes.
            totalSizeLabel.Text = String.Format("Total Size: {0} bytes", sizeWithoutField + (Int32)lengthNumericUpDown.Value * rows);
        }

        private void typeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The array is indexed by combo position, so it must keep the same seven entries in
            // the same order as the type list.
            Int32 length = fixedLengths[typeComboBox.SelectedIndex];
            lengthNumericUpDown.Enabled = (length == 0);
            // Setting Value raises ValueChanged, which also refreshes the label. The explicit call
            // below covers cases where Value does not change, such as switching to string.
            if (length > 0) lengthNumericUpDown.Value = length;
            ShowTotalSize();
        }

        private void lengthNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            ShowTotalSize();
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // A blank or whitespace-only name keeps the dialog open and leaves the field
            // untouched.
            if (nameTextBox.Text.Trim().Length == 0)
            {
                MessageBox.Show(this, "Please enter a field name.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // The name is stored untrimmed; only the check above trims it.
            editedField.Name = nameTextBox.Text;
            editedField.DataType = (String)typeComboBox.SelectedItem;
            editedField.Length = (Int32)lengthNumericUpDown.Value;
            // Index is never assigned here, so an edited field keeps its Index and a new one keeps
            // the default 0.
            DialogResult = DialogResult.OK;
        }
    }
}
