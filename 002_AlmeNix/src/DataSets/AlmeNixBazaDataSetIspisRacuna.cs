/*
 * Loads the data printed on an invoice (RACUN) or an offer (PONUDA): a header row with customer
 * and employee, the material lines, the work lines and the vehicles linked to the document. The
 * dataset declares seven typed tables. Each table adapter fills one of them by passing a query and
 * the document id to Napuni. The invoice and offer adapters share an abstract base whose three
 * helpers format the same SQL with the document table name, so the two documents differ only in
 * that name and in the header columns. Query aliases must equal the column names declared here,
 * because the fill maps result columns to table columns by name.
 */
namespace AlmeNix
{
    /// <summary>Zaglavlje, stavke materijala i radova te vozila za ispis računa (RACUN) i ponude/naloga (PONUDA).</summary>
    public class AlmeNixBazaDataSetIspisRacuna : TipiziraniDataSet
    {
        /// <summary>
        /// Customer and employee columns appended to both header tables. Each name must equal an
        /// alias in the adapter's Stranka SQL, such as STRANKA for F.IME_PREZIME_NAZIV; a mismatch
        /// puts the value into an extra column added by the fill instead of this one.
        /// </summary>
        const string Stranka = "STRANKA_ID:i STRANKA NAZIV_DODATNO ULICA KUCNI_BROJ POSTA_BROJ POSTA_IME DRZAVA OIB VAT_ID ZAPOSLENI_ID:i "
            + "ZAPOSLENI_IME ZAPOSLENI_PREZIME";
        /// <summary>
        /// Material line layout shared by invoices and offers. POV_NAK appears only here, because
        /// only the material query selects S.POV_NAK.
        /// </summary>
        const string Materijali = "ID:i DOKUMENT_ID:i MATERIJAL_ID NAZIV JEDINICA_MJERE KOLICINA:d CIJENA_POJEDINACNO:d CIJENA:d CIJENA_S_PDV:d "
            + "POPUST:d CIJENA_UKUPNO:d STOPA_PDV:d POV_NAK:d";
        /// <summary>
        /// Work line layout: like the material layout, but RAD_ID is an integer and there is no
        /// POV_NAK.
        /// </summary>
        const string Radovi = "ID:i DOKUMENT_ID:i RAD_ID:i NAZIV JEDINICA_MJERE KOLICINA:d CIJENA_POJEDINACNO:d CIJENA:d CIJENA_S_PDV:d "
            + "POPUST:d CIJENA_UKUPNO:d STOPA_PDV:d";

        /// <summary>
        /// Dodaj adds each table to Tables and returns it, so each property and the DataSet's table
        /// collection refer to the same instance.
        /// </summary>
        public AlmeNixBazaDataSetIspisRacuna() : base("AlmeNixBazaDataSetIspisRacuna")
        {
            ISPIS_PONUDE_MATERIJALI = Dodaj(new Tablica("ISPIS_PONUDE_MATERIJALI", Materijali));
            ISPIS_PONUDE_RADOVI_NEW = Dodaj(new Tablica("ISPIS_PONUDE_RADOVI_NEW", Radovi));
            // Offer header: it carries VRSTA_DOKUMENTA but no GODINA and no separate material and
            // work totals, in the order the offer header adapter selects them, with the customer
            // block last.
            ISPIS_PONUDE_STRANKA_PONUDA_ZAPOSLENI = Dodaj(new Tablica("ISPIS_PONUDE_STRANKA_PONUDA_ZAPOSLENI", "ID:i REDNI_BROJ:i "
                + "VRSTA_DOKUMENTA DATUM:t DATUM_DOSPIJECA:t DATUM_ISPORUKE:t NACIN_PLACANJA NAPOMENA UKUPNO:d R1_2:b NASLOV " + Stranka));
            ISPIS_RACUNA_MATERIJALI = Dodaj(new Tablica("ISPIS_RACUNA_MATERIJALI", Materijali));
            ISPIS_RACUNA_RADOVI_NEW = Dodaj(new Tablica("ISPIS_RACUNA_RADOVI_NEW", Radovi));
            // Invoice header: it adds GODINA, a second delivery date, separate material and work
            // totals and the JIR, ZKP, OPP, ONU, contract and order fields, in the order the
            // invoice header adapter selects them.
            ISPIS_RACUNA_STRANKA_RACUN_ZAPOSLENI = Dodaj(new Tablica("ISPIS_RACUNA_STRANKA_RACUN_ZAPOSLENI", "ID:i GODINA:i REDNI_BROJ:i "
                + "DATUM:t DATUM_DOSPIJECA:t DATUM_ISPORUKE:t DATUM_ISPORUKE_DO:t NACIN_PLACANJA NAPOMENA UKUPNO:d UKUPNO_MATERIJAL:d "
                + "UKUPNO_RADOVI:d R1_2:b JIR ZKP OPP ONU:i NASLOV UGOVOR_OZNAKA NARUDZBENICA_OZNAKA " + Stranka));
            VozilaNaDokumentu = Dodaj(new Tablica("VozilaNaDokumentu", "ID MARKA MODEL VRSTA BOJA REGISTRACIJA BROJ_SASIJE TRENUTNI_KM:d KW "
                + "NAPOMENA VLASNIK"));
        }

