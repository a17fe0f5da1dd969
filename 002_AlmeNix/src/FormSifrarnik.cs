using System;
using System.Data;
using System.Windows.Forms;

namespace AlmeNix
{
    /// <summary>
    /// Base of the master-data windows (customers, items, services, categories, post offices, warehouses,
    /// staff, suppliers, vehicles, tax groups): the list of records with a search box, adding, changing and
    /// deleting them, and, when the window is opened with ShowDialog, the choice of a record, which the window
    /// hands to its caller (through Posrednik) with DialogResult.OK. Each window says what it lists (vratiPodatke),
    /// which columns it shows (stupci) and what add, change, delete and choose do with its manager.
    /// </summary>
    public partial class FormSifrarnik : FormParent
    {
        /// <summary>
        /// Set once a record was added or changed here, so that a caller holding its own copy of the list
        /// (FormKalkulacije) refills it; the caller clears it again.
        /// </summary>
        public bool izmjenaIliDodajNoviKliknut = false;

        /// <summary>Column holding the record's key.</summary>
        protected string stupacId = "ID";
        /// <summary>Columns shown in the grid, in this order, with their headers; the others stay hidden.</summary>
        protected string[,] stupci = new string[0, 2];
        /// <summary>Sort of the list (DataView.Sort), e.g. "NAZIV".</summary>
        protected string sortiranje = "";

        public FormSifrarnik()
        {
            InitializeComponent();
            userControlButtonAdd1.buttonAdd.Click += new EventHandler(buttonDodaj_Click);
            userControlButtonEdit1.buttonEdit.Click += new EventHandler(buttonPromijeni_Click);
            userControlButtonDelete1.buttonDelete.Click += new EventHandler(buttonIzbrisi_Click);
            userControlButtonChoose1.buttonChoose.Click += new EventHandler(buttonIzaberi_Click);
            userControlButtonCancel1.buttonCancel.Click += new EventHandler(buttonPrekid_Click);
        }

        /// <summary>The records matching the search text (empty text: all).</summary>
        protected virtual DataTable vratiPodatke(string trazi)
        {
            return new DataTable();
        }

        /// <summary>Adds a record (usually through FormUnosZapisa); the new record's key, or null when nothing was added.</summary>
        protected virtual object dodaj()
        {
            return null;
        }

        /// <summary>Changes the record; its key (possibly a new one), or null when nothing was changed.</summary>
        protected virtual object promijeni(DataRow red)
        {
            return null;
        }

        /// <summary>Deletes the record after the user confirmed; false (with the reason shown) when it may not go.</summary>
        protected virtual bool izbrisi(DataRow red)
        {
            return false;
        }

        /// <summary>Hands the chosen record to the caller (Posrednik.*).</summary>
        protected virtual void izaberi(DataRow red)
        {
        }

        /// <summary>
        /// Each time the window appears the list is read again (a picker kept by its caller shows records added
        /// elsewhere meanwhile), and the choose button is there only when a caller waits for a record.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (Visible && !IsDisposed)
            {
                userControlButtonChoose1.Visible = Modal;
                osvjezi();
                ActiveControl = textBoxTrazi;
            }
        }

