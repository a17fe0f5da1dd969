using System;
using System.Collections.Generic;
using System.Data;

namespace AlmeNix
{
    /// <summary>
    /// Klasa za upravljanje prometom.
    /// </summary>
    class PrometManager
    {
        /// <summary>
        /// Metoda koja vraća stornirane račune.
        /// </summary>
        /// <param name="datumOd">Parametar koji određuje najstariji datum računa koji će se prikazati. </param>
        /// <param name="datumDo">Parametar koji određuje najmlađi datum računa koji će se prikazati. </param>
        /// <returns>Tablica u kojoj se nalaze stornirani računi.</returns>
        public DataTable vratiStorniraneRacune(DateTime datumOd, DateTime datumDo)
        {
            string uvjetOBlagajni = "";
            if(PodaciOTvrtci.PRIKAZI_PROMET_SAMO_ZA_TRENUTNU_BLAGAJNU)
            {
                // When PRIKAZI_PROMET_SAMO_ZA_TRENUTNU_BLAGAJNU is set, only receipts with this
                // register's device mark (ONU) are listed. The value is inserted unquoted.
                uvjetOBlagajni = " AND RACUN_UGOSTITELJSTVO.ONU = " + PodaciOTvrtci.FISKAL_OZNAKA_NAPLATNOG_UREDJAJA(false, "",  false, null)+ " ";
            }
            // Cancelled receipts are selected by the cancellation time in RACUNI_STORNIRANI, and
            // the employee joined is the one who cancelled, not the one who issued the receipt.
            string sql = "SELECT RACUN_UGOSTITELJSTVO.REDNI_BROJ, RACUN_UGOSTITELJSTVO.OPP, RACUN_UGOSTITELJSTVO.ONU, RACUN_UGOSTITELJSTVO.DATUM, " +
            " ZAPOSLENI.IME, ZAPOSLENI.PREZIME FROM ZAPOSLENI INNER JOIN (RACUN_UGOSTITELJSTVO INNER JOIN RACUNI_STORNIRANI ON " +
            " RACUN_UGOSTITELJSTVO.ID = RACUNI_STORNIRANI.RACUN_ID) ON ZAPOSLENI.ID = RACUNI_STORNIRANI.ZAPOSLENI_ID " +
            " WHERE " + " RACUNI_STORNIRANI.DATUM_VRIJEME BETWEEN " + Konstante.vratiDatumZaBazuSaSatomPocetakDana(datumOd) + " AND "
            + Konstante.vratiDatumZaBazuSaSatomKrajDana(datumDo) + uvjetOBlagajni + " ORDER BY RACUN_UGOSTITELJSTVO.REDNI_BROJ";
            return DataManager.ExecuteQuery(Konstante.connString, sql, "RACUN_UGOSTITELJSTVO");
        }

        /// <summary>
        /// Metoda koja vraća račune sa popustom.
        /// </summary>
        /// <param name="datumOd">Parametar koji određuje najstariji datum računa koji će se prikazati. </param>
        /// <param name="datumDo">Parametar koji određuje najmlađi datum računa koji će se prikazati. </param>
        /// <returns>Tablica u kojoj se nalaze računi sa popustom.</returns>
        public DataTable vratiRacuneSPopustom(DateTime datumOd, DateTime datumDo)
        {
            string uvjetOBlagajni = "";
            if (PodaciOTvrtci.PRIKAZI_PROMET_SAMO_ZA_TRENUTNU_BLAGAJNU)
            {
                uvjetOBlagajni = " AND RACUN_UGOSTITELJSTVO.ONU = " + PodaciOTvrtci.FISKAL_OZNAKA_NAPLATNOG_UREDJAJA(false, "", false, null) + " ";
            }
            string sql = "SELECT RACUN_UGOSTITELJSTVO.REDNI_BROJ, RACUN_UGOSTITELJSTVO.OPP, RACUN_UGOSTITELJSTVO.ONU, RACUN_UGOSTITELJSTVO.DATUM, " +
            " ZAPOSLENI.IME, ZAPOSLENI.PREZIME, SUM(CIJENA * KOLICINA), SUM(CIJENA_UKUPNO), SUM( ((CIJENA * KOLICINA) - CIJENA_UKUPNO)) AS UKUPNI_POPUST_U_VALUTI " +
            " FROM ZAPOSLENI INNER JOIN (RACUN_UGOSTITELJSTVO INNER JOIN RACUN_POSTAVKA_NORMATIVI ON " +
            " RACUN_UGOSTITELJSTVO.ID = RACUN_POSTAVKA_NORMATIVI.RACUN) ON ZAPOSLENI.ID = " +
            " RACUN_UGOSTITELJSTVO.ZAPOSLENI  " +
            " WHERE " + " RACUN_UGOSTITELJSTVO.DATUM BETWEEN " + Konstante.vratiDatumZaBazuSaSatomPocetakDana(datumOd) + " AND "
            + Konstante.vratiDatumZaBazuSaSatomKrajDana(datumDo) + uvjetOBlagajni + " AND POPUST<> 0 " +
            "  GROUP BY RACUN_UGOSTITELJSTVO.REDNI_BROJ, RACUN_UGOSTITELJSTVO.OPP, RACUN_UGOSTITELJSTVO.ONU, RACUN_UGOSTITELJSTVO.DATUM, " +
            " ZAPOSLENI.IME, ZAPOSLENI.PREZIME " +
            " ORDER BY RACUN_UGOSTITELJSTVO.REDNI_BROJ";
            return DataManager.ExecuteQuery(Konstante.connString, sql, "RACUN_UGOSTITELJSTVO");
        }

        /// <summary>
        /// Metoda koja vraća knjigu prometa.
        /// </summary>
        /// <param name="datumOd">Parametar koji određuje najstariji datum računa koji će se prikazati. </param>
        /// <param name="datumDo">Parametar koji određuje najmlađi datum računa koji će se prikazati. </param>
        /// <returns>Tablica u kojoj se nalazi promet po datumima.</returns>
        public DataTable vratiKnjiguPrometa(DateTime datumOd, DateTime datumDo)
        {
            string uvjetOBlagajni = "";
            if (PodaciOTvrtci.PRIKAZI_PROMET_SAMO_ZA_TRENUTNU_BLAGAJNU)
            {
                uvjetOBlagajni = " AND ONU = " + PodaciOTvrtci.FISKAL_OZNAKA_NAPLATNOG_UREDJAJA(false, "", false, null);
            }
            // Grouping is on the stored DATUM value, so there is one row per distinct value of
            // that column.
            string sql = " SELECT DATUM, SUM(UKUPNO) AS SVOTA FROM RACUN_UGOSTITELJSTVO " +
                " WHERE DATUM >= " + Konstante.vratiDatumZaBazuSaSatomPocetakDana(datumOd) + " And DATUM <= " +
                Konstante.vratiDatumZaBazuSaSatomKrajDana(datumDo) + uvjetOBlagajni + " GROUP BY DATUM ORDER BY DATUM";
            return DataManager.ExecuteQuery(Konstante.connString, sql, "RACUN_UGOSTITELJSTVO");
        }

        /// <summary>
        /// Metoda koja vraća promet po satima.
        /// </summary>
        /// <param name="odDatum">Parametar koji označava od kojeg datuma se promet prikazuje. </param>
        /// <param name="doDatuma">Parametar koji označava do kojeg datuma se promet prikazuje. </param>
        /// <returns>Tablica u kojoj se nalazi promet po satima.</returns>
        public DataTable vratiPrometPoSatima(DateTime odDatum, DateTime doDatuma)
        {
            // DATEPART(HOUR) yields 0–23, so there is at most one row per hour of the day, summed
            // across every day in the range.
            string sql = "SELECT DATEPART(HOUR, VRIJEME), SUM(UKUPNO) AS SUMA "
            + " FROM RACUN_UGOSTITELJSTVO WHERE DATUM BETWEEN "
            + Konstante.vratiDatumZaBazuSaSatomPocetakDana(odDatum) + " AND " + Konstante.vratiDatumZaBazuSaSatomKrajDana(doDatuma)
            + " GROUP BY DATEPART(HOUR, VRIJEME)";
            DataTable racuni = DataManager.ExecuteQuery(Konstante.connString, sql, "RACUN_UGOSTITELJSTVO");
            // An empty result is returned as null, not as an empty table, so callers must check
            // for null.
            if (racuni != null && racuni.Rows.Count != 0)
            {
                return racuni;
            }
            else return null;
        }

