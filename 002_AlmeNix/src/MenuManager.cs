using System;
using System.Linq;
using System.Data;

namespace AlmeNix
{
    /// <summary>
    /// Each method builds one SQL statement as a string and runs it through DataManager against
    /// Konstante.connString, so every database call made here goes to the same connection string.
    /// </summary>
    public class MenuManager
    {
        /// <summary>
        /// Plain holder for one MENU row; vratiMenuKaoObjekt fills it from the database, and
        /// unosMenua and izmjenaMenua write it back.
        /// </summary>
        public class Menu 
        {
            public long id;
            public string naziv;
            public string jedMjere;
            public int poreznaGrupaId;
            public double cijena;
            public double cijena2;
            public double cijena3;
            public double cijena4;

            public Menu() { }
        }

        /// <summary>
        /// Doubles each single quote so the text can sit inside a quoted SQL literal, for example
        /// O'Brien becomes O''Brien; null stays null, and string concatenation then leaves nothing
        /// between the quotes.
        /// </summary>
        private static string escape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Метод за враћање листе свих менија.
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public DataTable vratiMenue(string where="")
        {
            // The where text is appended verbatim after a space, so the caller supplies the whole
            // clause including the WHERE keyword; the default empty string returns every menu, and
            // the INNER JOIN keeps only menus whose POREZNA_GRUPA_ID matches a row in
            // POREZNE_GRUPE.
            var sqlQuery = @"SELECT M.ID AS ID, M.NAZIV AS NAZIV, M.JED_MJERE AS JED_MJERE, PG.ID AS POREZNA_GRUPA_ID, PG.IME AS PG_NAZIV, M.CIJENA AS CIJENA, M.CIJENA2 AS CIJENA2, M.CIJENA3 AS CIJENA3, M.CIJENA4 AS CIJENA4" +
                           "  FROM MENU AS M INNER JOIN POREZNE_GRUPE AS PG ON M.POREZNA_GRUPA_ID = PG.ID " + where;
            return DataManager.ExecuteQuery(Konstante.connString, sqlQuery, "MENU");
        }

        /// <summary>
        /// Враћа све онe сировине које се налазе у саставницама једног менуа
        /// </summary>
        /// <param name="menuId"></param>
        /// <returns></returns>
        public DataTable vratiMenuSastavnice(long menuId)
        {
            // Joins the menu's components to NORMATIVI to add each component's name; menuId is a
            // long, so it is concatenated as plain digits.
            string sqlQuery = "SELECT MS.MENU_ID AS MENU_ID, MS.NORMATIV_ID AS NORMATIV_ID, N.NAZIV AS NAZIV, MS.KOLICINA AS KOLICINA " +
                               "FROM MENU_SASTAVNICE AS MS INNER JOIN NORMATIVI AS N ON N.ID = MS.NORMATIV_ID  WHERE MENU_ID = " + menuId;
            

            return DataManager.ExecuteQuery(Konstante.connString, sqlQuery, "MENU");
        }

        public long vratiPoreznuGrupu(long menuId)
        {
            string sqlQuery = "select POREZNA_GRUPA_ID from MENU  WHERE ID = " + menuId;

            DataTable dt = DataManager.ExecuteQuery(Konstante.connString, sqlQuery, "MPG");
            
            // Returns 0 when the table is null, when no menu has this ID, or when the column is
            // NULL, because DBNull converts to an empty string.
            if (dt == null || dt.Rows.Count == 0 || dt.Rows[0][0].ToString() == string.Empty)
            {
                return 0;
            }

            return Convert.ToInt64(dt.Rows[0][0].ToString());
        }

        /// <summary>
        /// Метод који враћа ID-је нормитива и њихову количину за дати мени.
        /// Враћена DataTable вриједност има само две колоне: NORMATIV_ID и KOLICINA.
        /// </summary>
        /// <param name="menuId"></param>
        /// <returns></returns>
        public DataTable vratiNormIdIKolicineZaMeni(long menuId)
        {
            DataTable dt;
            // Unlike vratiMenuSastavnice there is no join here, so only the two raw columns come
            // back.
            string sqlQuery = "SELECT NORMATIV_ID, KOLICINA FROM  MENU_SASTAVNICE WHERE MENU_ID = " + menuId;

            dt = DataManager.ExecuteQuery(Konstante.connString, sqlQuery, "MENU");

            return dt;
        }

