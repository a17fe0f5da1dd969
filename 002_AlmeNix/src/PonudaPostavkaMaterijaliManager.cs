/*
 * Reads and writes the material lines of an offer in the PONUDA_POSTAVKA_MATERIJALI table through
 * DataManager, building every SQL statement by string concatenation. Reads come back either as
 * DataTables joined with the material and category tables, or as PonudaPostavkaMaterijal or
 * RacunPostavkaMaterijal arrays parsed row by row. Each insert, update and delete is followed by
 * PonudaManager.izracunajIUpisiIVratiNovuVrijednostPonude for the same offer, so the offer's
 * stored value follows its lines. New row IDs come from vratiSljedeciID as the current maximum
 * plus one.
 */
using System;
using System.Linq;
using System.Data;

namespace AlmeNix
{
    public class PonudaPostavkaMaterijaliManager
    {
        /// <summary>
        /// Used by the single-table queries. The join queries spell the table name out, so changing
        /// this field does not change them.
        /// </summary>
        public static string tableName = "PONUDA_POSTAVKA_MATERIJALI";

        /// <summary>
        /// True when at least one line of the offer has a nonzero tax rate. Rows with a NULL rate
        /// are not counted.
        /// </summary>
        public bool PostojePoreziNaStavkama(long ponudaID)
        {
            string query = "SELECT  count(STOPA_PDV) FROM " + tableName + " WHERE  PONUDA = " + ponudaID + " AND STOPA_PDV <> 0";
            return DataManager.SelectInt(query) > 0;
        }

        /// <summary>
        /// The joins are inner joins written in the WHERE clause, so a line whose material or
        /// category row is missing does not appear.
        /// </summary>
        public DataTable VratiPonudePostavkeMaterijala(long ponudaID)
        {
            string query = "SELECT RP.ID, RP.MATERIJALI_ID, M.Materijal, M.KategorijaID, K.Kategorija, M.JedinicaMjere, RP.CIJENA_POJEDINACNO, RP.KOLICINA, RP.CIJENA, RP.CIJENA_S_PDV, RP.POPUST, RP.CIJENA_UKUPNO " +
                           "FROM PONUDA_POSTAVKA_MATERIJALI AS RP, MATERIJALI AS M, KATEGORIJA_MATERIJALA AS K " +
                           "WHERE RP.MATERIJALI_ID=M.MaterijalID And M.KategorijaID=K.KategorijaID And RP.PONUDA=" + ponudaID;

            return DataManager.ExecuteQuery(Konstante.connString, query, tableName);
        }

        /// <summary>
        /// Turns each offer line into a RacunPostavkaMaterijal and adds the name, the unit and the
        /// Materijal object from one vratiMaterijalKaoObjekt call per row. The ID column is
        /// selected but not copied.
        /// </summary>
        public RacunPostavkaMaterijal[] VratiPonudaPostavkeMaterijalaKaoObjekteRacuna(long ponudaId)
        {
            string query = "SELECT " +
                            " ID, " +
                            " MATERIJALI_ID, " +
                            " CIJENA_POJEDINACNO, " +
                            " KOLICINA, " +
                            " CIJENA, " +
                            " CIJENA_S_PDV, " +
                            " POPUST, " +
                            " CIJENA_UKUPNO, " +
                            " STOPA_PDV, STOPA_2, POV_NAK, NEOPOREZIVO, OSLOBODJENO_PDV " +
                            " FROM PONUDA_POSTAVKA_MATERIJALI " +
                            " WHERE   PONUDA=" + ponudaId;
            DataTable dt = DataManager.ExecuteQuery(Konstante.connString, query, tableName);
            RacunPostavkaMaterijal[] lista = new RacunPostavkaMaterijal[dt.Rows.Count];
            RacunPostavkaMaterijal r;
            MaterijaliManager mm = new MaterijaliManager();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
				r = new RacunPostavkaMaterijal();
                r.MaterijalID = dt.Rows[i]["MATERIJALI_ID"].ToString();
                r.CijenaPojedinacno = Convert.ToDouble(dt.Rows[i]["CIJENA_POJEDINACNO"].ToString());
                r.Kolicina = Convert.ToDouble(dt.Rows[i]["KOLICINA"].ToString());
                r.CijenaUkupno = Convert.ToDouble(dt.Rows[i]["CIJENA"].ToString());
                r.CijenaSPDV = Convert.ToDouble(dt.Rows[i]["CIJENA_S_PDV"].ToString());
                r.Popust = Convert.ToDouble(dt.Rows[i]["POPUST"].ToString());
                r.CijenaUkupnoSPDViPopustom = Convert.ToDouble(dt.Rows[i]["CIJENA_UKUPNO"].ToString());
                r.stopaPDV = Convert.ToDouble(dt.Rows[i]["STOPA_PDV"].ToString());
                r.stopa2 = Convert.ToDouble(dt.Rows[i]["STOPA_2"].ToString());
                r.iznosPovratneNaknade = Convert.ToDouble(dt.Rows[i]["POV_NAK"].ToString());
                // Convert.ToBoolean of a string accepts only True or False text, so these columns
                // must arrive as booleans, not as 1 or 0 text.
                r.neoporezivo = Convert.ToBoolean(dt.Rows[i]["NEOPOREZIVO"].ToString());
                r.oslobodjenjePDV = Convert.ToBoolean(dt.Rows[i]["OSLOBODJENO_PDV"].ToString());
                Materijal mat = mm.vratiMaterijalKaoObjekt(r.MaterijalID, false);
                r.Naziv = mat.MaterijalOpis;
                r.JedinicaMjere = mat.JedinicaMjere;
                r.materijal = mat;
                // Set from the amount after loading: 0 gives false, anything else gives true.
                r.PovratnaNaknada = r.iznosPovratneNaknade == 0 ? false : true;
                lista[i] = r;
            }            
            return lista;
        }

