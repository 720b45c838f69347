using System.Windows.Forms;

namespace EmMwdSim
{
	/// <summary>
	/// Settings > Properties (the menu item is disabled)
	/// </summary>
	public class SetupForm : Form
	{
		/// <summary>
		/// Sets only the caption; the window has no controls.
		/// </summary>
		public SetupForm()
		{
			Text = "Properties";
		}
	}
}
