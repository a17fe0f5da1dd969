/*
 * Tests DataManager's query, non-query and parameter calls, and a SqlDataAdapter with a command
 * builder, against an ARTIKL table. The table is created in the constructor. xUnit builds a new
 * instance for each test, so the field and the constructor run again before every test. The
 * SqlClient types come from the program assembly through the AlmeNixProgram alias, so these are
 * the program's own classes rather than a package's.
 */
extern alias AlmeNixProgram;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using AlmeNix;
using Xunit;
using SqlParameter = AlmeNixProgram::System.Data.SqlClient.SqlParameter;
using SqlConnection = AlmeNixProgram::System.Data.SqlClient.SqlConnection;
using SqlDataAdapter = AlmeNixProgram::System.Data.SqlClient.SqlDataAdapter;
using SqlCommandBuilder = AlmeNixProgram::System.Data.SqlClient.SqlCommandBuilder;

namespace AlmeNix.Tests
{
    public class DataManagerTests
    {
        /// <summary>
        /// TestBaza.Nova supplies the connection string used by every call in this class.
        /// </summary>
        readonly string veza = TestBaza.Nova("AlmeNixTestDataManager");

        public DataManagerTests()
        {
            // AKTIVAN defaults to 1, so rows inserted without it read back as true in the later
            // asserts.
            DataManager.ExecuteNonQuery(veza, "CREATE TABLE [dbo].[ARTIKL] ([ID] INT NOT NULL PRIMARY KEY, [NAZIV] NVARCHAR(50), [CIJENA] FLOAT, [AKTIVAN] BIT DEFAULT 1, [SLIKA] VARBINARY(MAX))", false);
        }

        [Fact]
        public void UpisCitanjeIParametri()
        {
            // Two one-row inserts sent as an array give 2.
            Assert.Equal(2, DataManager.ExecuteNonQuery(veza, new[] { "INSERT INTO ARTIKL (ID, NAZIV, CIJENA) VALUES (1, 'Kava', 1.5)", "INSERT INTO ARTIKL (ID, NAZIV, CIJENA) VALUES (2, 'Čaj', 2.25)" }, false));
            DataTable t = DataManager.ExecuteQuery(veza, "SELECT NAZIV, CIJENA, AKTIVAN FROM ARTIKL ORDER BY ID", "ARTIKL");
            Assert.Equal("ARTIKL", t.TableName);
            // Row 1 is ID 2. AKTIVAN was not inserted, so the BIT default comes back as bool true,
            // and FLOAT comes back as double 2.25. 'Čaj' checks that non-ASCII text survives the
            // round trip.
            Assert.Equal(new object[] { "Čaj", 2.25, true }, t.Rows[1].ItemArray);

            byte[] slika = { 0, 1, 2, 255 };
            // The VarBinary type is given explicitly for the byte array, while @ID takes its type
            // from the int value.
            var parametri = new List<SqlParameter> { new SqlParameter("@SLIKA", SqlDbType.VarBinary) { Value = slika }, new SqlParameter("@ID", 2) };
            Assert.True(DataManager.ExecuteNonQueryParam(veza, "UPDATE ARTIKL SET SLIKA = @SLIKA WHERE ID = @ID", "ARTIKL", parametri));
            // The row is looked up by name rather than by ID, which also shows that the UPDATE hit
            // the row named 'Čaj'.
            DataTable s = DataManager.ExecuteQueryParam(veza, "SELECT SLIKA FROM ARTIKL WHERE NAZIV = @NAZIV", "ARTIKL", new List<SqlParameter> { new SqlParameter("@NAZIV", "Čaj") });
            // Assert.Equal compares arrays element by element, so 0 and 255 must come back
            // unchanged.
            Assert.Equal(slika, (byte[])s.Rows[0][0]);
        }

        [Fact]
        public void NaredbeUJednojTransakcijiSePonistavajuKadJednaNeUspije()
        {
            // The second insert repeats primary key 1. The whole array fails with -1, and the next
            // assert shows that the first insert was undone as well.
            int rezultat = DataManager.ExecuteNonQuery(veza, new[] { "INSERT INTO ARTIKL (ID, NAZIV) VALUES (1, 'Kava')", "INSERT INTO ARTIKL (ID, NAZIV) VALUES (1, 'Dupli ključ')" }, false);
            Assert.Equal(-1, rezultat);
            Assert.Empty(DataManager.ExecuteQuery(veza, "SELECT * FROM ARTIKL", "ARTIKL").Rows);
            // The unknown column throws through ExecuteQueryThrowException, while the next line
            // shows that ExecuteQuery returns an empty table for the same SQL.
            Assert.ThrowsAny<Exception>(() => DataManager.ExecuteQueryThrowException(veza, "SELECT NEPOSTOJECI FROM ARTIKL", "ARTIKL"));
            Assert.Empty(DataManager.ExecuteQuery(veza, "SELECT NEPOSTOJECI FROM ARTIKL", "ARTIKL").Rows);
        }

        [Fact]
        public void AdapterSCommandBuilderomUpisujeIMijenjaRetke()
        {
            DataManager.ExecuteNonQuery(veza, "INSERT INTO ARTIKL (ID, NAZIV, CIJENA) VALUES (1, 'Kava', 1.5)", false);
            var set = new DataSet();
            var adapter = new SqlDataAdapter("SELECT TOP 1 * FROM ARTIKL", new SqlConnection(veza));
            // The builder is created only for its effect on the adapter, as with
            // SqlCommandBuilder, which supplies the adapter's insert and update commands.
            new SqlCommandBuilder(adapter);
            // AddWithKey loads ID as the primary key, so modified rows can be matched by key on
            // update.
            adapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
            adapter.Fill(set, "A");
            // Values follow the column order ID, NAZIV, CIJENA, AKTIVAN, SLIKA, with no image.
            set.Tables["A"].Rows.Add(new object[] { 7, "Sok", 3.0, false, null });
            set.Tables["A"].Rows[0]["CIJENA"] = 1.75;
            // One added row plus one modified row gives 2.
            Assert.Equal(2, adapter.Update(set, "A"));
            DataTable t = DataManager.ExecuteQuery(veza, "SELECT ID, CIJENA, AKTIVAN FROM ARTIKL ORDER BY ID", "A");
            // ID 1 keeps its default AKTIVAN true and has the price changed through the adapter.
            Assert.Equal(new object[] { 1, 1.75, true }, t.Rows[0].ItemArray);
            Assert.Equal(new object[] { 7, 3.0, false }, t.Rows[1].ItemArray);
        }
    }
}
