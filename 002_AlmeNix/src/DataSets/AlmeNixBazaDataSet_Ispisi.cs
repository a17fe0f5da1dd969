/*
 * Supplies data for printed lists: items of one price-list change, suppliers, customers,
 * commission settlement, sales per material, sales per supplier and category, receipts of one
 * material, and price-change records. The dataset declares ten tables, two of them ZapisnikTablica
 * instances that bring a fixed column list. Each adapter fills one table by passing a query and
 * name/value parameter pairs to Napuni. Two sales adapters share the invoice-line FROM and period
 * filter in PROMET_PO_ARTIKLIMA_TableAdapter.Prodaja. The two record adapters share
 * ZapisnikTablica.Upit. Nullable inputs are replaced before binding: dates by the base class's
 * wide default bounds, category and supplier ids by -1.
 */
using System;

namespace AlmeNix
{
    /// <summary>Podaci za ispise šifarnika, prometa, komisije i zapisnika o promjeni cijene.</summary>
    public class AlmeNixBazaDataSet_Ispisi : TipiziraniDataSet
    {
        public AlmeNixBazaDataSet_Ispisi() : base("AlmeNixBazaDataSet_Ispisi")
        {
            // CJENIK_POPUSTI_ID and MATERIJAL_ID have no type suffix, so they are strings. This
            // matches the string id that the adapter binds.
            CJENIK_IZMJENE_POSTAVKE = Dodaj(new Tablica("CJENIK_IZMJENE_POSTAVKE", "CJENIK_POPUSTI_ID MATERIJAL_ID NAZIV JEDINICA_MJERE KOLICINA:d "
                + "CIJENA_PRODAJNA_VP:d CIJENA_PRODAJNA_MP:d CIJENA_PRODAJNA_NOVA_VP:d CIJENA_PRODAJNA_NOVA_MP:d POPUST:d POVRATNA:b ZADUZENJE:d"));
            // Supplier columns. The adapter fills DRZAVA from the post office row, not from the
            // supplier row.
            DOBAVLJACI = Dodaj(new Tablica("DOBAVLJACI", "ID:i NAZIV NAZIV_DODATNO MBG VAT_ID ULICA KUCNI_BROJ POSTA_BROJ POSTA_IME DRZAVA "
                + "TELEFON1 TELEFON2 FAX MOBITEL1 EMAIL1 WWW KONTAKT_OSOBA"));
            // PRAVNA is a bool column, so new rows start with false.
            FIZICKA = Dodaj(new Tablica("FIZICKA", "ID:i IME_PREZIME_NAZIV IME PREZIME NAZIV NAZIV_DODATNO OIB VAT_ID ULICA KUCNI_BROJ POSTA_BROJ "
                + "POSTA_IME DRZAVA TELEFON1 MOBITEL1 EMAIL1 KONTAKT_OSOBA PRAVNA:b"));
            // Commission settlement: one row per material and VAT rate, with unit prices and
            // totals for purchase and sale.
            KOMISIJA_ODJAVA = Dodaj(new Tablica("KOMISIJA_ODJAVA", "MATERIJAL_ID NAZIV JEDINICA_MJERE KOLICINA:d STOPA_PDV:d NABAVNA_JED_CIJENA:d "
                + "PRODAJNA_JED_CIJENA:d NABAVNA_UKUPNO:d PRODAJNA_UKUPNO:d"));
            PROMET_PO_ARTIKLIMA = Dodaj(new Tablica("PROMET_PO_ARTIKLIMA", "MATERIJAL_ID NAZIV JEDINICA_MJERE CIJENA:d STOPA_PDV:d KOLICINA:d IZNOS:d"));
            // One row per material. The price is an average, not a grouping key.
            PROMET_PO_ARTIKLIMA_BEZ_GRUPIRANJA_PO_CIJENAMA = Dodaj(new Tablica("PROMET_PO_ARTIKLIMA_BEZ_GRUPIRANJA_PO_CIJENAMA",
                "MATERIJAL_ID NAZIV JEDINICA_MJERE KOLICINA:d IZNOS:d PROSJECNA_CIJENA:d"));
            // The supplier and category ids are integers; a material without a receipt leaves them
            // null.
            PROMET_PO_DOBAVLJACIMA_KATEGORIJAMA = Dodaj(new Tablica("PROMET_PO_DOBAVLJACIMA_KATEGORIJAMA", "DOBAVLJAC_ID:i DOBAVLJAC KATEGORIJA_ID:i "
                + "KATEGORIJA MATERIJAL_ID NAZIV JEDINICA_MJERE KOLICINA:d IZNOS:d"));
            // Receipt lines of one material, with purchase prices before and after rebate and the
            // sale unit price.
            ULAZ_ARTIKALA_PO_DOBAVLJACU = Dodaj(new Tablica("ULAZ_ARTIKALA_PO_DOBAVLJACU", "DOBAVLJAC_ID:i DOBAVLJAC ID_KALKULACIJE:i GODINA:i BROJ:i "
                + "VRSTA DATUM_PRIJEMA:t DOSTAVNICA_BROJ MATERIJAL_ID NAZIV JEDINICA_MJERE KOLICINA:d NABAVNA_JED_BEZ_RABATA:d RABAT:d "
                + "NABAVNA_JEDINICNO:d NABAVNA_UKUPNO:d PRODAJNA_JEDINICNO:d"));
            // Both record tables get their columns from the ZapisnikTablica constructor, which
            // match ZapisnikTablica.Upit. Their adapters take a ZapisnikTablica parameter, which
            // keeps that pairing.
            ZAPISNIK_O_PROMJENI_CIJENE = Dodaj(new ZapisnikTablica("ZAPISNIK_O_PROMJENI_CIJENE"));
            ZAPISNIK_O_PROMJENI_CIJENE_SAMO_NA_CIJENICIMA = Dodaj(new ZapisnikTablica("ZAPISNIK_O_PROMJENI_CIJENE_SAMO_NA_CIJENICIMA"));
        }

