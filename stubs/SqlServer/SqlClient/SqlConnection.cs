// Stand-in for SQL Server's System.Data.SqlClient.SqlConnection: keeps SQL Server's connection string form and
// hands on to MySqlConnector, talking to the MariaDB that stands in for SQL Server.
using System.Data.Common;
using MySqlConnector;

namespace System.Data.SqlClient
{
    public sealed class SqlConnection : DbConnection
    {
        string connectionString;
        internal MySqlConnection Inner { get; private set; } = new MySqlConnection();

        public SqlConnection() { }
        public SqlConnection(string connectionString) { ConnectionString = connectionString; }

        public override string ConnectionString
        {
            get => connectionString;
            set { connectionString = value; Inner.ConnectionString = ToMariaDb(value); }
        }

        /// <summary>Data Source=host[\instance][,port];Initial Catalog=db;User ID=u;Password=p -> MySqlConnector's form.</summary>
        internal static string ToMariaDb(string sqlServer)
        {
            var source = new DbConnectionStringBuilder { ConnectionString = sqlServer ?? "" };
            // Without a port in the Data Source this connects to 3307, where SqlClient uses 1433,
            // and an instance name after a backslash is dropped.
            var target = new MySqlConnectionStringBuilder
            {
                Server = "127.0.0.1",
                Port = 3307,
                AllowUserVariables = true,
                IgnoreCommandTransaction = true,
                SslMode = MySqlSslMode.None,
                CharacterSet = "utf8mb4",
                ConvertZeroDateTime = true,
                AllowPublicKeyRetrieval = true,
            };
            foreach (string key in source.Keys)
            {
                string value = source[key]?.ToString() ?? "";
                // Keys not named here, such as Integrated Security, Encrypt or Pooling, are
                // ignored; SqlClient honours them and throws ArgumentException on a keyword it
                // does not know.
                switch (key.ToLowerInvariant().Replace(" ", ""))
                {
                    case "datasource": case "server": case "address": case "addr": case "networkaddress":
                        string host = value.Split(',')[0].Split('\\')[0].Trim();
                        target.Server = host == "." || host == "(local)" || host.Length == 0 ? "127.0.0.1" : host;
                        if (value.Contains(",")) target.Port = uint.Parse(value.Split(',')[1].Trim());
                        break;
                    case "initialcatalog": case "database": target.Database = value; break;
                    case "userid": case "uid": case "user": target.UserID = value; break;
                    case "password": case "pwd": target.Password = value; break;
                    case "connecttimeout": case "connectiontimeout": case "timeout": target.ConnectionTimeout = uint.Parse(value); break;
                }
            }
            return target.ConnectionString;
        }

        public override string Database => Inner.Database;
        public override string DataSource => Inner.DataSource;
        public override string ServerVersion => Inner.ServerVersion;
        public override ConnectionState State => Inner.State;
        public override void ChangeDatabase(string databaseName) => Inner.ChangeDatabase(databaseName);
        public override void Open() => Inner.Open();
        public override void Close() => Inner.Close();

        public new SqlTransaction BeginTransaction() => new SqlTransaction(this, Inner.BeginTransaction());
        public new SqlTransaction BeginTransaction(IsolationLevel isolationLevel) => new SqlTransaction(this, Inner.BeginTransaction(isolationLevel));
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) => BeginTransaction(isolationLevel);

        public new SqlCommand CreateCommand() => new SqlCommand { Connection = this };
        protected override DbCommand CreateDbCommand() => CreateCommand();

        protected override void Dispose(bool disposing)
        {
            if (disposing) Inner.Dispose();
            base.Dispose(disposing);
        }
    }

    public sealed class SqlTransaction : DbTransaction
    {
        readonly SqlConnection connection;
        internal MySqlTransaction Inner { get; }

        internal SqlTransaction(SqlConnection connection, MySqlTransaction inner)
        {
            this.connection = connection;
            Inner = inner;
        }

        public new SqlConnection Connection => connection;
        protected override DbConnection DbConnection => connection;
        public override IsolationLevel IsolationLevel => Inner.IsolationLevel;
        public override void Commit() => Inner.Commit();
        public override void Rollback() => Inner.Rollback();

        protected override void Dispose(bool disposing)
        {
            if (disposing) Inner.Dispose();
            base.Dispose(disposing);
        }
    }
}
