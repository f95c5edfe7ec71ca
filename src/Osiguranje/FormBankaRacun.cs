/*
 * Lists bank accounts with their bank and currency names, and opens the account edit dialog. From
 * here the Banke button opens the bank register, and the list is rebuilt when that register
 * closes. As with the other registers, Izmena returns the edited account only when its dialog ends
 * with OK.
 */
using System;
using System.Windows.Forms;
using DBPersistance;

namespace Osiguranje
{
	/// <summary>
	/// Registar tekućih računa; the Banke button opens the register of banks. Izbor returns the
	/// row with BankaRacun, Racun and NazivBanke.
	/// </summary>
	public class FormBankaRacun : FormSifarnik
	{
		public FormBankaRacun(bool admin, bool izbor) : base(admin, izbor, FormFilterType.fftZiroRacuni)
		{
			Text = "Registar tekućih računa";
			Kolona("NazivBanke", "Naziv banke", 250, "");
			Kolona("Racun", "Broj računa", 180, "");
			Kolona("NazivValute", "Naziv valute", 100, "");
			Kolona("Stanje", "Početno stanje", 110, "N2");
			Dugme("Banke", "Registar banaka", new EventHandler(Banke));
			Ucitavanje();
		}

		private void Ucitavanje()
		{
			// The LEFT JOINs keep an account whose bank or currency is missing, with that name
			// left empty.
			SetovanjeTabele("SELECT BR.BankaRacun, B.Naziv AS NazivBanke, BR.Racun, V.Naziv AS NazivValute, BR.Stanje " +
				"FROM o_BankaRacun BR LEFT JOIN o_Banka B ON BR.Banka = B.Banka LEFT JOIN o_Valuta V ON BR.Valuta = V.Valuta",
				"BankaRacun", "BankaRacun", "NazivBanke, Racun", false);
		}

		private void Banke(object sender, EventArgs e)
		{
			// The bank register opens as a plain list, not for choosing, and is disposed when it
			// closes.
			using(FormBanka forma = new FormBanka(admin, false))
				forma.ShowDialog(this);
			// The list is reloaded so that banks renamed or removed in the register show here.
			Ucitavanje();
		}

		protected override DbObject Izmena(bool izmena, bool pregled, int id)
		{
			FormBankaRacunEdit edit = new FormBankaRacunEdit(izmena, pregled, id);
			return edit.ShowDialog(this) == DialogResult.OK ? edit.racun : null;
		}

		protected override DbObject Entitet()
		{
			return new BankaRacun();
		}
	}
}
