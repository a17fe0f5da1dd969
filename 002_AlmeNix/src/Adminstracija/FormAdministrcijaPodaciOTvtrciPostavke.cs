using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Drawing;
using Common;

namespace AlmeNix.Adminstracija
{
    public partial class FormAdministrcijaPodaciOTvtrciPostavke : FormParent
    {
        /// <summary>
        /// Wires the OK, Cancel and per-tab save buttons, sets the header text and tab colours, and
        /// applies role-based access to the decrypted password boxes. Pass true to open directly on
        /// the e-invoice tab.
        /// </summary>
        public FormAdministrcijaPodaciOTvtrciPostavke(bool postavkeEracuna = false)
        {
            InitializeComponent();
            // The OK, Cancel and save buttons are user controls, so handlers go on their inner
            // buttons rather than on the controls themselves.
            userControlButtonOK1.buttonOK.Click += new EventHandler(buttonOK_Click);
            userControlButtonCancel1.buttonCancel.Click += new EventHandler(buttonPrekid_Click);
            userControlButtonSaveOsnovniPodaci.buttonOK.Click += new EventHandler(buttonSpremiOsnovne_Click);
            userControlButtonSaveEmail.buttonOK.Click += new EventHandler(buttonSpremiEmail_Click);
            userControlButtonSavePisaci.buttonOK.Click += new EventHandler(buttonSpremiPrinter_Click);
            userControlButtonSaveA4Postavke.buttonOK.Click += new EventHandler(buttonSpremiA4_Click);
            userControlButtonSave_eRacun.buttonOK.Click += new EventHandler(buttonSpremi_eRacun_Click);
            userControlButtonSaveOstalo.buttonOK.Click += new EventHandler(buttonSpremi_Ostalo_Click);
            labelHeader.Text = this.Text;
            // Every tab takes the form's background colour. This also overrides the colour the
            // designer sets on the first tab.
            foreach (TabPage tp in tabControl2.TabPages)
            {
                tp.BackColor = this.BackColor;
            }
            // Only these roles can see the decrypted intermediary password and edit the plain
            // certificate password. Everyone else sees the certificate password read-only, and the
            // intermediary password box is hidden.
            if (Posrednik.adminUlogiran || Posrednik.gazdaUlogiran || Posrednik.voditeljUlogiran || Posrednik.voditelj7Ulogiran)
            {
                textBoxEposlovanjePasswordDecrypted.Visible = true;
                textBoxClientCertificatePasswordDecoded.ReadOnly = false;
            }
            else
            {
                textBoxEposlovanjePasswordDecrypted.Visible = false;
                textBoxClientCertificatePasswordDecoded.ReadOnly = true;
            }

            if (postavkeEracuna)
            {
                tabControl2.SelectedTab = tabPage_eRacun;
            }
        }

        /// <summary>
        /// Saves every tab in a fixed order, then reloads all controls from the stored settings and
        /// closes the dialog. Tel, Mob, ZIRO_RACUN, Email and the contact name are on both the
        /// company-data and the e-invoice tab; the e-invoice save writes only those changed on its
        /// own tab.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (Konstante.porukaUpozorenjaOK_Cancel(Konstante.GetTranslation("MessageDoYouWantToSaveChangesOnAllTabs")) == DialogResult.OK)
            {
                SpremiOsnovnePodatkeOFirmi();
                // When the e-mail fields fail validation, this returns without storing e-mail
                // keys. The remaining saves, the reload and the success message still run.
                SpremiEmailPostavke();
                SpremiPrinterPostavke();
                SpremiA4Postavke();
                SpremiERacunPostavke();
                SpremiOstaloPostavke();
                osvjeziPostavkeNakonSpremanja();
                // Disposing closes the dialog. Nothing is returned through DialogResult.
                this.Dispose();
            }
        }

        /// <summary>
        /// Each per-tab save asks for confirmation, stores only that tab's keys and then reloads
        /// the whole dialog. Unsaved edits on other tabs are replaced by stored values.
        /// </summary>
        private void buttonSpremiOsnovne_Click(object sender, EventArgs e)
        {
            if (Konstante.porukaUpozorenjaOK_Cancel(Konstante.GetTranslation("MessageDoYouWantToSaveChangesOnCurrentTab")) == DialogResult.OK)
            {
                SpremiOsnovnePodatkeOFirmi();
                osvjeziPostavkeNakonSpremanja();
            }
        }

        private void buttonSpremiEmail_Click(object sender, EventArgs e)
        {
            if (Konstante.porukaUpozorenjaOK_Cancel(Konstante.GetTranslation("MessageDoYouWantToSaveChangesOnCurrentTab")) == DialogResult.OK)
            {
                if (SpremiEmailPostavke()) osvjeziPostavkeNakonSpremanja();
            }
        }

        private void buttonSpremiPrinter_Click(object sender, EventArgs e)
        {
            if (Konstante.porukaUpozorenjaOK_Cancel(Konstante.GetTranslation("MessageDoYouWantToSaveChangesOnCurrentTab")) == DialogResult.OK)
            {
                SpremiPrinterPostavke();
                osvjeziPostavkeNakonSpremanja();
            }
        }

        private void buttonSpremiA4_Click(object sender, EventArgs e)
        {
            if (Konstante.porukaUpozorenjaOK_Cancel(Konstante.GetTranslation("MessageDoYouWantToSaveChangesOnCurrentTab")) == DialogResult.OK)
            {
                SpremiA4Postavke();
                osvjeziPostavkeNakonSpremanja();
            }
        }

        private void buttonSpremi_eRacun_Click(object sender, EventArgs e)
        {
            if (Konstante.porukaUpozorenjaOK_Cancel(Konstante.GetTranslation("MessageDoYouWantToSaveChangesOnCurrentTab")) == DialogResult.OK)
            {
                SpremiERacunPostavke();
                osvjeziPostavkeNakonSpremanja();
            }
        }

        private void buttonSpremi_Ostalo_Click(object sender, EventArgs e)
        {
            if (Konstante.porukaUpozorenjaOK_Cancel(Konstante.GetTranslation("MessageDoYouWantToSaveChangesOnCurrentTab")) == DialogResult.OK)
            {
                SpremiOstaloPostavke();
                osvjeziPostavkeNakonSpremanja();
            }
        }

