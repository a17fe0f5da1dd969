/*
 * Builds a UBL e-invoice for one stored invoice and then either saves or returns its XML or sends
 * it onward through posaljiPrekoFina. PosaljiRacun loads the invoice with its material and work
 * rows, lets SetirajZajednickeElemente fill the shared header, and adds references to linked
 * delivery notes, offers and a reversed invoice. It then recomputes the VAT breakdown and totals,
 * absorbs any rounding difference, and writes the recalculated total back to storage. Next it
 * builds invoice lines, document-level charges for a deposit or motor-vehicle tax, and a Croatian
 * tax extension in HrDataRacun. A missing KPD code on any line stops the whole process.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using eRacun;
using AlmeNix.Fiskalizacija;
using Common;
using Racun = AlmeNix.Racun;

namespace AlmeNix.eRacunB2G
{
    public partial class eRacunB2G
    {
        /// <summary>
        /// Returns false when a line lacks a KPD code; otherwise it returns whatever the save or
        /// send step returns. racun is set even when the method returns early. When
        /// spremiXmlRacunUdatoteku or vratiSamoXmlRacun is set, nothing is sent.
        /// povratnuStaviKaoTrosakUdoc decides whether the deposit (povratnaNaknada) appears as a
        /// document-level charge or as an extra invoice line. ponovnoSlanje and the report-viewer
        /// path are passed on to the header and attachment steps.
        /// </summary>
        public bool PosaljiRacun(
            long racunId,
            Form form,
            out string xmlInvoice,
            out Racun racun,
            bool spremiXmlRacunUdatoteku = false,
            bool vratiSamoXmlRacun = false,
            bool ponovnoSlanje = false,
            string pathDoOriginalnogRacunaIzReportViewera = "",
            bool povratnuStaviKaoTrosakUdoc = true)
        {
            // The out parameter gets a value first, so every early return still leaves xmlInvoice
            // defined, as null.
            xmlInvoice = null;

            RacunManager RacunManager = new RacunManager();

            // The invoice, its material rows and its work rows are read once here. All later
            // totals, lines and the stored total come from these three objects.
            racun = RacunManager.vratiRacunKaoObjekt(racunId);
            var postavke = new RacunPostavkaMaterijaliManager().VratiRacunPostavkeMaterijalaKaoObjekteSaNazivom(racunId);
            var radovi = new RacunPostavkaRadoviManager().VratiRacunPostavkeRadovaKaoObjekte(racunId);

            InvoiceType UBLRacun = new InvoiceType();
            HRFISK20DataType HrDataRacun;
            Stranka strankaFina;

            // Fills the header fields shared with other document kinds from the invoice seen as a
            // FiskalRacun. It hands back the Croatian extension object, which this method fills
            // later, and the counterparty that the send step needs.
            this.SetirajZajednickeElemente(UBLRacun, (FiskalRacun)racun, ponovnoSlanje, out HrDataRacun, out strankaFina);

            // Set to true by any step that needs the Croatian extension: supplier outside VAT, a
            // deposit, a motor-vehicle tax amount, or a zero-rated line with a tax-group note. The
            // extension totals are written only when it is true.
            var inicirajHrDio = false;

            var ponudaManager = new PonudaManager();

            long[] ponudeIdDokument;
            // Looks for delivery notes linked to this invoice. Each one is given an invoice-style
            // number built from its sequence number, premises code, device code and year.
            if (ponudaManager.provjeriVezuOtpremniceIRacuna(racun.ID, Konstante.ponudaVrstaDokumentaOtpremnica, out ponudeIdDokument))
            {
                List<DocumentReferenceType> referenceDoc = new List<DocumentReferenceType>();

                foreach (var listDocID in ponudeIdDokument)
                {
                    Ponuda ponuda = ponudaManager.vratiOpsirnuPonuda(listDocID);
                    string ponudaBrojRacuna = Fiskalizacija.FiskalizacijaHRV.vratiBrojRacuna(ponuda.redniBroj.ToString(), ponuda.oznakaPoslovnogProstora, ponuda.oznakaNaplatnogUredjaja, ponuda.datum.Year);
                    DocumentReferenceType DespatchDoc = new DocumentReferenceType
                    {
                        ID = new IDType { Value = ponudaBrojRacuna },
                        DocumentType = new DocumentTypeType { Value = "Otpremnica" }
                    };
                    referenceDoc.Add(DespatchDoc);
                }

                // Only the first reference collected by the loop goes into
                // DespatchDocumentReference.
                UBLRacun.DespatchDocumentReference = new DocumentReferenceType[] { referenceDoc.FirstOrDefault() };
            }
            //INFO Ne mogu otpremnicu (isti doc) u isto vrijeme i despatch i originator.

            long ponudeId;
            // A linked offer becomes the originator reference. Its number uses the same sequence,
            // premises, device and year format as the delivery notes.
            if (ponudaManager.provjeriVezuDokumentaIRacuna(racun.ID, Konstante.ponudaVrstaDokumentaPonuda, out ponudeId))
            {
                Ponuda ponuda = ponudaManager.vratiOpsirnuPonuda(ponudeId);
                string ponudaBrojRacuna = Fiskalizacija.FiskalizacijaHRV.vratiBrojRacuna(ponuda.redniBroj.ToString(), ponuda.oznakaPoslovnogProstora, ponuda.oznakaNaplatnogUredjaja, ponuda.datum.Year);
                DocumentReferenceType OriginatorDoc = new DocumentReferenceType
                {
                    ID = new IDType { Value = ponudaBrojRacuna },
                    DocumentType = new DocumentTypeType { Value = "Ponuda" }
                };
                UBLRacun.OriginatorDocumentReference = new DocumentReferenceType[] { OriginatorDoc };
            }
            long idRacuna;
            // When this invoice reverses another one, the billing reference carries the reversed
            // invoice's number, its issue date and its print time as HH:mm:ss. The extra false
            // argument to vratiBrojRacuna changes only how that number is formatted.
            if (RacunManager.RacunJeStornoNekgDrugogRacuna(racun.ID, out idRacuna))
            {
                Racun racunZaStorniranje = RacunManager.vratiRacunKaoObjekt(idRacuna);
                var storno = new BillingReferenceType();
                var storniraniRacunId = new IDType { Value = Fiskalizacija.FiskalizacijaHRV.vratiBrojRacuna(racunZaStorniranje.redniBroj.ToString(), racunZaStorniranje.oznakaPoslovnogProstora, racunZaStorniranje.oznakaNaplatnogUredjaja, racunZaStorniranje.datum.Year, false) };
                var storniraniRacunIssueDate = new IssueDateType { Value = racunZaStorniranje.datum };
                var storniraniRacunReference = new DocumentReferenceType { ID = storniraniRacunId, IssueDate = storniraniRacunIssueDate, IssueTime = new IssueTimeType { Value = (racunZaStorniranje.DatumIspisa.ToString("HH:mm:ss")) } };
                storno.InvoiceDocumentReference = storniraniRacunReference;
                UBLRacun.BillingReference = new BillingReferenceType[] { storno };
            }

            // Placeholder holding a single empty line. It is replaced by the fully built line list
            // just before attachments are added and the output is produced.
            UBLRacun.InvoiceLine = new InvoiceLineType[] { new InvoiceLineType() };

            // Counts material rows plus work rows. It is raised by one further down when the
            // deposit gets its own invoice line.
            UBLRacun.LineCountNumeric = new LineCountNumericType
            {
                Value = postavke.Count() + radovi.Count()
            };

            // Collects the tax-group notes of untaxed or exempt rows, one per line and in row
            // order. The Contains check drops a note that is already present as a substring, so
            // two rows with the same note add it once.
            var napomena = "";
            foreach (RacunPostavkaMaterijal postavka in postavke)
            {
                if (postavka.neoporezivo || postavka.oslobodjenjePDV)
                {
                    if (postavka.materijal.PoreznaGrupaObject != null && !string.IsNullOrEmpty(postavka.materijal.PoreznaGrupaObject.NapomenaNaRacunu))
                    {
                        if (!napomena.Contains(postavka.materijal.PoreznaGrupaObject.NapomenaNaRacunu))
                            napomena += Environment.NewLine + postavka.materijal.PoreznaGrupaObject.NapomenaNaRacunu;
                    }
                }
            }

            // Holds the sum of the totals of all matching work lines.
            decimal povratniNosacZaArtiklPosebnogPorezaNaMotornaVozila = 0;

            // Work rows repeat the note collection. An untaxed or exempt row whose tax group has a
            // non-empty note and which provjeriAkoJePosebniPorezNaMotornaVozila recognises also
            // adds its rounded CijenaUkupno to the motor-vehicle sum. A matching row without a
            // note is not counted.
            foreach (RacunPostavkaRad postavka in radovi)
            {
                if (postavka.neoporezivo || postavka.oslobodjenjePDV)
                {
                    if (postavka.rad.PoreznaGrupaObject != null && !string.IsNullOrEmpty(postavka.rad.PoreznaGrupaObject.NapomenaNaRacunu))
                    {
                        if (provjeriAkoJePosebniPorezNaMotornaVozila(postavka.rad.Opis, postavka.rad.PoreznaGrupaObject))
                        {
                            povratniNosacZaArtiklPosebnogPorezaNaMotornaVozila += Konstante.zaokruziEracun((decimal)postavka.CijenaUkupno);
                        }
                        if (!napomena.Contains(postavka.rad.PoreznaGrupaObject.NapomenaNaRacunu))
                            napomena += Environment.NewLine + postavka.rad.PoreznaGrupaObject.NapomenaNaRacunu;
                    }
                }
            }

            // Trim removes every leading and trailing CR or LF character, which strips the newline
            // placed before the first note. For example, "\r\nA\r\nB" becomes "A\r\nB".
            napomena = napomena.Trim(Environment.NewLine.ToCharArray());

            //vraca porezi za stavke koji ne smiju biti 0
            Porezi _poreziKojiNisuNula = IspisUgostiteljstvo.vratiPorezeObicniRacuni(racun.datum, postavke, radovi, out var povratnaNaknada);

            decimal _ukupnaVrijednostSPdv = 0;

            // Gives the per-rate list sorted by rate, and through the out parameter the summed
            // total including VAT.
            var _poreziKojiNisuNulaLista = _poreziKojiNisuNula.vratiPorezeUListiSortiranePoPoreznojStopi(out _ukupnaVrijednostSPdv);

            // Only when at least one rate exists is the invoice total replaced by the
            // VAT-inclusive sum plus the deposit and written back through
            // upisiNovuVrijednostRacuna. This write happens before line validation, so it stays in
            // place even if a missing KPD code makes the method return false later. With an empty
            // list the total read from storage is kept.
            if (_poreziKojiNisuNulaLista.Count > 0)
            {
                racun.Ukupno = _ukupnaVrijednostSPdv + (decimal)povratnaNaknada;
                RacunManager.upisiNovuVrijednostRacuna(racun.ID, racun.Ukupno, false);
            }

            decimal tmpTaxInclusiveAmount = 0, tmpLEAmount = 0, tmpPdvIznos = 0;

            decimal ukupnaKalkuliranaVrijednostSaPdv = 0;
            // Rounds each rate's base and tax to two places before adding them, so the sum matches
            // what the subtotals will show. For example, a base of 10.004 and a tax of 2.501 give
            // 10.00 + 2.50 = 12.50.
            foreach (Porez porez in _poreziKojiNisuNulaLista)
            {
                ukupnaKalkuliranaVrijednostSaPdv += Math.Round(porez.osnovica, 2, MidpointRounding.AwayFromZero) + Math.Round(porez.iznos, 2, MidpointRounding.AwayFromZero);
            }

            decimal vrijednostZaSpustiti = 0;
            //zatvaranje popusta 1k\mora se spustiti ukupna vrijednost
            if (ukupnaKalkuliranaVrijednostSaPdv + (decimal)povratnaNaknada != racun.Ukupno)
            {
                // Like the comparison, the difference leaves out the deposit. Example: a stored
                // total of 12.49 against 12.50 computed gives -0.01 to absorb.
                vrijednostZaSpustiti = racun.Ukupno - (decimal)povratnaNaknada - ukupnaKalkuliranaVrijednostSaPdv;
            }

            // The company setting overrides the default of two decimals, and -1 means the setting
            // is unused. The difference to absorb is then rounded away from zero to that many
            // places.
            var brojDecimalaZaZaokruzivanje = 2;
            if (PodaciOTvrtci.BROJ_DECIMALA_ZA_ZAOKRUZIVANJE_NA_RACUNU != -1)
            {
                brojDecimalaZaZaokruzivanje = PodaciOTvrtci.BROJ_DECIMALA_ZA_ZAOKRUZIVANJE_NA_RACUNU;
            }

            vrijednostZaSpustiti = Math.Round(vrijednostZaSpustiti, brojDecimalaZaZaokruzivanje, MidpointRounding.AwayFromZero);

            List<TaxSubtotalType> TaxSubtotalList = new List<TaxSubtotalType>();

            // A VAT-registered supplier gets one subtotal per rate from the list. Any other
            // supplier gets a single subtotal covering the whole total with zero tax.
            if (PodaciOTvrtci.objektUSustavuPDVa)
            {
                for (int i = 0; i < _poreziKojiNisuNulaLista.Count; i++)
                {
                    var porez = _poreziKojiNisuNulaLista[i];
                    // The rounding difference is added only to the first rate's tax, so net plus
                    // VAT equals the stored total. tmpTaxInclusiveAmount is not read again after
                    // this loop.
                    tmpTaxInclusiveAmount += porez.iznos + vrijednostZaSpustiti;
                    // The unrounded bases are summed. The sum is rounded only when it is written
                    // as LineExtensionAmount and TaxExclusiveAmount.
                    tmpLEAmount += porez.osnovica;

                    var osnovica = Math.Round(porez.osnovica, 2, MidpointRounding.AwayFromZero);
                    var iznos = Math.Round(porez.iznos, 2, MidpointRounding.AwayFromZero) + vrijednostZaSpustiti;
                    vrijednostZaSpustiti = 0;

                    // The sum of the rounded, adjusted taxes becomes both the UBL TaxTotal amount
                    // and the Croatian extension's tax amount, so the two always agree.
                    tmpPdvIznos += iznos;

                    TaxSubtotalType TaxSubtotalItem = new TaxSubtotalType();
                    TaxSubtotalItem.TaxableAmount = new TaxableAmountType
                    { Value = Konstante.zaokruziEracun(osnovica), currencyID = CurrencyID(racun.datum) };

                    TaxSubtotalItem.TaxAmount = new TaxAmountType
                    { Value = Konstante.zaokruziEracun(iznos), currencyID = CurrencyID(racun.datum) };

                    // A zero rate gets one of two categories. For an EU invoice type above zero it
                    // is the reverse-charge category, carrying the note for that type. Otherwise
                    // it depends on the rate's name.
                    if (porez.stopa == 0m)
                    {
                        if (!PodaciOTvrtci.objektUSustavuPDVa)
                        {
                            TaxSubtotalItem.TaxCategory = taxCatZeroRateVanSustavaPDVa(PodaciOTvrtci.R2oznakaText, "");
                        }
                        else
                        {
                            if (racun.VrstaEURacuna > 0)
                            {
                                TaxSubtotalItem.TaxCategory = taxCatZeroRateReverseCharge(new FormIzborVrsteRacunaEU().vratiNapomenuVrstaEuRacuna(racun.VrstaEURacuna));
                            }
                            else
                            {
                                // A zero rate whose name matches neither label gets the category
                                // its lines carry. Later code reads TaxCategory.TaxScheme on every
                                // subtotal.
                                if (porez.naziv == Konstante.GetTranslation("VAT_LABEL_DEDUCTIBLE") || porez.naziv == Konstante.GetTranslation("VAT_LABEL_VAT_RELEASED"))
                                {
                                    TaxSubtotalItem.TaxCategory = taxCatZeroRateVanSustavaPDVa(napomena, "");
                                }
                                else
                                {
                                    TaxSubtotalItem.TaxCategory = taxCatStandard(porez.stopa);
                                }
                            }
                        }
                    }
                    else
                    {
                        // A non-zero rate always gets category "S" with the rate as its percent
                        // and the standard VAT scheme.
                        TaxSubtotalItem.TaxCategory = new TaxCategoryType
                        {
                            ID = new IDType { Value = "S" },
                            Percent = new PercentType1 { Value = porez.stopa },
                            TaxScheme = TaxSchemeStandardUSustavuPDVa
                        };
                    }

                    TaxSubtotalList.Add(TaxSubtotalItem);
                }
            }
            else
            {
                // The supplier is outside VAT, so the whole invoice total is the taxable amount
                // with a tax of 0. The category passed here is the one that the Croatian extension
                // step checks for "E".
                var item = new TaxSubtotalType
                {
                    TaxableAmount = new TaxableAmountType { Value = Konstante.zaokruziEracun(racun.Ukupno), currencyID = CurrencyID(racun.datum) },

                    TaxAmount = new TaxAmountType { Value = 0m, currencyID = CurrencyID(racun.datum) },

                    TaxCategory = taxCatZeroRateVanSustavaPDVa(PodaciOTvrtci.R2oznakaText, Konstante.HR_E)
                };
                TaxSubtotalList.Add(item);

                // For this supplier the line-extension and tax-exclusive totals start from the
                // stored invoice total rather than from the per-rate bases.
                tmpLEAmount = racun.Ukupno;
            }

            // A deposit gets its own zero-tax subtotal, with the deposit amount as the taxable
            // amount, whatever the supplier's VAT status.
            if (povratnaNaknada != 0)
            {
                var taxPovratnaNaknada = new TaxSubtotalType
                {
                    TaxableAmount = new TaxableAmountType { Value = Konstante.zaokruziEracun((decimal)povratnaNaknada), currencyID = CurrencyID(racun.datum) },

                    TaxAmount = new TaxAmountType { Value = 0m, currencyID = CurrencyID(racun.datum) },

                    TaxCategory = taxCatZeroRateVanSustavaPDVa(Konstante.HR_POVRATNA_HR_hastag_natpis, "")
                };
                TaxSubtotalList.Add(taxPovratnaNaknada);
            }

            UBLRacun.LegalMonetaryTotal = new MonetaryTotalType();

            // When true, the deposit is a document-level charge: the line-extension amount leaves
            // it out, while the tax-exclusive amount and ChargeTotalAmount include it. When false,
            // it is an invoice line, so it is part of the line-extension amount and no charge
            // total is set. For example, with bases of 100 and a deposit of 0.50, true gives LE
            // 100, TaxExclusive 100.50 and Charge 0.50, while false gives LE 100.50 and
            // TaxExclusive 100.50.
            if (povratnuStaviKaoTrosakUdoc)
            {
                UBLRacun.LegalMonetaryTotal.LineExtensionAmount = new LineExtensionAmountType
                { Value = Konstante.zaokruziEracun(tmpLEAmount), currencyID = CurrencyID(racun.datum) };

                UBLRacun.LegalMonetaryTotal.TaxExclusiveAmount = new TaxExclusiveAmountType
                { Value = Konstante.zaokruziEracun(tmpLEAmount + (decimal)povratnaNaknada), currencyID = CurrencyID(racun.datum) };

                UBLRacun.LegalMonetaryTotal.TaxInclusiveAmount = new TaxInclusiveAmountType
                { Value = Konstante.zaokruziEracun(racun.Ukupno), currencyID = CurrencyID(racun.datum) };

                UBLRacun.LegalMonetaryTotal.ChargeTotalAmount = new ChargeTotalAmountType
                { Value = Konstante.zaokruziEracun((decimal)povratnaNaknada), currencyID = CurrencyID(racun.datum) };

                UBLRacun.LegalMonetaryTotal.PayableAmount = new PayableAmountType
                { Value = Konstante.zaokruziEracun(racun.Ukupno), currencyID = CurrencyID(racun.datum) };
            }
            else
            {
                UBLRacun.LegalMonetaryTotal.LineExtensionAmount = new LineExtensionAmountType
                { Value = Konstante.zaokruziEracun(tmpLEAmount + (decimal)povratnaNaknada), currencyID = CurrencyID(racun.datum) };

                UBLRacun.LegalMonetaryTotal.TaxExclusiveAmount = new TaxExclusiveAmountType
                { Value = Konstante.zaokruziEracun(tmpLEAmount + (decimal)povratnaNaknada), currencyID = CurrencyID(racun.datum) };

                UBLRacun.LegalMonetaryTotal.TaxInclusiveAmount = new TaxInclusiveAmountType
                { Value = Konstante.zaokruziEracun(racun.Ukupno), currencyID = CurrencyID(racun.datum) };

                UBLRacun.LegalMonetaryTotal.PrepaidAmount = new PrepaidAmountType
                { Value = Konstante.zaokruziEracun(0), currencyID = CurrencyID(racun.datum) };

                UBLRacun.LegalMonetaryTotal.PayableAmount = new PayableAmountType
                { Value = Konstante.zaokruziEracun(racun.Ukupno), currencyID = CurrencyID(racun.datum) };
            }

            List<AllowanceChargeType> AllowanceChargeList = new List<AllowanceChargeType>();
            // HRTaxTotal is always created on the extension object, but its amounts and subtotals
            // are filled only when inicirajHrDio ends up true.
            HrDataRacun.HRTaxTotal = new HRTaxTotalType();
            List<HRTaxSubtotalType> HRTaxSubtotalList = new List<HRTaxSubtotalType>();

            // These running sums become the extension's tax-exclusive amount and its out-of-scope
            // amount, which holds the deposit plus the motor-vehicle tax.
            decimal hrTmpTaxableAmount = 0, hrTmpOutOfScopeAmount = 0;
            // Refers to the most recently built document charge. Each charge is also added to
            // AllowanceChargeList, and that list is what reaches the invoice.
            AllowanceChargeType ChargeZaJedanRedak = null;

            if (!PodaciOTvrtci.objektUSustavuPDVa)
            {
                inicirajHrDio = true;
                // In this branch the first subtotal is always the one built for a supplier outside
                // VAT, so FirstOrDefault returns it. It is copied into the extension only when its
                // scheme and category match VatId and "E".
                var subTotal = TaxSubtotalList.FirstOrDefault();
                if (subTotal.TaxCategory.TaxScheme.ID.Value == VatId && subTotal.TaxCategory.ID.Value == "E")
                {
                    HRTaxSubtotalType hrsubtotal = new HRTaxSubtotalType();
                    hrsubtotal.TaxableAmount = new TaxableAmountType { Value = subTotal.TaxableAmount.Value, currencyID = CurrencyIdEur };
                    hrsubtotal.TaxAmount = new TaxAmountType { Value = subTotal.TaxAmount.Value, currencyID = CurrencyIdEur };
                    hrsubtotal.HRTaxCategory = taxCatVanSustavaHrTag();
                    HRTaxSubtotalList.Add(hrsubtotal);

                    hrTmpTaxableAmount += subTotal.TaxableAmount.Value;
                }
            }

            // The VAT subtotals are copied into the HR extension here. If the motor-vehicle tax is
            // also present, they are not copied again there.
            if (povratnaNaknada != 0)
            {
                inicirajHrDio = true;
                // The deposit counts as out of scope for VAT in the extension totals.
                hrTmpOutOfScopeAmount += (decimal)povratnaNaknada;

                decimal tmpPorezi = 0;
                foreach (var subTotal in TaxSubtotalList)
                {
                    // Only subtotals that are not category "E" are copied, each with its extension
                    // category from taxCatPnpPdvHrTag. Their taxable amounts are added to the
                    // extension's tax-exclusive total.
                    if (subTotal.TaxCategory.TaxScheme.ID.Value == VatId && subTotal.TaxCategory.ID.Value != "E")
                    {
                        HRTaxSubtotalType hrsubtotal = new HRTaxSubtotalType();
                        hrsubtotal.TaxableAmount = new TaxableAmountType { Value = subTotal.TaxableAmount.Value, currencyID = CurrencyIdEur };
                        hrsubtotal.TaxAmount = new TaxAmountType { Value = subTotal.TaxAmount.Value, currencyID = CurrencyIdEur };
                        hrsubtotal.HRTaxCategory = taxCatPnpPdvHrTag(subTotal.TaxCategory);
                        tmpPorezi += subTotal.TaxAmount.Value;
                        HRTaxSubtotalList.Add(hrsubtotal);

                        hrTmpTaxableAmount += subTotal.TaxableAmount.Value;
                    }
                }

                // The deposit itself also appears in the extension as a zero-tax subtotal with the
                // deposit category.
                var hrSubtotal = new HRTaxSubtotalType();
                hrSubtotal.TaxableAmount = new TaxableAmountType { Value = Konstante.zaokruziEracun((decimal)povratnaNaknada), currencyID = CurrencyIdEur };
                hrSubtotal.TaxAmount = new TaxAmountType { Value = Konstante.zaokruziEracun((decimal)0), currencyID = CurrencyIdEur };
                hrSubtotal.HRTaxCategory = HR_povratna();
                HRTaxSubtotalList.Add(hrSubtotal);

                // The document-level charge is built only in charge mode. In line mode the deposit
                // becomes an invoice line after the material lines.
                if (povratnuStaviKaoTrosakUdoc)
                {
                    var charge = new AllowanceChargeType
                    {
                        AllowanceChargeReason = new AllowanceChargeReasonType[1] { new AllowanceChargeReasonType { Value = Konstante.HR_POVRATNA_HR_hastag_natpis } },
                        ChargeIndicator = new ChargeIndicatorType { Value = true },
                        Amount = new AmountType2 { Value = Konstante.zaokruziEracun((decimal)povratnaNaknada), currencyID = CurrencyIdEur },
                        TaxCategory = new TaxCategoryType[1] {
                    new TaxCategoryType
                    {
                        ID = new IDType { Value = "E" },
                        Name = new NameType1 { Value = Konstante.HR_POVRATNA_HR_eracun_bez_hastaga },
                        Percent = new PercentType1 { Value = 0m },
                        TaxExemptionReason = new TaxExemptionReasonType[1]
                        {
                            new TaxExemptionReasonType
                            {
                                Value = "Povratna naknada"
                            }
                        },
                        TaxScheme = new TaxSchemeType
                        {
                            ID = new IDType { Value = VatId }
                        }
                    }
                }
                    };
                    ChargeZaJedanRedak = charge;
                    AllowanceChargeList.Add(ChargeZaJedanRedak);
                }
            }

            // The motor-vehicle tax always becomes a document-level charge and an extension
            // subtotal, with no mode switch. Its sum is added to the out-of-scope total.
            if (povratniNosacZaArtiklPosebnogPorezaNaMotornaVozila != 0)
            {
                inicirajHrDio = true;
                hrTmpOutOfScopeAmount += povratniNosacZaArtiklPosebnogPorezaNaMotornaVozila;

                decimal tmpPorezi = 0;
                foreach (var subTotal in TaxSubtotalList)
                {
                    if (povratnaNaknada == 0 && subTotal.TaxCategory.TaxScheme.ID.Value == VatId && subTotal.TaxCategory.ID.Value != "E")
                    {
                        HRTaxSubtotalType hrsubtotal = new HRTaxSubtotalType();
                        hrsubtotal.TaxableAmount = new TaxableAmountType { Value = subTotal.TaxableAmount.Value, currencyID = CurrencyIdEur };
                        hrsubtotal.TaxAmount = new TaxAmountType { Value = subTotal.TaxAmount.Value, currencyID = CurrencyIdEur };
                        hrsubtotal.HRTaxCategory = taxCatPnpPdvHrTag(subTotal.TaxCategory);
                        tmpPorezi += subTotal.TaxAmount.Value;
                        HRTaxSubtotalList.Add(hrsubtotal);

                        hrTmpTaxableAmount += subTotal.TaxableAmount.Value;
                    }
                }

                var hrSubtotal = new HRTaxSubtotalType();
                // The sum was built from amounts that were each already rounded, so the taxable
                // value is used as it stands.
                hrSubtotal.TaxableAmount = new TaxableAmountType { Value = povratniNosacZaArtiklPosebnogPorezaNaMotornaVozila, currencyID = CurrencyIdEur };
                hrSubtotal.TaxAmount = new TaxAmountType { Value = Konstante.zaokruziEracun(0), currencyID = CurrencyIdEur };
                hrSubtotal.HRTaxCategory = HR_PPMV();
                HRTaxSubtotalList.Add(hrSubtotal);

                var charge = new AllowanceChargeType
                {
                    AllowanceChargeReason = new AllowanceChargeReasonType[1] { new AllowanceChargeReasonType { Value = Konstante.HR_PPMV_HR_hastag_natpis } },
                    ChargeIndicator = new ChargeIndicatorType { Value = true },
                    Amount = new AmountType2 { Value = Konstante.zaokruziEracun(povratniNosacZaArtiklPosebnogPorezaNaMotornaVozila), currencyID = CurrencyIdEur },
                    TaxCategory = new TaxCategoryType[1] {
                    new TaxCategoryType
                    {
                        ID = new IDType { Value = "E" },
                        Name = new NameType1 { Value = Konstante.HR_PPMV_HR_eracun_bez_hastaga },
                        Percent = new PercentType1 { Value = 0m },
                        TaxExemptionReason = new TaxExemptionReasonType[1]
                        {
                            new TaxExemptionReasonType
                            {
                                Value = "Posebni porez na motorna vozila"
                            }
                        },
                        TaxScheme = new TaxSchemeType
                        {
                            ID = new IDType { Value = VatId }
                        }
                    }
                }
                };
                ChargeZaJedanRedak = charge;
                AllowanceChargeList.Add(ChargeZaJedanRedak);
            }

            // There is a single TaxTotal holding every subtotal built above, including any deposit
            // subtotal, with the adjusted VAT sum as its amount.
            UBLRacun.TaxTotal = new TaxTotalType[] {
                new TaxTotalType {
                    TaxSubtotal = TaxSubtotalList.ToArray(),
                    TaxAmount = new TaxAmountType { Value = Konstante.zaokruziEracun(tmpPdvIznos), currencyID = CurrencyID(racun.datum) }
                }
            };

            // Line numbers start at 1 and run through material lines first, then the deposit line,
            // then work lines. Motor-vehicle rows use no number.
            var span = 1;
            List<InvoiceLineType> InvoiceLineList = new List<InvoiceLineType>();
            foreach (RacunPostavkaMaterijal postavka in postavke)
            {
                var line = new InvoiceLineType();

                line.ID = new IDType { Value = (span++).ToString() };

                line.InvoicedQuantity = new CreditQuantityType { Value = Konstante.zaokruziEracun((decimal)postavka.Kolicina), unitCode = vratiJedinicuMjereZaEUNormu(postavka.JedinicaMjere) };

                // The net amount is the gross row total, minus that row's deposit, divided by one
                // plus the VAT rate. The discount is CijenaUkupno minus that net. For example, a
                // gross of 125 at 25% gives a net of 100, and with CijenaUkupno at 110 the
                // discount is 10.
                var LineExtensionAmount = (decimal)((postavka.CijenaUkupnoSPDViPopustom - postavka.iznosPovratneNaknade) / (1 + postavka.stopaPDV / 100.0));
                var discount = decimal.MinusOne * (decimal)((postavka.CijenaUkupnoSPDViPopustom - postavka.iznosPovratneNaknade) / (1 + postavka.stopaPDV / 100.0) - postavka.CijenaUkupno);

                line.LineExtensionAmount = new LineExtensionAmountType { Value = Konstante.zaokruziEracun(LineExtensionAmount), currencyID = CurrencyID(racun.datum) };

                // A non-zero Popust adds a line-level allowance. It carries the pre-discount total
                // as its base, Popust as the multiplier, and the computed discount.
                if (postavka.Popust != 0)
                {
                    line.AllowanceCharge = new AllowanceChargeType[] {
                        new AllowanceChargeType {
                            AllowanceChargeReason = new AllowanceChargeReasonType[] {
                                new AllowanceChargeReasonType { Value = "Popust na stavku" }
                            },
                            ChargeIndicator = new ChargeIndicatorType { Value = false },
                            BaseAmount = new BaseAmountType { Value = Konstante.zaokruziEracun((decimal)postavka.CijenaUkupno), currencyID = CurrencyID(racun.datum) },
                            MultiplierFactorNumeric = new MultiplierFactorNumericType { Value = Konstante.zaokruziEracun((decimal)postavka.Popust) },
                            Amount = new AmountType2 { Value = Konstante.zaokruziEracun(discount), currencyID = CurrencyID(racun.datum) }
                        }
                    };
                }

                line.Price = new PriceType();
                // The unit price is the net divided by the quantity, for example 100 / 4 = 25. A
                // quantity of 0 gives a price of 0 instead of a division by zero.
                line.Price.PriceAmount = new PriceAmountType { Value = (decimal)postavka.Kolicina != 0 ? Konstante.zaokruziEracun(LineExtensionAmount / (decimal)postavka.Kolicina) : 0, currencyID = CurrencyID(racun.datum) };
                // The price-level allowance repeats the discount per unit on the single-unit
                // price, for example 10 / 4 = 2.5. A quantity of 0 gives 0.
                line.Price.AllowanceCharge = postavka.Popust == 0 ? null : new AllowanceChargeType[] { new AllowanceChargeType
                        {
                            AllowanceChargeReason = new AllowanceChargeReasonType[] {
                                new AllowanceChargeReasonType { Value = "Popust na stavku" }
                            },
                            ChargeIndicator = new ChargeIndicatorType { Value = false },
                            Amount = new AmountType2 { Value = (decimal)postavka.Kolicina != 0 ? Konstante.zaokruziEracun(discount / (decimal)postavka.Kolicina) : 0, currencyID = CurrencyID(racun.datum) },
                            BaseAmount = new BaseAmountType { Value = Konstante.zaokruziEracun((decimal)postavka.CijenaPojedinacno), currencyID = CurrencyID(racun.datum) }
                        }
                    };
                line.Price.BaseQuantity = new BaseQuantityType { unitCode = vratiJedinicuMjereZaEUNormu(postavka.JedinicaMjere), Value = Konstante.zaokruziEracun(1) };

                line.Item = new ItemType();
                line.Item.SellersItemIdentification = new ItemIdentificationType
                {
                    ID = new IDType { Value = postavka.MaterijalID }
                };
                // The line category is chosen in order: the rate category or the outside-VAT
                // category, then reverse charge for an EU type without VAT, then a zero-rate
                // category with a note. Each later check replaces the earlier result, so the note
                // case wins.
                var tax = PodaciOTvrtci.objektUSustavuPDVa ? taxCatStandard((decimal)postavka.stopaPDV, false, "") : taxCatZeroRateVanSustavaPDVa(PodaciOTvrtci.R2oznakaText, Konstante.HR_E);

                if (FormIzborVrsteRacunaEU.EUracunBezPDVa(racun.VrstaEURacuna))
                {
                    tax = taxCatZeroRateReverseCharge(new FormIzborVrsteRacunaEU().vratiNapomenuVrstaEuRacuna(racun.VrstaEURacuna));
                }
                // Each zero-rated row with a note adds its own extension subtotal with the row's
                // unrounded net. Two such rows give two entries rather than one grouped entry.
                if (PodaciOTvrtci.objektUSustavuPDVa
                    && postavka.stopaPDV == 0
                    && postavka.materijal.PoreznaGrupaObject != null
                    && !string.IsNullOrEmpty(postavka.materijal.PoreznaGrupaObject.NapomenaNaRacunu)
                )
                {
                    inicirajHrDio = true;
                    tax = taxCatStandard((decimal)postavka.stopaPDV, postavka.neoporezivo, postavka.materijal.PoreznaGrupaObject.NapomenaNaRacunu);

                    var hrsubtotal = new HRTaxSubtotalType();
                    hrsubtotal.TaxableAmount = new TaxableAmountType { Value = Konstante.zaokruziEracun(LineExtensionAmount), currencyID = CurrencyIdEur };
                    hrTmpTaxableAmount += LineExtensionAmount;

                    hrsubtotal.TaxAmount = new TaxAmountType { Value = Konstante.zaokruziEracun(0), currencyID = CurrencyIdEur };
                    hrsubtotal.HRTaxCategory = taxCatStandardHr(0, true, postavka.materijal.PoreznaGrupaObject.NapomenaNaRacunu);
                    HRTaxSubtotalList.Add(hrsubtotal);
                }

                line.Item.ClassifiedTaxCategory = new TaxCategoryType[] {
                    tax
                };

                line.Item.Name = new NameType1 { Value = postavka.materijal.MaterijalOpis };

                // Except on profiles P10 and P4, a row without a KPD code shows a warning and the
                // method returns false. Nothing is saved or sent at that point.
                if (UBLRacun.ProfileID.Value != "P10"
                    && UBLRacun.ProfileID.Value != "P4" //storno

                    && string.IsNullOrEmpty(postavka.materijal.KpdSifra)
                )
                {
                    Konstante.porukaUpozorenja("KPD šifra artikla " + postavka.materijal.MaterijalID + ":" + postavka.materijal.MaterijalOpis + " je prazna!");
                    return false;
                }

                // A KPD code, when present, is written as a classification under list ID "CG",
                // even on the profiles where it is optional.
                if (!string.IsNullOrEmpty(postavka.materijal.KpdSifra))
                {
                    line.Item.CommodityClassification = new CommodityClassificationType[] {
                        new CommodityClassificationType
                        {
                            ItemClassificationCode = new ItemClassificationCodeType
                            {
                                listID = "CG",
                                Value = postavka.materijal.KpdSifra
                            }
                        }
                    };
                }

                InvoiceLineList.Add(line);
            }

            // In line mode the deposit becomes its own invoice line, numbered right after the
            // materials, and the line count grows by one to include it.
            if (povratnaNaknada != 0 && !povratnuStaviKaoTrosakUdoc)
            {
                UBLRacun.LineCountNumeric = new LineCountNumericType
                {
                    Value = postavke.Count() + radovi.Count() + 1
                };

                var line = new InvoiceLineType();

                line.ID = new IDType { Value = (span++).ToString() };

                // The quantity is the deposit divided by the per-unit deposit for the invoice
                // date. For example, a deposit of 0.30 at 0.10 each gives 3 pieces. The unit price
                // is that per-unit amount.
                line.InvoicedQuantity = new CreditQuantityType { Value = Konstante.zaokruziEracun((decimal)(povratnaNaknada / Konstante.povratnaNaknadaPojedinacno(racun.datum))), unitCode = vratiJedinicuMjereZaEUNormu("kom") };

                decimal lineextensionamount = (decimal)povratnaNaknada;

                line.LineExtensionAmount = new LineExtensionAmountType { Value = Konstante.zaokruziEracun(lineextensionamount), currencyID = CurrencyID(racun.datum) };

                line.Price = new PriceType();
                line.Price.PriceAmount = new PriceAmountType { Value = (decimal)Konstante.povratnaNaknadaPojedinacno(racun.datum), currencyID = CurrencyID(racun.datum) };
                line.Price.BaseQuantity = new BaseQuantityType { unitCode = vratiJedinicuMjereZaEUNormu("kom"), Value = Konstante.zaokruziEracun(1) };

                line.Item = new ItemType();
                line.Item.SellersItemIdentification = new ItemIdentificationType
                {
                    ID = new IDType { Value = Konstante.HR_POVRATNA_SIFRA_ARTIKLA_FIKTIVNA }
                };
                // The deposit line uses the deposit's own zero-rate category. An EU type without
                // VAT replaces it with reverse charge, as it does on the other lines.
                var tax = taxCatZeroRateVanSustavaPDVa(Konstante.HR_POVRATNA_HR_hastag_natpis, Konstante.HR_POVRATNA_HR_eracun_bez_hastaga);

                if (FormIzborVrsteRacunaEU.EUracunBezPDVa(racun.VrstaEURacuna))
                {
                    tax = taxCatZeroRateReverseCharge(new FormIzborVrsteRacunaEU().vratiNapomenuVrstaEuRacuna(racun.VrstaEURacuna));
                }

                line.Item.ClassifiedTaxCategory = new TaxCategoryType[] {
                    tax
                };

                line.Item.Name = new NameType1 { Value = Konstante.povratnaNaknadaLabeleRacun };

                line.Item.CommodityClassification = new CommodityClassificationType[] {
                        new CommodityClassificationType
                        {
                            ItemClassificationCode = new ItemClassificationCodeType
                            {
                                listID = "CG",
                                Value = "22.22.19"
                            }
                        }
                    };

                InvoiceLineList.Add(line);
            }

            // A work row recognised as motor-vehicle tax produces no invoice line. Its sum moves
            // from the line-extension total into ChargeTotalAmount. Every other work row is built
            // like a material line.
            foreach (RacunPostavkaRad postavka in radovi)
            {
                if (provjeriAkoJePosebniPorezNaMotornaVozila(postavka.rad.Opis, postavka.rad.PoreznaGrupaObject))
                {
                    // The summed amount is applied on the first matching line and then cleared.
                    UBLRacun.LegalMonetaryTotal.LineExtensionAmount = new LineExtensionAmountType
                    { Value = UBLRacun.LegalMonetaryTotal.LineExtensionAmount.Value - povratniNosacZaArtiklPosebnogPorezaNaMotornaVozila, currencyID = CurrencyIdEur };

                    // ChargeTotalAmount may already hold the deposit charge from charge mode, so
                    // the motor-vehicle sum is added to it rather than replacing it. For example,
                    // 0.50 + 50 = 50.50.
                    UBLRacun.LegalMonetaryTotal.ChargeTotalAmount = new ChargeTotalAmountType
                    { Value = (UBLRacun.LegalMonetaryTotal.ChargeTotalAmount?.Value ?? 0) + povratniNosacZaArtiklPosebnogPorezaNaMotornaVozila, currencyID = CurrencyIdEur };
                    povratniNosacZaArtiklPosebnogPorezaNaMotornaVozila = 0;
                }
                else
                {
                    var line = new InvoiceLineType();

                    line.ID = new IDType { Value = (span++).ToString() };

                    line.InvoicedQuantity = new CreditQuantityType { Value = Konstante.zaokruziEracun((decimal)postavka.Kolicina), unitCode = vratiJedinicuMjereZaEUNormu(postavka.JedinicaMjere) };

                    // Unlike material rows, work rows subtract no deposit, so the net is just the
                    // gross divided by one plus the rate.
                    var LineExtensionAmount = (decimal)(postavka.CijenaUkupnoSPDViPopustom / (1 + postavka.stopaPDV / 100.0));
                    var discount = decimal.MinusOne * (decimal)(postavka.CijenaUkupnoSPDViPopustom / (1 + postavka.stopaPDV / 100.0) - postavka.CijenaUkupno);

                    line.LineExtensionAmount = new LineExtensionAmountType
                    {
                        Value = Konstante.zaokruziEracun(LineExtensionAmount),
                        currencyID = CurrencyID(racun.datum)
                    };

                    if (postavka.Popust != 0)
                    {
                        line.AllowanceCharge = new AllowanceChargeType[] {
                            new AllowanceChargeType {
                                AllowanceChargeReason = new AllowanceChargeReasonType[] {
                                    new AllowanceChargeReasonType { Value = "Popust na stavku" }
                                },
                                ChargeIndicator = new ChargeIndicatorType { Value = false },
                                BaseAmount = new BaseAmountType { Value = Konstante.zaokruziEracun((decimal)postavka.CijenaUkupno), currencyID = CurrencyID(racun.datum) },
                                MultiplierFactorNumeric = new MultiplierFactorNumericType { Value = Konstante.zaokruziEracun((decimal)postavka.Popust) },
                                Amount = new AmountType2 { Value = Konstante.zaokruziEracun(discount), currencyID = CurrencyID(racun.datum) }
                            }
                        };
                    }

                    line.Price = new PriceType();
                    line.Price.PriceAmount = new PriceAmountType
                    {
                        Value = (decimal)postavka.Kolicina != 0 ? Konstante.zaokruziEracun(LineExtensionAmount / (decimal)postavka.Kolicina) : 0,
                        currencyID = CurrencyID(racun.datum)
                    };
                    line.Price.AllowanceCharge = postavka.Popust == 0 ? null : new AllowanceChargeType[] { new AllowanceChargeType
                        {
                            AllowanceChargeReason = new AllowanceChargeReasonType[] {
                                    new AllowanceChargeReasonType { Value = "Popust na stavku" }
                                },
                            ChargeIndicator = new ChargeIndicatorType { Value = false },
                            Amount = new AmountType2 { Value = (decimal)postavka.Kolicina != 0 ? Konstante.zaokruziEracun(discount / (decimal)postavka.Kolicina) : 0, currencyID = CurrencyID(racun.datum) },
                            BaseAmount = new BaseAmountType { Value = Konstante.zaokruziEracun((decimal)postavka.CijenaPojedinacno), currencyID = CurrencyID(racun.datum) }
                        }
                    };
                    line.Price.BaseQuantity = new BaseQuantityType { unitCode = vratiJedinicuMjereZaEUNormu(postavka.JedinicaMjere), Value = Konstante.zaokruziEracun(1) };

                    line.Item = new ItemType();
                    // The seller's item ID is RadID converted to text. Material lines use
                    // MaterialID directly.
                    line.Item.SellersItemIdentification = new ItemIdentificationType
                    {
                        ID = new IDType { Value = postavka.RadID.ToString() }
                    };
                    var tax = PodaciOTvrtci.objektUSustavuPDVa ? taxCatStandard((decimal)postavka.stopaPDV, false, "") : taxCatZeroRateVanSustavaPDVa(PodaciOTvrtci.R2oznakaText, Konstante.HR_E);
                    if (FormIzborVrsteRacunaEU.EUracunBezPDVa(racun.VrstaEURacuna))
                    {
                        tax = taxCatZeroRateReverseCharge(new FormIzborVrsteRacunaEU().vratiNapomenuVrstaEuRacuna(racun.VrstaEURacuna));
                    }
                    if (PodaciOTvrtci.objektUSustavuPDVa
                        && postavka.stopaPDV == 0
                        && postavka.rad.PoreznaGrupaObject != null
                        && !string.IsNullOrEmpty(postavka.rad.PoreznaGrupaObject.NapomenaNaRacunu)
                    )
                    {
                        inicirajHrDio = true;
                        tax = taxCatStandard((decimal)postavka.stopaPDV, postavka.neoporezivo, postavka.rad.PoreznaGrupaObject.NapomenaNaRacunu);

                        var hrsubtotal = new HRTaxSubtotalType();
                        hrsubtotal.TaxableAmount = new TaxableAmountType { Value = Konstante.zaokruziEracun(LineExtensionAmount), currencyID = CurrencyIdEur };
                        hrTmpTaxableAmount += LineExtensionAmount;

                        hrsubtotal.TaxAmount = new TaxAmountType { Value = Konstante.zaokruziEracun(0), currencyID = CurrencyIdEur };
                        hrsubtotal.HRTaxCategory = taxCatStandardHr(0, true, postavka.rad.PoreznaGrupaObject.NapomenaNaRacunu);
                        HRTaxSubtotalList.Add(hrsubtotal);
                    }

                    line.Item.ClassifiedTaxCategory = new TaxCategoryType[] {
                    tax
                };

                    line.Item.Name = new NameType1 { Value = postavka.rad.Opis };

                    if (UBLRacun.ProfileID.Value != "P10"
                        && UBLRacun.ProfileID.Value != "P4" //storno

                        && string.IsNullOrEmpty(postavka.rad.KpdSifra)
                    )
                    {
                        Konstante.porukaUpozorenja($"KPD šifra usluge {postavka.rad.RadID}:{postavka.rad.Opis} je prazna!");
                        return false;
                    }

                    // Profile P4 overwrites InvoiceTypeCode with 386. It runs for each work row
                    // that builds a line, so rows without such a line leave the code as it was.
                    if (UBLRacun.ProfileID.Value == "P4")
                    {
                        UBLRacun.InvoiceTypeCode = new InvoiceTypeCodeType { Value = "386" };
                    }

                    if (!string.IsNullOrEmpty(postavka.rad.KpdSifra))
                    {
                        line.Item.CommodityClassification = new CommodityClassificationType[] {
                            new CommodityClassificationType
                            {
                                ItemClassificationCode = new ItemClassificationCodeType
                                {
                                    listID = "CG",
                                    Value = postavka.rad.KpdSifra
                                }
                            }
                        };
                    }

                    InvoiceLineList.Add(line);
                }
            }

            // The extension gets its tax amount, its tax-exclusive and out-of-scope totals, and
            // its subtotals only when some step needed it. Otherwise HRTaxTotal stays empty.
            if (inicirajHrDio)
            {
                HrDataRacun.HRTaxTotal.TaxAmount = new TaxAmountType() { Value = tmpPdvIznos, currencyID = CurrencyIdEur };
                HrDataRacun.HRLegalMonetaryTotal = new HRMonetaryTotalType
                {
                    TaxExclusiveAmount = new TaxExclusiveAmountType { currencyID = CurrencyIdEur, Value = Konstante.zaokruziEracun(hrTmpTaxableAmount) },
                    OutOfScopeOfVATAmount = new OutOfScopeOfVATAmountType { currencyID = CurrencyIdEur, Value = hrTmpOutOfScopeAmount }
                };
                HrDataRacun.HRTaxTotal.HRTaxSubtotal = HRTaxSubtotalList.ToArray();
            }

            // The invoice gets document-level charges only when a deposit in charge mode or a
            // motor-vehicle tax produced one.
            if (AllowanceChargeList != null && AllowanceChargeList.Count() > 0)
            {
                UBLRacun.AllowanceCharge = AllowanceChargeList.ToArray();
            }

            UBLRacun.InvoiceLine = InvoiceLineList.ToArray();

            // Attachments are added only after every line and total is in place, and before the
            // XML is produced.
            DodajPriloge(UBLRacun, pathDoOriginalnogRacunaIzReportViewera, form);

            // Saving to a file and returning only the XML both go through SpremiSamoXml and skip
            // sending. Otherwise posaljiPrekoFina sends the invoice with its number parts, date
            // and ID, and fills xmlInvoice.
            if (spremiXmlRacunUdatoteku || vratiSamoXmlRacun)
            {
                return SpremiSamoXml(UBLRacun, form, spremiXmlRacunUdatoteku, vratiSamoXmlRacun, out xmlInvoice);
            }
            else
            {
                return posaljiPrekoFina(UBLRacun, strankaFina, form, racun.redniBroj.ToString(), racun.oznakaPoslovnogProstora, racun.oznakaNaplatnogUredjaja, racun.Godina, racun.datum, (int)racun.ID, out xmlInvoice);
            }
        }
    }
}
