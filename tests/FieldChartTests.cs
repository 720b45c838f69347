/*
 * Checks that FieldChart takes its axes from each new data set alone and can paint a field whose
 * values are all equal.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    public class FieldChartTests
    {
        /// <summary>
        /// One 2-by-2 frame with a on the diagonal and b off it.
        /// </summary>
        private static List<double[,]> frame(double a, double b)
        {
            return new List<double[,]> { new double[,] { { a, b }, { b, a } } };
        }

        [Fact]
        public void NewDataIsScaledOnItsOwnAndAUniformFieldPaints()
        {
            using (FieldChart.FieldChart chart = new FieldChart.FieldChart { Size = new Size(300, 300) })
            using (Bitmap bitmap = new Bitmap(300, 300))
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                chart.SetData(frame(1, 100), frame(0, 0), new double[] { 0, 1000 }, new double[] { -500, 500 }, new List<string> { "first" });
                chart.SetData(frame(5, 5), frame(0, 0), new double[] { 10, 20 }, new double[] { 30, 40 }, new List<string> { "second" });

                // Both axes read 0 and 1 after the second call, whose ranges are 10 to 20 and 30
                // to 40, so nothing of the first call's 0 to 1000 range is left in them.
                Assert.Equal(new double[] { 0, 1 }, Ui.Get<double[]>(chart, "x"));
                Assert.Equal(new double[] { 0, 1 }, Ui.Get<double[]>(chart, "y"));
                // All-5 values make the largest and smallest lengths equal, and painting must
                // still complete.
                Assert.Equal(Ui.Get<double>(chart, "maxLen"), Ui.Get<double>(chart, "minLen"));
                Ui.Call(chart, "OnPaint", new PaintEventArgs(g, chart.ClientRectangle));
            }
        }
    }
}
