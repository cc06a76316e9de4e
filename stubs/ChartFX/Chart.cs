// Stand-in for the commercial ChartFX.WinForms charting library: the chart control with the
// members the program calls (the reports window's chart and the properties panel's pie). It draws
// its data (bars, lines, pie, gantt bars), reports a click on
// a drawn point, prints, and exports to a bitmap, an HTML page or a one-page PDF of its picture.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace ChartFX.WinForms
{
    public enum FileFormat
    {
        Pdf,
        Html,
        Bitmap
    }

    public enum Gallery
    {
        Bar,
        Lines,
        Pie,
        Gantt
    }

    /// <summary>
    /// The point a click hit: its series, its index and its value.
    /// </summary>
    public class HitTestEventArgs : EventArgs
    {
        public HitTestEventArgs(int series, int point, double value)
        {
            Series = series;
            Point = point;
            Value = value;
        }

        public int Series { get; private set; }

        public int Point { get; private set; }

        public double Value { get; private set; }
    }

    /// <summary>
    /// One series of values; for gantt bars each point also has the value it starts from.
    /// </summary>
    public class SeriesData
    {
        public string Text { get; set; } = "";

        public List<double> Values { get; } = new List<double>();

        public List<double> From { get; } = new List<double>();
    }

    /// <summary>
    /// Settings shared by every series.
    /// </summary>
    public class AllSeriesAttributes
    {
        private readonly Chart owner;

        internal AllSeriesAttributes(Chart owner)
        {
            this.owner = owner;
        }

        public Gallery Gallery
        {
            get { return owner.Gallery; }
            set { owner.Gallery = value; }
        }
    }

    /// <summary>
    /// The legend beside the chart; the stand-in only keeps its settings.
    /// </summary>
    public class LegendBox
    {
        /// <summary>
        /// Visible and both margins are only stored; Draw still draws the legend even when Visible
        /// is false. In ChartFX, setting Visible to false hides the legend box.
        /// </summary>
        public bool Visible { get; set; } = true;

        public int MarginX { get; set; }

        public int MarginY { get; set; }
    }

    /// <summary>
    /// Three-dimensional view settings; kept only.
    /// </summary>
    public class View3D
    {
        /// <summary>
        /// Cluster is only stored and never changes the drawing here. In ChartFX it changes how
        /// series are laid out in the three-dimensional view.
        /// </summary>
        public bool Cluster { get; set; }
    }

    /// <summary>
    /// One data point's look.
    /// </summary>
    public class PointAttributes
    {
        public Color Color { get; set; } = Color.Empty;
    }

    /// <summary>
    /// The points' looks, created on first use of an index.
    /// </summary>
    public class PointAttributesCollection
    {
        private readonly List<PointAttributes> points = new List<PointAttributes>();
        private readonly Chart owner;

        internal PointAttributesCollection(Chart owner)
        {
            this.owner = owner;
        }

        public PointAttributes this[int index]
        {
            get
            {
                while (points.Count <= index)
                {
                    points.Add(new PointAttributes());
                }
                owner.Invalidate();
                return points[index];
            }
        }

        internal Color ColorOf(int index)
        {
            return index < points.Count ? points[index].Color : Color.Empty;
        }
    }

    /// <summary>
    /// The values by series and point.
    /// </summary>
    public class ValueCollection
    {
        private readonly Dictionary<long, double> values = new Dictionary<long, double>();
        private readonly ChartData data;

        internal ValueCollection(ChartData data)
        {
            this.data = data;
        }

        public double this[int series, int point]
        {
            get
            {
                double value;
                return values.TryGetValue(((long)series << 32) | (uint)point, out value) ? value : 0;
            }
            set
            {
                values[((long)series << 32) | (uint)point] = value;
                data.Grow(series + 1, point + 1);
            }
        }
    }

    /// <summary>
    /// The chart's data: how many series and points it holds, and their values.
    /// </summary>
    public class ChartData
    {
        private readonly Chart owner;
        private int series;
        private int points;

        internal ChartData(Chart owner)
        {
            this.owner = owner;
            Y = new ValueCollection(this);
        }

        public int Series
        {
            get { return series; }
            set { series = value; owner.Invalidate(); }
        }

        public int Points
        {
            get { return points; }
            set { points = value; owner.Invalidate(); }
        }

        public ValueCollection Y { get; }

        internal void Grow(int seriesCount, int pointCount)
        {
            series = Math.Max(series, seriesCount);
            points = Math.Max(points, pointCount);
            owner.Invalidate();
        }
    }

    public class Chart : Control, System.ComponentModel.ISupportInitialize
    {
        private static readonly Color[] Palette =
        {
            Color.FromArgb(70, 130, 180), Color.FromArgb(220, 80, 60), Color.FromArgb(240, 170, 40), Color.FromArgb(120, 170, 70),
            Color.FromArgb(150, 100, 180), Color.FromArgb(90, 180, 190)
        };

        private readonly List<KeyValuePair<RectangleF, HitTestEventArgs>> hitAreas = new List<KeyValuePair<RectangleF, HitTestEventArgs>>();

        public Chart()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            BackColor = Color.White;
            Series = new List<SeriesData>();
            Labels = new List<string>();
            AllSeries = new AllSeriesAttributes(this);
            Data = new ChartData(this);
            Points = new PointAttributesCollection(this);
            LegendBox = new LegendBox();
            View3D = new View3D();
            Border = new Adornments.SimpleBorder(Adornments.SimpleBorderType.Color, Color.Gray);
        }

        public AllSeriesAttributes AllSeries { get; }

        /// <summary>
        /// The gallery's own settings: a Galleries.Pie for a pie chart.
        /// </summary>
        public object GalleryAttributes
        {
            // Only the pie gallery gets a settings object here, and every other gallery gives
            // null. In ChartFX, GalleryAttributes holds an attributes object for whichever gallery
            // is current.
            get { return Gallery == Gallery.Pie ? pieAttributes : null; }
        }

        private readonly Galleries.Pie pieAttributes = new Galleries.Pie();

        public Adornments.SolidBackground Background { get; set; }

        public Adornments.SimpleBorder Border { get; set; }

        public LegendBox LegendBox { get; }

        public View3D View3D { get; }

        public ChartData Data { get; }

        public PointAttributesCollection Points { get; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            Invalidate();
        }

        public Gallery Gallery { get; set; }

        public string Title { get; set; } = "";

        public string AxisYTitle { get; set; } = "";

        public List<SeriesData> Series { get; private set; }

        /// <summary>
        /// The text under (or, for gantt bars, beside) each point.
        /// </summary>
        public List<string> Labels { get; private set; }

        /// <summary>
        /// Raised when a click lands on a drawn point.
        /// </summary>
        public event EventHandler<HitTestEventArgs> PointClick;

        /// <summary>
        /// Removes every series and label.
        /// </summary>
        public void ClearData()
        {
            Series.Clear();
            Labels.Clear();
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (Series.Count == 0 && Data.Points > 0)
            {
                // Data set point by point (the properties panel's pie) is drawn from Data.
                Color back = Background != null ? Background.Color : BackColor;
                e.Graphics.Clear(back.IsEmpty ? BackColor : back);
                if (Gallery == Gallery.Pie)
                {
                    int margin = 4 + pieAttributes.MaximumLabelMargin;
                    DrawPie(e.Graphics, Rectangle.Inflate(ClientRectangle, -margin, -margin), Enumerable.Range(0, Data.Points).Select(point => Data.Y[0, point]).ToList(), false);
                }
                if (Border != null)
                {
                    ControlPaint.DrawBorder(e.Graphics, ClientRectangle, Border.Color, ButtonBorderStyle.Solid);
                }
                return;
            }
            Draw(e.Graphics, ClientRectangle);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            HitTestEventArgs hit = HitTest(e.X, e.Y);
            if (hit != null && PointClick != null)
            {
                PointClick(this, hit);
            }
        }

        /// <summary>
        /// The point drawn at (x, y) the last time the chart was drawn on screen, or null.
        /// </summary>
        public HitTestEventArgs HitTest(int x, int y)
        {
            return hitAreas.Where(a => a.Key.Contains(x, y)).Select(a => a.Value).FirstOrDefault();
        }

        /// <summary>
        /// The chart drawn on a bitmap of the control's size (at least 640 by 400).
        /// </summary>
        public Bitmap GetImage()
        {
            Bitmap bitmap = new Bitmap(Math.Max(Width, 640), Math.Max(Height, 400));
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                graphics.Clear(Color.White);
                Draw(graphics, new Rectangle(0, 0, bitmap.Width, bitmap.Height));
            }
            return bitmap;
        }

        public void Export(FileFormat format, string path)
        {
            using (Bitmap image = GetImage())
            {
                switch (format)
                {
                    case FileFormat.Pdf:
                        WritePdf(image, path);
                        break;
                    case FileFormat.Html:
                        WriteHtml(image, path);
                        break;
                    default:
                        image.Save(path, ImageFormatOf(path));
                        break;
                }
            }
        }

        /// <summary>
        /// Prints the chart on one page of the default printer.
        /// </summary>
        public void Print()
        {
            using (PrintDocument document = new PrintDocument())
            {
                document.DocumentName = Title;
                document.PrintPage += (sender, e) =>
                {
                    using (Bitmap image = GetImage())
                    {
                        Rectangle bounds = e.MarginBounds;
                        double scale = Math.Min((double)bounds.Width / image.Width, (double)bounds.Height / image.Height);
                        e.Graphics.DrawImage(image, bounds.Left, bounds.Top, (float)(image.Width * scale), (float)(image.Height * scale));
                    }
                    e.HasMorePages = false;
                };
                document.Print();
            }
        }

        private static ImageFormat ImageFormatOf(string path)
        {
            switch (Path.GetExtension(path).ToLowerInvariant())
            {
                case ".jpg":
                case ".jpeg":
                    return ImageFormat.Jpeg;
                case ".png":
                    return ImageFormat.Png;
                case ".gif":
                    return ImageFormat.Gif;
                default:
                    return ImageFormat.Bmp;
            }
        }

        private void WriteHtml(Bitmap image, string path)
        {
            StringBuilder html = new StringBuilder();
            html.Append("<html><head><meta charset=\"utf-8\"><title>").Append(Encode(Title)).Append("</title></head><body>");
            html.Append("<h1>").Append(Encode(Title)).Append("</h1>");
            using (MemoryStream png = new MemoryStream())
            {
                image.Save(png, ImageFormat.Png);
                html.Append("<img alt=\"chart\" src=\"data:image/png;base64,").Append(Convert.ToBase64String(png.ToArray())).Append("\"/>");
            }
            html.Append("<table border=\"1\"><tr><th></th>");
            foreach (SeriesData series in Series)
            {
                html.Append("<th>").Append(Encode(series.Text)).Append("</th>");
            }
            html.Append("</tr>");
            for (int point = 0; point < PointCount; point++)
            {
                html.Append("<tr><td>").Append(Encode(LabelOf(point))).Append("</td>");
                foreach (SeriesData series in Series)
                {
                    html.Append("<td>").Append(point < series.Values.Count ? series.Values[point].ToString("0.##", CultureInfo.InvariantCulture) : "").Append("</td>");
                }
                html.Append("</tr>");
            }
            html.Append("</table></body></html>");
            File.WriteAllText(path, html.ToString(), Encoding.UTF8);
        }

        private static string Encode(string text)
        {
            return System.Net.WebUtility.HtmlEncode(text ?? string.Empty);
        }

        /// <summary>
        /// A one-page PDF holding the chart's picture, written by the PDF library.
        /// </summary>
        private static void WritePdf(Bitmap image, string path)
        {
            QuickPDFDLL0816.PDFLibrary pdf = new QuickPDFDLL0816.PDFLibrary(string.Empty);
            pdf.NewDocument();
            using (MemoryStream stream = new MemoryStream())
            {
                image.Save(stream, ImageFormat.Png);
                pdf.AddImageFromString(stream.ToArray(), 0);
            }
            double scale = Math.Min(540.0 / image.Width, 720.0 / image.Height);
            pdf.DrawImage(36, 36, image.Width * scale, image.Height * scale);
            pdf.SaveToFile(path);
        }

        private int PointCount
        {
            get { return Series.Count == 0 ? 0 : Series.Max(s => s.Values.Count); }
        }

        private string LabelOf(int point)
        {
            return point < Labels.Count ? Labels[point] : (point + 1).ToString(CultureInfo.InvariantCulture);
        }

        private void Draw(Graphics graphics, Rectangle bounds)
        {
            hitAreas.Clear();
            using (Font titleFont = new Font(Font.FontFamily, 11f, FontStyle.Bold))
            {
                graphics.DrawString(Title ?? string.Empty, titleFont, Brushes.Black, bounds.Left + 8, bounds.Top + 6);
            }
            Rectangle area = Rectangle.FromLTRB(bounds.Left + 60, bounds.Top + 34, bounds.Right - 150, bounds.Bottom - 46);
            if (PointCount == 0 || area.Width < 20 || area.Height < 20)
            {
                return;
            }
            DrawLegend(graphics, new Point(area.Right + 12, area.Top));
            if (Gallery == Gallery.Pie)
            {
                DrawPie(graphics, area, Series[0].Values, true);
                return;
            }
            if (Gallery == Gallery.Gantt)
            {
                DrawGantt(graphics, area);
                return;
            }
            double max = Series.SelectMany(s => s.Values).DefaultIfEmpty(0).Max();
            if (max <= 0)
            {
                max = 1;
            }
            DrawValueAxis(graphics, area, 0, max, true);
            int points = PointCount;
            float slot = (float)area.Width / points;
            for (int point = 0; point < points; point++)
            {
                string label = LabelOf(point);
                SizeF size = graphics.MeasureString(label, Font);
                graphics.DrawString(label, Font, Brushes.Black, area.Left + slot * point + (slot - Math.Min(size.Width, slot)) / 2, area.Bottom + 4);
            }
            for (int s = 0; s < Series.Count; s++)
            {
                using (SolidBrush brush = new SolidBrush(Palette[s % Palette.Length]))
                using (Pen pen = new Pen(brush.Color, 2f))
                {
                    PointF? previous = null;
                    for (int point = 0; point < Series[s].Values.Count; point++)
                    {
                        double value = Series[s].Values[point];
                        float height = (float)(value / max * area.Height);
                        RectangleF hit;
                        if (Gallery == Gallery.Lines)
                        {
                            PointF at = new PointF(area.Left + slot * point + slot / 2, area.Bottom - height);
                            if (previous.HasValue)
                            {
                                graphics.DrawLine(pen, previous.Value, at);
                            }
                            hit = new RectangleF(at.X - 4, at.Y - 4, 8, 8);
                            graphics.FillEllipse(brush, hit);
                            previous = at;
                        }
                        else
                        {
                            float width = slot * 0.8f / Series.Count;
                            hit = new RectangleF(area.Left + slot * point + slot * 0.1f + width * s, area.Bottom - height, width, Math.Max(height, 1));
                            graphics.FillRectangle(brush, hit);
                        }
                        hitAreas.Add(new KeyValuePair<RectangleF, HitTestEventArgs>(hit, new HitTestEventArgs(s, point, value)));
                    }
                }
            }
        }

        private void DrawValueAxis(Graphics graphics, Rectangle area, double min, double max, bool vertical)
        {
            graphics.DrawRectangle(Pens.Gray, area);
            for (int tick = 0; tick <= 4; tick++)
            {
                double value = min + (max - min) * tick / 4;
                string text = value.ToString("0.#", CultureInfo.CurrentCulture);
                if (vertical)
                {
                    float y = area.Bottom - area.Height * tick / 4f;
                    graphics.DrawLine(Pens.LightGray, area.Left, y, area.Right, y);
                    graphics.DrawString(text, Font, Brushes.Black, area.Left - 6 - graphics.MeasureString(text, Font).Width, y - 7);
                }
                else
                {
                    float x = area.Left + area.Width * tick / 4f;
                    graphics.DrawLine(Pens.LightGray, x, area.Top, x, area.Bottom);
                    graphics.DrawString(text, Font, Brushes.Black, x - 10, area.Bottom + 4);
                }
            }
            if (!string.IsNullOrEmpty(AxisYTitle))
            {
                graphics.DrawString(AxisYTitle, Font, Brushes.DimGray, area.Left, area.Bottom + 22);
            }
        }

        private void DrawGantt(Graphics graphics, Rectangle area)
        {
            double min = Series.SelectMany(s => s.From).DefaultIfEmpty(0).Min();
            double max = Math.Max(min + 1e-9, Series.SelectMany(s => s.Values).DefaultIfEmpty(1).Max());
            DrawValueAxis(graphics, area, min, max, false);
            int points = PointCount;
            float slot = (float)area.Height / points;
            for (int point = 0; point < points; point++)
            {
                graphics.DrawString(LabelOf(point), Font, Brushes.Black, bounds(area).Left + 2, area.Top + slot * point + slot / 2 - 7);
            }
            for (int s = 0; s < Series.Count; s++)
            {
                using (SolidBrush brush = new SolidBrush(Palette[s % Palette.Length]))
                {
                    for (int point = 0; point < Series[s].Values.Count; point++)
                    {
                        double from = point < Series[s].From.Count ? Series[s].From[point] : min;
                        float left = (float)(area.Left + (from - min) / (max - min) * area.Width);
                        float right = (float)(area.Left + (Series[s].Values[point] - min) / (max - min) * area.Width);
                        RectangleF bar = new RectangleF(left, area.Top + slot * point + slot * 0.2f, Math.Max(right - left, 2), slot * 0.6f);
                        graphics.FillRectangle(brush, bar);
                        hitAreas.Add(new KeyValuePair<RectangleF, HitTestEventArgs>(bar, new HitTestEventArgs(s, point, Series[s].Values[point])));
                    }
                }
            }
        }

        private static Rectangle bounds(Rectangle area)
        {
            return new Rectangle(area.Left - 58, area.Top, 56, area.Height);
        }

        /// <summary>
        /// Draws the values as a pie in the points' colours (the palette's where none is set);
        /// a labelled pie names each slice and reports a click on it.
        /// </summary>
        private void DrawPie(Graphics graphics, Rectangle area, IList<double> values, bool labelled)
        {
            double total = values.Sum(value => Math.Max(0, value));
            int diameter = Math.Min(area.Width, area.Height);
            if (total <= 0 || diameter <= 0)
            {
                return;
            }
            Rectangle circle = new Rectangle(area.Left + (area.Width - diameter) / 2, area.Top + (area.Height - diameter) / 2, diameter, diameter);
            graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            float start = -90f;
            for (int point = 0; point < values.Count; point++)
            {
                float sweep = (float)(Math.Max(0, values[point]) / total * 360.0);
                Color color = Points.ColorOf(point);
                using (SolidBrush brush = new SolidBrush(color.IsEmpty ? Palette[point % Palette.Length] : color))
                {
                    graphics.FillPie(brush, circle, start, sweep);
                }
                if (labelled)
                {
                    double middle = (start + sweep / 2) * Math.PI / 180;
                    string text = LabelOf(point) + " (" + values[point].ToString("0.#", CultureInfo.CurrentCulture) + ")";
                    graphics.DrawString(text, Font, Brushes.Black, (float)(circle.Left + diameter / 2 + Math.Cos(middle) * diameter / 3) - 20,
                        (float)(circle.Top + diameter / 2 + Math.Sin(middle) * diameter / 3) - 7);
                    hitAreas.Add(new KeyValuePair<RectangleF, HitTestEventArgs>(circle, new HitTestEventArgs(0, point, values[point])));
                }
                start += sweep;
            }
        }

        private void DrawLegend(Graphics graphics, Point at)
        {
            IEnumerable<string> names = Gallery == Gallery.Pie ? Enumerable.Range(0, PointCount).Select(LabelOf) : Series.Select(s => s.Text);
            int row = 0;
            foreach (string name in names)
            {
                // Legend swatches always take palette colours by row and ignore any colour set
                // through Points. A pie whose slices were given their own colours can therefore
                // show a legend that does not match its slices, whereas the ChartFX legend follows
                // the point colours.
                using (SolidBrush brush = new SolidBrush(Palette[row % Palette.Length]))
                {
                    graphics.FillRectangle(brush, at.X, at.Y + row * 18, 12, 12);
                }
                graphics.DrawString(name, Font, Brushes.Black, at.X + 16, at.Y + row * 18 - 1);
                row++;
            }
        }
    }
}

namespace ChartFX.WinForms.Adornments
{
    using System.Drawing;

    public enum SimpleBorderType
    {
        None,
        Color
    }

    /// <summary>
    /// A plain border of one colour.
    /// </summary>
    public class SimpleBorder
    {
        public SimpleBorder(SimpleBorderType type, Color color)
        {
            Type = type;
            Color = color;
        }

        /// <summary>
        /// Type is stored but never read, so OnPaint's point-by-point pie path draws the border
        /// even when its type is None. In ChartFX a border of type None is not drawn.
        /// </summary>
        public SimpleBorderType Type { get; set; }

        public Color Color { get; set; }
    }

    /// <summary>
    /// A background of one colour.
    /// </summary>
    public class SolidBackground
    {
        public string AssemblyName { get; set; }

        public Color Color { get; set; }
    }
}

namespace ChartFX.WinForms.Galleries
{
    /// <summary>
    /// Pie settings: the margin kept free for labels around the pie.
    /// </summary>
    public class Pie
    {
        public int MaximumLabelMargin { get; set; }
    }
}
