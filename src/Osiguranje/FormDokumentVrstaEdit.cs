using System;
using System.Windows.Forms;

namespace Osiguranje
{
	/// <summary>
	/// A new kind gets its Prefiks from the first three letters of its name (DokumentVrsta.Save).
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
			if(!izmena && vrsta.GetValue("Naziv").ToString().Length < 3)
			{
				MessageBox.Show("Naziv vrste dokumenta mora imati bar tri slova!", "Nepotpun unos");
				return false;
			}
			if(!Bool.Parse(vrsta.GetValue("Prihod")))
				vrsta.SetValue("Prihod", null);
			return true;
		}
	}
}
