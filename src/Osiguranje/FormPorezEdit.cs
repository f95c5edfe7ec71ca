/*
 * Edit form for a tax: its name, a rate with 2 decimals and a tax kind chosen from PorezVrsta,
 * passed to Ucitati with the id.
 */
using System;

namespace Osiguranje
{
	public class FormPorezEdit : FormSifarnikEdit
	{
		public Porez porez = new Porez();

		public FormPorezEdit(bool izmena, bool pregled, int id) : base(izmena, pregled)
		{
			Text = "Porez";
			Tekst("Naziv poreza", "Naziv");
			Broj("Stopa (%)", "PNP", 2);
			Izbor("Vrsta poreza", "PorezVrsta", "PorezVrsta", "PorezVrsta", new string[]{"Naziv"});
			Ucitati(porez, "Porez", id);
		}
	}
}
