/*
 * Register of cash flow kinds listing code, name and whether the kind is neutral, sorted by code,
 * with FormVrstaNovcanogTokaEdit used for editing.
 */
using System;
using System.Windows.Forms;
using DBPersistance;

namespace Osiguranje
{
	/// <summary>
	/// Vrste novčanih tokova; the neutral one is the default of document items.
	/// </summary>
	public class FormVrstaNovcanogToka : FormSifarnik
	{
		public FormVrstaNovcanogToka(bool admin, bool izbor) : base(admin, izbor, FormFilterType.fftVrsteNovcanihTokova)
		{
			Text = "Vrste novčanih tokova";
			Kolona("Sifra", "Šifra", 80, "");
			Kolona("Naziv", "Naziv vrste novčanog toka", 300, "");
			Kolona("Neutralno", "Neutralna", 70, "");
			// The boolean Neutralno column is turned into 'Da' or 'Ne' for display.
			SetovanjeTabele("SELECT VrstaNovcanogToka, Sifra, Naziv, IF(Neutralno = TRUE,'Da','Ne') AS Neutralno FROM o_VrstaNovcanogToka",
				"VrstaNovcanogToka", "VrstaNovcanogToka", "Sifra", false);
		}

		protected override DbObject Izmena(bool izmena, bool pregled, int id)
		{
			FormVrstaNovcanogTokaEdit edit = new FormVrstaNovcanogTokaEdit(izmena, pregled, id);
			// The edited kind is returned only when the dialog ends with OK; otherwise null is
			// returned.
			return edit.ShowDialog(this) == DialogResult.OK ? edit.vrsta : null;
		}

		protected override DbObject Entitet()
		{
			return new VrstaNovcanogToka();
		}
	}
}
