/*
 * Maps the Delatnosti table to a DbObject with three columns, its Delatnosti key listed under
 * "auto".
 */
using System.Windows.Forms;
using System.Data.OleDb;
using DBPersistance;
using Osiguranje;


namespace Osiguranje
{
	public class Delatnost : DbObject
	{
		public Delatnost()
		{
			table = "Delatnosti";
			
			fields.Add("Delatnosti",null);
			fields.Add("Naziv",null);
			fields.Add("Opis",null);
			keys.Add("auto","Delatnosti");
		}
	}
}
