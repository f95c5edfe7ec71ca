using System;
using System.Windows.Forms;
using DBPersistance;

namespace Osiguranje
{
	/// <summary>
	/// Registar vrsta poreza, opened from the register of taxes. The fixed kinds, which the
	/// program looks up by id, cannot be changed or deleted.
	/// </summary>
	public class FormPorezVrsta : FormSifarnik
	{
		public FormPorezVrsta(bool admin, bool izbor) : base(admin, izbor, FormFilterType.fftVrstePoreza)
		{
			Text = "Registar vrsta poreza";
			Kolona("Naziv", "Naziv vrste poreza", 300, "");
			SetovanjeTabele("SELECT PorezVrsta, Naziv FROM PorezVrsta", "PorezVrsta", "PorezVrsta", "Naziv", false);
		}

		protected override bool DozvoljenaIzmena(int id)
		{
			PorezVrsta vrsta = new PorezVrsta();
			vrsta.SetValue("PorezVrsta", id);
			vrsta.Load();
			if(!Bool.Parse(vrsta.GetValue("Zakucano")))
				return true;
			Razno.UpozorenjeGenericko("Ovu vrstu poreza koristi program.\r\nNemoguća izmena i brisanje.");
			return false;
		}

		protected override DbObject Izmena(bool izmena, bool pregled, int id)
		{
			FormPorezVrstaEdit edit = new FormPorezVrstaEdit(izmena, pregled, id);
			return edit.ShowDialog(this) == DialogResult.OK ? edit.vrsta : null;
		}

		protected override DbObject Entitet()
		{
			return new PorezVrsta();
		}
	}
}
