/*
 * Turns an offer record and its material and work lines into a UBL CreditNoteType, then hands it
 * to SpremiSamoXmlCreditNote to save it or return it as XML. PosaljiOdobrenje runs in one pass:
 * shared header elements come from SetirajZajednickeElemente, followed by the billing reference,
 * per-rate tax subtotals and monetary totals, the Croatian extension part (posebanDioUbl) for
 * refundable fees, the special motor vehicle tax and zero-rate lines, and finally the credit note
 * lines. The tax helper's per-rate list feeds both the standard TaxTotal and its copies in the
 * extension, so totals are computed before any line is built, and the work-line loop later adjusts
 * the LegalMonetaryTotal already stored on the document. Shared locals tie the regions together:
 * imaPosebanDioUDokumentu decides whether extension totals are written, and one counter numbers
 * materials, the optional fee line and works in that order. A missing KPD code stops the method
 * with a warning and false.
 */
using eRacun;
using AlmeNix.Fiskalizacija;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace AlmeNix.eRacunB2G
{
    public partial class eRacunB2G
    {
        /// <summary>
        /// Returns the result of SpremiSamoXmlCreditNote when spremiXmlRacunUdatoteku or
        /// vratiSamoXmlRacun is set, and false otherwise. It also returns false, after a warning,
        /// when a line lacks a KPD code outside profiles P10 and P4. odobrenje is always assigned
        /// from the offer, even on early returns. povratnuStaviKaoTrosakUdoc chooses how the
        /// refundable fee appears. When true it is a document-level charge counted in
        /// ChargeTotalAmount. When false it is an extra fictitious line whose amount sits inside
        /// LineExtensionAmount.
        /// </summary>
        public bool PosaljiOdobrenje(long ponudaId, Form form, out string xmlOdobrenje, out Racun odobrenje, bool spremiXmlRacunUdatoteku = false, bool vratiSamoXmlRacun = false, bool ponovnoSlanje = false, string pathDoOriginalnogRacunaIzReportViewera = "", bool povratnuStaviKaoTrosakUdoc = true)
        {
            // Assigned first so every return path, including the early KPD returns, leaves the out
            // parameter set, with null meaning no XML was produced.
            xmlOdobrenje = null;
            PonudaManager pm = new PonudaManager();
            // The offer header loaded as a Racun supplies the date, total, EU invoice type and ID
            // used throughout. Its Ukupno may be overwritten below with the recomputed tax total.
            odobrenje = pm.vratiOpsirnuPonuduKaoObjetkRacuna(ponudaId);

            RacunPostavkaMaterijal[] materijali;
            RacunPostavkaRad[] radovi;

            // Both arrays come from the same offer ID. They drive the reverse-charge notes, the
            // tax computation, the line count and the credit note lines, so each line is read
            // several times.
            materijali = new PonudaPostavkaMaterijaliManager().VratiPonudaPostavkeMaterijalaKaoObjekteRacuna(ponudaId);
            radovi = new PonudaPostavkaRadoviManager().VratiPonudaPostavkeRadovaKaoObjekteRacuna(ponudaId);




            // The credit note object is filled in place by every region below.
            // SetirajZajednickeElemente must run first because later code reads ProfileID from it
            // and writes into the extension part it returns.
            eRacun.CreditNoteType xmlDocObje = new CreditNoteType();
            HRFISK20DataType posebanDioUbl;
            Stranka partnerObj;
            SetirajZajednickeElemente(xmlDocObje, (FiskalRacun)odobrenje, ponovnoSlanje, out posebanDioUbl, out partnerObj);
            // Set to true by the non-VAT branch, the refundable fee, the motor vehicle tax or any
            // zero-rate line with a tax-group note. Only then are HRTaxTotal amounts and
            // HRLegalMonetaryTotal written to posebanDioUbl.
            bool imaPosebanDioUDokumentu = false;

            PonudaManager pm2 = new PonudaManager();


            #region billing reference

            long racunId;
            // A billing reference is added only when the offer is linked to an invoice. That
            // invoice number is rebuilt from its sequence number, premises label, device label and
            // year, and its date becomes IssueDate.
            if (pm2.provjeriVezuOdobrenjaIRacuna(odobrenje.ID, out racunId))
            {
                FiskalRacun originalRacun = new RacunManager().vratiRedniBrojIdatumZaOdobrenje(racunId);
                BillingReferenceType billingReferenceType = new BillingReferenceType()
                {
                    InvoiceDocumentReference = new DocumentReferenceType()
                    {
                        ID = new IDType() { Value = FiskalizacijaHRV.vratiBrojRacuna(originalRacun.redniBroj.ToString(), originalRacun.oznakaPoslovnogProstora, originalRacun.oznakaNaplatnogUredjaja, originalRacun.datum.Year, false) },
                        IssueDate = new IssueDateType() { Value = originalRacun.datum }
                    }
                };

                xmlDocObje.BillingReference = new BillingReferenceType[] { billingReferenceType };
            }



            #endregion


            #region redovi stavki

            // This single empty line is a placeholder; the real lines replace it near the end from
            // listaCreditNoteLine.
            xmlDocObje.CreditNoteLine = new CreditNoteLineType[] { new CreditNoteLineType() };
            // The count includes every material and work. It is raised by one if the fictitious
            // fee line is added later.
            xmlDocObje.LineCountNumeric = new LineCountNumericType() { Value = materijali.Count() + radovi.Count() };

            #endregion


            #region napomena reverse charge za materijale
            // Collects the distinct tax-group notes of untaxed or VAT-exempt lines, newline
            // separated, for use as the exemption text of zero-rate subtotals. Contains is a
            // substring test, so a note already contained in the collected text is not appended
            // again.
            string napomenaZaMaterijale = "";
            foreach (var m in materijali)
            {

                // Only lines flagged untaxed or VAT-exempt, whose tax group has a non-empty note,
                // contribute a note.
                if (m.neoporezivo || m.oslobodjenjePDV)
                {
                    if (m.materijal.PoreznaGrupaObject != null && !String.IsNullOrEmpty(m.materijal.PoreznaGrupaObject.NapomenaNaRacunu))
                    {
                        if (!napomenaZaMaterijale.Contains(m.materijal.PoreznaGrupaObject.NapomenaNaRacunu))
                            napomenaZaMaterijale += Environment.NewLine + m.materijal.PoreznaGrupaObject.NapomenaNaRacunu;
                    }
                }
            }
            #endregion


            #region posebni porez R1 - posebnost
            // Holds the rounded total price of a work line recognised as the special motor vehicle
            // tax. If several works qualify, the last one in the loop wins. A nonzero value later
            // adds an extension subtotal and a document charge, and moves the amount out of
            // LineExtensionAmount.
            decimal prviRadSaPoreznomStopom = 0;
            #endregion


            #region napomena reverse charge za radove
            foreach (var r in radovi)
            {
                // Works are checked for the motor vehicle tax only inside this branch, so such a
                // work must be untaxed or exempt and must have a tax-group note.
                if (r.neoporezivo || r.oslobodjenjePDV)
                {

                    if (r.rad.PoreznaGrupaObject != null && !String.IsNullOrEmpty(r.rad.PoreznaGrupaObject.NapomenaNaRacunu))
                    {
                        if (provjeriAkoJePosebniPorezNaMotornaVozila(r.rad.Opis, r.rad.PoreznaGrupaObject))
                        {
                            prviRadSaPoreznomStopom = Konstante.zaokruziEracun((decimal)r.CijenaUkupno);
                        }

                        // Works share the same note text as materials, so a note already added by
                        // a material is not repeated.
                        if (!napomenaZaMaterijale.Contains(r.rad.PoreznaGrupaObject.NapomenaNaRacunu))
                            napomenaZaMaterijale += Environment.NewLine + r.rad.PoreznaGrupaObject.NapomenaNaRacunu;
                    }
                }
            }

            #endregion

            // Strips the leading newline left by the first append. For example, the notes A and B
            // build "\r\nA\r\nB" on Windows, which trims to "A\r\nB". With no notes, the text
            // stays empty.
            napomenaZaMaterijale = napomenaZaMaterijale.Trim(Environment.NewLine.ToCharArray());

            double povratnaNaknada = 0;
            // Computes taxes per rate from both line arrays and returns the refundable fee total
            // separately through povratnaNaknada.
            Porezi porezi = IspisUgostiteljstvo.vratiPorezeObicniRacuni(odobrenje.datum, materijali, radovi, out povratnaNaknada);
            decimal ukupnoPorezi = 0;
            // Gives the tax entries sorted by rate along with ukupnoPorezi, their grand total. The
            // first entry is therefore the lowest rate.
            List<Porez> porUListiPorezi = porezi.vratiPorezeUListiSortiranePoPoreznojStopi(out ukupnoPorezi);
            if (porUListiPorezi.Count > 0)
            {
                // zbog povratne naknade jer dodatno u syste nisu ukljucene povratne pa se zbog toga ne podudara ukupno sa iznosom neto
                odobrenje.Ukupno = ukupnoPorezi + (decimal)povratnaNaknada;
            }

            // ukupniPorez and ukupnaOsnovica sum unrounded values, while
            // ukupnoIznosPorezaZaokruzeno sums the per-rate tax amounts after rounding plus the
            // rounding difference.
            decimal ukupniPorez = 0, ukupnaOsnovica = 0;
            decimal ukupnoIznosPorezaZaokruzeno = 0;

            #region LegalMonetaryTotal
            // Adds each rate's base and tax, each rounded to two places with midpoint away from
            // zero, to see whether the rounded parts still add up to the stored total.
            decimal sumaPorezaOvisnoOKonstantiZaZaokruzivanjeProvjera = 0;
            foreach (var por in porUListiPorezi)
            {
                sumaPorezaOvisnoOKonstantiZaZaokruzivanjeProvjera += Math.Round(por.osnovica, 2, MidpointRounding.AwayFromZero) + Math.Round(por.iznos, 2, MidpointRounding.AwayFromZero);
            }
            // Stays zero when rounded bases plus taxes plus the fee equal the total exactly.
            decimal diferenciaRacunPorezi = 0;

            if (sumaPorezaOvisnoOKonstantiZaZaokruzivanjeProvjera + (decimal)povratnaNaknada != odobrenje.Ukupno)
            {
                // Like the comparison above, the difference leaves out the refundable fee. For
                // example, rounded bases plus taxes of 99.99, a fee of 0.50 and a total of 100.50
                // give a difference of 0.01.
                diferenciaRacunPorezi = odobrenje.Ukupno - (decimal)povratnaNaknada - (sumaPorezaOvisnoOKonstantiZaZaokruzivanjeProvjera);
            }

            // Two decimals are the default. A company setting other than -1 replaces it for
            // rounding the difference.
            int zaokruziranje = 2;
            if (PodaciOTvrtci.BROJ_DECIMALA_ZA_ZAOKRUZIVANJE_NA_RACUNU != -1)
                zaokruziranje = PodaciOTvrtci.BROJ_DECIMALA_ZA_ZAOKRUZIVANJE_NA_RACUNU;

            // For example, a raw difference of 0.005 with two decimals rounds away from zero to
            // 0.01.
            diferenciaRacunPorezi = Math.Round(diferenciaRacunPorezi, zaokruziranje, MidpointRounding.AwayFromZero);
            List<TaxSubtotalType> sveStopePorezaZaOvajDokument = new List<TaxSubtotalType>();
            // A VAT-registered company gets one subtotal per rate. Otherwise a single exempt
            // subtotal covers the whole net amount.
            if (PodaciOTvrtci.objektUSustavuPDVa)
            {
                for (int i = 0; i < porUListiPorezi.Count; i++)
                {
                    Porez p = porUListiPorezi[i];
                    // The rounding difference is added only to the first (lowest-rate) tax entry
                    // and then reset, so it lands once in that TaxAmount and in
                    // ukupnoIznosPorezaZaokruzeno, and net plus VAT equals the stored total.
                    ukupniPorez = ukupniPorez + p.iznos + diferenciaRacunPorezi;
                    // The unrounded base sum later gives LineExtensionAmount and
                    // TaxExclusiveAmount.
                    ukupnaOsnovica += p.osnovica;

                    // Rounded base and tax for this rate. Only the first iteration carries the
                    // difference, because it is cleared right after.
                    decimal iznosZaRacunIspis = Math.Round(p.osnovica, 2, MidpointRounding.AwayFromZero);
                    decimal iznosZaPorez = Math.Round(p.iznos, 2, MidpointRounding.AwayFromZero) + diferenciaRacunPorezi;
                    diferenciaRacunPorezi = 0;


                    // This rounded sum becomes TaxTotal.TaxAmount and the extension TaxAmount.
                    ukupnoIznosPorezaZaokruzeno += iznosZaPorez;

                    // Both amounts pass through zaokruziEracun, and the currency comes from the
                    // document date.
                    TaxSubtotalType taxSubT = new TaxSubtotalType()
                    {
                        TaxableAmount = new TaxableAmountType() { Value = Konstante.zaokruziEracun(iznosZaRacunIspis), currencyID = CurrencyID(odobrenje.datum) },
                        TaxAmount = new TaxAmountType() { Value = Konstante.zaokruziEracun(iznosZaPorez), currencyID = CurrencyID(odobrenje.datum) }
                    };
                    // A zero rate gets its category from the EU invoice type or the tax label;
                    // under another label, the standard category at 0 % that its lines carry.
                    if (p.stopa == 0)
                    {
                        if (!PodaciOTvrtci.objektUSustavuPDVa)
                        {
                            taxSubT.TaxCategory = taxCatZeroRateVanSustavaPDVa(PodaciOTvrtci.R2oznakaText, "");
                        }
                        else
                        {
                            // A positive EU invoice type makes every zero-rate subtotal reverse
                            // charge, with the note that the EU type form returns.
                            if (odobrenje.VrstaEURacuna > 0)
                            {
                                taxSubT.TaxCategory = taxCatZeroRateReverseCharge(new FormIzborVrsteRacunaEU().vratiNapomenuVrstaEuRacuna(odobrenje.VrstaEURacuna));
                            }
                            else
                            {
                                if (p.naziv == Konstante.GetTranslation("VAT_LABEL_DEDUCTIBLE") || p.naziv == Konstante.GetTranslation("VAT_LABEL_VAT_RELEASED"))
                                {
                                    // dodatno ne treba jer se samo mogu materijali staviti kao reverse charge i vjerojatno da ce se raditi o tom poreznoj grupi
                                    taxSubT.TaxCategory = taxCatZeroRateVanSustavaPDVa(napomenaZaMaterijale, "");
                                }
                                else
                                {
                                    taxSubT.TaxCategory = taxCatStandard(p.stopa);
                                }
                            }

                        }
                    }
                    else
                    {
                        // Any nonzero rate is category "S" with that rate under the standard VAT
                        // scheme.
                        taxSubT.TaxCategory = new TaxCategoryType()
                        {
                            ID = new IDType() { Value = "S" },
                            Percent = new PercentType1() { Value = p.stopa },
                            TaxScheme = TaxSchemeStandardUSustavuPDVa
                        };
                    }

                    sveStopePorezaZaOvajDokument.Add(taxSubT);
                }
            }
            else
            {
                // A company outside the VAT system reports the total minus the refundable fee as
                // one taxable amount with zero tax. Konstante.HR_E is passed to the category
                // helper.
                TaxSubtotalType taxSubT = new TaxSubtotalType()
                {
                    TaxableAmount = new TaxableAmountType() { Value = Konstante.zaokruziEracun(odobrenje.Ukupno - (decimal)povratnaNaknada), currencyID = CurrencyID(odobrenje.datum) },
                    TaxAmount = new TaxAmountType() { Value = decimal.Zero, currencyID = CurrencyID(odobrenje.datum) }
                };

                taxSubT.TaxCategory = taxCatZeroRateVanSustavaPDVa(PodaciOTvrtci.R2oznakaText, Konstante.HR_E);


                sveStopePorezaZaOvajDokument.Add(taxSubT);
                // The base excludes the fee, so the fee can be added back separately in
                // TaxExclusiveAmount or LineExtensionAmount.
                ukupnaOsnovica = odobrenje.Ukupno - (decimal)povratnaNaknada;
            }

            // The fee gets its own zero-tax subtotal in the standard TaxTotal, whichever way it is
            // shown in the totals.
            if (povratnaNaknada != 0)
            {

                TaxSubtotalType taxSubT = new TaxSubtotalType()
                {
                    TaxableAmount = new TaxableAmountType() { Value = Konstante.zaokruziEracun((decimal)povratnaNaknada), currencyID = CurrencyID(odobrenje.datum) },
                    TaxAmount = new TaxAmountType() { Value = decimal.Zero, currencyID = CurrencyID(odobrenje.datum) },
                    TaxCategory = taxCatZeroRateVanSustavaPDVa(Konstante.HR_POVRATNA_HR_hastag_natpis, "")
                };
                sveStopePorezaZaOvajDokument.Add(taxSubT);
            }

            // Monetary totals are built from ukupnaOsnovica, the fee and the stored total. The
            // payable amount always equals TaxInclusiveAmount.
            MonetaryTotalType lmt = new MonetaryTotalType();

            // Worked example with net 100.00, fee 0.50, VAT 25.00 and total 125.50.
            // LineExtensionAmount is 100.00, TaxExclusiveAmount 100.50, ChargeTotalAmount 0.50,
            // and TaxInclusiveAmount and PayableAmount are 125.50.
            if (povratnuStaviKaoTrosakUdoc)
            {
                lmt.LineExtensionAmount = new LineExtensionAmountType()
                {
                    Value = Konstante.zaokruziEracun(ukupnaOsnovica),
                    currencyID = CurrencyID(odobrenje.datum)
                };

                lmt.TaxExclusiveAmount = new TaxExclusiveAmountType()
                {
                    Value = Konstante.zaokruziEracun(ukupnaOsnovica + (decimal)povratnaNaknada),
                    currencyID = CurrencyID(odobrenje.datum)
                };

                lmt.TaxInclusiveAmount = new TaxInclusiveAmountType()
                {
                    Value = Konstante.zaokruziEracun(odobrenje.Ukupno),
                    currencyID = CurrencyID(odobrenje.datum)
                };

                lmt.ChargeTotalAmount = new ChargeTotalAmountType()
                {
                    Value = Konstante.zaokruziEracun((decimal)povratnaNaknada),
                    currencyID = CurrencyID(odobrenje.datum)
                };
                lmt.PayableAmount = new PayableAmountType()
                {
                    Value = Konstante.zaokruziEracun(odobrenje.Ukupno),
                    currencyID = CurrencyID(odobrenje.datum)
                };
            }
            else
            {
                // With the fee as a line, the same example gives LineExtensionAmount and
                // TaxExclusiveAmount of 100.50, no charge total, PrepaidAmount of zero, and the
                // same 125.50 inclusive and payable amounts.
                lmt.LineExtensionAmount = new LineExtensionAmountType()
                {
                    Value = Konstante.zaokruziEracun(ukupnaOsnovica + (decimal)povratnaNaknada),
                    currencyID = CurrencyID(odobrenje.datum)
                };
                lmt.TaxExclusiveAmount = new TaxExclusiveAmountType()
                {
                    Value = Konstante.zaokruziEracun(ukupnaOsnovica + (decimal)povratnaNaknada),
                    currencyID = CurrencyID(odobrenje.datum)
                };
                lmt.TaxInclusiveAmount = new TaxInclusiveAmountType()
                {
                    Value = Konstante.zaokruziEracun(odobrenje.Ukupno),
                    currencyID = CurrencyID(odobrenje.datum)
                };
                lmt.PrepaidAmount = new PrepaidAmountType()
                {
                    Value = Konstante.zaokruziEracun(decimal.Zero),
                    currencyID = CurrencyID(odobrenje.datum)
                };
                lmt.PayableAmount = new PayableAmountType()
                {
                    Value = Konstante.zaokruziEracun(odobrenje.Ukupno),
                    currencyID = CurrencyID(odobrenje.datum)
                };
            }

            // The work-line loop below may still change LineExtensionAmount and ChargeTotalAmount
            // on this object for the motor vehicle tax.
            xmlDocObje.LegalMonetaryTotal = lmt;

            #endregion LegalMonetaryTotal





            // Document-level charges for the refundable fee and the motor vehicle tax are
            // collected here and set on the document only if any exist.
            List<AllowanceChargeType> ukupnoIskazanaDodatnaSmanjenjaIliUvecanja = new List<AllowanceChargeType>();
            // HRTaxTotal is created on the extension part every time. Its amounts and subtotals
            // are filled in only when imaPosebanDioUDokumentu ends up true.
            posebanDioUbl.HRTaxTotal = new HRTaxTotalType();
            List<HRTaxSubtotalType> sveStopePorezaHrTag = new List<HRTaxSubtotalType>();
            // Accumulates the bases reported in the extension, which become
            // HRLegalMonetaryTotal.TaxExclusiveAmount.
            decimal iznosZaDjelovanjeUdkjasniVat = 0m;
            // Sums the fee and the motor vehicle tax amount into OutOfScopeOfVATAmount.
            decimal povratnaNaknadaIznosHrTag = 0m;
            AllowanceChargeType allowanceChargeType = null;
            // Outside the VAT system, the extension always applies. It copies the first standard
            // subtotal, the single exempt one added above, when its scheme is VAT and its category
            // is "E".
            if (!PodaciOTvrtci.objektUSustavuPDVa)
            {
                    imaPosebanDioUDokumentu = true;

                    #region dio za razred racunu u kojem nema pdv
                    // In this branch the list already holds the subtotal added for non-VAT
                    // companies, so FirstOrDefault returns an entry.
                    TaxSubtotalType firstOrDefaultTaxSubtotalType = sveStopePorezaZaOvajDokument.FirstOrDefault();
                    if ((firstOrDefaultTaxSubtotalType.TaxCategory.TaxScheme.ID as IdentifierType).Value == VatId && (firstOrDefaultTaxSubtotalType.TaxCategory.ID as IdentifierType).Value == "E")
                    {
                        HRTaxSubtotalType hrTagPorezi = new HRTaxSubtotalType();
                        hrTagPorezi.TaxableAmount = new TaxableAmountType()
                        {
                            Value = (firstOrDefaultTaxSubtotalType.TaxableAmount as AmountType).Value,
                            currencyID = CurrencyIdEur
                        };
                        hrTagPorezi.TaxAmount = new TaxAmountType()
                        {
                            Value = (firstOrDefaultTaxSubtotalType.TaxAmount as AmountType).Value,
                            currencyID = CurrencyIdEur
                        };

                        hrTagPorezi.HRTaxCategory = taxCatVanSustavaHrTag();
                        sveStopePorezaHrTag.Add(hrTagPorezi);
                        iznosZaDjelovanjeUdkjasniVat += (firstOrDefaultTaxSubtotalType.TaxableAmount as AmountType).Value;
                    }
                    #endregion
            }

                #region povratna naknada HRTag
                // A refundable fee copies every VAT subtotal whose category is not "E" into the
                // extension with its PNP/PDV category. It then adds a zero-tax fee subtotal and,
                // when povratnuStaviKaoTrosakUdoc is true, a document charge.
                if (povratnaNaknada != 0)
                {
                    #region nastavak razreda u racunu
                    imaPosebanDioUDokumentu = true;
                    povratnaNaknadaIznosHrTag += (decimal)povratnaNaknada;
                    decimal iznosPdvaPorUsustavu = 0;
                    #endregion
                    #region generiraj poreze
                    foreach (var tst in sveStopePorezaZaOvajDokument)
                    {
                        // The check on TaxCategory being null guards the cast on the scheme ID.
                        // Exempt "E" subtotals are left out of this copy.
                        if (tst.TaxCategory != null && (tst.TaxCategory.TaxScheme.ID as IdentifierType).Value == VatId && (tst.TaxCategory.ID as IdentifierType).Value != "E")
                        {
                            HRTaxSubtotalType hrTagPorezi = new HRTaxSubtotalType();
                            hrTagPorezi.TaxableAmount = new TaxableAmountType()
                            {
                                Value = (tst.TaxableAmount as AmountType).Value,
                                currencyID = CurrencyIdEur
                            };
                            hrTagPorezi.TaxAmount = new TaxAmountType()
                            {
                                Value = (tst.TaxAmount as AmountType).Value,
                                currencyID = CurrencyIdEur
                            };

                            hrTagPorezi.HRTaxCategory = taxCatPnpPdvHrTag(tst.TaxCategory);
                            iznosPdvaPorUsustavu += (tst.TaxAmount as AmountType).Value;
                            sveStopePorezaHrTag.Add(hrTagPorezi);
                            iznosZaDjelovanjeUdkjasniVat += (tst.TaxableAmount as AmountType).Value;
                        }
                    }

                    #endregion
                    #region povratna naknada hr tag
                    // The fee subtotal uses the category from HR_povratna, with its amount rounded
                    // by zaokruziEracun and zero tax.
                    HRTaxSubtotalType hrTagPoratna = new HRTaxSubtotalType();
                    hrTagPoratna.TaxableAmount = new TaxableAmountType()
                    {
                        Value = Konstante.zaokruziEracun((decimal)povratnaNaknada),
                        currencyID = CurrencyIdEur
                    };
                    hrTagPoratna.TaxAmount = new TaxAmountType()
                    {
                        Value = Konstante.zaokruziEracun(decimal.Zero),
                        currencyID = CurrencyIdEur
                    };
                    hrTagPoratna.HRTaxCategory = HR_povratna();
                    sveStopePorezaHrTag.Add(hrTagPoratna);
                    #endregion
                    #region povratna naknada allowanceCharge
                    // The document charge is added only when the fee counts as a cost, which
                    // matches ChargeTotalAmount set in the first totals branch.
                    if(povratnuStaviKaoTrosakUdoc)
                    {
                        // The charge marks ChargeIndicator true, names the fee in its reason, and
                        // carries a zero-percent exempt category under the VAT scheme.
                        allowanceChargeType = new AllowanceChargeType()
                        {
                            AllowanceChargeReason = new AllowanceChargeReasonType[] { new AllowanceChargeReasonType() { Value = Konstante.HR_POVRATNA_HR_hastag_natpis } },
                            ChargeIndicator = new ChargeIndicatorType() { Value = true },
                            Amount = new AmountType2()
                            {
                                Value = Konstante.zaokruziEracun((decimal)povratnaNaknada),
                                currencyID = CurrencyIdEur
                            },
                            TaxCategory = new TaxCategoryType[] {
                            new TaxCategoryType(){
                                ID = new IDType(){Value = "E"},
                            Name = new NameType1(){Value = Konstante.HR_POVRATNA_HR_eracun_bez_hastaga},
                            Percent = new PercentType1(){Value = decimal.Zero},
                            TaxExemptionReason = new TaxExemptionReasonType[] { 
                            new TaxExemptionReasonType() { Value = "Povratna naknada" }
                            },
                            TaxScheme = new TaxSchemeType(){
                                ID = new IDType(){Value = VatId}
                            }
                            }
                        },
                        };

                        ukupnoIskazanaDodatnaSmanjenjaIliUvecanja.Add(allowanceChargeType);
                    }
                    #endregion
                }
                #endregion

                
                #region posebni porez za motorna vozila PPMV TaxCategory(HrTag-dio)
                // The motor vehicle tax adds its amount to the out-of-scope sum, adds an extension
                // subtotal with the HR_PPMV category, and adds a document charge whatever
                // povratnuStaviKaoTrosakUdoc says.
                if (prviRadSaPoreznomStopom != decimal.Zero)
                {
                    #region posebni porez
                    imaPosebanDioUDokumentu = true;
                    povratnaNaknadaIznosHrTag += prviRadSaPoreznomStopom;
                    decimal iznosPpmvPorUsustavu = 0;
                    foreach (var tst in sveStopePorezaZaOvajDokument)
                    {
                        // VAT subtotals are copied here only when there is no fee, because the fee
                        // block above already copied them. This keeps each rate from appearing
                        // twice in the extension.
                        if (povratnaNaknada == 0 && tst.TaxCategory != null && (tst.TaxCategory.TaxScheme.ID as IdentifierType).Value == VatId && (tst.TaxCategory.ID as IdentifierType).Value != "E")
                        {
                            HRTaxSubtotalType hrTagPorezi = new HRTaxSubtotalType();
                            hrTagPorezi.TaxableAmount = new TaxableAmountType()
                            {
                                Value = (tst.TaxableAmount as AmountType).Value,
                                currencyID = CurrencyIdEur
                            };
                            hrTagPorezi.TaxAmount = new TaxAmountType()
                            {
                                Value = (tst.TaxAmount as AmountType).Value,
                                currencyID = CurrencyIdEur
                            };

                            hrTagPorezi.HRTaxCategory = taxCatPnpPdvHrTag(tst.TaxCategory);
                            iznosPpmvPorUsustavu += (tst.TaxAmount as AmountType).Value;
                            sveStopePorezaHrTag.Add(hrTagPorezi);
                            iznosZaDjelovanjeUdkjasniVat += (tst.TaxableAmount as AmountType).Value;
                        }
                    }

                    // The PPMV amount is already rounded when it is captured, so TaxableAmount
                    // uses it directly.
                    HRTaxSubtotalType hrTagPPMV = new HRTaxSubtotalType();
                    hrTagPPMV.TaxableAmount = new TaxableAmountType()
                    {
                        Value = prviRadSaPoreznomStopom,
                        currencyID = CurrencyIdEur
                    };
                    hrTagPPMV.TaxAmount = new TaxAmountType()
                    {
                        Value = Konstante.zaokruziEracun(decimal.Zero),
                        currencyID = CurrencyIdEur
                    };
                    hrTagPPMV.HRTaxCategory = HR_PPMV();

                    sveStopePorezaHrTag.Add(hrTagPPMV);

                    // Reuses the allowanceChargeType variable, but the fee charge was already
                    // added to the list, so both charges stay in it.
                    allowanceChargeType = new AllowanceChargeType()
                    {
                        AllowanceChargeReason = new AllowanceChargeReasonType[] { new AllowanceChargeReasonType() { Value = Konstante.HR_PPMV_HR_hastag_natpis } },
                        ChargeIndicator = new ChargeIndicatorType() { Value = true },
                        Amount = new AmountType2()
                        {
                            Value = Konstante.zaokruziEracun(prviRadSaPoreznomStopom),
                            currencyID = CurrencyIdEur
                        },
                        TaxCategory = new TaxCategoryType[] {
                            new TaxCategoryType(){
                                ID = new IDType(){Value = "E"},
                            Name = new NameType1(){Value = Konstante.HR_PPMV_HR_eracun_bez_hastaga},
                            Percent = new PercentType1(){Value = decimal.Zero},
                            TaxExemptionReason = new TaxExemptionReasonType[] { 
                                new TaxExemptionReasonType() { Value = "Posebni porez na motorna vozila" }
                            },
                            TaxScheme = new TaxSchemeType(){
                                ID = new IDType(){Value = VatId}
                            }
                            }
                        },
                    };
                    #endregion
                    ukupnoIskazanaDodatnaSmanjenjaIliUvecanja.Add(allowanceChargeType);
                }
                #endregion

            #region taxTotal
            // A single TaxTotal holds all standard subtotals.
            TaxTotalType taxTotal = new TaxTotalType();
            // Subtotals include the fee entry. TaxAmount uses the sum of taxes rounded per rate,
            // with the rounding difference in the first.
            taxTotal.TaxSubtotal = sveStopePorezaZaOvajDokument.ToArray();
            taxTotal.TaxAmount = new TaxAmountType()
            {
                Value = Konstante.zaokruziEracun(ukupnoIznosPorezaZaokruzeno),
                currencyID = CurrencyID(odobrenje.datum)
            };

            xmlDocObje.TaxTotal = new TaxTotalType[] { taxTotal };

            #endregion

            // One counter is shared by materials, the fictitious fee line and works, so IDs run
            // 1..n in that order with no gaps between the groups.
            int redniBrojStavkeKojaSeIspisujeNaRacunu = 1;
            List<CreditNoteLineType> listaCreditNoteLine = new List<CreditNoteLineType>();

            #region iteriranje materijali
            // Each material becomes one credit note line with quantity, net amount, an optional
            // discount, a unit price, a tax category and a classification.
            foreach (var mat in materijali)
            {
                CreditNoteLineType creditNoteLineType = new CreditNoteLineType();

                #region ID i kolicina
                creditNoteLineType.ID = new IDType() { Value = (redniBrojStavkeKojaSeIspisujeNaRacunu++).ToString(), };
                creditNoteLineType.CreditedQuantity = new CreditedQuantityType()
                {
                    Value = Konstante.zaokruziEracun((decimal)mat.Kolicina),
                    unitCode = vratiJedinicuMjereZaEUNormu(mat.JedinicaMjere)
                };
                #endregion

                #region poreske zasyebne varijable i LineExtensionAmount
                // Net amount of the line: the gross total with VAT and discount, minus the
                // material's fee share, divided by 1 plus the rate. For example, (125.50 - 0.50) /
                // 1.25 = 100.00.
                decimal iznosBezPorezaBezRabata = (decimal)(((mat.CijenaUkupnoSPDViPopustom - mat.iznosPovratneNaknade) / (1 + (mat.stopaPDV / 100))));
                // The discount is CijenaUkupno minus that net amount. A CijenaUkupno of 110.00
                // against a net of 100.00 gives 10.00.
                decimal iznosRabataIzracunat = ((decimal)(-1)) * (decimal)(((mat.CijenaUkupnoSPDViPopustom - mat.iznosPovratneNaknade) / (1 + (mat.stopaPDV / 100))) - mat.CijenaUkupno);
                #endregion

                #region osnovna svota stavke LineExtensionAmount
                creditNoteLineType.LineExtensionAmount = new LineExtensionAmountType()
                {
                    Value = Konstante.zaokruziEracun(iznosBezPorezaBezRabata),
                    currencyID = CurrencyID(odobrenje.datum)
                };
                #endregion

                #region Rabat AllowanceCharge
                // Line and price discounts appear only when Popust is nonzero. The line one
                // records CijenaUkupno as its base and Popust as the multiplier.
                if (!(mat.Popust == 0))
                {
                    creditNoteLineType.AllowanceCharge = new AllowanceChargeType[]{
                        new AllowanceChargeType()
                        {
                            AllowanceChargeReason = new AllowanceChargeReasonType[]{
                                new AllowanceChargeReasonType()
                                {
                                    Value = "Popust na stavku"
                                }
                            },
                            ChargeIndicator = new ChargeIndicatorType() { Value = false },
                            BaseAmount = new BaseAmountType() { Value = Konstante.zaokruziEracun((decimal)mat.CijenaUkupno), currencyID = CurrencyID(odobrenje.datum) },
                            MultiplierFactorNumeric = new MultiplierFactorNumericType() { Value = Konstante.zaokruziEracun((decimal)mat.Popust) },
                            Amount = new AmountType2() { Value = Konstante.zaokruziEracun(iznosRabataIzracunat), currencyID = CurrencyID(odobrenje.datum) }
                        }
                    };
                }
                #endregion

                #region Price
                // Unit price is the net amount divided by the quantity, and zero for a zero
                // quantity to avoid dividing by zero. A net of 100.00 over 4 units gives 25.00,
                // and the per-unit discount is computed the same way.
                creditNoteLineType.Price = new PriceType()
                {
                    PriceAmount = new PriceAmountType()
                    {
                        Value = (decimal)mat.Kolicina == decimal.Zero ? decimal.Zero : Konstante.zaokruziEracun((iznosBezPorezaBezRabata) / (decimal)mat.Kolicina),
                        currencyID = CurrencyID(odobrenje.datum),
                    },
                    AllowanceCharge = (mat.Popust == 0 ? null : new AllowanceChargeType[]{
                    new AllowanceChargeType()
                        {
                            AllowanceChargeReason = new AllowanceChargeReasonType[]{
                                new AllowanceChargeReasonType() { Value = "Popust na stavku"}
                            },
                            ChargeIndicator = new ChargeIndicatorType() { Value = false },
                            BaseAmount = new BaseAmountType() { Value = Konstante.zaokruziEracun((decimal)mat.CijenaPojedinacno), currencyID = CurrencyID(odobrenje.datum) },
                            Amount = new AmountType2() { Value = (decimal)mat.Kolicina == decimal.Zero ? decimal.Zero : Konstante.zaokruziEracun(iznosRabataIzracunat / (decimal)mat.Kolicina), currencyID = CurrencyID(odobrenje.datum)}
                        }
                    }),
                    BaseQuantity = new BaseQuantityType()
                    {
                        unitCode = vratiJedinicuMjereZaEUNormu(mat.JedinicaMjere),
                        Value = Konstante.zaokruziEracun(decimal.One)
                    }
                };
                #endregion

                #region iteminformation
                creditNoteLineType.Item = new ItemType();
                creditNoteLineType.Item.SellersItemIdentification = new ItemIdentificationType() { ID= new IDType() { Value = mat.MaterijalID } };
                //Dodaj kategorije poreza za item//provjeri da li je clan u sustavu pdvab
                TaxCategoryType itemTaxCategory = PodaciOTvrtci.objektUSustavuPDVa ? taxCatStandard((decimal)mat.stopaPDV, false, "") : taxCatZeroRateVanSustavaPDVa(PodaciOTvrtci.R2oznakaText, Konstante.HR_E);
                if (FormIzborVrsteRacunaEU.EUracunBezPDVa(odobrenje.VrstaEURacuna))
                {
                    itemTaxCategory = taxCatZeroRateReverseCharge(new FormIzborVrsteRacunaEU().vratiNapomenuVrstaEuRacuna(odobrenje.VrstaEURacuna));
                }

                // reverse charge sa materijala ako je na materijalu R1 pottretno za b2g i EU
                if (PodaciOTvrtci.objektUSustavuPDVa && mat.stopaPDV == 0 && mat.materijal.PoreznaGrupaObject != null && !string.IsNullOrEmpty(mat.materijal.PoreznaGrupaObject.NapomenaNaRacunu))
                {
                    imaPosebanDioUDokumentu = true;
                    itemTaxCategory = taxCatStandard((decimal)mat.stopaPDV, mat.neoporezivo, mat.materijal.PoreznaGrupaObject.NapomenaNaRacunu);
                    HRTaxSubtotalType tozeroRate = new HRTaxSubtotalType();
                    tozeroRate.TaxableAmount = new TaxableAmountType()
                    {
                        Value = Konstante.zaokruziEracun(iznosBezPorezaBezRabata),
                        currencyID = CurrencyIdEur
                    };
                    iznosZaDjelovanjeUdkjasniVat += iznosBezPorezaBezRabata;
                    tozeroRate.TaxAmount = new TaxAmountType()
                    {
                        Value = Konstante.zaokruziEracun(decimal.Zero),
                        currencyID = CurrencyIdEur
                    };

                    tozeroRate.HRTaxCategory = taxCatStandardHr(decimal.Zero, true, mat.materijal.PoreznaGrupaObject.NapomenaNaRacunu);
                    sveStopePorezaHrTag.Add(tozeroRate);
                }
                #region sifra

                creditNoteLineType.Item.ClassifiedTaxCategory = new TaxCategoryType[] { itemTaxCategory };
                creditNoteLineType.Item.Name = new NameType1() { Value = mat.materijal.MaterijalOpis };

                // Profiles P10 and P4 accept items without a KPD code. Any other profile aborts
                // the whole method at the first material missing one, so nothing is saved and
                // xmlOdobrenje stays null.
                if (((IdentifierType)xmlDocObje.ProfileID).Value != "P10" && ((IdentifierType)xmlDocObje.ProfileID).Value != "P4" && string.IsNullOrEmpty(mat.materijal.KpdSifra))
                {
                    Konstante.porukaUpozorenja(String.Format("KPD šifra artikla {0}:{1} je prazna!", mat.materijal.MaterijalID, mat.materijal.MaterijalOpis));
                    return false;
                }
                else
                {
                    if (!String.IsNullOrEmpty(mat.materijal.KpdSifra))
                    {

                        // A KPD code, when present, is written as a commodity classification with
                        // listID "CG".
                        ItemClassificationCodeType praznaKategorija = new ItemClassificationCodeType() { Value = mat.materijal.KpdSifra, listID = "CG" };
                        CommodityClassificationType comodity = new CommodityClassificationType() { ItemClassificationCode = praznaKategorija };
                        creditNoteLineType.Item.CommodityClassification = new CommodityClassificationType[] { comodity };
                    }
                }
                #endregion

                #endregion

                listaCreditNoteLine.Add(creditNoteLineType);
            }
            #endregion

            #region industriski primjer
            // When the fee is not a document charge, it appears as one extra line instead. Its
            // quantity is the fee divided by the unit fee valid on the document date: a 0.50 fee
            // at 0.10 per piece gives 5 pieces, priced at 0.10 with a line amount of 0.50.
            if (povratnaNaknada != 0 && !povratnuStaviKaoTrosakUdoc)
            {
                //ITEM DODATAK FIKTIVNI
                xmlDocObje.LineCountNumeric = new LineCountNumericType() { Value = materijali.Count() + radovi.Count() + 1 };
                CreditNoteLineType fiktivniIndustrijskiRazred = new CreditNoteLineType();
                #region ID i kolicina
                fiktivniIndustrijskiRazred.ID = new IDType() { Value = (redniBrojStavkeKojaSeIspisujeNaRacunu++).ToString(), };
                fiktivniIndustrijskiRazred.CreditedQuantity = new CreditedQuantityType()
                {
                    Value = Konstante.zaokruziEracun((decimal)(povratnaNaknada / Konstante.povratnaNaknadaPojedinacno(odobrenje.datum))),
                    unitCode = vratiJedinicuMjereZaEUNormu("kom")
                };
                #endregion

                #region poreske zasyebne varijable i LineExtensionAmount
                decimal iznosBezPorezaBezRabata = (decimal)povratnaNaknada;
                #endregion

                #region osnovna svota stavke LineExtensionAmount
                fiktivniIndustrijskiRazred.LineExtensionAmount = new LineExtensionAmountType()
                {
                    Value = Konstante.zaokruziEracun(iznosBezPorezaBezRabata),
                    currencyID = CurrencyID(odobrenje.datum)
                };
                #endregion

                #region Price
                fiktivniIndustrijskiRazred.Price = new PriceType()
                {
                    PriceAmount = new PriceAmountType()
                    {
                        Value = (decimal)Konstante.povratnaNaknadaPojedinacno(odobrenje.datum),
                        currencyID = CurrencyID(odobrenje.datum),
                    },
                    BaseQuantity = new BaseQuantityType()
                    {
                        unitCode = vratiJedinicuMjereZaEUNormu("kom"),
                        Value = Konstante.zaokruziEracun(decimal.One)
                    }
                };
                #endregion

                #region iteminformation
                fiktivniIndustrijskiRazred.Item = new ItemType();
                // FIJEKTIVNA SIFRA I EXEMPLAR RAZLOG SA PORETZNOM GRUPOM 22.22.19 kpd

                fiktivniIndustrijskiRazred.Item.SellersItemIdentification = new ItemIdentificationType() { ID = new IDType() { Value = Konstante.HR_POVRATNA_SIFRA_ARTIKLA_FIKTIVNA } };
                // The fee line is exempt with the fee labels, and it becomes reverse charge on EU
                // invoices without VAT, matching the material and work lines.
                TaxCategoryType porNaknada = taxCatZeroRateVanSustavaPDVa(Konstante.HR_POVRATNA_HR_hastag_natpis, Konstante.HR_POVRATNA_HR_eracun_bez_hastaga);
                if (FormIzborVrsteRacunaEU.EUracunBezPDVa(odobrenje.VrstaEURacuna))
                {
                    porNaknada =  taxCatZeroRateReverseCharge(new FormIzborVrsteRacunaEU().vratiNapomenuVrstaEuRacuna(odobrenje.VrstaEURacuna));
                }
                fiktivniIndustrijskiRazred.Item.ClassifiedTaxCategory = new TaxCategoryType[] { porNaknada };
                fiktivniIndustrijskiRazred.Item.Name = new NameType1() { Value = Konstante.povratnaNaknadaLabeleRacun };

                // The fee line always carries this fixed KPD code with listID "CG", so it never
                // triggers the missing-code check.
                ItemClassificationCodeType povratnaSifrakategorija = new ItemClassificationCodeType() { Value = "22.22.19", listID = "CG" };
                CommodityClassificationType povratnaSifraComodity = new CommodityClassificationType() { ItemClassificationCode = povratnaSifrakategorija };
                fiktivniIndustrijskiRazred.Item.CommodityClassification = new CommodityClassificationType[] { povratnaSifraComodity };

                #endregion

                listaCreditNoteLine.Add(fiktivniIndustrijskiRazred);
            }
            #endregion

            #region iteriranje radovi
            // Ensures only the first motor vehicle tax work shifts money into the charge totals.
            // Every such work is left out of the lines.
            bool posebniPorezPrebacenUTrosak = false;
            foreach (var rad in radovi)
            {
                if (provjeriAkoJePosebniPorezNaMotornaVozila(rad.rad.Opis, rad.rad.PoreznaGrupaObject))
                {
                    if (posebniPorezPrebacenUTrosak)
                        continue;
                    posebniPorezPrebacenUTrosak = true;
                    // Moves the PPMV amount out of the line total into the charge total, creating
                    // ChargeTotalAmount from zero when the fee branch left it unset. For example,
                    // a LineExtensionAmount of 300.00 with PPMV 50.00 becomes 250.00, and
                    // ChargeTotalAmount goes from 0.50 to 50.50.
                    xmlDocObje.LegalMonetaryTotal.LineExtensionAmount = new LineExtensionAmountType()
                    {
                        Value = xmlDocObje.LegalMonetaryTotal.LineExtensionAmount.Value - prviRadSaPoreznomStopom,
                        currencyID = CurrencyIdEur
                    };
                    xmlDocObje.LegalMonetaryTotal.ChargeTotalAmount = new ChargeTotalAmountType()
                    {
                        Value = (xmlDocObje.LegalMonetaryTotal.ChargeTotalAmount == null ? decimal.Zero : xmlDocObje.LegalMonetaryTotal.ChargeTotalAmount.Value) + prviRadSaPoreznomStopom,
                        currencyID = CurrencyIdEur
                    };
                    continue;
                }

                CreditNoteLineType creditNoteLineType = new CreditNoteLineType();

                #region ID i kolicina
                creditNoteLineType.ID = new IDType() { Value = (redniBrojStavkeKojaSeIspisujeNaRacunu++).ToString(), };
                creditNoteLineType.CreditedQuantity = new CreditedQuantityType()
                {
                    Value = Konstante.zaokruziEracun((decimal)rad.Kolicina),
                    unitCode = vratiJedinicuMjereZaEUNormu(rad.JedinicaMjere)
                };
                #endregion

                #region poreske zasyebne varijable i LineExtensionAmount
                // Unlike materials, the work net amount subtracts no fee share: gross with VAT and
                // discount divided by 1 plus the rate.
                decimal iznosBezPorezaBezRabata = (decimal)(rad.CijenaUkupnoSPDViPopustom / (1 + (rad.stopaPDV / 100)));
                decimal iznosRabataIzracunat = ((decimal)(-1)) * (decimal)(rad.CijenaUkupnoSPDViPopustom / (1 + (rad.stopaPDV / 100)) - rad.CijenaUkupno);
                #endregion

                #region osnovna svota stavke LineExtensionAmount
                creditNoteLineType.LineExtensionAmount = new LineExtensionAmountType()
                {
                    Value = Konstante.zaokruziEracun(iznosBezPorezaBezRabata),
                    currencyID = CurrencyID(odobrenje.datum)
                };
                #endregion
                #region Rabat AllowanceCharge
                // The discount allowance mirrors the material one, with CijenaUkupno as the base
                // and Popust as the multiplier.
                if (!(rad.Popust == 0))
                {
                    creditNoteLineType.AllowanceCharge = new AllowanceChargeType[]{
                        new AllowanceChargeType()
                        {
                            AllowanceChargeReason = new AllowanceChargeReasonType[]{
                                new AllowanceChargeReasonType()
                                {
                                    Value = "Popust na stavku"
                                }
                            },
                            ChargeIndicator = new ChargeIndicatorType() { Value = false },
                            BaseAmount = new BaseAmountType() { Value = Konstante.zaokruziEracun((decimal)rad.CijenaUkupno), currencyID = CurrencyID(odobrenje.datum) },
                            MultiplierFactorNumeric = new MultiplierFactorNumericType() { Value = Konstante.zaokruziEracun((decimal)rad.Popust) },
                            Amount = new AmountType2() { Value = Konstante.zaokruziEracun(iznosRabataIzracunat), currencyID = CurrencyID(odobrenje.datum) }
                        }
                    };
                }
                #endregion
                #region Price
                // Unit price and per-unit discount fall back to zero for a zero quantity, as for
                // materials.
                creditNoteLineType.Price = new PriceType()
                {
                    PriceAmount = new PriceAmountType()
                    {
                        Value = (decimal)rad.Kolicina == decimal.Zero ? decimal.Zero : Konstante.zaokruziEracun((iznosBezPorezaBezRabata) / (decimal)rad.Kolicina),
                        currencyID = CurrencyID(odobrenje.datum),
                    },
                    AllowanceCharge = (rad.Popust == 0 ? null : new AllowanceChargeType[]{
                    new AllowanceChargeType()
                        {
                            AllowanceChargeReason = new AllowanceChargeReasonType[]{
                                new AllowanceChargeReasonType(){ Value = "Popust na stavku"}
                            },
                            ChargeIndicator = new ChargeIndicatorType() { Value = false },
                            Amount = new AmountType2(){Value=(decimal)rad.Kolicina==decimal.Zero ? decimal.Zero: Konstante.zaokruziEracun(iznosRabataIzracunat/(decimal)rad.Kolicina), currencyID=CurrencyID(odobrenje.datum)},
                            BaseAmount = new BaseAmountType(){Value=Konstante.zaokruziEracun((decimal)rad.CijenaPojedinacno), currencyID=CurrencyID(odobrenje.datum)}}}),
                    BaseQuantity = new BaseQuantityType()
                    {
                        unitCode = vratiJedinicuMjereZaEUNormu(rad.JedinicaMjere),
                        Value = Konstante.zaokruziEracun(decimal.One)
                    }
                };
                #endregion

                #region iteminformation
                creditNoteLineType.Item = new ItemType();
                creditNoteLineType.Item.SellersItemIdentification = new ItemIdentificationType() { ID = new IDType() { Value = rad.RadID.ToString() } };

                // The same category rules as for materials apply to works, including the EU
                // reverse-charge override.
                TaxCategoryType itemTaxCategory = PodaciOTvrtci.objektUSustavuPDVa ? taxCatStandard((decimal)rad.stopaPDV, false, "") : taxCatZeroRateVanSustavaPDVa(PodaciOTvrtci.R2oznakaText, Konstante.HR_E);
                if (FormIzborVrsteRacunaEU.EUracunBezPDVa(odobrenje.VrstaEURacuna))
                {
                    itemTaxCategory = taxCatZeroRateReverseCharge(new FormIzborVrsteRacunaEU().vratiNapomenuVrstaEuRacuna(odobrenje.VrstaEURacuna));
                }
                // reverse charge sa materijala ako je na materijalu R1 pottretno za b2g i EU
                if (PodaciOTvrtci.objektUSustavuPDVa && rad.stopaPDV == 0 && rad.rad.PoreznaGrupaObject != null && !string.IsNullOrEmpty(rad.rad.PoreznaGrupaObject.NapomenaNaRacunu))
                {
                    imaPosebanDioUDokumentu = true;
                    itemTaxCategory = taxCatStandard((decimal)rad.stopaPDV, rad.neoporezivo, rad.rad.PoreznaGrupaObject.NapomenaNaRacunu);
                    HRTaxSubtotalType tozeroRate = new HRTaxSubtotalType();
                    tozeroRate.TaxableAmount = new TaxableAmountType()
                    {
                        Value = Konstante.zaokruziEracun(iznosBezPorezaBezRabata),
                        currencyID = CurrencyIdEur
                    };
                    iznosZaDjelovanjeUdkjasniVat += iznosBezPorezaBezRabata;
                    tozeroRate.TaxAmount = new TaxAmountType()
                    {
                        Value = Konstante.zaokruziEracun(decimal.Zero),
                        currencyID = CurrencyIdEur
                    };

                    tozeroRate.HRTaxCategory = taxCatStandardHr(decimal.Zero, true, rad.rad.PoreznaGrupaObject.NapomenaNaRacunu);
                    sveStopePorezaHrTag.Add(tozeroRate);
                }


                //Dodaj kategorije poreza za item//provjeri da li je clan u sustavu pdvab
                creditNoteLineType.Item.ClassifiedTaxCategory = new TaxCategoryType[] { itemTaxCategory };



                #region sifra

                creditNoteLineType.Item.Name = new NameType1() { Value = rad.rad.Opis };

                // Works follow the same KPD rule as materials: outside P10 and P4, the first work
                // without a code aborts with a warning and false.
                if (((IdentifierType)xmlDocObje.ProfileID).Value != "P10" && ((IdentifierType)xmlDocObje.ProfileID).Value != "P4" && string.IsNullOrEmpty(rad.rad.KpdSifra))
                {
                    Konstante.porukaUpozorenja(String.Format("KPD šifra usluge {0}:{1} je prazna!", rad.rad.RadID, rad.rad.Opis));
                    return false;
                }
                else
                {
                    if (!string.IsNullOrEmpty(rad.rad.KpdSifra))
                    {

                        ItemClassificationCodeType praznaKategorija = new ItemClassificationCodeType() { Value = rad.rad.KpdSifra, listID = "CG" };
                        CommodityClassificationType comodity = new CommodityClassificationType() { ItemClassificationCode = praznaKategorija };
                        creditNoteLineType.Item.CommodityClassification = new CommodityClassificationType[] { comodity };
                    }
                }
                #endregion
                #endregion

                listaCreditNoteLine.Add(creditNoteLineType);
            }
            #endregion

            #region povratna naknada i posebni porez HrTag xmldot - dio 
            // Extension totals are written only when a non-VAT company, a fee, the motor vehicle
            // tax or a noted zero-rate line set the flag. Otherwise HRTaxTotal stays empty.
            if(imaPosebanDioUDokumentu)
            {
                #region ukupna svota poreza po stopama u dokumentu - dio
                // Uses the same rounded tax sum as the standard TaxTotal, without passing it
                // through zaokruziEracun again.
                posebanDioUbl.HRTaxTotal.TaxAmount = new TaxAmountType()
                {
                    Value = ukupnoIznosPorezaZaokruzeno,
                    currencyID = CurrencyIdEur
                };
                posebanDioUbl.HRLegalMonetaryTotal = new HRMonetaryTotalType()
                {
                    TaxExclusiveAmount = new TaxExclusiveAmountType()
                    {
                        currencyID = CurrencyIdEur,
                        Value = Konstante.zaokruziEracun(iznosZaDjelovanjeUdkjasniVat)
                    },
                    OutOfScopeOfVATAmount = new OutOfScopeOfVATAmountType()
                    {
                        currencyID = CurrencyIdEur,
                        Value = povratnaNaknadaIznosHrTag
                    },

                };
                posebanDioUbl.HRTaxTotal.HRTaxSubtotal = sveStopePorezaHrTag.ToArray();
                #endregion
            }

            #endregion


            // Document-level charges are attached only if the fee or motor vehicle tax blocks
            // added at least one.
            if (ukupnoIskazanaDodatnaSmanjenjaIliUvecanja != null && ukupnoIskazanaDodatnaSmanjenjaIliUvecanja.Count() > 0)
            {
                xmlDocObje.AllowanceCharge = ukupnoIskazanaDodatnaSmanjenjaIliUvecanja.ToArray();
            }

            // The built lines replace the placeholder array set at the start.
            xmlDocObje.CreditNoteLine = listaCreditNoteLine.ToArray();

            // Attachments are added after all content, using the report viewer path of the
            // original invoice and the calling form.
            DodajPriloge(xmlDocObje, pathDoOriginalnogRacunaIzReportViewera, form);

            // Either flag sends the document to SpremiSamoXmlCreditNote, which decides whether to
            // save it and sets xmlOdobrenje. With neither flag, the built document is discarded
            // and the method returns false.
            if (spremiXmlRacunUdatoteku | vratiSamoXmlRacun)
            {

                return SpremiSamoXmlCreditNote(xmlDocObje, form, spremiXmlRacunUdatoteku, vratiSamoXmlRacun, out xmlOdobrenje);
            }
            else
            {
                return false;
            }
        }

    }
}