        /// <summary>
        /// Stores company and premises data. The seat address is kept both as one joined string and
        /// as separate street, number and suffix keys.
        /// </summary>
        private void SpremiOsnovnePodatkeOFirmi()
        {
            pipManager.unosPodatka("Naziv", textBoxNaziv.Text);
            // The house-number suffix is appended with no space. For example, "Ilica", "12" and
            // "a" give "Ilica 12a". With an empty number and suffix, Trim removes the trailing
            // space, giving "Ilica".
            pipManager.unosPodatka("Adresa", (textBoxUlicaIBrojSjediste.Text + " " + textBoxKucniBrojSjediste.Text + textBoxKucniBrojDodatakSjediste.Text).Trim());
            pipManager.unosPodatka("ADRESA_ULICA", textBoxUlicaIBrojSjediste.Text.Trim());
            pipManager.unosPodatka("ADRESA_KUCNI_BROJ", textBoxKucniBrojSjediste.Text.Trim());
            pipManager.unosPodatka("ADRESA_KUCNI_BROJ_DODATAK", textBoxKucniBrojDodatakSjediste.Text.Trim());
            pipManager.unosPodatka("Posta", textBoxBrojPoste.Text);
            pipManager.unosPodatka("Grad", textBoxPostaNazivGrad.Text);
            pipManager.unosPodatka("OIB", textBoxOIB.Text);
            pipManager.unosPodatka("OBJEKT_U_SUSTAVU_PDVA", radioButtonPDV_da.Checked.ToString());
            // The mark depends on both choices. In the VAT system and paying VAT on
            // collection gives "R-2". In the VAT system otherwise gives "R-1". Outside the VAT
            // system gives an empty string, whatever the collection radio shows.
            string r1r2 = radioButtonPDV_da.Checked ? (radioButtonPdvPoNaplatiDa.Checked) ? "R-2" : "R-1" : "";
            pipManager.unosPodatka("R1_2", r1r2);
            // This flag is stored even when the company is outside the VAT system. The radio keeps
            // its state while its group is hidden.
            pipManager.unosPodatka("OBRACUN_PREMA_NAPLACENOJ_NAKNADI", (radioButtonPdvPoNaplatiDa.Checked).ToString());

            pipManager.unosPodatka("Pogon", textBoxNazivPogon.Text);
            // The premises address is built as "street, postcode city". osnovniPodaciLoad splits
            // it back on the comma and the first space.
            string adresaPogon = "";
            if (!string.IsNullOrEmpty(textBoxUlicaIBrojPogon.Text))
            {
                adresaPogon += textBoxUlicaIBrojPogon.Text;
            }
            if (!string.IsNullOrEmpty(textBoxBrojPostePogon.Text))
            {
                adresaPogon += ", " + textBoxBrojPostePogon.Text;
            }
            if (!string.IsNullOrEmpty(textBoxPostaNazivGradPogon.Text))
            {
                adresaPogon += " " + textBoxPostaNazivGradPogon.Text;
            }
            // Trimming the characters ',' and ' ' removes the leading separator when the street is
            // empty. For example, "" + ", 10000" + " Zagreb" becomes "10000 Zagreb".
            adresaPogon = adresaPogon.Trim().Trim(", ".ToArray());

            pipManager.unosPodatka("AdresaPogon", adresaPogon);

            pipManager.unosPodatka("Email", textBoxEmail.Text);
            pipManager.unosPodatka("www", textBoxWWW.Text);
            pipManager.unosPodatka("ZIRO_RACUN", textBoxIBAN.Text);
            pipManager.unosPodatka("Tel", textBoxTel.Text);
            pipManager.unosPodatka("Fax", textBoxFax.Text);
            pipManager.unosPodatka("Mob", textBoxMob1.Text);
            pipManager.unosPodatka("Mob2", textBoxMob2.Text);
            pipManager.unosPodatka("KontaktOsobaIme", textBoxKontaktOsobaImeTabPodaciOFirmi.Text);
            pipManager.unosPodatka("KontaktOsobaPrezime", textBoxKontaktOsobaPrezimeTabPodaciOFirmi.Text);

        }

        /// <summary>
        /// Validates the e-mail settings before anything is written. If any check fails, a format
        /// message is shown, no e-mail key is stored and false is returned.
        /// </summary>
        private bool SpremiEmailPostavke()
        {
            try
            {
                // The port only has to parse as an Int32. Empty or non-numeric text is rejected,
                // and the parsed value is not used.
                int testPort = Convert.ToInt32(textBoxPort.Text);
            }
            catch (Exception)
            {
                Konstante.porukaKriviFormatUpisa();
                return false;
            }

            if (string.IsNullOrEmpty(textBoxSmtpServer.Text))
            {
                Konstante.porukaKriviFormatUpisa();
                return false;
            }
            else if (checkBoxAuthenticationRequired.Checked && (string.IsNullOrEmpty(textBoxKorisnickoIme.Text) || string.IsNullOrEmpty(textBoxLoznika.Text)))
            {
                Konstante.porukaKriviFormatUpisa();
                return false;
            }

            pipManager.unosSkrivenog("EMAIL_SMTP_SERVER", textBoxSmtpServer.Text);
            pipManager.unosSkrivenog("EMAIL_PORT", textBoxPort.Text);
            pipManager.unosSkrivenog("EMAIL_REQUIRE_AUTHENTICATION", checkBoxAuthenticationRequired.Checked.ToString());
            // Each transport radio is stored as its own flag. "Bez" is implied when both the SSL
            // and TLS flags are false.
            pipManager.unosSkrivenog("EMAIL_USE_SSL", radioButtonSSL.Checked.ToString());
            pipManager.unosSkrivenog("EMAIL_USE_CDO_FOR_SSL", radioButtonCdoDa.Checked.ToString());
            pipManager.unosSkrivenog("EMAIL_USE_TLS", radioButtonTLS.Checked.ToString());
            pipManager.unosSkrivenog("EMAIL_USERNAME", textBoxKorisnickoIme.Text);
            pipManager.unosSkrivenog("EMAIL_PASSWORD", textBoxLoznika.Text);
            return true;
        }

