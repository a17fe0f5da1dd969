/*
 * Two plain data classes with public fields and no behaviour. Primka holds one record's header
 * values and three lists, one of them of PrimkaStavka rows. Both classes carry a long
 * idKalkulacije field. Neither computes anything, so every total and unit value here holds only
 * what the code that builds the objects writes into it.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace AlmeNix
{
    public class Primka
    {
        public long idKalkulacije;
        public int broj;
        public int godina;
        public string naziv;
        public DateTime datumPrijema;
        public DateTime datumDostavnice;
        public string oznakaDostavnice;
        public int izSkladista;
        public int uSkladiste;
        public int dobavljac;
        public double transport;
        public double spedicija;
        public double carina;
        public double zavisniOstalo;
        public double ostaloPovNak;
        public string tecajValuta;
        public double tecaj;
        public double nabavnaUkupno;
        public double nabavnaPDV;
        public double prodajnaukupno;
        public double prodajnaPDV;
        public double zarada;
        public double sveukupno;
        public int primioId;
        public int kalkuliraoId;
        public int odobrioId;
        public bool nabavniPDV_0;
        /// <summary>
        /// The lists are never created here, so they stay null until a caller assigns them, and
        /// looping over them on a freshly built Primka throws.
        /// </summary>
        public List<PrimkaStavka> stavke;
        public List<Materijal> materijali;
        public List<KategorijaMaterijala> kategorijaMaterijala;
        /// <summary>
        /// The empty constructor leaves every field at its default: zero numbers, null strings and
        /// lists, false for nabavniPDV_0, and DateTime.MinValue for both dates.
        /// </summary>
        public Primka() { }
    }

    public class PrimkaStavka
    {
        public long idKalkulacije;
        public string materijalId;
        public string materijalNaziv;
        public double kolicina;
        public double nabavnaJedinicnoBezRabata;
        public double nabavnaUkupnoBezRabata;
        public double rabat;
        public double nabavnaJedinicnoPorabat;
        public double nabavnaUkupnoPorabat;
        public double porabat;
        public double nabavnaJedinicnoBezZavisnih;
        public double nabavnaUkupnoBezZavisnih;
        public double zavisniTroskovi;
        public double nabavnaJedinicno;
        public double nabavnaUkupno;
        public double marza;
        public double stopaPDV;
        public double brutoProdajnaJedinicno;
        public double brutoProdajnaUkupno;
        public double PDV;
        public double maloProdajnajedinicno;
        public double maloProdajnaukupno;
        public string id;
        public string jedMjere;
        public int redniBroj;
        /// <summary>
        /// As with Primka, nothing is set here, so redniBroj starts at 0 and materijalId, id and
        /// jedMjere start null.
        /// </summary>
        public PrimkaStavka() { }
    }

}
