
/*
 * Holds one warehouse record's ID, name and active flag as a plain data object that
 * SkladisteManager reads from and writes to the database.
 */
namespace AlmeNix
{
    public class Skladiste
    {
        private int id;
        private string ime;

        public int Id
        {
            get
            {
                return id;
            }

            set
            {
                id = value;
            }
        }

        public bool Aktivni { get; set; }
        public string Ime
        {
            get
            {
                return ime;
            }

            set
            {
                ime = value;
            }
        }
    }
}