        /// <summary>Reads the list again and marks the record with the key oznaciId (or the one marked before).</summary>
        protected void osvjezi(object oznaciId = null)
        {
            DataRow trenutni = trenutniRed();
            if (oznaciId == null && trenutni != null && trenutni.Table.Columns.Contains(stupacId))
                oznaciId = trenutni[stupacId];

            DataTable dt;
            Cursor = Cursors.WaitCursor;
            try
            {
                dt = vratiPodatke(textBoxTrazi.Text.Trim()) ?? new DataTable();
            }
            finally
            {
                Cursor = Cursors.Default;
            }
            try
            {
                dt.DefaultView.Sort = sortiranje;
            }
            catch (Exception ex)
            {
                Konstante.loggerAlmeNix.Error("FormSifrarnik.osvjezi: " + sortiranje, ex);
            }
            dataGridView1.DataSource = null;
            dataGridView1.Columns.Clear();
            for (int i = 0; i < stupci.GetLength(0); i++)
            {
                if (!dt.Columns.Contains(stupci[i, 0]))
                    continue;
                DataGridViewColumn stupac = dt.Columns[stupci[i, 0]].DataType == typeof(bool)
                    ? (DataGridViewColumn)new DataGridViewCheckBoxColumn() : new DataGridViewTextBoxColumn();
                stupac.Name = stupac.DataPropertyName = stupci[i, 0];
                stupac.HeaderText = stupci[i, 1];
                dataGridView1.Columns.Add(stupac);
            }
            dataGridView1.DataSource = dt.DefaultView;
            dataGridView1.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);
            if (oznaciId != null)
                oznaci(oznaciId);
        }

        private void oznaci(object id)
        {
            foreach (DataGridViewRow red in dataGridView1.Rows)
            {
                DataRowView drv = red.DataBoundItem as DataRowView;
                if (drv != null && drv.Row[stupacId].ToString() == id.ToString())
                {
                    foreach (DataGridViewCell celija in red.Cells)
                    {
                        if (celija.Visible)
                        {
                            dataGridView1.CurrentCell = celija;
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>The record of the marked line, or null.</summary>
        protected DataRow trenutniRed()
        {
            if (dataGridView1.CurrentRow == null || dataGridView1.CurrentRow.Index < 0)
                return null;
            DataRowView drv = dataGridView1.CurrentRow.DataBoundItem as DataRowView;
            return drv == null ? null : drv.Row;
        }

        /// <summary>"(A LIKE '%text%' OR B LIKE ...)" for the managers' search criteria; empty for an empty text.</summary>
        protected static string uvjetLike(string trazi, params string[] stupciZaTrazenje)
        {
            if (string.IsNullOrEmpty(trazi))
                return "";
            string uzorak = Konstante.vratiStringZaBazu("%" + trazi + "%");
            return "(" + string.Join(" OR ", Array.ConvertAll(stupciZaTrazenje, s => s + " LIKE " + uzorak)) + ")";
        }

        /// <summary>True when the count query finds at least one row (a record is still in use).</summary>
        protected static bool postoji(string upitBroj)
        {
            return DataManager.SelectInt(upitBroj) > 0;
        }

        /// <summary>The post offices for a choice field, shown as "number place", with the default one (ID 0) present.</summary>
        protected static DataTable tablicaPosta()
        {
            PosteManager pm = new PosteManager();
            pm.provjeriIUnesiDefaultPostuSaId_0();
            DataTable dt = pm.VratiPoste();
            dt.Columns.Add("PRIKAZ", typeof(string), "BROJ + ' ' + IME");
            return dt;
        }

        /// <summary>An OIB, when given, has 11 digits (Croatia); false after telling the user.</summary>
        protected static bool oibIspravan(string oib)
        {
            double d;
            if (PodaciOTvrtci.jezikHrvatski && !string.IsNullOrEmpty(oib) && (oib.Length != 11 || !Utils.isNumeric(oib, out d)))
            {
                Konstante.porukaUpozorenja(Konstante.GetTranslation("OIBMustBeMadeUpf11Digits"));
                return false;
            }
            return true;
        }

        private void buttonDodaj_Click(object sender, EventArgs e)
        {
            object id = dodaj();
            if (id != null)
            {
                izmjenaIliDodajNoviKliknut = true;
                osvjezi(id);
            }
        }

        private void buttonPromijeni_Click(object sender, EventArgs e)
        {
            DataRow red = trenutniRed();
            if (red == null)
            {
                Konstante.porukaIzTabeleIzaberiteStavkuKojuZeliteMijenjati();
                return;
            }
            object id = promijeni(red);
            if (id != null)
            {
                izmjenaIliDodajNoviKliknut = true;
                osvjezi(id);
            }
        }

        private void buttonIzbrisi_Click(object sender, EventArgs e)
        {
            DataRow red = trenutniRed();
            if (red == null)
            {
                Konstante.porukaIzTabeleIzaberiteStavkuKojuZeliteIzbrisati();
                return;
            }
            if (Konstante.porukaZeliteLiuistinuIzbrisatiIzabranuStavku() != DialogResult.OK)
                return;
            if (izbrisi(red))
            {
                izmjenaIliDodajNoviKliknut = true;
                osvjezi();
            }
        }

        private void buttonIzaberi_Click(object sender, EventArgs e)
        {
            DataRow red = trenutniRed();
            if (red == null)
            {
                Konstante.porukaIzTabeleIzaberiteStavkuKojuZeliteIzabrati();
                return;
            }
            izaberi(red);
            DialogResult = DialogResult.OK;
        }

        private void buttonPrekid_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void textBoxTrazi_TextChanged(object sender, EventArgs e)
        {
            if (Visible)
                osvjezi();
        }

        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
                return;
            if (Modal)
                buttonIzaberi_Click(sender, e);
            else
                buttonPromijeni_Click(sender, e);
        }

        /// <summary>
        /// Enter on the list chooses the record (or changes it when nobody waits for a choice); Enter in the
        /// search box of a picker chooses the only record found (elsewhere FormParent moves on to the next field).
        /// Taken here, before the grid would move to its next line.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Enter && enterNaListi())
                return true;
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private bool enterNaListi()
        {
            if (dataGridView1.RowCount == 0 || !(dataGridView1.ContainsFocus || (textBoxTrazi.Focused && Modal && dataGridView1.RowCount == 1)))
                return false;
            if (Modal)
                buttonIzaberi_Click(this, EventArgs.Empty);
            else
                buttonPromijeni_Click(this, EventArgs.Empty);
            return true;
        }
    }
}
