/*
 * Sets up the user administration window. The constructor points the designer-built clients table
 * adapter at the configured ODBC connection string, with a password added. On load, a MySQL query
 * joins the client access log to client names and binds the rows, newest first, to the read-only
 * grid. The license button turns the chosen length into an expiry date and passes it, with the
 * trimmed company, person and application names, to LicenseKeyUtil.buildLicenseKey.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Data.Odbc;
using MySql.Data.MySqlClient;
using System.Configuration;


using SimUtil;
using SimUtil.Licensing;

namespace ClientAdmin
{
    public partial class UserAdminForm : Form
    {
        public UserAdminForm()
        {
            InitializeComponent();
            // This must run after InitializeComponent, which creates clientsTableAdapter. If this
            // config entry is absent, the adapter keeps its default connection.
            ConnectionStringSettings cs = ConfigurationManager.ConnectionStrings["ClientAdmin.Properties.Settings.bratelixConnectionString"];
            if (null != cs)
            {
                string s = cs.ConnectionString;
                OdbcConnectionStringBuilder cnn = new OdbcConnectionStringBuilder(s);

                // The builder sets the pwd key, so the rebuilt string includes a password.
                cnn.Add("pwd", "DB_PASSWORD_PLACEHOLDER");
                this.clientsTableAdapter.Connection.ConnectionString = cnn.ConnectionString; 
            }
        }


        private void UserAdminForm_Load(object sender, EventArgs e)
        {
            ConnectionStringSettings usersDb = ConfigurationManager.ConnectionStrings["users_db"];
            // The built-in string is used only when config has no users_db entry.
            string cnnStr = usersDb != null ? usersDb.ConnectionString : "server=sql.example; database=users_db; uid=admin_user; pwd=DB_PASSWORD_PLACEHOLDER";
            MySqlConnection cnn = null;
            try
            {
                cnn = new MySqlConnection(cnnStr);
                cnn.Open();

                MySqlDataAdapter adapter = new MySqlDataAdapter();
                string sel = @"
                                select ClientName,ClientLogin,AccessTime,l.RemoteHost 
                                from ClientAccessLog l
                                join Clients c on c.ClientID=l.ClientID
                                order by AccessTime desc";
                adapter.SelectCommand = new MySqlCommand(sel, cnn);
                DataTable tbl = new DataTable();
                adapter.Fill(tbl);

                BindingSource bs = new BindingSource();

                bs.DataSource = tbl;
                dgvAccessLog.DataSource = bs;
                cnn.Close();
            }
            catch (Exception ex)
            {

                // Any connect or query failure only shows its message, and the grid stays unbound.
                MessageBox.Show(ex.Message);
            }
            finally
            {
                // Dispose runs even when Open or Fill throws, which skips the Close above.
                if (cnn != null) cnn.Dispose();
            }
        }

        private void btnGenLicense_Click(object sender, EventArgs e)
        {
            string lengthText = cmbLicenseLength.Text;
            // Every length counts from tomorrow, so "Free 7 Day" expires eight days from now, at
            // the current time of day.
            DateTime expDate = DateTime.Now.AddDays(1);
            if (lengthText == "Free 7 Day")
                expDate = expDate.AddDays(7);
            else if (lengthText == "1 Month")
                expDate = expDate.AddMonths(1);
            else if (lengthText == "12 Months")
                expDate = expDate.AddMonths(12);
            else
            {
                // This branch also runs when nothing is selected, because Text is then empty.
                MessageBox.Show("License length is not recognized: " + lengthText);
                txtLicenseKey.Text = "";
                return;
            }

            string key = LicenseKeyUtil.buildLicenseKey(
                expDate, 
                txtCompanyName.Text.Trim(),
                txtPersonName.Text.Trim(), 
                cmbAppName.Text.Trim());
            txtLicenseKey.Text = key;
        }

    }
}
