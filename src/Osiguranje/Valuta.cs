using System;
using DBPersistance;

namespace Osiguranje
{
	/// <summary>
	/// A currency (o_Valuta); Lokalna marks the local one.
	/// </summary>
	public class Valuta : DbObject
	{
		private static string podrazumevana;

		public Valuta()
		{
			table = "o_Valuta";

			fields.Add("Valuta", null);
			fields.Add("Naziv", null);
			fields.Add("Oznaka", null);
			fields.Add("Lokalna", null);

			keys.Add("auto", "Valuta");
		}

		/// <summary>
		/// Id of the local currency (o_Valuta.Lokalna set), as text; read once.
		/// </summary>
		public static string Podrazumevana
		{
			get
			{
				if(podrazumevana == null)
					podrazumevana = DbSelect.ExecuteScalar("SELECT Valuta FROM o_Valuta WHERE Lokalna <> 0 ORDER BY Valuta LIMIT 1").ToString();
				return podrazumevana;
			}
		}
	}
}
