/*
 * Lists questionnaires by name together with their document, sorted by name.
 */
using System;
using System.Windows.Forms;
using DBPersistance;

namespace Osiguranje
{
	/// <summary>
	/// Registar upitnika.
	/// </summary>
	public class FormUpitnik : FormSifarnik
	{
		public FormUpitnik(bool admin, bool izbor) : base(admin, izbor, FormFilterType.fftUpitnici)
		{
			Text = "Registar upitnika";
			Kolona("Naziv", "Naziv upitnika", 300, "");
			Kolona("Dokument", "Dokument", 300, "");
			SetovanjeTabele("SELECT Upitnik, Naziv, Dokument FROM o_Upitnik", "Upitnik", "Upitnik", "Naziv", false);
		}

		protected override DbObject Izmena(bool izmena, bool pregled, int id)
		{
			FormUpitnikEdit edit = new FormUpitnikEdit(izmena, pregled, id);
			// The edited questionnaire is returned only when the dialog ends with OK; otherwise
			// null is returned.
			return edit.ShowDialog(this) == DialogResult.OK ? edit.upitnik : null;
		}

		protected override DbObject Entitet()
		{
			return new Upitnik();
		}
	}
}
