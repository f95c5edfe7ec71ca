/*
 * Maps rows of the o_Osiguravac table, which holds one partner's shares of a policy's premium, and
 * turns those shares into accounting documents. AzuriranjeDatuma recalculates the day count for
 * every share of a policy. PasivnaPremijaOsiguranja handles passive premium and
 * UcesceOsiguravacaUSteti handles a partner's share in a claim. Each shows a partner-selection
 * dialog and, for every chosen partner, runs its private calculation. That calculation queries the
 * amounts, builds a Dokument, a DokumentStavka and an optional RaspodelaTroska, and saves them in
 * one transaction. Only after the commit does it append a matching row to the caller's DataView.
 */
using System;
using System.Collections.Specialized;
using System.Data;
using System.Windows.Forms;
using DBPersistance;

namespace Osiguranje
{
	public class Osiguravac:DbObject
	{
		public Osiguravac():base()
		{
			// The table name and the field names registered here are what DbObject works with for
			// this class.
			table="o_Osiguravac";
			fields.Add("Osiguravac",null);
			fields.Add("Partner",null);
			fields.Add("Polisa",null);
			fields.Add("RezijskiDodatak",null);
			fields.Add("RezijskiDodatakProc",null);
			fields.Add("TehnickaPremija",null);
			fields.Add("TehnickaPremijaProc",null);
			fields.Add("ProvizijaBrokera",null);
			fields.Add("ProvizijaBrokeraProc",null);
			fields.Add("Provizija",null);
			fields.Add("ProvizijaProc",null);
			fields.Add("Datum",null);
			fields.Add("BrojDana",null);
			fields.Add("Reosiguranje",null);
			fields.Add("Fakultativ",null);
			
			// The primary key column is Osiguravac, registered under the "auto" marker.
			keys.Add("auto","Osiguravac");
		}
		public static bool AzuriranjeDatuma(string idPolise, DateTime zavDatum)
		{	
			long idPoliseBroj;
			// A non-numeric policy id returns false before any SQL is built, so only a parsed long
			// reaches the statement.
			if(!long.TryParse(idPolise,out idPoliseBroj))
				return false;
			// The date is written as year/month/day without zero padding.
			string datum = zavDatum.Year+"/"+zavDatum.Month+"/"+zavDatum.Day;
			// The range counts both ends: if Datum is ten days before zavDatum, DATEDIFF gives 10
			// and BrojDana becomes 11. Every share row of the policy is updated at once.
			return DbSelect.Execute("UPDATE o_Osiguravac SET BrojDana = DATEDIFF('"+datum+"',Datum) + 1 WHERE Polisa = "+idPoliseBroj);
		}
		public static void PasivnaPremijaOsiguranja(int idPolise,DokumentVrstaDEF vrstaDokumenta,DataView dvDokumenta)
		{
			// Any other document kind returns silently without showing the dialog.
			if(
				(vrstaDokumenta!=DokumentVrstaDEF.dvPasivnaPremijaReosiguranja)&&
				(vrstaDokumenta!=DokumentVrstaDEF.dvPasivnaPremijaSaosiguranja))
				return;

			FormPartneriIzbor frmN = new FormPartneriIzbor(vrstaDokumenta,TipObjekta.Polisa,idPolise);
			if(frmN.ShowDialog()==DialogResult.OK)
			{
				// rezultat holds partner ids as strings, and int.Parse throws on one that is not
				// numeric.
				StringCollection sc = frmN.rezultat;
				for(int i=0; i<sc.Count; i++)
					ObracunPasivnePremije(int.Parse(sc[i]),idPolise,vrstaDokumenta,dvDokumenta);
			}
		}
		/// <summary>
		/// The same calculation serves both passive premium kinds. The query inner-joins policy,
		/// insurance, partner and currency, so a share row with no match in any of them yields
		/// nothing.
		/// </summary>
		private static bool ObracunPasivnePremije(int idPartnera, int idPolise, DokumentVrstaDEF vrstaDokumenta, DataView dvDokumenta)
		{
			// isti OBRACUN za PASIVNU PREMIJU SAOSIGURANJA I REOSIGURANJA
			DataTable dt = DbSelect.Select(
				"SELECT OS.*,P.Valuta,P.Kurs,P.Osiguranje,PA.Naziv AS paNaziv,V.Naziv AS vNaziv,P.Broj AS poBroj"+
				" FROM o_Osiguravac OS, o_Polisa P, o_Osiguranje O, Partner PA, o_Valuta V"+
				" WHERE OS.Polisa = P.Polisa"+
				" AND P.Osiguranje = O.Osiguranje"+
				" AND OS.Partner = PA.Partner"+
				" AND P.Valuta = V.Valuta "+
				" AND OS.Polisa = "+idPolise+" AND OS.Partner = "+idPartnera,"");

			string strVrstaDokumenta = DokumentVrsta.NazivVrste((int)vrstaDokumenta);
			
			// An empty result creates no documents and still returns true.
			foreach(DataRow dr in dt.Rows)
			{
				// The amount is overhead plus technical premium minus both commissions, each
				// passed through Format.DbCurrency with 2 decimals. For example, 100 + 50 - 10 - 5
				// gives 135.
				double obracun = 
					double.Parse(Format.DbCurrency(dr["RezijskiDodatak"],2))+
					double.Parse(Format.DbCurrency(dr["TehnickaPremija"],2))-
					double.Parse(Format.DbCurrency(dr["ProvizijaBrokera"],2))-
					double.Parse(Format.DbCurrency(dr["Provizija"],2));
				
				Dokument o_Dokument = new Dokument();
				// The id starts at 0 and is read back with GetValue after Save, to link the item,
				// the cost distribution and the view row.
				o_Dokument.SetValue("Dokument",0);
				o_Dokument.SetValue("Polisa",idPolise);
				o_Dokument.SetValue("Partner",idPartnera);
				o_Dokument.SetValue("DokumentVrsta",(int)vrstaDokumenta);
				o_Dokument.SetValue("DatumIzdavanja",dr["Datum"]);
				o_Dokument.SetValue("Valuta",dr["Valuta"]);
				o_Dokument.SetValue("Kurs",dr["Kurs"]);
				o_Dokument.SetValue("IznosOsnovica",obracun);
				o_Dokument.SetValue("IznosPDV",double.Parse("0"));
				o_Dokument.SetValue("Arhiviran",false);
				o_Dokument.SetValue("Storniran",false);
				// AutoSifra runs before the transaction opens. The Broj later copied into the view
				// is read from this document.
				o_Dokument.AutoSifra();
			
				DokumentStavka o_DokumentStavka = new DokumentStavka();
				o_DokumentStavka.SetValue("DokumentStavka",0);
				o_DokumentStavka.SetValue("Polisa",idPolise);
				o_DokumentStavka.SetValue("Partner",idPartnera);
				// Bez_PDV
				o_DokumentStavka.SetValue("Porez",Porez.NultaStopa());
				o_DokumentStavka.SetValue("Naziv",strVrstaDokumenta);
				o_DokumentStavka.SetValue("IznosPDV",double.Parse("0"));
				o_DokumentStavka.SetValue("StopaPDV",double.Parse("0"));
				o_DokumentStavka.SetValue("IznosOsnovica",obracun);
				// automatski snabdevam mestom troska
				RaspodelaTroska o_RaspodelaTroska = null;
				// A cost distribution is built only when the policy's insurance type maps to a
				// positive cost-center id, and it takes the whole amount at 100 percent.
				int idMesta = MestoTroska.IdMesta(dr["Osiguranje"]);
				if(idMesta>0)
				{
					o_RaspodelaTroska = new RaspodelaTroska();
					o_RaspodelaTroska.SetValue("MestoTroska",idMesta);
					o_RaspodelaTroska.SetValue("Iznos",obracun);
					o_RaspodelaTroska.SetValue("IznosProc",double.Parse("100"));
				}	
				try
				{
					// The header is saved first because the item and the distribution need its
					// Dokument value.
					DbConnection.BeginTransaction();
					if(!o_Dokument.Save(true))
					{
						DbConnection.RollbackTransaction();
						// Returning false ends the loop, while documents committed for earlier
						// rows stay saved.
						return false;
					}
					o_DokumentStavka.SetValue("Dokument",o_Dokument.GetValue("Dokument"));
					if(!o_DokumentStavka.Save(true))
					{
						DbConnection.RollbackTransaction();
						return false;
					}
					if(o_RaspodelaTroska!=null)
					{
						o_RaspodelaTroska.SetValue("Dokument",o_Dokument.GetValue("Dokument"));
						if(!o_RaspodelaTroska.Save(true))
						{
							DbConnection.RollbackTransaction();
							return false;
						}
					}
					DbConnection.CommitTransaction();
				}
				catch
				{
					// Any exception inside the transaction rolls it back and makes the method
					// return false.
					DbConnection.RollbackTransaction();
					return false;
				}
				// The view row is added only after a successful commit. Its columns, including the
				// optional display columns below, must exist in the view's table.
				DataRowView drv = dvDokumenta.AddNew();
				drv.BeginEdit();
				drv["Dokument"]=o_Dokument.GetValue("Dokument");
				drv["Polisa"]=o_Dokument.GetValue("Polisa");
				drv["Partner"]=o_Dokument.GetValue("Partner");
				drv["DokumentVrsta"]=o_Dokument.GetValue("DokumentVrsta");
				drv["Broj"]=o_Dokument.GetValue("Broj");
				drv["DatumIzdavanja"]=o_Dokument.GetValue("DatumIzdavanja");
				drv["IznosOsnovica"]=o_Dokument.GetValue("IznosOsnovica");
				drv["IznosPDV"]=o_Dokument.GetValue("IznosPDV");
				drv["Arhiviran"]=o_Dokument.GetValue("Arhiviran");
				drv["Storniran"]=o_Dokument.GetValue("Storniran");
				//Opcionalno
				drv["poBroj"]=dr["poBroj"];
				drv["dvNaziv"]=strVrstaDokumenta;
				drv["paNaziv"]=dr["paNaziv"];
				drv["brRacun"]="";
				drv["vNaziv"]=dr["vNaziv"];
				drv.EndEdit();
			}
			return true;
		}
		/// <summary>
		/// Works like PasivnaPremijaOsiguranja, but for claim-share kinds, and passes the
		/// liquidation id to the dialog.
		/// </summary>
		public static void UcesceOsiguravacaUSteti(int idLikvidacije,DokumentVrstaDEF vrstaDokumenta,DataView dvDokumenta)
		{
			if(
				(vrstaDokumenta!=DokumentVrstaDEF.dvUcesceReosiguravacaUSteti)&&
				(vrstaDokumenta!=DokumentVrstaDEF.dvUcesceSaosiguravacaUSteti))
				return;

			FormPartneriIzbor frmN = new FormPartneriIzbor(vrstaDokumenta,TipObjekta.Steta,idLikvidacije);
			if(frmN.ShowDialog()==DialogResult.OK)
			{
				StringCollection sc = frmN.rezultat;
				for(int i=0; i<sc.Count; i++)
					ObracunUcescaUSteti(int.Parse(sc[i]),idLikvidacije,vrstaDokumenta,dvDokumenta);
			}
		}
		private static bool ObracunUcescaUSteti(int idPartnera, int idLikvidacije, DokumentVrstaDEF vrstaDokumenta, DataView dvDokumenta)
		{
			// Grouping by liquidation gives one row per liquidation, with Isplata set to the
			// partner's technical-premium percentage of the summed payouts. For example, 30
			// percent of payouts totalling 1000 gives 300.00.
			DataTable dt = DbSelect.Select(
				"SELECT L.Broj,L.Datum,S.Steta,S.Valuta,S.Kurs,P.Polisa,P.Osiguranje,PA.Naziv AS paNaziv,V.Naziv AS vNaziv,P.Broj AS poBroj,"+
				"ROUND(OS.TehnickaPremijaProc*SUM(OB.Isplata)/100,2)AS Isplata"+					
				" FROM o_Osiguravac OS, o_Obracun OB, o_Likvidacija L, o_Steta S, o_Polisa P, o_Osiguranje O, Partner PA, o_Valuta V"+
				" WHERE OB.Likvidacija = L.Likvidacija"+
				" AND L.Steta = S.Steta"+
				" AND S.Polisa = OS.Polisa"+
				" AND OS.Polisa = P.Polisa"+
				" AND P.Osiguranje = O.Osiguranje"+
				" AND OS.Partner = PA.Partner"+
				" AND S.Valuta = V.Valuta"+
				" AND L.Likvidacija = "+idLikvidacije+" AND OS.Partner = "+idPartnera+
				" GROUP BY L.Likvidacija","");

			string strVrstaDokumenta = DokumentVrsta.NazivVrste((int)vrstaDokumenta);
			
			foreach(DataRow dr in dt.Rows)
			{
				Dokument o_Dokument = new Dokument();
				o_Dokument.SetValue("Dokument",0);
				// The policy comes from the claim row rather than from a parameter, and the
				// document is also tied to the claim through Steta.
				o_Dokument.SetValue("Polisa",dr["Polisa"]);
				o_Dokument.SetValue("Steta",dr["Steta"]);
				o_Dokument.SetValue("Partner",idPartnera);
				o_Dokument.SetValue("DokumentVrsta",(int)vrstaDokumenta);
				o_Dokument.SetValue("DatumIzdavanja",dr["Datum"]);
				o_Dokument.SetValue("Valuta",dr["Valuta"]);
				o_Dokument.SetValue("Kurs",dr["Kurs"]);
				// Isplata is already rounded to 2 decimals by the query and is used as is for the
				// header, the item and the distribution.
				o_Dokument.SetValue("IznosOsnovica",dr["Isplata"]);
				o_Dokument.SetValue("IznosPDV",double.Parse("0"));
				o_Dokument.SetValue("Arhiviran",false);
				o_Dokument.SetValue("Storniran",false);
				o_Dokument.AutoSifra();
			
				DokumentStavka o_DokumentStavka = new DokumentStavka();
				o_DokumentStavka.SetValue("DokumentStavka",0);
				o_DokumentStavka.SetValue("Polisa",dr["Polisa"]);
				o_DokumentStavka.SetValue("Partner",idPartnera);
				// Bez_PDV
				o_DokumentStavka.SetValue("Porez",Porez.NultaStopa());
				o_DokumentStavka.SetValue("Naziv",strVrstaDokumenta);
				o_DokumentStavka.SetValue("IznosPDV",double.Parse("0"));
				o_DokumentStavka.SetValue("StopaPDV",double.Parse("0"));
				o_DokumentStavka.SetValue("IznosOsnovica",dr["Isplata"]);
				// automatski snabdevam mestom troska
				RaspodelaTroska o_RaspodelaTroska = null;
				int idMesta = MestoTroska.IdMesta(dr["Osiguranje"]);
				if(idMesta>0)
				{
					o_RaspodelaTroska = new RaspodelaTroska();
					o_RaspodelaTroska.SetValue("MestoTroska",idMesta);
					o_RaspodelaTroska.SetValue("Iznos",dr["Isplata"]);
					o_RaspodelaTroska.SetValue("IznosProc",double.Parse("100"));
				}	
				try
				{
					DbConnection.BeginTransaction();
					// snimam dokument
					if(!o_Dokument.Save(true))
					{
						DbConnection.RollbackTransaction();
						return false;
					}
					// snimam stavku dokumenta
					o_DokumentStavka.SetValue("Dokument",o_Dokument.GetValue("Dokument"));
					if(!o_DokumentStavka.Save(true))
					{
						DbConnection.RollbackTransaction();
						return false;
					}
					// snimam raspodelu troska
					if(o_RaspodelaTroska!=null)
					{
						o_RaspodelaTroska.SetValue("Dokument",o_Dokument.GetValue("Dokument"));
						if(!o_RaspodelaTroska.Save(true))
						{
							DbConnection.RollbackTransaction();
							return false;
						}
					}
					DbConnection.CommitTransaction();
				}
				catch
				{
					DbConnection.RollbackTransaction();
					return false;
				}
				// The view row also carries Steta, so the view's table needs that column here.
				DataRowView drv = dvDokumenta.AddNew();
				drv.BeginEdit();
				drv["Dokument"]=o_Dokument.GetValue("Dokument");
				drv["Polisa"]=o_Dokument.GetValue("Polisa");
				drv["Steta"]=o_Dokument.GetValue("Steta");
				drv["Partner"]=o_Dokument.GetValue("Partner");
				drv["DokumentVrsta"]=o_Dokument.GetValue("DokumentVrsta");
				drv["Broj"]=o_Dokument.GetValue("Broj");
				drv["DatumIzdavanja"]=o_Dokument.GetValue("DatumIzdavanja");
				drv["IznosOsnovica"]=o_Dokument.GetValue("IznosOsnovica");
				drv["IznosPDV"]=o_Dokument.GetValue("IznosPDV");
				drv["Arhiviran"]=o_Dokument.GetValue("Arhiviran");
				drv["Storniran"]=o_Dokument.GetValue("Storniran");
				//Opcionalno
				drv["poBroj"]=dr["poBroj"];
				drv["dvNaziv"]=strVrstaDokumenta;
				drv["paNaziv"]=dr["paNaziv"];
				drv["brRacun"]="";
				drv["vNaziv"]=dr["vNaziv"];
				drv.EndEdit();
			}
			return true;
		}
	}
}
