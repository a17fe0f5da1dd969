/*
 * Shows two read-only grids for one e-invoice: its status history and its reporting requests. The
 * constructor stores both ids first, and the Load handler later passes them to eRacunDataManager,
 * one query per grid. Each designer column is tied to a data field through DataPropertyName. The
 * id columns are hidden but kept in the grid.
 */
namespace AlmeNix.eRacunB2G
{
    public class FormPregledHistoryIStatusRequest : FormParent
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public FormPregledHistoryIStatusRequest(string statusHistId, string eReportingReqId)
        {
            // The ids must be stored before the form is shown, because Load reads them then;
            // storing them ahead of InitializeComponent also meets that need.
            this.statusHistId = statusHistId;
            this.eReportingReqId = eReportingReqId;
            InitializeComponent();
        }

        private void FormPregledHistoryIStatusRequest_Load(object sender, System.EventArgs e)
        {
            eRacunDataManager dataManager = new eRacunDataManager();
            // Columns take their values by DataPropertyName. Because AutoGenerateColumns is not
            // turned off, any returned field with no matching column is added as an extra
            // generated column.
            dgvHistory.DataSource = dataManager.ReturnStatusHistory(statusHistId);
            // This column set reuses the field names id_internal and createdOn. They are bound
            // through separately named columns (id_internal_reporting, createdOnReporting) so they
            // do not clash with the history grid's column names.
            dgvReporting.DataSource = dataManager.ReturnReportingRequests(eReportingReqId);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on an explicit Dispose (disposing true). The base
            // form is disposed in either case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.dgvHistory = new System.Windows.Forms.DataGridView();
            this.id_internal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.statusHistoryId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.createdOn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.status = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.statusText = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.partialPaymentAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.note = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvReporting = new System.Windows.Forms.DataGridView();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.id_internal_reporting = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.eReportingRequestsId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.type = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.description = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.createdOnReporting = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.success = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.errorCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.errorDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.completedOn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.referenceId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.paymentDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.paidAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.paymentType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.rejectionDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.rejectionType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.rejectionReason = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvHistory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvReporting)).BeginInit();
            this.SuspendLayout();
            // 
            // labelHeader
            // 
            this.labelHeader.Size = new System.Drawing.Size(441, 24);
            this.labelHeader.Text = "Pregled povijesti statusa i promijena na PU";
            // 
            // dgvHistory
            // 
            this.dgvHistory.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvHistory.AllowUserToAddRows = false;
            this.dgvHistory.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.dgvHistory.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvHistory.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.id_internal,
            this.statusHistoryId,
            this.createdOn,
            this.status,
            this.statusText,
            this.partialPaymentAmount,
            this.note});
            this.dgvHistory.Location = new System.Drawing.Point(3, 70);
            this.dgvHistory.Name = "dgvHistory";
            this.dgvHistory.Size = new System.Drawing.Size(1025, 201);
            this.dgvHistory.TabIndex = 112;
            // 
            // id_internal
            // 
            this.id_internal.DataPropertyName = "id_internal";
            this.id_internal.HeaderText = "id_internal";
            this.id_internal.Name = "id_internal";
            this.id_internal.ReadOnly = true;
            this.id_internal.Visible = false;
            // 
            // statusHistoryId
            // 
            this.statusHistoryId.DataPropertyName = "statusHistoryId";
            this.statusHistoryId.HeaderText = "statusHistoryId";
            this.statusHistoryId.Name = "statusHistoryId";
            this.statusHistoryId.ReadOnly = true;
            this.statusHistoryId.Visible = false;
            // 
            // createdOn
            // 
            this.createdOn.DataPropertyName = "createdOn";
            this.createdOn.HeaderText = "Datum i vrijeme";
            this.createdOn.Name = "createdOn";
            this.createdOn.ReadOnly = true;
            this.createdOn.Width = 104;
            // 
            // status
            // 
            this.status.DataPropertyName = "status";
            this.status.HeaderText = "Šifra statusa";
            this.status.Name = "status";
            this.status.ReadOnly = true;
            this.status.Width = 90;
            // 
            // statusText
            // 
            this.statusText.DataPropertyName = "statusText";
            this.statusText.HeaderText = "Status";
            this.statusText.Name = "statusText";
            this.statusText.ReadOnly = true;
            this.statusText.Width = 62;
            // 
            // partialPaymentAmount
            // 
            this.partialPaymentAmount.DataPropertyName = "partialPaymentAmount";
            this.partialPaymentAmount.HeaderText = "Iznos dj. uplate";
            this.partialPaymentAmount.Name = "partialPaymentAmount";
            this.partialPaymentAmount.ReadOnly = true;
            this.partialPaymentAmount.Width = 103;
            // 
            // note
            // 
            this.note.DataPropertyName = "note";
            this.note.HeaderText = "Napomena";
            this.note.Name = "note";
            this.note.ReadOnly = true;
            this.note.Width = 84;
            // 
            // dgvReporting
            // 
            this.dgvReporting.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvReporting.AllowUserToAddRows = false;
            this.dgvReporting.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.dgvReporting.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvReporting.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.id_internal_reporting,
            this.eReportingRequestsId,
            this.type,
            this.description,
            this.createdOnReporting,
            this.success,
            this.errorCode,
            this.errorDescription,
            this.completedOn,
            this.referenceId,
            this.paymentDate,
            this.paidAmount,
            this.paymentType,
            this.rejectionDate,
            this.rejectionType,
            this.rejectionReason});
            this.dgvReporting.Location = new System.Drawing.Point(4, 303);
            this.dgvReporting.Name = "dgvReporting";
            this.dgvReporting.Size = new System.Drawing.Size(1024, 271);
            this.dgvReporting.TabIndex = 113;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.label1.Location = new System.Drawing.Point(0, 47);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(191, 20);
            this.label1.TabIndex = 114;
            this.label1.Text = "Povijest statusa e-računa:";
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.label2.Location = new System.Drawing.Point(0, 280);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(160, 20);
            this.label2.TabIndex = 115;
            this.label2.Text = "Povijest izvještavanja:";
            // 
            // id_internal_reporting
            // 
            this.id_internal_reporting.DataPropertyName = "id_internal";
            this.id_internal_reporting.HeaderText = "id_internal_reporting";
            this.id_internal_reporting.Name = "id_internal_reporting";
            this.id_internal_reporting.ReadOnly = true;
            this.id_internal_reporting.Visible = false;
            // 
            // eReportingRequestsId
            // 
            this.eReportingRequestsId.DataPropertyName = "eReportingRequestsId";
            this.eReportingRequestsId.HeaderText = "eReportingRequestsId";
            this.eReportingRequestsId.Name = "eReportingRequestsId";
            this.eReportingRequestsId.ReadOnly = true;
            this.eReportingRequestsId.Visible = false;
            // 
            // type
            // 
            this.type.DataPropertyName = "type";
            this.type.HeaderText = "Tip";
            this.type.Name = "type";
            this.type.ReadOnly = true;
            this.type.Visible = false;
            // 
            // description
            // 
            this.description.DataPropertyName = "description";
            this.description.HeaderText = "Opis";
            this.description.Name = "description";
            this.description.ReadOnly = true;
            this.description.Width = 53;
            // 
            // createdOnReporting
            // 
            this.createdOnReporting.DataPropertyName = "createdOn";
            this.createdOnReporting.HeaderText = "Datum i vrijeme";
            this.createdOnReporting.Name = "createdOnReporting";
            this.createdOnReporting.ReadOnly = true;
            this.createdOnReporting.Width = 96;
            // 
            // success
            // 
            this.success.DataPropertyName = "success";
            this.success.HeaderText = "Uspjeh";
            this.success.Name = "success";
            this.success.ReadOnly = true;
            this.success.Width = 65;
            // 
            // errorCode
            // 
            this.errorCode.DataPropertyName = "errorCode";
            this.errorCode.HeaderText = "Šifra greške";
            this.errorCode.Name = "errorCode";
            this.errorCode.ReadOnly = true;
            this.errorCode.Width = 81;
            // 
            // errorDescription
            // 
            this.errorDescription.DataPropertyName = "errorDescription";
            this.errorDescription.HeaderText = "Greška";
            this.errorDescription.Name = "errorDescription";
            this.errorDescription.ReadOnly = true;
            this.errorDescription.Width = 66;
            // 
            // completedOn
            // 
            this.completedOn.DataPropertyName = "completedOn";
            this.completedOn.HeaderText = "Završeno na";
            this.completedOn.Name = "completedOn";
            this.completedOn.ReadOnly = true;
            this.completedOn.Width = 85;
            // 
            // referenceId
            // 
            this.referenceId.DataPropertyName = "referenceId";
            this.referenceId.HeaderText = "Referenca";
            this.referenceId.Name = "referenceId";
            this.referenceId.ReadOnly = true;
            this.referenceId.Width = 82;
            // 
            // paymentDate
            // 
            this.paymentDate.DataPropertyName = "paymentDate";
            this.paymentDate.HeaderText = "Datum plaćanja";
            this.paymentDate.Name = "paymentDate";
            this.paymentDate.ReadOnly = true;
            this.paymentDate.Width = 97;
            // 
            // paidAmount
            // 
            this.paidAmount.DataPropertyName = "paidAmount";
            this.paidAmount.HeaderText = "Iznos plaćanja";
            this.paidAmount.Name = "paidAmount";
            this.paidAmount.ReadOnly = true;
            this.paidAmount.Width = 92;
            // 
            // paymentType
            // 
            this.paymentType.DataPropertyName = "paymentType";
            this.paymentType.HeaderText = "Način pl.";
            this.paymentType.Name = "paymentType";
            this.paymentType.ReadOnly = true;
            this.paymentType.Width = 69;
            // 
            // rejectionDate
            // 
            this.rejectionDate.DataPropertyName = "rejectionDate";
            this.rejectionDate.HeaderText = "Datum odbijanja";
            this.rejectionDate.Name = "rejectionDate";
            this.rejectionDate.ReadOnly = true;
            this.rejectionDate.Width = 99;
            // 
            // rejectionType
            // 
            this.rejectionType.DataPropertyName = "rejectionType";
            this.rejectionType.HeaderText = "Tip odbijanja";
            this.rejectionType.Name = "rejectionType";
            this.rejectionType.ReadOnly = true;
            this.rejectionType.Width = 85;
            // 
            // rejectionReason
            // 
            this.rejectionReason.DataPropertyName = "rejectionReason";
            this.rejectionReason.HeaderText = "Razlog odbijanja";
            this.rejectionReason.Name = "rejectionReason";
            this.rejectionReason.ReadOnly = true;
            this.rejectionReason.Width = 101;
            // 
            // FormPregledHistoryIStatusRequest
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1034, 618);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dgvReporting);
            this.Controls.Add(this.dgvHistory);
            this.Name = "FormPregledHistoryIStatusRequest";
            this.Text = "Pregled povijesti statusa i promijena na PU";
            this.Load += new System.EventHandler(this.FormPregledHistoryIStatusRequest_Load);
            this.Controls.SetChildIndex(this.dgvHistory, 0);
            this.Controls.SetChildIndex(this.dgvReporting, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            ((System.ComponentModel.ISupportInitialize)(this.dgvHistory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvReporting)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Set only by the constructor and read by the Load handler; neither is checked for null or
        /// empty before the query.
        /// </summary>
        private string statusHistId;
        private string eReportingReqId;
        private System.Windows.Forms.DataGridView dgvHistory;
        private System.Windows.Forms.DataGridViewTextBoxColumn id_internal;
        private System.Windows.Forms.DataGridViewTextBoxColumn statusHistoryId;
        private System.Windows.Forms.DataGridViewTextBoxColumn createdOn;
        private System.Windows.Forms.DataGridViewTextBoxColumn status;
        private System.Windows.Forms.DataGridViewTextBoxColumn statusText;
        private System.Windows.Forms.DataGridViewTextBoxColumn partialPaymentAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn note;
        private System.Windows.Forms.DataGridView dgvReporting;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DataGridViewTextBoxColumn id_internal_reporting;
        private System.Windows.Forms.DataGridViewTextBoxColumn eReportingRequestsId;
        private System.Windows.Forms.DataGridViewTextBoxColumn type;
        private System.Windows.Forms.DataGridViewTextBoxColumn description;
        private System.Windows.Forms.DataGridViewTextBoxColumn createdOnReporting;
        private System.Windows.Forms.DataGridViewTextBoxColumn success;
        private System.Windows.Forms.DataGridViewTextBoxColumn errorCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn errorDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn completedOn;
        private System.Windows.Forms.DataGridViewTextBoxColumn referenceId;
        private System.Windows.Forms.DataGridViewTextBoxColumn paymentDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn paidAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn paymentType;
        private System.Windows.Forms.DataGridViewTextBoxColumn rejectionDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn rejectionType;
        private System.Windows.Forms.DataGridViewTextBoxColumn rejectionReason;
    }
}
