/*
 * Handles the invoice form's events: picking vehicles, selecting price text on focus, restoring
 * stored dates, setting currency and exchange rate, converting foreign-currency prices, editing
 * existing material and work lines through dialogs, and sending the invoice as an e-invoice. The
 * handlers share form state such as tecaj, valuta, vozila, racunID and racunFiskaliziran. The rate
 * set through buttonTecaj_Click is what the price Leave handlers multiply by and what the edit
 * dialogs receive. Sending an e-invoice saves the invoice first, and a successful send sets
 * racunFiskaliziran, after which both edit handlers refuse changes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace AlmeNix
{
    /// <summary>
    /// Forma za izradu računa iz otpremnice. U formi možete dodavati postavke i mijenjati poreze.
    /// </summary>
    public partial class FormIzradaRacuna : FormParent
    {
        /// <summary>
        /// Opens the checkbox dialog seeded with the current vehicles. Only on OK is vozila
        /// replaced, so Cancel keeps the earlier choice.
        /// </summary>
        private void izborVozila()
        {
            FormIzboVozilaCheckbox fiv = new FormIzboVozilaCheckbox(vozila);
            if(fiv.ShowDialog()==DialogResult.OK)
            {
                // A new list is built from the dialog's selection instead of keeping the dialog's
                // list object, so later changes to one list don't show in the other.
                vozila = new List<Vozilo>(fiv.vozila.Count);
                vozila.AddRange(fiv.vozila);
            }
        }

        private void buttonIzborVozila_Click(object sender, EventArgs e)
        {
            izborVozila();
        }

        /// <summary>
        /// Selecting the whole text on entry lets a typed value replace the old one instead of
        /// being appended to it.
        /// </summary>
        private void textBoxCijene_Enter(object sender, EventArgs e)
        {
            (sender as TextBox).Select(0, (sender as TextBox).Text.Length);
        }

        private void textBoxCijene_Click(object sender, EventArgs e)
        {
            // Reuses the Enter logic so that a click inside an already focused box also selects
            // its whole text.
            textBoxCijene_Enter(sender, e);
        }

        private void checkBoxPrikazNapomene_CheckedChanged(object sender, EventArgs e)
        {
            // Checking the box shows the notes the same way hovering over the small notes box
            // does, and unchecking hides them like leaving the notes box. The checkbox is passed
            // on as the sender.
            if(checkBoxPrikazNapomene.Checked)
                textBoxNapomeneMali_MouseHover(sender, e);
            else
                textBoxNapomene_MouseLeave(sender, e);
        }

        /// <summary>
        /// The four stored dates are assigned only once the form is visible. Each has its own try,
        /// so a value a picker rejects, such as one outside its MinDate or MaxDate, leaves that
        /// picker unchanged and doesn't stop the others.
        /// </summary>
        private void FormIzradaRacuna_Shown(object sender, EventArgs e)
        {
            try
            {
                dateTimePickerRacunDatum.Value = dt1;
            }
            catch
            {
            }
            try
            {
                dateTimePickerDatumDospijeca.Value = dt2;
            }
            catch
            {
            }
            try
            {
                dateTimePickerDatumIsporukeOd.Value = dt3;
            }
            catch
            {
            }
            try
            {
                dateTimePickerDatumIsporukeDo.Value = dt4;
            }
            catch
            {
            }
        }

        private void textBoxNapomeneMali_Click(object sender, EventArgs e)
        {
            // Clicking the small notes box only turns the checkbox on. Its CheckedChanged handler
            // then shows the notes; if it is already checked, nothing happens.
            if (!checkBoxPrikazNapomene.Checked)
                checkBoxPrikazNapomene.Checked = true;
        }

        private void textBoxPopustMaterijal_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the material discount box acts like the add-material button. Sender and
            // arguments are passed as null, so that handler must not depend on them.
            if (Konstante.enterKeyDown(e)) { 
                buttonDodajMaterijal_Click(null, null);
            }
        }

        private void textBoxPopustRad_KeyDown(object sender, KeyEventArgs e)
        {
            // Same shortcut for the work discount box, with null sender and arguments.
            if (Konstante.enterKeyDown(e))
            {
                buttonDodajRad_Click(null, null);
            }
        }

        private void buttonTecaj_Click(object sender, EventArgs e)
        {
            // The prefilled values are overwritten in order, and the last match wins: the default
            // pair, then EUR at 1 from od2023 on, then the current valuta and tecaj whenever tecaj
            // is not 0. For example, a form already holding a rate of 1 in EUR reopens with
            // exactly that.
            FormUnosTecaja ftt = new FormUnosTecaja("EUR","7,5");

            //Od 1.1.2023. godine, tečaj za svaki račun/ponudu/otpremnicu je fiksno 1,00 EUR
            if (DateTime.Now >= Common.Constants.od2023)
            {
                ftt = new FormUnosTecaja("EUR", "1");
            }

            //Ukoliko je tečaj već postavljen, ponudi postojeću valutu i tečaj
            if(tecaj!=0)
            {
                ftt = new FormUnosTecaja(valuta, tecaj.ToString());
            }
            // Only OK replaces tecaj and valuta and shows the label, e.g. "(EUR : 1)". Cancel
            // keeps the earlier rate, which the price conversions and edit dialogs go on using.
            if (ftt.ShowDialog() == DialogResult.OK)
            {
                tecaj = ftt.tecaj;
                valuta = ftt.valuta;
                labelTecaj1.Visible = true;
                labelTecaj1.Text = "(" + valuta + " : " + tecaj + ")";
            }
        }

        private void textBoxStanjeNaSkladistu_TextChanged(object sender, EventArgs e)
        {
            // The colour is reset first, so a box turned red by a negative value returns to normal
            // once the value is corrected. Text that doesn't parse leaves broj at 0 and is not
            // marked.
            textBoxStanjeNaSkladistu.BackColor = defaultStanjeSkladistaTextBoxColor;
            double broj = 0;
            double.TryParse(textBoxStanjeNaSkladistu.Text, out broj);
            if (broj < 0)
            {
                textBoxStanjeNaSkladistu.BackColor = Color.Red;
            }
        }

        private void textBoxCijenaMaterijala_Leave(object sender, EventArgs e)
        {
            // Conversion needs foreign-currency entry switched on and text edited since the last
            // conversion. Modified is cleared after the write-back, which is what stops a second
            // conversion.
            if (checkBoxUnosCijeneUValuti.Checked && textBoxCijenaMaterijala.Modified)
            {
                // The flag is set for the whole conversion and cleared after the try/catch, so it
                // is also cleared when the text fails to parse.
                preracunValuteMaterijalaUToku = true;
                try
                {
                    // The typed foreign price is multiplied by the rate and written back in place,
                    // for example 10 at a rate of 7.5 becomes 75,00. Leaving the box again without
                    // typing a new price does not convert it a second time.
                    textBoxCijenaMaterijala.Text = Konstante.vratiStringSDvijeDecimale(tecaj * Convert.ToDouble(textBoxCijenaMaterijala.Text), false);
                    textBoxCijenaMaterijala.Modified = false;
                    izracunajVrijednostMaterijalaPostavke();
                }
                catch (Exception ex)
                {
                    Konstante.loggerAlmeNix.Error("textBoxCijenaMaterijala_Leave", ex);
                }
                preracunValuteMaterijalaUToku = false;
            }
        }

        private void textBoxCijenaRada_Leave(object sender, EventArgs e)
        {
            // Work prices follow the material logic, e.g. 20 entered at a rate of 2 is written
            // back as 40 with two decimals and then recalculated.
            if (checkBoxUnosCijeneUValuti.Checked && textBoxCijenaRada.Modified)
            {
                preracunValuteRadaUToku = true;
                try
                {
                    textBoxCijenaRada.Text = Konstante.vratiStringSDvijeDecimale(tecaj * Convert.ToDouble(textBoxCijenaRada.Text), false);
                    textBoxCijenaRada.Modified = false;
                    izracunajVrijednostRadaPostavke();
                }
                catch (Exception ex)
                {
                    Konstante.loggerAlmeNix.Error("textBoxCijenaRada_Leave",ex);
                }
                preracunValuteRadaUToku = false;
            }
        }

        private void textBoxUgovorOznaka_MouseHover(object sender, EventArgs e)
        {
            //Ispuni polje ukoliko je prazno
            if(string.IsNullOrEmpty( textBoxUgovorOznaka.Text))
            {
                textBoxUgovorOznaka.Text = ugovorText;
            }
        }

        private void textBoxUgovorOznaka_MouseLeave(object sender, EventArgs e)
        {
            // Leaving removes every occurrence of ugovorText, so the hover hint disappears. User
            // text is kept except where it contains that exact string.
            textBoxUgovorOznaka.Text= textBoxUgovorOznaka.Text.Replace(ugovorText, string.Empty);
        }

        private void textBoxUgovorOznaka_Enter(object sender, EventArgs e)
        {
            // Entering strips the hint too, so typing starts in an empty box instead of after the
            // hint.
            textBoxUgovorOznaka.Text = textBoxUgovorOznaka.Text.Replace(ugovorText, string.Empty);
        }

        private void buttonUrediRacunPostavkuMaterijal_Click(object sender, EventArgs e)
        {
            // The guards run in order: a line linked to a delivery note, then fiscalization, then
            // a missing selection. Any of them stops the edit before a dialog opens.
            if(pm.provjeriVezuDokumentaIRacuna(racunID, Konstante.ponudaVrstaDokumentaOtpremnica))
            {
                Konstante.porukaUpozorenja("Ne možete mijenjati artikle na računu koji je izrađen prema otpremnici!");
                return;
            }
            if (racunFiskaliziran)
            {
                Konstante.porukaUpozorenja("Ne možete mijenjati fiskalizirani račun!");
                return;
            }
            if ((dataGridViewMaterijali.Rows == null || dataGridViewMaterijali.CurrentRow == null) ||
                    dataGridViewMaterijali.CurrentRow.Index == -1)
            {
                Konstante.porukaIzTabeleIzaberiteStavkuKojuZeliteIzbrisati();
            }
            else
            {
                int index = dataGridViewMaterijali.CurrentRow.Index;
                DataGridViewRow row = dataGridViewMaterijali.Rows[index];

                FormPromjenaStavke Cfv = new FormPromjenaStavke(
                    racunID,
                    Convert.ToInt32(row.Cells["Id"].Value),
                    row.Cells["ColumnMaterijalID"].Value.ToString(),
                    row.Cells["ColumnMaterijalOpis"].Value.ToString(),
                    row.Cells["jedinicaMjere"].Value.ToString(),
                    Convert.ToDouble(row.Cells["ColumnCijenaPojedinacno"].Value.ToString()),
                    Convert.ToDouble(row.Cells["ColumnKolicina"].Value.ToString()),
                    Convert.ToDouble(row.Cells["ColumnCijenaUkupno"].Value.ToString()),
                    Convert.ToDouble(row.Cells["CijenaSPDV"].Value.ToString()),
                    Convert.ToDouble(row.Cells["Popust"].Value.ToString()),
                    Convert.ToDouble(row.Cells["CijenaUkupno"].Value.ToString()),
                    checkBoxObracunaPDVIzvozMaterijal.Checked, EUracun, EUvrsta,
                    checkBoxUnosCijeneUValuti.Checked, tecaj,dateTimePickerRacunDatum.Value, false);

                //Neka se zaboravi stara postavka, jer se modificira u formi.
                BrisanjeMaterijala(false);

                if (Cfv.ShowDialog() == DialogResult.OK)
                {

                    RacunPostavkaMaterijal postavkaPromijenjena = Cfv.postavkaPromijenjena;
                    // The changed line is stored again under the invoice date, and the grid is
                    // reloaded from storage.
                    racunPostavkaMaterijalManager.unosRacunPostavkeMaterijala(postavkaPromijenjena,dateTimePickerRacunDatum.Value,true);

                    osvjeziGridRacunMaterijali();
                    // Reselection is by position, so it lands on the edited line only if the
                    // reload keeps the row order.
                    dataGridViewMaterijali.CurrentCell = dataGridViewMaterijali.Rows[index].Cells[1];
                    dataGridViewMaterijali.Rows[index].Selected = true;

                }
            }
        }

        private void buttonUrediRacunPostavkuRad_Click(object sender, EventArgs e)
        {
            // Unlike the material edit, work lines are checked only for fiscalization, not for a
            // link to a delivery note.
            if(racunFiskaliziran)
            {
                Konstante.porukaUpozorenja("Ne možete mijenjati fiskalizirani račun!");
                return;
            }
            if ((dataGridViewRadovi.Rows == null || dataGridViewRadovi.CurrentRow == null) ||
                    dataGridViewRadovi.CurrentRow.Index == -1)
            {
                Konstante.porukaIzTabeleIzaberiteStavkuKojuZeliteIzbrisati();
            }
            else
            {
                // Same flow as the material edit: read the row, drop the old line with
                // BrisanjeRada(false), re-store the dialog's line on OK, then reselect by index.
                int index = dataGridViewRadovi.CurrentRow.Index;
                DataGridViewRow row = dataGridViewRadovi.Rows[index];

                FormPromjenaStavkeRadovi Cfv = new FormPromjenaStavkeRadovi(
                    racunID,
                    Convert.ToInt32(row.Cells["idRadoviPostavka"].Value),
                    Convert.ToInt32(row.Cells["radoviID"].Value.ToString()),
                    row.Cells["opisRada"].Value.ToString(),
                    row.Cells["jedinicaMjereRada"].Value.ToString(),
                    Convert.ToDouble(row.Cells["cijenaPojedinacno"].Value.ToString()),
                    Convert.ToDouble(row.Cells["kolicina"].Value.ToString()),
                    Convert.ToDouble(row.Cells["cijena"].Value.ToString()),
                    Convert.ToDouble(row.Cells["cijenaSPdvOmRadovi"].Value.ToString()),
                    Convert.ToDouble(row.Cells["popustRadovi"].Value.ToString()),
                    Convert.ToDouble(row.Cells["ukupnoRadovi"].Value.ToString()),
                    checkBoxObracunPDVIzvozRad.Checked, EUracun, EUvrsta,
                    checkBoxUnosCijeneUValuti.Checked, tecaj, dateTimePickerRacunDatum.Value);

                //Neka se zaboravi stara postavka, jer se modificira u formi.
                BrisanjeRada(false);

                if (Cfv.ShowDialog() == DialogResult.OK)
                {

                    RacunPostavkaRad postavkaPromijenjena = Cfv.postavkaPromijenjena;
                    racunPostavkaRadoviManager.unosRacunPostavkeRada(postavkaPromijenjena, dateTimePickerRacunDatum.Value, true);

                    osvjeziGridRacunRadovi();
                    dataGridViewRadovi.CurrentCell = dataGridViewRadovi.Rows[index].Cells[1];
                    dataGridViewRadovi.Rows[index].Selected = true;

                }
            }
        }

        private void buttonPosaljiEracun_Click(object sender, EventArgs e)
        {
            // The totals are recomputed from the stored lines before saving. An existing invoice
            // is updated with the displayed total, and a new one is inserted with empty line
            // arrays.
            var r1 = napraviRacun(false, false);
            r1.UkupnoMaterijal = racunManager.vratiUkupnuVrijednostMaterijalaRacuna(r1.ID);
            r1.UkupnoRadovi = racunManager.vratiUkupnuVrijednostRadovaRacuna(r1.ID);
            r1.Ukupno = racunManager.vratiUkupnuVrijednostRacuna(r1.ID);
            if (racunManager.racunJeVecUBazi(r1.ID))
            {
                racunManager.izmjenaRacuna(r1, r1.ID, Convert.ToDouble(textBoxUkupnaVrijednostRacuna.Text));
            }
            else
            {
                racunManager.unosRacuna(r1, 
                    new RacunPostavkaMaterijal[0], 
                    new RacunPostavkaMaterijaliManager(), 
                    new RacunPostavkaRad[0], 
                    new RacunPostavkaRadoviManager(), 
                    0,
                    new List<PromjenaCijeneObjekt>(),
                    null,false,0,null, int.MinValue);
            }
            // The save above happens before this check, so the invoice is stored even when the
            // warning appears. Sending needs VIRMAN payment and checkBoxR1_2, which the warning
            // ties to a legal-entity customer.
            if (r1.NacinPlacanja == Konstante.nacinaPlacanjaVIRMAN && checkBoxR1_2.Checked)
            {
                string msg;
                if (FormRacuni.posaljiEracun(this, racunManager, r1.ID, out msg))
                {
                    // A successful send locks the form: racunFiskaliziran blocks both edit
                    // handlers, and panel1 plus the number, year and payment controls are
                    // disabled.
                    buttonPosaljiEracun.Text = "RAČUN POSLAN";
                    buttonPosaljiEracun.ForeColor = Color.Green;
                    racunFiskaliziran = true;
                    disableAllControl(panel1);
                    textBoxRacunRedniBroj.Enabled = false;
                    textBoxRacunGodina.Enabled = false;
                    comboBoxNacinPlacanja.Enabled = false;
                }
            }
            else
            {
                Konstante.porukaUpozorenja("Ne možete poslati e-račun koji nema način plaćanja VIRMAN/Transakcijski račun i kojemu stranka nije pravna osoba!");
            }
        }

        private void comboBoxPoslovniProces_MouseHover(object sender, EventArgs e)
        {
        }

        private void comboBoxPoslovniProces_DrawItem(object sender, DrawItemEventArgs e)
        {
            // An index of -1 is drawn for an empty area and has no item text, so it is skipped.
            if (e.Index < 0)
                return;
            string text = comboBoxPoslovniProces.GetItemText(comboBoxPoslovniProces.Items[e.Index]);
            e.DrawBackground();
            using (SolidBrush br = new SolidBrush(e.ForeColor))
                e.Graphics.DrawString(text, e.Font, br, e.Bounds);
            // For the highlighted item, the full text appears in a tooltip at the item's lower
            // right, so long names stay readable. DropDownClosed hides it again.
            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
                toolTip1.Show(text, comboBoxPoslovniProces, e.Bounds.Right, e.Bounds.Bottom);
            e.DrawFocusRectangle();
        }

        private void comboBoxPoslovniProces_DropDownClosed(object sender, EventArgs e)
        {
            toolTip1.Hide(comboBoxPoslovniProces);
        }

        private void textBoxNaslov_MouseHover(object sender, EventArgs e)
        {
            // The title box's tooltip repeats its full text, which may be wider than the box.
            toolTip1.SetToolTip(textBoxNaslov, textBoxNaslov.Text);
        }

        private void comboBoxPoslovniProces_SelectedIndexChanged(object sender, EventArgs e)
        {
            // During loading nothing is done. Afterwards Select(0, 0) removes the text highlight
            // left by a new choice.
            if (!formLoading)
            {
                comboBoxPoslovniProces.Select(0, 0);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Frees the designer's components container before the base form's own disposal.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