        public Tablica CJENIK_IZMJENE_POSTAVKE { get; }
        public Tablica DOBAVLJACI { get; }
        public Tablica FIZICKA { get; }
        public Tablica KOMISIJA_ODJAVA { get; }
        public Tablica PROMET_PO_ARTIKLIMA { get; }
        public Tablica PROMET_PO_ARTIKLIMA_BEZ_GRUPIRANJA_PO_CIJENAMA { get; }
        public Tablica PROMET_PO_DOBAVLJACIMA_KATEGORIJAMA { get; }
        public Tablica ULAZ_ARTIKALA_PO_DOBAVLJACU { get; }
        public ZapisnikTablica ZAPISNIK_O_PROMJENI_CIJENE { get; }
        public ZapisnikTablica ZAPISNIK_O_PROMJENI_CIJENE_SAMO_NA_CIJENICIMA { get; }
    }

    /// <summary>Stavke zapisnika o promjeni cijene s nazivom artikla (i za AlmeNixBazaDataSet9).</summary>
    public class ZapisnikTablica : Tablica
    {
        /// <summary>
        /// Creates an unnamed table with no columns.
        /// </summary>
        public ZapisnikTablica() { }

        /// <summary>
        /// Column order matches the SELECT list of Upit.
        /// </summary>
        public ZapisnikTablica(string ime) : base(ime, "ZAPISNIK_ID:i REDNI_BROJ:i DATUM:t MATERIJAL_ID NAZIV JEDINICA_MJERE KOLICINA:d "
            + "STARA_CIJENA:d NOVA_CIJENA:d POPUST:d IZNOS_POPUSTA:d SVOTA_ZA_ZADUZENJE:d RAZLIKA_PDV_A:d OPIS PRIMKA_ID:i RACUN_ID:i CJENIK_ID:i") { }

        /// <summary>
        /// Ends with a space so callers can append a WHERE clause directly. The left join keeps
        /// records whose material has no MATERIJALI row, with null NAZIV and JEDINICA_MJERE.
        /// </summary>
        public const string Upit = "SELECT Z.ZAPISNIK_ID, Z.REDNI_BROJ, Z.DATUM, Z.MATERIJAL_ID, M.Materijal AS NAZIV, M.JedinicaMjere AS JEDINICA_MJERE, "
            + "Z.KOLICINA, Z.STARA_CIJENA, Z.NOVA_CIJENA, Z.POPUST, Z.IZNOS_POPUSTA, Z.SVOTA_ZA_ZADUZENJE, Z.RAZLIKA_PDV_A, Z.OPIS, Z.PRIMKA_ID, "
            + "Z.RACUN_ID, Z.CJENIK_ID FROM ZAPISNIK_O_PROMJENI_CIJENE AS Z LEFT JOIN MATERIJALI AS M ON M.MaterijalID = Z.MATERIJAL_ID ";
    }
}

