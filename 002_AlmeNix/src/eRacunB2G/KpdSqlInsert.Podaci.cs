namespace AlmeNix.eRacunB2G
{
    public partial class KpdSqlInsert
    {
        /// <summary>
        /// The script that fills KPD_SIFRARNIK, the product classification (KPD) whose codes e-invoice lines carry.
        /// It holds the classification's sections; further levels are added to the table as they are needed.
        /// </summary>
        public static string kpdString =
            "DELETE FROM KPD_SIFRARNIK; " +
            "INSERT INTO KPD_SIFRARNIK (SIFRA, NAZIV_HR, NAZIV_EN, BROJ_RAZINE, SIFRA_POTPUNA) VALUES " +
            "('A', N'Proizvodi poljoprivrede, šumarstva i ribarstva', N'Products of agriculture, forestry and fishing', 1, 'A')," +
            "('B', N'Rudarstvo i vađenje', N'Mining and quarrying', 1, 'B')," +
            "('C', N'Proizvodi prerađivačke industrije', N'Manufactured products', 1, 'C')," +
            "('D', N'Električna energija, plin, para i klimatizacija', N'Electricity, gas, steam and air conditioning', 1, 'D')," +
            "('E', N'Opskrba vodom; uklanjanje otpadnih voda, gospodarenje otpadom te usluge sanacije okoliša', N'Water supply; sewerage, waste management and remediation services', 1, 'E')," +
            "('F', N'Zgrade i radovi građenja', N'Constructions and construction works', 1, 'F')," +
            "('G', N'Usluge trgovine na veliko i na malo', N'Wholesale and retail trade services', 1, 'G')," +
            "('H', N'Usluge prijevoza i skladištenja', N'Transportation and storage services', 1, 'H')," +
            "('I', N'Usluge smještaja te pripreme i usluživanja hrane', N'Accommodation and food services', 1, 'I')," +
            "('J', N'Usluge izdavanja, emitiranja te proizvodnje i distribucije sadržaja', N'Publishing, broadcasting, and content production and distribution services', 1, 'J')," +
            "('K', N'Telekomunikacijske, računalne i informacijske usluge', N'Telecommunication, computer programming, consulting, computing infrastructure and other information services', 1, 'K')," +
            "('L', N'Financijske usluge i usluge osiguranja', N'Financial and insurance services', 1, 'L')," +
            "('M', N'Usluge u vezi s nekretninama', N'Real estate services', 1, 'M')," +
            "('N', N'Stručne, znanstvene i tehničke usluge', N'Professional, scientific and technical services', 1, 'N')," +
            "('O', N'Administrativne i pomoćne uslužne djelatnosti', N'Administrative and support services', 1, 'O')," +
            "('P', N'Usluge javne uprave i obrane; usluge obveznoga socijalnog osiguranja', N'Public administration and defence services; compulsory social security services', 1, 'P')," +
            "('Q', N'Usluge obrazovanja', N'Education services', 1, 'Q')," +
            "('R', N'Usluge zdravstvene zaštite i socijalne skrbi', N'Human health and social work services', 1, 'R')," +
            "('S', N'Usluge u području umjetnosti, sporta i rekreacije', N'Arts, sports and recreation services', 1, 'S')," +
            "('T', N'Ostale uslužne djelatnosti', N'Other services', 1, 'T')," +
            "('U', N'Usluge kućanstava kao poslodavaca', N'Services of households as employers', 1, 'U')," +
            "('V', N'Usluge izvanteritorijalnih organizacija i tijela', N'Services provided by extraterritorial organisations and bodies', 1, 'V')";
    }
}
