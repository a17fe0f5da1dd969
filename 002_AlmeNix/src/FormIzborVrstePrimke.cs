/*
 * Modal picker for a receipt type: Load writes eight type labels from Konstante onto buttons, and
 * a click copies that button's text into vrstaPrimke and sets DialogResult to OK, which closes the
 * dialog. The caller reads vrstaPrimke afterwards; Esc closes with No and Enter behaves like the
 * first button.
 */
using System;
using System.Windows.Forms;

namespace AlmeNix {
    public partial class FormIzborVrstePrimke : FormParent {
        /// <summary>
        /// Holds the chosen button's display text, so callers compare it with the Konstante values;
        /// it stays null if the dialog closes with Esc before any choice.
        /// </summary>
        public string vrstaPrimke;
        public FormIzborVrstePrimke() {
            InitializeComponent();
            this.labelHeader.Text = this.Text;
        }

        /// <summary>
        /// Receives keys before the focused button because the designer sets KeyPreview.
        /// </summary>
        private void FormIzborNacinaPlacanja_KeyDown ( object sender, KeyEventArgs e ) {
            if ( Konstante.ESCKeyDown ( e ) ) {
                this.DialogResult = DialogResult.No;
            } else if ( Konstante.enterKeyDown ( e ) ) {
                this.skinButtonVrsta1_Click ( sender,e );
            }
        }

        /// <summary>
        /// These texts override any resource text, so each click handler below returns exactly the
        /// Konstante string shown on its button.
        /// </summary>
        private void FormIzborViseKonobaraUSmjeni_Load ( object sender,EventArgs e ) {
            this.skinButtonVrsta1.Text = Konstante.primkaVrstaPrimka;
            this.skinButtonVrsta2.Text = Konstante.primkaVrstaOtpis;
            this.skinButtonVrsta3.Text = Konstante.primkaVrstaPovrat;
            this.skinButtonVrsta4.Text = Konstante.primkaVrstaVlastitaPotrosnja;
            this.skinButtonVrsta5.Text = Konstante.primkaVrstaPrimkaPocetnoStanje;
            this.skinButtonVrsta6.Text = Konstante.primkaVrstaMedjuskladisnica;
            this.skinButtonVrsta7.Text = Konstante.primkaVrstaPotrosnja;
            this.skinButtonVrsta8.Text = Konstante.primkaVrstaPrimkaKomisija;
        }

        /// <summary>
        /// Enter on the form also lands here, so the first type is the default choice.
        /// </summary>
        private void skinButtonVrsta1_Click ( object sender,EventArgs e ) {
            this.vrstaPrimke = skinButtonVrsta1.Text;
            this.DialogResult = DialogResult.OK;
        }

        private void skinButtonVrsta2_Click ( object sender,EventArgs e ) {
            this.vrstaPrimke = skinButtonVrsta2.Text;
            this.DialogResult = DialogResult.OK;
        }

        private void skinButtonVrsta3_Click ( object sender,EventArgs e ) {
            this.vrstaPrimke = skinButtonVrsta3.Text;
            this.DialogResult = DialogResult.OK;
        }

        private void skinButtonVrsta4_Click ( object sender,EventArgs e ) {
            this.vrstaPrimke = skinButtonVrsta4.Text;
            this.DialogResult = DialogResult.OK;
        }
        private void skinButtonVrsta5_Click ( object sender,EventArgs e ) {
            this.vrstaPrimke = skinButtonVrsta5.Text;
            this.DialogResult = DialogResult.OK;
        }

        private void skinButtonVrsta6_Click ( object sender,EventArgs e ) {
            this.vrstaPrimke = skinButtonVrsta6.Text;
            this.DialogResult = DialogResult.OK;
        }

        private void skinButtonVrsta7_Click ( object sender,EventArgs e ) {
            this.vrstaPrimke = skinButtonVrsta7.Text;
            this.DialogResult = DialogResult.OK;
        }

        private void skinButtonVrsta8_Click ( object sender,EventArgs e ) {
            this.vrstaPrimke = skinButtonVrsta8.Text;
            this.DialogResult = DialogResult.OK;
        }
    }
}
