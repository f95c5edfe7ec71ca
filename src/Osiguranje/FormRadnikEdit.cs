/*
 * Edit dialog for one employee: each field is tied to a Radnik column, and level and city are
 * picked with Izbor. radnik is passed to Ucitati with the id, and FormRadnik returns that same
 * object after OK.
 */
using System;

namespace Osiguranje
{
	public class FormRadnikEdit : FormSifarnikEdit
	{
		public Radnik radnik = new Radnik();

		public FormRadnikEdit(bool izmena, bool pregled, int id) : base(izmena, pregled)
		{
			Text = "Zaposleni";
			Tekst("Šifra", "Sifra");
			Tekst("Ime", "Ime");
			Tekst("Prezime", "Prezime");
			Tekst("JMBG", "JMBG").MaxLength = 13;
			Izbor("Stručna sprema", "Sprema", "Sprema", "Sprema", new string[]{"Naziv"});
			Izbor("Mesto", "Grad", "Grad", "Grad", new string[]{"Naziv"});
			Tekst("Adresa", "Adresa");
			Tekst("Telefon", "Telefon");
			Ucitati(radnik, "Radnik", id);
		}
	}
}
