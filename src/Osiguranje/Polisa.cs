/*
 * Maps a policy row of table o_Polisa onto a DbObject and works out the unearned part of premiums
 * as of a chosen date. The static calculation runs four queries over policies, their documents and
 * coinsurer shares. It passes each result to PripremaDokumenta, which turns every row into two
 * pro-rated items plus one header document, all still in memory. It then saves each set that has
 * items inside a single database transaction, so the documents are committed together or rolled
 * back together. The user confirms beforehand and is told the outcome through message boxes.
 */
using System;
using System.Data;
using DBPersistance;
using System.Windows.Forms;

namespace Osiguranje
{
    public class Polisa : DbObject
    {
        public Polisa()
            : base()
        {
            // Every column the object reads or writes is registered here; only VremePocetka and
            // VremeZavrsetka start with a non-null default, "0.00".
            table = "o_Polisa";

            fields.Add("Polisa", null);
            fields.Add("Pred_Polisa", null);
            fields.Add("Ponuda", null);
            fields.Add("Ugovarac", null);
            fields.Add("Broker", null);
            fields.Add("Osiguranje", null);
            fields.Add("Broj", null);
            fields.Add("VrstaPolise", null);
            fields.Add("DatumPolise", null);
            fields.Add("DatumPocetka", null);
            fields.Add("VremePocetka", "0.00");
            fields.Add("DatumZavrsetka", null);
            fields.Add("VremeZavrsetka", "0.00");
            fields.Add("DatumPocetkaAK", null);
            fields.Add("DatumZavrsetkaAK", null);
            fields.Add("Tekst", null);
            fields.Add("Predmet", null);
            fields.Add("Komentar", null);
            fields.Add("ListPokrica", null);
            fields.Add("BrojDana", null);
            fields.Add("Valuta", null);
            fields.Add("Kurs", null);
            fields.Add("SumaOsiguranja", null);
            fields.Add("IznosCarine", null);
            fields.Add("UkupnaSumaOsiguranja", null);
            fields.Add("Premija", null);
            fields.Add("Kolicina", null);
            fields.Add("UkupnaPremija", null);
            fields.Add("RezijskiDodatak", null);
            fields.Add("RezijskiDodatakProc", null);
            fields.Add("TehnickaPremija", null);
            fields.Add("TehnickaPremijaProc", null);
            fields.Add("ProvizijaBrokera", null);
            fields.Add("ProvizijaBrokeraProc", null);
            fields.Add("NaNeodredjeno", null);
            fields.Add("Arhiviran", null);
            fields.Add("Storniran", null);
            fields.Add("T_VrstaTransporta", null);
            fields.Add("T_BrojPozicije", null);
            fields.Add("T_BrojZakljucka", null);
            fields.Add("T_BrojUpisa", null);
            fields.Add("T_Pakovanje", null);
            fields.Add("T_Roba", null);
            fields.Add("T_DatumOtpreme", null);
            fields.Add("T_PrevoznoSredstvo", null);
            fields.Add("T_NaPalubi", null);
            fields.Add("T_PodPalubom", null);
            fields.Add("T_Relacija", null);
            fields.Add("T_Rizici", null);
            fields.Add("T_PremijaNaDT", null);
            fields.Add("T_MestoPrijave", null);
            fields.Add("T_DatumPrijave", null);
            fields.Add("T_DatumPrijema", null);
            fields.Add("T_Valuta", null);
            fields.Add("T_Kurs", null);
            fields.Add("T_IznosCarine", null);
            fields.Add("T_Devizna", null);
            fields.Add("S_RezijskiDodatak", null);
            fields.Add("S_RezijskiDodatakProc", null);
            fields.Add("S_TehnickaPremija", null);
            fields.Add("S_TehnickaPremijaProc", null);
            fields.Add("S_ProvizijaBrokera", null);
            fields.Add("S_ProvizijaBrokeraProc", null);
            fields.Add("DatumStorno", null);
            fields.Add("KURSOBRPREMIJE", null);
            fields.Add("VRSTAKURSOBRPREMIJE", null);

            // Polisa is the single key column, registered under "auto" in the same way Ponuda,
            // Porez and PolisaStavka register theirs.
            keys.Add("auto", "Polisa");
        }

