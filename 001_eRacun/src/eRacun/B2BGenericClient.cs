/*
 * Builds a WCF client for the B2B outgoing-invoice service. It takes its binding from
 * B2GCustomBinding, points it at the given URL with a DNS endpoint identity, and requires signed
 * messages. It attaches the client certificate that signs requests and the service certificate
 * used to check replies. Callers get a ready client and invoke operations such as echo on it.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using eRacun.SendB2BOutgoingInvoicePKIWebService;
using System.Net.Security;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Security;

namespace eRacun
{
	public class B2BGenericClient
	{
		public eRacunB2BPortTypeClient GetB2BClient(string endpointUrl, string dnsIdentity, string serviceCertificatePath, string clientCertificatePath, string clientCertificatePassword)
		{
			var endpointAddress = new EndpointAddress(
				new Uri(endpointUrl),
				EndpointIdentity.CreateDnsIdentity(dnsIdentity));


			B2GCustomBinding b2GCustomBinding = new B2GCustomBinding();
			var binding = b2GCustomBinding.GetB2GCustomBinding();

			var client = new eRacunB2BPortTypeClient(binding, endpointAddress);

			// Sign requires each contract message to be signed but not encrypted.
			client.Endpoint.Contract.ProtectionLevel = ProtectionLevel.Sign;


			var clientCertificate = new X509Certificate2(clientCertificatePath, clientCertificatePassword);
			client.ClientCredentials.ClientCertificate.Certificate = clientCertificate;

			var StubServiceCertificate = new X509Certificate2(serviceCertificatePath);
			client.ClientCredentials.ServiceCertificate.DefaultCertificate = StubServiceCertificate;
			// With ChainTrust the service certificate is accepted only if it chains to a root
			// trusted on this machine.
			client.ClientCredentials.ServiceCertificate.Authentication.CertificateValidationMode = X509CertificateValidationMode.ChainTrust;
			
			return client;
		}
	}
}
