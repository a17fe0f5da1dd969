/*
 * Extends Racun, adding one public string field, vrstaDokumenta.
 */
namespace AlmeNix
{
    public class Ponuda : Racun
    {
        public string vrstaDokumenta;

        /// <summary>
        /// Sets nothing, so vrstaDokumenta stays null until a caller assigns it.
        /// </summary>
        public Ponuda()
        {
        }
    }
}
