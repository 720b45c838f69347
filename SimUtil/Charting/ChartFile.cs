using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace SimUtil.Charting
{
    /// <summary>
    /// A text file of one or more data series that share the X values.
    /// Lines: title, X description, number of series, one Y description per series,
    /// then one line per data point: X and the Y of each series.
    /// </summary>
    public class ChartFile
    {
        private string fileName;
        private double x;
        private double[] y;
        private bool pointSet;

        public string Title = "";
        public string XDesc = "";
        public string[] YDesc = new string[0];
        public List<double> X = new List<double>();
        public List<double[]> Y = new List<double[]>();

        public ChartFile(string fileName)
        {
            this.fileName = fileName;
        }

        public int NumCharts
        {
            get { return YDesc.Length; }
            set
            {
                YDesc = new string[value];
                y = new double[value];
            }
        }

        public void SetX(double value)
        {
            x = value;
            pointSet = true;
        }

        public void SetY(int chart, double value)
        {
            y[chart] = value;
            pointSet = true;
        }

        /// <summary>
        /// Keeps the point set by SetX/SetY; a point with nothing set is left out
        /// </summary>
        public void NextDataPoint()
        {
            if (pointSet)
            {
                X.Add(x);
                Y.Add((double[])y.Clone());
            }
            pointSet = false;
        }

        public void Write()
        {
            using (StreamWriter sw = new StreamWriter(fileName))
            {
                sw.WriteLine(Title);
                sw.WriteLine(XDesc);
                sw.WriteLine(NumCharts);
                foreach (string desc in YDesc) sw.WriteLine(desc);
                for (int i = 0; i < X.Count; i++)
                    sw.WriteLine(string.Join("\t", new[] { X[i] }.Concat(Y[i])
                        .Select(v => v.ToString("R", CultureInfo.InvariantCulture))));
            }
        }

        public static ChartFile Read(string fileName)
        {
            ChartFile cf = new ChartFile(fileName);
            string[] lines = File.ReadAllLines(fileName);
            cf.Title = lines[0];
            cf.XDesc = lines[1];
            cf.NumCharts = int.Parse(lines[2]);
            Array.Copy(lines, 3, cf.YDesc, 0, cf.NumCharts);
            foreach (string line in lines.Skip(3 + cf.NumCharts))
            {
                double[] v = line.Split('\t').Select(s => double.Parse(s, CultureInfo.InvariantCulture)).ToArray();
                cf.X.Add(v[0]);
                cf.Y.Add(v.Skip(1).ToArray());
            }
            return cf;
        }
    }
}
