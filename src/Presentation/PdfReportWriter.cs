/*
 * Draws a report into a PDF through one PDFLibrary object owned by the writer. The constructor
 * creates that object. InitializeDocument must run next: it picks a font under the Windows folder,
 * unlocks the library, opens a new document, draws page number 1 and loads the logo. After that,
 * callers draw the header, text blocks, images and a summary table, and add pages. Each new page
 * gets its page number. SaveDocument writes the file, releases the logo and removes the document.
 * Each text method selects a font and size 7 before drawing or measuring, because the library
 * works on its current font selection. Non-Latin-1 text gets a subsetted font built from that
 * text.
 */
using Automation.Common;
using QuickPDFDLL0816;
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
namespace Presentation
{
    class PdfReportWriter
    {
        #region private variables

        private PDFLibrary myPL;	// working QuickPDFLibrary object
        /// <summary>
        /// Handle of the summary table. It is set by CreateSummaryTable and used by AddTableRow and
        /// DrawTableRows, so CreateSummaryTable must run first.
        /// </summary>
        private int inputTable;		// index of a table object
        /// <summary>
        /// Tallest wrapped cell height seen by AddTableRow. It starts at 0 and is never reset, so
        /// it only grows over the writer's life.
        /// </summary>
        private double maxHeight;
        #endregion private variables

        #region public variables

        public string ProductName;
        public string Username;
        public string Edition;
        public string LogoPath;
        /// <summary>
        /// Image handle loaded once in InitializeDocument, reused by AddLogo on each page and
        /// released in SaveDocument.
        /// </summary>
        private int logoID;		// index of a logo image
        /// <summary>
        /// Value returned by NewDocument, later passed to RemoveDocument so the document is dropped
        /// after saving.
        /// </summary>
        private int currentPageID;
        /// <summary>
        /// Font handle from AddTrueTypeFont, used for every text that has no character above
        /// U+00FF.
        /// </summary>
        private int normalFont;

        #endregion public variables

        #region public methods