namespace AlmeNix.AlmeNixBazaDataSet_IspisiTableAdapters
{
    /// <summary>Stavke jedne izmjene cjenika (CJENIK_IZMJENE_POSTAVKE.CJENIK_POPUSTI_ID).</summary>
    public class CJENIK_IZMJENE_POSTAVKETableAdapter : TableAdapterBaza
    {
        public int Fill(Tablica tablica, string cjenikIzmjeneId)
        {
            // Items are sorted by material name. Items with no matching material have a null name,
            // and SQL Server sorts nulls first.
            return Napuni(tablica, "SELECT C.CJENIK_POPUSTI_ID, C.MATERIJAL_ID, M.Materijal AS NAZIV, M.JedinicaMjere AS JEDINICA_MJERE, C.KOLICINA, "
                + "C.CIJENA_PRODAJNA_VP, C.CIJENA_PRODAJNA_MP, C.CIJENA_PRODAJNA_NOVA_VP, C.CIJENA_PRODAJNA_NOVA_MP, C.POPUST, C.POVRATNA, C.ZADUZENJE "
                + "FROM CJENIK_IZMJENE_POSTAVKE AS C LEFT JOIN MATERIJALI AS M ON M.MaterijalID = C.MATERIJAL_ID "
                + "WHERE C.CJENIK_POPUSTI_ID = @ID ORDER BY M.Materijal", "@ID", cjenikIzmjeneId);
        }
    }

    public class DOBAVLJACITableAdapter : TableAdapterBaza
    {
        public int Fill(Tablica tablica)
        {
            // No parameter pairs are passed, so Napuni binds nothing and every supplier is
            // returned, sorted by name.
            return Napuni(tablica, "SELECT D.ID, D.NAZIV, D.NAZIV_DODATNO, D.MBG, D.VAT_ID, D.ULICA, D.KUCNI_BROJ, P.BROJ AS POSTA_BROJ, "
                + "P.IME AS POSTA_IME, P.DRZAVA, D.TELEFON1, D.TELEFON2, D.FAX, D.MOBITEL1, D.EMAIL1, D.WWW, D.KONTAKT_OSOBA "
                + "FROM DOBAVLJACI AS D LEFT JOIN POSTA AS P ON P.ID = D.POSTA ORDER BY D.NAZIV");
        }
    }

    /// <summary>Stranke: pravne (true) ili fizičke osobe (false).</summary>
    public class FIZICKATableAdapter : TableAdapterBaza
    {
        public int Fill(Tablica tablica, bool pravna)
        {
            // ISNULL treats a missing PRAVNA as 0, so those customers appear in the list for
            // pravna false.
            return Napuni(tablica, "SELECT F.ID, F.IME_PREZIME_NAZIV, F.IME, F.PREZIME, F.NAZIV, F.NAZIV_DODATNO, F.OIB, F.VAT_ID, F.ULICA, "
                + "F.KUCNI_BROJ, P.BROJ AS POSTA_BROJ, P.IME AS POSTA_IME, F.DRZAVA, F.TELEFON1, F.MOBITEL1, F.EMAIL1, F.KONTAKT_OSOBA, F.PRAVNA "
                + "FROM FIZICKA AS F LEFT JOIN POSTA AS P ON P.ID = F.POSTA WHERE ISNULL(F.PRAVNA, 0) = @PRAVNA ORDER BY F.IME_PREZIME_NAZIV",
                "@PRAVNA", pravna);
        }
    }

