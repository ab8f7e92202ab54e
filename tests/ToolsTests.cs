/*
 * Tests the tool and help commands by putting small shell scripts in place of the outside
 * programs, found through PATH or MONO_HELP_VIEWER, which are restored in finally blocks. Each
 * script writes what it was given to a .out file beside it, which Recorded waits for, reads and
 * deletes. Dialogs opened by the commands are answered through the Ui.Answer queue, and the texts
 * they showed are checked in Ui.Messages.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using ProactionDB;
using Xunit;

namespace ProActionDBE.Tests
{
    public class ToolsTests
    {
        private static readonly string folder = Path.Combine(Path.GetTempPath(), "ToolsTests");

        /// <summary>A program in the test folder that copies its argument, or the file it names, to name.out.</summary>
        private static string Recorder(string name, string copy)
        {
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, name);
            // $0 is the script's own path, so cat copies the named file and echo writes the
            // argument itself to name.out.
            File.WriteAllText(file, "#!/bin/sh\n" + copy + " \"$1\" > \"$0.out\"\n");
            Process.Start("chmod", "+x \"" + file + "\"").WaitForExit();
            // A stale output from an earlier run would satisfy Recorded at once, so it is removed
            // first.
            File.Delete(file + ".out");
            return file;
        }

        private static string Recorded(string program)
        {
            // Polls up to 50 times at 100 ms, about five seconds. The extra 200 ms lets the script
            // finish writing, since the shell creates the redirected file before the copy runs.
            for (int i = 0; i < 50 && !File.Exists(program + ".out"); i++) Thread.Sleep(100);
            Thread.Sleep(200);
            string text = File.ReadAllText(program + ".out");
            File.Delete(program + ".out");
            return text;
        }

        [Fact]
        public void ShowDownloadCommandsOpensTheSchemaCommandsInNotepad()
        {
            string notepad = Recorder("NotePad.exe", "cat");
            string path = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("PATH", folder + ":" + path);
            DatabaseSchema schema = new DatabaseSchema { Name = "ORDERS", Index = 2, Location = "On-Board Memory", Rows = 50 };
            schema.FieldList.Add(new DatabaseField { Index = 1, Name = "N", DataType = "integer", Length = 4 });
            string dbe = Path.Combine(folder, "orders.DBE");
            new DatabaseFile().SaveFile(dbe, new List<DatabaseSchema> { schema });
            try
            {
                using (MainForm main = Ui.Start(dbe))
                {
                    Ui.Click(main, "fileShowDownloadCommandsToolStripMenuItem");
                    // The expected commands carry the schema index 2, the name, the 50 rows, and
                    // the field's name and length, with each line ending in CRLF.
                    Assert.Equal("DB.ALIAS.2#0=ORDERS\r\nDB.SCHEMA.2#0=50,N,3,4\r\n", Recorded(notepad));
                }
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
            }
        }

        [Fact]
        public void PceToolsAskForTheProgramUntilItStartsAndSaveItsPath()
        {
            Settings settings = SettingsTools.LoadFromFile();
            settings.PCEEPath = "";
            settings.PCESimulatorPath = "";
            SettingsTools.SaveToFile(settings);
            using (MainForm main = Ui.Start())
            {
                // Messages already recorded by earlier answers are skipped, so only this command's
                // dialogs are compared.
                int answered = Ui.Messages.Count;
                Ui.Answer(form =>
                {
                    Ui.Answer(Ui.Press(DialogResult.OK));
                    // An empty path only shows a message box, answered by the OK queued just
                    // above, and leaves the path form open with no result.
                    Ui.Fill("okButton", "pathTextBox", "")(form);
                    Assert.Equal(DialogResult.None, form.DialogResult);
                    // These answers are queued before the bad path is submitted: the OK answers
                    // the message that follows, and the Fill answers the second path form with a
                    // program that exists.
                    Ui.Answer(Ui.Press(DialogResult.OK), Ui.Fill("okButton", "pathTextBox", "/bin/true"));
                    Ui.Fill("okButton", "pathTextBox", "/nonexistent/pcee")(form);
                });
                Ui.Click(main, "pCEEditorToolStripMenuItem");
                Assert.Equal(new[] { "Tool Path", "Enter the path of the program.", "Cannot find the specified file", "Tool Path" },
                    Ui.Messages.GetRange(answered, Ui.Messages.Count - answered));
                Assert.Equal("/bin/true", SettingsTools.LoadFromFile().PCEEPath);

                Ui.Answer(Ui.Press(DialogResult.Cancel));
                Ui.Click(main, "pCESimulatorToolStripMenuItem");
                Assert.Equal("", SettingsTools.LoadFromFile().PCESimulatorPath);
                // Four messages come from the editor command, plus the one path form cancelled
                // here.
                Assert.Equal(answered + 5, Ui.Messages.Count);
            }
        }

        [Fact]
        public void HelpContentsAndTheToolBarHelpOpenTheHelpFileInTheViewer()
        {
            Assert.True(File.Exists(Path.Combine(Path.GetDirectoryName(new Uri(typeof(MainForm).Assembly.CodeBase).LocalPath), "ProActionDBE.chm")));
            string viewer = Recorder("helpviewer", "echo");
            Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", viewer);
            try
            {
                using (MainForm main = Ui.Start())
                {
                    foreach (string item in new[] { "helpContentsToolStripMenuItem", "helpToolStripButton" })
                    {
                        Ui.Click(main, item);
                        // Trim drops echo's newline, and GetFullPath puts the recorded path in the
                        // same form as the expected one.
                        string help = Recorded(viewer).Trim();
                        Assert.Equal(Path.Combine(Application.StartupPath, "ProActionDBE.chm"), Path.GetFullPath(help));
                    }
                }
            }
            finally
            {
                Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", null);
            }
        }

        [Fact]
        public void AboutFromTheMenuAndTheToolBarShowsTheProductNameAndVersion()
        {
            using (MainForm main = Ui.Start())
            {
                foreach (string item in new[] { "helpAboutToolStripMenuItem", "aboutToolStripButton" })
                {
                    // The answer is queued before the click because the About form is modal, and
                    // the click does not return until okButton closes it.
                    Ui.Answer(form =>
                    {
                        Assert.Equal("ProAction DBE", Ui.Field<Label>(form, "productLabel").Text);
                        Assert.StartsWith("Version 1.0.0", Ui.Field<Label>(form, "versionLabel").Text);
                        Ui.Click(form, "okButton");
                    });
                    Ui.Click(main, item);
                    Assert.Equal("About", Ui.Messages[Ui.Messages.Count - 1]);
                }
            }
        }
    }
}