        /// <summary>
        /// Враћа количину за мени и нормитив
        /// </summary>
        /// <param name="menuId"></param>
        /// <param name="normativId"></param>
        /// <returns></returns>
        public double vratiKolicinuZaMeniINormativ(long menuId, long normativId)
        {
            string sqlQuery = "SELECT KOLICINA FROM  MENU_SASTAVNICE WHERE MENU_ID = " + menuId + " AND NORMATIV_ID = " + normativId;

            DataTable dt = DataManager.ExecuteQuery(Konstante.connString, sqlQuery, "MENU");

            // Reads only the first matching row and gives 0 when the pair has no row.
            if (dt.Rows.Count > 0)
                return Convert.ToDouble(dt.Rows[0][0].ToString());
            return 0;
        }

        public long vratiSljedeciRedniBrojMenua()
        {
            // On an empty MENU table max(ID) is NULL, which reads back as an empty string and
            // yields 1; if the highest ID is 41 the result is 42.
            string sqlQuery = "select max(ID) from MENU";

            string result = DataManager.ExecuteQuery(Konstante.connString, sqlQuery, "MENU").Rows[0][0].ToString();

            if (result == string.Empty)
            {
                return 1;
            }
            else
                return Convert.ToInt64(result) + 1; 
        }

        public bool menuJeVecUBazi(long menuId)
        {
            // Existence is decided by whether the select * lookup for this ID returns any row.
            DataTable dt = vratiMenu(menuId);

            if (dt == null || dt.Rows.Count == 0)
            {
                return false;
            }
            return true;
        }

        public void unosMenua(Menu m)
        {
            
            // double.ToString follows the current culture, so with a decimal comma 12,5 becomes
            // "12,5"; swapping the comma for a point gives 12.5, which the SQL text reads as one
            // number instead of two values.
            string cijena = m.cijena.ToString().Replace(',', '.');
            string cijena2 = m.cijena2.ToString().Replace(',', '.');
            string cijena3 = m.cijena3.ToString().Replace(',', '.');
            string cijena4 = m.cijena4.ToString().Replace(',', '.');

            // The values are written in the same order as the column list, so a new column must be
            // added to both lists at the same position.
            string sqlQuery = "insert into MENU " +
                                " (ID, NAZIV, JED_MJERE, POREZNA_GRUPA_ID, CIJENA, CIJENA2, CIJENA3, CIJENA4) " +
                                " values (" +
                                m.id + ", '" +
                                escape(m.naziv) + "', '" +
                                escape(m.jedMjere) + "', " +
                                 m.poreznaGrupaId + ", " +
                                 cijena + ", " + 
                                 cijena2 + ", " + 
                                 cijena3 + ", " + 
                                 cijena4 + ")";


            DataManager.ExecuteNonQuery(Konstante.connString, sqlQuery, true);
        }

        public void izmjenaMenua(Menu m, long stariMenuID)
        {
            string cijena = m.cijena.ToString().Replace(',', '.');
            string cijena2 = m.cijena2.ToString().Replace(',', '.');
            string cijena3 = m.cijena3.ToString().Replace(',', '.');
            string cijena4 = m.cijena4.ToString().Replace(',', '.');

            // The row is found by stariMenuID while ID is set from m.id, so one call can both edit
            // and renumber a menu.
            string sqlQuery = "update MENU set " + 
                                "ID = " + m.id + ", " + 
                                "NAZIV = '" + escape(m.naziv) + "', " + 
                                "JED_MJERE = '" + escape(m.jedMjere) + "', " + 
                                "POREZNA_GRUPA_ID = " + m.poreznaGrupaId + ", " +
                                "CIJENA = " + cijena + ", " + 
                                "CIJENA2 = " + cijena2 + ", " +
                                "CIJENA3 = " + cijena3 + ", " +
                                "CIJENA4 = " + cijena4 + 
                                " where ID = " + stariMenuID;

            DataManager.ExecuteNonQuery(Konstante.connString, sqlQuery, true);
        }

