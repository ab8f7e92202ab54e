/*
 * Tests the scheduled export, which reads one indicator table over TCP, writes it to a text file
 * and can clear the table afterwards. Each test gets its own temp folder, made in the constructor
 * and deleted with its contents by Dispose, since xUnit builds a new instance for each test. The
 * saved settings file is shared state. Every test first points it at a listener before it runs a
 * schedule or opens a form: the in-process indicator, the scripted one-connection server from
 * RunAgainst, or a loopback port with nothing listening.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using ProAction;
using ProactionDB;
using Xunit;

namespace ProActionDBE.Tests
{
    public class ScheduleTests : IDisposable
    {
        /// <summary>
        /// The GUID suffix keeps runs from sharing a folder.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "schedule.tests" + Guid.NewGuid().ToString("N"));

        public ScheduleTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            // A recursive delete removes the exported files and schedules along with the folder.
            Directory.Delete(folder, true);
        }

        /// <summary>Puts ORDERS, table 2 of slot 0, with two records on the stand-in.</summary>
        private static void AddOrders(IndicatorHelper indicator)
        {
            Communicator communicator = indicator.Connect();
            Assert.True(communicator.Open());
            // Names the table, defines its two fields and sends the data in pieces; the records
            // read back later as 1|Bolt and 2|Nut. Each command must be answered OK.
            foreach (string command in new[] { "DB.ALIAS.2#0=ORDERS", "DB.SCHEMA.2#0=10,ID,3,4,NAME,7,20",
                "DB.DATA.2#0=1|", "DB.DATA.2#0=Bolt", "DB.DATA.2#0=2|", "DB.DATA.2#0=Nut" })
            {
                communicator.SendCommand(command);
                Assert.Equal("OK", communicator.GetSingleResponseLine());
            }
            communicator.Close();
        }

        private static string Records(IndicatorHelper indicator)
        {
            Communicator communicator = indicator.Connect();
            communicator.Open();
            // Reads every record of slot 0, table 2, as one string with records separated by CRLF;
            // an empty string means the table was cleared.
            string records = communicator.GetAllDatabaseData(0, 2);
            communicator.Close();
            return records;
        }

        /// <summary>
        /// Runs the schedule against a one-connection indicator on loopback that gives these
        /// replies (command, reply, ...) and "OK" to the rest. Returns the commands it got, then
        /// "closed" if the program hung up within a second.
        /// </summary>
        private static List<string> RunAgainst(ScheduleFile schedule, params string[] replies)
        {
            // Port 0 lets the system pick a free port, and the settings are then pointed at it so
            // that the schedule connects here.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            IndicatorHelper.PointSettingsAt(((IPEndPoint)listener.LocalEndpoint).Port);
            List<string> commands = new List<string>();
            Thread thread = new Thread(() =>
            {
                // Serves only the first connection. Bytes are collected until a carriage return
                // ends a command, which is logged and answered with the entry that follows it in
                // replies, or with OK, plus CRLF.
                using (TcpClient client = listener.AcceptTcpClient())
                {
                    NetworkStream stream = client.GetStream();
                    string command = "";
                    int c;
                    // ReadByte returns -1 once the program closes its end, and that is when closed
                    // is logged.
                    while ((c = stream.ReadByte()) >= 0)
                    {
                        if (c != '\r')
                        {
                            command += (char)c;
                            continue;
                        }
                        // The list is locked because the test thread copies it while this thread
                        // may still be adding.
                        lock (commands) commands.Add(command);
                        int i = Array.IndexOf(replies, command);
                        byte[] reply = System.Text.Encoding.ASCII.GetBytes((i >= 0 ? replies[i + 1] : "OK") + "\r\n");
                        stream.Write(reply, 0, reply.Length);
                        command = "";
                    }
                    lock (commands) commands.Add("closed");
                }
            }) { IsBackground = true };
            thread.Start();
            schedule.Run();
            // Waits at most one second for the hang-up; if none comes, closed is missing from the
            // result.
            thread.Join(1000);
            listener.Stop();
            lock (commands) return new List<string>(commands);
        }

        [Fact]
        public void AFailedFetchClosesThePortAndLeavesTheTableAsItWas()
        {
            ScheduleFile schedule = new ScheduleFile { Slot = 0, TableIndex = 2, ExportFolder = folder, ExportFilename = "failed", IncludeHeaders = true };
            // With headers wanted, the schema is asked for first. A ?? reply makes the run hang up
            // at once without asking for the data.
            Assert.Equal(new[] { "DB.SCHEMA.2#0", "closed" }, RunAgainst(schedule, "DB.SCHEMA.2#0", "??"));

            schedule.IncludeHeaders = false;
            schedule.ClearTable = true;
            // Without headers the data is fetched first. When that fails no further command is
            // sent, so no clear is sent either.
            Assert.Equal(new[] { "DB.DATA.2#0", "closed" }, RunAgainst(schedule, "DB.DATA.2#0", "??"));
        }

        [Fact]
        public void ScheduleFormListsTablesSavesOpensAndRunsNow()
        {
            string schedule = Path.Combine(folder, "orders.DBESchedule");
            using (IndicatorHelper indicator = new IndicatorHelper())
            using (MainForm main = Ui.Start())
            {
                AddOrders(indicator);
                Assert.True(Ui.Field<ToolStripMenuItem>(main, "toolsScheduleDatabaseExportToolStripMenuItem").Available);
                // The callback runs against the schedule form that the click below opens; dialogs
                // raised inside it are answered by their own queued answers.
                Ui.Answer(form =>
                {
                    CheckedListBox tables = Ui.Field<CheckedListBox>(form, "tableCheckedListBox");
                    // The table list comes from the indicator: TRUCK and the added ORDERS, both in
                    // slot 0, each shown as slot and name separated by a tab.
                    Assert.Equal(new object[] { "Slot 0\tTRUCK", "Slot 0\tORDERS" }, new[] { tables.Items[0], tables.Items[1] });
                    tables.SetItemChecked(1, true);
                    Ui.Field<TextBox>(form, "exportFolderTextBox").Text = folder;
                    Ui.Field<TextBox>(form, "exportFilenameTextBox").Text = "orders";
                    Ui.Field<CheckBox>(form, "includeHeaderCheckBox").Checked = true;
                    Ui.Field<CheckBox>(form, "clearTableCheckBox").Checked = true;
                    // Closing with unsaved changes asks whether to continue, and No keeps the form
                    // and its entries.
                    Ui.Answer(Ui.Press(DialogResult.No));
                    Ui.Click(form, "closeToolStripMenuItem");
                    Assert.Equal("The file has not been saved.\r\nContinue?", Ui.Messages[Ui.Messages.Count - 1]);
                    Assert.Equal("orders", Ui.Field<TextBox>(form, "exportFilenameTextBox").Text);
                    Ui.Answer(Ui.Pick(schedule));
                    Ui.Click(form, "saveAsToolStripMenuItem");
                    Ui.Click(form, "closeToolStripMenuItem");
                    // Checking TRUCK after the save leaves an unsaved change. Open therefore asks
                    // first, answered Yes, then loads the file, which leaves only ORDERS checked.
                    tables.SetItemChecked(0, true);
                    Ui.Answer(Ui.Press(DialogResult.Yes), Ui.Pick(schedule));
                    Ui.Click(form, "openToolStripMenuItem");
                    Assert.Equal(1, tables.CheckedIndices[0]);
                    Assert.Equal("orders", Ui.Field<TextBox>(form, "exportFilenameTextBox").Text);
                    // Run Now exports at once, and OK dismisses the success message.
                    Ui.Answer(Ui.Press(DialogResult.OK));
                    Ui.Click(form, "toolsRunNowToolStripMenuItem");
                    form.Close();
                });
                Ui.Click(main, "toolsScheduleDatabaseExportToolStripMenuItem");

                Assert.Equal("The file has been exported successfully!", Ui.Messages[Ui.Messages.Count - 1]);
                // The export has the header line followed by one record per line, and the clear
                // option leaves the table empty on the indicator.
                Assert.Equal(new[] { "ID|NAME", "1|Bolt", "2|Nut" }, File.ReadAllLines(Path.Combine(folder, "orders.txt")));
                Assert.Equal("", Records(indicator));
            }
        }

        [Fact]
        public void UnreachableIndicatorGivesPlaceholdersAndRunNowAsksForATable()
        {
            IndicatorHelper.PointSettingsAt(IndicatorHelper.ClosedPort());
            using (MainForm main = Ui.Start())
            {
                Ui.Answer(form =>
                {
                    CheckedListBox tables = Ui.Field<CheckedListBox>(form, "tableCheckedListBox");
                    // With no indicator to ask, the list holds eight placeholder entries for slot
                    // 0, the last of them named Database #8.
                    Assert.Equal(8, tables.Items.Count);
                    Assert.Equal("Slot 0\tDatabase #8", tables.Items[7]);
                    Ui.Answer(Ui.Press(DialogResult.OK), Ui.Press(DialogResult.OK));
                    Ui.Click(form, "toolsRunNowToolStripMenuItem");
                    // Run Now with nothing checked shows the select message followed by one more
                    // message, both answered OK.
                    Assert.Equal("Please select a database to export from.", Ui.Messages[Ui.Messages.Count - 2]);
                    Ui.Answer(Ui.Pick(Path.Combine(folder, "none.DBESchedule")), Ui.Press(DialogResult.OK));
                    Ui.Click(form, "saveAsToolStripMenuItem");
                    form.Close();
                });
                Ui.Click(main, "toolsScheduleDatabaseExportToolStripMenuItem");

                // Save As runs into the same check after the file is picked, so no schedule file
                // is written.
                Assert.Equal("Please select a database to export from.", Ui.Messages[Ui.Messages.Count - 1]);
                Assert.False(File.Exists(Path.Combine(folder, "none.DBESchedule")));
            }
        }

        [Fact]
        public void ScheduleArgumentRunsWithoutAWordAndCloses()
        {
            // A saved schedule for ORDERS with no headers and no clear.
            ScheduleFile schedule = new ScheduleFile { ListIndex = 1, Slot = 0, TableIndex = 2, ExportFolder = folder, ExportFilename = "unattended" };
            schedule.Save(Path.Combine(folder, "run.DBESchedule"));
            int answered = Ui.Messages.Count;
            using (IndicatorHelper indicator = new IndicatorHelper())
            {
                AddOrders(indicator);
                // A second start argument names a schedule. The form runs it and disposes itself
                // without showing any message.
                MainForm main = Ui.Start("", Path.Combine(folder, "run.DBESchedule"));
                Assert.True(main.IsDisposed);
                Assert.Equal(new[] { "1|Bolt", "2|Nut" }, File.ReadAllLines(Path.Combine(folder, "unattended.txt")));
                // Without ClearTable the records stay on the indicator.
                Assert.Equal("1|Bolt\r\n2|Nut", Records(indicator));
            }

            // Against a closed port the error text replaces the export file's content and the
            // message log gains nothing, so an unattended run reports through the file.
            IndicatorHelper.PointSettingsAt(IndicatorHelper.ClosedPort());
            Ui.Start("", Path.Combine(folder, "run.DBESchedule"));
            Assert.Equal(new[] { "Could not open the port." }, File.ReadAllLines(Path.Combine(folder, "unattended.txt")));
            Assert.Equal(answered, Ui.Messages.Count);
            // Run returns false when the export folder doesn't exist.
            Assert.False(new ScheduleFile { ExportFolder = Path.Combine(folder, "missing"), ExportFilename = "x" }.Run());
        }

        [Fact]
        public void ScheduleFileReadsBackEveryFieldAndRefusesShortFiles()
        {
            string file = Path.Combine(folder, "a.DBESchedule");
            // All eight fields are set, so any field that isn't saved or read back shows up as a
            // mismatch.
            new ScheduleFile { ListIndex = 3, Slot = 1, TableIndex = 2, ClearTable = true, ExportFolder = folder, ExportFilename = "x", AutoName = true, IncludeHeaders = true }.Save(file);
            ScheduleFile read = new ScheduleFile();
            Assert.True(read.Read(file));
            Assert.Equal(new object[] { 3, 1, 2, true, folder, "x", true, true },
                new object[] { read.ListIndex, read.Slot, read.TableIndex, read.ClearTable, read.ExportFolder, read.ExportFilename, read.AutoName, read.IncludeHeaders });

            // A file with only four values, or with none, is refused and Read returns false.
            File.WriteAllText(file, "3,1,2,True");
            Assert.False(new ScheduleFile().Read(file));
            File.WriteAllText(file, "");
            Assert.False(new ScheduleFile().Read(file));
        }

        [Theory]
        [InlineData("plain", "plain.txt")]
        [InlineData("data.csv", "data.csv")]
        public void TxtIsAddedOnlyToANameWithoutADot(string name, string written)
        {
            // Pointing at a closed port makes Run fail, yet the export file is still written with
            // the error, so its name shows which extension was used.
            IndicatorHelper.PointSettingsAt(IndicatorHelper.ClosedPort());
            Assert.False(new ScheduleFile { ExportFolder = folder, ExportFilename = name }.Run());
            Assert.True(File.Exists(Path.Combine(folder, written)));
        }
    }
}
