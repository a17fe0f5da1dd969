/*
 * Shows a two-tab dialog for printing envelopes addressed to a customer, supplier or employee, and
 * prints them through System.Drawing.Printing. Each constructor copies the recipient's name,
 * street and post data into fields, Load fills the text boxes from those fields and the company
 * settings, and the PrintPage handlers draw whatever the text boxes hold at print time. The first
 * tab prints sender and recipient, the second only the sender block. Every drawing position is
 * shifted by xOffset and yOffset, which the radio buttons switch between a corner layout and a
 * centered layout.
 */
using System;

using System.Windows.Forms;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Printing;
using log4net;

namespace AlmeNix
{
    public partial class FormIspisKuverte : FormParent
    {
        //28.11.2022, izmjena, dodani radio gumbi - generičko podešavanje za razne printere - originalan = dolje desno, alternativa = na sredini.
        private double xOffset = 00;
        /// <summary>
        /// Active offsets added to every drawing position; they start at the corner values and are
        /// replaced by the constructor, Load or the radio buttons.
        /// </summary>
        private double yOffset = 9.7;

        //na sredini
        private double xOffsetNaSredini = 6.2;
        /// <summary>
        /// Centered-layout offsets, used when the company setting printanjeKuvertiNaSredini is true
        /// or radioButtonSredina is checked.
        /// </summary>
        private double yOffsetNaSredini = 4.45;


        //dolje desno
        private double xOffsetUgao = 00;
        /// <summary>
        /// Corner-layout offsets, equal to the starting xOffset and yOffset, restored whenever
        /// radioButtonUgao is checked.
        /// </summary>
        private double yOffsetUgao = 9.7;


        /// <summary>
        /// Recipient parts captured by the constructors and turned into the recipient text boxes in
        /// FormIspisKuverte_Load.
        /// </summary>
        string naziv, ulica, kucniBroj, postaBroj, postaGrad, postaDrzava;

        public FormIspisKuverte(Stranka f)
        {
            // Chooses the centered offsets up front; Load sets the radio buttons again and ends on
            // the same choice.
            if (PodaciOTvrtci.printanjeKuvertiNaSredini)
            {
                xOffset = xOffsetNaSredini;
                yOffset = yOffsetNaSredini;
            }
            naziv = f.ImePrezimeNaziv;
            ulica = f.Ulica;
            kucniBroj = f.KucniBroj;
            // Resolves the post office from the stored ID to get its number, town and country as
            // separate strings.
            Posta p = new PosteManager().vratiPostuPoID(f.Posta);
            postaBroj = p.Broj.ToString();
            postaGrad = p.Ime;
            postaDrzava = p.Drzava;
            InitializeComponent();

            // Must come after InitializeComponent, which creates both print documents, and sets
            // landscape for each of them.
            this.printDocument1.DefaultPageSettings.Landscape = true;    //okomita stranica
            this.printDocument2.DefaultPageSettings.Landscape = true;    //okomita stranica

            // Copies the window title, applied from resources in InitializeComponent, into the
            // header label.
            labelHeader.Text = this.Text;
            disableResizing();
        }

        /// <summary>
        /// Same steps as the Stranka constructor, with the supplier's Naziv as the recipient name.
        /// </summary>
        public FormIspisKuverte(Dobavljac d)
        {
            if (PodaciOTvrtci.printanjeKuvertiNaSredini)
            {
                xOffset = xOffsetNaSredini;
                yOffset = yOffsetNaSredini;
            }
            naziv = d.Naziv;
            ulica = d.Ulica;
            kucniBroj = d.KucniBroj;
            Posta p = new PosteManager().vratiPostuPoID(d.Posta);
            postaBroj = p.Broj.ToString();
            postaGrad = p.Ime;
            postaDrzava = p.Drzava;
            InitializeComponent();

            this.printDocument1.DefaultPageSettings.Landscape = true;    //okomita stranica
            this.printDocument2.DefaultPageSettings.Landscape = true;    //okomita stranica

            labelHeader.Text = this.Text;
            disableResizing();
        }

        public FormIspisKuverte(Zaposleni d)
        {
            if (PodaciOTvrtci.printanjeKuvertiNaSredini)
            {
                xOffset = xOffsetNaSredini;
                yOffset = yOffsetNaSredini;
            }
            // Employees have separate name parts, joined with one space into the recipient name.
            naziv = d.Ime + " " + d.Prezime;
            ulica = d.Ulica;
            kucniBroj = d.KucniBroj;
            Posta p = new PosteManager().vratiPostuPoID(d.Posta);
            postaBroj = p.Broj.ToString();
            postaGrad = p.Ime;
            postaDrzava = p.Drzava;
            InitializeComponent();

            this.printDocument1.DefaultPageSettings.Landscape = true;    //okomita stranica
            this.printDocument2.DefaultPageSettings.Landscape = true;    //okomita stranica

            labelHeader.Text = this.Text;
            disableResizing();
        }

