namespace AlmeNix
{
    partial class GlavniForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GlavniForm));
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.načinKlasičnaMaloprodajaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pošaljiDokumenteZaKnjigovodstvoXMLToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.porukeNaMalimRačunimaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fiskalizacijaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.radnoVrijemePoslovniProstorInterniAktToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.provjeraZaštitnogKodaToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.fiskalizirajNefiskaliziraneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.licencaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.arhiviranjeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.izradaRačunaToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.izradaRačunaToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.izradaRačunaGraditeljstvoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.izradaRačunaEUToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.izradaPonudeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.izradaPonudeToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.izradaPonudeGraditeljstvoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.izradaPonudeEUIzvozToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemIzradaNaloga = new System.Windows.Forms.ToolStripMenuItem();
            this.izradaNalogaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.izradaNalogaEUIzvozToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.izradaOtpremniceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.izradaOtpremniceToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.izradaOtpremniceGraditeljstvoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.izradaOtpremniceEUIzvozToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.izradaKnjižnogOdobrenjaToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.izdaniRačuniToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.izdanePonudeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemIzdaniNalozi = new System.Windows.Forms.ToolStripMenuItem();
            this.izdaneOtpremniceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.izdanaKnjižnaOdobrenjaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.šifrantiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pošteIGradoviToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.strankeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zaposleniToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dobavljačiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.materijaliIArtikliToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.radoviIUslugeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.kategorijeMIAToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.kategorijeRIUToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cjenikMaterijalaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.vozilaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.porezneGrupeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.skladišteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stanjeSkladištaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemKalkulacijeStandard = new System.Windows.Forms.ToolStripMenuItem();
            this.kalkulacijeprimkeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.kalkulacijeprimkeUvozToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.karticaArtiklaToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.godišnjaInventuraToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.inventureToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dugoviToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.blagajnaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.smjeneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.izmjeneCjenikaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.eRačuniToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pregledEračunaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pregledSvihEračunaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pregledIzlaznihposlanihToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pregledUlaznihDokumenataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.postavkeEračunaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ispisiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dnevniPrometToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pregledPrometaPoArtiklimaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.prodajniPrometToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.prometProdajaBezGrupiranjaPoCijenamaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.prometSaMaržamaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.prometPoDobavljačimaIKategorijamaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ispisProdanihArtikalaPOSToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.etiketeMaloprodajaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.knjigaPrometaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.knjigaPrometaPoRačunimaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.knjigaPrometadnevnoZbirnoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.grafArtikliUslugeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ispisStanjaSkladištaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.knjigaPopisaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.karticaArtiklaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zapisnikOPromijeniCijeneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pojedinačniPregledToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rekapitulacijaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rekapitulacijaSamoIzmjeneCijenaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.terenskiDodatakToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pregledneplaćenihToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pregledNeplaćenihToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.pregledPlaćenihToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pregledPrometaPoOsobljuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pregledPrometaPoStrankamaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pregledVeleprodajnihRačunaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pregledUlaznoIzlaznihDokumenataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pregledProdajeRobeSaKomisijeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ispisObavijestiONeplaćenimRačunimToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.prometPoSatimaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ispisNarudžbeAritkalaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ispisSažetakaPrimkikalkulacijaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.samoNabavneCijeneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nabavneIProdajneCijeneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ispisURAPretporezToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.webHelpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.oNamaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panelMenuLeft = new System.Windows.Forms.Panel();
            this.buttonPretrazivanjeUlaznoIzlaznih = new System.Windows.Forms.Button();
            this.buttonIzdaniNalozi = new System.Windows.Forms.Button();
            this.buttonIzradaNaloga = new System.Windows.Forms.Button();
            this.button6 = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.buttonCjenikMaterijala = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.button5 = new System.Windows.Forms.Button();
            this.buttonStanjeSkladistaCijene = new System.Windows.Forms.Button();
            this.buttonDobavljaci = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.buttonKarticaArtikla = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.buttonKalkulacije = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.button29 = new System.Windows.Forms.Button();
            this.button10 = new System.Windows.Forms.Button();
            this.button14 = new System.Windows.Forms.Button();
            this.button28 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.comboBoxMrezniAdministrator = new System.Windows.Forms.ComboBox();
            this.labelMrezniAdministrator = new System.Windows.Forms.Label();
            this.statusStrip1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panelMenuLeft.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelHeader
            // 
            resources.ApplyResources(this.labelHeader, "labelHeader");
            // 
            // statusStrip1
            // 
            this.statusStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripProgressBar1,
            this.toolStripStatusLabel1});
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.Name = "statusStrip1";
            // 
            // toolStripProgressBar1
            // 
            this.toolStripProgressBar1.Name = "toolStripProgressBar1";
            resources.ApplyResources(this.toolStripProgressBar1, "toolStripProgressBar1");
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            resources.ApplyResources(this.toolStripStatusLabel1, "toolStripStatusLabel1");
            // 
            // menuStrip1
            // 
            this.menuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.toolStripMenuItem3,
            this.eRačuniToolStripMenuItem,
            this.ispisiToolStripMenuItem,
            this.helpToolStripMenuItem});
            resources.ApplyResources(this.menuStrip1, "menuStrip1");
            this.menuStrip1.Name = "menuStrip1";
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.načinKlasičnaMaloprodajaToolStripMenuItem,
            this.pošaljiDokumenteZaKnjigovodstvoXMLToolStripMenuItem,
            this.porukeNaMalimRačunimaToolStripMenuItem,
            this.fiskalizacijaToolStripMenuItem,
            this.licencaToolStripMenuItem,
            this.arhiviranjeToolStripMenuItem,
            this.toolStripMenuItem2,
            this.toolStripSeparator5,
            this.exitToolStripMenuItem});
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            // 
            // načinKlasičnaMaloprodajaToolStripMenuItem
            // 
            this.načinKlasičnaMaloprodajaToolStripMenuItem.Name = "načinKlasičnaMaloprodajaToolStripMenuItem";
            resources.ApplyResources(this.načinKlasičnaMaloprodajaToolStripMenuItem, "načinKlasičnaMaloprodajaToolStripMenuItem");
            this.načinKlasičnaMaloprodajaToolStripMenuItem.Click += new System.EventHandler(this.načinKlasičnaMaloprodajaToolStripMenuItem_Click);
            // 
            // pošaljiDokumenteZaKnjigovodstvoXMLToolStripMenuItem
            // 
            this.pošaljiDokumenteZaKnjigovodstvoXMLToolStripMenuItem.Name = "pošaljiDokumenteZaKnjigovodstvoXMLToolStripMenuItem";
            resources.ApplyResources(this.pošaljiDokumenteZaKnjigovodstvoXMLToolStripMenuItem, "pošaljiDokumenteZaKnjigovodstvoXMLToolStripMenuItem");
            this.pošaljiDokumenteZaKnjigovodstvoXMLToolStripMenuItem.Click += new System.EventHandler(this.pošaljiDokumenteZaKnjigovodstvoXMLToolStripMenuItem_Click);
            // 
            // porukeNaMalimRačunimaToolStripMenuItem
            // 
            this.porukeNaMalimRačunimaToolStripMenuItem.Name = "porukeNaMalimRačunimaToolStripMenuItem";
            resources.ApplyResources(this.porukeNaMalimRačunimaToolStripMenuItem, "porukeNaMalimRačunimaToolStripMenuItem");
            this.porukeNaMalimRačunimaToolStripMenuItem.Click += new System.EventHandler(this.porukeNaMalimRačunimaToolStripMenuItem_Click);
            // 
            // fiskalizacijaToolStripMenuItem
            // 
            this.fiskalizacijaToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.radnoVrijemePoslovniProstorInterniAktToolStripMenuItem,
            this.provjeraZaštitnogKodaToolStripMenuItem1,
            this.fiskalizirajNefiskaliziraneToolStripMenuItem});
            this.fiskalizacijaToolStripMenuItem.Name = "fiskalizacijaToolStripMenuItem";
            resources.ApplyResources(this.fiskalizacijaToolStripMenuItem, "fiskalizacijaToolStripMenuItem");
            // 
            // radnoVrijemePoslovniProstorInterniAktToolStripMenuItem
            // 
            this.radnoVrijemePoslovniProstorInterniAktToolStripMenuItem.Name = "radnoVrijemePoslovniProstorInterniAktToolStripMenuItem";
            resources.ApplyResources(this.radnoVrijemePoslovniProstorInterniAktToolStripMenuItem, "radnoVrijemePoslovniProstorInterniAktToolStripMenuItem");
            this.radnoVrijemePoslovniProstorInterniAktToolStripMenuItem.Click += new System.EventHandler(this.radnoVrijemePoslovniProstorInterniAktToolStripMenuItem_Click);
            // 
            // provjeraZaštitnogKodaToolStripMenuItem1
            // 
            this.provjeraZaštitnogKodaToolStripMenuItem1.Name = "provjeraZaštitnogKodaToolStripMenuItem1";
            resources.ApplyResources(this.provjeraZaštitnogKodaToolStripMenuItem1, "provjeraZaštitnogKodaToolStripMenuItem1");
            this.provjeraZaštitnogKodaToolStripMenuItem1.Click += new System.EventHandler(this.provjeraZaštitnogKodaToolStripMenuItem1_Click);
            // 
            // fiskalizirajNefiskaliziraneToolStripMenuItem
            // 
            this.fiskalizirajNefiskaliziraneToolStripMenuItem.Name = "fiskalizirajNefiskaliziraneToolStripMenuItem";
            resources.ApplyResources(this.fiskalizirajNefiskaliziraneToolStripMenuItem, "fiskalizirajNefiskaliziraneToolStripMenuItem");
            this.fiskalizirajNefiskaliziraneToolStripMenuItem.Click += new System.EventHandler(this.fiskalizirajNefiskaliziraneToolStripMenuItem_Click);
            // 
            // licencaToolStripMenuItem
            // 
            this.licencaToolStripMenuItem.Name = "licencaToolStripMenuItem";
            resources.ApplyResources(this.licencaToolStripMenuItem, "licencaToolStripMenuItem");
            this.licencaToolStripMenuItem.Click += new System.EventHandler(this.licencaToolStripMenuItem_Click);
            // 
            // arhiviranjeToolStripMenuItem
            // 
            this.arhiviranjeToolStripMenuItem.Name = "arhiviranjeToolStripMenuItem";
            resources.ApplyResources(this.arhiviranjeToolStripMenuItem, "arhiviranjeToolStripMenuItem");
            this.arhiviranjeToolStripMenuItem.Click += new System.EventHandler(this.arhiviranjeToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
            this.toolStripMenuItem2.Click += new System.EventHandler(this.toolStripMenuItem2_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            resources.ApplyResources(this.exitToolStripMenuItem, "exitToolStripMenuItem");
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.izradaRačunaToolStripMenuItem1,
            this.izradaPonudeToolStripMenuItem,
            this.toolStripMenuItemIzradaNaloga,
            this.izradaOtpremniceToolStripMenuItem,
            this.izradaKnjižnogOdobrenjaToolStripMenuItem1,
            this.toolStripSeparator1,
            this.izdaniRačuniToolStripMenuItem,
            this.izdanePonudeToolStripMenuItem,
            this.toolStripMenuItemIzdaniNalozi,
            this.izdaneOtpremniceToolStripMenuItem,
            this.izdanaKnjižnaOdobrenjaToolStripMenuItem,
            this.toolStripSeparator2,
            this.šifrantiToolStripMenuItem,
            this.toolStripSeparator3,
            this.skladišteToolStripMenuItem,
            this.stanjeSkladištaToolStripMenuItem,
            this.toolStripMenuItem4,
            this.toolStripMenuItemKalkulacijeStandard,
            this.kalkulacijeprimkeToolStripMenuItem,
            this.kalkulacijeprimkeUvozToolStripMenuItem,
            this.karticaArtiklaToolStripMenuItem1,
            this.godišnjaInventuraToolStripMenuItem,
            this.inventureToolStripMenuItem,
            this.dugoviToolStripMenuItem,
            this.blagajnaToolStripMenuItem,
            this.smjeneToolStripMenuItem,
            this.izmjeneCjenikaToolStripMenuItem});
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            resources.ApplyResources(this.toolStripMenuItem3, "toolStripMenuItem3");
            // 
            // izradaRačunaToolStripMenuItem1
            // 
            this.izradaRačunaToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.izradaRačunaToolStripMenuItem2,
            this.izradaRačunaGraditeljstvoToolStripMenuItem,
            this.izradaRačunaEUToolStripMenuItem1});
            this.izradaRačunaToolStripMenuItem1.Name = "izradaRačunaToolStripMenuItem1";
            resources.ApplyResources(this.izradaRačunaToolStripMenuItem1, "izradaRačunaToolStripMenuItem1");
            // 
            // izradaRačunaToolStripMenuItem2
            // 
            this.izradaRačunaToolStripMenuItem2.Name = "izradaRačunaToolStripMenuItem2";
            resources.ApplyResources(this.izradaRačunaToolStripMenuItem2, "izradaRačunaToolStripMenuItem2");
            this.izradaRačunaToolStripMenuItem2.Click += new System.EventHandler(this.buttonIzradaRacuna_Click);
            // 
            // izradaRačunaGraditeljstvoToolStripMenuItem
            // 
            this.izradaRačunaGraditeljstvoToolStripMenuItem.Name = "izradaRačunaGraditeljstvoToolStripMenuItem";
            resources.ApplyResources(this.izradaRačunaGraditeljstvoToolStripMenuItem, "izradaRačunaGraditeljstvoToolStripMenuItem");
            this.izradaRačunaGraditeljstvoToolStripMenuItem.Click += new System.EventHandler(this.izradaRačunaGraditeljstvoToolStripMenuItem_Click);
            // 
            // izradaRačunaEUToolStripMenuItem1
            // 
            this.izradaRačunaEUToolStripMenuItem1.Name = "izradaRačunaEUToolStripMenuItem1";
            resources.ApplyResources(this.izradaRačunaEUToolStripMenuItem1, "izradaRačunaEUToolStripMenuItem1");
            this.izradaRačunaEUToolStripMenuItem1.Click += new System.EventHandler(this.izradaRačunaEUToolStripMenuItem_Click);
            // 
            // izradaPonudeToolStripMenuItem
            // 
            this.izradaPonudeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.izradaPonudeToolStripMenuItem1,
            this.izradaPonudeGraditeljstvoToolStripMenuItem,
            this.izradaPonudeEUIzvozToolStripMenuItem});
            this.izradaPonudeToolStripMenuItem.Name = "izradaPonudeToolStripMenuItem";
            resources.ApplyResources(this.izradaPonudeToolStripMenuItem, "izradaPonudeToolStripMenuItem");
            // 
            // izradaPonudeToolStripMenuItem1
            // 
            this.izradaPonudeToolStripMenuItem1.Name = "izradaPonudeToolStripMenuItem1";
            resources.ApplyResources(this.izradaPonudeToolStripMenuItem1, "izradaPonudeToolStripMenuItem1");
            this.izradaPonudeToolStripMenuItem1.Click += new System.EventHandler(this.izradaPonudeToolStripMenuItem1_Click);
            // 
            // izradaPonudeGraditeljstvoToolStripMenuItem
            // 
            this.izradaPonudeGraditeljstvoToolStripMenuItem.Name = "izradaPonudeGraditeljstvoToolStripMenuItem";
            resources.ApplyResources(this.izradaPonudeGraditeljstvoToolStripMenuItem, "izradaPonudeGraditeljstvoToolStripMenuItem");
            this.izradaPonudeGraditeljstvoToolStripMenuItem.Click += new System.EventHandler(this.izradaPonudeGraditeljstvoToolStripMenuItem_Click);
            // 
            // izradaPonudeEUIzvozToolStripMenuItem
            // 
            this.izradaPonudeEUIzvozToolStripMenuItem.Name = "izradaPonudeEUIzvozToolStripMenuItem";
            resources.ApplyResources(this.izradaPonudeEUIzvozToolStripMenuItem, "izradaPonudeEUIzvozToolStripMenuItem");
            this.izradaPonudeEUIzvozToolStripMenuItem.Click += new System.EventHandler(this.izradaPonudeEUIzvozToolStripMenuItem_Click);
            // 
            // toolStripMenuItemIzradaNaloga
            // 
            this.toolStripMenuItemIzradaNaloga.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.izradaNalogaToolStripMenuItem,
            this.izradaNalogaEUIzvozToolStripMenuItem});
            this.toolStripMenuItemIzradaNaloga.Name = "toolStripMenuItemIzradaNaloga";
            resources.ApplyResources(this.toolStripMenuItemIzradaNaloga, "toolStripMenuItemIzradaNaloga");
            this.toolStripMenuItemIzradaNaloga.Click += new System.EventHandler(this.toolStripMenuItemIzradaNaloga_Click);
            // 
            // izradaNalogaToolStripMenuItem
            // 
            this.izradaNalogaToolStripMenuItem.Name = "izradaNalogaToolStripMenuItem";
            resources.ApplyResources(this.izradaNalogaToolStripMenuItem, "izradaNalogaToolStripMenuItem");
            this.izradaNalogaToolStripMenuItem.Click += new System.EventHandler(this.izradaNalogaToolStripMenuItem_Click);
            // 
            // izradaNalogaEUIzvozToolStripMenuItem
            // 
            this.izradaNalogaEUIzvozToolStripMenuItem.Name = "izradaNalogaEUIzvozToolStripMenuItem";
            resources.ApplyResources(this.izradaNalogaEUIzvozToolStripMenuItem, "izradaNalogaEUIzvozToolStripMenuItem");
            this.izradaNalogaEUIzvozToolStripMenuItem.Click += new System.EventHandler(this.izradaNalogaEUIzvozToolStripMenuItem_Click);
            // 
            // izradaOtpremniceToolStripMenuItem
            // 
            this.izradaOtpremniceToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.izradaOtpremniceToolStripMenuItem1,
            this.izradaOtpremniceGraditeljstvoToolStripMenuItem,
            this.izradaOtpremniceEUIzvozToolStripMenuItem});
            this.izradaOtpremniceToolStripMenuItem.Name = "izradaOtpremniceToolStripMenuItem";
            resources.ApplyResources(this.izradaOtpremniceToolStripMenuItem, "izradaOtpremniceToolStripMenuItem");
            this.izradaOtpremniceToolStripMenuItem.Click += new System.EventHandler(this.izradaOtpremniceToolStripMenuItem_Click);
            // 
            // izradaOtpremniceToolStripMenuItem1
            // 
            this.izradaOtpremniceToolStripMenuItem1.Name = "izradaOtpremniceToolStripMenuItem1";
            resources.ApplyResources(this.izradaOtpremniceToolStripMenuItem1, "izradaOtpremniceToolStripMenuItem1");
            this.izradaOtpremniceToolStripMenuItem1.Click += new System.EventHandler(this.izradaOtpremniceToolStripMenuItem1_Click);
            // 
            // izradaOtpremniceGraditeljstvoToolStripMenuItem
            // 
            this.izradaOtpremniceGraditeljstvoToolStripMenuItem.Name = "izradaOtpremniceGraditeljstvoToolStripMenuItem";
            resources.ApplyResources(this.izradaOtpremniceGraditeljstvoToolStripMenuItem, "izradaOtpremniceGraditeljstvoToolStripMenuItem");
            this.izradaOtpremniceGraditeljstvoToolStripMenuItem.Click += new System.EventHandler(this.izradaOtpremniceGraditeljstvoToolStripMenuItem_Click);
            // 
            // izradaOtpremniceEUIzvozToolStripMenuItem
            // 
            this.izradaOtpremniceEUIzvozToolStripMenuItem.Name = "izradaOtpremniceEUIzvozToolStripMenuItem";
            resources.ApplyResources(this.izradaOtpremniceEUIzvozToolStripMenuItem, "izradaOtpremniceEUIzvozToolStripMenuItem");
            this.izradaOtpremniceEUIzvozToolStripMenuItem.Click += new System.EventHandler(this.izradaOtpremniceEUIzvozToolStripMenuItem_Click);
            // 
            // izradaKnjižnogOdobrenjaToolStripMenuItem1
            // 
            this.izradaKnjižnogOdobrenjaToolStripMenuItem1.Name = "izradaKnjižnogOdobrenjaToolStripMenuItem1";
            resources.ApplyResources(this.izradaKnjižnogOdobrenjaToolStripMenuItem1, "izradaKnjižnogOdobrenjaToolStripMenuItem1");
            this.izradaKnjižnogOdobrenjaToolStripMenuItem1.Click += new System.EventHandler(this.izradaKnjižnogOdobrenjaToolStripMenuItem1_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // izdaniRačuniToolStripMenuItem
            // 
            this.izdaniRačuniToolStripMenuItem.Name = "izdaniRačuniToolStripMenuItem";
            resources.ApplyResources(this.izdaniRačuniToolStripMenuItem, "izdaniRačuniToolStripMenuItem");
            this.izdaniRačuniToolStripMenuItem.Click += new System.EventHandler(this.buttonRacuni_Click);
            // 
            // izdanePonudeToolStripMenuItem
            // 
            this.izdanePonudeToolStripMenuItem.Name = "izdanePonudeToolStripMenuItem";
            resources.ApplyResources(this.izdanePonudeToolStripMenuItem, "izdanePonudeToolStripMenuItem");
            this.izdanePonudeToolStripMenuItem.Click += new System.EventHandler(this.buttonPonude_Click);
            // 
            // toolStripMenuItemIzdaniNalozi
            // 
            this.toolStripMenuItemIzdaniNalozi.Name = "toolStripMenuItemIzdaniNalozi";
            resources.ApplyResources(this.toolStripMenuItemIzdaniNalozi, "toolStripMenuItemIzdaniNalozi");
            this.toolStripMenuItemIzdaniNalozi.Click += new System.EventHandler(this.toolStripMenuItemIzdaniNalozi_Click);
            // 
            // izdaneOtpremniceToolStripMenuItem
            // 
            this.izdaneOtpremniceToolStripMenuItem.Name = "izdaneOtpremniceToolStripMenuItem";
            resources.ApplyResources(this.izdaneOtpremniceToolStripMenuItem, "izdaneOtpremniceToolStripMenuItem");
            this.izdaneOtpremniceToolStripMenuItem.Click += new System.EventHandler(this.izdaneOtpremniceToolStripMenuItem_Click);
            // 
            // izdanaKnjižnaOdobrenjaToolStripMenuItem
            // 
            this.izdanaKnjižnaOdobrenjaToolStripMenuItem.Name = "izdanaKnjižnaOdobrenjaToolStripMenuItem";
            resources.ApplyResources(this.izdanaKnjižnaOdobrenjaToolStripMenuItem, "izdanaKnjižnaOdobrenjaToolStripMenuItem");
            this.izdanaKnjižnaOdobrenjaToolStripMenuItem.Click += new System.EventHandler(this.izdanaKnjižnaOdobrenjaToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // šifrantiToolStripMenuItem
            // 
            this.šifrantiToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pošteIGradoviToolStripMenuItem,
            this.strankeToolStripMenuItem,
            this.zaposleniToolStripMenuItem,
            this.dobavljačiToolStripMenuItem,
            this.materijaliIArtikliToolStripMenuItem,
            this.radoviIUslugeToolStripMenuItem,
            this.kategorijeMIAToolStripMenuItem,
            this.kategorijeRIUToolStripMenuItem,
            this.cjenikMaterijalaToolStripMenuItem,
            this.vozilaToolStripMenuItem,
            this.porezneGrupeToolStripMenuItem});
            this.šifrantiToolStripMenuItem.Name = "šifrantiToolStripMenuItem";
            resources.ApplyResources(this.šifrantiToolStripMenuItem, "šifrantiToolStripMenuItem");
            // 
            // pošteIGradoviToolStripMenuItem
            // 
            this.pošteIGradoviToolStripMenuItem.Name = "pošteIGradoviToolStripMenuItem";
            resources.ApplyResources(this.pošteIGradoviToolStripMenuItem, "pošteIGradoviToolStripMenuItem");
            this.pošteIGradoviToolStripMenuItem.Click += new System.EventHandler(this.buttonPošte_Click);
            // 
            // strankeToolStripMenuItem
            // 
            this.strankeToolStripMenuItem.Name = "strankeToolStripMenuItem";
            resources.ApplyResources(this.strankeToolStripMenuItem, "strankeToolStripMenuItem");
            this.strankeToolStripMenuItem.Click += new System.EventHandler(this.buttonStranke_Click);
            // 
            // zaposleniToolStripMenuItem
            // 
            this.zaposleniToolStripMenuItem.Name = "zaposleniToolStripMenuItem";
            resources.ApplyResources(this.zaposleniToolStripMenuItem, "zaposleniToolStripMenuItem");
            this.zaposleniToolStripMenuItem.Click += new System.EventHandler(this.buttonZaposleni_Click);
            // 
            // dobavljačiToolStripMenuItem
            // 
            this.dobavljačiToolStripMenuItem.Name = "dobavljačiToolStripMenuItem";
            resources.ApplyResources(this.dobavljačiToolStripMenuItem, "dobavljačiToolStripMenuItem");
            this.dobavljačiToolStripMenuItem.Click += new System.EventHandler(this.dobavljačiToolStripMenuItem_Click);
            // 
            // materijaliIArtikliToolStripMenuItem
            // 
            this.materijaliIArtikliToolStripMenuItem.Name = "materijaliIArtikliToolStripMenuItem";
            resources.ApplyResources(this.materijaliIArtikliToolStripMenuItem, "materijaliIArtikliToolStripMenuItem");
            this.materijaliIArtikliToolStripMenuItem.Click += new System.EventHandler(this.buttonMaterijali_Click);
            // 
            // radoviIUslugeToolStripMenuItem
            // 
            this.radoviIUslugeToolStripMenuItem.Name = "radoviIUslugeToolStripMenuItem";
            resources.ApplyResources(this.radoviIUslugeToolStripMenuItem, "radoviIUslugeToolStripMenuItem");
            this.radoviIUslugeToolStripMenuItem.Click += new System.EventHandler(this.buttonRadovi_Click);
            // 
            // kategorijeMIAToolStripMenuItem
            // 
            this.kategorijeMIAToolStripMenuItem.Name = "kategorijeMIAToolStripMenuItem";
            resources.ApplyResources(this.kategorijeMIAToolStripMenuItem, "kategorijeMIAToolStripMenuItem");
            this.kategorijeMIAToolStripMenuItem.Click += new System.EventHandler(this.buttonKategorijeMaterijala_Click);
            // 
            // kategorijeRIUToolStripMenuItem
            // 
            this.kategorijeRIUToolStripMenuItem.Name = "kategorijeRIUToolStripMenuItem";
            resources.ApplyResources(this.kategorijeRIUToolStripMenuItem, "kategorijeRIUToolStripMenuItem");
            this.kategorijeRIUToolStripMenuItem.Click += new System.EventHandler(this.buttonKategorijeRadova_Click);
            // 
            // cjenikMaterijalaToolStripMenuItem
            // 
            this.cjenikMaterijalaToolStripMenuItem.Name = "cjenikMaterijalaToolStripMenuItem";
            resources.ApplyResources(this.cjenikMaterijalaToolStripMenuItem, "cjenikMaterijalaToolStripMenuItem");
            this.cjenikMaterijalaToolStripMenuItem.Click += new System.EventHandler(this.cjenikMaterijalaToolStripMenuItem_Click);
            // 
            // vozilaToolStripMenuItem
            // 
            this.vozilaToolStripMenuItem.Name = "vozilaToolStripMenuItem";
            resources.ApplyResources(this.vozilaToolStripMenuItem, "vozilaToolStripMenuItem");
            this.vozilaToolStripMenuItem.Click += new System.EventHandler(this.vozilaToolStripMenuItem_Click);
            // 
            // porezneGrupeToolStripMenuItem
            // 
            this.porezneGrupeToolStripMenuItem.Name = "porezneGrupeToolStripMenuItem";
            resources.ApplyResources(this.porezneGrupeToolStripMenuItem, "porezneGrupeToolStripMenuItem");
            this.porezneGrupeToolStripMenuItem.Click += new System.EventHandler(this.porezneGrupeToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // skladišteToolStripMenuItem
            // 
            this.skladišteToolStripMenuItem.Name = "skladišteToolStripMenuItem";
            resources.ApplyResources(this.skladišteToolStripMenuItem, "skladišteToolStripMenuItem");
            this.skladišteToolStripMenuItem.Click += new System.EventHandler(this.buttonSkladista_Click);
            // 
            // stanjeSkladištaToolStripMenuItem
            // 
            this.stanjeSkladištaToolStripMenuItem.Name = "stanjeSkladištaToolStripMenuItem";
            resources.ApplyResources(this.stanjeSkladištaToolStripMenuItem, "stanjeSkladištaToolStripMenuItem");
            this.stanjeSkladištaToolStripMenuItem.Click += new System.EventHandler(this.buttonStanjaSkladišta_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            resources.ApplyResources(this.toolStripMenuItem4, "toolStripMenuItem4");
            this.toolStripMenuItem4.Click += new System.EventHandler(this.toolStripMenuItem4_Click);
            // 
            // toolStripMenuItemKalkulacijeStandard
            // 
            this.toolStripMenuItemKalkulacijeStandard.Name = "toolStripMenuItemKalkulacijeStandard";
            resources.ApplyResources(this.toolStripMenuItemKalkulacijeStandard, "toolStripMenuItemKalkulacijeStandard");
            this.toolStripMenuItemKalkulacijeStandard.Click += new System.EventHandler(this.toolStripMenuItemKalkulacijeStandard_Click);
            // 
            // kalkulacijeprimkeToolStripMenuItem
            // 
            this.kalkulacijeprimkeToolStripMenuItem.Name = "kalkulacijeprimkeToolStripMenuItem";
            resources.ApplyResources(this.kalkulacijeprimkeToolStripMenuItem, "kalkulacijeprimkeToolStripMenuItem");
            this.kalkulacijeprimkeToolStripMenuItem.Click += new System.EventHandler(this.kalkulacijeprimkeToolStripMenuItem_Click);
            // 
            // kalkulacijeprimkeUvozToolStripMenuItem
            // 
            this.kalkulacijeprimkeUvozToolStripMenuItem.Name = "kalkulacijeprimkeUvozToolStripMenuItem";
            resources.ApplyResources(this.kalkulacijeprimkeUvozToolStripMenuItem, "kalkulacijeprimkeUvozToolStripMenuItem");
            this.kalkulacijeprimkeUvozToolStripMenuItem.Click += new System.EventHandler(this.kalkulacijeprimkeUvozToolStripMenuItem_Click);
            // 
            // karticaArtiklaToolStripMenuItem1
            // 
            this.karticaArtiklaToolStripMenuItem1.Name = "karticaArtiklaToolStripMenuItem1";
            resources.ApplyResources(this.karticaArtiklaToolStripMenuItem1, "karticaArtiklaToolStripMenuItem1");
            this.karticaArtiklaToolStripMenuItem1.Click += new System.EventHandler(this.karticaArtiklaToolStripMenuItem1_Click);
            // 
            // godišnjaInventuraToolStripMenuItem
            // 
            this.godišnjaInventuraToolStripMenuItem.Name = "godišnjaInventuraToolStripMenuItem";
            resources.ApplyResources(this.godišnjaInventuraToolStripMenuItem, "godišnjaInventuraToolStripMenuItem");
            this.godišnjaInventuraToolStripMenuItem.Click += new System.EventHandler(this.godišnjaInventuraToolStripMenuItem_Click);
            // 
            // inventureToolStripMenuItem
            // 
            this.inventureToolStripMenuItem.Name = "inventureToolStripMenuItem";
            resources.ApplyResources(this.inventureToolStripMenuItem, "inventureToolStripMenuItem");
            this.inventureToolStripMenuItem.Click += new System.EventHandler(this.inventureToolStripMenuItem_Click);
            // 
            // dugoviToolStripMenuItem
            // 
            this.dugoviToolStripMenuItem.Name = "dugoviToolStripMenuItem";
            resources.ApplyResources(this.dugoviToolStripMenuItem, "dugoviToolStripMenuItem");
            this.dugoviToolStripMenuItem.Click += new System.EventHandler(this.dugoviToolStripMenuItem_Click);
            // 
            // blagajnaToolStripMenuItem
            // 
            this.blagajnaToolStripMenuItem.Name = "blagajnaToolStripMenuItem";
            resources.ApplyResources(this.blagajnaToolStripMenuItem, "blagajnaToolStripMenuItem");
            this.blagajnaToolStripMenuItem.Click += new System.EventHandler(this.blagajnaToolStripMenuItem_Click);
            // 
            // smjeneToolStripMenuItem
            // 
            this.smjeneToolStripMenuItem.Name = "smjeneToolStripMenuItem";
            resources.ApplyResources(this.smjeneToolStripMenuItem, "smjeneToolStripMenuItem");
            this.smjeneToolStripMenuItem.Click += new System.EventHandler(this.smjeneToolStripMenuItem_Click);
            // 
            // izmjeneCjenikaToolStripMenuItem
            // 
            this.izmjeneCjenikaToolStripMenuItem.Name = "izmjeneCjenikaToolStripMenuItem";
            resources.ApplyResources(this.izmjeneCjenikaToolStripMenuItem, "izmjeneCjenikaToolStripMenuItem");
            this.izmjeneCjenikaToolStripMenuItem.Click += new System.EventHandler(this.izmjeneCjenikaToolStripMenuItem_Click);
            // 
            // eRačuniToolStripMenuItem
            // 
            this.eRačuniToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pregledEračunaToolStripMenuItem,
            this.pregledSvihEračunaToolStripMenuItem,
            this.pregledIzlaznihposlanihToolStripMenuItem,
            this.pregledUlaznihDokumenataToolStripMenuItem,
            this.postavkeEračunaToolStripMenuItem});
            this.eRačuniToolStripMenuItem.Name = "eRačuniToolStripMenuItem";
            resources.ApplyResources(this.eRačuniToolStripMenuItem, "eRačuniToolStripMenuItem");
            // 
            // pregledEračunaToolStripMenuItem
            // 
            this.pregledEračunaToolStripMenuItem.Name = "pregledEračunaToolStripMenuItem";
            resources.ApplyResources(this.pregledEračunaToolStripMenuItem, "pregledEračunaToolStripMenuItem");
            this.pregledEračunaToolStripMenuItem.Click += new System.EventHandler(this.pregledEračunaToolStripMenuItem_Click);
            // 
            // pregledSvihEračunaToolStripMenuItem
            // 
            this.pregledSvihEračunaToolStripMenuItem.Name = "pregledSvihEračunaToolStripMenuItem";
            resources.ApplyResources(this.pregledSvihEračunaToolStripMenuItem, "pregledSvihEračunaToolStripMenuItem");
            this.pregledSvihEračunaToolStripMenuItem.Click += new System.EventHandler(this.pregledSvihEračunaToolStripMenuItem_Click);
            // 
            // pregledIzlaznihposlanihToolStripMenuItem
            // 
            this.pregledIzlaznihposlanihToolStripMenuItem.Name = "pregledIzlaznihposlanihToolStripMenuItem";
            resources.ApplyResources(this.pregledIzlaznihposlanihToolStripMenuItem, "pregledIzlaznihposlanihToolStripMenuItem");
            this.pregledIzlaznihposlanihToolStripMenuItem.Click += new System.EventHandler(this.pregledIzlaznihposlanihToolStripMenuItem_Click);
            // 
            // pregledUlaznihDokumenataToolStripMenuItem
            // 
            this.pregledUlaznihDokumenataToolStripMenuItem.Name = "pregledUlaznihDokumenataToolStripMenuItem";
            resources.ApplyResources(this.pregledUlaznihDokumenataToolStripMenuItem, "pregledUlaznihDokumenataToolStripMenuItem");
            this.pregledUlaznihDokumenataToolStripMenuItem.Click += new System.EventHandler(this.pregledUlaznihDokumenataToolStripMenuItem_Click);
            // 
            // postavkeEračunaToolStripMenuItem
            // 
            this.postavkeEračunaToolStripMenuItem.Name = "postavkeEračunaToolStripMenuItem";
            resources.ApplyResources(this.postavkeEračunaToolStripMenuItem, "postavkeEračunaToolStripMenuItem");
            this.postavkeEračunaToolStripMenuItem.Click += new System.EventHandler(this.postavkeEračunaToolStripMenuItem_Click);
            // 
            // ispisiToolStripMenuItem
            // 
            this.ispisiToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dnevniPrometToolStripMenuItem,
            this.pregledPrometaPoArtiklimaToolStripMenuItem,
            this.ispisProdanihArtikalaPOSToolStripMenuItem,
            this.etiketeMaloprodajaToolStripMenuItem,
            this.knjigaPrometaToolStripMenuItem,
            this.grafArtikliUslugeToolStripMenuItem,
            this.ispisStanjaSkladištaToolStripMenuItem,
            this.knjigaPopisaToolStripMenuItem,
            this.karticaArtiklaToolStripMenuItem,
            this.zapisnikOPromijeniCijeneToolStripMenuItem,
            this.terenskiDodatakToolStripMenuItem,
            this.pregledneplaćenihToolStripMenuItem,
            this.ispisObavijestiONeplaćenimRačunimToolStripMenuItem,
            this.prometPoSatimaToolStripMenuItem,
            this.ispisNarudžbeAritkalaToolStripMenuItem,
            this.ispisSažetakaPrimkikalkulacijaToolStripMenuItem,
            this.ispisURAPretporezToolStripMenuItem});
            this.ispisiToolStripMenuItem.Name = "ispisiToolStripMenuItem";
            resources.ApplyResources(this.ispisiToolStripMenuItem, "ispisiToolStripMenuItem");
            // 
            // dnevniPrometToolStripMenuItem
            // 
            this.dnevniPrometToolStripMenuItem.Name = "dnevniPrometToolStripMenuItem";
            resources.ApplyResources(this.dnevniPrometToolStripMenuItem, "dnevniPrometToolStripMenuItem");
            this.dnevniPrometToolStripMenuItem.Click += new System.EventHandler(this.dnevniPrometToolStripMenuItem_Click);
            // 
            // pregledPrometaPoArtiklimaToolStripMenuItem
            // 
            this.pregledPrometaPoArtiklimaToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.prodajniPrometToolStripMenuItem,
            this.prometProdajaBezGrupiranjaPoCijenamaToolStripMenuItem,
            this.prometSaMaržamaToolStripMenuItem,
            this.prometPoDobavljačimaIKategorijamaToolStripMenuItem});
            this.pregledPrometaPoArtiklimaToolStripMenuItem.Name = "pregledPrometaPoArtiklimaToolStripMenuItem";
            resources.ApplyResources(this.pregledPrometaPoArtiklimaToolStripMenuItem, "pregledPrometaPoArtiklimaToolStripMenuItem");
            // 
            // prodajniPrometToolStripMenuItem
            // 
            this.prodajniPrometToolStripMenuItem.Name = "prodajniPrometToolStripMenuItem";
            resources.ApplyResources(this.prodajniPrometToolStripMenuItem, "prodajniPrometToolStripMenuItem");
            this.prodajniPrometToolStripMenuItem.Click += new System.EventHandler(this.prodajniPrometToolStripMenuItem_Click);
            // 
            // prometProdajaBezGrupiranjaPoCijenamaToolStripMenuItem
            // 
            this.prometProdajaBezGrupiranjaPoCijenamaToolStripMenuItem.Name = "prometProdajaBezGrupiranjaPoCijenamaToolStripMenuItem";
            resources.ApplyResources(this.prometProdajaBezGrupiranjaPoCijenamaToolStripMenuItem, "prometProdajaBezGrupiranjaPoCijenamaToolStripMenuItem");
            this.prometProdajaBezGrupiranjaPoCijenamaToolStripMenuItem.Click += new System.EventHandler(this.prometProdajaBezGrupiranjaPoCijenamaToolStripMenuItem_Click);
            // 
            // prometSaMaržamaToolStripMenuItem
            // 
            this.prometSaMaržamaToolStripMenuItem.Name = "prometSaMaržamaToolStripMenuItem";
            resources.ApplyResources(this.prometSaMaržamaToolStripMenuItem, "prometSaMaržamaToolStripMenuItem");
            this.prometSaMaržamaToolStripMenuItem.Click += new System.EventHandler(this.prometSaMaržamaToolStripMenuItem_Click);
            // 
            // prometPoDobavljačimaIKategorijamaToolStripMenuItem
            // 
            this.prometPoDobavljačimaIKategorijamaToolStripMenuItem.Name = "prometPoDobavljačimaIKategorijamaToolStripMenuItem";
            resources.ApplyResources(this.prometPoDobavljačimaIKategorijamaToolStripMenuItem, "prometPoDobavljačimaIKategorijamaToolStripMenuItem");
            this.prometPoDobavljačimaIKategorijamaToolStripMenuItem.Click += new System.EventHandler(this.prometPoDobavljačimaIKategorijamaToolStripMenuItem_Click);
            // 
            // ispisProdanihArtikalaPOSToolStripMenuItem
            // 
            this.ispisProdanihArtikalaPOSToolStripMenuItem.Name = "ispisProdanihArtikalaPOSToolStripMenuItem";
            resources.ApplyResources(this.ispisProdanihArtikalaPOSToolStripMenuItem, "ispisProdanihArtikalaPOSToolStripMenuItem");
            this.ispisProdanihArtikalaPOSToolStripMenuItem.Click += new System.EventHandler(this.ispisProdanihArtikalaPOSToolStripMenuItem_Click);
            // 
            // etiketeMaloprodajaToolStripMenuItem
            // 
            this.etiketeMaloprodajaToolStripMenuItem.Name = "etiketeMaloprodajaToolStripMenuItem";
            resources.ApplyResources(this.etiketeMaloprodajaToolStripMenuItem, "etiketeMaloprodajaToolStripMenuItem");
            this.etiketeMaloprodajaToolStripMenuItem.Click += new System.EventHandler(this.etiketeMaloprodajaToolStripMenuItem_Click);
            // 
            // knjigaPrometaToolStripMenuItem
            // 
            this.knjigaPrometaToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.knjigaPrometaPoRačunimaToolStripMenuItem,
            this.knjigaPrometadnevnoZbirnoToolStripMenuItem});
            this.knjigaPrometaToolStripMenuItem.Name = "knjigaPrometaToolStripMenuItem";
            resources.ApplyResources(this.knjigaPrometaToolStripMenuItem, "knjigaPrometaToolStripMenuItem");
            // 
            // knjigaPrometaPoRačunimaToolStripMenuItem
            // 
            this.knjigaPrometaPoRačunimaToolStripMenuItem.Name = "knjigaPrometaPoRačunimaToolStripMenuItem";
            resources.ApplyResources(this.knjigaPrometaPoRačunimaToolStripMenuItem, "knjigaPrometaPoRačunimaToolStripMenuItem");
            this.knjigaPrometaPoRačunimaToolStripMenuItem.Click += new System.EventHandler(this.knjigaPrometaToolStripMenuItem_Click);
            // 
            // knjigaPrometadnevnoZbirnoToolStripMenuItem
            // 
            this.knjigaPrometadnevnoZbirnoToolStripMenuItem.Name = "knjigaPrometadnevnoZbirnoToolStripMenuItem";
            resources.ApplyResources(this.knjigaPrometadnevnoZbirnoToolStripMenuItem, "knjigaPrometadnevnoZbirnoToolStripMenuItem");
            this.knjigaPrometadnevnoZbirnoToolStripMenuItem.Click += new System.EventHandler(this.knjigaPrometadnevnoZbirnoToolStripMenuItem_Click);
            // 
            // grafArtikliUslugeToolStripMenuItem
            // 
            this.grafArtikliUslugeToolStripMenuItem.Name = "grafArtikliUslugeToolStripMenuItem";
            resources.ApplyResources(this.grafArtikliUslugeToolStripMenuItem, "grafArtikliUslugeToolStripMenuItem");
            this.grafArtikliUslugeToolStripMenuItem.Click += new System.EventHandler(this.grafArtikliUslugeToolStripMenuItem_Click);
            // 
            // ispisStanjaSkladištaToolStripMenuItem
            // 
            this.ispisStanjaSkladištaToolStripMenuItem.Name = "ispisStanjaSkladištaToolStripMenuItem";
            resources.ApplyResources(this.ispisStanjaSkladištaToolStripMenuItem, "ispisStanjaSkladištaToolStripMenuItem");
            this.ispisStanjaSkladištaToolStripMenuItem.Click += new System.EventHandler(this.ispisStanjaSkladištaToolStripMenuItem_Click);
            // 
            // knjigaPopisaToolStripMenuItem
            // 
            this.knjigaPopisaToolStripMenuItem.Name = "knjigaPopisaToolStripMenuItem";
            resources.ApplyResources(this.knjigaPopisaToolStripMenuItem, "knjigaPopisaToolStripMenuItem");
            this.knjigaPopisaToolStripMenuItem.Click += new System.EventHandler(this.knjigaPopisaToolStripMenuItem_Click);
            // 
            // karticaArtiklaToolStripMenuItem
            // 
            this.karticaArtiklaToolStripMenuItem.Name = "karticaArtiklaToolStripMenuItem";
            resources.ApplyResources(this.karticaArtiklaToolStripMenuItem, "karticaArtiklaToolStripMenuItem");
            this.karticaArtiklaToolStripMenuItem.Click += new System.EventHandler(this.karticaArtiklaToolStripMenuItem_Click);
            // 
            // zapisnikOPromijeniCijeneToolStripMenuItem
            // 
            this.zapisnikOPromijeniCijeneToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pojedinačniPregledToolStripMenuItem,
            this.rekapitulacijaToolStripMenuItem,
            this.rekapitulacijaSamoIzmjeneCijenaToolStripMenuItem});
            this.zapisnikOPromijeniCijeneToolStripMenuItem.Name = "zapisnikOPromijeniCijeneToolStripMenuItem";
            resources.ApplyResources(this.zapisnikOPromijeniCijeneToolStripMenuItem, "zapisnikOPromijeniCijeneToolStripMenuItem");
            // 
            // pojedinačniPregledToolStripMenuItem
            // 
            this.pojedinačniPregledToolStripMenuItem.Name = "pojedinačniPregledToolStripMenuItem";
            resources.ApplyResources(this.pojedinačniPregledToolStripMenuItem, "pojedinačniPregledToolStripMenuItem");
            this.pojedinačniPregledToolStripMenuItem.Click += new System.EventHandler(this.pojedinačniPregledToolStripMenuItem_Click);
            // 
            // rekapitulacijaToolStripMenuItem
            // 
            this.rekapitulacijaToolStripMenuItem.Name = "rekapitulacijaToolStripMenuItem";
            resources.ApplyResources(this.rekapitulacijaToolStripMenuItem, "rekapitulacijaToolStripMenuItem");
            this.rekapitulacijaToolStripMenuItem.Click += new System.EventHandler(this.rekapitulacijaToolStripMenuItem_Click);
            // 
            // rekapitulacijaSamoIzmjeneCijenaToolStripMenuItem
            // 
            this.rekapitulacijaSamoIzmjeneCijenaToolStripMenuItem.Name = "rekapitulacijaSamoIzmjeneCijenaToolStripMenuItem";
            resources.ApplyResources(this.rekapitulacijaSamoIzmjeneCijenaToolStripMenuItem, "rekapitulacijaSamoIzmjeneCijenaToolStripMenuItem");
            this.rekapitulacijaSamoIzmjeneCijenaToolStripMenuItem.Click += new System.EventHandler(this.rekapitulacijaSamoIzmjeneCijenaToolStripMenuItem_Click);
            // 
            // terenskiDodatakToolStripMenuItem
            // 
            this.terenskiDodatakToolStripMenuItem.Name = "terenskiDodatakToolStripMenuItem";
            resources.ApplyResources(this.terenskiDodatakToolStripMenuItem, "terenskiDodatakToolStripMenuItem");
            this.terenskiDodatakToolStripMenuItem.Click += new System.EventHandler(this.terenskiDodatakToolStripMenuItem_Click);
            // 
            // pregledneplaćenihToolStripMenuItem
            // 
            this.pregledneplaćenihToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pregledNeplaćenihToolStripMenuItem1,
            this.pregledPlaćenihToolStripMenuItem,
            this.pregledPrometaPoOsobljuToolStripMenuItem,
            this.pregledPrometaPoStrankamaToolStripMenuItem,
            this.pregledVeleprodajnihRačunaToolStripMenuItem,
            this.pregledUlaznoIzlaznihDokumenataToolStripMenuItem,
            this.pregledProdajeRobeSaKomisijeToolStripMenuItem});
            this.pregledneplaćenihToolStripMenuItem.Name = "pregledneplaćenihToolStripMenuItem";
            resources.ApplyResources(this.pregledneplaćenihToolStripMenuItem, "pregledneplaćenihToolStripMenuItem");
            // 
            // pregledNeplaćenihToolStripMenuItem1
            // 
            this.pregledNeplaćenihToolStripMenuItem1.Name = "pregledNeplaćenihToolStripMenuItem1";
            resources.ApplyResources(this.pregledNeplaćenihToolStripMenuItem1, "pregledNeplaćenihToolStripMenuItem1");
            this.pregledNeplaćenihToolStripMenuItem1.Click += new System.EventHandler(this.pregledNeplaćenihToolStripMenuItem1_Click);
            // 
            // pregledPlaćenihToolStripMenuItem
            // 
            this.pregledPlaćenihToolStripMenuItem.Name = "pregledPlaćenihToolStripMenuItem";
            resources.ApplyResources(this.pregledPlaćenihToolStripMenuItem, "pregledPlaćenihToolStripMenuItem");
            this.pregledPlaćenihToolStripMenuItem.Click += new System.EventHandler(this.pregledPlaćenihToolStripMenuItem_Click);
            // 
            // pregledPrometaPoOsobljuToolStripMenuItem
            // 
            this.pregledPrometaPoOsobljuToolStripMenuItem.Name = "pregledPrometaPoOsobljuToolStripMenuItem";
            resources.ApplyResources(this.pregledPrometaPoOsobljuToolStripMenuItem, "pregledPrometaPoOsobljuToolStripMenuItem");
            this.pregledPrometaPoOsobljuToolStripMenuItem.Click += new System.EventHandler(this.pregledPrometaPoOsobljuToolStripMenuItem_Click);
            // 
            // pregledPrometaPoStrankamaToolStripMenuItem
            // 
            this.pregledPrometaPoStrankamaToolStripMenuItem.Name = "pregledPrometaPoStrankamaToolStripMenuItem";
            resources.ApplyResources(this.pregledPrometaPoStrankamaToolStripMenuItem, "pregledPrometaPoStrankamaToolStripMenuItem");
            this.pregledPrometaPoStrankamaToolStripMenuItem.Click += new System.EventHandler(this.pregledPrometaPoStrankamaToolStripMenuItem_Click);
            // 
            // pregledVeleprodajnihRačunaToolStripMenuItem
            // 
            this.pregledVeleprodajnihRačunaToolStripMenuItem.Name = "pregledVeleprodajnihRačunaToolStripMenuItem";
            resources.ApplyResources(this.pregledVeleprodajnihRačunaToolStripMenuItem, "pregledVeleprodajnihRačunaToolStripMenuItem");
            this.pregledVeleprodajnihRačunaToolStripMenuItem.Click += new System.EventHandler(this.pregledVeleprodajnihRačunaToolStripMenuItem_Click);
            // 
            // pregledUlaznoIzlaznihDokumenataToolStripMenuItem
            // 
            this.pregledUlaznoIzlaznihDokumenataToolStripMenuItem.Name = "pregledUlaznoIzlaznihDokumenataToolStripMenuItem";
            resources.ApplyResources(this.pregledUlaznoIzlaznihDokumenataToolStripMenuItem, "pregledUlaznoIzlaznihDokumenataToolStripMenuItem");
            this.pregledUlaznoIzlaznihDokumenataToolStripMenuItem.Click += new System.EventHandler(this.pregledUlaznoIzlaznihDokumenataToolStripMenuItem_Click);
            // 
            // pregledProdajeRobeSaKomisijeToolStripMenuItem
            // 
            this.pregledProdajeRobeSaKomisijeToolStripMenuItem.Name = "pregledProdajeRobeSaKomisijeToolStripMenuItem";
            resources.ApplyResources(this.pregledProdajeRobeSaKomisijeToolStripMenuItem, "pregledProdajeRobeSaKomisijeToolStripMenuItem");
            this.pregledProdajeRobeSaKomisijeToolStripMenuItem.Click += new System.EventHandler(this.pregledProdajeRobeSaKomisijeToolStripMenuItem_Click);
            // 
            // ispisObavijestiONeplaćenimRačunimToolStripMenuItem
            // 
            this.ispisObavijestiONeplaćenimRačunimToolStripMenuItem.Name = "ispisObavijestiONeplaćenimRačunimToolStripMenuItem";
            resources.ApplyResources(this.ispisObavijestiONeplaćenimRačunimToolStripMenuItem, "ispisObavijestiONeplaćenimRačunimToolStripMenuItem");
            this.ispisObavijestiONeplaćenimRačunimToolStripMenuItem.Click += new System.EventHandler(this.ispisObavijestiONeplaćenimRačunimToolStripMenuItem_Click);
            // 
            // prometPoSatimaToolStripMenuItem
            // 
            this.prometPoSatimaToolStripMenuItem.Name = "prometPoSatimaToolStripMenuItem";
            resources.ApplyResources(this.prometPoSatimaToolStripMenuItem, "prometPoSatimaToolStripMenuItem");
            this.prometPoSatimaToolStripMenuItem.Click += new System.EventHandler(this.prometPoSatimaToolStripMenuItem_Click);
            // 
            // ispisNarudžbeAritkalaToolStripMenuItem
            // 
            this.ispisNarudžbeAritkalaToolStripMenuItem.Name = "ispisNarudžbeAritkalaToolStripMenuItem";
            resources.ApplyResources(this.ispisNarudžbeAritkalaToolStripMenuItem, "ispisNarudžbeAritkalaToolStripMenuItem");
            this.ispisNarudžbeAritkalaToolStripMenuItem.Click += new System.EventHandler(this.ispisNarudžbeAritkalaToolStripMenuItem_Click);
            // 
            // ispisSažetakaPrimkikalkulacijaToolStripMenuItem
            // 
            this.ispisSažetakaPrimkikalkulacijaToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.samoNabavneCijeneToolStripMenuItem,
            this.nabavneIProdajneCijeneToolStripMenuItem});
            this.ispisSažetakaPrimkikalkulacijaToolStripMenuItem.Name = "ispisSažetakaPrimkikalkulacijaToolStripMenuItem";
            resources.ApplyResources(this.ispisSažetakaPrimkikalkulacijaToolStripMenuItem, "ispisSažetakaPrimkikalkulacijaToolStripMenuItem");
            // 
            // samoNabavneCijeneToolStripMenuItem
            // 
            this.samoNabavneCijeneToolStripMenuItem.Name = "samoNabavneCijeneToolStripMenuItem";
            resources.ApplyResources(this.samoNabavneCijeneToolStripMenuItem, "samoNabavneCijeneToolStripMenuItem");
            this.samoNabavneCijeneToolStripMenuItem.Click += new System.EventHandler(this.samoNabavneCijeneToolStripMenuItem_Click);
            // 
            // nabavneIProdajneCijeneToolStripMenuItem
            // 
            this.nabavneIProdajneCijeneToolStripMenuItem.Name = "nabavneIProdajneCijeneToolStripMenuItem";
            resources.ApplyResources(this.nabavneIProdajneCijeneToolStripMenuItem, "nabavneIProdajneCijeneToolStripMenuItem");
            this.nabavneIProdajneCijeneToolStripMenuItem.Click += new System.EventHandler(this.nabavneIProdajneCijeneToolStripMenuItem_Click);
            // 
            // ispisURAPretporezToolStripMenuItem
            // 
            this.ispisURAPretporezToolStripMenuItem.Name = "ispisURAPretporezToolStripMenuItem";
            resources.ApplyResources(this.ispisURAPretporezToolStripMenuItem, "ispisURAPretporezToolStripMenuItem");
            this.ispisURAPretporezToolStripMenuItem.Click += new System.EventHandler(this.ispisURAPretporezToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.webHelpToolStripMenuItem,
            this.toolStripSeparator6,
            this.oNamaToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            resources.ApplyResources(this.helpToolStripMenuItem, "helpToolStripMenuItem");
            // 
            // webHelpToolStripMenuItem
            // 
            this.webHelpToolStripMenuItem.Name = "webHelpToolStripMenuItem";
            resources.ApplyResources(this.webHelpToolStripMenuItem, "webHelpToolStripMenuItem");
            this.webHelpToolStripMenuItem.Click += new System.EventHandler(this.webHelpToolStripMenuItem_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
            // 
            // oNamaToolStripMenuItem
            // 
            this.oNamaToolStripMenuItem.Name = "oNamaToolStripMenuItem";
            resources.ApplyResources(this.oNamaToolStripMenuItem, "oNamaToolStripMenuItem");
            this.oNamaToolStripMenuItem.Click += new System.EventHandler(this.oNamaToolStripMenuItem_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton1,
            this.toolStripSeparator4,
            this.toolStripButton2,
            this.toolStripLabel1,
            this.toolStripSeparator7,
            this.toolStripLabel2});
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Name = "toolStrip1";
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.Checked = true;
            this.toolStripButton1.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.toolStripButton1, "toolStripButton1");
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // toolStripButton2
            // 
            resources.ApplyResources(this.toolStripButton2, "toolStripButton2");
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Click += new System.EventHandler(this.toolStripButton2_Click);
            // 
            // toolStripLabel1
            // 
            resources.ApplyResources(this.toolStripLabel1, "toolStripLabel1");
            this.toolStripLabel1.ForeColor = System.Drawing.Color.Navy;
            this.toolStripLabel1.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.toolStripLabel1.Name = "toolStripLabel1";
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
            // 
            // toolStripLabel2
            // 
            resources.ApplyResources(this.toolStripLabel2, "toolStripLabel2");
            this.toolStripLabel2.ForeColor = System.Drawing.Color.Navy;
            this.toolStripLabel2.Name = "toolStripLabel2";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.panel1.Controls.Add(this.panelMenuLeft);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // panelMenuLeft
            // 
            resources.ApplyResources(this.panelMenuLeft, "panelMenuLeft");
            this.panelMenuLeft.BackColor = System.Drawing.Color.FromArgb(159, 192, 237);
            this.panelMenuLeft.Controls.Add(this.buttonPretrazivanjeUlaznoIzlaznih);
            this.panelMenuLeft.Controls.Add(this.buttonIzdaniNalozi);
            this.panelMenuLeft.Controls.Add(this.buttonIzradaNaloga);
            this.panelMenuLeft.Controls.Add(this.button6);
            this.panelMenuLeft.Controls.Add(this.label2);
            this.panelMenuLeft.Controls.Add(this.buttonCjenikMaterijala);
            this.panelMenuLeft.Controls.Add(this.label1);
            this.panelMenuLeft.Controls.Add(this.button5);
            this.panelMenuLeft.Controls.Add(this.buttonStanjeSkladistaCijene);
            this.panelMenuLeft.Controls.Add(this.buttonDobavljaci);
            this.panelMenuLeft.Controls.Add(this.label4);
            this.panelMenuLeft.Controls.Add(this.buttonKarticaArtikla);
            this.panelMenuLeft.Controls.Add(this.button2);
            this.panelMenuLeft.Controls.Add(this.buttonKalkulacije);
            this.panelMenuLeft.Controls.Add(this.button3);
            this.panelMenuLeft.Controls.Add(this.button29);
            this.panelMenuLeft.Controls.Add(this.button10);
            this.panelMenuLeft.Controls.Add(this.button14);
            this.panelMenuLeft.Controls.Add(this.button28);
            this.panelMenuLeft.Controls.Add(this.button4);
            this.panelMenuLeft.ForeColor = System.Drawing.Color.Black;
            this.panelMenuLeft.Name = "panelMenuLeft";
            // 
            // buttonPretrazivanjeUlaznoIzlaznih
            // 
            this.buttonPretrazivanjeUlaznoIzlaznih.AutoEllipsis = true;
            this.buttonPretrazivanjeUlaznoIzlaznih.BackColor = System.Drawing.Color.Transparent;
            this.buttonPretrazivanjeUlaznoIzlaznih.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonPretrazivanjeUlaznoIzlaznih.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.buttonPretrazivanjeUlaznoIzlaznih.FlatAppearance.BorderSize = 0;
            this.buttonPretrazivanjeUlaznoIzlaznih.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.buttonPretrazivanjeUlaznoIzlaznih.FlatAppearance.MouseOverBackColor = System.Drawing.Color.AliceBlue;
            resources.ApplyResources(this.buttonPretrazivanjeUlaznoIzlaznih, "buttonPretrazivanjeUlaznoIzlaznih");
            this.buttonPretrazivanjeUlaznoIzlaznih.Image = global::AlmeNix.Properties.Resources.stock_calendar_view_week;
            this.buttonPretrazivanjeUlaznoIzlaznih.Name = "buttonPretrazivanjeUlaznoIzlaznih";
            this.buttonPretrazivanjeUlaznoIzlaznih.UseVisualStyleBackColor = false;
            this.buttonPretrazivanjeUlaznoIzlaznih.Click += new System.EventHandler(this.buttonPretrazivanjeUlaznoIzlaznih_Click);
            // 
            // buttonIzdaniNalozi
            // 
            this.buttonIzdaniNalozi.AutoEllipsis = true;
            this.buttonIzdaniNalozi.BackColor = System.Drawing.Color.Transparent;
            this.buttonIzdaniNalozi.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonIzdaniNalozi.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.buttonIzdaniNalozi.FlatAppearance.BorderSize = 0;
            this.buttonIzdaniNalozi.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.buttonIzdaniNalozi.FlatAppearance.MouseOverBackColor = System.Drawing.Color.AliceBlue;
            resources.ApplyResources(this.buttonIzdaniNalozi, "buttonIzdaniNalozi");
            this.buttonIzdaniNalozi.Image = global::AlmeNix.Properties.Resources.player_playlist;
            this.buttonIzdaniNalozi.Name = "buttonIzdaniNalozi";
            this.buttonIzdaniNalozi.UseVisualStyleBackColor = false;
            this.buttonIzdaniNalozi.Click += new System.EventHandler(this.buttonIzdaniNalozi_Click);
            // 
            // buttonIzradaNaloga
            // 
            this.buttonIzradaNaloga.AutoEllipsis = true;
            this.buttonIzradaNaloga.BackColor = System.Drawing.Color.Transparent;
            this.buttonIzradaNaloga.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonIzradaNaloga.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.buttonIzradaNaloga.FlatAppearance.BorderSize = 0;
            this.buttonIzradaNaloga.FlatAppearance.MouseOverBackColor = System.Drawing.Color.AliceBlue;
            resources.ApplyResources(this.buttonIzradaNaloga, "buttonIzradaNaloga");
            this.buttonIzradaNaloga.Image = global::AlmeNix.Properties.Resources.news_subscribe;
            this.buttonIzradaNaloga.Name = "buttonIzradaNaloga";
            this.buttonIzradaNaloga.UseVisualStyleBackColor = false;
            this.buttonIzradaNaloga.Click += new System.EventHandler(this.buttonIzradaNaloga_Click);
            // 
            // button6
            // 
            this.button6.AutoEllipsis = true;
            this.button6.BackColor = System.Drawing.Color.Transparent;
            this.button6.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button6.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.button6.FlatAppearance.BorderSize = 0;
            this.button6.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.button6.FlatAppearance.MouseOverBackColor = System.Drawing.Color.AliceBlue;
            resources.ApplyResources(this.button6, "button6");
            this.button6.Image = global::AlmeNix.Properties.Resources.stock_calendar_view_month;
            this.button6.Name = "button6";
            this.button6.UseVisualStyleBackColor = false;
            this.button6.Click += new System.EventHandler(this.buttonRadovi_Click);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.ForeColor = System.Drawing.Color.Navy;
            this.label2.Name = "label2";
            // 
            // buttonCjenikMaterijala
            // 
            this.buttonCjenikMaterijala.AutoEllipsis = true;
            this.buttonCjenikMaterijala.BackColor = System.Drawing.Color.Transparent;
            this.buttonCjenikMaterijala.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonCjenikMaterijala.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.buttonCjenikMaterijala.FlatAppearance.BorderSize = 0;
            this.buttonCjenikMaterijala.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.buttonCjenikMaterijala.FlatAppearance.MouseOverBackColor = System.Drawing.Color.AliceBlue;
            resources.ApplyResources(this.buttonCjenikMaterijala, "buttonCjenikMaterijala");
            this.buttonCjenikMaterijala.Image = global::AlmeNix.Properties.Resources.cjenik;
            this.buttonCjenikMaterijala.Name = "buttonCjenikMaterijala";
            this.buttonCjenikMaterijala.UseVisualStyleBackColor = false;
            this.buttonCjenikMaterijala.Click += new System.EventHandler(this.buttonCjenikMaterijala_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.ForeColor = System.Drawing.Color.Navy;
            this.label1.Name = "label1";
            // 
            // button5
            // 
            this.button5.AutoEllipsis = true;
            this.button5.BackColor = System.Drawing.Color.Transparent;
            this.button5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button5.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.button5.FlatAppearance.BorderSize = 0;
            this.button5.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.button5.FlatAppearance.MouseOverBackColor = System.Drawing.Color.AliceBlue;
            resources.ApplyResources(this.button5, "button5");
            this.button5.Image = global::AlmeNix.Properties.Resources.stock_calendar_view_week1;
            this.button5.Name = "button5";
            this.button5.UseVisualStyleBackColor = false;
            this.button5.Click += new System.EventHandler(this.buttonMaterijali_Click);
            // 
            // buttonStanjeSkladistaCijene
            // 
            this.buttonStanjeSkladistaCijene.AutoEllipsis = true;
            this.buttonStanjeSkladistaCijene.BackColor = System.Drawing.Color.Transparent;
            this.buttonStanjeSkladistaCijene.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonStanjeSkladistaCijene.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.buttonStanjeSkladistaCijene.FlatAppearance.BorderSize = 0;
            this.buttonStanjeSkladistaCijene.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.buttonStanjeSkladistaCijene.FlatAppearance.MouseOverBackColor = System.Drawing.Color.AliceBlue;
            resources.ApplyResources(this.buttonStanjeSkladistaCijene, "buttonStanjeSkladistaCijene");
            this.buttonStanjeSkladistaCijene.Image = global::AlmeNix.Properties.Resources.gdict;
            this.buttonStanjeSkladistaCijene.Name = "buttonStanjeSkladistaCijene";
            this.buttonStanjeSkladistaCijene.UseVisualStyleBackColor = false;
            this.buttonStanjeSkladistaCijene.Click += new System.EventHandler(this.buttonStanjeSkladistaCijene_Click);
            // 
            // buttonDobavljaci
            // 
            this.buttonDobavljaci.AutoEllipsis = true;
            this.buttonDobavljaci.BackColor = System.Drawing.Color.Transparent;
            this.buttonDobavljaci.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonDobavljaci.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.buttonDobavljaci.FlatAppearance.BorderSize = 0;
            this.buttonDobavljaci.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.buttonDobavljaci.FlatAppearance.MouseOverBackColor = System.Drawing.Color.AliceBlue;
            resources.ApplyResources(this.buttonDobavljaci, "buttonDobavljaci");
            this.buttonDobavljaci.Image = global::AlmeNix.Properties.Resources.stock_contact_list;
            this.buttonDobavljaci.Name = "buttonDobavljaci";
            this.buttonDobavljaci.UseVisualStyleBackColor = false;
            this.buttonDobavljaci.Click += new System.EventHandler(this.buttonDobavljaci_Click);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.ForeColor = System.Drawing.Color.Navy;
            this.label4.Name = "label4";
            // 
            // buttonKarticaArtikla
            // 
            this.buttonKarticaArtikla.AutoEllipsis = true;
            this.buttonKarticaArtikla.BackColor = System.Drawing.Color.Transparent;
            this.buttonKarticaArtikla.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonKarticaArtikla.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.buttonKarticaArtikla.FlatAppearance.BorderSize = 0;
            this.buttonKarticaArtikla.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.buttonKarticaArtikla.FlatAppearance.MouseOverBackColor = System.Drawing.Color.AliceBlue;
            resources.ApplyResources(this.buttonKarticaArtikla, "buttonKarticaArtikla");
            this.buttonKarticaArtikla.Image = global::AlmeNix.Properties.Resources.karticaArtikla;
            this.buttonKarticaArtikla.Name = "buttonKarticaArtikla";
            this.buttonKarticaArtikla.UseVisualStyleBackColor = false;
            this.buttonKarticaArtikla.Click += new System.EventHandler(this.buttonKarticaArtikla_Click);
            // 
            // button2
            // 
            this.button2.AutoEllipsis = true;
            this.button2.BackColor = System.Drawing.Color.Transparent;
            this.button2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button2.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.button2.FlatAppearance.BorderSize = 0;
            this.button2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.AliceBlue;
            resources.ApplyResources(this.button2, "button2");
            this.button2.Image = global::AlmeNix.Properties.Resources.news_subscribe_R2;
            this.button2.Name = "button2";
            this.button2.UseVisualStyleBackColor = false;
            this.button2.Click += new System.EventHandler(this.buttonIzradaRacuna_Click);
            this.button2.MouseEnter += new System.EventHandler(this.button2_MouseEnter);
            this.button2.MouseLeave += new System.EventHandler(this.button2_MouseLeave);
            // 
            // buttonKalkulacije
            // 
            this.buttonKalkulacije.AutoEllipsis = true;
            this.buttonKalkulacije.BackColor = System.Drawing.Color.Transparent;
            this.buttonKalkulacije.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonKalkulacije.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.buttonKalkulacije.FlatAppearance.BorderSize = 0;
            this.buttonKalkulacije.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.buttonKalkulacije.FlatAppearance.MouseOverBackColor = System.Drawing.Color.AliceBlue;
            resources.ApplyResources(this.buttonKalkulacije, "buttonKalkulacije");
            this.buttonKalkulacije.Image = global::AlmeNix.Properties.Resources.stock_calendar_view_week;
            this.buttonKalkulacije.Name = "buttonKalkulacije";
            this.buttonKalkulacije.UseVisualStyleBackColor = false;
            this.buttonKalkulacije.Click += new System.EventHandler(this.buttonKalkulacije_Click);
            // 
            // button3
            // 
            this.button3.AutoEllipsis = true;
            this.button3.BackColor = System.Drawing.Color.Transparent;
            this.button3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button3.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.button3.FlatAppearance.BorderSize = 0;
            this.button3.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.button3.FlatAppearance.MouseOverBackColor = System.Drawing.Color.AliceBlue;
            resources.ApplyResources(this.button3, "button3");
            this.button3.Image = global::AlmeNix.Properties.Resources.stock_contact;
            this.button3.Name = "button3";
            this.button3.UseVisualStyleBackColor = false;
            this.button3.Click += new System.EventHandler(this.buttonZaposleni_Click);
            // 
            // button29
            // 
            this.button29.AutoEllipsis = true;
            this.button29.BackColor = System.Drawing.Color.Transparent;
            this.button29.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button29.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.button29.FlatAppearance.BorderSize = 0;
            this.button29.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.button29.FlatAppearance.MouseOverBackColor = System.Drawing.Color.AliceBlue;
            resources.ApplyResources(this.button29, "button29");
            this.button29.Image = global::AlmeNix.Properties.Resources.player_playlist_P;
            this.button29.Name = "button29";
            this.button29.UseVisualStyleBackColor = false;
            this.button29.Click += new System.EventHandler(this.buttonPonude_Click);
            this.button29.MouseEnter += new System.EventHandler(this.button29_MouseEnter);
            this.button29.MouseLeave += new System.EventHandler(this.button29_MouseLeave);
            // 
            // button10
            // 
            this.button10.AutoEllipsis = true;
            this.button10.BackColor = System.Drawing.Color.Transparent;
            this.button10.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button10.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.button10.FlatAppearance.BorderSize = 0;
            this.button10.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.button10.FlatAppearance.MouseOverBackColor = System.Drawing.Color.AliceBlue;
            resources.ApplyResources(this.button10, "button10");
            this.button10.Image = global::AlmeNix.Properties.Resources.gdict;
            this.button10.Name = "button10";
            this.button10.UseVisualStyleBackColor = false;
            this.button10.Click += new System.EventHandler(this.buttonStanjaSkladišta_Click);
            this.button10.MouseEnter += new System.EventHandler(this.button10_MouseEnter);
            this.button10.MouseLeave += new System.EventHandler(this.button10_MouseLeave);
            // 
            // button14
            // 
            this.button14.AutoEllipsis = true;
            this.button14.BackColor = System.Drawing.Color.Transparent;
            this.button14.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button14.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.button14.FlatAppearance.BorderSize = 0;
            this.button14.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.button14.FlatAppearance.MouseOverBackColor = System.Drawing.Color.AliceBlue;
            resources.ApplyResources(this.button14, "button14");
            this.button14.Image = global::AlmeNix.Properties.Resources.stock_new_meeting;
            this.button14.Name = "button14";
            this.button14.UseVisualStyleBackColor = false;
            this.button14.Click += new System.EventHandler(this.buttonStranke_Click);
            // 
            // button28
            // 
            this.button28.AutoEllipsis = true;
            this.button28.BackColor = System.Drawing.Color.Transparent;
            this.button28.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button28.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.button28.FlatAppearance.BorderSize = 0;
            this.button28.FlatAppearance.MouseOverBackColor = System.Drawing.Color.AliceBlue;
            resources.ApplyResources(this.button28, "button28");
            this.button28.Image = global::AlmeNix.Properties.Resources.news_subscribe_P;
            this.button28.Name = "button28";
            this.button28.UseVisualStyleBackColor = false;
            this.button28.Click += new System.EventHandler(this.buttonIzradaPonude_Click);
            this.button28.MouseEnter += new System.EventHandler(this.button28_MouseEnter);
            this.button28.MouseLeave += new System.EventHandler(this.button28_MouseLeave);
            // 
            // button4
            // 
            this.button4.AutoEllipsis = true;
            this.button4.BackColor = System.Drawing.Color.Transparent;
            this.button4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button4.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.button4.FlatAppearance.BorderSize = 0;
            this.button4.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.button4.FlatAppearance.MouseOverBackColor = System.Drawing.Color.AliceBlue;
            resources.ApplyResources(this.button4, "button4");
            this.button4.Image = global::AlmeNix.Properties.Resources.player_playlist_R1;
            this.button4.Name = "button4";
            this.button4.UseVisualStyleBackColor = false;
            this.button4.Click += new System.EventHandler(this.buttonRacuni_Click);
            this.button4.MouseEnter += new System.EventHandler(this.button4_MouseEnter);
            this.button4.MouseLeave += new System.EventHandler(this.button4_MouseLeave);
            // 
            // comboBoxMrezniAdministrator
            // 
            this.comboBoxMrezniAdministrator.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxMrezniAdministrator, "comboBoxMrezniAdministrator");
            this.comboBoxMrezniAdministrator.Name = "comboBoxMrezniAdministrator";
            this.comboBoxMrezniAdministrator.SelectedIndexChanged += new System.EventHandler(this.comboBoxMrezniAdministrator_SelectedIndexChanged);
            // 
            // labelMrezniAdministrator
            // 
            resources.ApplyResources(this.labelMrezniAdministrator, "labelMrezniAdministrator");
            this.labelMrezniAdministrator.BackColor = System.Drawing.SystemColors.Control;
            this.labelMrezniAdministrator.Name = "labelMrezniAdministrator";
            // 
            // GlavniForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelMrezniAdministrator);
            this.Controls.Add(this.comboBoxMrezniAdministrator);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.IsMdiContainer = true;
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "GlavniForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GlavniForm_FormClosing);
            this.Load += new System.EventHandler(this.GlavniForm_Load);
            this.Shown += new System.EventHandler(this.GlavniForm_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.GlavniForm_KeyDown);
            this.Controls.SetChildIndex(this.menuStrip1, 0);
            this.Controls.SetChildIndex(this.statusStrip1, 0);
            this.Controls.SetChildIndex(this.toolStrip1, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.comboBoxMrezniAdministrator, 0);
            this.Controls.SetChildIndex(this.labelMrezniAdministrator, 0);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panelMenuLeft.ResumeLayout(false);
            this.panelMenuLeft.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panelMenuLeft;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button29;
        private System.Windows.Forms.Button button28;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem izradaPonudeToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem izdaniRačuniToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem izdanePonudeToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem šifrantiToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pošteIGradoviToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem strankeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem zaposleniToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem materijaliIArtikliToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem radoviIUslugeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem kategorijeMIAToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem kategorijeRIUToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem skladišteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem stanjeSkladištaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem webHelpToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.Button button10;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ToolStripMenuItem ispisiToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem etiketeMaloprodajaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem knjigaPrometaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem grafArtikliUslugeToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem oNamaToolStripMenuItem;
        private System.Windows.Forms.Button buttonKalkulacije;
        private System.Windows.Forms.ToolStripMenuItem kalkulacijeprimkeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dobavljačiToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cjenikMaterijalaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ispisStanjaSkladištaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem knjigaPopisaToolStripMenuItem;
        private System.Windows.Forms.Button buttonKarticaArtikla;
        private System.Windows.Forms.ToolStripMenuItem karticaArtiklaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem zapisnikOPromijeniCijeneToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem godišnjaInventuraToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem arhiviranjeToolStripMenuItem;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        private System.Windows.Forms.ToolStripMenuItem karticaArtiklaToolStripMenuItem1;
        private System.Windows.Forms.Button buttonStanjeSkladistaCijene;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem terenskiDodatakToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pregledneplaćenihToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pregledNeplaćenihToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem pregledPlaćenihToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pregledPrometaPoOsobljuToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pregledPrometaPoStrankamaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dnevniPrometToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem načinKlasičnaMaloprodajaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem porukeNaMalimRačunimaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ispisObavijestiONeplaćenimRačunimToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem inventureToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem prometPoSatimaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ispisNarudžbeAritkalaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ispisSažetakaPrimkikalkulacijaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dugoviToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ispisProdanihArtikalaPOSToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem samoNabavneCijeneToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem nabavneIProdajneCijeneToolStripMenuItem;
        private System.Windows.Forms.ComboBox comboBoxMrezniAdministrator;
        private System.Windows.Forms.Label labelMrezniAdministrator;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemKalkulacijeStandard;
        private System.Windows.Forms.ToolStripMenuItem pregledVeleprodajnihRačunaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pregledPrometaPoArtiklimaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem rekapitulacijaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pojedinačniPregledToolStripMenuItem;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button button6;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button buttonCjenikMaterijala;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.Button buttonDobavljaci;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button button14;
        private System.Windows.Forms.ToolStripMenuItem vozilaToolStripMenuItem;
        private System.Windows.Forms.Button buttonIzdaniNalozi;
        private System.Windows.Forms.Button buttonIzradaNaloga;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemIzradaNaloga;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemIzdaniNalozi;
        private System.Windows.Forms.ToolStripMenuItem prodajniPrometToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem prometSaMaržamaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem knjigaPrometaPoRačunimaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem knjigaPrometadnevnoZbirnoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem blagajnaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem smjeneToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem izradaRačunaToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem izradaRačunaToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem izradaRačunaGraditeljstvoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem izradaRačunaEUToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem kalkulacijeprimkeUvozToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem rekapitulacijaSamoIzmjeneCijenaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem izdaneOtpremniceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem izradaOtpremniceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem izdanaKnjižnaOdobrenjaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pregledUlaznoIzlaznihDokumenataToolStripMenuItem;
        private System.Windows.Forms.Button buttonPretrazivanjeUlaznoIzlaznih;
        private System.Windows.Forms.ToolStripMenuItem pregledProdajeRobeSaKomisijeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem izradaPonudeToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem izradaPonudeGraditeljstvoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem izradaPonudeEUIzvozToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem izradaNalogaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem izradaNalogaEUIzvozToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem izradaOtpremniceToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem izradaOtpremniceEUIzvozToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem izradaOtpremniceGraditeljstvoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem prometProdajaBezGrupiranjaPoCijenamaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem izradaKnjižnogOdobrenjaToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem fiskalizacijaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem radnoVrijemePoslovniProstorInterniAktToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem provjeraZaštitnogKodaToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem licencaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pošaljiDokumenteZaKnjigovodstvoXMLToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem izmjeneCjenikaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fiskalizirajNefiskaliziraneToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem prometPoDobavljačimaIKategorijamaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ispisURAPretporezToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem porezneGrupeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem eRačuniToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pregledIzlaznihposlanihToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pregledUlaznihDokumenataToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pregledEračunaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pregledSvihEračunaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem postavkeEračunaToolStripMenuItem;
    }
}
