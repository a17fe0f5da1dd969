using System.Drawing;
using System.Windows.Forms;

namespace AlmeNix.Adminstracija
{
    /// <summary>Choosing a colour for a setting (BOJA_GLAVNOG_PROZORA), kept as HTML text "#RRGGBB".</summary>
    public static class ColorHelper
    {
        /// <summary>"#RRGGBB" of the colour, which ColorTranslator.FromHtml reads back.</summary>
        public static string ToHexValue(Color boja)
        {
            return "#" + boja.R.ToString("X2") + boja.G.ToString("X2") + boja.B.ToString("X2");
        }

        /// <summary>
        /// Opens the colour dialog on the current colour (HTML text; anything unreadable starts on white). False when the
        /// user cancels; then strBoja is the current text unchanged.
        /// </summary>
        public static bool izborBoje(string trenutnaBoja, out string strBoja, out Color boja)
        {
            strBoja = trenutnaBoja;
            boja = Color.White;
            try
            {
                if (!string.IsNullOrEmpty(trenutnaBoja))
                    boja = ColorTranslator.FromHtml(trenutnaBoja);
            }
            catch
            {
                boja = Color.White;
            }
            using (ColorDialog dialog = new ColorDialog())
            {
                dialog.Color = boja;
                dialog.FullOpen = true;
                if (dialog.ShowDialog() != DialogResult.OK)
                    return false;
                boja = dialog.Color;
            }
            strBoja = ToHexValue(boja);
            return true;
        }
    }
}
