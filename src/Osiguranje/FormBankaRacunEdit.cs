/*
 * Edit dialog for one bank account: bank and currency picked from their tables, number, opening
 * balance to 2 decimals and payment instructions.
 */
using System;

namespace Osiguranje
{
	public class FormBankaRacunEdit : FormSifarnikEdit
	{
		public BankaRacun racun = new BankaRacun();

		public FormBankaRacunEdit(bool izmena, bool pregled, int id) : base(izmena, pregled)
		{
			Text = "Tekući račun";
			Izbor("Banka", "Banka", "o_Banka", "Banka", new string[]{"Naziv"});
			Tekst("Broj računa", "Racun");
			Izbor("Valuta", "Valuta", "o_Valuta", "Valuta", new string[]{"Naziv"});
			Broj("Početno stanje", "Stanje", 2);
			// The trailing 5 is passed on with the Instrukcije field.
			Tekst("Instrukcije za plaćanje", "Instrukcije", 5);
			Ucitati(racun, "BankaRacun", id);
		}
	}
}
