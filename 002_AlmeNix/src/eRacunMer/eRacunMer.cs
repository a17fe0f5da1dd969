/*
 * Wraps an e-invoice web service's JSON API and adds two small WinForms helpers that show a
 * two-second notice. Callers take the shared instance from eRacunMerSingelton and call a public
 * method, which hands the work to a private Prepare method. That method builds the request with
 * the shared JavaScriptSerializer, sends it through one lazily created HttpClient and blocks on
 * every step with .Result, so the call has finished before the caller gets the Task back. A
 * success returns the deserialized model. Most failures are turned into an AnwswerModelNegative,
 * logged to Konstante.loggerFiskal and returned in the method's result type: in its error
 * property, or as the object itself where a null result means success. The static label and timer
 * make the notice that is shown before a PDF or the login page is opened.
 */
using eRacun;
using Common;
using AlmeNix.Models;
using log4net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Timers;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using static Aktivacija.Enumeratori;
using Formatting = Newtonsoft.Json.Formatting;

namespace AlmeNix.eRacunMer
{
    /// <summary>
    /// Only one instance is created, through eRacunMerSingelton, because the constructor is
    /// private. The HttpClient and the serializer are therefore shared by every caller, and the
    /// first use fixes the client's base address and timeout.
    /// </summary>
    public class eRacunMer
    {
        /// <summary>
        /// Backing field for eRacunMerSingelton. It stays null until that property is first read.
        /// </summary>
        private static eRacunMer _erp;
        /// <summary>
        /// MaxJsonLength is raised to Int32.MaxValue because the serializer's default limit makes
        /// large bodies, such as whole XML or PDF documents, fail with an exception. The same
        /// instance serializes every request and deserializes every response in this class.
        /// </summary>
        private JavaScriptSerializer jsSerializer = new JavaScriptSerializer() { MaxJsonLength = Int32.MaxValue };
        /// <summary>
        /// Holds the most recent one-shot timer created by SetTimerForToastMessage. Each call
        /// replaces the reference with a new timer.
        /// </summary>
        private static System.Timers.Timer aTimer;
        /// <summary>
        /// One static label is shared by every form. SetTimerForToastMessage moves it to whichever
        /// form asks for a notice, because a WinForms control can have only one parent.
        /// </summary>
        private static Label lblMessage = new System.Windows.Forms.Label();
        System.Threading.CancellationTokenSource cancellationTokenSource = new System.Threading.CancellationTokenSource();
        /// <summary>
        /// Document states with explicit codes 1 to 5. The members after Odobren take the next
        /// values in order: Odbijen is 6, PlaćenUPotpunosti 7, ParcijalnoPlaćen 8 and
        /// Neupsješnasporuka 9. Inserting a member before them shifts all of these numbers.
        /// </summary>
        public enum Status
        {
            NaČekanju = 1,
            NaSlanju = 2,
            Poslan = 3,
            Isporučen = 4,
            Odobren = 5,
            Odbijen,
            PlaćenUPotpunosti,
            ParcijalnoPlaćen,
            Neupsješnasporuka

        }

        /// <summary>
        /// Private, so the only way to get an instance is eRacunMerSingelton.
        /// </summary>
        private eRacunMer()
        {
        }

        #region Funkcije
        private const string verzija = "v2/";

        /// <summary>
        /// Shows lblMessage at the mouse pointer on form f and starts a two-second timer that hides
        /// it again. The caller must set lblMessage.Text first, as OtvoriEposlovanjePdf and
        /// OtvoriEposlovanjeUrlLogin do.
        /// </summary>
        private static void SetTimerForToastMessage(Form f)
        {
            // The check keeps the label from being added twice to the same form. If the label sits
            // on another form, Add moves it to this one.
            if (!f.Controls.Contains(lblMessage))
            {
                f.Controls.Add(lblMessage);
            }
            // Cursor.Position is in screen coordinates and Location needs client coordinates of f,
            // so the point is converted. A pointer 300 pixels from the screen's left edge over a
            // form whose client area starts at 100 puts the label at X = 200.
            lblMessage.Location = f.PointToClient(Cursor.Position);
            lblMessage.Visible = true;

            // Create a timer
            aTimer = new System.Timers.Timer(2000/*2sek*/);
            // Hook up the Elapsed event for the timer. 
            aTimer.Elapsed += OnTimedEvent;
            // AutoReset false makes the timer fire once, 2000 ms after it is enabled, instead of
            // hiding the label every two seconds.
            aTimer.AutoReset = false;
            aTimer.Enabled = true;
        }

        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread, where touching a WinForms
        /// control is not allowed. The handler therefore only queues InvokeMethod onto the label's
        /// UI thread.
        /// </summary>
        private static void OnTimedEvent(Object source, ElapsedEventArgs e)
        {
            // BeginInvoke returns at once without waiting for the UI thread. It needs the label to
            // have a window handle, which it has once it sits on a shown form.
            lblMessage.BeginInvoke(new InvokeDelegate(InvokeMethod));
        }

        private delegate void InvokeDelegate();

        /// <summary>
        /// Runs on the UI thread through OnTimedEvent and hides the notice. Each timer that fires
        /// hides the label, whichever call showed it.
        /// </summary>
        public static void InvokeMethod()
        {
            lblMessage.Visible = false;
        }

        /// <summary>
        /// Shows the "Pdf se otvara" notice on f, then asks the shell to open pdfPath with its
        /// associated program. Any exception is swallowed, so a missing file or a missing PDF
        /// viewer gives the caller no signal. The notice has already been shown by then.
        /// </summary>
        public static void OtvoriEposlovanjePdf(Form f, string pdfPath)
        {
            try
            {
                lblMessage.Text = "Pdf se otvara";
                // The notice is set up before Process.Start, so it appears even when starting the
                // viewer fails.
                SetTimerForToastMessage(f);
                Process.Start(pdfPath);
            }
            catch
            {

            }

        }

        /// <summary>
        /// Puts the decrypted company password on the clipboard and opens the login page in the
        /// default browser. The notice tells the user to paste the password and to use the company
        /// OIB as the user name. Every failure is swallowed.
        /// </summary>
        public static void OtvoriEposlovanjeUrlLogin(Form f)
        {
            try
            {
                lblMessage.Text = "Lozinka je kopirana u međuspremnik (zalijepi/paste za korištenje), za korisničko ime koristite OIB tvrtke/obrta.";
                SetTimerForToastMessage(f);
                // Clipboard.SetText throws when given null or an empty string, and it needs an STA
                // thread. Either failure jumps to the empty catch, so the browser is not opened.
                Clipboard.SetText(new SimpleAES().DecryptString(PodaciOTvrtci.eRacunEposlovanjePassword));
                // The page address is the ePoslovanje_URL application setting with "/Client/Login"
                // appended. If the setting is missing, only "/Client/Login" is passed to
                // Process.Start.
                Process.Start(ConfigurationManager.AppSettings["ePoslovanje_URL"] + "/Client/Login");
            }
            catch
            {

            }

        }
        /// <summary>
        /// Builds the query-string form yyyy-MM-ddTHH:mm:ss from the date part and the time part
        /// formatted separately. HH is the 24-hour clock, so 2 p.m. gives 14. The ':' in "HH:mm:ss"
        /// is the culture's time separator, so the exact text depends on the current culture.
        /// </summary>
        public static string FormatirajDatumVrijeme(DateTime datumVrijeme)
        {
            return string.Format("{0:yyyy-MM-dd}T{1}", datumVrijeme, datumVrijeme.ToString("HH:mm:ss"));
        }
        /// <summary>
        /// Formats with the invariant culture and appends Z as a literal character. The DateTime's
        /// Kind is not read and no conversion is made, so the time fields are written exactly as
        /// stored.
        /// </summary>
        public static string FormatirajDatumVrijemeISO_8601(DateTime datumVrijeme)
        {
            return datumVrijeme.ToString("yyyy-MM-ddTHH:mm:ssZ", System.Globalization.CultureInfo.InvariantCulture);
        }
        /// <summary>
        /// Public static switch, initialized to true.
        /// </summary>
        public static bool ver2 = true;

