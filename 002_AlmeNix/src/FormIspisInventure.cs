/*
 * Shows a printable inventory report in a ReportViewer for one inventory id, using the
 * InventuraManager passed to the constructor. The constructor stores the id and the manager,
 * builds the controls and switches to the Slovenian report resource when that language flag is
 * set. The Load handler reads the inventory and builds VAT rows grouped by rate. It also reads
 * retail and purchase totals, passes them as report parameters, binds the data sources and renders
 * the report. Escape closes the form and F8 opens the viewer's print dialog.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using AlmeNix.ODS;
using Microsoft.Reporting.WinForms;

namespace AlmeNix
{
    /// <summary>
    /// Forma za ispis inventure
    /// </summary>
    public class FormIspisInventure : FormParent
    {
        //Class lokalne varijable
        private long inventuraId;
        /// <summary>
        /// Supplies the inventory record, the VAT grouping and both total triples read in the Load
        /// handler, so it must be set before the form loads.
        /// </summary>
        private InventuraManager inventuraM;
        private ReportViewer reportViewer1;
        private AlmeNixBazaDataSet9 almeNixBazaDataSet9;
        private BindingSource InventuraDetaljiBindingSource;
        private AlmeNix.AlmeNixBazaDataSet9TableAdapters.InventuraDetaljiTableAdapter InventuraDetaljiTableAdapter;
        private Label label1;
        private BindingSource ODS_PDVBindingSource;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="invId">Id inventure</param>
        /// <param name="invMan">Manager inventure</param>
        public FormIspisInventure(long invId, InventuraManager invMan)
        {
            this.inventuraId = invId;
            this.inventuraM = invMan;
            // Must run before the language switch below, because it creates reportViewer1 and sets
            // the default embedded report that the switch overrides.
            InitializeComponent();
            // Copies the window title, which InitializeComponent has just applied from resources.
            labelHeader.Text = Text;
            #region Prijevodi
            if (PodaciOTvrtci.jezikSlovenski)
            {
                // Replaces the default report resource set in InitializeComponent; both report
                // variants receive the same parameters and data sources.
                this.reportViewer1.LocalReport.ReportEmbeddedResource = "AlmeNix.Inventura.ReportIspisInventure-SI.rdlc";
            }
            #endregion
        }

        /// <summary>
        /// Wired to Load in InitializeComponent, so the data is read each time the form is shown.
        /// </summary>
        private void FormIspisZapisnikaOPromijeniCijene_Load(object sender, EventArgs e)
        {
            reportViewer1.LocalReport.EnableExternalImages = true;
            Inventura trenutnaInventura = inventuraM.vratiInventuru(inventuraId);
            DataTable tablicaSvihNabavnihGrupiranoPoPDV_u = inventuraM.vratiSumuNabavnihGrupiranoPoPDV_u(inventuraId);
            // Passed to the report as the string "True" or "False"; it stays "False" when the
            // table is null or has no rows, and the VAT list is then bound empty.
            string nabPDVPoGrupama = "False";
            List<ODS_PDV> lista = new List<ODS_PDV>();
            #region WPF PDV
            if (tablicaSvihNabavnihGrupiranoPoPDV_u != null)
            {
                if (tablicaSvihNabavnihGrupiranoPoPDV_u.Rows.Count > 0)
                {
                    nabPDVPoGrupama = "True";
                    ODS_PDV odsPDV;
                    foreach (DataRow row in tablicaSvihNabavnihGrupiranoPoPDV_u.Rows)
                    {
                        odsPDV = new ODS_PDV();
                        // Each column is read as a string and passed through Konstante.zaokruzi,
                        // so the column names must match what vratiSumuNabavnihGrupiranoPoPDV_u
                        // returns.
                        odsPDV.stopa = Konstante.zaokruzi(row["STOPA_PDV"].ToString());
                        odsPDV.osnovica = Konstante.zaokruzi(row["UKUPNO_NABAVNA"].ToString());
                        odsPDV.iznos = Konstante.zaokruzi(row["IZNOS_PDV_A"].ToString());
                        odsPDV.ukupno = Konstante.zaokruzi(row["UKUPNO"].ToString());
                        lista.Add(odsPDV);
                    }
                }
            }
            #endregion
            // The employee who made the inventory is looked up by its zaposleniId, and the name is
            // joined as first name, a space, then surname.
            Zaposleni sastavio = new ZaposleniManager().vratiZaposlenog(trenutnaInventura.zaposleniId);
            ReportParameter redniBrojParam = new ReportParameter("redniBroj", trenutnaInventura.RedniBroj.ToString());
            ReportParameter datumParam = new ReportParameter("datum", trenutnaInventura.datum.ToShortDateString());
            ReportParameter izradioParam = new ReportParameter("izradio", sastavio.Ime + " " + sastavio.Prezime);
            ReportParameter nazivParam = new ReportParameter("naziv", trenutnaInventura.Naziv);

            // Indexes 0, 1 and 2 feed the before, actual and difference parameters, so the
            // returned array needs at least three elements; the purchase-price triple below
            // follows the same order.
            double[] prijasnjeStvarnoRazlikuPC = inventuraM.vratiPrijasnjeStvarnoIRazlikuUkupnihMPcijena(inventuraId);
            ReportParameter StanjePrijeParam = new ReportParameter("StanjePrije", Konstante.vratiStringSDvijeDecimale(prijasnjeStvarnoRazlikuPC[0], true));
            ReportParameter StanjeStvarnoParam = new ReportParameter("StanjeStvarno", Konstante.vratiStringSDvijeDecimale(prijasnjeStvarnoRazlikuPC[1], true));
            ReportParameter StanjeRazlikaParam = new ReportParameter("StanjeRazlika", Konstante.vratiStringSDvijeDecimale(prijasnjeStvarnoRazlikuPC[2], true));
  

            double[] prijasnjeStvarnoRazlikuNC = inventuraM.vratiPrijasnjeStvarnoIRazlikuUkupnihNabavnihcijena(inventuraId);
            ReportParameter StanjePrijeNCParam = new ReportParameter("StanjePrijeNC", Konstante.vratiStringSDvijeDecimale(prijasnjeStvarnoRazlikuNC[0], true));
            ReportParameter StanjeStvarnoNCParam = new ReportParameter("StanjeStvarnoNC", Konstante.vratiStringSDvijeDecimale(prijasnjeStvarnoRazlikuNC[1], true));
            ReportParameter StanjeRazlikaNCParam = new ReportParameter("StanjeRazlikaNC", Konstante.vratiStringSDvijeDecimale(prijasnjeStvarnoRazlikuNC[2], true));
            // The comma-separated attendee text becomes one name per line, for example "A,B"
            // becomes "A" and "B" on separate lines.
            ReportParameter prisustvovaliParam = new ReportParameter("prisustvovali", trenutnaInventura.Prisustvovali.Replace(",", Environment.NewLine));
            ReportParameter nabPDVPoGrupamaParam = new ReportParameter("nabPDVPoGrupama", nabPDVPoGrupama.ToString());
            // Every name here must be declared in the report definition, including the two shared
            // image parameters from Konstante.
            this.reportViewer1.LocalReport.SetParameters(new ReportParameter[] { redniBrojParam, datumParam, izradioParam,
                 nazivParam,  StanjePrijeParam, StanjeStvarnoParam, StanjeRazlikaParam,  StanjePrijeNCParam, StanjeStvarnoNCParam,StanjeRazlikaNCParam,nabPDVPoGrupamaParam,
            prisustvovaliParam,
            Konstante.imageFileLogo, Konstante.imageFilePodaciIspis});
            // This binding source feeds the report data source "DataSet_Nabavni_PDV_po_grupama".
            ODS_PDVBindingSource.DataSource = lista;
            // ClearBeforeFill is true, so a second load replaces the rows instead of adding to
            // them; the long id is narrowed to int for the adapter.
            this.InventuraDetaljiTableAdapter.Fill(this.almeNixBazaDataSet9.InventuraDetalji, (int)inventuraId);

            // Display settings are applied after the data is in place, and RefreshReport then
            // renders with the parameters and data above.
            reportViewer1.SetDisplayMode(DisplayMode.PrintLayout);
            reportViewer1.ZoomMode = ZoomMode.PageWidth;
            reportViewer1.RefreshReport();
        }

        /// <summary>
        /// KeyPreview is true, so these keys reach the form even while the viewer has focus.
        /// </summary>
        private void FormIspisInventure_KeyDown(object sender, KeyEventArgs e)
        {
            if (Konstante.ESCKeyDown(e))
            {
                base.Dispose();
            }
            else if (Konstante.F8pritisnut(e))
            {
              
                reportViewer1.PrintDialog();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The two ReportDataSource names must match the dataset names used inside the report
        /// definitions.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormIspisInventure));
            ReportDataSource reportDataSource1 = new ReportDataSource();
            ReportDataSource reportDataSource2 = new ReportDataSource();
            this.InventuraDetaljiBindingSource = new BindingSource(this.components);
            this.almeNixBazaDataSet9 = new AlmeNixBazaDataSet9();
            this.ODS_PDVBindingSource = new BindingSource(this.components);
            this.reportViewer1 = new ReportViewer();
            this.InventuraDetaljiTableAdapter = new AlmeNix.AlmeNixBazaDataSet9TableAdapters.InventuraDetaljiTableAdapter();
            this.label1 = new Label();
            ((System.ComponentModel.ISupportInitialize)(this.InventuraDetaljiBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.almeNixBazaDataSet9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ODS_PDVBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // labelHeader
            // 
            resources.ApplyResources(this.labelHeader, "labelHeader");
            // 
            // InventuraDetaljiBindingSource
            // 
            this.InventuraDetaljiBindingSource.DataMember = "InventuraDetalji";
            this.InventuraDetaljiBindingSource.DataSource = this.almeNixBazaDataSet9;
            // 
            // almeNixBazaDataSet9
            // 
            this.almeNixBazaDataSet9.DataSetName = "AlmeNixBazaDataSet9";
            this.almeNixBazaDataSet9.SchemaSerializationMode = SchemaSerializationMode.IncludeSchema;
            // 
            // ODS_PDVBindingSource
            // 
            this.ODS_PDVBindingSource.DataSource = typeof(AlmeNix.ODS.ODS_PDV);
            // 
            // reportViewer1
            // 
            resources.ApplyResources(this.reportViewer1, "reportViewer1");
            reportDataSource1.Name = "AlmeNixBazaDataSet9_InventuraDetalji";
            reportDataSource1.Value = this.InventuraDetaljiBindingSource;
            reportDataSource2.Name = "DataSet_Nabavni_PDV_po_grupama";
            reportDataSource2.Value = this.ODS_PDVBindingSource;
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource1);
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource2);
            this.reportViewer1.LocalReport.ReportEmbeddedResource = "AlmeNix.Inventura.ReportIspisInventure.rdlc";
            this.reportViewer1.Name = "reportViewer1";
            this.reportViewer1.ServerReport.BearerToken = null;
            // 
            // InventuraDetaljiTableAdapter
            // 
            this.InventuraDetaljiTableAdapter.ClearBeforeFill = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // FormIspisInventure
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.reportViewer1);
            this.Controls.Add(this.label1);
            this.KeyPreview = true;
            this.Name = "FormIspisInventure";
            this.TopMost = true;
            this.Load += new EventHandler(this.FormIspisZapisnikaOPromijeniCijene_Load);
            this.KeyDown += new KeyEventHandler(this.FormIspisInventure_KeyDown);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.reportViewer1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.InventuraDetaljiBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.almeNixBazaDataSet9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ODS_PDVBindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
