/*
 * Builds OLE DB connections to the db_Clinic.mdb Access file in the application's startup folder,
 * and runs SQL text through three helpers: one runs a command with no result, one fills a table
 * and one reads a single integer. Each helper gets a fresh connection from DataConn, opens it,
 * runs the given SQL and closes it before returning, so the helpers share no connection state.
 */
namespace Clinic.BaseClass
{
    using System;
    using System.Data;
    using System.Data.OleDb;
    using System.Windows.Forms;

    internal class ConnClass
    {
        public static OleDbConnection DataConn()
        {
            string str = Application.StartupPath;
            // The file name is appended after a backslash, so a startup folder of C:\App gives
            // C:\App\db_Clinic.mdb.
            str = str + @"\db_Clinic.mdb";
            return new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + str + ";User ID=admin;Password=;Jet OLEDB:Database Password=YOUR_DB_PASSWORD");
        }

        private void DelData(string strsql)
        {
            OleDbConnection selectConn = DataConn();
            selectConn.Open();
            OleDbCommand command = new OleDbCommand(strsql, selectConn);
            command.ExecuteNonQuery();
            selectConn.Close();
        }

        private DataTable SelectData(string strsql)
        {
            OleDbConnection selectConn = DataConn();
            selectConn.Open();
            OleDbDataAdapter adapter = new OleDbDataAdapter(strsql, selectConn);
            DataSet dataSet = new DataSet();
            adapter.Fill(dataSet);
            // Only the first table of the filled DataSet is returned, and the adapter reads all
            // rows before the connection closes.
            DataTable table = dataSet.Tables[0];
            selectConn.Close();
            return table;
        }

        private int SelectIntData(string strsql)
        {
            OleDbConnection selectConn = DataConn();
            selectConn.Open();
            OleDbCommand command = new OleDbCommand(strsql, selectConn);
            // When the query returns no rows, ExecuteScalar gives null, which Convert.ToInt32
            // turns into 0.
            int num = Convert.ToInt32(command.ExecuteScalar());
            selectConn.Close();
            return num;
        }
    }
}
