/*
 * Keeps the price-change register (table ZAPISNIK_O_PROMJENI_CIJENE): it builds SQL by string
 * concatenation, runs it through DataManager and returns DataTables, sums or single values. Each
 * register row stores the old and new price, quantity and a charge amount (SVOTA_ZA_ZADUZENJE),
 * plus a localized description linking it to a bill, a receipt or a price list. Record ids come
 * from a static counter seeded once from max(ZAPISNIK_ID), and yearly ordinals come from
 * max(REDNI_BROJ) combined with an instance counter. Many methods can return commands instead of
 * running them, so callers can batch inserts and their matching storno entries (through
 * KnjigaPopisaManager) into one ExecuteNonQuery call. Reuse one manager instance across such a
 * batch, because its counters and current/next fields carry the numbering from one unexecuted
 * command to the next.
 */
#pragma warning disable 649
using System;
using System.Collections.Generic;
using System.Data;
using AlmeNix.Fiskalizacija;

namespace AlmeNix
{
    public class ZapisnikOPromjeniCijeneManager
    {

        /// <summary>
        /// Table used by most queries here; the id and ordinal helpers near the end spell the name
        /// out instead.
        /// </summary>
        private String tableName = "ZAPISNIK_O_PROMJENI_CIJENE";

        /// <summary>
        /// Returns every register row, in no particular order.
        /// </summary>
        public DataTable VratiZapisnike()
        {
            String command = "select * from " + tableName;
            return DataManager.ExecuteQuery(Konstante.connString, command, tableName);
        }
        
        /// <summary>
        /// Selects rows whose DATUM lies between the start and end of the given day, as formatted
        /// by the Konstante helpers.
        /// </summary>
        public DataTable VratiZapisnikeNaDatum(DateTime datum)
        {
            string command = "select * from " + tableName + " where DATUM BETWEEN " + Konstante.vratiDatumZaBazuSaSatomPocetakDana(datum) + " AND " + Konstante.vratiDatumZaBazuSaSatomKrajDana(datum);

            return DataManager.ExecuteQuery(Konstante.connString, command, tableName);

        }

        /// <summary>
        /// Passed into KnjigaPopisaManager.upisiIliIzmjeniStorno as the id and ordinal to use for
        /// the next storno; -1 means none has been derived yet on this instance.
        /// </summary>
        public long nextId = -1;
        public long nextRedniBroj = -1;

        /// <summary>
        /// Receive the id and ordinal of the last storno written through this instance; when set,
        /// the next pair is derived as these plus one.
        /// </summary>
        public long currentId = -1;
        public long currentRedniBroj = -1;

        /// <summary>
        /// Renumbers REDNI_BROJ for one year from 1 in DATUM order by updating through a CTE that
        /// uses ROW_NUMBER. For example, rows dated 5 Mar, 2 Jan and 1 Feb get 3, 1 and 2. Returns
        /// true when at least one row changed.
        /// </summary>
        public bool poredajRedneBrojeveZaGodinu(int godina)
        {
            DateTime dateTime = new DateTime(godina, 1, 1);
            // The range spans 1 Jan to 31 Dec; the day-start and day-end helpers then widen both
            // ends to whole days.
            DateTime dateTime2 = new DateTime(godina, 12, 31, 23, 59, 59);

            string command = " With TEMP as (SELECT REDNI_BROJ, ROW_NUMBER() OVER(ORDER BY DATUM) AS RowNumber  FROM " 
                + tableName + " where DATUM BETWEEN " + Konstante.vratiDatumZaBazuSaSatomPocetakDana(dateTime) + " and " + Konstante.vratiDatumZaBazuSaSatomKrajDana(dateTime2)
                    + ") UPDATE TEMP SET REDNI_BROJ = RowNumber";

            return DataManager.ExecuteNonQuery(Konstante.connString, command, true) > 0;

        }

        /// <summary>
        /// Ordinal and charge amount of each row on one day, sorted by ordinal.
        /// </summary>
        public DataTable VratiRedniBrojISvotuZaZaduzenjeNaDatum(DateTime datum)
        {
            string command = "select REDNI_BROJ, SVOTA_ZA_ZADUZENJE from " + tableName
                + " where DATUM BETWEEN " + Konstante.vratiDatumZaBazuSaSatomPocetakDana(datum) + " and " + Konstante.vratiDatumZaBazuSaSatomKrajDana(datum)
                + " ORDER BY REDNI_BROJ";
            return DataManager.ExecuteQuery(Konstante.connString, command, tableName);
        }

