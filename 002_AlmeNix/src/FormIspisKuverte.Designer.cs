using System;
using System.Drawing;
using System.Windows.Forms;

namespace AlmeNix
{
    partial class FormIspisKuverte
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormIspisKuverte));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioButtonUgao = new System.Windows.Forms.RadioButton();
            this.radioButtonSredina = new System.Windows.Forms.RadioButton();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBoxLogo = new System.Windows.Forms.PictureBox();
            this.button1 = new System.Windows.Forms.Button();
            this.textBoxStrankaBrojPostePosta = new System.Windows.Forms.TextBox();
            this.textBoxNaziv = new System.Windows.Forms.TextBox();
            this.textBoxStrankaNaziv = new System.Windows.Forms.TextBox();
            this.buttonIspis = new System.Windows.Forms.Button();
            this.textBoxStrankaAdresaBroj = new System.Windows.Forms.TextBox();
            this.textBoxTelefon2 = new System.Windows.Forms.TextBox();
            this.textBoxAdresaBroj = new System.Windows.Forms.TextBox();
            this.textBoxBrojPostePosta = new System.Windows.Forms.TextBox();
            this.textBoxTelefoni1 = new System.Windows.Forms.TextBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.label2 = new System.Windows.Forms.Label();
            this.pictureBoxLogo2 = new System.Windows.Forms.PictureBox();
            this.button2 = new System.Windows.Forms.Button();
            this.buttonIspis2 = new System.Windows.Forms.Button();
            this.textBoxNaziv2 = new System.Windows.Forms.TextBox();
            this.textBoxAdresaBroj2 = new System.Windows.Forms.TextBox();
            this.textBoxTelefon22 = new System.Windows.Forms.TextBox();
            this.textBoxBrojPostePosta2 = new System.Windows.Forms.TextBox();
            this.textBoxTelefoni12 = new System.Windows.Forms.TextBox();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.printDialog1 = new System.Windows.Forms.PrintDialog();
            this.printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
            this.printDialog2 = new System.Windows.Forms.PrintDialog();
            this.printDocument2 = new System.Drawing.Printing.PrintDocument();
            this.printPreviewDialog2 = new System.Windows.Forms.PrintPreviewDialog();
            this.groupBox1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).BeginInit();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo2)).BeginInit();
            this.SuspendLayout();
            // 
            // labelHeader
            // 
            resources.ApplyResources(this.labelHeader, "labelHeader");
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.radioButtonUgao);
            this.groupBox1.Controls.Add(this.radioButtonSredina);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // radioButtonUgao
            // 
            resources.ApplyResources(this.radioButtonUgao, "radioButtonUgao");
            this.radioButtonUgao.Name = "radioButtonUgao";
            this.radioButtonUgao.TabStop = true;
            this.radioButtonUgao.UseVisualStyleBackColor = true;
            this.radioButtonUgao.CheckedChanged += new System.EventHandler(this.radioButtonUgao_CheckedChanged);
            // 
            // radioButtonSredina
            // 
            resources.ApplyResources(this.radioButtonSredina, "radioButtonSredina");
            this.radioButtonSredina.Name = "radioButtonSredina";
            this.radioButtonSredina.TabStop = true;
            this.radioButtonSredina.UseVisualStyleBackColor = true;
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // tabPage1
            // 
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.BackColor = System.Drawing.Color.AliceBlue;
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Controls.Add(this.pictureBoxLogo);
            this.tabPage1.Controls.Add(this.button1);
            this.tabPage1.Controls.Add(this.textBoxStrankaBrojPostePosta);
            this.tabPage1.Controls.Add(this.textBoxNaziv);
            this.tabPage1.Controls.Add(this.textBoxStrankaNaziv);
            this.tabPage1.Controls.Add(this.buttonIspis);
            this.tabPage1.Controls.Add(this.textBoxStrankaAdresaBroj);
            this.tabPage1.Controls.Add(this.textBoxTelefon2);
            this.tabPage1.Controls.Add(this.textBoxAdresaBroj);
            this.tabPage1.Controls.Add(this.textBoxBrojPostePosta);
            this.tabPage1.Controls.Add(this.textBoxTelefoni1);
            this.tabPage1.Name = "tabPage1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // pictureBoxLogo
            // 
            resources.ApplyResources(this.pictureBoxLogo, "pictureBoxLogo");
            this.pictureBoxLogo.Name = "pictureBoxLogo";
            this.pictureBoxLogo.TabStop = false;
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Image = global::AlmeNix.Properties.Resources.print_preview32_32;
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // textBoxStrankaBrojPostePosta
            // 
            resources.ApplyResources(this.textBoxStrankaBrojPostePosta, "textBoxStrankaBrojPostePosta");
            this.textBoxStrankaBrojPostePosta.ForeColor = System.Drawing.SystemColors.ControlText;
            this.textBoxStrankaBrojPostePosta.Name = "textBoxStrankaBrojPostePosta";
            // 
            // textBoxNaziv
            // 
            resources.ApplyResources(this.textBoxNaziv, "textBoxNaziv");
            this.textBoxNaziv.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.textBoxNaziv.Name = "textBoxNaziv";
            // 
            // textBoxStrankaNaziv
            // 
            resources.ApplyResources(this.textBoxStrankaNaziv, "textBoxStrankaNaziv");
            this.textBoxStrankaNaziv.ForeColor = System.Drawing.SystemColors.ControlText;
            this.textBoxStrankaNaziv.Name = "textBoxStrankaNaziv";
            // 
            // buttonIspis
            // 
            resources.ApplyResources(this.buttonIspis, "buttonIspis");
            this.buttonIspis.Image = global::AlmeNix.Properties.Resources.print32_32_trans;
            this.buttonIspis.Name = "buttonIspis";
            this.buttonIspis.UseVisualStyleBackColor = true;
            this.buttonIspis.Click += new System.EventHandler(this.buttonIspis_Click);
            // 
            // textBoxStrankaAdresaBroj
            // 
            resources.ApplyResources(this.textBoxStrankaAdresaBroj, "textBoxStrankaAdresaBroj");
            this.textBoxStrankaAdresaBroj.ForeColor = System.Drawing.SystemColors.ControlText;
            this.textBoxStrankaAdresaBroj.Name = "textBoxStrankaAdresaBroj";
            // 
            // textBoxTelefon2
            // 
            resources.ApplyResources(this.textBoxTelefon2, "textBoxTelefon2");
            this.textBoxTelefon2.Name = "textBoxTelefon2";
            // 
            // textBoxAdresaBroj
            // 
            resources.ApplyResources(this.textBoxAdresaBroj, "textBoxAdresaBroj");
            this.textBoxAdresaBroj.Name = "textBoxAdresaBroj";
            // 
            // textBoxBrojPostePosta
            // 
            resources.ApplyResources(this.textBoxBrojPostePosta, "textBoxBrojPostePosta");
            this.textBoxBrojPostePosta.Name = "textBoxBrojPostePosta";
            // 
            // textBoxTelefoni1
            // 
            resources.ApplyResources(this.textBoxTelefoni1, "textBoxTelefoni1");
            this.textBoxTelefoni1.Name = "textBoxTelefoni1";
            // 
            // tabPage2
            // 
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.BackColor = System.Drawing.Color.AliceBlue;
            this.tabPage2.Controls.Add(this.label2);
            this.tabPage2.Controls.Add(this.pictureBoxLogo2);
            this.tabPage2.Controls.Add(this.button2);
            this.tabPage2.Controls.Add(this.buttonIspis2);
            this.tabPage2.Controls.Add(this.textBoxNaziv2);
            this.tabPage2.Controls.Add(this.textBoxAdresaBroj2);
            this.tabPage2.Controls.Add(this.textBoxTelefon22);
            this.tabPage2.Controls.Add(this.textBoxBrojPostePosta2);
            this.tabPage2.Controls.Add(this.textBoxTelefoni12);
            this.tabPage2.Name = "tabPage2";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // pictureBoxLogo2
            // 
            resources.ApplyResources(this.pictureBoxLogo2, "pictureBoxLogo2");
            this.pictureBoxLogo2.Name = "pictureBoxLogo2";
            this.pictureBoxLogo2.TabStop = false;
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.button2.Image = global::AlmeNix.Properties.Resources.print_preview32_32;
            this.button2.Name = "button2";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // buttonIspis2
            // 
            resources.ApplyResources(this.buttonIspis2, "buttonIspis2");
            this.buttonIspis2.Image = global::AlmeNix.Properties.Resources.print32_32_trans;
            this.buttonIspis2.Name = "buttonIspis2";
            this.buttonIspis2.UseVisualStyleBackColor = true;
            this.buttonIspis2.Click += new System.EventHandler(this.buttonIspis2_Click);
            // 
            // textBoxNaziv2
            // 
            resources.ApplyResources(this.textBoxNaziv2, "textBoxNaziv2");
            this.textBoxNaziv2.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.textBoxNaziv2.Name = "textBoxNaziv2";
            // 
            // textBoxAdresaBroj2
            // 
            resources.ApplyResources(this.textBoxAdresaBroj2, "textBoxAdresaBroj2");
            this.textBoxAdresaBroj2.Name = "textBoxAdresaBroj2";
            // 
            // textBoxTelefon22
            // 
            resources.ApplyResources(this.textBoxTelefon22, "textBoxTelefon22");
            this.textBoxTelefon22.Name = "textBoxTelefon22";
            // 
            // textBoxBrojPostePosta2
            // 
            resources.ApplyResources(this.textBoxBrojPostePosta2, "textBoxBrojPostePosta2");
            this.textBoxBrojPostePosta2.Name = "textBoxBrojPostePosta2";
            // 
            // textBoxTelefoni12
            // 
            resources.ApplyResources(this.textBoxTelefoni12, "textBoxTelefoni12");
            this.textBoxTelefoni12.Name = "textBoxTelefoni12";
            // 
            // printDocument1
            // 
            this.printDocument1.DocumentName = "Kuverta";
            this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);
            // 
            // printDialog1
            // 
            this.printDialog1.Document = this.printDocument1;
            this.printDialog1.UseEXDialog = true;
            // 
            // printPreviewDialog1
            // 
            resources.ApplyResources(this.printPreviewDialog1, "printPreviewDialog1");
            this.printPreviewDialog1.Document = this.printDocument1;
            this.printPreviewDialog1.Name = "printPreviewDialog1";
            // 
            // printDialog2
            // 
            this.printDialog2.Document = this.printDocument2;
            this.printDialog2.UseEXDialog = true;
            // 
            // printDocument2
            // 
            this.printDocument2.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument2_PrintPage);
            // 
            // printPreviewDialog2
            // 
            resources.ApplyResources(this.printPreviewDialog2, "printPreviewDialog2");
            this.printPreviewDialog2.Document = this.printDocument2;
            this.printPreviewDialog2.Name = "printPreviewDialog2";
            // 
            // FormIspisKuverte
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.tabControl1);
            this.KeyPreview = true;
            this.Name = "FormIspisKuverte";
            this.Load += new System.EventHandler(this.FormIspisKuverte_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormIspisKuverte_KeyDown);
            this.Controls.SetChildIndex(this.tabControl1, 0);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).EndInit();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo2)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private PictureBox pictureBoxLogo;
        private TextBox textBoxAdresaBroj;
        private TextBox textBoxNaziv;
        private TextBox textBoxBrojPostePosta;
        private TextBox textBoxTelefon2;
        private TextBox textBoxTelefoni1;
        private TextBox textBoxStrankaBrojPostePosta;
        private TextBox textBoxStrankaAdresaBroj;
        private TextBox textBoxStrankaNaziv;
        private Button buttonIspis;
        private System.Drawing.Printing.PrintDocument printDocument1;
        private PrintDialog printDialog1;
        private Button button1;
        private PrintPreviewDialog printPreviewDialog1;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private TextBox textBoxTelefon22;
        private TextBox textBoxTelefoni12;
        private TextBox textBoxBrojPostePosta2;
        private TextBox textBoxAdresaBroj2;
        private TextBox textBoxNaziv2;
        private PictureBox pictureBoxLogo2;
        private Button button2;
        private Button buttonIspis2;
        private PrintDialog printDialog2;
        private System.Drawing.Printing.PrintDocument printDocument2;
        private PrintPreviewDialog printPreviewDialog2;
        private GroupBox groupBox1;
        private RadioButton radioButtonUgao;
        private RadioButton radioButtonSredina;
        private Label label1;
        private Label label2;
    }
}
