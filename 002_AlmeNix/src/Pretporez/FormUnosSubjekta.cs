/*
 * Collects, in a modal dialog built on FormParent, the name of the person who prepared a
 * calculation. It can also take an OIB and either a firm name or an owner name for outside
 * bookkeeping. The constructor hooks the OK and cancel user controls to handlers. OK copies the
 * six text boxes into public fields, validates them and sets DialogResult to OK only when every
 * rule passes; cancel sets No. Callers read the public fields after the dialog closes, and
 * text-change handlers keep the firm-name and owner-name boxes from both holding text.
 */
using System;
using System.Windows.Forms;

namespace AlmeNix.Pretporez
{
    public class FormUnosSubjekta : FormParent
    {
        /// <summary>
        /// These are filled from the text boxes on every OK press, before validation, so after a
        /// rejected attempt they still hold that attempt's values; only a DialogResult of OK means
        /// they passed the checks.
        /// </summary>
        public string ime;
        public string prezime;
        public string naziv;
        public string oib;
        public string imeVlasnikaKnjigovodstva;
        public string prezimeVlasnikaKnjigovodstva;

        private Label label1;
        private TextBox textBoxIme;
        private TextBox textBoxPrezime;
        private Label label2;
        private TextBox textBoxOIB;
        private Label label3;
        private TextBox textBoxNaziv;
        private Label label4;
        private Label label5;
        private UserControlButtonCancel userControlButtonCancel1;
        private UserControlButtonOK userControlButtonOK1;
        private GroupBox groupBox1;
        private Label label6;
        private TextBox textBoxPrezimeVanjskogObrta;
        private TextBox textBoxImeVanjskogObrta;
        private Label label7;
        private System.ComponentModel.IContainer components = null;

        public FormUnosSubjekta()
        {
            InitializeComponent();

            // The OK and cancel buttons live inside user controls, so their Click events are
            // hooked here and not in InitializeComponent.
            userControlButtonOK1.buttonOK.Click += new System.EventHandler(buttonOK_Click);
            userControlButtonCancel1.buttonCancel.Click += new System.EventHandler(buttonPrekid_Click);

            hideAllButtons(false);
        }

        /// <summary>
        /// Checks run in order, and the first failure shows a warning and leaves the dialog open:
        /// name and surname are required; any outside-bookkeeping field without an OIB is rejected;
        /// an OIB needs a firm name or both owner names; a given OIB must be 11 characters and pass
        /// Utils.isNumeric. Example: with an OIB filled, the firm name empty and only the owner
        /// first name filled, the check at the owner names fails.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            ime = textBoxIme.Text;
            prezime = textBoxPrezime.Text;
            oib = textBoxOIB.Text;
            naziv = textBoxNaziv.Text;
            imeVlasnikaKnjigovodstva = textBoxImeVanjskogObrta.Text;
            prezimeVlasnikaKnjigovodstva = textBoxPrezimeVanjskogObrta.Text;

            if (String.IsNullOrEmpty(ime) || String.IsNullOrEmpty(prezime))
                Konstante.porukaUpozorenja("Ime i prezime moraju biti popunjeni!");
            else
            {
                // True when the OIB is empty but at least one of firm name, owner first name or
                // owner surname has text.
                if (String.IsNullOrEmpty(oib) && (!(String.IsNullOrEmpty(naziv) && String.IsNullOrEmpty(imeVlasnikaKnjigovodstva)) || !String.IsNullOrEmpty(prezimeVlasnikaKnjigovodstva)))
                    Konstante.porukaUpozorenja("Ukoliko se radi o vanjskom knjigovodstvu OIB i naziv ili ime i prezime su obavezni!");
                else
                {
                    if (!String.IsNullOrEmpty(oib))
                    {
                        if (String.IsNullOrEmpty(naziv) && String.IsNullOrEmpty(imeVlasnikaKnjigovodstva) && String.IsNullOrEmpty(prezimeVlasnikaKnjigovodstva))
                        {
                            Konstante.porukaUpozorenja("Ukoliko se radi o vanjskom knjigovodstvu OIB i naziv ili ime i prezime su obavezni!");
                            return;
                        }
                        else
                        {
                            // Without a firm name, both owner name parts are needed; a firm name
                            // alone is enough.
                            if (String.IsNullOrEmpty(naziv))
                            {
                                if (String.IsNullOrEmpty(imeVlasnikaKnjigovodstva) || String.IsNullOrEmpty(prezimeVlasnikaKnjigovodstva))
                                {
                                    Konstante.porukaUpozorenja("Ukoliko se radi o vanjskom knjigovodstvu OIB i naziv ili ime i prezime su obavezni!");
                                    return;
                                }
                            }
                        }
                    }


                    double d;
                    // An empty OIB skips this check, so a subject given only by a person's name
                    // and surname is accepted.
                    if (!String.IsNullOrEmpty(oib) && (oib.Length != 11 || !Utils.isNumeric(oib, out d)))
                        Konstante.porukaUpozorenja("OIB mora biti sastavljen od 11 brojeva!");
                    else
                        DialogResult = System.Windows.Forms.DialogResult.OK;
                }
            }
        }

