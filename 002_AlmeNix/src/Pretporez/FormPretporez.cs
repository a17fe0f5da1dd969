/*
 * Shows and stores the input VAT of one calculation document: a three-row grid, one row per rate,
 * plus five amount boxes. The constructor loads the stored values through PretporezManager. When
 * nothing usable is stored, it fills them from the document's item taxes instead. Editing a row's
 * tax or deductible percentage re-splits that row into MSO and NSO. Saving parses the boxes,
 * passes every value back to PretporezManager, and sets DialogResult to OK when the store reports
 * affected rows.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace AlmeNix.Pretporez
{
    /// <summary>
    /// Pretporez primke za knjigu ulaznih računa: osnovice i PDV po stopama 5, 13 i 25 %, osnovica 0 %,
    /// neoporezivo, oslobođeno i povratna naknada. Postotak koji se smije odbiti (MSO) dijeli pretporez na
    /// iznos koji se odbija i onaj koji se ne može odbiti (NSO). Spremljeni pretporez dokumenta ima prednost pred
    /// iznosima izračunatima iz stavki.
    /// </summary>
    public partial class FormPretporez : FormParent
    {
        private readonly long idKalkulacije;
        private readonly PretporezManager pretporezManager = new PretporezManager();
        private readonly DataTable stope = new DataTable("STOPE");

        /// <param name="nabavnaUkupno">nabavna vrijednost dokumenta s PDV-om i povratnom naknadom</param>
        /// <param name="povratnaNaknada">povratna naknada uključena u nabavnu vrijednost</param>
        /// <param name="porezi">osnovice i PDV stavki po stopama</param>
        public FormPretporez(long idKalkulacije, decimal nabavnaUkupno, decimal povratnaNaknada, Porezi porezi)
        {
            this.idKalkulacije = idKalkulacije;
            InitializeComponent();
            labelHeader.Text = Text;
            foreach (string stupac in new[] { "STOPA", "OSNOVICA", "PRETPOREZ", "POSTOTAK_MSO", "MSO", "NSO" })
                stope.Columns.Add(stupac, typeof(decimal));
            dataGridViewStope.DataSource = stope;

            decimal neoporezivo, oslobodjeno, povNak, iznosRacuna, osnovica0;
            decimal s1, o1, i1, p1, m1, n1, s2, o2, i2, p2, m2, n2, s3, o3, i3, p3, m3, n3;
            pretporezManager.vratiPretporez(idKalkulacije, out neoporezivo, out oslobodjeno, out povNak, out iznosRacuna, out osnovica0,
                out s1, out o1, out i1, out p1, out m1, out n1, out s2, out o2, out i2, out p2, out m2, out n2, out s3, out o3, out i3, out p3, out m3, out n3);
            // Stored values count as absent only when the invoice amount and all three rates are
            // zero; then the figures passed in by the caller are used.
            if (iznosRacuna == 0 && s1 == 0 && s2 == 0 && s3 == 0)
            {
                iznosRacuna = nabavnaUkupno;
                povNak = povratnaNaknada;
                // The tax split works on the total without the deposit; for example, 1000.00 with
                // a 20.00 deposit leaves 980.00 to divide among the rates.
                porezi.vratiPoznateStope(nabavnaUkupno - povratnaNaknada, out osnovica0, out o1, out i1, out o2, out i2, out o3, out i3, out neoporezivo, out oslobodjeno);
                s1 = 5; s2 = 13; s3 = 25;
                // A default of 100 % deductible makes each MSO equal its tax and each NSO zero,
                // matching what the next two lines set.
                p1 = p2 = p3 = 100;
                m1 = i1; m2 = i2; m3 = i3;
                n1 = n2 = n3 = 0;
            }
            stope.Rows.Add(s1, o1, i1, p1, m1, n1);
            stope.Rows.Add(s2, o2, i2, p2, m2, n2);
            stope.Rows.Add(s3, o3, i3, p3, m3, n3);
            textBoxIznosRacuna.Text = iznosRacuna.ToString("0.00");
            textBoxPovratnaNaknada.Text = povNak.ToString("0.00");
            textBoxOsnovica0.Text = osnovica0.ToString("0.00");
            textBoxNeoporezivo.Text = neoporezivo.ToString("0.00");
            textBoxOslobodjeno.Text = oslobodjeno.ToString("0.00");
            // The handler is attached only after the rows and boxes are filled, so the loaded MSO
            // and NSO values are left as returned and only later edits re-split them.
            stope.ColumnChanged += stope_ColumnChanged;

            userControlButtonSave1.buttonOK.Click += new EventHandler(buttonSpremi_Click);
            userControlButtonCancel1.buttonCancel.Click += new EventHandler(buttonPrekid_Click);
            disableResizing();
            hideAllButtons(false);
        }

        /// <summary>Promjena pretporeza ili postotka MSO dijeli pretporez na MSO i NSO.</summary>
        private void stope_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            // Writing MSO and NSO below raises this event again for those columns; this check ends
            // that second call, so the handler does not recurse.
            if (e.Column.ColumnName != "PRETPOREZ" && e.Column.ColumnName != "POSTOTAK_MSO")
                return;
            decimal pretporez = vrijednost(e.Row, "PRETPOREZ");
            // For example, tax 250.00 at 40 % gives MSO 100.00 and NSO 150.00, so the two always
            // add back up to the tax.
            decimal mso = Konstante.zaokruzi(pretporez * vrijednost(e.Row, "POSTOTAK_MSO") / 100);
            e.Row["MSO"] = mso;
            e.Row["NSO"] = pretporez - mso;
        }

        private static decimal vrijednost(DataRow r, string stupac)
        {
            // A cleared grid cell holds DBNull and is read as 0, both for the split and for
            // saving.
            return r[stupac] is DBNull ? 0 : (decimal)r[stupac];
        }

        private static decimal iznos(TextBox t)
        {
            decimal d;
            // Parsing uses the current culture, and empty text fails. The box name is carried in
            // the exception, which the save handler catches.
            if (!decimal.TryParse(t.Text.Trim(), out d))
                throw new FormatException(t.Name);
            return d;
        }

        private void buttonSpremi_Click(object sender, EventArgs e)
        {
            // Validating first lets a cell still being edited reach the table before the rows are
            // read.
            Validate();
            decimal iznosRacuna, povNak, osnovica0, neoporezivo, oslobodjeno;
            try
            {
                iznosRacuna = iznos(textBoxIznosRacuna);
                povNak = iznos(textBoxPovratnaNaknada);
                osnovica0 = iznos(textBoxOsnovica0);
                neoporezivo = iznos(textBoxNeoporezivo);
                oslobodjeno = iznos(textBoxOslobodjeno);
            }
            catch (FormatException)
            {
                Konstante.porukaUpozorenja(Konstante.GetTranslation("MessageInacurrateFormatPleaseInsertNumberInAmountFields"));
                return;
            }
            // The rows are read in the order the constructor added them, so row 0 holds the first
            // rate.
            DataRow r1 = stope.Rows[0], r2 = stope.Rows[1], r3 = stope.Rows[2];
            int rezultat = pretporezManager.unosPretporez(idKalkulacije, neoporezivo, oslobodjeno, povNak, iznosRacuna, osnovica0,
                vrijednost(r1, "STOPA"), vrijednost(r1, "OSNOVICA"), vrijednost(r1, "PRETPOREZ"), vrijednost(r1, "POSTOTAK_MSO"), vrijednost(r1, "MSO"), vrijednost(r1, "NSO"),
                vrijednost(r2, "STOPA"), vrijednost(r2, "OSNOVICA"), vrijednost(r2, "PRETPOREZ"), vrijednost(r2, "POSTOTAK_MSO"), vrijednost(r2, "MSO"), vrijednost(r2, "NSO"),
                vrijednost(r3, "STOPA"), vrijednost(r3, "OSNOVICA"), vrijednost(r3, "PRETPOREZ"), vrijednost(r3, "POSTOTAK_MSO"), vrijednost(r3, "MSO"), vrijednost(r3, "NSO"));
            // When nothing was stored, the form stays open and no message is shown here.
            if (rezultat > 0)
            {
                Konstante.porukaUpozorenja(Konstante.GetTranslation("SuccessfullyStored"));
                DialogResult = DialogResult.OK;
            }
        }

        private void buttonPrekid_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