        /// <summary>
        /// Rebuilds the discount rows for a date range. It deletes the existing bill-linked
        /// discount rows, then adds one insert per bill material line returned by
        /// RacunPostavkaMaterijaliManager. The delete and all inserts run in one ExecuteNonQuery
        /// call. Any exception is logged and gives false.
        /// </summary>
        public bool RekreirajZapisnikeZaPopustNaRacunu(DateTime datumOd, DateTime datumDo) {

            try
            {
                List<string> commands = new List<string>();

                // Rows are matched as discount rows only by the text 'popust' in OPIS and a
                // RACUN_ID other than -1; rows whose description lacks that word stay in place.
                string command = "delete from " + tableName + "   WHERE  RACUN_ID <>-1 and OPIS LIKE '%popust%'"
                    + " and DATUM BETWEEN  " + Konstante.vratiDatumZaBazuSaSatomPocetakDana(datumOd) + " and " +Konstante.vratiDatumZaBazuSaSatomKrajDana(datumDo);

                commands.Add(command);
                
                RacunPostavkaMaterijaliManager postavke = new RacunPostavkaMaterijaliManager();
                RacunPostavkaMaterijal[] racunPostavke = postavke.VratiRacunPostavkeMaterijalaKaoObjekteSaNazivomIinternimMaterijalObjektom(datumOd, 
                    datumDo, true);

                foreach (RacunPostavkaMaterijal rpm in racunPostavke) {

                    PromjenaCijeneObjekt pco = new PromjenaCijeneObjekt();
                    pco.materijalId = rpm.MaterijalID;
                    pco.materijalOpis = rpm.Naziv;
                    // Unit prices come from dividing line totals by quantity, e.g. 20.00 / 2 =
                    // 10.00 for the old price and 18.00 / 2 = 9.00 for the new one.
                    pco.staraCijena = (rpm.CijenaSPDV/rpm.Kolicina);
                    pco.novaCijena = (rpm.CijenaUkupnoSPDViPopustom / rpm.Kolicina);
                    pco.trenutnaKolicina = rpm.Kolicina;
                    pco.racunId = rpm.RacunID;
                    pco.popust = rpm.Popust;
                    // Both terms are rounded line totals, with and without the discount. For
                    // example, a total of 18.00 for 2 pieces at 10.00 gives 18.00
                    // - 20.00 = -2.00.
                    pco.razlikaZaZaduzenje = Konstante.zaokruzi(rpm.CijenaUkupnoSPDViPopustom) - Konstante.zaokruzi(rpm.CijenaSPDV);                    
                    pco.razlikaZbogOslobodjenoPlacanjaPDVa = rpm.oslobodjenjePDV;
                    // The bill date becomes the row's DATUM in vratiUnosZapisnikaCommand.
                    pco.datumIzmjeneIliCjenika = rpm.datumRacuna;

                    long zapisnikId;
                    // None of these inserts has run yet. Distinct ids and ordinals still come out
                    // because each call advances the static id and the instance redniBroj counter
                    // instead of relying only on the database maximum.
                    commands.Add(vratiUnosZapisnikaCommand(pco, out zapisnikId));

                }
                
                // The affected count includes the deleted rows plus the inserted ones, so true
                // means more than one row was touched in total.
                return DataManager.ExecuteNonQuery(Konstante.connString, commands.ToArray(), true) > 1;

            }
            catch (Exception e)
            {
                Konstante.loggerAlmeNix.Error("RekreirajZapisnikeZaPopustNaRacunu" , e);
                return false;
            }

        }

        /// <summary>
        /// Sums the charge amounts of bill-linked discount rows, joined to RACUN and filtered by
        /// payment method and bill type. The result is negated, because a discount row stores new
        /// minus old, which is negative: a sum of -2.00 is returned as 2.00. Any error, including a
        /// NULL sum when no rows match, is caught and gives 0.
        /// </summary>
        public double VratiIznosPopustaNaDatum(DateTime datumOd, DateTime datumDo, bool samoVirman, bool sveOsimVirmana, bool samoMP, bool samoVP)
        {

            try
            {
                string filterOne = "";
                // Only one of the two payment flags set picks a filter: VIRMAN only, or everything
                // except VIRMAN. When both flags are equal, no payment filter is added.
                if (samoVirman && !sveOsimVirmana)
                {
                    filterOne = " RACUN.NACIN_PLACANJA = '" + Konstante.nacinaPlacanjaVIRMAN + "' AND ";
                }
                else if (!samoVirman & sveOsimVirmana)
                {
                    filterOne = " RACUN.NACIN_PLACANJA <> '" + Konstante.nacinaPlacanjaVIRMAN + "' AND ";
                }

                string filterTwo = "";
                // Same scheme for bill type: samoMP alone gives R1_2=0, samoVP alone gives R1_2=1,
                // and equal flags add no filter.
                if (samoMP && !samoVP)
                {
                    filterTwo = " RACUN.R1_2=0 AND ";
                }
                else if (!samoMP & samoVP)
                {
                    filterTwo = " RACUN.R1_2=1 AND ";
                }
                String command = "select SUM( SVOTA_ZA_ZADUZENJE) from "
                    + tableName + " INNER JOIN RACUN ON RACUN.ID = RACUN_ID  WHERE "+filterOne+ filterTwo
                        +" RACUN_ID <>-1 and OPIS LIKE '%popust%' and " + tableName + ".DATUM BETWEEN  "
                        + Konstante.vratiDatumZaBazuSaSatomPocetakDana(datumOd) + " and " + Konstante.vratiDatumZaBazuSaSatomKrajDana(datumDo);

                DataTable dt = DataManager.ExecuteQuery(Konstante.connString, command, tableName);

                if (dt.Rows.Count == 1)
                {
                    return -1 * Convert.ToDouble(dt.Rows[0][0].ToString());

                }


            }
            catch { }

            return 0;


        }

