using System;
using System.Collections.Generic;
using System.IO;

namespace ProactionDB
{
    /// <summary>
    /// Reads the rows of an exported text file. Empty lines are skipped.
    /// </summary>
    public static class Import
    {
        public static List<String> ProcessImport(String fileName)
        {
            List<String> rows = new List<String>();
            foreach (String line in File.ReadAllLines(fileName))
            {
                if (line.Length > 0) rows.Add(line);
            }
            return rows;
        }
    }
}
