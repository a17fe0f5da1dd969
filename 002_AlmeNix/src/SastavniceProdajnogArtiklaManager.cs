/*
 * Keeps bills of materials for sold articles in SASTAVNICE_PRODAJNOG_ARTIKLA. Each row links a
 * sold material to a component material with a quantity and an application date. The manager
 * reads, copies, inserts and deletes those rows through SQL strings run by DataManager on
 * Konstante.connString. napraviProizvodniDokumentReturnCommands turns the composed items of an
 * invoice into a production receipt. It loads each item's components with
 * vratiSastavniceKaoObjekte, prices them through the two manager fields, and returns receipt
 * detail, stock update, receipt header and inventory-book statements in order. The stock updates
 * are only built as strings here, so the caller must run the returned list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Data.Sql;
using AlmeNix.Fiskalizacija;

namespace AlmeNix
{
    public class SastavniceProdajnogArtiklaManager
    {
        /// <summary>
        /// Both are created once per manager and reused for every purchase-price lookup made by
        /// this instance.
        /// </summary>
        CjenikMaterijalaManager cmm = new CjenikMaterijalaManager();
        StanjeSkladistaManagerDoDatuma ssManDoDatuma = new StanjeSkladistaManagerDoDatuma();

        /// <summary>
        /// Joins each composition row to its material name and, through a left join, to its
        /// purchase price, so a component with no price row still appears with null price columns.
        /// For each component, only rows at the latest DATUM_PRIMJENE not after the start of the
        /// current day are kept. That maximum is correlated on the component id alone, not on the
        /// sold article.
        /// </summary>
        public DataTable vratiSastavnice(string idProdajnogMaterijala, DateTime datumPrimjene)
        {
            string query = "SELECT S.ID_PRODAJNOG_MATERIJALA, S.ID_MATERIJALA, M.MATERIJAL, S.KOLICINA, S.DATUM_PRIMJENE, " +
                " NC.NABAVNA_CIJENA AS NABAVNA_CIJENA_JEDINICNO, S.KOLICINA * NC.NABAVNA_CIJENA AS NABAVNA_CIJENA_UKUPNO " +
                " FROM MATERIJALI AS M, SASTAVNICE_PRODAJNOG_ARTIKLA AS S " +
                " LEFT OUTER JOIN CJENIK_MATERIJALA_NABAVNE_CIJENE AS NC ON NC.MATERIJAL_ID = S.ID_MATERIJALA " +
                " WHERE S.ID_MATERIJALA=M.MATERIJALID AND S.ID_PRODAJNOG_MATERIJALA = " + Konstante.vratiStringZaBazu(idProdajnogMaterijala) + 
                "   AND S.DATUM_PRIMJENE IN (SELECT MAX(DATUM_PRIMJENE) " +
                " FROM SASTAVNICE_PRODAJNOG_ARTIKLA WHERE M.MATERIJALID =ID_MATERIJALA AND DATUM_PRIMJENE <=  " + Konstante.vratiDatumZaBazuSaSatomPocetakDana(DateTime.Now)+")";
            return DataManager.ExecuteQuery(Konstante.connString, query, "SASTAVNICE_PRODAJNOG_ARTIKLA");
        }

        /// <summary>
        /// Counts rows with exactly that date at the start of the day. COUNT always returns one
        /// row, so reading Rows[0][0] has a value to convert.
        /// </summary>
        public bool ProvjeriDaLiPostojeSastavniceZaDatum(DateTime datumPrimjene)
        {
            string query = "SELECT count (*) FROM SASTAVNICE_PRODAJNOG_ARTIKLA " +
                " WHERE DATUM_PRIMJENE =  " + Konstante.vratiDatumZaBazuSaSatomPocetakDana(datumPrimjene);
            DataTable dt = DataManager.ExecuteQuery(Konstante.connString, query, "SASTAVNICE_PRODAJNOG_ARTIKLA");
            return Convert.ToInt32(dt.Rows[0][0].ToString()) > 0;
        }


        /// <summary>
        /// Each date is prefixed with ", " and Substring(2) then removes the first separator. Two
        /// dates give "d1, d2", and an empty array returns an empty string. Formatting follows the
        /// current culture.
        /// </summary>
        public string VratiDatumeSastavnicaKaoString()
        {
            DateTime[] datumi = VratiDatumeSastavnica();

            string datumiString = "";

            foreach (DateTime d in datumi)
            {
                datumiString += ", " + d.ToShortDateString();
            }

            if (datumiString.Length > 0)
            {
                datumiString = datumiString.Substring(2);
            }

            return datumiString;
        }

        /// <summary>
        /// Returns the distinct application dates, newest first. If the query or any date parse
        /// throws, it returns a single fallback date from PodaciOTvrtci instead of an empty array.
        /// </summary>
        public DateTime[] VratiDatumeSastavnica()
        {
            string query = "SELECT distinct (DATUM_PRIMJENE) FROM SASTAVNICE_PRODAJNOG_ARTIKLA " +                
                " ORDER BY DATUM_PRIMJENE DESC";
            try
            {
            DataTable dt = DataManager.ExecuteQuery(Konstante.connString, query, "SASTAVNICE_PRODAJNOG_ARTIKLA");

            DateTime[] rezultat = new DateTime[dt.Rows.Count];

            for (int i =0; i<dt.Rows.Count; i++)
            {
                    rezultat[i] = DateTime.Parse(dt.Rows[i][0].ToString());
            }

            return rezultat;
            }
            catch
            {
                return new DateTime[] { PodaciOTvrtci.NORMATIVE_SASTAVNICE_VEZI_NA_DATUM_PRIMJENE_2001 };
            }
        }

        public bool PrekopirajZadnjeAktualneNormative(DateTime datumPrimjene)
        {
            // The INSERT has no column list, so the selected columns, with the new date in the
            // DATUM_PRIMJENE position, must match the table's column order. It copies every row at
            // the latest date not after today, for all articles at once.
            string query =
            "INSERT INTO SASTAVNICE_PRODAJNOG_ARTIKLA SELECT ID_PRODAJNOG_MATERIJALA, ID_MATERIJALA, KOLICINA, SYNC_WITH_SERVER, " +
            Konstante.vratiDatumZaBazuSaSatomPocetakDana(datumPrimjene) +
            " AS DATUM_PRIMJENE FROM SASTAVNICE_PRODAJNOG_ARTIKLA WHERE " + 
            "DATUM_PRIMJENE = (SELECT MAX(DATUM_PRIMJENE) FROM SASTAVNICE_PRODAJNOG_ARTIKLA WHERE DATUM_PRIMJENE <="+
            Konstante.vratiDatumZaBazuSaSatomPocetakDana(DateTime.Now)+")";

            // True when the count returned by ExecuteNonQuery is positive. If no rows exist at or
            // before today, nothing is copied and the result is false.
            return DataManager.ExecuteNonQuery(Konstante.connString, query, true) > 0;
        }

        /// <summary>
        /// One Sastavnica per row of vratiSastavnice, in the order the rows came back. Quantities
        /// and dates go through ToString and Convert, so parsing follows the current culture. The
        /// price columns of the query are not read here.
        /// </summary>
        public Sastavnica[] vratiSastavniceKaoObjekte(string idProdajnogMaterijala, DateTime datumPrimjene)
        {
            DataTable dt = vratiSastavnice(idProdajnogMaterijala, datumPrimjene);

            DataRow dr;

            Sastavnica[] sastavnice = new Sastavnica[dt.Rows.Count];

            Sastavnica sa;

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                dr = dt.Rows[i];

                sa = new Sastavnica();
                sa.prodajniMaterijalId = dr["ID_PRODAJNOG_MATERIJALA"].ToString();
                sa.materijalIdUSastavu = dr["ID_MATERIJALA"].ToString();
                sa.kolicina = Convert.ToDouble(dr["KOLICINA"].ToString());
                sa.datumPrimjene = Convert.ToDateTime(dr["DATUM_PRIMJENE"].ToString());
                sastavnice[i] = sa;
            }

            return sastavnice;
        }

        public void unosSastavnice(string idProdajnogMaterijala, string materijalId, double kolicina, DateTime datumPrimjene)
        {
            string query =
                "insert into SASTAVNICE_PRODAJNOG_ARTIKLA " +
                " (ID_PRODAJNOG_MATERIJALA, ID_MATERIJALA, KOLICINA, DATUM_PRIMJENE) values (" +
                Konstante.vratiStringZaBazu(idProdajnogMaterijala) + ", '" + (materijalId ?? "").Replace("'", "''") + "', " + kolicina.ToString().Replace(',', '.') + ", " + Konstante.vratiDatumZaBazuSaSatomPocetakDana(datumPrimjene) + ")";

            DataManager.ExecuteNonQuery(Konstante.connString, query, true);
        }

        public void izbrisiSastavnicu(string idProdajnogMaterijala, string materijalId, DateTime datumPrimjene)
        {
            // Removes only the row matching all three keys: article, component and application
            // date.
            string query =
                "delete from SASTAVNICE_PRODAJNOG_ARTIKLA " +
                " where ID_PRODAJNOG_MATERIJALA = " + Konstante.vratiStringZaBazu(idProdajnogMaterijala) +
 
                " and ID_MATERIJALA = '" + (materijalId ?? "").Replace("'", "''") + "' AND DATUM_PRIMJENE = " + Konstante.vratiDatumZaBazuSaSatomPocetakDana(datumPrimjene);

            DataManager.ExecuteNonQuery(Konstante.connString, query, true);
        }

        public void izbrisiSastavnicu(string idProdajnogMaterijala)
        {
            // Removes every component row for the article across all application dates.
            string query =
                "delete from SASTAVNICE_PRODAJNOG_ARTIKLA " +
                " where ID_PRODAJNOG_MATERIJALA = " + Konstante.vratiStringZaBazu(idProdajnogMaterijala);
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);
        }

        /// <summary>
        /// A primkaId or redniBroj of -1 means the next free value is fetched from PrimkaManager.
        /// Callers that need the ids in advance can pass them in. All statements are collected in
        /// allCommands in the order they are generated.
        /// </summary>
        public List<string> napraviProizvodniDokumentReturnCommands(Racun racun, RacunPostavkaMaterijal[] rmps, long kpId, long kpRedniBroj, long primkaId = -1, long redniBroj = -1)
        { 
            string brojRacuna = FiskalizacijaHRV.vratiBrojRacuna(racun.redniBroj.ToString(), racun.oznakaPoslovnogProstora, racun.oznakaNaplatnogUredjaja, racun.datum.Year, false);

            DateTime datum = racun.datum;

            Primka primka = new Primka();
            primka.datumDostavnice = primka.datumPrijema = racun.datum;

            PrimkaManager primkaMan = new PrimkaManager();
            MaterijaliManager matMan = new MaterijaliManager();

            List<string> allCommands = new List<string>();

            if (primkaId == -1)
                primkaId = primkaMan.vratiSljedeciId();

            primka.idKalkulacije = primkaId;

            double ukupnaNabavnaCijena = 0.0;
            double ukupnaCijena = 0.0; 
            double ukupnaNabavnaCijenaSPDV = 0.0;
            double azDodatakNaCijenu = 0.0;
            double poreznaOsnovica = 0.0;
            double poreznaOsnovicaSPDV = 0.0;
            double povratnaNaknadaUkupno = 0;

            string command;

            foreach (RacunPostavkaMaterijal rnpmCurrent in rmps)
            {
                string matId = rnpmCurrent.MaterijalID;

                // Items whose material is not a composed article are skipped completely, so they
                // add no receipt lines, no stock changes and no return fee.
                Materijal mat = matMan.vratiMaterijalKaoObjektSTrenutnomNabavnomCijenom(matId, false);

                if (!mat.sastavljeniArtikal)
                    continue;

                povratnaNaknadaUkupno += rnpmCurrent.iznosPovratneNaknade;

                // The negated sold quantity: selling 2 gives -2, which makes every component
                // quantity below negative and turns component lines into consumption.
                double originalnaKolicinaPotrosnje = -1 * rnpmCurrent.Kolicina;

                // Components are looked up for racun.DatumIspisa, while purchase prices below use
                // racun.datum.
                Sastavnica[] sastavnice = vratiSastavniceKaoObjekte(matId, racun.DatumIspisa);

                double nabavnaCijenaArtiklaCurrent = 0.0;
                double nabavnaCijenaArtiklaCurrentSPDV = 0.0;
                double cijenaArtiklaCurrent = 0.0;
                double cijenaArtiklaCurrentSPDV = 0.0;
                double porOsnArtiklaCurrent = 0.0;

                int rb = 1;

                foreach (Sastavnica s in sastavnice)
                {
                    Materijal matSastavnice = matMan.vratiMaterijalKaoObjektSTrenutnomNabavnomCijenom(s.materijalIdUSastavu, false);
                    // Replaces the loaded purchase price with the price on the invoice date from
                    // the default warehouse, then rebuilds the VAT-inclusive price from it. For
                    // example, 10 at 25% becomes 12.5.
                    matSastavnice.NabavnaCijena = cmm.vratiNabavnuNaDatum(matSastavnice.MaterijalID, racun.datum, ssManDoDatuma, PodaciOTvrtci.DEFAULT_SKLADISTE);
                    matSastavnice.NabavnaCijenaSPDV = matSastavnice.NabavnaCijena + matSastavnice.NabavnaCijena * matSastavnice.StupanjPDV / 100;

                    // For example, 2 sold with 0.3 per unit gives -2 * 0.3 = -0.6 to take from
                    // stock.
                    double kolicinaSastavniceNaIspis = originalnaKolicinaPotrosnje * s.kolicina;

                    double postoTip = 0;

                    try
                    {
                        // Markup in percent: a price of 15 over a cost of 10 gives 50. Double
                        // division by zero yields NaN or infinity rather than throwing, so the
                        // check below is what resets those cases to 0.
                        postoTip = (matSastavnice.Cijena / matSastavnice.NabavnaCijena - 1) * 100;
                    }
                    catch
                    {
                        postoTip = 0;
                    }

                    if (Double.IsNaN(postoTip) || Double.IsInfinity(postoTip))
                        postoTip = 0;

                    // Running totals for this item. Since the quantity is negative, these sums
                    // come out negative.
                    nabavnaCijenaArtiklaCurrent += matSastavnice.NabavnaCijena * kolicinaSastavniceNaIspis;
                    nabavnaCijenaArtiklaCurrentSPDV += (matSastavnice.NabavnaCijena +
                        (matSastavnice.NabavnaCijena * (matSastavnice.StupanjPDV / 100))) * kolicinaSastavniceNaIspis;
                    cijenaArtiklaCurrent += matSastavnice.Cijena * kolicinaSastavniceNaIspis;
                    cijenaArtiklaCurrentSPDV += matSastavnice.CijenaSPDV * kolicinaSastavniceNaIspis;

                    porOsnArtiklaCurrent += matSastavnice.Cijena * kolicinaSastavniceNaIspis * matSastavnice.StupanjPDV / 100;

                    //primka, redni broj, id materijala

                    string detPrimkaCommand;

                    // One receipt detail per component, numbered from 1 within this item. The
                    // numbering restarts for the next sold item because rb is declared inside the
                    // loop.
                    primkaMan.unosDetaljaPrimke(primkaId, rb++,
                          matSastavnice.MaterijalID,
                          kolicinaSastavniceNaIspis,
                          matSastavnice.NabavnaCijena,
                          matSastavnice.NabavnaCijena * kolicinaSastavniceNaIspis,
                          0,
                          matSastavnice.NabavnaCijena,
                          matSastavnice.NabavnaCijena * kolicinaSastavniceNaIspis,
                          postoTip,
                          matSastavnice.Cijena,
                          matSastavnice.Cijena * kolicinaSastavniceNaIspis,
                          matSastavnice.Cijena * kolicinaSastavniceNaIspis * matSastavnice.StupanjPDV / 100,
                          matSastavnice.CijenaSPDV,
                          matSastavnice.CijenaSPDV * kolicinaSastavniceNaIspis,
                          matSastavnice.StupanjPDV / 100,
                          matSastavnice.JedinicaMjere,
                          Konstante.connString, out detPrimkaCommand, true);

                    // The detail statement goes in first, then a stock update adding the negative
                    // quantity, which lowers the component's stock in the default warehouse and
                    // marks the row unsynchronized.
                    allCommands.Add(detPrimkaCommand);

                    /* ASYNC - update stanja na skaldistu */

                    allCommands.Add("update STANJE_SKLADISTA set " + " SYNC_WITH_SERVER=0, " +"    BROJ_KOMADA = BROJ_KOMADA + (" +
                        kolicinaSastavniceNaIspis.ToString().Replace(',', '.') + ") where SIFRA = '" + matSastavnice.MaterijalID + "' and SKLADISTE = " + PodaciOTvrtci.DEFAULT_SKLADISTE);

                }

                double postoTipArtikl = 0;

                try
                {
                    // Both totals are negative here, so their ratio is positive and the markup is
                    // computed as for positive values.
                    postoTipArtikl = (cijenaArtiklaCurrent / nabavnaCijenaArtiklaCurrent - 1) * 100;
                }
                catch
                {
                    postoTipArtikl = 0;
                }

                if (Double.IsNaN(postoTipArtikl) || Double.IsInfinity(postoTipArtikl))
                    postoTipArtikl = 0;

                // Negating the negative component totals gives positive values for the produced
                // article. For example, a component cost of -6 for 2 sold becomes 6.
                double nabavnaCijenaZaPotrosnju = -1 * nabavnaCijenaArtiklaCurrent;
                double nabavnaCijenaZaPotrosnjuSPDV = -1 * nabavnaCijenaArtiklaCurrentSPDV;
                double cijenaZaPotrosnju = (mat.Cijena) * ((-1) * originalnaKolicinaPotrosnje);
                double poOsnZaPotrosnju = (mat.Cijena) * ((-1) * originalnaKolicinaPotrosnje) * mat.StupanjPDV / 100;
                double cijenaZaPotrosnjuSPDV = (mat.CijenaSPDV) * ((-1) * originalnaKolicinaPotrosnje);

                // Adds the article's own line with the positive sold quantity. The unit purchase
                // price is nabavnaCijenaArtiklaCurrent / originalnaKolicinaPotrosnje; for example,
                // -6 / -2 gives 3 per unit.
                primkaMan.unosDetaljaPrimke(primkaId, rb++,
                                      mat.MaterijalID,
                                      -1 * originalnaKolicinaPotrosnje,
                                      nabavnaCijenaArtiklaCurrent / originalnaKolicinaPotrosnje,
                                      nabavnaCijenaZaPotrosnju,
                                      0,
                                      nabavnaCijenaArtiklaCurrent / originalnaKolicinaPotrosnje,
                                      nabavnaCijenaZaPotrosnju,
                                      postoTipArtikl,
                                      mat.Cijena,
                                      cijenaZaPotrosnju,
                                      poOsnZaPotrosnju,
                                      mat.CijenaSPDV,
                                      cijenaZaPotrosnjuSPDV,
                                      mat.StupanjPDV / 100,
                                      mat.JedinicaMjere,
                                      Konstante.connString, out command, true);

                allCommands.Add(command);

                // Adds the sold quantity of the composed article to its stock in the default
                // warehouse, while the component lines above reduced component stock.
                allCommands.Add("update STANJE_SKLADISTA set " + " SYNC_WITH_SERVER=0, " + "    BROJ_KOMADA = BROJ_KOMADA + (" +
                        rnpmCurrent.Kolicina.ToString().Replace(',', '.') + ") where SIFRA = '" + mat.MaterijalID + "' and SKLADISTE = " + PodaciOTvrtci.DEFAULT_SKLADISTE);

                // Component totals are negative and the article totals are positive, so these sums
                // are net values. Cost nets to about zero (for example, -6 + 6), while
                // ukupnaCijena keeps the gap between the article's price and its components'
                // prices.
                ukupnaNabavnaCijena += nabavnaCijenaArtiklaCurrent + nabavnaCijenaZaPotrosnju;
                ukupnaNabavnaCijenaSPDV += nabavnaCijenaArtiklaCurrentSPDV + nabavnaCijenaZaPotrosnjuSPDV;
                ukupnaCijena += cijenaArtiklaCurrent + cijenaZaPotrosnju;
                // Recomputed from the running total on every item using that item's VAT rate, so
                // after the loop the last composed item's rate has been applied to the whole
                // total.
                poreznaOsnovica = ukupnaCijena * mat.StupanjPDV / 100;
                poreznaOsnovicaSPDV = ukupnaCijena + poreznaOsnovica;
            }

            // Margin for the whole document: net sale value minus net purchase value.
            azDodatakNaCijenu = ukupnaCijena - ukupnaNabavnaCijena;

            if (redniBroj == -1)
                redniBroj = primkaMan.vratiSljedeciRedniBrojPrimkeUTekucojGodini(datum.Year, Konstante.primkaVrstaProizvodnja);

            string commandPrimka;

            // A single header covers all items. Its type is the production kind plus the
            // synchronized marker, and its text includes the fiscal invoice number. The default
            // employee fills three fields, the default warehouse is both source and target, and
            // the header is tied to racun.ID.
            primkaMan.unosPrimke(datum.Year, (int)redniBroj, Konstante.primkaVrstaProizvodnja + Konstante.SINKRONIZIRANO, -1,
                Konstante.primkaVrstaProizvodnja + " " + Konstante.GetTranslation("Invoice") + ": " + brojRacuna,
                datum, datum, 0.0,
                0.0, 0.0, povratnaNaknadaUkupno, ukupnaNabavnaCijena, ukupnaNabavnaCijenaSPDV,
                ukupnaCijena, poreznaOsnovica, azDodatakNaCijenu, poreznaOsnovicaSPDV, Posrednik.defaultZaposleni.Id, Posrednik.defaultZaposleni.Id, Posrednik.defaultZaposleni.Id, 0.0, 0.0,
                "", PodaciOTvrtci.DEFAULT_SKLADISTE, PodaciOTvrtci.DEFAULT_SKLADISTE, false, Konstante.connString, out commandPrimka,
                primkaId, true,false,(int)racun.ID);

            allCommands.Add(commandPrimka);

            string commandKP;

            KnjigaPopisaManager managerKP = new KnjigaPopisaManager();

            // The inventory-book entry uses the VAT-inclusive total and the given kpId and
            // kpRedniBroj. Its command comes last in the list, after the receipt header.
            managerKP.upisiIliIzmjeniZaduzenje_PrimkeCommand(datum, managerKP.vratiOpisKnjizenjaPrimka(1, datum.Year, Konstante.primkaVrstaProizvodnja), poreznaOsnovicaSPDV, out commandKP, kpId, kpRedniBroj);

            allCommands.Add(commandKP);

            return allCommands;
        }

        /// <summary>
        /// Sums component purchase price times quantity. For example, 0.5 units at 4 plus 1 unit at
        /// 3 gives 5. An article with no components returns 0. The cmm parameter is used here
        /// instead of the field of the same name, and cijenaDoDatuma picks between the dated and
        /// the current purchase price.
        /// </summary>
        public double vratiNabavnuCijenuArtikla(string idProdajnogMaterijala, DateTime datumPrimjene, CjenikMaterijalaManager cmm, Boolean cijenaDoDatuma)
        {
            Sastavnica[] sastavnice = vratiSastavniceKaoObjekte(idProdajnogMaterijala, datumPrimjene);

            double cijelaCijena = 0;

            foreach (Sastavnica s in sastavnice)
            {
                double cijenaSastavnice;
                if (cijenaDoDatuma)
                {
                    cijenaSastavnice = cmm.vratiNabavnuCijenuNaDatum(s.materijalIdUSastavu);
                }
                else
                {
                    cijenaSastavnice = cmm.vratiTrenutnuNabavnuCijenu(s.materijalIdUSastavu);
                }

                double kolicina = 1 * s.kolicina;

                cijelaCijena += cijenaSastavnice * kolicina;
            }

            return cijelaCijena;
        }
    }
}