        /// <summary>
        /// Метод за проврејрку да ли за дати мени постоје записи у  RACUN_POSTAVKA_NORMATIVI, NARUDZBE_POSTAVKA_NORMATIVI или PONUDA_POSTAVKE_NORMATIVI
        /// </summary>
        /// <param name="menuId"></param>
        /// <returns></returns>
        public bool provjeriAkoJeMenuNaRacunuPonudiIliNarudzbi(long menuId)
        {
            // The three counts run in turn and the method returns true at the first table that has
            // any row for this menu, so the later queries are skipped.
            string sqlQuery = "select count(*) from RACUN_POSTAVKA_NORMATIVI where MENU_ID =" + menuId;

            if(Convert.ToInt32(DataManager.ExecuteQuery(Konstante.connString, sqlQuery, "M").Rows[0][0].ToString()) > 0)
                return true;
            
            sqlQuery = "select count(*) from NARUDZBE_POSTAVKA_NORMATIVI where MENU_ID =" + menuId;
            if (Convert.ToInt32(DataManager.ExecuteQuery(Konstante.connString, sqlQuery, "M").Rows[0][0].ToString()) > 0)
                return true;

            sqlQuery = "select count(*) from PONUDA_POSTAVKE_NORMATIVI where MENU_ID =" + menuId;
            if (Convert.ToInt32(DataManager.ExecuteQuery(Konstante.connString, sqlQuery, "M").Rows[0][0].ToString()) > 0)
                return true;


            return false;
        }
        
        public void izbrisiMenu(long menuId)
        {
            // The MENU row is removed first and the NARUDZBE_POSTAVKA_NORMATIVI rows for the same
            // ID second, as two separate statements.
            string sqlQuery = "delete from MENU where ID = " + menuId;

            DataManager.ExecuteNonQuery(Konstante.connString, sqlQuery, true);
            sqlQuery = "delete from NARUDZBE_POSTAVKA_NORMATIVI where MENU_ID = " + menuId;
            DataManager.ExecuteNonQuery(Konstante.connString, sqlQuery, true);

        }

        public DataTable vratiMenu(long menuId)
        {
            // select * returns the MENU column names that vratiMenuKaoObjekt reads by name.
            string sqlQuery = "select * from MENU where ID = " + menuId;

            return  DataManager.ExecuteQuery(Konstante.connString, sqlQuery, "MENU");
        }

        /// <summary>
        /// Returns null when no row has this ID; otherwise it reads only the first row.
        /// </summary>
        public Menu vratiMenuKaoObjekt(long menuId)
        {
            DataTable menu = vratiMenu(menuId);

            if (menu == null || menu.Rows.Count == 0)
            {
                return null;
            }

            Menu m = new Menu();

            // Every value goes through ToString and then Convert, so a NULL in any numeric column
            // becomes an empty string and makes Convert throw a FormatException.
            m.id = Convert.ToInt64(menu.Rows[0]["ID"].ToString());
            m.naziv = menu.Rows[0]["NAZIV"].ToString();
            m.jedMjere = menu.Rows[0]["JED_MJERE"].ToString();
            m.poreznaGrupaId = Convert.ToInt32(menu.Rows[0]["POREZNA_GRUPA_ID"].ToString());
            m.cijena = Convert.ToDouble(menu.Rows[0]["CIJENA"].ToString());
            m.cijena2 = Convert.ToDouble(menu.Rows[0]["CIJENA2"].ToString());
            m.cijena3 = Convert.ToDouble(menu.Rows[0]["CIJENA3"].ToString());
            m.cijena4 = Convert.ToDouble(menu.Rows[0]["CIJENA4"].ToString());

            return m;
        }

        /// <summary>
        /// The parameters come as menuId, normativId, but the column list puts NORMATIV_ID first,
        /// and the values follow the column order; a quantity of 0,25 is written as 0.25.
        /// </summary>
        public void unosSastavnice(long menuId, long normativId, double kolicina)
        {
            string sqlQuery = "insert into MENU_SASTAVNICE " +
                                " (NORMATIV_ID, MENU_ID, KOLICINA) " +
                                " values (" +
                                 normativId + ", " +
                                 menuId + ", " +
                                 kolicina.ToString().Replace(',', '.') + ")";

            DataManager.ExecuteNonQuery(Konstante.connString, sqlQuery, true);
        }

        public void izbrisiSastavnicu(long menuId, long normativId)
        {
            // Removes every MENU_SASTAVNICE row that has both this normativ and this menu, and
            // leaves the menu's other components in place.
            string sqlQuery = "delete from MENU_SASTAVNICE " +
                               " where NORMATIV_ID = " + normativId +
                               " and MENU_ID = " + menuId;

            DataManager.ExecuteNonQuery(Konstante.connString, sqlQuery, true);
        }
    }
}
