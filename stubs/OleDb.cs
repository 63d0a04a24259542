// Replacement for the Jet OLE DB provider, which does not run here: the System.Data.OleDb members
// that the program calls, handed on to SQLite through Mono.Data.Sqlite. It is compiled into the
// program, where it takes the place of System.Data's own types of the same names.
namespace System.Data.OleDb
{
    using System.Collections.Generic;
    using System.Data.Common;
    using System.Globalization;
    using System.IO;
    using Mono.Data.Sqlite;

    public enum OleDbType
    {
        Date
    }

    public class OleDbConnection
    {
        internal readonly SqliteConnection Connection;

        public OleDbConnection(string connectionString)
        {
            // Only the file that Data Source names is used, a backslash separating folders as Jet
            // takes it; the other keys are Jet's own.
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder.ConnectionString = connectionString;
            string file = ((string) builder["Data Source"]).Replace('\\', Path.DirectorySeparatorChar);
            this.Connection = new SqliteConnection("Data Source=" + file);
        }

        public void Open()
        {
            this.Connection.Open();
        }

        public void Close()
        {
            this.Connection.Close();
        }
    }

    public class OleDbParameter
    {
        public object Value { get; set; }
    }

    public class OleDbParameterCollection
    {
        internal readonly List<OleDbParameter> Items = new List<OleDbParameter>();

        public OleDbParameter AddWithValue(string parameterName, object value)
        {
            OleDbParameter parameter = new OleDbParameter();
            parameter.Value = value;
            this.Items.Add(parameter);
            return parameter;
        }

        public OleDbParameter Add(string parameterName, OleDbType oleDbType)
        {
            return this.AddWithValue(parameterName, null);
        }
    }

    public class OleDbCommand
    {
        private readonly string commandText;
        private readonly OleDbConnection connection;
        private readonly OleDbParameterCollection parameters = new OleDbParameterCollection();

        public OleDbCommand(string cmdText, OleDbConnection connection)
        {
            this.commandText = cmdText;
            this.connection = connection;
        }

        public OleDbParameterCollection Parameters
        {
            get
            {
                return this.parameters;
            }
        }

        public object ExecuteScalar()
        {
            using (SqliteCommand command = this.ToSqlite())
            {
                return command.ExecuteScalar();
            }
        }

        public int ExecuteNonQuery()
        {
            using (SqliteCommand command = this.ToSqlite())
            {
                return command.ExecuteNonQuery();
            }
        }

        internal SqliteCommand ToSqlite()
        {
            SqliteCommand command = new SqliteCommand(this.commandText, this.connection.Connection);
            // Parameters have no names, so SQLite binds them to the ? placeholders in order, as
            // OLE DB does. Times are kept as text, yyyy-MM-dd HH:mm:ss, and a DateTime is compared
            // in that same form.
            foreach (OleDbParameter parameter in this.parameters.Items)
            {
                object value = parameter.Value is DateTime ? ((DateTime) parameter.Value).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) : parameter.Value;
                command.Parameters.Add(new SqliteParameter { Value = value });
            }
            return command;
        }
    }

    public class OleDbDataAdapter
    {
        private readonly OleDbCommand selectCommand;

        public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection)
        {
            this.selectCommand = new OleDbCommand(selectCommandText, selectConnection);
        }

        public OleDbCommand SelectCommand
        {
            get
            {
                return this.selectCommand;
            }
        }

        public int Fill(DataSet dataSet)
        {
            return this.Fill(dataSet, "Table");
        }

        public int Fill(DataSet dataSet, string srcTable)
        {
            using (SqliteCommand command = this.selectCommand.ToSqlite())
            using (SqliteDataAdapter adapter = new SqliteDataAdapter(command))
            {
                return adapter.Fill(dataSet, srcTable);
            }
        }
    }
}