        /// <summary>
        /// Static, so every instance in the process shares it. Once seeded from the database,
        /// further ids are handed out in memory without reading the table again.
        /// </summary>
        public static long id = -1;

        /// <summary>
        /// Builds, but does not run, the INSERT for one register row. It assigns a new ZAPISNIK_ID
        /// through the out parameter and takes the next yearly ordinal, so calling it consumes both
        /// numbers even if the command is never executed.
        /// </summary>
        public string vratiUnosZapisnikaCommand(PromjenaCijeneObjekt pco, out long zapisnikId, FiskalRacun racun = null)
        {
            // upisivanje u zapisnik o promjeni cijene
            String staraCijena = pco.staraCijena.ToString().Replace(',', '.');
            // Numbers are formatted in the current culture and then get a dot as decimal separator
            // for the SQL literal, e.g. 12,5 becomes 12.5.
            String novaCijena = pco.novaCijena.ToString().Replace(',', '.');
            String razlikaZaZaduzenje = pco.razlikaZaZaduzenje.ToString().Replace(',', '.');
            String razlikaPdv = pco.razlikaPDVa.ToString().Replace(',', '.');
            String popust = pco.popustIznos.ToString().Replace(',', '.');
            String popustPostotak = pco.popust.ToString().Replace(',', '.');
            String kolicina = pco.trenutnaKolicina.ToString().Replace(',', '.');
            // DATUM defaults to the current time and is replaced by the change or price-list date
            // when the object carries one.
            DateTime timeNow = DateTime.Now;
                        
            if (pco.datumIzmjeneIliCjenika.HasValue) {
                timeNow = Convert.ToDateTime(pco.datumIzmjeneIliCjenika);
            }

            // A missing description is generated here, looking up the material name first if
            // needed; both values are written back into pco.
            if (String.IsNullOrEmpty(pco.opisPromjene)) {

                if (String.IsNullOrEmpty(pco.materijalOpis)) {
                    pco.materijalOpis = new MaterijaliManager().vratiOpisMaterijal(pco.materijalId);
                }

                pco.opisPromjene = vratiZapisnikOpis(pco.materijalId, pco.materijalOpis, pco.staraCijena, pco.novaCijena, pco.razlikaZaZaduzenje, 
                    pco.razlikaPDVa, pco.trenutnaKolicina, pco.popust, pco.racunId, pco.primkaId, pco.cjenikId, pco.datumIzmjeneIliCjenika,
                    pco.razlikaZbogOslobodjenoPlacanjaPDVa, racun);

            }
            Konstante.loggerAlmeNix.Debug("unosZapisnika(): " + timeNow.ToShortDateString() + ", pco = " + Utils.SerializeObject<PromjenaCijeneObjekt>(pco));

                zapisnikId = vratiSljedeciIDZapisnika();

                // The material id and description are quoted with doubled apostrophes. The
                // receipt, bill and price-list ids go in as plain numbers, where -1 marks "none",
                // as vratiZapisnikOpis checks.
                string command = "insert into " + tableName + " (ZAPISNIK_ID, REDNI_BROJ, DATUM, MATERIJAL_ID, STARA_CIJENA, NOVA_CIJENA"
                                + ", SVOTA_ZA_ZADUZENJE, RAZLIKA_PDV_A, OPIS, PRIMKA_ID, " 
                                + " RACUN_ID, IZNOS_POPUSTA, POPUST,KOLICINA, CJENIK_ID, " 
                                + " RAZLIKA_ZBOG_OSLOBODJENJA_PDV"
                                + ") values (" + zapisnikId
                                + ", " + vratiSljedeciRedniBrojZapisnikaUTekucojGodini()
                                + ", " + Konstante.vratiDatumZaBazuSaSatom(timeNow) + ", '" + ("" + pco.materijalId).Replace("'", "''") + "', " + staraCijena
                                + ", " + novaCijena + ", " + razlikaZaZaduzenje + ", " + razlikaPdv + ", '" + pco.opisPromjene.Replace("'", "''") + "', " 
                                + pco.primkaId + ", "
                                + pco.racunId + ", " + popust + ", " + popustPostotak + ", " + kolicina
                                + ", " + pco.cjenikId + ", " + Konstante.vratiBoolNoZaBazu(pco.razlikaZbogOslobodjenoPlacanjaPDVa)
                                + ")";
                
                return command;

         }

