/*
 * Recalculates one line of a purchase-and-sale calculation grid when any of its cells changes, and
 * sums grid columns into the form's total boxes. CellValueChanged first handles the combo-box code
 * swap, converts foreign-currency amounts, and loads the row's material into the field m. Then the
 * block for the edited column treats that cell as input and rewrites the cells derived from it.
 * The purchase chain is: list price less discount gives the net unit price, times quantity the net
 * total, plus dependent costs the purchase total, divided by quantity the unit purchase price. The
 * field izmjenaPodatakaDetalji is set while a block writes cells, so the events those writes raise
 * return early; upisivanjeNovih does the same for DefaultValuesNeeded.
 */
using Common;

using System;
using System.Linq;
using System.Windows.Forms;


namespace AlmeNix
{
    public partial class FormKalkulacije : FormParent
    {

        /// <summary>
        /// Only one of the column blocks below can match a given column name, but the exchange-rate
        /// conversion and the material load run before it on every pass that gets that far.
        /// </summary>
        private void pRIMKA_KALKULACIJE_DETALJIDataGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Without this check, the default values written for a new row would count as user
            // edits and start recalculations on a half-filled row.
            if (upisivanjeNovih)
            {
                return;
            }

            // Recalculation reads and writes the grid's current row, fetched once here, while the
            // changed cell itself is addressed through e.ColumnIndex and e.RowIndex.
            DataGridViewRow row = pRIMKA_KALKULACIJE_DETALJIDataGridView.CurrentRow;

            if (row == null)
            {
                return;
            }

            // Mono's grid commits the drop-down's text, the item's name, as the item cell's value; the chosen
            // entry's code is stored in its place, and that change raises this event again.
            object vrijednost = pRIMKA_KALKULACIJE_DETALJIDataGridView[e.ColumnIndex, e.RowIndex].Value;
            if (pRIMKA_KALKULACIJE_DETALJIDataGridView.Columns[e.ColumnIndex].Name == "ID_MATERIJALA" && pRIMKA_KALKULACIJE_DETALJIDataGridView.EditingControl is ComboBox izbor
                && izbor.SelectedValue != null && izbor.Text.Equals(vrijednost) && !izbor.SelectedValue.Equals(vrijednost))
            {
                pRIMKA_KALKULACIJE_DETALJIDataGridView[e.ColumnIndex, e.RowIndex].Value = izbor.SelectedValue;
                // On the re-raised event the cell already holds the code, which equals
                // SelectedValue, so that pass skips this branch and goes on to the material lookup
                // and the ID_MATERIJALA block; this pass needs to do nothing more.
                return;
            }

            // Columns listed in zaObracunTecaja are converted in place with the rate typed in
            // tECAJTextBox: a value of 10 with a rate of 7.5 becomes 75.
            if (zaObracunTecaja.Contains(pRIMKA_KALKULACIJE_DETALJIDataGridView.Columns[e.ColumnIndex].Name))
            {
                // This return leaves the whole handler, both for the event raised by the
                // conversion write and for writes the column blocks make under the flag, so an
                // amount is multiplied by the rate only once.
                if (izmjenaPodatakaDetalji) return;
                double tecaj = 0;
                // An empty or unparsable rate leaves tecaj at 0, and the cell keeps the amount as
                // typed.
                double.TryParse(tECAJTextBox.Text, out tecaj);

                if (tecaj!=0)
                {
                // After the conversion this pass continues, so the column block further down
                // recalculates from the converted value.
                izmjenaPodatakaDetalji = true;
                    pRIMKA_KALKULACIJE_DETALJIDataGridView[e.ColumnIndex, e.RowIndex].Value = Convert.ToDouble(pRIMKA_KALKULACIJE_DETALJIDataGridView[e.ColumnIndex, e.RowIndex].Value) * tecaj;
                izmjenaPodatakaDetalji = false;
                }
            }

            // m is a form field that the blocks below read for the packaging-fee flag and the unit
            // of measure; it is reloaded whenever the row has an item code and otherwise keeps the
            // material from an earlier event.
            if (row.Cells["ID_MATERIJALA"].Value != null)
            {
                m = materijaliManager.vratiMaterijalKaoObjekt(row.Cells["ID_MATERIJALA"].Value.ToString(), false);
            }

