/*
 * Holds one material or article record as plain mutable state: identifiers and codes, prices with
 * and without VAT, the VAT rate, quantities and flags. No property computes or checks anything.
 * Each getter and setter reads or writes its own field. Related pairs such as Cijena and
 * CijenaSPDV, NabavnaCijena and NabavnaCijenaSPDV, or PoreznaGrupaID and PoreznaGrupaObject stay
 * consistent only if callers set both. SastavniceProdajnogArtiklaManager reads sastavljeniArtikal
 * to decide which sold items are broken into components, and treats StupanjPDV as a percentage.
 */
namespace AlmeNix
{
    public class Materijal
    {
        /// <summary>
        /// Stored independently of PoreznaGrupaID. Setting one does not load or update the other,
        /// and the field starts as null.
        /// </summary>
        public PoreznaGrupa PoreznaGrupaObject
        {
            get
            {
                return poreznaGrupaObject;
            }
            set
            {
                poreznaGrupaObject = value;
            }
        }

        public string ZemljaPodrijetlaISO2
        {
            get { return zemljaPodrijetlaISO2; }
            set { zemljaPodrijetlaISO2 = value; }
        }

        public bool VodiNarudzbe
        {
            get { return vodiNarudzbe; }
            set { vodiNarudzbe = value; }
        }

        /// <summary>
        /// The original quantity and its unit (next property) default to 0 and an empty string and
        /// are kept apart from JedinicaMjere.
        /// </summary>
        public double OriginalnaKolicinaUjediniciMjere
        {
            get
            {
                return originalnaKolicinaUjediniciMjere;
            }
            set { originalnaKolicinaUjediniciMjere = value; }
        }

        public string OriginalnaKolicinaJedinicaMjere
        {
            get
            {
                return originalnaKolicinaJedinicaMjere;
            }
            set { originalnaKolicinaJedinicaMjere = value; }
        }
      
        /// <summary>
        /// MinKol and MaxKol both default to 0, and no setter enforces MinKol &lt;= MaxKol or
        /// non-negative values.
        /// </summary>
        public double MinKol
        {
            get { return minKol; }
            set { minKol = value; }
        }
        public double MaxKol
        {
            get { return maxKol; }
            set { maxKol = value; }
        }


        public bool NaknadaZaAmbalazu
        {
            get { return naknadaZaAmbalazu; }
            set { naknadaZaAmbalazu = value; }
        }

        /// <summary>
        /// Starts as the string "-1" until a real id is assigned. SastavniceProdajnogArtiklaManager
        /// uses this value as the SIFRA key when it builds stock update statements.
        /// </summary>
        public string MaterijalID
        {
            get
            {
                return materijalID;
            }
            set
            {
                materijalID = value;
            }
        }

        public string SifraMaterijala
        {
            get
            {
                return sifraMaterijala;
            }
            set
            {
                sifraMaterijala = value;
            }
        }

        public string KpdSifra
        {
            get
            {
                return kpdSifra;
            }
            set
            {
                kpdSifra = value;
            }
        }

        public string IntrastatNaziv
        {
            get
            {
                return intrastatNaziv;
            }
            set
            {
                intrastatNaziv = value;
            }
        }
        public string IntrastatSifra
        {
            get
            {
                return intrastatSifra;
            }
            set
            {
                intrastatSifra = value;
            }
        }

        public long KategorijaID
        {
            get
            {
                return kategorijaID;
            }
            set
            {
                kategorijaID = value;
            }
        }
        public long PoreznaGrupaID
        {
            get
            {
                return poreznaGrupaID;
            }
            set
            {
                poreznaGrupaID = value;
            }
        }

        public int KeubPotrosnjaId
        {
            get
            {
                return keubPotrosnjaId;
            }
            set
            {
                keubPotrosnjaId = value;
            }
        }

        /// <summary>
        /// Reads and writes the field named materijal, so a search for a field matching the
        /// property name will not find it.
        /// </summary>
        public string MaterijalOpis
        {
            get
            {
                return materijal;
            }
            set
            {
                materijal = value;
            }
        }

