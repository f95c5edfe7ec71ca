using System;

namespace Osiguranje
{
	public class FormOsiguranjeEdit : FormSifarnikEdit
	{
		public Osiguranje osiguranje = new Osiguranje();

		/// <summary>
		/// The parent type is chosen from every type but this one and those under it; none makes a
		/// root (NULL).
		/// </summary>
		public FormOsiguranjeEdit(bool izmena, bool pregled, int id) : base(izmena, pregled)
		{
			Text = "Vrsta osiguranja";
			Izbor("Pripada vrsti", "Nad_Osiguranje", "o_Osiguranje", "Osiguranje", new string[] { "SifraNBS", " ", "Naziv" })
				.PopunitiKomboDrvo("Nad_Osiguranje", id.ToString());
			Tekst("Šifra NBS", "SifraNBS");
			Tekst("Šifra osiguranja", "SifraOsiguranja");
			Tekst("Naziv", "Naziv");
			Tekst("Naziv na engleskom", "NazivEngleski");
			Tekst("Oznaka polise", "Oznaka");
			Tekst("Oznaka štete", "OznakaStete");
			Broj("Min. samopridržaj", "MINSamopridrzaj", 2);
			Broj("Max. samopridržaj", "MAXSamopridrzaj", 2);
			Broj("Tehnička premija %", "TehnickaPremijaProc", 4);
			Broj("Režijski dodatak %", "RezijskiDodatakProc", 4);
			Izbor("Upitnik", "Upitnik", "o_Upitnik", "Upitnik", new string[] { "Naziv" });
			Oznaka("Arhivirana", "Arhiviran");
			Ucitati(osiguranje, "Osiguranje", id);
		}
	}
}
