/*
 * Runs the program's SQL against SQL Server. Non-query calls execute all statements of one call in
 * a single transaction and return the rows affected or -1. Query calls fill a DataTable and give
 * an empty one on failure, and the scalar helpers read the first cell over the default connection.
 * CustomDataSet keeps one adapter and DataSet between VratiDataset and update, so edits made to
 * the filled table can be saved.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using log4net;

namespace AlmeNix
{
    /// <summary>
    /// Runs all of the program's SQL over SqlConnection. The bool argument of the non-query methods says whether a
    /// failure is shown to the user; every failure is logged.
    /// </summary>
    public static class DataManager
    {
        static readonly ILog logger = LogManager.GetLogger("AlmeNix");

        /// <summary>
        /// Read anew on every use, so a change to Konstante.connString reaches the next call of
        /// each helper that takes no connection string.
        /// </summary>
        static string zadanaVeza => Konstante.connString;

        static void greska(string sql, Exception ex, bool prikaziPoruku)
        {
            logger.Error("SQL: " + sql, ex);
            if (prikaziPoruku)
                MessageBox.Show(ex.Message + Environment.NewLine + sql, "AlmeNix", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static int ExecuteNonQuery(string connString, string sql, bool prikaziPoruku = true)
        {
            // Wrapping the single statement sends it through the transactional path; a blank
            // statement is skipped there and the call returns 0.
            return ExecuteNonQuery(connString, new[] { sql }, prikaziPoruku);
        }

        /// <summary>Runs the commands in one transaction; the rows affected by all of them, or -1 when one fails
        /// (then none of them stays).</summary>
        public static int ExecuteNonQuery(string connString, string[] sqls, bool prikaziPoruku)
        {
            // Holds the statement being run so the log names the one that failed; it stays empty
            // when opening the connection or starting the transaction fails.
            string trenutni = "";
            try
            {
                using (var conn = new SqlConnection(connString))
                {
                    conn.Open();
                    // Leaving this using block without Commit rolls the transaction back, so when
                    // any command throws, the statements already run in this call are undone.
                    using (SqlTransaction transakcija = conn.BeginTransaction())
                    {
                        int redova = 0;
                        // Blank entries are skipped: for { "UPDATE A ...", "", "DELETE FROM B ..."
                        // } two commands run; an empty array commits nothing and returns 0.
                        foreach (string sql in sqls.Where(s => !string.IsNullOrWhiteSpace(s)))
                        {
                            trenutni = sql;
                            using (var cmd = new SqlCommand(sql, conn, transakcija))
                                redova += cmd.ExecuteNonQuery();
                        }
                        transakcija.Commit();
                        return redova;
                    }
                }
            }
            catch (Exception ex)
            {
                greska(trenutni, ex, prikaziPoruku);
                return -1;
            }
        }

        public static int ExecuteNonQueryBezPoruke(string connString, string sql)
        {
            return ExecuteNonQuery(connString, sql, false);
        }

        public static DataTable ExecuteQueryThrowException(string connString, string sql, string tableName)
        {
            var tablica = new DataTable(tableName);
            using (var conn = new SqlConnection(connString))
            using (var adapter = new SqlDataAdapter(sql, conn))
                adapter.Fill(tablica);
            return tablica;
        }

        /// <summary>The rows of the query; an empty table when it fails.</summary>
        public static DataTable ExecuteQuery(string connString, string sql, string tableName)
        {
            try
            {
                return ExecuteQueryThrowException(connString, sql, tableName);
            }
            catch (Exception ex)
            {
                greska(sql, ex, false);
                // The returned table has no columns, so code that reads columns by name must check
                // the row count; the failure is only logged, never shown.
                return new DataTable(tableName);
            }
        }

        public static DataTable ExecuteQueryParam(string connString, string sql, string tableName, List<SqlParameter> parametri)
        {
            var tablica = new DataTable(tableName);
            try
            {
                using (var conn = new SqlConnection(connString))
                using (var cmd = new SqlCommand(sql, conn))
                using (var adapter = new SqlDataAdapter(cmd))
                {
                    // A SqlParameter can belong to only one command's collection, so each call
                    // needs fresh parameter objects; reusing ones from an earlier call makes this
                    // Add throw and the call return an empty table.
                    foreach (SqlParameter p in parametri) cmd.Parameters.Add(p);
                    adapter.Fill(tablica);
                }
            }
            catch (Exception ex)
            {
                greska(sql, ex, false);
            }
            return tablica;
        }

        public static bool ExecuteNonQueryParam(string connString, string sql, string tableName, List<SqlParameter> parametri)
        {
            try
            {
                using (var conn = new SqlConnection(connString))
                using (var cmd = new SqlCommand(sql, conn))
                {
                    foreach (SqlParameter p in parametri) cmd.Parameters.Add(p);
                    conn.Open();
                    cmd.ExecuteNonQuery();
                    return true;
                }
            }
            catch (Exception ex)
            {
                greska(sql, ex, true);
                return false;
            }
        }

        static object prvaVrijednost(string sql)
        {
            DataTable tablica = ExecuteQuery(zadanaVeza, sql, "VRIJEDNOST");
            // No row, no column, a failed query and a NULL cell all give DBNull, so the typed
            // Select helpers cannot tell these cases apart.
            return tablica.Rows.Count > 0 && tablica.Columns.Count > 0 ? tablica.Rows[0][0] : DBNull.Value;
        }

        /// <summary>The first column of the first row; int.MinValue when there is none.</summary>
        public static long SelectInt(string sql)
        {
            object vrijednost = prvaVrijednost(sql);
            // int.MinValue is widened to long; e.g. SELECT MAX(ID) over an empty table returns a
            // NULL cell and so yields -2147483648.
            return vrijednost == DBNull.Value ? int.MinValue : Convert.ToInt64(vrijednost);
        }

        /// <summary>The first column of the first row; 0 when there is none.</summary>
        public static double SelectDouble(string sql)
        {
            object vrijednost = prvaVrijednost(sql);
            return vrijednost == DBNull.Value ? 0 : Convert.ToDouble(vrijednost);
        }

        /// <summary>The first column of the first row; an empty string when there is none.</summary>
        public static string SelectString(string sql)
        {
            object vrijednost = prvaVrijednost(sql);
            return vrijednost == DBNull.Value ? "" : vrijednost.ToString();
        }

        /// <summary>The first column of every row.</summary>
        public static long[] SelectInts(string sql)
        {
            // NULL cells are dropped, so the array can be shorter than the row count; a failed
            // query gives an empty array.
            return ExecuteQuery(zadanaVeza, sql, "VRIJEDNOSTI").Rows.Cast<DataRow>()
                .Where(r => r[0] != DBNull.Value).Select(r => Convert.ToInt64(r[0])).ToArray();
        }

        public static bool TableExist(string tableName)
        {
            // Quotes are doubled for the literal; the name is matched in every schema, and a
            // failed query gives int.MinValue and so false.
            return SelectInt("SELECT COUNT(*) FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = '" + tableName.Replace("'", "''") + "'") > 0;
        }

        public static bool BackupBaze(string putanja, out string error)
        {
            error = "";
            try
            {
                // The database name is read before Open, so it is the one named in the connection
                // string; the path is on the machine running SQL Server, and WITH INIT overwrites
                // earlier backup sets in that file.
                using (var conn = new SqlConnection(zadanaVeza))
                using (var cmd = new SqlCommand("BACKUP DATABASE [" + conn.Database + "] TO DISK = N'" + putanja.Replace("'", "''") + "' WITH INIT", conn))
                {
                    cmd.CommandTimeout = 600;
                    conn.Open();
                    cmd.ExecuteNonQuery();
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.Error("BackupBaze " + putanja, ex);
                error = ex.Message;
                return false;
            }
        }

        /// <summary>The columns of a grid that the user chose to see (table GRID_VIDLJIVI_STUPCI).</summary>
        public static List<string> vratiVidljiveStupce(string tablica)
        {
            return ExecuteQuery(zadanaVeza, "SELECT STUPAC FROM GRID_VIDLJIVI_STUPCI WHERE VIDLJIV = 1 AND TABLICA = '" + tablica.Replace("'", "''") + "'", "GRID_VIDLJIVI_STUPCI")
                .Rows.Cast<DataRow>().Select(r => r[0].ToString()).ToList();
        }

        public static void upisiVidljiveStupce(string tablica, string[] stupci)
        {
            string t = tablica.Replace("'", "''");
            // The DELETE and all INSERTs share one transaction, so a failed insert leaves the
            // earlier choice in place; an empty stupci array clears the table's choice, and a
            // repeated column name is inserted twice.
            var naredbe = new List<string> { "DELETE FROM GRID_VIDLJIVI_STUPCI WHERE TABLICA = '" + t + "'" };
            naredbe.AddRange(stupci.Select(s => "INSERT INTO GRID_VIDLJIVI_STUPCI (TABLICA, STUPAC, VIDLJIV) VALUES ('" + t + "', '" + s.Replace("'", "''") + "', 1)"));
            ExecuteNonQuery(zadanaVeza, naredbe.ToArray(), true);
        }

        /// <summary>A table read whole for changing in memory; update() writes the changes back.</summary>
        public class CustomDataSet
        {
            /// <summary>
            /// Shared by VratiDataset and update, so VratiDataset must run first on the same
            /// instance; an update called before it has no adapter and returns -1.
            /// </summary>
            SqlDataAdapter adapter;
            DataSet dataSet;

            public DataSet VratiDataset(string sql, string tableName)
            {
                adapter = new SqlDataAdapter(sql, new SqlConnection(zadanaVeza));
                // The builder attaches to the adapter and supplies INSERT, UPDATE and DELETE
                // commands derived from the select, which needs a key column in the result; it
                // keeps working though no reference to it is stored.
                new SqlCommandBuilder(adapter);
                // Loads the primary key into the schema so that updated and deleted rows can be
                // matched to their database rows.
                adapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                dataSet = new DataSet();
                adapter.Fill(dataSet, tableName);
                return dataSet;
            }

            public int update()
            {
                try
                {
                    return adapter.Update(dataSet, dataSet.Tables[0].TableName);
                }
                catch (Exception ex)
                {
                    greska("CustomDataSet.update", ex, true);
                    return -1;
                }
            }
        }
    }
}
