/*
 * Runs T-SQL statements through DataManager and checks the values and CLR types that come back.
 * Before every test, the constructor seeds receipts 1 to 3 and four detail rows. Izvrsi fails a
 * test when a non-query returns a negative result. Upit uses the throwing query call, so an error
 * appears as an exception rather than an empty table. Most tests trace their expected values from
 * this seed data.
 */
extern alias AlmeNixProgram;
using System;
using System.Data;
using System.IO;
using System.Linq;
using AlmeNix;
using Xunit;

namespace AlmeNix.Tests
{
    /// <summary>The T-SQL the program sends, run by the SQL Server stand-in on MariaDB.</summary>
    public class TSqlTests
    {
        readonly string veza = TestBaza.Nova("AlmeNixTestTSql");

        public TSqlTests()
        {
            // IDENTITY(1,1) numbers the three seeded receipts 1, 2 and 3 in insert order.
            // ZAKLJUCANO takes its default 0.
            Izvrsi("CREATE TABLE [dbo].[PRIMKA_KALKULACIJA] ([ID_KALKULACIJE] BIGINT IDENTITY(1,1) PRIMARY KEY, [DATUM_PRIJEMA] DATETIME, [NAZIV] NVARCHAR(MAX), [ZAKLJUCANO] BIT NOT NULL DEFAULT 0)");
            Izvrsi("CREATE TABLE PRIMKA_KALKULACIJE_DETALJI (ID INT IDENTITY, ID_KALKULACIJE BIGINT, ID_MATERIJALA [nvarchar](50), KOLICINA [float], NABAVNA_JEDINICNO FLOAT, PODACI VARBINARY(MAX))");
            // Two 'Primka' receipts fall on 5 March at 08:15 and 17:40, and one 'Kalkulacija' on 7
            // March at 09:00.
            Izvrsi("INSERT INTO PRIMKA_KALKULACIJA (DATUM_PRIJEMA, NAZIV) VALUES ('2024/3/5 08:15:00', 'Primka'), ('2024/3/5 17:40:00', 'Primka'), ('2024/3/7 09:00:00', 'Kalkulacija')");
            // Material A1 costs 10, 12 and 11 on receipts 1, 2 and 3. Receipt 3 also has B2.
            Izvrsi("INSERT INTO PRIMKA_KALKULACIJE_DETALJI (ID_KALKULACIJE, ID_MATERIJALA, KOLICINA, NABAVNA_JEDINICNO) VALUES (1, 'A1', 2, 10), (2, 'A1', 3, 12), (3, 'A1', 4, 11), (3, 'B2', 1, 5)");
        }

        /// <summary>
        /// The SQL text becomes the assert message, so a failing statement is shown.
        /// </summary>
        void Izvrsi(string sql) => Assert.True(DataManager.ExecuteNonQuery(veza, sql, false) >= 0, sql);

        DataTable Upit(string sql)
        {
            DataTable t = DataManager.ExecuteQueryThrowException(veza, sql, "T");
            return t;
        }

        [Fact]
        public void DdlTipoviIIdentity()
        {
            DataTable t = Upit("SELECT ID_KALKULACIJE, ZAKLJUCANO FROM [dbo].[PRIMKA_KALKULACIJA] ORDER BY ID_KALKULACIJE");
            // BIGINT comes back as long, hence 1L.
            Assert.Equal(new object[] { 1L, 2L, 3L }, t.Rows.Cast<DataRow>().Select(r => r[0]).ToArray());
            Assert.IsType<bool>(t.Rows[0][1]);
            Izvrsi("ALTER TABLE PRIMKA_KALKULACIJE_DETALJI ADD RABAT FLOAT DEFAULT 0, NAPOMENA NVARCHAR(MAX)");
            // The DEFAULT 0 of the added column fills the existing rows.
            Assert.Equal(0.0, Upit("SELECT RABAT FROM PRIMKA_KALKULACIJE_DETALJI WHERE ID = 1").Rows[0][0]);
        }

        [Fact]
        public void TopUPodupituIUOsnovnomUpitu()
        {
            // PrimkaManager.vratiZadnjuNabavnuCijenuDoDatuma
            string sql = "SELECT TOP 1 PKD.NABAVNA_JEDINICNO FROM PRIMKA_KALKULACIJE_DETALJI AS PKD WHERE PKD.ID_MATERIJALA = 'A1' AND PKD.ID_KALKULACIJE = (" +
                " SELECT TOP 1 PRIMKA_KALKULACIJE_DETALJI.ID_KALKULACIJE FROM PRIMKA_KALKULACIJE_DETALJI INNER JOIN PRIMKA_KALKULACIJA ON PRIMKA_KALKULACIJE_DETALJI.ID_KALKULACIJE = PRIMKA_KALKULACIJA.ID_KALKULACIJE " +
                " WHERE PRIMKA_KALKULACIJA.DATUM_PRIJEMA <= '2024.3.6 23:59:59 PM' AND PRIMKA_KALKULACIJE_DETALJI.ID_MATERIJALA= 'A1' and PRIMKA_KALKULACIJE_DETALJI.NABAVNA_JEDINICNO > 0 ORDER BY PRIMKA_KALKULACIJA.DATUM_PRIJEMA DESC)";
            // The inner query keeps receipts up to the end of 6 March, which are 1 (08:15) and 2
            // (17:40). Sorting by date descending picks receipt 2, and A1 on receipt 2 costs 12.
            Assert.Equal(12.0, Upit(sql).Rows[0][0]);
            Assert.Single(Upit("SELECT TOP (1) ID FROM PRIMKA_KALKULACIJE_DETALJI ORDER BY ID").Rows);
            // TOP inside an IN subquery limits it to IDs 1 and 2.
            Assert.Equal(2, Upit("SELECT ID FROM PRIMKA_KALKULACIJE_DETALJI WHERE ID IN (SELECT TOP 2 ID FROM PRIMKA_KALKULACIJE_DETALJI ORDER BY ID)").Rows.Count);
        }

