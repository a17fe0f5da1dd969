/*
 * One work line on an invoice. It has the same price, quantity, VAT and discount fields as the
 * material line, but a numeric RadID and no purchase price or return fee. Values are stored as
 * given, except the discount, which is rounded.
 */
using System;

namespace AlmeNix
{
  public class RacunPostavkaRad
  {
    /// <summary>
    /// Here ID is a public field starting at -1, while the material line's ID is an auto-property
    /// starting at 0.
    /// </summary>
    public int ID = -1;
    private long racunID = -1;
    public long RacunID
    {
      get { return racunID; }
      set { racunID = value; }
    }

    private long radID = -1;
    public long RadID
    {
      get { return radID; }
      set { radID = value; }
    }

    private String naziv;
    public String Naziv
    {
      get { return naziv; }
      set { naziv = value; }
    }

    private double cijenaPojedinacno = -1;
    public double CijenaPojedinacno
    {
      get { return cijenaPojedinacno; }
      set { cijenaPojedinacno = value; }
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

    public double stopaPDV;
    public double stopa2 = 0;

    private double popust = 0;
    public double Popust
    {
      get { return popust; }
      // This uses Math.Round's default to-even midpoint rule, unlike the material line. With 2
      // places, 0.125 becomes 0.12 here and 0.13 there.
      set { popust = Math.Round(value, Konstante.BROJ_DECIMALA); }
    }

    private double cijenaUkupnoSPDVIPopustom;
    public double CijenaUkupnoSPDViPopustom
    {
      get { return cijenaUkupnoSPDVIPopustom; }
      set { cijenaUkupnoSPDVIPopustom = value; }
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
    /// rad stays null unless a caller attaches the full work record.
    /// </summary>
    public Rad rad = null;
  }
}