        /// <summary>
        /// Builds the insert and runs it unless useCommand is true. In that case the caller must
        /// execute the returned command itself, yet the id is already reserved.
        /// </summary>
        public long unosZapisnika(PromjenaCijeneObjekt pco, out string command, bool useCommand = false)
        {
            // upisivanje u zapisnik o promjeni cijene
            long zapisnikId = -1;

            command = vratiUnosZapisnikaCommand(pco, out zapisnikId);

            if (!useCommand)
            {
                DataManager.ExecuteNonQuery(Konstante.connString, command, true);
            }

            return zapisnikId;
        }

        /// <summary>
        /// Records a price change for a material from the stock in the default warehouse. The
        /// charge amount is quantity × (new − old), e.g. 10 pieces going from 12.50 to 15.00 gives
        /// 25.00. The register insert and a matching storno command are returned together in
        /// commands, in that order.
        /// </summary>
        public long unosZapisnika(Materijal mat, double staraCijenaSpdv, double novaCijenaSPDV, out string[] commands,
            long primkaId = -1, bool useCommands=false, long cjenikId = -1)
        {
            commands = new String[] { "" };
            
            // A zero stock quantity gives a zero charge amount, but the row and the storno are
            // still produced.
            double trenutnaKolicina = new StanjeSkladistaManager().vratiBrojStanjaSkladista(mat.MaterijalID, PodaciOTvrtci.DEFAULT_SKLADISTE);

            double iznosZaRestiruciju = (trenutnaKolicina * novaCijenaSPDV) - (trenutnaKolicina * staraCijenaSpdv);
            
            // izračun razlike za zadužiti
            double zaduzenje = iznosZaRestiruciju / (1 + (mat.StupanjPDV / 100));
            double razlikaPdPDV = zaduzenje * (mat.StupanjPDV / 100);

            string opisPromjene = vratiZapisnikOpis(mat.MaterijalID, mat.MaterijalOpis, staraCijenaSpdv, novaCijenaSPDV, iznosZaRestiruciju, 
                razlikaPdPDV, trenutnaKolicina, popust: double.MinValue, racunId: -1, primkaId: primkaId, cjenikId: cjenikId);
           
            string commandUnos;

            PromjenaCijeneObjekt pco = new PromjenaCijeneObjekt();
            pco.datumIzmjeneIliCjenika = DateTime.Now;
            pco.materijalId = mat.MaterijalID;
            pco.staraCijena = staraCijenaSpdv;
            pco.novaCijena = novaCijenaSPDV;
            pco.razlikaZaZaduzenje = iznosZaRestiruciju;
            pco.razlikaPDVa = razlikaPdPDV;
            pco.opisPromjene = opisPromjene;
            pco.primkaId = primkaId;
            pco.cjenikId = cjenikId;
            pco.trenutnaKolicina = trenutnaKolicina;

            long zapisnikId = unosZapisnika(pco, out commandUnos, useCommands);
            KnjigaPopisaManager knManager = new KnjigaPopisaManager();
            // After an earlier storno on this instance, the next id and ordinal are derived from
            // it, so several unexecuted storno commands in one batch do not reuse the same
            // numbers.
            if (currentId != -1)
            {
                nextId = currentId + 1;
                nextRedniBroj = currentRedniBroj + 1;
            }


            // When useCommands left the insert unexecuted, vratiRedniBroj finds no row and falls
            // back to the instance redniBroj, which still holds the ordinal just assigned to this
            // record.
            string command2 = knManager.upisiIliIzmjeniStorno(DateTime.Now, knManager.vratiOpisStornoPromijenaCijene((int)this.vratiRedniBroj(zapisnikId), DateTime.Now.Year)
                , iznosZaRestiruciju, out currentId, out currentRedniBroj, useCommands, nextId, nextRedniBroj);
            commands = new string[] {commandUnos, command2};
            
            return zapisnikId;
 
        }

        /// <summary>
        /// Convenience overload that unpacks the change object into the full description builder.
        /// </summary>
        public static string vratiZapisnikOpis(PromjenaCijeneObjekt pco, FiskalRacun racun = null) {

            return vratiZapisnikOpis(pco.materijalId, pco.materijalOpis, pco.staraCijena, pco.novaCijena, pco.razlikaZaZaduzenje, pco.razlikaPDVa,
                    pco.trenutnaKolicina, pco.popust, pco.racunId, pco.primkaId ,pco.cjenikId, pco.datumIzmjeneIliCjenika,
                    pco.razlikaZbogOslobodjenoPlacanjaPDVa, racun);
        }
        
