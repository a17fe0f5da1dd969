/*
 * Shows the business premises stored in the POSLOVNI_PROSTOR table in a grid and handles adding,
 * editing, sending to the tax service, deactivating and deleting them. Every action that changes
 * data ends with osvjeziGrid, which reloads the whole table; setting the new data source raises
 * DataSourceChanged, which greys out inactive rows. The language flags on PodaciOTvrtci decide the
 * button captions, which columns are visible and whether FiskalizacijaHRV or FiskalizacijaSLO
 * sends a premises. After an add or a successful send, the premises label is read before and after
 * reloading the settings, so a changed label can be warned about and reported by mail through
 * posaljiEmail.
 */
using Common;
using System;
using System.Drawing;
using System.Windows.Forms;
namespace AlmeNix.Fiskalizacija
{
    public partial class FormPoslovniProstor : FormParent
    {
        /// <summary>
        /// Hooks the inner Button of each custom button control to its handler and sets captions,
        /// then adjusts them for the Slovenian or Croatian setup.
        /// </summary>
        public FormPoslovniProstor()
        {
            InitializeComponent();
            // InitializeComponent has to run first, because it applies the form's Text from
            // resources, and the header label copies that Text.
            this.labelHeader.Text = this.Text;

            userControlButtonAdd1.buttonAdd.Click += new EventHandler(buttonUnos_Click);
            userControlButtonEdit1.buttonEdit.Click += buttonEdit_Click;
            userControlButtonChoose1.buttonChoose.Click += buttonIzbor_Click;
            userControlButtonDelete1.buttonDelete.Click += buttonBrisanje_Click;
            // userControlButtonDeaktiviraj is a second delete-style control, so its own
            // buttonDelete is wired to the deactivate handler rather than the delete handler.
            userControlButtonDeaktiviraj.buttonDelete.Click += buttonDeaktiviraj_Click;
            userControlButtonPrint2.buttonPrint.Click += buttonIspisAkta_Click;

            userControlButtonPrint2.buttonPrint.Text = "INTERNI AKT";
            userControlButtonChoose1.buttonChoose.Text = "POŠALJI NA POREZNU UPRAVU";
            userControlButtonEdit1.buttonEdit.Text = "PROMJENA RADNOG VREMENA";
            userControlButtonDeaktiviraj.buttonDelete.Text = "DEAKTIVIRAJ POSL.PROSTOR";

            // The two language checks are separate ifs, so each block runs whenever its flag is
            // set; the Slovenian block replaces the Croatian captions set just above.
            if (PodaciOTvrtci.jezikSlovenski)
            {
                userControlButtonPrint2.buttonPrint.Text = "INTERNI AKT";
                userControlButtonChoose1.buttonChoose.Text = "POŠLJI NA FURS";
                userControlButtonEdit1.buttonEdit.Text = "SPREMEMBA PODATKOV";
                userControlButtonDeaktiviraj.buttonDelete.Text = "DEAKTIVIRAJ POSL.PROSTOR";
                dataGridView1.Columns["OSTALI_TIPOVI_PP"].Visible = false;
            }

            if (PodaciOTvrtci.jezikHrvatski)
            {
                // These four columns are only passed on in the Slovenian send call in
                // buttonIzbor_Click, so the Croatian setup hides them from the start.
                dataGridView1.Columns["KATASTARSKA_OPCINA"].Visible = false;
                dataGridView1.Columns["BROJ_ZGRADE"].Visible = false;
                dataGridView1.Columns["BROJ_DIJELA_ZGRADE"].Visible = false;
                dataGridView1.Columns["VRSTA_POKRETNOG_PP"].Visible = false;

                // After the fixed cutoff date, edit, send, delete and deactivate are shown only
                // when an admin is logged in, while the internal act button always shows. This is
                // checked only once here, so a login change while the form is open does not change
                // which buttons are visible.
                if (DateTime.Now >= new DateTime(2017, 07, 1))
                {
                    userControlButtonEdit1.Visible = Posrednik.adminUlogiran;
                    userControlButtonChoose1.Visible = Posrednik.adminUlogiran;
                    userControlButtonDelete1.Visible = Posrednik.adminUlogiran;
                    userControlButtonDeaktiviraj.Visible = Posrednik.adminUlogiran;
                    userControlButtonPrint2.Visible = true;
                }
            }
        }