            // Choosing an item marks the calculation as changed and seeds the row's sale and
            // purchase prices from the material.
            if (pRIMKA_KALKULACIJE_DETALJIDataGridView.Columns[e.ColumnIndex].Name == "ID_MATERIJALA")
            {               
                this.Cursor = Cursors.WaitCursor;
                dodaneIliIzmjenjeneNekeStavke = true;

                if (PodaciOTvrtci.ugostiteljstvo)
                {
                    // In hospitality mode the sale price comes from normativiManager for the item
                    // instead of from the material's own price.
                    row.Cells["PRODAJNA_JEDINICNO"].Value = normativiManager.vratiCijenuNormativaPoPretrazivanjuPoArtikluAkoJeTrgovackiNormativ(m.MaterijalID);
                }
                else
                {
                    // A Cijena of -1 leaves the sale price cell as it was. The write below happens
                    // with the flag clear, so the PRODAJNA_JEDINICNO block runs for this row on
                    // the event it raises.
                    if (m.Cijena != -1)
                    {
                        row.Cells["PRODAJNA_JEDINICNO"].Value = m.CijenaSPDV;
                    }
                }
                // The three purchase price cells are written under the flag so their own blocks
                // stay idle; their totals are recalculated only when quantity or a price is edited
                // next.
                izmjenaPodatakaDetalji = true;
                row.Cells["NABAVNA_JEDINICNO"].Value = m.NabavnaCijena;
                row.Cells["NABAVNA_JED_BEZ_RABATA"].Value = m.NabavnaCijena;
                row.Cells["NABAVNA_JEDINICNO_BEZ_ZAVISNIH"].Value = m.NabavnaCijena;
                izmjenaPodatakaDetalji = false;

                this.Cursor = Cursors.Default;
            }

            // Worked example: KOL 10, NABAVNA_JED_BEZ_RABATA 5, RABAT 20 and ZAVISNI_TROSKOVI 8
            // give a list total of 50, a net unit price of 4, a net total of 40, a purchase total
            // of 48 and a unit purchase price of 4.8.
            if (pRIMKA_KALKULACIJE_DETALJIDataGridView.Columns[e.ColumnIndex].Name == "KOL")
            {
                if (izmjenaPodatakaDetalji) return;
                izmjenaPodatakaDetalji = true;
                this.Cursor = Cursors.WaitCursor;
                // This first pass uses the stored net unit price and sets one label per unit of
                // quantity; the block after it recomputes the net unit price from list price and
                // discount and overwrites the same totals.
                if (row.Cells["KOL"] != null && row.Cells["NABAVNA_JEDINICNO_BEZ_ZAVISNIH"] != null && row.Cells["KOL"].Value != null && row.Cells["NABAVNA_JEDINICNO_BEZ_ZAVISNIH"].Value != null)
                {
                    row.Cells["NABAVNA_UK_BEZ_RABATA"].Value = Convert.ToDouble(row.Cells["KOL"].Value) * Convert.ToDouble(row.Cells["NABAVNA_JED_BEZ_RABATA"].Value);
                    row.Cells["NABAVNA_UKUPNO_BEZ_ZAVISNIH"].Value = Convert.ToDouble(row.Cells["KOL"].Value) * Convert.ToDouble(row.Cells["NABAVNA_JEDINICNO_BEZ_ZAVISNIH"].Value);
                    row.Cells["NABAVNA_UKUPNO"].Value = Convert.ToDouble(row.Cells["ZAVISNI_TROSKOVI"].Value) + Convert.ToDouble(row.Cells["NABAVNA_UKUPNO_BEZ_ZAVISNIH"].Value);
                    // Division is done in double, so a quantity of 0 gives Infinity or NaN here
                    // rather than an exception.
                    row.Cells["NABAVNA_JEDINICNO"].Value = Convert.ToDouble(row.Cells["NABAVNA_UKUPNO"].Value) / Convert.ToDouble(row.Cells["KOL"].Value);
                    row.Cells["BROJ_ETIKETA_ZA_ISPISATI"].Value = row.Cells["KOL"].Value;
                }

                if (row.Cells["KOL"] != null && row.Cells["NABAVNA_JEDINICNO_BEZ_ZAVISNIH"] != null && row.Cells["RABAT"] != null && row.Cells["NABAVNA_JED_BEZ_RABATA"] != null 
                    && row.Cells["NABAVNA_JED_BEZ_RABATA"].Value != null && row.Cells["KOL"].Value != null && row.Cells["NABAVNA_JEDINICNO_BEZ_ZAVISNIH"].Value != null && row.Cells["RABAT"].Value != null)
                {
                    // RABAT is a percentage: the net unit price is the list unit price times (1 −
                    // RABAT/100), e.g. 5 with 20 gives 4.
                    row.Cells["NABAVNA_JEDINICNO_BEZ_ZAVISNIH"].Value = Convert.ToDouble(row.Cells["NABAVNA_JED_BEZ_RABATA"].Value) - Convert.ToDouble(row.Cells["NABAVNA_JED_BEZ_RABATA"].Value) * Convert.ToDouble(row.Cells["RABAT"].Value) / 100;
                    row.Cells["NABAVNA_UKUPNO_BEZ_ZAVISNIH"].Value = Convert.ToDouble(row.Cells["KOL"].Value) * Convert.ToDouble(row.Cells["NABAVNA_JEDINICNO_BEZ_ZAVISNIH"].Value);
                    row.Cells["NABAVNA_UKUPNO"].Value = Convert.ToDouble(row.Cells["ZAVISNI_TROSKOVI"].Value) + Convert.ToDouble(row.Cells["NABAVNA_UKUPNO_BEZ_ZAVISNIH"].Value);
                    row.Cells["NABAVNA_JEDINICNO"].Value = Convert.ToDouble(row.Cells["NABAVNA_UKUPNO"].Value) / Convert.ToDouble(row.Cells["KOL"].Value);
                }
                izracunajMarzu(row);
                izracunajBruttoProdajnuUkupno(row);
                // Any exception from izracunajPDVProdajnuISveukupno is discarded, here and in
                // every block below, so the cursor and the flag are still reset afterwards.
                try
                {
                    izracunajPDVProdajnuISveukupno(row);
                }
                catch (Exception)
                {
                }
                this.Cursor = Cursors.Default;
                izmjenaPodatakaDetalji = false;
            }