    /// <summary>
    /// Odjava komisije: prodaja u razdoblju artikala kategorije koje je dobavljač predao u komisiju (primke
    /// vrste komisija i njezine sinkronizirane inačice); nabavna cijena je prosjek s tih primki.
    /// </summary>
    public class KOMISIJA_ODJAVA_TableAdapter : TableAdapterBaza
    {
        public int Fill(Tablica tablica, int? kategorijaId, DateTime? datumOd, DateTime? datumDo, string vrsta, string vrstaSinkronizirana, int? dobavljacId)
        {
            // Sold quantity and revenue come from invoice lines in the period. The inner join with
            // K keeps only materials found on receipts of either given kind from the given
            // supplier. NABAVNA_JED_CIJENA is the plain average over those receipt lines, not
            // weighted by quantity. Example: 3 units sold for 30 in total, with purchase prices 4
            // and 6 on two lines, give a sale unit price of 10, a purchase unit price of 5 and
            // NABAVNA_UKUPNO of 15. A null category becomes -1, which turns the category filter
            // off.
            return Napuni(tablica, "SELECT M.MaterijalID AS MATERIJAL_ID, M.Materijal AS NAZIV, M.JedinicaMjere AS JEDINICA_MJERE, "
                + "SUM(S.KOLICINA) AS KOLICINA, S.STOPA_PDV, K.NABAVNA_JED_CIJENA, "
                + "CASE WHEN SUM(S.KOLICINA) = 0 THEN 0 ELSE SUM(S.CIJENA_UKUPNO) / SUM(S.KOLICINA) END AS PRODAJNA_JED_CIJENA, "
                + "SUM(S.KOLICINA) * K.NABAVNA_JED_CIJENA AS NABAVNA_UKUPNO, SUM(S.CIJENA_UKUPNO) AS PRODAJNA_UKUPNO "
                + "FROM RACUN_POSTAVKA_MATERIJALI AS S INNER JOIN RACUN AS R ON R.ID = S.RACUN "
                + "INNER JOIN MATERIJALI AS M ON M.MaterijalID = S.MATERIJALI_ID "
                + "INNER JOIN (SELECT D.ID_MATERIJALA, AVG(D.NABAVNA_JEDINICNO) AS NABAVNA_JED_CIJENA FROM PRIMKA_KALKULACIJE_DETALJI AS D "
                + "INNER JOIN PRIMKA_KALKULACIJA AS P ON P.ID_KALKULACIJE = D.ID_KALKULACIJE "
                + "WHERE (P.NAZIV = @VRSTA OR P.NAZIV = @VRSTA_SINHR) AND P.DOBAVLJAČ = @DOBAVLJAC GROUP BY D.ID_MATERIJALA) AS K "
                + "ON K.ID_MATERIJALA = M.MaterijalID "
                + "WHERE R.DATUM BETWEEN @DATUM_OD AND @DATUM_DO AND (@KATEGORIJA = -1 OR M.KategorijaID = @KATEGORIJA) "
                + "GROUP BY M.MaterijalID, M.Materijal, M.JedinicaMjere, S.STOPA_PDV, K.NABAVNA_JED_CIJENA ORDER BY M.Materijal",
                "@VRSTA", vrsta, "@VRSTA_SINHR", vrstaSinkronizirana, "@DOBAVLJAC", dobavljacId ?? -1, "@KATEGORIJA", kategorijaId ?? -1,
                "@DATUM_OD", datumOd ?? Pocetak, "@DATUM_DO", datumDo ?? Kraj);
        }
    }

    /// <summary>Prodaja po artiklima u razdoblju, posebno za svaku cijenu (s PDV-om) i stopu PDV-a.</summary>
    public class PROMET_PO_ARTIKLIMA_TableAdapter : TableAdapterBaza
    {
        public int Fill(Tablica tablica, DateTime datumOd, DateTime datumDo)
        {
            // Rows are grouped by material, rounded unit price with VAT and VAT rate, so units
            // sold at 12.50 and at 13.00 give two rows. The price expression is repeated in GROUP
            // BY and ORDER BY because SQL Server's GROUP BY cannot refer to a SELECT alias.
            return Napuni(tablica, "SELECT M.MaterijalID AS MATERIJAL_ID, M.Materijal AS NAZIV, M.JedinicaMjere AS JEDINICA_MJERE, "
                + JedinicnaSPdv + " AS CIJENA, S.STOPA_PDV, SUM(S.KOLICINA) AS KOLICINA, SUM(S.CIJENA_UKUPNO) AS IZNOS "
                + Prodaja + "GROUP BY M.MaterijalID, M.Materijal, M.JedinicaMjere, " + JedinicnaSPdv + ", S.STOPA_PDV ORDER BY M.Materijal, " + JedinicnaSPdv,
                "@DATUM_OD", datumOd, "@DATUM_DO", datumDo);
        }

        /// <summary>CIJENA_S_PDV of a sold line is the line's total with VAT: per unit, it is divided by the quantity.</summary>
        const string JedinicnaSPdv = "ROUND(CASE WHEN S.KOLICINA = 0 THEN S.CIJENA_S_PDV ELSE S.CIJENA_S_PDV / S.KOLICINA END, 2)";

