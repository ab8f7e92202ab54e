using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace ProactionDB
{
    /// <summary>
    /// Starts the external programs (Notepad, the PCE tools). A program that cannot be started
    /// throws; the caller reports it.
    /// </summary>
    public static class Utilities
    {
        public static void RunExternalExecutable(String fileName)
        {
            RunExternalExecutable(fileName, "");
        }

        public static void RunExternalExecutable(String fileName, String arguments)
        {
            Process.Start(fileName, arguments);
        }

        public static void ReportExternalExecutableError(String message)
        {
            MessageBox.Show(message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
