/*
 * Serves as the application's main MDI window. The constructors switch off deferred fiscalisation.
 * Load applies colour and visibility settings, fills the network-database chooser, then runs the
 * login, archive-reminder and licence checks. It also starts two timers whose handlers reach the
 * cloud service on separate threads. Menu items and left-panel buttons wired in
 * InitializeComponent lead to handlers here. These mostly open a child form inside this window, or
 * a separate report window after a date-range dialog. Several controls share one handler, and many
 * handlers simply call another. State is shared through static settings in PodaciOTvrtci and
 * Konstante, which this form reads and changes, for example the connection string when another
 * network database is picked. Closing asks for confirmation unless the form was built in
 * small-receipt mode.
 */
using eRacun;
using Microsoft.Reporting.WinForms;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using System.Resources;
using System.Diagnostics;
using Aktivacija;

namespace AlmeNix
{
    public partial class GlavniForm : FormParent
    {
        /// <summary>
        /// Built when the form's fields are initialised, so PodaciOTvrtci.CUSTOMER_ID and
        /// DEFAULT_SKLADISTE must already be set before any GlavniForm is constructed. One instance
        /// serves both background jobs: the login-and-messages call and the blocked-list call.
        /// </summary>
        private AlmeNix.SyncCloud.SyncCloud syncCloud = new AlmeNix.SyncCloud.SyncCloud(PodaciOTvrtci.CUSTOMER_ID, PodaciOTvrtci.DEFAULT_SKLADISTE);
        /// <summary>
        /// A System.Timers.Timer raises Elapsed on a thread-pool thread, not the UI thread. Its
        /// handler starts yet another thread for the server call.
        /// </summary>
        private System.Timers.Timer timerProvjeraBlokiranosti;
        /// <summary>
        /// A Windows Forms timer ticks on the UI thread. It is created only when the form is not in
        /// small-receipt mode, so it stays null otherwise.
        /// </summary>
        private System.Windows.Forms.Timer timerPrijava;

        /// <summary>
        /// Plain constructor. It clears the static deferred-fiscalisation flag without remembering
        /// the old value. As a result, oldFiskalizirajNaknadno stays false, and
        /// toolStripButton2_Click would later restore false.
        /// </summary>
        public GlavniForm()
        {
            // Cleared before InitializeComponent and before any handler can run, so work done from
            // the main window starts with deferred fiscalisation switched off.
            PodaciOTvrtci.FISKALIZIRAJ_NAKADNO = false;
            InitializeComponent();
            // This is only a first heading. Load replaces labelHeader's text with the
            // business-unit name, plus the premises and device marks when fiscalisation is on.
            this.labelHeader.Text = this.Text;
        }
        /// <summary>
        /// Holds DateTime.MinValue until Load reads the expiry from Activation. prijavaNaServer
        /// later sends this value to the cloud. The login timer first fires five minutes after
        /// Load, so the real date is normally in place by then.
        /// </summary>
        private DateTime datumIstekaLicence = DateTime.MinValue;


        /// <summary>
        /// True only when the bool constructor received true. It skips the login dialog, the
        /// first-shift opening and the login timer in Load, and the exit question in
        /// GlavniForm_FormClosing.
        /// </summary>
        private bool maliRacuni1 = false;
        /// <summary>
        /// Holds the static flag's value from before this constructor cleared it. Leaving
        /// small-receipt mode through toolStripButton2_Click puts this value back.
        /// </summary>
        private bool oldFiskalizirajNaknadno;
        /// <summary>
        /// Small-receipt constructor. The order matters: the old flag value is read before it is
        /// overwritten, otherwise the saved copy would always be false.
        /// </summary>
        public GlavniForm(bool maliRacuni)
        {
            this.oldFiskalizirajNaknadno = PodaciOTvrtci.FISKALIZIRAJ_NAKADNO;
            PodaciOTvrtci.FISKALIZIRAJ_NAKADNO = false;
            this.maliRacuni1 = maliRacuni;
            InitializeComponent();
            this.labelHeader.Text = this.Text;
        }

        /// <summary>
        /// Set by a failed login, an expired demo, or an expired licence. Load keeps running its
        /// remaining steps and warnings and ends the message loop only at its very end. Timers and
        /// dialogs started earlier in Load therefore still run once before exit.
        /// </summary>
        private bool izlazIzPrograma = false;
        /// <summary>
        /// The order of the steps follows their dependencies. Colours and visibility are set first.
        /// The network database must be chosen before login and before the archive check, because
        /// both read data from the selected database. The licence dates are read before the
        /// warnings that depend on them.
        /// </summary>
        private void GlavniForm_Load(object sender, EventArgs e)
        {
            // The colour string is parsed with ColorTranslator.FromHtml, so it takes the "#RRGGBB"
            // form or a known colour name, such as "#9FC0ED". It overrides the designer colours of
            // both panels. An empty setting keeps the designer's colours.
            if (!string.IsNullOrEmpty(PodaciOTvrtci.BOJA_GLAVNOG_PROZORA))
            {
                this.panelMenuLeft.BackColor = ColorTranslator.FromHtml(PodaciOTvrtci.BOJA_GLAVNOG_PROZORA);
                this.panel1.BackColor = ColorTranslator.FromHtml(PodaciOTvrtci.BOJA_GLAVNOG_PROZORA);
            }
            Konstante.promjenaVelicineGlavnogProzoraIslidera(this, null);
            
            // Both menu items are hidden or shown from settings on every Load. A false setting
            // hides the item, and with it the route to its handler.
            knjigaPopisaToolStripMenuItem.Visible = PodaciOTvrtci.prikazKnjigePopisa;
            vozilaToolStripMenuItem.Visible = PodaciOTvrtci.AUTO_SERVIS;

            // The XML export item is enabled here only for an administrator. For other users it
            // keeps whatever Enabled state the resources gave it.
            if (Posrednik.adminUlogiran)
            {
                pošaljiDokumenteZaKnjigovodstvoXMLToolStripMenuItem.Enabled = true;
            }

            // The version text is appended after the constructor copied Text into labelHeader. The
            // header label therefore never shows the version, while the window title does.
            this.Text = this.Text + Konstante.getVersionInfoZaHeader();
            // The chooser appears only for a network administrator whose BazeUMrezi setting is not
            // empty. Otherwise both controls keep their designer visibility and the connection
            // string stays as loaded.
            if (PodaciOTvrtci.mrezniAdministrator)
            {
                if (!string.IsNullOrEmpty(Konstante.BazeUMrezi))
                {
                    this.labelMrezniAdministrator.Visible = true;
                    this.comboBoxMrezniAdministrator.Visible = true;

                    // BazeUMrezi holds entries separated by ';'. Each entry must contain "--". The
                    // text before it becomes the visible item text, and the text after it becomes
                    // Value. For example, "Shop A--db1==C:\\Data" gives the text "Shop A" and the
                    // value "db1==C:\\Data", which SelectedIndexChanged later splits at "==".
                    string[] bazeUMrezi = Konstante.BazeUMrezi.Split(';');
                    for (int i = 0; i < bazeUMrezi.Length; i++)
                    {
                        // Replacing "--" with '|' lets a single-character Split separate the two
                        // parts. Any '|' already inside an entry would split there as well,
                        // shifting the parts.
                        string[] podaciBaze = bazeUMrezi[i].Replace("--", "|").Split('|');
                        var cbi = new Konstante.ComboboxItem(podaciBaze[1], podaciBaze[0]);
                        // Text is what the combo box lists for the item. Value keeps the database
                        // and folder string that SelectedIndexChanged parses when the item is
                        // chosen.
                        cbi.Text = podaciBaze[0];
                        cbi.Value = podaciBaze[1];
                        comboBoxMrezniAdministrator.Items.Add(cbi);
                    }

                    // The index is stored before SelectedIndex is set, so a revert inside the
                    // handler always has a valid target. Setting SelectedIndex raises
                    // SelectedIndexChanged through the designer wiring, and the explicit call
                    // below runs the handler once more. No MDI child exists yet, so both runs
                    // switch to the first database.
                    comboBoxMrezniAdministratorSelectedIndex = 0;
                    this.comboBoxMrezniAdministrator.SelectedIndex = 0;
                    this.comboBoxMrezniAdministrator_SelectedIndexChanged(null, null);
                }
            }

            // Login happens only in full mode. A result other than OK only marks the program for
            // exit. The first shift below is still opened, whatever the dialog returned.
            if (!maliRacuni1)
            {
                FormPrijava frmPrijava = new FormPrijava();
                if (frmPrijava.ShowDialog() != DialogResult.OK)
                {
                    izlazIzPrograma = true;
                }
                // The shift is opened at the current time under the fixed "SMJENA" label, before
                // the archive and licence checks.
                new SmjeneManager().otvaranjePrveSmjene(DateTime.Now, "SMJENA");
            }

            // This test reads the static PodaciOTvrtci.maliRacuni, not the maliRacuni1 field. The
            // reminder appears when archive checking is on and the last archive is more than seven
            // days old. Example: last archive on the 1st and today the 9th gives the 2nd, which is
            // later than the 1st, so the user is asked.
            if (!PodaciOTvrtci.maliRacuni)
                if (PodaciOTvrtci.provjeravajArhivu && DateTime.Now.AddDays(-7) > PodaciOTvrtci.datumZadnjeArhive)
                {
                    // Only an OK answer opens the archive window, modally, pointed at the
                    // configured archive drive. Any other answer skips archiving until the next
                    // start.
                    if (Konstante.porukaUpozorenjaYes_NoArhiva() == DialogResult.OK)
                    {
                        FormArhivaPodataka Form = new FormArhivaPodataka();
                        Form.setPath(PodaciOTvrtci.arhivaDriveLetter);
                        Form.ShowDialog();
                        Form.Focus();
                    }
                }

            // With fiscalisation on, the heading joins the business unit, premises mark and device
            // mark. For example, "Shop", "PP1" and "3" give "Shop PP1/3". Without fiscalisation,
            // only the business unit is shown.
            if (PodaciOTvrtci.FISKALIZACIJA)
                this.labelHeader.Text = PodaciOTvrtci.Pogon +
                " " + PodaciOTvrtci.FISKAL_OZNAKA_POSLOVNOG_PROSTORA(false) + "/" + PodaciOTvrtci.FISKAL_OZNAKA_NAPLATNOG_UREDJAJA(false);
            else
                this.labelHeader.Text = PodaciOTvrtci.Pogon;

            // 5 × 60 × 1000 = 300,000 ms, so the cloud login is first tried five minutes after
            // Load. It is retried every five minutes until prijavaNaServer succeeds and stops the
            // timer.
            if (!maliRacuni1)
            {
                timerPrijava = new System.Windows.Forms.Timer();
                timerPrijava.Interval = 5 * 60 * 1000;
                timerPrijava.Tick += new EventHandler(timerPrijava_Elapsed);
                timerPrijava.Enabled = true;
                timerPrijava.Start();
            }
            // 200,000 ms is 3 minutes 20 seconds. This timer runs in both modes. It keeps firing
            // until the server returns a non-null blocked list, and provjeraBlokiranostiMethod
            // then stops it.
            timerProvjeraBlokiranosti = new System.Timers.Timer();
            timerProvjeraBlokiranosti.Elapsed += new System.Timers.ElapsedEventHandler(timerProvjeraBlokiranosti_Elapsed);
            timerProvjeraBlokiranosti.Interval = 200000;
            timerProvjeraBlokiranosti.Enabled = true;
            timerProvjeraBlokiranosti.Start();




            // readDatum1 gives the licence expiry shown to the user and sent to the cloud.
            // readDatum2 gives a second limit. Either date being passed ends the program outside
            // demo mode.
            Activation aktivacija = new Activation();
            datumIstekaLicence = aktivacija.readDatum1();
            DateTime datum2 = aktivacija.readDatum2();
            DateTime datumDanas = DateTime.Now;

            // In demo mode, only the demo date counts, and the licence dates are ignored. If today
            // exactly equals datumDemoStatic, neither demo branch matches, and the licence branch
            // decides instead.
            if (Program.demo && datumDanas > Program.datumDemoStatic)
            {
                izlazIzPrograma = true;
            }
            else if (Program.demo && datumDanas < Program.datumDemoStatic) { }
            else if (datumDanas > datumIstekaLicence || datumDanas > datum2)
            {
                izlazIzPrograma = true;
            }

            // The warning shows when expiry is less than seven days away, and also when it has
            // already passed. A MinValue date, meaning none was read, always qualifies. Example:
            // expiry on the 10th and today the 5th gives the 12th, and the 10th is earlier, so the
            // warning appears.
            if (datumIstekaLicence < DateTime.Now.AddDays(7))
            {
                if (PodaciOTvrtci.jezikHrvatski)
                {
                    string poruka = "";
                    string poruka1 = datumIstekaLicence.ToShortDateString();
                    // This matches the short-date text of DateTime.MinValue when the culture
                    // formats dates this way, which means no expiry was read. The long form is
                    // appended so the message still shows a readable value.
                    if (poruka1.Contains("01.01.0001."))
                    {
                        poruka1 = poruka1 + " (" + datumIstekaLicence.ToLongDateString() + ")";
                    }
                    poruka += "Poštovani," + Environment.NewLine;
                    poruka += "Vaša licenca (VP) ističe  " + poruka1 + Environment.NewLine;
                    poruka += "Molimo da do tog datuma nadoplatite licencu kako bi nastavili koristiti program!" + Environment.NewLine;
                    poruka += "Molimo da kontaktirate vašeg servisera od kojeg ste kupili program ili nazovite centralni servis na 01/234-567" + Environment.NewLine;
                    poruka += "Ukoliko niste vlasnik ili voditelj objekta molimo da ovu poruku prepišete ili ispišete i pokažete voditelju.";
                    Konstante.porukaUpozorenjaVelika(poruka, true, false, "", false);
                    // The mail goes out only in the Croatian branch, only when expiry is under two
                    // days away, and again on every Load that meets this condition. The message
                    // text gets the company details in front of it.
                    if (datumIstekaLicence < DateTime.Now.AddDays(2))
                    {
                        Konstante.errorMailSender.Text = Konstante.vratiPodatkeOFirmi() + poruka;
                        Konstante.errorMailSender.Title = "Istek licence " + datumIstekaLicence.ToShortDateString();

                        Exception ex;
                        Konstante.errorMailSender.Send(out ex);
                    }
                }
                else if (PodaciOTvrtci.jezikSlovenski)
                {
                    // The Slovenian branch shows the warning only and sends no mail. When neither
                    // language flag is set, no warning appears, although the expiry test matched.
                    string poruka = "Spoštovani," + Environment.NewLine;
                    poruka += "Vaša licenca preteče  " + datumIstekaLicence.ToShortDateString() + Environment.NewLine;
                    poruka += "Prosimo da do tega datuma podaljšate licenco da bi lahko nadaljevali uporabljati aplikacijo!" + Environment.NewLine;
                    poruka += "Prosimo kontaktirajte  centralni servis na 00 385 1 234 567." + Environment.NewLine;
                    poruka += "Če niste lastnik ali voditelj objekta, prosimo da to sporočilo prenesete voditelju ali ga natisnete s klikom na gumb spodaj.";
                    Konstante.porukaUpozorenjaVelika(poruka, true, false, "", false);
                }
            }
            // The program ends once Load has shown its warnings (a modal window would take the quit request).
            if (izlazIzPrograma) Application.ExitThread();
        }

