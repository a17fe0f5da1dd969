/*
 * Builds a UBL-style invoice for one hospitality bill, then either saves or returns the XML, or
 * sends it through posaljiPrekoFina. The bill and its items come from RacunUgostiteljstvoManager,
 * and SetirajZajednickeElemente fills the common header. It also supplies the hrfisk20 extension
 * object and the customer used when sending. Linked delivery notes, the offer and any reversed
 * invoice become document references. Taxes split into PNP and VAT build the standard subtotals
 * and totals, with extra HR extension totals when tourist tax or PNP is present. Item lines follow
 * with a cent-level rounding correction and an optional deposit line, and any failure before
 * attachments returns without saving or sending.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using eRacun;
using AlmeNix.Fiskalizacija;
using System.Windows.Forms;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel.Security;
using System.ServiceModel;
using System.Xml.Schema;
using log4net.Core;

namespace AlmeNix.eRacunB2G {
	public partial class eRacunB2G {
		/// <summary>
		/// The two XML flags choose between saving or returning the XML and sending it, and
		/// ponovnoSlanje is passed on to SetirajZajednickeElemente. On every early return, whether
		/// from a missing KPD code or an exception, xmlInvoice stays null and nothing is sent.
		/// </summary>
		public void PosaljiRacunUg(long racunId, Form form, out string xmlInvoice, out RacunUgostiteljstvo racun, bool spremiXmlRacunUdatoteku = false,
			bool vratiSamoXmlRacun = false, bool ponovnoSlanje = false, string pathDoOriginalnogRacunaIzReportViewera = "", bool povratnuStaviKaoTrosakUdoc = true) {
			// Collects document-level allowances and charges, and the only entry ever added is the
			// PNP charge built further down.
			var allowanceCharges = new List<AllowanceChargeType>();
			xmlInvoice = null;
			var rm = new RacunUgostiteljstvoManager();
			racun = rm.vratiRacun(racunId, Konstante.connString);

			// sop holds the bill's items, and every later loop reads the same sequence, so line
			// count, tax sums and rounding correction all refer to the same items.
			var sop = rm.vratiPostavkeRacuna(racunId, true);

			InvoiceType invoice = new InvoiceType();

			HRFISK20DataType hrfisk20;
			Stranka stranka;
			SetirajZajednickeElemente(invoice, racun, ponovnoSlanje, out hrfisk20, out stranka);

			bool imaHrTag = false;
			var vdum = new VrstaDokumentaUgostiteljstvoManager();
			// Each linked delivery note is turned into a reference whose number is built by
			// vratiBrojRacuna from its serial number, premises mark, device mark and year.
			if (vdum.provjeriVezuOtpremniceIRacuna(racun.ID, Konstante.ponudaVrstaDokumentaOtpremnica, out long[] idOtpremnice)) {
				List<eRacun.DocumentReferenceType> dorl = new List<DocumentReferenceType>();
				foreach (long oid in idOtpremnice) {
					var otp = vdum.vratiDokument(oid, Konstante.connString);
					var otpRef = FiskalizacijaHRV.vratiBrojRacuna(otp.redniBroj.ToString(), otp.oznakaPoslovnogProstora,
						otp.oznakaNaplatnogUredjaja, otp.datum.Year, true);
					DocumentReferenceType dr = new DocumentReferenceType {
						ID = new IDType {
							Value = otpRef
						},
						DocumentType = new DocumentTypeType {
							Value = "Otpremnica"
						}
					};
					dorl.Add(dr);
				}
				invoice.DespatchDocumentReference = new DocumentReferenceType[] { dorl.FirstOrDefault() };
			}
			// A linked offer becomes the originator reference, numbered the same way as the
			// delivery notes.
			if (vdum.provjeriVezuDokumentaIRacuna(racun.ID, Konstante.ponudaVrstaDokumentaPonuda, out long idponude)) {
				var pon = vdum.vratiDokument(idponude, Konstante.connString);
				var ponRef = FiskalizacijaHRV.vratiBrojRacuna(pon.redniBroj.ToString(), pon.oznakaPoslovnogProstora,
					pon.oznakaNaplatnogUredjaja, pon.datum.Year, true);
				DocumentReferenceType dr = new DocumentReferenceType {
					ID = new IDType {
						Value = ponRef
					},
					DocumentType = new DocumentTypeType {
						Value = "Ponuda"
					}
				};
				invoice.OriginatorDocumentReference = new DocumentReferenceType[] { dr };
			}

			// When this bill reverses another one, the reversed bill's number, date and print time
			// (formatted as HH:mm:ss) go into a billing reference. Its number is built with false
			// as the last argument, unlike the delivery-note and offer references.
			if (rm.RacunJeStornoNekgDrugogRacuna(racun.ID, out long idStorniranogRacuna)) {
				var rac = rm.vratiRacun(idStorniranogRacuna, Konstante.connString);
				BillingReferenceType brt = new BillingReferenceType();
				IDType invoiceRef = new IDType();
				invoiceRef.Value = FiskalizacijaHRV.vratiBrojRacuna(rac.redniBroj.ToString(), rac.oznakaPoslovnogProstora,
						rac.oznakaNaplatnogUredjaja, rac.datum.Year, false);
				IssueDateType storniranRacunIssueDate = new IssueDateType {
					Value = rac.datum
				};

				IssueTimeType storniranradcunIssueTime = new IssueTimeType() {
					Value = rac.DatumIspisa.ToString("HH:mm:ss")
				};

				DocumentReferenceType invoiceDocumentReferenceDT = new DocumentReferenceType {
					ID = invoiceRef,
					IssueDate = storniranRacunIssueDate,
					IssueTime = storniranradcunIssueTime
				};
				brt.InvoiceDocumentReference = invoiceDocumentReferenceDT;

				invoice.BillingReference = new BillingReferenceType[] { brt };
			}

			SetirajTipPoslovnogProcesaHR_T_1(invoice, racun, null);

			LineReferenceType slr = new LineReferenceType();
			// This single empty line stands only until the built line list replaces it at the end
			// of the try block. When building fails, the method returns before the invoice is
			// used.
			invoice.InvoiceLine = new InvoiceLineType[] {
				new InvoiceLineType()
			};
			// Counts only the bill's items, and is raised by one when the deposit line is
			// appended.
			invoice.LineCountNumeric = new LineCountNumericType {
				Value = sop.Count()
			};

			// If several untaxed tax groups carry a note, the last one in item order wins. A
			// non-empty note later forces the reverse-charge category on every item line and on
			// zero-rate subtotals.
			string napomenaNaRacunu = "";
			foreach (var s in sop) {
				if (!string.IsNullOrEmpty(s.normativ.poreznaGrupaObject.NapomenaNaRacunu) && s.normativ.poreznaGrupaObject.Neoporezivo) {
					napomenaNaRacunu = s.normativ.poreznaGrupaObject.NapomenaNaRacunu;
				}
			}

			// Any exception while building amounts or lines is logged and shown, and the invoice
			// is neither saved nor sent.
			try {
				var pnpBezDepozita = 0d;
				// pnpBezDepozita is treated everywhere below as the returnable-packaging amount.
				// It is removed from the total before the tax split, added back to the line
				// extension amount, and gets its own zero-tax subtotal and its own invoice line.
				var p = IspisUgostiteljstvo.vratiPoreze(sop, out pnpBezDepozita);

				var imaBoravisnu = false;
				double boravisnaKolicina = 0;

				// Items recognised as tourist tax by name set imaBoravisnu, and their svota values
				// are summed into the out-of-scope amount for the HR extension.
				foreach (var s in sop) {
					if (provjeriBoravisnu(s.naziv)) {
						Konstante.loggerAlmeNix.Debug("boravisna=" + imaBoravisnu);
						imaBoravisnu = true;
						boravisnaKolicina += s.svota;
					}
				}
				// Taxes are split from the bill total minus the deposit amount. For example, a
				// total of 110.00 with 0.30 of deposit splits 109.70.
				List<Porez> porezi = p.vratiPorezeUListi((decimal)racun.ukupno - (decimal)pnpBezDepozita, out decimal ukupanPorez);
				var pdv = 0d;
				var osnovica_pdv = 0d;
				var pnp = 0d;
				var osnovica_pnp = 0d;
				var ukupnaOporezivaVrijednost = 0d;
				decimal stopa_pnp = 0;

				// Taxes whose name matches the PNP translation feed the PNP sums and rate, and
				// every other tax is summed as VAT. If several PNP entries exist, the rate kept is
				// the last one seen.
				foreach (var porez in porezi) {
					if (porez.naziv == Konstante.GetTranslation("PNP")) {
						stopa_pnp = porez.stopa;
						pnp += (double)porez.iznos;
						osnovica_pnp += (double)porez.osnovica;
					} else {
						pdv += (double)porez.iznos;
						osnovica_pdv += (double)porez.osnovica;
					}
				}
				// Used only by the tourist-tax HR total, where the tourist-tax amount is
				// subtracted from it.
				ukupnaOporezivaVrijednost = osnovica_pdv + osnovica_pnp;

				List<TaxTotalType> TaxTotal = new List<TaxTotalType>();
				List<TaxSubtotalType> TaxSubtotal = new List<TaxSubtotalType>();

				// Inside the VAT system there is one subtotal per non-PNP tax, and both amounts
				// are first rounded half away from zero to two places, so 12.345 becomes 12.35.
				if (PodaciOTvrtci.objektUSustavuPDVa) {
					foreach (var porez in porezi) {
						if (porez.naziv != Konstante.PNP) {
							var taxableAmount = Math.Round(porez.osnovica, 2, MidpointRounding.AwayFromZero);
							var taxAmount = Math.Round(porez.iznos, 2, MidpointRounding.AwayFromZero);
							TaxSubtotalType TaxSubtotal1 = new TaxSubtotalType();
							TaxSubtotal1.TaxableAmount = new TaxableAmountType() {
								Value = taxableAmount.zaokruziEracun(),
								currencyID = CurrencyID(racun.datum)
							};
							TaxSubtotal1.TaxAmount = new TaxAmountType() {
								Value = taxAmount.zaokruziEracun(),
								currencyID = CurrencyID(racun.datum)
							};

							// The zero-rate category is chosen in priority order: EU invoice type
							// note, then an untaxed tax-group note, then the deductible or
							// released labels, else the standard category at 0 %.
							if (porez.stopa == decimal.Zero) {
								if (!PodaciOTvrtci.objektUSustavuPDVa) {
									TaxSubtotal1.TaxCategory = taxCatZeroRateVanSustavaPDVa(PodaciOTvrtci.R2oznakaText, "");
								} else {
									if (racun.VrstaEURacuna > 0) {
										TaxSubtotal1.TaxCategory = taxCatZeroRateReverseCharge(new FormIzborVrsteRacunaEU().vratiNapomenuVrstaEuRacuna(racun.VrstaEURacuna));
									} else if (!string.IsNullOrEmpty(napomenaNaRacunu)) {
										TaxSubtotal1.TaxCategory = taxCatZeroRateReverseCharge(napomenaNaRacunu);
									} else {
										Konstante.loggerAlmeNix.Debug("p.naziv=" + porez.naziv + " comparing with " + Konstante.GetTranslation("VAT_LABEL_DEDUCTIBLE") + ", res=" + (porez.naziv == Konstante.GetTranslation("VAT_LABEL_DEDUCTIBLE") || porez.naziv == Konstante.GetTranslation("VAT_LABEL_VAT_RELEASED")));
										// Deductible or released VAT gets the out-of-VAT zero
										// category, plus the tourist-tax exemption reason when the
										// bill contains tourist tax.
										if (porez.naziv == Konstante.GetTranslation("VAT_LABEL_DEDUCTIBLE") || porez.naziv == Konstante.GetTranslation("VAT_LABEL_VAT_RELEASED")) {
											TaxSubtotal1.TaxCategory = taxCatZeroRateVanSustavaPDVa("");
											if (imaBoravisnu) {
												TaxSubtotal1.TaxCategory.TaxExemptionReason = new TaxExemptionReasonType[] { new TaxExemptionReasonType() {
													Value = Konstante.HR_N_BORAVISNA_hast_tag_sa_opisom
												} };
											}
										} else {
											// A zero rate under any other label gets the category its lines carry.
											TaxSubtotal1.TaxCategory = taxCatStandard(porez.stopa);
										}
									}
								}
							} else {
								// Any non-zero rate is written as category S with that rate under
								// the standard VAT scheme.
								TaxSubtotal1.TaxCategory = new TaxCategoryType() {
									ID = new IDType() {
										Value = "S"
									},
									Percent = new PercentType1() {
										Value = porez.stopa
									},
									TaxScheme = TaxSchemeStandardUSustavuPDVa
								};
							}
							TaxSubtotal.Add(TaxSubtotal1);
						}
					}
				} else {
					// Outside the VAT system the whole bill total is one subtotal with zero tax
					// and the R2 note.
					var TaxSubtotal1 = new TaxSubtotalType();
					TaxSubtotal1.TaxableAmount = new TaxableAmountType() {
						Value = ((decimal)racun.ukupno).zaokruziEracun(),
						currencyID = CurrencyID(racun.datum)
					};
					TaxSubtotal1.TaxAmount = new TaxAmountType() {
						Value = decimal.Zero,
						currencyID = CurrencyID(racun.datum)
					};
					TaxSubtotal1.TaxCategory = taxCatZeroRateVanSustavaPDVa(PodaciOTvrtci.R2oznakaText);
					TaxSubtotal.Add(TaxSubtotal1);
				}

				// The deposit amount gets its own zero-tax subtotal so that its value is not lost
				// from the tax breakdown.
				if (pnpBezDepozita != 0) {
					/* Iznos PNPa koji povezujemo kao povratnu ambalažu */
					var TaxSubtotal2 = new TaxSubtotalType();
					TaxSubtotal2.TaxableAmount = new TaxableAmountType() {
						Value = ((decimal)pnpBezDepozita).zaokruziEracun(),
						currencyID = CurrencyID(racun.datum)
					};
					TaxSubtotal2.TaxAmount = new TaxAmountType() {
						Value = decimal.Zero,
						currencyID = CurrencyID(racun.datum)
					};
					TaxSubtotal2.TaxCategory = taxCatZeroRateVanSustavaPDVa(Konstante.HR_POVRATNA_HR_hastag_natpis);
					TaxSubtotal.Add(TaxSubtotal2);
				}
				// LineExtension is the VAT base plus the deposit, ChargeTotal is PNP, TaxExclusive
				// adds PNP, and TaxInclusive adds VAT. With base 80.00, deposit 0.10, PNP 3.00 and
				// VAT 20.00, these come to 80.10, 3.00, 83.10 and 103.10. Payable is taken
				// directly from the bill total rather than summed.
				invoice.LegalMonetaryTotal = new MonetaryTotalType {
					LineExtensionAmount = new LineExtensionAmountType {
						Value = ((decimal)(osnovica_pdv + pnpBezDepozita)).zaokruziEracun(),
						currencyID = CurrencyID(racun.datum)
					},
					ChargeTotalAmount = new ChargeTotalAmountType {
						Value = ((decimal)pnp).zaokruziEracun(),
						currencyID = CurrencyID(racun.datum)
					},
					TaxExclusiveAmount = new TaxExclusiveAmountType {
						Value = ((decimal)(osnovica_pdv + pnpBezDepozita + pnp)).zaokruziEracun(),
						currencyID = CurrencyID(racun.datum)
					},
					TaxInclusiveAmount = new TaxInclusiveAmountType {
						Value = ((decimal)(osnovica_pdv + pnpBezDepozita + pdv + pnp)).zaokruziEracun(),
						currencyID = CurrencyID(racun.datum)
					},
					PrepaidAmount = new PrepaidAmountType {
						Value = decimal.Zero.zaokruziEracun(),
						currencyID = CurrencyID(racun.datum)
					},
					PayableAmount = new PayableAmountType {
						Value = ((decimal)racun.ukupno).zaokruziEracun(),
						currencyID = CurrencyID(racun.datum)
					}
				};

				// A PNP subtotal lists the PNP amount as taxable with zero tax under the PNP
				// category, after the deposit subtotal.
				if (osnovica_pnp != 0) {
					var TaxSubtotal2 = new TaxSubtotalType();
					TaxSubtotal2.TaxableAmount = new TaxableAmountType() {
						Value = ((decimal)pnp).zaokruziEracun(),
						currencyID = CurrencyID(racun.datum)
					};
					TaxSubtotal2.TaxAmount = new TaxAmountType() {
						Value = decimal.Zero,
						currencyID = CurrencyID(racun.datum)
					};
					TaxSubtotal2.TaxCategory = taxCatPnp(true);
					TaxSubtotal.Add(TaxSubtotal2);
				}
				// The HR tax total object is always created, but its subtotals and tax amount are
				// filled only when imaHrTag becomes true.
				hrfisk20.HRTaxTotal = new HRTaxTotalType();
				List<HRTaxSubtotalType> hrTaxSubtotal = new List<HRTaxSubtotalType>();
				// With tourist tax, each VAT-scheme subtotal that is not exempt (E) is copied in
				// EUR under a tourist-tax HR category, and one HR:N subtotal carries the summed
				// tourist-tax amount. The HR tax-exclusive amount is the taxable total minus that
				// amount. For example, 100.00 taxable with 5.00 tourist tax gives 95.00 exclusive
				// and 5.00 out of scope.
				if (imaBoravisnu) {
					imaHrTag = true;
					foreach (TaxSubtotalType TaxSubtotal1 in TaxSubtotal) {
						if (TaxSubtotal1.TaxCategory.TaxScheme.ID.Value == VatId && TaxSubtotal1.TaxCategory.ID.Value != "E") {
							var hrTaxSubtotal1 = new HRTaxSubtotalType();
							hrTaxSubtotal1.TaxableAmount = new TaxableAmountType() { //finaHR01
								Value = ((AmountType)TaxSubtotal1.TaxableAmount).Value,
								currencyID = CurrencyIdEur
							};
							hrTaxSubtotal1.TaxAmount = new TaxAmountType() { //finaHR02
								Value = ((AmountType)TaxSubtotal1.TaxAmount).Value,
								currencyID = CurrencyIdEur
							};
							hrTaxSubtotal1.HRTaxCategory = taxCatBoravisnaPdvHrTag(TaxSubtotal1.TaxCategory);
							hrTaxSubtotal.Add(hrTaxSubtotal1);
						}
					}
					var hrTaxSubtotal3 = new HRTaxSubtotalType();
					hrTaxSubtotal3.TaxableAmount = new TaxableAmountType() { //finaHR01
						Value = ((decimal)boravisnaKolicina).zaokruziEracun(),
						currencyID = CurrencyIdEur
					};
					hrTaxSubtotal3.TaxAmount = new TaxAmountType() { //finaHR02
						Value = decimal.Zero.zaokruziEracun(),
						currencyID = CurrencyIdEur
					};
					hrTaxSubtotal3.HRTaxCategory = taxCatHrNeoporezivo(Konstante.HR_N_BORAVISNA_hast_tag_sa_opisom, "HR:N");
					hrTaxSubtotal.Add(hrTaxSubtotal3);

					hrfisk20.HRTaxTotal.HRTaxSubtotal = hrTaxSubtotal.ToArray();
					var hrmonetary = new HRMonetaryTotalType();
					hrmonetary.TaxExclusiveAmount = new TaxExclusiveAmountType {
						currencyID = CurrencyIdEur,
						Value = ((decimal)ukupnaOporezivaVrijednost - hrTaxSubtotal3.TaxableAmount.Value).zaokruziEracun()
					};
					hrmonetary.OutOfScopeOfVATAmount = new OutOfScopeOfVATAmountType {
						currencyID = CurrencyIdEur,
						Value = hrTaxSubtotal3.TaxableAmount.Value
					};
					hrfisk20.HRLegalMonetaryTotal = hrmonetary;
				}

				AllowanceChargeType allowanceChargePNP = null;
				// With PNP, the VAT subtotal copies are made here only when the tourist-tax branch
				// has not already made them, so they never appear twice. The PNP HR subtotal is
				// always appended.
				if (pnp != 0d) {
					if (!imaHrTag) {
						imaHrTag = true;
						decimal pdv1 = 0;
						foreach (TaxSubtotalType TaxSubtotal1 in TaxSubtotal) {
							if (TaxSubtotal1.TaxCategory.TaxScheme.ID.Value == VatId && TaxSubtotal1.TaxCategory.ID.Value != "E") {
								var hrTaxSubtotal1 = new HRTaxSubtotalType();
								hrTaxSubtotal1.TaxableAmount = new TaxableAmountType() { //finaHR01
									Value = ((AmountType)TaxSubtotal1.TaxableAmount).Value,
									currencyID = CurrencyIdEur
								};
								hrTaxSubtotal1.TaxAmount = new TaxAmountType() { //finaHR02
									Value = ((AmountType)TaxSubtotal1.TaxAmount).Value,
									currencyID = CurrencyIdEur
								};
								hrTaxSubtotal1.HRTaxCategory = taxCatPnpPdvHrTag(TaxSubtotal1.TaxCategory);
								pdv1 += ((AmountType)TaxSubtotal1.TaxAmount).Value;
								hrTaxSubtotal.Add(hrTaxSubtotal1);
							}
						}
					}
					var hrTaxSubtotal2 = new HRTaxSubtotalType();
					hrTaxSubtotal2.TaxableAmount = new TaxableAmountType() { //finaHR01
						Value = ((decimal)pnp).zaokruziEracun(),
						currencyID = CurrencyIdEur
					};
					hrTaxSubtotal2.TaxAmount = new TaxAmountType() { //finaHR02
						Value = decimal.Zero.zaokruziEracun(),
						currencyID = CurrencyIdEur
					};
					hrTaxSubtotal2.HRTaxCategory = taxCatPnpHrTag();
					hrTaxSubtotal.Add(hrTaxSubtotal2);

					// When both tourist tax and PNP are present, this HR monetary total replaces
					// the one set for tourist tax, leaving the VAT base as exclusive and PNP as
					// out of scope.
					var hrmonetary = new HRMonetaryTotalType();
					hrmonetary.TaxExclusiveAmount = new TaxExclusiveAmountType {
						currencyID = CurrencyIdEur,
						Value = ((decimal)osnovica_pdv).zaokruziEracun()
					};
					hrmonetary.OutOfScopeOfVATAmount = new OutOfScopeOfVATAmountType {
						currencyID = CurrencyIdEur,
						Value = hrTaxSubtotal2.TaxableAmount.Value
					};
					hrfisk20.HRLegalMonetaryTotal = hrmonetary;

					// The document-level charge records PNP as base times rate, for example a base
					// of 100.00 at factor 3 with an amount of 3.00. It is exempt category E under
					// the VAT scheme.
					var allowanceCharge = new AllowanceChargeType();
					allowanceCharge.AllowanceChargeReason = new AllowanceChargeReasonType[] {
						new AllowanceChargeReasonType {
							Value = Konstante.HR_PNP_eracun
						}
					};

					allowanceCharge.ChargeIndicator = new ChargeIndicatorType {
						Value = true
					};
					allowanceCharge.BaseAmount = new BaseAmountType {
						Value = ((decimal)osnovica_pnp).zaokruziEracun(),
						currencyID = CurrencyIdEur
					};
					allowanceCharge.MultiplierFactorNumeric = new MultiplierFactorNumericType {
						Value = stopa_pnp
					};
					allowanceCharge.Amount = new AmountType2 {
						Value = ((decimal)pnp).zaokruziEracun(),
						currencyID = CurrencyIdEur
					};
					allowanceCharge.TaxCategory = new TaxCategoryType[] {
						new TaxCategoryType {
							ID = new IDType {
								Value = "E"
							},
							Name = new NameType1 {
								Value = Konstante.HR_PNP_HR_eracun_bez_hastaga
							},
							Percent = new PercentType1 {
								Value = decimal.Zero
							},
							TaxExemptionReason = new TaxExemptionReasonType[] {
								new TaxExemptionReasonType {
									Value = "Porez na potrošnju"
								}
							},
							TaxScheme = new TaxSchemeType {
								ID = new IDType {
									Value = VatId
								}
							}
						}
					};
					allowanceChargePNP = allowanceCharge;
					allowanceCharges.Add(allowanceChargePNP);
				}
				// The HR subtotal array is assigned again here so that it includes the PNP entries
				// appended after the tourist-tax branch set it.
				if (imaHrTag) { //proglasen true u prethodne dvije if-ice (ne ide u else!)
					hrfisk20.HRTaxTotal.HRTaxSubtotal = hrTaxSubtotal.ToArray();
					hrfisk20.HRTaxTotal.TaxAmount = new TaxAmountType {
						Value = ((decimal)pdv).zaokruziEracun(),
						currencyID = CurrencyIdEur
					};
				}
				// One tax total holds every standard subtotal, and its tax amount is VAT only,
				// with PNP excluded.
				TaxTotalType TaxTotal1 = new TaxTotalType();
				TaxTotal1.TaxSubtotal = TaxSubtotal.ToArray();
				TaxTotal1.TaxAmount = new TaxAmountType() { //finaR02
					Value = ((decimal)pdv).zaokruziEracun(),
					currencyID = CurrencyID(racun.datum)
				};
				TaxTotal.Add(TaxTotal1);

				invoice.TaxTotal = TaxTotal.ToArray();

				int invoiceLineID = 1;
				var ils = new List<InvoiceLineType>();

				var imaPnp = false;
				var brPnp = 0;
				decimal uk = 0;
				// Each item's net amount is its svota minus the deposit fee, divided by one plus
				// both rates. For example, 12.50 at 25 % VAT and 3 % PNP gives 12.50 / 1.28 =
				// 9.765625 before rounding. The rounded net amounts are summed, and items carrying
				// PNP are counted.
				foreach (var s in sop) {
					decimal novaCijena = ((decimal)((s.svota - s.povratnaNaknadaIznos) / (1 + s.stopaPDV / 100 + s.stopaPNP / 100))).zaokruziEracun();
					uk += novaCijena.zaokruziEracun();
					if (s.stopaPNP != 0) {
						imaPnp = true;
						brPnp++;
					}
				}
				// razlika is the rounding gap between the summed rounded line amounts and the VAT
				// base. A positive value means the lines exceed the base.
				var razlika = uk.zaokruziEracun() - ((decimal)osnovica_pdv).zaokruziEracun();
				var rjesavajOdmahRazliku = false;
				if (razlika != 0) {
					// Because razlika is non-zero here, the denominator is positive, so this is
					// true exactly when at least one item carries PNP. For example, 2 PNP items
					// and a gap of 0.03 give 2 / 3, which is greater than zero.
					if (((decimal)brPnp / Math.Abs(razlika * 100)) > 0) { //ovo je inace 100 pise u jednadzbi
						rjesavajOdmahRazliku = true;
					}
				}

				// Each eligible item moves razlika one cent toward zero and its line amount by the
				// same cent, until the gap is closed. Items are eligible when PNP is present, or
				// when they are taxable. For example, a gap of +0.02 takes 0.01 off each of the
				// first two eligible lines. A gap larger than the number of eligible items in
				// cents stays partly open.
				foreach (var s in sop) {
					decimal korekcija = 0;
					if (razlika != 0) {
						if (rjesavajOdmahRazliku || ((s.stopaPNP != 0 || !imaPnp) && !s.neoporezivo)) {
							if (razlika > 0) {
								korekcija = -0.01M;
								razlika += korekcija;
							}
							else if (razlika < 0) {
								korekcija = 0.01M;
								razlika += korekcija;
							}
						}
					}
					InvoiceLineType il = new InvoiceLineType {
						ID = new IDType {
							Value = (invoiceLineID++).ToString()
						}, //finaRbrStavka formatiranje InvoiceLine Broj stavke

						InvoicedQuantity = new CreditQuantityType {
							Value = ((decimal)s.kolicina).zaokruziEracun(),
							unitCode = vratiJedinicuMjereZaEUNormu(s.jedicaMjere)
						},
					};

					// The net of price times quantity is taken before discount, and the net of
					// svota after discount plus the cent correction. Their difference is the
					// discount. For example, price 10, quantity 2, svota 18 at 25 % VAT give 16.00
					// and 14.40, a discount of 1.60, and finaM of 8.00.
					var cijenaZaJedinicuBezPorezaIPovratneNaknade = (decimal)((s.cijena * s.kolicina - s.povratnaNaknadaIznos) / (1 + s.stopaPDV / 100 + s.stopaPNP / 100));
					var cijenaBezPreracuna = (decimal)((s.svota - s.povratnaNaknadaIznos) / (1 + s.stopaPDV / 100 + s.stopaPNP / 100)) + korekcija;
					var finaImaGledatDaLiIzacucatU4Oznaku_razlika = -1 * (cijenaBezPreracuna - cijenaZaJedinicuBezPorezaIPovratneNaknade);
					var finaImaGledatDaLiIzacucatU4Oznaku_osnovica = cijenaZaJedinicuBezPorezaIPovratneNaknade;

					var finaM = (decimal)s.kolicina == decimal.Zero ? decimal.Zero : finaImaGledatDaLiIzacucatU4Oznaku_osnovica / (decimal)s.kolicina;

					il.LineExtensionAmount = new LineExtensionAmountType {
						Value = (cijenaBezPreracuna).zaokruziEracun(), //finaD
						currencyID = CurrencyID(racun.datum)
					};

					AllowanceChargeType allowanceCharge = null;
					AllowanceChargeType allowanceChargeBY = null;

					// A discounted item gets a line-level allowance with the undiscounted net as
					// base, the discount percentage as factor and the net difference as amount.
					if (s.popust != 0) {
						var allowanceCharge2 = new AllowanceChargeType();
						allowanceCharge2.AllowanceChargeReason = new AllowanceChargeReasonType[] {
								new AllowanceChargeReasonType{
									Value = "Popust na stavku"
								}
							};
						allowanceCharge2.ChargeIndicator = new ChargeIndicatorType {
							Value = false
						};
						allowanceCharge2.BaseAmount = new BaseAmountType {
							Value = finaImaGledatDaLiIzacucatU4Oznaku_osnovica.zaokruziEracun(), //finaN (opcionalno)
							currencyID = CurrencyID(racun.datum)
						};
						allowanceCharge2.MultiplierFactorNumeric = new MultiplierFactorNumericType { //finaA za normative (opcionalno)
							Value = ((decimal)s.popust).zaokruziEracun()
						};

						allowanceCharge2.Amount = new AmountType2 { //finaV
							Value = finaImaGledatDaLiIzacucatU4Oznaku_razlika.zaokruziEracun(),
							currencyID = CurrencyID(racun.datum)
						};

						allowanceChargeBY = allowanceCharge2;
					}

					List<AllowanceChargeType> AllowanceCharge = new List<AllowanceChargeType>();
					if (allowanceChargeBY != null)
						AllowanceCharge.Add(allowanceChargeBY);
					if (allowanceCharge != null)
						AllowanceCharge.Add(allowanceCharge);
					if (AllowanceCharge.Count > 0)
						il.AllowanceCharge = AllowanceCharge.ToArray();
					// The unit price and the per-unit discount both divide by quantity and fall
					// back to zero for zero quantity. The unit price is recomputed after all lines
					// are built.
					il.Price = new PriceType {
						PriceAmount = new PriceAmountType {
							Value = ((decimal)s.kolicina == decimal.Zero ? decimal.Zero : ((cijenaBezPreracuna) / (decimal)s.kolicina).zaokruziEracun()),
							currencyID = CurrencyID(racun.datum)
						}, //finaF
						AllowanceCharge = s.popust == 0 ? null : new AllowanceChargeType[] {
						new AllowanceChargeType{
							AllowanceChargeReason = new AllowanceChargeReasonType[]{
								new AllowanceChargeReasonType{
									Value="Popust na stavku"
								}
							},
							ChargeIndicator = new ChargeIndicatorType {
								Value=false
							},
							Amount = new AmountType2{
								Value = ((decimal)s.kolicina==decimal.Zero ? decimal.Zero : (finaImaGledatDaLiIzacucatU4Oznaku_razlika / (decimal)s.kolicina).zaokruziEracun()),
								currencyID = CurrencyID(racun.datum)
							},
							BaseAmount = new BaseAmountType{
								Value = finaM.zaokruziEracun(),
								currencyID = CurrencyID(racun.datum)
							}
						} },

						BaseQuantity = new BaseQuantityType {
							unitCode = vratiJedinicuMjereZaEUNormu(s.jedicaMjere),
							Value = decimal.One.zaokruziEracun()
						}
					};

					il.Item = new ItemType();
					il.Item.SellersItemIdentification = new ItemIdentificationType {
						ID = new IDType {
							Value = s.sifraNormativa.ToString()
						}
					};

					string napomena = "";

					// Tourist tax is recognised here from the normativ name, while the earlier
					// flag used the item name, and it adds the tourist-tax note to the category.
					if (provjeriBoravisnu(s.normativ.naziv)) {
						napomena = Konstante.HR_N_BORAVISNA_hast_tag_sa_opisom;
					}

					// The category is chosen in order: standard (or out-of-VAT outside the
					// system), then EU invoice without VAT, then the untaxed tax-group note, with
					// each later rule overriding the earlier ones.
					var tc = PodaciOTvrtci.objektUSustavuPDVa ? taxCatStandard((decimal)s.stopaPDV, s.neoporezivo, napomena) : taxCatZeroRateVanSustavaPDVa("");

					if (FormIzborVrsteRacunaEU.EUracunBezPDVa(racun.VrstaEURacuna)) {
						tc = taxCatZeroRateReverseCharge(new FormIzborVrsteRacunaEU().vratiNapomenuVrstaEuRacuna(racun.VrstaEURacuna));
					}

					if (!string.IsNullOrEmpty(napomenaNaRacunu)) {
						tc = taxCatZeroRateReverseCharge(napomenaNaRacunu);
					}

					il.Item.ClassifiedTaxCategory = new TaxCategoryType[] {
						tc
					};
					il.Item.Name = new NameType1 {
						Value = s.naziv
					};
					/* KPD - Klasifikacija proizvoda */
					if (((eRacun.IdentifierType)invoice.ProfileID).Value != "P10" && ((eRacun.IdentifierType)invoice.ProfileID).Value != "P4" && string.IsNullOrEmpty(s.normativ.KpdSifra)) {
						Konstante.porukaUpozorenja(string.Format("KPD šifra normativa {0}:{1} je prazna!", s.normativ.id, s.normativ.naziv));
						return;
					}
					// A present KPD code is written as a commodity classification with list ID CG,
					// whatever the profile.
					if (!string.IsNullOrEmpty(s.normativ.KpdSifra)) {
						var itemClassificationCode = new ItemClassificationCodeType();
						itemClassificationCode.listID = "CG";
						itemClassificationCode.Value = s.normativ.KpdSifra;
						var CommodityClassification = new CommodityClassificationType {
							ItemClassificationCode = itemClassificationCode
						};
						il.Item.CommodityClassification = new CommodityClassificationType[] { CommodityClassification };
					}
					ils.Add(il);
				}

				foreach (var il in ils) {
					// This overwrites the unit price set above with line total over quantity using
					// zaokruzi rather than zaokruziEracun, with the same zero-quantity guard.
					il.Price.PriceAmount.Value = il.InvoicedQuantity.Value == decimal.Zero ? decimal.Zero : ((il.LineExtensionAmount.Value / il.InvoicedQuantity.Value)).zaokruzi();
				}

				// The deposit line is appended after the unit-price pass, so its price stays the
				// fixed unit fee for the bill date. Its quantity is the deposit amount divided by
				// that fee, for example 0.30 / 0.10 gives 3 pieces.
				if (pnpBezDepozita != 0) {
					invoice.LineCountNumeric = new LineCountNumericType {
						Value = sop.Count() + 1
					};

					var il = new InvoiceLineType {
						ID = new IDType {
							Value = (invoiceLineID++).ToString()
						}, //finaRbrStavka formatiranje InvoiceLine Broj stavke

						InvoicedQuantity = new CreditQuantityType {
							Value = ((decimal)(pnpBezDepozita / Konstante.povratnaNaknadaPojedinacno(racun.datum))).zaokruziEracun(),
							unitCode = vratiJedinicuMjereZaEUNormu("kom")
						},
					};

					var uk2 = (decimal)pnpBezDepozita;

					il.LineExtensionAmount = new LineExtensionAmountType {
						Value = (uk2).zaokruziEracun(), //finaD
						currencyID = CurrencyID(racun.datum)
					};

					il.Price = new PriceType {
						PriceAmount = new PriceAmountType {
							Value = (decimal)Konstante.povratnaNaknadaPojedinacno(racun.datum),
							currencyID = CurrencyID(racun.datum)
						}, //finaF

						BaseQuantity = new BaseQuantityType {
							unitCode = vratiJedinicuMjereZaEUNormu("kom"),
							Value = decimal.One.zaokruziEracun()
						}
					};

					il.Item = new ItemType();
					il.Item.SellersItemIdentification = new ItemIdentificationType {
						ID = new IDType {
							Value = Konstante.HR_POVRATNA_SIFRA_ARTIKLA_FIKTIVNA
						}
					};

					//U ovom slucaju za povratnu naknadu cu staviti kao da nema poreza jer je to fiktivni artikal i to je rusenje ambalaze koja nema porez
					var tc = taxCatZeroRateVanSustavaPDVa(Konstante.HR_POVRATNA_HR_hastag_natpis);

					// As on item lines, an EU invoice without VAT replaces the deposit note
					// category with the reverse-charge one.
					if (FormIzborVrsteRacunaEU.EUracunBezPDVa(racun.VrstaEURacuna)) {
						tc = taxCatZeroRateReverseCharge(new FormIzborVrsteRacunaEU().vratiNapomenuVrstaEuRacuna(racun.VrstaEURacuna));
					}

					il.Item.ClassifiedTaxCategory = new TaxCategoryType[] {
						tc
					};

					il.Item.Name = new NameType1 {
						Value = Konstante.povratnaNaknadaLabeleRacun
					};

					ils.Add(il);
				}

				// The list is never null, so this adds the PNP charge only when one was built.
				if (allowanceCharges != null && allowanceCharges.Count() > 0) {
					invoice.AllowanceCharge = allowanceCharges.ToArray();
				}
				invoice.InvoiceLine = ils.ToArray();
			} catch (Exception ex) {
				Konstante.loggerAlmeNix.Error("Posalji e racun ug error: ", ex);
				Konstante.porukaUpozorenja("eRačun nije izrađen: " + ex.Message);
				return;
			}

			// Attachments are added only after every amount and line has been built without error.
			DodajPriloge(invoice, pathDoOriginalnogRacunaIzReportViewera, form);

			// Either flag makes the method only save or return the XML. Otherwise the invoice is
			// sent with the customer, the bill's number parts, year and date, and its ID cast to
			// int.
			if (spremiXmlRacunUdatoteku || vratiSamoXmlRacun) {
				SpremiSamoXml(invoice, form, spremiXmlRacunUdatoteku, vratiSamoXmlRacun, out xmlInvoice);
			} else {
				posaljiPrekoFina(invoice, stranka, form, racun.redniBroj.ToString(), racun.oznakaPoslovnogProstora, racun.oznakaNaplatnogUredjaja,
					racun.datum.Year, racun.datum, (int)racun.ID, out xmlInvoice);
			}
		}
	}
}
