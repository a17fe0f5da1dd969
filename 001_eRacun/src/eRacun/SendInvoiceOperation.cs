using System;
using eRacun.SendB2BOutgoingInvoicePKIWebService;

namespace eRacun
{
	//2.1.2.2 Metoda ErGenericAPI.SendB2BOutgoingInvoice  
	//Metoda Supplier koristi za slanje B2B izlaznog eRačuna. Operacija se odvija tako da se unutar elementa eRačuna pošalje omotnica koja sadrži eRačun. 
	//Omotnica eRačuna opisana je u eRačun sheme, a uz nju se šalje i set parametara koji su obavezni za identifikaciju eRačun omotnice.  
	//Datoteke koja sadrži eRačun u omotnici mora biti u tzv. UBL formatu, a navedeni standard je po posebnom zahtjevu 
	//Supplier-a moguće proširiti dodatnim referentnim UBL standardima. 
	//Osnovni UBL standard tekuće verzije opisan je u UBL – Universal Business Language v2.1, OASIS Standard, 4 November 2013. 
	//Raspored ovog UBL standarda na hrvatski je definiran u eRačun/UBL Osnova norma, a dodatno za potrebe fiskalizacije 
	//u eRačun/UBL Modificirana osnovna norma. Ispravna provjera u UBL omotnici je https://portal.fina.hr/ubl/compliant.php.

	public class SendInvoiceOperation
	{
		private const string B2G_SEND_INVOICE_MESSAGE_TYPE = "9001";

		/// <summary>
		/// signedInvoiceXML must already be the signed UBL bytes, such as those returned by
		/// UBLSigner.SignUBLDocument. They are placed into Item unchanged, so any edit after
		/// signing would break the signature. Each call creates a new MessageID.
		/// </summary>
		public SendB2BOutgoingInvoiceMsg GetSendInvoiceMsg(string supplierID, string buyerID, string supplierInvoiceID, byte[] signedInvoiceXML)
		{
			SendB2BOutgoingInvoiceMsg sendB2BOutgoingInvoice = new SendB2BOutgoingInvoiceMsg();

			// --- Header ---
			HeaderSupplierType heder = new HeaderSupplierType();
			heder.MessageID = System.Guid.NewGuid().ToString();
			heder.SupplierID = supplierID;
			heder.MessageType = B2G_SEND_INVOICE_MESSAGE_TYPE; //= 9001 Slanje B2B izlaznog elektronskog računa 
			sendB2BOutgoingInvoice.HeaderSupplier = heder;

			//Data
			SendB2BOutgoingInvoiceMsgData data = new SendB2BOutgoingInvoiceMsgData();
			SendB2BOutgoingInvoiceMsgDataB2BOutgoingInvoiceEnvelope invoiceEnvelope = new SendB2BOutgoingInvoiceMsgDataB2BOutgoingInvoiceEnvelope();

			invoiceEnvelope.BuyerID = buyerID;
			invoiceEnvelope.XMLStandard = SendB2BOutgoingInvoiceMsgDataB2BOutgoingInvoiceEnvelopeXMLStandard.UBL; //obavezno za verziju 1.0.0
			// Both enum values are fixed here. A different XML standard or specification profile
			// needs another member of the generated enum.
			invoiceEnvelope.SpecificationIdentifier = SendB2BOutgoingInvoiceMsgDataB2BOutgoingInvoiceEnvelopeSpecificationIdentifier.urnceneuen169312017complianturnmfingovhrcius202510conformanturnmfingovhrext202510; //obavezno za verziju 1.0.0
			invoiceEnvelope.SupplierInvoiceID = supplierInvoiceID;
			// ItemElementName chooses which element name Item is serialized under, so it must
			// always be set together with Item.
			invoiceEnvelope.ItemElementName = ItemChoiceType.InvoiceEnvelope; //= InvoiceEnvelope Polje sadrži UBL invoice omotnicu eRačuna za Hrvatsku.
			invoiceEnvelope.Item = signedInvoiceXML;

			data.B2BOutgoingInvoiceEnvelope = invoiceEnvelope;
			sendB2BOutgoingInvoice.Data = data;

            Console.Out.WriteLine(sendB2BOutgoingInvoice.ToString());

            return sendB2BOutgoingInvoice;
		}
	}
}
