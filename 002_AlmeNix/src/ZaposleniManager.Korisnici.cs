/*
 * Records sign-in and sign-out events and manages login rows in KORISNICI. It checks whether a
 * username or password is already taken, checks whether an employee has issued invoices, and
 * inserts or deletes login rows. Every statement is built as SQL text, with string values passed
 * through zaSql so that single quotes are doubled, and is run against Konstante.connString through
 * DataManager.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;

namespace AlmeNix
{
    public partial class ZaposleniManager
    {
        

        
        #region "Query za ODJAVA PRIJAVA korisnik u aplikaciju"
        /// <summary>
        /// Each call inserts one PRIJAVA_U_PROGRAM row for Posrednik.defaultZaposleni, stamped with
        /// a new GUID and the current time, so that employee must already be set. PRIJAVA and
        /// ODJAVA always get opposite values: true logs a sign-in and false a sign-out. The
        /// work-time report groups these rows per day to find the first and last times.
        /// </summary>
        public void prijavaUProgram(bool prijava = true)
        {
            string izraz = "INSERT INTO   PRIJAVA_U_PROGRAM(ID  , DATUM , ZAPOSLENI_ID  , PRIJAVA  , ODJAVA  ) VALUES ('" + System.Guid.NewGuid().ToString() +
                 "', " + Konstante.vratiDatumZaBazuSaSatom(DateTime.Now) + "," + Posrednik.defaultZaposleni.Id + ", " + Konstante.vratiBoolNoZaBazu(prijava) +
                 ", " + Konstante.vratiBoolNoZaBazu(!prijava) + "  )";

            DataManager.ExecuteNonQuery(Konstante.connString, izraz, true);
        }

        #endregion
        /// <summary>
        /// Metoda koja vraca da li u bazi vec postoji korisnicko ime ili lozinka
        /// </summary>
        public bool korisnickoImeIliPasswordSeVecKoristi(string korisnickoIme, string passsword)
        {
            // Because of the OR, a row that matches on either column makes the method return true,
            // even if the name and password belong to different users. A null result counts as not
            // used.
            string izraz = "select * from KORISNICI where KORISNIK = '" + zaSql(korisnickoIme) + "' OR LOZINKA = '" + zaSql(passsword) + "'";
            DataTable dt = DataManager.ExecuteQuery(Konstante.connString, izraz, "KORISNICI");
            if (dt == null || dt.Rows.Count == 0)
                return false;
            else return true;

        }

        public bool korisnickoImeSeVecKoristi(string korisnickoIme)
        {
            string izraz = "select * from KORISNICI where KORISNIK = '" + zaSql(korisnickoIme) + "'";
            DataTable dt = DataManager.ExecuteQuery(Konstante.connString, izraz, "KORISNICI");
            if (dt == null || dt.Rows.Count == 0)
                return false;
            else return true;

        }

        public bool passwordSeVecKoristi(string password)
        {
            string izraz = "select * from KORISNICI where LOZINKA = '" + zaSql(password) + "'";
            DataTable dt = DataManager.ExecuteQuery(Konstante.connString, izraz, "LOZINKA");
            if (dt == null || dt.Rows.Count == 0)
                return false;
            else return true;
        }

        //Query koja provjerava da li je zaposlenik izdo neki račun
        public bool zaposleniJeIzdaoRacun(long zaposleniId)
        {
            // The company setting decides which invoice table is searched. Any single row with
            // this ZAPOSLENI value is enough to return true.
            if (PodaciOTvrtci.ugostiteljstvo)
            {
                string izraz1 = "select REDNI_BROJ FROM RACUN_UGOSTITELJSTVO WHERE ZAPOSLENI = " + zaposleniId;

                DataTable dt1 = DataManager.ExecuteQuery(Konstante.connString, izraz1, "RACUN");
                if (dt1.Rows.Count > 0) return true;
            }
            else
            {
                string izraz = "select REDNI_BROJ FROM RACUN WHERE ZAPOSLENI = " + zaposleniId;

                DataTable dt = DataManager.ExecuteQuery(Konstante.connString, izraz, "RACUN");
                if (dt.Rows.Count > 0) return true;
            }

            
            return false;
        }

        public void brisanjeKorisnickihPodataka(string korisnickoIme, string password)
        {
            // Both the name and the password must match for a row to be deleted; if nothing
            // matches, nothing is removed.
            string izraz = "delete from KORISNICI WHERE KORISNIK = '" + zaSql(korisnickoIme) + "' AND LOZINKA = '" + zaSql(password) + "'";
            DataManager.ExecuteNonQuery(Konstante.connString, izraz, true);
        }

        public void unosKorisnickihPodataka(string korisnickoIme, string password, long zaposleniId, bool gazda, bool voditelj, bool voditelj7)
        {
            // The checks run in order and each one overwrites the last, so voditelj7 beats gazda
            // and gazda beats voditelj. For example, gazda=true with voditelj7=true stores level
            // 7, and no flags stores 0. GAZDA itself is also stored separately.
            int add = 0;
            if (voditelj) add = 5;
            if (gazda) add = 10;
            if (voditelj7) add = 7;

            string izraz = "insert into KORISNICI  (KORISNIK, LOZINKA, ZAPOSLENI_ID, GAZDA, RAZINA_PRISTUPA) values ('" + zaSql(korisnickoIme) +
                "', '" + zaSql(password) + "', " + zaposleniId + ", " + Konstante.vratiBoolNoZaBazu(gazda) + "," + add + ")";

            DataManager.ExecuteNonQuery(Konstante.connString, izraz, true);

        }
    }
}
