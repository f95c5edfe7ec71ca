/*
 * Maps an insurance document row in o_Dokument and keeps its companion rows in f_DokumentSpolja
 * and f_DokumentIznosi in step whenever it is saved. Instance methods work on the loaded field
 * values: Save writes the header and then the two companion rows, while the item helpers push the
 * header's policy or partner down to every o_DokumentStavka row of the document. Static helpers
 * take a document, policy or claim id. They read the newest companion row to decide whether edits
 * are allowed, or sum amounts over documents that are not cancelled. Every id is placed into the
 * SQL text by string concatenation.
 */
using System;
using System.Data;
using DBPersistance;

namespace Osiguranje
{
	public class Dokument : DbObject
	{
		/// <summary>
		/// Blagajna is the only column with a non-null starting value (false), and Dokument is
		/// registered under the auto key.
		/// </summary>
		public Dokument() 
		{
			table = "o_Dokument";
			fields.Add("Dokument",null);        //auto_increment
			fields.Add("Polisa",null);
            fields.Add("Steta", null);
			fields.Add("Partner",null);
			fields.Add("DokumentVrsta",null);
			fields.Add("DokumentPodvrsta",null);
			fields.Add("Broj",null);
			fields.Add("Napomena",null);
			fields.Add("DatumIzdavanja",null);
			fields.Add("DatumPrijema",null);
			fields.Add("DatumPocetka",null);
			fields.Add("DatumZavrsetka",null);
			fields.Add("BankaRacun",null);
			fields.Add("Valuta",null);
			fields.Add("Kurs",null);
			fields.Add("IznosOsnovica",null);
			fields.Add("IznosPDV",null);
            fields.Add("StopaPDV", null);
			fields.Add("Arhiviran",null);
			fields.Add("Storniran",null);
			fields.Add("Azurirano",null);
            fields.Add("Blagajna", false);
            fields.Add("DeviznaKlauzula", null);
            fields.Add("KursDevKlauzula", null);

            keys.Add("auto", "Dokument");
		}

		public override bool Save(bool newObject)
		{
            // Set before the base save so the update time is written with the same row.
            SetValue("Azurirano", DbConstants.CURRENT_TIMESTAMP);

            bool ok = base.Save(newObject);
            // DokumentVrsta must hold an integer. It is parsed only after the header is saved, so
            // a bad value throws with the header written but no companion rows.
            int vrsta = int.Parse(GetValue("DokumentVrsta").ToString());

            if (vrsta == 14)  // obracun
                return ok;

			if (ok)
			{
				// upis documenta u f_DokumentSpolja
				DokumentSpolja documentSpolja = new DokumentSpolja();
                // Reuses the companion row already tied to this document, since IdZaDokument gives
                // "0" when there is none. Dokument is read after the base save, so a new header's
                // key must already be in that field.
                documentSpolja.SetValue("DokumentSpolja", DokumentSpolja.IdZaDokument(GetValue("Dokument").ToString()));
				documentSpolja.SetValue("IDDokumenta",GetValue("Dokument"));
				documentSpolja.SetValue("Broj",GetValue("Broj"));
				documentSpolja.SetValue("Vrsta",GetValue("DokumentVrsta"));	
				documentSpolja.SetValue("Partner",GetValue("Partner"));
				documentSpolja.SetValue("DatumDokumenta",GetValue("DatumIzdavanja"));
				// Every save writes the companion row as not cancelled.
				documentSpolja.SetValue("Stornirano","0");                    
				ok = documentSpolja.Save(newObject);	

				// If the companion row fails, the amounts row is skipped and false is returned,
				// although the header is already saved.
				if (!ok)	
					return ok;

				// upis iznosa u f_DokumentIznosi
				DokumentIznosi documentIznosi = new DokumentIznosi();
                // The amounts row is found by the companion row's id, so the companion row has to
                // be saved first.
                documentIznosi.SetValue("DokumentIznosi", DokumentIznosi.IdZaDokument(documentSpolja.GetValue("DokumentSpolja").ToString()));
				documentIznosi.SetValue("DokumentSpolja",documentSpolja.GetValue("DokumentSpolja"));
				ok = documentIznosi.Save(newObject);
			}
            return ok;
		}


