/*
 * Shows the commission checkout report for one supplier and one article category over a date
 * range. Load first opens a supplier picker and then a category picker as modal dialogs;
 * cancelling either one shows a translated warning and disposes this form. The chosen supplier and
 * category are read back from static fields on Posrednik, not from the dialogs themselves.
 * Together with the dates they drive both the header parameters and the table adapter query. Any
 * exception while building or filling the report is shown in a large warning box instead of
 * propagating.
 */
using System;
using System.Windows.Forms;

namespace AlmeNix
{
    public class PregledOdjavaKomisijeReport : FormParent
    {
        private DateTime datumOd;
        private DateTime datumDo;
        private Microsoft.Reporting.WinForms.ReportViewer reportViewer1;
        private System.Windows.Forms.BindingSource KOMISIJA_ODJAVABindingSource;
        private AlmeNixBazaDataSet_Ispisi AlmeNixBazaDataSet_Ispisi;
        private AlmeNix.AlmeNixBazaDataSet_IspisiTableAdapters.KOMISIJA_ODJAVA_TableAdapter KOMISIJA_ODJAVA_TableAdapter;
        private System.ComponentModel.IContainer components = null;

        public PregledOdjavaKomisijeReport(DateTime datumOd, DateTime datumDo)
        {
            // The this. qualifier is needed because the parameters share the fields' names.
            this.datumOd = Konstante.vratiDatumPocetakDana(datumOd);
            this.datumDo = Konstante.vratiDatumKrajDana(datumDo);
            this.InitializeComponent();
            labelHeader.Text = this.Text;
        }

        /// <summary>
        /// The category dialog opens only after the supplier dialog returns OK, so a category is
        /// never requested without a supplier.
        /// </summary>
        private void FormTerenskiDodatakReport_Load(object sender, EventArgs e)
        {
            // The code below reads the supplier from Posrednik.dobavljac, so an OK result from
            // this dialog is taken to mean that field holds the choice.
            FormDobavljaci formDobavljaci = new FormDobavljaci();
            if (formDobavljaci.ShowDialog() != DialogResult.OK)
            {
                Konstante.porukaUpozorenja(Konstante.GetTranslation("YouHaveToChooseASupplier"));
                // Disposes the form from inside its own Load. Everything else in the method sits
                // in the else branch, so nothing more runs.
                this.Dispose();
            }
            else
            {
                FormKategorijaMaterijala formKategorijaMaterijala = new FormKategorijaMaterijala();
                if (formKategorijaMaterijala.ShowDialog() != DialogResult.OK)
                {
                    Konstante.porukaUpozorenja(Konstante.GetTranslation("YouHaveToChooseACategory"));
                    this.Dispose();
                }
                else
                {
                    // Everything from setting the parameters through the refresh is inside this
                    // try block, so a failure at any step goes to the catch below.
                    try
                    {
                        this.reportViewer1.LocalReport.EnableExternalImages = true;
                        Microsoft.Reporting.WinForms.ReportParameter reportParameter1 = new Microsoft.Reporting.WinForms.ReportParameter("naziv", PodaciOTvrtci.Naziv.Trim() + " " + PodaciOTvrtci.NazivDodatno.Trim());
                        Microsoft.Reporting.WinForms.ReportParameter reportParameter2 = new Microsoft.Reporting.WinForms.ReportParameter("adresa", PodaciOTvrtci.AdresaIKucniBrojIDodatak.Trim() + ", " + PodaciOTvrtci.Posta + " " + PodaciOTvrtci.Grad);
                        Microsoft.Reporting.WinForms.ReportParameter reportParameter3 = new Microsoft.Reporting.WinForms.ReportParameter("ziroRacun", PodaciOTvrtci.ZiroRacun.Trim());
                        Microsoft.Reporting.WinForms.ReportParameter reportParameter4 = new Microsoft.Reporting.WinForms.ReportParameter("telefoni", PodaciOTvrtci.Tel.Trim() + " " + PodaciOTvrtci.Fax.Trim() + " " + PodaciOTvrtci.Mob.Trim() + " " + PodaciOTvrtci.Mob2.Trim());
                        Microsoft.Reporting.WinForms.ReportParameter reportParameter5 = new Microsoft.Reporting.WinForms.ReportParameter("emailWWW", PodaciOTvrtci.WWW.Trim() + " " + PodaciOTvrtci.Email.Trim());
                        Microsoft.Reporting.WinForms.ReportParameter reportParameter6 = new Microsoft.Reporting.WinForms.ReportParameter("pogonNaziv", PodaciOTvrtci.Pogon);
                        Microsoft.Reporting.WinForms.ReportParameter reportParameter7 = new Microsoft.Reporting.WinForms.ReportParameter("pogonAdresa", PodaciOTvrtci.AdresaPogon.Trim());
                        Microsoft.Reporting.WinForms.ReportParameter reportParameter8 = new Microsoft.Reporting.WinForms.ReportParameter("OIB", PodaciOTvrtci.OIB.Trim());
                        Microsoft.Reporting.WinForms.ReportParameter reportParameter9 = new Microsoft.Reporting.WinForms.ReportParameter("datumOd", this.datumOd.ToShortDateString());
                        Microsoft.Reporting.WinForms.ReportParameter reportParameter10 = new Microsoft.Reporting.WinForms.ReportParameter("datumDo", this.datumDo.ToShortDateString());
                        // The tax-id text starts as the OIB and is replaced by the VAT ID when
                        // that is not empty. Example: OIB 123 with an empty VAT_ID gives ", OIB:
                        // 123". VAT_ID "X" gives ", VAT ID: X", and the OIB is dropped.
                        string str = ", OIB: " + Posrednik.dobavljac.OIB;
                        if (!string.IsNullOrEmpty(Posrednik.dobavljac.VAT_ID))
                            str = ", VAT ID: " + Posrednik.dobavljac.VAT_ID;
                        // Looks up the postal record by the supplier's Posta id to get the postal
                        // number, place name and country. Any exception from this lookup or from
                        // its use below lands in the catch.
                        Posta postaPoId = new PosteManager().vratiPostuPoID(Posrednik.dobavljac.Posta);
                        // The result is comma-separated: name plus the tax-id text, then street
                        // and house number, then postal number and place, then country.
                        Microsoft.Reporting.WinForms.ReportParameter reportParameter11 = new Microsoft.Reporting.WinForms.ReportParameter("dobavljac", Posrednik.dobavljac.ImePrezimeNaziv + str + ", " + Posrednik.dobavljac.Ulica + " " + Posrednik.dobavljac.KucniBroj + ", " + postaPoId.Broj + " " + postaPoId.Ime + ", " + postaPoId.Drzava);
                        // Twelve entries: eleven built above plus the shared logo parameter.
                        this.reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter[12]
            {
              reportParameter1,
              reportParameter2,
              reportParameter3,
              reportParameter4,
              reportParameter5,
              reportParameter6,
              reportParameter7,
              reportParameter8,
              reportParameter9,
              reportParameter10,
              reportParameter11,
              Konstante.imageFileLogo
                        });
                        // The arguments are the category id, the two dates, the commission
                        // receipt-type constant, that same constant with Konstante.SINKRONIZIRANO
                        // appended, and the supplier id. Both ids are cast to int before being
                        // wrapped as nullable values.
                        this.KOMISIJA_ODJAVA_TableAdapter.Fill(this.AlmeNixBazaDataSet_Ispisi.KOMISIJA_ODJAVA, new int?((int)Posrednik.kategorijaMaterijala.KategorijaId), new DateTime?(this.datumOd), new DateTime?(this.datumDo), Konstante.primkaVrstaPrimkaKomisija, Konstante.primkaVrstaPrimkaKomisija + Konstante.SINKRONIZIRANO, new int?((int)Posrednik.dobavljac.Id));
                        this.reportViewer1.ZoomMode = Microsoft.Reporting.WinForms.ZoomMode.Percent;
                        this.reportViewer1.RefreshReport();
                    }
                    catch (Exception ex)
                    {
                        // The message is shown and the form is not disposed, so it stays open with
                        // whatever the viewer already holds.
                        Konstante.porukaUpozorenjaVelika(ex.Message, false, false, "", false);
                    }
                }
            }
        }

