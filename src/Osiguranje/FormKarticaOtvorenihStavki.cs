/*
 * Builds a browse grid over a query giving each unreversed document its total, closed and open
 * amount, and sends the base form's view and edit actions either to a read-only document form or
 * to the item-linking dialog. An edit is checked first by DozvoljenaIzmena, and a guest's rights
 * can turn off the edit button.
 */
using System;
using System.Windows.Forms;
using DBPersistance;

namespace Osiguranje
{
	/// <summary>
	/// Valid documents with how much of each is closed: what the items of other documents (a
	/// statement's payments) link to it, plus what its own items link to others. Izmena opens the
	/// document's items to link them (FormOtvorenaStavkaEdit); Pregled shows the document.
	/// </summary>
	public class FormKarticaOtvorenihStavki : FormSifarnik
	{
		public FormKarticaOtvorenihStavki(bool admin) : base(admin, false, FormFilterType.fftOtvoreneStavke)
		{
			Text = "Kartica otvorenih/zatvorenih stavki";
			toolBarButton1.Visible = false;
			toolBarButton16.Visible = false;
			Kolona("Broj", "Broj", 100, "");
			Kolona("dvNaziv", "Vrsta dokumenta", 160, "");
			Kolona("DatumIzdavanja", "Datum izdavanja", 90, "");
			Kolona("paNaziv", "Partner", 200, "");
			Kolona("vNaziv", "Valuta", 50, "");
			Kolona("Iznos", "Iznos", 100, "N2");
			Kolona("Zatvoreno", "Zatvoreno", 100, "N2");
			Kolona("Otvoreno", "Otvoreno", 100, "N2");
			// Zatvoreno is computed inside the derived table X so the outer SELECT can subtract
			// it. Example: Iznos 1200, with 300 linked to the document and 200 linked from its
			// items, gives Zatvoreno 500 and Otvoreno 700. IFNULL keeps a document with no links
			// at 0 instead of NULL.
			SetovanjeTabele("SELECT X.*, X.Iznos - X.Zatvoreno AS Otvoreno FROM (" +
				"SELECT D.Dokument, D.DokumentVrsta, D.Broj, DV.Naziv AS dvNaziv, D.DatumIzdavanja, PA.Naziv AS paNaziv, V.Oznaka AS vNaziv, " +
				"D.IznosOsnovica + D.IznosPDV AS Iznos, " +
				"(SELECT IFNULL(SUM(DSV.Iznos), 0) FROM o_DokumentStavkaVeza DSV WHERE DSV.Dokument = D.Dokument) + " +
				"(SELECT IFNULL(SUM(DSV.Iznos), 0) FROM o_DokumentStavkaVeza DSV, o_DokumentStavka DS " +
				"WHERE DSV.DokumentStavka = DS.DokumentStavka AND DS.Dokument = D.Dokument) AS Zatvoreno " +
				"FROM f_DokumentVrsta DV, o_Valuta V, o_Dokument D LEFT JOIN Partner PA ON D.Partner = PA.Partner " +
				"WHERE D.DokumentVrsta = DV.DokumentVrsta AND D.Valuta = V.Valuta AND D.Storniran = FALSE) X",
				"OtvoreneStavke", "Dokument", "Broj", false);
		}

		protected override DbObject Izmena(bool izmena, bool pregled, int id)
		{
			if (pregled)
			{
				// This branch returns null whatever the dialog's result.
				new FormDokumentEdit(true, true, id, DokumentVrstaDEF.dvNeodredjena, TipObjekta.Dokument, 0).ShowDialog(this);
				return null;
			}
			Dokument dokument = new Dokument();
			dokument.SetValue("Dokument", id);
			// The document is loaded so its kind and number can be passed to the linking form. On
			// OK it is returned as the changed entity.
			dokument.Load();
			FormOtvorenaStavkaEdit forma = new FormOtvorenaStavkaEdit(id, Convert.ToInt32(dokument.GetValue("DokumentVrsta")), Convert.ToString(dokument.GetValue("Broj")));
			return forma.ShowDialog(this) == DialogResult.OK ? dokument : null;
		}

		protected override DbObject Entitet()
		{
			return new Dokument();
		}

		protected override bool DozvoljenaIzmena(int id)
		{
			if (Dokument.DozvoljenaIzmena(id))
				return true;
			MessageBox.Show("Dokument je ili proknjižen ili je u postupku knjiženja." +
				"\n\nIZMENA DOKUMENTA NIJE DOZVOLJENA!", "Informacija", MessageBoxButtons.OK, MessageBoxIcon.Information);
			return false;
		}

		/// <summary>
		/// A guest may not link items, unless he may enter documents.
		/// </summary>
		protected override void UcitavanjeOvlascenja()
		{
			var ovlascenjaUser = FormMain.glavnaForma.ovlascenja.podaciOvlascenja;
			if (ovlascenjaUser.GostUpremijskom && !ovlascenjaUser.PraviUnosiDokumentaTacnost)
				toolBarButton3.Enabled = false;
		}
	}
}
