using System.ComponentModel;
using System.Data;
using System.Data.Odbc;

namespace ClientAdmin
{
    /// <summary>
    /// The clients data set the form binds to: one table, Clients
    /// </summary>
    public class bratelixDataSet : DataSet
    {
        /// <summary>
        /// The Clients table is created with no columns.
        /// </summary>
        public bratelixDataSet()
        {
            Tables.Add("Clients");
        }
    }
}

namespace ClientAdmin.bratelixDataSetTableAdapters
{
    /// <summary>
    /// Table adapter of the Clients table over the ODBC connection
    /// </summary>
    public class ClientsTableAdapter : Component
    {
        /// <summary>
        /// Starts with an empty connection string. UserAdminForm sets ConnectionString only when
        /// its config entry exists.
        /// </summary>
        private OdbcConnection connection = new OdbcConnection();

        public OdbcConnection Connection
        {
            get { return connection; }
        }

        public bool ClearBeforeFill { get; set; }
    }
}
