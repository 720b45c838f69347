using System;
using System.Drawing;
using System.Windows.Forms;

namespace EmMwdSim.Controls
{
	/// <summary>
	/// Edits the signal form factor ki beside one period of the signal sign(sin)*|sin|^ki
	/// </summary>
	public class SineFormControl : UserControl
	{
		private NumericUpDown numValue = new NumericUpDown();
		private Panel panelSine = new Panel();

		/// <summary>
		/// The editable range is 0 to 10 in 0.1 steps. Minimum stays at the NumericUpDown default
		/// of 0.
		/// </summary>
		public SineFormControl()
		{
			numValue.DecimalPlaces = 2;
			numValue.Increment = 0.1M;
			numValue.Maximum = 10;
			numValue.Width = 55;
			numValue.Dock = DockStyle.Left;
			numValue.ValueChanged += delegate { panelSine.Invalidate(); };
			panelSine.Dock = DockStyle.Fill;
			panelSine.BackColor = Color.White;
			panelSine.Paint += new PaintEventHandler(panelSine_Paint);
			Controls.Add(panelSine);
			Controls.Add(numValue);
		}

		public double Value
		{
			get { return (double)numValue.Value; }
			// NumericUpDown throws ArgumentOutOfRangeException for a value outside 0..10.
			set { numValue.Value = (decimal)value; }
		}

		private void panelSine_Paint(object sender, PaintEventArgs e)
		{
			int w = panelSine.ClientSize.Width, h = panelSine.ClientSize.Height;
			// w - 1 is a divisor below, and DrawLines needs at least two points.
			if (w < 2 || h < 2) return;
			PointF[] points = new PointF[w];
			for (int i = 0; i < w; i++)
			{
				// One full period spans the panel: i = 0 and i = w - 1 both map to sin 0. With ki
				// = 1 this is a plain sine; ki = 0 gives a square wave, since |s|^0 = 1.
				double s = Math.Sin(2.0 * Math.PI * i / (w - 1));
				double y = Math.Sign(s) * Math.Pow(Math.Abs(s), Value);
				// Maps y from [-1, 1] to pixels with a 2 px margin: y = 1 lands at 2, y = -1 at h
				// - 2.
				points[i] = new PointF(i, (float)((1 - y) * (h - 4) / 2 + 2));
			}
			e.Graphics.DrawLine(Pens.LightGray, 0, h / 2, w, h / 2);
			e.Graphics.DrawLines(Pens.Blue, points);
		}
	}
}