        [Fact]
        public void DatumskeFunkcije()
        {
            // PrometManager: the day of each receipt, and receipts per hour
            DataTable dani = Upit("SELECT dateadd(DAY,0, datediff(day,0, PRIMKA_KALKULACIJA.DATUM_PRIJEMA)) AS DATUM, COUNT(*) FROM PRIMKA_KALKULACIJA GROUP BY dateadd(DAY,0, datediff(day,0, PRIMKA_KALKULACIJA.DATUM_PRIJEMA)) ORDER BY DATUM");
            Assert.Equal(new[] { new DateTime(2024, 3, 5), new DateTime(2024, 3, 7) }, dani.Rows.Cast<DataRow>().Select(r => (DateTime)r[0]).ToArray());
            // COUNT(*) comes back as long.
            Assert.Equal(2L, dani.Rows[0][1]);
            // PrimkaManager: days since 1900-01-01
            Assert.Equal(45354L, Upit("SELECT DATEDIFF(d,0,PK.DATUM_PRIJEMA) FROM PRIMKA_KALKULACIJA AS PK WHERE ID_KALKULACIJE = 1").Rows[0][0]);
            DataTable sati = Upit("SELECT DATEPART(HOUR, DATUM_PRIJEMA), COUNT(*) AS BROJ FROM PRIMKA_KALKULACIJA GROUP BY DATEPART(HOUR, DATUM_PRIJEMA) ORDER BY 1");
            // The hours 08, 17 and 09 are sorted to 8, 9, 17. Convert.ToInt64 lets the check
            // ignore which integer type is returned.
            Assert.Equal(new[] { 8L, 9L, 17L }, sati.Rows.Cast<DataRow>().Select(r => Convert.ToInt64(r[0])).ToArray());
            // Style 104 formats dd.mm.yyyy. GETDATE() only has to run, and its value is not
            // checked.
            DataTable c = Upit("SELECT CONVERT(date, DATUM_PRIJEMA), CONVERT(varchar(10), DATUM_PRIJEMA, 104), GETDATE() FROM PRIMKA_KALKULACIJA WHERE ID_KALKULACIJE = 2");
            Assert.Equal(new DateTime(2024, 3, 5), c.Rows[0][0]);
            Assert.Equal("05.03.2024", c.Rows[0][1]);
        }

        [Fact]
        public void TekstualneFunkcije()
        {
            // FormKpdSifrarnik
            DataTable t = Upit("SELECT NAZIV FROM PRIMKA_KALKULACIJA WHERE LEN(NAZIV) = 6 AND CHARINDEX('P', NAZIV) = 1");
            Assert.Equal(2, t.Rows.Count);
            // The backslashes must stay literal, although MariaDB by default treats backslash in a
            // string as an escape.
            Assert.Equal(@"C:\AlmeNix\x", Upit(@"SELECT 'C:\AlmeNix\x'").Rows[0][0]);
        }

        [Fact]
        public void FullOuterJoinVracaRetkeObjeStrane()
        {
            Izvrsi("CREATE TABLE E_INVOICE_STATUS_ENUM (value INT, name NVARCHAR(50))");
            Izvrsi("INSERT INTO E_INVOICE_STATUS_ENUM VALUES (1, 'Poslan'), (9, 'Nekoristen')");
            Izvrsi("CREATE TABLE E_INVOICE_DOCUMENTS (id INT, status INT, issuedOn DATETIME)");
            Izvrsi("INSERT INTO E_INVOICE_DOCUMENTS VALUES (10, 1, '2024/3/5'), (11, 5, '2024/3/6')");
            DataTable t = Upit("SELECT id, name FROM E_INVOICE_DOCUMENTS AS eInvoice full outer join E_INVOICE_STATUS_ENUM on status = value order by id");
            // Document 11 has status 5 with no enum entry, and enum 9 has no document. The null id
            // sorts first, and DBNull prints as empty text.
            Assert.Equal(new[] { "|Nekoristen", "10|Poslan", "11|" }, t.Rows.Cast<DataRow>().Select(r => r[0] + "|" + r[1]).ToArray());
        }