        /// <summary>
        /// Metoda koja vraća promet po normativima.
        /// </summary>
        /// <param name="datumOd">Parametar koji označava od kojeg datuma se promet prikazuje. </param>
        /// <param name="datumDo">Parametar koji označava do kojeg datuma se promet prikazuje. </param>
        /// <param name="zaposleniId">ID zaposlenog.</param>
        /// <param name="poDatumuIspisaUmjestoDatumuKnjizenja">Dodajemo ovaj parametar da bi mogli koristiti nove funkcionalnosti koje koriste datum i sat ispisa računa</param>
        /// <returns>Tablica u kojoj se nalazi promet po normativima.</returns>
        public DataTable vratiPrometPoNormativu(DateTime datumOd, DateTime datumDo, int zaposleniId = -1, bool poDatumuIspisaUmjestoDatumuKnjizenja = false)
        {
            // By default whole days are matched on the booking date. With the print-date option,
            // DATUM_ISPISA is compared against the exact times passed in, so partial days are
            // possible.
            string nazivStupcaDatuma = "DATUM"; string datumOdZaUpit = Konstante.vratiDatumZaBazuSaSatomPocetakDana(datumOd); string datumDoZaUpit = Konstante.vratiDatumZaBazuSaSatomKrajDana(datumDo);
            if (poDatumuIspisaUmjestoDatumuKnjizenja)
            {
                // In print-date mode the bounds keep the caller's time of day instead of being
                // widened to start and end of day.
                nazivStupcaDatuma = "DATUM_ISPISA"; datumOdZaUpit = Konstante.vratiDatumZaBazuSaSatom(datumOd); datumDoZaUpit = Konstante.vratiDatumZaBazuSaSatom(datumDo);
            }
            string uvjetZaposlenog = "";
            if (zaposleniId != -1)
            {
                // The condition ends with AND because the date condition is always appended after
                // it in the WHERE clause.
                uvjetZaposlenog = "RACUN_UGOSTITELJSTVO.ZAPOSLENI = " + zaposleniId + " AND ";
            }
            string sqlCommand =
            " SELECT NORMATIVI.ID, NORMATIVI.NAZIV, NORMATIVI.JEDINICA_MJERE, RACUN_POSTAVKA_NORMATIVI.CIJENA, "
            + " Sum(RACUN_POSTAVKA_NORMATIVI.KOLICINA) AS KOLICINA_SVEUKUPNO, "
            + " Sum(RACUN_POSTAVKA_NORMATIVI.CIJENA_UKUPNO) AS CIJENA_SVEUKUPNO "
            + " FROM (RACUN_POSTAVKA_NORMATIVI INNER JOIN NORMATIVI ON "
            + " RACUN_POSTAVKA_NORMATIVI.NORMATIV_ID=NORMATIVI.ID) INNER JOIN RACUN_UGOSTITELJSTVO "
            + " ON RACUN_POSTAVKA_NORMATIVI.RACUN=RACUN_UGOSTITELJSTVO.ID "
            + " WHERE " + uvjetZaposlenog + " RACUN_UGOSTITELJSTVO." + nazivStupcaDatuma + " >= "
            + datumOdZaUpit + " AND RACUN_UGOSTITELJSTVO." + nazivStupcaDatuma + " <= "
            + datumDoZaUpit
            + " GROUP BY NORMATIVI.ID, NORMATIVI.NAZIV, NORMATIVI.JEDINICA_MJERE, RACUN_POSTAVKA_NORMATIVI.CIJENA ORDER BY NORMATIVI.ID";
            // One row per normativ and unit price, so an item sold at two prices appears twice.
            return DataManager.ExecuteQuery(Konstante.connString, sqlCommand, "RACUN_UGOSTITELJSTVO");
        }

        /// <summary>
        /// Metoda koja vraća promet za određene ID-jeve zaposlenika.
        /// </summary>
        /// <param name="datumOd">Parametar koji označava od kojeg datuma se promet prikazuje. </param>
        /// <param name="datumDo">Parametar koji označava do kojeg datuma se promet prikazuje. </param>
        /// <param name="poDatumuIspisaUmjestoDatumuKnjizenja">Dodajemo ovaj parametar da bi mogli koristiti nove funkcionalnosti koje koriste datum i sat ispisa računa</param>
        /// <returns>Tablica u kojoj se nalazi promet za zaposlenike koji su imali knjiženu bar jednu stavku </returns>
        public DataTable vratiZaposleneIDjeveSaRacuna(DateTime datumOd, DateTime datumDo, bool poDatumuIspisaUmjestoDatumuKnjizenja = false)
        {
            // The query is built for the booking date and rebuilt completely in print-date mode,
            // where the bounds also keep their time of day.
            string nazivStupcaDatuma = "DATUM";
            string sqlCommand = 
            " SELECT DISTINCT ZAPOSLENI.ID, ZAPOSLENI.IME, ZAPOSLENI.PREZIME FROM ZAPOSLENI INNER JOIN "
            + " RACUN_UGOSTITELJSTVO ON RACUN_UGOSTITELJSTVO.ZAPOSLENI = ZAPOSLENI.ID WHERE  " +
            " RACUN_UGOSTITELJSTVO." + nazivStupcaDatuma + " >= "
            + Konstante.vratiDatumZaBazuSaSatomPocetakDana(datumOd) + " AND RACUN_UGOSTITELJSTVO." + nazivStupcaDatuma + " <= "
            + Konstante.vratiDatumZaBazuSaSatomKrajDana(datumDo);
            if (poDatumuIspisaUmjestoDatumuKnjizenja)
            {
                // In this mode both the column and the bound formatting change, so the whole
                // command is replaced rather than patched.
                nazivStupcaDatuma = "DATUM_ISPISA";
                sqlCommand =
                " SELECT DISTINCT ZAPOSLENI.ID, ZAPOSLENI.IME, ZAPOSLENI.PREZIME FROM ZAPOSLENI INNER JOIN "
                + " RACUN_UGOSTITELJSTVO ON RACUN_UGOSTITELJSTVO.ZAPOSLENI = ZAPOSLENI.ID WHERE  " +
                " RACUN_UGOSTITELJSTVO." + nazivStupcaDatuma + " >= "
                + Konstante.vratiDatumZaBazuSaSatom(datumOd) + " AND RACUN_UGOSTITELJSTVO." + nazivStupcaDatuma + " <= "
                + Konstante.vratiDatumZaBazuSaSatom(datumDo);
            }
            return DataManager.ExecuteQuery(Konstante.connString, sqlCommand, "RACUN_UGOSTITELJSTVO");
        }

        /// <summary>
        /// Metoda koja vraća promet po normativu za svaki porez zasebno.
        /// </summary>
        /// <param name="datumOd">Parametar koji označava od kojeg datuma se promet prikazuje. </param>
        /// <param name="datumDo">Parametar koji označava do kojeg datuma se promet prikazuje. </param>
        /// <param name="zaposleniId">ID zaposlenog čiji promet gledamo.</param>
        /// <param name="nacinPlacanja">Način plaćanja za koji dohvaćamo račune.</param>
        /// <param name="porezneGrupeIds">ID-jevi poreznih grupa koje uzimamo.</param>
        /// <returns>Tablica u kojoj se od parametara nalazi promet po svakom normativu.</returns>
        public DataTable vratiPrometPoNormativuSaPorezima(DateTime datumOd, DateTime datumDo, int zaposleniId = -1, string[] nacinPlacanja = null, 
            PoreziComboBox.PorezObject[] porezneGrupeIds = null)
        {
            string uvjetZaposlenog = "";
            if (zaposleniId != -1)
            {
                uvjetZaposlenog = "RACUN_UGOSTITELJSTVO.ZAPOSLENI = " + zaposleniId + " AND ";
            }
            string uvjetNacinaPlacanja = "";
            if (nacinPlacanja != null && nacinPlacanja.Length != 0)
            {
                string strNacinaPlacanja = "";
                foreach (string nacinPlaToAdd in nacinPlacanja)
                    strNacinaPlacanja += ",'" + (nacinPlaToAdd ?? "").Replace("'", "''") + "'";

                // Remove(0, 1) drops the leading comma. Example: {"G", "K"} gives IN ('G','K'). An
                // empty or null array adds no condition, so all payment methods are included.
                uvjetNacinaPlacanja = " RACUN_UGOSTITELJSTVO.NACIN_PLACANJA IN (" + strNacinaPlacanja.Remove(0, 1) + ") AND ";
            }
            string uvjetPoreznihGrupa = "";
            if (porezneGrupeIds != null && porezneGrupeIds.Length != 0)
            {
                string porezneGrupeStr = "";
                foreach (PoreziComboBox.PorezObject porezTek in porezneGrupeIds)
                    porezneGrupeStr += "," + porezTek.Value;
                // This condition starts with AND because it follows the date bounds. The employee
                // and payment conditions end with AND because they come before them.
                uvjetPoreznihGrupa = " AND POREZNE_GRUPE.ID IN (" + porezneGrupeStr.Remove(0, 1) + ") ";
            }
            string sqlCommand =
            " SELECT NORMATIVI.ID, NORMATIVI.NAZIV, NORMATIVI.JEDINICA_MJERE, RACUN_POSTAVKA_NORMATIVI.CIJENA, "
            + " Sum(RACUN_POSTAVKA_NORMATIVI.KOLICINA) AS KOLICINA_SVEUKUPNO, Sum(RACUN_POSTAVKA_NORMATIVI.CIJENA_UKUPNO) AS CIJENA_SVEUKUPNO, "
            + " (Sum(RACUN_POSTAVKA_NORMATIVI.CIJENA_UKUPNO)" 
                + " / (1 +(RACUN_POSTAVKA_NORMATIVI.STOPA_PDV + RACUN_POSTAVKA_NORMATIVI.STOPA_PNP)/100) ) AS UKUPNO_BEZ_POREZA,"
            + " ((Sum(RACUN_POSTAVKA_NORMATIVI.CIJENA_UKUPNO)" 
                + " / (1 +(RACUN_POSTAVKA_NORMATIVI.STOPA_PDV + RACUN_POSTAVKA_NORMATIVI.STOPA_PNP)/100) )" 
                + " *  RACUN_POSTAVKA_NORMATIVI.STOPA_PDV /100) AS IZNOS_PDV, "
            + " ((Sum(RACUN_POSTAVKA_NORMATIVI.CIJENA_UKUPNO)" 
                + " / (1 +(RACUN_POSTAVKA_NORMATIVI.STOPA_PDV + RACUN_POSTAVKA_NORMATIVI.STOPA_PNP)/100) )" 
                + " *  RACUN_POSTAVKA_NORMATIVI.STOPA_PNP /100) AS IZNOS_PNP, "
            + " RACUN_POSTAVKA_NORMATIVI.STOPA_PDV AS STOPA_PDV, RACUN_POSTAVKA_NORMATIVI.STOPA_PNP AS STOPA_PNP "
            + " FROM " +
            "  ((RACUN_POSTAVKA_NORMATIVI INNER JOIN NORMATIVI ON RACUN_POSTAVKA_NORMATIVI.NORMATIV_ID = NORMATIVI.ID)" 
            + " INNER JOIN RACUN_UGOSTITELJSTVO ON RACUN_POSTAVKA_NORMATIVI.RACUN = RACUN_UGOSTITELJSTVO.ID) " 
            + " INNER JOIN POREZNE_GRUPE ON NORMATIVI.POREZNA_GRUPA_ID = POREZNE_GRUPE.ID "
            + " WHERE " + uvjetZaposlenog + uvjetNacinaPlacanja + " RACUN_UGOSTITELJSTVO.DATUM >= "
            + Konstante.vratiDatumZaBazuSaSatomPocetakDana(datumOd) + " AND RACUN_UGOSTITELJSTVO.DATUM <= "
            + Konstante.vratiDatumZaBazuSaSatomKrajDana(datumDo)
            + uvjetPoreznihGrupa
            + " GROUP BY NORMATIVI.ID, NORMATIVI.NAZIV, NORMATIVI.JEDINICA_MJERE, RACUN_POSTAVKA_NORMATIVI.CIJENA, " +
            "RACUN_POSTAVKA_NORMATIVI.STOPA_PDV, RACUN_POSTAVKA_NORMATIVI.STOPA_PNP";
            return DataManager.ExecuteQuery(Konstante.connString, sqlCommand, "RACUN_UGOSTITELJSTVO");
        }

