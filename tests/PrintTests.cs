/*
 * Checks the schema printing path by drawing pages onto white bitmaps with no printer and turning
 * them into pixel arrays. Pages are then compared whole, against a document built directly with
 * the expected header and footer, or through the Ink and Lines probes that find dark pixels and
 * runs of inked rows. The form tests drive MainForm through the Ui helper, whose queued answers
 * reply to the dialogs a click opens, and read its private controls by name. Temp files are
 * deleted before use so that a leftover file can't satisfy an assertion.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ProAction;
using ProactionDB;
using Xunit;

namespace ProActionDBE.Tests
{
    public class PrintTests
    {
        /// <summary>
        /// Bitmap size in pixels. Render puts the margin box 100 pixels in from every edge, so body
        /// text is expected within x 100..750 and y 100..1000.
        /// </summary>
        private const int W = 850, H = 1100;

        private static DatabaseSchema Orders()
        {
            // Fixture table reused by the print and grid tests: ORDERS, table 2 on board, with one
            // integer and one string field.
            return new DatabaseSchema { Name = "ORDERS", Index = 2, Location = "On-Board Memory", Rows = 50, FieldList = {
                new DatabaseField { Index = 1, Name = "N", DataType = "integer", Length = 4 },
                new DatabaseField { Index = 2, Name = "T", DataType = "string", Length = 10 } } };
        }

        private static string Temp(string name)
        {
            string file = Path.Combine(Path.GetTempPath(), name);
            // File.Delete does nothing when the file is absent, so this clears any earlier run's
            // output before a test writes to the path and reads it back.
            File.Delete(file);
            return file;
        }

        private static PrintTextDocument Document(string text, string header, string footer)
        {
            // Prints the whole text with word wrap. The header and footer are printed only when
            // given, so passing null turns each off, and DocumentName is what the &n code fills
            // in.
            return new PrintTextDocument(text, 0, text.Length) { DocumentName = "SCHEMA", Header = header, Footer = footer,
                PrintHeader = header != null, PrintFooter = footer != null, PrintMode = PrintTextMode.WordWrap };
        }

        /// <summary>Each page's pixels, laid out on a bitmap with no printer.</summary>
        private static List<int[]> Render(PrintDocument document)
        {
            List<int[]> pages = new List<int[]>();
            // The preview controller keeps the document from reaching a printer. OnBeginPrint is
            // called before the first page so that each run starts from the beginning, which the
            // repeat-render test relies on.
            document.PrintController = new PreviewPrintController();
            Ui.Call(document, "OnBeginPrint", new PrintEventArgs());
            PrintPageEventArgs e;
            do
            {
                using (Bitmap page = new Bitmap(W, H, PixelFormat.Format32bppArgb))
                {
                    using (Graphics g = Graphics.FromImage(page))
                    {
                        g.Clear(Color.White);
                        // Margin bounds are the page less 100 pixels on each side; the page
                        // settings argument is left null.
                        e = new PrintPageEventArgs(g, new Rectangle(100, 100, W - 200, H - 200), new Rectangle(0, 0, W, H), null);
                        Ui.Call(document, "OnPrintPage", e);
                    }
                    // Copies the rendered page out as 32-bit ARGB ints, one per pixel, row by row,
                    // so two pages compare equal only if every pixel matches.
                    BitmapData data = page.LockBits(new Rectangle(0, 0, W, H), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
                    int[] pixels = new int[W * H];
                    Marshal.Copy(data.Scan0, pixels, 0, pixels.Length);
                    page.UnlockBits(data);
                    pages.Add(pixels);
                }
            }
            while (e.HasMorePages && pages.Count < 50);
            return pages;
        }

        /// <summary>Leftmost and rightmost ink in these rows, -1 for none.</summary>
        private static int[] Ink(int[] page, int top, int bottom)
        {
            // Scans rows top to bottom-1. A pixel counts as ink when the low byte of its ARGB
            // value, the blue channel, is under 128, which leaves the white background out.
            // Example: dark pixels at x 120 and x 300 give {120, 300}.
            int[] edges = { -1, -1 };
            for (int y = top; y < bottom; y++)
                for (int x = 0; x < W; x++)
                    if ((page[y * W + x] & 0xFF) < 128)
                    {
                        if (edges[0] < 0 || x < edges[0]) edges[0] = x;
                        edges[1] = Math.Max(edges[1], x);
                    }
            return edges;
        }

        /// <summary>Printed lines: runs of rows with ink.</summary>
        private static int Lines(int[] page)
        {
            // A line is counted wherever a row with ink follows a row without any. Starting at row
            // 1 means the row above always exists, and the margins keep text off row 0.
            int lines = 0;
            for (int y = 1; y < H; y++)
                if (Ink(page, y, y + 1)[0] >= 0 && Ink(page, y - 1, y)[0] < 0) lines++;
            return lines;
        }

        [Fact]
        public void PrintPreviewShowsTheSchemaUnderItsNameWithThePageNumber()
        {
            string file = Temp("PRINTED.DBE");
            new DatabaseFile().SaveFile(file, new List<DatabaseSchema> { Orders() });
            using (MainForm form = Ui.Start(file))
            {
                // Opening the preview makes the dialog an owned form of the main window; its
                // document is taken and the dialog closed before the comparison.
                Ui.Click(form, "filePrintPreviewToolStripMenuItem");
                PrintPreviewDialog preview = (PrintPreviewDialog)form.OwnedForms[0];
                PrintDocument document = preview.Document;
                preview.Close();
                // The first table item's Tag gives the printed schema text. The expected page has
                // the file name centred in the header and the page number at the right of the
                // footer.
                string text = Ui.Field<ListView>(form, "tablesListView").Items[0].Tag.ToString();
                Assert.Equal(Render(Document(text, "&cPRINTED", "&rPage 1")), Render(document));
            }
        }

        [Fact]
        public void PrintSetupThenMenuAndToolBarPrintReachThePrinter()
        {
            using (MainForm form = Ui.Start())
            {
                // Loads a table so that there is something to print; the OK answer accepts the
                // print setup dialog that the next click opens.
                Ui.Call(form, "LoadTables", new List<DatabaseSchema> { Orders() });
                Ui.Answer(Ui.Press(DialogResult.OK));
                Ui.Click(form, "filePrintSetupToolStripMenuItem");
                PrinterSettings settings = Ui.Field<PrinterSettings>(form, "printSettings");
                Assert.True(settings.IsDefaultPrinter);
                // Printing to a file lets the output be read back. The menu item and the toolbar
                // button each write their own PostScript file, which must hold one page.
                settings.PrintToFile = true;
                foreach (string item in new[] { "filePrintToolStripMenuItem", "printToolStripButton" })
                {
                    settings.PrintFileName = Temp(item + ".ps");
                    Ui.Click(form, item);
                    string[] ps = File.ReadAllLines(settings.PrintFileName);
                    Assert.Contains("%%Pages: 1", ps);
                    Assert.Contains("%%BoundingBox: 72 75 523 770", ps); // A4, inch margins
                }
            }
        }

        [Fact]
        public void GridRowsGoOutToATextFileAndBackAndClearEmptiesTheGrid()
        {
            string file = Temp("rows.txt");
            using (MainForm form = Ui.Start())
            {
                Ui.Call(form, "LoadTables", new List<DatabaseSchema> { Orders() });
                DataGridView grid = Ui.Field<DataGridView>(form, "dataGridView");
                grid.Rows.Add("1", "abc");
                grid.Rows.Add("2", "de f");
                Ui.Answer(Ui.Pick(file));
                Ui.Click(form, "dataExportButton");
                // Export joins each row's cells with '|', keeping inner spaces.
                Assert.Equal(new[] { "1|abc", "2|de f" }, File.ReadAllLines(file));

                // Clearing asks first. After OK one row is left, the grid's new-row line, as the
                // count of three after importing two rows also shows.
                Ui.Answer(Ui.Press(DialogResult.OK));
                Ui.Click(form, "dataClearButton");
                Assert.Equal(1, grid.Rows.Count);

                Ui.Answer(Ui.Pick(file));
                Ui.Click(form, "dataImportButton");
                Assert.Equal(3, grid.Rows.Count);
                Assert.Equal("de f", grid.Rows[1].Cells[1].Value);
            }
        }

        [Theory]
        [InlineData(50, PrintTextMode.WordWrap, 20)]
        [InlineData(1000, PrintTextMode.WordWrap, 13)]
        [InlineData(50, PrintTextMode.None, 1)]
        public void LongLinesWrapAtSpacesWithinTheMarginsInWordWrapMode(int word, PrintTextMode mode, int lines)
        {
            // Builds 1000/word words of the given length, each followed by a space: 20 words of 50
            // letters, or one word of 1000 letters. With word wrap each 50-letter word takes its
            // own line (20 lines) and the single long word is broken into 13 lines; with no wrap
            // everything stays on one line.
            PrintTextDocument document = Document(string.Concat(Enumerable.Repeat(new string('w', word) + " ", 1000 / word)), null, null);
            document.PrintMode = mode;
            int[] page = Render(document)[0];
            // The right margin is at x 750, so ink stays left of it only in word-wrap mode, while
            // unwrapped text runs past it.
            Assert.Equal(mode == PrintTextMode.WordWrap, Ink(page, 0, H)[1] < W - 100);
            Assert.Equal(lines, Lines(page));
        }

        [Fact]
        public void HeaderAndFooterCodesAlignAndFillInTheNameAndPageNumber()
        {
            // Eighty lines fill more than one page, which gives a page 1 and a page 2 to compare.
            string text = string.Concat(Enumerable.Repeat("Line\n", 80));
            List<int[]> coded = Render(Document(text, "&c&n", "&rPage &p"));
            List<int[]> plain = Render(Document(text, "&cSCHEMA", "&rPage 2"));
            Assert.Equal(2, coded.Count);
            // Page 2 of the coded document matches the literal text exactly. Page 1 differs
            // because its footer reads Page 1 instead of Page 2.
            Assert.Equal(plain[1], coded[1]);
            Assert.NotEqual(plain[0], coded[0]);

            // The header band is rows 100 to 114 and the footer band is the 15 rows above 1000.
            // The centred header's midpoint must lie within 5 pixels of x 425, and the
            // right-aligned footer must end within 10 pixels of the right margin at 750.
            int[] header = Ink(coded[0], 100, 115);
            int[] footer = Ink(coded[0], H - 115, H - 100);
            Assert.InRange((header[0] + header[1]) / 2, W / 2 - 5, W / 2 + 5);
            Assert.InRange(footer[1], W - 110, W - 100);
            // A header with no code starts at the left margin, and a page with no text, header or
            // footer has no ink at all.
            Assert.InRange(Ink(Render(Document("", "Left", null))[0], 0, H)[0], 100, 102);
            Assert.Equal(-1, Ink(Render(Document("", null, null))[0], 0, H)[0]);
        }

        [Fact]
        public void LongTextsFollowOnMorePagesWithNoLineLostAndStartAgainOnEachRun()
        {
            string text = "";
            for (int i = 0; i < 130; i++) text += "Line " + i + "\n";
            PrintTextDocument document = Document(text, null, null);
            List<int[]> pages = Render(document);
            int lines = 0;
            foreach (int[] page in pages) lines += Lines(page);
            Assert.Equal(130, lines);
            Assert.True(pages.Count > 2);
            // A second render of the same document object must give the same pages, so printing
            // starts over from the first line on each run.
            Assert.Equal(pages, Render(document));
        }

        [Fact]
        public void EmptyRowsAreNeitherExportedNorImported()
        {
            // An empty row is either blank or only separators; a space or a 0 counts as content.
            Assert.True(Export.IsEmptyRow("||"));
            Assert.True(Export.IsEmptyRow(""));
            Assert.False(Export.IsEmptyRow("|0|"));
            Assert.False(Export.IsEmptyRow(" ||"));
            string file = Temp("empty.txt");
            // Blank lines are skipped for both \n and \r\n endings.
            File.WriteAllText(file, "1|a\n\n2|b\r\n\r\n");
            Assert.Equal(new[] { "1|a", "2|b" }, Import.ProcessImport(file));
        }
    }
}
