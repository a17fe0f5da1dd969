/*
 * Builds the request that asks for the status of an outgoing B2B invoice. The header carries a
 * fresh message ID, the supplier ID and the status-request message type. The data part names the
 * supplier's invoice ID and the year of issue. The object is only built here; the caller's client
 * sends it.
 */
using System;
using eRacun.SendB2BOutgoingInvoicePKIWebService;

namespace eRacun
{
	internal class OutgoingInvoiceStatusOperation
    {
		private const string B2B_GET_OUTGOING_STATUS_MESSAGE_TYPE = "9011";     // 9011 Zahtjev za status izlaznog e-Računa 

		public GetB2BOutgoingInvoiceStatusMsg GetOutgoingInvoiceStatusMsg(string supplierID, string supplierInvoiceID, string godIzdavanja)
		{
			GetB2BOutgoingInvoiceStatusMsg getB2BOutgoingInvoiceStatus = new GetB2BOutgoingInvoiceStatusMsg();

			HeaderSupplierType heder = new HeaderSupplierType();
			// A new GUID on every call gives each request its own message ID.
			heder.MessageID = System.Guid.NewGuid().ToString();
			heder.SupplierID = supplierID;
			heder.MessageType = B2B_GET_OUTGOING_STATUS_MESSAGE_TYPE;
			getB2BOutgoingInvoiceStatus.HeaderSupplier = heder;

			
			GetB2BOutgoingInvoiceStatusMsgData data = new GetB2BOutgoingInvoiceStatusMsgData();
			GetB2BOutgoingInvoiceStatusMsgDataB2BOutgoingInvoiceStatus invoiceStatus =
				new GetB2BOutgoingInvoiceStatusMsgDataB2BOutgoingInvoiceStatus();
			
			invoiceStatus.SupplierInvoiceID = supplierInvoiceID;
			invoiceStatus.InvoiceYear = godIzdavanja;

			data.B2BOutgoingInvoiceStatus = invoiceStatus; 

			getB2BOutgoingInvoiceStatus.Data = data;

			return getB2BOutgoingInvoiceStatus;
		}
	}
}
