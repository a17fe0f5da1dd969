using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using AlmeNix.ODS;

namespace AlmeNix
{
    /// <summary>
    /// Reads and writes NACIN_PLACANJA_RACUNA: how an invoice was paid, one row per payment method
    /// with its amount (an invoice paid one way has one row holding its whole total).
    /// </summary>
    public class NacinPlacanjaRacunaManager
    {
        public static string tableName = "NACIN_PLACANJA_RACUNA";

        public List<NacinPlacanjaRacuna> vratiNacinaPlacanja(long racunId)
        {
            DataTable dt = DataManager.ExecuteQueryParam(Konstante.connString, "SELECT RACUN_ID, NACIN_PLACANJA, IZNOS FROM " + tableName + " WHERE RACUN_ID = @id ORDER BY IZNOS DESC",
                tableName, new List<SqlParameter> { new SqlParameter("@id", racunId) });
            List<NacinPlacanjaRacuna> lista = new List<NacinPlacanjaRacuna>();
            foreach (DataRow red in dt.Rows)
                lista.Add(new NacinPlacanjaRacuna { racunId = Vrijednost.uLong(red[0]), nacin = Vrijednost.uString(red[1]), iznos = Vrijednost.uDouble(red[2]) });
            return lista;
        }

        /// <summary>
        /// The inserts for an invoice's payments: one per entry of the list, or, without a list, the
        /// whole total under the invoice's payment method.
        /// </summary>
        internal static List<string> vratiUnosNaredbe(long racunId, string nacinPlacanja, double ukupno, List<NacinPlacanjaRacuna> lista)
        {
            if (lista == null || lista.Count == 0)
                lista = new List<NacinPlacanjaRacuna> { new NacinPlacanjaRacuna { nacin = nacinPlacanja, iznos = ukupno } };
            List<string> naredbe = new List<string>();
            foreach (NacinPlacanjaRacuna n in lista)
            {
                n.racunId = racunId;
                naredbe.Add("INSERT INTO " + tableName + " (ID, RACUN_ID, NACIN_PLACANJA, IZNOS) VALUES ('" + Guid.NewGuid() + "', " + racunId + ", " +
                    RacunManager.tekst(n.nacin) + ", " + Konstante.vratiDoubleZaBazu(n.iznos) + ")");
            }
            return naredbe;
        }
    }
}
