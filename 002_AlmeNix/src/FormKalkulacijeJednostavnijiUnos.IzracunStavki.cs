/*
 * Recomputes the purchase-cost and sales-price columns of one row in the calculation detail grid
 * whenever a cell in it changes, by handling the grid's CellValueChanged event. The handler takes
 * the current row, multiplies values typed into exchange-rate columns by the rate, makes sure
 * field m holds the material for the row's ID_MATERIJALA, and then runs the one branch whose
 * column name matches the edited cell. The purchase branches run a chain: NABAVNA_JED_BEZ_RABATA,
 * reduced by RABAT and then PORABAT, times KOLICINA, plus ZAVISNI_TROSKOVI, divided back into
 * NABAVNA_JEDINICNO. Each then hands off to izracunajMarzu and the sales-price helpers. The shared
 * flag izmjenaPodatakaDetalji is raised while the handler writes cells, so the events those writes
 * raise are dropped, and every way out of a branch that raised it has to lower it again.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using Microsoft.Reporting.WinForms;
using Common;
using static AlmeNix.Narudzbe;
using System.Linq;

namespace AlmeNix
{
    public partial class FormKalkulacijeJednostavnijiUnos : FormParent
    {
        /// <summary>
        /// A DataGridView raises CellValueChanged again for cells the handler itself assigns, so
        /// re-entry is held off with izmjenaPodatakaDetalji rather than by unsubscribing. At most
        /// one of the column branches below runs for an edit, because each compares the edited
        /// column's name with a different constant.
        /// </summary>
        private void pRIMKA_KALKULACIJE_DETALJIDataGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // While upisivanjeNovih or loading is set, cell changes are ignored completely and no
            // row is recalculated.
            if (!upisivanjeNovih && !loading)
            {
                // An event arriving while the flag is up comes from one of this handler's own
                // writes. The empty branch drops it, which keeps the chained assignments below
                // from recursing into one another.
                if (izmjenaPodatakaDetalji)
                { }
                else
                {
                    // Edits to these four columns cause no recalculation here. The handler returns
                    // before the exchange-rate step and the material lookup.
                    if ((pRIMKA_KALKULACIJE_DETALJIDataGridView.Columns[e.ColumnIndex].Name == "MATERIJAL_OPIS" ||
                                pRIMKA_KALKULACIJE_DETALJIDataGridView.Columns[e.ColumnIndex].Name == "BROJ_ETIKETA_ZA_ISPISATI" ||
                                pRIMKA_KALKULACIJE_DETALJIDataGridView.Columns[e.ColumnIndex].Name == "JEDINICNA_MJERA" ||
                                pRIMKA_KALKULACIJE_DETALJIDataGridView.Columns[e.ColumnIndex].Name == "STOPA_PDVA") ) //kada se mjenja cell u sifri i broj etiketa za ispisati onda nemoj uletjeti u ovu funkciju
                    {
                        return;
                    }
                    else
                    {
                        // The row comes from CurrentRow, while the exchange-rate step below writes
                        // through e.RowIndex. With no current row the event is ignored.
                        DataGridViewRow red = pRIMKA_KALKULACIJE_DETALJIDataGridView.CurrentRow;
                        if (red == null) return;

                        //za uzimanje u obzir tecaja pretvaramo u KM i dodajem "FT - bivse XR -  u imenu stupca
                        if (zaObracunTecaja.Contains(pRIMKA_KALKULACIJE_DETALJIDataGridView.Columns[e.ColumnIndex].Name))
                        {
                            if (izmjenaPodatakaDetalji) return;
                            // An empty or unparsable rate text leaves tecaj at 0, and the value is
                            // kept as typed. double.TryParse reads the text with the current
                            // culture's number format.
                            double tecaj = 0;
                            double.TryParse(tECAJTextBox.Text, out tecaj);
                            if (tecaj != 0)
                            {
                                // The flag is raised before the write, so the nested event for
                                // this same cell lands in the empty branch at the top and the rate
                                // is applied once. For example, 10 typed with a rate of 2 is
                                // stored as 20, not 40.
                                izmjenaPodatakaDetalji = true;
                                pRIMKA_KALKULACIJE_DETALJIDataGridView[e.ColumnIndex, e.RowIndex].Value = Convert.ToDouble(pRIMKA_KALKULACIJE_DETALJIDataGridView[e.ColumnIndex, e.RowIndex].Value) * tecaj;
                                // After the flag is lowered the handler goes on into the matching
                                // column branch, which then works with the converted value.
                                izmjenaPodatakaDetalji = false;
                            }
                        }

                        //ovdje puni u red
                        if (red.Cells["ID_MATERIJALA"].Value != null)
                        {
                            if (m !=null && m.MaterijalID == red.Cells["ID_MATERIJALA"].Value.ToString())
                            {
                                
                            }
                            else
                            {
                                m = materijaliManager.vratiMaterijalKaoObjekt(red.Cells["ID_MATERIJALA"].Value.ToString(), false);
                            }
                        }

                        // Choosing a material pre-fills the row's prices. Only this branch sets
                        // dodaneIliIzmjenjeneNekeStavke to true.
                        if (pRIMKA_KALKULACIJE_DETALJIDataGridView.Columns[e.ColumnIndex].Name == "ID_MATERIJALA")
                        {
                            // The wait cursor covers the database lookups and is reset at the end
                            // of the branch.
                            this.Cursor = Cursors.WaitCursor;
                            dodaneIliIzmjenjeneNekeStavke = true;

                            //ovdje je definirana cijena iz cjenika, ukoliko ugostiteljstvo onda uzimam iz normativa
                            if (PodaciOTvrtci.ugostiteljstvo)
                            {
                                // Unlike the later writes in this branch, this assignment happens
                                // before the flag is raised. A CellValueChanged it raises is
                                // therefore handled by the PRODAJNA_JEDINICNO branch further down
                                // rather than dropped.
                                red.Cells["PRODAJNA_JEDINICNO"].Value = normativiManager.vratiCijenuNormativaPoPretrazivanjuPoArtikluAkoJeTrgovackiNormativ(m.MaterijalID);
                            }
                            else if (m.Cijena != -1)
                            {
                                // A Cijena of -1 leaves the sales price cell as it was. Any other
                                // value puts CijenaSPDV into PRODAJNA_JEDINICNO.
                                red.Cells["PRODAJNA_JEDINICNO"].Value = m.CijenaSPDV;
                            }

                            double nabavnaUJednojCjeni = m.NabavnaCijena;
                            // A non-finite purchase price is clamped before it reaches the grid:
                            // +∞ becomes double.MaxValue, -∞ becomes double.MinValue and NaN
                            // becomes 0. The same clamp follows every unit-cost division in this
                            // method.
                            if (double.IsInfinity(nabavnaUJednojCjeni))
                            {
                                if (double.IsPositiveInfinity(nabavnaUJednojCjeni))
                                    nabavnaUJednojCjeni = double.MaxValue;
                                else
                                    nabavnaUJednojCjeni = double.MinValue;
                            }
                            else if (double.IsNaN(nabavnaUJednojCjeni))
                            {
                                nabavnaUJednojCjeni = 0;
                            }
                            // From here the flag is up, so the price writes below fire no purchase
                            // branch. They are filled as a set and are not recalculated from one
                            // another.
                            izmjenaPodatakaDetalji = true;
                            red.Cells["NABAVNA_JEDINICNO"].Value = nabavnaUJednojCjeni;
                            //ovdje puni bez rabata i porabata
                            double zadnjaNabavnaCijenaBezRabata = pm.vratiZadnjuNabavnuCijenuBezRabataDoDatuma(m.MaterijalID, dATUM_PRIJEMADateTimePicker.Value);
                            red.Cells["NABAVNA_JED_BEZ_RABATA"].Value = zadnjaNabavnaCijenaBezRabata;

                            // With the box ticked, the discount is backed out of the two prices.
                            // For example, a material price of 8 against a last price of 10 gives
                            // RABAT = 100 * (1 - 8 / 10) = 20. The test against 0 avoids dividing
                            // by zero.
                            if(checkBoxUzmiRabatIzProslePrimke.Checked && zadnjaNabavnaCijenaBezRabata != 0)
                                red.Cells["RABAT"].Value = 100 * (1 - nabavnaUJednojCjeni / zadnjaNabavnaCijenaBezRabata);

                            // NABAVNA_JED_PORABAT starts equal to NABAVNA_JED_BEZ_RABATA, while
                            // NABAVNA_JEDINICNO_BEZ_ZAVISNIH takes m.NabavnaCijena. RABAT and
                            // PORABAT are not applied to these starting values, and no totals are
                            // computed until KOLICINA is edited.
                            red.Cells["NABAVNA_JED_PORABAT"].Value = zadnjaNabavnaCijenaBezRabata;
                            red.Cells["NABAVNA_JEDINICNO_BEZ_ZAVISNIH"].Value = nabavnaUJednojCjeni;
                            izmjenaPodatakaDetalji = false;
                            this.Cursor = Cursors.Default;
                        }

                        // A quantity edit rescales every total from the unit columns already in
                        // the row. The second block then re-derives the discounted unit prices
                        // from RABAT and PORABAT. This is the only purchase-side branch that also
                        // calls izracunajBruttoProdajnuUkupno.
                        if (pRIMKA_KALKULACIJE_DETALJIDataGridView.Columns[e.ColumnIndex].Name == "KOLICINA")
                        {
                            if (izmjenaPodatakaDetalji) return;
                            izmjenaPodatakaDetalji = true;
                            this.Cursor = Cursors.WaitCursor;

                            if(red.Cells["KOLICINA"] != null && red.Cells["NABAVNA_JEDINICNO_BEZ_ZAVISNIH"] != null)
                                if(red.Cells["KOLICINA"].Value != null && red.Cells["NABAVNA_JEDINICNO_BEZ_ZAVISNIH"].Value != null)
                                {
                                    // Every plus sign is stripped from the typed text and the text
                                    // is written back while the flag is up, so "+5" is stored as
                                    // "5" without triggering this branch again.
                                    red.Cells["KOLICINA"].Value = red.Cells["KOLICINA"].Value.ToString().Replace("+","");
                                    //20161228 ovdje dodajem upozorenje jer neki prepisu krivo
                                    if (!(vrsta == Konstante.primkaVrstaPrimka || vrsta == Konstante.primkaVrstaPrimkaKomisija
                                        || vrsta == Konstante.primkaVrstaPrimkaPocetnoStanje || vrsta == Konstante.primkaVrstaProizvodnja))
                                    {
                                        if (Convert.ToDouble(red.Cells["KOLICINA"].Value.ToString()) > 0)
                                        {
                                            string porukaUpozorenjaOutputDokument = Konstante.GetTranslation("AtTheOutputTypeOfDocumentYouPutTheAmountInThePlusDoYouWantToStopTheAction");
                                            if (Konstante.porukaUpozorenjaOK_Cancel(porukaUpozorenjaOutputDokument) == DialogResult.OK)
                                            {
                                                // This early return restores the cursor and the flag
                                                // by hand, because the end of the branch is skipped.
                                                // Any new exit from a branch that raised the flag
                                                // needs the same two steps, or every later edit
                                                // would fall into the empty branch at the top.
                                                this.Cursor = Cursors.Default;
                                                izmjenaPodatakaDetalji = false;
                                                return;
                                            }
                                        }
                                    }
                                    
                                    // Each total is the quantity times the matching unit column.
                                    // With quantity 3, NABAVNA_JED_BEZ_RABATA 10,
                                    // NABAVNA_JED_PORABAT 8 and NABAVNA_JEDINICNO_BEZ_ZAVISNIH
                                    // 7.6, the three totals come to 30, 24 and 22.8.
                                    red.Cells["NABAVNA_UK_BEZ_RABATA"].Value = Convert.ToDouble(red.Cells["KOLICINA"].Value) * Convert.ToDouble(red.Cells["NABAVNA_JED_BEZ_RABATA"].Value);
                                    red.Cells["NABAVNA_UK_PORABAT"].Value = Convert.ToDouble(red.Cells["KOLICINA"].Value) * Convert.ToDouble(red.Cells["NABAVNA_JED_PORABAT"].Value);
                                    red.Cells["NABAVNA_UKUPNO_BEZ_ZAVISNIH"].Value = Convert.ToDouble(red.Cells["KOLICINA"].Value) * Convert.ToDouble(red.Cells["NABAVNA_JEDINICNO_BEZ_ZAVISNIH"].Value);
                                    red.Cells["NABAVNA_UKUPNO"].Value = Convert.ToDouble(red.Cells["ZAVISNI_TROSKOVI"].Value) + Convert.ToDouble(red.Cells["NABAVNA_UKUPNO_BEZ_ZAVISNIH"].Value);

                                    // The unit cost spreads the row total back over the quantity,
                                    // so the dependent costs are folded into it: 24 / 3 = 8. A
                                    // quantity of 0 yields ±∞ or NaN, which the clamp turns into
                                    // double.MaxValue, double.MinValue or 0.
                                    double nabavnaJedan = (Convert.ToDouble(red.Cells["NABAVNA_UKUPNO"].Value) / Convert.ToDouble(red.Cells["KOLICINA"].Value));
                                    if (double.IsInfinity(nabavnaJedan))
                                    {
                                        if (double.IsPositiveInfinity(nabavnaJedan))
                                            nabavnaJedan = double.MaxValue;
                                        else
                                            nabavnaJedan = double.MinValue;
                                    }
                                    else if (double.IsNaN(nabavnaJedan))
                                    {
                                        nabavnaJedan = 0;
                                    }
                                    red.Cells["NABAVNA_JEDINICNO"].Value = nabavnaJedan;

                                    // BROJ_ETIKETA_ZA_ISPISATI is reset to the quantity on each
                                    // quantity edit, overwriting any count typed into it earlier.
                                    red.Cells["BROJ_ETIKETA_ZA_ISPISATI"].Value = red.Cells["KOLICINA"].Value;
                                }

                            // The second pass re-derives NABAVNA_JED_PORABAT and
                            // NABAVNA_JEDINICNO_BEZ_ZAVISNIH from NABAVNA_JED_BEZ_RABATA and the
                            // two percentages. It then rebuilds the totals and unit cost that
                            // depend on them, replacing what the first block computed from the
                            // stored unit values.
                            if (red.Cells["KOLICINA"] != null && red.Cells["NABAVNA_JEDINICNO_BEZ_ZAVISNIH"] != null && red.Cells["RABAT"] != null && red.Cells["NABAVNA_JED_BEZ_RABATA"] != null)
                                if (red.Cells["NABAVNA_JED_BEZ_RABATA"].Value != null && red.Cells["KOLICINA"].Value != null && red.Cells["NABAVNA_JEDINICNO_BEZ_ZAVISNIH"].Value != null && red.Cells["RABAT"].Value != null)
                                {//korisnik mjenja kolicinu i automatski se mjenja rabat i poRabat
                                    //20161228 ovdje dodajem upozorenje jer neki prepisu krivo
                                    if (!(vrsta == Konstante.primkaVrstaPrimka || vrsta == Konstante.primkaVrstaPrimkaKomisija
                                        || vrsta == Konstante.primkaVrstaPrimkaPocetnoStanje || vrsta == Konstante.primkaVrstaProizvodnja))
                                    {
                                        if (Convert.ToDouble(red.Cells["KOLICINA"].Value.ToString()) > 0)
                                        {
                                            string porukaUpozorenjaOutputDokument = Konstante.GetTranslation("AtTheOutputTypeOfDocumentYouPutTheAmountInThePlusDoYouWantToStopTheAction");
                                            if (Konstante.porukaUpozorenjaOK_Cancel(porukaUpozorenjaOutputDokument) == DialogResult.OK)
                                            {
                                                this.Cursor = Cursors.Default;
                                                izmjenaPodatakaDetalji = false;
                                                return;
                                            }
                                        }
                                    }
                                    // The two discounts compound. 10 with RABAT 20 gives 8, then
                                    // PORABAT 5 gives 8 - 8 * 5 / 100 = 7.6. PORABAT is not in the
                                    // null checks, so an empty cell counts as 0 and leaves the
                                    // price unchanged.
                                    red.Cells["NABAVNA_JED_PORABAT"].Value = Convert.ToDouble(red.Cells["NABAVNA_JED_BEZ_RABATA"].Value) - Convert.ToDouble(red.Cells["NABAVNA_JED_BEZ_RABATA"].Value) * Convert.ToDouble(red.Cells["RABAT"].Value) / 100;
                                    red.Cells["NABAVNA_JEDINICNO_BEZ_ZAVISNIH"].Value = Convert.ToDouble(red.Cells["NABAVNA_JED_PORABAT"].Value) - Convert.ToDouble(red.Cells["NABAVNA_JED_PORABAT"].Value) * Convert.ToDouble(red.Cells["PORABAT"].Value) / 100;

                                    red.Cells["NABAVNA_UKUPNO_BEZ_ZAVISNIH"].Value = Convert.ToDouble(red.Cells["KOLICINA"].Value) * Convert.ToDouble(red.Cells["NABAVNA_JEDINICNO_BEZ_ZAVISNIH"].Value);
                                    red.Cells["NABAVNA_UKUPNO"].Value = Convert.ToDouble(red.Cells["ZAVISNI_TROSKOVI"].Value) + Convert.ToDouble(red.Cells["NABAVNA_UKUPNO_BEZ_ZAVISNIH"].Value);

                                    double nabavnaJedan = (Convert.ToDouble(red.Cells["NABAVNA_UKUPNO"].Value) / Convert.ToDouble(red.Cells["KOLICINA"].Value));

                                    if (double.IsInfinity(nabavnaJedan))
                                    {
                                        if (double.IsPositiveInfinity(nabavnaJedan))
                                            nabavnaJedan = double.MaxValue;
                                        else
                                            nabavnaJedan = double.MinValue;
                                    }
                                    else if (double.IsNaN(nabavnaJedan))
                                    {
                                        nabavnaJedan = 0;
                                    }
                                    red.Cells["NABAVNA_JEDINICNO"].Value = nabavnaJedan;
                                }

                            // Margin, sales total and VAT are recomputed even when the cell checks
                            // above failed. Any exception from izracunajPDVProdajnuISveukupno is
                            // caught and discarded, so the cursor and flag below are still reset.
                            // Every following branch ends the same way.
                            izracunajMarzu(red);
                            izracunajBruttoProdajnuUkupno(red);
                            try
                            {
                                izracunajPDVProdajnuISveukupno(red);
                            }
                            catch (Exception ex) { }

                            this.Cursor = Cursors.Default;
                            izmjenaPodatakaDetalji = false;
                        }

                        // Editing the unit price before discount reruns the whole chain: an
                        // optional fee deduction, an optional unit conversion, then RABAT,
                        // PORABAT, totals and unit cost.
                        if (pRIMKA_KALKULACIJE_DETALJIDataGridView.Columns[e.ColumnIndex].Name == "NABAVNA_JED_BEZ_RABATA")
                        {
                            if (izmjenaPodatakaDetalji) return;
                            izmjenaPodatakaDetalji = true;
                            this.Cursor = Cursors.WaitCursor;
                            if (red.Cells["KOLICINA"] != null && red.Cells["NABAVNA_JED_PORABAT"] != null && red.Cells["RABAT"] != null && red.Cells["NABAVNA_JED_BEZ_RABATA"] != null)
                                if (red.Cells["NABAVNA_JED_BEZ_RABATA"].Value != null && red.Cells["KOLICINA"].Value != null && red.Cells["NABAVNA_JED_PORABAT"].Value != null && red.Cells["RABAT"].Value != null)
                                {
                                    // Unless toolStripButtonUpisivanjeCijenaBezPovratneNaknade is
                                    // checked, a material with NaknadaZaAmbalazu has
                                    // Konstante.povratnaNaknadaPojedinacno for the receipt date
                                    // taken off the typed price. For example, 1.50 typed with an
                                    // amount of 0.10 is stored as 1.40. The write happens with the
                                    // flag up, so the amount is subtracted only once.
                                    if (!toolStripButtonUpisivanjeCijenaBezPovratneNaknade.Checked && m.NaknadaZaAmbalazu)
                                    {
                                        red.Cells["NABAVNA_JED_BEZ_RABATA"].Value = Convert.ToDouble(red.Cells["NABAVNA_JED_BEZ_RABATA"].Value) - Konstante.povratnaNaknadaPojedinacno(dATUM_PRIJEMADateTimePicker.Value);
                                    }

                                    // With checkBoxPreracunavajIzTegliU_KG checked, a dialog asks
                                    // for the actual amount in m.JedinicaMjere. The quantity is
                                    // multiplied by it and the price divided by it, so the line
                                    // total stays the same: 10 at 30 with 0.5 entered becomes 5 at
                                    // 60, still 300. Cancelling the dialog leaves both cells
                                    // untouched.
                                    if (checkBoxPreracunavajIzTegliU_KG.Checked)
                                    {
                                        FormUnosPodatka f = new FormUnosPodatka($"{Konstante.GetTranslation("EnterTheActualAmountIn")} {m.JedinicaMjere}", false);
                                        if (f.ShowDialog() == DialogResult.OK)
                                        {
                                            double tmp = Convert.ToDouble(f.podatak);
                                            red.Cells["KOLICINA"].Value = Convert.ToDouble(red.Cells["KOLICINA"].Value) * tmp;
                                            red.Cells["NABAVNA_JED_BEZ_RABATA"].Value = Convert.ToDouble(red.Cells["NABAVNA_JED_BEZ_RABATA"].Value) / Convert.ToDouble(f.podatak);
                                        }
                                    }

                                    // From here the price runs through the same RABAT and PORABAT
                                    // compounding as in the quantity branch, starting from the
                                    // reduced or converted value. The totals before and after
                                    // RABAT are refreshed along the way.
                                    red.Cells["NABAVNA_UK_BEZ_RABATA"].Value = Convert.ToDouble(red.Cells["KOLICINA"].Value) * Convert.ToDouble(red.Cells["NABAVNA_JED_BEZ_RABATA"].Value);
                                    red.Cells["NABAVNA_JED_PORABAT"].Value = Convert.ToDouble(red.Cells["NABAVNA_JED_BEZ_RABATA"].Value) - Convert.ToDouble(red.Cells["NABAVNA_JED_BEZ_RABATA"].Value) * Convert.ToDouble(red.Cells["RABAT"].Value) / 100;
                                    red.Cells["NABAVNA_UK_PORABAT"].Value = Convert.ToDouble(red.Cells["KOLICINA"].Value) * Convert.ToDouble(red.Cells["NABAVNA_JED_PORABAT"].Value);
                                    red.Cells["NABAVNA_JEDINICNO_BEZ_ZAVISNIH"].Value = Convert.ToDouble(red.Cells["NABAVNA_JED_PORABAT"].Value) - Convert.ToDouble(red.Cells["NABAVNA_JED_PORABAT"].Value) * Convert.ToDouble(red.Cells["PORABAT"].Value) / 100;

                                    red.Cells["NABAVNA_UKUPNO_BEZ_ZAVISNIH"].Value = Convert.ToDouble(red.Cells["KOLICINA"].Value) * Convert.ToDouble(red.Cells["NABAVNA_JEDINICNO_BEZ_ZAVISNIH"].Value);
                                    red.Cells["NABAVNA_UKUPNO"].Value = Convert.ToDouble(red.Cells["ZAVISNI_TROSKOVI"].Value) + Convert.ToDouble(red.Cells["NABAVNA_UKUPNO_BEZ_ZAVISNIH"].Value);

                                    double nabavnaJedan = (Convert.ToDouble(red.Cells["NABAVNA_UKUPNO"].Value) / Convert.ToDouble(red.Cells["KOLICINA"].Value));

                                    if (double.IsInfinity(nabavnaJedan))
                                    {
                                        if (double.IsPositiveInfinity(nabavnaJedan))
                                            nabavnaJedan = double.MaxValue;
                                        else
                                            nabavnaJedan = double.MinValue;
                                    }
                                    else if (double.IsNaN(nabavnaJedan))
                                    {
                                        nabavnaJedan = 0;
                                    }
                                    red.Cells["NABAVNA_JEDINICNO"].Value = nabavnaJedan;
                                }

                            // Only margin and VAT follow. The sales total is not recalculated in
                            // this branch.
                            izracunajMarzu(red);
                            try
                            {
                                izracunajPDVProdajnuISveukupno(red);
                            }
                            catch (Exception ex) { }

                            this.Cursor = Cursors.Default;
                            izmjenaPodatakaDetalji = false;
                        }

                        // A typed line total before discount is turned back into a unit price, for
                        // example 30 over quantity 3 gives 10, and the chain continues from that
                        // price.
                        if (pRIMKA_KALKULACIJE_DETALJIDataGridView.Columns[e.ColumnIndex].Name == "NABAVNA_UK_BEZ_RABATA")
                        {
                            if (izmjenaPodatakaDetalji) return;
                            izmjenaPodatakaDetalji = true;
                            this.Cursor = Cursors.WaitCursor;
                            if (red.Cells["KOLICINA"] != null && red.Cells["NABAVNA_JED_PORABAT"] != null && red.Cells["RABAT"] != null && red.Cells["NABAVNA_JED_BEZ_RABATA"] != null)
                                if (red.Cells["NABAVNA_JED_BEZ_RABATA"].Value != null && red.Cells["KOLICINA"].Value != null && red.Cells["NABAVNA_JED_PORABAT"].Value != null && red.Cells["RABAT"].Value != null)
                                {
                                    if (!toolStripButtonUpisivanjeCijenaBezPovratneNaknade.Checked && m.NaknadaZaAmbalazu)
                                    {
                                        // The deduction scales with the quantity because the cell
                                        // holds a total: 3 units with an amount of 0.10 take 0.30
                                        // off.
                                        red.Cells["NABAVNA_UK_BEZ_RABATA"].Value = Convert.ToDouble(red.Cells["NABAVNA_UK_BEZ_RABATA"].Value) - Konstante.povratnaNaknadaPojedinacno(dATUM_PRIJEMADateTimePicker.Value) * Convert.ToDouble(red.Cells["KOLICINA"].Value);
                                    }


                                    red.Cells["NABAVNA_JED_BEZ_RABATA"].Value = Convert.ToDouble(red.Cells["NABAVNA_UK_BEZ_RABATA"].Value) / Convert.ToDouble(red.Cells["KOLICINA"].Value);
                                    red.Cells["NABAVNA_JED_PORABAT"].Value = Convert.ToDouble(red.Cells["NABAVNA_JED_BEZ_RABATA"].Value) - Convert.ToDouble(red.Cells["NABAVNA_JED_BEZ_RABATA"].Value) * Convert.ToDouble(red.Cells["RABAT"].Value) / 100;
                                    red.Cells["NABAVNA_UK_PORABAT"].Value = Convert.ToDouble(red.Cells["KOLICINA"].Value) * Convert.ToDouble(red.Cells["NABAVNA_JED_PORABAT"].Value);
                                    red.Cells["NABAVNA_JEDINICNO_BEZ_ZAVISNIH"].Value = Convert.ToDouble(red.Cells["NABAVNA_JED_PORABAT"].Value) - Convert.ToDouble(red.Cells["NABAVNA_JED_PORABAT"].Value) * Convert.ToDouble(red.Cells["PORABAT"].Value) / 100;

                                    red.Cells["NABAVNA_UKUPNO_BEZ_ZAVISNIH"].Value = Convert.ToDouble(red.Cells["KOLICINA"].Value) * Convert.ToDouble(red.Cells["NABAVNA_JEDINICNO_BEZ_ZAVISNIH"].Value);
                                    red.Cells["NABAVNA_UKUPNO"].Value = Convert.ToDouble(red.Cells["ZAVISNI_TROSKOVI"].Value) + Convert.ToDouble(red.Cells["NABAVNA_UKUPNO_BEZ_ZAVISNIH"].Value);

                                    double nabavnaJedan = (Convert.ToDouble(red.Cells["NABAVNA_UKUPNO"].Value) / Convert.ToDouble(red.Cells["KOLICINA"].Value));

                                    if (double.IsInfinity(nabavnaJedan))
                                    {
                                        if (double.IsPositiveInfinity(nabavnaJedan))
                                            nabavnaJedan = double.MaxValue;
                                        else
                                            nabavnaJedan = double.MinValue;
                                    }
                                    else if (double.IsNaN(nabavnaJedan))
                                    {
                                        nabavnaJedan = 0;
                                    }
                                    red.Cells["NABAVNA_JEDINICNO"].Value = nabavnaJedan;
                                }

                            izracunajMarzu(red);
                            try
                            {
                                izracunajPDVProdajnuISveukupno(red);
                            }
                            catch (Exception ex) { }

                            this.Cursor = Cursors.Default;
                            izmjenaPodatakaDetalji = false;
                        }

                        // Editing the price after RABAT starts the chain one step later.
                        // NABAVNA_JED_BEZ_RABATA, NABAVNA_UK_BEZ_RABATA and RABAT keep the values
                        // they had.
                        if (pRIMKA_KALKULACIJE_DETALJIDataGridView.Columns[e.ColumnIndex].Name == "NABAVNA_JED_PORABAT")
                        {
                            if (izmjenaPodatakaDetalji) return;
                            izmjenaPodatakaDetalji = true;
                            this.Cursor = Cursors.WaitCursor;
                            if (red.Cells["KOLICINA"] != null && red.Cells["NABAVNA_JEDINICNO_BEZ_ZAVISNIH"] != null && red.Cells["RABAT"] != null && red.Cells["NABAVNA_JED_PORABAT"] != null)
                                if (red.Cells["NABAVNA_JED_PORABAT"].Value != null && red.Cells["KOLICINA"].Value != null && red.Cells["NABAVNA_JEDINICNO_BEZ_ZAVISNIH"].Value != null && red.Cells["RABAT"].Value != null)
                                {
                                    if (!toolStripButtonUpisivanjeCijenaBezPovratneNaknade.Checked && m.NaknadaZaAmbalazu)
                                    {
                                        red.Cells["NABAVNA_JED_PORABAT"].Value = Convert.ToDouble(red.Cells["NABAVNA_JED_PORABAT"].Value) - Konstante.povratnaNaknadaPojedinacno(dATUM_PRIJEMADateTimePicker.Value);
                                    }

                                    // This is the same quantity and price conversion as in the
                                    // NABAVNA_JED_BEZ_RABATA branch, applied to
                                    // NABAVNA_JED_PORABAT instead.
                                    if (checkBoxPreracunavajIzTegliU_KG.Checked)
                                    {
                                        FormUnosPodatka f = new FormUnosPodatka($"{Konstante.GetTranslation("EnterTheActualAmountIn")} {m.JedinicaMjere}", false);
                                        if (f.ShowDialog() == DialogResult.OK)
                                        {
                                            double tmp = Convert.ToDouble(f.podatak);
                                            red.Cells["KOLICINA"].Value = Convert.ToDouble(red.Cells["KOLICINA"].Value) * tmp;
                                            red.Cells["NABAVNA_JED_PORABAT"].Value = Convert.ToDouble(red.Cells["NABAVNA_JED_PORABAT"].Value) / Convert.ToDouble(f.podatak);
                                        }
                                    }

                                    // Only PORABAT is applied from here: 8 with PORABAT 5 gives
                                    // 7.6 per unit, and quantity 3 gives 22.8.
                                    red.Cells["NABAVNA_UK_PORABAT"].Value = Convert.ToDouble(red.Cells["KOLICINA"].Value) * Convert.ToDouble(red.Cells["NABAVNA_JED_PORABAT"].Value);
                                    red.Cells["NABAVNA_JEDINICNO_BEZ_ZAVISNIH"].Value = Convert.ToDouble(red.Cells["NABAVNA_JED_PORABAT"].Value) - Convert.ToDouble(red.Cells["NABAVNA_JED_PORABAT"].Value) * Convert.ToDouble(red.Cells["PORABAT"].Value) / 100;

                                    red.Cells["NABAVNA_UKUPNO_BEZ_ZAVISNIH"].Value = Convert.ToDouble(red.Cells["KOLICINA"].Value) * Convert.ToDouble(red.Cells["NABAVNA_JEDINICNO_BEZ_ZAVISNIH"].Value);
                                    red.Cells["NABAVNA_UKUPNO"].Value = Convert.ToDouble(red.Cells["ZAVISNI_TROSKOVI"].Value) + Convert.ToDouble(red.Cells["NABAVNA_UKUPNO_BEZ_ZAVISNIH"].Value);

                                    double nabavnaJedan = (Convert.ToDouble(red.Cells["NABAVNA_UKUPNO"].Value) / Convert.ToDouble(red.Cells["KOLICINA"].Value));

                                    if (double.IsInfinity(nabavnaJedan))
                                    {
                                        if (double.IsPositiveInfinity(nabavnaJedan))
                                            nabavnaJedan = double.MaxValue;
                                        else
                                            nabavnaJedan = double.MinValue;
                                    }
                                    else if (double.IsNaN(nabavnaJedan))
                                    {
                                        nabavnaJedan = 0;
                                    }
                                    red.Cells["NABAVNA_JEDINICNO"].Value = nabavnaJedan;
                                }

                            izracunajMarzu(red);
                            try
                            {
                                izracunajPDVProdajnuISveukupno(red);
                            }
                            catch (Exception ex) { }

                            this.Cursor = Cursors.Default;
                            izmjenaPodatakaDetalji = false;
                        }

                        // A line total after RABAT is divided back by the quantity into
                        // NABAVNA_JED_PORABAT, for example 24 / 3 = 8, and then PORABAT and the
                        // totals follow. NABAVNA_JED_BEZ_RABATA and RABAT keep their values.
                        if (pRIMKA_KALKULACIJE_DETALJIDataGridView.Columns[e.ColumnIndex].Name == "NABAVNA_UK_PORABAT")
                        {
                            if (izmjenaPodatakaDetalji) return;
                            izmjenaPodatakaDetalji = true;
                            this.Cursor = Cursors.WaitCursor;
                            if (red.Cells["KOLICINA"] != null && red.Cells["NABAVNA_JEDINICNO_BEZ_ZAVISNIH"] != null && red.Cells["RABAT"] != null && red.Cells["NABAVNA_JED_PORABAT"] != null)
                                if (red.Cells["NABAVNA_JED_PORABAT"].Value != null && red.Cells["KOLICINA"].Value != null && red.Cells["NABAVNA_JEDINICNO_BEZ_ZAVISNIH"].Value != null && red.Cells["RABAT"].Value != null)
                                {
                                    if (!toolStripButtonUpisivanjeCijenaBezPovratneNaknade.Checked && m.NaknadaZaAmbalazu)
                                    {
                                        // As with the other total columns, the deduction is
                                        // multiplied by the quantity before the division below.
                                        red.Cells["NABAVNA_UK_PORABAT"].Value = Convert.ToDouble(red.Cells["NABAVNA_UK_PORABAT"].Value) - Konstante.povratnaNaknadaPojedinacno(dATUM_PRIJEMADateTimePicker.Value) * Convert.ToDouble(red.Cells["KOLICINA"].Value);
                                    }

                                    red.Cells["NABAVNA_JED_PORABAT"].Value = Convert.ToDouble(red.Cells["NABAVNA_UK_PORABAT"].Value) / Convert.ToDouble(red.Cells["KOLICINA"].Value);
                                    red.Cells["NABAVNA_JEDINICNO_BEZ_ZAVISNIH"].Value = Convert.ToDouble(red.Cells["NABAVNA_JED_PORABAT"].Value) - Convert.ToDouble(red.Cells["NABAVNA_JED_PORABAT"].Value) * Convert.ToDouble(red.Cells["PORABAT"].Value) / 100;

                                    red.Cells["NABAVNA_UKUPNO_BEZ_ZAVISNIH"].Value = Convert.ToDouble(red.Cells["KOLICINA"].Value) * Convert.ToDouble(red.Cells["NABAVNA_JEDINICNO_BEZ_ZAVISNIH"].Value);
                                    red.Cells["NABAVNA_UKUPNO"].Value = Convert.ToDouble(red.Cells["ZAVISNI_TROSKOVI"].Value) + Convert.ToDouble(red.Cells["NABAVNA_UKUPNO_BEZ_ZAVISNIH"].Value);

                                    double nabavnaJedan = (Convert.ToDouble(red.Cells["NABAVNA_UKUPNO"].Value) / Convert.ToDouble(red.Cells["KOLICINA"].Value));

                                    if (double.IsInfinity(nabavnaJedan))
                                    {
                                        if (double.IsPositiveInfinity(nabavnaJedan))
                                            nabavnaJedan = double.MaxValue;
                                        else
                                            nabavnaJedan = double.MinValue;
                                    }
                                    else if (double.IsNaN(nabavnaJedan))
                                    {
                                        nabavnaJedan = 0;
                                    }
                                    red.Cells["NABAVNA_JEDINICNO"].Value = nabavnaJedan;
                                }

                            izracunajMarzu(red);
                            try
                            {
                                izracunajPDVProdajnuISveukupno(red);
                            }
                            catch (Exception ex) { }

                            this.Cursor = Cursors.Default;
                            izmjenaPodatakaDetalji = false;
                        }

                        // A new RABAT is applied to the stored NABAVNA_JED_BEZ_RABATA, for example
                        // 25 on 10 gives 7.5. No fee deduction or unit conversion runs in this
                        // branch.
                        if (pRIMKA_KALKULACIJE_DETALJIDataGridView.Columns[e.ColumnIndex].Name == "RABAT")
                        {
                            if (izmjenaPodatakaDetalji) return;
                            izmjenaPodatakaDetalji = true;
                            this.Cursor = Cursors.WaitCursor;
                            if (red.Cells["KOLICINA"] != null && red.Cells["NABAVNA_JED_PORABAT"] != null && red.Cells["RABAT"] != null && red.Cells["NABAVNA_JED_BEZ_RABATA"] != null)
                                if (red.Cells["NABAVNA_JED_BEZ_RABATA"].Value != null && red.Cells["KOLICINA"].Value != null && red.Cells["NABAVNA_JED_PORABAT"].Value != null && red.Cells["RABAT"].Value != null)
                                {
                                    red.Cells["NABAVNA_JED_PORABAT"].Value = Convert.ToDouble(red.Cells["NABAVNA_JED_BEZ_RABATA"].Value) - Convert.ToDouble(red.Cells["NABAVNA_JED_BEZ_RABATA"].Value) * Convert.ToDouble(red.Cells["RABAT"].Value) / 100;
                                    red.Cells["NABAVNA_UK_PORABAT"].Value = Convert.ToDouble(red.Cells["KOLICINA"].Value) * Convert.ToDouble(red.Cells["NABAVNA_JED_PORABAT"].Value);
                                    red.Cells["NABAVNA_JEDINICNO_BEZ_ZAVISNIH"].Value = Convert.ToDouble(red.Cells["NABAVNA_JED_PORABAT"].Value) - Convert.ToDouble(red.Cells["NABAVNA_JED_PORABAT"].Value) * Convert.ToDouble(red.Cells["PORABAT"].Value) / 100;

                                    red.Cells["NABAVNA_UKUPNO_BEZ_ZAVISNIH"].Value = Convert.ToDouble(red.Cells["KOLICINA"].Value) * Convert.ToDouble(red.Cells["NABAVNA_JEDINICNO_BEZ_ZAVISNIH"].Value);
                                    red.Cells["NABAVNA_UKUPNO"].Value = Convert.ToDouble(red.Cells["ZAVISNI_TROSKOVI"].Value) + Convert.ToDouble(red.Cells["NABAVNA_UKUPNO_BEZ_ZAVISNIH"].Value);

                                    double nabavnaJedan = (Convert.ToDouble(red.Cells["NABAVNA_UKUPNO"].Value) / Convert.ToDouble(red.Cells["KOLICINA"].Value));

                                    if (double.IsInfinity(nabavnaJedan))
                                    {
                                        if (double.IsPositiveInfinity(nabavnaJedan))
                                            nabavnaJedan = double.MaxValue;
                                        else
                                            nabavnaJedan = double.MinValue;
                                    }
                                    else if (double.IsNaN(nabavnaJedan))
                                    {
                                        nabavnaJedan = 0;
                                    }
                                    red.Cells["NABAVNA_JEDINICNO"].Value = nabavnaJedan;
                                }

                            izracunajMarzu(red);
                            try
                            {
                                izracunajPDVProdajnuISveukupno(red);
                            }
                            catch (Exception ex) { }

                            this.Cursor = Cursors.Default;
                            izmjenaPodatakaDetalji = false;
                        }

                        // Only the last discount step and what follows are recomputed.
                        // NABAVNA_JED_PORABAT 8 with PORABAT 10 gives 7.2, and quantity 3 gives a
                        // total of 21.6 before ZAVISNI_TROSKOVI.
                        if (pRIMKA_KALKULACIJE_DETALJIDataGridView.Columns[e.ColumnIndex].Name == "PORABAT")
                        {
                            if (izmjenaPodatakaDetalji) return;
                            izmjenaPodatakaDetalji = true;
                            this.Cursor = Cursors.WaitCursor;
                            if (red.Cells["KOLICINA"] != null && red.Cells["NABAVNA_JEDINICNO_BEZ_ZAVISNIH"] != null && red.Cells["PORABAT"] != null && red.Cells["NABAVNA_JED_PORABAT"] != null)
                                if (red.Cells["NABAVNA_JED_PORABAT"].Value != null && red.Cells["KOLICINA"].Value != null && red.Cells["NABAVNA_JEDINICNO_BEZ_ZAVISNIH"].Value != null && red.Cells["PORABAT"].Value != null)
                                {
                                    red.Cells["NABAVNA_JEDINICNO_BEZ_ZAVISNIH"].Value = Convert.ToDouble(red.Cells["NABAVNA_JED_PORABAT"].Value) - Convert.ToDouble(red.Cells["NABAVNA_JED_PORABAT"].Value) * Convert.ToDouble(red.Cells["PORABAT"].Value) / 100;
                                    red.Cells["NABAVNA_UKUPNO_BEZ_ZAVISNIH"].Value = Convert.ToDouble(red.Cells["KOLICINA"].Value) * Convert.ToDouble(red.Cells["NABAVNA_JEDINICNO_BEZ_ZAVISNIH"].Value);
                                    red.Cells["NABAVNA_UKUPNO"].Value = Convert.ToDouble(red.Cells["ZAVISNI_TROSKOVI"].Value) + Convert.ToDouble(red.Cells["NABAVNA_UKUPNO_BEZ_ZAVISNIH"].Value);

                                    double nabavnaJedan = (Convert.ToDouble(red.Cells["NABAVNA_UKUPNO"].Value) / Convert.ToDouble(red.Cells["KOLICINA"].Value));

                                    if (double.IsInfinity(nabavnaJedan))
                                    {
                                        if (double.IsPositiveInfinity(nabavnaJedan))
                                            nabavnaJedan = double.MaxValue;
                                        else
                                            nabavnaJedan = double.MinValue;
                                    }
                                    else if (double.IsNaN(nabavnaJedan))
                                    {
                                        nabavnaJedan = 0;
                                    }
                                    red.Cells["NABAVNA_JEDINICNO"].Value = nabavnaJedan;
                                }

                            izracunajMarzu(red);
                            try
                            {
                                izracunajPDVProdajnuISveukupno(red);
                            }
                            catch (Exception ex) { }

                            this.Cursor = Cursors.Default;
                            izmjenaPodatakaDetalji = false;
                        }

                        // Editing this unit cost directly leaves both discount prices and both
                        // percentages as they were. After the optional deduction, only the totals
                        // and NABAVNA_JEDINICNO are rebuilt.
                        if (pRIMKA_KALKULACIJE_DETALJIDataGridView.Columns[e.ColumnIndex].Name == "NABAVNA_JEDINICNO_BEZ_ZAVISNIH")
                        {
                            if (izmjenaPodatakaDetalji) return;
                            izmjenaPodatakaDetalji = true;
                            this.Cursor = Cursors.WaitCursor;
                            if (red.Cells["KOLICINA"] != null && red.Cells["NABAVNA_JEDINICNO_BEZ_ZAVISNIH"] != null)
                                if (red.Cells["KOLICINA"].Value != null && red.Cells["NABAVNA_JEDINICNO_BEZ_ZAVISNIH"].Value != null)
                                {
                                    if (!toolStripButtonUpisivanjeCijenaBezPovratneNaknade.Checked && m.NaknadaZaAmbalazu)
                                    {
                                        red.Cells["NABAVNA_JEDINICNO_BEZ_ZAVISNIH"].Value = Convert.ToDouble(red.Cells["NABAVNA_JEDINICNO_BEZ_ZAVISNIH"].Value) - Konstante.povratnaNaknadaPojedinacno(dATUM_PRIJEMADateTimePicker.Value);
                                    }


                                    red.Cells["NABAVNA_UKUPNO_BEZ_ZAVISNIH"].Value = Convert.ToDouble(red.Cells["KOLICINA"].Value) * Convert.ToDouble(red.Cells["NABAVNA_JEDINICNO_BEZ_ZAVISNIH"].Value);
                                }
                            red.Cells["NABAVNA_UKUPNO"].Value = Convert.ToDouble(red.Cells["ZAVISNI_TROSKOVI"].Value) + Convert.ToDouble(red.Cells["NABAVNA_UKUPNO_BEZ_ZAVISNIH"].Value);

                            double nabavnaJednoNJezinase = (Convert.ToDouble(red.Cells["NABAVNA_UKUPNO"].Value) / Convert.ToDouble(red.Cells["KOLICINA"].Value));

                            if (double.IsInfinity(nabavnaJednoNJezinase))
                            {
                                if (double.IsPositiveInfinity(nabavnaJednoNJezinase))
                                    nabavnaJednoNJezinase = double.MaxValue;
                                else
                                    nabavnaJednoNJezinase = double.MinValue;
                            }
                            else if (double.IsNaN(nabavnaJednoNJezinase))
                            {
                                nabavnaJednoNJezinase = 0;
                            }
                            red.Cells["NABAVNA_JEDINICNO"].Value = nabavnaJednoNJezinase;

                            izracunajMarzu(red);
                            try
                            {
                                izracunajPDVProdajnuISveukupno(red);
                            }
                            catch (Exception ex) { }

                            this.Cursor = Cursors.Default;
                            izmjenaPodatakaDetalji = false;

                        }

                        // Here the flag and cursor are set only after the cell checks pass. When
                        // NABAVNA_UKUPNO_BEZ_ZAVISNIH is null, nothing changes and neither the
                        // flag nor the cursor is touched.
                        if (pRIMKA_KALKULACIJE_DETALJIDataGridView.Columns[e.ColumnIndex].Name == "ZAVISNI_TROSKOVI")
                        {
                            if (izmjenaPodatakaDetalji) return;
                            if (red.Cells["ZAVISNI_TROSKOVI"] != null && red.Cells["ZAVISNI_TROSKOVI"] != null)
                                if (red.Cells["NABAVNA_UKUPNO_BEZ_ZAVISNIH"].Value != null && red.Cells["NABAVNA_UKUPNO_BEZ_ZAVISNIH"].Value != null)
                                {
                                    izmjenaPodatakaDetalji = true;
                                    this.Cursor = Cursors.WaitCursor;
                                    // The typed amount is added to the row total: 22.8 + 1.2 = 24,
                                    // and the unit cost becomes 24 / 3 = 8. KOLICINA is not
                                    // checked here, so a null quantity counts as 0 and the clamp
                                    // applies.
                                    red.Cells["NABAVNA_UKUPNO"].Value = Convert.ToDouble(red.Cells["ZAVISNI_TROSKOVI"].Value) + Convert.ToDouble(red.Cells["NABAVNA_UKUPNO_BEZ_ZAVISNIH"].Value);

                                    double nabavnaJednoNJezinase = (Convert.ToDouble(red.Cells["NABAVNA_UKUPNO"].Value) / Convert.ToDouble(red.Cells["KOLICINA"].Value));

                                    if (double.IsInfinity(nabavnaJednoNJezinase))
                                    {
                                        if (double.IsPositiveInfinity(nabavnaJednoNJezinase))
                                            nabavnaJednoNJezinase = double.MaxValue;
                                        else
                                            nabavnaJednoNJezinase = double.MinValue;
                                    }
                                    else if (double.IsNaN(nabavnaJednoNJezinase))
                                    {
                                        nabavnaJednoNJezinase = 0;
                                    }
                                    red.Cells["NABAVNA_JEDINICNO"].Value = nabavnaJednoNJezinase;

                                    izracunajMarzu(red);
                                    try
                                    {
                                        izracunajPDVProdajnuISveukupno(red);
                                    }
                                    catch (Exception ex) { }

                                    this.Cursor = Cursors.Default;
                                    izmjenaPodatakaDetalji = false;
                                }
                        }

                        // The final unit cost can be typed directly. After the optional deduction,
                        // only NABAVNA_UKUPNO is set to quantity times it, for example 3 * 8 = 24.
                        // ZAVISNI_TROSKOVI and every column before it keep their values.
                        if (pRIMKA_KALKULACIJE_DETALJIDataGridView.Columns[e.ColumnIndex].Name == "NABAVNA_JEDINICNO")
                        {
                            if (izmjenaPodatakaDetalji) return;
                            izmjenaPodatakaDetalji = true;
                            this.Cursor = Cursors.WaitCursor;
                            if (red.Cells["KOLICINA"] != null && red.Cells["NABAVNA_JEDINICNO"] != null)
                                if (red.Cells["KOLICINA"].Value != null && red.Cells["NABAVNA_JEDINICNO"].Value != null)
                                {
                                    if (!toolStripButtonUpisivanjeCijenaBezPovratneNaknade.Checked && m.NaknadaZaAmbalazu)
                                    {
                                        red.Cells["NABAVNA_JEDINICNO"].Value = Convert.ToDouble(red.Cells["NABAVNA_JEDINICNO"].Value) - Konstante.povratnaNaknadaPojedinacno(dATUM_PRIJEMADateTimePicker.Value);
                                    }

                                    red.Cells["NABAVNA_UKUPNO"].Value = Convert.ToDouble(red.Cells["KOLICINA"].Value) * Convert.ToDouble(red.Cells["NABAVNA_JEDINICNO"].Value);
                                }

                            izracunajMarzu(red);
                            try
                            {
                                izracunajPDVProdajnuISveukupno(red);
                            }
                            catch (Exception ex) { }

                            this.Cursor = Cursors.Default;
                            izmjenaPodatakaDetalji = false;
                        }

                        // A typed total without dependent costs gets the fee deduction scaled by
                        // quantity. NABAVNA_UKUPNO and NABAVNA_JEDINICNO are rebuilt from it, and
                        // the unit and discount columns before it are left as they were.
                        if (pRIMKA_KALKULACIJE_DETALJIDataGridView.Columns[e.ColumnIndex].Name == "NABAVNA_UKUPNO_BEZ_ZAVISNIH")
                        {
                            if (izmjenaPodatakaDetalji) return;
                            izmjenaPodatakaDetalji = true;
                            this.Cursor = Cursors.WaitCursor;
                            if (red.Cells["KOLICINA"] != null && red.Cells["KOLICINA"] != null)
                                if (red.Cells["KOLICINA"].Value != null && red.Cells["KOLICINA"].Value != null)
                                {
                                    if (!toolStripButtonUpisivanjeCijenaBezPovratneNaknade.Checked && m.NaknadaZaAmbalazu)
                                    {
                                        red.Cells["NABAVNA_UKUPNO_BEZ_ZAVISNIH"].Value = Convert.ToDouble(red.Cells["NABAVNA_UKUPNO_BEZ_ZAVISNIH"].Value) - Konstante.povratnaNaknadaPojedinacno(dATUM_PRIJEMADateTimePicker.Value) * Convert.ToDouble(red.Cells["KOLICINA"].Value);
                                    }

                                    red.Cells["NABAVNA_UKUPNO"].Value = Convert.ToDouble(red.Cells["ZAVISNI_TROSKOVI"].Value) + Convert.ToDouble(red.Cells["NABAVNA_UKUPNO_BEZ_ZAVISNIH"].Value);

                                    double nabavnaJednoNJezinase = (Convert.ToDouble(red.Cells["NABAVNA_UKUPNO"].Value) / Convert.ToDouble(red.Cells["KOLICINA"].Value));

                                    if (double.IsInfinity(nabavnaJednoNJezinase))
                                    {
                                        if (double.IsPositiveInfinity(nabavnaJednoNJezinase))
                                            nabavnaJednoNJezinase = double.MaxValue;
                                        else
                                            nabavnaJednoNJezinase = double.MinValue;
                                    }
                                    else if (double.IsNaN(nabavnaJednoNJezinase))
                                    {
                                        nabavnaJednoNJezinase = 0;
                                    }
                                    red.Cells["NABAVNA_JEDINICNO"].Value = nabavnaJednoNJezinase;

                                    // izracunajNabavnuUkupno is called after NABAVNA_JEDINICNO has
                                    // been written and while the flag is still up. Any cells it
                                    // assigns therefore start no nested recalculation.
                                    izracunajNabavnuUkupno(red);
                                }

                            izracunajMarzu(red);
                            try
                            {
                                izracunajPDVProdajnuISveukupno(red);
                            }
                            catch (Exception ex) { }

                            this.Cursor = Cursors.Default;
                            izmjenaPodatakaDetalji = false;
                        }

                        // This branch itself only makes the fee deduction. Any further derivation
                        // from the typed total is left to izracunajNabavnuUkupno, which is called
                        // before izracunajMarzu.
                        if (pRIMKA_KALKULACIJE_DETALJIDataGridView.Columns[e.ColumnIndex].Name == "NABAVNA_UKUPNO")
                        {
                            if (izmjenaPodatakaDetalji) return;
                            izmjenaPodatakaDetalji = true;
                            this.Cursor = Cursors.WaitCursor;
                            if (red.Cells["KOLICINA"] != null && red.Cells["KOLICINA"] != null)
                                if (red.Cells["KOLICINA"].Value != null && red.Cells["KOLICINA"].Value != null)
                                {
                                    if (!toolStripButtonUpisivanjeCijenaBezPovratneNaknade.Checked && m.NaknadaZaAmbalazu)
                                    {
                                        red.Cells["NABAVNA_UKUPNO"].Value = Convert.ToDouble(red.Cells["NABAVNA_UKUPNO"].Value) - Konstante.povratnaNaknadaPojedinacno(dATUM_PRIJEMADateTimePicker.Value) * Convert.ToDouble(red.Cells["KOLICINA"].Value);
                                    }

                                    izracunajNabavnuUkupno(red);
                                }

                            izracunajMarzu(red);
                            try
                            {
                                izracunajPDVProdajnuISveukupno(red);
                            }
                            catch (Exception ex) { }

                            this.Cursor = Cursors.Default;
                            izmjenaPodatakaDetalji = false;
                        }

                        // A typed margin drives only the sales side, and no purchase column is
                        // touched. The brutto unit price, the sales total and VAT are called in
                        // that order.
                        if (pRIMKA_KALKULACIJE_DETALJIDataGridView.Columns[e.ColumnIndex].Name == "MARZA")
                        {
                            if (izmjenaPodatakaDetalji) return;
                            izmjenaPodatakaDetalji = true;
                            this.Cursor = Cursors.WaitCursor;

                            izracunajBruttoProdajnuPojedinacno(red);

                            izracunajBruttoProdajnuUkupno(red);
                            try
                            {
                                izracunajPDVProdajnuISveukupno(red);
                            }
                            catch (Exception ex) { }

                            this.Cursor = Cursors.Default;
                            izmjenaPodatakaDetalji = false;
                        }

                        // A typed brutto unit price is kept as entered. The sales total and then
                        // the margin are derived from it, but only when KOLICINA holds a value.
                        if (pRIMKA_KALKULACIJE_DETALJIDataGridView.Columns[e.ColumnIndex].Name == "BP_JEDINICNO")
                        {
                            if (izmjenaPodatakaDetalji) return;
                            izmjenaPodatakaDetalji = true;
                            this.Cursor = Cursors.WaitCursor;
                            if (red.Cells["KOLICINA"] != null && red.Cells["KOLICINA"] != null)
                                if (red.Cells["KOLICINA"].Value != null && red.Cells["KOLICINA"].Value != null)
                                {
                                    izracunajBruttoProdajnuUkupno(red);
                                    izracunajMarzu(red);
                                }

                            try
                            {
                                izracunajPDVProdajnuISveukupno(red);
                            }
                            catch (Exception ex) { }

                            this.Cursor = Cursors.Default;
                            izmjenaPodatakaDetalji = false;
                        }

                        // A typed price including VAT is first passed to
                        // izracunajBruttoProdajnuPojedinacnoIzProdajnePojedinacneSPdvom, then the
                        // sales total and margin follow, and VAT comes last. This branch also
                        // handles the event the ID_MATERIJALA branch can raise when it fills
                        // PRODAJNA_JEDINICNO.
                        if (pRIMKA_KALKULACIJE_DETALJIDataGridView.Columns[e.ColumnIndex].Name == "PRODAJNA_JEDINICNO")
                        {
                            if (izmjenaPodatakaDetalji) return;
                            izmjenaPodatakaDetalji = true;
                            this.Cursor = Cursors.WaitCursor;
                            if (red.Cells["KOLICINA"] != null && red.Cells["KOLICINA"] != null)
                                if (red.Cells["KOLICINA"].Value != null && red.Cells["KOLICINA"].Value != null)
                                {
                                    izracunajBruttoProdajnuPojedinacnoIzProdajnePojedinacneSPdvom(red);
                                    izracunajBruttoProdajnuUkupno(red);
                                    izracunajMarzu(red);
                                }

                            try
                            {
                                izracunajPDVProdajnuISveukupno(red);
                            }
                            catch (Exception ex) { }

                            this.Cursor = Cursors.Default;
                            izmjenaPodatakaDetalji = false;
                        }
                    }
                }
            }
        }
    }
}
