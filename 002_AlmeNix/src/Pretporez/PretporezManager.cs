/*
 * Stores, reads and deletes the input-VAT breakdown of one calculation in the PRETPOREZ table,
 * keyed by ID_KALKULACIJE, through DataManager and Konstante.connString. Both insert overloads
 * send the delete command and the insert together in one ExecuteNonQuery call, so saving replaces
 * any existing row for that calculation. They write nothing and return -1 unless
 * PodaciOTvrtci.jezikHrvatski is set. One overload derives three rate bands from a Porezi object
 * with fixed rates 5, 13 and 25, while the other takes every value from the caller. vratiPretporez
 * reads the row back into out parameters that default to zero.
 */
using System;

namespace AlmeNix.Pretporez
{
    public class PretporezManager
    {
        /// <summary>
        /// This table name is used by every statement here and is also passed to
        /// DataManager.ExecuteQuery.
        /// </summary>
        private static readonly string table = "PRETPOREZ";

        /// <summary>
        /// brisanje pretporeza
        /// </summary>
        /// <param name="idKalkulacije"></param>
        /// <returns></returns>
        public int izbrisiPretporez(long idKalkulacije)
        {
            // Runs the same statement that the insert methods send first, and returns whatever
            // DataManager.ExecuteNonQuery returns.
            return DataManager.ExecuteNonQuery(Konstante.connString, izbrisiPretporezVratiCommand(idKalkulacije), true);
        }

        /// <summary>
        /// command za brisanje pretporeza
        /// </summary>
        /// <param name="idKalkulacije"></param>
        /// <returns></returns>
        public string izbrisiPretporezVratiCommand(long idKalkulacije)
        {
            // idKalkulacije is a long, so it is formatted straight into the SQL as a number with
            // no quoting.
            return String.Format("DELETE FROM {0} WHERE ID_KALKULACIJE = {1}", table, idKalkulacije);
        }

        /// <summary>
        /// unos pretporeza
        /// </summary>
        public int unosPretporez(long idKalkulacije,
            decimal iznosRacuna, decimal povNak,
            Porezi porezi)
        {
            // When the flag is false, nothing is written and -1 is returned, which callers must
            // tell apart from an ExecuteNonQuery result.
            if (PodaciOTvrtci.jezikHrvatski)
            {
                decimal osnovica0;

                decimal osnovica1;
                decimal iznos1;

                decimal osnovica2;
                decimal iznos2;

                decimal osnovica3;
                decimal iznos3;

                decimal neoporezivo;
                decimal oslobodjeno;

                // The amount handed to Porezi is the invoice total minus povNak. For iznosRacuna
                // 1250 and povNak 50, vratiPoznateStope splits 1200 into the zero-rate base, three
                // rate bases with their tax, and the non-taxable and exempt parts.
                porezi.vratiPoznateStope(iznosRacuna - povNak, out osnovica0,
                    out osnovica1, out iznos1,
                    out osnovica2, out iznos2,
                    out osnovica3, out iznos3,
                    out neoporezivo, out oslobodjeno);

                // The delete comes first in the array, so the new row replaces any earlier one for
                // the same calculation. Rates are written as fixed 5, 13 and 25, and each band
                // stores MSO percentage 100, MSO equal to that band's tax and NSO 0. UKUPNO_RACUN
                // receives the gross iznosRacuna, not the reduced amount. ID gets a fresh Guid
                // string in quotes, and ID_URA is NULL.
                return DataManager.ExecuteNonQuery(Konstante.connString,
                    new string[]
                        {
                            izbrisiPretporezVratiCommand(idKalkulacije),
                            "INSERT INTO " + table +
                            " (ID, ID_KALKULACIJE, ID_URA, NEOPOREZIVO, OSLOBODJENO, POV_NAK, UKUPNO_RACUN, OSNOVICA_PDV_0, " +
                            " STOPA_PDV_1, OSNOVICA_PDV_1, PRETPOREZ_PDV_1, STOPA_PDV_1_MSO_POSTOTAK, STOPA_1_MSO, STOPA_1_NSO, " +
                            " STOPA_PDV_2, OSNOVICA_PDV_2, PRETPOREZ_PDV_2, STOPA_PDV_2_MSO_POSTOTAK, STOPA_2_MSO, STOPA_2_NSO, " +
                            " STOPA_PDV_3, OSNOVICA_PDV_3, PRETPOREZ_PDV_3, STOPA_PDV_3_MSO_POSTOTAK, STOPA_3_MSO, STOPA_3_NSO) VALUES ( " +
                            String.Format(" '{0}', {1}, NULL, {2}, {3}, {4}, {5}, {6}, ", Guid.NewGuid().ToString(), idKalkulacije,
                                    Konstante.vratiDecimalZaBazu(neoporezivo), Konstante.vratiDecimalZaBazu(oslobodjeno), 
                                    Konstante.vratiDecimalZaBazu(povNak), Konstante.vratiDecimalZaBazu(iznosRacuna), Konstante.vratiDecimalZaBazu(osnovica0))+
                            " 5, " + Konstante.vratiDecimalZaBazu(osnovica1) +  ", " + Konstante.vratiDecimalZaBazu(iznos1) + ", 100, " + Konstante.vratiDecimalZaBazu(iznos1) + ", 0, " +
                            " 13, " + Konstante.vratiDecimalZaBazu(osnovica2) + ", " + Konstante.vratiDecimalZaBazu(iznos2) + ", 100, " + Konstante.vratiDecimalZaBazu(iznos2) + ", 0, " +
                            " 25, " + Konstante.vratiDecimalZaBazu(osnovica3) + ", " + Konstante.vratiDecimalZaBazu(iznos3) + ", 100, " + Konstante.vratiDecimalZaBazu(iznos3) + ", 0)"
                        }, true);
            }
            else
                return -1;
        }

