namespace AlmeNix
{
    partial class FormSkladista
    {
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // labelHeader
            // 
            this.labelHeader.Text = "Skladišta";
            // 
            // FormSkladista
            // 
            this.ClientSize = new System.Drawing.Size(720, 480);
            this.Name = "FormSkladista";
            this.Text = "Skladišta";
            this.ResumeLayout(false);
        }
    }
}
