namespace AlmeNix
{
    public partial class FormKalkulacije : FormParent
    {
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormKalkulacije));
            System.Windows.Forms.Label iD_KALKULACIJELabel;
            System.Windows.Forms.Label gODINALabel;
            System.Windows.Forms.Label bROJLabel;
            System.Windows.Forms.Label nAZIVLabel;
            System.Windows.Forms.Label dOSTAVNICA_BROJLabel;
            System.Windows.Forms.Label dATUM_DOSTAVNICELabel;
            System.Windows.Forms.Label dATUM_PRIJEMALabel;
            System.Windows.Forms.Label tRANSPORTLabel;
            System.Windows.Forms.Label sPEDICIJALabel;
            System.Windows.Forms.Label cARINALabel;
            System.Windows.Forms.Label oSTALOLabel;
            System.Windows.Forms.Label uKUPNO_NABAVNALabel;
            System.Windows.Forms.Label pDV_NABAVNALabel;
            System.Windows.Forms.Label uKUPNO_PRODAJNALabel;
            System.Windows.Forms.Label pDV_PRODAJNALabel;
            System.Windows.Forms.Label zARADALabel;
            System.Windows.Forms.Label sVEUKUPNOLabel;
            System.Windows.Forms.Label pRIMIOLabel;
            System.Windows.Forms.Label kALKULIRAOLabel;
            System.Windows.Forms.Label oDOBRIOLabel;
            System.Windows.Forms.Label label2;
            System.Windows.Forms.Label label3;
            System.Windows.Forms.Label zAVISNI_OSTALOLabel;
            System.Windows.Forms.Label u_SKLADISTELabel;
            System.Windows.Forms.Label sA_SKLADISTALabel;
            System.Windows.Forms.Label tECAJLabel;
            System.Windows.Forms.Label vALUTA_TECAJALabel;
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle KOL_cellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle NABAVNA_JED_BEZ_RABATA_cellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle NABAVNA_UK_BEZ_RABATA_cellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle RABAT_cellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle NABAVNA_JEDINICNO_BEZ_ZAVISNIH_cellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle NABAVNA_UKUPNO_BEZ_ZAVISNIH_cellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle ZAVISNI_TROSKOVI_cellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle NABAVNA_JEDINICNO_cellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle NABAVNA_UKUPNO_cellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle MARZA_cellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle BP_JEDINICNO_cellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle BP_UKUPNO_cellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle PDV_cellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle PRODAJNA_JEDINICNO_cellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle PRODAJNA_UKUPNO_cellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle BROJ_ETIKETA_ZA_ISPISATI_cellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.checkBoxPreracunavajIzTegliU_KG = new System.Windows.Forms.CheckBox();
            this.bindingNavigator1 = new System.Windows.Forms.BindingNavigator(this.components);
            this.bindingNavigatorAddNewItem1 = new System.Windows.Forms.ToolStripButton();
            this.pRIMKA_KALKULACIJE_DETALJIBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.almeNixBazaDataSet = new AlmeNix.AlmeNixBazaDataSet();
            this.bindingNavigatorCountItem1 = new System.Windows.Forms.ToolStripLabel();
            this.bindingNavigatorDeleteItem1 = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorMoveFirstItem1 = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorMovePreviousItem1 = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.bindingNavigatorPositionItem1 = new System.Windows.Forms.ToolStripTextBox();
            this.bindingNavigatorSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.bindingNavigatorMoveNextItem1 = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorMoveLastItem1 = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripButtonUpisivanjeCijenaBezPovratneNaknade = new System.Windows.Forms.ToolStripButton();
            this.pRIMKA_KALKULACIJE_DETALJIDataGridView = new AlmeNix.DataGridViewWithRowNumbers();
            this.ID_KALKULACIJE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.REDNI_BROJ = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ID_MATERIJALA = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.mATERIJALIBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.KOL = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NABAVNA_JED_BEZ_RABATA = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NABAVNA_UK_BEZ_RABATA = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RABAT = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NABAVNA_JEDINICNO_BEZ_ZAVISNIH = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NABAVNA_UKUPNO_BEZ_ZAVISNIH = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ZAVISNI_TROSKOVI = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NABAVNA_JEDINICNO = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NABAVNA_UKUPNO = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MARZA = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BP_JEDINICNO = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BP_UKUPNO = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PDV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PRODAJNA_JEDINICNO = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PRODAJNA_UKUPNO = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.STOPA_PDVA = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.JEDINICNA_MJERA = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BROJ_ETIKETA_ZA_ISPISATI = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.nađiArtikalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.labelDobavljacPartner = new System.Windows.Forms.Label();
            this.sYNC_WITH_SERVERCheckBox = new System.Windows.Forms.CheckBox();
            this.pRIMKA_KALKULACIJABindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.buttonIspisSaZavisnim = new System.Windows.Forms.Button();
            this.sa_sKLADISTEComboBox1 = new System.Windows.Forms.ComboBox();
            this.sKLADISTEBindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.almeNixBazaDataSetSkladiste = new AlmeNix.AlmeNixBazaDataSetSkladiste();
            this.u_sKLADISTEComboBox = new System.Windows.Forms.ComboBox();
            this.sKLADISTEBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.vALUTA_TECAJATextBox = new System.Windows.Forms.TextBox();
            this.tECAJTextBox = new System.Windows.Forms.TextBox();
            this.sA_SKLADISTATextBox = new System.Windows.Forms.TextBox();
            this.u_SKLADISTETextBox = new System.Windows.Forms.TextBox();
            this.zAVISNI_OSTALOTextBox = new System.Windows.Forms.TextBox();
            this.buttonRazdijeliIznosCarineTransportaISpedicijeJednakomjernoNaSveNabavneCijene = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.checkBoxRacunajUkupne = new System.Windows.Forms.CheckBox();
            this.cARINATextBox = new System.Windows.Forms.TextBox();
            this.button2 = new System.Windows.Forms.Button();
            this.sPEDICIJATextBox = new System.Windows.Forms.TextBox();
            this.textBoxNabavnaSNaknadom = new System.Windows.Forms.TextBox();
            this.textBoxNabavniPDVSNaknadom = new System.Windows.Forms.TextBox();
            this.tRANSPORTTextBox = new System.Windows.Forms.TextBox();
            this.textBoxNabavnaSveukupnoSPDViSNaknadom = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.textBoxSvekupnoNabavna = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonDobavljaci = new System.Windows.Forms.Button();
            this.buttonIspisEtiketa = new System.Windows.Forms.Button();
            this.buttonReport = new System.Windows.Forms.Button();
            this.comboBoxDobavljaci = new System.Windows.Forms.ComboBox();
            this.dOBAVLJACIBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.comboBoxPrimio = new System.Windows.Forms.ComboBox();
            this.zAPOSLENIBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.almeNixBazaDataSet2 = new AlmeNix.AlmeNixBazaDataSet2();
            this.comboBoxKalkulirao = new System.Windows.Forms.ComboBox();
            this.zAPOSLENIBindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.almeNixBazaDataSet3 = new AlmeNix.AlmeNixBazaDataSet3();
            this.comboBoxOdobrio = new System.Windows.Forms.ComboBox();
            this.zAPOSLENIBindingSource2 = new System.Windows.Forms.BindingSource(this.components);
            this.almeNixBazaDataSet4 = new AlmeNix.AlmeNixBazaDataSet4();
            this.pRIMKA_KALKULACIJABindingNavigator = new System.Windows.Forms.BindingNavigator(this.components);
            this.bindingNavigatorAddNewItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorCountItem = new System.Windows.Forms.ToolStripLabel();
            this.bindingNavigatorDeleteItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorMoveFirstItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorMovePreviousItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.bindingNavigatorPositionItem = new System.Windows.Forms.ToolStripTextBox();
            this.bindingNavigatorSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.bindingNavigatorMoveNextItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorMoveLastItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.pRIMKA_KALKULACIJABindingNavigatorSaveItem = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripButtonSpremiPrimkubezslaganjaskladistaiUnosacijene = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabelRazmak = new System.Windows.Forms.ToolStripLabel();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.iD_KALKULACIJETextBox = new System.Windows.Forms.TextBox();
            this.gODINATextBox = new System.Windows.Forms.TextBox();
            this.bROJTextBox = new System.Windows.Forms.TextBox();
            this.nAZIVTextBox = new System.Windows.Forms.TextBox();
            this.dOBAVLJAČTextBox = new System.Windows.Forms.TextBox();
            this.dOSTAVNICA_BROJTextBox = new System.Windows.Forms.TextBox();
            this.dATUM_DOSTAVNICEDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.oSTALOTextBox = new System.Windows.Forms.TextBox();
            this.uKUPNO_NABAVNATextBox = new System.Windows.Forms.TextBox();
            this.pDV_NABAVNATextBox = new System.Windows.Forms.TextBox();
            this.uKUPNO_PRODAJNATextBox = new System.Windows.Forms.TextBox();
            this.pDV_PRODAJNATextBox = new System.Windows.Forms.TextBox();
            this.zARADATextBox = new System.Windows.Forms.TextBox();
            this.sVEUKUPNOTextBox = new System.Windows.Forms.TextBox();
            this.pRIMIOTextBox = new System.Windows.Forms.TextBox();
            this.kALKULIRAOTextBox = new System.Windows.Forms.TextBox();
            this.oDOBRIOTextBox = new System.Windows.Forms.TextBox();
            this.dATUM_PRIJEMADateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.pRIMKA_KALKULACIJATableAdapter = new AlmeNix.AlmeNixBazaDataSetTableAdapters.PRIMKA_KALKULACIJATableAdapter();
            this.zAPOSLENITableAdapter = new AlmeNix.AlmeNixBazaDataSet2TableAdapters.ZAPOSLENITableAdapter();
            this.dOBAVLJACITableAdapter = new AlmeNix.AlmeNixBazaDataSetTableAdapters.DOBAVLJACITableAdapter();
            this.pRIMKA_KALKULACIJE_DETALJITableAdapter = new AlmeNix.AlmeNixBazaDataSetTableAdapters.PRIMKA_KALKULACIJE_DETALJITableAdapter();
            this.mATERIJALITableAdapter = new AlmeNix.AlmeNixBazaDataSetTableAdapters.MATERIJALITableAdapter();
            this.printDocumentIspisEtiketa = new System.Drawing.Printing.PrintDocument();
            this.printPreviewDialogIspisEtiketa = new System.Windows.Forms.PrintPreviewDialog();
            this.sKLADISTETableAdapter = new AlmeNix.AlmeNixBazaDataSetTableAdapters.SKLADISTETableAdapter();
            this.zAPOSLENITableAdapter1 = new AlmeNix.AlmeNixBazaDataSet3TableAdapters.ZAPOSLENITableAdapter();
            this.zAPOSLENITableAdapter2 = new AlmeNix.AlmeNixBazaDataSet4TableAdapters.ZAPOSLENITableAdapter();
            this.zAPOSLENIBindingSource3 = new System.Windows.Forms.BindingSource(this.components);
            this.almeNixBazaDataSetSkladisteBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.sKLADISTETableAdapter1 = new AlmeNix.AlmeNixBazaDataSetSkladisteTableAdapters.SKLADISTETableAdapter();
            iD_KALKULACIJELabel = new System.Windows.Forms.Label();
            gODINALabel = new System.Windows.Forms.Label();
            bROJLabel = new System.Windows.Forms.Label();
            nAZIVLabel = new System.Windows.Forms.Label();
            dOSTAVNICA_BROJLabel = new System.Windows.Forms.Label();
            dATUM_DOSTAVNICELabel = new System.Windows.Forms.Label();
            dATUM_PRIJEMALabel = new System.Windows.Forms.Label();
            tRANSPORTLabel = new System.Windows.Forms.Label();
            sPEDICIJALabel = new System.Windows.Forms.Label();
            cARINALabel = new System.Windows.Forms.Label();
            oSTALOLabel = new System.Windows.Forms.Label();
            uKUPNO_NABAVNALabel = new System.Windows.Forms.Label();
            pDV_NABAVNALabel = new System.Windows.Forms.Label();
            uKUPNO_PRODAJNALabel = new System.Windows.Forms.Label();
            pDV_PRODAJNALabel = new System.Windows.Forms.Label();
            zARADALabel = new System.Windows.Forms.Label();
            sVEUKUPNOLabel = new System.Windows.Forms.Label();
            pRIMIOLabel = new System.Windows.Forms.Label();
            kALKULIRAOLabel = new System.Windows.Forms.Label();
            oDOBRIOLabel = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            zAVISNI_OSTALOLabel = new System.Windows.Forms.Label();
            u_SKLADISTELabel = new System.Windows.Forms.Label();
            sA_SKLADISTALabel = new System.Windows.Forms.Label();
            tECAJLabel = new System.Windows.Forms.Label();
            vALUTA_TECAJALabel = new System.Windows.Forms.Label();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingNavigator1)).BeginInit();
            this.bindingNavigator1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pRIMKA_KALKULACIJE_DETALJIBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.almeNixBazaDataSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pRIMKA_KALKULACIJE_DETALJIDataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mATERIJALIBindingSource)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pRIMKA_KALKULACIJABindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sKLADISTEBindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.almeNixBazaDataSetSkladiste)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sKLADISTEBindingSource)).BeginInit();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dOBAVLJACIBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.zAPOSLENIBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.almeNixBazaDataSet2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.zAPOSLENIBindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.almeNixBazaDataSet3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.zAPOSLENIBindingSource2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.almeNixBazaDataSet4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pRIMKA_KALKULACIJABindingNavigator)).BeginInit();
            this.pRIMKA_KALKULACIJABindingNavigator.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.zAPOSLENIBindingSource3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.almeNixBazaDataSetSkladisteBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // labelHeader
            // 
            resources.ApplyResources(this.labelHeader, "labelHeader");
            // 
            // iD_KALKULACIJELabel
            // 
            resources.ApplyResources(iD_KALKULACIJELabel, "iD_KALKULACIJELabel");
            iD_KALKULACIJELabel.Name = "iD_KALKULACIJELabel";
            // 
            // gODINALabel
            // 
            resources.ApplyResources(gODINALabel, "gODINALabel");
            gODINALabel.Name = "gODINALabel";
            // 
            // bROJLabel
            // 
            resources.ApplyResources(bROJLabel, "bROJLabel");
            bROJLabel.Name = "bROJLabel";
            // 
            // nAZIVLabel
            // 
            resources.ApplyResources(nAZIVLabel, "nAZIVLabel");
            nAZIVLabel.Name = "nAZIVLabel";
            // 
            // dOSTAVNICA_BROJLabel
            // 
            resources.ApplyResources(dOSTAVNICA_BROJLabel, "dOSTAVNICA_BROJLabel");
            dOSTAVNICA_BROJLabel.Name = "dOSTAVNICA_BROJLabel";
            // 
            // dATUM_DOSTAVNICELabel
            // 
            resources.ApplyResources(dATUM_DOSTAVNICELabel, "dATUM_DOSTAVNICELabel");
            dATUM_DOSTAVNICELabel.Name = "dATUM_DOSTAVNICELabel";
            // 
            // dATUM_PRIJEMALabel
            // 
            resources.ApplyResources(dATUM_PRIJEMALabel, "dATUM_PRIJEMALabel");
            dATUM_PRIJEMALabel.Name = "dATUM_PRIJEMALabel";
            // 
            // tRANSPORTLabel
            // 
            resources.ApplyResources(tRANSPORTLabel, "tRANSPORTLabel");
            tRANSPORTLabel.Name = "tRANSPORTLabel";
            // 
            // sPEDICIJALabel
            // 
            resources.ApplyResources(sPEDICIJALabel, "sPEDICIJALabel");
            sPEDICIJALabel.Name = "sPEDICIJALabel";
            // 
            // cARINALabel
            // 
            resources.ApplyResources(cARINALabel, "cARINALabel");
            cARINALabel.Name = "cARINALabel";
            // 
            // oSTALOLabel
            // 
            resources.ApplyResources(oSTALOLabel, "oSTALOLabel");
            oSTALOLabel.Name = "oSTALOLabel";
            // 
            // uKUPNO_NABAVNALabel
            // 
            resources.ApplyResources(uKUPNO_NABAVNALabel, "uKUPNO_NABAVNALabel");
            uKUPNO_NABAVNALabel.Name = "uKUPNO_NABAVNALabel";
            // 
            // pDV_NABAVNALabel
            // 
            resources.ApplyResources(pDV_NABAVNALabel, "pDV_NABAVNALabel");
            pDV_NABAVNALabel.Name = "pDV_NABAVNALabel";
            // 
            // uKUPNO_PRODAJNALabel
            // 
            resources.ApplyResources(uKUPNO_PRODAJNALabel, "uKUPNO_PRODAJNALabel");
            uKUPNO_PRODAJNALabel.Name = "uKUPNO_PRODAJNALabel";
            // 
            // pDV_PRODAJNALabel
            // 
            resources.ApplyResources(pDV_PRODAJNALabel, "pDV_PRODAJNALabel");
            pDV_PRODAJNALabel.Name = "pDV_PRODAJNALabel";
            // 
            // zARADALabel
            // 
            resources.ApplyResources(zARADALabel, "zARADALabel");
            zARADALabel.Name = "zARADALabel";
            // 
            // sVEUKUPNOLabel
            // 
            resources.ApplyResources(sVEUKUPNOLabel, "sVEUKUPNOLabel");
            sVEUKUPNOLabel.Name = "sVEUKUPNOLabel";
            // 
            // pRIMIOLabel
            // 
            resources.ApplyResources(pRIMIOLabel, "pRIMIOLabel");
            pRIMIOLabel.Name = "pRIMIOLabel";
            // 
            // kALKULIRAOLabel
            // 
            resources.ApplyResources(kALKULIRAOLabel, "kALKULIRAOLabel");
            kALKULIRAOLabel.Name = "kALKULIRAOLabel";
            // 
            // oDOBRIOLabel
            // 
            resources.ApplyResources(oDOBRIOLabel, "oDOBRIOLabel");
            oDOBRIOLabel.Name = "oDOBRIOLabel";
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(label3, "label3");
            label3.Name = "label3";
            // 
            // zAVISNI_OSTALOLabel
            // 
            resources.ApplyResources(zAVISNI_OSTALOLabel, "zAVISNI_OSTALOLabel");
            zAVISNI_OSTALOLabel.Name = "zAVISNI_OSTALOLabel";
            // 
            // u_SKLADISTELabel
            // 
            resources.ApplyResources(u_SKLADISTELabel, "u_SKLADISTELabel");
            u_SKLADISTELabel.Name = "u_SKLADISTELabel";
            // 
            // sA_SKLADISTALabel
            // 
            resources.ApplyResources(sA_SKLADISTALabel, "sA_SKLADISTALabel");
            sA_SKLADISTALabel.Name = "sA_SKLADISTALabel";
            // 
            // tECAJLabel
            // 
            resources.ApplyResources(tECAJLabel, "tECAJLabel");
            tECAJLabel.Name = "tECAJLabel";
            // 
            // vALUTA_TECAJALabel
            // 
            resources.ApplyResources(vALUTA_TECAJALabel, "vALUTA_TECAJALabel");
            vALUTA_TECAJALabel.Name = "vALUTA_TECAJALabel";
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.checkBoxPreracunavajIzTegliU_KG);
            this.groupBox2.Controls.Add(this.bindingNavigator1);
            this.groupBox2.Controls.Add(this.pRIMKA_KALKULACIJE_DETALJIDataGridView);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // checkBoxPreracunavajIzTegliU_KG
            // 
            resources.ApplyResources(this.checkBoxPreracunavajIzTegliU_KG, "checkBoxPreracunavajIzTegliU_KG");
            this.checkBoxPreracunavajIzTegliU_KG.BackColor = System.Drawing.SystemColors.Window;
            this.checkBoxPreracunavajIzTegliU_KG.Name = "checkBoxPreracunavajIzTegliU_KG";
            this.checkBoxPreracunavajIzTegliU_KG.UseVisualStyleBackColor = false;
            this.checkBoxPreracunavajIzTegliU_KG.CheckedChanged += new System.EventHandler(this.checkBoxPreracunavajIzTegliU_KG_CheckedChanged);
            // 
            // bindingNavigator1
            // 
            resources.ApplyResources(this.bindingNavigator1, "bindingNavigator1");
            this.bindingNavigator1.AddNewItem = this.bindingNavigatorAddNewItem1;
            this.bindingNavigator1.BindingSource = this.pRIMKA_KALKULACIJE_DETALJIBindingSource;
            this.bindingNavigator1.CountItem = this.bindingNavigatorCountItem1;
            this.bindingNavigator1.CountItemFormat = "od {0}";
            this.bindingNavigator1.DeleteItem = this.bindingNavigatorDeleteItem1;
            this.bindingNavigator1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bindingNavigatorMoveFirstItem1,
            this.bindingNavigatorMovePreviousItem1,
            this.bindingNavigatorSeparator3,
            this.bindingNavigatorPositionItem1,
            this.bindingNavigatorCountItem1,
            this.bindingNavigatorSeparator4,
            this.bindingNavigatorMoveNextItem1,
            this.bindingNavigatorMoveLastItem1,
            this.bindingNavigatorSeparator5,
            this.bindingNavigatorDeleteItem1,
            this.bindingNavigatorAddNewItem1,
            this.toolStripButton1,
            this.toolStripSeparator2,
            this.toolStripLabel1,
            this.toolStripButtonUpisivanjeCijenaBezPovratneNaknade});
            this.bindingNavigator1.MoveFirstItem = this.bindingNavigatorMoveFirstItem1;
            this.bindingNavigator1.MoveLastItem = this.bindingNavigatorMoveLastItem1;
            this.bindingNavigator1.MoveNextItem = this.bindingNavigatorMoveNextItem1;
            this.bindingNavigator1.MovePreviousItem = this.bindingNavigatorMovePreviousItem1;
            this.bindingNavigator1.Name = "bindingNavigator1";
            this.bindingNavigator1.PositionItem = this.bindingNavigatorPositionItem1;
            // 
            // bindingNavigatorAddNewItem1
            // 
            resources.ApplyResources(this.bindingNavigatorAddNewItem1, "bindingNavigatorAddNewItem1");
            this.bindingNavigatorAddNewItem1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bindingNavigatorAddNewItem1.Name = "bindingNavigatorAddNewItem1";
            // 
            // pRIMKA_KALKULACIJE_DETALJIBindingSource
            // 
            this.pRIMKA_KALKULACIJE_DETALJIBindingSource.DataMember = "PRIMKA_KALKULACIJE_DETALJI";
            this.pRIMKA_KALKULACIJE_DETALJIBindingSource.DataSource = this.almeNixBazaDataSet;
            // 
            // almeNixBazaDataSet
            // 
            this.almeNixBazaDataSet.DataSetName = "AlmeNixBazaDataSet";
            this.almeNixBazaDataSet.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // bindingNavigatorCountItem1
            // 
            resources.ApplyResources(this.bindingNavigatorCountItem1, "bindingNavigatorCountItem1");
            this.bindingNavigatorCountItem1.Name = "bindingNavigatorCountItem1";
            // 
            // bindingNavigatorDeleteItem1
            // 
            resources.ApplyResources(this.bindingNavigatorDeleteItem1, "bindingNavigatorDeleteItem1");
            this.bindingNavigatorDeleteItem1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bindingNavigatorDeleteItem1.Name = "bindingNavigatorDeleteItem1";
            this.bindingNavigatorDeleteItem1.Click += new System.EventHandler(this.bindingNavigatorDeleteItem1_Click);
            // 
            // bindingNavigatorMoveFirstItem1
            // 
            resources.ApplyResources(this.bindingNavigatorMoveFirstItem1, "bindingNavigatorMoveFirstItem1");
            this.bindingNavigatorMoveFirstItem1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bindingNavigatorMoveFirstItem1.Name = "bindingNavigatorMoveFirstItem1";
            // 
            // bindingNavigatorMovePreviousItem1
            // 
            resources.ApplyResources(this.bindingNavigatorMovePreviousItem1, "bindingNavigatorMovePreviousItem1");
            this.bindingNavigatorMovePreviousItem1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bindingNavigatorMovePreviousItem1.Name = "bindingNavigatorMovePreviousItem1";
            // 
            // bindingNavigatorSeparator3
            // 
            resources.ApplyResources(this.bindingNavigatorSeparator3, "bindingNavigatorSeparator3");
            this.bindingNavigatorSeparator3.Name = "bindingNavigatorSeparator3";
            // 
            // bindingNavigatorPositionItem1
            // 
            resources.ApplyResources(this.bindingNavigatorPositionItem1, "bindingNavigatorPositionItem1");
            this.bindingNavigatorPositionItem1.Name = "bindingNavigatorPositionItem1";
            // 
            // bindingNavigatorSeparator4
            // 
            resources.ApplyResources(this.bindingNavigatorSeparator4, "bindingNavigatorSeparator4");
            this.bindingNavigatorSeparator4.Name = "bindingNavigatorSeparator4";
            // 
            // bindingNavigatorMoveNextItem1
            // 
            resources.ApplyResources(this.bindingNavigatorMoveNextItem1, "bindingNavigatorMoveNextItem1");
            this.bindingNavigatorMoveNextItem1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bindingNavigatorMoveNextItem1.Name = "bindingNavigatorMoveNextItem1";
            // 
            // bindingNavigatorMoveLastItem1
            // 
            resources.ApplyResources(this.bindingNavigatorMoveLastItem1, "bindingNavigatorMoveLastItem1");
            this.bindingNavigatorMoveLastItem1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bindingNavigatorMoveLastItem1.Name = "bindingNavigatorMoveLastItem1";
            // 
            // bindingNavigatorSeparator5
            // 
            resources.ApplyResources(this.bindingNavigatorSeparator5, "bindingNavigatorSeparator5");
            this.bindingNavigatorSeparator5.Name = "bindingNavigatorSeparator5";
            // 
            // toolStripButton1
            // 
            resources.ApplyResources(this.toolStripButton1, "toolStripButton1");
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // toolStripSeparator2
            // 
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // toolStripLabel1
            // 
            resources.ApplyResources(this.toolStripLabel1, "toolStripLabel1");
            this.toolStripLabel1.Name = "toolStripLabel1";
            // 
            // toolStripButtonUpisivanjeCijenaBezPovratneNaknade
            // 
            resources.ApplyResources(this.toolStripButtonUpisivanjeCijenaBezPovratneNaknade, "toolStripButtonUpisivanjeCijenaBezPovratneNaknade");
            this.toolStripButtonUpisivanjeCijenaBezPovratneNaknade.Checked = true;
            this.toolStripButtonUpisivanjeCijenaBezPovratneNaknade.CheckOnClick = true;
            this.toolStripButtonUpisivanjeCijenaBezPovratneNaknade.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toolStripButtonUpisivanjeCijenaBezPovratneNaknade.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonUpisivanjeCijenaBezPovratneNaknade.Name = "toolStripButtonUpisivanjeCijenaBezPovratneNaknade";
            // 
            // pRIMKA_KALKULACIJE_DETALJIDataGridView
            // 
            resources.ApplyResources(this.pRIMKA_KALKULACIJE_DETALJIDataGridView, "pRIMKA_KALKULACIJE_DETALJIDataGridView");
            this.pRIMKA_KALKULACIJE_DETALJIDataGridView.AutoGenerateColumns = false;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.pRIMKA_KALKULACIJE_DETALJIDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.pRIMKA_KALKULACIJE_DETALJIDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ID_KALKULACIJE,
            this.ID,
            this.REDNI_BROJ,
            this.ID_MATERIJALA,
            this.KOL,
            this.NABAVNA_JED_BEZ_RABATA,
            this.NABAVNA_UK_BEZ_RABATA,
            this.RABAT,
            this.NABAVNA_JEDINICNO_BEZ_ZAVISNIH,
            this.NABAVNA_UKUPNO_BEZ_ZAVISNIH,
            this.ZAVISNI_TROSKOVI,
            this.NABAVNA_JEDINICNO,
            this.NABAVNA_UKUPNO,
            this.MARZA,
            this.BP_JEDINICNO,
            this.BP_UKUPNO,
            this.PDV,
            this.PRODAJNA_JEDINICNO,
            this.PRODAJNA_UKUPNO,
            this.STOPA_PDVA,
            this.JEDINICNA_MJERA,
            this.BROJ_ETIKETA_ZA_ISPISATI});
            this.pRIMKA_KALKULACIJE_DETALJIDataGridView.ContextMenuStrip = this.contextMenuStrip1;
            this.pRIMKA_KALKULACIJE_DETALJIDataGridView.DataSource = this.pRIMKA_KALKULACIJE_DETALJIBindingSource;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.pRIMKA_KALKULACIJE_DETALJIDataGridView.DefaultCellStyle = dataGridViewCellStyle3;
            this.pRIMKA_KALKULACIJE_DETALJIDataGridView.Name = "pRIMKA_KALKULACIJE_DETALJIDataGridView";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.pRIMKA_KALKULACIJE_DETALJIDataGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.pRIMKA_KALKULACIJE_DETALJIDataGridView.ShowCellToolTips = false;
            this.pRIMKA_KALKULACIJE_DETALJIDataGridView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.pRIMKA_KALKULACIJE_DETALJIDataGridView_CellDoubleClick);
            this.pRIMKA_KALKULACIJE_DETALJIDataGridView.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.pRIMKA_KALKULACIJE_DETALJIDataGridView_CellEndEdit);
            this.pRIMKA_KALKULACIJE_DETALJIDataGridView.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.pRIMKA_KALKULACIJE_DETALJIDataGridView_CellMouseLeave);
            this.pRIMKA_KALKULACIJE_DETALJIDataGridView.CellMouseMove += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.pRIMKA_KALKULACIJE_DETALJIDataGridView_CellMouseMove);
            this.pRIMKA_KALKULACIJE_DETALJIDataGridView.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.pRIMKA_KALKULACIJE_DETALJIDataGridView_CellPainting);
            this.pRIMKA_KALKULACIJE_DETALJIDataGridView.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.pRIMKA_KALKULACIJE_DETALJIDataGridView_CellValidating);
            this.pRIMKA_KALKULACIJE_DETALJIDataGridView.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.pRIMKA_KALKULACIJE_DETALJIDataGridView_CellValueChanged);
            this.pRIMKA_KALKULACIJE_DETALJIDataGridView.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.pRIMKA_KALKULACIJE_DETALJIDataGridView_DataError);
            this.pRIMKA_KALKULACIJE_DETALJIDataGridView.DefaultValuesNeeded += new System.Windows.Forms.DataGridViewRowEventHandler(this.pRIMKA_KALKULACIJE_DETALJIDataGridView_DefaultValuesNeeded);
            this.pRIMKA_KALKULACIJE_DETALJIDataGridView.RowErrorTextChanged += new System.Windows.Forms.DataGridViewRowEventHandler(this.pRIMKA_KALKULACIJE_DETALJIDataGridView_RowErrorTextChanged);
            this.pRIMKA_KALKULACIJE_DETALJIDataGridView.RowValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.pRIMKA_KALKULACIJE_DETALJIDataGridView_RowValidated);
            this.pRIMKA_KALKULACIJE_DETALJIDataGridView.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.pRIMKA_KALKULACIJE_DETALJIDataGridView_KeyPress);
            // 
            // ID_KALKULACIJE
            // 
            this.ID_KALKULACIJE.DataPropertyName = "ID_KALKULACIJE";
            resources.ApplyResources(this.ID_KALKULACIJE, "ID_KALKULACIJE");
            this.ID_KALKULACIJE.Name = "ID_KALKULACIJE";
            // 
            // ID
            // 
            this.ID.DataPropertyName = "ID";
            resources.ApplyResources(this.ID, "ID");
            this.ID.Name = "ID";
            // 
            // REDNI_BROJ
            // 
            this.REDNI_BROJ.DataPropertyName = "REDNI_BROJ";
            resources.ApplyResources(this.REDNI_BROJ, "REDNI_BROJ");
            this.REDNI_BROJ.Name = "REDNI_BROJ";
            // 
            // ID_MATERIJALA
            // 
            this.ID_MATERIJALA.DataPropertyName = "ID_MATERIJALA";
            this.ID_MATERIJALA.DataSource = this.mATERIJALIBindingSource;
            this.ID_MATERIJALA.DisplayMember = "Materijal";
            this.ID_MATERIJALA.DropDownWidth = 450;
            resources.ApplyResources(this.ID_MATERIJALA, "ID_MATERIJALA");
            this.ID_MATERIJALA.MaxDropDownItems = 40;
            this.ID_MATERIJALA.Name = "ID_MATERIJALA";
            this.ID_MATERIJALA.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ID_MATERIJALA.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.ID_MATERIJALA.ValueMember = "MaterijalID";
            // 
            // mATERIJALIBindingSource
            // 
            this.mATERIJALIBindingSource.DataMember = "MATERIJALI";
            this.mATERIJALIBindingSource.DataSource = this.almeNixBazaDataSet;
            // 
            // KOL
            // 
            this.KOL.DataPropertyName = "KOLICINA";
            KOL_cellStyle.Format = "N2";
            KOL_cellStyle.NullValue = null;
            this.KOL.DefaultCellStyle = KOL_cellStyle;
            resources.ApplyResources(this.KOL, "KOL");
            this.KOL.Name = "KOL";
            // 
            // NABAVNA_JED_BEZ_RABATA
            // 
            this.NABAVNA_JED_BEZ_RABATA.DataPropertyName = "NABAVNA_JED_BEZ_RABATA";
            NABAVNA_JED_BEZ_RABATA_cellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            NABAVNA_JED_BEZ_RABATA_cellStyle.Format = "N2";
            NABAVNA_JED_BEZ_RABATA_cellStyle.NullValue = null;
            this.NABAVNA_JED_BEZ_RABATA.DefaultCellStyle = NABAVNA_JED_BEZ_RABATA_cellStyle;
            resources.ApplyResources(this.NABAVNA_JED_BEZ_RABATA, "NABAVNA_JED_BEZ_RABATA");
            this.NABAVNA_JED_BEZ_RABATA.Name = "NABAVNA_JED_BEZ_RABATA";
            // 
            // NABAVNA_UK_BEZ_RABATA
            // 
            this.NABAVNA_UK_BEZ_RABATA.DataPropertyName = "NABAVNA_UK_BEZ_RABATA";
            NABAVNA_UK_BEZ_RABATA_cellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            NABAVNA_UK_BEZ_RABATA_cellStyle.Format = "N2";
            NABAVNA_UK_BEZ_RABATA_cellStyle.NullValue = null;
            this.NABAVNA_UK_BEZ_RABATA.DefaultCellStyle = NABAVNA_UK_BEZ_RABATA_cellStyle;
            resources.ApplyResources(this.NABAVNA_UK_BEZ_RABATA, "NABAVNA_UK_BEZ_RABATA");
            this.NABAVNA_UK_BEZ_RABATA.Name = "NABAVNA_UK_BEZ_RABATA";
            // 
            // RABAT
            // 
            this.RABAT.DataPropertyName = "RABAT";
            RABAT_cellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            RABAT_cellStyle.Format = "N2";
            RABAT_cellStyle.NullValue = null;
            this.RABAT.DefaultCellStyle = RABAT_cellStyle;
            resources.ApplyResources(this.RABAT, "RABAT");
            this.RABAT.Name = "RABAT";
            // 
            // NABAVNA_JEDINICNO_BEZ_ZAVISNIH
            // 
            this.NABAVNA_JEDINICNO_BEZ_ZAVISNIH.DataPropertyName = "NABAVNA_JEDINICNO_BEZ_ZAVISNIH";
            NABAVNA_JEDINICNO_BEZ_ZAVISNIH_cellStyle.Format = "N2";
            this.NABAVNA_JEDINICNO_BEZ_ZAVISNIH.DefaultCellStyle = NABAVNA_JEDINICNO_BEZ_ZAVISNIH_cellStyle;
            resources.ApplyResources(this.NABAVNA_JEDINICNO_BEZ_ZAVISNIH, "NABAVNA_JEDINICNO_BEZ_ZAVISNIH");
            this.NABAVNA_JEDINICNO_BEZ_ZAVISNIH.Name = "NABAVNA_JEDINICNO_BEZ_ZAVISNIH";
            // 
            // NABAVNA_UKUPNO_BEZ_ZAVISNIH
            // 
            this.NABAVNA_UKUPNO_BEZ_ZAVISNIH.DataPropertyName = "NABAVNA_UKUPNO_BEZ_ZAVISNIH";
            NABAVNA_UKUPNO_BEZ_ZAVISNIH_cellStyle.Format = "N2";
            this.NABAVNA_UKUPNO_BEZ_ZAVISNIH.DefaultCellStyle = NABAVNA_UKUPNO_BEZ_ZAVISNIH_cellStyle;
            resources.ApplyResources(this.NABAVNA_UKUPNO_BEZ_ZAVISNIH, "NABAVNA_UKUPNO_BEZ_ZAVISNIH");
            this.NABAVNA_UKUPNO_BEZ_ZAVISNIH.Name = "NABAVNA_UKUPNO_BEZ_ZAVISNIH";
            // 
            // ZAVISNI_TROSKOVI
            // 
            this.ZAVISNI_TROSKOVI.DataPropertyName = "ZAVISNI_TROSKOVI";
            ZAVISNI_TROSKOVI_cellStyle.Format = "N2";
            this.ZAVISNI_TROSKOVI.DefaultCellStyle = ZAVISNI_TROSKOVI_cellStyle;
            resources.ApplyResources(this.ZAVISNI_TROSKOVI, "ZAVISNI_TROSKOVI");
            this.ZAVISNI_TROSKOVI.Name = "ZAVISNI_TROSKOVI";
            // 
            // NABAVNA_JEDINICNO
            // 
            this.NABAVNA_JEDINICNO.DataPropertyName = "NABAVNA_JEDINICNO";
            NABAVNA_JEDINICNO_cellStyle.Format = "N2";
            NABAVNA_JEDINICNO_cellStyle.NullValue = null;
            this.NABAVNA_JEDINICNO.DefaultCellStyle = NABAVNA_JEDINICNO_cellStyle;
            resources.ApplyResources(this.NABAVNA_JEDINICNO, "NABAVNA_JEDINICNO");
            this.NABAVNA_JEDINICNO.Name = "NABAVNA_JEDINICNO";
            // 
            // NABAVNA_UKUPNO
            // 
            this.NABAVNA_UKUPNO.DataPropertyName = "NABAVNA_UKUPNO";
            NABAVNA_UKUPNO_cellStyle.Format = "N2";
            NABAVNA_UKUPNO_cellStyle.NullValue = null;
            this.NABAVNA_UKUPNO.DefaultCellStyle = NABAVNA_UKUPNO_cellStyle;
            resources.ApplyResources(this.NABAVNA_UKUPNO, "NABAVNA_UKUPNO");
            this.NABAVNA_UKUPNO.Name = "NABAVNA_UKUPNO";
            // 
            // MARZA
            // 
            this.MARZA.DataPropertyName = "MARZA";
            MARZA_cellStyle.Format = "N2";
            MARZA_cellStyle.NullValue = null;
            this.MARZA.DefaultCellStyle = MARZA_cellStyle;
            resources.ApplyResources(this.MARZA, "MARZA");
            this.MARZA.Name = "MARZA";
            // 
            // BP_JEDINICNO
            // 
            this.BP_JEDINICNO.DataPropertyName = "BP_JEDINICNO";
            BP_JEDINICNO_cellStyle.Format = "N2";
            BP_JEDINICNO_cellStyle.NullValue = null;
            this.BP_JEDINICNO.DefaultCellStyle = BP_JEDINICNO_cellStyle;
            resources.ApplyResources(this.BP_JEDINICNO, "BP_JEDINICNO");
            this.BP_JEDINICNO.Name = "BP_JEDINICNO";
            // 
            // BP_UKUPNO
            // 
            this.BP_UKUPNO.DataPropertyName = "BP_UKUPNO";
            BP_UKUPNO_cellStyle.Format = "N2";
            BP_UKUPNO_cellStyle.NullValue = null;
            this.BP_UKUPNO.DefaultCellStyle = BP_UKUPNO_cellStyle;
            resources.ApplyResources(this.BP_UKUPNO, "BP_UKUPNO");
            this.BP_UKUPNO.Name = "BP_UKUPNO";
            this.BP_UKUPNO.ReadOnly = true;
            // 
            // PDV
            // 
            this.PDV.DataPropertyName = "PDV";
            PDV_cellStyle.Format = "N2";
            PDV_cellStyle.NullValue = null;
            this.PDV.DefaultCellStyle = PDV_cellStyle;
            resources.ApplyResources(this.PDV, "PDV");
            this.PDV.Name = "PDV";
            this.PDV.ReadOnly = true;
            // 
            // PRODAJNA_JEDINICNO
            // 
            this.PRODAJNA_JEDINICNO.DataPropertyName = "PRODAJNA_JEDINICNO";
            PRODAJNA_JEDINICNO_cellStyle.Format = "N2";
            PRODAJNA_JEDINICNO_cellStyle.NullValue = null;
            this.PRODAJNA_JEDINICNO.DefaultCellStyle = PRODAJNA_JEDINICNO_cellStyle;
            resources.ApplyResources(this.PRODAJNA_JEDINICNO, "PRODAJNA_JEDINICNO");
            this.PRODAJNA_JEDINICNO.Name = "PRODAJNA_JEDINICNO";
            // 
            // PRODAJNA_UKUPNO
            // 
            this.PRODAJNA_UKUPNO.DataPropertyName = "PRODAJNA_UKUPNO";
            PRODAJNA_UKUPNO_cellStyle.Format = "N2";
            PRODAJNA_UKUPNO_cellStyle.NullValue = null;
            this.PRODAJNA_UKUPNO.DefaultCellStyle = PRODAJNA_UKUPNO_cellStyle;
            resources.ApplyResources(this.PRODAJNA_UKUPNO, "PRODAJNA_UKUPNO");
            this.PRODAJNA_UKUPNO.Name = "PRODAJNA_UKUPNO";
            this.PRODAJNA_UKUPNO.ReadOnly = true;
            // 
            // STOPA_PDVA
            // 
            this.STOPA_PDVA.DataPropertyName = "STOPA_PDVA";
            resources.ApplyResources(this.STOPA_PDVA, "STOPA_PDVA");
            this.STOPA_PDVA.Name = "STOPA_PDVA";
            // 
            // JEDINICNA_MJERA
            // 
            this.JEDINICNA_MJERA.DataPropertyName = "JEDINICNA_MJERA";
            resources.ApplyResources(this.JEDINICNA_MJERA, "JEDINICNA_MJERA");
            this.JEDINICNA_MJERA.Name = "JEDINICNA_MJERA";
            // 
            // BROJ_ETIKETA_ZA_ISPISATI
            // 
            BROJ_ETIKETA_ZA_ISPISATI_cellStyle.NullValue = "1";
            this.BROJ_ETIKETA_ZA_ISPISATI.DefaultCellStyle = BROJ_ETIKETA_ZA_ISPISATI_cellStyle;
            resources.ApplyResources(this.BROJ_ETIKETA_ZA_ISPISATI, "BROJ_ETIKETA_ZA_ISPISATI");
            this.BROJ_ETIKETA_ZA_ISPISATI.Name = "BROJ_ETIKETA_ZA_ISPISATI";
            // 
            // contextMenuStrip1
            // 
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.nađiArtikalToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            // 
            // nađiArtikalToolStripMenuItem
            // 
            resources.ApplyResources(this.nađiArtikalToolStripMenuItem, "nađiArtikalToolStripMenuItem");
            this.nađiArtikalToolStripMenuItem.Image = global::AlmeNix.Properties.Resources.FauxS_XP__Call_for_Help__Icon_11;
            this.nađiArtikalToolStripMenuItem.Name = "nađiArtikalToolStripMenuItem";
            this.nađiArtikalToolStripMenuItem.Click += new System.EventHandler(this.nađiArtikalToolStripMenuItem_Click);
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.labelDobavljacPartner);
            this.groupBox1.Controls.Add(this.sYNC_WITH_SERVERCheckBox);
            this.groupBox1.Controls.Add(this.buttonIspisSaZavisnim);
            this.groupBox1.Controls.Add(this.sa_sKLADISTEComboBox1);
            this.groupBox1.Controls.Add(this.u_sKLADISTEComboBox);
            this.groupBox1.Controls.Add(this.vALUTA_TECAJATextBox);
            this.groupBox1.Controls.Add(this.tECAJTextBox);
            this.groupBox1.Controls.Add(this.sA_SKLADISTATextBox);
            this.groupBox1.Controls.Add(u_SKLADISTELabel);
            this.groupBox1.Controls.Add(this.u_SKLADISTETextBox);
            this.groupBox1.Controls.Add(this.zAVISNI_OSTALOTextBox);
            this.groupBox1.Controls.Add(this.buttonRazdijeliIznosCarineTransportaISpedicijeJednakomjernoNaSveNabavneCijene);
            this.groupBox1.Controls.Add(this.button3);
            this.groupBox1.Controls.Add(this.groupBox3);
            this.groupBox1.Controls.Add(this.cARINATextBox);
            this.groupBox1.Controls.Add(this.button2);
            this.groupBox1.Controls.Add(cARINALabel);
            this.groupBox1.Controls.Add(label3);
            this.groupBox1.Controls.Add(this.sPEDICIJATextBox);
            this.groupBox1.Controls.Add(this.textBoxNabavnaSNaknadom);
            this.groupBox1.Controls.Add(sPEDICIJALabel);
            this.groupBox1.Controls.Add(this.textBoxNabavniPDVSNaknadom);
            this.groupBox1.Controls.Add(this.tRANSPORTTextBox);
            this.groupBox1.Controls.Add(this.textBoxNabavnaSveukupnoSPDViSNaknadom);
            this.groupBox1.Controls.Add(tRANSPORTLabel);
            this.groupBox1.Controls.Add(this.button1);
            this.groupBox1.Controls.Add(label2);
            this.groupBox1.Controls.Add(this.textBoxSvekupnoNabavna);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.buttonDobavljaci);
            this.groupBox1.Controls.Add(this.buttonIspisEtiketa);
            this.groupBox1.Controls.Add(this.buttonReport);
            this.groupBox1.Controls.Add(this.comboBoxDobavljaci);
            this.groupBox1.Controls.Add(this.comboBoxPrimio);
            this.groupBox1.Controls.Add(this.comboBoxKalkulirao);
            this.groupBox1.Controls.Add(this.comboBoxOdobrio);
            this.groupBox1.Controls.Add(this.pRIMKA_KALKULACIJABindingNavigator);
            this.groupBox1.Controls.Add(iD_KALKULACIJELabel);
            this.groupBox1.Controls.Add(this.iD_KALKULACIJETextBox);
            this.groupBox1.Controls.Add(gODINALabel);
            this.groupBox1.Controls.Add(this.gODINATextBox);
            this.groupBox1.Controls.Add(bROJLabel);
            this.groupBox1.Controls.Add(this.bROJTextBox);
            this.groupBox1.Controls.Add(nAZIVLabel);
            this.groupBox1.Controls.Add(this.nAZIVTextBox);
            this.groupBox1.Controls.Add(this.dOBAVLJAČTextBox);
            this.groupBox1.Controls.Add(dOSTAVNICA_BROJLabel);
            this.groupBox1.Controls.Add(this.dOSTAVNICA_BROJTextBox);
            this.groupBox1.Controls.Add(dATUM_DOSTAVNICELabel);
            this.groupBox1.Controls.Add(this.dATUM_DOSTAVNICEDateTimePicker);
            this.groupBox1.Controls.Add(dATUM_PRIJEMALabel);
            this.groupBox1.Controls.Add(oSTALOLabel);
            this.groupBox1.Controls.Add(this.oSTALOTextBox);
            this.groupBox1.Controls.Add(uKUPNO_NABAVNALabel);
            this.groupBox1.Controls.Add(this.uKUPNO_NABAVNATextBox);
            this.groupBox1.Controls.Add(pDV_NABAVNALabel);
            this.groupBox1.Controls.Add(this.pDV_NABAVNATextBox);
            this.groupBox1.Controls.Add(uKUPNO_PRODAJNALabel);
            this.groupBox1.Controls.Add(this.uKUPNO_PRODAJNATextBox);
            this.groupBox1.Controls.Add(pDV_PRODAJNALabel);
            this.groupBox1.Controls.Add(this.pDV_PRODAJNATextBox);
            this.groupBox1.Controls.Add(zARADALabel);
            this.groupBox1.Controls.Add(this.zARADATextBox);
            this.groupBox1.Controls.Add(sVEUKUPNOLabel);
            this.groupBox1.Controls.Add(this.sVEUKUPNOTextBox);
            this.groupBox1.Controls.Add(pRIMIOLabel);
            this.groupBox1.Controls.Add(this.pRIMIOTextBox);
            this.groupBox1.Controls.Add(kALKULIRAOLabel);
            this.groupBox1.Controls.Add(this.kALKULIRAOTextBox);
            this.groupBox1.Controls.Add(oDOBRIOLabel);
            this.groupBox1.Controls.Add(this.oDOBRIOTextBox);
            this.groupBox1.Controls.Add(this.dATUM_PRIJEMADateTimePicker);
            this.groupBox1.Controls.Add(zAVISNI_OSTALOLabel);
            this.groupBox1.Controls.Add(sA_SKLADISTALabel);
            this.groupBox1.Controls.Add(vALUTA_TECAJALabel);
            this.groupBox1.Controls.Add(tECAJLabel);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // labelDobavljacPartner
            // 
            resources.ApplyResources(this.labelDobavljacPartner, "labelDobavljacPartner");
            this.labelDobavljacPartner.Name = "labelDobavljacPartner";
            // 
            // sYNC_WITH_SERVERCheckBox
            // 
            resources.ApplyResources(this.sYNC_WITH_SERVERCheckBox, "sYNC_WITH_SERVERCheckBox");
            this.sYNC_WITH_SERVERCheckBox.DataBindings.Add(new System.Windows.Forms.Binding("CheckState", this.pRIMKA_KALKULACIJABindingSource, "SYNC_WITH_SERVER", true));
            this.sYNC_WITH_SERVERCheckBox.Name = "sYNC_WITH_SERVERCheckBox";
            this.sYNC_WITH_SERVERCheckBox.UseVisualStyleBackColor = true;
            // 
            // pRIMKA_KALKULACIJABindingSource
            // 
            this.pRIMKA_KALKULACIJABindingSource.DataMember = "PRIMKA_KALKULACIJA";
            this.pRIMKA_KALKULACIJABindingSource.DataSource = this.almeNixBazaDataSet;
            // 
            // buttonIspisSaZavisnim
            // 
            resources.ApplyResources(this.buttonIspisSaZavisnim, "buttonIspisSaZavisnim");
            this.buttonIspisSaZavisnim.Name = "buttonIspisSaZavisnim";
            this.buttonIspisSaZavisnim.UseVisualStyleBackColor = true;
            this.buttonIspisSaZavisnim.Click += new System.EventHandler(this.buttonIspisSaZavisnim_Click);
            // 
            // sa_sKLADISTEComboBox1
            // 
            resources.ApplyResources(this.sa_sKLADISTEComboBox1, "sa_sKLADISTEComboBox1");
            this.sa_sKLADISTEComboBox1.DataSource = this.sKLADISTEBindingSource1;
            this.sa_sKLADISTEComboBox1.DisplayMember = "IME";
            this.sa_sKLADISTEComboBox1.FormattingEnabled = true;
            this.sa_sKLADISTEComboBox1.Name = "sa_sKLADISTEComboBox1";
            this.sa_sKLADISTEComboBox1.ValueMember = "ID";
            this.sa_sKLADISTEComboBox1.SelectedIndexChanged += new System.EventHandler(this.sKLADISTEComboBox1_SelectedIndexChanged);
            // 
            // sKLADISTEBindingSource1
            // 
            this.sKLADISTEBindingSource1.DataMember = "SKLADISTE";
            this.sKLADISTEBindingSource1.DataSource = this.almeNixBazaDataSetSkladiste;
            // 
            // almeNixBazaDataSetSkladiste
            // 
            this.almeNixBazaDataSetSkladiste.DataSetName = "AlmeNixBazaDataSetSkladiste";
            this.almeNixBazaDataSetSkladiste.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // u_sKLADISTEComboBox
            // 
            resources.ApplyResources(this.u_sKLADISTEComboBox, "u_sKLADISTEComboBox");
            this.u_sKLADISTEComboBox.DataSource = this.sKLADISTEBindingSource;
            this.u_sKLADISTEComboBox.DisplayMember = "IME";
            this.u_sKLADISTEComboBox.FormattingEnabled = true;
            this.u_sKLADISTEComboBox.Name = "u_sKLADISTEComboBox";
            this.u_sKLADISTEComboBox.ValueMember = "ID";
            this.u_sKLADISTEComboBox.SelectedIndexChanged += new System.EventHandler(this.sKLADISTEComboBox_SelectedIndexChanged);
            // 
            // sKLADISTEBindingSource
            // 
            this.sKLADISTEBindingSource.DataMember = "SKLADISTE";
            this.sKLADISTEBindingSource.DataSource = this.almeNixBazaDataSet;
            // 
            // vALUTA_TECAJATextBox
            // 
            resources.ApplyResources(this.vALUTA_TECAJATextBox, "vALUTA_TECAJATextBox");
            this.vALUTA_TECAJATextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.pRIMKA_KALKULACIJABindingSource, "VALUTA_TECAJA", true));
            this.vALUTA_TECAJATextBox.Name = "vALUTA_TECAJATextBox";
            // 
            // tECAJTextBox
            // 
            resources.ApplyResources(this.tECAJTextBox, "tECAJTextBox");
            this.tECAJTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.pRIMKA_KALKULACIJABindingSource, "TECAJ", true));
            this.tECAJTextBox.Name = "tECAJTextBox";
            // 
            // sA_SKLADISTATextBox
            // 
            resources.ApplyResources(this.sA_SKLADISTATextBox, "sA_SKLADISTATextBox");
            this.sA_SKLADISTATextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.pRIMKA_KALKULACIJABindingSource, "SA_SKLADISTA", true));
            this.sA_SKLADISTATextBox.Name = "sA_SKLADISTATextBox";
            this.sA_SKLADISTATextBox.ReadOnly = true;
            this.sA_SKLADISTATextBox.TextChanged += new System.EventHandler(this.sA_SKLADISTATextBox_TextChanged);
            // 
            // u_SKLADISTETextBox
            // 
            resources.ApplyResources(this.u_SKLADISTETextBox, "u_SKLADISTETextBox");
            this.u_SKLADISTETextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.pRIMKA_KALKULACIJABindingSource, "U_SKLADISTE", true));
            this.u_SKLADISTETextBox.Name = "u_SKLADISTETextBox";
            this.u_SKLADISTETextBox.ReadOnly = true;
            this.u_SKLADISTETextBox.TextChanged += new System.EventHandler(this.u_SKLADISTETextBox_TextChanged);
            // 
            // zAVISNI_OSTALOTextBox
            // 
            resources.ApplyResources(this.zAVISNI_OSTALOTextBox, "zAVISNI_OSTALOTextBox");
            this.zAVISNI_OSTALOTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.pRIMKA_KALKULACIJABindingSource, "ZAVISNI_OSTALO", true));
            this.zAVISNI_OSTALOTextBox.Name = "zAVISNI_OSTALOTextBox";
            // 
            // buttonRazdijeliIznosCarineTransportaISpedicijeJednakomjernoNaSveNabavneCijene
            // 
            resources.ApplyResources(this.buttonRazdijeliIznosCarineTransportaISpedicijeJednakomjernoNaSveNabavneCijene, "buttonRazdijeliIznosCarineTransportaISpedicijeJednakomjernoNaSveNabavneCijene");
            this.buttonRazdijeliIznosCarineTransportaISpedicijeJednakomjernoNaSveNabavneCijene.Name = "buttonRazdijeliIznosCarineTransportaISpedicijeJednakomjernoNaSveNabavneCijene";
            this.buttonRazdijeliIznosCarineTransportaISpedicijeJednakomjernoNaSveNabavneCijene.UseVisualStyleBackColor = true;
            this.buttonRazdijeliIznosCarineTransportaISpedicijeJednakomjernoNaSveNabavneCijene.Click += new System.EventHandler(this.buttonRazdijeliIznosCarineTransportaISpedicijeJednakomjernoNaSveNabavneCijene_Click);
            // 
            // button3
            // 
            resources.ApplyResources(this.button3, "button3");
            this.button3.Image = global::AlmeNix.Properties.Resources.print32_32_trans;
            this.button3.Name = "button3";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click_2);
            // 
            // groupBox3
            // 
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Controls.Add(this.checkBoxRacunajUkupne);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // checkBoxRacunajUkupne
            // 
            resources.ApplyResources(this.checkBoxRacunajUkupne, "checkBoxRacunajUkupne");
            this.checkBoxRacunajUkupne.Checked = true;
            this.checkBoxRacunajUkupne.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxRacunajUkupne.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.checkBoxRacunajUkupne.FlatAppearance.CheckedBackColor = System.Drawing.Color.White;
            this.checkBoxRacunajUkupne.Name = "checkBoxRacunajUkupne";
            this.checkBoxRacunajUkupne.UseVisualStyleBackColor = true;
            this.checkBoxRacunajUkupne.CheckedChanged += new System.EventHandler(this.checkBoxRacunajUkupne_CheckedChanged);
            // 
            // cARINATextBox
            // 
            resources.ApplyResources(this.cARINATextBox, "cARINATextBox");
            this.cARINATextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.pRIMKA_KALKULACIJABindingSource, "CARINA", true));
            this.cARINATextBox.Name = "cARINATextBox";
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // sPEDICIJATextBox
            // 
            resources.ApplyResources(this.sPEDICIJATextBox, "sPEDICIJATextBox");
            this.sPEDICIJATextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.pRIMKA_KALKULACIJABindingSource, "SPEDICIJA", true));
            this.sPEDICIJATextBox.Name = "sPEDICIJATextBox";
            // 
            // textBoxNabavnaSNaknadom
            // 
            resources.ApplyResources(this.textBoxNabavnaSNaknadom, "textBoxNabavnaSNaknadom");
            this.textBoxNabavnaSNaknadom.Name = "textBoxNabavnaSNaknadom";
            // 
            // textBoxNabavniPDVSNaknadom
            // 
            resources.ApplyResources(this.textBoxNabavniPDVSNaknadom, "textBoxNabavniPDVSNaknadom");
            this.textBoxNabavniPDVSNaknadom.Name = "textBoxNabavniPDVSNaknadom";
            // 
            // tRANSPORTTextBox
            // 
            resources.ApplyResources(this.tRANSPORTTextBox, "tRANSPORTTextBox");
            this.tRANSPORTTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.pRIMKA_KALKULACIJABindingSource, "TRANSPORT", true));
            this.tRANSPORTTextBox.Name = "tRANSPORTTextBox";
            // 
            // textBoxNabavnaSveukupnoSPDViSNaknadom
            // 
            resources.ApplyResources(this.textBoxNabavnaSveukupnoSPDViSNaknadom, "textBoxNabavnaSveukupnoSPDViSNaknadom");
            this.textBoxNabavnaSveukupnoSPDViSNaknadom.Name = "textBoxNabavnaSveukupnoSPDViSNaknadom";
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // textBoxSvekupnoNabavna
            // 
            resources.ApplyResources(this.textBoxSvekupnoNabavna, "textBoxSvekupnoNabavna");
            this.textBoxSvekupnoNabavna.Name = "textBoxSvekupnoNabavna";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // buttonDobavljaci
            // 
            resources.ApplyResources(this.buttonDobavljaci, "buttonDobavljaci");
            this.buttonDobavljaci.Name = "buttonDobavljaci";
            this.buttonDobavljaci.UseVisualStyleBackColor = true;
            this.buttonDobavljaci.Click += new System.EventHandler(this.buttonDobavljaci_Click);
            // 
            // buttonIspisEtiketa
            // 
            resources.ApplyResources(this.buttonIspisEtiketa, "buttonIspisEtiketa");
            this.buttonIspisEtiketa.Image = global::AlmeNix.Properties.Resources.print32_32_trans;
            this.buttonIspisEtiketa.Name = "buttonIspisEtiketa";
            this.buttonIspisEtiketa.UseVisualStyleBackColor = true;
            this.buttonIspisEtiketa.Click += new System.EventHandler(this.buttonIspisEtiketa_Click);
            // 
            // buttonReport
            // 
            resources.ApplyResources(this.buttonReport, "buttonReport");
            this.buttonReport.Image = global::AlmeNix.Properties.Resources.print32_32_trans;
            this.buttonReport.Name = "buttonReport";
            this.buttonReport.UseVisualStyleBackColor = true;
            this.buttonReport.Click += new System.EventHandler(this.buttonReport_Click);
            // 
            // comboBoxDobavljaci
            // 
            resources.ApplyResources(this.comboBoxDobavljaci, "comboBoxDobavljaci");
            this.comboBoxDobavljaci.DataSource = this.dOBAVLJACIBindingSource;
            this.comboBoxDobavljaci.DisplayMember = "NAZIV";
            this.comboBoxDobavljaci.DropDownWidth = 200;
            this.comboBoxDobavljaci.FormattingEnabled = true;
            this.comboBoxDobavljaci.Name = "comboBoxDobavljaci";
            this.comboBoxDobavljaci.ValueMember = "ID";
            this.comboBoxDobavljaci.SelectedValueChanged += new System.EventHandler(this.comboBoxDobavljaci_SelectedValueChanged);
            // 
            // dOBAVLJACIBindingSource
            // 
            this.dOBAVLJACIBindingSource.DataMember = "DOBAVLJACI";
            this.dOBAVLJACIBindingSource.DataSource = this.almeNixBazaDataSet;
            // 
            // comboBoxPrimio
            // 
            resources.ApplyResources(this.comboBoxPrimio, "comboBoxPrimio");
            this.comboBoxPrimio.DataSource = this.zAPOSLENIBindingSource;
            this.comboBoxPrimio.DisplayMember = "IME_PREZIME";
            this.comboBoxPrimio.FormattingEnabled = true;
            this.comboBoxPrimio.Name = "comboBoxPrimio";
            this.comboBoxPrimio.ValueMember = "ID";
            this.comboBoxPrimio.SelectedValueChanged += new System.EventHandler(this.comboBoxPrimio_SelectedValueChanged);
            // 
            // zAPOSLENIBindingSource
            // 
            this.zAPOSLENIBindingSource.DataMember = "ZAPOSLENI";
            this.zAPOSLENIBindingSource.DataSource = this.almeNixBazaDataSet2;
            // 
            // almeNixBazaDataSet2
            // 
            this.almeNixBazaDataSet2.DataSetName = "AlmeNixBazaDataSet2";
            this.almeNixBazaDataSet2.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // comboBoxKalkulirao
            // 
            resources.ApplyResources(this.comboBoxKalkulirao, "comboBoxKalkulirao");
            this.comboBoxKalkulirao.DataSource = this.zAPOSLENIBindingSource1;
            this.comboBoxKalkulirao.DisplayMember = "IME_PREZIME";
            this.comboBoxKalkulirao.FormattingEnabled = true;
            this.comboBoxKalkulirao.Name = "comboBoxKalkulirao";
            this.comboBoxKalkulirao.ValueMember = "ID";
            this.comboBoxKalkulirao.SelectedValueChanged += new System.EventHandler(this.comboBoxKalkulirao_SelectedValueChanged);
            // 
            // zAPOSLENIBindingSource1
            // 
            this.zAPOSLENIBindingSource1.DataMember = "ZAPOSLENI";
            this.zAPOSLENIBindingSource1.DataSource = this.almeNixBazaDataSet3;
            // 
            // almeNixBazaDataSet3
            // 
            this.almeNixBazaDataSet3.DataSetName = "AlmeNixBazaDataSet3";
            this.almeNixBazaDataSet3.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // comboBoxOdobrio
            // 
            resources.ApplyResources(this.comboBoxOdobrio, "comboBoxOdobrio");
            this.comboBoxOdobrio.DataSource = this.zAPOSLENIBindingSource2;
            this.comboBoxOdobrio.DisplayMember = "IME_PREZIME";
            this.comboBoxOdobrio.FormattingEnabled = true;
            this.comboBoxOdobrio.Name = "comboBoxOdobrio";
            this.comboBoxOdobrio.ValueMember = "ID";
            this.comboBoxOdobrio.SelectedValueChanged += new System.EventHandler(this.comboBoxOdobrio_SelectedValueChanged);
            // 
            // zAPOSLENIBindingSource2
            // 
            this.zAPOSLENIBindingSource2.DataMember = "ZAPOSLENI";
            this.zAPOSLENIBindingSource2.DataSource = this.almeNixBazaDataSet4;
            // 
            // almeNixBazaDataSet4
            // 
            this.almeNixBazaDataSet4.DataSetName = "AlmeNixBazaDataSet4";
            this.almeNixBazaDataSet4.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // pRIMKA_KALKULACIJABindingNavigator
            // 
            resources.ApplyResources(this.pRIMKA_KALKULACIJABindingNavigator, "pRIMKA_KALKULACIJABindingNavigator");
            this.pRIMKA_KALKULACIJABindingNavigator.AddNewItem = this.bindingNavigatorAddNewItem;
            this.pRIMKA_KALKULACIJABindingNavigator.BackColor = System.Drawing.Color.LightSkyBlue;
            this.pRIMKA_KALKULACIJABindingNavigator.BindingSource = this.pRIMKA_KALKULACIJABindingSource;
            this.pRIMKA_KALKULACIJABindingNavigator.CountItem = this.bindingNavigatorCountItem;
            this.pRIMKA_KALKULACIJABindingNavigator.CountItemFormat = "od {0}";
            this.pRIMKA_KALKULACIJABindingNavigator.DeleteItem = this.bindingNavigatorDeleteItem;
            this.pRIMKA_KALKULACIJABindingNavigator.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bindingNavigatorMoveFirstItem,
            this.bindingNavigatorMovePreviousItem,
            this.bindingNavigatorSeparator,
            this.bindingNavigatorPositionItem,
            this.bindingNavigatorCountItem,
            this.bindingNavigatorSeparator1,
            this.bindingNavigatorMoveNextItem,
            this.bindingNavigatorMoveLastItem,
            this.bindingNavigatorSeparator2,
            this.bindingNavigatorAddNewItem,
            this.toolStripSeparator3,
            this.pRIMKA_KALKULACIJABindingNavigatorSaveItem,
            this.toolStripSeparator1,
            this.toolStripLabel2,
            this.toolStripButtonSpremiPrimkubezslaganjaskladistaiUnosacijene,
            this.toolStripLabelRazmak,
            this.toolStripButton2,
            this.bindingNavigatorDeleteItem});
            this.pRIMKA_KALKULACIJABindingNavigator.MoveFirstItem = this.bindingNavigatorMoveFirstItem;
            this.pRIMKA_KALKULACIJABindingNavigator.MoveLastItem = this.bindingNavigatorMoveLastItem;
            this.pRIMKA_KALKULACIJABindingNavigator.MoveNextItem = this.bindingNavigatorMoveNextItem;
            this.pRIMKA_KALKULACIJABindingNavigator.MovePreviousItem = this.bindingNavigatorMovePreviousItem;
            this.pRIMKA_KALKULACIJABindingNavigator.Name = "pRIMKA_KALKULACIJABindingNavigator";
            this.pRIMKA_KALKULACIJABindingNavigator.PositionItem = this.bindingNavigatorPositionItem;
            // 
            // bindingNavigatorAddNewItem
            // 
            resources.ApplyResources(this.bindingNavigatorAddNewItem, "bindingNavigatorAddNewItem");
            this.bindingNavigatorAddNewItem.Name = "bindingNavigatorAddNewItem";
            this.bindingNavigatorAddNewItem.Click += new System.EventHandler(this.bindingNavigatorAddNewItem_Click);
            // 
            // bindingNavigatorCountItem
            // 
            resources.ApplyResources(this.bindingNavigatorCountItem, "bindingNavigatorCountItem");
            this.bindingNavigatorCountItem.Name = "bindingNavigatorCountItem";
            // 
            // bindingNavigatorDeleteItem
            // 
            resources.ApplyResources(this.bindingNavigatorDeleteItem, "bindingNavigatorDeleteItem");
            this.bindingNavigatorDeleteItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bindingNavigatorDeleteItem.Name = "bindingNavigatorDeleteItem";
            this.bindingNavigatorDeleteItem.Click += new System.EventHandler(this.bindingNavigatorDeleteItem_Click);
            // 
            // bindingNavigatorMoveFirstItem
            // 
            resources.ApplyResources(this.bindingNavigatorMoveFirstItem, "bindingNavigatorMoveFirstItem");
            this.bindingNavigatorMoveFirstItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bindingNavigatorMoveFirstItem.Name = "bindingNavigatorMoveFirstItem";
            // 
            // bindingNavigatorMovePreviousItem
            // 
            resources.ApplyResources(this.bindingNavigatorMovePreviousItem, "bindingNavigatorMovePreviousItem");
            this.bindingNavigatorMovePreviousItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bindingNavigatorMovePreviousItem.Name = "bindingNavigatorMovePreviousItem";
            // 
            // bindingNavigatorSeparator
            // 
            resources.ApplyResources(this.bindingNavigatorSeparator, "bindingNavigatorSeparator");
            this.bindingNavigatorSeparator.Name = "bindingNavigatorSeparator";
            // 
            // bindingNavigatorPositionItem
            // 
            resources.ApplyResources(this.bindingNavigatorPositionItem, "bindingNavigatorPositionItem");
            this.bindingNavigatorPositionItem.Name = "bindingNavigatorPositionItem";
            // 
            // bindingNavigatorSeparator1
            // 
            resources.ApplyResources(this.bindingNavigatorSeparator1, "bindingNavigatorSeparator1");
            this.bindingNavigatorSeparator1.Name = "bindingNavigatorSeparator1";
            // 
            // bindingNavigatorMoveNextItem
            // 
            resources.ApplyResources(this.bindingNavigatorMoveNextItem, "bindingNavigatorMoveNextItem");
            this.bindingNavigatorMoveNextItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bindingNavigatorMoveNextItem.Name = "bindingNavigatorMoveNextItem";
            // 
            // bindingNavigatorMoveLastItem
            // 
            resources.ApplyResources(this.bindingNavigatorMoveLastItem, "bindingNavigatorMoveLastItem");
            this.bindingNavigatorMoveLastItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bindingNavigatorMoveLastItem.Name = "bindingNavigatorMoveLastItem";
            // 
            // bindingNavigatorSeparator2
            // 
            resources.ApplyResources(this.bindingNavigatorSeparator2, "bindingNavigatorSeparator2");
            this.bindingNavigatorSeparator2.Name = "bindingNavigatorSeparator2";
            // 
            // toolStripSeparator3
            // 
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            // 
            // pRIMKA_KALKULACIJABindingNavigatorSaveItem
            // 
            resources.ApplyResources(this.pRIMKA_KALKULACIJABindingNavigatorSaveItem, "pRIMKA_KALKULACIJABindingNavigatorSaveItem");
            this.pRIMKA_KALKULACIJABindingNavigatorSaveItem.Name = "pRIMKA_KALKULACIJABindingNavigatorSaveItem";
            this.pRIMKA_KALKULACIJABindingNavigatorSaveItem.Click += new System.EventHandler(this.pRIMKA_KALKULACIJABindingNavigatorSaveItem_Click);
            // 
            // toolStripSeparator1
            // 
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // toolStripLabel2
            // 
            resources.ApplyResources(this.toolStripLabel2, "toolStripLabel2");
            this.toolStripLabel2.Name = "toolStripLabel2";
            // 
            // toolStripButtonSpremiPrimkubezslaganjaskladistaiUnosacijene
            // 
            resources.ApplyResources(this.toolStripButtonSpremiPrimkubezslaganjaskladistaiUnosacijene, "toolStripButtonSpremiPrimkubezslaganjaskladistaiUnosacijene");
            this.toolStripButtonSpremiPrimkubezslaganjaskladistaiUnosacijene.Name = "toolStripButtonSpremiPrimkubezslaganjaskladistaiUnosacijene";
            this.toolStripButtonSpremiPrimkubezslaganjaskladistaiUnosacijene.Click += new System.EventHandler(this.toolStripButtonSpremiPrimkubezslaganjaskladistaiUnosacijene_Click);
            // 
            // toolStripLabelRazmak
            // 
            resources.ApplyResources(this.toolStripLabelRazmak, "toolStripLabelRazmak");
            this.toolStripLabelRazmak.Name = "toolStripLabelRazmak";
            // 
            // toolStripButton2
            // 
            resources.ApplyResources(this.toolStripButton2, "toolStripButton2");
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Click += new System.EventHandler(this.bindingNavigatorDeleteItem_Click);
            // 
            // iD_KALKULACIJETextBox
            // 
            resources.ApplyResources(this.iD_KALKULACIJETextBox, "iD_KALKULACIJETextBox");
            this.iD_KALKULACIJETextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.pRIMKA_KALKULACIJABindingSource, "ID_KALKULACIJE", true));
            this.iD_KALKULACIJETextBox.Name = "iD_KALKULACIJETextBox";
            this.iD_KALKULACIJETextBox.ReadOnly = true;
            this.iD_KALKULACIJETextBox.TextChanged += new System.EventHandler(this.iD_KALKULACIJETextBox_TextChanged);
            // 
            // gODINATextBox
            // 
            resources.ApplyResources(this.gODINATextBox, "gODINATextBox");
            this.gODINATextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.pRIMKA_KALKULACIJABindingSource, "GODINA", true));
            this.gODINATextBox.Name = "gODINATextBox";
            this.gODINATextBox.ReadOnly = true;
            // 
            // bROJTextBox
            // 
            resources.ApplyResources(this.bROJTextBox, "bROJTextBox");
            this.bROJTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.pRIMKA_KALKULACIJABindingSource, "BROJ", true));
            this.bROJTextBox.Name = "bROJTextBox";
            // 
            // nAZIVTextBox
            // 
            resources.ApplyResources(this.nAZIVTextBox, "nAZIVTextBox");
            this.nAZIVTextBox.AutoCompleteCustomSource.AddRange(new string[] {
            resources.GetString("nAZIVTextBox.AutoCompleteCustomSource"),
            resources.GetString("nAZIVTextBox.AutoCompleteCustomSource1"),
            resources.GetString("nAZIVTextBox.AutoCompleteCustomSource2"),
            resources.GetString("nAZIVTextBox.AutoCompleteCustomSource3"),
            resources.GetString("nAZIVTextBox.AutoCompleteCustomSource4"),
            resources.GetString("nAZIVTextBox.AutoCompleteCustomSource5"),
            resources.GetString("nAZIVTextBox.AutoCompleteCustomSource6")});
            this.nAZIVTextBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.nAZIVTextBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.nAZIVTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.pRIMKA_KALKULACIJABindingSource, "NAZIV", true));
            this.nAZIVTextBox.Name = "nAZIVTextBox";
            this.nAZIVTextBox.ReadOnly = true;
            // 
            // dOBAVLJAČTextBox
            // 
            resources.ApplyResources(this.dOBAVLJAČTextBox, "dOBAVLJAČTextBox");
            this.dOBAVLJAČTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.pRIMKA_KALKULACIJABindingSource, "DOBAVLJAČ", true));
            this.dOBAVLJAČTextBox.Name = "dOBAVLJAČTextBox";
            this.dOBAVLJAČTextBox.TextChanged += new System.EventHandler(this.dOBAVLJAČTextBox_TextChanged);
            // 
            // dOSTAVNICA_BROJTextBox
            // 
            resources.ApplyResources(this.dOSTAVNICA_BROJTextBox, "dOSTAVNICA_BROJTextBox");
            this.dOSTAVNICA_BROJTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.pRIMKA_KALKULACIJABindingSource, "DOSTAVNICA_BROJ", true));
            this.dOSTAVNICA_BROJTextBox.Name = "dOSTAVNICA_BROJTextBox";
            // 
            // dATUM_DOSTAVNICEDateTimePicker
            // 
            resources.ApplyResources(this.dATUM_DOSTAVNICEDateTimePicker, "dATUM_DOSTAVNICEDateTimePicker");
            this.dATUM_DOSTAVNICEDateTimePicker.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.pRIMKA_KALKULACIJABindingSource, "DATUM_DOSTAVNICE", true));
            this.dATUM_DOSTAVNICEDateTimePicker.Name = "dATUM_DOSTAVNICEDateTimePicker";
            // 
            // oSTALOTextBox
            // 
            resources.ApplyResources(this.oSTALOTextBox, "oSTALOTextBox");
            this.oSTALOTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.pRIMKA_KALKULACIJABindingSource, "OSTALO", true));
            this.oSTALOTextBox.Name = "oSTALOTextBox";
            // 
            // uKUPNO_NABAVNATextBox
            // 
            resources.ApplyResources(this.uKUPNO_NABAVNATextBox, "uKUPNO_NABAVNATextBox");
            this.uKUPNO_NABAVNATextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.pRIMKA_KALKULACIJABindingSource, "UKUPNO_NABAVNA", true));
            this.uKUPNO_NABAVNATextBox.Name = "uKUPNO_NABAVNATextBox";
            // 
            // pDV_NABAVNATextBox
            // 
            resources.ApplyResources(this.pDV_NABAVNATextBox, "pDV_NABAVNATextBox");
            this.pDV_NABAVNATextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.pRIMKA_KALKULACIJABindingSource, "PDV_NABAVNA", true));
            this.pDV_NABAVNATextBox.Name = "pDV_NABAVNATextBox";
            // 
            // uKUPNO_PRODAJNATextBox
            // 
            resources.ApplyResources(this.uKUPNO_PRODAJNATextBox, "uKUPNO_PRODAJNATextBox");
            this.uKUPNO_PRODAJNATextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.pRIMKA_KALKULACIJABindingSource, "UKUPNO_PRODAJNA", true));
            this.uKUPNO_PRODAJNATextBox.Name = "uKUPNO_PRODAJNATextBox";
            // 
            // pDV_PRODAJNATextBox
            // 
            resources.ApplyResources(this.pDV_PRODAJNATextBox, "pDV_PRODAJNATextBox");
            this.pDV_PRODAJNATextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.pRIMKA_KALKULACIJABindingSource, "PDV_PRODAJNA", true));
            this.pDV_PRODAJNATextBox.Name = "pDV_PRODAJNATextBox";
            // 
            // zARADATextBox
            // 
            resources.ApplyResources(this.zARADATextBox, "zARADATextBox");
            this.zARADATextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.pRIMKA_KALKULACIJABindingSource, "ZARADA", true));
            this.zARADATextBox.Name = "zARADATextBox";
            // 
            // sVEUKUPNOTextBox
            // 
            resources.ApplyResources(this.sVEUKUPNOTextBox, "sVEUKUPNOTextBox");
            this.sVEUKUPNOTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.pRIMKA_KALKULACIJABindingSource, "SVEUKUPNO", true));
            this.sVEUKUPNOTextBox.Name = "sVEUKUPNOTextBox";
            // 
            // pRIMIOTextBox
            // 
            resources.ApplyResources(this.pRIMIOTextBox, "pRIMIOTextBox");
            this.pRIMIOTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.pRIMKA_KALKULACIJABindingSource, "PRIMIO", true));
            this.pRIMIOTextBox.Name = "pRIMIOTextBox";
            this.pRIMIOTextBox.TextChanged += new System.EventHandler(this.pRIMIOTextBox_TextChanged);
            // 
            // kALKULIRAOTextBox
            // 
            resources.ApplyResources(this.kALKULIRAOTextBox, "kALKULIRAOTextBox");
            this.kALKULIRAOTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.pRIMKA_KALKULACIJABindingSource, "KALKULIRAO", true));
            this.kALKULIRAOTextBox.Name = "kALKULIRAOTextBox";
            this.kALKULIRAOTextBox.TextChanged += new System.EventHandler(this.kALKULIRAOTextBox_TextChanged);
            // 
            // oDOBRIOTextBox
            // 
            resources.ApplyResources(this.oDOBRIOTextBox, "oDOBRIOTextBox");
            this.oDOBRIOTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.pRIMKA_KALKULACIJABindingSource, "ODOBRIO", true));
            this.oDOBRIOTextBox.Name = "oDOBRIOTextBox";
            this.oDOBRIOTextBox.TextChanged += new System.EventHandler(this.oDOBRIOTextBox_TextChanged);
            // 
            // dATUM_PRIJEMADateTimePicker
            // 
            resources.ApplyResources(this.dATUM_PRIJEMADateTimePicker, "dATUM_PRIJEMADateTimePicker");
            this.dATUM_PRIJEMADateTimePicker.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.pRIMKA_KALKULACIJABindingSource, "DATUM_PRIJEMA", true));
            this.dATUM_PRIJEMADateTimePicker.Name = "dATUM_PRIJEMADateTimePicker";
            this.dATUM_PRIJEMADateTimePicker.ValueChanged += new System.EventHandler(this.dATUM_PRIJEMADateTimePicker_ValueChanged);
            // 
            // pRIMKA_KALKULACIJATableAdapter
            // 
            this.pRIMKA_KALKULACIJATableAdapter.ClearBeforeFill = true;
            // 
            // zAPOSLENITableAdapter
            // 
            this.zAPOSLENITableAdapter.ClearBeforeFill = true;
            // 
            // dOBAVLJACITableAdapter
            // 
            this.dOBAVLJACITableAdapter.ClearBeforeFill = true;
            // 
            // pRIMKA_KALKULACIJE_DETALJITableAdapter
            // 
            this.pRIMKA_KALKULACIJE_DETALJITableAdapter.ClearBeforeFill = true;
            // 
            // mATERIJALITableAdapter
            // 
            this.mATERIJALITableAdapter.ClearBeforeFill = true;
            // 
            // printPreviewDialogIspisEtiketa
            // 
            resources.ApplyResources(this.printPreviewDialogIspisEtiketa, "printPreviewDialogIspisEtiketa");
            this.printPreviewDialogIspisEtiketa.Document = this.printDocumentIspisEtiketa;
            this.printPreviewDialogIspisEtiketa.Name = "printPreviewDialogIspisEtiketa";
            // 
            // sKLADISTETableAdapter
            // 
            this.sKLADISTETableAdapter.ClearBeforeFill = true;
            // 
            // zAPOSLENITableAdapter1
            // 
            this.zAPOSLENITableAdapter1.ClearBeforeFill = true;
            // 
            // zAPOSLENITableAdapter2
            // 
            this.zAPOSLENITableAdapter2.ClearBeforeFill = true;
            // 
            // zAPOSLENIBindingSource3
            // 
            this.zAPOSLENIBindingSource3.DataMember = "ZAPOSLENI";
            this.zAPOSLENIBindingSource3.DataSource = this.almeNixBazaDataSet3;
            // 
            // almeNixBazaDataSetSkladisteBindingSource
            // 
            this.almeNixBazaDataSetSkladisteBindingSource.DataSource = this.almeNixBazaDataSetSkladiste;
            this.almeNixBazaDataSetSkladisteBindingSource.Position = 0;
            // 
            // sKLADISTETableAdapter1
            // 
            this.sKLADISTETableAdapter1.ClearBeforeFill = true;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.KeyPreview = true;
            this.Name = "FormKalkulacije";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormKalkulacije_FormClosing);
            this.Load += new System.EventHandler(this.FormKalkulacije_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormKalkulacije_KeyDown);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.Controls.SetChildIndex(this.groupBox2, 0);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingNavigator1)).EndInit();
            this.bindingNavigator1.ResumeLayout(false);
            this.bindingNavigator1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pRIMKA_KALKULACIJE_DETALJIBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.almeNixBazaDataSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pRIMKA_KALKULACIJE_DETALJIDataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mATERIJALIBindingSource)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pRIMKA_KALKULACIJABindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sKLADISTEBindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.almeNixBazaDataSetSkladiste)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sKLADISTEBindingSource)).EndInit();
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dOBAVLJACIBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.zAPOSLENIBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.almeNixBazaDataSet2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.zAPOSLENIBindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.almeNixBazaDataSet3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.zAPOSLENIBindingSource2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.almeNixBazaDataSet4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pRIMKA_KALKULACIJABindingNavigator)).EndInit();
            this.pRIMKA_KALKULACIJABindingNavigator.ResumeLayout(false);
            this.pRIMKA_KALKULACIJABindingNavigator.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.zAPOSLENIBindingSource3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.almeNixBazaDataSetSkladisteBindingSource)).EndInit();
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox checkBoxPreracunavajIzTegliU_KG;
        private System.Windows.Forms.BindingNavigator bindingNavigator1;
        private System.Windows.Forms.ToolStripButton bindingNavigatorAddNewItem1;
        private System.Windows.Forms.BindingSource pRIMKA_KALKULACIJE_DETALJIBindingSource;
        private AlmeNix.AlmeNixBazaDataSet almeNixBazaDataSet;
        private System.Windows.Forms.ToolStripLabel bindingNavigatorCountItem1;
        private System.Windows.Forms.ToolStripButton bindingNavigatorDeleteItem1;
        private System.Windows.Forms.ToolStripButton bindingNavigatorMoveFirstItem1;
        private System.Windows.Forms.ToolStripButton bindingNavigatorMovePreviousItem1;
        private System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator3;
        private System.Windows.Forms.ToolStripTextBox bindingNavigatorPositionItem1;
        private System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator4;
        private System.Windows.Forms.ToolStripButton bindingNavigatorMoveNextItem1;
        private System.Windows.Forms.ToolStripButton bindingNavigatorMoveLastItem1;
        private System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator5;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripButton toolStripButtonUpisivanjeCijenaBezPovratneNaknade;
        private AlmeNix.DataGridViewWithRowNumbers pRIMKA_KALKULACIJE_DETALJIDataGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn ID_KALKULACIJE;
        private System.Windows.Forms.DataGridViewTextBoxColumn ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn REDNI_BROJ;
        private System.Windows.Forms.DataGridViewComboBoxColumn ID_MATERIJALA;
        private System.Windows.Forms.BindingSource mATERIJALIBindingSource;
        private System.Windows.Forms.DataGridViewTextBoxColumn KOL;
        private System.Windows.Forms.DataGridViewTextBoxColumn NABAVNA_JED_BEZ_RABATA;
        private System.Windows.Forms.DataGridViewTextBoxColumn NABAVNA_UK_BEZ_RABATA;
        private System.Windows.Forms.DataGridViewTextBoxColumn RABAT;
        private System.Windows.Forms.DataGridViewTextBoxColumn NABAVNA_JEDINICNO_BEZ_ZAVISNIH;
        private System.Windows.Forms.DataGridViewTextBoxColumn NABAVNA_UKUPNO_BEZ_ZAVISNIH;
        private System.Windows.Forms.DataGridViewTextBoxColumn ZAVISNI_TROSKOVI;
        private System.Windows.Forms.DataGridViewTextBoxColumn NABAVNA_JEDINICNO;
        private System.Windows.Forms.DataGridViewTextBoxColumn NABAVNA_UKUPNO;
        private System.Windows.Forms.DataGridViewTextBoxColumn MARZA;
        private System.Windows.Forms.DataGridViewTextBoxColumn BP_JEDINICNO;
        private System.Windows.Forms.DataGridViewTextBoxColumn BP_UKUPNO;
        private System.Windows.Forms.DataGridViewTextBoxColumn PDV;
        private System.Windows.Forms.DataGridViewTextBoxColumn PRODAJNA_JEDINICNO;
        private System.Windows.Forms.DataGridViewTextBoxColumn PRODAJNA_UKUPNO;
        private System.Windows.Forms.DataGridViewTextBoxColumn STOPA_PDVA;
        private System.Windows.Forms.DataGridViewTextBoxColumn JEDINICNA_MJERA;
        private System.Windows.Forms.DataGridViewTextBoxColumn BROJ_ETIKETA_ZA_ISPISATI;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem nađiArtikalToolStripMenuItem;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label labelDobavljacPartner;
        private System.Windows.Forms.CheckBox sYNC_WITH_SERVERCheckBox;
        private System.Windows.Forms.BindingSource pRIMKA_KALKULACIJABindingSource;
        private System.Windows.Forms.Button buttonIspisSaZavisnim;
        private System.Windows.Forms.ComboBox sa_sKLADISTEComboBox1;
        private System.Windows.Forms.BindingSource sKLADISTEBindingSource1;
        private AlmeNix.AlmeNixBazaDataSetSkladiste almeNixBazaDataSetSkladiste;
        private System.Windows.Forms.ComboBox u_sKLADISTEComboBox;
        private System.Windows.Forms.BindingSource sKLADISTEBindingSource;
        private System.Windows.Forms.TextBox vALUTA_TECAJATextBox;
        private System.Windows.Forms.TextBox tECAJTextBox;
        private System.Windows.Forms.TextBox sA_SKLADISTATextBox;
        private System.Windows.Forms.TextBox u_SKLADISTETextBox;
        private System.Windows.Forms.TextBox zAVISNI_OSTALOTextBox;
        private System.Windows.Forms.Button buttonRazdijeliIznosCarineTransportaISpedicijeJednakomjernoNaSveNabavneCijene;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.CheckBox checkBoxRacunajUkupne;
        private System.Windows.Forms.TextBox cARINATextBox;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.TextBox sPEDICIJATextBox;
        private System.Windows.Forms.TextBox textBoxNabavnaSNaknadom;
        private System.Windows.Forms.TextBox textBoxNabavniPDVSNaknadom;
        private System.Windows.Forms.TextBox tRANSPORTTextBox;
        private System.Windows.Forms.TextBox textBoxNabavnaSveukupnoSPDViSNaknadom;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.TextBox textBoxSvekupnoNabavna;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button buttonDobavljaci;
        private System.Windows.Forms.Button buttonIspisEtiketa;
        private System.Windows.Forms.Button buttonReport;
        private System.Windows.Forms.ComboBox comboBoxDobavljaci;
        private System.Windows.Forms.BindingSource dOBAVLJACIBindingSource;
        private System.Windows.Forms.ComboBox comboBoxPrimio;
        private System.Windows.Forms.BindingSource zAPOSLENIBindingSource;
        private AlmeNix.AlmeNixBazaDataSet2 almeNixBazaDataSet2;
        private System.Windows.Forms.ComboBox comboBoxKalkulirao;
        private System.Windows.Forms.BindingSource zAPOSLENIBindingSource1;
        private AlmeNix.AlmeNixBazaDataSet3 almeNixBazaDataSet3;
        private System.Windows.Forms.ComboBox comboBoxOdobrio;
        private System.Windows.Forms.BindingSource zAPOSLENIBindingSource2;
        private AlmeNix.AlmeNixBazaDataSet4 almeNixBazaDataSet4;
        private System.Windows.Forms.BindingNavigator pRIMKA_KALKULACIJABindingNavigator;
        private System.Windows.Forms.ToolStripButton bindingNavigatorAddNewItem;
        private System.Windows.Forms.ToolStripLabel bindingNavigatorCountItem;
        private System.Windows.Forms.ToolStripButton bindingNavigatorDeleteItem;
        private System.Windows.Forms.ToolStripButton bindingNavigatorMoveFirstItem;
        private System.Windows.Forms.ToolStripButton bindingNavigatorMovePreviousItem;
        private System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator;
        private System.Windows.Forms.ToolStripTextBox bindingNavigatorPositionItem;
        private System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator1;
        private System.Windows.Forms.ToolStripButton bindingNavigatorMoveNextItem;
        private System.Windows.Forms.ToolStripButton bindingNavigatorMoveLastItem;
        private System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton pRIMKA_KALKULACIJABindingNavigatorSaveItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        private System.Windows.Forms.ToolStripButton toolStripButtonSpremiPrimkubezslaganjaskladistaiUnosacijene;
        private System.Windows.Forms.ToolStripLabel toolStripLabelRazmak;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        private System.Windows.Forms.TextBox iD_KALKULACIJETextBox;
        private System.Windows.Forms.TextBox gODINATextBox;
        private System.Windows.Forms.TextBox bROJTextBox;
        private System.Windows.Forms.TextBox nAZIVTextBox;
        private System.Windows.Forms.TextBox dOBAVLJAČTextBox;
        private System.Windows.Forms.TextBox dOSTAVNICA_BROJTextBox;
        private System.Windows.Forms.DateTimePicker dATUM_DOSTAVNICEDateTimePicker;
        private System.Windows.Forms.TextBox oSTALOTextBox;
        private System.Windows.Forms.TextBox uKUPNO_NABAVNATextBox;
        private System.Windows.Forms.TextBox pDV_NABAVNATextBox;
        private System.Windows.Forms.TextBox uKUPNO_PRODAJNATextBox;
        private System.Windows.Forms.TextBox pDV_PRODAJNATextBox;
        private System.Windows.Forms.TextBox zARADATextBox;
        private System.Windows.Forms.TextBox sVEUKUPNOTextBox;
        private System.Windows.Forms.TextBox pRIMIOTextBox;
        private System.Windows.Forms.TextBox kALKULIRAOTextBox;
        private System.Windows.Forms.TextBox oDOBRIOTextBox;
        private System.Windows.Forms.DateTimePicker dATUM_PRIJEMADateTimePicker;
        private AlmeNix.AlmeNixBazaDataSetTableAdapters.PRIMKA_KALKULACIJATableAdapter pRIMKA_KALKULACIJATableAdapter;
        private AlmeNix.AlmeNixBazaDataSet2TableAdapters.ZAPOSLENITableAdapter zAPOSLENITableAdapter;
        private AlmeNix.AlmeNixBazaDataSetTableAdapters.DOBAVLJACITableAdapter dOBAVLJACITableAdapter;
        private AlmeNix.AlmeNixBazaDataSetTableAdapters.PRIMKA_KALKULACIJE_DETALJITableAdapter pRIMKA_KALKULACIJE_DETALJITableAdapter;
        private AlmeNix.AlmeNixBazaDataSetTableAdapters.MATERIJALITableAdapter mATERIJALITableAdapter;
        private System.Drawing.Printing.PrintDocument printDocumentIspisEtiketa;
        private System.Windows.Forms.PrintPreviewDialog printPreviewDialogIspisEtiketa;
        private AlmeNix.AlmeNixBazaDataSetTableAdapters.SKLADISTETableAdapter sKLADISTETableAdapter;
        private AlmeNix.AlmeNixBazaDataSet3TableAdapters.ZAPOSLENITableAdapter zAPOSLENITableAdapter1;
        private AlmeNix.AlmeNixBazaDataSet4TableAdapters.ZAPOSLENITableAdapter zAPOSLENITableAdapter2;
        private System.Windows.Forms.BindingSource zAPOSLENIBindingSource3;
        private System.Windows.Forms.BindingSource almeNixBazaDataSetSkladisteBindingSource;
        private AlmeNix.AlmeNixBazaDataSetSkladisteTableAdapters.SKLADISTETableAdapter sKLADISTETableAdapter1;
    }
}
