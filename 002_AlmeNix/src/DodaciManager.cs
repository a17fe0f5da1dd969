using System.Data;
using System.Collections.Generic;

namespace AlmeNix
{
    public class DodaciManager
    {
        /// <summary>
        /// This is static, so every instance and both insert methods draw from one shared counter
        /// for the process lifetime.
        /// </summary>
        public static int currentId = -1; //za dohvat zadnjeg id-a u tablici, a u slucaju da se tablica ne moze proslijediti u metodu

        public DataTable vratiDodatke()
        {
            string sql = @"SELECT ID as DODATAK_ID, DODATAK AS DODATAK_NAZIV, IDS_NORMATIVA 
                            FROM NORMATIVI_DODACI";

            return DataManager.ExecuteQuery(Konstante.connString, sql, "table");
        }

        public bool updateDodatakZaNormativ(int dodatakId, string normativiIds)
        {
            string sql = "UPDATE NORMATIVI_DODACI SET IDS_NORMATIVA  = " +
                            Konstante.vratiStringZaBazu(normativiIds) +
                            " WHERE ID = " + dodatakId;

            return DataManager.ExecuteNonQuery(Konstante.connString, sql, true) > 0;
        }

        public void vratiDodatke(out string[] dodaciIds, out string[] dodaci, out string[] dodaciKaoOpcijeIdsNormativa)
        {
            string sql = "SELECT ID, DODATAK, IDS_NORMATIVA FROM NORMATIVI_DODACI";
            DataTable dt = DataManager.ExecuteQuery(Konstante.connString, sql, "table");

            // The three arrays are parallel: index i in each describes the same row.
            dodaciIds = new string[dt.Rows.Count];
            dodaci = new string[dt.Rows.Count];
            dodaciKaoOpcijeIdsNormativa = new string[dt.Rows.Count];

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                dodaciIds[i] = dt.Rows[i]["ID"].ToString();
                dodaci[i] = dt.Rows[i]["DODATAK"].ToString();
                dodaciKaoOpcijeIdsNormativa[i] = dt.Rows[i]["IDS_NORMATIVA"].ToString();
            }
        }

        public bool provjeriIUpisiNoveDodatke(string[] dodaciNaziv)
        {
            var sqlInserti = new List<string>();

            for (int i = 0; i < dodaciNaziv.Length; i++)
            {
                string dodatak = dodaciNaziv[i];
                // Quotes are doubled so the name can sit inside a SQL string literal. A null name
                // is looked up and stored as an empty string.
                string dodatakSql = (dodatak ?? string.Empty).Replace("'", "''");
                string sql = "SELECT ID FROM NORMATIVI_DODACI WHERE DODATAK = '" + dodatakSql + "'";

                // A negative result is treated as "name not in the table".
                int ndodatakId = (int)DataManager.SelectInt(sql);

                if (ndodatakId < 0)
                {
                    //nepostoji dodatak u bazi IdS -> dodati i postaviti id

                    //zadnji dodani id iz tablice
                    sql = "SELECT MAX (ID) FROM NORMATIVI_DODACI";
                    var dt = DataManager.ExecuteQuery(Konstante.connString, sql, "DODACI");
                    // If MAX yields no parseable number, as on an empty table, TryParse sets
                    // ndodatakId to 0, so the first identifier becomes 1.
                    if (dt.Rows.Count > 0) 
                        int.TryParse(dt.Rows[0][0].ToString(), out ndodatakId);

                    //ovo je id koji je redni u nizu zapisa
                    ndodatakId++;

                    #region _ne_diraj_
                    //################ FIX ####### TICKET #8150
                    //nedostatak je u tome da dok se ne promijeni tablica sa MAX pozivom nece vratiti valjanu vrijednost
                    //dakle da rijesim problem 'stisnuto-pa-se-ne-vidi-novi-id-jer-se-vrti-u-krug', ako je currentId
                    //vec setiran i veci od novog 'nova' vrijednost id-a se uzima iz currentId,
                    //e sad kad se promijeni vrijednost u tablici MAX ce vratiti veci broj tako da se automatski switcha
                    currentId++;
                    //##########FIX##############
                    if (!(currentId < ndodatakId))
                        ndodatakId = currentId;

                    // After this, currentId holds the last identifier handed out, so the next new
                    // name in the same run gets a higher one even though MAX still reads the old
                    // value. Example: MAX is 5 and currentId is -1, so the first new name gets 6.
                    // The second still reads MAX 5 and computes 6, but currentId becomes 7 and
                    // wins.
                    currentId = ndodatakId;
                    //kraj ticket #8150
                    #endregion _ne_diraj_

                    sql = "INSERT INTO NORMATIVI_DODACI (ID, DODATAK) VALUES (" +
                            ndodatakId + ", " +
                            "'" + dodatakSql + "')";
                    // The insert is only queued here. A later name in this loop cannot find it
                    // with SELECT, so a repeated name in dodaciNaziv is queued twice.
                    sqlInserti.Add(sql);
                }
            }

            // All queued inserts go in one call. The method reports success for any non-negative
            // result, including when no names were new.
            return DataManager.ExecuteNonQuery(Konstante.connString, sqlInserti.ToArray(), true) >= 0;
        }