        /// <summary>
        /// Builds the description from a translated template with the material id and name plus old
        /// price, new price, amount and quantity at two decimals. A VAT sentence is added when
        /// razlikaPDV is nonzero. Then at most one link is added, checked in this order: bill,
        /// receipt, price-list id, price-list date.
        /// </summary>
        public static string vratiZapisnikOpis(string matId, string stringMatOpis, double staraCijena, double novaCijena, double zaduzenje, double razlikaPDV
            ,double kolicina, double popust = int.MinValue, long racunId = -1, long primkaId = -1, long cjenikId = -1, DateTime? datumCjenika = null,
            bool zbogOslobodjenjaPDVa=false, FiskalRacun racun=null){


                string opis =  string.Format(Konstante.GetTranslation("RegisterOfChangeOfItemPrice"), matId, stringMatOpis
                    , Konstante.vratiStringSDvijeDecimale(staraCijena, false), Konstante.vratiStringSDvijeDecimale(novaCijena, false)
                    , Konstante.vratiStringSDvijeDecimale(zaduzenje, false), Konstante.vratiStringSDvijeDecimale(kolicina, false));

                // opisZbogPdv collects every addition; opis keeps only the base text.
                string opisZbogPdv = opis;
                
                if (razlikaPDV != 0)
                {
                    opisZbogPdv += Konstante.GetTranslation("TheVATDifferenceForTheItemsCurrentlyInTheWarehouseIs") + " " + Konstante.vratiStringSDvijeDecimale(razlikaPDV, false) + ".";
                }
                
                // povezivanje sa brojem računa ili primke
                if (racunId != -1)
                {
                    FiskalRacun r = null;
                    
                    // A bill passed in by the caller is used as is; otherwise it is loaded by id,
                    // costing one query per description.
                    if (racun != null)
                    {
                        r = racun;
                    }
                    else
                    {
                        r = new RacunManager().vratiRacunKaoObjekt(racunId, false);
                    }

                    // For bill links, VAT exemption takes priority, then a real discount (neither
                    // the int.MinValue default nor 0), and anything else is reported as a retail
                    // price change.
                    if (zbogOslobodjenjaPDVa)
                    {
                        opisZbogPdv += Konstante.GetTranslation("ThePriceChangeWasDueToVATExemption") + " " + Konstante.GetTranslation("AtBillNumber") + " " + FiskalizacijaHRV.vratiBrojRacuna(r.redniBroj.ToString(), r.oznakaPoslovnogProstora, r.oznakaNaplatnogUredjaja, r.Godina, false) + ".";

                    }
                    else if (popust != int.MinValue && popust != 0)    
                    {
                        opisZbogPdv += Konstante.GetTranslation("ThePriceChangeHasBeenDueToTheApprovalOfADiscountInTheAmountOf") + " " + Konstante.vratiStringSDvijeDecimale(popust.ToString()) + "%   "
                            + Konstante.GetTranslation("AtBillNumber") + " "
                            + FiskalizacijaHRV.vratiBrojRacuna(r.redniBroj.ToString(), r.oznakaPoslovnogProstora, r.oznakaNaplatnogUredjaja, r.Godina, false) + ".";
                    }
                    else
                    {
                        opisZbogPdv += Konstante.GetTranslation("ThePriceChangeOccurredDueToAChangeInRetailPrice") + " "
                            + Konstante.GetTranslation("AtBillNumber") + " "
                            + FiskalizacijaHRV.vratiBrojRacuna(r.redniBroj.ToString(), r.oznakaPoslovnogProstora, r.oznakaNaplatnogUredjaja, r.Godina, false) + ".";
                    }
                }
                else if (primkaId != -1)
                {
                    opisZbogPdv += Konstante.GetTranslation("LinkToDocumentReceipt") + " " + new PrimkaManager().vratiVrstuBrojiGodinuPrimke(primkaId) + ".";
                }
                else if (cjenikId != -1)
                {

                    CjenikMaterijalaManager cm = new CjenikMaterijalaManager();
                    DateTime datumCjenikaZaCj = cm.vratiDatumCjenika(cjenikId);

                    // If no valid date is found for the price list, today's date is shown instead.
                    if (datumCjenikaZaCj <= DateTime.MinValue) {
                        datumCjenikaZaCj = DateTime.Now;
                    }
                    
                    opisZbogPdv += Konstante.GetTranslation("LinkToGaltaDexNewPriceListForTheSelectedItemWithADate") + " " + datumCjenikaZaCj.ToShortDateString() + ".";
                } else if (datumCjenika.HasValue) {

                    DateTime datCjenika = Convert.ToDateTime( datumCjenika );
                    
                    opisZbogPdv += Konstante.GetTranslation("LinkToGaltaDexNewPriceListForTheSelectedItemWithADate") + " " + datCjenika.ToShortDateString() + ".";
                }
                
                return opisZbogPdv;

        }



