/*
 * Edit dialog that loads a questionnaire by id and edits its name and document text.
 */
using System;

namespace Osiguranje
{
	public class FormUpitnikEdit : FormSifarnikEdit
	{
		public Upitnik upitnik = new Upitnik();

		public FormUpitnikEdit(bool izmena, bool pregled, int id) : base(izmena, pregled)
		{
			Text = "Upitnik";
			Tekst("Naziv upitnika", "Naziv");
			Tekst("Dokument", "Dokument");
			Ucitati(upitnik, "Upitnik", id);
		}
	}
}