        [Fact]
        public void PrivremenaTablicaSTryCatchIFullJoinom()
        {
            // the shape of ZaposleniManager.vratiEvidencijuRadaZaPeriodZaSveZaposlene
            string sql = "BEGIN TRY DROP TABLE #PRIJAVA_TEMP END TRY BEGIN CATCH END CATCH " +
                " SELECT CONVERT(date, PK.DATUM_PRIJEMA) as DATUM, MIN(CAST(PK.DATUM_PRIJEMA AS time)) as MIN_TIME INTO #PRIJAVA_TEMP " +
                " FROM PRIMKA_KALKULACIJA AS PK WHERE PK.NAZIV = 'Primka' GROUP BY CONVERT(date, PK.DATUM_PRIJEMA)" +
                " DECLARE @StartTime DATEtime = '1900-01-01T08:30:00'" +
                " SELECT CASE WHEN CONVERT(date, R.DATUM_PRIJEMA) IS NULL THEN PP.DATUM ELSE CONVERT(date, R.DATUM_PRIJEMA) END AS DATUM, PP.MIN_TIME, " +
                " CAST(MIN(CAST(R.DATUM_PRIJEMA AS time)) AS VARCHAR(9)) AS PRVI, CASE WHEN MIN(CAST(R.DATUM_PRIJEMA AS time)) > CAST(@StartTime AS time) THEN 1 ELSE 0 END AS KASNO" +
                " FROM (SELECT * FROM PRIMKA_KALKULACIJA WHERE NAZIV = 'Kalkulacija') AS R FULL OUTER JOIN #PRIJAVA_TEMP AS PP ON CONVERT(date, R.DATUM_PRIJEMA) = CONVERT(date, PP.DATUM) " +
                " GROUP BY CONVERT(date, R.DATUM_PRIJEMA), PP.DATUM, PP.MIN_TIME ORDER BY DATUM  BEGIN TRY DROP TABLE #PRIJAVA_TEMP END TRY BEGIN CATCH END CATCH ";
            // The TRY/CATCH drop tolerates a missing temp table. The temp table holds 5 March with
            // the earliest time 08:15. The 'Kalkulacija' row on 7 March does not match it by date,
            // so the full join yields two rows, and the CASE takes the date from whichever side
            // exists.
            DataTable t = Upit(sql);
            Assert.Equal(2, t.Rows.Count);
            Assert.Equal(new DateTime(2024, 3, 5), t.Rows[0]["DATUM"]);
            // 8.25 hours is the 08:15 minimum from the temp table.
            Assert.Equal(TimeSpan.FromHours(8.25), t.Rows[0]["MIN_TIME"]);
            Assert.Equal("09:00:00", t.Rows[1]["PRVI"]);
            // Row 1 is 7 March. Its 09:00 is later than the 08:30 start, so KASNO is 1.
            Assert.Equal(1, Convert.ToInt32(t.Rows[1]["KASNO"]));
        }

        [Fact]
        public void AzurirajuciCtePrenumerira()
        {
            // BlagajnaManager.sortirajRedneBrojeve
            Izvrsi("CREATE TABLE BLAGAJNICKI_DNEVNIK (ID INT PRIMARY KEY, REDNI_BROJ INT, DATUM DATETIME)");
            // Only IDs 1 (1 May) and 2 (9 January) fall in 2024. Ordered by date, ID 2 gets 1 and
            // ID 1 gets 2, while ID 3 keeps 9.
            Izvrsi("INSERT INTO BLAGAJNICKI_DNEVNIK VALUES (1, 7, '2024/5/1'), (2, 3, '2024/1/9'), (3, 9, '2023/12/31')");
            string sql = @"With TEMP as (SELECT REDNI_BROJ, ROW_NUMBER() OVER(ORDER BY DATUM) AS RowNumber FROM BLAGAJNICKI_DNEVNIK where DATUM BETWEEN    '2024.1.1 00:00:00 AM' and '2024.12.31 23:59:59 PM' )    UPDATE TEMP SET REDNI_BROJ = RowNumber ";
            // Updating through the CTE changes the two rows of the base table.
            Assert.Equal(2, DataManager.ExecuteNonQuery(veza, sql, false));
            Assert.Equal("1:2,2:1,3:9", string.Join(",", Upit("SELECT ID, REDNI_BROJ FROM BLAGAJNICKI_DNEVNIK ORDER BY ID").Rows.Cast<DataRow>().Select(r => r[0] + ":" + r[1])));
        }

        [Fact]
        public void BackupBazePiseSkriptu()
        {
            string datoteka = Path.Combine(Path.GetTempPath(), "AlmeNixTestBackup.bak");
            // File.Delete does nothing when the file is absent, and removing an earlier file stops
            // it from passing the asserts.
            File.Delete(datoteka);
            Izvrsi("BACKUP DATABASE [AlmeNixTestTSql] TO DISK = N'" + datoteka + "' WITH INIT");
            string skripta = File.ReadAllText(datoteka);
            // The backup is a readable script. The table name is expected in lower case, quoted
            // with a backtick or a double quote.
            Assert.Matches("CREATE TABLE [`\"]primka_kalkulacija", skripta);
            Assert.Contains("'Kalkulacija'", skripta);
        }
    }
}
