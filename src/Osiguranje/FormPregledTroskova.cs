/*
 * Sums the distributed amounts per cost centre for documents issued in the chosen period and
 * writes them as a report. Each amount counts as income or as cost depending on its document kind.
 */
using System;
using System.Data;
using DBPersistance;

namespace Osiguranje
{
	/// <summary>
	/// Prihodi i troškovi po mestima troška iz raspodela dokumenata izdatih u periodu; prihod su
	/// dokumenti čija vrsta ima Prihod.
	/// </summary>
	public class FormPregledTroskova : FormPregledZaPeriod
	{
		public FormPregledTroskova()
		{
			Text = "Prihodi / Troškovi";
		}

		protected override void Kreirati(DateTime pocetak, DateTime kraj)
		{
			// An amount goes to Prihod when DV.Prihod is not null and to Trosak otherwise, so a
			// distribution of 100 on a kind with a null Prihod adds 100 to Trosak and 0 to Prihod.
			// Cancelled documents are excluded, and both ends of the period are included.
			DataTable dtMesto = DbSelect.Select("SELECT MT.Sifra, MT.Naziv, SUM(IF(DV.Prihod IS NULL, 0, RT.Iznos)) AS Prihod," +
				" SUM(IF(DV.Prihod IS NULL, RT.Iznos, 0)) AS Trosak FROM o_RaspodelaTroska RT, o_Dokument D, f_DokumentVrsta DV, o_MestoTroska MT" +
				" WHERE RT.Dokument = D.Dokument AND D.DokumentVrsta = DV.DokumentVrsta AND RT.MestoTroska = MT.MestoTroska AND D.Storniran = FALSE" +
				" AND D.DatumIzdavanja >= @p0 AND D.DatumIzdavanja <= @p1" +
				" GROUP BY MT.MestoTroska ORDER BY MT.Sifra", "MestoTroska", pocetak.Date, kraj.Date);
			// When no table comes back, no report is made, yet the base class still closes the
			// dialog with OK.
			if (dtMesto == null)
				return;
			DataSet ds = new DataSet("Rezultat");
			ds.Tables.Add(dtMesto);
			XsltReport xsltReport = new XsltReport();
			xsltReport.AddParameter("Period", Period(pocetak, kraj));
			xsltReport.CreateReport(ds, "sabloni\\PregledTroskova.xsl", "izvestaji\\PregledTroskova.xml");
		}
	}
}
