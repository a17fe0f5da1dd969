/*
 * Declares typed data sets and the table adapters that fill and save them. Each data set
 * constructor creates its tables through Dodaj and keeps them in get-only properties, so every
 * table exists from construction, before any Fill. Column lists are space-separated names, some
 * with a suffix after a colon. Most adapters take the select column list from the table's Popis;
 * the ZAPOSLENI query writes its columns out instead. Data sets 3, 4 and Skladiste reuse the table
 * types and adapter queries of data sets 2 and 1 through subclasses, differing only in name and
 * namespace.
 */
namespace AlmeNix
{
    /// <summary>Primke/kalkulacije s detaljima i šifarnicima koje forme kalkulacija vežu na kontrole.</summary>
    public class AlmeNixBazaDataSet : TipiziraniDataSet
    {
        public AlmeNixBazaDataSet() : base("AlmeNixBazaDataSet")
        {
            DOBAVLJACI = Dodaj(new DOBAVLJACIDataTable());
            MATERIJALI = Dodaj(new MATERIJALIDataTable());
            PRIMKA_KALKULACIJA = Dodaj(new PRIMKA_KALKULACIJADataTable());
            PRIMKA_KALKULACIJE_DETALJI = Dodaj(new PRIMKA_KALKULACIJE_DETALJIDataTable());
            SKLADISTE = Dodaj(new SKLADISTEDataTable());
        }

        public DOBAVLJACIDataTable DOBAVLJACI { get; }
        public MATERIJALIDataTable MATERIJALI { get; }
        public PRIMKA_KALKULACIJADataTable PRIMKA_KALKULACIJA { get; }
        public PRIMKA_KALKULACIJE_DETALJIDataTable PRIMKA_KALKULACIJE_DETALJI { get; }
        public SKLADISTEDataTable SKLADISTE { get; }

        public class DOBAVLJACIDataTable : Tablica
        {
            public DOBAVLJACIDataTable() : base("DOBAVLJACI", "ID:i NAZIV NAZIV_DODATNO MBG VAT_ID AKTIVNI:b") { }
        }

        public class MATERIJALIDataTable : Tablica
        {
            public MATERIJALIDataTable() : base("MATERIJALI", "MaterijalID Materijal JedinicaMjere StupanjPDV:d KategorijaID:i") { }
        }

        public class PRIMKA_KALKULACIJADataTable : Tablica
        {
            public PRIMKA_KALKULACIJADataTable() : base("PRIMKA_KALKULACIJA", "ID_KALKULACIJE:i GODINA:i BROJ:i NAZIV DOBAVLJAČ:i DOSTAVNICA_BROJ "
                + "DATUM_DOSTAVNICE:t DATUM_PRIJEMA:t TRANSPORT:d SPEDICIJA:d CARINA:d OSTALO:d UKUPNO_NABAVNA:d PDV_NABAVNA:d UKUPNO_PRODAJNA:d "
                + "PDV_PRODAJNA:d ZARADA:d SVEUKUPNO:d PRIMIO:i KALKULIRAO:i ODOBRIO:i TECAJ:d ZAVISNI_OSTALO:d VALUTA_TECAJA U_SKLADISTE:i "
                + "SA_SKLADISTA:i SYNC_WITH_SERVER:b NAPOMENA NABAVNI_PDV_0:b") { }
        }

        /// <summary>Stavke primke; ID_MATERIJALA i KOLICINA su drugi i treći stupac (FormKalkulacije ih čita po indeksu).</summary>
        public class PRIMKA_KALKULACIJE_DETALJIDataTable : Tablica
        {
            /// <summary>
            /// New columns belong at the end so that ID_MATERIJALA and KOLICINA keep their
            /// positions.
            /// </summary>
            public PRIMKA_KALKULACIJE_DETALJIDataTable() : base("PRIMKA_KALKULACIJE_DETALJI", "ID_KALKULACIJE:i ID_MATERIJALA KOLICINA:d "
                + "NABAVNA_JED_BEZ_RABATA:d NABAVNA_UK_BEZ_RABATA:d RABAT:d NABAVNA_JEDINICNO:d NABAVNA_UKUPNO:d MARZA:d BP_JEDINICNO:d BP_UKUPNO:d "
                + "PDV:d PRODAJNA_JEDINICNO:d PRODAJNA_UKUPNO:d STOPA_PDVA:d JEDINICNA_MJERA ZAVISNI_TROSKOVI:d NABAVNA_JEDINICNO_BEZ_ZAVISNIH:d "
                + "NABAVNA_UKUPNO_BEZ_ZAVISNIH:d ID REDNI_BROJ:d SYNC_WITH_SERVER:b POV_NAK_JEDINICNO:d POV_NAK:d NABAVNI_PDV:d PORABAT:d "
                + "NABAVNA_JED_PORABAT:d NABAVNA_UK_PORABAT:d NAZIV_ARTIKLA") { }
        }

