/*
 * Lists the stock-taking records for the year typed in a text box and lets the user create, edit,
 * delete and print them, or carry a finished one over into other documents. The grid is bound to
 * whatever the shared InventuraManager returns for the parsed year, and every row action reads the
 * record id from column 0 of the current row. Creating and editing open FormInventuraSifrantNovi
 * and dispose this list form. After a delete the user can have the stock rebuilt for that record's
 * year. The two transfer buttons act only on records whose Zavrsen flag is set.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using AlmeNix.Properties;

namespace AlmeNix
{
    public class FormInventure : FormParent
    {
        private DataGridView dataGridViewPonude;
        private PrintDocument printDocumentPonude;
        private PrintPreviewDialog printPreviewDialogPonude;
        private PrintDialog printDialogPonude;
        private GroupBox groupBoxPretrazivanje;
        private Button buttonPocistiPolja;
        private TextBox textBoxPretImeNazivStranke;
        private TextBox textBoxPretGodina;
        private TextBox textBoxPretrRedniBroj;
        private Label label3;
        private Label label2;
        private Label label1;
        private Button buttonIspis;
        private Button button1;
        private UserControlButtonEdit userControlButtonEdit1;
        private UserControlButtonDelete userControlButtonDelete1;
        private UserControlButtonAdd userControlButtonAdd1;
        private UserControlButtonEdit userControlButtonEdit2;
        /// <summary>
        /// One manager instance serves every query and change on this form, and it is also handed
        /// to the print form.
        /// </summary>
        private InventuraManager inventuraMangaer = new InventuraManager();
        private Button buttonPrebaciUMedjuskladisnicu;
        /// <summary>
        /// The column order matters: handlers read the id from index 0 (bound to ID) and the date
        /// from index 2 (bound to DATUM), so reordering the columns breaks them.
        /// </summary>
        private DataGridViewTextBoxColumn PonudaId;
        private DataGridViewTextBoxColumn RedniBroj;
        private DataGridViewTextBoxColumn Datum;
        private DataGridViewTextBoxColumn ImePrezimeNaziv;
        private DataGridViewCheckBoxColumn ZAVRSEN;
        private DataGridViewTextBoxColumn FakturaPrezime;
        private System.ComponentModel.IContainer components = null;

        public FormInventure()
        {
            InitializeComponent();
            labelHeader.Text = Text;
            // The shared user controls expose their inner buttons, so the handlers are attached to
            // those buttons rather than to the controls themselves.
            userControlButtonAdd1.buttonAdd.Click += buttonUnos_Click;
            // This button and userControlButtonEdit2 run identical code; only the second is hidden
            // from users who are not logged in as admin.
            userControlButtonEdit1.buttonEdit.Click += buttonIzmjena2_Click;
            userControlButtonDelete1.buttonDelete.Click += buttonBrisanje_Click;
            userControlButtonEdit2.buttonEdit.Click += buttonIzmjena_Click;
            // Visibility is decided once, at construction, so a later change to the admin flag
            // does not affect an open form.
            userControlButtonEdit2.Visible = Posrednik.adminUlogiran;
            disableResizing();
        }

        private void izlazToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Abort;
        }

        private void osvjeziGrid()
        {
            // Like the text-changed handler, a non-numeric year in the box leaves the grid as it is.
            int godina;
            // TryParse returns false for empty or non-numeric text, so a refresh after a delete
            // shows no extra message.
            if (int.TryParse(textBoxPretGodina.Text, out godina))
                dataGridViewPonude.DataSource = inventuraMangaer.VratiInventure(godina);
        }

        private void FormPonude_Load(object sender, EventArgs e)
        {
            // Assigning the text raises TextChanged only if the value really changes, so the
            // handler is also called directly to make sure the grid loads.
            textBoxPretGodina.Text = DateTime.Now.Year.ToString();
            textBoxPretGodina_TextChanged(sender, e);
            this.ActiveControl = textBoxPretGodina;
        }

        private void buttonUnos_Click(object sender, EventArgs e)
        {
            Inventura inventura = new Inventura();
            inventura.datum = DateTime.Now;

            inventura.zaposleniId = Posrednik.defaultZaposleni.Id;
            // Id takes the next free ID, and the next line overwrites RedniBroj with the next
            // ordinal number for the current year.
            inventura.RedniBroj = inventura.Id = inventuraMangaer.vratiSljedeciID();
            inventura.RedniBroj = inventuraMangaer.vratiSljedeciRedniBrojInventureUTekucojGodini();
            inventura.Naziv = "Inventura";
            // The record is stored before the editor opens, because the editor is given only its
            // Id.
            inventuraMangaer.unosInventure(inventura);
            new FormInventuraSifrantNovi(inventura.Id).Show();
            // The list form closes itself; the editor is shown modeless and is not tied to this
            // form's lifetime.
            Dispose();
        }

        private void buttonIzmjena_Click(object sender, EventArgs e)
        {
            if ((dataGridViewPonude.CurrentRow == null) || (dataGridViewPonude.CurrentRow.Index == -1))
            {
                Konstante.porukaIzTabeleIzaberiteStavkuKojuZeliteMijenjati();
            }
            else
            {
                // A row whose id cell is empty or not numeric makes Convert.ToInt64 throw here.
                long ponudaid = Convert.ToInt64(dataGridViewPonude[0, dataGridViewPonude.CurrentRow.Index].Value.ToString().Trim());
                new FormInventuraSifrantNovi(ponudaid).Show();
                Dispose();
            }
        }

        private void buttonIzmjena2_Click(object sender, EventArgs e)
        {
            if ((dataGridViewPonude.CurrentRow == null) || (dataGridViewPonude.CurrentRow.Index == -1))
            {
                Konstante.porukaIzTabeleIzaberiteStavkuKojuZeliteMijenjati();
            }
            else
            {
                long ponudaid = Convert.ToInt64(dataGridViewPonude[0, dataGridViewPonude.CurrentRow.Index].Value.ToString().Trim());
                new FormInventuraSifrantNovi(ponudaid).Show();
                Dispose();
            }
        }

        private void buttonBrisanje_Click(object sender, EventArgs e)
        {
            if ((dataGridViewPonude.CurrentRow == null) || (dataGridViewPonude.CurrentRow.Index == -1))
            {
                Konstante.porukaIzTabeleIzaberiteStavkuKojuZeliteIzbrisati();
            }
            else
            {
                if (Konstante.porukaZeliteLiuistinuIzbrisatiIzabranuStavku() == DialogResult.OK)
                {
                    int ponudaID = Convert.ToInt32(dataGridViewPonude[0, dataGridViewPonude.CurrentRow.Index].Value.ToString().Trim());

                    // The date is read from the grid before the delete, so the deleted record's
                    // year can still drive the stock rebuild below.
                    DateTime datum = Convert.ToDateTime(dataGridViewPonude[2, dataGridViewPonude.CurrentRow.Index].Value.ToString().Trim());
                    
                    inventuraMangaer.izbrisiInventuru(ponudaID);

                    Konstante.porukaBrisanjeUspjesno();

                    if (Konstante.porukaUpozorenjaYes_No(Konstante.GetTranslation("MessageStockTackingDeletedDouYouWantToReconstructStock"),true, "DA","NE")==DialogResult.OK)
                    {
                        StanjeSkladistaManager s = new StanjeSkladistaManager();
                        // The rebuild runs only for PodaciOTvrtci.DEFAULT_SKLADISTE, and only for
                        // the year of the deleted record, not for the year in the search box.
                        s.sloziStanjeSkladistaPremaRacunimaiPrimkamaInventuramaiOtpisima(datum.Year, PodaciOTvrtci.DEFAULT_SKLADISTE);
                        Konstante.porukaUpozorenja(Konstante.GetTranslation("MessageReconstructionSuccessfull"));
                    }

                    osvjeziGrid();
                }
            }
        }

        private void buttonPocistiPolja_Click(object sender, EventArgs e)
        {
            isprazniPoljaPretrazivanja();
        }

        /// <summary>
        /// Emptying the year box raises TextChanged with empty text, which shows the
        /// must-be-a-number message and leaves the grid unchanged.
        /// </summary>
        private void isprazniPoljaPretrazivanja()
        {
            textBoxPretGodina.Text = string.Empty;
        }

        private void textBoxPretGodina_TextChanged(object sender, EventArgs e)
        {            
            int godina = 0;
            try
            {
                // Convert.ToInt32 throws on empty text, letters or values outside the int range.
                // For example, "12x" goes to the catch, while "12" loads the records for year 12.
                godina =Convert.ToInt32(textBoxPretGodina.Text);
            }
            catch (Exception)
            {
                Konstante.porukaStavkaMoraBitiBroj(Konstante.GetTranslation("Year"));
                // On bad input the previous DataSource is kept, so the grid still shows the last
                // valid year.
                return;
            }
            dataGridViewPonude.DataSource = inventuraMangaer.VratiInventure(godina);
        }

        private void buttonIspis_Click(object sender, EventArgs e)
        {
            if((dataGridViewPonude.CurrentRow==null) || (dataGridViewPonude.CurrentRow.Index==-1))
            {
                Konstante.porukaIzTabeleIzaberiteStavkuKojuZeliteIspisati();
            }
            else
            {
                int inventuraid = Convert.ToInt32(dataGridViewPonude[0, dataGridViewPonude.CurrentRow.Index].Value.ToString().Trim());
                Inventura inventuraTemp=inventuraMangaer.vratiInventuru(inventuraid);

                // When the ugostiteljstvo flag is set, the unfinished-record warning is skipped.
                // In either case the warning does not stop the print form from opening.
                if (!PodaciOTvrtci.ugostiteljstvo)
                {
                    if (!inventuraTemp.Zavrsen)
                    {
                        Konstante.porukaUpozorenja(Konstante.GetTranslation("MessageStockTakingNotYetSync"));
                    }
                }

                // The print form gets the same manager instance this form uses.
                new FormIspisInventure(inventuraid, inventuraMangaer).Show();
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            if ((dataGridViewPonude.CurrentRow == null) || (dataGridViewPonude.CurrentRow.Index == -1))
            {
                Konstante.porukaIzTabeleIzaberiteStavkuKojuZeliteIspisati();
            }
            else
            {
                // Nothing is changed unless the user confirms.
                if (Konstante.porukaZeliteLiNastaviti() == DialogResult.OK)
                {

                    int inventuraid = Convert.ToInt32(dataGridViewPonude[0, dataGridViewPonude.CurrentRow.Index].Value.ToString().Trim());
                    Inventura inventuraTemp = inventuraMangaer.vratiInventuru(inventuraid);

                    // An unfinished record only produces the warning; no receipt is touched.
                    if (!inventuraTemp.Zavrsen)
                    {
                        Konstante.porukaUpozorenja(Konstante.GetTranslation("MessageStockTakingNotYetSync"));
                        Konstante.porukaUpozorenja(Konstante.GetTranslation("MessageStockTakingNotYetSync"));
                    }
                    else
                    {
                        // Receipt number 1 of the current year is deleted before the articles from
                        // the chosen record are moved into the first receipt.
                        new PrimkaManager().izbrisiPrimku(DateTime.Now.Year,1);
                        new GodisnjaInventura().prebaciSveArtikleUPrvuPrimku_PocetnoStanje_IzInventureINeIzStanjaSkladista(inventuraid);
                        Konstante.porukaUnosUspjesan();   
                    }
                }
            }
        }

        private void buttonPrebaciUMedjuskladisnicu_Click(object sender, EventArgs e)
        {
            if ((dataGridViewPonude.CurrentRow == null) || (dataGridViewPonude.CurrentRow.Index == -1))
            {
                Konstante.porukaIzTabeleIzaberiteStavkuKojuZeliteIspisati();
            }
            else
            {

                if (Konstante.porukaZeliteLiNastaviti() == DialogResult.OK)
                {

                    int inventuraid = Convert.ToInt32(dataGridViewPonude[0, dataGridViewPonude.CurrentRow.Index].Value.ToString().Trim());
                    Inventura inventuraTemp = inventuraMangaer.vratiInventuru(inventuraid);

                    // Like button1, the transfer runs only for a record marked Zavrsen.
                    if (!inventuraTemp.Zavrsen)
                    {
                        Konstante.porukaUpozorenja(Konstante.GetTranslation("MessageStockTakingNotYetSync"));
                        Konstante.porukaUpozorenja(Konstante.GetTranslation("MessageStockTakingNotYetSync"));
                    }
                    else
                        new GodisnjaInventura().prebaciUMedjuskladisnicu(inventuraid);
                }
            }
        }

        /// <summary>
        /// Only the designer's components container is released here; the base class then disposes
        /// the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormInventure));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dataGridViewPonude = new System.Windows.Forms.DataGridView();
            this.PonudaId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RedniBroj = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Datum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ImePrezimeNaziv = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ZAVRSEN = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.FakturaPrezime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.printDocumentPonude = new System.Drawing.Printing.PrintDocument();
            this.printPreviewDialogPonude = new System.Windows.Forms.PrintPreviewDialog();
            this.printDialogPonude = new System.Windows.Forms.PrintDialog();
            this.groupBoxPretrazivanje = new System.Windows.Forms.GroupBox();
            this.buttonPocistiPolja = new System.Windows.Forms.Button();
            this.textBoxPretImeNazivStranke = new System.Windows.Forms.TextBox();
            this.textBoxPretGodina = new System.Windows.Forms.TextBox();
            this.textBoxPretrRedniBroj = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.buttonIspis = new System.Windows.Forms.Button();
            this.userControlButtonEdit1 = new AlmeNix.UserControlButtonEdit();
            this.userControlButtonDelete1 = new AlmeNix.UserControlButtonDelete();
            this.userControlButtonAdd1 = new AlmeNix.UserControlButtonAdd();
            this.userControlButtonEdit2 = new AlmeNix.UserControlButtonEdit();
            this.buttonPrebaciUMedjuskladisnicu = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPonude)).BeginInit();
            this.groupBoxPretrazivanje.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelHeader
            // 
            resources.ApplyResources(this.labelHeader, "labelHeader");
            // 
            // dataGridViewPonude
            // 
            this.dataGridViewPonude.AllowUserToAddRows = false;
            this.dataGridViewPonude.AllowUserToDeleteRows = false;
            resources.ApplyResources(this.dataGridViewPonude, "dataGridViewPonude");
            this.dataGridViewPonude.BackgroundColor = System.Drawing.SystemColors.InactiveCaption;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewPonude.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewPonude.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewPonude.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.PonudaId,
            this.RedniBroj,
            this.Datum,
            this.ImePrezimeNaziv,
            this.ZAVRSEN,
            this.FakturaPrezime});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewPonude.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewPonude.Name = "dataGridViewPonude";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewPonude.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            // 
            // PonudaId
            // 
            this.PonudaId.DataPropertyName = "ID";
            resources.ApplyResources(this.PonudaId, "PonudaId");
            this.PonudaId.Name = "PonudaId";
            // 
            // RedniBroj
            // 
            this.RedniBroj.DataPropertyName = "REDNI_BROJ";
            resources.ApplyResources(this.RedniBroj, "RedniBroj");
            this.RedniBroj.Name = "RedniBroj";
            this.RedniBroj.ReadOnly = true;
            // 
            // Datum
            // 
            this.Datum.DataPropertyName = "DATUM";
            resources.ApplyResources(this.Datum, "Datum");
            this.Datum.Name = "Datum";
            this.Datum.ReadOnly = true;
            // 
            // ImePrezimeNaziv
            // 
            this.ImePrezimeNaziv.DataPropertyName = "NAZIV";
            resources.ApplyResources(this.ImePrezimeNaziv, "ImePrezimeNaziv");
            this.ImePrezimeNaziv.Name = "ImePrezimeNaziv";
            this.ImePrezimeNaziv.ReadOnly = true;
            // 
            // ZAVRSEN
            // 
            this.ZAVRSEN.DataPropertyName = "ZAVRSEN";
            resources.ApplyResources(this.ZAVRSEN, "ZAVRSEN");
            this.ZAVRSEN.Name = "ZAVRSEN";
            this.ZAVRSEN.ReadOnly = true;
            // 
            // FakturaPrezime
            // 
            this.FakturaPrezime.DataPropertyName = "ZAPOSLENI_ID";
            resources.ApplyResources(this.FakturaPrezime, "FakturaPrezime");
            this.FakturaPrezime.Name = "FakturaPrezime";
            this.FakturaPrezime.ReadOnly = true;
            // 
            // printPreviewDialogPonude
            // 
            resources.ApplyResources(this.printPreviewDialogPonude, "printPreviewDialogPonude");
            this.printPreviewDialogPonude.Document = this.printDocumentPonude;
            this.printPreviewDialogPonude.Name = "printPreviewDialogPonude";
            // 
            // printDialogPonude
            // 
            this.printDialogPonude.AllowCurrentPage = true;
            this.printDialogPonude.AllowSelection = true;
            this.printDialogPonude.AllowSomePages = true;
            this.printDialogPonude.Document = this.printDocumentPonude;
            this.printDialogPonude.UseEXDialog = true;
            // 
            // groupBoxPretrazivanje
            // 
            resources.ApplyResources(this.groupBoxPretrazivanje, "groupBoxPretrazivanje");
            this.groupBoxPretrazivanje.Controls.Add(this.buttonPocistiPolja);
            this.groupBoxPretrazivanje.Controls.Add(this.textBoxPretImeNazivStranke);
            this.groupBoxPretrazivanje.Controls.Add(this.textBoxPretGodina);
            this.groupBoxPretrazivanje.Controls.Add(this.textBoxPretrRedniBroj);
            this.groupBoxPretrazivanje.Controls.Add(this.label3);
            this.groupBoxPretrazivanje.Controls.Add(this.label2);
            this.groupBoxPretrazivanje.Controls.Add(this.label1);
            this.groupBoxPretrazivanje.Name = "groupBoxPretrazivanje";
            this.groupBoxPretrazivanje.TabStop = false;
            // 
            // buttonPocistiPolja
            // 
            resources.ApplyResources(this.buttonPocistiPolja, "buttonPocistiPolja");
            this.buttonPocistiPolja.Name = "buttonPocistiPolja";
            this.buttonPocistiPolja.UseVisualStyleBackColor = true;
            this.buttonPocistiPolja.Click += new System.EventHandler(this.buttonPocistiPolja_Click);
            // 
            // textBoxPretImeNazivStranke
            // 
            resources.ApplyResources(this.textBoxPretImeNazivStranke, "textBoxPretImeNazivStranke");
            this.textBoxPretImeNazivStranke.Name = "textBoxPretImeNazivStranke";
            // 
            // textBoxPretGodina
            // 
            resources.ApplyResources(this.textBoxPretGodina, "textBoxPretGodina");
            this.textBoxPretGodina.Name = "textBoxPretGodina";
            this.textBoxPretGodina.TextChanged += new System.EventHandler(this.textBoxPretGodina_TextChanged);
            // 
            // textBoxPretrRedniBroj
            // 
            resources.ApplyResources(this.textBoxPretrRedniBroj, "textBoxPretrRedniBroj");
            this.textBoxPretrRedniBroj.Name = "textBoxPretrRedniBroj";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // buttonIspis
            // 
            this.buttonIspis.Image = global::AlmeNix.Properties.Resources.print32_32_trans;
            resources.ApplyResources(this.buttonIspis, "buttonIspis");
            this.buttonIspis.Name = "buttonIspis";
            this.buttonIspis.UseVisualStyleBackColor = true;
            this.buttonIspis.Click += new System.EventHandler(this.buttonIspis_Click);
            // 
            // userControlButtonEdit1
            // 
            resources.ApplyResources(this.userControlButtonEdit1, "userControlButtonEdit1");
            this.userControlButtonEdit1.Name = "userControlButtonEdit1";
            // 
            // userControlButtonDelete1
            // 
            resources.ApplyResources(this.userControlButtonDelete1, "userControlButtonDelete1");
            this.userControlButtonDelete1.Name = "userControlButtonDelete1";
            // 
            // userControlButtonAdd1
            // 
            resources.ApplyResources(this.userControlButtonAdd1, "userControlButtonAdd1");
            this.userControlButtonAdd1.Name = "userControlButtonAdd1";
            // 
            // userControlButtonEdit2
            // 
            resources.ApplyResources(this.userControlButtonEdit2, "userControlButtonEdit2");
            this.userControlButtonEdit2.Name = "userControlButtonEdit2";
            // 
            // buttonPrebaciUMedjuskladisnicu
            // 
            resources.ApplyResources(this.buttonPrebaciUMedjuskladisnicu, "buttonPrebaciUMedjuskladisnicu");
            this.buttonPrebaciUMedjuskladisnicu.Name = "buttonPrebaciUMedjuskladisnicu";
            this.buttonPrebaciUMedjuskladisnicu.UseVisualStyleBackColor = true;
            this.buttonPrebaciUMedjuskladisnicu.Click += new System.EventHandler(this.buttonPrebaciUMedjuskladisnicu_Click);
            // 
            // FormInventure
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonPrebaciUMedjuskladisnicu);
            this.Controls.Add(this.userControlButtonEdit2);
            this.Controls.Add(this.userControlButtonEdit1);
            this.Controls.Add(this.userControlButtonDelete1);
            this.Controls.Add(this.userControlButtonAdd1);
            this.Controls.Add(this.dataGridViewPonude);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.buttonIspis);
            this.Controls.Add(this.groupBoxPretrazivanje);
            this.Name = "FormInventure";
            this.Load += new System.EventHandler(this.FormPonude_Load);
            this.Controls.SetChildIndex(this.groupBoxPretrazivanje, 0);
            this.Controls.SetChildIndex(this.buttonIspis, 0);
            this.Controls.SetChildIndex(this.button1, 0);
            this.Controls.SetChildIndex(this.dataGridViewPonude, 0);
            this.Controls.SetChildIndex(this.userControlButtonAdd1, 0);
            this.Controls.SetChildIndex(this.userControlButtonDelete1, 0);
            this.Controls.SetChildIndex(this.userControlButtonEdit1, 0);
            this.Controls.SetChildIndex(this.userControlButtonEdit2, 0);
            this.Controls.SetChildIndex(this.buttonPrebaciUMedjuskladisnicu, 0);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPonude)).EndInit();
            this.groupBoxPretrazivanje.ResumeLayout(false);
            this.groupBoxPretrazivanje.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