            // Editing the list unit price reruns the whole purchase chain from it, then the margin
            // and VAT helpers.
            if (pRIMKA_KALKULACIJE_DETALJIDataGridView.Columns[e.ColumnIndex].Name == "NABAVNA_JED_BEZ_RABATA")
            {
                if (izmjenaPodatakaDetalji) return;
                izmjenaPodatakaDetalji = true;
                this.Cursor = Cursors.WaitCursor;
                {
                    if (row.Cells["KOL"] != null && row.Cells["NABAVNA_JEDINICNO_BEZ_ZAVISNIH"] != null && row.Cells["RABAT"] != null && row.Cells["NABAVNA_JED_BEZ_RABATA"] != null
                        && row.Cells["NABAVNA_JED_BEZ_RABATA"].Value != null && row.Cells["KOL"].Value != null && row.Cells["NABAVNA_JEDINICNO_BEZ_ZAVISNIH"].Value != null && row.Cells["RABAT"].Value != null)
                    {
                        // When the packaging-fee button is unchecked and the material carries a
                        // packaging fee, the per-unit fee for the receipt date is taken out of the
                        // entered price before anything is derived from it.
                        if (!toolStripButtonUpisivanjeCijenaBezPovratneNaknade.Checked && m.NaknadaZaAmbalazu)
                        {
                            row.Cells["NABAVNA_JED_BEZ_RABATA"].Value = Convert.ToDouble(row.Cells["NABAVNA_JED_BEZ_RABATA"].Value) - Konstante.povratnaNaknadaPojedinacno(dATUM_PRIJEMADateTimePicker.Value);
                        }
                        // With this checkbox on, the user types the real amount per unit in the
                        // material's unit of measure; quantity is multiplied and the price divided
                        // by it, so the list total stays the same: 4 units at 10 with an entry of
                        // 0.5 become 2 at 20.
                        if (checkBoxPreracunavajIzTegliU_KG.Checked)
                        {
                            FormUnosPodatka f = new FormUnosPodatka("Upišite stvarni iznos u " + m.JedinicaMjere, false);
                            // Cancelling the dialog leaves both quantity and price as they were.
                            if (f.ShowDialog() == DialogResult.OK)
                            {
                                double kolicina = Convert.ToDouble(f.podatak);
                                row.Cells["KOL"].Value = Convert.ToDouble(row.Cells["KOL"].Value) * kolicina;
                                row.Cells["NABAVNA_JED_BEZ_RABATA"].Value = Convert.ToDouble(row.Cells["NABAVNA_JED_BEZ_RABATA"].Value) / Convert.ToDouble(f.podatak);
                            }
                        }
                        row.Cells["NABAVNA_UK_BEZ_RABATA"].Value = Convert.ToDouble(row.Cells["KOL"].Value) * Convert.ToDouble(row.Cells["NABAVNA_JED_BEZ_RABATA"].Value);
                        row.Cells["NABAVNA_JEDINICNO_BEZ_ZAVISNIH"].Value = Convert.ToDouble(row.Cells["NABAVNA_JED_BEZ_RABATA"].Value) - Convert.ToDouble(row.Cells["NABAVNA_JED_BEZ_RABATA"].Value) * Convert.ToDouble(row.Cells["RABAT"].Value) / 100;
                        row.Cells["NABAVNA_UKUPNO_BEZ_ZAVISNIH"].Value = Convert.ToDouble(row.Cells["KOL"].Value) * Convert.ToDouble(row.Cells["NABAVNA_JEDINICNO_BEZ_ZAVISNIH"].Value);
                        row.Cells["NABAVNA_UKUPNO"].Value = Convert.ToDouble(row.Cells["ZAVISNI_TROSKOVI"].Value) + Convert.ToDouble(row.Cells["NABAVNA_UKUPNO_BEZ_ZAVISNIH"].Value);
                        row.Cells["NABAVNA_JEDINICNO"].Value = Convert.ToDouble(row.Cells["NABAVNA_UKUPNO"].Value) / Convert.ToDouble(row.Cells["KOL"].Value);                        
                    }
                    izracunajMarzu(row);
                    try
                    {
                        izracunajPDVProdajnuISveukupno(row);
                    }
                    catch (Exception)
                    {
                    }
                }
                this.Cursor = Cursors.Default;
                izmjenaPodatakaDetalji = false;
            }