        //enumerable koji zna za message code vraća description
        public static string MessageDescription(int messageCode)
        {
            // Maps a service message code to a Croatian label that starts with the code itself.
            // For example 45 gives "45–poništen". Any code not listed, such as 35 or 0, gives
            // "Nepoznata greška".
            string value = "";
            switch (messageCode)
            {
                case 10:
                    value = "10–u pripremi";
                    break;
                case 20:
                    value = "20–u validaciji";
                    break;
                case 30:
                    value = "30–poslan";
                    break;
                case 40:
                    value = "40–isporučen";
                    break;
                case 45:
                    value = "45–poništen";
                    break;
                case 50:
                    value = "50–dokument nije uspješno isporučen u 2 tjedna od kada je predan našem sustavu";
                    break;
                default:
                    value = "Nepoznata greška";
                    break;
            }
            return value;
        }
        #region Executables
        #region SendAsync
        /// <summary>
        /// Šalje jedan proizvoljni xml
        /// </summary>
        /// <param name="xmlInvoiceOrCreditNote"></param>
        /// <returns></returns>
        public SendAnwswerModelPositive SendAsync(string xmlInvoiceOrCreditNote)
        {
            // Blocks the calling thread on PrepareSendAsyncClient and returns its model. On
            // failure DocumentNr and ElectronicId keep their defaults and error is set, so callers
            // must check error.
            var result = PrepareSendAsyncClient(xmlInvoiceOrCreditNote);
            return result.Result;
        }

        /// <summary>
        /// Sends one invoice or credit-note XML with the company's credentials and business unit.
        /// On a 2xx response it returns the deserialized model. If that model has neither
        /// DocumentNr nor ElectronicId, the error text is pulled out of the raw JSON. Every other
        /// outcome is logged and returned as a model that carries only error.
        /// </summary>
        private async Task<SendAnwswerModelPositive> PrepareSendAsyncClient(string xmlInvoiceOrCreditNote)
        {
            AnwswerModelNegative errorAnswer = null;
            try
            {
                HttpResponseMessage response = null;
                // The anonymous object's property names become the JSON keys, so renaming any of
                // them changes the request the service receives. The password comes from
                // PodaciOTvrtci.eRacunMerPasswordDecrypted and SOFTWARE_ID is sent as
                // ErponSoftwareGuid.
                string json = jsSerializer.Serialize(new
                {
                    UserName = PodaciOTvrtci.eRacunMerUsername,
                    Password = PodaciOTvrtci.eRacunMerPasswordDecrypted,
                    PlaceOfIssueId = PodaciOTvrtci.FISKAL_OIB,
                    PlaceOfIssueOtherId = PodaciOTvrtci.eRacunMerBusinessUnit,
                    ErponSoftwareGuid = SOFTWARE_ID,
                    xmlInvoiceOrCreditNote = xmlInvoiceOrCreditNote
                });
                // The whole XML is written to the debug log before sending.
                Konstante.loggerFiskal.Debug("eRacunMerSend: xmlInvoice " + xmlInvoiceOrCreditNote);
                var content = new StringContent(json, Encoding.UTF8, contentType);
                var fullResponseBody = "";
                try
                {
                    // This endpoint is under /apis/v2/. The absolute URL overrides the client's
                    // BaseAddress. Both the post and the body read block on .Result.
                    response = client.PostAsync(merURL + "/apis/v2/send", content).Result;
                    fullResponseBody = response.Content.ReadAsStringAsync().Result;
                    Konstante.loggerFiskal.Debug("eRacunMerSend: fullResponseBody " + fullResponseBody);
                    // Any non-2xx status makes EnsureSuccessStatusCode throw HttpRequestException.
                    // The catch below turns it into "Failed to post data." and appends the body
                    // that has already been read into fullResponseBody.
                    response.EnsureSuccessStatusCode();
                    if (response.IsSuccessStatusCode)
                    {
                        var jsonString = fullResponseBody;
                        Konstante.loggerAlmeNix.Debug("eRacunMerSend: successfull " + jsonString);
                        SendAnwswerModelPositive result = jsSerializer.Deserialize<SendAnwswerModelPositive>(jsonString);
                        // A 2xx reply with no DocumentNr and ElectronicId 0 is how the service
                        // reports a rejected document, so the details are scraped from the raw
                        // JSON instead of the model.
                        if (result.DocumentNr == null && result.ElectronicId == 0)
                        {
                            // Group 1 is the text between Value":" and the last quote that still
                            // leaves room for "Messages":[". Group 2 is everything after
                            // "Messages":[" up to the last Trace, because both groups are greedy.
                            // For ...Value":"ERR","Messages":["bad field","Trace..., group 1 is
                            // ERR and group 2 is bad field",". Dot does not match a newline, so
                            // pretty-printed JSON does not match.
                            var regexPatern = "Value\\\":\\\"(.+)\\\".+\\\"Messages\\\":\\[\\\"(.+)Trace";
                            var acceptedChars = new Regex(regexPatern);
                            var match = acceptedChars.Match(jsonString);
                            // If the pattern does not match, result is returned with error still
                            // null, even though it has neither DocumentNr nor ElectronicId.
                            if (match.Success && match.Groups.Count >= 3)
                            {
                                result.error = new AnwswerModelNegative() { Error = match.Groups[1].Value, Details = match.Groups[2].Value };
                            }
                        }
                        return result;
                    }
                    if (response != null)
                    {
                        var i = jsSerializer.Deserialize<AnwswerModelNegative>(fullResponseBody);
                        errorAnswer = new AnwswerModelNegative() { Error = i.Error, Details = i.Details };
                        errorAnswer.Details += Environment.NewLine + fullResponseBody;
                    }
                }
                catch (WebException ex)
                {
                    // Reads the error body from the WebException's response as UTF-8 and puts it
                    // in Details after the exception message.
                    var ipakPristigliErrorXmlResponse = (HttpWebResponse)ex.Response;
                    var responseString = "";
                    using (var stream = ipakPristigliErrorXmlResponse.GetResponseStream())
                    {
                        var reader = new StreamReader(stream, Encoding.UTF8);
                        responseString = reader.ReadToEnd();
                    }
                    errorAnswer = new AnwswerModelNegative() { Error = "Failed to post data.", Details = "Exc:" + ex.Message + ", " + responseString };
                    errorAnswer.Details += Environment.NewLine + fullResponseBody;
                }
                catch (HttpRequestException ex)
                {
                    errorAnswer = new AnwswerModelNegative() { Error = "Failed to post data.", Details = "Exc:" + ex.Message };
                    errorAnswer.Details += Environment.NewLine + fullResponseBody;
                }
                catch (Exception ex)
                {
                    errorAnswer = new AnwswerModelNegative() { Error = "Failed to post data.", Details = "Exc:" + ex.Message };
                    errorAnswer.Details += Environment.NewLine + fullResponseBody;
                }
            }
            catch (Exception ex)
            {
                errorAnswer = new AnwswerModelNegative() { Error = "Failed to post data.", Details = "Exc:" + ex.Message };
            }
            // errorAnswer has been set by one of the catches on every path that gets here. The
            // success branch returns earlier.
            var greska_string = errorAnswer.Error + ": " + errorAnswer.Details;
            Konstante.loggerFiskal.Error("eRacunMerSend: unsuccessful" + greska_string);
            // The caller gets a model whose only filled member is error.
            return new SendAnwswerModelPositive() { error = errorAnswer };
        }

