/*
 * Lists items in the FormSifrarnik grid with a category filter and supplies its add, change,
 * delete and pick hooks. The constructor fills the category combo with an "all" row of ID -1 at
 * the front. OnLoad selects the initial category, and later user changes reload the grid through
 * vratiPodatke, which passes the selected category to MaterijaliManager. dodaj and promijeni open
 * the entry dialog in uredi, whose callback spremi validates and writes the item, then records a
 * new or changed price. Both return the item code on OK or null otherwise. Deleting first checks
 * invoices and linked documents.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace AlmeNix
{
    /// <summary>
    /// Items (MATERIJALI through MaterijaliManager) with their current price and stock in the default warehouse,
    /// searched by code or name and filtered by category. Added and changed in FormUnosZapisa (code, name and VAT
    /// rate are required, a code already in the base is refused, a changed price goes into the price list through
    /// CjenikMaterijalaManager), deleted while no invoice, goods receipt or offer holds them; a caller waiting with
    /// ShowDialog gets the chosen item in Posrednik.materijal.
    /// </summary>
    public partial class FormMaterijali : FormSifrarnik
    {
        /// <summary>
        /// One manager instance serves every query and write of this form.
        /// </summary>
        private MaterijaliManager mm = new MaterijaliManager();
        /// <summary>
        /// Category from the constructor, -1 for all; it is used until the combo has a selection,
        /// and to choose the initial combo row.
        /// </summary>
        private long pocetnaKategorija;

        /// <summary>
        /// Opens in picker mode over all categories.
        /// </summary>
        public FormMaterijali() : this(false, -1)
        {
        }

        /// <summary>The list opens searched by trazi (a code or name the caller did not find).</summary>
        public FormMaterijali(string trazi) : this(false, -1)
        {
            // The search box gets the caller's text before the form is shown.
            textBoxTrazi.Text = trazi;
        }

        /// <summary>
        /// sifrarnik: opened as the items list of the main window (else as the picker of a document);
        /// kategorijaId: the category listed first, -1 for all.
        /// </summary>
        public FormMaterijali(bool sifrarnik, long kategorijaId)
        {
            InitializeComponent();
            if (!sifrarnik)
                Text = labelHeader.Text = "Izbor artikla";
            pocetnaKategorija = kategorijaId;
            stupacId = "MaterijalID";
            stupci = new string[,] { { "MaterijalID", "Šifra" }, { "Materijal", "Naziv" }, { "JedinicaMjere", "JM" }, { "Kategorija", "Kategorija" },
                { "StupanjPDV", "PDV %" }, { "CIJENA", "Cijena bez PDV-a" }, { "CIJENA_S_PDV", "Cijena s PDV-om" }, { "BROJ_KOMADA", "Stanje" } };
            // A row with ID -1 is put first so the combo can offer all categories; -1 is the same
            // value pocetnaKategorija uses for all.
            DataTable kategorije = tablicaKategorija();
            DataRow sve = kategorije.NewRow();
            sve["ID"] = -1;
            sve["NAZIV"] = "Sve kategorije";
            kategorije.Rows.InsertAt(sve, 0);
            comboBoxKategorija.DisplayMember = "NAZIV";
            comboBoxKategorija.ValueMember = "ID";
            // DataSource is set after DisplayMember and ValueMember so the items bind with the
            // right columns.
            comboBoxKategorija.DataSource = kategorije;
        }

        private static DataTable tablicaKategorija()
        {
            // Queried through the combo command of KategorijaMaterijalaManager; both the
            // constructor and uredi call it.
            return DataManager.ExecuteQuery(Konstante.connString, new KategorijaMaterijalaManager().vratiCommandZaComboBox(), "KATEGORIJA_MATERIJALA");
        }

        protected override void OnLoad(EventArgs e)
        {
            // Selects the combo row whose ID, compared as text, matches pocetnaKategorija; for
            // example kategorijaId 5 selects the row with ID 5, and -1 selects the "all" row.
            for (int i = 0; i < comboBoxKategorija.Items.Count; i++)
                if (((DataRowView)comboBoxKategorija.Items[i])["ID"].ToString() == pocetnaKategorija.ToString())
                    comboBoxKategorija.SelectedIndex = i;
            // The selection is made before base.OnLoad, so the base load step already sees the
            // chosen category.
            base.OnLoad(e);
        }

        private void comboBoxKategorija_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changes while the form is not visible, such as the binding in the constructor, don't
            // reload the grid.
            if (Visible)
                osvjezi();
        }

        protected override DataTable vratiPodatke(string trazi)
        {
            // With no combo row selected, the constructor's category is used; otherwise the
            // selected ID is used, which is -1 for all.
            long kategorija = comboBoxKategorija.SelectedIndex < 0 ? pocetnaKategorija : Convert.ToInt64(comboBoxKategorija.SelectedValue);
            return mm.vratiMaterijalePretrazivanje(trazi, kategorija);
        }

        protected override object dodaj()
        {
            Materijal m = new Materijal();
            // A new item starts with an empty code that the user must fill in.
            m.MaterijalID = "";
            // Index 0 is the "all" row, so a new item takes the filter's category only when a real
            // category is chosen.
            if (comboBoxKategorija.SelectedIndex > 0)
                m.KategorijaID = Convert.ToInt64(comboBoxKategorija.SelectedValue);
            return uredi(m, true);
        }

        protected override object promijeni(DataRow red)
        {
            Materijal m = mm.vratiMaterijalKaoObjekt(red["MaterijalID"].ToString());
            // If the item can't be loaded by its code, nothing is edited and null is returned.
            return m == null ? null : uredi(m, false);
        }

        private object uredi(Materijal m, bool novi)
        {
            // A "-" row with ID -1 lets the item have no tax group; spremi stores -1 both for that
            // row and for no selection.
            DataTable grupe = new PoreznaGrupaManager().vratiPorezneGrupeTablica();
            DataRow bez = grupe.NewRow();
            bez["ID"] = -1;
            bez["IME"] = "-";
            grupe.Rows.InsertAt(bez, 0);

            FormUnosZapisa f = new FormUnosZapisa(novi ? "Novi artikl" : "Izmjena artikla", u => spremi(u, m, novi));
            // The code is editable only for a new item, because an existing item is updated under
            // the code it already has.
            f.dodajTekst("MaterijalID", "Šifra", m.MaterijalID, true).ReadOnly = !novi;
            f.dodajTekst("Materijal", "Naziv", m.MaterijalOpis, true);
            f.dodajTekst("JedinicaMjere", "Jedinica mjere", m.JedinicaMjere);
            f.dodajIzbor("KategorijaID", "Kategorija", tablicaKategorija(), "ID", "NAZIV", m.KategorijaID);
            f.dodajBroj("StupanjPDV", "Stopa PDV-a (%)", m.StupanjPDV, true);
            f.dodajIzbor("POREZNA_GRUPA_ID", "Porezna grupa", grupe, "ID", "IME", m.PoreznaGrupaID);
            f.dodajBroj("CIJENA", "Prodajna cijena bez PDV-a", m.Cijena);
            f.dodajKvacicu("PovratnaNaknada", "Povratna naknada (ambalaža)", m.NaknadaZaAmbalazu);
            f.dodajTekst("KPD_SIFRA", "KPD šifra", m.KpdSifra);
            f.dodajTekst("INTRASTAT_SIFRA", "Intrastat šifra", m.IntrastatSifra);
            f.dodajTekst("ZEMLJA_PODRIJETLA", "Zemlja podrijetla (ISO2)", m.ZemljaPodrijetlaISO2);
            f.dodajBroj("MASA", "Masa (kg)", m.Masa);
            f.dodajBroj("ORIGINALNA_TEZINA_U_JED_MJERE", "Izvorna količina u jed. mjere", m.OriginalnaKolicinaUjediniciMjere);
            f.dodajTekst("ORIGINALNA_TEZINA_JED_MJERE", "Izvorna jedinica mjere", m.OriginalnaKolicinaJedinicaMjere);
            f.dodajKvacicu("SASTAVLJENI_ARTIKAL", "Sastavljeni artikl", m.sastavljeniArtikal);
            f.dodajKvacicu("SIDRENA_CIJENA", "Sidrena cijena obavezna", m.SidrenaCijenaObavezna);
            // On OK this returns the item code as set by spremi; on cancel it returns null.
            return f.ShowDialog() == DialogResult.OK ? m.MaterijalID : null;
        }

        private bool spremi(FormUnosZapisa u, Materijal m, bool novi)
        {
            // Only a new code is checked for duplicates, since an existing item's code can't
            // change.
            if (novi && mm.materijalJeVecUBazi(u.tekst("MaterijalID")))
            {
                Konstante.porukaStavkaVecUnesenaUBazu(u.tekst("MaterijalID"));
                return false;
            }
            // The old price is saved before the object is overwritten so a change can be detected
            // after the save.
            double staraCijena = m.Cijena;
            m.MaterijalID = u.tekst("MaterijalID");
            // SifraMaterijala is kept equal to the code.
            m.SifraMaterijala = m.MaterijalID;
            m.MaterijalOpis = u.tekst("Materijal");
            m.JedinicaMjere = u.tekst("JedinicaMjere");
            // No category choice is stored as -1.
            m.KategorijaID = u.izbor("KategorijaID") == null ? -1 : Convert.ToInt64(u.izbor("KategorijaID"));
            m.StupanjPDV = u.broj("StupanjPDV");
            m.PoreznaGrupaID = u.izbor("POREZNA_GRUPA_ID") == null ? -1 : Convert.ToInt64(u.izbor("POREZNA_GRUPA_ID"));
            m.NaknadaZaAmbalazu = u.kvacica("PovratnaNaknada");
            m.KpdSifra = u.tekst("KPD_SIFRA");
            m.IntrastatSifra = u.tekst("INTRASTAT_SIFRA");
            m.ZemljaPodrijetlaISO2 = u.tekst("ZEMLJA_PODRIJETLA");
            m.Masa = u.broj("MASA");
            m.OriginalnaKolicinaUjediniciMjere = u.broj("ORIGINALNA_TEZINA_U_JED_MJERE");
            m.OriginalnaKolicinaJedinicaMjere = u.tekst("ORIGINALNA_TEZINA_JED_MJERE");
            m.sastavljeniArtikal = u.kvacica("SASTAVLJENI_ARTIKAL");
            m.SidrenaCijenaObavezna = u.kvacica("SIDRENA_CIJENA");
            // If the insert or update fails, the callback returns false and the price list is not
            // touched.
            if (!(novi ? mm.unosMaterijala(m) : mm.izmjenaMaterijala(m)))
                return false;
            // The entered price is put on the object only after the item itself has been saved.
            m.Cijena = u.broj("CIJENA");
            // A new item always gets a price entry; an existing one gets one only when the rounded
            // prices differ, so a difference lost in rounding adds no entry.
            if (novi || Konstante.zaokruzi(m.Cijena) != Konstante.zaokruzi(staraCijena))
            {
                string[] naredbe;
                new CjenikMaterijalaManager().unosCijene(m.MaterijalID, DateTime.Now, m.Cijena, out naredbe);
            }
            return true;
        }

        protected override bool izbrisi(DataRow red)
        {
            string id = red["MaterijalID"].ToString();
            // An item on any invoice can't be deleted; the invoice check runs first, so its
            // message wins when both apply.
            if (mm.materijalJeNaRacunu(id))
            {
                Konstante.porukaUpozorenja(Konstante.GetTranslation("ArticleCantBeDeletedBecauseItIsOnAtLeastOneBill"));
                return false;
            }
            if (mm.materijalJeNaDokumentu(id))
            {
                Konstante.porukaUpozorenja(Konstante.GetTranslation("TheItemYouWantToDeleteIsLocatedOnAtLeastOneLinkedDocument"));
                return false;
            }
            // The manager's delete result is what the base class is told.
            return mm.izbrisiMaterijal(id);
        }

        protected override void izaberi(DataRow red)
        {
            // The item is loaded again by code rather than built from the grid row.
            Posrednik.materijal = mm.vratiMaterijalKaoObjekt(red["MaterijalID"].ToString());
        }
    }
}
