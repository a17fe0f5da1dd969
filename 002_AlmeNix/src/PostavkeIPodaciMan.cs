/*
 * Loads the program's settings from the key/value table named by tableName into static
 * PodaciOTvrtci fields and a few Konstante fields. procitajSvePodatke first fills null tax values
 * in the database unless ReaderMode is set. It then walks every row, matches NAZIV against known
 * keys and parses PODATAK into the matching field; a bad value raises a warning, and most fields
 * then keep their previous value. Afterwards it calls the other readers of this partial class,
 * sets the R2 and VAT notice texts and the language flags, and, driven by instance flags, mails
 * login data, rebuilds stock or applies the update selected by izmjeneBroj.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using log4net;
using System.Data;
using System.Windows.Forms;
using System.Management;

namespace AlmeNix
{
    public partial class PostavkeIPodaciMan
    {

        // procitaj sve podatke
        public void procitajSvePodatke()
        {
            // With ReaderMode set, the three UPDATE statements below are skipped, so null tax
            // columns are left as they are in the database, while the settings loop below still
            // runs as usual.
            if (!PodaciOTvrtci.ReaderMode)
            {
                // Any tax group whose pdv is null gets 0. Groups that already hold a rate are
                // untouched because of the IS NULL filter, so running this on every load changes
                // nothing once the nulls are gone.
                DataManager.ExecuteNonQuery(Konstante.connString, "update porezne_grupe set pdv = 0 where pdv is null", true);
                // Same repair for the pnp column: null becomes 0 and existing values stay, so
                // repeated loads leave already-filled rows alone.
                DataManager.ExecuteNonQuery(Konstante.connString, "update porezne_grupe set pnp = 0 where pnp is null", true);
                // Calculation detail rows with no STOPA_PDVA receive 0.25 rather than 0, unlike
                // the two tax-group columns above; rows that already carry a rate keep it.
                DataManager.ExecuteNonQuery(Konstante.connString, "update PRIMKA_KALKULACIJE_DETALJI set STOPA_PDVA = 0.25 where STOPA_PDVA is null", true);
            }
            // Translated prefix shared by every parse warning in the loop. Each catch appends the
            // setting key directly, with no separator added here, so a bad MAX_MOGUCI_IZNOS_RACUNA
            // shows the translated text immediately followed by that key, which tells the user
            // which row to correct.
            string greska1 = Konstante.GetTranslation("InTheSettingsDataTableYouEnteredDataInTheWrongFormat");
            // The banner is assigned on every load before the loop, and no branch writes Reklama
            // again. The table's own Reklama row goes to ReklamaStranka instead, so the stored row
            // never replaces this text.
            PodaciOTvrtci.Reklama = "                                                                 AlmeNix -  Software by www.software-vendor.example              ";
            // Each row of the settings table is one setting: NAZIV holds the key and PODATAK the
            // value as text. There is no WHERE clause, so all rows are loaded in one query and
            // parsed in memory.
            string q = "select * from " + tableName;
            DataTable dt = DataManager.ExecuteQuery(Konstante.connString, q, tableName);

            // Copied from ugostiteljstvo before the loop and never reassigned by any branch below,
            // so it takes whatever ugostiteljstvo held when this method was entered.
            PodaciOTvrtci.vodiKarticuArtiklaAzurnom = PodaciOTvrtci.ugostiteljstvo;

            // Outer guard for the whole loop. An exception outside a branch's own try, for example
            // when NAZIV or PODATAK is not a column of the result, stops the loop at that row;
            // later rows are not applied, one large warning is shown, and the code after the catch
            // still runs.
            try
            {
                // Rows are handled in table order and every branch assigns unconditionally, so if
                // two rows share a NAZIV the later one wins. Key comparison is exact and
                // case-sensitive, so 'naziv' does not match 'Naziv', and unmatched keys are
                // skipped silently. A DBNull PODATAK becomes an empty string through ToString,
                // which text keys store as is and numeric or boolean keys reject with a warning.
                foreach (DataRow row in dt.Rows)
                {
                    if (row["NAZIV"].ToString() == "R1_2")
                    {
                        // The stored value lands first in R1_2 and then in R1_2original; the R2
                        // checks after the loop compare R1_2original against four spellings such
                        // as 'R2' and 'R-2'.
                        PodaciOTvrtci.R1_2 = row["PODATAK"].ToString();
                        PodaciOTvrtci.R1_2original = row["PODATAK"].ToString();
                        // Clearing R1_2 here means that after loading only R1_2original holds the
                        // stored text, whatever the row contained.
                        PodaciOTvrtci.R1_2 = "";
                    }
                    else if (row["NAZIV"].ToString() == "logo_cijene")
                    {
                        // The stored value is joined to Konstante.appFolder with a backslash, so
                        // 'slike\logo.png' becomes the app folder followed by '\slike\logo.png'.
                        // This is Konstante.appFolder, not the PodaciOTvrtci.appFolder that the
                        // APP_FOLDER row sets further down.
                        PodaciOTvrtci.putDoLogoCijene = Konstante.appFolder + "\\" + row["PODATAK"].ToString();
                    }
                    else if (row["NAZIV"].ToString() == "Oznaka_racuna")
                    {
                        // Stored verbatim with no trimming or validation; an empty row simply
                        // leaves OznakaRacuna as an empty string.
                        PodaciOTvrtci.OznakaRacuna = row["PODATAK"].ToString();
                    }
                    else if (row["NAZIV"].ToString() == "Naziv")
                    {
                        PodaciOTvrtci.Naziv = row["PODATAK"].ToString();
                        // Naziv1 is a copy of Naziv with only č, Č, ć and Ć folded to c or C, done
                        // in four chained Replace calls; other letters such as š, ž and đ stay as
                        // they are. Example: 'Kuća Čačak' becomes 'Kuca Cacak', while Naziv keeps
                        // the original.
                        PodaciOTvrtci.Naziv1 = PodaciOTvrtci.Naziv.Replace("č", "c");
                        PodaciOTvrtci.Naziv1 = PodaciOTvrtci.Naziv1.Replace("Č", "C");
                        PodaciOTvrtci.Naziv1 = PodaciOTvrtci.Naziv1.Replace("ć", "c");
                        PodaciOTvrtci.Naziv1 = PodaciOTvrtci.Naziv1.Replace("Ć", "C");
                    }
                    else if (row["NAZIV"].ToString() == "NazivDodatno")
                    {
                        PodaciOTvrtci.NazivDodatno = row["PODATAK"].ToString();
                    }
                    else if (row["NAZIV"].ToString() == "MBG")
                    {
                        // Kept as text rather than parsed as a number, so leading zeros in the
                        // stored value are preserved.
                        PodaciOTvrtci.MBG = row["PODATAK"].ToString();
                    }
                    else if (row["NAZIV"].ToString() == "DEFAULT_SIFRA_KATEGORIJE_MATERIJALA")
                    {
                        PodaciOTvrtci.DEFAULT_SIFRA_KATEGORIJE_MATERIJALA = row["PODATAK"].ToString();
                    }
                    else if (row["NAZIV"].ToString() == "ZIRO_RACUN")
                    {
                        PodaciOTvrtci.ZiroRacun = row["PODATAK"].ToString();
                    }

                    else if (row["NAZIV"].ToString() == "NKD_PODRUCJE_DJELATNOSTI")
                    {
                        PodaciOTvrtci.NKD_PODRUCJE_DJELATNOSTI = row["PODATAK"].ToString();
                    }
                    else if (row["NAZIV"].ToString() == "NKD_SIFRA_DJELATNOSTI")
                    {
                        PodaciOTvrtci.NKD_SIFRA_DJELATNOSTI = row["PODATAK"].ToString();
                    }
                    else if (row["NAZIV"].ToString() == "NKD_OPIS_DJELATNOSTI")
                    {
                        PodaciOTvrtci.NKD_OPIS_DJELATNOSTI = row["PODATAK"].ToString();
                    }
                    else if (row["NAZIV"].ToString() == "IZNOS_SUBVENCIJE")
                    {
                        try
                        {
                            PodaciOTvrtci.IZNOS_SUBVENCIJE = Convert.ToDouble(row["PODATAK"].ToString());
                        }
                        catch (Exception ex)
                        {
                            // Only a few keys log the failure before warning. This one logs just
                            // the exception message, while INVENTURA_U_TIJEKU and
                            // SAMO_PIN_KOD_PRIJAVE log the whole exception.
                            Konstante.loggerAlmeNix.Error(ex.Message);
                            Konstante.porukaUpozorenja(greska1 + "IZNOS_SUBVENCIJE");
                        }
                    }
                    else if (row["NAZIV"].ToString() == "VLASNIK_OPG_OBRT_IME")
                    {
                        PodaciOTvrtci.VLASNIK_OPG_OBRT_IME = row["PODATAK"].ToString();
                    }
                    else if (row["NAZIV"].ToString() == "VLASNIK_OPG_OBRT_PREZIME")
                    {
                        PodaciOTvrtci.VLASNIK_OPG_OBRT_PREZIME = row["PODATAK"].ToString();
                    }
                    else if (row["NAZIV"].ToString() == "ADRESA_KUCNI_BROJ")
                    {
                        PodaciOTvrtci.ADRESA_KUCNI_BROJ = row["PODATAK"].ToString();
                    }
                    else if (row["NAZIV"].ToString() == "ADRESA_KUCNI_BROJ_DODATAK")
                    {
                        PodaciOTvrtci.ADRESA_KUCNI_BROJ_DODATAK = row["PODATAK"].ToString();
                    }
                    else if (row["NAZIV"].ToString() == "ADRESA_ULICA")
                    {
                        PodaciOTvrtci.ADRESA_ULICA = row["PODATAK"].ToString();
                    }

                    else if (row["NAZIV"].ToString() == "Grad")
                    {
                        PodaciOTvrtci.Grad = row["PODATAK"].ToString();
                        // Grad1 gets the same four-letter folding as Naziv1, so 'Čakovec' becomes
                        // 'Cakovec'; Grad itself keeps the diacritics.
                        PodaciOTvrtci.Grad1 = PodaciOTvrtci.Grad.Replace("č", "c");
                        PodaciOTvrtci.Grad1 = PodaciOTvrtci.Grad1.Replace("Č", "C");
                        PodaciOTvrtci.Grad1 = PodaciOTvrtci.Grad1.Replace("ć", "c");
                        PodaciOTvrtci.Grad1 = PodaciOTvrtci.Grad1.Replace("Ć", "C");
                    }
                    else if (row["NAZIV"].ToString() == "Posta")
                    {
                        PodaciOTvrtci.Posta = row["PODATAK"].ToString();
                    }
                    else if (row["NAZIV"].ToString() == "Napomena")
                    {
                        // The Napomena key feeds napomenaVeliki. Key and field names differ, so
                        // searching for one will not find the other.
                        PodaciOTvrtci.napomenaVeliki = row["PODATAK"].ToString();
                    }
                    else if (row["NAZIV"].ToString() == "Pogon")
                    {
                        PodaciOTvrtci.Pogon = row["PODATAK"].ToString();
                        // The folded copy is taken from Pogon before its semicolons are replaced,
                        // so Pogon11 still contains them and can be split into PogonTabela1 below.
                        // The Ć and ć replacements run in the opposite order to the other fields,
                        // which gives the same result because they touch different characters.
                        string Pogon11 = PodaciOTvrtci.Pogon.Replace("č", "c");
                        Pogon11 = Pogon11.Replace("Č", "C");
                        Pogon11 = Pogon11.Replace("Ć", "C");
                        Pogon11 = Pogon11.Replace("ć", "c");

                        // The split must run before the semicolons are turned into spaces on the
                        // next line; afterwards there would be no separator and PogonTabela would
                        // hold a single element. Example: 'Pogon A;Ulica 5' gives PogonTabela
                        // ['Pogon A', 'Ulica 5'] and Pogon 'Pogon A Ulica 5'. A value with no
                        // semicolon yields a one-element array.
                        PodaciOTvrtci.PogonTabela = PodaciOTvrtci.Pogon.Split(';');
                        PodaciOTvrtci.Pogon = PodaciOTvrtci.Pogon.Replace(";", " ");
                        // Folding never touches semicolons, so PogonTabela1 has the same number of
                        // elements as PogonTabela, each the folded form of its counterpart at the
                        // same index.
                        PodaciOTvrtci.PogonTabela1 = Pogon11.Split(';');


                    }
                    else if (row["NAZIV"].ToString() == "AdresaPogon")
                    {
                        PodaciOTvrtci.AdresaPogon = row["PODATAK"].ToString();
                        // Same folding as for Naziv, built in a local and then stored in
                        // AdresaPogon1. AdresaPogon keeps the original text, semicolons included,
                        // since nothing is split or replaced here.
                        string adresaPogon1 = PodaciOTvrtci.AdresaPogon.Replace("č", "c");
                        adresaPogon1 = adresaPogon1.Replace("Č", "C");
                        adresaPogon1 = adresaPogon1.Replace("ć", "c");
                        adresaPogon1 = adresaPogon1.Replace("Ć", "C");
                        PodaciOTvrtci.AdresaPogon1 = adresaPogon1;
                    }

                    else if (row["NAZIV"].ToString() == "Tel")
                    {
                        // Contact values from here down to Email are stored verbatim as text. No
                        // format is checked, so an empty row clears the field.
                        PodaciOTvrtci.Tel = row["PODATAK"].ToString();
                    }

                    else if (row["NAZIV"].ToString() == "Fax")
                    {
                        PodaciOTvrtci.Fax = row["PODATAK"].ToString();
                    }

                    else if (row["NAZIV"].ToString() == "Mob")
                    {
                        PodaciOTvrtci.Mob = row["PODATAK"].ToString();
                    }

                    else if (row["NAZIV"].ToString() == "Mob2")
                    {
                        PodaciOTvrtci.Mob2 = row["PODATAK"].ToString();
                    }

                    else if (row["NAZIV"].ToString() == "www")
                    {
                        PodaciOTvrtci.WWW = row["PODATAK"].ToString();
                    }

                    else if (row["NAZIV"].ToString() == "Email")
                    {
                        PodaciOTvrtci.Email = row["PODATAK"].ToString();
                    }

                    else if (row["NAZIV"].ToString() == "Reklama")
                    {
                        // The stored Reklama row goes to ReklamaStranka, not to Reklama, so the
                        // fixed banner set before the loop survives whatever this row contains.
                        PodaciOTvrtci.ReklamaStranka = row["PODATAK"].ToString();
                    }

                    else if (row["NAZIV"].ToString() == "NazivMaterijaliArtikli")
                    {
                        // The keys NazivMaterijaliArtikli and NazivUslugeRadovi feed
                        // MaterijaliArtikli and UslugeRadovi; the Naziv prefix exists only in the
                        // key.
                        PodaciOTvrtci.MaterijaliArtikli = row["PODATAK"].ToString();
                    }
                    else if (row["NAZIV"].ToString() == "NazivUslugeRadovi")
                    {
                        PodaciOTvrtci.UslugeRadovi = row["PODATAK"].ToString();
                    }

                    else if (row["NAZIV"].ToString() == "BROJ_KOPIJA_ISPISA_R1_2_RACUNA")
                    {
                        try
                        {
                            // Convert.ToInt32 on a string throws on empty text or on decimals such
                            // as '2.0', and overflows above Int32.MaxValue. Any of these lands in
                            // the catch, which, unlike most branches, resets the count to 1
                            // instead of keeping the previous value.
                            PodaciOTvrtci.brojKopijaIspisaR12racuna = Convert.ToInt32(row["PODATAK"].ToString());
                        }
                        catch (Exception ex)
                        {
                            PodaciOTvrtci.brojKopijaIspisaR12racuna = 1;
                            Konstante.porukaUpozorenja(greska1 + "BROJ_KOPIJA_ISPISA_R1_2_RACUNA");
                        }
                    }
                    else if (row["NAZIV"].ToString() == "BROJ_KOPIJA_ISPISA_OBICNIH_RACUNA")
                    {
                        try
                        {
                            // Same fallback rule as the R1/R2 copy count: a value that fails to
                            // parse becomes 1 copy rather than staying unchanged.
                            PodaciOTvrtci.brojKopijaIspisaObicnihRacuna = Convert.ToInt32(row["PODATAK"].ToString());
                        }
                        catch (Exception ex)
                        {
                            PodaciOTvrtci.brojKopijaIspisaObicnihRacuna = 1;
                            Konstante.porukaUpozorenja(greska1 + "BROJ_KOPIJA_ISPISA_OBICNIH_RACUNA");
                        }
                    }

                    else if (row["NAZIV"].ToString() == "NARUDZBE_BROJ_KOPIJA_ISPISA_NARUDZBE")
                    {
                        try
                        {
                            // Unlike the two copy counts above, a bad value here has no fallback:
                            // the warning is shown and NARUDZBE_BROJ_KOPIJA_ISPISA_NARUDZBE keeps
                            // whatever it held before.
                            PodaciOTvrtci.NARUDZBE_BROJ_KOPIJA_ISPISA_NARUDZBE = Convert.ToInt32(row["PODATAK"].ToString());
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "NARUDZBE_BROJ_KOPIJA_ISPISA_NARUDZBE");
                        }
                    }
                    else if (row["NAZIV"].ToString() == "NARUDZBE_OZNACI_PROMIJENJENE_IZBRISANE")
                    {
                        try
                        {
                            // Convert.ToBoolean on a string accepts only 'True' or 'False', in any
                            // letter case. '1', 'da' or an empty value throw FormatException, and
                            // the field keeps its previous value after the warning. Every boolean
                            // key below follows this rule.
                            PodaciOTvrtci.NARUDZBE_OZNACI_PROMIJENJENE_IZBRISANE = Convert.ToBoolean(row["PODATAK"].ToString());
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "NARUDZBE_OZNACI_PROMIJENJENE_IZBRISANE");
                        }
                    }
                    else if (row["NAZIV"].ToString() == "NE_ISPISUJ_NA_RACUNU_ID_NORMATIVA_SA_CIJENOM_0")
                    {
                        try
                        {
                            string stringzaNE_ISPISUJ_NA_RACUNU_ID_NORMATIVA_SA_CIJENOM_0 = row["PODATAK"].ToString();

                            // An empty value is skipped, so the previous array stays in place;
                            // only non-empty text is handed to the comma-list parser.
                            if (!string.IsNullOrEmpty(stringzaNE_ISPISUJ_NA_RACUNU_ID_NORMATIVA_SA_CIJENOM_0))
                            {
                                // Parsing is delegated to
                                // Utils.vratiLongArrayIzStringOdvojenogZarezom. Any exception it
                                // throws is caught below and only raises the warning, leaving the
                                // earlier array.
                                PodaciOTvrtci.NE_ISPISUJ_NA_RACUNU_ID_NORMATIVA_SA_CIJENOM_0 = Utils.vratiLongArrayIzStringOdvojenogZarezom(stringzaNE_ISPISUJ_NA_RACUNU_ID_NORMATIVA_SA_CIJENOM_0);
                                // The debug log turns the stored array back into text with
                                // Array.ConvertAll and joins it with commas, so the log shows what
                                // the parser produced rather than the raw row.
                                Konstante.loggerAlmeNix.Debug("PodaciOTvrtci.NE_ISPISUJ_NA_RACUNU_ID_NORMATIVA_SA_CIJENOM_0=" + String.Join(",", Array.ConvertAll(PodaciOTvrtci.NE_ISPISUJ_NA_RACUNU_ID_NORMATIVA_SA_CIJENOM_0, Convert.ToString)));
                            }
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "NE_ISPISUJ_NA_RACUNU_ID_NORMATIVA_SA_CIJENOM_0");
                        }
                    }
                    else if (row["NAZIV"].ToString() == "DOZVOLI_VODITELJU_PREGLED_DNEVNOG_PROMETA")
                    {
                        try
                        {
                            PodaciOTvrtci.DOZVOLI_VODITELJU_PREGLED_DNEVNOG_PROMETA = Convert.ToBoolean(row["PODATAK"].ToString());
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "DOZVOLI_VODITELJU_PREGLED_DNEVNOG_PROMETA");
                        }
                    }
                    else if (row["NAZIV"].ToString() == "DEFAULT_NACIN_PLACANJA_MP")
                    {
                        try
                        {
                            // Kept as raw text. Whatever the row holds, including an empty string,
                            // becomes DEFAULT_NACIN_PLACANJA_MP.
                            PodaciOTvrtci.DEFAULT_NACIN_PLACANJA_MP = row["PODATAK"].ToString();
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "DEFAULT_NACIN_PLACANJA_MP");
                        }
                    }
                    else if (row["NAZIV"].ToString() == "DOZVOLI_VODITELJU_PREGLED_DNEVNOG_PROMETA_PO_NORMATIVIMA")
                    {
                        try
                        {
                            PodaciOTvrtci.DOZVOLI_VODITELJU_PREGLED_DNEVNOG_PROMETA_PO_NORMATIVIMA = Convert.ToBoolean(row["PODATAK"].ToString());
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "DOZVOLI_VODITELJU_PREGLED_DNEVNOG_PROMETA_PO_NORMATIVIMA");
                        }
                    }
                    else if (row["NAZIV"].ToString() == "DOZVOLI_VODITELJU_PREGLED_RACUNA_ZA_TEKUCI_DAN")
                    {
                        try
                        {
                            PodaciOTvrtci.DOZVOLI_VODITELJU_PREGLED_RACUNA_ZA_TEKUCI_DAN = Convert.ToBoolean(row["PODATAK"].ToString());
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "DOZVOLI_VODITELJU_PREGLED_RACUNA_ZA_TEKUCI_DAN");
                        }
                    }

                    else if (row["NAZIV"].ToString() == "BROJ_PRAZNIH_REDAKA_ISPOD_SVAKE_STAVKE_NARUDZBE")
                    {
                        try
                        {
                            // The count of blank lines is not range-checked here; a negative
                            // number such as '-1' parses, because Int32 parsing accepts a sign.
                            PodaciOTvrtci.brojPraznihRedakaIspodSvakeStavkeNarudzbe = Convert.ToInt32(row["PODATAK"].ToString());
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "BROJ_PRAZNIH_REDAKA_ISPOD_SVAKE_STAVKE_NARUDZBE");
                        }
                    }
                    else if (row["NAZIV"].ToString() == "VELICINA_LIJEVOG_SPLIT_PANELA_X")
                    {
                        try
                        {
                            // Window and panel geometry values are plain integers with no bounds
                            // check in this method. A stored '-50' is accepted as is, while
                            // '800px' fails and leaves the field unchanged.
                            PodaciOTvrtci.VELICINA_LIJEVOG_SPLIT_PANELA_X = Convert.ToInt32(row["PODATAK"].ToString());
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "VELICINA_LIJEVOG_SPLIT_PANELA_X");
                        }
                    }
                    else if (row["NAZIV"].ToString() == "VELICINA_GLAVNOG_PROZORA_X")
                    {
                        try
                        {
                            PodaciOTvrtci.VELICINA_GLAVNOG_PROZORA_X = Convert.ToInt32(row["PODATAK"].ToString());
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "VELICINA_GLAVNOG_PROZORA_X");
                        }
                    }
                    else if (row["NAZIV"].ToString() == "VELICINA_GLAVNOG_PROZORA_Y")
                    {
                        try
                        {
                            PodaciOTvrtci.VELICINA_GLAVNOG_PROZORA_Y = Convert.ToInt32(row["PODATAK"].ToString());
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "VELICINA_GLAVNOG_PROZORA_Y");
                        }
                    }
                    else if (row["NAZIV"].ToString() == "BOJA_GLAVNOG_PROZORA")
                    {
                        try
                        {
                            // The colour is kept as text and not converted to a colour here, so
                            // any name is accepted at load time.
                            PodaciOTvrtci.BOJA_GLAVNOG_PROZORA = row["PODATAK"].ToString();
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "BOJA_GLAVNOG_PROZORA");
                        }
                    }
                    else if (row["NAZIV"].ToString() == "LOKACIJA_GLAVNOG_PROZORA_X")
                    {
                        try
                        {
                            // X and Y of the window location come from separate rows; if only one
                            // row exists, the other field keeps the value it had before this
                            // method ran.
                            PodaciOTvrtci.LOKACIJA_GLAVNOG_PROZORA_X = Convert.ToInt32(row["PODATAK"].ToString());
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "LOKACIJA_GLAVNOG_PROZORA_X");
                        }
                    }

                    else if (row["NAZIV"].ToString() == "LOKACIJA_GLAVNOG_PROZORA_Y")
                    {
                        try
                        {
                            PodaciOTvrtci.LOKACIJA_GLAVNOG_PROZORA_Y = Convert.ToInt32(row["PODATAK"].ToString());
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "LOKACIJA_GLAVNOG_PROZORA_Y");
                        }
                    }
                    else if (row["NAZIV"].ToString() == "PRETPOSTAVLJENI_DANI_ZA_DATUM_DOSPIJECA")
                    {
                        try
                        {
                            // Number of days as a whole integer: '30' parses, while '30.5' and ''
                            // fail and keep the prior value.
                            PodaciOTvrtci.pretpostavljeniDaniZaDatumDospijeca = Convert.ToInt32(row["PODATAK"].ToString());
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "PRETPOSTAVLJENI_DANI_ZA_DATUM_DOSPIJECA");
                        }
                    }
                    else if (row["NAZIV"].ToString() == "MAX_BROJ_DECIMALA_KOD_UNOSA_KOLICINE_NA_RACUNU")
                    {
                        try
                        {
                            PodaciOTvrtci.MAX_BROJ_DECIMALA_KOD_UNOSA_KOLICINE_NA_RACUNU = Convert.ToInt32(row["PODATAK"].ToString());
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "MAX_BROJ_DECIMALA_KOD_UNOSA_KOLICINE_NA_RACUNU");
                        }
                    }
                    else if (row["NAZIV"].ToString() == "NARUDZBE_ISPIS_SVIH_STAVKI_NA_SVE_PISACE_BEZ_ODVAJANJA")
                    {
                        try
                        {
                            PodaciOTvrtci.NARUDZBE_ISPIS_SVIH_STAVKI_NA_SVE_PISACE_BEZ_ODVAJANJA = Convert.ToBoolean(row["PODATAK"].ToString());
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "NARUDZBE_ISPIS_SVIH_STAVKI_NA_SVE_PISACE_BEZ_ODVAJANJA");
                        }
                    }


                    else if (row["NAZIV"].ToString() == "ISPIS_NARUDZBE_NAZIV_STOLA_BEZ_ISPISA_STOLA")
                    {
                        try
                        {
                            // Stored as text, unlike the neighbouring boolean order keys; an empty
                            // row gives an empty string.
                            PodaciOTvrtci.ISPIS_NARUDZBE_NAZIV_STOLA_BEZ_ISPISA_STOLA = row["PODATAK"].ToString();
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "ISPIS_NARUDZBE_NAZIV_STOLA_BEZ_ISPISA_STOLA");
                        }
                    }
                    else if (row["NAZIV"].ToString() == "PRIKAZI_PRAZNE_GUMBE")
                    {
                        try
                        {
                            PodaciOTvrtci.PRIKAZI_PRAZNE_GUMBE = Convert.ToBoolean(row["PODATAK"].ToString());
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "PRIKAZI_PRAZNE_GUMBE");
                        }
                    }
                    else if (row["NAZIV"].ToString() == "ISPIS_EUR_VALUTE_SLOVIMA")
                    {
                        try
                        {
                            PodaciOTvrtci.ISPIS_EUR_VALUTE_SLOVIMA = Convert.ToBoolean(row["PODATAK"].ToString());
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "ISPIS_EUR_VALUTE_SLOVIMA");
                        }
                    }
                    else if (row["NAZIV"].ToString() == "ISPISI_NAZIV_STOLA_VELIKIM_SLOVIMA")
                    {
                        try
                        {
                            PodaciOTvrtci.ISPISI_NAZIV_STOLA_VELIKIM_SLOVIMA = Convert.ToBoolean(row["PODATAK"].ToString());
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "ISPISI_NAZIV_STOLA_VELIKIM_SLOVIMA");
                        }
                    }

                    else if (row["NAZIV"].ToString() == "POSTA_OBAVEZNA_KOD_FIZICKE")
                    {
                        try
                        {
                            PodaciOTvrtci.POSTA_OBAVEZNA_KOD_FIZICKE = Convert.ToBoolean(row["PODATAK"].ToString());
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "POSTA_OBAVEZNA_KOD_FIZICKE");
                        }
                    }
                    else if (row["NAZIV"].ToString() == "PRIKAZI_CIJENE_I_ZALIHE_NA_POPISU_MATERIJALA")
                    {
                        try
                        {
                            PodaciOTvrtci.PRIKAZI_CIJENE_I_ZALIHE_NA_POPISU_MATERIJALA = Convert.ToBoolean(row["PODATAK"].ToString());
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "PRIKAZI_CIJENE_I_ZALIHE_NA_POPISU_MATERIJALA");
                        }
                    }
                    else if (row["NAZIV"].ToString() == "NACIN_PLACANJA_KARTICE_SAMO_1_KARTICA")
                    {
                        try
                        {
                            PodaciOTvrtci.NACIN_PLACANJA_KARTICE_SAMO_1_KARTICA = Convert.ToBoolean(row["PODATAK"].ToString());
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "NACIN_PLACANJA_KARTICE_SAMO_1_KARTICA");
                        }
                    }

                    else if (row["NAZIV"].ToString() == "ISPIS_NARUDZBE_KUHINJA")
                    {
                        try
                        {
                            PodaciOTvrtci.ISPIS_NARUDZBE_KUHINJA = Convert.ToBoolean(row["PODATAK"].ToString());
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "ISPIS_NARUDZBE_KUHINJA");
                        }
                    }

                    else if (row["NAZIV"].ToString() == "INVENTURA_U_TIJEKU")
                    {
                        try
                        {
                            // INVENTURA_U_TIJEKU and SAMO_PIN_KOD_PRIJAVE log the whole exception
                            // object before warning, so the log carries its type and stack trace,
                            // not just the message.
                            PodaciOTvrtci.INVENTURA_U_TIJEKU = Convert.ToBoolean(row["PODATAK"].ToString());
                        }
                        catch (Exception ex)
                        {
                            Konstante.loggerAlmeNix.Error(ex);
                            Konstante.porukaUpozorenja(greska1 + "INVENTURA_U_TIJEKU");
                        }
                    }

                    else if (row["NAZIV"].ToString() == "SAMO_PIN_KOD_PRIJAVE")
                    {
                        try
                        {
                            PodaciOTvrtci.SAMO_PIN_KOD_PRIJAVE = Convert.ToBoolean(row["PODATAK"].ToString());
                        }
                        catch (Exception ex)
                        {
                            Konstante.loggerAlmeNix.Error(ex);
                            Konstante.porukaUpozorenja(greska1 + "SAMO_PIN_KOD_PRIJAVE");
                        }
                    }
                    else if (row["NAZIV"].ToString() == "ISPIS_BONA")
                    {
                        try
                        {
                            PodaciOTvrtci.ISPIS_BONA = Convert.ToBoolean(row["PODATAK"].ToString());
                            // The bon.txt lines are read only when the flag parses to true. When
                            // it is false, or fails to parse, ISPIS_BONA_BON is left as it was.
                            if (PodaciOTvrtci.ISPIS_BONA)
                            {
                                try
                                {
                                    // The file is looked up under Konstante.appFolder, the same
                                    // base as the logo path, not under the APP_FOLDER setting.
                                    string strPutanja = Konstante.appFolder + "\\bon.txt";

                                    string line;
                                    var lines = new List<string>();
                                    // The using block closes the reader even if ReadLine throws.
                                    // Lines are kept in file order, and an empty file yields an
                                    // empty array.
                                    using (System.IO.TextReader sr = File.OpenText(strPutanja))
                                    {
                                        while ((line = sr.ReadLine()) != null)
                                        {
                                            lines.Add(line);
                                        }
                                    }
                                    // The array is replaced only after the whole file is read. A
                                    // missing or unreadable file goes to the empty catch below,
                                    // which leaves ISPIS_BONA_BON unchanged and raises no warning.
                                    PodaciOTvrtci.ISPIS_BONA_BON = lines.ToArray();
                                }
                                catch
                                {
                                    //do nothing
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "ISPIS_BONA");
                        }
                    }
                    else if (row["NAZIV"].ToString() == "PRIKAZ_SAMO_DEFAULT_STANJA_SKLADISTA")
                    {
                        try
                        {
                            PodaciOTvrtci.PRIKAZ_SAMO_DEFAULT_STANJA_SKLADISTA = Convert.ToBoolean(row["PODATAK"].ToString());
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "PRIKAZ_SAMO_DEFAULT_STANJA_SKLADISTA");
                        }
                    }
                    else if (row["NAZIV"].ToString() == "ISPIS_NARUDZBE_SA_SVAKIM_RACUNOM")
                    {
                        try
                        {
                            PodaciOTvrtci.ISPIS_NARUDZBE_SA_SVAKIM_RACUNOM = Convert.ToBoolean(row["PODATAK"].ToString());
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "ISPIS_NARUDZBE_SA_SVAKIM_RACUNOM");
                        }
                    }
                    else if (row["NAZIV"].ToString() == "ISPIS_NARUDZBE_SANK")
                    {
                        try
                        {
                            PodaciOTvrtci.ISPIS_NARUDZBE_SANK = Convert.ToBoolean(row["PODATAK"].ToString());
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "ISPIS_NARUDZBE_SANK");
                        }
                    }
                    else if (row["NAZIV"].ToString() == "ProvjeravajStanjeSkladista")
                    {
                        try
                        {
                            PodaciOTvrtci.provjeravajStanjeSkladista = Convert.ToBoolean(row["PODATAK"].ToString());
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "ProvjeravajStanjeSkladista");
                        }
                    }
                    else if (row["NAZIV"].ToString() == "NORMATIVE_SASTAVNICE_VEZI_NA_DATUM_PRIMJENE")
                    {
                        try
                        {
                            PodaciOTvrtci.NORMATIVE_SASTAVNICE_VEZI_NA_DATUM_PRIMJENE = Convert.ToBoolean(row["PODATAK"].ToString());
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "NORMATIVE_SASTAVNICE_VEZI_NA_DATUM_PRIMJENE");
                        }
                    }

                    else if (row["NAZIV"].ToString() == "PRVA_STAVKA_POGON_MALA_SLOVA")
                    {
                        try
                        {
                            PodaciOTvrtci.PRVA_STAVKA_POGON_MALA_SLOVA = Convert.ToBoolean(row["PODATAK"].ToString());
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "PRVA_STAVKA_POGON_MALA_SLOVA");
                        }
                    }
                    else if (row["NAZIV"].ToString() == "BrojOdKojegPocinjuVeleprodajniRacuni")
                    {
                        try
                        {
                            // Parsed as Int64, so this starting invoice number may exceed
                            // Int32.MaxValue, unlike REDNI_BROJ_PRVOG_RACUNA, which is parsed as
                            // Int32.
                            PodaciOTvrtci.brojOdKojegPocinjuVeleprodajniRacuni = Convert.ToInt64(row["PODATAK"].ToString());
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "BrojOdKojegPocinjuVeleprodajniRacuni");
                        }
                    }
                    else if (row["NAZIV"].ToString() == "BROJ_TABOVA_U_UGOSTITELJSTVU")
                    {
                        try
                        {
                            // The tab count is a plain Int32 with no bounds check; '0' or a
                            // negative number parses without a warning.
                            PodaciOTvrtci.BROJ_TABOVA_U_UGOSTITELJSTVU = Convert.ToInt32(row["PODATAK"].ToString());
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "BROJ_TABOVA_U_UGOSTITELJSTVU");
                        }
                    }

                    else if (row["NAZIV"].ToString() == "BROJ_DECIMALA_KOLICINA")
                    {
                        try
                        {
                            // This setting lives on Konstante rather than PodaciOTvrtci. On a bad
                            // value the warning comes first, and the count then falls back to 2
                            // decimals.
                            Konstante.BROJ_DECIMALA_KOLICINA = Convert.ToInt32(row["PODATAK"].ToString());
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "BROJ_DECIMALA_KOLICINA");
                            Konstante.BROJ_DECIMALA_KOLICINA = 2;
                        }
                    }



                    else if (row["NAZIV"].ToString() == "BROJ_STOLICA_NA_TABU_DODACI")
                    {
                        try
                        {
                            // A bad value resets the count to 0 rather than keeping the previous
                            // one.
                            PodaciOTvrtci.BROJ_STOLICA_NA_TABU_DODACI = Convert.ToInt32(row["PODATAK"].ToString());
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "BROJ_STOLICA_NA_TABU_DODACI");
                            PodaciOTvrtci.BROJ_STOLICA_NA_TABU_DODACI = 0;
                        }
                    }

                    else if (row["NAZIV"].ToString() == "NARUDZBE_ISPIS_SAMO_SA_OVIH_NAPLATNIH_UREDJAJA")
                    {
                        try
                        {
                            // If this catch is ever reached, the field is set to an empty string
                            // instead of keeping its earlier text.
                            PodaciOTvrtci.NARUDZBE_ISPIS_SAMO_SA_OVIH_NAPLATNIH_UREDJAJA = row["PODATAK"].ToString();
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "NARUDZBE_ISPIS_SAMO_SA_OVIH_NAPLATNIH_UREDJAJA");
                            PodaciOTvrtci.NARUDZBE_ISPIS_SAMO_SA_OVIH_NAPLATNIH_UREDJAJA = string.Empty;
                        }
                    }


                    else if (row["NAZIV"].ToString() == "PITAJ_ZA_STOLICU_KOD_DODAVANJA_NA_STOL")
                    {
                        try
                        {
                            // On a bad value the flag is forced to false instead of keeping its
                            // previous state.
                            PodaciOTvrtci.PITAJ_ZA_STOLICU_KOD_DODAVANJA_NA_STOL = Convert.ToBoolean(row["PODATAK"].ToString());
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "PITAJ_ZA_STOLICU_KOD_DODAVANJA_NA_STOL");
                            PodaciOTvrtci.PITAJ_ZA_STOLICU_KOD_DODAVANJA_NA_STOL = false;
                        }
                    }

                    else if (row["NAZIV"].ToString() == "IspisujVrijemeNaRacunu")
                    {
                        try
                        {
                            PodaciOTvrtci.ispisujVrijemeNaRacunu = Convert.ToBoolean(row["PODATAK"].ToString());
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "IspisujVrijemeNaRacunu");
                        }
                    }
                    else if (row["NAZIV"].ToString() == "PRIKAZ_MANJEG_FORMA_ZA_UNOS_STRANKE")
                    {
                        try
                        {
                            PodaciOTvrtci.PRIKAZ_MANJEG_FORMA_ZA_UNOS_STRANKE = Convert.ToBoolean(row["PODATAK"].ToString());
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "PRIKAZ_MANJEG_FORMA_ZA_UNOS_STRANKE");
                        }
                    }
                    else if (row["NAZIV"].ToString() == "POSLOVNI_PROCES_DEFAULT")
                    {
                        try
                        {
                            PodaciOTvrtci.POSLOVNI_PROCES_DEFAULT = row["PODATAK"].ToString();
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "POSLOVNI_PROCES_DEFAULT");
                        }
                    }
                    else if (row["NAZIV"].ToString() == "EUR_KONVERZIJA_ZAVRSENA")
                    {
                        try
                        {
                            PodaciOTvrtci.EUR_KONVERZIJA_ZAVRSENA = Convert.ToBoolean(row["PODATAK"].ToString());
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "EUR_KONVERZIJA_ZAVRSENA");
                        }
                    }
                    else if (row["NAZIV"].ToString() == "eRacunSaljiRacunePutemEposlovanjeHr")
                    {
                        try
                        {
                            // The three eRacun transport flags are read independently; nothing in
                            // this method checks how many of them are true.
                            PodaciOTvrtci.eRacunSaljiRacunePutemEposlovanjeHr = Convert.ToBoolean(row["PODATAK"].ToString());
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "eRacunSaljiRacunePutemEposlovanjeHr");
                        }
                    }
                    else if (row["NAZIV"].ToString() == "eRacunSaljiRacunePutemFina")
                    {
                        try
                        {
                            PodaciOTvrtci.eRacunSaljiRacunePutemFina = Convert.ToBoolean(row["PODATAK"].ToString());
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "eRacunSaljiRacunePutemFina");
                        }
                    }
                    else if (row["NAZIV"].ToString() == "eRacunSaljiRacunePutemMer")
                    {
                        try
                        {
                            PodaciOTvrtci.eRacunSaljiRacunePutemMer = Convert.ToBoolean(row["PODATAK"].ToString());
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "eRacunSaljiRacunePutemMer");
                        }
                    }
                    else if (row["NAZIV"].ToString() == "eRacunEposlovanjeApiKey")
                    {
                        try
                        {
                            // Keys and credentials for the e-invoice services are stored as the
                            // row text. Only eRacunMerPassword gets a decrypted copy; the others
                            // are kept exactly as stored.
                            PodaciOTvrtci.eRacunEposlovanjeApiKey = row["PODATAK"].ToString();
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "eRacunEposlovanjeApiKey");
                        }
                    }
                    else if (row["NAZIV"].ToString() == "eRacunEposlovanjeUsername")
                    {
                        try
                        {
                            PodaciOTvrtci.eRacunEposlovanjeUsername = row["PODATAK"].ToString();
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "eRacunEposlovanjeUsername");
                        }
                    }
                    else if (row["NAZIV"].ToString() == "eRacunEposlovanjePassword")
                    {
                        try
                        {
                            PodaciOTvrtci.eRacunEposlovanjePassword = row["PODATAK"].ToString();
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "eRacunEposlovanjePassword");
                        }
                    }
                    else if (row["NAZIV"].ToString() == "eRacunMerUsername")
                    {
                        try
                        {
                            PodaciOTvrtci.eRacunMerUsername = row["PODATAK"].ToString();
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "eRacunMerUsername");
                        }
                    }
                    else if (row["NAZIV"].ToString() == "eRacunMerPassword")
                    {
                        try
                        {
                            // The stored value goes into eRacunMerPassword before decryption, so
                            // it is set even when decryption fails.
                            PodaciOTvrtci.eRacunMerPassword = row["PODATAK"].ToString();
                            // An empty password is not decrypted, and eRacunMerPasswordDecrypted
                            // then keeps whatever value it had before.
                            if (!string.IsNullOrEmpty(PodaciOTvrtci.eRacunMerPassword))
                            {
                                // A new SimpleAES instance decrypts the stored text. If
                                // DecryptString throws, the catch raises the usual warning and the
                                // decrypted field stays unchanged.
                                SimpleAES aes = new SimpleAES();
                                PodaciOTvrtci.eRacunMerPasswordDecrypted = aes.DecryptString(PodaciOTvrtci.eRacunMerPassword);
                            }
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "eRacunMerPassword");
                        }
                    }
                    else if (row["NAZIV"].ToString() == "eRacunMerBusinessUnit")
                    {
                        try
                        {
                            PodaciOTvrtci.eRacunMerBusinessUnit = row["PODATAK"].ToString();
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "eRacunMerBusinessUnit");
                        }
                    }

                    else if (row["NAZIV"].ToString() == "KontaktOsobaPrezime")
                    {
                        try
                        {
                            PodaciOTvrtci.KontaktOsobaPrezime = row["PODATAK"].ToString();
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "KontaktOsobaPrezime");
                        }
                    }
                    else if (row["NAZIV"].ToString() == "KontaktOsobaIme")
                    {
                        try
                        {
                            PodaciOTvrtci.KontaktOsobaIme = row["PODATAK"].ToString();
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "KontaktOsobaIme");
                        }
                    }
                    else if (row["NAZIV"].ToString() == "UgostiteljstvoIspisiPrvuSliku")
                    {
                        try
                        {
                            PodaciOTvrtci.ugostiteljstvoIspisiPrvuSliku = Convert.ToBoolean(row["PODATAK"].ToString());
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "UgostiteljstvoIspisiPrvuSliku");
                        }
                    }
                    else if (row["NAZIV"].ToString() == "UgostiteljstvoIspisiDruguSliku")
                    {
                        try
                        {
                            PodaciOTvrtci.ugostiteljstvoIspisiDruguSliku = Convert.ToBoolean(row["PODATAK"].ToString());
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "UgostiteljstvoIspisiDruguSliku");
                        }
                    }
                    else if (row["NAZIV"].ToString() == "KoristiBarCodeReader")
                    {
                        try
                        {
                            PodaciOTvrtci.koristiBarCodeReader = Convert.ToBoolean(row["PODATAK"].ToString());
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "KoristiBarCodeReader");
                        }
                    }
                    else if (row["NAZIV"].ToString() == "BrojeviRacunaDnevni")
                    {
                        try
                        {
                            // The key BrojeviRacunaDnevni feeds brojeviRacunaDnevno; the spelling
                            // differs between key and field.
                            PodaciOTvrtci.brojeviRacunaDnevno = Convert.ToBoolean(row["PODATAK"].ToString());
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "BrojeviRacunaDnevni");
                        }
                    }
                    else if (row["NAZIV"].ToString() == "ZBRAJAJ_KOLICINE_ISTOG_ARTIKLA_NA_FAKTURI")
                    {
                        try
                        {
                            // The invoice and order summing flags are read independently here; the
                            // 2675 update at the end copies the invoice value over the order
                            // value.
                            PodaciOTvrtci.ZBRAJAJ_KOLICINE_ISTOG_ARTIKLA_NA_FAKTURI = Convert.ToBoolean(row["PODATAK"].ToString());
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "ZBRAJAJ_KOLICINE_ISTOG_ARTIKLA_NA_FAKTURI");
                        }
                    }
                    else if (row["NAZIV"].ToString() == "ZBRAJAJ_KOLICINE_ISTOG_ARTIKLA_NA_NARUDZBI")
                    {
                        try
                        {
                            PodaciOTvrtci.ZBRAJAJ_KOLICINE_ISTOG_ARTIKLA_NA_NARUDZBI = Convert.ToBoolean(row["PODATAK"].ToString());
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "ZBRAJAJ_KOLICINE_ISTOG_ARTIKLA_NA_NARUDZBI");
                        }
                    }
                    else if (row["NAZIV"].ToString() == "EXCEL_STUPCI_ARTIKLI")
                    {
                        try
                        {
                            // EXCEL_STUPCI_ARTIKLI is stored as raw text; its format is not
                            // checked while loading.
                            PodaciOTvrtci.EXCEL_STUPCI_ARTIKLI = row["PODATAK"].ToString();
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "EXCEL_STUPCI_ARTIKLI");
                        }
                    }
                    else if (row["NAZIV"].ToString() == "ISPIS_OZNAKE_NARUDZBE_VELIKIM_SLOVIMA")
                    {
                        try
                        {
                            PodaciOTvrtci.ISPIS_OZNAKE_NARUDZBE_VELIKIM_SLOVIMA = Convert.ToBoolean(row["PODATAK"].ToString());
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "ISPIS_OZNAKE_NARUDZBE_VELIKIM_SLOVIMA");
                        }
                    }

                    else if (row["NAZIV"].ToString() == "Valuta")
                    {
                        // Valuta is written to Konstante.VALUTA, not PodaciOTvrtci, unlike the
                        // VALUTA_STRANA key read further down.
                        Konstante.VALUTA = row["PODATAK"].ToString();
                    }
                    else if (row["NAZIV"].ToString() == "ImePOSPrintera")
                    {
                        // The key ImePOSPrintera maps to IME_POS_PRINTERA. No try is used, because
                        // assigning text involves no parsing.
                        PodaciOTvrtci.IME_POS_PRINTERA = row["PODATAK"].ToString();
                    }


                    else if (row["NAZIV"].ToString() == "NAZIV_SVIH_USLUGA")
                    {
                        PodaciOTvrtci.nazivSvihUsluga = row["PODATAK"].ToString();
                    }
                    else if (row["NAZIV"].ToString() == "NAZIV_OSOBLJA_NA_RACUNU")
                    {
                        PodaciOTvrtci.nazivOsobljaNaRacunu = row["PODATAK"].ToString();
                    }
                    else if (row["NAZIV"].ToString() == "DEFAULT_ISPIS_RACUNA_NA_A4")
                    {
                        try
                        {
                            PodaciOTvrtci.defaultIspisRacunaNaA4 = Convert.ToBoolean(row["PODATAK"].ToString());
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "DEFAULT_ISPIS_RACUNA_NA_A4");
                        }
                    }
                    else if (row["NAZIV"].ToString() == "SVE_TRGOVACKA_ROBA")
                    {
                        try
                        {
                            // This catch and the next few omit the exception variable; the
                            // behaviour is the same: a warning, and the previous value is kept.
                            PodaciOTvrtci.sveTrgovackaRoba = Convert.ToBoolean(row["PODATAK"].ToString());
                        }
                        catch (Exception)
                        {
                            Konstante.porukaUpozorenja(greska1 + "SVE_TRGOVACKA_ROBA");
                        }
                    }
                    else if (row["NAZIV"].ToString() == "KEUB_KNJIGA")
                    {
                        try
                        {
                            PodaciOTvrtci.KEUB_KNJIGA = Convert.ToBoolean(row["PODATAK"].ToString());
                        }
                        catch (Exception)
                        {
                            Konstante.porukaUpozorenja(greska1 + "KEUB_KNJIGA");
                        }
                    }
                    else if (row["NAZIV"].ToString() == "DOZVOLI_KONOBARU_ISPIS_PONUDE")
                    {
                        try
                        {
                            PodaciOTvrtci.dozvoliKonobaruIspisPonude = Convert.ToBoolean(row["PODATAK"].ToString());
                        }
                        catch (Exception)
                        {
                            Konstante.porukaUpozorenja(greska1 + "DOZVOLI_KONOBARU_ISPIS_PONUDE");
                        }
                    }
                    else if (row["NAZIV"].ToString() == "SAKRIJ_VIRMANSKO_PLACANJE")
                    {
                        try
                        {
                            PodaciOTvrtci.SAKRIJ_VIRMANSKO_PLACANJE = Convert.ToBoolean(row["PODATAK"].ToString());
                        }
                        catch (Exception)
                        {
                            Konstante.porukaUpozorenja(greska1 + "SAKRIJ_VIRMANSKO_PLACANJE");
                        }
                    }
                    else if (row["NAZIV"].ToString() == "DOZVOLI_OSOBLJU_ISPIS_KOPIJE_RACUNA")
                    {
                        try
                        {
                            PodaciOTvrtci.DOZVOLI_OSOBLJU_ISPIS_KOPIJE_RACUNA = Convert.ToBoolean(row["PODATAK"].ToString());
                        }
                        catch (Exception)
                        {
                            Konstante.porukaUpozorenja(greska1 + "DOZVOLI_OSOBLJU_ISPIS_KOPIJE_RACUNA");
                        }
                    }
                    else if (row["NAZIV"].ToString() == "SAKRI_KOLICINU_NA_ISPISU_RACUNA_BEZ_JED_MJERE")
                    {
                        try
                        {
                            PodaciOTvrtci.SAKRI_KOLICINU_NA_ISPISU_RACUNA_BEZ_JED_MJERE = Convert.ToBoolean(row["PODATAK"].ToString());
                        }
                        catch (Exception)
                        {
                            Konstante.porukaUpozorenja(greska1 + "SAKRI_KOLICINU_NA_ISPISU_RACUNA_BEZ_JED_MJERE");
                        }
                    }
                    else if (row["NAZIV"].ToString() == "SAKRI_POPUST_NA_ISPISU")
                    {
                        try
                        {
                            PodaciOTvrtci.SAKRI_POPUST_NA_ISPISU = Convert.ToBoolean(row["PODATAK"].ToString());
                        }
                        catch (Exception)
                        {
                            Konstante.porukaUpozorenja(greska1 + "SAKRI_POPUST_NA_ISPISU");
                        }
                    }
                    else if (row["NAZIV"].ToString() == "DOZVOLI_KONOBARU_PREGLED_STANJA_SKLADISTA")
                    {
                        try
                        {
                            PodaciOTvrtci.dozvoliKonobaruPregledStanjaSkladista = Convert.ToBoolean(row["PODATAK"].ToString());
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "DOZVOLI_KONOBARU_PREGLED_STANJA_SKLADISTA");
                        }
                    }

                    else if (row["NAZIV"].ToString() == "UNOS_NARUDZBE_BEZ_SIFRE_KONOBARA")
                    {
                        try
                        {
                            PodaciOTvrtci.unosNarudzbeBezSifreKonobara = Convert.ToBoolean(row["PODATAK"].ToString());
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "UNOS_NARUDZBE_BEZ_SIFRE_KONOBARA");
                        }
                    }
                    else if (row["NAZIV"].ToString() == "PRIKAZI_PROMET_SAMO_ZA_TRENUTNU_BLAGAJNU")
                    {
                        try
                        {
                            PodaciOTvrtci.PRIKAZI_PROMET_SAMO_ZA_TRENUTNU_BLAGAJNU = Convert.ToBoolean(row["PODATAK"].ToString());
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "PRIKAZI_PROMET_SAMO_ZA_TRENUTNU_BLAGAJNU");
                        }
                        // This check sits outside the try, so in back-office mode the flag ends
                        // false even when the stored value was true or failed to parse.
                        if (PodaciOTvrtci.BACK_OFFICE)
                        {
                            PodaciOTvrtci.PRIKAZI_PROMET_SAMO_ZA_TRENUTNU_BLAGAJNU = false;
                        }

                    }
                    else if (row["NAZIV"].ToString() == "DOZVOLI_KONOBARU_PREGLED_DNEVNOG_PROMETA")
                    {
                        try
                        {
                            PodaciOTvrtci.dozvoliKonobaruPregledDnevnogPrometa = Convert.ToBoolean(row["PODATAK"].ToString());
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "DOZVOLI_KONOBARU_PREGLED_DNEVNOG_PROMETA");
                        }
                    }
                    else if (row["NAZIV"].ToString() == "DOZVOLI_KONOBARU_STORNO_RACUNA")
                    {
                        try
                        {
                            PodaciOTvrtci.dozvoliKonobaruStornoRacuna = Convert.ToBoolean(row["PODATAK"].ToString());
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "DOZVOLI_KONOBARU_STORNO_RACUNA");
                        }
                    }
                    else if (row["NAZIV"].ToString() == "DOZVOLI_KONOBARU_PROMJENU_NACINA_PLACANJA_RACUNA")
                    {
                        try
                        {
                            PodaciOTvrtci.dozvoliKonobaruPromjenuNacinaPlacanjaRacuna = Convert.ToBoolean(row["PODATAK"].ToString());
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "DOZVOLI_KONOBARU_PROMJENU_NACINA_PLACANJA_RACUNA");
                        }
                    }

                    else if (row["NAZIV"].ToString() == "PROVJERAVAJ_ARHIVU")
                    {
                        try
                        {
                            PodaciOTvrtci.provjeravajArhivu = Convert.ToBoolean(row["PODATAK"].ToString());
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "PROVJERAVAJ_ARHIVU");
                        }
                    }
                    else if (row["NAZIV"].ToString() == "DATUM_ZADNJE_ARHIVE")
                    {
                        try
                        {
                            // DateTime.Parse uses the current culture, so whether a stored date
                            // parses depends on the machine's date format. A failure leaves
                            // datumZadnjeArhive unchanged.
                            PodaciOTvrtci.datumZadnjeArhive = DateTime.Parse(row["PODATAK"].ToString());
                        }
                        catch (Exception)
                        {
                            Konstante.porukaUpozorenja(greska1 + "DATUM_ZADNJE_ARHIVE");
                        }
                    }
                    else if (row["NAZIV"].ToString() == "REDNI_BROJ_PRVOG_RACUNA")
                    {
                        try
                        {
                            // Int32 here, versus Int64 for BrojOdKojegPocinjuVeleprodajniRacuni
                            // above; a value above 2147483647 overflows and triggers the warning.
                            PodaciOTvrtci.redniBrojPrvogRacuna = Convert.ToInt32(row["PODATAK"].ToString());
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "REDNI_BROJ_PRVOG_RACUNA");
                        }
                    }

                    else if (row["NAZIV"].ToString() == "REDNI_BROJ_PRVOG_RACUNA_VELEPRODAJA")
                    {
                        try
                        {
                            PodaciOTvrtci.redniBrojPrvogRacunaVeleprodaja = Convert.ToInt32(row["PODATAK"].ToString());
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "REDNI_BROJ_PRVOG_RACUNA_VELEPRODAJA");
                        }
                    }
                    else if (row["NAZIV"].ToString() == "BROJ_DECIMALA_ZA_ZAOKRUZIVANJE_NA_RACUNU")
                    {
                        try
                        {
                            // Number of decimals for rounding, read as a whole number with no
                            // range check, so '-1' or '20' is accepted at load time.
                            PodaciOTvrtci.BROJ_DECIMALA_ZA_ZAOKRUZIVANJE_NA_RACUNU = Convert.ToInt32(row["PODATAK"].ToString());
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "BROJ_DECIMALA_ZA_ZAOKRUZIVANJE_NA_RACUNU");
                        }
                    }

                    else if (row["NAZIV"].ToString() == "MAX_MOGUCI_IZNOS_RACUNA")
                    {
                        try
                        {
                            // The maximum amount is parsed as Int32, so a stored amount with
                            // decimals such as '5000,00' fails to parse, warns and keeps the
                            // previous limit.
                            PodaciOTvrtci.MAX_MOGUCI_IZNOS_RACUNA = Convert.ToInt32(row["PODATAK"].ToString());
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "MAX_MOGUCI_IZNOS_RACUNA");
                        }
                    }

                    else if (row["NAZIV"].ToString() == "ARHIVA_DRIVE_LETTER")
                    {
                        // The drive letter is kept as raw text; no colon or backslash is added
                        // here.
                        PodaciOTvrtci.arhivaDriveLetter = row["PODATAK"].ToString();
                    }

                    else if (row["NAZIV"].ToString() == "OIB")
                    {
                        PodaciOTvrtci.OIB = row["PODATAK"].ToString();
                        // OIB1 folds only č and Č, not ć or Ć as the other folded copies do.
                        PodaciOTvrtci.OIB1 = PodaciOTvrtci.OIB.Replace("č", "c");
                        PodaciOTvrtci.OIB1 = PodaciOTvrtci.OIB1.Replace("Č", "C");
                    }
                    else if (row["NAZIV"].ToString() == "PRINTANJE_KUVERTI_NA_SREDINI")
                    {
                        try
                        {
                            PodaciOTvrtci.printanjeKuvertiNaSredini = Convert.ToBoolean(row["PODATAK"].ToString());
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "PRINTANJE_KUVERTI_NA_SREDINI");
                        }
                    }

                    else if (row["NAZIV"].ToString() == "ISPIS_NARUDZBE_NAZIV_STOLA_BEZ_ISPISA_NARUDZBE")
                    {
                        try
                        {
                            PodaciOTvrtci.ISPIS_NARUDZBE_NAZIV_STOLA_BEZ_ISPISA_NARUDZBE = row["PODATAK"].ToString();
                        }
                        catch (Exception ex)
                        {

                            Konstante.porukaUpozorenja(greska1 + "ISPIS_NARUDZBE_NAZIV_STOLA_BEZ_ISPISA_NARUDZBE");
                        }
                    }

                    else if (row["NAZIV"].ToString() == "IZVJESTAJ_AUTOMATSKO_SLANJE_DATUM")
                    {
                        try
                        {
                            // The date is kept as text and not parsed here, so any format is
                            // accepted at load time.
                            PodaciOTvrtci.IZVJESTAJ_AUTOMATSKO_SLANJE_DATUM = row["PODATAK"].ToString();
                        }
                        catch (Exception ex)
                        {

                            Konstante.porukaUpozorenja(greska1 + "IZVJESTAJ_AUTOMATSKO_SLANJE_DATUM");
                        }
                    }
                    else if (row["NAZIV"].ToString() == "IZVJESTAJ_AUTOMATSKO_SLANJE_EMAIL")
                    {
                        try
                        {
                            PodaciOTvrtci.IZVJESTAJ_AUTOMATSKO_SLANJE_EMAIL = row["PODATAK"].ToString();
                        }
                        catch (Exception ex)
                        {

                            Konstante.porukaUpozorenja(greska1 + "IZVJESTAJ_AUTOMATSKO_SLANJE_EMAIL");
                        }
                    }
                    else if (row["NAZIV"].ToString() == "IZVJESTAJ_AUTOMATSKO_SLANJE")
                    {
                        try
                        {
                            PodaciOTvrtci.IZVJESTAJ_AUTOMATSKO_SLANJE = Convert.ToBoolean(row["PODATAK"].ToString());
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "IZVJESTAJ_AUTOMATSKO_SLANJE");
                        }
                    }
                    else if (row["NAZIV"].ToString() == "IZVJESTAJ_AUTOMATSKO_SLANJE_MJESECNO")
                    {
                        try
                        {
                            PodaciOTvrtci.IZVJESTAJ_AUTOMATSKO_SLANJE_MJESECNO = Convert.ToBoolean(row["PODATAK"].ToString());
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "IZVJESTAJ_AUTOMATSKO_SLANJE_MJESECNO");
                        }
                    }

                    else if (row["NAZIV"].ToString() == "ISPISUJ_STAVKE_RACUNA_NA_POS_U_2_RETKA")
                    {
                        try
                        {
                            // The key ISPISUJ_STAVKE_RACUNA_NA_POS_U_2_RETKA feeds
                            // ispisStavkiRacunaNaPosU2Redka.
                            // ISPIS_STAVKI_RACUN_NA_POS_U_VISE_REDOVA below is a separate flag,
                            // and the two are read independently.
                            PodaciOTvrtci.ispisStavkiRacunaNaPosU2Redka = Convert.ToBoolean(row["PODATAK"].ToString());
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "ISPISUJ_STAVKE_RACUNA_NA_POS_U_2_RETKA");
                        }
                    }

                    else if (row["NAZIV"].ToString() == "ISPIS_STAVKI_RACUN_NA_POS_U_VISE_REDOVA")
                    {
                        try
                        {
                            PodaciOTvrtci.ISPIS_STAVKI_RACUN_NA_POS_U_VISE_REDOVA = Convert.ToBoolean(row["PODATAK"].ToString());
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "ISPIS_STAVKI_RACUN_NA_POS_U_VISE_REDOVA");
                        }
                    }

                    else if (row["NAZIV"].ToString() == "NARUDZBE_AUTOMATSKI_ISPIS")
                    {
                        try
                        {
                            PodaciOTvrtci.NARUDZBE_AUTOMATSKI_ISPIS = Convert.ToBoolean(row["PODATAK"].ToString());
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "NARUDZBE_AUTOMATSKI_ISPIS");
                        }
                    }
                    else if (row["NAZIV"].ToString() == "UNOS_NAPOMENE_CHECKED")
                    {
                        try
                        {
                            PodaciOTvrtci.UNOS_NAPOMENE_CHECKED = Convert.ToBoolean(row["PODATAK"].ToString());
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "UNOS_NAPOMENE_CHECKED");
                        }
                    }
                    else if (row["NAZIV"].ToString() == "NARUDZBE_OZNAKA_POR_GRUPE_ZA_ISPIS_NA_2_PRINTER")
                    {
                        // Tax-group labels for order printers 2 to 4 and printer names 1 to 4 are
                        // stored as raw text without a try, since no parsing is involved; a
                        // missing row leaves the field at its prior value.
                        PodaciOTvrtci.NARUDZBE_OZNAKA_POR_GRUPE_ZA_ISPIS_NA_2_PRINTER = row["PODATAK"].ToString();
                    }
                    else if (row["NAZIV"].ToString() == "NARUDZBE_OZNAKA_POR_GRUPE_ZA_ISPIS_NA_3_PRINTER")
                    {
                        PodaciOTvrtci.NARUDZBE_OZNAKA_POR_GRUPE_ZA_ISPIS_NA_3_PRINTER = row["PODATAK"].ToString();
                    }
                    else if (row["NAZIV"].ToString() == "NARUDZBE_OZNAKA_POR_GRUPE_ZA_ISPIS_NA_4_PRINTER")
                    {
                        PodaciOTvrtci.NARUDZBE_OZNAKA_POR_GRUPE_ZA_ISPIS_NA_4_PRINTER = row["PODATAK"].ToString();
                    }
                    else if (row["NAZIV"].ToString() == "NARUDZBE_1_PRINTER")
                    {
                        PodaciOTvrtci.NARUDZBE_1_PRINTER = row["PODATAK"].ToString();
                    }
                    else if (row["NAZIV"].ToString() == "NARUDZBE_2_PRINTER")
                    {
                        PodaciOTvrtci.NARUDZBE_2_PRINTER = row["PODATAK"].ToString();
                    }
                    else if (row["NAZIV"].ToString() == "NARUDZBE_3_PRINTER")
                    {
                        PodaciOTvrtci.NARUDZBE_3_PRINTER = row["PODATAK"].ToString();
                    }
                    else if (row["NAZIV"].ToString() == "NARUDZBE_4_PRINTER")
                    {
                        PodaciOTvrtci.NARUDZBE_4_PRINTER = row["PODATAK"].ToString();
                    }
                    else if (row["NAZIV"].ToString() == "NARUDZBE_OZNAKA_ZAGLAVLJA_ZA_ISPIS_NA_1_PRINTER")
                    {
                        // Header labels for printers 1 to 4 are stored the same way as the printer
                        // names above.
                        PodaciOTvrtci.NARUDZBE_OZNAKA_ZAGLAVLJA_ZA_ISPIS_NA_1_PRINTER = row["PODATAK"].ToString();
                    }
                    else if (row["NAZIV"].ToString() == "NARUDZBE_OZNAKA_ZAGLAVLJA_ZA_ISPIS_NA_2_PRINTER")
                    {
                        PodaciOTvrtci.NARUDZBE_OZNAKA_ZAGLAVLJA_ZA_ISPIS_NA_2_PRINTER = row["PODATAK"].ToString();
                    }
                    else if (row["NAZIV"].ToString() == "NARUDZBE_OZNAKA_ZAGLAVLJA_ZA_ISPIS_NA_3_PRINTER")
                    {
                        PodaciOTvrtci.NARUDZBE_OZNAKA_ZAGLAVLJA_ZA_ISPIS_NA_3_PRINTER = row["PODATAK"].ToString();
                    }
                    else if (row["NAZIV"].ToString() == "NARUDZBE_OZNAKA_ZAGLAVLJA_ZA_ISPIS_NA_4_PRINTER")
                    {
                        PodaciOTvrtci.NARUDZBE_OZNAKA_ZAGLAVLJA_ZA_ISPIS_NA_4_PRINTER = row["PODATAK"].ToString();
                    }

                    else if (row["NAZIV"].ToString() == "KORISTI_VIRTUALNU_TIPKOVNICU")
                    {
                        try
                        {
                            PodaciOTvrtci.koristiVirtualnuTipkovnicu = Convert.ToBoolean(row["PODATAK"].ToString());
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "KORISTI_VIRTUALNU_TIPKOVNICU");
                        }
                    }
                    else if (row["NAZIV"].ToString() == "BROJ_LINIJA_NA_POS_PRINTERU")
                    {
                        try
                        {
                            // The key BROJ_LINIJA_NA_POS_PRINTERU feeds
                            // brojSlovaNaPosPrinteruUJednomRedu, so a search by the field name
                            // will not find the key.
                            PodaciOTvrtci.brojSlovaNaPosPrinteruUJednomRedu = Convert.ToInt32(row["PODATAK"].ToString());
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "BROJ_LINIJA_NA_POS_PRINTERU");
                        }
                    }
                    else if (row["NAZIV"].ToString() == "BROJ_ZADNJIH_PRIMKI_ZA_PRETRAZIVANJE_PO_DOBAVLJACU")
                    {
                        try
                        {
                            PodaciOTvrtci.BROJ_ZADNJIH_PRIMKI_ZA_PRETRAZIVANJE_PO_DOBAVLJACU = Convert.ToInt32(row["PODATAK"].ToString());
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "BROJ_ZADNJIH_PRIMKI_ZA_PRETRAZIVANJE_PO_DOBAVLJACU");
                        }
                    }

                    else if (row["NAZIV"].ToString() == "BROJ_ZADNJIH_GODINA_ZA_PRETRAZIVANJE_PO_DOBAVLJACU")
                    {
                        try
                        {
                            // The number of years and the number of receipts for supplier search
                            // are read as separate Int32 values, and neither is range-checked.
                            PodaciOTvrtci.BROJ_ZADNJIH_GODINA_ZA_PRETRAZIVANJE_PO_DOBAVLJACU = Convert.ToInt32(row["PODATAK"].ToString());
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "BROJ_ZADNJIH_GODINA_ZA_PRETRAZIVANJE_PO_DOBAVLJACU");
                        }
                    }

                    else if (row["NAZIV"].ToString() == "MAX_KOLICINA_ZA_DODAVANJE_RACUN")
                    {
                        try
                        {
                            // The quantity limit is a whole number; '10,5' fails and keeps the
                            // prior limit.
                            PodaciOTvrtci.MAX_KOLICINA_ZA_DODAVANJE_RACUN = Convert.ToInt32(row["PODATAK"].ToString());
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "MAX_KOLICINA_ZA_DODAVANJE_RACUN");
                        }
                    }

                    else if (row["NAZIV"].ToString() == "DEFAULT_BEZ_UNOSA_KOLICINE")
                    {
                        try
                        {
                            PodaciOTvrtci.DEFAULT_BEZ_UNOSA_KOLICINE = Convert.ToBoolean(row["PODATAK"].ToString());
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "DEFAULT_BEZ_UNOSA_KOLICINE");
                        }
                    }

                    else if (row["NAZIV"].ToString() == "DOZVOLI_KONOBARU_IZMJENU_NARUDZBE")
                    {
                        try
                        {
                            PodaciOTvrtci.dozvoliKonobaruIzmjenuNarudzbe = Convert.ToBoolean(row["PODATAK"].ToString());
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "DOZVOLI_KONOBARU_IZMJENU_NARUDZBE");
                        }
                    }

                    else if (row["NAZIV"].ToString() == "RAD_S_VISE_KONOBARA_UNOS_PO_SIFRI")
                    {
                        try
                        {
                            PodaciOTvrtci.radSViseKonobaraUnosPoSifri = Convert.ToBoolean(row["PODATAK"].ToString());
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "RAD_S_VISE_KONOBARA_UNOS_PO_SIFRI");
                        }
                    }
                    else if (row["NAZIV"].ToString() == "VISE_KONOBARA_U_SMJENI")
                    {
                        try
                        {
                            PodaciOTvrtci.VISE_KONOBARA_U_SMJENI = Convert.ToBoolean(row["PODATAK"].ToString());
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "VISE_KONOBARA_U_SMJENI");
                        }
                    }
                    else if (row["NAZIV"].ToString() == "VISE_KONOBARA_U_SMJENI_DOZVOLI_IZMJENU")
                    {
                        try
                        {
                            PodaciOTvrtci.VISE_KONOBARA_U_SMJENI_DOZVOLI_IZMJENU = Convert.ToBoolean(row["PODATAK"].ToString());
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "VISE_KONOBARA_U_SMJENI_DOZVOLI_IZMJENU");
                        }
                    }

                    else if (row["NAZIV"].ToString() == "RACUNAJ_POVRAT_GOTOVINE")
                    {
                        try
                        {
                            PodaciOTvrtci.RACUNAJ_POVRAT_GOTOVINE = Convert.ToBoolean(row["PODATAK"].ToString());
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "RACUNAJ_POVRAT_GOTOVINE");
                        }
                    }
                    else if (row["NAZIV"].ToString() == "IZBOR_STOLOVA_PREKO_GRAFICKOG_PRIKAZA")
                    {
                        try
                        {
                            PodaciOTvrtci.izborStolovaPrekoGrafickogPrikaza = Convert.ToBoolean(row["PODATAK"].ToString());
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "IZBOR_STOLOVA_PREKO_GRAFICKOG_PRIKAZA");
                        }
                    }
                    else if (row["NAZIV"].ToString() == "ISPIS_NARUDZBI_VELIKIM_SLOVIMA")
                    {
                        try
                        {
                            PodaciOTvrtci.ispisNarudzbiVelikimSlovima = Convert.ToBoolean(row["PODATAK"].ToString());
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "ISPIS_NARUDZBI_VELIKIM_SLOVIMA");
                        }
                    }
                    else if (row["NAZIV"].ToString() == "ISPISI_NAZIV_STOLA_NA_RACUNU")
                    {
                        try
                        {
                            PodaciOTvrtci.ispisNazivaStolaNaRacunu = Convert.ToBoolean(row["PODATAK"].ToString());
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "ISPISI_NAZIV_STOLA_NA_RACUNU");
                        }
                    }


                    else if (row["NAZIV"].ToString() == "OBJEKT_U_SUSTAVU_PDVA")
                    {
                        try
                        {
                            PodaciOTvrtci.objektUSustavuPDVa = Convert.ToBoolean(row["PODATAK"].ToString());
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "OBJEKT_U_SUSTAVU_PDVA");
                        }
                    }

                    else if (row["NAZIV"].ToString() == "DOZVOLI_KONOBARU_UNOS_PRIMKE_I_R12_RACUNA")
                    {
                        try
                        {
                            // The key names receipts and R1/R2 invoices, but it feeds the single
                            // flag dozvoliKonobaruUnosPrimke.
                            PodaciOTvrtci.dozvoliKonobaruUnosPrimke = Convert.ToBoolean(row["PODATAK"].ToString());
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "DOZVOLI_KONOBARU_UNOS_PRIMKE_I_R12_RACUNA");
                        }
                    }

                    else if (row["NAZIV"].ToString() == "DOZVOLI_KONOBARU_BRISANJE_STAVKI_PRI_IZRADI_RACUNA")
                    {
                        try
                        {
                            // The key DOZVOLI_KONOBARU_BRISANJE_STAVKI_PRI_IZRADI_RACUNA feeds
                            // dozvoliKonobaruBrisanjeStavki.
                            PodaciOTvrtci.dozvoliKonobaruBrisanjeStavki = Convert.ToBoolean(row["PODATAK"].ToString());
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "DOZVOLI_KONOBARU_BRISANJE_STAVKI_PRI_IZRADI_RACUNA");
                        }
                    }

                    else if (row["NAZIV"].ToString() == "APP_FOLDER")
                    {
                        try
                        {
                            // APP_FOLDER sets PodaciOTvrtci.appFolder. The logo path and bon.txt
                            // above use Konstante.appFolder, which this row does not change.
                            PodaciOTvrtci.appFolder = row["PODATAK"].ToString();
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "APP_FOLDER");
                        }
                    }

                    else if (row["NAZIV"].ToString() == "PRIKAZ_KNJIGE_POPISA")
                    {
                        try
                        {
                            PodaciOTvrtci.prikazKnjigePopisa = Convert.ToBoolean(row["PODATAK"].ToString());
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "PRIKAZ_KNJIGE_POPISA");
                        }
                    }

                    else if (row["NAZIV"].ToString() == "VODI_ZAPISNIKE_O_PROMJENI_CIJENA")
                    {
                        try
                        {
                            PodaciOTvrtci.vodiZapisnikeOPromjeniCijena = Convert.ToBoolean(row["PODATAK"].ToString());
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "VODI_ZAPISNIKE_O_PROMJENI_CIJENA");
                        }
                    }
                    else if (row["NAZIV"].ToString() == "ISPIS_UGOST_BIXOLON_EMUL")
                    {
                        try
                        {
                            // The key ISPIS_UGOST_BIXOLON_EMUL feeds bixolonEmulacija.
                            PodaciOTvrtci.bixolonEmulacija = Convert.ToBoolean(row["PODATAK"].ToString());
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "ISPIS_UGOST_BIXOLON_EMUL");
                        }
                    }

                    else if (row["NAZIV"].ToString() == "DOZVOLI_OPERATERU_PREGLED_STARIJIH_PROMETA")
                    {
                        try
                        {
                            PodaciOTvrtci.DOZVOLI_OPERATERU_PREGLED_STARIJIH_PROMETA = Convert.ToBoolean(row["PODATAK"].ToString());
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "DOZVOLI_OPERATERU_PREGLED_STARIJIH_PROMETA");
                        }
                    }



                    else if (row["NAZIV"].ToString() == "SIFRA_NORMATIVA_SUBVENCIJA")
                    {
                        try
                        {
                            // Parsed as Int32; SIFRA_NORMATIVA_NAPOJNICE further down is read the
                            // same way into sifraNormativaNapojnice.
                            PodaciOTvrtci.SIFRA_NORMATIVA_SUBVENCIJA = Convert.ToInt32(row["PODATAK"].ToString());
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "SIFRA_NORMATIVA_SUBVENCIJA");
                        }
                    }

                    else if (row["NAZIV"].ToString() == "ISPIS_POSEBNO_SVAKE_STAVKE_NARUDZBE")
                    {
                        try
                        {
                            PodaciOTvrtci.ispisPosebnoSvakeStavkeNaNarudzbi = Convert.ToBoolean(row["PODATAK"].ToString());
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "ISPIS_POSEBNO_SVAKE_STAVKE_NARUDZBE");
                        }
                    }

                    else if (row["NAZIV"].ToString() == "DOZVOLI_IZMJENU_CIJENE_NORMATIVA_PRI_IZRADI_RACUNA")
                    {
                        try
                        {
                            PodaciOTvrtci.dozvoliIzmjenuCijeneNormativaNaRacunu = Convert.ToBoolean(row["PODATAK"].ToString());
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "DOZVOLI_IZMJENU_CIJENE_NORMATIVA_PRI_IZRADI_RACUNA");
                        }
                    }

                    else if (row["NAZIV"].ToString() == "ISPISUJ_HEADER_I_NA_NARUDZBAMA")
                    {
                        try
                        {
                            PodaciOTvrtci.ispisujHeaderINaNarudzbama = Convert.ToBoolean(row["PODATAK"].ToString());
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "ISPISUJ_HEADER_I_NA_NARUDZBAMA");
                        }
                    }
                    else if (row["NAZIV"].ToString() == "PRIKAZI_OBAVIJEST_O_SUSTAVU_PDVA")
                    {
                        try
                        {
                            PodaciOTvrtci.PRIKAZI_OBAVIJEST_O_SUSTAVU_PDVA = Convert.ToBoolean(row["PODATAK"].ToString());
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "PRIKAZI_OBAVIJEST_O_SUSTAVU_PDVA");
                        }
                    }
                    else if (row["NAZIV"].ToString() == "DEFAULT_PRAVNA_OSOBA_KOD_IZRADE_RACUNA")
                    {
                        try
                        {
                            PodaciOTvrtci.DEFAULT_PRAVNA_OSOBA_KOD_IZRADE_RACUNA = Convert.ToBoolean(row["PODATAK"].ToString());
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "DEFAULT_PRAVNA_OSOBA_KOD_IZRADE_RACUNA");
                        }
                    }

                    else if (row["NAZIV"].ToString() == "DOZVOLI_KONOBARU_PREGLED_PROMETA_PO_NORMATIVIMA")
                    {
                        try
                        {
                            PodaciOTvrtci.DOZVOLI_KONOBARU_PREGLED_PROMETA_PO_NORMATIVIMA = Convert.ToBoolean(row["PODATAK"].ToString());
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "DOZVOLI_KONOBARU_PREGLED_PROMETA_PO_NORMATIVIMA");
                        }
                    }

                    else if (row["NAZIV"].ToString() == "DOZVOLI_KONOBARU_PREGLED_PROMETA_PO_NORMATIVIMA_SAMO_ZA_SEBE")
                    {
                        try
                        {
                            PodaciOTvrtci.DOZVOLI_KONOBARU_PREGLED_PROMETA_PO_NORMATIVIMA_SAMO_ZA_SEBE = Convert.ToBoolean(row["PODATAK"].ToString());
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "DOZVOLI_KONOBARU_PREGLED_PROMETA_PO_NORMATIVIMA_SAMO_ZA_SEBE");
                        }
                    }
                    else if (row["NAZIV"].ToString() == "NAPOJNICA_DEFAULT_UNOS_U_POSTOTKU")
                    {
                        try
                        {
                            PodaciOTvrtci.NAPOJNICA_DEFAULT_UNOS_U_POSTOTKU = Convert.ToBoolean(row["PODATAK"].ToString());
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "NAPOJNICA_DEFAULT_UNOS_U_POSTOTKU");
                        }
                    }
                    else if (row["NAZIV"].ToString() == "SIFRA_NORMATIVA_NAPOJNICE")
                    {
                        try
                        {
                            PodaciOTvrtci.sifraNormativaNapojnice = Convert.ToInt32(row["PODATAK"].ToString());
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "SIFRA_NORMATIVA_NAPOJNICE");
                        }
                    }
                    else if (row["NAZIV"].ToString() == "VELICINA_FONTA")
                    {
                        try
                        {
                            PodaciOTvrtci.velicinaFonta = (float)Convert.ToDouble(row["PODATAK"].ToString().Replace(".", ","));
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "VELICINA_FONTA");
                        }
                    }
                    else if (row["NAZIV"].ToString() == "X_OFFSET_NALJEPNICE_MALE")
                    {
                        try
                        {
                            // The label offsets use the same dot-to-comma swap as VELICINA_FONTA,
                            // so both '1.5' and '1,5' reach the parser as '1,5'.
                            PodaciOTvrtci.X_OFFSET_NALJEPNICE_MALE = Convert.ToDouble(row["PODATAK"].ToString().Replace(".", ","));
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "X_OFFSET_NALJEPNICE_MALE");
                        }
                    }
                    else if (row["NAZIV"].ToString() == "Y_OFFSET_NALJEPNICE_MALE")
                    {
                        try
                        {
                            PodaciOTvrtci.Y_OFFSET_NALJEPNICE_MALE = Convert.ToDouble(row["PODATAK"].ToString().Replace(".", ","));
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "Y_OFFSET_NALJEPNICE_MALE");
                        }
                    }
                    else if (row["NAZIV"].ToString() == "FONT_BIXOLON_MALI")
                    {
                        try
                        {
                            // Font names for the small and large variants are kept as raw text;
                            // nothing here checks that the font exists.
                            PodaciOTvrtci.bixolonFontMali = row["PODATAK"].ToString();
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "FONT_BIXOLON_MALI");
                        }
                    }
                    else if (row["NAZIV"].ToString() == "FONT_BIXOLON_VELIKI")
                    {
                        try
                        {
                            PodaciOTvrtci.bixolonFontVeliki = row["PODATAK"].ToString();
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "FONT_BIXOLON_VELIKI");
                        }
                    }

                    else if (row["NAZIV"].ToString() == "VALUTA_STRANA")
                    {
                        try
                        {
                            // The foreign currency code is kept as text. Its rate comes from
                            // VALUTA_STRANA_TECAJ_STRANA_NAPRAMA_DOMACA, read separately, so
                            // either can be present without the other.
                            PodaciOTvrtci.VALUTA_STRANA = row["PODATAK"].ToString();
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "VALUTA_STRANA");
                        }
                    }

                    else if (row["NAZIV"].ToString() == "VALUTA_STRANA_TECAJ_STRANA_NAPRAMA_DOMACA")
                    {
                        try
                        {
                            // The exchange rate is parsed without the dot-to-comma swap, so the
                            // text is read with the current culture's decimal separator.
                            PodaciOTvrtci.valutaStranaTecajPremaDomacoj = Convert.ToDouble(row["PODATAK"].ToString());
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "VALUTA_STRANA_TECAJ_STRANA_NAPRAMA_DOMACA");
                        }
                    }

                    else if (row["NAZIV"].ToString() == "PREUZMI_TECAJ_S_INTERNETA")
                    {
                        try
                        {
                            PodaciOTvrtci.PreuzmiTecajSInterneta = Convert.ToBoolean(row["PODATAK"].ToString());
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "PREUZMI_TECAJ_S_INTERNETA");
                        }
                    }

                    else if (row["NAZIV"].ToString() == "USE_COMMAND_PRINTER")
                    {
                        try
                        {
                            PodaciOTvrtci.USE_COMMAND_PRINTER = Convert.ToBoolean(row["PODATAK"].ToString());
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "USE_COMMAND_PRINTER");
                        }
                    }


                    else if (row["NAZIV"].ToString() == "OBRACUN_PREMA_NAPLACENOJ_NAKNADI")
                    {
                        try
                        {
                            PodaciOTvrtci.OBRACUN_PREMA_NAPLACENOJ_NAKNADI = Convert.ToBoolean(row["PODATAK"].ToString());
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "OBRACUN_PREMA_NAPLACENOJ_NAKNADI");
                        }
                    }

                    else if (row["NAZIV"].ToString() == "DOZVOLI_KONOBARU_ISPIS_DNEVNOG_PROMETA")
                    {
                        try
                        {
                            PodaciOTvrtci.dozvoliKonobaruIspisDnevnogPrometa = Convert.ToBoolean(row["PODATAK"].ToString());
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "DOZVOLI_KONOBARU_ISPIS_DNEVNOG_PROMETA");
                        }
                    }

                    else if (row["NAZIV"].ToString() == "FORMAT_CIJENE")
                    {
                        try
                        {
                            // An empty value is skipped, so FORMAT_CIJENE keeps its existing value
                            // instead of being cleared; any non-empty text replaces it without
                            // checks.
                            if (!string.IsNullOrEmpty(row["PODATAK"].ToString()))
                            {
                                PodaciOTvrtci.FORMAT_CIJENE = row["PODATAK"].ToString();
                            }
                        }
                        catch (Exception ex)
                        {
                            Konstante.porukaUpozorenja(greska1 + "FORMAT_CIJENE");
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                // Reached only when an exception escapes a branch's own try. The loop has already
                // stopped, but the readers and derivations below still run with whatever was
                // loaded so far.
                Konstante.porukaUpozorenjaVelika(ex.Message, false, false, "", false);
            }

            // The three readers run after the loop, so they see the values just loaded.
            // procitajPoslovniProstor receives FISKAL_OZNAKA_POSLOVNOG_PROSTORA_R12 as it stands
            // after procitajSkrivenePodatke has run.
            procitajSkrivenePodatke();
            procitajPoslovniProstor(PodaciOTvrtci.FISKAL_OZNAKA_POSLOVNOG_PROSTORA_R12);
            procitajPorukeNaRacunu();

            // Four exact spellings of the R2 mark are recognised. Case and padding matter, so 'r2'
            // or 'R2 ' fall to the else branch.
            if (PodaciOTvrtci.R1_2original == "R2" || PodaciOTvrtci.R1_2original == "R-2" || PodaciOTvrtci.R1_2original == "R_2" || PodaciOTvrtci.R1_2original == "R 2")
            {
                // Inside the R2 branch the notice text depends on objektUSustavuPDVa. When the
                // object is outside the VAT system, the translation is set here only if
                // PRIKAZI_OBAVIJEST_O_SUSTAVU_PDVA is true.
                if (PodaciOTvrtci.objektUSustavuPDVa)
                {
                    PodaciOTvrtci.R2oznakaText = Konstante.GetTranslation("AccrualFee");
                }
                else
                {
                    if (PodaciOTvrtci.PRIKAZI_OBAVIJEST_O_SUSTAVU_PDVA)
                    {
                        PodaciOTvrtci.R2oznakaText = Konstante.GetTranslation("TheTaxpayerIsNotInTheVATSystem");
                    }
                }
                // R2oznaka gets a leading space, so 'R-2' becomes ' R-2'. It can still be cleared
                // below when objektUSustavuPDVa is false.
                PodaciOTvrtci.R2oznaka = " " + PodaciOTvrtci.R1_2original;
            }
            else
            {
                // For every R1_2original that is not one of the R2 spellings, an empty one
                // included, only OBRACUN_PREMA_NAPLACENOJ_NAKNADI can set the accrual text;
                // otherwise R2oznakaText keeps its earlier value.
                if (PodaciOTvrtci.OBRACUN_PREMA_NAPLACENOJ_NAKNADI == true)
                {
                    PodaciOTvrtci.R2oznakaText = Konstante.GetTranslation("AccrualFee");
                }
            }
            // This runs after both branches and overrides them: any object outside the VAT system
            // ends with the not-in-VAT text. Example: R1_2original 'R2' with objektUSustavuPDVa
            // false gives R2oznaka ' R2' first, and then both R2oznaka and R1_2original are
            // emptied here.
            if (!PodaciOTvrtci.objektUSustavuPDVa)
            {
                PodaciOTvrtci.R2oznakaText = Konstante.GetTranslation("TheTaxpayerIsNotInTheVATSystem");
                // For one specific literal FISKAL_OIB value, the translation is replaced by a
                // fixed Croatian notice whose parts are separated by semicolons.
                if (PodaciOTvrtci.FISKAL_OIB == "11111111111")
                {
                    PodaciOTvrtci.R2oznakaText = "Pravni subjekt nije obvezan PDV-a po čl.5.;,čl. 6.,čl.39.,čl.47.,čl.48.Zakona o PDV-u.;Pravni subjekt nije obveznik FISKALIZACIJE;Po čl.3 Zakonu o Fiskalizaciji";
                }
                // Both marks are cleared, so outside the VAT system no R2 mark remains in either
                // field after loading.
                PodaciOTvrtci.R1_2original = "";
                PodaciOTvrtci.R2oznaka = "";
            }

            // novi dio za različite jezike
            if (PodaciOTvrtci.jezik == "hr")
            {
                PodaciOTvrtci.jezikHrvatski = true;
                PodaciOTvrtci.jezikEngleski = false;
                PodaciOTvrtci.jezikSlovenski = false;
            }
            if (PodaciOTvrtci.jezik == "sl")
            {
                PodaciOTvrtci.jezikHrvatski = false;
                PodaciOTvrtci.jezikEngleski = false;
                PodaciOTvrtci.jezikSlovenski = true;
            }

            if (PodaciOTvrtci.jezik == "en")
            {
                PodaciOTvrtci.jezikHrvatski = false;
                PodaciOTvrtci.jezikEngleski = true;
                PodaciOTvrtci.jezikSlovenski = false;
            }

            // Called after the language flags are settled, so it runs with the flags already set
            // for this load.
            procitajNapomeneNaA4Dokumentima();

            if (posaljiEmailSaPodacima)
            {
                // Runs only when posaljiEmailSaPodacima is set. The body is four trimmed values
                // joined with semicolons, in this order: OIB, Naziv, the non-R12 premises label
                // and servisInfo, giving text shaped like 'oib;name;premises;info'.
                Konstante.errorMailSender.Title = Konstante.GetTranslation("LoginInAlmeNix");
                Konstante.errorMailSender.Text = PodaciOTvrtci.OIB.Trim() + ";" + PodaciOTvrtci.Naziv.Trim() + ";" + PodaciOTvrtci.FISKAL_OZNAKA_POSLOVNOG_PROSTORA(false).Trim() + ";" + PodaciOTvrtci.servisInfo.Trim();
                Exception ex = null;
                // Send reports failure with a negative return value and hands back the exception
                // through the out parameter. The failure is only logged, and loading continues.
                if (Konstante.errorMailSender.Send(out ex) < 0)
                {
                    Konstante.loggerAlmeNix.Error("errorMailSender.Send", ex);
                }
            }

            if (rekonstruirajSkladiste)
            {
                // The rebuild runs only for maliRacuni with warehouse 1. In every
                // other case the flag has no effect.
                if (PodaciOTvrtci.maliRacuni && PodaciOTvrtci.DEFAULT_SKLADISTE == 1) // omogućujem samo ako je za mali račun i ako nije neko drugo skladište
                {
                    Konstante.porukaUpozorenja(Konstante.GetTranslation("DueToChangesInDatabaseStructureItIsNecessaryToReconstructTheWarehouseStatus")); // Zbog promjena u strukturi baze podataka potrebno je napraviti rekonstrukciju stanja skladišta!
                    // The warning is shown before any change. All rows of STANJE_SKLADISTA are
                    // then deleted, for every warehouse, and rebuilt by
                    // sloziStanjeSkladistaPremaRacunimaiPrimkamaInventuramaiOtpisima for the
                    // current year.
                    StanjeSkladistaManager SkladistaStanje = new StanjeSkladistaManager();
                    DataManager.ExecuteNonQuery(Konstante.connString, "DELETE FROM STANJE_SKLADISTA", true);
                    // Deleting first means the rebuild starts from an empty table. Because
                    // DEFAULT_SKLADISTE is 1 here, the rebuild call is given warehouse 1.
                    SkladistaStanje.sloziStanjeSkladistaPremaRacunimaiPrimkamaInventuramaiOtpisima(Convert.ToInt32(DateTime.Now.Year), PodaciOTvrtci.DEFAULT_SKLADISTE);
                }
            }

            // aktivna skladista id
            PodaciOTvrtci.AktivnaSkladista = (new SkladisteManager()).VratiAktivnaSkladistaID("IME");

            // One-off data updates keyed by izmjeneBroj. At most one branch runs per call, and a
            // number not listed here does nothing.
            if (updateNakonCitanjaPostavki)
            {
                if (izmjeneBroj == "2443")
                {
                    // Offers without a premises label get the non-R12 label when R1_2 is false and
                    // the R12 label when it is true. Single quotes in the label are doubled so the
                    // SQL literal stays closed, and a null label becomes an empty string. Rows
                    // that already have an OPP are not touched.
                    string query2443 = "UPDATE PONUDA SET OPP = '" + (PodaciOTvrtci.FISKAL_OZNAKA_POSLOVNOG_PROSTORA(false) ?? "").Replace("'", "''") + "' WHERE R1_2 = FALSE  AND (OPP IS NULL OR OPP = '')";
                    DataManager.ExecuteNonQuery(Konstante.connString, query2443, true);

                    query2443 = "UPDATE PONUDA SET OPP = '" + (PodaciOTvrtci.FISKAL_OZNAKA_POSLOVNOG_PROSTORA_R12 ?? "").Replace("'", "''") + "' WHERE R1_2 = TRUE  AND (OPP IS NULL OR OPP = '')";
                    DataManager.ExecuteNonQuery(Konstante.connString, query2443, true);
                    
                    // The device label is inserted without quotes, so the SQL takes it as a bare
                    // value. Only rows whose ONU is null are filled: the false variant for non-R12
                    // rows, the true variant for R12 rows.
                    query2443 = "UPDATE PONUDA SET ONU = " + PodaciOTvrtci.FISKAL_OZNAKA_NAPLATNOG_UREDJAJA(false) + " WHERE R1_2 = FALSE AND ONU IS NULL";
                    DataManager.ExecuteNonQuery(Konstante.connString, query2443, true);

                    query2443 = "UPDATE PONUDA SET ONU = " + PodaciOTvrtci.FISKAL_OZNAKA_NAPLATNOG_UREDJAJA(true) + " WHERE R1_2 = TRUE AND ONU IS NULL";
                    DataManager.ExecuteNonQuery(Konstante.connString, query2443, true);

                }
                else if (izmjeneBroj == "2444")
                {
                    // The same OPP and ONU fill as for PONUDA, applied to PONUDA_UGOSTITELJSTVO
                    // with the same quoting and null handling.
                    string query2444 = "UPDATE PONUDA_UGOSTITELJSTVO SET OPP = '" + (PodaciOTvrtci.FISKAL_OZNAKA_POSLOVNOG_PROSTORA(false) ?? "").Replace("'", "''") + "' WHERE R1_2 = FALSE  AND (OPP IS NULL OR OPP = '')";
                    DataManager.ExecuteNonQuery(Konstante.connString, query2444, true);

                    query2444 = "UPDATE PONUDA_UGOSTITELJSTVO SET OPP = '" + (PodaciOTvrtci.FISKAL_OZNAKA_POSLOVNOG_PROSTORA_R12 ?? "").Replace("'", "''") + "' WHERE R1_2 = TRUE  AND (OPP IS NULL OR OPP = '')";
                    DataManager.ExecuteNonQuery(Konstante.connString, query2444, true);

                    query2444 = "UPDATE PONUDA_UGOSTITELJSTVO SET ONU = " + PodaciOTvrtci.FISKAL_OZNAKA_NAPLATNOG_UREDJAJA(false) + " WHERE R1_2 = FALSE AND ONU IS NULL";
                    DataManager.ExecuteNonQuery(Konstante.connString, query2444, true);
                    
                    query2444 = "UPDATE PONUDA_UGOSTITELJSTVO SET ONU = " + PodaciOTvrtci.FISKAL_OZNAKA_NAPLATNOG_UREDJAJA(true) + " WHERE R1_2 = TRUE AND ONU IS NULL";
                    DataManager.ExecuteNonQuery(Konstante.connString, query2444, true);
                    
                    // Unlike the fills above, the next three statements have no WHERE clause.
                    // Every row gets VRSTA_DOKUMENTA set to Konstante.ponudaVrstaDokumentaPonuda,
                    // and DATUM_ISPORUKE is overwritten with DATUM in both the offer and invoice
                    // tables, existing delivery dates included.
                    query2444 = "UPDATE PONUDA_UGOSTITELJSTVO SET VRSTA_DOKUMENTA = '" + Konstante.ponudaVrstaDokumentaPonuda + "'";
                    DataManager.ExecuteNonQuery(Konstante.connString, query2444, true);

                    query2444 = "UPDATE PONUDA_UGOSTITELJSTVO SET DATUM_ISPORUKE = DATUM";
                    DataManager.ExecuteNonQuery(Konstante.connString, query2444, true);

                    query2444 = "UPDATE RACUN_UGOSTITELJSTVO SET DATUM_ISPORUKE = DATUM";
                    DataManager.ExecuteNonQuery(Konstante.connString, query2444, true);
                }
                else if (izmjeneBroj == "2474")
                {
                    // Stores CUSTOMER_ID through unosSkrivenog, with the value returned by
                    // OIB_samobroj.
                    unosSkrivenog("CUSTOMER_ID", PodaciOTvrtci.OIB_samobroj());
                }
                else if (izmjeneBroj == "2503")
                {
                    // Runs only for ugostiteljstvo. Stock is rebuilt first because the same
                    // StanjeSkladistaManager is then passed to every purchase-price calculation.
                    if (PodaciOTvrtci.ugostiteljstvo)
                    {
                        StanjeSkladistaManager SkladistaStanje = new StanjeSkladistaManager();
                        SkladistaStanje.sloziStanjeSkladistaPremaRacunimaiPrimkamaInventuramaiOtpisima(DateTime.Now.Year, PodaciOTvrtci.DEFAULT_SKLADISTE);
                        // One row per material; the first column of each row is passed on as the
                        // material id.
                        DataTable idiizracunajmaterijala = new MaterijaliManager().VratiIdJeveMaterijala();
                        CjenikMaterijalaManager cijeniciManager = new CjenikMaterijalaManager();
                        FormPorukaCekanja formaporukacekanja = new FormPorukaCekanja();
                        formaporukacekanja.poruka(Konstante.GetTranslation("MessageProcessInProgressPleaseWait"));
                        // The wait form's maximum equals the row count and each material advances
                        // it by one step, so the bar reaches its end after the last material. With
                        // no materials the loop does not run and the form is disposed at once.
                        formaporukacekanja.maksimalniPeriod(idiizracunajmaterijala.Rows.Count);
                        formaporukacekanja.velicinaKoraka(1);
                        formaporukacekanja.Show();
                        for (int i = 0; i < idiizracunajmaterijala.Rows.Count; i++)
                        {
                            formaporukacekanja.napraviKorak();
                            cijeniciManager.izracunajIUpisiNabavnuCijenu(idiizracunajmaterijala.Rows[i].ItemArray[0].ToString(), SkladistaStanje);
                        }
                        formaporukacekanja.Dispose();
                    }
                }
                else if (izmjeneBroj == "2533")
                {
                    // Stores a fixed SERVIS_INFO text through unosSkrivenog.
                    unosSkrivenog("SERVIS_INFO", "POS AlmeNix system: www.software-vendor.example");
                }
                else if (izmjeneBroj == "2623")
                {
                    if (PodaciOTvrtci.jezikHrvatski)
                    {
                        // Only for Croatian, with FISKALIZACIJA and POS_COMMAND_USE_CUSTOM_CLASS
                        // both true. The same message is placed in the UG, MP and MPV
                        // upgrade-message fields.
                        if (PodaciOTvrtci.FISKALIZACIJA && PodaciOTvrtci.POS_COMMAND_USE_CUSTOM_CLASS)
                        {
                            string poruka = "Vaš POS pisač koristi generički ispis koji ne podržava QR kod. " + Environment.NewLine + "Od 01.01.2021. obavezan je ispis QR koda na računima. " + Environment.NewLine + "Molimo obratite se vašem serviseru kako bi se prilagodili na vrijeme!";
                            PodaciOTvrtci.PorukeONadogradnjiUG = poruka;
                            PodaciOTvrtci.PorukeONadogradnjiMP = poruka;
                            PodaciOTvrtci.PorukeONadogradnjiMPV = poruka;
                        }
                    }
                }
                else if (izmjeneBroj == "2638")
                {
                    if (PodaciOTvrtci.jezikHrvatski)
                    {
                        // Each UPDATE sets SERVIS_INFO only when FISKAL_OIB appears in the list
                        // held by the given Common.Constants entry. The OIB is written into the
                        // SQL as a bare value, and the list text goes between the parentheses. If
                        // the OIB is in several lists, the last matching statement's text remains.
                        string query = "UPDATE PROGRAM SET PODATAK ='Partner Alfa d.o.o. 000 000 001' where NAZIV='SERVIS_INFO' AND " + PodaciOTvrtci.FISKAL_OIB + " IN  ( " + Common.Constants.LicenceFennozo + ")";
                        DataManager.ExecuteNonQueryBezPoruke(Konstante.connString, query);

                        query = "UPDATE PROGRAM SET PODATAK ='Partner Beta d.o.o. 000 000 002' where NAZIV='SERVIS_INFO' AND " + PodaciOTvrtci.FISKAL_OIB + " IN  ( " + Common.Constants.LicenceServisiraj + ")";
                        DataManager.ExecuteNonQueryBezPoruke(Konstante.connString, query);

                        query = "UPDATE PROGRAM SET PODATAK ='Partner Gama 000 000 003' where NAZIV='SERVIS_INFO' AND " + PodaciOTvrtci.FISKAL_OIB + " IN  ( " + Common.Constants.LicenceVelsaRen + ")";
                        DataManager.ExecuteNonQueryBezPoruke(Konstante.connString, query);
                    }
                }
                else if (izmjeneBroj == "2675")
                {
                    // The invoice setting is copied to the order setting both in the table,
                    // through unosPodatka, and in memory, so the current session uses it without
                    // rereading. ToString gives 'True' or 'False', which the loop's
                    // Convert.ToBoolean accepts on the next load.
                    unosPodatka("ZBRAJAJ_KOLICINE_ISTOG_ARTIKLA_NA_NARUDZBI", PodaciOTvrtci.ZBRAJAJ_KOLICINE_ISTOG_ARTIKLA_NA_FAKTURI.ToString());
                    PodaciOTvrtci.ZBRAJAJ_KOLICINE_ISTOG_ARTIKLA_NA_NARUDZBI = PodaciOTvrtci.ZBRAJAJ_KOLICINE_ISTOG_ARTIKLA_NA_FAKTURI;
                }
            }
        }
    }
}
