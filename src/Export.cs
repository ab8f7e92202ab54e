using System;
using System.Collections.Generic;
using System.IO;

namespace ProactionDB
{
    /// <summary>
    /// Writes grid rows to a text file, one row a line, fields separated by '|'.
    /// </summary>
    public static class Export
    {
        public static void ProcessExport(String fileName, List<String> rows)
        {
            File.WriteAllLines(fileName, rows.ToArray());
        }

        /// <summary>
        /// True for a row of separators only, such as the grid's new-row placeholder.
        /// </summary>
        public static Boolean IsEmptyRow(String row)
        {
            return row.Trim('|').Length == 0;
        }
    }
}
