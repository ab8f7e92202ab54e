/*
 * ScheduleFile stores the settings for one table export and runs it. Save writes the settings as
 * one comma-separated line, and Read restores them. Run loads the connection settings and opens a
 * serial or TCP/IP communicator. It writes the optional column names and all records of the chosen
 * slot and table to a text file, then may clear that table. The fields must be set, or loaded with
 * Read, before Run is called.
 */
using System;
using System.IO;

namespace ProactionDB
{
    class ScheduleFile
    {
        public int ListIndex;
        public int Slot;
        public int TableIndex;
        public bool ClearTable;
        public string ExportFolder;
        public string ExportFilename;
        public bool AutoName;
        public bool IncludeHeaders;

        /// <summary>
        /// The indexes start at -1 and the strings start empty, so saving a new instance writes
        /// "-1,-1,-1,False,,,False,False".
        /// </summary>
        public ScheduleFile()
        {
            ListIndex = -1;
            Slot = -1;
            TableIndex = -1;
            ExportFolder = "";
            ExportFilename = "";
        }

        public void Save(string filename)
        {
            using (StreamWriter sw = new StreamWriter(filename, false))
            {
                // The order of the values here must match the indexes Read uses. Booleans are
                // written as "True" or "False".
                sw.WriteLine(ListIndex + "," + Slot + "," + TableIndex + "," + ClearTable + "," + ExportFolder + "," + ExportFilename + "," + AutoName + "," + IncludeHeaders);
            }
        }

        public bool Read(string filename)
        {
            string line;
            try
            {
                using (StreamReader rd = new StreamReader(filename))
                {
                    line = rd.ReadLine();
                    // Any exception returns false, such as a missing file, a null first line, a
                    // non-numeric index or fewer than eight fields. Fields assigned before the
                    // failure keep their new values.
                    string[] vals = line.Split(',');
                    ListIndex = Convert.ToInt32(vals[0]);
                    Slot = Convert.ToInt32(vals[1]);
                    TableIndex = Convert.ToInt32(vals[2]);
                    // Only the exact text "True" reads as true. Any other value reads as false.
                    ClearTable = vals[3] == "True";
                    ExportFolder = vals[4];
                    ExportFilename = vals[5];
                    AutoName = vals[6] == "True";
                    IncludeHeaders = vals[7] == "True";
                    rd.Close();
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        public string GenerateFilename()
        {
            // The date and time text depends on the current culture. Slashes and backslashes
            // become dashes, and colons become spaces that the last replace turns into dashes, so
            // a time such as 3:04:05 PM becomes 3-04-05-PM.
            string fn = $"DBEData-{DateTime.Now.ToShortDateString()}-{DateTime.Now.ToLongTimeString()}.txt";
            fn = fn.Replace('/', '-');
            fn = fn.Replace('\\', '-');
            fn = fn.Replace(':', ' ');
            fn = fn.Replace(' ', '-');
            return fn;
        }

        // Run the schedule
        public bool Run()
        {
            // The settings are read from disk again on every run.
            Settings settings = SettingsTools.LoadFromFile();
            ProAction.Communicator communicator;
            if (settings.Mode == ProAction.ConnectionType.COM)
            {
                communicator = new ProAction.Communicator(new ProAction.SerialCommunication(settings.SerialPort, settings.BaudRate, settings.Parity, settings.DataBits, settings.StopBits));
            }
            else
            {
                communicator = new ProAction.Communicator(new ProAction.TCPIPCommunication(settings.TCPIPAddress, settings.TCPIPPort));
            }
            // Build the filename
            string fn;
            if (AutoName) fn = Path.Combine(ExportFolder, GenerateFilename());
            else fn = Path.Combine(ExportFolder, ExportFilename);
            // Only the file name is checked, so a dot in the folder name does not stop ".txt".
            if (!Path.GetFileName(fn).Contains(".")) fn += ".txt";
            // Open the file. A folder that does not exist fails the run.
            StreamWriter sw;
            try
            {
                sw = new StreamWriter(fn, false);
            }
            catch (Exception)
            {
                return false;
            }
            // Open the port
            if (!communicator.Open())
            {
                // Failure messages go into the export file, so the file exists even when the run
                // returns false.
                sw.WriteLine("Could not open the port.");
                sw.Close();
                sw.Dispose();
                return false;
            }
            // Upload the headers
            string output;
            if (IncludeHeaders)
            {
                output = communicator.UploadColumnNames(Slot, TableIndex);
                // Empty column names stop the run before any records are requested, and the port
                // is closed.
                if (output.Length == 0)
                {
                    sw.WriteLine("Could not get column names.");
                    sw.Close();
                    sw.Dispose();
                    communicator.Close();
                    return false;
                }
                sw.WriteLine(output);
            }
            // Get the records
            output = communicator.GetAllDatabaseData(Slot, TableIndex);
            // An empty result still returns true, but the table is not cleared.
            if (output.Length == 0) sw.WriteLine("Could not get database data. The database may be empty.");
            sw.WriteLine(output);
            sw.Close();
            sw.Dispose();
            // Clear the table
            if (ClearTable && output.Length > 0)
            {
                // The table is cleared only after its records have been written to the export
                // file and the file closed.
                communicator.ClearTableData(Slot, TableIndex);
            }
            // Close the port
            communicator.Close();
            return true;
        }
    }
}
