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
        private StreamWriter anim;
        private int[] ri, zi;   // grid nodes written to the animation file

        public SimulatorOutput(SimulatorParam p)
        {
            FileName = p.filename.Replace(".dat", ".out");
            animFileName = p.filename.Replace(".dat", ".fld");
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
            anim = new StreamWriter(animFileName);
            anim.WriteLine("{0} {1}", ri.Length, zi.Length);
            anim.WriteLine(join(ri.Select(i => r[i])));
            anim.WriteLine(join(zi.Select(j => z[j])));
        }

        /// <summary>
        /// Writes one frame: its title, then Er and Ez at the chosen nodes, one line per r node
        /// </summary>
        public void writeAnimFile(string title, double[,] er, double[,] ez)
        {
            anim.WriteLine(title);
            foreach (double[,] e in new[] { er, ez })
                foreach (int i in ri)
                    anim.WriteLine(join(zi.Select(j => e[i, j])));
        }

        public void closeAnimFile()
        {
            anim.Close();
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
