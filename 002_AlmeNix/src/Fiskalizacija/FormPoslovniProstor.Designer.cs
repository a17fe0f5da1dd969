namespace AlmeNix.Fiskalizacija
{
    partial class FormPoslovniProstor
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPoslovniProstor));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DATUM_SLANJA = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DATUM_PRIMJENE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RADNO_VRIJEME = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OIB = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OPP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ULICA = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.KUCNI_BROJ = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DODATAK_KB = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BROJ_POSTE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NASELJE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OPCINA = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.KATASTARSKA_OPCINA = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BROJ_ZGRADE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BROJ_DIJELA_ZGRADE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.VRSTA_POKRETNOG_PP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OZNAKA_ZATVARANJA = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.FISKALIZIRAN = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.AKTIVNI = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.SYNC_WITH_SERVER = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OSTALI_TIPOVI_PP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.userControlButtonDelete1 = new UserControlButtonDelete();
            this.userControlButtonChoose1 = new UserControlButtonChoose();
            this.userControlButtonAdd1 = new UserControlButtonAdd();
            this.userControlButtonDeaktiviraj = new UserControlButtonDelete();
            this.userControlButtonEdit1 = new UserControlButtonEdit();
            this.userControlButtonPrint2 = new UserControlButtonPrint();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // labelHeader
            // 
            resources.ApplyResources(this.labelHeader, "labelHeader");
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            resources.ApplyResources(this.dataGridView1, "dataGridView1");
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ID,
            this.DATUM_SLANJA,
            this.DATUM_PRIMJENE,
            this.RADNO_VRIJEME,
            this.OIB,
            this.OPP,
            this.ULICA,
            this.KUCNI_BROJ,
            this.DODATAK_KB,
            this.BROJ_POSTE,
            this.NASELJE,
            this.OPCINA,
            this.KATASTARSKA_OPCINA,
            this.BROJ_ZGRADE,
            this.BROJ_DIJELA_ZGRADE,
            this.VRSTA_POKRETNOG_PP,
            this.OZNAKA_ZATVARANJA,
            this.FISKALIZIRAN,
            this.AKTIVNI,
            this.SYNC_WITH_SERVER,
            this.OSTALI_TIPOVI_PP});
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.DataSourceChanged += new System.EventHandler(this.dataGridView1_DataSourceChanged);
            // 
            // ID
            // 
            this.ID.DataPropertyName = "ID";
            resources.ApplyResources(this.ID, "ID");
            this.ID.Name = "ID";
            this.ID.ReadOnly = true;
            // 
            // DATUM_SLANJA
            // 
            this.DATUM_SLANJA.DataPropertyName = "DATUM_SLANJA";
            resources.ApplyResources(this.DATUM_SLANJA, "DATUM_SLANJA");
            this.DATUM_SLANJA.Name = "DATUM_SLANJA";
            this.DATUM_SLANJA.ReadOnly = true;
            // 
            // DATUM_PRIMJENE
            // 
            this.DATUM_PRIMJENE.DataPropertyName = "DATUM_PRIMJENE";
            resources.ApplyResources(this.DATUM_PRIMJENE, "DATUM_PRIMJENE");
            this.DATUM_PRIMJENE.Name = "DATUM_PRIMJENE";
            this.DATUM_PRIMJENE.ReadOnly = true;
            // 
            // RADNO_VRIJEME
            // 
            this.RADNO_VRIJEME.DataPropertyName = "RADNO_VRIJEME";
            resources.ApplyResources(this.RADNO_VRIJEME, "RADNO_VRIJEME");
            this.RADNO_VRIJEME.Name = "RADNO_VRIJEME";
            this.RADNO_VRIJEME.ReadOnly = true;
            // 
            // OIB
            // 
            this.OIB.DataPropertyName = "OIB";
            resources.ApplyResources(this.OIB, "OIB");
            this.OIB.Name = "OIB";
            this.OIB.ReadOnly = true;
            // 
            // OPP
            // 
            this.OPP.DataPropertyName = "OPP";
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.OPP.DefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources(this.OPP, "OPP");
            this.OPP.Name = "OPP";
            this.OPP.ReadOnly = true;
            // 
            // ULICA
            // 
            this.ULICA.DataPropertyName = "ULICA";
            resources.ApplyResources(this.ULICA, "ULICA");
            this.ULICA.Name = "ULICA";
            this.ULICA.ReadOnly = true;
            // 
            // KUCNI_BROJ
            // 
            this.KUCNI_BROJ.DataPropertyName = "KUCNI_BROJ";
            resources.ApplyResources(this.KUCNI_BROJ, "KUCNI_BROJ");
            this.KUCNI_BROJ.Name = "KUCNI_BROJ";
            this.KUCNI_BROJ.ReadOnly = true;
            // 
            // DODATAK_KB
            // 
            this.DODATAK_KB.DataPropertyName = "DODATAK_KB";
            resources.ApplyResources(this.DODATAK_KB, "DODATAK_KB");
            this.DODATAK_KB.Name = "DODATAK_KB";
            this.DODATAK_KB.ReadOnly = true;
            // 
            // BROJ_POSTE
            // 
            this.BROJ_POSTE.DataPropertyName = "BROJ_POSTE";
            resources.ApplyResources(this.BROJ_POSTE, "BROJ_POSTE");
            this.BROJ_POSTE.Name = "BROJ_POSTE";
            this.BROJ_POSTE.ReadOnly = true;
            // 
            // NASELJE
            // 
            this.NASELJE.DataPropertyName = "NASELJE";
            resources.ApplyResources(this.NASELJE, "NASELJE");
            this.NASELJE.Name = "NASELJE";
            this.NASELJE.ReadOnly = true;
            // 
            // OPCINA
            // 
            this.OPCINA.DataPropertyName = "OPCINA";
            resources.ApplyResources(this.OPCINA, "OPCINA");
            this.OPCINA.Name = "OPCINA";
            this.OPCINA.ReadOnly = true;
            // 
            // KATASTARSKA_OPCINA
            // 
            this.KATASTARSKA_OPCINA.DataPropertyName = "KATASTARSKA_OPCINA";
            resources.ApplyResources(this.KATASTARSKA_OPCINA, "KATASTARSKA_OPCINA");
            this.KATASTARSKA_OPCINA.Name = "KATASTARSKA_OPCINA";
            // 
            // BROJ_ZGRADE
            // 
            this.BROJ_ZGRADE.DataPropertyName = "BROJ_ZGRADE";
            resources.ApplyResources(this.BROJ_ZGRADE, "BROJ_ZGRADE");
            this.BROJ_ZGRADE.Name = "BROJ_ZGRADE";
            this.BROJ_ZGRADE.ReadOnly = true;
            // 
            // BROJ_DIJELA_ZGRADE
            // 
            this.BROJ_DIJELA_ZGRADE.DataPropertyName = "BROJ_DIJELA_ZGRADE";
            resources.ApplyResources(this.BROJ_DIJELA_ZGRADE, "BROJ_DIJELA_ZGRADE");
            this.BROJ_DIJELA_ZGRADE.Name = "BROJ_DIJELA_ZGRADE";
            this.BROJ_DIJELA_ZGRADE.ReadOnly = true;
            // 
            // VRSTA_POKRETNOG_PP
            // 
            this.VRSTA_POKRETNOG_PP.DataPropertyName = "VRSTA_POKRETNOG_PP";
            resources.ApplyResources(this.VRSTA_POKRETNOG_PP, "VRSTA_POKRETNOG_PP");
            this.VRSTA_POKRETNOG_PP.Name = "VRSTA_POKRETNOG_PP";
            this.VRSTA_POKRETNOG_PP.ReadOnly = true;
            // 
            // OZNAKA_ZATVARANJA
            // 
            this.OZNAKA_ZATVARANJA.DataPropertyName = "OZNAKA_ZATVARANJA";
            resources.ApplyResources(this.OZNAKA_ZATVARANJA, "OZNAKA_ZATVARANJA");
            this.OZNAKA_ZATVARANJA.Name = "OZNAKA_ZATVARANJA";
            this.OZNAKA_ZATVARANJA.ReadOnly = true;
            this.OZNAKA_ZATVARANJA.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.OZNAKA_ZATVARANJA.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // FISKALIZIRAN
            // 
            this.FISKALIZIRAN.DataPropertyName = "FISKALIZIRAN";
            resources.ApplyResources(this.FISKALIZIRAN, "FISKALIZIRAN");
            this.FISKALIZIRAN.Name = "FISKALIZIRAN";
            this.FISKALIZIRAN.ReadOnly = true;
            this.FISKALIZIRAN.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.FISKALIZIRAN.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // AKTIVNI
            // 
            this.AKTIVNI.DataPropertyName = "AKTIVNI";
            resources.ApplyResources(this.AKTIVNI, "AKTIVNI");
            this.AKTIVNI.Name = "AKTIVNI";
            this.AKTIVNI.ReadOnly = true;
            this.AKTIVNI.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.AKTIVNI.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // SYNC_WITH_SERVER
            // 
            this.SYNC_WITH_SERVER.DataPropertyName = "SYNC_WITH_SERVER";
            resources.ApplyResources(this.SYNC_WITH_SERVER, "SYNC_WITH_SERVER");
            this.SYNC_WITH_SERVER.Name = "SYNC_WITH_SERVER";
            this.SYNC_WITH_SERVER.ReadOnly = true;
            // 
            // OSTALI_TIPOVI_PP
            // 
            this.OSTALI_TIPOVI_PP.DataPropertyName = "OSTALI_TIPOVI_PP";
            resources.ApplyResources(this.OSTALI_TIPOVI_PP, "OSTALI_TIPOVI_PP");
            this.OSTALI_TIPOVI_PP.Name = "OSTALI_TIPOVI_PP";
            this.OSTALI_TIPOVI_PP.ReadOnly = true;
            // 
            // userControlButtonDelete1
            // 
            resources.ApplyResources(this.userControlButtonDelete1, "userControlButtonDelete1");
            this.userControlButtonDelete1.Name = "userControlButtonDelete1";
            // 
            // userControlButtonChoose1
            // 
            resources.ApplyResources(this.userControlButtonChoose1, "userControlButtonChoose1");
            this.userControlButtonChoose1.Name = "userControlButtonChoose1";
            // 
            // userControlButtonAdd1
            // 
            resources.ApplyResources(this.userControlButtonAdd1, "userControlButtonAdd1");
            this.userControlButtonAdd1.Name = "userControlButtonAdd1";
            // 
            // userControlButtonDeaktiviraj
            // 
            resources.ApplyResources(this.userControlButtonDeaktiviraj, "userControlButtonDeaktiviraj");
            this.userControlButtonDeaktiviraj.Name = "userControlButtonDeaktiviraj";
            // 
            // userControlButtonEdit1
            // 
            resources.ApplyResources(this.userControlButtonEdit1, "userControlButtonEdit1");
            this.userControlButtonEdit1.Name = "userControlButtonEdit1";
            // 
            // userControlButtonPrint2
            // 
            resources.ApplyResources(this.userControlButtonPrint2, "userControlButtonPrint2");
            this.userControlButtonPrint2.Name = "userControlButtonPrint2";
            // 
            // FormPoslovniProstor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.userControlButtonPrint2);
            this.Controls.Add(this.userControlButtonEdit1);
            this.Controls.Add(this.userControlButtonDeaktiviraj);
            this.Controls.Add(this.userControlButtonDelete1);
            this.Controls.Add(this.userControlButtonChoose1);
            this.Controls.Add(this.userControlButtonAdd1);
            this.Controls.Add(this.dataGridView1);
            this.Name = "FormPoslovniProstor";
            this.Load += new System.EventHandler(this.FormPoslovniProstor_Load);
            this.Controls.SetChildIndex(this.dataGridView1, 0);
            this.Controls.SetChildIndex(this.userControlButtonAdd1, 0);
            this.Controls.SetChildIndex(this.userControlButtonChoose1, 0);
            this.Controls.SetChildIndex(this.userControlButtonDelete1, 0);
            this.Controls.SetChildIndex(this.userControlButtonDeaktiviraj, 0);
            this.Controls.SetChildIndex(this.userControlButtonEdit1, 0);
            this.Controls.SetChildIndex(this.userControlButtonPrint2, 0);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.DataGridView dataGridView1;
        private UserControlButtonDelete userControlButtonDelete1;
        private UserControlButtonChoose userControlButtonChoose1;
        private UserControlButtonAdd userControlButtonAdd1;
        private UserControlButtonDelete userControlButtonDeaktiviraj;
        private UserControlButtonEdit userControlButtonEdit1;
        private UserControlButtonPrint userControlButtonPrint2;
        private System.Windows.Forms.DataGridViewTextBoxColumn ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn DATUM_SLANJA;
        private System.Windows.Forms.DataGridViewTextBoxColumn DATUM_PRIMJENE;
        private System.Windows.Forms.DataGridViewTextBoxColumn RADNO_VRIJEME;
        private System.Windows.Forms.DataGridViewTextBoxColumn OIB;
        private System.Windows.Forms.DataGridViewTextBoxColumn OPP;
        private System.Windows.Forms.DataGridViewTextBoxColumn ULICA;
        private System.Windows.Forms.DataGridViewTextBoxColumn KUCNI_BROJ;
        private System.Windows.Forms.DataGridViewTextBoxColumn DODATAK_KB;
        private System.Windows.Forms.DataGridViewTextBoxColumn BROJ_POSTE;
        private System.Windows.Forms.DataGridViewTextBoxColumn NASELJE;
        private System.Windows.Forms.DataGridViewTextBoxColumn OPCINA;
        private System.Windows.Forms.DataGridViewTextBoxColumn KATASTARSKA_OPCINA;
        private System.Windows.Forms.DataGridViewTextBoxColumn BROJ_ZGRADE;
        private System.Windows.Forms.DataGridViewTextBoxColumn BROJ_DIJELA_ZGRADE;
        private System.Windows.Forms.DataGridViewTextBoxColumn VRSTA_POKRETNOG_PP;
        private System.Windows.Forms.DataGridViewCheckBoxColumn OZNAKA_ZATVARANJA;
        private System.Windows.Forms.DataGridViewCheckBoxColumn FISKALIZIRAN;
        private System.Windows.Forms.DataGridViewCheckBoxColumn AKTIVNI;
        private System.Windows.Forms.DataGridViewTextBoxColumn SYNC_WITH_SERVER;
        private System.Windows.Forms.DataGridViewTextBoxColumn OSTALI_TIPOVI_PP;
    }
}
