/*
 * Edit dialog for one claim cause's text, loaded by id.
 */
using System;

namespace Osiguranje
{
	public class FormUzrokSteteEdit : FormSifarnikEdit
	{
		public UzrokStete uzrok = new UzrokStete();

		public FormUzrokSteteEdit(bool izmena, bool pregled, int id) : base(izmena, pregled)
		{
			Text = "Uzrok štete";
			Tekst("Tekst uzroka štete", "Naziv");
			Ucitati(uzrok, "UzrokStete", id);
		}
	}
}
