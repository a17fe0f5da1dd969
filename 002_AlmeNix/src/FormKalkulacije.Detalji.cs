namespace AlmeNix
{
    public partial class FormKalkulacije
    {
        /// <summary>
        /// Set while the details grid's CellValueChanged handler writes cells itself, so the events those writes raise
        /// return at once instead of recalculating again.
        /// </summary>
        private bool izmjenaPodatakaDetalji = false;
    }
}
