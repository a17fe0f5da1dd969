using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Management;
using System.ServiceModel;
using System.Windows.Forms;
using System.Xml;
using AlmeNix.Fiskalizacija;


namespace AlmeNix.eRacunB2G
{
	public partial class eRacunB2G
	{
		/// <summary>
		/// Fills the header, seller, buyer, payment and extension data shared by every credit note;
		/// hrFisk and stranka are returned so the caller can extend or reuse them.
		/// </summary>
		private void SetirajZajednickeElemente(eRacun.CreditNoteType creditNote, FiskalRacun racun, bool ponovnoSlanje, out eRacun.HRFISK20DataType hrFisk, out Stranka stranka)
		{
			//Naznačavanje profila poslovanja koji se koristi za Račun za gotovinska plaćanja R-1, potrebno je podesiti dokument kao slijedi:
			//ProfileID = P10
			//BillingReference sa InvoiceDocumentReference kao: ID = [oznaka računa koji je Knjižno odobren] i IssueDate[Datum izdavanja računa koji je Knjižno odobren]
			creditNote.ProfileID = new eRacun.ProfileIDType { Value = "P10" };
			creditNote.BillingReference = new[] {
				 new eRacun.BillingReferenceType {
					 InvoiceDocumentReference = new eRacun.DocumentReferenceType {
							ID = new eRacun.IDType { Value = FiskalizacijaHRV.vratiBrojRacuna(racun.redniBroj.ToString(), racun.oznakaPoslovnogProstora, racun.oznakaNaplatnogUredjaja, racun.datum.Year, false) },
							IssueDate = new eRacun.IssueDateType { Value = racun.datum }
						}
					}
				};

			// The credit note ID is built from the same values as the billing reference above, so
			// the credit note carries the referenced invoice's number.
			creditNote.ID = new eRacun.IDType { Value = FiskalizacijaHRV.vratiBrojRacuna(racun.redniBroj.ToString(), racun.oznakaPoslovnogProstora, racun.oznakaNaplatnogUredjaja, racun.datum.Year, false) };

			// A resend is marked as a copy so the receiver can tell it from the first delivery.
			creditNote.CopyIndicator = new eRacun.CopyIndicatorType { Value = ponovnoSlanje };
			creditNote.IssueDate = new eRacun.IssueDateType { Value = racun.datum };
			// Only the time of day is written; the date comes from racun.datum, which may differ
			// from the print date.
			creditNote.IssueTime = new eRacun.IssueTimeType { Value = racun.DatumIspisa.ToString("HH:mm:ss") };
			creditNote.CreditNoteTypeCode = new eRacun.CreditNoteTypeCodeType { Value = "381" };
			creditNote.DocumentCurrencyCode = new eRacun.DocumentCurrencyCodeType { Value = CurrencyIdEur };

			creditNote.PaymentTerms = new eRacun.PaymentTermsType { //1..1
				Note = new [] {  //1..1
					new eRacun.NoteType { Value = "Molimo vas račun uplatiti do datuma dospijeća. Ovaj račun se ujedno smatra i opomenom o neplaćanju istekom datuma dospijeća plaćanja." },
					new eRacun.NoteType { Value = "Nakon isteka roka plaćanja zadržavamo pravo zaračunavanja zakonskih zateznih kamata." }
				}
			};

			var napomeneNaRacunu = new List<eRacun.NoteType>(); //1..*

			// The note is split on the separator with empty entries kept, so consecutive
			// separators give empty notes.
			if (!string.IsNullOrEmpty(racun.Napomena))
			{
				string[] lista = racun.Napomena.Split(new[] { Konstante.separator }, StringSplitOptions.None);
				foreach (string s in lista)
				{
					napomeneNaRacunu.Add(new eRacun.NoteType { Value = s });
				}
			}

			#region Add operator

			// The operator is always appended as the last note, even when there are no other
			// notes.
			Zaposleni zaposleni = new ZaposleniManager().vratiZaposlenog(racun.ZaposleniID);
			napomeneNaRacunu.Add(new eRacun.NoteType { Value = "Oznaka operatera: " + zaposleni.Ime + " " + zaposleni.Prezime });

			#endregion

			creditNote.Note = napomeneNaRacunu.ToArray();

			creditNote.CustomizationID = vratiIdentifikatorSpecifikacije(racun.datum);

			eRacun.SupplierPartyType supplierParty = new eRacun.SupplierPartyType();
			var companyId = new eRacun.CompanyIDType { Value = PodaciOTvrtci.FISKAL_OIB };
			var partyLegalEntity = new eRacun.PartyLegalEntityType();
			// Trim is called before the empty check, so a null napomenaVelikiZTD throws rather
			// than being skipped.
			if (!string.IsNullOrEmpty(PodaciOTvrtci.napomenaVelikiZTD.Trim()))
			{
				partyLegalEntity.CompanyLegalForm = new eRacun.CompanyLegalFormType { Value = PodaciOTvrtci.napomenaVelikiZTD.Trim() }; //R BT-33
			}
			partyLegalEntity.CompanyID = companyId; //R BT-30
			partyLegalEntity.RegistrationName = new eRacun.RegistrationNameType { Value = PodaciOTvrtci.Naziv };

			supplierParty.Party = new eRacun.PartyType();
			supplierParty.Party.PartyLegalEntity = new [] {	partyLegalEntity //1..*
			};

			supplierParty.Party.PartyName = new[] { new eRacun.PartyNameType { //0..*
				Name = new eRacun.NameType1 { Value = PodaciOTvrtci.Naziv }			
			}};

			supplierParty.Party.PartyTaxScheme = new[]
				{
					new eRacun.PartyTaxSchemeType { //1..*
						// Within the VAT system the seller tax ID gets the HR prefix and the
						// standard scheme; outside it, the bare OIB with the FRE scheme.
						CompanyID = new eRacun.CompanyIDType { Value = PodaciOTvrtci.objektUSustavuPDVa ? ("HR" + PodaciOTvrtci.FISKAL_OIB) : PodaciOTvrtci.FISKAL_OIB },
						TaxScheme = PodaciOTvrtci.objektUSustavuPDVa ? TaxSchemeStandardUSustavuPDVa : TaxSchemeFRE_VanSustavaPDVa, //R BT-6
					}
				};

			supplierParty.Party.EndpointID = new eRacun.EndpointIDType { Value = PodaciOTvrtci.FISKAL_OIB, schemeID = "9934" }; //najjednostavnije....

			eRacun.StreetNameType streetName = new eRacun.StreetNameType { Value = PodaciOTvrtci.AdresaIKucniBrojIDodatak };
			eRacun.CountryType country = new eRacun.CountryType {
				Name = new eRacun.NameType1 { Value = "HRVATSKA" },
				IdentificationCode = new eRacun.IdentificationCodeType { Value = "HR" } //R BT-40 BT-55
			};
			eRacun.CityNameType cityName = new eRacun.CityNameType { Value = PodaciOTvrtci.Grad };
			eRacun.PostalZoneType postalZone = new eRacun.PostalZoneType { Value = PodaciOTvrtci.Posta };
			supplierParty.Party.PostalAddress = new eRacun.AddressType {
				StreetName = streetName, //R BT-35
				Country = country,
				CityName = cityName,
			};

			supplierParty.Party.Contact = VratiEmailProdavatelja();

			eRacun.ContactType sellerContact = new eRacun.ContactType(); //0..1
			sellerContact.Name = new eRacun.NameType1 { Value = (zaposleni.Ime + " " + zaposleni.Prezime).Trim() }; //0..1
			sellerContact.ID = new eRacun.IDType { Value = zaposleni.OIB };

			supplierParty.SellerContact = sellerContact;

			creditNote.AccountingSupplierParty = supplierParty;

			stranka = new StrankaManager().vratiFizicku(racun.StrankaID);
			Posta posta = new PosteManager().vratiPostuPoID(stranka.Posta);

			eRacun.CustomerPartyType customerParty = new eRacun.CustomerPartyType();
			var partyLegalEntityStranke = new eRacun.PartyLegalEntityType();
			partyLegalEntityStranke.RegistrationName = new eRacun.RegistrationNameType { Value = stranka.Naziv };
			partyLegalEntityStranke.CompanyID = new eRacun.CompanyIDType { Value = stranka.OIB }; //BT-46

			customerParty.Party = new eRacun.PartyType();
			customerParty.Party.PartyName = new [] {
					new eRacun.PartyNameType {
						Name = new eRacun.NameType1 { Value = stranka.Naziv }
				}
			};

			customerParty.Party.PartyLegalEntity = new [] { partyLegalEntityStranke }; //1..*

			customerParty.Party.PartyTaxScheme = new[] {
				new eRacun.PartyTaxSchemeType { //1..*
					// The customer tax ID is always prefixed with HR and always uses the standard
					// VAT scheme, whatever the customer's own VAT status.
					CompanyID = new eRacun.CompanyIDType { Value = "HR" + stranka.OIB	}, //R BT-48//0..1
					TaxScheme = TaxSchemeStandardUSustavuPDVa,  //1..1
				}
			};

			eRacun.StreetNameType streetNameStranke = new eRacun.StreetNameType { Value = stranka.Ulica + " " + stranka.KucniBroj };
			eRacun.CountryType countryStranke = new eRacun.CountryType {
				Name = new eRacun.NameType1 { Value = "HRVATSKA" },
				IdentificationCode = new eRacun.IdentificationCodeType { Value = "HR" }
			};
			eRacun.CityNameType cityNameStranke = new eRacun.CityNameType { Value = posta.Ime };
			eRacun.PostalZoneType postalZoneStranke = new eRacun.PostalZoneType { Value = posta.Broj };
			customerParty.Party.PostalAddress = new eRacun.AddressType {
				Country = countryStranke,
				CityName = cityNameStranke,
				StreetName = streetNameStranke,
			};

			string schemeID = "9934";
			customerParty.Party.EndpointID = new eRacun.EndpointIDType { Value = stranka.OIB, schemeID = schemeID };
			// The customer endpoint keeps scheme 9934 with the OIB even when a GLN exists, because
			// the endpoint is built before this branch; the GLN with scheme 0088 goes only into
			// the delivery location.
			if (!string.IsNullOrEmpty(stranka.GLN))
			{
				schemeID = "0088";
				creditNote.Delivery = new[] {
					new eRacun.DeliveryType {
						DeliveryLocation = new eRacun.LocationType1() {
							ID = new eRacun.IDType { Value = stranka.GLN, schemeID = schemeID }
						}
					}
				};
			}

			if (!string.IsNullOrEmpty(stranka.SifraPoslovneJedinice))
			{
				customerParty.Party.PartyIdentification = new eRacun.PartyIdentificationType[] { //0..*
					new eRacun.PartyIdentificationType { //0..1
						// The composite identifier joins scheme 9934, the customer OIB and the
						// HR99 business-unit code with colons, e.g. OIB 12345678901 and unit 05
						// give "9934:12345678901::HR99:05".
						ID = new eRacun.IDType { Value = "9934:"+ stranka.OIB + "::HR99:"+stranka.SifraPoslovneJedinice } //BT-47
					}
				};
			}

			// Email1 takes precedence; with both addresses empty the customer gets no contact
			// element.
			if (!string.IsNullOrEmpty(stranka.Email1))
			{
				customerParty.Party.Contact = new eRacun.ContactType //1..1
				{
					ElectronicMail = new eRacun.ElectronicMailType { Value = stranka.Email1 } //R BT-43
				};
			}
			else if (!string.IsNullOrEmpty(stranka.Email2))
			{
				customerParty.Party.Contact = new eRacun.ContactType //1..1
				{
					ElectronicMail = new eRacun.ElectronicMailType { Value = stranka.Email2 } //R BT-43
				};
			}

			creditNote.AccountingCustomerParty = customerParty;

			#region PaymentMeans

			eRacun.PaymentMeansType paymentMeans = new eRacun.PaymentMeansType();

			if (!string.IsNullOrEmpty(racun.racunUpute))
			{
				paymentMeans.InstructionNote = new[] { new eRacun.InstructionNoteType { Value = racun.racunUpute } };
			}

			//Payment models (Modeli plaćanja): 
			//48 - Placanje karticom 
			//30 - Kreditni prijenos
			//10 - Gotovina u blagajni 

			var id = "30";
			// Virman, card and cash map to 30, 48 and 10; any other payment method falls back to
			// 30, credit transfer.
			if (racun.NacinPlacanja == Konstante.nacinaPlacanjaVIRMAN)
				id = "30";
			else if (System.Linq.Enumerable.Contains<string>(Konstante.naciniPlacanjaKartice, racun.NacinPlacanja))
				id = "48";
			else if (racun.NacinPlacanja == Konstante.nacinaPlacanjaGotovina)
				id = "10";
			paymentMeans.PaymentMeansCode = new eRacun.PaymentMeansCodeType { Value = id }; //BT-81 R
			paymentMeans.PayeeFinancialAccount = new eRacun.FinancialAccountType() {//0..1 
				ID = new eRacun.IDType { Value = PodaciOTvrtci.IBAN_cisti }, //0..1 OB BT-84
				Name = new eRacun.NameType1 { Value = "IBAN" } //0..1
			};

			//Poziv na broj
			string ugovoreniDioCijeli;
			// Returns the computed part and gives back the agreed part through the out parameter;
			// both are joined with a space into the payment reference.
			string ostvareniDio = Konstante.izracunajIVratiPozivNaBrojZaModel00((int)racun.redniBroj, (int)racun.Godina, out ugovoreniDioCijeli, false); //ostvareni i ugovoreni dio
			paymentMeans.PaymentID = new[] { //BT-83
				new eRacun.PaymentIDType { Value = ugovoreniDioCijeli + " " + ostvareniDio }
			};

			creditNote.PaymentMeans = new eRacun.PaymentMeansType[] { paymentMeans };
	
			#endregion

			//Radi hrvatskih specifičnosti potrebnih za ESPD potrebno je dodati element UBLExtensions kao samo zaglavlje koje se u većini slučajeva se ne koristi, a inače je u njemu prilagođeni dodatak u element ExtensionContent 

			hrFisk = new eRacun.HRFISK20DataType();
			//Element koji se ne pamti u bazi jer nije moguće ponovno dohvatiti iste podatke temeljem kojih se obračunao PDV, a to je kompliciranije. 
			//Ako se u ime sustava daju evidentirati još neki elementi u nizu, također treba implementirati ExtensionContentType dodatak
			//Treba dodati i element: HRObracunPDVPoNaplatiType
			var hrObracun = vratiHrObracun();
			// VAT-on-collection data is attached only when the seller is in the VAT system and a
			// value was returned; otherwise hrFisk stays empty but is still wrapped in the
			// extension below.
			if (hrObracun != null && PodaciOTvrtci.objektUSustavuPDVa) hrFisk.HRObracunPDVPoNaplati = hrObracun;

			eRacun.ExtensionContentType extensionContent = new eRacun.ExtensionContentType();
			extensionContent.Item = hrFisk;

			eRacun.UBLExtensionType ubl = new eRacun.UBLExtensionType();
			ubl.ExtensionContent = extensionContent;
			// The UBL extension is assigned last, after every other field, so the Croatian HRFISK
			// data sits at the end of the extension sequence; the XSD has no xs:any at this point,
			// so an element placed elsewhere fails validation.
			creditNote.UBLExtensions = new[] { ubl }; // Hrvatsku specifičnost je potrebno staviti na kraju nakon svih niza od UBLExtensions pa nadalje jer XSD schema ne sadrži „xs:any” na ovom mjestu
		}