        /// <summary>
        /// Metoda koja vraća promet po zaposlenima.
        /// </summary>
        /// <param name="datumOd">Parametar koji označava od kojeg datuma se promet prikazuje. </param>
        /// <param name="datumDo">Parametar koji označava do kojeg datuma se promet prikazuje. </param>
        /// <returns>Tablica u kojoj se od parametara nalazi promet za sve zaposlene.</returns>
        public DataTable vratiPrometPoZaposlenima(DateTime datumOd, DateTime datumDo)
        {
            string uvjetOBlagajni = "";
            if (PodaciOTvrtci.PRIKAZI_PROMET_SAMO_ZA_TRENUTNU_BLAGAJNU)
            {
                uvjetOBlagajni = " AND ONU = " + PodaciOTvrtci.FISKAL_OZNAKA_NAPLATNOG_UREDJAJA(false, "", false, null)+" ";
            }
            // The total per employee comes from the receipt totals (UKUPNO), not from the
            // payment-split rows.
            string sqlCommand = "SELECT ZAPOSLENI.ID, ZAPOSLENI.IME, ZAPOSLENI.PREZIME, SUM(RACUN_UGOSTITELJSTVO.UKUPNO) " +
            "AS UKUPNO_PO_ZAPOSLENOME FROM RACUN_UGOSTITELJSTVO INNER JOIN ZAPOSLENI ON RACUN_UGOSTITELJSTVO.ZAPOSLENI=ZAPOSLENI.ID " +
            " WHERE RACUN_UGOSTITELJSTVO.DATUM >= " + Konstante.vratiDatumZaBazuSaSatomPocetakDana(datumOd) + " AND RACUN_UGOSTITELJSTVO.DATUM <= "
            + Konstante.vratiDatumZaBazuSaSatomKrajDana(datumDo) + uvjetOBlagajni +
            " GROUP BY ZAPOSLENI.ID, ZAPOSLENI.IME, ZAPOSLENI.PREZIME";
            return DataManager.ExecuteQuery(Konstante.connString, sqlCommand, "RACUN_UGOSTITELJSTVO");
        }

        /// <summary>
        /// Metoda koja vraća promet po zaposlenima grupirano po načinu plaćanja.
        /// </summary>
        /// <param name="datumOd">Parametar koji označava od kojeg datuma se promet prikazuje. </param>
        /// <param name="datumDo">Parametar koji označava do kojeg datuma se promet prikazuje. </param>
        /// <returns>Tablica u kojoj se od parametara nalazi promet po svim zaposlenima grupiranih po načinu plaćanja.</returns>
        public DataTable vratiPrometPoZaposlenimaPoNacinuPlacanja(DateTime datumOd, DateTime datumDo)
        {
            string uvjetOBlagajni = "";
            if (PodaciOTvrtci.PRIKAZI_PROMET_SAMO_ZA_TRENUTNU_BLAGAJNU)
            {
                uvjetOBlagajni = " AND ONU = " + PodaciOTvrtci.FISKAL_OZNAKA_NAPLATNOG_UREDJAJA(false, "", false, null) + " ";
            }
            string sqlCommand = "SELECT ZAPOSLENI.ID, ZAPOSLENI.IME, ZAPOSLENI.PREZIME, RACUN_UGOSTITELJSTVO.NACIN_PLACANJA, SUM(RACUN_UGOSTITELJSTVO.UKUPNO) " +
            "AS UKUPNO_PO_ZAPOSLENOME FROM RACUN_UGOSTITELJSTVO INNER JOIN ZAPOSLENI ON RACUN_UGOSTITELJSTVO.ZAPOSLENI=ZAPOSLENI.ID " +
            " WHERE RACUN_UGOSTITELJSTVO.DATUM >= " + Konstante.vratiDatumZaBazuSaSatomPocetakDana(datumOd) + " AND RACUN_UGOSTITELJSTVO.DATUM <= "
            + Konstante.vratiDatumZaBazuSaSatomKrajDana(datumDo) + uvjetOBlagajni +
            " GROUP BY ZAPOSLENI.ID, ZAPOSLENI.IME, ZAPOSLENI.PREZIME, RACUN_UGOSTITELJSTVO.NACIN_PLACANJA " +
            " ORDER BY ZAPOSLENI.ID";
            return DataManager.ExecuteQuery(Konstante.connString, sqlCommand, "RACUN_UGOSTITELJSTVO");
        }

        /// <summary>
        /// Metoda koja vraća napojnice po zaposlenima i načinu plaćanja.
        /// </summary>
        /// <param name="datumOd">Parametar koji označava od kojeg datuma se promet prikazuje. </param>
        /// <param name="datumDo">Parametar koji označava do kojeg datuma se promet prikazuje. </param>
        /// <returns>Tablica u kojoj se od parametara nalaze napojnice po zaposlenima i načinu plaćanja.</returns>
        public DataTable vratiNapojnicePoZaposlenimaPoNacinuPlacanja(DateTime datumOd, DateTime datumDo)
        {
            string uvjetOBlagajni = "";
            if (PodaciOTvrtci.PRIKAZI_PROMET_SAMO_ZA_TRENUTNU_BLAGAJNU)
            {
                uvjetOBlagajni = " AND ONU = " + PodaciOTvrtci.FISKAL_OZNAKA_NAPLATNOG_UREDJAJA(false, "", false, null) + " ";
            }
            // Rows with a zero tip are excluded before grouping, so only employees with tips
            // appear.
            string sqlCommand = "SELECT ZAPOSLENI.ID, ZAPOSLENI.IME, ZAPOSLENI.PREZIME, RACUN_UGOSTITELJSTVO.NACIN_PLACANJA_NAPOJNICE, " +
            " SUM(IZNOS_NAPOJNICE) AS IZNOS_NAPOJNICE FROM RACUN_UGOSTITELJSTVO INNER JOIN ZAPOSLENI ON RACUN_UGOSTITELJSTVO.ZAPOSLENI=ZAPOSLENI.ID " +
            " WHERE IZNOS_NAPOJNICE<>0 AND RACUN_UGOSTITELJSTVO.DATUM >= " + Konstante.vratiDatumZaBazuSaSatomPocetakDana(datumOd) + " AND RACUN_UGOSTITELJSTVO.DATUM <= "
            + Konstante.vratiDatumZaBazuSaSatomKrajDana(datumDo) + uvjetOBlagajni +
            " GROUP BY ZAPOSLENI.ID, ZAPOSLENI.IME, ZAPOSLENI.PREZIME, RACUN_UGOSTITELJSTVO.NACIN_PLACANJA_NAPOJNICE " +
            " ORDER BY ZAPOSLENI.ID";
            return DataManager.ExecuteQuery(Konstante.connString, sqlCommand, "RACUN_UGOSTITELJSTVO");
        }

