/*
 * Holds the state of a simplified goods-receipt entry form and handles its item grid and header
 * fields. The constructor binds the dataset and gives KalkulacijeZaglavlje a callback that returns
 * the current document id. loadDetalji fills the items for idKalkulacije, and while it runs the
 * loading flag makes the row, date and column-chooser handlers ignore the fill. Totals are summed
 * straight from the grid's cells, so they reflect whatever the rows show when they run. A
 * five-minute timer only raises a flag, and the save happens on the next row change. The
 * validating, painting and mouse handlers share cellInError and errorTooltip to show a
 * number-entry error beside the cell.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Timers;
using System.Windows.Forms;

namespace AlmeNix
{
    /// <summary>
    /// Jednostavniji unos primke: stanje dokumenta, konstruktor, ukupni iznosi i događaji tablice stavki.
    /// </summary>
    public partial class FormKalkulacijeJednostavnijiUnos
    {
        /// <summary>
        /// Document kind. It is shown as the header and window title, and through ulazniDokument it
        /// decides which warehouse field drives izabranoSkladiste.
        /// </summary>
        private readonly string vrsta;
        /// <summary>
        /// Year given to documents created here, such as the reversal made in stornoDokumenta. It
        /// starts as the current year.
        /// </summary>
        private int godina = DateTime.Now.Year;
        private readonly int god;
        /// <summary>
        /// Passed to the header table's Fill when the document list is reloaded after a reversal.
        /// </summary>
        private readonly long idKalkulacijeForEdit;
        /// <summary>
        /// Id of the open document, or -1 for none. The save, sync, report, reversal, import,
        /// stock-fill and export actions return early while it is negative.
        /// </summary>
        private long idKalkulacije = -1;
        private long stariIdKalkulacije = -1;
        /// <summary>
        /// Last item looked up. CellEndEdit copies its description only when its id equals the code
        /// in the edited cell. The cost split keeps the previous value when a lookup finds nothing.
        /// </summary>
        private Materijal m;
        /// <summary>
        /// While true the document counts as posted: syncing again only saves, and picking items,
        /// importing a transfer and adding stock rows are refused.
        /// </summary>
        private bool primkaSinhroniziranaSaSkladistem;
        /// <summary>
        /// Warehouse whose stock buttonSveSaStanjaSkladista reads. It is set from the receiving
        /// field for incoming kinds and from the source field for all other kinds.
        /// </summary>
        private int izabranoSkladiste = PodaciOTvrtci.DEFAULT_SKLADISTE;
        private double brojPovratnihNaknada;
        /// <summary>
        /// True only while rows are added to the item table in bulk (transfer import, stock fill),
        /// and cleared right after.
        /// </summary>
        private bool upisivanjeNovih;
        /// <summary>
        /// Starts true, so events raised while the form is built are ignored by every handler that
        /// checks it.
        /// </summary>
        private bool loading = true;
        /// <summary>
        /// Marks unsaved item changes. Closing the form asks to save only while it is set, and each
        /// save path clears it.
        /// </summary>
        private bool dodaneIliIzmjenjeneNekeStavke;
        /// <summary>Novi dokumenti imaju označen nabavni PDV 0 (uvoz: PDV se ne obračunava na ulaznom računu).</summary>
        private readonly bool nabavniPDV_0;
        private readonly bool samoDodavanjeNovih = false;
        private readonly bool dozvoliPromjenuCiljnogSkladista = false;
        /// <summary>Usklađivanje se skuplja u naredbe (commands) i izvršava u jednoj transakciji.</summary>
        private readonly bool useCommands = true;
        /// <summary>
        /// SQL statements collected for one synchronization. The list is replaced with an empty one
        /// at the start of each attempt.
        /// </summary>
        private List<string> commands = new List<string>();
        /// <summary>
        /// Stays -1 unless a sync step sets it. When it is set, the inventory-book posting gets the
        /// next id and ordinal after it.
        /// </summary>
        private long currentKPId = -1;
        private long currentKPRedniBroj = -1;
        /// <summary>
        /// Starting label position last chosen in FormBrojEtiketa.
        /// </summary>
        private int pozicija = 1;
        private readonly List<string> zaObracunTecaja = new List<string>();
        /// <summary>
        /// Names of columns whose edited text must parse as a number; CellValidating checks them.
        /// </summary>
        private readonly List<string> stupciKojiMorajuSadrzavatiBrojeveValidacija = new List<string>();
        /// <summary>
        /// Columns whose visibility the column chooser leaves unchanged.
        /// </summary>
        private readonly List<string> stupciKojiSeNeMoguSakriti = new List<string>();

        /// <summary>
        /// Grid position of the cell showing the number error. The value (-2, -2) lies outside
        /// every index the grid reports, because header cells use -1, so it matches no cell.
        /// </summary>
        private Point cellInError = new Point(-2, -2);
        /// <summary>
        /// Created on the first failed number check and disposed when that edit ends. Its Active
        /// flag records whether it is currently showing.
        /// </summary>
        private ToolTip errorTooltip;
        private readonly string errorCell = Konstante.GetTranslation("MessageInCurrentFieldYouMustEnterNumber");
        private System.Timers.Timer myTimer;
        /// <summary>
        /// Marked volatile because Elapsed runs on a thread-pool thread, while RowValidated reads
        /// the flag on the UI thread.
        /// </summary>
        private volatile bool timerElapsed;
        /// <summary>
        /// Interval in seconds. startLogging multiplies it by 1000, so 300 becomes 300000 ms, which
        /// is five minutes.
        /// </summary>
        private const int interval = 300;

        private readonly MaterijaliManager materijaliManager = new MaterijaliManager();
        private readonly StanjeSkladistaManager ssm = new StanjeSkladistaManager();
        private readonly CjenikMaterijalaManager cjenikMaterijala = new CjenikMaterijalaManager();
        private readonly KnjigaPopisaManager knjigaPopisaManager = new KnjigaPopisaManager();
        private readonly NormativiManager normativiManager = new NormativiManager();
        private readonly RadoviManager radoviManager = new RadoviManager();
        private readonly PrimkaManager pm = new PrimkaManager();
        /// <summary>
        /// Returns the same instance as pm.
        /// </summary>
        private PrimkaManager prma { get { return pm; } }

        /// <param name="vrsta">vrsta dokumenta (Konstante.primkaVrsta...)</param>
        /// <param name="nabavniPDV_0">novi dokumenti bez nabavnog PDV-a (primke uvoza)</param>
        /// <param name="god">godina dokumenata; -1 pita korisnika</param>
        /// <param name="idKalkulacijeForEdit">veći od 0: otvara se samo taj dokument</param>
        public FormKalkulacijeJednostavnijiUnos(string vrsta, bool nabavniPDV_0, int god = -1, long idKalkulacijeForEdit = -1)
        {
            this.vrsta = vrsta;
            this.nabavniPDV_0 = nabavniPDV_0;
            this.god = god;
            this.idKalkulacijeForEdit = idKalkulacijeForEdit;
            InitializeComponent();
            labelHeader.Text = vrsta;
            Text = vrsta;
            // New header rows default both warehouse columns to the company's default warehouse,
            // so a new document starts with a source and a target.
            almeNixBazaDataSet.PRIMKA_KALKULACIJA.Columns["U_SKLADISTE"].DefaultValue = PodaciOTvrtci.DEFAULT_SKLADISTE;
            almeNixBazaDataSet.PRIMKA_KALKULACIJA.Columns["SA_SKLADISTA"].DefaultValue = PodaciOTvrtci.DEFAULT_SKLADISTE;
            // Every new item row, whether created by the grid or by code, passes through
            // novaStavka.
            almeNixBazaDataSet.PRIMKA_KALKULACIJE_DETALJI.TableNewRow += novaStavka;
            iD_KALKULACIJETextBox.TextChanged += (s, e) => odaberiOsobe();
            // With DeleteItem set to null, the header navigator's delete button no longer removes
            // documents on its own.
            pRIMKA_KALKULACIJABindingNavigator.DeleteItem = null;
            // The last argument is a lambda, so KalkulacijeZaglavlje reads idKalkulacije at the
            // moment it needs it, not the -1 it holds now.
            KalkulacijeZaglavlje.povezi(this, groupBox1, bindingNavigatorAddNewItem, bindingNavigatorAddNewItem1, pRIMKA_KALKULACIJE_DETALJIBindingSource, pRIMKA_KALKULACIJE_DETALJIDataGridView,
                () => idKalkulacije);
        }

        /// <summary>Izbor zaposlenih i dobavljača prema id-jevima iz polja dokumenta.</summary>
        private void odaberiOsobe()
        {
            odaberiPoId(comboBoxPrimio, pRIMIOTextBox);
            odaberiPoId(comboBoxKalkulirao, kALKULIRAOTextBox);
            odaberiPoId(comboBoxOdobrio, oDOBRIOTextBox);
            odaberiPoId(comboBoxDobavljaci, dOBAVLJAČTextBox);
        }

        /// <summary>Nova stavka preuzima rabate prethodne, da se rabat cijelog dokumenta upisuje samo jednom.</summary>
        private void novaStavka(object sender, System.Data.DataTableNewRowEventArgs e)
        {
            // TableNewRow fires while the new row is still detached, so the last non-deleted row
            // in Rows is the previous item. On an empty table nothing is copied.
            System.Data.DataRow prethodna = e.Row.Table.Rows.Cast<System.Data.DataRow>().LastOrDefault(r => r.RowState != System.Data.DataRowState.Deleted);
            if (prethodna != null)
            {
                e.Row["RABAT"] = prethodna["RABAT"];
                e.Row["PORABAT"] = prethodna["PORABAT"];
            }
        }

        private void loadDetalji()
        {
            // The flag is set around Fill so that handlers checking loading ignore the rows
            // arriving. The long id is cast to int for the adapter.
            loading = true;
            pRIMKA_KALKULACIJE_DETALJITableAdapter.Fill(almeNixBazaDataSet.PRIMKA_KALKULACIJE_DETALJI, (int)idKalkulacije);
            loading = false;
            // Scrolls to the end of the list, where new items are entered.
            if (pRIMKA_KALKULACIJE_DETALJIDataGridView.Rows.Count > 0)
                pRIMKA_KALKULACIJE_DETALJIDataGridView.FirstDisplayedScrollingRowIndex = pRIMKA_KALKULACIJE_DETALJIDataGridView.Rows.Count - 1;
        }

        #region Ukupni iznosi
        /// <summary>
        /// Sums a column over the grid rows. DBNull cells count as 0, and the new-entry row is
        /// included unless bezPraznogReda is set. Example: cells 10, empty and 5.5 give 15.5.
        /// </summary>
        private double zbroj(string stupac, bool bezPraznogReda = false)
        {
            double s = 0;
            foreach (DataGridViewRow row in pRIMKA_KALKULACIJE_DETALJIDataGridView.Rows)
            {
                if (bezPraznogReda && row.IsNewRow) continue;
                s += Convert.ToDouble(row.Cells[stupac].Value is DBNull ? 0 : row.Cells[stupac].Value);
            }
            return s;
        }

        /// <summary>
        /// This and the next two methods round their column's sum with Konstante.zaokruzi and show
        /// it with two decimals, the new-entry row included.
        /// </summary>
        private void izracunajSveukupno()
        {
            sVEUKUPNOTextBox.Text = Konstante.vratiStringSDvijeDecimale(Konstante.zaokruzi(zbroj("PRODAJNA_UKUPNO")), false);
        }

        private void izracunajUkupnoProdajna()
        {
            uKUPNO_PRODAJNATextBox.Text = Konstante.vratiStringSDvijeDecimale(Konstante.zaokruzi(zbroj("BP_UKUPNO")), false);
        }

        private void izracunajProdajniPdv()
        {
            pDV_PRODAJNATextBox.Text = Konstante.vratiStringSDvijeDecimale(Konstante.zaokruzi(zbroj("PDV")), false);
        }

        /// <summary>
        /// Unlike the selling totals, this excludes the new-entry row and returns the unrounded sum
        /// to the caller.
        /// </summary>
        private double izracunajUkupnoNabavna()
        {
            double ukupno = zbroj("NABAVNA_UKUPNO", true);
            uKUPNO_NABAVNATextBox.Text = Konstante.vratiStringSDvijeDecimale(Konstante.zaokruzi(ukupno), false);
            return ukupno;
        }

        /// <summary>
        /// Nabavni PDV po stopama stavki (STOPA_PDVA je udio, npr. 0.25) na nabavnu vrijednost stavke; s označenim
        /// nabavnim PDV-om 0 sva nabavna vrijednost ide u osnovicu stope 0. Porezi skupljaju osnovice i iznose po stopi
        /// za pretporez.
        /// </summary>
        private double izracunajNabavniPdv(out Porezi porezi)
        {
            // A fresh Porezi on each call, so rates from an earlier calculation do not accumulate.
            porezi = new Porezi();
            double pdvNabavna = 0;
            foreach (DataGridViewRow row in pRIMKA_KALKULACIJE_DETALJIDataGridView.Rows)
            {
                if (row.IsNewRow) continue;
                double osnovica = Convert.ToDouble(row.Cells["NABAVNA_UKUPNO"].Value is DBNull ? 0 : row.Cells["NABAVNA_UKUPNO"].Value);
                // Example: a base of 200 at rate 0.25 gives 50. With the zero-VAT checkbox set,
                // the rate is 0 for every row, so the whole 200 goes to rate 0 with no VAT.
                double stopa = nABAVNI_PDV_0CheckBox.Checked ? 0 : Convert.ToDouble(row.Cells["STOPA_PDVA"].Value is DBNull ? 0 : row.Cells["STOPA_PDVA"].Value);
                double pdv = osnovica * stopa;
                pdvNabavna += pdv;
                // The rate key is the rate times 100, rounded to two places: 0.25 becomes 25 and
                // 0.13 becomes 13.
                porezi.dodajPorez(Konstante.PDV, Math.Round(stopa * 100, 2), osnovica, pdv);
            }
            // Shown without Konstante.zaokruzi, unlike the other totals.
            pDV_NABAVNATextBox.Text = Konstante.vratiStringSDvijeDecimale(pdvNabavna, false);
            return pdvNabavna;
        }

        /// <summary>Ukupna masa stavki (masa artikla puta količina) za Intrastat, prikazana samo administratoru.</summary>
        private void izracunajUkupnuMasuZaIntrastat()
        {
            // Returns at once while the label is hidden, so no item lookups run for users who
            // cannot see it.
            if (!labelUkupnaMasa.Visible)
                return;
            double masa = 0;
            foreach (DataGridViewRow row in pRIMKA_KALKULACIJE_DETALJIDataGridView.Rows)
            {
                // Rows without an item code are skipped, and codes not found add nothing. Example:
                // mass 0.78 times 10 pieces adds 7.8.
                if (row.IsNewRow || row.Cells["ID_MATERIJALA"].Value == null) continue;
                Materijal mat = materijaliManager.vratiMaterijalKaoObjekt(row.Cells["ID_MATERIJALA"].Value.ToString(), false);
                if (mat != null)
                    masa += mat.Masa * Convert.ToDouble(row.Cells["KOLICINA"].Value is DBNull ? 0 : row.Cells["KOLICINA"].Value);
            }
            labelUkupnaMasa.Text = "Ukupna masa(kg): " + Konstante.vratiStringSDvijeDecimale(masa, false);
        }

        private void checkBoxRacunajUkupne_CheckedChanged(object sender, EventArgs e)
        {
            // A null sender lets code force the recalculation even while the checkbox is cleared.
            if (checkBoxRacunajUkupne.Checked || sender == null)
            {
                Cursor = Cursors.WaitCursor;
                izracunajUkupneCijene();
                izracunajUkupnuMasuZaIntrastat();
                Cursor = Cursors.Default;
            }
            else
            {
                // Clearing the checkbox only shows a warning; nothing is recalculated here.
                Konstante.porukaUpozorenja(Konstante.GetTranslation("YouMarkedTheItemsEntryWithoutCalculatingTheTotalPrice"));
            }
        }
        #endregion

        #region Automatsko spremanje
        private void startLogging()
        {
            // A System.Timers.Timer repeats by default, so the flag is raised again after every
            // interval.
            myTimer = new System.Timers.Timer(interval * 1000);
            myTimer.Elapsed += new ElapsedEventHandler(DisplayTimeEvent);
            myTimer.Start();
        }

        public void DisplayTimeEvent(object source, ElapsedEventArgs e)
        {
            // Only sets the flag. Form controls are not touched from the timer's thread.
            timerElapsed = true;
        }

        /// <summary>Nakon isteka intervala, pri prvoj promjeni retka spremaju se zaglavlje i stavke (bez skladišta).</summary>
        private void pRIMKA_KALKULACIJE_DETALJIDataGridView_RowValidated(object sender, DataGridViewCellEventArgs e)
        {
            // While loading, or with no document, it returns and leaves the flag set, so the first
            // eligible row change saves.
            if (!timerElapsed || loading || idKalkulacije < 0)
                return;
            // The flag is cleared before saving, so the next save waits for another tick.
            timerElapsed = false;
            spremiZaglavljeIStavke();
            dodaneIliIzmjenjeneNekeStavke = false;
        }
        #endregion

        #region Tablica stavki
        /// <summary>Prazan redak tablice (ključ i veza na dokument dolaze iz novaStavka): jedna etiketa.</summary>
        private void pRIMKA_KALKULACIJE_DETALJIDataGridView_DefaultValuesNeeded(object sender, DataGridViewRowEventArgs e)
        {
            // A new row starts with a label count of 1, which label printing uses when it prints
            // by count.
            e.Row.Cells["BROJ_ETIKETA_ZA_ISPISATI"].Value = 1;
        }

        /// <summary>
        /// Brojčani stupci moraju sadržavati broj; upisana šifra artikla koje nema u bazi otvara popis artikala s tom šifrom,
        /// a izabrani artikl zamjenjuje upisanu šifru.
        /// </summary>
        private void pRIMKA_KALKULACIJE_DETALJIDataGridView_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // Only edits made in the cell editor are checked; values set from code pass without
            // this check.
            if (!pRIMKA_KALKULACIJE_DETALJIDataGridView.IsCurrentCellInEditMode)
                return;
            string stupac = pRIMKA_KALKULACIJE_DETALJIDataGridView.Columns[e.ColumnIndex].Name;
            string vrijednost = Convert.ToString(e.FormattedValue).Trim();
            // An empty code passes. An unknown code opens the item list for the typed text, and
            // the cell stays in edit whatever is chosen.
            if (stupac == "ID_MATERIJALA" && vrijednost != string.Empty && !materijaliManager.materijalJeVecUBazi(vrijednost))
            {
                FormMaterijali f = new FormMaterijali(vrijednost);
                if (f.ShowDialog() == DialogResult.OK && Posrednik.materijal != null)
                    pRIMKA_KALKULACIJE_DETALJIDataGridView.EditingControl.Text = Posrednik.materijal.MaterijalID;
                else
                    Konstante.porukaUpozorenja(String.Format(Konstante.GetTranslation("ItemWithCodeIsNotInTheBase"), vrijednost));
                // Mono commits the value it parsed before this check, so a chosen item stays in the cell until it is left again.
                e.Cancel = true;
                return;
            }
            double broj;
            // The plus sign is removed first, so "+12" is accepted as 12, while empty text or "1a"
            // fails.
            if (stupciKojiMorajuSadrzavatiBrojeveValidacija.Contains(stupac) && !double.TryParse(vrijednost.Replace("+", ""), out broj))
            {
                DataGridViewCell cell = pRIMKA_KALKULACIJE_DETALJIDataGridView[e.ColumnIndex, e.RowIndex];
                cell.ErrorText = errorCell;
                // Tag keeps the cell's original padding. It is saved only the first time, so a
                // repeated failure does not store the widened padding.
                if (cell.Tag == null)
                {
                    cell.Tag = cell.Style.Padding;
                    // Eighteen pixels of right padding leave room for the error icon that
                    // CellPainting draws.
                    cell.Style.Padding = new Padding(0, 0, 18, 0);
                    cellInError = new Point(e.ColumnIndex, e.RowIndex);
                }
                if (errorTooltip == null)
                {
                    // The tooltip starts inactive; CellMouseMove shows it when the pointer is over
                    // the error cell.
                    errorTooltip = new ToolTip();
                    errorTooltip.InitialDelay = 0;
                    errorTooltip.ReshowDelay = 0;
                    errorTooltip.Active = false;
                }
                // Cancelling keeps the cell in edit mode until a number is entered or the edit is
                // abandoned.
                e.Cancel = true;
            }
        }

        /// <summary>Nakon unosa šifre upisuje se naziv artikla; ćelija s greškom vraća svoj izgled.</summary>
        private void pRIMKA_KALKULACIJE_DETALJIDataGridView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewCell cell = pRIMKA_KALKULACIJE_DETALJIDataGridView[e.ColumnIndex, e.RowIndex];
            // The description comes from m only when m is the item whose code the cell now holds;
            // otherwise it is left as it was.
            if (pRIMKA_KALKULACIJE_DETALJIDataGridView.Columns[e.ColumnIndex].Name == "ID_MATERIJALA" && cell.Value != null && m != null && m.MaterijalID == cell.Value.ToString())
                pRIMKA_KALKULACIJE_DETALJIDataGridView.Rows[e.RowIndex].Cells["MATERIJAL_OPIS"].Value = m.MaterijalOpis;
            // Clearing the error restores the padding, forgets the cell and disposes the tooltip,
            // so the next error creates a fresh one.
            if (cell.ErrorText != String.Empty)
            {
                cell.ErrorText = String.Empty;
                cellInError = new Point(-2, -2);
                if (cell.Tag != null)
                    cell.Style.Padding = (Padding)cell.Tag;
                if (errorTooltip != null)
                {
                    errorTooltip.Hide(pRIMKA_KALKULACIJE_DETALJIDataGridView);
                    errorTooltip.Dispose();
                    errorTooltip = null;
                }
            }
        }

        private void pRIMKA_KALKULACIJE_DETALJIDataGridView_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Custom painting applies only while the current cell has an uncommitted edit and this
            // cell carries error text.
            if (pRIMKA_KALKULACIJE_DETALJIDataGridView.IsCurrentCellDirty && !String.IsNullOrEmpty(e.ErrorText))
            {
                // The cell is drawn without its icon, then the icon alone is drawn 18 px to the
                // right inside a saved graphics state. Closing that state keeps the shift out of
                // later painting, and Handled stops the default drawing.
                e.Paint(e.ClipBounds, DataGridViewPaintParts.All & ~DataGridViewPaintParts.ErrorIcon);
                GraphicsContainer container = e.Graphics.BeginContainer();
                e.Graphics.TranslateTransform(18, 0);
                e.Paint(ClientRectangle, DataGridViewPaintParts.ErrorIcon);
                e.Graphics.EndContainer(container);
                e.Handled = true;
            }
        }

        private void pRIMKA_KALKULACIJE_DETALJIDataGridView_CellMouseMove(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Active is checked so the tooltip is shown once per visit, not on every mouse move.
            if (errorTooltip != null && cellInError.X == e.ColumnIndex && cellInError.Y == e.RowIndex)
            {
                DataGridViewCell cell = pRIMKA_KALKULACIJE_DETALJIDataGridView[e.ColumnIndex, e.RowIndex];
                if (cell.ErrorText != String.Empty && !errorTooltip.Active)
                {
                    errorTooltip.Show(cell.ErrorText, pRIMKA_KALKULACIJE_DETALJIDataGridView);
                    errorTooltip.Active = true;
                }
            }
        }

        private void pRIMKA_KALKULACIJE_DETALJIDataGridView_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            // Hides the tooltip only when it is showing for the cell the pointer leaves.
            if (errorTooltip != null && errorTooltip.Active && cellInError.X == e.ColumnIndex && cellInError.Y == e.RowIndex)
            {
                errorTooltip.Hide(pRIMKA_KALKULACIJE_DETALJIDataGridView);
                errorTooltip.Active = false;
            }
        }

        private void pRIMKA_KALKULACIJE_DETALJIDataGridView_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Only commit errors on stored rows are handled here; other contexts and the new-entry
            // row are left to the grid's default behaviour.
            if (e.Context == DataGridViewDataErrorContexts.Commit && e.RowIndex >= 0 && !pRIMKA_KALKULACIJE_DETALJIDataGridView.Rows[e.RowIndex].IsNewRow)
            {
                // The edit ends first, or removing the row commits it again; Mono's grid alone would drop only its row.
                pRIMKA_KALKULACIJE_DETALJIDataGridView.CancelEdit();
                pRIMKA_KALKULACIJE_DETALJIBindingSource.RemoveAt(e.RowIndex);
            }
        }

        private void pRIMKA_KALKULACIJE_DETALJIDataGridView_RowErrorTextChanged(object sender, DataGridViewRowEventArgs e)
        {
            // Any row that gets error text, except the new-entry row, is removed after the
            // warning.
            if (e.Row.ErrorText != string.Empty && !e.Row.IsNewRow)
            {
                Konstante.porukaUpozorenja(Konstante.GetTranslation("FirstChooseTheItemInTheFirstColumnThenChangeTheAmountAndPrice"));
                pRIMKA_KALKULACIJE_DETALJIDataGridView.Rows.RemoveAt(e.Row.Index);
            }
        }

        /// <summary>Nakon brisanja stavke računaju se ukupni iznosi preostalih.</summary>
        private void bindingNavigatorDeleteItem1_Click(object sender, EventArgs e)
        {
            // Marks the change so that closing will offer to save, then recomputes the totals for
            // the remaining rows.
            dodaneIliIzmjenjeneNekeStavke = true;
            izracunajUkupneCijene();
        }

        /// <summary>Artikl s popisa artikala u trenutnu stavku.</summary>
        private void toolStripButton3_Click(object sender, EventArgs e)
        {
            DataGridViewRow red = pRIMKA_KALKULACIJE_DETALJIDataGridView.CurrentRow;
            // Refused when there is no current row or the document is synchronized; the same
            // warning covers both cases.
            if (red == null || primkaSinhroniziranaSaSkladistem)
            {
                Konstante.porukaUpozorenja(Konstante.GetTranslation("FirstClickOnTheLineAndThenChooseTheItem"));
                return;
            }
            FormMaterijali f = new FormMaterijali();
            if (f.ShowDialog() == DialogResult.OK && Posrednik.materijal != null)
            {
                // The current cell moves to the code column of that row before both cells are
                // written.
                pRIMKA_KALKULACIJE_DETALJIDataGridView.CurrentCell = red.Cells["ID_MATERIJALA"];
                red.Cells["ID_MATERIJALA"].Value = Posrednik.materijal.MaterijalID;
                red.Cells["MATERIJAL_OPIS"].Value = Posrednik.materijal.MaterijalOpis;
            }
        }

        private void FormKalkulacijeJednostavnijiUnos_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter opens the list only in an empty code cell of the focused grid, so a filled
            // cell keeps Enter's usual behaviour.
            if (Konstante.enterPritisnut(e) && pRIMKA_KALKULACIJE_DETALJIDataGridView.Focused && pRIMKA_KALKULACIJE_DETALJIDataGridView.CurrentCell != null
                && pRIMKA_KALKULACIJE_DETALJIDataGridView.CurrentCell.OwningColumn.Name == "ID_MATERIJALA" && pRIMKA_KALKULACIJE_DETALJIDataGridView.CurrentCell.Value == null)
            {
                toolStripButton3_Click(sender, e);
            }
        }

        private void FormKalkulacije_KeyDown(object sender, KeyEventArgs e)
        {
            // Insert opens the list with no cell check; toolStripButton3_Click still requires a
            // current row.
            if (Konstante.InsertPritisnut(e))
                toolStripButton3_Click(sender, e);
        }

        private void checkBoxPreracunavajIzTegliU_KG_CheckedChanged(object sender, EventArgs e)
        {
            // The explanation appears only when the option is switched on.
            if (checkBoxPreracunavajIzTegliU_KG.Checked)
                Konstante.porukaUpozorenjaVelika("Na ulaznoj fakturi je cijena po ambalaži (npr. teglica od 0,78 kg), a artikl se zaprima u kg. Upišite broj teglica i cijenu po teglici; "
                    + "program će pitati stvarnu težinu teglice i preračunati količinu i cijenu. Nakon toga isključite ovu opciju.", false, false, "", false);
        }

        /// <summary>Izbor prikazanih stupaca tablice stavki; izbor se pamti u bazi.</summary>
        private void checkedListBoxPrikazaniStupci_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignored while loading, so checks set during form setup do not rewrite the stored
            // column list.
            if (loading)
                return;
            List<string> vidljivi = new List<string>();
            foreach (DataGridViewColumn col in pRIMKA_KALKULACIJE_DETALJIDataGridView.Columns)
            {
                // Columns are matched to list items by header text. A column missing from the list
                // keeps its visibility, but it is still saved if it is visible.
                int i = checkedListBoxPrikazaniStupci.Items.IndexOf(col.HeaderText);
                if (i >= 0 && !stupciKojiSeNeMoguSakriti.Contains(col.Name))
                    col.Visible = checkedListBoxPrikazaniStupci.GetItemChecked(i);
                if (col.Visible)
                    vidljivi.Add(col.Name);
            }
            DataManager.upisiVidljiveStupce("PRIMKA_KALKULACIJE_DETALJI", vidljivi.ToArray());
        }

        private void checkedListBoxPrikazaniStupci_MouseEnter(object sender, EventArgs e)
        {
            checkedListBoxPrikazaniStupci.BringToFront();
            // On hover the list grows to show every item plus one row; on leave it shrinks back to
            // two rows.
            checkedListBoxPrikazaniStupci.Height = checkedListBoxPrikazaniStupci.ItemHeight * (checkedListBoxPrikazaniStupci.Items.Count + 1);
        }

        private void checkedListBoxPrikazaniStupci_MouseLeave(object sender, EventArgs e)
        {
            checkedListBoxPrikazaniStupci.Height = checkedListBoxPrikazaniStupci.ItemHeight * 2;
        }
        #endregion

        #region Zaglavlje
        private void dOBAVLJAČTextBox_TextChanged(object sender, EventArgs e)
        {
            odaberiPoId(comboBoxDobavljaci, dOBAVLJAČTextBox);
        }

        private void pRIMIOTextBox_TextChanged(object sender, EventArgs e)
        {
            odaberiPoId(comboBoxPrimio, pRIMIOTextBox);
        }

        private void kALKULIRAOTextBox_TextChanged(object sender, EventArgs e)
        {
            odaberiPoId(comboBoxKalkulirao, kALKULIRAOTextBox);
        }

        private void oDOBRIOTextBox_TextChanged(object sender, EventArgs e)
        {
            odaberiPoId(comboBoxOdobrio, oDOBRIOTextBox);
        }

        /// <summary>Id-jevi zaposlenih i dobavljača su cijeli brojevi, pa se izbor traži po broju iz polja.</summary>
        private static void odaberiPoId(ComboBox combo, TextBox polje)
        {
            // Non-integer text leaves the combo's selection unchanged.
            int id;
            if (int.TryParse(polje.Text, out id))
                combo.SelectedValue = id;
        }

        private void sKLADISTEComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The value is written back only while the combo has focus, so a selection set from
            // u_SKLADISTETextBox_TextChanged does not echo back into the text box.
            if (u_sKLADISTEComboBox.SelectedValue != null && u_sKLADISTEComboBox.Focused)
                u_SKLADISTETextBox.Text = u_sKLADISTEComboBox.SelectedValue.ToString();
        }

        private void sKLADISTEComboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (sa_sKLADISTEComboBox1.SelectedValue != null && sa_sKLADISTEComboBox1.Focused)
                sA_SKLADISTATextBox.Text = sa_sKLADISTEComboBox1.SelectedValue.ToString();
        }

        private bool ulazniDokument
        {
            get
            {
                // These four kinds count as incoming; every other kind works from its source
                // warehouse.
                return vrsta == Konstante.primkaVrstaPrimka || vrsta == Konstante.primkaVrstaPrimkaPocetnoStanje
                    || vrsta == Konstante.primkaVrstaPrimkaKomisija || vrsta == Konstante.primkaVrstaProizvodnja;
            }
        }

        /// <summary>Ulazni dokumenti knjiže na skladište u koje se prima, ostali sa skladišta s kojeg se izdaje.</summary>
        private void u_SKLADISTETextBox_TextChanged(object sender, EventArgs e)
        {
            int skladiste;
            // Empty or non-numeric text is ignored, and the previous izabranoSkladiste stays.
            if (!int.TryParse(u_SKLADISTETextBox.Text, out skladiste))
                return;
            u_sKLADISTEComboBox.SelectedValue = skladiste;
            if (ulazniDokument)
                izabranoSkladiste = skladiste;
        }

        private void sA_SKLADISTATextBox_TextChanged(object sender, EventArgs e)
        {
            int skladiste;
            if (!int.TryParse(sA_SKLADISTATextBox.Text, out skladiste))
                return;
            sa_sKLADISTEComboBox1.SelectedValue = skladiste;
            if (!ulazniDokument)
                izabranoSkladiste = skladiste;
        }

        /// <summary>Datum primitka mora biti u godini dokumenta; inače se premješta u nju.</summary>
        private void dATUM_PRIJEMADateTimePicker_ValueChanged(object sender, EventArgs e)
        {
            int godinaDokumenta;
            // Returns while loading, when the year field is not a number, or when the years
            // already match.
            if (loading || !int.TryParse(gODINATextBox.Text, out godinaDokumenta) || dATUM_PRIJEMADateTimePicker.Value.Year == godinaDokumenta)
                return;
            Konstante.porukaUpozorenja(Konstante.GetTranslation(ulazniDokument ? "YouHaveEnteredTheDateOfReceptionWhereTheYearDoesNotMatchTheYearOfReceiptCalculation"
                : "YouHaveEnteredTheDateOfReceiptShipmentWhereTheYearDoesNotMatchTheYearOfTheDocument"));
            DateTime d = dATUM_PRIJEMADateTimePicker.Value;
            // Month and day are kept, with the day clamped to the month's length: the 29th of
            // February moved into a non-leap year becomes the 28th. Setting Value raises this
            // handler again, which then returns because the years match.
            dATUM_PRIJEMADateTimePicker.Value = new DateTime(godinaDokumenta, d.Month, Math.Min(d.Day, DateTime.DaysInMonth(godinaDokumenta, d.Month)));
        }

        private void buttonDobavljaci_Click(object sender, EventArgs e)
        {
            FormDobavljaci fd = new FormDobavljaci();
            bool izabran = fd.ShowDialog() == DialogResult.OK && Posrednik.dobavljac != null;
            // The table is refilled after the dialog, so suppliers added there appear in the
            // combo.
            dOBAVLJACITableAdapter.Fill(almeNixBazaDataSet.DOBAVLJACI);
            // With no supplier chosen, supplier id 1 is written.
            dOBAVLJAČTextBox.Text = izabran ? Posrednik.dobavljac.Id.ToString() : "1";
            comboBoxDobavljaci.SelectedValue = izabran ? (int)Posrednik.dobavljac.Id : 1;
        }

        /// <summary>Raspodjela prijevoza, špedicije, carine i ostalih zavisnih troškova na stavke, po količini ili vrijednosti.</summary>
        private void buttonRazdijeliIznosCarineTransportaISpedicijeJednakomjernoNaSveNabavneCijene_Click(object sender, EventArgs e)
        {
            double transport, spedicija, carina, ostalo;
            // A field that fails to parse leaves 0, so empty cost fields add nothing.
            double.TryParse(tRANSPORTTextBox.Text, out transport);
            double.TryParse(sPEDICIJATextBox.Text, out spedicija);
            double.TryParse(cARINATextBox.Text, out carina);
            double.TryParse(zAVISNI_OSTALOTextBox.Text, out ostalo);
            double troskovi = transport + spedicija + carina + ostalo;
            // Only rows with an item code take part; the new-entry row is excluded.
            List<DataGridViewRow> stavke = pRIMKA_KALKULACIJE_DETALJIDataGridView.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow && r.Cells["ID_MATERIJALA"].Value != null).ToList();
            double vrijednost = stavke.Sum(r => Convert.ToDouble(r.Cells["NABAVNA_UKUPNO_BEZ_ZAVISNIH"].Value));
            double komada = stavke.Sum(r => Convert.ToDouble(r.Cells["KOLICINA"].Value));
            // Returns when there is nothing to spread, or when value or quantity is zero, because
            // either total is a divisor below.
            if (troskovi == 0 || vrijednost == 0 || komada == 0)
                return;
            // An OK answer splits the costs by quantity; any other answer splits them by value.
            bool poKolicini = Konstante.porukaUpozorenjaYes_No(Konstante.GetTranslation("IfYouWantToSplitTheDependentCostsByQuantitiesPressYesIfYouWantToSplitCostsByValuePressNo"), true, "DA", "NE") == DialogResult.OK;
            Cursor = Cursors.WaitCursor;
            // Set for the whole loop so the cell writes skip per-cell recalculation. It is cleared
            // before the final totals.
            izmjenaPodatakaDetalji = true;
            foreach (DataGridViewRow r in stavke)
            {
                double kolicina = Convert.ToDouble(r.Cells["KOLICINA"].Value);
                // Example: costs of 30 over two items, valued 100 and 200 with 3 and 1 pieces. By
                // value the shares are 10 and 20, giving totals of 110 and 220. By quantity the
                // shares are 22.5 and 7.5.
                double udio = poKolicini ? kolicina / komada : Convert.ToDouble(r.Cells["NABAVNA_UKUPNO_BEZ_ZAVISNIH"].Value) / vrijednost;
                r.Cells["ZAVISNI_TROSKOVI"].Value = troskovi * udio;
                r.Cells["NABAVNA_UKUPNO"].Value = Convert.ToDouble(r.Cells["NABAVNA_UKUPNO_BEZ_ZAVISNIH"].Value) + troskovi * udio;
                // The unit purchase price is the new total divided by the quantity, so 110 over 2
                // pieces gives 55. A zero quantity gives 0.
                r.Cells["NABAVNA_JEDINICNO"].Value = kolicina == 0 ? 0 : Convert.ToDouble(r.Cells["NABAVNA_UKUPNO"].Value) / kolicina;
                // m is pointed at this row's item before the margin and selling-price steps. If
                // the lookup finds nothing, the previous item stays.
                m = materijaliManager.vratiMaterijalKaoObjekt(r.Cells["ID_MATERIJALA"].Value.ToString(), false) ?? m;
                izracunajMarzu(r);
                // An error in one row is logged and the loop goes on with the next row.
                try
                {
                    izracunajPDVProdajnuISveukupno(r);
                }
                catch (Exception ex)
                {
                    Konstante.loggerAlmeNix.Error("Raspodjela zavisnih troškova, stavka " + r.Index, ex);
                }
            }
            izmjenaPodatakaDetalji = false;
            izracunajUkupneCijene();
            Cursor = Cursors.Default;
        }
        #endregion
    }
}
