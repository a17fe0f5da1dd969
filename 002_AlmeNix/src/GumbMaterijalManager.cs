/*
 * Reads, inserts, moves and deletes rows of the GUMB_MATERIJAL table. Each row describes an
 * on-screen button: its position, colours, font, caption, image path and optional stored image
 * bytes, linked either to a material or to a work item. All database access goes through
 * DataManager with Konstante.connString. When a row is turned into a GumbMaterijal, a non-empty
 * RAD_ID takes precedence and only the Rad is loaded; otherwise the Materijal is loaded and its
 * price rounded. Stored image bytes are decoded into a System.Drawing.Image, and a decoding
 * failure is logged while the button itself is kept.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.IO;

namespace AlmeNix
{
    class GumbMaterijalManager
    {
        /// <summary>
        /// Builds a Hashtable that maps each button name to its GumbMaterijal, and returns an empty
        /// table when the query yields no rows.
        /// </summary>
        public Hashtable vratiSveGumbe()
        {
            String query = @"SELECT MATERIJAL_ID, GUMB_NAME, NATPIS, RAD_ID , X, Y, SLIKA, BOJA, BOJA_FONTA, VELICINA_FONTA, POZICIJA_TEKSTA, SLIKA_BLOB  FROM GUMB_MATERIJAL";
            DataTable dt = DataManager.ExecuteQuery(Konstante.connString, query, "GUMB_MATERIJAL");
            // These managers are created once and reused for every row's lookup.
            MaterijaliManager materM = new MaterijaliManager();
            RadoviManager radM = new RadoviManager();
            Materijal mat;
            Rad rad;
            Hashtable htGumbovi = new Hashtable();
            if (dt.Rows.Count > 0)
            {
                
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Each row has its own try, so a failing row is logged at debug level and
                    // skipped while the remaining buttons still load. A row fails, for example,
                    // when RAD_ID is not a valid Int64.
                    try
                    {
                        DataRow dr = dt.Rows[i];
                        GumbMaterijal gm = new GumbMaterijal();
                        gm.materijalId = dr["MATERIJAL_ID"].ToString();
                        gm.radId = dr["RAD_ID"].ToString();
                        gm.gumbName = dr["GUMB_NAME"].ToString();
                        gm.natpis = dr["NATPIS"].ToString();
                        // A NULL RAD_ID becomes an empty string through DBNull.ToString, so it
                        // selects the material branch. For example, DBNull gives "" and the
                        // Materijal is loaded, while 42 gives "42" and Rad 42 is loaded.
                        if (string.IsNullOrEmpty(gm.radId))
                        {
                            mat = materM.vratiMaterijalKaoObjekt(gm.materijalId, false);
                                             if (mat != null)
                            {
                                // The price is rounded on the returned Materijal object itself
                                // before that object is attached to the button.
                                mat.CijenaSPDV = Konstante.zaokruzi(mat.CijenaSPDV);
                                gm.materijal = mat; }
                        }
                        else
                        {
                            rad = radM.vratiRadKaoObjekt(Convert.ToInt64(gm.radId));
                            if (rad != null) gm.rad = rad;
                        }
                        gm.x = dr["X"].ToString();
                        gm.y = dr["Y"].ToString();
                        gm.boja = dr["BOJA"].ToString();
                        gm.bojaFonta = dr["BOJA_FONTA"].ToString();
                        gm.velicinaFonta = dr["VELICINA_FONTA"].ToString(); gm.pozicijaTeksta = dr["POZICIJA_TEKSTA"].ToString();
                        gm.slika = dr["SLIKA"].ToString();
                        // A NULL column gives an empty string here, so the check stops before the
                        // byte[] cast, which would throw on DBNull. A zero-length array is also
                        // skipped and leaves slikaBlob unset.
                        if (dr["SLIKA_BLOB"] != null && !string.IsNullOrEmpty(dr["SLIKA_BLOB"].ToString()) &&((byte[])dr["SLIKA_BLOB"]).Length != 0)
                            {
                            try
                            {
                                // The MemoryStream is left open because an Image created by
                                // FromStream keeps reading from its stream for as long as the
                                // image lives.
                                gm.slikaBlob = System.Drawing.Image.FromStream(new MemoryStream((byte[])dr["SLIKA_BLOB"]));
                            }
                            catch (Exception ee)
                            {
                                Konstante.loggerAlmeNix.Error("vratiSveGumbe", ee);
                            }

                        }
                        // The indexer overwrites any earlier entry, so when several rows share a
                        // GUMB_NAME the last row read is kept.
                        htGumbovi[gm.gumbName] = gm;
                    }
                    catch (Exception ex)
                    {
                        Konstante.loggerAlmeNix.Debug("vratiSveGumbe():vratiSveGumbeEx = ", ex);
                       
                    }
                }
            }


            return htGumbovi;
        }

        /// <summary>
        /// Returns null when no row matches; otherwise only the first matching row is mapped. There
        /// is no per-row try here, so a non-numeric RAD_ID surfaces to the caller as a
        /// FormatException from Convert.ToInt64.
        /// </summary>
        public GumbMaterijal vratiGumb(String gumbName)
        {
            String query = @"SELECT MATERIJAL_ID, GUMB_NAME, NATPIS, RAD_ID, X, Y, SLIKA, BOJA, BOJA_FONTA, VELICINA_FONTA, POZICIJA_TEKSTA, SLIKA_BLOB  FROM GUMB_MATERIJAL where GUMB_NAME = @GUMB_NAME";
            List<SqlParameter> parametri = new List<SqlParameter>();
            // A null name is sent as DBNull, and under standard SQL comparison "= NULL" matches no
            // row, so the method then returns null.
            parametri.Add(new SqlParameter("@GUMB_NAME", (object)gumbName ?? DBNull.Value));
            DataTable dt = DataManager.ExecuteQueryParam(Konstante.connString, query, "GUMB", parametri);
            MaterijaliManager materM = new MaterijaliManager();
            RadoviManager radM = new RadoviManager();
            Materijal mat;
            Rad rad;
            GumbMaterijal gm = new GumbMaterijal();
            if (dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];

                gm.materijalId = dr["MATERIJAL_ID"].ToString();
                gm.radId = dr["RAD_ID"].ToString();
                gm.gumbName = dr["GUMB_NAME"].ToString();
                gm.natpis = dr["NATPIS"].ToString();
                // Follows the same rule as vratiSveGumbe: an empty RAD_ID means the button is
                // material-based, and a non-empty one means it is tied to a work item.
                if (string.IsNullOrEmpty(gm.radId))
                {
                    mat = materM.vratiMaterijalKaoObjekt(gm.materijalId, false);
                     if (mat != null)
                    {
                        mat.CijenaSPDV = Konstante.zaokruzi(mat.CijenaSPDV);
                        gm.materijal = mat;
                    }
                }
                else
                {
                    rad = radM.vratiRadKaoObjekt(Convert.ToInt64(gm.radId));
                    if (rad != null) gm.rad = rad;
                }
                gm.x = dr["X"].ToString();
                gm.y = dr["Y"].ToString();
                gm.boja = dr["BOJA"].ToString();
                gm.bojaFonta = dr["BOJA_FONTA"].ToString();
                gm.velicinaFonta = dr["VELICINA_FONTA"].ToString();gm.pozicijaTeksta = dr["POZICIJA_TEKSTA"].ToString();
                gm.slika = dr["SLIKA"].ToString();
               if (dr["SLIKA_BLOB"] != null && !string.IsNullOrEmpty(dr["SLIKA_BLOB"].ToString()) && ((byte[])dr["SLIKA_BLOB"]).Length != 0)
                            {
                            try
                            {
                                gm.slikaBlob = System.Drawing.Image.FromStream(new MemoryStream((byte[])dr["SLIKA_BLOB"]));
                            }
                            catch (Exception ee)
                            {
                                Konstante.loggerAlmeNix.Error("vratiSveGumbe", ee);
                            }
                               }
               return gm;
            }
            else
                return null;
        }

        /// <summary>
        /// Writes new coordinates to every row with the given name. The method does nothing at all
        /// unless both x and y are non-empty.
        /// </summary>
        public void updateLocation(String gumbName, String x, String y)
        {
            if (!string.IsNullOrEmpty(x) && !string.IsNullOrEmpty(y))
            {
                String query = @"UPDATE GUMB_MATERIJAL   SET X = @X, Y = @Y WHERE GUMB_NAME = @GUMB_NAME";
                List<SqlParameter> parametri = new List<SqlParameter>();
                parametri.Add(new SqlParameter("@X", x));
                parametri.Add(new SqlParameter("@Y", y));
                parametri.Add(new SqlParameter("@GUMB_NAME", (object)gumbName ?? DBNull.Value));
                DataManager.ExecuteQueryParam(Konstante.connString, query, "GUMB", parametri);
            }
        }

        /// <summary>
        /// Inserts one button row. materijalId and radiId are formatted into the SQL text through
        /// Konstante.vratiStringZaBazu, while all other values are passed as parameters. Null
        /// strings are stored as empty strings, and a null image is stored as NULL.
        /// </summary>
        public void unos(String materijalId, String radiId, String gumbName, String natpis, String x, String y, String slika, String boja,
          String bojaFonta, String velicinaFonta, String pozicijaTeksta, byte[] image)
        {
            String query = @"insert into GUMB_MATERIJAL  (MATERIJAL_ID, RAD_ID, GUMB_NAME, NATPIS, X, Y, SLIKA, BOJA,BOJA_FONTA, VELICINA_FONTA, POZICIJA_TEKSTA, SLIKA_BLOB ) values (" +
                Konstante.vratiStringZaBazu(materijalId) + ", " +
                Konstante.vratiStringZaBazu(radiId) + ", @GUMB_NAME, @NATPIS, @X, @Y, @SLIKA, @BOJA, @BOJA_FONTA, @VELICINA_FONTA, @POZICIJA_TEKSTA, @SLIKA_BLOB)";
            List<SqlParameter> list = new List<SqlParameter>();
            list.Add(new SqlParameter("@GUMB_NAME", gumbName ?? ""));
            list.Add(new SqlParameter("@NATPIS", natpis ?? ""));
            list.Add(new SqlParameter("@X", x ?? ""));
            list.Add(new SqlParameter("@Y", y ?? ""));
            list.Add(new SqlParameter("@SLIKA", slika ?? ""));
            list.Add(new SqlParameter("@BOJA", boja ?? ""));
            list.Add(new SqlParameter("@BOJA_FONTA", bojaFonta ?? ""));
            list.Add(new SqlParameter("@VELICINA_FONTA", velicinaFonta ?? ""));
            list.Add(new SqlParameter("@POZICIJA_TEKSTA", pozicijaTeksta ?? ""));
            // The parameter type is set explicitly so that it stays binary even when its value is
            // DBNull.
            SqlParameter interventionImage = new SqlParameter("@SLIKA_BLOB", SqlDbType.VarBinary);
            interventionImage.Value = (object)image ?? DBNull.Value;
            list.Add(interventionImage);
            DataManager.ExecuteQueryParam(Konstante.connString, query, "GUMB", list);
        }
        /// <summary>
        /// Deletes every row carrying this name. A null name becomes DBNull, which matches no row,
        /// so nothing is deleted.
        /// </summary>
        public void izbrisi(String gumbName)
        {
            String query = @"delete from GUMB_MATERIJAL  where  GUMB_NAME = @GUMB_NAME";
            List<SqlParameter> parametri = new List<SqlParameter>();
            parametri.Add(new SqlParameter("@GUMB_NAME", (object)gumbName ?? DBNull.Value));
            DataManager.ExecuteQueryParam(Konstante.connString, query, "GUMB", parametri);
        }


    }
}
