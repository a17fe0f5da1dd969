/*
 * Modal status dialog shown after an e-invoice is sent. It displays a status text, the
 * intermediary name and, when given, a DataTable of details. Layout and texts come from the form's
 * resources, and the form is kept TopMost. Pressing OK returns DialogResult.OK and closes the
 * form.
 */
namespace AlmeNix.eRacunB2G
{
    public class FormStatusPoslanogEracuna : FormParent
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public FormStatusPoslanogEracuna(string status, System.Data.DataTable dt, string posrednik)
        {
            InitializeComponent();
            // The form's Text is only set from resources inside InitializeComponent, so the header
            // must be copied after that call.
            labelHeader.Text = Text;
            userControlButtonOK1.buttonOK.Click += new System.EventHandler(buttonOK_Click);
            // With a null table the grid stays empty and keeps its resource-defined column sizing.
            // Fill mode applies only when there is data.
            if (dt != null)
            {
                dataGridViewStatus.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
                dataGridViewStatus.DataSource = dt;
            }
            labelStatus.Text = status;
            // For example, posrednik "X" gives "Poslano putem X posrednika". A null value
            // concatenates as an empty string.
            labelPosrednik.Text = "Poslano putem " + posrednik + " posrednika";
        }

        private void buttonOK_Click(object sender, System.EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }

        private void FormPorukeUpozorenja_Load(object sender, System.EventArgs e)
        {
            // Focus goes to OK on load, so pressing Enter or Space dismisses the dialog straight
            // away.
            this.ActiveControl = userControlButtonOK1.buttonOK;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStatusPoslanogEracuna));
            this.userControlButtonOK1 = new AlmeNix.UserControlButtonOK();
            this.dataGridViewStatus = new System.Windows.Forms.DataGridView();
            this.labelStatus = new System.Windows.Forms.Label();
            this.labelPosrednik = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewStatus)).BeginInit();
            this.SuspendLayout();
            resources.ApplyResources(this.labelHeader, "labelHeader");
            // 
            // userControlButtonOK1
            // 
            resources.ApplyResources(this.userControlButtonOK1, "userControlButtonOK1");
            this.userControlButtonOK1.Name = "userControlButtonOK1";
            // 
            // dataGridViewStatus
            // 
            resources.ApplyResources(this.dataGridViewStatus, "dataGridViewStatus");
            this.dataGridViewStatus.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewStatus.Name = "dataGridViewStatus";
            // 
            // labelStatus
            // 
            resources.ApplyResources(this.labelStatus, "labelStatus");
            this.labelStatus.Name = "labelStatus";
            // 
            // labelPosrednik
            // 
            resources.ApplyResources(this.labelPosrednik, "labelPosrednik");
            this.labelPosrednik.Name = "labelPosrednik";
            // 
            // FormStatusPoslanogEracuna
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelPosrednik);
            this.Controls.Add(this.labelStatus);
            this.Controls.Add(this.dataGridViewStatus);
            this.Controls.Add(this.userControlButtonOK1);
            this.Name = "FormStatusPoslanogEracuna";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.FormPorukeUpozorenja_Load);
            this.Controls.SetChildIndex(this.userControlButtonOK1, 0);
            this.Controls.SetChildIndex(this.dataGridViewStatus, 0);
            this.Controls.SetChildIndex(this.labelStatus, 0);
            this.Controls.SetChildIndex(this.labelPosrednik, 0);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewStatus)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private UserControlButtonOK userControlButtonOK1;
        private System.Windows.Forms.DataGridView dataGridViewStatus;
        private System.Windows.Forms.Label labelStatus;
        private System.Windows.Forms.Label labelPosrednik;
    }
}
