/*
 * Shows an internal act report in a ReportViewer whose embedded report definition and DataSet1
 * source are bound in the designer. On load it assembles report parameters from company data, from
 * a modal dialog asking for director details, from the list of active employees and from the
 * working hours of the latest fiscalized business premises. It then sets them all at once and
 * renders in print layout. F8 opens the print dialog and Esc disposes the form.
 */
using System;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using System.Data;

namespace AlmeNix
{
    public partial class FormIspisInternogAkta : FormParent
    {
        public FormIspisInternogAkta()
        {
            InitializeComponent();
        }

        private void FormIspisRacunaReport_Load(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            reportViewer1.LocalReport.EnableExternalImages = true;
            labelHeader.Text = "ISPIS - INTERNOG AKTA";

            // Each parameter name must match one declared in the report definition, since
            // SetParameters rejects unknown names.
            ReportParameter naziv = new ReportParameter("naziv", PodaciOTvrtci.Naziv.Trim() + " " + PodaciOTvrtci.NazivDodatno.Trim());
            ReportParameter adresa = new ReportParameter("adresa", PodaciOTvrtci.AdresaIKucniBrojIDodatak.Trim() + ", " + PodaciOTvrtci.Posta + " " + PodaciOTvrtci.Grad);
            ReportParameter ziroRacun = new ReportParameter("ziroRacun", PodaciOTvrtci.ZiroRacun.Trim());
            ReportParameter telefoni = new ReportParameter("telefoni", PodaciOTvrtci.Tel.Trim() + " " + PodaciOTvrtci.Fax.Trim() + " " + PodaciOTvrtci.Mob.Trim() + " " + PodaciOTvrtci.Mob2.Trim());
            ReportParameter emailWWW = new ReportParameter("emailWWW", PodaciOTvrtci.WWW.Trim() + " " + PodaciOTvrtci.Email.Trim());
            ReportParameter pogonNaziv = new ReportParameter("pogonNaziv", PodaciOTvrtci.Pogon);
            ReportParameter pogonAdresa = new ReportParameter("pogonAdresa", PodaciOTvrtci.AdresaPogon.Trim());
            ReportParameter OIB = new ReportParameter("OIB", PodaciOTvrtci.OIB.Trim());


            string imePrezimeAdresaOIBdirektora = "";
            // The dialog is modal and blocks loading; if it is not confirmed with OK, the director
            // parameter stays an empty string.
            FormUnosPodatka formUImeIPrezimeIAdresaODrektoraFirme = new FormUnosPodatka("Ime, prezime, adresa i OIB direktora/vlasnika", "Npr: Pero Perić (OIB: 939393993)", false, false);
            if (formUImeIPrezimeIAdresaODrektoraFirme.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                imePrezimeAdresaOIBdirektora = formUImeIPrezimeIAdresaODrektoraFirme.podatak;
            }
            ReportParameter imePrezimeAdresaOIBdirektoraParam = new ReportParameter("imePrezimeAdresaOIBdirektora", imePrezimeAdresaOIBdirektora);

            ReportParameter OPP = new ReportParameter("OPP", PodaciOTvrtci.FISKAL_OZNAKA_POSLOVNOG_PROSTORA(false));
            string vlasnici = "";
            // Per row, column 3 is used as the OIB and columns 1 and 2 as the name parts, so a row
            // {id, "A", "B", "1"} adds "OIB: 1 ili A B" plus a newline.
            string[,] dssa = new ZaposleniManager().VratiIdIImeIPrezimeOIBAktivinih();
            for (int i = 0; i < dssa.GetLength(0); i++)
            {
                vlasnici += "OIB: " + dssa[i, 3] + " ili " + dssa[i, 1] + " " + dssa[i, 2] + System.Environment.NewLine;
            }
            ReportParameter operateri = new ReportParameter("operateri", vlasnici);
            ReportParameter ONU = new ReportParameter("ONU", PodaciOTvrtci.FISKAL_OZNAKA_NAPLATNOG_UREDJAJA(false, "", false, null));

            string radnoVrijeme = "";
            // Sorting by DATUM_SLANJA descending makes row 0 the most recently sent active
            // premises; with no rows the working hours stay empty.
            DataTable dtTemp = DataManager.ExecuteQuery(Konstante.connString, "SELECT RADNO_VRIJEME from POSLOVNI_PROSTOR where aktivni = true and fiskaliziran = true order by DATUM_SLANJA desc", "PP");
            if (dtTemp.Rows.Count > 0)
                radnoVrijeme = dtTemp.Rows[0]["RADNO_VRIJEME"].ToString();
            ReportParameter radnoVrijemeParam = new ReportParameter("radnoVrijeme", radnoVrijeme);

            // Parameters are matched by name, so their order in the array does not matter; they
            // must be set before RefreshReport renders.
            reportViewer1.LocalReport.SetParameters(new ReportParameter[] {  imePrezimeAdresaOIBdirektoraParam, OPP, operateri, ONU, radnoVrijemeParam,  naziv, adresa, ziroRacun, telefoni, emailWWW, pogonNaziv, pogonAdresa, OIB, Konstante.imageFileLogo });
            reportViewer1.SetDisplayMode(DisplayMode.PrintLayout);
            reportViewer1.ZoomMode = ZoomMode.Percent;
            reportViewer1.RefreshReport();
            this.Cursor = Cursors.Default;
        }
        private void FormIspisRacunaReport_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // KeyPreview, set in the designer, lets the form receive these keys even while the
            // viewer has focus.
            if (Konstante.F8pritisnut(e))
                reportViewer1.PrintDialog();
            else if (Konstante.ESCKeyDown(e))
                this.Dispose();
        }
    }
}
