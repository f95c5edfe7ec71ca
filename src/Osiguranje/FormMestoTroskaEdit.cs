using System;

namespace Osiguranje
{
	public class FormMestoTroskaEdit : FormSifarnikEdit
	{
		public MestoTroska mestoTroska = new MestoTroska();

		public FormMestoTroskaEdit(bool izmena, bool pregled, int id) : base(izmena, pregled)
		{
			Text = "Mesto prihoda / troška";
			Tekst("Šifra", "Sifra");
			Tekst("Naziv", "Naziv");
			// The place itself and the places under it are left out of its parents.
			Izbor("Nadređeno mesto", "Nad_MestoTroska", "o_MestoTroska", "MestoTroska", new string[]{"IFNULL(Sifra,'')", " ", "Naziv"})
				.PopunitiKomboDrvo("Nad_MestoTroska", id.ToString());
			Tekst("Komentar", "Komentar", 3);
			Oznaka("Arhiviran", "Arhiviran");
			Ucitati(mestoTroska, "MestoTroska", id);
		}
	}
}
