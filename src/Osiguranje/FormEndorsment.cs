/*
 * Lists endorsements and attachments in a FormSifarnik grid, with Domace shown as Da or Ne. Izmena
 * opens FormEndorsmentEdit and returns its endorsment only when the user confirms. Entitet gives
 * the base an empty Endorsment.
 */
using System;
using System.Windows.Forms;
using DBPersistance;

namespace Osiguranje
{
	/// <summary>
	/// Lista endorsmenta / priloga that policies take in their print.
	/// </summary>
	public class FormEndorsment : FormSifarnik
	{
		public FormEndorsment(bool admin, bool izbor) : base(admin, izbor, FormFilterType.fftEndorsmenti)
		{
			Text = "Lista endorsmenta / priloga";
			Kolona("Naziv", "Naziv endorsmenta / priloga", 300, "");
			Kolona("Dokument", "Dokument", 250, "");
			Kolona("Domace", "Na srpskom", 70, "");
			SetovanjeTabele("SELECT Endorsment, Naziv, Dokument, IF(Domace = TRUE,'Da','Ne') AS Domace FROM o_Endorsment",
				"Endorsment", "Endorsment", "Naziv", false);
		}

		/// <summary>
		/// Returns null when the edit dialog is cancelled.
		/// </summary>
		protected override DbObject Izmena(bool izmena, bool pregled, int id)
		{
			FormEndorsmentEdit edit = new FormEndorsmentEdit(izmena, pregled, id);
			return edit.ShowDialog(this) == DialogResult.OK ? edit.endorsment : null;
		}

		protected override DbObject Entitet()
		{
			return new Endorsment();
		}
	}
}
