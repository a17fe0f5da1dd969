/*
 * Sends an invoice to the FINA service and keeps a record of the answers for later checks and for
 * colouring statuses in a list. posaljiPrekoFina builds an eRacun client, sends the invoice,
 * stamps the returned eRacunStatus with date, document id and service name, and passes it to
 * UpisiStatus. UpisiStatus always adds a row to RACUN_E_RACUN and, when an acknowledgement came
 * back, also writes a short status text onto the invoice or offer row.
 * DokumentJeUspjesnoZaprimljen, provjeriAkoJeDokumentEdokument and vratiBojuStatusa later read
 * those stored values. The constructor fills the two tax scheme fields that the rest of the class
 * can reuse.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AlmeNix.eRacunB2G
{
    public partial class eRacunB2G
    {
        /// <summary>
        /// Used as the ID of the standard tax scheme built in the constructor; being a public
        /// const, its value is compiled into any code that reads it.
        /// </summary>
        public const string VatId = "VAT";

        /// <summary>
        /// Returns true when the upper-cased name contains either fixed phrase anywhere, e.g.
        /// "Boravišna pristojba 2 osobe" gives true; the name and result are logged at debug level.
        /// </summary>
        private bool provjeriBoravisnu(string naziv)
        {

            bool result = naziv.ToUpper().Contains("BORAVIŠNA") || naziv.ToUpper().Contains("TURISTIČKA PRISTOJBA");
            Konstante.loggerAlmeNix.Debug("provjeriBoravisnu: " + naziv + ", result=" + result.ToString());

            return result;
 
        }

        #region SEND INVOICE E-BUSINES to FINA


        /// <summary>
        /// Returns whether the send call reported success. It shows a message box for either
        /// outcome, and hands the unsigned invoice XML back through xmlInvoice. The status is
        /// stored before the outcome is checked, so failed attempts leave a row in RACUN_E_RACUN as
        /// well.
        /// </summary>
        private bool posaljiPrekoFina(eRacun.InvoiceType invoice, Stranka stranka, Form form, string redniBroj, string oznakaPoslovnogProstora, string oznakaNaplatnogUredjaja, int Godina, DateTime datumRacuna, int id, out string xmlInvoice)
        {
            form.Cursor = Cursors.WaitCursor;

            // b2b stays true unless all three hold: the party is not b2b, the company does not
            // send through the other route, and it is outside the VAT system. The flag is passed
            // to the eRacun client.
            bool b2b = true;
            Konstante.loggerAlmeNix.Debug("eRacunB2G.posaljiPrekoFina():stranka.b2b = " + stranka.b2b.ToString());
            if (!stranka.b2b)
            {
                if (!PodaciOTvrtci.eRacunSaljiRacunePutemEposlovanjeHr)
                {
                    //za objekte u PDV sustavu ne smije se izostaviti tag
                    if (!PodaciOTvrtci.objektUSustavuPDVa)
                    {
                        b2b = false;
                        Konstante.loggerAlmeNix.Debug("b2b = false");
                    }
                }
            }
            // A new client is built on every call, from the demo flag, the two certificate paths,
            // the decoded client certificate password and the b2b flag.
            eRacun.eRacun e = new eRacun.eRacun(Program.demo, PodaciOTvrtci.eRacunServiceCertPath, PodaciOTvrtci.eRacunClientCertPath, PodaciOTvrtci.eRacunClientCertPassAESDeCoded, b2b);
            Konstante.loggerAlmeNix.Debug("eRacunB2G.posaljiPrekoFina():endpointAddressSendInvoiceAndGetStatus = " + eRacun.eRacun.endpointAddressSendInvoiceAndGetStatus);

            // These receive the send call's results. The invoice number passed to that call is
            // composed by vratiBrojRacuna from the serial number, business premise mark, device
            // mark and year.
            string status;
            string xmlInvoiceSigned;
            eRacun.eRacunStatus eracunStatus;
            //send
            bool sentOk = e.PosaljiRacunPrekoFinaInternal(invoice,
                    PodaciOTvrtci.FISKAL_OIB,
                    stranka.OIB,
                    stranka.GLN,
                    stranka.SifraPoslovneJedinice,
                    AlmeNix.Fiskalizacija.FiskalizacijaHRV.vratiBrojRacuna(redniBroj.ToString(), oznakaPoslovnogProstora, oznakaNaplatnogUredjaja, Godina, false),
                    out status,
                    out xmlInvoice,
                    out xmlInvoiceSigned,
                    out eracunStatus);

            // The send call has no invoice date or document id, so they are set here; they become
            // the DATE and RACUN_ID columns of the stored row.
            eracunStatus.datumRacuna = datumRacuna;

            eracunStatus.racunId = id;
            eracunStatus.serviceMiddlemanName = eRacun.eRacun.Posrednik.FINA.ToString();

            // Runs whatever sentOk is; its return value is not used here.
            UpisiStatus(eracunStatus);


            if (sentOk)
            {
                Konstante.loggerAlmeNix.Debug("eRacunB2G.posaljiPrekoFina(): račun zaprimljen uspješno : " + status);

                 // The wait cursor set at the start is reset in both branches before the message
                 // box is shown.
                 form.Cursor = Cursors.Default;
                Konstante.porukaUpozorenja("Račun uspješno poslan!");
            }
            else
            {
                form.Cursor = Cursors.Default;
                Konstante.loggerAlmeNix.Error("eRacunB2G.posaljiPrekoFina(): račun nije zaprimljen : " + status);

                Konstante.porukaUpozorenjaVelika("Račun NIJE USPJEŠNO POSLAN!" + Environment.NewLine + Environment.NewLine + status, false, false, "", false);
            }

            Konstante.loggerAlmeNix.Debug("");
            Konstante.loggerAlmeNix.Debug("eRacunB2G.posaljiPrekoFina(): xmlInvoice = ");
            // Both the unsigned and the signed XML are written to the debug log after the user has
            // been told the outcome.
            Konstante.loggerAlmeNix.Debug(xmlInvoice);
            Konstante.loggerAlmeNix.Debug("");
            Konstante.loggerAlmeNix.Debug("eRacunB2G.posaljiPrekoFina(): xmlInvoiceSigned = " + xmlInvoiceSigned);
            Konstante.loggerAlmeNix.Debug("");

            return sentOk;
            
        }

        #endregion

        #region methods

        private void potpisiFinaCertom()
        {
            System.Security.Cryptography.X509Certificates.X509Certificate2 certificate;
            //this is from the PKCS#12 (PFX) file
            certificate = new System.Security.Cryptography.X509Certificates.X509Certificate2(@"location of pks file", "password", System.Security.Cryptography.X509Certificates.X509KeyStorageFlags.Exportable);
            string key = (certificate.PrivateKey).ToXmlString(true);
            System.Security.Cryptography.RSACryptoServiceProvider cryptoServiceProv = new System.Security.Cryptography.RSACryptoServiceProvider(new System.Security.Cryptography.CspParameters(24));

            // Avoids `Bad Data` exception
            cryptoServiceProv.PersistKeyInCsp = false;

            //import the key into the RSACryptpServiceProvider Instance
            cryptoServiceProv.FromXmlString(key);

            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.PreserveWhitespace = true;
            doc.Load("input.xml");



            System.Security.Cryptography.Xml.SignedXml signedXml = new System.Security.Cryptography.Xml.SignedXml(doc);

            signedXml.SigningKey = cryptoServiceProv as System.Security.Cryptography.AsymmetricAlgorithm;
            signedXml.SignedInfo.SignatureMethod
                = "http://www.w3.org/2001/04/xmldsig-more#rsa-sha256"
                ;

            System.Security.Cryptography.Xml.Reference reference = new System.Security.Cryptography.Xml.Reference();
            reference.AddTransform(new System.Security.Cryptography.Xml.XmlDsigEnvelopedSignatureTransform()); // Required for SignatureRequest-Schema
            reference.AddTransform(new System.Security.Cryptography.Xml.XmlDsigExcC14NTransform()); // Required for SignatureRequest-Schema
            reference.Uri = "";
            signedXml.AddReference(reference);

            System.Security.Cryptography.Xml.KeyInfo keyInfo = new System.Security.Cryptography.Xml.KeyInfo();
            keyInfo.AddClause(new System.Security.Cryptography.Xml.KeyInfoX509Data(certificate));
            signedXml.KeyInfo = keyInfo;

            signedXml.ComputeSignature();
        }



        /// <summary>
        /// Matches the unit label case-insensitively against a fixed list and returns its code,
        /// e.g. "KOM" gives "H87" and "m1" gives "MTR". No trimming is done, so "kom " and any
        /// unknown label both fall through to "C62".
        /// </summary>
        private string vratiJedinicuMjereZaEUNormu(string jedMj)
        {
            if (jedMj.ToLower()== "kom")
            {
                return "H87";
            }
            else if (jedMj.ToLower()== "m3")
            {
                return "MTQ";
            }
            else if (jedMj.ToLower()== "m2")
            {
                return "MTK";
            }
            else if (jedMj.ToLower()== "m" || jedMj.ToLower() == "m1")
            {
                return "MTR";
            }
            else if (jedMj.ToLower() == "mj" || jedMj.ToLower() == "mjesec")
            {
                return "MON";
            }
            else if (jedMj.ToLower() == "god" || jedMj.ToLower() == "godina")
            {
                return "ANN";
            }
            else if (jedMj.ToLower() == "dan")
            {
                return "DAY";
            }
            else if (jedMj.ToLower() == "h")
            {
                return "HUR";
            }
            else if (jedMj.ToLower() == "kg")
            {
                return "KGM";
            }
            else if (jedMj.ToLower() == "g")
            {
                return "GRM";
            }
            else if (jedMj.ToLower() == "l" || jedMj.ToLower() == "lit")
            {
                return "LTR";
            }
            else if (jedMj.ToLower() == "t" || jedMj.ToLower() == "ton" || jedMj.ToLower() == "tona")
            {
                return "TNE";
            }
            else if (jedMj.ToLower() == "paket")
            {
                return "XPK";
            }
            else if (jedMj.ToLower() == "kutija")
            {
                return "XBX";
            }

            else return "C62";

        }

        /// <summary>
        /// primljen status
        /// </summary>
        public static string UpisiStatus(eRacun.eRacunStatus status)
        {
            // Stays empty when the service gave no acknowledgement, and then the method returns an
            // empty string.
            string messageAckText = "";
            // A code or a text alone is enough to update the document row.
            if (!string.IsNullOrEmpty(status.messageAckStatusCode) || !string.IsNullOrEmpty(status.messageAckStatusText))
            {
                string tableName = "RACUN";
                // Table choice example: with hospitality on and an offer, "RACUN_UGOSTITELJSTVO"
                // becomes "PONUDA_UGOSTITELJSTVO" through the Replace below.
                if (PodaciOTvrtci.ugostiteljstvo)
                {
                    tableName = "RACUN_UGOSTITELJSTVO";
                }

                if (status.documentType == (int)eRacun.DocumentType.Ponuda)
                {
                    tableName = tableName.Replace("RACUN", "PONUDA");
                }

                messageAckText = status.messageAckStatusText + " (" + status.messageAckStatusCode + ")";
                // The stored text is cut to 50 characters with the code kept whole, e.g. a
                // 60-character text with code "10" keeps 50 - 2 - 3 = 45 characters, and " (10)"
                // brings it to exactly 50.
                if (messageAckText.Length > 50)
                {
                    //ne smije biti dulje od 50 znakova pa se tekst statusa skraćuje
                    messageAckText = status.messageAckStatusText.Substring(0, 50 - status.messageAckStatusCode.Length - 3) + " (" + status.messageAckStatusCode + ")";
                }

                // Overwrites only the latest status on the document row; the full history is kept
                // by the insert below.
                string queryUpdate = "UPDATE  " + tableName + " SET E_RACUN_LAST_STATUS=" + Konstante.vratiStringZaBazu(messageAckText) + " WHERE ID = " + status.racunId;
                DataManager.ExecuteNonQuery(Konstante.connString, queryUpdate, true);
            }
            else
            {
                //nemam poruku sa servera niti odgovor o prijemu dokumenta
                //nemam poruku u message - nema smisla to upisivati
                status.racunId = int.MinValue;
            }

            // The insert always runs. Each row gets a fresh Guid as ID, and when there was no
            // acknowledgement RACUN_ID holds int.MinValue, so that row matches no document in the
            // ID-based queries below.
            string queryInsert = "INSERT INTO RACUN_E_RACUN(ID, [RACUN_ID], [DATE], MESSAGE_ID , MESSAGE_ACK_ID ,  MESSAGE_ACK_STATUS , MESSAGE_ACK_STATUS_CODE, MESSAGE_ACK_STATUS_TEXT,  SUPPLIER_INVOICE_ID ,  INVOICE_ID,  INVOICE_TIMESTAMP , ERROR_CODE ,  ERROR_MESSAGE, EXCEPTION_MESSAGE_1  , EXCEPTION_MESSAGE_2, SERVICE_MIDDLEMAN_NAME, DOCUMENT_TYPE  ) " +
         "VALUES (" + Konstante.vratiStringZaBazu(Guid.NewGuid().ToString()) + ", " + status.racunId + ", " + Konstante.vratiDatumZaBazuSaSatom(status.datumRacuna) + ", " + Konstante.vratiStringZaBazu(status.messageId) + ", " +
         Konstante.vratiStringZaBazu(status.messageAckId) + ", " + Konstante.vratiStringZaBazu(status.messageAckStatus) + ", " +
         Konstante.vratiStringZaBazu(status.messageAckStatusCode) + ", " + Konstante.vratiStringZaBazu(status.messageAckStatusText) + ", " +
         Konstante.vratiStringZaBazu(status.supplierInvoiceId) + ", " + Konstante.vratiStringZaBazu(status.invoiceId) + ", " +
         Konstante.vratiDatumZaBazuSaSatom(status.invoiceTimeStamp) + ", " + Konstante.vratiStringZaBazu(status.errorCode) + ", " + Konstante.vratiStringZaBazu(status.errorMessage) + ", " +
         Konstante.vratiStringZaBazu(status.excMessage1) + ", " + Konstante.vratiStringZaBazu(status.excMessage2) + ", " + Konstante.vratiStringZaBazu(status.serviceMiddlemanName) + ", " +
         status.documentType + ")";
            
            DataManager.ExecuteNonQuery(Konstante.connString, queryInsert, true);

            return messageAckText;

        }

        /// <summary>
        /// Maps a stored status value to a row colour: green for accepted, orange-red for refused
        /// or failed, white otherwise.
        /// </summary>
        public static Color vratiBojuStatusa(object status1)
        {
            // A missing value, such as a document never sent, shows as white.
            if (status1 == null)
            {
                return System.Drawing.Color.White;
            }
            else
            {
                string status = status1.ToString();
                // The numeric checks match the code in parentheses, as UpisiStatus stores it, or a
                // bare code of "10", "20", "30" or "40". Other digits in the text do not turn it green.
                if (status.ToLower().Contains("zaprimljen") ||   
                    status.ToLower().Contains("prihvaćen") ||   
                    status.ToLower().Contains("obrađen") || 
                    status.ToLower().Contains("potvrđeno zaprimanje")   || 
                    status.Contains("(10)") || status.Trim() == "10" ||   
                    status.Contains("(20)") || status.Trim() == "20"   || 
                    status.Contains("(30)") || status.Trim() == "30"   || 
                    status.Contains("(40)") || status.Trim() == "40"   || 
                    
                    
                    status.ToLower().Contains("uspješno zaprimljen i digitalno"))
                {
                    // The green checks run first, so a text holding both kinds of match, e.g.
                    // "Odbijen (10)", comes out green.
                    return System.Drawing.Color.LightGreen;
                }

                else if (status.ToLower().Contains("odbijen") || 
                    status.Contains("400") ||
                    status.Contains("Nepoznata greška") ||
                    status.Contains("45") ||
                    status.Contains("50")  )
                {
                    // Reached for "odbijen" or when "400", "Nepoznata greška", "45" or "50"
                    // appears anywhere in the text, e.g. "Greška (45)"; all other text stays
                    // white.
                    return System.Drawing.Color.OrangeRed;
                }

                else return System.Drawing.Color.White;
            }

        }


        /// <summary>
        /// bool je li dokument već uspješno poslan i eventualno vraća naziv servisa preko koga je poslan
        /// </summary>
        public static bool DokumentJeUspjesnoZaprimljen(long racunId, out string nazivServisa, int documentType)
        {
            nazivServisa = "";
            
            // True when at least one stored row for this document and type has acknowledgement
            // code 10 or 20 and an ERROR_CODE equal to an empty string.
            bool result = DataManager.SelectInt("SELECT count(*) FROM RACUN_E_RACUN where RACUN_ID = " + racunId + " and DOCUMENT_TYPE=" + documentType + " and MESSAGE_ACK_STATUS_CODE IN ('10', '20') AND ERROR_CODE = '' ") > 0;
            // Read whatever the result above is, so a document with only failed attempts still
            // returns a service name.
            nazivServisa = DataManager.SelectString("SELECT   SERVICE_MIDDLEMAN_NAME FROM RACUN_E_RACUN where RACUN_ID = " + racunId + " and DOCUMENT_TYPE=" + documentType);
            return result;
        }


        public static bool provjeriAkoJeDokumentEdokument(int racunId, int documentType)
        {
            // True when any status row exists for the document and type, whether the attempt
            // succeeded or failed.
            return DataManager.SelectInt("SELECT count(*)  FROM RACUN_E_RACUN where RACUN_ID = " + racunId + " and DOCUMENT_TYPE=" + documentType) > 0;
        }

        #endregion

        /// <summary>
        /// Set in the constructor: ID from VatId and tax type code "S".
        /// </summary>
        private eRacun.TaxSchemeType TaxSchemeStandardUSustavuPDVa;

        /// <summary>
        /// Set in the constructor: ID "FRE" with no tax type code.
        /// </summary>
        private eRacun.TaxSchemeType TaxSchemeFRE_VanSustavaPDVa;



        /// <summary>
        /// Builds both tax scheme objects once per instance, so every method of this instance
        /// shares the same two objects.
        /// </summary>
        public eRacunB2G()
        {

            {
                
                // TaxSchemeStandardUSustavuPDVa
                eRacun.TaxSchemeType m_TaxSchemeStandardUSustavuPDVa = new eRacun.TaxSchemeType();
                eRacun.IDType p1 = new eRacun.IDType();
                p1.Value = VatId;
                m_TaxSchemeStandardUSustavuPDVa.ID = p1;
                eRacun.TaxTypeCodeType p2 = new eRacun.TaxTypeCodeType();
                p2.Value = "S";
                m_TaxSchemeStandardUSustavuPDVa.TaxTypeCode = p2;
                this.TaxSchemeStandardUSustavuPDVa = m_TaxSchemeStandardUSustavuPDVa;
                // TaxSchemeFRE_VanSustavaPDVa
                eRacun.TaxSchemeType p3 = new eRacun.TaxSchemeType();
                eRacun.IDType p4 = new eRacun.IDType();
                p4.Value = "FRE";
                p3.ID = p4;
                this.TaxSchemeFRE_VanSustavaPDVa = p3;

            }

        }


    }
}
