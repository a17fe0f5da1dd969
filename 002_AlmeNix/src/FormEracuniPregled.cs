/*
 * Builds a grid of e-invoices for a fixed period and direction from three sources: documents from
 * the configured intermediary, stored through eRacunDataManager; invoices sent via FINA and
 * recorded in RACUN_E_RACUN, whose status is re-queried and written by eRacunB2G.UpisiStatus; and
 * FINA's incoming invoices, kept only in memory in finaUlazni. Loading and the refresh button both
 * run osvjezi, which fetches and stores, and then prikazi, which rebuilds the grid from
 * vratiDokumente. The history and download buttons act on the selected row and branch on its
 * Posrednik column.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using System.Windows.Forms;
using AlmeNix.eRacunMer;
using eRacun.SendB2BOutgoingInvoicePKIWebService;
using Smjer = eRacun.eRacun.Direction;

namespace AlmeNix
{
    /// <summary>
    /// Pregled e-računa razdoblja u jednom smjeru (ili svih): dokumenti posrednika moj-eRačun/ePoslovanje iz
    /// E_INVOICE_DOCUMENTS, koje prozor pri otvaranju i na "Osvježi" preuzima s posrednika i upisuje sa statusima, te računi
    /// poslani preko FINA-e (RACUN_E_RACUN, zadnji status u E_RACUN_LAST_STATUS računa) i ulazni računi koje FINA drži za
    /// tvrtku. Redovi su obojeni po statusu.
    /// </summary>
    public partial class FormEracuniPregled : FormParent
    {
        /// <summary>
        /// Serves both as the Posrednik value shown in the grid and as the key the history and
        /// download handlers compare against.
        /// </summary>
        private const string posrednikFina = "FINA";
        private const string posrednikEposlovanje = "ePoslovanje";
        private readonly DateTime datumOd;
        private readonly DateTime datumDo;
        private readonly Smjer smjer;
        /// <summary>
        /// One data manager per form, used by osvjezi to store fetched documents and by
        /// vratiDokumente to read them back.
        /// </summary>
        private readonly eRacunDataManager eRacunDM = new eRacunDataManager();
        /// <summary>FINA's incoming (B2B) invoices of the period, as the last refresh fetched them.</summary>
        private B2BIncomingInvoiceType[] finaUlazni = new B2BIncomingInvoiceType[0];

        public FormEracuniPregled(DateTime datumOd, DateTime datumDo, Smjer smjer)
        {
            InitializeComponent();
            this.datumOd = datumOd;
            this.datumDo = datumDo;
            this.smjer = smjer;
            // The header shows the direction in capitals and the period bounds in the short date
            // format of the current culture.
            labelHeader.Text = Text + " - " + nazivSmjera(smjer).ToUpper() + " " + datumOd.ToShortDateString() + " - " + datumDo.ToShortDateString();
            userControlButtonCancel1.buttonCancel.Click += (s, e) => Close();
        }

        private static string nazivSmjera(Smjer s)
        {
            // Any value other than Izlazno or Ulazno, including Any, is shown as "svi".
            return s == Smjer.Izlazno ? "izlazni" : s == Smjer.Ulazno ? "ulazni" : "svi";
        }

        private void FormEracuniPregled_Load(object sender, EventArgs e)
        {
            // The table is displayed before the error message, so the user sees whatever was
            // fetched even when some sources failed.
            Cursor = Cursors.WaitCursor;
            string greske = osvjezi();
            prikazi();
            Cursor = Cursors.Default;
            if (greske != "")
                Konstante.porukaUpozorenjaVelika(greske);
        }

        private void buttonOsvjezi_Click(object sender, EventArgs e)
        {
            // Refresh reuses the load path in full: it fetches from every source again and
            // replaces the grid's DataSource.
            FormEracuniPregled_Load(sender, e);
        }

        /// <summary>
        /// Preuzima dokumente razdoblja s posrednika izabranog u postavkama e-računa i upisuje ih (eRacunDataManager);
        /// za FINA-u pita status svakog poslanog računa i upisuje ga (eRacunB2G.UpisiStatus). Vraća opis grešaka ili "".
        /// </summary>
        public string osvjezi()
        {
            StringBuilder greske = new StringBuilder();
            // With both intermediary flags set, only the EposlovanjeHr client is queried (see the
            // ternary below), and vratiDokumente labels the rows the same way.
            if (PodaciOTvrtci.eRacunSaljiRacunePutemMer || PodaciOTvrtci.eRacunSaljiRacunePutemEposlovanjeHr)
            {
                // Posrednik svakom dokumentu upisuje smjer upita, pa se "svi" pitaju po smjerovima.
                foreach (Smjer s in smjer == Smjer.Any ? new[] { Smjer.Izlazno, Smjer.Ulazno } : new[] { smjer })
                {
                    foreach (QueryDocumentsModel d in (PodaciOTvrtci.eRacunSaljiRacunePutemEposlovanjeHr
                        ? eRacunEposlovanjeHr.eRacunEposlovanjeHr.eRacunEposlovanjeSingelton.QueryDocumentsAsync(datumOd, datumDo, s)
                        : eRacunMer.eRacunMer.eRacunMerSingelton.QueryDocumentsAsync(datumOd, datumDo, s)).Result)
                    {
                        // A document model carrying an error is reported and skipped; the
                        // remaining documents in the result are still stored.
                        if (d.error != null)
                        {
                            greske.AppendLine(d.error.Error + ": " + d.error.Details);
                            continue;
                        }
                        try
                        {
                            // A negative return counts as not stored; an exception is logged and
                            // reported, and the loop goes on with the next document.
                            if (eRacunDM.InsertQueryDocumentsModel(d) < 0)
                                greske.AppendLine(d.documentId + ": nije upisan");
                        }
                        catch (Exception ex)
                        {
                            Konstante.loggerAlmeNix.Error("FormEracuniPregled.osvjezi " + d.documentId, ex);
                            greske.AppendLine(d.documentId + ": " + ex.Message);
                        }
                    }
                }
            }
            // Outgoing FINA statuses are refreshed only when outgoing invoices are part of the
            // view.
            if (PodaciOTvrtci.eRacunSaljiRacunePutemFina && smjer != Smjer.Ulazno)
            {
                foreach (DataRow r in finaDokumenti().Rows)
                {
                    string broj = r["SUPPLIER_INVOICE_ID"].ToString();
                    // The status query is keyed by company OIB, invoice number and the year of the
                    // stored DATE.
                    int godina = Convert.ToDateTime(r["DATE"]).Year;
                    eRacun.eRacunStatus status;
                    // Račun je poslan B2B kanalom, osim kupcu izvan B2B-a kod obveznika izvan sustava PDV-a (eRacunB2G.posaljiPrekoFina).
                    if (finaKlijent(true).DohvatiStatusRacuna(PodaciOTvrtci.FISKAL_OIB, broj, godina, out status)
                        || !PodaciOTvrtci.objektUSustavuPDVa && finaKlijent(false).DohvatiStatusRacuna(PodaciOTvrtci.FISKAL_OIB, broj, godina, out status))
                    {
                        // Local identifiers are copied into the returned status so that
                        // UpisiStatus can tie it to the stored invoice.
                        status.racunId = Convert.ToInt32(r["RACUN_ID"]);
                        status.datumRacuna = Convert.ToDateTime(r["DATE"]);
                        status.documentType = vrstaDokumenta(r);
                        status.serviceMiddlemanName = posrednikFina;
                        eRacunB2G.eRacunB2G.UpisiStatus(status);
                    }
                    else
                    {
                        // The message comes from the status of the last query attempted.
                        greske.AppendLine(posrednikFina + " " + broj + ": " + status.messageAckStatusText + " " + status.excMessage1);
                    }
                }
            }
            // Cleared first so that when the FINA incoming query does not run (FINA off or
            // outgoing-only view), vratiDokumente adds no FINA incoming rows.
            finaUlazni = new B2BIncomingInvoiceType[0];
            if (PodaciOTvrtci.eRacunSaljiRacunePutemFina && smjer != Smjer.Izlazno)
            {
                string greska;
                finaUlazni = finaKlijent(true).DohvatiListuUlaznihRacuna(PodaciOTvrtci.FISKAL_OIB, null, datumOd, datumDo, out greska);
                if (greska != "")
                    greske.AppendLine(posrednikFina + ": " + greska);
            }
            return greske.ToString();
        }

        /// <summary>
        /// A new client is built on each call; b2b picks the channel, and Program.demo is passed
        /// through with the configured certificates.
        /// </summary>
        private static eRacun.eRacun finaKlijent(bool b2b)
        {
            return new eRacun.eRacun(Program.demo, PodaciOTvrtci.eRacunServiceCertPath, PodaciOTvrtci.eRacunClientCertPath, PodaciOTvrtci.eRacunClientCertPassAESDeCoded, b2b);
        }

        private static int vrstaDokumenta(DataRow r)
        {
            // A null DOCUMENT_TYPE is treated as an ordinary invoice (Racun).
            return r["DOCUMENT_TYPE"] == DBNull.Value ? (int)eRacun.DocumentType.Racun : Convert.ToInt32(r["DOCUMENT_TYPE"]);
        }

        /// <summary>Dokumenti poslani preko FINA-e s datumom u razdoblju, svaki jednom.</summary>
        private DataTable finaDokumenti()
        {
            // Rows without a local invoice (RACUN_ID 0 or less) are excluded, both spellings of
            // the FINA name match, and DISTINCT removes rows equal in all four columns. The start
            // bound is cut to midnight and the end bound goes through
            // Konstante.vratiDatumKrajDana.
            return DataManager.ExecuteQueryParam(Konstante.connString,
                "SELECT DISTINCT RACUN_ID, DOCUMENT_TYPE, SUPPLIER_INVOICE_ID, [DATE] FROM RACUN_E_RACUN WHERE RACUN_ID > 0 AND SERVICE_MIDDLEMAN_NAME IN ('FINA', 'Fina') " +
                " AND [DATE] >= @OD AND [DATE] <= @DO ORDER BY [DATE]", "RACUN_E_RACUN",
                new List<SqlParameter> { new SqlParameter("@OD", datumOd.Date), new SqlParameter("@DO", Konstante.vratiDatumKrajDana(datumDo)) });
        }

        /// <summary>
        /// Tablica prikaza: dokument posrednika jednom (redova ima koliko i zahtjeva eIzvještavanja), fiskaliziran
        /// kad je ijedan zahtjev uspio; FINA dokumenti sa zadnjim statusom računa (tablica kao u eRacunB2G.UpisiStatus).
        /// </summary>
        public DataTable vratiDokumente()
        {
            DataTable t = new DataTable("E_RACUNI");
            // Datum is typed DateTime and Iznos double so the grid sorts and formats them; every
            // other column, including the hidden ids, is a string.
            foreach (string stupac in new[] { "Smjer", "Posrednik", "Broj", "Vrsta", "Datum", "Iznos", "Valuta", "Dobavljač", "Kupac", "Status", "Fiskaliziran", "Greška", "id", "statusHistoryId", "eReportingRequestsId", "racunId" })
                t.Columns.Add(stupac, stupac == "Datum" ? typeof(DateTime) : stupac == "Iznos" ? typeof(double) : typeof(string));

            // ReturnEinvoices yields one row per eReporting request, so rows are grouped by
            // document id. Example: three rows for id 42 with fiskaliziran false, true, false give
            // one grid row with "DA"; the history ids come from the first of them.
            var poId = new Dictionary<string, DataRow>();
            foreach (DataRow d in eRacunDM.ReturnEinvoices(datumOd, datumDo, smjer, new string[0]).Rows)
            {
                string id = d["id"].ToString();
                bool fiskaliziran = d["fiskaliziran"] != DBNull.Value && Convert.ToBoolean(d["fiskaliziran"]);
                DataRow red;
                if (poId.TryGetValue(id, out red))
                {
                    if (fiskaliziran) red["Fiskaliziran"] = "DA";
                    continue;
                }
                red = t.NewRow();
                // A null DIRECTION or any value other than Izlazno is shown as "ulazni".
                red["Smjer"] = d["DIRECTION"] != DBNull.Value && Convert.ToInt32(d["DIRECTION"]) == (int)Smjer.Izlazno ? "izlazni" : "ulazni";
                // The label follows the current settings, not the stored document, and
                // preuzmiDokument uses it to choose which client to call.
                red["Posrednik"] = PodaciOTvrtci.eRacunSaljiRacunePutemEposlovanjeHr ? posrednikEposlovanje : "moj-eRačun";
                red["Broj"] = d["documentId"];
                red["Vrsta"] = d["documentType"];
                red["Datum"] = d["issuedOn"];
                red["Iznos"] = d["amount"];
                red["Valuta"] = d["currency"];
                red["Dobavljač"] = d["supplierPartyName"];
                red["Kupac"] = d["customerPartyName"];
                // The readable description is preferred; the raw status code is the fallback.
                red["Status"] = d["statusDescription"] == DBNull.Value ? d["status"].ToString() : d["statusDescription"].ToString();
                red["Fiskaliziran"] = fiskaliziran ? "DA" : "NE";
                // Trim leaves an empty cell when both parts are missing and drops the stray space
                // when only one part is present.
                red["Greška"] = (d["errorCode"].ToString() + " " + d["errorDescription"]).Trim();
                red["id"] = id;
                red["statusHistoryId"] = d["statusHistoryId"];
                red["eReportingRequestsId"] = d["eReportingRequestsId"];
                t.Rows.Add(red);
                poId[id] = red;
            }

            // FINA outgoing rows come from the database and are listed whenever the view includes
            // outgoing invoices, whatever the FINA setting is.
            if (smjer != Smjer.Ulazno)
            {
                foreach (DataRow r in finaDokumenti().Rows)
                {
                    // The status lives in the local document table. Example: in hospitality mode
                    // an offer (Ponuda) reads from PONUDA_UGOSTITELJSTVO, and an ordinary invoice
                    // outside hospitality mode reads from RACUN.
                    string tablica = PodaciOTvrtci.ugostiteljstvo ? "RACUN_UGOSTITELJSTVO" : "RACUN";
                    if (vrstaDokumenta(r) == (int)eRacun.DocumentType.Ponuda)
                        tablica = tablica.Replace("RACUN", "PONUDA");
                    DataRow red = t.NewRow();
                    red["Smjer"] = "izlazni";
                    red["Posrednik"] = posrednikFina;
                    red["Broj"] = r["SUPPLIER_INVOICE_ID"];
                    red["Vrsta"] = vrstaDokumenta(r) == (int)eRacun.DocumentType.Ponuda ? "CreditNote" : "Invoice";
                    red["Datum"] = r["DATE"];
                    // This reads the last status that osvjezi just stored through UpisiStatus.
                    red["Status"] = DataManager.SelectString("SELECT E_RACUN_LAST_STATUS FROM " + tablica + " WHERE ID = " + Convert.ToInt64(r["RACUN_ID"]));
                    red["racunId"] = r["RACUN_ID"].ToString();
                    t.Rows.Add(red);
                }
            }
            // FINA incoming rows come only from the in-memory list of the last refresh, not from
            // the database.
            foreach (B2BIncomingInvoiceType u in finaUlazni)
            {
                DataRow red = t.NewRow();
                red["Smjer"] = "ulazni";
                red["Posrednik"] = posrednikFina;
                red["Broj"] = u.SupplierInvoiceID;
                red["Vrsta"] = "Invoice";
                red["Datum"] = u.InvoiceTimestamp;
                red["Dobavljač"] = u.SupplierID;
                red["Kupac"] = PodaciOTvrtci.Naziv;
                red["Status"] = u.StatusCode;
                // These rows have no row in RACUN_E_RACUN, so racunId holds "0".
                red["racunId"] = "0";
                t.Rows.Add(red);
            }
            return t;
        }

        private void prikazi()
        {
            DataTable t = vratiDokumente();
            dataGridViewEracuni.DataSource = t;
            // The hidden columns stay in the DataTable because the history and download handlers
            // read them from the bound row.
            foreach (string skriveni in new[] { "id", "statusHistoryId", "eReportingRequestsId", "racunId" })
                dataGridViewEracuni.Columns[skriveni].Visible = false;
            dataGridViewEracuni.Columns["Iznos"].DefaultCellStyle.Format = "N2";
            dataGridViewEracuni.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
            // After autosizing, long status texts are capped at 300 pixels so the grid stays
            // readable.
            dataGridViewEracuni.Columns["Status"].Width = Math.Min(dataGridViewEracuni.Columns["Status"].Width, 300);
            foreach (DataGridViewRow red in dataGridViewEracuni.Rows)
                red.DefaultCellStyle.BackColor = eRacunB2G.eRacunB2G.vratiBojuStatusa(red.Cells["Status"].Value);
            // The count covers rows from all three sources.
            labelBrojDokumenata.Text = "Dokumenata: " + t.Rows.Count;
        }

        private DataRow izabraniRed()
        {
            if (dataGridViewEracuni.CurrentRow == null)
            {
                Konstante.porukaUpozorenja("Izaberite dokument.");
                return null;
            }
            // The grid is bound to a DataTable, so each row's DataBoundItem is a DataRowView.
            return ((DataRowView)dataGridViewEracuni.CurrentRow.DataBoundItem).Row;
        }

        /// <summary>
        /// Povijest izabranog dokumenta: statusi i zahtjevi eIzvještavanja posrednika, odnosno zapisi slanja i statusa
        /// FINA računa.
        /// </summary>
        private void buttonPovijest_Click(object sender, EventArgs e)
        {
            DataRow red = izabraniRed();
            if (red == null)
                return;
            // FINA rows show the stored send and status records of the local invoice; intermediary
            // rows use the history ids taken in vratiDokumente.
            if (red["Posrednik"].ToString() == posrednikFina)
            {
                DataTable zapisi = DataManager.ExecuteQuery(Konstante.connString,
                    "SELECT [DATE] AS DATUM, MESSAGE_ACK_STATUS_CODE AS KOD, MESSAGE_ACK_STATUS_TEXT AS STATUS, INVOICE_ID, INVOICE_TIMESTAMP, ERROR_CODE, ERROR_MESSAGE, EXCEPTION_MESSAGE_1 " +
                    " FROM RACUN_E_RACUN WHERE RACUN_ID = " + Convert.ToInt64(red["racunId"]) + " ORDER BY INVOICE_TIMESTAMP", "RACUN_E_RACUN");
                new eRacunB2G.FormStatusPoslanogEracuna(red["Status"].ToString(), zapisi, posrednikFina).ShowDialog();
            }
            else
            {
                new eRacunB2G.FormPregledHistoryIStatusRequest(red["statusHistoryId"].ToString(), red["eReportingRequestsId"].ToString()).ShowDialog();
            }
        }

        private void dataGridViewEracuni_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A RowIndex of -1 means the header was double-clicked, which is ignored.
            if (e.RowIndex >= 0)
                buttonPovijest_Click(sender, e);
        }

        private void buttonPreuzmi_Click(object sender, EventArgs e)
        {
            DataRow red = izabraniRed();
            if (red == null)
                return;
            if (red["Posrednik"].ToString() == posrednikFina)
            {
                Konstante.porukaUpozorenja("Preuzimanje dokumenta moguće je samo za dokumente informacijskog posrednika.");
                return;
            }
            try
            {
                Cursor = Cursors.WaitCursor;
                // The cursor is reset on both the success and the failure path before any window
                // or message appears.
                string pdf = preuzmiDokument(Convert.ToInt32(red["id"]), red["Broj"].ToString(), Convert.ToDateTime(red["Datum"]), red["Posrednik"].ToString());
                Cursor = Cursors.Default;
                eRacunMer.eRacunMer.OtvoriEposlovanjePdf(this, pdf);
            }
            catch (Exception ex)
            {
                Cursor = Cursors.Default;
                Konstante.loggerAlmeNix.Error("FormEracuniPregled.preuzmiDokument", ex);
                Konstante.porukaUpozorenjaVelika("Dokument nije preuzet: " + ex.Message);
            }
        }

        /// <summary>
        /// XML i PDF dokumenta s posrednika koji ga je izlistao (ePoslovanje ili moj-eRačun): spremaju se u
        /// E_INVOICE_DOCUMENTS_BLOBS (jednom po dokumentu) i u mapu preuzetih e-računa mjeseca dokumenta. Vraća put do PDF-a;
        /// baca iznimku s greškom posrednika.
        /// </summary>
        public string preuzmiDokument(int id, string broj, DateTime datum, string posrednik)
        {
            bool ep = posrednik == posrednikEposlovanje;
            QueryXmlDocumentsModel xml = (ep ? eRacunEposlovanjeHr.eRacunEposlovanjeHr.eRacunEposlovanjeSingelton.QueryXmlGaltaDexsync(id)
                : eRacunMer.eRacunMer.eRacunMerSingelton.QueryXmlGaltaDexsync(id)).Result;
            // The XML is fetched first, so an error there throws before the PDF is requested; each
            // intermediary error becomes an InvalidOperationException, which the caller catches.
            if (xml.error != null)
                throw new InvalidOperationException(xml.error.Error + " " + xml.error.Details);
            QueryPdfDocumentsModel pdf = (ep ? eRacunEposlovanjeHr.eRacunEposlovanjeHr.eRacunEposlovanjeSingelton.QueryPdfGaltaDexsync(id)
                : eRacunMer.eRacunMer.eRacunMerSingelton.QueryPdfGaltaDexsync(id)).Result;
            if (pdf.error != null)
                throw new InvalidOperationException(pdf.error.Error + " " + pdf.error.Details);

            // The XML arrives as a string and is stored as UTF-8 bytes; the PDF arrives
            // Base64-encoded, and invalid Base64 throws out to the caller.
            byte[] xmlBajtovi = Encoding.UTF8.GetBytes(xml.document);
            byte[] pdfBajtovi = Convert.FromBase64String(pdf.pdf);
            // Blobs are inserted only on the first download of an id; later downloads rewrite the
            // files but leave the database row as it is.
            if (DataManager.SelectInt("SELECT COUNT(*) FROM E_INVOICE_DOCUMENTS_BLOBS WHERE id = " + id) <= 0)
                eRacunDM.InsertEinvoiceBlobs(id, xmlBajtovi, pdfBajtovi);

            // The folder is chosen by the document date, and invalid file-name characters in the
            // number become dashes. Example: id 42 and number "12/1/1" give "42_12-1-1".
            string ime = Path.Combine(eRacunB2G.eRacunB2G.VratiPathZaPreuzeteEracune(datum), id + "_" + string.Join("-", broj.Split(Path.GetInvalidFileNameChars())));
            // WriteAllBytes overwrites any earlier files of the same name.
            File.WriteAllBytes(ime + ".xml", xmlBajtovi);
            File.WriteAllBytes(ime + ".pdf", pdfBajtovi);
            return ime + ".pdf";
        }
    }
}
