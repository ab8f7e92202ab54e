using System;

namespace ProactionDB
{
    /// <summary>
    /// One field of a table. DataType is one of "byte", "short", "integer", "real", "double",
    /// "string" or "datetime"; Length is its size in bytes.
    /// </summary>
    public class DatabaseField
    {
        public Int32 Index;
        public String Name;
        public String DataType;
        public Int32 Length;

        public DatabaseField()
        {
            Name = "";
            DataType = "";
        }
    }
}
