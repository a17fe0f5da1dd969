using System;
using System.Configuration;
using System.Linq;

namespace AlmeNix
{
    /// <summary>
    /// The company's data and the program's settings for the running session. PostavkeIPodaciMan fills them:
    /// procitajSvePodatke from RAZNI_PODACI, procitajSkrivenePodatke from PROGRAM, procitajPoslovniProstor from
    /// POSLOVNI_PROSTOR, procitajNapomeneNaA4Dokumentima from MEMO_FIELDS. Each value starts as the default that
    /// the upgrade steps store for it, so a missing row behaves like a new installation.
    /// </summary>
    public static class PodaciOTvrtci
    {
        #region način rada programa (set at start-up, not stored as a setting)
        /// <summary>"hr", "sl" or "en"; the jezik* flags follow it.</summary>
        public static string jezik = "hr";
        public static bool jezikHrvatski = true;
        public static bool jezikSlovenski = false;
        public static bool jezikEngleski = false;
        /// <summary>Country of the tax rules where it differs from the language ("ba": Bosnia and Herzegovina).</summary>
        public static string drzava = "hr";
        public static bool maliRacuni = false;
        public static bool maliRacuni2 = false;
        public static bool ugostiteljstvo = false;
        public static bool BACK_OFFICE = false;
        /// <summary>Read-only view of another installation's database: nothing is written at start-up.</summary>
        public static bool ReaderMode = false;
        public static bool mrezniAdministrator = false;
        /// <summary>Backups of the database (Konstante.Arhiviraj) are made.</summary>
        public static bool arhiviraj = true;
        public static bool FISKALIZACIJA = true;
        public static bool FISKALIZACIJA_BEZ_CERTIFIKATA = false;
        /// <summary>Fiscalisation timeout in milliseconds.</summary>
        public static int FISKAL_TIMEOUT = 10000;
        /// <summary>Receipts that could not be fiscalised are sent again later (switched off while GlavniForm is open).</summary>
        public static bool FISKALIZIRAJ_NAKADNO = true;
        public static bool naknadnaFiskalizacijaUTijeku = false;
        /// <summary>Any VAT rate is accepted; the rate is then taken from POREZNE_GRUPE.</summary>
        public static bool PDV_DOZVOLI_SVE_STOPE = false;
        /// <summary>The till review leaves out the container deposit (POV_NAK).</summary>
        public static bool PREGLED_KASE_BEZ_POV_NAK = false;
        /// <summary>Hospitality offers are recorded (numbered and kept) like invoices (setting UGOSTITELJSTVO_EVIDENTIRAJ_PONUDE, true since 2.4.3.2).</summary>
        public static bool ugostiteljstvoEvidentirajPonude = true;
        public static string proslaVerzijaPrograma = "";
        public static string licencaProcitana = "";
        #endregion

        #region podaci o tvrtci (RAZNI_PODACI)
        public static string Naziv = "";
        /// <summary>Naziv with č/ć folded to c, for printers without those letters.</summary>
        public static string Naziv1 = "";
        public static string NazivDodatno = "";
        public static string OIB = "";
        public static string OIB1 = "";
        public static string MBG = "";
        public static string ADRESA_ULICA = "";
        public static string ADRESA_KUCNI_BROJ = "";
        public static string ADRESA_KUCNI_BROJ_DODATAK = "";
        public static string Posta = "";
        public static string Grad = "";
        public static string Grad1 = "";
        public static string Pogon = "";
        public static string[] PogonTabela = new string[0];
        public static string[] PogonTabela1 = new string[0];
        public static string AdresaPogon = "";
        public static string AdresaPogon1 = "";
        public static string Tel = "";
        public static string Fax = "";
        public static string Mob = "";
        public static string Mob2 = "";
        public static string WWW = "";
        public static string Email = "";
        public static string ZiroRacun = "";
        public static string KontaktOsobaIme = "";
        public static string KontaktOsobaPrezime = "";
        public static string VLASNIK_OPG_OBRT_IME = "";
        public static string VLASNIK_OPG_OBRT_PREZIME = "";
        public static string NKD_PODRUCJE_DJELATNOSTI = "";
        public static string NKD_SIFRA_DJELATNOSTI = "";
        public static string NKD_OPIS_DJELATNOSTI = "";
        public static string Reklama = "";
        public static string ReklamaStranka = "";
        public static string OznakaRacuna = "";
        public static string R1_2 = "";
        /// <summary>The R1_2 row as stored ("R1", "R2" ...); R1_2 itself is cleared after reading.</summary>
        public static string R1_2original = "";
        public static string R2oznaka = "";
        public static string R2oznakaText = "";
        public static bool objektUSustavuPDVa = true;
        public static bool OBRACUN_PREMA_NAPLACENOJ_NAKNADI = false;
        public static bool PRIKAZI_OBAVIJEST_O_SUSTAVU_PDVA = true;
        public static string MaterijaliArtikli = "Artikli";
        public static string UslugeRadovi = "Usluge";
        public static string nazivSvihUsluga = "";
        public static string nazivOsobljaNaRacunu = "";
        public static string putDoLogoCijene = "";
        public static string appFolder = ConfigurationManager.AppSettings["AppFolder"];

