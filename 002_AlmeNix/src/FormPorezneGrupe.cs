/*
 * Manages tax groups through the overrides of FormSifrarnik. vratiPodatke supplies the rows, dodaj
 * and promijeni edit, and izbrisi removes. dodaj and promijeni both go through uredi, which builds
 * a FormUnosZapisa with one field per column. Its save callback checks the number and then writes
 * through PoreznaGrupaManager. A new group is offered the next number above the largest ID and the
 * default VAT rate.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace AlmeNix
{
    /// <summary>
    /// Tax groups (POREZNE_GRUPE through PoreznaGrupaManager): VAT and consumption tax rates and the note printed on
    /// invoices. Added and changed in FormUnosZapisa (number, name and VAT rate required, a number already in the
    /// base is refused), deleted while no item or service is in them.
    /// </summary>
    public partial class FormPorezneGrupe : FormSifrarnik
    {
        private PoreznaGrupaManager pgm = new PoreznaGrupaManager();

        public FormPorezneGrupe()
        {
            InitializeComponent();
            // Each pair is a data column and its grid header.
            stupci = new string[,] { { "ID", "Broj" }, { "IME", "Naziv" }, { "PDV", "PDV %" }, { "PNP", "PNP %" }, { "TRGOVACKA_ROBA", "Trgovačka roba" },
                { "NEOPOREZIVO", "Neoporezivo" }, { "NAPOMENA_NA_RACUNU", "Napomena na računu" } };
            sortiranje = "ID";
        }

        protected override DataTable vratiPodatke(string trazi)
        {
            DataTable dt = pgm.vratiPorezneGrupeTablica();
            // The typed text is escaped for the RowFilter LIKE: quotes are doubled and the
            // characters [, % and * are bracketed so they match literally; "5%" becomes IME LIKE
            // '%5[%]%'.
            if (trazi != "")
                dt.DefaultView.RowFilter = "IME LIKE '%" + trazi.Replace("'", "''").Replace("[", "[[]").Replace("%", "[%]").Replace("*", "[*]") + "%'";
            return dt;
        }

        protected override object dodaj()
        {
            PoreznaGrupa pg = new PoreznaGrupa();
            // The new number is one above the largest ID and at least 1; a largest ID of 7 gives
            // 8.
            pg.Id = Math.Max(DataManager.SelectInt("SELECT MAX(ID) FROM POREZNE_GRUPE"), 0) + 1;
            pg.Pdv = Konstante.STOPA_PDV;
            return uredi(pg, -1);
        }

        protected override object promijeni(DataRow red)
        {
            PoreznaGrupa pg = pgm.vratiPoreznuGrupu(Convert.ToInt64(red["ID"]));
            // A group that is no longer found opens no dialog and returns null.
            return pg == null ? null : uredi(pg, pg.Id);
        }

        /// <summary>stariId: the number before the change, -1 for a new group.</summary>
        private object uredi(PoreznaGrupa pg, long stariId)
        {
            FormUnosZapisa f = new FormUnosZapisa(stariId < 0 ? "Nova porezna grupa" : "Izmjena porezne grupe", u =>
            {
                long id;
                // A number that is not numeric or is negative makes the callback return false.
                if (!long.TryParse(u.tekst("ID"), out id) || id < 0)
                {
                    Konstante.porukaStavkaMoraBitiBroj("Broj");
                    return false;
                }
                // The duplicate check is skipped when the number is unchanged, so saving group 3
                // as 3 passes, while changing it to an existing 5 is refused.
                if (id != stariId && pgm.poreznaGrupaJeVecUBazi(id))
                {
                    Konstante.porukaStavkaVecUnesenaUBazu(id.ToString());
                    return false;
                }
                pg.Id = id;
                pg.Naziv = u.tekst("IME");
                pg.Pdv = u.broj("PDV");
                pg.Pnp = u.broj("PNP");
                pg.TrgovackaRoba = u.kvacica("TRGOVACKA_ROBA");
                pg.Neoporezivo = u.kvacica("NEOPOREZIVO");
                pg.NapomenaNaRacunu = u.tekst("NAPOMENA_NA_RACUNU");
                // The old number is passed so the manager can find the row even when the number
                // itself was changed.
                return stariId < 0 ? pgm.unosPorezneGrupe(pg) : pgm.izmjenaPorezneGrupe(pg, stariId);
            });
            f.dodajTekst("ID", "Broj", pg.Id.ToString(), true);
            f.dodajTekst("IME", "Naziv", pg.Naziv, true);
            f.dodajBroj("PDV", "Stopa PDV-a (%)", pg.Pdv, true);
            f.dodajBroj("PNP", "Stopa poreza na potrošnju (%)", pg.Pnp);
            f.dodajKvacicu("TRGOVACKA_ROBA", "Trgovačka roba", pg.TrgovackaRoba);
            f.dodajKvacicu("NEOPOREZIVO", "Neoporezivo", pg.Neoporezivo);
            f.dodajTekst("NAPOMENA_NA_RACUNU", "Napomena na računu", pg.NapomenaNaRacunu);
            // On OK the group's number is returned; otherwise null.
            return f.ShowDialog() == DialogResult.OK ? (object)pg.Id : null;
        }

        protected override bool izbrisi(DataRow red)
        {
            long id = Convert.ToInt64(red["ID"]);
            // A group that is still in use is refused with a warning before anything is deleted.
            if (pgm.poreznaGrupaSeKoristi(id))
            {
                Konstante.porukaUpozorenja(Konstante.GetTranslation("ItIsNotPossibleToDeleteItemBecauseThereIsAtLeastOne") + " artikl ili usluga u toj poreznoj grupi.");
                return false;
            }
            return pgm.izbrisiPoreznuGrupu(id);
        }
    }
}