        /// <summary>
        /// KeyPreview routes these keys here first. ESC disposes the form and F8 opens the print
        /// dialog.
        /// </summary>
        private void FormTerenskiDodatakReport_KeyDown(object sender, KeyEventArgs e)
        {
            if (Konstante.ESCKeyDown(e))
                this.Dispose();
            else if (Konstante.F8pritisnut(e))
                this.reportViewer1.PrintDialog();
        }

        /// <summary>
        /// Disposes the designer container, which owns the binding source, before the base form is
        /// disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Binds the KOMISIJA_ODJAVA table through the binding source to the report data source
        /// "DataSetKomisija", which must match the dataset name in ReportOdjavaKomisije.rdlc. It
        /// also wires the Load and KeyDown handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PregledOdjavaKomisijeReport));
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource1 = new Microsoft.Reporting.WinForms.ReportDataSource();
            this.KOMISIJA_ODJAVABindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.AlmeNixBazaDataSet_Ispisi = new AlmeNixBazaDataSet_Ispisi();
            this.reportViewer1 = new Microsoft.Reporting.WinForms.ReportViewer();
            this.KOMISIJA_ODJAVA_TableAdapter = new AlmeNix.AlmeNixBazaDataSet_IspisiTableAdapters.KOMISIJA_ODJAVA_TableAdapter();
            ((System.ComponentModel.ISupportInitialize)(this.KOMISIJA_ODJAVABindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AlmeNixBazaDataSet_Ispisi)).BeginInit();
            this.SuspendLayout();
            resources.ApplyResources(this.labelHeader, "labelHeader");
            this.KOMISIJA_ODJAVABindingSource.DataMember = "KOMISIJA_ODJAVA";
            this.KOMISIJA_ODJAVABindingSource.DataSource = this.AlmeNixBazaDataSet_Ispisi;
            this.AlmeNixBazaDataSet_Ispisi.DataSetName = "AlmeNixBazaDataSet_Ispisi";
            this.AlmeNixBazaDataSet_Ispisi.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            resources.ApplyResources(this.reportViewer1, "reportViewer1");
            reportDataSource1.Name = "DataSetKomisija";
            reportDataSource1.Value = this.KOMISIJA_ODJAVABindingSource;
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource1);
            this.reportViewer1.LocalReport.ReportEmbeddedResource = "AlmeNix.Ispisi.ReportOdjavaKomisije.rdlc";
            this.reportViewer1.Name = "reportViewer1";
            this.KOMISIJA_ODJAVA_TableAdapter.ClearBeforeFill = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.reportViewer1);
            this.KeyPreview = true;
            this.Name = "PregledOdjavaKomisijeReport";
            this.Load += new System.EventHandler(this.FormTerenskiDodatakReport_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormTerenskiDodatakReport_KeyDown);
            this.Controls.SetChildIndex(this.reportViewer1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.KOMISIJA_ODJAVABindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AlmeNixBazaDataSet_Ispisi)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