        public Tablica ISPIS_PONUDE_MATERIJALI { get; }
        public Tablica ISPIS_PONUDE_RADOVI_NEW { get; }
        public Tablica ISPIS_PONUDE_STRANKA_PONUDA_ZAPOSLENI { get; }
        public Tablica ISPIS_RACUNA_MATERIJALI { get; }
        public Tablica ISPIS_RACUNA_RADOVI_NEW { get; }
        public Tablica ISPIS_RACUNA_STRANKA_RACUN_ZAPOSLENI { get; }
        public Tablica VozilaNaDokumentu { get; }
    }
}

namespace AlmeNix.AlmeNixBazaDataSetIspisRacunaTableAdapters
{
    /// <summary>Upiti zajednički računu i ponudi; {0} je RACUN ili PONUDA.</summary>
    public abstract class IspisDokumentaAdapter : TableAdapterBaza
    {
        /// <summary>
        /// Tail of every header query, formatted with RACUN or PONUDA for {0}. It starts with a
        /// space so it can follow the caller's column list, and it supplies the FROM clause with
        /// alias D, which the caller's columns must use. Left joins keep the header row when the
        /// customer, post office or employee is missing; their columns are then DBNull.
        /// </summary>
        const string Stranka = " F.ID AS STRANKA_ID, F.IME_PREZIME_NAZIV AS STRANKA, F.NAZIV_DODATNO, F.ULICA, F.KUCNI_BROJ, P.BROJ AS POSTA_BROJ, "
            + "P.IME AS POSTA_IME, F.DRZAVA, F.OIB, F.VAT_ID, Z.ID AS ZAPOSLENI_ID, Z.IME AS ZAPOSLENI_IME, Z.PREZIME AS ZAPOSLENI_PREZIME "
            + "FROM {0} AS D LEFT JOIN FIZICKA AS F ON F.ID = D.STRANKA LEFT JOIN POSTA AS P ON P.ID = F.POSTA "
            + "LEFT JOIN ZAPOSLENI AS Z ON Z.ID = D.ZAPOSLENI WHERE D.ID = @ID";

        protected int Zaglavlje(Tablica tablica, string dokument, string stupci, int id)
        {
            return Napuni(tablica, "SELECT " + stupci + "," + string.Format(Stranka, dokument), "@ID", id);
        }

        protected int Materijali(Tablica tablica, string dokument, int id)
        {
            // {0} is used three times. For RACUN the query reads RACUN_POSTAVKA_MATERIJALI,
            // selects S.RACUN as DOKUMENT_ID and filters on S.RACUN = @ID. Lines are ordered by
            // their own ID. A line whose material has no MATERIJALI row still appears, with null
            // NAZIV and JEDINICA_MJERE.
            return Napuni(tablica, string.Format("SELECT S.ID, S.{0} AS DOKUMENT_ID, S.MATERIJALI_ID AS MATERIJAL_ID, M.Materijal AS NAZIV, "
                + "M.JedinicaMjere AS JEDINICA_MJERE, S.KOLICINA, S.CIJENA_POJEDINACNO, S.CIJENA, S.CIJENA_S_PDV, S.POPUST, S.CIJENA_UKUPNO, "
                + "S.STOPA_PDV, S.POV_NAK FROM {0}_POSTAVKA_MATERIJALI AS S LEFT JOIN MATERIJALI AS M ON M.MaterijalID = S.MATERIJALI_ID "
                + "WHERE S.{0} = @ID ORDER BY S.ID", dokument), "@ID", id);
        }

        protected int Radovi(Tablica tablica, string dokument, int id)
        {
            // Same pattern over {0}_POSTAVKA_RADOVI joined to RADOVI; the work's Opis becomes
            // NAZIV.
            return Napuni(tablica, string.Format("SELECT S.ID, S.{0} AS DOKUMENT_ID, S.RADOVI_ID AS RAD_ID, R.Opis AS NAZIV, "
                + "R.JedinicaMjere AS JEDINICA_MJERE, S.KOLICINA, S.CIJENA_POJEDINACNO, S.CIJENA, S.CIJENA_S_PDV, S.POPUST, S.CIJENA_UKUPNO, "
                + "S.STOPA_PDV FROM {0}_POSTAVKA_RADOVI AS S LEFT JOIN RADOVI AS R ON R.RadoviID = S.RADOVI_ID WHERE S.{0} = @ID ORDER BY S.ID",
                dokument), "@ID", id);
        }
    }

