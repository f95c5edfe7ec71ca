/*
 * Register of claim causes: shows each cause's text sorted by name, and opens FormUzrokSteteEdit
 * to edit one.
 */
using System;
using System.Windows.Forms;
using DBPersistance;

namespace Osiguranje
{
	/// <summary>
	/// Registar uzroka šteta.
	/// </summary>
	public class FormUzrokStete : FormSifarnik
	{
		public FormUzrokStete(bool admin, bool izbor) : base(admin, izbor, FormFilterType.fftUzrociSteta)
		{
			Text = "Registar uzroka šteta";
			Kolona("Naziv", "Tekst uzroka štete", 400, "");
			SetovanjeTabele("SELECT UzrokStete, Naziv FROM o_UzrokStete", "UzrokStete", "UzrokStete", "Naziv", false);
		}

		protected override DbObject Izmena(bool izmena, bool pregled, int id)
		{
			// The edited cause is returned only when the dialog ends with OK; otherwise null is
			// returned.
			FormUzrokSteteEdit edit = new FormUzrokSteteEdit(izmena, pregled, id);
			return edit.ShowDialog(this) == DialogResult.OK ? edit.uzrok : null;
		}

		protected override DbObject Entitet()
		{
			return new UzrokStete();
		}
	}
}
