/*
 * Edit dialog for a reinsurance contract with its number, a partner chosen by name, a date and a
 * commission with 2 decimals.
 */
using System;

namespace Osiguranje
{
	public class FormUgovorEdit : FormSifarnikEdit
	{
		public Ugovor ugovor = new Ugovor();

		public FormUgovorEdit(bool izmena, bool pregled, int id) : base(izmena, pregled)
		{
			Text = "Ugovor o reosiguranju";
			Tekst("Broj ugovora", "Broj");
			Izbor("Partner", "Partner", "Partner", "Partner", new string[]{"Naziv"});
			Datum("Datum", "Datum", false);
			Broj("Provizija (%)", "Provizija", 2);
			Ucitati(ugovor, "Ugovor", id);
		}
	}
}
