/*
 * Drives a topmost wait window with no control box: the caller sets the maximum and the step size,
 * replaces the header text with poruka, and advances the bar with napraviKorak.
 */
using System.Windows.Forms;

namespace AlmeNix
{
    public partial class FormPorukaCekanja : FormParent
    {
        public FormPorukaCekanja()
        {
            InitializeComponent();
            labelHeader.Text = this.Text;
            this.disableResizing();
            this.hideAllButtons(true);
        }
        public void maksimalniPeriod(int max)
        {
            progressBar1.Maximum = max;
        }

        /// <summary>
        /// With the designer's maximum of 200 and the default step of 10, twenty calls fill the
        /// bar.
        /// </summary>
        public void napraviKorak()
        {
            this.progressBar1.PerformStep();
        }

        public void velicinaKoraka(int korak)
        {
            this.progressBar1.Step = korak;
        }

        public void poruka(string poruka)
        {
            labelHeader.Text = poruka;
        }
    }
}