        #endregion
        #region ValidateSync
        /// <summary>
        /// Validira jedan proizvoljni xml
        /// </summary>
        /// <param name="xmlInvoice"></param>
        /// <returns></returns>
        public AnwswerModelNegative ValidateSync(string xmlInvoice)
        {
            // Blocks on PrepareValidateAsyncClient. On success, Error holds the service's whole
            // response body, so a non-null Error does not by itself mean the XML is invalid. The
            // caller has to read its content.
            var result = PrepareValidateAsyncClient(xmlInvoice);
            return result.Result;
        }

        /// <summary>
        /// Posts the XML with only the software identifier, not the user credentials, to the
        /// validation endpoint. Both a success and a failure come back as AnwswerModelNegative. A
        /// failure is logged with the "validate" tag and has "Failed to post data." in Error.
        /// </summary>
        private async Task<AnwswerModelNegative> PrepareValidateAsyncClient(string xmlInvoice)
        {
            AnwswerModelNegative errorAnswer = null;
            try
            {
                HttpResponseMessage response = null;
                // Only SoftwareGuid and XmlDocument are sent. The property names are the JSON keys
                // the service expects.
                string json = jsSerializer.Serialize(new
                {
                    SoftwareGuid = SOFTWARE_ID,
                    XmlDocument = xmlInvoice
                });
                Konstante.loggerFiskal.Debug("ValidateSync: xmlInvoice " + xmlInvoice);
                var content = new StringContent(json, Encoding.UTF8, contentType);
                var fullResponseBody = "";
                try
                {
                    response = client.PostAsync(merURL + "/api/v2/document/validate", content).Result;
                    fullResponseBody = response.Content.ReadAsStringAsync().Result;
                    Konstante.loggerFiskal.Debug("ValidateSync: fullResponseBody " + fullResponseBody);
                    // A non-2xx status throws here and goes to the HttpRequestException catch,
                    // which appends the body already read into fullResponseBody.
                    response.EnsureSuccessStatusCode();
                    if (response.IsSuccessStatusCode)
                    {
                        var jsonString = fullResponseBody;
                        var errors = jsonString;
                        Konstante.loggerFiskal.Debug("ValidateSync: successfull " + jsonString);
                        // The raw JSON is returned without deserializing. Details stays null on
                        // this path.
                        return new AnwswerModelNegative() { Error = errors };
                    }
                    if (response != null)
                    {
                        var i = jsSerializer.Deserialize<AnwswerModelNegative>(fullResponseBody);
                        errorAnswer = new AnwswerModelNegative() { Error = i.Error, Details = i.Details };
                        errorAnswer.Details += Environment.NewLine + fullResponseBody;
                    }
                }
                catch (WebException ex)
                {
                    var ipakPristigliErrorXmlResponse = (HttpWebResponse)ex.Response;
                    var responseString = "";
                    using (var stream = ipakPristigliErrorXmlResponse.GetResponseStream())
                    {
                        var reader = new StreamReader(stream, Encoding.UTF8);
                        responseString = reader.ReadToEnd();
                    }
                    errorAnswer = new AnwswerModelNegative() { Error = "Failed to post data.", Details = "Exc:" + ex.Message + ", " + responseString };
                    errorAnswer.Details += Environment.NewLine + fullResponseBody;
                }
                catch (HttpRequestException ex)
                {
                    errorAnswer = new AnwswerModelNegative() { Error = "Failed to post data.", Details = "Exc:" + ex.Message };
                    errorAnswer.Details += Environment.NewLine + fullResponseBody;
                }
                catch (Exception ex)
                {
                    errorAnswer = new AnwswerModelNegative() { Error = "Failed to post data.", Details = "Exc:" + ex.Message };
                    errorAnswer.Details += Environment.NewLine + fullResponseBody;
                }
            }
            catch (Exception ex)
            {
                errorAnswer = new AnwswerModelNegative() { Error = "Failed to post data.", Details = "Exc:" + ex.Message };
            }
            // Reached only from the catches, so errorAnswer is set.
            var greska_string = errorAnswer.Error + ": " + errorAnswer.Details; ;
            Konstante.loggerFiskal.Error("eRacunPoslovanjeSend: validate" + greska_string);
            return errorAnswer;
        }
        #endregion
        #region QueryXmlGaltaDexsync
        /// <summary>
        /// Uzima xml dokumenta iz poslovanja... Task
        /// </summary>
        /// <param name="docId"></param>
        /// <returns></returns>
        public Task<QueryXmlDocumentsModel> QueryXmlGaltaDexsync(int docId)
        {
            // Returns the Task from the private method. Because that method never awaits, the HTTP
            // call has already finished when this returns.
            var result = PrepareQueryXmlGaltaDexsyncClient(docId);
            return result;
        }

        /// <summary>
        /// GETs the stored document by id and deserializes it into QueryXmlDocumentsModel. On any
        /// failure it logs and returns a model with only error set.
        /// </summary>
        private async Task<QueryXmlDocumentsModel> PrepareQueryXmlGaltaDexsyncClient(int docId)
        {
            AnwswerModelNegative errorAnswer = null;
            try
            {
                HttpResponseMessage response = null;
                try
                {
                    // docId is concatenated into the path, so 42 gives /api/v2/document/get/42. A
                    // negative id is sent as is, for example /get/-5.
                    response = client.GetAsync(merURL + "/api/v2/document/get/" + docId).Result;
                    // A non-2xx status throws HttpRequestException. Its message becomes Details,
                    // and the response body is not kept on this path.
                    response.EnsureSuccessStatusCode();
                    if (response.IsSuccessStatusCode)
                    {
                        var jsonString = response.Content.ReadAsStringAsync().Result;
                        QueryXmlDocumentsModel result = jsSerializer.Deserialize<QueryXmlDocumentsModel>(jsonString);
                        return result;

                    }
                    if (response != null)
                    {
                        var jsonString = response.Content.ReadAsStringAsync().Result;
                        errorAnswer = jsSerializer.Deserialize<AnwswerModelNegative>(jsonString);
                    }

                }
                catch (WebException ex)
                {
                    // Reads the error body from the WebException's response as UTF-8 and adds it
                    // to Details after the exception message.
                    var ipakPristigliErrorXmlResponse = (HttpWebResponse)ex.Response;

                    var responseString = "";
                    // read response body
                    using (var stream = ipakPristigliErrorXmlResponse.GetResponseStream())
                    {
                        var reader = new StreamReader(stream, Encoding.UTF8);
                        responseString = reader.ReadToEnd();
                    }
                    errorAnswer = new AnwswerModelNegative() { Error = "Failed to post data.", Details = "Exc:" + ex.Message + ", " + responseString };
                }
                catch (HttpRequestException ex)
                {
                    errorAnswer = new AnwswerModelNegative() { Error = "Failed to post data.", Details = "Exc:" + ex.Message };
                }
                catch (Exception ex)
                {
                    errorAnswer = new AnwswerModelNegative() { Error = "Failed to post data.", Details = "Exc:" + ex.Message };
                }
            }
            catch (Exception ex)
            {
                errorAnswer = new AnwswerModelNegative() { Error = "Failed to post data.", Details = "Exc:" + ex.Message };
            }
            // Both Error and Details go to the log separated by a space, and the same model is
            // wrapped in the returned document.
            Konstante.loggerFiskal.Error("eRacunPoslovanjeSend: PrepareQueryXmlGaltaDexsyncClient: " + errorAnswer.Error + " " + errorAnswer.Details);
            var errorDoc = new QueryXmlDocumentsModel { error = errorAnswer };
            return errorDoc;
        }

