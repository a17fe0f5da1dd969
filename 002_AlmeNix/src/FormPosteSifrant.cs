/*
 * A dialog for adding a postal record or editing an existing one through a PosteManager. Load
 * picks the mode by whether a record was passed in and fixes the id, either from that record or
 * from the manager's next id. OK checks the required fields, then updates the record or, for a new
 * one, refuses a number and country pair already stored before inserting it. With KeyPreview set,
 * Enter and Escape reach KeyDown from any text box.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AlmeNix
{
    public class FormPosteSifrant : FormParent
    {
        Posta posta = null;
        PosteManager pm;
        /// <summary>
        /// True only when Load received a record, which selects update instead of insert on OK.
        /// </summary>
        bool izmjena;
        /// <summary>
        /// Stays -1 until Load runs, and then holds the id that OK writes into the record.
        /// </summary>
        public long id = -1;
        private System.ComponentModel.IContainer components = null;

        public FormPosteSifrant(string naziv, Posta p, PosteManager pm)
        {
            InitializeComponent();
            posta = p;
            this.pm = pm;
            // The handlers go on the buttons inside the OK and Cancel user controls.
            userControlButtonOK1.buttonOK.Click += new System.EventHandler(buttonOK_Click);
            userControlButtonCancel1.buttonCancel.Click += new System.EventHandler(buttonPrekid_Click);
            disableResizing();
        }

        private void FormPosteSifrant_Load(object sender, EventArgs e)
        {
            textBoxBroj.Focus();
            if (posta != null)
            {
                izmjena = true;
                textBoxBroj.Text = posta.Broj.ToString();
                textBoxMjestoGrad.Text = posta.Ime;
                textBoxNaselje.Text = posta.Naselje;
                textBoxDrzava.Text = posta.Drzava;
                id =  posta.Id;
            }
            else
            {
                izmjena = false;
                // A new record's id is taken when the form loads, before anything is typed.
                id = pm.vratiSljedeciId();
            }
        }
   
        private void buttonPrekid_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // A new object is built even when editing, so the record passed to the constructor is
            // never changed here.
            posta = new Posta();
            posta.Ime = textBoxMjestoGrad.Text;
            posta.Naselje = textBoxNaselje.Text;
            posta.Drzava = textBoxDrzava.Text;
            posta.Broj = textBoxBroj.Text;
            posta.Id = id;
            // Only the first empty field among number, city and country is reported, and
            // DialogResult is left unchanged. The settlement field may stay empty.
            if (string.IsNullOrEmpty(textBoxBroj.Text))
            {
                Konstante.porukaPoljeNeSmijeBitiPrazno(labelBroj.Text);
            }
            else if (string.IsNullOrEmpty(textBoxMjestoGrad.Text))
            {
                Konstante.porukaPoljeNeSmijeBitiPrazno(labelMjestoGrad.Text);
            }
            else if (string.IsNullOrEmpty(textBoxDrzava.Text))
            {
                Konstante.porukaPoljeNeSmijeBitiPrazno(labelDrzava.Text);
            }
            else
            {
                if (izmjena)
                {
                    pm.izmjenaPoste(posta, this.id);
                    Konstante.porukaIzmjenaUspjesna();
                }
                else
                {
                    long vrati;    
                    // The duplicate check runs only for new records. A match returns without
                    // setting DialogResult.
                    if (pm.postaJeVecUBazi(posta.Broj, posta.Drzava, out vrati))
                    {
                        string msg = string.Format(Konstante.GetTranslation("PostWithNumberInStateIsAlreadyEnteredInBase"), posta.Broj, posta.Drzava);
                        Konstante.porukaUpozorenja(msg);
                        return;
                    }
                    pm.unosPoste(posta);
                    Konstante.porukaUnosUspjesan();
                }
                this.DialogResult = DialogResult.OK;
            }
        }

        private void FormPosteSifrant_KeyDown(object sender, KeyEventArgs e)
        {
            if (Konstante.enterKeyDown(e))
            {
                // Enter runs the same validation and save path as the OK button.
                buttonOK_Click(sender, e);
            }
            else if (Konstante.ESCKeyDown(e))
            {
                // Escape disposes the form instead of setting DialogResult to Cancel.
                this.Dispose();
            }
        }

        private void textBoxBroj_Click(object sender, EventArgs e)
        {
            // All four text boxes are wired to this handler in InitializeComponent.
            base.textBox_Click(sender, e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPosteSifrant));
            this.textBoxBroj = new System.Windows.Forms.TextBox();
            this.textBoxMjestoGrad = new System.Windows.Forms.TextBox();
            this.labelBroj = new System.Windows.Forms.Label();
            this.labelMjestoGrad = new System.Windows.Forms.Label();
            this.textBoxDrzava = new System.Windows.Forms.TextBox();
            this.labelDrzava = new System.Windows.Forms.Label();
            this.textBoxNaselje = new System.Windows.Forms.TextBox();
            this.labelNaselje = new System.Windows.Forms.Label();
            this.userControlButtonCancel1 = new AlmeNix.UserControlButtonCancel();
            this.userControlButtonOK1 = new AlmeNix.UserControlButtonOK();
            this.SuspendLayout();
            // 
            // labelHeader
            // 
            resources.ApplyResources(this.labelHeader, "labelHeader");
            // 
            // textBoxBroj
            // 
            resources.ApplyResources(this.textBoxBroj, "textBoxBroj");
            this.textBoxBroj.Name = "textBoxBroj";
            this.textBoxBroj.Click += new System.EventHandler(this.textBoxBroj_Click);
            // 
            // textBoxMjestoGrad
            // 
            resources.ApplyResources(this.textBoxMjestoGrad, "textBoxMjestoGrad");
            this.textBoxMjestoGrad.Name = "textBoxMjestoGrad";
            this.textBoxMjestoGrad.Click += new System.EventHandler(this.textBoxBroj_Click);
            // 
            // labelBroj
            // 
            resources.ApplyResources(this.labelBroj, "labelBroj");
            this.labelBroj.Name = "labelBroj";
            // 
            // labelMjestoGrad
            // 
            resources.ApplyResources(this.labelMjestoGrad, "labelMjestoGrad");
            this.labelMjestoGrad.Name = "labelMjestoGrad";
            // 
            // textBoxDrzava
            // 
            resources.ApplyResources(this.textBoxDrzava, "textBoxDrzava");
            this.textBoxDrzava.Name = "textBoxDrzava";
            this.textBoxDrzava.Click += new System.EventHandler(this.textBoxBroj_Click);
            // 
            // labelDrzava
            // 
            resources.ApplyResources(this.labelDrzava, "labelDrzava");
            this.labelDrzava.Name = "labelDrzava";
            // 
            // textBoxNaselje
            // 
            resources.ApplyResources(this.textBoxNaselje, "textBoxNaselje");
            this.textBoxNaselje.Name = "textBoxNaselje";
            this.textBoxNaselje.Click += new System.EventHandler(this.textBoxBroj_Click);
            // 
            // labelNaselje
            // 
            resources.ApplyResources(this.labelNaselje, "labelNaselje");
            this.labelNaselje.Name = "labelNaselje";
            // 
            // userControlButtonCancel1
            // 
            resources.ApplyResources(this.userControlButtonCancel1, "userControlButtonCancel1");
            this.userControlButtonCancel1.Name = "userControlButtonCancel1";
            // 
            // userControlButtonOK1
            // 
            resources.ApplyResources(this.userControlButtonOK1, "userControlButtonOK1");
            this.userControlButtonOK1.Name = "userControlButtonOK1";
            // 
            // FormPosteSifrant
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.userControlButtonCancel1);
            this.Controls.Add(this.userControlButtonOK1);
            this.Controls.Add(this.textBoxDrzava);
            this.Controls.Add(this.labelDrzava);
            this.Controls.Add(this.textBoxNaselje);
            this.Controls.Add(this.labelNaselje);
            this.Controls.Add(this.labelBroj);
            this.Controls.Add(this.textBoxBroj);
            this.Controls.Add(this.textBoxMjestoGrad);
            this.Controls.Add(this.labelMjestoGrad);
            this.KeyPreview = true;
            this.Name = "FormPosteSifrant";
            this.Load += new System.EventHandler(this.FormPosteSifrant_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormPosteSifrant_KeyDown);
            this.Controls.SetChildIndex(this.labelMjestoGrad, 0);
            this.Controls.SetChildIndex(this.textBoxMjestoGrad, 0);
            this.Controls.SetChildIndex(this.textBoxBroj, 0);
            this.Controls.SetChildIndex(this.labelBroj, 0);
            this.Controls.SetChildIndex(this.labelNaselje, 0);
            this.Controls.SetChildIndex(this.textBoxNaselje, 0);
            this.Controls.SetChildIndex(this.labelDrzava, 0);
            this.Controls.SetChildIndex(this.textBoxDrzava, 0);
            this.Controls.SetChildIndex(this.userControlButtonOK1, 0);
            this.Controls.SetChildIndex(this.userControlButtonCancel1, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private TextBox textBoxBroj;
        private TextBox textBoxMjestoGrad;
        private Label labelBroj;
        private Label labelMjestoGrad;
        private TextBox textBoxNaselje;
        private Label labelNaselje;
        private TextBox textBoxDrzava;
        private Label labelDrzava;
        private UserControlButtonCancel userControlButtonCancel1;
        private UserControlButtonOK userControlButtonOK1;
    }
}
