using System;
using System.Drawing;
using System.Drawing.Printing;

namespace ProactionDB
{
    /// <summary>
    /// Prints part of a text, page after page, with an optional header and footer. In the header
    /// and footer &amp;c and &amp;r align what follows to the centre or right, &amp;n is the
    /// document name and &amp;p the page number.
    /// </summary>
    public class PrintTextDocument : PrintDocument
    {
        private String text;
        private Int32 start;
        private Int32 end;
        private Int32 position;
        private Int32 page;
        private Font font;

        public String Header;
        public Boolean PrintHeader;
        public String Footer;
        public Boolean PrintFooter;
        public PrintTextMode PrintMode;

        public PrintTextDocument(String text, Int32 start, Int32 length)
        {
            this.text = text;
            this.start = start;
            end = start + length;
            Header = "";
            Footer = "";
            font = new Font(FontFamily.GenericMonospace, 10);
        }

        protected override void Dispose(Boolean disposing)
        {
            if (disposing) font.Dispose();
            base.Dispose(disposing);
        }

        protected override void OnBeginPrint(PrintEventArgs e)
        {
            // Every run starts again, so a preview followed by a print shows the same pages.
            position = start;
            page = 0;
            base.OnBeginPrint(e);
        }

        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            base.OnPrintPage(e);
            page++;
            Graphics g = e.Graphics;
            // Mono draws text on a printer as if the page units were points, not hundredths of an
            // inch, so the text is scaled back. Its pages share one Graphics, hence the reset. A
            // preview draws on a bitmap and needs no scaling.
            if (Type.GetType("Mono.Runtime") != null && !PrintController.IsPreview)
            {
                g.ResetTransform();
                g.ScaleTransform(0.72f, 0.72f);
            }
            Rectangle bounds = e.MarginBounds;
            Single lineHeight = font.GetHeight(g);
            Single top = bounds.Top;
            Single bottom = bounds.Bottom;
            if (PrintHeader)
            {
                DrawCodes(g, Header, bounds, top, lineHeight);
                top += 2 * lineHeight;
            }
            if (PrintFooter)
            {
                DrawCodes(g, Footer, bounds, bottom - lineHeight, lineHeight);
                bottom -= 2 * lineHeight;
            }

            // At least one line goes on each page, so tiny margins still end.
            do
            {
                g.DrawString(NextLine(g, bounds.Width), font, Brushes.Black, bounds.Left, top, StringFormat.GenericTypographic);
                top += lineHeight;
            }
            while (position < end && top + lineHeight <= bottom);
            e.HasMorePages = position < end;
        }

        /// <summary>
        /// Returns the next printed line and moves past it. A wrapped line ends at the last space
        /// that fits, and the spaces after it are skipped.
        /// </summary>
        private String NextLine(Graphics g, Single width)
        {
            Int32 lineEnd = position < end ? text.IndexOf('\n', position, end - position) : -1;
            if (lineEnd < 0) lineEnd = end;
            String line = text.Substring(position, lineEnd - position).TrimEnd('\r');
            if (PrintMode == PrintTextMode.WordWrap && Measure(g, line) > width)
            {
                Int32 low = 1;
                Int32 high = line.Length - 1;
                while (low < high)
                {
                    Int32 middle = (low + high + 1) / 2;
                    if (Measure(g, line.Substring(0, middle)) <= width) low = middle;
                    else high = middle - 1;
                }
                Int32 space = line.LastIndexOf(' ', low);
                if (space > 0) low = space;
                position += low;
                while (position < end && text[position] == ' ') position++;
                return line.Substring(0, low);
            }
            position = lineEnd + 1;
            return line;
        }

        private Single Measure(Graphics g, String s)
        {
            return g.MeasureString(s, font, PointF.Empty, StringFormat.GenericTypographic).Width;
        }

        private void DrawCodes(Graphics g, String codes, Rectangle bounds, Single y, Single lineHeight)
        {
            String[] parts = { "", "", "" };
            Int32 align = 0;
            for (Int32 i = 0; i < codes.Length; i++)
            {
                Char code = codes[i] == '&' && i + 1 < codes.Length ? Char.ToLower(codes[i + 1]) : ' ';
                if (code == 'c') align = 1;
                else if (code == 'r') align = 2;
                else if (code == 'n') parts[align] += DocumentName;
                else if (code == 'p') parts[align] += page;
                else
                {
                    parts[align] += codes[i];
                    continue;
                }
                i++;
            }
            RectangleF area = new RectangleF(bounds.Left, y, bounds.Width, lineHeight);
            for (align = 0; align < 3; align++)
            {
                using (StringFormat format = new StringFormat(StringFormat.GenericTypographic))
                {
                    format.Alignment = (StringAlignment)align;
                    g.DrawString(parts[align], font, Brushes.Black, area, format);
                }
            }
        }
    }
}
