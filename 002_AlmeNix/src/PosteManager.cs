using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;

namespace AlmeNix
{
    public class PosteManager
    {
        /* naziv tabele u bazi podataka */
        private string tableName = "POSTA";

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, e.g. O'Neil
        /// becomes O''Neil; null is written as an empty string.
        /// </summary>
        private static string zaSql(string vrijednost)
        {
            return vrijednost == null ? "" : vrijednost.Replace("'", "''");
        }

        public DataTable VratiPoste()
        {
            // Rows whose BROJ is '-1' are left out of the list.
            string upit = "select * from " + tableName + " where BROJ NOT IN ('-1') order by IME";
            return DataManager.ExecuteQuery(Konstante.connString, upit, tableName);
        }

        public DataTable VratiPosteBezNaselja()
        {
            // Rows with the same number, name and country collapse into one, keeping the smallest
            // ID and a blank settlement, so a post office listed with several settlements shows
            // once.
            return DataManager.ExecuteQuery(
                Konstante.connString,
                "select MIN (ID) AS ID,  BROJ,  IME, '' AS NASELJE, DRZAVA  FROM POSTA GROUP BY BROJ,  IME,  DRZAVA ORDER BY IME",
                tableName);
        }

        public int VratiPrviIdPoste()
        {
            string upit = "select TOP 1 ID from " + tableName;
            int rez;
            try
            {
                // An empty table makes Rows[0] throw, so it lands in the catch like any other
                // failure and gives -1.
                rez = Convert.ToInt32(DataManager.ExecuteQuery(Konstante.connString, upit, tableName).Rows[0][0].ToString());
            }
            catch
            {
                rez = -1;
            }
            return rez;
        }

        /// <summary>
        /// Each non-empty entry must already be a complete SQL condition. The first is joined with
        /// where and the rest with and, null or empty entries are skipped, and with none left the
        /// whole table is returned.
        /// </summary>
        public DataTable vratiPostePretrazivanje(string[] criteria)
        {
            string query = "select * from " + tableName;
            int flag = 1;
            for (int i = 0; i < criteria.Length; i++)
            {
                if (flag == 1)
                {
                    if (criteria[i] != null && criteria[i] != "")
                    {
                        flag++;
                        query += " where " + criteria[i];
                    }
                }
                else
                {
                    if (criteria[i] != null && criteria[i] != "")
                    {
                        query += " and " + criteria[i];
                    }

                }
            }
            return DataManager.ExecuteQuery(Konstante.connString, query, tableName);
        }

        /// <summary>
        /// The conditions come before the GROUP BY appended at the end, so they filter single rows
        /// before grouping and can only refer to POSTA columns.
        /// </summary>
        public DataTable vratiPostePretrazivanjeSamoPosteBezNaselja(string[] criteria)
        {
            string query = "select  MIN (ID) AS ID,  BROJ,  IME, '' AS NASELJE, DRZAVA  FROM POSTA ",
                   group = "  GROUP BY BROJ,  IME,  DRZAVA ORDER BY IME ";
            int flag = 1;
            for (int i = 0; i < criteria.Length; i++)
            {
                if (flag == 1)
                {
                    if (criteria[i] != null && criteria[i] != "")
                    {
                        flag++;
                        query += " where " + criteria[i];
                    }
                }
                else
                {
                    if (criteria[i] != null && criteria[i] != "")
                    {
                        query += " and " + criteria[i];
                    }

                }
            }
            return DataManager.ExecuteQuery(Konstante.connString, query + group, tableName);
        }

