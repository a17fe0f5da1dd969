// Stand-in for SQL Server's System.Data.SqlClient.SqlDataAdapter and SqlCommandBuilder: they hand on to
// MySqlConnector's adapter and command builder over the translated commands.
using System.ComponentModel;
using MySqlConnector;

namespace System.Data.SqlClient
{
    /// <summary>
    /// Derives from Component, not from DbDataAdapter as SqlClient's adapter does, so it cannot be
    /// passed where a DbDataAdapter or IDataAdapter is wanted and has no RowUpdating or RowUpdated
    /// events.
    /// </summary>
    public sealed class SqlDataAdapter : Component
    {
        readonly MySqlDataAdapter inner = new MySqlDataAdapter();
        internal MySqlCommandBuilder Builder { get; set; }

        public SqlDataAdapter() { }
        public SqlDataAdapter(SqlCommand selectCommand) { SelectCommand = selectCommand; }
        public SqlDataAdapter(string selectCommandText, SqlConnection connection) { SelectCommand = new SqlCommand(selectCommandText, connection); }
        public SqlDataAdapter(string selectCommandText, string connectionString) : this(selectCommandText, new SqlConnection(connectionString)) { }

        public SqlCommand SelectCommand { get; set; }
        public SqlCommand InsertCommand { get; set; }
        public SqlCommand UpdateCommand { get; set; }
        public SqlCommand DeleteCommand { get; set; }
        public MissingSchemaAction MissingSchemaAction { get => inner.MissingSchemaAction; set => inner.MissingSchemaAction = value; }
        public bool AcceptChangesDuringFill { get => inner.AcceptChangesDuringFill; set => inner.AcceptChangesDuringFill = value; }
        public Common.DataTableMappingCollection TableMappings => inner.TableMappings;

        /// <summary>The MariaDB adapter with this adapter's commands, translated.</summary>
        internal MySqlDataAdapter Prepare()
        {
            if (inner.SelectCommand == null || inner.SelectCommand.CommandText != TSqlTranslator.Translate(SelectCommand?.CommandText))
                inner.SelectCommand = SelectCommand?.ToMySql();
            inner.InsertCommand = InsertCommand?.ToMySql() ?? (Builder != null ? null : inner.InsertCommand);
            inner.UpdateCommand = UpdateCommand?.ToMySql() ?? (Builder != null ? null : inner.UpdateCommand);
            inner.DeleteCommand = DeleteCommand?.ToMySql() ?? (Builder != null ? null : inner.DeleteCommand);
            return inner;
        }

        public int Fill(DataSet dataSet) => Prepare().Fill(dataSet);
        public int Fill(DataSet dataSet, string srcTable) => Prepare().Fill(dataSet, srcTable);
        public int Fill(DataTable dataTable) => Prepare().Fill(dataTable);
        public DataTable FillSchema(DataTable dataTable, SchemaType schemaType) => Prepare().FillSchema(dataTable, schemaType);
        public int Update(DataSet dataSet) => Prepare().Update(dataSet);
        public int Update(DataSet dataSet, string srcTable) => Prepare().Update(dataSet, srcTable);
        public int Update(DataTable dataTable) => Prepare().Update(dataTable);
        public int Update(DataRow[] dataRows) => Prepare().Update(dataRows);

        protected override void Dispose(bool disposing)
        {
            if (disposing) inner.Dispose();
            base.Dispose(disposing);
        }
    }

    public sealed class SqlCommandBuilder : Component
    {
        readonly MySqlCommandBuilder inner;

        public SqlCommandBuilder(SqlDataAdapter adapter)
        {
            inner = new MySqlCommandBuilder(adapter.Prepare());
            adapter.Builder = inner;
        }

        public ConflictOption ConflictOption { get => inner.ConflictOption; set => inner.ConflictOption = value; }
    }
}
