/*
 * Edit dialog for a currency: name, mark and the Lokalna field labelled as domestic currency.
 */
using System;

namespace Osiguranje
{
	public class FormValutaEdit : FormSifarnikEdit
	{
		public Valuta valuta = new Valuta();

		public FormValutaEdit(bool izmena, bool pregled, int id) : base(izmena, pregled)
		{
			Text = "Valuta";
			Tekst("Naziv valute", "Naziv");
			Tekst("Oznaka", "Oznaka");
			Oznaka("Domaća valuta", "Lokalna");
			Ucitati(valuta, "Valuta", id);
		}
	}
}