        /// <summary>
        /// Stores the printer tab. The tax-group mark is saved only for printers 2 to 4. Printer
        /// 1's combo shows fixed text and has no key.
        /// </summary>
        private void SpremiPrinterPostavke()
        {
            pipManager.unosPodatka("ImePOSPrintera", comboBoxPOSPrinter.Text);
            pipManager.unosSkrivenog("COMMAND_PRINTER_NAME", comboBoxCommandPrinter.Text);
            pipManager.unosPodatka("NARUDZBE_1_PRINTER", comboBoxPOSPrinterNarudzbe1.Text);
            pipManager.unosPodatka("NARUDZBE_2_PRINTER", comboBoxPOSPrinterNarudzbe2.Text);
            pipManager.unosPodatka("NARUDZBE_3_PRINTER", comboBoxPOSPrinterNarudzbe3.Text);
            pipManager.unosPodatka("NARUDZBE_4_PRINTER", comboBoxPOSPrinterNarudzbe4.Text);
            pipManager.unosPodatka("NARUDZBE_OZNAKA_ZAGLAVLJA_ZA_ISPIS_NA_1_PRINTER", textBoxOznakaZaglavlja1.Text);
            pipManager.unosPodatka("NARUDZBE_OZNAKA_ZAGLAVLJA_ZA_ISPIS_NA_2_PRINTER", textBoxOznakaZaglavlja2.Text);
            pipManager.unosPodatka("NARUDZBE_OZNAKA_ZAGLAVLJA_ZA_ISPIS_NA_3_PRINTER", textBoxOznakaZaglavlja3.Text);
            pipManager.unosPodatka("NARUDZBE_OZNAKA_ZAGLAVLJA_ZA_ISPIS_NA_4_PRINTER", textBoxOznakaZaglavlja4.Text);
            pipManager.unosPodatka("NARUDZBE_OZNAKA_POR_GRUPE_ZA_ISPIS_NA_2_PRINTER", comboBoxOznakaPorezneGrupe2.Text);
            pipManager.unosPodatka("NARUDZBE_OZNAKA_POR_GRUPE_ZA_ISPIS_NA_3_PRINTER", comboBoxOznakaPorezneGrupe3.Text);
            pipManager.unosPodatka("NARUDZBE_OZNAKA_POR_GRUPE_ZA_ISPIS_NA_4_PRINTER", comboBoxOznakaPorezneGrupe4.Text);
            pipManager.unosPodatka("NARUDZBE_AUTOMATSKI_ISPIS", radioButtonAutomatskiIspisNarudzbiDA.Checked.ToString());
            pipManager.unosPodatka("ISPIS_NARUDZBE_KUHINJA", radioButtonIspisNarudbziKuhinjaDA.Checked.ToString());
            pipManager.unosPodatka("ISPIS_NARUDZBE_SANK", radioButtonIspisNarudbziSankDA.Checked.ToString());
            pipManager.unosPodatka("ISPIS_NARUDZBI_VELIKIM_SLOVIMA", radioButtonIspisNarudzbiVelikaSlovaDA.Checked.ToString());
            pipManager.unosPodatka("ISPIS_POSEBNO_SVAKE_STAVKE_NARUDZBE", radioButtonIspisNarudbziPosebnoSvakeStavkeDA.Checked.ToString());
            pipManager.unosPodatka("ISPIS_NARUDZBE_SA_SVAKIM_RACUNOM", radioButtonIspisNarudbzeSaSvakimRacunomDA.Checked.ToString());
            pipManager.unosPodatka("ISPISUJ_HEADER_I_NA_NARUDZBAMA", radioButtonIspisZaglavljaFirmeInaNarudzbamaDA.Checked.ToString());
            pipManager.unosPodatka("ISPISI_NAZIV_STOLA_NA_RACUNU", radioButtonIspisNazivaStolaNaRacunuDA.Checked.ToString());
            pipManager.unosPodatka("VELICINA_FONTA", comboBoxVelicinaFonta.Text);
            pipManager.unosPodatka("ISPIS_NARUDZBE_NAZIV_STOLA_BEZ_ISPISA_STOLA", textBoxIspisNarudzbiNazivStolaKojiSeNeIspisujeNaRacunu.Text);
            pipManager.unosPodatka("FONT_BIXOLON_MALI", textBoxBixolonMaliFont.Text);
            pipManager.unosPodatka("FONT_BIXOLON_VELIKI", textBoxBixolonVelikiFont.Text);
            // The three emulation radios map to two flags. Generic sets the custom-class flag,
            // Bixolon sets the Bixolon flag, and graphic leaves both false.
            pipManager.unosSkrivenog("POS_COMMAND_USE_CUSTOM_CLASS", radioButtonEmulacijaGeneric.Checked.ToString());
            pipManager.unosPodatka("ISPIS_UGOST_BIXOLON_EMUL", radioButtonEmulacijaBixolon.Checked.ToString());
            // Line count per item is stored as two flags. Two rows sets the first flag, N rows
            // sets the second, and one row leaves both false.
            pipManager.unosPodatka("ISPISUJ_STAVKE_RACUNA_NA_POS_U_2_RETKA", radioButtonBrojRedakaKodIspisaStavki2.Checked.ToString());
            pipManager.unosPodatka("ISPIS_STAVKI_RACUN_NA_POS_U_VISE_REDOVA", radioButtonBrojRedakaKodIspisaStavkiN.Checked.ToString());
            pipManager.unosPodatka("DEFAULT_ISPIS_RACUNA_NA_A4", radioButtonDefaultIspisNaA4Da.Checked.ToString());
        }

        private void SpremiA4Postavke()
        {
            pipManager.unosSkrivenog("HUB3A_MEMO_X_OFFSET_MM_LEFT", textBoxHUB3offsetLeft_mm.Text);
            pipManager.unosSkrivenog("HUB3A_MEMO_Y_OFFSET_MM_BOTTOM", textBoxHUB3offsetBottom_mm.Text);
        }

        /// <summary>
        /// Stores certificate paths, the encrypted certificate password, intermediary credentials,
        /// contact data and the chosen intermediary. Contact keys are shared with the company-data
        /// tab.
        /// </summary>
        private void SpremiERacunPostavke()
        {
            pipManager.unosSkrivenog("eRacunServiceCertPath", textBoxServiceCertificatePath.Text);
            pipManager.unosSkrivenog("eRacunClientCertPath", textBoxClientCertificatePath.Text);
            // The encrypted box is stored, not the decoded one. The decoded box is kept in step by
            // the TextChanged handlers.
            pipManager.unosSkrivenog("eRacunClientCertPass", textBoxClientCertificatePassword.Text.ToString());
            // The validity label is recomputed from the current path and decoded password in the
            // boxes, not from stored values.
            osvjeziValjanost_eRacunCertifikata();
            pipManager.unosPodatka("eRacunEposlovanjePassword", textBoxEposlovanjePassword.Text);
            pipManager.unosPodatka("eRacunEposlovanjeApiKey", textBoxEposlovanjeApiKey.Text);
            pipManager.unosPodatka("eRacunEposlovanjeUsername", textBoxEposlovanjeUsername.Text);
            
            pipManager.unosPodatka("eRacunMerPassword", textBoxMerPassword.Text);
            pipManager.unosPodatka("eRacunMerUsername", textBoxMerUsername.Text);
            pipManager.unosPodatka("eRacunMerBusinessUnit", textBoxMerBu.Text);
            
            // The company-data tab stores these keys and the contact name too. This tab stores only
            // those changed here, so a save of all tabs keeps what was edited on the company-data tab.
            if (textBoxTelEracun.Text != PodaciOTvrtci.Tel) pipManager.unosPodatka("Tel", textBoxTelEracun.Text);
            if (textBoxMobEracun.Text != PodaciOTvrtci.Mob) pipManager.unosPodatka("Mob", textBoxMobEracun.Text);
            if (textBoxIbanEracun.Text != PodaciOTvrtci.ZiroRacun) pipManager.unosPodatka("ZIRO_RACUN", textBoxIbanEracun.Text);
            
            if (textBoxEmailTabEracuni.Text != PodaciOTvrtci.Email) pipManager.unosPodatka("Email", textBoxEmailTabEracuni.Text);
            if (textBoxKontaktIme.Text != PodaciOTvrtci.KontaktOsobaIme) pipManager.unosPodatka("KontaktOsobaIme", textBoxKontaktIme.Text);
            if (textBoxKontaktPrezime.Text != PodaciOTvrtci.KontaktOsobaPrezime) pipManager.unosPodatka("KontaktOsobaPrezime", textBoxKontaktPrezime.Text);

            // The three intermediary choices are stored as separate booleans, one per radio.
            pipManager.unosPodatka("eRacunSaljiRacunePutemEposlovanjeHr", rbEposlovanje.Checked.ToString());
            pipManager.unosPodatka("eRacunSaljiRacunePutemMer", rbMer.Checked.ToString());
            pipManager.unosPodatka("eRacunSaljiRacunePutemFina", rbFina.Checked.ToString());

        }

