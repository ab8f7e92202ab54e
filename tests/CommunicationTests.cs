/*
 * Drives MainForm through its menus and buttons against a local indicator, an echoing listener or
 * a closed port. Where it can, each test checks the outcome twice: in the form's controls and
 * message text, and by querying the device over a separate Communicator. Some tests save settings
 * with SettingsTools before a form starts, so the form connects the way the test needs. The cases
 * cover saving options, sending and reading back schemas and table data, Monitor Mode, and the
 * errors for a missing serial port, a refused command and an unreachable address.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ProAction;
using ProactionDB;
using Xunit;

namespace ProActionDBE.Tests
{
    public class CommunicationTests
    {
        /// <summary>
        /// Tables with this Location land in slot 0 on the indicator, as the DB.LIST result
        /// "0|ORDERS" below shows.
        /// </summary>
        private const string OnBoard = "On-Board Memory";

        /// <summary>Fields as "NAME type length".</summary>
        private static DatabaseSchema Table(string name, int index, string location, params string[] fields)
        {
            DatabaseSchema schema = new DatabaseSchema { Name = name, Index = index, Location = location, Rows = 50 };
            foreach (string field in fields)
            {
                string[] f = field.Split(' ');
                schema.FieldList.Add(new DatabaseField { Index = schema.FieldList.Count + 1, Name = f[0], DataType = f[1], Length = int.Parse(f[2]) });
            }
            return schema;
        }

        /// <summary>
        /// Holds one field of each of seven data types; a fresh copy also serves as the expected
        /// serial command after a round trip.
        /// </summary>
        private static DatabaseSchema Orders()
        {
            return Table("ORDERS", 2, OnBoard, "B byte 1", "S short 2", "I integer 4", "R real 4", "D double 8", "T string 10", "W datetime 13");
        }

        private static MainForm StartWith(params DatabaseSchema[] tables)
        {
            MainForm form = Ui.Start();
            Ui.Call(form, "LoadTables", new List<DatabaseSchema>(tables));
            return form;
        }

        /// <summary>
        /// Only the most recent message is checked, so earlier message boxes of the same action go
        /// unasserted.
        /// </summary>
        private static string LastMessage()
        {
            return Ui.Messages[Ui.Messages.Count - 1];
        }

        [Fact]
        public void OptionsAreSavedAndUsedByTheNextTransfer()
        {
            using (IndicatorHelper indicator = new IndicatorHelper())
            using (MainForm form = Ui.Start())
            {
                // COM mode and a tool path are saved first, so the assertion below shows that the
                // options dialog switched the mode and left PCEEPath as saved.
                Settings settings = SettingsTools.LoadFromFile();
                settings.Mode = ConnectionType.COM;
                settings.PCEEPath = "/opt/pcee";
                SettingsTools.SaveToFile(settings);

                Ui.Answer(Ui.Fill("okButton", "tcpipRadioButton", true, "addressTextBox", "127.0.0.1",
                    "tcpipPortNumericUpDown", indicator.Indicator.Port, "baudRateComboBox", "19200", "indicatorTypeComboBox", "With memory card slots"));
                Ui.Click(form, "toolsOptionsToolStripMenuItem");
                settings = SettingsTools.LoadFromFile();
                // Expected: mode 1 from the TCP/IP choice, the indicator's port, baud rate 19200
                // and indicator type 1 from the memory-card choice.
                Assert.Equal(new object[] { 1, "127.0.0.1", indicator.Indicator.Port, 19200, 1, "/opt/pcee" },
                    new object[] { settings.Mode, settings.TCPIPAddress, settings.TCPIPPort, settings.BaudRate, settings.IndicatorType, settings.PCEEPath });

                Ui.Click(form, "communicationsUploadDatabaseSchemaFromIndicatorToolStripMenuItem");
                // The upload reached the indicator over the TCP/IP settings just saved, and its
                // first table is TRUCK.
                Assert.Equal("TRUCK", Ui.Field<ListView>(form, "tablesListView").Items[0].SubItems[1].Text);
            }
        }

        [Fact]
        public void SchemaGoesToTheIndicatorWithoutTruckAndComesBack()
        {
            DatabaseSchema cards = Table("CARDS", 1, "Slot 1 Memory Card", "N integer 4");
            using (IndicatorHelper indicator = new IndicatorHelper())
            using (MainForm form = StartWith(Table("TRUCK", 1, OnBoard, "X string 4"), Orders(), cards))
            {
                Ui.Answer(f => { }, Ui.Press(DialogResult.OK));
                Ui.Click(form, "communicationsDownloadDatabaseSchemaToIndicatorToolStripMenuItem");
                Assert.Equal("The database schema was successfully downloaded!", LastMessage());
                // TRUCK is listed once even though a local TRUCK was loaded, and CARDS lands in
                // slot 1 from its memory-card location.
                Assert.Equal(new[] { "0|TRUCK", "0|ORDERS", "1|CARDS" }, indicator.Connect().UploadDatabases());

                ListView tables = Ui.Field<ListView>(form, "tablesListView");
                tables.Items[2].Selected = true;
                // Yes confirms deleting CARDS, and Cancel answers the "Save the changes?" prompt
                // of the upload, which then leaves two tables.
                Ui.Answer(Ui.Press(DialogResult.Yes), Ui.Press(DialogResult.Cancel));
                Ui.Click(form, "tableDeleteButton");
                Ui.Click(form, "communicationsUploadDatabaseSchemaFromIndicatorToolStripMenuItem");
                Assert.Equal("Save the changes?", LastMessage());
                Assert.Equal(2, tables.Items.Count);

                // No discards the unsaved deletion and lets the upload replace the list with the
                // indicator's three tables.
                Ui.Answer(Ui.Press(DialogResult.No));
                Ui.Click(form, "communicationsUploadDatabaseSchemaFromIndicatorToolStripMenuItem");
                Assert.Equal(3, tables.Items.Count);
                // The indicator's TRUCK schema, whose first field is ID, replaces the local one
                // whose field was X.
                Assert.Equal("ID", ((DatabaseSchema)tables.Items[0].Tag).FieldList[0].Name);
                // Equal serial commands show that names, types, lengths and field order survived
                // the round trip.
                Assert.Equal(Orders().GetSerialCommand(), ((DatabaseSchema)tables.Items[1].Tag).GetSerialCommand());
                Assert.Equal(cards.GetSerialCommand(), ((DatabaseSchema)tables.Items[2].Tag).GetSerialCommand());
            }
        }

        [Fact]
        public void TableDataGoesDownAndComesBackConvertedAndAnEmptyGridClearsIt()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // In de-DE, "," is the decimal separator and "." the group separator for the text
            // typed into the grid.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                using (IndicatorHelper indicator = new IndicatorHelper())
                using (MainForm form = StartWith(Orders()))
                {
                    Communicator communicator = indicator.Connect();
                    communicator.Open();
                    // The schema is put on the indicator directly, one CR-separated command at a
                    // time, each answered OK, so the data download does not depend on the schema
                    // menu.
                    foreach (string command in Orders().GetSerialCommand().Split(new[] { '\r' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        communicator.SendCommand(command);
                        Assert.Equal("OK", communicator.GetSingleResponseLine());
                    }
                    DataGridView grid = Ui.Field<DataGridView>(form, "dataGridView");
                    grid.Rows.Add("7", "-3", "1.234", "1,5", "2,25", "abc", "13.12.2026 10:05");

                    Ui.Answer(Ui.Press(DialogResult.OK));
                    Ui.Click(form, "dataDownloadButton");
                    Assert.Equal("The data was successfully downloaded!", LastMessage());
                    // Worked conversion: "1.234" reads as 1234 in de-DE, "1,5" and "2,25" become
                    // 1.5 and 2.25, and the date-time is rewritten as ddMMyyyy HHmm.
                    Assert.Equal("7|-3|1234|1.5|2.25|abc|13122026 1005", communicator.GetAllDatabaseData(0, 2));

                    Ui.Answer(Ui.Press(DialogResult.Yes), Ui.Press(DialogResult.OK));
                    Ui.Click(form, "dataUploadButton");
                    Assert.Equal("The data was successfully uploaded!", LastMessage());
                    string[] cells = new string[7];
                    for (int i = 0; i < 7; i++) cells[i] = (string)grid.Rows[0].Cells[i].Value;
                    // The values come back in the local format, so only "1.234" (now 1234) and the
                    // date-time (now with seconds) differ from what was typed.
                    Assert.Equal(new[] { "7", "-3", "1234", "1,5", "2,25", "abc", "13.12.2026 10:05:00" }, cells);

                    Ui.Answer(Ui.Press(DialogResult.OK), Ui.Press(DialogResult.OK));
                    Ui.Click(form, "dataClearButton");
                    Ui.Click(form, "dataDownloadButton");
                    // With the grid cleared, downloading reports a clear, and the indicator then
                    // returns no records.
                    Assert.Equal("The data was successfully cleared!", LastMessage());
                    Assert.Equal("", communicator.GetAllDatabaseData(0, 2));
                    communicator.Close();
                }
            }
            finally
            {
                // This runs in finally so that a failing assertion does not leave de-DE on the
                // thread.
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void MonitorModeSendsTypedCommandsAndShowsTheReplies()
        {
            string output = null;
            using (new IndicatorHelper())
            using (MainForm form = Ui.Start())
            {
                Ui.Answer(f =>
                {
                    Ui.Fill("sendButton", "commandTextBox", "DB.LIST")(f);
                    Ui.Fill("sendButton", "commandTextBox", "DB.CLEAR.1#0")(f);
                    // The output is read inside the handler, before Close ends the form and
                    // FormClosed closes its connection.
                    output = Ui.Field<TextBox>(f, "outputTextBox").Text;
                    f.Close();
                });
                Ui.Click(form, "toolsMonitorModeToolStripMenuItem");
            }
            // Carriage returns are stripped first; DB.LIST shows only 0|TRUCK because its reply
            // ends at the empty line.
            Assert.Equal("> DB.LIST\n0|TRUCK\n> DB.CLEAR.1#0\nOK\n", output.Replace("\r", ""));
        }

        [Fact]
        public void ASerialPortThatDoesNotExistIsReported()
        {
            Settings settings = SettingsTools.LoadFromFile();
            settings.Mode = ConnectionType.COM;
            // No such device path exists, so opening the serial link fails for both actions below.
            settings.SerialPort = "/dev/ttyNOSUCHPORT";
            SettingsTools.SaveToFile(settings);
            using (MainForm form = StartWith(Orders()))
            {
                Ui.Answer(f => { }, Ui.Press(DialogResult.OK), f => { }, Ui.Press(DialogResult.OK));
                Ui.Click(form, "toolsMonitorModeToolStripMenuItem");
                Assert.Equal("Communication Error:\r\n\r\nCould not connect to the indicator.", LastMessage());
                Ui.Click(form, "communicationsDownloadDatabaseSchemaToIndicatorToolStripMenuItem");
                Assert.Equal("Communication Error:\r\n\r\nCould not connect to the indicator.", LastMessage());
            }
        }

        [Fact]
        public void AnEchoedCommandIsSkipped()
        {
            // A device that echoes each command before its reply, as the real indicator may.
            TcpListener echo = new TcpListener(IPAddress.Loopback, 0);
            echo.Start();
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        using (TcpClient client = echo.AcceptTcpClient())
                        {
                            NetworkStream stream = client.GetStream();
                            string line = "";
                            // Reading stops at the end of the stream or at a zero byte. Each
                            // CR-ended line is echoed and then answered with OK, or with a schema
                            // line for DB.SCHEMA.1#0.
                            for (int c = stream.ReadByte(); c > 0; c = stream.ReadByte())
                            {
                                if (c != '\r') { line += (char)c; continue; }
                                // The schema line gives rows 5 and records 0, then field ID with
                                // type 3 and length 4, the order the indicator's SCHEMA reply
                                // uses.
                                byte[] reply = Encoding.ASCII.GetBytes(line + "\r\n" + (line == "DB.SCHEMA.1#0" ? "5,0,ID,3,4" : "OK") + "\r\n");
                                stream.Write(reply, 0, reply.Length);
                                line = "";
                            }
                        }
                    }
                }
                catch (Exception) { }
            }) { IsBackground = true }.Start();
            IndicatorHelper.PointSettingsAt(((IPEndPoint)echo.LocalEndpoint).Port);

            using (MainForm form = StartWith(Orders()))
            {
                Ui.Answer(f => { }, Ui.Press(DialogResult.OK));
                Ui.Click(form, "communicationsDownloadDatabaseSchemaToIndicatorToolStripMenuItem");
                // Success means that each echoed line was passed over and the OK after it was
                // read.
                Assert.Equal("The database schema was successfully downloaded!", LastMessage());
                Communicator communicator = new Communicator(new TCPIPCommunication("127.0.0.1", ((IPEndPoint)echo.LocalEndpoint).Port));
                communicator.Open();
                // ID can only come from the line after the echo, so the column names were taken
                // from the schema reply.
                Assert.Equal("ID", communicator.UploadColumnNames(0, 1));
                communicator.Close();
            }
            echo.Stop();
        }

        [Fact]
        public void ARefusalIsReportedWithoutWaiting()
        {
            using (IndicatorHelper indicator = new IndicatorHelper())
            using (MainForm form = StartWith(Table("ORDERS", 3, OnBoard, "B byte 1")))
            {
                Ui.Answer(f => { }, Ui.Press(DialogResult.OK));
                Ui.Click(form, "communicationsDownloadDatabaseSchemaToIndicatorToolStripMenuItem");
                Assert.Equal("Communication Error:\r\n\r\nThe indicator did not accept the command:\r\nDB.ALIAS.3#0=ORDERS", LastMessage());

                Communicator communicator = indicator.Connect();
                communicator.Open();
                Stopwatch watch = Stopwatch.StartNew();
                Assert.Equal("", communicator.UploadColumnNames(0, 3));
                Assert.Equal("", communicator.GetAllDatabaseData(0, 3));
                // Both queries for the missing table return empty within a second, which a 2 s
                // silence wait per reply could not do.
                Assert.True(watch.ElapsedMilliseconds < 1000);
                communicator.Close();
            }
        }

        [Fact]
        public void AnUnreachableAddressFailsFast()
        {
            int port = IndicatorHelper.ClosedPort();
            Stopwatch watch = Stopwatch.StartNew();
            Assert.False(new Communicator(new TCPIPCommunication("127.0.0.1", port)).Open());
            Assert.Empty(new Communicator(new TCPIPCommunication("127.0.0.1", port)).UploadDatabases());
            // Open and the table list together give up on the closed port within 3 s.
            Assert.True(watch.ElapsedMilliseconds < 3000);

            IndicatorHelper.PointSettingsAt(port);
            using (MainForm form = Ui.Start())
            {
                Ui.Answer(f => { }, Ui.Press(DialogResult.OK));
                Ui.Click(form, "communicationsUploadDatabaseSchemaFromIndicatorToolStripMenuItem");
                // The table list comes back empty, so the upload form reports that the indicator
                // does not answer.
                Assert.Equal("Communication Error:\r\n\r\nThe indicator does not answer.", LastMessage());
            }
        }
    }
}
