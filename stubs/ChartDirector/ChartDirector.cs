// Stand-in for the ChartDirector charting library, which is commercial and not served by any
// registry. It holds only the members PingApps calls and draws the chart it is told about
// (plot area, axes with their labels, legend, stacked area and line layers) with System.Drawing.
// Chart.setLicenseCode accepts the call and grants nothing.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace ChartDirector
{
    public class Chart
    {
        public const int Stack = 2;

        public static void setLicenseCode(string licenseCode)
        {
        }

        // Colours are 0xRRGGBB; the top byte is transparency, so 0xFF000000 is fully transparent.
        internal static Color ToColor(int color)
        {
            return Color.FromArgb(255 - ((color >> 24) & 0xff), (color >> 16) & 0xff, (color >> 8) & 0xff, color & 0xff);
        }
    }

    /// <summary>A picture box that shows the chart image it is given.</summary>
    public class WinChartViewer : PictureBox
    {
    }

    public class LegendBox
    {
        internal int X, Y;
        internal string Font;
        internal double Size;
        internal int Background = -1;

        public void setBackground(int color)
        {
            Background = color;
        }
    }

    public class Axis
    {
        internal string Title;
        internal string Format;
        internal int Color = 0x000000;
        internal int Width = 1;
        internal DateTime[] Labels;

        /// <summary>
        /// Only the text is kept: the font and size are ignored and the title is drawn in
        /// makeImage's 7.5-point sans-serif. makeImage draws only the y-axis title, whereas
        /// ChartDirector draws the titles of both axes in the given font.
        /// </summary>
        public void setTitle(string text, string font, double fontSize)
        {
            Title = text;
        }

        /// <summary>
        /// The spacing is ignored here; y steps come from NiceStep in makeImage, whereas
        /// ChartDirector spaces ticks by the given pixel distances.
        /// </summary>
        public void setTickDensity(int majorTickSpacing, int minorTickSpacing)
        {
        }

        public void setColors(int axisColor)
        {
            Color = axisColor;
        }

        public void setWidth(int width)
        {
            Width = width;
        }

        public void setLabelFormat(string format)
        {
            Format = format;
        }

        public void setLabels(DateTime[] labels)
        {
            Labels = labels;
        }

        // "{value|hh:nn:ss}" names hours, minutes and seconds the way .NET's "HH:mm:ss" does.
        internal string FormatLabel(DateTime value)
        {
            if (Format == null)
                return value.ToString("HH:mm:ss");
            string pattern = Format.Replace("{value|", "").Replace("}", "");
            return value.ToString(pattern.Replace("hh", "HH").Replace("nn", "mm"));
        }
    }

    public class DataSet
    {
        internal double[] Data;
        internal int Color;
        internal string Name;

        /// <summary>
        /// Only dataColor is kept; edge and shadow colours are ignored, whereas ChartDirector draws
        /// them.
        /// </summary>
        public void setDataColor(int dataColor, int edgeColor, int shadowColor, int shadowEdgeColor)
        {
            Color = dataColor;
        }
    }

    public class Layer
    {
        internal List<DataSet> DataSets = new List<DataSet>();
        internal double[] XData;
        internal bool Stacked;

        public void addDataSet(double[] data, int color, string name)
        {
            DataSets.Add(new DataSet { Data = data ?? new double[0], Color = color, Name = name });
        }

        public DataSet getDataSet(int dataSet)
        {
            return DataSets[dataSet];
        }

        public void setXData(double[] xData)
        {
            XData = xData;
        }

        // The values each data set is drawn at: running sums where the layer stacks them.
        internal List<double[]> Levels()
        {
            List<double[]> levels = new List<double[]>();
            double[] below = null;
            foreach (DataSet set in DataSets)
            {
                double[] level = (double[])set.Data.Clone();
                if (Stacked && below != null)
                    for (int i = 0; i < level.Length && i < below.Length; i++)
                        level[i] += below[i];
                levels.Add(level);
                below = level;
            }
            return levels;
        }
    }

    public class AreaLayer : Layer
    {
    }

    public class LineLayer : Layer
    {
    }

    public class XYChart
    {
        int width, height, background;
        Rectangle plotArea;
        int plotBackground = 0xffffff, gridColor = -1;
        LegendBox legend;
        Axis x = new Axis(), y = new Axis();
        List<Layer> layers = new List<Layer>();

        /// <summary>
        /// edgeColor and raisedEffect are ignored, so no chart border or raised edge is drawn,
        /// unlike ChartDirector.
        /// </summary>
        public XYChart(int width, int height, int bgColor, int edgeColor, int raisedEffect)
        {
            this.width = width;
            this.height = height;
            background = bgColor;
            plotArea = new Rectangle(0, 0, width, height);
        }

        /// <summary>
        /// altBgColor and edgeColor are ignored. Any hGridColor other than -1 gives the same fixed
        /// light grey grid lines, whereas ChartDirector uses the colours passed.
        /// </summary>
        public void setPlotArea(int x, int y, int width, int height, int bgColor, int altBgColor, int edgeColor, int hGridColor)
        {
            plotArea = new Rectangle(x, y, width, height);
            plotBackground = bgColor;
            gridColor = hGridColor;
        }

        /// <summary>
        /// vertical, font and fontSize are only stored or dropped: entries are always drawn in one
        /// row at 7.5 points, whereas ChartDirector stacks them when vertical is true.
        /// </summary>
        public LegendBox addLegend(int x, int y, bool vertical, string font, double fontSize)
        {
            legend = new LegendBox { X = x, Y = y, Font = font, Size = fontSize };
            return legend;
        }

        public Axis xAxis()
        {
            return x;
        }

        public Axis yAxis()
        {
            return y;
        }

        public AreaLayer addAreaLayer2(int dataCombineMethod)
        {
            AreaLayer layer = new AreaLayer { Stacked = dataCombineMethod == Chart.Stack };
            layers.Add(layer);
            return layer;
        }

        public LineLayer addLineLayer(double[] data, int color, string name)
        {
            LineLayer layer = new LineLayer();
            layer.addDataSet(data, color, name);
            layers.Add(layer);
            return layer;
        }

        public Image makeImage()
        {
            Bitmap image = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(image))
            using (Font font = new Font(FontFamily.GenericSansSerif, 7.5f))
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.Clear(Chart.ToColor(background));
                Rectangle area = Rectangle.Intersect(plotArea, new Rectangle(0, 0, width - 1, height - 1));
                g.FillRectangle(new SolidBrush(Chart.ToColor(plotBackground)), area);

                List<Layer> drawn = layers.Where(l => l.DataSets.Count > 0).ToList();
                double top = drawn.SelectMany(l => l.Levels()).SelectMany(v => v).DefaultIfEmpty(0).Max();
                double step = NiceStep(top / 5);
                double yMax = Math.Max(step, Math.Ceiling(top / step) * step);
                double[] allX = drawn.Where(l => l.XData != null).SelectMany(l => l.XData).ToArray();
                int points = drawn.SelectMany(l => l.DataSets).Select(s => s.Data.Length).DefaultIfEmpty(0).Max();
                double xMin = allX.Length > 0 ? allX.Min() : 0;
                double xMax = allX.Length > 0 ? allX.Max() : Math.Max(1, points - 1);
                if (xMax <= xMin)
                    xMax = xMin + 1;

                Func<double, float> toY = v => (float)(area.Bottom - v / yMax * area.Height);
                Func<Layer, int, float> toX = (layer, i) => (float)(area.Left + ((layer.XData != null && i < layer.XData.Length ? layer.XData[i] : i) - xMin) / (xMax - xMin) * area.Width);

                Pen axisPen = new Pen(Chart.ToColor(y.Color), y.Width);
                for (double v = 0; v <= yMax + step / 2; v += step)
                {
                    float py = toY(v);
                    if (gridColor != -1)
                        g.DrawLine(new Pen(Color.FromArgb(230, 230, 230)), area.Left, py, area.Right, py);
                    string text = v.ToString("0.##");
                    g.DrawString(text, font, Brushes.Black, area.Left - 4 - g.MeasureString(text, font).Width, py - 6);
                }
                if (y.Title != null)
                {
                    GraphicsState state = g.Save();
                    g.TranslateTransform(2, area.Top + area.Height / 2 + g.MeasureString(y.Title, font).Width / 2);
                    g.RotateTransform(-90);
                    g.DrawString(y.Title, font, Brushes.Black, 0, 0);
                    g.Restore(state);
                }

                foreach (Layer layer in drawn)
                {
                    List<double[]> levels = layer.Levels();
                    for (int s = 0; s < levels.Count; s++)
                    {
                        double[] level = levels[s];
                        if (level.Length == 0)
                            continue;
                        Color color = Chart.ToColor(layer.DataSets[s].Color);
                        PointF[] line = level.Select((v, i) => new PointF(toX(layer, i), toY(v))).ToArray();
                        if (layer is AreaLayer)
                        {
                            double[] below = s > 0 && layer.Stacked ? levels[s - 1] : new double[level.Length];
                            PointF[] lower = below.Take(level.Length).Select((v, i) => new PointF(toX(layer, i), toY(v))).Reverse().ToArray();
                            if (line.Length == 1)
                                g.FillRectangle(new SolidBrush(color), line[0].X - 2, line[0].Y, 4, toY(below[0]) - line[0].Y);
                            else
                                g.FillPolygon(new SolidBrush(color), line.Concat(lower).ToArray());
                        }
                        else if (line.Length == 1)
                            g.FillEllipse(new SolidBrush(color), line[0].X - 2, line[0].Y - 2, 4, 4);
                        else
                            g.DrawLines(new Pen(color, 2), line);
                    }
                }

                g.DrawLine(new Pen(Chart.ToColor(x.Color), x.Width), area.Left, area.Bottom, area.Right, area.Bottom);
                g.DrawLine(axisPen, area.Left, area.Top, area.Left, area.Bottom);
                if (x.Labels != null)
                {
                    for (int i = 0; i < x.Labels.Length; i++)
                    {
                        float px = area.Left + (x.Labels.Length == 1 ? 0 : i * area.Width / (float)(x.Labels.Length - 1));
                        string text = x.FormatLabel(x.Labels[i]);
                        g.DrawString(text, font, Brushes.Black, px - g.MeasureString(text, font).Width / 2, area.Bottom + 3);
                    }
                }
                else if (points > 0)
                {
                    for (int i = 0; i <= 4; i++)
                    {
                        double value = xMin + (xMax - xMin) * i / 4;
                        g.DrawString(value.ToString("0.#"), font, Brushes.Black, area.Left + area.Width * i / 4f - 6, area.Bottom + 3);
                    }
                }

                if (legend != null)
                {
                    if (legend.Background != -1)
                        g.FillRectangle(new SolidBrush(Chart.ToColor(legend.Background)), legend.X, legend.Y, width - legend.X, 16);
                    float lx = legend.X;
                    foreach (DataSet set in drawn.SelectMany(l => l.DataSets))
                    {
                        g.FillRectangle(new SolidBrush(Chart.ToColor(set.Color)), lx, legend.Y + 3, 9, 9);
                        g.DrawString(set.Name ?? "", font, Brushes.Black, lx + 11, legend.Y + 1);
                        lx += 20 + g.MeasureString(set.Name ?? "", font).Width;
                    }
                }
            }
            return image;
        }

        static double NiceStep(double rough)
        {
            if (rough <= 0)
                return 1;
            double magnitude = Math.Pow(10, Math.Floor(Math.Log10(rough)));
            double[] steps = { 1, 2, 5, 10 };
            return steps.First(s => s * magnitude >= rough) * magnitude;
        }
    }
}