        public class SKLADISTEDataTable : Tablica
        {
            public SKLADISTEDataTable() : base("SKLADISTE", "ID:i IME AKTIVNI:b") { }
        }
    }

    /// <summary>Zaposleni za izbor primio/kalkulirao/odobrio (AlmeNixBazaDataSet3 i 4 su iste građe).</summary>
    public class AlmeNixBazaDataSet2 : TipiziraniDataSet
    {
        public AlmeNixBazaDataSet2() : this("AlmeNixBazaDataSet2") { }

        /// <summary>
        /// Protected so that data sets 3 and 4 can pass their own name while getting the same
        /// ZAPOSLENI table.
        /// </summary>
        protected AlmeNixBazaDataSet2(string ime) : base(ime)
        {
            ZAPOSLENI = Dodaj(new ZAPOSLENIDataTable());
        }

        public ZAPOSLENIDataTable ZAPOSLENI { get; }

        public class ZAPOSLENIDataTable : Tablica
        {
            public ZAPOSLENIDataTable() : base("ZAPOSLENI", "ID:i IME_PREZIME IME PREZIME AKTIVNI:b") { }
        }
    }

    public class AlmeNixBazaDataSet3 : AlmeNixBazaDataSet2
    {
        public AlmeNixBazaDataSet3() : base("AlmeNixBazaDataSet3") { }
    }

    public class AlmeNixBazaDataSet4 : AlmeNixBazaDataSet2
    {
        public AlmeNixBazaDataSet4() : base("AlmeNixBazaDataSet4") { }
    }

    /// <summary>Skladišta za izbor skladišta s kojeg se izdaje.</summary>
    public class AlmeNixBazaDataSetSkladiste : TipiziraniDataSet
    {
        public AlmeNixBazaDataSetSkladiste() : base("AlmeNixBazaDataSetSkladiste")
        {
            // Uses AlmeNixBazaDataSet's table type, so the SKLADISTETableAdapter below fills this
            // table with the same query.
            SKLADISTE = Dodaj(new AlmeNixBazaDataSet.SKLADISTEDataTable());
        }

        public AlmeNixBazaDataSet.SKLADISTEDataTable SKLADISTE { get; }
    }
}

namespace AlmeNix.AlmeNixBazaDataSetTableAdapters
{
    public class DOBAVLJACITableAdapter : TableAdapterBaza
    {
        public int Fill(AlmeNixBazaDataSet.DOBAVLJACIDataTable tablica)
        {
            // All suppliers, active or not, in name order.
            return Napuni(tablica, "SELECT " + tablica.Popis() + " FROM DOBAVLJACI ORDER BY NAZIV");
        }
    }

    public class MATERIJALITableAdapter : TableAdapterBaza
    {
        public int Fill(AlmeNixBazaDataSet.MATERIJALIDataTable tablica)
        {
            return Napuni(tablica, "SELECT " + tablica.Popis() + " FROM MATERIJALI ORDER BY Materijal");
        }
    }

    public class SKLADISTETableAdapter : TableAdapterBaza
    {
        public int Fill(AlmeNixBazaDataSet.SKLADISTEDataTable tablica)
        {
            return Napuni(tablica, "SELECT " + tablica.Popis() + " FROM SKLADISTE ORDER BY ID");
        }
    }

