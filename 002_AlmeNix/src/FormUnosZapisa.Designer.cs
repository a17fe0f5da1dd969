namespace AlmeNix
{
    partial class FormUnosZapisa
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.tableLayoutPanelPolja = new System.Windows.Forms.TableLayoutPanel();
            this.panelGumbi = new System.Windows.Forms.Panel();
            this.userControlButtonOK1 = new AlmeNix.UserControlButtonOK();
            this.userControlButtonCancel1 = new AlmeNix.UserControlButtonCancel();
            this.panelGumbi.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanelPolja
            // 
            this.tableLayoutPanelPolja.AutoScroll = true;
            this.tableLayoutPanelPolja.ColumnCount = 2;
            this.tableLayoutPanelPolja.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 210F));
            this.tableLayoutPanelPolja.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelPolja.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelPolja.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.tableLayoutPanelPolja.Name = "tableLayoutPanelPolja";
            this.tableLayoutPanelPolja.Padding = new System.Windows.Forms.Padding(6, 6, 16, 6);
            this.tableLayoutPanelPolja.RowCount = 0;
            this.tableLayoutPanelPolja.TabIndex = 0;
            // 
            // panelGumbi
            // 
            this.panelGumbi.Controls.Add(this.userControlButtonOK1);
            this.panelGumbi.Controls.Add(this.userControlButtonCancel1);
            this.panelGumbi.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelGumbi.Name = "panelGumbi";
            this.panelGumbi.Size = new System.Drawing.Size(580, 56);
            this.panelGumbi.TabIndex = 1;
            // 
            // userControlButtonOK1
            // 
            this.userControlButtonOK1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.userControlButtonOK1.Location = new System.Drawing.Point(344, 5);
            this.userControlButtonOK1.Name = "userControlButtonOK1";
            this.userControlButtonOK1.Size = new System.Drawing.Size(110, 45);
            this.userControlButtonOK1.TabIndex = 0;
            // 
            // userControlButtonCancel1
            // 
            this.userControlButtonCancel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.userControlButtonCancel1.Location = new System.Drawing.Point(460, 5);
            this.userControlButtonCancel1.Name = "userControlButtonCancel1";
            this.userControlButtonCancel1.Size = new System.Drawing.Size(110, 45);
            this.userControlButtonCancel1.TabIndex = 1;
            // 
            // FormUnosZapisa
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(580, 400);
            this.Controls.Add(this.panelGumbi);
            this.Controls.Add(this.tableLayoutPanelPolja);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormUnosZapisa";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.FormUnosZapisa_Load);
            this.Controls.SetChildIndex(this.panelGumbi, 0);
            this.Controls.SetChildIndex(this.tableLayoutPanelPolja, 0);
            this.panelGumbi.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelPolja;
        private System.Windows.Forms.Panel panelGumbi;
        private AlmeNix.UserControlButtonOK userControlButtonOK1;
        private AlmeNix.UserControlButtonCancel userControlButtonCancel1;
    }
}