        /// <summary>
        /// This does the same delete-then-insert as the overload above, but every rate, base, tax
        /// amount and MSO/NSO split comes from the caller, so rates other than 5, 13 and 25 can be
        /// stored. Each decimal goes through Konstante.vratiDecimalZaBazu before being concatenated
        /// into the SQL text.
        /// </summary>
        public int unosPretporez(long idKalkulacije,
            decimal neoporezivo, decimal oslobodjeno, 
                decimal povNak, decimal iznosRacuna,
                decimal osnovica0,
                decimal stopa1, decimal osnovica1, decimal iznos1, decimal postotakMSO1, decimal mso1, decimal nso1,
                decimal stopa2, decimal osnovica2, decimal iznos2, decimal postotakMSO2, decimal mso2, decimal nso2,
                decimal stopa3, decimal osnovica3, decimal iznos3, decimal postotakMSO3, decimal mso3, decimal nso3)
        {
            // The same language gate applies: when the flag is false, -1 is returned and the
            // database is not called.
            if (PodaciOTvrtci.jezikHrvatski)
            {
                return DataManager.ExecuteNonQuery(Konstante.connString,
                    new string[]
                        {
                            izbrisiPretporezVratiCommand(idKalkulacije), 
                            "INSERT INTO " + table +
                            " (ID, ID_KALKULACIJE, ID_URA, NEOPOREZIVO, OSLOBODJENO, POV_NAK, UKUPNO_RACUN, OSNOVICA_PDV_0, " +
                            " STOPA_PDV_1, OSNOVICA_PDV_1, PRETPOREZ_PDV_1, STOPA_PDV_1_MSO_POSTOTAK, STOPA_1_MSO, STOPA_1_NSO, " +
                            " STOPA_PDV_2, OSNOVICA_PDV_2, PRETPOREZ_PDV_2, STOPA_PDV_2_MSO_POSTOTAK, STOPA_2_MSO, STOPA_2_NSO, " +
                            " STOPA_PDV_3, OSNOVICA_PDV_3, PRETPOREZ_PDV_3, STOPA_PDV_3_MSO_POSTOTAK, STOPA_3_MSO, STOPA_3_NSO) VALUES ( " +
                            String.Format(" '{0}', {1}, NULL, {2}, {3}, {4}, {5}, {6}, ", Guid.NewGuid().ToString(), idKalkulacije,
                                    Konstante.vratiDecimalZaBazu(neoporezivo), Konstante.vratiDecimalZaBazu(oslobodjeno),
                                    Konstante.vratiDecimalZaBazu(povNak), Konstante.vratiDecimalZaBazu(iznosRacuna), Konstante.vratiDecimalZaBazu(osnovica0)) +
                            " " + Konstante.vratiDecimalZaBazu(stopa1) + ", " + Konstante.vratiDecimalZaBazu(osnovica1) + ", " + Konstante.vratiDecimalZaBazu(iznos1) + ", " + Konstante.vratiDecimalZaBazu(postotakMSO1) +
                                                        ", " + Konstante.vratiDecimalZaBazu(mso1) + ", " + Konstante.vratiDecimalZaBazu(nso1) + ", " +
                            " " + Konstante.vratiDecimalZaBazu(stopa2) + ", " + Konstante.vratiDecimalZaBazu(osnovica2) + ", " + Konstante.vratiDecimalZaBazu(iznos2) + ", " + Konstante.vratiDecimalZaBazu(postotakMSO2) +
                                                        ", " + Konstante.vratiDecimalZaBazu(mso2) + ", " + Konstante.vratiDecimalZaBazu(nso2) + ", " +
                            " " + Konstante.vratiDecimalZaBazu(stopa3) + ", " + Konstante.vratiDecimalZaBazu(osnovica3) +  ", " + Konstante.vratiDecimalZaBazu(iznos3) + ", " + Konstante.vratiDecimalZaBazu(postotakMSO3) +
                                                        ", " + Konstante.vratiDecimalZaBazu(mso3) + ", " + Konstante.vratiDecimalZaBazu(nso3) + " )"
                        }, true);
            }
            else
                return -1;
        }