        /// <summary>
        /// Loads every register row for one bill, turns each into a change object with its material
        /// name looked up, and returns the sum of their charge amounts. With no rows, it returns 0
        /// and an empty list.
        /// </summary>
        public double VratiIznosZaduzenjeZaRacun(long racunId, out List<PromjenaCijeneObjekt> promjeneCijena)
        {
            
            String command = "select * from " + tableName + " where RACUN_ID =  " + racunId;
            double iznosUkupniZaZaduzenja = 0;            
            DataTable dt = DataManager.ExecuteQuery(Konstante.connString, command, tableName);
            promjeneCijena = new List<PromjenaCijeneObjekt>();

            if (dt.Rows.Count > 0)
            {
                // dohvaćanje naziva i rv šifre tj. oznaka materijala
                MaterijaliManager materijalManager = new MaterijaliManager();

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    PromjenaCijeneObjekt pco = new PromjenaCijeneObjekt();
                    pco.materijalId = dt.Rows[i]["MATERIJAL_ID"].ToString();
                    pco.materijalOpis = materijalManager.vratiOpisMaterijal(pco.materijalId);
                    pco.staraCijena = Convert.ToDouble(dt.Rows[i]["STARA_CIJENA"].ToString());
                    pco.novaCijena = Convert.ToDouble(dt.Rows[i]["NOVA_CIJENA"].ToString());
                    // Quantity and discount use TryParse, so empty values become 0. The other
                    // columns use Convert, which throws on empty values.
                    Double.TryParse(dt.Rows[i]["KOLICINA"].ToString(), out pco.trenutnaKolicina);
                    Double.TryParse(dt.Rows[i]["POPUST"].ToString(), out pco.popust);
                    pco.razlikaZbogOslobodjenoPlacanjaPDVa = Convert.ToBoolean(dt.Rows[i]["RAZLIKA_ZBOG_OSLOBODJENJA_PDV"].ToString());
                    pco.cjenikId = Convert.ToInt64(dt.Rows[i]["CJENIK_ID"].ToString());
                    
                    // svota za zaduzenje, za toliko zaduzuje račun ili se odobrava smanjenjem računa
                    double sta = Convert.ToDouble(dt.Rows[i]["SVOTA_ZA_ZADUZENJE"].ToString());
                    pco.razlikaZaZaduzenje = sta;
                    iznosUkupniZaZaduzenja = iznosUkupniZaZaduzenja + sta;
                    promjeneCijena.Add(pco);
                }
                return iznosUkupniZaZaduzenja;
            }
            else
            {
                // nema promjene cijene na računu
                return 0;
            }

        }

        /// <summary>
        /// True when any row references the receipt; "PRIMKA" is only the name given to the result
        /// table.
        /// </summary>
        public bool postojiZapisnikZaPrimku(long primkaId) { 
            
            String command = "select count(*) from " + tableName + " where PRIMKA_ID = " + primkaId;
            return Convert.ToInt32( DataManager.ExecuteQuery(Konstante.connString, command, "PRIMKA").Rows[0][0].ToString() ) > 0;

        }


        /// <summary>
        /// With returnOnlyCommand, the DELETE is returned for batching; otherwise it is run and an
        /// empty string comes back.
        /// </summary>
        public string izbrisiZapisnikZaPrimku(long primkaId, bool returnOnlyCommand = false)
        {
            String command = "delete from " + tableName + " where PRIMKA_ID = " + primkaId;
            if (returnOnlyCommand)
                return command;

            DataManager.ExecuteNonQuery(Konstante.connString, command, true);

            return "";

        }

        /// <summary>
        /// Same return-or-execute pattern, deleting by register id.
        /// </summary>
        public string izbrisiZapisnik(long zapId, bool returnOnlyCommand = false)
        {
            String command = "delete from " + tableName + " where ZAPISNIK_ID = " + zapId;

            if (returnOnlyCommand)
                return command;

            DataManager.ExecuteNonQuery(Konstante.connString, command, true);
            return "";

        }

        /// <summary>
        /// Before deleting the rows for one bill and material, reads their ordinal, which is
        /// returned, and their charge amount, which goes out through svotaZaZaduzenje. The two
        /// reads and the delete are separate calls, not one batch.
        /// </summary>
        public long izbrisiZapisnikZaRacun(long racunId, string materijalId, out double svotaZaZaduzenje)
        {
            svotaZaZaduzenje = 0;
            string materijalIdZaBazu = ("" + materijalId).Replace("'", "''");

            String command = "select REDNI_BROJ from " + tableName + " where RACUN_ID = " + racunId + " and MATERIJAL_ID = '" + materijalIdZaBazu + "'";
            long redniBroj = DataManager.SelectInt( command );

            command = "select SVOTA_ZA_ZADUZENJE from " + tableName + " where RACUN_ID = " + racunId + " and MATERIJAL_ID = '" + materijalIdZaBazu + "'";
            svotaZaZaduzenje = DataManager.SelectDouble(command);

            command = "delete from " + tableName + " where RACUN_ID = " + racunId + " and MATERIJAL_ID = '" + materijalIdZaBazu + "'";


            DataManager.ExecuteNonQuery(Konstante.connString, command, true);
            return redniBroj;
        }

