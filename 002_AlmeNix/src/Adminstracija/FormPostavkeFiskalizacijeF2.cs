/*
 * Reads the two automatic fiscalization flags for incoming and outgoing e-invoices from the
 * ePoslovanje singleton when the form loads, lets the user change them, and on OK sends them back
 * through the same PrepareF2SettingsUpdateQueryAsync call. Both replies pass through prikazi,
 * which either shows the returned flags or shows the service error and locks the form.
 */
using System;
using System.Windows.Forms;
using AlmeNix.eRacunEposlovanjeHr;

namespace AlmeNix.Adminstracija
{
    /// <summary>
    /// Postavke fiskalizacije e-računa (F2) kod ePoslovanja: automatska fiskalizacija ulaznih i izlaznih dokumenata.
    /// Pri otvaranju čita postavke sa servisa, POTVRDI ih šalje i prikazuje ono što je servis spremio.
    /// </summary>
    public partial class FormPostavkeFiskalizacijeF2 : FormParent
    {
        public FormPostavkeFiskalizacijeF2()
        {
            InitializeComponent();
            labelHeader.Text = Text;
            userControlButtonOK1.buttonOK.Click += new EventHandler(buttonOK_Click);
            userControlButtonCancel1.buttonCancel.Click += (s, e) => Close();
            disableResizing();
        }

        private void FormPostavkeFiskalizacijeF2_Load(object sender, EventArgs e)
        {
            // Called with null here and with the new flags in buttonOK_Click; .Result blocks the
            // UI thread until the service replies.
            prikazi(eRacunEposlovanjeHr.eRacunEposlovanjeHr.eRacunEposlovanjeSingelton.PrepareF2SettingsUpdateQueryAsync(null).Result);
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            F2settingsUpdateQuery postavke = new F2settingsUpdateQuery
            {
                AutomaticFiscalizeIncomingInvoices = checkBoxUlazni.Checked,
                AutomaticFiscalizeOutgoingInvoices = checkBoxIzlazni.Checked
            };
            // The checkboxes end up showing the query the service returned, not the one that was
            // sent.
            F2settingsUpdateQuery spremljeno = eRacunEposlovanjeHr.eRacunEposlovanjeHr.eRacunEposlovanjeSingelton.PrepareF2SettingsUpdateQueryAsync(postavke).Result;
            if (prikazi(spremljeno))
                Konstante.porukaUpozorenja(Konstante.GetTranslation("MessageChangesWasSuccessfull"));
        }

        /// <summary>Postavke u kvačice; kod greške servisa poruka u labeli i kvačice onemogućene.</summary>
        private bool prikazi(F2settingsUpdateQuery postavke)
        {
            bool ispravno = postavke.error == null;
            // On error the OK button is disabled as well, and since only Load and OK call prikazi,
            // the form stays locked until it is reopened.
            checkBoxUlazni.Enabled = checkBoxIzlazni.Enabled = userControlButtonOK1.Enabled = ispravno;
            if (ispravno)
            {
                checkBoxUlazni.Checked = postavke.AutomaticFiscalizeIncomingInvoices;
                checkBoxIzlazni.Checked = postavke.AutomaticFiscalizeOutgoingInvoices;
                labelStatus.Text = "Postavke pročitane s ePoslovanja.";
            }
            else
            {
                // The checkboxes keep their previous values when there is an error.
                labelStatus.Text = "Greška: " + postavke.error.Error + " " + postavke.error.Details;
            }
            return ispravno;
        }
    }
}
