/*
 * Runs the simulation engine end to end on models saved in unique temporary folders. The tests
 * check the output, chart and field files written next to each .dat file.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using SimEngine;
using SimUtil.Charting;
using Xunit;

namespace Tests
{
    public class SimEngineTests
    {
        private static string newDataFile()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            return Path.Combine(dir, "model.dat");
        }

        [Fact]
        public void NewProjectRunsToResults()
        {
            string dat = newDataFile();
            new SimulatorParam(null).Save(dat);
            SimulatorParam p = SimulatorParam.Load(dat);
            // The progress callback does nothing; the reads below rely on Calculate having written
            // its files by the time it returns.
            new Simulator(p, (pct, state) => { }).Calculate();

            string output = File.ReadAllText(dat.Replace(".dat", ".out"));
            Assert.Contains("=== Input parameters:", output);
            string results = output.Substring(output.IndexOf("=== Results"));
            // Matches each results line that ends in a value and a unit. The default model gives
            // ten such lines, and each value must parse to a finite number.
            MatchCollection values = Regex.Matches(results, @"\s(\S+) (microVolt|Sec|Volt|Ohm|Amp|Rad|DB) $", RegexOptions.Multiline);
            Assert.Equal(10, values.Count);
            foreach (Match m in values)
                { double v = double.Parse(m.Groups[1].Value); Assert.False(double.IsNaN(v) || double.IsInfinity(v), m.Value); }
            Assert.Contains("Current on the source:      1.000 Amp", results);

            ChartFile signal = ChartFile.Read(ChartFileName.FromDataFileName(dat, ChartFileName.ChartType.SIGNAL_CHART));
            // The signal chart file holds four series and the current distribution file holds one.
            Assert.Equal(4, signal.NumCharts);
            Assert.NotEmpty(signal.X);
            ChartFile current = ChartFile.Read(ChartFileName.FromDataFileName(dat, ChartFileName.ChartType.CURRENT_DISTRIBUTION_CHART));
            Assert.Equal(1, current.NumCharts);
            Assert.NotEmpty(current.X);

            Assert.Contains("Electric Field t=", File.ReadAllText(dat.Replace(".dat", ".fld")));
        }

        [Fact]
        public void SignalAmplitudesAreMagnitudesWhenTheLargestExcursionIsNegative()
        {
            string dat = newDataFile();
            // Two parameters are changed from their defaults, and each of the three antenna
            // signals must still print as a positive number.
            new SimulatorParam(null) { ki = 0.3, fi = 8 }.Save(dat);
            new Simulator(SimulatorParam.Load(dat), (pct, state) => { }).Calculate();

            MatchCollection signals = Regex.Matches(File.ReadAllText(dat.Replace(".dat", ".out")), @"Signal on antenna \d \(int\): +(\S+) microVolt");
            Assert.Equal(3, signals.Count);
            foreach (Match m in signals)
                Assert.True(double.Parse(m.Groups[1].Value) > 0, m.Value);
        }
    }
}
