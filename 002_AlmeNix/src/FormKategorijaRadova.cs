/*
 * Lists service categories in the FormSifrarnik grid and supplies its add, change, delete and pick
 * hooks. The constructor tells the base class which column is the ID, which columns to show under
 * which headings, and which column to sort by. vratiPodatke feeds the grid through
 * KategorijaRadovaManager. dodaj and promijeni both go through uredi, which opens an entry dialog
 * whose save callback checks and writes the record, and returns the record's number on OK or null
 * otherwise. izReda turns a grid row into a KategorijaRadova for both changing and picking.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace AlmeNix
{
    /// <summary>
    /// Service categories (KATEGORIJA_RADOVA through KategorijaRadovaManager), searched by name. Added and changed
    /// in FormUnosZapisa (number and name required, a number already in the base is refused), deleted while no
    /// service is in them; a caller waiting with ShowDialog gets the chosen one in Posrednik.kategorijaRadova.
    /// </summary>
    public partial class FormKategorijaRadova : FormSifrarnik
    {
        /// <summary>
        /// One manager instance serves every query and write this form makes.
        /// </summary>
        private KategorijaRadovaManager km = new KategorijaRadovaManager();

        public FormKategorijaRadova()
        {
            InitializeComponent();
            stupacId = "KategorijaID";
            // Each pair is a column name of the data table followed by its grid heading.
            stupci = new string[,] { { "KategorijaID", "ID" }, { "Sifra", "Šifra" }, { "Kategorija", "Naziv" } };
            sortiranje = "Kategorija";
        }

        protected override DataTable vratiPodatke(string trazi)
        {
            return km.vratiKategorijeRadovaPretrazivanje(trazi);
        }

        private static KategorijaRadova izReda(DataRow red)
        {
            KategorijaRadova k = new KategorijaRadova();
            k.KategorijaId = Convert.ToInt64(red["KategorijaID"]);
            // An empty code falls back to the category number, so a row with KategorijaID 7 and no
            // Sifra gets Sifra 7.
            k.Sifra = red["Sifra"] == DBNull.Value ? k.KategorijaId : Convert.ToInt64(red["Sifra"]);
            k.Kategorija = red["Kategorija"].ToString();
            return k;
        }

        protected override object dodaj()
        {
            KategorijaRadova k = new KategorijaRadova();
            // A new category starts with the next number the manager proposes, which the user can
            // still change in the dialog.
            k.KategorijaId = km.vratiSljedeciRedniBrojKategorijaRadova();
            // -1 as stariId marks the record as new, so the callback inserts instead of updating.
            return uredi(k, -1);
        }

        protected override object promijeni(DataRow red)
        {
            KategorijaRadova k = izReda(red);
            // The number read from the row becomes stariId, so the update targets that row even if
            // the user types a different number.
            return uredi(k, k.KategorijaId);
        }

        /// <summary>stariId: the number before the change, -1 for a new category.</summary>
        private object uredi(KategorijaRadova k, long stariId)
        {
            FormUnosZapisa f = new FormUnosZapisa(stariId < 0 ? "Nova kategorija usluga" : "Izmjena kategorije usluga", u =>
            {
                long id, sifra;
                // Both fields must parse as whole numbers; an empty or non-numeric value makes the
                // callback return false before anything is written.
                if (!long.TryParse(u.tekst("KategorijaID"), out id) || !long.TryParse(u.tekst("Sifra"), out sifra))
                {
                    Konstante.porukaUpozorenja(Konstante.GetTranslation("InTheIDFieldYouMustEnterTheCategoryID"));
                    return false;
                }
                // The duplicate check is skipped when the number is unchanged, so saving an
                // existing category under its own number is not refused.
                if (id != stariId && km.kategorijaRadovaJeVecUBazi(id))
                {
                    Konstante.porukaUpozorenja(Konstante.GetTranslation("TheCategoryWithCodeIsAlreadyEnteredInTheDatabase"));
                    return false;
                }
                // k is the object uredi returns from, so the number set here is what the caller
                // receives on OK.
                k.KategorijaId = id;
                k.Sifra = sifra;
                k.Kategorija = u.tekst("Kategorija");
                if (stariId < 0)
                    km.unosKategorijeRadova(k);
                else
                    km.izmjenaKategorijaRadova(k, stariId);
                return true;
            });
            f.dodajTekst("KategorijaID", "ID", k.KategorijaId.ToString(), true);
            f.dodajTekst("Sifra", "Šifra", k.Sifra.ToString(), true);
            f.dodajTekst("Kategorija", "Naziv", k.Kategorija, true);
            // On OK the possibly changed number is returned boxed; on any other dialog result null
            // is returned.
            return f.ShowDialog() == DialogResult.OK ? (object)k.KategorijaId : null;
        }

        protected override bool izbrisi(DataRow red)
        {
            long id = Convert.ToInt64(red["KategorijaID"]);
            // Deletion is refused while any row in RADOVI still points at this category.
            if (postoji("SELECT COUNT(*) FROM RADOVI WHERE KategorijaID = " + id))
            {
                Konstante.porukaUpozorenja(Konstante.GetTranslation("ItIsNotPossibleToDeleteItemBecauseThereIsAtLeastOne") + " usluga u toj kategoriji.");
                return false;
            }
            km.izbrisiKategorijuRadova(id);
            return true;
        }

        protected override void izaberi(DataRow red)
        {
            // The picked category is handed to the waiting caller through the shared Posrednik
            // field.
            Posrednik.kategorijaRadova = izReda(red);
        }
    }
}