        /// <summary>
        /// dohvat pretporeza
        /// </summary>
        public void vratiPretporez(long idKalkulacije,
                out decimal neoporezivo, out decimal oslobodjeno,
                out decimal povNak, out decimal iznosRacuna,
                out decimal osnovica0,
                out decimal stopa1, out decimal osnovica1, out decimal iznos1, out decimal mso1postotak, out decimal mso1, out decimal nso1,
                out decimal stopa2, out decimal osnovica2, out decimal iznos2, out decimal mso2postotak, out decimal mso2, out decimal nso2,
                out decimal stopa3, out decimal osnovica3, out decimal iznos3, out decimal mso3postotak, out decimal mso3, out decimal nso3)
        {
            // All out parameters must be assigned before the method returns; starting them at zero
            // also means a calculation with no row yields all zeros.
            nso3 = mso3 = mso3postotak = iznos3 = osnovica3 = stopa3 = 0;
            nso2 = mso2 = mso2postotak = iznos2 = osnovica2 = stopa2 = 0;
            nso1 = mso1 = mso1postotak = iznos1 = osnovica1 = stopa1 = 0;
            osnovica0 = iznosRacuna = povNak = oslobodjeno = neoporezivo = 0;

            // SELECT * is used, and every column below is read by name, so each name must exist in
            // the table.
            string query = String.Format("SELECT * FROM {0} WHERE ID_KALKULACIJE = {1}", table, idKalkulacije);
            System.Data.DataTable dt = DataManager.ExecuteQuery(Konstante.connString, query, table);
            // If more than one row matches, each pass overwrites the outputs and the last row
            // returned wins.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                System.Data.DataRow dr = dt.Rows[i];
                // Convert.ToDecimal throws InvalidCastException on DBNull, so a NULL in any of
                // these columns makes the whole read fail.
                neoporezivo = Convert.ToDecimal(dr["NEOPOREZIVO"]);
                oslobodjeno = Convert.ToDecimal(dr["OSLOBODJENO"]);
                povNak = Convert.ToDecimal(dr["POV_NAK"]);
                iznosRacuna = Convert.ToDecimal(dr["UKUPNO_RACUN"]);
                osnovica0 = Convert.ToDecimal(dr["OSNOVICA_PDV_0"]);

                // Each band reads rate, base, tax, MSO percentage, MSO and NSO, the same six
                // columns per band that unosPretporez writes.
                stopa1 = Convert.ToDecimal(dr["STOPA_PDV_1"]);
                osnovica1 = Convert.ToDecimal(dr["OSNOVICA_PDV_1"]);
                iznos1 = Convert.ToDecimal(dr["PRETPOREZ_PDV_1"]);
                mso1postotak = Convert.ToDecimal(dr["STOPA_PDV_1_MSO_POSTOTAK"]);
                mso1 = Convert.ToDecimal(dr["STOPA_1_MSO"]);
                nso1 = Convert.ToDecimal(dr["STOPA_1_NSO"]);

                stopa2 = Convert.ToDecimal(dr["STOPA_PDV_2"]);
                osnovica2 = Convert.ToDecimal(dr["OSNOVICA_PDV_2"]);
                iznos2 = Convert.ToDecimal(dr["PRETPOREZ_PDV_2"]);
                mso2postotak = Convert.ToDecimal(dr["STOPA_PDV_2_MSO_POSTOTAK"]);
                mso2 = Convert.ToDecimal(dr["STOPA_2_MSO"]);
                nso2 = Convert.ToDecimal(dr["STOPA_2_NSO"]);
                
                stopa3 = Convert.ToDecimal(dr["STOPA_PDV_3"]);
                osnovica3 = Convert.ToDecimal(dr["OSNOVICA_PDV_3"]);
                iznos3 = Convert.ToDecimal(dr["PRETPOREZ_PDV_3"]);
                mso3postotak = Convert.ToDecimal(dr["STOPA_PDV_3_MSO_POSTOTAK"]);
                mso3 = Convert.ToDecimal(dr["STOPA_3_MSO"]);
                nso3 = Convert.ToDecimal(dr["STOPA_3_NSO"]);
            }
        }
    }
}
