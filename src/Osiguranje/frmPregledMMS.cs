using System;

namespace Osiguranje
{
	/// <summary>
	/// Lista zapamćenih MMŠ dokumenata (O_MMSDOK) sa polisom i ugovaračem.
	/// </summary>
	public class frmPregledMMS : frmPregledDokumenta
	{
		public frmPregledMMS() : base("Pregled MMŠ",
			"SELECT A.OZNAKA, DATE_FORMAT(A.DATUM,'%d.%m.%Y'), P.Broj, PA.Naziv " +
			"FROM O_MMSDOK A LEFT JOIN o_Polisa P ON A.MMSPOLISA = P.Polisa LEFT JOIN Partner PA ON P.Ugovarac = PA.Partner " +
			"ORDER BY A.DATUM, A.OZNAKA", "Polisa", 100, "Ugovarač", 180)
		{
		}
	}
}
