/*
 * Lists document kinds in a FormSifarnik grid and supplies the kind-specific steps.
 * DozvoljenaIzmena reloads the row and refuses any change when its Zakucano flag is set. Izmena
 * opens FormDokumentVrstaEdit and returns its vrsta only on OK, and Entitet gives an empty
 * DokumentVrsta.
 */
using System;
using System.Windows.Forms;
using DBPersistance;

namespace Osiguranje
{
	/// <summary>
	/// Vrste dokumenata. The fixed kinds (Zakucano), whose ids the program names, cannot be
	/// changed or deleted.
	/// </summary>
	public class FormDokumentVrsta : FormSifarnik
	{
		public FormDokumentVrsta(bool admin, bool izbor) : base(admin, izbor, FormFilterType.fftVrsteDokumenata)
		{
			Text = "Vrste dokumenata";
			Kolona("Naziv", "Naziv vrste dokumenta", 250, "");
			Kolona("Opis", "Opis", 300, "");
			Kolona("Prefiks", "Prefiks", 70, "");
			Kolona("Prihod", "Prihod", 60, "");
			Kolona("Izvod", "Izvod", 60, "");
			// Prihod reads Da whenever the column holds any value, true or not, while Izvod reads
			// Da only for TRUE, so a NULL Izvod shows Ne.
			SetovanjeTabele("SELECT DokumentVrsta, Naziv, Opis, Prefiks, IF(Prihod IS NULL,'Ne','Da') AS Prihod, " +
				"IF(Izvod = TRUE,'Da','Ne') AS Izvod, Arhiviran FROM f_DokumentVrsta", "DokumentVrsta", "DokumentVrsta", "Naziv", true);
		}

		protected override bool DozvoljenaIzmena(int id)
		{
			DokumentVrsta vrsta = new DokumentVrsta();
			// The flag is read from the stored row by id, not from the grid, so it reflects the
			// database at the moment of the edit.
			vrsta.SetValue("DokumentVrsta", id);
			vrsta.Load();
			if(!Bool.Parse(vrsta.GetValue("Zakucano")))
				return true;
			Razno.UpozorenjeGenericko("Ovu vrstu dokumenta koristi program.\r\nNemoguća izmena i brisanje.");
			return false;
		}

		protected override DbObject Izmena(bool izmena, bool pregled, int id)
		{
			FormDokumentVrstaEdit edit = new FormDokumentVrstaEdit(izmena, pregled, id);
			return edit.ShowDialog(this) == DialogResult.OK ? edit.vrsta : null;
		}

		protected override DbObject Entitet()
		{
			return new DokumentVrsta();
		}
	}
}
