using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using EmMwdSim;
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
        private static readonly string dataDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "EmMwdSim");
        private readonly string prefix = "test-" + Guid.NewGuid().ToString("N").Substring(0, 8) + "-";
        private readonly MainForm form;

        public EmMwdSimTests()
        {
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            form = new MainForm();
            Ui.Call(form, "populateDataToScreen");
        }

        public void Dispose()
        {
            form.Dispose();
            foreach (string f in Directory.GetFiles(dataDir, prefix + "*"))
                File.Delete(f);
        }

        private string newProject(string name)
        {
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

        [Fact]
        public void ProjectsAreCreatedSwitchedRenamedAndDeleted()
        {
            ListBox list = Ui.Get<ListBox>(form, "listBoxModels");
            string a = newProject("a");
            textBox("tbModelDesc").Text = "first";
            string b = newProject("b");
            Assert.Equal(b, list.SelectedItem);
            textBox("tbModelDesc").Text = "second";

            list.SelectedItem = a;
            Assert.Equal("first", textBox("tbModelDesc").Text);
            Assert.Contains("desc = second", File.ReadAllText(Path.Combine(dataDir, b)));

            Ui.Modal(() => Ui.Click(form, "toolStripButtonRename_Click_1"), d =>
            {
                Ui.Get<TextBox>(d, "txtName").Text = prefix + "c";
                return DialogResult.OK;
            });
            Assert.False(File.Exists(Path.Combine(dataDir, a)));
            Assert.True(File.Exists(Path.Combine(dataDir, prefix + "c.dat")));

            Form confirm = Ui.Modal(() => Ui.Click(form, "toolStripButtonDelete_Click"), d => DialogResult.Yes);
            Assert.Contains(prefix + "c.dat", Ui.MessageText(confirm));
            Assert.False(File.Exists(Path.Combine(dataDir, prefix + "c.dat")));
            Assert.DoesNotContain(prefix + "c.dat", list.Items.Cast<string>());

            using (MainForm other = new MainForm())
            {
                Ui.Call(other, "loadDataFiles");
                Assert.Contains(b, Ui.Get<ListBox>(other, "listBoxModels").Items.Cast<string>());
            }
        }

        [Fact]
        public void RunShowsOutputChartsAndField()
        {
            string name = newProject("run");
            Ui.Click(form, "toolStripButtonRun_Click");
            Assert.False(Ui.Get<ToolStripButton>(form, "toolStripButtonRun").Enabled);
            Ui.WaitFor(() => Ui.Get<ToolStripButton>(form, "toolStripButtonRun").Enabled);

            string output = null;
            Ui.Modal(() => Ui.Click(form, "toolStripButtonOutput_Click"), d =>
            {
                output = d.Controls[0].Text;
                return DialogResult.OK;
            });
            Assert.Contains("=== Results", output);

            Ui.Click(form, "toolStripButtonSignalChart_Click");
            Ui.Click(form, "toolStripButtonCurrDistChart_Click");
            List<Form> charts = Application.OpenForms.OfType<SimUtil.Charting.ChartForm>().Cast<Form>().ToList();
            Assert.Equal(new[] { "Signal Measured On the Receiver", "Current Distribution" },
                charts.Select(c => Ui.Get<SimUtil.Charting.ChartFile>(c, "chart").Title));
            charts.ForEach(c => c.Close());

            List<string> frames = new List<string>();
            Ui.Modal(() => Ui.Click(form, "toolStripButtonEMField_Click"), d =>
            {
                Label frame = Ui.Get<Label>(d, "lblFrame");
                frames.Add(frame.Text);
                d.Controls.OfType<Panel>().Single().Controls.OfType<Button>().Last().PerformClick();
                frames.Add(frame.Text);
                d.Controls.OfType<Panel>().Single().Controls.OfType<Button>().First().PerformClick();
                d.Controls.OfType<Panel>().Single().Controls.OfType<Button>().First().PerformClick();
                frames.Add(frame.Text);
                return DialogResult.OK;
            });
            Assert.Equal(new[] { "Frame 1 of 20", "Frame 2 of 20", "Frame 20 of 20" }, frames);
        }
    }
}