		/// <summary>
		/// Picks the business process profile. Order of precedence: a referenced invoice forces
		/// P10, then an order number gives P3, then a contract gives P1; otherwise
		/// racun.PoslovniProces, or P99 when that is empty.
		/// </summary>
		private void SetirajTipPoslovnogProcesaHR_T_1(eRacun.InvoiceType invoice, FiskalRacun racun, FiskalRacun odobrenje = null)
		{
			//Naznačavanje profila poslovanja koji je po dogovoru sa kupcem:
			invoice.ProfileID = new eRacun.ProfileIDType { Value = "P99:Po dogovoru s kupcem" };
			//Poslovni proces Javni nabava (elektr. narudžba, e-naruč.)
			//Ako je potrebno naznačiti poslovni proces Javna nabava (R- 3) koristi se ovakva naznaka: ProfileID = P3 te element OrderReference sa ID = [oznaka narudžbenice]
			//Poslovni proces Ugovaranje ili elektronska nabava
			//Ako je potrebno naznačiti poslovni proces Ugovaranje ili elektronska nabava koristi se ovakva naznaka: ProfileID = P1 te DocumentReference sa DocumentType = „Ugovor“ i ID = [oznaka ugovora]
			if (!string.IsNullOrEmpty(racun.PoslovniProces)) invoice.ProfileID = new eRacun.ProfileIDType { Value = racun.PoslovniProces };

			// When a credited invoice is passed, its number and date become the billing reference
			// and any order or contract data is ignored.
			if (odobrenje != null)
			{
				invoice.ProfileID = new eRacun.ProfileIDType { Value = "P10" };
				invoice.BillingReference = new[] {
					 new eRacun.BillingReferenceType {
						 InvoiceDocumentReference = new eRacun.DocumentReferenceType {
								ID = new eRacun.IDType { Value = FiskalizacijaHRV.vratiBrojRacuna(odobrenje.redniBroj.ToString(), odobrenje.oznakaPoslovnogProstora, odobrenje.oznakaNaplatnogUredjaja, odobrenje.datum.Year, false) },
								IssueDate = new eRacun.IssueDateType { Value = odobrenje.datum }
							}
						}
					};
			} else if (!string.IsNullOrEmpty(racun.narudzbenicaOznaka)) {
				invoice.ProfileID = new eRacun.ProfileIDType { Value = "P3" };
				eRacun.OrderReferenceType orderReference = new eRacun.OrderReferenceType
				{
					ID = new eRacun.IDType { Value = racun.narudzbenicaOznaka }
				};
				invoice.OrderReference = orderReference;

			}	else if (!string.IsNullOrEmpty(racun.ugovorOznaka)) {
				invoice.ProfileID = new eRacun.ProfileIDType { Value = "P1" };
				eRacun.DocumentReferenceType documentReference = new eRacun.DocumentReferenceType
				{
					DocumentType = new eRacun.DocumentTypeType { Value = "Ugovor" },
					ID = new eRacun.IDType { Value = racun.ugovorOznaka }
				};
				invoice.ContractDocumentReference = new[] { documentReference };
			}
		}

