/*
 * Defines an event-argument type that carries a single object value, and a class that stores a
 * long identifier, an int Posta code, a Posta object reference and a set of string fields. Most
 * properties simply read and write their backing fields. The setters of Ime, Prezime, Ulica,
 * KucniBroj and Www store the empty string as a single space.
 */
using System;

namespace AlmeNix
{
    /// <summary>
    /// Carries one value typed as object, so a handler must cast NewValue back to the expected
    /// type; the value cannot change after construction because only a getter is exposed.
    /// </summary>
    public class ValueUpdatedEventArgs : EventArgs
    {
        private object newValue;

        public ValueUpdatedEventArgs(object newValue)
        {
            this.newValue = newValue;
        }

        public object NewValue
        {
            get { return newValue; }
        }
    }

    public class Osoba
    {
        /// <summary>
        /// id and posta start at 0, and jmbg and the five phone-style strings start empty; ime,
        /// prezime, ulica, kucniBroj, both emails, www, oIB and vAT_ID start null until set.
        /// </summary>
        private long id = 0;
        private string jmbg = string.Empty;
        private string ime;
        private string prezime;
        private string ulica;
        private string kucniBroj;
        private int posta = 0;

        private string tel1 = string.Empty;
        private string tel2 = string.Empty;
        private string fax = string.Empty;
        private string mob1 = string.Empty;
        private string mob2 = string.Empty;
        private string email1;
        private string email2;
        private string www;
        private string oIB;
        private string vAT_ID;
        /// <summary>
        /// This public field sits apart from the int Posta property, and nothing here keeps them in
        /// step, so setting Posta leaves postaObjekt unchanged.
        /// </summary>
        public Posta postaObjekt;

        
        public string OIB
        {
            get { return oIB; }
            set { oIB = value; }
        }

        public string VAT_ID
        {
            get { return vAT_ID; }
            set { vAT_ID = value; }
        }
        public long Id
        {
            get { return id; }
            set { id = value; }
        }

        public string Jmbg
        {
            get { return jmbg; }
            set { jmbg = value; }
        }

        public string Ime
        {
            get { return ime; }
            set 
            {
                // Only the exact empty string becomes " ", and null is stored as given; for
                // example, after Ime = "" the getter returns " ", for which string.IsNullOrEmpty
                // is false.
                if (value == string.Empty)
                    value = " ";

                ime = value; 
            }
        }

        public string Prezime
        {
            get { return prezime; }
            set 
            {
                if (value == string.Empty)
                    value = " ";

                prezime = value; 
            }
        }

        public string Ulica
        {
            get { return ulica; }
            set
            {
                if (value == string.Empty)
                    value = " ";

                ulica = value; 
            }
        }

        public string KucniBroj
        {
            get { return kucniBroj; }
            set 
            {
                if (value == string.Empty)
                    value = " ";
                
                kucniBroj = value; 
            }
        }

        public int Posta
        {
            get { return posta; }
            set { posta = value; }
        }

        public string Tel1
        {
            get { return tel1; }
            set { tel1 = value; }
        }

        public string Tel2
        {
            get { return tel2; }
            set { tel2 = value; }
        }

        public string Fax
        {
            get { return fax; }
            set { fax = value; }
        }

        // _Mob_ je skraćenica za mobitel.

        public string Mob1
        {
            get { return mob1; }
            set { mob1 = value; }
        }

        public string Mob2
        {
            get { return mob2; }
            set { mob2 = value; }
        }

        public string Email1
        {
            get { return email1; }
            set { email1 = value; }
        }

        public string Email2
        {
            get { return email2; }
            set { email2 = value; }
        }

        public string Www
        {
            get { return www; }
            set
            {
                // The same empty-to-space rule as the name and address setters applies here,
                // whereas Email1 and Email2 store "" unchanged.
                if (value == string.Empty)
                    value = " ";

                www = value;
            }
        }
    }
}
