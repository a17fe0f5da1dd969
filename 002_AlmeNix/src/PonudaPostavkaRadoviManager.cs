/*
 * Reads and writes the work lines of an offer in PONUDA_POSTAVKA_RADOVI through DataManager with
 * concatenated SQL, in the same way the material manager does. Reads return either DataTables
 * joined with the work and category tables, or PonudaPostavkaRad and RacunPostavkaRad arrays that
 * take their name and unit from RadoviManager.vratiRadKaoObjekt for each row. Every insert, update
 * and delete is followed by a recalculation of the offer's value through PonudaManager. New IDs
 * are max(ID)+1 from vratiSljedeciID.
 */
using System;
using System.Linq;
using System.Data;

namespace AlmeNix
{
    public class PonudaPostavkaRadoviManager
    {
        /// <summary>
        /// Used by the single-table queries. The join queries spell the table name out.
        /// </summary>
        public static string tableName = "PONUDA_POSTAVKA_RADOVI";

        /// <summary>
        /// True when any line of the offer has a nonzero tax rate. Rows with a NULL rate are not
        /// counted.
        /// </summary>
        public bool PostojePoreziNaStavkama(long ponudaID)
        {
            string query = "SELECT  count(STOPA_PDV) FROM " + tableName + " WHERE  PONUDA = " + ponudaID + " AND STOPA_PDV <> 0";
            return DataManager.SelectInt(query) > 0;
        }

        /// <summary>
        /// Inner joins in the WHERE clause drop any line whose work or category row is missing.
        /// </summary>
        public DataTable VratiPonudaPostavkeRadova(long ponudaID)
        {
            string query = "SELECT RP.ID, RP.RADOVI_ID, R.Opis, R.KategorijaID, K.Kategorija, R.JedinicaMjere, RP.CIJENA_POJEDINACNO, RP.KOLICINA, RP.CIJENA, RP.CIJENA_S_PDV, RP.POPUST, CIJENA_UKUPNO " +
                           "FROM PONUDA_POSTAVKA_RADOVI AS RP, RADOVI AS R, KATEGORIJA_RADOVA AS K " +
                           "WHERE RP.RADOVI_ID=R.RadoviID And R.KategorijaID=K.KategorijaID And RP.PONUDA=" + ponudaID;

            return DataManager.ExecuteQuery(Konstante.connString, query, tableName);
        }

        /// <summary>
        /// Builds PonudaPostavkaRad objects without copying ID or PonudaID, so both stay -1. Naziv
        /// and JedinicaMjere are filled from one work lookup per row.
        /// </summary>
        public PonudaPostavkaRad[] VratiPonudaPostavkeRada(long ponudaId)
        {
            string query = "SELECT " +
                            " ID, " +
                            " RADOVI_ID, " +
                            " CIJENA_POJEDINACNO, " +
                            " KOLICINA, " +
                            " CIJENA, " +
                            " CIJENA_S_PDV, " +
                            " POPUST, " +
                            " CIJENA_UKUPNO, " +
                            " STOPA_PDV, STOPA_2, " +
                            " NEOPOREZIVO, OSLOBODJENO_PDV " +
                            " FROM PONUDA_POSTAVKA_RADOVI " +
                            " WHERE   PONUDA=" + ponudaId;
            DataTable dt = DataManager.ExecuteQuery(Konstante.connString, query, tableName);
            // The array is sized from the row count, so an offer without lines returns an empty
            // array, not null.
            PonudaPostavkaRad[] lista = new PonudaPostavkaRad[dt.Rows.Count];
            PonudaPostavkaRad r;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                r = new PonudaPostavkaRad();
                // RADOVI_ID is parsed as a long. A NULL gives an empty string and Convert.ToInt64
                // throws FormatException, as do the double conversions below.
                r.RadID = Convert.ToInt64(dt.Rows[i]["RADOVI_ID"].ToString());
                r.CijenaPojedinacno = Convert.ToDouble(dt.Rows[i]["CIJENA_POJEDINACNO"].ToString());
                r.Kolicina = Convert.ToDouble(dt.Rows[i]["KOLICINA"].ToString());
                r.CijenaUkupno = Convert.ToDouble(dt.Rows[i]["CIJENA"].ToString());
                r.CijenaSPDV = Convert.ToDouble(dt.Rows[i]["CIJENA_S_PDV"].ToString());
                r.Popust = Convert.ToDouble(dt.Rows[i]["POPUST"].ToString());
                r.CijenaUkupnoSPDViPopustom = Convert.ToDouble(dt.Rows[i]["CIJENA_UKUPNO"].ToString());
                r.stopaPDV = Convert.ToDouble(dt.Rows[i]["STOPA_PDV"].ToString());
                r.stopa2 = Convert.ToDouble(dt.Rows[i]["STOPA_2"].ToString());
                // Convert.ToBoolean of a string accepts only True or False text, so these columns
                // must arrive as booleans, not as 1 or 0 text.
                r.neoporezivo = Convert.ToBoolean(dt.Rows[i]["NEOPOREZIVO"].ToString());
                r.oslobodjenjePDV = Convert.ToBoolean(dt.Rows[i]["OSLOBODJENO_PDV"].ToString());
				// A new RadoviManager is created for every row, and vratiRadKaoObjekt is called
				// once per line.
				Rad rad = new RadoviManager().vratiRadKaoObjekt(r.RadID);
                r.Naziv = rad.Opis;
                r.JedinicaMjere = rad.JedinicaMjere;
                lista[i] = r;
            }
            return lista;
        }

