/*
 * Builds and edits one invoice on a Windows form. On load, a new invoice gets its customer,
 * employee, ordinal number, notes and exchange rate from defaults and is stored at once with no
 * lines; an existing invoice is read back into the controls together with its lines, vehicles,
 * customer and employee. napraviRacun turns the controls into a Racun object. On the way it checks
 * fiscalization preconditions, may ask for a paragon block label, rewrites the vehicle links and
 * may compute a ZKI. It returns null when the user must fix something. The material and work
 * builders turn the entry text boxes into line objects, and the refresh methods reload the grids
 * and the totals from the database. All of them share the fields racunID, fizicka, zaposleni,
 * tecaj, valuta, EUracun and EUvrsta.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using System.Diagnostics;
using System.Data.SqlClient;
using System.Linq.Expressions;
using System.IO.Ports;
using Common;
using Drawing = System.Drawing;
using System.Web;

namespace AlmeNix
{
    public partial class FormIzradaRacuna : FormParent
    {
        /// <summary>
        /// Builds the invoice from the form's controls without saving it. With unosNovog the print
        /// date is set to now; otherwise the stored invoice with racunID supplies DatumIspisa,
        /// ZKI_PD and JIR_PD, so editing keeps them. Returns null, after a warning and a cursor
        /// reset, when a fiscal check fails or the paragon label is missing. Callers must check for
        /// null. Vehicle links are rewritten before the method returns.
        /// </summary>
        private Racun napraviRacun(bool provjeriDatum = true, bool unosNovog = false)
        {
            if (provjeriDatum)
                if (dateTimePickerRacunDatum.Value < datumZanjegIzdanogRacuna && PodaciOTvrtci.FISKALIZACIJA)
                {
                }

            // The default business process stays in place when the combo has no selection. The
            // outer catch covers a null SelectedItem, whose ToString call throws.
            var noviRacun = new Racun();
            noviRacun.PoslovniProces = PodaciOTvrtci.POSLOVNI_PROCES_DEFAULT;
            try
            {
                if (!string.IsNullOrEmpty(comboBoxPoslovniProces.SelectedItem.ToString()))
                {
                    try
                    {
                        // Only the text before the first '-' is kept, so an item "AB-xyz" gives
                        // "AB". Load matches items the same way, by the code followed by "-".
                        noviRacun.PoslovniProces = comboBoxPoslovniProces.SelectedItem.ToString().Split('-')[0];
                    }
                    catch (Exception) { }
                }
            }
            catch (Exception) { }
            // These conversions are not guarded, so non-numeric year or ordinal text throws
            // FormatException out of this method.
            noviRacun.Godina = Convert.ToInt32(textBoxRacunGodina.Text);
            noviRacun.ID = racunID;
            noviRacun.redniBroj = Convert.ToInt64(textBoxRacunRedniBroj.Text);
            // Rate and currency are copied only as a pair. A zero rate or an empty currency leaves
            // both at the Racun defaults.
            if (tecaj != 0 && !string.IsNullOrEmpty(valuta))
            {
                noviRacun.Tecaj = tecaj;
                noviRacun.Valuta = valuta;
            }

            noviRacun.racunFiskaliziran = true;
            // The JIR starts as a fixed placeholder text rather than a received value.
            noviRacun.JIR = "NIJE-DOBIVEN";
            if (fizicka != null)
            {
                noviRacun.StrankaID = fizicka.Id;
            }
            // Without a chosen employee, the id and OIB come from Posrednik.defaultZaposleni, and
            // the fiscal OIB check below is applied to that OIB.
            if (zaposleni != null)
            {
                noviRacun.ZaposleniID = zaposleni.Id;
                noviRacun.OIB_operatera = zaposleni.OIB;
            }
            else
            {
                noviRacun.ZaposleniID = Posrednik.defaultZaposleni.Id;
                noviRacun.OIB_operatera = Posrednik.defaultZaposleni.OIB;
            }
            noviRacun.datum = dateTimePickerRacunDatum.Value;
            if (unosNovog)
            {
                noviRacun.DatumIspisa = DateTime.Now;
            }
            else
            {
                // Reads the stored record, so racunID must already exist in the database. On load
                // that record is written before this path is reached.
                Racun stariRacun = racunManager.vratiRacunKaoObjekt(racunID);
                noviRacun.DatumIspisa = stariRacun.DatumIspisa;
                noviRacun.ZKI_PD = stariRacun.ZKI_PD;
                noviRacun.JIR_PD = stariRacun.JIR_PD;
            }


            noviRacun.DatumIsporukeOd = dateTimePickerDatumIsporukeOd.Value;
            noviRacun.DatumIsporukeDo = dateTimePickerDatumIsporukeDo.Value;
            // R1_2 mirrors the checkbox, which load relabels "VP". It later selects the device and
            // premises labels and feeds QRobavezan.
            if (checkBoxR1_2.Checked)
            {
                noviRacun.R1_2 = true;
            }
            else
            {
                noviRacun.R1_2 = false;
            }

            noviRacun.naslov = textBoxNaslov.Text;
            noviRacun.DatumDospijeca = dateTimePickerDatumDospijeca.Value;
            noviRacun.NacinPlacanja = comboBoxNacinPlacanja.Text;
            noviRacun.Rokovi = textBoxRokovi.Text;
            noviRacun.narudzbenicaOznaka = textBoxNarudzbenicaOznaka.Text;
            noviRacun.ugovorOznaka = textBoxUgovorOznaka.Text;
            // Lines are read before the EU note is inserted and read again afterwards, so the
            // joined Napomena always matches what the text box shows.
            string[] nap = textBoxNapomene.Lines;

            // For an EU invoice kind that EUracunBezPDVa accepts, the kind is stored and
            // EUnapomena becomes the first note line, unless the note text already contains it.
            // Lines ["A","B"] become [EUnapomena,"A","B"], and the text box is updated so the user
            // sees the change.
            if (EUracun && FormIzborVrsteRacunaEU.EUracunBezPDVa(EUvrsta))
            {
                noviRacun.VrstaEURacuna = EUvrsta;
                if (!textBoxNapomene.Text.Contains(EUnapomena))
                {
                    if (nap.Length > 0)
                    {
                        string[] nove = new string[nap.Length + 1];
                        nove[0] = EUnapomena;
                        for (int i = 1; i < nap.Length + 1; i++)
                        {
                            nove[i] = nap[i - 1];
                        }
                        textBoxNapomene.Lines = nove;
                    }
                    else
                    {
                        textBoxNapomene.Lines = new string[] { EUnapomena };
                    }
                    nap = textBoxNapomene.Lines;
                }
            }

            // Lines are joined with '|' and the trailing separator is cut: ["A","B"] gives "A|B|",
            // then "A|B". Load splits Napomena on the same character to restore the lines.
            for (int i = 0; i < nap.Length; i++)
            {
                noviRacun.Napomena += nap[i] + "|";
            }
            if (nap.Length > 0) { noviRacun.Napomena = noviRacun.Napomena.Substring(0, noviRacun.Napomena.Length - 1); }
            noviRacun.Napomena = noviRacun.Napomena.Trim();
            noviRacun.Placeno = checkBoxPlaceno.Checked;

            /*
             * Provjere kod fiskalizacije
             * 
             */
            if (PodaciOTvrtci.FISKALIZACIJA && noviRacun.datum >= new DateTime(2013, 1, 1, 0, 0, 0))
            {
                // Applies only when fiscalization is on and the invoice date is on or after 1
                // January 2013. For Croatian, the operator OIB must be exactly 11 characters and a
                // business premises label must already exist.
                if (PodaciOTvrtci.jezikHrvatski)
                {
                    if (string.IsNullOrEmpty(noviRacun.OIB_operatera) || noviRacun.OIB_operatera.Length != 11)
                    {
                        Konstante.porukaUpozorenja("OIB operatera nije valjan. Ne možete izdati račun za fiskalizaciju!");
                        this.Cursor = Cursors.Default;
                        return null;
                    }

                    if (string.IsNullOrEmpty(PodaciOTvrtci.FISKAL_OZNAKA_POSLOVNOG_PROSTORA()))
                    {
                        Konstante.porukaUpozorenja("Za izdavanje fiskalnog računa morate prvo prijaviti poslovni prostor!");
                        this.Cursor = Cursors.Default;
                        return null;
                    }
                }
                else if (PodaciOTvrtci.jezikSlovenski)
                {
                    // For Slovenian, the operator tax number may be empty or must be exactly 8
                    // characters. The premises label is still required.
                    if (!string.IsNullOrEmpty(noviRacun.OIB_operatera) && noviRacun.OIB_operatera.Length != 8)
                    {
                        Konstante.porukaUpozorenja("Davčna številka operaterja mora biti prazna (za tujce) ali 8 mestno število.!");
                        this.Cursor = Cursors.Default;
                        return null;
                    }

                    if (string.IsNullOrEmpty(PodaciOTvrtci.FISKAL_OZNAKA_POSLOVNOG_PROSTORA()))
                    {
                        Konstante.porukaUpozorenja("Prosimo prijavite poslovni prostor pred izdelavo prvega računa!");
                        this.Cursor = Cursors.Default;
                        return null;
                    }
                }
            }

            /*
             * Naknadni unos paragon bloka za naknadu dostave
             */
            if (naknadniUnosRacuna)
            {
                // For subsequent entry, the user must give a paragon block label. Cancelling the
                // dialog or leaving the label empty aborts the build with null. An accepted label
                // also sets oznakaNaknadeDostaveRacuna.
                FormUnosPodatka formUnosOznakaParagon = new FormUnosPodatka("Oznaka paragon bloka", false);

                if (formUnosOznakaParagon.ShowDialog() == DialogResult.OK)
                {
                    if (string.IsNullOrEmpty(formUnosOznakaParagon.podatak))
                    {
                        Konstante.porukaUpozorenja("Oznaka paragon bloka ne može biti prazna!");
                        this.Cursor = Cursors.Default;
                        return null;
                    }
                    noviRacun.oznakaParagonRacuna = formUnosOznakaParagon.podatak;
                    noviRacun.oznakaNaknadeDostaveRacuna = true;
                }
                else
                {
                    this.Cursor = Cursors.Default;
                    return null;
                }
            }

            // Both labels are computed here because they depend on R1_2, and the device label also
            // depends on the payment method chosen above.
            noviRacun.oznakaNaplatnogUredjaja = PodaciOTvrtci.FISKAL_OZNAKA_NAPLATNOG_UREDJAJA(noviRacun.R1_2, noviRacun.NacinPlacanja);

            noviRacun.oznakaPoslovnogProstora = PodaciOTvrtci.FISKAL_OZNAKA_POSLOVNOG_PROSTORA(noviRacun.R1_2);
            // All vehicle links of this invoice id are removed, then the form's current vozila
            // list is linked again, so that list replaces the stored links. This runs on every
            // build that reaches it, including the one during load.
            VozilaManager vozilaManager = new VozilaManager();
            vozilaManager.razdvojiVoziloIRacun(noviRacun.ID);
            FormRacuniMali.povezivanjeVozilaSaDokumentima(vozila, noviRacun.ID);

            // A ZKI is computed only for Croatian fiscalization and only when QRobavezan holds for
            // this payment method, date and R1_2. The total is formatted with two decimals and
            // dots. An error text is only logged; whatever izracunajZKI returned is still
            // assigned.
            if (PodaciOTvrtci.FISKALIZACIJA && PodaciOTvrtci.jezikHrvatski && AlmeNix.Fiskalizacija.FiskalizacijaHRV.QRobavezan(noviRacun.NacinPlacanja, noviRacun.datum, noviRacun.R1_2))
            {
                string error;
                noviRacun.ZKI = FiskalizacijaHR.Utils.ZKI.izracunajZKI(PodaciOTvrtci.FISKAL_OIB,
                    noviRacun.DatumIspisa, noviRacun.redniBroj.ToString(), noviRacun.oznakaPoslovnogProstora,
                    noviRacun.oznakaNaplatnogUredjaja, Konstante.vratiStringSDvijeDecimaleSTockama(noviRacun.Ukupno),
                    PodaciOTvrtci.FISKAL_CERT_PATH, PodaciOTvrtci.FISKAL_CERT_PASS, out error);
                //zapis u log
                if (!string.IsNullOrEmpty(error))
                {
                    Konstante.loggerAlmeNix.Error(Konstante.GetTranslation("napraviRacun() ZKIError") + error);
                }
            }

            return noviRacun;
        }


        /// <summary>
        /// Writes the edited header back only when the invoice is neither fiscalized nor accepted
        /// as an e-invoice. In either of those cases the call does nothing. The total passed along
        /// is the text of the total box, which the refresh methods fill.
        /// </summary>
        private void popraviRacunUBazi()
        {
            if (!racunFiskaliziran && !eRacunPoslan)
            {
                // Cash invoices get a due date equal to the invoice date before the object is
                // built.
                if (comboBoxNacinPlacanja.Text == Konstante.nacinaPlacanjaGotovina)
                {
                    dateTimePickerDatumDospijeca.Value = dateTimePickerRacunDatum.Value;
                }

                Racun noviRacun = napraviRacun(true, false);
                if (noviRacun != null)
                    racunManager.izmjenaRacuna(noviRacun, racunID, Convert.ToDouble(textBoxUkupnaVrijednostRacuna.Text));
            }
        }

        /// <summary>
        /// Builds one material line from the entry boxes and the selected materijal. Each
        /// unparsable field shows a format message naming that field and returns null. The VAT rate
        /// is 0 on an EU VAT-free invoice unless the export-VAT box is checked. Otherwise it is the
        /// material's rate, replaced by the tax group's rate and flags when PoreznaGrupaID is not
        /// -1.
        /// </summary>
        private RacunPostavkaMaterijal napraviRacunPostavkuMaterijal()
        {
            RacunPostavkaMaterijal nova = new RacunPostavkaMaterijal();
            nova.RacunID = racunID;
            nova.MaterijalID = materijal.MaterijalID;
            nova.stopa2 = 0;
            nova.neoporezivo = false;
            nova.oslobodjenjePDV = false;
            if (!checkBoxObracunaPDVIzvozMaterijal.Checked && EUracun && FormIzborVrsteRacunaEU.EUracunBezPDVa(EUvrsta))
            {
                nova.stopaPDV = 0;
            }
            else
            {
                nova.stopaPDV = materijal.StupanjPDV;
                if (materijal.PoreznaGrupaID != -1)
                {
                    nova.neoporezivo = materijal.PoreznaGrupaObject.Neoporezivo;
                    nova.oslobodjenjePDV = materijal.PoreznaGrupaObject.OslobodjenoPDV;
                    nova.stopaPDV = materijal.PoreznaGrupaObject.Pdv;
                }
            }
            try
            {
                nova.CijenaPojedinacno = Convert.ToDouble(textBoxCijenaMaterijala.Text);
            }
            catch (Exception ex) { Konstante.porukaKriviFormatUpisa("Cijena"); return null; }

            try
            {
                // Dots are replaced with commas before rounding to BROJ_DECIMALA_KOLICINA places,
                // so both separators can be typed.
                nova.Kolicina = Konstante.zaokruzi(textBoxKolicinaMaterijala.Text.Replace('.', ','), Konstante.BROJ_DECIMALA_KOLICINA);
            }
            catch (Exception ex) { Konstante.porukaKriviFormatUpisa("Količina"); return null; }
            nova.PovratnaNaknada = materijal.NaknadaZaAmbalazu;
            if (nova.PovratnaNaknada)
            {
                // The deposit fee equals the per-unit amount valid on the invoice date times the
                // quantity.
                nova.iznosPovratneNaknade = Konstante.povratnaNaknadaPojedinacno(dateTimePickerRacunDatum.Value) * nova.Kolicina;
            }
            else { nova.iznosPovratneNaknade = 0; }
            // This 0/1 multiplier removes the deposit terms from the price formulas below for
            // items without a deposit.
            double poreznaPovratneNaknade = 0;
            if (nova.PovratnaNaknada)
            {
                poreznaPovratneNaknade = 1;
            }

            // When price-change records are kept and stock is above zero, a typed price that
            // differs from the catalog price after rounding offers a record form. Declining, or
            // closing without saving, only warns and logs, and the line is still returned.
            double stanjeSkladistaArtikla = ssm.vratiBrojStanjaSkladista(nova.MaterijalID, PodaciOTvrtci.DEFAULT_SKLADISTE);
            if (PodaciOTvrtci.vodiZapisnikeOPromjeniCijena && stanjeSkladistaArtikla > 0)
                if (Konstante.zaokruzi(materijal.Cijena) != Konstante.zaokruzi(nova.CijenaPojedinacno))
                {
                    if (Konstante.porukaUpozorenjaYes_No("Upisali ste cijenu koja nije u cjeniku. Zbog stanja knjige popisa je preporučeno napraviti zapisnik. Želite li promijeniti cijenu sa zapisnikom?", true, "DA", "NE") == DialogResult.OK)
                    {
                        FormZapisnikOPromjeniCijene FormZapisnikOPromjeniCijena = new FormZapisnikOPromjeniCijene(materijal.MaterijalID,
                        nova.Kolicina, materijal.Cijena, nova.CijenaPojedinacno, dateTimePickerRacunDatum.Value, -1, racunID);
                        FormZapisnikOPromjeniCijena.ShowDialog();
                        if (!FormZapisnikOPromjeniCijena.unosUspjesan)
                        {
                            Konstante.porukaUpozorenja("Niste spremili zapisnik. Prekinite dodavanje artikla na račun kako bi knjiga popisa ostala ispravna!");
                            Konstante.loggerAlmeNix.Debug("FormIzradaRacuna: zapisnik nije spremljen! Kolicina = " + nova.Kolicina + ", datum = " + dateTimePickerRacunDatum.Value.ToShortDateString() +
                               ", cijenaPojedinacno = " + nova.CijenaPojedinacno + ", materijal = " + Utils.SerializeObject<Materijal>(materijal));
                        }
                    }
                }

            try
            {
                nova.Popust = Konstante.zaokruzi(textBoxPopustMaterijal.Text.Replace('.', ','));
            }
            catch (Exception ex) { Konstante.porukaKriviFormatUpisa("Popust"); return null; }

            // With no discount, the gross price is taken as typed and rounded unless the decimal
            // setting is -1. With a discount, it is computed as net × quantity, × (1 + rate/100),
            // plus the deposit. For example, 10 × 2 = 20, × 1.25 = 25, plus 0 = 25.
            if (nova.Popust == 0) //cijena sa PDV-om - samo kad nema popusta
            {
                try
                {
                    if (PodaciOTvrtci.BROJ_DECIMALA_ZA_ZAOKRUZIVANJE_NA_RACUNU != -1)
                    {
                        nova.CijenaSPDV = Konstante.zaokruzi(textBoxCijenaSPDVMaterijal.Text, PodaciOTvrtci.BROJ_DECIMALA_ZA_ZAOKRUZIVANJE_NA_RACUNU);
                    }
                    else
                    {
                        nova.CijenaSPDV = Convert.ToDouble(textBoxCijenaSPDVMaterijal.Text);
                    }
                } 
                catch (Exception ex) { Konstante.porukaKriviFormatUpisa("Cijena s PDV-om"); return null; }
            }
            else
            {
                if (PodaciOTvrtci.BROJ_DECIMALA_ZA_ZAOKRUZIVANJE_NA_RACUNU != -1)
                {
                    nova.CijenaSPDV = Konstante.zaokruzi(nova.CijenaPojedinacno * nova.Kolicina, PodaciOTvrtci.BROJ_DECIMALA_ZA_ZAOKRUZIVANJE_NA_RACUNU);
                    nova.CijenaSPDV = Konstante.zaokruzi(nova.CijenaSPDV * (nova.stopaPDV / 100 + 1), PodaciOTvrtci.BROJ_DECIMALA_ZA_ZAOKRUZIVANJE_NA_RACUNU);
                    nova.CijenaSPDV = Konstante.zaokruzi(nova.CijenaSPDV + nova.Kolicina * poreznaPovratneNaknade * Konstante.povratnaNaknadaPojedinacno(dateTimePickerRacunDatum.Value), PodaciOTvrtci.BROJ_DECIMALA_ZA_ZAOKRUZIVANJE_NA_RACUNU);
                }
                else
                {
                    nova.CijenaSPDV = nova.CijenaPojedinacno * nova.Kolicina;
                    nova.CijenaSPDV = nova.CijenaSPDV * (nova.stopaPDV / 100 + 1);
                    nova.CijenaSPDV = nova.CijenaSPDV + nova.Kolicina * poreznaPovratneNaknade * Konstante.povratnaNaknadaPojedinacno(dateTimePickerRacunDatum.Value);
                }
            }
            // Recomputed with the multiplier. This gives 0 without a deposit and the same value as
            // above when there is one.
            nova.iznosPovratneNaknade = nova.Kolicina * poreznaPovratneNaknade * Konstante.povratnaNaknadaPojedinacno(dateTimePickerRacunDatum.Value);
            //cijena bez PDV-a i bez popusta
            if (PodaciOTvrtci.BROJ_DECIMALA_ZA_ZAOKRUZIVANJE_NA_RACUNU != -1)
            {
                // The net total ignores both the discount and the deposit.
                nova.CijenaUkupno = Konstante.zaokruzi(nova.CijenaPojedinacno * nova.Kolicina, PodaciOTvrtci.BROJ_DECIMALA_ZA_ZAOKRUZIVANJE_NA_RACUNU);
            }
            else
            {
                nova.CijenaUkupno = nova.CijenaPojedinacno * nova.Kolicina;
            }
            //cijena sa PDV-om i s popustom
            try
            {
                if (PodaciOTvrtci.BROJ_DECIMALA_ZA_ZAOKRUZIVANJE_NA_RACUNU != -1)
                {
                    // With rounding, the unit price is discounted first, then multiplied by the
                    // quantity, then VAT is added, and the rounded deposit is added last. For
                    // example, 10 with a 10% discount gives 9, × 2 = 18, × 1.25 = 22.5, + 0.
                    nova.CijenaUkupnoSPDViPopustom = Konstante.zaokruzi(nova.CijenaPojedinacno - nova.CijenaPojedinacno * nova.Popust / 100, PodaciOTvrtci.BROJ_DECIMALA_ZA_ZAOKRUZIVANJE_NA_RACUNU);
                    nova.CijenaUkupnoSPDViPopustom = Konstante.zaokruzi(nova.CijenaUkupnoSPDViPopustom * nova.Kolicina, PodaciOTvrtci.BROJ_DECIMALA_ZA_ZAOKRUZIVANJE_NA_RACUNU);
                    nova.CijenaUkupnoSPDViPopustom = Konstante.zaokruzi(nova.CijenaUkupnoSPDViPopustom * (nova.stopaPDV / 100 + 1), PodaciOTvrtci.BROJ_DECIMALA_ZA_ZAOKRUZIVANJE_NA_RACUNU) + Konstante.zaokruzi(nova.iznosPovratneNaknade); //dodao povratnu ambalazu
                }
                else
                {
                    // Without rounding, the discount is taken off CijenaSPDV without the deposit,
                    // and the deposit is added after it.
                    nova.CijenaUkupnoSPDViPopustom = (nova.CijenaSPDV - nova.iznosPovratneNaknade) - ((nova.CijenaSPDV - nova.iznosPovratneNaknade) * nova.Popust / 100) + nova.iznosPovratneNaknade;
                }

            }
            catch (Exception ex) { Konstante.porukaKriviFormatUpisa("Ukupno"); return null; }

            
            // With records kept and stock above zero, any nonzero discount forces a record. The
            // net catalog price is derived as CijenaSPDV / (1 + rate/100), for example 12.5 at 25%
            // gives 10; a 20% discount makes the new price 8. The form opens non-modally on top,
            // so the line is returned without waiting.
            if (PodaciOTvrtci.vodiZapisnikeOPromjeniCijena && stanjeSkladistaArtikla > 0)
                if(nova.Popust != 0)
                {
                    Konstante.porukaUpozorenja("Promijenili ste cijenu artikla. Morate napraviti zapisnik!");
                    FormZapisnikOPromjeniCijene formZapisnikOPromjeniCijena = new FormZapisnikOPromjeniCijene(nova.MaterijalID, nova.Kolicina, materijal.CijenaSPDV / (materijal.StupanjPDV / 100 + 1),
                        materijal.CijenaSPDV / (materijal.StupanjPDV / 100 + 1) - (materijal.CijenaSPDV / (materijal.StupanjPDV / 100 + 1) * nova.Popust / 100), nova.RacunID, nova.Popust);
                    formZapisnikOPromjeniCijena.Show();
                    formZapisnikOPromjeniCijena.TopMost = true;
                }
            return nova;
        }

        /// <summary>
        /// Builds one work line using the same VAT-rate rule as materials, but with the work export
        /// checkbox. The gross price, discount and line total are read from their text boxes rather
        /// than computed, and the net total is quantity × unit price with no rounding. Any
        /// unparsable field returns null.
        /// </summary>
        private RacunPostavkaRad napraviRacunPostavkuRad()
        {
            RacunPostavkaRad nova = new RacunPostavkaRad();
            nova.RacunID = racunID;
            nova.RadID = rad.RadID;
            nova.stopa2 = 0;
            nova.neoporezivo = false;
            nova.oslobodjenjePDV = false;
            if (!checkBoxObracunPDVIzvozRad.Checked && EUracun && FormIzborVrsteRacunaEU.EUracunBezPDVa(EUvrsta))
            {
                nova.stopaPDV = 0;
            }
            else
            {
                nova.stopaPDV = rad.StupanjPDV;
                if (rad.PoreznaGrupaID != -1)
                {
                    nova.neoporezivo = rad.PoreznaGrupaObject.Neoporezivo;
                    nova.oslobodjenjePDV = rad.PoreznaGrupaObject.OslobodjenoPDV;
                    nova.stopaPDV = rad.PoreznaGrupaObject.Pdv;
                }
            }
            try
            {
                nova.CijenaPojedinacno = Convert.ToDouble(textBoxCijenaRada.Text);
            }
            catch (Exception ex) { Konstante.porukaKriviFormatUpisa("Cijena"); return null; }

            try
            {
                nova.Kolicina = Konstante.zaokruzi(textBoxKolicinaRada.Text.Replace('.', ','), Konstante.BROJ_DECIMALA_KOLICINA);
            }
            catch (Exception ex) { Konstante.porukaKriviFormatUpisa("Količina"); return null; }

            //cijena bez PDV-a i bez popusta
            nova.CijenaUkupno = nova.Kolicina * nova.CijenaPojedinacno;

            //cijena sa PDV-om
            try
            {
                // Unlike quantity, discount and total, this value is parsed without replacing
                // dots.
                nova.CijenaSPDV = Convert.ToDouble(textBoxCijenaSPDVRad.Text);
            }
            catch (Exception ex) { Konstante.porukaKriviFormatUpisa("Cijena s PDV-om"); return null; }

            try
            {
                nova.Popust = Konstante.zaokruzi(textBoxPopustRad.Text.Replace('.', ','));
            }
            catch (Exception ex) { Konstante.porukaKriviFormatUpisa("Popust"); return null; }

            try
            {
                nova.CijenaUkupnoSPDViPopustom = Konstante.zaokruzi(textBoxCijenaUkupnoRad.Text.Replace('.', ','));
            }
            catch (Exception ex) { Konstante.porukaKriviFormatUpisa("Ukupno"); return null; }
            return nova;
        }

        private void FormIzradaRacuna_Load(object sender, EventArgs e)
        {
            formLoading = true;
            // These shops, or an admin, get print preview. Otherwise both print buttons are
            // hidden. The print button itself is left unchanged in the first branch.
            if (PodaciOTvrtci.CreatorProdavaonica() || PodaciOTvrtci.VelmeroProdavaonica() || Posrednik.adminUlogiran)
            {
                userControlButtonPrintPreview1.Visible = true;
            }
            else
            {
                userControlButtonPrint1.Visible = false;
                userControlButtonPrintPreview1.Visible = false;
            }
            
            // With fiscalization on, the user is told fiscalization happens only through the
            // button at the bottom. The ordinal number becomes read-only so it keeps the generated
            // value.
            if (PodaciOTvrtci.FISKALIZACIJA)
            {
                Konstante.porukaUpozorenja("U ovom načinu izdavanja računa fiskalizacija ne ide automatski već morate pritisnuti gumb fiskaliziraj na dnu forme!");
                textBoxRacunRedniBroj.ReadOnly = true;
            }
            buttonFISKALIZIRAJ.Visible = PodaciOTvrtci.FISKALIZACIJA;
            buttonIzborVozila.Visible = PodaciOTvrtci.AUTO_SERVIS;
            originalDataGridHeight = dataGridViewMaterijali.Size.Height;
            checkBoxR1_2.Text = "VP";
            // Loaded here for the date check at the start of napraviRacun.
            datumZanjegIzdanogRacuna = racunManager.datumZadnjegIzdanogRacuna();
            textBoxNapomeneMali.Text = textBoxNapomene.Text;
            comboBoxNacinPlacanja.Items.Clear();
            foreach (string nacPlac in Konstante.naciniPlacanja)
            {
                comboBoxNacinPlacanja.Items.Add(nacPlac);
            }

            // New invoice. A legal customer gets VP checked, the default business process matched
            // by "code-" (else the first item stays selected) and payment by bank transfer. A
            // natural person gets paid checked and the default retail payment method.
            if (izradaNovog)
            {
                if (Posrednik.fizicka != null)
                {
                    fizicka = Posrednik.fizicka;
                    textBoxRacunStranka.Text = fizicka.ImePrezimeNaziv;
                    if (fizicka.Pravna)
                    {
                        comboBoxPoslovniProces.SelectedIndex = 0;
                        if (!string.IsNullOrEmpty(PodaciOTvrtci.POSLOVNI_PROCES_DEFAULT))
                        {
                            for (int i = 0; i < comboBoxPoslovniProces.Items.Count; i++)
                            {
                                if (comboBoxPoslovniProces.Items[i].ToString().Contains(PodaciOTvrtci.POSLOVNI_PROCES_DEFAULT + "-"))
                                {
                                    comboBoxPoslovniProces.SelectedIndex = i;
                                    break;
                                }
                            }
                        }
                        checkBoxR1_2.Checked = true;
                        prvoPrikazivanje = true;
                        comboBoxNacinPlacanja.SelectedIndex = comboBoxNacinPlacanja.FindStringExact(Konstante.nacinaPlacanjaVIRMAN);
                    }
                    else
                    {
                        checkBoxR1_2.Checked = false;
                        checkBoxPlaceno.Checked = true;
                        comboBoxNacinPlacanja.SelectedIndex = comboBoxNacinPlacanja.FindStringExact(PodaciOTvrtci.DEFAULT_NACIN_PLACANJA_MP);
                    }
                }
                else
                {
                    Konstante.porukaUpozorenja("Niste izabrali stranku");
                }

                if (Posrednik.defaultZaposleni != null)
                {
                    zaposleni = Posrednik.defaultZaposleni;
                    textBoxRacunFaktura.Text = zaposleni.Ime + " " + zaposleni.Prezime;
                }

                // The ordinal number uses the picker's year, the legal flag and the payment
                // method, so it must be computed after those are set. The year box takes today's
                // year, and racunID is assigned only afterwards.
                textBoxRacunRedniBroj.Text = racunManager.vratiSljedeciRedniBrojRacunaUTekucojGodini(dateTimePickerRacunDatum.Value.Year, fizicka != null && fizicka.Pravna, comboBoxNacinPlacanja.Text, racunID).ToString();
                textBoxRacunGodina.Text = DateTime.Today.Year.ToString();
                racunID = racunManager.vratiSljedeciRacunID();

                if (fizicka != null && fizicka.Pravna)
                {
                    // For legal customers, the due date is now plus the configured default number
                    // of days.
                    dateTimePickerDatumDospijeca.Value = DateTime.Now.AddDays(PodaciOTvrtci.pretpostavljeniDaniZaDatumDospijeca); //na pravnim dana za dospijece 
                }

                //ispis napomene
                if (!string.IsNullOrEmpty(PodaciOTvrtci.napomenaVeliki))
                {
                    // The note template is split on '|', the separator napraviRacun joins with.
                    textBoxNapomene.Lines = PodaciOTvrtci.napomenaVeliki.Split('|');
                }
                buttonTecaj.Visible = true;
                if (EUracun)
                {

                    // From od2023 onward, EU invoices get rate 1.0 and the currency valid for
                    // today. Before that date, the user may open the rate dialog.
                    if (DateTime.Now >= Common.Constants.od2023)
                    {
                        tecaj = 1.0;
                        valuta = Common.Constants.vratiValutuPoDatumu(DateTime.Now, false);
                        labelTecaj1.Visible = true;
                        labelTecaj1.Text = "(" + valuta + " : " + tecaj + ")";
                    }
                    else
                    {
                        if (Konstante.porukaUpozorenjaYes_No("Želite li upisati tečaj i valutu za ispis?", true, "DA", "NE") == DialogResult.OK)
                        {
                            buttonTecaj_Click(null, null);
                        }
                    }
                }

                // The new invoice is stored right away with no lines and a total of 0, so a record
                // exists for racunID before any line is added. If the build returns null, nothing
                // is stored.
                Racun noviRacun = napraviRacun(true, true);
                if (noviRacun != null)
                    racunManager.unosRacuna(noviRacun, new RacunPostavkaMaterijal[] { }, new RacunPostavkaMaterijaliManager(), new RacunPostavkaRad[] { }, new RacunPostavkaRadoviManager(), 0, new List<PromjenaCijeneObjekt>());
            }
            else
            {
                // Existing invoice. An accepted e-invoice sets eRacunPoslan, which later stops
                // popraviRacunUBazi from writing. The business process is matched by "code-"; with
                // no match the selection is left as it is.
                Racun racun = racunManager.vratiRacunKaoObjekt(racunID);
                string poruka;
                eRacunPoslan = AlmeNix.eRacunB2G.eRacunB2G.DokumentJeUspjesnoZaprimljen(racunID, out poruka, 1);
                for (int i = 0; i < comboBoxPoslovniProces.Items.Count; i++)
                {
                    if (comboBoxPoslovniProces.Items[i].ToString().Contains(racun.PoslovniProces + "-"))
                    {
                        comboBoxPoslovniProces.SelectedIndex = i;
                        break;
                    }
                }
                buttonTecaj.Visible = true;
                labelTecaj1.Visible = true;
                tecaj = racun.Tecaj;
                valuta = racun.Valuta;
                // The rate label gets text only when a nonzero rate is stored.
                if (tecaj != 0) labelTecaj1.Text = "(" + valuta + " : " + tecaj + ")";
                // A positive EU kind turns the form into EU mode, which shows the export-VAT boxes
                // below and drives the VAT-rate rule in the line builders.
                if (racun.VrstaEURacuna > 0)
                {
                    EUracun = true;
                    EUvrsta = racun.VrstaEURacuna;
                }

                textBoxNaslov.Text = racun.naslov;
                textBoxRacunRedniBroj.Text = racun.redniBroj.ToString();
                textBoxRacunGodina.Text = racun.Godina.ToString();
                textBoxRacunStranka.Text = racun.StrankaImeIliNaziv;
                textBoxRacunFaktura.Text = racun.ZaposleniImePrezime;
                try
                {
                    // Exceptions while copying these dates are ignored.
                    dt1 = racun.datum;
                    dt2 = racun.DatumDospijeca;
                    dt3 = racun.DatumIsporukeOd;
                    dt4 = racun.DatumIsporukeDo;
                }
                catch (Exception ex) { }
                checkBoxPlaceno.Checked = racun.Placeno;
                checkBoxR1_2.Checked = racun.R1_2;
                // Splitting on '|' restores the lines that napraviRacun joined.
                textBoxNapomene.Lines = racun.Napomena.Split('|');
                textBoxNapomeneMali.Text = textBoxNapomene.Text;
                prvoPrikazivanje = true;
                comboBoxNacinPlacanja.Text = racun.NacinPlacanja;
                textBoxRokovi.Text = racun.Rokovi;
                textBoxNarudzbenicaOznaka.Text = racun.narudzbenicaOznaka;
                textBoxUgovorOznaka.Text = racun.ugovorOznaka;
                textBoxUkupnaVrijednostMaterijala.Text = racun.UkupnoMaterijal.ToString();
                textBoxUkupnaVrijednostRadova.Text = racun.UkupnoRadovi.ToString();
                textBoxUkupnaVrijednostRacuna.Text = racun.Ukupno.ToString();
                // Customer and employee are reloaded by id so later builds write the same ids
                // back.
                fizicka = new StrankaManager().vratiFizicku(racun.StrankaID);
                zaposleni = new ZaposleniManager().vratiZaposlenog(racun.ZaposleniID);
                osvjeziGridRacunMaterijali();
                osvjeziGridRacunRadovi();
                VozilaManager vozilaManager = new VozilaManager();
                // Loading the linked vehicles lets the next build relink the same ones after it
                // removes them.
                vozila = vozilaManager.vratiVozilaSaRacuna(racunID);
            }

            // A new invoice ends up unpaid even when the natural-person branch checked the box.
            // The following step can check it again.
            if(izradaNovog)
            {
                checkBoxPlaceno.Checked = false;
            }

            // When the first payment method is selected, the due date is set to the invoice date
            // and the invoice is marked paid. This also applies to new invoices, because it runs
            // after the reset above.
            if(comboBoxNacinPlacanja.SelectedIndex == 0)
            {
                dateTimePickerDatumDospijeca.Value = dateTimePickerRacunDatum.Value;
                checkBoxPlaceno.Checked = true;
            }

            checkBoxObracunPDVIzvozRad.Visible = EUracun;
            checkBoxObracunaPDVIzvozMaterijal.Visible = EUracun;

            this.ActiveControl = textBoxIzaberiMaterijal;
            formLoading = false;
        }

        /// <summary>
        /// The chosen employee is read from Posrednik.zaposleni once the dialog returns OK.
        /// </summary>
        private void buttonIzaberiFaktura_Click(object sender, EventArgs e)
        {
            if (formZaposleni.ShowDialog() == DialogResult.OK)
            {
                zaposleni = Posrednik.zaposleni;
                textBoxRacunFaktura.Text = zaposleni.Ime + " " + zaposleni.Prezime;
            }
        }

        private void buttonIzaberiStranka_Click(object sender, EventArgs e)
        {
            izborStranke();
        }

        /// <summary>
        /// A fresh customer dialog opens on each call. On OK the old and new customer are logged,
        /// and the user is warned about ordinal numbers. A legal customer sets VP and bank
        /// transfer. A natural person only clears VP and leaves the payment method as it was.
        /// </summary>
        private void izborStranke()
        {
            formFizicka = new FormStranka();
            if (formFizicka.ShowDialog() == DialogResult.OK)
            {
                Konstante.loggerAlmeNix.Debug("FormIzradaRacuna.buttonIzaberiStranka_Click stara stranka = " + fizicka.Id + ":" + fizicka.ImePrezimeNaziv + ", nova stranka = " + Posrednik.fizicka.Id + ":" + Posrednik.fizicka.ImePrezimeNaziv);
                Konstante.porukaUpozorenja(Konstante.GetTranslation("MessageCustomerChangeWillNotImapacOnOrdinarNumbersOfDocumentsIfYouChangeCustomerType"));
                fizicka = Posrednik.fizicka;
                textBoxRacunStranka.Text = fizicka.ImePrezimeNaziv;
                if (fizicka.Pravna)
                {
                    checkBoxR1_2.Checked = true;
                    comboBoxNacinPlacanja.SelectedIndex = comboBoxNacinPlacanja.FindStringExact(Konstante.nacinaPlacanjaVIRMAN);
                }
                else
                {
                    checkBoxR1_2.Checked = false;
                }
            }
        }

        /// <summary>
        /// Each refresh reloads its grid from the database for racunID and then recomputes all
        /// three totals.
        /// </summary>
        private void osvjeziGridRacunMaterijali()
        {
            dataGridViewMaterijali.DataSource = racunPostavkaMaterijalManager.VratiRacunPostavkeMaterijala(racunID);
            izracunajUkupneVrijednostMaterijalaRadovaISveukupno();

        }

        private void osvjeziGridRacunRadovi()
        {
            dataGridViewRadovi.DataSource = racunPostavkaRadoviManager.VratiRacunPostavkeRadova(racunID);
            izracunajUkupneVrijednostMaterijalaRadovaISveukupno();
        }

        /// <summary>
        /// All totals come from the database for racunID and are formatted with two decimals. The
        /// invoice total text is what popraviRacunUBazi parses as the total.
        /// </summary>
        private void izracunajUkupneVrijednostMaterijalaRadovaISveukupno()
        {
            textBoxUkupnaVrijednostMaterijala.Text = Konstante.vratiStringSDvijeDecimale(racunManager.vratiUkupnuVrijednostMaterijalaRacuna(racunID));
            textBoxUkupnaVrijednostRadova.Text = Konstante.vratiStringSDvijeDecimale(racunManager.vratiUkupnuVrijednostRadovaRacuna(racunID));
            textBoxUkupnaVrijednostRacuna.Text = Konstante.vratiStringSDvijeDecimale(racunManager.vratiUkupnuVrijednostRacuna(racunID));
        }

        private void buttonBrisanjeMaterijala_Click(object sender, EventArgs e)
        {
            BrisanjeMaterijala();
        }


    }
}
