// Stand-in for System.Data.OleDb as the program uses it to read Excel sheets (the Microsoft ACE/Jet OLE DB
// providers, which exist only on Windows): OleDbConnection, OleDbCommand, OleDbDataReader, OleDbSchemaGuid,
// OleDbDataAdapter and OleDbCommandBuilder, with only the members the program calls. The workbook (.xls or .xlsx, named by "Data Source=" in the
// connection string) is read by ExcelDataReader. As with HDR=No and IMEX=1, every row is returned, cells by
// position, empty cells as DBNull.
using System.IO;
using ExcelDataReader;

namespace System.Data.OleDb
{
    public static class OleDbSchemaGuid
    {
        public static readonly Guid Tables = new Guid("c8b52229-5cf3-11ce-ade5-00aa0044773d");
    }

    public sealed class OleDbConnection : IDisposable
    {
        internal IExcelDataReader Reader { get; private set; }
        private FileStream datoteka;

        public OleDbConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public string ConnectionString { get; set; }

        /// <summary>Path from "Data Source=..." of the connection string.</summary>
        internal string Datoteka
        {
            get
            {
                foreach (string dio in (ConnectionString ?? string.Empty).Split(';'))
                {
                    int i = dio.IndexOf('=');
                    if (i > 0 && dio.Substring(0, i).Trim().Equals("Data Source", StringComparison.OrdinalIgnoreCase))
                        return dio.Substring(i + 1).Trim().Trim('"');
                }
                throw new InvalidOperationException("The connection string names no Data Source.");
            }
        }

        public void Open()
        {
            datoteka = File.Open(Datoteka, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            Reader = ExcelReaderFactory.CreateReader(datoteka);
        }

        public void Close()
        {
            Reader?.Dispose();
            datoteka?.Dispose();
            Reader = null;
            datoteka = null;
        }

        public void Dispose()
        {
            Close();
        }

        /// <summary>Tables schema: one row per worksheet, TABLE_NAME as the providers give it ("Sheet1$", "'My sheet$'").</summary>
        public DataTable GetOleDbSchemaTable(Guid schema, object[] restrictions)
        {
            // Only the Tables schema is served, and the restrictions are ignored, so every
            // worksheet comes back with just these four columns; System.Data.OleDb offers the
            // provider's other schemas and filters the rows by the restrictions.
            if (schema != OleDbSchemaGuid.Tables)
                throw new NotSupportedException("Only the Tables schema of a workbook is available.");
            if (Reader == null)
                throw new InvalidOperationException("The connection is not open.");
            DataTable t = new DataTable("Tables");
            t.Columns.Add("TABLE_CATALOG");
            t.Columns.Add("TABLE_SCHEMA");
            t.Columns.Add("TABLE_NAME");
            t.Columns.Add("TABLE_TYPE");
            Reader.Reset();
            do
            {
                string ime = Reader.Name + "$";
                t.Rows.Add(null, null, ime.IndexOf(' ') >= 0 ? "'" + ime + "'" : ime, "TABLE");
            } while (Reader.NextResult());
            Reader.Reset();
            return t;
        }

        public OleDbCommand CreateCommand()
        {
            return new OleDbCommand { Connection = this };
        }
    }

    public sealed class OleDbCommand : IDisposable
    {
        public OleDbConnection Connection { get; set; }
        public string CommandText { get; set; }

        /// <summary>Runs "SELECT * FROM [sheet$]": the reader returns every row of that worksheet.</summary>
        public OleDbDataReader ExecuteReader()
        {
            if (Connection == null || Connection.Reader == null)
                throw new InvalidOperationException("The connection is not open.");
            const string upit = "SELECT * FROM ";
            string tekst = (CommandText ?? string.Empty).Trim();
            // Only this one form of query is read, while System.Data.OleDb hands any command text
            // to the provider as SQL.
            if (!tekst.StartsWith(upit, StringComparison.OrdinalIgnoreCase))
                throw new NotSupportedException("Only SELECT * FROM [sheet$] is available: " + CommandText);
            string radniList = tekst.Substring(upit.Length).Trim().Trim('[', ']').Trim('\'');
            if (radniList.EndsWith("$"))
                radniList = radniList.Substring(0, radniList.Length - 1);
            IExcelDataReader r = Connection.Reader;
            r.Reset();
            while (!r.Name.Equals(radniList, StringComparison.OrdinalIgnoreCase))
            {
                if (!r.NextResult())
                    throw new InvalidOperationException("The worksheet '" + radniList + "' is not in the workbook.");
            }
            return new OleDbDataReader(r);
        }

        public void Dispose()
        {
        }
    }

    public sealed class OleDbDataReader : IDisposable
    {
        private readonly IExcelDataReader reader;

        internal OleDbDataReader(IExcelDataReader reader)
        {
            this.reader = reader;
        }

        public bool Read()
        {
            return reader.Read();
        }

        public int FieldCount
        {
            get { return reader.FieldCount; }
        }

        public object this[int i]
        {
            get
            {
                if (i < 0 || i >= reader.FieldCount)
                    throw new IndexOutOfRangeException("Column " + (i + 1) + " is not in the worksheet.");
                return reader.GetValue(i) ?? DBNull.Value;
            }
        }

        public void Dispose()
        {
        }
    }

    /// <summary>Fills a DataSet with the rows of a worksheet (columns F1, F2 ...); a workbook is not written back.</summary>
    public sealed class OleDbDataAdapter
    {
        private readonly OleDbCommand select;

        public OleDbDataAdapter(string selectCommandText, OleDbConnection connection)
        {
            select = new OleDbCommand { CommandText = selectCommandText, Connection = connection };
        }

        public MissingSchemaAction MissingSchemaAction { get; set; }

        public int Fill(DataSet dataSet)
        {
            bool otvorena = select.Connection.Reader != null;
            if (!otvorena)
                select.Connection.Open();
            try
            {
                OleDbDataReader r = select.ExecuteReader();
                // The first table of the set is filled whatever its name, where
                // DbDataAdapter.Fill(DataSet) fills the table named "Table".
                DataTable t = dataSet.Tables.Count > 0 ? dataSet.Tables[0] : dataSet.Tables.Add("Table");
                int redova = 0;
                while (r.Read())
                {
                    // Columns are added whatever MissingSchemaAction says, while DbDataAdapter
                    // honours it, so Error or Ignore would behave otherwise there.
                    while (t.Columns.Count < r.FieldCount)
                        t.Columns.Add("F" + (t.Columns.Count + 1), typeof(object));
                    object[] vrijednosti = new object[r.FieldCount];
                    for (int i = 0; i < r.FieldCount; i++)
                        vrijednosti[i] = r[i];
                    t.Rows.Add(vrijednosti);
                    redova++;
                }
                return redova;
            }
            finally
            {
                if (!otvorena)
                    select.Connection.Close();
            }
        }

        public int Update(DataSet dataSet)
        {
            // Throws, where DbDataAdapter.Update writes the changed rows back through the
            // adapter's commands.
            throw new NotSupportedException("Excel workbooks are read through this provider, not written.");
        }
    }

    public sealed class OleDbCommandBuilder
    {
        /// <summary>
        /// The adapter is ignored, where the real builder generates its insert, update and delete
        /// commands.
        /// </summary>
        public OleDbCommandBuilder(OleDbDataAdapter adapter) { }
    }
}
