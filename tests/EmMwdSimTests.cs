/*
 * Drives the simulator's main window through its private handlers and helpers, answering each
 * dialog from a callback. The tests check licence refusal, model save and reload, unit switching,
 * run validation and cancelling, LAS import, help and about, project management, load failures and
 * the result viewers. Each test starts from a fresh MainForm filled from its initial model.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using EmMwdSim;
using EmMwdSim.Controls;
using SimUtil.Licensing;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The main window's jobs, driven through its own handlers behind the licence check
    /// (MainForm_Load, which asks for the licence, is not run). Projects are made with
    /// unique names in the program's data folder and removed afterwards.
    /// </summary>
    public class EmMwdSimTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance per test, so each test gets its own prefix and Dispose
        /// deletes only that test's files.
        /// </summary>
        private readonly string prefix = "test-" + Guid.NewGuid().ToString("N").Substring(0, 8) + "-";
        private readonly MainForm form;
        private readonly string dataDir;

        public EmMwdSimTests()
        {
            // Set before the form is built, so anything the form takes from
            // SynchronizationContext.Current is a Windows Forms context on this thread.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            form = new MainForm();
            dataDir = (string)Ui.Call(form, "getDataFilePath");
            // Because MainForm_Load is skipped, this fills the controls from the model the new
            // form starts with.
            Ui.Call(form, "populateDataToScreen");
        }

        public void Dispose()
        {
            form.Dispose();
            // The pattern also catches run outputs and the LAS file that share the prefix, not
            // just .dat projects.
            foreach (string f in Directory.GetFiles(dataDir, prefix + "*"))
                File.Delete(f);
        }

        private string newProject(string name)
        {
            // The callback types the prefixed name into the new-project dialog and confirms it;
            // the returned file name is that name plus .dat.
            Ui.Modal(() => Ui.Click(form, "toolStripButtonNew_Click"), d =>
            {
                Ui.Get<TextBox>(d, "txtName").Text = prefix + name;
                return DialogResult.OK;
            });
            return prefix + name + ".dat";
        }

        private TextBox textBox(string name)
        {
            return Ui.Get<TextBox>(form, name);
        }

        private DataGridView grid(string name)
        {
            return Ui.Get<DataGridView>(form, name);
        }

        private ToolStripButton runButton
        {
            get { return Ui.Get<ToolStripButton>(form, "toolStripButtonRun"); }
        }

        private static string[] cells(MainForm f, string grid)
        {
            // Skips the blank new-row line and joins each row's cell values with spaces, so a row
            // holding 300 and 0.5 reads as 300 0.5.
            return Ui.Get<DataGridView>(f, grid).Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow)
                .Select(r => string.Join(" ", r.Cells.Cast<DataGridViewCell>().Select(c => c.Value))).ToArray();
        }

        [Fact]
        public void LicenceDialogRefusesKeysNotValidForTheTypedNames()
        {
            LoginForm login = Ui.Get<LoginForm>(form, "loginForm");
            Ui.Get<TextBox>(login, "txtPersonName").Text = "John Doe";
            Ui.Get<TextBox>(login, "txtCompanyName").Text = "Acme Drilling";
            // A key signed for another person fails the signature check before the expiry is
            // looked at.
            Ui.Get<TextBox>(login, "txtLicenseKey").Text =
                LicenseKeyUtil.buildLicenseKey(DateTime.Now.AddMonths(1), "Acme Drilling", "Jane Doe", AboutBox.AssemblyProduct);
            Ui.Click(login, "btnOK_Click");
            Assert.Equal("The license key is not valid for this name and company.", Ui.Get<Label>(login, "lblMessage").Text);

            // Signed now for the typed names but dated three days back, this key passes the
            // signature and fails on expiry; the expected text uses the midnight date the key
            // parses to.
            DateTime past = DateTime.Now.AddDays(-3).Date;
            Ui.Get<TextBox>(login, "txtLicenseKey").Text =
                LicenseKeyUtil.buildLicenseKey(past, "Acme Drilling", "John Doe", AboutBox.AssemblyProduct);
            Ui.Click(login, "btnOK_Click");
            Assert.Equal("The license expired on " + past.ToShortDateString() + ".", Ui.Get<Label>(login, "lblMessage").Text);

            // Neither failure may close the dialog or touch the main form's UserInfo.
            Assert.NotEqual(DialogResult.OK, login.DialogResult);
            Assert.Equal("", Ui.Get<UserInfo>(form, "userInfo").PersonName);
        }

        [Fact]
        public void EditedModelKeepsItsValuesThroughSaveAndReload()
        {
            string name = newProject("edit");
            textBox("tbModelDesc").Text = "Test well" + Environment.NewLine + "second line";
            textBox("tbWellDepth").Text = "1500";
            textBox("tbSigFreq").Text = "5";
            Ui.Get<SineFormControl>(form, "sineFormControl1").Value = 0.5;
            grid("dgvCasings").Rows.Add("300", "0.5");
            grid("dgvFormations").Rows.Add("700", "25");
            grid("dgvReceivers").Rows[1].Cells[0].Value = "60";
            grid("dgvDrillstrings").Rows[0].Cells[0].Value = "1400";
            // Screen edits reach the model only through populateScreenToData, so it must run
            // before saveDataFile.
            Ui.Call(form, "populateScreenToData");
            Ui.Call(form, "saveDataFile");

            // A second window loads the file by name, so the checks see what reached disk and not
            // the first form's memory.
            using (MainForm other = new MainForm())
            {
                Ui.Call(other, "loadDataFile", name);
                Ui.Call(other, "populateDataToScreen");
                Assert.Equal("Test well" + Environment.NewLine + "second line", Ui.Get<TextBox>(other, "tbModelDesc").Text);
                Assert.Equal("1500", Ui.Get<TextBox>(other, "tbWellDepth").Text);
                Assert.Equal("5", Ui.Get<TextBox>(other, "tbSigFreq").Text);
                Assert.Equal(0.5, Ui.Get<SineFormControl>(other, "sineFormControl1").Value);
                Assert.Equal(new[] { "300 0.5" }, cells(other, "dgvCasings"));
                // The formation grid keeps its starting row ahead of the added one, receiver row 1
                // shows the edit between untouched rows, and the drill string keeps its other two
                // columns.
                Assert.Equal(new[] { "0 10", "700 25" }, cells(other, "dgvFormations"));
                Assert.Equal(new[] { "10", "60", "100" }, cells(other, "dgvReceivers"));
                Assert.Equal(new[] { "1400 0.108 0.127" }, cells(other, "dgvDrillstrings"));
            }
        }

        [Fact]
        public void EnglishUnitsConvertShownValuesAndLabels()
        {
            newProject("units");
            try
            {
                // Default depth 1000 m shows as 3280.8 ft and tbWellIntD 0.216 m as 8.504 in
                // (0.216 × 39.37 = 8.50392), while the label and the column header switch units.
                Ui.Click(form, "englishUnitsToolStripMenuItem_Click");
                Assert.Equal("3280.8", textBox("tbWellDepth").Text);
                Assert.Equal("8.504", textBox("tbWellIntD").Text);
                Assert.Equal("Well depth [ft]:", Ui.Get<Label>(form, "wellDepthLabel").Text);
                Assert.Equal("ID [in]", grid("dgvDrillstrings").Columns[1].HeaderText);
            }
            finally
            {
                // Runs even when a check fails; the checks after it expect the exact original
                // text, so converting there and back must leave no rounding behind.
                Ui.Click(form, "metricUnitsToolStripMenuItem_Click");
            }
            Assert.Equal("1000", textBox("tbWellDepth").Text);
            Assert.Equal("0.216", textBox("tbWellIntD").Text);
            Assert.Equal("Well depth [m]:", Ui.Get<Label>(form, "wellDepthLabel").Text);
        }

        [Fact]
        public void RunRefusesADrillStringLongerThanTheWell()
        {
            newProject("invalid");
            // 1200 exceeds the default well depth of 1000, so Run must refuse. The prompt is
            // answered No, and Run staying enabled shows that no run started.
            grid("dgvDrillstrings").Rows[0].Cells[0].Value = "1200";
            Form message = Ui.Modal(() => Ui.Click(form, "toolStripButtonRun_Click"), d => DialogResult.No);
            Assert.Contains("Drillstring length is greater than well depth.", Ui.MessageText(message));
            Assert.True(runButton.Enabled);
        }

        [Fact]
        public void CancelStopsARunningSimulation()
        {
            string name = newProject("cancel");
            textBox("tbSigFreq").Text = "1";
            Ui.Click(form, "toolStripButtonRun_Click");
            // Cancel is pressed only once the status reports a pass, so it interrupts a run that
            // is already computing.
            Ui.WaitFor(() => Ui.Get<ToolStripStatusLabel>(form, "toolStripStatusLabel").Text.StartsWith("Working... Pass"));
            Ui.Modal(() => Ui.Click(form, "toolStripButtonCancel_Click"), d => DialogResult.Yes);
            Ui.WaitFor(() => runButton.Enabled);
            string output = Path.Combine(dataDir, name.Replace(".dat", ".out"));
            Assert.DoesNotContain("=== Results", File.ReadAllText(output));

            textBox("tbSigFreq").Text = "10";
            // A second run at frequency 10 must finish with no dialog, so error stays null, and
            // its output then holds results: a cancelled run leaves the form able to run again.
            Form error = Ui.Modal(() =>
            {
                Ui.Click(form, "toolStripButtonRun_Click");
                Ui.WaitFor(() => runButton.Enabled);
            }, d => DialogResult.OK);
            Assert.Null(error);
            Assert.Contains("=== Results", File.ReadAllText(output));
        }

        [Fact]
        public void LasImportFillsTheFormationGrid()
        {
            string las = Path.Combine(dataDir, prefix + "well.las");
            File.WriteAllText(las, "~Curve\n DEPT.M : DEPTH\n RES.OHMM : RESISTIVITY\n~A\n 0 10.123\n 500 20\n");
            string dir = null;
            Ui.Modal(() => Ui.Click(form, "btnFormations_Click"), d =>
            {
                // The import dialog must start in the project folder; the callback loads the file,
                // clicks OK and passes back the dialog's own result.
                dir = Ui.Get<string>(d, "DataDir");
                Ui.Call(d, "loadFile", las);
                Ui.Click(d, "okButton_Click");
                return d.DialogResult;
            });
            Assert.Equal(dataDir, dir);
            // Resistivity 10.123 shows as 10.12, so imported values reach the grid with two
            // decimals.
            Assert.Equal(new[] { "0 10.12", "500 20" }, cells(form, "dgvFormations"));
        }

        [Fact]
        public void HelpAndAboutShowTheirContent()
        {
            Ui.Click(form, "helpfulInformationToolStripMenuItem_Click");
            // Help opens modeless, so it is found among the open forms and closed here; its first
            // control is the text box.
            Form help = Application.OpenForms.OfType<SimUtil.Viewers.HtmlViewerForm>().Single();
            Assert.StartsWith("Helpful Information", help.Controls[0].Text);
            help.Close();

            string about = null;
            Ui.Modal(() => Ui.Click(form, "aboutToolStripMenuItem_Click"), d =>
            {
                about = d.Controls[0].Text;
                return DialogResult.OK;
            });
            Assert.StartsWith("EM MWD Simulator\nVersion ", about);
            Assert.Contains("Bratelix Software Consulting, Inc.", about);
        }

        [Fact]
        public void ProjectsAreCreatedSwitchedRenamedAndDeleted()
        {
            ListBox list = Ui.Get<ListBox>(form, "listBoxModels");
            string a = newProject("a");
            textBox("tbModelDesc").Text = "first";
            string b = newProject("b");
            Assert.Equal(b, list.SelectedItem);
            textBox("tbModelDesc").Text = "second";

            // Switching back to a shows its own description, while b's file already holds the text
            // typed for b, so a switch saves the project being left.
            list.SelectedItem = a;
            Assert.Equal("first", textBox("tbModelDesc").Text);
            Assert.Contains("desc = second", File.ReadAllText(Path.Combine(dataDir, b)));

            // Rename acts on the selected project a, so a's file moves to the new name.
            Ui.Modal(() => Ui.Click(form, "toolStripButtonRename_Click"), d =>
            {
                Ui.Get<TextBox>(d, "txtName").Text = prefix + "c";
                return DialogResult.OK;
            });
            Assert.False(File.Exists(Path.Combine(dataDir, a)));
            Assert.True(File.Exists(Path.Combine(dataDir, prefix + "c.dat")));

            // Delete asks for confirmation naming the file; answered Yes, it removes both the file
            // and the list entry.
            Form confirm = Ui.Modal(() => Ui.Click(form, "toolStripButtonDelete_Click"), d => DialogResult.Yes);
            Assert.Contains(prefix + "c.dat", Ui.MessageText(confirm));
            Assert.False(File.Exists(Path.Combine(dataDir, prefix + "c.dat")));
            Assert.DoesNotContain(prefix + "c.dat", list.Items.Cast<string>());

            using (MainForm other = new MainForm())
            {
                // A fresh window rebuilds its list from the files on disk, so b must still be
                // there.
                Ui.Call(other, "loadDataFiles");
                Assert.Contains(b, Ui.Get<ListBox>(other, "listBoxModels").Items.Cast<string>());
            }
        }

        [Fact]
        public void AProjectThatFailsToLoadIsNotOverwrittenByTheNextSave()
        {
            ListBox list = Ui.Get<ListBox>(form, "listBoxModels");
            string good = newProject("good");
            string broken = prefix + "broken.dat";
            File.WriteAllText(Path.Combine(dataDir, broken), "hw = abc\n");
            list.Items.Add(broken);

            // Setting the selection triggers the load. The error box is answered OK and must name
            // the file.
            Form error = Ui.Modal(() => list.SelectedItem = broken, d => DialogResult.OK);
            Assert.Contains("Problem loading data file '" + broken + "'", Ui.MessageText(error));
            // Moving to another project saves the one being left, so the broken file must come
            // through unchanged rather than be overwritten with the form's values.
            list.SelectedItem = good;
            Assert.Equal("hw = abc\n", File.ReadAllText(Path.Combine(dataDir, broken)));
        }

        [Fact]
        public void RunShowsOutputChartsAndField()
        {
            string name = newProject("run");
            Ui.Click(form, "toolStripButtonRun_Click");
            // The progress bar is visible as soon as Run returns, so the run continues in the
            // background while the test waits for Run to re-enable.
            Assert.True(Ui.Get<ToolStripProgressBar>(form, "toolStripProgressBar").Available);
            Ui.WaitFor(() => runButton.Enabled);
            Assert.Equal("Complete!", Ui.Get<ToolStripStatusLabel>(form, "toolStripStatusLabel").Text);

            string output = null;
            Ui.Modal(() => Ui.Click(form, "toolStripButtonOutput_Click"), d =>
            {
                output = d.Controls[0].Text;
                return DialogResult.OK;
            });
            Assert.Contains("=== Results", output);

            Ui.Click(form, "toolStripButtonSignalChart_Click");
            Ui.Click(form, "toolStripButtonCurrDistChart_Click");
            // Both chart windows open modeless; they are found among the open forms, checked by
            // title in the order opened, and closed.
            List<Form> charts = Application.OpenForms.OfType<SimUtil.Charting.ChartForm>().Cast<Form>().ToList();
            Assert.Equal(new[] { "Signal Measured On the Receiver", "Current Distribution" },
                charts.Select(c => Ui.Get<SimUtil.Charting.ChartFile>(c, "chart").Title));
            charts.ForEach(c => c.Close());

            List<string> frames = new List<string>();
            Ui.Modal(() => Ui.Click(form, "toolStripButtonEMField_Click"), d =>
            {
                Label frame = Ui.Get<Label>(d, "lblFrame");
                // Of the buttons beside the frame label, buttons[1] steps forward and buttons[0]
                // steps back with wrap-around: 1 to 2, then 2 to 1 to 20, the last of 20 frames.
                Button[] buttons = frame.Parent.Controls.OfType<Button>().ToArray();
                frames.Add(frame.Text);
                buttons[1].PerformClick();
                frames.Add(frame.Text);
                buttons[0].PerformClick();
                buttons[0].PerformClick();
                frames.Add(frame.Text);
                return DialogResult.OK;
            });
            Assert.Equal(new[] { "Frame 1 of 20", "Frame 2 of 20", "Frame 20 of 20" }, frames);
        }
    }
}