        /// <summary>
        /// A combo background equal to a fresh ComboBox's default background means no colour is
        /// chosen, and an empty string is stored. Any other background stores the combo text.
        /// </summary>
        private void SpremiOstaloPostavke()
        {
            if (comboBoxBoja.BackColor == new ComboBox().BackColor)
            {
                pipManager.unosPodatka("BOJA_GLAVNOG_PROZORA", string.Empty);
            }
            else
            {
                pipManager.unosPodatka("BOJA_GLAVNOG_PROZORA", comboBoxBoja.Text);
            }
        }

        private void buttonPrekid_Click(object sender, EventArgs e)
        {
            this.Dispose();
        }


        /// <summary>
        /// Shows the client certificate's expiry, or the error text the reader returns. If the read
        /// throws, the exception is logged and the label stays empty.
        /// </summary>
        private void osvjeziValjanost_eRacunCertifikata()
        {
            labelValjanost_eRacunCertifikata.Text = "";
            try
            {
                DateTime validTo = DateTime.Now;
                string greska = "";
                labelValjanost_eRacunCertifikata.Text = Konstante.GetTranslation("ValidityOfTheCertificate") + ": " + FiskalizacijaHR.CentralniInformacijskiSustav.ProcitajDatumIstekaCertifikata(textBoxClientCertificatePath.Text, textBoxClientCertificatePasswordDecoded.Text, out validTo, out greska);
                if (!string.IsNullOrEmpty(greska))
                {
                    labelValjanost_eRacunCertifikata.Text = greska;
                }
            }
            catch (Exception ex)
            {
                Konstante.loggerAlmeNix.Error("osvjeziValjanost_eRacunCertifikata()", ex);
            }
        }

        /// <summary>
        /// Stored settings are read back before the controls are reloaded, so the reload shows what
        /// was actually saved. Hidden settings are read first, then all the rest.
        /// </summary>
        private void osvjeziPostavkeNakonSpremanja()
        {
            pipManager.procitajSkrivenePodatke();
            pipManager.procitajSvePodatke();
            osvjeziValjanost_eRacunCertifikata();
            Konstante.porukaIzmjenaUspjesna();
            // Called with null arguments. The load handler does not use its sender or event
            // arguments.
            FormAdministracijaNapomena_Load(null, null);
        }

        /// <summary>
        /// Fills every tab from PodaciOTvrtci. It runs on form load and again after each save.
        /// </summary>
        private void FormAdministracijaNapomena_Load(object sender, EventArgs e)
        {
            osnovniPodaciLoad();
            loadEmailPostavke();
            loadPrinterPostavke();
            loadA4printerPostavke();
            loadEracunPostavke();
            loadOstalePotavke();
        }

        private void osnovniPodaciLoad()
        {
            textBoxNaziv.Text = PodaciOTvrtci.Naziv;
            textBoxUlicaIBrojSjediste.Text = PodaciOTvrtci.ADRESA_ULICA;
            textBoxKucniBrojSjediste.Text = PodaciOTvrtci.ADRESA_KUCNI_BROJ;
            textBoxKucniBrojDodatakSjediste.Text = PodaciOTvrtci.ADRESA_KUCNI_BROJ_DODATAK;
            textBoxBrojPoste.Text = PodaciOTvrtci.Posta;
            textBoxPostaNazivGrad.Text = PodaciOTvrtci.Grad;
            textBoxOIB.Text = PodaciOTvrtci.OIB;
            // The premises name is filled line by line from PogonTabela.
            textBoxNazivPogon.Lines = PodaciOTvrtci.PogonTabela;
            // Splits "street, postcode city" on commas. Only the first two parts are read. For
            // example, "Ilica 12, 10000 Zagreb" gives the street "Ilica 12" and the second part
            // "10000 Zagreb".
            string[] adresaPogon = (PodaciOTvrtci.AdresaPogon).Split(',');
            if (adresaPogon.Length >= 1)
            {
                textBoxUlicaIBrojPogon.Text = adresaPogon[0].Trim();
            }
            if (adresaPogon.Length > 1)
            {
                string[] brojIGrad = (adresaPogon[1]).Trim().Split(' ');
                double myDouble;
                // The first word is treated as a postcode only if it is numeric and a city follows
                // it. Otherwise the whole second part goes into the city box.
                if (brojIGrad.Length > 1 && Utils.isNumeric(brojIGrad[0].Trim(), out myDouble))
                {
                    textBoxBrojPostePogon.Text = brojIGrad[0].Trim();
                    // Removes the postcode from the second part to leave the city. Replace removes
                    // every occurrence, not only the leading one.
                    textBoxPostaNazivGradPogon.Text = (adresaPogon[1]).Trim().Replace(textBoxBrojPostePogon.Text, "").Trim();

                }
                else
                {
                    textBoxPostaNazivGradPogon.Text = (adresaPogon[1]).Trim();
                }
            }
            radioButtonPDV_da.Checked = PodaciOTvrtci.objektUSustavuPDVa;
            // Both radios are set explicitly, so one of them is checked even when the stored flag
            // is false.
            radioButtonPDV_ne.Checked = !radioButtonPDV_da.Checked;
            if (PodaciOTvrtci.objektUSustavuPDVa)
            {
                groupBoxPdvPoNaplati.Visible = true;
                // Collection-based VAT is recognised from several spellings of the stored mark, or
                // from its own flag.
                radioButtonPdvPoNaplatiDa.Checked = (PodaciOTvrtci.R1_2original == "R2" || PodaciOTvrtci.R1_2original == "R-2" || PodaciOTvrtci.R1_2original == "R_2" || PodaciOTvrtci.R1_2original == "R 2" || PodaciOTvrtci.OBRACUN_PREMA_NAPLACENOJ_NAKNADI);
            }
            else
            {
                groupBoxPdvPoNaplati.Visible = false;
            }

            textBoxEmail.Text = PodaciOTvrtci.Email;
            textBoxWWW.Text = PodaciOTvrtci.WWW;
            textBoxIBAN.Text = PodaciOTvrtci.ZiroRacun;
            textBoxTel.Text = PodaciOTvrtci.Tel;
            textBoxFax.Text = PodaciOTvrtci.Fax;
            textBoxMob1.Text = PodaciOTvrtci.Mob;
            textBoxMob2.Text = PodaciOTvrtci.Mob2;
            textBoxKontaktOsobaImeTabPodaciOFirmi.Text = PodaciOTvrtci.KontaktOsobaIme;
            textBoxKontaktOsobaPrezimeTabPodaciOFirmi.Text = PodaciOTvrtci.KontaktOsobaPrezime;
        }