            // Editing the list total derives the list unit price as total divided by KOL and then
            // follows the same chain as a unit price edit.
            if (pRIMKA_KALKULACIJE_DETALJIDataGridView.Columns[e.ColumnIndex].Name == "NABAVNA_UK_BEZ_RABATA")
            {
                if (izmjenaPodatakaDetalji) return;
                izmjenaPodatakaDetalji = true;
                this.Cursor = Cursors.WaitCursor;
                {                    
                    if (row.Cells["KOL"] != null && row.Cells["NABAVNA_JEDINICNO_BEZ_ZAVISNIH"] != null && row.Cells["RABAT"] != null && row.Cells["NABAVNA_JED_BEZ_RABATA"] != null
                        && row.Cells["NABAVNA_JED_BEZ_RABATA"].Value != null && row.Cells["KOL"].Value != null && row.Cells["NABAVNA_JEDINICNO_BEZ_ZAVISNIH"].Value != null && row.Cells["RABAT"].Value != null)
                    {
                        //zanima me kolika je nabavna cijena, a ne cijena+ambalaza

                        if (!toolStripButtonUpisivanjeCijenaBezPovratneNaknade.Checked && m.NaknadaZaAmbalazu)
                        {
                            // Here the fee scales with quantity: with KOL 10 and a fee of 0.10, a
                            // list total of 120 becomes 119 and the list unit price 11.9.
                            row.Cells["NABAVNA_UK_BEZ_RABATA"].Value = Convert.ToDouble(row.Cells["NABAVNA_UK_BEZ_RABATA"].Value) - (Konstante.povratnaNaknadaPojedinacno(dATUM_PRIJEMADateTimePicker.Value) * Convert.ToDouble(row.Cells["KOL"].Value));
                        }
                        row.Cells["NABAVNA_JED_BEZ_RABATA"].Value = Convert.ToDouble(row.Cells["NABAVNA_UK_BEZ_RABATA"].Value) / Convert.ToDouble(row.Cells["KOL"].Value);
                        row.Cells["NABAVNA_JEDINICNO_BEZ_ZAVISNIH"].Value = Convert.ToDouble(row.Cells["NABAVNA_JED_BEZ_RABATA"].Value) - Convert.ToDouble(row.Cells["NABAVNA_JED_BEZ_RABATA"].Value) * Convert.ToDouble(row.Cells["RABAT"].Value) / 100;
                        row.Cells["NABAVNA_UKUPNO_BEZ_ZAVISNIH"].Value = Convert.ToDouble(row.Cells["KOL"].Value) * Convert.ToDouble(row.Cells["NABAVNA_JEDINICNO_BEZ_ZAVISNIH"].Value);
                        row.Cells["NABAVNA_UKUPNO"].Value = Convert.ToDouble(row.Cells["ZAVISNI_TROSKOVI"].Value) + Convert.ToDouble(row.Cells["NABAVNA_UKUPNO_BEZ_ZAVISNIH"].Value);
                        row.Cells["NABAVNA_JEDINICNO"].Value = Convert.ToDouble(row.Cells["NABAVNA_UKUPNO"].Value) / Convert.ToDouble(row.Cells["KOL"].Value);
                    }
                    izracunajMarzu(row);
                    try
                    {
                        izracunajPDVProdajnuISveukupno(row);
                    }
                    catch (Exception)
                    {
                    }
                }
                this.Cursor = Cursors.Default;
                izmjenaPodatakaDetalji = false;
            }

            // A discount change recalculates from the net unit price onward; the list unit and
            // list total prices are left unchanged.
            if (pRIMKA_KALKULACIJE_DETALJIDataGridView.Columns[e.ColumnIndex].Name == "RABAT")
            {
                if (izmjenaPodatakaDetalji) return;
                izmjenaPodatakaDetalji = true;
                this.Cursor = Cursors.WaitCursor;
                {
                    if (row.Cells["KOL"] != null && row.Cells["NABAVNA_JEDINICNO_BEZ_ZAVISNIH"] != null && row.Cells["RABAT"] != null && row.Cells["NABAVNA_JED_BEZ_RABATA"] != null
                        && row.Cells["NABAVNA_JED_BEZ_RABATA"].Value != null && row.Cells["KOL"].Value != null && row.Cells["NABAVNA_JEDINICNO_BEZ_ZAVISNIH"].Value != null && row.Cells["RABAT"].Value != null)
                    {
                        row.Cells["NABAVNA_JEDINICNO_BEZ_ZAVISNIH"].Value = Convert.ToDouble(row.Cells["NABAVNA_JED_BEZ_RABATA"].Value) - Convert.ToDouble(row.Cells["NABAVNA_JED_BEZ_RABATA"].Value) * Convert.ToDouble(row.Cells["RABAT"].Value) / 100;
                        row.Cells["NABAVNA_UKUPNO_BEZ_ZAVISNIH"].Value = Convert.ToDouble(row.Cells["KOL"].Value) * Convert.ToDouble(row.Cells["NABAVNA_JEDINICNO_BEZ_ZAVISNIH"].Value);
                        row.Cells["NABAVNA_UKUPNO"].Value = Convert.ToDouble(row.Cells["ZAVISNI_TROSKOVI"].Value) + Convert.ToDouble(row.Cells["NABAVNA_UKUPNO_BEZ_ZAVISNIH"].Value);
                        row.Cells["NABAVNA_JEDINICNO"].Value = Convert.ToDouble(row.Cells["NABAVNA_UKUPNO"].Value) / Convert.ToDouble(row.Cells["KOL"].Value);
                    }
                    izracunajMarzu(row);
                    try
                    {
                        izracunajPDVProdajnuISveukupno(row);
                    }
                    catch (Exception)
                    {
                    }
                }
                this.Cursor = Cursors.Default;
                izmjenaPodatakaDetalji = false;
            }