        /// <summary>
        /// Same query and parsing as above, but into RacunPostavkaRad objects that also keep the
        /// Rad object itself. The ID column is not copied.
        /// </summary>
        public RacunPostavkaRad[] VratiPonudaPostavkeRadovaKaoObjekteRacuna(long ponudaId)
        {
            string query = "SELECT " +
                            " ID, " +
                            " RADOVI_ID, " +
                            " CIJENA_POJEDINACNO, " +
                            " KOLICINA, " +
                            " CIJENA, " +
                            " CIJENA_S_PDV, " +
                            " POPUST, " +
                            " CIJENA_UKUPNO, " +
                            " STOPA_PDV, STOPA_2, " +
                            " NEOPOREZIVO, OSLOBODJENO_PDV " +
                            " FROM PONUDA_POSTAVKA_RADOVI " +
                            " WHERE   PONUDA=" + ponudaId;
            DataTable dt = DataManager.ExecuteQuery(Konstante.connString, query, tableName);
            RacunPostavkaRad[] lista = new RacunPostavkaRad[dt.Rows.Count];
            RacunPostavkaRad r;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                r = new RacunPostavkaRad();
                r.RadID = Convert.ToInt64(dt.Rows[i]["RADOVI_ID"].ToString());
                r.CijenaPojedinacno = Convert.ToDouble(dt.Rows[i]["CIJENA_POJEDINACNO"].ToString());
                r.Kolicina = Convert.ToDouble(dt.Rows[i]["KOLICINA"].ToString());
                r.CijenaUkupno = Convert.ToDouble(dt.Rows[i]["CIJENA"].ToString());
                r.CijenaSPDV = Convert.ToDouble(dt.Rows[i]["CIJENA_S_PDV"].ToString());
                r.Popust = Convert.ToDouble(dt.Rows[i]["POPUST"].ToString());
                r.CijenaUkupnoSPDViPopustom = Convert.ToDouble(dt.Rows[i]["CIJENA_UKUPNO"].ToString());
                r.stopaPDV = Convert.ToDouble(dt.Rows[i]["STOPA_PDV"].ToString());
                r.stopa2 = Convert.ToDouble(dt.Rows[i]["STOPA_2"].ToString());
                r.neoporezivo = Convert.ToBoolean(dt.Rows[i]["NEOPOREZIVO"].ToString());
                r.oslobodjenjePDV = Convert.ToBoolean(dt.Rows[i]["OSLOBODJENO_PDV"].ToString());
                Rad rad = new RadoviManager().vratiRadKaoObjekt(r.RadID);
                r.Naziv = rad.Opis;
                r.JedinicaMjere = rad.JedinicaMjere;
                r.rad = rad;
                lista[i] = r;
            }
            return lista;
        }

        /// <summary>
        /// Adds the work's StupanjPDV and orders the rows by category. JedinicaMjere appears twice
        /// in the select list.
        /// </summary>
        public DataTable VratiPonudaPostavkeRadovaZaIspis(long ponudaID)
        {
            string query = "SELECT RP.ID, RP.RADOVI_ID, R.Opis, R.KategorijaID, K.Kategorija, R.JedinicaMjere, RP.CIJENA_POJEDINACNO, RP.KOLICINA, RP.CIJENA, RP.CIJENA_S_PDV, RP.POPUST, CIJENA_UKUPNO, R.JedinicaMjere, R.StupanjPDV " +
                           "FROM PONUDA_POSTAVKA_RADOVI AS RP, RADOVI AS R, KATEGORIJA_RADOVA AS K WHERE RP.RADOVI_ID=R.RadoviID And R.KategorijaID=K.KategorijaID And RP.PONUDA=" + ponudaID + " order by R.KategorijaID";

            return DataManager.ExecuteQuery(Konstante.connString, query, tableName);
        }

        /// <summary>
        /// racunID is matched against the PONUDA column. Returns one row per tax rate: for lines
        /// totalling 250 at rate 25, OSNOVICA is 250 / 1.25 = 200 and SVEUKUPNO is 250.
        /// </summary>
        public DataTable VratiPoreze(long racunID)
        {
            string query = "SELECT SUM(PONUDA_POSTAVKA_RADOVI.CIJENA_UKUPNO/(PONUDA_POSTAVKA_RADOVI.STOPA_PDV/100+1)) AS  OSNOVICA, PONUDA_POSTAVKA_RADOVI.STOPA_PDV, SUM(PONUDA_POSTAVKA_RADOVI.CIJENA_UKUPNO) AS SVEUKUPNO " +
                           " FROM  PONUDA_POSTAVKA_RADOVI " +
                           "WHERE PONUDA_POSTAVKA_RADOVI.PONUDA = " + racunID +
                           " GROUP BY PONUDA_POSTAVKA_RADOVI.STOPA_PDV";
            return DataManager.ExecuteQuery(Konstante.connString, query, tableName);
        }

        /// <summary>
        /// Returns all columns of the line with this row ID, or zero rows when none matches.
        /// </summary>
        public DataTable vratiPonudaPostavkuRada(long ID)
        {
            string query = "select * from " + tableName + " where ID = " + ID;
            return DataManager.ExecuteQuery(Konstante.connString, query, tableName);
        }

        /// <summary>
        /// False for a null table or no matching row, true otherwise.
        /// </summary>
        public bool racunPostavkaRadaJeVecUBazi(long ID)
        {
            DataTable dt = vratiPonudaPostavkuRada(ID);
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
        /// Inserts a new work line and then recalculates the offer value for datum. Each number is
        /// formatted with the current culture and commas become dots, so 3,75 under a decimal-comma
        /// culture is written as 3.75.
        /// </summary>
        public void unosPonudaPostavkeRada(PonudaPostavkaRad rpr, DateTime datum, bool koristiPostojeciIdKodIzmjeneUsluge = false)
        {
            string cijenaPojedinacno = rpr.CijenaPojedinacno.ToString().Replace(',', '.');
            string cijenaUkupno = rpr.CijenaUkupno.ToString().Replace(',', '.');
            string kolicina = rpr.Kolicina.ToString().Replace(',', '.');
            string cijenaSPDV = rpr.CijenaSPDV.ToString().Replace(',', '.');
            string popust = rpr.Popust.ToString().Replace(',', '.');
            string cijenaUkupnoSPDViPopustom = rpr.CijenaUkupnoSPDViPopustom.ToString().Replace(',', '.');
            string stopaPDV = rpr.stopaPDV.ToString().Replace(',', '.');
            // Unlike the material insert, there is no return fee here, and the work ID needs no
            // escaping because it is a number.
            string stopa2 = rpr.stopa2.ToString().Replace(',', '.');

            long id;
            // True reinserts the line under rpr.ID. False takes max(ID)+1, read just before the
            // insert.
            if (koristiPostojeciIdKodIzmjeneUsluge)
                id = rpr.ID;
            else
                id = vratiSljedeciID();

            // RadID is numeric and unquoted. Booleans go in as 1 or 0.
            string query = "insert into " + tableName + " (ID, PONUDA, RADOVI_ID, CIJENA_POJEDINACNO, KOLICINA, CIJENA, CIJENA_S_PDV, POPUST, CIJENA_UKUPNO, STOPA_PDV, STOPA_2, " +
                " NEOPOREZIVO, OSLOBODJENO_PDV ) " +
                            " values (" + id + ", " + rpr.PonudaID + ", " + rpr.RadID + ", " + cijenaPojedinacno + ", " + kolicina + ", " + cijenaUkupno + ", " + cijenaSPDV + ", " +
                            popust + ", " + cijenaUkupnoSPDViPopustom + ", " + stopaPDV + ", " + stopa2 + ", " + Konstante.vratiBoolNoZaBazu(rpr.neoporezivo) + ", " + Konstante.vratiBoolNoZaBazu(rpr.oslobodjenjePDV) +")";
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);

            // Runs after the insert so the new line counts in the recalculated value.
            PonudaManager.izracunajIUpisiIVratiNovuVrijednostPonude(rpr.PonudaID, datum);
        }

        /// <summary>
        /// Overwrites the row with stariID from rpr, so the row keeps that ID even if rpr.ID
        /// differs, and then recalculates the offer.
        /// </summary>
        public void izmjenaPonudaPostavkeRada(PonudaPostavkaRad rpr, long stariID, DateTime datum)
        {
            string cijenaPojedinacno = rpr.CijenaPojedinacno.ToString().Replace(',', '.');
            string cijenaUkupno = rpr.CijenaUkupno.ToString().Replace(',', '.');
            string kolicina = rpr.Kolicina.ToString().Replace(',', '.');
            string cijenaSPDV = rpr.CijenaSPDV.ToString().Replace(',', '.');
            string popust = rpr.Popust.ToString().Replace(',', '.');
            string cijenaUkupnoSPDViPopustom = rpr.CijenaUkupnoSPDViPopustom.ToString().Replace(',', '.');

            string stopaPDV = rpr.stopaPDV.ToString().Replace(',', '.');
            string stopa2 = rpr.stopa2.ToString().Replace(',', '.');

            // The keys, prices, quantity, discount, tax rates and tax flags are all rewritten.
            string query = "update " + tableName + " set PONUDA = " + rpr.PonudaID + ", RADOVI_ID = " + rpr.RadID + ", CIJENA_POJEDINACNO = " + cijenaPojedinacno + ", KOLICINA = " + kolicina + ", CIJENA = " +
                cijenaUkupno + ", CIJENA_S_PDV = " + cijenaSPDV + ", POPUST = " + popust + ", CIJENA_UKUPNO = " + cijenaUkupnoSPDViPopustom +
                ", STOPA_PDV = " + stopaPDV + ", STOPA_2 = " + stopa2 + ", NEOPOREZIVO = " + Konstante.vratiBoolNoZaBazu(rpr.neoporezivo) + ", OSLOBODJENO_PDV = " + Konstante.vratiBoolNoZaBazu(rpr.oslobodjenjePDV) + " where ID = " + stariID;
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);

            // Recalculation uses rpr.PonudaID, so if the update moves the line to another offer,
            // only that new offer's value is recalculated.
            PonudaManager.izracunajIUpisiIVratiNovuVrijednostPonude(rpr.PonudaID, datum);
        }

        /// <summary>
        /// The offer ID is passed beside the line ID because the delete needs only the line, while
        /// the recalculation needs the offer.
        /// </summary>
        public void izbrisiPonudaPostavkuRad(long ponudaID, long ID, DateTime datum)
        {
            string query = "delete from " + tableName + " where ID = " + ID;
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);

            PonudaManager.izracunajIUpisiIVratiNovuVrijednostPonude(ponudaID, datum);
        }

        /// <summary>
        /// Returns max(ID) plus one, so 7 gives 8. The aggregate returns one row even on an empty
        /// table, and its NULL reads as an empty string, so the first ID is 1.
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
