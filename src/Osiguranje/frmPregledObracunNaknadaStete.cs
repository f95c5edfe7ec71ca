/*
 * Feeds the base list with stored claim calculations. The query formats the date as dd.mm.yyyy and
 * builds the claim label from the insurance mark, letter, number and year. LEFT JOINs keep
 * calculations that have no claim or liquidation.
 */
using System;

namespace Osiguranje
{
	/// <summary>
	/// Lista zapamćenih obračuna naknade štete (O_OBRSTETADOK) sa štetom i likvidacijom.
	/// </summary>
	public class frmPregledObracunNaknadaStete : frmPregledDokumenta
	{
		public frmPregledObracunNaknadaStete() : base("Pregled obračuna naknada štete",
			"SELECT A.OZNAKA, DATE_FORMAT(A.DATUM,'%d.%m.%Y'), " +
			"CAST(CONCAT_WS(' ',CONCAT_WS('',O.OznakaStete,S.Slovo),S.Broj,'/',S.Godina)AS CHAR), L.Broj " +
			"FROM O_OBRSTETADOK A LEFT JOIN o_Steta S ON A.STETA = S.Steta LEFT JOIN o_Osiguranje O ON S.Osiguranje = O.Osiguranje " +
			"LEFT JOIN o_Likvidacija L ON A.LIKVIDACIJA = L.Likvidacija ORDER BY A.DATUM, A.OZNAKA", "Šteta", 180, "Likvidacija", 100)
		{
		}
	}
}