            // Editing the net unit price directly leaves list price and discount as they stand, so
            // they may no longer agree with it.
            if (pRIMKA_KALKULACIJE_DETALJIDataGridView.Columns[e.ColumnIndex].Name == "NABAVNA_JEDINICNO_BEZ_ZAVISNIH")
            {
                if (izmjenaPodatakaDetalji) return;
                izmjenaPodatakaDetalji = true;
                this.Cursor = Cursors.WaitCursor;
                if (row.Cells["KOL"] != null && row.Cells["NABAVNA_JEDINICNO_BEZ_ZAVISNIH"] != null && row.Cells["KOL"].Value != null && row.Cells["NABAVNA_JEDINICNO_BEZ_ZAVISNIH"].Value != null)
                {
                    if (!toolStripButtonUpisivanjeCijenaBezPovratneNaknade.Checked && m.NaknadaZaAmbalazu)
                    {
                        row.Cells["NABAVNA_JEDINICNO_BEZ_ZAVISNIH"].Value = Convert.ToDouble(row.Cells["NABAVNA_JEDINICNO_BEZ_ZAVISNIH"].Value) - Konstante.povratnaNaknadaPojedinacno(dATUM_PRIJEMADateTimePicker.Value);
                    }
                    row.Cells["NABAVNA_UKUPNO_BEZ_ZAVISNIH"].Value = Convert.ToDouble(row.Cells["KOL"].Value) * Convert.ToDouble(row.Cells["NABAVNA_JEDINICNO_BEZ_ZAVISNIH"].Value);
                }
                // These two lines run even when the check above fails, using whatever net total
                // and dependent costs the row already holds.
                row.Cells["NABAVNA_UKUPNO"].Value = Convert.ToDouble(row.Cells["ZAVISNI_TROSKOVI"].Value) + Convert.ToDouble(row.Cells["NABAVNA_UKUPNO_BEZ_ZAVISNIH"].Value);
                row.Cells["NABAVNA_JEDINICNO"].Value = Convert.ToDouble(row.Cells["NABAVNA_UKUPNO"].Value) / Convert.ToDouble(row.Cells["KOL"].Value);
                izracunajMarzu(row);
                try
                {
                    izracunajPDVProdajnuISveukupno(row);
                }
                catch (Exception)
                {
                }
                this.Cursor = Cursors.Default;
                izmjenaPodatakaDetalji = false;
            }

            // Dependent costs are a row total spread per unit through KOL: a net total of 40 plus
            // costs of 8 with KOL 10 gives 48 and 4.8.
            if (pRIMKA_KALKULACIJE_DETALJIDataGridView.Columns[e.ColumnIndex].Name == "ZAVISNI_TROSKOVI")
            {
                if (izmjenaPodatakaDetalji) return;
                // When the net total is empty nothing is recalculated, and the flag and cursor are
                // never touched.
                if (row.Cells["ZAVISNI_TROSKOVI"] != null && row.Cells["ZAVISNI_TROSKOVI"] != null && row.Cells["NABAVNA_UKUPNO_BEZ_ZAVISNIH"].Value != null && row.Cells["NABAVNA_UKUPNO_BEZ_ZAVISNIH"].Value != null)
                {
                    izmjenaPodatakaDetalji = true;
                    this.Cursor = Cursors.WaitCursor;
                    row.Cells["NABAVNA_UKUPNO"].Value = Convert.ToDouble(row.Cells["ZAVISNI_TROSKOVI"].Value) + Convert.ToDouble(row.Cells["NABAVNA_UKUPNO_BEZ_ZAVISNIH"].Value);
                    row.Cells["NABAVNA_JEDINICNO"].Value = Convert.ToDouble(row.Cells["NABAVNA_UKUPNO"].Value) / Convert.ToDouble(row.Cells["KOL"].Value);
                    izracunajMarzu(row);
                    try
                    {
                        izracunajPDVProdajnuISveukupno(row);
                    }
                    catch (Exception)
                    {
                    }
                    this.Cursor = Cursors.Default;
                    izmjenaPodatakaDetalji = false;
                }
            }

