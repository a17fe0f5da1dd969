/*
 * Serializes a UBL invoice to XML and embeds an enveloped XML-DSig signature in its UBL extension
 * block. SignUBLDocument loads the input bytes and strips whitespace-only nodes. ExecuteDoc then
 * inserts an ext:UBLExtension that holds sig:UBLDocumentSignatures and sac:SignatureInformation,
 * and Execute signs the whole document through CustomSignedXml and appends the Signature to that
 * holder. CustomSignedXml signs two references: the document itself and a SignatureProperties
 * object carrying the signer's common name and a timestamp. The holder must exist before signing
 * because it lies inside the digested content.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using eRacun.SendB2BOutgoingInvoicePKIWebService;

namespace eRacun {
    using System.Xml.Serialization;
    using System.Collections.Generic;
    using System.Reflection;

    public class UBLSigner
    {
        private static readonly string VERSION = "v1.0.0_NET";

        /// <summary>
        /// Execute searches for this qualified name, so its prefix must match
        /// UBL_SIGNATURE_AGGREGATE_PREFIX, the prefix used when the holder is created, or the
        /// lookup finds nothing.
        /// </summary>
        private static readonly string UBL_SIGNATURE_HOLDER_ELEMENT = "sac:SignatureInformation";
        private static readonly string XPATH_SUBTRACT_UBL_EXT = "here()/ancestor::ext:UBLExtensions/ext:UBLExtension[last()]";
        private static readonly string UBL_EXTENSION_PREFIX = "ext";
        private static readonly string UBL_SIGNATURE_PREFIX = "sig";
        private static readonly string UBL_SIGNATURE_AGGREGATE_PREFIX = "sac";

        /// <summary>
        /// The signing certificate; every constructor throws before use if it has no private key.
        /// </summary>
        private readonly X509Certificate2 certificate;
        private readonly string tagName;
        /// <summary>
        /// Working document. CreateDocument fills it with a placeholder root, and each signing call
        /// replaces it with the loaded input, which GenerateUBLSignatureExtensionElement then uses
        /// as the owner of new nodes.
        /// </summary>
        private XmlDocument xmlDocument;

        /// <summary>
        /// Takes a certificate that is already loaded and throws UBLSignerException, storing
        /// nothing, when it lacks a private key.
        /// </summary>
        public UBLSigner(X509Certificate2 certificate, string tagName)
        {
            if (!certificate.HasPrivateKey)
            {
                throw new UBLSignerException("Certificate does not contain a private key.");
            }

            this.certificate = certificate;
            this.tagName = tagName;

            CreateDocument(tagName);
        }

        /// <summary>
        /// Serializes the invoice with SerializeInvoice, then signs its UTF-8 bytes with a new
        /// signer built from the passed certificate with root tag Invoice.
        /// </summary>
        public byte[] getSignedInvoice(InvoiceType invoiceObj, X509Certificate2 certificate, string BrojRacuna, string moj_ojb)
        {
            var xml = SerializeInvoice(invoiceObj);

            var container = new UBLSigner(certificate, "Invoice");
            var signedXml = container.SignUBLDocument(Encoding.UTF8.GetBytes(xml));

            return signedXml;
        }

        public static string SerializeInvoice(InvoiceType invoice)
        {
            // Provjera i postavljanje schemaLocation svojstva 
            if (invoice.GetType().GetProperty("schemaLocation") != null)
            {
                // Reflection sets schemaLocation only when the type has such a property; types
                // without it are serialized unchanged.
                invoice.GetType().GetProperty("schemaLocation")
                       .SetValue(invoice, "urn:oasis:names:specification:ubl:schema:xsd:Invoice-2 ../xsd/ubl/maindoc/UBL-Invoice-2.1.xsd");
            }

            // Serijalizacija objekta u XML
            XmlSerializer serializer = new XmlSerializer(typeof(InvoiceType));

            // Postavljanje namespace-ova
            XmlSerializerNamespaces namespaces = new XmlSerializerNamespaces();
            // The empty prefix makes Invoice-2 the default namespace, so the root is written as
            // plain Invoice, which is the qualified name ExecuteDoc later looks up for tagName
            // Invoice.
            namespaces.Add("", "urn:oasis:names:specification:ubl:schema:xsd:Invoice-2");
            namespaces.Add("cac", "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2");
            namespaces.Add("cbc", "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2");
            // Keep the ext, sig and sac prefixes as they are, because ExecuteDoc and Execute find
            // ext:UBLExtensions, sig:UBLDocumentSignatures and sac:SignatureInformation by their
            // prefixed names.
            namespaces.Add("ext", "urn:oasis:names:specification:ubl:schema:xsd:CommonExtensionComponents-2");
            namespaces.Add("sig", "urn:oasis:names:specification:ubl:schema:xsd:CommonSignatureComponents-2");
            namespaces.Add("sac", "urn:oasis:names:specification:ubl:schema:xsd:SignatureAggregateComponents-2");
            namespaces.Add("cct", "urn:un:unece:uncefact:data:specification:CoreComponentTypeSchemaModule:2");
            namespaces.Add("p3", "urn:oasis:names:specification:ubl:schema:xsd:UnqualifiedDataTypes-2");
            namespaces.Add("hrextac", "urn:hzn.hr:schema:xsd:HRExtensionAggregateComponents-1");

            // Postavljene mogućnosti pisanja XML-a
            XmlWriterSettings settings = new XmlWriterSettings
            {
                Indent = true,
                IndentChars = "  ",
                Encoding = new UTF8Encoding(false),
                OmitXmlDeclaration = false
            };

            // Serijalizacija i spremanje u string 
            using (MemoryStream ms = new MemoryStream())
            {
                // The writer is disposed before ToArray so all buffered output reaches the stream;
                // the encoding writes no byte order mark, so the decoded string has no leading BOM
                // character.
                using (XmlWriter writer = XmlWriter.Create(ms, settings))
                {
                    serializer.Serialize(writer, invoice, namespaces);
                }
                return Encoding.UTF8.GetString(ms.ToArray());
            }
        }


        /// <summary>
        /// Loads a password-protected certificate from bytes. Any load error, including a wrong
        /// password, becomes a UBLSignerException with the original as inner exception.
        /// </summary>
        public UBLSigner(byte[] certificateData, string certificatePassword, string tagName)
        {
            try
            {
                certificate = new X509Certificate2(certificateData, certificatePassword,
                    X509KeyStorageFlags.Exportable | X509KeyStorageFlags.PersistKeySet);
            }
            catch (Exception e)
            {
                throw new UBLSignerException("Failed to load certificate. Password might be incorrect.", e);
            }

            if (!certificate.HasPrivateKey)
            {
                throw new UBLSignerException("Certificate does not contain a private key.");
            }

            this.tagName = tagName;

            CreateDocument(tagName);
        }

        /// <summary>
        /// Works like the byte-array constructor but reads the file first. A missing or unreadable
        /// file is reported with the same message as a bad password, with the path included.
        /// </summary>
        public UBLSigner(string pathToCertificate, string certificatePassword, string tagName)
        {
            try
            {
                var certificateData = File.ReadAllBytes(pathToCertificate);
                certificate = new X509Certificate2(certificateData, certificatePassword,
                    X509KeyStorageFlags.Exportable | X509KeyStorageFlags.PersistKeySet);
            }
            catch (Exception e)
            {
                throw new UBLSignerException("Failed to load certificate from '" + pathToCertificate +
                                             "'. Password might be incorrect.", e);
            }

            if (!certificate.HasPrivateKey)
            {
                throw new UBLSignerException("Certificate does not contain a private key.");
            }

            this.tagName = tagName;

            CreateDocument(tagName);
        }

        /// <summary>
        /// Input is XML bytes that contain a tagName element. It returns the signed document as
        /// UTF-8 without a BOM, and all failures surface as UBLSignerException.
        /// </summary>
        public byte[] SignUBLDocument(byte[] inputByteArray)
        {
            return ProcessSignUBLDocument(inputByteArray);
        }

        private byte[] ProcessSignUBLDocument(byte[] inputXml)
        {
            try
            {
                // PreserveWhitespace false drops insignificant whitespace on load, and the null
                // XmlResolver keeps the loader from fetching external DTDs or entities.
                xmlDocument = new XmlDocument { PreserveWhitespace = false, XmlResolver = null };
                using (var ms = new MemoryStream(inputXml))
                {
                    xmlDocument.Load(ms);
                }

                // Ukloni vodeće i završne bjeline iz dokumenta
                RemoveWhiteSpaces(xmlDocument);

                // The order is required. ExecuteDoc inserts the empty holder first because the
                // enveloped data reference digests the whole document, holder included. Execute
                // then computes the signature and appends it inside the holder.
                ExecuteDoc(xmlDocument, tagName);
                Execute(xmlDocument, tagName);

                // ExecuteDoc rejected documents that already held a signature, so exactly one
                // Signature element here confirms the new one was appended.
                var list = xmlDocument.GetElementsByTagName("Signature", "http://www.w3.org/2000/09/xmldsig#");
                if (list.Count != 1)
                {
                    throw new UBLSignerException("Invalid signature! 'Signature' element not found in document.");
                }
                using (var ms = new MemoryStream())
                {
                    // Indent stays false because added whitespace would change the content and
                    // break the digest computed over the unindented tree.
                    var writerSettings = new XmlWriterSettings
                    {
                        Encoding = new UTF8Encoding(false),
                        Indent = false,
                        OmitXmlDeclaration = false
                    };
                    using (var writer = XmlWriter.Create(ms, writerSettings))
                    {
                        xmlDocument.Save(writer);
                    }
                    return ms.ToArray();
                }
            }
            catch (UBLSignerException)
            {
                // This method's own exceptions pass through unchanged; anything else, such as a
                // malformed-XML load error, is wrapped with the original as inner exception.
                throw;
            }
            catch (Exception e)
            {
                throw new UBLSignerException("Error signing XML document.", e);
            }
        }

        /// <summary>
        /// For tagName Invoice this builds an Invoice root in the Invoice-2 namespace with the cbc,
        /// cac, ext and exthr prefixes declared. ProcessSignUBLDocument replaces this document with
        /// the loaded input before signing.
        /// </summary>
        private void CreateDocument(string tagName)
        {
            xmlDocument = new XmlDocument();
            XmlElement element = xmlDocument.CreateElement(tagName);
            element.SetAttribute("xmlns", "urn:oasis:names:specification:ubl:schema:xsd:" + tagName + "-2");
            element.SetAttribute("xmlns:cbc", "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2");
            element.SetAttribute("xmlns:cac", "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2");
            element.SetAttribute("xmlns:ext", "urn:oasis:names:specification:ubl:schema:xsd:CommonExtensionComponents-2");
            element.SetAttribute("xmlns:exthr", "urn:invoice:hr:schema:xsd:CommonExtensionComponents-1");

            xmlDocument.AppendChild(element);
        }

        /// <summary>
        /// Prepares the slot where the signature will go. The root is found by qualified name, so
        /// for tagName Invoice the root must be unprefixed.
        /// </summary>
        private void ExecuteDoc(XmlDocument document, string tagName)
        {
            xmlDocument = document;

            var elements = xmlDocument.GetElementsByTagName(tagName);

            if (elements.Count == 0)
            {
                throw new UBLSignerException("Document does not contain '" + tagName + "' element for signing!");
            }

            var ds = xmlDocument.GetElementsByTagName("Signature", "http://www.w3.org/2000/09/xmldsig#");
            // Any XML-DSig Signature element anywhere in the document counts as already signed,
            // and signing stops.
            if (ds.Count > 0)
            {
                throw new UBLSignerException("Document is already signed.");
            }

            XmlNode ext = GenerateUBLSignatureExtensionElement();

            var ublDocumentSignatures = xmlDocument.GetElementsByTagName("sig:UBLDocumentSignatures");

            // If sig:UBLDocumentSignatures exists, a new sac:SignatureInformation becomes its
            // first child and no new extension block is added. Otherwise the full block goes into
            // ext:UBLExtensions, which is created when absent.
            if (ublDocumentSignatures.Count > 0)
            {
                XmlNode element = ublDocumentSignatures[0];

                XmlElement signatureInformation = xmlDocument.CreateElement(UBL_SIGNATURE_AGGREGATE_PREFIX, "SignatureInformation",
                    "urn:oasis:names:specification:ubl:schema:xsd:SignatureAggregateComponents-2");

                if (element.FirstChild != null)
                {
                    element.InsertBefore(signatureInformation, element.FirstChild);
                }
                else
                {
                    element.AppendChild(signatureInformation);
                }
            }
            else
            {
                var ublExtensions = xmlDocument.GetElementsByTagName("ext:UBLExtensions");

                XmlNode extensions;
                if (ublExtensions.Count == 0)
                {
                    XmlNode element = elements[0];

                    extensions = xmlDocument.CreateElement("ext", "UBLExtensions",
                            "urn:oasis:names:specification:ubl:schema:xsd:CommonExtensionComponents-2");

                    // UBLExtensions is inserted as the root's first child, as UBL expects;
                    // AppendChild covers a root that has no children.
                    if (element.FirstChild != null)
                    {
                        element.InsertBefore(extensions, element.FirstChild);
                    }
                    else
                    {
                        element.AppendChild(extensions);
                    }
                }
                else
                {
                    extensions = ublExtensions[0];
                }

                // Appended last, so the existing UBLExtension entries stay ahead of the signature
                // extension.
                extensions.AppendChild(ext);
            }
        }

        /// <summary>
        /// A fresh GUID becomes the Id suffix, so each signing gets its own properties Id. The
        /// enveloped transform removes the Signature from the data digest, so appending it after
        /// ComputeSignature leaves that digest valid.
        /// </summary>
        private void Execute(XmlDocument document, string tagName)
        {
            var signTagId = Guid.NewGuid().ToString();
            var signedXml = new CustomSignedXml(document, certificate, signTagId, tagName);

            XmlNodeList list = document.GetElementsByTagName(UBL_SIGNATURE_HOLDER_ELEMENT);
            if (list.Count == 0)
            {
                throw new UBLSignerException("Signature holder element '" + UBL_SIGNATURE_HOLDER_ELEMENT + "' not found.");
            }

            signedXml.ComputeSignature();

            XmlElement xmlDigitalSignature = signedXml.GetXml();
            // The element from GetXml is imported into the document and appended to the first
            // sac:SignatureInformation found.
            list[0].AppendChild(document.ImportNode(xmlDigitalSignature, true));
        }

        /// <summary>
        /// Builds the nesting ext:UBLExtension, then ext:ExtensionContent, then
        /// sig:UBLDocumentSignatures, then sac:SignatureInformation; the sig and sac namespaces are
        /// declared on the UBLExtension element.
        /// </summary>
        private XmlNode GenerateUBLSignatureExtensionElement()
        {
            XmlElement ublExtension = xmlDocument.CreateElement(UBL_EXTENSION_PREFIX, "UBLExtension",
                "urn:oasis:names:specification:ubl:schema:xsd:CommonExtensionComponents-2");
            ublExtension.SetAttribute("xmlns:sig", "urn:oasis:names:specification:ubl:schema:xsd:CommonSignatureComponents-2");
            ublExtension.SetAttribute("xmlns:sac", "urn:oasis:names:specification:ubl:schema:xsd:SignatureAggregateComponents-2");

            XmlElement extensionContent = xmlDocument.CreateElement(UBL_EXTENSION_PREFIX, "ExtensionContent",
                "urn:oasis:names:specification:ubl:schema:xsd:CommonExtensionComponents-2");
            XmlElement ublDocumentSignatures = xmlDocument.CreateElement(UBL_SIGNATURE_PREFIX, "UBLDocumentSignatures",
                "urn:oasis:names:specification:ubl:schema:xsd:CommonSignatureComponents-2");
            XmlElement signatureInformation = xmlDocument.CreateElement(UBL_SIGNATURE_AGGREGATE_PREFIX, "SignatureInformation",
                "urn:oasis:names:specification:ubl:schema:xsd:SignatureAggregateComponents-2");

            ublExtension.AppendChild(extensionContent);
            extensionContent.AppendChild(ublDocumentSignatures);
            ublDocumentSignatures.AppendChild(signatureInformation);

            return ublExtension;
        }

        /// <summary>
        /// Nodes are collected first and removed afterwards, because removing them while walking
        /// ChildNodes would change the live list being iterated.
        /// </summary>
        private void RemoveWhiteSpaces(XmlDocument doc)
        {
            var whitespaceNodes = new List<XmlNode>();

            // Pomoćna rekurzivna metoda za pronalazak bjelina
            FindWhitespaceNodes(doc.DocumentElement, whitespaceNodes);

            // Uklanjanje pronađenih bjelina
            foreach (var node in whitespaceNodes)
            {
                node.ParentNode?.RemoveChild(node);
            }
        }

        /// <summary>
        /// Depth-first walk. A Text node counts only when it holds nothing but whitespace, so an
        /// element whose content is just spaces ends up empty.
        /// </summary>
        private void FindWhitespaceNodes(XmlNode node, List<XmlNode> whitespaceNodes)
        {
            if (node == null) return;

            if (node.NodeType == XmlNodeType.Whitespace ||
                (node.NodeType == XmlNodeType.Text && string.IsNullOrWhiteSpace(node.Value)))
            {
                whitespaceNodes.Add(node);
            }

            foreach (XmlNode child in node.ChildNodes)
            {
                FindWhitespaceNodes(child, whitespaceNodes);
            }
        }
    }

    /// <summary>
    /// A SignedXml preset for this signature. It uses exclusive C14N with comments and RSA-SHA1,
    /// holds an enveloped reference to the whole document and a reference to an embedded
    /// SignatureProperties object, and puts the signer certificate in KeyInfo.
    /// </summary>
    public class CustomSignedXml : SignedXml
    {
        private readonly X509Certificate2 certificate;
        private readonly string signatureId;
        private readonly string tagName;
        private readonly XmlDocument document;
        /// <summary>
        /// The fixed Target value for both SignatureProperty entries; it does not depend on
        /// signatureId.
        /// </summary>
        private static readonly string SIGN_TAG_ID = "data_signature";
        
        /// <summary>
        /// Passing the document to the base constructor lets the empty-URI reference resolve to it
        /// when ComputeSignature runs.
        /// </summary>
        public CustomSignedXml(XmlDocument document, X509Certificate2 cert, string sigId, string tag) : base(document)
        {
            this.document = document;
            this.certificate = cert;
            this.signatureId = sigId;
            this.tagName = tag;

            // Postavljanje ključnih svojstava
            SignedInfo.CanonicalizationMethod = SignedXml.XmlDsigExcC14NWithCommentsTransformUrl;
            SignedInfo.SignatureMethod = SignedXml.XmlDsigRSASHA1Url;
            SigningKey = certificate.GetRSAPrivateKey();

            // Dodavanje ključnih elemenata potpisa

            AddReferences();
            AddKeyInfo();
            // Adding the object after the references works because references are resolved only in
            // ComputeSignature, and by then the object with Id id plus the GUID exists.
            AddSignaturePropertiesObject();
        }

        private void AddReferences()
        {
            // Referenca na svojstva potpisa
            var signatureReference = CreateSignaturePropertiesReference();
            AddReference(signatureReference);

            // Referenca na sadržaj dokumenta
            var dataReference = CreateDataReference();
            AddReference(dataReference);
        }

        private Reference CreateDataReference()
        {
            // The empty URI selects the whole document. The enveloped transform then drops this
            // Signature, and exclusive C14N with comments canonicalizes the rest before the SHA-1
            // digest.
            var reference = new Reference("");
            reference.DigestMethod = SignedXml.XmlDsigSHA1Url;

            var envelopedTransform = new XmlDsigEnvelopedSignatureTransform();
            reference.AddTransform(envelopedTransform);

            var canonicalizationTransform = new XmlDsigExcC14NWithCommentsTransform();
            reference.AddTransform(canonicalizationTransform);

            return reference;
        }

        private Reference CreateSignaturePropertiesReference()
        {
            // For a GUID g the URI is #id followed by g, which matches the DataObject Id set in
            // AddSignaturePropertiesObject.
            var reference = new Reference("#id" + signatureId);
            reference.DigestMethod = SignedXml.XmlDsigSHA1Url;
            reference.Type = "http://www.w3.org/2000/09/xmldsig#SignatureProperties";

            var transform = new XmlDsigExcC14NWithCommentsTransform();
            reference.AddTransform(transform);

            return reference;
        }

        private void AddKeyInfo()
        {
            KeyInfo = new KeyInfo();
            // Embeds the signer certificate so a verifier can take the public key from the
            // signature itself.
            var keyInfoData = new KeyInfoX509Data(certificate);
            KeyInfo.AddClause(keyInfoData);
        }

        private void AddSignaturePropertiesObject()
        {
            var dataObject = new DataObject();
            dataObject.Id = "id" + signatureId;
            // SelectNodes with a dot wraps the single element in the XmlNodeList that
            // DataObject.Data accepts.
            dataObject.Data = CreateSignatureProperties().SelectNodes(".");
            AddObject(dataObject);
        }

        /// <summary>
        /// Builds two SignatureProperty entries: one with the signer's common name in a Name
        /// element, and one with the signing time in an M element, both in the same namespace.
        /// </summary>
        private XmlElement CreateSignatureProperties()
        {
            XmlDocument doc = new XmlDocument();
            XmlElement signatureProperties = doc.CreateElement("SignatureProperties");

            XmlElement sigName = doc.CreateElement("SignatureProperty");
            sigName.SetAttribute("Target", "#" + SIGN_TAG_ID);

            XmlElement name = doc.CreateElement("Name", "http://ns.adobe.com/pdf/2006");
            name.InnerText = ExtractCNFromSubject(certificate.Subject);
            sigName.AppendChild(name);

            XmlElement sigModified = doc.CreateElement("SignatureProperty");
            sigModified.SetAttribute("Target", "#" + SIGN_TAG_ID);

            XmlElement signTime = doc.CreateElement("M", "http://ns.adobe.com/pdf/2006");
            signTime.InnerText = CreateTimestamp();
            sigModified.AppendChild(signTime);

            signatureProperties.AppendChild(sigName);
            signatureProperties.AppendChild(sigModified);

            return signatureProperties;
        }

        /// <summary>
        /// Returns the text after CN= from the first comma-separated part that starts with it once
        /// trimmed; for example, the subject CN=Test User, O=Example, C=HR gives Test User. With no
        /// such part, the first part is returned with CN= removed.
        /// </summary>
        private string ExtractCNFromSubject(string subject)
        {
            string[] parts = subject.Split(',');
            foreach (var part in parts)
            {
                var trimmedPart = part.Trim();
                if (trimmedPart.StartsWith("CN="))
                {
                    return trimmedPart.Substring(3);
                }
            }

            return parts.Length > 0 ? parts[0].Replace("CN=", "") : "Unknown";
        }

        /// <summary>
        /// Local signing time in PDF date style: UTC plus the local offset, then +HH'00'. For
        /// example, UTC 10:15:30 with a two-hour offset gives the time digits 121530 followed by
        /// +02'00'.
        /// </summary>
        private string CreateTimestamp()
        {
            DateTime utcNow = DateTime.UtcNow;
            // Nabavi trenutni offset zone
            TimeSpan offset = TimeZoneInfo.Local.GetUtcOffset(utcNow);
            // Uzmi apsolutnu vrijednost za offset sati
            int offsetHours = Math.Abs(offset.Hours);
            // Formatiraj vremensku oznaku s dobivenim offsetom
            return $"D:{utcNow.Add(offset):yyyyMMddHHmmss}+{offsetHours:D2}'00'";  // Koristi se standardni PDF format za vremensku oznaku
        }
    }
}