        /// <summary>
        /// Same query and parsing as above, but into PonudaPostavkaMaterijal. It keeps the row ID
        /// and does no material lookup, and PonudaID stays -1 on the results.
        /// </summary>
        public PonudaPostavkaMaterijal[] VratiPonudaPostavkeMaterijala(long ponudaId)
        {
            string query = "SELECT " +
                            " ID, " +
                            " MATERIJALI_ID, " +
                            " CIJENA_POJEDINACNO, " +
                            " KOLICINA, " +
                            " CIJENA, " +
                            " CIJENA_S_PDV, " +
                            " POPUST, " +
                            " CIJENA_UKUPNO, " +
                            " STOPA_PDV, STOPA_2, POV_NAK, NEOPOREZIVO, OSLOBODJENO_PDV " +
                            " FROM PONUDA_POSTAVKA_MATERIJALI " +
                            " WHERE   PONUDA=" + ponudaId;
            DataTable dt = DataManager.ExecuteQuery(Konstante.connString, query, tableName);
            PonudaPostavkaMaterijal[] lista = new PonudaPostavkaMaterijal[dt.Rows.Count];
            PonudaPostavkaMaterijal r;
            MaterijaliManager mm = new MaterijaliManager();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                r = new PonudaPostavkaMaterijal();
                // Convert.ToInt32 throws OverflowException if a stored ID exceeds int.MaxValue.
                r.ID = Convert.ToInt32(dt.Rows[i]["ID"].ToString());
                r.MaterijalID = dt.Rows[i]["MATERIJALI_ID"].ToString();
                r.CijenaPojedinacno = Convert.ToDouble(dt.Rows[i]["CIJENA_POJEDINACNO"].ToString());
                r.Kolicina = Convert.ToDouble(dt.Rows[i]["KOLICINA"].ToString());
                r.CijenaUkupno = Convert.ToDouble(dt.Rows[i]["CIJENA"].ToString());
                r.CijenaSPDV = Convert.ToDouble(dt.Rows[i]["CIJENA_S_PDV"].ToString());
                r.Popust = Convert.ToDouble(dt.Rows[i]["POPUST"].ToString());
                r.CijenaUkupnoSPDViPopustom = Convert.ToDouble(dt.Rows[i]["CIJENA_UKUPNO"].ToString());
                r.stopaPDV = Convert.ToDouble(dt.Rows[i]["STOPA_PDV"].ToString());
                r.stopa2 = Convert.ToDouble(dt.Rows[i]["STOPA_2"].ToString());
                r.iznosPovratneNaknade = Convert.ToDouble(dt.Rows[i]["POV_NAK"].ToString());
                r.neoporezivo = Convert.ToBoolean(dt.Rows[i]["NEOPOREZIVO"].ToString());
                r.oslobodjenjePDV = Convert.ToBoolean(dt.Rows[i]["OSLOBODJENO_PDV"].ToString());
                r.PovratnaNaknada = r.iznosPovratneNaknade == 0 ? false : true;
                lista[i] = r;
            }
            return lista;
        }

        /// <summary>
        /// Returns one row per tax rate. SVEUKUPNO sums the lines' gross totals, and OSNOVICA sums
        /// each total divided by 1 plus rate/100. For a line of 125 at rate 25, OSNOVICA is 125 /
        /// 1.25 = 100. At rate 0 the base equals the total.
        /// </summary>
        public DataTable VratiPoreze(long ponudaId)
        {
            string query = "SELECT SUM(PONUDA_POSTAVKA_MATERIJALI.CIJENA_UKUPNO/(PONUDA_POSTAVKA_MATERIJALI.STOPA_PDV/100+1))  AS OSNOVICA, PONUDA_POSTAVKA_MATERIJALI.STOPA_PDV, SUM(PONUDA_POSTAVKA_MATERIJALI.CIJENA_UKUPNO)  AS SVEUKUPNO " +
                "FROM PONUDA_POSTAVKA_MATERIJALI " +
                "WHERE  PONUDA_POSTAVKA_MATERIJALI.PONUDA = " + ponudaId +
                " GROUP BY PONUDA_POSTAVKA_MATERIJALI.STOPA_PDV";
            return DataManager.ExecuteQuery(Konstante.connString, query, tableName);
        }

        /// <summary>
        /// Like VratiPonudePostavkeMaterijala, but it adds the material's StupanjPDV and
        /// PovratnaNaknada and sorts by category, so the lines of one category come out together.
        /// JedinicaMjere is selected twice.
        /// </summary>
        public DataTable VratiPonudaPostavkeMaterijalaZaIspis(long ponudaID)
        {
            string query = "SELECT RP.ID, RP.MATERIJALI_ID, M.Materijal, M.KategorijaID, K.Kategorija, M.JedinicaMjere, RP.CIJENA_POJEDINACNO, RP.KOLICINA, RP.CIJENA, RP.CIJENA_S_PDV, RP.POPUST, RP.CIJENA_UKUPNO, M.JedinicaMjere, M.StupanjPDV, M.PovratnaNaknada  " +
                           "FROM PONUDA_POSTAVKA_MATERIJALI AS RP, MATERIJALI AS M, KATEGORIJA_MATERIJALA AS K " +
                           "WHERE RP.MATERIJALI_ID=M.MaterijalID And M.KategorijaID=K.KategorijaID And RP.PONUDA=" + ponudaID + " ORDER BY M.KategorijaID";

            return DataManager.ExecuteQuery(Konstante.connString, query, tableName);
        }

        /// <summary>
        /// Selects all columns of the line with this row ID. The result has zero rows when none
        /// matches.
        /// </summary>
        public DataTable vratiPonudaPostavkuMaterijala(long ID)
        {
            string query = "select * from " + tableName + " where ID = " + ID;
            return DataManager.ExecuteQuery(Konstante.connString, query, tableName);
        }

        /// <summary>
        /// False both for a null table and for no matching row.
        /// </summary>
        public bool ponudaPostavkaMaterijalaJeVecUBazi(long ID)
        {
            DataTable dt = vratiPonudaPostavkuMaterijala(ID);
            if (dt == null || dt.Rows.Count == 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Writes a new line and then recalculates the offer value for datum. Numbers are formatted
        /// with the current culture and any comma is turned into a dot, so 12,5 under a
        /// decimal-comma culture goes into SQL as 12.5.
        /// </summary>
        public void unosPonudaPostavkeMaterijala(PonudaPostavkaMaterijal rpm, DateTime datum, bool koristiPostojeciIdKodIzmjeneUsluge = false)
        {
            string cijenaPojedinacno = rpm.CijenaPojedinacno.ToString().Replace(',', '.');
            string cijenaUkupno = rpm.CijenaUkupno.ToString().Replace(',', '.');
            string cijenaSPDV = rpm.CijenaSPDV.ToString().Replace(',', '.');
            string popust = rpm.Popust.ToString().Replace(',', '.');
            string cijenaUkupnoSPDViPopustom = rpm.CijenaUkupnoSPDViPopustom.ToString().Replace(',', '.');
            string kolicina = rpm.Kolicina.ToString().Replace(',', '.');
            string stopaPDV = rpm.stopaPDV.ToString().Replace(',', '.');
            string stopa2 = rpm.stopa2.ToString().Replace(',', '.');
            string iznosPovratneNaknade = rpm.iznosPovratneNaknade.ToString().Replace(',', '.');
            // The material ID is a quoted SQL literal, so apostrophes are doubled. A null ID is
            // written as an empty string.
            string materijalID = (rpm.MaterijalID ?? string.Empty).Replace("'", "''");

            long id;
            // Passing true reinserts the line under rpm.ID. Otherwise the line gets max(ID)+1.
            if (koristiPostojeciIdKodIzmjeneUsluge)
                id = rpm.ID;
            else
                id = vratiSljedeciID();

            // Booleans go into the statement as 1 or 0.
            string query = "insert into " + tableName + " (ID, PONUDA, MATERIJALI_ID, CIJENA_POJEDINACNO, KOLICINA, CIJENA, CIJENA_S_PDV, POPUST, CIJENA_UKUPNO, STOPA_PDV,STOPA_2, POV_NAK, NEOPOREZIVO, OSLOBODJENO_PDV) " +
                            " values (" + id + ", " + rpm.PonudaID + ", '" + materijalID + "', " + cijenaPojedinacno + ", " + kolicina + ", " + cijenaUkupno + ", " + cijenaSPDV + ", " + popust + ", " + cijenaUkupnoSPDViPopustom + ", " + stopaPDV + ", " + stopa2 + ", " + iznosPovratneNaknade + ", " + Konstante.vratiBoolNoZaBazu(rpm.neoporezivo) + ", " + Konstante.vratiBoolNoZaBazu(rpm.oslobodjenjePDV) + ")";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);

            // Runs after the insert so the recalculated offer value includes the new line.
            PonudaManager.izracunajIUpisiIVratiNovuVrijednostPonude(rpm.PonudaID, datum);
        }

        /// <summary>
        /// Rewrites the line with this ID from rpm and then recalculates the offer. Only the keys,
        /// prices, quantity and discount are set; the row's tax rates, tax flags and return fee
        /// keep their stored values.
        /// </summary>
        public void izmjenaPonudePostavkeMaterijala(PonudaPostavkaMaterijal rpm, long ID, DateTime datum)
        {
            string cijenaPojedinacno = rpm.CijenaPojedinacno.ToString().Replace(',', '.');
            string cijenaUkupno = rpm.CijenaUkupno.ToString().Replace(',', '.');
            string kolicina = rpm.Kolicina.ToString().Replace(',', '.');
            string cijenaSPDV = rpm.CijenaSPDV.ToString().Replace(',', '.');
            string popust = rpm.Popust.ToString().Replace(',', '.');
            string cijenaUkupnoSPDViPopustom = rpm.CijenaUkupnoSPDViPopustom.ToString().Replace(',', '.');
            string materijalID = (rpm.MaterijalID ?? string.Empty).Replace("'", "''");

            string query = "update " + tableName + " set PONUDA = " + rpm.PonudaID + ", MATERIJALI_ID = '" + materijalID + "', CIJENA_POJEDINACNO = " + cijenaPojedinacno + ", KOLICINA = " + kolicina + ", CIJENA = " +
                cijenaUkupno + ", CIJENA_S_PDV = " + cijenaSPDV + ", POPUST = " + popust + ", CIJENA_UKUPNO = " + cijenaUkupnoSPDViPopustom + " where ID = " + ID;
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);

            PonudaManager.izracunajIUpisiIVratiNovuVrijednostPonude(rpm.PonudaID, datum);
        }

        /// <summary>
        /// The offer ID comes in separately because the delete needs only the line ID, while the
        /// offer value must still be recalculated afterwards.
        /// </summary>
        public void izbrisiPonuduPostavkuMaterijal(long ponudaID, long ID, DateTime datum)
        {
            string query = "delete from " + tableName + " where ID = " + ID;
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);

            PonudaManager.izracunajIUpisiIVratiNovuVrijednostPonude(ponudaID, datum);
        }

        /// <summary>
        /// Returns max(ID) plus one, so 41 gives 42. An aggregate without GROUP BY returns one row
        /// even on an empty table, and its NULL reads as an empty string, so the first ID is 1.
        /// </summary>
        public long vratiSljedeciID()
        {
            string query = "select max(ID) from " + tableName;
            DataTable dt = DataManager.ExecuteQuery(Konstante.connString, query, tableName);
            if (dt != null && dt.Rows != null && dt.Rows[0] != null && dt.Rows[0][0] != null && dt.Rows[0][0].ToString() != string.Empty)
            {
                string id = dt.Rows[0][0].ToString();
                return Convert.ToInt64(id) + 1;
            }
            else
            {
                return 1;
            }
        }
    }
}
