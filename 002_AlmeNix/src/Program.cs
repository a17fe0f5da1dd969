using System;
using System.Configuration;
using System.Threading;
using System.Windows.Forms;
using log4net.Config;

namespace AlmeNix
{
    /// <summary>
    /// The program's start: logging and language from App.config, the database brought to this version and its
    /// settings read, then the main window (in small-receipts mode when App.config says so). The licence check in
    /// GlavniForm always applies: this is no demo copy, and nothing makes it one.
    /// </summary>
    static partial class Program
    {
        /// <summary>A demo copy would skip the licence and run until datumDemoStatic. Always false.</summary>
        public static readonly bool demo = false;

        /// <summary>The last day a demo copy runs; already past, so even a demo copy would stop.</summary>
        public static readonly DateTime datumDemoStatic = DateTime.MinValue;

        [STAThread]
        static void Main()
        {
            XmlConfigurator.Configure();
            PodaciOTvrtci.jezik = ConfigurationManager.AppSettings["Jezik"] ?? PodaciOTvrtci.jezik;
            PodaciOTvrtci.maliRacuni = ConfigurationManager.AppSettings["MaliRacuni"] == "true";
            PodaciOTvrtci.ugostiteljstvo = ConfigurationManager.AppSettings["Ugostiteljstvo"] == "true";
            PodaciOTvrtci.mrezniAdministrator = ConfigurationManager.AppSettings["MrezniAdministrator"] == "true";
            Konstante.setThreadLanguage(Thread.CurrentThread);
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // izmjene and procitajSvePodatke run on one instance: upgrade steps leave work for the settings read.
            var postavke = new PostavkeIPodaciMan();
            postavke.izmjene();
            postavke.procitajSvePodatke();
            Konstante.setLanguage();

            Application.Run(PodaciOTvrtci.maliRacuni ? new GlavniForm(true) : new GlavniForm());
        }
    }
}
