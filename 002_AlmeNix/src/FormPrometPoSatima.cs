/*
 * Lists turnover per hour for a date range in a grid and shows the sum of all hours. On Load, the
 * source depends on the hospitality flag: receipts through RacunManager, or turnover through
 * PrometManager. Each row's hour and amount become an hour slot with its sum. The POS print button
 * copies the grid back into a DataTable and passes it, with the total text, to the hospitality
 * printer. F8 triggers POS print, F7 the A4 handler and Escape closes the form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace AlmeNix
{
    /// <summary>
    /// Forma za ispis prometa po satima
    /// </summary>
    public class FormPrometPoSatima : FormParent
    {
        //Class lokalne varijable
        private DateTime datumOd;
        private DateTime datumDo;
        private DataGridView dataGridView1;
        private GroupBox groupBoxIspisi;
        private Button buttonIspisNaA4;
        private Button buttonIspisNaPOS;
        private Label labelPrometOdDo;
        private TextBox textBoxPrometSvukupno;
        private Label label1;
        private DataGridViewTextBoxColumn Od;
        private DataGridViewTextBoxColumn Do;
        private DataGridViewTextBoxColumn Svota;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="datumOd">Od</param>
        /// <param name="datumDo">Do</param>
        public FormPrometPoSatima(DateTime datumOd, DateTime datumDo)
        {
            this.datumOd = datumOd;
            this.datumDo = datumDo;
            InitializeComponent();
            labelHeader.Text = Text;
            // Resizing is switched off through the FormParent helper.
            disableResizing();
        }

        /// <summary>
        /// Wired to Load in InitializeComponent; the grid is filled once per load.
        /// </summary>
        private void FormKnjigaPrometaUg_Load(object sender, EventArgs e)
        {
            DataTable tablicaOvogDana=null;
            // Both managers are expected to return the hour in column 0 and the amount in column
            // 1.
            if (!PodaciOTvrtci.ugostiteljstvo)
            {
                tablicaOvogDana = new RacunManager().vratiPrometPoSatima(this.datumOd, datumDo);
            }
            else
            {
                tablicaOvogDana = new PrometManager().vratiPrometPoSatima(this.datumOd,datumDo);
            }
            // Stays 0 when the table is null, so the total box then shows zero.
            Double promet = 0.00;
            if (tablicaOvogDana != null)
            {
                int i = 0;
                int j = 0;
                Double svota = 0;
                string sati0;
                string sati1;
                for (int k = 0; k < tablicaOvogDana.Rows.Count;k++ )
                {
                    // The hour cell is parsed through its string form, so it must hold a whole
                    // number.
                    i = Convert.ToInt32(tablicaOvogDana.Rows[k][0].ToString());
                    // Hour 23 wraps to 0, so the last slot reads "23.00" to "00.00".
                    if (i == 23)
                    {
                        j = 0;
                    }
                    else
                    {
                        j = i + 1;
                    }
                    // Hours below 10 get a leading zero; for example i = 9 gives "09.00" to
                    // "10.00".
                    if (j < 10)
                    {
                        sati1 = "0" + j.ToString() + ".00";
                    }
                    else
                    {
                        sati1 = j.ToString() + ".00";
                    }
                    if (i < 10)
                    {
                        sati0 = "0" + i.ToString() + ".00";
                    }
                    else
                    {
                        sati0 = i.ToString() + ".00";
                    }
                    // The amount is parsed from its string form with the current culture.
                    svota = Convert.ToDouble(tablicaOvogDana.Rows[k][1].ToString());
                    promet = promet + svota;
                    // The amount is stored as a double, so the Svota column's N2 format applies to
                    // it.
                    dataGridView1.Rows.Add(new object[] { sati0, sati1, svota });
                }
            }
            labelPrometOdDo.Text= Konstante.GetTranslation("TrafficByHoursFrom") + " " + datumOd.ToShortDateString() + ". " + Konstante.GetTranslation("to") + " " + datumDo.ToShortDateString() + ".";
            // The POS print sends this formatted text as the total, not the double.
            textBoxPrometSvukupno.Text = Konstante.vratiStringSDvijeDecimale(promet, false);
        }

        private void buttonIspisNaA4_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// AllowUserToAddRows is false, so every grid row holds real values, and no empty new-row
        /// with null cells is copied.
        /// </summary>
        private void buttonIspisNaPOS_Click(object sender, EventArgs e)
        {
            DataTable tablica = new DataTable();
            tablica.Columns.Add("Od");
            tablica.Columns.Add("Do");
            tablica.Columns.Add("Svota");
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                tablica.Rows.Add(new object[] { this.dataGridView1.Rows[i].Cells[0].Value.ToString(), this.dataGridView1.Rows[i].Cells[1].Value.ToString(), this.dataGridView1.Rows[i].Cells[2].Value.ToString() });
            }
            // Sends the printer the range dates, the copied hour rows and the total exactly as it
            // is shown.
            new IspisUgostiteljstvo().ispisKnjigePrometaPoSatima(datumOd, datumDo, tablica,textBoxPrometSvukupno.Text);
        }

        /// <summary>
        /// KeyPreview is true, so the keys work while the grid has focus.
        /// </summary>
        private void FormKnjigaPrometaUg_KeyDown(object sender, KeyEventArgs e)
        {
            if (Konstante.F8pritisnut(e))
            {
                buttonIspisNaPOS_Click(sender, e);                
            }
            else if (Konstante.F7pritisnut(e))
            {
                buttonIspisNaA4_Click(sender, e);                
            }
            else if (Konstante.ESCKeyDown(e))
            {
                // Escape disposes the form directly, which closes it.
                base.Dispose();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPrometPoSatima));
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            this.label1 = new Label();
            this.textBoxPrometSvukupno = new TextBox();
            this.labelPrometOdDo = new Label();
            this.groupBoxIspisi = new GroupBox();
            this.buttonIspisNaA4 = new Button();
            this.buttonIspisNaPOS = new Button();
            this.dataGridView1 = new DataGridView();
            this.Od = new DataGridViewTextBoxColumn();
            this.Do = new DataGridViewTextBoxColumn();
            this.Svota = new DataGridViewTextBoxColumn();
            this.groupBoxIspisi.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // labelHeader
            // 
            resources.ApplyResources(this.labelHeader, "labelHeader");
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // textBoxPrometSvukupno
            // 
            resources.ApplyResources(this.textBoxPrometSvukupno, "textBoxPrometSvukupno");
            this.textBoxPrometSvukupno.BackColor = System.Drawing.SystemColors.HotTrack;
            this.textBoxPrometSvukupno.ForeColor = System.Drawing.Color.White;
            this.textBoxPrometSvukupno.Name = "textBoxPrometSvukupno";
            this.textBoxPrometSvukupno.ReadOnly = true;
            // 
            // labelPrometOdDo
            // 
            resources.ApplyResources(this.labelPrometOdDo, "labelPrometOdDo");
            this.labelPrometOdDo.Name = "labelPrometOdDo";
            // 
            // groupBoxIspisi
            // 
            resources.ApplyResources(this.groupBoxIspisi, "groupBoxIspisi");
            this.groupBoxIspisi.Controls.Add(this.buttonIspisNaA4);
            this.groupBoxIspisi.Controls.Add(this.buttonIspisNaPOS);
            this.groupBoxIspisi.Name = "groupBoxIspisi";
            this.groupBoxIspisi.TabStop = false;
            // 
            // buttonIspisNaA4
            // 
            resources.ApplyResources(this.buttonIspisNaA4, "buttonIspisNaA4");
            this.buttonIspisNaA4.Image = Properties.Resources.print32_32_trans;
            this.buttonIspisNaA4.Name = "buttonIspisNaA4";
            this.buttonIspisNaA4.UseVisualStyleBackColor = true;
            this.buttonIspisNaA4.Click += new EventHandler(this.buttonIspisNaA4_Click);
            // 
            // buttonIspisNaPOS
            // 
            resources.ApplyResources(this.buttonIspisNaPOS, "buttonIspisNaPOS");
            this.buttonIspisNaPOS.Image = Properties.Resources.print32_32_trans;
            this.buttonIspisNaPOS.Name = "buttonIspisNaPOS";
            this.buttonIspisNaPOS.UseVisualStyleBackColor = true;
            this.buttonIspisNaPOS.Click += new EventHandler(this.buttonIspisNaPOS_Click);
            // 
            // dataGridView1
            // 
            resources.ApplyResources(this.dataGridView1, "dataGridView1");
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
            this.Od,
            this.Do,
            this.Svota});
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.dataGridView1.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView1.Name = "dataGridView1";
            // 
            // Od
            // 
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.NullValue = null;
            this.Od.DefaultCellStyle = dataGridViewCellStyle3;
            resources.ApplyResources(this.Od, "Od");
            this.Od.Name = "Od";
            this.Od.ReadOnly = true;
            // 
            // Do
            // 
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.Do.DefaultCellStyle = dataGridViewCellStyle4;
            resources.ApplyResources(this.Do, "Do");
            this.Do.Name = "Do";
            // 
            // Svota
            // 
            dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle5.Format = "N2";
            dataGridViewCellStyle5.NullValue = null;
            this.Svota.DefaultCellStyle = dataGridViewCellStyle5;
            resources.ApplyResources(this.Svota, "Svota");
            this.Svota.Name = "Svota";
            this.Svota.ReadOnly = true;
            // 
            // FormPrometPoSatima
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.labelPrometOdDo);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.groupBoxIspisi);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBoxPrometSvukupno);
            this.KeyPreview = true;
            this.Name = "FormPrometPoSatima";
            this.Load += new EventHandler(this.FormKnjigaPrometaUg_Load);
            this.KeyDown += new KeyEventHandler(this.FormKnjigaPrometaUg_KeyDown);
            this.Controls.SetChildIndex(this.textBoxPrometSvukupno, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.groupBoxIspisi, 0);
            this.Controls.SetChildIndex(this.dataGridView1, 0);
            this.Controls.SetChildIndex(this.labelPrometOdDo, 0);
            this.groupBoxIspisi.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
