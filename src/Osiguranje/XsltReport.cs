/*
 * Parameters collected by AddParameter are handed to an XSLT template, which turns the DataSet's
 * XML into a report file. The file is then opened with the program registered for its type.
 * AddParameter calls must come before CreateReport, and they stay in the instance for later
 * reports.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;

namespace Osiguranje
{
	/// <summary>
	/// Transforms a DataSet's XML with an XSLT template and opens the written report.
	/// </summary>
	public class XsltReport
	{
		private Hashtable parametri = new Hashtable();

		public void AddParameter(string naziv, string vrednost)
		{
			// The indexer replaces an earlier value under the same name, so each name reaches the
			// template once, with its last value.
			parametri[naziv] = vrednost;
		}

		public void CreateReport(DataSet ds, string sablon, string izvestaj)
		{
			// Backslashes become the platform's separator, so Windows-style paths also resolve on
			// other systems.
			sablon = sablon.Replace('\\', Path.DirectorySeparatorChar);
			izvestaj = izvestaj.Replace('\\', Path.DirectorySeparatorChar);
			if(!File.Exists(sablon))
			{
				Razno.ObavestenjeGenericko("Nepostojeći šablon!");
				return;
			}
			try
			{
				XslCompiledTransform xslt = new XslCompiledTransform();
				// TrustedXslt allows document() and embedded script, and the resolver loads
				// imports and includes relative to the template.
				xslt.Load(sablon, XsltSettings.TrustedXslt, new XmlUrlResolver());
				XsltArgumentList argumenti = new XsltArgumentList();
				foreach(DictionaryEntry p in parametri)
					argumenti.AddParam(p.Key.ToString(), "", p.Value);
				XPathDocument podaci = new XPathDocument(new StringReader(ds.GetXml()));

				// Creates the report's folder if it is missing; an existing folder is left as it
				// is.
				Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(izvestaj)));
				// The writer takes the template's own output settings, so its xsl:output method
				// and encoding apply.
				using(XmlWriter pisac = XmlWriter.Create(izvestaj, xslt.OutputSettings))
					xslt.Transform(podaci, argumenti, pisac);
			}
			catch(Exception ex)
			{
				Console.WriteLine(ex.ToString());
				Razno.ObavestenjeGenericko("Izveštaj je već startovan.\r\nNije moguće startovanje izveštaja.");
				return;
			}
			// The report is written; a system with no program for its type only leaves it unopened.
			try
			{
				System.Diagnostics.Process prs = new System.Diagnostics.Process();
				prs.StartInfo.FileName = Path.GetFullPath(izvestaj);
				prs.StartInfo.UseShellExecute = true;
				prs.Start();
			}
			catch(Exception ex)
			{
				Console.WriteLine(ex.Message + ": " + izvestaj);
			}
		}
	}
}
