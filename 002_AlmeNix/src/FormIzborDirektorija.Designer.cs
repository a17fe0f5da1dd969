namespace AlmeNix
{
    partial class FormIzborDirektorija
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.TextBox textBoxPutanja;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private UserControlButtonCancel userControlButtonCancel1;
        private UserControlButtonOK userControlButtonOK1;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormIzborDirektorija));
            this.button1 = new System.Windows.Forms.Button();
            this.textBoxPutanja = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.userControlButtonCancel1 = new UserControlButtonCancel();
            this.userControlButtonOK1 = new UserControlButtonOK();
            this.SuspendLayout();
            // 
            // labelHeader
            // 
            resources.ApplyResources(this.labelHeader, "labelHeader");
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // textBoxPutanja
            // 
            resources.ApplyResources(this.textBoxPutanja, "textBoxPutanja");
            this.textBoxPutanja.Name = "textBoxPutanja";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // folderBrowserDialog1
            // 
            resources.ApplyResources(this.folderBrowserDialog1, "folderBrowserDialog1");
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
            // FormIzborDirektorija
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.userControlButtonCancel1);
            this.Controls.Add(this.userControlButtonOK1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.textBoxPutanja);
            this.Controls.Add(this.label1);
            this.KeyPreview = true;
            this.Name = "FormIzborDirektorija";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormArhivaPodataka_KeyDown);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.textBoxPutanja, 0);
            this.Controls.SetChildIndex(this.button1, 0);
            this.Controls.SetChildIndex(this.userControlButtonOK1, 0);
            this.Controls.SetChildIndex(this.userControlButtonCancel1, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