        private void buttonPrekid_Click(object sender, EventArgs e)
        {
            // Closes the modal dialog with No rather than Cancel.
            DialogResult = System.Windows.Forms.DialogResult.No;
        }

        private void textBoxNaziv_TextChanged(object sender, EventArgs e)
        {
            // Typing a firm name clears both owner-name boxes, so the outside bookkeeper is given
            // by firm name or by owner name.
            textBoxImeVanjskogObrta.Text = "";
            textBoxPrezimeVanjskogObrta.Text = "";
        }

        private void textBoxImeVanjskogObrta_TextChanged(object sender, EventArgs e)
        {
            // Any change here clears the firm name; if that box had text, its own TextChanged
            // handler then runs and clears both owner-name boxes as well.
            textBoxNaziv.Text = "";
        }

        private void textBoxPrezimeVanjskogObrta_TextChanged(object sender, EventArgs e)
        {
            textBoxNaziv.Text = "";
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxIme = new System.Windows.Forms.TextBox();
            this.textBoxPrezime = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxOIB = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxNaziv = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.userControlButtonCancel1 = new AlmeNix.UserControlButtonCancel();
            this.userControlButtonOK1 = new AlmeNix.UserControlButtonOK();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.textBoxPrezimeVanjskogObrta = new System.Windows.Forms.TextBox();
            this.textBoxImeVanjskogObrta = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelHeader
            // 
            this.labelHeader.Size = new System.Drawing.Size(468, 24);
            this.labelHeader.Text = "Podaci o osobi/tvrci koja je sastavila obračun";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.label1.Location = new System.Drawing.Point(41, 136);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(36, 20);
            this.label1.TabIndex = 64;
            this.label1.Text = "Ime";
            // 
            // textBoxIme
            // 
            this.textBoxIme.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.textBoxIme.Location = new System.Drawing.Point(91, 133);
            this.textBoxIme.Name = "textBoxIme";
            this.textBoxIme.Size = new System.Drawing.Size(195, 26);
            this.textBoxIme.TabIndex = 65;
            // 
            // textBoxPrezime
            // 
            this.textBoxPrezime.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.textBoxPrezime.Location = new System.Drawing.Point(91, 174);
            this.textBoxPrezime.Name = "textBoxPrezime";
            this.textBoxPrezime.Size = new System.Drawing.Size(195, 26);
            this.textBoxPrezime.TabIndex = 67;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.label2.Location = new System.Drawing.Point(11, 177);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(66, 20);
            this.label2.TabIndex = 66;
            this.label2.Text = "Prezime";
            // 
            // textBoxOIB
            // 
            this.textBoxOIB.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.textBoxOIB.Location = new System.Drawing.Point(160, 22);
            this.textBoxOIB.Name = "textBoxOIB";
            this.textBoxOIB.Size = new System.Drawing.Size(195, 26);
            this.textBoxOIB.TabIndex = 71;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.label3.Location = new System.Drawing.Point(32, 25);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(121, 20);
            this.label3.TabIndex = 70;
            this.label3.Text = "OIB tvrtke/obrta";
            // 
            // textBoxNaziv
            // 
            this.textBoxNaziv.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.textBoxNaziv.Location = new System.Drawing.Point(160, 57);
            this.textBoxNaziv.Name = "textBoxNaziv";
            this.textBoxNaziv.Size = new System.Drawing.Size(195, 26);
            this.textBoxNaziv.TabIndex = 69;
            this.textBoxNaziv.TextChanged += new System.EventHandler(this.textBoxNaziv_TextChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.label4.Location = new System.Drawing.Point(22, 60);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(131, 20);
            this.label4.TabIndex = 68;
            this.label4.Text = "Naziv tvrtke/obrta";
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.label5.Location = new System.Drawing.Point(43, 53);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(629, 58);
            this.label5.TabIndex = 72;
            this.label5.Text = "Upišite ime i prezime osobe koja je sastavila obračun,  a ukoliko se radi o vanjs" +
    "kom knjigovodstvu upišite i naziv i OIB knjigovodstva";
            // 
            // userControlButtonCancel1
            // 
            this.userControlButtonCancel1.Location = new System.Drawing.Point(247, 309);
            this.userControlButtonCancel1.Name = "userControlButtonCancel1";
            this.userControlButtonCancel1.Size = new System.Drawing.Size(90, 45);
            this.userControlButtonCancel1.TabIndex = 74;
            // 
            // userControlButtonOK1
            // 
            this.userControlButtonOK1.Location = new System.Drawing.Point(343, 309);
            this.userControlButtonOK1.Name = "userControlButtonOK1";
            this.userControlButtonOK1.Size = new System.Drawing.Size(90, 45);
            this.userControlButtonOK1.TabIndex = 73;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.textBoxPrezimeVanjskogObrta);
            this.groupBox1.Controls.Add(this.textBoxNaziv);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.textBoxImeVanjskogObrta);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.textBoxOIB);
            this.groupBox1.Location = new System.Drawing.Point(308, 114);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(399, 169);
            this.groupBox1.TabIndex = 75;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Vanjsko knjigovodstvo";
            // 
            // textBoxPrezimeVanjskogObrta
            // 
            this.textBoxPrezimeVanjskogObrta.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.textBoxPrezimeVanjskogObrta.Location = new System.Drawing.Point(159, 128);
            this.textBoxPrezimeVanjskogObrta.Name = "textBoxPrezimeVanjskogObrta";
            this.textBoxPrezimeVanjskogObrta.Size = new System.Drawing.Size(195, 26);
            this.textBoxPrezimeVanjskogObrta.TabIndex = 79;
            this.textBoxPrezimeVanjskogObrta.TextChanged += new System.EventHandler(this.textBoxPrezimeVanjskogObrta_TextChanged);
            // 
            // textBoxImeVanjskogObrta
            // 
            this.textBoxImeVanjskogObrta.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.textBoxImeVanjskogObrta.Location = new System.Drawing.Point(160, 92);
            this.textBoxImeVanjskogObrta.Name = "textBoxImeVanjskogObrta";
            this.textBoxImeVanjskogObrta.Size = new System.Drawing.Size(195, 26);
            this.textBoxImeVanjskogObrta.TabIndex = 77;
            this.textBoxImeVanjskogObrta.TextChanged += new System.EventHandler(this.textBoxImeVanjskogObrta_TextChanged);
            // 
            // label7
            // 
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.label7.Location = new System.Drawing.Point(29, 84);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(124, 41);
            this.label7.TabIndex = 76;
            this.label7.Text = "Ime vlasnika knjigovodstva";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.label6.Location = new System.Drawing.Point(6, 123);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(147, 41);
            this.label6.TabIndex = 80;
            this.label6.Text = "Prezime vlasnika knjigovodstva";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // FormUnosSubjekta
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(744, 400);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.userControlButtonCancel1);
            this.Controls.Add(this.userControlButtonOK1);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.textBoxPrezime);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBoxIme);
            this.Controls.Add(this.label1);
            this.Name = "FormUnosSubjekta";
            this.Text = "Podaci o osobi/tvrci koja je sastavila obračun";
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.textBoxIme, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.textBoxPrezime, 0);
            this.Controls.SetChildIndex(this.label5, 0);
            this.Controls.SetChildIndex(this.userControlButtonOK1, 0);
            this.Controls.SetChildIndex(this.userControlButtonCancel1, 0);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