        public string JedinicaMjere
        {
            get
            {
                return jedinicaMjere;
            }
            set { jedinicaMjere = value; }
        }


        public double Cijena
        {
            get
            {
                return cijena;
            }
            set
            {
                cijena = value;
            }
        }
        public double Masa
        {
            get
            {
                return masa;
            }
            set
            {
                masa = value;
            }
        }

        public double NabavnaCijena
        {
            get
            {
                return nabavnaCijena;
            }
            set
            {
                nabavnaCijena = value;
            }
        }

        /// <summary>
        /// Not derived from NabavnaCijena. SastavniceProdajnogArtiklaManager recomputes it as
        /// NabavnaCijena + NabavnaCijena * StupanjPDV / 100, so 10 at 25 gives 12.5.
        /// </summary>
        public double NabavnaCijenaSPDV
        {
            get
            {
                return nabavnaCijenaSPDV;
            }
            set
            {
                nabavnaCijenaSPDV = value;
            }
        }

        /// <summary>
        /// A percentage, not a fraction: callers divide by 100 before use. The default comes from
        /// Konstante.STOPA_PDV, not from the tax group.
        /// </summary>
        public double StupanjPDV
        {
            get
            {
                return stupanjPDV;
            }
            set
            {
                stupanjPDV = value;
            }
        }

        /// <summary>
        /// Kept separately from Cijena. Changing Cijena or StupanjPDV leaves this value unchanged.
        /// </summary>
        public double CijenaSPDV
        {
            get
            {
                return cijenaSPDV;
            }
            set
            {
                cijenaSPDV = value;
            }
        }

        /// <summary>
        /// These auto-properties have no explicit initializers, so they start at the language
        /// defaults: null, false and 0.
        /// </summary>
        public string ZadnjiDatumSidrenja { get; set; }
        public bool SidrenaCijenaObavezna { get; set; }

        public bool SidrenaCijenaObavezna_10_09_2026 { get; set; }

        public double CijenaNaSidreniDatum { get; set; }
        public double CijenaNajniza30dana { get; set; }


        // Fields
        private string materijalID = "-1";
        /// <summary>
        /// String ids use "-1" and numeric ids use -1 as their unset value, so a check for "no id"
        /// must compare against these values, not against null or 0.
        /// </summary>
        private string sifraMaterijala = "-1";

        private string intrastatSifra = "";
        private string intrastatNaziv = "";
        private long kategorijaID = -1L;
        private long poreznaGrupaID = -1L;
        private PoreznaGrupa poreznaGrupaObject = null;
        private string materijal = string.Empty;
        private string jedinicaMjere = string.Empty;
        private double cijena = 0;
        private double originalnaKolicinaUjediniciMjere = 0;
        private string originalnaKolicinaJedinicaMjere = "";
        /// <summary>
        /// The VAT rate starts at the shared constant, so a new object with no rate set still
        /// carries a non-zero rate whenever that constant is non-zero.
        /// </summary>
        private double stupanjPDV = Konstante.STOPA_PDV;
        private double cijenaSPDV = 0D;
        private double nabavnaCijena = 0;
        private double masa = 0;
        private double nabavnaCijenaSPDV = 0;
        private bool naknadaZaAmbalazu = false;

        private bool vodiNarudzbe = false;

        private double minKol = 0;
        private double maxKol = 0;

        private int keubPotrosnjaId = -1;

        private string kpdSifra = "";

        /// <summary>
        /// Null by default rather than an empty array. Any reader must handle null before
        /// iterating.
        /// </summary>
        public string[] dodatniBarcodovi = null;

        public bool uvijekPitajZaKolicinuPriUnosuNaRacun = false;

        public bool aktivni = true;

        private string zemljaPodrijetlaISO2 = "";

        /// <summary>
        /// When true, SastavniceProdajnogArtiklaManager expands the sold quantity into component
        /// consumption and a production line. When false, the item is skipped there.
        /// </summary>
        public bool sastavljeniArtikal = false;
    }
}
