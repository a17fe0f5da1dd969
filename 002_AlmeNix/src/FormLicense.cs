/*
 * Shows the licence state of this copy from two expiry dates read through Activation, and
 * optionally an activation-code field. Validity is computed once in the constructor. The close
 * handler uses it to end the program's message loop when the form was opened with
 * izlazAkoNijeValjana and the licence is not valid.
 */
using System;
using System.Windows.Forms;
using Aktivacija;

namespace AlmeNix
{
    /// <summary>
    /// Stanje licence ovog primjerka (rok iz Activation). Aktivacija kodom koju nudi uvijek se odbija: program licencu ne izdaje.
    /// </summary>
    public partial class FormLicense : FormParent
    {
        private readonly bool izlazAkoNijeValjana;
        private readonly bool valjana;

        /// <param name="prikaziAktivaciju">prikazuje unos aktivacijskog koda</param>
        /// <param name="izlazAkoNijeValjana">zatvaranje prozora s isteklom licencom zatvara i program</param>
        public FormLicense(bool prikaziAktivaciju, bool izlazAkoNijeValjana)
        {
            InitializeComponent();
            labelHeader.Text = this.Text;
            this.izlazAkoNijeValjana = izlazAkoNijeValjana;

            Activation aktivacija = new Activation();
            DateTime datum1 = aktivacija.readDatum1();
            DateTime datum2 = aktivacija.readDatum2();
            // Valid only while now is on or before both dates; a date of DateTime.MinValue, shown
            // as "-", therefore always makes it invalid.
            valjana = DateTime.Now <= datum1 && DateTime.Now <= datum2;
            labelStanje.Text = "OIB: " + PodaciOTvrtci.FISKAL_OIB + Environment.NewLine
                + "Licenca vrijedi do: " + (datum1 == DateTime.MinValue ? "-" : datum1.ToShortDateString()) + Environment.NewLine
                + "Drugi zapis roka: " + (datum2 == DateTime.MinValue ? "-" : datum2.ToShortDateString()) + Environment.NewLine
                + "Stanje: " + (valjana ? "važeća" : "nije važeća");

            // The label, box and button are shown or hidden together by the one flag.
            labelKod.Visible = textBoxKod.Visible = buttonAktiviraj.Visible = prikaziAktivaciju;
        }

        private void buttonAktiviraj_Click(object sender, EventArgs e)
        {
            // The entered code is written to the log as a warning before the user is told it is
            // wrong.
            Konstante.loggerAlmeNix.Warn("FormLicense: aktivacija odbijena, kod '" + textBoxKod.Text + "'");
            Konstante.porukaUpozorenja(Konstante.GetTranslation("ActivationCodeIncorrectPleaseCallYourNearestServiceOffice"));
        }

        private void buttonZatvori_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void FormLicense_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Application.ExitThread ends the message loop of the calling thread, not just this
            // form.
            if (izlazAkoNijeValjana && !valjana)
                Application.ExitThread();
        }
    }
}
