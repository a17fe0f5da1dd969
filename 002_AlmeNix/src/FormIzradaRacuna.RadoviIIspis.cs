/*
 * Handles the labour lines, printing, totals formatting, fiscalization and closing checks of the
 * invoice editing form. Goods and labour lines are written or deleted through the manager objects,
 * keyed by racunID and the invoice date, and the matching grid is then reloaded. Price, quantity
 * and discount text boxes recalculate a line's values as the user types, and the recalculation
 * writes its results back into those same boxes. The shared flag racunFiskaliziran blocks the
 * delete and add paths once it is set, and buttonFISKALIZIRAJ_Click sets it after a successful
 * fiscalization. Print, preview, report and debt actions call popraviRacunUBazi first, so the
 * forms they open read the saved invoice.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using Aktivacija;

namespace AlmeNix
{
    public partial class FormIzradaRacuna
        : FormParent
    {
        /// <summary>
        /// Deletes the selected goods line of the current invoice. It refuses when the invoice is
        /// linked to a document of the otpremnica type or is already fiscalized. The row is
        /// identified by grid column 0 parsed as a long, the column 1 text and the rounded column 7
        /// value, together with the invoice date. Passing osvjeziGrid as false lets a caller delete
        /// several lines and reload the grid only once.
        /// </summary>
        private void BrisanjeMaterijala(bool osvjeziGrid = true)
        {
            // The otpremnica link is checked before the fiscal flag, so a linked invoice always
            // gets the link warning.
            if (pm.provjeriVezuDokumentaIRacuna(racunID, Konstante.ponudaVrstaDokumentaOtpremnica))
            {
                Konstante.porukaUpozorenja("Ne možete mijenjati artikle na računu koji je izrađen prema otpremnici!");
            }
            else if (racunFiskaliziran)
            {
                Konstante.porukaUpozorenja("Ne možete mijenjati fiskalizirani račun!");
            }
            else if (dataGridViewMaterijali.Rows != null && dataGridViewMaterijali.CurrentRow != null && dataGridViewMaterijali.CurrentRow.Index != -1)
            {
                //izbriši iz baze
                racunPostavkaMaterijalManager.izbrisiRacunPostavkuMaterijal(racunID, Convert.ToInt64(dataGridViewMaterijali[0, dataGridViewMaterijali.CurrentRow.Index].Value.ToString()), dataGridViewMaterijali[1, dataGridViewMaterijali.CurrentRow.Index].Value.ToString(), Konstante.zaokruzi(dataGridViewMaterijali[7, dataGridViewMaterijali.CurrentRow.Index].Value.ToString()), dateTimePickerRacunDatum.Value);
                // Runs only after the line has been removed from the database. It also drops this
                // invoice's price-change record for the same item, read from column 1.
                if (PodaciOTvrtci.vodiZapisnikeOPromjeniCijena)
                {
                    ZapisnikOPromjeniCijeneManager zapMan = new ZapisnikOPromjeniCijeneManager();
                    double stornoLipa = 0;
                    // The returned id names the removed record, and the out parameter gives the
                    // amount that record carried.
                    long stornoId = zapMan.izbrisiZapisnikZaRacun(racunID, dataGridViewMaterijali[1, dataGridViewMaterijali.CurrentRow.Index].Value.ToString(), out stornoLipa);
                    // Both zero and Double.MinValue are skipped, so only a real amount produces a
                    // storno entry.
                    if (stornoLipa != 0 && stornoLipa != Double.MinValue)
                    {
                        long delitGodišnje, delitDnevno;
                        KnjigaPopisaManager kPopMan = new KnjigaPopisaManager();
                        // The amount is written negated so that it cancels the earlier entry. For
                        // example, a stornoLipa of 12.5 is written as -12.5. The storno
                        // description is looked up from the record id cast to int and the invoice
                        // year.
                        kPopMan.upisiIliIzmjeniStorno(dateTimePickerRacunDatum.Value, kPopMan.vratiOpisStornoPromijenaCijene((int)stornoId, dateTimePickerRacunDatum.Value.Year),
                            -stornoLipa, out delitGodišnje, out delitDnevno);
                    }

                }
                //refresh grid
                if (osvjeziGrid)
                {
                    // Reloads the goods grid, and through it the shown totals.
                    osvjeziGridRacunMaterijali();
                }
            }
            else { Konstante.porukaIzTabeleIzaberiteStavkuKojuZeliteIzbrisati(); }
        }

        /// <summary>
        /// Adds one labour line. It first checks the fiscal flag and the Faktura and Stranka
        /// fields. If the invoice is not yet in the database, it stores the header with empty line
        /// arrays so the new line has a parent invoice. It then validates and recalculates the
        /// line, stores it under the invoice date, clears the inputs and reloads the labour grid.
        /// </summary>
        private void buttonDodajRad_Click(object sender, EventArgs e)
        {
            if (racunFiskaliziran)
            {
                Konstante.porukaUpozorenja("Ne možete mijenjati fiskalizirani račun!");
            }
            else if (textBoxRacunFaktura.Text == string.Empty)
            {
                Konstante.porukaPoljeNeSmijeBitiPrazno("Faktura");
            }
            else if (textBoxRacunStranka.Text == string.Empty)
            {
                Konstante.porukaPoljeNeSmijeBitiPrazno("Stranka");
            }
            else
            {
                if (!racunManager.racunJeVecUBazi(racunID))
                {
                    // For cash payment the due date is set to the invoice date before napraviRacun
                    // builds the header from the form.
                    if (comboBoxNacinPlacanja.Text == Konstante.nacinaPlacanjaGotovina)
                    {
                        dateTimePickerDatumDospijeca.Value = dateTimePickerRacunDatum.Value;
                    }


                    Racun novi = napraviRacun(true, true);
                    // When napraviRacun returns null nothing is stored, but the method still goes
                    // on to validate the line.
                    if (novi != null)
                        racunManager.unosRacuna(novi, new RacunPostavkaMaterijal[0], new RacunPostavkaMaterijaliManager(), new RacunPostavkaRad[0], new RacunPostavkaRadoviManager());
                }

                if (textBoxIzaberiRad.Text == string.Empty)
                {
                    Konstante.porukaIzaberiteStavkuKojuZeliteDodati();
                }
                else if (!izracunajVrijednostRadaPostavke())
                {
                    Konstante.porukaKriviFormatUpisa();
                }
                else
                {
                    RacunPostavkaRad novaPostavkaRada = napraviRacunPostavkuRad();
                    racunPostavkaRadoviManager.unosRacunPostavkeRada(novaPostavkaRada, dateTimePickerRacunDatum.Value);
                    // The work name box is cleared first on purpose. The assignments after it fire
                    // the TextChanged handlers, which call izracunajVrijednostRadaPostavke, and
                    // that method returns at once while this box is empty, so the cleared fields
                    // are not recalculated back.
                    textBoxIzaberiRad.Text = string.Empty;
                    textBoxKolicinaRada.Text = string.Empty;
                    textBoxJedinicaMjereRada.Text = string.Empty;
                    textBoxCijenaRada.Text = string.Empty;
                    textBoxPopustRad.Text = string.Empty;
                    textBoxCijenaUkupnoRad.Text = string.Empty;
                    textBoxCijenaUkupnoBezPDVRad.Text = string.Empty;
                    textBoxCijenaSPDVRad.Text = string.Empty;
                    osvjeziGridRacunRadovi();
                    textBoxIzaberiRad.Focus();
                }
            }
        }

        /// <summary>
        /// Computes a labour line from the text boxes and writes the results back. Net is price
        /// times quantity, and gross adds rad.StupanjPDV percent unless the invoice is an EU
        /// invoice without VAT. The total takes the discount percent off the gross. Each step is
        /// rounded to PodaciOTvrtci.BROJ_DECIMALA_ZA_ZAOKRUZIVANJE_NA_RACUNU unless that setting is
        /// -1. A parse failure leaves that value at 0 and makes the result false, but the
        /// calculation still finishes. Example with 2 decimals: price 100, quantity 2, VAT 25,
        /// discount 10 gives net 200, gross 250 and total 225.
        /// </summary>
        private bool izracunajVrijednostRadaPostavke()
        {
            // With no work chosen nothing is computed and no box is touched.
            if (textBoxIzaberiRad.Text == null || textBoxIzaberiRad.Text == string.Empty)
            {
                return false;
            }
            else
            {
                bool ret = true;
                double cijena = 0;
                double kolicina = 0;
                double vrijednost = 0;
                double vrijednostSPDV = 0;
                double popust = 0;
                double ukupno = 0;
                try
                {
                    // -1 means no invoice rounding; the price is then parsed as it stands.
                    if (PodaciOTvrtci.BROJ_DECIMALA_ZA_ZAOKRUZIVANJE_NA_RACUNU != -1)
                    {
                        cijena = Konstante.zaokruzi(textBoxCijenaRada.Text, PodaciOTvrtci.BROJ_DECIMALA_ZA_ZAOKRUZIVANJE_NA_RACUNU);
                    }
                    else
                    {
                        cijena = Convert.ToDouble(textBoxCijenaRada.Text);
                    }
                }
                catch (Exception)
                {
                    ret = false;
                }
                try
                {
                    if (PodaciOTvrtci.BROJ_DECIMALA_ZA_ZAOKRUZIVANJE_NA_RACUNU != -1)
                    {
                        // Dots are turned into commas before rounding, so a quantity typed as 1.5
                        // is handled the same as 1,5.
                        kolicina = Konstante.zaokruzi(textBoxKolicinaRada.Text.Replace('.', ','), PodaciOTvrtci.BROJ_DECIMALA_ZA_ZAOKRUZIVANJE_NA_RACUNU);
                    }
                    else
                    {
                        // Even without invoice rounding, the quantity is still rounded to
                        // Konstante.BROJ_DECIMALA_KOLICINA.
                        kolicina = Konstante.zaokruzi(textBoxKolicinaRada.Text.Replace('.', ','), Konstante.BROJ_DECIMALA_KOLICINA);
                    }
                }
                catch (Exception)
                {
                    ret = false;
                }
                if (PodaciOTvrtci.BROJ_DECIMALA_ZA_ZAOKRUZIVANJE_NA_RACUNU != -1)
                {
                    // If price or quantity failed to parse, it stays 0 and the line value becomes
                    // 0.
                    vrijednost = Konstante.zaokruzi(cijena * kolicina, PodaciOTvrtci.BROJ_DECIMALA_ZA_ZAOKRUZIVANJE_NA_RACUNU);
                }
                else
                {
                    vrijednost = cijena * kolicina;
                }

                // VAT is left out only when all three hold: the export VAT box is unchecked, this
                // is an EU invoice, and its EUvrsta is one FormIzborVrsteRacunaEU treats as
                // without VAT.
                if (!checkBoxObracunPDVIzvozRad.Checked && EUracun && FormIzborVrsteRacunaEU.EUracunBezPDVa(EUvrsta))
                {
                    if (PodaciOTvrtci.BROJ_DECIMALA_ZA_ZAOKRUZIVANJE_NA_RACUNU != -1)
                    {
                        vrijednostSPDV = (double)Konstante.zaokruzi((decimal)vrijednost, PodaciOTvrtci.BROJ_DECIMALA_ZA_ZAOKRUZIVANJE_NA_RACUNU);
                    }
                    else
                    {
                        vrijednostSPDV = vrijednost;
                    }
                }
                else
                {
                    if (PodaciOTvrtci.BROJ_DECIMALA_ZA_ZAOKRUZIVANJE_NA_RACUNU != -1)
                    {
                        // rad is the work last taken in izborRada, and its rate is a percent. For
                        // example, 200 at 25 gives 250. The sum is cast to decimal for this
                        // rounding overload.
                        vrijednostSPDV = (double)Konstante.zaokruzi((decimal)(vrijednost + (vrijednost * rad.StupanjPDV / 100)), PodaciOTvrtci.BROJ_DECIMALA_ZA_ZAOKRUZIVANJE_NA_RACUNU);
                    }
                    else
                    {
                        vrijednostSPDV = vrijednost + (vrijednost * rad.StupanjPDV / 100);
                    }
                }
                try
                {
                    if (PodaciOTvrtci.BROJ_DECIMALA_ZA_ZAOKRUZIVANJE_NA_RACUNU != -1)
                    {
                        popust = Konstante.zaokruzi(textBoxPopustRad.Text, PodaciOTvrtci.BROJ_DECIMALA_ZA_ZAOKRUZIVANJE_NA_RACUNU);
                    }
                    else
                    {
                        popust = Convert.ToDouble(textBoxPopustRad.Text);
                    }
                }
                catch (Exception)
                {
                    ret = false;
                }
                if (PodaciOTvrtci.BROJ_DECIMALA_ZA_ZAOKRUZIVANJE_NA_RACUNU != -1)
                {
                    // The discount applies to the VAT-inclusive value. For example, 250 with 10
                    // gives 225.
                    ukupno = Konstante.zaokruzi(vrijednostSPDV - (vrijednostSPDV * popust / 100), PodaciOTvrtci.BROJ_DECIMALA_ZA_ZAOKRUZIVANJE_NA_RACUNU);
                    // Each assignment that changes a box's text raises that box's TextChanged
                    // handler. The handlers for quantity, price and discount can call this method
                    // again with the normalized text.
                    textBoxKolicinaRada.Text = Konstante.zaokruzi(kolicina, PodaciOTvrtci.BROJ_DECIMALA_ZA_ZAOKRUZIVANJE_NA_RACUNU).ToString();
                    textBoxCijenaRada.Text = cijena.ToString();
                    textBoxCijenaUkupnoBezPDVRad.Text = vrijednost.ToString();
                    textBoxCijenaSPDVRad.Text = vrijednostSPDV.ToString();
                    textBoxPopustRad.Text = Konstante.zaokruzi(popust, PodaciOTvrtci.BROJ_DECIMALA_ZA_ZAOKRUZIVANJE_NA_RACUNU).ToString();
                    textBoxCijenaUkupnoRad.Text = ukupno.ToString();
                }
                else
                {
                    ukupno = vrijednostSPDV - (vrijednostSPDV * popust / 100);
                    textBoxKolicinaRada.Text = Konstante.zaokruzi(kolicina, Konstante.BROJ_DECIMALA_KOLICINA).ToString();
                    textBoxCijenaRada.Text = cijena.ToString();
                    textBoxCijenaUkupnoBezPDVRad.Text = vrijednost.ToString();
                    textBoxCijenaSPDVRad.Text = vrijednostSPDV.ToString();
                    textBoxPopustRad.Text = Konstante.zaokruzi(popust).ToString();
                    textBoxCijenaUkupnoRad.Text = ukupno.ToString();
                }
                // The boxes have been rewritten even when this is false.
                return ret;
            }
        }

        /// <summary>
        /// Opens the work picker. On OK, the choice is read from Posrednik.rad.
        /// </summary>
        private void buttonIzaberiRad_Click(object sender, EventArgs e)
        {
            formRadovi = new FormRadovi();
            if (formRadovi.ShowDialog() == DialogResult.OK)
            {
                izborRada();
            }
        }

        /// <summary>
        /// Copies the chosen work into the rad field, then fills the inputs with quantity
        /// DEFAULT_KOLICINA, the work's price and unit, and a discount of 0. rad is assigned first
        /// because the text assignments can trigger a recalculation that reads rad.StupanjPDV.
        /// </summary>
        private void izborRada()
        {
            rad = Posrednik.rad;
            textBoxIzaberiRad.Text = rad.Opis;
            textBoxKolicinaRada.Text = DEFAULT_KOLICINA.ToString();
            textBoxCijenaRada.Text = rad.Cijena.ToString();
            textBoxJedinicaMjereRada.Text = rad.JedinicaMjere;
            textBoxPopustRad.Text = "0";
            // An explicit recalculation, since the TextChanged filters can skip values such as a
            // price ending in a decimal zero.
            izracunajVrijednostRadaPostavke();
            textBoxKolicinaRada.Focus();
        }

        private void buttonBrisanjeRada_Click(object sender, EventArgs e)
        {
            BrisanjeRada();
        }
        /// <summary>
        /// Like goods, labour lines are not removed from a fiscalized invoice.
        /// </summary>
        private void BrisanjeRada(bool osvjeziGrid = true)
        {
            // Unlike goods deletion, there is no otpremnica link check here, and the row is
            // identified by grid column 0 alone.
            if (racunFiskaliziran)
            {
                Konstante.porukaUpozorenja("Ne možete mijenjati fiskalizirani račun!");
            }
            else if (dataGridViewRadovi.Rows != null && dataGridViewRadovi.CurrentRow != null && dataGridViewRadovi.CurrentRow.Index != -1)
            {
                //izbriši iz baze
                racunPostavkaRadoviManager.izbrisiRacunPostavkuRad(racunID, Convert.ToInt64(dataGridViewRadovi[0, dataGridViewRadovi.CurrentRow.Index].Value.ToString()), dateTimePickerRacunDatum.Value);
                //refresh grid
                if (osvjeziGrid)
                {
                    osvjeziGridRacunRadovi();
                }
            }
            else { Konstante.porukaIzTabeleIzaberiteStavkuKojuZeliteIzbrisati(); }
        }

        /// <summary>
        /// Saves the invoice, then after the print dialog is confirmed binds a new PrintanjeRacuna
        /// to printDocumentRacun and starts printing. Cancelling the dialog prints nothing.
        /// </summary>
        private void buttonPrint_Click(object sender, EventArgs e)
        {
            popraviRacunUBazi();
            if (printDialogRacun.ShowDialog() == DialogResult.OK)
            {
                printanjeRacuna = new PrintanjeRacuna(racunID, printDocumentRacun, racunManager, racunPostavkaMaterijalManager, racunPostavkaRadoviManager);
                printDocumentRacun.Print();
            }
        }

        /// <summary>
        /// Each page is drawn by printanjeRacuna, whose return value tells the print engine whether
        /// another page follows. It relies on buttonPrint_Click having created the object before
        /// Print was called.
        /// </summary>
        private void printDocumentRacun_PrintPage(object sender, PrintPageEventArgs e)
        {
            e.HasMorePages = printanjeRacuna.print(e);
        }

        /// <summary>
        /// The preview form loads the invoice by racunID, so the invoice is saved first.
        /// </summary>
        private void buttonPrintPreview_Click(object sender, EventArgs e)
        {
            popraviRacunUBazi();
            FormPrintanjeRacuna printPrics = new FormPrintanjeRacuna(racunID);
            printPrics.Show();
            printPrics.Focus();
        }

        /// <summary>
        /// Recalculates the goods line only for text that reads as a finished number. A lone "-" or
        /// text ending in "." or "," is skipped. So is text ending in 0 that has a separator, such
        /// as 2,0, which is left as typed rather than recalculated and rewritten.
        /// </summary>
        private void textBoxCijenaMaterijala_TextChanged(object sender, EventArgs e)
        {
            if (((TextBox)sender).Text != "-" && !textBoxCijenaMaterijala.Text.EndsWith(".") && !textBoxCijenaMaterijala.Text.EndsWith(","))
            {
                if (textBoxCijenaMaterijala.Text.EndsWith("0") && (textBoxCijenaMaterijala.Text.Contains(".") || textBoxCijenaMaterijala.Text.Contains(",")))
                {
                    return;
                }

                // No recalculation while preracunValuteMaterijalaUToku is set.
                if (!preracunValuteMaterijalaUToku)
                {
                    izracunajVrijednostMaterijalaPostavke();
                }
            }
        }

        /// <summary>
        /// Uses the same typing filter as the goods price, but is not guarded by the currency flag.
        /// </summary>
        private void textBoxKolicinaMaterijala_TextChanged(object sender, EventArgs e)
        {
            if (((TextBox)sender).Text != "-" && !textBoxKolicinaMaterijala.Text.EndsWith(".") && !textBoxKolicinaMaterijala.Text.EndsWith(","))
            {
                if (textBoxKolicinaMaterijala.Text.EndsWith("0") && (textBoxKolicinaMaterijala.Text.Contains(".") || textBoxKolicinaMaterijala.Text.Contains(",")))
                {
                    return;
                }
                izracunajVrijednostMaterijalaPostavke();
            }

        }

        /// <summary>
        /// Uses the same typing filter for the goods discount.
        /// </summary>
        private void textBoxPopustMaterijal_TextChanged(object sender, EventArgs e)
        {
            if (((TextBox)sender).Text != "-" && !textBoxPopustMaterijal.Text.EndsWith(".") && !textBoxPopustMaterijal.Text.EndsWith(","))
            {
                if (textBoxPopustMaterijal.Text.EndsWith("0") && (textBoxPopustMaterijal.Text.Contains(".") || textBoxPopustMaterijal.Text.Contains(",")))
                {
                    return;
                }
                izracunajVrijednostMaterijalaPostavke();
            }

        }

        /// <summary>
        /// Uses the same filter for the labour price, guarded by preracunValuteRadaUToku.
        /// </summary>
        private void textBoxCijenaRada_TextChanged(object sender, EventArgs e)
        {
            if (((TextBox)sender).Text != "-" && !textBoxCijenaRada.Text.EndsWith(".") && !textBoxCijenaRada.Text.EndsWith(","))
            {
                if (textBoxCijenaRada.Text.EndsWith("0") && (textBoxCijenaRada.Text.Contains(".") || textBoxCijenaRada.Text.Contains(",")))
                {
                    return;
                }
                if (!preracunValuteRadaUToku)
                {
                    izracunajVrijednostRadaPostavke();
                }
            }
        }

        /// <summary>
        /// Uses the same filter for the labour quantity.
        /// </summary>
        private void textBoxKolicinaRada_TextChanged(object sender, EventArgs e)
        {
            if (((TextBox)sender).Text != "-" && !textBoxKolicinaRada.Text.EndsWith(".") && !textBoxKolicinaRada.Text.EndsWith(","))
            {
                if (textBoxKolicinaRada.Text.EndsWith("0") && (textBoxKolicinaRada.Text.Contains(".") || textBoxKolicinaRada.Text.Contains(",")))
                {
                    return;
                }
                izracunajVrijednostRadaPostavke();
            }

        }

        /// <summary>
        /// Uses the same filter for the labour discount.
        /// </summary>
        private void textBoxPopustRad_TextChanged(object sender, EventArgs e)
        {
            if (((TextBox)sender).Text != "-" && !textBoxPopustRad.Text.EndsWith(".") && !textBoxPopustRad.Text.EndsWith(","))
            {
                if (textBoxPopustRad.Text.EndsWith("0") && (textBoxPopustRad.Text.Contains(".") || textBoxPopustRad.Text.Contains(",")))
                {
                    return;
                }
                izracunajVrijednostRadaPostavke();
            }

        }

        /// <summary>
        /// When the invoice is in the database, this saves it and then checks two things. A total
        /// of 0 offers deletion. With fiscalization on, deletion is offered only for an
        /// unfiscalized invoice that still holds the latest number of its year and series. Next, if
        /// fiscalization with a certificate is on and the invoice is not fiscalized, the user is
        /// asked whether to stay, unless it is a virman invoice that needs no fiscalization. Any
        /// exception still lets the form close with DialogResult OK.
        /// </summary>
        private void FormIzradaRacuna_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (racunManager.racunJeVecUBazi(racunID))
                {
                    popraviRacunUBazi();

                    double vrijednostR = Konstante.zaokruzi(textBoxUkupnaVrijednostRacuna.Text);
                    if (vrijednostR == 0)
                    {
                        if (PodaciOTvrtci.FISKALIZACIJA)
                        {
                            if (!racunFiskaliziran)
                            {
                                // The next free number equal to this number plus one means this is
                                // the newest invoice in its series. For example, number 41 with
                                // next 42 qualifies, while 41 with next 43 does not.
                                if (racunManager.vratiSljedeciRedniBrojRacunaUTekucojGodini(dateTimePickerRacunDatum.Value.Year, checkBoxR1_2.Checked, comboBoxNacinPlacanja.Text,racunID)
                                    == Convert.ToInt32(textBoxRacunRedniBroj.Text) + 1)
                                {
                                    // The helper's OK result is taken as the user agreeing to
                                    // delete.
                                    if (Konstante.porukaUpozorenjaYes_No("Izradili ste račun s ukupnom vrijednošću 0!\nŽelite li izbrisati račun?", true, "DA", "NE") == DialogResult.OK)
                                    {
                                        racunManager.izbrisiRacun(racunID);
                                        Konstante.porukaBrisanjeUspjesno();
                                    }
                                }
                            }
                        }
                        else
                        {
                            if (Konstante.porukaUpozorenjaYes_No("Izradili ste račun s ukupnom vrijednošću 0!\nŽelite li izbrisati račun?", true, "DA", "NE") == DialogResult.OK)
                            {
                                racunManager.izbrisiRacun(racunID);
                                Konstante.porukaBrisanjeUspjesno();
                            }
                        }
                    }
                    if (PodaciOTvrtci.FISKALIZACIJA && !PodaciOTvrtci.FISKALIZACIJA_BEZ_CERTIFIKATA && !racunFiskaliziran)
                    {
                        if (comboBoxNacinPlacanja.Text == Konstante.nacinaPlacanjaVIRMAN && !PodaciOTvrtci.FISKAL_FISKALIZIRAJ_VIRMANSKE(dateTimePickerRacunDatum.Value, checkBoxR1_2.Checked))
                        {
                            //nema fiskal za virmane, nema provjere
                        }
                        else
                        {
                            // Answering yes cancels the close, so the user can fiscalize first.
                            if (Konstante.porukaUpozorenjaYes_No("Niste fiskalizirali račun! Želite li prekinuti zatvaranje prozora?", true, "DA", "NE") == DialogResult.OK)
                            {
                                e.Cancel = true;
                            }
                        }
                    }
                }
                // Set whether or not the close was cancelled above.
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                string err = ex.Message;
                err += err;
                DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Pads the shown total to two decimals with a comma. For example, "12" becomes "12,00" and
        /// "12,5" becomes "12,50". IndexOf of 0 or less means there is no separator or it is the
        /// first character. The assignment fires this handler again, which then finds a separator
        /// and stops.
        /// </summary>
        private void textBoxUkupnaVrijednostRacuna_TextChanged(object sender, EventArgs e)
        {
            string s = textBoxUkupnaVrijednostRacuna.Text;
            if (s == string.Empty)
            {
                s = "0,00";
            }
            else if (s.IndexOf(",") <= 0 && s.IndexOf(".") <= 0)
            {
                textBoxUkupnaVrijednostRacuna.Text = s + ",00";
            }
            else if (s.IndexOf(",") == s.Length - 2 || s.IndexOf(".") == s.Length - 2)
            {
                textBoxUkupnaVrijednostRacuna.Text = s + "0";
            }
        }

        /// <summary>
        /// Uses the same two-decimal padding for the goods line total.
        /// </summary>
        private void textBoxCijenaUkupnoMaterijal_TextChanged(object sender, EventArgs e)
        {
            string s = textBoxCijenaUkupnoMaterijal.Text;
            if (s == string.Empty)
            {
                s = "0,00";
            }
            else if (s.IndexOf(",") <= 0 && s.IndexOf(".") <= 0)
            {
                textBoxCijenaUkupnoMaterijal.Text = s + ",00";
            }
            else if (s.IndexOf(",") == s.Length - 2 || s.IndexOf(".") == s.Length - 2)
            {
                textBoxCijenaUkupnoMaterijal.Text = s + "0";
            }
        }

        /// <summary>
        /// Uses the same padding for the labour line total.
        /// </summary>
        private void textBoxCijenaUkupnoRad_TextChanged(object sender, EventArgs e)
        {
            string s = textBoxCijenaUkupnoRad.Text;
            if (s == string.Empty)
            {
                s = "0,00";
            }
            else if (s.IndexOf(",") <= 0 && s.IndexOf(".") <= 0)
            {
                textBoxCijenaUkupnoRad.Text = s + ",00";
            }
            else if (s.IndexOf(",") == s.Length - 2 || s.IndexOf(".") == s.Length - 2)
            {
                textBoxCijenaUkupnoRad.Text = s + "0";
            }
        }

        /// <summary>
        /// Uses the same padding for the goods sum.
        /// </summary>
        private void textBoxUkupnaVrijednostMaterijala_TextChanged(object sender, EventArgs e)
        {
            string s = textBoxUkupnaVrijednostMaterijala.Text;
            if (s == string.Empty)
            {
                s = "0,00";
            }
            else if (s.IndexOf(",") <= 0 && s.IndexOf(".") <= 0)
            {
                textBoxUkupnaVrijednostMaterijala.Text = s + ",00";
            }
            else if (s.IndexOf(",") == s.Length - 2 || s.IndexOf(".") == s.Length - 2)
            {
                textBoxUkupnaVrijednostMaterijala.Text = s + "0";
            }
        }

        /// <summary>
        /// Uses the same padding for the labour sum.
        /// </summary>
        private void textBoxUkupnaVrijednostRadova_TextChanged(object sender, EventArgs e)
        {
            string s = textBoxUkupnaVrijednostRadova.Text;
            if (s == string.Empty)
            {
                s = "0,00";
            }
            else if (s.IndexOf(",") <= 0 && s.IndexOf(".") <= 0)
            {
                textBoxUkupnaVrijednostRadova.Text = s + ",00";
            }
            else if (s.IndexOf(",") == s.Length - 2 || s.IndexOf(".") == s.Length - 2)
            {
                textBoxUkupnaVrijednostRadova.Text = s + "0";
            }
        }

        /// <summary>
        /// The large notes box is shown only while the pointer is over it. On leave its text is
        /// copied into the small box, whose own handler shortens it.
        /// </summary>
        private void textBoxNapomene_MouseLeave(object sender, EventArgs e)
        {
            textBoxNapomeneMali.Text = textBoxNapomene.Text;
            textBoxNapomene.Visible = false;
        }

        /// <summary>
        /// Hovering the small box brings up the full notes box for editing.
        /// </summary>
        private void textBoxNapomeneMali_MouseHover(object sender, EventArgs e)
        {
            textBoxNapomene.Visible = true;
            textBoxNapomene.Focus();
        }

        /// <summary>
        /// Warns and cuts the text to 20 characters. The cut text fires this handler again and then
        /// passes the check.
        /// </summary>
        private void textBoxRokovi_TextChanged(object sender, EventArgs e)
        {
            if (!stringKraciOd20(textBoxRokovi.Text))
            {
                Konstante.porukaUpozorenja("Maksimalan broj znakova za ovo polje je 20!");
                textBoxRokovi.Text = textBoxRokovi.Text.Substring(0, 20);
            }
        }

        /// <summary>
        /// Uses the same limit at 250 characters.
        /// </summary>
        private void textBoxNarudzbenicaOznaka_TextChanged(object sender, EventArgs e)
        {
            if (!stringKraciOd250(textBoxNarudzbenicaOznaka.Text))
            {
                Konstante.porukaUpozorenja("Maksimalan broj znakova za ovo polje je 250!");
                textBoxNarudzbenicaOznaka.Text = textBoxNarudzbenicaOznaka.Text.Substring(0, 250);
            }
        }

        /// <summary>
        /// Uses the same 250-character limit for the contract field.
        /// </summary>
        private void textBoxUgovorOznaka_TextChanged(object sender, EventArgs e)
        {
            if (!stringKraciOd250(textBoxUgovorOznaka.Text))
            {
                Konstante.porukaUpozorenja("Maksimalan broj znakova za ovo polje je 250!");
                textBoxUgovorOznaka.Text = textBoxUgovorOznaka.Text.Substring(0, 250);
            }
        }

        /// <summary>
        /// For invoices dated in the current year, a change of payment method after the first
        /// display takes the next number of that method's own sequence. It warns if the number
        /// differs, then writes the number and saves the invoice. prvoPrikazivanje skips the
        /// initial selection, and oldIndex ignores reselecting the same entry. Indexes 0 and 3 set
        /// the due date to the invoice date and mark the invoice paid; a new invoice is unmarked
        /// first.
        /// </summary>
        private void comboBoxNacinPlacanja_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (dateTimePickerRacunDatum.Value.Year == DateTime.Now.Year)
            {
                if (!prvoPrikazivanje && oldIndex != comboBoxNacinPlacanja.SelectedIndex)
                {
                    string newVal = racunManager.vratiSljedeciRedniBrojRacunaUTekucojGodini(dateTimePickerRacunDatum.Value.Year, checkBoxR1_2.Checked, comboBoxNacinPlacanja.Text, racunID).ToString();
                    if (textBoxRacunRedniBroj.Text != newVal)
                    {
                        Konstante.porukaUpozorenja("Mijenjanjem načina naplate zbog posebnog brojčanika po vrsti plaćanja zamijeniti će se redni broj računa!");
                    }
                    textBoxRacunRedniBroj.Text = newVal;
                    popraviRacunUBazi();
                }
                oldIndex = comboBoxNacinPlacanja.SelectedIndex;
                prvoPrikazivanje = false;
            }
            if (izradaNovog)
            {
                checkBoxPlaceno.Checked = false;
            }
            if (comboBoxNacinPlacanja.SelectedIndex == 0 || comboBoxNacinPlacanja.SelectedIndex == 3)
            {
                dateTimePickerDatumDospijeca.Value = dateTimePickerRacunDatum.Value;
                checkBoxPlaceno.Checked = true;
            }
        }

        /// <summary>
        /// A null string counts as short enough. A length of 20 passes and 21 fails.
        /// </summary>
        private bool stringKraciOd20(string s)
        {
            if (s == null) return true;
            if (s.Length <= 20) return true;
            return false;
        }

        /// <summary>
        /// Works the same way with a limit of 250.
        /// </summary>
        private bool stringKraciOd250(string s)
        {
            if (s == null) return true;
            if (s.Length <= 250) return true;
            return false;
        }

        /// <summary>
        /// Shortens the preview to 10 characters plus "...". The shortened text fires this handler
        /// again, but cutting it gives the same text, so it settles.
        /// </summary>
        private void textBoxNapomeneMali_TextChanged(object sender, EventArgs e)
        {
            if (textBoxNapomeneMali.Text.Length > 10)
            {
                textBoxNapomeneMali.Text = textBoxNapomeneMali.Text.Substring(0, 10) + "...";
            }
        }

        private void textBoxRacunRedniBroj_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// On Enter, looks up goods by the typed text. If nothing is found, it opens FormMaterijali
        /// with that text. Cancelling the dialog clears the box and refocuses it; otherwise
        /// izborMaterijala runs.
        /// </summary>
        private void textBoxIzaberiMaterijal_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                Posrednik.materijal = materijaliManager.vratiMaterijalKaoObjekt(textBoxIzaberiMaterijal.Text, false);
                if (Posrednik.materijal == null)
                {
                    FormMaterijali formMaterijali = new FormMaterijali(textBoxIzaberiMaterijal.Text);
                    if (formMaterijali.ShowDialog() == DialogResult.OK)
                    {
                        //donja funkcija će se izvršiti
                    }
                    else
                    {
                        textBoxIzaberiMaterijal_Click(sender, e);
                        return;
                    }
                }
                izborMaterijala();
            }
        }

        /// <summary>
        /// On Enter, the text is parsed as a work id. Non-numeric text or an unknown id leaves
        /// Posrednik.rad null and opens the work picker with the text. Cancelling clears and
        /// refocuses the box; otherwise izborRada takes the choice.
        /// </summary>
        private void textBoxIzaberiRad_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                try
                {
                    Posrednik.rad = radoviManager.vratiRadKaoObjekt(Convert.ToInt64(textBoxIzaberiRad.Text));
                }
                catch (Exception) { Posrednik.rad = null; }
                if (Posrednik.rad == null)
                {
                    FormRadovi formRadovi = new FormRadovi(textBoxIzaberiRad.Text);
                    if (formRadovi.ShowDialog() == DialogResult.OK)
                    {
                        //donja funkcija će se izvršiti
                    }
                    else
                    {
                        textBoxIzaberiRad.Text = string.Empty;
                        this.ActiveControl = textBoxIzaberiRad;
                        return;
                    }
                }
                izborRada();
            }
        }

        /// <summary>
        /// Envelope printing needs a customer. It passes fizicka, which may be null.
        /// </summary>
        private void buttonIspisKuverte_Click(object sender, EventArgs e)
        {
            if (textBoxRacunStranka.Text == string.Empty)
            {
                Konstante.porukaPoljeNeSmijeBitiPrazno("Stranka");
            }
            else
                new FormIspisKuverte(fizicka).Show();
        }

        private void textBoxIzaberiMaterijal_Click(object sender, EventArgs e)
        {
            textBoxIzaberiMaterijal.Text = string.Empty;
            this.ActiveControl = textBoxIzaberiMaterijal;
        }

        private void buttonIspis2_Click(object sender, EventArgs e)
        {
            popraviRacunUBazi();
            new FormIspisRacunaReport(racunID).Show();
        }

        /// <summary>
        /// The keyboard shortcuts are F3 for preview, F8 for print, F9 for the report, F10 for the
        /// envelope, and Esc to dispose the form.
        /// </summary>
        private void FormIzradaRacuna_KeyDown(object sender, KeyEventArgs e)
        {
            if (Konstante.F3pritisnut(e))
            {
                buttonPrintPreview_Click(sender, e);
            }
            else if (Konstante.F8pritisnut(e))
            {
                buttonPrint_Click(sender, e);
            }
            else if (Konstante.F9pritisnut(e))
            {
                buttonIspis2_Click(sender, e);
            }
            else if (Konstante.F10pritisnut(e))
            {
                buttonIspisKuverte_Click(sender, e);
            }
            else if (Konstante.ESCKeyDown(e))
            {
                this.Dispose();
            }

        }

        /// <summary>
        /// Runs only when the invoice has a number. The label joins the year and number boxes. With
        /// a customer loaded, it also passes the customer's post office name and the default
        /// employee as the first letter of the first name, a dot and the surname.
        /// </summary>
        private void buttonTerenskiDodatak_Click(object sender, EventArgs e)
        {
            if (textBoxRacunRedniBroj.Text != null && textBoxRacunRedniBroj.Text != string.Empty)
            {
                if (fizicka != null)
                {
                    new FormTerenskiDodatakUnos("Račun " + textBoxRacunGodina.Text + "-" + textBoxRacunRedniBroj.Text,
                        new PosteManager().vratiPostuPoID(fizicka.Posta).Ime,
                        Posrednik.defaultZaposleni.Ime.Substring(0, 1) + ". " + Posrednik.defaultZaposleni.Prezime).Show();
                }
                else
                {
                    new FormTerenskiDodatakUnos("Račun " + textBoxRacunGodina.Text + "-" + textBoxRacunRedniBroj.Text).Show();
                }
            }
        }

        /// <summary>
        /// Enter moves from quantity to discount.
        /// </summary>
        private void textBoxKolicinaMaterijala_KeyDown(object sender, KeyEventArgs e)
        {
            if (Konstante.enterKeyDown(e))
            {
                textBoxPopustMaterijal.Focus();
            }
        }

        /// <summary>
        /// Enter moves from quantity to discount.
        /// </summary>
        private void textBoxKolicinaRada_KeyDown(object sender, KeyEventArgs e)
        {
            if (Konstante.enterKeyDown(e))
            {
                textBoxPopustRad.Focus();
            }
        }

        /// <summary>
        /// Saves the invoice, then opens the debts form with the invoice reloaded from the
        /// database.
        /// </summary>
        private void buttonDugovi_Click(object sender, EventArgs e)
        {
            popraviRacunUBazi();
            new FormDugovanja(racunManager.vratiRacunKaoObjekt(racunID, false)).Show();
        }

        /// <summary>
        /// In demo mode, a date after now warns and ends the application's message loop. Otherwise,
        /// a date later than either date read by Activation ends it without a message.
        /// </summary>
        private void dateTimePickerRacunDatum_ValueChanged(object sender, EventArgs e)
        {
            if (Program.demo && dateTimePickerRacunDatum.Value > DateTime.Now)
            {
                Konstante.porukaUpozorenja("Ne možete mijenjati datum u demo okolini!");
                System.Windows.Forms.Application.ExitThread();
            }
            else
            {
                Activation a = new Activation();
                DateTime date1 = a.readDatum1();
                DateTime date2 = a.readDatum2();
                if (dateTimePickerRacunDatum.Value > date1 || dateTimePickerRacunDatum.Value > date2)
                {
                    System.Windows.Forms.Application.ExitThread();
                }
            }
        }

        /// <summary>
        /// Fiscalizes the current invoice. It builds the invoice from the form and stops for a
        /// virman invoice that needs no fiscalization when the Croatian setting is on. It refreshes
        /// the three totals from the database and saves the invoice by update or insert. Only then
        /// does it attempt fiscalization with the stored goods and labour lines. On success it
        /// locks the form.
        /// </summary>
        private void buttonFISKALIZIRAJ_Click(object sender, EventArgs e)
        {
            if (racunFiskaliziran)
            {
                Konstante.porukaUpozorenja("Račun je već fiskaliziran!");
            }
            else
            {
                Racun r = napraviRacun(false, false);
                if (PodaciOTvrtci.jezikHrvatski)
                {
                    if (r.NacinPlacanja == Konstante.nacinaPlacanjaVIRMAN && !PodaciOTvrtci.FISKAL_FISKALIZIRAJ_VIRMANSKE(r.datum, r.R1_2))
                    {
                        Konstante.porukaUpozorenja("Ne možete fiskalizirati (F1) ovaj račun!");
                        return;
                    }
                }
                r.UkupnoMaterijal = racunManager.vratiUkupnuVrijednostMaterijalaRacuna(r.ID);
                r.UkupnoRadovi = racunManager.vratiUkupnuVrijednostRadovaRacuna(r.ID);
                r.Ukupno = racunManager.vratiUkupnuVrijednostRacuna(r.ID);

                //spremam
                if (racunManager.racunJeVecUBazi(r.ID))
                {
                    // The update takes the total from the text box as a separate argument, while
                    // r.Ukupno was read from the database.
                    racunManager.izmjenaRacuna(r, r.ID, Convert.ToDouble(textBoxUkupnaVrijednostRacuna.Text));
                }
                else
                {
                    racunManager.unosRacuna(r, new RacunPostavkaMaterijal[0], new RacunPostavkaMaterijaliManager(), new RacunPostavkaRad[0], new RacunPostavkaRadoviManager());
                }
                // The flag decides success afterwards, so it starts false before the attempt.
                r.racunFiskaliziran = false;
                //fiskaliziram (F1)
                RacunManager.pokusajFiskalizirati(this, r, new RacunPostavkaMaterijaliManager().VratiRacunPostavkeMaterijalaKaoObjekte(r.ID, false), new RacunPostavkaRadoviManager().VratiRacunPostavkeRadovaKaoObjekte(r.ID));
                // Called whether or not the attempt succeeded.
                racunManager.fiskalUpdateOdmah(r);
                if (r.racunFiskaliziran)
                {
                    Konstante.porukaUpozorenja("Račun je uspješno fiskaliziran!");
                    buttonFISKALIZIRAJ.Text = "RAČUN FISKALIZIRAN";
                    buttonFISKALIZIRAJ.ForeColor = Color.Green;
                    racunFiskaliziran = true;
                    // Disables everything inside panel1. The number, year and payment method
                    // controls are also disabled individually.
                    disableAllControl(panel1);
                    textBoxRacunRedniBroj.Enabled = false;
                    textBoxRacunGodina.Enabled = false;
                    comboBoxNacinPlacanja.Enabled = false;
                }
                else
                {
                    Konstante.porukaUpozorenja("Račun nije fiskaliziran, molimo pokušajte kasnije!");
                    buttonFISKALIZIRAJ.ForeColor = Color.Red;
                }
            }
        }
        /// <summary>
        /// Disables every descendant depth first, so nested containers and their children are
        /// covered. The control passed in stays enabled.
        /// </summary>
        private void disableAllControl(Control controls)
        {
            foreach (Control c in controls.Controls)
            {
                c.Enabled = false;
                disableAllControl(c);
            }
        }
    }
}
