/*
 * Holds an invoice's customer and employee names and its totals, on top of the fields inherited
 * from FiskalRacun. The material and work totals are plain doubles stored as given. Only the
 * overall Ukupno is a decimal that is rounded on assignment.
 */
using System;

namespace AlmeNix
{
  public class Racun : FiskalRacun
  {
    private String strankaNazivIliIme = String.Empty;
    private String zaposleniImePrezime = String.Empty;

    public String StrankaImeIliNaziv
    {
      get { return strankaNazivIliIme; }
      set { strankaNazivIliIme = value; }
    }

    public String ZaposleniImePrezime
    {
      get { return zaposleniImePrezime; }
      set { zaposleniImePrezime = value; }
    }

    private double ukupnoMaterijal = 0;
    public double UkupnoMaterijal
    {
      get { return ukupnoMaterijal; }
      set { ukupnoMaterijal = value; }
    }

    private double ukupnoMaterijalNabavna = 0;
    public double UkupnoMaterijalNabavna
    {
        get { return ukupnoMaterijalNabavna; }
        set { ukupnoMaterijalNabavna = value; }
    }

    /// <summary>
    /// Porezi is null until it is assigned, so readers must handle null.
    /// </summary>
    private Porez[] porezi = null;
    public Porez[] Porezi
    {
      get { return porezi; }
      set { porezi = value; }
    }

    private double ukupnoRadovi = 0;
    public double UkupnoRadovi
    {
      get { return ukupnoRadovi; }
      set { ukupnoRadovi = value; }
    }

    private decimal ukupno = 0;
    public decimal Ukupno
    {
      get { return ukupno; }
      // Rounds to Konstante.BROJ_DECIMALA places with halves away from zero. With 2 places, 10.125
      // becomes 10.13, where default to-even rounding would give 10.12.
      set { ukupno = Math.Round(value, Konstante.BROJ_DECIMALA, MidpointRounding.AwayFromZero); }
    }
  }
}
