/*
 * Builds period reports as DataTables by running parameterized SQL through the upit helper, which
 * turns name/value pairs into SqlParameters for DataManager.ExecuteQueryParam. Several reports add
 * computed columns after the query, such as the printed receipt number from brojRacuna or the days
 * since the due date. vratiUlazneIIzlazneDokumente merges goods receipts and receipts into one
 * table sorted by date. vratiKnjiguPopisa builds its table in memory from three sources, with a
 * running balance carried from the start of datumOd's year. Two methods write rows: one adds a
 * field allowance entry and one closes a shift.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace AlmeNix
{
    /// <summary>
    /// Upiti izvještaja za razdoblje (knjiga prometa po računima, plaćeni i neplaćeni računi, terenski
    /// dodatak, pregled kalkulacija, ulazni i izlazni dokumenti, knjiga popisa, smjene).
    /// Granice razdoblja dolaze kao početak prvog i kraj zadnjeg dana.
    /// </summary>
    public class IzvjestajiManager
    {
        internal static DataTable upit(string sql, string tablica, params object[] parovi)
        {
            List<SqlParameter> parametri = new List<SqlParameter>();
            for (int i = 0; i < parovi.Length; i += 2)
                parametri.Add(new SqlParameter((string)parovi[i], parovi[i + 1] ?? DBNull.Value));
            return DataManager.ExecuteQueryParam(Konstante.connString, sql, tablica, parametri);
        }

        /// <summary>
        /// The row must hold REDNI_BROJ, OPP, ONU and GODINA. A null GODINA is passed as 0.
        /// </summary>
        private static string brojRacuna(DataRow r)
        {
            return Fiskalizacija.FiskalizacijaHRV.vratiBrojRacuna(r["REDNI_BROJ"].ToString(), r["OPP"].ToString(), r["ONU"].ToString(), Convert.ToInt32(MaterijaliManager.broj(r["GODINA"], 0)), false);
        }

        /// <summary>
        /// Knjiga prometa po računima: svaki račun s iznosima plaćenim gotovinom, virmanom i ostalim
        /// načinima (kartice, ček ...). U ugostiteljstvu dnevni zbroj računa ugostiteljstva.
        /// </summary>
        public DataTable vratiKnjiguPrometaPoRacunima(DateTime datumOd, DateTime datumDo)
        {
            // In hospitality mode the whole report comes from PrometManager, so the columns below
            // are not added.
            if (PodaciOTvrtci.ugostiteljstvo)
                return new PrometManager().vratiKnjiguPrometa(datumOd, datumDo);
            // The LEFT JOIN keeps receipts that have no payment rows. Their sums are NULL and
            // ISNULL turns them into 0. OSTALO is everything that is neither cash nor transfer,
            // e.g. a receipt of 100 paid 60 cash and 40 by card gives GOTOVINA 60, VIRMAN 0,
            // OSTALO 40. Grouping by R.ID keeps one row per receipt.
            DataTable dt = upit("SELECT R.DATUM, R.GODINA, R.REDNI_BROJ, R.OPP, R.ONU, R.NACIN_PLACANJA, "
                + "ISNULL(SUM(CASE WHEN N.NACIN_PLACANJA = @GOT THEN N.IZNOS ELSE 0 END), 0) AS GOTOVINA, "
                + "ISNULL(SUM(CASE WHEN N.NACIN_PLACANJA = @VIR THEN N.IZNOS ELSE 0 END), 0) AS VIRMAN, "
                + "ISNULL(SUM(CASE WHEN N.NACIN_PLACANJA = @GOT OR N.NACIN_PLACANJA = @VIR THEN 0 ELSE N.IZNOS END), 0) AS OSTALO, R.UKUPNO "
                + "FROM RACUN AS R LEFT JOIN NACIN_PLACANJA_RACUNA AS N ON N.RACUN_ID = R.ID WHERE R.DATUM BETWEEN @OD AND @DO "
                + "GROUP BY R.ID, R.DATUM, R.GODINA, R.REDNI_BROJ, R.OPP, R.ONU, R.NACIN_PLACANJA, R.UKUPNO ORDER BY R.DATUM, R.REDNI_BROJ",
                "KNJIGA_PROMETA", "@GOT", Konstante.nacinaPlacanjaGotovina, "@VIR", Konstante.nacinaPlacanjaVIRMAN, "@OD", datumOd, "@DO", datumDo);
            // The number column is placed right after DATUM, so it must be filled row by row after
            // the query.
            dt.Columns.Add("BROJ_RACUNA").SetOrdinal(1);
            foreach (DataRow r in dt.Rows)
                r["BROJ_RACUNA"] = brojRacuna(r);
            return dt;
        }

        /// <summary>Plaćeni ili neplaćeni računi razdoblja s kupcem i danima od dospijeća.</summary>
        public DataTable vratiRacunePremaPlacanju(DateTime datumOd, DateTime datumDo, bool placeni)
        {
            // ISNULL makes a receipt with no PLACENO value count as unpaid. Rows are ordered by
            // customer name, then by date.
            DataTable dt = upit("SELECT R.GODINA, R.REDNI_BROJ, R.OPP, R.ONU, R.DATUM, R.DATUM_DOSPIJECA, F.IME_PREZIME_NAZIV AS STRANKA, F.OIB, "
                + "R.NACIN_PLACANJA, R.UKUPNO FROM RACUN AS R LEFT JOIN FIZICKA AS F ON F.ID = R.STRANKA "
                + "WHERE ISNULL(R.PLACENO, 0) = @PLACENO AND R.DATUM BETWEEN @OD AND @DO ORDER BY F.IME_PREZIME_NAZIV, R.DATUM",
                "RACUN", "@PLACENO", placeni, "@OD", datumOd, "@DO", datumDo);
            dt.Columns.Add("BROJ_RACUNA").SetOrdinal(0);
            dt.Columns.Add("DANA_OD_DOSPIJECA", typeof(int));
            foreach (DataRow r in dt.Rows)
            {
                r["BROJ_RACUNA"] = brojRacuna(r);
                // The value is today minus the due date in whole calendar days, e.g. due on the
                // 10th and viewed on the 15th gives 5, and not yet due gives a negative number.
                // Rows without a due date keep DBNull.
                if (r["DATUM_DOSPIJECA"] != DBNull.Value)
                    r["DANA_OD_DOSPIJECA"] = (int)(DateTime.Now.Date - Convert.ToDateTime(r["DATUM_DOSPIJECA"]).Date).TotalDays;
            }
            return dt;
        }

        #region terenski dodatak

        /// <summary>Upisi terenskog dodatka (TERENSKI_DODATAK) razdoblja, po djelatniku i datumu.</summary>
        public DataTable vratiTerenskiDodatak(DateTime datumOd, DateTime datumDo)
        {
            return upit("SELECT DATUM, DJELATNIK, MJESTO, DOKUMENT, OPIS, BROJ_DANA, IZNOS FROM TERENSKI_DODATAK "
                + "WHERE DATUM BETWEEN @OD AND @DO ORDER BY DJELATNIK, DATUM", "TERENSKI_DODATAK", "@OD", datumOd, "@DO", datumDo);
        }

        public bool unosTerenskogDodatka(DateTime datum, string djelatnik, string mjesto, string dokument, string opis, double brojDana, double iznos)
        {
            // Each entry gets a new GUID as its key and the date without its time. Null texts are
            // stored as empty strings, and SYNC_WITH_SERVER starts at 0.
            return DataManager.ExecuteNonQueryParam(Konstante.connString, "INSERT INTO TERENSKI_DODATAK (ID, DATUM, DJELATNIK, MJESTO, DOKUMENT, OPIS, "
                + "BROJ_DANA, IZNOS, SYNC_WITH_SERVER) VALUES (@ID, @DATUM, @DJELATNIK, @MJESTO, @DOKUMENT, @OPIS, @BROJ_DANA, @IZNOS, 0)", "TERENSKI_DODATAK",
                new List<SqlParameter>
                {
                    new SqlParameter("@ID", Guid.NewGuid().ToString()), new SqlParameter("@DATUM", datum.Date),
                    new SqlParameter("@DJELATNIK", djelatnik ?? ""), new SqlParameter("@MJESTO", mjesto ?? ""),
                    new SqlParameter("@DOKUMENT", dokument ?? ""), new SqlParameter("@OPIS", opis ?? ""),
                    new SqlParameter("@BROJ_DANA", brojDana), new SqlParameter("@IZNOS", iznos)
                });
        }

        #endregion

        /// <summary>
        /// Primke-kalkulacije razdoblja s dobavljačem i zbrojevima nabavne (i prodajne) vrijednosti.
        /// </summary>
        public DataTable vratiKalkulacije(DateTime datumOd, DateTime datumDo)
        {
            // NABAVNA_S_PDV adds VAT as 0 when PDV_NABAVNA is NULL. A NULL UKUPNO_NABAVNA still
            // gives NULL.
            return upit("SELECT P.DATUM_PRIJEMA, P.BROJ, P.GODINA, P.NAZIV AS VRSTA, D.NAZIV AS DOBAVLJAC, P.DOSTAVNICA_BROJ, "
                + "P.UKUPNO_NABAVNA, P.PDV_NABAVNA, P.UKUPNO_NABAVNA + ISNULL(P.PDV_NABAVNA, 0) AS NABAVNA_S_PDV, P.ZARADA, P.UKUPNO_PRODAJNA, "
                + "P.PDV_PRODAJNA, P.SVEUKUPNO FROM PRIMKA_KALKULACIJA AS P LEFT JOIN DOBAVLJACI AS D ON D.ID = P.DOBAVLJAČ "
                + "WHERE P.DATUM_PRIJEMA BETWEEN @OD AND @DO ORDER BY P.DATUM_PRIJEMA, P.BROJ", "PRIMKA_KALKULACIJA", "@OD", datumOd, "@DO", datumDo);
        }

        /// <summary>
        /// Ulazni (primke po vrsti) i izlazni (računi) dokumenti razdoblja, po datumu: partner i iznos
        /// (primka nabavnom vrijednošću s PDV-om, račun ukupnim iznosom).
        /// </summary>
        public DataTable vratiUlazneIIzlazneDokumente(DateTime datumOd, DateTime datumDo)
        {
            // The receipt rows below are added to this table by position, so their values must
            // follow this column order: DATUM, VRSTA, BROJ, GODINA, PARTNER, IZNOS, then SMJER.
            DataTable dt = upit("SELECT P.DATUM_PRIJEMA AS DATUM, P.NAZIV AS VRSTA, P.BROJ, P.GODINA, D.NAZIV AS PARTNER, "
                + "P.UKUPNO_NABAVNA + ISNULL(P.PDV_NABAVNA, 0) AS IZNOS FROM PRIMKA_KALKULACIJA AS P LEFT JOIN DOBAVLJACI AS D ON D.ID = P.DOBAVLJAČ "
                + "WHERE P.DATUM_PRIJEMA BETWEEN @OD AND @DO", "DOKUMENTI", "@OD", datumOd, "@DO", datumDo);
            dt.Columns.Add("SMJER");
            foreach (DataRow r in dt.Rows)
            {
                // The sync marker is removed before the lookup so that a synced document type
                // still matches its entry in primkaVrstaUlazniDokumenti.
                r["VRSTA"] = r["VRSTA"].ToString().Replace(Konstante.SINKRONIZIRANO, "");
                // A type listed there is ULAZ. Every other goods receipt type is IZLAZ.
                r["SMJER"] = Array.IndexOf(Konstante.primkaVrstaUlazniDokumenti, r["VRSTA"].ToString()) >= 0 ? "ULAZ" : "IZLAZ";
            }
            DataTable racuni = upit("SELECT R.DATUM, R.GODINA, R.REDNI_BROJ, R.OPP, R.ONU, F.IME_PREZIME_NAZIV AS PARTNER, R.UKUPNO AS IZNOS "
                + "FROM RACUN AS R LEFT JOIN FIZICKA AS F ON F.ID = R.STRANKA WHERE R.DATUM BETWEEN @OD AND @DO", "RACUN", "@OD", datumOd, "@DO", datumDo);
            // A receipt carries its formatted number in VRSTA and is always IZLAZ.
            foreach (DataRow r in racuni.Rows)
                dt.Rows.Add(r["DATUM"], "Račun " + brojRacuna(r), r["REDNI_BROJ"], r["GODINA"], r["PARTNER"], r["IZNOS"], "IZLAZ");
            // Sorting the DefaultView and calling ToTable returns a new, sorted table, because the
            // rows were added in two separate batches.
            dt.DefaultView.Sort = "DATUM";
            return dt.DefaultView.ToTable();
        }

        #region knjiga popisa

        /// <summary>
        /// Knjiga popisa razdoblja: knjiženja (primke i zapisnici o promjeni cijene) iz KNJIGA_POPISA,
        /// dnevna prodaja robe kao razduženje i razlike inventura (višak zadužuje, manjak razdužuje),
        /// po datumu sa saldom od početka godine datumOd.
        /// </summary>
        public DataTable vratiKnjiguPopisa(DateTime datumOd, DateTime datumDo)
        {
            DataTable dt = new DataTable("KNJIGA_POPISA");
            dt.Columns.Add("DATUM", typeof(DateTime));
            dt.Columns.Add("OPIS");
            dt.Columns.Add("ZADUZENJE", typeof(double));
            dt.Columns.Add("RAZDUZENJE", typeof(double));
            dt.Columns.Add("SALDO", typeof(double));

            // All three sources are read from 1 January of datumOd's year, so that entries before
            // datumOd feed the carried-over balance.
            DateTime pocetakGodine = new DateTime(datumOd.Year, 1, 1);
            // Each item is { date, description, debit, credit }. The two amounts must be boxed
            // doubles, because the (double) casts below unbox them.
            List<object[]> stavke = new List<object[]>();
            foreach (DataRow r in upit("SELECT DATUM, OPIS, ISNULL(ZADUZENJE, 0), ISNULL(RAZDUZENJE, 0) FROM KNJIGA_POPISA "
                + "WHERE DATUM BETWEEN @OD AND @DO ORDER BY DATUM, REDNI_BROJ", "KNJIGA_POPISA", "@OD", pocetakGodine, "@DO", datumDo).Rows)
                stavke.Add(new object[] { Convert.ToDateTime(r[0]), r[1].ToString(), Convert.ToDouble(r[2]), Convert.ToDouble(r[3]) });
            // Daily sales of the line totals become a credit entry. The INNER JOIN leaves out
            // receipts that have no item lines.
            foreach (DataRow r in upit("SELECT CAST(R.DATUM AS DATE), SUM(RPM.CIJENA_UKUPNO) FROM RACUN AS R INNER JOIN RACUN_POSTAVKA_MATERIJALI AS RPM "
                + "ON RPM.RACUN = R.ID WHERE R.DATUM BETWEEN @OD AND @DO GROUP BY CAST(R.DATUM AS DATE)", "PRODAJA", "@OD", pocetakGodine, "@DO", datumDo).Rows)
                stavke.Add(new object[] { Convert.ToDateTime(r[0]), "Prodaja robe", 0d, MaterijaliManager.decimalni(r[1]) });
            // A positive price difference is a debit and a negative one a credit, e.g. -12.5 gives
            // a debit of 0 and a credit of 12.5.
            foreach (Inventura inv in new InventuraManager().VratiInventureKaoObjekte(pocetakGodine, datumDo))
                stavke.Add(new object[] { inv.datum, Konstante.GetTranslation("Stocktaking") + " " + inv.RedniBroj + "/" + inv.datum.Year,
                    Math.Max(inv.razlikaProdajnihCijena, 0), Math.Max(-inv.razlikaProdajnihCijena, 0) });

            // For example, a debit of 1000 and a credit of 300 before datumOd give a Donos row of
            // 700.
            double saldo = stavke.Where(s => (DateTime)s[0] < datumOd).Sum(s => (double)s[2] - (double)s[3]);
            // When datumOd is 1 January there is nothing to carry over, so no Donos row is added.
            if (datumOd > pocetakGodine)
                dt.Rows.Add(datumOd, "Donos", 0d, 0d, Konstante.zaokruzi(saldo));
            // OrderBy is stable, so items of one day keep their insertion order: register entries
            // first, then sales, then stocktaking.
            foreach (object[] s in stavke.Where(s => (DateTime)s[0] >= datumOd).OrderBy(s => ((DateTime)s[0]).Date))
            {
                // The running balance stays unrounded, and only the value shown in each row is
                // rounded.
                saldo += (double)s[2] - (double)s[3];
                dt.Rows.Add(s[0], s[1], s[2], s[3], Konstante.zaokruzi(saldo));
            }
            return dt;
        }

        #endregion

        #region smjene

        /// <summary>Smjene koje su počele toga dana ili su još otvorene, po rednom broju.</summary>
        public DataTable vratiSmjene(DateTime dan)
        {
            // Shifts that started on the given day are returned, and so is every shift that is not
            // yet closed, whatever day it started. Rows are ordered by start time.
            return upit("SELECT ID, REDNI_BROJ, NAZIV, DATUM_POCETAK, DATUM_KRAJ, ZAKLJUCENA FROM SMJENE WHERE (DATUM_POCETAK BETWEEN @OD AND @DO) "
                + "OR ISNULL(ZAKLJUCENA, 0) = 0 ORDER BY DATUM_POCETAK", "SMJENE", "@OD", Konstante.vratiDatumPocetakDana(dan), "@DO", Konstante.vratiDatumKrajDana(dan));
        }

        /// <summary>Promet računa izdanih od - do (vrijeme ispisa) po načinu plaćanja.</summary>
        public DataTable vratiPrometPoNacinuPlacanjaURazdoblju(DateTime od, DateTime doVremena)
        {
            // The DATUM_ISPISA range includes both ends. A receipt split across two payment
            // methods is counted in both rows, so the BROJ_RACUNA values can add up to more than
            // the number of receipts.
            return upit("SELECT N.NACIN_PLACANJA, SUM(N.IZNOS) AS IZNOS, COUNT(DISTINCT R.ID) AS BROJ_RACUNA FROM RACUN AS R "
                + "INNER JOIN NACIN_PLACANJA_RACUNA AS N ON N.RACUN_ID = R.ID WHERE R.DATUM_ISPISA >= @OD AND R.DATUM_ISPISA <= @DO "
                + "GROUP BY N.NACIN_PLACANJA ORDER BY N.NACIN_PLACANJA", "PROMET", "@OD", od, "@DO", doVremena);
        }

        /// <summary>Zaključuje smjenu sada, s djelatnikom koji ju je zaključio.</summary>
        public bool zakljuciSmjenu(string smjenaId, long zaposleniId)
        {
            // DATUM_KRAJ is the local clock at the time of the call.
            return DataManager.ExecuteNonQueryParam(Konstante.connString, "UPDATE SMJENE SET ZAKLJUCENA = 1, DATUM_KRAJ = @KRAJ, ZAKLJUCIO_ZAP_ID = @ZAP WHERE ID = @ID",
                "SMJENE", new List<SqlParameter> { new SqlParameter("@KRAJ", DateTime.Now), new SqlParameter("@ZAP", zaposleniId), new SqlParameter("@ID", smjenaId) });
        }

        #endregion
    }
}
