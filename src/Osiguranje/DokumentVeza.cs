/*
 * Maps an o_DokumentVeza pair that links an owner document to a belonging one, with both columns
 * registered as keys.
 */
using DBPersistance;

namespace Osiguranje
{
	public class DokumentVeza : DbObject
	{
		public DokumentVeza() 
		{ 
			table = "o_DokumentVeza";
			fields.Add("DokumentVlasnik",null);
			fields.Add("DokumentPripadajuci",null);

			keys.Add("1", "DokumentVlasnik");
			keys.Add("2", "DokumentPripadajuci");
		}
	}
}