        private void FormIspisKuverte_Load(object sender, EventArgs e)
        {
            //defaultno - allways, "ugao kuverte"
            radioButtonSredina.Checked = false;
            // Ugao starts unchecked, so this change fires radioButtonUgao_CheckedChanged and
            // resets the offsets to the corner values; the block below switches back to centered
            // when the company setting asks for it.
            radioButtonUgao.Checked = true;
            //ako je checkirano - "sredina kuverte"
            if (PodaciOTvrtci.printanjeKuvertiNaSredini)
            {
                // Both buttons sit in groupBox1, so this change unchecks Ugao; its handler then
                // sees Sredina checked and applies the centered offsets.
                radioButtonSredina.Checked = true;
                radioButtonUgao.Checked = false;
            }

            //sender podaci
            pictureBoxLogo.ImageLocation = Konstante.appFolder + "\\logo.gif";
            // Each sender line joins two trimmed settings with a space, so an empty second part
            // leaves a trailing space, e.g. Tel "A" and an empty Fax give "A ".
            textBoxNaziv.Text = PodaciOTvrtci.Naziv.Trim() + " " + PodaciOTvrtci.NazivDodatno.Trim();
            textBoxAdresaBroj.Text = PodaciOTvrtci.AdresaIKucniBrojIDodatak.Trim();
            textBoxBrojPostePosta.Text = PodaciOTvrtci.Posta.Trim() + " " + PodaciOTvrtci.Grad.Trim();
            textBoxTelefoni1.Text = PodaciOTvrtci.Tel.Trim() + " " + PodaciOTvrtci.Fax.Trim();
            textBoxTelefon2.Text = PodaciOTvrtci.Mob.Trim() + " " + PodaciOTvrtci.Mob2.Trim();


            //sender podaci
            pictureBoxLogo2.ImageLocation = Konstante.appFolder + "\\logo.gif";
            // The second tab gets the same sender text in its own boxes.
            textBoxNaziv2.Text = PodaciOTvrtci.Naziv.Trim() + " " + PodaciOTvrtci.NazivDodatno.Trim();
            textBoxAdresaBroj2.Text = PodaciOTvrtci.AdresaIKucniBrojIDodatak.Trim();
            textBoxBrojPostePosta2.Text = PodaciOTvrtci.Posta.Trim() + " " + PodaciOTvrtci.Grad.Trim();
            textBoxTelefoni12.Text = PodaciOTvrtci.Tel.Trim() + " " + PodaciOTvrtci.Fax.Trim();
            textBoxTelefon22.Text = PodaciOTvrtci.Mob.Trim() + " " + PodaciOTvrtci.Mob2.Trim();



            //receiver podaci
            textBoxStrankaNaziv.Text = naziv.Trim();
            textBoxStrankaAdresaBroj.Text = ulica.Trim() + " " + kucniBroj.Trim();
            // The country is appended without trimming, unlike the other parts.
            textBoxStrankaBrojPostePosta.Text = postaBroj.Trim() + " " + postaGrad.Trim() + " " + postaDrzava;
        }

        /// <summary>
        /// Printing runs only when the user confirms the print dialog, which is bound to
        /// printDocument1.
        /// </summary>
        private void buttonIspis_Click(object sender, EventArgs e)
        {
            if (printDialog1.ShowDialog() == DialogResult.OK)
            {
                printDocument1.Print();
            }
        }

