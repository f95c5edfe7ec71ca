/*
 * Edit form for a tax kind, with only a name field, loaded through Ucitati with the given id.
 */
using System;

namespace Osiguranje
{
	public class FormPorezVrstaEdit : FormSifarnikEdit
	{
		public PorezVrsta vrsta = new PorezVrsta();

		public FormPorezVrstaEdit(bool izmena, bool pregled, int id) : base(izmena, pregled)
		{
			Text = "Vrsta poreza";
			Tekst("Naziv vrste poreza", "Naziv");
			Ucitati(vrsta, "PorezVrsta", id);
		}
	}
}