        private void buttonIspisAkta_Click(object sender, EventArgs e)
        {
            // Show rather than ShowDialog, so this form stays usable while the internal act form
            // is open.
            FormIspisInternogAkta b = new FormIspisInternogAkta();
            b.Show();
        }

        /// <summary>
        /// Adds a premises through FormPoslovniProstorSifrant. In the Croatian setup after the
        /// cutoff, a user who is not an admin must first enter a code, and a cancelled dialog or a
        /// wrong code returns before the editor opens.
        /// </summary>
        private void buttonUnos_Click(object sender, EventArgs e)
        {
            FormPoslovniProstorSifrant modal = new FormPoslovniProstorSifrant();
            bool dozvoliUnos = true;

            if (PodaciOTvrtci.jezikHrvatski && DateTime.Now >= new DateTime(2017, 07, 1) && !Posrednik.adminUlogiran)
            {
                dozvoliUnos = false;

                FormUnosPodatka formLozinka = new FormUnosPodatka(Konstante.GetTranslation("EnterCode"), false);
                if (formLozinka.ShowDialog() == DialogResult.OK)
                {
                    // Only an exact match with this fixed code allows the add; any other input
                    // leaves dozvoliUnos false.
                    if (formLozinka.podatak == "9874") dozvoliUnos = true;
                }
            }

            if (!dozvoliUnos) return;

            if (modal.ShowDialog() == DialogResult.OK)
            {
                // In the Croatian setup after the cutoff, the new premises becomes the only active
                // one. The loop goes over the rows loaded before the dialog, so the new row is not
                // in it; the next UPDATE then marks that row as fiscalized and active and copies
                // DATUM_PRIMJENE into DATUM_SLANJA.
                if (PodaciOTvrtci.jezikHrvatski && DateTime.Now >= new DateTime(2017, 07, 1))
                {
                    foreach (DataGridViewRow item in dataGridView1.Rows)
                    {
                        string idPP = item.Cells["ID"].Value.ToString();
                        DataManager.ExecuteNonQuery(Konstante.connString, string.Format("UPDATE POSLOVNI_PROSTOR SET AKTIVNI=FALSE WHERE ID='{0}'", idPP.Replace("'", "''")), true);
                    }

                    // A null modal.guid turns into an empty ID, and the UPDATE then changes no
                    // row.
                    DataManager.ExecuteNonQuery(Konstante.connString, string.Format("UPDATE  POSLOVNI_PROSTOR SET FISKALIZIRAN = TRUE, AKTIVNI = TRUE, DATUM_SLANJA = DATUM_PRIMJENE  WHERE  ID='{0}'", (modal.guid ?? string.Empty).Replace("'", "''")), true);

                    Konstante.porukaUpozorenjaVelika(Constants.porukePoslovniProstorOd_01_07_2017, false, false, "", false);
                }

                // The label is read once before procitajPoslovniProstor reloads the settings and
                // once after. A warning appears only when an old label existed and differs: for
                // example, an old value of "PP1" and a new one of "PP2" warns, while an empty old
                // value never does.
                string id = PodaciOTvrtci.FISKAL_OZNAKA_POSLOVNOG_PROSTORA(false);
                PostavkeIPodaciMan postavkeMan = new PostavkeIPodaciMan();
                postavkeMan.procitajPoslovniProstor(PodaciOTvrtci.FISKAL_OZNAKA_POSLOVNOG_PROSTORA_R12);
                string id2 = PodaciOTvrtci.FISKAL_OZNAKA_POSLOVNOG_PROSTORA(false);

                if (!string.IsNullOrEmpty(id) && id != id2)
                {
                    Konstante.porukaUpozorenjaVelika(Konstante.GetTranslation("YouHaveEnteredABusinessSpaceLabelThatIsNotTheSameAsTheOldOne") + " " + Konstante.GetTranslation("AccountsMayBeFiscalizedWithTheWrongTag") + " " + Konstante.GetTranslation("SoThatThereIsNoMistakeOnTheTaxAdministrationAndPossibleSanctions"), true, false, "", false);
                }

                // The grid must be reloaded before posaljiEmail, because that method finds the new
                // premises by scanning the grid rows for its ID.
                osvjeziGrid();
                posaljiEmail(modal.guid, id, id2);
            }
        }