		/// <summary>
		/// Asks whether to attach PDFs, copies the chosen files into the folder for sent
		/// attachments and embeds them together with the rendered invoice PDF.
		/// </summary>
		private void DodajPriloge(eRacun.InvoiceType invoice, string pathDoOriginalnogRacunaIzReportViewera, Form form)
		{
			form.Cursor = Cursors.Default;
			string[] additionalAttachmentPath = null;
			List<eRacun.DocumentReferenceType> documentReference1;
			if (Konstante.porukaUpozorenjaYes_No("Želite li dodati prilog uz e-račun u PDF formatu?", true, "DA", "NE") == DialogResult.OK)
			{
				OpenFileDialog openFileDialog = new OpenFileDialog();
				openFileDialog.Multiselect = true;
				openFileDialog.Title = "Izaberite jedan ili više PDF priloga";
				openFileDialog.Filter = "(*.pdf)|*.pdf";
				openFileDialog.DefaultExt = "pdf";

				if (openFileDialog.ShowDialog((IWin32Window)form) == DialogResult.OK)
				{
					additionalAttachmentPath = openFileDialog.FileNames;
					string pathZaPrilogPoslanogRacuna = VratiPathZaPoslanePriloge(invoice.IssueDate.Value);
					for (int index = 0; index < additionalAttachmentPath.Length; ++index)
					{
						// Copy names are prefixed with the invoice ID, slashes turned into dashes,
						// and have diacritics replaced and spaces removed; the copy overwrites an
						// existing file of the same name.
						string str = Path.Combine(pathZaPrilogPoslanogRacuna, invoice.ID.Value.Replace("/", "-") + "_" + Utils.zamijeniSumnike(Path.GetFileName(additionalAttachmentPath[index])).Replace(" ", ""));
						File.Copy(additionalAttachmentPath[index], str, true);
						// The path is replaced with the copy's path so the embedded file name
						// matches the stored copy.
						additionalAttachmentPath[index] = str;
					}
				}
			}
			List<eRacun.DocumentReferenceType> documentReferenceList = new List<eRacun.DocumentReferenceType>();

			// The rendered invoice comes first in the attachment list, ahead of the user's files.
			if (!string.IsNullOrEmpty(pathDoOriginalnogRacunaIzReportViewera))
			{
				byte[] numArray = File.ReadAllBytes(pathDoOriginalnogRacunaIzReportViewera);
				documentReference1 = documentReferenceList;
				documentReference1.Add(DodajPrilog(pathDoOriginalnogRacunaIzReportViewera, numArray));
			}

			if (additionalAttachmentPath != null && additionalAttachmentPath.Length != 0)
			{
				foreach (string prilog in additionalAttachmentPath)
				{
					byte[] numArray = File.ReadAllBytes(prilog);
					documentReference1 = documentReferenceList;
					documentReference1.Add(DodajPrilog(prilog, numArray));
				}
			}

			// The element is set only when there is at least one attachment, so an empty list
			// leaves it absent.
			if (documentReferenceList.Count > 0)
				invoice.AdditionalDocumentReference = documentReferenceList.ToArray();
		}

