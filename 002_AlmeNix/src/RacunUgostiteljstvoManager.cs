/*
 * Builds and reads hospitality bills and their recipe-based lines. unosRacuna assembles one
 * ordered list of SQL commands: the caller's leading commands, the bill header, each line, one
 * stock decrease per material summed over all the lines' recipes (plus an optional stock-card
 * entry), the payment rows and the caller's trailing commands. It then runs the whole list in one
 * call. vratiRacun and vratiPostavkeRacuna read a bill and its lines back into objects.
 * Fiscalisation goes from pokusajFiskaliziratiRacun through posalji to
 * FiskalizacijaHRV.PosaljiRacunUg and only fills fields on the bill object, which
 * fiskalUpdateOdmah then writes to the database.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using AlmeNix.Fiskalizacija;
using AlmeNix.ODS;
using AlmeNix.Ugostiteljstvo.Stolice;

namespace AlmeNix
{
    /// <summary>
    /// Reads and writes hospitality bills (RACUN_UGOSTITELJSTVO with their lines in
    /// RACUN_POSTAVKA_NORMATIVI): numbering, storing with the stock taken by the recipes, payments,
    /// the storno link and the fiscal state.
    /// </summary>
    public class RacunUgostiteljstvoManager
    {
        public static string tableName = "RACUN_UGOSTITELJSTVO";
        /// <summary>
        /// Line IDs are numbered on their own, separately from bill IDs.
        /// </summary>
        const string tablicaPostavki = "RACUN_POSTAVKA_NORMATIVI";

        public long vratiSljedeciRacunID()
        {
            // With no bills yet this gives 1; otherwise it is one above the highest stored ID.
            return DataManager.SelectInt("SELECT COALESCE(MAX(ID), 0) + 1 FROM " + tableName);
        }

        /// <summary>The next bill number of the year, in the sequence of the premises/device the bill goes to.</summary>
        public long vratiSljedeciRedniBrojRacunaUGodini(bool R1_2, DateTime datum, string nacinPlacanja)
        {
            return RacunManager.vratiSljedeciRedniBroj(tableName, datum.Year, R1_2, nacinPlacanja, null, true);
        }

        /// <summary>
        /// Stores a bill with its lines in one transaction, together with its payments
        /// (listaNacinaPlacanja, or the whole total under the bill's payment method) and the
        /// caller's own commands (naredbePrije run first, naredbePoslije last, e.g. marking the
        /// orders paid). The recipes' goods leave the warehouse unless the bill comes from a
        /// dispatch note that already took them. Returns the rows written, -1 on failure.
        /// </summary>
        public int unosRacuna(RacunUgostiteljstvo ru, RacunUgostPostavkaNormativ[] postavke, string connString, bool nastalIzOtpremnice,
            List<NacinPlacanjaRacuna> listaNacinaPlacanja, string[] naredbePrije, string[] naredbePoslije)
        {
            // A null line array is treated as empty, so the header, payments and caller commands
            // are still stored.
            postavke = postavke ?? new RacunUgostPostavkaNormativ[0];
            // The order in which commands are added here is the order in which they run.
            List<string> naredbe = new List<string>();
            if (naredbePrije != null)
                naredbe.AddRange(naredbePrije);

            // The header goes in before the lines and payments that refer to ru.ID, so ru.ID must
            // already be set by the caller. A null printer is written as a literal NULL.
            naredbe.Add("INSERT INTO " + tableName + " (ID, REDNI_BROJ, STRANKA, ZAPOSLENI, DATUM, R1_2, UKUPNO, DATUM_DOSPIJECA, NACIN_PLACANJA, NAPOMENA, PLACENO, VRIJEME, " +
                "JIR, ZKP, OPP, ONU, ONDR, FISKALIZIRAN, OPR, DATUM_ISPISA, DATUM_VRIJEME_FISK, DATUM_ISPORUKE, DATUM_ISPORUKE_DO, NASLOV, ZKP_PD, JIR_PD, UGOVOR_OZNAKA, " +
                "NARUDZBENICA_OZNAKA, IZNOS_NAPOJNICE, NACIN_PLACANJA_NAPOJNICE, ISPISAN, PRINTER, PRINTER_BROJ) VALUES (" +
                ru.ID + ", " + ru.redniBroj + ", " + ru.StrankaID + ", " + ru.ZaposleniID + ", " + RacunManager.datum(ru.datum) + ", " + Konstante.vratiBoolNoZaBazu(ru.R1_2) + ", " +
                Konstante.vratiDoubleZaBazu(ru.ukupno) + ", " + RacunManager.datum(ru.DatumDospijeca) + ", " + RacunManager.tekst(ru.NacinPlacanja) + ", " + RacunManager.tekst(ru.Napomena) + ", " +
                Konstante.vratiBoolNoZaBazu(ru.Placeno) + ", " + Konstante.vratiVrijemeZaBazu(ru.vrijeme, true) + ", " + RacunManager.tekst(ru.JIR) + ", " + RacunManager.tekst(ru.ZKI) + ", " +
                RacunManager.tekst(ru.oznakaPoslovnogProstora) + ", " + RacunManager.broj(ru.oznakaNaplatnogUredjaja) + ", " + Konstante.vratiBoolNoZaBazu(ru.oznakaNaknadeDostaveRacuna) + ", " +
                Konstante.vratiBoolNoZaBazu(ru.racunFiskaliziran) + ", " + RacunManager.tekst(ru.oznakaParagonRacuna) + ", " + RacunManager.datum(ru.DatumIspisa) + ", " +
                RacunManager.datum(ru.datumDostaveFisk) + ", " + RacunManager.datum(ru.DatumIsporukeOd) + ", " + RacunManager.datum(ru.DatumIsporukeDo) + ", " + RacunManager.tekst(ru.naslov) + ", " +
                RacunManager.tekst(ru.ZKI_PD) + ", " + RacunManager.tekst(ru.JIR_PD) + ", " + RacunManager.tekst(ru.ugovorOznaka) + ", " + RacunManager.tekst(ru.narudzbenicaOznaka) + ", " +
                Konstante.vratiDoubleZaBazu(ru.iznosNapojnice) + ", " + RacunManager.tekst(ru.nacinPlacanjaNapojnice) + ", " + Konstante.vratiBoolNoZaBazu(ru.ispisan) + ", " +
                (ru.printer == null ? "NULL" : RacunManager.tekst(ru.printer)) + ", " + ru.printerBroj + ")");

            // The first free line ID is read once, before any of these inserts runs, and is then
            // counted up locally; with a highest stored ID of 100 and three lines, the lines get
            // 101, 102 and 103.
            long idPostavke = DataManager.SelectInt("SELECT COALESCE(MAX(ID), 0) + 1 FROM " + tablicaPostavki);
            Dictionary<string, double> izlazSkladista = new Dictionary<string, double>();
            SastavniceManager sastavnice = new SastavniceManager();
            foreach (RacunUgostPostavkaNormativ p in postavke)
            {
                // The bill ID and line ID are written back into the caller's line objects, so
                // after the call they hold the stored values.
                p.racunId = ru.ID;
                p.id = idPostavke++;
                // A line without a chair is stored with STOLICA -1, which vratiPostavkeRacuna also
                // uses for a NULL chair.
                naredbe.Add("INSERT INTO " + tablicaPostavki + " (ID, RACUN, NORMATIV_ID, CIJENA, KOLICINA, POPUST, CIJENA_UKUPNO, STOPA_PDV, STOPA_PNP, MENU_ID, OSLOBODJENO_PDV, NEOPOREZIVO, POV_NAK, STOLICA) VALUES (" +
                    p.id + ", " + p.racunId + ", " + p.sifraNormativa + ", " + Konstante.vratiDoubleZaBazu(p.cijena) + ", " + Konstante.vratiDoubleZaBazu(p.kolicina) + ", " +
                    Konstante.vratiDoubleZaBazu(p.popust) + ", " + Konstante.vratiDoubleZaBazu(p.svota) + ", " + Konstante.vratiDoubleZaBazu(p.stopaPDV) + ", " +
                    Konstante.vratiDoubleZaBazu(p.stopaPNP) + ", " + p.sifraMenija + ", " + Konstante.vratiBoolNoZaBazu(p.oslobodjenoPoreza) + ", " +
                    Konstante.vratiBoolNoZaBazu(p.neoporezivo) + ", " + Konstante.vratiDoubleZaBazu(p.povratnaNaknadaIznos) + ", " + (p.stolica != null ? p.stolica.id : -1) + ")");
                // Lines from a dispatch note are still inserted; they only add nothing to the
                // stock decrease.
                if (nastalIzOtpremnice)
                    continue;
                // Each recipe component adds line quantity times component quantity to its
                // material's total. For example, 2 portions using 0.15 of a material and 3
                // portions of another item using 0.1 of it sum to 0.3 + 0.3 = 0.6.
                foreach (Sastavnica s in sastavnice.vratiSastavniceKaoObjekte(p.sifraNormativa))
                {
                    double kolicina;
                    // When the material is not in the dictionary yet, TryGetValue leaves kolicina
                    // at 0, so its first occurrence starts from zero.
                    izlazSkladista.TryGetValue(s.materijalIdUSastavu, out kolicina);
                    izlazSkladista[s.materijalIdUSastavu] = kolicina + p.kolicina * s.kolicina;
                }
            }
            StanjeSkladistaManager stanje = new StanjeSkladistaManager();
            KarticaArtiklaManager kartica = new KarticaArtiklaManager();
            foreach (KeyValuePair<string, double> izlaz in izlazSkladista)
            {
                // One command per material, with the summed amount negated so the default
                // warehouse's stock goes down.
                naredbe.Add(stanje.dodajIliOduzmiStanjeSkladistaVratiCommand(izlaz.Key, PodaciOTvrtci.DEFAULT_SKLADISTE, -izlaz.Value));
                if (PodaciOTvrtci.vodiKarticuArtiklaAzurnom)
                    naredbe.Add(kartica.izlazRobeProdajaVratiCommand(izlaz.Key, ru.datum, izlaz.Value));
            }

            // Payment rows come from the explicit list or, per the summary, from the bill's total
            // under its own payment method; both are handed over and NacinPlacanjaRacunaManager
            // makes the choice.
            naredbe.AddRange(NacinPlacanjaRacunaManager.vratiUnosNaredbe(ru.ID, ru.NacinPlacanja, ru.ukupno, listaNacinaPlacanja));
            if (naredbePoslije != null)
                naredbe.AddRange(naredbePoslije);
            // All commands go in a single ExecuteNonQuery call; a null connection string falls
            // back to the default one.
            return DataManager.ExecuteNonQuery(connString ?? Konstante.connString, naredbe.ToArray(), true);
        }

        /// <summary>The stored bill; an unknown ID gives an empty bill.</summary>
        public RacunUgostiteljstvo vratiRacun(long racunId, string connStr)
        {
            DataTable dt = DataManager.ExecuteQuery(connStr ?? Konstante.connString, "SELECT * FROM " + tableName + " WHERE ID = " + racunId, tableName);
            RacunUgostiteljstvo ru = new RacunUgostiteljstvo();
            // An unknown ID returns a fresh object with every field at its default.
            if (dt.Rows.Count == 0)
                return ru;
            DataRow red = dt.Rows[0];
            // RacunManager.procitajZaglavlje fills the header fields; the ones after it are read
            // from this table's own columns.
            RacunManager.procitajZaglavlje(ru, red);
            ru.ukupno = Vrijednost.uDouble(red["UKUPNO"]);
            ru.vrijeme = Vrijednost.uVrijeme(red["VRIJEME"]);
            ru.oznakaParagonRacuna = Vrijednost.uString(red["OPR"]);
            ru.datumDostaveFisk = Vrijednost.uDatum(red["DATUM_VRIJEME_FISK"]);
            ru.DatumIsporukeDo = Vrijednost.uDatum(red["DATUM_ISPORUKE_DO"]);
            ru.ZKI_PD = Vrijednost.uString(red["ZKP_PD"]);
            ru.JIR_PD = Vrijednost.uString(red["JIR_PD"]);
            ru.ugovorOznaka = Vrijednost.uString(red["UGOVOR_OZNAKA"]);
            ru.narudzbenicaOznaka = Vrijednost.uString(red["NARUDZBENICA_OZNAKA"]);
            ru.iznosNapojnice = Vrijednost.uDouble(red["IZNOS_NAPOJNICE"]);
            ru.nacinPlacanjaNapojnice = Vrijednost.uString(red["NACIN_PLACANJA_NAPOJNICE"]);
            // A NULL ISPISAN counts as printed, so only a stored false gives false.
            ru.ispisan = red["ISPISAN"] == DBNull.Value || Vrijednost.uBool(red["ISPISAN"]);
            // A NULL printer stays null, matching the NULL that unosRacuna writes for a missing
            // printer.
            ru.printer = red["PRINTER"] == DBNull.Value ? null : red["PRINTER"].ToString();
            ru.printerBroj = (int)Vrijednost.uLong(red["PRINTER_BROJ"]);
            return ru;
        }

        /// <summary>The bill's lines with name and unit; saNormativom also loads each line's recipe (tax group, KPD code).</summary>
        public RacunUgostPostavkaNormativ[] vratiPostavkeRacuna(long racunId, bool saNormativom)
        {
            // Inner join: a line whose recipe is no longer in NORMATIVI is left out. The bill ID
            // goes in as a parameter.
            string sql = "SELECT RPN.*, N.NAZIV, N.JEDINICA_MJERE FROM " + tablicaPostavki + " AS RPN INNER JOIN NORMATIVI AS N ON N.ID = RPN.NORMATIV_ID WHERE RPN.RACUN = @id ORDER BY RPN.ID";
            DataTable dt = DataManager.ExecuteQueryParam(Konstante.connString, sql, tablicaPostavki, new List<SqlParameter> { new SqlParameter("@id", racunId) });
            RacunUgostPostavkaNormativ[] postavke = new RacunUgostPostavkaNormativ[dt.Rows.Count];
            // The recipe manager is created only when saNormativom is set, and then makes one
            // vratiNormativ call per line.
            NormativiManager normativi = saNormativom ? new NormativiManager() : null;
            for (int i = 0; i < postavke.Length; i++)
            {
                DataRow red = dt.Rows[i];
                RacunUgostPostavkaNormativ p = new RacunUgostPostavkaNormativ();
                p.id = Vrijednost.uLong(red["ID"]);
                p.racunId = Vrijednost.uLong(red["RACUN"]);
                p.sifraNormativa = Vrijednost.uLong(red["NORMATIV_ID"]);
                p.sifraMenija = Vrijednost.uLong(red["MENU_ID"]);
                p.naziv = Vrijednost.uString(red["NAZIV"]);
                p.jedicaMjere = Vrijednost.uString(red["JEDINICA_MJERE"]);
                p.cijena = Vrijednost.uDouble(red["CIJENA"]);
                p.kolicina = Vrijednost.uDouble(red["KOLICINA"]);
                p.popust = Vrijednost.uDouble(red["POPUST"]);
                p.svota = Vrijednost.uDouble(red["CIJENA_UKUPNO"]);
                p.stopaPDV = Vrijednost.uDouble(red["STOPA_PDV"]);
                p.stopaPNP = Vrijednost.uDouble(red["STOPA_PNP"]);
                p.oslobodjenoPoreza = Vrijednost.uBool(red["OSLOBODJENO_PDV"]);
                p.neoporezivo = Vrijednost.uBool(red["NEOPOREZIVO"]);
                p.povratnaNaknadaIznos = Vrijednost.uDouble(red["POV_NAK"]);
                // A nonzero return fee marks the line as both carrying the fee and being trade
                // goods; a zero fee leaves both flags at their defaults.
                if (p.povratnaNaknadaIznos != 0)
                {
                    p.povratnaNaknada = true;
                    p.trgovackaRoba = true;
                }
                // Every line gets a Stolica object, even without a chair; a NULL column becomes id
                // -1.
                p.stolica = new Stolica { id = red["STOLICA"] == DBNull.Value ? -1 : (int)Vrijednost.uLong(red["STOLICA"]) };
                if (normativi != null)
                    p.normativ = normativi.vratiNormativ(p.sifraNormativa);
                postavke[i] = p;
            }
            return postavke;
        }

        /// <summary>Whether the bill cancels another one (see RacunManager.RacunJeStornoNekgDrugogRacuna).</summary>
        public bool RacunJeStornoNekgDrugogRacuna(long racunId, out long idStorniranogRacuna)
        {
            return RacunManager.vratiStorniraniRacun(racunId, out idStorniranogRacuna);
        }

        /// <summary>Stores the outcome of a fiscalisation attempt: flag, late-delivery mark, time, JIR and ZKI.</summary>
        public void fiskalUpdateOdmah(RacunUgostiteljstvo ru)
        {
            // Every call resets SYNC_WITH_SERVER to 0; a null JIR or ZKI is stored as an empty
            // string, not NULL.
            string sql = "UPDATE " + tableName + " SET SYNC_WITH_SERVER = 0, FISKALIZIRAN = @fisk, ONDR = @ondr, DATUM_VRIJEME_FISK = @datum, JIR = @jir, ZKP = @zkp WHERE ID = @id";
            DataManager.ExecuteNonQueryParam(Konstante.connString, sql, tableName, new List<SqlParameter> {
                new SqlParameter("@fisk", ru.racunFiskaliziran), new SqlParameter("@ondr", ru.oznakaNaknadeDostaveRacuna),
                new SqlParameter("@datum", Vrijednost.zaBazu(ru.datumDostaveFisk)), new SqlParameter("@jir", ru.JIR ?? ""),
                new SqlParameter("@zkp", ru.ZKI ?? ""), new SqlParameter("@id", ru.ID) });
        }

        /// <summary>Stores a ZKI computed at printing, on the bill or, for a pro forma, on the document.</summary>
        public void fiskalUpdateOdmahZKI(RacunUgostiteljstvo ru, bool ponuda)
        {
            // With ponuda set, the ZKI goes to PONUDA_UGOSTITELJSTVO under the same ID; sync is
            // reset there as well.
            string sql = "UPDATE " + (ponuda ? "PONUDA_UGOSTITELJSTVO" : tableName) + " SET SYNC_WITH_SERVER = 0, ZKP = @zkp WHERE ID = @id";
            DataManager.ExecuteNonQueryParam(Konstante.connString, sql, tableName, new List<SqlParameter> { new SqlParameter("@zkp", ru.ZKI ?? ""), new SqlParameter("@id", ru.ID) });
        }

        /// <summary>
        /// Tries to fiscalise the bill now. Success fills JIR, ZKI and the fiscalisation time and
        /// sets racunFiskaliziran; failure marks the bill for later delivery (ONDR) and, with
        /// prikaziPoruku, shows why. The caller stores the outcome (fiskalUpdateOdmah).
        /// </summary>
        public static void pokusajFiskaliziratiRacun(RacunUgostiteljstvo ru, RacunUgostPostavkaNormativ[] postavke, bool prikaziPoruku)
        {
            // With fiscalisation switched off, or for a bill that RacunManager.trebaFiskalizirati
            // rejects, the bill object is left exactly as it was.
            if (!PodaciOTvrtci.FISKALIZACIJA || !RacunManager.trebaFiskalizirati(ru))
                return;
            string greska;
            // On success, posalji has already filled the bill's fields.
            if (posalji(ru, postavke, out greska))
                return;
            // On failure, the bill is marked as not fiscalised and flagged for later delivery,
            // whether or not an error text came back.
            ru.racunFiskaliziran = false;
            ru.oznakaNaknadeDostaveRacuna = true;
            // Logging and the warning happen only when there is an error text; a failure with no
            // message only sets the two flags.
            if (!string.IsNullOrEmpty(greska))
            {
                Konstante.loggerAlmeNix.Error("Fiskalizacija računa " + ru.ID + ": " + greska);
                if (prikaziPoruku)
                    Konstante.porukaUpozorenja(greska);
            }
        }

        internal static bool posalji(RacunUgostiteljstvo ru, RacunUgostPostavkaNormativ[] postavke, out string greska)
        {
            string jir;
            DateTime datumFiskalizacije;
            // On failure, ru is not touched here, and greska is whatever PosaljiRacunUg set.
            if (!FiskalizacijaHRV.PosaljiRacunUg(ru, postavke, out jir, out datumFiskalizacije, out greska))
                return false;
            // Only the JIR, the fiscalisation time and the flag are set here.
            ru.JIR = jir;
            ru.datumDostaveFisk = datumFiskalizacije;
            ru.racunFiskaliziran = true;
            return true;
        }
    }
}