    public class ISPIS_RACUNA_STRANKA_RACUN_ZAPOSLENITableAdapter : IspisDokumentaAdapter
    {
        public int Fill(Tablica tablica, int racunId)
        {
            // The listed RACUN columns follow the order that ISPIS_RACUNA_STRANKA_RACUN_ZAPOSLENI
            // declares.
            return Zaglavlje(tablica, "RACUN", "D.ID, D.GODINA, D.REDNI_BROJ, D.DATUM, D.DATUM_DOSPIJECA, D.DATUM_ISPORUKE, D.DATUM_ISPORUKE_DO, "
                + "D.NACIN_PLACANJA, D.NAPOMENA, D.UKUPNO, D.UKUPNO_MATERIJAL, D.UKUPNO_RADOVI, D.R1_2, D.JIR, D.ZKP, D.OPP, D.ONU, D.NASLOV, "
                + "D.UGOVOR_OZNAKA, D.NARUDZBENICA_OZNAKA", racunId);
        }
    }

    public class ISPIS_RACUNA_MATERIJALITableAdapter : IspisDokumentaAdapter
    {
        public int Fill(Tablica tablica, int racunId) { return Materijali(tablica, "RACUN", racunId); }
    }

    public class ISPIS_RACUNA_RADOVI_NEWTableAdapter : IspisDokumentaAdapter
    {
        public int Fill(Tablica tablica, int racunId) { return Radovi(tablica, "RACUN", racunId); }
    }

    public class ISPIS_PONUDE_STRANKA_PONUDA_ZAPOSLENITableAdapter : IspisDokumentaAdapter
    {
        public int Fill(Tablica tablica, int ponudaId)
        {
            // The listed PONUDA columns follow the order of the offer header table.
            return Zaglavlje(tablica, "PONUDA", "D.ID, D.REDNI_BROJ, D.VRSTA_DOKUMENTA, D.DATUM, D.DATUM_DOSPIJECA, D.DATUM_ISPORUKE, "
                + "D.NACIN_PLACANJA, D.NAPOMENA, D.UKUPNO, D.R1_2, D.NASLOV", ponudaId);
        }
    }

    public class ISPIS_PONUDE_MATERIJALITableAdapter : IspisDokumentaAdapter
    {
        public int Fill(Tablica tablica, int ponudaId) { return Materijali(tablica, "PONUDA", ponudaId); }
    }

    public class ISPIS_PONUDE_RADOVI_NEWTableAdapter : IspisDokumentaAdapter
    {
        public int Fill(Tablica tablica, int ponudaId) { return Radovi(tablica, "PONUDA", ponudaId); }
    }

    /// <summary>Vozila vezana uz račun, ponudu ili nalog (DOKUMENTI_VOZILA); int.MinValue za dokument kojeg nema.</summary>
    public class VozilaNaDokumentuTableAdapter : TableAdapterBaza
    {
        public int Fill(Tablica tablica, int racunId, int ponudaId, int nalogId)
        {
            // DISTINCT keeps one row per vehicle when several link rows match, for example a
            // vehicle linked to both the given invoice and the given offer. The inner join drops
            // links with no VOZILA row, while vehicle type and owner are left-joined and may be
            // null. Rows are sorted by registration.
            return Napuni(tablica, "SELECT DISTINCT V.ID, V.MARKA, V.MODEL, VV.NAZIV AS VRSTA, V.BOJA, V.REGISTRACIJA, V.BROJ_SASIJE, V.TRENUTNI_KM, "
                + "V.KW, V.NAPOMENA, F.IME_PREZIME_NAZIV AS VLASNIK FROM DOKUMENTI_VOZILA AS DV INNER JOIN VOZILA AS V ON V.ID = DV.VOZILO_ID "
                + "LEFT JOIN VRSTA_VOZILA AS VV ON VV.ID = V.VRSTA LEFT JOIN FIZICKA AS F ON F.ID = V.VLASNIK "
                + "WHERE DV.RACUN_ID = @RACUN_ID OR DV.PONUDA_ID = @PONUDA_ID OR DV.NALOG_ID = @NALOG_ID ORDER BY V.REGISTRACIJA",
                "@RACUN_ID", racunId, "@PONUDA_ID", ponudaId, "@NALOG_ID", nalogId);
        }
    }
}
