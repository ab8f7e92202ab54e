using System;
using System.Collections.Generic;
using System.Text;

namespace ProactionDB
{
    /// <summary>
    /// One table of the indicator. Index is 1-based within its location; Location is
    /// "On-Board Memory", "Slot 1 Memory Card" or "Slot 2 Memory Card".
    /// </summary>
    public class DatabaseSchema
    {
        public Int32 Index;
        public String Name;
        public Int32 Rows;
        public Int32 Size;
        public String Location;
        public List<DatabaseField> FieldList;

        /// <summary>
        /// Position of each type name is its type code on the indicator.
        /// </summary>
        private static readonly String[] typeCodes = { "", "byte", "short", "integer", "real", "double", "", "string", "datetime" };

        public DatabaseSchema()
        {
            Name = "";
            Location = "";
            FieldList = new List<DatabaseField>();
        }

        /// <summary>
        /// 0 for on-board memory, 1 and 2 for the memory card slots. Get-only, so it is not saved.
        /// </summary>
        public Int32 SlotNumber
        {
            get
            {
                if (Location == "Slot 1 Memory Card") return 1;
                if (Location == "Slot 2 Memory Card") return 2;
                return 0;
            }
        }

        /// <summary>
        /// The commands that define the table, each ended by CR, for example
        /// "DB.ALIAS.2#0=ORDERS\rDB.SCHEMA.2#0=100,ID,3,4,NAME,7,20\r".
        /// </summary>
        public String GetSerialCommand()
        {
            StringBuilder command = new StringBuilder();
            command.AppendFormat("DB.ALIAS.{0}#{1}={2}\r", Index, SlotNumber, Name);
            command.AppendFormat("DB.SCHEMA.{0}#{1}={2}", Index, SlotNumber, Rows);
            foreach (DatabaseField field in FieldList)
            {
                command.AppendFormat(",{0},{1},{2}", field.Name, Array.IndexOf(typeCodes, field.DataType), field.Length);
            }
            command.Append("\r");
            return command.ToString();
        }

        public override String ToString()
        {
            StringBuilder text = new StringBuilder();
            text.AppendLine("Table: " + Name);
            text.AppendLine("Index: " + Index);
            text.AppendLine("Location: " + Location);
            text.AppendLine("Rows: " + Rows);
            text.AppendLine("Size: " + Size + " bytes");
            foreach (DatabaseField field in FieldList)
            {
                text.AppendLine(String.Format("    Field {0}: {1}, {2}, {3} bytes", field.Index, field.Name, field.DataType, field.Length));
            }
            text.AppendLine();
            return text.ToString();
        }
    }
}
