using System;

namespace AlmeNix
{
    /// <summary>
    /// What every fiscal document carries, whether an invoice (Racun), an offer or accompanying
    /// document (Ponuda) or a hospitality bill (RacunUgostiteljstvo): number, dates, parties,
    /// payment, the fiscal marks (business premises OPP, device ONU), the protective code ZKI and
    /// the JIR the tax authority returned, and the accompanying document the invoice was made from
    /// (JIR_PD/ZKI_PD). Fields rather than properties because callers pass them as out arguments.
    /// </summary>
    public class FiskalRacun
    {
        public long ID;
        public long redniBroj;
        public int Godina;
        public long StrankaID;
        public long ZaposleniID;
        public string OIB_operatera;

        public DateTime datum;
        public TimeSpan vrijeme;
        public DateTime DatumIspisa;
        public DateTime DatumDospijeca;
        public DateTime DatumIsporukeOd;
        public DateTime DatumIsporukeDo;

        public bool R1_2;
        public string NacinPlacanja;
        public bool Placeno;
        public string Napomena;
        public string naslov;
        public string Komentar;
        public string Rokovi;
        public string narudzbenicaOznaka;
        public string ugovorOznaka;
        public string PoslovniProces;
        public string racunUpute;
        public int VrstaEURacuna;
        public double Tecaj;
        public string Valuta;

        public double iznosNapojnice;
        public string nacinPlacanjaNapojnice;

        public string oznakaPoslovnogProstora;
        public string oznakaNaplatnogUredjaja;
        public string ZKI;
        public string JIR;
        public string ZKI_PD;
        public string JIR_PD;
        /// <summary>True once the tax authority has confirmed the document.</summary>
        public bool racunFiskaliziran;
        /// <summary>The document is (to be) delivered later than it was issued (ONDR column).</summary>
        public bool oznakaNaknadeDostaveRacuna;
        public bool potrebnaFiskalizacija;
        public DateTime datumDostaveFisk;
        /// <summary>
        /// The mark of a hand-written receipt (paragon block) entered afterwards. In Slovenia it is
        /// written as set-serial-number of the bound book, e.g. "50-0123456789-15".
        /// </summary>
        public string oznakaParagonRacuna;
        /// <summary>0 for the original; n when the n-th copy is printed.</summary>
        public int brojKopijeRacuna;

        public string oznakaParagonRacunaSetNumber { get { return dioOznakeParagona(0); } }
        public string oznakaParagonRacunaSerialNumberOfBook { get { return dioOznakeParagona(1); } }
        /// <summary>A receipt from the bound book carries the date it was written by hand.</summary>
        public DateTime oznakaParagonRacunaDateIssueOfBookBill { get { return datum; } }

        string dioOznakeParagona(int indeks)
        {
            if (string.IsNullOrEmpty(oznakaParagonRacuna))
                return "";
            string[] dijelovi = oznakaParagonRacuna.Split('-', '/');
            return dijelovi.Length == 3 ? dijelovi[indeks].Trim() : "";
        }
    }
}
