namespace AlmeNix
{
    partial class FormKategorijaMaterijala
    {
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // labelHeader
            // 
            this.labelHeader.Text = "Kategorije artikala";
            // 
            // FormKategorijaMaterijala
            // 
            this.ClientSize = new System.Drawing.Size(720, 520);
            this.Name = "FormKategorijaMaterijala";
            this.Text = "Kategorije artikala";
            this.ResumeLayout(false);
        }
    }
}
