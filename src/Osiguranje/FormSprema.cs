/*
 * Lists qualification records from the Sprema table, showing Naziv in a 300-wide column keyed by
 * Sprema. Edits open FormSpremaEdit, and Entitet supplies a blank Sprema to the base register
 * form.
 */
using System;
using System.Windows.Forms;
using DBPersistance;

namespace Osiguranje
{
	/// <summary>
	/// Registar stručnih sprema, opened from the register of employees.
	/// </summary>
	public class FormSprema : FormSifarnik
	{
		public FormSprema(bool admin, bool izbor) : base(admin, izbor, FormFilterType.fftSpreme)
		{
			Text = "Registar stručnih sprema";
			Kolona("Naziv", "Naziv stručne spreme", 300, "");
			SetovanjeTabele("SELECT Sprema, Naziv FROM Sprema", "Sprema", "Sprema", "Naziv", false);
		}

		protected override DbObject Izmena(bool izmena, bool pregled, int id)
		{
			FormSpremaEdit edit = new FormSpremaEdit(izmena, pregled, id);
			// The edited sprema is returned only when the dialog ends with OK; cancelling gives
			// null.
			return edit.ShowDialog(this) == DialogResult.OK ? edit.sprema : null;
		}

		protected override DbObject Entitet()
		{
			return new Sprema();
		}
	}
}
