/*
 * Services catalogue window that overrides FormSifrarnik's hooks: vratiPodatke fills the grid,
 * dodaj and promijeni open the editor, izbrisi deletes and izaberi hands back the chosen row.
 * Adding and editing both go through uredi, which builds a FormUnosZapisa and passes spremi as its
 * save callback. spremi checks the number, writes the service row and only after that records the
 * price. uredi returns the service number when the dialog ends with OK, and null otherwise.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace AlmeNix
{
    /// <summary>
    /// Services (RADOVI through RadoviManager) with their current price, searched by description or number.
    /// Added and changed in FormUnosZapisa (number, description and VAT rate are required, a number already in the
    /// base is refused, a changed price is added to CJENIK_RADOVA), deleted while no invoice or offer holds them;
    /// a caller waiting with ShowDialog gets the chosen service in Posrednik.rad.
    /// </summary>
    public partial class FormRadovi : FormSifrarnik
    {
        private RadoviManager rm = new RadoviManager();

        public FormRadovi()
        {
            InitializeComponent();
            stupacId = "RadoviID";
            // Each pair maps a column of the table returned by vratiRadovePretrazivanje to its
            // grid header.
            stupci = new string[,] { { "RadoviID", "Šifra" }, { "Opis", "Opis" }, { "JedinicaMjere", "JM" }, { "Kategorija", "Kategorija" },
                { "StupanjPDV", "PDV %" }, { "CIJENA", "Cijena bez PDV-a" } };
        }

        /// <summary>The list opens searched by trazi (a number or description the caller did not find).</summary>
        public FormRadovi(string trazi) : this()
        {
            textBoxTrazi.Text = trazi;
        }

        protected override DataTable vratiPodatke(string trazi)
        {
            return rm.vratiRadovePretrazivanje(trazi);
        }

        protected override object dodaj()
        {
            Rad rad = new Rad();
            // The next free number is only proposed; for a new service the field stays editable,
            // so spremi may replace it.
            rad.RadID = rm.vratiSljedeciIdRada();
            return uredi(rad, true);
        }

        protected override object promijeni(DataRow red)
        {
            Rad rad = rm.vratiRadKaoObjekt(Convert.ToInt64(red["RadoviID"]));
            // If the row's service can no longer be loaded, nothing is edited and null is
            // returned.
            return rad == null ? null : uredi(rad, false);
        }

        private object uredi(Rad rad, bool novi)
        {
            DataTable grupe = new PoreznaGrupaManager().vratiPorezneGrupeTablica();
            // A "-" row with ID -1 is put first so a service can be saved with no tax group.
            DataRow bez = grupe.NewRow();
            bez["ID"] = -1;
            bez["IME"] = "-";
            grupe.Rows.InsertAt(bez, 0);
            DataTable kategorije = new KategorijaRadovaManager().vratiKategorijeRadova();

            // The lambda captures this rad and novi, so the save writes into the same object whose
            // RadID uredi returns.
            FormUnosZapisa f = new FormUnosZapisa(novi ? "Nova usluga" : "Izmjena usluge", u => spremi(u, rad, novi));
            // When editing, the number is read-only because it is the key used by izmjenaRada.
            f.dodajBroj("RadoviID", "Šifra (broj)", rad.RadID, true).ReadOnly = !novi;
            f.dodajTekst("Opis", "Opis", rad.Opis, true);
            f.dodajTekst("JedinicaMjere", "Jedinica mjere", rad.JedinicaMjere);
            f.dodajIzbor("KategorijaID", "Kategorija", kategorije, "KategorijaID", "Kategorija", rad.KategorijaID);
            f.dodajBroj("StupanjPDV", "Stopa PDV-a (%)", rad.StupanjPDV, true);
            f.dodajIzbor("POREZNA_GRUPA_ID", "Porezna grupa", grupe, "ID", "IME", rad.PoreznaGrupaID);
            f.dodajBroj("CIJENA", "Cijena bez PDV-a", rad.Cijena);
            f.dodajTekst("KPD_SIFRA", "KPD šifra", rad.KpdSifra);
            return f.ShowDialog() == DialogResult.OK ? (object)rad.RadID : null;
        }

        private bool spremi(FormUnosZapisa u, Rad rad, bool novi)
        {
            double id = u.broj("RadoviID");
            // Fractions and negatives such as 12.5 or -3 are refused; 0 passes.
            if (id != Math.Floor(id) || id < 0)
            {
                Konstante.porukaKriviFormatUpisa("Šifra (broj)");
                return false;
            }
            // The duplicate check runs only for new services, because an edited number cannot
            // change.
            if (novi && rm.radJeVecUBazi((long)id))
            {
                Konstante.porukaStavkaVecUnesenaUBazu(((long)id).ToString());
                return false;
            }
            // The old price is kept before rad is overwritten, so it can be compared below.
            double staraCijena = rad.Cijena;
            rad.RadID = (long)id;
            rad.Opis = u.tekst("Opis");
            rad.JedinicaMjere = u.tekst("JedinicaMjere");
            // An empty choice is stored as -1, the same value as the "-" row.
            rad.KategorijaID = u.izbor("KategorijaID") == null ? -1 : Convert.ToInt64(u.izbor("KategorijaID"));
            rad.StupanjPDV = u.broj("StupanjPDV");
            rad.PoreznaGrupaID = u.izbor("POREZNA_GRUPA_ID") == null ? -1 : Convert.ToInt64(u.izbor("POREZNA_GRUPA_ID"));
            rad.KpdSifra = u.tekst("KPD_SIFRA");
            // The price is set only after the row write succeeds, so a failed write records no
            // price.
            if (!(novi ? rm.unosRada(rad) : rm.izmjenaRada(rad)))
                return false;
            rad.Cijena = u.broj("CIJENA");
            // Both prices go through zaokruzi, so a difference that rounding removes adds no price
            // entry; a new service always gets one, even if it is 0.
            if (novi || Konstante.zaokruzi(rad.Cijena) != Konstante.zaokruzi(staraCijena))
                rm.unosCijeneRada(rad.RadID, rad.Cijena);
            return true;
        }

        protected override bool izbrisi(DataRow red)
        {
            long id = Convert.ToInt64(red["RadoviID"]);
            if (rm.radJeNaDokumentu(id))
            {
                Konstante.porukaUpozorenja(Konstante.GetTranslation("TheItemYouWantToDeleteIsLocatedOnAtLeastOneLinkedDocument"));
                return false;
            }
            // Deletion is reached only after the document check finds no use.
            return rm.izbrisiRad(id);
        }

        protected override void izaberi(DataRow red)
        {
            Posrednik.rad = rm.vratiRadKaoObjekt(Convert.ToInt64(red["RadoviID"]));
        }
    }
}
