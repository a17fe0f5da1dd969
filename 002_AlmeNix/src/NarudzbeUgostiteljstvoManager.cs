/*
 * Stores, reads, moves and closes restaurant table orders held in two tables: order headers in
 * NARUDZBE_UGOSTITELJSTVO, whose STRANKA column holds the table id, and their line items in
 * NARUDZBE_POSTAVKA_NORMATIVI, linked to a header through RACUN. A header or item counts as open
 * while PLACENO = 0, and nearly every query filters on that. Write methods build lists of SQL
 * strings that DataManager.ExecuteNonQuery runs in one call, so the order of the strings in each
 * list matters. Read methods map DataTable rows into RacunUgostiteljstvo and
 * RacunUgostPostavkaNormativ objects. Seats are looked up in the static
 * FormUgostiteljstvo.stoliceIzBaze dictionary, which the item readers extend when they meet an
 * unknown seat id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Globalization;
using AlmeNix.Ugostiteljstvo.Stolice;
using log4net;
namespace AlmeNix
{
    /// <summary>
    /// Summary description for NarudzbeUgostiteljstvoManager.
    /// </summary>
    public class NarudzbeUgostiteljstvoManager
    {
        SastavniceManager sastavniceManager = new SastavniceManager();
        PoreznaGrupa[] porezneGrupe = (new PoreznaGrupaManager()).vratiPorezneGrupe();
        /// <summary>
        /// Used only by vratiPostavkeNarudzbeWebService, to read the tax rates of a product when an
        /// item row's own rate columns cannot be converted.
        /// </summary>
        NormativiManager normativiManager = new NormativiManager();
        DodaciManager dm = new DodaciManager();
        public NarudzbeUgostiteljstvoManager()
        {

        }

        //	Prebaci stol na novi stol
        public int prebaciSaStolaNaStol(long zaposleniId, long stolIdFrom, string stolFrom, long stolIdTo, string stolTo, string napomenaUpisana)
        {
            // The result is 0 when the target table had no open orders, 1 when it had open orders
            // and the moved ones join them, -2 when the source has nothing open, and int.MinValue
            // when the update changed no rows.
            int ret = 0;
            // An empty source table is rejected before any query builds the note or changes data,
            // so nothing is written in that case.
            if (!provjeriAkoJeStolOtvoren(stolIdFrom))
            {
                return -2;
            }
            // Checked before the move, because once the move runs the target is open either way
            // and the two cases could no longer be told apart.
            if (provjeriAkoJeStolOtvoren(stolIdTo))
            {
                ret = 1;
            }
            // Example: source open, target empty, one header moved gives ret 0 and a result of 0.
            // If ExecuteNonQuery reports no affected rows, the result is int.MinValue even when
            // ret was 1.
            return (prebaciNaStol(zaposleniId, stolIdFrom, stolFrom, stolIdTo, stolTo, napomenaUpisana) == true ? ret : int.MinValue);
        }
        /// <summary>
        /// Moves every open header from table oznakaId1 to oznakaId2 and makes zaposleniId the
        /// employee on each of them. Before the move it appends an audit text to NAPOMENA that
        /// lists the moved order numbers with their earlier employees, the move itself and who made
        /// it. Returns true when at least one header row was updated.
        /// </summary>
        private bool prebaciNaStol(long zaposleniId, long oznakaId1, string oznaka1, long oznakaId2, string oznaka2, string napomenaUpisana)
        {
            // Lists the order number and owning employee of each open header on the source table,
            // sorted by REDNI_BROJ, so that the note records who held each order before the
            // reassignment.
            string command = "SELECT N.REDNI_BROJ, Z.ID, Z.IME, Z.PREZIME FROM NARUDZBE_UGOSTITELJSTVO AS N INNER JOIN ZAPOSLENI AS Z ON Z.ID = N.ZAPOSLENI WHERE N.ID IN " +
                " (SELECT ID FROM " +
                " NARUDZBE_UGOSTITELJSTVO where " +
                " PLACENO = 0 AND " +
                " STRANKA = " + oznakaId1 + ") " +
                " ORDER BY	N.REDNI_BROJ";
            DataTable dt = DataManager.ExecuteQuery(Konstante.connString, command, "N");
            // The text starts with a line break so that it begins on a new line after whatever
            // NAPOMENA already holds.
            string text=Environment.NewLine;
            // Full name of the employee making the move, built in SQL as IME, a space and PREZIME.
            string zap = DataManager.SelectString("SELECT CONCAT(CONCAT (IME, ' '), PREZIME) FROM ZAPOSLENI WHERE ID = " + zaposleniId);
            if (dt.Rows.Count > 0)
            {
                // The heading appears only when there is at least one open order to list.
                text += "NARUDŽBA:  "+Environment.NewLine;
            }
            foreach (DataRow dr in dt.Rows)
            {
                // One line per moved order, e.g. order 12 owned by employee 3 gives "12 [(3) IME
                // PREZIME]" with that employee's name parts in place of the two words.
                text += dr[0] + " [" + "(" + dr[1] + ") " + dr[2] + " " + dr[3] + "]" + Environment.NewLine;
            }
            // Example ending: moving from "T1" to "T4" appends "T1-->T4", a blank line, then "
            // PREBACIO: (7) " and the mover's name when zaposleniId is 7.
            text += Environment.NewLine+oznaka1 + "-->" + oznaka2 + Environment.NewLine+Environment.NewLine + " PREBACIO: " +"(" +zaposleniId+") "+ zap;
            // A note typed by the user is added on its own line only when it is not empty.
            if(!string.IsNullOrEmpty(napomenaUpisana))
            {
                text += Environment.NewLine +napomenaUpisana;
            }
            // Uses the same PLACENO = 0 and STRANKA filter as the listing query, so the headers
            // that get the note are the ones the note describes. Single quotes in the text are
            // doubled so the whole text stays one SQL string literal.
            command = "update NARUDZBE_UGOSTITELJSTVO SET " +
                "STRANKA = " + oznakaId2 +
                ", ZAPOSLENI = " +zaposleniId+
                ", NAPOMENA = CONCAT(NAPOMENA, '"+text.Replace("'", "''")+"') "+
                " where " +
                " PLACENO = 0 AND " +
                " STRANKA = " + oznakaId1;
            // True means at least one header moved. The caller turns false into int.MinValue.
            return DataManager.ExecuteNonQuery(Konstante.connString, command,true) > 0;
        }

        //		Unos narudzbe web service
        public bool unosNarudzbeWebService(RacunUgostiteljstvo racUg, RacunUgostPostavkaNormativ[] postavke, string[] commandsNarudzbaPlacena = null)
        {

            //lista u koju sljagamo naredbe
            List<string> commands = new List<string>();

            // Any caller-supplied commands, such as the strings narudzbaPlacena returns with
            // returnOnlyCommand, are placed before the new order's inserts. Null or empty entries
            // are skipped, so the array may contain gaps.
            if (commandsNarudzbaPlacena != null)
            {
                for (int i = 0; i < commandsNarudzbaPlacena.Length; i++)
                {
                    if (!string.IsNullOrEmpty(commandsNarudzbaPlacena[i]))
                    {
                        commands.Add(commandsNarudzbaPlacena[i]);
                    }
                }
            }

            // "-1" is written to ONU when the order has no device label. A label that is not a
            // whole number makes the method return false before anything has been run or written.
            string onu = "-1";
            if (!string.IsNullOrEmpty(racUg.oznakaNaplatnogUredjaja) && !pokusajVratitiBroj(racUg.oznakaNaplatnogUredjaja, out onu))
            {
                return false;
            }

            // ToString follows the current culture, so a value such as 12,5 is turned into 12.5
            // and the SQL always sees a dot as the decimal separator. The same conversion is used
            // for every numeric value below.
            string ukupnoStr = racUg.ukupno.ToString().Replace(',', '.');
            // Header insert. The ID and REDNI_BROJ come from racUg as they are, so the caller must
            // obtain them first, e.g. from vratiSljedeciRacunID and
            // vratiSljedeciRedniBrojRacunaUDanu. Dates and times are formatted by Konstante
            // helpers, and text fields are null-coalesced and have their quotes doubled.
            string sql = "insert into NARUDZBE_UGOSTITELJSTVO " +
                "(ID, REDNI_BROJ, STRANKA, ZAPOSLENI, DATUM, R1_2, UKUPNO, " +
                " DATUM_DOSPIJECA, NACIN_PLACANJA, NAPOMENA, PLACENO, VRIJEME, ISPISANA, OPP, ONU)" +
                " values (" +
                racUg.ID + ", " +
                racUg.redniBroj + ", " +
                racUg.StrankaID + ", " +
                racUg.ZaposleniID + ", " +
                "'" + Konstante.ToShortDateString(racUg.datum) + "', " +
                (racUg.R1_2) + ", " +
                ukupnoStr + ", " +
                "'" + Konstante.ToLongDateString(racUg.DatumDospijeca) + "', " +
                "'" + (racUg.NacinPlacanja ?? string.Empty).Replace("'", "''") + "', " +
                "'" + (racUg.Napomena ?? string.Empty).Replace("'", "''") + "', " +
                (racUg.Placeno) + ", " +
                "'" + Konstante.vratiVrijemeZaBazu(racUg.vrijeme, false) + "', " +
                Konstante.vratiBoolNoZaBazu(racUg.narudzbaIspisana) + ", " +
                Konstante.vratiStringZaBazu(string.IsNullOrEmpty(racUg.oznakaPoslovnogProstora) ? string.Empty : racUg.oznakaPoslovnogProstora) + "," +
                onu +
                ")";

            commands.Add(sql);

            // Collects each distinct add-on name across all items. A name repeated on several
            // items appears once, and items whose dodaciNaziv is null add nothing.
            List<string> dodaci = new List<string>();
            for (int i = 0; i < postavke.Length; i++)
            {
                if(postavke[i].dodaciNaziv != null)
                {
                    foreach (string dod in postavke[i].dodaciNaziv)
                    {
                        if (!dodaci.Contains(dod))
                        {
                            dodaci.Add(dod);
                        }
                    }
                }
            }

            // This call runs on its own, apart from the batch. When it returns false, the batch
            // built so far is dropped and the method returns false.
            if (!dm.provjeriIUpisiNoveDodatke(dodaci.ToArray()))
            {
                //greska u bazi
                return false;
            }
            

            // For each item, one NARUDZBE_POSTAVKA_NORMATIVI insert is queued, followed by its
            // add-on rows. All of them go into the same batch as the header insert.
            for (int i = 0; i < postavke.Length; i++)
            {
                string cijenaStr = postavke[i].cijena.ToString().Replace(',', '.');
                string kolicinaStr = postavke[i].kolicina.ToString().Replace(',', '.');
                string pdvStr = postavke[i].stopaPDV.ToString().Replace(',', '.');
                string pnpStr = postavke[i].stopaPNP.ToString().Replace(',', '.');
                string ukupno1Str = postavke[i].svota.ToString().Replace(',', '.');
                string popustStr = postavke[i].popust.ToString().Replace(',', '.');

                // The item's ID and RACUN come from the object. RACUN must match racUg.ID for the
                // item to belong to this header. stolica must not be null, because its id is read
                // here.
                sql = "insert into NARUDZBE_POSTAVKA_NORMATIVI " +
                " (ID, " +
                " RACUN, " +
                " NORMATIV_ID, " +
                " CIJENA, " +
                " KOLICINA, " +
                " POPUST, " +
                " CIJENA_UKUPNO, " +
                " MENU_ID, " +
                " SLIJED, " +
                " PLACENO, " +
                " STOLICA, " +
                " STOPA_PDV, " +
                " STOPA_PNP, " +
                " OSLOBODJENO_PDV, " +
                " NEOPOREZIVO) " +
                " values (" +
                postavke[i].id + ", " +
                postavke[i].racunId + ", " +
                postavke[i].sifraNormativa + ", " +
                cijenaStr + ", " +
                kolicinaStr + ", " +
                popustStr + ", " +
                ukupno1Str + ", " +
                postavke[i].sifraMenija + ", " +
                postavke[i].slijed + ", " +
                postavke[i].placeno + ", " +
                postavke[i].stolica.id + ", " +
                pdvStr + ", " +
                pnpStr + ", " +
                Konstante.vratiBoolNoZaBazu(postavke[i].oslobodjenoPoreza)+", "+
                Konstante.vratiBoolNoZaBazu(postavke[i].neoporezivo) +
                ")";
                commands.Add(sql);
                // An empty or null id array means the item has no add-ons, and no add-on
                // statements are queued for it.
                if (postavke[i].dodaciIds != null && postavke[i].dodaciIds.Length != 0)
                {
                    //prvo provjerim da li su svi normativi u ovim dodacima u listi normativa
                    //ako nisu, stvorim ih, a ako su, vratim dove sa bazom radnje
                    commands.AddRange(dm.provjeriIUpisiNoveDodatkeIProvjeriIDove(postavke[i]));

                    // The same index dodIdx is used for dodaciKaoOpcije, so that array must have
                    // at least as many entries as dodaciIds.
                    for (int dodIdx = 0; dodIdx < postavke[i].dodaciIds.Length; dodIdx++)
                    {
                        string idDodSt;
                        // The add-on id is parsed as an integer. If it is not numeric, the method
                        // returns false and none of the queued commands run.
                        if (!pokusajVratitiBroj(postavke[i].dodaciIds[dodIdx], out idDodSt))
                        {
                            return false;
                        }
                        // Links the item to one add-on. An item with three add-on ids gets three
                        // rows here.
                        string komandaZaInsetTableNarudzbaDodPost = "INSERT INTO NORMATIVI_DODACI_POSTAVKE_NARUDZBE (ID_POSTAVKE_NARUDZBE, ID_DODATKA) VALUES  (" +
                           postavke[i].id + "," + idDodSt + ")";
                        commands.Add(komandaZaInsetTableNarudzbaDodPost);

                        //zbog polja ID_POSTAVKE_NARUDZBE u tablici NORMATIVI_DODACI treba sa komandom odma ubaciti i id
                        string idDovaZaDodaci = "UPDATE NORMATIVI_DODACI SET IDS_NORMATIVA =" 
                            + Konstante.vratiStringZaBazu(postavke[i].dodaciKaoOpcije[dodIdx]) +
                            " where ID=" + idDodSt;
                        commands.Add(idDovaZaDodaci);
                    }
                }
            }

            // All queued statements go to DataManager in one call. The result is true when it
            // reports more than zero affected rows.
            return DataManager.ExecuteNonQuery(Konstante.connString, commands.ToArray(),true) > 0;
        }

        /// <summary>
        /// Writes a new order header with its items and add-on links in one batch. It differs from
        /// unosNarudzbeWebService in three ways: ISPISANA comes from the ispisano argument rather
        /// than racUg.narudzbaIspisana, no add-on names are registered first, and
        /// commandPlacenoNakonUnosaNarudzbe decides whether the extra commands run before or after
        /// the inserts.
        /// </summary>
        public bool unosNarudzbe(RacunUgostiteljstvo racUg, RacunUgostPostavkaNormativ[] postavke, string[] commandsNarudzbaPlacena = null, bool ispisano = true, bool commandPlacenoNakonUnosaNarudzbe = true)
        {

            //lista u koju sljagamo naredbe
            List<string> commands = new List<string>();

            // When this flag is false, the extra commands go first, before the new header exists.
            // When it is true, they are appended at the end.
            if(!commandPlacenoNakonUnosaNarudzbe)
            {
                if (commandsNarudzbaPlacena != null)
                {
                    for (int i = 0; i < commandsNarudzbaPlacena.Length; i++)
                    {
                        if (!string.IsNullOrEmpty(commandsNarudzbaPlacena[i]))
                        {
                            commands.Add(commandsNarudzbaPlacena[i]);
                        }
                    }
                }
            }

            // Same device-label rule as in the web service variant: no label gives "-1", and a
            // non-numeric label gives false with nothing written.
            string onu = "-1";
            if (!string.IsNullOrEmpty(racUg.oznakaNaplatnogUredjaja) && !pokusajVratitiBroj(racUg.oznakaNaplatnogUredjaja, out onu))
            {
                return false;
            }

            string ukupnoStr = racUg.ukupno.ToString().Replace(',', '.');
            string sql = "insert into NARUDZBE_UGOSTITELJSTVO " +
                "(ID, REDNI_BROJ, STRANKA, ZAPOSLENI, DATUM, R1_2, UKUPNO, " +
                " DATUM_DOSPIJECA, NACIN_PLACANJA, NAPOMENA, PLACENO, VRIJEME, ISPISANA, OPP, ONU) " +
                " values (" +
                racUg.ID + ", " +
                racUg.redniBroj + ", " +
                racUg.StrankaID + ", " +
                racUg.ZaposleniID + ", " +
                "'" + Konstante.ToShortDateString(racUg.datum) + "', " +
                (racUg.R1_2) + ", " +
                ukupnoStr + ", " +
                "'" + Konstante.ToLongDateString(racUg.DatumDospijeca) + "', " +
                "'" + (racUg.NacinPlacanja ?? string.Empty).Replace("'", "''") + "', " +
                "'" + (racUg.Napomena ?? string.Empty).Replace("'", "''") + "', " +
                (racUg.Placeno) + ", " +
                "'" + Konstante.vratiVrijemeZaBazu(racUg.vrijeme, false) + "'," +
                Konstante.vratiBoolNoZaBazu(ispisano) + ", " +
                Konstante.vratiStringZaBazu(string.IsNullOrEmpty(racUg.oznakaPoslovnogProstora) ? string.Empty : racUg.oznakaPoslovnogProstora) + "," +
                 onu +
                ")";

            // The header insert is queued before the item inserts, so the batch creates the header
            // first and then the items that point to it through RACUN.
            commands.Add(sql);

            for (int i = 0; i < postavke.Length; i++)
            {
                string cijenaStr = postavke[i].cijena.ToString().Replace(',', '.');
                string kolicinaStr = postavke[i].kolicina.ToString().Replace(',', '.');
                string ukupno1Str = postavke[i].svota.ToString().Replace(',', '.');
                string pdvStr = postavke[i].stopaPDV.ToString().Replace(',', '.');
                string pnpStr = postavke[i].stopaPNP.ToString().Replace(',', '.');
                string popustStr = postavke[i].popust.ToString().Replace(',', '.');

                // Same column set as in unosNarudzbeWebService. stolica must be set on every item.
                sql = "insert into NARUDZBE_POSTAVKA_NORMATIVI " +
                " (ID, " +
                " RACUN, " +
                " NORMATIV_ID, " +
                " CIJENA, " +
                " KOLICINA, " +
                " POPUST, " +
                "CIJENA_UKUPNO, " +
                " MENU_ID, " +
                " SLIJED, " +
                "  PLACENO, " +
                "  STOLICA, " +
                "STOPA_PDV, " +
                "STOPA_PNP, " +
                "OSLOBODJENO_PDV, " +
                "NEOPOREZIVO) " +
                " values (" +
                postavke[i].id + ", " +
                postavke[i].racunId + ", " +
                postavke[i].sifraNormativa + ", " +
                cijenaStr + ", " +
                kolicinaStr + ", " +
                popustStr + ", " +
                ukupno1Str + ", " +
                postavke[i].sifraMenija + ", " +
                postavke[i].slijed + ", " +
                postavke[i].placeno + ", " +
                postavke[i].stolica.id + ", " +
                pdvStr + ", " +
                pnpStr + ", " +
                Konstante.vratiBoolNoZaBazu(postavke[i].oslobodjenoPoreza) + ", " +
                Konstante.vratiBoolNoZaBazu(postavke[i].neoporezivo) +
                ")";
                commands.Add(sql);
                // Only the link rows are queued here. No add-on names or option texts are written
                // by this method.
                if (postavke[i].dodaciIds != null && postavke[i].dodaciIds.Length != 0)
                {
                    foreach (string idDod in postavke[i].dodaciIds)
                    {
                        string idDodBroj;
                        // A non-numeric add-on id abandons the whole batch and returns false.
                        if (!pokusajVratitiBroj(idDod, out idDodBroj))
                        {
                            return false;
                        }
                        string komandaZaInsetTableNarudzbaDodPost = "INSERT INTO NORMATIVI_DODACI_POSTAVKE_NARUDZBE (ID_POSTAVKE_NARUDZBE, ID_DODATKA) VALUES  (" +
                            postavke[i].id + "," + idDodBroj + ")";
                        commands.Add(komandaZaInsetTableNarudzbaDodPost);
                    }
                }
            }

            // Queued last, so commands such as those from narudzbaPlacena see the newly inserted
            // header and items. With the default true, a payment command that marks open items of
            // this table as paid also covers the items just added.
            if (commandPlacenoNakonUnosaNarudzbe)
            {
                if (commandsNarudzbaPlacena != null)
                {
                    for (int i = 0; i < commandsNarudzbaPlacena.Length; i++)
                    {
                        if (!string.IsNullOrEmpty(commandsNarudzbaPlacena[i]))
                        {
                            commands.Add(commandsNarudzbaPlacena[i]);
                        }
                    }
                }
            }

            // Nothing is written until this call. The result is true when at least one row was
            // affected.
            return DataManager.ExecuteNonQuery(Konstante.connString, commands.ToArray(),true) > 0;
        }

       

        /// <summary>
        /// Returns the distinct table ids that have at least one open order and a GUMB_STOLOVI
        /// entry, as strings. When there are none, it returns an empty array rather than null.
        /// </summary>
        public string[] vratiSveIdoveGumbovaS_SOtvorenimNarudzbama()
        {
            string q1 = "SELECT DISTINCT GUMB_STOLOVI.STOL_ID " +
                " FROM NARUDZBE_UGOSTITELJSTVO INNER JOIN " +
                "GUMB_STOLOVI ON NARUDZBE_UGOSTITELJSTVO.STRANKA " +
                " = GUMB_STOLOVI.STOL_ID " +
                "WHERE NARUDZBE_UGOSTITELJSTVO.PLACENO = 0";
            DataTable otvoriStolovi = DataManager.ExecuteQuery(Konstante.connString, q1, "OTVORENI_STOLOVI");

            if (otvoriStolovi.Rows.Count == 0)
            {
                return new string[] { };
            }
            string[] svi = new string[otvoriStolovi.Rows.Count];
            for (int i = 0; i < otvoriStolovi.Rows.Count; i++)
            {
                svi[i] = otvoriStolovi.Rows[i][0].ToString();
            }

            return svi;
        }

        /// <summary>
        /// Lists orders in a date range for review, with table name, employee name and, for orders
        /// linked in NARUDZBE_IZBRISANE, the id and number of the order that replaced them. The
        /// default zaposleniId of -1 means all employees.
        /// </summary>
        public DataTable vratiDokumenteZaPregled(DateTime datumOd, DateTime datumDo, bool samoIzbrisane=false, bool samoNeizbrisane=false, int zaposleniId = -1)
        {
            string izbrisano = "";
            // With only samoIzbrisane set, this keeps rows whose IZBRISANO equals the database
            // form of true.
            if(samoIzbrisane)
            {
                izbrisano = " AND NARUDZBE_UGOSTITELJSTVO.IZBRISANO = " + Konstante.vratiBoolNoZaBazu(samoIzbrisane) + " ";
            }
            // Assigned after the check above, so when both flags are true only the not-deleted
            // filter applies. That filter treats a NULL IZBRISANO as not deleted.
            if(samoNeizbrisane)
            {
                izbrisano = "  AND (NARUDZBE_UGOSTITELJSTVO.IZBRISANO=0 OR NARUDZBE_UGOSTITELJSTVO.IZBRISANO IS NULL) ";
            }
            string zaposleniString = "";
            if (zaposleniId!=-1)
            {
                zaposleniString = " AND NARUDZBE_UGOSTITELJSTVO.ZAPOSLENI = "+zaposleniId+" ";
            }

            // The inner joins drop headers with no matching STOLOVI or ZAPOSLENI row. The two left
            // joins leave ID_NOVE_NARUDZBE and REDNI_BROJ_NOVE_NARUDZBE null for orders that were
            // never replaced.
            string command = "SELECT NARUDZBE_UGOSTITELJSTVO.ID, NARUDZBE_IZBRISANE.ID_NOVE_NARUDZBE as ID_NOVE_NARUDZBE, NU2.REDNI_BROJ as REDNI_BROJ_NOVE_NARUDZBE,"+
                " NARUDZBE_UGOSTITELJSTVO.REDNI_BROJ, NARUDZBE_UGOSTITELJSTVO.STRANKA AS SIFRA_STOLA, " +
                " STOLOVI.NAZIV AS NAZIV_STOLA, NARUDZBE_UGOSTITELJSTVO.ZAPOSLENI, " +
                " NARUDZBE_UGOSTITELJSTVO.DATUM, NARUDZBE_UGOSTITELJSTVO.R1_2, NARUDZBE_UGOSTITELJSTVO.UKUPNO, " +
                " NARUDZBE_UGOSTITELJSTVO.DATUM_DOSPIJECA, NARUDZBE_UGOSTITELJSTVO.NACIN_PLACANJA, " +
                " NARUDZBE_UGOSTITELJSTVO.NAPOMENA, NARUDZBE_UGOSTITELJSTVO.PLACENO, NARUDZBE_UGOSTITELJSTVO.VRIJEME, " +
                " NARUDZBE_UGOSTITELJSTVO.ISPISANA as ISPISANA, NARUDZBE_UGOSTITELJSTVO.IZBRISANO as IZBRISANO, ZAPOSLENI.IME, ZAPOSLENI.PREZIME, NARUDZBE_UGOSTITELJSTVO.OPP, NARUDZBE_UGOSTITELJSTVO.ONU " +
                " FROM ((NARUDZBE_UGOSTITELJSTVO INNER JOIN STOLOVI ON NARUDZBE_UGOSTITELJSTVO.STRANKA=STOLOVI.ID) " +
                " INNER JOIN ZAPOSLENI ON NARUDZBE_UGOSTITELJSTVO.ZAPOSLENI=ZAPOSLENI.ID ) " +
                " left outer join NARUDZBE_IZBRISANE " +
                " ON NARUDZBE_UGOSTITELJSTVO.ID = NARUDZBE_IZBRISANE.ID_STARE_NARUDZBE " +
                " LEFT OUTER JOIN NARUDZBE_UGOSTITELJSTVO AS NU2 ON NU2.ID = NARUDZBE_IZBRISANE.ID_NOVE_NARUDZBE " +
                " WHERE " +
                " NARUDZBE_UGOSTITELJSTVO.DATUM >= " + Konstante.vratiDatumZaBazuSaSatomPocetakDana(datumOd) + " And " +
                " NARUDZBE_UGOSTITELJSTVO.DATUM <= " + Konstante.vratiDatumZaBazuSaSatomKrajDana(datumDo) + izbrisano +
                zaposleniString+
                " ORDER BY NARUDZBE_UGOSTITELJSTVO.DATUM, NARUDZBE_UGOSTITELJSTVO.REDNI_BROJ";
            return DataManager.ExecuteQuery(Konstante.connString, command, "NARUDZBE_UGOSTITELJSTVO");
        }

        /// <summary>
        /// Returns the items of one order with product data. The DODACI column starts as an empty
        /// literal in the query so that each row can receive its add-on names afterwards.
        /// </summary>
        public DataTable vratiStavkeNarudzbe(long narudzbaID)
        {
            string command = "SELECT NARUDZBE_POSTAVKA_NORMATIVI.ID, NARUDZBE_POSTAVKA_NORMATIVI.NORMATIV_ID, " +
                " NORMATIVI.NAZIV, NORMATIVI.JEDINICA_MJERE, NORMATIVI.POREZNA_GRUPA_ID, " +
                " NARUDZBE_POSTAVKA_NORMATIVI.CIJENA, NARUDZBE_POSTAVKA_NORMATIVI.KOLICINA, " +
                " NARUDZBE_POSTAVKA_NORMATIVI.POPUST, NARUDZBE_POSTAVKA_NORMATIVI.CIJENA_UKUPNO, NARUDZBE_POSTAVKA_NORMATIVI.IZBRISANO as IZBRISANO, '' as DODACI " +
                " FROM NORMATIVI INNER JOIN NARUDZBE_POSTAVKA_NORMATIVI ON " +
                " NORMATIVI.ID=NARUDZBE_POSTAVKA_NORMATIVI.NORMATIV_ID " +
                " WHERE NARUDZBE_POSTAVKA_NORMATIVI.RACUN = " + narudzbaID;
            DataTable dt = DataManager.ExecuteQuery(Konstante.connString, command, "NARUDZBE_POSTAVKA_NORMATIVI");
            // Runs one extra query per item to fetch its add-ons in link order, then writes them
            // into DODACI as one string built by Utils.returnCommaSplittedArrayAsString with empty
            // prefix and suffix.
            foreach (DataRow dr in dt.Rows)
            {
                List<string> lista = vratiDodatkeZaStavkuNarudzbeAsList(Convert.ToInt64(dr["ID"].ToString()));
                dr["DODACI"] = Utils.returnCommaSplittedArrayAsString(lista, "", "");
            }
            return dt;
        }

        public string[] vratiNajmanjiINajveciBrojRacuna(DateTime datumOd, DateTime datumDo)
        {
            // MIN and MAX always return one row. When no orders fall in the range, the values are
            // DBNull, so the strings returned below are empty.
            string command = " SELECT MIN(REDNI_BROJ) AS PRVI, MAX(REDNI_BROJ) AS ZADNJI " +
                " FROM NARUDZBE_UGOSTITELJSTVO WHERE " +
                " DATUM >= " + Konstante.vratiDatumZaBazuSaSatomPocetakDana(datumOd) + " AND " +
                " DATUM <= " + Konstante.vratiDatumZaBazuSaSatomKrajDana(datumDo);
            DataTable dt = DataManager.ExecuteQuery(Konstante.connString, command, "NARUDZBE_UGOSTITELJSTVO");
            // Returns two empty strings if the table comes back with no rows.
            if (dt.Rows == null || dt.Rows.Count == 0)
            {
                return new string[] { "", "" };
            }
            return new string[] { dt.Rows[0][0].ToString(), dt.Rows[0][1].ToString() };
        }

        /// <summary>
        /// Total of UKUPNO over a date range. With the default zaposleniId of -1 the total covers
        /// all employees.
        /// </summary>
        public double vratiPrometSveukupno(DateTime datumOd, DateTime datumDo, int zaposleniId=-1)
        {
            string zaposn = "";
            if(zaposleniId!=-1)
            {
                // The trailing AND joins this filter to the date clause that follows it in the
                // query.
                zaposn = "NARUDZBE_UGOSTITELJSTVO.ZAPOSLENI = " + zaposleniId+" AND ";
            }
            string command = "SELECT SUM(UKUPNO)   FROM NARUDZBE_UGOSTITELJSTVO WHERE  " + zaposn +
                " DATUM >=  " + Konstante.vratiDatumZaBazuSaSatomPocetakDana(datumOd) + " AND DATUM <= " + Konstante.vratiDatumZaBazuSaSatomKrajDana(datumDo);
            DataTable dt = DataManager.ExecuteQuery(Konstante.connString, command, "NARUDZBE_UGOSTITELJSTVO");
            // SUM over no rows gives NULL, which becomes an empty string here, so an empty range
            // returns 0 rather than throwing.
            if (dt == null || dt.Rows == null || dt.Rows.Count == 0 || dt.Rows[0] == null || dt.Rows[0][0] == null || dt.Rows[0][0].ToString()==string.Empty)
            {
                return 0;
            }
            return Convert.ToDouble(dt.Rows[0][0].ToString());
        }

        /// <summary>
        /// One row per employee with orders in the range, holding the summed UKUPNO. Employees with
        /// no orders in the range do not appear.
        /// </summary>
        public DataTable vratiPrometPoZaposlenima(DateTime datumOd, DateTime datumDo)
        {
            string command = "SELECT ZAPOSLENI.ID, ZAPOSLENI.IME, ZAPOSLENI.PREZIME, " +
                " SUM(NARUDZBE_UGOSTITELJSTVO.UKUPNO) AS UKUPNO_PO_ZAPOSLENOME " +
                " FROM NARUDZBE_UGOSTITELJSTVO INNER JOIN ZAPOSLENI ON NARUDZBE_UGOSTITELJSTVO.ZAPOSLENI=ZAPOSLENI.ID " +
                " WHERE NARUDZBE_UGOSTITELJSTVO.DATUM >= " + Konstante.vratiDatumZaBazuSaSatomPocetakDana(datumOd) + " AND " +
                " NARUDZBE_UGOSTITELJSTVO.DATUM <= " + Konstante.vratiDatumZaBazuSaSatomKrajDana(datumDo) +
                " GROUP BY ZAPOSLENI.ID, ZAPOSLENI.IME, ZAPOSLENI.PREZIME";
            return DataManager.ExecuteQuery(Konstante.connString, command, "NARUDZBE_UGOSTITELJSTVO");
        }

        /// <summary>
        /// Open order headers of one table, each with its table name and employee name.
        /// </summary>
        public DataTable vratiNarudzbeZaPregled(long stolId)
        {
            string command = "SELECT NARUDZBE_UGOSTITELJSTVO.ID, NARUDZBE_UGOSTITELJSTVO.REDNI_BROJ, " +
                " NARUDZBE_UGOSTITELJSTVO.STRANKA, NARUDZBE_UGOSTITELJSTVO.ZAPOSLENI, " +
                " NARUDZBE_UGOSTITELJSTVO.DATUM, NARUDZBE_UGOSTITELJSTVO.R1_2, NARUDZBE_UGOSTITELJSTVO.UKUPNO, " +
                " NARUDZBE_UGOSTITELJSTVO.DATUM_DOSPIJECA, NARUDZBE_UGOSTITELJSTVO.NACIN_PLACANJA, " +
                " NARUDZBE_UGOSTITELJSTVO.NAPOMENA, NARUDZBE_UGOSTITELJSTVO.PLACENO, NARUDZBE_UGOSTITELJSTVO.VRIJEME, " +
                " STOLOVI.NAZIV, ZAPOSLENI.IME, ZAPOSLENI.PREZIME " +
                " FROM (NARUDZBE_UGOSTITELJSTVO INNER JOIN STOLOVI ON NARUDZBE_UGOSTITELJSTVO.STRANKA=STOLOVI.ID) " +
                " INNER JOIN ZAPOSLENI ON NARUDZBE_UGOSTITELJSTVO.ZAPOSLENI=ZAPOSLENI.ID " +
                " WHERE NARUDZBE_UGOSTITELJSTVO.PLACENO = 0 AND NARUDZBE_UGOSTITELJSTVO.STRANKA = " + stolId;
            return DataManager.ExecuteQuery(Konstante.connString, command, "NARUDZBE_UGOSTITELJSTVO");
        }

        #region public methods
        /// <summary>
        /// Splits an item of quantity N into N rows of quantity 1. It inserts N-1 new rows that
        /// copy the item's data, links the add-ons to each new row, and then sets the original row
        /// to quantity 1. The ids of the new rows are returned through novePostavkeIds.
        /// </summary>
        public bool razdvojiStavkeNarudzbe(RacunUgostPostavkaNormativ postavka, out List<long> novePostavkeIds)
        {
            List<string> commands = new List<string>();

            novePostavkeIds = new List<long>();

            // The per-unit total after discount is recomputed and also stored back into the passed
            // object. Example: cijena 10 and popust 20 give 10 - (10*20)/100 = 8.
            postavka.svota = postavka.cijena - ((postavka.cijena * postavka.popust) / 100.0);

            string cijenaStr = postavka.cijena.ToString().Replace(',', '.');
            string svotaStr = postavka.svota.ToString().Replace(',', '.');
            string popustStr = postavka.popust.ToString().Replace(',', '.');
            // The first free item id is read once, and the new rows then take consecutive ids from
            // it. That only holds when no other item is inserted before this batch runs.
            long id = vratiSljedeciRacunPostavkaID();

            // Example: kolicina 3 runs j = 2 and 3, giving two new rows with ids id and id+1. Only
            // the whole part above one creates rows, so kolicina 2.5 runs once, and kolicina 1 or
            // less runs zero times.
            for (int j = 2; j <= postavka.kolicina; j++)
            {
                novePostavkeIds.Add(id);
                //dodajem novi racun, a trebao bi samo azurirati proslog ali manja je zavrzlama ovako
                string sql = "insert into NARUDZBE_POSTAVKA_NORMATIVI " +
                " (ID, " +
                " RACUN, NORMATIV_ID, CIJENA, KOLICINA, POPUST, CIJENA_UKUPNO, MENU_ID, SLIJED, PLACENO, " +
                "STOPA_PDV, STOPA_PNP, OSLOBODJENO_PDV, NEOPOREZIVO, STOLICA ) " +
                " values (" +
                id + ", " +
                postavka.racunId + ", " +
                postavka.sifraNormativa + ", " +
                cijenaStr + ", " +
                "1" + ", " +
                popustStr + ", " +
                svotaStr + ", " +
                postavka.sifraMenija + ", " +
                postavka.slijed + ", " +
                postavka.placeno + ", " +
                postavka.stopaPDV.ToString().Replace(',', '.') + ", " +
                postavka.stopaPNP.ToString().Replace(',', '.') + ", " +
                Konstante.vratiBoolNoZaBazu(postavka.oslobodjenoPoreza) + ", " +
                Konstante.vratiBoolNoZaBazu(postavka.neoporezivo) + ", " +
                postavka.stolica.id +
                ")";
                commands.Add(sql);

                // Each new row gets the same add-on links as the original item.
                if (postavka.dodaciIds != null && postavka.dodaciIds.Length != 0)
                {
                    foreach (string idDod in postavka.dodaciIds)
                    {
                        string idDodBroj;
                        // A non-numeric add-on id returns false before any statement runs.
                        // novePostavkeIds may already hold ids by then.
                        if (!pokusajVratitiBroj(idDod, out idDodBroj))
                        {
                            return false;
                        }
                        string komandaZaInsetTableNarudzbaDodPost = "INSERT INTO NORMATIVI_DODACI_POSTAVKE_NARUDZBE (ID_POSTAVKE_NARUDZBE, ID_DODATKA) VALUES  (" +
                            id + "," + idDodBroj + ")";
                        commands.Add(komandaZaInsetTableNarudzbaDodPost);
                    }
                }
                // Moves to the next id for the following copy and its add-on links.
                id++;
            }

            //azuriram trenutni racun
            string updateSql = "UPDATE NARUDZBE_POSTAVKA_NORMATIVI SET KOLICINA = 1, CIJENA_UKUPNO = " + svotaStr + " WHERE ID = " + postavka.id;
            commands.Add(updateSql);
            return DataManager.ExecuteNonQuery(Konstante.connString, commands.ToArray(),true) > 0;
        }

        /// <summary>
        /// Loads every order with ISPISANA = 0 as a full header object. It returns null, not an
        /// empty array, when there are none.
        /// </summary>
        public RacunUgostiteljstvo[] vratiSveNeispisane()
        {
            string dodOpp = "";
            // When the setting is non-empty, it is placed inside IN (...) as it is, so it must
            // already be a comma-separated list of ONU values.
            if(!string.IsNullOrEmpty(PodaciOTvrtci.NARUDZBE_ISPIS_SAMO_SA_OVIH_NAPLATNIH_UREDJAJA))
            {
                dodOpp = " AND ONU IN ("+PodaciOTvrtci.NARUDZBE_ISPIS_SAMO_SA_OVIH_NAPLATNIH_UREDJAJA+")";
            }

            string command = "SELECT ID FROM NARUDZBE_UGOSTITELJSTVO WHERE ISPISANA = 0 " + dodOpp;
            DataTable dt = DataManager.ExecuteQuery(Konstante.connString, command, "NARUDZBE_UGOSTITELJSTVO");

            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }

            RacunUgostiteljstvo[] nar = new RacunUgostiteljstvo[dt.Rows.Count];
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Each id is loaded by its own query through vratiNarudzbuUgostiteljstvo.
                nar[i] = vratiNarudzbuUgostiteljstvo(Convert.ToInt64(dt.Rows[i][0].ToString()));
            }

            return nar;
        }

        /// <summary>
        /// Sets ISPISANA = 1 on all the given order ids, which are joined into the IN list by
        /// Utils.returnCommaSplittedArrayAsString.
        /// </summary>
        public bool updateIspisano(long[] ids)
        {
            string[] commands = new string[1];
            commands[0] = "UPDATE NARUDZBE_UGOSTITELJSTVO " +
                " SET ISPISANA = 1" +
                " WHERE ID IN (" + Utils.returnCommaSplittedArrayAsString(ids) + ")";
            return DataManager.ExecuteNonQuery(Konstante.connString, commands, true) > 0;
        }

        /// <summary>
        /// Reads one order header by id. When the id is missing, it returns a new
        /// RacunUgostiteljstvo without setting any of its fields.
        /// </summary>
        public RacunUgostiteljstvo vratiNarudzbuUgostiteljstvo(long racunId)
        {
            string command = " select ID, REDNI_BROJ, STRANKA, ZAPOSLENI, DATUM, R1_2, UKUPNO, " +
                " DATUM_DOSPIJECA, NACIN_PLACANJA, NAPOMENA, PLACENO, VRIJEME " +
                " FROM NARUDZBE_UGOSTITELJSTVO " +
                " WHERE ID = " + racunId;

            DataTable dt = DataManager.ExecuteQuery(Konstante.connString, command, "NARUDZBE_UGOSTITELJSTVO");

            RacunUgostiteljstvo racUgost = new RacunUgostiteljstvo();
            if (dt == null || dt.Rows.Count == 0)
            {
                return racUgost;
            }

            DataRow dr = dt.Rows[0];
            racUgost.ID = racunId;
            racUgost.redniBroj = Convert.ToInt64(dr["REDNI_BROJ"].ToString());
            racUgost.StrankaID = Convert.ToInt64(dr["STRANKA"].ToString());
            racUgost.ZaposleniID = Convert.ToInt64(dr["ZAPOSLENI"].ToString());
            racUgost.datum = Convert.ToDateTime(dr["DATUM"].ToString());
            racUgost.R1_2 = Convert.ToBoolean(dr["R1_2"].ToString());
            racUgost.ukupno = Convert.ToDouble(dr["UKUPNO"].ToString());
            racUgost.DatumDospijeca = Convert.ToDateTime(dr["DATUM_DOSPIJECA"].ToString());
            racUgost.NacinPlacanja = dr["NACIN_PLACANJA"].ToString();
            racUgost.Napomena = dr["NAPOMENA"].ToString();
            racUgost.Placeno = Convert.ToBoolean(dr["PLACENO"].ToString());
            // VRIJEME is read as a date-time, and only its hours, minutes and seconds are kept. A
            // value of 14:05:30 on any date gives TimeSpan 14:05:30.
            DateTime tmp = Convert.ToDateTime(dr["VRIJEME"].ToString());
            racUgost.vrijeme = new TimeSpan(tmp.Hour, tmp.Minute, tmp.Second);

            return racUgost;
        }

        /// <summary>
        /// Pays selected items of a table. It marks the listed items as paid, appends an optional
        /// note to the table's open headers, and then closes each open header of the table that has
        /// no unpaid items left. It returns the three statements, whether or not they were run.
        /// </summary>
        public string[] narudzbaPlacena(long oznakaId, RacunUgostPostavkaNormativ[] postavke,bool returnOnlyCommand=false, string napomenaUpisana="")
        {
            List<string> commands = new List<string>(postavke.Length);

            for (int i = 0; i < postavke.Length; i++)
            {
                // idPostavkeNarudzbe may hold several item ids joined by Konstante.separator.
                // Example: "12", separator, "15", separator gives the ids 12 and 15, and the
                // trailing empty piece is skipped.
                if (postavke[i].idPostavkeNarudzbe != null)
                {
                    string[] splitted = postavke[i].idPostavkeNarudzbe.Split(new string[] { Konstante.separator }, StringSplitOptions.None);
                    foreach (string arrayString in splitted)
                    {
                        if (!string.IsNullOrEmpty(arrayString))
                        {
                            commands.Add(arrayString);
                        }
                    }
                }
            }
            string arrayAsString = Utils.returnCommaSplittedArrayAsString(commands, "", "");
            // Despite its name, the commands list holds item ids, and here they are joined into
            // the IN list.
            string command1 = "UPDATE NARUDZBE_POSTAVKA_NORMATIVI SET PLACENO = 1 WHERE ID IN (" + arrayAsString + ")";

            // A non-empty note gets a leading line break and doubled quotes. An empty note makes
            // CONCAT add nothing, so NAPOMENA stays the same.
            if (!string.IsNullOrEmpty(napomenaUpisana))
            {
                napomenaUpisana = Environment.NewLine + napomenaUpisana.Replace("'", "''");
            }
            // Must run before command2, while the headers still have PLACENO = 0. Otherwise a
            // header closed by command2 would not receive the note.
            string napomena = "update NARUDZBE_UGOSTITELJSTVO SET " +
                "NAPOMENA = CONCAT(NAPOMENA, '" + napomenaUpisana + "') " +
                " where " +
                " PLACENO = 0 AND " +
                " STRANKA = " + oznakaId;

            // Closes a header of this table only when none of its items are unpaid. Because it
            // runs after command1, the items just paid are counted as paid. Example: a header with
            // items 12 and 15, both paid now, is closed, but a header that still has an unpaid
            // item stays open.
            string command2 = "update NARUDZBE_UGOSTITELJSTVO set PLACENO = 1 " +
                "WHERE STRANKA  = " + oznakaId +
                " AND ((SELECT COUNT(*) FROM NARUDZBE_POSTAVKA_NORMATIVI WHERE NARUDZBE_POSTAVKA_NORMATIVI.RACUN = NARUDZBE_UGOSTITELJSTVO.ID AND NARUDZBE_POSTAVKA_NORMATIVI.PLACENO = 0 ) = 0)";

            string[] commands1 = new string[] { command1, napomena, command2 };
            // With returnOnlyCommand the strings are returned without being run, so a caller such
            // as unosNarudzbe can place them in its own batch.
            if (returnOnlyCommand)
            {
                return commands1;
            }

            // The result of running the statements is not checked, and the same array is returned
            // either way.
            DataManager.ExecuteNonQuery(Konstante.connString, commands1,true);

            return commands1;
        }

        /// <summary>
        /// Ids of the earlier orders recorded in NARUDZBE_IZBRISANE as replaced by the given order.
        /// </summary>
        public long[] vratiIzbrisanePovezaneNarudzbe(long idNoveNarudzbe)
        {
            string command = "select ID_STARE_NARUDZBE from NARUDZBE_IZBRISANE WHERE ID_NOVE_NARUDZBE = " + idNoveNarudzbe;
            return DataManager.SelectInts(command);
        }

        /// <summary>
        /// Closes every open order of a table at once. It marks all of the table's open items and
        /// headers as paid, sets IZBRISANO from the flag, and can append a note. When
        /// idNoveNarudzbe is above -1, it first records each closed header as replaced by that
        /// order.
        /// </summary>
        public bool narudzbaPlacena(long oznakaId, out string[] commands, bool returnOnlyCommand=false, bool izbrisano=false, string napomena="", long idNoveNarudzbe=-1)
        {
            string komandaNarudzbeIzbrisane = "";
            // With the default of -1 the link statement stays an empty string and still takes the
            // first slot of the array.
            if(idNoveNarudzbe>-1)
            {
                // Copies the ids of the table's open headers into NARUDZBE_IZBRISANE, paired with
                // the new order id. It must run first, while those headers still match PLACENO =
                // 0.
                komandaNarudzbeIzbrisane = "INSERT INTO NARUDZBE_IZBRISANE (ID_STARE_NARUDZBE, ID_NOVE_NARUDZBE) " +
                    "   SELECT ID , " + idNoveNarudzbe + " FROM " +
                    " NARUDZBE_UGOSTITELJSTVO WHERE PLACENO = 0 AND " +
                    " STRANKA = " + oznakaId;
            }

            if (!string.IsNullOrEmpty(napomena))
            {
                // The note becomes an extra SET clause with a leading comma, which is placed
                // directly into command2 below.
                napomena = " ,NAPOMENA = CONCAT(NAPOMENA, '" + napomena.Replace("'", "''") + "') ";
            }
            // Finds its items through the headers that are still open, so it must run before
            // command2. If the headers were closed first, this subquery would select nothing.
            string command1 = "UPDATE NARUDZBE_POSTAVKA_NORMATIVI SET PLACENO = 1, IZBRISANO = "+Konstante.vratiBoolNoZaBazu(izbrisano)+
                " WHERE RACUN IN (SELECT ID FROM " +
                " NARUDZBE_UGOSTITELJSTVO WHERE PLACENO = 0 AND " +
                " STRANKA = " + oznakaId + ")";

            string command2 = "update NARUDZBE_UGOSTITELJSTVO set PLACENO = 1, IZBRISANO = " + Konstante.vratiBoolNoZaBazu(izbrisano) + napomena+" " +
                "WHERE PLACENO = 0 AND STRANKA = " + oznakaId;

            // The order of the array, link rows then items then headers, keeps each statement's
            // PLACENO = 0 filter matching the rows it needs.
            commands = new string[] { komandaNarudzbeIzbrisane, command1, command2 };

            // With returnOnlyCommand the method returns true without running anything, and
            // commands holds the statements for the caller.
            if(returnOnlyCommand)
            {
                return true;
            }
            return DataManager.ExecuteNonQuery(Konstante.connString, commands, true) > 0;
        }

        /// <summary>
        /// Does the same move as the private prebaciNaStol, but the labels come from
        /// Konstante.GetTranslation, the mover's name is passed in instead of being read from
        /// ZAPOSLENI, and no typed note is added. Returns true when at least one header moved.
        /// </summary>
        public bool prebaciNaStol(long zaposleniId, string zapImePrezime, long oznakaId1, string oznaka1, long oznakaId2, string oznaka2)
        {
            string command = "SELECT N.REDNI_BROJ, Z.ID, Z.IME, Z.PREZIME FROM NARUDZBE_UGOSTITELJSTVO AS N INNER JOIN ZAPOSLENI AS Z ON Z.ID = N.ZAPOSLENI WHERE N.ID IN " +
                " (SELECT ID FROM " +
                " NARUDZBE_UGOSTITELJSTVO where " +
                " PLACENO = 0 AND " +
                " STRANKA = " + oznakaId1 + ") " +
                " ORDER BY	N.REDNI_BROJ";
            DataTable dt = DataManager.ExecuteQuery(Konstante.connString, command, "N");
            string text = Environment.NewLine;
            if (dt.Rows.Count > 0)
            {
                text += Konstante.GetTranslation("Order") + " " + Environment.NewLine;
            }
            foreach (DataRow dr in dt.Rows)
            {
                text += dr[0] + " [" + "(" + dr[1] + ") " + dr[2] + " " + dr[3] + "]" + Environment.NewLine;
            }
            text += Environment.NewLine + oznaka1 + "-->" + oznaka2 + Environment.NewLine + Environment.NewLine + Konstante.GetTranslation("SwitchedBy") + " " + "(" + zaposleniId + ") " + zapImePrezime;
            command = "update NARUDZBE_UGOSTITELJSTVO SET " +
                "STRANKA = " + oznakaId2 +
                ", ZAPOSLENI = " + zaposleniId +
                ", NAPOMENA = CONCAT(NAPOMENA, '" + text.Replace("'", "''") + "') " +
                " where " +
                " PLACENO = 0 AND " +
                " STRANKA = " + oznakaId1;
            return DataManager.ExecuteNonQuery(Konstante.connString, command, true) > 0;
        }

        /// <summary>
        /// A table counts as open when it has at least one header with PLACENO = 0. COUNT always
        /// returns one row, so Rows[0] exists.
        /// </summary>
        public bool provjeriAkoJeStolOtvoren(long stolId)
        {
            string command = "SELECT  COUNT(*) FROM NARUDZBE_UGOSTITELJSTVO " +
                " WHERE NARUDZBE_UGOSTITELJSTVO.PLACENO = 0 AND STRANKA = " + stolId;
            DataTable dt = DataManager.ExecuteQuery(Konstante.connString, command, "OTVORENI");
            return Convert.ToInt32(dt.Rows[0][0].ToString()) == 0 ? false : true;
        }

        /// <summary>
        /// Distinct button names from GUMB_STOLOVI for tables with open orders. It returns an empty
        /// array when there are none.
        /// </summary>
        public string[] vratiSveNaziveGumbovaS_SOtvorenimNarudzbama()
        {
            string q1 = "SELECT DISTINCT GUMB_STOLOVI.GUMB_STOLOVI_NAME " +
                " FROM NARUDZBE_UGOSTITELJSTVO INNER JOIN " +
                "GUMB_STOLOVI ON NARUDZBE_UGOSTITELJSTVO.STRANKA " +
                " = GUMB_STOLOVI.STOL_ID " +
                "WHERE NARUDZBE_UGOSTITELJSTVO.PLACENO = 0";
            DataTable otvoriStolovi = DataManager.ExecuteQuery(Konstante.connString, q1, "OTVORENI_STOLOVI");

            if (otvoriStolovi.Rows.Count == 0)
            {
                return new string[] { };
            }
            string[] svi = new string[otvoriStolovi.Rows.Count];
            for (int i = 0; i < otvoriStolovi.Rows.Count; i++)
            {
                svi[i] = otvoriStolovi.Rows[i][0].ToString();
            }

            return svi;

        }

        /// <summary>
        /// Distinct names of all buttons in GUMB_STOLOVI, whether or not their tables are open. It
        /// returns an empty array when the table is empty.
        /// </summary>
        public string[] vratiSveNaziveGumbova()
        {
            string q1 = "SELECT DISTINCT GUMB_STOLOVI.GUMB_STOLOVI_NAME " +
        " FROM " +
        "GUMB_STOLOVI ";
            DataTable otvoriStolovi = DataManager.ExecuteQuery(Konstante.connString, q1, "GUMB_STOL");

            if (otvoriStolovi.Rows.Count == 0)
            {
                return new string[] { };
            }
            string[] svi = new string[otvoriStolovi.Rows.Count];
            for (int i = 0; i < otvoriStolovi.Rows.Count; i++)
            {
                svi[i] = otvoriStolovi.Rows[i][0].ToString();
            }

            return svi;

        }

        /// <summary>
        /// Loads all unpaid items of a table, with tax columns, seat and add-ons. Unlike
        /// vratiPostavkeNarudzbe, it traps failures. Any exception outside the inner handlers makes
        /// it return null with the message in error. A failed tax-rate read is logged, replaced by
        /// the product's tax group rates and reported in error, while the array is still returned.
        /// </summary>
        public RacunUgostPostavkaNormativ[] vratiPostavkeNarudzbeWebService(long stolNarudbzaOznaka, out string error)
        {
            error = string.Empty;
            try
            {
                string command = "select RPN.ID, RPN.RACUN, RPN.NORMATIV_ID, RPN.MENU_ID, N.NAZIV, N.JEDINICA_MJERE, RPN.CIJENA, " +
                    " RPN.KOLICINA, RPN.POPUST, RPN.CIJENA_UKUPNO , RPN.PLACENO, NAR.REDNI_BROJ, NAR.DATUM, NAR.VRIJEME, RPN.SLIJED, RPN.STOLICA, " +
                    " RPN.STOPA_PDV, RPN.STOPA_PNP, RPN.OSLOBODJENO_PDV, RPN.NEOPOREZIVO" +
                    " FROM " +
                    " NORMATIVI AS N INNER JOIN (NARUDZBE_POSTAVKA_NORMATIVI AS RPN INNER " +
                    " JOIN NARUDZBE_UGOSTITELJSTVO AS NAR ON RPN.RACUN =  NAR.ID) ON N.ID = RPN.NORMATIV_ID " +
                    " WHERE NAR.STRANKA = " + stolNarudbzaOznaka + " and RPN.PLACENO = 0";
                DataTable dt = DataManager.ExecuteQuery(Konstante.connString, command, "NARUDZBE_POSTAVKA_NORMATIVI");
                RacunUgostPostavkaNormativ[] postavke = new RacunUgostPostavkaNormativ[dt.Rows.Count];
                for (int i = 0; i < postavke.Length; i++)
                {
                    DataRow dr = dt.Rows[i];
                    RacunUgostPostavkaNormativ post = new RacunUgostPostavkaNormativ();
                    post.id = Convert.ToInt64(dr["ID"].ToString());
                    post.racunId = Convert.ToInt64(dr["RACUN"].ToString());
                    post.sifraNormativa = Convert.ToInt64(dr["NORMATIV_ID"].ToString());
                    // An empty or non-numeric MENU_ID leaves sifraMenija at 0 instead of throwing.
                    long.TryParse(dr["MENU_ID"].ToString(), out post.sifraMenija);
                    post.cijena = Convert.ToDouble(dr["CIJENA"].ToString());
                    post.kolicina = Convert.ToDouble(dr["KOLICINA"].ToString());
                    post.popust = Convert.ToDouble(dr["POPUST"].ToString());
                    post.svota = Convert.ToDouble(dr["CIJENA_UKUPNO"].ToString());
                    post.jedicaMjere = dr["JEDINICA_MJERE"].ToString();
                    post.naziv = dr["NAZIV"].ToString();
                    // If PLACENO cannot be parsed, placeno is set to false, matching the
                    // RPN.PLACENO = 0 filter.
                    bool.TryParse(dr["PLACENO"].ToString(), out post.placeno);

					try
					{
						post.stopaPDV = Convert.ToDouble(dr["STOPA_PDV"].ToString());
						post.stopaPNP = Convert.ToDouble(dr["STOPA_PNP"].ToString());
					}
					catch (Exception ex)
					{
					
                        // error is assigned with = rather than +=, so when several rows fail only
                        // the last row's details remain. The details convert the row's columns
                        // again, so a bad value among them throws to the outer handler, which
                        // returns null.
                        error = string.Concat(ex.Message, Environment.NewLine, "post.id =" ,Convert.ToInt64(dr["ID"].ToString()) ,Environment.NewLine 
                        , "post.racunId =" , Convert.ToInt64(dr["RACUN"].ToString()),Environment.NewLine
                        , "post.sifraNormativa =" , Convert.ToInt64(dr["NORMATIV_ID"].ToString()),Environment.NewLine
                        , "post.sifraMenija = " , post.sifraMenija,Environment.NewLine
                        , "post.cijena =" , Convert.ToDouble(dr["CIJENA"].ToString()),Environment.NewLine
                        , "post.kolicina =" , Convert.ToDouble(dr["KOLICINA"].ToString()),Environment.NewLine
                        , "post.popust =" , Convert.ToDouble(dr["POPUST"].ToString()),Environment.NewLine
                        , "post.svota =" , Convert.ToDouble(dr["CIJENA_UKUPNO"].ToString()),Environment.NewLine
                        , "post.jedicaMjere =" , dr["JEDINICA_MJERE"].ToString(),Environment.NewLine
                        , "post.naziv =" , dr["NAZIV"].ToString(),Environment.NewLine
                        , "post.placeno =" , Convert.ToBoolean(dr["PLACENO"].ToString()).ToString(),Environment.NewLine
                        );

                        Konstante.loggerAlmeNix.Error("post.id =" + Convert.ToInt64(dr["ID"].ToString()));
                        Konstante.loggerAlmeNix.Error("post.racunId =" + Convert.ToInt64(dr["RACUN"].ToString()));
                        Konstante.loggerAlmeNix.Error("post.sifraNormativa =" + Convert.ToInt64(dr["NORMATIV_ID"].ToString()));
                        Konstante.loggerAlmeNix.Error("post.sifraMenija = " + post.sifraMenija);
                        Konstante.loggerAlmeNix.Error("post.cijena =" + Convert.ToDouble(dr["CIJENA"].ToString()));
                        Konstante.loggerAlmeNix.Error("post.kolicina =" + Convert.ToDouble(dr["KOLICINA"].ToString()));
                        Konstante.loggerAlmeNix.Error("post.popust =" + Convert.ToDouble(dr["POPUST"].ToString()));
                        Konstante.loggerAlmeNix.Error("post.svota =" + Convert.ToDouble(dr["CIJENA_UKUPNO"].ToString()));
                        Konstante.loggerAlmeNix.Error("post.jedicaMjere =" + dr["JEDINICA_MJERE"].ToString());
                        Konstante.loggerAlmeNix.Error("post.naziv =" + dr["NAZIV"].ToString());
                        Konstante.loggerAlmeNix.Error("post.placeno =" + Convert.ToBoolean(dr["PLACENO"].ToString()).ToString());

                        // The fallback rates come from the product's tax group. The second
                        // argument to vratiNormativ is passed as false.
                        Normativ nor = this.normativiManager.vratiNormativ(post.sifraNormativa, false);

                        post.stopaPDV = nor.poreznaGrupaObject.Pdv;
                        post.stopaPNP = nor.poreznaGrupaObject.Pnp;
                        Konstante.loggerAlmeNix.Error("vratiPostavkeNarudzbeWebService_eInner", ex);
                        if (ex.InnerException != null)
                        {
                            Konstante.loggerAlmeNix.Error("vratiPostavkeNarudzbeWebService_eInner-inner", ex.InnerException);
                        }
					}

                    try
                    {
                        int stolicaId = Convert.ToInt32(dr["STOLICA"].ToString());
                        // Fills the shared seat cache from the database when it is null or empty.
                        // Later calls and the other readers then reuse it.
                        if (FormUgostiteljstvo.stoliceIzBaze == null || FormUgostiteljstvo.stoliceIzBaze.Count == 0)
                        {
                            FormUgostiteljstvo.stoliceIzBaze = new StoliceManager().vratiStolice();
                        }

                        if (FormUgostiteljstvo.stoliceIzBaze.ContainsKey(stolicaId))
                        {
                            post.stolica = FormUgostiteljstvo.stoliceIzBaze[stolicaId];
                        }
                        else
                        {
                            post.stolica = new Stolica() { id = stolicaId, stolId = 1, pozicija = stolicaId, naziv = Konstante.GetTranslation("Seat") + " " + stolicaId };
                            new StoliceManager().dodajStolicu(post.stolica);
                            FormUgostiteljstvo.stoliceIzBaze.Add(post.stolica.id, post.stolica);
                        }
                    }
                    catch
                    {
                        // Any failure here, such as a non-numeric STOLICA, gives a placeholder
                        // seat whose fields are -1 and whose name is empty.
                        post.stolica = new Stolica() { id = -1, stolId = -1, pozicija = -1, naziv = "" };
                    }

                    post.oslobodjenoPoreza = Convert.ToBoolean(dr["OSLOBODJENO_PDV"].ToString());
                    post.neoporezivo = Convert.ToBoolean(dr["NEOPOREZIVO"].ToString());

                    post.redniBrojNarudzbe = Convert.ToInt64(dr["REDNI_BROJ"].ToString());
                    post.datumNarudzbe = Convert.ToDateTime(dr["DATUM"].ToString());
                    post.vrijemeNarudzbe = Utils.returnTimeSpanFromDateTime(dr["VRIJEME"].ToString());
                    try
                    {
                        // A SLIJED that cannot be converted leaves the default slijed.
                        post.slijed = Convert.ToInt32(dr["SLIJED"].ToString());
                    }
                    catch
                    {
                    }
                    // Stays null when the item has no add-ons.
                    post.dodaciNaziv = this.vratiDodatkeZaStavkuNarudzbe(post.id);
                    postavke[i] = post;
                }
                return postavke;
            }
            catch (Exception w)
            {
                error += "vratiPostavkeNarudzbeWebService-inner" + w.Message + Environment.NewLine;
                Konstante.loggerAlmeNix.Error("vratiPostavkeNarudzbeWebService", w);
                if (w.InnerException != null)
                {
                    error += "vratiPostavkeNarudzbeWebService-inner" + w.InnerException.Message + Environment.NewLine;
                    Konstante.loggerAlmeNix.Error("vratiPostavkeNarudzbeWebService-inner", w.InnerException);
                }
                return null;
            }
        }

        /// <summary>
        /// Returns the NAPOMENA of the table's open order through DataManager.SelectString.
        /// </summary>
        public string vratiNapomenuNarudzbe(long stolNarudbzaOznaka)
        {
            string command = "select  NAR.NAPOMENA FROM " +
                " NARUDZBE_UGOSTITELJSTVO AS NAR " +
                " WHERE NAR.STRANKA = " + stolNarudbzaOznaka + " and NAR.PLACENO = 0";
            return DataManager.SelectString(command);
        }

        /// <summary>
        /// Same mapping as vratiPostavkeNarudzbeWebService, but without the tax columns, without
        /// refilling the seat cache, and without an outer handler. A bad value in the unguarded
        /// conversions throws to the caller.
        /// </summary>
        public RacunUgostPostavkaNormativ[] vratiPostavkeNarudzbe(long stolNarudbzaOznaka)
        {
            string command = "select RPN.ID, RPN.RACUN, RPN.NORMATIV_ID, RPN.MENU_ID, N.NAZIV, N.JEDINICA_MJERE, RPN.CIJENA, " +
                " RPN.KOLICINA, RPN.POPUST, RPN.CIJENA_UKUPNO , RPN.PLACENO, NAR.REDNI_BROJ, NAR.DATUM, NAR.VRIJEME, RPN.SLIJED, RPN.STOLICA" +
                " FROM " +
                " NORMATIVI AS N INNER JOIN (NARUDZBE_POSTAVKA_NORMATIVI AS RPN INNER " +
                " JOIN NARUDZBE_UGOSTITELJSTVO AS NAR ON RPN.RACUN =  NAR.ID) ON N.ID = RPN.NORMATIV_ID " +
                " WHERE NAR.STRANKA = " + stolNarudbzaOznaka + " and RPN.PLACENO = 0";
            DataTable dt = DataManager.ExecuteQuery(Konstante.connString, command, "NARUDZBE_POSTAVKA_NORMATIVI");
            RacunUgostPostavkaNormativ[] postavke = new RacunUgostPostavkaNormativ[dt.Rows.Count];
            for (int i = 0; i < postavke.Length; i++)
            {
                DataRow dr = dt.Rows[i];
                RacunUgostPostavkaNormativ post = new RacunUgostPostavkaNormativ();
                post.id = Convert.ToInt64(dr["ID"].ToString());
                post.racunId = Convert.ToInt64(dr["RACUN"].ToString());
                post.sifraNormativa = Convert.ToInt64(dr["NORMATIV_ID"].ToString());
                long.TryParse(dr["MENU_ID"].ToString(), out post.sifraMenija);
                post.cijena = Convert.ToDouble(dr["CIJENA"].ToString());
                post.kolicina = Convert.ToDouble(dr["KOLICINA"].ToString());
                post.popust = Convert.ToDouble(dr["POPUST"].ToString());
                post.svota = Convert.ToDouble(dr["CIJENA_UKUPNO"].ToString());
                post.jedicaMjere = dr["JEDINICA_MJERE"].ToString();
                post.naziv = dr["NAZIV"].ToString();
                post.placeno = Convert.ToBoolean(dr["PLACENO"].ToString());
                post.redniBrojNarudzbe = Convert.ToInt64(dr["REDNI_BROJ"].ToString());
                post.datumNarudzbe = Convert.ToDateTime(dr["DATUM"].ToString());
                post.vrijemeNarudzbe = Utils.returnTimeSpanFromDateTime(dr["VRIJEME"].ToString());
                try
                {
                    post.slijed = Convert.ToInt32(dr["SLIJED"].ToString());
                }
                catch
                {
                }
                try
                {
                    // If stoliceIzBaze has not been loaded, the lookup throws, and the handler
                    // below gives the placeholder seat.
                    int stolicaId = Convert.ToInt32(dr["STOLICA"].ToString());
                    if (FormUgostiteljstvo.stoliceIzBaze.ContainsKey(stolicaId))
                    {
                        post.stolica = FormUgostiteljstvo.stoliceIzBaze[stolicaId];
                    }
                    else
                    {
                        post.stolica = new Stolica() { id = stolicaId, stolId = 1, pozicija = stolicaId, naziv = Konstante.GetTranslation("Seat") + " " + stolicaId };
                        new StoliceManager().dodajStolicu(post.stolica);
                        FormUgostiteljstvo.stoliceIzBaze.Add(post.stolica.id, post.stolica);
                    }
                }
                catch
                {
                    post.stolica = new Stolica() { id = -1, stolId = -1, pozicija = -1, naziv = "" };
                }

                post.dodaciNaziv = this.vratiDodatkeZaStavkuNarudzbe(post.id);
                postavke[i] = post;
            }
            return postavke;
        }


        /// <summary>
        /// Sum of CIJENA_UKUPNO over the table's unpaid items, which is the amount still owed on
        /// the table.
        /// </summary>
        public double vratiIznosStola(long stolNarudbzaOznaka)
        {
            string command = "select sum(RPN.CIJENA_UKUPNO) FROM " +
                " NARUDZBE_POSTAVKA_NORMATIVI AS RPN INNER " +
                " JOIN NARUDZBE_UGOSTITELJSTVO AS NAR ON RPN.RACUN = NAR.ID  " +
                " WHERE NAR.STRANKA = " + stolNarudbzaOznaka + " and RPN.PLACENO = 0";
           return  DataManager.SelectDouble(command);
        }

        /// <summary>
        /// Reads one item by its id with all tax and seat fields. If no row matches, Rows[0]
        /// throws.
        /// </summary>
        public RacunUgostPostavkaNormativ vratiPostavkeNarudzbeUgostPoIdPostavke(long postavkaId)
        {
            string command = "select RPN.ID, RPN.RACUN, RPN.NORMATIV_ID, RPN.MENU_ID, N.NAZIV, N.JEDINICA_MJERE, RPN.CIJENA, " +
                " RPN.KOLICINA, RPN.POPUST, RPN.CIJENA_UKUPNO , RPN.PLACENO, NAR.REDNI_BROJ, NAR.DATUM, NAR.VRIJEME, RPN.SLIJED, RPN.STOLICA, RPN.STOPA_PDV, RPN.STOPA_PNP, RPN.OSLOBODJENO_PDV, RPN.NEOPOREZIVO" +
                " FROM " +
                " NORMATIVI AS N INNER JOIN (NARUDZBE_POSTAVKA_NORMATIVI AS RPN INNER " +
                " JOIN NARUDZBE_UGOSTITELJSTVO AS NAR ON RPN.RACUN =  NAR.ID) ON N.ID = RPN.NORMATIV_ID " +
                " WHERE RPN.ID = " + postavkaId;
            DataTable dt = DataManager.ExecuteQuery(Konstante.connString, command, "NARUDZBE_POSTAVKA_NORMATIVI");
            DataRow dr = dt.Rows[0];
            RacunUgostPostavkaNormativ post = new RacunUgostPostavkaNormativ();
            post.id = Convert.ToInt64(dr["ID"].ToString());
            post.racunId = Convert.ToInt64(dr["RACUN"].ToString());
            post.sifraNormativa = Convert.ToInt64(dr["NORMATIV_ID"].ToString());
            long.TryParse(dr["MENU_ID"].ToString(), out post.sifraMenija);
            post.cijena = Convert.ToDouble(dr["CIJENA"].ToString());
            post.kolicina = Convert.ToDouble(dr["KOLICINA"].ToString());
            post.popust = Convert.ToDouble(dr["POPUST"].ToString());
            post.svota = Convert.ToDouble(dr["CIJENA_UKUPNO"].ToString());
            post.jedicaMjere = dr["JEDINICA_MJERE"].ToString();
            post.naziv = dr["NAZIV"].ToString();
            post.placeno = Convert.ToBoolean(dr["PLACENO"].ToString());
            post.redniBrojNarudzbe = Convert.ToInt64(dr["REDNI_BROJ"].ToString());
            post.datumNarudzbe = Convert.ToDateTime(dr["DATUM"].ToString());
            post.vrijemeNarudzbe = Utils.returnTimeSpanFromDateTime(dr["VRIJEME"].ToString());
            post.stopaPDV = Convert.ToDouble(dr["STOPA_PDV"].ToString());
            post.stopaPNP = Convert.ToDouble(dr["STOPA_PNP"].ToString());
            post.oslobodjenoPoreza = Convert.ToBoolean(dr["OSLOBODJENO_PDV"].ToString());
            post.neoporezivo = Convert.ToBoolean(dr["NEOPOREZIVO"].ToString());
            try
            {
                post.slijed = Convert.ToInt32(dr["SLIJED"].ToString());
            }
            catch
            {
            }
            try
            {
                int stolicaId = Convert.ToInt32(dr["STOLICA"].ToString());
                if (FormUgostiteljstvo.stoliceIzBaze.ContainsKey(stolicaId))
                {
                    post.stolica = FormUgostiteljstvo.stoliceIzBaze[stolicaId];
                }
                else
                {
                    post.stolica = new Stolica() { id = stolicaId, stolId = 1, pozicija = stolicaId, naziv = Konstante.GetTranslation("Seat") + " " + stolicaId };
                    new StoliceManager().dodajStolicu(post.stolica);
                    FormUgostiteljstvo.stoliceIzBaze.Add(post.stolica.id, post.stolica);
                }
            }
            catch
            {
                post.stolica = new Stolica() { id = -1, stolId = -1, pozicija = -1, naziv = "" };
            }
            return post;
        }

        /// <summary>
        /// Items of one order header, paid ones included. Menu, seat and tax fields are not read.
        /// Unlike the other readers, a bad SLIJED throws here.
        /// </summary>
        public RacunUgostPostavkaNormativ[] vratiPostavkeNarudzbeUgost(long racunId)
        {
            string command = "select RPN.ID, RPN.RACUN, RPN.NORMATIV_ID, N.NAZIV, N.JEDINICA_MJERE, RPN.CIJENA, " +
                " RPN.KOLICINA, RPN.POPUST, RPN.CIJENA_UKUPNO , RPN.PLACENO, RPN.SLIJED" +
                " FROM NORMATIVI AS N INNER JOIN NARUDZBE_POSTAVKA_NORMATIVI AS RPN ON N.ID = RPN.NORMATIV_ID " +
                " WHERE RPN.RACUN = " + racunId;
            DataTable dt = DataManager.ExecuteQuery(Konstante.connString, command, "NARUDZBE_POSTAVKA_NORMATIVI");
            RacunUgostPostavkaNormativ[] postavke = new RacunUgostPostavkaNormativ[dt.Rows.Count];
            for (int i = 0; i < postavke.Length; i++)
            {
                DataRow dr = dt.Rows[i];
                RacunUgostPostavkaNormativ post = new RacunUgostPostavkaNormativ();
                post.id = Convert.ToInt64(dr["ID"].ToString());
                post.racunId = Convert.ToInt64(dr["RACUN"].ToString());
                post.sifraNormativa = Convert.ToInt64(dr["NORMATIV_ID"].ToString());
                post.cijena = Convert.ToDouble(dr["CIJENA"].ToString());
                post.kolicina = Convert.ToDouble(dr["KOLICINA"].ToString());
                post.popust = Convert.ToDouble(dr["POPUST"].ToString());
                post.svota = Convert.ToDouble(dr["CIJENA_UKUPNO"].ToString());
                post.jedicaMjere = dr["JEDINICA_MJERE"].ToString();
                post.naziv = dr["NAZIV"].ToString();
                post.placeno = Convert.ToBoolean(dr["PLACENO"].ToString());
                post.slijed = Convert.ToInt32(dr["SLIJED"].ToString());
                post.dodaciNaziv = vratiDodatkeZaStavkuNarudzbe(post.id);
                postavke[i] = post;
            }
            return postavke;
        }

        /// <summary>
        /// Add-on names of one item, ordered by the link row's id so that they keep the order in
        /// which they were inserted. The list is empty when the item has none.
        /// </summary>
        public List<string> vratiDodatkeZaStavkuNarudzbeAsList(long stavkaId)
        {
            string command = "SELECT DODATAK FROM NORMATIVI_DODACI_POSTAVKE_NARUDZBE " +
                " INNER JOIN NORMATIVI_DODACI ON NORMATIVI_DODACI.ID = ID_DODATKA " +
                " WHERE ID_POSTAVKE_NARUDZBE = " + stavkaId + "  ORDER BY NORMATIVI_DODACI_POSTAVKE_NARUDZBE.ID";

            DataTable dt = DataManager.ExecuteQuery(Konstante.connString, command, "DODACI");
            List<string> ret = new List<string>();
            foreach (DataRow dr in dt.Rows)
            {
                ret.Add(dr["DODATAK"].ToString());
            }
            return ret;
        }

        /// <summary>
        /// Converts an empty result to null, so callers must check for null rather than for an
        /// empty array.
        /// </summary>
        public string[] vratiDodatkeZaStavkuNarudzbe(long stavkaId)
        {
            List<string> ret = vratiDodatkeZaStavkuNarudzbeAsList(stavkaId);
            if(ret.Count>0)
                return ret.ToArray();
            return null;
        }

        /// <summary>
        /// Next order number. PodaciOTvrtci.brojeviRacunaDnevno decides whether numbering restarts
        /// each day or each calendar year. Example: daily numbering with a highest number of 41
        /// today gives 42, and a day with no orders gives 1 because MAX returns NULL.
        /// </summary>
        public long vratiSljedeciRedniBrojRacunaUDanu(DateTime datum)
        {
            //ovdje promjena za brojeve racuna dnevno/godisnje
            if (PodaciOTvrtci.brojeviRacunaDnevno)
            {
                string command = "select max(REDNI_BROJ) from NARUDZBE_UGOSTITELJSTVO where DATUM BETWEEN  " +
                    Konstante.vratiDatumZaBazuSaSatomPocetakDana(datum) + " and " + Konstante.vratiDatumZaBazuSaSatomKrajDana(datum);
                DataTable dt = DataManager.ExecuteQuery(Konstante.connString, command, "NARUDZBE_UGOSTITELJSTVO");
                if (dt == null || dt.Rows == null || dt.Rows[0] == null || dt.Rows[0][0] == null || dt.Rows[0][0].ToString() == string.Empty)
                {
                    return 1;
                }
                string s_max = dt.Rows[0][0].ToString();
                return Convert.ToInt64(s_max) + 1;
            }
            else
            {
                // Yearly numbering searches from the start of 1 January to the end of 31 December
                // of the given date's year.
                string command = "select max(REDNI_BROJ) from NARUDZBE_UGOSTITELJSTVO where DATUM BETWEEN  " +
                    Konstante.vratiDatumZaBazuSaSatomPocetakDana(new DateTime(datum.Year, 1, 1)) + " and " + Konstante.vratiDatumZaBazuSaSatomKrajDana(new DateTime(datum.Year, 12, 31));
                DataTable dt = DataManager.ExecuteQuery(Konstante.connString, command, "NARUDZBE_UGOSTITELJSTVO");
                if (dt == null || dt.Rows == null || dt.Rows[0] == null || dt.Rows[0][0] == null || dt.Rows[0][0].ToString() == string.Empty)
                {
                    return 1;
                }
                string s_max = dt.Rows[0][0].ToString();
                return Convert.ToInt64(s_max) + 1;
            }
        }

        /// <summary>
        /// Next header id as the highest existing ID plus one, or 1 when the table is empty.
        /// </summary>
        public long vratiSljedeciRacunID()
        {
            string command = "select max(ID) from NARUDZBE_UGOSTITELJSTVO";
            DataTable dt = DataManager.ExecuteQuery(Konstante.connString, command, "NARUDZBE_UGOSTITELJSTVO");
            if (dt == null || dt.Rows == null || dt.Rows[0] == null || dt.Rows[0][0] == null || dt.Rows[0][0].ToString() == string.Empty)
            {
                return 1;
            }
            string s_max = dt.Rows[0][0].ToString();
            return Convert.ToInt64(s_max) + 1;
        }

        /// <summary>
        /// Next item id as the highest existing ID plus one, or 1 when the table is empty.
        /// razdvojiStavkeNarudzbe counts upward from this value.
        /// </summary>
        public long vratiSljedeciRacunPostavkaID()
        {
            string command = "select max(ID) from NARUDZBE_POSTAVKA_NORMATIVI";
            DataTable dt = DataManager.ExecuteQuery(Konstante.connString, command, "NARUDZBE_POSTAVKA_NORMATIVI");
            if (dt == null || dt.Rows == null || dt.Rows[0] == null || dt.Rows[0][0] == null || dt.Rows[0][0].ToString() == string.Empty)
            {
                return 1;
            }
            string s_max = dt.Rows[0][0].ToString();
            return Convert.ToInt64(s_max) + 1;
        }
        #endregion


        #region private methods

        /// <summary>
        /// Parses a whole number with the invariant culture and gives it back in invariant form, so
        /// only the normalized number ends up in SQL. Example: " 42 " gives "42" and "-7" gives
        /// "-7", while "4.2" or "abc" give false with broj set to null.
        /// </summary>
        private static bool pokusajVratitiBroj(string vrijednost, out string broj)
        {
            long rezultat;
            bool ok = long.TryParse(vrijednost, NumberStyles.Integer, CultureInfo.InvariantCulture, out rezultat);
            broj = ok ? rezultat.ToString(CultureInfo.InvariantCulture) : null;
            return ok;
        }

        private PoreznaGrupa nadjiPoreznuGrupu(long poreznaGrupaId)
        {
            for (int i = 0; i < porezneGrupe.Length; i++)
            {
                if (porezneGrupe[i].Id == poreznaGrupaId)
                {
                    return porezneGrupe[i];
                }
            }
            return null;
        }
        
        #endregion
    }
}
