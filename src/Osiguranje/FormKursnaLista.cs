using System;
using System.Data;
using System.Windows.Forms;
using DBPersistance;

namespace Osiguranje
{
	/// <summary>
	/// Kursna lista NBS - istorija: rates per currency and date. rezultat gives Valuta (id) and
	/// Datum (a DateTime).
	/// </summary>
	public class FormKursnaLista : FormSifarnik
	{
		private DateTime datum;
		private int idValuta;

		public FormKursnaLista(bool admin, bool izbor) : base(admin, izbor, FormFilterType.fftValute)
		{
			Text = "Kursna lista NBS - istorija";
			Kolona("Datum", "Datum", 80, "d");
			Kolona("Oznaka", "Oznaka", 60, "");
			Kolona("Naziv", "Naziv valute", 150, "");
			Kolona("ProdajniKurs", "Prodajni kurs", 100, "");
			Kolona("SrednjiKurs", "Srednji kurs", 100, "");
			Kolona("KupovniKurs", "Kupovni kurs", 100, "");
			// Rates as text, since the filter dialog compares them with LIKE.
			SetovanjeTabele("SELECT KL.KursnaLista, KL.Valuta, KL.Datum, V.Naziv, V.Oznaka, " +
				"REPLACE(CAST(KL.ProdajniKurs AS CHAR),'.',',') AS ProdajniKurs, REPLACE(CAST(KL.SrednjiKurs AS CHAR),'.',',') AS SrednjiKurs, " +
				"REPLACE(CAST(KL.KupovniKurs AS CHAR),'.',',') AS KupovniKurs FROM o_KursnaLista KL, o_Valuta V WHERE KL.Valuta = V.Valuta",
				"KursnaLista", "KursnaLista", "Datum DESC, Oznaka", false);
		}

		/// <summary>
		/// Opens on the currency's rate nearest the date.
		/// </summary>
		public FormKursnaLista(bool admin, bool izbor, DateTime datum, int idValuta) : this(admin, izbor)
		{
			this.datum = datum;
			this.idValuta = idValuta;
			Load += new EventHandler(FormKursnaLista_Load);
		}

		/// <summary>
		/// The grid's row can be moved only once the form has its window.
		/// </summary>
		private void FormKursnaLista_Load(object sender, EventArgs e)
		{
			DataRowView najblizi = null;
			foreach(DataRowView red in pogled)
				if(Convert.ToInt32(red["Valuta"]) == idValuta && (najblizi == null ||
					Math.Abs((((DateTime)red["Datum"]) - datum).TotalDays) < Math.Abs((((DateTime)najblizi["Datum"]) - datum).TotalDays)))
					najblizi = red;
			Selekcija.DataGrid(dataGrid1, najblizi, "KursnaLista");
		}

		protected override DbObject Izmena(bool izmena, bool pregled, int id)
		{
			FormKursnaListaEdit edit = new FormKursnaListaEdit(izmena, pregled, id);
			return edit.ShowDialog(this) == DialogResult.OK ? edit.kurs : null;
		}

		protected override DbObject Entitet()
		{
			return new KursnaLista();
		}
	}
}
