/*
 * Lists reinsurance contracts with number, partner, date and commission, and opens FormUgovorEdit
 * to view, add or change one, returning its contract only on OK.
 */
using System;
using System.Windows.Forms;
using DBPersistance;

namespace Osiguranje
{
	/// <summary>
	/// Registar ugovora o reosiguranju.
	/// </summary>
	public class FormUgovor : FormSifarnik
	{
		public FormUgovor(bool admin, bool izbor) : base(admin, izbor, FormFilterType.fftUgovori)
		{
			Text = "Registar ugovora o reosiguranju";
			Kolona("Broj", "Broj ugovora", 120, "");
			Kolona("Naziv", "Partner", 250, "");
			Kolona("Datum", "Datum", 80, "d");
			Kolona("Provizija", "Provizija (%)", 80, "");
			// The commission is rounded to 2 decimals and shown with a comma, so 12.5 appears as
			// "12,50". The LEFT JOIN keeps contracts that have no partner.
			SetovanjeTabele("SELECT U.Ugovor, U.Broj, PA.Naziv, U.Datum, REPLACE(CAST(CAST(U.Provizija AS DECIMAL(9,2)) AS CHAR),'.',',') AS Provizija " +
				"FROM o_Ugovor U LEFT JOIN Partner PA ON U.Partner = PA.Partner", "Ugovor", "Ugovor", "Datum, Broj", false);
		}

		protected override DbObject Izmena(bool izmena, bool pregled, int id)
		{
			FormUgovorEdit edit = new FormUgovorEdit(izmena, pregled, id);
			return edit.ShowDialog(this) == DialogResult.OK ? edit.ugovor : null;
		}

		protected override DbObject Entitet()
		{
			return new Ugovor();
		}
	}
}