        /// <summary>Street, house number and its suffix, as one line.</summary>
        public static string AdresaIKucniBrojIDodatak
        {
            get { return ((ADRESA_ULICA ?? "") + " " + (ADRESA_KUCNI_BROJ ?? "") + (ADRESA_KUCNI_BROJ_DODATAK ?? "")).Trim(); }
        }

        /// <summary>The same line with the Croatian letters folded (č, ć → c, š → s, ž → z, đ → d).</summary>
        public static string AdresaIKucniBrojIDodatakBezSumnika
        {
            get { return bezSumnika(AdresaIKucniBrojIDodatak); }
        }

        /// <summary>The IBAN without spaces and dashes, in capitals, as the HUB3 payment barcode takes it.</summary>
        public static string IBAN_cisti
        {
            get { return new string((ZiroRacun ?? "").Where(char.IsLetterOrDigit).ToArray()).ToUpperInvariant(); }
        }

        /// <summary>Only the digits of the OIB (CUSTOMER_ID is made from it).</summary>
        public static string OIB_samobroj()
        {
            return new string((OIB ?? "").Where(char.IsDigit).ToArray());
        }

        static string bezSumnika(string tekst)
        {
            string[,] zamjene = { { "č", "c" }, { "ć", "c" }, { "š", "s" }, { "ž", "z" }, { "đ", "d" }, { "Č", "C" }, { "Ć", "C" }, { "Š", "S" }, { "Ž", "Z" }, { "Đ", "D" } };
            for (int i = 0; i < zamjene.GetLength(0); i++)
                tekst = tekst.Replace(zamjene[i, 0], zamjene[i, 1]);
            return tekst;
        }
        #endregion

        #region fiskalizacija
        public static string FISKAL_OIB = "";
        public static string FISKAL_OZNAKA_POSLOVNOG_PROSTORA_OBICAN = "";
        public static string FISKAL_OZNAKA_POSLOVNOG_PROSTORA_R12 = "";
        public static string FISKAL_OZNAKA_SLJEDNOSTI_RACUNA = "P";
        public static string FISKAL_CERT_PATH = "";
        public static string FISKAL_CERT_PASS = "";
        public static string FISKAL_SUPPLIER_HR = "";
        public static string FISKAL_SUPPLIER_SI = "";

        // Device marks stored in PROGRAM (ONU_R1_2, ONU_VIRMAN, ONU_RACUN_ZA_PREDUJAM); empty means the till's own.
        static string onuR1_2 = "";
        static string onuVirman = "";
        static string onuRacunZaPredujam = "";

        public static void SET_FISKAL_OZNAKA_NAPLATNOG_UREDJAJA_R1_2(string onu) { onuR1_2 = onu ?? ""; }
        public static void SET_FISKAL_OZNAKA_NAPLATNOG_UREDJAJA_VIRMAN(string onu) { onuVirman = onu ?? ""; }
        public static void SET_FISKAL_OZNAKA_NAPLATNOG_UREDJAJA_RACUNA_ZA_PREDUJAM(string onu) { onuRacunZaPredujam = onu ?? ""; }

