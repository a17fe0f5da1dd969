using System;
using System.Reflection;
using System.Windows.Forms;
using AlmeNix;
using Xunit;

namespace AlmeNix.Tests
{
    /// <summary>The exchange-rate window takes the euro rate from the HNB rate file (stand-in /hnb/ on 127.0.0.1).</summary>
    public class TecajTests
    {
        [Fact]
        public void TecajHnbUpisujeTecajEura()
        {
            using (var forma = new FormUnosTecaja("", ""))
            {
                // The private click handler is invoked by reflection with a null sender. Renaming
                // it or the text box fields breaks this test.
                typeof(FormUnosTecaja).GetMethod("buttonTecajHNB_Click", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(forma, new object[] { null, EventArgs.Empty });
                Func<string, string> tekst = ime => ((TextBox)typeof(FormUnosTecaja).GetField(ime, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(forma)).Text;
                Assert.Equal("EUR", tekst("textBoxValuta"));
                // The comma is replaced so parsing does not depend on the current culture. The
                // rate is compared to 6 decimal places.
                Assert.Equal(7.5345, double.Parse(tekst("textBoxTecaj").Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture), 6);
            }
        }
    }
}
