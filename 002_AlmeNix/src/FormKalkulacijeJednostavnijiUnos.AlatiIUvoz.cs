/*
 * Runs the toolbar actions of a receipt calculation form and disposes its designer components.
 * Sending builds a Primka object from the grid's item rows, writes it as XML into a doc-exchange
 * folder and uploads that file over FTP; this is allowed only once the receipt is synchronized
 * with the warehouse. Excel import goes the other way: sheet rows become a Primka's items and
 * materials, are copied into the DataTable behind the item grid, and materials not yet in the
 * database are inserted; this is allowed only while the receipt is not synchronized. The other
 * buttons reverse the document, open the input VAT dialog with totals read from the form, or print
 * labels for the materials listed in the grid.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Xml.Serialization;
using System.IO;



namespace AlmeNix
{
    public partial class FormKalkulacijeJednostavnijiUnos : AlmeNix.FormParent
    {
        #region strip buttons events
        #region pošalji međuskaldišnicu II
        // pošalji međuskaldišnicu II
        private void toolStripButtonPosaljiMedjuskladisnicu_Click(object sender, EventArgs e)
        {
            // An empty item table stops the export with a warning (the else branch below), so no
            // transfer note is sent without items.
            if (this.pRIMKA_KALKULACIJE_DETALJIDataGridView.Rows.Count > 0)
            {
                // Only a receipt already synchronized with the warehouse may be sent; the Excel
                // import below requires the opposite state.
                if (!this.primkaSinhroniziranaSaSkladistem)
                {
                    Konstante.porukaUpozorenja(Konstante.GetTranslation("TheTransferNoteMustBeSynchronized"));
                    return;
                }

                // Directory.CreateDirectory does nothing if the folder already exists, so this can
                // run on every send. The XML file is written into this folder before the upload.
                Directory.CreateDirectory(PodaciOTvrtci.appFolder + "\\doc-exchange");



                Primka primka = new Primka();
                // The header is read from the form's text boxes. Convert.ToInt32 throws
                // FormatException on non-numeric text, so the number and both warehouse fields
                // must hold whole numbers. The year comes from the godina field here, while the
                // file name below uses the year text box.
                primka.broj = Convert.ToInt32(bROJTextBox.Text);
                primka.datumDostavnice = dATUM_DOSTAVNICEDateTimePicker.Value;
                primka.datumPrijema = dATUM_PRIJEMADateTimePicker.Value;
                primka.godina = Convert.ToInt32(godina);
                primka.idKalkulacije = idKalkulacije;
                primka.izSkladista = Convert.ToInt32(sA_SKLADISTATextBox.Text);
                primka.uSkladiste = Convert.ToInt32(u_SKLADISTETextBox.Text);
                primka.naziv = nAZIVTextBox.Text;
                primka.oznakaDostavnice = dOSTAVNICA_BROJTextBox.Text;
                // All three lists start empty and are filled one grid row at a time in the loop
                // below.
                primka.stavke = new List<PrimkaStavka>();
                primka.materijali = new List<Materijal>();
                primka.kategorijaMaterijala = new List<KategorijaMaterijala>();

                FormPorukaCekanja dialog = new FormPorukaCekanja();
                dialog.poruka(Konstante.GetTranslation("MessageProcessInProgressPleaseWait"));
                // The progress maximum equals the grid row count with a step of 1, so the loop
                // advances the dialog once per item row.
                dialog.maksimalniPeriod(this.pRIMKA_KALKULACIJE_DETALJIDataGridView.Rows.Count);
                dialog.velicinaKoraka(1);
                // Moves the progress dialog 60 pixels up from where it was placed.
                dialog.Location = new Point(dialog.Location.X, dialog.Location.Y - 60);
                dialog.Show();

                DataGridViewRow r;
                KategorijaMaterijalaManager kmm = new KategorijaMaterijalaManager();
                // Data flows from each grid row into a PrimkaStavka, then into the material lookup
                // and the category list.
                for (int i = 0; i < this.pRIMKA_KALKULACIJE_DETALJIDataGridView.Rows.Count; i++)
                {
                    r = this.pRIMKA_KALKULACIJE_DETALJIDataGridView.Rows[i];
                    // The grid's placeholder row for new entries holds no data and is skipped.
                    if (r.IsNewRow)
                    {
                        continue;
                    }
                    PrimkaStavka ps = new PrimkaStavka();
                    // The cells are read by column name. Value.ToString() throws on a null cell,
                    // so every copied column must be filled on every item row.
                    ps.idKalkulacije = Convert.ToInt64(r.Cells["ID_KALKULACIJE"].Value.ToString());
                    ps.materijalId = r.Cells["ID_MATERIJALA"].Value.ToString();
                    ps.materijalNaziv = r.Cells["MATERIJAL_OPIS"].Value.ToString();
                    ps.kolicina = Convert.ToDouble(r.Cells["KOLICINA"].Value);
                    ps.nabavnaJedinicnoBezRabata = Convert.ToDouble(r.Cells["NABAVNA_JED_BEZ_RABATA"].Value);
                    ps.nabavnaUkupnoBezRabata = Convert.ToDouble(r.Cells["NABAVNA_UK_BEZ_RABATA"].Value);
                    ps.rabat = Convert.ToDouble(r.Cells["RABAT"].Value);
                    ps.nabavnaJedinicnoPorabat = Convert.ToDouble(r.Cells["NABAVNA_JED_PORABAT"].Value);
                    ps.nabavnaUkupnoPorabat = Convert.ToDouble(r.Cells["NABAVNA_UK_PORABAT"].Value);
                    ps.porabat = Convert.ToDouble(r.Cells["PORABAT"].Value);
                    ps.nabavnaJedinicnoBezZavisnih = Convert.ToDouble(r.Cells["NABAVNA_JEDINICNO_BEZ_ZAVISNIH"].Value);
                    ps.nabavnaUkupnoBezZavisnih = Convert.ToDouble(r.Cells["NABAVNA_UKUPNO_BEZ_ZAVISNIH"].Value);
                    ps.zavisniTroskovi = Convert.ToDouble(r.Cells["ZAVISNI_TROSKOVI"].Value);
                    ps.nabavnaJedinicno = Convert.ToDouble(r.Cells["NABAVNA_JEDINICNO"].Value);
                    ps.nabavnaUkupno = Convert.ToDouble(r.Cells["NABAVNA_UKUPNO"].Value);
                    ps.marza = Convert.ToDouble(r.Cells["MARZA"].Value);
                    ps.brutoProdajnaJedinicno = Convert.ToDouble(r.Cells["BP_JEDINICNO"].Value);
                    ps.brutoProdajnaUkupno = Convert.ToDouble(r.Cells["BP_UKUPNO"].Value);
                    ps.PDV = Convert.ToDouble(r.Cells["PDV"].Value);
                    ps.maloProdajnajedinicno = Convert.ToDouble(r.Cells["PRODAJNA_JEDINICNO"].Value);
                    ps.maloProdajnaukupno = Convert.ToDouble(r.Cells["PRODAJNA_UKUPNO"].Value);
                    ps.stopaPDV = Convert.ToDouble(r.Cells["STOPA_PDVA"].Value);
                    ps.jedMjere = r.Cells["JEDINICNA_MJERA"].Value.ToString();
                    ps.redniBroj = Convert.ToInt32(r.Cells["REDNI_BROJ"].Value);
                    ps.id = r.Cells["ID"].Value.ToString();
                    primka.stavke.Add(ps);

                    // Each item row adds its material, so a material that appears on two rows is
                    // added twice. Categories, by contrast, are deduplicated below.
                    Materijal m = materijaliManager.vratiMaterijalKaoObjekt(ps.materijalId, false);
                    primka.materijali.Add(m);

                    bool imaKategorija = false;
                    // A linear scan over the categories collected so far: a category is fetched
                    // and added only the first time one of its materials appears. For example,
                    // three items in categories 4, 4 and 7 produce two category entries.
                    foreach (KategorijaMaterijala kat in primka.kategorijaMaterijala)
                    {
                        if (kat.KategorijaId == m.KategorijaID)
                        {
                            imaKategorija = true;
                        }
                    }

                    if (!imaKategorija)
                    {
                        primka.kategorijaMaterijala.Add(kmm.vratiKategorijuMaterijalaKaoObjekt(m.KategorijaID));
                    }

                    dialog.napraviKorak();
                }

                // The progress dialog is closed before serialization; the wait cursor covers the
                // file write and the upload.
                dialog.Dispose();



                this.Cursor = Cursors.WaitCursor;



                XmlSerializer ser = new XmlSerializer(primka.GetType());
                // The file name is the company OIB when jezikHrvatski is set and the customer ID
                // otherwise, followed by year, number, source and target warehouse. For example,
                // receipt 7 sent from warehouse 1 to warehouse 2 gives
                // "<id>-<year>-7-IZ_1-U_2.xml".
                string file = (PodaciOTvrtci.jezikHrvatski ? PodaciOTvrtci.FISKAL_OIB : PodaciOTvrtci.CUSTOMER_ID.ToString()) + "-" + gODINATextBox.Text + "-" + bROJTextBox.Text + "-IZ_" + sA_SKLADISTATextBox.Text + "-U_" + u_SKLADISTETextBox.Text + ".xml";
                string filePath = PodaciOTvrtci.appFolder + "\\doc-exchange\\" + file;



                // StreamWriter creates or overwrites the file. Serialization goes straight to its
                // BaseStream, so the XML bytes are in the file before the upload reads it.
                using (StreamWriter writer = new StreamWriter(filePath))
                {
                    //Serialize to the output file
                    ser.Serialize(writer.BaseStream, primka);

                    //Close the stream.
                    writer.Close();
                }


                Utils.FTPutils u = new Utils.FTPutils();
                // Uploads the file just written, under the same name. The user and password are
                // read from the application settings keys FTP_EXCHANGE_USER and
                // FTP_UPLOAD_PASSWORD.
                u.Upload(filePath, file, false, "ftp://files.example/", System.Configuration.ConfigurationManager.AppSettings["FTP_EXCHANGE_USER"], System.Configuration.ConfigurationManager.AppSettings["FTP_UPLOAD_PASSWORD"]);


                this.Cursor = Cursors.Default;
            }
            else
            {
                // Reached only when the grid has no rows at all.
                Konstante.porukaUpozorenja(Konstante.GetTranslation("TheItemTableShouldNotBeEmpty"));
            }
        }
        #endregion pošalji međuskaldišnicu II


        // storniraj dokument
        private void toolStripButtonStornoDokumenta_Click(object sender, EventArgs e)
        {
            // All reversal logic is in stornoDokumenta; the button only forwards to it.
            stornoDokumenta();
        }


        // pretporez
        private void toolStripButtonPretporez_Click(object sender, EventArgs e)
        {
            Porezi pretporezLista;
            // izracunajNabavniPdv hands back the per-rate input VAT breakdown through the out
            // parameter, and that list is passed to the dialog.
            double nabavniPdvUkupno = this.izracunajNabavniPdv(out pretporezLista);

            // The outstanding amount and the grand total (with VAT and fee) are parsed from the
            // form's text boxes with Convert.ToDecimal, so both must hold numeric text in the
            // current culture.
            decimal dug = Convert.ToDecimal(oSTALOTextBox.Text); //svih neisplacenih    
            decimal nabavnaUkupno = Convert.ToDecimal(this.textBoxNabavnaSveukupnoSPDViSNaknadom.Text);
            AlmeNix.Pretporez.FormPretporez f = new AlmeNix.Pretporez.FormPretporez(idKalkulacije, nabavnaUkupno, dug, pretporezLista);
            // ShowDialog blocks this form until the input VAT dialog is closed.
            f.ShowDialog();
        }


        /// <summary>
        /// Imports receipt items from the first sheet of an Excel file, using column positions
        /// chosen in FormExcelPoljaZaUvoz. Parsed rows are collected in a Primka and then written
        /// into the grid's DataTable. No row is saved to the database here; only materials missing
        /// from the database are inserted.
        /// </summary>
        private void toolStripButtonUvozExcel_Click(object sender, EventArgs e)
        {
            if (!this.primkaSinhroniziranaSaSkladistem)
            {
                int count = pRIMKA_KALKULACIJE_DETALJIDataGridView.Rows.Count;
                if (count != 0)
                {
                    // When the grid already has items, the import goes ahead only if the user
                    // confirms. New rows are appended after the existing ones rather than
                    // replacing them.
                    if (Konstante.porukaUpozorenjaYes_No(Konstante.GetTranslation("TheReceiptGaltaDexlreadyContainsItemsDoYouWantToImportAdditionalItems"), true, "DA", "NE") != DialogResult.OK)
                    {
                        return;
                    }
                }

                FormExcelPoljaZaUvoz dialog = new FormExcelPoljaZaUvoz(false);
                if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    this.Cursor = Cursors.Default;


                    // prviRedak is the 1-based sheet row where data starts, with -1 meaning not
                    // chosen. The default of 1 reads from the very first row, because i below also
                    // counts from 1.
                    int index = 1;
                    if (!(dialog.prviRedak == -1))
                    {
                        index = dialog.prviRedak;
                    }


                    Primka novaPrimka = new Primka();
                    novaPrimka.stavke = new List<PrimkaStavka>();
                    novaPrimka.kategorijaMaterijala = new List<KategorijaMaterijala>();
                    novaPrimka.materijali = new List<Materijal>();

                    string connectectionString = null;
                    // ".xlsx" is tested first because any ".xlsx" path also contains ".xls". xlsx
                    // files use the ACE 12.0 provider and xls files use Jet 4.0. HDR=No keeps the
                    // first sheet row as data instead of column names, and IMEX=1 reads mixed
                    // columns as text. For any other path the connection string stays null.
                    if (dialog.filePath.Contains(".xlsx"))
                    {
                        connectectionString = @"Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + dialog.filePath + ";Extended Properties=\"Excel 12.0;HDR=No;IMEX=1\"";
                    }
                    else if (dialog.filePath.Contains(".xls"))
                    {
                        connectectionString = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + dialog.filePath + ";Extended Properties=\"Excel 8.0;HDR=No;IMEX=1\"";
                    }
                    using (OleDbConnection cn = new OleDbConnection(connectectionString))
                    {
                        cn.Open();

                        // The schema query lists the workbook's tables. Only the first entry,
                        // Rows[0], is read, so the data must be on that sheet.
                        DataTable dataTableExcelSheets = cn.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });

                        using (OleDbCommand cmd = cn.CreateCommand())
                        {
                            cmd.CommandText = "SELECT * FROM [" + dataTableExcelSheets.Rows[0]["TABLE_NAME"].ToString() + "] ";

                            using (OleDbDataReader dr = cmd.ExecuteReader())
                            {
                                MaterijaliManager m = new MaterijaliManager();
                                SastavniceManager sM = new SastavniceManager();
                                int i = 1;

                                // Serial numbers continue after the rows already in the grid: with
                                // 5 grid rows, the first imported item gets 6.
                                int rb1 = this.pRIMKA_KALKULACIJE_DETALJIDataGridView.Rows.Count + 1;

                                while (dr.Read())
                                {

                                    // i is the 1-based sheet row number; rows before the chosen
                                    // start row are only counted.
                                    if (i >= index)//PRVI REDAK SADRŽI "NASLOVNE" REDKE
                                    {
                                        Konstante.loggerAlmeNix.Debug("toolStripButtonUvozExcel_Click(): index = " + i);
                                        PrimkaStavka ps = new PrimkaStavka();

                                        // The serial number is taken before the ID check below, so
                                        // a row skipped there still uses one number.
                                        ps.redniBroj = (rb1++);

                                        Materijal mat = new Materijal();
                                        if (!(dialog.barcode == -1))
                                        {
                                            // Every column setting from the dialog is 1-based with
                                            // -1 for an unmapped column, so dr[x - 1] turns it
                                            // into the reader's 0-based ordinal. For example,
                                            // barcode = 3 reads the third column.
                                            mat.MaterijalID = dr[dialog.barcode - 1].ToString();
                                            Konstante.loggerAlmeNix.Debug("toolStripButtonUvozExcel_Click(): m.MaterijalID = " + mat.MaterijalID);
                                            ps.materijalId = mat.MaterijalID;
                                        }
                                        if (!(dialog.naziv == -1))
                                        {
                                            // Single apostrophes in the name are doubled, so
                                            // "O'Neil" is stored as "O''Neil".
                                            mat.MaterijalOpis = dr[dialog.naziv - 1].ToString().Replace("'", "''");
                                            Konstante.loggerAlmeNix.Debug("toolStripButtonUvozExcel_Click(): m.MaterijalOpis = " + mat.MaterijalOpis);
                                            ps.materijalNaziv = mat.MaterijalOpis;
                                        }
                                        if (!(dialog.sifra == -1))
                                        {
                                            mat.SifraMaterijala = dr[dialog.sifra - 1].ToString();
                                            Konstante.loggerAlmeNix.Debug("toolStripButtonUvozExcel_Click(): indm.SifraMaterijala = " + mat.SifraMaterijala);
                                        }

                                        // A row with neither barcode nor code cannot be tied to a
                                        // material, so it is reported and skipped. i is advanced
                                        // by hand because continue jumps past the i++ at the end
                                        // of the loop, and the reported row numbers must stay
                                        // aligned with the sheet.
                                        if (string.IsNullOrEmpty(mat.SifraMaterijala) && string.IsNullOrEmpty(mat.MaterijalID))
                                        {
                                            Konstante.porukaUpozorenja(string.Format("Barcode(ID) i šifra su prazni u retku {0}. Artikal će biti preskočen!", i));
                                            Konstante.loggerAlmeNix.Error(string.Format("toolStripButtonUvozExcel_Click(): Barcode(ID) i šifra su prazni u retku {0}. Artikal će biti preskočen!", i));
                                            i++;
                                            continue;
                                        }


                                        // When only the code is filled, it also serves as the
                                        // material ID. For example, code "A-17" with an empty
                                        // barcode gives ID "A-17".
                                        if (string.IsNullOrEmpty(mat.MaterijalID))
                                        {
                                            mat.MaterijalID = mat.SifraMaterijala;
                                            ps.materijalId = mat.MaterijalID;
                                        }

                                        if (!(dialog.kategorijaId == -1))
                                        {
                                            // A mapped category cell must hold an integer, or
                                            // Convert.ToInt32 throws. Unmapped categories fall
                                            // back to category 1.
                                            mat.KategorijaID = Convert.ToInt32(dr[dialog.kategorijaId - 1].ToString());
                                            Konstante.loggerAlmeNix.Debug("toolStripButtonUvozExcel_Click(): m.KategorijaID = " + mat.KategorijaID);
                                        }
                                        else
                                        {
                                            mat.KategorijaID = 1;//defaultna
                                            Konstante.loggerAlmeNix.Debug("toolStripButtonUvozExcel_Click():kat je prazna, stavljam defaultnu = " + mat.KategorijaID);
                                        }
                                        
                                        if (!(dialog.nabavnaCijena == -1))
                                        {
                                            ps.nabavnaJedinicnoBezRabata = Convert.ToDouble(dr[dialog.nabavnaCijena - 1].ToString());
                                            Konstante.loggerAlmeNix.Debug("toolStripButtonUvozExcel_Click(): ps.nabavnaJedinicnoBezRabata = " + ps.nabavnaJedinicnoBezRabata);
                                        }
                                        
                                        if (!(dialog.rabat == -1))
                                        {
                                            ps.rabat = Convert.ToDouble(dr[dialog.rabat - 1].ToString());
                                            Konstante.loggerAlmeNix.Debug("toolStripButtonUvozExcel_Click(): rabat = " + ps.rabat);
                                        }
                                        
                                        if (!(dialog.jedMjere == -1))
                                        {
                                            mat.JedinicaMjere = dr[dialog.jedMjere - 1].ToString();
                                            Konstante.loggerAlmeNix.Debug("toolStripButtonUvozExcel_Click(): jedMj = " + mat.JedinicaMjere);
                                            ps.jedMjere = mat.JedinicaMjere;
                                        }
                                        else
                                        {
                                            // Without a unit column, every item gets the unit
                                            // "kom".
                                            mat.JedinicaMjere = "kom";//defaultna
                                            ps.jedMjere = mat.JedinicaMjere;
                                            Konstante.loggerAlmeNix.Debug("toolStripButtonUvozExcel_Click(): jed mjere je prazna, stavljam defaultnu = " + mat.JedinicaMjere);
                                        }
                                        

                                        if (!(dialog.nabavnaCijenaSRabatom == -1))
                                        {
                                            // The discounted purchase price fills both the unit
                                            // price before dependent costs and the final unit
                                            // price, because dependent costs are fixed at 0 just
                                            // below.
                                            ps.nabavnaJedinicnoBezZavisnih = ps.nabavnaJedinicno = Convert.ToDouble(dr[dialog.nabavnaCijenaSRabatom - 1].ToString());
                                            Konstante.loggerAlmeNix.Debug("toolStripButtonUvozExcel_Click(): ps.nabavnaJedinicnoBezZavisnih = " + ps.nabavnaJedinicnoBezZavisnih);
                                        }
                                       
                                        if (!(dialog.MPC == -1))
                                        {
                                            ps.maloProdajnajedinicno = Convert.ToDouble(dr[dialog.MPC - 1].ToString());
                                            Konstante.loggerAlmeNix.Debug("toolStripButtonUvozExcel_Click(): MPC = " + ps.maloProdajnajedinicno);
                                        }
                                        
                                        if (!(dialog.kolicina == -1))
                                        {
                                            ps.kolicina = Convert.ToDouble(dr[dialog.kolicina - 1].ToString());
                                            Konstante.loggerAlmeNix.Debug("toolStripButtonUvozExcel_Click(): kolicina = " + ps.kolicina);
                                        }
                                        
                                        if (!(dialog.stopaPDV == -1))
                                        {
                                            mat.StupanjPDV = Convert.ToDouble(dr[dialog.stopaPDV - 1].ToString());
                                            // The sheet gives the VAT rate as a percent and the
                                            // item stores it as a fraction: 25 becomes 0.25.
                                            // Without a rate column, Konstante.STOPA_PDV is used
                                            // and divided the same way.
                                            ps.stopaPDV = mat.StupanjPDV / 100;
                                            Konstante.loggerAlmeNix.Debug("toolStripButtonUvozExcel_Click(): stopaPDV = " + mat.StupanjPDV);
                                        }
                                        else
                                        {
                                            mat.StupanjPDV = Konstante.STOPA_PDV;//defaultna
                                            ps.stopaPDV = mat.StupanjPDV / 100;
                                            Konstante.loggerAlmeNix.Debug("toolStripButtonUvozExcel_Click(): STOPA je prazna, stavljamo defaultnu stopaPDV = " + mat.StupanjPDV);
                                        }

                                        ps.zavisniTroskovi = 0d;

                                        //RAČUNANJE KOLONA

                                        ps.brutoProdajnaJedinicno = ps.maloProdajnajedinicno / (ps.stopaPDV + 1);
                                        // Prices are derived from the retail price with VAT. For
                                        // example, retail 125 with rate 0.25 gives a net unit
                                        // price of 125 / 1.25 = 100. With quantity 2, that is a
                                        // net total of 200, a retail total of 250 and VAT of 250 −
                                        // 200 = 50.
                                        ps.brutoProdajnaUkupno = ps.brutoProdajnaJedinicno * ps.kolicina;

                                        ps.maloProdajnaukupno = ps.maloProdajnajedinicno * ps.kolicina;

                                        ps.PDV = ps.maloProdajnaukupno - ps.brutoProdajnaUkupno;

                                        ps.nabavnaUkupnoBezZavisnih = ps.nabavnaJedinicnoBezZavisnih * ps.kolicina;
                                        ps.nabavnaUkupnoBezRabata = ps.nabavnaJedinicnoBezRabata * ps.kolicina;
                                        ps.nabavnaUkupno = ps.nabavnaJedinicno * ps.kolicina;

                                        // Margin is net selling price over purchase price, as a
                                        // percent. A purchase price of 80 with net 100 gives
                                        // (100/80 − 1) × 100 = 25. A purchase price of 0 yields
                                        // infinity (or NaN when both are 0), and these values are
                                        // clamped further down before being stored.
                                        ps.marza = ((ps.brutoProdajnaJedinicno / ps.nabavnaJedinicno) - 1) * 100;
                                        //RAČUNANJE KOLONA




                                        if (!novaPrimka.materijali.Contains(mat))
                                            novaPrimka.materijali.Add(mat);



                                        novaPrimka.stavke.Add(ps);
                                    }
                                    i++;
                                }

                            }
                        }
                    }



                    BindingSource sourceMain = new BindingSource();
                    // The grid is expected to be bound to a BindingSource whose DataSource is a
                    // DataSet holding a PRIMKA_KALKULACIJE_DETALJI table. Rows added to that table
                    // show up in the grid through the binding.
                    sourceMain = ((BindingSource)this.pRIMKA_KALKULACIJE_DETALJIDataGridView.DataSource);
                    
                    DataSet dataSet = ((DataSet)sourceMain.DataSource);

                    DataTable table = dataSet.Tables["PRIMKA_KALKULACIJE_DETALJI"];

                    FormPorukaCekanja d = new FormPorukaCekanja();
                    d.poruka(Konstante.GetTranslation("MessageProcessInProgressPleaseWait"));
                    // The progress maximum counts one step for each item, each material and each
                    // category, matching the napraviKorak calls in the three loops below.
                    d.maksimalniPeriod(novaPrimka.stavke.Count + novaPrimka.materijali.Count + novaPrimka.kategorijaMaterijala.Count);
                    d.velicinaKoraka(1);
                    d.Location = new Point(d.Location.X, d.Location.Y - 60);                    
                    d.Show();

                    double tecaj = 0;
                    double.TryParse(this.tECAJTextBox.Text, out tecaj);

                    this.upisivanjeNovih = false;
                    foreach (PrimkaStavka ps in novaPrimka.stavke)
                    {
                        DataRow row = table.NewRow();

                        // Each imported row gets a fresh GUID as its ID, so rows never collide
                        // with existing ones.
                        row["ID"] = System.Guid.NewGuid();

                        row["REDNI_BROJ"] = ps.redniBroj;
                        row["ID_KALKULACIJE"] = idKalkulacije;
                        row["ID_MATERIJALA"] = ps.materijalId;
                        row["KOLICINA"] = ps.kolicina;
                        row["NABAVNA_JED_BEZ_RABATA"] = ps.nabavnaJedinicnoBezRabata;
                        row["NABAVNA_UK_BEZ_RABATA"] = ps.nabavnaUkupnoBezRabata;
                        row["RABAT"] = ps.rabat;
                        row["NABAVNA_JED_PORABAT"] = ps.nabavnaJedinicnoPorabat;
                        row["NABAVNA_UK_PORABAT"] = ps.nabavnaUkupnoPorabat;
                        row["PORABAT"] = ps.porabat;
                        row["NABAVNA_JEDINICNO"] = ps.nabavnaJedinicno;

                        // An infinite unit purchase price is stored as double.MaxValue or
                        // double.MinValue, and NaN is stored as 0, so the row never holds a
                        // non-finite number.
                        if (double.IsInfinity(ps.nabavnaJedinicno))
                        {
                            if (double.IsPositiveInfinity(ps.nabavnaJedinicno))
                            {
                                row["NABAVNA_JEDINICNO"] = double.MaxValue;
                            }
                            else
                            {
                                row["NABAVNA_JEDINICNO"] = double.MinValue;
                            }
                        }
                        else if(double.IsNaN(ps.nabavnaJedinicno))
                        {
                            row["NABAVNA_JEDINICNO"] = 0;
                        }
                        row["NABAVNA_UKUPNO"] = ps.nabavnaUkupno;
                        row["NABAVNA_JEDINICNO_BEZ_ZAVISNIH"] = ps.nabavnaJedinicnoBezZavisnih;
                        row["NABAVNA_UKUPNO_BEZ_ZAVISNIH"] = ps.nabavnaUkupnoBezZavisnih;
                        row["ZAVISNI_TROSKOVI"] = ps.zavisniTroskovi;
                        row["MARZA"] = ps.marza;
                        // Margin gets the same clamping, which covers the divide-by-zero cases
                        // from the margin formula.
                        if (double.IsInfinity(ps.marza))
                        {
                            if (double.IsPositiveInfinity(ps.marza))
                            {
                                row["MARZA"] = double.MaxValue;
                            }
                            else
                            {
                                row["MARZA"] = double.MinValue;
                            }
                        }
                        else if(double.IsNaN(ps.marza))
                        {
                            row["MARZA"] = 0;
                        }
                        row["BP_JEDINICNO"] = ps.brutoProdajnaJedinicno;
                        row["BP_UKUPNO"] = ps.brutoProdajnaUkupno;
                        row["PDV"] = ps.PDV;
                        row["PRODAJNA_JEDINICNO"] = ps.maloProdajnajedinicno;
                        row["PRODAJNA_UKUPNO"] = ps.maloProdajnaukupno;
                        row["STOPA_PDVA"] = ps.stopaPDV;
                        row["JEDINICNA_MJERA"] = ps.jedMjere;
                        row["PRODAJNA_UKUPNO"] = ps.maloProdajnaukupno;

                        row["PRODAJNA_UKUPNO"] = ps.maloProdajnaukupno;

                        row["NAZIV_ARTIKLA"] = ps.materijalNaziv;

                        table.Rows.Add(row);

                        d.napraviKorak();
                    }

                    //INSERT
                    foreach (Materijal m in novaPrimka.materijali)
                    {
                        // Materials are inserted only when their ID is not yet in the database, so
                        // materials that already exist are left unchanged.
                        if (!materijaliManager.materijalJeVecUBazi(m.MaterijalID))
                        {
                            materijaliManager.unosMaterijala(m);
                        }
                        d.napraviKorak();
                    }

                    //INSERT
                    KategorijaMaterijalaManager kategorijaMaterijalaManager = new KategorijaMaterijalaManager();
                    foreach (KategorijaMaterijala k in novaPrimka.kategorijaMaterijala)
                    {
                        if (!kategorijaMaterijalaManager.kategorijaMaterijalaJeVecUBazi(k.KategorijaId))
                        {
                            kategorijaMaterijalaManager.unosKategorijeMaterijala(k);
                        }
                        d.napraviKorak();
                    }
                    //INSERT

                    d.Dispose();

                    this.pRIMKA_KALKULACIJE_DETALJIDataGridView.Refresh();                    
                    this.pRIMKA_KALKULACIJE_DETALJIDataGridView.ClearSelection();
                    // Puts the cursor on the quantity cell of the last table row. This relies on
                    // the grid rows lining up with the table rows.
                    this.pRIMKA_KALKULACIJE_DETALJIDataGridView.CurrentCell = this.pRIMKA_KALKULACIJE_DETALJIDataGridView[this.pRIMKA_KALKULACIJE_DETALJIDataGridView.Columns["KOLICINA"].Index, table.Rows.Count-1];

                    // The message tells the user to synchronize next, because the imported rows
                    // exist only in the form's data so far.
                    Konstante.porukaUpozorenja(Konstante.GetTranslation("TransferNoteWasSuccesfullyImportedIntoReceipt") + " " + Konstante.GetTranslation("ThenSynchronize"));

                    // Calls the checkBoxRacunajUkupne handler directly with null arguments, so it
                    // runs again now that the new rows are in the grid.
                    checkBoxRacunajUkupne_CheckedChanged(null, null);
                } 

                return;
            }
            else
            {
                // Reached only when the receipt is already synchronized with the warehouse.
                Konstante.porukaUpozorenja(Konstante.GetTranslation("TheReceiptMustNotBeSynchronizedAndTheTableOfItemsMustBeEmptyForImportingIntermediateFiles"));
            }

        }

        
        private void buttonEtikete3_Click(object sender, EventArgs e)
        {
            bool ispisBarkoda = false;
            // Confirming the question prints labels with barcodes; any other answer prints them
            // without.
            if (Konstante.porukaUpozorenjaYes_No(Konstante.GetTranslation("DoYouWantToPrintWithBarCodes"), true, "DA", "NE") == System.Windows.Forms.DialogResult.OK)
            {
                ispisBarkoda = true;
            }

            this.Cursor = Cursors.WaitCursor;
            ArrayList materijali = new ArrayList();
            for (int i = 0; i < pRIMKA_KALKULACIJE_DETALJIDataGridView.Rows.Count; i++)
            {
                DataGridViewRow r = pRIMKA_KALKULACIJE_DETALJIDataGridView.Rows[i];
                // Only rows with both a material ID and a quantity are used. The grid's empty
                // placeholder row fails this check, so no material is looked up for it.
                if (r.Cells != null && r.Cells["ID_MATERIJALA"].Value != null && r.Cells["KOLICINA"].Value != null)
                {
                    // Each qualifying row adds one material, so a material appearing on several
                    // rows is passed to the label form more than once.
                    Materijal m = materijaliManager.vratiMaterijalKaoObjekt(r.Cells["ID_MATERIJALA"].Value.ToString(), true);
                    materijali.Add(m);
                }
            }
            // The document label is built as number/year, for example "7/" followed by the year
            // text, and is passed along with the receipt date.
            FormPrintanjEtiketaMalih f = new FormPrintanjEtiketaMalih(1, materijali, false, false, this.bROJTextBox.Text + "/" + this.gODINATextBox.Text, this.dATUM_PRIJEMADateTimePicker.Value, ispisBarkoda, true);
            f.TopMost = true;
            // Show does not wait, so the cursor below is reset as soon as the label form opens;
            // TopMost keeps that form above this one.
            f.Show();

            this.Cursor = Cursors.Default;
            return;
        }
        #endregion strip buttons events 

        /// <summary>
        /// Releases the designer's components container before the base form disposes itself. The
        /// check on disposing means this happens only on an explicit Dispose, not during
        /// finalization.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
