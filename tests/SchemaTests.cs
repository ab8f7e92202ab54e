/*
 * Tests the schema editor window: reading a .DBE file into the table and field lists, and saving
 * with the title's modified marker. It also covers adding, editing and deleting tables and fields
 * within their limits, the rules for the TRUCK table, per-location renumbering and the serial
 * commands a table is sent as. Start writes the tables to a temp .DBE named after the test, sets
 * the indicator type in the shared settings and clears the message log before opening the form, so
 * each test's message assertions see only its own messages. Dialogs are answered through the Ui
 * helper before the click that opens them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using ProactionDB;
using Xunit;

namespace ProActionDBE.Tests
{
    public class SchemaTests
    {
        /// <summary>
        /// Location names as the editor lists them; a table's serial command numbers them 0, 1 and
        /// 2 after the # sign.
        /// </summary>
        private const string OnBoard = "On-Board Memory", Slot1 = "Slot 1 Memory Card", Slot2 = "Slot 2 Memory Card";

        private static DatabaseField F(string name, string type, int length)
        {
            return new DatabaseField { Name = name, DataType = type, Length = length };
        }

        private static DatabaseSchema T(int index, string name, string location, int rows, params DatabaseField[] fields)
        {
            DatabaseSchema schema = new DatabaseSchema { Index = index, Name = name, Location = location, Rows = rows };
            // Field indexes are assigned from 1 in the given order, so callers don't pass any.
            for (int i = 0; i < fields.Length; i++) { fields[i].Index = i + 1; schema.FieldList.Add(fields[i]); }
            return schema;
        }

        private static string Save(string name, params DatabaseSchema[] tables)
        {
            string file = Path.Combine(Path.GetTempPath(), name + ".DBE");
            new DatabaseFile().SaveFile(file, new List<DatabaseSchema>(tables));
            return file;
        }

        /// <summary>Starts with a file of TRUCK (50 rows of 14 bytes) and ORDERS (100 rows of 24 bytes), slots offered.</summary>
        private static MainForm Start(string name, params DatabaseSchema[] tables)
        {
            // The default fixture has row sizes of 10+4=14 and 4+20=24 bytes, giving table sizes
            // of 50×14=700 and 100×24=2400.
            if (tables.Length == 0) tables = new[] { T(1, "TRUCK", OnBoard, 50, F("ID", "string", 10), F("TARE", "real", 4)),
                T(2, "ORDERS", OnBoard, 100, F("ID", "integer", 4), F("NAME", "string", 20)) };
            Settings settings = SettingsTools.LoadFromFile();
            settings.IndicatorType = 1;
            SettingsTools.SaveToFile(settings);
            // Clearing the log here lets a test compare Ui.Messages whole, as the TRUCK test does.
            Ui.Messages.Clear();
            return Ui.Start(Save(name, tables));
        }

        private static ListView List(MainForm form, string name)
        {
            return Ui.Field<ListView>(form, name + "ListView");
        }

        /// <summary>The given columns of each row, e.g. "1 TRUCK|2 ORDERS".</summary>
        private static string Rows(MainForm form, string name, params int[] columns)
        {
            List<string> rows = new List<string>();
            // Table columns are 0 index, 1 name, 2 rows, 3 size in bytes and 4 location; field
            // columns are 0 index, 1 name, 2 type and 3 length.
            foreach (ListViewItem item in List(form, name).Items)
            {
                List<string> cells = new List<string>();
                foreach (int column in columns) cells.Add(item.SubItems[column].Text);
                rows.Add(string.Join(" ", cells));
            }
            return string.Join("|", rows);
        }

        private static void Select(MainForm form, string name, int row)
        {
            List(form, name).Items[row].Selected = true;
            // DoEvents lets the handlers for the new selection run before the next step, so the
            // fields list follows the selected table.
            Application.DoEvents();
        }

        private static void AddTable(MainForm form, string name, string location)
        {
            // Fills in the add-table dialog's name and location and presses OK.
            Ui.Answer(Ui.Fill("okButton", "nameTextBox", name, "locationComboBox", location));
            Ui.Click(form, "tableAddButton");
        }

        private static string LastMessage()
        {
            return Ui.Messages[Ui.Messages.Count - 1];
        }

        [Fact]
        public void OpenShowsTablesFieldsAndSizesAndABadFileGivesTheError()
        {
            string bad = Path.Combine(Path.GetTempPath(), "SchemaBad.DBE");
            File.WriteAllText(bad, "not a schema");
            using (MainForm form = Start("SchemaOpen"))
            {
                Assert.Equal("ProAction DBE - [SchemaOpen]", form.Text);
                // Sizes are rows times row size, 50×14=700 and 100×24=2400. The fields shown are
                // those of TRUCK, the first table.
                Assert.Equal("TRUCK 700|ORDERS 2400", Rows(form, "tables", 1, 3));
                Assert.Equal("ID string 10|TARE real 4", Rows(form, "fields", 1, 2, 3));

                // A file that can't be read shows an error starting with File Open Error and
                // leaves an empty, untitled window.
                Ui.Answer(Ui.Pick(bad), Ui.Press(DialogResult.OK));
                Ui.Click(form, "openToolStripButton");
                Assert.StartsWith("File Open Error", LastMessage());
                Assert.Equal("ProAction DBE", form.Text);
                Assert.Empty(List(form, "tables").Items);

                Ui.Answer(Ui.Pick(Path.Combine(Path.GetTempPath(), "SchemaOpen.DBE")));
                Ui.Click(form, "fileOpenToolStripMenuItem");
                Assert.Equal("TRUCK|ORDERS", Rows(form, "tables", 1));
            }
        }

        [Fact]
        public void SaveAsSaveCloseAndExitAskAndWriteTheFile()
        {
            string copy = Path.Combine(Path.GetTempPath(), "SchemaCopy.DBE"), fresh = Path.Combine(Path.GetTempPath(), "SchemaNew.DBE");
            File.Delete(copy);
            File.Delete(fresh);
            using (MainForm form = Start("SchemaSave"))
            {
                // Any change adds a trailing asterisk to the title; Save As switches the title to
                // the new file name and clears the mark.
                AddTable(form, "A", OnBoard);
                Assert.Equal("ProAction DBE - [SchemaSave]*", form.Text);
                Ui.Answer(Ui.Pick(copy));
                Ui.Click(form, "fileSaveAsToolStripMenuItem");
                Assert.Equal("ProAction DBE - [SchemaCopy]", form.Text);
                // Three tables: TRUCK, ORDERS and A.
                Assert.Equal(3, new DatabaseFile().ReadFile(copy).Count);

                AddTable(form, "B", OnBoard);
                // Cancel at the close question keeps the file open and still modified.
                Ui.Answer(Ui.Press(DialogResult.Cancel));
                Ui.Click(form, "fileCloseToolStripMenuItem");
                Assert.Equal("ProAction DBE - [SchemaCopy]*", form.Text);
                Ui.Click(form, "saveToolStripButton");
                Assert.Equal("ProAction DBE - [SchemaCopy]", form.Text);
                Assert.Equal(4, new DatabaseFile().ReadFile(copy).Count);

                // Closing a saved file returns to an untitled window, where C is then added.
                Ui.Click(form, "fileCloseToolStripMenuItem");
                AddTable(form, "C", OnBoard);
                // Yes to saving followed by Cancel in the file picker keeps the window open and
                // modified, and Exit behaves the same way.
                Ui.Answer(Ui.Press(DialogResult.Yes), Ui.Press(DialogResult.Cancel));
                Ui.Click(form, "fileCloseToolStripMenuItem");
                Assert.Equal("ProAction DBE*", form.Text);
                Ui.Answer(Ui.Press(DialogResult.Yes), Ui.Press(DialogResult.Cancel));
                Ui.Click(form, "fileExitToolStripMenuItem");
                Assert.True(form.Visible);
                // Saving to a new file on Exit writes only C and hides the window.
                Ui.Answer(Ui.Press(DialogResult.Yes), Ui.Pick(fresh));
                Ui.Click(form, "fileExitToolStripMenuItem");
                Assert.Equal("Save the changes?", Ui.Messages[Ui.Messages.Count - 2]);
                Assert.False(form.Visible);
                Assert.Equal("C", new DatabaseFile().ReadFile(fresh)[0].Name);
            }
        }

        [Fact]
        public void TablesAreAddedEditedAndDeletedUpToEight()
        {
            using (MainForm form = Start("SchemaTables"))
            {
                // Indexes run per location: A is the first Slot 1 table, and B is the third on
                // board after TRUCK and ORDERS.
                AddTable(form, "A", Slot1);
                AddTable(form, "B", OnBoard);
                Assert.Equal("1 TRUCK|2 ORDERS|1 A|3 B", Rows(form, "tables", 0, 1));

                Select(form, "tables", 1);
                // Editing ORDERS moves it to Slot 2 with 10 rows, so its size becomes 10×24=240,
                // and B, now second on board, is renumbered to 2.
                Ui.Answer(Ui.Fill("okButton", "nameTextBox", "ITEMS", "rowsNumericUpDown", 10, "locationComboBox", Slot2));
                Ui.Call(form, "tablesListView_DoubleClick", null, EventArgs.Empty);
                Assert.Equal("1 ITEMS 10 240 " + Slot2, Rows(form, "tables", 0, 1, 2, 3, 4).Split('|')[1]);
                Assert.Equal("1 TRUCK|1 ITEMS|1 A|2 B", Rows(form, "tables", 0, 1));

                // Deleting A after answering Yes leaves Slot 1 empty and the other tables
                // unchanged.
                Select(form, "tables", 2);
                Ui.Answer(Ui.Press(DialogResult.Yes));
                Ui.Click(form, "tableDeleteButton");
                Assert.Equal("1 TRUCK|1 ITEMS|2 B", Rows(form, "tables", 0, 1));

                // N3 to N7 bring the count to eight, and a ninth add only shows the limit message.
                for (int i = 3; i < 8; i++) AddTable(form, "N" + i, Slot1);
                Ui.Answer(Ui.Press(DialogResult.OK));
                Ui.Click(form, "tableAddButton");
                Assert.Equal("The maximum number of tables is 8.", LastMessage());
                Assert.Equal(8, List(form, "tables").Items.Count);
                Ui.Click(form, "saveToolStripButton");
                Assert.Equal(240, new DatabaseFile().ReadFile(Path.Combine(Path.GetTempPath(), "SchemaTables.DBE"))[1].Size);
            }
        }

        [Fact]
        public void FieldsAreAddedEditedAndDeletedUpToTwentyAndSizesFollow()
        {
            using (MainForm form = Start("SchemaFields"))
            {
                // WHEN is added as a datetime and gets length 4. NAME is then edited to 30 and ID
                // deleted, which renumbers the remaining fields from 1.
                Select(form, "tables", 1);
                Ui.Answer(Ui.Fill("okButton", "nameTextBox", "WHEN", "typeComboBox", "datetime"));
                Ui.Click(form, "fieldAddButton");
                Select(form, "fields", 1);
                Ui.Answer(Ui.Fill("okButton", "lengthNumericUpDown", 30));
                Ui.Call(form, "fieldsListView_DoubleClick", null, EventArgs.Empty);
                Select(form, "fields", 0);
                Ui.Answer(Ui.Press(DialogResult.Yes));
                Ui.Click(form, "fieldDeleteButton");
                Assert.Equal("1 NAME string 30|2 WHEN datetime 4", Rows(form, "fields", 0, 1, 2, 3));
                // ORDERS is now 100 rows of 30+4=34 bytes, 3400 in all.
                Assert.Equal("ORDERS 3400", Rows(form, "tables", 1, 3).Split('|')[1]);

                // F2 to F19 add 18 fields to the 2 already there, reaching the limit of 20.
                for (int i = 2; i < 20; i++)
                {
                    Ui.Answer(Ui.Fill("okButton", "nameTextBox", "F" + i));
                    Ui.Click(form, "fieldAddButton");
                }
                Ui.Answer(Ui.Press(DialogResult.OK));
                Ui.Click(form, "fieldAddButton");
                Assert.Equal("The maximum number of fields is 20.", LastMessage());
                Assert.Equal(20, List(form, "fields").Items.Count);
                Ui.Click(form, "saveToolStripButton");
            }
        }

        [Fact]
        public void TablesAreRenumberedPerLocationFromTwoWithoutTruck()
        {
            // Starts without TRUCK and with indexes out of order; as the result shows, the delete
            // removes A, the first row.
            using (MainForm form = Start("SchemaRenumber", T(2, "A", OnBoard, 1), T(1, "B", Slot1, 1), T(3, "C", OnBoard, 1),
                T(1, "D", Slot2, 1), T(2, "E", Slot1, 1)))
            {
                Ui.Answer(Ui.Press(DialogResult.Yes));
                Ui.Click(form, "tableDeleteButton");
                // Renumbering is per location and in list order. On board starts at 2 even with no
                // TRUCK, while Slot 1 and Slot 2 start at 1.
                Assert.Equal("1 B|2 C|1 D|2 E", Rows(form, "tables", 0, 1));
                AddTable(form, "F", Slot2);
                Assert.Equal("2 F", Rows(form, "tables", 0, 1).Split('|')[4]);
                // E is table 2 of Slot 1, written as 2#1 in its serial command.
                Assert.StartsWith("DB.ALIAS.2#1=E\r", ((DatabaseSchema)List(form, "tables").Items[3].Tag).GetSerialCommand());
                Ui.Click(form, "saveToolStripButton");
            }
        }

        [Fact]
        public void TruckCanBeNeitherEditedNorDeletedNorGivenFields()
        {
            using (MainForm form = Start("SchemaTruck", T(1, "Truck", OnBoard, 5, F("ID", "string", 10)), T(2, "A", OnBoard, 1)))
            {
                // The first table, named Truck and on board as index 1, gets the TRUCK rules, so
                // all five edit, delete and field buttons are off.
                foreach (string button in new[] { "tableEditButton", "tableDeleteButton", "fieldAddButton", "fieldEditButton", "fieldDeleteButton" })
                    Assert.False(Ui.Field<Button>(form, button).Enabled);
                Ui.Answer(Ui.Press(DialogResult.OK), Ui.Press(DialogResult.OK));
                // Calling the handlers directly is still refused, each with its own message, and
                // nothing changes: sizes stay at 5×10=50 and 0 for the table with no fields, and
                // the title gains no asterisk.
                Ui.Call(form, "tableEditButton_Click", null, EventArgs.Empty);
                Ui.Call(form, "tableDeleteButton_Click", null, EventArgs.Empty);
                Assert.Equal(new[] { "The table TRUCK cannot be edited.", "The table TRUCK cannot be deleted." }, Ui.Messages);
                Assert.Equal("1 Truck 5 50|2 A 1 0", Rows(form, "tables", 0, 1, 2, 3));
                Assert.Equal("ProAction DBE - [SchemaTruck]", form.Text);
            }
        }

        [Theory]
        [InlineData("double", 8)]
        [InlineData("string", 30)]
        public void FieldLengthsAreFixedButStringsAndTheFormShowsTheTotalSize(string type, int length)
        {
            using (MainForm form = Start("SchemaSizes"))
            {
                Select(form, "tables", 1);
                string total = null;
                Ui.Answer(f =>
                {
                    // The length is set before the type, so the type's fixed length has to
                    // override it: double gives 8, while a string keeps 30.
                    Ui.Field<NumericUpDown>(f, "lengthNumericUpDown").Value = 30;
                    Ui.Field<ComboBox>(f, "typeComboBox").Text = type;
                    total = Ui.Field<Label>(f, "totalSizeLabel").Text;
                    Ui.Fill("okButton", "nameTextBox", "X")(f);
                });
                Ui.Click(form, "fieldAddButton");
                // The label shows the size of all tables including the new field, 700 + 2400 +
                // 100×length, which is 3900 for double and 6100 for string.
                Assert.Equal("Total Size: " + (3100 + length * 100) + " bytes", total);
                Assert.Equal("X " + type + " " + length, Rows(form, "fields", 1, 2, 3).Split('|')[2]);
                // ORDERS grows to 100 rows of 24 + length bytes.
                Assert.Equal(((24 + length) * 100).ToString(), Rows(form, "tables", 3).Split('|')[1]);
                Ui.Click(form, "saveToolStripButton");
            }
        }

        [Fact]
        public void SerialCommandsDefineTheTableWithTheTypeCodes()
        {
            // Each table becomes an ALIAS line and a SCHEMA line, each ended by a carriage return
            // and addressed as index#location. The schema gives the row count, then name, type
            // code and length for each field; the codes asserted are byte 1, short 2, integer 3,
            // real 4, double 5, string 7 and datetime 8.
            Assert.Equal("DB.ALIAS.2#0=ORDERS\rDB.SCHEMA.2#0=100,ID,3,4,NAME,7,20\r",
                T(2, "ORDERS", OnBoard, 100, F("ID", "integer", 4), F("NAME", "string", 20)).GetSerialCommand());
            Assert.Equal("DB.ALIAS.3#2=ALL\rDB.SCHEMA.3#2=5,B,1,1,S,2,2,R,4,4,D,5,8,W,8,4\r",
                T(3, "ALL", Slot2, 5, F("B", "byte", 1), F("S", "short", 2), F("R", "real", 4), F("D", "double", 8), F("W", "datetime", 4)).GetSerialCommand());
        }

        [Theory]
        [InlineData("not a schema")]
        [InlineData("<Settings><Mode>1</Mode></Settings>")]
        [InlineData(null)]
        public void AFileThatDoesNotReadThrows(string text)
        {
            string file = Path.Combine(Path.GetTempPath(), "SchemaUnread.DBE");
            File.Delete(file);
            // Plain text, XML of another kind and a missing file all make ReadFile throw.
            if (text != null) File.WriteAllText(file, text);
            Assert.ThrowsAny<Exception>(() => new DatabaseFile().ReadFile(file));
        }
    }
}