        /// <summary>
        /// Each tick starts a fresh thread until prijavaNaServerObavljena turns true. The flag
        /// turns true only after a full success, so a failed or still-running attempt leads to
        /// another thread on the next tick.
        /// </summary>
        private void timerPrijava_Elapsed(object sender, EventArgs e)
        {
            if (!prijavaNaServerObavljena)
            {
                try
                {
                    // A Thread is a foreground thread by default. A login still running keeps the
                    // process alive until it returns, even after the window has gone.
                    Thread thread = new Thread(prijavaNaServer);
                    thread.Start();
                }
                catch (Exception ex)
                {
                    Konstante.loggerAlmeNix.Debug("PrijavaNaServer: ", ex);
                }
            }
        }
        /// <summary>
        /// Set only at the end of a successful prijavaNaServer. While it is false,
        /// timerPrijava_Elapsed keeps retrying.
        /// </summary>
        private bool prijavaNaServerObavljena = false;
        /// <summary>
        /// Runs on a worker thread. It registers with the cloud using the licence expiry, then
        /// fetches pending messages. Each message is deactivated in the local MESSAGES table before
        /// it is shown. Only after all messages are handled does it set the success flag and stop
        /// the timer. An exception at any step is logged, and the next tick retries. Messages
        /// handled before the failure were already set inactive.
        /// </summary>
        public void prijavaNaServer()
        {
            try
            {
                syncCloud.SyncCloudPrijava(datumIstekaLicence);

                List<string[]> messages = syncCloud.SyncCloudMessages();
                if (messages != null && messages.Count > 0)
                {
                    foreach (string[] message in messages)
                    {
                        // The id is placed inside a SQL string literal, so each single quote is
                        // doubled. For example, O'B becomes O''B. A null id concatenates as an
                        // empty string, which gives WHERE ID = ''.
                        string id = message[0] == null ? null : message[0].Replace("'", "''");
                        DataManager.ExecuteNonQuery(Konstante.connString, "UPDATE MESSAGES SET ACTIVE = 0 WHERE ID = '" + id + "'", true);
                        Konstante.porukaUpozorenjaVelika(message[1], true, false, Konstante.GetTranslation("ALERT"), true);
                    }
                }

                prijavaNaServerObavljena = true;
                timerPrijava.Stop();
            }
            catch (Exception ex)
            {
                Konstante.loggerAlmeNix.Debug("PrijavaNaServer: ", ex);
            }
        }
        /// <summary>
        /// Runs on a thread-pool thread when the timer fires. It starts a dedicated thread with the
        /// application's language settings applied, but only until the server has answered once.
        /// </summary>
        private void timerProvjeraBlokiranosti_Elapsed(object sender, EventArgs e)
        {
            if (!provjeraBlokiranostiProcitanoSaServera)
            {
                try
                {
                    Thread thread = new Thread(provjeraBlokiranostiMethod);
                    Konstante.setThreadLanguage(thread);
                    thread.Start();
                }
                catch (Exception ex)
                {
                    Konstante.loggerAlmeNix.Debug("ProvjeraBlokiranosti: ", ex);
                }
            }
        }
        /// <summary>
        /// Three pieces of state are kept here. provjeraBlokiranosti makes the Activation check run
        /// at most once. provjeraBlokiranostiProcitanoSaServera records that the server gave a
        /// non-null answer. provjeraBlokiranostiResult keeps that raw answer for the check.
        /// </summary>
        private bool provjeraBlokiranosti = false;
        private bool provjeraBlokiranostiProcitanoSaServera = false;
        private string provjeraBlokiranostiResult = "";
        private void provjeraBlokiranostiMethod()
        {
            try
            {
                // A null result means no usable answer. The flags stay false, the timer keeps
                // running, and the next Elapsed tries again. A non-null result, even an empty one,
                // ends the polling.
                provjeraBlokiranostiResult = syncCloud.SyncCloudBlockedList();
                if (provjeraBlokiranostiResult != null)
                {
                    provjeraBlokiranostiProcitanoSaServera = true;
                    provjeriBlokiraneKorisnike();
                    timerProvjeraBlokiranosti.Stop();
                }
            }
            catch (Exception ex)
            {
                Konstante.loggerAlmeNix.Debug("ProvjeraBlokiranosti: ", ex);
            }
        }
        /// <summary>
        /// The guard at the top makes repeated calls harmless. Activation.provjeraBlokiranosti runs
        /// once per form instance, with the stored server answer and the current time.
        /// </summary>
        private void provjeriBlokiraneKorisnike()
        {
            if (provjeraBlokiranosti)
                return;

            if (provjeraBlokiranostiProcitanoSaServera)
            {
                Activation.provjeraBlokiranosti(provjeraBlokiranostiResult, DateTime.Now);
                provjeraBlokiranosti = true;
            }
        }