        /// <summary>
        /// Draws one envelope page: logo, sender block top left, recipient block, and a second
        /// image at x 21. Every position is the offset plus a fixed value passed through
        /// Konstante.normiraj. Text is read from the text boxes, so edits made on the form are what
        /// gets printed.
        /// </summary>
        private void printDocument1_PrintPage(object sender, PrintPageEventArgs e)
        {
            Graphics graph = e.Graphics;
            Font fSenderNaziv = new Font("Arial", 16, FontStyle.Bold);
            Font fSenderAdresaTelefoni = new Font("Arial", 08, FontStyle.Bold);
            Font fImePrezime = new Font("Arial", 26, FontStyle.Bold);
            Font fUlicaPosta = new Font("Arial", 16, FontStyle.Bold);

            //////LOGO GORE LIJEVO//////
            graph.DrawImage(new Bitmap(Konstante.appFolder + "\\logo.gif"), Konstante.normiraj(xOffset + 00.5), Konstante.normiraj(yOffset + 00.5));
            //////LOGO GORE LIJEVO//////
            graph.DrawString(textBoxNaziv.Text, fSenderNaziv, Brushes.Black, Konstante.normiraj(xOffset + 00.5), Konstante.normiraj(yOffset + 02.5));
            // Small sender lines are stacked 0.3 apart, from 3.2 to 4.1, below the sender name at
            // 2.5.
            graph.DrawString(textBoxAdresaBroj.Text, fSenderAdresaTelefoni, Brushes.Black, Konstante.normiraj(xOffset + 00.5), Konstante.normiraj(yOffset + 03.2));
            graph.DrawString(textBoxBrojPostePosta.Text, fSenderAdresaTelefoni, Brushes.Black, Konstante.normiraj(xOffset + 00.5), Konstante.normiraj(yOffset + 03.5));
            graph.DrawString(textBoxTelefoni1.Text, fSenderAdresaTelefoni, Brushes.Black, Konstante.normiraj(xOffset + 00.5), Konstante.normiraj(yOffset + 03.8));
            graph.DrawString(textBoxTelefon2.Text, fSenderAdresaTelefoni, Brushes.Black, Konstante.normiraj(xOffset + 00.5), Konstante.normiraj(yOffset + 04.1));
            //////RECEIVER PODACI//////
            //Osoba nema duže ime
            if (!(textBoxStrankaNaziv.Text.Trim().Length > 20))
            {
                // Names of at most 20 characters after trimming print on one line at 26 points,
                // followed by the address and post lines at 7.7 and 8.6.
                graph.DrawString(textBoxStrankaNaziv.Text, fImePrezime, Brushes.Black, Konstante.normiraj(xOffset + 12), Konstante.normiraj(yOffset + 06.5));
                graph.DrawString(textBoxStrankaAdresaBroj.Text, fUlicaPosta, Brushes.Black, Konstante.normiraj(xOffset + 12), Konstante.normiraj(yOffset + 07.7));
                graph.DrawString(textBoxStrankaBrojPostePosta.Text, fUlicaPosta, Brushes.Black, Konstante.normiraj(xOffset + 12), Konstante.normiraj(yOffset + 08.6));
            }
            //Osoba ima duže ime
            else
            {
                // Long names are wrapped into 16-point lines starting at 5.1, each 0.9 below the
                // last, with the address and post lines following at the same spacing.
                double vertikalni = 05.1;
                double razmak = 00.9;

                // Words are appended, each with a leading space, until the line reaches 25
                // characters or more, and the word that crosses the limit stays on that line. For
                // example, "Obrt za proizvodnju i trgovinu ABC" gives " Obrt za proizvodnju i
                // trgovinu" (31 characters) at 5.1 and "ABC" at 6.0, then the address at 6.9 and
                // the post line at 7.8.
                string[] nizIsjeckanih = textBoxStrankaNaziv.Text.Split(' ');
                int currI = 0;
                bool petlja = true;
                while (petlja)
                {
                    string strtemp = "";
                    int i = currI;
                    for (; i < nizIsjeckanih.Length; i++)
                    {
                        strtemp = strtemp + " " + nizIsjeckanih[i];

                        if (strtemp.Length >= 25)
                        {
                            // Both indexes move past the word that closed the line, so the next
                            // pass starts on the following word and the check below can tell
                            // whether any words remain.
                            currI = i = i + 1;  //currI za 1 veći da ne završi u beskonačnoj petlji
                            break;
                        }
                    }
                    // The loop ends once every word is used; when the last word closes a line, i
                    // equals the length and no empty extra line is drawn.
                    if (!(i < nizIsjeckanih.Length))
                        petlja = false;

                    graph.DrawString(strtemp.Trim(), fUlicaPosta, Brushes.Black, Konstante.normiraj(xOffset + 12), Konstante.normiraj(yOffset + vertikalni));
                    vertikalni = vertikalni + razmak;
                }
                // The address and post lines continue from wherever the wrapped name ended.
                graph.DrawString(textBoxStrankaAdresaBroj.Text, fUlicaPosta, Brushes.Black, Konstante.normiraj(xOffset + 12), Konstante.normiraj(yOffset + vertikalni));
                vertikalni += razmak;
                graph.DrawString(textBoxStrankaBrojPostePosta.Text, fUlicaPosta, Brushes.Black, Konstante.normiraj(xOffset + 12), Konstante.normiraj(yOffset + vertikalni));
            }
            //////RECEIVER PODACI//////

            graph.DrawImage(new Bitmap(Konstante.appFolder + "\\wwwKuverta.gif"), Konstante.normiraj(xOffset + 21), Konstante.normiraj(yOffset + 00));
        }