        #endregion
        #region FiskalizirajDokumentAsync
        /// <summary>
        /// Označava da je dokument koji je dobiveno od strane fiskalne evidentiran i potvrđen...
        /// </summary>
        /// <param name="docId"></param>
        /// <returns></returns>
        public Task<AnwswerModelNegative> FiskalizirajDokumentAsync(int docId)
        {
            // A null result means the document was marked as fiscalized. A non-null result is the
            // error. Callers must test for null, not inspect a model.
            var result = PrepareFiskalizirajDokumentAsync(docId);
            return result;
        }

        /// <summary>
        /// POSTs with an empty body to /api/v2/ereporting/fiscalize/{docId}. Any 2xx status counts
        /// as success and returns null. Every failure is logged and returned as
        /// AnwswerModelNegative.
        /// </summary>
        private async Task<AnwswerModelNegative> PrepareFiskalizirajDokumentAsync(int docId)
        {
            AnwswerModelNegative errorAnswer = null;
            try
            {
                HttpResponseMessage response = null;
                try
                {
                    var json = jsSerializer.Serialize("");
                    var content = new StringContent(json, Encoding.UTF8, contentType);

                    // The request body is a StringContent built from string.Empty, so no JSON
                    // content type is attached. The service needs only the id in the path.
                    response = client.PostAsync(merURL + "/api/v2/ereporting/fiscalize/" + docId.ToString(), new StringContent(string.Empty)).Result;
                    response.EnsureSuccessStatusCode();
                    if (response.IsSuccessStatusCode)
                    {
                        return null;
                    }
                    if (response != null)
                    {
                        var jsonString = response.Content.ReadAsStringAsync().Result;
                        errorAnswer = jsSerializer.Deserialize<AnwswerModelNegative>(jsonString);
                    }

                }
                catch (WebException ex)
                {
                    var ipakPristigliErrorXmlResponse = (HttpWebResponse)ex.Response;

                    var responseString = "";
                    // read response body
                    using (var stream = ipakPristigliErrorXmlResponse.GetResponseStream())
                    {
                        var reader = new StreamReader(stream, Encoding.UTF8);
                        responseString = reader.ReadToEnd();
                    }
                    errorAnswer = new AnwswerModelNegative() { Error = "Failed to post data.", Details = "Exc:" + ex.Message + ", " + responseString };
                }
                catch (HttpRequestException ex)
                {
                    errorAnswer = new AnwswerModelNegative() { Error = "Failed to post data.", Details = "Exc:" + ex.Message };
                }
                catch (Exception ex)
                {
                    errorAnswer = new AnwswerModelNegative() { Error = "Failed to post data.", Details = "Exc:" + ex.Message };
                }
            }
            catch (Exception ex)
            {
                errorAnswer = new AnwswerModelNegative() { Error = "Failed to post data.", Details = "Exc:" + ex.Message };
            }
            Konstante.loggerFiskal.Error("eRacunPoslovanjeSend: FiskalizirajDokument: " + errorAnswer.Error + " " + errorAnswer.Details);
            return errorAnswer;
        }

        #endregion
        #region oznaciDokumentKaoOdbijenAsync
        /// <summary>
        /// Označava da je dokument koji je dobiveno od strane fiskalne odbijeno...
        /// </summary>
        /// <param name="podaci"></param>
        /// <param name="docId"></param>
        /// <returns></returns>        
        public Task<AnwswerModelNegative> OznaciKaoOdbijenAsync(PodaciDokumenta podaci = null, int docId = -1)
        {
            // Both parameters are optional. podaci is sent as the JSON body, and docId is appended
            // to the path only when it is not -1. As with fiscalization, null means success.
            var result = PrepareOznaciKaoOdbijenAsync(podaci, docId);
            return result;
        }

        /// <summary>
        /// Builds /api/v2/ereporting/rejected, with an optional id segment, and posts podaci as
        /// JSON. A 2xx status returns null. Everything else is logged and returned as
        /// AnwswerModelNegative.
        /// </summary>
        private async Task<AnwswerModelNegative> PrepareOznaciKaoOdbijenAsync(PodaciDokumenta podaci = null, int docId = -1)
        {
            AnwswerModelNegative errorAnswer = null;
            try
            {
                HttpResponseMessage response = null;
                try
                {
                    // -1 is the "no id" marker. docId 123 gives the path suffix /123, and -1 gives
                    // an empty suffix so the request goes to /rejected.
                    var id = docId == -1 ? "" : "/" + docId.ToString();
                    var json = jsSerializer.Serialize(podaci);
                    var content = new StringContent(json, Encoding.UTF8, contentType);
                    response = client.PostAsync(merURL + "/api/v2/ereporting/rejected" + id, content).Result;
                    response.EnsureSuccessStatusCode();
                    if (response.IsSuccessStatusCode)
                    {
                        return null;
                    }
                    if (response != null)
                    {
                        var jsonString = response.Content.ReadAsStringAsync().Result;
                        errorAnswer = jsSerializer.Deserialize<AnwswerModelNegative>(jsonString);
                    }

                }
                catch (WebException ex)
                {
                    var ipakPristigliErrorXmlResponse = (HttpWebResponse)ex.Response;

                    var responseString = "";
                    // read response body
                    using (var stream = ipakPristigliErrorXmlResponse.GetResponseStream())
                    {
                        var reader = new StreamReader(stream, Encoding.UTF8);
                        responseString = reader.ReadToEnd();
                    }
                    errorAnswer = new AnwswerModelNegative() { Error = "Failed to post data.", Details = "Exc:" + ex.Message + ", " + responseString };
                }
                catch (HttpRequestException ex)
                {
                    errorAnswer = new AnwswerModelNegative() { Error = "Failed to post data.", Details = "Exc:" + ex.Message };
                }
                catch (Exception ex)
                {
                    errorAnswer = new AnwswerModelNegative() { Error = "Failed to post data.", Details = "Exc:" + ex.Message };
                }
            }
            catch (Exception ex)
            {
                errorAnswer = new AnwswerModelNegative() { Error = "Failed to post data.", Details = "Exc:" + ex.Message };
            }
            Konstante.loggerFiskal.Error("eRacunPoslovanjeSend: PrepareOznaciKaoOdbijenAsync: " + errorAnswer.Error + " " + errorAnswer.Details);
            return errorAnswer;
        }

        #endregion
        #region PromijeniStatusDokumentaAsync
        /// <summary>
        /// Same contract as OznaciKaoOdbijenAsync, for the change-status endpoint. podaci goes in
        /// the body, docId -1 leaves the id out of the path, and null means the change was
        /// accepted.
        /// </summary>
        public Task<AnwswerModelNegative> PromijenaStatusaDokumentaAsync(PodaciPromijeneStatusa podaci = null, int docId = -1)
        {
            var result = PreparePromijenaStatusaDokumentaSync(podaci, docId);
            return result;
        }