        /// <summary>The business-premises mark: the R1/R2 premises for R1/R2 documents where one is set, otherwise the usual one.</summary>
        public static string FISKAL_OZNAKA_POSLOVNOG_PROSTORA(bool r1_2 = false)
        {
            if (r1_2 && !string.IsNullOrEmpty(FISKAL_OZNAKA_POSLOVNOG_PROSTORA_R12))
                return FISKAL_OZNAKA_POSLOVNOG_PROSTORA_R12;
            return FISKAL_OZNAKA_POSLOVNOG_PROSTORA_OBICAN ?? "";
        }

        /// <summary>
        /// The device mark (ONU) a document is numbered under: credit notes have their own (Konstante
        /// ponudaVrstaDokumentaKnjiznoOdobrenjeONU); advance invoices, bank-transfer and R1/R2 invoices take the mark
        /// stored for them where one is; everything else the till's own from App.config (ONU).
        /// </summary>
        public static string FISKAL_OZNAKA_NAPLATNOG_UREDJAJA(bool r1_2, string nacinPlacanja = "", bool racunZaPredujam = false, string vrstaDokumenta = null)
        {
            if (!string.IsNullOrEmpty(vrstaDokumenta) && vrstaDokumenta == Konstante.ponudaVrstaDokumentaKnjiznoOdobrenje)
                return Konstante.ponudaVrstaDokumentaKnjiznoOdobrenjeONU;
            if (racunZaPredujam && onuRacunZaPredujam != "")
                return onuRacunZaPredujam;
            if (nacinPlacanja == Konstante.nacinaPlacanjaVIRMAN && onuVirman != "")
                return onuVirman;
            if (r1_2 && onuR1_2 != "")
                return onuR1_2;
            return Konstante.ONU ?? "";
        }

        /// <summary>
        /// Whether a bank-transfer invoice goes to the tax authority (CIS). From Fiskalizacija 2.0 (1.1.2026) an R1/R2
        /// bank-transfer invoice is an e-invoice, fiscalised through the e-invoice intermediary instead; every other
        /// bank-transfer invoice is fiscalised (setting FISKAL_FISKALIZIRAJ_VIRMANSKE, true since 2.3.6.8).
        /// </summary>
        public static bool FISKAL_FISKALIZIRAJ_VIRMANSKE(DateTime datumRacuna, bool r1_2)
        {
            return !(r1_2 && datumRacuna >= Common.Constants.od2026);
        }

        /// <summary>The HUB3 payment barcode is printed on documents to be paid by bank transfer.</summary>
        public static bool Ispisi2DZaPlacanja(string nacinPlacanja)
        {
            return nacinPlacanja == Konstante.nacinaPlacanjaVIRMAN;
        }
        #endregion

        #region posebne prodavaonice
        // Behaviour made for particular shops, told apart by their OIB. None of those OIBs is known here, so no
        // installation counts as one of them.
        static readonly string[] oibBelriLor = new string[0];
        static readonly string[] oibCreator = new string[0];
        static readonly string[] oibJalretor = new string[0];
        static readonly string[] oibVelmero = new string[0];

        public static bool BelriLorProdavaonica() { return oibBelriLor.Contains(FISKAL_OIB); }
        public static bool CreatorProdavaonica() { return oibCreator.Contains(FISKAL_OIB); }
        public static bool JalretorProdavaonica() { return oibJalretor.Contains(FISKAL_OIB); }
        public static bool VelmeroProdavaonica() { return oibVelmero.Contains(FISKAL_OIB); }
        #endregion

