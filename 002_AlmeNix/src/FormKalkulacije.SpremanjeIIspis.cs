/*
 * Backs the editing form for one receipt or calculation: it saves the header and detail tables
 * through their table adapters, opens report and label-printing forms, and spreads transport,
 * forwarding, customs and other dependent costs over the detail rows. The detail grid has its own
 * numeric check: CellValidating marks a bad cell, CellPainting draws its error icon in reserved
 * padding, the mouse handlers show a tooltip, and CellEndEdit clears all of it. The shared fields
 * cellInError and errorTooltip carry that state between these handlers. The flag
 * dodaneIliIzmjenjeneNekeStavke drives the save prompt on closing, and timerElapsed, set by a
 * background timer, makes the next row validation save both tables.
 */
using FiskalizacijaSI;
using AlmeNix.Properties;
using Microsoft.Reporting.WinForms;
using Newtonsoft.Json.Linq;
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Timers;
using System.Windows.Forms;
using ZXing;
using ZXing.QrCode;
using Timer = System.Timers.Timer;

namespace AlmeNix
{
    public partial class FormKalkulacije : FormParent
    {
        /// <summary>
        /// Loads the detail rows of the calculation whose id is in idKalkulacije, then scrolls the
        /// grid so its last row is the first one displayed.
        /// </summary>
        private void loadDetalji()
        {
            pRIMKA_KALKULACIJE_DETALJITableAdapter.Fill(almeNixBazaDataSet.PRIMKA_KALKULACIJE_DETALJI, (int)idKalkulacije);
            pRIMKA_KALKULACIJE_DETALJIDataGridView.FirstDisplayedScrollingRowIndex = pRIMKA_KALKULACIJE_DETALJIDataGridView.Rows.Count - 1;
        }

        /// <summary>
        /// Validate and EndEdit push any pending grid edit into the dataset first, so
        /// upisiNoveCijene, dodajNaSkladistePopraviStanjePrimke and the adapter Update all see the
        /// same rows. Only the detail table is written here. Only the Update sits inside the try,
        /// so exceptions from the two helper calls leave the handler, and a database error is shown
        /// as a warning.
        /// </summary>
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
               this.Validate();
            pRIMKA_KALKULACIJE_DETALJIBindingSource.EndEdit();
            upisiNoveCijene();

            dodajNaSkladistePopraviStanjePrimke();

            try
            {
                pRIMKA_KALKULACIJE_DETALJITableAdapter.Update(this.almeNixBazaDataSet.PRIMKA_KALKULACIJE_DETALJI);
            }
            catch (Exception ex)
            {
                Konstante.porukaUpozorenja(ex.Message);
            }
         
        }

        /// <summary>
        /// DoEvents lets the wait cursor appear before the report form is built. A non-numeric id
        /// makes Convert.ToInt32 throw, and the full exception text is shown. The finally block
        /// restores the cursor on every path.
        /// </summary>
        private void buttonReport_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            Application.DoEvents();

