// Stand-in for the weighing indicator, a device these machines lack. It listens on 127.0.0.1
// (port from the argument, default 10001), keeps its tables in memory and answers the database
// commands of ../../../shared/INDICATOR.md from what it was sent. It does not echo commands.
// Start it with: mono stubs/Indicator/bin/Debug/net48/Indicator.exe [port]
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace IndicatorStandIn
{
    public class Indicator
    {
        private class Table
        {
            public String Name;
            public Int32 Rows;
            public String[] Fields = new String[0]; // name, type, length, name, type, length, ...
            public List<String> Records = new List<String>();
            public List<String> Cells = new List<String>(); // the record being built
        }

        private TcpListener listener;
        private List<Table>[] slots = { new List<Table>(), new List<Table>(), new List<Table>() };

        static void Main(String[] args)
        {
            Int32 port = args.Length > 0 ? Int32.Parse(args[0]) : 10001;
            Start(port);
            Console.WriteLine("Indicator stand-in listening on 127.0.0.1:{0}", port);
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>
        /// Listens on 127.0.0.1 at the port (0 picks a free one, see Port) on a background thread.
        /// </summary>
        public static Indicator Start(Int32 port)
        {
            Indicator indicator = new Indicator();
            Table truck = new Table();
            truck.Name = "TRUCK";
            truck.Rows = 100;
            truck.Fields = new String[] { "ID", "7", "10", "TARE", "3", "4" };
            indicator.slots[0].Add(truck);
            indicator.listener = new TcpListener(IPAddress.Loopback, port);
            indicator.listener.Start();
            Thread thread = new Thread(indicator.Listen);
            thread.IsBackground = true;
            thread.Start();
            return indicator;
        }

        public Int32 Port
        {
            get { return ((IPEndPoint)listener.LocalEndpoint).Port; }
        }

        public void Stop()
        {
            listener.Stop();
        }

        private void Listen()
        {
            try
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    Thread thread = new Thread(() => Serve(client));
                    thread.IsBackground = true;
                    thread.Start();
                }
            }
            catch (Exception)
            {
                // Stopped.
            }
        }

        /// <summary>
        /// Reads CR-ended commands and writes each reply, every line ended by CR LF.
        /// </summary>
        private void Serve(TcpClient client)
        {
            try
            {
                using (client)
                {
                    NetworkStream stream = client.GetStream();
                    StringBuilder line = new StringBuilder();
                    Int32 c;
                    while ((c = stream.ReadByte()) >= 0)
                    {
                        if (c != '\r' && c != '\n')
                        {
                            line.Append((Char)c);
                            continue;
                        }
                        if (line.Length == 0) continue;
                        String reply;
                        lock (slots)
                        {
                            reply = Answer(line.ToString()) + "\r\n";
                        }
                        line.Length = 0;
                        Byte[] bytes = Encoding.ASCII.GetBytes(reply);
                        stream.Write(bytes, 0, bytes.Length);
                    }
                }
            }
            catch (Exception)
            {
                // The connection was dropped.
            }
        }

        /// <summary>
        /// The reply lines joined by CR LF; a reply of several lines ends with an empty line.
        /// </summary>
        private String Answer(String command)
        {
            List<String> lines = new List<String>();
            if (command == "DB.LIST")
            {
                for (Int32 s = 0; s < slots.Length; s++)
                {
                    foreach (Table t in slots[s]) lines.Add(s + "|" + t.Name);
                }
                lines.Add("");
                return String.Join("\r\n", lines.ToArray());
            }

            Match match = Regex.Match(command, @"^DB\.(ALIAS|SCHEMA|CLEAR|DATA)\.(\d{1,3})#([0-2])(=(.*))?$");
            if (!match.Success) return "??";
            String verb = match.Groups[1].Value;
            Int32 index = Int32.Parse(match.Groups[2].Value);
            List<Table> slot = slots[Int32.Parse(match.Groups[3].Value)];
            Boolean set = match.Groups[4].Success;
            String value = match.Groups[5].Value;

            if (verb == "ALIAS" && set && index == slot.Count + 1) slot.Add(new Table());
            if (index < 1 || index > slot.Count) return "??";
            Table table = slot[index - 1];

            if (verb == "ALIAS" && set)
            {
                table.Name = value;
            }
            else if (verb == "SCHEMA" && set)
            {
                String[] tokens = value.Split(',');
                Int32 rows;
                if (tokens.Length % 3 != 1 || !Int32.TryParse(tokens[0], out rows)) return "??";
                for (Int32 i = 1; i < tokens.Length; i += 3)
                {
                    Int32 length;
                    if (tokens[i + 1].Length != 1 || "1234578".IndexOf(tokens[i + 1]) < 0 || !Int32.TryParse(tokens[i + 2], out length)) return "??";
                }
                table.Rows = rows;
                table.Fields = new String[tokens.Length - 1];
                Array.Copy(tokens, 1, table.Fields, 0, table.Fields.Length);
                table.Records.Clear();
                table.Cells.Clear();
            }
            else if (verb == "SCHEMA")
            {
                lines.Add(table.Rows.ToString());
                lines.Add(table.Records.Count.ToString());
                lines.AddRange(table.Fields);
                return String.Join(",", lines.ToArray());
            }
            else if (verb == "CLEAR" && !set)
            {
                table.Records.Clear();
                table.Cells.Clear();
            }
            else if (verb == "DATA" && set)
            {
                // A cell ending with "|" is followed by another; the last one stores the record.
                Boolean more = value.EndsWith("|");
                String cell = more ? value.Substring(0, value.Length - 1) : value;
                Int32 field = table.Cells.Count;
                Int32 fields = table.Fields.Length / 3;
                if (field >= fields || more == (field + 1 == fields) || table.Records.Count >= table.Rows
                    || !IsValid(table.Fields[field * 3 + 1], cell))
                {
                    table.Cells.Clear();
                    return "??";
                }
                table.Cells.Add(cell);
                if (!more)
                {
                    table.Records.Add(String.Join("|", table.Cells.ToArray()));
                    table.Cells.Clear();
                }
            }
            else if (verb == "DATA")
            {
                lines.AddRange(table.Records);
                lines.Add("");
                return String.Join("\r\n", lines.ToArray());
            }
            else
            {
                return "??";
            }
            return "OK";
        }

        /// <summary>
        /// Numbers in the invariant culture, datetime as "ddMMyyyy HHmm", any text for a string.
        /// </summary>
        private static Boolean IsValid(String type, String value)
        {
            CultureInfo invariant = CultureInfo.InvariantCulture;
            Byte b;
            Int16 s;
            Int32 i;
            Double d;
            DateTime t;
            switch (type)
            {
                case "1": return Byte.TryParse(value, NumberStyles.Integer, invariant, out b);
                case "2": return Int16.TryParse(value, NumberStyles.Integer, invariant, out s);
                case "3": return Int32.TryParse(value, NumberStyles.Integer, invariant, out i);
                case "4":
                case "5": return Double.TryParse(value, NumberStyles.Float, invariant, out d);
                case "8": return DateTime.TryParseExact(value, "ddMMyyyy HHmm", invariant, DateTimeStyles.None, out t);
                default: return true;
            }
        }
    }
}
