/*
 * Checks and stores the licence for one application. The constructor lays out the boxes, then
 * reads any licence saved for the current user and, when the key still matches its stored names,
 * copies it into the caller's UserInfo and the boxes. The OK handler checks the signature and then
 * the expiry. Only when both pass does it write the values back to the registry, update the same
 * UserInfo and set DialogResult.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

namespace SimUtil.Licensing
{
    /// <summary>
    /// Licence dialog: the user enters the names and the licence key that were issued to them.
    /// A valid key is stored under HKEY_CURRENT_USER\Software\SOLVOFEN\appName.
    /// </summary>
    public class LoginForm : Form
    {
        private string appName;
        private string registryKey;
        private UserInfo userInfo;
        private TextBox txtPersonName = new TextBox();
        private TextBox txtCompanyName = new TextBox();
        private TextBox txtLicenseKey = new TextBox();
        private Label lblMessage = new Label();

        public LoginForm(string appName, UserInfo userInfo)
        {
            this.appName = appName;
            this.userInfo = userInfo;

            Button btnOK = new Button { Text = "OK", Location = new Point(186, 150) };
            // Only Cancel closes the dialog by itself; OK has no DialogResult, so it closes only
            // when btnOK_Click sets one after a valid key.
            Button btnCancel = new Button { Text = "Cancel", Location = new Point(276, 150), DialogResult = DialogResult.Cancel };
            btnOK.Click += new EventHandler(btnOK_Click);
            string[] labels = { "Registered to name:", "Company name:", "License key:" };
            TextBox[] boxes = { txtPersonName, txtCompanyName, txtLicenseKey };
            // Rows are 32 pixels apart, with boxes at y 15, 47 and 79, and each label sits 3
            // pixels lower to line up with its box text.
            for (int i = 0; i < boxes.Length; i++)
            {
                Controls.Add(new Label { Text = labels[i], Location = new Point(12, 18 + 32 * i), AutoSize = true });
                boxes[i].SetBounds(130, 15 + 32 * i, 220, 20);
                Controls.Add(boxes[i]);
            }
            lblMessage.SetBounds(12, 112, 340, 30);
            lblMessage.ForeColor = Color.DarkRed;
            Controls.AddRange(new Control[] { lblMessage, btnOK, btnCancel });

            Text = appName + " - License";
            ClientSize = new Size(364, 185);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            AcceptButton = btnOK;
            CancelButton = btnCancel;

            // A licence already stored for this application fills the user and the boxes
            registryKey = "HKEY_CURRENT_USER\\Software\\SOLVOFEN\\" + appName;
            // Registry.GetValue gives null when the key itself is missing; licenseKey is then
            // null, so computeExpirationDate returns MinValue before the null names are used.
            string personName = (string)Registry.GetValue(registryKey, "PersonName", "");
            string companyName = (string)Registry.GetValue(registryKey, "CompanyName", "");
            string licenseKey = (string)Registry.GetValue(registryKey, "LicenseKey", "");
            DateTime expDate = LicenseKeyUtil.computeExpirationDate(licenseKey, companyName, personName, appName);
            // Only the signature is checked here, not today's date, so an expired stored licence
            // still fills UserInfo with its past expiry.
            if (expDate != DateTime.MinValue)
            {
                userInfo.PersonName = txtPersonName.Text = personName;
                userInfo.CompanyName = txtCompanyName.Text = companyName;
                userInfo.ExpirationDate = expDate;
                txtLicenseKey.Text = licenseKey;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string personName = txtPersonName.Text.Trim();
            string companyName = txtCompanyName.Text.Trim();
            string licenseKey = txtLicenseKey.Text.Trim();
            // Trimmed values are both checked and stored, so spaces typed around a name or key do
            // not spoil the signature match.
            DateTime expDate = LicenseKeyUtil.computeExpirationDate(licenseKey, companyName, personName, appName);
            if (expDate == DateTime.MinValue)
            {
                lblMessage.Text = "The license key is not valid for this name and company.";
                return;
            }
            // The key carries a date only, parsed as midnight, so a licence is refused from the
            // start of its expiry day: at nine in the morning that day, expDate is already earlier
            // than Now.
            if (expDate < DateTime.Now)
            {
                lblMessage.Text = "The license expired on " + expDate.ToShortDateString() + ".";
                return;
            }

            Registry.SetValue(registryKey, "LicenseKey", licenseKey);
            Registry.SetValue(registryKey, "CompanyName", companyName);
            Registry.SetValue(registryKey, "PersonName", personName);
            Registry.SetValue(registryKey, "AppName", appName);
            userInfo.PersonName = personName;
            userInfo.CompanyName = companyName;
            userInfo.ExpirationDate = expDate;
            DialogResult = DialogResult.OK;
        }
    }
}
