namespace AlmeNix
{
    partial class FormIzborNacinaPlacanjaCheckbox
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormIzborNacinaPlacanjaCheckbox));
            this.checkedListBox1 = new System.Windows.Forms.CheckedListBox();
            this.userControlButtonCancel1 = new UserControlButtonCancel();
            this.userControlButtonOK1 = new UserControlButtonOK();
            this.checkBoxIzaberiPonisti = new System.Windows.Forms.CheckBox();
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
            // checkBoxIzaberiPonisti
            // 
            resources.ApplyResources(this.checkBoxIzaberiPonisti, "checkBoxIzaberiPonisti");
            this.checkBoxIzaberiPonisti.Checked = true;
            this.checkBoxIzaberiPonisti.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxIzaberiPonisti.Name = "checkBoxIzaberiPonisti";
            this.checkBoxIzaberiPonisti.UseVisualStyleBackColor = true;
            this.checkBoxIzaberiPonisti.CheckedChanged += new System.EventHandler(this.checkBoxIzaberiPonisti_CheckedChanged);
            // 
            // FormIzborNacinaPlacanjaCheckbox
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.checkBoxIzaberiPonisti);
            this.Controls.Add(this.userControlButtonCancel1);
            this.Controls.Add(this.userControlButtonOK1);
            this.Controls.Add(this.checkedListBox1);
            this.KeyPreview = true;
            this.Name = "FormIzborNacinaPlacanjaCheckbox";
            this.Load += new System.EventHandler(this.FormIzborNacinaPlacanjaCheckbox_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormIzborNacinaPlacanja_KeyDown);
            this.Controls.SetChildIndex(this.checkedListBox1, 0);
            this.Controls.SetChildIndex(this.userControlButtonOK1, 0);
            this.Controls.SetChildIndex(this.userControlButtonCancel1, 0);
            this.Controls.SetChildIndex(this.checkBoxIzaberiPonisti, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.CheckedListBox checkedListBox1;
        private UserControlButtonCancel userControlButtonCancel1;
        private UserControlButtonOK userControlButtonOK1;
        private System.Windows.Forms.CheckBox checkBoxIzaberiPonisti;
    }
}