        /// <summary>
        /// Builds a mail body from the first grid row whose ID matches guid and sends it with
        /// Konstante.errorMailSender. A row with an empty OSTALI_TIPOVI_PP is reported with its
        /// address and building fields, and any other row with its type and mobile kind. If no row
        /// matches, the body holds only the heading text and the mail is still sent.
        /// </summary>
        void posaljiEmail(string guid, string staraOPP, string novaOPP)
        {
            var body = "Unos poslovnog prostora: ";

            foreach (DataGridViewRow item in dataGridView1.Rows)
            {
                string idPP = item.Cells["ID"].Value.ToString();
                // The match is an exact string comparison with the ID shown in the grid.
                if (idPP == guid)
                {
                    string ostaliTipovi = item.Cells["OSTALI_TIPOVI_PP"].Value.ToString();
                    if (string.IsNullOrEmpty(ostaliTipovi))
                    {
                        body += Environment.NewLine + "Fiskni poslovni prostor sa adresom";
                        body += Environment.NewLine + "OIB=" + item.Cells["OIB"].Value.ToString();
                        body += Environment.NewLine + "Aktivni=" + item.Cells["AKTIVNI"].Value.ToString();
                        body += Environment.NewLine + "Fiskaliziran=" + item.Cells["FISKALIZIRAN"].Value.ToString();

                        body += Environment.NewLine + "Radno vrijeme=" + item.Cells["RADNO_VRIJEME"].Value.ToString();
                        body += Environment.NewLine + "Stara OPP=" + staraOPP;
                        body += Environment.NewLine + "Nova OPP=" + novaOPP;
                        body += Environment.NewLine + "OPP=" + item.Cells["OPP"].Value.ToString();
                        body += Environment.NewLine + "Ulica=" + item.Cells["ULICA"].Value.ToString();
                        body += Environment.NewLine + "K. br=" + item.Cells["KUCNI_BROJ"].Value.ToString();
                        body += Environment.NewLine + "K. br. dodatak=" + item.Cells["DODATAK_KB"].Value.ToString();
                        body += Environment.NewLine + "Broj poste=" + item.Cells["BROJ_POSTE"].Value.ToString();
                        body += Environment.NewLine + "Naselje=" + item.Cells["NASELJE"].Value.ToString();
                        body += Environment.NewLine + "Opcina=" + item.Cells["OPCINA"].Value.ToString();
                        body += Environment.NewLine + "Kat.opc=" + item.Cells["KATASTARSKA_OPCINA"].Value.ToString();
                        body += Environment.NewLine + "Broj zgrade=" + item.Cells["BROJ_ZGRADE"].Value.ToString();
                        body += Environment.NewLine + "Broj dijela zgrad=" + item.Cells["BROJ_DIJELA_ZGRADE"].Value.ToString();
                    }
                    else
                    {
                        body += Environment.NewLine + "Ostali tipovi PP=" + item.Cells["OSTALI_TIPOVI_PP"].Value.ToString();
                        body += Environment.NewLine + "OIB=" + item.Cells["OIB"].Value.ToString();
                        body += Environment.NewLine + "Aktivni=" + item.Cells["AKTIVNI"].Value.ToString();
                        body += Environment.NewLine + "Fiskaliziran=" + item.Cells["FISKALIZIRAN"].Value.ToString();
                        body += Environment.NewLine + "Stara OPP=" + staraOPP;
                        body += Environment.NewLine + "Nova OPP=" + novaOPP;
                        body += Environment.NewLine + "OPP=" + item.Cells["OPP"].Value.ToString();
                        body += Environment.NewLine + "Vrsta pok. prostora=" + item.Cells["VRSTA_POKRETNOG_PP"].Value.ToString();
                    }

                    // Stops at the first match, so at most one row is written into the body.
                    break;
                }
            }

            // The body is assigned to the shared sender object, and the next Send uses it.
            Konstante.errorMailSender.Text = body;

            Exception ex;
            // Only a negative return counts as a failure, and then the exception is just logged;
            // the user gets no message.
            if (Konstante.errorMailSender.Send(out ex) < 0)
            {
                Konstante.loggerAlmeNix.Error("errorMailSender.Send", ex);
            }

        }

