/*
 * Lists warehouses for the FormSifrarnik base, which calls vratiPodatke on each refresh and sends
 * add, change, delete and choose to the overrides here. Adding and changing both go through uredi.
 * It fills a FormUnosZapisa and saves from that dialog's confirm callback, so checks and writing
 * happen while the dialog is open. The Skladiste object is shared between uredi and the callback,
 * so its final Id is the key the base marks after refreshing.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace AlmeNix
{
    /// <summary>
    /// Warehouses (SKLADISTE through SkladisteManager), searched by name. Added and changed in FormUnosZapisa
    /// (number and name required, a number already in the base is refused), deleted except the default warehouse;
    /// a caller waiting with ShowDialog gets the chosen one in Posrednik.skladiste.
    /// </summary>
    public partial class FormSkladista : FormSifrarnik
    {
        private SkladisteManager sm = new SkladisteManager();

        public FormSkladista()
        {
            InitializeComponent();
            stupci = new string[,] { { "ID", "Broj" }, { "IME", "Naziv" }, { "AKTIVNI", "Aktivno" } };
            sortiranje = "ID";
        }

        protected override DataTable vratiPodatke(string trazi)
        {
            DataTable dt = sm.VratiSkladista();
            // The whole table is read and then narrowed through its default view, which the base
            // binds to the grid. Quotes are doubled and [, % and * are bracketed so the text
            // matches literally: "50%" becomes IME LIKE '%50[%]%'.
            if (trazi != "")
                dt.DefaultView.RowFilter = "IME LIKE '%" + trazi.Replace("'", "''").Replace("[", "[[]").Replace("%", "[%]").Replace("*", "[*]") + "%'";
            return dt;
        }

        private static Skladiste izReda(DataRow red)
        {
            Skladiste s = new Skladiste();
            s.Id = Convert.ToInt32(red["ID"]);
            s.Ime = red["IME"].ToString();
            // A missing AKTIVNI value counts as inactive.
            s.Aktivni = red["AKTIVNI"] != DBNull.Value && Convert.ToBoolean(red["AKTIVNI"]);
            return s;
        }

        protected override object dodaj()
        {
            Skladiste s = new Skladiste();
            // Offers the next free number: with a highest ID of 4 the new warehouse gets 5, and
            // the user may still type another.
            s.Id = (int)Math.Max(DataManager.SelectInt("SELECT MAX(ID) FROM SKLADISTE"), 0) + 1;
            s.Aktivni = true;
            return uredi(s, -1);
        }

        protected override object promijeni(DataRow red)
        {
            Skladiste s = izReda(red);
            return uredi(s, s.Id);
        }

        /// <summary>stariId: the number before the change, -1 for a new warehouse.</summary>
        private object uredi(Skladiste s, int stariId)
        {
            FormUnosZapisa f = new FormUnosZapisa(stariId < 0 ? "Novo skladište" : "Izmjena skladišta", u =>
            {
                int id;
                if (!int.TryParse(u.tekst("ID"), out id))
                {
                    Konstante.porukaUpozorenja(Konstante.GetTranslation("InTheNumberFieldYouMustEnterTheNumberOfWarehouse"));
                    return false;
                }
                // Keeping the warehouse's own number passes. A new warehouse (stariId -1) or a
                // renumbered one is refused when that number exists, e.g. changing 3 to an
                // existing 2.
                if (id != stariId && sm.skladisteJeVecUBazi(id))
                {
                    Konstante.porukaUpozorenja(Konstante.GetTranslation("TheWarehouseWithTheNumberIsAlreadyRegisteredInTheBase"));
                    return false;
                }
                // Written into the shared object so the key returned below is the one actually
                // saved.
                s.Id = id;
                s.Ime = u.tekst("IME");
                s.Aktivni = u.kvacica("AKTIVNI");
                if (stariId < 0)
                    sm.unosSkladista(s);
                else
                    sm.izmjenaSkladista(s, stariId);
                return true;
            });
            f.dodajTekst("ID", "Broj", s.Id.ToString(), true);
            f.dodajTekst("IME", "Naziv", s.Ime, true);
            f.dodajKvacicu("AKTIVNI", "Aktivno", s.Aktivni);
            // null on cancel tells the base that nothing changed. Otherwise the base refreshes the
            // list and marks this key.
            return f.ShowDialog() == DialogResult.OK ? (object)s.Id : null;
        }

        protected override bool izbrisi(DataRow red)
        {
            int id = Convert.ToInt32(red["ID"]);
            if (id == PodaciOTvrtci.DEFAULT_SKLADISTE)
            {
                Konstante.porukaUpozorenja(Konstante.GetTranslation("ThisIsAPredefinedRecordAndCanNotBeDeletedButYouCanModifyIt"));
                return false;
            }
            sm.izbrisiSkladiste(id);
            return true;
        }

        protected override void izaberi(DataRow red)
        {
            Posrednik.skladiste = izReda(red);
        }
    }
}
