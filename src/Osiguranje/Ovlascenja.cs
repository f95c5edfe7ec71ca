using System;

namespace Osiguranje
{
	/// <summary>
	/// The logged-in user's rights, read from F_OVLASCENJA.OVLASTI: one '0'/'1' character per
	/// right, in the order of the PodaciOvlascenja fields.
	/// </summary>
	public class Ovlascenja
	{
		public struct PodaciOvlascenja
		{
			public bool praviKorisnickeNaloge;
			public bool PraviUnosiDokumentaTacnost;
			public bool Sifriranje;
			public bool PraviPoliseAneksePolisa;
			public bool ObradaStetaLikvidacije;
			public bool GostUpremijskom;
		}

		public PodaciOvlascenja podaciOvlascenja;

		/// <summary>
		/// Every call starts from no rights; a missing character leaves its right off.
		/// </summary>
		public void analizirajOvlascenja(string ovlasti)
		{
			podaciOvlascenja.praviKorisnickeNaloge = Pravo(ovlasti, 0);
			podaciOvlascenja.PraviUnosiDokumentaTacnost = Pravo(ovlasti, 1);
			podaciOvlascenja.Sifriranje = Pravo(ovlasti, 2);
			podaciOvlascenja.PraviPoliseAneksePolisa = Pravo(ovlasti, 3);
			podaciOvlascenja.ObradaStetaLikvidacije = Pravo(ovlasti, 4);
			podaciOvlascenja.GostUpremijskom = Pravo(ovlasti, 5);
		}

		private static bool Pravo(string ovlasti, int mesto)
		{
			return ovlasti != null && ovlasti.Length > mesto && ovlasti[mesto] == '1';
		}
	}
}
