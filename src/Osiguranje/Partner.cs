/*
 * Maps rows of the Partner table and offers static lookups: the next numeric code, a partner id by
 * code, and a sector's bracketed code and name.
 */
using System;
using System.Data;
using DBPersistance;
using System.Windows.Forms;

namespace Osiguranje
{
	public class Partner:DbObject
	{
		public Partner():base()
		{
			table="Partner";
			fields.Add("Partner",null);
			fields.Add("Grad",null);
			fields.Add("Sifra",null);
			fields.Add("Naziv",null);
			fields.Add("PIB",null);
			fields.Add("Adresa",null);
			fields.Add("MatBroj",null);
			fields.Add("RegBroj",null);
			fields.Add("SifraDelatnosti",null);
			fields.Add("OpisDelatnosti",null);
			fields.Add("WWW",null);
			fields.Add("EMail",null);
			fields.Add("Lice",null);
			fields.Add("Telefon",null);
			fields.Add("Faks",null);
			fields.Add("Racun",null);
			fields.Add("Upisao",null);
			fields.Add("Arhiviran",null);
			fields.Add("PovezanoLice",null);
			fields.Add("Inostrani",null);
			fields.Add("Sektor",null);
            fields.Add("DaLiFLice", null);
			keys.Add("auto","Partner");
		}
		public static string AutoSifra()
		{
			// FLOOR and MAX find the highest numeric part of Sifra. An empty table gives NULL, so
			// the counter starts at 0 and the first code is built from 1; a highest value of 41
			// gives 42. The result goes through Format.ZeroFill with length 4.
			DataTable dt = DbSelect.Select("SELECT MAX(FLOOR(Sifra)) FROM Partner","");
			long autoSifra = 0;
			if(dt.Rows[0][0]!=System.DBNull.Value)
				autoSifra = long.Parse(dt.Rows[0][0].ToString());
			autoSifra++;
			return Format.ZeroFill(autoSifra.ToString(),4,false);
		}
		public static string IdPartnera(string sifra)
		{
			// The code is escaped the same way as in Parametar.Load. A code with no matching
			// partner returns null.
			string sifraSql = sifra==null ? "" : sifra.Replace("\\","\\\\").Replace("'","''");
			object rezultat = DbSelect.ExecuteScalar("SELECT Partner FROM Partner WHERE Sifra = '"+sifraSql+"'");
			return rezultat==null ? null : rezultat.ToString();
		}
        public static string nadjiSifruNazivSektor(int idSektor)
        {
            string kapacitet = "";
            
            string upit = upitNadjiSifruNazivSektor(idSektor);
            try
            {
                DataTable dt = DbSelect.Select(upit, "");
                if(dt.Rows.Count>0)
                {
                    // A fresh BindingContext's current item is the first row of the table's
                    // default view. Any exception calls Razno.ObavestenjePukoServer, and the
                    // method then returns the empty string.
                    BindingContext dtbc=new BindingContext();
                    BindingManagerBase bmb=dtbc[dt];
                    DataRowView dtrv=(DataRowView)bmb.Current;
                    DataRow dr=dtrv.Row;
                    kapacitet=dr["SIFRANAZIV"].ToString();
                }
            }
            catch
            {
                Razno.ObavestenjePukoServer();
            }
            return kapacitet;
        }
        public static string upitNadjiSifruNazivSektor(int idSektor)
        {
            // For idSektor 7 this builds a SELECT of CONCAT('[', A.SIFRA, '] ', A.NAZIV) from
            // O_SEKTORI where A.SEKTORI = 7. The id is an int, so no quoting is needed.
            string upit = "";                          
            upit += 
            "SELECT ";
            upit +=                
            "CONCAT('[', A.SIFRA, '] ', A.NAZIV) AS SIFRANAZIV";
            upit += 
            " FROM ";      
            upit += 
            "O_SEKTORI A";
            upit +=  
            " WHERE "; 
            upit += 
            "A.SEKTORI = ";                                       //integer
            upit += 
            idSektor.ToString();                                  //integer
            return upit;
        }
	}
}