        /* namjena ove metode je da se provjeri da se u bazi podataka nalazi posta ciji je id 0
         * ako ne postoji posta sa takvim ID-jem unosi se nova posta s defaultnim podacima : id = 0; naziv
         * poste je _; postanski broj 0; naselje i drzava su prazan string*/
        public bool provjeriIUnesiDefaultPostuSaId_0()
        {
            // Returns true when the ID 0 row already exists; otherwise the outcome of the insert
            // decides.
            string upit = "select * from " + tableName + " where ID = " + 0;
            /* rezultat upita je objedinjen u podatkovnoj tablici rezTablicaProvjeraPoste*/
            DataTable rezTablicaProvjeraPoste =
                DataManager.ExecuteQuery(Konstante.connString, upit, tableName);
            Posta posta = new Posta();
            posta.Id = 0;
            /* ako u bazi ne postoji trazena posta unosi se nova sa idjem = 0 */
            if (rezTablicaProvjeraPoste == null || rezTablicaProvjeraPoste.Rows.Count == 0)
            {
                return unosPoste(new Posta() { Id = 0, Broj = "0", Ime = "_", Naselje = "", Drzava = "" });
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// With no match the result carries only the given Id and null text fields. Fields are read
        /// by column position (1 number, 2 name, 3 settlement, 5 country), so the POSTA column
        /// order must stay as it is.
        /// </summary>
        public Posta vratiPostuPoID(long id)
        {
            string upit = "select * from " + tableName + " where ID = " + id;
            /* rezultat upita je objedinjen u podatkovnoj tablici rezTablicaPoste */
            DataTable rezTablicaPoste =
                DataManager.ExecuteQuery(Konstante.connString, upit, tableName);
            Posta posta = new Posta();
            posta.Id = id;
            /* ako nema rezultata vracamo posta objekt koji odgovara prazno popunjenoj klasi */
            if (rezTablicaPoste == null || rezTablicaPoste.Rows.Count == 0)
            {
                return posta;
            }
            else
            {
                /* popunjavamo $posta novim podacima iz rezTablicaPoste */
                posta.Broj = rezTablicaPoste.Rows[0][1].ToString();
                posta.Ime = rezTablicaPoste.Rows[0][2].ToString();
                posta.Naselje = rezTablicaPoste.Rows[0][3].ToString();
                posta.Drzava = rezTablicaPoste.Rows[0][5].ToString();
                return posta;
            }
        }

        /// <summary>
        /// Only the first matching row is used; with no match Id stays 0, the same id the default
        /// post receives.
        /// </summary>
        public Posta vratiPostuPoBroju(string brojPoste)
        {
            string upit = "select * from " + tableName + " where BROJ = " + Konstante.vratiStringZaBazu(brojPoste);
            /* rezultat upita je objedinjen u podatkovnoj tablici rezTablicaPoste */
            DataTable rezTablicaPoste =
                DataManager.ExecuteQuery(Konstante.connString, upit, tableName);
            Posta posta = new Posta();
            /* ako nema rezultata vracamo posta objekt koji odgovara prazno popunjenoj klasi */
            if (rezTablicaPoste == null || rezTablicaPoste.Rows.Count == 0)
            {
                return posta;
            }
            else
            {
                /* popunjavamo $posta novim podacima iz rezTablicaPoste */
                posta.Id = Convert.ToInt64(rezTablicaPoste.Rows[0][0].ToString());
                posta.Broj = rezTablicaPoste.Rows[0][1].ToString();
                posta.Ime = rezTablicaPoste.Rows[0][2].ToString();
                posta.Naselje = rezTablicaPoste.Rows[0][3].ToString();
                posta.Drzava = rezTablicaPoste.Rows[0][5].ToString();
                return posta;
            }
        }

        /// <summary>
        /// The first row with exactly this name is used; with no match Id stays 0 and the text
        /// fields stay null.
        /// </summary>
        public Posta vratiPostuPoNazivu(string naziv)
        {
            string upit = "select * from " + tableName + " where IME = " + Konstante.vratiStringZaBazu(naziv);
            /* rezultat upita je objedinjen u podatkovnoj tablici rezTablicaPoste */
            DataTable rezTablicaPoste =
                DataManager.ExecuteQuery(Konstante.connString, upit, tableName);
            Posta posta = new Posta();
            /* ako nema rezultata vracamo posta objekt koji odgovara prazno popunjenoj klasi */
            if (rezTablicaPoste == null || rezTablicaPoste.Rows.Count == 0)
            {
                return posta;
            }
            else
            {
                /* popunjavamo $posta novim podacima iz rezTablicaPoste */
                posta.Id = Convert.ToInt64(rezTablicaPoste.Rows[0][0].ToString());
                posta.Broj = rezTablicaPoste.Rows[0][1].ToString();
                posta.Ime = rezTablicaPoste.Rows[0][2].ToString();
                posta.Naselje = rezTablicaPoste.Rows[0][3].ToString();
                posta.Drzava = rezTablicaPoste.Rows[0][5].ToString();
                return posta;
            }
        }

        /// <summary>
        /// Both number and name must match, and the first matching row wins.
        /// </summary>
        public Posta vratiPostuPoBrojuInazivu(string brojPoste, string naziv)
        {
            string upit = "select * from " + tableName + " where BROJ = " + Konstante.vratiStringZaBazu(brojPoste) + " AND IME = " + Konstante.vratiStringZaBazu(naziv);
            /* rezultat upita je objedinjen u podatkovnoj tablici rezTablicaPoste */
            DataTable rezTablicaPoste =
                DataManager.ExecuteQuery(Konstante.connString, upit, tableName);
            Posta posta = new Posta();
            /* ako nema rezultata vracamo posta objekt koji odgovara prazno popunjenoj klasi */
            if (rezTablicaPoste == null || rezTablicaPoste.Rows.Count == 0)
            {
                return posta;
            }
            else
            {
                /* popunjavamo $posta novim podacima iz rezTablicaPoste */
                posta.Id = Convert.ToInt64(rezTablicaPoste.Rows[0][0].ToString());
                posta.Broj = rezTablicaPoste.Rows[0][1].ToString();
                posta.Ime = rezTablicaPoste.Rows[0][2].ToString();
                posta.Naselje = rezTablicaPoste.Rows[0][3].ToString();
                posta.Drzava = rezTablicaPoste.Rows[0][5].ToString();
                return posta;
            }
        }

        /// <summary>
        /// id stays -1 when no row matches; with several matches it takes the first row's ID.
        /// </summary>
        public bool postaJeVecUBazi(string broj, string drzava, out long id)
        {
            id = -1;
            string upit = "select * from " + tableName + " where BROJ = '" + zaSql(broj) + "' and DRZAVA = '" + zaSql(drzava) + "'";
            /* rezultat upita je objedinjen u podatkovnoj tablici rezTablicaPoste */
            DataTable rezTablicaPoste =
                DataManager.ExecuteQuery(Konstante.connString, upit, tableName);
            if (rezTablicaPoste == null || rezTablicaPoste.Rows.Count == 0)
            {
                return false;
            }
            else
            {
                id = Convert.ToInt64(rezTablicaPoste.Rows[0]["ID"].ToString());
                return true;
            }
        }

        /* unesi poste je metoda koja unosi postu u bazu podataka po predlosku koji je sadrzan u klasi $posta */
        public bool unosPoste(Posta posta)
        {
            // ID is written as given rather than generated by the database, so the caller must
            // supply a free one, e.g. from vratiSljedeciId. True means at least one row was
            // inserted.
            string upit = "insert into " + tableName +
                   " (ID, BROJ, IME, NASELJE, DRZAVA) values (" +
                   posta.Id + ", '" + zaSql(posta.Broj) + "', '" +
                   zaSql(posta.Ime) + "', '" + zaSql(posta.Naselje) + "', '" +
                    zaSql(posta.Drzava) + "')";
            return DataManager.ExecuteNonQuery(Konstante.connString, upit, true) > 0;
        }

        /* metoda izjenaPoste omogucava azuriranje podataka za pojedinu postu 
         * u metodi se $posta salje sa novim podacima, a $id sa ranijom vrijednosti postavljenoga u bazu */
        public void izmjenaPoste(Posta posta, long stariId)
        {
            // The row is matched on the old id so that the ID itself can change; the affected row
            // count is not passed back.
            string upit = "update " + tableName +
                    " set ID = " + posta.Id + ",  BROJ = '" + zaSql(posta.Broj) +
                    "', IME = '" + zaSql(posta.Ime) + "', NASELJE = '" + zaSql(posta.Naselje) + "', DRZAVA = '" + zaSql(posta.Drzava) +
                    "' where ID = " + stariId;
            DataManager.ExecuteNonQuery(Konstante.connString, upit, true);
        }

        /* brise posta u bazi na temelju ID-ja */
        public bool izbrisiPostu(long id)
        {
            /* dohvaca podatke o broju redaka u tablici DOBAVLJACI sa id-jem $id*/
            /* ako postoji makar jedan redak u tablici DOBAVLJACI koji ima za posta = $id, funkcija vraca false */
            long rezDOB = Convert.ToInt64(DataManager.ExecuteQuery(Konstante.connString, "select count(*) from DOBAVLJACI where POSTA = " + id, "DOB").Rows[0][0].ToString());
            if (rezDOB > 0)
            {
                return false;
            }

            /* dohvaca podatke o broju redaka u tablici FIZICKA sa id-jem $id */
            /* ako postoji makar jedan redak u tablici  FIZICKA koji ima za posta = $id, funkcija vraca false */
            long rezFIZ = Convert.ToInt64(DataManager.ExecuteQuery(Konstante.connString, "select count(*) from FIZICKA where POSTA = " + id, "DOB").Rows[0][0].ToString());
            if (rezFIZ > 0)
            {
                return false;
            }

            /* dohvaca podatke o broju redaka u tablici ZAPOSLENI sa id-jem $id */
            /* ako postoji makar jedan redak u tablici ZAPOSLENI koji ima za posta = $id, funkcija vraca false */
            long rez = Convert.ToInt64(DataManager.ExecuteQuery(Konstante.connString, "select count(*) from ZAPOSLENI where POSTA = " + id, "DOB").Rows[0][0].ToString());
            if (rez > 0)
            {
                return false;
            }

            // Reached only when no DOBAVLJACI, FIZICKA or ZAPOSLENI row refers to this id; true is
            // returned even if no POSTA row had it.
            string upit = "delete from " + tableName + " where ID = " + id;
            DataManager.ExecuteNonQuery(Konstante.connString, upit, true);
            return true;
        }

        /* metoda iz baze podataka vraca sljedeci id koji se koristi pri unosu nove poste */
        public long vratiSljedeciId()
        {
            // The next id is the largest ID plus one, e.g. 41 gives 42; an empty table yields a
            // null max whose text is empty, so 0 is returned.
            string upit = "select max(ID) from " + tableName;
            /* rezultat upita je objedinjen u podatkovnoj tablici rezTablicaPoste */
            DataTable rezTablicaPoste =
                DataManager.ExecuteQuery(Konstante.connString, upit, tableName);

            if (rezTablicaPoste == null || rezTablicaPoste.Rows.Count == 0 || rezTablicaPoste.Rows[0][0].ToString() == string.Empty)
            {
                return 0;
            }
            return Convert.ToInt64(rezTablicaPoste.Rows[0][0].ToString()) + 1;
        }
    }
}
