/*
 * izabraniDug is the shared state: -1 means no debt is chosen. Row selection, the Load handler,
 * the new-debt button and the delete button set it, and osvjezi reads it to select that debt
 * again. osvjezi rebinds the debt grid from vratiDugove, moves to the kept debt, and then runs the
 * selection handler so the payment grid follows. The Load handler finds or creates the invoice's
 * debt when the form was opened with a Racun. Every button writes to DUGOVI or DUGOVI_POSTAVKE
 * directly and then calls osvjezi. A payment is checked against the OSTATAK cell of the current
 * debt row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;

namespace AlmeNix
{
    /// <summary>
    /// Debts (DUGOVI): what a customer owes, from an invoice or entered by hand, and the payments made
    /// on it (DUGOVI_POSTAVKE). Opened from an invoice, the invoice's debt is made (once) for its total
    /// and chosen. When the payments cover a debt of an invoice, the invoice is marked paid. A debt is
    /// printed with IspisDugovanjaReport.
    /// </summary>
    public partial class FormDugovanja : FormParent
    {
        private DugoviManager dugoviManager = new DugoviManager();
        /// <summary>
        /// It is set only by the invoice constructor and stays null when the form is opened without
        /// an invoice.
        /// </summary>
        private Racun racun;
        /// <summary>
        /// -1 stands for no chosen debt; the new-debt, delete, payment and print buttons test for
        /// it.
        /// </summary>
        private long izabraniDug = -1;

        public FormDugovanja()
        {
            InitializeComponent();
            // The header repeats the form caption set in the designer.
            labelHeader.Text = Text;
            dataGridViewDugovi.MultiSelect = false;
        }

        /// <summary>The debt of the invoice racun, made for its total when it has none yet.</summary>
        public FormDugovanja(Racun racun) : this()
        {
            this.racun = racun;
        }

        private void FormDugovanja_Load(object sender, EventArgs e)
        {
            // An invoice whose ID is not positive gets no debt, and the form opens as if no
            // invoice were given.
            if (racun != null && racun.ID > 0)
            {
                // MAX with COALESCE returns the invoice's highest debt ID, or -1 when it has none,
                // so reopening the same invoice reuses its debt instead of adding a second one.
                izabraniDug = DataManager.SelectInt("SELECT COALESCE(MAX(ID), -1) FROM DUGOVI WHERE RACUN_ID = " + racun.ID);
                if (izabraniDug == -1)
                    izabraniDug = unosDuga(racun.StrankaID, racun.ID, "Račun br. " + racun.redniBroj + "/" + racun.Godina, (double)racun.Ukupno, racun.datum);
                // Unchecking keeps the invoice's debt listed even when it is already paid. The
                // change raises CheckedChanged, which calls osvjezi once before the call below.
                checkBoxSamoOtvoreni.Checked = false;
            }
            osvjezi();
        }

        /// <summary>Stores a new debt and returns its ID.</summary>
        internal long unosDuga(long strankaId, long racunId, string opis, double iznos, DateTime datum)
        {
            // The ID comes from the manager's next sequence number, not from the database.
            long id = dugoviManager.vratiSljedeciRedniBroj();
            // The amount is rounded with zaokruzi before storing, and a null description is stored
            // as an empty string.
            DataManager.ExecuteNonQueryParam(Konstante.connString,
                "INSERT INTO DUGOVI (ID, DATUM, STRANKA_ID, RACUN_ID, OPIS, IZNOS, SYNC_WITH_SERVER) VALUES (@id, @datum, @stranka, @racun, @opis, @iznos, 0)", "DUGOVI",
                new List<SqlParameter> { new SqlParameter("@id", id), new SqlParameter("@datum", datum), new SqlParameter("@stranka", strankaId),
                    new SqlParameter("@racun", racunId), new SqlParameter("@opis", opis ?? ""), new SqlParameter("@iznos", Konstante.zaokruzi(iznos)) });
            return id;
        }

        /// <summary>The debts with what was paid on each and what is left; samoOtvoreni keeps those not paid off.</summary>
        internal static DataTable vratiDugove(bool samoOtvoreni)
        {
            // The subquery gives UPLACENO as the sum of the debt's payments, or 0 when it has
            // none. The LEFT JOIN keeps debts with no matching FIZICKA row, whose name fields then
            // come back null.
            string sql = "SELECT D.ID, D.DATUM, D.OPIS, D.IZNOS, D.RACUN_ID, F.IME_PREZIME_NAZIV, F.IME AS F_IME, F.PREZIME AS F_PREZIME, F.NAZIV AS F_NAZIV," +
                " (SELECT COALESCE(SUM(P.IZNOS), 0) FROM DUGOVI_POSTAVKE AS P WHERE P.DUG_ID = D.ID) AS UPLACENO" +
                " FROM DUGOVI AS D LEFT JOIN FIZICKA AS F ON F.ID = D.STRANKA_ID ORDER BY D.DATUM DESC, D.ID DESC";
            DataTable dt = DataManager.ExecuteQuery(Konstante.connString, sql, "DUGOVI");
            dt.Columns.Add("STRANKA_NAZIV", typeof(string));
            dt.Columns.Add("OSTATAK", typeof(double));
            // The loop runs over a copied list because rows are removed from dt.Rows inside it,
            // which is not allowed while enumerating the collection itself.
            foreach (DataRow red in dt.Rows.Cast<DataRow>().ToList())
            {
                red["STRANKA_NAZIV"] = RacunManager.nazivStranke(red);
                // OSTATAK is the rounded difference: IZNOS 100 with UPLACENO 40.5 gives 59.5.
                red["OSTATAK"] = Konstante.zaokruzi(Vrijednost.uDouble(red["IZNOS"]) - Vrijednost.uDouble(red["UPLACENO"]));
                // The direct cast works because OSTATAK was just set to a double. A remainder of
                // zero or less drops the debt when only open debts are wanted.
                if (samoOtvoreni && (double)red["OSTATAK"] <= 0)
                    dt.Rows.Remove(red);
            }
            return dt;
        }

        private void osvjezi()
        {
            // The ID is copied first because rebinding and moving the current cell can raise
            // SelectionChanged, which overwrites izabraniDug.
            long zadrzi = izabraniDug;
            dataGridViewDugovi.DataSource = vratiDugove(checkBoxSamoOtvoreni.Checked);
            foreach (DataGridViewRow red in dataGridViewDugovi.Rows)
            {
                // With zadrzi -1, or when the debt was filtered out or deleted, no row matches and
                // the grid keeps the row that binding made current.
                if (Vrijednost.uLong(red.Cells["ColumnDugID"].Value) == zadrzi)
                {
                    dataGridViewDugovi.CurrentCell = red.Cells["ColumnDugDatum"];
                    break;
                }
            }
            // The explicit call brings izabraniDug and the payment grid into line with the current
            // row even if no event fired; an empty list gives -1 and an empty payment grid.
            dataGridViewDugovi_SelectionChanged(null, null);
        }

        private void dataGridViewDugovi_SelectionChanged(object sender, EventArgs e)
        {
            DataGridViewRow red = dataGridViewDugovi.CurrentRow;
            // With no current row, -1 is kept and the payment query below matches no debt.
            izabraniDug = red != null && red.Index >= 0 ? Vrijednost.uLong(red.Cells["ColumnDugID"].Value) : -1;
            // Payments are listed oldest first, with the ID breaking ties on the same date.
            dataGridViewUplate.DataSource = DataManager.ExecuteQuery(Konstante.connString,
                "SELECT ID, DATUM, OPIS, IZNOS FROM DUGOVI_POSTAVKE WHERE DUG_ID = " + izabraniDug + " ORDER BY DATUM, ID", "DUGOVI_POSTAVKE");
        }

        private void checkBoxSamoOtvoreni_CheckedChanged(object sender, EventArgs e)
        {
            osvjezi();
        }

        /// <summary>A debt entered by hand: the customer, then what is owed and for what.</summary>
        private void buttonNoviDug_Click(object sender, EventArgs e)
        {
            // A customer must be chosen in Posrednik.fizicka, because its Id becomes the debt's
            // STRANKA_ID.
            if (new FormStranka().ShowDialog() != DialogResult.OK || Posrednik.fizicka == null)
                return;
            FormUnosPodatka unosIznosa = new FormUnosPodatka("Iznos duga", false);
            if (unosIznosa.ShowDialog() != DialogResult.OK)
                return;
            double iznos;
            // A dot is turned into a comma before parsing, so both separators are accepted where
            // the comma is the decimal mark. Zero, negative or unparsable amounts are refused.
            if (!double.TryParse(unosIznosa.podatak.Replace('.', ','), out iznos) || iznos <= 0)
            {
                Konstante.porukaKriviFormatUpisa("Iznos");
                return;
            }
            FormUnosPodatka unosOpisa = new FormUnosPodatka("Opis duga", false);
            // Cancelling the description still creates the debt, with an empty OPIS.
            string opis = unosOpisa.ShowDialog() == DialogResult.OK ? unosOpisa.podatak : "";
            // RACUN_ID -1 marks a debt entered by hand. Setting izabraniDug makes osvjezi select
            // the new debt, which is open and therefore listed even with the filter on.
            izabraniDug = unosDuga(Posrednik.fizicka.Id, -1, opis, iznos, DateTime.Now);
            osvjezi();
        }

        private void buttonBrisiDug_Click(object sender, EventArgs e)
        {
            if (izabraniDug == -1)
            {
                Konstante.porukaIzTabeleIzaberiteStavkuKojuZeliteIzbrisati();
                return;
            }
            if (Konstante.porukaUpozorenjaYes_No("Želite li izbrisati izabrani dug s njegovim uplatama?", true, "DA", "NE") != DialogResult.OK)
                return;
            // The payments are deleted before their debt, and both statements go in one call.
            DataManager.ExecuteNonQuery(Konstante.connString, new string[] {
                "DELETE FROM DUGOVI_POSTAVKE WHERE DUG_ID = " + izabraniDug, "DELETE FROM DUGOVI WHERE ID = " + izabraniDug }, true);
            // It is reset so that osvjezi does not try to select the deleted debt.
            izabraniDug = -1;
            osvjezi();
        }

        /// <summary>
        /// A payment on the chosen debt, at most what is left of it. The payment that settles a debt of
        /// an invoice marks the invoice paid.
        /// </summary>
        private void buttonDodajUplatu_Click(object sender, EventArgs e)
        {
            DataGridViewRow red = dataGridViewDugovi.CurrentRow;
            if (izabraniDug == -1 || red == null)
            {
                Konstante.porukaIzTabeleIzaberiteStavkuKojuZeliteIzabrati();
                return;
            }
            double iznos;
            if (!double.TryParse(textBoxIznosUplate.Text.Trim().Replace('.', ','), out iznos) || iznos <= 0)
            {
                Konstante.porukaKriviFormatUpisa("Iznos");
                return;
            }
            // The remainder is taken from the grid row as computed at the last osvjezi, not read
            // again from the base.
            double ostatak = Vrijednost.uDouble(red.Cells["ColumnDugOstatak"].Value);
            // The rounded payment must not exceed the remainder: with 59.5 left, a payment of 60
            // is refused and 59.5 is accepted.
            if (Konstante.zaokruzi(iznos) > ostatak)
            {
                Konstante.porukaUpozorenja("Uplata je veća od ostatka duga (" + Konstante.vratiStringSDvijeDecimale(ostatak, false) + ")!");
                return;
            }
            DataManager.ExecuteNonQueryParam(Konstante.connString,
                "INSERT INTO DUGOVI_POSTAVKE (ID, DUG_ID, DATUM, OPIS, IZNOS, SYNC_WITH_SERVER) VALUES (@id, @dug, @datum, @opis, @iznos, 0)", "DUGOVI_POSTAVKE",
                new List<SqlParameter> { new SqlParameter("@id", dugoviManager.vratiSljedeciRedniBrojPostavke()), new SqlParameter("@dug", izabraniDug),
                    new SqlParameter("@datum", dateTimePickerUplata.Value), new SqlParameter("@opis", textBoxOpisUplate.Text.Trim()), new SqlParameter("@iznos", Konstante.zaokruzi(iznos)) });
            // Paying exactly the remainder, for example 59.5 of 59.5, leaves 0 and triggers the
            // invoice update.
            if (Konstante.zaokruzi(ostatak - iznos) <= 0)
            {
                // Debts entered by hand carry RACUN_ID -1, and COALESCE also gives -1 when the
                // debt row is gone, so only a real invoice ID reaches the update.
                long racunId = DataManager.SelectInt("SELECT COALESCE(MAX(RACUN_ID), -1) FROM DUGOVI WHERE ID = " + izabraniDug);
                if (racunId > 0)
                    DataManager.ExecuteNonQuery(Konstante.connString, "UPDATE RACUN SET SYNC_WITH_SERVER = 0, PLACENO = 1 WHERE ID = " + racunId, true);
            }
            // The inputs are cleared only after a payment is saved, and the date picker keeps its
            // value for the next payment.
            textBoxIznosUplate.Text = string.Empty;
            textBoxOpisUplate.Text = string.Empty;
            osvjezi();
        }

        private void buttonBrisiUplatu_Click(object sender, EventArgs e)
        {
            DataGridViewRow red = dataGridViewUplate.CurrentRow;
            if (red == null || red.Index < 0)
            {
                Konstante.porukaIzTabeleIzaberiteStavkuKojuZeliteIzbrisati();
                return;
            }
            // The payment is removed by its ID from the hidden column, and the refresh recomputes
            // UPLACENO and OSTATAK.
            DataManager.ExecuteNonQuery(Konstante.connString, "DELETE FROM DUGOVI_POSTAVKE WHERE ID = " + Vrijednost.uLong(red.Cells["ColumnUplataID"].Value), true);
            osvjezi();
        }

        private void buttonIspis_Click(object sender, EventArgs e)
        {
            // Printing needs a chosen debt, and its ID is narrowed to int for the report
            // constructor.
            if (izabraniDug == -1)
                Konstante.porukaIzTabeleIzaberiteStavkuKojuZeliteIspisati();
            else
                new IspisDugovanjaReport((int)izabraniDug).Show();
        }
    }
}