            // Editing the unit purchase price sets the purchase total to KOL times that price; the
            // net and list columns and dependent costs are not recomputed from it.
            if (pRIMKA_KALKULACIJE_DETALJIDataGridView.Columns[e.ColumnIndex].Name == "NABAVNA_JEDINICNO")
            {
                if (izmjenaPodatakaDetalji) return;
                izmjenaPodatakaDetalji = true;
                this.Cursor = Cursors.WaitCursor;
                if (row.Cells["KOL"] != null && row.Cells["NABAVNA_JEDINICNO"] != null && row.Cells["KOL"].Value != null && row.Cells["NABAVNA_JEDINICNO"].Value != null)
                {
                    if (!toolStripButtonUpisivanjeCijenaBezPovratneNaknade.Checked && m.NaknadaZaAmbalazu)
                    {
                        row.Cells["NABAVNA_JEDINICNO"].Value = Convert.ToDouble(row.Cells["NABAVNA_JEDINICNO"].Value) - Konstante.povratnaNaknadaPojedinacno(dATUM_PRIJEMADateTimePicker.Value);
                    }
                    row.Cells["NABAVNA_UKUPNO"].Value = Convert.ToDouble(row.Cells["KOL"].Value) * Convert.ToDouble(row.Cells["NABAVNA_JEDINICNO"].Value);
                }
                izracunajMarzu(row);
                try
                {
                    izracunajPDVProdajnuISveukupno(row);
                }
                catch (Exception)
                {
                }
                this.Cursor = Cursors.Default;
                izmjenaPodatakaDetalji = false;
            }

            // Editing the net total rebuilds the purchase total and unit purchase price from it
            // and the dependent costs, then hands the row to izracunajNabavnuUkupno.
            if (pRIMKA_KALKULACIJE_DETALJIDataGridView.Columns[e.ColumnIndex].Name == "NABAVNA_UKUPNO_BEZ_ZAVISNIH")
            {
                if (izmjenaPodatakaDetalji) return;
                izmjenaPodatakaDetalji = true;
                this.Cursor = Cursors.WaitCursor;
                {
                    if (row.Cells["KOL"] != null && row.Cells["KOL"] != null && row.Cells["KOL"].Value != null && row.Cells["KOL"].Value != null)
                    {

                        if (!toolStripButtonUpisivanjeCijenaBezPovratneNaknade.Checked && m.NaknadaZaAmbalazu)
                        {
                            row.Cells["NABAVNA_UKUPNO_BEZ_ZAVISNIH"].Value = Convert.ToDouble(row.Cells["NABAVNA_UKUPNO_BEZ_ZAVISNIH"].Value) - Konstante.povratnaNaknadaPojedinacno(dATUM_PRIJEMADateTimePicker.Value) * Convert.ToDouble(row.Cells["KOL"].Value);
                        }
                        row.Cells["NABAVNA_UKUPNO"].Value = Convert.ToDouble(row.Cells["ZAVISNI_TROSKOVI"].Value) + Convert.ToDouble(row.Cells["NABAVNA_UKUPNO_BEZ_ZAVISNIH"].Value);
                        row.Cells["NABAVNA_JEDINICNO"].Value = Convert.ToDouble(row.Cells["NABAVNA_UKUPNO"].Value) / Convert.ToDouble(row.Cells["KOL"].Value);
                        izracunajNabavnuUkupno(row);
                    }
                    izracunajMarzu(row);
                    try
                    {
                        izracunajPDVProdajnuISveukupno(row);
                    }
                    catch (Exception)
                    {
                    }
                }
                this.Cursor = Cursors.Default;
                izmjenaPodatakaDetalji = false;
            }

            // Editing the purchase total leaves everything after the fee subtraction to
            // izracunajNabavnuUkupno, then to the margin and VAT helpers.
            if (pRIMKA_KALKULACIJE_DETALJIDataGridView.Columns[e.ColumnIndex].Name == "NABAVNA_UKUPNO")
            {
                if (izmjenaPodatakaDetalji) return;
                izmjenaPodatakaDetalji = true;
                this.Cursor = Cursors.WaitCursor;
                {
                    if (row.Cells["KOL"] != null && row.Cells["KOL"] != null && row.Cells["KOL"].Value != null && row.Cells["KOL"].Value != null)
                    {
                        if (!toolStripButtonUpisivanjeCijenaBezPovratneNaknade.Checked && m.NaknadaZaAmbalazu)
                        {
                            row.Cells["NABAVNA_UKUPNO"].Value = Convert.ToDouble(row.Cells["NABAVNA_UKUPNO"].Value) - Konstante.povratnaNaknadaPojedinacno(dATUM_PRIJEMADateTimePicker.Value) * Convert.ToDouble(row.Cells["KOL"].Value);
                        }
                        izracunajNabavnuUkupno(row);
                    }
                    izracunajMarzu(row);
                    try
                    {
                        izracunajPDVProdajnuISveukupno(row);
                    }
                    catch (Exception)
                    {
                    }
                }
                this.Cursor = Cursors.Default;
                izmjenaPodatakaDetalji = false;
            }