        /// <summary>
        /// Shared FROM clause and period filter over invoice lines. It is internal so the next
        /// adapter can reuse it, and it ends with a space so GROUP BY can follow directly. The
        /// inner joins drop lines whose invoice or material is missing.
        /// </summary>
        internal const string Prodaja = "FROM RACUN_POSTAVKA_MATERIJALI AS S INNER JOIN RACUN AS R ON R.ID = S.RACUN "
            + "INNER JOIN MATERIJALI AS M ON M.MaterijalID = S.MATERIJALI_ID WHERE R.DATUM BETWEEN @DATUM_OD AND @DATUM_DO ";
    }

    /// <summary>Prodaja po artiklima u razdoblju, jedan redak po artiklu s prosječnom cijenom.</summary>
    public class PROMET_PO_ARTIKLIMA_BEZ_GRUPIRANJA_PO_CIJENAMATableAdapter : TableAdapterBaza
    {
        public int Fill(Tablica tablica, DateTime? datumOd, DateTime? datumDo)
        {
            // PROSJECNA_CIJENA is total amount over total quantity. For example, 2 units for 20
            // and 3 units for 36 give 56 / 5 = 11.2. A total quantity of zero yields 0 instead of
            // a division error.
            return Napuni(tablica, "SELECT M.MaterijalID AS MATERIJAL_ID, M.Materijal AS NAZIV, M.JedinicaMjere AS JEDINICA_MJERE, "
                + "SUM(S.KOLICINA) AS KOLICINA, SUM(S.CIJENA_UKUPNO) AS IZNOS, "
                + "CASE WHEN SUM(S.KOLICINA) = 0 THEN 0 ELSE SUM(S.CIJENA_UKUPNO) / SUM(S.KOLICINA) END AS PROSJECNA_CIJENA "
                + PROMET_PO_ARTIKLIMA_TableAdapter.Prodaja + "GROUP BY M.MaterijalID, M.Materijal, M.JedinicaMjere ORDER BY M.Materijal",
                "@DATUM_OD", datumOd ?? Pocetak, "@DATUM_DO", datumDo ?? Kraj);
        }
    }

    /// <summary>
    /// Prodaja u razdoblju po dobavljaču i kategoriji artikla; dobavljač artikla je onaj s njegove zadnje primke
    /// (stavka s pozitivnom količinom). Kategorija ili dobavljač -1 znače sve.
    /// </summary>
    public class PROMET_PO_DOBAVLJACIMA_KATEGORIJAMA_TableAdapter : TableAdapterBaza
    {
        public int Fill(Tablica tablica, DateTime? datumOd, DateTime? datumDo, int? kategorijaId, int? dobavljacId)
        {
            // MAX(ID_KALKULACIJE) picks the highest receipt id, so "last receipt" means highest
            // id, not latest date. Materials with no positive receipt line get null supplier
            // columns. They are kept when @DOBAVLJAC is -1 and dropped when a supplier is chosen,
            // because D.ID = @DOBAVLJAC is not true for null.
            return Napuni(tablica, "SELECT D.ID AS DOBAVLJAC_ID, D.NAZIV AS DOBAVLJAC, K.KategorijaID AS KATEGORIJA_ID, K.Kategorija AS KATEGORIJA, "
                + "M.MaterijalID AS MATERIJAL_ID, M.Materijal AS NAZIV, M.JedinicaMjere AS JEDINICA_MJERE, SUM(S.KOLICINA) AS KOLICINA, "
                + "SUM(S.CIJENA_UKUPNO) AS IZNOS FROM RACUN_POSTAVKA_MATERIJALI AS S INNER JOIN RACUN AS R ON R.ID = S.RACUN "
                + "INNER JOIN MATERIJALI AS M ON M.MaterijalID = S.MATERIJALI_ID "
                + "LEFT JOIN KATEGORIJA_MATERIJALA AS K ON K.KategorijaID = M.KategorijaID "
                + "LEFT JOIN (SELECT ID_MATERIJALA, MAX(ID_KALKULACIJE) AS ID_KALKULACIJE FROM PRIMKA_KALKULACIJE_DETALJI WHERE KOLICINA > 0 "
                + "GROUP BY ID_MATERIJALA) AS Z ON Z.ID_MATERIJALA = M.MaterijalID "
                + "LEFT JOIN PRIMKA_KALKULACIJA AS P ON P.ID_KALKULACIJE = Z.ID_KALKULACIJE LEFT JOIN DOBAVLJACI AS D ON D.ID = P.DOBAVLJAČ "
                + "WHERE R.DATUM BETWEEN @DATUM_OD AND @DATUM_DO AND (@KATEGORIJA = -1 OR M.KategorijaID = @KATEGORIJA) "
                + "AND (@DOBAVLJAC = -1 OR D.ID = @DOBAVLJAC) "
                + "GROUP BY D.ID, D.NAZIV, K.KategorijaID, K.Kategorija, M.MaterijalID, M.Materijal, M.JedinicaMjere "
                + "ORDER BY D.NAZIV, K.Kategorija, M.Materijal",
                "@DATUM_OD", datumOd ?? Pocetak, "@DATUM_DO", datumDo ?? Kraj,
                "@KATEGORIJA", kategorijaId ?? -1, "@DOBAVLJAC", dobavljacId ?? -1);
        }
    }