        /// <summary>
        /// Posts podaci to /api/v2/document/changestatus, with the optional id segment. A 2xx
        /// status returns null. Failures are logged under PromijenaStatusaDokumentaSync and
        /// returned.
        /// </summary>
        private async Task<AnwswerModelNegative> PreparePromijenaStatusaDokumentaSync(PodaciPromijeneStatusa podaci = null, int docId = -1)
        {
            AnwswerModelNegative errorAnswer = null;
            try
            {
                HttpResponseMessage response = null;
                try
                {
                    // docId 77 gives /changestatus/77, and the default -1 gives /changestatus with
                    // no segment.
                    var id = docId == -1 ? "" : "/" + docId.ToString();
                    var json = jsSerializer.Serialize(podaci);
                    var content = new StringContent(json, Encoding.UTF8, contentType);
                    response = client.PostAsync(merURL + "/api/v2/document/changestatus" + id, content).Result;
                    response.EnsureSuccessStatusCode();
                    if (response.IsSuccessStatusCode)
                    {
                        return null;
                    }
                    if (response != null)
                    {
                        var jsonString = response.Content.ReadAsStringAsync().Result;
                        errorAnswer = jsSerializer.Deserialize<AnwswerModelNegative>(jsonString);
                    }

                }
                catch (WebException ex)
                {
                    var ipakPristigliErrorXmlResponse = (HttpWebResponse)ex.Response;

                    var responseString = "";
                    // read response body
                    using (var stream = ipakPristigliErrorXmlResponse.GetResponseStream())
                    {
                        var reader = new StreamReader(stream, Encoding.UTF8);
                        responseString = reader.ReadToEnd();
                    }
                    errorAnswer = new AnwswerModelNegative() { Error = "Failed to post data.", Details = "Exc:" + ex.Message + ", " + responseString };
                }
                catch (HttpRequestException ex)
                {
                    errorAnswer = new AnwswerModelNegative() { Error = "Failed to post data.", Details = "Exc:" + ex.Message };
                }
                catch (Exception ex)
                {
                    errorAnswer = new AnwswerModelNegative() { Error = "Failed to post data.", Details = "Exc:" + ex.Message };
                }
            }
            catch (Exception ex)
            {
                errorAnswer = new AnwswerModelNegative() { Error = "Failed to post data.", Details = "Exc:" + ex.Message };
            }
            Konstante.loggerFiskal.Error("eRacunPoslovanjeSend: PromijenaStatusaDokumentaSync: " + errorAnswer.Error + " " + errorAnswer.Details);
            return errorAnswer;
        }

        #endregion

        #region F2 settings Update
        /// <summary>
        /// Reads or updates the account's F2 settings, chosen by whether updateSettings is null.
        /// Failures come back as a settings object with only error set.
        /// </summary>
        public Task<F2settingsUpdateQuery> PrepareF2SettingsUpdateQueryAsync(F2settingsUpdateQuery updateSettings = null)
        {
            var result = PrepareF2SettingsUpdateQueryAsyncClient(updateSettings);
            return result;
        }

        /// <summary>
        /// With updateSettings it PUTs the object to updatef2settings. Without it, it GETs
        /// f2settings and deserializes the reply. The same error wrapping is used for both.
        /// </summary>
        private async Task<F2settingsUpdateQuery> PrepareF2SettingsUpdateQueryAsyncClient(F2settingsUpdateQuery updateSettings = null)
        {
            AnwswerModelNegative errorAnswer = null;
            try
            {
                HttpResponseMessage response = null;
                try
                {
                    // A non-null argument means "save these settings". null, the default, means
                    // "read the current settings".
                    if (updateSettings != null)
                    {
                        var json = jsSerializer.Serialize(updateSettings);
                        var content = new StringContent(json, Encoding.UTF8, contentType);
                        response = client.PutAsync(merURL + "/api/v2/account/updatef2settings", content).Result;
                    }
                    else
                    {
                        response = client.GetAsync(merURL + "/api/v2/account/f2settings").Result;
                    }
                    response.EnsureSuccessStatusCode();
                    if (response.IsSuccessStatusCode)
                    {
                        F2settingsUpdateQuery result = null;
                        if (updateSettings != null)
                        {
                            // After a successful PUT the caller gets back the same object it
                            // passed in. The response body is not read, so values set by the
                            // server are not reflected.
                            result = updateSettings;
                        }
                        else
                        {
                            var jsonString = response.Content.ReadAsStringAsync().Result;
                            result = jsSerializer.Deserialize<F2settingsUpdateQuery>(jsonString);
                        }
                        return result;

                    }
                    if (response != null)
                    {
                        var jsonString = response.Content.ReadAsStringAsync().Result;
                        errorAnswer = jsSerializer.Deserialize<AnwswerModelNegative>(jsonString);
                    }

                }
                catch (WebException ex)
                {
                    var ipakPristigliErrorXmlResponse = (HttpWebResponse)ex.Response;

                    var responseString = "";
                    // read response body
                    using (var stream = ipakPristigliErrorXmlResponse.GetResponseStream())
                    {
                        var reader = new StreamReader(stream, Encoding.UTF8);
                        responseString = reader.ReadToEnd();
                    }
                    errorAnswer = new AnwswerModelNegative() { Error = "Failed to post data.", Details = "Exc:" + ex.Message + ", " + responseString };
                }
                catch (HttpRequestException ex)
                {
                    errorAnswer = new AnwswerModelNegative() { Error = "Failed to post data.", Details = "Exc:" + ex.Message };
                }
                catch (Exception ex)
                {
                    errorAnswer = new AnwswerModelNegative() { Error = "Failed to post data.", Details = "Exc:" + ex.Message };
                }
            }
            catch (Exception ex)
            {
                errorAnswer = new AnwswerModelNegative() { Error = "Failed to post data.", Details = "Exc:" + ex.Message };
            }
            Konstante.loggerFiskal.Error("eRacunPoslovanjeSend: F2SettingsUpdateQuery: " + errorAnswer.Error + " " + errorAnswer.Details);
            var errorDoc = new F2settingsUpdateQuery { error = errorAnswer };
            return errorDoc;
        }
        #endregion