		public void AutoSifra()
		{
			int vrsta = int.Parse(GetValue("DokumentVrsta").ToString());
			// DokumentVrsta must already hold an integer, because the number comes from
			// Razno.nadjiBrojDokumenta for that kind.
			SetValue("Broj", Razno.nadjiBrojDokumenta(vrsta));
		}


		public bool PostaviPolisuNaStavkama()
		{
			// Copies this header's Polisa onto every item row of the document, using the values
			// exactly as they stand in the fields.
			return DbSelect.Execute("UPDATE o_DokumentStavka SET Polisa = " + GetValue("Polisa") +
				" WHERE Dokument = " + GetValue("Dokument"));
		}

		public bool PostaviPartneraNaStavkama()
		{
			return DbSelect.Execute("UPDATE o_DokumentStavka SET Partner = " + GetValue("Partner") + 
				" WHERE Dokument = " + GetValue("Dokument"));
		}


		public static bool BrisanjeSvihStavki(string idDokumenta)
		{
			// Removes only the item rows; their o_DokumentStavkaVeza links are removed per item by
			// DokumentStavka.BrisanjeSvihVeza.
			return DbSelect.Execute("DELETE FROM o_DokumentStavka WHERE Dokument = " + idDokumenta);
		}     


		public static bool DozvoljenaIzmena(int idDokumenta)
		{
			// provera da nije knjizen, stornirano ili zakucan
			DataTable table = DbSelect.Select(
				"SELECT FLOOR(Knjizeno)+FLOOR(Stornirano)+FLOOR(Zabrana) FROM f_DokumentSpolja WHERE IDDokumenta = " + 
				idDokumenta + " ORDER BY DokumentSpolja DESC", "");
			// Only the newest companion row (highest DokumentSpolja) counts. Its floored flags are
			// added, and any sum other than 0 refuses the edit: Knjizeno 1 with the others 0 gives
			// 1, so false. A document with no companion row may always be edited.
			if (table.Rows.Count > 0)
			{
				if (int.Parse(table.Rows[0][0].ToString()) == 0)
					return true;
				else
					return false;
			}
			else
				return true;
		}


		public static bool DozvoljenaIzmena1(int idDokumenta)
		{
			// provera samo da nije knjizen
			DataTable table = DbSelect.Select(
				"SELECT FLOOR(Knjizeno) FROM f_DokumentSpolja WHERE IDDokumenta = " + 
				idDokumenta + " ORDER BY DokumentSpolja DESC", "");
			// Same rule as DozvoljenaIzmena, but only the booked flag counts, so a cancelled or
			// locked document may still be edited.
			if (table.Rows.Count > 0)
			{
				if (int.Parse(table.Rows[0][0].ToString()) == 0)
					return true;
				else
					return false;
			}
			else
				return true;
		}




		public static double FakturisanoPoPolisi(int idPolise, out double osnovica, out double porez)
		{
			// ukupna fakturisana suma = osnovica + pdv, ukupna osnovica i ukupan pdv su parametri

			DataTable table = DbSelect.Select(
				"SELECT SUM(IznosOsnovica+IznosPDV)AS Vrednost, " +
				"SUM(IznosOsnovica)AS Osnovica, SUM(IznosPDV)AS PDV FROM o_Dokument WHERE Storniran = FALSE " +
				"AND DokumentVrsta = " + 2 +
				" AND Polisa = " + idPolise, "");
			
			double ukupno = 0;
			osnovica = porez = 0;

			// SUM over no matching rows gives one row holding NULL, so all three results stay 0.
			// The kind 2 in the query equals DokumentVrsta.PolisaOsiguranja. Each sum is passed
			// through Format.DbCurrency with 2 before parsing.
			if (table.Rows[0][0] != null && table.Rows[0][0] != DBNull.Value)
			{
				ukupno = double.Parse(Format.DbCurrency(table.Rows[0]["Vrednost"], 2));
				osnovica = double.Parse(Format.DbCurrency(table.Rows[0]["Osnovica"], 2));
				porez = double.Parse(Format.DbCurrency(table.Rows[0]["PDV"], 2));
			}
	
			return ukupno;                 
		}

