/*
 * Shows the stored connection and indicator settings in a dialog and builds a new Settings object
 * from the controls each time CommSettings is read. The constructor copies each value into its
 * control; through SelectItem, a saved value that is missing from a fixed list is added so it
 * stays selected. CommSettings parses the controls back and passes the remaining settings from the
 * stored object straight through. The given object is never changed, so the caller must read
 * CommSettings to get the edits.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;
using ProAction;

namespace ProactionDB
{
    /// <summary>
    /// Edits the communication settings and the indicator type. The other settings are carried
    /// over unchanged, since the whole object is saved.
    /// </summary>
    public class OptionForm : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.RadioButton serialRadioButton;
        private System.Windows.Forms.RadioButton tcpipRadioButton;
        private System.Windows.Forms.Label serialPortLabel;
        private System.Windows.Forms.ComboBox serialPortComboBox;
        private System.Windows.Forms.Label baudRateLabel;
        private System.Windows.Forms.ComboBox baudRateComboBox;
        private System.Windows.Forms.Label parityLabel;
        private System.Windows.Forms.ComboBox parityComboBox;
        private System.Windows.Forms.Label dataBitsLabel;
        private System.Windows.Forms.ComboBox dataBitsComboBox;
        private System.Windows.Forms.Label stopBitsLabel;
        private System.Windows.Forms.ComboBox stopBitsComboBox;
        private System.Windows.Forms.Label addressLabel;
        private System.Windows.Forms.TextBox addressTextBox;
        private System.Windows.Forms.Label tcpipPortLabel;
        private System.Windows.Forms.NumericUpDown tcpipPortNumericUpDown;
        private System.Windows.Forms.Label indicatorTypeLabel;
        private System.Windows.Forms.ComboBox indicatorTypeComboBox;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;

        /// <summary>
        /// Kept only for the values this form does not edit, which CommSettings passes on
        /// unchanged.
        /// </summary>
        private Settings settings;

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
            this.serialRadioButton = new System.Windows.Forms.RadioButton();
            this.tcpipRadioButton = new System.Windows.Forms.RadioButton();
            this.serialPortLabel = new System.Windows.Forms.Label();
            this.serialPortComboBox = new System.Windows.Forms.ComboBox();
            this.baudRateLabel = new System.Windows.Forms.Label();
            this.baudRateComboBox = new System.Windows.Forms.ComboBox();
            this.parityLabel = new System.Windows.Forms.Label();
            this.parityComboBox = new System.Windows.Forms.ComboBox();
            this.dataBitsLabel = new System.Windows.Forms.Label();
            this.dataBitsComboBox = new System.Windows.Forms.ComboBox();
            this.stopBitsLabel = new System.Windows.Forms.Label();
            this.stopBitsComboBox = new System.Windows.Forms.ComboBox();
            this.addressLabel = new System.Windows.Forms.Label();
            this.addressTextBox = new System.Windows.Forms.TextBox();
            this.tcpipPortLabel = new System.Windows.Forms.Label();
            this.tcpipPortNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.indicatorTypeLabel = new System.Windows.Forms.Label();
            this.indicatorTypeComboBox = new System.Windows.Forms.ComboBox();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.tcpipPortNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // serialRadioButton
            // 
            this.serialRadioButton.AutoSize = true;
            this.serialRadioButton.Location = new System.Drawing.Point(12, 12);
            this.serialRadioButton.Name = "serialRadioButton";
            this.serialRadioButton.Size = new System.Drawing.Size(51, 17);
            this.serialRadioButton.TabIndex = 0;
            this.serialRadioButton.Text = "Serial";
            // 
            // tcpipRadioButton
            // 
            this.tcpipRadioButton.AutoSize = true;
            this.tcpipRadioButton.Location = new System.Drawing.Point(110, 12);
            this.tcpipRadioButton.Name = "tcpipRadioButton";
            this.tcpipRadioButton.Size = new System.Drawing.Size(59, 17);
            this.tcpipRadioButton.TabIndex = 1;
            this.tcpipRadioButton.Text = "TCP/IP";
            // 
            // serialPortLabel
            // 
            this.serialPortLabel.AutoSize = true;
            this.serialPortLabel.Location = new System.Drawing.Point(12, 43);
            this.serialPortLabel.Name = "serialPortLabel";
            this.serialPortLabel.Size = new System.Drawing.Size(58, 13);
            this.serialPortLabel.TabIndex = 2;
            this.serialPortLabel.Text = "Serial Port:";
            // 
            // serialPortComboBox
            // 
            this.serialPortComboBox.Location = new System.Drawing.Point(110, 40);
            this.serialPortComboBox.Name = "serialPortComboBox";
            this.serialPortComboBox.Size = new System.Drawing.Size(180, 21);
            this.serialPortComboBox.TabIndex = 3;
            // 
            // baudRateLabel
            // 
            this.baudRateLabel.AutoSize = true;
            this.baudRateLabel.Location = new System.Drawing.Point(12, 70);
            this.baudRateLabel.Name = "baudRateLabel";
            this.baudRateLabel.Size = new System.Drawing.Size(61, 13);
            this.baudRateLabel.TabIndex = 4;
            this.baudRateLabel.Text = "Baud Rate:";
            // 
            // baudRateComboBox
            // 
            this.baudRateComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.baudRateComboBox.Items.AddRange(new object[] {
            "1200",
            "2400",
            "4800",
            "9600",
            "19200",
            "38400",
            "57600",
            "115200"});
            this.baudRateComboBox.Location = new System.Drawing.Point(110, 67);
            this.baudRateComboBox.Name = "baudRateComboBox";
            this.baudRateComboBox.Size = new System.Drawing.Size(180, 21);
            this.baudRateComboBox.TabIndex = 5;
            // 
            // parityLabel
            // 
            this.parityLabel.AutoSize = true;
            this.parityLabel.Location = new System.Drawing.Point(12, 97);
            this.parityLabel.Name = "parityLabel";
            this.parityLabel.Size = new System.Drawing.Size(36, 13);
            this.parityLabel.TabIndex = 6;
            this.parityLabel.Text = "Parity:";
            // 
            // parityComboBox
            // 
            this.parityComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.parityComboBox.Items.AddRange(new object[] {
            "None",
            "Odd",
            "Even",
            "Mark",
            "Space"});
            this.parityComboBox.Location = new System.Drawing.Point(110, 94);
            this.parityComboBox.Name = "parityComboBox";
            this.parityComboBox.Size = new System.Drawing.Size(180, 21);
            this.parityComboBox.TabIndex = 7;
            // 
            // dataBitsLabel
            // 
            this.dataBitsLabel.AutoSize = true;
            this.dataBitsLabel.Location = new System.Drawing.Point(12, 124);
            this.dataBitsLabel.Name = "dataBitsLabel";
            this.dataBitsLabel.Size = new System.Drawing.Size(53, 13);
            this.dataBitsLabel.TabIndex = 8;
            this.dataBitsLabel.Text = "Data Bits:";
            // 
            // dataBitsComboBox
            // 
            this.dataBitsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.dataBitsComboBox.Items.AddRange(new object[] {
            "7",
            "8"});
            this.dataBitsComboBox.Location = new System.Drawing.Point(110, 121);
            this.dataBitsComboBox.Name = "dataBitsComboBox";
            this.dataBitsComboBox.Size = new System.Drawing.Size(180, 21);
            this.dataBitsComboBox.TabIndex = 9;
            // 
            // stopBitsLabel
            // 
            this.stopBitsLabel.AutoSize = true;
            this.stopBitsLabel.Location = new System.Drawing.Point(12, 151);
            this.stopBitsLabel.Name = "stopBitsLabel";
            this.stopBitsLabel.Size = new System.Drawing.Size(52, 13);
            this.stopBitsLabel.TabIndex = 10;
            this.stopBitsLabel.Text = "Stop Bits:";
            // 
            // stopBitsComboBox
            // 
            this.stopBitsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.stopBitsComboBox.Items.AddRange(new object[] {
            "1",
            "2"});
            this.stopBitsComboBox.Location = new System.Drawing.Point(110, 148);
            this.stopBitsComboBox.Name = "stopBitsComboBox";
            this.stopBitsComboBox.Size = new System.Drawing.Size(180, 21);
            this.stopBitsComboBox.TabIndex = 11;
            // 
            // addressLabel
            // 
            this.addressLabel.AutoSize = true;
            this.addressLabel.Location = new System.Drawing.Point(12, 178);
            this.addressLabel.Name = "addressLabel";
            this.addressLabel.Size = new System.Drawing.Size(87, 13);
            this.addressLabel.TabIndex = 12;
            this.addressLabel.Text = "TCP/IP Address:";
            // 
            // addressTextBox
            // 
            this.addressTextBox.Location = new System.Drawing.Point(110, 175);
            this.addressTextBox.Name = "addressTextBox";
            this.addressTextBox.Size = new System.Drawing.Size(180, 20);
            this.addressTextBox.TabIndex = 13;
            // 
            // tcpipPortLabel
            // 
            this.tcpipPortLabel.AutoSize = true;
            this.tcpipPortLabel.Location = new System.Drawing.Point(12, 204);
            this.tcpipPortLabel.Name = "tcpipPortLabel";
            this.tcpipPortLabel.Size = new System.Drawing.Size(69, 13);
            this.tcpipPortLabel.TabIndex = 14;
            this.tcpipPortLabel.Text = "TCP/IP Port:";
            // 
            // tcpipPortNumericUpDown
            // 
            this.tcpipPortNumericUpDown.Location = new System.Drawing.Point(110, 202);
            this.tcpipPortNumericUpDown.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.tcpipPortNumericUpDown.Name = "tcpipPortNumericUpDown";
            this.tcpipPortNumericUpDown.Size = new System.Drawing.Size(180, 20);
            this.tcpipPortNumericUpDown.TabIndex = 15;
            // 
            // indicatorTypeLabel
            // 
            this.indicatorTypeLabel.AutoSize = true;
            this.indicatorTypeLabel.Location = new System.Drawing.Point(12, 232);
            this.indicatorTypeLabel.Name = "indicatorTypeLabel";
            this.indicatorTypeLabel.Size = new System.Drawing.Size(78, 13);
            this.indicatorTypeLabel.TabIndex = 16;
            this.indicatorTypeLabel.Text = "Indicator Type:";
            // 
            // indicatorTypeComboBox
            // 
            this.indicatorTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.indicatorTypeComboBox.Items.AddRange(new object[] {
            "Without memory card slots",
            "With memory card slots"});
            this.indicatorTypeComboBox.Location = new System.Drawing.Point(110, 229);
            this.indicatorTypeComboBox.Name = "indicatorTypeComboBox";
            this.indicatorTypeComboBox.Size = new System.Drawing.Size(180, 21);
            this.indicatorTypeComboBox.TabIndex = 17;
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(134, 265);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 18;
            this.okButton.Text = "OK";
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(215, 265);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 19;
            this.cancelButton.Text = "Cancel";
            // 
            // OptionForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(302, 300);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.indicatorTypeComboBox);
            this.Controls.Add(this.indicatorTypeLabel);
            this.Controls.Add(this.tcpipPortNumericUpDown);
            this.Controls.Add(this.tcpipPortLabel);
            this.Controls.Add(this.addressTextBox);
            this.Controls.Add(this.addressLabel);
            this.Controls.Add(this.stopBitsComboBox);
            this.Controls.Add(this.stopBitsLabel);
            this.Controls.Add(this.dataBitsComboBox);
            this.Controls.Add(this.dataBitsLabel);
            this.Controls.Add(this.parityComboBox);
            this.Controls.Add(this.parityLabel);
            this.Controls.Add(this.baudRateComboBox);
            this.Controls.Add(this.baudRateLabel);
            this.Controls.Add(this.serialPortComboBox);
            this.Controls.Add(this.serialPortLabel);
            this.Controls.Add(this.tcpipRadioButton);
            this.Controls.Add(this.serialRadioButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OptionForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Options";
            ((System.ComponentModel.ISupportInitialize)(this.tcpipPortNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public OptionForm(Settings settings)
        {
            InitializeComponent();

            this.settings = settings;
            // Any mode other than COM selects TCP/IP, so exactly one of the two buttons starts
            // checked.
            serialRadioButton.Checked = settings.Mode == ConnectionType.COM;
            tcpipRadioButton.Checked = settings.Mode != ConnectionType.COM;
            // The serial port box keeps the default editable style, so a saved port that is absent
            // from the current port list still shows as typed text.
            serialPortComboBox.Items.AddRange(SerialPort.GetPortNames());
            serialPortComboBox.Text = settings.SerialPort;
            // Numbers are matched as text: 9600 matches the item "9600", while an unlisted rate
            // such as 14400 is appended and selected.
            SelectItem(baudRateComboBox, settings.BaudRate.ToString());
            SelectItem(parityComboBox, settings.Parity);
            SelectItem(dataBitsComboBox, settings.DataBits.ToString());
            SelectItem(stopBitsComboBox, settings.StopBits.ToString());
            addressTextBox.Text = settings.TCPIPAddress;
            // Value throws if the saved port is outside the control's range of 0 to 65535.
            tcpipPortNumericUpDown.Value = settings.TCPIPPort;
            // Any positive type maps to the second entry, so the type read back is only 0 or 1.
            indicatorTypeComboBox.SelectedIndex = settings.IndicatorType > 0 ? 1 : 0;
        }

        /// <summary>
        /// The edited settings, with every other field of the given settings unchanged.
        /// </summary>
        public Settings CommSettings
        {
            get
            {
                // Int32.Parse gets digit text here, either from the fixed lists or from the saved
                // integers that SelectItem added as strings.
                return new Settings(serialRadioButton.Checked ? ConnectionType.COM : ConnectionType.TCPIP,
                    serialPortComboBox.Text, Int32.Parse(baudRateComboBox.Text), parityComboBox.Text,
                    Int32.Parse(dataBitsComboBox.Text), Int32.Parse(stopBitsComboBox.Text), addressTextBox.Text,
                    (Int32)tcpipPortNumericUpDown.Value, indicatorTypeComboBox.SelectedIndex,
                    settings.Toolbar, settings.Statusbar, settings.Textview, settings.PCEEPath, settings.PCESimulatorPath);
            }
        }

        /// <summary>
        /// A saved value missing from the list is added, so it stays selected.
        /// </summary>
        private static void SelectItem(ComboBox box, String value)
        {
            // Contains compares the item strings exactly and case-sensitively, so "none" would be
            // added beside "None".
            if (!box.Items.Contains(value)) box.Items.Add(value);
            box.SelectedItem = value;
        }
    }
}
