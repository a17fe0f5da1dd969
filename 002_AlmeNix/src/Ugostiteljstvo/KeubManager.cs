/*
 * Builds and runs three date-bounded SQL reports over the hospitality database, and each returns a
 * DataTable named "KEUB" from DataManager.ExecuteQuery on Konstante.connString. The production
 * report multiplies quantities sold on receipts by each recipe's KEUB_MASA. The consumption report
 * expands sold recipes into their components and sums component quantities per consumption
 * category. The intake report lists goods-receipt lines whose material has a consumption category.
 * The methods share no state and can be called in any order; the date bounds come from
 * Konstante.vratiDatumZaBazuSaSatomPocetakDana(datumOd) and
 * Konstante.vratiDatumZaBazuSaSatomKrajDana(datumDo) and are spliced into the SQL text.
 */
using System;
using System.Data;

namespace AlmeNix.Ugostiteljstvo
{
    public class KeubManager
    {
        /// <summary>
        /// Returns one row per calendar day and KEUB_PROIZVODNJA category. Each receipt is joined
        /// to its RACUN_POSTAVKA_NORMATIVI lines, each line to its recipe in NORMATIVI, and the
        /// recipe to the category it points to. Only recipes with KEUB_PROIZVODNJA_ID &gt; 0 are
        /// counted. Casting DATUM to DATE puts receipts from different times of one day into one
        /// group. Example: on one day, two lines of the same category with KOLICINA 3 and 2 and
        /// KEUB_MASA 0.5 give UKUPNA_MASA 2.5.
        /// </summary>
        public DataTable vratiKEUBProizvodnju(DateTime datumOd, DateTime datumDo)
        {
            string SQL = " SELECT CAST(RU.DATUM AS DATE) AS DATUM, KP.ID, KP.NAZIV, SUM(RPN.KOLICINA * N.KEUB_MASA) AS UKUPNA_MASA " +
                                                            " FROM " +
                                                            " ( " +
                                                            " 		(RACUN_UGOSTITELJSTVO AS RU " +
                                                            " 		INNER JOIN RACUN_POSTAVKA_NORMATIVI as RPN ON RU.ID = RPN.RACUN) " +
                                                            " 		inner join NORMATIVI AS N ON N.ID = RPN.NORMATIV_ID " +
                                                            " ) " +
                                                            " INNER JOIN KEUB_PROIZVODNJA AS KP ON KEUB_PROIZVODNJA_ID = KP.ID " +
                                                            " where " +
                                                            " ( " +
                                                            "     RU.DATUM  between " + Konstante.vratiDatumZaBazuSaSatomPocetakDana(datumOd) + " and " + Konstante.vratiDatumZaBazuSaSatomKrajDana(datumDo) +
                                                            " ) " +
                                                            "     and N.KEUB_PROIZVODNJA_ID > 0 " +
                                                            " GROUP BY CAST(RU.DATUM AS DATE), KP.ID, KP.NAZIV " +
                                                            " ORDER BY CAST(RU.DATUM AS DATE), KP.ID";

            return DataManager.ExecuteQuery(Konstante.connString, SQL, "KEUB");
        }

