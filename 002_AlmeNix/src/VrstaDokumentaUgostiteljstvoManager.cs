/*
 * Saves, reads and reports documents kept in PONUDA_UGOSTITELJSTVO, whose lines live in
 * PONUDA_POSTAVKE_NORMATIVI, and builds every SQL statement as concatenated text run through
 * DataManager. unosPonude writes a header, its lines and, for the Otpremnica and Otpis kinds,
 * stock and item-card movements for each component of each line's normativ, all sent as one batch.
 * The reporting methods filter by document kind and by a whole-day date range, then add up totals
 * per employee, payment method and tax rate. napraviRacunIzPonudeIVratiIdRacuna copies one
 * document, or merges several Otpremnica documents, into a new invoice through
 * RacunUgostiteljstvoManager, links them in PONUDA_RACUN and tries to fiscalize it. The
 * late-fiscalization methods reset rows marked fiscalized that have no JIR, then resend up to 50
 * pending documents and record each success.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using AlmeNix.Fiskalizacija;

namespace AlmeNix
{
    /// <summary>
    /// Has no fields, so any instance can be used; every method builds its own SQL and runs it at
    /// once, most against Konstante.connString.
    /// </summary>
    public class VrstaDokumentaUgostiteljstvoManager
    {
        /// <summary>
        /// Changes the caller's racUg (ID, redniBroj) and every element of postavke (racunId)
        /// before anything is written, then sends all statements in one ExecuteNonQuery call with
        /// the true flag. It returns true only when that call reports more than zero affected rows.
        /// The connString argument is not used; the batch goes to Konstante.connString.
        /// </summary>
        public bool unosPonude(RacunUgostiteljstvo racUg, RacunUgostPostavkaNormativ[] postavke, string connString)
        {
            // Statements run in the order they are added: the header first, then one INSERT per
            // line, then any stock commands, so each line can refer to a header ID that already
            // exists.
            List<string> commandos = new List<string>();

            //ID
            racUg.ID = this.vratiSljedeciRacunID();
            // The sequence number comes from RacunManager and depends on the document year, R1_2,
            // the document kind and the payment method, so it must be computed after those fields
            // are set on racUg.
            racUg.redniBroj = this.vratiSljedeciRedniBrojPonudeUGodiniPremaVrstiDokumenta(racUg.datum.Year, racUg.R1_2, racUg.vrstaDokumenta, racUg.NacinPlacanja);
            // Swapping the decimal comma for a dot turns a culture-formatted value such as 12,5
            // into 12.5, which is a valid SQL numeric literal. Each numeric value below goes
            // through the same step.
            string ukupno = racUg.ukupno.ToString().Replace(',', '.');

            // The column list and the values list must stay in the same order. Text values go
            // through navodnici, or the same quote doubling inline for Napomena. ZKI and JIR are
            // placed exactly as Konstante.vratiStringZaBazu returns them, without quotes added
            // here.
            string command_0 = "INSERT INTO PONUDA_UGOSTITELJSTVO (ID, REDNI_BROJ, STRANKA, ZAPOSLENI, DATUM, R1_2, UKUPNO, " +
                "DATUM_DOSPIJECA,DATUM_ISPORUKE, NACIN_PLACANJA, NAPOMENA, PLACENO, VRIJEME, OPP, ONU, VRSTA_DOKUMENTA, ZKP, JIR, ONDR, " +
                "FISKALIZIRAN, DATUM_FISK, DATUM_ISPISA, FISKALIZACIJA_POTREBNA) " +
                "  values (" + racUg.ID +
                ", " + racUg.redniBroj +
                ", " + racUg.StrankaID +
                ", " + racUg.ZaposleniID +
                ", '" + Konstante.ToShortDateString(racUg.datum) + "'" +
                ", " + racUg.R1_2.ToString() +
                ", " + ukupno +
                ", '" + Konstante.ToLongDateString(racUg.DatumDospijeca) + "'" +
                ", '" + Konstante.ToLongDateString(racUg.DatumIsporukeOd) + "'" +
                ", '" + navodnici(racUg.NacinPlacanja) + "'" +
                ", '" + (racUg.Napomena ?? "").Replace("'", "''") + "'" +
                ", " + racUg.Placeno.ToString() +
                ", '" + Konstante.vratiVrijemeZaBazu(racUg.vrijeme, false) + "'" +
                ", '" + navodnici(racUg.oznakaPoslovnogProstora) + "'" +
                ", " + racUg.oznakaNaplatnogUredjaja +
                ", '" + navodnici(racUg.vrstaDokumenta) + "'" +
                ", " + Konstante.vratiStringZaBazu(racUg.ZKI) + //ZKI
                "," + Konstante.vratiStringZaBazu(racUg.JIR) + //JIR
                "," + Konstante.vratiBoolNoZaBazu(racUg.oznakaNaknadeDostaveRacuna) +
                "," + Konstante.vratiBoolNoZaBazu(racUg.racunFiskaliziran) +
                "," + Konstante.vratiDatumZaBazuSaSatom(racUg.datumDostaveFisk) +
                "," + Konstante.vratiDatumZaBazuSaSatom(racUg.DatumIspisa) +
                "," + Konstante.vratiBoolNoZaBazu(racUg.potrebnaFiskalizacija) +
                ")";
            // The header is added first; every line INSERT below uses racUg.ID, which was set just
            // above.
            commandos.Add(command_0);

            // Reused on each pass to hold the current line's INSERT text.
            string command1 = "";

            // These strings hold the dot-decimal text of the current line's numbers and are
            // overwritten on every pass.
            string priprosdukCijena;
            string priprodukKolicina;
            string priproduktSvota;
            string priproduktPopust;
            string popustOtpremnica;
            string priporduktStopaPdv;
            string skladisteId;
            string priporduktPnp;
            string povratnaNaknada;

            // Runs once per line. An empty postavke array gives a header with no lines.
            for (int i = 0; i < postavke.Length; i++)
            {
                // Example: a cijena of 3,75 under a comma-decimal culture becomes the text 3.75 in
                // the SQL.
                priprosdukCijena = postavke[i].cijena.ToString().Replace(',', '.');
                priprodukKolicina = postavke[i].kolicina.ToString().Replace(',', '.');
                priproduktSvota = postavke[i].svota.ToString().Replace(',', '.');
                priproduktPopust = postavke[i].popust.ToString().Replace(',', '.');
                priporduktStopaPdv = postavke[i].stopaPDV.ToString().Replace(',', '.');
                priporduktPnp = postavke[i].stopaPNP.ToString().Replace(',', '.');
                povratnaNaknada = postavke[i].povratnaNaknadaIznos.ToString().Replace(',', '.');

                // Writing the header ID back into the caller's line object means the caller's
                // array shows each line tied to the new document after the call.
                postavke[i].racunId = racUg.ID;
                // Each line gets its own key from Konstante.GetUniqueId, and the PONUDA column
                // points at the header. stolica.id is read directly, so a line with a null stolica
                // throws NullReferenceException while the batch is being built, before anything
                // runs.
                command1 = "INSERT INTO  PONUDA_POSTAVKE_NORMATIVI  " +
                    " (ID, PONUDA, NORMATIV_ID, CIJENA, KOLICINA, POPUST, CIJENA_UKUPNO, MENU_ID,STOPA_PDV,STOPA_PNP,OSLOBODJENO_PDV, NEOPOREZIVO, POV_NAK, STOLICA) " +
                    "values (" + Konstante.GetUniqueId() +
                    ", " + postavke[i].racunId +
                    ", " + postavke[i].sifraNormativa +
                    ", " + priprosdukCijena +
                    ", " + priprodukKolicina +
                    ", " + priproduktPopust +
                    ", " + priproduktSvota +
                    ", " + postavke[i].sifraMenija +
                    ", " + priporduktStopaPdv +
                    ", " + priporduktPnp +
                    ", " + postavke[i].oslobodjenoPoreza.ToString() +
                    ", " + postavke[i].neoporezivo.ToString() +
                    ", " + povratnaNaknada +
                    ", " + postavke[i].stolica.id +
                    ")";
                commandos.Add(command1);
            }

            if (postavke.Length >= 0)
            {
                // Only documents whose kind is Konstante.ponudaVrstaDokumentaOtpremnica or
                // Konstante.ponudaVrstaDokumentaOtpis move stock; any other kind saves only the
                // header and its lines.
                if (
                    (racUg.vrstaDokumenta == Konstante.ponudaVrstaDokumentaOtpremnica) ||
                    (racUg.vrstaDokumenta == Konstante.ponudaVrstaDokumentaOtpis)
                    )
                {
                    // These managers only return command text here. Nothing they produce runs
                    // until the final batch call.
                    StanjeSkladistaManager stanjeSkladistaMan = new StanjeSkladistaManager();
                    KarticaArtiklaManager karticaArtiklaMan = new KarticaArtiklaManager();
                    SastavniceManager sastavnicaMan = new SastavniceManager();

                    Sastavnica[] sstv;
                    // Keyed by material ID. It marks materials that already got their first pair
                    // of commands in this batch; the stored quantity is not read again.
                    Hashtable hashMaterijalKolicina = new Hashtable();

                    for (int i = 0; i < postavke.Length; i++)
                    {
                        // Gets the components of the line's normativ. Each one carries a material
                        // ID and a quantity per unit of the normativ.
                        sstv = sastavnicaMan.vratiSastavniceKaoObjekte(postavke[i].sifraNormativa);

                        for (int j = 0; j < sstv.Length; j++)
                        {
                            // Example: a line with kolicina 3 whose component has kolicina 0.2
                            // takes 0.6 units of that material from stock.
                            double materijalKolicinaSastavnice = postavke[i].kolicina * sstv[j].kolicina;
                            // When a material appears a second time, in another line or another
                            // component, plain UPDATE statements subtract the new amount.
                            // STANJE_SKLADISTA is cut for PodaciOTvrtci.DEFAULT_SKLADISTE, and
                            // KARTICA_ARTIKLA for the document date has PRODANO raised and STANJE
                            // lowered by the same amount. These run later in the batch, after the
                            // commands from the first occurrence.
                            if (hashMaterijalKolicina.ContainsKey(sstv[j].materijalIdUSastavu))
                            {
                                // SYNC_WITH_SERVER is set to 0 together with the quantity change.
                                commandos.Add("update STANJE_SKLADISTA set " +
                                              "  SYNC_WITH_SERVER=0,     BROJ_KOMADA = BROJ_KOMADA - " + materijalKolicinaSastavnice.ToString().Replace(',', '.') +
                                              " where SIFRA = '" + sstv[j].materijalIdUSastavu + "' and SKLADISTE = " +
                                              PodaciOTvrtci.DEFAULT_SKLADISTE + "");
                                commandos.Add("update KARTICA_ARTIKLA set " +
                                              "PRODANO = PRODANO + " + materijalKolicinaSastavnice.ToString().Replace(',', '.') +
                                              ", STANJE = STANJE - " + materijalKolicinaSastavnice.ToString().Replace(',', '.') +
                                              " where DATUM = " + Konstante.vratiDatumZaBazu(racUg.datum) + "" +
                                              " and MATERIJAL_ID = '" + sstv[j].materijalIdUSastavu + "'");

                            }
                            else
                            {
                                // First time a material is seen: it is recorded, then the
                                // manager-built commands are added. The stock change is passed as
                                // a negative number (for example -0.6), while the item-card
                                // outflow gets the positive amount.
                                hashMaterijalKolicina.Add(sstv[j].materijalIdUSastavu, materijalKolicinaSastavnice);
                                commandos.Add(stanjeSkladistaMan.dodajIliOduzmiStanjeSkladistaVratiCommand(
                                    sstv[j].materijalIdUSastavu, PodaciOTvrtci.DEFAULT_SKLADISTE, (-1.0 * materijalKolicinaSastavnice)));
                                commandos.Add(karticaArtiklaMan.izlazRobeProdajaVratiCommand(sstv[j].materijalIdUSastavu, racUg.datum,
                                    materijalKolicinaSastavnice));
                            }
                        }
                    }
                }
            }

            // Every statement collected above goes out in this one call; the method reports
            // success only when the returned count is above zero.
            return (DataManager.ExecuteNonQuery(Konstante.connString, commandos.ToArray(), true) > 0);
        }

        /// <summary>
        /// Returns headers of one document kind, from the start of datumOd's day to the end of
        /// datumDo's day, sorted by DATUM then REDNI_BROJ. The inner joins to FIZICKA and ZAPOSLENI
        /// leave out any document whose STRANKA or ZAPOSLENI has no matching row.
        /// </summary>
        public DataTable vratiDokumenteZaPregled(string filterNaziv, DateTime datumOd, DateTime datumDo, string vrstaDokumenta)
        {
            string filter = "";
            // A null or empty filterNaziv adds no condition. Otherwise quotes are doubled and the
            // text is wrapped in % signs, so it matches names that contain it anywhere.
            if (!string.IsNullOrEmpty(filterNaziv))
            {
                filter += " AND FIZICKA.IME_PREZIME_NAZIV LIKE '%" + filterNaziv.Replace("'", "''") + "%' ";
            }

            string query = "SELECT PONUDA_UGOSTITELJSTVO.ID, PONUDA_UGOSTITELJSTVO.REDNI_BROJ, " +
                           " PONUDA_UGOSTITELJSTVO.STRANKA, PONUDA_UGOSTITELJSTVO.ZAPOSLENI, " +
                           " PONUDA_UGOSTITELJSTVO.DATUM, PONUDA_UGOSTITELJSTVO.R1_2, PONUDA_UGOSTITELJSTVO.UKUPNO, " +
                           " PONUDA_UGOSTITELJSTVO.DATUM_DOSPIJECA, PONUDA_UGOSTITELJSTVO.NACIN_PLACANJA, " +
                           " PONUDA_UGOSTITELJSTVO.NAPOMENA, PONUDA_UGOSTITELJSTVO.PLACENO, PONUDA_UGOSTITELJSTVO.VRIJEME, " +
                           " FIZICKA.IME_PREZIME_NAZIV, ZAPOSLENI.IME, ZAPOSLENI.PREZIME, " +
                           " PONUDA_UGOSTITELJSTVO.OPP, PONUDA_UGOSTITELJSTVO.ONU, PONUDA_UGOSTITELJSTVO.NACIN_PLACANJA, " +
                           " PONUDA_UGOSTITELJSTVO.DATUM_ISPISA,  PONUDA_UGOSTITELJSTVO.JIR, PONUDA_UGOSTITELJSTVO.ZKP,  " +
                           " PONUDA_UGOSTITELJSTVO.ONDR, PONUDA_UGOSTITELJSTVO.FISKALIZIRAN, PONUDA_UGOSTITELJSTVO.DATUM_FISK, " +
                           " PONUDA_UGOSTITELJSTVO.FISKALIZACIJA_POTREBNA " +
                           "  FROM (PONUDA_UGOSTITELJSTVO INNER JOIN FIZICKA ON PONUDA_UGOSTITELJSTVO.STRANKA=FIZICKA.ID) " +
                           " INNER JOIN ZAPOSLENI ON PONUDA_UGOSTITELJSTVO.ZAPOSLENI=ZAPOSLENI.ID " +
                           " WHERE PONUDA_UGOSTITELJSTVO.VRSTA_DOKUMENTA = '" + navodnici(vrstaDokumenta) + "' AND " +
                           "    PONUDA_UGOSTITELJSTVO.DATUM >= " + Konstante.vratiDatumZaBazuSaSatomPocetakDana(datumOd) + " And " +
                           "    PONUDA_UGOSTITELJSTVO.DATUM <= " + Konstante.vratiDatumZaBazuSaSatomKrajDana(datumDo) + " " + filter +
                           "  ORDER BY PONUDA_UGOSTITELJSTVO.DATUM, PONUDA_UGOSTITELJSTVO.REDNI_BROJ";

            return DataManager.ExecuteQuery(Konstante.connString, query, "PONUDA_UGOSTITELJSTVO");
        }

        /// <summary>
        /// Lists the lines of one header ID together with the name, unit and tax group from
        /// NORMATIVI. The inner join drops any line whose NORMATIV_ID has no NORMATIVI row.
        /// </summary>
        public DataTable vratiStavkeRacuna(long racunId)
        {
            string query = "SELECT PONUDA_POSTAVKE_NORMATIVI.ID, PONUDA_POSTAVKE_NORMATIVI.NORMATIV_ID, " +
                           " NORMATIVI.NAZIV, NORMATIVI.JEDINICA_MJERE, NORMATIVI.POREZNA_GRUPA_ID, " +
                           " PONUDA_POSTAVKE_NORMATIVI.CIJENA, PONUDA_POSTAVKE_NORMATIVI.KOLICINA, " +
                           " PONUDA_POSTAVKE_NORMATIVI.POPUST, PONUDA_POSTAVKE_NORMATIVI.CIJENA_UKUPNO " +
                           " FROM NORMATIVI INNER JOIN PONUDA_POSTAVKE_NORMATIVI ON " +
                           "  NORMATIVI.ID=PONUDA_POSTAVKE_NORMATIVI.NORMATIV_ID " +
                           " WHERE PONUDA_POSTAVKE_NORMATIVI.PONUDA = " + racunId;
            return DataManager.ExecuteQuery(Konstante.connString, query, "PONUDA_POSTAVKE_NORMATIVI");
        }

        /// <summary>
        /// Returns the lowest and highest REDNI_BROJ in the range as text. When no document
        /// matches, the aggregate row holds DBNull, whose ToString is empty, so the caller gets two
        /// empty strings either way.
        /// </summary>
        public string[] vratiNajmanjiINajveciBrojRacuna(DateTime datumOd, DateTime datumDo, string vrstaDokumenta)
        {
            string cmdRacuniMinMax = " SELECT MIN(REDNI_BROJ) AS PRVI, MAX(REDNI_BROJ) AS ZADNJI " +
                                     " FROM PONUDA_UGOSTITELJSTVO WHERE " +
                                     " PONUDA_UGOSTITELJSTVO.VRSTA_DOKUMENTA = '" + navodnici(vrstaDokumenta) + "' AND " +
                                     " DATUM >= " + Konstante.vratiDatumZaBazuSaSatomPocetakDana(datumOd) + " AND " +
                                     " DATUM <= " + Konstante.vratiDatumZaBazuSaSatomKrajDana(datumDo);
            DataTable results = DataManager.ExecuteQuery(Konstante.connString, cmdRacuniMinMax, "PONUDA_UGOSTITELJSTVO");
            if ((results.Rows == null) || (results.Rows.Count == 0))
                return new string[] { "", "" };
            else
                return new string[] { results.Rows[0][0].ToString(), results.Rows[0][1].ToString() };
        }

        /// <summary>
        /// Sums UKUPNO for one kind and date range. A zaposleniId of -1, the default, includes all
        /// employees; any other value limits the sum to that employee.
        /// </summary>
        public double vratiPrometSveukupno(DateTime datumOd, DateTime datumDo, string vrstaDokumenta, int zaposleniId = -1)
        {
            string filter = "";
            if (zaposleniId != -1)
            {
                // Ends in "AND " so it joins straight onto the DATUM condition that follows in the
                // query.
                filter = "PONUDA_UGOSTITELJSTVO.ZAPOSLENI = " + zaposleniId + " AND ";
            }

            string query = "SELECT SUM(UKUPNO) " +
                           "  FROM PONUDA_UGOSTITELJSTVO WHERE " +
                           " PONUDA_UGOSTITELJSTVO.VRSTA_DOKUMENTA = '" + navodnici(vrstaDokumenta) + "' AND " + filter +
                           "  DATUM >=  " + Konstante.vratiDatumZaBazuSaSatomPocetakDana(datumOd) + " AND " +
                           "DATUM <= " + Konstante.vratiDatumZaBazuSaSatomKrajDana(datumDo);
            DataTable results = DataManager.ExecuteQuery(Konstante.connString, query, "PONUDA_UGOSTITELJSTVO");

            if ((results != null) &&
                (results.Rows != null) &&
                (results.Rows.Count != 0) &&
                (results.Rows[0] != null) &&
                (results.Rows[0][0] != null) &&
                (results.Rows[0][0].ToString() != string.Empty))
            {
                return Convert.ToDouble(results.Rows[0][0].ToString());
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Gives one row per employee with the sum of UKUPNO over their documents of the given kind
        /// and range. Employees with no documents do not appear.
        /// </summary>
        public DataTable vratiPrometPoZaposlenima(DateTime datumOd, DateTime datumDo, string vrstaDokumenta)
        {
            string query = "SELECT ZAPOSLENI.ID, ZAPOSLENI.IME, ZAPOSLENI.PREZIME, SUM(PONUDA_UGOSTITELJSTVO.UKUPNO) AS UKUPNO_PO_ZAPOSLENOME " +
                           "FROM PONUDA_UGOSTITELJSTVO INNER JOIN ZAPOSLENI ON PONUDA_UGOSTITELJSTVO.ZAPOSLENI=ZAPOSLENI.ID " +
                            " WHERE PONUDA_UGOSTITELJSTVO.VRSTA_DOKUMENTA = '" + navodnici(vrstaDokumenta) + "' AND " +
                           " PONUDA_UGOSTITELJSTVO.DATUM >= " + Konstante.vratiDatumZaBazuSaSatomPocetakDana(datumOd) + " AND " +
                           "PONUDA_UGOSTITELJSTVO.DATUM <= " + Konstante.vratiDatumZaBazuSaSatomKrajDana(datumDo) +
                            " GROUP BY ZAPOSLENI.ID, ZAPOSLENI.IME, ZAPOSLENI.PREZIME";
            return DataManager.ExecuteQuery(Konstante.connString, query, "PONUDA_UGOSTITELJSTVO");
        }

        /// <summary>
        /// Sums UKUPNO per NACIN_PLACANJA. When PRIKAZI_PROMET_SAMO_ZA_TRENUTNU_BLAGAJNU is set,
        /// only rows whose ONU equals the current device label count.
        /// </summary>
        public DataTable vratiPrometPoNacinuPlacanja(DateTime datumOd, DateTime datumDo, string vrstaDokumenta)
        {
            string dodatno = "";
            if (PodaciOTvrtci.PRIKAZI_PROMET_SAMO_ZA_TRENUTNU_BLAGAJNU)
            {
                dodatno = " AND ONU = " + PodaciOTvrtci.FISKAL_OZNAKA_NAPLATNOG_UREDJAJA(false, "", false) + " ";
            }

            string query = "SELECT SUM (PONUDA_UGOSTITELJSTVO.UKUPNO) AS UKUPNO_GRUPIRANO_PO_NACINU_PLACANJA, " +
                           " PONUDA_UGOSTITELJSTVO.NACIN_PLACANJA AS NACIN_PLACANJA" +
                           "  FROM PONUDA_UGOSTITELJSTVO  " +
                           " WHERE " +
                           " PONUDA_UGOSTITELJSTVO.VRSTA_DOKUMENTA = '" + navodnici(vrstaDokumenta) + "' AND " +
                           "   PONUDA_UGOSTITELJSTVO.DATUM >= " + Konstante.vratiDatumZaBazuSaSatomPocetakDana(datumOd) +
                           " AND PONUDA_UGOSTITELJSTVO.DATUM <= " + Konstante.vratiDatumZaBazuSaSatomKrajDana(datumDo) +
                           dodatno +
                           " GROUP BY PONUDA_UGOSTITELJSTVO.NACIN_PLACANJA";

            return DataManager.ExecuteQuery(Konstante.connString, query, "PONUDA_UGOSTITELJSTVO");
        }

        /// <summary>
        /// Works back from gross line totals: OSNOVICA = SUM(CIJENA_UKUPNO) / ((STOPA_PDV +
        /// STOPA_PNP) / 100 + 1). Example: gross 125 at PDV 25 and PNP 0 gives 125 / 1.25 = 100 as
        /// the base and 100 * 25 / 100 = 25 as IZNOS_PDV. Grouping also by both rates means one tax
        /// group can give several rows, one for each pair of rates.
        /// </summary>
        public DataTable vratiPrometPoPoreznimGrupama(DateTime datumOd, DateTime datumDo, string vrstaDokumenta)
        {
            string query = " SELECT POREZNE_GRUPE.ID, POREZNE_GRUPE.IME, " +
                           " ((SUM(PONUDA_POSTAVKE_NORMATIVI.CIJENA_UKUPNO))" +
                           "/(((PONUDA_POSTAVKE_NORMATIVI.STOPA_PDV+PONUDA_POSTAVKE_NORMATIVI.STOPA_PNP)/100)+1)) " +
                           " AS OSNOVICA, PONUDA_POSTAVKE_NORMATIVI.STOPA_PNP AS STOPA_PNP, " +
                           " (((SUM(PONUDA_POSTAVKE_NORMATIVI.CIJENA_UKUPNO))" +
                           "/(((PONUDA_POSTAVKE_NORMATIVI.STOPA_PDV+PONUDA_POSTAVKE_NORMATIVI.STOPA_PNP)/100)+1))" +
                           " * PONUDA_POSTAVKE_NORMATIVI.STOPA_PNP / 100) AS IZNOS_PNP, " +
                           " PONUDA_POSTAVKE_NORMATIVI.STOPA_PDV AS STOPA_PDV , " +
                           " (((SUM(PONUDA_POSTAVKE_NORMATIVI.CIJENA_UKUPNO))" +
                           "/(((PONUDA_POSTAVKE_NORMATIVI.STOPA_PDV+PONUDA_POSTAVKE_NORMATIVI.STOPA_PNP)/100)+1))" +
                           " * PONUDA_POSTAVKE_NORMATIVI.STOPA_PDV / 100) AS IZNOS_PDV, " +
                           " SUM(PONUDA_POSTAVKE_NORMATIVI.CIJENA_UKUPNO) AS UKUPNO_PO_POREZIMA " +
                           " FROM PONUDA_UGOSTITELJSTVO INNER JOIN (PONUDA_POSTAVKE_NORMATIVI INNER JOIN " +
                           " (NORMATIVI INNER JOIN POREZNE_GRUPE ON NORMATIVI.POREZNA_GRUPA_ID=POREZNE_GRUPE.ID) " +
                           " ON PONUDA_POSTAVKE_NORMATIVI.NORMATIV_ID=NORMATIVI.ID) ON " +
                           " PONUDA_UGOSTITELJSTVO.ID=PONUDA_POSTAVKE_NORMATIVI.PONUDA " +
                           " WHERE PONUDA_UGOSTITELJSTVO.VRSTA_DOKUMENTA = '" + navodnici(vrstaDokumenta) + "' AND " +
                           " PONUDA_UGOSTITELJSTVO.DATUM >= " + Konstante.vratiDatumZaBazuSaSatomPocetakDana(datumOd) + " AND " +
                           " PONUDA_UGOSTITELJSTVO.DATUM <= " + Konstante.vratiDatumZaBazuSaSatomKrajDana(datumDo) +
                           " GROUP BY POREZNE_GRUPE.ID, POREZNE_GRUPE.IME, PONUDA_POSTAVKE_NORMATIVI.STOPA_PDV, PONUDA_POSTAVKE_NORMATIVI.STOPA_PNP";

            return DataManager.ExecuteQuery(Konstante.connString, query, "PONUDA_UGOSTITELJSTVO");
        }

        /// <summary>
        /// Same base-and-tax breakdown, but grouped by payment method and rates. The POV_NAK amount
        /// is taken off each line's gross before the base is worked out. Example: CIJENA_UKUPNO
        /// 13.00, POV_NAK 0.50 and PDV 25 give (13.00 - 0.50) / 1.25 = 10.00 base and 2.50 PDV,
        /// while UKUPNO_PO_POREZIMA stays 13.00.
        /// </summary>
        public DataTable vratiPrometPoPoreznimGrupamaNacinPlacanja(DateTime datumOd, DateTime datumDo, string vrstaDokumenta)
        {
            string dodatno = "";
            if (PodaciOTvrtci.PRIKAZI_PROMET_SAMO_ZA_TRENUTNU_BLAGAJNU)
            {
                dodatno = " AND ONU = " + PodaciOTvrtci.FISKAL_OZNAKA_NAPLATNOG_UREDJAJA(false, "", false) + " ";
            }
            string povratnaNaknada = " PONUDA_POSTAVKE_NORMATIVI.POV_NAK ";
            string query;
            // With PREGLED_KASE_BEZ_POV_NAK set, the amount becomes the literal 0. The base is
            // then worked out from the full gross, and POVRATNA_NAKNADA sums to 0.
            if (PodaciOTvrtci.PREGLED_KASE_BEZ_POV_NAK)
            {
                povratnaNaknada = "0";
            }

            // The joins to NORMATIVI and POREZNE_GRUPE add no columns here, but they drop any line
            // whose normativ or tax group cannot be matched.
            query = " " +
                    "  SELECT  " +
                    " PONUDA_UGOSTITELJSTVO.NACIN_PLACANJA, " +
                    " (SUM(PONUDA_POSTAVKE_NORMATIVI.CIJENA_UKUPNO - " + povratnaNaknada + ")" +
                    "/(((PONUDA_POSTAVKE_NORMATIVI.STOPA_PDV+PONUDA_POSTAVKE_NORMATIVI.STOPA_PNP)/100)+1)) " +
                    " AS OSNOVICA, " +
                    " PONUDA_POSTAVKE_NORMATIVI.STOPA_PNP AS STOPA_PNP,  " +
                    " ((SUM(PONUDA_POSTAVKE_NORMATIVI.CIJENA_UKUPNO - " + povratnaNaknada + ")" +
                    "/(((PONUDA_POSTAVKE_NORMATIVI.STOPA_PDV+PONUDA_POSTAVKE_NORMATIVI.STOPA_PNP)/100)+1))" +
                    " * PONUDA_POSTAVKE_NORMATIVI.STOPA_PNP / 100) AS IZNOS_PNP,  " +
                    " PONUDA_POSTAVKE_NORMATIVI.STOPA_PDV AS STOPA_PDV , " +
                    " ((SUM(PONUDA_POSTAVKE_NORMATIVI.CIJENA_UKUPNO - " + povratnaNaknada + ")" +
                    "/(((PONUDA_POSTAVKE_NORMATIVI.STOPA_PDV+PONUDA_POSTAVKE_NORMATIVI.STOPA_PNP)/100)+1))" +
                    " * PONUDA_POSTAVKE_NORMATIVI.STOPA_PDV / 100) AS IZNOS_PDV,  " +
                    " SUM(" + povratnaNaknada + ") AS POVRATNA_NAKNADA, " +
                    " SUM(PONUDA_POSTAVKE_NORMATIVI.CIJENA_UKUPNO) AS UKUPNO_PO_POREZIMA" +
                    " FROM (" +
                    " PONUDA_UGOSTITELJSTVO INNER JOIN (PONUDA_POSTAVKE_NORMATIVI INNER JOIN " +
                    " (NORMATIVI INNER JOIN POREZNE_GRUPE ON NORMATIVI.POREZNA_GRUPA_ID=POREZNE_GRUPE.ID) " +
                    " ON PONUDA_POSTAVKE_NORMATIVI.NORMATIV_ID=NORMATIVI.ID) ON " +
                    " PONUDA_UGOSTITELJSTVO.ID=PONUDA_POSTAVKE_NORMATIVI.PONUDA " +
                    " )" +
                    " WHERE " +
                    " PONUDA_UGOSTITELJSTVO.VRSTA_DOKUMENTA = '" + navodnici(vrstaDokumenta) + "' AND " +
                    " PONUDA_UGOSTITELJSTVO.DATUM >= " + Konstante.vratiDatumZaBazuSaSatomPocetakDana(datumOd) + " AND " +
                    " PONUDA_UGOSTITELJSTVO.DATUM <= " + Konstante.vratiDatumZaBazuSaSatomKrajDana(datumDo) +
                    dodatno +
                    " GROUP BY PONUDA_UGOSTITELJSTVO.NACIN_PLACANJA, PONUDA_POSTAVKE_NORMATIVI.STOPA_PDV, PONUDA_POSTAVKE_NORMATIVI.STOPA_PNP";

            return DataManager.ExecuteQuery(Konstante.connString, query, "PONUDA_UGOSTITELJSTVO");
        }

        /// <summary>
        /// Document IDs come from the same Konstante.GetUniqueId source as line IDs.
        /// </summary>
        private long vratiSljedeciRacunID()
        {
            return Konstante.GetUniqueId();
        }

        /// <summary>
        /// Turns null into an empty string and doubles every single quote, so a'b becomes a''b
        /// inside a quoted SQL literal.
        /// </summary>
        private static string navodnici(string vrijednost)
        {
            return (vrijednost ?? "").Replace("'", "''");
        }

        /// <summary>
        /// The R1_2 value arrives as veleprodaja and is passed on together with this table's name,
        /// so numbering is worked out from PONUDA_UGOSTITELJSTVO rows.
        /// </summary>
        private long vratiSljedeciRedniBrojPonudeUGodiniPremaVrstiDokumenta(int godina, bool veleprodaja, string vrstaDokumenta, string nacinPlacanja)
        {
            return RacunManager.vratiSljedeciRedniBroj("PONUDA_UGOSTITELJSTVO", godina, veleprodaja, nacinPlacanja, vrstaDokumenta, false);
        }

        /// <summary>
        /// Reads one header through the given connStr, not Konstante.connString. If no row is
        /// found, it returns a new RacunUgostiteljstvo with default values, so callers must check
        /// the ID. Most columns go through ToString and Convert, so a NULL in a field such as
        /// DATUM_DOSPIJECA throws FormatException.
        /// </summary>
        public RacunUgostiteljstvo vratiDokument(long racunId, string connStr)
        {
            string query = " select ID, REDNI_BROJ, STRANKA, ZAPOSLENI, DATUM, R1_2, UKUPNO, " +
                           " DATUM_DOSPIJECA, NACIN_PLACANJA, NAPOMENA, PLACENO, VRIJEME, DATUM_ISPORUKE, OPP, ONU, VRSTA_DOKUMENTA, ZKP, JIR, ONDR, FISKALIZIRAN, DATUM_FISK, DATUM_ISPISA, FISKALIZACIJA_POTREBNA " +
                           " FROM PONUDA_UGOSTITELJSTVO WHERE ID = " + racunId;
            DataTable results = DataManager.ExecuteQuery(connStr, query, "PONUDA_UGOSTITELJSTVO");
            RacunUgostiteljstvo racunZaVratiti = new RacunUgostiteljstvo();

            if ((results == null) || (results.Rows.Count == 0))
            {
                return racunZaVratiti;
            }
            else
            {
                System.Data.DataRow dr = results.Rows[0];

                // The ID is taken from the argument, not from the row.
                racunZaVratiti.ID = racunId;
                racunZaVratiti.redniBroj = Convert.ToInt64(dr["REDNI_BROJ"].ToString());
                racunZaVratiti.StrankaID = Convert.ToInt64(dr["STRANKA"].ToString());
                racunZaVratiti.ZaposleniID = Convert.ToInt64(dr["ZAPOSLENI"].ToString());
                racunZaVratiti.datum = Convert.ToDateTime(dr["DATUM"].ToString());
                racunZaVratiti.DatumIsporukeOd = Convert.ToDateTime(dr["DATUM_ISPORUKE"].ToString());
                racunZaVratiti.vrstaDokumenta = dr["VRSTA_DOKUMENTA"].ToString();
                racunZaVratiti.R1_2 = Convert.ToBoolean(dr["R1_2"].ToString());
                racunZaVratiti.ukupno = Convert.ToDouble(dr["UKUPNO"].ToString());
                racunZaVratiti.DatumDospijeca = Convert.ToDateTime(dr["DATUM_DOSPIJECA"].ToString());
                racunZaVratiti.NacinPlacanja = dr["NACIN_PLACANJA"].ToString();
                racunZaVratiti.Napomena = dr["NAPOMENA"].ToString();
                racunZaVratiti.Placeno = Convert.ToBoolean(dr["PLACENO"].ToString());
                // VRIJEME is read as a DateTime, and only the hours, minutes and seconds are kept;
                // fractions of a second are dropped.
                DateTime vrijem = Convert.ToDateTime(dr["VRIJEME"].ToString());
                racunZaVratiti.vrijeme = new TimeSpan(vrijem.Hour, vrijem.Minute, vrijem.Second);
                racunZaVratiti.oznakaPoslovnogProstora = dr["OPP"].ToString();
                racunZaVratiti.oznakaNaplatnogUredjaja = dr["ONU"].ToString();
                // ZKI and JIR are set only when the column has text; otherwise the object keeps
                // its own default.
                if (!string.IsNullOrEmpty(results.Rows[0]["ZKP"].ToString()))
                    racunZaVratiti.ZKI = results.Rows[0]["ZKP"].ToString();
                if (!string.IsNullOrEmpty(results.Rows[0]["JIR"].ToString()))
                    racunZaVratiti.JIR = results.Rows[0]["JIR"].ToString();

                racunZaVratiti.oznakaNaknadeDostaveRacuna = Convert.ToBoolean(results.Rows[0]["ONDR"].ToString());
                racunZaVratiti.racunFiskaliziran = Convert.ToBoolean(results.Rows[0]["FISKALIZIRAN"].ToString());
                // Both optional dates are parsed only when non-empty, so NULL dates leave the
                // defaults in place.
                if (!string.IsNullOrEmpty(results.Rows[0]["DATUM_FISK"].ToString()))
                    racunZaVratiti.datumDostaveFisk = Convert.ToDateTime(results.Rows[0]["DATUM_FISK"].ToString());
                if (!string.IsNullOrEmpty(results.Rows[0]["DATUM_ISPISA"].ToString()))
                    racunZaVratiti.DatumIspisa = Convert.ToDateTime(results.Rows[0]["DATUM_ISPISA"].ToString());
                racunZaVratiti.potrebnaFiskalizacija = Convert.ToBoolean(results.Rows[0]["FISKALIZACIJA_POTREBNA"].ToString());
                return racunZaVratiti;
            }
        }

        /// <summary>
        /// COUNT always returns one row, so Rows[0][0] exists. Returns true when the document
        /// already has at least one link in PONUDA_RACUN.
        /// </summary>
        public bool provjeriVezPonudeIRacuna(long ponudaId)
        {
            string query = "SELECT COUNT (*) FROM PONUDA_RACUN WHERE PONUDA_ID = " + ponudaId;
            return Convert.ToInt32(DataManager.ExecuteQuery(Konstante.connString, query, "PONUDA").Rows[0][0].ToString()) > 0;
        }

        /// <summary>
        /// Vraća sve otpremnice povezane s računom; račun može nastati iz više otpremnica
        /// </summary>
        public bool provjeriVezuOtpremniceIRacuna(long racunid, string vrstaDokumenta, out long[] dokumentsIds)
        {
            // Gathers the PONUDA_ID of every link for racunid whose linked header has the
            // Otpremnica kind constant. With no ORDER BY, the order is whatever the database
            // returns.
            string q = "select  PONUDA_RACUN.PONUDA_ID from PONUDA_RACUN " +
                       "INNER JOIN PONUDA_UGOSTITELJSTVO " +
                       "ON  PONUDA_RACUN.PONUDA_ID = PONUDA_UGOSTITELJSTVO.ID " +
                       "WHERE PONUDA_UGOSTITELJSTVO.VRSTA_DOKUMENTA = '" + Konstante.ponudaVrstaDokumentaOtpremnica + "' " +
                       "AND PONUDA_RACUN.RACUN_ID = " + racunid;

            DataTable dt = DataManager.ExecuteQuery(Konstante.connString, q, "otp");

            List<long> lista = new List<long>();

            foreach (DataRow dr in dt.Rows)
            {
                lista.Add(Convert.ToInt64(dr[0].ToString()));
            }

            // The out array is set on every path and is empty when no links exist; the result is
            // true only when it has at least one element.
            dokumentsIds= lista.ToArray();

            return lista.Count > 0;
        }

        /// <summary>
        /// Finds one linked document of the given kind for racunid.
        /// </summary>
        public bool provjeriVezuDokumentaIRacuna(long racunid, string vrstaDokumenta, out long dokumentId)
        {
            string command = "select TOP 1 PONUDA_RACUN.PONUDA_ID from PONUDA_RACUN " +
                             "INNER JOIN PONUDA_UGOSTITELJSTVO " +
                             "ON  PONUDA_RACUN.PONUDA_ID = PONUDA_UGOSTITELJSTVO.ID " +
                             "WHERE PONUDA_UGOSTITELJSTVO.VRSTA_DOKUMENTA = '" + navodnici(vrstaDokumenta) + "' " +
                             "AND PONUDA_RACUN.RACUN_ID = " + racunid;

            // The code treats int.MinValue or lower as "no link found" and reports success only
            // above it.
            dokumentId = DataManager.SelectInt(command);
            return dokumentId > int.MinValue;
        }

        /// <summary>
        /// Loads every line of a document into objects. MENU_ID and POV_NAK go through TryParse, so
        /// empty or NULL values become 0; the other fields use Convert and throw on NULL. The
        /// stolica field is not filled here.
        /// </summary>
        public RacunUgostPostavkaNormativ[] vratiPostavkeDokumenta(long racunId)
        {
            string query = "select RPN.ID, RPN.PONUDA, RPN.NORMATIV_ID, RPN.MENU_ID, N.NAZIV, N.JEDINICA_MJERE, RPN.CIJENA, " +
                           " RPN.KOLICINA, RPN.POPUST, RPN.CIJENA_UKUPNO, RPN.STOPA_PDV, RPN.STOPA_PNP, RPN.OSLOBODJENO_PDV, RPN.NEOPOREZIVO, RPN.POV_NAK " +
                           "  FROM NORMATIVI AS N INNER JOIN PONUDA_POSTAVKE_NORMATIVI AS RPN ON N.ID = RPN.NORMATIV_ID " +
                           " WHERE RPN.PONUDA = " + racunId;

            DataTable results = DataManager.ExecuteQuery(Konstante.connString, query, "PONUDA_POSTAVKE_NORMATIVI");

            // Sized by the row count, so a document with no lines gives an empty array, not null.
            RacunUgostPostavkaNormativ[] postavke = new RacunUgostPostavkaNormativ[results.Rows.Count];

            DataRow dr;
            RacunUgostPostavkaNormativ post;
            for (int i = 0; i < postavke.Length; i++)
            {
                dr = results.Rows[i];
                post = new RacunUgostPostavkaNormativ();
                post.id = Convert.ToInt64(dr["ID"].ToString());
                post.racunId = Convert.ToInt64(dr["PONUDA"].ToString());
                post.sifraNormativa = Convert.ToInt64(dr["NORMATIV_ID"].ToString());
                long.TryParse(dr["MENU_ID"].ToString(), out post.sifraMenija);
                post.cijena = Convert.ToDouble(dr["CIJENA"].ToString());
                post.kolicina = Convert.ToDouble(dr["KOLICINA"].ToString());
                post.popust = Convert.ToDouble(dr["POPUST"].ToString());
                post.svota = Convert.ToDouble(dr["CIJENA_UKUPNO"].ToString());
                post.jedicaMjere = dr["JEDINICA_MJERE"].ToString();
                post.naziv = dr["NAZIV"].ToString();
                post.stopaPDV = Convert.ToDouble(dr["STOPA_PDV"].ToString());
                post.stopaPNP = Convert.ToDouble(dr["STOPA_PNP"].ToString());
                double.TryParse(dr["POV_NAK"].ToString(), out post.povratnaNaknadaIznos);
                // Any non-zero POV_NAK amount sets both the povratnaNaknada and trgovackaRoba
                // flags on the line.
                if (post.povratnaNaknadaIznos != 0)
                {
                    post.povratnaNaknada = true;
                    post.trgovackaRoba = true;
                }
                post.oslobodjenoPoreza = Convert.ToBoolean(dr["OSLOBODJENO_PDV"].ToString());
                post.neoporezivo = Convert.ToBoolean(dr["NEOPOREZIVO"].ToString());
                postavke[i] = post;
            }
            return postavke;
        }

        /// <summary>
        /// Two modes. With otpremniceIds null, the header and lines come from ponudaId. Otherwise
        /// header data comes from otpremniceIds[0], lines are merged from every listed document,
        /// and oznakeOtpremnica must hold at least one label. Returns the new invoice ID, or
        /// int.MinValue when RacunUgostiteljstvoManager.unosRacuna reports nothing saved. A missing
        /// source row makes Rows[0] throw.
        /// </summary>
        public long napraviRacunIzPonudeIVratiIdRacuna(long ponudaId, long[] otpremniceIds = null, string[] oznakeOtpremnica = null, long strankaId = int.MinValue, string nacinPlacanja = null, List<ODS.NacinPlacanjaRacuna> listaNacinaPlacanja = null)
        {
            RacunUgostiteljstvoManager man = new RacunUgostiteljstvoManager();

            string query = "select * from PONUDA_UGOSTITELJSTVO where ID = " + ponudaId;
            bool nastalIzOtpremnice = false;
            if (otpremniceIds != null)
            {
                query = "select * from PONUDA_UGOSTITELJSTVO where ID = " + otpremniceIds[0];
                nastalIzOtpremnice = true;
            }
            // Only the first source header is read. Customer, employee, R1_2, payment method,
            // delivery date and PLACENO all come from it.
            DataTable results = DataManager.ExecuteQuery(Konstante.connString, query, "PONUDA_UGOSTITELJSTVO");

            RacunUgostiteljstvo ru = new RacunUgostiteljstvo();
            // The invoice ID comes from the invoice manager, not from this class's own ID source.
            ru.ID = man.vratiSljedeciRacunID();
            ru.StrankaID = Convert.ToInt64(results.Rows[0]["STRANKA"].ToString());
            // Passing a strankaId other than int.MinValue replaces the customer copied from the
            // source document.
            if (strankaId != int.MinValue)
            {
                ru.StrankaID = strankaId;
            }

            ru.ZaposleniID = Convert.ToInt64(results.Rows[0]["ZAPOSLENI"].ToString());
            // The dates default to the current time; the delivery dates are then taken from the
            // source row.
            ru.datum = DateTime.Now;
            ru.DatumIsporukeOd = DateTime.Now;
            ru.DatumIsporukeDo = DateTime.Now;
            ru.DatumIspisa = DateTime.Now;
            ru.vrijeme = DateTime.Now.TimeOfDay;
            DateTime.TryParse(results.Rows[0]["DATUM_ISPORUKE"].ToString(), out ru.DatumIsporukeOd);
            // Delivery end is set equal to the delivery start read from the source.
            ru.DatumIsporukeDo = ru.DatumIsporukeOd;
            ru.R1_2 = Convert.ToBoolean(results.Rows[0]["R1_2"].ToString());
            ru.NacinPlacanja = results.Rows[0]["NACIN_PLACANJA"].ToString();
            // A non-empty nacinPlacanja replaces the copied one. This has to happen before
            // numbering, because the sequence number depends on it.
            if (!string.IsNullOrEmpty(nacinPlacanja))
            {
                ru.NacinPlacanja = nacinPlacanja;
            }
            // Numbering uses the current date, not the source document's date.
            ru.redniBroj = man.vratiSljedeciRedniBrojRacunaUGodini(ru.R1_2, DateTime.Now, ru.NacinPlacanja);
            // Copied from the source header for now; the branches below replace it with the sum of
            // the lines that are actually copied.
            ru.ukupno = Convert.ToDouble(results.Rows[0]["UKUPNO"].ToString());
            ru.DatumDospijeca = DateTime.Now.AddDays(PodaciOTvrtci.pretpostavljeniDaniZaDatumDospijeca);

            // Each payment-method entry is tied to the new invoice ID before unosRacuna receives
            // the list.
            if (listaNacinaPlacanja != null)
            {
                foreach (ODS.NacinPlacanjaRacuna nac in listaNacinaPlacanja)
                {
                    nac.racunId = ru.ID;
                }
            }

            // The fiscal labels come from the current company settings for R1_2 and the payment
            // method; they are not copied from the source.
            ru.oznakaNaplatnogUredjaja = PodaciOTvrtci.FISKAL_OZNAKA_NAPLATNOG_UREDJAJA(ru.R1_2, ru.NacinPlacanja, false);
            ru.oznakaPoslovnogProstora = PodaciOTvrtci.FISKAL_OZNAKA_POSLOVNOG_PROSTORA(ru.R1_2);

            // The source document's ZKP and JIR are kept in the invoice's ZKI_PD and JIR_PD
            // fields.
            if (!string.IsNullOrEmpty(results.Rows[0]["ZKP"].ToString()))
                ru.ZKI_PD = results.Rows[0]["ZKP"].ToString();
            if (!string.IsNullOrEmpty(results.Rows[0]["JIR"].ToString()))
                ru.JIR_PD = results.Rows[0]["JIR"].ToString();

            // When napomenaVeliki is set, the note gets a reference to the source, then each
            // '|'-separated part on its own line. For example, "A|B" adds the lines A and B.
            if (!string.IsNullOrEmpty(PodaciOTvrtci.napomenaVeliki))
            {
                string[] red2 = PodaciOTvrtci.napomenaVeliki.Split('|');
                // Makes sure the note is an empty string before text is appended to it.
                if (string.IsNullOrEmpty(ru.Napomena))
                {
                    ru.Napomena = "";
                }
                if (otpremniceIds == null)
                {
                    // The source number is built by FiskalizacijaHRV.vratiBrojRacuna from
                    // REDNI_BROJ, OPP, ONU and the year of the source DATUM.
                    ru.Napomena = ru.Napomena + Environment.NewLine + "Račun po ponudi " +
                                  FiskalizacijaHRV.vratiBrojRacuna(results.Rows[0]["REDNI_BROJ"].ToString(), results.Rows[0]["OPP"].ToString(), results.Rows[0]["ONU"].ToString(),
                                      Convert.ToDateTime(results.Rows[0]["DATUM"].ToString()).Year, true) + ".";
                }
                else
                {
                    string nas = "";
                    // Several labels are joined with ", ". For example, {"1","2"} first gives ",
                    // 1, 2", and Substring(2) turns that into "1, 2". One label uses the singular
                    // wording, and an empty array throws IndexOutOfRangeException.
                    if (oznakeOtpremnica.Length > 1)
                    {
                        foreach (string oOtp in oznakeOtpremnica)
                        {
                            nas = nas + ", " + oOtp;
                        }

                        if (nas.Length > 0)
                            nas = nas.Substring(2);

                        ru.Napomena = ru.Napomena + "Račun po otpremnicama: " + nas + "." + Environment.NewLine;
                    }
                    else
                    {
                        ru.Napomena = ru.Napomena + "Račun po otpremnici " + oznakeOtpremnica[0] + Environment.NewLine;

                    }
                }

                foreach (string s in red2)
                {
                    ru.Napomena = ru.Napomena + s + Environment.NewLine;
                }
            }
            else
            {
                // Without napomenaVeliki, the reference line is followed by two fixed sentences.
                // For a single source they replace the note; for Otpremnica sources they are
                // appended to it.
                if (otpremniceIds == null)
                {
                    ru.Napomena = "Račun po ponudi " +
                                  FiskalizacijaHRV.vratiBrojRacuna(results.Rows[0]["REDNI_BROJ"].ToString(), results.Rows[0]["OPP"].ToString(), results.Rows[0]["ONU"].ToString(),
                                      Convert.ToDateTime(results.Rows[0]["DATUM"].ToString()).Year, true) + "." +
                                  Environment.NewLine +
                                  "Po isteku roka plaćanja zaračunavaju se zakonske zatezne kamate. " + Environment.NewLine +
                                  "Račun je napisan na računalu te je pravovaljan bez pečata i potpisa.";
                }
                else
                {
                    string nas = "";
                    if (oznakeOtpremnica.Length > 1)
                    {
                        foreach (string oOtp in oznakeOtpremnica)
                        {
                            nas = nas + ", " + oOtp;
                        }

                        if (nas.Length > 0)
                            nas = nas.Substring(2);

                        ru.Napomena = ru.Napomena + "Račun po otpremnicama: " + nas + "." + Environment.NewLine +
                                      "Po isteku roka plaćanja zaračunavaju se zakonske zatezne kamate. " + Environment.NewLine +
                                      "Račun je napisan na računalu te je pravovaljan bez pečata i potpisa.";
                    }
                    else
                    {
                        ru.Napomena = ru.Napomena + "Račun po otpremnici " + oznakeOtpremnica[0] + Environment.NewLine +
                                      "Po isteku roka plaćanja zaračunavaju se zakonske zatezne kamate. " + Environment.NewLine +
                                      "Račun je napisan na računalu te je pravovaljan bez pečata i potpisa.";
                    }
                }
            }
            // The paid flag is copied as it is from the source header.
            ru.Placeno = Convert.ToBoolean(results.Rows[0]["PLACENO"].ToString());

            RacunUgostPostavkaNormativ[] postavke = null;

            // Single-document mode: lines are copied from ponudaId only.
            if (otpremniceIds == null)
            {
                double ukupno = 0;
                string queryPostavke = "SELECT * FROM PONUDA_POSTAVKE_NORMATIVI WHERE PONUDA = " + ponudaId;
                DataTable rezultatiPostavki = DataManager.ExecuteQuery(Konstante.connString, queryPostavke,
                    "PONUDA_POSTAVKE_NORMATIVI");
                // The array is sized from the row count. If the query returns no rows, it stays
                // empty and ru.ukupno keeps the copied header value.
                postavke = new RacunUgostPostavkaNormativ[rezultatiPostavki.Rows.Count];
                if ((rezultatiPostavki != null) &&
                    (rezultatiPostavki.Rows != null) &&
                    (rezultatiPostavki.Rows.Count > 0))
                {
                    for (int j = 0; j < rezultatiPostavki.Rows.Count; j++)
                    {
                        RacunUgostPostavkaNormativ rupn = new RacunUgostPostavkaNormativ();
                        rupn.racunId = ru.ID;
                        // Convert.ToInt32 requires the IDs to fit in an int. Here a NULL MENU_ID
                        // throws, while the tax fields, flags and POV_NAK fall back to defaults
                        // through TryParse.
                        rupn.sifraNormativa = Convert.ToInt32(rezultatiPostavki.Rows[j]["NORMATIV_ID"].ToString());
                        
                        rupn.sifraMenija = Convert.ToInt32(rezultatiPostavki.Rows[j]["MENU_ID"].ToString());
                        rupn.kolicina = Convert.ToDouble(rezultatiPostavki.Rows[j]["KOLICINA"].ToString());
                        rupn.cijena = Convert.ToDouble(rezultatiPostavki.Rows[j]["CIJENA"].ToString());
                        rupn.svota = Convert.ToDouble(rezultatiPostavki.Rows[j]["CIJENA_UKUPNO"].ToString());
                        rupn.popust = Convert.ToDouble(rezultatiPostavki.Rows[j]["POPUST"].ToString());
                        double.TryParse(rezultatiPostavki.Rows[j]["STOPA_PDV"].ToString(), out rupn.stopaPDV);
                        double.TryParse(rezultatiPostavki.Rows[j]["STOPA_PNP"].ToString(), out rupn.stopaPNP);
                        bool.TryParse(rezultatiPostavki.Rows[j]["NEOPOREZIVO"].ToString(), out rupn.neoporezivo);
                        bool.TryParse(rezultatiPostavki.Rows[j]["OSLOBODJENO_PDV"].ToString(), out rupn.oslobodjenoPoreza);
                        double.TryParse(rezultatiPostavki.Rows[j]["POV_NAK"].ToString(), out rupn.povratnaNaknadaIznos);
                        // The invoice total is the sum of the copied line totals. For example,
                        // lines of 10.00 and 5.50 give 15.50.
                        ukupno = ukupno + rupn.svota;
                        postavke[j] = rupn;
                    }

                    ru.ukupno = ukupno;
                }

                // The invoice is saved with racunFiskaliziran set to true. Only after a successful
                // save is the source linked, the flag cleared, the operator OIB set from
                // Posrednik.defaultZaposleni and fiscalization attempted. The outcome is then
                // written through the invoice manager's fiskalUpdateOdmah.
                ru.racunFiskaliziran = true;

                if (man.unosRacuna(ru, postavke, Konstante.connString, nastalIzOtpremnice, listaNacinaPlacanja, null, null) > 0)
                {
                    // The single source is linked through the multi-ID helper by wrapping its ID
                    // in a one-element array.
                    poveziOtpremnicuIRacun(new long[] { ponudaId }, ru.ID);
                    ru.racunFiskaliziran = false;
                    ru.OIB_operatera = Posrednik.defaultZaposleni.OIB;
                    RacunUgostiteljstvoManager.pokusajFiskaliziratiRacun(ru, postavke, false);
                    man.fiskalUpdateOdmah(ru);
                    return ru.ID;
                }
            }
            //spoji sve otpremnice u račun
            else
            {
                // The ArrayList gathers lines across all source documents. postavke is rebuilt for
                // each document, but only the final ToArray result is used.
                ArrayList postavkeListaUmjestoPolja = new ArrayList();
                double ukupno = 0;
                foreach (long ponId in otpremniceIds)
                {
                    string queryPostavke = "SELECT * FROM PONUDA_POSTAVKE_NORMATIVI WHERE PONUDA = " + ponId;
                    DataTable rezultatiPostavki = DataManager.ExecuteQuery(Konstante.connString, queryPostavke,
                        "PONUDA_POSTAVKE_NORMATIVI");
                    postavke = new RacunUgostPostavkaNormativ[rezultatiPostavki.Rows.Count];
                    if ((rezultatiPostavki != null) &&
                        (rezultatiPostavki.Rows != null) &&
                        (rezultatiPostavki.Rows.Count > 0))
                    {
                        for (int j = 0; j < rezultatiPostavki.Rows.Count; j++)
                        {
                            RacunUgostPostavkaNormativ rupn = new RacunUgostPostavkaNormativ();
                            rupn.racunId = ru.ID;
                            rupn.sifraNormativa = Convert.ToInt32(rezultatiPostavki.Rows[j]["NORMATIV_ID"].ToString());
                            rupn.sifraMenija = Convert.ToInt32(rezultatiPostavki.Rows[j]["MENU_ID"].ToString());
                            rupn.kolicina = Convert.ToDouble(rezultatiPostavki.Rows[j]["KOLICINA"].ToString());
                            rupn.cijena = Convert.ToDouble(rezultatiPostavki.Rows[j]["CIJENA"].ToString());
                            rupn.svota = Convert.ToDouble(rezultatiPostavki.Rows[j]["CIJENA_UKUPNO"].ToString());
                            rupn.popust = Convert.ToDouble(rezultatiPostavki.Rows[j]["POPUST"].ToString());
                            double.TryParse(rezultatiPostavki.Rows[j]["STOPA_PDV"].ToString(), out rupn.stopaPDV);
                            double.TryParse(rezultatiPostavki.Rows[j]["STOPA_PNP"].ToString(), out rupn.stopaPNP);
                            bool.TryParse(rezultatiPostavki.Rows[j]["NEOPOREZIVO"].ToString(), out rupn.neoporezivo);
                            bool.TryParse(rezultatiPostavki.Rows[j]["OSLOBODJENO_PDV"].ToString(), out rupn.oslobodjenoPoreza);
                            double.TryParse(rezultatiPostavki.Rows[j]["POV_NAK"].ToString(), out rupn.povratnaNaknadaIznos);
                            ukupno = ukupno + rupn.svota;
                            postavkeListaUmjestoPolja.Add(rupn);
                        }
                    }
                }

                // The total covers every merged line from all listed documents.
                ru.ukupno = ukupno;
                postavke = (RacunUgostPostavkaNormativ[])postavkeListaUmjestoPolja.ToArray(typeof(RacunUgostPostavkaNormativ));

                ru.racunFiskaliziran = true;

                if (man.unosRacuna(ru, postavke, Konstante.connString, nastalIzOtpremnice, listaNacinaPlacanja, null, null) > 0)
                {
                    poveziOtpremnicuIRacun(otpremniceIds, ru.ID);
                    ru.racunFiskaliziran = false;
                    ru.OIB_operatera = Posrednik.defaultZaposleni.OIB;
                    RacunUgostiteljstvoManager.pokusajFiskaliziratiRacun(ru, postavke, false);
                    man.fiskalUpdateOdmah(ru);
                    return ru.ID;
                }
            }

            // Returned when unosRacuna reports zero, in either mode.
            return int.MinValue;
        }

        /// <summary>
        /// Late fiscalization of pending documents. Success is reported only through the out
        /// counts, because the result is false on every path. ukupanBrojNefiskaliziranih is the
        /// count before sending, and preostaliBrojNefiskaliziranih goes down by one for each
        /// accepted document.
        /// </summary>
        public bool fiskalizirajNefiskalizirano(out int preostaliBrojNefiskaliziranih, out int ukupanBrojNefiskaliziranih)
        {
            PodaciOTvrtci.naknadnaFiskalizacijaUTijeku = true;
            preostaliBrojNefiskaliziranih = 0;
            ukupanBrojNefiskaliziranih = 0;
            if (!PodaciOTvrtci.FISKALIZACIJA)
                return false;

            if (!PodaciOTvrtci.FISKALIZIRAJ_NAKADNO) return false;

            // Clears ZKP wherever it equals Konstante.greskaZKI, so that those rows are sent again
            // with a fresh code.
            DataManager.ExecuteNonQuery(Konstante.connString, "update ponuda_ugostiteljstvo " +
                                                              " set zkp = '' where zkp = '" + Konstante.greskaZKI + "'", true);

            // vratiNefiskalizirane returns at most 50 rows, while the count covers every pending
            // row. Example: 120 pending, 50 sent and 48 accepted leaves a remaining count of 72.
            RacunUgostiteljstvo[] rezultat = this.vratiNefiskalizirane();
            if (rezultat != null)
            {
                preostaliBrojNefiskaliziranih = (int)this.vratiBrojNefiskaliziranih();
                ukupanBrojNefiskaliziranih = preostaliBrojNefiskaliziranih;
                string greska = "";
                for (int i = 0; i < rezultat.Length; i++)
                {
                    greska = "";
                    // Documents are sent only when jezikHrvatski is set; otherwise nothing is sent
                    // and the counts stay as they were.
                    if (PodaciOTvrtci.jezikHrvatski)
                    {
                        // The send fills JIR, ZKI and the delivery date straight into the array
                        // element. Only on success are they saved by fiskalUpdate. A failed row
                        // stays pending for the next run, and its error text is not shown here.
                        if (
                            FiskalizacijaHRV.PosaljiPrateciDokument(
                                rezultat[i].DatumIspisa, rezultat[i].redniBroj,
                                rezultat[i].oznakaPoslovnogProstora, rezultat[i].oznakaNaplatnogUredjaja, rezultat[i].ukupno,
                                rezultat[i].oznakaNaknadeDostaveRacuna,
                                out rezultat[i].JIR, out rezultat[i].ZKI, out rezultat[i].datumDostaveFisk, out greska
                                )
                            )   //uspjeh
                        {
                            this.fiskalUpdate(rezultat[i].ID, rezultat[i].datumDostaveFisk, rezultat[i].JIR, rezultat[i].ZKI);
                            preostaliBrojNefiskaliziranih = preostaliBrojNefiskaliziranih - 1;
                        }
                    }
                }
            }

            PodaciOTvrtci.naknadnaFiskalizacijaUTijeku = false;

            return false;
        }

        /// <summary>
        /// Returns false when any pending document among the first 50, ordered by DATUM_ISPISA, was
        /// printed more than four hours ago. For example, a document printed at 08:00 fails the
        /// check at 12:30. Returns true when fiscalization is off or nothing is pending.
        /// vratiNefiskalizirane also runs its reset UPDATE as a side effect.
        /// </summary>
        public bool ProvjeriNefiskaliziraneDuzeOd4h()
        {
            if (!PodaciOTvrtci.FISKALIZACIJA)
                return true;

            RacunUgostiteljstvo[] rezultat = this.vratiNefiskalizirane();
            if (rezultat != null)
            {
                foreach (RacunUgostiteljstvo racun in rezultat)
                {
                    if (racun.DatumIspisa.AddHours(4) < DateTime.Now)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// First sets FISKALIZIRAN back to 0 on rows from Konstante.datumFiskalizacijePonuda onward
        /// that need fiscalization, are marked fiscalized and have no JIR. It then counts rows that
        /// have an OPP, are unfiscalized, need fiscalization and are not paid by
        /// Konstante.nacinaPlacanjaVIRMAN.
        /// </summary>
        public long vratiBrojNefiskaliziranih()
        {
            string query = " UPDATE PONUDA_UGOSTITELJSTVO " +
                           " SET FISKALIZIRAN = 0 " +
                           " WHERE " +
                           " FISKALIZIRAN = 1 AND FISKALIZACIJA_POTREBNA = 1 AND (JIR IS NULL OR JIR = '') " +
                           " AND " +
                           "   DATUM  >= " + Konstante.vratiDatumZaBazuSaSatomPocetakDana(Konstante.datumFiskalizacijePonuda);
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);

            string dodatno = " AND NACIN_PLACANJA <> '" + Konstante.nacinaPlacanjaVIRMAN + "' ";

            string command = " select count (*) FROM PONUDA_UGOSTITELJSTVO " +
                             " WHERE OPP IS NOT NULL AND OPP <>'' AND FISKALIZIRAN = 0 " + dodatno + " AND FISKALIZACIJA_POTREBNA = 1 " +
                             " AND " +
                             "   DATUM >= " + Konstante.vratiDatumZaBazuSaSatomPocetakDana(Konstante.datumFiskalizacijePonuda);

            // long.MinValue from SelectInt is treated as "no result" and reported as 0.
            long value = DataManager.SelectInt(command);
            if (value == long.MinValue)
            {
                return 0;
            }
            else
                return value;
        }

        /// <summary>
        /// Marks one row as fiscalized, sets ONDR to 1 and stores the delivery date, JIR and ZKI.
        /// Called only after a successful late send.
        /// </summary>
        void fiskalUpdate(long racunId, DateTime datumFiskalizacije, string JIR, string ZKI)
        {
            string query = "UPDATE PONUDA_UGOSTITELJSTVO " +
                           "SET FISKALIZIRAN=1, ONDR=1, DATUM_FISK = '" + Konstante.ToLongDateString(datumFiskalizacije) + "', " +
                           " JIR = '" + navodnici(JIR) + "', ZKP = '" + navodnici(ZKI) + "' WHERE ID = " + racunId;
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);
        }

        /// <summary>
        /// Runs the same reset as vratiBrojNefiskaliziranih, then loads up to 50 pending rows,
        /// oldest DATUM_ISPISA first. Returns null, not an empty array, when none are found.
        /// Columns not selected, such as STRANKA, keep their defaults in the returned objects.
        /// </summary>
        RacunUgostiteljstvo[] vratiNefiskalizirane()
        {
            string query = " UPDATE PONUDA_UGOSTITELJSTVO " +
                           " SET FISKALIZIRAN = 0 " +
                           " WHERE FISKALIZACIJA_POTREBNA = 1 AND " +
                           "   FISKALIZIRAN = 1 AND (JIR IS NULL OR JIR = '') " +
                           " AND " +
                           "   DATUM >= " + Konstante.vratiDatumZaBazuSaSatomPocetakDana(Konstante.datumFiskalizacijePonuda);
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);

            string dodatno = " AND NACIN_PLACANJA <> '" + Konstante.nacinaPlacanjaVIRMAN + "' ";

            string command = " select top 50 " +
                             " ID, REDNI_BROJ, DATUM, " +
                             " UKUPNO, " +
                             " NACIN_PLACANJA, " +
                             " DATUM_ISPISA, DATUM_FISK, " +
                             " JIR, ZKP, " +
                             " OPP, ONU, ONDR, " +
                             " FISKALIZIRAN FROM PONUDA_UGOSTITELJSTVO " +
                             " WHERE OPP IS NOT NULL AND OPP <>'' AND FISKALIZIRAN = 0 AND FISKALIZACIJA_POTREBNA = 1 " + dodatno +
                             " AND " +
                             "   DATUM >= " + Konstante.vratiDatumZaBazuSaSatomPocetakDana(Konstante.datumFiskalizacijePonuda) +
                             " ORDER BY DATUM_ISPISA";

            DataTable results = DataManager.ExecuteQuery(Konstante.connString, command, "PONUDA_UGOSTITELJSTVO");
            if (results == null || results.Rows.Count == 0)
            {
                return null;
            }
            else
            {
                RacunUgostiteljstvo[] rezultat = new RacunUgostiteljstvo[results.Rows.Count];
                for (int i = 0; i < results.Rows.Count; i++)
                {
                    DataRow dr = results.Rows[i];
                    RacunUgostiteljstvo ru = new RacunUgostiteljstvo();

                    ru.ID = Convert.ToInt64(dr["ID"].ToString());
                    ru.redniBroj = Convert.ToInt64(dr["REDNI_BROJ"].ToString());
                    ru.datum = Convert.ToDateTime(dr["DATUM"].ToString());
                    if (!string.IsNullOrEmpty(dr["DATUM_ISPISA"].ToString()))
                        ru.DatumIspisa = Convert.ToDateTime(dr["DATUM_ISPISA"].ToString());
                    if (!string.IsNullOrEmpty(dr["DATUM_FISK"].ToString()))
                        ru.datumDostaveFisk = Convert.ToDateTime(dr["DATUM_FISK"].ToString());
                    ru.ukupno = Convert.ToDouble(dr["UKUPNO"].ToString());
                    ru.NacinPlacanja = dr["NACIN_PLACANJA"].ToString();
                    ru.JIR = dr["JIR"].ToString();
                    ru.ZKI = dr["ZKP"].ToString();
                    ru.oznakaPoslovnogProstora = dr["OPP"].ToString();
                    ru.oznakaNaplatnogUredjaja = dr["ONU"].ToString();
                    // Each loaded document is marked for late delivery and as not yet fiscalized,
                    // which is the state fiskalizirajNefiskalizirano sends.
                    ru.oznakaNaknadeDostaveRacuna = true;
                    ru.racunFiskaliziran = false;

                    rezultat[i] = ru;
                }

                return rezultat;
            }
        }

        /// <summary>
        /// Sends one document for fiscalization and updates only the object; the caller must save
        /// the result, for example through fiskalUpdateOdmah. Nothing is sent unless FISKALIZACIJA,
        /// jezikHrvatski and the document's potrebnaFiskalizacija are all true.
        /// </summary>
        public void pokusajFiskaliziratiPopratniDokument(RacunUgostiteljstvo ru)
        {
            if (PodaciOTvrtci.FISKALIZACIJA && PodaciOTvrtci.jezikHrvatski && ru.potrebnaFiskalizacija)
            {
                if (ru.NacinPlacanja == Konstante.nacinaPlacanjaVIRMAN)
                {
                    //zato što se ne piše završetak dok se ne plati
                    return;
                }
                // Documents dated before the fixed cutoff in this condition are not sent at all.
                if (ru.datum >= new DateTime(2020, 3, 20))
                {
                    string greska = "";
                    if (
                            FiskalizacijaHRV.PosaljiPrateciDokument(
                            ru.DatumIspisa, ru.redniBroj,
                            ru.oznakaPoslovnogProstora, ru.oznakaNaplatnogUredjaja, ru.ukupno, ru.oznakaNaknadeDostaveRacuna,
                            out ru.JIR, out ru.ZKI, out ru.datumDostaveFisk, out greska
                            )
                        )
                    {
                        ru.racunFiskaliziran = true;
                        if ((ru.racunFiskaliziran) &&
                            (ru.oznakaNaknadeDostaveRacuna))
                            //uspjeh
                        {
                        }
                        else
                        {
                            ru.oznakaNaknadeDostaveRacuna = false;
                        }
                    }
                    else
                    {
                        // After a failed send, the document is marked not fiscalized and for late
                        // delivery, so the pending-row queries pick it up later.
                        ru.racunFiskaliziran = false;
                        ru.oznakaNaknadeDostaveRacuna = true;
                    }
                    // Any error text returned by the send is shown to the user as a warning,
                    // whether or not the send succeeded.
                    if (!string.IsNullOrEmpty(greska))
                        Konstante.porukaUpozorenja(greska);
                }
            }
        }

        /// <summary>
        /// Writes the object's fiscal state to its row. The booleans are joined into the SQL as
        /// their .NET text, True or False. DATUM_FISK is written even if the object never received
        /// a delivery date.
        /// </summary>
        public void fiskalUpdateOdmah(RacunUgostiteljstvo ru)
        {
            string query = "UPDATE PONUDA_UGOSTITELJSTVO " +
                           "SET FISKALIZIRAN=" + ru.racunFiskaliziran + ", ONDR= " + ru.oznakaNaknadeDostaveRacuna +
                           ", DATUM_FISK = '" + Konstante.ToLongDateString(ru.datumDostaveFisk) + "', " +
                           " JIR = '" + navodnici(ru.JIR) + "', ZKP = '" + navodnici(ru.ZKI) + "' WHERE ID = " + ru.ID;
            DataManager.ExecuteNonQuery(Konstante.connString, query, true);
        }

        /// <summary>
        /// Adds one PONUDA_RACUN row per source ID, each in its own ExecuteNonQuery call, so an
        /// error partway through keeps the links already added.
        /// </summary>
        public void poveziOtpremnicuIRacun(long[] ponudaIds, long racunId)
        {
            foreach (long ponudaId in ponudaIds)
            {
                string command = "INSERT INTO PONUDA_RACUN (RACUN_ID, PONUDA_ID) VALUES (" + racunId + "," + ponudaId + ")";
                DataManager.ExecuteNonQuery(Konstante.connString, command, true);
            }
        }

        /// <summary>
        /// Single-link form of poveziOtpremnicuIRacun; it inserts the same RACUN_ID and PONUDA_ID
        /// pair.
        /// </summary>
        public void poveziPonuduIRacun(long ponudaId, long racunId)
        {
            string command = "INSERT INTO PONUDA_RACUN (RACUN_ID, PONUDA_ID) VALUES (" + racunId + "," + ponudaId + ")";
            DataManager.ExecuteNonQuery(Konstante.connString, command, true);
        }
    }
}