        /// <summary>
        /// Opens the editor for the selected row. The constructor is chosen by OSTALI_TIPOVI_PP:
        /// when it is empty, the eleven address and schedule fields are passed; otherwise the flag
        /// true, the type text and the mobile premises kind are passed. The grid reloads only when
        /// the dialog returns OK.
        /// </summary>
        private void buttonEdit_Click(object sender, EventArgs e)
        {
            if (dataGridView1.CurrentRow == null || dataGridView1.CurrentRow.Index == -1)
            {
                Konstante.porukaIzTabeleIzaberiteStavkuKojuZeliteMijenjati();
            }
            else
            {
                string ostaliTipovi = dataGridView1.CurrentRow.Cells["OSTALI_TIPOVI_PP"].Value.ToString();
                if (string.IsNullOrEmpty(ostaliTipovi))
                {
                    FormPoslovniProstorSifrant modal = new FormPoslovniProstorSifrant(dataGridView1.CurrentRow.Cells["RADNO_VRIJEME"].Value.ToString()
                    , dataGridView1.CurrentRow.Cells["OPP"].Value.ToString()
                    , dataGridView1.CurrentRow.Cells["ULICA"].Value.ToString()
                    , dataGridView1.CurrentRow.Cells["KUCNI_BROJ"].Value.ToString()
                    , dataGridView1.CurrentRow.Cells["DODATAK_KB"].Value.ToString()
                    , dataGridView1.CurrentRow.Cells["BROJ_POSTE"].Value.ToString()
                    , dataGridView1.CurrentRow.Cells["NASELJE"].Value.ToString()
                    , dataGridView1.CurrentRow.Cells["OPCINA"].Value.ToString()
                    , dataGridView1.CurrentRow.Cells["KATASTARSKA_OPCINA"].Value.ToString()
                    , dataGridView1.CurrentRow.Cells["BROJ_ZGRADE"].Value.ToString()
                    , dataGridView1.CurrentRow.Cells["BROJ_DIJELA_ZGRADE"].Value.ToString());
                    if (modal.ShowDialog() == DialogResult.OK)
                    {
                        osvjeziGrid();
                    }
                }
                else
                {
                    FormPoslovniProstorSifrant modal = new FormPoslovniProstorSifrant(true
                        , ostaliTipovi
                        , dataGridView1.CurrentRow.Cells["VRSTA_POKRETNOG_PP"].Value.ToString());

                    if (modal.ShowDialog() == DialogResult.OK)
                    {
                        osvjeziGrid();
                    }
                }
            }
        }

