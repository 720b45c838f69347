using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using SimUtil.Licensing;

namespace EmMwdSim
{
	/// <summary>
	/// Product, version, company and the registered user
	/// </summary>
	public class AboutBox : Form
	{
		/// <summary>
		/// Built in code, not by the designer. OK is both AcceptButton and CancelButton, so Enter
		/// and Esc both close the dialog with DialogResult.OK.
		/// </summary>
		public AboutBox(UserInfo userInfo)
		{
			// A DateTime.MinValue expiration date is shown as blank rather than as a year-one
			// date.
			string[] lines = {
				AssemblyProduct,
				"Version " + Assembly.GetExecutingAssembly().GetName().Version,
				AssemblyCompany,
				"",
				"Registered to: " + userInfo.PersonName,
				"Company: " + userInfo.CompanyName,
				"License expires: " + (userInfo.ExpirationDate == DateTime.MinValue ? "" : userInfo.ExpirationDate.ToShortDateString())
			};
			Label label = new Label { Text = String.Join("\n", lines), Location = new Point(12, 12), Size = new Size(300, 120) };
			Button btnOK = new Button { Text = "OK", Location = new Point(237, 140), DialogResult = DialogResult.OK };
			Controls.Add(label);
			Controls.Add(btnOK);
			AcceptButton = CancelButton = btnOK;
			Text = "About " + AssemblyProduct;
			ClientSize = new Size(324, 175);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
		}

		/// <summary>
		/// Requires the executing assembly to carry an AssemblyProductAttribute. Without it the
		/// cast gives null and reading Product throws. AssemblyCompany has the same requirement.
		/// </summary>
		public static string AssemblyProduct
		{
			get { return ((AssemblyProductAttribute)Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(), typeof(AssemblyProductAttribute))).Product; }
		}

		public static string AssemblyCompany
		{
			get { return ((AssemblyCompanyAttribute)Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(), typeof(AssemblyCompanyAttribute))).Company; }
		}
	}
}
