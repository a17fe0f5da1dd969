/*
 * Serializes a credit note to XML and logs it, then optionally lets the user pick a folder, saves
 * the XML there and shows the file selected in Explorer.
 */
namespace AlmeNix.eRacunB2G
{
	using System;
	using System.IO;
	using System.Windows.Forms;
	using System.Xml;
	using Common;

	public partial class eRacunB2G
	{
		/// <summary>
		/// The XML text comes back through xmlCreditNote whether or not a file is saved, and the
		/// method returns true on every path.
		/// </summary>
		private bool SpremiSamoXmlCreditNote(eRacun.CreditNoteType creditNote, Form form, bool spremiXmlCreditNoteUdatoteku, bool vratiSamoXmlCreditNote, out string xmlCreditNote)
		{
			form.Cursor = Cursors.WaitCursor;
			eRacun.eRacun racun = new eRacun.eRacun(Program.demo, null, null, null, true);
			XmlDocument creditNoteDocument;
			// Passing null first and the credit note second gives both the XML string and the
			// XmlDocument that is later saved.
			xmlCreditNote = racun.GetXmlInvoice(null, creditNote, out creditNoteDocument);
			form.Cursor = Cursors.Default;
			
			Konstante.loggerAlmeNix.Debug("eRacunB2G.SpremiSamoXmlCreditNote(): spremiXmlCreditNoteUdatoteku=" + spremiXmlCreditNoteUdatoteku + "; spremiXmlCreditNoteUdatoteku= " + spremiXmlCreditNoteUdatoteku + ",  xmlInvoice = ");
			Konstante.loggerAlmeNix.Debug(xmlCreditNote);

			if (spremiXmlCreditNoteUdatoteku)
			{								
				FolderBrowserDialog svcDialog = new FolderBrowserDialog();				
				form.Cursor = Cursors.Default;

				if (svcDialog.ShowDialog() == DialogResult.OK)
				{
					// Slashes in the ID become dashes so it can be a file name, e.g. ID "12/1/2"
					// gives "12-1-2CreditNote.xml".
					string path = Path.Combine(svcDialog.SelectedPath, creditNote.ID.Value.Replace("/", "-") + "CreditNote.xml");
					try
					{			
						creditNoteDocument.Save(path);
						Konstante.porukaUpozorenja("Uspješno spremljeno u '" + path + "'.");
						
						if (Directory.Exists(svcDialog.SelectedPath))
						{
							// The /select switch with the quoted path opens Explorer with the
							// saved file highlighted.
							string argument = "/select, \"" + path + "\"";
							System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo()
							{
								Arguments = argument,
								FileName = "explorer.exe"
							};
							System.Diagnostics.Process.Start(startInfo);
						}
						else
						{
							Konstante.loggerAlmeNix.Error("eRacunB2G.PosaljiRacun(): vratiSamoXmlRacun=true; " + string.Format("{0} Directory does not exist!", svcDialog.SelectedPath));
						}
					}
					catch (Exception e1)
					{
						// Failures while saving or opening Explorer are only logged, so the caller
						// still receives true.
						Konstante.loggerAlmeNix.Error("eRacunB2G.PosaljiRacun(): vratiSamoXmlRacun=true;", e1);
					}
				}
			}

			return true;
		}
	}
}
