/*
 * Shows a checked list of vehicles and returns the ones left checked. The constructor stores the
 * given list, Load fills the box with every entry checked, and the Add button can append vehicles
 * entered in another dialog. OK rebuilds the list from the checked ids and closes with
 * DialogResult.OK. Cancel or Esc disposes the form without touching the list.
 */
using Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace AlmeNix
{
    public class FormIzboVozilaCheckbox : FormParent
    {
        private System.Windows.Forms.CheckedListBox checkedListBox1;
        private UserControlButtonCancel userControlButtonCancel1;
        private UserControlButtonOK userControlButtonOK1;
        private UserControlButtonAdd userControlButtonAdd1;

        /// <summary>
        /// Holds the caller's list by reference, so the rebuild on OK is visible to the caller
        /// afterwards; if null was passed, OK creates a new list here.
        /// </summary>
        public List<Vozilo> vozila = null;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public FormIzboVozilaCheckbox(System.Collections.Generic.List<Vozilo> vozila)
        {
            InitializeComponent();

            // Copies the caption, which InitializeComponent sets from resources, into the
            // inherited header label.
            labelHeader.Text = Text;

            this.vozila = vozila;

            userControlButtonOK1.buttonOK.Click += new EventHandler(buttonOK_Click);
            userControlButtonCancel1.buttonCancel.Click += new EventHandler(buttonPrekid_Click);
            userControlButtonAdd1.buttonAdd.Click += new EventHandler(buttonUnos_Click);

            disableResizing();
        }

        private void buttonUnos_Click(object sender, EventArgs e)
        {
            FormVozila frmVozila = new FormVozila();
            if (frmVozila.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // The new vehicle is read from Posrednik.vozilo once the edit dialog returns OK
                // and is added already checked; vozila gains it only when OK rebuilds the list.
                checkedListBox1.Items.Add(new Utils.CheckedObject { Name = Posrednik.vozilo.marka + " " + Posrednik.vozilo.model + ": " + Posrednik.vozilo.registracija, Value = Posrednik.vozilo.id }, true);
            }
        }

        private void FormIzborNacinaPlacanja_KeyDown(object sender, KeyEventArgs e)
        {
            // These keys reach the form because KeyPreview is set; Esc disposes it like Cancel,
            // and Enter runs OK.
            if (Konstante.ESCKeyDown(e))
            {
                Dispose();
            }
            else if (Konstante.enterKeyDown(e))
            {
                buttonOK_Click(sender, e);
            }
        }

        private void FormIzborNacinaPlacanjaCheckbox_Load(object sender, EventArgs e)
        {
            checkedListBox1.Items.Clear();
            setCheckedListBox(checkedListBox1);
        }

        private void setCheckedListBox(CheckedListBox cb, bool defaultCheckd = true)
        {
            if (vozila != null && vozila.Count > 0)
                foreach (Vozilo nc in vozila)
                {
                    cb.Items.Add(new Utils.CheckedObject { Name = nc.marka + " " + nc.model + ": " + nc.registracija, Value = nc.id }, defaultCheckd);
                }
        }

        private void buttonPrekid_Click(object sender, EventArgs e)
        {
            Dispose();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            CheckedListBox.CheckedItemCollection cl = checkedListBox1.CheckedItems;
            if (vozila == null)
                vozila = new List<Vozilo>(cl.Count);

            // Three vehicles passed in with one unchecked leaves the list holding the other two,
            // each fetched again by id through vratiVozilo.
            vozila.Clear();
            VozilaManager nm = new VozilaManager();
            foreach (object o in cl)
            {
                vozila.Add(nm.vratiVozilo((o as Utils.CheckedObject).Value));
            }
            DialogResult = DialogResult.OK;
        }

        #region Component Designer generated code
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormIzboVozilaCheckbox));
            this.checkedListBox1 = new System.Windows.Forms.CheckedListBox();
            this.userControlButtonCancel1 = new UserControlButtonCancel();
            this.userControlButtonOK1 = new UserControlButtonOK();
            this.userControlButtonAdd1 = new UserControlButtonAdd();
            this.SuspendLayout();
            // 
            // labelHeader
            // 
            resources.ApplyResources(this.labelHeader, "labelHeader");
            // 
            // checkedListBox1
            // 
            resources.ApplyResources(this.checkedListBox1, "checkedListBox1");
            this.checkedListBox1.CheckOnClick = true;
            this.checkedListBox1.FormattingEnabled = true;
            this.checkedListBox1.Name = "checkedListBox1";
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
            // userControlButtonAdd1
            // 
            resources.ApplyResources(this.userControlButtonAdd1, "userControlButtonAdd1");
            this.userControlButtonAdd1.Name = "userControlButtonAdd1";
            // 
            // FormIzboVozilaCheckbox
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.userControlButtonAdd1);
            this.Controls.Add(this.userControlButtonCancel1);
            this.Controls.Add(this.userControlButtonOK1);
            this.Controls.Add(this.checkedListBox1);
            this.KeyPreview = true;
            this.Name = "FormIzboVozilaCheckbox";
            this.Load += new System.EventHandler(this.FormIzborNacinaPlacanjaCheckbox_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormIzborNacinaPlacanja_KeyDown);
            this.Controls.SetChildIndex(this.checkedListBox1, 0);
            this.Controls.SetChildIndex(this.userControlButtonOK1, 0);
            this.Controls.SetChildIndex(this.userControlButtonCancel1, 0);
            this.Controls.SetChildIndex(this.userControlButtonAdd1, 0);
            this.ResumeLayout(false);

        }
    }
}