            try
            {
                FormIspisKalkulacije fik = new FormIspisKalkulacije(Convert.ToInt32(iD_KALKULACIJETextBox.Text), vrsta);
                fik.TopMost = true;
                fik.Show();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Builds the label list from the grid. A row counts only when it has both a material id
        /// and a quantity, which skips the empty new-row placeholder. The row's material object is
        /// added once per label, so a row with BROJ_ETIKETA_ZA_ISPISATI = 3 puts the same object in
        /// the list three times. A missing or unparsable count falls back to 1, and a count below 1
        /// skips the row. The cursor is changed only inside the OK branch, so cancelling the dialog
        /// leaves it alone.
        /// </summary>
        private void buttonIspisEtiketa_Click(object sender, EventArgs e)
        {
            FormBrojEtiketa fbe = new FormBrojEtiketa();
            if (fbe.ShowDialog() == DialogResult.OK)
            {
                pozicija = fbe.pozicija();

                ArrayList listaZaEtikete = new ArrayList();

                this.Cursor = Cursors.WaitCursor;

                for (int i = 0; i < pRIMKA_KALKULACIJE_DETALJIDataGridView.Rows.Count; i++)
                {
                    DataGridViewRow r = pRIMKA_KALKULACIJE_DETALJIDataGridView.Rows[i];
                    if (r.Cells != null && r.Cells["ID_MATERIJALA"].Value != null && r.Cells["KOL"].Value != null)
                    {
                        int brojEtiketaZaIspisati = 1;
                        try
                        {
                            // A null cell value throws here and the empty catch keeps the default
                            // of 1.
                            brojEtiketaZaIspisati = Convert.ToInt32(r.Cells["BROJ_ETIKETA_ZA_ISPISATI"].Value.ToString());
                        }
                        catch (Exception)
                        {
                        }

                        if (!(brojEtiketaZaIspisati < 1))
                        {
                            Materijal mat = materijaliManager.vratiMaterijalKaoObjekt(r.Cells["ID_MATERIJALA"].Value.ToString(), false);

                            for (int j = 1; j <= brojEtiketaZaIspisati; j++)
                            {
                                listaZaEtikete.Add(mat);
                            }
                        }
                    }
                }

                FormPrintanjEtiketaMalih fpem = new FormPrintanjEtiketaMalih(pozicija, listaZaEtikete, dATUM_PRIJEMADateTimePicker.Value, false);
                fpem.TopMost = true;
                fpem.Show();
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Each of these four handlers copies the id text from a bound text box into its combo's
        /// SelectedValue, so the combo shows the entry the record refers to.
        /// </summary>
        private void dOBAVLJAČTextBox_TextChanged(object sender, EventArgs e)
        {
            comboBoxDobavljaci.SelectedValue = dOBAVLJAČTextBox.Text;
        }



        private void pRIMIOTextBox_TextChanged(object sender, EventArgs e)
        {
            comboBoxPrimio.SelectedValue = pRIMIOTextBox.Text;
        }

        private void kALKULIRAOTextBox_TextChanged(object sender, EventArgs e)
        {
            comboBoxKalkulirao.SelectedValue = kALKULIRAOTextBox.Text;

        }

        private void oDOBRIOTextBox_TextChanged(object sender, EventArgs e)
        {
            comboBoxOdobrio.SelectedValue = oDOBRIOTextBox.Text;
        }

        /// <summary>
        /// The supplier list is reloaded in both branches so that a supplier added in the dialog
        /// appears in the combo. After OK the supplier chosen there is selected, and otherwise the
        /// supplier with id 1 is selected.
        /// </summary>
        private void buttonDobavljaci_Click(object sender, EventArgs e)
        {
            FormDobavljaci fd = new FormDobavljaci();
            if (fd.ShowDialog() == DialogResult.OK)
            {
                napuniDobavljaceIIzaberi(Posrednik.dobavljac.Id);

            }
            else
            {
                napuniDobavljaceIIzaberi(1);

            }
        }

        /// <summary>
        /// Fill runs before SelectedValue is set because the combo can select only a value that is
        /// already in its reloaded list.
        /// </summary>
        private void napuniDobavljaceIIzaberi(long id)
        {
            dOBAVLJACITableAdapter.Fill(this.almeNixBazaDataSet.DOBAVLJACI);
            comboBoxDobavljaci.SelectedValue = id;
        }



        /// <summary>
        /// Enter pressed while the current cell is in column index 1 runs the item search handler.
        /// Null sender and args are passed because that handler is called here directly.
        /// </summary>
        private void pRIMKA_KALKULACIJE_DETALJIDataGridView_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (Konstante.enterPritisnut(e))
            {
                if (pRIMKA_KALKULACIJE_DETALJIDataGridView.CurrentCell.ColumnIndex == 1)
                {
                    nađiArtikalToolStripMenuItem_Click(null, null);
                }
            }
        }





        /// <summary>
        /// After a delete, this calls the cell-value-changed handler as if the cell in column 2,
        /// row 0 had changed, so the work that handler does on an edit also runs after a row is
        /// removed.
        /// </summary>
        private void bindingNavigatorDeleteItem1_Click(object sender, EventArgs e)
        {
            DataGridViewCellEventArgs d = new DataGridViewCellEventArgs(2, 0);
            pRIMKA_KALKULACIJE_DETALJIDataGridView_CellValueChanged(sender,d);
        }

        /// <summary>
        /// Undoes what CellValidating set up for a failed cell. The cell gets back its original
        /// padding, which validation saved in Tag, so the cast needs that Tag to be set.
        /// cellInError becomes (-2,-2), a position no real cell or header has, which stops the
        /// mouse handlers. The tooltip is disposed and set to null, so the next failure creates a
        /// fresh one.
        /// </summary>
        private void pRIMKA_KALKULACIJE_DETALJIDataGridView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (pRIMKA_KALKULACIJE_DETALJIDataGridView[e.ColumnIndex, e.RowIndex].ErrorText != String.Empty)
            {
                DataGridViewCell cell = pRIMKA_KALKULACIJE_DETALJIDataGridView[e.ColumnIndex, e.RowIndex];
                cell.ErrorText = String.Empty;
                cellInError = new Point(-2, -2);
                cell.Style.Padding = (Padding)cell.Tag;
                if (errorTooltip != null)
                {
                    errorTooltip.Hide(pRIMKA_KALKULACIJE_DETALJIDataGridView);
                    errorTooltip.Dispose();
                    errorTooltip = null;
                }
            }
        }



        /// <summary>
        /// While the current cell is dirty and has an error, the cell is painted in two passes. The
        /// first pass paints everything except the error icon. The second paints only the icon,
        /// shifted 18 pixels right into the right padding that CellValidating reserved.
        /// BeginContainer and EndContainer keep that shift from affecting later painting, and
        /// Handled stops the grid's default painting, which would draw the icon again in its normal
        /// place.
        /// </summary>
        private void pRIMKA_KALKULACIJE_DETALJIDataGridView_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if ((pRIMKA_KALKULACIJE_DETALJIDataGridView.IsCurrentCellDirty) && (!String.IsNullOrEmpty(e.ErrorText)))
            {

                e.Paint(e.ClipBounds, DataGridViewPaintParts.All & ~DataGridViewPaintParts.ErrorIcon);
                GraphicsContainer container = e.Graphics.BeginContainer();
                e.Graphics.TranslateTransform(18, 0);
                e.Paint(this.ClientRectangle, DataGridViewPaintParts.ErrorIcon);
                e.Graphics.EndContainer(container);
                e.Handled = true;
            }
        }