            // Here the margin drives the sale side: the net sale helpers run from it, whereas the
            // BP_JEDINICNO and PRODAJNA_JEDINICNO blocks finish with izracunajMarzu so the margin
            // follows the prices.
            if (pRIMKA_KALKULACIJE_DETALJIDataGridView.Columns[e.ColumnIndex].Name == "MARZA")
            {
                if (izmjenaPodatakaDetalji) return;
                izmjenaPodatakaDetalji = true;
                this.Cursor = Cursors.WaitCursor;

                izracunajBruttoProdajnuPojedinacno(row);
                izracunajBruttoProdajnuUkupno(row);

                try
                {
                    izracunajPDVProdajnuISveukupno(row);
                }
                catch (Exception)
                {
                }
                this.Cursor = Cursors.Default;
                izmjenaPodatakaDetalji = false;
            }

            // A net unit sale price edit updates the net sale total and then the margin, but only
            // when KOL has a value; the VAT helper runs either way.
            if (pRIMKA_KALKULACIJE_DETALJIDataGridView.Columns[e.ColumnIndex].Name == "BP_JEDINICNO")
            {
                if (izmjenaPodatakaDetalji) return;
                izmjenaPodatakaDetalji = true;
                this.Cursor = Cursors.WaitCursor;
                if (row.Cells["KOL"] != null && row.Cells["KOL"] != null && row.Cells["KOL"].Value != null && row.Cells["KOL"].Value != null)
                {
                    izracunajBruttoProdajnuUkupno(row);
                    izracunajMarzu(row);
                }
                try
                {
                    izracunajPDVProdajnuISveukupno(row);
                }
                catch (Exception)
                {
                }
                this.Cursor = Cursors.Default;
                izmjenaPodatakaDetalji = false;
            }

            // Also reached through the write made when an item is chosen; the net unit sale price
            // is derived from the VAT-inclusive one before the total and the margin.
            if (pRIMKA_KALKULACIJE_DETALJIDataGridView.Columns[e.ColumnIndex].Name == "PRODAJNA_JEDINICNO")
            {
                if (izmjenaPodatakaDetalji) return;
                izmjenaPodatakaDetalji = true;
                this.Cursor = Cursors.WaitCursor;
                if (row.Cells["KOL"] != null && row.Cells["KOL"] != null && row.Cells["KOL"].Value != null && row.Cells["KOL"].Value != null)
                {
                    izracunajBruttoProdajnuPojedinacnoIzProdajnePojedinacneSPdvom(row);
                    izracunajBruttoProdajnuUkupno(row);
                    izracunajMarzu(row);
                }
                try
                {
                    izracunajPDVProdajnuISveukupno(row);
                }
                catch (Exception)
                {
                }
                this.Cursor = Cursors.Default;
                izmjenaPodatakaDetalji = false;
            }
        }

        /// <summary>
        /// Sums PRODAJNA_UKUPNO over every grid row; the unrounded sum is kept in
        /// sveukupnoProdajniSPDV_om while sVEUKUPNOTextBox gets the rounded, two-decimal text.
        /// </summary>
        private void izracunajSveukupno()
        {
            double prodajnaSaPdvomUkupno = 0;
            for (int i = 0; i < pRIMKA_KALKULACIJE_DETALJIDataGridView.Rows.Count; i++)
            {
                DataGridViewRow row = this.pRIMKA_KALKULACIJE_DETALJIDataGridView.Rows[i];
                prodajnaSaPdvomUkupno += Convert.ToDouble(row.Cells["PRODAJNA_UKUPNO"].Value);
            }
            sveukupnoProdajniSPDV_om = prodajnaSaPdvomUkupno;
            sVEUKUPNOTextBox.Text = Konstante.vratiStringSDvijeDecimale(Konstante.zaokruzi(prodajnaSaPdvomUkupno).ToString());
        }

        /// <summary>
        /// Same pattern over BP_UKUPNO; like the other sale sums, this loop includes the grid's
        /// last row, which the purchase sums skip.
        /// </summary>
        private void izracunajUkupnoProdajna()
        {            
            double ukupnoProdajnaBezPdv = 0;
            for (int i = 0; i < pRIMKA_KALKULACIJE_DETALJIDataGridView.Rows.Count; i++)
            {
                DataGridViewRow row = pRIMKA_KALKULACIJE_DETALJIDataGridView.Rows[i];
                ukupnoProdajnaBezPdv += Convert.ToDouble(row.Cells["BP_UKUPNO"].Value);
            }
            uKUPNO_PRODAJNATextBox.Text = Konstante.vratiStringSDvijeDecimale(Konstante.zaokruzi(ukupnoProdajnaBezPdv).ToString());
        }