        private void loadEmailPostavke()
        {
            textBoxSmtpServer.Text = PodaciOTvrtci.EMAIL_SMTP_SERVER;
            textBoxPort.Text = PodaciOTvrtci.EMAIL_PORT.ToString();
            radioButtonCdoDa.Checked = PodaciOTvrtci.EMAIL_USE_CDO_FOR_SSL;
            radioButtonSSL.Checked = PodaciOTvrtci.EMAIL_USE_SSL;
            radioButtonTLS.Checked = PodaciOTvrtci.EMAIL_USE_TLS;
            // The CDO option only applies to SSL. It is enabled only while SSL is chosen.
            groupBoxCdoZaSsl.Enabled = radioButtonSSL.Checked;
            // With neither SSL nor TLS stored, "Bez" is checked so that the group always has a
            // selection.
            if (!PodaciOTvrtci.EMAIL_USE_SSL && !PodaciOTvrtci.EMAIL_USE_TLS)
            {
                radioButtonBez.Checked = true;
            }
            checkBoxAuthenticationRequired.Checked = PodaciOTvrtci.EMAIL_REQUIRE_AUTHENTICATION;
            textBoxKorisnickoIme.Text = PodaciOTvrtci.EMAIL_USERNAME;
            textBoxLoznika.Text = PodaciOTvrtci.EMAIL_PASSWORD;
        }

        /// <summary>
        /// Each printer combo gets the stored name as item 0, followed by the installed printers.
        /// Selecting index 0 then shows the stored name even if that printer is no longer
        /// installed. It also means the name can appear twice in the list.
        /// </summary>
        private void loadPrinterPostavke()
        {
            comboBoxPOSPrinter.Items.Clear();
            comboBoxPOSPrinterNarudzbe1.Items.Clear();
            comboBoxPOSPrinterNarudzbe2.Items.Clear();
            comboBoxPOSPrinterNarudzbe3.Items.Clear();
            comboBoxPOSPrinterNarudzbe4.Items.Clear();

            comboBoxPOSPrinter.Items.Add(PodaciOTvrtci.IME_POS_PRINTERA);
            comboBoxPOSPrinterNarudzbe1.Items.Add(PodaciOTvrtci.NARUDZBE_1_PRINTER);
            comboBoxPOSPrinterNarudzbe2.Items.Add(PodaciOTvrtci.NARUDZBE_2_PRINTER);
            comboBoxPOSPrinterNarudzbe3.Items.Add(PodaciOTvrtci.NARUDZBE_3_PRINTER);
            comboBoxPOSPrinterNarudzbe4.Items.Add(PodaciOTvrtci.NARUDZBE_4_PRINTER);
            // The command printer combo is cleared and seeded with the stored name only when the
            // command printer flag is set.
            if (PodaciOTvrtci.USE_COMMAND_PRINTER)
            {
                comboBoxCommandPrinter.Items.Clear();
                comboBoxCommandPrinter.Items.Add(PodaciOTvrtci.COMMAND_PRINTER_NAME);
                comboBoxCommandPrinter.SelectedIndex = 0;
            }

            foreach (string fPrinterName in PrinterSettings.InstalledPrinters)
            {
                comboBoxPOSPrinter.Items.Add(fPrinterName);
                comboBoxCommandPrinter.Items.Add(fPrinterName);
                comboBoxPOSPrinterNarudzbe1.Items.Add(fPrinterName);
                comboBoxPOSPrinterNarudzbe2.Items.Add(fPrinterName);
                comboBoxPOSPrinterNarudzbe3.Items.Add(fPrinterName);
                comboBoxPOSPrinterNarudzbe4.Items.Add(fPrinterName);
            }
            comboBoxPOSPrinter.SelectedIndex = 0;
            comboBoxPOSPrinterNarudzbe1.SelectedIndex = 0;
            comboBoxPOSPrinterNarudzbe2.SelectedIndex = 0;
            comboBoxPOSPrinterNarudzbe3.SelectedIndex = 0;
            comboBoxPOSPrinterNarudzbe4.SelectedIndex = 0;
            textBoxOznakaZaglavlja1.Text = PodaciOTvrtci.NARUDZBE_OZNAKA_ZAGLAVLJA_ZA_ISPIS_NA_1_PRINTER;
            textBoxOznakaZaglavlja2.Text = PodaciOTvrtci.NARUDZBE_OZNAKA_ZAGLAVLJA_ZA_ISPIS_NA_2_PRINTER;
            textBoxOznakaZaglavlja3.Text = PodaciOTvrtci.NARUDZBE_OZNAKA_ZAGLAVLJA_ZA_ISPIS_NA_3_PRINTER;
            textBoxOznakaZaglavlja4.Text = PodaciOTvrtci.NARUDZBE_OZNAKA_ZAGLAVLJA_ZA_ISPIS_NA_4_PRINTER;

            PoreznaGrupaManager pgManager = new PoreznaGrupaManager();
            PoreznaGrupa[] porezneGrupe = pgManager.vratiPorezneGrupe();
            comboBoxOznakaPorezneGrupe1.Items.Clear();
            comboBoxOznakaPorezneGrupe2.Items.Clear();
            comboBoxOznakaPorezneGrupe3.Items.Clear();
            comboBoxOznakaPorezneGrupe4.Items.Clear();
            foreach(PoreznaGrupa pg in porezneGrupe)
            {
                // Printer 1 gets no tax-group list. It always shows the catch-all text below.
                comboBoxOznakaPorezneGrupe2.Items.Add(pg.Naziv);
                comboBoxOznakaPorezneGrupe3.Items.Add(pg.Naziv);
                comboBoxOznakaPorezneGrupe4.Items.Add(pg.Naziv);
            }
            // This text depends only on the language flag.
            comboBoxOznakaPorezneGrupe1.Text = PodaciOTvrtci.jezikHrvatski ? "SVE OSTALO" : "VSE OSTALO";
            comboBoxOznakaPorezneGrupe2.Text = PodaciOTvrtci.NARUDZBE_OZNAKA_POR_GRUPE_ZA_ISPIS_NA_2_PRINTER;
            comboBoxOznakaPorezneGrupe3.Text = PodaciOTvrtci.NARUDZBE_OZNAKA_POR_GRUPE_ZA_ISPIS_NA_3_PRINTER;
            comboBoxOznakaPorezneGrupe4.Text = PodaciOTvrtci.NARUDZBE_OZNAKA_POR_GRUPE_ZA_ISPIS_NA_4_PRINTER;
            radioButtonAutomatskiIspisNarudzbiDA.Checked = PodaciOTvrtci.NARUDZBE_AUTOMATSKI_ISPIS;
            radioButtonAutomatskiIspisNarudzbiNE.Checked = !radioButtonAutomatskiIspisNarudzbiDA.Checked;
            radioButtonIspisNarudbziKuhinjaDA.Checked = PodaciOTvrtci.ISPIS_NARUDZBE_KUHINJA;
            radioButtonIspisNarudbziKuhinjaNE.Checked = !radioButtonIspisNarudbziKuhinjaDA.Checked;
            radioButtonIspisNarudbziSankDA.Checked = PodaciOTvrtci.ISPIS_NARUDZBE_SANK;
            radioButtonIspisNarudbziSankNE.Checked = !radioButtonIspisNarudbziSankDA.Checked;
            radioButtonIspisNarudzbiVelikaSlovaDA.Checked = PodaciOTvrtci.ispisNarudzbiVelikimSlovima;
            radioButtonIspisNarudzbiVelikaSlovaNe.Checked = !radioButtonIspisNarudzbiVelikaSlovaDA.Checked;
            radioButtonIspisNarudbziPosebnoSvakeStavkeDA.Checked = PodaciOTvrtci.ispisPosebnoSvakeStavkeNaNarudzbi;
            radioButtonIspisNarudbziPosebnoSvakeStavkeNE.Checked = !radioButtonIspisNarudbziPosebnoSvakeStavkeDA.Checked;
            radioButtonIspisNarudbzeSaSvakimRacunomDA.Checked = PodaciOTvrtci.ISPIS_NARUDZBE_SA_SVAKIM_RACUNOM;
            radioButtonIspisNarudbzeSaSvakimRacunomNE.Checked = !radioButtonIspisNarudbzeSaSvakimRacunomDA.Checked;
            radioButtonIspisZaglavljaFirmeInaNarudzbamaDA.Checked = PodaciOTvrtci.ispisujHeaderINaNarudzbama;
            radioButtonIspisZaglavljaFirmeInaNarudzbamaNE.Checked = !radioButtonIspisZaglavljaFirmeInaNarudzbamaDA.Checked;
            radioButtonIspisNazivaStolaNaRacunuDA.Checked = PodaciOTvrtci.ispisNazivaStolaNaRacunu;
            radioButtonIspisNazivaStolaNaRacunuNE.Checked = !radioButtonIspisNazivaStolaNaRacunuDA.Checked;
            // The font size is shown with a dot as the decimal separator, whatever the culture
            // uses.
            comboBoxVelicinaFonta.Text = PodaciOTvrtci.velicinaFonta.ToString().Replace(",", ".");
            textBoxIspisNarudzbiNazivStolaKojiSeNeIspisujeNaRacunu.Text = PodaciOTvrtci.ISPIS_NARUDZBE_NAZIV_STOLA_BEZ_ISPISA_STOLA;
            textBoxBixolonMaliFont.Text = PodaciOTvrtci.bixolonFontMali;
            textBoxBixolonVelikiFont.Text = PodaciOTvrtci.bixolonFontVeliki;

            // When more than one flag is stored, the custom-class flag takes precedence over
            // Bixolon, and Bixolon over graphic.
            if (PodaciOTvrtci.POS_COMMAND_USE_CUSTOM_CLASS)
            {
                radioButtonEmulacijaGeneric.Checked = true;
            }
            else if (PodaciOTvrtci.bixolonEmulacija)
            {
                radioButtonEmulacijaBixolon.Checked = true;
            }
            else
            {
                radioButtonEmulacijaGraficka.Checked = true;
            }
            // Bixolon font fields are shown only for Bixolon emulation.
            groupBoxBixolonFontovi.Visible = radioButtonEmulacijaBixolon.Checked;

            // The two-row flag takes precedence over the N-row flag. With neither set, one row is
            // used.
            if (PodaciOTvrtci.ispisStavkiRacunaNaPosU2Redka)
            {
                radioButtonBrojRedakaKodIspisaStavki2.Checked = true;
            }
            else if (PodaciOTvrtci.ISPIS_STAVKI_RACUN_NA_POS_U_VISE_REDOVA)
            {
                radioButtonBrojRedakaKodIspisaStavkiN.Checked = true;
            }
            else
            {
                radioButtonBrojRedakaKodIspisaStavki1.Checked = true;
            }

            radioButtonDefaultIspisNaA4Da.Checked = PodaciOTvrtci.defaultIspisRacunaNaA4;
            radioButtonDefaultIspisNaA4Ne.Checked = !radioButtonDefaultIspisNaA4Da.Checked;
        }

