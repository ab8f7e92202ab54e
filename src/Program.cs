using System;
using System.IO;
using System.Windows.Forms;

namespace ProactionDB
{
    static class Program
    {
        /// <summary>
        /// A .DBE file given as the argument is opened by MainForm_Load; a .DBESchedule file is run
        /// and the program then closes by itself.
        /// </summary>
        public static string openFileName = "";
        public static string uploadFileName = "";

        [STAThread]
        static void Main(string[] args)
        {
            if (args.Length > 0)
            {
                if (Path.GetExtension(args[0]).Equals(".DBESchedule", StringComparison.OrdinalIgnoreCase)) uploadFileName = args[0];
                else openFileName = args[0];
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