        #region checkAMS
        /// <summary>
        /// Sends an AMS check request and returns the service's AmsCheckResponse. On failure that
        /// response carries only error.
        /// </summary>
        public Task<AmsCheckResponse> PrepareCheckAmsAsync(AmsCheckRequest request)
        {
            var result = PrepareCheckAmsAsyncClient(request);
            return result;
        }
        /// <summary>
        /// POSTs the serialized request to /api/v2/ams/check and deserializes a 2xx reply. Every
        /// failure is logged with the PrepareCheckAmsAsyncClient tag and wrapped in
        /// AmsCheckResponse.error.
        /// </summary>
        private async Task<AmsCheckResponse> PrepareCheckAmsAsyncClient(AmsCheckRequest request)
        {
            AnwswerModelNegative errorAnswer = null;
            try
            {
                HttpResponseMessage response = null;
                try
                {
                    var json = jsSerializer.Serialize(request);
                    var content = new StringContent(json, Encoding.UTF8, contentType);
                    response = client.PostAsync(merURL + "/api/v2/ams/check", content).Result;
                    response.EnsureSuccessStatusCode();
                    if (response.IsSuccessStatusCode)
                    {
                        var jsonString = response.Content.ReadAsStringAsync().Result;
                        AmsCheckResponse result = jsSerializer.Deserialize<AmsCheckResponse>(jsonString);
                        return result;

                    }
                    if (response != null)
                    {
                        var jsonString = response.Content.ReadAsStringAsync().Result;
                        errorAnswer = jsSerializer.Deserialize<AnwswerModelNegative>(jsonString);
                    }

                }
                catch (WebException ex)
                {
                    var ipakPristigliErrorXmlResponse = (HttpWebResponse)ex.Response;

                    var responseString = "";
                    // read response body
                    using (var stream = ipakPristigliErrorXmlResponse.GetResponseStream())
                    {
                        var reader = new StreamReader(stream, Encoding.UTF8);
                        responseString = reader.ReadToEnd();
                    }
                    errorAnswer = new AnwswerModelNegative() { Error = "Failed to post data.", Details = "Exc:" + ex.Message + ", " + responseString };
                }
                catch (HttpRequestException ex)
                {
                    errorAnswer = new AnwswerModelNegative() { Error = "Failed to post data.", Details = "Exc:" + ex.Message };
                }
                catch (Exception ex)
                {
                    errorAnswer = new AnwswerModelNegative() { Error = "Failed to post data.", Details = "Exc:" + ex.Message };
                }
            }
            catch (Exception ex)
            {
                errorAnswer = new AnwswerModelNegative() { Error = "Failed to post data.", Details = "Exc:" + ex.Message };
            }
            Konstante.loggerFiskal.Error("PrepareCheckAmsAsyncClient:  " + errorAnswer.Error + " " + errorAnswer.Details);
            var errorDoc = new AmsCheckResponse() { error = errorAnswer };
            return errorDoc;
        }
        #endregion
        #region QueryPdfGaltaDexsync
        /// <summary>
        /// Uzima pdf dokumenta iz poslovanja... Task
        /// </summary>
        /// <param name="docId"></param>
        /// <returns></returns>
        public Task<QueryPdfDocumentsModel> QueryPdfGaltaDexsync(int docId)
        {
            // Returns the Task from the private method, which has already run the request to
            // completion.
            var result = PrepareQueryPdfGaltaDexsyncClient(docId);
            return result;
        }

        /// <summary>
        /// GETs /api/v2/document/visualization/{docId} and deserializes it into
        /// QueryPdfDocumentsModel. Failures are logged and returned as a model with only error set.
        /// </summary>
        private async Task<QueryPdfDocumentsModel> PrepareQueryPdfGaltaDexsyncClient(int docId)
        {
            AnwswerModelNegative errorAnswer = null;
            try
            {
                HttpResponseMessage response = null;
                try
                {
                    response = client.GetAsync(merURL + "/api/v2/document/visualization/" + docId).Result;
                    response.EnsureSuccessStatusCode();
                    if (response.IsSuccessStatusCode)
                    {
                        var jsonString = response.Content.ReadAsStringAsync().Result;

                        QueryPdfDocumentsModel result = jsSerializer.Deserialize<QueryPdfDocumentsModel>(jsonString);
                        return result;

                    }
                    if (response != null)
                    {
                        var jsonString = response.Content.ReadAsStringAsync().Result;
                        errorAnswer = jsSerializer.Deserialize<AnwswerModelNegative>(jsonString);
                    }

                }
                catch (WebException ex)
                {
                    var ipakPristigliErrorXmlResponse = (HttpWebResponse)ex.Response;

                    var responseString = "";
                    // read response body
                    using (var stream = ipakPristigliErrorXmlResponse.GetResponseStream())
                    {
                        var reader = new StreamReader(stream, Encoding.UTF8);
                        responseString = reader.ReadToEnd();
                    }
                    errorAnswer = new AnwswerModelNegative() { Error = "Failed to post data.", Details = "Exc:" + ex.Message + ", " + responseString };
                }
                catch (HttpRequestException ex)
                {
                    errorAnswer = new AnwswerModelNegative() { Error = "Failed to post data.", Details = "Exc:" + ex.Message };
                }
                catch (Exception ex)
                {
                    errorAnswer = new AnwswerModelNegative() { Error = "Failed to post data.", Details = "Exc:" + ex.Message };
                }
            }
            catch (Exception ex)
            {
                errorAnswer = new AnwswerModelNegative() { Error = "Failed to post data.", Details = "Exc:" + ex.Message };
            }
            Konstante.loggerFiskal.Error("eRacunPoslovanjeSend: PrepareQueryPdfGaltaDexsyncClient: " + errorAnswer.Error + " " + errorAnswer.Details);
            var errorDoc = new QueryPdfDocumentsModel { error = errorAnswer };
            return errorDoc;
        }

        #endregion
        #region QueryDocumentsAsync
        /// <summary>
        /// Lists documents in one direction issued between the two dates. Both bounds are first
        /// passed through Konstante.vratiDatumPocetakDana and Konstante.vratiDatumKrajDana. On
        /// failure the list holds a single item whose error is set, so callers must check the first
        /// item before treating entries as documents.
        /// </summary>
        public Task<List<QueryDocumentsModel>> QueryDocumentsAsync(DateTime issuedFrom, DateTime issuedTo, eRacun.eRacun.Direction dir)
        {
            // The adjusted values replace the parameters, so the request uses them and not the
            // caller's raw times.
            issuedFrom = Konstante.vratiDatumPocetakDana(issuedFrom);
            issuedTo = Konstante.vratiDatumKrajDana(issuedTo);
            var result = PrepareQueryDocumentsAsyncClient(issuedFrom, issuedTo, dir);
            return result;
        }

