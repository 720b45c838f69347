using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace EmMwdSim
{
	/// <summary>
	/// Shows the electric field animation (.fld file) of the last run, frame by frame
	/// </summary>
	public class EMFieldForm : Form
	{
		private string fldPath;
		private FieldChart.FieldChart fieldChart = new FieldChart.FieldChart();
		private Label lblFrame = new Label();
		private int frameCount;

		public EMFieldForm(string fldPath)
		{
			this.fldPath = fldPath;
			Button btnPrev = new Button { Text = "< Previous", Location = new Point(8, 6), Width = 90 };
			Button btnNext = new Button { Text = "Next >", Location = new Point(104, 6), Width = 90 };
			btnPrev.Click += delegate { fieldChart.PrevFrame(); showFrameNumber(); };
			btnNext.Click += delegate { fieldChart.NextFrame(); showFrameNumber(); };
			lblFrame.SetBounds(210, 11, 200, 20);
			Panel panel = new Panel { Dock = DockStyle.Bottom, Height = 36 };
			panel.Controls.AddRange(new Control[] { btnPrev, btnNext, lblFrame });
			fieldChart.Dock = DockStyle.Fill;
			Controls.Add(fieldChart);
			Controls.Add(panel);
			Text = "Electric Field - " + Path.GetFileName(fldPath);
			ClientSize = new Size(700, 700);
			StartPosition = FormStartPosition.CenterParent;
		}

		/// <summary>
		/// A missing file, or one with no complete frame, closes the form right after the message.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			if (!File.Exists(fldPath) || !readFieldFile())
			{
				MessageBox.Show("No electric field found in " + fldPath + ".\nPlease run the simulation first.",
					"EM Field", MessageBoxButtons.OK, MessageBoxIcon.Error);
				Close();
			}
		}

		// Reads the node positions and every complete frame: title, then Er and Ez, one line per r node
		private bool readFieldFile()
		{
			string[] lines = File.ReadAllLines(fldPath);
			if (lines.Length < 3) return false;
			int nx = int.Parse(lines[0].Split(' ')[0]), ny = int.Parse(lines[0].Split(' ')[1]);
			List<double[,]> er = new List<double[,]>(), ez = new List<double[,]>();
			List<string> titles = new List<string>();
			for (int n = 3; n + 2 * nx < lines.Length; n += 2 * nx + 1)
			{
				titles.Add(lines[n]);
				er.Add(readGrid(lines, n + 1, nx, ny));
				ez.Add(readGrid(lines, n + 1 + nx, nx, ny));
			}
			frameCount = titles.Count;
			if (frameCount == 0) return false;
			fieldChart.SetData(er, ez, readValues(lines[1]), readValues(lines[2]), titles);
			showFrameNumber();
			return true;
		}

		/// <summary>
		/// Grid row i comes from line first + i. Only the first ny values of each line are used,
		/// and a shorter line throws IndexOutOfRangeException.
		/// </summary>
		private static double[,] readGrid(string[] lines, int first, int nx, int ny)
		{
			double[,] grid = new double[nx, ny];
			for (int i = 0; i < nx; i++)
			{
				double[] row = readValues(lines[first + i]);
				for (int j = 0; j < ny; j++) grid[i, j] = row[j];
			}
			return grid;
		}

		private static double[] readValues(string line)
		{
			// Invariant culture, so '.' is always the decimal mark whatever the user's locale. Two
			// spaces in a row produce an empty field, which fails to parse.
			return line.Split(' ').Select(s => double.Parse(s, CultureInfo.InvariantCulture)).ToArray();
		}

		private void showFrameNumber()
		{
			// CurrentFrame is zero-based, so the label runs from 1 to frameCount.
			lblFrame.Text = "Frame " + (fieldChart.CurrentFrame + 1) + " of " + frameCount;
		}
	}
}
