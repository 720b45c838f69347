using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;

namespace SimEngine
{
    /// <summary>
    /// Results of one simulation: the output file (.out), the signal and current
    /// distribution arrays and the electric field animation file (.fld).
    /// </summary>
    public class SimulatorOutput
    {
        // Number of grid nodes the animation keeps in each direction
        private const int animNodes = 20;

        public StreamWriter stream;
        public double[,] signal;
        public PointF[] currentDistribution;

        private string animFileName;
        private int[] ri, zi;   // grid nodes written to the animation file

        public SimulatorOutput(SimulatorParam p)
        {
            FileName = Path.ChangeExtension(p.filename, ".out");
            animFileName = Path.ChangeExtension(p.filename, ".fld");
        }

        public string FileName { get; private set; }

        /// <summary>
        /// Starts the animation file: picks a coarse set of nodes, evenly spread over
        /// the grid (r[2..nr], z[1..nz-1]), and writes their positions.
        /// </summary>
        public void openAnimFile(double[] r, double[] z)
        {
            ri = sample(r, 2, r.Length - 2);
            zi = sample(z, 1, z.Length - 3);
            File.WriteAllLines(animFileName, new[] { ri.Length + " " + zi.Length, join(ri.Select(i => r[i])), join(zi.Select(j => z[j])) });
        }

        /// <summary>
        /// Writes one frame: its title, then Er and Ez at the chosen nodes, one line per r node
        /// </summary>
        public void writeAnimFile(string title, double[,] er, double[,] ez)
        {
            File.AppendAllLines(animFileName, new[] { title }
                .Concat(new[] { er, ez }.SelectMany(e => ri.Select(i => join(zi.Select(j => e[i, j]))))));
        }

        /// <summary>
        /// Nothing is left open: each frame is appended as it is written, so a run that is
        /// stopped keeps the frames it wrote
        /// </summary>
        public void closeAnimFile()
        {
        }

        // Node indices from first to last nearest to evenly spaced positions
        private static int[] sample(double[] x, int first, int last)
        {
            int[] idx = new int[animNodes];
            int k = first;
            for (int n = 0; n < animNodes; n++)
            {
                double pos = x[first] + (x[last] - x[first]) * n / (animNodes - 1);
                while (k < last && Math.Abs(x[k + 1] - pos) <= Math.Abs(x[k] - pos)) k++;
                idx[n] = k;
            }
            return idx;
        }

        private static string join(System.Collections.Generic.IEnumerable<double> values)
        {
            return string.Join(" ", values.Select(v => v.ToString("R", CultureInfo.InvariantCulture)));
        }
    }
}