        /// <summary>
        /// GETs the list for the direction and date range, then stamps every returned item with the
        /// direction and POSREDNIK 2. An empty JSON array gives an empty list, which means success
        /// with no documents.
        /// </summary>
        private async Task<List<QueryDocumentsModel>> PrepareQueryDocumentsAsyncClient(DateTime issuedFrom, DateTime issuedTo, eRacun.eRacun.Direction dir)
        {
            AnwswerModelNegative errorAnswer = null;
            try
            {
                HttpResponseMessage response = null;
                try
                {
                    // The path segment is the enum name from UtilEnum.GetName(dir). The dates are
                    // written by FormatirajDatumVrijeme and are not URL-encoded, so the query
                    // looks like ?issuedFrom=yyyy-MM-ddTHH:mm:ss&issuedTo=yyyy-MM-ddTHH:mm:ss.
                    response = client.GetAsync(merURL + "/api/v2/document/" + UtilEnum.GetName(dir) + "?issuedFrom=" + FormatirajDatumVrijeme(issuedFrom) + "&issuedTo=" + FormatirajDatumVrijeme(issuedTo)).Result;
                    response.EnsureSuccessStatusCode();
                    if (response.IsSuccessStatusCode)
                    {
                        var jsonString = response.Content.ReadAsStringAsync().Result;

                        // If the body is the JSON literal null, result is null and the loop
                        // throws. The general catch below then turns that into the single-item
                        // error list.
                        List<QueryDocumentsModel> result = jsSerializer.Deserialize<List<QueryDocumentsModel>>(jsonString);
                        foreach (var item in result)
                        {
                            // The service's items do not carry these values, so they are set here.
                            // POSREDNIK 2 is written into every document fetched by this class.
                            item.DIRECTION = dir;
                            item.POSREDNIK = 2;
                        }

                        return result;

                    }
                    if (response != null)
                    {
                        var jsonString = response.Content.ReadAsStringAsync().Result;
                        errorAnswer = jsSerializer.Deserialize<AnwswerModelNegative>(jsonString);
                    }

                }
                catch (WebException ex)
                {
                    var ipakPristigliErrorXmlResponse = (HttpWebResponse)ex.Response;

                    var responseString = "";
                    // read response body
                    using (var stream = ipakPristigliErrorXmlResponse.GetResponseStream())
                    {
                        var reader = new StreamReader(stream, Encoding.UTF8);
                        responseString = reader.ReadToEnd();
                    }
                    errorAnswer = new AnwswerModelNegative() { Error = "Failed to post data.", Details = "Exc:" + ex.Message + ", " + responseString };
                }
                catch (HttpRequestException ex)
                {
                    errorAnswer = new AnwswerModelNegative() { Error = "Failed to post data.", Details = "Exc:" + ex.Message };
                }
                catch (Exception ex)
                {
                    errorAnswer = new AnwswerModelNegative() { Error = "Failed to post data.", Details = "Exc:" + ex.Message };
                }
            }
            catch (Exception ex)
            {
                errorAnswer = new AnwswerModelNegative() { Error = "Failed to post data.", Details = "Exc:" + ex.Message };
            }
            Konstante.loggerFiskal.Error("eRacunPoslovanjeSend: PrepareQueryDocumentsAsyncClient: " + errorAnswer.Error + " " + errorAnswer.Details);
            // Wrapping the error in a one-element list keeps the return type the same as on
            // success.
            var errorDoc = new List<QueryDocumentsModel>() { new QueryDocumentsModel { error = errorAnswer } };
            return errorDoc;
        }
        #endregion
        #region QueryGaltaDexsync
        /// <summary>
        /// Fetches one document's status. dir defaults to (Direction)(-1), which stands for
        /// "direction not given" and leaves DIRECTION as the service returned it.
        /// </summary>
        public Task<QueryDocumentsModel> QueryGaltaDexsync(int docId, eRacun.eRacun.Direction dir = (eRacun.eRacun.Direction)(-1))
        {
            var result = PrepareQueryGaltaDexsyncClient(docId, dir);
            return result;
        }

        /// <summary>
        /// GETs /api/v2/document/status/{docId} and deserializes the reply. DIRECTION is
        /// overwritten only when the caller passed a real direction, and POSREDNIK is always set to
        /// 2.
        /// </summary>
        private async Task<QueryDocumentsModel> PrepareQueryGaltaDexsyncClient(int docId, eRacun.eRacun.Direction dir = (eRacun.eRacun.Direction)(-1))
        {
            AnwswerModelNegative errorAnswer = null;
            try
            {
                HttpResponseMessage response = null;
                try
                {
                    response = client.GetAsync(merURL + "/api/v2/document/status/" + docId.ToString()).Result;
                    response.EnsureSuccessStatusCode();
                    if (response.IsSuccessStatusCode)
                    {
                        var jsonString = response.Content.ReadAsStringAsync().Result;
                        QueryDocumentsModel result = jsSerializer.Deserialize<QueryDocumentsModel>(jsonString);
                        // Comparing with the -1 sentinel is the only way this method tells an
                        // omitted direction from a passed one. An enum member that itself had the
                        // value -1 would be treated as omitted.
                        if (dir != (eRacun.eRacun.Direction)(-1))
                            result.DIRECTION = dir;
                        result.POSREDNIK = 2;

                        return result;

                    }
                    if (response != null)
                    {
                        var jsonString = response.Content.ReadAsStringAsync().Result;
                        errorAnswer = jsSerializer.Deserialize<AnwswerModelNegative>(jsonString);
                    }

                }
                catch (WebException ex)
                {
                    var ipakPristigliErrorXmlResponse = (HttpWebResponse)ex.Response;

                    var responseString = "";
                    // read response body
                    using (var stream = ipakPristigliErrorXmlResponse.GetResponseStream())
                    {
                        var reader = new StreamReader(stream, Encoding.UTF8);
                        responseString = reader.ReadToEnd();
                    }
                    errorAnswer = new AnwswerModelNegative() { Error = "Failed to post data.", Details = "Exc:" + ex.Message + ", " + responseString };
                }
                catch (HttpRequestException ex)
                {
                    errorAnswer = new AnwswerModelNegative() { Error = "Failed to post data.", Details = "Exc:" + ex.Message };
                }
                catch (Exception ex)
                {
                    errorAnswer = new AnwswerModelNegative() { Error = "Failed to post data.", Details = "Exc:" + ex.Message };
                }
            }
            catch (Exception ex)
            {
                errorAnswer = new AnwswerModelNegative() { Error = "Failed to post data.", Details = "Exc:" + ex.Message };
            }
            Konstante.loggerFiskal.Error("eRacunPoslovanjeSend: PrepareQueryGaltaDexsyncClient: " + errorAnswer.Error + " " + errorAnswer.Details);
            return new QueryDocumentsModel() { error = errorAnswer };
        }
        #endregion
        #region PingAsync
        /// <summary>
        /// Checks that the service answers. A filled error in the returned PingModel means it did
        /// not.
        /// </summary>
        public Task<PingModel> PingAsync()
        {
            var result = PingAsyncClient();
            return result;
        }

        /// <summary>
        /// GETs /apis/v2/Ping/, which, like send, is under /apis/ and not /api/. A 2xx body is
        /// deserialized into PingModel, and failures are logged and wrapped in its error.
        /// </summary>
        private async Task<PingModel> PingAsyncClient()
        {
            AnwswerModelNegative errorAnswer = null;
            try
            {
                HttpResponseMessage response = null;
                try
                {
                    response = client.GetAsync(merURL + "/apis/v2/Ping/").Result;
                    response.EnsureSuccessStatusCode();
                    if (response.IsSuccessStatusCode)
                    {
                        var jsonString = response.Content.ReadAsStringAsync().Result;

                        PingModel result = jsSerializer.Deserialize<PingModel>(jsonString);
                        return result;
                    }
                    if (response != null)
                    {
                        var jsonString = response.Content.ReadAsStringAsync().Result;
                        errorAnswer = jsSerializer.Deserialize<AnwswerModelNegative>(jsonString);
                    }

                }
                catch (WebException ex)
                {
                    var ipakPristigliErrorXmlResponse = (HttpWebResponse)ex.Response;

                    var responseString = "";
                    // read response body
                    using (var stream = ipakPristigliErrorXmlResponse.GetResponseStream())
                    {
                        var reader = new StreamReader(stream, Encoding.UTF8);
                        responseString = reader.ReadToEnd();
                    }
                    errorAnswer = new AnwswerModelNegative() { Error = "Failed to post data.", Details = "Exc:" + ex.Message + ", " + responseString };
                }
                catch (HttpRequestException ex)
                {
                    errorAnswer = new AnwswerModelNegative() { Error = "Failed to post data.", Details = "Exc:" + ex.Message };
                }
                catch (Exception ex)
                {
                    errorAnswer = new AnwswerModelNegative() { Error = "Failed to post data.", Details = "Exc:" + ex.Message };
                }
            }
            catch (Exception ex)
            {
                errorAnswer = new AnwswerModelNegative() { Error = "Failed to post data.", Details = "Exc:" + ex.Message };
            }
            Konstante.loggerFiskal.Error("eRacunMerSend: PingAsyncClient: " + errorAnswer.Error + " " + errorAnswer.Details);
            return new PingModel() { error = errorAnswer };
        }
        #endregion
        #endregion
        #endregion
        #region Properties
        /// <summary>
        /// Returns the demo or the production software identifier, chosen by Program.demo. It gives
        /// the same values as SOFTWARE_ID.
        /// </summary>
        string erptag
        {
            get
            {
                if (Program.demo)
                    return "<DEMO_SOFTWARE_ID>";
                else
                    return "<SOFTWARE_ID>";
            }
        }
        /// <summary>
        /// Sent as ErponSoftwareGuid when sending and as SoftwareGuid when validating. Program.demo
        /// picks which identifier goes out.
        /// </summary>
        public string SOFTWARE_ID
        {
            get
            {
                if (Program.demo)
                    return "<DEMO_SOFTWARE_ID>";
                else
                    return "<SOFTWARE_ID>";
            }
        }
        /// <summary>
        /// Read on every request to build the absolute URL. Both demo and production read the
        /// MojeRacun_URL application setting.
        /// </summary>
        public string merURL
        {
            get
            {
                if (Program.demo)
                    return ConfigurationManager.AppSettings["MojeRacun_URL"];
                else
                    return ConfigurationManager.AppSettings["MojeRacun_URL"];
            }
        }