        /// <summary>
        /// Removes all rows of one bill and cancels their total charge with a storno entry for the
        /// negated sum, e.g. a sum of -2.00 gives a storno of 2.00. The storno is built with the
        /// command flag set and runs in the same ExecuteNonQuery call as the delete.
        /// </summary>
        public void izbrisiZapisnikZaRacun(long racunId)
        {
            String command = "select ZAPISNIK_ID from " + tableName + " where RACUN_ID = " + racunId;
            // Only one ZAPISNIK_ID is read; its ordinal labels the storno description for the
            // whole bill.
            long zapId = DataManager.SelectInt( command );

            command = "select SUM(SVOTA_ZA_ZADUZENJE) from " + tableName + " where RACUN_ID = " + racunId;
            double svota = DataManager.SelectDouble(command);

            KnjigaPopisaManager knManager = new KnjigaPopisaManager();
            if (currentId != -1)
            {
                nextId = currentId + 1;
                nextRedniBroj = currentRedniBroj + 1;
            }

            string command1 = "";
            // No storno is written when the sum is 0 or equals double.MinValue; command1 then
            // stays empty but is still passed in the batch.
            if (svota != 0 && svota != double.MinValue)
            {
                command1 = knManager.upisiIliIzmjeniStorno(DateTime.Now, knManager.vratiOpisStornoPromijenaCijene(((int)this.vratiRedniBroj(zapId)), DateTime.Now.Year)
                , (-1 * svota), out currentId, out currentRedniBroj, true, nextId, nextRedniBroj);

            }

            String command2 = "delete from " + tableName + " where RACUN_ID = " + racunId;
            DataManager.ExecuteNonQuery(Konstante.connString, new string[] { command1, command2 }, true);
        }

        /// <summary>
        /// Total charge of bill-linked rows within one whole day; a NULL sum gives 0.
        /// </summary>
        public double vratiZapisnikeOPromijeniCijeneNaRacunuNaDatum(DateTime datum)
        {
            string command = "SELECT SUM(SVOTA_ZA_ZADUZENJE) FROM "+ tableName +" WHERE  RACUN_ID > -1"
                + " AND DATUM BETWEEN " + Konstante.vratiDatumZaBazuSaSatomPocetakDana(datum) + " AND " + Konstante.vratiDatumZaBazuSaSatomKrajDana(datum);
            DataTable dt = DataManager.ExecuteQuery(Konstante.connString, command, "RAZDUZENJE");
            if (dt.Rows.Count == 0 || dt.Rows[0][0].ToString()==string.Empty) return 0;
            return Convert.ToDouble(dt.Rows[0][0].ToString());

        }

        /// <summary>
        /// Matches DATUM by equality with a date literal rather than by the day range used by the
        /// bill variant above.
        /// </summary>
        public double vratiZapisnikeOPromijeniCijenMaterijalaNaDatum(string materijalId, DateTime datum)
        {
            string command = "SELECT SUM(SVOTA_ZA_ZADUZENJE) FROM " + tableName + " WHERE  MATERIJAL_ID = " + Konstante.vratiStringZaBazu(materijalId)
                + " AND DATUM = " + Konstante.vratiDatumZaBazu(datum);
            DataTable dt = DataManager.ExecuteQuery(Konstante.connString, command, "RAZDUZENJE");
            if (dt.Rows.Count == 0 || dt.Rows[0][0].ToString() == string.Empty) return 0;
            return Convert.ToDouble(dt.Rows[0][0].ToString());

        }

        /// <summary>
        /// Total charge of receipt-linked rows, again matched by DATUM equality; an empty sum gives
        /// 0.
        /// </summary>
        public double vratiZapisnikeOPromijeniCijeneNaPrimkiNaDatum(DateTime datum)
        {
            string command = "SELECT SUM(SVOTA_ZA_ZADUZENJE) FROM " + tableName + " WHERE  PRIMKA_ID > -1 AND ";

            command += "DATUM = " + Konstante.vratiDatumZaBazu(datum);

            DataTable dt = DataManager.ExecuteQuery(Konstante.connString, command, "RAZDUZENJE");
            if (dt.Rows.Count == 0 || dt.Rows[0][0].ToString() == string.Empty) return 0;
            return Convert.ToDouble(dt.Rows[0][0].ToString());

        }

        /// <summary>
        /// Vraca sljedeći id za tablicu ZAPISNIK_O_PROMJENI_CIJENE
        /// </summary>
        /// <returns></returns>
        public long vratiSljedeciIDZapisnika()
        {
            // The first call seeds the static counter from the table's maximum plus one, or 1 on
            // an empty table; later calls only increment it. Example: max 41 gives 42, then 43, 44
            // without further queries.
            if (id != -1)
            {
                return ++id;
            }
            else
            {
                String command = "select max(ZAPISNIK_ID) from ZAPISNIK_O_PROMJENI_CIJENE";
                DataTable idTable = DataManager.ExecuteQuery(Konstante.connString, command, "ZAPISNIK_O_PROMJENI_CIJENE");

                if (idTable == null || idTable.Rows.Count == 0 || idTable.Rows[0][0].ToString() == string.Empty)
                {
                    id = 1;
                    return id;
                }
                else
                {
                    id = Convert.ToInt64(idTable.Rows[0][0].ToString()) + 1;
                    return id;
                }
            }
            


        }

