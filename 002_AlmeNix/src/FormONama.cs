/*
 * Builds the About window from the version in Konstante, the company block and support text from
 * PodaciOTvrtci, with the OK button closing it and resizing turned off.
 */
using System;
using System.Windows.Forms;

namespace AlmeNix
{
    /// <summary>O programu: verzija programa i baze te tvrtka za koju program radi, s podacima podrške.</summary>
    public partial class FormONama : FormParent
    {
        public FormONama()
        {
            InitializeComponent();
            labelHeader.Text = Text;
            labelVerzija.Text = "Verzija " + Konstante.getVersionInfo();
            // Trim drops the trailing line break when the last part, Pogon, is empty.
            labelTvrtka.Text = (PodaciOTvrtci.Naziv + Environment.NewLine + "OIB: " + PodaciOTvrtci.OIB + Environment.NewLine
                + PodaciOTvrtci.AdresaIKucniBrojIDodatak + ", " + PodaciOTvrtci.Posta + " " + PodaciOTvrtci.Grad + Environment.NewLine + PodaciOTvrtci.Pogon).Trim();
            labelPodrska.Text = PodaciOTvrtci.servisInfo;
            userControlButtonOK1.buttonOK.Click += (s, e) => Close();
            disableResizing();
        }
    }
}
