using System;
using DBPersistance;

namespace Osiguranje
{
	public class Valuta
	{
		private static string podrazumevana;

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