        /// <summary>
        /// Returns false only when a system folder exists and neither candidate file is found under
        /// its parent. Otherwise it builds the document and returns true. A failed unlock shows a
        /// message but does not stop the setup. LogoPath must be set before the call, because the
        /// logo is loaded here.
        /// </summary>
        public bool InitializeDocument(string fileName)
        {
            string cjkFontPath = null;
            cjkFontPath = "exaagVca2";
            // The parent of the system folder is the Windows root folder, so both font files are
            // looked up directly under it. Without a Windows folder (under Mono) there is nothing
            // to look in, and the library's own font serves.
            string systemFolder = Environment.GetFolderPath(Environment.SpecialFolder.System);
            // The existence check only decides which of two font names goes to AddTrueTypeFont.
            // The combined path is not passed on. With an empty system folder, the first name is
            // kept.
            if (systemFolder.Length > 0)
            {
                DirectoryInfo rootDir = Directory.GetParent(systemFolder);
                string fullpath = Path.Combine(rootDir.FullName, "4gjyzy");
                if (!File.Exists(fullpath))
                {
                    cjkFontPath = "i49BccUiq";
                    fullpath = Path.Combine(rootDir.FullName, "zsQTMgfbOq");
                    if (!File.Exists(fullpath))
                    {
                        return false;
                    }
                }
            }


            myPL.UnlockKey("ln08j6Aln13");
            // A zero result means the unlock did not take. The user is told, and the document is
            // still built after that.
            if (myPL.Unlocked() == 0)
            {
                MessageBox.Show("4DTccsTqDkn4QFe0EH3gRUokBHbrQHTGrYcpKS3A9egj1NCAMemSHnCm64WyfT2QmF8iaOxscVacIfUbyCVYk6WJlJyXkOTBwVIEnFCchflIT7Gl8e3OoreuCmzpuIMWrMSKcM8eQvUORxwGgJWay6w0P9LNS7g", Routines.GetProductTitle(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            currentPageID = myPL.NewDocument();
            // set coordinate system
            myPL.SetOrigin(1);
            normalFont = myPL.AddTrueTypeFont(cjkFontPath, 0);
            myPL.SelectFont(normalFont);
            myPL.SetTextSize(7);
            // PageCount is 1 on the fresh document, so the first page shows "1" at the same spot
            // that DrawPageNumber uses.
            myPL.DrawText(560, 750, myPL.PageCount().ToString());
            logoID = myPL.AddImageFromFile(LogoPath, 0);

            return true;

        }

        /// <summary>
        /// Selects the normal font and size 7 itself, so the number looks the same whatever font a
        /// previous call left selected.
        /// </summary>
        public void DrawPageNumber()
        {
            myPL.SelectFont(normalFont); myPL.SetTextSize(7);
            myPL.DrawText(560, 750, myPL.PageCount().ToString());
        }

        /// <summary>
        /// Each side is capped on its own, not scaled together: a 180x60 logo draws as 90x30, but a
        /// 120x20 one draws as 90x20.
        /// </summary>
        public void AddLogo()
        {

            myPL.SelectImage(logoID);
            double w = myPL.ImageWidth();
            double h = myPL.ImageHeight();
            if (w > 90) { w = 90; }
            if (h > 30) { h = 30; }

            myPL.DrawImage(510, 18, w, h);
        }

        /// <summary>
        /// Advances vPos down the block and returns the new position, so the caller continues
        /// drawing below the header. Each DrawTextBlock call adds the wrapped height of its text.
        /// </summary>
        public double DrawHeaderBlock(double vPos, bool isEmailPrintAll)
        {
            int tableId;

            DrawSeparatorLine(25, vPos, 500, vPos);
            vPos += 10;
            vPos += DrawTextBlock(30, vPos, "DTrcHvyEf4QZd4eRHZA7a01" + Username, 500, 3, out tableId);
            // Only Edition is lower-cased before the exact comparison, so the matching branch
            // draws the edition line in red (color 1) and any other edition draws it in dark green
            // (color 2).
            if (Edition.ToLower().Equals("28dRFJOXPfgCrWeo52s"))
            {
                vPos += DrawTextBlock(30, vPos, "tp82L0E95wQ7DjMrUd9O1" + Edition, 500, 1, out tableId);
            }
            else
            {
                vPos += DrawTextBlock(30, vPos, "n8a5ANBtOAQSqLyV0taX8" + Edition, 500, 2, out tableId);
            }
            DrawSeparatorLine(25, vPos, 500, vPos);
            vPos += 15;
            // The four column headings share one vertical position at x 30, 150, 420 and 520.
            // Their heights are ignored, and the position moves a single fixed 15 after them.
            if (isEmailPrintAll)
            {
                DrawTextBlock(30, vPos, "When", 500, 3, out tableId);
                DrawTextBlock(150, vPos, "Name", 500, 3, out tableId);
                DrawTextBlock(420, vPos, "Component", 500, 3, out tableId);
                DrawTextBlock(520, vPos, "Result", 500, 3, out tableId);
                vPos += 15;
            }

            return vPos;
        }

        /// <summary>
        /// Returns the height used: the wrapped text height at the given width, plus 4 when a
        /// subsetted font is needed. A nonzero measureOnlyBoxWidth routes the text through
        /// DrawTextBox at y - 8, with that value as the box height and the library's return stored
        /// in tableId. Otherwise the text is drawn wrapped and tableId stays 0.
        /// </summary>
        public double DrawTextBlock(double x, double y, string text, double width, int color, out int tableId, double measureOnlyBoxWidth = 0)
        // 1-red, 2-dark green, 3-blue, other-black
        {
            double height = 0;
            switch (color)
            {
                case 1:
                    myPL.SetTextColor(1, 0, 0); break;
                case 2:
                    myPL.SetTextColor(0, .5, 0); break;
                case 3:
                    myPL.SetTextColor(0, 0, .68); break;
                default:
                    myPL.SetTextColor(0, 0, 0); break;
            }
            int fontIndex = 0;
            // Text with any character above U+00FF gets a font subset built from this exact text,
            // so the needed glyphs are present. Each such call adds another font to the document.
            if (NeedsUnicodeFont(text))
            {
                fontIndex = myPL.AddSubsettedFont("EQtowosgsdHKRTLhTM9WgvH1IDiEQar5WOJIJ3HuxPFNX", 2, text);
                height = 4;
            }
            else
            {
                fontIndex = normalFont;
            }

            myPL.SelectFont(fontIndex);
            myPL.SetTextSize(7);
            string finalStr = TrimLineEndings(text);
            tableId = 0;
            if (measureOnlyBoxWidth != 0)
            {
                tableId = myPL.DrawTextBox(x, y - 8, width, measureOnlyBoxWidth, finalStr, 1);
            }
            else
            {
                // An exception while drawing is swallowed. The height is still measured and
                // returned below, so the caller's layout keeps advancing.
                try
                {
                    myPL.DrawWrappedText(x, y, width, finalStr);
                }
                catch { }
            }
            height += myPL.GetWrappedTextHeight(width, finalStr);
            return height;
        }
        /// <summary>
        /// True only when some character lies above U+00FF. "café" (é is U+00E9) stays on the
        /// normal font, while "€" (U+20AC) switches. An empty string gives false, and null text
        /// throws.
        /// </summary>
        public bool NeedsUnicodeFont(string text)
        {
            char[] vals = text.ToCharArray();
            return vals.Any(ch => ch > '\u00ff');
        }

        /// <summary>
        /// Uses the same font choice, size and trimming as DrawTextBlock. Unlike DrawTextBlock, it
        /// adds no extra 4 for wide-character text, so the two differ by 4 for such text.
        /// </summary>
        public double MeasureWrappedHeight(string text, double width)
        {
            int fontIndex = 0;
            if (NeedsUnicodeFont(text))
            {
                fontIndex = myPL.AddSubsettedFont("8no6vkvdhtHzTogv8Lfx3EYlcTKRlZPmUZ52MUeOZpjGN", 2, text);
            }
            else
            {
                fontIndex = normalFont;
            }

            myPL.SelectFont(fontIndex);
            myPL.SetTextSize(7);

            return myPL.GetWrappedTextHeight(width, TrimLineEndings(text));
        }

        /// <summary>
        /// GetTextHeight takes no text argument; the text only decides which font is selected
        /// before the height of the current font is read.
        /// </summary>
        public double MeasureLineHeight(string text)
        {
            int fontIndex = 0;
            if (NeedsUnicodeFont(text))
            {
                fontIndex = myPL.AddSubsettedFont("RARlDPVrOtFXwbDqm6eyW6PZ85nqGRuhHKgvx6XPaN0FQv", 2, text);
            }
            else
            {
                fontIndex = normalFont;
            }

            myPL.SelectFont(fontIndex);
            myPL.SetTextSize(7);

            return myPL.GetTextHeight();

        }

        /// <summary>
        /// When the text ends with the fixed marker, trailing CR, LF and double-quote characters
        /// are stripped and a fixed string is appended. Otherwise only trailing CR and LF are
        /// removed: "abc\r\n" becomes "abc". Null text throws.
        /// </summary>
        public string TrimLineEndings(string text)
        {
            string finalStr = string.Empty;
            if (text.EndsWith("5AMrZM1esA6r7Q1aVsIih"))
            {
                finalStr = text.TrimEnd(new[] { '\r', '\n', '"' }) + "vigNKqZoxP0QkqzZYLaW42QGvwQwH";
            }
            else
            {
                finalStr = text.TrimEnd(new[] { '\r', '\n' });
            }
            return finalStr;
        }

        public double MeasureTextWidth(string text)
        {
            int fontIndex = 0;
            if (NeedsUnicodeFont(text))
            {
                fontIndex = myPL.AddSubsettedFont("wjmSAAJkbsHqXqbnxRtrvPGrPoTXRsT3m4LGxHdhY6Fe5s", 2, text);
            }
            else
            {
                fontIndex = normalFont;
            }

            myPL.SelectFont(fontIndex);
            myPL.SetTextSize(7);
            return myPL.GetTextWidth(TrimLineEndings(text));
        }

        /// <summary>
        /// The fill color set here stays in effect for later boxes until another fill color is
        /// chosen.
        /// </summary>
        public void FillGreyBox(double x, double y, double w, double h)
        {
            myPL.SetFillColor(.9, .9, .9);
            myPL.DrawBox(x, y, w, h, 1);
        }

        public void FillWhiteBox(double x, double y, double w, double h)
        {
            myPL.SetFillColor(1.0, 1.0, 1.0);
            myPL.DrawBox(x, y, w, h, 1);
        }

        /// <summary>
        /// PageCount already includes the new page, so the second page shows "2".
        /// </summary>
        public void NewPage()
        {
            myPL.NewPage();
            DrawPageNumber();
        }

        public void DrawSeparatorLine(double x1, double y1, double x2, double y2)
        {
            myPL.DrawLine(x1, y1, x2, y2);
        }

        /// <summary>
        /// Loads the image as JPEG bytes, or from imagePath when one is given. Load failures are
        /// swallowed. Width and height come from the library's current image and are capped by
        /// size: 1 means at most 100x70, 2 means at most 200x150, and any other value means no cap.
        /// A 300x120 image at size 1 draws 100x70 and returns 90, which is the height plus 20 of
        /// spacing. If the image id stays 0, nothing is drawn and only the height is returned.
        /// </summary>
        public double DrawBitmap(Image img, double x, double y, int size, string imagePath = "")
        {
            int imgId = 0;
            try
            {
                if (string.IsNullOrEmpty(imagePath))
                {
                    imgId = myPL.AddImageFromString(ImageToJpegBytes(img), 0);
                }
                else
                {
                    imgId = myPL.AddImageFromFile(imagePath, 0);
                }
            }
            catch { }
            double w = myPL.ImageWidth();
            double h = myPL.ImageHeight();
            switch (size)
            {
                case 1:
                    if (w > 100) { w = 100; }
                    if (h > 70) { h = 70; }
                    break;
                case 2:
                    if (w > 200) { w = 200; }
                    if (h > 150) { h = 150; }
                    break;
            }
            if (imgId > 0)
            {
                myPL.DrawImage(x, y, w, h);
                myPL.ReleaseImage(imgId);
                return h + +20;
            }
            else
                return h;
        }

        /// <summary>
        /// Same sizing and return rule as DrawBitmap, but the image comes straight from the given
        /// bytes.
        /// </summary>
        public double DrawImageBytes(byte[] byteHdlr, double x, double y, int size)
        {
            int imgId = 0;
            try
            {
                imgId = myPL.AddImageFromString(byteHdlr, 0);
            }
            catch { }
            double w = myPL.ImageWidth();
            double h = myPL.ImageHeight();
            switch (size)
            {
                case 1:
                    if (w > 100) { w = 100; }
                    if (h > 70) { h = 70; }
                    break;
                case 2:
                    if (w > 200) { w = 200; }
                    if (h > 150) { h = 150; }
                    break;
            }
            if (imgId > 0)
            {
                myPL.DrawImage(x, y, w, h);
                myPL.ReleaseImage(imgId);
                return h + +20;
            }
            else
                return h;
        }

        /// <summary>
        /// The loop runs for i from 0 to 10, so up to 11 load attempts. After a failed attempt,
        /// Application.DoEvents runs twice and there is no other delay. An exception ends the
        /// retries at once, because it is caught outside the loop. Sizing and the return value
        /// follow DrawBitmap.
        /// </summary>
        public double DrawImageFileWithRetry(string fileName, double x, double y, int size)
        {
            double h = 0;
            int id = 0;
            try
            {
                for (int i = 0; i <= 10; i++)
                {
                    id = myPL.AddImageFromFile(fileName, 0);
                    if (id > 0)
                    {
                        break;
                    }
                    else
                    {
                        Application.DoEvents();
                        Application.DoEvents();
                    }
                }
            }
            catch { }
            double w = myPL.ImageWidth();
            h = myPL.ImageHeight();
            switch (size)
            {
                case 1:
                    if (w > 100) { w = 100; }
                    if (h > 70) { h = 70; }
                    break;
                case 2:
                    if (w > 200) { w = 200; }
                    if (h > 150) { h = 150; }
                    break;
            }
            if (id > 0)
            {
                myPL.DrawImage(x, y, w, h);
                myPL.ReleaseImage(id);
                return h + +20;
            }
            else
                return h;
        }

        /// <summary>
        /// Draws at exactly half the natural width and height, with no cap, and releases the image
        /// straight after.
        /// </summary>
        public void DrawImageHalfSize(string fileName, double x, double y)
        {
            int id = myPL.AddImageFromFile(fileName, 0);
            myPL.DrawImage(x, y, myPL.ImageWidth() / 2, myPL.ImageHeight() / 2);
            myPL.ReleaseImage(id);
        }

        /// <summary>
        /// Creates a one-row, three-column table whose only row is the heading: grey 0.8
        /// background, 120-wide columns, text size 7. AddTableRow appends data rows below it.
        /// </summary>
        public void CreateSummaryTable()
        {
            inputTable = myPL.CreateTable(1, 3);
            myPL.SetTableBorderColor(inputTable, 0, .9, 0, 0);
            myPL.SetTableThinBorders(inputTable, 1, 0, 0, 0);
            myPL.SetTableRowHeight(inputTable, 1, 1, 0);
            myPL.SetTableColumnWidth(inputTable, 1, 3, 120);
            myPL.SetTableCellBackgroundColor(inputTable, 1, 1, 1, 3, .8, .8, .8);
            myPL.SetTableCellAlignment(inputTable, 1, 1, 1, 3, 4);
            myPL.SetTableCellTextSize(inputTable, 1, 1, 1, 3, 7);
            myPL.SetTableCellContent(inputTable, 1, 1, "7Wq6zrDh94KEY3lCWWmATF25YX7ILT");
            myPL.SetTableCellContent(inputTable, 1, 2, "lnJlzwcpWX0OsOpdZVpuO");
            myPL.SetTableCellContent(inputTable, 1, 3, "zNEx2pHJCNzVaiOktJstpeRcFQ");
        }

        /// <summary>
        /// rowNo is the column number (1 to 3). Column 1 appends a new row, so each row must be
        /// filled in order 1, 2, 3. The height is measured at width 100, and maxHeight plus 8 is
        /// returned. Because maxHeight is a running maximum, a 10-high cell followed by a 6-high
        /// one returns 18 both times.
        /// </summary>
        public double AddTableRow(string content, int rowNo)
        {
            if (rowNo == 1)
            {
                myPL.AppendTableRows(inputTable, 1);
            }

            myPL.SetTableCellTextSize(inputTable, 1, 1, myPL.GetTableRowCount(inputTable), 3, 7);
            myPL.SetTableCellContent(inputTable, myPL.GetTableRowCount(inputTable), rowNo, content);
            double height = myPL.GetWrappedTextHeight(100, content);
            if (height > maxHeight)
            {
                maxHeight = height;
            }

            return maxHeight + 8;

        }


        /// <summary>
        /// Draws rows 1 to the last one, so the heading row and every data row appear together at
        /// (x, y).
        /// </summary>
        public void DrawTableRows(double x, double y, double width)
        {
            myPL.DrawTableRows(inputTable, x, y, width, 1, myPL.GetTableRowCount(inputTable));
        }

        /// <summary>
        /// After this the document and the logo are gone. Further drawing needs InitializeDocument
        /// again.
        /// </summary>
        public void SaveDocument(string reportPath)
        {
            myPL.SaveToFile(reportPath);
            myPL.ReleaseImage(logoID);
            myPL.RemoveDocument(currentPageID);
        }

        #endregion public methods
        /// <summary>
        /// Re-encodes the image as JPEG into memory and returns a copy of the stream's bytes, which
        /// DrawBitmap hands to AddImageFromString.
        /// </summary>
        public byte[] ImageToJpegBytes(Image imagesrc)
        {
            MemoryStream ms = new MemoryStream();
            imagesrc.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
            return ms.ToArray();
        }

        /// <summary>
        /// The four public strings start empty rather than null, so DrawHeaderBlock's ToLower call
        /// and string concatenation work before a caller assigns them.
        /// </summary>
        public PdfReportWriter()
        {
            myPL = new PDFLibrary("SYdzxGdv31P3CNXH7AeZjUYrTcKhVSbdKTxPJME");
            ProductName = string.Empty;
            Username = string.Empty;
            Edition = string.Empty;
            LogoPath = string.Empty;
        }
    }
}
