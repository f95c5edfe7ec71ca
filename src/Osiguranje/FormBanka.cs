/*
 * Lists the banks in a register grid and opens the bank edit dialog for a row. The constructor
 * declares the columns and binds the query, keyed and sorted as passed. A new or changed bank
 * comes back from Izmena only when the dialog ends with OK.
 */
using System;
using System.Windows.Forms;
using DBPersistance;

namespace Osiguranje
{
	/// <summary>
	/// Registar banaka, opened from the register of bank accounts.
	/// </summary>
	public class FormBanka : FormSifarnik
	{
		public FormBanka(bool admin, bool izbor) : base(admin, izbor, FormFilterType.fftBanke)
		{
			Text = "Registar banaka";
			Kolona("Naziv", "Naziv banke", 250, "");
			Kolona("Adresa", "Adresa", 250, "");
			Kolona("Telefon", "Telefon", 120, "");
			Kolona("Lice", "Lice", 150, "");
			SetovanjeTabele("SELECT Banka, Naziv, Adresa, Telefon, Lice FROM o_Banka", "Banka", "Banka", "Naziv", false);
		}

		protected override DbObject Izmena(bool izmena, bool pregled, int id)
		{
			// A null return means the dialog was cancelled and nothing was saved.
			FormBankaEdit edit = new FormBankaEdit(izmena, pregled, id);
			return edit.ShowDialog(this) == DialogResult.OK ? edit.banka : null;
		}

		protected override DbObject Entitet()
		{
			return new Banka();
		}
	}
}
