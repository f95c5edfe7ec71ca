/*
 * Maps the f_DokumentSpolja companion row that Dokument.Save writes for each document, holding its
 * number, kind, partner, date and cancellation details. IdZaDokument gives the companion id for an
 * o_Dokument id. It returns "0" when none exists and the first row returned if several match.
 */
using DBPersistance;
using System.Data;

namespace Osiguranje
{
	public class DokumentSpolja : DbObject
	{
		public DokumentSpolja() 
		{ 
			table = "f_DokumentSpolja";
			fields.Add("DokumentSpolja",null);
			fields.Add("Broj",null);
			fields.Add("IDDokumenta",null);
			fields.Add("Vrsta",null);
			fields.Add("DatumDokumenta",null);
			fields.Add("Partner",null);
			fields.Add("Stornirano",null);
			fields.Add("DatumStorno",null);
			fields.Add("RazlogStorno",null);

			keys.Add("auto", "DokumentSpolja");		
		}

        public static string IdZaDokument(string dokument)
        {
            string id = "0";
            DataTable table = DbSelect.Select("SELECT DokumentSpolja FROM f_DokumentSpolja WHERE IDDokumenta = " + dokument, "");
            if (table.Rows.Count > 0) id = table.Rows[0][0].ToString();

            return id;
        }

	}
}