		public static double NaplacenoPoPolisi(int idPolise)
		{
			// Sums the link amounts from o_DokumentStavkaVeza. D is a non-cancelled document whose
			// kind has Izvod set, and DD is the kind-2 document of this policy that the item links
			// to. So only statement amounts tied to the policy's invoices count, and a missing
			// match gives 0.
			DataTable table = DbSelect.Select(
				"SELECT SUM(DSV.Iznos)AS Iznos FROM f_DokumentVrsta DV, o_Dokument D, o_DokumentStavka DS, " +
				"o_DokumentStavkaVeza DSV, o_Dokument DD WHERE DV.DokumentVrsta = D.DokumentVrsta " +
				"AND D.Dokument = DS.Dokument AND DS.DokumentStavka = DSV.DokumentStavka " +
				"AND DSV.Dokument = DD.Dokument AND D.Storniran = FALSE AND DV.Izvod = TRUE " +
				"AND DD.Polisa = " + idPolise + " AND DD.DokumentVrsta = 2", "");

			double naplaceno = 0;

			if (table.Rows[0][0] != null && table.Rows[0][0] != DBNull.Value)
				naplaceno = double.Parse(Format.DbCurrency(table.Rows[0]["Iznos"], 2));

			return naplaceno;
		}                



		public static double LikvidiranoPoSteti(int idStete)
		{
			// Adds base plus VAT of the claim's kind-13 documents, leaving out cancelled ones. The
			// result is 0 when none match.
			DataTable table = DbSelect.Select(
				"SELECT SUM(IznosOsnovica+IznosPDV)AS Vrednost FROM o_Dokument WHERE Storniran = FALSE " +
				"AND DokumentVrsta = " + 13 + 
				" AND Steta = " + idStete, "");


			double ukupno = 0;
			if (table.Rows[0][0] != null && table.Rows[0][0] != DBNull.Value)
				ukupno = double.Parse(Format.DbCurrency(table.Rows[0]["Vrednost"], 2));

			return ukupno;   
		}

		public static double IsplacenoPoSteti(int idStete)
		{
			// Same join as NaplacenoPoPolisi but matched on DD.Steta, with no kind restriction on
			// the linked document.
			DataTable table = DbSelect.Select(
				"SELECT SUM(DSV.Iznos)AS Iznos FROM f_DokumentVrsta DV, o_Dokument D, o_DokumentStavka DS, " +
				"o_DokumentStavkaVeza DSV, o_Dokument DD WHERE DV.DokumentVrsta = D.DokumentVrsta " +
				"AND D.Dokument = DS.Dokument AND DS.DokumentStavka = DSV.DokumentStavka " +
				"AND DSV.Dokument = DD.Dokument AND D.Storniran = FALSE AND DV.Izvod = TRUE " +
				"AND DD.Steta = " + idStete, "");

			double placeno = 0;

			if (table.Rows[0][0] != null && table.Rows[0][0] != DBNull.Value)
				placeno = double.Parse(Format.DbCurrency(table.Rows[0]["Iznos"], 2));

			return placeno;
		}



        /// <summary>
        /// Only builds the query text and does not run it. For id 5 it returns SELECT
        /// A.OZNAKA,A.NAZIV FROM O_VALUTA A WHERE A.VALUTA = 5.
        /// </summary>
        public string upitNadjiDeviznuKlauzulu(int idDeviznaKlauzula)
        {
            string sql = "";

            sql += "SELECT ";

            sql += "A.OZNAKA,";
            sql += "A.NAZIV";

            sql += " FROM ";

            sql += "O_VALUTA A";

            sql += " WHERE ";

            sql += "A.VALUTA = ";
            sql += idDeviznaKlauzula.ToString();

            return sql;
        }


	}
}
