using System;
using System.Windows.Forms;
using DBPersistance;

namespace Osiguranje
{
	/// <summary>
	/// Kursna lista NBS - danas: every currency with today's rates. Novo adds a currency; Izmena
	/// and Pregled open the currency's rates for today.
	/// </summary>
	public class FormValuta : FormSifarnik
	{
		public FormValuta(bool admin, bool izbor) : base(admin, izbor, FormFilterType.fftValute)
		{
			Text = "Kursna lista NBS - danas";
			Kolona("Oznaka", "Oznaka", 60, "");
			Kolona("Naziv", "Naziv valute", 150, "");
			Kolona("ProdajniKurs", "Prodajni kurs", 100, "");
			Kolona("SrednjiKurs", "Srednji kurs", 100, "");
			Kolona("KupovniKurs", "Kupovni kurs", 100, "");
			// Rates as text, since the filter dialog compares them with LIKE.
			SetovanjeTabele("SELECT V.Valuta, V.Naziv, V.Oznaka, " +
				"REPLACE(CAST(KL.ProdajniKurs AS CHAR),'.',',') AS ProdajniKurs, REPLACE(CAST(KL.SrednjiKurs AS CHAR),'.',',') AS SrednjiKurs, " +
				"REPLACE(CAST(KL.KupovniKurs AS CHAR),'.',',') AS KupovniKurs " +
				"FROM o_Valuta V LEFT JOIN o_KursnaLista KL ON KL.Valuta = V.Valuta AND KL.Datum = CURDATE()",
				"Valute", "Valuta", "Oznaka", false);
		}

		protected override DbObject Izmena(bool izmena, bool pregled, int id)
		{
			if(!izmena)
			{
				FormValutaEdit edit = new FormValutaEdit(false, false, 0);
				return edit.ShowDialog(this) == DialogResult.OK ? edit.valuta : null;
			}
			FormKursnaListaEdit kurs = new FormKursnaListaEdit(pregled, id, DateTime.Today);
			return kurs.ShowDialog(this) == DialogResult.OK ? kurs.kurs : null;
		}

		protected override DbObject Entitet()
		{
			return new Valuta();
		}
	}
}