        /// <summary>
        /// Disposes the form directly instead of calling Close.
        /// </summary>
        private void izlazToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Dispose();
        }

        private void buttonIzradaPonude_Click(object sender, EventArgs e)
        {
            this.izradaPonude();
        }

        /// <summary>
        /// Shared by button28 and the plain offer-creation menu item. The customer dialog is modal,
        /// and the offer editor opens as an MDI child only after OK. Cancel does nothing further.
        /// </summary>
        private void izradaPonude()
        {

            FormStranka Form1 = new FormStranka();
            if (Form1.ShowDialog() == DialogResult.OK)
            {
                FormIzradaPonude Form = new FormIzradaPonude(Konstante.ponudaVrstaDokumentaPonuda);
                Form.MdiParent = this;
                Form.Show();
                Form.Focus();
            }
        }

        /// <summary>
        /// Shared by button29 and the issued-offers menu item. The same wait-cursor pattern repeats
        /// in many handlers below. The cursor and status text change first, DoEvents repaints them,
        /// and finally restores both whether the form's constructor succeeded or threw.
        /// </summary>
        private void buttonPonude_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            this.toolStripStatusLabel1.Text = "Čitam podatke iz baze...";
            // Without this call the status label would not repaint before the form constructor
            // blocks the UI thread while it reads the database.
            Application.DoEvents();
            try
            {
                FormPonude Form = new FormPonude(Konstante.ponudaVrstaDokumentaPonuda);
                Form.MdiParent = this;
                Form.Show();
                Form.Focus();
            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.ToString());
            }
            finally
            {
                this.Cursor = Cursors.Default;
                this.toolStripStatusLabel1.Text = "Spreman...";
            }
        }

        /// <summary>
        /// Shared by button2 and the plain invoice-creation menu item. The customer dialog starts
        /// with the DEFAULT_PRAVNA_OSOBA_KOD_IZRADE_RACUNA setting. The invoice editor opens as an
        /// MDI child only after the dialog returns OK.
        /// </summary>
        private void buttonIzradaRacuna_Click(object sender, EventArgs e)
        {

            this.Cursor = Cursors.WaitCursor;
            this.toolStripStatusLabel1.Text = "Čitam podatke iz baze...";
            Application.DoEvents();
            try
            {
                FormStranka Form1 = new FormStranka(PodaciOTvrtci.DEFAULT_PRAVNA_OSOBA_KOD_IZRADE_RACUNA);
                if (Form1.ShowDialog() == DialogResult.OK)
                {
                    FormIzradaRacuna Form = new FormIzradaRacuna();
                    Form.MdiParent = this;
                    Form.Show();
                    Form.Focus();
                }
            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.ToString());
            }
            finally
            {
                this.Cursor = Cursors.Default;
                this.toolStripStatusLabel1.Text = "Spreman...";
            }
        }

        /// <summary>
        /// Shared by button4 and the issued-invoices menu item. It opens the invoice list as an MDI
        /// child. Any exception is shown as its full text.
        /// </summary>
        private void buttonRacuni_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            this.toolStripStatusLabel1.Text = "Čitam podatke iz baze...";
            Application.DoEvents();
            try
            {
                FormRacuni Form = new FormRacuni();
                Form.MdiParent = this;
                Form.Show();
                Form.Focus();
            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.ToString());
            }
            finally
            {
                this.Cursor = Cursors.Default;
                this.toolStripStatusLabel1.Text = "Spreman...";
            }
        }

        /// <summary>
        /// Shared by button3 and the employees menu item. It follows the same wait-cursor and
        /// MDI-child pattern.
        /// </summary>
        private void buttonZaposleni_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            this.toolStripStatusLabel1.Text = "Čitam podatke iz baze...";
            Application.DoEvents();
            try
            {
                FormZaposleni Form = new FormZaposleni();
                Form.MdiParent = this;
                Form.Show();
                Form.Focus();
            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.ToString());
            }
            finally
            {
                this.Cursor = Cursors.Default;
                this.toolStripStatusLabel1.Text = "Spreman...";
            }
        }

        /// <summary>
        /// Shared by button14 and the customers menu item. Here FormStranka opens as a non-modal
        /// MDI child for browsing. The creation handlers show it instead as a modal dialog before
        /// opening an editor.
        /// </summary>
        private void buttonStranke_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            this.toolStripStatusLabel1.Text = "Čitam podatke iz baze...";
            Application.DoEvents();
            try
            {
                FormStranka Form = new FormStranka();
                Form.MdiParent = this;
                Form.Show();
                Form.Focus();
            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.ToString());
            }
            finally
            {
                this.Cursor = Cursors.Default;
                this.toolStripStatusLabel1.Text = "Spreman...";
            }
        }

        /// <summary>
        /// Shared by button5 and the items menu item. It opens the items list as an MDI child.
        /// </summary>
        private void buttonMaterijali_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            this.toolStripStatusLabel1.Text = "Čitam podatke iz baze...";
            Application.DoEvents();
            try
            {
                FormMaterijali Form = new FormMaterijali(true, -1);
                Form.MdiParent = this;
                Form.Show();
                Form.Focus();
            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.ToString());
            }
            finally
            {
                this.Cursor = Cursors.Default;
                this.toolStripStatusLabel1.Text = "Spreman...";
            }
        }

        private void buttonKategorijeMaterijala_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            this.toolStripStatusLabel1.Text = "Čitam podatke iz baze...";
            Application.DoEvents();
            try
            {
                FormKategorijaMaterijala Form = new FormKategorijaMaterijala();
                Form.MdiParent = this;
                Form.Show();
                Form.Focus();
            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.ToString());
            }
            finally
            {
                this.Cursor = Cursors.Default;
                this.toolStripStatusLabel1.Text = "Spreman...";
            }
        }

        /// <summary>
        /// Shared by button6 and the works-and-services menu item. It opens that list as an MDI
        /// child.
        /// </summary>
        private void buttonRadovi_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            this.toolStripStatusLabel1.Text = "Čitam podatke iz baze...";
            Application.DoEvents();
            try
            {
                FormRadovi Form = new FormRadovi();
                Form.MdiParent = this;
                Form.Show();
                Form.Focus();
            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.ToString());
            }
            finally
            {
                this.Cursor = Cursors.Default;
                this.toolStripStatusLabel1.Text = "Spreman...";
            }
        }

        private void buttonKategorijeRadova_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            this.toolStripStatusLabel1.Text = "Čitam podatke iz baze...";
            Application.DoEvents();
            try
            {
                FormKategorijaRadova Form = new FormKategorijaRadova();
                Form.MdiParent = this;
                Form.Show();
                Form.Focus();
            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.ToString());
            }
            finally
            {
                this.Cursor = Cursors.Default;
                this.toolStripStatusLabel1.Text = "Spreman...";
            }
        }

        private void buttonPošte_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            this.toolStripStatusLabel1.Text = "Čitam podatke iz baze...";
            Application.DoEvents();
            try
            {
                FormPoste Form = new FormPoste(false);
                Form.MdiParent = this;
                Form.Show();
                Form.Focus();
            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.ToString());
            }
            finally
            {
                this.Cursor = Cursors.Default;
                this.toolStripStatusLabel1.Text = "Spreman...";
            }
        }

        /// <summary>
        /// Opens the warehouses list as an MDI child, reached from the warehouse menu item.
        /// </summary>
        private void buttonSkladista_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            this.toolStripStatusLabel1.Text = "Čitam podatke iz baze...";
            Application.DoEvents();
            try
            {
                FormSkladista Form = new FormSkladista();
                Form.MdiParent = this;
                Form.Show();
                Form.Focus();
            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.ToString());
            }
            finally
            {
                this.Cursor = Cursors.Default;
                this.toolStripStatusLabel1.Text = "Spreman...";
            }
        }

        /// <summary>
        /// Shared by button10 and the stock-state menu item. It opens the stock view as an MDI
        /// child.
        /// </summary>
        private void buttonStanjaSkladišta_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            this.toolStripStatusLabel1.Text = "Čitam podatke iz baze...";
            Application.DoEvents();
            try
            {
                FormStanjeSkladista Form = new FormStanjeSkladista();
                Form.MdiParent = this;
                Form.Show();
                Form.Focus();
            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.ToString());
            }
            finally
            {
                this.Cursor = Cursors.Default;
                this.toolStripStatusLabel1.Text = "Spreman...";
            }
        }

        /// <summary>
        /// Keeps the toolbar button's check mark in step with the visibility of the left panel. The
        /// designer starts both as shown and checked.
        /// </summary>
        private void toolStripButton1_Click(object sender, EventArgs e)
        {

            if (this.panel1.Visible)
            {
                this.panel1.Visible = false;
                this.toolStripButton1.Checked = false;
            }
            else
            {
                this.toolStripButton1.Checked = true;
                this.panel1.Visible = true;
            }
        }

        /// <summary>
        /// Exit button on the toolbar, also reached from the base close button and from Escape. In
        /// small-receipt mode, read here from the static flags and not from maliRacuni1, it
        /// restores the deferred-fiscalisation value saved by the constructor and disposes without
        /// asking. Otherwise it asks first.
        /// </summary>
        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            if (PodaciOTvrtci.maliRacuni || PodaciOTvrtci.maliRacuni2)
            {
                // The value goes back before Dispose, so the code that opened this window in
                // small-receipt mode finds the flag as it was before.
                PodaciOTvrtci.FISKALIZIRAJ_NAKADNO = this.oldFiskalizirajNaknadno;
                this.Dispose();
            }
            else
            {
                DialogResult Result = Konstante.porukaUpozorenjaYes_No(Konstante.GetTranslation("MessageDoYouWantToExitApp"), true, "DA", "NE");
                if (Result == DialogResult.OK)
                {
                    this.Dispose();
                }
            }
        }

        /// <summary>
        /// Routes the base form's close button through toolStripButton2_Click, so the small-receipt
        /// flag restore and the exit question apply there too.
        /// </summary>
        protected override void buttonCloseForm_Click(object sender, EventArgs e)
        {
            this.toolStripButton2_Click(sender, e);
        }

        /// <summary>
        /// The File menu exit always asks, even in small-receipt mode. It does not restore the
        /// saved deferred-fiscalisation value.
        /// </summary>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DialogResult Result = Konstante.porukaUpozorenjaYes_No(Konstante.GetTranslation("MessageDoYouWantToExitApp"), true, "DA", "NE");
            if (Result == DialogResult.OK)
            {
                this.Dispose();
            }
        }

        private void webHelpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormPomoc Form = new FormPomoc();
            Form.MdiParent = this;
            Form.Show();
            Form.Focus();
        }

        /// <summary>
        /// Opens the administration window as an MDI child.
        /// </summary>
        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            FormAdmin Form = new FormAdmin();
            Form.MdiParent = this;
            Form.Show();
            Form.Focus();
        }

        /// <summary>
        /// Forms opened without an MdiParent, like this one, appear as separate top-level windows
        /// and can be moved outside the main window.
        /// </summary>
        private void etiketeMaloprodajaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormPrintanjeEtiketa Form = new FormPrintanjeEtiketa();
            Form.Show();
        }

        /// <summary>
        /// Shared target of the per-bill ledger menu item. It opens as a separate window.
        /// </summary>
        private void knjigaPrometaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormKnjigaPrometa Form = new FormKnjigaPrometa();
            Form.Show();
        }

        private void grafArtikliUslugeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormOdnosRadaIMaterijala Form = new FormOdnosRadaIMaterijala();
            Form.MdiParent = this;
            Form.Show();
            Form.Focus();
        }

        private void oNamaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormONama Form = new FormONama();
            Form.ShowDialog();
        }

        /// <summary>
        /// The receipt type comes first from a modal dialog. The simplified-entry form gets false
        /// as its second argument, and the import menu item passes true to the same form.
        /// Cancelling the type dialog opens nothing.
        /// </summary>
        private void buttonKalkulacije_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            this.toolStripStatusLabel1.Text = "Čitam podatke iz baze...";
            Application.DoEvents();

            try
            {
                FormIzborVrstePrimke Form1 = new FormIzborVrstePrimke();
                if (Form1.ShowDialog() == DialogResult.OK)
                {
                    FormKalkulacijeJednostavnijiUnos Form = new FormKalkulacijeJednostavnijiUnos(Form1.vrstaPrimke, false);
                    Form.MdiParent = this;
                    Form.Show();
                    Form.Focus();
                }
            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.ToString());
            }
            finally
            {
                this.Cursor = Cursors.Default;
                this.toolStripStatusLabel1.Text = "Spreman...";
            }
        }

        /// <summary>
        /// Opens the suppliers list as an MDI child, without the wait-cursor pattern.
        /// </summary>
        private void buttonDobavljaci_Click(object sender, EventArgs e)
        {
            FormDobavljaci Form = new FormDobavljaci();
            Form.MdiParent = this;
            Form.Show();
            Form.Focus();
        }

        private void kalkulacijeprimkeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.buttonKalkulacije_Click(sender, e);
        }

        /// <summary>
        /// Passes nulls because the target never reads sender or e.
        /// </summary>
        private void dobavljačiToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.buttonDobavljaci_Click(null, null);
        }

        private void cjenikMaterijalaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormCjenikMaterijala Form = new FormCjenikMaterijala();
            Form.MdiParent = this;
            Form.Show();
            Form.Focus();
        }

        private void buttonCjenikMaterijala_Click(object sender, EventArgs e)
        {
            this.cjenikMaterijalaToolStripMenuItem_Click(sender, e);
        }

        /// <summary>
        /// In full mode, the exit question is asked here. Any answer but OK sets e.Cancel, which
        /// keeps the window open. With maliRacuni1 true, closing goes ahead without asking.
        /// </summary>
        private void GlavniForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.maliRacuni1)
            {
                //ako je mali račun onda nemoj prikazat upit
            }
            else
            {
                DialogResult Result = Konstante.porukaUpozorenjaYes_No(Konstante.GetTranslation("MessageDoYouWantToExitApp"), true, "DA", "NE");
                if (Result == DialogResult.OK)
                {

                }
                else
                {
                    e.Cancel = true;
                }
            }
        }

        private void ispisStanjaSkladištaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormIzaberiSkladiste Form = new FormIzaberiSkladiste();
            Form.Show();
        }

        /// <summary>
        /// DoEvents runs after MdiParent is set and before Show, so pending paint messages are
        /// handled before the child form appears.
        /// </summary>
        private void buttonKarticaArtikla_Click(object sender, EventArgs e)
        {
            FormKarticaArt Form = new FormKarticaArt();
            Form.MdiParent = this;
            Application.DoEvents();
            Form.Show();
            Form.Focus();
        }

        private void karticaArtiklaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.buttonKarticaArtikla_Click(sender, e);
        }

        /// <summary>
        /// The date range comes first. The wait cursor covers only the building and showing of the
        /// report, and it is reset in finally, even when the report throws.
        /// </summary>
        private void knjigaPopisaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormIzborDatumaUniverzalniOdDo Form1 = new FormIzborDatumaUniverzalniOdDo(false);
            if (Form1.ShowDialog() == DialogResult.OK)
            {
                this.Cursor = Cursors.WaitCursor;
                Application.DoEvents();

                try
                {
                    FormKnjigaPopisaReport form = new FormKnjigaPopisaReport(Form1.datumOd, Form1.datumDo);
                    form.Show();
                    form.Focus();
                }
                catch (Exception Err)
                {
                    MessageBox.Show(Err.ToString());
                }
                finally
                {
                    this.Cursor = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Only after the user confirms, GodisnjaInventura moves all items into the first receipt
        /// as opening stock. The receipt-calculation flow then opens so the result can be checked.
        /// Declining changes nothing.
        /// </summary>
        private void buttonGodisnjaInventura_Click(object sender, EventArgs e)
        {
            if (Konstante.porukaUpozorenjaYes_No(Konstante.GetTranslation("MessageThisActionWillStartProcessOfMovingItemsInFirstReceipt"), true, "DA", "NE") == DialogResult.OK)
            {
                GodisnjaInventura gi = new GodisnjaInventura();
                gi.prebaciSveArtikleUPrvuPrimku_PocetnoStanje();
                this.buttonKalkulacije_Click(sender, e);
            }
        }

        private void godišnjaInventuraToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.buttonGodisnjaInventura_Click(sender, e);
        }

        /// <summary>
        /// Opens the archive window without setPath, unlike the reminder in Load, so the window
        /// starts with its own default location.
        /// </summary>
        private void arhiviranjeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormArhivaPodataka Form = new FormArhivaPodataka();
            Form.Show();
            Form.Focus();
        }

        private void karticaArtiklaToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            this.buttonKarticaArtikla_Click(sender, e);
        }

        /// <summary>
        /// Shared with toolStripMenuItem4. It opens the stock view with purchase and sale prices as
        /// an MDI child.
        /// </summary>
        private void buttonStanjeSkladistaCijene_Click(object sender, EventArgs e)
        {
            FormStanjeSkladistaNabavnaProdajnaCijena Form = new FormStanjeSkladistaNabavnaProdajnaCijena();
            Form.MdiParent = this;
            Form.Show();
            Form.Focus();
        }

        private void toolStripMenuItem4_Click(object sender, EventArgs e)
        {
            this.buttonStanjeSkladistaCijene_Click(sender, e);
        }

        /// <summary>
        /// The suggested range runs from the first of the current month to now. For example, on the
        /// 17th it covers the 1st to the 17th, and the user can change it before pressing OK.
        /// </summary>
        private void terenskiDodatakToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormIzborDatumaUniverzalniOdDo Form1 = new FormIzborDatumaUniverzalniOdDo(new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1), DateTime.Now, false);
            if (Form1.ShowDialog() == DialogResult.OK)
            {
                FormTerenskiDodatakReport report = new FormTerenskiDodatakReport(Form1.datumOd, Form1.datumDo);
                report.Show();
            }
        }

        /// <summary>
        /// The suggested range runs from January 1 of the current year to now. The final false
        /// selects the unpaid-bills view. The paid-bills handler below passes true to the same
        /// report.
        /// </summary>
        private void pregledNeplaćenihToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            FormIzborDatumaUniverzalniOdDo Form1 = new FormIzborDatumaUniverzalniOdDo(new DateTime(DateTime.Now.Year, 1, 1), DateTime.Now, true);
            if (Form1.ShowDialog() == DialogResult.OK)
            {
                FormPlaceniNeplaceniRacuniReport report = new FormPlaceniNeplaceniRacuniReport(Form1.datumOd, Form1.datumDo, false);
                report.Show();
            }
        }

        private void pregledPlaćenihToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormIzborDatumaUniverzalniOdDo Form1 = new FormIzborDatumaUniverzalniOdDo(new DateTime(DateTime.Now.Year, 1, 1), DateTime.Now, true);
            if (Form1.ShowDialog() == DialogResult.OK)
            {
                FormPlaceniNeplaceniRacuniReport report = new FormPlaceniNeplaceniRacuniReport(Form1.datumOd, Form1.datumDo, true);
                report.Show();
            }
        }

        /// <summary>
        /// Same year-to-date default. The report groups turnover by staff.
        /// </summary>
        private void pregledPrometaPoOsobljuToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormIzborDatumaUniverzalniOdDo Form1 = new FormIzborDatumaUniverzalniOdDo(new DateTime(DateTime.Now.Year, 1, 1), DateTime.Now, false);
            if (Form1.ShowDialog() == DialogResult.OK)
            {
                PregledPrometaPoOsobljuReport report = new PregledPrometaPoOsobljuReport(Form1.datumOd, Form1.datumDo);
                report.Show();
            }
        }

        private void pregledPrometaPoStrankamaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormIzborDatumaUniverzalniOdDo Form1 = new FormIzborDatumaUniverzalniOdDo(new DateTime(DateTime.Now.Year, 1, 1), DateTime.Now, false);
            if (Form1.ShowDialog() == DialogResult.OK)
            {
                PregledPrometaPoStrankamaReport report = new PregledPrometaPoStrankamaReport(Form1.datumOd, Form1.datumDo);
                report.Show();
            }
        }

        /// <summary>
        /// The dialog's own default range is used. The report shows daily turnover from small
        /// receipts.
        /// </summary>
        private void dnevniPrometToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormIzborDatumaUniverzalniOdDo Form1 = new FormIzborDatumaUniverzalniOdDo(false);
            if (Form1.ShowDialog() == DialogResult.OK)
            {
                FormDnevniPrometMaliRacuni report = new FormDnevniPrometMaliRacuni(Form1.datumOd, Form1.datumDo);
                report.Show();
            }
        }

        /// <summary>
        /// Opens the small-receipts retail form as its own window. The true argument is passed
        /// through unchanged.
        /// </summary>
        private void načinKlasičnaMaloprodajaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormRacuniMali form = new FormRacuniMali(true);
            form.Show();
        }

        private void porukeNaMalimRačunimaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormPorukeNaRacunu report = new FormPorukeNaRacunu();
            report.Show();
        }

        private void ispisObavijestiONeplaćenimRačunimToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormIzborDatumaUniverzalniOdDo Form1 = new FormIzborDatumaUniverzalniOdDo(true);
            if (Form1.ShowDialog() == DialogResult.OK)
            {
                IspisObavijestiNepRacuniReport report = new IspisObavijestiNepRacuniReport(Form1.datumOd, Form1.datumDo);
                report.Show();
            }
        }

        private void inventureToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormInventure Form = new FormInventure();
            Form.Show();
        }

        /// <summary>
        /// Month-to-date default, as in the field-allowance report. The report shows turnover by
        /// hour.
        /// </summary>
        private void prometPoSatimaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormIzborDatumaUniverzalniOdDo Form1 = new FormIzborDatumaUniverzalniOdDo(new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1), DateTime.Now, false);
            if (Form1.ShowDialog() == DialogResult.OK)
            {
                FormPrometPoSatima report = new FormPrometPoSatima(Form1.datumOd, Form1.datumDo);
                report.Show();
            }
        }

        /// <summary>
        /// The wait cursor covers only the constructor and Show of the order report.
        /// </summary>
        private void ispisNarudžbeAritkalaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            FormIspisNarudbze report = new FormIspisNarudbze();
            report.Show();
            this.Cursor = Cursors.Default;
        }

        private void dugoviToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormDugovanja Form = new FormDugovanja();
            Form.MdiParent = this;
            Application.DoEvents();
            Form.Show();
            Form.Focus();
        }

        /// <summary>
        /// Reads POS item sales for the chosen range. A null or empty table gets a message instead
        /// of a printout. The cursor is reset in both branches.
        /// </summary>
        private void ispisProdanihArtikalaPOSToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormIzborDatumaUniverzalniOdDo Form1 = new FormIzborDatumaUniverzalniOdDo(false);
            if (Form1.ShowDialog() == DialogResult.OK)
            {
                this.Cursor = Cursors.WaitCursor;
                DataTable dtArtikli = new PrometManagerMaliRacuni().vratiPrometPoArtiklima(Form1.datumOd, Form1.datumDo);
                if (dtArtikli == null || dtArtikli.Rows.Count == 0)
                {
                    Konstante.porukaUpozorenja(Konstante.GetTranslation("ThereAreNoItemsSoldForTheSelectedPeriod"));
                }
                else
                {
                    new IspisUgostiteljstvo().ispisPrometaPoArtiklimaMaliRacuni(dtArtikli, Form1.datumOd, Form1.datumDo);
                }
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// The two summary handlers share the same date dialog. One report shows purchase prices
        /// only, the other purchase and sale prices.
        /// </summary>
        private void samoNabavneCijeneToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormIzborDatumaUniverzalniOdDo Form1 = new FormIzborDatumaUniverzalniOdDo(false);
            if (Form1.ShowDialog() == DialogResult.OK)
            {
                this.Cursor = Cursors.WaitCursor;
                FormPregledKalkulacijaReport Report = new FormPregledKalkulacijaReport(Form1.datumOd, Form1.datumDo);
                Report.Show();
                this.Cursor = Cursors.Default;
            }
        }

        private void nabavneIProdajneCijeneToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormIzborDatumaUniverzalniOdDo Form1 = new FormIzborDatumaUniverzalniOdDo(false);
            if (Form1.ShowDialog() == DialogResult.OK)
            {
                this.Cursor = Cursors.WaitCursor;
                FormPregledKalkulacijaReportIProdajneCijene Report = new FormPregledKalkulacijaReportIProdajneCijene(Form1.datumOd, Form1.datumDo);
                Report.Show();
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Overrides the base form's key handler so it only runs checkActivationKeys. Whatever the
        /// base handler would do is replaced.
        /// </summary>
        protected override void FormParent_KeyDown(object sender, KeyEventArgs e)
        {
            this.checkActivationKeys(sender, e);
        }

        /// <summary>
        /// KeyPreview is set in the designer, so the form sees keys before the focused control
        /// does. Escape goes through the same path as the close button.
        /// </summary>
        private void GlavniForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (Konstante.SKeyDown(e))
            {
                if (e.Control && e.Alt)
                {
                }
            }
            else if (Konstante.ESCKeyDown(e))
            {
                this.buttonCloseForm_Click(null, null);
            }
        }

        /// <summary>
        /// The last index that was actually applied. It is -1 until Load sets 0, and it is the
        /// target the handler falls back to when a switch is refused.
        /// </summary>
        private int comboBoxMrezniAdministratorSelectedIndex = -1;
        /// <summary>
        /// While MDI children are open, the switch is refused. The handler warns and sets the old
        /// index back, and that assignment raises this event again. The flag makes the second,
        /// self-caused call do nothing and clear itself. Example: stored index 0, user picks 2 with
        /// a child open. The flag becomes true, a warning shows, SelectedIndex returns to 0, and
        /// the repeat call resets the flag.
        /// </summary>
        private void comboBoxMrezniAdministrator_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.MdiChildren.Length != 0)
            {
                if (comboBoxMrezniAdministratorChangeMdiOpened)
                {
                    comboBoxMrezniAdministratorChangeMdiOpened = false;
                }
                else
                {
                    comboBoxMrezniAdministratorChangeMdiOpened = true;

                    Konstante.porukaUpozorenja(Konstante.GetTranslation("CloseAnyOpenWindowsThatAreConnectedToTheOldBaseBeforeChangingTheNetworkBase"));
                    this.comboBoxMrezniAdministrator.SelectedIndex = comboBoxMrezniAdministratorSelectedIndex;
                }
            }
            else
            {
                try
                {
                    this.Cursor = Cursors.WaitCursor;
                    // The new index is recorded before parsing. If parsing then fails, a later
                    // refused switch reverts to this index and not to the database actually in
                    // use.
                    comboBoxMrezniAdministratorSelectedIndex = comboBoxMrezniAdministrator.SelectedIndex;
                    string value = ((Konstante.ComboboxItem)comboBoxMrezniAdministrator.SelectedItem).Value.ToString();

                    // Value has the form "<database>==<folder>". The "==" is turned into '|' and
                    // split: the first part names the database, the second becomes the application
                    // folder. A value without "==" makes mreza[1] throw, and the empty catch swallows that.
                    string[] mreza = value.Replace("==", "|").Split('|');
                    // Changing the database and appFolder first matters, because the reload below
                    // reads all settings and data from the newly selected location.
                    Konstante.connString = Konstante.connString.Replace("Catalog=" + Konstante.BazaNaziv(), "Catalog=" + mreza[0]);
                    Konstante.appFolder = mreza[1];

                    // Reloads every setting from the newly selected database and folder, then
                    // refreshes the images. Until this finishes, the static settings still
                    // describe the previous database.
                    new PostavkeIPodaciMan().procitajSvePodatke();
                    Konstante.refreshImages();
                    this.Cursor = Cursors.Default;
                }
                catch { }
            }
        }

        /// <summary>
        /// Same type dialog as buttonKalkulacije_Click, but it opens the standard calculation form
        /// instead of the simplified one.
        /// </summary>
        private void toolStripMenuItemKalkulacijeStandard_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            this.toolStripStatusLabel1.Text = "Čitam podatke iz baze...";
            Application.DoEvents();
            try
            {
                FormIzborVrstePrimke Form1 = new FormIzborVrstePrimke();
                if (Form1.ShowDialog() == DialogResult.OK)
                {
                    FormKalkulacije Form = new FormKalkulacije(Form1.vrstaPrimke);
                    Form.MdiParent = this;
                    Form.Show();
                    Form.Focus();
                }
            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.ToString());
            }
            finally
            {
                this.Cursor = Cursors.Default;
                this.toolStripStatusLabel1.Text = "Spreman...";
            }
        }

        /// <summary>
        /// Year-to-date default. The report lists wholesale bills.
        /// </summary>
        private void pregledVeleprodajnihRačunaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormIzborDatumaUniverzalniOdDo Form1 = new FormIzborDatumaUniverzalniOdDo(new DateTime(DateTime.Now.Year, 1, 1), DateTime.Now, false);
            if (Form1.ShowDialog() == DialogResult.OK)
            {
                PregledVeleprodajnihRacunaReport report = new PregledVeleprodajnihRacunaReport(Form1.datumOd, Form1.datumDo);
                report.Show();
            }
        }

        private void pojedinačniPregledToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormPregledZapisnikaOPromjeniCijene Form = new FormPregledZapisnikaOPromjeniCijene();
            Form.Show();
            Form.Focus();
        }

        /// <summary>
        /// The default range is today to today. The report is the price-change recap.
        /// </summary>
        private void rekapitulacijaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormIzborDatumaUniverzalniOdDo Form1 = new FormIzborDatumaUniverzalniOdDo(DateTime.Now, DateTime.Now, false);
            if (Form1.ShowDialog() == DialogResult.OK)
            {
                ReportRekapitulacijaZPC report = new ReportRekapitulacijaZPC(Form1.datumOd, Form1.datumDo);
                report.Show();
            }
        }

        /// <summary>
        /// Opens the same business-premises form as the working-hours menu handler further down.
        /// </summary>
        private void prijavaPoslovnogProstoraToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var fiskalizacija = new AlmeNix.Fiskalizacija.FormPoslovniProstor();
            fiskalizacija.Show();
        }

        /// <summary>
        /// Opens the same protective-code form as the handler wired to
        /// provjeraZaštitnogKodaToolStripMenuItem1.
        /// </summary>
        private void provjeraZaštitnogKodaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var fiskalizacija = new AlmeNix.Fiskalizacija.FormRekreirajZKI();
            fiskalizacija.Show();
        }

        /// <summary>
        /// The menu item reaching this handler is visible only when AUTO_SERVIS is on, as set in
        /// Load.
        /// </summary>
        private void vozilaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormVozila Form = new FormVozila();
            Form.Show();
        }

        /// <summary>
        /// FormPonude serves several document lists. The document-type constant decides which one,
        /// here work orders. Offers, delivery notes and credit notes use the same form with other
        /// constants.
        /// </summary>
        private void buttonIzdaniNalozi_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            this.toolStripStatusLabel1.Text = "Čitam podatke iz baze...";
            Application.DoEvents();
            try
            {
                FormPonude Form = new FormPonude(Konstante.ponudaVrstaDokumentaNalog);
                Form.MdiParent = this;
                Form.Show();
                Form.Focus();
            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.ToString());
            }
            finally
            {
                this.Cursor = Cursors.Default;
                this.toolStripStatusLabel1.Text = "Spreman...";
            }
        }

        /// <summary>
        /// Work-order creation is the offer flow with another document type. The customer dialog
        /// comes first, and then the editor opens as an MDI child.
        /// </summary>
        private void buttonIzradaNaloga_Click(object sender, EventArgs e)
        {
            FormStranka Form1 = new FormStranka();
            if (Form1.ShowDialog() == DialogResult.OK)
            {
                FormIzradaPonude Form = new FormIzradaPonude(Konstante.ponudaVrstaDokumentaNalog);
                Form.MdiParent = this;
                Form.Show();
                Form.Focus();
            }
        }

        private void toolStripMenuItemIzradaNaloga_Click(object sender, EventArgs e)
        {

        }

        private void toolStripMenuItemIzdaniNalozi_Click(object sender, EventArgs e)
        {
            this.buttonIzdaniNalozi_Click(sender, e);
        }

        /// <summary>
        /// Today-to-today default. The report shows sales by item.
        /// </summary>
        private void prodajniPrometToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormIzborDatumaUniverzalniOdDo Form1 = new FormIzborDatumaUniverzalniOdDo(DateTime.Now, DateTime.Now, false);
            if (Form1.ShowDialog() == DialogResult.OK)
            {
                FormPrometPoArtiklimaReport report = new FormPrometPoArtiklimaReport(Form1.datumOd, Form1.datumDo);
                report.Show();
            }
        }

        private void prometSaMaržamaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormIzborDatumaUniverzalniOdDo Form1 = new FormIzborDatumaUniverzalniOdDo(DateTime.Now, DateTime.Now, false);
            if (Form1.ShowDialog() == DialogResult.OK)
            {
                FormPrometPoArtiklimaSaMarzomReport report = new FormPrometPoArtiklimaSaMarzomReport(Form1.datumOd, Form1.datumDo);
                report.Show();
            }
        }

        /// <summary>
        /// Today-to-today default. The report is the daily summary of the turnover ledger.
        /// </summary>
        private void knjigaPrometadnevnoZbirnoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormIzborDatumaUniverzalniOdDo Form1 = new FormIzborDatumaUniverzalniOdDo(DateTime.Now, DateTime.Now, false);
            if (Form1.ShowDialog() == DialogResult.OK)
            {
                FormReportKnjigaPrometaPoDanima report = new FormReportKnjigaPrometaPoDanima(Form1.datumOd, Form1.datumDo);
                report.Show();
            }
        }

        private void blagajnaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormBlagajnickiDnevnik Form = new FormBlagajnickiDnevnik();
            Form.Show();
        }

        /// <summary>
        /// Opens the shift turnover for the current day directly, with no date dialog.
        /// </summary>
        private void smjeneToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormDnevniPrometSmjeneMaliRacuni report = new FormDnevniPrometSmjeneMaliRacuni(DateTime.Now);
            report.Show();
        }

        /// <summary>
        /// Upgrade notes are shown once after the window first appears. The static text is then
        /// cleared, so another main window in the same process does not show them again.
        /// </summary>
        private void GlavniForm_Shown(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(PodaciOTvrtci.PorukeONadogradnjiMPV))
            {
                Konstante.porukaUpozorenjaVelika(PodaciOTvrtci.PorukeONadogradnjiMPV + PodaciOTvrtci.PorukeONadogradnjiVlasnik, true, false, Konstante.GetTranslation("NOTIFICATION"), true);
                PodaciOTvrtci.PorukeONadogradnjiMPV = String.Empty;
            }
        }

        /// <summary>
        /// The EU invoice kind is chosen before the customer. Kinds 1 and 2 require the chosen
        /// party, read from Posrednik.fizicka after the customer dialog, to have a VAT ID. Without
        /// one, the user is warned and nothing opens. Other kinds skip the check. The editor opens
        /// as a separate window, not an MDI child.
        /// </summary>
        private void izradaRačunaEUToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var izbornikVrsta = new FormIzborVrsteRacunaEU();
            if (izbornikVrsta.ShowDialog() == DialogResult.OK)
            {
                var kojuVrstuRacunaZeliNapraviti = izbornikVrsta.vrsta;
                var vrstaNapomena = izbornikVrsta.vrstaNapomena;
                FormStranka Form1 = new FormStranka(true);
                if (Form1.ShowDialog() == DialogResult.OK)
                {
                    if (kojuVrstuRacunaZeliNapraviti == 2 || kojuVrstuRacunaZeliNapraviti == 1)
                    {
                        if (String.IsNullOrEmpty(Posrednik.fizicka.VAT_ID))
                        {
                            Konstante.porukaUpozorenja(Konstante.GetTranslation("PartyYouChoseDontHaveAValidVatIdNumberAndTheBillWouldNotBeValid"));
                            return;
                        }
                    }

                    FormIzradaRacuna Form = new FormIzradaRacuna(true, kojuVrstuRacunaZeliNapraviti, vrstaNapomena);
                    Form.Show();
                    Form.Focus();
                }
            }
        }

        private void izradaRačunaGraditeljstvoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // This handler fixes kind 101 and the construction note. It does not use
            // FormIzborVrsteRacunaEU's kind dialog.
            var kojuVrstuRacunaZeliNapraviti = 101; //potvrda gradjevinske usluge
            var vrstaNapomena = FormIzborVrsteRacunaEU.napomenaGraditeljstvo();

            FormStranka Form1 = new FormStranka(true);
            if (Form1.ShowDialog() == DialogResult.OK)
            {
                // A warning appears only for a legal entity that has neither an OIB nor a VAT ID.
                // Having either one is enough, and private persons always pass.
                if (Posrednik.fizicka.Pravna && string.IsNullOrEmpty(Posrednik.fizicka.OIB) && string.IsNullOrEmpty(Posrednik.fizicka.VAT_ID))
                {
                    Konstante.porukaUpozorenja(Konstante.GetTranslation("PartyYouChoseDontHaveAValidVatIdNumberAndTheBillWouldNotBeValid"));
                }
                else
                {
                    FormIzradaRacuna Form = new FormIzradaRacuna(true, kojuVrstuRacunaZeliNapraviti, vrstaNapomena);
                    Form.Show();
                    Form.Focus();
                }
            }
        }

        /// <summary>
        /// Same as buttonKalkulacije_Click, except that the simplified form gets true as its second
        /// argument.
        /// </summary>
        private void kalkulacijeprimkeUvozToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            this.toolStripStatusLabel1.Text = "Čitam podatke iz baze...";
            Application.DoEvents();

            try
            {
                FormIzborVrstePrimke Form1 = new FormIzborVrstePrimke();
                if (Form1.ShowDialog() == DialogResult.OK)
                {
                    FormKalkulacijeJednostavnijiUnos Form = new FormKalkulacijeJednostavnijiUnos(Form1.vrstaPrimke, true);
                    Form.MdiParent = this;
                    Form.Show();
                    Form.Focus();
                }
            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.ToString());
            }
            finally
            {
                this.Cursor = Cursors.Default;
                this.toolStripStatusLabel1.Text = "Spreman...";
            }
        }

        private void rekapitulacijaSamoIzmjeneCijenaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormIzborDatumaUniverzalniOdDo Form1 = new FormIzborDatumaUniverzalniOdDo(DateTime.Now, DateTime.Now, false);
            if (Form1.ShowDialog() == DialogResult.OK)
            {
                ReportRekapitulacijaZPCsamoIzmjeneUCijeniku report = new ReportRekapitulacijaZPCsamoIzmjeneUCijeniku(Form1.datumOd, Form1.datumDo);
                report.Show();
            }
        }

        /// <summary>
        /// Issued delivery notes, using the shared FormPonude list with the delivery-note type.
        /// </summary>
        private void izdaneOtpremniceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            this.toolStripStatusLabel1.Text = "Čitam podatke iz baze...";
            Application.DoEvents();
            try
            {
                FormPonude Form = new FormPonude(Konstante.ponudaVrstaDokumentaOtpremnica);
                Form.MdiParent = this;
                Form.Show();
                Form.Focus();
            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.ToString());
            }
            finally
            {
                this.Cursor = Cursors.Default;
                this.toolStripStatusLabel1.Text = "Spreman...";
            }
        }

        private void izradaOtpremniceToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Issued credit notes, using the shared FormPonude list with the credit-note type.
        /// </summary>
        private void izdanaKnjižnaOdobrenjaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            this.toolStripStatusLabel1.Text = "Čitam podatke iz baze...";
            Application.DoEvents();
            try
            {
                FormPonude Form = new FormPonude(Konstante.ponudaVrstaDokumentaKnjiznoOdobrenje);
                Form.MdiParent = this;
                Form.Show();
                Form.Focus();
            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.ToString());
            }
            finally
            {
                this.Cursor = Cursors.Default;
                this.toolStripStatusLabel1.Text = "Spreman...";
            }
        }

        /// <summary>
        /// Opens the incoming and outgoing documents search as an MDI child, behind the wait-cursor
        /// pattern. buttonPretrazivanjeUlaznoIzlaznih reaches it too.
        /// </summary>
        private void pregledUlaznoIzlaznihDokumenataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            this.toolStripStatusLabel1.Text = "Čitam podatke iz baze...";
            Application.DoEvents();
            try
            {
                FormPregledUlaznoIzaznihDokumenata Form = new FormPregledUlaznoIzaznihDokumenata();
                Form.MdiParent = this;
                Form.Show();
                Form.Focus();
            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.ToString());
            }
            finally
            {
                this.Cursor = Cursors.Default;
                this.toolStripStatusLabel1.Text = "Spreman...";
            }
        }

        private void buttonPretrazivanjeUlaznoIzlaznih_Click(object sender, EventArgs e)
        {
            this.pregledUlaznoIzlaznihDokumenataToolStripMenuItem_Click(null, null);
        }

        private void pregledProdajeRobeSaKomisijeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The default range is the previous month. January wraps to December of the previous
            // year. For example, on the 15th of January the range is 1 to 31 December.
            DateTime datumOd = DateTime.Now.Month != 1 ? new DateTime(DateTime.Now.Year, DateTime.Now.Month - 1, 1) : new DateTime(DateTime.Now.Year - 1, 12, 1);
            DateTime datumDo = datumOd.AddMonths(1).AddDays(-1);
            // From the 28th on, the current month is suggested instead, from its 1st to its last
            // day as given by DaysInMonth. For February in a leap year, that is the 1st to the
            // 29th.
            if (DateTime.Now.Day >= 28)
            {
                datumOd = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
                datumDo = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.DaysInMonth(DateTime.Now.Year, DateTime.Now.Month));
            }
            FormIzborDatumaUniverzalniOdDo Form1 = new FormIzborDatumaUniverzalniOdDo(datumOd, datumDo, false);
            if (Form1.ShowDialog() == DialogResult.OK)
            {
                PregledOdjavaKomisijeReport report = new PregledOdjavaKomisijeReport(Form1.datumOd, Form1.datumDo);
                report.Show();
            }
        }

        private void izradaPonudeToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            this.izradaPonude();
        }

        private void izradaPonudeGraditeljstvoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.izradaDokumentaGraditeljstvo(Konstante.ponudaVrstaDokumentaPonuda);
        }
        /// <summary>
        /// Public and shared by the offer and delivery-note construction menus. Like invoice
        /// construction, it uses kind 101, the construction note and the same OIB or VAT ID check.
        /// The party's Id is passed into the editor, which opens as a separate window.
        /// </summary>
        public void izradaDokumentaGraditeljstvo(string vrstaDokumenta)
        {
            var kojuVrstuRacunaZeliNapraviti = 101; //potvrda gradjevinske usluge
            var vrstaNapomena = FormIzborVrsteRacunaEU.napomenaGraditeljstvo();

            FormStranka Form1 = new FormStranka(true);
            if (Form1.ShowDialog() == DialogResult.OK)
            {
                if (Posrednik.fizicka.Pravna && string.IsNullOrEmpty(Posrednik.fizicka.OIB) && string.IsNullOrEmpty(Posrednik.fizicka.VAT_ID))//ovdje može biti ili OIB ili VAT ID - tako stoji u napomeni za izbor!
                {
                    Konstante.porukaUpozorenja(Konstante.GetTranslation("PartyYouChoseDontHaveAValidVatIdNumberAndTheBillWouldNotBeValid"));

                }
                else
                {
                    FormIzradaPonude Form = new FormIzradaPonude(vrstaDokumenta, true, kojuVrstuRacunaZeliNapraviti, vrstaNapomena, Posrednik.fizicka.Id);
                    Form.Show();
                    Form.Focus();
                }
            }
        }

        private void izradaPonudeEUIzvozToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.izradaDokumentaEUizvoz(Konstante.ponudaVrstaDokumentaPonuda);
        }
        /// <summary>
        /// Shared by the offer, work-order and delivery-note EU/export menus. It applies the same
        /// kind choice and VAT ID rule as izradaRačunaEUToolStripMenuItem_Click, and it also passes
        /// the party's Id to the editor.
        /// </summary>
        private void izradaDokumentaEUizvoz(string vrstaDokumenta)
        {

            var izbornikVrsta = new FormIzborVrsteRacunaEU();
            if (izbornikVrsta.ShowDialog() == DialogResult.OK)
            {
                var kojuVrstuRacunaZeliNapraviti = izbornikVrsta.vrsta;
                var vrstaNapomena = izbornikVrsta.vrstaNapomena;
                FormStranka Form1 = new FormStranka(true);
                if (Form1.ShowDialog() == DialogResult.OK)
                {
                    if (kojuVrstuRacunaZeliNapraviti == 2 || kojuVrstuRacunaZeliNapraviti == 1)
                    {
                        if (String.IsNullOrEmpty(Posrednik.fizicka.VAT_ID))
                        {
                            Konstante.porukaUpozorenja(Konstante.GetTranslation("PartyYouChoseDontHaveAValidVatIdNumberAndTheBillWouldNotBeValid"));
                            return;
                        }
                    }
                    FormIzradaPonude Form = new FormIzradaPonude(vrstaDokumenta, true, kojuVrstuRacunaZeliNapraviti, vrstaNapomena, Posrednik.fizicka.Id);
                    Form.Show();
                    Form.Focus();
                }
            }
        }

        private void izradaNalogaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.buttonIzradaNaloga_Click(sender, e);
        }

        private void izradaNalogaEUIzvozToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.izradaDokumentaEUizvoz(Konstante.ponudaVrstaDokumentaNalog);
        }

        /// <summary>
        /// Delivery-note creation is the offer flow with the delivery-note type. The editor opens
        /// as an MDI child after a customer is chosen.
        /// </summary>
        private void izradaOtpremniceToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            FormStranka Form1 = new FormStranka();
            if (Form1.ShowDialog() == DialogResult.OK)
            {
                FormIzradaPonude Form = new FormIzradaPonude(Konstante.ponudaVrstaDokumentaOtpremnica);
                Form.MdiParent = this;
                Form.Show();
                Form.Focus();
            }
        }

        private void izradaOtpremniceEUIzvozToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.izradaDokumentaEUizvoz(Konstante.ponudaVrstaDokumentaOtpremnica);
        }

        private void izradaOtpremniceGraditeljstvoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.izradaDokumentaGraditeljstvo(Konstante.ponudaVrstaDokumentaOtpremnica);
        }

        private void prometProdajaBezGrupiranjaPoCijenamaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormIzborDatumaUniverzalniOdDo Form1 = new FormIzborDatumaUniverzalniOdDo(DateTime.Now, DateTime.Now, false);
            if (Form1.ShowDialog() == DialogResult.OK)
            {
                FormPrometPoArtiklimaBezGrupiranjaPoCijenamaReport report = new FormPrometPoArtiklimaBezGrupiranjaPoCijenamaReport(Form1.datumOd, Form1.datumDo);
                report.Show();
            }
        }

        /// <summary>
        /// Credit-note creation is the offer flow with the credit-note type. The editor opens as an
        /// MDI child after a customer is chosen.
        /// </summary>
        private void izradaKnjižnogOdobrenjaToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            FormStranka Form1 = new FormStranka();
            if (Form1.ShowDialog() == DialogResult.OK)
            {
                FormIzradaPonude Form = new FormIzradaPonude(Konstante.ponudaVrstaDokumentaKnjiznoOdobrenje);
                Form.MdiParent = this;
                Form.Show();
                Form.Focus();
            }
        }

        private void radnoVrijemePoslovniProstorInterniAktToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var fiskalizacija = new AlmeNix.Fiskalizacija.FormPoslovniProstor();
            fiskalizacija.Show();
        }

        private void provjeraZaštitnogKodaToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            var fiskalizacija = new AlmeNix.Fiskalizacija.FormRekreirajZKI();
            fiskalizacija.Show();
        }

        /// <summary>
        /// The licence dialog is modal, so the main window waits until it closes.
        /// </summary>
        private void licencaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new FormLicense(true, false).ShowDialog();
        }

        /// <summary>
        /// Passes this window to the XML exchange, which gathers and sends documents for a chosen
        /// period.
        /// </summary>
        private void pošaljiDokumenteZaKnjigovodstvoXMLToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new XMLDocExchange().posaljiSveDokumenteZaIzabraniPeriod(this);
        }

        private void izmjeneCjenikaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormCjenikIzmjene frm = new FormCjenikIzmjene();
            frm.Show();
        }

        /// <summary>
        /// Refuses to run while fiscalisation is already running in the background. Otherwise it
        /// switches deferred fiscalisation on for the duration. It fiscalises pending bills and
        /// then pending accompanying documents, adds the two sets of counts together, reports the
        /// result in one of three messages, and finally puts back the earlier flag value.
        /// </summary>
        private void fiskalizirajNefiskaliziraneToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (PodaciOTvrtci.naknadnaFiskalizacijaUTijeku)
            {
                Konstante.porukaUpozorenja(Konstante.GetTranslation("FiscalizationInBackgroundIsCurrentlyRunning"));
            }
            else
            {
                // The previous value is saved so the temporary switch-on below does not outlast
                // this handler.
                var fiskalizirajNakanadno = PodaciOTvrtci.FISKALIZIRAJ_NAKADNO;
                PodaciOTvrtci.FISKALIZIRAJ_NAKADNO = true;

                int brojRacuna = 0;
                int brojRacunaFiskaliziranih = 0;
                int brojPonuda = 0;
                int brojPonudaFiskaliziranih = 0;
                int brojRacunaIPraticihDokumenata = 0;
                int brojRacunaIPraticihDokumenataFiskaliziranih = 0;

                new RacunManager().fiskalizirajNefiskalizirano(out brojRacuna, out brojRacunaFiskaliziranih, out brojRacunaIPraticihDokumenata, out brojRacunaIPraticihDokumenataFiskaliziranih);
                new PonudaManager().fiskalizirajNefiskalizirano(out brojPonuda, out brojPonudaFiskaliziranih);

                // The counts are merged so one message covers both bills and documents. For
                // example, 2 bills left with 3 done, plus 1 document left with 2 done, reports 3
                // left and 5 fiscalised.
                brojRacuna = brojRacuna + brojPonuda;
                brojRacunaFiskaliziranih = brojRacunaFiskaliziranih + brojPonudaFiskaliziranih;

                // Nothing fiscalised and nothing left over means there was nothing to fiscalise;
                // failed documents are counted in brojRacuna and reported below.
                if (brojRacunaFiskaliziranih == 0 && brojRacuna == 0)
                {
                    //nema nefiskaliziranih dokumenata
                    Konstante.porukaUpozorenja(Konstante.GetTranslation("UnfiscalizedBillsDontExists"));
                }
                else if (brojRacuna == 0)
                {
                    //sve fiskalizirano
                    string poruka = String.Format(Konstante.GetTranslation("ItIsFiscalized"), brojRacunaFiskaliziranih);
                    // Reached when nothing is left. The translated text receives the number of
                    // fiscalised documents as its first placeholder.
                    Konstante.porukaUpozorenja(poruka);
                }
                else
                {
                    //najvjerojatniji slucaj
                    string poruka = String.Format(Konstante.GetTranslation("YouHaveUnfiscalizedBillsLeft"), brojRacuna, brojRacunaFiskaliziranih);
                    // The extra line is added only when at least one accompanying document was
                    // fiscalised in this run.
                    string porukaPraticiDokumenti = "";
                    if (brojPonudaFiskaliziranih > 0)
                        porukaPraticiDokumenti = Environment.NewLine + " (" + "Od toga " + brojPonuda + " od " + brojPonudaFiskaliziranih + " pratećih dokumenata" + ")";
                    Konstante.porukaUpozorenja(poruka + porukaPraticiDokumenti);
                }
                PodaciOTvrtci.FISKALIZIRAJ_NAKADNO = fiskalizirajNakanadno;
            }
        }

        private void prometPoDobavljačimaIKategorijamaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormIzborDatumaUniverzalniOdDo Form1 = new FormIzborDatumaUniverzalniOdDo(DateTime.Now, DateTime.Now, false);
            if (Form1.ShowDialog() == DialogResult.OK)
            {
                this.Cursor = Cursors.WaitCursor;
                FormPregledPrometaPoDobavljacuKategorijiReport Report = new FormPregledPrometaPoDobavljacuKategorijiReport(Form1.datumOd, Form1.datumDo);
                Report.Show();
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Same default period as the commission report: the previous month, or the current month
        /// from the 28th on. The form then shows input VAT for the chosen range.
        /// </summary>
        private void ispisURAPretporezToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DateTime datumOd = DateTime.Now.Month != 1 ? new DateTime(DateTime.Now.Year, DateTime.Now.Month - 1, 1) : new DateTime(DateTime.Now.Year - 1, 12, 1);
            DateTime datumDo = datumOd.AddMonths(1).AddDays(-1);
            if (DateTime.Now.Day >= 28)
            {
                datumOd = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
                datumDo = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.DaysInMonth(DateTime.Now.Year, DateTime.Now.Month));
            }
            FormIzborDatumaUniverzalniOdDo Form1 = new FormIzborDatumaUniverzalniOdDo(datumOd, datumDo, false);
            if (Form1.ShowDialog() == DialogResult.OK)
            {
                this.Cursor = Cursors.WaitCursor;
                FormIspisURAPretporez Form = new FormIspisURAPretporez(Form1.datumOd, Form1.datumDo);
                Form.Show();
                this.Cursor = Cursors.Default;
            }
        }

        private void porezneGrupeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormPorezneGrupe Form = new FormPorezneGrupe();
            Form.Show();
        }

        /// <summary>
        /// The three e-invoice overviews differ only in the direction passed in: outgoing here,
        /// incoming and any below. Each opens as an MDI child after the date dialog.
        /// </summary>
        private void pregledIzlaznihposlanihToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var izborDatumaForma = new FormIzborDatumaUniverzalniOdDo(false);
            if (izborDatumaForma.ShowDialog() == DialogResult.OK)
            {
                var eracunPregled = new AlmeNix.FormEracuniPregled(izborDatumaForma.datumOd, izborDatumaForma.datumDo, eRacun.eRacun.Direction.Izlazno);
                eracunPregled.MdiParent = this;
                eracunPregled.Show();
            }
        }

        private void pregledUlaznihDokumenataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var izborDatumaForma = new FormIzborDatumaUniverzalniOdDo(false);
            if (izborDatumaForma.ShowDialog() == DialogResult.OK)
            {
                var eracunPregled = new AlmeNix.FormEracuniPregled(izborDatumaForma.datumOd, izborDatumaForma.datumDo, eRacun.eRacun.Direction.Ulazno);
                eracunPregled.MdiParent = this;
                eracunPregled.Show();
            }
        }

        /// <summary>
        /// Does something only when sending through the external e-invoicing portal is enabled. In
        /// that case it opens the portal's login with this window as owner. Otherwise the click has
        /// no effect.
        /// </summary>
        private void pregledEračunaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (PodaciOTvrtci.eRacunSaljiRacunePutemEposlovanjeHr)
            {
                AlmeNix.eRacunEposlovanjeHr.eRacunEposlovanjeHr.OtvoriEposlovanjeUrlLogin(this);
            }
        }

        private void pregledSvihEračunaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var izborDatumaForma = new FormIzborDatumaUniverzalniOdDo(false);
            if (izborDatumaForma.ShowDialog() == DialogResult.OK)
            {
                var eracunPregled = new AlmeNix.FormEracuniPregled(izborDatumaForma.datumOd, izborDatumaForma.datumDo, eRacun.eRacun.Direction.Any);
                eracunPregled.MdiParent = this;
                eracunPregled.Show();
            }
        }

        private void pingprovjeraStatusaServisaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormEracunIzborVrstePregleda.eRacunPing();
        }

        /// <summary>
        /// Opens the company settings administration as an MDI child, with true passed to its
        /// constructor.
        /// </summary>
        private void postavkeEračunaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var stampa = new AlmeNix.Adminstracija.FormAdministrcijaPodaciOTvtrciPostavke(true);
            stampa.MdiParent = this;
            stampa.Show();
        }

        /// <summary>
        /// ToString returns Text because the ComboBox displays an item through ToString. Value
        /// holds the string parsed when a database is selected.
        /// </summary>
        /// <summary>
        /// A border appears only while the mouse is over the button, to show hover on a flat
        /// button.
        /// </summary>
        private void button10_MouseLeave(object sender, EventArgs e)
        {
            // BorderSize 0 is the designer's starting value for these buttons. InitializeComponent
            // wires such enter/leave pairs only for button2, button4, button10, button28 and
            // button29.
            this.button10.FlatAppearance.BorderSize = 0;
        }

        private void button10_MouseEnter(object sender, EventArgs e)
        {
            this.button10.FlatAppearance.BorderSize = 1;
        }

        private void button4_MouseLeave(object sender, EventArgs e)
        {
                    this.button4.FlatAppearance.BorderSize = 0;
        }

        private void button4_MouseEnter(object sender, EventArgs e)
        {
            this.button4.FlatAppearance.BorderSize = 1;
        }

        private void button28_MouseLeave(object sender, EventArgs e)
        {
            this.button28.FlatAppearance.BorderSize = 0;
        }

        private void button28_MouseEnter(object sender, EventArgs e)
        {
            this.button28.FlatAppearance.BorderSize = 1;
        }

        private void button29_MouseEnter(object sender, EventArgs e)
        {
            this.button29.FlatAppearance.BorderSize = 1;
        }

        private void button29_MouseLeave(object sender, EventArgs e)
        {
            this.button29.FlatAppearance.BorderSize = 0;
        }

        private void button2_MouseLeave(object sender, EventArgs e)
        {
            this.button2.FlatAppearance.BorderSize = 0;
        }

        private void button2_MouseEnter(object sender, EventArgs e)
        {
            this.button2.FlatAppearance.BorderSize = 1;
        }

        /// <summary>
        /// True only between a refused switch and the SelectedIndexChanged event that the revert
        /// itself raises. That event sees the flag, clears it, and changes nothing.
        /// </summary>
        private bool comboBoxMrezniAdministratorChangeMdiOpened = false;
    }
}
