/*
 * Edit dialog for one Sprema record: a single Naziv field, loaded by id into the public sprema
 * object.
 */
using System;

namespace Osiguranje
{
	public class FormSpremaEdit : FormSifarnikEdit
	{
		public Sprema sprema = new Sprema();

		public FormSpremaEdit(bool izmena, bool pregled, int id) : base(izmena, pregled)
		{
			Text = "Stručna sprema";
			Tekst("Naziv stručne spreme", "Naziv");
			Ucitati(sprema, "Sprema", id);
		}
	}
}
