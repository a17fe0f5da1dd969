/*
 * Builds XML snapshots of shop data for a date range and uploads each one over FTP. The snapshots
 * cover turnover grouped by payment method, staff and tax group, price-change records, in/out
 * documents with their details, wholesale invoices, customers and suppliers. Each Posalji method
 * serializes its data into a file under appFolder\doc-exchange, named from the company identifier,
 * the default warehouse and the document kind, and then uploads that file with the FTP settings
 * read from app configuration. Most of these methods write the file first and only then check for
 * empty data, returning true without uploading, so an unsent file can still remain on disk.
 * posaljiSveDokumenteZaIzabraniPeriod drives the rest: it asks for a date range, runs the dated
 * sends once per day, sends customers and suppliers once, and shows one collected result message.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.IO;
using System.Windows.Forms;

namespace AlmeNix
{
    public class XMLDocExchange
    {
        /// <summary>
        /// One manager instance per XMLDocExchange, shared by every query in PosaljiPrometUXML.
        /// </summary>
        PrometManagerMaliRacuni dnevniPrometManager = new PrometManagerMaliRacuni();
        /// <summary>
        /// These are read once, when the type is first used, and are passed to every Upload call; a
        /// key missing from appSettings leaves the field null.
        /// </summary>
        static readonly string ftpURL = System.Configuration.ConfigurationManager.AppSettings["FTP_URL"];
        static readonly string ftpKorisnik = System.Configuration.ConfigurationManager.AppSettings["FTP_UPLOAD_USER"];
        static readonly string ftpLozinka = System.Configuration.ConfigurationManager.AppSettings["FTP_UPLOAD_PASSWORD"];

        public bool PosaljiPrometUXML(DateTime datumOd, DateTime datumDo, bool samoVirman = false, bool sveOsimVirmana = false, bool samoMP = false, bool samoVP = false)
        {
            #region promet po nacinu placanja
            List<ODS.ODS_PrometPoNacinuPlacanjaMaliRacuni> prometPoNacinuPlacanja = new List<ODS.ODS_PrometPoNacinuPlacanjaMaliRacuni>();
            // Each row becomes one payment-method entry; the list keeps the row order of the
            // returned table.
            DataTable dt = dnevniPrometManager.vratiPrometPoNacinuPlacanja(datumOd, datumDo, samoVirman, sveOsimVirmana, samoMP, samoVP, false);
            foreach (DataRow red in dt.Rows)
            {
                ODS.ODS_PrometPoNacinuPlacanjaMaliRacuni prometPoNacinuPlacanjaODS = new ODS.ODS_PrometPoNacinuPlacanjaMaliRacuni();
                prometPoNacinuPlacanjaODS._NACIN_PLACANJA = red["NACIN_PLACANJA"].ToString();
                // The amount goes through ToString and is parsed with the current culture, so a
                // DBNull cell (empty string) or text that is not a number throws FormatException
                // out of this method.
                prometPoNacinuPlacanjaODS._IZNOS = Convert.ToDouble(red["UKUPNO_GRUPIRANO_PO_NACINU_PLACANJA"].ToString());
                prometPoNacinuPlacanja.Add(prometPoNacinuPlacanjaODS);
            }
            #endregion

            #region promet po osoblju
            List<ODS.ODS_PrometPoOsobljuMaliRacuni> prometPoOsoblju = new List<ODS.ODS_PrometPoOsobljuMaliRacuni>();
            DataTable dtPoOsoblju = dnevniPrometManager.vratiPrometPoZaposlenima(datumOd, datumDo, samoVirman, sveOsimVirmana, samoMP, samoVP);
            foreach (DataRow red in dtPoOsoblju.Rows)
            {
                ODS.ODS_PrometPoOsobljuMaliRacuni prometPoOsobljuODS = new ODS.ODS_PrometPoOsobljuMaliRacuni();
                // Id must hold integer text; a null or non-numeric value throws here, before
                // anything is written.
                prometPoOsobljuODS._ID = Convert.ToInt32(red["Id"].ToString());
                prometPoOsobljuODS._IME = red["IME"].ToString();
                prometPoOsobljuODS._PREZIME = red["PREZIME"].ToString();
                // Goods, services and the staff member's overall total are copied as three
                // separate columns; this code does not add the first two to get the third.
                prometPoOsobljuODS._IZNOS_ROBE = Convert.ToDouble(red["UKUPNO_MATERIJAL_PO_ZAPOSLENOME"].ToString());
                prometPoOsobljuODS._IZNOS_USLUGA = Convert.ToDouble(red["UKUPNO_RADOVI_PO_ZAPOSLENOME"].ToString());
                prometPoOsobljuODS._IZNOS = Convert.ToDouble(red["UKUPNO_PO_ZAPOSLENOME"].ToString());
                prometPoOsoblju.Add(prometPoOsobljuODS);
            }
            #endregion

            #region promet po poreznim grupama
            double iznosUkupnaNabavna;
            double iznosNabavnaPorezi;
            Porezi porezi = FormDnevniPrometMaliRacuni.vratiPorezeObicniRacuni(dnevniPrometManager.vratiPrometMaliRacuniPoPoreznimGrupama(datumOd, datumDo, samoVirman, sveOsimVirmana, samoMP, samoVP, out iznosUkupnaNabavna), out iznosNabavnaPorezi);
            List<Porez> listaPoreza = porezi.vratiPorezeUListi();
            List<ODS.ODS_PrometPoPoreznimGrupamaMaliRacuni> prometPoPoreznimGrupama = new List<ODS.ODS_PrometPoPoreznimGrupamaMaliRacuni>();
            foreach (Porez p in listaPoreza)
            {
                ODS.ODS_PrometPoPoreznimGrupamaMaliRacuni prometPoPoreznimGrupamaODS = new ODS.ODS_PrometPoPoreznimGrupamaMaliRacuni();
                prometPoPoreznimGrupamaODS._NAZIV = p.naziv;
                prometPoPoreznimGrupamaODS._STOPA_PDV = p.stopa;
                prometPoPoreznimGrupamaODS._OSNOVICA = p.osnovica;
                prometPoPoreznimGrupamaODS._IZNOS_PDV = p.iznos;
                // The gross figure is base plus VAT, for example osnovica 100 and iznos 25 give
                // 125.
                prometPoPoreznimGrupamaODS._CIJENA_PRODAJNA_SVEUKUPNO = p.osnovica + p.iznos;
                prometPoPoreznimGrupama.Add(prometPoPoreznimGrupamaODS);
            }
            #endregion

            #region XML
            ODS.Promet promet = new ODS.Promet();
            promet.PrometPoNacinuPlacanja = prometPoNacinuPlacanja;
            promet.PrometPoOsoblju = prometPoOsoblju;
            promet.PrometPoPoreznimGrupama = prometPoPoreznimGrupama;
            // This uses the same identifier choice as getFileName, so the OIB inside the XML
            // matches the prefix of the file name.
            promet.OIB = PodaciOTvrtci.jezikHrvatski ? PodaciOTvrtci.FISKAL_OIB : PodaciOTvrtci.CUSTOMER_ID.ToString();
            promet.BrojProdavaonice = PodaciOTvrtci.DEFAULT_SKLADISTE.ToString();
            promet.DatumOd = Konstante.vratiDatumZaImeDatoteke(datumOd);
            promet.DatumDo = Konstante.vratiDatumZaImeDatoteke(datumDo);
            promet.naziv = PodaciOTvrtci.Pogon.Trim();
            // The discount amount comes from a separate ZapisnikOPromjeniCijeneManager with the
            // same date range and flags, and is formatted by the same Konstante helper as the
            // other totals.
            promet.ObracunaniPopustNaArtiklima = Konstante.vratiStringSDvijeDecimaleSTockama(new ZapisnikOPromjeniCijeneManager().VratiIznosPopustaNaDatum(datumOd, datumDo, samoVirman, sveOsimVirmana, samoMP, samoVP));
            promet.Ukupno = Konstante.vratiStringSDvijeDecimaleSTockama(dnevniPrometManager.vratiPrometSveukupno(datumOd, datumDo, samoVirman, sveOsimVirmana, false, false));
            double ukupnoRobaIznos;
            double ukupnoUslugaIznos;
            // Both out values are filled by a single call and then formatted separately.
            dnevniPrometManager.vratiIznosRobaIUsluga(datumOd, datumDo, out ukupnoRobaIznos, out ukupnoUslugaIznos, samoVirman, sveOsimVirmana, samoMP, samoVP);
            promet.UkupnoArtikli = Konstante.vratiStringSDvijeDecimaleSTockama(ukupnoRobaIznos);
            promet.UkupnoUsluge = Konstante.vratiStringSDvijeDecimaleSTockama(ukupnoUslugaIznos);
            promet.NabavnaUkupno = Konstante.vratiStringSDvijeDecimaleSTockama(iznosUkupnaNabavna);
            // The serializer is built for the runtime type of promet, so it writes whatever public
            // members ODS.Promet exposes.
            System.Xml.Serialization.XmlSerializer xsPromet = new System.Xml.Serialization.XmlSerializer(promet.GetType());
            string nazivDatoteke = this.getFileName("PROMET", datumOd, datumDo);
            string fillename = PodaciOTvrtci.appFolder + "\\doc-exchange\\" + nazivDatoteke;
            // Serialization writes straight to the writer's BaseStream, and Close then flushes and
            // releases the file. This must finish before the upload reads the file.
            StreamWriter swPromet = new StreamWriter(fillename);
            xsPromet.Serialize(swPromet.BaseStream, promet);
            swPromet.Close();
            Utils.FTPutils ftp = new Utils.FTPutils();

            // The file has already been written at this point. The upload is skipped only when all
            // three lists are empty, and true is returned so the caller does not report a failure.
            if (prometPoNacinuPlacanja.Count <= 0 && prometPoOsoblju.Count <= 0 && prometPoPoreznimGrupama.Count <= 0)
            {
                // ne slat schemu
                return true;
            }
            // The FTP helper's boolean is the method's result; a false here becomes a failure line
            // in posaljiSveDokumenteZaIzabraniPeriod.
            return ftp.Upload(fillename, nazivDatoteke, true, ftpURL, ftpKorisnik, ftpLozinka);
            #endregion
        }


        public bool PosaljiDobavljaceUXML()
        {
            DobavljaciManager mng = new DobavljaciManager();
            Dobavljac[] dob = mng.vratiDobavljace();

            // Serializes the whole supplier array as one document.
            System.Xml.Serialization.XmlSerializer xsPromet = new System.Xml.Serialization.XmlSerializer(dob.GetType());
            string nazivDatoteke = this.getFileName("DOBAVLJACI");
            string fillename = PodaciOTvrtci.appFolder + "\\doc-exchange\\" + nazivDatoteke;
            StreamWriter swPromet = new StreamWriter(fillename);
            xsPromet.Serialize(swPromet.BaseStream, dob);
            swPromet.Close();
            Utils.FTPutils ftp = new Utils.FTPutils();
            // The empty check comes after the file is written, so an empty supplier list still
            // leaves a local file but uploads nothing.
            if (dob == null || dob.Length == 0)
            {
                //ne saljem prazno
                return true;
            }
            return ftp.Upload(fillename, nazivDatoteke, true, ftpURL, ftpKorisnik, ftpLozinka);
        }

        public bool PosaljiStrankeUXML()
        {
            StrankaManager mng = new StrankaManager();
            // Same pattern as the supplier export, over the customer array returned by
            // vratiFizickeKaoObjekte.
            Stranka[] stranke = mng.vratiFizickeKaoObjekte();

            System.Xml.Serialization.XmlSerializer xsPromet = new System.Xml.Serialization.XmlSerializer(stranke.GetType());
            string nazivDatoteke = this.getFileName("STRANKE");
            string fillename = PodaciOTvrtci.appFolder + "\\doc-exchange\\" + nazivDatoteke;
            StreamWriter swPromet = new StreamWriter(fillename);
            xsPromet.Serialize(swPromet.BaseStream, stranke);
            swPromet.Close();
            Utils.FTPutils ftp = new Utils.FTPutils();
            // An empty customer array counts as success and is not uploaded.
            if (stranke == null || stranke.Length == 0)
            {
                //ne saljem prazno
                return true;
            }
            return ftp.Upload(fillename, nazivDatoteke, true, ftpURL, ftpKorisnik, ftpLozinka);
        }

        public bool PosaljiZapisnikeUXML(DateTime datumOd, DateTime datumDo)
        {
            ZapisnikOPromjeniCijeneManager zpcMan = new ZapisnikOPromjeniCijeneManager();
            // Only datumOd reaches the query; datumDo is used only in the file name. The driver
            // passes the same day for both.
            DataTable zpc = zpcMan.VratiZapisnikeNaDatum(datumOd);

            // A DataTable is serialized through its own IXmlSerializable implementation, so the
            // file carries the table's schema together with its rows.
            System.Xml.Serialization.XmlSerializer xsPromet = new System.Xml.Serialization.XmlSerializer(zpc.GetType());
            string nazivDatoteke = this.getFileName("ZPC", datumOd, datumDo);
            string fillename = PodaciOTvrtci.appFolder + "\\doc-exchange\\" + nazivDatoteke;
            StreamWriter swPromet = new StreamWriter(fillename);
            xsPromet.Serialize(swPromet.BaseStream, zpc);
            swPromet.Close();
            Utils.FTPutils ftp = new Utils.FTPutils();
            if (zpc == null || zpc.Rows.Count == 0)
            {
                //ne saljem prazno
                return true;
            }
            return ftp.Upload(fillename, nazivDatoteke, true, ftpURL, ftpKorisnik, ftpLozinka);
        }

        public bool PosaljiVPRacuneUXML(DateTime datumOd, DateTime datumDo)
        {
            RacunManager rm = new RacunManager();
            // The invoices for the range are fetched as objects with fixed option flags; the
            // resulting array is what gets serialized.
            Racun[] racuni = rm.vratiRacuneKaoObjekte(datumOd, datumDo, true, false, true); 

            System.Xml.Serialization.XmlSerializer xs = new System.Xml.Serialization.XmlSerializer(racuni.GetType());
            string nazivDatoteke = this.getFileName("RACUNI_VP", datumOd, datumDo);
            string fillename = PodaciOTvrtci.appFolder + "\\doc-exchange\\" + nazivDatoteke;
            StreamWriter swPromet = new StreamWriter(fillename);
            xs.Serialize(swPromet.BaseStream, racuni);
            swPromet.Close();
            Utils.FTPutils ftp = new Utils.FTPutils();
            // No invoices for the range means nothing is uploaded and true is returned.
            if (racuni == null || racuni.Length == 0)
            {
                //ne saljem prazno
                return true;
            }
            return ftp.Upload(fillename, nazivDatoteke, true, ftpURL, ftpKorisnik, ftpLozinka);
        }

        public bool PosaljiUlaznoIzlazneDokumenteUXML(DateTime datum)
        {
            PrimkaManager mng = new PrimkaManager();
            // This table is the list of documents for the day; the detailed export reads the same
            // query again.
            DataTable p = mng.vratiUlazIzlazNaDatum(datum);

            System.Xml.Serialization.XmlSerializer xs = new System.Xml.Serialization.XmlSerializer(p.GetType());
            // Passing datum twice puts the same date in both date slots of the file name.
            string nazivDatoteke = this.getFileName("Ulaz_Izlaz", datum, datum);
            string fillename = PodaciOTvrtci.appFolder + "\\doc-exchange\\" + nazivDatoteke;
            StreamWriter swPromet = new StreamWriter(fillename);
            xs.Serialize(swPromet.BaseStream, p);
            swPromet.Close();
            Utils.FTPutils ftp = new Utils.FTPutils();
            if (p == null || p.Rows.Count == 0)
            {
                //ne saljem prazno
                return true;
            }
            return ftp.Upload(fillename, nazivDatoteke, true, ftpURL, ftpKorisnik, ftpLozinka);
        }

        /// <summary>
        /// Reads the same day's document list as PosaljiUlaznoIzlazneDokumenteUXML and sends each
        /// document as its own file. A failed document sets uspjeh to false, but the loop carries
        /// on, so one bad document does not stop the others. A null or empty list returns true.
        /// </summary>
        public bool PosaljiUlaznoIzlazneDokumenteSaDetaljimaUXML(DateTime datum)
        {
            PrimkaManager mng = new PrimkaManager();
            DataTable idKalk = mng.vratiUlazIzlazNaDatum(datum);
            bool uspjeh = true;
            
            if (idKalk != null && idKalk.Rows.Count > 0)
            {
                foreach (DataRow red in idKalk.Rows) //medjuskladisnice
                {
                    // ID_KALKULACIJE is converted straight from the cell object, so a DBNull or
                    // non-numeric value throws and ends the whole loop.
                    Primka p = mng.vratiPrimkuMedjuSkladisnicu(Convert.ToInt64(red["ID_KALKULACIJE"]));
                    // The display name drops the Konstante.SINKRONIZIRANO marker and replaces the
                    // transfer type marker with the word Medjuskladisnica before it goes into the
                    // file name.
                    bool pro = PosaljiPrimkuMedjsuskladisnicuUXML(p, p.naziv.Replace(Konstante.SINKRONIZIRANO, "").Replace(Konstante.primkaVrstaMedjuskladisnica, "Medjuskladisnica"));
                    if (!pro)
                    {
                        uspjeh = false;
                    }
                }
            }
            return uspjeh;
        }

        private bool PosaljiPrimkuMedjsuskladisnicuUXML(Primka pr, string nazivDokumenta)
        {
            System.Xml.Serialization.XmlSerializer xsPromet = new System.Xml.Serialization.XmlSerializer(pr.GetType());
            // The name is built as name-year-number-IZ_source-U_target. For example, broj 7,
            // izSkladista 1 and uSkladiste 3 give ...-Medjuskladisnica-<godina>-7-IZ_1-U_3.xml
            // after the company prefix.
            string nazivDatoteke = this.getFileName( nazivDokumenta + "-" + pr.godina + "-" + pr.broj + "-IZ_" + pr.izSkladista + "-U_" + pr.uSkladiste);
            string fillename = PodaciOTvrtci.appFolder + "\\doc-exchange\\" + nazivDatoteke;
            StreamWriter swPromet = new StreamWriter(fillename);
            xsPromet.Serialize(swPromet.BaseStream, pr);
            swPromet.Close();
            Utils.FTPutils ftp = new Utils.FTPutils();
            // Unlike the other exports, this one has no empty check and always attempts the
            // upload.
            return ftp.Upload(fillename, nazivDatoteke, true, ftpURL, ftpKorisnik, ftpLozinka);
        }

        /// <summary>
        /// Builds company-warehouse-kind-from-to.xml. The Replace collapses each doubled dot, for
        /// example a date part ending in a dot before .xml, so the name ends in a single .xml.
        /// </summary>
        private string getFileName(string nazivPodvrsteDokumenta, DateTime datumOd, DateTime datumDo)
        {
            return ((PodaciOTvrtci.jezikHrvatski ? PodaciOTvrtci.FISKAL_OIB : PodaciOTvrtci.CUSTOMER_ID.ToString()) + "-" + PodaciOTvrtci.DEFAULT_SKLADISTE + "-"
                + nazivPodvrsteDokumenta + "-" + Konstante.vratiDatumZaImeDatoteke(datumOd) + "-" + Konstante.vratiDatumZaImeDatoteke(datumDo) + ".xml").Replace("..",".");
        }

        /// <summary>
        /// Undated variant for data not tied to a period, giving company-warehouse-kind.xml with
        /// the same doubled-dot cleanup.
        /// </summary>
        private string getFileName(string nazivPodvrsteDokumenta)
        {
            return ((PodaciOTvrtci.jezikHrvatski ? PodaciOTvrtci.FISKAL_OIB : PodaciOTvrtci.CUSTOMER_ID.ToString()) + "-" + PodaciOTvrtci.DEFAULT_SKLADISTE + "-"
                + nazivPodvrsteDokumenta + ".xml").Replace("..",".");
        }


        /// <summary>
        /// form is used only to switch its cursor while the sends run; every result goes into one
        /// message shown at the end.
        /// </summary>
        public void posaljiSveDokumenteZaIzabraniPeriod(Form form)
        {
            // The dialog opens with yesterday as both the start and the end of the range.
            FormIzborDatumaUniverzalniOdDo f = new FormIzborDatumaUniverzalniOdDo(DateTime.Now.AddDays(-1), DateTime.Now.AddDays(-1), false);
            if(f.ShowDialog() == DialogResult.OK)
            {
                // the files are written there before the upload; a fresh installation has no such folder yet
                Directory.CreateDirectory(PodaciOTvrtci.appFolder + "\\doc-exchange");
                // Collects only failure lines; if it is still empty after all sends, that means
                // success.
                string poruka = "";
                form.Cursor = Cursors.WaitCursor;
                DateTime tempD = f.datumOd;
                // Stepping back one minute keeps the last day inside the <= test when both ends
                // carry the same time of day. For example, if both are at 10:00, tempD starts at
                // 09:59, and after the steps its last value is 09:59 on datumDo's day, which still
                // passes.
                tempD = tempD.AddMinutes(-1);
                // The sends run on a fresh instance with its own turnover manager, not on this
                // one.
                XMLDocExchange doc = new XMLDocExchange();
                for (; tempD <= f.datumDo; tempD = tempD.AddDays(1))
                {
                    // An exception stops only the remaining sends for that day. The warning is
                    // shown and kept for the summary, and the loop goes on to the next day, so one
                    // bad day does not block the rest.
                    try
                    {
                        // Success branches are empty on purpose: only failures add text. A method
                        // that returns true on empty data therefore adds nothing.
                        if (doc.PosaljiPrometUXML(tempD, tempD))
                        {
                        }
                        else
                        {
                            poruka += "\nPromet za " + tempD.ToShortDateString() + "  nije uspješno poslan!";
                        }


                        // tempD goes in as both ends, so each day is sent as its own single-day
                        // range, including its time of day.
                        if (doc.PosaljiZapisnikeUXML(tempD, tempD))
                        {
                        }
                        else
                        {
                            poruka += "\nZPC za " + tempD.ToShortDateString() + "  nije uspješno poslan!";
                        }

                        if (doc.PosaljiUlaznoIzlazneDokumenteUXML(tempD))
                        {
                        }
                        else
                        {
                            poruka += "\nUlaz/Izlaz za " + tempD.ToShortDateString() + " nije uspješno poslan!";
                        }

                        if (doc.PosaljiUlaznoIzlazneDokumenteSaDetaljimaUXML(tempD))
                        {
                        }
                        else
                        {
                            poruka += "\nUlaz/Izlaz sa detaljima za " + tempD.ToShortDateString() + " nije uspješno poslan!";
                        }


                        if (doc.PosaljiVPRacuneUXML(tempD, tempD))
                        {
                        }
                        else
                        {
                            poruka += "\nVP računi za " + tempD.ToShortDateString() + " nije uspješno poslan!";
                        }
                        // The whole accumulated text is logged after each day, so failures from
                        // earlier days appear again in later log entries.
                        Konstante.loggerAlmeNix.Debug(poruka);
                    }
                    catch (Exception ex)
                    {
                        Konstante.porukaUpozorenja("XML razmjena: " + ex.Message);
                        Konstante.loggerAlmeNix.Debug("XML razmjena: ", ex);
                        poruka += "\nXML razmjena: " + ex.Message;
                    }
                }

                // Customers and suppliers are not tied to a date, so they go once after the daily
                // loop. An exception is handled like one of a day's, and the summary still follows.
                try
                {
                    // Uses the undated file name, so running this again for another period
                    // produces the same file names for customers and suppliers.
                    if (doc.PosaljiStrankeUXML())
                    {
                    }
                    else
                    {
                        poruka += "\nSTRANKE  nije uspješno poslan!";
                    }

                    if (doc.PosaljiDobavljaceUXML())
                    {
                    }
                    else
                    {
                        poruka += "\nDOBAVLJAČI nije uspješno poslan!";
                    }
                }
                catch (Exception ex)
                {
                    Konstante.porukaUpozorenja("XML razmjena: " + ex.Message);
                    Konstante.loggerAlmeNix.Debug("XML razmjena: ", ex);
                    poruka += "\nXML razmjena: " + ex.Message;
                }

                if (String.IsNullOrEmpty(poruka)) //ako je prazna poruka znaci da je uspjesno poslano
                {
                    poruka = "Uspješno poslano!";
                }
                // The cursor is reset before the summary is shown, so the dialog does not appear
                // with the wait cursor.
                form.Cursor = Cursors.Default;
                Konstante.loggerAlmeNix.Debug(poruka);
                Konstante.porukaUpozorenjaVelika(poruka);
            }
            form.Cursor = Cursors.Default;
        }

    }
}
