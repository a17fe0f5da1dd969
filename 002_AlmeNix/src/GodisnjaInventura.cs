/*
 * Builds stock receipts (primka) from warehouse stock or from a stocktaking, turning quantities
 * and prices into receipt lines, header totals and an inventory-book entry.
 * prebaciSveArtikleUPrvuPrimku_PocetnoStanje reads nonzero warehouse states and appends the SQL
 * text returned by PrimkaManager, CjenikMaterijalaManager and KnjigaPopisaManager to one list.
 * That list is executed in a single call at the end. The two inventory-based public methods
 * instead call napraviPrimku, which returns a Primka object with its items plus the book-entry
 * command. They then adjust warehouses, signs, number or date and pass both to
 * PrimkaManager.unosPrimke. Every path uses the same per-line arithmetic: a zero purchase price
 * becomes 1, the margin is sale price over purchase price minus one, in percent, and the retail
 * total adds VAT and packaging fees.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace AlmeNix
{
    /// <summary>
    /// Has no fields; each method creates its own managers and wait form, so calls share no state.
    /// </summary>
    class GodisnjaInventura
    {

        /// <summary>
        /// Ova metoda prebacuje sve artikle na pocetnom stanju u pocetno stanje, na novu godinu
        /// </summary>
        public void prebaciSveArtikleUPrvuPrimku_PocetnoStanje()
        {

            // Passed as the warehouse argument of unosPrimke in both branches, while the header's
            // from and to warehouses come from PodaciOTvrtci.DEFAULT_SKLADISTE.
            int idSkladista = 1;

            CjenikMaterijalaManager cMan = new CjenikMaterijalaManager();
            // Collects SQL text from both branches; none of it runs until the single
            // ExecuteNonQuery at the end of the method.
            List<string> commands = new List<string>();
            string command;

            // Stays true unless the user accepts the question below, so exactly one of the two
            // branches builds commands. On December 31 or January 1 the question is never asked,
            // and the second branch always runs.
            bool prebacitKaoPleteroru = true;
            if (!(DateTime.Now.Month == 12 && DateTime.Now.Day == 31 || DateTime.Now.Month == 1 && DateTime.Now.Day == 1))
            {
                // Only a DialogResult.OK result selects the closing-date branch; any other result
                // leaves the flag true.
                if (Konstante.porukaUpozorenjaYes_No(Konstante.GetTranslation("WouldYouLikeToTransferTheStateFromInsteadOfTheCurrentRealState"), true) == System.Windows.Forms.DialogResult.OK)
                {
                    prebacitKaoPleteroru = false;
                
                    PrimkaManager pman = new PrimkaManager();

                    // The next receipt id is read before any command is built, and every detail
                    // line below is keyed to this id.
                    long idPrvaPrimka = pman.vratiSljedeciId();

                    StanjeSkladistaManagerDoDatuma stSkGod = new StanjeSkladistaManagerDoDatuma();
                    // Closing date of the stock to transfer: in December it is December 31 of this
                    // year, and in any other month it is December 31 of the previous year. For
                    // example, in March of year Y it is December 31 of Y-1.
                    DateTime datDoSkGod = new DateTime(DateTime.Now.Year, 12, 31);
                    if (DateTime.Now.Month < 12)
                    {
                        datDoSkGod = new DateTime(DateTime.Now.Year - 1, 12, 31);
                    }

                    // Rebuilds the default warehouse stock from documents up to the closing date,
                    // so the nonzero states read next describe stock at that date and not today.
                    stSkGod.sloziStanjeSkladistaPremaRacunimaiPrimkamaInventuramaiOtpisimaDoDatuma(datDoSkGod, PodaciOTvrtci.DEFAULT_SKLADISTE);

                    StanjeSkladista[] skladisteSaNesto = stSkGod.vratiStanjaSkladistaRazlicitaOdNule();
                    MaterijaliManager man = new MaterijaliManager();

                    NormativiManager nMan = new NormativiManager();

                    //promjena 21.06.2015.

                    //zbog 2015 odlucio sam se da  kod prebacivanja artikala cijena na pocetak godine, da to bude cijena sa kojom je zatvorena proslogodisnja godina
                    //zbog toga cu dodati jos jedan parametar u metodu za izracunavanje cijene da se uzima nabavna cijena sa kojom je zatvorena proslogodisnja godina

                    new CjenikMaterijalaManager().izracunajIUpisiNabavnuCijenuNaDatumZaSveArtikle(datDoSkGod, Convert.ToInt32(PodaciOTvrtci.DEFAULT_SKLADISTE), true);

                    Materijal a;

                    // Running totals over the processed lines; after the loop they feed the
                    // receipt header and the inventory-book entry.
                    double nabavnaUkupnoARTIKLI = 0;
                    double nabavnaUkupnoPDV = 0;

                    double prodajnaUkupnoARTIKLI = 0;
                    double prodajnaPDV = 0;
                    double sveukupnoMaloprodajnaArtikli = 0;
                    double ukupnoPovratnaNakanadaUnita = 0;

                    double razlikaPDVa = 0;

                    // Summed only in hospitality mode (PodaciOTvrtci.ugostiteljstvo), where it
                    // replaces the retail total as the book-entry amount.
                    double ukupnoNaPoreznimNormativima = 0;


                    // The progress form is sized to the number of stock states and advances once
                    // per state, including states whose material is not found.
                    FormPorukaCekanja cek = new FormPorukaCekanja();
                    cek.velicinaKoraka(1);
                    cek.poruka(Konstante.GetTranslation("StockReconstructionBePatient"));

                    cek.maksimalniPeriod(skladisteSaNesto.Length);


                    cek.Show();


                    StanjeSkladistaManager stSkMan = new StanjeSkladistaManager();


                    // Day is always at least 1, so the month alone decides: January to November
                    // give January 1 of this year, and December gives January 1 of next year.
                    DateTime prebacivanjeArtikalaNaDatum = DateTime.Now.Day >= 1 && DateTime.Now.Month < 12 ? new DateTime(DateTime.Now.Year, 1, 1) : new DateTime(DateTime.Now.Year + 1, 1, 1);

                    for (int i = 0; i < skladisteSaNesto.Length; i++)
                    {

                        // Loads the material with its current purchase price; its sale price can
                        // be replaced below by the price-list entry valid at the closing date.
                        a = man.vratiMaterijalKaoObjektSTrenutnomNabavnomCijenom(skladisteSaNesto[i].Sifra, true);



                        cek.napraviKorak();
                        
                        // A stock state with no matching material is deleted from the default
                        // warehouse and gets no receipt line. Because i still advances, the line
                        // numbers (i + 1) of later items skip that position.
                        if (a == null)
                        {
                            StanjeSkladista st = new StanjeSkladista();
                            st.SkladisteId = PodaciOTvrtci.DEFAULT_SKLADISTE;
                            st.Sifra = skladisteSaNesto[i].Sifra;
                            stSkMan.izbrisiStanjeSkladista(st);
                        }
                        else
                        {

                            // Picks the price-list row with the highest ID among rows dated before
                            // the start of the day after the closing date, that is, the last price
                            // up to the end of the closing day. Quotes in the material id are
                            // doubled for the SQL literal.
                            command = " SELECT ID, MATERIJAL_ID, CIJENA, DATUM " +
                                    "  FROM CJENIK_MATERIJALA " +
                                    "  WHERE ID IN (SELECT MAX(ID) FROM CJENIK_MATERIJALA WHERE DATUM < " + Konstante.vratiDatumZaBazuSaSatomPocetakDana(datDoSkGod.AddDays(1)) + " AND MATERIJAL_ID = '" + ("" + a.MaterijalID).Replace("'", "''") + "' GROUP BY MATERIJAL_ID)";



                            DataTable cijene = DataManager.ExecuteQuery(Konstante.connString, command, "cjenik");


                            // When a price row exists it replaces the material's sale price;
                            // otherwise the material's own prices are kept.
                            if (cijene.Rows.Count > 0)
                            {

                                DateTime datumNovi = DateTime.Parse(cijene.Rows[0]["DATUM"].ToString());

                                // An old price (dated before Common.Constants.od2023) read on or
                                // after that constant in Croatian mode goes through the
                                // two-decimal conversion. A newer price is used as stored.
                                if (PodaciOTvrtci.jezikHrvatski && DateTime.Now >= Common.Constants.od2023 && datumNovi < Common.Constants.od2023)
                                {
                                    a.Cijena = Common.Constants.vratiIznosUeurPoFiksnomTecajuNaDvijeDecimale(Double.Parse(cijene.Rows[0]["CIJENA"].ToString())); 
                                }
                                else
                                {
                                    a.Cijena = Convert.ToDouble(cijene.Rows[0]["CIJENA"].ToString());
                                }


                                // The gross price is rebuilt from the chosen net price and the
                                // rate: net 10 at rate 25 gives 10 + 10 * 25 / 100 = 12.5.
                                a.CijenaSPDV =  a.Cijena + a.Cijena * a.StupanjPDV / 100;
                            }
                            else
                            {
                                // With no price row, the material's prices are converted only when
                                // the transfer year is 2023, the current year is 2022 and
                                // jezikHrvatski is set.
                                if (PodaciOTvrtci.jezikHrvatski && prebacivanjeArtikalaNaDatum.Year == 2023 && DateTime.Now.Year == 2022)
                                {
                                    a.Cijena = Common.Constants.vratiIznosUeurPoFiksnomTecaju(a.Cijena);
                                    a.CijenaSPDV = Common.Constants.vratiIznosUeurPoFiksnomTecaju(a.CijenaSPDV);
                                }
                            }




                            // A zero purchase price becomes 1, and its gross value becomes 1 plus
                            // the rate share; for example, rate 25 gives 1.25. This keeps the
                            // margin division below finite.
                            if (a.NabavnaCijena == 0)
                            {
                                a.NabavnaCijena = 1;
                                a.NabavnaCijenaSPDV = 1 + 1 * a.StupanjPDV / 100;
                            }

                            // The purchase-price conversion runs after the zero-to-one
                            // substitution, so in this branch a substituted 1 is converted as
                            // well. In the second branch the conversion comes first.
                            if (PodaciOTvrtci.jezikHrvatski && prebacivanjeArtikalaNaDatum.Year == 2023)
                            {
                                a.NabavnaCijena = Common.Constants.vratiIznosUeurPoFiksnomTecaju(a.NabavnaCijena);
                                a.NabavnaCijenaSPDV = Common.Constants.vratiIznosUeurPoFiksnomTecaju(a.NabavnaCijenaSPDV);
                            }



                            if (PodaciOTvrtci.ugostiteljstvo)
                            {
                                // Adds gross sale value times quantity only for materials that
                                // provjeriDaLiJeMaterijalPodTrgovackimNormativom accepts.
                                if (nMan.provjeriDaLiJeMaterijalPodTrgovackimNormativom(a.MaterijalID))
                                {
                                   ukupnoNaPoreznimNormativima += a.CijenaSPDV * skladisteSaNesto[i].BrojKomada;
                                }
                            }

                           
                           

                            double marzaVisaOdNule = 0;
                            try
                            {
                                // Margin percent: sale 10 over purchase 8 gives (1.25 - 1) * 100 =
                                // 25. A purchase price that was substituted with 1 gives (10 - 1)
                                // * 100 = 900.
                                marzaVisaOdNule = (a.Cijena / a.NabavnaCijena - 1) * 100;
                            }
                            catch { }

                            // Arguments in order: receipt id, line number, material, quantity,
                            // unit purchase price and its total (passed twice, with zero between),
                            // margin, net sale unit and total, VAT amount, gross unit and total,
                            // rate as a fraction and unit. The SQL comes back through command.
                            pman.unosDetaljaPrimke(idPrvaPrimka, i + 1, a.MaterijalID, skladisteSaNesto[i].BrojKomada,
                                a.NabavnaCijena  ,
                                skladisteSaNesto[i].BrojKomada * (a.NabavnaCijena ),
                                0,
                                a.NabavnaCijena ,
                                skladisteSaNesto[i].BrojKomada * (a.NabavnaCijena ),
                                marzaVisaOdNule, 
                                a.Cijena, 
                                a.Cijena * skladisteSaNesto[i].BrojKomada,
                                a.Cijena * skladisteSaNesto[i].BrojKomada * a.StupanjPDV / 100,
                                a.CijenaSPDV,
                                   a.CijenaSPDV * skladisteSaNesto[i].BrojKomada,
                                    a.StupanjPDV / 100,
                                   a.JedinicaMjere
                               , Konstante.connString, out command, true);


                            
                            commands.Add(command);





                            // Records the sale price as a price-list change on the transfer date;
                            // the SQL text is appended after the line's receipt detail.
                            cMan.unosCijenePromijeneEUR(a.MaterijalID, prebacivanjeArtikalaNaDatum, a.Cijena, out command);

                            commands.Add(command);



                            // Sale and purchase totals, each with VAT at the line's rate, summed
                            // over every line that produced a detail.
                            prodajnaUkupnoARTIKLI += a.Cijena * skladisteSaNesto[i].BrojKomada;
                            prodajnaPDV += a.Cijena * skladisteSaNesto[i].BrojKomada * a.StupanjPDV / 100;
                            nabavnaUkupnoARTIKLI += a.NabavnaCijena * skladisteSaNesto[i].BrojKomada;
                            nabavnaUkupnoPDV += a.NabavnaCijena * skladisteSaNesto[i].BrojKomada * a.StupanjPDV / 100;

                            if (a.NaknadaZaAmbalazu == true)
                            {
                                // The packaging fee is the quantity times the per-unit fee that
                                // Konstante.povratnaNaknadaPojedinacno gives for the transfer
                                // date.
                                ukupnoPovratnaNakanadaUnita += skladisteSaNesto[i].BrojKomada * Konstante.povratnaNaknadaPojedinacno(prebacivanjeArtikalaNaDatum);
                            }



                        }


                    }


                    cek.Dispose();




                    // Retail total is net sales plus VAT plus packaging fees: 100 + 25 + 5 = 130.
                    sveukupnoMaloprodajnaArtikli = prodajnaUkupnoARTIKLI + prodajnaPDV + ukupnoPovratnaNakanadaUnita;
                    // Sale minus purchase without VAT: 100 - 80 = 20.
                    razlikaPDVa = prodajnaUkupnoARTIKLI - nabavnaUkupnoARTIKLI;

                    DateTime datumPrijema = prebacivanjeArtikalaNaDatum;


                    int godina = prebacivanjeArtikalaNaDatum.Year;

                    // The document type is the plain receipt type with Konstante.SINKRONIZIRANO
                    // appended.
                    string vrstaUlaznoIzlaznogDokumenta = Konstante.primkaVrstaPrimka + Konstante.SINKRONIZIRANO;


                    // The header is dated on the transfer date, with a description naming the
                    // previous year. Every total is rounded with Konstante.zaokruzi, and the
                    // default employee fills all three employee arguments. Its SQL is appended
                    // after all detail lines.
                    pman.unosPrimke(godina, idSkladista, vrstaUlaznoIzlaznogDokumenta, -1
                                    , Konstante.GetTranslation("TransferFrom") + " " + (prebacivanjeArtikalaNaDatum.Year - 1).ToString()
                                    , datumPrijema, prebacivanjeArtikalaNaDatum, 0, 0, 0,
                                    Konstante.zaokruzi(ukupnoPovratnaNakanadaUnita), Konstante.zaokruzi(nabavnaUkupnoARTIKLI), Konstante.zaokruzi(nabavnaUkupnoPDV),
                                    Konstante.zaokruzi(prodajnaUkupnoARTIKLI), Konstante.zaokruzi(prodajnaPDV), Konstante.zaokruzi(razlikaPDVa),
                                    Konstante.zaokruzi(sveukupnoMaloprodajnaArtikli), Posrednik.defaultZaposleni.Id, Posrednik.defaultZaposleni.Id, Posrednik.defaultZaposleni.Id,
                                    0, 0, "", PodaciOTvrtci.DEFAULT_SKLADISTE, PodaciOTvrtci.DEFAULT_SKLADISTE, false

                                    , Konstante.connString, out command, -1, true);

                    commands.Add(command);



                    KnjigaPopisaManager kpm = new KnjigaPopisaManager();

                    string commandKnjigaPopisa = "";
                    // The book-entry description uses number 1 and the opening-stock type. The
                    // amount is the normative total in hospitality mode and the retail total
                    // otherwise.
                    kpm.upisiIliIzmjeniZaduzenje_PrimkeCommand(prebacivanjeArtikalaNaDatum, kpm.vratiOpisKnjizenjaPrimka(1, prebacivanjeArtikalaNaDatum.Year, Konstante.primkaVrstaPrimkaPocetnoStanje)
                                                , PodaciOTvrtci.ugostiteljstvo ? Konstante.zaokruzi(ukupnoNaPoreznimNormativima) : Konstante.zaokruzi(sveukupnoMaloprodajnaArtikli), out commandKnjigaPopisa);
                    commands.Add(commandKnjigaPopisa);

                  
                }
            }







            // The second branch builds the same receipt from the previous year's stock, dated
            // January 1.
            if (prebacitKaoPleteroru == true)
            {

                PrimkaManager pman = new PrimkaManager();

                // As in the first branch, the receipt id is read up front, and every detail line
                // uses it.
                long idPrvaPrimka = pman.vratiSljedeciId();
            



                // January gives January 1 of this year, and any other month gives January 1 of
                // next year. For example, December 31 of Y gives January 1 of Y+1.
                DateTime prebacivanjeArtikalaNaDatum = DateTime.Now.Day >= 1 && DateTime.Now.Month == 1 ? new DateTime(DateTime.Now.Year, 1, 1) : new DateTime(DateTime.Now.Year + 1, 1, 1);


                // True only when stock was rebuilt below. It is then passed to
                // izracunajIUpisiNabavnuCijenuNaDatumZaSveArtikle together with the day before the
                // transfer date.
                bool pitajZaStanje = false;

               

                StanjeSkladistaManager stSkMan = new StanjeSkladistaManager();

                // Hospitality mode always rebuilds the previous year's stock without asking; other
                // modes rebuild only after an OK answer.
                if (PodaciOTvrtci.ugostiteljstvo)
                {
                    stSkMan.sloziStanjeSkladistaPremaRacunimaiPrimkamaInventuramaiOtpisima(prebacivanjeArtikalaNaDatum.Year - 1, PodaciOTvrtci.DEFAULT_SKLADISTE);
                    pitajZaStanje = true;
                }
                else
                {
                    if (Konstante.porukaUpozorenjaYes_No(Konstante.GetTranslation("MessageDoYouWantToReconstructStock"), true) == System.Windows.Forms.DialogResult.OK)
                    {
                        stSkMan.sloziStanjeSkladistaPremaRacunimaiPrimkamaInventuramaiOtpisima(prebacivanjeArtikalaNaDatum.Year - 1, PodaciOTvrtci.DEFAULT_SKLADISTE);
                        pitajZaStanje = true;
                    }
                }


                // If no rebuild ran, the nonzero states are read as the manager holds them.
                StanjeSkladista[] skladisteSaNesto = stSkMan.vratiStanjaSkladistaRazlicitaOdNule();


                MaterijaliManager man = new MaterijaliManager();
                NormativiManager nMan = new NormativiManager();


                //promjena 21.06.2015.

                //zbog 2015 odlucio sam se da  kod prebacivanja artikala cijena na pocetak godine, da to bude cijena sa kojom je zatvorena proslogodisnja godina
                //zbog toga cu dodati jos jedan parametar u metodu za izracunavanje cijene da se uzima nabavna cijena sa kojom je zatvorena proslogodisnja godina

                new CjenikMaterijalaManager().izracunajIUpisiNabavnuCijenuNaDatumZaSveArtikle(prebacivanjeArtikalaNaDatum.AddDays(-1), Convert.ToInt32(PodaciOTvrtci.DEFAULT_SKLADISTE), pitajZaStanje); 

                Materijal a;

                double nabavnaUkupnoARTIKLI = 0;
                double nabavnaUkupnoPDV = 0;




                double prodajnaUkupnoARTIKLI = 0;
                double prodajnaPDV = 0;
                double sveukupnoMaloprodajnaArtikli = 0;
                double ukupnoPovratnaNakanadaUnita = 0;

                double razlikaPDVa = 0;

                double ukupnoNaPoreznimNormativima = 0;


                FormPorukaCekanja cek = new FormPorukaCekanja();
                cek.velicinaKoraka(1);
                cek.poruka(Konstante.GetTranslation("StockReconstructionBePatient"));

                cek.maksimalniPeriod(skladisteSaNesto.Length);


                cek.Show();


           




                for (int i = 0; i < skladisteSaNesto.Length; i++)
                {

                    // The material's current prices are used as they are; this branch does not
                    // query the price list.
                    a = man.vratiMaterijalKaoObjektSTrenutnomNabavnomCijenom(skladisteSaNesto[i].Sifra, true);



                    cek.napraviKorak();
                    
                    // A missing material deletes its stock state and is skipped, and its line
                    // number (i + 1) is left unused.
                    if (a == null)
                    {
                        StanjeSkladista st = new StanjeSkladista();
                        st.SkladisteId = PodaciOTvrtci.DEFAULT_SKLADISTE;
                        st.Sifra = skladisteSaNesto[i].Sifra;
                        stSkMan.izbrisiStanjeSkladista(st);
                    }
                    else
                    {

                        // Here the purchase prices are converted before the zero check below, so a
                        // substituted 1 stays 1.
                        if (PodaciOTvrtci.jezikHrvatski && prebacivanjeArtikalaNaDatum.Year == 2023)
                        {
                            a.NabavnaCijena = Common.Constants.vratiIznosUeurPoFiksnomTecaju(a.NabavnaCijena);
                            a.NabavnaCijenaSPDV = Common.Constants.vratiIznosUeurPoFiksnomTecaju(a.NabavnaCijenaSPDV);
                        }

                        // The sale prices are converted only when the current year is 2022.
                        if (PodaciOTvrtci.jezikHrvatski && prebacivanjeArtikalaNaDatum.Year == 2023 && DateTime.Now.Year == 2022)
                        {
                            a.Cijena = Common.Constants.vratiIznosUeurPoFiksnomTecaju(a.Cijena);
                            a.CijenaSPDV = Common.Constants.vratiIznosUeurPoFiksnomTecaju(a.CijenaSPDV);
                        }


                        // The normative total uses the gross sale price as loaded or converted
                        // above.
                        if (PodaciOTvrtci.ugostiteljstvo)
                        {
                            if (nMan.provjeriDaLiJeMaterijalPodTrgovackimNormativom(a.MaterijalID))
                            {
                                ukupnoNaPoreznimNormativima += a.CijenaSPDV * skladisteSaNesto[i].BrojKomada;
                            }
                        }






                        // Same zero-to-one substitution as in the first branch, so the margin
                        // division stays finite.
                        if (a.NabavnaCijena == 0)
                        {
                            a.NabavnaCijena = 1;
                            a.NabavnaCijenaSPDV = 1 + 1 * a.StupanjPDV / 100;
                        }


                        


                      

                        double marzaVisaOdNule = 0;
                        try
                        {
                            marzaVisaOdNule = (a.Cijena / a.NabavnaCijena - 1) * 100;
                        }
                        catch { }

                        // Same argument layout as in the first branch. The header call below
                        // differs from the first branch only in its last argument, false instead
                        // of true.
                        pman.unosDetaljaPrimke(idPrvaPrimka, i + 1, a.MaterijalID, skladisteSaNesto[i].BrojKomada,
                            a.NabavnaCijena ,
                            a.NabavnaCijena  * skladisteSaNesto[i].BrojKomada,
                            0,
                            a.NabavnaCijena ,
                            a.NabavnaCijena * skladisteSaNesto[i].BrojKomada,
                            marzaVisaOdNule, 
                            a.Cijena, 
                              a.Cijena * skladisteSaNesto[i].BrojKomada,
                              a.Cijena * skladisteSaNesto[i].BrojKomada * a.StupanjPDV / 100,
                              a.CijenaSPDV,
                               a.CijenaSPDV * skladisteSaNesto[i].BrojKomada,
                                a.StupanjPDV / 100,
                               a.JedinicaMjere
                           , Konstante.connString, out command, true);


                        commands.Add(command);








                        //uvijek postavljam da je ovo 1.1. godine



                       
                        cMan.unosCijenePromijeneEUR(a.MaterijalID, prebacivanjeArtikalaNaDatum, a.Cijena, out command);

                        // The price-change SQL always follows the line's detail SQL in the list.
                        commands.Add(command);



                        // Totals accumulate exactly as in the first branch.
                        prodajnaUkupnoARTIKLI += a.Cijena * skladisteSaNesto[i].BrojKomada;
                        prodajnaPDV += a.Cijena * skladisteSaNesto[i].BrojKomada * a.StupanjPDV / 100;
                        nabavnaUkupnoARTIKLI += a.NabavnaCijena * skladisteSaNesto[i].BrojKomada;
                        nabavnaUkupnoPDV += a.NabavnaCijena * skladisteSaNesto[i].BrojKomada * a.StupanjPDV / 100;

                        if (a.NaknadaZaAmbalazu == true)
                        {
                            ukupnoPovratnaNakanadaUnita += skladisteSaNesto[i].BrojKomada * Konstante.povratnaNaknadaPojedinacno(prebacivanjeArtikalaNaDatum);
                        }
                    }


                }

                // The wait form is disposed only after the loop finishes.
                cek.Dispose();


                // Retail total is net sales plus VAT plus fees; the difference is net sales minus
                // net purchase.
                sveukupnoMaloprodajnaArtikli = prodajnaUkupnoARTIKLI + prodajnaPDV + ukupnoPovratnaNakanadaUnita;
                razlikaPDVa = prodajnaUkupnoARTIKLI - nabavnaUkupnoARTIKLI;

                DateTime datumPrijema = prebacivanjeArtikalaNaDatum;


                int godina = prebacivanjeArtikalaNaDatum.Year;

                string vrstaUlaznoIzlaznogDokumenta = Konstante.primkaVrstaPrimka + Konstante.SINKRONIZIRANO;

                // The header SQL is appended after all detail and price commands, with the
                // previous year in its description.
                pman.unosPrimke(godina, idSkladista, vrstaUlaznoIzlaznogDokumenta, -1
                                , Konstante.GetTranslation("TransferFrom") + " " + (prebacivanjeArtikalaNaDatum.Year - 1).ToString()
                                , datumPrijema, prebacivanjeArtikalaNaDatum, 0, 0, 0,
                                Konstante.zaokruzi(ukupnoPovratnaNakanadaUnita), Konstante.zaokruzi(nabavnaUkupnoARTIKLI), Konstante.zaokruzi(nabavnaUkupnoPDV),
                                Konstante.zaokruzi(prodajnaUkupnoARTIKLI), Konstante.zaokruzi(prodajnaPDV), Konstante.zaokruzi(razlikaPDVa),
                                Konstante.zaokruzi(sveukupnoMaloprodajnaArtikli), Posrednik.defaultZaposleni.Id, Posrednik.defaultZaposleni.Id, Posrednik.defaultZaposleni.Id,
                                0, 0, "", PodaciOTvrtci.DEFAULT_SKLADISTE, PodaciOTvrtci.DEFAULT_SKLADISTE, false

                                , Konstante.connString, out command, -1, false);

                commands.Add(command);

                KnjigaPopisaManager kpm = new KnjigaPopisaManager();

                string commandKnjigaPopisa = "";
                // The book entry uses the same amount choice as in the first branch.
                kpm.upisiIliIzmjeniZaduzenje_PrimkeCommand(prebacivanjeArtikalaNaDatum, kpm.vratiOpisKnjizenjaPrimka(1, prebacivanjeArtikalaNaDatum.Year, Konstante.primkaVrstaPrimkaPocetnoStanje)
                                            , PodaciOTvrtci.ugostiteljstvo ? Konstante.zaokruzi(ukupnoNaPoreznimNormativima) : Konstante.zaokruzi(sveukupnoMaloprodajnaArtikli), out commandKnjigaPopisa);
                commands.Add(commandKnjigaPopisa);

            }




            // Runs every collected command in one call. Only one branch has filled the list.
            DataManager.ExecuteNonQuery(Konstante.connString, commands.ToArray(), true);



        }


        /// <summary>
        /// Builds a stocktaking document of the inter-warehouse type dated now, then negates its
        /// amounts and saves it. Returns the value that unosPrimke returns.
        /// </summary>
        public long prebaciUMedjuskladisnicu(int inventuraId)
        {


            string commandKnjigaPopisa;

            DateTime datumMedjuskladisnice = DateTime.Now;

            // napraviPrimku already negates the book-entry amount for this document type, so
            // commandKnjigaPopisa is not changed here.
            Primka primka = napraviPrimku(inventuraId, Konstante.primkaVrstaMedjuskladisnica, datumMedjuskladisnice, out commandKnjigaPopisa);



            primka.izSkladista = PodaciOTvrtci.DEFAULT_SKLADISTE;
            // The source is the default warehouse, and the destination is set to Int32.MinValue as
            // it stands.
            primka.uSkladiste = Int32.MinValue;

             // Every header total is negated, including fields that napraviPrimku sets to zero. A
             // total of 130 becomes -130.
             primka.nabavnaUkupno = -1 * primka.nabavnaUkupno; ;
                 primka.nabavnaPDV = -1 * primka.nabavnaPDV;;
                 primka.prodajnaukupno = -1 * primka.prodajnaukupno;;
                 primka.prodajnaPDV = -1 * primka.prodajnaPDV;;
                 primka.zarada = -1 * primka.zarada;;
                 primka.sveukupno = -1 * primka.sveukupno;;
                 primka.transport = -1 * primka.transport;;
                 primka.zavisniOstalo = -1 * primka.zavisniOstalo;;
                 primka.spedicija = -1 * primka.spedicija;;
                 primka.carina = -1 * primka.carina;;
                 primka.ostaloPovNak = -1 * primka.ostaloPovNak;;


            foreach (PrimkaStavka primkaStavka in primka.stavke)
            {
                // Items already carry this id from napraviPrimku; the value is reassigned here
                // before saving.
                primkaStavka.idKalkulacije = primka.idKalkulacije;

                // Quantities and line totals are negated, while unit prices and the rate stay
                // positive. For example, quantity 4 at price 2.5 becomes -4 with a total of -10.
                primkaStavka.kolicina = -1 * primkaStavka.kolicina;
                primkaStavka.nabavnaUkupnoBezRabata = -1 * primkaStavka.nabavnaUkupnoBezRabata;
                primkaStavka.nabavnaUkupnoBezZavisnih = -1 * primkaStavka.nabavnaUkupnoBezZavisnih;
                primkaStavka.zavisniTroskovi = -1 * primkaStavka.zavisniTroskovi;
                primkaStavka.nabavnaUkupno = -1 * primkaStavka.nabavnaUkupno;

                primkaStavka.brutoProdajnaUkupno = -1 * primkaStavka.brutoProdajnaUkupno;
                primkaStavka.PDV = -1 * primkaStavka.PDV;
                primkaStavka.maloProdajnaukupno = -1 * primkaStavka.maloProdajnaukupno;
            }



            PrimkaManager pman = new PrimkaManager();


            // Saves the header with its items and the book-entry command in one call.
            return pman.unosPrimke(primka, commandKnjigaPopisa);
        }

        /// <summary>
        /// Turns the rows of one stocktaking into a Primka with items and totals. The book-entry
        /// SQL is returned through commandKnjigaPopisa. By default, rows with zero counted quantity
        /// are left out. Prices come from the stocktaking rows, not from the material.
        /// </summary>
        private Primka napraviPrimku(int inventuraId, string vrstaUlaznoIzlaznogDokumenta, DateTime datumPrijema,  out string commandKnjigaPopisa, bool samoKolicineRazlititeOdNula = true)
        {
            // Assigned first so the out parameter has a value on every return path.
            commandKnjigaPopisa = "";
            Primka primka = new Primka();

           

            PrimkaManager pman = new PrimkaManager();

            // The next receipt id becomes the document id, and each item copies it.
            long idPrimke = pman.vratiSljedeciId();
         
           

            primka.idKalkulacije = idPrimke;

            MaterijaliManager man = new MaterijaliManager();

            NormativiManager nMan = new NormativiManager();

            Materijal a;

            // Reads the counted quantity, purchase and sale prices, and VAT rate for each material
            // of the stocktaking. The integer id is concatenated into the SQL.
            string commandSelect = "SELECT INVENTURA_DETALJI.MATERIJAL_ID AS MATERIJAL_ID, INVENTURA_DETALJI.ZATECENO_STVARNO_STANJE AS KOLICINA " +
                                    " , CIJENA_NABAVNA_VP AS NABAVNA_VP, CIJENA_PRODAJNA_VP AS PRODAJNA_VP, PDV_STOPA AS STOPA_PDV " +
                                     "FROM INVENTURA_DETALJI WHERE INVENTURA_DETALJI.INVENTURA_ID = " + inventuraId;
            DataTable materijaliUInventuri = DataManager.ExecuteQuery(Konstante.connString, commandSelect, "INVENTURA");



        


            // The stocktaking header supplies the delivery date, the number in the delivery label
            // and the year test for price conversion.
            Inventura inv = new InventuraManager().vratiInventuru(inventuraId);


            double nabavnaUkupnoARTIKLI = 0;
            double nabavnaUkupnoPDV = 0;




            double prodajnaUkupnoARTIKLI = 0;
            double prodajnaPDV = 0;
            double sveukupnoMaloprodajnaArtikli = 0;
            double ukupnoPovratnaNakanadaUnita = 0;

            double razlikaPDVa = 0;

            double ukupnoNaPoreznimNormativima = 0;



            FormPorukaCekanja cek = new FormPorukaCekanja();
            cek.velicinaKoraka(1);
            cek.poruka(Konstante.GetTranslation("StockReconstructionBePatient"));

            // The progress form is sized to all rows, including those skipped later for zero
            // quantity.
            cek.maksimalniPeriod(materijaliUInventuri.Rows.Count);


            cek.Show();


            StanjeSkladistaManager stSkMan = new StanjeSkladistaManager();


            primka.stavke = new List<PrimkaStavka>();

            int redniBrojLinijaDokumenta = 1;


            for (int i = 0; i < materijaliUInventuri.Rows.Count; i++)
            {

                // A missing material is replaced by a placeholder before its fields are filled.
                a = man.vratiMaterijalKaoObjekt(materijaliUInventuri.Rows[i]["MATERIJAL_ID"].ToString(), false);
                // A placeholder keeps the loop going; its MaterijalID is not set here, and its
                // description reads UNKNOWN.
                if (a == null)
                {
                    a = new Materijal();
                    a.MaterijalOpis = "UNKNOWN";
                }

                // The stocktaking row's prices and rate overwrite whatever the loaded material
                // carried.
                a.NabavnaCijena = Convert.ToDouble(materijaliUInventuri.Rows[i]["NABAVNA_VP"].ToString());
                a.Cijena = Convert.ToDouble(materijaliUInventuri.Rows[i]["PRODAJNA_VP"].ToString());
                a.StupanjPDV = Convert.ToDouble(materijaliUInventuri.Rows[i]["STOPA_PDV"].ToString());





               


                // Converts when the document is dated in 2023 and the stocktaking predates 2023 in
                // Croatian mode.
                if (PodaciOTvrtci.jezikHrvatski && datumPrijema.Year == 2023 && inv.datum.Year < 2023)
                {
                    a.NabavnaCijena = Common.Constants.vratiIznosUeurPoFiksnomTecaju(a.NabavnaCijena);
                    a.NabavnaCijenaSPDV = Common.Constants.vratiIznosUeurPoFiksnomTecaju(a.NabavnaCijenaSPDV);

                    a.Cijena = Common.Constants.vratiIznosUeurPoFiksnomTecaju(a.Cijena);
                    a.CijenaSPDV = Common.Constants.vratiIznosUeurPoFiksnomTecaju(a.CijenaSPDV);
                }


                // Gross prices are recomputed from the net prices and the rate and then rounded,
                // so they follow any conversion above. Net 8 at rate 25 gives 10.
                a.NabavnaCijenaSPDV = Konstante.zaokruzi(a.NabavnaCijena + a.NabavnaCijena * a.StupanjPDV / 100);
                a.CijenaSPDV = Konstante.zaokruzi(a.Cijena + a.Cijena * a.StupanjPDV / 100);

                // The progress step runs before the zero check, so skipped rows still advance the
                // bar.
                cek.napraviKorak();


                double kolicina = Convert.ToDouble(materijaliUInventuri.Rows[i]["KOLICINA"].ToString());

        
                // With the default flag, a zero count produces no item and adds nothing to any
                // total.
                if(samoKolicineRazlititeOdNula && kolicina == 0)
                {
                    //ne ulazi u stavke primke
                    continue;
                }

                // The normative total uses the rounded gross sale price times the counted
                // quantity.
                if (PodaciOTvrtci.ugostiteljstvo)
                {
                    if (nMan.provjeriDaLiJeMaterijalPodTrgovackimNormativom(a.MaterijalID))
                    {
                        ukupnoNaPoreznimNormativima += a.CijenaSPDV * kolicina;
                    }
                }
                        


                // Zero purchase price becomes 1, so the item gets a finite margin: sale 10 gives
                // 900.
                if (a.NabavnaCijena == 0)
                {
                    a.NabavnaCijena = 1;
                    a.NabavnaCijenaSPDV = 1 + 1 * a.StupanjPDV / 100;
                }

                double marzaVisaOdNule = 0;
                try
                {
                    marzaVisaOdNule = (a.Cijena / a.NabavnaCijena - 1) * 100;
                }
                catch { }



                PrimkaStavka primkaStavka = new PrimkaStavka();
                // Each item gets a new GUID string as its id.
                primkaStavka.id = Guid.NewGuid().ToString();

                primkaStavka.idKalkulacije = primka.idKalkulacije;
                // Line numbers count only items actually added, so skipped zero rows leave no
                // gaps.
                primkaStavka.redniBroj = redniBrojLinijaDokumenta++;
                primkaStavka.materijalId = a.MaterijalID;
                primkaStavka.kolicina = kolicina;
                primkaStavka.nabavnaJedinicno = a.NabavnaCijena;
                primkaStavka.nabavnaUkupno = a.NabavnaCijena * kolicina;
                // The without-dependent-costs and without-discount unit and total fields are set
                // equal to the plain purchase values.
                primkaStavka.nabavnaJedinicnoBezZavisnih = 
                    primkaStavka.nabavnaJedinicnoBezRabata = primkaStavka.nabavnaJedinicno;
                primkaStavka.nabavnaUkupnoBezZavisnih =
                    primkaStavka.nabavnaUkupnoBezRabata =  primkaStavka.nabavnaUkupno;
                primkaStavka.marza = marzaVisaOdNule;
                primkaStavka.brutoProdajnaJedinicno = a.Cijena;
                primkaStavka.brutoProdajnaUkupno = a.Cijena * kolicina;
                // The VAT amount is net sale times quantity times the rate share: 10 * 4 * 25 /
                // 100 = 10.
                primkaStavka.PDV = a.Cijena * kolicina * a.StupanjPDV / 100;
                primkaStavka.maloProdajnajedinicno = a.CijenaSPDV;
                primkaStavka.maloProdajnaukupno = a.CijenaSPDV * kolicina;
                primkaStavka.stopaPDV = a.StupanjPDV / 100;
                primkaStavka.jedMjere = a.JedinicaMjere;



                // Header totals sum the same values as the items.
                prodajnaUkupnoARTIKLI += a.Cijena * kolicina;
                prodajnaPDV += a.Cijena * kolicina * a.StupanjPDV / 100;
                nabavnaUkupnoARTIKLI += a.NabavnaCijena * kolicina;
                nabavnaUkupnoPDV += a.NabavnaCijena * kolicina * a.StupanjPDV / 100;

                if (a.NaknadaZaAmbalazu == true)
                {
                    // Packaging fees use the per-unit fee for the document date.
                    ukupnoPovratnaNakanadaUnita += kolicina * Konstante.povratnaNaknadaPojedinacno(datumPrijema);
                }


                primka.stavke.Add(primkaStavka);

            }


            cek.Dispose();


            // Retail total is net sales plus VAT plus fees; zarada is net sales minus net
            // purchase.
            sveukupnoMaloprodajnaArtikli = prodajnaUkupnoARTIKLI + prodajnaPDV + ukupnoPovratnaNakanadaUnita;
            razlikaPDVa = prodajnaUkupnoARTIKLI - nabavnaUkupnoARTIKLI;



            primka.godina = datumPrijema.Year;
            // The number is the next one for this year and document type, cast to int.
            primka.broj = (int)pman.vratiSljedeciRedniBrojPrimkeUTekucojGodini(primka.godina, vrstaUlaznoIzlaznogDokumenta);
            primka.carina = 0;


            
            // The delivery date is the stocktaking date, while the receipt date is the one passed
            // in.
            primka.datumDostavnice = inv.datum;
            primka.datumPrijema = datumPrijema;
            primka.dobavljac = -1;

            primka.kalkuliraoId = (int)Posrednik.defaultZaposleni.Id;
            primka.nabavnaPDV = nabavnaUkupnoPDV;
            primka.nabavnaUkupno = nabavnaUkupnoARTIKLI;
            primka.naziv = vrstaUlaznoIzlaznogDokumenta;
            primka.odobrioId = primka.kalkuliraoId;
            // Label: the translated stocktaking word, then the stocktaking number, a slash and its
            // year.
            primka.oznakaDostavnice = Konstante.GetTranslation("Stocktaking") + " " 
                                + inv.RedniBroj + "/" +  inv.datum.Year.ToString() ;
            primka.primioId = primka.kalkuliraoId;
            primka.prodajnaPDV = prodajnaPDV;
            primka.prodajnaukupno = prodajnaUkupnoARTIKLI;
            primka.spedicija = 0;
            primka.sveukupno = sveukupnoMaloprodajnaArtikli;
            primka.zarada = razlikaPDVa;
                // Both warehouses start as the default warehouse; the callers then overwrite them.
                primka.izSkladista = PodaciOTvrtci.DEFAULT_SKLADISTE;
                primka.uSkladiste = PodaciOTvrtci.DEFAULT_SKLADISTE;
                primka.ostaloPovNak = ukupnoPovratnaNakanadaUnita;

                KnjigaPopisaManager kpm = new KnjigaPopisaManager();

            // The inter-warehouse type books a negative amount; any other type books a positive
            // one.
            double predznak = vrstaUlaznoIzlaznogDokumenta == Konstante.primkaVrstaMedjuskladisnica ? -1 : 1;
            // Outside hospitality mode, the description uses this document's number and the amount
            // is the retail total.
            if (!PodaciOTvrtci.ugostiteljstvo)
            {
                    kpm.upisiIliIzmjeniZaduzenje_PrimkeCommand(datumPrijema, kpm.vratiOpisKnjizenjaPrimka(primka.broj, datumPrijema.Year, vrstaUlaznoIzlaznogDokumenta)
                                                               , predznak * sveukupnoMaloprodajnaArtikli, out commandKnjigaPopisa);
            }
            else
            {
                // In hospitality mode, the description uses number 1 and the amount is the
                // normative total.
                kpm.upisiIliIzmjeniZaduzenje_PrimkeCommand(datumPrijema, kpm.vratiOpisKnjizenjaPrimka(1, datumPrijema.Year, vrstaUlaznoIzlaznogDokumenta)
                                                           , predznak * ukupnoNaPoreznimNormativima, out commandKnjigaPopisa);
            }

            return primka;
        }



        /// <summary>
        /// Builds an opening receipt from a stocktaking instead of from warehouse stock and saves
        /// it. Returns what unosPrimke returns.
        /// </summary>
        public long prebaciSveArtikleUPrvuPrimku_PocetnoStanje_IzInventureINeIzStanjaSkladista(int inventuraId)
        {
            string commandKnjigaPopisa;


            //datum pocetnog stanja
            Inventura inv = new InventuraManager().vratiInventuru(inventuraId);

            // A stocktaking in January dates the receipt January 1 of that year; any other month
            // gives January 1 of the next year.
            DateTime datumPrimke = inv.datum.Month == 1 ? new DateTime(inv.datum.Year, 1, 1) :
                                                                    new DateTime(inv.datum.Year + 1, 1, 1);

            // The book-entry SQL is built inside napraviPrimku before the number is overwritten
            // below. Outside hospitality mode, its description uses the number napraviPrimku
            // assigned, not 1.
            Primka primka = napraviPrimku(inventuraId, Konstante.primkaVrstaPrimka, datumPrimke, out commandKnjigaPopisa);


            
            // The source warehouse is -1 and the destination is the default warehouse, replacing
            // the defaults set by napraviPrimku.
            primka.izSkladista = -1;
            primka.uSkladiste = PodaciOTvrtci.DEFAULT_SKLADISTE;
            primka.datumPrijema = datumPrimke;
            primka.godina = datumPrimke.Year;
            // The receipt number is forced to 1 for the year of the receipt date.
            primka.broj = 1;
            // The delivery label is replaced by a translated transfer text naming the previous
            // year.
            primka.oznakaDostavnice = Konstante.GetTranslation("InventoryTransferFrom") + " " + (datumPrimke.Year - 1);



            PrimkaManager pman = new PrimkaManager();

            // Saves the header, items and book-entry command in one call.
            return pman.unosPrimke(primka, commandKnjigaPopisa);
        }

    }
}
