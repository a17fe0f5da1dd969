/*
 * Deletes the currently loaded receipt calculation, keeps the combo-box choices mirrored into
 * their text boxes, and computes VAT and selling prices for one grid row. Deletion first asks for
 * confirmation and refuses when a price-change log exists for a synchronized receipt. The
 * useCommands flag picks one of two paths. On one, every step queues SQL text in the shared
 * commands list, and one ExecuteNonQuery call runs the whole list. On the other, the managers
 * write directly and the binding sources and table adapters save the removal.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace AlmeNix
{
	public partial class FormKalkulacijeJednostavnijiUnos : FormParent
	{
		private void bindingNavigatorDeleteItem_Click(object sender, EventArgs e)
		{
			// Any answer other than OK stops here, before any lookup or write.
			if (Konstante.porukaUpozorenjaYes_No(Konstante.GetTranslation("MessageDoYouWantToDeleteSelectedItem"), true, "DA", "NE") != DialogResult.OK)
			{
				return;
			}
			if (this.primkaSinhroniziranaSaSkladistem && PodaciOTvrtci.vodiZapisnikeOPromjeniCijena && new ZapisnikOPromjeniCijeneManager().postojiZapisnikZaPrimku(this.idKalkulacije))
			{
				Konstante.porukaUpozorenja(Konstante.GetTranslation("WithThisYouHaveChangedThePricesOfCertainItemsAndCanNotDeleteItBecauseOfTheListBook"));
				return;
			}
			// The list is recreated on each click, so statements queued by an earlier, aborted
			// attempt are never run.
			this.commands = new List<string>();
			string text = new ZapisnikOPromjeniCijeneManager().izbrisiZapisnikZaPrimku(this.idKalkulacije, this.useCommands);
			if (!string.IsNullOrEmpty(text))
			{
				this.commands.Add(text);
			}
			// Stock and the inventory book are touched only when the manager reports this receipt
			// as synchronized.
			if (new PrimkaManager().primkaJeSinhronizirana(this.idKalkulacije))
			{
				FormPorukaCekanja formPorukaCekanja = new FormPorukaCekanja();
				formPorukaCekanja.velicinaKoraka(1);
				formPorukaCekanja.poruka(Konstante.GetTranslation("MessageProcessInProgressPleaseWait"));
				string commandText = "select ID_MATERIJALA, KOLICINA from PRIMKA_KALKULACIJE_DETALJI  WHERE ID_KALKULACIJE = " + this.idKalkulacije;
				DataTable dataTable = DataManager.ExecuteQuery(Konstante.connString, commandText, "PRIMKA_KALKULACIJE_DETALJI");
				// The progress form is opened with a step size of 1 before the loop.
				formPorukaCekanja.maksimalniPeriod(this.almeNixBazaDataSet.PRIMKA_KALKULACIJE_DETALJI.Rows.Count);
				formPorukaCekanja.Show();
				formPorukaCekanja.napraviKorak();
				try
				{
					for (int i = 0; i < dataTable.Rows.Count; i++)
					{
						// Each detail quantity is passed negated, so a row with KOLICINA 5 is sent
						// as -5.0 for the selected warehouse.
						string text2 = this.ssm.dodajIliOduzmiStanjeSkladista(dataTable.Rows[i][0].ToString(), this.izabranoSkladiste, -1.0 * Convert.ToDouble(dataTable.Rows[i][1].ToString()), this.useCommands);
						if (!string.IsNullOrEmpty(text2))
						{
							this.commands.Add(text2);
						}
					}
				}
				catch (Exception ex)
				{
					// Any failure closes the progress form, logs and shows the error, and returns
					// before the receipt rows are deleted.
					formPorukaCekanja.Dispose();
					Konstante.loggerAlmeNix.Debug("bindingNavigatorDeleteItem_Click " + ex.ToString());
					Konstante.porukaUpozorenja(ex.Message);
					return;
				}
				formPorukaCekanja.Dispose();
				if (this.useCommands)
				{
					long lastKnjigaPopisaId = -1L;
					long lastKnjigaPopisaRbr = -1L;
					// -1 means no current book entry is known and is passed through as is.
					// Otherwise the next id and ordinal are passed, so an id of 41 with ordinal 7
					// gives 42 and 8.
					if (this.currentKPId != -1L)
					{
						lastKnjigaPopisaId = this.currentKPId + 1L;
						lastKnjigaPopisaRbr = this.currentKPRedniBroj + 1L;
					}
					string item = "";
					// The entry uses the receipt date and a description built from number, year
					// and vrsta, with an amount of 0.0. Convert.ToInt32 throws if the number or
					// year box holds non-numeric text.
					this.knjigaPopisaManager.upisiIliIzmjeniZaduzenje_PrimkeCommand(this.dATUM_PRIJEMADateTimePicker.Value, this.knjigaPopisaManager.vratiOpisKnjizenjaPrimka(Convert.ToInt32(this.bROJTextBox.Text), Convert.ToInt32(this.gODINATextBox.Text), this.vrsta), 0.0, out item, lastKnjigaPopisaId, lastKnjigaPopisaRbr);
					if (!string.IsNullOrEmpty(item))
					{
						this.commands.Add(item);
					}
				}
				else
				{
					this.knjigaPopisaManager.upisiIliIzmjeniZaduzenje_Primke(this.dATUM_PRIJEMADateTimePicker.Value, this.knjigaPopisaManager.vratiOpisKnjizenjaPrimka(Convert.ToInt32(this.bROJTextBox.Text), Convert.ToInt32(this.gODINATextBox.Text), this.vrsta), 0.0);
				}
			}
			if (this.useCommands)
			{
				// The receipt is read before the delete statements are queued, so it can still be
				// serialized to the log afterwards.
				Primka primka = this.pm.vratiPrimkuMedjuSkladisnicu(this.idKalkulacije);
				this.commands.Add("DELETE FROM PRIMKA_KALKULACIJA WHERE ID_KALKULACIJE = " + this.idKalkulacije);
				this.commands.Add("DELETE FROM PRIMKA_KALKULACIJE_DETALJI WHERE ID_KALKULACIJE = " + this.idKalkulacije);
				// Success is logged and reported, and the form disposed, only when the batch
				// reports more than zero affected rows.
				if (DataManager.ExecuteNonQuery(Konstante.connString, this.commands.ToArray(), true) > 0)
				{
					Konstante.loggerAlmeNix.Debug("bindingNavigatorDeleteItem_Click primka(ulaz-izlaz) izbrisan");
					Konstante.loggerAlmeNix.Debug(Utils.SerializeObject<Primka>(primka));
					Konstante.porukaBrisanjeUspjesno();
					base.Dispose();
					return;
				}
			}
			else
			{
				// Removing the current item until none remains empties the detail binding source.
				// The details are saved before the header row is removed and saved.
				while (this.pRIMKA_KALKULACIJE_DETALJIBindingSource.Current != null)
				{
					this.pRIMKA_KALKULACIJE_DETALJIBindingSource.RemoveCurrent();
				}
				this.pRIMKA_KALKULACIJE_DETALJITableAdapter.Update(this.almeNixBazaDataSet.PRIMKA_KALKULACIJE_DETALJI);
				this.pRIMKA_KALKULACIJABindingSource.RemoveCurrent();
				this.pRIMKA_KALKULACIJATableAdapter.Update(this.almeNixBazaDataSet.PRIMKA_KALKULACIJA);
				Konstante.porukaBrisanjeUspjesno();
			}
		}

		private void comboBoxPrimio_SelectedValueChanged(object sender, EventArgs e)
		{
			// A null selection leaves the text box unchanged. The three handlers below follow the
			// same rule.
			if (this.comboBoxPrimio.SelectedValue != null)
			{
				this.pRIMIOTextBox.Text = this.comboBoxPrimio.SelectedValue.ToString();
			}
		}

		private void comboBoxKalkulirao_SelectedValueChanged(object sender, EventArgs e)
		{
			if (this.comboBoxKalkulirao.SelectedValue != null)
			{
				this.kALKULIRAOTextBox.Text = this.comboBoxKalkulirao.SelectedValue.ToString();
			}
		}

		private void comboBoxOdobrio_SelectedValueChanged(object sender, EventArgs e)
		{
			if (this.comboBoxOdobrio.SelectedValue != null)
			{
				this.oDOBRIOTextBox.Text = this.comboBoxOdobrio.SelectedValue.ToString();
			}
		}

		private void comboBoxDobavljaci_SelectedValueChanged(object sender, EventArgs e)
		{
			if (this.comboBoxDobavljaci.SelectedValue != null)
			{
				this.dOBAVLJAČTextBox.Text = this.comboBoxDobavljaci.SelectedValue.ToString();
			}
		}

		private void izracunajPDVProdajnuISveukupno(DataGridViewRow row)
		{
			// A VAT rate of 25 gives 0.25. With BP_JEDINICNO 10, PRODAJNA_JEDINICNO is 12.5, and
			// with BP_UKUPNO 40, PDV is 10 and PRODAJNA_UKUPNO is 50. When NaknadaZaAmbalazu is
			// set, the dated per-unit fee is added once to the unit price and KOLICINA times to
			// the total.
			double num = this.m.StupanjPDV / 100.0;
			row.Cells["STOPA_PDVA"].Value = num;
			row.Cells["JEDINICNA_MJERA"].Value = this.m.JedinicaMjere;
			// PDV is written only when BP_UKUPNO has a value, and the total below reads PDV back
			// from its cell.
			if (row.Cells["BP_UKUPNO"] != null && row.Cells["BP_UKUPNO"].Value != null)
			{
				row.Cells["PDV"].Value = Convert.ToDouble(row.Cells["BP_UKUPNO"].Value) * num;
			}
			if (row.Cells["BP_JEDINICNO"] != null && row.Cells["BP_JEDINICNO"].Value != null)
			{
				if (this.m.NaknadaZaAmbalazu)
				{
					row.Cells["PRODAJNA_JEDINICNO"].Value = Convert.ToDouble(row.Cells["BP_JEDINICNO"].Value) + Convert.ToDouble(row.Cells["BP_JEDINICNO"].Value) * num + Konstante.povratnaNaknadaPojedinacno(this.dATUM_PRIJEMADateTimePicker.Value);
				}
				else
				{
					row.Cells["PRODAJNA_JEDINICNO"].Value = Convert.ToDouble(row.Cells["BP_JEDINICNO"].Value) + Convert.ToDouble(row.Cells["BP_JEDINICNO"].Value) * num;
				}
			}
			if (row.Cells["BP_UKUPNO"] != null && row.Cells["BP_UKUPNO"] != null && row.Cells["BP_UKUPNO"].Value != null && row.Cells["BP_UKUPNO"].Value != null)
			{
				if (this.m.NaknadaZaAmbalazu)
				{
					row.Cells["PRODAJNA_UKUPNO"].Value = Convert.ToDouble(row.Cells["BP_UKUPNO"].Value) + Convert.ToDouble(row.Cells["PDV"].Value) + Konstante.povratnaNaknadaPojedinacno(this.dATUM_PRIJEMADateTimePicker.Value) * Convert.ToDouble(row.Cells["KOLICINA"].Value);
				}
				else
				{
					row.Cells["PRODAJNA_UKUPNO"].Value = Convert.ToDouble(row.Cells["BP_UKUPNO"].Value) + Convert.ToDouble(row.Cells["PDV"].Value);
				}
			}
			// Form-wide totals are recomputed only while the checkbox is checked.
			if (this.checkBoxRacunajUkupne.Checked)
			{
				this.izracunajUkupneCijene();
			}
		}
	}
}
