using System;

namespace Osiguranje
{
	/// <summary>
	/// A new kind gets its Prefiks from the first three letters of its name, or all of a shorter
	/// one (DokumentVrsta.Save).
	/// </summary>
	public class FormDokumentVrstaEdit : FormSifarnikEdit
	{
		public DokumentVrsta vrsta = new DokumentVrsta();

		public FormDokumentVrstaEdit(bool izmena, bool pregled, int id) : base(izmena, pregled)
		{
			Text = "Vrsta dokumenta";
			Tekst("Naziv vrste dokumenta", "Naziv");
			Tekst("Opis", "Opis", 3);
			Oznaka("Prihod", "Prihod");
			Oznaka("Izvod", "Izvod");
			Oznaka("Arhiviran", "Arhiviran");
			vrsta.SetValue("Zakucano", false);
			Ucitati(vrsta, "DokumentVrsta", id);
		}

		/// <summary>
		/// Prihod means income when it is set at all, so an unchecked box writes NULL.
		/// </summary>
		protected override bool Provera()
		{
			if(!Bool.Parse(vrsta.GetValue("Prihod")))
				vrsta.SetValue("Prihod", null);
			return true;
		}
	}
}
