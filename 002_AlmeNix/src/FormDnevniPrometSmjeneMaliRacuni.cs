/*
 * Builds the shift turnover report for the date passed in, which becomes both datumOd and datumDo.
 * napuni takes the shifts returned for datumOd and skips those that start after datumDo. For each
 * remaining shift it adds one row per payment method with the totals between the shift's start and
 * end, and it passes the table and the grand total to the report. The button that the constructor
 * puts on the date panel closes the last open shift after a confirmation and opens a new one. When
 * no shift is open it only opens one, and then it calls prikazi.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace AlmeNix
{
    /// <summary>
    /// Promet po smjenama izabranog dana: za svaku smjenu (otvorenu do sada) iznosi računa po
    /// načinu plaćanja prema vremenu ispisa. Gumbom se otvorena smjena zaključuje i otvara nova.
    /// </summary>
    public class FormDnevniPrometSmjeneMaliRacuni : FormIzvjestaj
    {
        private readonly IzvjestajiManager izvjestajiManager = new IzvjestajiManager();

        public FormDnevniPrometSmjeneMaliRacuni(DateTime datum)
            : base("PROMET PO SMJENAMA", "ReportDnevniPrometSmjene", datum, datum, true)
        {
            Button buttonZakljuci = new Button { Name = "buttonZakljuci", Text = "ZAKLJUČI SMJENU I OTVORI NOVU", Location = new Point(480, 6), Size = new Size(230, 27), TabIndex = 3 };
            buttonZakljuci.Click += new EventHandler(buttonZakljuci_Click);
            // The button is created in code and placed on the base class's date panel beside the
            // date controls.
            panelDatumi.Controls.Add(buttonZakljuci);
        }

        protected override void napuni()
        {
            DataTable promet = new DataTable("PROMET_PO_SMJENAMA");
            promet.Columns.Add("SMJENA");
            promet.Columns.Add("POCETAK", typeof(DateTime));
            promet.Columns.Add("KRAJ", typeof(DateTime));
            promet.Columns.Add("NACIN_PLACANJA");
            promet.Columns.Add("IZNOS", typeof(double));
            promet.Columns.Add("BROJ_RACUNA", typeof(int));
            foreach (DataRow smjena in izvjestajiManager.vratiSmjene(datumOd).Rows)
            {
                DateTime pocetak = Vrijednost.uDatum(smjena["DATUM_POCETAK"]);
                // A shift that is not closed has no end yet, so its turnover is counted up to the
                // moment the report is built.
                DateTime kraj = Vrijednost.uBool(smjena["ZAKLJUCENA"]) ? Vrijednost.uDatum(smjena["DATUM_KRAJ"]) : DateTime.Now;
                if (pocetak > datumDo)
                    continue;
                // The row label joins the name and the sequence number with a space, so NAZIV
                // "SMJENA" and REDNI_BROJ 2 give "SMJENA 2".
                string naziv = smjena["NAZIV"] + " " + smjena["REDNI_BROJ"];
                foreach (DataRow r in izvjestajiManager.vratiPrometPoNacinuPlacanjaURazdoblju(pocetak, kraj).Rows)
                    promet.Rows.Add(naziv, pocetak, kraj, r["NACIN_PLACANJA"], Vrijednost.uDouble(r["IZNOS"]), (int)Vrijednost.uLong(r["BROJ_RACUNA"]));
            }
            dodajIzvor("PrometPoSmjenama", promet);
            // The total adds up IZNOS over every shift and payment-method row; with no shifts it
            // is the sum of an empty column.
            dodajParametar("ukupno", iznos(zbroj(promet, "IZNOS")));
        }

        private void buttonZakljuci_Click(object sender, EventArgs e)
        {
            // LastOrDefault takes the last row, in the order vratiSmjene returns them, that is not
            // closed, and gives null when every shift is closed.
            DataRow otvorena = izvjestajiManager.vratiSmjene(DateTime.Now).Rows.Cast<DataRow>().LastOrDefault(r => !Vrijednost.uBool(r["ZAKLJUCENA"]));
            if (otvorena == null)
            {
                new SmjeneManager().otvaranjePrveSmjene(DateTime.Now, "SMJENA");
            }
            else
            {
                // Any answer other than OK leaves the open shift untouched and skips the refresh.
                if (Konstante.porukaUpozorenjaYes_No(Konstante.GetTranslation("DoYouWantToCloseCurrentShiftAndOpenANewOne")) != DialogResult.OK)
                    return;
                // When the close fails, no new shift is opened and the report is not refreshed.
                if (!izvjestajiManager.zakljuciSmjenu(otvorena["ID"].ToString(), Posrednik.defaultZaposleni.Id))
                    return;
                new SmjeneManager().otvaranjePrveSmjene(DateTime.Now, "SMJENA");
            }
            // This is reached only after a shift has been opened, whichever branch opened it.
            prikazi();
        }
    }
}
