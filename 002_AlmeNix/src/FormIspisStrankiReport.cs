/*
 * Shows a report of FIZICKA rows filtered by the flag passed to the constructor, with the
 * company's own details supplied as report parameters. The constructor picks the report layout,
 * the Load handler sets the parameters, fills the table and renders the report, and the KeyDown
 * handler closes the form or opens the print dialog.
 */
using Microsoft.Reporting.WinForms;
using System;
using System.Windows.Forms;

namespace AlmeNix {
  public partial class FormIspisStrankiReport : FormParent {
    /// <summary>
    /// Kept so the Load handler can pass it to Fill as the filter argument.
    /// </summary>
    private bool pravna = false;
    public FormIspisStrankiReport(bool pravna) {
      this.pravna = pravna;
      InitializeComponent();
      labelHeader.Text = Text;

      // This must follow InitializeComponent, which sets the default report resource and would
      // otherwise overwrite this choice.
      if (PodaciOTvrtci.jezikSlovenski) {
        reportViewer1.LocalReport.ReportEmbeddedResource = "AlmeNix.Stranke.ReportIspisStranki-SI.rdlc";
      }
    }

    private void FormTerenskiDodatakReport_Load(object sender, EventArgs e) {
      reportViewer1.LocalReport.EnableExternalImages = true;

      // Each parameter name has to match a parameter in the report definition.
      ReportParameter naziv = new ReportParameter("naziv", PodaciOTvrtci.Naziv.Trim() + " " + PodaciOTvrtci.NazivDodatno.Trim());
      ReportParameter adresa = new ReportParameter("adresa", PodaciOTvrtci.AdresaIKucniBrojIDodatak.Trim() + ", " + PodaciOTvrtci.Posta + " " + PodaciOTvrtci.Grad);
      ReportParameter ziroracun = new ReportParameter("ziroRacun", PodaciOTvrtci.ZiroRacun.Trim());
      ReportParameter telefoni = new ReportParameter("telefoni", PodaciOTvrtci.Tel.Trim() + " " + PodaciOTvrtci.Fax.Trim() + " " + PodaciOTvrtci.Mob.Trim() + " " + PodaciOTvrtci.Mob2.Trim());
      ReportParameter email = new ReportParameter("emailWWW", PodaciOTvrtci.WWW.Trim() + " " + PodaciOTvrtci.Email.Trim());
      ReportParameter pogonNaziv = new ReportParameter("pogonNaziv", PodaciOTvrtci.Pogon);
      ReportParameter pogonAdresa = new ReportParameter("pogonAdresa", PodaciOTvrtci.AdresaPogon.Trim());
      ReportParameter oib = new ReportParameter("OIB", PodaciOTvrtci.OIB.Trim());
      this.reportViewer1.LocalReport.SetParameters(new ReportParameter[] { naziv, adresa, ziroracun, telefoni, email, pogonNaziv, pogonAdresa, oib, Konstante.imageFileLogo });

      // The designer sets ClearBeforeFill, so reloading replaces rows rather than adding to them.
      FIZICKATableAdapter.Fill(AlmeNixBazaDataSet_Ispisi.FIZICKA, pravna);

      reportViewer1.ZoomMode = ZoomMode.PageWidth;
      // Rendering only after Fill makes the report show the loaded rows.
      reportViewer1.RefreshReport();
    }

    private void FormTerenskiDodatakReport_KeyDown(object sender, KeyEventArgs e) {
      if (Konstante.ESCKeyDown(e)) {
        Dispose();
      }
      else if (Konstante.F8pritisnut(e)) {
        reportViewer1.PrintDialog();
      }
    }
  }
}
