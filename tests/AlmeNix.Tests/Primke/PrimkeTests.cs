/*
 * Drives the receipt windows FormKalkulacijeJednostavnijiUnos and FormKalkulacije against fresh
 * databases by typing lines into their details grid. It checks what synchronising with the
 * navigator's save button writes: warehouse stock, the inventory-book charge, input VAT and the
 * price list. Each test builds its own database, opens a form and answers dialogs inside an
 * Odgovori scope, whose captured messages the asserts read. The helpers cover both ways a line is
 * entered: values set straight into cells after an add button, or text typed through the cell's
 * editing control. Excel import is checked with a workbook that Tablica assembles on disk and the
 * test deletes afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AlmeNix;
using Xunit;
using static AlmeNix.Tests.ProzoriSkladista;

namespace AlmeNix.Tests
{
    /// <summary>Goods receipts ([K]) typed into the receipt windows, synchronised with the warehouse, and imported from Excel.</summary>
    [Collection("Baza")]
    public class PrimkeTests
    {
        /// <summary>
        /// Fresh database plus two items in category 1: 1001 at 25 % VAT and 1002 at 5 % VAT, so
        /// one receipt spreads over two VAT rates.
        /// </summary>
        static void Postavi(string baza)
        {
            SkladisteTests.Baza(baza);
            var mm = new MaterijaliManager();
            mm.unosMaterijala(new Materijal { MaterijalID = "1001", MaterijalOpis = "Sok naranča 1l", JedinicaMjere = "kom", KategorijaID = 1, StupanjPDV = 25 });
            mm.unosMaterijala(new Materijal { MaterijalID = "1002", MaterijalOpis = "Keks 200g", JedinicaMjere = "kom", KategorijaID = 1, StupanjPDV = 5 });
        }

        /// <summary>
        /// Sums the quantity of the code over every warehouse row, so the asserts see the total
        /// however many rows the stock is split into.
        /// </summary>
        static double Stanje(string sifra) => DataManager.SelectDouble("SELECT SUM(BROJ_KOMADA) FROM STANJE_SKLADISTA WHERE SIFRA = '" + sifra + "'");

        /// <summary>Two lines typed into the grid: 10 x 1001 bought at 1.50 sold at 2.50; 4 x 1002 bought at 0.80 sold at 1.26 (with VAT).</summary>
        static void DvijeStavke(Form f, string kolicina, Func<DataGridView, int> noviRed)
        {
            var g = Polje<DataGridView>(f, "pRIMKA_KALKULACIJE_DETALJIDataGridView");
            // Each array is [code, quantity, purchase price before discount, sale price]. Worked:
            // purchases are 10 x 1.50 + 4 x 0.80 = 18.20, and sales with VAT are 10 x 2.50 + 4 x
            // 1.26 = 30.04.
            foreach (object[] s in new[] { new object[] { "1001", 10.0, 1.5, 2.5 }, new object[] { "1002", 4.0, 0.8, 1.26 } })
            {
                g.Focus();
                // noviRed differs by form. The simpler window adds a line with its second Add
                // button and uses the binding source's Position, while FormKalkulacije fills the
                // grid's empty new row. Either way it returns the row index to fill.
                int r = noviRed(g);
                // The caller names the quantity column: KOLICINA in the simpler window, KOL in
                // FormKalkulacije. Values go straight into Value, bypassing the editing control.
                foreach (var (stupac, v) in new[] { ("ID_MATERIJALA", s[0]), (kolicina, s[1]), ("NABAVNA_JED_BEZ_RABATA", s[2]), ("PRODAJNA_JEDINICNO", s[3]) })
                {
                    g.CurrentCell = g.Rows[r].Cells[stupac];
                    g.CurrentCell.Value = v;
                }
                // Moving the current cell off the last filled cell and then calling EndEdit on the
                // binding source commits the line before the next one is started.
                g.CurrentCell = g.Rows[r].Cells["REDNI_BROJ"];
                Polje<BindingSource>(f, "pRIMKA_KALKULACIJE_DETALJIBindingSource").EndEdit();
                Pumpaj(100);
            }
        }

        /// <summary>
        /// Synchronising is the navigator's Save button; the tests press it for a first booking,
        /// for a repeat and after a change.
        /// </summary>
        static void Uskladi(Form f) => Polje<ToolStripButton>(f, "pRIMKA_KALKULACIJABindingNavigatorSaveItem").PerformClick();

        /// <summary>The window shown with a new document started by its Novi button.</summary>
        static T Nova<T>(T f) where T : Form
        {
            f.Show();
            Pumpaj(500);
            // bindingNavigatorAddNewItem starts a new document header; the tests use
            // bindingNavigatorAddNewItem1 to add a detail line.
            Polje<ToolStripButton>(f, "bindingNavigatorAddNewItem").PerformClick();
            Pumpaj();
            return f;
        }

        static DataGridView Stavke(Form f) => Polje<DataGridView>(f, "pRIMKA_KALKULACIJE_DETALJIDataGridView");

        /// <summary>
        /// Counts the lines held by the binding source rather than the rows shown by the grid.
        /// </summary>
        static int BrojStavki(Form f) => Polje<BindingSource>(f, "pRIMKA_KALKULACIJE_DETALJIBindingSource").Count;

        /// <summary>Typed as a user does: through the cell's editing control, committed when the grid moves on.</summary>
        static void Upisi(DataGridView g, int red, string stupac, object v)
        {
            g.CurrentCell = g.Rows[red].Cells[stupac];
            // BeginEdit(true) selects the cell's content so the new text replaces it.
            // NotifyCurrentCellDirty marks the change, so validation and commit run when the
            // current cell later moves.
            g.BeginEdit(true);
            g.EditingControl.Text = Convert.ToString(v);
            g.NotifyCurrentCellDirty(true);
        }

        [Fact]
        public void PrimkaSDvijeStavkeIdeNaSkladisteUKnjiguPopisaIPretporez()
        {
            Postavi("AlmeNixTestPrimka");
            using (var f = new FormKalkulacijeJednostavnijiUnos(Konstante.primkaVrstaPrimka, false, DateTime.Now.Year))
            using (var o = new Odgovori())
            {
                f.Show();
                Pumpaj(500);
                Polje<ToolStripButton>(f, "bindingNavigatorAddNewItem").PerformClick();
                // The header is filled before the lines: supplier field 2 and a delivery-note
                // number.
                Polje<TextBox>(f, "dOBAVLJAČTextBox").Text = "2";
                Polje<TextBox>(f, "dOSTAVNICA_BROJTextBox").Text = "R-77/2025";
                DvijeStavke(f, "KOLICINA", g =>
                {
                    Polje<ToolStripButton>(f, "bindingNavigatorAddNewItem1").PerformClick();
                    return Polje<BindingSource>(f, "pRIMKA_KALKULACIJE_DETALJIBindingSource").Position;
                });
                // izracunajUkupneCijene is invoked through Zovi so the total boxes are filled
                // before they are read.
                Zovi(f, "izracunajUkupneCijene");
                string[] zbrojevi = { "uKUPNO_NABAVNATextBox", "pDV_NABAVNATextBox", "uKUPNO_PRODAJNATextBox", "pDV_PRODAJNATextBox", "zARADATextBox", "sVEUKUPNOTextBox" };
                // Worked: purchase is 15 + 3.20 = 18.20, and its VAT is 15 x 25 % + 3.20 x 5 % =
                // 3.75 + 0.16 = 3.91. Sale with VAT is 25 + 5.04 = 30.04, of which VAT is 25 -
                // 25/1.25 = 5 plus 5.04 - 5.04/1.05 = 0.24, so 5.24, and net is 24.80. Margin is
                // 24.80 - 18.20 = 6.60.
                Assert.Equal(new[] { 18.2, 3.91, 24.8, 5.24, 6.6, 30.04 }, zbrojevi.Select(t => Math.Round(double.Parse(Polje<TextBox>(f, t).Text), 2)));

                Uskladi(f);
                Assert.Contains(Konstante.GetTranslation("SuccessfullyStored"), o.Sve);
                Assert.Equal(10, Stanje("1001"));
                Assert.Equal(4, Stanje("1002"));
                // The inventory book is charged with the sale value including VAT, 30.04.
                Assert.Equal(30.04, DataManager.SelectDouble("SELECT ZADUZENJE FROM KNJIGA_POPISA"), 6);
                DataRow p = DataManager.ExecuteQuery(Konstante.connString, "SELECT * FROM PRETPOREZ", "P").Rows.Cast<DataRow>().Single();
                // Input VAT has a single row whose total is purchase plus its VAT, 18.20 + 3.91 =
                // 22.11. The 5 % line lands in slot 1 (base 3.20, tax 0.16) and the 25 % line in
                // slot 3 (base 15, tax 3.75).
                Assert.Equal(new[] { 22.11, 3.2, 0.16, 15, 3.75 }, new[] { "UKUPNO_RACUN", "OSNOVICA_PDV_1", "PRETPOREZ_PDV_1", "OSNOVICA_PDV_3", "PRETPOREZ_PDV_3" }
                    .Select(s => Math.Round(Convert.ToDouble(p[s]), 2)));
                // The price list for 1002 now holds the sale price without VAT: 1.26 / 1.05 =
                // 1.20.
                Assert.Equal(1.2, new CjenikMaterijalaManager().vratiCijenuBezPdva("1002"), 6);
                // After synchronising, the document name ends with the SINKRONIZIRANO marker.
                Assert.EndsWith(Konstante.SINKRONIZIRANO, DataManager.SelectString("SELECT NAZIV FROM PRIMKA_KALKULACIJA"));

                // a synchronised receipt is only saved again, never booked twice
                o.Poruke.Clear();
                Uskladi(f);
                Assert.Contains(Konstante.GetTranslation("TheDocumentHasAlreadyBeenSynchronizedWithTheWarehouseAndItIsPossibleTo"), o.Sve);
                Assert.Equal(10, Stanje("1001"));
                // There is still a single book row, so the repeat added no second charge.
                Assert.Equal(1, DataManager.SelectInt("SELECT COUNT(*) FROM KNJIGA_POPISA"));
            }
        }

        [Fact]
        public void NepoznataSifraOtvaraPopisArtikalaSTomSifrom()
        {
            Postavi("AlmeNixTestPrimkaSifra");
            var trazeno = new List<string>();
            // The handler answers only FormMaterijali and records the search text the list opened
            // with; for any other dialog it returns false.
            using (var o = new Odgovori(d =>
            {
                if (!(d is FormMaterijali)) return false;
                trazeno.Add(Polje<TextBox>(d, "textBoxTrazi").Text);
                // closed without a choice the first time, the item chosen the second
                Polje<TextBox>(d, "textBoxTrazi").Text = "1001";
                Zovi(d, trazeno.Count == 1 ? "buttonPrekid_Click" : "buttonIzaberi_Click");
                return true;
            }))
            using (var f = Nova(new FormKalkulacijeJednostavnijiUnos(Konstante.primkaVrstaPrimka, false, DateTime.Now.Year)))
            {
                Polje<ToolStripButton>(f, "bindingNavigatorAddNewItem1").PerformClick();
                var g = Stavke(f);
                // An unknown code is typed into the first line. Moving off it to KOLICINA must
                // report that the code is not in the base.
                Upisi(g, 0, "ID_MATERIJALA", "NEMA99");
                g.CurrentCell = g.Rows[0].Cells["KOLICINA"];
                Pumpaj();
                Assert.Contains(string.Format(Konstante.GetTranslation("ItemWithCodeIsNotInTheBase"), "NEMA99"), o.Sve);
                // left again: the item chosen in the list stands in the cell until it is left once more
                g.CurrentCell = g.Rows[0].Cells["KOLICINA"];
                g.CurrentCell = g.Rows[0].Cells["KOLICINA"];
                Assert.Equal(new[] { "NEMA99", "NEMA99" }, trazeno);
                Assert.Equal(new object[] { "1001", "Sok naranča 1l" }, new[] { "ID_MATERIJALA", "MATERIJAL_OPIS" }.Select(s => g.Rows[0].Cells[s].Value));
            }
        }

        [Fact]
        public void StavkaSNebrojemUKoliciniOtpada()
        {
            Postavi("AlmeNixTestPrimkaKolicina");
            using (new Odgovori())
            using (var f = Nova(new FormKalkulacijeJednostavnijiUnos(Konstante.primkaVrstaPrimka, false, DateTime.Now.Year)))
            {
                Polje<ToolStripButton>(f, "bindingNavigatorAddNewItem1").PerformClick();
                var g = Stavke(f);
                // A committed line gets code 1001, then text in its quantity that is not a number.
                Upisi(g, 0, "ID_MATERIJALA", "1001");
                Upisi(g, 0, "KOLICINA", "abc");
                // Leaving the quantity drops the whole line: the binding source is empty and no
                // edit stays open.
                g.CurrentCell = g.Rows[0].Cells["RABAT"];
                Assert.Equal(0, BrojStavki(f));
                Assert.False(g.IsCurrentCellInEditMode);
            }
        }

        [Fact]
        public void PonovnoUskladjivanjeKnjiziSamoRazliku()
        {
            Postavi("AlmeNixTestPrimkaRazlika");
            using (var f = new FormKalkulacije(Konstante.primkaVrstaPrimka, DateTime.Now.Year))
            using (var o = new Odgovori())
            {
                f.Show();
                Pumpaj(500);
                Polje<ToolStripButton>(f, "bindingNavigatorAddNewItem").PerformClick();
                Pumpaj();
                // In FormKalkulacije the quantity column is KOL and a line starts in the grid's
                // empty new row. Typing its REDNI_BROJ through the editor, then EndEdit, makes
                // that row a real line, which is returned for the other cells.
                DvijeStavke(f, "KOL", g =>
                {
                    int r = g.NewRowIndex;
                    g.CurrentCell = g.Rows[r].Cells["REDNI_BROJ"];
                    g.BeginEdit(true);
                    g.EditingControl.Text = (r + 1).ToString();
                    g.NotifyCurrentCellDirty(true);
                    g.EndEdit();
                    Pumpaj(100);
                    return r;
                });
                Uskladi(f);
                Assert.Equal(10, Stanje("1001"));
                var g2 = Polje<DataGridView>(f, "pRIMKA_KALKULACIJE_DETALJIDataGridView");
                g2.CurrentCell = g2.Rows[0].Cells["KOL"];
                g2.CurrentCell.Value = 12.0;
                Uskladi(f);
                Assert.Equal(12, Stanje("1001"));
                Assert.Equal(4, Stanje("1002"));
                Assert.Equal(12 * 2.5 + 4 * 1.26, DataManager.SelectDouble("SELECT SUM(ZADUZENJE) FROM KNJIGA_POPISA"), 6);

                // deleting the synchronised receipt takes its goods back and clears its charge
                Zovi(f, "bindingNavigatorDeleteItem_Click");
                Assert.Equal(0, Stanje("1001"));
                Assert.Equal(0, Stanje("1002"));
                // A charge sum of 0 holds whether rows are removed or offset; the detail count
                // shows the receipt's lines are deleted as well.
                Assert.Equal(0, DataManager.SelectDouble("SELECT SUM(ZADUZENJE) FROM KNJIGA_POPISA"), 6);
                Assert.Equal(0, DataManager.SelectInt("SELECT COUNT(*) FROM PRIMKA_KALKULACIJE_DETALJI"));
            }
        }

        [Fact]
        public void PlusDodajeStavkuNovojPrimci()
        {
            Postavi("AlmeNixTestPrimkaPlus");
            using (new Odgovori())
            using (var f = Nova(new FormKalkulacije(Konstante.primkaVrstaPrimka, DateTime.Now.Year)))
            {
                // The plus button on a new receipt gives a real line at once: the binding source
                // counts it, and the grid row is not the new-row placeholder.
                Polje<ToolStripButton>(f, "bindingNavigatorAddNewItem1").PerformClick();
                Assert.Equal(1, BrojStavki(f));
                Assert.False(Stavke(f).Rows[0].IsNewRow);
            }
        }

        /// <summary>Two lines typed into the grid's empty last row, each item chosen by its name from the item cell's drop-down.</summary>
        [Fact]
        public void SpremljenaPrimkaImaSamoUpisaneStavke()
        {
            SkladisteTests.Baza("AlmeNixTestPrimkaRedak");
            // Items S1 and S2 are added, both at 25 % VAT, and are later picked by these names.
            foreach (var (sifra, naziv) in new[] { ("S1", "Čokolada 100g"), ("S2", "Mlijeko 1l") })
                new MaterijaliManager().unosMaterijala(new Materijal { MaterijalID = sifra, MaterijalOpis = naziv, JedinicaMjere = "kom", KategorijaID = 1, StupanjPDV = 25 });
            using (new Odgovori())
            using (var f = Nova(new FormKalkulacije(Konstante.primkaVrstaPrimka, DateTime.Now.Year)))
            {
                Polje<TextBox>(f, "dOBAVLJAČTextBox").Text = "2";
                var g = Stavke(f);
                g.Focus();
                foreach (object[] s in new[] { new object[] { "Čokolada 100g", 10, 3.0, 5.0 }, new object[] { "Mlijeko 1l", 8, 2.5, 3.39 } })
                {
                    // Each line starts in the grid's empty new row and becomes real once its
                    // REDNI_BROJ is typed.
                    int r = g.NewRowIndex;
                    Upisi(g, r, "REDNI_BROJ", r + 1);
                    g.CurrentCell = g.Rows[r].Cells["ID_MATERIJALA"];
                    g.BeginEdit(true);
                    // The code cell edits through a ComboBox. FindStringExact gives the index of
                    // the exact item name, and selecting it sets the line's item.
                    var izbor = (ComboBox)g.EditingControl;
                    izbor.SelectedIndex = izbor.FindStringExact((string)s[0]);
                    // Zip pairs the three columns with the remaining values: quantity, purchase
                    // price and sale price.
                    foreach (var (stupac, v) in new[] { "KOL", "NABAVNA_JED_BEZ_RABATA", "PRODAJNA_JEDINICNO" }.Zip(s.Skip(1), (a, b) => (a, b)))
                        Upisi(g, r, stupac, v);
                    // EndEdit commits the last cell before the next new row is taken.
                    g.EndEdit();
                    Pumpaj(100);
                }
                Uskladi(f);
                Assert.Equal(new[] { 10.0, 8.0 }, new[] { Stanje("S1"), Stanje("S2") });
                // Only the two typed lines are stored, in REDNI_BROJ order.
                Assert.Equal(new[] { "S1", "S2" }, DataManager.ExecuteQuery(Konstante.connString, "SELECT ID_MATERIJALA FROM PRIMKA_KALKULACIJE_DETALJI ORDER BY REDNI_BROJ", "D")
                    .Rows.Cast<DataRow>().Select(d => d[0].ToString()));
                // S1's price without VAT is 5.00 / 1.25 = 4.00.
                Assert.Equal(4.0, new CjenikMaterijalaManager().vratiCijenuBezPdva("S1"), 6);
            }
        }

        [Fact]
        public void StavkaSNebrojemUKoliciniOtpadaIzPraznogRetka()
        {
            Postavi("AlmeNixTestPrimkaKol");
            using (new Odgovori())
            using (var f = Nova(new FormKalkulacije(Konstante.primkaVrstaPrimka, DateTime.Now.Year)))
            {
                var g = Stavke(f);
                g.Focus();
                // No line exists yet, so the quantity that is not a number goes straight into the
                // grid's empty new row.
                g.CurrentCell = g.Rows[g.NewRowIndex].Cells["KOL"];
                Upisi(g, g.CurrentCell.RowIndex, "KOL", "abc");
                // After leaving the cell no line is committed, and only the empty new row remains.
                g.CurrentCell = g.Rows[g.CurrentCell.RowIndex].Cells["RABAT"];
                Assert.Equal(0, BrojStavki(f));
                Assert.True(g.Rows.Cast<DataGridViewRow>().Single().IsNewRow);
            }
        }

        /// <summary>A workbook as a supplier sends it: a heading row, one item, and a row with neither barcode nor code.</summary>
        static string Tablica()
        {
            // A unique temporary folder holds the parts before zipping. o is the relationships
            // namespace, used for the sheet's r:id and for the relationship type.
            string mapa = Path.Combine(Path.GetTempPath(), "AlmeNixUvoz" + Guid.NewGuid().ToString("N")), o = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";
            // Empty text makes an empty cell, text starting with a digit makes a numeric value,
            // and anything else makes an inline string. So 3850001 is a number and M-1 is text.
            Func<string, string> celija = v => v == "" ? "<c/>" : char.IsDigit(v[0]) ? "<c><v>" + v + "</v></c>" : "<c t=\"inlineStr\"><is><t>" + v + "</t></is></c>";
            string redovi = string.Concat(new[] { "Barkod,Sifra,Naziv,JM,Kol,Nabavna,Rabat,NabRabat,MPC,PDV", "3850001,M-1,Mlijeko 1l,kom,24,1,0,0.9,1.25,25", ",,Bez šifre,kom,1,1,0,1,2,25" }
                .Select(red => "<row>" + string.Concat(red.Split(',').Select(celija)) + "</row>"));
            // Three parts are written under xl: the workbook naming sheet Stavke, its relationship
            // to the sheet, and the sheet data.
            foreach (var (ime, xml) in new[] {
                ("workbook.xml", "<workbook xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\" xmlns:r=\"" + o + "\"><sheets><sheet name=\"Stavke\" sheetId=\"1\" r:id=\"rId1\"/></sheets></workbook>"),
                ("_rels/workbook.xml.rels", "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"" + o + "/worksheet\" Target=\"worksheets/sheet1.xml\"/></Relationships>"),
                ("worksheets/sheet1.xml", "<worksheet xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\"><sheetData>" + redovi + "</sheetData></worksheet>") })
            {
                string put = Path.Combine(mapa, "xl", ime);
                Directory.CreateDirectory(Path.GetDirectoryName(put));
                File.WriteAllText(put, xml);
            }
            // The folder's contents become the .xlsx beside it. The folder is then deleted, and
            // the calling test deletes the workbook.
            System.IO.Compression.ZipFile.CreateFromDirectory(mapa, mapa + ".xlsx");
            Directory.Delete(mapa, true);
            return mapa + ".xlsx";
        }

        [Fact]
        public void UvozIzExcelaDodajeStavkeINoveArtikle()
        {
            Postavi("AlmeNixTestPrimkaExcel");
            string xlsx = Tablica();
            try
            {
                using (var f = new FormKalkulacijeJednostavnijiUnos(Konstante.primkaVrstaPrimka, false, DateTime.Now.Year))
                using (var o = new Odgovori(d =>
                {
                    if (!(d is FormExcelPoljaZaUvoz)) return false;
                    Polje<TextBox>(d, "textBoxDatoteka").Text = xlsx;
                    Zovi(d, "buttonOK_Click");
                    return true;
                }))
                {
                    f.Show();
                    Pumpaj(500);
                    // The import runs into a newly started document.
                    Polje<ToolStripButton>(f, "bindingNavigatorAddNewItem").PerformClick();
                    Zovi(f, "toolStripButtonUvozExcel_Click");
                    // Only one line results, because the row without barcode or code is not
                    // imported.
                    DataGridViewRow r = Polje<DataGridView>(f, "pRIMKA_KALKULACIJE_DETALJIDataGridView").Rows.Cast<DataGridViewRow>().Single(x => !x.IsNewRow);
                    // The barcode is used as the item code.
                    Assert.Equal("3850001", r.Cells["ID_MATERIJALA"].Value);
                    // The purchase price is taken from NabRabat 0.9, not Nabavna 1, and the VAT
                    // column's 25 becomes the rate 0.25.
                    Assert.Equal(new[] { 24, 0.9, 1.25, 0.25 }, new[] { "KOLICINA", "NABAVNA_JEDINICNO", "PRODAJNA_JEDINICNO", "STOPA_PDVA" }.Select(s => Convert.ToDouble(r.Cells[s].Value)));
                    // PDV is the VAT inside the sale value: 24 x 1.25 = 30 with VAT, less 24 x
                    // 1.00 net (1.25 / 1.25), gives 6.
                    Assert.Equal(24 * 1.25 - 24 * 1.0, Convert.ToDouble(r.Cells["PDV"].Value), 6);
                    // The rejected row is reported by its position in the sheet, 3, with the
                    // heading row counted.
                    Assert.Contains("Barcode(ID) i šifra su prazni u retku 3", o.Sve);
                    // The import also creates the unknown item under the barcode, named from the
                    // sheet.
                    Assert.Equal("Mlijeko 1l", new MaterijaliManager().vratiMaterijalKaoObjekt("3850001", false).MaterijalOpis);
                }
            }
            finally { File.Delete(xlsx); }
        }
    }
}
