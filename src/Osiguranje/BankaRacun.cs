/*
 * Maps the o_BankaRacun table to a DbObject and computes an account balance as of a date from the
 * stored Stanje and item totals of documents whose kind is flagged Izvod.
 */
using System;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data;
using MySql.Data.MySqlClient;
using DBPersistance;
using Osiguranje;

namespace Osiguranje
{
	public class BankaRacun : DbObject
	{
		public BankaRacun()
		{
			table = "o_BankaRacun";
					
			fields.Add("BankaRacun",null); 
			fields.Add("Banka",null); 
			fields.Add("Valuta",null); 
			fields.Add("Racun",null); 
			fields.Add("Stanje",null); 
			fields.Add("Instrukcije",null); 
			
			keys.Add("auto","BankaRacun");
		}

		public static double StanjeNaDan(string idBankaRacun,string idDokumenta,DateTime datum)
		{
			double uplata,isplata;
			return StanjeNaDan(idBankaRacun,idDokumenta,datum,out uplata,out  isplata);
		}

		/// <summary>
		/// The balance is Stanje plus deposit items minus payout items dated up to datum; for
		/// example Stanje 1000, uplata 250 and isplata 400 give 850. Both totals are also returned
		/// through uplata and isplata.
		/// </summary>
		public static double StanjeNaDan(string idBankaRacun,string idDokumenta,DateTime datum,out double uplata,out double isplata)
		{
			uplata = 0;
			isplata = 0;

			if(idBankaRacun==null ||
				datum.Equals(null))
				return 0;

			string SQL = "SELECT CAST(SUM(DS.IznosOsnovica+DS.IznosPDV)AS CHAR)AS UIznos FROM o_Dokument D, o_DokumentStavka DS, f_DokumentVrsta DV WHERE D.Dokument = DS.Dokument AND D.DokumentVrsta = DV.DokumentVrsta  AND DV.Izvod = TRUE AND D.BankaRacun = @racun AND D.DatumIzdavanja <= @datum";
			// Leaves one document out of the totals; Vrednost binds @dokument under the same null
			// check, so the SQL and its parameters stay in step.
			if(idDokumenta!=null)
				SQL += " AND D.Dokument <> @dokument";
				
			// The two totals share the base query and differ only in the Uplata condition; a SUM
			// over no rows gives DBNull, which leaves the total at 0.
			object iznos = Vrednost(SQL+" AND DS.Uplata = TRUE",idBankaRacun,idDokumenta,datum);
			if(iznos!=null &&
				iznos != DBNull.Value)
				uplata = Double.Parse(Format.DbCurrency(iznos,2));

			iznos = Vrednost(SQL+" AND DS.Uplata <> TRUE",idBankaRacun,idDokumenta,datum);
			if(iznos!=null &&
				iznos != DBNull.Value)
				isplata = Double.Parse(Format.DbCurrency(iznos,2));

			// If the account row is missing, Vrednost returns null and the
			// result depends on how DbCurrency handles it.
			double Stanje = Double.Parse(Format.DbCurrency(Vrednost("SELECT Stanje FROM o_BankaRacun WHERE BankaRacun = @racun",idBankaRacun,null,datum),2));
			return Stanje+uplata-isplata;
		}

		private static object Vrednost(string SQL,string idBankaRacun,string idDokumenta,DateTime datum)
		{
			object retVal = null;
			try
			{
				MySqlCommand cmdSelect = konekcija.CreateCommand();
				cmdSelect.CommandText = SQL;
				cmdSelect.Parameters.AddWithValue("@racun",idBankaRacun);
				// Only the date is bound, so DatumIzdavanja is compared with midnight of that day.
				cmdSelect.Parameters.AddWithValue("@datum",datum.Date);
				if(idDokumenta!=null)
					cmdSelect.Parameters.AddWithValue("@dokument",idDokumenta);
				retVal = cmdSelect.ExecuteScalar();
			}
			catch(Exception ex)
			{
				Console.WriteLine("Greška pri izvršavanju SELECT!");
				Console.WriteLine("Greška: "+ex.Message);
				// Unlike DbSelect, the error is rethrown after logging, so it reaches
				// StanjeNaDan's caller.
				throw;
			}
			return retVal;
		}

		private static string UNavodnike(string vrednost)
		{
			return "'"+vrednost.Replace("\\","\\\\").Replace("'","\\'").Replace("\"","\\\"")+"'";
		}
	}
}
