using System;
using System.Windows.Forms;
using DBPersistance;

namespace Osiguranje
{
	/// <summary>
	/// Registar gradova/mesta: each place may belong to a wider one (Nad_Grad).
	/// </summary>
	public class FormGrad : FormSifarnik
	{
		public FormGrad(bool admin, bool izbor) : base(admin, izbor, FormFilterType.fftGradovi)
		{
			Text = "Registar gradova/mesta";
			Kolona("Naziv", "Naziv grada/mesta", 200, "");
			Kolona("PTTBroj", "PTT broj", 70, "");
			Kolona("NadNaziv", "Pripada", 200, "");
			Kolona("Domace", "Domaće", 60, "");
			SetovanjeTabele("SELECT G.Grad, G.Naziv, G.PTTBroj, N.Naziv AS NadNaziv, IF(G.Domace=TRUE,'Da','Ne') AS Domace " +
				"FROM Grad G LEFT JOIN Grad N ON G.Nad_Grad = N.Grad", "Gradovi", "Grad", "Naziv", false);
		}

		/// <summary>
		/// A domestic root place (Domace set, e.g. the country) is fixed.
		/// </summary>
		protected override bool DozvoljenaIzmena(int id)
		{
			Grad grad = new Grad();
			grad.SetValue("Grad", id);
			if(!grad.Zakucano())
				return true;
			Razno.ObavestenjeGenericko("Mesto je zakucano.\r\nIzmena i brisanje nisu dozvoljeni.");
			return false;
		}

		protected override DbObject Izmena(bool izmena, bool pregled, int id)
		{
			FormGradEdit edit = new FormGradEdit(izmena, pregled, id);
			return edit.ShowDialog(this) == DialogResult.OK ? edit.grad : null;
		}

		protected override DbObject Entitet()
		{
			return new Grad();
		}
	}
}