        #region skriveni podaci (PROGRAM)
        public static int DEFAULT_SKLADISTE = 1;
        public static string[] AktivnaSkladista = new string[0];
        public static long CUSTOMER_ID = 0;
        public static bool PONUDE_OTPREMNICE_OMOGUCENE = true;
        public static bool SYNC_WITH_SERVER = false;
        public static string SYNC_CLOUD_URI = "";
        public static string servisInfo = "";
        public static bool AUTOMATSKI_RACUNAJ_POPUST = false;
        public static double DEFAULT_POPUST = 0;
        public static bool AUTO_SERVIS = false;
        public static string EMAIL_SMTP_SERVER = "";
        public static int EMAIL_PORT = 587;
        public static bool EMAIL_REQUIRE_AUTHENTICATION = false;
        public static bool EMAIL_USE_SSL = false;
        public static bool EMAIL_USE_CDO_FOR_SSL = false;
        public static bool EMAIL_USE_TLS = false;
        public static string EMAIL_USERNAME = "";
        public static string EMAIL_PASSWORD = "";
        public static int KOIdUsluge = -1;
        public static int KOIdRadaZaMaterijala = -2;
        public static double KOPostotakNaUsluge = 21.66666666666666;
        public static double KOPostotakNaMaterijale = 5;
        public static int HUB3A_MEMO_X_OFFSET_MM_LEFT = 0;
        public static int HUB3A_MEMO_Y_OFFSET_MM_BOTTOM = 0;
        public static double FAKTOR_POVECANJA_GUMBA = 1;
        public static string eRacunServiceCertPath = "";
        public static string eRacunClientCertPath = "";
        /// <summary>The stored (SimpleAES) form of the e-invoice client certificate's password.</summary>
        public static string eRacunClientCertPassAESCoded = "";
        public static string eRacunClientCertPassAESDeCoded = "";
        public static bool EUR_KONVERZIJA_ZAVRSENA = false;
        #endregion

        #region pisači (POS)
        public static string IME_POS_PRINTERA = "";
        public static bool USE_COMMAND_PRINTER = false;
        public static string COMMAND_PRINTER_NAME = "";
        public static string POS_COMMAND_INIT_CODE = "27,64";
        public static string POS_COMMAND_LATIN2_CODE = "27,116,18";
        public static string POS_COMMAND_CUT_CODES = "29,86,0";
        public static string POS_COMMAND_FEED_CODES = "27,100";
        public static int POS_COMMAND_FEED_NUMBER_ENDDOC = 0;
        public static string POS_COMMAND_OPEN_CASH_DRAWERS_CODES = "27,112,0,25,250";
        public static bool POS_COMMAND_REMOVE_CAROTS = false;
        public static bool POS_COMMAND_USE_CUSTOM_CLASS = false;
        public static bool bixolonEmulacija = true;
        public static string bixolonFontMali = "FontA1x1";
        public static string bixolonFontVeliki = "FontA2x2";
        /// <summary>Characters in one line of the receipt printer (setting BROJ_LINIJA_NA_POS_PRINTERU).</summary>
        public static int brojSlovaNaPosPrinteruUJednomRedu = 42;
        /// <summary>Double-width letters take two places.</summary>
        public static int brojSlovaNaPosPrinteruUJednomReduVelikaSlova
        {
            get { return brojSlovaNaPosPrinteruUJednomRedu / 2; }
        }
        public static float velicinaFonta = 8.5f;
        public static bool ispisStavkiRacunaNaPosU2Redka = false;
        public static bool ISPIS_STAVKI_RACUN_NA_POS_U_VISE_REDOVA = false;
        public static bool ispisujVrijemeNaRacunu = true;
        public static bool ispisNazivaStolaNaRacunu = false;
        public static bool ISPISI_NAZIV_STOLA_VELIKIM_SLOVIMA = false;
        public static bool ugostiteljstvoIspisiPrvuSliku = false;
        public static bool ugostiteljstvoIspisiDruguSliku = false;
        public static bool ISPIS_BONA = false;
        /// <summary>The lines of bon.txt, printed as a voucher with the receipt.</summary>
        public static string[] ISPIS_BONA_BON = new string[0];
        /// <summary>Messages printed at the foot of receipts (PORUKE_NA_RACUNU, by ID).</summary>
        public static string[] porukeNaRacunu = new string[0];
        public static bool ISPIS_EUR_VALUTE_SLOVIMA = false;
        public static bool SAKRI_KOLICINU_NA_ISPISU_RACUNA_BEZ_JED_MJERE = false;
        public static bool SAKRI_POPUST_NA_ISPISU = false;
        public static int brojKopijaIspisaR12racuna = 1;
        public static int brojKopijaIspisaObicnihRacuna = 1;
        public static bool defaultIspisRacunaNaA4 = false;
        public static bool printanjeKuvertiNaSredini = false;
        public static double X_OFFSET_NALJEPNICE_MALE = -100;
        public static double Y_OFFSET_NALJEPNICE_MALE = -100;
        /// <summary>Size of the barcode on price labels; 0 keeps the label's own size.</summary>
        public static double ISPIS_ETIKETA_BARCODE_X_VELICINA_CM = 0;
        public static double ISPIS_ETIKETA_BARCODE_Y_VELICINA_CM = 0;
        public static string FORMAT_CIJENE = "#,###.##";
        #endregion

