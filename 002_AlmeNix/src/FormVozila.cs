/*
 * Lists vehicles in the grid that the base form fills from vratiPodatke, with the columns and sort
 * order set in the constructor. dodaj, promijeni, izbrisi and izaberi are the base form's hooks
 * for adding, changing, deleting and picking a row. Adding and changing share uredi, which fills a
 * FormUnosZapisa from a Vozilo and hands it spremi, so the entity is written only after the
 * dialog's checks pass.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace AlmeNix
{
    /// <summary>
    /// Vehicles (VOZILA through VozilaManager) with their kind, owner and user, searched by registration, make or
    /// model. Added and changed in FormUnosZapisa (registration required, a new vehicle whose registration is
    /// already in the base is refused), deleted while no invoice holds them; a caller waiting with ShowDialog
    /// (FormIzboVozilaCheckbox) gets the chosen or just added vehicle in Posrednik.vozilo.
    /// </summary>
    public partial class FormVozila : FormSifrarnik
    {
        private VozilaManager vm = new VozilaManager();

        public FormVozila()
        {
            InitializeComponent();
            // Each pair is a column name and its header text.
            stupci = new string[,] { { "REGISTRACIJA", "Registracija" }, { "MARKA", "Marka" }, { "MODEL", "Model" }, { "VRSTA_NAZIV", "Vrsta" },
                { "BOJA", "Boja" }, { "KW", "kW" }, { "TRENUTNI_KM", "Km" }, { "BROJ_SASIJE", "Broj šasije" }, { "VLASNIK_NAZIV", "Vlasnik" },
                { "KORISNIK_NAZIV", "Korisnik" }, { "AKTIVNO", "Aktivno" } };
            sortiranje = "MARKA, MODEL";
        }

        protected override DataTable vratiPodatke(string trazi)
        {
            // The search text goes to uvjetLike together with the four searched columns.
            return vm.vratiVozilaPretrazivanje(new[] { uvjetLike(trazi, "VOZILA.REGISTRACIJA", "VOZILA.MARKA", "VOZILA.MODEL", "VOZILA.BROJ_SASIJE") });
        }

        protected override object dodaj()
        {
            Vozilo v = new Vozilo();
            // A new vehicle starts on kind 1, so the required kind field has a row chosen when
            // VRSTA_VOZILA holds ID 1.
            v.vrstaAutomobilaId = 1;
            return uredi(v, true);
        }

        protected override object promijeni(DataRow red)
        {
            // The vehicle is reloaded by the row's ID, so the dialog edits the stored values
            // rather than the grid columns.
            return uredi(vm.vratiVozilo(red["ID"].ToString()), false);
        }

        /// <summary>The customers for the owner and user fields, with an empty first line for none (-1).</summary>
        private static DataTable tablicaStranaka()
        {
            // ID > -1 keeps out any stored -1 row, so the only -1 line is the one inserted below.
            DataTable dt = DataManager.ExecuteQuery(Konstante.connString, "SELECT ID, IME_PREZIME_NAZIV FROM FIZICKA WHERE ID > -1 ORDER BY IME_PREZIME_NAZIV", "FIZICKA");
            DataRow nitko = dt.NewRow();
            nitko["ID"] = -1;
            nitko["IME_PREZIME_NAZIV"] = "-";
            // At index 0 the "-" line comes first, and its -1 matches a vehicle with no owner or
            // user through Load's text comparison.
            dt.Rows.InsertAt(nitko, 0);
            return dt;
        }

        private object uredi(Vozilo v, bool novo)
        {
            DataTable vrste = DataManager.ExecuteQuery(Konstante.connString, "SELECT ID, NAZIV FROM VRSTA_VOZILA ORDER BY ID", "VRSTA_VOZILA");
            // The lambda captures v and novo; spremi fills that same v, so after OK uredi can
            // return its id, including a newly assigned one.
            FormUnosZapisa f = new FormUnosZapisa(novo ? "Novo vozilo" : "Izmjena vozila", u => spremi(u, v, novo));
            f.dodajTekst("REGISTRACIJA", "Registracija", v.registracija, true);
            f.dodajTekst("MARKA", "Marka", v.marka);
            f.dodajTekst("MODEL", "Model", v.model);
            f.dodajIzbor("VRSTA", "Vrsta vozila", vrste, "ID", "NAZIV", v.vrstaAutomobilaId, true);
            f.dodajTekst("BOJA", "Boja", v.boja);
            f.dodajTekst("KW", "Snaga (kW)", v.snagaKW);
            f.dodajBroj("TRENUTNI_KM", "Trenutni km", v.trenutnaKM);
            f.dodajTekst("BROJ_SASIJE", "Broj šasije", v.brojSasije);
            f.dodajIzbor("VLASNIK", "Vlasnik", tablicaStranaka(), "ID", "IME_PREZIME_NAZIV", v.vlasnikId);
            // Each combo gets its own table, since two combos bound to one DataTable share its
            // current row and would move together.
            f.dodajIzbor("KORISNIK", "Korisnik", tablicaStranaka(), "ID", "IME_PREZIME_NAZIV", v.korisnikID);
            f.dodajTekst("NAPOMENA", "Napomena", v.napomena);
            f.dodajKvacicu("AKTIVNO", "Aktivno", v.aktivno);
            // Returns null on cancel.
            return f.ShowDialog() == DialogResult.OK ? v.id : null;
        }

        private bool spremi(FormUnosZapisa u, Vozilo v, bool novo)
        {
            string registracija = u.tekst("REGISTRACIJA");
            // Returning false leaves the dialog open for another registration.
            if (novo && vm.voziloJeVecUBazi(registracija))
            {
                Konstante.porukaStavkaVecUnesenaUBazu(registracija);
                return false;
            }
            v.registracija = registracija;
            v.marka = u.tekst("MARKA");
            v.model = u.tekst("MODEL");
            // VRSTA is required, so a choice exists here.
            v.vrstaAutomobilaId = Convert.ToInt32(u.izbor("VRSTA"));
            v.boja = u.tekst("BOJA");
            v.snagaKW = u.tekst("KW");
            v.trenutnaKM = u.broj("TRENUTNI_KM");
            v.brojSasije = u.tekst("BROJ_SASIJE");
            // Both no choice and the "-" line store -1.
            v.vlasnikId = u.izbor("VLASNIK") == null ? -1 : Convert.ToInt32(u.izbor("VLASNIK"));
            v.korisnikID = u.izbor("KORISNIK") == null ? -1 : Convert.ToInt32(u.izbor("KORISNIK"));
            v.napomena = u.tekst("NAPOMENA");
            v.aktivno = u.kvacica("AKTIVNO");
            v.lastUpdateDate = DateTime.Now;
            if (novo)
            {
                // The id is taken before the insert; creation and last update get the same time.
                v.id = vm.vratiSljedeciID();
                v.creationDate = v.lastUpdateDate;
                vm.unosVozila(v);
            }
            else
            {
                vm.izmjenaVozila(v);
            }
            return true;
        }

        protected override bool izbrisi(DataRow red)
        {
            string id = red["ID"].ToString();
            // Deletion is refused while any invoice holds the vehicle.
            if (vm.voziloJeNaRacunu(id))
            {
                Konstante.porukaUpozorenja(Konstante.GetTranslation("TheItemYouWantToDeleteIsLocatedOnAtLeastOneLinkedDocument"));
                return false;
            }
            vm.izbrisiVozilo(id);
            return true;
        }

        protected override void izaberi(DataRow red)
        {
            // Hands the picked vehicle to the waiting caller.
            Posrednik.vozilo = vm.vratiVozilo(red["ID"].ToString());
        }
    }
}