        /// <summary>
        /// Instance counter for yearly ordinals; it lets consecutive unexecuted inserts get
        /// increasing numbers.
        /// </summary>
        public long redniBroj = -1;

        /// <summary>
        /// Vraca sljedeći redni broj za tablicu ZAPISNIK_O_PROMJENI_CIJENE za zatecenu godinu
        /// </summary>
        /// <returns></returns>
        public long vratiSljedeciRedniBrojZapisnikaUTekucojGodini()
        {
            // The year range comes from the current date, not from the DATUM of the record being
            // inserted.
            String command = "select max(REDNI_BROJ) from ZAPISNIK_O_PROMJENI_CIJENE where  "
                + "DATUM BETWEEN " + Konstante.vratiDatumZaBazuSaSatomPocetakDana(new DateTime(DateTime.Now.Year, 1, 1)) 
                + " AND " + Konstante.vratiDatumZaBazuSaSatomKrajDana(new DateTime(DateTime.Now.Year, 12, 31));

            DataTable idTable = DataManager.ExecuteQuery(Konstante.connString, command, "ZAPISNIK_O_PROMJENI_CIJENE");

            // No rows this year: the counter starts at 1, or continues from its last value if it
            // already passed 1.
            if (idTable == null || idTable.Rows.Count == 0 || idTable.Rows[0][0].ToString() == string.Empty)
            {
                if (this.redniBroj >= 1)
                {
                    this.redniBroj++;
                }
                else
                { 
                    this.redniBroj = 1;
                }
                return this.redniBroj;
            }
            else
            {
                long trenutniIDustavni = Convert.ToInt64(idTable.Rows[0][0].ToString()) + 1;

                // Takes the larger of the database max plus one and the counter plus one. Example:
                // DB max 7 with counter -1 gives 8; a second call before the insert runs sees max
                // 7 again, 8 is not greater than 8, so the counter moves to 9.
                if (trenutniIDustavni > this.redniBroj)
                {
                    this.redniBroj = trenutniIDustavni;
                }
                else
                {
                    this.redniBroj++;
                }
                return this.redniBroj;
            }

        }



        /// <summary>
        /// Reads a record's ordinal by id. If the row does not exist yet, it returns the instance
        /// counter, i.e. the ordinal handed out most recently by this instance.
        /// </summary>
        public long vratiRedniBroj(long id)
        {
            String command = "select REDNI_BROJ from ZAPISNIK_O_PROMJENI_CIJENE where  ZAPISNIK_ID = " + id;
            DataTable idTable = DataManager.ExecuteQuery(Konstante.connString, command, "ZAPISNIK_O_PROMJENI_CIJENE");

            if (idTable == null || idTable.Rows.Count == 0 || idTable.Rows[0][0].ToString() == string.Empty)
            {
               
                return this.redniBroj;
                
            }
            else
            {
             
                return Convert.ToInt64(idTable.Rows[0][0].ToString());

            }

        }



    }

    /// <summary>
    /// Basic insert, update and delete of free-text bill messages in PORUKE_NA_RACUNU, with ids
    /// derived from the current maximum.
    /// </summary>
    class PorukeNaRacunuManager
    {
        private String table = "PORUKE_NA_RACUNU";

        public void izmjenaPoruke(long id, String tekst)
        {
            // ID is set to its own value, so only PORUKA actually changes; apostrophes in the text
            // are doubled for the SQL literal.
            String command = "update "+table+ " set ID = " + id + ", PORUKA = '" + ("" + tekst).Replace("'", "''") + "' where ID = " + id;
            DataManager.ExecuteNonQuery( Konstante.connString, command, true);

        }

        public void unos( String tekst)
        {
            // The id is read from the database on each insert, with no in-memory counter.
            String command = "insert into " + table + " (ID, PORUKA) values ("+vratiSljedeciId()+", '" + ("" + tekst).Replace("'", "''") + "')";
            DataManager.ExecuteNonQuery(Konstante.connString, command, true);

        }
        public void izbisiPoruku(long id)
        {
            String command = "delete from " + table + " where ID = " + id;
            DataManager.ExecuteNonQuery(Konstante.connString, command, true);

        }

        /// <summary>
        /// Next id is max plus one, e.g. max 4 gives 5; an empty table gives 0, unlike the
        /// register, which starts at 1.
        /// </summary>
        public long vratiSljedeciId()
        {
            String command = "select max(ID) from "+table;
            DataTable idTable = DataManager.ExecuteQuery(Konstante.connString, command, table );

            if (idTable == null || idTable.Rows.Count == 0 || idTable.Rows[0][0].ToString() == string.Empty)
            {
                return 0;
            }
            else
            {
                return Convert.ToInt64(idTable.Rows[0][0].ToString()) + 1;
            }
            
        }
    }

}
