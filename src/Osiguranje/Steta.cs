/*
 * Maps a claim to table o_Steta. Each column name is registered in fields with a null value, and
 * Steta is registered under "auto" in keys.
 */
using System;
using DBPersistance;

namespace Osiguranje
{
	/// <summary>
	/// A claim on a policy; Broj and Godina with the insurance type's claim mark make its number.
	/// </summary>
	public class Steta : DbObject
	{
		public Steta()
		{
			table = "o_Steta";

			// Every column starts as null. Nothing here gives a default for dates, amounts or
			// flags.
			fields.Add("Steta", null);
			fields.Add("Polisa", null);
			fields.Add("Osiguranje", null);
			fields.Add("Partner", null);
			fields.Add("Ostecenik", null);
			fields.Add("Status", null);
			fields.Add("Vrsta", null);
			fields.Add("Broj", null);
			fields.Add("Godina", null);
			fields.Add("Slovo", null);
			fields.Add("DatumPrijave", null);
			fields.Add("DatumStete", null);
			fields.Add("DatumPodnosenja", null);
			fields.Add("DatumKompletiranja", null);
			fields.Add("DatumIsplate", null);
			fields.Add("DatumReaktivacije", null);
			fields.Add("Reaktiviran", null);
			fields.Add("SumaOsiguranja", null);
			fields.Add("Iznos", null);
			fields.Add("Osteceno", null);
			fields.Add("Valuta", null);
			fields.Add("Kurs", null);
			fields.Add("Arhiviran", null);
			fields.Add("Storniran", null);

			// The key column Steta is also listed in fields, so the id sits alongside the other
			// column values.
			keys.Add("auto", "Steta");
		}
	}
}