        /// <summary>
        /// Metoda koja vraća iznos gotovinskih napojnica.
        /// </summary>
        /// <param name="datumOd">Parametar koji označava od kojeg datuma se promet prikazuje. </param>
        /// <param name="datumDo">Parametar koji označava do kojeg datuma se promet prikazuje. </param>
        /// <param name="zaposleniId">ID zaposlenog za kojeg provjeravamo gotovinske napojnice.</param>
        /// <returns>Vraća iznos svih gotovinskih napojnica za određenog zaposlenika ili za sve zaposlene u određenom periodu</returns>
        public double vratiIznosGotovinskihNapojnica(DateTime datumOd, DateTime datumDo, int zaposleniId = int.MinValue)
        {
            string uvjetOBlagajni = "";
            if (PodaciOTvrtci.PRIKAZI_PROMET_SAMO_ZA_TRENUTNU_BLAGAJNU)
            {
                uvjetOBlagajni = " AND ONU = " + PodaciOTvrtci.FISKAL_OZNAKA_NAPLATNOG_UREDJAJA(false, "", false, null) + " ";
            }
            string uvjetZaposleni = "";
            // int.MinValue means "all employees" here, while other methods in this class use -1
            // for the same purpose.
            if (zaposleniId != int.MinValue)
            {
                uvjetZaposleni = " AND RACUN_UGOSTITELJSTVO.ZAPOSLENI = " + zaposleniId + " ";
            }
            // The CASE turns the NULL sum from a period with no cash tips into 0, so SelectDouble
            // always gets a number.
            string sqlCommand = "SELECT CASE WHEN SUM (IZNOS_NAPOJNICE) IS NULL THEN 0 ELSE SUM(IZNOS_NAPOJNICE) END AS IZNOS_NAPOJNICE FROM RACUN_UGOSTITELJSTVO " +
            " WHERE " + 
            "  NACIN_PLACANJA_NAPOJNICE  =  " + 
            Konstante.vratiStringZaBazu(Konstante.nacinaPlacanjaGotovina) + 
            " AND RACUN_UGOSTITELJSTVO.DATUM >= " + Konstante.vratiDatumZaBazuSaSatomPocetakDana(datumOd) + " AND RACUN_UGOSTITELJSTVO.DATUM <= "
            + Konstante.vratiDatumZaBazuSaSatomKrajDana(datumDo) + uvjetOBlagajni + uvjetZaposleni;
            return DataManager.SelectDouble(sqlCommand);
        }

        /// <summary>
        /// Metoda koja vraća promet po načinu plaćanja.
        /// </summary>
        /// <param name="datumOd">Parametar koji označava od kojeg datuma se promet prikazuje. </param>
        /// <param name="datumDo">Parametar koji označava do kojeg datuma se promet prikazuje. </param>
        /// <param name="zaposleniId">ID zaposlenog za kojeg provjeravamo promet.</param>
        /// <returns>Vraća promet po načinu plaćanja za određenog zaposlenika ili za sve zaposlene u određenom periodu</returns>
        public DataTable vratiPrometPoNacinuPlacanja(DateTime datumOd, DateTime datumDo, int zaposleniId = int.MinValue)
        {
            string uvjetOBlagajni = "";
            if (PodaciOTvrtci.PRIKAZI_PROMET_SAMO_ZA_TRENUTNU_BLAGAJNU)
            {
                uvjetOBlagajni = " AND ONU = " + PodaciOTvrtci.FISKAL_OZNAKA_NAPLATNOG_UREDJAJA(false, "", false, null) + " ";
            }
            string uvjetZaposleni = "";
            if (zaposleniId != int.MinValue)
            {
                uvjetZaposleni = " AND RACUN_UGOSTITELJSTVO.ZAPOSLENI = " + zaposleniId + " ";
            }
            // Amounts come from NACIN_PLACANJA_RACUNA, so a receipt split across methods adds to
            // each method separately.
            string sqlCommand = "SELECT SUM (NACIN_PLACANJA_RACUNA.IZNOS) AS UKUPNO_GRUPIRANO_PO_NACINU_PLACANJA, NACIN_PLACANJA_RACUNA.NACIN_PLACANJA" +
            " FROM NACIN_PLACANJA_RACUNA INNER JOIN RACUN_UGOSTITELJSTVO " +
            " ON NACIN_PLACANJA_RACUNA.RACUN_ID = RACUN_UGOSTITELJSTVO.ID WHERE " +
            " RACUN_UGOSTITELJSTVO.DATUM >= " + Konstante.vratiDatumZaBazuSaSatomPocetakDana(datumOd) + " AND RACUN_UGOSTITELJSTVO.DATUM <= "
            + Konstante.vratiDatumZaBazuSaSatomKrajDana(datumDo) + uvjetOBlagajni + uvjetZaposleni +
            " GROUP BY NACIN_PLACANJA_RACUNA.NACIN_PLACANJA";
            return DataManager.ExecuteQuery(Konstante.connString, sqlCommand, "RACUN_UGOSTITELJSTVO");
        }

        /// <summary>
        /// Metoda koja vraća promet za određeni način plaćanja.
        /// </summary>
        /// <param name="datumOd">Parametar koji označava od kojeg datuma se promet prikazuje. </param>
        /// <param name="datumDo">Parametar koji označava do kojeg datuma se promet prikazuje. </param>
        /// <param name="nacinPlacanja">Način plaćanja.</param>
        /// <returns>Vraća ukupan promet za određeni način plaćanja u određenom vremenskom periodu</returns>
        public double vratiPrometZaNacinPlacanja(DateTime datumOd, DateTime datumDo, string nacinPlacanja)
        {
            string sqlCommand = "SELECT ISNULL(SUM (NACIN_PLACANJA_RACUNA.IZNOS), 0) AS UKUPNO_GRUPIRANO_PO_NACINU_PLACANJA" +
            " FROM NACIN_PLACANJA_RACUNA INNER JOIN RACUN_UGOSTITELJSTVO " +
            " ON NACIN_PLACANJA_RACUNA.RACUN_ID = RACUN_UGOSTITELJSTVO.ID WHERE " +
            " RACUN_UGOSTITELJSTVO.DATUM >= " + Konstante.vratiDatumZaBazuSaSatomPocetakDana(datumOd) + " AND RACUN_UGOSTITELJSTVO.DATUM <= "
            + Konstante.vratiDatumZaBazuSaSatomKrajDana(datumDo) +" AND NACIN_PLACANJA_RACUNA.NACIN_PLACANJA = '" + (nacinPlacanja ?? "").Replace("'", "''") +"'";
            return Convert.ToDouble(DataManager.ExecuteQuery(Konstante.connString, sqlCommand, "RACUN_UGOSTITELJSTVO").Rows[0][0].ToString());
        }

        /// <summary>
        /// Metoda koja vrača utrošak materijala.
        /// </summary>
        /// <param name="datumOd">Datum od; ne koristi se u upitu. </param>
        /// <param name="datumDo">Datum do; ne koristi se u upitu. </param>
        /// <returns>Utrošak materijala zapisan u tablici utroška.</returns>
        public DataTable vratiUtrosakMaterijala(DateTime datumOd, DateTime datumDo)
        {
            // The date parameters are not used. The table holds whatever the last
            // napraviIznosaUtrosakMaterijala call wrote.
            string sql = "select * from UGOSTITELJSTVO_UTROSAK_MATERIJALA";
            return DataManager.ExecuteQuery(Konstante.connString, sql, "RACUN_UGOSTITELJSTVO");
        }