		/// <summary>
		/// Same flow as the invoice overload, applied to a credit note.
		/// </summary>
		private void DodajPriloge(eRacun.CreditNoteType creditNote, string pathDoOriginalnogRacunaIzReportViewera, Form form)
		{
			form.Cursor = Cursors.Default;
			string[] additionalAttachmentPath = null;
			List<eRacun.DocumentReferenceType> documentReference1;
			if (Konstante.porukaUpozorenjaYes_No("Želite li dodati prilog uz e-račun u PDF formatu?", true, "DA", "NE") == DialogResult.OK)
			{
				OpenFileDialog openFileDialog = new OpenFileDialog();
				openFileDialog.Multiselect = true;
				openFileDialog.Title = "Izaberite jedan ili više PDF priloga";
				openFileDialog.Filter = "(*.pdf)|*.pdf";
				openFileDialog.DefaultExt = "pdf";

				if (openFileDialog.ShowDialog((IWin32Window)form) == DialogResult.OK)
				{
					additionalAttachmentPath = openFileDialog.FileNames;
					string pathZaPrilogPoslanogRacuna = VratiPathZaPoslanePriloge(creditNote.IssueDate.Value);
					for (int index = 0; index < additionalAttachmentPath.Length; ++index)
					{
						string str = Path.Combine(pathZaPrilogPoslanogRacuna, creditNote.ID.Value.Replace("/", "-") + "_" + Utils.zamijeniSumnike(Path.GetFileName(additionalAttachmentPath[index])).Replace(" ", ""));
						File.Copy(additionalAttachmentPath[index], str, true);
						additionalAttachmentPath[index] = str;
					}
				}
			}
			List<eRacun.DocumentReferenceType> documentReferenceList = new List<eRacun.DocumentReferenceType>();

			if (!string.IsNullOrEmpty(pathDoOriginalnogRacunaIzReportViewera))
			{
				byte[] numArray = File.ReadAllBytes(pathDoOriginalnogRacunaIzReportViewera);
				documentReference1 = documentReferenceList;
				documentReference1.Add(DodajPrilog(pathDoOriginalnogRacunaIzReportViewera, numArray));
			}

			if (additionalAttachmentPath != null && additionalAttachmentPath.Length != 0)
			{ 
				foreach (string prilog in additionalAttachmentPath)
				{
					byte[] numArray = File.ReadAllBytes(prilog);
					documentReference1 = documentReferenceList;
					documentReference1.Add(DodajPrilog(prilog, numArray));
				}
			}

			if (documentReferenceList.Count > 0)
				creditNote.AdditionalDocumentReference = documentReferenceList.ToArray();
		}

