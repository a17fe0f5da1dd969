namespace AlmeNix
{
    partial class FormIzaberiSkladiste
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormIzaberiSkladiste));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkBoxArtikliSKolicinomNijeNula = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.buttonIspisStanja = new System.Windows.Forms.Button();
            this.textBoxBrojSkladista = new System.Windows.Forms.TextBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelHeader
            // 
            resources.ApplyResources(this.labelHeader, "labelHeader");
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.checkBoxArtikliSKolicinomNijeNula);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.buttonIspisStanja);
            this.groupBox1.Controls.Add(this.textBoxBrojSkladista);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // checkBoxArtikliSKolicinomNijeNula
            // 
            resources.ApplyResources(this.checkBoxArtikliSKolicinomNijeNula, "checkBoxArtikliSKolicinomNijeNula");
            this.checkBoxArtikliSKolicinomNijeNula.Checked = true;
            this.checkBoxArtikliSKolicinomNijeNula.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxArtikliSKolicinomNijeNula.Name = "checkBoxArtikliSKolicinomNijeNula";
            this.checkBoxArtikliSKolicinomNijeNula.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // buttonIspisStanja
            // 
            resources.ApplyResources(this.buttonIspisStanja, "buttonIspisStanja");
            this.buttonIspisStanja.Image = global::AlmeNix.Properties.Resources.print32_32_trans;
            this.buttonIspisStanja.Name = "buttonIspisStanja";
            this.buttonIspisStanja.UseVisualStyleBackColor = true;
            this.buttonIspisStanja.Click += new System.EventHandler(this.buttonIspisStanja_Click);
            // 
            // textBoxBrojSkladista
            // 
            resources.ApplyResources(this.textBoxBrojSkladista, "textBoxBrojSkladista");
            this.textBoxBrojSkladista.Name = "textBoxBrojSkladista";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.KeyPreview = true;
            this.Name = "FormIzaberiSkladiste";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormIzaberiSkladiste_KeyDown);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