        private void loadEracunPostavke()
        {
            textBoxServiceCertificatePath.Text = PodaciOTvrtci.eRacunServiceCertPath;
            textBoxClientCertificatePath.Text = PodaciOTvrtci.eRacunClientCertPath;
            // Filling the encrypted password box raises its TextChanged, which fills the decoded
            // box and refreshes validity.
            textBoxClientCertificatePassword.Text = PodaciOTvrtci.eRacunClientCertPassAESCoded;
            
            //ucitavanje podataka iz tabPodaciOFirmi
            textBoxEmailTabEracuni.Text = PodaciOTvrtci.Email;
            textBoxKontaktIme.Text = PodaciOTvrtci.KontaktOsobaIme;
            textBoxKontaktPrezime.Text = PodaciOTvrtci.KontaktOsobaPrezime;
            textBoxTelEracun.Text = PodaciOTvrtci.Tel;
            textBoxMobEracun.Text = PodaciOTvrtci.Mob;
            textBoxIbanEracun.Text = PodaciOTvrtci.ZiroRacun;

            osvjeziValjanost_eRacunCertifikata();

            textBoxEposlovanjePassword.Text = PodaciOTvrtci.eRacunEposlovanjePassword;
            textBoxEposlovanjeUsername.Text = PodaciOTvrtci.eRacunEposlovanjeUsername;
            textBoxEposlovanjeApiKey.Text = PodaciOTvrtci.eRacunEposlovanjeApiKey;

            textBoxMerPassword.Text = PodaciOTvrtci.eRacunMerPassword;
            textBoxMerUsername.Text = PodaciOTvrtci.eRacunMerUsername;
            textBoxMerBu.Text = PodaciOTvrtci.eRacunMerBusinessUnit;

            // The three choices are loaded independently. If none is stored as true, no
            // intermediary radio is checked.
            rbEposlovanje.Checked = PodaciOTvrtci.eRacunSaljiRacunePutemEposlovanjeHr;
            rbMer.Checked = PodaciOTvrtci.eRacunSaljiRacunePutemMer;
            rbFina.Checked = PodaciOTvrtci.eRacunSaljiRacunePutemFina;
        }

