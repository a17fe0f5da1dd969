// Stand-in for SQL Server's System.Data.SqlClient.SqlCommand, SqlParameter and SqlParameterCollection:
// the T-SQL text is translated (TSqlTranslator) and run by MySqlConnector on MariaDB.
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using MySqlConnector;

namespace System.Data.SqlClient
{
    public sealed class SqlCommand : DbCommand
    {
        readonly SqlParameterCollection parameters = new SqlParameterCollection();

        public SqlCommand() { }
        public SqlCommand(string commandText) { CommandText = commandText; }
        public SqlCommand(string commandText, SqlConnection connection) { CommandText = commandText; Connection = connection; }
        public SqlCommand(string commandText, SqlConnection connection, SqlTransaction transaction)
            : this(commandText, connection) { Transaction = transaction; }

        public override string CommandText { get; set; }
        public override int CommandTimeout { get; set; } = 30;
        public override CommandType CommandType { get; set; } = CommandType.Text;
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; } = UpdateRowSource.Both;
        public new SqlConnection Connection { get; set; }
        public new SqlTransaction Transaction { get; set; }
        public new SqlParameterCollection Parameters => parameters;

        protected override DbConnection DbConnection { get => Connection; set => Connection = (SqlConnection)value; }
        protected override DbTransaction DbTransaction { get => Transaction; set => Transaction = (SqlTransaction)value; }
        protected override DbParameterCollection DbParameterCollection => parameters;
        protected override DbParameter CreateDbParameter() => new SqlParameter();
        /// <summary>
        /// Does nothing here; SqlClient's Cancel asks the server to stop the command that is
        /// running.
        /// </summary>
        public override void Cancel() { }
        public override void Prepare() { }

        /// <summary>The MariaDB command this one stands for.</summary>
        internal MySqlCommand ToMySql()
        {
            var command = new MySqlCommand(TSqlTranslator.Translate(CommandText), Connection?.Inner, Transaction?.Inner)
            {
                CommandTimeout = CommandTimeout,
                CommandType = CommandType,
                UpdatedRowSource = UpdatedRowSource,
            };
            foreach (SqlParameter p in parameters) command.Parameters.Add(p.ToMySql());
            return command;
        }

        public override int ExecuteNonQuery()
        {
            // A BACKUP DATABASE statement never reaches the server. SQL Server would write a
            // backup in its own format on the server's disk, and ExecuteNonQuery would give -1.
            // This writes a script of the base tables to that path on this machine and returns the
            // table count. No option after the path is read.
            if (TryBackup(out int result)) return result;
            using (var command = ToMySql()) return command.ExecuteNonQuery();
        }

        public override object ExecuteScalar()
        {
            using (var command = ToMySql()) return command.ExecuteScalar();
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) => ToMySql().ExecuteReader(behavior);

        /// <summary>BACKUP DATABASE db TO DISK = 'file': MariaDB has no such statement, so the stand-in writes
        /// the database as a SQL script (tables and rows) to that file.</summary>
        bool TryBackup(out int tables)
        {
            tables = 0;
            var m = Regex.Match(CommandText ?? "", @"^\s*BACKUP\s+DATABASE\s+\[?(\w+)\]?\s+TO\s+DISK\s*=\s*N?'([^']+)'", RegexOptions.IgnoreCase);
            if (!m.Success) return false;
            string path = Path.DirectorySeparatorChar == '/' ? m.Groups[2].Value.Replace('\\', '/') : m.Groups[2].Value;
            var script = new StringBuilder();
            var names = new List<string>();
            using (var list = new MySqlCommand("SHOW FULL TABLES WHERE Table_type = 'BASE TABLE'", Connection.Inner))
            using (var reader = list.ExecuteReader())
                while (reader.Read()) names.Add(reader.GetString(0));
            foreach (string table in names)
            {
                using (var create = new MySqlCommand("SHOW CREATE TABLE `" + table + "`", Connection.Inner))
                using (var reader = create.ExecuteReader())
                    if (reader.Read()) script.Append("DROP TABLE IF EXISTS `").Append(table).Append("`;\n").Append(reader.GetString(1)).Append(";\n");
                using (var select = new MySqlCommand("SELECT * FROM `" + table + "`", Connection.Inner))
                using (var reader = select.ExecuteReader())
                    while (reader.Read())
                    {
                        var values = Enumerable.Range(0, reader.FieldCount).Select(i => Literal(reader.GetValue(i)));
                        script.Append("INSERT INTO `").Append(table).Append("` VALUES (").Append(string.Join(",", values)).Append(");\n");
                    }
                tables++;
            }
            File.WriteAllText(path, script.ToString(), Encoding.UTF8);
            return true;
        }