		/// <summary>
		/// Every attachment is labelled "Prilog" with a PDF MIME code whatever its extension; ID
		/// and filename are the bare file name.
		/// </summary>
		private eRacun.DocumentReferenceType DodajPrilog(string prilog, byte[] popratniDokument)
		{
			var documentReference = new eRacun.DocumentReferenceType();
			documentReference.ID = new eRacun.IDType { Value = Path.GetFileName(prilog) };
			documentReference.DocumentType = new eRacun.DocumentTypeType { Value = "Prilog" };

			var t = new eRacun.AttachmentType();
			t.EmbeddedDocumentBinaryObject = new eRacun.EmbeddedDocumentBinaryObjectType();
			t.EmbeddedDocumentBinaryObject.format = Path.GetExtension(prilog);
			t.EmbeddedDocumentBinaryObject.filename = Path.GetFileName(prilog);
			t.EmbeddedDocumentBinaryObject.mimeCode = "application/pdf";
			t.EmbeddedDocumentBinaryObject.Value = popratniDokument;

			documentReference.Attachment = t;
			return documentReference;
		}

		/// <summary>
		/// Serializes the invoice and, when asked, saves it to a chosen folder and selects it in
		/// Explorer. Always returns true, even when saving fails or is cancelled.
		/// </summary>
		private bool SpremiSamoXml(eRacun.InvoiceType invoice, Form form, bool spremiXmlRacunUdatoteku, bool vratiSamoXmlRacun, out string xmlInvoice)
		{
			form.Cursor = Cursors.WaitCursor;

			eRacun.eRacun e = new eRacun.eRacun(Program.demo, null, null, null, true);
			XmlDocument xd;
			xmlInvoice = e.GetXmlInvoice(invoice, null, out xd);

			form.Cursor = Cursors.Default;
			// The full XML is logged at debug level and may be large.
			Konstante.loggerAlmeNix.Debug("eRacunB2G.PosaljiRacun(): vratiSamoXmlRacun=" + vratiSamoXmlRacun.ToString() + "; spremiXmlRacunUdatoteku= " + spremiXmlRacunUdatoteku.ToString() + ",  xmlInvoice = "); //može biti puno teksta
			Konstante.loggerAlmeNix.Debug(xmlInvoice); //može biti puno teksta

			if (spremiXmlRacunUdatoteku)
			{
				FolderBrowserDialog fbd = new FolderBrowserDialog();
				form.Cursor = Cursors.Default;
				if (fbd.ShowDialog() == DialogResult.OK)
				{
					string strPathXml = Path.Combine(fbd.SelectedPath, invoice.ID.Value.Replace("/", "-") + ".xml");

					try
					{
						// Save errors are only logged, not shown, so the user sees no message on
						// failure.
						xd.Save(strPathXml);

						Konstante.porukaUpozorenja("Uspješno spremljeno u '" + strPathXml + "'.");

						if (Directory.Exists(fbd.SelectedPath))
						{
							// The path is quoted so Explorer's /select handles folders with
							// spaces.
							string arg = "/select, \"" + strPathXml + "\"";
							ProcessStartInfo pfi = new ProcessStartInfo
							{
								Arguments = arg,
								FileName = "explorer.exe"
							};
							Process.Start(pfi);
						}
						else
						{
							Konstante.loggerAlmeNix.Error("eRacunB2G.PosaljiRacun(): vratiSamoXmlRacun=true; " + string.Format("{0} Directory does not exist!", fbd.SelectedPath));
						}
					}
					catch (Exception ex2)
					{
						Konstante.loggerAlmeNix.Error("eRacunB2G.PosaljiRacun(): vratiSamoXmlRacun=true;", ex2);
					}
				}
			}
			return true;
		}
	}
}
