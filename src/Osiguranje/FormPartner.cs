/*
 * Register of partners built on FormSifarnik: the constructor declares the grid columns by field,
 * caption and width, then the query behind them. Izmena opens FormPartnerEdit for a record and
 * Entitet gives a blank Partner, both overriding the base form.
 */
using System;
using System.Windows.Forms;
using DBPersistance;

namespace Osiguranje
{
	/// <summary>
	/// Registar partnera; in selection mode rezultat gives Partner (id) and Naziv.
	/// </summary>
	public class FormPartner : FormSifarnik
	{
		public FormPartner(bool admin, bool izbor) : base(admin, izbor, FormFilterType.fftPartneri)
		{
			Text = "Registar partnera";
			// Partner and Arhiviran are selected by the query below but get no Kolona here.
			Kolona("Sifra", "Šifra", 60, "");
			Kolona("Naziv", "Naziv partnera", 220, "");
			Kolona("PIB", "PIB", 80, "");
			Kolona("Adresa", "Adresa", 160, "");
			Kolona("PTTBroj", "PTT broj", 60, "");
			Kolona("Grad", "Grad / Mesto", 110, "");
			Kolona("Telefon", "Telefon", 90, "");
			Kolona("Faks", "Faks", 90, "");
			Kolona("EMail", "E-Mail", 120, "");
			Kolona("Lice", "Kontakt osoba", 110, "");
			Kolona("OpisDelatnosti", "Opis delatnosti", 150, "");
			Kolona("PovezanoLice", "Povezano lice", 60, "");
			// PovezanoLice as 'Da'/'Ne' and Grad as the place's name, as the filter dialog takes them.
			SetovanjeTabele("SELECT PA.Partner, PA.Sifra, PA.Naziv, IF(PA.PovezanoLice=TRUE,'Da','Ne') AS PovezanoLice, PA.PIB, " +
				"PA.OpisDelatnosti, PA.Adresa, G.PTTBroj, G.Naziv AS Grad, PA.Telefon, PA.Faks, PA.EMail, PA.Lice, PA.Arhiviran " +
				"FROM Partner PA LEFT JOIN Grad G ON PA.Grad = G.Grad", "Partneri", "Partner", "Naziv", true);
		}

		protected override DbObject Izmena(bool izmena, bool pregled, int id)
		{
			FormPartnerEdit edit = new FormPartnerEdit(izmena, pregled, id);
			// Returns null on any result other than OK, so a cancelled edit returns nothing; on OK
			// it returns the Partner the dialog loaded and bound.
			return edit.ShowDialog(this) == DialogResult.OK ? edit.partner : null;
		}

		protected override DbObject Entitet()
		{
			return new Partner();
		}
	}
}