        /// <summary>
        /// Sums the per-row PDV cells into pDV_PRODAJNATextBox, rounded with zaokruzi before
        /// formatting.
        /// </summary>
        private void izracunajProdajniPdv()
        {
            double prodajniPdv = 0;
            for (int i = 0; i < pRIMKA_KALKULACIJE_DETALJIDataGridView.Rows.Count; i++)
            {
                DataGridViewRow row = pRIMKA_KALKULACIJE_DETALJIDataGridView.Rows[i];
                prodajniPdv += Convert.ToDouble(row.Cells["PDV"].Value);
            }
            pDV_PRODAJNATextBox.Text = Konstante.vratiStringSDvijeDecimale(Konstante.zaokruzi(prodajniPdv).ToString());
        }

        /// <summary>
        /// The box shows the rounded sum, but the caller receives the unrounded one.
        /// </summary>
        private double izracunajUkupnoNabavna()
        {
            double ukupnoNabavna = 0;
            for (int i = 0; i < pRIMKA_KALKULACIJE_DETALJIDataGridView.Rows.Count - 1; i++)//-1 jer nema smisla doticu se zadnjeg reda koji je prazan
            {
                DataGridViewRow row = pRIMKA_KALKULACIJE_DETALJIDataGridView.Rows[i];
                ukupnoNabavna += Convert.ToDouble(row.Cells["NABAVNA_UKUPNO"].Value);
            }
            uKUPNO_NABAVNATextBox.Text = Konstante.vratiStringSDvijeDecimale(Konstante.zaokruzi(ukupnoNabavna).ToString());
            return ukupnoNabavna;
        }

        /// <summary>
        /// Per-row tax is STOPA_PDVA times NABAVNA_UKUPNO, with the rate used as stored: a rate of
        /// 0.25 on 48 adds 12. The sum skips zaokruzi and is formatted by the two-argument
        /// overload.
        /// </summary>
        private double izracunajNabavniPdv()
        {
            double pdvNabavna = 0;
            for (int i = 0; i < pRIMKA_KALKULACIJE_DETALJIDataGridView.Rows.Count - 1; i++)
            {
                DataGridViewRow row = pRIMKA_KALKULACIJE_DETALJIDataGridView.Rows[i];
                pdvNabavna += Convert.ToDouble(row.Cells["STOPA_PDVA"].Value) * Convert.ToDouble(row.Cells["NABAVNA_UKUPNO"].Value);
            }
            pDV_NABAVNATextBox.Text = Konstante.vratiStringSDvijeDecimale(pdvNabavna, false);
            return pdvNabavna;
        }

        /// <summary>
        /// Fills a new row's starting values; upisivanjeNovih is raised around the writes so
        /// CellValueChanged returns at once for them.
        /// </summary>
        private void pRIMKA_KALKULACIJE_DETALJIDataGridView_DefaultValuesNeeded(object sender, DataGridViewRowEventArgs e)
        {

            upisivanjeNovih = true;
            // Each line gets a fresh GUID as its key, and ID_KALKULACIJE ties it to the
            // calculation open in the form.
            e.Row.Cells["ID"].Value = Guid.NewGuid();
            // REDNI_BROJ is one-based: the row at index 3 gets 4.
            e.Row.Cells["REDNI_BROJ"].Value = e.Row.Index + 1;
            e.Row.Cells["ID_KALKULACIJE"].Value = idKalkulacije;
            // Numeric cells start at 0 so the recalculations read numbers from a fresh row; the
            // label count starts at 1.
            e.Row.Cells["KOL"].Value = 0;
            e.Row.Cells["NABAVNA_JED_BEZ_RABATA"].Value = 0;
            e.Row.Cells["NABAVNA_UK_BEZ_RABATA"].Value = 0;
            e.Row.Cells["RABAT"].Value = 0;
            e.Row.Cells["NABAVNA_JEDINICNO"].Value = 0;
            e.Row.Cells["NABAVNA_UKUPNO"].Value = 0;
            e.Row.Cells["NABAVNA_JEDINICNO_BEZ_ZAVISNIH"].Value = 0;
            e.Row.Cells["NABAVNA_UKUPNO_BEZ_ZAVISNIH"].Value = 0;
            e.Row.Cells["ZAVISNI_TROSKOVI"].Value = 0;
            e.Row.Cells["MARZA"].Value = 0;
            e.Row.Cells["BP_JEDINICNO"].Value = 0;
            e.Row.Cells["BP_UKUPNO"].Value = 0;
            e.Row.Cells["PDV"].Value = 0;
            e.Row.Cells["PRODAJNA_JEDINICNO"].Value = 0;
            e.Row.Cells["PRODAJNA_UKUPNO"].Value = 0;
            e.Row.Cells["BROJ_ETIKETA_ZA_ISPISATI"].Value = 1;
             // The discount carries down from the row above, so a supplier-wide discount is typed
             // once; the first row keeps 0.
             if (e.Row.Index > 0)
            {
                e.Row.Cells["RABAT"].Value = pRIMKA_KALKULACIJE_DETALJIDataGridView.Rows[e.Row.Index - 1].Cells["RABAT"].Value;
            }

            upisivanjeNovih = false;

        }
    }
}
