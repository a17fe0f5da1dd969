/*
 * Shows a read-only help text with instructions on keys, menus and archiving, followed by support
 * details taken from PodaciOTvrtci and Konstante. The OK button closes the window.
 */
using System;
using System.Windows.Forms;

namespace AlmeNix
{
    /// <summary>Pomoć: kratke upute za rad s programom i podaci podrške (servis, mapa programa i dnevnika).</summary>
    public partial class FormPomoc : FormParent
    {
        public FormPomoc()
        {
            InitializeComponent();
            // InitializeComponent has already set Text to the window title, and the header repeats
            // it.
            labelHeader.Text = Text;
            // The text is built when the window is created, so the support lines show the values
            // at the time it opens.
            textBoxPomoc.Text = string.Join(Environment.NewLine, new[]
            {
                "RAD S PROZORIMA",
                "- ESC zatvara prozor, Enter prelazi na sljedeće polje.",
                "- Kad je u postavkama uključena tipkovnica na zaslonu, klik na polje otvara je.",
                "",
                "IZBORNICI",
                "- Računi: izrada računa (R1/R2, EU, graditeljstvo), pregled, ispis, storno i slanje e-računa.",
                "- Ponude, otpremnice i radni nalozi; primke, kalkulacije i međuskladišnice.",
                "- Skladište: stanje, kartica artikla, inventure, cjenici i zapisnici o promjeni cijena.",
                "- Ugostiteljstvo: stolovi, narudžbe, mali računi i smjene.",
                "- Fiskalizacija: poslovni prostor, provjera zaštitnog koda, fiskalizacija nefiskaliziranih računa.",
                "- e-Račun: pregled izlaznih i ulaznih e-računa, provjera veze s posrednikom, postavke e-računa.",
                "- Sustav: administracija (korisnici, podaci o tvrtci i postavke), arhiviranje podataka, licenca.",
                "",
                "ARHIVIRANJE",
                "- Sustav > Arhiviranje sprema cijelu bazu u izabranu mapu. Arhivirajte redovito i čuvajte arhivu i izvan računala.",
                "",
                "PODRŠKA",
                PodaciOTvrtci.servisInfo,
                "Mapa programa: " + Konstante.appFolder,
                "Verzija: " + Konstante.getVersionInfo()
            });
            // Leaves the caret at the start with nothing selected.
            textBoxPomoc.Select(0, 0);
            userControlButtonOK1.buttonOK.Click += (s, e) => Close();
        }
    }
}
