using System.Windows.Forms;

namespace AlmeNix
{
    public partial class GlavniForm
    {
        /// <summary>
        /// The main window's keys that lead to the licence: Ctrl+Alt+L opens the licence window, as its menu item does.
        /// Other keys are handled by GlavniForm_KeyDown.
        /// </summary>
        private void checkActivationKeys(object sender, KeyEventArgs e)
        {
            if (e.Control && e.Alt && e.KeyCode == Keys.L)
                licencaToolStripMenuItem_Click(sender, e);
        }
    }
}
