/*
 * Describes a work item from the catalogue: IDs, category and tax group, description, unit, net
 * and gross price, and whether adding it to an invoice should always ask for a quantity. Every
 * property just stores and returns its backing field, with no validation. CijenaSPDV is not
 * derived from Cijena and StupanjPDV, so callers keep the two consistent.
 */
using System;
using System.Data.SqlClient;

namespace AlmeNix
{
  public class Rad
  {
    private long radID = -1;
    public long RadID
    {
      get { return radID; }
      set { radID = value; }
    }

    /// <summary>
    /// The backing field kpdSifra is declared at the end of the class and starts as an empty
    /// string.
    /// </summary>
    public String KpdSifra
    {
      get { return kpdSifra; }
      set { kpdSifra = value; }
    }

    private String sifraNorme = "-1";
    public String SifraNorme
    {
      get { return sifraNorme; }
      set { sifraNorme = value; }
    }

    private long kategorijaID = -1;
    public long KategorijaID
    {
      get { return kategorijaID; }
      set { kategorijaID = value; }
    }

    private long poreznaGrupaID = -1;
    public long PoreznaGrupaID
    {
      get { return poreznaGrupaID; }
      set { poreznaGrupaID = value; }
    }

    /// <summary>
    /// The tax group object sits beside PoreznaGrupaID, but nothing here links them, so setting one
    /// does not update the other.
    /// </summary>
    private PoreznaGrupa poreznaGrupaObject = null;
    public PoreznaGrupa PoreznaGrupaObject
    {
        get { return poreznaGrupaObject; }
        set { poreznaGrupaObject = value; }
    }

    private String opis = String.Empty;
    public String Opis
    {
      get { return opis; }
      set { opis = value; }
    }

    private String jedinicaMjere = String.Empty;
    public String JedinicaMjere
    {
      get { return jedinicaMjere; }
      set { jedinicaMjere = value; }
    }

    private double cijena = 0;
    public double Cijena
    {
      get { return cijena; }
      set { cijena = value; }
    }

    private String pomSifra = String.Empty;
    public String PomSifra
    {
      get { return pomSifra; }
      set { pomSifra = value; }
    }

    /// <summary>
    /// New instances take their default VAT rate from Konstante.STOPA_PDV.
    /// </summary>
    private double stupanjPDV = Konstante.STOPA_PDV;
    public double StupanjPDV
    {
      get { return stupanjPDV; }
      set { stupanjPDV = value; }
    }

    private double cijenaSPDV = 0;
    public double CijenaSPDV
    {
      get { return cijenaSPDV; }
      set { cijenaSPDV = value; }
    }

    /// <summary>
    /// This flag defaults to false, so a quantity prompt happens only when a caller enables it.
    /// </summary>
    private bool uvijekPitajZaKolicinuPriUnosuNaRacun = false;
    public bool UvijekPitajZaKolicinuPriUnosuNaRacun
    {
      get { return uvijekPitajZaKolicinuPriUnosuNaRacun; }
      set { uvijekPitajZaKolicinuPriUnosuNaRacun = value; }
    }

    private String kpdSifra = "";
  }
}
