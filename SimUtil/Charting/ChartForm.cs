using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace SimUtil.Charting
{
    /// <summary>
    /// Draws the series of a chart file against its X values
    /// </summary>
    public class ChartForm : Form
    {
        private static readonly Color[] colors = { Color.Blue, Color.Red, Color.Green, Color.DarkOrange,
            Color.Purple, Color.Teal, Color.Brown, Color.Magenta };

        private ChartFile chart;
        private double minX, maxX, minY, maxY;
        private Font font = new Font("Arial", 9);
        private Font titleFont = new Font("Arial", 11, FontStyle.Bold);

        public ChartForm(string caption, ChartFile chart)
        {
            this.chart = chart;
            Text = caption;
            Size = new Size(800, 550);
            BackColor = Color.White;
            DoubleBuffered = true;
            ResizeRedraw = true;
            range(out minX, out maxX, chart.X);
            range(out minY, out maxY, chart.Y.SelectMany(y => y));
        }

        public static void ShowSignalChart(string chartFile)
        {
            showChart("Signal Chart", chartFile);
        }

        public static void ShowCurrentDistributionChart(string chartFile)
        {
            showChart("Current Distribution Chart", chartFile);
        }

        private static void showChart(string caption, string chartFile)
        {
            if (!File.Exists(chartFile))
            {
                MessageBox.Show("File not found: " + chartFile + "\nRun the simulation first.", "Chart Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            ChartFile chart = ChartFile.Read(chartFile);
            new ChartForm(caption + " - " + chart.Title, chart).Show();
        }

        private static void range(out double min, out double max, IEnumerable<double> values)
        {
            min = double.MaxValue;
            max = double.MinValue;
            foreach (double v in values)
                if (!double.IsNaN(v) && !double.IsInfinity(v))
                {
                    min = Math.Min(min, v);
                    max = Math.Max(max, v);
                }
            if (min > max)
            {
                min = 0;
                max = 1;
            }
            else if (min == max)
            {
                min -= 1;
                max += 1;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                font.Dispose();
                titleFont.Dispose();
            }
            base.Dispose(disposing);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            float legendWidth = 0;
            foreach (string desc in chart.YDesc)
                legendWidth = Math.Max(legendWidth, g.MeasureString(desc, font).Width + 30);
            Rectangle plot = new Rectangle(80, 40, (int)(ClientSize.Width - 100 - legendWidth), ClientSize.Height - 90);
            if (plot.Width < 10 || plot.Height < 10) return;

            SizeF titleSize = g.MeasureString(chart.Title, titleFont);
            g.DrawString(chart.Title, titleFont, Brushes.Black, plot.Left + (plot.Width - titleSize.Width) / 2, 10);
            g.DrawRectangle(Pens.Black, plot);

            string text = format(minX);
            g.DrawString(text, font, Brushes.Black, plot.Left - g.MeasureString(text, font).Width / 2, plot.Bottom + 4);
            text = format(maxX);
            g.DrawString(text, font, Brushes.Black, plot.Right - g.MeasureString(text, font).Width / 2, plot.Bottom + 4);
            text = format(minY);
            g.DrawString(text, font, Brushes.Black, plot.Left - g.MeasureString(text, font).Width - 4, plot.Bottom - font.Height / 2);
            text = format(maxY);
            g.DrawString(text, font, Brushes.Black, plot.Left - g.MeasureString(text, font).Width - 4, plot.Top - font.Height / 2);
            SizeF xDescSize = g.MeasureString(chart.XDesc, font);
            g.DrawString(chart.XDesc, font, Brushes.Black, plot.Left + (plot.Width - xDescSize.Width) / 2, plot.Bottom + 24);

            for (int c = 0; c < chart.NumCharts; c++)
                using (Pen pen = new Pen(colors[c % colors.Length], 1.5f))
                {
                    float y = plot.Top + 10 + c * (font.Height + 6);
                    g.DrawLine(pen, plot.Right + 10, y + font.Height / 2, plot.Right + 30, y + font.Height / 2);
                    using (Brush brush = new SolidBrush(pen.Color))
                        g.DrawString(chart.YDesc[c], font, brush, plot.Right + 34, y);

                    PointF? last = null;
                    for (int i = 0; i < chart.X.Count; i++)
                    {
                        double vx = chart.X[i], vy = chart.Y[i][c];
                        if (double.IsNaN(vx) || double.IsInfinity(vx) || double.IsNaN(vy) || double.IsInfinity(vy))
                        {
                            last = null;
                            continue;
                        }
                        PointF p = new PointF((float)(plot.Left + (vx - minX) / (maxX - minX) * plot.Width),
                            (float)(plot.Bottom - (vy - minY) / (maxY - minY) * plot.Height));
                        if (last != null) g.DrawLine(pen, last.Value, p);
                        last = p;
                    }
                }
            base.OnPaint(e);
        }

        private static string format(double v)
        {
            return v.ToString("G4", CultureInfo.CurrentCulture);
        }
    }
}
