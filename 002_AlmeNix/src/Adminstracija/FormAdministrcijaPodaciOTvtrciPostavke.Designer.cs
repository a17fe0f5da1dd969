namespace AlmeNix.Adminstracija
{
    public partial class FormAdministrcijaPodaciOTvtrciPostavke
    {
        private System.Windows.Forms.Label label1;
        private UserControlButtonCancel userControlButtonCancel1;
        private UserControlButtonOK userControlButtonOK1;
        private System.Windows.Forms.TextBox textBoxNaziv;
        private System.Windows.Forms.TextBox textBoxUlicaIBrojSjediste;
        private System.Windows.Forms.RadioButton radioButtonPDV_ne;
        private System.Windows.Forms.RadioButton radioButtonPDV_da;
        private System.Windows.Forms.GroupBox groupBoxSustavPDVa;
        private System.Windows.Forms.Button buttonIzaberiPostu;
        private System.Windows.Forms.TextBox textBoxPosta;        
        private System.Windows.Forms.TextBox textBoxBrojPostePogon;
        private System.Windows.Forms.Button buttonIzaberiPostuPogon;        
        private System.Windows.Forms.TextBox textBoxPostaPogon;
        private System.Windows.Forms.TextBox textBoxNazivPogon;
        private System.Windows.Forms.TextBox textBoxBrojPoste;
        private System.Windows.Forms.TextBox textBoxUlicaIBrojPogon;
        private System.Windows.Forms.TextBox textBoxPostaNazivGrad;
        private System.Windows.Forms.TextBox textBoxPostaNazivGradPogon;

        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox textBoxOIB;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox textBoxEmail;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox textBoxTel;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox textBoxMob2;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox textBoxMob1;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox textBoxWWW;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox textBoxIBAN;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox textBoxFax;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.GroupBox groupBoxPdvPoNaplati;
        private System.Windows.Forms.RadioButton radioButtonPdvPoNaplatiDa;
        private System.Windows.Forms.RadioButton radioButtonPdvPoNaplatiNe;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TabControl tabControl2;
        private System.Windows.Forms.TabPage tabPagePodaciOsnovniPodaci;
        private System.Windows.Forms.TabPage tabPageEmailPostavke;
        private System.Windows.Forms.TabPage tabPagePrinteri;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton radioButtonBez;
        private System.Windows.Forms.RadioButton radioButtonTLS;
        private System.Windows.Forms.RadioButton radioButtonSSL;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.TextBox textBoxKorisnickoIme;
        private System.Windows.Forms.CheckBox checkBoxAuthenticationRequired;
        private System.Windows.Forms.TextBox textBoxLoznika;
        private System.Windows.Forms.TextBox textBoxPort;
        private System.Windows.Forms.TextBox textBoxSmtpServer;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.ComboBox comboBoxPOSPrinter;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.ComboBox comboBoxPOSPrinterNarudzbe4;
        private System.Windows.Forms.ComboBox comboBoxPOSPrinterNarudzbe3;
        private System.Windows.Forms.ComboBox comboBoxPOSPrinterNarudzbe2;
        private System.Windows.Forms.ComboBox comboBoxPOSPrinterNarudzbe1;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.GroupBox groupBoxIspisNarudbziSank;
        private System.Windows.Forms.RadioButton radioButtonIspisNarudbziSankNE;
        private System.Windows.Forms.RadioButton radioButtonIspisNarudbziSankDA;
        private System.Windows.Forms.GroupBox groupBoxAutomatskiIspisNarudzbi;
        private System.Windows.Forms.RadioButton radioButtonAutomatskiIspisNarudzbiNE;
        private System.Windows.Forms.RadioButton radioButtonAutomatskiIspisNarudzbiDA;
        private System.Windows.Forms.TextBox textBoxOznakaZaglavlja4;
        private System.Windows.Forms.TextBox textBoxOznakaZaglavlja3;
        private System.Windows.Forms.TextBox textBoxOznakaZaglavlja2;
        private System.Windows.Forms.TextBox textBoxOznakaZaglavlja1;
        private System.Windows.Forms.ComboBox comboBoxOznakaPorezneGrupe4;
        private System.Windows.Forms.ComboBox comboBoxOznakaPorezneGrupe3;
        private System.Windows.Forms.ComboBox comboBoxOznakaPorezneGrupe2;
        private System.Windows.Forms.ComboBox comboBoxOznakaPorezneGrupe1;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.GroupBox groupBoxIspisNarudzbiKuhinja;
        private System.Windows.Forms.RadioButton radioButtonIspisNarudbziKuhinjaNE;
        private System.Windows.Forms.RadioButton radioButtonIspisNarudbziKuhinjaDA;
        private System.Windows.Forms.GroupBox groupBoxIspisPosebnoSvakeStavke;
        private System.Windows.Forms.RadioButton radioButtonIspisNarudbziPosebnoSvakeStavkeNE;
        private System.Windows.Forms.RadioButton radioButtonIspisNarudbziPosebnoSvakeStavkeDA;
        private System.Windows.Forms.GroupBox groupBoxIspisNarudzbiVelikimSlovima;
        private System.Windows.Forms.RadioButton radioButtonIspisNarudzbiVelikaSlovaNe;
        private System.Windows.Forms.RadioButton radioButtonIspisNarudzbiVelikaSlovaDA;
        private System.Windows.Forms.GroupBox groupBoxIspisNarudbzeSaSvakimRacunom;
        private System.Windows.Forms.RadioButton radioButtonIspisNarudbzeSaSvakimRacunomNE;
        private System.Windows.Forms.RadioButton radioButtonIspisNarudbzeSaSvakimRacunomDA;
        private System.Windows.Forms.GroupBox groupBoxBrojRedakaKodIspisStavki;
        private System.Windows.Forms.RadioButton radioButtonBrojRedakaKodIspisaStavkiN;
        private System.Windows.Forms.RadioButton radioButtonBrojRedakaKodIspisaStavki2;
        private System.Windows.Forms.RadioButton radioButtonBrojRedakaKodIspisaStavki1;
        private System.Windows.Forms.GroupBox groupBoxIspisZaglavljaFirmeInaNarudzbama;
        private System.Windows.Forms.RadioButton radioButtonIspisZaglavljaFirmeInaNarudzbamaNE;
        private System.Windows.Forms.RadioButton radioButtonIspisZaglavljaFirmeInaNarudzbamaDA;
        private System.Windows.Forms.GroupBox groupBoxIspisNazivaStolaNaRacunu;
        private System.Windows.Forms.RadioButton radioButtonIspisNazivaStolaNaRacunuNE;
        private System.Windows.Forms.RadioButton radioButtonIspisNazivaStolaNaRacunuDA;
        private System.Windows.Forms.GroupBox groupBoxEmulacija;
        private System.Windows.Forms.RadioButton radioButtonEmulacijaGeneric;
        private System.Windows.Forms.RadioButton radioButtonEmulacijaBixolon;
        private System.Windows.Forms.RadioButton radioButtonEmulacijaGraficka;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.ComboBox comboBoxVelicinaFonta;
        private System.Windows.Forms.TextBox textBoxIspisNarudzbiNazivStolaKojiSeNeIspisujeNaRacunu;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.ComboBox comboBoxCommandPrinter;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.GroupBox groupBoxBixolonFontovi;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.TextBox textBoxBixolonMaliFont;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.TextBox textBoxBixolonVelikiFont;

        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBoxKucniBrojDodatakSjediste;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBoxKucniBrojSjediste;
        private UserControlButtonSave userControlButtonSaveOsnovniPodaci;
        private UserControlButtonSave userControlButtonSaveEmail;
        private UserControlButtonSave userControlButtonSavePisaci;
        private System.Windows.Forms.TabPage tabPagePostavkeA4Ispisa;
        private System.Windows.Forms.TabPage tabPage_eRacun;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textBoxServiceCertificatePath;
        private System.Windows.Forms.TextBox textBoxClientCertificatePassword;
        private System.Windows.Forms.TextBox textBoxClientCertificatePath;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button buttonIzaberiDatotekuClientCertificate;
        private System.Windows.Forms.Button buttonIzaberiDatotekuSericeCertificate;
        private System.Windows.Forms.Label labelValjanost_eRacunCertifikata;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox textBoxHUB3offsetBottom_mm;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.TextBox textBoxHUB3offsetLeft_mm;
        private UserControlButtonSave userControlButtonSaveA4Postavke;
        private UserControlButtonSave userControlButtonSave_eRacun;
        private System.Windows.Forms.TextBox textBoxClientCertificatePasswordDecoded;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Button buttonTestEchoEracun;
        private System.Windows.Forms.Button buttonEracunPretragaRegistraJavnihNarucitelja;
        private System.Windows.Forms.Button button_EracunPretragaUlaznihRacuna;

        private System.Windows.Forms.TabPage tabPage_ostalo;
        private System.Windows.Forms.Button buttonIzbrisiBoja;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.ComboBox comboBoxBoja;
        private System.Windows.Forms.Label labelBojaPozadine;
        private UserControlButtonSave userControlButtonSaveOstalo;
        private System.Windows.Forms.GroupBox groupBoxDefaultA4;
        private System.Windows.Forms.RadioButton radioButtonDefaultIspisNaA4Ne;
        private System.Windows.Forms.RadioButton radioButtonDefaultIspisNaA4Da;

        private PostavkeIPodaciMan pipManager = new PostavkeIPodaciMan();
        private System.Windows.Forms.GroupBox groupBoxCdoZaSsl;
        private System.Windows.Forms.RadioButton radioButtonCdoDa;
        private System.Windows.Forms.RadioButton radioButtonCdoNe;

        private System.Windows.Forms.Button buttonRegistrirajPutemEposlovanja;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.TextBox textBoxEposlovanjeApiKey;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.TextBox textBoxEposlovanjePassword;
        private System.Windows.Forms.TextBox textBoxEposlovanjeUsername;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.TextBox textBoxEposlovanjePasswordDecrypted;
        private System.Windows.Forms.TextBox textBoxKontaktIme;

        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.TextBox textBoxEmailTabEracuni;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.TextBox textBoxKontaktPrezime;
        private System.Windows.Forms.Label label53;
        private System.Windows.Forms.TextBox textBoxKontaktOsobaImeTabPodaciOFirmi;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.TextBox textBoxKontaktOsobaPrezimeTabPodaciOFirmi;
        private System.Windows.Forms.Label label51;
        private System.Windows.Forms.Label label54;
        private System.Windows.Forms.TextBox textBoxIbanEracun;
        private System.Windows.Forms.Label label57;
        private System.Windows.Forms.TextBox textBoxMobEracun;
        private System.Windows.Forms.Label label56;
        private System.Windows.Forms.TextBox textBoxTelEracun;
        private System.Windows.Forms.Label label55;

        private System.Windows.Forms.TabControl tabControlPosrednici;
        private System.Windows.Forms.TabPage tabPageEposlovanje;
        private System.Windows.Forms.Button buttonEposlovanjePing;
        private System.Windows.Forms.TabPage tabPageFina;

        private System.Windows.Forms.TabPage tabPageMer;
        private System.Windows.Forms.GroupBox groupBoxMer;
        private System.Windows.Forms.Button buttonMerPing;
        private System.Windows.Forms.Label label58;
        private System.Windows.Forms.TextBox textBoxMerPasswordDecrypted;
        private System.Windows.Forms.Label label59;
        private System.Windows.Forms.Label label60;
        private System.Windows.Forms.TextBox textBoxMerPassword;
        private System.Windows.Forms.TextBox textBoxMerUsername;
        private System.Windows.Forms.Label label61;
        private System.Windows.Forms.TextBox textBoxMerBu;
        private System.Windows.Forms.GroupBox groupBoxIzabraniPosrednik;
        private System.Windows.Forms.RadioButton rbFina;
        private System.Windows.Forms.RadioButton rbMer;
        private System.Windows.Forms.RadioButton rbEposlovanje;
        private System.Windows.Forms.Button buttonEposlovanjeProvjeraAutomatskeFiskalizacije;

        #region Windows Form Designer generated code


        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAdministrcijaPodaciOTvtrciPostavke));
            this.label1 = new System.Windows.Forms.Label();
            this.userControlButtonCancel1 = new AlmeNix.UserControlButtonCancel();
            this.userControlButtonOK1 = new AlmeNix.UserControlButtonOK();
            this.textBoxNaziv = new System.Windows.Forms.TextBox();
            this.textBoxUlicaIBrojSjediste = new System.Windows.Forms.TextBox();
            this.radioButtonPDV_ne = new System.Windows.Forms.RadioButton();
            this.radioButtonPDV_da = new System.Windows.Forms.RadioButton();
            this.groupBoxSustavPDVa = new System.Windows.Forms.GroupBox();
            this.buttonIzaberiPostu = new System.Windows.Forms.Button();
            this.textBoxPosta = new System.Windows.Forms.TextBox();
            this.textBoxBrojPostePogon = new System.Windows.Forms.TextBox();
            this.buttonIzaberiPostuPogon = new System.Windows.Forms.Button();
            this.textBoxPostaPogon = new System.Windows.Forms.TextBox();
            this.textBoxNazivPogon = new System.Windows.Forms.TextBox();
            this.textBoxBrojPoste = new System.Windows.Forms.TextBox();
            this.textBoxUlicaIBrojPogon = new System.Windows.Forms.TextBox();
            this.textBoxPostaNazivGrad = new System.Windows.Forms.TextBox();
            this.textBoxPostaNazivGradPogon = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.textBoxOIB = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.textBoxEmail = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.textBoxTel = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.textBoxMob2 = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.textBoxMob1 = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.textBoxWWW = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.textBoxIBAN = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.textBoxFax = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.groupBoxPdvPoNaplati = new System.Windows.Forms.GroupBox();
            this.radioButtonPdvPoNaplatiDa = new System.Windows.Forms.RadioButton();
            this.radioButtonPdvPoNaplatiNe = new System.Windows.Forms.RadioButton();
            this.label18 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.label19 = new System.Windows.Forms.Label();
            this.button2 = new System.Windows.Forms.Button();
            this.label20 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.tabControl2 = new System.Windows.Forms.TabControl();
            this.tabPagePodaciOsnovniPodaci = new System.Windows.Forms.TabPage();
            this.label53 = new System.Windows.Forms.Label();
            this.textBoxKontaktOsobaImeTabPodaciOFirmi = new System.Windows.Forms.TextBox();
            this.label52 = new System.Windows.Forms.Label();
            this.textBoxKontaktOsobaPrezimeTabPodaciOFirmi = new System.Windows.Forms.TextBox();
            this.userControlButtonSaveOsnovniPodaci = new AlmeNix.UserControlButtonSave();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxKucniBrojDodatakSjediste = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxKucniBrojSjediste = new System.Windows.Forms.TextBox();
            this.label51 = new System.Windows.Forms.Label();
            this.tabPageEmailPostavke = new System.Windows.Forms.TabPage();
            this.groupBoxCdoZaSsl = new System.Windows.Forms.GroupBox();
            this.radioButtonCdoDa = new System.Windows.Forms.RadioButton();
            this.radioButtonCdoNe = new System.Windows.Forms.RadioButton();
            this.userControlButtonSaveEmail = new AlmeNix.UserControlButtonSave();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.radioButtonBez = new System.Windows.Forms.RadioButton();
            this.radioButtonTLS = new System.Windows.Forms.RadioButton();
            this.radioButtonSSL = new System.Windows.Forms.RadioButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.textBoxKorisnickoIme = new System.Windows.Forms.TextBox();
            this.checkBoxAuthenticationRequired = new System.Windows.Forms.CheckBox();
            this.textBoxLoznika = new System.Windows.Forms.TextBox();
            this.textBoxPort = new System.Windows.Forms.TextBox();
            this.textBoxSmtpServer = new System.Windows.Forms.TextBox();
            this.label32 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.tabPagePrinteri = new System.Windows.Forms.TabPage();
            this.groupBoxDefaultA4 = new System.Windows.Forms.GroupBox();
            this.radioButtonDefaultIspisNaA4Ne = new System.Windows.Forms.RadioButton();
            this.radioButtonDefaultIspisNaA4Da = new System.Windows.Forms.RadioButton();
            this.userControlButtonSavePisaci = new AlmeNix.UserControlButtonSave();
            this.groupBoxBixolonFontovi = new System.Windows.Forms.GroupBox();
            this.label48 = new System.Windows.Forms.Label();
            this.textBoxBixolonMaliFont = new System.Windows.Forms.TextBox();
            this.label47 = new System.Windows.Forms.Label();
            this.textBoxBixolonVelikiFont = new System.Windows.Forms.TextBox();
            this.comboBoxCommandPrinter = new System.Windows.Forms.ComboBox();
            this.label46 = new System.Windows.Forms.Label();
            this.label44 = new System.Windows.Forms.Label();
            this.comboBoxVelicinaFonta = new System.Windows.Forms.ComboBox();
            this.groupBoxEmulacija = new System.Windows.Forms.GroupBox();
            this.radioButtonEmulacijaGeneric = new System.Windows.Forms.RadioButton();
            this.radioButtonEmulacijaBixolon = new System.Windows.Forms.RadioButton();
            this.radioButtonEmulacijaGraficka = new System.Windows.Forms.RadioButton();
            this.groupBoxBrojRedakaKodIspisStavki = new System.Windows.Forms.GroupBox();
            this.radioButtonBrojRedakaKodIspisaStavkiN = new System.Windows.Forms.RadioButton();
            this.radioButtonBrojRedakaKodIspisaStavki2 = new System.Windows.Forms.RadioButton();
            this.radioButtonBrojRedakaKodIspisaStavki1 = new System.Windows.Forms.RadioButton();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.textBoxIspisNarudzbiNazivStolaKojiSeNeIspisujeNaRacunu = new System.Windows.Forms.TextBox();
            this.label45 = new System.Windows.Forms.Label();
            this.groupBoxIspisNazivaStolaNaRacunu = new System.Windows.Forms.GroupBox();
            this.radioButtonIspisNazivaStolaNaRacunuNE = new System.Windows.Forms.RadioButton();
            this.radioButtonIspisNazivaStolaNaRacunuDA = new System.Windows.Forms.RadioButton();
            this.groupBoxIspisZaglavljaFirmeInaNarudzbama = new System.Windows.Forms.GroupBox();
            this.radioButtonIspisZaglavljaFirmeInaNarudzbamaNE = new System.Windows.Forms.RadioButton();
            this.radioButtonIspisZaglavljaFirmeInaNarudzbamaDA = new System.Windows.Forms.RadioButton();
            this.groupBoxIspisNarudbzeSaSvakimRacunom = new System.Windows.Forms.GroupBox();
            this.radioButtonIspisNarudbzeSaSvakimRacunomNE = new System.Windows.Forms.RadioButton();
            this.radioButtonIspisNarudbzeSaSvakimRacunomDA = new System.Windows.Forms.RadioButton();
            this.groupBoxIspisPosebnoSvakeStavke = new System.Windows.Forms.GroupBox();
            this.radioButtonIspisNarudbziPosebnoSvakeStavkeNE = new System.Windows.Forms.RadioButton();
            this.radioButtonIspisNarudbziPosebnoSvakeStavkeDA = new System.Windows.Forms.RadioButton();
            this.groupBoxIspisNarudzbiVelikimSlovima = new System.Windows.Forms.GroupBox();
            this.radioButtonIspisNarudzbiVelikaSlovaNe = new System.Windows.Forms.RadioButton();
            this.radioButtonIspisNarudzbiVelikaSlovaDA = new System.Windows.Forms.RadioButton();
            this.groupBoxIspisNarudzbiKuhinja = new System.Windows.Forms.GroupBox();
            this.radioButtonIspisNarudbziKuhinjaNE = new System.Windows.Forms.RadioButton();
            this.radioButtonIspisNarudbziKuhinjaDA = new System.Windows.Forms.RadioButton();
            this.groupBoxIspisNarudbziSank = new System.Windows.Forms.GroupBox();
            this.radioButtonIspisNarudbziSankNE = new System.Windows.Forms.RadioButton();
            this.radioButtonIspisNarudbziSankDA = new System.Windows.Forms.RadioButton();
            this.groupBoxAutomatskiIspisNarudzbi = new System.Windows.Forms.GroupBox();
            this.radioButtonAutomatskiIspisNarudzbiNE = new System.Windows.Forms.RadioButton();
            this.radioButtonAutomatskiIspisNarudzbiDA = new System.Windows.Forms.RadioButton();
            this.label38 = new System.Windows.Forms.Label();
            this.textBoxOznakaZaglavlja4 = new System.Windows.Forms.TextBox();
            this.label39 = new System.Windows.Forms.Label();
            this.textBoxOznakaZaglavlja3 = new System.Windows.Forms.TextBox();
            this.label40 = new System.Windows.Forms.Label();
            this.textBoxOznakaZaglavlja2 = new System.Windows.Forms.TextBox();
            this.label41 = new System.Windows.Forms.Label();
            this.textBoxOznakaZaglavlja1 = new System.Windows.Forms.TextBox();
            this.comboBoxPOSPrinterNarudzbe1 = new System.Windows.Forms.ComboBox();
            this.comboBoxOznakaPorezneGrupe4 = new System.Windows.Forms.ComboBox();
            this.comboBoxPOSPrinterNarudzbe2 = new System.Windows.Forms.ComboBox();
            this.comboBoxOznakaPorezneGrupe3 = new System.Windows.Forms.ComboBox();
            this.comboBoxPOSPrinterNarudzbe3 = new System.Windows.Forms.ComboBox();
            this.comboBoxOznakaPorezneGrupe2 = new System.Windows.Forms.ComboBox();
            this.comboBoxPOSPrinterNarudzbe4 = new System.Windows.Forms.ComboBox();
            this.comboBoxOznakaPorezneGrupe1 = new System.Windows.Forms.ComboBox();
            this.label42 = new System.Windows.Forms.Label();
            this.label43 = new System.Windows.Forms.Label();
            this.comboBoxPOSPrinter = new System.Windows.Forms.ComboBox();
            this.label37 = new System.Windows.Forms.Label();
            this.tabPagePostavkeA4Ispisa = new System.Windows.Forms.TabPage();
            this.userControlButtonSaveA4Postavke = new AlmeNix.UserControlButtonSave();
            this.textBoxHUB3offsetBottom_mm = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.textBoxHUB3offsetLeft_mm = new System.Windows.Forms.TextBox();
            this.tabPage_eRacun = new System.Windows.Forms.TabPage();
            this.groupBoxIzabraniPosrednik = new System.Windows.Forms.GroupBox();
            this.rbFina = new System.Windows.Forms.RadioButton();
            this.rbMer = new System.Windows.Forms.RadioButton();
            this.rbEposlovanje = new System.Windows.Forms.RadioButton();
            this.tabControlPosrednici = new System.Windows.Forms.TabControl();
            this.tabPageEposlovanje = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.buttonEposlovanjeProvjeraAutomatskeFiskalizacije = new System.Windows.Forms.Button();
            this.buttonEposlovanjePing = new System.Windows.Forms.Button();
            this.label30 = new System.Windows.Forms.Label();
            this.textBoxEposlovanjePasswordDecrypted = new System.Windows.Forms.TextBox();
            this.textBoxEposlovanjeApiKey = new System.Windows.Forms.TextBox();
            this.label29 = new System.Windows.Forms.Label();
            this.buttonRegistrirajPutemEposlovanja = new System.Windows.Forms.Button();
            this.label28 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.textBoxEposlovanjePassword = new System.Windows.Forms.TextBox();
            this.textBoxEposlovanjeUsername = new System.Windows.Forms.TextBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.textBoxIbanEracun = new System.Windows.Forms.TextBox();
            this.label57 = new System.Windows.Forms.Label();
            this.textBoxMobEracun = new System.Windows.Forms.TextBox();
            this.label56 = new System.Windows.Forms.Label();
            this.textBoxTelEracun = new System.Windows.Forms.TextBox();
            this.label55 = new System.Windows.Forms.Label();
            this.label54 = new System.Windows.Forms.Label();
            this.textBoxEmailTabEracuni = new System.Windows.Forms.TextBox();
            this.label50 = new System.Windows.Forms.Label();
            this.label49 = new System.Windows.Forms.Label();
            this.textBoxKontaktIme = new System.Windows.Forms.TextBox();
            this.label31 = new System.Windows.Forms.Label();
            this.textBoxKontaktPrezime = new System.Windows.Forms.TextBox();
            this.tabPageFina = new System.Windows.Forms.TabPage();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.button_EracunPretragaUlaznihRacuna = new System.Windows.Forms.Button();
            this.textBoxServiceCertificatePath = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.buttonEracunPretragaRegistraJavnihNarucitelja = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.buttonTestEchoEracun = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.textBoxClientCertificatePath = new System.Windows.Forms.TextBox();
            this.textBoxClientCertificatePasswordDecoded = new System.Windows.Forms.TextBox();
            this.textBoxClientCertificatePassword = new System.Windows.Forms.TextBox();
            this.buttonIzaberiDatotekuSericeCertificate = new System.Windows.Forms.Button();
            this.labelValjanost_eRacunCertifikata = new System.Windows.Forms.Label();
            this.buttonIzaberiDatotekuClientCertificate = new System.Windows.Forms.Button();
            this.label16 = new System.Windows.Forms.Label();
            this.tabPageMer = new System.Windows.Forms.TabPage();
            this.groupBoxMer = new System.Windows.Forms.GroupBox();
            this.label61 = new System.Windows.Forms.Label();
            this.textBoxMerBu = new System.Windows.Forms.TextBox();
            this.buttonMerPing = new System.Windows.Forms.Button();
            this.label58 = new System.Windows.Forms.Label();
            this.textBoxMerPasswordDecrypted = new System.Windows.Forms.TextBox();
            this.label59 = new System.Windows.Forms.Label();
            this.label60 = new System.Windows.Forms.Label();
            this.textBoxMerPassword = new System.Windows.Forms.TextBox();
            this.textBoxMerUsername = new System.Windows.Forms.TextBox();
            this.userControlButtonSave_eRacun = new AlmeNix.UserControlButtonSave();
            this.tabPage_ostalo = new System.Windows.Forms.TabPage();
            this.userControlButtonSaveOstalo = new AlmeNix.UserControlButtonSave();
            this.labelBojaPozadine = new System.Windows.Forms.Label();
            this.buttonIzbrisiBoja = new System.Windows.Forms.Button();
            this.label26 = new System.Windows.Forms.Label();
            this.comboBoxBoja = new System.Windows.Forms.ComboBox();
            this.groupBoxSustavPDVa.SuspendLayout();
            this.groupBoxPdvPoNaplati.SuspendLayout();
            this.tabControl2.SuspendLayout();
            this.tabPagePodaciOsnovniPodaci.SuspendLayout();
            this.tabPageEmailPostavke.SuspendLayout();
            this.groupBoxCdoZaSsl.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.tabPagePrinteri.SuspendLayout();
            this.groupBoxDefaultA4.SuspendLayout();
            this.groupBoxBixolonFontovi.SuspendLayout();
            this.groupBoxEmulacija.SuspendLayout();
            this.groupBoxBrojRedakaKodIspisStavki.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBoxIspisNazivaStolaNaRacunu.SuspendLayout();
            this.groupBoxIspisZaglavljaFirmeInaNarudzbama.SuspendLayout();
            this.groupBoxIspisNarudbzeSaSvakimRacunom.SuspendLayout();
            this.groupBoxIspisPosebnoSvakeStavke.SuspendLayout();
            this.groupBoxIspisNarudzbiVelikimSlovima.SuspendLayout();
            this.groupBoxIspisNarudzbiKuhinja.SuspendLayout();
            this.groupBoxIspisNarudbziSank.SuspendLayout();
            this.groupBoxAutomatskiIspisNarudzbi.SuspendLayout();
            this.tabPagePostavkeA4Ispisa.SuspendLayout();
            this.tabPage_eRacun.SuspendLayout();
            this.groupBoxIzabraniPosrednik.SuspendLayout();
            this.tabControlPosrednici.SuspendLayout();
            this.tabPageEposlovanje.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.tabPageFina.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.tabPageMer.SuspendLayout();
            this.groupBoxMer.SuspendLayout();
            this.tabPage_ostalo.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelHeader
            // 
            resources.ApplyResources(this.labelHeader, "labelHeader");
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // userControlButtonCancel1
            // 
            resources.ApplyResources(this.userControlButtonCancel1, "userControlButtonCancel1");
            this.userControlButtonCancel1.Name = "userControlButtonCancel1";
            // 
            // userControlButtonOK1
            // 
            resources.ApplyResources(this.userControlButtonOK1, "userControlButtonOK1");
            this.userControlButtonOK1.Name = "userControlButtonOK1";
            // 
            // textBoxNaziv
            // 
            resources.ApplyResources(this.textBoxNaziv, "textBoxNaziv");
            this.textBoxNaziv.Name = "textBoxNaziv";
            // 
            // textBoxUlicaIBrojSjediste
            // 
            resources.ApplyResources(this.textBoxUlicaIBrojSjediste, "textBoxUlicaIBrojSjediste");
            this.textBoxUlicaIBrojSjediste.Name = "textBoxUlicaIBrojSjediste";
            // 
            // radioButtonPDV_ne
            // 
            resources.ApplyResources(this.radioButtonPDV_ne, "radioButtonPDV_ne");
            this.radioButtonPDV_ne.Name = "radioButtonPDV_ne";
            this.radioButtonPDV_ne.TabStop = true;
            this.radioButtonPDV_ne.UseVisualStyleBackColor = true;
            // 
            // radioButtonPDV_da
            // 
            resources.ApplyResources(this.radioButtonPDV_da, "radioButtonPDV_da");
            this.radioButtonPDV_da.Name = "radioButtonPDV_da";
            this.radioButtonPDV_da.TabStop = true;
            this.radioButtonPDV_da.UseVisualStyleBackColor = true;
            this.radioButtonPDV_da.CheckedChanged += new System.EventHandler(this.radioButtonPDV_da_CheckedChanged);
            // 
            // groupBoxSustavPDVa
            // 
            this.groupBoxSustavPDVa.Controls.Add(this.radioButtonPDV_da);
            this.groupBoxSustavPDVa.Controls.Add(this.radioButtonPDV_ne);
            resources.ApplyResources(this.groupBoxSustavPDVa, "groupBoxSustavPDVa");
            this.groupBoxSustavPDVa.Name = "groupBoxSustavPDVa";
            this.groupBoxSustavPDVa.TabStop = false;
            // 
            // buttonIzaberiPostu
            // 
            resources.ApplyResources(this.buttonIzaberiPostu, "buttonIzaberiPostu");
            this.buttonIzaberiPostu.Name = "buttonIzaberiPostu";
            this.buttonIzaberiPostu.UseVisualStyleBackColor = true;
            this.buttonIzaberiPostu.Click += new System.EventHandler(this.buttonPravneIzaberiPostu_Click);
            // 
            // textBoxPosta
            // 
            resources.ApplyResources(this.textBoxPosta, "textBoxPosta");
            this.textBoxPosta.Name = "textBoxPosta";
            // 
            // textBoxBrojPostePogon
            // 
            resources.ApplyResources(this.textBoxBrojPostePogon, "textBoxBrojPostePogon");
            this.textBoxBrojPostePogon.Name = "textBoxBrojPostePogon";
            // 
            // buttonIzaberiPostuPogon
            // 
            resources.ApplyResources(this.buttonIzaberiPostuPogon, "buttonIzaberiPostuPogon");
            this.buttonIzaberiPostuPogon.Name = "buttonIzaberiPostuPogon";
            this.buttonIzaberiPostuPogon.UseVisualStyleBackColor = true;
            this.buttonIzaberiPostuPogon.Click += new System.EventHandler(this.buttonIzaberiPostuPogon_Click);
            // 
            // textBoxPostaPogon
            // 
            resources.ApplyResources(this.textBoxPostaPogon, "textBoxPostaPogon");
            this.textBoxPostaPogon.Name = "textBoxPostaPogon";
            // 
            // textBoxNazivPogon
            // 
            resources.ApplyResources(this.textBoxNazivPogon, "textBoxNazivPogon");
            this.textBoxNazivPogon.Name = "textBoxNazivPogon";
            // 
            // textBoxBrojPoste
            // 
            resources.ApplyResources(this.textBoxBrojPoste, "textBoxBrojPoste");
            this.textBoxBrojPoste.Name = "textBoxBrojPoste";
            // 
            // textBoxUlicaIBrojPogon
            // 
            resources.ApplyResources(this.textBoxUlicaIBrojPogon, "textBoxUlicaIBrojPogon");
            this.textBoxUlicaIBrojPogon.Name = "textBoxUlicaIBrojPogon";
            // 
            // textBoxPostaNazivGrad
            // 
            resources.ApplyResources(this.textBoxPostaNazivGrad, "textBoxPostaNazivGrad");
            this.textBoxPostaNazivGrad.Name = "textBoxPostaNazivGrad";
            // 
            // textBoxPostaNazivGradPogon
            // 
            resources.ApplyResources(this.textBoxPostaNazivGradPogon, "textBoxPostaNazivGradPogon");
            this.textBoxPostaNazivGradPogon.Name = "textBoxPostaNazivGradPogon";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // textBoxOIB
            // 
            resources.ApplyResources(this.textBoxOIB, "textBoxOIB");
            this.textBoxOIB.Name = "textBoxOIB";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // textBoxEmail
            // 
            resources.ApplyResources(this.textBoxEmail, "textBoxEmail");
            this.textBoxEmail.Name = "textBoxEmail";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // textBoxTel
            // 
            resources.ApplyResources(this.textBoxTel, "textBoxTel");
            this.textBoxTel.Name = "textBoxTel";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // textBoxMob2
            // 
            resources.ApplyResources(this.textBoxMob2, "textBoxMob2");
            this.textBoxMob2.Name = "textBoxMob2";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // textBoxMob1
            // 
            resources.ApplyResources(this.textBoxMob1, "textBoxMob1");
            this.textBoxMob1.Name = "textBoxMob1";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // textBoxWWW
            // 
            resources.ApplyResources(this.textBoxWWW, "textBoxWWW");
            this.textBoxWWW.Name = "textBoxWWW";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // textBoxIBAN
            // 
            resources.ApplyResources(this.textBoxIBAN, "textBoxIBAN");
            this.textBoxIBAN.Name = "textBoxIBAN";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // textBoxFax
            // 
            resources.ApplyResources(this.textBoxFax, "textBoxFax");
            this.textBoxFax.Name = "textBoxFax";
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // groupBoxPdvPoNaplati
            // 
            this.groupBoxPdvPoNaplati.Controls.Add(this.radioButtonPdvPoNaplatiDa);
            this.groupBoxPdvPoNaplati.Controls.Add(this.radioButtonPdvPoNaplatiNe);
            resources.ApplyResources(this.groupBoxPdvPoNaplati, "groupBoxPdvPoNaplati");
            this.groupBoxPdvPoNaplati.Name = "groupBoxPdvPoNaplati";
            this.groupBoxPdvPoNaplati.TabStop = false;
            // 
            // radioButtonPdvPoNaplatiDa
            // 
            resources.ApplyResources(this.radioButtonPdvPoNaplatiDa, "radioButtonPdvPoNaplatiDa");
            this.radioButtonPdvPoNaplatiDa.Name = "radioButtonPdvPoNaplatiDa";
            this.radioButtonPdvPoNaplatiDa.TabStop = true;
            this.radioButtonPdvPoNaplatiDa.UseVisualStyleBackColor = true;
            // 
            // radioButtonPdvPoNaplatiNe
            // 
            resources.ApplyResources(this.radioButtonPdvPoNaplatiNe, "radioButtonPdvPoNaplatiNe");
            this.radioButtonPdvPoNaplatiNe.Name = "radioButtonPdvPoNaplatiNe";
            this.radioButtonPdvPoNaplatiNe.TabStop = true;
            this.radioButtonPdvPoNaplatiNe.UseVisualStyleBackColor = true;
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.buttonPravneIzaberiPostu_Click);
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.buttonIzaberiPostuPogon_Click);
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";
            // 
            // tabControl2
            // 
            resources.ApplyResources(this.tabControl2, "tabControl2");
            this.tabControl2.Controls.Add(this.tabPagePodaciOsnovniPodaci);
            this.tabControl2.Controls.Add(this.tabPageEmailPostavke);
            this.tabControl2.Controls.Add(this.tabPagePrinteri);
            this.tabControl2.Controls.Add(this.tabPagePostavkeA4Ispisa);
            this.tabControl2.Controls.Add(this.tabPage_eRacun);
            this.tabControl2.Controls.Add(this.tabPage_ostalo);
            this.tabControl2.HotTrack = true;
            this.tabControl2.Name = "tabControl2";
            this.tabControl2.SelectedIndex = 0;
            // 
            // tabPagePodaciOsnovniPodaci
            // 
            this.tabPagePodaciOsnovniPodaci.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(159)))), ((int)(((byte)(192)))), ((int)(((byte)(237)))));
            this.tabPagePodaciOsnovniPodaci.Controls.Add(this.label53);
            this.tabPagePodaciOsnovniPodaci.Controls.Add(this.textBoxKontaktOsobaImeTabPodaciOFirmi);
            this.tabPagePodaciOsnovniPodaci.Controls.Add(this.label52);
            this.tabPagePodaciOsnovniPodaci.Controls.Add(this.textBoxKontaktOsobaPrezimeTabPodaciOFirmi);
            this.tabPagePodaciOsnovniPodaci.Controls.Add(this.userControlButtonSaveOsnovniPodaci);
            this.tabPagePodaciOsnovniPodaci.Controls.Add(this.label3);
            this.tabPagePodaciOsnovniPodaci.Controls.Add(this.textBoxKucniBrojDodatakSjediste);
            this.tabPagePodaciOsnovniPodaci.Controls.Add(this.label2);
            this.tabPagePodaciOsnovniPodaci.Controls.Add(this.textBoxKucniBrojSjediste);
            this.tabPagePodaciOsnovniPodaci.Controls.Add(this.label1);
            this.tabPagePodaciOsnovniPodaci.Controls.Add(this.textBoxFax);
            this.tabPagePodaciOsnovniPodaci.Controls.Add(this.label15);
            this.tabPagePodaciOsnovniPodaci.Controls.Add(this.textBoxIBAN);
            this.tabPagePodaciOsnovniPodaci.Controls.Add(this.textBoxNaziv);
            this.tabPagePodaciOsnovniPodaci.Controls.Add(this.label17);
            this.tabPagePodaciOsnovniPodaci.Controls.Add(this.label14);
            this.tabPagePodaciOsnovniPodaci.Controls.Add(this.textBoxUlicaIBrojSjediste);
            this.tabPagePodaciOsnovniPodaci.Controls.Add(this.textBoxWWW);
            this.tabPagePodaciOsnovniPodaci.Controls.Add(this.groupBoxSustavPDVa);
            this.tabPagePodaciOsnovniPodaci.Controls.Add(this.label13);
            this.tabPagePodaciOsnovniPodaci.Controls.Add(this.groupBoxPdvPoNaplati);
            this.tabPagePodaciOsnovniPodaci.Controls.Add(this.textBoxMob1);
            this.tabPagePodaciOsnovniPodaci.Controls.Add(this.textBoxPosta);
            this.tabPagePodaciOsnovniPodaci.Controls.Add(this.label18);
            this.tabPagePodaciOsnovniPodaci.Controls.Add(this.label12);
            this.tabPagePodaciOsnovniPodaci.Controls.Add(this.buttonIzaberiPostu);
            this.tabPagePodaciOsnovniPodaci.Controls.Add(this.textBoxMob2);
            this.tabPagePodaciOsnovniPodaci.Controls.Add(this.textBoxBrojPoste);
            this.tabPagePodaciOsnovniPodaci.Controls.Add(this.button1);
            this.tabPagePodaciOsnovniPodaci.Controls.Add(this.label11);
            this.tabPagePodaciOsnovniPodaci.Controls.Add(this.textBoxTel);
            this.tabPagePodaciOsnovniPodaci.Controls.Add(this.textBoxPostaPogon);
            this.tabPagePodaciOsnovniPodaci.Controls.Add(this.label10);
            this.tabPagePodaciOsnovniPodaci.Controls.Add(this.label19);
            this.tabPagePodaciOsnovniPodaci.Controls.Add(this.buttonIzaberiPostuPogon);
            this.tabPagePodaciOsnovniPodaci.Controls.Add(this.textBoxEmail);
            this.tabPagePodaciOsnovniPodaci.Controls.Add(this.label9);
            this.tabPagePodaciOsnovniPodaci.Controls.Add(this.textBoxBrojPostePogon);
            this.tabPagePodaciOsnovniPodaci.Controls.Add(this.button2);
            this.tabPagePodaciOsnovniPodaci.Controls.Add(this.textBoxNazivPogon);
            this.tabPagePodaciOsnovniPodaci.Controls.Add(this.textBoxOIB);
            this.tabPagePodaciOsnovniPodaci.Controls.Add(this.label20);
            this.tabPagePodaciOsnovniPodaci.Controls.Add(this.label8);
            this.tabPagePodaciOsnovniPodaci.Controls.Add(this.textBoxUlicaIBrojPogon);
            this.tabPagePodaciOsnovniPodaci.Controls.Add(this.textBoxPostaNazivGradPogon);
            this.tabPagePodaciOsnovniPodaci.Controls.Add(this.label21);
            this.tabPagePodaciOsnovniPodaci.Controls.Add(this.label5);
            this.tabPagePodaciOsnovniPodaci.Controls.Add(this.label22);
            this.tabPagePodaciOsnovniPodaci.Controls.Add(this.textBoxPostaNazivGrad);
            this.tabPagePodaciOsnovniPodaci.Controls.Add(this.label51);
            resources.ApplyResources(this.tabPagePodaciOsnovniPodaci, "tabPagePodaciOsnovniPodaci");
            this.tabPagePodaciOsnovniPodaci.Name = "tabPagePodaciOsnovniPodaci";
            // 
            // label53
            // 
            resources.ApplyResources(this.label53, "label53");
            this.label53.Name = "label53";
            // 
            // textBoxKontaktOsobaImeTabPodaciOFirmi
            // 
            resources.ApplyResources(this.textBoxKontaktOsobaImeTabPodaciOFirmi, "textBoxKontaktOsobaImeTabPodaciOFirmi");
            this.textBoxKontaktOsobaImeTabPodaciOFirmi.Name = "textBoxKontaktOsobaImeTabPodaciOFirmi";
            // 
            // label52
            // 
            resources.ApplyResources(this.label52, "label52");
            this.label52.Name = "label52";
            // 
            // textBoxKontaktOsobaPrezimeTabPodaciOFirmi
            // 
            resources.ApplyResources(this.textBoxKontaktOsobaPrezimeTabPodaciOFirmi, "textBoxKontaktOsobaPrezimeTabPodaciOFirmi");
            this.textBoxKontaktOsobaPrezimeTabPodaciOFirmi.Name = "textBoxKontaktOsobaPrezimeTabPodaciOFirmi";
            // 
            // userControlButtonSaveOsnovniPodaci
            // 
            resources.ApplyResources(this.userControlButtonSaveOsnovniPodaci, "userControlButtonSaveOsnovniPodaci");
            this.userControlButtonSaveOsnovniPodaci.Name = "userControlButtonSaveOsnovniPodaci";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // textBoxKucniBrojDodatakSjediste
            // 
            resources.ApplyResources(this.textBoxKucniBrojDodatakSjediste, "textBoxKucniBrojDodatakSjediste");
            this.textBoxKucniBrojDodatakSjediste.Name = "textBoxKucniBrojDodatakSjediste";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // textBoxKucniBrojSjediste
            // 
            resources.ApplyResources(this.textBoxKucniBrojSjediste, "textBoxKucniBrojSjediste");
            this.textBoxKucniBrojSjediste.Name = "textBoxKucniBrojSjediste";
            // 
            // label51
            // 
            resources.ApplyResources(this.label51, "label51");
            this.label51.Name = "label51";
            // 
            // tabPageEmailPostavke
            // 
            this.tabPageEmailPostavke.Controls.Add(this.groupBoxCdoZaSsl);
            this.tabPageEmailPostavke.Controls.Add(this.userControlButtonSaveEmail);
            this.tabPageEmailPostavke.Controls.Add(this.groupBox2);
            this.tabPageEmailPostavke.Controls.Add(this.groupBox3);
            this.tabPageEmailPostavke.Controls.Add(this.textBoxPort);
            this.tabPageEmailPostavke.Controls.Add(this.textBoxSmtpServer);
            this.tabPageEmailPostavke.Controls.Add(this.label32);
            this.tabPageEmailPostavke.Controls.Add(this.label33);
            this.tabPageEmailPostavke.Controls.Add(this.label34);
            this.tabPageEmailPostavke.Controls.Add(this.label35);
            this.tabPageEmailPostavke.Controls.Add(this.label36);
            resources.ApplyResources(this.tabPageEmailPostavke, "tabPageEmailPostavke");
            this.tabPageEmailPostavke.Name = "tabPageEmailPostavke";
            this.tabPageEmailPostavke.UseVisualStyleBackColor = true;
            // 
            // groupBoxCdoZaSsl
            // 
            this.groupBoxCdoZaSsl.Controls.Add(this.radioButtonCdoDa);
            this.groupBoxCdoZaSsl.Controls.Add(this.radioButtonCdoNe);
            resources.ApplyResources(this.groupBoxCdoZaSsl, "groupBoxCdoZaSsl");
            this.groupBoxCdoZaSsl.Name = "groupBoxCdoZaSsl";
            this.groupBoxCdoZaSsl.TabStop = false;
            // 
            // radioButtonCdoDa
            // 
            resources.ApplyResources(this.radioButtonCdoDa, "radioButtonCdoDa");
            this.radioButtonCdoDa.Name = "radioButtonCdoDa";
            this.radioButtonCdoDa.TabStop = true;
            this.radioButtonCdoDa.UseVisualStyleBackColor = true;
            // 
            // radioButtonCdoNe
            // 
            resources.ApplyResources(this.radioButtonCdoNe, "radioButtonCdoNe");
            this.radioButtonCdoNe.Name = "radioButtonCdoNe";
            this.radioButtonCdoNe.TabStop = true;
            this.radioButtonCdoNe.UseVisualStyleBackColor = true;
            // 
            // userControlButtonSaveEmail
            // 
            resources.ApplyResources(this.userControlButtonSaveEmail, "userControlButtonSaveEmail");
            this.userControlButtonSaveEmail.Name = "userControlButtonSaveEmail";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.radioButtonBez);
            this.groupBox2.Controls.Add(this.radioButtonTLS);
            this.groupBox2.Controls.Add(this.radioButtonSSL);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // radioButtonBez
            // 
            resources.ApplyResources(this.radioButtonBez, "radioButtonBez");
            this.radioButtonBez.Name = "radioButtonBez";
            this.radioButtonBez.TabStop = true;
            this.radioButtonBez.UseVisualStyleBackColor = true;
            // 
            // radioButtonTLS
            // 
            resources.ApplyResources(this.radioButtonTLS, "radioButtonTLS");
            this.radioButtonTLS.Name = "radioButtonTLS";
            this.radioButtonTLS.TabStop = true;
            this.radioButtonTLS.UseVisualStyleBackColor = true;
            // 
            // radioButtonSSL
            // 
            resources.ApplyResources(this.radioButtonSSL, "radioButtonSSL");
            this.radioButtonSSL.Name = "radioButtonSSL";
            this.radioButtonSSL.TabStop = true;
            this.radioButtonSSL.UseVisualStyleBackColor = true;
            this.radioButtonSSL.CheckedChanged += new System.EventHandler(this.radioButtonSSL_CheckedChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.textBoxKorisnickoIme);
            this.groupBox3.Controls.Add(this.checkBoxAuthenticationRequired);
            this.groupBox3.Controls.Add(this.textBoxLoznika);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // textBoxKorisnickoIme
            // 
            resources.ApplyResources(this.textBoxKorisnickoIme, "textBoxKorisnickoIme");
            this.textBoxKorisnickoIme.Name = "textBoxKorisnickoIme";
            this.textBoxKorisnickoIme.TextChanged += new System.EventHandler(this.textBoxKorisnickoIme_TextChanged);
            // 
            // checkBoxAuthenticationRequired
            // 
            resources.ApplyResources(this.checkBoxAuthenticationRequired, "checkBoxAuthenticationRequired");
            this.checkBoxAuthenticationRequired.Name = "checkBoxAuthenticationRequired";
            this.checkBoxAuthenticationRequired.UseVisualStyleBackColor = true;
            this.checkBoxAuthenticationRequired.CheckedChanged += new System.EventHandler(this.checkBoxAuthenticationRequired_CheckedChanged);
            // 
            // textBoxLoznika
            // 
            resources.ApplyResources(this.textBoxLoznika, "textBoxLoznika");
            this.textBoxLoznika.Name = "textBoxLoznika";
            this.textBoxLoznika.TextChanged += new System.EventHandler(this.textBoxLoznika_TextChanged);
            // 
            // textBoxPort
            // 
            resources.ApplyResources(this.textBoxPort, "textBoxPort");
            this.textBoxPort.Name = "textBoxPort";
            // 
            // textBoxSmtpServer
            // 
            resources.ApplyResources(this.textBoxSmtpServer, "textBoxSmtpServer");
            this.textBoxSmtpServer.Name = "textBoxSmtpServer";
            // 
            // label32
            // 
            resources.ApplyResources(this.label32, "label32");
            this.label32.Name = "label32";
            // 
            // label33
            // 
            resources.ApplyResources(this.label33, "label33");
            this.label33.Name = "label33";
            // 
            // label34
            // 
            resources.ApplyResources(this.label34, "label34");
            this.label34.Name = "label34";
            // 
            // label35
            // 
            resources.ApplyResources(this.label35, "label35");
            this.label35.Name = "label35";
            // 
            // label36
            // 
            resources.ApplyResources(this.label36, "label36");
            this.label36.Name = "label36";
            // 
            // tabPagePrinteri
            // 
            this.tabPagePrinteri.Controls.Add(this.groupBoxDefaultA4);
            this.tabPagePrinteri.Controls.Add(this.userControlButtonSavePisaci);
            this.tabPagePrinteri.Controls.Add(this.groupBoxBixolonFontovi);
            this.tabPagePrinteri.Controls.Add(this.comboBoxCommandPrinter);
            this.tabPagePrinteri.Controls.Add(this.label46);
            this.tabPagePrinteri.Controls.Add(this.label44);
            this.tabPagePrinteri.Controls.Add(this.comboBoxVelicinaFonta);
            this.tabPagePrinteri.Controls.Add(this.groupBoxEmulacija);
            this.tabPagePrinteri.Controls.Add(this.groupBoxBrojRedakaKodIspisStavki);
            this.tabPagePrinteri.Controls.Add(this.groupBox4);
            this.tabPagePrinteri.Controls.Add(this.comboBoxPOSPrinter);
            this.tabPagePrinteri.Controls.Add(this.label37);
            resources.ApplyResources(this.tabPagePrinteri, "tabPagePrinteri");
            this.tabPagePrinteri.Name = "tabPagePrinteri";
            this.tabPagePrinteri.UseVisualStyleBackColor = true;
            // 
            // groupBoxDefaultA4
            // 
            this.groupBoxDefaultA4.Controls.Add(this.radioButtonDefaultIspisNaA4Ne);
            this.groupBoxDefaultA4.Controls.Add(this.radioButtonDefaultIspisNaA4Da);
            resources.ApplyResources(this.groupBoxDefaultA4, "groupBoxDefaultA4");
            this.groupBoxDefaultA4.Name = "groupBoxDefaultA4";
            this.groupBoxDefaultA4.TabStop = false;
            // 
            // radioButtonDefaultIspisNaA4Ne
            // 
            resources.ApplyResources(this.radioButtonDefaultIspisNaA4Ne, "radioButtonDefaultIspisNaA4Ne");
            this.radioButtonDefaultIspisNaA4Ne.Name = "radioButtonDefaultIspisNaA4Ne";
            this.radioButtonDefaultIspisNaA4Ne.TabStop = true;
            this.radioButtonDefaultIspisNaA4Ne.UseVisualStyleBackColor = true;
            // 
            // radioButtonDefaultIspisNaA4Da
            // 
            resources.ApplyResources(this.radioButtonDefaultIspisNaA4Da, "radioButtonDefaultIspisNaA4Da");
            this.radioButtonDefaultIspisNaA4Da.Name = "radioButtonDefaultIspisNaA4Da";
            this.radioButtonDefaultIspisNaA4Da.TabStop = true;
            this.radioButtonDefaultIspisNaA4Da.UseVisualStyleBackColor = true;
            // 
            // userControlButtonSavePisaci
            // 
            resources.ApplyResources(this.userControlButtonSavePisaci, "userControlButtonSavePisaci");
            this.userControlButtonSavePisaci.Name = "userControlButtonSavePisaci";
            // 
            // groupBoxBixolonFontovi
            // 
            this.groupBoxBixolonFontovi.Controls.Add(this.label48);
            this.groupBoxBixolonFontovi.Controls.Add(this.textBoxBixolonMaliFont);
            this.groupBoxBixolonFontovi.Controls.Add(this.label47);
            this.groupBoxBixolonFontovi.Controls.Add(this.textBoxBixolonVelikiFont);
            resources.ApplyResources(this.groupBoxBixolonFontovi, "groupBoxBixolonFontovi");
            this.groupBoxBixolonFontovi.Name = "groupBoxBixolonFontovi";
            this.groupBoxBixolonFontovi.TabStop = false;
            // 
            // label48
            // 
            resources.ApplyResources(this.label48, "label48");
            this.label48.Name = "label48";
            // 
            // textBoxBixolonMaliFont
            // 
            resources.ApplyResources(this.textBoxBixolonMaliFont, "textBoxBixolonMaliFont");
            this.textBoxBixolonMaliFont.Name = "textBoxBixolonMaliFont";
            // 
            // label47
            // 
            resources.ApplyResources(this.label47, "label47");
            this.label47.Name = "label47";
            // 
            // textBoxBixolonVelikiFont
            // 
            resources.ApplyResources(this.textBoxBixolonVelikiFont, "textBoxBixolonVelikiFont");
            this.textBoxBixolonVelikiFont.Name = "textBoxBixolonVelikiFont";
            // 
            // comboBoxCommandPrinter
            // 
            this.comboBoxCommandPrinter.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxCommandPrinter, "comboBoxCommandPrinter");
            this.comboBoxCommandPrinter.Name = "comboBoxCommandPrinter";
            // 
            // label46
            // 
            resources.ApplyResources(this.label46, "label46");
            this.label46.Name = "label46";
            // 
            // label44
            // 
            resources.ApplyResources(this.label44, "label44");
            this.label44.Name = "label44";
            // 
            // comboBoxVelicinaFonta
            // 
            this.comboBoxVelicinaFonta.FormattingEnabled = true;
            this.comboBoxVelicinaFonta.Items.AddRange(new object[] {
            resources.GetString("comboBoxVelicinaFonta.Items"),
            resources.GetString("comboBoxVelicinaFonta.Items1")});
            resources.ApplyResources(this.comboBoxVelicinaFonta, "comboBoxVelicinaFonta");
            this.comboBoxVelicinaFonta.Name = "comboBoxVelicinaFonta";
            // 
            // groupBoxEmulacija
            // 
            this.groupBoxEmulacija.Controls.Add(this.radioButtonEmulacijaGeneric);
            this.groupBoxEmulacija.Controls.Add(this.radioButtonEmulacijaBixolon);
            this.groupBoxEmulacija.Controls.Add(this.radioButtonEmulacijaGraficka);
            resources.ApplyResources(this.groupBoxEmulacija, "groupBoxEmulacija");
            this.groupBoxEmulacija.Name = "groupBoxEmulacija";
            this.groupBoxEmulacija.TabStop = false;
            // 
            // radioButtonEmulacijaGeneric
            // 
            resources.ApplyResources(this.radioButtonEmulacijaGeneric, "radioButtonEmulacijaGeneric");
            this.radioButtonEmulacijaGeneric.Name = "radioButtonEmulacijaGeneric";
            this.radioButtonEmulacijaGeneric.TabStop = true;
            this.radioButtonEmulacijaGeneric.UseVisualStyleBackColor = true;
            // 
            // radioButtonEmulacijaBixolon
            // 
            resources.ApplyResources(this.radioButtonEmulacijaBixolon, "radioButtonEmulacijaBixolon");
            this.radioButtonEmulacijaBixolon.Name = "radioButtonEmulacijaBixolon";
            this.radioButtonEmulacijaBixolon.TabStop = true;
            this.radioButtonEmulacijaBixolon.UseVisualStyleBackColor = true;
            this.radioButtonEmulacijaBixolon.CheckedChanged += new System.EventHandler(this.radioButtonEmulacijaBixolon_CheckedChanged);
            // 
            // radioButtonEmulacijaGraficka
            // 
            resources.ApplyResources(this.radioButtonEmulacijaGraficka, "radioButtonEmulacijaGraficka");
            this.radioButtonEmulacijaGraficka.Name = "radioButtonEmulacijaGraficka";
            this.radioButtonEmulacijaGraficka.TabStop = true;
            this.radioButtonEmulacijaGraficka.UseVisualStyleBackColor = true;
            // 
            // groupBoxBrojRedakaKodIspisStavki
            // 
            this.groupBoxBrojRedakaKodIspisStavki.Controls.Add(this.radioButtonBrojRedakaKodIspisaStavkiN);
            this.groupBoxBrojRedakaKodIspisStavki.Controls.Add(this.radioButtonBrojRedakaKodIspisaStavki2);
            this.groupBoxBrojRedakaKodIspisStavki.Controls.Add(this.radioButtonBrojRedakaKodIspisaStavki1);
            resources.ApplyResources(this.groupBoxBrojRedakaKodIspisStavki, "groupBoxBrojRedakaKodIspisStavki");
            this.groupBoxBrojRedakaKodIspisStavki.Name = "groupBoxBrojRedakaKodIspisStavki";
            this.groupBoxBrojRedakaKodIspisStavki.TabStop = false;
            // 
            // radioButtonBrojRedakaKodIspisaStavkiN
            // 
            resources.ApplyResources(this.radioButtonBrojRedakaKodIspisaStavkiN, "radioButtonBrojRedakaKodIspisaStavkiN");
            this.radioButtonBrojRedakaKodIspisaStavkiN.Name = "radioButtonBrojRedakaKodIspisaStavkiN";
            this.radioButtonBrojRedakaKodIspisaStavkiN.TabStop = true;
            this.radioButtonBrojRedakaKodIspisaStavkiN.UseVisualStyleBackColor = true;
            // 
            // radioButtonBrojRedakaKodIspisaStavki2
            // 
            resources.ApplyResources(this.radioButtonBrojRedakaKodIspisaStavki2, "radioButtonBrojRedakaKodIspisaStavki2");
            this.radioButtonBrojRedakaKodIspisaStavki2.Name = "radioButtonBrojRedakaKodIspisaStavki2";
            this.radioButtonBrojRedakaKodIspisaStavki2.TabStop = true;
            this.radioButtonBrojRedakaKodIspisaStavki2.UseVisualStyleBackColor = true;
            // 
            // radioButtonBrojRedakaKodIspisaStavki1
            // 
            resources.ApplyResources(this.radioButtonBrojRedakaKodIspisaStavki1, "radioButtonBrojRedakaKodIspisaStavki1");
            this.radioButtonBrojRedakaKodIspisaStavki1.Name = "radioButtonBrojRedakaKodIspisaStavki1";
            this.radioButtonBrojRedakaKodIspisaStavki1.TabStop = true;
            this.radioButtonBrojRedakaKodIspisaStavki1.UseVisualStyleBackColor = true;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.textBoxIspisNarudzbiNazivStolaKojiSeNeIspisujeNaRacunu);
            this.groupBox4.Controls.Add(this.label45);
            this.groupBox4.Controls.Add(this.groupBoxIspisNazivaStolaNaRacunu);
            this.groupBox4.Controls.Add(this.groupBoxIspisZaglavljaFirmeInaNarudzbama);
            this.groupBox4.Controls.Add(this.groupBoxIspisNarudbzeSaSvakimRacunom);
            this.groupBox4.Controls.Add(this.groupBoxIspisPosebnoSvakeStavke);
            this.groupBox4.Controls.Add(this.groupBoxIspisNarudzbiVelikimSlovima);
            this.groupBox4.Controls.Add(this.groupBoxIspisNarudzbiKuhinja);
            this.groupBox4.Controls.Add(this.groupBoxIspisNarudbziSank);
            this.groupBox4.Controls.Add(this.groupBoxAutomatskiIspisNarudzbi);
            this.groupBox4.Controls.Add(this.label38);
            this.groupBox4.Controls.Add(this.textBoxOznakaZaglavlja4);
            this.groupBox4.Controls.Add(this.label39);
            this.groupBox4.Controls.Add(this.textBoxOznakaZaglavlja3);
            this.groupBox4.Controls.Add(this.label40);
            this.groupBox4.Controls.Add(this.textBoxOznakaZaglavlja2);
            this.groupBox4.Controls.Add(this.label41);
            this.groupBox4.Controls.Add(this.textBoxOznakaZaglavlja1);
            this.groupBox4.Controls.Add(this.comboBoxPOSPrinterNarudzbe1);
            this.groupBox4.Controls.Add(this.comboBoxOznakaPorezneGrupe4);
            this.groupBox4.Controls.Add(this.comboBoxPOSPrinterNarudzbe2);
            this.groupBox4.Controls.Add(this.comboBoxOznakaPorezneGrupe3);
            this.groupBox4.Controls.Add(this.comboBoxPOSPrinterNarudzbe3);
            this.groupBox4.Controls.Add(this.comboBoxOznakaPorezneGrupe2);
            this.groupBox4.Controls.Add(this.comboBoxPOSPrinterNarudzbe4);
            this.groupBox4.Controls.Add(this.comboBoxOznakaPorezneGrupe1);
            this.groupBox4.Controls.Add(this.label42);
            this.groupBox4.Controls.Add(this.label43);
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // textBoxIspisNarudzbiNazivStolaKojiSeNeIspisujeNaRacunu
            // 
            resources.ApplyResources(this.textBoxIspisNarudzbiNazivStolaKojiSeNeIspisujeNaRacunu, "textBoxIspisNarudzbiNazivStolaKojiSeNeIspisujeNaRacunu");
            this.textBoxIspisNarudzbiNazivStolaKojiSeNeIspisujeNaRacunu.Name = "textBoxIspisNarudzbiNazivStolaKojiSeNeIspisujeNaRacunu";
            // 
            // label45
            // 
            resources.ApplyResources(this.label45, "label45");
            this.label45.Name = "label45";
            // 
            // groupBoxIspisNazivaStolaNaRacunu
            // 
            this.groupBoxIspisNazivaStolaNaRacunu.Controls.Add(this.radioButtonIspisNazivaStolaNaRacunuNE);
            this.groupBoxIspisNazivaStolaNaRacunu.Controls.Add(this.radioButtonIspisNazivaStolaNaRacunuDA);
            resources.ApplyResources(this.groupBoxIspisNazivaStolaNaRacunu, "groupBoxIspisNazivaStolaNaRacunu");
            this.groupBoxIspisNazivaStolaNaRacunu.Name = "groupBoxIspisNazivaStolaNaRacunu";
            this.groupBoxIspisNazivaStolaNaRacunu.TabStop = false;
            // 
            // radioButtonIspisNazivaStolaNaRacunuNE
            // 
            resources.ApplyResources(this.radioButtonIspisNazivaStolaNaRacunuNE, "radioButtonIspisNazivaStolaNaRacunuNE");
            this.radioButtonIspisNazivaStolaNaRacunuNE.Name = "radioButtonIspisNazivaStolaNaRacunuNE";
            this.radioButtonIspisNazivaStolaNaRacunuNE.TabStop = true;
            this.radioButtonIspisNazivaStolaNaRacunuNE.UseVisualStyleBackColor = true;
            // 
            // radioButtonIspisNazivaStolaNaRacunuDA
            // 
            resources.ApplyResources(this.radioButtonIspisNazivaStolaNaRacunuDA, "radioButtonIspisNazivaStolaNaRacunuDA");
            this.radioButtonIspisNazivaStolaNaRacunuDA.Name = "radioButtonIspisNazivaStolaNaRacunuDA";
            this.radioButtonIspisNazivaStolaNaRacunuDA.TabStop = true;
            this.radioButtonIspisNazivaStolaNaRacunuDA.UseVisualStyleBackColor = true;
            // 
            // groupBoxIspisZaglavljaFirmeInaNarudzbama
            // 
            this.groupBoxIspisZaglavljaFirmeInaNarudzbama.Controls.Add(this.radioButtonIspisZaglavljaFirmeInaNarudzbamaNE);
            this.groupBoxIspisZaglavljaFirmeInaNarudzbama.Controls.Add(this.radioButtonIspisZaglavljaFirmeInaNarudzbamaDA);
            resources.ApplyResources(this.groupBoxIspisZaglavljaFirmeInaNarudzbama, "groupBoxIspisZaglavljaFirmeInaNarudzbama");
            this.groupBoxIspisZaglavljaFirmeInaNarudzbama.Name = "groupBoxIspisZaglavljaFirmeInaNarudzbama";
            this.groupBoxIspisZaglavljaFirmeInaNarudzbama.TabStop = false;
            // 
            // radioButtonIspisZaglavljaFirmeInaNarudzbamaNE
            // 
            resources.ApplyResources(this.radioButtonIspisZaglavljaFirmeInaNarudzbamaNE, "radioButtonIspisZaglavljaFirmeInaNarudzbamaNE");
            this.radioButtonIspisZaglavljaFirmeInaNarudzbamaNE.Name = "radioButtonIspisZaglavljaFirmeInaNarudzbamaNE";
            this.radioButtonIspisZaglavljaFirmeInaNarudzbamaNE.TabStop = true;
            this.radioButtonIspisZaglavljaFirmeInaNarudzbamaNE.UseVisualStyleBackColor = true;
            // 
            // radioButtonIspisZaglavljaFirmeInaNarudzbamaDA
            // 
            resources.ApplyResources(this.radioButtonIspisZaglavljaFirmeInaNarudzbamaDA, "radioButtonIspisZaglavljaFirmeInaNarudzbamaDA");
            this.radioButtonIspisZaglavljaFirmeInaNarudzbamaDA.Name = "radioButtonIspisZaglavljaFirmeInaNarudzbamaDA";
            this.radioButtonIspisZaglavljaFirmeInaNarudzbamaDA.TabStop = true;
            this.radioButtonIspisZaglavljaFirmeInaNarudzbamaDA.UseVisualStyleBackColor = true;
            // 
            // groupBoxIspisNarudbzeSaSvakimRacunom
            // 
            this.groupBoxIspisNarudbzeSaSvakimRacunom.Controls.Add(this.radioButtonIspisNarudbzeSaSvakimRacunomNE);
            this.groupBoxIspisNarudbzeSaSvakimRacunom.Controls.Add(this.radioButtonIspisNarudbzeSaSvakimRacunomDA);
            resources.ApplyResources(this.groupBoxIspisNarudbzeSaSvakimRacunom, "groupBoxIspisNarudbzeSaSvakimRacunom");
            this.groupBoxIspisNarudbzeSaSvakimRacunom.Name = "groupBoxIspisNarudbzeSaSvakimRacunom";
            this.groupBoxIspisNarudbzeSaSvakimRacunom.TabStop = false;
            // 
            // radioButtonIspisNarudbzeSaSvakimRacunomNE
            // 
            resources.ApplyResources(this.radioButtonIspisNarudbzeSaSvakimRacunomNE, "radioButtonIspisNarudbzeSaSvakimRacunomNE");
            this.radioButtonIspisNarudbzeSaSvakimRacunomNE.Name = "radioButtonIspisNarudbzeSaSvakimRacunomNE";
            this.radioButtonIspisNarudbzeSaSvakimRacunomNE.TabStop = true;
            this.radioButtonIspisNarudbzeSaSvakimRacunomNE.UseVisualStyleBackColor = true;
            // 
            // radioButtonIspisNarudbzeSaSvakimRacunomDA
            // 
            resources.ApplyResources(this.radioButtonIspisNarudbzeSaSvakimRacunomDA, "radioButtonIspisNarudbzeSaSvakimRacunomDA");
            this.radioButtonIspisNarudbzeSaSvakimRacunomDA.Name = "radioButtonIspisNarudbzeSaSvakimRacunomDA";
            this.radioButtonIspisNarudbzeSaSvakimRacunomDA.TabStop = true;
            this.radioButtonIspisNarudbzeSaSvakimRacunomDA.UseVisualStyleBackColor = true;
            // 
            // groupBoxIspisPosebnoSvakeStavke
            // 
            this.groupBoxIspisPosebnoSvakeStavke.Controls.Add(this.radioButtonIspisNarudbziPosebnoSvakeStavkeNE);
            this.groupBoxIspisPosebnoSvakeStavke.Controls.Add(this.radioButtonIspisNarudbziPosebnoSvakeStavkeDA);
            resources.ApplyResources(this.groupBoxIspisPosebnoSvakeStavke, "groupBoxIspisPosebnoSvakeStavke");
            this.groupBoxIspisPosebnoSvakeStavke.Name = "groupBoxIspisPosebnoSvakeStavke";
            this.groupBoxIspisPosebnoSvakeStavke.TabStop = false;
            // 
            // radioButtonIspisNarudbziPosebnoSvakeStavkeNE
            // 
            resources.ApplyResources(this.radioButtonIspisNarudbziPosebnoSvakeStavkeNE, "radioButtonIspisNarudbziPosebnoSvakeStavkeNE");
            this.radioButtonIspisNarudbziPosebnoSvakeStavkeNE.Name = "radioButtonIspisNarudbziPosebnoSvakeStavkeNE";
            this.radioButtonIspisNarudbziPosebnoSvakeStavkeNE.TabStop = true;
            this.radioButtonIspisNarudbziPosebnoSvakeStavkeNE.UseVisualStyleBackColor = true;
            // 
            // radioButtonIspisNarudbziPosebnoSvakeStavkeDA
            // 
            resources.ApplyResources(this.radioButtonIspisNarudbziPosebnoSvakeStavkeDA, "radioButtonIspisNarudbziPosebnoSvakeStavkeDA");
            this.radioButtonIspisNarudbziPosebnoSvakeStavkeDA.Name = "radioButtonIspisNarudbziPosebnoSvakeStavkeDA";
            this.radioButtonIspisNarudbziPosebnoSvakeStavkeDA.TabStop = true;
            this.radioButtonIspisNarudbziPosebnoSvakeStavkeDA.UseVisualStyleBackColor = true;
            // 
            // groupBoxIspisNarudzbiVelikimSlovima
            // 
            this.groupBoxIspisNarudzbiVelikimSlovima.Controls.Add(this.radioButtonIspisNarudzbiVelikaSlovaNe);
            this.groupBoxIspisNarudzbiVelikimSlovima.Controls.Add(this.radioButtonIspisNarudzbiVelikaSlovaDA);
            resources.ApplyResources(this.groupBoxIspisNarudzbiVelikimSlovima, "groupBoxIspisNarudzbiVelikimSlovima");
            this.groupBoxIspisNarudzbiVelikimSlovima.Name = "groupBoxIspisNarudzbiVelikimSlovima";
            this.groupBoxIspisNarudzbiVelikimSlovima.TabStop = false;
            // 
            // radioButtonIspisNarudzbiVelikaSlovaNe
            // 
            resources.ApplyResources(this.radioButtonIspisNarudzbiVelikaSlovaNe, "radioButtonIspisNarudzbiVelikaSlovaNe");
            this.radioButtonIspisNarudzbiVelikaSlovaNe.Name = "radioButtonIspisNarudzbiVelikaSlovaNe";
            this.radioButtonIspisNarudzbiVelikaSlovaNe.TabStop = true;
            this.radioButtonIspisNarudzbiVelikaSlovaNe.UseVisualStyleBackColor = true;
            // 
            // radioButtonIspisNarudzbiVelikaSlovaDA
            // 
            resources.ApplyResources(this.radioButtonIspisNarudzbiVelikaSlovaDA, "radioButtonIspisNarudzbiVelikaSlovaDA");
            this.radioButtonIspisNarudzbiVelikaSlovaDA.Name = "radioButtonIspisNarudzbiVelikaSlovaDA";
            this.radioButtonIspisNarudzbiVelikaSlovaDA.TabStop = true;
            this.radioButtonIspisNarudzbiVelikaSlovaDA.UseVisualStyleBackColor = true;
            // 
            // groupBoxIspisNarudzbiKuhinja
            // 
            this.groupBoxIspisNarudzbiKuhinja.Controls.Add(this.radioButtonIspisNarudbziKuhinjaNE);
            this.groupBoxIspisNarudzbiKuhinja.Controls.Add(this.radioButtonIspisNarudbziKuhinjaDA);
            resources.ApplyResources(this.groupBoxIspisNarudzbiKuhinja, "groupBoxIspisNarudzbiKuhinja");
            this.groupBoxIspisNarudzbiKuhinja.Name = "groupBoxIspisNarudzbiKuhinja";
            this.groupBoxIspisNarudzbiKuhinja.TabStop = false;
            // 
            // radioButtonIspisNarudbziKuhinjaNE
            // 
            resources.ApplyResources(this.radioButtonIspisNarudbziKuhinjaNE, "radioButtonIspisNarudbziKuhinjaNE");
            this.radioButtonIspisNarudbziKuhinjaNE.Name = "radioButtonIspisNarudbziKuhinjaNE";
            this.radioButtonIspisNarudbziKuhinjaNE.TabStop = true;
            this.radioButtonIspisNarudbziKuhinjaNE.UseVisualStyleBackColor = true;
            // 
            // radioButtonIspisNarudbziKuhinjaDA
            // 
            resources.ApplyResources(this.radioButtonIspisNarudbziKuhinjaDA, "radioButtonIspisNarudbziKuhinjaDA");
            this.radioButtonIspisNarudbziKuhinjaDA.Name = "radioButtonIspisNarudbziKuhinjaDA";
            this.radioButtonIspisNarudbziKuhinjaDA.TabStop = true;
            this.radioButtonIspisNarudbziKuhinjaDA.UseVisualStyleBackColor = true;
            // 
            // groupBoxIspisNarudbziSank
            // 
            this.groupBoxIspisNarudbziSank.Controls.Add(this.radioButtonIspisNarudbziSankNE);
            this.groupBoxIspisNarudbziSank.Controls.Add(this.radioButtonIspisNarudbziSankDA);
            resources.ApplyResources(this.groupBoxIspisNarudbziSank, "groupBoxIspisNarudbziSank");
            this.groupBoxIspisNarudbziSank.Name = "groupBoxIspisNarudbziSank";
            this.groupBoxIspisNarudbziSank.TabStop = false;
            // 
            // radioButtonIspisNarudbziSankNE
            // 
            resources.ApplyResources(this.radioButtonIspisNarudbziSankNE, "radioButtonIspisNarudbziSankNE");
            this.radioButtonIspisNarudbziSankNE.Name = "radioButtonIspisNarudbziSankNE";
            this.radioButtonIspisNarudbziSankNE.TabStop = true;
            this.radioButtonIspisNarudbziSankNE.UseVisualStyleBackColor = true;
            // 
            // radioButtonIspisNarudbziSankDA
            // 
            resources.ApplyResources(this.radioButtonIspisNarudbziSankDA, "radioButtonIspisNarudbziSankDA");
            this.radioButtonIspisNarudbziSankDA.Name = "radioButtonIspisNarudbziSankDA";
            this.radioButtonIspisNarudbziSankDA.TabStop = true;
            this.radioButtonIspisNarudbziSankDA.UseVisualStyleBackColor = true;
            // 
            // groupBoxAutomatskiIspisNarudzbi
            // 
            this.groupBoxAutomatskiIspisNarudzbi.Controls.Add(this.radioButtonAutomatskiIspisNarudzbiNE);
            this.groupBoxAutomatskiIspisNarudzbi.Controls.Add(this.radioButtonAutomatskiIspisNarudzbiDA);
            resources.ApplyResources(this.groupBoxAutomatskiIspisNarudzbi, "groupBoxAutomatskiIspisNarudzbi");
            this.groupBoxAutomatskiIspisNarudzbi.Name = "groupBoxAutomatskiIspisNarudzbi";
            this.groupBoxAutomatskiIspisNarudzbi.TabStop = false;
            // 
            // radioButtonAutomatskiIspisNarudzbiNE
            // 
            resources.ApplyResources(this.radioButtonAutomatskiIspisNarudzbiNE, "radioButtonAutomatskiIspisNarudzbiNE");
            this.radioButtonAutomatskiIspisNarudzbiNE.Name = "radioButtonAutomatskiIspisNarudzbiNE";
            this.radioButtonAutomatskiIspisNarudzbiNE.TabStop = true;
            this.radioButtonAutomatskiIspisNarudzbiNE.UseVisualStyleBackColor = true;
            // 
            // radioButtonAutomatskiIspisNarudzbiDA
            // 
            resources.ApplyResources(this.radioButtonAutomatskiIspisNarudzbiDA, "radioButtonAutomatskiIspisNarudzbiDA");
            this.radioButtonAutomatskiIspisNarudzbiDA.Name = "radioButtonAutomatskiIspisNarudzbiDA";
            this.radioButtonAutomatskiIspisNarudzbiDA.TabStop = true;
            this.radioButtonAutomatskiIspisNarudzbiDA.UseVisualStyleBackColor = true;
            // 
            // label38
            // 
            resources.ApplyResources(this.label38, "label38");
            this.label38.Name = "label38";
            // 
            // textBoxOznakaZaglavlja4
            // 
            resources.ApplyResources(this.textBoxOznakaZaglavlja4, "textBoxOznakaZaglavlja4");
            this.textBoxOznakaZaglavlja4.Name = "textBoxOznakaZaglavlja4";
            // 
            // label39
            // 
            resources.ApplyResources(this.label39, "label39");
            this.label39.Name = "label39";
            // 
            // textBoxOznakaZaglavlja3
            // 
            resources.ApplyResources(this.textBoxOznakaZaglavlja3, "textBoxOznakaZaglavlja3");
            this.textBoxOznakaZaglavlja3.Name = "textBoxOznakaZaglavlja3";
            // 
            // label40
            // 
            resources.ApplyResources(this.label40, "label40");
            this.label40.Name = "label40";
            // 
            // textBoxOznakaZaglavlja2
            // 
            resources.ApplyResources(this.textBoxOznakaZaglavlja2, "textBoxOznakaZaglavlja2");
            this.textBoxOznakaZaglavlja2.Name = "textBoxOznakaZaglavlja2";
            // 
            // label41
            // 
            resources.ApplyResources(this.label41, "label41");
            this.label41.Name = "label41";
            // 
            // textBoxOznakaZaglavlja1
            // 
            resources.ApplyResources(this.textBoxOznakaZaglavlja1, "textBoxOznakaZaglavlja1");
            this.textBoxOznakaZaglavlja1.Name = "textBoxOznakaZaglavlja1";
            // 
            // comboBoxPOSPrinterNarudzbe1
            // 
            this.comboBoxPOSPrinterNarudzbe1.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxPOSPrinterNarudzbe1, "comboBoxPOSPrinterNarudzbe1");
            this.comboBoxPOSPrinterNarudzbe1.Name = "comboBoxPOSPrinterNarudzbe1";
            // 
            // comboBoxOznakaPorezneGrupe4
            // 
            this.comboBoxOznakaPorezneGrupe4.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxOznakaPorezneGrupe4, "comboBoxOznakaPorezneGrupe4");
            this.comboBoxOznakaPorezneGrupe4.Name = "comboBoxOznakaPorezneGrupe4";
            // 
            // comboBoxPOSPrinterNarudzbe2
            // 
            this.comboBoxPOSPrinterNarudzbe2.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxPOSPrinterNarudzbe2, "comboBoxPOSPrinterNarudzbe2");
            this.comboBoxPOSPrinterNarudzbe2.Name = "comboBoxPOSPrinterNarudzbe2";
            // 
            // comboBoxOznakaPorezneGrupe3
            // 
            this.comboBoxOznakaPorezneGrupe3.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxOznakaPorezneGrupe3, "comboBoxOznakaPorezneGrupe3");
            this.comboBoxOznakaPorezneGrupe3.Name = "comboBoxOznakaPorezneGrupe3";
            // 
            // comboBoxPOSPrinterNarudzbe3
            // 
            this.comboBoxPOSPrinterNarudzbe3.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxPOSPrinterNarudzbe3, "comboBoxPOSPrinterNarudzbe3");
            this.comboBoxPOSPrinterNarudzbe3.Name = "comboBoxPOSPrinterNarudzbe3";
            // 
            // comboBoxOznakaPorezneGrupe2
            // 
            this.comboBoxOznakaPorezneGrupe2.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxOznakaPorezneGrupe2, "comboBoxOznakaPorezneGrupe2");
            this.comboBoxOznakaPorezneGrupe2.Name = "comboBoxOznakaPorezneGrupe2";
            // 
            // comboBoxPOSPrinterNarudzbe4
            // 
            this.comboBoxPOSPrinterNarudzbe4.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxPOSPrinterNarudzbe4, "comboBoxPOSPrinterNarudzbe4");
            this.comboBoxPOSPrinterNarudzbe4.Name = "comboBoxPOSPrinterNarudzbe4";
            // 
            // comboBoxOznakaPorezneGrupe1
            // 
            resources.ApplyResources(this.comboBoxOznakaPorezneGrupe1, "comboBoxOznakaPorezneGrupe1");
            this.comboBoxOznakaPorezneGrupe1.FormattingEnabled = true;
            this.comboBoxOznakaPorezneGrupe1.Name = "comboBoxOznakaPorezneGrupe1";
            // 
            // label42
            // 
            resources.ApplyResources(this.label42, "label42");
            this.label42.Name = "label42";
            // 
            // label43
            // 
            resources.ApplyResources(this.label43, "label43");
            this.label43.Name = "label43";
            // 
            // comboBoxPOSPrinter
            // 
            this.comboBoxPOSPrinter.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxPOSPrinter, "comboBoxPOSPrinter");
            this.comboBoxPOSPrinter.Name = "comboBoxPOSPrinter";
            // 
            // label37
            // 
            resources.ApplyResources(this.label37, "label37");
            this.label37.Name = "label37";
            // 
            // tabPagePostavkeA4Ispisa
            // 
            this.tabPagePostavkeA4Ispisa.Controls.Add(this.userControlButtonSaveA4Postavke);
            this.tabPagePostavkeA4Ispisa.Controls.Add(this.textBoxHUB3offsetBottom_mm);
            this.tabPagePostavkeA4Ispisa.Controls.Add(this.label23);
            this.tabPagePostavkeA4Ispisa.Controls.Add(this.label24);
            this.tabPagePostavkeA4Ispisa.Controls.Add(this.textBoxHUB3offsetLeft_mm);
            resources.ApplyResources(this.tabPagePostavkeA4Ispisa, "tabPagePostavkeA4Ispisa");
            this.tabPagePostavkeA4Ispisa.Name = "tabPagePostavkeA4Ispisa";
            this.tabPagePostavkeA4Ispisa.UseVisualStyleBackColor = true;
            // 
            // userControlButtonSaveA4Postavke
            // 
            resources.ApplyResources(this.userControlButtonSaveA4Postavke, "userControlButtonSaveA4Postavke");
            this.userControlButtonSaveA4Postavke.Name = "userControlButtonSaveA4Postavke";
            // 
            // textBoxHUB3offsetBottom_mm
            // 
            resources.ApplyResources(this.textBoxHUB3offsetBottom_mm, "textBoxHUB3offsetBottom_mm");
            this.textBoxHUB3offsetBottom_mm.Name = "textBoxHUB3offsetBottom_mm";
            // 
            // label23
            // 
            resources.ApplyResources(this.label23, "label23");
            this.label23.Name = "label23";
            // 
            // label24
            // 
            resources.ApplyResources(this.label24, "label24");
            this.label24.Name = "label24";
            // 
            // textBoxHUB3offsetLeft_mm
            // 
            resources.ApplyResources(this.textBoxHUB3offsetLeft_mm, "textBoxHUB3offsetLeft_mm");
            this.textBoxHUB3offsetLeft_mm.Name = "textBoxHUB3offsetLeft_mm";
            // 
            // tabPage_eRacun
            // 
            this.tabPage_eRacun.Controls.Add(this.groupBoxIzabraniPosrednik);
            this.tabPage_eRacun.Controls.Add(this.tabControlPosrednici);
            this.tabPage_eRacun.Controls.Add(this.userControlButtonSave_eRacun);
            resources.ApplyResources(this.tabPage_eRacun, "tabPage_eRacun");
            this.tabPage_eRacun.Name = "tabPage_eRacun";
            this.tabPage_eRacun.UseVisualStyleBackColor = true;
            // 
            // groupBoxIzabraniPosrednik
            // 
            resources.ApplyResources(this.groupBoxIzabraniPosrednik, "groupBoxIzabraniPosrednik");
            this.groupBoxIzabraniPosrednik.Controls.Add(this.rbFina);
            this.groupBoxIzabraniPosrednik.Controls.Add(this.rbMer);
            this.groupBoxIzabraniPosrednik.Controls.Add(this.rbEposlovanje);
            this.groupBoxIzabraniPosrednik.Name = "groupBoxIzabraniPosrednik";
            this.groupBoxIzabraniPosrednik.TabStop = false;
            // 
            // rbFina
            // 
            resources.ApplyResources(this.rbFina, "rbFina");
            this.rbFina.Name = "rbFina";
            this.rbFina.TabStop = true;
            this.rbFina.UseVisualStyleBackColor = true;
            this.rbFina.CheckedChanged += new System.EventHandler(this.rbPosrednikIzabrani_CheckedChanged);
            // 
            // rbMer
            // 
            resources.ApplyResources(this.rbMer, "rbMer");
            this.rbMer.Name = "rbMer";
            this.rbMer.TabStop = true;
            this.rbMer.UseVisualStyleBackColor = true;
            this.rbMer.CheckedChanged += new System.EventHandler(this.rbPosrednikIzabrani_CheckedChanged);
            // 
            // rbEposlovanje
            // 
            resources.ApplyResources(this.rbEposlovanje, "rbEposlovanje");
            this.rbEposlovanje.Name = "rbEposlovanje";
            this.rbEposlovanje.TabStop = true;
            this.rbEposlovanje.UseVisualStyleBackColor = true;
            this.rbEposlovanje.CheckedChanged += new System.EventHandler(this.rbPosrednikIzabrani_CheckedChanged);
            // 
            // tabControlPosrednici
            // 
            resources.ApplyResources(this.tabControlPosrednici, "tabControlPosrednici");
            this.tabControlPosrednici.Controls.Add(this.tabPageEposlovanje);
            this.tabControlPosrednici.Controls.Add(this.tabPageFina);
            this.tabControlPosrednici.Controls.Add(this.tabPageMer);
            this.tabControlPosrednici.Name = "tabControlPosrednici";
            this.tabControlPosrednici.SelectedIndex = 0;
            // 
            // tabPageEposlovanje
            // 
            this.tabPageEposlovanje.Controls.Add(this.groupBox1);
            this.tabPageEposlovanje.Controls.Add(this.groupBox6);
            resources.ApplyResources(this.tabPageEposlovanje, "tabPageEposlovanje");
            this.tabPageEposlovanje.Name = "tabPageEposlovanje";
            this.tabPageEposlovanje.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.buttonEposlovanjeProvjeraAutomatskeFiskalizacije);
            this.groupBox1.Controls.Add(this.buttonEposlovanjePing);
            this.groupBox1.Controls.Add(this.label30);
            this.groupBox1.Controls.Add(this.textBoxEposlovanjePasswordDecrypted);
            this.groupBox1.Controls.Add(this.textBoxEposlovanjeApiKey);
            this.groupBox1.Controls.Add(this.label29);
            this.groupBox1.Controls.Add(this.buttonRegistrirajPutemEposlovanja);
            this.groupBox1.Controls.Add(this.label28);
            this.groupBox1.Controls.Add(this.label27);
            this.groupBox1.Controls.Add(this.textBoxEposlovanjePassword);
            this.groupBox1.Controls.Add(this.textBoxEposlovanjeUsername);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // buttonEposlovanjeProvjeraAutomatskeFiskalizacije
            // 
            resources.ApplyResources(this.buttonEposlovanjeProvjeraAutomatskeFiskalizacije, "buttonEposlovanjeProvjeraAutomatskeFiskalizacije");
            this.buttonEposlovanjeProvjeraAutomatskeFiskalizacije.Name = "buttonEposlovanjeProvjeraAutomatskeFiskalizacije";
            this.buttonEposlovanjeProvjeraAutomatskeFiskalizacije.UseVisualStyleBackColor = true;
            this.buttonEposlovanjeProvjeraAutomatskeFiskalizacije.Click += new System.EventHandler(this.buttonEposlovanjeProvjeraAutomatskeFiskalizacije_Click);
            // 
            // buttonEposlovanjePing
            // 
            resources.ApplyResources(this.buttonEposlovanjePing, "buttonEposlovanjePing");
            this.buttonEposlovanjePing.Name = "buttonEposlovanjePing";
            this.buttonEposlovanjePing.UseVisualStyleBackColor = true;
            this.buttonEposlovanjePing.Click += new System.EventHandler(this.buttonEposlovanjePing_Click);
            // 
            // label30
            // 
            resources.ApplyResources(this.label30, "label30");
            this.label30.Name = "label30";
            // 
            // textBoxEposlovanjePasswordDecrypted
            // 
            resources.ApplyResources(this.textBoxEposlovanjePasswordDecrypted, "textBoxEposlovanjePasswordDecrypted");
            this.textBoxEposlovanjePasswordDecrypted.Name = "textBoxEposlovanjePasswordDecrypted";
            this.textBoxEposlovanjePasswordDecrypted.MouseClick += new System.Windows.Forms.MouseEventHandler(this.textBoxEposlovanjePasswordDecrypted_MouseClick);
            this.textBoxEposlovanjePasswordDecrypted.TextChanged += new System.EventHandler(this.textBoxEposlovanjePasswordDecrypted_TextChanged);
            // 
            // textBoxEposlovanjeApiKey
            // 
            resources.ApplyResources(this.textBoxEposlovanjeApiKey, "textBoxEposlovanjeApiKey");
            this.textBoxEposlovanjeApiKey.Name = "textBoxEposlovanjeApiKey";
            // 
            // label29
            // 
            resources.ApplyResources(this.label29, "label29");
            this.label29.Name = "label29";
            // 
            // buttonRegistrirajPutemEposlovanja
            // 
            resources.ApplyResources(this.buttonRegistrirajPutemEposlovanja, "buttonRegistrirajPutemEposlovanja");
            this.buttonRegistrirajPutemEposlovanja.Name = "buttonRegistrirajPutemEposlovanja";
            this.buttonRegistrirajPutemEposlovanja.UseVisualStyleBackColor = true;
            this.buttonRegistrirajPutemEposlovanja.Click += new System.EventHandler(this.buttonRegistrirajPutemEposlovanja_Click);
            // 
            // label28
            // 
            resources.ApplyResources(this.label28, "label28");
            this.label28.Name = "label28";
            // 
            // label27
            // 
            resources.ApplyResources(this.label27, "label27");
            this.label27.Name = "label27";
            // 
            // textBoxEposlovanjePassword
            // 
            resources.ApplyResources(this.textBoxEposlovanjePassword, "textBoxEposlovanjePassword");
            this.textBoxEposlovanjePassword.Name = "textBoxEposlovanjePassword";
            this.textBoxEposlovanjePassword.TextChanged += new System.EventHandler(this.textBoxEposlovanjePassword_TextChanged);
            // 
            // textBoxEposlovanjeUsername
            // 
            resources.ApplyResources(this.textBoxEposlovanjeUsername, "textBoxEposlovanjeUsername");
            this.textBoxEposlovanjeUsername.Name = "textBoxEposlovanjeUsername";
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.textBoxIbanEracun);
            this.groupBox6.Controls.Add(this.label57);
            this.groupBox6.Controls.Add(this.textBoxMobEracun);
            this.groupBox6.Controls.Add(this.label56);
            this.groupBox6.Controls.Add(this.textBoxTelEracun);
            this.groupBox6.Controls.Add(this.label55);
            this.groupBox6.Controls.Add(this.label54);
            this.groupBox6.Controls.Add(this.textBoxEmailTabEracuni);
            this.groupBox6.Controls.Add(this.label50);
            this.groupBox6.Controls.Add(this.label49);
            this.groupBox6.Controls.Add(this.textBoxKontaktIme);
            this.groupBox6.Controls.Add(this.label31);
            this.groupBox6.Controls.Add(this.textBoxKontaktPrezime);
            resources.ApplyResources(this.groupBox6, "groupBox6");
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.TabStop = false;
            // 
            // textBoxIbanEracun
            // 
            resources.ApplyResources(this.textBoxIbanEracun, "textBoxIbanEracun");
            this.textBoxIbanEracun.Name = "textBoxIbanEracun";
            // 
            // label57
            // 
            resources.ApplyResources(this.label57, "label57");
            this.label57.Name = "label57";
            // 
            // textBoxMobEracun
            // 
            resources.ApplyResources(this.textBoxMobEracun, "textBoxMobEracun");
            this.textBoxMobEracun.Name = "textBoxMobEracun";
            // 
            // label56
            // 
            resources.ApplyResources(this.label56, "label56");
            this.label56.Name = "label56";
            // 
            // textBoxTelEracun
            // 
            resources.ApplyResources(this.textBoxTelEracun, "textBoxTelEracun");
            this.textBoxTelEracun.Name = "textBoxTelEracun";
            // 
            // label55
            // 
            resources.ApplyResources(this.label55, "label55");
            this.label55.Name = "label55";
            // 
            // label54
            // 
            resources.ApplyResources(this.label54, "label54");
            this.label54.Name = "label54";
            // 
            // textBoxEmailTabEracuni
            // 
            resources.ApplyResources(this.textBoxEmailTabEracuni, "textBoxEmailTabEracuni");
            this.textBoxEmailTabEracuni.Name = "textBoxEmailTabEracuni";
            // 
            // label50
            // 
            resources.ApplyResources(this.label50, "label50");
            this.label50.Name = "label50";
            // 
            // label49
            // 
            resources.ApplyResources(this.label49, "label49");
            this.label49.Name = "label49";
            // 
            // textBoxKontaktIme
            // 
            resources.ApplyResources(this.textBoxKontaktIme, "textBoxKontaktIme");
            this.textBoxKontaktIme.Name = "textBoxKontaktIme";
            // 
            // label31
            // 
            resources.ApplyResources(this.label31, "label31");
            this.label31.Name = "label31";
            // 
            // textBoxKontaktPrezime
            // 
            resources.ApplyResources(this.textBoxKontaktPrezime, "textBoxKontaktPrezime");
            this.textBoxKontaktPrezime.Name = "textBoxKontaktPrezime";
            // 
            // tabPageFina
            // 
            this.tabPageFina.Controls.Add(this.groupBox5);
            resources.ApplyResources(this.tabPageFina, "tabPageFina");
            this.tabPageFina.Name = "tabPageFina";
            this.tabPageFina.UseVisualStyleBackColor = true;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.button_EracunPretragaUlaznihRacuna);
            this.groupBox5.Controls.Add(this.textBoxServiceCertificatePath);
            this.groupBox5.Controls.Add(this.label4);
            this.groupBox5.Controls.Add(this.buttonEracunPretragaRegistraJavnihNarucitelja);
            this.groupBox5.Controls.Add(this.label6);
            this.groupBox5.Controls.Add(this.buttonTestEchoEracun);
            this.groupBox5.Controls.Add(this.label7);
            this.groupBox5.Controls.Add(this.label25);
            this.groupBox5.Controls.Add(this.textBoxClientCertificatePath);
            this.groupBox5.Controls.Add(this.textBoxClientCertificatePasswordDecoded);
            this.groupBox5.Controls.Add(this.textBoxClientCertificatePassword);
            this.groupBox5.Controls.Add(this.buttonIzaberiDatotekuSericeCertificate);
            this.groupBox5.Controls.Add(this.labelValjanost_eRacunCertifikata);
            this.groupBox5.Controls.Add(this.buttonIzaberiDatotekuClientCertificate);
            this.groupBox5.Controls.Add(this.label16);
            resources.ApplyResources(this.groupBox5, "groupBox5");
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.TabStop = false;
            // 
            // button_EracunPretragaUlaznihRacuna
            // 
            resources.ApplyResources(this.button_EracunPretragaUlaznihRacuna, "button_EracunPretragaUlaznihRacuna");
            this.button_EracunPretragaUlaznihRacuna.Name = "button_EracunPretragaUlaznihRacuna";
            this.button_EracunPretragaUlaznihRacuna.UseVisualStyleBackColor = true;
            this.button_EracunPretragaUlaznihRacuna.Click += new System.EventHandler(this.button_EracunPretragaUlaznihRacuna_Click);
            // 
            // textBoxServiceCertificatePath
            // 
            resources.ApplyResources(this.textBoxServiceCertificatePath, "textBoxServiceCertificatePath");
            this.textBoxServiceCertificatePath.Name = "textBoxServiceCertificatePath";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // buttonEracunPretragaRegistraJavnihNarucitelja
            // 
            resources.ApplyResources(this.buttonEracunPretragaRegistraJavnihNarucitelja, "buttonEracunPretragaRegistraJavnihNarucitelja");
            this.buttonEracunPretragaRegistraJavnihNarucitelja.Name = "buttonEracunPretragaRegistraJavnihNarucitelja";
            this.buttonEracunPretragaRegistraJavnihNarucitelja.UseVisualStyleBackColor = true;
            this.buttonEracunPretragaRegistraJavnihNarucitelja.Click += new System.EventHandler(this.buttonEracunPretragaRegistraJavnihNarucitelja_Click);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // buttonTestEchoEracun
            // 
            resources.ApplyResources(this.buttonTestEchoEracun, "buttonTestEchoEracun");
            this.buttonTestEchoEracun.Name = "buttonTestEchoEracun";
            this.buttonTestEchoEracun.UseVisualStyleBackColor = true;
            this.buttonTestEchoEracun.Click += new System.EventHandler(this.buttonTestEchoEracun_Click);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label25
            // 
            resources.ApplyResources(this.label25, "label25");
            this.label25.Name = "label25";
            // 
            // textBoxClientCertificatePath
            // 
            resources.ApplyResources(this.textBoxClientCertificatePath, "textBoxClientCertificatePath");
            this.textBoxClientCertificatePath.Name = "textBoxClientCertificatePath";
            // 
            // textBoxClientCertificatePasswordDecoded
            // 
            resources.ApplyResources(this.textBoxClientCertificatePasswordDecoded, "textBoxClientCertificatePasswordDecoded");
            this.textBoxClientCertificatePasswordDecoded.Name = "textBoxClientCertificatePasswordDecoded";
            this.textBoxClientCertificatePasswordDecoded.MouseClick += new System.Windows.Forms.MouseEventHandler(this.textBoxClientCertificatePasswordDecoded_MouseClick);
            this.textBoxClientCertificatePasswordDecoded.TextChanged += new System.EventHandler(this.textBoxClientCertificatePasswordDecoded_TextChanged);
            // 
            // textBoxClientCertificatePassword
            // 
            resources.ApplyResources(this.textBoxClientCertificatePassword, "textBoxClientCertificatePassword");
            this.textBoxClientCertificatePassword.Name = "textBoxClientCertificatePassword";
            this.textBoxClientCertificatePassword.TextChanged += new System.EventHandler(this.textBoxClientCertificatePassword_TextChanged);
            // 
            // buttonIzaberiDatotekuSericeCertificate
            // 
            resources.ApplyResources(this.buttonIzaberiDatotekuSericeCertificate, "buttonIzaberiDatotekuSericeCertificate");
            this.buttonIzaberiDatotekuSericeCertificate.Name = "buttonIzaberiDatotekuSericeCertificate";
            this.buttonIzaberiDatotekuSericeCertificate.UseVisualStyleBackColor = true;
            this.buttonIzaberiDatotekuSericeCertificate.Click += new System.EventHandler(this.buttonIzaberiDatotekuSericeCertificate_Click);
            // 
            // labelValjanost_eRacunCertifikata
            // 
            resources.ApplyResources(this.labelValjanost_eRacunCertifikata, "labelValjanost_eRacunCertifikata");
            this.labelValjanost_eRacunCertifikata.Name = "labelValjanost_eRacunCertifikata";
            // 
            // buttonIzaberiDatotekuClientCertificate
            // 
            resources.ApplyResources(this.buttonIzaberiDatotekuClientCertificate, "buttonIzaberiDatotekuClientCertificate");
            this.buttonIzaberiDatotekuClientCertificate.Name = "buttonIzaberiDatotekuClientCertificate";
            this.buttonIzaberiDatotekuClientCertificate.UseVisualStyleBackColor = true;
            this.buttonIzaberiDatotekuClientCertificate.Click += new System.EventHandler(this.buttonIzaberiDatotekuClientCertificate_Click);
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // tabPageMer
            // 
            this.tabPageMer.Controls.Add(this.groupBoxMer);
            resources.ApplyResources(this.tabPageMer, "tabPageMer");
            this.tabPageMer.Name = "tabPageMer";
            this.tabPageMer.UseVisualStyleBackColor = true;
            // 
            // groupBoxMer
            // 
            this.groupBoxMer.Controls.Add(this.label61);
            this.groupBoxMer.Controls.Add(this.textBoxMerBu);
            this.groupBoxMer.Controls.Add(this.buttonMerPing);
            this.groupBoxMer.Controls.Add(this.label58);
            this.groupBoxMer.Controls.Add(this.textBoxMerPasswordDecrypted);
            this.groupBoxMer.Controls.Add(this.label59);
            this.groupBoxMer.Controls.Add(this.label60);
            this.groupBoxMer.Controls.Add(this.textBoxMerPassword);
            this.groupBoxMer.Controls.Add(this.textBoxMerUsername);
            resources.ApplyResources(this.groupBoxMer, "groupBoxMer");
            this.groupBoxMer.Name = "groupBoxMer";
            this.groupBoxMer.TabStop = false;
            // 
            // label61
            // 
            resources.ApplyResources(this.label61, "label61");
            this.label61.Name = "label61";
            // 
            // textBoxMerBu
            // 
            resources.ApplyResources(this.textBoxMerBu, "textBoxMerBu");
            this.textBoxMerBu.Name = "textBoxMerBu";
            // 
            // buttonMerPing
            // 
            resources.ApplyResources(this.buttonMerPing, "buttonMerPing");
            this.buttonMerPing.Name = "buttonMerPing";
            this.buttonMerPing.UseVisualStyleBackColor = true;
            this.buttonMerPing.Click += new System.EventHandler(this.buttonMerPing_Click);
            // 
            // label58
            // 
            resources.ApplyResources(this.label58, "label58");
            this.label58.Name = "label58";
            // 
            // textBoxMerPasswordDecrypted
            // 
            resources.ApplyResources(this.textBoxMerPasswordDecrypted, "textBoxMerPasswordDecrypted");
            this.textBoxMerPasswordDecrypted.Name = "textBoxMerPasswordDecrypted";
            this.textBoxMerPasswordDecrypted.MouseClick += new System.Windows.Forms.MouseEventHandler(this.textBoxMerPasswordDecrypted_MouseClick);
            this.textBoxMerPasswordDecrypted.TextChanged += new System.EventHandler(this.textBoxMerPasswordDecrypted_TextChanged);
            // 
            // label59
            // 
            resources.ApplyResources(this.label59, "label59");
            this.label59.Name = "label59";
            // 
            // label60
            // 
            resources.ApplyResources(this.label60, "label60");
            this.label60.Name = "label60";
            // 
            // textBoxMerPassword
            // 
            resources.ApplyResources(this.textBoxMerPassword, "textBoxMerPassword");
            this.textBoxMerPassword.Name = "textBoxMerPassword";
            this.textBoxMerPassword.TextChanged += new System.EventHandler(this.textBoxMerPassword_TextChanged);
            // 
            // textBoxMerUsername
            // 
            resources.ApplyResources(this.textBoxMerUsername, "textBoxMerUsername");
            this.textBoxMerUsername.Name = "textBoxMerUsername";
            // 
            // userControlButtonSave_eRacun
            // 
            resources.ApplyResources(this.userControlButtonSave_eRacun, "userControlButtonSave_eRacun");
            this.userControlButtonSave_eRacun.Name = "userControlButtonSave_eRacun";
            // 
            // tabPage_ostalo
            // 
            this.tabPage_ostalo.Controls.Add(this.userControlButtonSaveOstalo);
            this.tabPage_ostalo.Controls.Add(this.labelBojaPozadine);
            this.tabPage_ostalo.Controls.Add(this.buttonIzbrisiBoja);
            this.tabPage_ostalo.Controls.Add(this.label26);
            this.tabPage_ostalo.Controls.Add(this.comboBoxBoja);
            resources.ApplyResources(this.tabPage_ostalo, "tabPage_ostalo");
            this.tabPage_ostalo.Name = "tabPage_ostalo";
            this.tabPage_ostalo.UseVisualStyleBackColor = true;
            // 
            // userControlButtonSaveOstalo
            // 
            resources.ApplyResources(this.userControlButtonSaveOstalo, "userControlButtonSaveOstalo");
            this.userControlButtonSaveOstalo.Name = "userControlButtonSaveOstalo";
            // 
            // labelBojaPozadine
            // 
            resources.ApplyResources(this.labelBojaPozadine, "labelBojaPozadine");
            this.labelBojaPozadine.Name = "labelBojaPozadine";
            // 
            // buttonIzbrisiBoja
            // 
            resources.ApplyResources(this.buttonIzbrisiBoja, "buttonIzbrisiBoja");
            this.buttonIzbrisiBoja.Image = global::AlmeNix.Properties.Resources.delete_page_red;
            this.buttonIzbrisiBoja.Name = "buttonIzbrisiBoja";
            this.buttonIzbrisiBoja.UseVisualStyleBackColor = true;
            this.buttonIzbrisiBoja.Click += new System.EventHandler(this.buttonIzbrisiBoja_Click);
            // 
            // label26
            // 
            resources.ApplyResources(this.label26, "label26");
            this.label26.Name = "label26";
            // 
            // comboBoxBoja
            // 
            resources.ApplyResources(this.comboBoxBoja, "comboBoxBoja");
            this.comboBoxBoja.FormattingEnabled = true;
            this.comboBoxBoja.Name = "comboBoxBoja";
            this.comboBoxBoja.Click += new System.EventHandler(this.comboBoxBoja_Click);
            // 
            // FormAdministrcijaPodaciOTvtrciPostavke
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl2);
            this.Controls.Add(this.userControlButtonOK1);
            this.Controls.Add(this.userControlButtonCancel1);
            this.Name = "FormAdministrcijaPodaciOTvtrciPostavke";
            this.Load += new System.EventHandler(this.FormAdministracijaNapomena_Load);
            this.Controls.SetChildIndex(this.userControlButtonCancel1, 0);
            this.Controls.SetChildIndex(this.userControlButtonOK1, 0);
            this.Controls.SetChildIndex(this.tabControl2, 0);
            this.groupBoxSustavPDVa.ResumeLayout(false);
            this.groupBoxSustavPDVa.PerformLayout();
            this.groupBoxPdvPoNaplati.ResumeLayout(false);
            this.groupBoxPdvPoNaplati.PerformLayout();
            this.tabControl2.ResumeLayout(false);
            this.tabPagePodaciOsnovniPodaci.ResumeLayout(false);
            this.tabPagePodaciOsnovniPodaci.PerformLayout();
            this.tabPageEmailPostavke.ResumeLayout(false);
            this.tabPageEmailPostavke.PerformLayout();
            this.groupBoxCdoZaSsl.ResumeLayout(false);
            this.groupBoxCdoZaSsl.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.tabPagePrinteri.ResumeLayout(false);
            this.tabPagePrinteri.PerformLayout();
            this.groupBoxDefaultA4.ResumeLayout(false);
            this.groupBoxDefaultA4.PerformLayout();
            this.groupBoxBixolonFontovi.ResumeLayout(false);
            this.groupBoxBixolonFontovi.PerformLayout();
            this.groupBoxEmulacija.ResumeLayout(false);
            this.groupBoxEmulacija.PerformLayout();
            this.groupBoxBrojRedakaKodIspisStavki.ResumeLayout(false);
            this.groupBoxBrojRedakaKodIspisStavki.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBoxIspisNazivaStolaNaRacunu.ResumeLayout(false);
            this.groupBoxIspisNazivaStolaNaRacunu.PerformLayout();
            this.groupBoxIspisZaglavljaFirmeInaNarudzbama.ResumeLayout(false);
            this.groupBoxIspisZaglavljaFirmeInaNarudzbama.PerformLayout();
            this.groupBoxIspisNarudbzeSaSvakimRacunom.ResumeLayout(false);
            this.groupBoxIspisNarudbzeSaSvakimRacunom.PerformLayout();
            this.groupBoxIspisPosebnoSvakeStavke.ResumeLayout(false);
            this.groupBoxIspisPosebnoSvakeStavke.PerformLayout();
            this.groupBoxIspisNarudzbiVelikimSlovima.ResumeLayout(false);
            this.groupBoxIspisNarudzbiVelikimSlovima.PerformLayout();
            this.groupBoxIspisNarudzbiKuhinja.ResumeLayout(false);
            this.groupBoxIspisNarudzbiKuhinja.PerformLayout();
            this.groupBoxIspisNarudbziSank.ResumeLayout(false);
            this.groupBoxIspisNarudbziSank.PerformLayout();
            this.groupBoxAutomatskiIspisNarudzbi.ResumeLayout(false);
            this.groupBoxAutomatskiIspisNarudzbi.PerformLayout();
            this.tabPagePostavkeA4Ispisa.ResumeLayout(false);
            this.tabPagePostavkeA4Ispisa.PerformLayout();
            this.tabPage_eRacun.ResumeLayout(false);
            this.groupBoxIzabraniPosrednik.ResumeLayout(false);
            this.groupBoxIzabraniPosrednik.PerformLayout();
            this.tabControlPosrednici.ResumeLayout(false);
            this.tabPageEposlovanje.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.tabPageFina.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.tabPageMer.ResumeLayout(false);
            this.groupBoxMer.ResumeLayout(false);
            this.groupBoxMer.PerformLayout();
            this.tabPage_ostalo.ResumeLayout(false);
            this.tabPage_ostalo.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
