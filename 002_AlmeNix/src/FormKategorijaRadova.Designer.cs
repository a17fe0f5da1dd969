namespace AlmeNix
{
    partial class FormKategorijaRadova
    {
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // labelHeader
            // 
            this.labelHeader.Text = "Kategorije usluga";
            // 
            // FormKategorijaRadova
            // 
            this.ClientSize = new System.Drawing.Size(720, 520);
            this.Name = "FormKategorijaRadova";
            this.Text = "Kategorije usluga";
            this.ResumeLayout(false);
        }
    }
}
