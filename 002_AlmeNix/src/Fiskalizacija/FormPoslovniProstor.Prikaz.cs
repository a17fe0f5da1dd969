using System;

namespace AlmeNix.Fiskalizacija
{
    public partial class FormPoslovniProstor
    {
        /// <summary>The rows are made tall enough for the large font of the premises mark (OPP), which would be cut off otherwise.</summary>
        protected override void OnLoad(EventArgs e)
        {
            dataGridView1.RowTemplate.Height = OPP.DefaultCellStyle.Font.Height + 10;
            base.OnLoad(e);
        }
    }
}