        /// <summary>
        /// Returns a fixed demo key only when Program.demo is set and the company OIB is the one
        /// test value. Any other OIB in demo mode, or any company in production, uses
        /// PodaciOTvrtci.eRacunEposlovanjeApiKey.
        /// </summary>
        public string ePoslovanjeApiKey
        {
            get
            {
                if (Program.demo && PodaciOTvrtci.FISKAL_OIB == "00000000001")
                    return "<EPOSLOVANJE_DEMO_API_KEY>";
                else
                    return PodaciOTvrtci.eRacunEposlovanjeApiKey;
            }
        }
        const string contentType = "application/json";
        private HttpClient _client;
        /// <summary>
        /// Creates the HttpClient on first use and reuses it afterwards, so timeout and merURL are
        /// read only once. Changing either later does not affect an existing client. Every request
        /// asks for JSON through the Accept header.
        /// </summary>
        private HttpClient client
        {
            get
            {
                if (_client == null)
                {
                    _client = new HttpClient();
                    // HttpClient throws if Timeout is changed after its first request, so it is
                    // set here right after construction.
                    _client.Timeout = timeout;
                    // new Uri throws UriFormatException if the setting is missing or not an
                    // absolute URI. The calling Prepare method's outer catch then returns "Failed
                    // to post data." for each request, because _client stays null and construction
                    // is retried.
                    _client.BaseAddress = new Uri(merURL);
                    _client.DefaultRequestHeaders.Accept.Clear();
                    _client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue(contentType));
                }

                return _client;
            }
        }

        /// <summary>
        /// The last argument of this TimeSpan constructor is milliseconds, so a FISKAL_TIMEOUT of
        /// 30000 gives 30 seconds. The static field is initialized once, when the type is first
        /// used.
        /// </summary>
        public static TimeSpan timeout = new TimeSpan(0, 0, 0, 0, PodaciOTvrtci.FISKAL_TIMEOUT);
        #endregion
        #region Static Properties
        /// <summary>
        /// Creates the instance on first read and returns the same one afterwards.
        /// </summary>
        public static eRacunMer eRacunMerSingelton
        {
            get
            {
                if (_erp == null)
                {
                    _erp = new eRacunMer();
                }
                return _erp;
            }
        }
        #endregion
        #region CheckIfPropertyErrorExistWithException i 1 overload
        /// <summary>
        /// Reading d.Error through dynamic binding tells whether the object has an Error member. A
        /// missing member makes the binder throw, which returns false. It also returns false when
        /// Error exists but cannot be converted to string. A null value still returns true.
        /// </summary>
        bool CheckIfPropertyErrorExistWithException(dynamic d)
        {
            try
            {
                string a = d.Error;
                return true;
            }
            catch (Exception ex)
            { return false; }
        }
        /// <summary>
        /// Checks public instance properties only, by exact, case-sensitive name. A public field
        /// called Error, or a property named "error", does not count. The name defaults to "Error".
        /// </summary>
        public static bool CheckIfPropertyExistWithReflection(dynamic d, string propertyName = "Error")
        {
            Type t = d.GetType();
            return t.GetProperties().Any(p => p.Name.Equals(propertyName));
        }
        #endregion
        #region queryGaltaDexsync
        /// <summary>
        /// Blocks on PrepareQueryGaltaDexsyncClient and returns its text, which is already a
        /// string. This overload sends a body and uses the older /api/invoice/ path, unlike the int
        /// overload above.
        /// </summary>
        public async Task<string> QueryGaltaDexsync(QueryDocumentModel s, string documentId)
        {
            var result = PrepareQueryGaltaDexsyncClient(s, documentId);
            return result.Result.ToString();
        }

        /// <summary>
        /// POSTs only CompanyVatId and Software to /api/invoice/querydocument/{documentId} and
        /// returns the raw 2xx body without deserializing it. On failure, nothing is logged and the
        /// method returns answer.ToString().
        /// </summary>
        private async Task<string> PrepareQueryGaltaDexsyncClient(QueryDocumentModel s, string documentId)
        {
            AnwswerModelNegative answer = null;
            try
            {
                HttpResponseMessage response = null;
                // The anonymous type takes its property names from the members read, so the JSON
                // keys are CompanyVatId and Software.
                string json = jsSerializer.Serialize(new { s.CompanyVatId, s.Software });
                var content = new StringContent(json, Encoding.UTF8, contentType);
                try
                {
                    // documentId is concatenated as is. An empty string posts to /querydocument/
                    // with no id.
                    response = client.PostAsync(merURL + "/api/invoice/querydocument/" + documentId, content).Result;
                    // A non-2xx status throws HttpRequestException. The body is not kept, and the
                    // string result becomes answer.ToString().
                    response.EnsureSuccessStatusCode();
                    if (response.IsSuccessStatusCode)
                    {
                        var jsonString = response.Content.ReadAsStringAsync().Result;
                        return jsonString;
                    }
                    if (response != null)
                    {
                        var jsonString = response.Content.ReadAsStringAsync().Result;
                        return jsonString;
                    }

                }
                catch (WebException ex)
                {
                    var ipakPristigliErrorXmlResponse = (HttpWebResponse)ex.Response;

                    var responseString = "";
                    // read response body
                    using (var stream = ipakPristigliErrorXmlResponse.GetResponseStream())
                    {
                        var reader = new StreamReader(stream, Encoding.UTF8);
                        responseString = reader.ReadToEnd();
                    }
                    answer = new AnwswerModelNegative() { Error = "Failed to post data.", Details = "Exc:" + ex.Message + ", " + responseString };
                }
                catch (HttpRequestException ex)
                {
                    answer = new AnwswerModelNegative() { Error = "Failed to post data.", Details = "Exc:" + ex.Message };
                }
                catch (Exception ex)
                {
                    answer = new AnwswerModelNegative() { Error = "Failed to post data.", Details = "Exc:" + ex.Message };
                }
            }
            catch (Exception ex)
            {
                answer = new AnwswerModelNegative() { Error = "Failed to post data.", Details = "Exc:" + ex.Message };
            }

            // Reached only after one of the catches has set answer. The caller gets that model's
            // string form, not the service's error body.
            return answer.ToString();
        }
        #endregion

    }
}
