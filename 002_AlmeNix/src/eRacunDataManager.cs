/*
 * Stores and reads e-invoice documents and their status history and reporting-request child rows
 * in SQL tables through DataManager. InsertQueryDocumentsModel first calls
 * CheckIfDocumentExistAndReturnHistAndReportIds to choose between updating the document row and
 * inserting a new one. It then adds only as many child rows as the model has beyond those already
 * stored, and runs all statements in one ExecuteNonQuery call. The child rows link to the document
 * through the shared statusHistoryId and eReportingRequestsId keys, which the Return methods use
 * to read them back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using AlmeNix;
using System.Xml.Serialization;
using System.Data.SqlClient;
using eRacun;
using System.Net.Http;
using log4net;
using Newtonsoft.Json;
using System.ServiceModel;
using AlmeNix.eRacunMer;
namespace AlmeNix
{
    public class eRacunDataManager
    {
        #region eRacun.HR
        /// <summary>
        /// Separators for an outgoing documentId: "/" is tried first and "-" second, and the result
        /// is read as REDNI_BROJ, OPP and ONU.
        /// </summary>
        public static readonly string[] delimiter1 = new[] { "/" };
        public static readonly string[] delimiter2 = new[] { "-" };

        /// <summary>
        /// Collects every statement in listQuery and sends them together, so nothing is written
        /// until all statements are built; the return value is whatever DataManager.ExecuteNonQuery
        /// returns.
        /// </summary>
        public int InsertQueryDocumentsModel(QueryDocumentsModel model)
        {
            List<String> listQuery = new List<string>();
            string statusHistoryId;
            string eReportingRequestsId;


            // An existing row keeps its stored link keys, so new history rows join the same groups
            // instead of starting fresh GUID groups.
            if (CheckIfDocumentExistAndReturnHistAndReportIds(model, out statusHistoryId, out eReportingRequestsId))
            {
                model.statusHistoryId = statusHistoryId;
                model.eReportingRequestsId = eReportingRequestsId;
                // For an existing document, only status and modifiedOn change; every other column
                // keeps its inserted value.
                listQuery.Add($"UPDATE E_INVOICE_DOCUMENTS SET status={model.status}, modifiedOn={Konstante.vratiDatumZaBazuSaSatom(model.modifiedOn)} where ID={model.id}");
            }
            else
            {
                model.statusHistoryId = Guid.NewGuid().ToString();
                model.eReportingRequestsId = Guid.NewGuid().ToString();
                model.POSREDNIK = 2;  //eRacunSP
                // int.MinValue stays in the column when no matching bill is found or the document
                // is not outgoing.
                model.POS_ALMENIX_DOCUMENT_ID = int.MinValue;

                if (model.DIRECTION == eRacun.eRacun.Direction.Izlazni)
                {
                    // If "/" does not give exactly three parts, "-" is tried; with neither,
                    // values.Length is not 3 and the bill lookup is skipped.
                    var values = model.documentId.Split(delimiter1, StringSplitOptions.RemoveEmptyEntries);
                    if(values== null || values.Length==0 || values.Length != 3)
                        values = model.documentId.Split(delimiter2, StringSplitOptions.RemoveEmptyEntries);

                    //VRATI nam id od racuna
                    //mora pohraniti ID iz baze koji je jedinstven gore
                    string RACUN = "RACUN";
                    // The source table is RACUN or RACUN_UGOSTITELJSTVO, and a CreditNote swaps
                    // the prefix, giving PONUDA or PONUDA_UGOSTITELJSTVO.
                    if (PodaciOTvrtci.ugostiteljstvo)
                        RACUN = "RACUN_UGOSTITELJSTVO";
                    if (model.documentType == "CreditNote")
                        RACUN = RACUN.Replace("RACUN", "PONUDA");

                    // Example: documentId "15/1/1" issued on some day matches the bill on that day
                    // with REDNI_BROJ '15', OPP '1' and ONU '1', from the day's start to its end.
                    if (values.Length == 3)
                        model.POS_ALMENIX_DOCUMENT_ID = (int) DataManager.SelectInt("SELECT ID FROM "+RACUN+" WHERE (DATUM BETWEEN " + Konstante.vratiDatumZaBazuSaSatomPocetakDana(model.issuedOn) + "" +
                        " AND " + Konstante.vratiDatumZaBazuSaSatomKrajDana(model.issuedOn) + ") AND REDNI_BROJ = " + Konstante.vratiStringZaBazu(values[0]) + " AND  OPP = " + Konstante.vratiStringZaBazu(values[1]) + " AND ONU = " + Konstante.vratiStringZaBazu(values[2]));

                }

                // Column order in the INSERT must match the order of the values built below;
                // DIRECTION is stored as its integer enum value.
                string queryInsert =
                    "INSERT INTO E_INVOICE_DOCUMENTS (id,insertedOn,modifiedOn,documentId,documentType,issuedOn,amount,currency,supplierPartyName,supplierPartyVATId,supplierPartyBusinessUnit,supplierPartyGLN,customerPartyName,customerPartyVATId,customerPartyBusinessUnit,customerPartyGLN,status,statusHistoryId,eReportingRequestsId,POS_ALMENIX_DOCUMENT_ID,POSREDNIK,DIRECTION) " +
                    "VALUES (" + string.Format("{0},{1},{2},{3},{4},", model.id, Konstante.vratiDatumZaBazuSaSatom(model.insertedOn), Konstante.vratiDatumZaBazuSaSatom(model.modifiedOn), Konstante.vratiStringZaBazu(model.documentId), Konstante.vratiStringZaBazu(model.documentType))
                    + Konstante.vratiDatumZaBazuSaSatom(model.issuedOn) + "," + Konstante.vratiDoubleZaBazu(model.amount) + "," +
                    Konstante.vratiStringZaBazu(model.currency) + "," + Konstante.vratiStringZaBazu(model.supplierPartyName) +
                    "," + Konstante.vratiStringZaBazu(model.supplierPartyVATId) + "," + Konstante.vratiStringZaBazu(model.supplierPartyBusinessUnit) +
                    ","
                    + Konstante.vratiStringZaBazu(model.supplierPartyGLN) + "," + Konstante.vratiStringZaBazu(model.customerPartyName) + "," +
                    String.Format("{0},{1},{2},{3},", Konstante.vratiStringZaBazu(model.customerPartyVATId), Konstante.vratiStringZaBazu(model.customerPartyBusinessUnit), Konstante.vratiStringZaBazu(model.customerPartyGLN), model.status) +
                    String.Format("{0},{1},{2},{3},{4}", Konstante.vratiStringZaBazu(model.statusHistoryId), Konstante.vratiStringZaBazu(model.eReportingRequestsId), model.POS_ALMENIX_DOCUMENT_ID, model.POSREDNIK, (int) model.DIRECTION)
                    + ")";
                listQuery.Add(queryInsert);
            }

            // Counts the history rows already stored under this key, so that a repeat sync of the
            // same document does not duplicate them.
            long statusHistoryCount = DataManager.SelectInt("SELECT COUNT (*) FROM E_INVOICE_DOCUMENTS_STATUS_HISTORY WHERE statusHistoryId = " + Konstante.vratiStringZaBazu(model.statusHistoryId));

            // Inserts as many rows as the model list exceeds the stored count, for example 5
            // entries with 3 stored gives 2 inserts; when the count is equal or higher, the loop
            // does not run.
            for (int i = 0; i < model.statusHistory.Count - statusHistoryCount; ++i)
            {
                listQuery
                    .Add("INSERT INTO E_INVOICE_DOCUMENTS_STATUS_HISTORY (statusHistoryId,createdOn,status,statusText,partialPaymentAmount,note)" +
                    "   VALUES ( " + string.Format("{0},{1},{2},{3},{4},{5}", Konstante.vratiStringZaBazu(model.statusHistoryId), Konstante.vratiDatumZaBazuSaSatom(model.statusHistory[i].createdOn),
                        model.statusHistory[i].status, Konstante.vratiStringZaBazu(model.statusHistory[i].statusText), Konstante.vratiDoubleZaBazu(model.statusHistory[i].partialPaymentAmount), Konstante.vratiStringZaBazu(model.statusHistory[i].note))
                    + ")");
            }

            // Same count-and-append scheme as the status history, keyed by eReportingRequestsId.
            long eReportingRequestsCount = DataManager.SelectInt("SELECT COUNT (*) FROM  E_INVOICE_DOCUMENTS_REPORTING_REQUESTS WHERE eReportingRequestsId = " + Konstante.vratiStringZaBazu(model.eReportingRequestsId));
            for (int i = 0; i < model.eReportingRequests.Count - eReportingRequestsCount; ++i)
            {
                // An empty or null rejectionDate is replaced by a fixed literal so the column
                // always gets a value.
                string completedOn = String.IsNullOrEmpty(model.eReportingRequests[i].rejectionDate) ? "'2001.01.01 00:00:00'" : Konstante.vratiStringZaBazu(model.eReportingRequests[i].rejectionDate);

                listQuery
                    .Add("INSERT INTO E_INVOICE_DOCUMENTS_REPORTING_REQUESTS (eReportingRequestsId,type,description,createdOn,success,errorCode,errorDescription,completedOn,referenceId,paymentDate,paidAmount,paymentType,rejectionDate,rejectionType,rejectionReason)" +
                    "   VALUES ( " + string.Format("{0},{1},{2},{3},{4}, ", Konstante.vratiStringZaBazu(model.eReportingRequestsId), (model.eReportingRequests[i].type), Konstante.vratiStringZaBazu(model.eReportingRequests[i].description), Konstante.vratiDatumZaBazuSaSatom(model.eReportingRequests[i].createdOn), Konstante.vratiBoolNoZaBazu(model.eReportingRequests[i].success)) + Konstante.vratiStringZaBazu(model.eReportingRequests[i].errorCode) + "," +
                    Konstante.vratiStringZaBazu(model.eReportingRequests[i].errorDescription) + "," + Konstante.vratiDatumZaBazuSaSatom(model.eReportingRequests[i].completedOn) + ", " +
                    Konstante.vratiStringZaBazu(model.eReportingRequests[i].referenceId) + "," + Konstante.vratiStringZaBazu(model.eReportingRequests[i].paymentDate) + "," + Konstante.vratiDoubleZaBazu(model.eReportingRequests[i].paidAmount) + "," +
                    string.Format("{0},{1},{2},{3}", (model.eReportingRequests[i].paymentType), completedOn, (model.eReportingRequests[i].rejectionType), Konstante.vratiStringZaBazu(model.eReportingRequests[i].rejectionReason)) + ")");
            }



            return DataManager.ExecuteNonQuery(Konstante.connString, listQuery.ToArray(), true);

        }
        /// <summary>
        /// radim insert blobova
        /// </summary>
        public bool InsertEinvoiceBlobs(int id, byte[] xml, byte[] pdf)
        {
            // The id is written into the SQL text, while both byte arrays go as VarBinary
            // parameters.
            string upitSql = "insert into E_INVOICE_DOCUMENTS_BLOBS  " +
                           "(id, DOCUMENT_XML, DOCUMENT_PDF) " +
                        " values (" + id + ", @DOCUMENT_XML_BLOB, " +
                        " @DOCUMENT_PDF_BLOB)";

            List<SqlParameter> parametri = new List<SqlParameter>();
            SqlParameter p1 = new SqlParameter("@DOCUMENT_XML_BLOB", SqlDbType.VarBinary);
            p1.Value = xml;
            parametri.Add(p1);

            SqlParameter p2 = new SqlParameter("@DOCUMENT_PDF_BLOB", SqlDbType.VarBinary);
            p2.Value = pdf;

            parametri.Add(p2);


            return DataManager.ExecuteNonQueryParam(Konstante.connString, upitSql, "blobs", parametri);
        }
        public int UpdateQueryDocumentsModel(QueryDocumentsModel model)
        {

            return -1;
        }

        /// <summary>
        /// Returns true when at least one E_INVOICE_DOCUMENTS row has the model's id.
        /// </summary>
        public bool CheckIfDocumentExist(QueryDocumentsModel model)
        {
            long count = DataManager.SelectInt("SELECT COUNT (*) FROM E_INVOICE_DOCUMENTS WHERE ID = " + model.id);
            return count > 0;
        }

        /// <summary>
        /// Both out values are set to empty strings first, so callers get defined values even when
        /// no row matches or the query returns null; only the first row is read.
        /// </summary>
        public bool CheckIfDocumentExistAndReturnHistAndReportIds(QueryDocumentsModel model, out string statusHistoryId, out string eReportingRequestsId)
        {
            statusHistoryId = eReportingRequestsId = "";
            DataTable dt = DataManager.ExecuteQuery(Konstante.connString, "SELECT statusHistoryId,eReportingRequestsId FROM E_INVOICE_DOCUMENTS WHERE ID = " + model.id, "m");
            if (dt != null && dt.Rows.Count > 0)
            {
                statusHistoryId = dt.Rows[0]["statusHistoryId"].ToString();
                eReportingRequestsId = dt.Rows[0]["eReportingRequestsId"].ToString();
                return true;
            }
            else
                return false;
        }

        ////za direction -1 znaci da se odnosi i na izlazne i na ulazne, a druge dve vrednosti na pojedinacne
        public DataTable ReturnEinvoices(DateTime dateFrom, DateTime dateTo, eRacun.eRacun.Direction direction = (eRacun.eRacun.Direction)(-1), string[] criteria = null)
        {
            string wDir = "";
            if ((int)direction != -1)
            {
                // stavljam u where uslov po odgovarajućem direction (kojem je izlazni i.sl.)
                int dr = (int)direction;
                // The enum's integer value is compared with the DIRECTION column, which
                // InsertQueryDocumentsModel fills from the same cast.
                wDir = string.Format(" and direction={0} ", dr);
            }

            // The join to E_INVOICE_STATUS_ENUM gives the status its name; the join to reporting
            // requests adds success, errorCode and errorDescription. DISTINCT applies to the whole
            // selected row, so a document with several different reporting requests can appear on
            // several rows. DIRECTIONdesc and POSREDNIKdesc come back empty, for callers to fill
            // in.
            string query = @"  SELECT distinct (id), DIRECTION, '' as DIRECTIONdesc,  insertedOn,modifiedOn,documentId,documentType,issuedOn,amount,currency,supplierPartyName,supplierPartyVATId,  supplierPartyBusinessUnit,supplierPartyGLN,customerPartyName,customerPartyVATId,customerPartyBusinessUnit,customerPartyGLN,  status, name as statusDescription,  statusHistoryId,eInvoice.eReportingRequestsId,POS_ALMENIX_DOCUMENT_ID,POSREDNIK,  '' AS POSREDNIKdesc, eReport.success as fiskaliziran , eReport.errorCode,  eReport.errorDescription from E_INVOICE_DOCUMENTS  as eInvoice   full outer join E_INVOICE_STATUS_ENUM on status = value  full outer join E_INVOICE_DOCUMENTS_REPORTING_REQUESTS as eReport on eReport.eReportingRequestsId = eInvoice.eReportingRequestsId " +
                        " where issuedOn between " + Konstante.vratiDatumZaBazuSaSatomPocetakDana(dateFrom) + " and " + Konstante.vratiDatumZaBazuSaSatomKrajDana(dateTo) + wDir;
            // Each non-empty criterion is ANDed onto the WHERE clause; for example { "status=3",
            // "" } adds only " and status=3".
            if (criteria != null)
            {
                for (int i = 0; i < criteria.Length; i++)
                    if (criteria[i] != null && criteria[i] != "")
                    {
                        query = query + " and " + criteria[i];
                    }
                // The sort by modifiedOn and then issuedOn, newest first, is added only inside
                // this branch, so a null criteria returns rows in no set order.
                query = query + " order by modifiedOn desc , issuedOn desc";
            }
            return DataManager.ExecuteQuery(Konstante.connString, query, "E_INVOICE");
        }



        public DataTable ReturnStatusHistory(string statusHistoryId)
        {
            // Returns every status-history row that shares the document's statusHistoryId,
            // including the id_internal column.
            string query = @"SELECT id_internal,statusHistoryId,createdOn,status,statusText,partialPaymentAmount,note FROM  E_INVOICE_DOCUMENTS_STATUS_HISTORY where statusHistoryId=" + Konstante.vratiStringZaBazu(statusHistoryId);

            return DataManager.ExecuteQuery(Konstante.connString, query, "statusHistoryId");
        }

        public DataTable ReturnReportingRequests(string eReportingRequestsId)
        {
            // Returns every reporting-request row in the given eReportingRequestsId group, with
            // all of its columns.
            string query = @"SELECT id_internal,eReportingRequestsId,type,description,createdOn,success,errorCode,errorDescription,completedOn,referenceId,paymentDate,paidAmount,paymentType,rejectionDate,rejectionType,rejectionReason FROM E_INVOICE_DOCUMENTS_REPORTING_REQUESTS where eReportingRequestsId=" + Konstante.vratiStringZaBazu(eReportingRequestsId);

            return DataManager.ExecuteQuery(Konstante.connString, query, "eReportingRequestsId");
        }




        #endregion

    }
}
