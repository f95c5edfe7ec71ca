/*
 * Maps the f_DokumentIznosi amounts row, which is keyed by the auto column DokumentIznosi and tied
 * to a companion row through DokumentSpolja. IdZaDokument finds the existing row for a given
 * companion id. It returns "0" when there is none and takes the first row returned if several
 * match.
 */
using DBPersistance;
using System.Data;

namespace Osiguranje
{
	public class DokumentIznosi: DbObject
	{
		public DokumentIznosi() 
		{ 
			table = "f_DokumentIznosi";
			fields.Add("DokumentIznosi",null);
			fields.Add("DokumentIznutra",null);
			fields.Add("DokumentSpolja",null);
			fields.Add("Iznos",null);
			fields.Add("IznosOsnov",null);
			fields.Add("IznosPDV",null);
			fields.Add("StopaPDV",null);
			fields.Add("MestoTroska",null);
			fields.Add("Porez",null);

			keys.Add("auto", "DokumentIznosi");
		}

        public static string IdZaDokument(string dokument)
        {
            string id = "0";
            DataTable table = DbSelect.Select("SELECT DokumentIznosi FROM f_DokumentIznosi WHERE DokumentSpolja = " + dokument, "");
            if (table.Rows.Count > 0) id = table.Rows[0][0].ToString();

            return id;
        }
     
	}

}