    /// <summary>
    /// Dokumenti jedne vrste (i njezine sinkronizirane inačice) u godini; s idKalkulacije većim od 0 samo taj dokument.
    /// </summary>
    public class PRIMKA_KALKULACIJATableAdapter : TableAdapterBaza
    {
        public int Fill(AlmeNixBazaDataSet.PRIMKA_KALKULACIJADataTable tablica, int godina, string vrsta, string vrstaSinkronizirana, int idKalkulacije)
        {
            // One query serves two modes chosen by @ID_KALKULACIJE. With idKalkulacije 42, only
            // that document is read, whatever its year and type. With 0 or less, every document of
            // godina whose NAZIV is vrsta or vrstaSinkronizirana is read, ordered by BROJ and then
            // ID_KALKULACIJE.
            return Napuni(tablica, "SELECT " + tablica.Popis() + " FROM PRIMKA_KALKULACIJA WHERE (@ID_KALKULACIJE > 0 AND ID_KALKULACIJE = @ID_KALKULACIJE)"
                + " OR (@ID_KALKULACIJE <= 0 AND GODINA = @GODINA AND (NAZIV = @NAZIV OR NAZIV = @NAZIV_SINHR)) ORDER BY BROJ, ID_KALKULACIJE",
                "@ID_KALKULACIJE", idKalkulacije, "@GODINA", godina, "@NAZIV", vrsta, "@NAZIV_SINHR", vrstaSinkronizirana);
        }

        public int Update(AlmeNixBazaDataSet.PRIMKA_KALKULACIJADataTable tablica)
        {
            return Spremi(tablica, "PRIMKA_KALKULACIJA", "ID_KALKULACIJE");
        }
    }

    /// <summary>Stavke jedne primke s nazivom artikla iz MATERIJALI; sprema se sve osim naziva.</summary>
    public class PRIMKA_KALKULACIJE_DETALJITableAdapter : TableAdapterBaza
    {
        public int Fill(AlmeNixBazaDataSet.PRIMKA_KALKULACIJE_DETALJIDataTable tablica, int idKalkulacije)
        {
            // The article name is taken from MATERIJALI as NAZIV_ARTIKLA; the LEFT JOIN keeps
            // items whose article no longer exists, with a NULL name, and rows come in REDNI_BROJ
            // order.
            return Napuni(tablica, "SELECT " + tablica.Popis("D.", "NAZIV_ARTIKLA") + ", M.Materijal AS NAZIV_ARTIKLA FROM PRIMKA_KALKULACIJE_DETALJI AS D"
                + " LEFT JOIN MATERIJALI AS M ON M.MaterijalID = D.ID_MATERIJALA WHERE D.ID_KALKULACIJE = @ID_KALKULACIJE ORDER BY D.REDNI_BROJ",
                "@ID_KALKULACIJE", idKalkulacije);
        }

        public int Update(AlmeNixBazaDataSet.PRIMKA_KALKULACIJE_DETALJIDataTable tablica)
        {
            return Spremi(tablica, "PRIMKA_KALKULACIJE_DETALJI", "ID", "NAZIV_ARTIKLA");
        }
    }
}

namespace AlmeNix.AlmeNixBazaDataSet2TableAdapters
{
    public class ZAPOSLENITableAdapter : TableAdapterBaza
    {
        public int Fill(AlmeNixBazaDataSet2.ZAPOSLENIDataTable tablica)
        {
            // IME_PREZIME is built in the query: an employee with IME but no PREZIME gets the IME
            // followed by a space, never NULL. Every employee is read, active or not.
            return Napuni(tablica, "SELECT ID, CONCAT(ISNULL(IME, ''), ' ', ISNULL(PREZIME, '')) AS IME_PREZIME, IME, PREZIME, AKTIVNI FROM ZAPOSLENI ORDER BY IME, PREZIME");
        }
    }
}

namespace AlmeNix.AlmeNixBazaDataSet3TableAdapters
{
    /// <summary>
    /// Same query as AlmeNixBazaDataSet2's adapter, placed in the namespace of data set 3, whose
    /// inherited ZAPOSLENI is the same table type and so fits this Fill.
    /// </summary>
    public class ZAPOSLENITableAdapter : AlmeNixBazaDataSet2TableAdapters.ZAPOSLENITableAdapter { }
}

namespace AlmeNix.AlmeNixBazaDataSet4TableAdapters
{
    public class ZAPOSLENITableAdapter : AlmeNixBazaDataSet2TableAdapters.ZAPOSLENITableAdapter { }
}

namespace AlmeNix.AlmeNixBazaDataSetSkladisteTableAdapters
{
    /// <summary>
    /// Same SKLADISTE query as AlmeNixBazaDataSet's adapter, for the data set used to choose a
    /// warehouse.
    /// </summary>
    public class SKLADISTETableAdapter : AlmeNixBazaDataSetTableAdapters.SKLADISTETableAdapter { }
}