        /// <summary>
        /// Metoda koja vraća iznos nabavnog troška za normativ u ovisnosti o tome da li se kaže da se uzimaju sastavnice sa trenutnim datumom (funkcija PodaciOTvrtci.NORMATIVE_SASTAVNICE_VEZI_NA_DATUM_PRIMJENE) ili datumom primjene sa računa.
        /// </summary>
        /// <param name="normativId">ID normativa za koji se dohvaća nabavni trošak.</param>
        /// <param name="datumPrimjene">Datum prema kojem se gledaju sastavnice ako se te sastavnice vežu na datum primjene.</param>
        /// <returns>Iznos nabavnog troška za uzeti normativ.</returns>
        public DataTable vratiNabavniTrosakZaNormativ(int normativId, DateTime datumPrimjene)
        {
            string sql = "";
            if (PodaciOTvrtci.NORMATIVE_SASTAVNICE_VEZI_NA_DATUM_PRIMJENE)
            {
                // Purchase cost per piece is the sum of quantity × purchase price, with VAT added
                // at the material's rate. Grouping by StupanjPDV gives one row per VAT rate.
                // Example: 0.5 × 4.00 + 1 × 2.00 = 4.00, VAT 25 adds 1.00, total 5.00.
                sql = " SELECT SUM(SASTAVNICE.KOLICINA * CJENIK_MATERIJALA_NABAVNE_CIJENE_NA_DATUM.NABAVNA_CIJENA) AS UKUPNO_NABAVNA_ZA_KOMAD, SUM(SASTAVNICE.KOLICINA * CJENIK_MATERIJALA_NABAVNE_CIJENE_NA_DATUM.NABAVNA_CIJENA) * MATERIJALI.StupanjPDV/100 AS UKUPNO_NABAVNI_PDV_ZA_KOMAD, (SUM(SASTAVNICE.KOLICINA * CJENIK_MATERIJALA_NABAVNE_CIJENE_NA_DATUM.NABAVNA_CIJENA) " +
                    "  +SUM(SASTAVNICE.KOLICINA * CJENIK_MATERIJALA_NABAVNE_CIJENE_NA_DATUM.NABAVNA_CIJENA) * MATERIJALI.StupanjPDV/100) AS SVEUKUPNO_ZA_KOMAD, MATERIJALI.StupanjPDV AS STOPA_PDV_A " +
                    " FROM MATERIJALI INNER JOIN (CJENIK_MATERIJALA_NABAVNE_CIJENE_NA_DATUM INNER JOIN SASTAVNICE ON CJENIK_MATERIJALA_NABAVNE_CIJENE_NA_DATUM.MATERIJAL_ID = SASTAVNICE.ID_MATERIJALA) ON MATERIJALI.MaterijalID = SASTAVNICE.ID_MATERIJALA " +  
                    " WHERE " +
                    " SASTAVNICE.NORMATIV_ID  = " + normativId + 
                    "  AND SASTAVNICE.DATUM_PRIMJENE IN (SELECT MAX(S2.DATUM_PRIMJENE) " +
                " FROM SASTAVNICE S2 WHERE S2.NORMATIV_ID = SASTAVNICE.NORMATIV_ID AND " +
                " S2.DATUM_PRIMJENE <= " + Konstante.vratiDatumZaBazuSaSatomPocetakDana(datumPrimjene) +
                ")  GROUP BY MATERIJALI.StupanjPDV";
            }
            else
            {
                // Without date-bound components, all SASTAVNICE rows of the normativ are summed,
                // whatever their DATUM_PRIMJENE.
                sql = " SELECT SUM(SASTAVNICE.KOLICINA * CJENIK_MATERIJALA_NABAVNE_CIJENE_NA_DATUM.NABAVNA_CIJENA) AS UKUPNO_NABAVNA_ZA_KOMAD, SUM(SASTAVNICE.KOLICINA * CJENIK_MATERIJALA_NABAVNE_CIJENE_NA_DATUM.NABAVNA_CIJENA) * MATERIJALI.StupanjPDV/100 AS UKUPNO_NABAVNI_PDV_ZA_KOMAD, (SUM(SASTAVNICE.KOLICINA * CJENIK_MATERIJALA_NABAVNE_CIJENE_NA_DATUM.NABAVNA_CIJENA) " +
                    "  +SUM(SASTAVNICE.KOLICINA * CJENIK_MATERIJALA_NABAVNE_CIJENE_NA_DATUM.NABAVNA_CIJENA) * MATERIJALI.StupanjPDV/100) AS SVEUKUPNO_ZA_KOMAD, MATERIJALI.StupanjPDV AS STOPA_PDV_A " +
                    " FROM MATERIJALI INNER JOIN (CJENIK_MATERIJALA_NABAVNE_CIJENE_NA_DATUM INNER JOIN SASTAVNICE ON CJENIK_MATERIJALA_NABAVNE_CIJENE_NA_DATUM.MATERIJAL_ID = SASTAVNICE.ID_MATERIJALA) ON MATERIJALI.MaterijalID = SASTAVNICE.ID_MATERIJALA " +
                    " WHERE SASTAVNICE.NORMATIV_ID  = " + normativId +
                    "  GROUP BY MATERIJALI.StupanjPDV";
            }
            return DataManager.ExecuteQuery(Konstante.connString, sql, "NABAVNI_TROSAK");
        }

        /// <summary>
        /// Metoda koja dohvaća stvarni utrošak u ugostiteljstvu po materijalu.
        /// </summary>
        /// <param name="datumOd">Parametar koji određuje najstariji datum računa koji će se uključiti u obračun. </param>
        /// <param name="datumDo">Parametar koji određuje najmlađi datum računa koji će se uključiti u obračun. </param>
        /// <returns>Vraća true ili false u ovisnosti o tome da li je utrošak dohvaćen uspješno</returns>
        public bool napraviIznosaUtrosakMaterijala(DateTime datumOd, DateTime datumDo)
        {
            string sql = 
            " SELECT MATERIJALI.MaterijalID, " + 
            " MATERIJALI.JedinicaMjere, " +
            " SUM(RACUN_POSTAVKA_NORMATIVI.KOLICINA*SASTAVNICE.KOLICINA) as KOLICINA " + 
            " FROM (SASTAVNICE INNER JOIN MATERIJALI ON SASTAVNICE.ID_MATERIJALA =" +
            " MATERIJALI.MaterijalID) INNER JOIN (RACUN_POSTAVKA_NORMATIVI INNER JOIN" +
            " RACUN_UGOSTITELJSTVO ON RACUN_POSTAVKA_NORMATIVI.RACUN=RACUN_UGOSTITELJSTVO.ID) " +
            " ON SASTAVNICE.NORMATIV_ID=RACUN_POSTAVKA_NORMATIVI.NORMATIV_ID " +
            " WHERE RACUN_UGOSTITELJSTVO.DATUM Between " + Konstante.vratiDatumZaBazuSaSatomPocetakDana(datumOd) + " And " +
            Konstante.vratiDatumZaBazuSaSatomKrajDana(datumDo) + 
            (PodaciOTvrtci.NORMATIVE_SASTAVNICE_VEZI_NA_DATUM_PRIMJENE ? " AND SASTAVNICE.DATUM_PRIMJENE IN (SELECT MAX(S2.DATUM_PRIMJENE) " +
                " FROM SASTAVNICE S2 WHERE S2.NORMATIV_ID = SASTAVNICE.NORMATIV_ID AND S2.DATUM_PRIMJENE <= RACUN_UGOSTITELJSTVO.DATUM) " : "")+
            " GROUP BY MATERIJALI.MaterijalID, " +
            " MATERIJALI.JedinicaMjere";
            // The new consumption is queried before the old rows are deleted. If the later fill or
            // update throws, the table stays empty and the method returns false.
            DataTable tablicaZaProvjeru = DataManager.ExecuteQuery(Konstante.connString, sql, "m");
            DataManager.ExecuteNonQuery(Konstante.connString, "DELETE FROM UGOSTITELJSTVO_UTROSAK_MATERIJALA", true);
            MaterijaliManager materijaliManager = new MaterijaliManager();
            const string nazivTablice = "UGOSTITELJSTVO_UTROSAK_MATERIJALA";
            DataSet ds = new DataSet();
            System.Data.SqlClient.SqlDataAdapter ad;

            const string commandText = "select * FROM UGOSTITELJSTVO_UTROSAK_MATERIJALA ";
            System.Data.SqlClient.SqlConnection cn = null;
            try
            {
                cn = new System.Data.SqlClient.SqlConnection(Konstante.connString);
                ad = new System.Data.SqlClient.SqlDataAdapter(commandText, cn);
                var cmdBuilder = new System.Data.SqlClient.SqlCommandBuilder(ad);
                // AddWithKey loads the table's key schema, which SqlCommandBuilder needs in order
                // to generate the insert commands used by Update.
                ad.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                ad.Fill(ds, nazivTablice);
                for (int i = 0; i < tablicaZaProvjeru.Rows.Count; i++)
                {
                    // The array order must follow the table's column order: material id,
                    // description, unit, quantity.
                    ds.Tables[nazivTablice].Rows.Add(new object[] 
                    { 
                        tablicaZaProvjeru.Rows[i][0],
                        materijaliManager.vratiOpisMaterijal(tablicaZaProvjeru.Rows[i][0].ToString()),
                        tablicaZaProvjeru.Rows[i][1], 
                        tablicaZaProvjeru.Rows[i][2] 
                    });
                }
                // Update sends every row added above as an insert. Nothing is written before this
                // call.
                ad.Update(ds, nazivTablice);
            }
            catch (Exception e)
            {
                // Any exception, from the connection, the fill or the update, is shown to the user
                // and turned into a false return.
                Konstante.porukaUpozorenjaVelika(Konstante.GetTranslation("ThereWasAnError")+": "+
                    e.Message, false, false, "", false);
                return false;
            }
            finally
            {
                cn.Close(); cn = null;
            }
            return true;
        }