        /// <summary>
        /// Sends the selected premises to the tax service. Rows already marked FISKALIZIRAN are
        /// rejected. If neither language flag is set, no send is made, fiskalizacijaUspjesna stays
        /// false and the failure message is shown.
        /// </summary>
        private void buttonIzbor_Click(object sender, EventArgs e)
        {
            if (dataGridView1.CurrentRow == null || dataGridView1.CurrentRow.Index == -1)
            {
                Konstante.porukaIzTabeleIzaberiteStavkuKojuZeliteIzbrisati();
            }
            else
            {
                // The cell value is turned into text and then parsed, so it must read as "True" or
                // "False" for Convert.ToBoolean.
                if (Convert.ToBoolean(dataGridView1["FISKALIZIRAN", dataGridView1.CurrentRow.Index].Value.ToString()) == true)
                {
                    Konstante.porukaUpozorenja(Konstante.GetTranslation("ThisWorkingTimeIsAlreadyRegistered"));
                    return;
                }

                string id = dataGridView1["ID", dataGridView1.CurrentRow.Index].Value.ToString();

                bool fiskalizacijaUspjesna = false;

                if (PodaciOTvrtci.jezikHrvatski)
                {
                    fiskalizacijaUspjesna = FiskalizacijaHRV.PosaljiPoslovniProstor(dataGridView1["OIB", dataGridView1.CurrentRow.Index].Value.ToString()
                        , dataGridView1["OPP", dataGridView1.CurrentRow.Index].Value.ToString()
                        , dataGridView1["ULICA", dataGridView1.CurrentRow.Index].Value.ToString()
                        , dataGridView1["KUCNI_BROJ", dataGridView1.CurrentRow.Index].Value.ToString()
                        , dataGridView1["DODATAK_KB", dataGridView1.CurrentRow.Index].Value.ToString()
                        , dataGridView1["BROJ_POSTE", dataGridView1.CurrentRow.Index].Value.ToString()
                        , dataGridView1["NASELJE", dataGridView1.CurrentRow.Index].Value.ToString()
                        , dataGridView1["OPCINA", dataGridView1.CurrentRow.Index].Value.ToString()
                        , dataGridView1["RADNO_VRIJEME", dataGridView1.CurrentRow.Index].Value.ToString()
                        , Convert.ToDateTime(dataGridView1["DATUM_PRIMJENE", dataGridView1.CurrentRow.Index].Value.ToString())
                        , dataGridView1["OSTALI_TIPOVI_PP", dataGridView1.CurrentRow.Index].Value.ToString()
                        , Convert.ToBoolean(dataGridView1["OZNAKA_ZATVARANJA", dataGridView1.CurrentRow.Index].Value.ToString())
                        );
                }
                else if (PodaciOTvrtci.jezikSlovenski)
                {
                    // The Slovenian call takes the same twelve values as the Croatian one plus
                    // four more: cadastral municipality, building number, building part number and
                    // mobile premises kind.
                    fiskalizacijaUspjesna = FiskalizacijaSLO.PosljiPoslovniProstor(dataGridView1["OIB", dataGridView1.CurrentRow.Index].Value.ToString()
                        , dataGridView1["OPP", dataGridView1.CurrentRow.Index].Value.ToString()
                        , dataGridView1["ULICA", dataGridView1.CurrentRow.Index].Value.ToString()
                        , dataGridView1["KUCNI_BROJ", dataGridView1.CurrentRow.Index].Value.ToString()
                        , dataGridView1["DODATAK_KB", dataGridView1.CurrentRow.Index].Value.ToString()
                        , dataGridView1["BROJ_POSTE", dataGridView1.CurrentRow.Index].Value.ToString()
                        , dataGridView1["NASELJE", dataGridView1.CurrentRow.Index].Value.ToString()
                        , dataGridView1["OPCINA", dataGridView1.CurrentRow.Index].Value.ToString()
                        , dataGridView1["RADNO_VRIJEME", dataGridView1.CurrentRow.Index].Value.ToString()
                        , Convert.ToDateTime(dataGridView1["DATUM_PRIMJENE", dataGridView1.CurrentRow.Index].Value.ToString())
                        , dataGridView1["OSTALI_TIPOVI_PP", dataGridView1.CurrentRow.Index].Value.ToString()
                        , Convert.ToBoolean(dataGridView1["OZNAKA_ZATVARANJA", dataGridView1.CurrentRow.Index].Value.ToString())
                        , dataGridView1["KATASTARSKA_OPCINA", dataGridView1.CurrentRow.Index].Value.ToString()
                        , dataGridView1["BROJ_ZGRADE", dataGridView1.CurrentRow.Index].Value.ToString()
                        , dataGridView1["BROJ_DIJELA_ZGRADE", dataGridView1.CurrentRow.Index].Value.ToString()
                        , dataGridView1["VRSTA_POKRETNOG_PP", dataGridView1.CurrentRow.Index].Value.ToString()
                        );
                }

                // The wait cursor is set after the send call returns, so it spans the database
                // update, the grid reload, the settings reload and the mail.
                this.Cursor = Cursors.WaitCursor;

                if (fiskalizacijaUspjesna)
                {
                    // The send time fills {1} without quotes, so vratiDatumZaBazuSaSatom must
                    // return a complete SQL date literal. The ID has its single quotes doubled to
                    // fit inside the quoted literal.
                    DataManager.ExecuteNonQuery(Konstante.connString, string.Format("UPDATE  POSLOVNI_PROSTOR SET FISKALIZIRAN = TRUE, AKTIVNI = TRUE, DATUM_SLANJA = {1} WHERE  ID='{0}'", id.Replace("'", "''"), Konstante.vratiDatumZaBazuSaSatom(DateTime.Now)), true);
                    Konstante.porukaUpozorenja(PodaciOTvrtci.jezikHrvatski ? "Uspješno ste prijavili radno vrijeme!" : "Poslovni prostor uspešno poslan na FURS!");
                    osvjeziGrid();

                    // The same before-and-after label check as in buttonUnos_Click; the grid was
                    // reloaded just above, so posaljiEmail can find the row by id.
                    string staraOPP = PodaciOTvrtci.FISKAL_OZNAKA_POSLOVNOG_PROSTORA(false);
                    PostavkeIPodaciMan postavkeMan = new PostavkeIPodaciMan();
                    postavkeMan.procitajPoslovniProstor(PodaciOTvrtci.FISKAL_OZNAKA_POSLOVNOG_PROSTORA_R12);
                    string novaOPP = PodaciOTvrtci.FISKAL_OZNAKA_POSLOVNOG_PROSTORA(false);

                    if (!string.IsNullOrEmpty(staraOPP) && staraOPP != novaOPP)
                    {
                        Konstante.porukaUpozorenjaVelika(Konstante.GetTranslation("YouHaveEnteredABusinessSpaceLabelThatIsNotTheSameAsTheOldOne") + " " + Konstante.GetTranslation("AccountsMayBeFiscalizedWithTheWrongTag") + " " + Konstante.GetTranslation("SoThatThereIsNoMistakeOnTheTaxAdministrationAndPossibleSanctions"), true, false, "", false);
                    }

                    posaljiEmail(id, staraOPP, novaOPP);
                }
                else
                {
                    Konstante.porukaUpozorenja(Konstante.GetTranslation("LogInOfWoringHoursFailedTryAgainLater"));
                }

                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Deactivates the selected premises by setting AKTIVNI to false in the database; no call
        /// to the tax service is made here. Only a row that is fiscalized and still active passes
        /// the checks, and an unfiscalized row has to be deleted instead.
        /// </summary>
        private void buttonDeaktiviraj_Click(object sender, EventArgs e)
        {
            if (dataGridView1.CurrentRow == null || dataGridView1.CurrentRow.Index == -1)
            {
                Konstante.porukaIzaberiteBaremJednuStavku();
            }
            else
            {
                if (Convert.ToBoolean(dataGridView1["FISKALIZIRAN", dataGridView1.CurrentRow.Index].Value.ToString()) == false)
                {
                    Konstante.porukaUpozorenja(Konstante.GetTranslation("YouCanNotDeactivateTheHoursThatAreNotRegisteredYouCanDeleteThem!"));
                    return;
                }

                if (Convert.ToBoolean(dataGridView1["AKTIVNI", dataGridView1.CurrentRow.Index].Value.ToString()) == false)
                {
                    Konstante.porukaUpozorenja(Konstante.GetTranslation("TheSelectedWorkingTimeIsAlreadyDeactivated"));
                    return;
                }

                string id = dataGridView1["ID", dataGridView1.CurrentRow.Index].Value.ToString();
                DataManager.ExecuteNonQuery(Konstante.connString, string.Format("UPDATE POSLOVNI_PROSTOR SET AKTIVNI=FALSE WHERE ID='{0}'", id.Replace("'", "''")), true);
                osvjeziGrid();
            }
        }

        /// <summary>
        /// Permanently deletes the selected row. Only a row that has not been fiscalized can be
        /// deleted, so anything reported to the tax service stays in the table.
        /// </summary>
        private void buttonBrisanje_Click(object sender, EventArgs e)
        {
            if (dataGridView1.CurrentRow == null || dataGridView1.CurrentRow.Index == -1)
            {
                Konstante.porukaIzTabeleIzaberiteStavkuKojuZeliteIzbrisati();
            }
            else
            {
                if (Convert.ToBoolean(dataGridView1["FISKALIZIRAN", dataGridView1.CurrentRow.Index].Value.ToString()) == true)
                {
                    Konstante.porukaUpozorenja(Konstante.GetTranslation("YouCanNotDeleteWorkingHoursThatHaveAlreadyBeenLoggedIn"));
                    return;
                }

                string id = dataGridView1["ID", dataGridView1.CurrentRow.Index].Value.ToString();
                DataManager.ExecuteNonQuery(Konstante.connString, string.Format("DELETE FROM POSLOVNI_PROSTOR WHERE ID='{0}'", id.Replace("'", "''")), true);
                Konstante.porukaBrisanjeUspjesno();
                osvjeziGrid();
            }
        }

        /// <summary>
        /// Reloads the whole table with active rows first and, within each group, the latest
        /// DATUM_PRIMJENE first. Assigning DataSource raises DataSourceChanged, which recolours the
        /// rows.
        /// </summary>
        void osvjeziGrid()
        {
            dataGridView1.DataSource = DataManager.ExecuteQuery(Konstante.connString, "SELECT * FROM POSLOVNI_PROSTOR ORDER BY AKTIVNI DESC, DATUM_PRIMJENE DESC", "POSLOVNI_PROSTOR");
            // The Croatian setup after the cutoff is narrowed on every reload down to OPP and the
            // date and status columns still shown. Hidden columns keep their data, so the handlers
            // that read cells by column name still get their values.
            if (PodaciOTvrtci.jezikHrvatski && DateTime.Now >= new DateTime(2017, 07, 1))
            {
                dataGridView1.Columns["OPP"].Width = 200;
                this.Width = 900;

                dataGridView1.Columns["ULICA"].Visible = false;
                dataGridView1.Columns["KUCNI_BROJ"].Visible = false;
                dataGridView1.Columns["DODATAK_KB"].Visible = false;
                dataGridView1.Columns["BROJ_POSTE"].Visible = false;
                dataGridView1.Columns["NASELJE"].Visible = false;
                dataGridView1.Columns["OPCINA"].Visible = false;
                dataGridView1.Columns["RADNO_VRIJEME"].Visible = false;
                dataGridView1.Columns["FISKALIZIRAN"].Visible = false;
                dataGridView1.Columns["OSTALI_TIPOVI_PP"].Visible = false;
                dataGridView1.Columns["OZNAKA_ZATVARANJA"].Visible = false;
                dataGridView1.Columns["KATASTARSKA_OPCINA"].Visible = false;
                dataGridView1.Columns["BROJ_ZGRADE"].Visible = false;
                dataGridView1.Columns["BROJ_DIJELA_ZGRADE"].Visible = false;
                dataGridView1.Columns["VRSTA_POKRETNOG_PP"].Visible = false;
            }
        }

        /// <summary>
        /// Fills the grid when the form loads, and for the Croatian setup after the cutoff also
        /// shows the notice about the rules for premises.
        /// </summary>
        private void FormPoslovniProstor_Load(object sender, EventArgs e)
        {
            osvjeziGrid();

            if (PodaciOTvrtci.jezikHrvatski && DateTime.Now >= new DateTime(2017, 07, 1))
            {
                Konstante.porukaUpozorenjaVelika(Constants.porukePoslovniProstorOd_01_07_2017, false, false, "", false);
            }
        }

        /// <summary>
        /// Runs after each reload and paints each visible row whose AKTIVNI is false grey on light
        /// grey; active rows keep the default style.
        /// </summary>
        private void dataGridView1_DataSourceChanged(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in dataGridView1.Rows)
            {
                if (row.Visible == true)
                {
                    if (Convert.ToBoolean(row.Cells["AKTIVNI"].Value.ToString()) == false)
                    {
                        row.DefaultCellStyle.ForeColor = Color.Gray;
                        row.DefaultCellStyle.BackColor = Color.LightGray;
                    }
                }
            }
        }
    }
}
