using System;
using System.Collections.Generic;
using System.Text;

namespace ProAction
{
    /// <summary>
    /// A transport to the indicator. ReadByte returns -1 when nothing arrives within about 2 s.
    /// </summary>
    public interface ICommunication
    {
        Boolean Open();
        void Close();
        void Write(String text);
        Int32 ReadByte();
    }

    /// <summary>
    /// Sends CR-ended commands to the indicator and reads its reply lines, over either transport.
    /// </summary>
    public class Communicator
    {
        private ICommunication connection;
        private Boolean lastWasCR;

        public Communicator(ICommunication connection)
        {
            this.connection = connection;
        }

        public Boolean Open()
        {
            lastWasCR = false;
            return connection.Open();
        }

        public void Close()
        {
            connection.Close();
        }

        public void SendCommand(String command)
        {
            connection.Write(command + "\r");
        }

        /// <summary>
        /// One reply line without its ending (CR, LF or CR LF), or "" when nothing arrives within
        /// the timeout.
        /// </summary>
        public String GetSingleResponseLine()
        {
            StringBuilder line = new StringBuilder();
            while (true)
            {
                Int32 c = connection.ReadByte();
                if (c < 0) return line.ToString();
                if (c == '\n' && lastWasCR)
                {
                    lastWasCR = false;
                    continue;
                }
                lastWasCR = c == '\r';
                if (c == '\r' || c == '\n') return line.ToString();
                line.Append((Char)c);
            }
        }

        /// <summary>
        /// The DB.LIST lines ("slot|name"). Opens and closes the connection itself; an empty list
        /// when it cannot connect.
        /// </summary>
        public List<String> UploadDatabases()
        {
            List<String> lines = new List<String>();
            if (!Open()) return lines;
            lines = ReadLines("DB.LIST");
            Close();
            return lines;
        }

        /// <summary>
        /// The field names of the table joined by "|", or "" when the indicator gives none.
        /// </summary>
        public String UploadColumnNames(Int32 slot, Int32 table)
        {
            String reply = Ask(String.Format("DB.SCHEMA.{0}#{1}", table, slot));
            String[] tokens = reply.Split(',');
            List<String> names = new List<String>();
            // rows,records,name,type,length,...
            for (Int32 i = 2; i < tokens.Length; i += 3)
            {
                names.Add(tokens[i]);
            }
            return String.Join("|", names.ToArray());
        }

        /// <summary>
        /// The table's record lines joined by CR LF, or "" when it has none.
        /// </summary>
        public String GetAllDatabaseData(Int32 slot, Int32 table)
        {
            return String.Join("\r\n", ReadLines(String.Format("DB.DATA.{0}#{1}", table, slot)).ToArray());
        }

        public void ClearTableData(Int32 slot, Int32 table)
        {
            Ask(String.Format("DB.CLEAR.{0}#{1}", table, slot));
        }

        /// <summary>
        /// Sends the command and returns the first reply line, skipping one echo of the command.
        /// </summary>
        private String Ask(String command)
        {
            SendCommand(command);
            String line = GetSingleResponseLine();
            if (line.Contains(command)) line = GetSingleResponseLine();
            return line;
        }

        /// <summary>
        /// The reply lines up to the empty line; a refusal gives none.
        /// </summary>
        private List<String> ReadLines(String command)
        {
            List<String> lines = new List<String>();
            String line = Ask(command);
            while (line.Length > 0 && !line.Contains("??"))
            {
                lines.Add(line);
                line = GetSingleResponseLine();
            }
            return lines;
        }
    }
}
