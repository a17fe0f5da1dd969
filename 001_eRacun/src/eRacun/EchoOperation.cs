using System;
using eRacun.SendB2BOutgoingInvoicePKIWebService;

namespace eRacun
{
	//2.1.2.2 Metoda ErGenericAPI.echo 
	//Ova metoda koristi se za testiranje veze Supplier-PoS i Fina eRačun Hub-a 
	//te za testiranje ispravnosti rada i kompatibilnosti klijentske aplikacije s 
	//definicijama metoda koje pruža ErGenericAPIFINAService. 
	public class EchoOperation
    {
		private const string B2G_ECHO_MESSAGE_TYPE = "9999";//= 9999 Test veze

		/// <summary>
		/// Builds a connectivity test message. Each call gets a new GUID as MessageID, so no two
		/// messages share one. echoText should come back in the acknowledgement's EchoData.
		/// </summary>
		public EchoMsg GetEchoMsg(string supplierID, string echoText)
		{
			EchoMsg echoMsg = new EchoMsg();

			HeaderSupplierType heder = new HeaderSupplierType();
			heder.MessageID = System.Guid.NewGuid().ToString();
			heder.SupplierID = supplierID;
			heder.MessageType = B2G_ECHO_MESSAGE_TYPE;
			echoMsg.HeaderSupplier = heder;

			EchoMsgData data = new EchoMsgData();
			EchoMsgDataEchoData echoData = new EchoMsgDataEchoData();

			echoData.Echo = echoText;
			data.EchoData = echoData;

			echoMsg.Data = data;

			return echoMsg;
		}
	}
}
