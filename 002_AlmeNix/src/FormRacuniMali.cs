using System.Collections.Generic;

namespace AlmeNix
{
    /// <summary>
    /// The small (retail, not R1/R2) invoices: FormRacuni's list, search, printing and storno kept to
    /// retail invoices. In the classic retail way (klasicnaMaloprodaja) a new receipt is made for the
    /// default walk-in customer without asking for one.
    /// </summary>
    public class FormRacuniMali : FormRacuni
    {
        private bool klasicnaMaloprodaja;

        public FormRacuniMali(bool klasicnaMaloprodaja) : base(true)
        {
            this.klasicnaMaloprodaja = klasicnaMaloprodaja;
        }

        protected override bool odaberiStranku()
        {
            if (klasicnaMaloprodaja && Posrednik.defaultFizicka != null)
            {
                Posrednik.fizicka = Posrednik.defaultFizicka;
                return true;
            }
            return base.odaberiStranku();
        }

        /// <summary>Links each chosen vehicle (auto service) to the invoice racunId.</summary>
        public static void povezivanjeVozilaSaDokumentima(List<Vozilo> vozila, long racunId)
        {
            if (vozila == null)
                return;
            VozilaManager vozilaManager = new VozilaManager();
            foreach (Vozilo vozilo in vozila)
                vozilaManager.povezivanjeVozilaSaRacunom(vozilo, racunId);
        }
    }
}
