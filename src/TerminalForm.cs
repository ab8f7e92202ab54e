/*
 * Lets the user type commands to the indicator over one Communicator, built on a serial or a
 * TCP/IP link depending on the constructor used. The link is opened once when the form is first
 * shown and closed from FormClosed, so every command in between goes over the same connection.
 * Each send writes the command, echoes it as "> command" in the output box, then reads reply lines
 * until an empty line, "OK" or "??". A failed open reports an error and closes the form.
 */
using System;
using System.Windows.Forms;
using ProAction;

namespace ProactionDB
{
    /// <summary>
    /// Monitor Mode: connects to the indicator when it opens, sends each typed command and shows
    /// the reply lines.
    /// </summary>
    public class TerminalForm : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox outputTextBox;
        private System.Windows.Forms.TextBox commandTextBox;
        private System.Windows.Forms.Button sendButton;
        private System.Windows.Forms.Button closeButton;

        private Communicator communicator;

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
            this.outputTextBox = new System.Windows.Forms.TextBox();
            this.commandTextBox = new System.Windows.Forms.TextBox();
            this.sendButton = new System.Windows.Forms.Button();
            this.closeButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // outputTextBox
            // 
            this.outputTextBox.Font = new System.Drawing.Font("Courier New", 9F);
            this.outputTextBox.Location = new System.Drawing.Point(12, 12);
            this.outputTextBox.Multiline = true;
            this.outputTextBox.Name = "outputTextBox";
            this.outputTextBox.ReadOnly = true;
            this.outputTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.outputTextBox.Size = new System.Drawing.Size(460, 300);
            this.outputTextBox.TabIndex = 3;
            // 
            // commandTextBox
            // 
            this.commandTextBox.Location = new System.Drawing.Point(12, 320);
            this.commandTextBox.Name = "commandTextBox";
            this.commandTextBox.Size = new System.Drawing.Size(298, 20);
            this.commandTextBox.TabIndex = 0;
            // 
            // sendButton
            // 
            this.sendButton.Location = new System.Drawing.Point(316, 318);
            this.sendButton.Name = "sendButton";
            this.sendButton.Size = new System.Drawing.Size(75, 23);
            this.sendButton.TabIndex = 1;
            this.sendButton.Text = "&Send";
            this.sendButton.Click += new System.EventHandler(this.sendButton_Click);
            // 
            // closeButton
            // 
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.closeButton.Location = new System.Drawing.Point(397, 318);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(75, 23);
            this.closeButton.TabIndex = 2;
            this.closeButton.Text = "Close";
            // 
            // TerminalForm
            // 
            this.AcceptButton = this.sendButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.closeButton;
            this.ClientSize = new System.Drawing.Size(484, 352);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.sendButton);
            this.Controls.Add(this.commandTextBox);
            this.Controls.Add(this.outputTextBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TerminalForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Monitor Mode";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.TerminalForm_FormClosed);
            this.Shown += new System.EventHandler(this.TerminalForm_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public TerminalForm(String port, Int32 baudRate, String parity, Int32 dataBits, Int32 stopBits)
        {
            InitializeComponent();

            communicator = new Communicator(new SerialCommunication(port, baudRate, parity, dataBits, stopBits));
        }

        public TerminalForm(String address, Int32 port)
        {
            InitializeComponent();

            communicator = new Communicator(new TCPIPCommunication(address, port));
        }

        private void TerminalForm_Shown(object sender, EventArgs e)
        {
            if (!communicator.Open())
            {
                MessageBox.Show(this, "Communication Error:\r\n\r\nCould not connect to the indicator.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Closing here raises FormClosed, so communicator.Close runs even though Open
                // failed.
                Close();
            }
        }

        private void TerminalForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            communicator.Close();
        }

        /// <summary>
        /// Shows the reply lines up to OK, ?? or an empty line (the end of a reply of several
        /// lines, or 2 s of silence).
        /// </summary>
        private void sendButton_Click(object sender, EventArgs e)
        {
            communicator.SendCommand(commandTextBox.Text);
            // The echo must come before Clear on the next line, which empties the text it reads.
            outputTextBox.AppendText("> " + commandTextBox.Text + "\r\n");
            commandTextBox.Clear();
            String line = communicator.GetSingleResponseLine();
            // Example: DB.LIST shows its table lines and stops at the empty line ending the list,
            // while DB.CLEAR.1#0 shows OK and stops there, because OK and ?? are appended before
            // the break.
            if (line.Length == 0) outputTextBox.AppendText("(no reply lines)\r\n");
            while (line.Length > 0)
            {
                outputTextBox.AppendText(line + "\r\n");
                if (line == "OK" || line == "??") break;
                line = communicator.GetSingleResponseLine();
            }
            commandTextBox.Focus();
        }
    }
}
