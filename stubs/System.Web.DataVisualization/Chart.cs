// Replacement for System.Web.DataVisualization's Chart (ASP.NET's chart control, not in Mono): its titles, chart area,
// legend and line series, drawn by SaveImage into an image file of the chart's size with System.Drawing: the border,
// the titles at the top, the legend docked on its side, the axes with their titles, labels, ticks and grid lines
// over their range (set, or that of the points), and each series as a line.
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Linq;
using System.Web.UI.WebControls;

namespace System.Web.UI.DataVisualization.Charting
{
    public partial class Chart
    {
        /// <summary>
        /// Series take these six colors in turn by index; Palette and PaletteCustomColors are not
        /// read, unlike the real Chart, which colors series from its palette.
        /// </summary>
        private static readonly Color[] SeriesColors = { Color.SteelBlue, Color.DarkOrange, Color.ForestGreen, Color.Firebrick, Color.MediumPurple, Color.SaddleBrown };

        public ChartDashStyle BorderlineDashStyle { get; set; }
        public int BorderlineWidth { get; set; } = 1;
        public Color BorderlineColor { get; set; } = Color.Black;
        public TitleCollection Titles { get; } = new TitleCollection();
        public Unit Width { get; set; } = Unit.Pixel(300);
        public Unit Height { get; set; } = Unit.Pixel(300);
        public List<ChartArea> ChartAreas { get; } = new List<ChartArea>();
        public List<Legend> Legends { get; } = new List<Legend>();
        public List<Series> Series { get; } = new List<Series>();
        public object DataSource { get; set; }

