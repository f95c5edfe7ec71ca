/*
 * Lists business activities by name and description and opens the activity edit dialog. Izmena
 * returns the edited activity only when that dialog ends with OK, and Entitet supplies an empty
 * Delatnost.
 */
using System;
using System.Windows.Forms;
using DBPersistance;

namespace Osiguranje
{
	/// <summary>
	/// Registar delatnosti.
	/// </summary>
	public class FormDelatnost : FormSifarnik
	{
		public FormDelatnost(bool admin, bool izbor) : base(admin, izbor, FormFilterType.fftDelatnosti)
		{
			Text = "Registar delatnosti";
			Kolona("Naziv", "Naziv delatnosti", 250, "");
			Kolona("Opis", "Opis", 400, "");
			SetovanjeTabele("SELECT Delatnosti, Naziv, Opis FROM Delatnosti", "Delatnosti", "Delatnosti", "Naziv", false);
		}

		protected override DbObject Izmena(bool izmena, bool pregled, int id)
		{
			FormDelatnostEdit edit = new FormDelatnostEdit(izmena, pregled, id);
			return edit.ShowDialog(this) == DialogResult.OK ? edit.delatnost : null;
		}

		protected override DbObject Entitet()
		{
			return new Delatnost();
		}
	}
}
