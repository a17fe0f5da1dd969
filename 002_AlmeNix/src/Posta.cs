/*
 * Plain data holder for one post-office row: id, postal number, name, settlement and country. Each
 * value is exposed through a get/set property with no validation or defaults, so any string that
 * is never set stays null.
 */
namespace AlmeNix
{
    public class Posta
    {
        string broj;
        long id;
        string ime;
        string naselje;
        string drzava;

        public long Id
        {
            get { return id;}
            set { id = value;}
        }
        public string Broj
        {
            get{return broj;}
            set{broj = value;}
        }
        public string Ime
        {
            get{return ime;}
            set{ime = value;}
        }
        public string Drzava
        {
            get{return drzava;}
            set{drzava = value;}
        }
        public string Naselje
        {
            get{return naselje;}
            set{naselje = value;}
        }
    }
}
