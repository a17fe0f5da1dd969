namespace AlmeNix
{
    partial class FormPoste
    {
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // labelHeader
            // 
            this.labelHeader.Text = "Pošte";
            // 
            // FormPoste
            // 
            this.ClientSize = new System.Drawing.Size(760, 560);
            this.Name = "FormPoste";
            this.Text = "Pošte";
            this.ResumeLayout(false);
        }
    }
}
