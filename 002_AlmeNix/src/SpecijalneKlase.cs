/*
 * Declares two plain data holders with public fields and no behaviour: one carries a single
 * ordered hospitality item line with its price, quantity, discount, tax rates, flags and order
 * identifiers, and the other links an item card entry to a chosen material, its quantity and an
 * application date.
 */
using System;
using AlmeNix.Ugostiteljstvo.Stolice;

namespace AlmeNix {
    /// <summary>
    /// Klasa u koju se spremaju postavke narudžbi u ugostiteljstvu.
    /// </summary>
    public class RacunUgostPostavkaNormativ {
        public long id;
        public long sifraNormativa;
        public string naziv;
        public string jedicaMjere;
        public double cijena;
        public double kolicina;
        public double popust;
        public double svota;
        public double povratnaNaknadaIznos;
        public double stopaPDV;
        public double stopaPNP;
        public Boolean oslobodjenoPoreza;
        public Boolean neoporezivo;
        public Boolean placeno;
        public long redniBrojNarudzbe;
        public string idPostavkeNarudzbe;
        public DateTime datumNarudzbe;
        public TimeSpan vrijemeNarudzbe;
        /// <summary>
        /// Starts as a placeholder chair with id -1 rather than null, so stolica is non-null from
        /// construction and its id reads -1 until a real chair is assigned.
        /// </summary>
        public Stolica stolica = new Stolica() { id = -1 };
        public long racunId;
        public Boolean povratnaNaknada = false;
        public Boolean trgovackaRoba = false;
        public int slijed = 0;
        public Normativ normativ = null;
        public long sifraMenija = 0;
        /// <summary>
        /// Initialised to -1, while sifraMenija and slijed start at 0.
        /// </summary>
        public long razdijeljenoOdIda = -1;

        // Options
        public string[] dodaciIds;
        public string[] dodaciNaziv;
        public string[] dodaciKaoOpcije;
    }

    /// <summary>
    /// ID materijala iz kartice artikla
    /// </summary>
    public class Sastavnica {
        public long normativId; // unos iz kartice artikla
        public string materijalIdUSastavu; // odabrani materijal za tu sastavnicu
        public double kolicina;
        public DateTime datumPrimjene;
        public string prodajniMaterijalId;
    }
}
