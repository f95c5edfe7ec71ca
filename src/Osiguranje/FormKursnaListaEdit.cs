/*
 * Edit dialog for exchange rates. Polja declares the currency, the date and three rates with four
 * decimals, and each constructor then loads a row into kurs. The second constructor finds the rate
 * by currency and date, presets both values and locks them.
 */
using System;

namespace Osiguranje
{
	public class FormKursnaListaEdit : FormSifarnikEdit
	{
		public KursnaLista kurs = new KursnaLista();

		public FormKursnaListaEdit(bool izmena, bool pregled, int id) : base(izmena, pregled)
		{
			Polja();
			Ucitati(kurs, "KursnaLista", id);
		}

		/// <summary>
		/// The rates of one currency on one date (FormValuta: today's); a new row when there are none.
		/// </summary>
		public FormKursnaListaEdit(bool pregled, int idValute, DateTime datum) : base(true, pregled)
		{
			Polja();
			// izmena takes Load's result, so when no rate is stored the dialog works on a new row.
			izmena = kurs.Load(idValute.ToString(), datum);
			kurs.SetValue("Valuta", idValute);
			kurs.SetValue("Datum", datum);
			Ucitati(kurs, "KursnaLista", Convert.ToInt32(kurs.GetValue("KursnaLista")));
			Controls["Valuta"].Enabled = Controls["Datum"].Enabled = false;
		}

		private void Polja()
		{
			Text = "Kursna lista";
			Izbor("Valuta", "Valuta", "o_Valuta", "Valuta", new string[] { "Oznaka", " ", "Naziv" });
			Datum("Datum", "Datum", false);
			Broj("Prodajni kurs", "ProdajniKurs", 4);
			Broj("Srednji kurs", "SrednjiKurs", 4);
			Broj("Kupovni kurs", "KupovniKurs", 4);
		}
	}
}
