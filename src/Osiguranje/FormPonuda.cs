using System;
using System.Windows.Forms;
using DBPersistance;

namespace Osiguranje
{
	/// <summary>
	/// Upravljanje ponudama; in selection mode rezultat gives Ponuda (id).
	/// </summary>
	public class FormPonuda : FormSifarnik
	{
		public FormPonuda(bool admin, bool izbor) : base(admin, izbor, FormFilterType.fftPonude)
		{
			Text = "Upravljanje ponudama";
			Kolona("Broj", "Broj", 70, "");
			Kolona("DatumSlanja", "Datum slanja", 90, "d");
			Kolona("DatumOdgovora", "Datum odgovora", 90, "d");
			Kolona("OsSifra", "Šifra NBS", 60, "");
			Kolona("OsNaziv", "Vrsta osiguranja", 200, "");
			Kolona("ParSifra", "Šifra partnera", 80, "");
			Kolona("ParNaziv", "Partner", 220, "");
			// Broj as text "number/year", as the filter dialog takes it.
			SetovanjeTabele("SELECT PO.Ponuda, CONCAT(PO.Broj,'/',PO.Godina) AS Broj, PO.DatumSlanja, PO.DatumOdgovora, " +
				"O.SifraNBS AS OsSifra, O.Naziv AS OsNaziv, PA.Sifra AS ParSifra, PA.Naziv AS ParNaziv, PO.Arhiviran " +
				"FROM o_Ponuda PO LEFT JOIN o_Osiguranje O ON PO.Osiguranje = O.Osiguranje LEFT JOIN Partner PA ON PO.Partner = PA.Partner",
				"Ponude", "Ponuda", "Ponuda", true);
		}

		/// <summary>
		/// As in FormPolisa: offers go with policies, so PraviPoliseAneksePolisa comes last and gives
		/// back what the other rights took.
		/// </summary>
		protected override void UcitavanjeOvlascenja()
		{
			var ovlascenjaUser = FormMain.glavnaForma.ovlascenja.podaciOvlascenja;

			if ((ovlascenjaUser.PraviUnosiDokumentaTacnost || ovlascenjaUser.ObradaStetaLikvidacije || ovlascenjaUser.GostUpremijskom)
				&& !ovlascenjaUser.PraviPoliseAneksePolisa)
			{
				toolBarButton1.Enabled = false;
				toolBarButton3.Enabled = false;
				toolBarButton16.Enabled = false;
				toolBarButton12.Enabled = false;
			}
		}

		protected override DbObject Izmena(bool izmena, bool pregled, int id)
		{
			FormPonudaEdit edit = new FormPonudaEdit(izmena, pregled, id);
			return edit.ShowDialog(this) == DialogResult.OK ? edit.ponuda : null;
		}

		protected override DbObject Entitet()
		{
			return new Ponuda();
		}
	}
}
