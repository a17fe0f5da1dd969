/*
 * Dialog for choosing an EU or export invoice type. On OK it stores a numeric code in vrsta and a
 * note in vrstaNapomena, which is taken from the chosen radio button's localized text, then closes
 * with DialogResult.OK. Cancel, or OK with nothing chosen, closes with No. Callers read the two
 * public fields after the dialog returns. The enum names the codes, vratiNapomenuVrstaEuRacuna
 * rebuilds the note from a stored code, and the static EUracunBezPDVa tests whether a code falls
 * in its set.
 */
using System;
using System.Windows.Forms;

using AlmeNix;

namespace AlmeNix
{
    public partial class FormIzborVrsteRacunaEU : FormParent
    {
        /// <summary>
        /// Code set by OK: only 1, 2, 201 or 501 come from this dialog. It stays 0 if OK never
        /// succeeds.
        /// </summary>
        public int vrsta;
        /// <summary>
        /// Stays null until OK or vratiNapomenuVrstaEuRacuna assigns it.
        /// </summary>
        public string vrstaNapomena;        

        /// <summary>
        /// Note for code 101, which no radio button produces. Croatian is checked before Slovenian,
        /// and the result is empty if neither language flag is set.
        /// </summary>
        public static string napomenaGraditeljstvo()
        {
            if(PodaciOTvrtci.jezikHrvatski) return "Prijenos porezne obveze / Reverse charge sukladno Čl. 75. St. 3.a) i Čl. 79. St. 7. Zakona o PDV-u";
            else if(PodaciOTvrtci.jezikSlovenski) return "DDV NI OBRAČUNANA NA PODLAGI OBRNJENE DAVČNE OBVEZNOSTI PO 76. A ČLENU ZDDV-1";
            else return String.Empty;
        }

        public FormIzborVrsteRacunaEU()
        {
            InitializeComponent();

            // Must follow InitializeComponent, because the form title is applied from resources
            // there.
            labelHeader.Text = this.Text;

            // Handlers attach to the inner buttons of the user controls, so clicks on the wrapper
            // controls are not caught.
            this.userControlButtonOK1.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);                        
            this.userControlButtonCancel1.buttonCancel.Click += new System.EventHandler(this.buttonPrekid_Click);

                        
            disableResizing();            
        }

        private void buttonPrekid_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a modal form closes it.
            DialogResult = DialogResult.No;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Radio buttons in different group boxes do not clear each other, so more than one can
            // be checked. This order decides: the first checked one wins.
            if (radioButtonReverseChargeUsluge.Checked)
            {
                vrstaNapomena = radioButtonReverseChargeUsluge.Text;
                vrsta = 1;
                DialogResult = DialogResult.OK;
            }
            else if (radioButtonIsporukaRobeUEU.Checked)
            {
                vrstaNapomena = radioButtonIsporukaRobeUEU.Text;
                vrsta = 2;
                DialogResult = DialogResult.OK;
            }
            else if (radioButtonIzvozDobaraIzvanEUIzRH.Checked)
            {
                vrstaNapomena = radioButtonIzvozDobaraIzvanEUIzRH.Text;
                vrsta = 201;
                DialogResult = DialogResult.OK;
            }
            else if (radioButtonOstalo.Checked)
            {
                vrstaNapomena = "";
                vrsta = 501;
                DialogResult = DialogResult.OK;
            }
            else
            {
                // After the warning the dialog still closes with No, so the caller sees the same
                // result as Cancel.
                Konstante.porukaUpozorenja(Konstante.GetTranslation("YouHaveToChooseOneOfTheOptions"));
                DialogResult = DialogResult.No;
            } 
            
 
        }

        /// <summary>
        /// Overwrites the vrstaNapomena field as well as returning it. Any unlisted code, for
        /// example 3, yields an empty string.
        /// </summary>
        public string vratiNapomenuVrstaEuRacuna(int vrstaEUracun)
        {
            if (vrstaEUracun == (int)FormIzborVrsteRacunaEU.EUvrsteRacuna.PrijenosPorezneObvezeUslugeZaEUPartnere)
            {
                vrstaNapomena = radioButtonReverseChargeUsluge.Text;
            }
            else if (vrstaEUracun == (int)FormIzborVrsteRacunaEU.EUvrsteRacuna.PrijenosPorezneObvezeIsprukaDobraZaEUPartnereUDruguDC)
            {
                vrstaNapomena = radioButtonIsporukaRobeUEU.Text;
            }
            else if (vrstaEUracun == (int)FormIzborVrsteRacunaEU.EUvrsteRacuna.IzvozDobaraIzRHizvanEU)
            {
                vrstaNapomena = radioButtonIzvozDobaraIzvanEUIzRH.Text;
            }
            else if (vrstaEUracun == (int)FormIzborVrsteRacunaEU.EUvrsteRacuna.GraditeljstvoHR)
            {
                vrstaNapomena = napomenaGraditeljstvo();
            }
            else if (vrstaEUracun == (int)FormIzborVrsteRacunaEU.EUvrsteRacuna.Ostalo)
            {
                vrstaNapomena = "";
            }
            else
            {
                vrstaNapomena = "";
            }

            return vrstaNapomena;
        }

        public enum EUvrsteRacuna : int
        {
            PrijenosPorezneObvezeUslugeZaEUPartnere = 1,
            PrijenosPorezneObvezeIsprukaDobraZaEUPartnereUDruguDC = 2,
            TrostraniPosao = 3,
            GraditeljstvoHR = 101,
            IzvozDobaraIzRHizvanEU = 201,
            Ostalo = 501
        }

        /// <summary>
        /// Returns true only for 1, 2, 101, 201 and 501; 3 or 0 give false.
        /// </summary>
        public static bool EUracunBezPDVa(int euVrstaRacuna)
        {
            if(euVrstaRacuna == (int)FormIzborVrsteRacunaEU.EUvrsteRacuna.PrijenosPorezneObvezeUslugeZaEUPartnere
                || euVrstaRacuna == (int)FormIzborVrsteRacunaEU.EUvrsteRacuna.PrijenosPorezneObvezeIsprukaDobraZaEUPartnereUDruguDC
                || euVrstaRacuna == (int)FormIzborVrsteRacunaEU.EUvrsteRacuna.GraditeljstvoHR
                || euVrstaRacuna == (int)FormIzborVrsteRacunaEU.EUvrsteRacuna.IzvozDobaraIzRHizvanEU
                || euVrstaRacuna == (int)FormIzborVrsteRacunaEU.EUvrsteRacuna.Ostalo)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Casts the enum and delegates to the int overload.
        /// </summary>
        public static bool EUracunBezPDVa(FormIzborVrsteRacunaEU.EUvrsteRacuna euVrstaRacuna)
        {
            return FormIzborVrsteRacunaEU.EUracunBezPDVa((int)euVrstaRacuna);
        }

    }
}
