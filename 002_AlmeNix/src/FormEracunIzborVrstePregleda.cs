/*
 * Lets the user choose which e-invoices to list (outgoing, incoming or all) and a date range, then
 * opens FormEracuniPregled with those values and closes itself. The ping button runs the static
 * eRacunPing, which calls provjeriPosrednike to query each service enabled in PodaciOTvrtci and
 * shows the joined replies in one warning box.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Smjer = eRacun.eRacun.Direction;

namespace AlmeNix
{
    /// <summary>
    /// Izbor vrste pregleda e-računa (izlazni, ulazni ili svi) i razdoblja; POTVRDI otvara FormEracuniPregled.
    /// Statički eRacunPing provjerava vezu s posrednicima izabranim u postavkama e-računa.
    /// </summary>
    public partial class FormEracunIzborVrstePregleda : FormParent
    {
        public FormEracunIzborVrstePregleda()
        {
            InitializeComponent();
            labelHeader.Text = Text;
            // Only the start date is set, to the first day of the current month; the end picker
            // keeps its default value, so the initial range is from the start of this month to the
            // end picker's default.
            dateTimePickerOd.Value = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            userControlButtonOK1.buttonOK.Click += new EventHandler(buttonOK_Click);
            userControlButtonCancel1.buttonCancel.Click += (s, e) => Close();
            disableResizing();
        }

        public Smjer smjer
        {
            // The three radio buttons share one group box and Izlazni starts checked, so one is
            // always on; outgoing is the fallback when neither Ulazni nor Svi is checked.
            get { return radioButtonUlazni.Checked ? Smjer.Ulazno : radioButtonSvi.Checked ? Smjer.Any : Smjer.Izlazno; }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            FormEracuniPregled pregled = new FormEracuniPregled(dateTimePickerOd.Value, dateTimePickerDo.Value, smjer);
            // The list opens in the same MDI container as this chooser; Close after Show closes
            // only the chooser.
            pregled.MdiParent = MdiParent;
            pregled.Show();
            Close();
        }

        private void buttonPing_Click(object sender, EventArgs e)
        {
            eRacunPing();
        }

        public static void eRacunPing()
        {
            // The checks below run synchronously on the UI thread, so the wait cursor stays until
            // every reply is in.
            Cursor.Current = Cursors.WaitCursor;
            string odgovor = provjeriPosrednike();
            Cursor.Current = Cursors.Default;
            Konstante.porukaUpozorenjaVelika(odgovor);
        }

        /// <summary>
        /// Odgovor svakog posrednika uključenog u postavkama, red po posredniku; FINA-u (i kad nijedan nije izabran)
        /// pita za današnje ulazne račune, jer njezin servis nema zasebnu provjeru veze u biblioteci.
        /// </summary>
        public static string provjeriPosrednike()
        {
            StringBuilder sb = new StringBuilder();
            if (PodaciOTvrtci.eRacunSaljiRacunePutemMer)
            {
                eRacunMer.PingModel p = eRacunMer.eRacunMer.eRacunMerSingelton.PingAsync().Result;
                sb.AppendLine("moj-eRačun: " + (p.error == null ? p.status + " " + p.message : "GREŠKA " + p.error.Error + " " + p.error.Details));
            }
            if (PodaciOTvrtci.eRacunSaljiRacunePutemEposlovanjeHr)
            {
                eRacunEposlovanjeHr.PingModel p = eRacunEposlovanjeHr.eRacunEposlovanjeHr.eRacunEposlovanjeSingelton.PingAsync().Result;
                sb.AppendLine("ePoslovanje: " + (p.error == null ? p.status + " " + p.message : "GREŠKA " + p.error.Error + " " + p.error.Details));
            }
            // Each enabled intermediary branch above always appends a line, so an empty builder
            // means neither is enabled; the FINA check then still runs, so the user always gets at
            // least one reply.
            if (PodaciOTvrtci.eRacunSaljiRacunePutemFina || sb.Length == 0)
            {
                string greska;
                new eRacun.eRacun(Program.demo, PodaciOTvrtci.eRacunServiceCertPath, PodaciOTvrtci.eRacunClientCertPath, PodaciOTvrtci.eRacunClientCertPassAESDeCoded, true)
                    .DohvatiListuUlaznihRacuna(PodaciOTvrtci.FISKAL_OIB, null, DateTime.Today, DateTime.Today, out greska);
                // An empty error string counts as success; any other text is shown after GREŠKA.
                sb.AppendLine("FINA: " + (greska == "" ? "veza u redu" : "GREŠKA " + greska));
            }
            // Trim drops the trailing newline left by the last AppendLine.
            return sb.ToString().Trim();
        }
    }
}
