/*
 * Repeats the start sequence against a fresh database and checks every click handler of the main
 * window. The startup test reads App.config and runs the upgrade check and the settings read. It
 * then answers the login dialog with the administrator through PrijavaAdmina and opens the day's
 * shift twice. The prozori table maps each GlavniForm handler ending in "Click" to the
 * comma-joined window types Klik.Otvori reports, with D, S, P and EU as prefixes for the chooser
 * dialogs. The handler test compares the table's keys with the handlers found by reflection, runs
 * each handler, and reports all mismatches at once. The network test switches databases through
 * the main window's combo box and restores the static configuration in finally.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AlmeNix;
using Xunit;

namespace AlmeNix.Tests
{
    /// <summary>
    /// The start up to the login window (what Program.Main does before Application.Run, then the login GlavniForm's
    /// Load opens), and every handler of the main window's menus and buttons opening its window.
    /// </summary>
    [Collection("Baza")]
    public class StartTests
    {
        /// <summary>The login window answered as the user would, with the schema's administrator.</summary>
        static void PrijavaAdmina(Form f)
        {
            // The administrator's user name and password in the fresh schema.
            Klik.Kontrola<TextBox>(f, "textBoxKorisnickoIme").Text = "admin";
            Klik.Kontrola<TextBox>(f, "textBoxLozinka").Text = "admin";
            Klik.Gumb(f, "buttonOK");
        }

        [Fact]
        public void StartCitaPostavkeBezNadogradnjeIOtvaraPrijavu()
        {
            // The previous version is blanked, so the check below shows that izmjene itself wrote
            // it.
            Konstante.connString = TestBaza.Nova("AlmeNixTestStart", true);
            PodaciOTvrtci.proslaVerzijaPrograma = "";
            // as Program.Main: App.config, then upgrades, settings and language on one instance
            PodaciOTvrtci.jezik = ConfigurationManager.AppSettings["Jezik"] ?? PodaciOTvrtci.jezik;
            // Only the exact string "true" turns small receipts on.
            PodaciOTvrtci.maliRacuni = ConfigurationManager.AppSettings["MaliRacuni"] == "true";
            // The settings rows are counted before izmjene, to show later that no upgrade step
            // added any.
            long postavki = DataManager.SelectInt("SELECT COUNT(*) FROM RAZNI_PODACI");
            var postavke = new PostavkeIPodaciMan();
            // izmjene runs before the settings are read, as in Program.Main.
            postavke.izmjene();
            postavke.procitajSvePodatke();
            Konstante.setLanguage();

            // the schema is this version's: izmjene finds VERZIJA current and runs no upgrade step
            Assert.Equal(Konstante.getVersionInfo(), DataManager.SelectString("SELECT PODATAK FROM PROGRAM WHERE NAZIV = 'VERZIJA'"));
            Assert.Equal(Konstante.getVersionInfo(), PodaciOTvrtci.proslaVerzijaPrograma);
            Assert.Equal(postavki, DataManager.SelectInt("SELECT COUNT(*) FROM RAZNI_PODACI"));
            // The result of the App.config values read above, as the main window's constructor
            // would see them.
            Assert.True(PodaciOTvrtci.jezikHrvatski && !PodaciOTvrtci.maliRacuni); // GlavniForm(), which logs in

            // GlavniForm_Load: the login window, answered as the user would with the schema's administrator
            Posrednik.adminUlogiran = false;
            var prijava = new FormPrijava();
            string tvrtka = null;
            DialogResult rezultat = DialogResult.None;
            // ShowDialog blocks until the timer's answer closes the dialog, so the result is
            // stored from inside the action.
            var prozori = Klik.Modalni(() => rezultat = prijava.ShowDialog(), ("FormPrijava", f =>
            {
                // The company label is read before OK is pressed, while the dialog is still open.
                tvrtka = Klik.Kontrola<Label>(f, "labelTvrtka").Text;
                PrijavaAdmina(f);
            }));
            Assert.Equal(new[] { "FormPrijava" }, prozori);
            Assert.Equal(DialogResult.OK, rezultat);
            Assert.Equal("Demo d.o.o.", tvrtka);
            Assert.Equal(Konstante.GetTranslation("LoginInAlmeNix"), Klik.Kontrola<Label>(prijava, "labelHeader").Text);
            // The schema's administrator is also flagged as owner, and default employee 1 is
            // loaded.
            Assert.True(Posrednik.adminUlogiran && Posrednik.gazdaUlogiran);
            Assert.Equal(1L, Posrednik.defaultZaposleni.Id);
            // A successful login writes exactly one PRIJAVA_U_PROGRAM row.
            Assert.Equal(1L, DataManager.SelectInt("SELECT COUNT(*) FROM PRIJAVA_U_PROGRAM"));

            // then Load opens the day's shift; the next start finds it open and opens none
            string smjena = new SmjeneManager().otvaranjePrveSmjene(DateTime.Now, "SMJENA");
            Assert.Equal(smjena, new SmjeneManager().otvaranjePrveSmjene(DateTime.Now, "SMJENA"));
            Assert.Equal(1L, DataManager.SelectInt("SELECT COUNT(*) FROM SMJENE"));
        }

        /// <summary>
        /// Each prefix ends in ", ", so it joins with the next name the way string.Join(", ") joins
        /// Otvori's list. For example, S + "FormIzradaPonude" reads "FormStranka,
        /// FormIzradaPonude".
        /// </summary>
        const string D = "FormIzborDatumaUniverzalniOdDo, ", S = "FormStranka, ", P = "FormIzborVrstePrimke, ", EU = "FormIzborVrsteRacunaEU, ";

        /// <summary>
        /// What each handler opens when its dialogs are answered as Klik does (dates and kinds accepted, the first
        /// customer chosen, questions refused). "" marks the handlers that open no window.
        /// </summary>
        static readonly Dictionary<string, string> prozori = new Dictionary<string, string>
        {
            ["arhiviranjeToolStripMenuItem_Click"] = "FormArhivaPodataka",
            ["blagajnaToolStripMenuItem_Click"] = "FormBlagajnickiDnevnik",
            ["buttonCjenikMaterijala_Click"] = "FormCjenikMaterijala",
            ["cjenikMaterijalaToolStripMenuItem_Click"] = "FormCjenikMaterijala",
            ["buttonDobavljaci_Click"] = "FormDobavljaci",
            ["dobavljačiToolStripMenuItem_Click"] = "FormDobavljaci",
            ["buttonIzdaniNalozi_Click"] = "FormPonude",
            ["toolStripMenuItemIzdaniNalozi_Click"] = "FormPonude",
            ["buttonPonude_Click"] = "FormPonude",
            ["izdanaKnjižnaOdobrenjaToolStripMenuItem_Click"] = "FormPonude",
            ["izdaneOtpremniceToolStripMenuItem_Click"] = "FormPonude",
            ["buttonIzradaNaloga_Click"] = S + "FormIzradaPonude",
            ["izradaNalogaToolStripMenuItem_Click"] = S + "FormIzradaPonude",
            ["buttonIzradaPonude_Click"] = S + "FormIzradaPonude",
            ["izradaPonudeToolStripMenuItem1_Click"] = S + "FormIzradaPonude",
            ["izradaKnjižnogOdobrenjaToolStripMenuItem1_Click"] = S + "FormIzradaPonude",
            ["izradaOtpremniceToolStripMenuItem1_Click"] = S + "FormIzradaPonude",
            ["izradaPonudeGraditeljstvoToolStripMenuItem_Click"] = S + "FormIzradaPonude",
            ["izradaOtpremniceGraditeljstvoToolStripMenuItem_Click"] = S + "FormIzradaPonude",
            ["izradaNalogaEUIzvozToolStripMenuItem_Click"] = EU + S + "FormIzradaPonude",
            ["izradaOtpremniceEUIzvozToolStripMenuItem_Click"] = EU + S + "FormIzradaPonude",
            ["izradaPonudeEUIzvozToolStripMenuItem_Click"] = EU + S + "FormIzradaPonude",
            ["buttonIzradaRacuna_Click"] = S + "FormIzradaRacuna",
            // the EU and construction invoices tell first that they are fiscalised with the form's own button
            ["izradaRačunaEUToolStripMenuItem_Click"] = EU + S + "FormPorukeUpozorenja, FormIzradaRacuna",
            ["izradaRačunaGraditeljstvoToolStripMenuItem_Click"] = S + "FormPorukeUpozorenja, FormIzradaRacuna",
            ["buttonKalkulacije_Click"] = P + "FormKalkulacijeJednostavnijiUnos",
            ["kalkulacijeprimkeToolStripMenuItem_Click"] = P + "FormKalkulacijeJednostavnijiUnos",
            ["kalkulacijeprimkeUvozToolStripMenuItem_Click"] = P + "FormKalkulacijeJednostavnijiUnos",
            ["toolStripMenuItemKalkulacijeStandard_Click"] = P + "FormKalkulacije",
            ["buttonKarticaArtikla_Click"] = "FormKarticaArt",
            ["karticaArtiklaToolStripMenuItem_Click"] = "FormKarticaArt",
            ["karticaArtiklaToolStripMenuItem1_Click"] = "FormKarticaArt",
            ["buttonKategorijeMaterijala_Click"] = "FormKategorijaMaterijala",
            ["buttonKategorijeRadova_Click"] = "FormKategorijaRadova",
            ["buttonMaterijali_Click"] = "FormMaterijali",
            ["buttonPošte_Click"] = "FormPoste",
            ["buttonPretrazivanjeUlaznoIzlaznih_Click"] = "FormPregledUlaznoIzaznihDokumenata",
            ["pregledUlaznoIzlaznihDokumenataToolStripMenuItem_Click"] = "FormPregledUlaznoIzaznihDokumenata",
            ["buttonRacuni_Click"] = "FormRacuni",
            ["buttonRadovi_Click"] = "FormRadovi",
            ["buttonSkladista_Click"] = "FormSkladista",
            ["buttonStanjaSkladišta_Click"] = "FormStanjeSkladista",
            ["buttonStanjeSkladistaCijene_Click"] = "FormStanjeSkladistaNabavnaProdajnaCijena",
            ["toolStripMenuItem4_Click"] = "FormStanjeSkladistaNabavnaProdajnaCijena",
            ["buttonStranke_Click"] = "FormStranka",
            ["buttonZaposleni_Click"] = "FormZaposleni",
            ["dugoviToolStripMenuItem_Click"] = "FormDugovanja",
            ["etiketeMaloprodajaToolStripMenuItem_Click"] = "FormPrintanjeEtiketa",
            ["grafArtikliUslugeToolStripMenuItem_Click"] = "FormOdnosRadaIMaterijala",
            ["inventureToolStripMenuItem_Click"] = "FormInventure",
            ["ispisNarudžbeAritkalaToolStripMenuItem_Click"] = "FormIspisNarudbze",
            ["ispisStanjaSkladištaToolStripMenuItem_Click"] = "FormIzaberiSkladiste",
            ["izmjeneCjenikaToolStripMenuItem_Click"] = "FormCjenikIzmjene",
            ["knjigaPrometaToolStripMenuItem_Click"] = "FormKnjigaPrometa",
            ["licencaToolStripMenuItem_Click"] = "FormLicense",
            ["načinKlasičnaMaloprodajaToolStripMenuItem_Click"] = "FormRacuniMali",
            ["oNamaToolStripMenuItem_Click"] = "FormONama",
            ["webHelpToolStripMenuItem_Click"] = "FormPomoc",
            ["toolStripMenuItem2_Click"] = "FormAdmin",
            ["postavkeEračunaToolStripMenuItem_Click"] = "FormAdministrcijaPodaciOTvtrciPostavke",
            ["pojedinačniPregledToolStripMenuItem_Click"] = "FormPregledZapisnikaOPromjeniCijene",
            ["porezneGrupeToolStripMenuItem_Click"] = "FormPorezneGrupe",
            ["porukeNaMalimRačunimaToolStripMenuItem_Click"] = "FormPorukeNaRacunu",
            ["smjeneToolStripMenuItem_Click"] = "FormDnevniPrometSmjeneMaliRacuni",
            ["vozilaToolStripMenuItem_Click"] = "FormVozila",
            ["provjeraZaštitnogKodaToolStripMenuItem_Click"] = "FormRekreirajZKI",
            ["provjeraZaštitnogKodaToolStripMenuItem1_Click"] = "FormRekreirajZKI",
            // business premises are reported through e-Porezna: the window says so first
            ["prijavaPoslovnogProstoraToolStripMenuItem_Click"] = "FormPorukeUpozorenjaVelika, FormPoslovniProstor",
            ["radnoVrijemePoslovniProstorInterniAktToolStripMenuItem_Click"] = "FormPorukeUpozorenjaVelika, FormPoslovniProstor",
            // answers only: nothing to fiscalise, the intermediaries' replies, nothing sold, no supplier chosen
            ["fiskalizirajNefiskaliziraneToolStripMenuItem_Click"] = "FormPorukeUpozorenja",
            ["pingprovjeraStatusaServisaToolStripMenuItem_Click"] = "FormPorukeUpozorenjaVelika",
            ["ispisProdanihArtikalaPOSToolStripMenuItem_Click"] = D + "FormPorukeUpozorenja",
            ["pregledProdajeRobeSaKomisijeToolStripMenuItem_Click"] = D + "FormDobavljaci, FormPorukeUpozorenja",
            // the bookkeeper's XML goes to the FTP stand-in, then "sent"
            ["pošaljiDokumenteZaKnjigovodstvoXMLToolStripMenuItem_Click"] = D + "FormPorukeUpozorenjaVelika",
            ["dnevniPrometToolStripMenuItem_Click"] = D + "FormDnevniPrometMaliRacuni",
            ["ispisObavijestiONeplaćenimRačunimToolStripMenuItem_Click"] = D + "IspisObavijestiNepRacuniReport",
            ["ispisURAPretporezToolStripMenuItem_Click"] = D + "FormIspisURAPretporez",
            ["knjigaPopisaToolStripMenuItem_Click"] = D + "FormKnjigaPopisaReport",
            ["knjigaPrometadnevnoZbirnoToolStripMenuItem_Click"] = D + "FormReportKnjigaPrometaPoDanima",
            ["nabavneIProdajneCijeneToolStripMenuItem_Click"] = D + "FormPregledKalkulacijaReportIProdajneCijene",
            ["samoNabavneCijeneToolStripMenuItem_Click"] = D + "FormPregledKalkulacijaReport",
            ["pregledIzlaznihposlanihToolStripMenuItem_Click"] = D + "FormEracuniPregled",
            ["pregledUlaznihDokumenataToolStripMenuItem_Click"] = D + "FormEracuniPregled",
            ["pregledSvihEračunaToolStripMenuItem_Click"] = D + "FormEracuniPregled",
            ["pregledNeplaćenihToolStripMenuItem1_Click"] = D + "FormPlaceniNeplaceniRacuniReport",
            ["pregledPlaćenihToolStripMenuItem_Click"] = D + "FormPlaceniNeplaceniRacuniReport",
            ["pregledPrometaPoOsobljuToolStripMenuItem_Click"] = D + "PregledPrometaPoOsobljuReport",
            ["pregledPrometaPoStrankamaToolStripMenuItem_Click"] = D + "PregledPrometaPoStrankamaReport",
            ["pregledVeleprodajnihRačunaToolStripMenuItem_Click"] = D + "PregledVeleprodajnihRacunaReport",
            ["prodajniPrometToolStripMenuItem_Click"] = D + "FormPrometPoArtiklimaReport",
            ["prometPoDobavljačimaIKategorijamaToolStripMenuItem_Click"] = D + "FormPregledPrometaPoDobavljacuKategorijiReport",
            ["prometPoSatimaToolStripMenuItem_Click"] = D + "FormPrometPoSatima",
            ["prometProdajaBezGrupiranjaPoCijenamaToolStripMenuItem_Click"] = D + "FormPrometPoArtiklimaBezGrupiranjaPoCijenamaReport",
            ["prometSaMaržamaToolStripMenuItem_Click"] = D + "FormPrometPoArtiklimaSaMarzomReport",
            ["rekapitulacijaToolStripMenuItem_Click"] = D + "ReportRekapitulacijaZPC",
            ["rekapitulacijaSamoIzmjeneCijenaToolStripMenuItem_Click"] = D + "ReportRekapitulacijaZPCsamoIzmjeneUCijeniku",
            ["terenskiDodatakToolStripMenuItem_Click"] = D + "FormTerenskiDodatakReport",
            // questions, refused: exit (three ways) and the yearly stocktaking
            ["exitToolStripMenuItem_Click"] = "FormPorukeUpozorenjaUpit",
            ["toolStripButton2_Click"] = "FormPorukeUpozorenjaUpit",
            ["buttonCloseForm_Click"] = "FormPorukeUpozorenjaUpit",
            ["buttonGodisnjaInventura_Click"] = "FormPorukeUpozorenjaUpit",
            ["godišnjaInventuraToolStripMenuItem_Click"] = "FormPorukeUpozorenjaUpit",
            // no window: the left menu's toggle, two empty submenu handlers, the e-Poslovanje portal (not chosen)
            ["toolStripButton1_Click"] = "",
            ["izradaOtpremniceToolStripMenuItem_Click"] = "",
            ["toolStripMenuItemIzradaNaloga_Click"] = "",
            ["pregledEračunaToolStripMenuItem_Click"] = "",
        };

        /// <summary>
        /// The network administrator's switch: GlavniForm_Load lists BazeUMrezi's entries and loads the first; choosing
        /// the second points the program at that entry's database, so the settings, company and customers are its own.
        /// </summary>
        [Fact]
        public void MrezniAdministratorPrebacujeNaBazuIzabraneTrgovine()
        {
            // Database A is created, but its connection string is taken later from Veza. B's
            // string is used at once to rename the company and add a customer.
            TestBaza.Nova("AlmeNixTestMrezaA", true);
            DataManager.ExecuteNonQuery(TestBaza.Nova("AlmeNixTestMrezaB", true), new[] {
                "UPDATE RAZNI_PODACI SET PODATAK = N'Trgovina B d.o.o.' WHERE NAZIV = 'Naziv'",
                "INSERT INTO FIZICKA (ID, NAZIV, IME_PREZIME_NAZIV, PRAVNA, OIB, POSTA) VALUES (2, N'Kupac B d.o.o.', N'Kupac B d.o.o.', 1, '12345678903', 1)" }, true);
            // The program starts pointed at A.
            Konstante.connString = TestBaza.Veza("AlmeNixTestMrezaA");
            new PostavkeIPodaciMan().procitajSvePodatke();
            string mapa = System.IO.Path.GetTempPath();
            PodaciOTvrtci.mrezniAdministrator = true;
            // Entries are separated by ';', each laid out as name--database==folder. The combo box
            // lists the names, and the folder becomes appFolder when that entry is chosen.
            Konstante.BazeUMrezi = "Trgovina A--AlmeNixTestMrezaA==" + mapa + "A;Trgovina B--AlmeNixTestMrezaB==" + mapa + "B";
            var glavni = new GlavniForm();
            try
            {
                // Load as the start runs it: the login answered, the licence warning refused; its quit ends no later window
                Klik.Modalni(() => Prozori.Klik(glavni, "GlavniForm_Load"), ("FormPrijava", PrijavaAdmina));
                Application.DoEvents();
                // Both timers are stopped, so they cannot fire during the rest of the test.
                Prozori.Polje<System.Timers.Timer>(glavni, "timerProvjeraBlokiranosti").Stop();
                Prozori.Polje<Timer>(glavni, "timerPrijava").Stop();
                var baze = Prozori.Polje<ComboBox>(glavni, "comboBoxMrezniAdministrator");
                Assert.Equal(new[] { "Trgovina A", "Trgovina B" }, baze.Items.Cast<object>().Select(i => i.ToString()));

                // Choosing index 1 does the switch: appFolder and the company name now come from
                // B.
                baze.SelectedIndex = 1;
                Assert.Equal(mapa + "B", Konstante.appFolder);
                Assert.Equal("Trgovina B d.o.o.", PodaciOTvrtci.Naziv);
                using (var stranke = Prozori.Otvori(new FormStranka()))
                {
                    Klik.Kontrola<RadioButton>(stranke, "radioButtonPravne").Checked = true;
                    // The customer list shows B's own customer.
                    Assert.True(Prozori.Ima(stranke, "NAZIV", "Kupac B d.o.o."));
                }
            }
            finally
            {
                // Static settings are restored from App.config, so tests that run afterwards start
                // from the configured values.
                PodaciOTvrtci.mrezniAdministrator = false;
                Konstante.BazeUMrezi = ConfigurationManager.AppSettings["BazeUMrezi"];
                Konstante.appFolder = ConfigurationManager.AppSettings["AppFolder"];
                glavni.Dispose();
            }
        }

        [Fact]
        public void SvakiHandlerGlavnogProzoraOtvaraSvojProzor()
        {
            // A fresh database with settings and language, without the login window.
            Konstante.connString = TestBaza.Nova("AlmeNixTestGlavni", true);
            new PostavkeIPodaciMan().procitajSvePodatke();
            Konstante.setLanguage();
            // A private customer and a company with a VAT ID, so FormStranka has a first customer
            // to choose.
            DataManager.ExecuteNonQuery(Konstante.connString, new[] {
                "INSERT INTO FIZICKA (ID, IME, PREZIME, IME_PREZIME_NAZIV, PRAVNA, OIB, POSTA) VALUES (1, N'Ivo', N'Ivić', N'Ivo Ivić', 0, '69435151530', 1)",
                "INSERT INTO FIZICKA (ID, NAZIV, IME_PREZIME_NAZIV, PRAVNA, OIB, VAT_ID, POSTA) VALUES (2, N'Kupac d.o.o.', N'Kupac d.o.o.', 1, '12345678903', 'HR12345678903', 1)" }, true);
            // behind the login and the licence check of GlavniForm_Load, which runs only when the window is shown
            Assert.Equal("", new FormPrijava().prijava("admin", "admin"));
            var glavni = new GlavniForm();

            // Only non-public instance methods declared on GlavniForm itself whose names end in
            // "Click".
            var handleri = typeof(GlavniForm).GetMethods(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                .Where(m => m.Name.EndsWith("Click")).Select(m => m.Name)
                // izlazToolStripMenuItem_Click disposes the main window at once: it ends the program
                .Where(m => m != "izlazToolStripMenuItem_Click").ToList();
            // A handler with no table entry, or an entry with no handler, fails here before any
            // handler runs.
            Assert.Equal(prozori.Keys.OrderBy(k => k), handleri.OrderBy(k => k));

            var razlike = new List<string>();
            foreach (string h in handleri)
            {
                string otvoreni;
                // An exception is recorded as "!! " plus its text instead of stopping the loop, so
                // one run lists every mismatch.
                try { otvoreni = string.Join(", ", Klik.Otvori(glavni, h)); }
                catch (Exception ex) { otvoreni = "!! " + ex; }
                if (otvoreni != prozori[h])
                    razlike.Add(h + ": " + otvoreni);
            }
            // The failure message lists one mismatch per line, with the handler name and what it
            // actually opened.
            Assert.True(razlike.Count == 0, string.Join(Environment.NewLine, razlike));
            Assert.False(glavni.IsDisposed); // every exit question was refused
            glavni.Dispose();
        }
    }
}
