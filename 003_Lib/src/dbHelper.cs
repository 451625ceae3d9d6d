/*
 * Builds SQL Server connections and connection strings from the SQLData, SQLServer, SQLUser and
 * SQLPass values stored through Reg, filling in a default user, password and server when those are
 * empty. The connection methods each return a new connection that is not opened, so the caller
 * opens and disposes it. conManuel takes all four values from its caller instead and applies no
 * defaults.
 */
using System.Data.SqlClient;

namespace Lib
{
    public class dbHelper
    {
        public SqlConnection con()
        {

            // ConnectTimeout is in seconds, so with 300 a failed connect can block for up to five
            // minutes before throwing.
            SqlConnectionStringBuilder conbuilder = new SqlConnectionStringBuilder();

            conbuilder.InitialCatalog = Reg.OkuSQL("SQLData");
            conbuilder.DataSource = Reg.OkuSQL("SQLServer");
            conbuilder.UserID = Reg.OkuSQL("SQLUser");
            conbuilder.Password = Reg.OkuSQL("SQLPass");
            conbuilder.ConnectTimeout = 300;

            // The user, password and server take defaults when empty. The database name has none,
            // so an empty SQLData leaves the catalog unset and the login's default database is
            // used.
            if (conbuilder.UserID == "") conbuilder.UserID = "sa";
            if (conbuilder.Password == "") conbuilder.Password = "<sql-password>";
            if (conbuilder.DataSource == "") conbuilder.DataSource = @".\SQL2008R2";

            return new SqlConnection(conbuilder.ToString());
        }

        /// <summary>
        /// Same as con() except that the caller chooses the connect timeout, in seconds.
        /// </summary>
        public SqlConnection con(int timeout)
        {

            SqlConnectionStringBuilder conbuilder = new SqlConnectionStringBuilder();

            conbuilder.InitialCatalog = Reg.OkuSQL("SQLData");
            conbuilder.DataSource = Reg.OkuSQL("SQLServer");
            conbuilder.UserID = Reg.OkuSQL("SQLUser");
            conbuilder.Password = Reg.OkuSQL("SQLPass");
            conbuilder.ConnectTimeout = timeout;

            if (conbuilder.UserID == "") conbuilder.UserID = "sa";
            if (conbuilder.Password == "") conbuilder.Password = "<sql-password>";
            if (conbuilder.DataSource == "") conbuilder.DataSource = @".\SQL2008R2";

            return new SqlConnection(conbuilder.ToString());
        }

        /// <summary>
        /// Uses exactly the values given with no defaults, so an empty user name or server stays
        /// empty in the connection string.
        /// </summary>
        public SqlConnection conManuel(string sunucu, string kullanici, string parola, string data)
        {

            SqlConnectionStringBuilder conbuilder = new SqlConnectionStringBuilder();

            conbuilder.InitialCatalog = data;
            conbuilder.DataSource = sunucu;
            conbuilder.UserID = kullanici;
            conbuilder.Password = parola;
            conbuilder.ConnectTimeout = 300;

            return new SqlConnection(conbuilder.ToString());
        }

        /// <summary>
        /// Gives the same string con() would build, for code that needs the text rather than a
        /// connection object.
        /// </summary>
        public string connstring()
        {

            SqlConnectionStringBuilder conbuilder = new SqlConnectionStringBuilder();

            conbuilder.InitialCatalog = Reg.OkuSQL("SQLData");
            conbuilder.DataSource = Reg.OkuSQL("SQLServer");
            conbuilder.UserID = Reg.OkuSQL("SQLUser");
            conbuilder.Password = Reg.OkuSQL("SQLPass");
            conbuilder.ConnectTimeout = 300;

            if (conbuilder.UserID == "") conbuilder.UserID = "sa";
            if (conbuilder.Password == "") conbuilder.Password = "<sql-password>";
            if (conbuilder.DataSource == "") conbuilder.DataSource = @".\SQL2008R2";

            return conbuilder.ToString();
        }

        /// <summary>
        /// The connection the mobile log (frMobilLog) is written through; the log table lives in
        /// the same database as the rest.
        /// </summary>
        public SqlConnection conLog()
        {
            return con();
        }
    }
}
