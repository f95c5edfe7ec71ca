/*
 * Maps the o_Banka table to a DbObject with five columns, its Banka key listed under "auto".
 */
using System.Windows.Forms;
using System.Data.OleDb;
using DBPersistance;
using Osiguranje;

namespace Osiguranje
{
	public class Banka : DbObject
	{
		public Banka()
		{
			table = "o_Banka";
					
			fields.Add("Banka",null); 
			fields.Add("Naziv",null); 
			fields.Add("Adresa",null); 
			fields.Add("Telefon",null); 
			fields.Add("Lice",null); 
			
			keys.Add("auto","Banka");
		}
	}
}
