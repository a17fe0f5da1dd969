/*
 * Assembles a SOAP 1.1 custom binding for B2BGenericClient, with mutual-certificate message
 * security over HTTPS transport.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Security;
using System.Text;

namespace eRacun
{
	public class B2GCustomBinding
	{
		public CustomBinding GetB2GCustomBinding()
		{
			var customBinding = new CustomBinding();
			customBinding.Name = "B2GCustomBinding";

			// Elements are added in the order security, encoding, transport, because WCF requires
			// the transport element to come last in a custom binding.
			var secBindingElement =
				SecurityBindingElement.CreateMutualCertificateDuplexBindingElement(
					MessageSecurityVersion.WSSecurity10WSTrustFebruary2005WSSecureConversationFebruary2005WSSecurityPolicy11BasicSecurityProfile10);

			secBindingElement.AllowSerializedSigningTokenOnReply = true;
			// Lax lets the security header elements appear in any order.
			secBindingElement.SecurityHeaderLayout = SecurityHeaderLayout.Lax;
			secBindingElement.IncludeTimestamp = true;
			secBindingElement.DefaultAlgorithmSuite = new B2GSecurityAlgorithmSuite();
			// With false, replies without message security are rejected.
			secBindingElement.EnableUnsecuredResponse = false;

			customBinding.Elements.Add(secBindingElement);

			TextMessageEncodingBindingElement textBindingElement =
				new TextMessageEncodingBindingElement(MessageVersion.Soap11, Encoding.UTF8);
			customBinding.Elements.Add(textBindingElement);

			var httpBindingElement = new HttpsTransportBindingElement();
			httpBindingElement.RequireClientCertificate = true;
			// Lifts the default 65536-byte limit on received messages, so large responses are not
			// cut off.
			httpBindingElement.MaxReceivedMessageSize = Int32.MaxValue;

			customBinding.Elements.Add(httpBindingElement);

			return customBinding;
		}
	}
}