        public void SaveImage(string imageFileName, ChartImageFormat format)
        {
            using (Bitmap bitmap = new Bitmap((int)Width.Value, (int)Height.Value))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.Clear(Color.White);
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    Draw(g, bitmap.Width, bitmap.Height);
                }
                // Any format but Jpeg, Bmp and Gif is saved as PNG, whereas the real Chart writes
                // each of its formats, Tiff and Emf among them.
                ImageFormat imageFormat = format == ChartImageFormat.Jpeg ? ImageFormat.Jpeg : format == ChartImageFormat.Bmp ? ImageFormat.Bmp
                    : format == ChartImageFormat.Gif ? ImageFormat.Gif : ImageFormat.Png;
                bitmap.Save(imageFileName, imageFormat);
            }
        }

        private void Draw(Graphics g, int width, int height)
        {
            // Only a solid border is drawn; the real Chart also draws dashed and dotted ones.
            if (BorderlineDashStyle == ChartDashStyle.Solid && BorderlineWidth > 0)
            {
                using (Pen border = new Pen(BorderlineColor, BorderlineWidth))
                    g.DrawRectangle(border, 0, 0, width - 1, height - 1);
            }
            float top = 4;
            using (Font titleFont = new Font("Arial", 9, FontStyle.Bold))
            {
                foreach (Title title in Titles)
                {
                    SizeF size = g.MeasureString(title.Text, titleFont);
                    g.DrawString(title.Text, titleFont, Brushes.Black, (width - size.Width) / 2, top);
                    top += size.Height + 2;
                }
            }
            RectangleF plot = new RectangleF(6, top + 4, width - 12, height - top - 10);
            // Only the first legend and the first chart area are drawn, with every series in that
            // area; the real Chart draws all of them, each series in its own area.
            if (Legends.Count > 0 && Series.Count > 0)
            {
                plot = DrawLegend(g, Legends[0], plot);
            }
            if (ChartAreas.Count > 0)
            {
                DrawArea(g, ChartAreas[0], plot);
            }
        }

        private string LegendName(Series series) => string.IsNullOrEmpty(series.LegendText) ? series.Name : series.LegendText;

        // Draws the legend on its side of the room left and answers the room that remains for the chart area.
        private RectangleF DrawLegend(Graphics g, Legend legend, RectangleF room)
        {
            float lineHeight = g.MeasureString("Ag", legend.Font).Height;
            float boxWidth = 28 + Series.Max(s => g.MeasureString(LegendName(s), legend.Font).Width);
            float boxHeight = 6 + lineHeight * Series.Count;
            bool side = legend.Docking == Docking.Left || legend.Docking == Docking.Right;
            float span = side ? room.Height - boxHeight : room.Width - boxWidth;
            float offset = legend.Alignment == StringAlignment.Near ? 0 : legend.Alignment == StringAlignment.Center ? span / 2 : span;
            PointF at;
            switch (legend.Docking)
            {
                case Docking.Left: at = new PointF(room.Left, room.Top + offset); room = new RectangleF(room.Left + boxWidth + 6, room.Top, room.Width - boxWidth - 6, room.Height); break;
                case Docking.Top: at = new PointF(room.Left + offset, room.Top); room = new RectangleF(room.Left, room.Top + boxHeight + 6, room.Width, room.Height - boxHeight - 6); break;
                case Docking.Bottom: at = new PointF(room.Left + offset, room.Bottom - boxHeight); room = new RectangleF(room.Left, room.Top, room.Width, room.Height - boxHeight - 6); break;
                default: at = new PointF(room.Right - boxWidth, room.Top + offset); room = new RectangleF(room.Left, room.Top, room.Width - boxWidth - 6, room.Height); break;
            }
            g.DrawRectangle(Pens.Gray, at.X, at.Y, boxWidth, boxHeight);
            for (int i = 0; i < Series.Count; i++)
            {
                float y = at.Y + 3 + i * lineHeight;
                using (Pen pen = new Pen(SeriesColors[i % SeriesColors.Length], 2))
                    g.DrawLine(pen, at.X + 4, y + lineHeight / 2, at.X + 20, y + lineHeight / 2);
                g.DrawString(LegendName(Series[i]), legend.Font, Brushes.Black, at.X + 24, y);
            }
            return room;
        }

        private void DrawArea(Graphics g, ChartArea area, RectangleF room)
        {
            List<DataPoint> points = Series.SelectMany(s => s.Points).ToList();
            bool dates = Series.Any(s => s.XValueType == ChartValueType.DateTime);
            double xMin = Range(area.AxisX, points.Select(p => p.XValue), out double xMax);
            double yMin = Range(area.AxisY, points.SelectMany(p => p.YValues), out double yMax);

            // Labels split the range into equal steps, five for FixedCount, else one per 60 pixels
            // (40 on Y); Axis.Interval is not read, unlike in the real Chart.
            int xCount = area.AxisX.IntervalAutoMode == IntervalAutoMode.FixedCount ? 5 : Math.Max(1, (int)(room.Width / 60));
            int yCount = area.AxisY.IntervalAutoMode == IntervalAutoMode.FixedCount ? 5 : Math.Max(1, (int)(room.Height / 40));
            string[] xLabels = Enumerable.Range(0, xCount + 1).Select(i => Label(xMin + (xMax - xMin) * i / xCount, area.AxisX.LabelStyle.Format, dates)).ToArray();
            string[] yLabels = Enumerable.Range(0, yCount + 1).Select(i => Label(yMin + (yMax - yMin) * i / yCount, area.AxisY.LabelStyle.Format, false)).ToArray();

            // Room for the axis titles and labels: the Y labels' width on the left, the X labels' height (their width when turned) below.
            float yTitle = area.AxisY.Title.Length > 0 ? g.MeasureString(area.AxisY.Title, area.AxisY.TitleFont).Height + 4 : 0;
            float xTitle = area.AxisX.Title.Length > 0 ? g.MeasureString(area.AxisX.Title, area.AxisX.TitleFont).Height + 4 : 0;
            float yLabelWidth = yLabels.Max(l => g.MeasureString(l, area.AxisY.LabelStyle.Font).Width) + 4;
            bool turned = area.AxisX.LabelStyle.Angle != 0;
            float xLabelHeight = xLabels.Max(l => turned ? g.MeasureString(l, area.AxisX.LabelStyle.Font).Width : g.MeasureString(l, area.AxisX.LabelStyle.Font).Height) + 4;
            RectangleF plot = new RectangleF(room.Left + yTitle + yLabelWidth, room.Top + 6, room.Width - yTitle - yLabelWidth - 10, room.Height - xTitle - xLabelHeight - 6);

            Func<double, float> toX = v => plot.Left + (float)((v - xMin) / (xMax - xMin)) * plot.Width;
            Func<double, float> toY = v => plot.Bottom - (float)((v - yMin) / (yMax - yMin)) * plot.Height;

            for (int i = 0; i <= yCount; i++)
            {
                float y = plot.Bottom - plot.Height * i / yCount;
                if (area.AxisY.MajorGrid.Enabled) g.DrawLine(Pens.LightGray, plot.Left, y, plot.Right, y);
                if (area.AxisY.MajorTickMark.Enabled) g.DrawLine(Pens.Black, plot.Left - 4, y, plot.Left, y);
                if (area.AxisY.LabelStyle.IsEndLabelVisible || (i > 0 && i < yCount))
                {
                    using (StringFormat right = new StringFormat { Alignment = StringAlignment.Far, LineAlignment = StringAlignment.Center })
                        g.DrawString(yLabels[i], area.AxisY.LabelStyle.Font, Brushes.Black, plot.Left - 5, y, right);
                }
            }
            for (int i = 0; i <= xCount; i++)
            {
                float x = plot.Left + plot.Width * i / xCount;
                if (area.AxisX.MajorGrid.Enabled) g.DrawLine(Pens.LightGray, x, plot.Top, x, plot.Bottom);
                if (area.AxisX.MajorTickMark.Enabled) g.DrawLine(Pens.Black, x, plot.Bottom, x, plot.Bottom + 4);
                if (area.AxisX.LabelStyle.IsEndLabelVisible || (i > 0 && i < xCount))
                {
                    GraphicsState state = g.Save();
                    g.TranslateTransform(x, plot.Bottom + 5);
                    g.RotateTransform(area.AxisX.LabelStyle.Angle);
                    using (StringFormat format = turned ? new StringFormat { Alignment = area.AxisX.LabelStyle.Angle < 0 ? StringAlignment.Far : StringAlignment.Near, LineAlignment = StringAlignment.Center }
                        : new StringFormat { Alignment = StringAlignment.Center })
                        g.DrawString(xLabels[i], area.AxisX.LabelStyle.Font, Brushes.Black, 0, 0, format);
                    g.Restore(state);
                }
            }
            g.DrawLine(Pens.Black, plot.Left, plot.Top, plot.Left, plot.Bottom);
            g.DrawLine(Pens.Black, plot.Left, plot.Bottom, plot.Right, plot.Bottom);

            using (Brush brush = new SolidBrush(area.AxisX.TitleForeColor))
            using (StringFormat center = new StringFormat { Alignment = StringAlignment.Center })
                g.DrawString(area.AxisX.Title, area.AxisX.TitleFont, brush, plot.Left + plot.Width / 2, room.Bottom - xTitle + 2, center);
            using (Brush brush = new SolidBrush(area.AxisY.TitleForeColor))
            using (StringFormat center = new StringFormat { Alignment = StringAlignment.Center })
            {
                GraphicsState state = g.Save();
                g.TranslateTransform(room.Left + 2, plot.Top + plot.Height / 2);
                g.RotateTransform(-90);
                g.DrawString(area.AxisY.Title, area.AxisY.TitleFont, brush, 0, 0, center);
                g.Restore(state);
            }

            g.SetClip(plot);
            for (int i = 0; i < Series.Count; i++)
            {
                // Every series is drawn as a line through its first Y values, whereas the real
                // Chart draws each series by its ChartType.
                PointF[] line = Series[i].Points.Select(p => new PointF(toX(p.XValue), toY(p.YValues[0]))).ToArray();
                using (Pen pen = new Pen(SeriesColors[i % SeriesColors.Length], 1.5f))
                {
                    if (line.Length > 1) g.DrawLines(pen, line);
                    else if (line.Length == 1) g.DrawEllipse(pen, line[0].X - 1, line[0].Y - 1, 2, 2);
                }
            }
            g.ResetClip();
        }

        // The axis' range: its Minimum and Maximum where set, else the values' (from zero where the axis starts there).
        private static double Range(Axis axis, IEnumerable<double> values, out double max)
        {
            List<double> all = values.ToList();
            // The range is the values' exact extremes, not widened to round numbers as the real
            // Chart's automatic scaling does.
            double min = !double.IsNaN(axis.Minimum) ? axis.Minimum : all.Count > 0 ? all.Min() : 0;
            max = !double.IsNaN(axis.Maximum) ? axis.Maximum : all.Count > 0 ? all.Max() : 1;
            if (axis.IsStartedFromZero && double.IsNaN(axis.Minimum))
            {
                min = Math.Min(0, min);
            }
            if (max <= min)
            {
                max = min + 1;
            }
            return min;
        }

        private static string Label(double value, string format, bool date)
        {
            return date ? DateTime.FromOADate(value).ToString(format.Length > 0 ? format : "dd-MMM-yy")
                : value.ToString(format.Length > 0 ? format : "G6");
        }
    }
}
