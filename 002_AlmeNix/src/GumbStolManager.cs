/*
 * Reads and writes GUMB_STOLOVI rows through DataManager, using the connection string in
 * Konstante. Reads map each row onto a GumbStol: STOL_ID becomes a number, the other columns stay
 * strings, and SLIKA_BLOB is decoded into an Image. Writes inline text values after sqlText
 * escaping but pass the image bytes as a parameter. Lookups, moves and deletes find rows by
 * GUMB_STOLOVI_NAME.
 */
namespace AlmeNix
{
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using System.Drawing;
	using System.IO;
	using System.Collections.Generic;
	
	internal class GumbStolManager
	{

		/// <summary>
		/// Doubles each apostrophe so the value fits inside a single-quoted SQL literal, for
		/// example a'b becomes a''b. A null value stays null, and concatenation then turns it into
		/// an empty literal ''.
		/// </summary>
		private static string sqlText(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}

		public GumbStol[] vratiSveGumbe()
		{
			string selectQuery = "SELECT STOL_ID, GUMB_STOLOVI_NAME, NAZIV_GUMBA, X, Y, SLIKA, BOJA, BOJA_FONTA, VELICINA_FONTA, POZICIJA_TEKSTA " +
			                     ", SLIKA_BLOB " +
			                     "FROM GUMB_STOLOVI";
			DataTable result = DataManager.ExecuteQuery(Konstante.connString, selectQuery, "GUMB_STOLOVI");
			NormativiManager nm = new NormativiManager();
			// Starts empty, so callers get a zero-length array rather than null when the table has
			// no rows.
			GumbStol[] contacts = new GumbStol[0];
			if (result.Rows.Count > 0)
			{
				contacts = new GumbStol[result.Rows.Count];
				GumbStol contact;
				DataRow row;
				for (int i = 0; i < result.Rows.Count; i++)
				{
					row = result.Rows[i];
					contact = new GumbStol();
					// A NULL STOL_ID reads as an empty string, and Convert.ToInt64 throws on it,
					// so the whole read fails.
					contact.stolId = Convert.ToInt64(row["STOL_ID"].ToString());
					contact.gumbName = row["GUMB_STOLOVI_NAME"].ToString();
					contact.natpis = row["NAZIV_GUMBA"].ToString();
					// Runs one extra STOLOVI query for each row; the name is empty when no row has
					// that id.
					contact.nazivStola = vratiNazivStola(contact.stolId);
					contact.x = row["X"].ToString();
					contact.y = row["Y"].ToString();
					contact.boja = row["BOJA"].ToString();
					contact.bojaFonta = row["BOJA_FONTA"].ToString();
					contact.velicinaFonta = row["VELICINA_FONTA"].ToString();
					contact.pozicijaTeksta = row["POZICIJA_TEKSTA"].ToString();
					if (row["SLIKA_BLOB"] != null)
					{
						// DBNull.ToString() gives an empty string, so this check skips rows with
						// no image before the byte[] cast below.
						if (!String.IsNullOrEmpty(row["SLIKA_BLOB"].ToString()))
						{
							if (((byte[]) row["SLIKA_BLOB"]).Length != 0)
							{
								// A decode failure is only logged, which leaves slikaBlob null
								// while the row is still returned.
								try
								{
									contact.slikaBlob = System.Drawing.Image.FromStream(new MemoryStream((byte[]) row["SLIKA_BLOB"]));
								}
								catch (Exception ex)
								{
									Konstante.loggerAlmeNix.Error("vratiSveGumbe", ex);
								}
							}
						}
					}
					contact.slika = row["SLIKA"].ToString();
					contacts[i] = contact;
				}
			}
			return contacts;
		}
		
		public string vratiNazivStola(long stolId)
		{
			string selectQuery = "select NAZIV FROM STOLOVI WHERE ID = " + stolId;
			DataTable result = DataManager.ExecuteQuery(Konstante.connString, selectQuery, "Stolovi");
			if (result.Rows.Count > 0)
			{
				// Takes the first column of the first matching row; any other matches are ignored.
				return result.Rows[0][0].ToString();
			}
			else
			{
				return string.Empty;
			}
		}
		
