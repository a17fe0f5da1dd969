namespace AlmeNix
{
    partial class FormIzborVrsteRacunaEU
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormIzborVrsteRacunaEU));
            this.radioButtonReverseChargeUsluge = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.radioButtonIsporukaRobeUEU = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.radioButtonTrostraniPosao = new System.Windows.Forms.RadioButton();
            this.userControlButtonCancel1 = new AlmeNix.UserControlButtonCancel();
            this.userControlButtonOK1 = new AlmeNix.UserControlButtonOK();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.radioButtonIzvozDobaraIzvanEUIzRH = new System.Windows.Forms.RadioButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.radioButtonOstalo = new System.Windows.Forms.RadioButton();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelHeader
            // 
            resources.ApplyResources(this.labelHeader, "labelHeader");
            // 
            // radioButtonReverseChargeUsluge
            // 
            resources.ApplyResources(this.radioButtonReverseChargeUsluge, "radioButtonReverseChargeUsluge");
            this.radioButtonReverseChargeUsluge.Name = "radioButtonReverseChargeUsluge";
            this.radioButtonReverseChargeUsluge.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.radioButtonIsporukaRobeUEU);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.radioButtonTrostraniPosao);
            this.groupBox1.Controls.Add(this.radioButtonReverseChargeUsluge);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // radioButtonIsporukaRobeUEU
            // 
            resources.ApplyResources(this.radioButtonIsporukaRobeUEU, "radioButtonIsporukaRobeUEU");
            this.radioButtonIsporukaRobeUEU.Name = "radioButtonIsporukaRobeUEU";
            this.radioButtonIsporukaRobeUEU.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // radioButtonTrostraniPosao
            // 
            resources.ApplyResources(this.radioButtonTrostraniPosao, "radioButtonTrostraniPosao");
            this.radioButtonTrostraniPosao.Name = "radioButtonTrostraniPosao";
            this.radioButtonTrostraniPosao.UseVisualStyleBackColor = true;
            // 
            // userControlButtonCancel1
            // 
            resources.ApplyResources(this.userControlButtonCancel1, "userControlButtonCancel1");
            this.userControlButtonCancel1.Name = "userControlButtonCancel1";
            // 
            // userControlButtonOK1
            // 
            resources.ApplyResources(this.userControlButtonOK1, "userControlButtonOK1");
            this.userControlButtonOK1.Name = "userControlButtonOK1";
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.radioButtonIzvozDobaraIzvanEUIzRH);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // radioButtonIzvozDobaraIzvanEUIzRH
            // 
            resources.ApplyResources(this.radioButtonIzvozDobaraIzvanEUIzRH, "radioButtonIzvozDobaraIzvanEUIzRH");
            this.radioButtonIzvozDobaraIzvanEUIzRH.Name = "radioButtonIzvozDobaraIzvanEUIzRH";
            this.radioButtonIzvozDobaraIzvanEUIzRH.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Controls.Add(this.radioButtonOstalo);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // radioButtonOstalo
            // 
            resources.ApplyResources(this.radioButtonOstalo, "radioButtonOstalo");
            this.radioButtonOstalo.Name = "radioButtonOstalo";
            this.radioButtonOstalo.UseVisualStyleBackColor = true;
            // 
            // FormIzborVrsteRacunaEU
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.userControlButtonCancel1);
            this.Controls.Add(this.userControlButtonOK1);
            this.Controls.Add(this.groupBox1);
            this.Name = "FormIzborVrsteRacunaEU";
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.Controls.SetChildIndex(this.userControlButtonOK1, 0);
            this.Controls.SetChildIndex(this.userControlButtonCancel1, 0);
            this.Controls.SetChildIndex(this.groupBox2, 0);
            this.Controls.SetChildIndex(this.groupBox3, 0);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.RadioButton radioButtonReverseChargeUsluge;
        private System.Windows.Forms.GroupBox groupBox1;
        private UserControlButtonCancel userControlButtonCancel1;
        private UserControlButtonOK userControlButtonOK1;
        private System.Windows.Forms.RadioButton radioButtonTrostraniPosao;
        private System.Windows.Forms.RadioButton radioButtonIsporukaRobeUEU;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton radioButtonIzvozDobaraIzvanEUIzRH;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.RadioButton radioButtonOstalo;
    }
}
