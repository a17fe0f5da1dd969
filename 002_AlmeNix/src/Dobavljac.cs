/*
 * Defines a supplier (Dobavljac) as a kind of Osoba. It adds name, extra name, contact and country
 * fields, and builds one display name out of the person and company name parts.
 */
using System;

namespace AlmeNix
{
    public class Dobavljac : Osoba
    {
        private string imePrezimeNaziv = "";
        public string ImePrezimeNaziv
        {
            get
            {
                // Joins the parts with single spaces and trims only the ends. With Ime "", Prezime
                // "" and naziv "ABC", "  ABC" becomes "ABC". Inner gaps stay, so Ime "Ana",
                // Prezime "" and naziv "X" give "Ana  X" with two spaces.
                return (Ime + " " + Prezime + " " + naziv).Trim();
            }
        }

        private string naziv = "";
        private string nazivDodatno = "";
        private string kontaktOsoba = "";
        private string drzava = "";

        public string NazivDodatno
        {
            get { return nazivDodatno; }
            set { nazivDodatno = value; }
        }

        public string Naziv
        {
            get { return naziv; }
            set { naziv = value; }
        }

        public string Drzava
        {
            get { return drzava; }
            set { drzava = value; }
        }

        public string KontaktOsoba
        {
            get { return kontaktOsoba; }
            set { kontaktOsoba = value; }
        }

        /// <summary>
        /// Reads and writes the inherited Jmbg, so both names share one value.
        /// </summary>
        public string MBG
        {
            get { return Jmbg; }
            set { Jmbg = value; }
        }
    }
}
