// Stand-in for the commercial QuickPDF library (QuickPDFDLL0816.PDFLibrary): the members the
// report writer calls, drawing text (standard Helvetica), boxes, lines, JPEG images and simple
// tables on letter-size pages and saving them as a real PDF file. Coordinates are in points
// from the top left, as the writer sets them with SetOrigin(1).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace QuickPDFDLL0816
{
    public class PDFLibrary
    {
        private const double PageHeight = 792;
        private const double PageWidth = 612;

        private class PdfImage
        {
            public byte[] Jpeg;
            public int Width;
            public int Height;
        }

        private class Table
        {
            public int Columns;
            public Dictionary<int, double> Widths = new Dictionary<int, double>();
            public List<string[]> Rows = new List<string[]>();
        }

        private readonly List<StringBuilder> pages = new List<StringBuilder>();
        private readonly Dictionary<int, PdfImage> images = new Dictionary<int, PdfImage>();
        private readonly Dictionary<int, Table> tables = new Dictionary<int, Table>();
        private readonly string licenceText;
        private string unlockKey = string.Empty;
        private int nextId = 1;
        private int selectedImage;
        private double textSize = 12;
        private string textColor = "0 0 0";
        private string fillColor = "0 0 0";

        public PDFLibrary(string licence)
        {
            licenceText = licence ?? string.Empty;
        }

        private StringBuilder Page
        {
            get { return pages[pages.Count - 1]; }
        }

        private static string N(double value)
        {
            return value.ToString("0.###", CultureInfo.InvariantCulture);
        }

        public int UnlockKey(string key)
        {
            unlockKey = key ?? string.Empty;
            return Unlocked();
        }

        /// <summary>
        /// 1 once a key has been given; this stand-in has no licence of its own to check.
        /// </summary>
        public int Unlocked()
        {
            return unlockKey.Length > 0 && licenceText.Length > 0 ? 1 : 0;
        }

        public int NewDocument()
        {
            pages.Clear();
            pages.Add(new StringBuilder());
            return nextId++;
        }

        public int RemoveDocument(int documentId)
        {
            pages.Clear();
            images.Clear();
            tables.Clear();
            return 1;
        }

        public int SetOrigin(int origin)
        {
            // The origin argument is ignored: every drawing call in this stub measures y from the
            // top of the page, as after SetOrigin(1), whereas QuickPDF measures from the bottom
            // left until SetOrigin changes it.
            return 1;
        }

        public int NewPage()
        {
            pages.Add(new StringBuilder());
            return pages.Count;
        }

        public int PageCount()
        {
            return pages.Count;
        }

        public int AddTrueTypeFont(string fontName, int embed)
        {
            // No font is loaded or embedded here, and all text is drawn in the standard Helvetica;
            // QuickPDF adds the named TrueType font to the document instead.
            return nextId++;
        }

        public int AddSubsettedFont(string fontName, int encoding, string text)
        {
            return nextId++;
        }

        public int SelectFont(int fontId)
        {
            // Selecting a font has no effect in this stub; QuickPDF makes the given font the one
            // that later text is drawn in.
            return 1;
        }

        public int SetTextSize(double size)
        {
            textSize = size;
            return 1;
        }

        public int SetTextColor(double red, double green, double blue)
        {
            textColor = N(red) + " " + N(green) + " " + N(blue);
            return 1;
        }

        public int SetFillColor(double red, double green, double blue)
        {
            fillColor = N(red) + " " + N(green) + " " + N(blue);
            return 1;
        }

        public double GetTextWidth(string text)
        {
            // Width is estimated as half the text size per character, so 10 characters at size 12
            // give 60 points; QuickPDF measures the selected font's glyph widths instead.
            return (text ?? string.Empty).Length * textSize * 0.5;
        }

        public double GetTextHeight()
        {
            return textSize * 1.2;
        }

        private List<string> Wrap(double width, string text)
        {
            List<string> lines = new List<string>();
            int perLine = Math.Max(1, (int)(width / (textSize * 0.5)));
            foreach (string paragraph in (text ?? string.Empty).Replace("\r\n", "\n").Split('\n'))
            {
                string rest = paragraph;
                do
                {
                    string line = rest.Length <= perLine ? rest : rest.Substring(0, perLine);
                    int space = line.LastIndexOf(' ');
                    if (rest.Length > perLine && space > 0)
                    {
                        line = line.Substring(0, space + 1);
                    }
                    lines.Add(line.TrimEnd());
                    rest = rest.Substring(line.Length);
                }
                while (rest.Length > 0);
            }
            return lines;
        }

        public double GetWrappedTextHeight(double width, string text)
        {
            return Wrap(width, text).Count * GetTextHeight();
        }

        public int DrawText(double x, double y, string text)
        {
            byte[] encoded = (text ?? string.Empty).Select(c => c < 256 ? (byte)c : (byte)'?').ToArray();
            StringBuilder escaped = new StringBuilder();
            foreach (byte b in encoded)
            {
                if (b == '(' || b == ')' || b == '\\')
                {
                    escaped.Append('\\');
                }
                escaped.Append(b < 32 || b > 126 ? "\\" + Convert.ToString(b, 8).PadLeft(3, '0') : ((char)b).ToString());
            }
            Page.AppendLine("BT /F1 " + N(textSize) + " Tf " + textColor + " rg " + N(x) + " " + N(PageHeight - y) + " Td (" + escaped + ") Tj ET");
            return 1;
        }

        public int DrawWrappedText(double x, double y, double width, string text)
        {
            double line = y;
            foreach (string part in Wrap(width, text))
            {
                DrawText(x, line, part);
                line += GetTextHeight();
            }
            return 1;
        }

        /// <summary>
        /// Draws as many wrapped lines as fit in the box (top at y) and returns how many it drew.
        /// </summary>
        public int DrawTextBox(double x, double y, double width, double height, string text, int options)
        {
            List<string> lines = Wrap(width, text);
            int fit = Math.Min(lines.Count, Math.Max(0, (int)(height / GetTextHeight())));
            for (int i = 0; i < fit; i++)
            {
                DrawText(x, y + textSize + i * GetTextHeight(), lines[i]);
            }
            return fit;
        }

        public int DrawLine(double x1, double y1, double x2, double y2)
        {
            Page.AppendLine("0 0 0 RG " + N(x1) + " " + N(PageHeight - y1) + " m " + N(x2) + " " + N(PageHeight - y2) + " l S");
            return 1;
        }

        /// <summary>
        /// Options: 0 outline, 1 filled, 2 filled and outlined.
        /// </summary>
        public int DrawBox(double x, double y, double width, double height, int options)
        {
            string rect = N(x) + " " + N(PageHeight - y - height) + " " + N(width) + " " + N(height) + " re ";
            Page.AppendLine(fillColor + " rg 0 0 0 RG " + rect + (options == 0 ? "S" : options == 1 ? "f" : "B"));
            return 1;
        }

        private int AddImage(Image image)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                using (Bitmap copy = new Bitmap(image.Width, image.Height))
                {
                    using (Graphics graphics = Graphics.FromImage(copy))
                    {
                        graphics.Clear(Color.White);
                        graphics.DrawImage(image, 0, 0, image.Width, image.Height);
                    }
                    copy.Save(stream, ImageFormat.Jpeg);
                }
                int id = nextId++;
                images[id] = new PdfImage { Jpeg = stream.ToArray(), Width = image.Width, Height = image.Height };
                selectedImage = id;
                return id;
            }
        }

        /// <summary>
        /// Adds and selects the picture in the file; 0 when it cannot be read.
        /// </summary>
        public int AddImageFromFile(string fileName, int options)
        {
            try
            {
                using (Image image = Image.FromFile(fileName))
                {
                    return AddImage(image);
                }
            }
            catch (Exception)
            {
                return 0;
            }
        }

        public int AddImageFromString(byte[] data, int options)
        {
            try
            {
                using (Image image = Image.FromStream(new MemoryStream(data)))
                {
                    return AddImage(image);
                }
            }
            catch (Exception)
            {
                return 0;
            }
        }

        public int SelectImage(int imageId)
        {
            selectedImage = images.ContainsKey(imageId) ? imageId : 0;
            return selectedImage == 0 ? 0 : 1;
        }

        public double ImageWidth()
        {
            return selectedImage == 0 ? 0 : images[selectedImage].Width;
        }

        public double ImageHeight()
        {
            return selectedImage == 0 ? 0 : images[selectedImage].Height;
        }

        public int ReleaseImage(int imageId)
        {
            if (selectedImage == imageId)
            {
                selectedImage = 0;
            }
            return images.ContainsKey(imageId) ? 1 : 0;
        }

        /// <summary>
        /// Draws the selected picture with its top left at (x, y).
        /// </summary>
        public int DrawImage(double x, double y, double width, double height)
        {
            if (selectedImage == 0 || width <= 0 || height <= 0)
            {
                return 0;
            }
            Page.AppendLine("q " + N(width) + " 0 0 " + N(height) + " " + N(x) + " " + N(PageHeight - y - height) + " cm /Im" + selectedImage + " Do Q");
            return 1;
        }

        public int CreateTable(int rows, int columns)
        {
            Table table = new Table { Columns = columns };
            for (int i = 0; i < rows; i++)
            {
                table.Rows.Add(new string[columns]);
            }
            int id = nextId++;
            tables[id] = table;
            return id;
        }

        public int SetTableBorderColor(int tableId, int borderIndex, double red, double green, double blue)
        {
            // This and the other table style setters that follow only return 1, whereas QuickPDF
            // applies the borders, row heights, colours, alignment and text size to the table;
            // here every cell is drawn with a black outline at the current text size.
            return 1;
        }

        public int SetTableThinBorders(int tableId, int thin, double red, double green, double blue)
        {
            return 1;
        }

        public int SetTableRowHeight(int tableId, int firstRow, int lastRow, double height)
        {
            return 1;
        }

        public int SetTableColumnWidth(int tableId, int firstColumn, int lastColumn, double width)
        {
            for (int column = firstColumn; column <= lastColumn; column++)
            {
                tables[tableId].Widths[column] = width;
            }
            return 1;
        }

        public int SetTableCellBackgroundColor(int tableId, int firstRow, int firstColumn, int lastRow, int lastColumn, double red, double green, double blue)
        {
            return 1;
        }

        public int SetTableCellAlignment(int tableId, int firstRow, int firstColumn, int lastRow, int lastColumn, int alignment)
        {
            return 1;
        }

        public int SetTableCellTextSize(int tableId, int firstRow, int firstColumn, int lastRow, int lastColumn, double size)
        {
            return 1;
        }

        public int SetTableCellContent(int tableId, int row, int column, string content)
        {
            tables[tableId].Rows[row - 1][column - 1] = content;
            return 1;
        }

        public int AppendTableRows(int tableId, int count)
        {
            for (int i = 0; i < count; i++)
            {
                tables[tableId].Rows.Add(new string[tables[tableId].Columns]);
            }
            return tables[tableId].Rows.Count;
        }

        public int GetTableRowCount(int tableId)
        {
            return tables[tableId].Rows.Count;
        }

        /// <summary>
        /// Draws the rows from firstRow to lastRow as boxed cells; returns the height drawn.
        /// </summary>
        public double DrawTableRows(int tableId, double x, double y, double height, int firstRow, int lastRow)
        {
            Table table = tables[tableId];
            double top = y;
            for (int row = firstRow; row <= lastRow && row <= table.Rows.Count; row++)
            {
                double left = x;
                double rowHeight = 0;
                for (int column = 1; column <= table.Columns; column++)
                {
                    double width;
                    table.Widths.TryGetValue(column, out width);
                    width = width > 0 ? width : 100;
                    rowHeight = Math.Max(rowHeight, GetWrappedTextHeight(width - 4, table.Rows[row - 1][column - 1]) + 4);
                }
                for (int column = 1; column <= table.Columns; column++)
                {
                    double width;
                    table.Widths.TryGetValue(column, out width);
                    width = width > 0 ? width : 100;
                    DrawBox(left, top, width, rowHeight, 0);
                    DrawWrappedText(left + 2, top + textSize + 1, width - 4, table.Rows[row - 1][column - 1]);
                    left += width;
                }
                top += rowHeight;
            }
            return top - y;
        }

        /// <summary>
        /// Writes the document as a PDF file; 1 on success, 0 when it cannot be written.
        /// </summary>
        public int SaveToFile(string fileName)
        {
            try
            {
                List<byte[]> objects = new List<byte[]>();
                Func<string, byte[]> ascii = s => Encoding.ASCII.GetBytes(s);
                int imageBase = 4 + pages.Count * 2;
                List<int> imageIds = images.Keys.OrderBy(k => k).ToList();
                string xobjects = string.Join(" ", imageIds.Select((id, i) => "/Im" + id + " " + (imageBase + i) + " 0 R"));
                objects.Add(ascii("<< /Type /Catalog /Pages 2 0 R >>"));
                objects.Add(ascii("<< /Type /Pages /Kids [" + string.Join(" ", pages.Select((p, i) => (4 + i * 2) + " 0 R")) + "] /Count " + pages.Count + " >>"));
                objects.Add(ascii("<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>"));
                for (int i = 0; i < pages.Count; i++)
                {
                    objects.Add(ascii("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 " + N(PageWidth) + " " + N(PageHeight) + "] /Contents " + (5 + i * 2) +
                        " 0 R /Resources << /Font << /F1 3 0 R >> /XObject << " + xobjects + " >> >> >>"));
                    byte[] content = Encoding.GetEncoding(28591).GetBytes(pages[i].ToString());
                    objects.Add(ascii("<< /Length " + content.Length + " >>\nstream\n").Concat(content).Concat(ascii("\nendstream")).ToArray());
                }
                foreach (int id in imageIds)
                {
                    PdfImage image = images[id];
                    objects.Add(ascii("<< /Type /XObject /Subtype /Image /Width " + image.Width + " /Height " + image.Height +
                        " /ColorSpace /DeviceRGB /BitsPerComponent 8 /Filter /DCTDecode /Length " + image.Jpeg.Length + " >>\nstream\n")
                        .Concat(image.Jpeg).Concat(ascii("\nendstream")).ToArray());
                }
                using (FileStream file = new FileStream(fileName, FileMode.Create))
                {
                    List<long> offsets = new List<long>();
                    byte[] header = ascii("%PDF-1.4\n");
                    file.Write(header, 0, header.Length);
                    for (int i = 0; i < objects.Count; i++)
                    {
                        offsets.Add(file.Position);
                        byte[] item = ascii((i + 1) + " 0 obj\n").Concat(objects[i]).Concat(ascii("\nendobj\n")).ToArray();
                        file.Write(item, 0, item.Length);
                    }
                    long xref = file.Position;
                    StringBuilder trailer = new StringBuilder("xref\n0 " + (objects.Count + 1) + "\n0000000000 65535 f \n");
                    foreach (long offset in offsets)
                    {
                        trailer.Append(offset.ToString("D10") + " 00000 n \n");
                    }
                    trailer.Append("trailer\n<< /Size " + (objects.Count + 1) + " /Root 1 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
                    byte[] end = ascii(trailer.ToString());
                    file.Write(end, 0, end.Length);
                }
                return 1;
            }
            catch (Exception)
            {
                return 0;
            }
        }
    }
}
