namespace AlmeNix
{
    partial class FormPorezneGrupe
    {
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // labelHeader
            // 
            this.labelHeader.Text = "Porezne grupe";
            // 
            // FormPorezneGrupe
            // 
            this.ClientSize = new System.Drawing.Size(860, 480);
            this.Name = "FormPorezneGrupe";
            this.Text = "Porezne grupe";
            this.ResumeLayout(false);
        }
    }
}