        #region narudžbe (ugostiteljstvo)
        public static bool NARUDZBE_AUTOMATSKI_ISPIS = false;
        public static int NARUDZBE_BROJ_KOPIJA_ISPISA_NARUDZBE = 1;
        public static bool NARUDZBE_OZNACI_PROMIJENJENE_IZBRISANE = true;
        public static bool NARUDZBE_ISPIS_SVIH_STAVKI_NA_SVE_PISACE_BEZ_ODVAJANJA = false;
        public static string NARUDZBE_ISPIS_SAMO_SA_OVIH_NAPLATNIH_UREDJAJA = "";
        /// <summary>Table groups whose orders go to a separate bar printer; no reading code fills it yet.</summary>
        public static string NARUDZBE_ISPIS_NA_POSEBNI_SANK_PRINTER_ZA_OVE_GRUPE_STOLOVA = "";
        public static string NARUDZBE_ISPIS_NA_POSEBNI_SANK_PRINTER_ZA_OVE_GRUPE_STOLOVA_NAZIV_PISACA = "";
        public static string NARUDZBE_1_PRINTER = "";
        public static string NARUDZBE_2_PRINTER = "";
        public static string NARUDZBE_3_PRINTER = "";
        public static string NARUDZBE_4_PRINTER = "";
        public static string NARUDZBE_OZNAKA_ZAGLAVLJA_ZA_ISPIS_NA_1_PRINTER = "ŠANK";
        public static string NARUDZBE_OZNAKA_ZAGLAVLJA_ZA_ISPIS_NA_2_PRINTER = "KUHINJA";
        public static string NARUDZBE_OZNAKA_ZAGLAVLJA_ZA_ISPIS_NA_3_PRINTER = "";
        public static string NARUDZBE_OZNAKA_ZAGLAVLJA_ZA_ISPIS_NA_4_PRINTER = "ROŠTILJ";
        public static string NARUDZBE_OZNAKA_POR_GRUPE_ZA_ISPIS_NA_2_PRINTER = "";
        public static string NARUDZBE_OZNAKA_POR_GRUPE_ZA_ISPIS_NA_3_PRINTER = "";
        public static string NARUDZBE_OZNAKA_POR_GRUPE_ZA_ISPIS_NA_4_PRINTER = "ROŠTILJ";
        public static bool ISPIS_NARUDZBE_KUHINJA = true;
        public static bool ISPIS_NARUDZBE_SANK = true;
        public static bool ISPIS_NARUDZBE_SA_SVAKIM_RACUNOM = false;
        public static string ISPIS_NARUDZBE_NAZIV_STOLA_BEZ_ISPISA_STOLA = "STOL-BEZ-ISPISA-STOLA";
        public static string ISPIS_NARUDZBE_NAZIV_STOLA_BEZ_ISPISA_NARUDZBE = "ISPIS_NARUDZBE_NAZIV_STOLA_BEZ_ISPISA_NARUDZBE";
        public static bool ISPIS_OZNAKE_NARUDZBE_VELIKIM_SLOVIMA = false;
        public static bool ispisNarudzbiVelikimSlovima = false;
        public static bool ispisPosebnoSvakeStavkeNaNarudzbi = false;
        public static bool ispisujHeaderINaNarudzbama = false;
        public static int brojPraznihRedakaIspodSvakeStavkeNarudzbe = 0;
        public static bool ZBRAJAJ_KOLICINE_ISTOG_ARTIKLA_NA_NARUDZBI = true;
        public static int BROJ_TABOVA_U_UGOSTITELJSTVU = 25;
        public static int BROJ_STOLICA_NA_TABU_DODACI = 0;
        public static bool PITAJ_ZA_STOLICU_KOD_DODAVANJA_NA_STOL = false;
        public static bool izborStolovaPrekoGrafickogPrikaza = false;
        public static bool PRIKAZI_PRAZNE_GUMBE = true;
        public static bool UNOS_NAPOMENE_CHECKED = false;
        public static bool unosNarudzbeBezSifreKonobara = false;
        public static bool radSViseKonobaraUnosPoSifri = false;
        public static bool VISE_KONOBARA_U_SMJENI = false;
        public static bool VISE_KONOBARA_U_SMJENI_DOZVOLI_IZMJENU = false;
        public static bool NAPOJNICA_DEFAULT_UNOS_U_POSTOTKU = true;
        public static int sifraNormativaNapojnice = 0;
        public static int SIFRA_NORMATIVA_SUBVENCIJA = int.MinValue;
        public static double IZNOS_SUBVENCIJE = 0;
        public static long[] NE_ISPISUJ_NA_RACUNU_ID_NORMATIVA_SA_CIJENOM_0 = new long[0];
        public static bool NORMATIVE_SASTAVNICE_VEZI_NA_DATUM_PRIMJENE = false;
        /// <summary>The one application date of recipes kept before recipes were tied to dates.</summary>
        public static readonly DateTime NORMATIVE_SASTAVNICE_VEZI_NA_DATUM_PRIMJENE_2001 = new DateTime(2001, 1, 1);
        #endregion