        /// <summary>
        /// For the columns listed as numeric, an edited value that will not parse as a double keeps
        /// focus in the cell and marks it with an error.
        /// </summary>
        private void pRIMKA_KALKULACIJE_DETALJIDataGridView_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // The check runs only for a cell in edit mode, so moving between cells without typing
            // is never rejected.
            if (pRIMKA_KALKULACIJE_DETALJIDataGridView.IsCurrentCellInEditMode)
            {
                if (stupciKojiMorajuSadrzavatiBrojeveValidacija.Contains(pRIMKA_KALKULACIJE_DETALJIDataGridView.Columns[e.ColumnIndex].Name))
                {
                    try
                    {
                        System.Convert.ToDouble(e.FormattedValue.ToString());
                    }
                    catch (Exception)
                    {
                        DataGridViewCell cell = pRIMKA_KALKULACIJE_DETALJIDataGridView[e.ColumnIndex, e.RowIndex];
                        cell.ErrorText = errorCell;
                        // On the first failure for a cell, its current padding is kept in Tag so
                        // CellEndEdit can restore it. The cell then gets 18 pixels of right
                        // padding for the shifted icon, and its position is recorded for the mouse
                        // handlers.
                        if (cell.Tag == null)
                        {
                            cell.Tag = cell.Style.Padding;

                            cell.Style.Padding = new Padding(0, 0, 18, 0);
                            cellInError = new Point(e.ColumnIndex, e.RowIndex);
                        }
                        // The tooltip starts inactive with no delays. CellMouseMove activates and
                        // shows it when the pointer reaches the failed cell.
                        if (errorTooltip == null)
                        {
                            errorTooltip = new ToolTip();
                            errorTooltip.InitialDelay = 0;
                            errorTooltip.ReshowDelay = 0;
                            errorTooltip.Active = false;
                        }

                        // Cancel keeps the editor open on the invalid value until the user
                        // corrects it or cancels the edit.
                        e.Cancel = true;
                    }
                }
            }
        }

        /// <summary>
        /// Only failures in the Commit context are handled here. In that case the offending row is
        /// discarded through the binding source instead of being kept for correction.
        /// </summary>
        private void pRIMKA_KALKULACIJE_DETALJIDataGridView_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            if (e.Context == DataGridViewDataErrorContexts.Commit)
            {
                // The edit ends first, or removing the row commits it again; Mono's grid alone would drop only its row.
                pRIMKA_KALKULACIJE_DETALJIDataGridView.CancelEdit();
                pRIMKA_KALKULACIJE_DETALJIBindingSource.RemoveAt(e.RowIndex);

            }
        }

        /// <summary>
        /// The tooltip appears only over the cell recorded in cellInError. Checking Active means
        /// Show is called once on entry, not on every mouse move. This handler relies on
        /// errorTooltip existing whenever cellInError points at a real cell, since validation
        /// creates the tooltip and CellEndEdit clears both together.
        /// </summary>
        private void pRIMKA_KALKULACIJE_DETALJIDataGridView_CellMouseMove(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (cellInError.X == e.ColumnIndex && cellInError.Y == e.RowIndex)
            {
                DataGridViewCell cell = pRIMKA_KALKULACIJE_DETALJIDataGridView[e.ColumnIndex, e.RowIndex];

                if (cell.ErrorText != String.Empty)
                {
                    if (!errorTooltip.Active)
                    {
                        errorTooltip.Show(cell.ErrorText, pRIMKA_KALKULACIJE_DETALJIDataGridView);
                    }
                    errorTooltip.Active = true;
                }
            }
        }

        /// <summary>
        /// Hides the error tooltip when the pointer leaves the failed cell and marks it inactive,
        /// so the next move over that cell shows it again.
        /// </summary>
        private void pRIMKA_KALKULACIJE_DETALJIDataGridView_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            if (cellInError.X == e.ColumnIndex && cellInError.Y == e.RowIndex)
            {
                if (errorTooltip.Active)
                {
                    errorTooltip.Hide(pRIMKA_KALKULACIJE_DETALJIDataGridView);
                    errorTooltip.Active = false;
                }
            }
        }

        /// <summary>
        /// Insert starts a search by item code. Any exception from that search is reported with the
        /// translated hint that a new line must be entered first.
        /// </summary>
        private void FormKalkulacije_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (Konstante.InsertPritisnut(e))
                {
                    nadjiArtikalPoSifri();
                }
            }
            catch (Exception)
            {
                Konstante.porukaUpozorenja(Konstante.GetTranslation("EnterANewLineToAddItem"));
            }
        }

        /// <summary>
        /// When items were added or changed, asks before closing and runs the save-without-stock
        /// handler only if the dialog helper returns OK. The close itself is never cancelled, so
        /// answering no discards the unsaved changes.
        /// </summary>
        private void FormKalkulacije_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (dodaneIliIzmjenjeneNekeStavke)
            {
                if (Konstante.porukaUpozorenjaYes_No(Konstante.GetTranslation("YouHaveAddedItemsOnReceiptDoYouWantToSaveReceiptAndItems"), true,

                   "DA", "NE"
                    )
                    == System.Windows.Forms.DialogResult.OK)
                {
                    toolStripButtonSpremiPrimkubezslaganjaskladistaiUnosacijene_Click(null, null);
                }
            }
        }

        /// <summary>
        /// Builds the label list the same way as buttonIspisEtiketa_Click, with the same per-row
        /// counts, defaults and skips. The only difference is that true is passed as the last
        /// constructor argument.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            FormBrojEtiketa fbe = new FormBrojEtiketa();
            if (fbe.ShowDialog() == DialogResult.OK)
            {
                pozicija = fbe.pozicija();

                ArrayList listaZaEtikete = new ArrayList();

                this.Cursor = Cursors.WaitCursor;

                for (int i = 0; i < pRIMKA_KALKULACIJE_DETALJIDataGridView.Rows.Count; i++)
                {
                    DataGridViewRow r = pRIMKA_KALKULACIJE_DETALJIDataGridView.Rows[i];
                    if (r.Cells != null && r.Cells["ID_MATERIJALA"].Value != null && r.Cells["KOL"].Value != null)
                    {
                        int brojEtiketaZaIspisati = 1;
                        try
                        {
                            brojEtiketaZaIspisati = Convert.ToInt32(r.Cells["BROJ_ETIKETA_ZA_ISPISATI"].Value.ToString());
                        }
                        catch (Exception)
                        {
                        }

                        if (!(brojEtiketaZaIspisati < 1))
                        {
                            Materijal mat = materijaliManager.vratiMaterijalKaoObjekt(r.Cells["ID_MATERIJALA"].Value.ToString(), false);

                            for (int j = 1; j <= brojEtiketaZaIspisati; j++)
                            {
                                listaZaEtikete.Add(mat);
                            }
                        }
                    }
                }

                FormPrintanjEtiketaMalih fpem = new FormPrintanjEtiketaMalih(pozicija, listaZaEtikete, dATUM_PRIJEMADateTimePicker.Value, true);

                fpem.TopMost = true;
                fpem.Show();
                this.Cursor = Cursors.Default;
            }

            

        }



   /// <summary>
   /// Any row that gets non-empty error text triggers a warning about the order of entry, and the
   /// row is then removed from the grid.
   /// </summary>
   private void pRIMKA_KALKULACIJE_DETALJIDataGridView_RowErrorTextChanged(object sender, DataGridViewRowEventArgs e)
        {
            if (e.Row.ErrorText != string.Empty)
            {
                Konstante.porukaUpozorenja(Konstante.GetTranslation("FirstChooseTheItemInTheFirstColumnThenChangeTheAmountAndPrice"));
                pRIMKA_KALKULACIJE_DETALJIDataGridView.Rows.RemoveAt(e.Row.Index);

            }
        }

        /// <summary>
        /// Keeps the reception date inside the year in gODINATextBox. Unparsable year text falls
        /// back to the current year. On a mismatch the date keeps its month and day and takes that
        /// year, so day 15 of month 3 chosen in another year becomes day 15 of month 3 of the box's
        /// year. Setting Value raises this event again, but the year then matches and nothing more
        /// happens.
        /// </summary>
        private void dATUM_PRIJEMADateTimePicker_ValueChanged(object sender, EventArgs e)
        {

            int godina = DateTime.Now.Year;
            try
            {
                godina = Convert.ToInt32(gODINATextBox.Text);
            }
            catch (Exception)
            {
            }
            if (!(dATUM_PRIJEMADateTimePicker.Value.Year == godina))
            {
                Konstante.porukaUpozorenja(Konstante.GetTranslation("YouHaveEnteredTheDateOfReceptionWhereTheYearDoesNotMatchTheYearOfReceiptCalculation"));

                dATUM_PRIJEMADateTimePicker.Value = new DateTime(godina, dATUM_PRIJEMADateTimePicker.Value.Month, dATUM_PRIJEMADateTimePicker.Value.Day);
            }
        }

      
        /// <summary>
        /// Prints one label per row that has a material id and a quantity, ignoring the per-row
        /// label counts. It passes the document number and year joined with a slash as text for the
        /// labels.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            ArrayList listaZaEtikete = new ArrayList();

            for (int i = 0; i < pRIMKA_KALKULACIJE_DETALJIDataGridView.Rows.Count; i++)
            {
                DataGridViewRow r = pRIMKA_KALKULACIJE_DETALJIDataGridView.Rows[i];
                if (r.Cells != null && r.Cells["ID_MATERIJALA"].Value != null && r.Cells["KOL"].Value != null)
                {
                    Materijal mat = materijaliManager.vratiMaterijalKaoObjekt(r.Cells["ID_MATERIJALA"].Value.ToString(), false);
                    listaZaEtikete.Add(mat);
                    
                }
            }

            FormPrintanjEtiketaMalih fpem = new FormPrintanjEtiketaMalih(1, listaZaEtikete, true, true, bROJTextBox.Text + "/" + gODINATextBox.Text, dATUM_PRIJEMADateTimePicker.Value, false, false);

            fpem.TopMost = true;
            fpem.Show();
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Saves the header and then the details without the stock and price steps of
        /// toolStripButton1_Click. When running totals are switched off, the totals are recomputed
        /// first so the saved values are current, and that step runs outside the try.
        /// </summary>
        private void toolStripButtonSpremiPrimkubezslaganjaskladistaiUnosacijene_Click(object sender, EventArgs e)
        {

            if (!checkBoxRacunajUkupne.Checked)
            {
                this.Cursor = Cursors.WaitCursor;
                izracunajUkupneCijene();
                this.Cursor = Cursors.Default;
            }
            try
            {
                this.Validate();
                pRIMKA_KALKULACIJABindingSource.EndEdit();
                pRIMKA_KALKULACIJATableAdapter.Update(this.almeNixBazaDataSet.PRIMKA_KALKULACIJA);


                this.Validate();
                pRIMKA_KALKULACIJE_DETALJIBindingSource.EndEdit();
                pRIMKA_KALKULACIJE_DETALJITableAdapter.Update(this.almeNixBazaDataSet.PRIMKA_KALKULACIJE_DETALJI);
                // The unsaved-changes flag is cleared only after both updates succeed, so a
                // failed save still triggers the close prompt.
                dodaneIliIzmjenjeneNekeStavke = false;

                // The reminder to synchronise stock and price lists is skipped when
                // PodaciOTvrtci.ugostiteljstvo is set.
                if (!PodaciOTvrtci.ugostiteljstvo)
                {
                    Konstante.porukaUpozorenja(Konstante.GetTranslation("ReceiptSuccessfullyStoredWhenYouAreDoneTypingClickOnTheFloppyToSynchronizeTheWarehousePricelistAndBookList"));
                }
            }
            catch (Exception ex)
            {
                Konstante.porukaUpozorenja(Konstante.GetTranslation("ThereWasAnErrorWhileSavingTheReceipt") + " " + ex.Message);
            }
        }
       
        /// <summary>
        /// interval is in seconds and is multiplied by 1000 because System.Timers.Timer takes
        /// milliseconds, so 300 becomes 300000, which is five minutes. The timer repeats by
        /// default, and its Elapsed event runs on a thread-pool thread.
        /// </summary>
        private void startLogging()
        {
          myTimer = new System.Timers.Timer();
            
                myTimer.Elapsed += new ElapsedEventHandler(DisplayTimeEvent);
            myTimer.Interval = interval*1000;
                myTimer.Start();
            
            
        }

        /// <summary>
        /// Runs off the UI thread, so it only raises timerElapsed, and RowValidated does the saving
        /// on the UI thread.
        /// </summary>
        public void DisplayTimeEvent(object source, ElapsedEventArgs e)
        {
            timerElapsed = true;
            
        }

        /// <summary>
        /// When the timer has fired since the last save, the next validated row writes the header
        /// and then the details in the same order as the save button. Both flags are cleared only
        /// after the updates. There is no try here, so an update exception leaves this grid event
        /// and both flags stay set.
        /// </summary>
        private void pRIMKA_KALKULACIJE_DETALJIDataGridView_RowValidated(object sender, DataGridViewCellEventArgs e)
        {
            if (timerElapsed)
            {
                this.Cursor = Cursors.WaitCursor;
                
                
                this.Validate();
                pRIMKA_KALKULACIJABindingSource.EndEdit();
                pRIMKA_KALKULACIJATableAdapter.Update(this.almeNixBazaDataSet.PRIMKA_KALKULACIJA);

                this.Validate();
                pRIMKA_KALKULACIJE_DETALJIBindingSource.EndEdit();
                pRIMKA_KALKULACIJE_DETALJITableAdapter.Update(this.almeNixBazaDataSet.PRIMKA_KALKULACIJE_DETALJI);


                timerElapsed = false;
                this.Cursor = Cursors.Default;
                dodaneIliIzmjenjeneNekeStavke = false;
            }
        }

        /// <summary>
        /// Scrolls the grid so the row at index 1 is the first one displayed, then repaints it.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            pRIMKA_KALKULACIJE_DETALJIDataGridView.FirstDisplayedScrollingRowIndex = 1;
            pRIMKA_KALKULACIJE_DETALJIDataGridView.Refresh();
        }

        /// <summary>
        /// Turning running totals on recalculates them at once. Turning them off only warns, and
        /// the save-without-stock handler then recomputes totals before writing.
        /// </summary>
        private void checkBoxRacunajUkupne_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxRacunajUkupne.Checked)
            {
                this.Cursor = Cursors.WaitCursor;

                izracunajUkupneCijene();
                this.Cursor = Cursors.Default;
            }
            else
            {
                Konstante.porukaUpozorenja(Konstante.GetTranslation("YouMarkedTheItemsEntryWithoutCalculatingTheTotalPrice"));
            }
        }

        /// <summary>
        /// Calls the warning helper with an empty message on every change of selection.
        /// </summary>
        private void comboBoxNaziv_SelectedIndexChanged(object sender, EventArgs e)
        {
            Konstante.porukaUpozorenja("");
        }

        /// <summary>
        /// Turning the option on shows a long explanation of converting per-package quantities and
        /// prices into kg or litres. Turning it off shows nothing.
        /// </summary>
        private void checkBoxPreracunavajIzTegliU_KG_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxPreracunavajIzTegliU_KG.Checked)
            {
                Konstante.porukaUpozorenjaVelika("Ova funkcija služi za preračunavanje ambalaže i cijene.  Na ulaznoj fakturi imate cijenu po ambalaži, recimo teglice ajvara od 780g, a ajvar zaprimate i razdužujete u kg, pa za cijeli kg morate upisati i nabavnu cijenu.  Da ne preračunavate ručno s ovom opcijom uključenom  unesite količinu teglica, te ulaznu cijenu po teglici bez rabata. Program će vas  pri unosu jed. ulazne cijene pitati za  točnu težinu  teglice (upišite recimo 0,78kg ukoliko ajvar zaprimate i razdužujete u kg) i  automatski  će izračunati količinu  u kg/lit i ukupnu nabavnu svotu... Nakon toga prijeđite u novi red  i isključite ovu opciju ukoliko Vam više ne treba.", false, false, "", false);

            }
        }

        /// <summary>
        /// Writes only the header table to an XML file at a fixed path. If the write throws, the
        /// success message is never shown.
        /// </summary>
        private void button3_Click_1(object sender, EventArgs e)
        {
            almeNixBazaDataSet.PRIMKA_KALKULACIJA.WriteXml("c:\\Creator\\primka.xml");
            Konstante.porukaUpozorenja(Konstante.GetTranslation("ExportOfReceiptSucceeded"));
        }



        /// <summary>
        /// Prints the receipt for idKalkulacije through IspisUgostiteljstvo, with null as the
        /// second argument.
        /// </summary>
        private void ispisNaMaliPosPisac()
        {
            new IspisUgostiteljstvo().ispisPrimke(idKalkulacije, null);
        }
        private void button3_Click_2(object sender, EventArgs e)
        {
            ispisNaMaliPosPisac();
        }

        /// <summary>
        /// Spreads the sum of transport, forwarding, customs and other dependent costs over the
        /// detail rows. Unparsable text boxes count as 0 through TryParse. izmjenaPodatakaDetalji
        /// is raised for the whole run and cleared at the end.
        /// </summary>
        private void buttonRazdijeliIznosCarineTransportaISpedicijeJednakomjernoNaSveNabavneCijene_Click(object sender, EventArgs e)
        {
            izmjenaPodatakaDetalji = true;

            double transport;
            double.TryParse(tRANSPORTTextBox.Text, out transport);
            double spedicija;
            double.TryParse(sPEDICIJATextBox.Text, out spedicija);
            double carina;
            double.TryParse(cARINATextBox.Text, out carina);
            double zavisniNabavni;
            double.TryParse(zAVISNI_OSTALOTextBox.Text, out zavisniNabavni);

            double ukupnoNabavnaBezZavisnih = 0;

            double ukupnoKomada = 0;

            double ukupnoTroskovaZaRazdijeliti = 0;
            
            for (int i = 0; i < pRIMKA_KALKULACIJE_DETALJIDataGridView.Rows.Count; i++)
            {
                ukupnoNabavnaBezZavisnih += Convert.ToDouble(pRIMKA_KALKULACIJE_DETALJIDataGridView.Rows[i].Cells["NABAVNA_UKUPNO_BEZ_ZAVISNIH"].Value);
                ukupnoKomada += Convert.ToDouble(pRIMKA_KALKULACIJE_DETALJIDataGridView.Rows[i].Cells["KOL"].Value);
            }

            ukupnoTroskovaZaRazdijeliti = transport + spedicija + carina + zavisniNabavni;

            // Distribution runs only when both the base total and the costs are nonzero. This also
            // keeps the value split from dividing by a zero base total.
            if (ukupnoNabavnaBezZavisnih != 0 && ukupnoTroskovaZaRazdijeliti != 0)
            {
                DialogResult odabranoRaspodijeleni = Konstante.porukaUpozorenjaYes_No(Konstante.GetTranslation("IfYouWantToSplitTheDependentCostsByQuantitiesPressYesIfYouWantToSplitCostsByValuePressNo"),
                    true,
                        "DA", "NE"
                    );

                // No splits by value: each row gets its base share of the costs. With costs of 30
                // and row bases of 100 and 200, the rows get 10 and 20.
                if (odabranoRaspodijeleni == DialogResult.No)
                {
                    for (int i = 0; i < pRIMKA_KALKULACIJE_DETALJIDataGridView.Rows.Count; i++)
                    {
                        DataGridViewRow r = pRIMKA_KALKULACIJE_DETALJIDataGridView.Rows[i];
                        if (r == null || r.Cells[1].Value == null)
                        {
                            continue;
                        }
                        else
                        {

                            double nabavnaUkupnoBezZavinih = Convert.ToDouble(r.Cells["NABAVNA_UKUPNO_BEZ_ZAVISNIH"].Value);
                            double iznos = nabavnaUkupnoBezZavinih / ukupnoNabavnaBezZavisnih * ukupnoTroskovaZaRazdijeliti;
                            r.Cells["ZAVISNI_TROSKOVI"].Value = iznos;

                            this.Cursor = Cursors.WaitCursor;
                            // The total with dependent costs is the base plus the row's share, and
                            // the unit price is that total divided by KOL. The margin and then the
                            // VAT and sale price are recomputed from these values, and errors in
                            // the VAT step are ignored.
                            r.Cells["NABAVNA_UKUPNO"].Value = Convert.ToDouble(r.Cells["NABAVNA_UKUPNO_BEZ_ZAVISNIH"].Value) + Convert.ToDouble(r.Cells["ZAVISNI_TROSKOVI"].Value);
                            r.Cells["NABAVNA_JEDINICNO"].Value = Convert.ToDouble(r.Cells["NABAVNA_UKUPNO"].Value) / Convert.ToDouble(r.Cells["KOL"].Value);
                            izracunajMarzu(r);

                            try
                            {
                                izracunajPDVProdajnuISveukupno(r);
                            }
                            catch (Exception)
                            {
                            }
                            this.Cursor = Cursors.Default;
                        }
                    }
                }
            else
            {
                    // Any other answer splits by quantity: each row gets costs divided by total
                    // quantity, times its own KOL. With costs of 30 and quantities of 1 and 2, the
                    // rows get 10 and 20. The variable is named after the base total but holds
                    // KOL.
                    for (int i = 0; i < pRIMKA_KALKULACIJE_DETALJIDataGridView.Rows.Count; i++)
                    {
                        this.Cursor = Cursors.WaitCursor;
                        DataGridViewRow r = pRIMKA_KALKULACIJE_DETALJIDataGridView.Rows[i];
                        if (r == null || r.Cells[1].Value == null)
                        {
                            continue;
                        }
                        else
                        {

                            double nabavnaUkupnoBezZavinih = Convert.ToDouble(r.Cells["KOL"].Value);
                            double iznos = ukupnoTroskovaZaRazdijeliti / ukupnoKomada * nabavnaUkupnoBezZavinih;
                            r.Cells["ZAVISNI_TROSKOVI"].Value = iznos;

                           
                            r.Cells["NABAVNA_UKUPNO"].Value = Convert.ToDouble(r.Cells["NABAVNA_UKUPNO_BEZ_ZAVISNIH"].Value) + Convert.ToDouble(r.Cells["ZAVISNI_TROSKOVI"].Value);
                            r.Cells["NABAVNA_JEDINICNO"].Value = Convert.ToDouble(r.Cells["NABAVNA_UKUPNO"].Value) / Convert.ToDouble(r.Cells["KOL"].Value);
                            izracunajMarzu(r);

                            try
                            {
                                izracunajPDVProdajnuISveukupno(r);
                            }
                            catch (Exception)
                            {
                            }
                            this.Cursor = Cursors.Default;
                        }
                    }
                }


            }
            izmjenaPodatakaDetalji = false;
        }

        /// <summary>
        /// Copies the combo's selected value into the bound text box, whose TextChanged handler
        /// then updates izabranoSkladiste. A null selection is ignored.
        /// </summary>
        private void sKLADISTEComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (u_sKLADISTEComboBox.SelectedValue != null)
                u_SKLADISTETextBox.Text = u_sKLADISTEComboBox.SelectedValue.ToString();
        }

        /// <summary>
        /// The same as the receiving combo, but for the issuing warehouse text box.
        /// </summary>
        private void sKLADISTEComboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (sa_sKLADISTEComboBox1.SelectedValue != null)
                sA_SKLADISTATextBox.Text = sa_sKLADISTEComboBox1.SelectedValue.ToString();
        }

        /// <summary>
        /// For receipt, opening-balance and consignment kinds, the chosen warehouse is the
        /// receiving one; the other kinds take it from the issuing field. Non-numeric text other
        /// than empty throws here.
        /// </summary>
        private void u_SKLADISTETextBox_TextChanged(object sender, EventArgs e)
        {
            u_sKLADISTEComboBox.SelectedValue = u_SKLADISTETextBox.Text;

            if ((vrsta == Konstante.primkaVrstaPrimka || vrsta == Konstante.primkaVrstaPrimkaPocetnoStanje || vrsta == Konstante.primkaVrstaPrimkaKomisija) && !String.IsNullOrEmpty(u_SKLADISTETextBox.Text))
            {
                this.izabranoSkladiste = Convert.ToInt32(u_SKLADISTETextBox.Text);
            }

        }

        /// <summary>
        /// For the three receiving kinds, the issuing warehouse only syncs its combo. Every other
        /// kind takes izabranoSkladiste from this text. Unlike the receiving handler, empty text is
        /// not filtered out before Convert.ToInt32.
        /// </summary>
        private void sA_SKLADISTATextBox_TextChanged(object sender, EventArgs e)
        {
            sa_sKLADISTEComboBox1.SelectedValue = sA_SKLADISTATextBox.Text;

            if (vrsta == Konstante.primkaVrstaPrimka || vrsta == Konstante.primkaVrstaPrimkaPocetnoStanje || vrsta == Konstante.primkaVrstaPrimkaKomisija)
            {
            }
            else
            {
                this.izabranoSkladiste = Convert.ToInt32(sA_SKLADISTATextBox.Text);
            }

        }

        /// <summary>
        /// Works like buttonReport_Click but opens the report form that includes dependent costs,
        /// FormIspisKalkulacijeEUR.
        /// </summary>
        private void buttonIspisSaZavisnim_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            Application.DoEvents();

            try
            {
                FormIspisKalkulacijeEUR fik = new FormIspisKalkulacijeEUR(Convert.ToInt32(iD_KALKULACIJETextBox.Text), vrsta);
              
                fik.TopMost = true;
                fik.Show();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Disposes the designer's component container only when disposing, then lets the base form
        /// release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
