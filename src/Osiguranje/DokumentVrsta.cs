/*
 * Maps the f_DokumentVrsta table of document kinds and answers lookups on a kind by its id. Saving
 * a new kind also derives its Prefiks, and the static checks return false when no row has the
 * given id.
 */
using System;
using DBPersistance;
using System.Data;

namespace Osiguranje
{
	public class DokumentVrsta : DbObject
	{
		/// <summary>
		/// Kind of the invoice issued for a policy (an outgoing invoice).
		/// </summary>
		public const int PolisaOsiguranja = 2;

		public DokumentVrsta() 
		{ 
			table = "f_DokumentVrsta";
			fields.Add("DokumentVrsta",null);
			fields.Add("Naziv",null);
			fields.Add("Opis",null);
			fields.Add("Prihod",null);
			fields.Add("Arhiviran",null);
			fields.Add("Zakucano",null);
			fields.Add("Prefiks",null);
			fields.Add("Izvod",null);

			keys.Add("auto", "DokumentVrsta");
		}

		/// <summary>
		/// For a new kind, Prefiks is up to three leading characters of Naziv followed by the
		/// highest existing kind id plus one. For example, Naziv Faktura with a maximum of 7 gives
		/// Fak8, and an empty table gives number 1. Naziv must be set.
		/// </summary>
		public override bool Save(bool newObject)
		{
            if (newObject)
            {
                DataTable table = DbSelect.Select("SELECT MAX(DokumentVrsta) FROM f_DokumentVrsta", "");
                long sTemp = 1;
                if (table.Rows.Count > 0 && table.Rows[0][0] != DBNull.Value)
                    sTemp += long.Parse(table.Rows[0][0].ToString());
                string naziv = GetValue("Naziv").ToString();
                SetValue("Prefiks", naziv.Substring(0, Math.Min(3, naziv.Length)) + sTemp);
            }
			return base.Save(newObject);
		}



		public static bool Prihodovati(string DokumentVrsta)
		{
			// Any non-null Prihod counts as true, whatever its value.
			DataTable table = DbSelect.Select(
				"SELECT IF(Prihod IS NULL,FALSE,TRUE) FROM f_DokumentVrsta WHERE DokumentVrsta = " + DokumentVrsta, "");
			
			bool rez = false;
			if (table.Rows.Count > 0)
				rez = Bool.Parse(table.Rows[0][0]);

			return rez;
		}


		public static bool JeIzvod(string DokumentVrsta)
		{
			// Only Izvod equal to TRUE counts, and NULL gives false.
			DataTable table = DbSelect.Select(
				"SELECT IF(Izvod = TRUE,TRUE,FALSE) FROM f_DokumentVrsta WHERE DokumentVrsta = " + DokumentVrsta, "");

			bool rez = false;
			if (table.Rows.Count > 0)
				rez = Bool.Parse(table.Rows[0][0]);

			return rez;
		}

		public static string NazivVrste(int DokumentVrsta)
		{
			// A null scalar gives null instead of text.
			object naziv = DbSelect.ExecuteScalar("SELECT Naziv FROM f_DokumentVrsta WHERE DokumentVrsta = " + DokumentVrsta);
			return naziv == null ? null : naziv.ToString();
		}

	}
}
