namespace AlmeNix
{
    /// <summary>
    /// Porezna grupa iz tablice POREZNE_GRUPE: stope PDV-a i PNP-a u postocima i oznake za račun.
    /// </summary>
    public class PoreznaGrupa
    {
        public long Id { get; set; }
        public string Naziv { get; set; }
        public double Pdv { get; set; }
        public double Pnp { get; set; }
        public bool TrgovackaRoba { get; set; }
        public bool Neoporezivo { get; set; }
        public string NapomenaNaRacunu { get; set; }

        /// <summary>
        /// Grupa sa stopom PDV-a 0 koja nije neoporeziva: isporuka je oslobođena PDV-a.
        /// </summary>
        public bool OslobodjenoPDV
        {
            get { return !Neoporezivo && Pdv == 0; }
        }
    }
}
