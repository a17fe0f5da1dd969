/*
 * Loads the settings and language on a fresh test database, then opens each shared dialog. For
 * each one it checks that the dialog becomes visible and that no visible, enabled button, label,
 * radio button or check box wider than 30 pixels has blank text. Otvori owns and disposes each
 * form it is given. Svi walks the whole control tree, so controls nested inside panels or group
 * boxes are checked too.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using AlmeNix;
using Xunit;

namespace AlmeNix.Tests
{
    /// <summary>The shared dialogs open with their resources applied and readable texts.</summary>
    [Collection("Baza")]
    public class DijaloziTests
    {
        /// <summary>
        /// Shows the form and pumps pending messages once so the form is up before the checks. The
        /// using block disposes the form even when an assertion throws, so a failing dialog is not
        /// left open for the next one.
        /// </summary>
        static void Otvori(Form forma)
        {
            using (forma)
            {
                forma.Show();
                Application.DoEvents();
                Assert.True(forma.Visible, forma.GetType().Name);
                // every visible button and label the designer names carries a text
                var bezTeksta = forma.Controls.Cast<Control>().SelectMany(Svi)
                    .Where(c => (c is Button || c is Label || c is RadioButton || c is CheckBox) && c.Visible && c.Enabled && c.Text.Trim().Length == 0 && c.Width > 30)
                    .Select(c => c.Name).ToList();
                Assert.True(bezTeksta.Count == 0, forma.GetType().Name + ": " + string.Join(", ", bezTeksta));
                forma.Close();
            }
        }

        /// <summary>
        /// Lists a control and all its descendants depth first, parent before children. For a form
        /// holding a panel with two buttons it yields the form, the panel, then both buttons.
        /// </summary>
        static System.Collections.Generic.IEnumerable<Control> Svi(Control c) =>
            new[] { c }.Concat(c.Controls.Cast<Control>().SelectMany(Svi));

        [Fact]
        public void ZajednickiDijaloziSeOtvarajuSTekstovima()
        {
            // as the start does: the settings, then the language
            Konstante.connString = TestBaza.Nova("AlmeNixTestDijalozi", true);
            new PostavkeIPodaciMan().procitajSvePodatke();
            Konstante.setLanguage();
            var poruka = new FormPorukeUpozorenja();
            poruka.setPoruka("Provjera poruke");
            // The message can sit in a nested label, so the whole tree is searched rather than
            // only the form's direct controls.
            Assert.Contains("Provjera poruke", Svi(poruka).Select(c => c.Text));
            Otvori(poruka);
            var upit = new FormPorukeUpozorenjaUpit();
            upit.setPoruka("Spremiti?", true, true, "DA", "NE");
            Otvori(upit);
            var velika = new FormPorukeUpozorenjaVelika();
            velika.setPoruka("Velika poruka");
            Otvori(velika);
            var velikiUpit = new FormPorukeUpozorenjaUpitVelika();
            velikiUpit.setPoruka("Nastaviti?", true);
            Otvori(velikiUpit);
            Otvori(new FormIzborVrsteDokumenta());
            Otvori(new FormIzborVrsteRacunaEU());
            Otvori(new FormIzborIzmedjuDvijeOpcije("Prva", "Druga"));
            Otvori(new FormIzborDatumaUniverzalniOdDo());
            Otvori(new FormIzborVrstePrimke());
            Otvori(new FormUnosPodatka("Unesite broj", "", false, false));

            // the register of public buyers answers OK only with a row chosen
            using (var registar = new AlmeNix.eRacunB2G.FormPregledRegistraJavnihNarucitelja(""))
            {
                // The window is shown, but no grid row is selected before the choose button is
                // clicked.
                registar.Show();
                Klik.Gumb(registar, "buttonChoose");
                Assert.NotEqual(DialogResult.OK, registar.DialogResult);
            }
        }
    }
}
