using System;

namespace Osiguranje
{
	public class Poruka
	{
		/// <summary>
		/// Text the main window shows in its status line.
		/// </summary>
		public static string Info = "";

		public static void MySqlPovredaIntegriteta(string predmet, bool izmena)
		{
			Array parametri = new string[]{predmet};
			Razno.PovredaSaglasnosti(ref parametri, izmena);
		}
	}
}
