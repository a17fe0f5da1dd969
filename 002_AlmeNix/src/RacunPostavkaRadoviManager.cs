/*
 * Reads an invoice's service lines in three shapes (a joined table for the form grid, a joined
 * table sorted for printing, and an array of objects that each carry their loaded service) and
 * inserts or deletes single lines. New lines take the next ID from vratiSljedeciID unless the
 * caller keeps the line's own ID, and their INSERT text comes from vratiUnosCommand. The stupci
 * column list is shared by that INSERT and by the object read. Only an insert or delete that
 * reports at least one affected row triggers RacunManager.izracunajIUpisiNovuVrijednostRacuna for
 * the line's invoice.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace AlmeNix
{
    /// <summary>
    /// Reads and writes RACUN_POSTAVKA_RADOVI, the service lines of an invoice. Every write ends with
    /// the invoice total worked out again from its lines.
    /// </summary>
    public class RacunPostavkaRadoviManager
    {
        public static string tableName = "RACUN_POSTAVKA_RADOVI";

        /// <summary>
        /// Column order shared by the object read and vratiUnosCommand, whose VALUES follow it
        /// position by position, so adding or moving a column means changing the VALUES list to
        /// match.
        /// </summary>
        const string stupci = " ID, RACUN, RADOVI_ID, CIJENA_POJEDINACNO, KOLICINA, CIJENA, CIJENA_S_PDV, POPUST, CIJENA_UKUPNO, STOPA_PDV, STOPA_2, NEOPOREZIVO, OSLOBODJENO_PDV ";

        public bool PostojePoreziNaStavkama(long racunID)
        {
            // Counts only lines with a nonzero rate, so true means at least one such line exists
            // on the invoice.
            string query = "SELECT count(STOPA_PDV) FROM " + tableName + " WHERE RACUN = " + racunID + " AND STOPA_PDV <> 0";
            return DataManager.SelectInt(query) > 0;
        }

        /// <summary>The lines for the invoice form's grid.</summary>
        public DataTable VratiRacunPostavkeRadova(long racunID)
        {
            // The joins are inner joins written in WHERE, so a line whose service or service
            // category is missing from RADOVI or KATEGORIJA_RADOVA does not show up.
            string query = "SELECT RP.ID, RP.RADOVI_ID, R.Opis, R.KategorijaID, K.Kategorija, R.JedinicaMjere, RP.CIJENA_POJEDINACNO, RP.KOLICINA, RP.CIJENA, RP.CIJENA_S_PDV, RP.POPUST, RP.CIJENA_UKUPNO " +
                           "FROM RACUN_POSTAVKA_RADOVI AS RP, RADOVI AS R, KATEGORIJA_RADOVA AS K " +
                           "WHERE RP.RADOVI_ID=R.RadoviID And R.KategorijaID=K.KategorijaID And RP.RACUN=" + racunID;
            return DataManager.ExecuteQuery(Konstante.connString, query, tableName);
        }

        public DataTable VratiRacunPostavkeRadovaZaIspis(long racunID)
        {
            // Same rows and joins as the grid query, plus the service's StupanjPDV, with
            // JedinicaMjere selected a second time; sorting by category keeps each category's
            // lines together on the printout.
            string query = "SELECT RP.ID, RP.RADOVI_ID, R.Opis, R.KategorijaID, K.Kategorija, R.JedinicaMjere, RP.CIJENA_POJEDINACNO, RP.KOLICINA, RP.CIJENA, RP.CIJENA_S_PDV, RP.POPUST, RP.CIJENA_UKUPNO, R.JedinicaMjere, R.StupanjPDV " +
                           "FROM RACUN_POSTAVKA_RADOVI AS RP, RADOVI AS R, KATEGORIJA_RADOVA AS K " +
                           "WHERE RP.RADOVI_ID=R.RadoviID And R.KategorijaID=K.KategorijaID And RP.RACUN=" + racunID + " ORDER BY R.KategorijaID";
            return DataManager.ExecuteQuery(Konstante.connString, query, tableName);
        }

        /// <summary>The invoice's service lines as objects, each with its service (name, unit, tax group).</summary>
        public RacunPostavkaRad[] VratiRacunPostavkeRadovaKaoObjekte(long racunID)
        {
            // Sorting by ID returns the lines in the order their IDs were given.
            DataTable dt = DataManager.ExecuteQuery(Konstante.connString, "SELECT " + stupci + " FROM " + tableName + " WHERE RACUN = " + racunID + " ORDER BY ID", tableName);
            RacunPostavkaRad[] lista = new RacunPostavkaRad[dt.Rows.Count];
            RadoviManager radoviManager = new RadoviManager();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow red = dt.Rows[i];
                RacunPostavkaRad r = new RacunPostavkaRad();
                r.ID = (int)Vrijednost.uLong(red["ID"]);
                r.RacunID = Vrijednost.uLong(red["RACUN"]);
                r.RadID = Vrijednost.uLong(red["RADOVI_ID"]);
                r.CijenaPojedinacno = Vrijednost.uDouble(red["CIJENA_POJEDINACNO"]);
                r.Kolicina = Vrijednost.uDouble(red["KOLICINA"]);
                // The CIJENA column lands in CijenaUkupno and CIJENA_UKUPNO in
                // CijenaUkupnoSPDViPopustom; vratiUnosCommand writes the same properties back to
                // the same columns.
                r.CijenaUkupno = Vrijednost.uDouble(red["CIJENA"]);
                r.CijenaSPDV = Vrijednost.uDouble(red["CIJENA_S_PDV"]);
                r.Popust = Vrijednost.uDouble(red["POPUST"]);
                r.CijenaUkupnoSPDViPopustom = Vrijednost.uDouble(red["CIJENA_UKUPNO"]);
                r.stopaPDV = Vrijednost.uDouble(red["STOPA_PDV"]);
                r.stopa2 = Vrijednost.uDouble(red["STOPA_2"]);
                r.neoporezivo = Vrijednost.uBool(red["NEOPOREZIVO"]);
                r.oslobodjenjePDV = Vrijednost.uBool(red["OSLOBODJENO_PDV"]);
                // One service lookup per line; when none is found, rad, Naziv and JedinicaMjere
                // stay at their defaults.
                Rad rad = radoviManager.vratiRadKaoObjekt(r.RadID);
                if (rad != null)
                {
                    r.rad = rad;
                    r.Naziv = rad.Opis;
                    r.JedinicaMjere = rad.JedinicaMjere;
                }
                lista[i] = r;
            }
            return lista;
        }

        public void unosRacunPostavkeRada(RacunPostavkaRad rpr, DateTime datum, bool koristiPostojeciIdKodIzmjene = false)
        {
            long id = koristiPostojeciIdKodIzmjene ? rpr.ID : vratiSljedeciID();
            // The total is recalculated only when the insert reports an affected row; datum is
            // handed on to that recalculation.
            if (DataManager.ExecuteNonQuery(Konstante.connString, vratiUnosCommand(rpr, id), true) > 0)
                RacunManager.izracunajIUpisiNovuVrijednostRacuna(rpr.RacunID, datum);
        }

        public void izbrisiRacunPostavkuRad(long racunID, long ID, DateTime datum)
        {
            // Matching on both ID and invoice means a line ID from another invoice deletes nothing
            // and so triggers no recalculation.
            if (DataManager.ExecuteNonQuery(Konstante.connString, "DELETE FROM " + tableName + " WHERE ID = " + ID + " AND RACUN = " + racunID, true) > 0)
                RacunManager.izracunajIUpisiNovuVrijednostRacuna(racunID, datum);
        }

        internal string vratiUnosCommand(RacunPostavkaRad rpr, long id)
        {
            // Values go in stupci order; numbers pass through vratiDoubleZaBazu and flags through
            // vratiBoolNoZaBazu, so their database text comes from Konstante.
            return "INSERT INTO " + tableName + " (" + stupci + ") VALUES (" + id + ", " + rpr.RacunID + ", " + rpr.RadID + ", " +
                Konstante.vratiDoubleZaBazu(rpr.CijenaPojedinacno) + ", " + Konstante.vratiDoubleZaBazu(rpr.Kolicina) + ", " + Konstante.vratiDoubleZaBazu(rpr.CijenaUkupno) + ", " +
                Konstante.vratiDoubleZaBazu(rpr.CijenaSPDV) + ", " + Konstante.vratiDoubleZaBazu(rpr.Popust) + ", " + Konstante.vratiDoubleZaBazu(rpr.CijenaUkupnoSPDViPopustom) + ", " +
                Konstante.vratiDoubleZaBazu(rpr.stopaPDV) + ", " + Konstante.vratiDoubleZaBazu(rpr.stopa2) + ", " +
                Konstante.vratiBoolNoZaBazu(rpr.neoporezivo) + ", " + Konstante.vratiBoolNoZaBazu(rpr.oslobodjenjePDV) + ")";
        }

        public long vratiSljedeciID()
        {
            // On an empty table COALESCE yields 0 + 1 = 1; with a highest ID of 41 the next is 42.
            return DataManager.SelectInt("SELECT COALESCE(MAX(ID), 0) + 1 FROM " + tableName);
        }
    }
}
