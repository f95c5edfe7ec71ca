/*
 * Sets the dialog title, passes caption and column pairs for Sifra, Naziv and Neutralno to the
 * base form, then has Ucitati fill vrsta from the VrstaNovcanogToka record with the given id.
 */
using System;

namespace Osiguranje
{
	public class FormVrstaNovcanogTokaEdit : FormSifarnikEdit
	{
		public VrstaNovcanogToka vrsta = new VrstaNovcanogToka();

		public FormVrstaNovcanogTokaEdit(bool izmena, bool pregled, int id) : base(izmena, pregled)
		{
			Text = "Vrsta novčanog toka";
			Tekst("Šifra", "Sifra");
			Tekst("Naziv vrste novčanog toka", "Naziv");
			Oznaka("Neutralna", "Neutralno");
			Ucitati(vrsta, "VrstaNovcanogToka", id);
		}
	}
}
