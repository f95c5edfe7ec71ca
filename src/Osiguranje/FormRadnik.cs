/*
 * Shows employees in a read-only grid sorted by surname then name, with the qualification level
 * and city names joined in by key. Editing goes through FormRadnikEdit, which hands back the saved
 * Radnik. The extra toolbar button opens the qualification register modally and then reloads the
 * whole list.
 */
using System;
using System.Windows.Forms;
using DBPersistance;

namespace Osiguranje
{
	/// <summary>
	/// Registar zaposlenih; the Spreme button opens the register of qualification levels.
	/// </summary>
	public class FormRadnik : FormSifarnik
	{
		public FormRadnik(bool admin, bool izbor) : base(admin, izbor, FormFilterType.fftZaposleni)
		{
			// Set before Ucitavanje, since SetovanjeTabele copies this caption into the search
			// strip's title.
			Text = "Registar zaposlenih";
			Kolona("Sifra", "Šifra", 60, "");
			Kolona("Ime", "Ime", 120, "");
			Kolona("Prezime", "Prezime", 150, "");
			Kolona("JMBG", "JMBG", 100, "");
			Kolona("NazivSpreme", "Stručna sprema", 150, "");
			Kolona("Mesto", "Mesto", 120, "");
			Kolona("Adresa", "Adresa", 200, "");
			Kolona("Telefon", "Telefon", 100, "");
			Dugme("Spreme", "Registar stručnih sprema", new EventHandler(Spreme));
			Ucitavanje();
		}

		private void Ucitavanje()
		{
			// The LEFT JOINs keep employees without a level or city, whose names then show blank;
			// false leaves out both the Arhiviran filter and the Arhiva toggle.
			SetovanjeTabele("SELECT R.Radnik, R.Sifra, R.Ime, R.Prezime, R.JMBG, S.Naziv AS NazivSpreme, G.Naziv AS Mesto, R.Adresa, R.Telefon " +
				"FROM Radnik R LEFT JOIN Sprema S ON R.Sprema = S.Sprema LEFT JOIN Grad G ON R.Grad = G.Grad", "Radnik", "Radnik", "Prezime, Ime", false);
		}

		private void Spreme(object sender, EventArgs e)
		{
			using(FormSprema forma = new FormSprema(admin, false))
				forma.ShowDialog(this);
			Ucitavanje();
		}

		protected override DbObject Izmena(bool izmena, bool pregled, int id)
		{
			FormRadnikEdit edit = new FormRadnikEdit(izmena, pregled, id);
			return edit.ShowDialog(this) == DialogResult.OK ? edit.radnik : null;
		}

		protected override DbObject Entitet()
		{
			return new Radnik();
		}
	}
}
