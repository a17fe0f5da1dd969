/*
 * Holds one hospitality bill as a FiskalRacun subclass: its total, document type, target printer,
 * item array, table and optional chair, plus flags recording whether the bill and its order were
 * printed.
 */
using FiskalizacijaSI;
using System.Data.SqlClient;

using System.Security.Cryptography;
using Newtonsoft.Json;
using AlmeNix.Ugostiteljstvo.Stolice;
using Newtonsoft.Json.Linq;
using System.Net.Http;

namespace AlmeNix {
    public class RacunUgostiteljstvo : FiskalRacun {
        public double ukupno;
        public string vrstaDokumenta;
        public int printerBroj;
        public string printer;
        public RacunUgostPostavkaNormativ[] stavke;
        public long stolId;
        public string stol;
        public bool ispisan = true;
        public bool narudzbaIspisana = false;

        public Stolica stolica = null;
        public RacunUgostiteljstvo() : base() {
            
        }


    }
}
