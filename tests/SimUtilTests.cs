/*
 * Tests three parts of SimUtil: LAS import through the LASForm dialog, a ChartFile written to disk
 * and read back, and Units conversion. Each file-based test writes into its own fresh temp
 * directory from newTempDir. The LAS test reaches the form's private loadFile, curveBox and
 * okButton_Click by reflection, in the order a user would act: load the file, pick a curve, press
 * OK.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SimUtil.Charting;
using SimUtil.LAS;
using SimUtil.Localization;
using Xunit;

namespace Tests
{
    public class SimUtilTests
    {
        /// <summary>
        /// A new GUID name per call gives every test its own directory, so tests never share file
        /// paths.
        /// </summary>
        private static string newTempDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            return dir;
        }

        [Fact]
        public void LasImportTakesChosenCurveWithoutNullRows()
        {
            string las = Path.Combine(newTempDir(), "well.las");
            // At depth 100.5 the RSHAL column holds -999.25, the value the file declares as NULL,
            // so that row is the one the import should drop.
            File.WriteAllText(las,
                "~VERSION INFORMATION\n" +
                " VERS.   2.0 : CWLS LOG ASCII STANDARD\n" +
                " WRAP.   NO  : ONE LINE PER DEPTH STEP\n" +
                "~WELL INFORMATION\n" +
                " NULL.   -999.25 : NULL VALUE\n" +
                "~CURVE INFORMATION\n" +
                "# MNEM.UNIT  API CODE : DESCRIPTION\n" +
                " DEPT.M           : DEPTH\n" +
                " RDEEP.OHMM       : DEEP RESISTIVITY\n" +
                " RSHAL.OHMM       : SHALLOW RESISTIVITY\n" +
                "~A  DEPT  RDEEP  RSHAL\n" +
                " 100.0  10.0  12.5\n" +
                " 100.5  11.0  -999.25\n" +
                " 101.0  12.0  14.5\n");

            using (LASForm form = new LASForm())
            {
                BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
                typeof(LASForm).GetMethod("loadFile", flags).Invoke(form, new object[] { las });
                ComboBox curveBox = (ComboBox)typeof(LASForm).GetField("curveBox", flags).GetValue(form);
                // DEPT is not offered as a choice, only the other two curves in file order.
                Assert.Equal(new object[] { "RDEEP", "RSHAL" }, curveBox.Items.Cast<object>().ToArray());
                // Index 1 picks RSHAL, so the expected import is depths 100.0 and 101.0 with 12.5
                // and 14.5.
                curveBox.SelectedIndex = 1;
                typeof(LASForm).GetMethod("okButton_Click", flags).Invoke(form, new object[] { null, EventArgs.Empty });

                Assert.Equal(new[] { 100.0, 101.0 }, form.Import.Depth);
                Assert.Equal(new[] { 12.5, 14.5 }, form.Import.Resistivity);
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
        }

        [Fact]
        public void ChartFileReadsBackWhatWasWritten()
        {
            string path = Path.Combine(newTempDir(), "model.sig");
            ChartFile cf = new ChartFile(path);
            cf.Title = "Signal";
            cf.XDesc = "Frequency, Hz";
            cf.NumCharts = 2;
            cf.YDesc[0] = "Receiver 1";
            cf.YDesc[1] = "Receiver 2";
            // Three points with x of 0, 0.1 and 0.2. Chart 1 gets -i/3, and values such as
            // -0.333... check that the written text keeps full double precision.
            for (int i = 0; i < 3; i++)
            {
                cf.SetX(i * 0.1);
                cf.SetY(0, Math.Sin(i));
                cf.SetY(1, -1.0 / 3 * i);
                cf.NextDataPoint();
            }
            cf.Write();

            ChartFile read = ChartFile.Read(path);
            Assert.Equal(cf.Title, read.Title);
            Assert.Equal(cf.XDesc, read.XDesc);
            Assert.Equal(cf.YDesc, read.YDesc);
            Assert.Equal(cf.X, read.X);
            Assert.Equal(cf.Y, read.Y);
        }

        [Fact]
        public void UnitsConvertOnlyForEnglish()
        {
            // Passing true multiplies the value by the factor, so 2 becomes 6.56168. Passing false
            // returns 2 unchanged.
            Assert.Equal(2 * 3.28084, Units.Convert(2, 3.28084, true));
            Assert.Equal(2, Units.Convert(2, 3.28084, false));
        }
    }
}
