/*
 * Edit form for an offer, built from the FormSifarnikEdit field helpers; the fields are declared
 * first and then Ucitati is called with the offer, its table and id.
 */
using System;

namespace Osiguranje
{
	public class FormPonudaEdit : FormSifarnikEdit
	{
		public Ponuda ponuda = new Ponuda();

		/// <summary>
		/// A new offer is numbered by Ponuda.AutoSifra; number and year are not typed.
		/// </summary>
		public FormPonudaEdit(bool izmena, bool pregled, int id) : base(izmena, pregled)
		{
			Text = "Ponuda";
			// Number and year are only shown, never typed.
			Tekst("Broj", "Broj").ReadOnly = true;
			Tekst("Godina", "Godina").ReadOnly = true;
			Izbor("Partner", "Partner", "Partner", "Partner", new string[] { "Sifra", " ", "Naziv" });
			Izbor("Vrsta osiguranja", "Osiguranje", "o_Osiguranje", "Osiguranje", new string[] { "SifraNBS", " ", "Naziv" });
			Datum("Datum slanja", "DatumSlanja", false);
			Datum("Datum odgovora", "DatumOdgovora", true);
			Oznaka("Arhivirana", "Arhiviran");
			// AutoSifra runs only for a new offer, and before Ucitati.
			if(!izmena)
				ponuda.AutoSifra();
			Ucitati(ponuda, "Ponuda", id);
		}
	}
}
