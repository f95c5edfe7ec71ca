using System;
using System.Windows.Forms;
using DBPersistance;

namespace Osiguranje
{
	/// <summary>
	/// Registar poreza; the Vrste poreza button opens the register of tax kinds.
	/// </summary>
	public class FormPorez : FormSifarnik
	{
		public FormPorez(bool admin, bool izbor) : base(admin, izbor, FormFilterType.fftPorezi)
		{
			Text = "Registar poreza";
			Kolona("Naziv", "Naziv poreza", 250, "");
			Kolona("VrstaPoreza", "Vrsta poreza", 200, "");
			Kolona("PNP", "Stopa", 70, "");
			Dugme("Vrste poreza", "Registar vrsta poreza", new EventHandler(VrstePoreza));
			Ucitavanje();
		}

		/// <summary>
		/// PNP as text (1,00), since the filter compares it with LIKE.
		/// </summary>
		private void Ucitavanje()
		{
			SetovanjeTabele("SELECT P.Porez, P.Naziv, PV.Naziv AS VrstaPoreza, REPLACE(CAST(P.PNP AS CHAR),'.',',') AS PNP " +
				"FROM Porez P LEFT JOIN PorezVrsta PV ON P.PorezVrsta = PV.PorezVrsta", "Porez", "Porez", "Naziv", false);
		}

		private void VrstePoreza(object sender, EventArgs e)
		{
			using(FormPorezVrsta forma = new FormPorezVrsta(admin, false))
				forma.ShowDialog(this);
			Ucitavanje();
		}

		protected override DbObject Izmena(bool izmena, bool pregled, int id)
		{
			FormPorezEdit edit = new FormPorezEdit(izmena, pregled, id);
			return edit.ShowDialog(this) == DialogResult.OK ? edit.porez : null;
		}

		protected override DbObject Entitet()
		{
			return new Porez();
		}
	}
}
