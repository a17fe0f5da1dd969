namespace AlmeNix
{
    partial class FormVozila
    {
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // labelHeader
            // 
            this.labelHeader.Text = "Vozila";
            // 
            // FormVozila
            // 
            this.ClientSize = new System.Drawing.Size(980, 560);
            this.Name = "FormVozila";
            this.Text = "Vozila";
            this.ResumeLayout(false);
        }
    }
}