        /// <summary>
        /// Metoda koja vraća sveukupni iznos prometa.
        /// </summary>
        /// <param name="datumOd">Parametar koji označava od kojeg datuma se promet prikazuje. </param>
        /// <param name="datumDo">Parametar koji označava do kojeg datuma se promet prikazuje. </param>
        /// <param name="zaposleniId">Parametar koji određuje zaposlenog.</param>
        /// <returns>Sveukupni iznos prometa.</returns>
        public double vratiPrometSveukupno(DateTime datumOd, DateTime datumDo, int zaposleniId = -1)
        {
            string uvjetOBlagajni = "";
            if (PodaciOTvrtci.PRIKAZI_PROMET_SAMO_ZA_TRENUTNU_BLAGAJNU)
            {
                uvjetOBlagajni = " AND ONU = " + PodaciOTvrtci.FISKAL_OZNAKA_NAPLATNOG_UREDJAJA(false, "", false, null);
            }
            string uvjetZaposleni = "";
            if (zaposleniId != -1)
            {
                uvjetZaposleni = " RACUN_UGOSTITELJSTVO.ZAPOSLENI = " + zaposleniId + " AND ";
            }
            string sqlCommand = "SELECT SUM(UKUPNO) " +
            " FROM RACUN_UGOSTITELJSTVO WHERE " + uvjetZaposleni + " DATUM >=  "
            + Konstante.vratiDatumZaBazuSaSatomPocetakDana(datumOd) + " AND DATUM <= " + Konstante.vratiDatumZaBazuSaSatomKrajDana(datumDo)
            + uvjetOBlagajni;
            DataTable racuni = DataManager.ExecuteQuery(Konstante.connString, sqlCommand, "RACUN_UGOSTITELJSTVO");
            // An aggregate with no GROUP BY always returns one row. When no receipt matches, its
            // value is DBNull, whose ToString is empty, so the method returns 0.
            if (racuni != null && racuni.Rows != null && racuni.Rows.Count != 0 &&
                racuni.Rows[0] != null && racuni.Rows[0][0] != null &&
                racuni.Rows[0][0].ToString() != String.Empty)
            {
                return Convert.ToDouble(racuni.Rows[0][0].ToString());
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Metoda koja vraća sveukupni iznos prometa po datumu ispisa računa.
        /// </summary>
        /// <param name="datumOd">Parametar koji označava od kojeg datuma se promet prikazuje. </param>
        /// <param name="datumDo">Parametar koji označava do kojeg datuma se promet prikazuje. </param>
        /// <param name="zaposleniId">Parametar koji određuje zaposlenog.</param>
        /// <returns>Sveukupni iznos prometa po datumu ispisa računa</returns>
        public double vratiPrometSveukupnoPoDatumuIspisa(DateTime datumOd, DateTime datumDo, int zaposleniId = -1)
        {
            string uvjetZaposleni = "";
            if (zaposleniId != -1)
            {
                uvjetZaposleni = "RACUN_UGOSTITELJSTVO.ZAPOSLENI = " + zaposleniId + " AND ";
            }
            // This filters on DATUM_ISPISA using exact times and ignores the register filter used
            // by vratiPrometSveukupno.
            string sqlCommand =
            "SELECT SUM(UKUPNO) AS IZNOS " +
            " FROM RACUN_UGOSTITELJSTVO " + 
            " WHERE " + uvjetZaposleni + " DATUM_ISPISA >=  "
            + Konstante.vratiDatumZaBazuSaSatom(datumOd) + " AND DATUM_ISPISA <= " + Konstante.vratiDatumZaBazuSaSatom(datumDo);
            DataTable racuni = DataManager.ExecuteQuery(Konstante.connString, sqlCommand, "RACUN_UGOSTITELJSTVO");
            // The single row from SUM is always present. A NULL sum, meaning no receipts, becomes
            // an empty string and gives 0.
            if (racuni != null && racuni.Rows != null  &&
                racuni.Rows[0] != null && racuni.Rows[0][0] != null &&
                racuni.Rows[0][0].ToString() != String.Empty)
            {
                return Convert.ToDouble(racuni.Rows[0][0].ToString());
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Metoda koja vraća sveukupni iznos prometa za određeni način plaćanja.
        /// </summary>
        /// <param name="datumOd">Parametar koji označava od kojeg datuma se promet prikazuje. </param>
        /// <param name="datumDo">Parametar koji označava do kojeg datuma se promet prikazuje. </param>
        /// <param name="zaposleniId">ID zaposlenog za kojeg provjeravamo promet.</param>
        /// <param name="nacinPlacanja">Niz načina plaćanja koje uzimamo u prometa koji imaju promet.</param>
        /// <returns>Vraća promet za određeni način plaćanja</returns>
        public double vratiPrometSveukupnoZaNacinePlacanja(DateTime datumOd, DateTime datumDo, int zaposleniId = -1, string[] nacinPlacanja = null)
        {
            string uvjetZaposleni = "";
            if (zaposleniId != -1)
            {
                uvjetZaposleni = "RACUN_UGOSTITELJSTVO.ZAPOSLENI = " + zaposleniId + " AND ";
            }
            string uvjetNacinaPlacanja = "";
            if (nacinPlacanja != null && nacinPlacanja.Length != 0)
            {
                string strNacinaPlacanja = "";
                foreach (string nacinPlaToAdd in nacinPlacanja)
                    strNacinaPlacanja += ",'" + (nacinPlaToAdd ?? "").Replace("'", "''") + "'";

                // This filters on the payment-split table, so a receipt paid partly by card counts
                // only its matching portion.
                uvjetNacinaPlacanja = " NACIN_PLACANJA_RACUNA.NACIN_PLACANJA IN (" + strNacinaPlacanja.Remove(0, 1) + ") AND ";
            }
            string sqlCommand = "SELECT SUM(NACIN_PLACANJA_RACUNA.IZNOS) as UKUPNO " +
            "  FROM NACIN_PLACANJA_RACUNA INNER JOIN RACUN_UGOSTITELJSTVO ON NACIN_PLACANJA_RACUNA.RACUN_ID = RACUN_UGOSTITELJSTVO.ID " +
            " WHERE " + uvjetZaposleni + uvjetNacinaPlacanja + " RACUN_UGOSTITELJSTVO.DATUM >=  "
            + Konstante.vratiDatumZaBazuSaSatomPocetakDana(datumOd) + " AND RACUN_UGOSTITELJSTVO.DATUM <= " + Konstante.vratiDatumZaBazuSaSatomKrajDana(datumDo);
            DataTable racuni = DataManager.ExecuteQuery(Konstante.connString, sqlCommand, "RACUN_UGOSTITELJSTVO");
            // As above: no matching payments gives a NULL sum, which is returned as 0.
            if (racuni != null && racuni.Rows != null &&
                racuni.Rows[0] != null && racuni.Rows[0][0] != null &&
                racuni.Rows[0][0].ToString() != String.Empty)
            {
                return Convert.ToDouble(racuni.Rows[0][0].ToString());
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Metoda koja vraca najmanji i najveći broj računa.
        /// </summary>
        /// <param name="datumOd"> Datum od kojeg fiskalima.</param>
        /// <param name="datumDo"> Datum do kojeg fiskalimo.</param>
        /// <returns> Niz string koji sadrži najmanji i najveći broj računa u traženom vremenskom periodu. </returns>
        public string[] vratiNajmanjiINajveciBrojRacuna(DateTime datumOd, DateTime datumDo)
        {
            string uvjetOBlagajni = "";
            if (PodaciOTvrtci.PRIKAZI_PROMET_SAMO_ZA_TRENUTNU_BLAGAJNU)
            {
                uvjetOBlagajni = " AND ONU = " + PodaciOTvrtci.FISKAL_OZNAKA_NAPLATNOG_UREDJAJA(false, "", false, null);
            }
            string sqlCommand = " SELECT MIN(REDNI_BROJ) AS PRVI, MAX(REDNI_BROJ) AS ZADNJI " +
            " FROM RACUN_UGOSTITELJSTVO WHERE DATUM >= " + Konstante.vratiDatumZaBazuSaSatomPocetakDana(datumOd) + " AND " +
            " DATUM <= " + Konstante.vratiDatumZaBazuSaSatomKrajDana(datumDo) + uvjetOBlagajni;
            DataTable racuni = DataManager.ExecuteQuery(Konstante.connString, sqlCommand, "RACUN_UGOSTITELJSTVO");
            // MIN and MAX also return one row. For a period with no receipts, both cells are
            // DBNull and come back as two empty strings.
            if(racuni.Rows == null || racuni.Rows.Count==0)
            {
                return new string[] { "", "" };
            }
            else
            {
                return new string[] { racuni.Rows[0][0].ToString(), racuni.Rows[0][1].ToString() };
            }
        }

        /// <summary>
        /// Metoda koja vraća promet po poreznim grupama.
        /// </summary>
        /// <param name="datumOd">Parametar koji određuje najstariji datum računa koji će se uključiti u obračun. </param>
        /// <param name="datumDo">Parametar koji određuje najmlađi datum računa koji će se uključiti u obračun. </param>
        /// <returns>Promet po poreznim grupama.</returns>
        public DataTable vratiPrometPoPoreznimGrupama(DateTime datumOd,
            DateTime datumDo)
        {
            string uvjetOBlagajni = "";
            if (PodaciOTvrtci.PRIKAZI_PROMET_SAMO_ZA_TRENUTNU_BLAGAJNU)
            {
                uvjetOBlagajni = " AND ONU = " + PodaciOTvrtci.FISKAL_OZNAKA_NAPLATNOG_UREDJAJA(false, "", false, null) + " ";
            }

            string sql = "  SELECT POREZNE_GRUPE.ID, POREZNE_GRUPE.IME,  " +
                " (SUM(RACUN_POSTAVKA_NORMATIVI.CIJENA_UKUPNO - RACUN_POSTAVKA_NORMATIVI.POV_NAK)/(((RACUN_POSTAVKA_NORMATIVI.STOPA_PDV+RACUN_POSTAVKA_NORMATIVI.STOPA_PNP)/100)+1)) AS OSNOVICA, " +
                " RACUN_POSTAVKA_NORMATIVI.STOPA_PNP AS STOPA_PNP,  " +
                " ((SUM(RACUN_POSTAVKA_NORMATIVI.CIJENA_UKUPNO - RACUN_POSTAVKA_NORMATIVI.POV_NAK)/(((RACUN_POSTAVKA_NORMATIVI.STOPA_PDV+RACUN_POSTAVKA_NORMATIVI.STOPA_PNP)/100)+1)) * RACUN_POSTAVKA_NORMATIVI.STOPA_PNP / 100) AS IZNOS_PNP,  " +
                " RACUN_POSTAVKA_NORMATIVI.STOPA_PDV AS STOPA_PDV ,  " +
                " ((SUM(RACUN_POSTAVKA_NORMATIVI.CIJENA_UKUPNO - RACUN_POSTAVKA_NORMATIVI.POV_NAK)/(((RACUN_POSTAVKA_NORMATIVI.STOPA_PDV+RACUN_POSTAVKA_NORMATIVI.STOPA_PNP)/100)+1)) * RACUN_POSTAVKA_NORMATIVI.STOPA_PDV / 100) AS IZNOS_PDV,  " +
                " SUM(RACUN_POSTAVKA_NORMATIVI.POV_NAK) AS POVRATNA_NAKNADA, " +
                " SUM(RACUN_POSTAVKA_NORMATIVI.CIJENA_UKUPNO) AS UKUPNO_PO_POREZIMA" +
                " FROM  " +
                " RACUN_UGOSTITELJSTVO INNER JOIN (RACUN_POSTAVKA_NORMATIVI INNER JOIN " +
                    " (NORMATIVI INNER JOIN POREZNE_GRUPE ON NORMATIVI.POREZNA_GRUPA_ID=POREZNE_GRUPE.ID) " +
                    " ON RACUN_POSTAVKA_NORMATIVI.NORMATIV_ID=NORMATIVI.ID) ON " +
                    " RACUN_UGOSTITELJSTVO.ID=RACUN_POSTAVKA_NORMATIVI.RACUN  " +
                " WHERE RACUN_UGOSTITELJSTVO.DATUM >= " + Konstante.vratiDatumZaBazuSaSatomPocetakDana(datumOd) + " AND " +
                " RACUN_UGOSTITELJSTVO.DATUM <= " + Konstante.vratiDatumZaBazuSaSatomKrajDana(datumDo) +
                uvjetOBlagajni + " GROUP BY POREZNE_GRUPE.ID, POREZNE_GRUPE.IME, RACUN_POSTAVKA_NORMATIVI.STOPA_PDV, RACUN_POSTAVKA_NORMATIVI.STOPA_PNP";
            return DataManager.ExecuteQuery(Konstante.connString, sql, "RACUN_UGOSTITELJSTVO");
        }

        /// <summary>
        /// Metoda koja vraća promet po poreznim grupama i načinu plaćanja.
        /// </summary>
        /// <param name="datumOd">Parametar koji određuje najstariji datum računa koji će se uključiti u obračun. </param>
        /// <param name="datumDo">Parametar koji određuje najmlađi datum računa koji će se uključiti u obračun. </param>
        /// <returns>Promet po poreznim grupama i načinu plaćanja.</returns>
        public DataTable vratiPrometPoPoreznimGrupamaNacinPlacanja(DateTime datumOd,
            DateTime datumDo)
        {
            string uvjetOBlagajni = "";
            if (PodaciOTvrtci.PRIKAZI_PROMET_SAMO_ZA_TRENUTNU_BLAGAJNU)
            {
                uvjetOBlagajni = " AND ONU = " + PodaciOTvrtci.FISKAL_OZNAKA_NAPLATNOG_UREDJAJA(false, "", false, null) + " ";
            }

            // This is the same tax split as by tax group, but grouped by the receipt-level payment
            // method and the rate pair.
            string sql = "  SELECT  RACUN_UGOSTITELJSTVO.NACIN_PLACANJA,  " +
                " (SUM(RACUN_POSTAVKA_NORMATIVI.CIJENA_UKUPNO - RACUN_POSTAVKA_NORMATIVI.POV_NAK)/(((RACUN_POSTAVKA_NORMATIVI.STOPA_PDV+RACUN_POSTAVKA_NORMATIVI.STOPA_PNP)/100)+1)) AS OSNOVICA, " +
                " RACUN_POSTAVKA_NORMATIVI.STOPA_PNP AS STOPA_PNP,  " +
                " ((SUM(RACUN_POSTAVKA_NORMATIVI.CIJENA_UKUPNO - RACUN_POSTAVKA_NORMATIVI.POV_NAK)/(((RACUN_POSTAVKA_NORMATIVI.STOPA_PDV+RACUN_POSTAVKA_NORMATIVI.STOPA_PNP)/100)+1)) * RACUN_POSTAVKA_NORMATIVI.STOPA_PNP / 100) AS IZNOS_PNP,  " +
                " RACUN_POSTAVKA_NORMATIVI.STOPA_PDV AS STOPA_PDV ,  " +
                " ((SUM(RACUN_POSTAVKA_NORMATIVI.CIJENA_UKUPNO - RACUN_POSTAVKA_NORMATIVI.POV_NAK)/(((RACUN_POSTAVKA_NORMATIVI.STOPA_PDV+RACUN_POSTAVKA_NORMATIVI.STOPA_PNP)/100)+1)) * RACUN_POSTAVKA_NORMATIVI.STOPA_PDV / 100) AS IZNOS_PDV,  " +
                " SUM(RACUN_POSTAVKA_NORMATIVI.POV_NAK) AS POVRATNA_NAKNADA, " +
                " SUM(RACUN_POSTAVKA_NORMATIVI.CIJENA_UKUPNO) AS UKUPNO_PO_POREZIMA" +
                " FROM RACUN_UGOSTITELJSTVO INNER JOIN (RACUN_POSTAVKA_NORMATIVI INNER JOIN " +
                    " (NORMATIVI INNER JOIN POREZNE_GRUPE ON NORMATIVI.POREZNA_GRUPA_ID=POREZNE_GRUPE.ID) " +
                    " ON RACUN_POSTAVKA_NORMATIVI.NORMATIV_ID=NORMATIVI.ID) ON " +
                    " RACUN_UGOSTITELJSTVO.ID=RACUN_POSTAVKA_NORMATIVI.RACUN  " +
                " WHERE RACUN_UGOSTITELJSTVO.DATUM >= " + Konstante.vratiDatumZaBazuSaSatomPocetakDana(datumOd) + " AND " +
                " RACUN_UGOSTITELJSTVO.DATUM <= " + Konstante.vratiDatumZaBazuSaSatomKrajDana(datumDo) +
                uvjetOBlagajni + " GROUP BY " +
                " RACUN_UGOSTITELJSTVO.NACIN_PLACANJA, RACUN_POSTAVKA_NORMATIVI.STOPA_PDV, RACUN_POSTAVKA_NORMATIVI.STOPA_PNP";
            return DataManager.ExecuteQuery(Konstante.connString, sql, "RACUN_UGOSTITELJSTVO");
        }

        /// <summary>
        /// Metoda koja vraća promet po poreznim grupama i načinu plaćanja gupiranih po danima.
        /// </summary>
        /// <param name="datumOd">Parametar koji određuje najstariji datum računa koji će se uključiti u obračun. </param>
        /// <param name="datumDo">Parametar koji određuje najmlađi datum računa koji će se uključiti u obračun. </param>
        /// <returns>Promet po poreznim grupama i načinu plaćanja gupiranih po danima.</returns>
        public DataTable vratiPrometPoPoreznimGrupamaNacinPlacanjaGrupiranoPoDanima(DateTime datumOd,
            DateTime datumDo)
        {
            string uvjetOBlagajni = "";
            if (PodaciOTvrtci.PRIKAZI_PROMET_SAMO_ZA_TRENUTNU_BLAGAJNU)
            {
                uvjetOBlagajni = " AND ONU = " + PodaciOTvrtci.FISKAL_OZNAKA_NAPLATNOG_UREDJAJA(false, "", false, null) + " ";
            }

            // dateadd/datediff strips the time part, so every receipt on a calendar day falls into
            // the same group. A receipt at 14:35 is grouped under midnight of its day. The GROUP
            // BY repeats the same expression so the select and the grouping stay identical.
            string sql = "  SELECT  dateadd(DAY,0, datediff(day,0, RACUN_UGOSTITELJSTVO.DATUM)) AS DATUM, RACUN_UGOSTITELJSTVO.NACIN_PLACANJA,  " +
                " (SUM(RACUN_POSTAVKA_NORMATIVI.CIJENA_UKUPNO - RACUN_POSTAVKA_NORMATIVI.POV_NAK)/(((RACUN_POSTAVKA_NORMATIVI.STOPA_PDV+RACUN_POSTAVKA_NORMATIVI.STOPA_PNP)/100)+1)) AS OSNOVICA, " +
                " RACUN_POSTAVKA_NORMATIVI.STOPA_PNP AS STOPA_PNP,  " +
                " ((SUM(RACUN_POSTAVKA_NORMATIVI.CIJENA_UKUPNO - RACUN_POSTAVKA_NORMATIVI.POV_NAK)/(((RACUN_POSTAVKA_NORMATIVI.STOPA_PDV+RACUN_POSTAVKA_NORMATIVI.STOPA_PNP)/100)+1)) * RACUN_POSTAVKA_NORMATIVI.STOPA_PNP / 100) AS IZNOS_PNP,  " +
                " RACUN_POSTAVKA_NORMATIVI.STOPA_PDV AS STOPA_PDV ,  " +
                " ((SUM(RACUN_POSTAVKA_NORMATIVI.CIJENA_UKUPNO - RACUN_POSTAVKA_NORMATIVI.POV_NAK)/(((RACUN_POSTAVKA_NORMATIVI.STOPA_PDV+RACUN_POSTAVKA_NORMATIVI.STOPA_PNP)/100)+1)) * RACUN_POSTAVKA_NORMATIVI.STOPA_PDV / 100) AS IZNOS_PDV,  " +
                " SUM(RACUN_POSTAVKA_NORMATIVI.POV_NAK) AS POVRATNA_NAKNADA, " +
                " SUM(RACUN_POSTAVKA_NORMATIVI.CIJENA_UKUPNO) AS UKUPNO_PO_POREZIMA" +
                " FROM " +
                " RACUN_UGOSTITELJSTVO INNER JOIN (RACUN_POSTAVKA_NORMATIVI INNER JOIN " +
                    " (NORMATIVI INNER JOIN POREZNE_GRUPE ON NORMATIVI.POREZNA_GRUPA_ID=POREZNE_GRUPE.ID) " +
                    " ON RACUN_POSTAVKA_NORMATIVI.NORMATIV_ID=NORMATIVI.ID) ON " +
                    " RACUN_UGOSTITELJSTVO.ID=RACUN_POSTAVKA_NORMATIVI.RACUN  " +
                " WHERE RACUN_UGOSTITELJSTVO.DATUM >= " + Konstante.vratiDatumZaBazuSaSatomPocetakDana(datumOd) + " AND " +
                " RACUN_UGOSTITELJSTVO.DATUM <= " + Konstante.vratiDatumZaBazuSaSatomKrajDana(datumDo) +
                uvjetOBlagajni + " GROUP BY " +
                " dateadd(DAY,0, datediff(day,0, RACUN_UGOSTITELJSTVO.DATUM)), RACUN_UGOSTITELJSTVO.NACIN_PLACANJA, RACUN_POSTAVKA_NORMATIVI.STOPA_PDV, RACUN_POSTAVKA_NORMATIVI.STOPA_PNP";
            return DataManager.ExecuteQuery(Konstante.connString, sql, "RACUN_UGOSTITELJSTVO");
        }

        /// <summary>
        /// Metoda koja vraća iznos pologa gotovine za traženi datum.
        /// </summary>
        /// <param name="datum">ARametar koji označava za koji dan se traži iznos pologa gotovine.</param>
        /// <returns>Iznos pologa gotovine za traženi datum, a ako ga nema zadnji upisani polog.</returns>
        public double vratiPologGotovine(DateTime datum)
        {
            // Each date holds at most one float amount because upisiPologGotovine deletes before
            // it inserts.
            string sqlZaDohvat = "SELECT IZNOS FROM POLOG_GOTOVINE WHERE DATUM = "
                + Konstante.vratiDatumZaBazu(datum);
            DataTable table = DataManager.ExecuteQuery(Konstante.connString,
                sqlZaDohvat, "RACUN_UGOSTITELJSTVO");
            // If no float was entered for this date, the most recently dated float is used
            // instead. 0 is returned only when the table is empty.
            if(table  == null || table .Rows == null || table .Rows.Count==0 || 
                table.Rows[0] ==null)
            {
                sqlZaDohvat = "SELECT IZNOS FROM POLOG_GOTOVINE " +
                " order by DATUM DESC ";
                table = DataManager.ExecuteQuery(Konstante.connString,
                sqlZaDohvat, "RACUN_UGOSTITELJSTVO");
                if (table == null || table.Rows == null || table.Rows.Count == 0 ||
                table.Rows[0] == null)
                {
                    return 0;
                }
            }
            // Only the first row is read. After the fallback query that is the newest date,
            // because of the descending order.
            return Convert.ToDouble(table.Rows[0][0].ToString());
        }

        /// <summary>
        /// Metoda koja vraća iznos povrata gotovine.
        /// </summary>
        /// <param name="datum">Parametar koji označava za koji dan se traži iznos povrata gotovine.</param>
        /// <returns>Iznos povrata gotovine za traženi datum.</returns>
        public double vratiRazduzenjeGotovine(DateTime datum)
        {
            string sqlZaDohvat = "SELECT IZNOS FROM RAZDUZENJE_GOTOVINE WHERE DATUM = "
                + Konstante.vratiDatumZaBazu(datum);
            DataTable table = DataManager.ExecuteQuery(Konstante.connString,
                sqlZaDohvat, "RACUN_UGOSTITELJSTVO");
            // No handover for the date gives 0. There is no fallback to earlier days.
            if (table == null || table.Rows == null || table.Rows.Count == 0 ||
                table.Rows[0] == null)
            {
                return 0;
            }
            return Convert.ToDouble(table.Rows[0][0].ToString());
        }

        /// <summary>
        /// Metoda koja upisuje iznos pologa gotovine.
        /// </summary>
        /// <param name="datum">Datum u koji se upisuje iznos pologa gotovine.</param>
        /// <param name="iznos">Paramter koji označava iznos pologa gotovine.</param>
        public void upisiPologGotovine(DateTime datum, double iznos)
        {
            // Deleting before inserting keeps at most one float row per date, so writing the same
            // day twice replaces the amount.
            string sqlZaBrisanjePostojecegProdajnog = "DELETE FROM POLOG_GOTOVINE WHERE DATUM = "
                + Konstante.vratiDatumZaBazu(datum);
            DataManager.ExecuteNonQuery(Konstante.connString, sqlZaBrisanjePostojecegProdajnog, true);
            // The decimal comma a culture may produce is turned into a point so the value is a
            // valid SQL number. Example: 12,5 becomes 12.5.
            string iznosStr = iznos.ToString().Replace(',', '.');
            string sqlZaInsert = "insert into POLOG_GOTOVINE  (DATUM, IZNOS) values ('"
                + Konstante.ToShortDateString(datum) + "', " + iznosStr + ")";
            DataManager.ExecuteNonQuery(Konstante.connString, sqlZaInsert, true);
        }

        /// <summary>
        /// Metoda koja upisuje iznos povrata gotovine.
        /// </summary>
        /// <param name="datum">Datum u koji se upisuje povrat gotovine.</param>
        /// <param name="iznos">Paramter koji označava iznos povrata gotovine.</param>
        public void upisiRazduzenjeGotovine(DateTime datum, double iznos)
        {
            // Delete then insert keeps a single handover row per date.
            string sqlZaBrisanjePostojecegProdajnog = "DELETE FROM RAZDUZENJE_GOTOVINE WHERE DATUM = "
                + Konstante.vratiDatumZaBazu(datum);
            DataManager.ExecuteNonQuery(Konstante.connString, sqlZaBrisanjePostojecegProdajnog, true);
            // The same comma-to-point conversion as for the float, so the amount parses in SQL.
            string iznosStr = iznos.ToString().Replace(',', '.');
            string sqlZaInsert = "insert into RAZDUZENJE_GOTOVINE  (DATUM, IZNOS) values ('"
                + Konstante.ToShortDateString(datum) + "', " + iznosStr + ")";
            DataManager.ExecuteNonQuery(Konstante.connString, sqlZaInsert, true);
        }
    }
}
