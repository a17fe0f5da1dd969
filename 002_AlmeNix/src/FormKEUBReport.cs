/*
 * Builds a local report for a date range from three KeubManager tables. Production and consumption
 * rows are merged into one ODS_KEUB_PROIZVODNJA_POTROSNJA object per date, and delivery rows
 * become one ODS_KEUB_ULAZ object each. The two lists are bound to the binding sources that the
 * designer attaches to the report's DataSet_KEUB and KEUB_ULAZ data sources. The report is then
 * refreshed; Esc disposes the form and F8 opens the print dialog.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using AlmeNix.Ugostiteljstvo;
using AlmeNix.Ugostiteljstvo.ODS;

namespace AlmeNix
{
    public partial class FormKEUBReport : FormParent
    {
        /// <summary>
        /// Range bounds are adjusted by the Konstante day helpers in the constructor. They are then
        /// used both for every KeubManager query and for the printed date parameters.
        /// </summary>
        private DateTime datOd;
        private DateTime datDo;
        public FormKEUBReport(DateTime datumOd, DateTime datumDo)
        {
            datOd = Konstante.vratiDatumPocetakDana(datumOd);
            datDo = Konstante.vratiDatumKrajDana(datumDo);
            InitializeComponent();
            labelHeader.Text = Text;
        }

        private void FormUtrosakMaterijalaReport_Load(object sender, EventArgs e)
        {
            try
            {
                reportViewer1.LocalReport.EnableExternalImages = true;
                // ToShortDateString formats with the current culture, so the printed dates follow
                // the machine's settings.
                ReportParameter datumOd = new ReportParameter("datumOd", datOd.ToShortDateString());
                ReportParameter datumDo = new ReportParameter("datumDo", datDo.ToShortDateString());

                this.reportViewer1.LocalReport.SetParameters(new ReportParameter[]
                    {
                        datumOd, datumDo, Konstante.imageFileLogo,
                        Konstante.imageFilePodaciIspis
                    });

                KeubManager manKeub = new KeubManager();
                DataTable dtbProizvodnja = manKeub.vratiKEUBProizvodnju(datOd, datDo);
                // Holds one entry per date, shared by the production pass and the consumption pass
                // that follows.
                List<ODS_KEUB_PROIZVODNJA_POTROSNJA> listaPpp = new List<ODS_KEUB_PROIZVODNJA_POTROSNJA>();


                // For each row, an existing entry with the same date is taken out and later
                // re-added at the end. Breaking right after Remove keeps the foreach from
                // continuing over a modified list, which would throw. For example, rows (d1, ID 1,
                // 50) and (d1, ID 21, 10) give a single d1 entry with BIJELI_KRUH 50, PECIVO 10
                // and PROIZVODNJA_UKUPNO 60.
                foreach (DataRow drw in dtbProizvodnja.Rows)
                {
                    ODS_KEUB_PROIZVODNJA_POTROSNJA jednoPpp = null;
                    DateTime datum = Convert.ToDateTime(drw["DATUM"].ToString());
                    foreach (ODS_KEUB_PROIZVODNJA_POTROSNJA pppFromLista in listaPpp)
                    {
                        if (pppFromLista.Datum == datum)
                        {
                            jednoPpp = pppFromLista;
                            listaPpp.Remove(pppFromLista);
                            break;
                        }
                    }
                    if (jednoPpp == null)
                    {
                        jednoPpp = new ODS_KEUB_PROIZVODNJA_POTROSNJA();
                        jednoPpp.Datum = datum;
                    }
                    jednoPpp.Datum = datum;

                    int vrsta = Convert.ToInt32(drw["ID"].ToString());
                    double masa = Convert.ToDouble(drw["UKUPNA_MASA"].ToString());
                    // The total adds every row's mass, including IDs with no column below, while
                    // each column is assigned rather than added. A second row for the same date
                    // and ID therefore replaces the column value but still raises the total.
                    jednoPpp.PROIZVODNJA_UKUPNO += masa;
                    
                    if (vrsta == 1)
                        jednoPpp.PROIZVODNJA_BIJELI_KRUH = masa;
                    else if (vrsta == 2)
                        jednoPpp.PROIZVODNJA_POLUBIJELI_KRUH = masa;
                    else if (vrsta == 3)
                        jednoPpp.PROIZVODNJA_CRNI_KRUH = masa;
                    else if (vrsta == 4)
                        jednoPpp.PROIZVODNJA_RAZENI_KRUH = masa;
                    else if (vrsta == 5)
                        jednoPpp.PROIZVODNJA_KUKURUZNI_KRUH = masa;
                    else if (vrsta == 6)
                        jednoPpp.PROIZVODNJA_MIJESANI_KRUH = masa;
                    else if (vrsta == 7)
                        jednoPpp.PROIZVODNJA_POSEBNI_KRUH = masa;
                    else if (vrsta == 21)
                        jednoPpp.PROIZVODNJA_PECIVO = masa;
                    else if (vrsta == 22)
                        jednoPpp.PROIZVODNJA_OSTALI_PROIZVODI = masa;
                    else if (vrsta == 23)
                        jednoPpp.PROIZVODNJA_GOTOVE_SMJESE = masa;
                    else if (vrsta == 24)
                        jednoPpp.PROIZVODNJA_KONCENTRATI = masa;
                    listaPpp.Add(jednoPpp);
                }

                // This pass searches the same list, so a date present in both tables gets
                // production and consumption on one object. A date found only here gets a new
                // object whose production fields keep their defaults.
                DataTable dtbPotrosnja = manKeub.vratiKEUBPotrosnju(datOd, datDo);
                foreach (DataRow drw in dtbPotrosnja.Rows)
                {
                    ODS_KEUB_PROIZVODNJA_POTROSNJA jednoPpp = null;
                    DateTime datum = Convert.ToDateTime(drw["DATUM"].ToString());
                    foreach (ODS_KEUB_PROIZVODNJA_POTROSNJA pppFromLista in listaPpp)
                    {
                        if (pppFromLista.Datum == datum)
                        {
                            jednoPpp = pppFromLista;
                            listaPpp.Remove(pppFromLista);
                            break;
                        }
                    }
                    if (jednoPpp == null)
                    {
                        jednoPpp = new ODS_KEUB_PROIZVODNJA_POTROSNJA();
                        jednoPpp.Datum = datum;
                    }
                    jednoPpp.Datum = datum;

                    int vrsta = Convert.ToInt32(drw["ID"].ToString());
                    double masa = Convert.ToDouble(drw["UKUPNA_MASA"].ToString());
                    jednoPpp.POTROSNJA_UKUPNO += masa;

                    // Here IDs 1 to 7 select consumption columns and are matched independently of
                    // the production mapping above.
                    if (vrsta == 1)
                        jednoPpp.POTROSNJA_BIJELO_BRASNO = masa;
                    else if (vrsta == 2)
                        jednoPpp.POTROSNJA_POLUBIJELO_BRASNO = masa;
                    else if (vrsta == 3)
                        jednoPpp.POTROSNJA_CRNO_BRASNO = masa;
                    else if (vrsta == 4)
                        jednoPpp.POTROSNJA_RAZENO_BRASNO = masa;
                    else if (vrsta == 5)
                        jednoPpp.POTROSNJA_KUKURUZNO_BRASNO = masa;
                    else if (vrsta == 6)
                        jednoPpp.POTROSNJA_GOTOVE_SMJESE = masa;
                    else if (vrsta == 7)
                        jednoPpp.POTROSNJA_KONCENTRATI = masa;
                    listaPpp.Add(jednoPpp);
                }

                // Bound only after both passes so the report sees the merged entries.
                ODS_KEUB_PROIZVODNJA_POTROSNJABindingSource.DataSource = listaPpp;

                DataTable dtbUlaz = manKeub.vratiKEUBUlaz(datOd, datDo);
                List<ODS_KEUB_ULAZ> listaUlaz = new List<ODS_KEUB_ULAZ>();

                // Deliveries are not merged; each row becomes its own entry.
                foreach(DataRow drw in dtbUlaz.Rows)
                {
                    ODS_KEUB_ULAZ jedan = new ODS_KEUB_ULAZ();

                    jedan.KOLICINA = Convert.ToDouble(drw["KOLICINA"].ToString());
                    jedan.VRSTA_NAZIV_BRASNA_SMJESE_KONCENTRATA = drw["KEUB_POTROSNJA_NAZIV"].ToString();
                    jedan.NAZIV_DOBAVLJACA = drw["DOBAVLJAC_NAZIV"].ToString();
                    jedan.BROJ_OTPREMNICE = drw["DOSTAVNICA_BROJ"].ToString();
                    // Values go through ToString and then Convert, so parsing uses the current
                    // culture, and a DBNull field makes the conversion throw.
                    jedan.Datum = Convert.ToDateTime(drw["DATUM_PRIJEMA"].ToString());

                    listaUlaz.Add(jedan);
                }

                ODS_KEUB_ULAZBindingSource.DataSource = listaUlaz;

                // Refresh runs last, after parameters and both data sources are filled.
                reportViewer1.ZoomMode = ZoomMode.FullPage;
                reportViewer1.RefreshReport();
            }
            catch (Exception ex)
            {
                // Any exception from the queries, conversions or parameter setting is shown as a
                // warning, and the viewer is not refreshed.
                Konstante.porukaUpozorenjaVelika(ex.Message);
            }
        }

        /// <summary>
        /// Esc disposes the form directly instead of setting a DialogResult.
        /// </summary>
        private void FormUtrosakMaterijalaReport_KeyDown(object sender, KeyEventArgs e)
        {
            if (Konstante.ESCKeyDown(e))
            {
                Dispose();
            }
            else if (Konstante.F8pritisnut(e))
            {
                reportViewer1.PrintDialog();
            }
        }
    }
}