        #region ovlasti osoblja
        public static bool dozvoliKonobaruBrisanjeStavki = true;
        public static bool dozvoliKonobaruIspisDnevnogPrometa = true;
        public static bool dozvoliKonobaruIspisPonude = true;
        public static bool dozvoliKonobaruIzmjenuNarudzbe = false;
        public static bool dozvoliKonobaruPregledDnevnogPrometa = false;
        public static bool dozvoliKonobaruPregledStanjaSkladista = false;
        public static bool dozvoliKonobaruPromjenuNacinaPlacanjaRacuna = false;
        public static bool dozvoliKonobaruStornoRacuna = false;
        public static bool dozvoliKonobaruUnosPrimke = false;
        public static bool dozvoliIzmjenuCijeneNormativaNaRacunu = false;
        public static bool DOZVOLI_KONOBARU_PREGLED_PROMETA_PO_NORMATIVIMA = false;
        public static bool DOZVOLI_KONOBARU_PREGLED_PROMETA_PO_NORMATIVIMA_SAMO_ZA_SEBE = false;
        public static bool DOZVOLI_OPERATERU_PREGLED_STARIJIH_PROMETA = true;
        public static bool DOZVOLI_OSOBLJU_ISPIS_KOPIJE_RACUNA = false;
        public static bool DOZVOLI_VODITELJU_PREGLED_DNEVNOG_PROMETA = true;
        public static bool DOZVOLI_VODITELJU_PREGLED_DNEVNOG_PROMETA_PO_NORMATIVIMA = true;
        public static bool DOZVOLI_VODITELJU_PREGLED_RACUNA_ZA_TEKUCI_DAN = true;
        public static bool SAMO_PIN_KOD_PRIJAVE = false;
        #endregion

