namespace AlmeNix {
    partial class FormIzborVrstePrimke {
        private System.Windows.Forms.Button skinButtonVrsta6;
        private System.Windows.Forms.Button skinButtonVrsta5;
        private System.Windows.Forms.Button skinButtonVrsta4;
        private System.Windows.Forms.Button skinButtonVrsta3;
        private System.Windows.Forms.Button skinButtonVrsta9;
        private System.Windows.Forms.Button skinButtonVrsta1;
        private System.Windows.Forms.Button skinButtonVrsta7;
        private System.Windows.Forms.Button skinButtonVrsta8;
        private System.Windows.Forms.Button skinButtonVrsta2;
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose ( bool disposing ) {
            if ( disposing && ( components != null ) ) {
                components.Dispose();
            }
            base.Dispose ( disposing );
        }

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager ( typeof ( FormIzborVrstePrimke ) );
            this.skinButtonVrsta7 = new System.Windows.Forms.Button();
            this.skinButtonVrsta8 = new System.Windows.Forms.Button();
            this.skinButtonVrsta2 = new System.Windows.Forms.Button();
            this.skinButtonVrsta6 = new System.Windows.Forms.Button();
            this.skinButtonVrsta5 = new System.Windows.Forms.Button();
            this.skinButtonVrsta4 = new System.Windows.Forms.Button();
            this.skinButtonVrsta3 = new System.Windows.Forms.Button();
            this.skinButtonVrsta9 = new System.Windows.Forms.Button();
            this.skinButtonVrsta1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelHeader
            // 
            resources.ApplyResources ( this.labelHeader,"labelHeader" );
            // 
            // skinButtonVrsta7
            // 
            resources.ApplyResources ( this.skinButtonVrsta7,"skinButtonVrsta7" );
            this.skinButtonVrsta7.Name = "skinButtonVrsta7";
            this.skinButtonVrsta7.UseVisualStyleBackColor = true;
            this.skinButtonVrsta7.Click += new System.EventHandler ( this.skinButtonVrsta7_Click );
            // 
            // skinButtonVrsta8
            // 
            resources.ApplyResources ( this.skinButtonVrsta8,"skinButtonVrsta8" );
            this.skinButtonVrsta8.Name = "skinButtonVrsta8";
            this.skinButtonVrsta8.UseVisualStyleBackColor = true;
            this.skinButtonVrsta8.Click += new System.EventHandler ( this.skinButtonVrsta8_Click );
            // 
            // skinButtonVrsta2
            // 
            resources.ApplyResources ( this.skinButtonVrsta2,"skinButtonVrsta2" );
            this.skinButtonVrsta2.Name = "skinButtonVrsta2";
            this.skinButtonVrsta2.UseVisualStyleBackColor = true;
            this.skinButtonVrsta2.Click += new System.EventHandler ( this.skinButtonVrsta2_Click );
            // 
            // skinButtonVrsta6
            // 
            resources.ApplyResources ( this.skinButtonVrsta6,"skinButtonVrsta6" );
            this.skinButtonVrsta6.Name = "skinButtonVrsta6";
            this.skinButtonVrsta6.UseVisualStyleBackColor = true;
            this.skinButtonVrsta6.Click += new System.EventHandler ( this.skinButtonVrsta6_Click );
            // 
            // skinButtonVrsta5
            // 
            resources.ApplyResources ( this.skinButtonVrsta5,"skinButtonVrsta5" );
            this.skinButtonVrsta5.Name = "skinButtonVrsta5";
            this.skinButtonVrsta5.UseVisualStyleBackColor = true;
            this.skinButtonVrsta5.Click += new System.EventHandler ( this.skinButtonVrsta5_Click );
            // 
            // skinButtonVrsta4
            // 
            resources.ApplyResources ( this.skinButtonVrsta4,"skinButtonVrsta4" );
            this.skinButtonVrsta4.Name = "skinButtonVrsta4";
            this.skinButtonVrsta4.UseVisualStyleBackColor = true;
            this.skinButtonVrsta4.Click += new System.EventHandler ( this.skinButtonVrsta4_Click );
            // 
            // skinButtonVrsta3
            // 
            resources.ApplyResources ( this.skinButtonVrsta3,"skinButtonVrsta3" );
            this.skinButtonVrsta3.Name = "skinButtonVrsta3";
            this.skinButtonVrsta3.UseVisualStyleBackColor = true;
            this.skinButtonVrsta3.Click += new System.EventHandler ( this.skinButtonVrsta3_Click );
            // 
            // skinButtonVrsta9
            // 
            resources.ApplyResources ( this.skinButtonVrsta9,"skinButtonVrsta9" );
            this.skinButtonVrsta9.Name = "skinButtonVrsta9";
            this.skinButtonVrsta9.UseVisualStyleBackColor = true;
            // 
            // skinButtonVrsta1
            // 
            resources.ApplyResources ( this.skinButtonVrsta1,"skinButtonVrsta1" );
            this.skinButtonVrsta1.Name = "skinButtonVrsta1";
            this.skinButtonVrsta1.UseVisualStyleBackColor = true;
            this.skinButtonVrsta1.Click += new System.EventHandler ( this.skinButtonVrsta1_Click );
            // 
            // FormIzborVrstePrimke
            // 
            resources.ApplyResources ( this,"$this" );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add ( this.skinButtonVrsta7 );
            this.Controls.Add ( this.skinButtonVrsta8 );
            this.Controls.Add ( this.skinButtonVrsta2 );
            this.Controls.Add ( this.skinButtonVrsta6 );
            this.Controls.Add ( this.skinButtonVrsta5 );
            this.Controls.Add ( this.skinButtonVrsta4 );
            this.Controls.Add ( this.skinButtonVrsta3 );
            this.Controls.Add ( this.skinButtonVrsta9 );
            this.Controls.Add ( this.skinButtonVrsta1 );
            this.KeyPreview = true;
            this.Name = "FormIzborVrstePrimke";
            this.Load += new System.EventHandler ( this.FormIzborViseKonobaraUSmjeni_Load );
            this.KeyDown += new System.Windows.Forms.KeyEventHandler ( this.FormIzborNacinaPlacanja_KeyDown );
            this.Controls.SetChildIndex ( this.skinButtonVrsta1,0 );
            this.Controls.SetChildIndex ( this.skinButtonVrsta9,0 );
            this.Controls.SetChildIndex ( this.skinButtonVrsta3,0 );
            this.Controls.SetChildIndex ( this.skinButtonVrsta4,0 );
            this.Controls.SetChildIndex ( this.skinButtonVrsta5,0 );
            this.Controls.SetChildIndex ( this.skinButtonVrsta6,0 );
            this.Controls.SetChildIndex ( this.skinButtonVrsta2,0 );
            this.Controls.SetChildIndex ( this.skinButtonVrsta8,0 );
            this.Controls.SetChildIndex ( this.skinButtonVrsta7,0 );
            this.ResumeLayout ( false );
        }
    }
}
