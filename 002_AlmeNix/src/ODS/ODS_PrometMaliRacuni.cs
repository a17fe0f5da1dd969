namespace AlmeNix.ODS
{
    /// <summary>
    /// Turnover of small invoices per payment method, as sent in the turnover XML. As in the other
    /// ODS classes, the filler writes the fields and the properties only read them.
    /// </summary>
    public class ODS_PrometPoNacinuPlacanjaMaliRacuni
    {
        public string _NACIN_PLACANJA;
        public double _IZNOS;

        public string NACIN_PLACANJA { get { return _NACIN_PLACANJA; } }
        public double IZNOS { get { return _IZNOS; } }
    }

    /// <summary>
    /// Turnover of small invoices per employee, split into goods and services.
    /// </summary>
    public class ODS_PrometPoOsobljuMaliRacuni
    {
        public int _ID;
        public string _IME;
        public string _PREZIME;
        public double _IZNOS_ROBE;
        public double _IZNOS_USLUGA;
        public double _IZNOS;

        public int ID { get { return _ID; } }
        public string IME { get { return _IME; } }
        public string PREZIME { get { return _PREZIME; } }
        public double IZNOS_ROBE { get { return _IZNOS_ROBE; } }
        public double IZNOS_USLUGA { get { return _IZNOS_USLUGA; } }
        public double IZNOS { get { return _IZNOS; } }
    }

    /// <summary>
    /// Turnover of small invoices per tax group: base, VAT and the gross total.
    /// </summary>
    public class ODS_PrometPoPoreznimGrupamaMaliRacuni
    {
        public string _NAZIV;
        public decimal _STOPA_PDV;
        public decimal _OSNOVICA;
        public decimal _IZNOS_PDV;
        public decimal _CIJENA_PRODAJNA_SVEUKUPNO;

        public string NAZIV { get { return _NAZIV; } }
        public decimal STOPA_PDV { get { return _STOPA_PDV; } }
        public decimal OSNOVICA { get { return _OSNOVICA; } }
        public decimal IZNOS_PDV { get { return _IZNOS_PDV; } }
        public decimal CIJENA_PRODAJNA_SVEUKUPNO { get { return _CIJENA_PRODAJNA_SVEUKUPNO; } }
    }
}
