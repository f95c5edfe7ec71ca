/*
 * Maps one o_DokumentStavka item of a document, holding its policy, partner, claim, cash-flow kind
 * and base, VAT and rate amounts, keyed by the auto column DokumentStavka.
 */
using DBPersistance;

namespace Osiguranje
{
	public class DokumentStavka : DbObject
	{
		public DokumentStavka() 
		{
			table = "o_DokumentStavka";
			fields.Add("DokumentStavka",null);
			fields.Add("Dokument",null);
			fields.Add("Polisa",null);
			fields.Add("Partner",null);
			fields.Add("Porez",null);
			fields.Add("Osiguranje",null);
			fields.Add("Steta",null);
			fields.Add("VrstaNovcanogToka",null);
			fields.Add("Naziv",null);
			fields.Add("IznosOsnovica",null);
			fields.Add("IznosPDV",null);
			fields.Add("StopaPDV",null);
			fields.Add("Uplata",null);
			fields.Add("Rezija",null);
			fields.Add("Prihod",null);
			fields.Add("Materijalna",null);
			
			keys.Add("auto", "DokumentStavka");
		}

		public bool BrisanjeSvihVeza()
		{
			// Removes every o_DokumentStavkaVeza link of this item, using the DokumentStavka value
			// currently loaded. The item row itself stays.
			return DbSelect.Execute("DELETE FROM o_DokumentStavkaVeza WHERE DokumentStavka = " + GetValue("DokumentStavka"));
		}

	}
}
