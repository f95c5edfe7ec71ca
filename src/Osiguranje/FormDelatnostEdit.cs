/*
 * Edit dialog for one activity: name and description, loaded into delatnost by id.
 */
using System;

namespace Osiguranje
{
	public class FormDelatnostEdit : FormSifarnikEdit
	{
		public Delatnost delatnost = new Delatnost();

		public FormDelatnostEdit(bool izmena, bool pregled, int id) : base(izmena, pregled)
		{
			Text = "Delatnost";
			Tekst("Naziv delatnosti", "Naziv");
			Tekst("Opis", "Opis");
			Ucitati(delatnost, "Delatnosti", id);
		}
	}
}