        /// <summary>
        /// Draws only the sender block and the second image, here at x 21.5, using the same
        /// offsets. It reads the sender text from the first tab's boxes, the same ones
        /// printDocument1_PrintPage uses.
        /// </summary>
        private void printDocument2_PrintPage(object sender, PrintPageEventArgs e)
        {
            Graphics graph = e.Graphics;
            Font fSenderNaziv = new Font("Arial", 16, FontStyle.Bold);
            Font fSenderAdresaTelefoni = new Font("Arial", 08, FontStyle.Bold);
            Font fImePrezime = new Font("Arial", 26, FontStyle.Bold);
            Font fUlicaPosta = new Font("Arial", 16, FontStyle.Bold);

            //////LOGO GORE LIJEVO//////
            graph.DrawImage(new Bitmap(Konstante.appFolder + "\\logo.gif"), Konstante.normiraj(xOffset + 00.5), Konstante.normiraj(yOffset + 00.5));
            //////LOGO GORE LIJEVO//////
            graph.DrawString(textBoxNaziv.Text, fSenderNaziv, Brushes.Black, Konstante.normiraj(xOffset + 00.5), Konstante.normiraj(yOffset + 02.5));
            graph.DrawString(textBoxAdresaBroj.Text, fSenderAdresaTelefoni, Brushes.Black, Konstante.normiraj(xOffset + 00.5), Konstante.normiraj(yOffset + 03.2));
            graph.DrawString(textBoxBrojPostePosta.Text, fSenderAdresaTelefoni, Brushes.Black, Konstante.normiraj(xOffset + 00.5), Konstante.normiraj(yOffset + 03.5));
            graph.DrawString(textBoxTelefoni1.Text, fSenderAdresaTelefoni, Brushes.Black, Konstante.normiraj(xOffset + 00.5), Konstante.normiraj(yOffset + 03.8));
            graph.DrawString(textBoxTelefon2.Text, fSenderAdresaTelefoni, Brushes.Black, Konstante.normiraj(xOffset + 00.5), Konstante.normiraj(yOffset + 04.1));

            graph.DrawImage(new Bitmap(Konstante.appFolder + "\\wwwKuverta.gif"), Konstante.normiraj(xOffset + (31-9.5)), Konstante.normiraj(yOffset + 00));
        }

        /// <summary>
        /// The preview renders printDocument1 through the same PrintPage handler, so it reflects
        /// the current offsets.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            printPreviewDialog1.ShowDialog();
        }

        /// <summary>
        /// Second-tab counterpart of buttonIspis_Click, for printDocument2.
        /// </summary>
        private void buttonIspis2_Click(object sender, EventArgs e)
        {
            if (printDialog2.ShowDialog() == DialogResult.OK)
            {
                printDocument2.Print();
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            printPreviewDialog2.ShowDialog();
        }
        /// <summary>
        /// KeyPreview is set, so the form sees keys before its controls. The selected tab decides
        /// which document F8 prints or F3 previews, and Escape disposes the form on either tab.
        /// </summary>
        private void FormIspisKuverte_KeyDown(object sender, KeyEventArgs e)
        {
            if (tabControl1.SelectedIndex == 0)
            {
                if (Konstante.F8pritisnut(e)) this.buttonIspis_Click(sender, e);    //printaj odmah
                else if (Konstante.F3pritisnut(e)) this.button1_Click(sender, e);    //F3 show pregled
                else if (Konstante.ESCKeyDown(e)) this.Dispose();

            }
            else
            {
                if (Konstante.F8pritisnut(e)) this.buttonIspis2_Click(sender, e);    //printaj odmah
                else if (Konstante.F3pritisnut(e)) this.button2_Click(sender, e);    //F3 show pregled
                else if (Konstante.ESCKeyDown(e)) this.Dispose();

            }
        }

        /// <summary>
        /// Only radioButtonUgao is wired to this handler, but it fires both when Ugao becomes
        /// checked and when choosing Sredina unchecks it, so both layouts are covered. New offsets
        /// take effect on the next print or preview.
        /// </summary>
        private void radioButtonUgao_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonUgao.Checked)
            {
                xOffset = xOffsetUgao;
                yOffset = yOffsetUgao;
            }

            if (radioButtonSredina.Checked)
            {
                xOffset = xOffsetNaSredini;
                yOffset = yOffsetNaSredini;
            }
        }
    }
}
