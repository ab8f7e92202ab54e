/*
 * When first shown, fetches the table list through one communicator, then opens a second and asks
 * for each table's schema in turn. It closes with DialogResult.OK, or with Cancel after an error
 * box. Both communicators come from MainForm.CreateCommunicator, and the second is closed on every
 * exit from the schema loop. Every failing path returns with Schemas empty.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ProAction;

namespace ProactionDB
{
    /// <summary>
    /// Reads the indicator's tables when it opens: DB.LIST, then DB.SCHEMA of each table. Schemas
    /// holds each "slot|name" line followed by that table's schema line, as MainForm.ReadSchemas
    /// pairs them.
    /// </summary>
    public class UploadForm : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label statusLabel;

        private List<String> schemas = new List<String>();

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
            this.SuspendLayout();
            // 
            // statusLabel
            // 
            this.statusLabel.AutoSize = true;
            this.statusLabel.Location = new System.Drawing.Point(12, 15);
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(262, 13);
            this.statusLabel.TabIndex = 0;
            this.statusLabel.Text = "Uploading the database schema from the indicator...";
            // 
            // UploadForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(330, 45);
            this.Controls.Add(this.statusLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UploadForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Upload Database Schema";
            this.Shown += new System.EventHandler(this.UploadForm_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public UploadForm()
        {
            InitializeComponent();
        }

        public List<String> Schemas
        {
            get { return schemas; }
        }

        private void UploadForm_Shown(object sender, EventArgs e)
        {
            // Processes pending window messages so the status label is drawn before Upload blocks
            // the UI thread.
            Application.DoEvents();
            if (Upload())
            {
                DialogResult = DialogResult.OK;
            }
            else
            {
                MessageBox.Show(this, "Communication Error:\r\n\r\nThe indicator does not answer.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                DialogResult = DialogResult.Cancel;
            }
        }

        private Boolean Upload()
        {
            // Only lines holding "|" and no "??" count as tables, so the empty line that ends
            // DB.LIST and any refusal are dropped.
            List<String> tables = MainForm.CreateCommunicator().UploadDatabases().FindAll(line => line.Contains("|") && !line.Contains("??"));
            Communicator communicator = MainForm.CreateCommunicator();
            if (tables.Count == 0 || !communicator.Open()) return false;

            // Tables are listed slot by slot in index order, so each one's index is its 1-based
            // position within its slot.
            Dictionary<String, Int32> counts = new Dictionary<String, Int32>();
            foreach (String table in tables)
            {
                String slot = table.Split('|')[0];
                counts[slot] = counts.ContainsKey(slot) ? counts[slot] + 1 : 1;
                // Example: "0|TRUCK", "0|ORDERS", "1|CARDS" give DB.SCHEMA.1#0, DB.SCHEMA.2#0 and
                // DB.SCHEMA.1#1.
                String command = String.Format("DB.SCHEMA.{0}#{1}", counts[slot], slot);
                communicator.SendCommand(command);
                String schema = communicator.GetSingleResponseLine();
                // A first line that contains the command is taken as an echo, and the schema is
                // read from the next line.
                if (schema.Contains(command)) schema = communicator.GetSingleResponseLine();
                // A schema line is comma-separated; a "??" or an empty line fails the whole upload
                // and drops the pairs already read.
                if (!schema.Contains(","))
                {
                    communicator.Close();
                    schemas.Clear();
                    return false;
                }
                schemas.Add(table);
                schemas.Add(schema);
            }
            communicator.Close();
            return true;
        }
    }
}
