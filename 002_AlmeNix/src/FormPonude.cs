/*
 * Lists the issued documents of one type for a date range and drives the actions on them. Each
 * refresh rebinds the grid to the manager's rows, and that binding then runs postaviStupce to
 * choose and order the visible columns. Windows opened from here share this window's MDI parent,
 * and the list is read again when they close. odabrani supplies the selected IDs to every action.
 * Most actions use only the first ID; making an invoice sends all of them to izradiRacun.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace AlmeNix
{
    /// <summary>
    /// The issued documents of one type (offers, work orders, dispatch notes or credit notes) in a
    /// period: make a new one, open, print or delete one, and make an invoice from an offer or work
    /// order, or from several dispatch notes of one customer.
    /// </summary>
    public partial class FormPonude : FormParent
    {
        readonly string vrstaDokumenta;
        readonly PonudaDokumentManager pdm = new PonudaDokumentManager();

        public FormPonude(string vrstaDokumenta)
        {
            InitializeComponent();
            this.vrstaDokumenta = vrstaDokumenta;
            labelHeader.Text = Text = vrstaDokumenta + " - PREGLED";
            // The period starts on 1 January of the current year.
            dateTimePickerOd.Value = new DateTime(DateTime.Today.Year, 1, 1);
            // Credit notes get no invoice button, because their RACUN column shows the linked
            // invoice.
            buttonIzradiRacun.Visible = vrstaDokumenta != Konstante.ponudaVrstaDokumentaKnjiznoOdobrenje;
            // Only dispatch notes allow selecting several rows, so that several of them can go
            // into one invoice.
            dataGridViewDokumenti.MultiSelect = vrstaDokumenta == Konstante.ponudaVrstaDokumentaOtpremnica;
            userControlButtonAdd1.buttonAdd.Click += buttonNovi_Click;
            userControlButtonEdit1.buttonEdit.Click += buttonOtvori_Click;
            userControlButtonPrint1.buttonPrint.Click += buttonIspis_Click;
            userControlButtonDelete1.buttonDelete.Click += buttonObrisi_Click;
            userControlButtonCancel1.buttonCancel.Click += (s, e) => Close();
            osvjezi();
        }

        internal void osvjezi()
        {
            dataGridViewDokumenti.DataSource = pdm.vratiDokumente(vrstaDokumenta, dateTimePickerOd.Value, dateTimePickerDo.Value);
        }

        /// <summary>
        /// Shows only the named columns of a bound grid, in the order given (pairs: column, header),
        /// filling its width; amounts with two decimals.
        /// </summary>
        internal static void postaviStupce(DataGridView grid, params string[] stupciINaslovi)
        {
            foreach (DataGridViewColumn c in grid.Columns)
            {
                int i = Array.IndexOf(stupciINaslovi, c.Name);
                // Array.IndexOf finds the first match, and only even positions hold column names.
                // For example, "DATUM" at 2 is shown with the header at 3, "Datum".
                c.Visible = i >= 0 && i % 2 == 0;
                if (!c.Visible)
                    continue;
                c.HeaderText = stupciINaslovi[i + 1];
                c.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                // Text columns get twice the fill weight, so they take twice the share of the
                // width.
                c.FillWeight = c.ValueType == typeof(string) ? 200 : 100;
                if (c.Name.StartsWith("CIJENA") || c.Name == "UKUPNO")
                    c.DefaultCellStyle.Format = "N2";
            }
            // Walking the pairs backwards and putting each one at position 0 leaves the first pair
            // leftmost. For A, B, C: C goes to 0, then B, then A, which gives A B C.
            for (int i = stupciINaslovi.Length - 2; i >= 0; i -= 2)
                if (grid.Columns[stupciINaslovi[i]] != null)
                    grid.Columns[stupciINaslovi[i]].DisplayIndex = 0;
        }

        /// <summary>The IDs of the selected documents, in the order of the list.</summary>
        long[] odabrani()
        {
            // Rows are sorted by their position in the list, not by the order they were selected
            // in.
            var redovi = dataGridViewDokumenti.SelectedRows.Cast<DataGridViewRow>().OrderBy(r => r.Index).ToList();
            // With no whole row selected, the current row is used. An empty grid gives an empty
            // array.
            if (redovi.Count == 0 && dataGridViewDokumenti.CurrentRow != null)
                redovi.Add(dataGridViewDokumenti.CurrentRow);
            return redovi.Select(r => Vrijednost.uLong(r.Cells["ID"].Value)).ToArray();
        }

        void otvori(Form f)
        {
            f.MdiParent = MdiParent;
            // The IsDisposed check stops a refresh when this list was closed before the child
            // window.
            f.FormClosed += (s, e) => { if (!IsDisposed) osvjezi(); };
            f.Show();
        }

        /// <summary>
        /// Makes the invoice from the documents and opens it in the invoice window (beside vlasnik), where
        /// it is checked and fiscalised; the reason is shown when they can't make one. Returns the
        /// invoice ID or long.MinValue.
        /// </summary>
        internal static long izradiRacun(Form vlasnik, long[] ponudeIds)
        {
            if (ponudeIds.Length == 0)
            {
                Konstante.porukaIzTabeleIzaberitePonuduZaKojuZeliteIzraditiRacun();
                return long.MinValue;
            }
            string greska;
            // long.MinValue means no invoice was made, and the reason comes back in greska.
            long racunId = new PonudaDokumentManager().napraviRacunIzDokumenata(ponudeIds, out greska);
            if (racunId == long.MinValue)
                Konstante.porukaUpozorenja(greska);
            else
            {
                Konstante.porukaUpozorenja(Konstante.GetTranslation("DeliveryDateIsTakenFromTheOfferYouCanManuallyChangeItByEditingYourBillInTheNextWindow"));
                FormIzradaRacuna f = new FormIzradaRacuna(racunId);
                // The invoice window opens under the caller's MDI parent, so other windows can
                // call this static method too.
                f.MdiParent = vlasnik.MdiParent;
                f.Show();
            }
            return racunId;
        }

        void buttonPrikazi_Click(object sender, EventArgs e)
        {
            osvjezi();
        }

        void dataGridViewDokumenti_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            postaviStupce(dataGridViewDokumenti, "REDNI_BROJ", "Broj", "DATUM", "Datum", "STRANKA_NAZIV", "Kupac", "NACIN_PLACANJA", "Način plaćanja",
                "UKUPNO", "Ukupno", "FISKALIZIRAN", "Fiskaliziran", "RACUN", vrstaDokumenta == Konstante.ponudaVrstaDokumentaKnjiznoOdobrenje ? "Vezan račun" : "Izdan račun");
        }

        void dataGridViewDokumenti_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
                buttonOtvori_Click(sender, e);
        }

        internal void buttonNovi_Click(object sender, EventArgs e)
        {
            // The new-document window opens only after FormStranka is closed with OK.
            if (new FormStranka().ShowDialog() == DialogResult.OK)
                otvori(new FormIzradaPonude(vrstaDokumenta));
        }

        internal void buttonOtvori_Click(object sender, EventArgs e)
        {
            long[] ids = odabrani();
            if (ids.Length == 0)
                Konstante.porukaUpozorenja(Konstante.GetTranslation("SelectDocumentYouWantToChange"));
            else
                otvori(new FormIzradaPonude(ids[0]));
        }

        internal void buttonIspis_Click(object sender, EventArgs e)
        {
            long[] ids = odabrani();
            if (ids.Length == 0)
                Konstante.porukaUpozorenja(Konstante.GetTranslation("SelectDocumentYouWantToPrint"));
            else
                new FormIspisPonudeReport(ids[0]).Show();
        }

        /// <summary>A document an invoice was made from, or a fiscalised one, stays.</summary>
        internal void buttonObrisi_Click(object sender, EventArgs e)
        {
            long[] ids = odabrani();
            if (ids.Length == 0)
            {
                Konstante.porukaIzTabeleIzaberiteStavkuKojuZeliteIzbrisati();
                return;
            }
            // Only the first selected document is checked and deleted. The invoice-link check is
            // skipped for credit notes, whose RACUN column is their linked invoice.
            if (vrstaDokumenta != Konstante.ponudaVrstaDokumentaKnjiznoOdobrenje && pdm.dokumentImaRacun(ids[0]))
                Konstante.porukaUpozorenja(Konstante.GetTranslation("YouHaveAlreadyIssuedAnBillUnderThisDocument"));
            else if (new PonudaManager().vratiOpsirnuPonuda(ids[0]).racunFiskaliziran)
                Konstante.porukaUpozorenja("Fiskalizirani dokument ne može se obrisati!");
            else if (Konstante.porukaUpozorenjaYes_No(Konstante.GetTranslation("WouldYouLikeToDeleteTheOffer")) == DialogResult.OK && pdm.izbrisiDokument(ids[0]))
                osvjezi();
        }

        void buttonIzradiRacun_Click(object sender, EventArgs e)
        {
            // The refresh shows the newly issued invoice in the RACUN column.
            if (izradiRacun(this, odabrani()) != long.MinValue)
                osvjezi();
        }
    }
}