        static string Literal(object value)
        {
            switch (value)
            {
                case null: case DBNull _: return "NULL";
                case bool b: return b ? "1" : "0";
                case DateTime d: return "'" + d.ToString("yyyy-MM-dd HH:mm:ss.ffffff") + "'";
                case byte[] bytes: return "0x" + (bytes.Length == 0 ? "00" : BitConverter.ToString(bytes).Replace("-", ""));
                case IFormattable f when !(value is string): return f.ToString(null, Globalization.CultureInfo.InvariantCulture);
                default: return "'" + value.ToString().Replace("\\", "\\\\").Replace("'", "''") + "'";
            }
        }
    }

    public sealed class SqlParameter : DbParameter
    {
        SqlDbType sqlDbType = SqlDbType.NVarChar;
        bool typeSet;

        public SqlParameter() { }
        public SqlParameter(string parameterName, object value) { ParameterName = parameterName; Value = value; }
        public SqlParameter(string parameterName, SqlDbType dbType) { ParameterName = parameterName; SqlDbType = dbType; }
        public SqlParameter(string parameterName, SqlDbType dbType, int size) : this(parameterName, dbType) { Size = size; }
        public SqlParameter(string parameterName, SqlDbType dbType, int size, string sourceColumn) : this(parameterName, dbType, size) { SourceColumn = sourceColumn; }

        public SqlDbType SqlDbType { get => sqlDbType; set { sqlDbType = value; typeSet = true; } }
        /// <summary>
        /// DbType is kept but never passed on, and setting it leaves SqlDbType as it was; in
        /// SqlClient each sets the other.
        /// </summary>
        public override DbType DbType { get; set; } = DbType.String;
        public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;
        public override bool IsNullable { get; set; } = true;
        public override string ParameterName { get; set; }
        public override int Size { get; set; }
        public override string SourceColumn { get; set; }
        public override bool SourceColumnNullMapping { get; set; }
        public override DataRowVersion SourceVersion { get; set; } = DataRowVersion.Current;
        public override object Value { get; set; }
        /// <summary>
        /// Clears only the flag, so SqlDbType still reads the last value set; SqlClient's
        /// ResetDbType goes back to the type inferred from Value.
        /// </summary>
        public override void ResetDbType() { typeSet = false; }

        internal MySqlParameter ToMySql()
        {
            // A new MySqlParameter is made on each execution and nothing is copied back, so Output
            // and ReturnValue parameters keep their old Value, unlike SqlClient.
            var p = new MySqlParameter(ParameterName, Value ?? DBNull.Value)
            {
                Direction = Direction,
                IsNullable = IsNullable,
                SourceColumn = SourceColumn,
                SourceColumnNullMapping = SourceColumnNullMapping,
                SourceVersion = SourceVersion,
            };
            if (Size > 0) p.Size = Size;
            if (typeSet)
            {
                switch (sqlDbType)
                {
                    case SqlDbType.VarBinary: case SqlDbType.Binary: case SqlDbType.Image: p.MySqlDbType = MySqlDbType.LongBlob; break;
                    case SqlDbType.Bit: p.MySqlDbType = MySqlDbType.Bool; break;
                    case SqlDbType.Int: p.MySqlDbType = MySqlDbType.Int32; break;
                    case SqlDbType.BigInt: p.MySqlDbType = MySqlDbType.Int64; break;
                    case SqlDbType.Float: p.MySqlDbType = MySqlDbType.Double; break;
                    case SqlDbType.Decimal: case SqlDbType.Money: p.MySqlDbType = MySqlDbType.Decimal; break;
                    case SqlDbType.DateTime: case SqlDbType.DateTime2: case SqlDbType.SmallDateTime: p.MySqlDbType = MySqlDbType.DateTime; break;
                    case SqlDbType.Date: p.MySqlDbType = MySqlDbType.Date; break;
                    default: p.MySqlDbType = MySqlDbType.VarChar; break;
                }
            }
            return p;
        }
    }

    public sealed class SqlParameterCollection : DbParameterCollection
    {
        readonly List<SqlParameter> list = new List<SqlParameter>();

        public SqlParameter Add(SqlParameter parameter) { list.Add(parameter); return parameter; }
        public SqlParameter Add(string name, SqlDbType type) => Add(new SqlParameter(name, type));
        public SqlParameter Add(string name, SqlDbType type, int size) => Add(new SqlParameter(name, type, size));
        public SqlParameter Add(string name, SqlDbType type, int size, string sourceColumn) => Add(new SqlParameter(name, type, size, sourceColumn));
        public SqlParameter AddWithValue(string name, object value) => Add(new SqlParameter(name, value));
        public new SqlParameter this[int index] { get => list[index]; set => list[index] = value; }
        /// <summary>
        /// A name not in the list throws ArgumentOutOfRangeException from the list; SqlClient
        /// throws IndexOutOfRangeException.
        /// </summary>
        public new SqlParameter this[string name] { get => list[IndexOf(name)]; set => list[IndexOf(name)] = value; }

        /// <summary>
        /// Null and a parameter already in another collection are both accepted here; SqlClient
        /// throws ArgumentNullException or ArgumentException.
        /// </summary>
        public override int Add(object value) { list.Add((SqlParameter)value); return list.Count - 1; }
        public override void AddRange(Array values) { foreach (object v in values) Add(v); }
        public override void Clear() => list.Clear();
        public override bool Contains(object value) => list.Contains(value as SqlParameter);
        public override bool Contains(string value) => IndexOf(value) >= 0;
        public override void CopyTo(Array array, int index) => ((ICollection)list).CopyTo(array, index);
        public override int Count => list.Count;
        public override IEnumerator GetEnumerator() => list.GetEnumerator();
        public override int IndexOf(object value) => list.IndexOf(value as SqlParameter);
        public override int IndexOf(string parameterName) => list.FindIndex(p => string.Equals(p.ParameterName, parameterName, StringComparison.OrdinalIgnoreCase));
        public override void Insert(int index, object value) => list.Insert(index, (SqlParameter)value);
        public override void Remove(object value) => list.Remove(value as SqlParameter);
        public override void RemoveAt(int index) => list.RemoveAt(index);
        public override void RemoveAt(string parameterName) => list.RemoveAt(IndexOf(parameterName));
        public override object SyncRoot => ((ICollection)list).SyncRoot;
        protected override DbParameter GetParameter(int index) => list[index];
        protected override DbParameter GetParameter(string parameterName) => list[IndexOf(parameterName)];
        protected override void SetParameter(int index, DbParameter value) => list[index] = (SqlParameter)value;
        protected override void SetParameter(string parameterName, DbParameter value) => list[IndexOf(parameterName)] = (SqlParameter)value;
    }
}
