using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using AlmeNix;
using Xunit;
using static AlmeNix.Tests.Prozori;

namespace AlmeNix.Tests
{
    /// <summary>
    /// Offers, work orders and dispatch notes made in FormIzradaPonude from FormPonude's "new", as a user does:
    /// totals and VAT, the list of each kind, the print, the invoice made from them once, and the stock a
    /// dispatch note takes.
    /// </summary>
    [Collection("Baza")]
    public class PonudeTests
    {
        /// <summary>A legal customer, item A1 (tax group 1, 25 %) with 10 in stock, service 1 (tax group 2, 13 %).</summary>
        static void Postavi(string baza)
        {
            Baza(baza);
            Assert.True(DataManager.ExecuteNonQuery(Konstante.connString, new[] {
                "INSERT INTO FIZICKA (ID, PRAVNA, NAZIV, IME_PREZIME_NAZIV, OIB, POSTA) VALUES (5, 1, 'Kupac d.o.o.', 'Kupac d.o.o.', '12345678903', 1)",
                "INSERT INTO MATERIJALI (MaterijalID, Materijal, JedinicaMjere, KategorijaID, StupanjPDV, POREZNA_GRUPA_ID) VALUES ('A1', 'Sok od jabuke', 'kom', 1, 25, 1)",
                "INSERT INTO STANJE_SKLADISTA (SIFRA, BROJ_KOMADA, SKLADISTE) VALUES ('A1', 10, 1)",
                "INSERT INTO RADOVI (RadoviID, Opis, JedinicaMjere, KategorijaID, StupanjPDV, POREZNA_GRUPA_ID) VALUES (1, 'Zamjena ulja', 'h', 1, 25, 2)" }, true) > 0);
        }

        static double Stanje() => Convert.ToDouble(DataManager.ExecuteQuery(Konstante.connString, "SELECT BROJ_KOMADA FROM STANJE_SKLADISTA WHERE SIFRA = 'A1'", "S").Rows[0][0]);

        static DataTable Popis(FormPonude p) => (DataTable)Polje<DataGridView>(p, "dataGridViewDokumenti").DataSource;

        /// <summary>Types the code, Enter looks it up, then quantity, price and discount, and the add button.</summary>
        static void Stavka(FormIzradaPonude f, string vrsta, string sifra, string kolicina, string cijena, string popust)
        {
            TextBox kod = (TextBox)f.Controls.Find("textBox" + vrsta, true)[0];
            kod.Text = sifra;
            f.ActiveControl = kod;
            Klik(f, "FormParent_KeyDown", f, new KeyEventArgs(Keys.Enter));
            string dio = vrsta == "Materijal" ? "Materijala" : "Rada";
            f.Controls.Find("textBoxKolicina" + dio, true)[0].Text = kolicina;
            f.Controls.Find("textBoxCijena" + dio, true)[0].Text = cijena;
            f.Controls.Find("textBoxPopust" + vrsta, true)[0].Text = popust;
            Klik(f, "buttonDodaj" + (vrsta == "Materijal" ? "Materijal" : "Rad") + "_Click");
        }

        /// <summary>
        /// The list window's "new": the customer picked, the document window opened; 3 x A1 at 10 less 10 %
        /// and 2 h of service at 20 added; closing the window stores it and refreshes the list. Its ID.
        /// </summary>
        static long Dokument(FormPonude p)
        {
            Kad<FormStranka>(s =>
            {
                ((RadioButton)s.Controls.Find("radioButtonPravne", true)[0]).Checked = true;
                Oznaci(s, "ID", "5");
                Klik(s, "buttonIzaberi_Click");
            });
            Klik(p, "buttonNovi_Click");
            Gotovo();
            FormIzradaPonude f = Application.OpenForms.OfType<FormIzradaPonude>().Single();
            Stavka(f, "Materijal", "A1", "3", "10", "10");
            Stavka(f, "Rad", "1", "2", "20", "0");
            // 27 + 25 % and 40 + 13 %, as on an invoice
            Assert.Equal(new[] { "33,75", "45,20", "67,00", "11,95", "78,95" },
                new[] { "UkupnoRoba", "UkupnoUsluge", "Osnovica", "PDV", "Ukupno" }.Select(t => f.Controls.Find("textBox" + t, true)[0].Text));
            f.Close();
            Gotovo();
            return Convert.ToInt64(Popis(p).Rows[0]["ID"]);
        }

        [Fact]
        public void PonudaSeIzradjujeListaSamoMedjuPonudamaIIspisuje()
        {
            Postavi("AlmeNixTestPonuda");
            var ponude = Otvori(new FormPonude(Konstante.ponudaVrstaDokumentaPonuda));
            Dokument(ponude);
            DataRow red = Popis(ponude).Rows.Cast<DataRow>().Single();
            Assert.Equal(78.95, Convert.ToDouble(red["UKUPNO"]), 2);
            Assert.Equal("Kupac d.o.o.", red["STRANKA_NAZIV"]);
            Assert.Equal(10.0, Stanje());
            using (var nalozi = Otvori(new FormPonude(Konstante.ponudaVrstaDokumentaNalog)))
                Assert.Equal(0, Popis(nalozi).Rows.Count);

            Klik(ponude, "buttonIspis_Click");
            using (FormIspisPonudeReport ispis = Application.OpenForms.OfType<FormIspisPonudeReport>().Single())
            {
                Application.DoEvents();
                Assert.Contains(Svi(ispis).OfType<DataGridView>().SelectMany(g => g.Rows.Cast<DataGridViewRow>()).SelectMany(r => r.Cells.Cast<DataGridViewCell>()),
                    c => Convert.ToString(c.Value) == "Sok od jabuke");
            }
            ponude.Close();
        }

