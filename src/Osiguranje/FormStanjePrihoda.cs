/*
 * Builds a premium-income report for a period. Each non-cancelled policy dated in that period gets
 * its invoiced, collected and uncollected amounts and is relabelled with its root insurance kind.
 * It is then nested under that kind in a DataSet, which an XSLT template turns into an XML report
 * file. Nothing is produced when the policy query returns null.
 */
using System;
using System.Data;
using DBPersistance;

namespace Osiguranje
{
	/// <summary>
	/// Stanje prihoda premija: za polise izdate u periodu premija, fakturisano, naplaćeno i
	/// nenaplaćeno, po vrstama osiguranja.
	/// </summary>
	public class FormStanjePrihoda : FormPregledZaPeriod
	{
		/// <summary>
		/// Without admin rights the report button is hidden.
		/// </summary>
		public FormStanjePrihoda(bool admin)
		{
			Text = "Stanje prihoda premija";
			if (!admin) button1.Visible = false;
		}

		protected override void Kreirati(DateTime pocetak, DateTime kraj)
		{
			// Both bounds are inclusive and passed as dates without time. The premium is converted
			// with the policy's Kurs and rounded to two places, e.g. 100.00 at 117.1234 gives
			// 11712.34.
			DataTable dtPolisa = DbSelect.Select("SELECT P.Polisa, P.Osiguranje AS Vrsta, P.Broj, DATE_FORMAT(P.DatumPolise,'%d.%m.%Y') AS DatumPolise," +
				" ROUND(P.UkupnaPremija*P.Kurs,2) AS Premija FROM o_Polisa P WHERE P.Storniran = FALSE" +
				" AND P.DatumPolise >= @p0 AND P.DatumPolise <= @p1" +
				" ORDER BY P.Osiguranje, P.DatumPolise", "Polisa", pocetak.Date, kraj.Date);
			if (dtPolisa == null)
				return;
			dtPolisa.Columns.Add("Fakturisano", typeof(double));
			dtPolisa.Columns.Add("Naplaceno", typeof(double));
			dtPolisa.Columns.Add("Nenaplaceno", typeof(double));
			DataTable dtVrsta = new DataTable("Vrsta");
			dtVrsta.Columns.Add("Vrsta", typeof(int));
			dtVrsta.Columns.Add("SifraNBS");
			dtVrsta.Columns.Add("Naziv");
			// The key lets Rows.Find detect a kind that is already added, so each root kind
			// appears once however many policies share it.
			dtVrsta.PrimaryKey = new DataColumn[] { dtVrsta.Columns["Vrsta"] };
			foreach (DataRow red in dtPolisa.Rows)
			{
				double osnovica, porez;
				double fakturisano = Dokument.FakturisanoPoPolisi((int)red["Polisa"], out osnovica, out porez);
				double naplaceno = Dokument.NaplacenoPoPolisi((int)red["Polisa"]);
				red["Fakturisano"] = fakturisano;
				red["Naplaceno"] = naplaceno;
				// Example: invoiced 1200.50 and collected 800.25 give 400.25; the rounding removes
				// floating-point residue left by the subtraction.
				red["Nenaplaceno"] = Math.Round(fakturisano - naplaceno, 2);
				// Grouped by the root insurance kind, as in FormPregledPremija.
				string sifra, naziv;
				int vrsta = Osiguranje.IdVrste((int)red["Vrsta"], out sifra, out naziv);
				red["Vrsta"] = vrsta;
				if (dtVrsta.Rows.Find(vrsta) == null)
					dtVrsta.Rows.Add(vrsta, sifra, naziv);
			}
			DataSet ds = new DataSet("Rezultat");
			ds.Tables.Add(dtVrsta);
			ds.Tables.Add(dtPolisa);
			// Nested places each policy row inside its kind's element in the written XML. Every
			// policy's Vrsta was replaced by a root kind that was added to dtVrsta above, so each
			// child row has a parent.
			ds.Relations.Add(dtVrsta.Columns["Vrsta"], dtPolisa.Columns["Vrsta"]).Nested = true;
			XsltReport xsltReport = new XsltReport();
			xsltReport.AddParameter("Period", Period(pocetak, kraj));
			xsltReport.CreateReport(ds, "sabloni\\StanjePrihoda.xsl", "izvestaji\\StanjePrihoda.xml");
		}
	}
}
