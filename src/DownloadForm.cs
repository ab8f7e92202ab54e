/*
 * Sends a block of CR-ended indicator commands one at a time as soon as the dialog is first shown,
 * moving a progress bar one step per command, then closes with OK or Abort. DownloadForm_Shown
 * runs Download, which opens a communicator from MainForm.CreateCommunicator, sends each line and
 * reads a reply that must contain "OK". The first rejected line stops the loop, closes the
 * connection and becomes the error text shown in the message box.
 */
using System;
using System.Windows.Forms;
using ProAction;

namespace ProactionDB
{
    /// <summary>
    /// Sends the schema commands to the indicator when it opens, then reports success or the
    /// command that failed and closes.
    /// </summary>
    public class DownloadForm : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label statusLabel;
        private System.Windows.Forms.ProgressBar downloadProgressBar;

        private String commands;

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
            this.statusLabel = new System.Windows.Forms.Label();
            this.downloadProgressBar = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // statusLabel
            // 
            this.statusLabel.AutoSize = true;
            this.statusLabel.Location = new System.Drawing.Point(12, 15);
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(254, 13);
            this.statusLabel.TabIndex = 0;
            this.statusLabel.Text = "Downloading the database schema to the indicator...";
            // 
            // downloadProgressBar
            // 
            this.downloadProgressBar.Location = new System.Drawing.Point(15, 40);
            this.downloadProgressBar.Name = "downloadProgressBar";
            this.downloadProgressBar.Size = new System.Drawing.Size(300, 23);
            this.downloadProgressBar.TabIndex = 1;
            // 
            // DownloadForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(330, 80);
            this.Controls.Add(this.downloadProgressBar);
            this.Controls.Add(this.statusLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DownloadForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Download Database Schema";
            this.Shown += new System.EventHandler(this.DownloadForm_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// The commands are CR-ended, as DatabaseSchema.GetSerialCommand writes them.
        /// </summary>
        public DownloadForm(String commands)
        {
            InitializeComponent();

            this.commands = commands;
        }

        private void DownloadForm_Shown(object sender, EventArgs e)
        {
            // This lets the form paint its label and empty progress bar before the blocking
            // download runs on the UI thread.
            Application.DoEvents();
            String error = Download();
            if (error == null)
            {
                MessageBox.Show(this, "The database schema was successfully downloaded!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                // When the form is shown with ShowDialog, setting DialogResult closes it, so the
                // caller sees OK or Abort only after the message box is dismissed.
                DialogResult = DialogResult.OK;
            }
            else
            {
                MessageBox.Show(this, "Communication Error:\r\n\r\n" + error, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                DialogResult = DialogResult.Abort;
            }
        }

        /// <summary>
        /// Null when every command was answered OK, otherwise what failed.
        /// </summary>
        private String Download()
        {
            // RemoveEmptyEntries drops the empty piece after the final CR, so "A\rB\r" gives two
            // commands and not three, and the progress maximum matches the real count.
            String[] lines = commands.Split(new Char[] { '\r' }, StringSplitOptions.RemoveEmptyEntries);
            Communicator communicator = MainForm.CreateCommunicator();
            // A failed open returns before anything is sent or the progress bar is touched.
            if (!communicator.Open()) return "Could not connect to the indicator.";

            downloadProgressBar.Maximum = lines.Length;
            foreach (String command in lines)
            {
                communicator.SendCommand(command);
                String response = communicator.GetSingleResponseLine();
                // The indicator may echo the command before its reply.
                if (response.Contains(command)) response = communicator.GetSingleResponseLine();
                // Any reply containing "OK" counts as accepted. On the first reply that doesn't,
                // the connection is closed before returning, so later commands are never sent; for
                // example, a failure on the second of three commands leaves the bar at 1.
                if (!response.Contains("OK"))
                {
                    communicator.Close();
                    return "The indicator did not accept the command:\r\n" + command;
                }
                // Value steps once per line, so it can't pass Maximum. DoEvents repaints the bar
                // between commands.
                downloadProgressBar.Value++;
                Application.DoEvents();
            }
            communicator.Close();
            return null;
        }
    }
}