        public List<string> provjeriIUpisiNoveDodatkeIProvjeriIDove(RacunUgostPostavkaNormativ postavka)
        {
            var sqlInserti = new List<string>();

            for (int i = 0; i < postavka.dodaciNaziv.Length; i++)
            {
                string dodatak = postavka.dodaciNaziv[i];
                string dodatakSql = (dodatak ?? string.Empty).Replace("'", "''");
                string sql = "SELECT ID FROM NORMATIVI_DODACI WHERE DODATAK = '" + dodatakSql + "'";

                int ndodatakId = (int)DataManager.SelectInt(sql);

                if (ndodatakId < 0)
                {
                    //nepostoji dodatak u bazi IdS -> dodati i postaviti id

                    //zadnji dodani id iz tablice
                    sql = "SELECT MAX (ID) FROM NORMATIVI_DODACI";
                    var dt = DataManager.ExecuteQuery(Konstante.connString, sql, "DODACI");
                    if (dt.Rows.Count > 0) int.TryParse(dt.Rows[0][0].ToString(), out ndodatakId);

                    //ovo je id koji je redni u nizu zapisa
                    ndodatakId++;

                    #region _ne_diraj_
                    //################ FIX ####### TICKET #8150
                    //nedostatak je u tome da dok se ne promijeni tablica sa MAX pozivom nece vratiti valjanu vrijednost
                    //dakle da rijesim problem 'stisnuto-pa-se-ne-vidi-novi-id-jer-se-vrti-u-krug', ako je currentId
                    //vec setiran i veci od novog 'nova' vrijednost id-a se uzima iz currentId,
                    //e sad kad se promijeni vrijednost u tablici MAX ce vratiti veci broj tako da se automatski switcha
                    currentId++;
                    //##########FIX##############
                    if (!(currentId < ndodatakId))
                        ndodatakId = currentId;

                    // Same identifier sequencing as in provjeriIUpisiNoveDodatke. Both methods
                    // share the static currentId.
                    currentId = ndodatakId;
                    //kraj ticket #8150
                    #endregion _ne_diraj_

                    sql = "INSERT INTO NORMATIVI_DODACI (ID, DODATAK) VALUES (" +
                            ndodatakId + ", " +
                            "'" + dodatakSql + "')";
                    sqlInserti.Add(sql);
                }

                // postavka.dodaciIds must be at least as long as dodaciNaziv. Each slot receives
                // either the existing identifier or the one reserved for a queued insert.
                postavka.dodaciIds[i] = ndodatakId.ToString();
            }

            // The inserts are returned unexecuted. The identifiers already written to postavka
            // only exist in the table once the caller runs these statements.
            return sqlInserti;
        }
    }
}
