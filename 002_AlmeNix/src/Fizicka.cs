/*
 * Holds one party record, either a private person or a legal entity as set by Pravna, extending
 * Osoba with company name, contact, country and customer-card fields that FizickaManager reads
 * from and writes to the FIZICKA table.
 */
using System;

namespace AlmeNix
{
	public class Fizicka : Osoba
	{
		private string imePrezimeNaziv = "";
		private string naziv = "";
        private string nazivDodatno = "";
        private string kontaktOsoba = "";
        private bool pravna = false;
        private string drzava = "";
        private string karticaKupca = "";
        private double karticaKupcaPopust = 0.0;

        public Fizicka()
		{
		}

		/// <summary>
		/// Built on each read from the inherited Ime and Prezime plus naziv, joined by single
		/// spaces and trimmed only at the ends; for example Ime "Ana", empty Prezime and naziv
		/// "Obrt" give "Ana  Obrt" with two inner spaces, while only naziv "Obrt" gives "Obrt".
		/// </summary>
		public string ImePrezimeNaziv 
		{
			get 
			{
				return (Ime + " " + Prezime + " " + naziv).Trim();
			}
		}

		public string Naziv 
		{
			get 
			{
				return naziv; 
			}
			set 
			{
				naziv = value; 
			}
		}

        public double KarticaKupcaPopust
        {
            get
            {
                return karticaKupcaPopust;
            }
            set
            {
                karticaKupcaPopust = value;
            }
        }

        public string KarticaKupca
        {
            get
            {
                return karticaKupca;
            }
            set
            {
                karticaKupca = value;
            }
        }

        public string Drzava
        {
            get
            {
                return drzava;
            }
            set
            {
                drzava = value;
            }
        }

        public string NazivDodatno 
		{
			get 
			{
				return nazivDodatno; 
			}
			set 
			{
				nazivDodatno = value; 
			}
		}

		public string KontaktOsoba 
		{
			get 
			{
				return kontaktOsoba; 
			}
			set 
			{
				kontaktOsoba = value; 
			}
		}

		public bool Pravna 
		{
			get 
			{
				return pravna; 
			}
			set 
			{
				pravna = value; 
			}
		}
        /// <summary>
        /// Reads and writes the inherited Jmbg, so both names refer to one stored value.
        /// </summary>
        public string MBG
        {
            get
            {
                return Jmbg;
            }
            set
            {
                Jmbg = value;
            }
        }
    }
}
