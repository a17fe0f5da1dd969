using System;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Security;
using eRacun.SendB2BOutgoingInvoicePKIWebService;

namespace eRacun
{
	//2.1.2.2 Metoda ErGenericAPI.echo 
    //Ova metoda koristi se za testiranje veze Supplier-PoS i Fina eRačun Hub-a 
    //te za testiranje ispravnosti rada i kompatibilnosti klijentske aplikacije s 
    //definicijama metoda koje pruža ErGenericAPIFINAService. 
    public class FinaServices
    {
	    /// <summary>
	    /// Sends one echo request and prints the acknowledgement. Every exception, including
	    /// certificate loading errors, is caught and printed, so callers never see a failure.
	    /// </summary>
	    public void Echo(string EndpointAddress, string dnsIdentity,
	        string serviceCertificatePath, string clientCertificatePath, string clientCertificatePassword, string supplierID)
		{
			try
			{

				B2BGenericClient b2BGenericClient = new B2BGenericClient();
				var client = b2BGenericClient.GetB2BClient(EndpointAddress, dnsIdentity, serviceCertificatePath, clientCertificatePath, clientCertificatePassword);

				// Pozovi echo()
				EchoOperation echoOperacija = new EchoOperation();
				EchoMsg echoMsg = echoOperacija.GetEchoMsg(supplierID, "Hello world");
				EchoAckMsg echoMsgResult = client.echo(echoMsg);

				//provjeri rezultat echo() operacije
				Console.Out.WriteLine("MeesageID: \t" + echoMsgResult.MessageAck.MessageID);
				Console.Out.WriteLine("MeesageAckID: \t" + echoMsgResult.MessageAck.MessageAckID);
				Console.Out.WriteLine("AckStatus: \t" + echoMsgResult.MessageAck.AckStatus);
				Console.Out.WriteLine("AckStatusCode: \t" + echoMsgResult.MessageAck.AckStatusCode);
				Console.Out.WriteLine("AckStatusText: \t" + echoMsgResult.MessageAck.AckStatusText);
				Console.Out.WriteLine("Echo: \t" + echoMsgResult.EchoData.Echo);
				// Waits for Enter, so this needs an interactive console.
				Console.ReadLine();
			}
			catch (Exception e)
			{
				Console.Out.WriteLine("Greska: " + e.Message);
				// A null InnerException prints as empty text.
				Console.Out.WriteLine("Inner: " + e.InnerException);
				Console.ReadLine();
			}
		}
	}
}
