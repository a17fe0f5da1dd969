/*
 * Computes prices for the rows of a goods-receipt detail grid and the document totals. It records
 * new purchase and net sale prices in the material price list and posts stock changes to the
 * chosen warehouse when the document is saved or deleted. It also lets the user assign materials
 * to grid rows. A row's price runs from purchase unit price through margin to BP_JEDINICNO, then
 * through izracunajPDVProdajnuISveukupno to VAT and sale prices, which can in turn refresh the
 * totals. Stock posting compares grid quantities with the quantities last stored in the database,
 * so only differences are applied. Several methods share the field m, which must hold the current
 * row's material, and the flag primkaSinhroniziranaSaSkladistem.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace AlmeNix
{
    public partial class FormKalkulacije : FormParent
    {
        /// <summary>
        /// For each grid row with a usable material ID, records the purchase price and quantity at
        /// the receipt date, then the net unit sale price. Between those two writes it compares the
        /// new BP_JEDINICNO with the price currently in the list, and may open a price-change
        /// record for stock already held.
        /// </summary>
        private void upisiNoveCijene()
        {
            FormPorukaCekanja formPorukaCekanja = new FormPorukaCekanja();
            formPorukaCekanja.velicinaKoraka(1);
            formPorukaCekanja.poruka("Pretražujem cijene... budite strpljivi!");
            // Step size 1 with the maximum set to the row count means one napraviKorak per row
            // fills the progress bar.
            formPorukaCekanja.maksimalniPeriod(pRIMKA_KALKULACIJE_DETALJIDataGridView.Rows.Count);
            // Moves the wait window 60 pixels above where it was placed.
            formPorukaCekanja.Location = new Point(formPorukaCekanja.Location.X, formPorukaCekanja.Location.Y - 60);
            formPorukaCekanja.Show();
            DataGridViewRow red;
            for (int i = 0; i < pRIMKA_KALKULACIJE_DETALJIDataGridView.Rows.Count; i++)
            {
                formPorukaCekanja.napraviKorak();
                red = pRIMKA_KALKULACIJE_DETALJIDataGridView.Rows[i];
                // Rows without a material, including the empty new-row line, are skipped, as are
                // IDs "-1" and empty.
                if (red.Cells["ID_MATERIJALA"].Value == null)
                {
                    continue;
                }
                string materijalOdabraniID = red.Cells["ID_MATERIJALA"].Value.ToString();
                if (materijalOdabraniID == "-1" || materijalOdabraniID == String.Empty) continue;

                double nabavnaJedinicno = Convert.ToDouble(red.Cells["NABAVNA_JEDINICNO"].Value);
                double kolicina = Convert.ToDouble(red.Cells["KOL"].Value);
                // The purchase price is written for every valid row, whatever the stock check
                // below decides.
                cjenikMaterijala.unosNabavneCijeneCijene(materijalOdabraniID, dATUM_PRIJEMADateTimePicker.Value, nabavnaJedinicno, kolicina, ssm, false);


                double bp_jedinicno = Convert.ToDouble(red.Cells["BP_JEDINICNO"].Value);
                // Stock and the previous price are read before unosCijene at the end of the loop,
                // so the comparison sees the price as it stood before this row's new sale price.
                double stanjeSkladista = ssm.vratiBrojStanjaSkladista(red.Cells["ID_MATERIJALA"].Value.ToString(), null, false);
                if (stanjeSkladista > 0)
                {
                    double previousBPJedinicno = cjenikMaterijala.vratiCijenuBezPdva(materijalOdabraniID);
                    // A previous price of -1 is treated as no earlier price, so no record is made.
                    // Both prices are rounded before comparing, so differences below the rounding
                    // step are ignored.
                    if (previousBPJedinicno != -1 && (Konstante.zaokruzi(bp_jedinicno) != Konstante.zaokruzi(previousBPJedinicno)))
                    {
                        // Compares rounded warehouse stock with this row's quantity; when they
                        // differ and logging is enabled, the user is asked whether to make a
                        // record.
                        if (Konstante.zaokruzi(stanjeSkladista) != Konstante.zaokruzi(kolicina))
                        {
                            if (PodaciOTvrtci.vodiZapisnikeOPromjeniCijena)
                                if (Konstante.porukaUpozorenjaYes_No(Konstante.GetTranslation("YouHaveItemsWithDifferentPriceInTheWarehouseDoYouWantToMakeALog"), true, "DA", "NE") == System.Windows.Forms.DialogResult.OK)
                                {

                                    // If the document is already synchronized, its own quantity is
                                    // already in stock and is subtracted. Example: stock 30 and
                                    // kolicina 10 give a record for 20 units moving from the old
                                    // to the new price.
                                    if (primkaSinhroniziranaSaSkladistem)
                                    {
                                        new FormZapisnikOPromjeniCijene(materijalOdabraniID, stanjeSkladista - kolicina, previousBPJedinicno, bp_jedinicno, Convert.ToInt64(iD_KALKULACIJETextBox.Text)).Show();
                                    }
                                    else
                                    {
                                        new FormZapisnikOPromjeniCijene(materijalOdabraniID, stanjeSkladista, previousBPJedinicno, bp_jedinicno, Convert.ToInt64(iD_KALKULACIJETextBox.Text)).Show();
                                    }
                                }
                        }
                        else
                        {
                            // Equal stock and quantity: when synchronized, nothing is recorded.
                            // Otherwise the record is opened without asking, for the full stock,
                            // if logging is enabled.
                            if (primkaSinhroniziranaSaSkladistem)
                            {
                                //dodajemo cijenu jer je materijal odradien
                            }
                            else
                            {
                                if (PodaciOTvrtci.vodiZapisnikeOPromjeniCijena) new FormZapisnikOPromjeniCijene(materijalOdabraniID, stanjeSkladista, previousBPJedinicno, bp_jedinicno, Convert.ToInt64(iD_KALKULACIJETextBox.Text)).Show();
                            }
                        }
                    }
                }


                string[] poruka;
                // The new net price is stored for every valid row after the checks; the returned
                // messages are not used here.
                cjenikMaterijala.unosCijene(red.Cells["ID_MATERIJALA"].Value.ToString(), dATUM_PRIJEMADateTimePicker.Value, bp_jedinicno, out poruka, false);
            }
            formPorukaCekanja.Dispose();
        }

        /// <summary>
        /// Brings warehouse stock in line with the in-memory detail rows by posting, per material,
        /// the grid quantity minus the quantity stored in the database for this document. Stored
        /// rows are read into rez first. Each matched row is removed from rez, so after the loop
        /// rez holds only materials no longer in the grid, and their stored quantities are
        /// subtracted.
        /// </summary>
        private void dodajNaSkladistePopraviStanjePrimke()
        {
            FormPorukaCekanja formPorukaCekanja = new FormPorukaCekanja();
            formPorukaCekanja.velicinaKoraka(1);
            formPorukaCekanja.poruka("Pretražujem promjene... budite strpljivi!");
            string sqlsel = "select ID_MATERIJALA, KOLICINA from PRIMKA_KALKULACIJE_DETALJI  WHERE ID_KALKULACIJE = " + idKalkulacije;
            System.Data.DataTable rez = DataManager.ExecuteQuery(Konstante.connString, sqlsel, "PRIMKA_KALKULACIJE_DETALJI");

            // The progress maximum comes from the in-memory rows, not from rez.
            formPorukaCekanja.maksimalniPeriod(almeNixBazaDataSet.PRIMKA_KALKULACIJE_DETALJI.Rows.Count);
            formPorukaCekanja.Show();
            string materijaliId;
            double kolicina;
            double nemaUrezultatu;
            for (int i = 0; i < almeNixBazaDataSet.PRIMKA_KALKULACIJE_DETALJI.Rows.Count; i++)
            {
                formPorukaCekanja.napraviKorak();
                try
                {
                    // Column 1 of the dataset row is taken as the material ID and column 2 as the
                    // quantity.
                    materijaliId = almeNixBazaDataSet.PRIMKA_KALKULACIJE_DETALJI.Rows[i][1].ToString();
                    kolicina = Convert.ToDouble(almeNixBazaDataSet.PRIMKA_KALKULACIJE_DETALJI.Rows[i][2].ToString());
                    // Reset for every row. When the document is not synchronized nothing has been
                    // posted yet, so the full quantity is added.
                    nemaUrezultatu = 0;
                    if (primkaSinhroniziranaSaSkladistem)
                    {
                        for (int j = 0; j < rez.Rows.Count; j++)
                        {
                            // Only the first match is used: RemoveAt drops it and setting j to
                            // Count ends the loop. A material listed twice therefore pairs with
                            // two different stored rows. Example: stored 10, grid 12 posts +2;
                            // stored 10, grid 7 posts -3.
                            if (materijaliId == rez.Rows[j][0].ToString())
                            {
                                nemaUrezultatu = Convert.ToDouble(rez.Rows[j][1].ToString());
                                rez.Rows.RemoveAt(j);
                                j = rez.Rows.Count;
                            }
                        }
                    }
                    // A zero difference posts nothing.
                    if ((kolicina - nemaUrezultatu) != 0)
                    {
                        ssm.dodajIliOduzmiStanjeSkladista(materijaliId, izabranoSkladiste, kolicina - nemaUrezultatu, false);
                    }
                }
                catch (Exception s)
                {

                }

            }
            formPorukaCekanja.Dispose();
            // Leftovers in rez are materials removed from the grid since the last save.
            if (primkaSinhroniziranaSaSkladistem)
            {
                formPorukaCekanja = new FormPorukaCekanja();
                formPorukaCekanja.velicinaKoraka(1);
                formPorukaCekanja.poruka("Pretražujem promjene... budite strpljivi!");
                formPorukaCekanja.maksimalniPeriod(rez.Rows.Count);
                formPorukaCekanja.Show();
                for (int i = 0; i < rez.Rows.Count; i++)
                {
                    nemaUrezultatu = Convert.ToDouble(rez.Rows[i][1].ToString());
                    // Example: a material stored with 5 and no longer in the grid posts -5.
                    ssm.dodajIliOduzmiStanjeSkladista(rez.Rows[i][0].ToString(), izabranoSkladiste, -1 * nemaUrezultatu, false);
                }
                formPorukaCekanja.Dispose();
            }

        }


        #region Izracun marzi, nabavne i bruttoprodajne cijene i slicno

        /// <summary>
        /// BP_JEDINICNO = purchase unit price × (1 + margin/100). Example: 10 with a margin of 25
        /// gives 12.5. Nothing is written if either value is null.
        /// </summary>
        private void izracunajBruttoProdajnuPojedinacno(DataGridViewRow row)
        {
            if (row.Cells["MARZA"] != null && row.Cells["NABAVNA_JEDINICNO"] != null && row.Cells["MARZA"].Value != null && row.Cells["NABAVNA_JEDINICNO"].Value != null)
            {
                row.Cells["BP_JEDINICNO"].Value = Convert.ToDouble(row.Cells["NABAVNA_JEDINICNO"].Value) + Convert.ToDouble(row.Cells["NABAVNA_JEDINICNO"].Value) * (Convert.ToDouble(row.Cells["MARZA"].Value) / 100);
            }

        }
        /// <summary>
        /// The inverse of the margin formula: (BP / purchase − 1) × 100. Example: 12.5 over 10
        /// gives 25. Because these are doubles, a zero purchase price yields infinity or NaN
        /// instead of an exception.
        /// </summary>
        private void izracunajMarzu(DataGridViewRow row)
        {
            if (row.Cells["BP_JEDINICNO"] != null && row.Cells["NABAVNA_JEDINICNO"] != null && row.Cells["BP_JEDINICNO"].Value != null && row.Cells["NABAVNA_JEDINICNO"].Value != null)
            {
                row.Cells["MARZA"].Value = (Convert.ToDouble(row.Cells["BP_JEDINICNO"].Value) / Convert.ToDouble(row.Cells["NABAVNA_JEDINICNO"].Value) - 1) * 100;
            }

        }
        /// <summary>
        /// Writes the unit purchase price as total ÷ quantity. Example: 100 over 4 gives 25.
        /// </summary>
        private void izracunajNabavnuUkupno(DataGridViewRow row)
        {
            if (row.Cells["KOL"] != null && row.Cells["NABAVNA_UKUPNO"] != null && row.Cells["KOL"].Value != null && row.Cells["NABAVNA_UKUPNO"].Value != null)
            {
                row.Cells["NABAVNA_JEDINICNO"].Value = Convert.ToDouble(row.Cells["NABAVNA_UKUPNO"].Value) / Convert.ToDouble(row.Cells["KOL"].Value);
            }

        }
        /// <summary>
        /// BP_UKUPNO = unit net price × quantity. Example: 12.5 × 4 gives 50.
        /// </summary>
        private void izracunajBruttoProdajnuUkupno(DataGridViewRow row)
        {
            if (row.Cells["KOL"] != null && row.Cells["BP_JEDINICNO"] != null && row.Cells["KOL"].Value != null && row.Cells["BP_JEDINICNO"].Value != null)
            {
                row.Cells["BP_UKUPNO"].Value = Convert.ToDouble(row.Cells["BP_JEDINICNO"].Value) * Convert.ToDouble(row.Cells["KOL"].Value);
            }

        }
        /// <summary>
        /// Works back from the VAT-inclusive unit price to the net price: subtracts the per-unit
        /// packaging fee for materials that carry it, then divides by 1 + rate. Example: 12.5 at
        /// 25% with no fee gives 10.
        /// </summary>
        private void izracunajBruttoProdajnuPojedinacnoIzProdajnePojedinacneSPdvom(DataGridViewRow row)
        {
            if (row.Cells["KOL"] != null && row.Cells["BP_JEDINICNO"] != null && row.Cells["KOL"].Value != null && row.Cells["BP_JEDINICNO"].Value != null)
            {
                // Assigns the shared field m, which izracunajPDVProdajnuISveukupno later reads for
                // the rate, unit and fee flag.
                m = materijaliManager.vratiMaterijalKaoObjekt(row.Cells["ID_MATERIJALA"].Value.ToString(), false);
				double stupanjPDVa = m.StupanjPDV / 100;
                if (m.NaknadaZaAmbalazu)
                {

                    row.Cells["BP_JEDINICNO"].Value = (Convert.ToDouble(row.Cells["PRODAJNA_JEDINICNO"].Value) - Konstante.povratnaNaknadaPojedinacno(dATUM_PRIJEMADateTimePicker.Value)) / (stupanjPDVa + 1);

                }
                else
                {
                    row.Cells["BP_JEDINICNO"].Value = Convert.ToDouble(row.Cells["PRODAJNA_JEDINICNO"].Value) / (stupanjPDVa + 1);

                }
            }

        }

        /// <summary>
        /// Refreshes every document total. The helpers for grand total, sale total, sale VAT,
        /// purchase total and purchase VAT run first, because the profit below is read from the
        /// text boxes they fill. The return-fee total and the purchase figures including that fee
        /// are then derived from the grid.
        /// </summary>
        private void izracunajUkupneCijene()
        {
            izracunajSveukupno();
            izracunajUkupnoProdajna();
            izracunajProdajniPdv();
            double ukupnoNabavna = izracunajUkupnoNabavna();
            double pdvNabavna = izracunajNabavniPdv();
            double zaradaTemp = 0;
            // If either total box does not parse as a number, the exception is caught and profit
            // shows 0.
            try
            {
                zaradaTemp = Konstante.zaokruzi(Convert.ToDouble(uKUPNO_PRODAJNATextBox.Text) - Convert.ToDouble(uKUPNO_NABAVNATextBox.Text));
            }
            catch (Exception ex)
            {
            }
            zARADATextBox.Text = zaradaTemp.ToString();
            textBoxSvekupnoNabavna.Text = Konstante.vratiStringSDvijeDecimale((ukupnoNabavna) + (pdvNabavna), false);

            // The field is reset before summing, so repeated calls do not accumulate counts.
            brojPovratnihNaknada = 0;

            DataGridViewRow row;
            for (int i = 0; i < pRIMKA_KALKULACIJE_DETALJIDataGridView.Rows.Count; i++)
            {
                row = pRIMKA_KALKULACIJE_DETALJIDataGridView.Rows[i];
                if (row.Cells["ID_MATERIJALA"].Value != null)
                    if (materijaliManager.provjeriNaknadu(row.Cells["ID_MATERIJALA"].Value.ToString()))
                    {
                        // Counts units rather than rows: two rows of 12 fee-bearing items add 24.
                        brojPovratnihNaknada += Convert.ToDouble(row.Cells["KOL"].Value);

                    }

            }
            // Total fee = counted units × per-unit fee valid at the receipt date.
            double povratnaNaknadaSveukupno = brojPovratnihNaknada * Konstante.povratnaNaknadaPojedinacno(dATUM_PRIJEMADateTimePicker.Value);
            if (brojPovratnihNaknada != 0)
            {
                oSTALOTextBox.Text = Konstante.vratiStringSDvijeDecimale(povratnaNaknadaSveukupno, false);
            }
            else
            {
                oSTALOTextBox.Text = "0";
            }
            textBoxNabavnaSNaknadom.Text = Konstante.vratiStringSDvijeDecimale((ukupnoNabavna) + (povratnaNaknadaSveukupno), false);
            textBoxNabavniPDVSNaknadom.Text = Konstante.vratiStringSDvijeDecimale(pdvNabavna, false);
            // Purchase net total plus purchase VAT plus the return-fee total.
            textBoxNabavnaSveukupnoSPDViSNaknadom.Text = Konstante.vratiStringSDvijeDecimale((ukupnoNabavna) + (pdvNabavna) + (povratnaNaknadaSveukupno), false);


        }
        #endregion

        /// <summary>
        /// After confirmation, deletes this document's price-change records. If the document was
        /// synchronized, it also takes each stored quantity back out of the warehouse and rewrites
        /// the ledger entry with an amount of 0. It then removes and saves all detail rows, and
        /// only after that the header row.
        /// </summary>
        private void bindingNavigatorDeleteItem_Click(object sender, EventArgs e)
        {
            if (Konstante.porukaZeliteLiuistinuIzbrisatiIzabranuStavku() != DialogResult.OK)
                return;
            new ZapisnikOPromjeniCijeneManager().izbrisiZapisnikZaPrimku(idKalkulacije, false);
            if (new PrimkaManager().primkaJeSinhronizirana(idKalkulacije))
            {
                FormPorukaCekanja formPorukaCekanja = new FormPorukaCekanja();
                formPorukaCekanja.velicinaKoraka(1);
                formPorukaCekanja.poruka("Pretražujem promjene... budite strpljivi!");
                string sqlsel = "select ID_MATERIJALA, KOLICINA from PRIMKA_KALKULACIJE_DETALJI  WHERE ID_KALKULACIJE = " + idKalkulacije;
                System.Data.DataTable rez = DataManager.ExecuteQuery(Konstante.connString, sqlsel, "PRIMKA_KALKULACIJE_DETALJI");
                formPorukaCekanja.maksimalniPeriod(almeNixBazaDataSet.PRIMKA_KALKULACIJE_DETALJI.Rows.Count);
                formPorukaCekanja.Show();
                // A single step is made for the whole subtraction loop, not one per row.
                formPorukaCekanja.napraviKorak();
                // An exception stops the remaining subtractions; those already applied stay in
                // place.
                try
                {
                    for (int i = 0; i < rez.Rows.Count; i++)
                    {
                        ssm.dodajIliOduzmiStanjeSkladista(rez.Rows[i][0].ToString(), izabranoSkladiste, -1 * (Convert.ToDouble(rez.Rows[i][1].ToString())), false);
                    }

                }

                catch (Exception c)
                {

                }

                formPorukaCekanja.Dispose();
                knjigaPopisaManager.upisiIliIzmjeniZaduzenje_Primke(dATUM_PRIJEMADateTimePicker.Value, knjigaPopisaManager.vratiOpisKnjizenjaPrimka(Convert.ToInt32(bROJTextBox.Text), Convert.ToInt32(gODINATextBox.Text), this.vrsta), 0);
            }

            // RemoveCurrent is repeated until the binding source has no current item, which
            // empties the detail list.
            while (pRIMKA_KALKULACIJE_DETALJIBindingSource.Current != null)
            {
                pRIMKA_KALKULACIJE_DETALJIBindingSource.RemoveCurrent();
            }
            // Details are saved before the header is removed and saved.
            pRIMKA_KALKULACIJE_DETALJITableAdapter.Update(this.almeNixBazaDataSet.PRIMKA_KALKULACIJE_DETALJI);
            pRIMKA_KALKULACIJABindingSource.RemoveCurrent();
            pRIMKA_KALKULACIJATableAdapter.Update(this.almeNixBazaDataSet.PRIMKA_KALKULACIJA);
            Konstante.porukaBrisanjeUspjesno();
        }

        #region Comboboxovi sa dobavljačima, pozivateljima, ko je radio i slicno
        /// <summary>
        /// Each combo box copies its selected value into the bound text box; a null selection
        /// leaves the text unchanged.
        /// </summary>
        private void comboBoxPrimio_SelectedValueChanged(object sender, EventArgs e)
        {
            if (comboBoxPrimio.SelectedValue != null)
                pRIMIOTextBox.Text = comboBoxPrimio.SelectedValue.ToString();
        }

        private void comboBoxKalkulirao_SelectedValueChanged(object sender, EventArgs e)
        {
            if (comboBoxKalkulirao.SelectedValue != null)
                kALKULIRAOTextBox.Text = comboBoxKalkulirao.SelectedValue.ToString();
        }

        private void comboBoxOdobrio_SelectedValueChanged(object sender, EventArgs e)
        {
            if (comboBoxOdobrio.SelectedValue != null)
                oDOBRIOTextBox.Text = comboBoxOdobrio.SelectedValue.ToString();
        }

        private void comboBoxDobavljaci_SelectedValueChanged(object sender, EventArgs e)
        {
            if (comboBoxDobavljaci.SelectedValue != null)
                dOBAVLJAČTextBox.Text = comboBoxDobavljaci.SelectedValue.ToString();
        }

        #endregion

        /// <summary>
        /// Opens the material picker, recreating it only if it was disposed, so one instance is
        /// reused across calls. On OK the chosen material is read from Posrednik.materijal and put
        /// into the current row's ID cell.
        /// </summary>
        private void nađiArtikalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (formMaterijali.IsDisposed)
            {
                formMaterijali = new FormMaterijali();
            }
            if (formMaterijali.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // A material added or edited in the picker triggers a refill of the materials
                // table, so the grid can resolve the new ID.
                if (formMaterijali.izmjenaIliDodajNoviKliknut)
                {
                    formMaterijali.izmjenaIliDodajNoviKliknut = false;
                    mATERIJALITableAdapter.Fill(almeNixBazaDataSet.MATERIJALI);
                }
                // The current row is checked after the dialog closes, so the user is warned only
                // after choosing a material.
                if (pRIMKA_KALKULACIJE_DETALJIDataGridView.CurrentRow == null)
                {
                    Konstante.porukaUpozorenja(Konstante.GetTranslation("FirstClickOnTheLineAndThenChooseTheItem"));
                    return;
                }
                #region Ponavljanje
                // Unless the ugostiteljstvo flag is set, a material already on another row is not
                // assigned again. Instead the user is warned and moved to that row's KOL cell.
                if (!PodaciOTvrtci.ugostiteljstvo)
                {

                    foreach (DataGridViewRow row in pRIMKA_KALKULACIJE_DETALJIDataGridView.Rows)
                    {
                        if (row.Cells["ID_MATERIJALA"].Value != null && row.Cells["ID_MATERIJALA"].Value.ToString() == Posrednik.materijal.MaterijalID && row.Index != pRIMKA_KALKULACIJE_DETALJIDataGridView.CurrentRow.Index)
                        {
                            Konstante.porukaUpozorenja(Konstante.GetTranslation("ItemWithID") + " " + row.Cells["ID_MATERIJALA"].Value.ToString() + " (" + Posrednik.materijal.MaterijalOpis + Konstante.GetTranslation("HasAlreadyBeenAddedToTheCurrentCalculation") + " " + Konstante.GetTranslation("TheItemIsMarkedAndIfNecessaryChangeTheQuantity"));
                            // Scrolls so that the row above the duplicate is at the top; Math.Max
                            // keeps the index at 0 when the duplicate is the first row.
                            pRIMKA_KALKULACIJE_DETALJIDataGridView.FirstDisplayedScrollingRowIndex = Math.Max(0, row.Index - 1);
                            pRIMKA_KALKULACIJE_DETALJIDataGridView.Refresh();
                            pRIMKA_KALKULACIJE_DETALJIDataGridView.CurrentCell = row.Cells["KOL"];
                            pRIMKA_KALKULACIJE_DETALJIDataGridView.CurrentCell.Selected = true;

                            return;
                        }
                    }
                }
                #endregion
                pRIMKA_KALKULACIJE_DETALJIDataGridView.CurrentRow.Cells["ID_MATERIJALA"].Value = Posrednik.materijal.MaterijalID;
            }
        }
        /// <summary>
        /// Asks for a material code and looks it up. If it is not found, opens the material form
        /// with that code and takes Posrednik.materijal after OK. The same duplicate rule as the
        /// picker then decides whether the ID is written into the current row.
        /// </summary>
        private void nadjiArtikalPoSifri()
        {
            if (pRIMKA_KALKULACIJE_DETALJIDataGridView.CurrentRow == null)
            {
                Konstante.porukaUpozorenja(Konstante.GetTranslation("FirstClickOnTheLineAndThenChooseTheItem"));
                return;
            }
            FormUnosPodatka f = new FormUnosPodatka("Šifra artikla: ", false);
            if (f.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                Materijal mat = materijaliManager.vratiMaterijalKaoObjekt(f.podatak, false);
                if (mat == null)
                {
                    formMaterijaliPoSifri = new FormMaterijali(f.podatak);
                    if (formMaterijaliPoSifri.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        if (formMaterijaliPoSifri.izmjenaIliDodajNoviKliknut)
                        {
                            formMaterijaliPoSifri.izmjenaIliDodajNoviKliknut = false;
                            mATERIJALITableAdapter.Fill(almeNixBazaDataSet.MATERIJALI);
                        }
                        // Checked again because the current row may have changed while the form
                        // was open.
                        if (pRIMKA_KALKULACIJE_DETALJIDataGridView.CurrentRow == null)
                        {
                            Konstante.porukaUpozorenja(Konstante.GetTranslation("FirstClickOnTheLineAndThenChooseTheItem"));
                            return;
                        }

                        mat = Posrednik.materijal;
                    }
                }
                // Still null when the code was unknown and the second dialog was not confirmed.
                if (mat == null)
                {

                    string porukaTemp = String.Format(Konstante.GetTranslation("ItemWithCodeIsNotInTheBase"), f.podatak);
                    Konstante.porukaUpozorenja(porukaTemp);
                }
                else
                {
                    #region Ponavljanje
                    if (!PodaciOTvrtci.ugostiteljstvo)
                    {
                        foreach (DataGridViewRow row in pRIMKA_KALKULACIJE_DETALJIDataGridView.Rows)
                        {
                            if (row.Cells["ID_MATERIJALA"].Value != null && row.Cells["ID_MATERIJALA"].Value.ToString() == mat.MaterijalID && row.Index != pRIMKA_KALKULACIJE_DETALJIDataGridView.CurrentRow.Index)
                            {
                                Konstante.porukaUpozorenja(Konstante.GetTranslation("ItemWithID") + " " + row.Cells["ID_MATERIJALA"].Value.ToString() + " (" + mat.MaterijalOpis + Konstante.GetTranslation("HasAlreadyBeenAddedToTheCurrentCalculation") + " " + Konstante.GetTranslation("TheItemIsMarkedAndIfNecessaryChangeTheQuantity"));
                                pRIMKA_KALKULACIJE_DETALJIDataGridView.FirstDisplayedScrollingRowIndex = Math.Max(0, row.Index - 1);
                                pRIMKA_KALKULACIJE_DETALJIDataGridView.Refresh();
                                pRIMKA_KALKULACIJE_DETALJIDataGridView.CurrentCell = row.Cells["KOL"];
                                pRIMKA_KALKULACIJE_DETALJIDataGridView.CurrentCell.Selected = true;
                                return;
                            }
                        }
                    }
                    #endregion
                    pRIMKA_KALKULACIJE_DETALJIDataGridView.CurrentRow.Cells["ID_MATERIJALA"].Value = mat.MaterijalID;
                }
            }
        }

        /// <summary>
        /// Reads the shared m, so m must already hold this row's material. It stores the rate as a
        /// fraction (25 becomes 0.25) and computes VAT and the unit and total sale prices, adding
        /// the packaging fee when the material carries one. Example: BP 10, rate 0.25, quantity 4
        /// and fee f give a unit price of 12.5 + f and a total of 40 + 10 + 4f.
        /// </summary>
        private void izracunajPDVProdajnuISveukupno(DataGridViewRow row)
        {
            double stupanjPDVa = m.StupanjPDV / 100;
            row.Cells["STOPA_PDVA"].Value = stupanjPDVa;
            row.Cells["JEDINICNA_MJERA"].Value = m.JedinicaMjere;
            if (row.Cells["BP_UKUPNO"] != null && row.Cells["BP_UKUPNO"].Value != null)
            {
                row.Cells["PDV"].Value = Convert.ToDouble(row.Cells["BP_UKUPNO"].Value) * stupanjPDVa;
            }


            if (row.Cells["BP_JEDINICNO"] != null && row.Cells["BP_JEDINICNO"].Value != null)
            {
                if (m.NaknadaZaAmbalazu)
                {
                    row.Cells["PRODAJNA_JEDINICNO"].Value = Convert.ToDouble(row.Cells["BP_JEDINICNO"].Value) + Convert.ToDouble(row.Cells["BP_JEDINICNO"].Value) * stupanjPDVa + Konstante.povratnaNaknadaPojedinacno(dATUM_PRIJEMADateTimePicker.Value);


                }
                else
                {
                    row.Cells["PRODAJNA_JEDINICNO"].Value = Convert.ToDouble(row.Cells["BP_JEDINICNO"].Value) + Convert.ToDouble(row.Cells["BP_JEDINICNO"].Value) * stupanjPDVa;


                }
            }
            // Reads the PDV cell set just above, which is filled whenever BP_UKUPNO has a value.
            if (row.Cells["BP_UKUPNO"] != null && row.Cells["BP_UKUPNO"] != null && row.Cells["BP_UKUPNO"].Value != null && row.Cells["BP_UKUPNO"].Value != null)
            {

                if (m.NaknadaZaAmbalazu)
                {

                    row.Cells["PRODAJNA_UKUPNO"].Value = Convert.ToDouble(row.Cells["BP_UKUPNO"].Value) + Convert.ToDouble(row.Cells["PDV"].Value) + Konstante.povratnaNaknadaPojedinacno(dATUM_PRIJEMADateTimePicker.Value) * Convert.ToDouble(row.Cells["KOL"].Value);


                }
                else
                {
                    row.Cells["PRODAJNA_UKUPNO"].Value = Convert.ToDouble(row.Cells["BP_UKUPNO"].Value) + Convert.ToDouble(row.Cells["PDV"].Value);

                }
            }
            // Document totals are recalculated after each row only while the checkbox is ticked.
            if (checkBoxRacunajUkupne.Checked)
            {
                izracunajUkupneCijene();
            }
        }

        /// <summary>
        /// A double-click on the material ID column runs the same picker as the menu item, passing
        /// null sender and arguments.
        /// </summary>
        private void pRIMKA_KALKULACIJE_DETALJIDataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (pRIMKA_KALKULACIJE_DETALJIDataGridView.Columns[e.ColumnIndex].Name == "ID_MATERIJALA")
            {
                nađiArtikalToolStripMenuItem_Click(null, null);
            }
        }
}
}
