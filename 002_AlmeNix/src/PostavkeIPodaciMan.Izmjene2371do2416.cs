/*
 * Database upgrade steps for the app's data file. Each method runs a fixed batch of SQL statements
 * through DataManager against Konstante.connString. Most of them end by writing a new marker into
 * the PROGRAM row named VERZIJA. Several steps first add columns and then fill them from related
 * tables, so the ALTER statements must come before the UPDATEs that read or write the new columns.
 * Some updates, such as copying PDV and PNP from POREZNE_GRUPE into NORMATIVI, are repeated in
 * later steps. Two steps edit rows in memory through an SqlDataAdapter and save them back with a
 * single Update call.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Web.Util;
using System.Xml.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Data.SqlClient;
using Application = System.Windows.Forms.Application;

namespace AlmeNix
{
    public partial class PostavkeIPodaciMan
    {
        /// <summary>
        /// Adds the NEOPOREZIVO flag to tax groups and sets it from the group name. Adds the
        /// exemption flags to the receipt and offer line tables. Then pushes tax rates from groups
        /// to norms, and from norms to receipt lines. Finally marks receipt lines whose norm
        /// belongs to a NEOPOREZIVO group.
        /// </summary>
        public void izmjena2371()
        {
            // Every statement in this batch goes through ExecuteNonQuery with the same arguments.
            // How a failing ALTER, for example on a column that already exists, is handled is left
            // to DataManager.
            string naredba = "ALTER TABLE POREZNE_GRUPE ADD COLUMN NEOPOREZIVO YESNO";
            DataManager.ExecuteNonQuery(Konstante.connString, naredba, true);

            // Makes POREZNE_GRUPE.ID the primary key. Both join updates below match
            // POREZNE_GRUPE.ID against NORMATIVI.POREZNA_GRUPA_ID.
            naredba = "ALTER TABLE POREZNE_GRUPE  alter  ID integer PRIMARY KEY";
            DataManager.ExecuteNonQuery(Konstante.connString, naredba, true);

            naredba = "ALTER TABLE POREZNE_GRUPE  alter  IME Text(50)";
            DataManager.ExecuteNonQuery(Konstante.connString, naredba, true);

            // Clears the flag on every group first, so the following LIKE update is the only thing
            // that leaves a group TRUE. For example, a group whose IME starts with 'Boravi' ends
            // TRUE and any other ends FALSE. Swapping the two updates would reset every flag to
            // FALSE.
            string naredba2 = "UPDATE POREZNE_GRUPE SET NEOPOREZIVO = FALSE";
            DataManager.ExecuteNonQuery(Konstante.connString, naredba2, true);

            naredba2 = "UPDATE POREZNE_GRUPE SET NEOPOREZIVO = TRUE WHERE IME LIKE 'Boravi%'";
            DataManager.ExecuteNonQuery(Konstante.connString, naredba2, true);

            naredba = "ALTER TABLE RACUN_POSTAVKA_NORMATIVI  ADD COLUMN OSLOBODJENO_PDV YESNO";
            DataManager.ExecuteNonQuery(Konstante.connString, naredba, true);

            naredba = "ALTER TABLE NARUDZBE_POSTAVKA_NORMATIVI  ADD COLUMN OSLOBODJENO_PDV YESNO";
            DataManager.ExecuteNonQuery(Konstante.connString, naredba, true);

            naredba = "ALTER TABLE RACUN_POSTAVKA_NORMATIVI  ADD COLUMN NEOPOREZIVO YESNO";
            DataManager.ExecuteNonQuery(Konstante.connString, naredba, true);

            naredba = "ALTER TABLE NARUDZBE_POSTAVKA_NORMATIVI  ADD COLUMN NEOPOREZIVO YESNO";
            DataManager.ExecuteNonQuery(Konstante.connString, naredba, true);

            naredba = "ALTER TABLE RACUN_POSTAVKA_MATERIJALI  ADD NEOPOREZIVO YESNO";
            DataManager.ExecuteNonQuery(Konstante.connString, naredba, true);

            naredba = "ALTER TABLE RACUN_POSTAVKA_RADOVI ADD COLUMN NEOPOREZIVO YESNO";
            DataManager.ExecuteNonQuery(Konstante.connString, naredba, true);

            naredba = "ALTER TABLE PONUDA_POSTAVKA_MATERIJALI  ADD OSLOBODJENO_PDV YESNO";
            DataManager.ExecuteNonQuery(Konstante.connString, naredba, true);

            naredba = "ALTER TABLE PONUDA_POSTAVKA_RADOVI ADD COLUMN  OSLOBODJENO_PDV YESNO";
            DataManager.ExecuteNonQuery(Konstante.connString, naredba, true);

            // Copies PDV from each norm's tax group, then PNP in the next statement. Norms whose
            // POREZNA_GRUPA_ID matches no group keep their old values, because the inner join
            // skips them.
            naredba2 = "UPDATE NORMATIVI  inner join POREZNE_GRUPE ON  POREZNE_GRUPE.ID = NORMATIVI.POREZNA_GRUPA_ID SET NORMATIVI.PDV = POREZNE_GRUPE.PDV";
            DataManager.ExecuteNonQuery(Konstante.connString, naredba2, true);

            naredba2 = "UPDATE NORMATIVI  inner join POREZNE_GRUPE ON  POREZNE_GRUPE.ID = NORMATIVI.POREZNA_GRUPA_ID SET NORMATIVI.PNP = POREZNE_GRUPE.PNP";
            DataManager.ExecuteNonQuery(Konstante.connString, naredba2, true);

            // Must run after the two NORMATIVI updates above, because the receipt lines read the
            // rates the norms have just received.
            naredba2 = "UPDATE RACUN_POSTAVKA_NORMATIVI INNER JOIN NORMATIVI ON RACUN_POSTAVKA_NORMATIVI.NORMATIV_ID = NORMATIVI.ID SET RACUN_POSTAVKA_NORMATIVI.STOPA_PDV = NORMATIVI.PDV";
            DataManager.ExecuteNonQuery(Konstante.connString, naredba2, true);

            naredba2 = "UPDATE RACUN_POSTAVKA_NORMATIVI INNER JOIN NORMATIVI ON RACUN_POSTAVKA_NORMATIVI.NORMATIV_ID = NORMATIVI.ID SET RACUN_POSTAVKA_NORMATIVI.STOPA_PNP = NORMATIVI.PNP";
            DataManager.ExecuteNonQuery(Konstante.connString, naredba2, true);

            // Collects the IDs of untaxable groups to build an IN list for the receipt-line
            // update.
            string naredba3 = "SELECT ID FROM POREZNE_GRUPE WHERE NEOPOREZIVO = TRUE  ";
            System.Data.DataTable table3 = DataManager.ExecuteQuery(Konstante.connString, naredba3, "neop");

            // With no untaxable groups the block is skipped. Without this guard, Remove(0, 1)
            // would throw on an empty string and the SQL would end in an empty "IN ()".
            if (table3 != null && table3.Rows != null && table3.Rows.Count > 0)
            {
                string txt = "";
                for (int i = 0; i < table3.Rows.Count; i++)
                {
                    // Each ID is prefixed with a comma and the leading one is cut afterwards. For
                    // example, IDs 3 and 7 give ",3,7", which becomes "3,7".
                    txt += "," + table3.Rows[i][0].ToString();
                }
                txt = txt.Remove(0, 1);
                naredba2 = "UPDATE RACUN_POSTAVKA_NORMATIVI INNER JOIN NORMATIVI ON RACUN_POSTAVKA_NORMATIVI.NORMATIV_ID = NORMATIVI.ID SET RACUN_POSTAVKA_NORMATIVI.NEOPOREZIVO = TRUE WHERE NORMATIVI.POREZNA_GRUPA_ID IN (" + txt + ")";
                DataManager.ExecuteNonQuery(Konstante.connString, naredba2, true);
            }

            string naredba4 = "update PROGRAM set PODATAK = '2.3.7.1' WHERE NAZIV = 'VERZIJA'";
            DataManager.ExecuteNonQuery(Konstante.connString, naredba4, true);
        }

        /// <summary>
        /// Changes the detail ID column to 36-character text and writes the version marker. It then
        /// tries to add REDNI_BROJ. Only when that ALTER does not report failure does it renumber
        /// every detail row within its calculation and give each row a new Guid as its ID.
        /// </summary>
        public void izmjena2372()
        {
            string naredba = "ALTER TABLE primka_kalkulacije_detalji  alter  ID TEXT(36)";
            DataManager.ExecuteNonQuery(Konstante.connString, naredba, true);

            string naredba4 = "update PROGRAM set PODATAK = '2.3.7.2' WHERE NAZIV = 'VERZIJA'";
            DataManager.ExecuteNonQuery(Konstante.connString, naredba4, true);
            naredba = "ALTER TABLE primka_kalkulacije_detalji   ADD COLUMN   REDNI_BROJ Double";
            // A result of int.MinValue is taken to mean the column could not be added. As the
            // existing comment says, the numbering is then treated as already done and the rows
            // are left untouched.
            if (DataManager.ExecuteNonQueryBezPoruke(Konstante.connString, naredba) == int.MinValue)
            {
                //to znaci da su redni brojevi vec napunjeni
            }
            else
            {
                DataSet dataSet5 = new DataSet();
                SqlDataAdapter adapter5;

                // Sorting by ID_KALKULACIJE groups each calculation's rows together. The loop
                // below depends on this to restart the numbering whenever the calculation changes.
                string naredba2 = "select * FROM primka_kalkulacije_detalji   ORDER BY ID_KALKULACIJE";

                try
                {
                    SqlConnection sqlConnection = new SqlConnection(Konstante.connString);

                    adapter5 = new SqlDataAdapter(naredba2, sqlConnection);

                    // The command builder generates the UPDATE statements that adapter5.Update
                    // uses to write the changed rows back.
                    SqlCommandBuilder cb = new SqlCommandBuilder(adapter5);

                    // AddWithKey loads the table's primary key into the DataTable. The command
                    // builder needs that key to build UPDATE statements. Those statements locate
                    // each row by its original key value, so replacing ID below still updates the
                    // right row.
                    adapter5.MissingSchemaAction = MissingSchemaAction.AddWithKey;

                    // The in-memory table is named after the class's tableName field. Every later
                    // lookup in dataSet5 uses that same name.
                    adapter5.Fill(dataSet5, tableName);

                    DataRow myRow;
                    // The value -1 is only a starting point. When any rows exist, it is replaced
                    // by the first row's calculation ID, so numbering begins at 1 without a reset.
                    Int64 trenutni_id_kalkulacije = -1;

                    if (dataSet5.Tables[tableName].Rows.Count > 0)
                    {
                        // The value is converted through its text form. A NULL ID_KALKULACIJE
                        // gives an empty string, which Convert.ToInt64 rejects. Control then jumps
                        // to the catch and nothing is saved.
                        trenutni_id_kalkulacije = Convert.ToInt64(dataSet5.Tables[tableName].Rows[0]["ID_KALKULACIJE"].ToString());
                    }

                    int redni = 1;

                    for (int i = 0; i < dataSet5.Tables[tableName].Rows.Count; i++)
                    {
                        myRow = dataSet5.Tables[tableName].Rows[i];

                        // A new calculation ID restarts the count. For example, rows with
                        // calculation IDs 5, 5 and 8 get REDNI_BROJ 1, 2 and 1.
                        if (trenutni_id_kalkulacije != Convert.ToInt64(myRow["ID_KALKULACIJE"].ToString()))
                        {
                            trenutni_id_kalkulacije = Convert.ToInt64(myRow["ID_KALKULACIJE"].ToString());
                            redni = 1;
                        }

                        myRow["REDNI_BROJ"] = redni++;
                        // Each row receives a fresh Guid. This matches the TEXT(36) type set at
                        // the start of the method.
                        myRow["ID"] = Guid.NewGuid();
                    }
                    // All changed rows are written in one call. An exception anywhere earlier in
                    // the try means no row is saved.
                    adapter5.Update(dataSet5, tableName);

                }
                catch (Exception err)
                {
                    // Errors are only shown as a warning, and the method still returns normally.
                    // The version marker was already written before this block.
                    Konstante.porukaUpozorenjaVelika("Dodavanja ID polja u primka_kalkulacije_detalji, greška: " + err.Message, false, false, "",false);
                }
            }
        }

        /// <summary>
        /// Adds two PROGRAM settings and deletes the 'SkladisteId' row from the table named by
        /// tableName. It then adds the dependent-cost columns to the calculation tables and seeds
        /// them from the existing purchase prices. This step writes no version marker.
        /// </summary>
        public void izmjena2374()
        {
            string naredba_prvi = "INSERT INTO PROGRAM (NAZIV, PODATAK) VALUES ('DEFAULT_SKLADISTE', '1')";
            string naredba_drugi = "INSERT INTO PROGRAM (NAZIV, PODATAK) VALUES ('CUSTOMER_ID', '999')";
            // These inserts go through ExecuteNonQueryBezPoruke, unlike the delete below, which
            // uses ExecuteNonQuery.
            DataManager.ExecuteNonQueryBezPoruke(Konstante.connString, naredba_prvi);
            DataManager.ExecuteNonQueryBezPoruke(Konstante.connString, naredba_drugi);

            string naredba2 = "delete from " + tableName + " where NAZIV = 'SkladisteId'";
            DataManager.ExecuteNonQuery(Konstante.connString, naredba2, true);

            // Exceptions from the column additions and the seeding update are caught and ignored,
            // so the method finishes either way.
            try
            {
                string naredba = "ALTER TABLE PRIMKA_KALKULACIJE_DETALJI  ADD COLUMN  ZAVISNI_TROSKOVI Double " + ",  NABAVNA_JEDINICNO_BEZ_ZAVISNIH  Double" + ",  NABAVNA_UKUPNO_BEZ_ZAVISNIH  Double ";
                DataManager.ExecuteNonQueryBezPoruke(Konstante.connString, naredba);

                naredba = "ALTER TABLE PRIMKA_KALKULACIJA ADD COLUMN  TECAJ  Double" + ",  ZAVISNI_OSTALO  Double" + ",  VALUTA_TECAJA Text(10) Default ''" + ",  U_SKLADISTE  integer" + ",  SA_SKLADISTA  integer" + ",  SYNC_WITH_SERVER  YESNO ";
                DataManager.ExecuteNonQueryBezPoruke(Konstante.connString, naredba);

                // Only rows whose ZAVISNI_TROSKOVI is still NULL are seeded, so rows that already
                // have a value keep it. For example, a row with NABAVNA_JEDINICNO 10 gets
                // ZAVISNI_TROSKOVI 0 and NABAVNA_JEDINICNO_BEZ_ZAVISNIH 10.
                string naredba3 = "update PRIMKA_KALKULACIJE_DETALJI SET ZAVISNI_TROSKOVI = 0" +
                       ", NABAVNA_JEDINICNO_BEZ_ZAVISNIH = NABAVNA_JEDINICNO"
                       + ", NABAVNA_UKUPNO_BEZ_ZAVISNIH = NABAVNA_UKUPNO WHERE ZAVISNI_TROSKOVI IS NULL";
                DataManager.ExecuteNonQueryBezPoruke(Konstante.connString, naredba3);

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Backfills the print date of hospitality receipts with the receipt date. This applies
        /// wherever the print date is missing or earlier than the fixed cutoff written in the
        /// statement.
        /// </summary>
        public void izmjena2375()
        {
            string naredba = "update RACUN_UGOSTITELJSTVO SET DATUM_ISPISA = DATUM where DATUM_ISPISA IS NULL OR DATUM_ISPISA < #1/1/2002#";
            DataManager.ExecuteNonQuery(Konstante.connString, naredba, true);

            string naredba2 = "update PROGRAM set PODATAK = '2.3.7.5' WHERE NAZIV = 'VERZIJA'";
            DataManager.ExecuteNonQuery(Konstante.connString, naredba2, true);
        }

        /// <summary>
        /// Adds print dates to receipts and offers. Only receipts get backfilled dates. It then
        /// adds a return-fee column POV_NAK to the material lines, fills the VAT rates and fees
        /// from the material and work catalogs, and adds the remaining exemption flags.
        /// </summary>
        public void izmjena2376()
        {
            string naredba = "ALTER TABLE RACUN ADD COLUMN DATUM_ISPISA DATETIME";
            DataManager.ExecuteNonQuery(Konstante.connString, naredba, true);

            naredba = "ALTER TABLE PONUDA ADD COLUMN DATUM_ISPISA DATETIME";
            DataManager.ExecuteNonQuery(Konstante.connString, naredba, true);

            // Uses the same rule as the hospitality backfill. The PONUDA column added just above
            // is left NULL.
            naredba = "update RACUN  SET DATUM_ISPISA = DATUM where DATUM_ISPISA IS NULL OR DATUM_ISPISA < #1/1/2002#";
            DataManager.ExecuteNonQuery(Konstante.connString, naredba, true);

            // POV_NAK is added to both line tables before the updates below fill it. Running those
            // updates first would fail on the missing column.
            naredba = "ALTER TABLE RACUN_POSTAVKA_MATERIJALI  ADD POV_NAK Double";
            DataManager.ExecuteNonQuery(Konstante.connString, naredba, true);

            naredba = "ALTER TABLE PONUDA_POSTAVKA_MATERIJALI  ADD POV_NAK Double";
            DataManager.ExecuteNonQuery(Konstante.connString, naredba, true);


            string naredba2 = "UPDATE RACUN_POSTAVKA_MATERIJALI INNER JOIN MATERIJALI ON RACUN_POSTAVKA_MATERIJALI.MATERIJALI_ID = MATERIJALI.MATERIJALID SET RACUN_POSTAVKA_MATERIJALI.STOPA_PDV = MATERIJALI.StupanjPDV";
            DataManager.ExecuteNonQuery(Konstante.connString, naredba2, true);

            // The fee is stored as a negative amount: -1 × POVRATNANAKNADA × KOLICINA. For
            // example, a fee of 0.5 on 4 units stores -2. Lines whose MATERIJALI_ID matches no
            // material are left as they are.
            naredba2 = "UPDATE RACUN_POSTAVKA_MATERIJALI INNER JOIN MATERIJALI ON RACUN_POSTAVKA_MATERIJALI.MATERIJALI_ID = MATERIJALI.MATERIJALID SET RACUN_POSTAVKA_MATERIJALI.POV_NAK = -1*MATERIJALI.POVRATNANAKNADA*RACUN_POSTAVKA_MATERIJALI.KOLICINA";
            DataManager.ExecuteNonQuery(Konstante.connString, naredba2, true);

            naredba2 = "UPDATE RACUN_POSTAVKA_RADOVI INNER JOIN RADOVI ON RACUN_POSTAVKA_RADOVI.RADOVI_ID = RADOVI.RADOVIID SET RACUN_POSTAVKA_RADOVI.STOPA_PDV = RADOVI.StupanjPDV";
            DataManager.ExecuteNonQuery(Konstante.connString, naredba2, true);

            naredba2 = "UPDATE PONUDA_POSTAVKA_MATERIJALI INNER JOIN MATERIJALI ON PONUDA_POSTAVKA_MATERIJALI.MATERIJALI_ID = MATERIJALI.MATERIJALID SET PONUDA_POSTAVKA_MATERIJALI.STOPA_PDV = MATERIJALI.StupanjPDV";
            DataManager.ExecuteNonQuery(Konstante.connString, naredba2, true);

            naredba2 = "UPDATE PONUDA_POSTAVKA_MATERIJALI INNER JOIN MATERIJALI ON PONUDA_POSTAVKA_MATERIJALI.MATERIJALI_ID = MATERIJALI.MATERIJALID SET PONUDA_POSTAVKA_MATERIJALI.POV_NAK = -1*MATERIJALI.POVRATNANAKNADA*PONUDA_POSTAVKA_MATERIJALI.KOLICINA";
            DataManager.ExecuteNonQuery(Konstante.connString, naredba2, true);

            naredba2 = "UPDATE PONUDA_POSTAVKA_RADOVI INNER JOIN RADOVI ON PONUDA_POSTAVKA_RADOVI.RADOVI_ID = RADOVI.RADOVIID SET PONUDA_POSTAVKA_RADOVI.STOPA_PDV = RADOVI.StupanjPDV";
            DataManager.ExecuteNonQuery(Konstante.connString, naredba2, true);


            naredba = "ALTER TABLE PONUDA_POSTAVKA_MATERIJALI  ADD NEOPOREZIVO YESNO";
            DataManager.ExecuteNonQuery(Konstante.connString, naredba, true);

            naredba = "ALTER TABLE RACUN_POSTAVKA_MATERIJALI  ADD OSLOBODJENO_PDV YESNO";
            DataManager.ExecuteNonQuery(Konstante.connString, naredba, true);

            naredba = "ALTER TABLE RACUN_POSTAVKA_RADOVI ADD COLUMN  OSLOBODJENO_PDV YESNO";
            DataManager.ExecuteNonQuery(Konstante.connString, naredba, true);

            string naredba3 = "update PROGRAM set PODATAK = '2.3.7.6' WHERE NAZIV = 'VERZIJA'";
            DataManager.ExecuteNonQuery(Konstante.connString, naredba3, true);
        }
        /// <summary>
        /// Repeats the copy of PDV and PNP from each tax group into its norms, then writes the
        /// version marker.
        /// </summary>
        private void izmjena2383()
        {
            string naredba = "UPDATE NORMATIVI INNER JOIN POREZNE_GRUPE ON NORMATIVI.POREZNA_GRUPA_ID = POREZNE_GRUPE.ID SET NORMATIVI.PDV = POREZNE_GRUPE.PDV";
            DataManager.ExecuteNonQuery(Konstante.connString, naredba, true);

            naredba = "UPDATE NORMATIVI INNER JOIN POREZNE_GRUPE ON NORMATIVI.POREZNA_GRUPA_ID = POREZNE_GRUPE.ID SET NORMATIVI.PNP = POREZNE_GRUPE.PNP";
            DataManager.ExecuteNonQuery(Konstante.connString, naredba, true);

            string naredba2 = "update PROGRAM set PODATAK = '2.3.8.3' WHERE NAZIV = 'VERZIJA'";
            DataManager.ExecuteNonQuery(Konstante.connString, naredba2, true);
        }
        /// <summary>
        /// Creates the BLAGAJNICKI_DNEVNIK table, whose text primary key has Guid length. It then
        /// repeats the PDV/PNP copy from tax groups to norms before writing the version marker.
        /// </summary>
        private void izmjena2385()
        {
            string naredba = "CREATE TABLE BLAGAJNICKI_DNEVNIK (ID TEXT(36)  PRIMARY KEY" +
                ", BLAGAJNA TEXT(10), ZAPOSLENI_ID INTEGER" +
                ",  DATUM DATETIME" +
                ", ISPRAVA TEXT(50)" +
                ", KONTO INTEGER" +
                ", REDNI_BROJ INTEGER" +
                ", OPIS TEXT(200)" +
                ", PRIMICI DOUBLE" +
                ", IZDACI DOUBLE" +
                ", SYNC_WITH_SERVER YESNO)";

            DataManager.ExecuteNonQuery(Konstante.connString, naredba, true);

            naredba = "UPDATE NORMATIVI INNER JOIN POREZNE_GRUPE ON NORMATIVI.POREZNA_GRUPA_ID = POREZNE_GRUPE.ID SET NORMATIVI.PDV = POREZNE_GRUPE.PDV";
            DataManager.ExecuteNonQuery(Konstante.connString, naredba, true);

            naredba = "UPDATE NORMATIVI INNER JOIN POREZNE_GRUPE ON NORMATIVI.POREZNA_GRUPA_ID = POREZNE_GRUPE.ID SET NORMATIVI.PNP = POREZNE_GRUPE.PNP";
            DataManager.ExecuteNonQuery(Konstante.connString, naredba, true);

            string naredba2 = "update PROGRAM set PODATAK = '2.3.8.5' WHERE NAZIV = 'VERZIJA'";
            DataManager.ExecuteNonQuery(Konstante.connString, naredba2, true);
        }

        /// <summary>
        /// Passes two setting names with their default values to unosPodatka, then writes the
        /// version marker.
        /// </summary>
        private void izmjena2388()
        {
            unosPodatka("MAX_KOLICINA_ZA_DODAVANJE_RACUN", "9");
            unosPodatka("DEFAULT_BEZ_UNOSA_KOLICINE", "false");

            string naredba2 = "update PROGRAM set PODATAK = '2.3.8.8' WHERE NAZIV = 'VERZIJA'";
            DataManager.ExecuteNonQuery(Konstante.connString, naredba2, true);
        }

        /// <summary>
        /// Passes the decimal limit and three order-printing settings, with their default values,
        /// to unosPodatka before writing the version marker.
        /// </summary>
        private void izmjena2389()
        {
            unosPodatka("MAX_BROJ_DECIMALA_KOD_UNOSA_KOLICINE_NA_RACUNU", "2");

            unosPodatka("ISPIS_NARUDZBE_SANK", "true");
            unosPodatka("ISPIS_NARUDZBE_KUHINJA", "true");
            unosPodatka("ISPIS_NARUDZBE_NAZIV_STOLA_BEZ_ISPISA_STOLA", "STOL-BEZ-ISPISA-STOLA");


            string naredba2 = "update PROGRAM set PODATAK = '2.3.8.9' WHERE NAZIV = 'VERZIJA'";
            DataManager.ExecuteNonQuery(Konstante.connString, naredba2, true);
        }

        /// <summary>
        /// Creates the SMJENE table, which is keyed by a 36-character text ID, then writes the
        /// version marker.
        /// </summary>
        public void izmjene2391()
        {
            string naredba = "CREATE TABLE SMJENE (ID TEXT(36) PRIMARY KEY" +
                ", DATUM_POCETAK DATETIME" +
                ", DATUM_KRAJ DATETIME" +
                ", ZAKLJUCENA YESNO" +
                ", REDNI_BROJ INTEGER" +
                ", NAZIV TEXT(50)" +
                ", ZAKLJUCIO_ZAP_ID INTEGER" +
                ", DODATNO TEXT(50))";

            DataManager.ExecuteNonQuery(Konstante.connString, naredba, true);

            string naredba2 = "update PROGRAM set PODATAK = '2.3.9.1' WHERE NAZIV = 'VERZIJA'";
            DataManager.ExecuteNonQuery(Konstante.connString, naredba2, true);
        }

        /// <summary>
        /// Creates the vehicle table, the vehicle type list and a table linking vehicles to
        /// documents. It seeds the type list with IDs 1 to 9 and adds one PROGRAM row directly.
        /// Four more settings go through unosPodatka.
        /// </summary>
        public void izmjene2395()
        {
            // VRSTA is an INTEGER, the same type as VRSTA_VOZILA.ID. VOZILO_ID in DOKUMENTI_VOZILA
            // is TEXT(36), matching ID here.
            string naredba = @"CREATE TABLE VOZILA (ID TEXT(36) PRIMARY KEY, CREATION_DATE DATETIME, LAST_UPDATE DATETIME
, MARKA TEXT (50),  MODEL TEXT (50), VRSTA INTEGER, BOJA TEXT (30), AKTIVNO YESNO, TRENUTNI_KM DOUBLE 
,  BROJ_SASIJE TEXT (100), REGISTRACIJA TEXT (50), NAPOMENA TEXT (250)
, VLASNIK INTEGER, KORISNIK INTEGER)";

            DataManager.ExecuteNonQuery(Konstante.connString, naredba, true);

            naredba = @"CREATE TABLE VRSTA_VOZILA (ID INTEGER PRIMARY KEY, NAZIV TEXT (250))";

            DataManager.ExecuteNonQuery(Konstante.connString, naredba, true);

            naredba = @"INSERT INTO VRSTA_VOZILA (ID, NAZIV) VALUES (1, 'Osobni')";
            DataManager.ExecuteNonQuery(Konstante.connString, naredba, true);

            naredba = @"INSERT INTO VRSTA_VOZILA (ID, NAZIV) VALUES (2, 'Teretni')";
            DataManager.ExecuteNonQuery(Konstante.connString, naredba, true);

            naredba = @"INSERT INTO VRSTA_VOZILA (ID, NAZIV) VALUES (3, 'Tegljač')";
            DataManager.ExecuteNonQuery(Konstante.connString, naredba, true);

            naredba = @"INSERT INTO VRSTA_VOZILA (ID, NAZIV) VALUES (4, 'Prikolica')";
            DataManager.ExecuteNonQuery(Konstante.connString, naredba, true);

            naredba = @"INSERT INTO VRSTA_VOZILA (ID, NAZIV) VALUES (5, 'Poluprikolica')";
            DataManager.ExecuteNonQuery(Konstante.connString, naredba, true);

            naredba = @"INSERT INTO VRSTA_VOZILA (ID, NAZIV) VALUES (6, 'Autobus')";
            DataManager.ExecuteNonQuery(Konstante.connString, naredba, true);

            naredba = @"INSERT INTO VRSTA_VOZILA (ID, NAZIV) VALUES (7, 'Motocikl')";
            DataManager.ExecuteNonQuery(Konstante.connString, naredba, true);

            naredba = @"INSERT INTO VRSTA_VOZILA (ID, NAZIV) VALUES (8, 'Moped')";
            DataManager.ExecuteNonQuery(Konstante.connString, naredba, true);

            naredba = @"INSERT INTO VRSTA_VOZILA (ID, NAZIV) VALUES (9, 'Lake prikolice')";
            DataManager.ExecuteNonQuery(Konstante.connString, naredba, true);

            naredba = "CREATE TABLE DOKUMENTI_VOZILA (VOZILO_ID TEXT(36), RACUN_ID INTEGER, PONUDA_ID INTEGER, NALOG_ID INTEGER)";
            DataManager.ExecuteNonQuery(Konstante.connString, naredba, true);

            // AUTO_SERVIS is inserted with a plain INSERT, whereas the settings below are passed
            // to unosPodatka.
            naredba = "INSERT INTO PROGRAM (NAZIV, PODATAK) VALUES ('AUTO_SERVIS', 'false')";
            DataManager.ExecuteNonQuery(Konstante.connString, naredba, true);

            unosPodatka("VODI_ZAPISNIKE_O_PROMJENI_CIJENA", "true");
            unosPodatka("DOZVOLI_KONOBARU_ISPIS_PONUDE", "true");
            unosPodatka("UNOS_NARUDZBE_BEZ_SIFRE_KONOBARA", "false");
            unosPodatka("REDNI_BROJ_PRVOG_RACUNA", "-1");


            string naredba2 = "update PROGRAM set PODATAK = '2.3.9.5' WHERE NAZIV = 'VERZIJA'";
            DataManager.ExecuteNonQuery(Konstante.connString, naredba2, true);
        }

        /// <summary>
        /// Adds RAD_ID to GUMB_MATERIJAL and two PROGRAM settings. It then reruns the receipt-line
        /// VAT and return-fee updates from the earlier material/work step, and writes the version
        /// marker.
        /// </summary>
        public void izmjene2396()
        {
            string naredba = @"ALTER TABLE GUMB_MATERIJAL ADD COLUMN RAD_ID TEXT (40)";
            DataManager.ExecuteNonQuery(Konstante.connString, naredba, true);


            // The empty-line count is passed to unosPodatka, while the mail server row below is
            // inserted directly into PROGRAM.
            unosPodatka("BROJ_PRAZNIH_REDAKA_ISPOD_SVAKE_STAVKE_NARUDZBE", "0");
           
            naredba = @"INSERT INTO PROGRAM (NAZIV, PODATAK) VALUES ('SMTP_SERVER', 'mail.t-com.hr')";
            DataManager.ExecuteNonQuery(Konstante.connString, naredba, true);

            string naredba2;
            naredba2 = "UPDATE RACUN_POSTAVKA_MATERIJALI INNER JOIN MATERIJALI ON RACUN_POSTAVKA_MATERIJALI.MATERIJALI_ID = MATERIJALI.MATERIJALID SET RACUN_POSTAVKA_MATERIJALI.STOPA_PDV = MATERIJALI.StupanjPDV";
            DataManager.ExecuteNonQuery(Konstante.connString, naredba2, true);

            naredba2 = "UPDATE RACUN_POSTAVKA_MATERIJALI INNER JOIN MATERIJALI ON RACUN_POSTAVKA_MATERIJALI.MATERIJALI_ID = MATERIJALI.MATERIJALID SET RACUN_POSTAVKA_MATERIJALI.POV_NAK = -1*MATERIJALI.POVRATNANAKNADA*RACUN_POSTAVKA_MATERIJALI.KOLICINA";
            DataManager.ExecuteNonQuery(Konstante.connString, naredba2, true);

            naredba2 = "UPDATE RACUN_POSTAVKA_RADOVI INNER JOIN RADOVI ON RACUN_POSTAVKA_RADOVI.RADOVI_ID = RADOVI.RADOVIID SET RACUN_POSTAVKA_RADOVI.STOPA_PDV = RADOVI.StupanjPDV";
            DataManager.ExecuteNonQuery(Konstante.connString, naredba2, true);

            string naredba3 = "update PROGRAM set PODATAK = '2.3.9.6' WHERE NAZIV = 'VERZIJA'";
            DataManager.ExecuteNonQuery(Konstante.connString, naredba3, true);
        }

        /// <summary>
        /// Adds NEOPOREZIVO to offer work lines and reruns the offer-line VAT and return-fee
        /// updates. It creates the offer-to-receipt link table, tags every existing offer as
        /// 'PONUDA', and zeroes extreme negative purchase prices.
        /// </summary>
        public void izmjene2397()
        {
            string naredba = @"ALTER TABLE PONUDA_POSTAVKA_RADOVI ADD COLUMN NEOPOREZIVO YESNO";
            DataManager.ExecuteNonQuery(Konstante.connString, naredba, true);

            string naredba2 = "UPDATE PONUDA_POSTAVKA_MATERIJALI INNER JOIN MATERIJALI ON PONUDA_POSTAVKA_MATERIJALI.MATERIJALI_ID = MATERIJALI.MATERIJALID SET PONUDA_POSTAVKA_MATERIJALI.STOPA_PDV = MATERIJALI.StupanjPDV";
            DataManager.ExecuteNonQuery(Konstante.connString, naredba2, true);

            naredba2 = "UPDATE PONUDA_POSTAVKA_MATERIJALI INNER JOIN MATERIJALI ON PONUDA_POSTAVKA_MATERIJALI.MATERIJALI_ID = MATERIJALI.MATERIJALID SET PONUDA_POSTAVKA_MATERIJALI.POV_NAK = -1*MATERIJALI.POVRATNANAKNADA*PONUDA_POSTAVKA_MATERIJALI.KOLICINA";
            DataManager.ExecuteNonQuery(Konstante.connString, naredba2, true);

            naredba2 = "UPDATE PONUDA_POSTAVKA_RADOVI INNER JOIN RADOVI ON PONUDA_POSTAVKA_RADOVI.RADOVI_ID = RADOVI.RADOVIID SET PONUDA_POSTAVKA_RADOVI.STOPA_PDV = RADOVI.StupanjPDV";
            DataManager.ExecuteNonQuery(Konstante.connString, naredba2, true);

            naredba = "CREATE TABLE PONUDA_RACUN (RACUN_ID INTEGER, PONUDA_ID INTEGER)";
            DataManager.ExecuteNonQuery(Konstante.connString, naredba, true);

            naredba = "ALTER TABLE PONUDA ADD COLUMN VRSTA_DOKUMENTA TEXT (50)";
            DataManager.ExecuteNonQuery(Konstante.connString, naredba, true);

            // This update has no WHERE clause, so every existing offer row gets the 'PONUDA'
            // document type.
            naredba = "UPDATE PONUDA  SET VRSTA_DOKUMENTA = 'PONUDA'";
            DataManager.ExecuteNonQuery(Konstante.connString, naredba, true);

            // Both the unit and the total purchase price are reset to 0, but only on rows whose
            // unit price is at or below -999999999.
            naredba = "update primka_kalkulacije_detalji set nabavna_jedinicno = 0, nabavna_ukupno = 0 where nabavna_jedinicno <=  -999999999";
            DataManager.ExecuteNonQuery(Konstante.connString, naredba, true);

            string naredba3 = "update PROGRAM set PODATAK = '2.3.9.7' WHERE NAZIV = 'VERZIJA'";
            DataManager.ExecuteNonQuery(Konstante.connString, naredba3, true);
        }

        /// <summary>
        /// Outside hospitality mode, one setting is passed to unosPodatka first. Then one
        /// NACIN_PLACANJA_RACUNA row is built for each existing receipt, carrying the receipt's ID,
        /// payment method and total. A progress window is shown during the loop, and all new rows
        /// are saved in one Update.
        /// </summary>
        public void izmjene2404()
        {
			if (!PodaciOTvrtci.ugostiteljstvo) unosPodatka("VISE_KONOBARA_U_SMJENI", "false");

			// ISPUNI KOLONU NacinPlacanjaRacuna za sve stare racune

			string naredba = "SELECT ID, NACIN_PLACANJA, UKUPNO FROM RACUN";
			// In hospitality mode the suffix turns the source table into RACUN_UGOSTITELJSTVO. The
			// column list stays the same.
			if (PodaciOTvrtci.ugostiteljstvo) {
				naredba += "_UGOSTITELJSTVO";
			}
			// The columns are read by position below: 0 is ID, 1 is NACIN_PLACANJA and 2 is
			// UKUPNO. If no table comes back, the first use of table0 inside the try throws, and
			// the failure is shown as a warning.
			DataTable table0 = DataManager.ExecuteQuery(Konstante.connString, naredba, "RACUN");


			var nacinPlacanjaManager = new NacinPlacanjaRacunaManager();

			// OTVORI TABLICU NACIN PLACANJA RACUN SA ADAPTEROM

			DataSet dataSet = new DataSet();
			SqlDataAdapter adapter;

			naredba = "SELECT * FROM NACIN_PLACANJA_RACUNA";

			try
			{
				SqlConnection sqlConnection = new SqlConnection(Konstante.connString);

				adapter = new SqlDataAdapter(naredba, sqlConnection);

				SqlCommandBuilder cb = new SqlCommandBuilder(adapter);

				// With the key loaded, the command builder can generate the INSERT used for the
				// new rows.
				adapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;

				adapter.Fill(dataSet, "NACIN_PLACANJA_RACUNA");

                DataTable dt = dataSet.Tables["NACIN_PLACANJA_RACUNA"];

				FormPorukaCekanja poruka = new FormPorukaCekanja();
				// The progress bar's maximum is the receipt count with a step of 1. The loop below
				// advances it once per receipt.
				poruka.maksimalniPeriod(table0.Rows.Count);
				poruka.velicinaKoraka(1);
				poruka.Show();
				poruka.BringToFront();

				for (int i = 0; i < table0.Rows.Count; i++)
				{
					poruka.napraviKorak();

					DataRow novi = dt.NewRow();
					// Each payment row gets its own Guid key.
					novi["ID"] = Guid.NewGuid();
					// The ID and payment method are assigned as text. The DataRow converts them to
					// the column types, and a value that cannot be converted throws into the
					// catch.
					novi["RACUN_ID"] = table0.Rows[i][0].ToString();
					novi["NACIN_PLACANJA"] = table0.Rows[i][1].ToString();
					// UKUPNO is converted through its text form. A NULL total is kept as NULL
					// in IZNOS.
					novi["IZNOS"] = table0.Rows[i][2] == DBNull.Value ? (object)DBNull.Value : Convert.ToDouble(table0.Rows[i][2].ToString());

					dt.Rows.Add(novi);
				}

				poruka.Dispose();

				// All rows added in the loop are inserted at once. If anything in the try fails,
				// none of them are saved.
				adapter.Update(dataSet, "NACIN_PLACANJA_RACUNA");

			}
			catch (Exception err)
			{
				string greska = err.Message;
				Konstante.porukaUpozorenjaVelika("Punjenje NACIN_PLACANJA_RACUNA, greška: " + greska, false, false, "", false);
			}

			// The version marker is outside the try, so it is written even when filling the
			// payment table failed.
			string naredba2 = "update PROGRAM set PODATAK = '2.4.0.4' WHERE NAZIV = 'VERZIJA'";
			DataManager.ExecuteNonQuery(Konstante.connString, naredba2, true);
		}

		/// <summary>
		/// Writes only the version marker.
		/// </summary>
		public void izmjene2410()
		{
            string naredba2 = "update PROGRAM set PODATAK = '2.4.1.0' WHERE NAZIV = 'VERZIJA'";
			DataManager.ExecuteNonQuery(Konstante.connString, naredba2, true);

		}

		/// <summary>
		/// Passes the wholesale first-receipt number setting, with default -1, to unosPodatka, then
		/// writes the version marker.
		/// </summary>
		public void izmjene2413()
		{
			unosPodatka("REDNI_BROJ_PRVOG_RACUNA_VELEPRODAJA", "-1");

			string naredba2 = "update PROGRAM set PODATAK = '2.4.1.3' WHERE NAZIV = 'VERZIJA'";
			DataManager.ExecuteNonQuery(Konstante.connString, naredba2, true);
		}

		/// <summary>
		/// Passes the three order-printing settings for a third printer to unosPodatka. Two of them
		/// get empty default values. Then it writes the version marker.
		/// </summary>
		public void izmjene2414()
		{
            unosPodatka("NARUDZBE_OZNAKA_GRUPE_ZA_ISPIS_NA_3_PRINTER", "");
            unosPodatka("NARUDZBE_POS_PRINTER_ZA_POSEBNI_ISPIS_3_PRINTER", "");
            unosPodatka("NARUDZBE_OZNAKA_GRUPE_OZNAKA_HEADERA", "PIZZERIA");

            string naredba2 = "update PROGRAM set PODATAK = '2.4.1.4' WHERE NAZIV = 'VERZIJA'";
			DataManager.ExecuteNonQuery(Konstante.connString, naredba2, true);
		}

        /// <summary>
        /// Passes one hospitality setting to unosPodatka and adds the two exemption flags to
        /// PONUDA_POSTAVKE_NORMATIVI before writing the version marker.
        /// </summary>
        public void izmjene2416()
        {
            unosPodatka("UGOSTITELJSTVO_EVIDENTIRAJ_PONUDE", "false");

            string naredba2 = "ALTER TABLE PONUDA_POSTAVKE_NORMATIVI  ADD COLUMN OSLOBODJENO_PDV YESNO";
            DataManager.ExecuteNonQuery(Konstante.connString, naredba2, true);
            naredba2 = "ALTER TABLE PONUDA_POSTAVKE_NORMATIVI  ADD COLUMN NEOPOREZIVO YESNO";
            DataManager.ExecuteNonQuery(Konstante.connString, naredba2, true);

            string naredba4 = "update PROGRAM set PODATAK = '2.4.1.6' WHERE NAZIV = 'VERZIJA'";
            DataManager.ExecuteNonQuery(Konstante.connString, naredba4, true);
        }
    }


}
