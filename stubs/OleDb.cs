// Stand-in for System.Data.OleDb, compiled into the DAL off Windows: OLE DB (sqloledb) is
// Windows-only and Mono's OleDbConnection constructor throws. It holds only the members that
// DBTable calls and hands the work on to System.Data.SqlClient.
using System.Data.Common;
using System.Data.SqlClient;

namespace System.Data.OleDb
{
    public class OleDbConnection
    {
        internal readonly SqlConnection Connection = new SqlConnection();

        /// <summary>
        /// SqlClient takes every key of the OLE DB string but Provider, which is dropped.
        /// </summary>
        public string ConnectionString
        {
            get { return Connection.ConnectionString; }
            set
            {
                DbConnectionStringBuilder Builder = new DbConnectionStringBuilder();
                Builder.ConnectionString = value;
                Builder.Remove("Provider");
                Connection.ConnectionString = Builder.ConnectionString;
            }
        }

        public ConnectionState State
        {
            get { return Connection.State; }
        }

        public void Open()
        {
            Connection.Open();
        }

        public void Close()
        {
            Connection.Close();
        }
    }

    public class OleDbDataAdapter : IDisposable
    {
        private readonly SqlDataAdapter Adapter;

        public OleDbDataAdapter(string SelectCommandText, OleDbConnection SelectConnection)
        {
            Adapter = new SqlDataAdapter(SelectCommandText, SelectConnection.Connection);
        }

        public int Fill(DataSet DataSet, string SrcTable)
        {
            return Adapter.Fill(DataSet, SrcTable);
        }

        public void Dispose()
        {
            Adapter.Dispose();
        }
    }

    public class OleDbCommand : IDisposable
    {
        private readonly SqlCommand Command;

        public OleDbCommand(string CommandText, OleDbConnection Connection)
        {
            Command = new SqlCommand(CommandText, Connection.Connection);
        }

        public CommandType CommandType
        {
            get { return Command.CommandType; }
            set { Command.CommandType = value; }
        }

        public int ExecuteNonQuery()
        {
            return Command.ExecuteNonQuery();
        }

        public void Dispose()
        {
            Command.Dispose();
        }
    }
}
