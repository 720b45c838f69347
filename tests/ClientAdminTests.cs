/*
 * Checks the client administration form and the licence key helper. One test writes rows into the
 * database named by the users_db connection string and reads them back through the form's
 * access-log grid. Another drives key generation through the form's controls, and the last feeds
 * malformed keys to the parser.
 */
using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ClientAdmin;
using MySql.Data.MySqlClient;
using SimUtil.Licensing;
using Xunit;

namespace Tests
{
    public class ClientAdminTests
    {
        [Fact]
        public void AccessLogListsTheDatabaseRowsNewestFirst()
        {
            // A random login keeps the inserted rows apart from real ones and lets the finally
            // block delete exactly them.
            string login = "test-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            using (MySqlConnection cnn = new MySqlConnection(ConfigurationManager.ConnectionStrings["users_db"].ConnectionString))
            {
                cnn.Open();
                // Both log rows use last_insert_id() to point at the client just inserted. Their
                // far-future times put them ahead of any existing row, so newest-first order makes
                // them rows 0 and 1.
                new MySqlCommand("insert into Clients (ClientName, ClientLogin) values ('Test Client', '" + login + "');" +
                    "insert into ClientAccessLog (ClientID, AccessTime, RemoteHost) values " +
                    "(last_insert_id(), '2999-01-01 10:00', 'older.host'), (last_insert_id(), '2999-01-02 10:00', 'newer.host')", cnn).ExecuteNonQuery();
                try
                {
                    using (UserAdminForm form = new UserAdminForm())
                    {
                        Ui.Click(form, "UserAdminForm_Load");
                        DataGridView grid = Ui.Get<DataGridView>(form, "dgvAccessLog");
                        DataTable rows = (DataTable)((BindingSource)grid.DataSource).DataSource;
                        Assert.Equal(new[] { "ClientName", "ClientLogin", "AccessTime", "RemoteHost" },
                            rows.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
                        Assert.Equal(new object[] { "Test Client", login, new DateTime(2999, 1, 2, 10, 0, 0), "newer.host" }, rows.Rows[0].ItemArray);
                        Assert.Equal("older.host", rows.Rows[1]["RemoteHost"]);
                    }
                }
                finally
                {
                    // Log rows go before their client, since the join that finds them runs through
                    // the client's login.
                    new MySqlCommand("delete l from ClientAccessLog l join Clients c on c.ClientID = l.ClientID where c.ClientLogin = '" + login + "';" +
                        "delete from Clients where ClientLogin = '" + login + "'", cnn).ExecuteNonQuery();
                }
            }
        }

        [Fact]
        public void GeneratedKeyCarriesExpiryForItsNamesOnly()
        {
            using (UserAdminForm form = new UserAdminForm())
            {
                // The padded name still verifies against the trimmed name below, so the form trims
                // before signing.
                Ui.Get<TextBox>(form, "txtPersonName").Text = " Jane Doe ";
                Ui.Get<TextBox>(form, "txtCompanyName").Text = "Acme Drilling";
                Ui.Get<ComboBox>(form, "cmbAppName").SelectedIndex = 0;
                ComboBox length = Ui.Get<ComboBox>(form, "cmbLicenseLength");
                length.SelectedItem = "1 Month";
                Ui.Click(form, "btnGenLicense_Click");
                string key = Ui.Get<TextBox>(form, "txtLicenseKey").Text;

                // A one-month key expires at the date one day plus one month from now, with no
                // time part.
                Assert.Equal(DateTime.Now.AddDays(1).AddMonths(1).Date,
                    LicenseKeyUtil.computeExpirationDate(key, "Acme Drilling", "Jane Doe", "EM MWD Simulator"));
                Assert.Equal(DateTime.MinValue, LicenseKeyUtil.computeExpirationDate(key, "Acme Drilling", "John Doe", "EM MWD Simulator"));

                // With no length selected, the form reports an error with nothing after the colon
                // and leaves the key box empty.
                length.SelectedIndex = -1;
                Form message = Ui.Modal(() => Ui.Click(form, "btnGenLicense_Click"), d => DialogResult.OK);
                Assert.Equal("License length is not recognized: ", Ui.MessageText(message));
                Assert.Equal("", Ui.Get<TextBox>(form, "txtLicenseKey").Text);
            }
        }

        [Fact]
        public void MalformedKeysHaveNoExpiry()
        {
            // Covers each early exit: null, empty and four-character keys are too short, month 13
            // fails parsing, and a valid date with a made-up signature fails the rebuilt-key
            // comparison.
            foreach (string key in new[] { null, "", "2099", "20991301-AAAAA-BBBBB-CCCCC", "20990101-AAAAA-BBBBB-CCCCC" })
                Assert.Equal(DateTime.MinValue, LicenseKeyUtil.computeExpirationDate(key, "Acme Drilling", "Jane Doe", "EM MWD Simulator"));
        }
    }
}
