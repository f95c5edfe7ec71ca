/*
 * Maps an o_DokumentStavkaVeza link from an item to a document with an amount; these amounts are
 * summed for the collected and paid totals.
 */
using DBPersistance;

namespace Osiguranje
{
	public class DokumentStavkaVeza: DbObject
	{
		public DokumentStavkaVeza()
		{
			table = "o_DokumentStavkaVeza";
			fields.Add("DokumentStavkaVeza",null);
			fields.Add("DokumentStavka",null);
			fields.Add("Dokument",null);
			fields.Add("Dokument_Stavka",null);
			fields.Add("Iznos",null);
			
			keys.Add("auto", "DokumentStavkaVeza");
		}
	}
}