        #region računi, skladište, izgled
        public static string DEFAULT_NACIN_PLACANJA_MP = Common.Constants.nacinaPlacanjaGotovina;
        public static bool DEFAULT_PRAVNA_OSOBA_KOD_IZRADE_RACUNA = true;
        public static bool DEFAULT_BEZ_UNOSA_KOLICINE = false;
        public static string DEFAULT_SIFRA_KATEGORIJE_MATERIJALA = "";
        public static int pretpostavljeniDaniZaDatumDospijeca = 30;
        public static int MAX_BROJ_DECIMALA_KOD_UNOSA_KOLICINE_NA_RACUNU = 2;
        public static int MAX_KOLICINA_ZA_DODAVANJE_RACUN = 9;
        public static int MAX_MOGUCI_IZNOS_RACUNA = 1000000;
        public static int BROJ_DECIMALA_ZA_ZAOKRUZIVANJE_NA_RACUNU = 2;
        public static int redniBrojPrvogRacuna = -1;
        public static int redniBrojPrvogRacunaVeleprodaja = -1;
        public static long brojOdKojegPocinjuVeleprodajniRacuni = 0;
        public static bool brojeviRacunaDnevno = false;
        public static bool ZBRAJAJ_KOLICINE_ISTOG_ARTIKLA_NA_FAKTURI = true;
        public static bool NACIN_PLACANJA_KARTICE_SAMO_1_KARTICA = false;
        public static bool SAKRIJ_VIRMANSKO_PLACANJE = false;
        public static bool RACUNAJ_POVRAT_GOTOVINE = false;
        public static bool PRIKAZI_PROMET_SAMO_ZA_TRENUTNU_BLAGAJNU = false;
        public static bool PRIKAZ_MANJEG_FORMA_ZA_UNOS_STRANKE = true;
        public static bool POSTA_OBAVEZNA_KOD_FIZICKE = true;
        public static string POSLOVNI_PROCES_DEFAULT = "";
        public static bool sveTrgovackaRoba = false;
        public static bool KEUB_KNJIGA = false;
        public static bool prikazKnjigePopisa = true;
        public static bool vodiZapisnikeOPromjeniCijena = true;
        public static bool vodiKarticuArtiklaAzurnom = false;
        public static bool provjeravajStanjeSkladista = false;
        public static bool PRIKAZ_SAMO_DEFAULT_STANJA_SKLADISTA = false;
        public static bool PRIKAZI_CIJENE_I_ZALIHE_NA_POPISU_MATERIJALA = false;
        public static bool INVENTURA_U_TIJEKU = false;
        public static int BROJ_ZADNJIH_PRIMKI_ZA_PRETRAZIVANJE_PO_DOBAVLJACU = 0;
        public static int BROJ_ZADNJIH_GODINA_ZA_PRETRAZIVANJE_PO_DOBAVLJACU = 0;
        public static string EXCEL_STUPCI_ARTIKLI = "";
        public static bool koristiBarCodeReader = false;
        public static bool koristiVirtualnuTipkovnicu = false;
        public static bool PRVA_STAVKA_POGON_MALA_SLOVA = false;
        public static string BOJA_GLAVNOG_PROZORA = "";
        public static int VELICINA_GLAVNOG_PROZORA_X = 0;
        public static int VELICINA_GLAVNOG_PROZORA_Y = 0;
        public static int LOKACIJA_GLAVNOG_PROZORA_X = 0;
        public static int LOKACIJA_GLAVNOG_PROZORA_Y = 0;
        public static int VELICINA_LIJEVOG_SPLIT_PANELA_X = 0;
        public static string VALUTA_STRANA = "EUR (€)";
        public static double valutaStranaTecajPremaDomacoj = 0;
        public static bool PreuzmiTecajSInterneta = false;
        public static bool provjeravajArhivu = false;
        public static DateTime datumZadnjeArhive = DateTime.MinValue;
        public static string arhivaDriveLetter = "";
        public static bool IZVJESTAJ_AUTOMATSKO_SLANJE = false;
        public static bool IZVJESTAJ_AUTOMATSKO_SLANJE_MJESECNO = false;
        public static string IZVJESTAJ_AUTOMATSKO_SLANJE_DATUM = "";
        public static string IZVJESTAJ_AUTOMATSKO_SLANJE_EMAIL = "";
        #endregion

        #region napomene i poruke
        /// <summary>Notes printed on A4 documents (MEMO_FIELDS); lines are separated by '|'.</summary>
        public static string napomenaVeliki = "";
        public static string napomenaVelikiPonude = "";
        public static string napomenaVelikiZTD = "";
        public static string NAPOMENA_NALOG = "";
        /// <summary>Notes about an upgrade, shown once after the upgrade step that sets them.</summary>
        public static string PorukeONadogradnjiUG = "";
        public static string PorukeONadogradnjiMP = "";
        public static string PorukeONadogradnjiMPV = "";
        public static string PorukeONadogradnjiVlasnik = "";
        #endregion

        #region e-račun
        public static bool eRacunSaljiRacunePutemFina = false;
        public static bool eRacunSaljiRacunePutemEposlovanjeHr = false;
        public static bool eRacunSaljiRacunePutemMer = false;
        public static string eRacunEposlovanjeApiKey = "";
        public static string eRacunEposlovanjeUsername = "";
        /// <summary>Stored encrypted (SimpleAES), as the settings form and the ePoslovanje client keep it.</summary>
        public static string eRacunEposlovanjePassword = "";
        public static string eRacunMerUsername = "";
        public static string eRacunMerPassword = "";
        public static string eRacunMerPasswordDecrypted = "";
        public static string eRacunMerBusinessUnit = "";
        #endregion
    }
}
