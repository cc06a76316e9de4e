// Stand-in for the commercial chart library ChartFX.WinForms: the members the properties panel
// calls. The chart keeps its data points (series by point) and draws series 0 as a pie, one
// slice per point in the point's colour, sized by its value; other galleries draw nothing.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ChartFX.WinForms
{
    /// <summary>
    /// The kinds of chart.
    /// </summary>
    public enum Gallery
    {
        Lines,
        Bar,
        Pie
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
        public bool Visible { get; set; } = true;

        public int MarginX { get; set; }

        public int MarginY { get; set; }
    }

    /// <summary>
    /// Three-dimensional view settings; kept only.
    /// </summary>
    public class View3D
    {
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

    /// <summary>
    /// A chart control that draws its data.
    /// </summary>
    public class Chart : Control, ISupportInitialize
    {
        private static readonly Color[] DefaultColors = { Color.SteelBlue, Color.IndianRed, Color.Goldenrod, Color.SeaGreen, Color.SlateGray, Color.Orchid };
        private Gallery gallery = Gallery.Lines;

        public Chart()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            AllSeries = new AllSeriesAttributes(this);
            Data = new ChartData(this);
            Points = new PointAttributesCollection(this);
            LegendBox = new LegendBox();
            View3D = new View3D();
            Border = new Adornments.SimpleBorder(Adornments.SimpleBorderType.Color, Color.Gray);
        }

        public AllSeriesAttributes AllSeries { get; }

        public Gallery Gallery
        {
            get { return gallery; }
            set { gallery = value; Invalidate(); }
        }

        /// <summary>
        /// The gallery's own settings: a Galleries.Pie for a pie chart.
        /// </summary>
        public object GalleryAttributes
        {
            get { return gallery == Gallery.Pie ? pieAttributes : null; }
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

        protected override void OnPaint(PaintEventArgs e)
        {
            Color back = Background != null ? Background.Color : BackColor;
            e.Graphics.Clear(back.IsEmpty ? BackColor : back);
            if (gallery == Gallery.Pie)
            {
                DrawPie(e.Graphics);
            }
            if (Border != null)
            {
                ControlPaint.DrawBorder(e.Graphics, ClientRectangle, Border.Color, ButtonBorderStyle.Solid);
            }
        }

        private void DrawPie(Graphics graphics)
        {
            double total = 0;
            for (int point = 0; point < Data.Points; point++)
            {
                total += Math.Max(0, Data.Y[0, point]);
            }
            int margin = 4 + pieAttributes.MaximumLabelMargin;
            int size = Math.Min(ClientSize.Width, ClientSize.Height) - 2 * margin;
            if (total <= 0 || size <= 0)
            {
                return;
            }
            Rectangle bounds = new Rectangle((ClientSize.Width - size) / 2, (ClientSize.Height - size) / 2, size, size);
            graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            float start = -90;
            for (int point = 0; point < Data.Points; point++)
            {
                float sweep = (float)(Math.Max(0, Data.Y[0, point]) * 360 / total);
                if (sweep <= 0)
                {
                    continue;
                }
                Color color = Points.ColorOf(point);
                using (Brush brush = new SolidBrush(color.IsEmpty ? DefaultColors[point % DefaultColors.Length] : color))
                {
                    graphics.FillPie(brush, bounds, start, sweep);
                }
                start += sweep;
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