        private void loadOstalePotavke()
        {
            // An empty stored colour leaves the combo at its default look, which
            // SpremiOstaloPostavke saves as no colour.
            if (!string.IsNullOrEmpty(PodaciOTvrtci.BOJA_GLAVNOG_PROZORA))
            {
                comboBoxBoja.Text = PodaciOTvrtci.BOJA_GLAVNOG_PROZORA;
                try
                {
                    labelBojaPozadine.Text = PodaciOTvrtci.BOJA_GLAVNOG_PROZORA;
                    // A value FromHtml cannot parse throws and is ignored. The text is still shown
                    // in the combo.
                    comboBoxBoja.BackColor = ColorTranslator.FromHtml(PodaciOTvrtci.BOJA_GLAVNOG_PROZORA);
                    // The fore colour matches the back colour, so the combo shows a solid colour
                    // swatch.
                    comboBoxBoja.ForeColor = comboBoxBoja.BackColor;
                }
                catch
                {

                }
            }

        }

        /// <summary>
        /// The encrypted and decoded certificate password boxes keep each other in step. Each
        /// handler writes the other box, which raises that box's TextChanged in turn. An empty box
        /// clears the other one.
        /// </summary>
        private void textBoxClientCertificatePassword_TextChanged(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(textBoxClientCertificatePassword.Text))
            {
                textBoxClientCertificatePasswordDecoded.Text = new SimpleAES().DecryptStringEracunPass(textBoxClientCertificatePassword.Text);
            }
            else
            {
                textBoxClientCertificatePasswordDecoded.Text = "";
            }
            osvjeziValjanost_eRacunCertifikata();
        }

        private void textBoxClientCertificatePasswordDecoded_TextChanged(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(textBoxClientCertificatePasswordDecoded.Text))
            {
                textBoxClientCertificatePassword.Text = new SimpleAES().EncryptToStringEracunPassword(textBoxClientCertificatePasswordDecoded.Text);
            }
            else
            {
                textBoxClientCertificatePassword.Text = "";
            }
            osvjeziValjanost_eRacunCertifikata();
        }

        private void loadA4printerPostavke()
        {
            textBoxHUB3offsetLeft_mm.Text = PodaciOTvrtci.HUB3A_MEMO_X_OFFSET_MM_LEFT.ToString();
            textBoxHUB3offsetBottom_mm.Text = PodaciOTvrtci.HUB3A_MEMO_Y_OFFSET_MM_BOTTOM.ToString();

        }

        /// <summary>
        /// Chooses the seat postcode. When the premises city is empty, the premises also takes this
        /// postcode.
        /// </summary>
        private void buttonPravneIzaberiPostu_Click(object sender, EventArgs e)
        {
            FormPoste fp = new FormPoste(false);
            if (fp.ShowDialog() == DialogResult.OK)
            {
                textBoxPosta.Text = Posrednik.posta.Id.ToString();
                textBoxBrojPoste.Text = Posrednik.posta.Broj.ToString();
                textBoxPostaNazivGrad.Text = Posrednik.posta.Ime.ToString();
                if (string.IsNullOrEmpty(textBoxPostaNazivGradPogon.Text))
                {
                    textBoxPostaPogon.Text = textBoxPosta.Text;
                    textBoxBrojPostePogon.Text = textBoxBrojPoste.Text;
                    textBoxPostaNazivGradPogon.Text = textBoxPostaNazivGrad.Text;
                }
            }
        }

        private void buttonIzaberiPostuPogon_Click(object sender, EventArgs e)
        {
            FormPoste fp = new FormPoste(false);
            if (fp.ShowDialog() == DialogResult.OK)
            {
                textBoxPostaPogon.Text = Posrednik.posta.Id.ToString();
                textBoxBrojPostePogon.Text = Posrednik.posta.Broj.ToString();
                textBoxPostaNazivGradPogon.Text = Posrednik.posta.Ime.ToString();
            }
        }

        /// <summary>
        /// Unchecking authentication clears both credentials. Those TextChanged handlers then
        /// re-evaluate the checkbox and leave it unchecked.
        /// </summary>
        private void checkBoxAuthenticationRequired_CheckedChanged(object sender, EventArgs e)
        {
            if (!checkBoxAuthenticationRequired.Checked)
            {
                textBoxKorisnickoIme.Text = "";
                textBoxLoznika.Text = "";
            }
        }

        private void textBoxKorisnickoIme_TextChanged(object sender, EventArgs e)
        {
            provjeriCheckBoxAuthentication();
        }

        private void textBoxLoznika_TextChanged(object sender, EventArgs e)
        {
            provjeriCheckBoxAuthentication();
        }

        /// <summary>
        /// Authentication is treated as required whenever a user name or password is present.
        /// Clearing both unchecks it.
        /// </summary>
        private void provjeriCheckBoxAuthentication()
        {
            if (!string.IsNullOrEmpty(textBoxKorisnickoIme.Text) || !string.IsNullOrEmpty(textBoxLoznika.Text))
            {
                checkBoxAuthenticationRequired.Checked = true;
            }
            else
            {
                checkBoxAuthenticationRequired.Checked = false;
            }
        }

        private void radioButtonEmulacijaBixolon_CheckedChanged(object sender, EventArgs e)
        {
            groupBoxBixolonFontovi.Visible = radioButtonEmulacijaBixolon.Checked;
        }

        private void buttonIzaberiDatotekuSericeCertificate_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.InitialDirectory = Konstante.appFolder;
            openFileDialog1.RestoreDirectory = true;
            openFileDialog1.Filter = "P12 files|*.p12|PFX files|*.pfx|Cert file|*.cer|All files|*.*";
            openFileDialog1.FilterIndex = 0;
            openFileDialog1.Title = Konstante.GetTranslation("ChooseACertificateFile");
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                textBoxServiceCertificatePath.Text = openFileDialog1.FileName;
            }
        }

        private void buttonIzaberiDatotekuClientCertificate_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.InitialDirectory = Konstante.appFolder;
            openFileDialog1.RestoreDirectory = true;
            openFileDialog1.Filter = "P12 files|*.p12|PFX files|*.pfx|Cert file|*.cer|All files|*.*";
            openFileDialog1.FilterIndex = 0;
            openFileDialog1.Title = Konstante.GetTranslation("ChooseACertificateFile");
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                textBoxClientCertificatePath.Text = openFileDialog1.FileName;
            }
        }

        private void buttonTestEchoEracun_Click(object sender, EventArgs e)
        {
            FormEracunIzborVrstePregleda.eRacunPing();
        }

        private void buttonEracunPretragaRegistraJavnihNarucitelja_Click(object sender, EventArgs e)
        {
            AlmeNix.eRacunB2G.FormPregledRegistraJavnihNarucitelja xform = new AlmeNix.eRacunB2G.FormPregledRegistraJavnihNarucitelja("");
            xform.Show();
        }

        private void button_EracunPretragaUlaznihRacuna_Click(object sender, EventArgs e)
        {
            FormIzborDatumaUniverzalniOdDo f = new FormIzborDatumaUniverzalniOdDo(false);
            if (f.ShowDialog() == DialogResult.OK)
            {
                string errorOutput;
                eRacun.eRacun era = new eRacun.eRacun(Program.demo, PodaciOTvrtci.eRacunServiceCertPath, PodaciOTvrtci.eRacunClientCertPath, PodaciOTvrtci.eRacunClientCertPassAESDeCoded, true);
                var result = era.DohvatiListuUlaznihRacuna(PodaciOTvrtci.FISKAL_OIB, null, f.datumOd, f.datumDo, out errorOutput);
            }
        }

        private void buttonIzbrisiBoja_Click(object sender, EventArgs e)
        {
            comboBoxBoja.BackColor = new ComboBox().BackColor;
            comboBoxBoja.ForeColor = comboBoxBoja.BackColor;
            labelBojaPozadine.Text = ColorHelper.ToHexValue(comboBoxBoja.BackColor);
            comboBoxBoja.Text = labelBojaPozadine.Text;

        }

        private void comboBoxBoja_Click(object sender, EventArgs e)
        {
            Color boja;
            string strBoja;
            if (ColorHelper.izborBoje(comboBoxBoja.Text, out strBoja, out boja))
            {
                labelBojaPozadine.Text = strBoja;
                comboBoxBoja.Text = strBoja;
                comboBoxBoja.BackColor = boja;
                comboBoxBoja.ForeColor = boja;
            }
        }
        
        private void radioButtonSSL_CheckedChanged(object sender, EventArgs e)
        {
            groupBoxCdoZaSsl.Enabled = radioButtonSSL.Checked;
        }

        private void radioButtonPDV_da_CheckedChanged(object sender, EventArgs e)
        {
            groupBoxPdvPoNaplati.Visible = radioButtonPDV_da.Checked;
        }

        private void buttonRegistrirajPutemEposlovanja_Click(object sender, EventArgs e)
        {
            // An existing API key prompts for confirmation before registering again.
            if (!string.IsNullOrEmpty(PodaciOTvrtci.eRacunEposlovanjeApiKey))
            {
                if (Konstante.porukaUpozorenjaYes_No("Već imate API key. Želite li novu registraciju?", true, "DA", "NE") != DialogResult.OK) return;
            }

            eRacunEposlovanjeHr.eRacunEposlovanjeHr erEposlovanje = eRacunEposlovanjeHr.eRacunEposlovanjeHr.eRacunEposlovanjeSingelton;
            // .Result blocks the UI thread until the registration call completes.
            var result1 = erEposlovanje.RegisterAsync().Result;

            if (result1.error == null)
            {
                textBoxEposlovanjeApiKey.Text = result1.apiKey;
                // The username and password are reread from PodaciOTvrtci, not taken from the
                // registration result.
                textBoxEposlovanjePassword.Text = PodaciOTvrtci.eRacunEposlovanjePassword;
                textBoxEposlovanjeUsername.Text = PodaciOTvrtci.eRacunEposlovanjeUsername;
            }
            else
            {
                Konstante.porukaUpozorenjaVelika("Pogreška prilikom registracije: " + result1.error.Error + ": " + result1.error.Details);

            }
        }

        /// <summary>
        /// Decrypts into the visible box. An empty encrypted box returns early, so clearing it does
        /// not clear the decrypted box.
        /// </summary>
        private void textBoxEposlovanjePassword_TextChanged(object sender, EventArgs e)
        {
            if (((TextBox)sender).Text == string.Empty) return;

            textBoxEposlovanjePasswordDecrypted.Text = new SimpleAES().DecryptString(textBoxEposlovanjePassword.Text);

        }

        /// <summary>
        /// Encrypts back into the stored box. Empty text returns early and leaves the stored value
        /// unchanged.
        /// </summary>
        private void textBoxEposlovanjePasswordDecrypted_TextChanged(object sender, EventArgs e)
        {
            if (((TextBox)sender).Text == string.Empty) return;

            textBoxEposlovanjePassword.Text = new SimpleAES().EncryptToString(textBoxEposlovanjePasswordDecrypted.Text);

        }

        private void textBoxEposlovanjePasswordDecrypted_MouseClick(object sender, MouseEventArgs e)
        {
            // Clicking a non-empty decrypted box copies its text to the clipboard.
            if (!string.IsNullOrEmpty(textBoxEposlovanjePasswordDecrypted.Text)) Clipboard.SetText(textBoxEposlovanjePasswordDecrypted.Text);
        }

        private void buttonEposlovanjePing_Click(object sender, EventArgs e)
        {
            FormEracunIzborVrstePregleda.eRacunPing();

        }

        private void textBoxMerPassword_TextChanged(object sender, EventArgs e)
        {
            if (((TextBox)sender).Text == string.Empty) return;

            textBoxMerPasswordDecrypted.Text = new SimpleAES().DecryptString(textBoxMerPassword.Text);
        }

        private void textBoxMerPasswordDecrypted_TextChanged(object sender, EventArgs e)
        {
            if (((TextBox)sender).Text == string.Empty) return;

            textBoxMerPassword.Text = new SimpleAES().EncryptToString(textBoxMerPasswordDecrypted.Text);

        }

        private void textBoxMerPasswordDecrypted_MouseClick(object sender, MouseEventArgs e)
        {
            if (!string.IsNullOrEmpty(textBoxMerPasswordDecrypted.Text)) Clipboard.SetText(textBoxMerPasswordDecrypted.Text);
        }

        private void buttonMerPing_Click(object sender, EventArgs e)
        {
            FormEracunIzborVrstePregleda.eRacunPing();

        }

        /// <summary>
        /// Shared by the three intermediary radios. It shows the sub-tab that matches the sender.
        /// </summary>
        private void rbPosrednikIzabrani_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rb = sender as RadioButton;

            if (rb == rbEposlovanje)
            {
                tabControlPosrednici.SelectedTab =  tabPageEposlovanje;
            }
            else if (rb == rbFina)
            {
                tabControlPosrednici.SelectedTab = tabPageFina;
            }
            else if (rb == rbMer)
            {
                tabControlPosrednici.SelectedTab = tabPageMer;
            }
        }

        private void textBoxClientCertificatePasswordDecoded_MouseClick(object sender, MouseEventArgs e)
        {
            if (!string.IsNullOrEmpty(textBoxClientCertificatePasswordDecoded.Text)) Clipboard.SetText(textBoxClientCertificatePasswordDecoded.Text);
        }

        private void buttonEposlovanjeProvjeraAutomatskeFiskalizacije_Click(object sender, EventArgs e)
        {
            var xform = new FormPostavkeFiskalizacijeF2();
            xform.Show();
        }
    }
}
