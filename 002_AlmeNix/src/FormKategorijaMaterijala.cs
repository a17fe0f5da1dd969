/*
 * Edits the item-category code list inside the FormSifrarnik base by overriding its data, add,
 * change, delete and pick hooks. Add and change both go through uredi, which opens a
 * FormUnosZapisa with a callback that validates the input and saves it only when every check
 * passes. Delete first counts the items that use the category.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace AlmeNix
{
    /// <summary>
    /// Item categories (KATEGORIJA_MATERIJALA through KategorijaMaterijalaManager), searched by name. Added and
    /// changed in FormUnosZapisa (number and name required, a number already in the base is refused), deleted
    /// while no item is in them; a caller waiting with ShowDialog gets the chosen one in Posrednik.kategorijaMaterijala.
    /// </summary>
    public partial class FormKategorijaMaterijala : FormSifrarnik
    {
        /// <summary>
        /// One manager handles the search, lookup, numbering, saving and deleting.
        /// </summary>
        private KategorijaMaterijalaManager km = new KategorijaMaterijalaManager();

        public FormKategorijaMaterijala()
        {
            InitializeComponent();
            // KategorijaID is the key that promijeni, izbrisi and izaberi read from the selected
            // row.
            stupacId = "KategorijaID";
            stupci = new string[,] { { "KategorijaID", "ID" }, { "SifraKategorije", "Šifra" }, { "Kategorija", "Naziv" } };
            sortiranje = "Kategorija";
        }

        protected override DataTable vratiPodatke(string trazi)
        {
            return km.vratiKategorijeMaterijalaPretrazivanje(trazi);
        }

        protected override object dodaj()
        {
            KategorijaMaterijala k = new KategorijaMaterijala();
            // The next number is only proposed; the user may change it, and uredi still checks it
            // for uniqueness.
            k.KategorijaId = km.vratiSljedeciRedniBrojKategorijaMaterijala();
            return uredi(k, -1);
        }

        protected override object promijeni(DataRow red)
        {
            KategorijaMaterijala k = km.vratiKategorijuMaterijalaKaoObjekt(Convert.ToInt64(red["KategorijaID"]));
            // If the category is no longer in the base, no form opens and null is returned.
            return k == null ? null : uredi(k, k.KategorijaId);
        }

        /// <summary>stariId: the number before the change, -1 for a new category.</summary>
        private object uredi(KategorijaMaterijala k, long stariId)
        {
            // The callback returns false on bad input and true once the record is saved.
            FormUnosZapisa f = new FormUnosZapisa(stariId < 0 ? "Nova kategorija artikala" : "Izmjena kategorije artikala", u =>
            {
                long id, sifra;
                // Both the ID and the code must parse as long, and either failure shows the same
                // ID warning; the name is not checked here.
                if (!long.TryParse(u.tekst("KategorijaID"), out id) || !long.TryParse(u.tekst("SifraKategorije"), out sifra))
                {
                    Konstante.porukaUpozorenja(Konstante.GetTranslation("InTheIDFieldYouMustEnterTheCategoryID"));
                    return false;
                }
                // An unchanged number skips the uniqueness check, so editing does not clash with
                // the record's own number.
                if (id != stariId && km.kategorijaMaterijalaJeVecUBazi(id))
                {
                    Konstante.porukaUpozorenja(Konstante.GetTranslation("TheCategoryWithCodeIsAlreadyEnteredInTheDatabase"));
                    return false;
                }
                // k is modified only after both checks pass.
                k.KategorijaId = id;
                k.SifraKategorije = sifra;
                k.Kategorija = u.tekst("Kategorija");
                if (stariId < 0)
                    km.unosKategorijeMaterijala(k);
                else
                    km.izmjenaKategorijaMaterijala(k, stariId);
                return true;
            });
            f.dodajTekst("KategorijaID", "ID", k.KategorijaId.ToString(), true);
            f.dodajTekst("SifraKategorije", "Šifra", k.SifraKategorije.ToString(), true);
            f.dodajTekst("Kategorija", "Naziv", k.Kategorija, true);
            // On OK the saved number is returned as object; otherwise null is returned.
            return f.ShowDialog() == DialogResult.OK ? (object)k.KategorijaId : null;
        }

        protected override bool izbrisi(DataRow red)
        {
            long id = Convert.ToInt64(red["KategorijaID"]);
            // Any row in MATERIJALI with this KategorijaID blocks the delete.
            if (postoji("SELECT COUNT(*) FROM MATERIJALI WHERE KategorijaID = " + id))
            {
                Konstante.porukaUpozorenja(Konstante.GetTranslation("ItIsNotPossibleToDeleteItemBecauseThereIsAtLeastOne") + " artikl u toj kategoriji.");
                return false;
            }
            km.izbrisiKategorijuMaterijala(id);
            return true;
        }

        protected override void izaberi(DataRow red)
        {
            // This fills Posrednik.kategorijaMaterijala for the caller that opened the list with
            // ShowDialog.
            Posrednik.kategorijaMaterijala = km.vratiKategorijuMaterijalaKaoObjekt(Convert.ToInt64(red["KategorijaID"]));
        }
    }
}
