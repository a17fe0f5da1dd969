/*
 * Shows a borderless, topmost wait window with a marquee progress bar, and paints a translated
 * processing message on the form surface on every repaint.
 */
using System.Drawing;
using System.Windows.Forms;

namespace AlmeNix
{
    public partial class FormPorukaCekanjaNedeterminirana : Form
    {
        public FormPorukaCekanjaNedeterminirana()
        {
            InitializeComponent();
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            string s = Konstante.GetTranslation("ProcessingData");
            Font fnt = new Font("Verdana", 16);
            // Centres the text on the bar's size, not the form's: a bar 300 wide and text 200 wide
            // give x = 150 - 100 = 50.
            float fnt_y = ((progressBar1.Height / 2) - (g.MeasureString(s, fnt).Height / 2));
            float fnt_x = ((progressBar1.Width / 2) - (g.MeasureString(s, fnt).Width / 2));
            g.DrawString(s, fnt, new SolidBrush(Color.Black), fnt_x, fnt_y);
        }
    }
}
