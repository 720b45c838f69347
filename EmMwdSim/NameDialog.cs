using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace EmMwdSim
{
	/// <summary>
	/// Asks for a project's name; the project is stored as Filename (name.dat)
	/// </summary>
	public class NameDialog : Form
	{
		private TextBox txtName = new TextBox();

		public NameDialog() : this(null)
		{
		}

		public NameDialog(string filename)
		{
			Button btnOK = new Button { Text = "OK", Location = new Point(126, 60), DialogResult = DialogResult.OK };
			Button btnCancel = new Button { Text = "Cancel", Location = new Point(207, 60), DialogResult = DialogResult.Cancel };
			txtName.SetBounds(12, 30, 270, 20);
			txtName.TextChanged += delegate { btnOK.Enabled = txtName.Text.Trim().Length > 0; };
			// Shown without its extension; Filename puts .dat back on.
			txtName.Text = filename == null ? "" : Path.GetFileNameWithoutExtension(filename);
			// Setting an empty Text raises no TextChanged, so a new project must start with OK
			// disabled here.
			btnOK.Enabled = filename != null;
			Controls.AddRange(new Control[] { new Label { Text = "Project name:", Location = new Point(12, 10), AutoSize = true }, txtName, btnOK, btnCancel });
			AcceptButton = btnOK;
			CancelButton = btnCancel;
			Text = filename == null ? "New Project" : "Rename Project";
			ClientSize = new Size(294, 95);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
		}

		public string Filename
		{
			get
			{
				string name = txtName.Text.Trim();
				// "proj" becomes "proj.dat". The check is case-sensitive, so "a.DAT" becomes
				// "a.DAT.dat".
				return name.EndsWith(".dat") ? name : name + ".dat";
			}
		}
	}
}