    /// <summary>Ulazi (stavke primki s pozitivnom količinom) jednog artikla u razdoblju, po dobavljačima.</summary>
    public class ULAZ_ARTIKALA_PO_DOBAVLJACUTableAdapter : TableAdapterBaza
    {
        public int Fill(Tablica tablica, string materijalId, DateTime datumOd, DateTime datumDo)
        {
            // Lines with quantity 0 or less are left out. Supplier and material are left-joined,
            // so a receipt without a known supplier still appears, with null supplier columns, and
            // sorts first.
            return Napuni(tablica, "SELECT DB.ID AS DOBAVLJAC_ID, DB.NAZIV AS DOBAVLJAC, P.ID_KALKULACIJE, P.GODINA, P.BROJ, P.NAZIV AS VRSTA, "
                + "P.DATUM_PRIJEMA, P.DOSTAVNICA_BROJ, D.ID_MATERIJALA AS MATERIJAL_ID, M.Materijal AS NAZIV, M.JedinicaMjere AS JEDINICA_MJERE, "
                + "D.KOLICINA, D.NABAVNA_JED_BEZ_RABATA, D.RABAT, D.NABAVNA_JEDINICNO, D.NABAVNA_UKUPNO, D.PRODAJNA_JEDINICNO "
                + "FROM PRIMKA_KALKULACIJE_DETALJI AS D INNER JOIN PRIMKA_KALKULACIJA AS P ON P.ID_KALKULACIJE = D.ID_KALKULACIJE "
                + "LEFT JOIN DOBAVLJACI AS DB ON DB.ID = P.DOBAVLJAČ LEFT JOIN MATERIJALI AS M ON M.MaterijalID = D.ID_MATERIJALA "
                + "WHERE D.ID_MATERIJALA = @MATERIJAL_ID AND D.KOLICINA > 0 AND P.DATUM_PRIJEMA BETWEEN @DATUM_OD AND @DATUM_DO "
                + "ORDER BY DB.NAZIV, P.DATUM_PRIJEMA", "@MATERIJAL_ID", materijalId, "@DATUM_OD", datumOd, "@DATUM_DO", datumDo);
        }
    }

    /// <summary>Rekapitulacija zapisnika o promjeni cijene u razdoblju.</summary>
    public class ZAPISNIK_O_PROMJENI_CIJENETableAdapter : TableAdapterBaza
    {
        public int Fill(ZapisnikTablica tablica, DateTime datumOd, DateTime datumDo)
        {
            // Records dated in the period, both bounds included, in REDNI_BROJ order.
            return Napuni(tablica, ZapisnikTablica.Upit + "WHERE Z.DATUM BETWEEN @DATUM_OD AND @DATUM_DO ORDER BY Z.REDNI_BROJ",
                "@DATUM_OD", datumOd, "@DATUM_DO", datumDo);
        }
    }

    /// <summary>Samo zapisnici nastali izmjenom cjenika (CJENIK_ID veći od -1), bez popusta na računima i primki.</summary>
    public class ZAPISNIK_O_PROMJENI_CIJENE_SAMO_NA_CIJENICIMATableAdapter : TableAdapterBaza
    {
        public int Fill(ZapisnikTablica tablica, DateTime datumOd, DateTime datumDo)
        {
            // A null CJENIK_ID fails the > -1 test, so such records are excluded along with those
            // set to -1.
            return Napuni(tablica, ZapisnikTablica.Upit + "WHERE Z.DATUM BETWEEN @DATUM_OD AND @DATUM_DO AND Z.CJENIK_ID > -1 ORDER BY Z.REDNI_BROJ",
                "@DATUM_OD", datumOd, "@DATUM_DO", datumDo);
        }
    }
}