        /// <summary>
        /// Returns one row per calendar day and KEUB_POTROSNJA category. Each sold recipe line is
        /// expanded into its SASTAVNICE rows, and each component's material decides the category,
        /// so one sale can add to several categories. The amount is the sold quantity times the
        /// component quantity: 4 portions of a recipe whose component lists 0.2 add 0.8. Only
        /// recipes with KEUB_PROIZVODNJA_ID &gt; 0 count, so a component is left out when its
        /// recipe has no production category, even if its material has a consumption category.
        /// </summary>
        public DataTable vratiKEUBPotrosnju(DateTime datumOd, DateTime datumDo)
        {
            string SQL = "         SELECT  CAST(RU.DATUM AS DATE) AS DATUM, KP.ID, KP.NAZIV, SUM(RPN.KOLICINA * S.KOLICINA) AS UKUPNA_MASA " +
                                                            "     FROM " +
                                                            "     ( " +
                                                            "        ((( " +
                                                            "         RACUN_UGOSTITELJSTVO AS RU " +
                                                            "         INNER JOIN RACUN_POSTAVKA_NORMATIVI as RPN ON RU.ID = RPN.RACUN) " +
                                                            "         inner join NORMATIVI AS N ON N.ID = RPN.NORMATIV_ID) " +
                                                            "         INNER JOIN SASTAVNICE AS S ON S.NORMATIV_ID = N.ID) " +
                                                            "         INNER JOIN MATERIJALI AS M ON M.MaterijalID = S.ID_MATERIJALA " +
                                                            "     ) " +
                                                            "     INNER JOIN KEUB_POTROSNJA AS KP ON M.KEUB_POTROSNJA_ID = KP.ID " +
                                                            "     where " +
                                                            "     ( " +
                                                            "        RU.DATUM  between " + Konstante.vratiDatumZaBazuSaSatomPocetakDana(datumOd) + " and " + Konstante.vratiDatumZaBazuSaSatomKrajDana(datumDo) +
                                                            "     ) " +
                                                            "        and N.KEUB_PROIZVODNJA_ID > 0 AND M.KEUB_POTROSNJA_ID > 0 " +
                                                            "     GROUP BY  CAST(RU.DATUM AS DATE), KP.ID, KP.NAZIV " +
                                                            "     ORDER BY CAST(RU.DATUM AS DATE), KP.ID";

            return DataManager.ExecuteQuery(Konstante.connString, SQL, "KEUB");
        }

        /// <summary>
        /// Returns ungrouped goods-receipt lines, one row per PRIMKA_KALKULACIJE_DETALJI line whose
        /// material has KEUB_POTROSNJA_ID &gt; 0. Each row carries the supplier name from
        /// DOBAVLJACI, the delivery-note number, the receipt date and the quantity, and rows are
        /// ordered by PK.DATUM_PRIJEMA. Because every join is an inner join, a line is dropped when
        /// its receipt, material, category or supplier row is missing.
        /// </summary>
        public DataTable vratiKEUBUlaz(DateTime datumOd, DateTime datumDo)
        {
            string SQL = "SELECT D.NAZIV AS DOBAVLJAC_NAZIV, PK.DOSTAVNICA_BROJ AS DOSTAVNICA_BROJ, " +
                                                        " CAST(PK.DATUM_PRIJEMA AS DATE) AS DATUM_PRIJEMA, PKD.KOLICINA, KP.ID , KP.NAZIV AS KEUB_POTROSNJA_NAZIV " +
                                                        " FROM " +
                                                        "( " +
                                                        "( " +
                                                        "	(PRIMKA_KALKULACIJE_DETALJI AS PKD " +
                                                        "	INNER JOIN PRIMKA_KALKULACIJA AS PK ON PK.ID_KALKULACIJE = PKD.ID_KALKULACIJE) " +
                                                        "	INNER JOIN MATERIJALI AS M ON PKD.ID_MATERIJALA = M.MaterijalID) " +
                                                        "	INNER JOIN KEUB_POTROSNJA AS KP ON KP.ID = M.KEUB_POTROSNJA_ID " +
                                                        ") " +
                                                        "	INNER JOIN DOBAVLJACI AS D ON D.ID = PK.DOBAVLJAČ " +
                                                        " WHERE M.KEUB_POTROSNJA_ID > 0 AND PK.DATUM_PRIJEMA BETWEEN " +
                                                        Konstante.vratiDatumZaBazuSaSatomPocetakDana(datumOd) + " and " + Konstante.vratiDatumZaBazuSaSatomKrajDana(datumDo) +
                                                        " ORDER BY " +
                                                        " PK.DATUM_PRIJEMA ";

            return DataManager.ExecuteQuery(Konstante.connString, SQL, "KEUB");
        }
    }
}
