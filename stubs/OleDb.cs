// Stand-in for the Access engine (the Jet OLE DB provider), which is Windows-only and which Mono
// lacks: Mono's OleDbConnection throws. These are the OleDb classes that DataLayer.cs uses, with
// only the members it calls, handing the work to SQLite through Mono.Data.Sqlite. The connection
// string's Data Source names a SQLite file; one that does not exist yet is created with the schema
// in BMSdb.sql beside the program. Built only where the OS is not Windows.
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbConnection
    {
        internal SqliteConnection Connection;
        string dataSource;

        public OleDbConnection(string connectionString)
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder.ConnectionString = connectionString;
            dataSource = Convert.ToString(builder["Data Source"]);
            Connection = new SqliteConnection("Data Source=" + dataSource);
        }

        public void Open()
        {
            bool isNew = !File.Exists(dataSource);
            Connection.Open();
            if (isNew)
            {
                string schema = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BMSdb.sql"));
                using (SqliteCommand create = new SqliteCommand(schema, Connection))
                {
                    create.ExecuteNonQuery();
                }
            }
        }

        public void Close()
        {
            Connection.Close();
        }
    }

    public class OleDbCommand
    {
        internal SqliteCommand Command;

        public OleDbCommand(string commandText, OleDbConnection connection)
        {
            Command = new SqliteCommand(commandText, connection.Connection);
        }

        // SQLite binds the "?" placeholders by position too, whatever the parameters' names.
        public SqliteParameterCollection Parameters
        {
            get { return Command.Parameters; }
        }

        public OleDbDataReader ExecuteReader()
        {
            return new OleDbDataReader(Command.ExecuteReader());
        }

        public int ExecuteNonQuery()
        {
            return Command.ExecuteNonQuery();
        }
    }

    public class OleDbDataReader : IDisposable
    {
        SqliteDataReader reader;

        internal OleDbDataReader(SqliteDataReader reader)
        {
            this.reader = reader;
        }

        public bool Read()
        {
            return reader.Read();
        }

        public object this[string name]
        {
            get { return reader[name]; }
        }

        public void Dispose()
        {
            reader.Dispose();
        }
    }

    public class OleDbDataAdapter
    {
        SqliteDataAdapter adapter;

        public OleDbDataAdapter(OleDbCommand command)
        {
            adapter = new SqliteDataAdapter(command.Command);
        }

        public int Fill(DataSet dataSet)
        {
            return adapter.Fill(dataSet);
        }
    }
}