        [Fact]
        public void IzPonudeSeRacunIzradjujeSamoJednom()
        {
            Postavi("AlmeNixTestPonudaRacun");
            var ponude = Otvori(new FormPonude(Konstante.ponudaVrstaDokumentaPonuda));
            long id = Dokument(ponude);
            var pdm = new PonudaDokumentManager();
            string greska;
            long racun = pdm.napraviRacunIzDokumenata(new[] { id }, out greska);
            Assert.True(racun != long.MinValue, greska);
            DataRow r = DataManager.ExecuteQuery(Konstante.connString, "SELECT UKUPNO, NAPOMENA, STRANKA, (SELECT COUNT(*) FROM RACUN_POSTAVKA_MATERIJALI WHERE RACUN = " + racun +
                ") + (SELECT COUNT(*) FROM RACUN_POSTAVKA_RADOVI WHERE RACUN = " + racun + ") AS STAVKE FROM RACUN WHERE ID = " + racun, "RACUN").Rows[0];
            Assert.Equal(78.95, Convert.ToDouble(r["UKUPNO"]), 2);
            Assert.StartsWith("Račun po ponudi", r["NAPOMENA"].ToString());
            Assert.Equal(5L, Convert.ToInt64(r["STRANKA"]));
            Assert.Equal(2L, Convert.ToInt64(r["STAVKE"]));
            Assert.Equal(7.0, Stanje());                              // the invoice takes the goods, the offer did not

            Assert.Equal(long.MinValue, pdm.napraviRacunIzDokumenata(new[] { id }, out greska));
            Assert.Equal(Konstante.GetTranslation("YouHaveAlreadyIssuedAnBillUnderThisDocument"), greska);
            // nor can the offer be changed or deleted any more
            Poruka();
            Assert.False((bool)Klik(new FormIzradaPonude(id), "spremi"));
            Poruka();
            Klik(ponude, "buttonObrisi_Click");
            Assert.Equal(1, Popis(ponude).Rows.Count);
            Assert.Equal(7.0, Stanje());
            ponude.Close();
            Gotovo();
        }

        /// <summary>In hospitality mode the offers are counted in PONUDA, where they are written, so each has its own number.</summary>
        [Fact]
        public void UUgostiteljstvuPonudeSlijedeSvojeBrojeve()
        {
            Postavi("AlmeNixTestPonudaUgost");
            PodaciOTvrtci.ugostiteljstvo = true;
            try
            {
                using (var ponude = Otvori(new FormPonude(Konstante.ponudaVrstaDokumentaPonuda)))
                {
                    Dokument(ponude);
                    Dokument(ponude);
                    Assert.Equal(new[] { 1L, 2L }, Popis(ponude).Rows.Cast<DataRow>().Select(r => Convert.ToInt64(r["REDNI_BROJ"])).OrderBy(b => b));
                }
            }
            finally { PodaciOTvrtci.ugostiteljstvo = false; }
        }

        [Fact]
        public void OtpremnicaSkidaRobuJednomANalogNe()
        {
            Postavi("AlmeNixTestOtpremnica");
            var nalozi = Otvori(new FormPonude(Konstante.ponudaVrstaDokumentaNalog));
            long nalog = Dokument(nalozi);
            Assert.Equal(10.0, Stanje());
            var otpremnice = Otvori(new FormPonude(Konstante.ponudaVrstaDokumentaOtpremnica));
            long otpremnica = Dokument(otpremnice);
            Assert.Equal(7.0, Stanje());
            // each kind has its own list and its own numbers
            Assert.Equal(new[] { nalog }, Popis(nalozi).Rows.Cast<DataRow>().Select(x => Convert.ToInt64(x["ID"])));
            Assert.Equal(new[] { otpremnica }, Popis(otpremnice).Rows.Cast<DataRow>().Select(x => Convert.ToInt64(x["ID"])));
            Assert.Equal(new object[] { 1L, 1L }, new[] { nalozi, otpremnice }.Select(p => (object)Convert.ToInt64(Popis(p).Rows[0]["REDNI_BROJ"])));
            using (var ponude = Otvori(new FormPonude(Konstante.ponudaVrstaDokumentaPonuda)))
                Assert.Equal(0, Popis(ponude).Rows.Count);

            string greska;
            Assert.NotEqual(long.MinValue, new PonudaDokumentManager().napraviRacunIzDokumenata(new[] { otpremnica }, out greska));
            Assert.Equal(7.0, Stanje());                              // the goods left with the dispatch note
            nalozi.Close();
            otpremnice.Close();
        }
    }
}
