using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AlmeNix
{
    public class FormIzborDatumaUniverzalni : FormParent
    {
        public DateTime datum;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.DateTimePicker dateTimePickerDatum;
        private System.Windows.Forms.Label label1;
        private UserControlButtonCancel userControlButtonCancel1;
        private UserControlButtonOK userControlButtonOK1;



        public FormIzborDatumaUniverzalni()
        {
            InitializeComponent();
            this.labelHeader.Text = this.Text;

            //event handleri
            this.userControlButtonOK1.buttonOK.Click += new System.EventHandler(buttonOK_Click);
            this.userControlButtonCancel1.buttonCancel.Click += new System.EventHandler(buttonPrekid_Click);
            disableResizing();
            hideAllButtons(false); // ne prikazuj niti jedan gornji button
        }

        public FormIzborDatumaUniverzalni(string oznakaDatumaOpis)
        {
            InitializeComponent();
            this.labelHeader.Text = this.Text;
            //event handleri
            this.userControlButtonOK1.buttonOK.Click += new System.EventHandler(buttonOK_Click);
            this.userControlButtonCancel1.buttonCancel.Click += new System.EventHandler(buttonPrekid_Click);
            disableResizing();
            hideAllButtons(false); // ne prikazuj niti jedan gornji button
            label1.Text = oznakaDatumaOpis;
        }

        #region button event handleri
        private void buttonOK_Click(object sender, EventArgs e)
        {
            this.datum = dateTimePickerDatum.Value;
            this.DialogResult = DialogResult.OK;
        }

        private void buttonPrekid_Click(object sender, EventArgs e)
        {
            this.Dispose();
        }
        #endregion


        #region keyDown
        private void FormIzborDatumaUniverzalni_KeyDown(object sender, KeyEventArgs e)
        {
            if (Konstante.ESCKeyDown(e))// ESC tipka
            {
                buttonPrekid_Click(sender, e);
            }
            else if (Konstante.enterKeyDown(e))
            {
                this.ActiveControl = userControlButtonOK1.buttonOK;
                buttonOK_Click(sender, e);
            }
        }
        #endregion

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormIzborDatumaUniverzalni));
            this.label1 = new System.Windows.Forms.Label();
            this.dateTimePickerDatum = new System.Windows.Forms.DateTimePicker();
            this.userControlButtonCancel1 = new AlmeNix.UserControlButtonCancel();
            this.userControlButtonOK1 = new AlmeNix.UserControlButtonOK();
            this.SuspendLayout();
            // 
            // labelHeader
            // 
            resources.ApplyResources(this.labelHeader, "labelHeader");
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // dateTimePickerDatum
            // 
            resources.ApplyResources(this.dateTimePickerDatum, "dateTimePickerDatum");
            this.dateTimePickerDatum.Name = "dateTimePickerDatum";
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
            // FormIzborDatumaUniverzalni
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.userControlButtonCancel1);
            this.Controls.Add(this.userControlButtonOK1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dateTimePickerDatum);
            this.KeyPreview = true;
            this.Name = "FormIzborDatumaUniverzalni";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormIzborDatumaUniverzalni_KeyDown);
            this.Controls.SetChildIndex(this.dateTimePickerDatum, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.userControlButtonOK1, 0);
            this.Controls.SetChildIndex(this.userControlButtonCancel1, 0);
            this.ResumeLayout(false);

        }

        #endregion
    }


}