		public GumbStol vratiGumb(string gumbName)
		{
			string selectQuery = @"SELECT STOL_ID, GUMB_STOLOVI_NAME, NAZIV_GUMBA , X, Y, SLIKA,  BOJA, BOJA_FONTA, VELICINA_FONTA, POZICIJA_TEKSTA" +
			" , SLIKA_BLOB " +
			"   FROM GUMB_STOLOVI " +
			" where GUMB_STOLOVI_NAME = '"+sqlText(gumbName)+"'";
			DataTable result = DataManager.ExecuteQuery(Konstante.connString, selectQuery, "GUMB_STOLOVI");
			GumbStol contact = new GumbStol();
			// Only the first row is used when several rows share the name, and no match returns
			// null. Unlike vratiSveGumbe, this method leaves nazivStola unset.
			if (result.Rows.Count > 0)
			{
				DataRow row = result.Rows[0];
				contact.stolId = Convert.ToInt64(row["STOL_ID"].ToString());
				contact.gumbName  = row["GUMB_STOLOVI_NAME"].ToString();
				contact.natpis  = row["NAZIV_GUMBA"].ToString();
				contact.x  = row["X"].ToString();
				contact.y  = row["Y"].ToString();
				contact.slika  = row["SLIKA"].ToString();
				contact.boja  = row["BOJA"].ToString();
				contact.bojaFonta  = row["BOJA_FONTA"].ToString();
				contact.velicinaFonta  = row["VELICINA_FONTA"].ToString();
				contact.pozicijaTeksta  = row["POZICIJA_TEKSTA"].ToString();
				
				
				if (row["SLIKA_BLOB"] != null)
				{
					if (!String.IsNullOrEmpty(row["SLIKA_BLOB"].ToString()))
					{
						if (((byte[]) row["SLIKA_BLOB"]).Length != 0)
						{
							try
							{
								contact.slikaBlob = System.Drawing.Image.FromStream(new MemoryStream((byte[]) row["SLIKA_BLOB"]));
							}
							catch (Exception ex)
							{
								Konstante.loggerAlmeNix.Error("vratiGumb", ex);
							}
						}
					}
				}
				return contact;
			}
			else return null;
		}
		


		public void unos(long stolgId,string gumbName, string nazivGumba, string x, string y, string slika, string boja, string bojaFonta, string velicinaFonta, string pozicijaTeksta, byte[] image)
		{
			// Text values go in as quoted literals after sqlText and stolgId as a bare number;
			// only the image is sent as the @SLIKA_BLOB parameter.
			string query = "insert into GUMB_STOLOVI  " +
			"(STOL_ID, " +
					"GUMB_STOLOVI_NAME, " +
			"NAZIV_GUMBA, " +
			"X, " +
			"Y, " +
			"SLIKA, "+
			"BOJA,"+
					"BOJA_FONTA, " +
					"VELICINA_FONTA, " +
					"POZICIJA_TEKSTA, "+
			          "SLIKA_BLOB  " +
			") values ("+stolgId+
			", '" + sqlText(gumbName) +
			"', '" + sqlText(nazivGumba) +
			"', '" + sqlText(x) +
			"', '" + sqlText(y) +
			"', '" + sqlText(slika) +
			"', '" + sqlText(boja) +
			"', '" + sqlText(bojaFonta) +
			"', '" + sqlText(velicinaFonta) +
			"', '" + sqlText(pozicijaTeksta) +
			"', @SLIKA_BLOB)";
			List<SqlParameter> lista = new List<SqlParameter>();
			SqlParameter p = new SqlParameter("@SLIKA_BLOB", SqlDbType.VarBinary);
			// A null image is stored as SQL NULL, which the readers' empty-string check then
			// skips.
			p.Value = (object)image ?? DBNull.Value;
			lista.Add(p);
			DataManager.ExecuteQueryParam(Konstante.connString, query, "GUMB_STOLOVI",lista);
		}
		
		public void updateLocation(string gumbName, string x, string y)
		{
			// Does nothing when either coordinate is null or empty, so a half-filled position
			// never overwrites the stored one; otherwise every row with this name is moved.
			if (!String.IsNullOrEmpty(x) && !String.IsNullOrEmpty(y))
			{
				string updateQuery = "UPDATE GUMB_STOLOVI " +
				   "  SET X = '" + sqlText(x) + "', Y = '" + sqlText(y) + "' WHERE GUMB_STOLOVI_NAME = '" + sqlText(gumbName) +"'";
				DataManager.ExecuteNonQuery(Konstante.connString, updateQuery, true);
			}
		}
		
		
		
		public void izbrisi(string gumbName)
		{
			// Removes every row with this name; an unknown name deletes nothing.
			string deleteQuery = "delete from GUMB_STOLOVI " +
				" where  GUMB_STOLOVI_NAME = '" + sqlText(gumbName) + "'";
			DataManager.ExecuteNonQuery(Konstante.connString, deleteQuery, true);
		}

	}
}
