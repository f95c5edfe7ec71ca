using System;

namespace Osiguranje
{
	public class FormGradEdit : FormSifarnikEdit
	{
		public Grad grad = new Grad();

		/// <summary>
		/// The wider place is chosen from every place but this one and those within it.
		/// </summary>
		public FormGradEdit(bool izmena, bool pregled, int id) : base(izmena, pregled)
		{
			Text = "Grad / mesto";
			Tekst("Naziv grada/mesta", "Naziv");
			Tekst("PTT broj", "PTTBroj");
			Izbor("Pripada", "Nad_Grad", "Grad", "Grad", new string[] { "Naziv" }).PopunitiKomboDrvo("Nad_Grad", id.ToString());
			Oznaka("Domaće", "Domace");
			Ucitati(grad, "Grad", id);
		}
	}
}