        /// <summary>
        /// Needs Osiguranje set first: its value must parse as an int or int.Parse throws, and the
        /// number Razno.nadjiBrojPolise returns for that id becomes Broj.
        /// </summary>
        public void AutoSifra()
        {
            int idOsiguranja = int.Parse(GetValue("Osiguranje").ToString());
            string noviBroj = Razno.nadjiBrojPolise(idOsiguranja);
            SetValue("Broj", noviBroj);
        }

        #region Obracun prenosnih premija

        /// <summary>
        /// Returns false when the user declines or when any save fails (after rollback), and true
        /// after commit, also when no set had items and nothing was written.
        /// </summary>
        public static bool ObracunPrenosnihPremija(DateTime datum)
        {
            if (MessageBox.Show("Obračun prenosnih premija biće izvršen na izabrani datum. Kao rezultat obračuna, biće kreirana pojedina dokumenata (samo ona za koje postoje odgovarajuće polise): \n- 'Obračun prenosne premije'\n- 'Obračun aktivne prenosne premije saosiguranja'\n- 'Obračun pasivne prenosne premije saosiguranja'\n- 'Obračun prenosne premije reosiguranja'\n\nDa li želite da nastavite?", "Potvrda", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return false;

            // The date becomes a quoted yyyy-MM-dd literal spliced into every query below; it is
            // formatted from a DateTime, not taken from typed text.
            string datumSql = "'" + datum.ToString("yyyy-MM-dd") + "'";

			// Remaining days are the full BrojDana when the policy starts after the date, else the
			// days from the date to DatumZavrsetka, so a policy ending 90 days later gets 90.
			// Amounts are converted with P.Kurs, rounded to 2 places and returned as text. A
			// policy qualifies if it and its document are both active, or both cancelled with
			// DATUMSTORNO after the date, the document is of type 2 or Razno.idFaktIzlazAutoKasko
			// and issued by the date, and the policy is dated by the date and ends after it.
			string sql = "SELECT DISTINCT P.Polisa,P.Ugovarac,P.Osiguranje,P.DatumPocetka,P.DatumZavrsetka,P.BrojDana," +
			"IF(P.DatumPocetka>" + datumSql + ",P.BrojDana,DATEDIFF(P.DatumZavrsetka," + datumSql + "))" +
			"AS BrojDanaPreostalo,CAST(ROUND(P.RezijskiDodatak*P.Kurs,2)AS CHAR)AS RezijskiDodatak," +
			"CAST(ROUND(P.TehnickaPremija*P.Kurs,2)AS CHAR)AS TehnickaPremija FROM o_Polisa P, o_Dokument D " +
			"WHERE P.Polisa = D.Polisa AND ((P.Storniran <> TRUE AND D.Storniran <> TRUE) OR ((P.Storniran = TRUE AND D.Storniran = TRUE) AND (P.DATUMSTORNO > " + datumSql +
			")))  AND D.DokumentVrsta  IN (2, " + Razno.idFaktIzlazAutoKasko.ToString() +
			") AND D.DatumIzdavanja <= " + datumSql + " AND P.DatumPolise <= " + datumSql + " AND P.DatumZavrsetka > " + datumSql;
            // Stays empty for the two o_Polisa queries and is appended after the extra filters,
            // because GROUP BY must follow all WHERE conditions.
            string closingClause = "";

            // Portfelj ukupno:
            DataTable tabela = DbSelect.Select(sql + " AND P.VrstaPolise = 1", "");
            Dokument doc;
            DbObjectArray stavke;
            // VrstaPolise 1 feeds the plain unearned premium document and VrstaPolise 2 the active
            // coinsurance one; each call hands back a header and its pending items.
            PripremaDokumenta(tabela, datum, DokumentVrstaDEF.dvObracunPrenosnePremije, out doc, out stavke);

            // Aktivno:
            tabela = DbSelect.Select(sql + " AND P.VrstaPolise = 2", "");
            Dokument docAkt;
            DbObjectArray stavkeAkt;
            PripremaDokumenta(tabela, datum, DokumentVrstaDEF.dvObracunPrenosnePremijeAktivnogSaosiguranja, out docAkt, out stavkeAkt);

			// One row per policy built from its o_Osiguravac shares: the start is the share's
			// Datum and total days count both ends (DATEDIFF + 1). Remaining days are the largest,
			// over documents D of type 26 or 27 still running after the date, of the days left to
			// D's end, counted from the share date when that lies after the date. So a share
			// starting on the date whose D and policy end 99 days later gets 99 of 100 days.
			// Amounts come from the share, converted with the policy's Kurs; F must be a type 2 or
			// Razno.idFaktIzlazAutoKasko document issued by the date.
			sql = "SELECT DISTINCT P.Polisa,P.Ugovarac,P.Osiguranje,OS.Datum AS DatumPocetka,P.DatumZavrsetka,(DATEDIFF(P.DatumZavrsetka,OS.Datum)+1)" +
			"AS BrojDana,MAX(IF(OS.Datum>" + datumSql + ",DATEDIFF(D.DatumZavrsetka,OS.Datum),DATEDIFF(D.DatumZavrsetka," + datumSql +
			")))AS BrojDanaPreostalo,CAST(ROUND(OS.RezijskiDodatak*P.Kurs,2)AS CHAR)AS RezijskiDodatak,CAST(ROUND(OS.TehnickaPremija*P.Kurs,2)AS CHAR)AS TehnickaPremija" +
			" FROM o_Osiguravac OS, o_Polisa P, o_Dokument D, o_Dokument F " +
			"WHERE OS.Polisa = P.Polisa AND P.Polisa = D.Polisa AND P.Polisa = F.Polisa AND (D.DokumentVrsta = 26" +
			" OR D.DokumentVrsta = 27) AND D.DatumZavrsetka > " + datumSql +
			" AND ((P.Storniran <> TRUE AND D.Storniran <> TRUE) OR ((P.Storniran = TRUE AND D.Storniran = TRUE) AND (P.DATUMSTORNO > " + datumSql +
			")))  AND F.DokumentVrsta IN (2, " + Razno.idFaktIzlazAutoKasko.ToString() + ") AND F.DatumIzdavanja <= " + datumSql +
			" AND P.DatumPolise <= " + datumSql + " AND P.DatumZavrsetka > " + datumSql;
            // MAX over several documents of one policy needs this grouping, so it is used only
            // with the coinsurer query.
            closingClause = " GROUP BY P.Polisa";

            // Pasivno:
            tabela = DbSelect.Select(sql + " AND OS.Reosiguranje <> TRUE" + closingClause, "");
            Dokument docPas;
            DbObjectArray stavkePas;
            // Shares without the Reosiguranje flag make up passive coinsurance.
            PripremaDokumenta(tabela, datum, DokumentVrstaDEF.dvObracunPrenosnePremijePasivnogSaosiguranja, out docPas, out stavkePas);

            // Reosiguranje:
            tabela = DbSelect.Select(sql + " AND OS.Reosiguranje = TRUE AND OS.Fakultativ = TRUE" + closingClause, "");
            Dokument docReos;
            DbObjectArray stavkeReos;
            // Only shares that are both reinsurance and facultative are taken here; reinsurance
            // shares without Fakultativ fall into neither of the two sets.
            PripremaDokumenta(tabela, datum, DokumentVrstaDEF.dvObracunPrenosnePremijeReosiguranja, out docReos, out stavkeReos);

            // Upis u bazu:
            try
            {
                // Gets one line per saved document; sets with no items are neither saved nor
                // listed.
                string uspeh = "Kreirani su sledeći dokumenti:\n\n";

                // One transaction covers all four headers and their items, so a failure at any
                // step also discards documents already saved before it.
                DbConnection.BeginTransaction();

                // Portfelj ukupno:
                if (stavke.Count > 0)
                {
                    // The header is numbered and saved first; the Dokument value it then holds is
                    // copied onto every item, replacing the 0 placeholder, and only then are the
                    // items executed.
                    doc.AutoSifra();
                    if (!doc.Save(true))
                    {
                        DbConnection.RollbackTransaction();
                        MessageBox.Show("Neuspešno kreiranje dokumenata!\n", "Greška");
                        return false;
                    }
                    uspeh += "- Obračun prenosne premije broj " + doc.GetValue("Broj") + "\n";

                    stavke.SetField(typeof(DokumentStavka), "Dokument", doc.GetValue("Dokument"));
                    if (!stavke.Execute())
                    {
                        DbConnection.RollbackTransaction();
                        MessageBox.Show("Neuspešno kreiranje dokumenata!\n", "Greška");
                        return false;
                    }
                }

                // Aktivno:
                if (stavkeAkt.Count > 0)
                {
                    // Same save-header-then-items order for the active coinsurance set.
                    docAkt.AutoSifra();
                    if (!docAkt.Save(true))
                    {
                        DbConnection.RollbackTransaction();
                        MessageBox.Show("Neuspešno kreiranje dokumenata!\n", "Greška");
                        return false;
                    }
                    uspeh += "- Obračun aktivne prenosne premije saosiguranja broj " + docAkt.GetValue("Broj") + "\n";

                    stavkeAkt.SetField(typeof(DokumentStavka), "Dokument", docAkt.GetValue("Dokument"));
                    if (!stavkeAkt.Execute())
                    {
                        DbConnection.RollbackTransaction();
                        MessageBox.Show("Neuspešno kreiranje dokumenata!\n", "Greška");
                        return false;
                    }
                }

                // Pasivno:
                if (stavkePas.Count > 0)
                {
                    // Same order for the passive coinsurance set.
                    docPas.AutoSifra();
                    if (!docPas.Save(true))
                    {
                        DbConnection.RollbackTransaction();
                        MessageBox.Show("Neuspešno kreiranje dokumenata!\n", "Greška");
                        return false;
                    }
                    uspeh += "- Obračun pasivne prenosne premije saosiguranja broj " + docPas.GetValue("Broj") + "\n";

                    stavkePas.SetField(typeof(DokumentStavka), "Dokument", docPas.GetValue("Dokument"));
                    if (!stavkePas.Execute())
                    {
                        DbConnection.RollbackTransaction();
                        MessageBox.Show("Neuspešno kreiranje dokumenata!\n", "Greška");
                        return false;
                    }
                }

                // Reosiguranje:
                if (stavkeReos.Count > 0)
                {
                    // Same order for the reinsurance set.
                    docReos.AutoSifra();
                    if (!docReos.Save(true))
                    {
                        DbConnection.RollbackTransaction();
                        MessageBox.Show("Neuspešno kreiranje dokumenata!\n", "Greška");
                        return false;
                    }
                    uspeh += "- Obračun prenosne premije reosiguranja broj " + docReos.GetValue("Broj") + "\n";

                    stavkeReos.SetField(typeof(DokumentStavka), "Dokument", docReos.GetValue("Dokument"));
                    if (!stavkeReos.Execute())
                    {
                        DbConnection.RollbackTransaction();
                        MessageBox.Show("Neuspešno kreiranje dokumenata!\n", "Greška");
                        return false;
                    }
                }

                // Reached only when every non-empty set has saved; the message lists the Broj read
                // back from each saved header.
                DbConnection.CommitTransaction();
                MessageBox.Show(uspeh, "Informacija",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch
            {
                // Any exception inside the block, for example from Save or Execute, rolls
                // everything back; exceptions thrown while querying or preparing happen before
                // this try and are not caught here.
                DbConnection.RollbackTransaction();
                MessageBox.Show("Neuspešno kreiranje dokumenata!\n", "Greška");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Builds the items and header for one result set without touching the database. Each row
        /// gives two items whose amounts are pro-rated by remaining over total days:
        /// RezijskiDodatak 730.00 with 365 total and 73 remaining days gives 730 × 73 / 365 =
        /// 146.00. The header total is the sum of all items; with no rows the item list is empty
        /// and the header still exists with total 0.
        /// </summary>
        private static void PripremaDokumenta(DataTable podaci, DateTime datum, DokumentVrstaDEF dokVrsta, out Dokument dokument, out DbObjectArray stavke)
        {
            stavke = new DbObjectArray();
            double ukupanIznos = 0;

            foreach (DataRow row in podaci.Rows)
            {
                // Computed once per row and stored on both of its items.
                string osiguranje = Osiguranje.IdVrste((int) row["Osiguranje"]);
                int ukupanBroj = int.Parse(row["BrojDana"].ToString());
                int brojPre = int.Parse(row["BrojDanaPreostalo"].ToString());

                // The query returns amounts as text, so they pass through Format.DbCurrency before
                // double.Parse; the multiplication happens before the division, all in doubles,
                // and the result is rounded to 2 places.
                double rezDod = Math.Round(double.Parse(Format.DbCurrency(row["RezijskiDodatak"], 2)) * brojPre / ukupanBroj, 2);
                double techPre = Math.Round(double.Parse(Format.DbCurrency(row["TehnickaPremija"], 2)) * brojPre / ukupanBroj, 2);

                // Pass 0 makes the overhead item (Rezija true) and pass 1 the technical premium
                // item (Rezija false); both carry the zero rate from Porez.NultaStopa and no VAT.
                for (int i = 0; i < 2; i++)
                {
                    DokumentStavka stavka = new DokumentStavka();
                    // Zero ids are placeholders; the caller sets Dokument on every item once the
                    // header is saved.
                    stavka.SetValue("DokumentStavka", 0);
                    stavka.SetValue("Dokument", 0);
                    stavka.SetValue("Polisa", row["Polisa"]);
                    stavka.SetValue("Partner", row["Ugovarac"]);
                    stavka.SetValue("Osiguranje", osiguranje);
                    stavka.SetValue("Porez", Porez.NultaStopa());
                    stavka.SetValue("IznosPDV", double.Parse("0"));
                    stavka.SetValue("StopaPDV", double.Parse("0"));
                    switch (i)
                    {
                        case 0:
                            stavka.SetValue("IznosOsnovica", rezDod);
                            stavka.SetValue("Naziv", "Režijski dodatak");
                            stavka.SetValue("Rezija", true);
                            break;
                        case 1:
                            stavka.SetValue("IznosOsnovica", techPre);
                            stavka.SetValue("Naziv", "Tehnička premija");
                            stavka.SetValue("Rezija", false);
                            break;
                    }
                    // Items are only queued as adds; nothing is written until the caller runs
                    // Execute.
                    stavke.AddEvent(0, stavka, DbEventType.dbeAdd);
                    ukupanIznos += (double) stavka.GetValue("IznosOsnovica");
                }
            }

            // The header uses the default currency with Kurs 1, since each amount was already
            // converted with its policy's Kurs in SQL.
            dokument = new Dokument();
            dokument.SetValue("Dokument", 0);
            dokument.SetValue("DokumentVrsta", (int)dokVrsta);
            dokument.SetValue("DatumIzdavanja", datum);
            dokument.SetValue("Valuta", Valuta.Podrazumevana);
            dokument.SetValue("Kurs", double.Parse("1"));
            dokument.SetValue("IznosOsnovica", ukupanIznos);
            dokument.SetValue("IznosPDV", double.Parse("0"));
            dokument.SetValue("Arhiviran", false);
            dokument.SetValue("Storniran", false);
        }
        #endregion
    }
}
