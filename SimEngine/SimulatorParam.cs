using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace SimEngine
{
    /// <summary>
    /// Input parameters of the simulator: one project (.dat file).
    /// Arrays of casings and formation layers are 1-based, as the engine reads them.
    /// </summary>
    public class SimulatorParam
    {
        public string filename;     // full path of the data file (chart files are named from it)
        public string desc = "";    // project description

        // Well and drill string [m]
        public double hw = 1000;        // well depth
        public double rr = 1000;        // model extent in r
        public double hstr = 1000;      // drill string length
        public double hw1 = 990;        // depth of the gap centre
        public double hgap = 0.5;       // gap width
        public double rw4 = 0.108;      // well radius
        public double rw3 = 0.0635;     // drill string outer radius
        public double rw2 = 0.054;      // drill string inner radius
        public double roJoint = 1e-6;   // joint resistance [Ohm]
        public double lJoint = 9.14;    // joint length

        // Signal
        public double srcCur = 1;       // source current [Amp]
        public double v0 = 1;           // source voltage [V]
        public double fi = 10;          // frequency [Hz]
        public double ki = 1;           // signal form factor
        public double t = 1e-3;         // time step [sec]
        public int nPeriods = 2;
        public bool bAmpSrc = true;
        public bool bVoltSrc = false;
        public bool bExitAtRecvPeak = false;

        // Metal and mud
        public double rom = 2e-7;               // metal resistivity [Ohm*m]
        public double mum = 4 * Math.PI * 1e-5; // metal permeability [H/m]
        public double rl = 1;                   // mud resistivity [Ohm*m]
        public double mul = 4 * Math.PI * 1e-7; // mud permeability [H/m]

        // Receivers [m]
        public double x1 = 10, x2 = 50, x3 = 100;

        // Grid
        public double hr0 = 0.01, hz0 = 0.01, gr = 1.1, gz = 1.1;
        public int nr, nz;

        // Casings: depth and radius
        public int nCasings = 0;
        public double[] hc = new double[1], rc = new double[1];

        // Formation layers: top depth, resistivity, permeability
        public int nLayers = 1;
        public double[] hl = { 0, 0 }, ro = { 0, 10 }, mu = { 0, 1.256637E-6 };

        public SimulatorParam(string filename)
        {
            this.filename = filename;
        }

        public static SimulatorParam Load(string path)
        {
            SimulatorParam p = new SimulatorParam(path);
            foreach (string line in File.ReadAllLines(path))
            {
                int eq = line.IndexOf('=');
                FieldInfo f = eq > 0 ? typeof(SimulatorParam).GetField(line.Substring(0, eq).Trim()) : null;
                if (f == null || f.Name == "filename") continue;
                string v = line.Substring(eq + 1).Trim();
                if (f.FieldType == typeof(string))
                    f.SetValue(p, v.Replace("\\n", Environment.NewLine));
                else if (f.FieldType == typeof(double[]))
                    f.SetValue(p, v.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)
                        .Select(s => double.Parse(s, CultureInfo.InvariantCulture)).ToArray());
                else
                    f.SetValue(p, Convert.ChangeType(v, f.FieldType, CultureInfo.InvariantCulture));
            }
            return p;
        }

        public void Save(string path)
        {
            using (StreamWriter sw = new StreamWriter(path))
                write(sw);
        }

        /// <summary>
        /// Writes the input parameters at the top of the output file
        /// </summary>
        public void print(StreamWriter sw)
        {
            sw.WriteLine("=== Input parameters:");
            write(sw);
            sw.WriteLine();
        }

        private void write(StreamWriter sw)
        {
            foreach (FieldInfo f in typeof(SimulatorParam).GetFields())
            {
                if (f.Name == "filename") continue;
                object v = f.GetValue(this);
                string s = v is double[] ? string.Join(" ", ((double[])v).Select(format))
                    : v is double ? format((double)v)
                    : Convert.ToString(v, CultureInfo.InvariantCulture).Replace("\r", "").Replace("\n", "\\n");
                sw.WriteLine("{0} = {1}", f.Name, s);
            }
        }

        private static string format(double d)
        {
            return d.ToString("R", CultureInfo.InvariantCulture);
        }
    }
}
