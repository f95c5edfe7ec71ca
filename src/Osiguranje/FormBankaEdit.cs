/*
 * Edit dialog for one bank: four text fields bound to Banka columns, loaded into banka by id.
 */
using System;

namespace Osiguranje
{
	public class FormBankaEdit : FormSifarnikEdit
	{
		public Banka banka = new Banka();

		public FormBankaEdit(bool izmena, bool pregled, int id) : base(izmena, pregled)
		{
			Text = "Banka";
			Tekst("Naziv banke", "Naziv");
			Tekst("Adresa", "Adresa");
			Tekst("Telefon", "Telefon");
			Tekst("Kontakt osoba", "Lice");
			Ucitati(banka, "Banka", id);
		}
	}
}
