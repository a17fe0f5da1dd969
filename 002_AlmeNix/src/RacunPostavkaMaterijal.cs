/*
 * One material line on an invoice, holding its IDs, name, unit, quantity, unit and total prices,
 * VAT rate, discount and flags. Most values are stored exactly as set. Logic lives only in the
 * derived purchase total, the rounded discount and the return fee flag. The IDs, quantity and most
 * prices start at -1 until a caller assigns them.
 */
using System;

namespace AlmeNix
{
  public class RacunPostavkaMaterijal
  {
    private long racunID = -1;
    public long RacunID
    {
      get { return racunID; }
      set { racunID = value; }
    }

    private String materijalID = "-1";
    public String MaterijalID
    {
      get { return materijalID; }
      set { materijalID = value; }
    }

    private String naziv;
    public String Naziv
    {
      get { return naziv; }
      set { naziv = value; }
    }
    private double cijenaNabavnaTrenutna = 0;
    public double CijenaNabavnaTrenutna
    {
      get { return cijenaNabavnaTrenutna; }
      set { cijenaNabavnaTrenutna = value; }
    }

    public double CijenaNabavnaTrenutnaUkupna
    {
      // The total is computed on each read as purchase price times quantity. For example, price
      // 2.5 and quantity 4 give 10. While Kolicina is still -1, it returns the negated price.
      get { return cijenaNabavnaTrenutna * kolicina; }
    }

    private double cijenaPojedinacno = -1;
    public double CijenaPojedinacno
    {
      get { return cijenaPojedinacno; }
      set { cijenaPojedinacno = value; }
    }

    private double _iznosPovratneNaknade = 0;
    public double iznosPovratneNaknade
    {
        get { return _iznosPovratneNaknade; }
        // A nonzero fee turns PovratnaNaknada on. Setting zero leaves the flag as it was, so
        // clearing the fee does not clear the flag.
        set
        {
            _iznosPovratneNaknade = value;
            if (_iznosPovratneNaknade != 0)
                PovratnaNaknada = true;
        }
    }

    private double kolicina = -1;
    public double Kolicina
    {
      get { return kolicina; }
      set { kolicina = value; }
    }

    private double cijenaUkupno = -1;
    public double CijenaUkupno
    {
      get { return cijenaUkupno; }
      set { cijenaUkupno = value; }
    }

    private double cijenaSPDV = -1;
    public double CijenaSPDV
    {
      get { return cijenaSPDV; }
      set { cijenaSPDV = value; }
    }

    /// <summary>
    /// stopaPDV is a public field with no initializer, so it is 0 until assigned.
    /// </summary>
    public double stopaPDV; 

    private double popust = 0;
    public double Popust
    {
      get { return popust; }
      // The discount is rounded to Konstante.BROJ_DECIMALA places, halves away from zero, before
      // it is stored.
      set { popust = Math.Round(value, Konstante.BROJ_DECIMALA, MidpointRounding.AwayFromZero); }
    }

    private double cijenaUkupnoSPDVIPopustom;
    public double CijenaUkupnoSPDViPopustom
    {
      get { return cijenaUkupnoSPDVIPopustom; }
      set { cijenaUkupnoSPDVIPopustom = value; }
    }

    public int ID { get; set; }
    public DateTime datumRacuna;
    public double stopa2 = 0;

    private bool povratnaNaknada = false;
    public bool PovratnaNaknada
    {
        get { return povratnaNaknada; }
        set { povratnaNaknada = value; }
    }

    private String jedinicaMjere;
    public String JedinicaMjere
    {
      get { return jedinicaMjere; }
      set { jedinicaMjere = value; }
    }

    public bool neoporezivo = false;
    public bool oslobodjenjePDV = false;

    /// <summary>
    /// materijal stays null unless a caller attaches the full material record.
    /// </summary>
    public Materijal materijal=null;
  }
}
