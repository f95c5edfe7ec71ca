/*
 * Edit dialog for one partner: each field is declared by caption and Partner column as text
 * (Tekst), lookup (Izbor) or check box (Oznaka), then Ucitati binds them to partner for the given
 * id.
 */
using System;

namespace Osiguranje
{
	public class FormPartnerEdit : FormSifarnikEdit
	{
		/// <summary>
		/// Public so FormPartner.Izmena can return it once the dialog closes with OK.
		/// </summary>
		public Partner partner = new Partner();

		/// <summary>
		/// A new partner gets the next code (Partner.AutoSifra) and the default place.
		/// </summary>
		public FormPartnerEdit(bool izmena, bool pregled, int id) : base(izmena, pregled)
		{
			Text = "Partner";
			Tekst("Šifra", "Sifra");
			Tekst("Naziv partnera", "Naziv");
			Tekst("PIB", "PIB");
			Tekst("Matični broj", "MatBroj");
			Tekst("Registarski broj", "RegBroj");
			Tekst("Adresa", "Adresa");
			Izbor("Grad / Mesto", "Grad", "Grad", "Grad", new string[] { "Naziv" });
			Tekst("Telefon", "Telefon");
			Tekst("Faks", "Faks");
			Tekst("E-Mail", "EMail");
			Tekst("Web adresa", "WWW");
			Tekst("Kontakt osoba", "Lice");
			Tekst("Tekući račun", "Racun");
			Tekst("Šifra delatnosti", "SifraDelatnosti");
			Tekst("Opis delatnosti", "OpisDelatnosti");
			Izbor("Sektor", "Sektor", "O_SEKTORI", "SEKTORI", new string[] { "SIFRA", " ", "NAZIV" });
			Oznaka("Povezano lice", "PovezanoLice");
			Oznaka("Inostrani partner", "Inostrani");
			Oznaka("Fizičko lice", "DaLiFLice");
			Oznaka("Arhiviran", "Arhiviran");
			// The defaults go into partner before Ucitati, so they are already present when it
			// binds the record.
			if(!izmena)
			{
				partner.SetValue("Sifra", Partner.AutoSifra());
				partner.SetValue("Grad", Grad.Podrazumevano());
			}
			Ucitati(partner, "Partner", id);
		}
	}
}
