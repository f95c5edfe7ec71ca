/*
 * Builds MySQL statement text for document printouts, the yearly claims book, bordero reports and
 * policy checks, grouped into nested classes that only return the SQL for callers to run. Every
 * string argument is escaped with MySqlHelper.EscapeString and wrapped in single quotes, either by
 * UNavodnicima or inline in the same way, before being concatenated. Integer arguments go in as
 * their decimal text. The Isplate constant is the only text the methods share. The two
 * KnjigaStetaPregled overloads splice it into correlated subqueries.
 */
using System;
using MySql.Data.MySqlClient;

namespace Osiguranje
{
    class SQLUpiti
    {
        /// <summary>
        /// A null value concatenates as an empty string, so the result is '' (an empty string
        /// literal), not SQL NULL.
        /// </summary>
        private static string UNavodnicima(string vrednost)
        {
            return "'" + (vrednost == null ? null : MySqlHelper.EscapeString(vrednost)) + "'";
        }

        /// <summary>
        /// Each query takes the document key as text and filters o_Dokument on it. The LEFT JOIN to
        /// o_DokumentStavka gives one result row per item.
        /// </summary>
        public class Stampanje
        {
            /// <summary>
            /// One row per line item of the document. The partner, bank and total columns repeat on
            /// every row. Line amounts and the Por totals are multiplied by D.Kurs.
            /// </summary>
            public static string PodaciZaStampuOstalihDokumenata(string IDDokumenta)
            {
                string sQLTekst = "";
                // The Por subquery sums the items of this same document and groups by it, so it
                // yields at most one row, and that row is joined onto every item row. For example,
                // items of 100 + 20 VAT and 50 + 10 VAT at Kurs 1 give UkupnaOsnovica 150,
                // UkupanPorez 30 and UkupnoSuma 180 on both rows. A document with no items still
                // returns one row, with NULL item and total columns. PartnerGrad drops the postal
                // part when PTTBroj is ''. MySQL CONCAT returns NULL when any piece is NULL, so a
                // NULL PTTBroj, or a city with no Nad_Grad row, makes the whole PartnerGrad NULL.
                sQLTekst = "SELECT " +
                           "DS.Naziv AS Opis, " +
                           "(DS.IznosOsnovica * D.Kurs) AS IznosOsnovica, " +
                           "(DS.IznosPDV * D.Kurs) AS IznosPDV, " +
                           "DS.StopaPDV AS StopaPDV, " +
                           "D.Kurs, " +
                           "(DS.IznosOsnovica + DS.IznosPDV)* D.Kurs AS Ukupno, " +
                           "P.Naziv AS PartnerNaziv, " +
                           "P.Adresa AS PartnerAdresa, " +
                           "P.PIB AS PartnerPIB, " +
                           "IF(P.DaLiFLice = 0,'PIB','JMBG') AS DaLiFLice, " +
                           "CONCAT(IF (G.PTTBroj = '', '', CONCAT(G.PTTBroj, ', ')), G.Naziv, ', ', NG.Naziv) AS PartnerGrad, " +
                           "D.Broj AS RacunBroj, " +
                           "D.DatumIzdavanja AS DatumIzdavanja, " +
                           "D.DatumZavrsetka AS DatumZavrsetka, " +
                           "BR.Racun AS ZiroRacun, " +
                           "B.Naziv AS BankaNaziv, " +
                           "(Por.UkupnaOsnovica * D.Kurs) AS UkupnaOsnovica, " +
                           "(Por.UkupanPorez * D.Kurs) AS UkupanPorez, " +
                           "(Por.UkupnoSuma * D.Kurs) AS UkupnoSuma " +
                           "FROM o_Dokument D " +
                           "LEFT JOIN o_DokumentStavka DS ON D.Dokument = DS.Dokument " +
                           "LEFT JOIN Partner P ON D.Partner = P.Partner " +
                           "LEFT JOIN Grad G ON P.Grad = G.Grad " +
                           "LEFT JOIN Grad NG ON G.Nad_Grad = NG.Grad " +
                           "LEFT JOIN o_BankaRacun BR ON D.BankaRacun = BR.BankaRacun " +
                           "LEFT JOIN o_Banka B ON BR.Banka = B.Banka " +
                           "LEFT JOIN (" +
                               "SELECT SUM(DS.IznosOsnovica) AS UkupnaOsnovica, SUM(DS.IznosPDV) AS UkupanPorez, " +
                                         "SUM(DS.IznosOsnovica + DS.IznosPDV) AS UkupnoSuma, DS.Dokument AS Dokument, " +
                                         "P.PNP AS Porez " +
                               "FROM o_dokumentstavka DS " +
                               "LEFT JOIN Porez P ON DS.Porez = P.Porez " +
                               "WHERE DS.Dokument = " + UNavodnicima(IDDokumenta) + " " +
                               "GROUP BY DS.Dokument) Por ON D.Dokument = Por.Dokument " +
                           "WHERE D.Dokument = " + UNavodnicima(IDDokumenta);
                return sQLTekst;
            }
            /// <summary>
            /// Same query as PodaciZaStampuOstalihDokumenata, except that it also selects
            /// D.DatumPrijema, placed between DatumIzdavanja and DatumZavrsetka.
            /// </summary>
            public static string PodaciZaStampuZakupnina(string IDDokumenta)
            {
                string sQLTekst = "";
                sQLTekst = "SELECT " +
                           "DS.Naziv AS Opis, " +
                           "(DS.IznosOsnovica * D.Kurs) AS IznosOsnovica, " +
                           "(DS.IznosPDV * D.Kurs) AS IznosPDV, " +
                           "DS.StopaPDV AS StopaPDV, " +
                           "D.Kurs, " +
                           "(DS.IznosOsnovica + DS.IznosPDV)* D.Kurs AS Ukupno, " +
                           "P.Naziv AS PartnerNaziv, " +
                           "P.Adresa AS PartnerAdresa, " +
                           "P.PIB AS PartnerPIB, " +
                           "IF(P.DaLiFLice = 0,'PIB','JMBG') AS DaLiFLice, " +
                           "CONCAT(IF (G.PTTBroj = '', '', CONCAT(G.PTTBroj, ', ')), G.Naziv, ', ', NG.Naziv) AS PartnerGrad, " +
                           "D.Broj AS RacunBroj, " +
                           "D.DatumIzdavanja AS DatumIzdavanja, " +
                           "D.DatumPrijema AS DatumPrijema, " +
                           "D.DatumZavrsetka AS DatumZavrsetka, " +
                           "BR.Racun AS ZiroRacun, " +
                           "B.Naziv AS BankaNaziv, " +
                           "(Por.UkupnaOsnovica * D.Kurs) AS UkupnaOsnovica, " +
                           "(Por.UkupanPorez * D.Kurs) AS UkupanPorez, " +
                           "(Por.UkupnoSuma * D.Kurs) AS UkupnoSuma " +
                           "FROM o_Dokument D " +
                           "LEFT JOIN o_DokumentStavka DS ON D.Dokument = DS.Dokument " +
                           "LEFT JOIN Partner P ON D.Partner = P.Partner " +
                           "LEFT JOIN Grad G ON P.Grad = G.Grad " +
                           "LEFT JOIN Grad NG ON G.Nad_Grad = NG.Grad " +
                           "LEFT JOIN o_BankaRacun BR ON D.BankaRacun = BR.BankaRacun " +
                           "LEFT JOIN o_Banka B ON BR.Banka = B.Banka " +
                           "LEFT JOIN (" +
                               "SELECT SUM(DS.IznosOsnovica) AS UkupnaOsnovica, SUM(DS.IznosPDV) AS UkupanPorez, " +
                                         "SUM(DS.IznosOsnovica + DS.IznosPDV) AS UkupnoSuma, DS.Dokument AS Dokument, " +
                                         "P.PNP AS Porez " +
                               "FROM o_dokumentstavka DS " +
                               "LEFT JOIN Porez P ON DS.Porez = P.Porez " +
                               "WHERE DS.Dokument = " + UNavodnicima(IDDokumenta) + " " +
                               "GROUP BY DS.Dokument) Por ON D.Dokument = Por.Dokument " +
                           "WHERE D.Dokument = " + UNavodnicima(IDDokumenta);
                return sQLTekst;
            }
            /// <summary>
            /// Returns text identical to PodaciZaStampuZakupnina, DatumPrijema included. A change
            /// made to one of the two queries does not carry over to the other.
            /// </summary>
            public static string PodaciZaStampuPosrZast(string IDDokumenta)
            {
                string sQLTekst = "";
                sQLTekst = "SELECT " +
                           "DS.Naziv AS Opis, " +
                           "(DS.IznosOsnovica * D.Kurs) AS IznosOsnovica, " +
                           "(DS.IznosPDV * D.Kurs) AS IznosPDV, " +
                           "DS.StopaPDV AS StopaPDV, " +
                           "D.Kurs, " +
                           "(DS.IznosOsnovica + DS.IznosPDV)* D.Kurs AS Ukupno, " +
                           "P.Naziv AS PartnerNaziv, " +
                           "P.Adresa AS PartnerAdresa, " +
                           "P.PIB AS PartnerPIB, " +
                           "IF(P.DaLiFLice = 0,'PIB','JMBG') AS DaLiFLice, " +
                           "CONCAT(IF (G.PTTBroj = '', '', CONCAT(G.PTTBroj, ', ')), G.Naziv, ', ', NG.Naziv) AS PartnerGrad, " +
                           "D.Broj AS RacunBroj, " +
                           "D.DatumIzdavanja AS DatumIzdavanja, " +
                           "D.DatumPrijema AS DatumPrijema, " +
                           "D.DatumZavrsetka AS DatumZavrsetka, " +
                           "BR.Racun AS ZiroRacun, " +
                           "B.Naziv AS BankaNaziv, " +
                           "(Por.UkupnaOsnovica * D.Kurs) AS UkupnaOsnovica, " +
                           "(Por.UkupanPorez * D.Kurs) AS UkupanPorez, " +
                           "(Por.UkupnoSuma * D.Kurs) AS UkupnoSuma " +
                           "FROM o_Dokument D " +
                           "LEFT JOIN o_DokumentStavka DS ON D.Dokument = DS.Dokument " +
                           "LEFT JOIN Partner P ON D.Partner = P.Partner " +
                           "LEFT JOIN Grad G ON P.Grad = G.Grad " +
                           "LEFT JOIN Grad NG ON G.Nad_Grad = NG.Grad " +
                           "LEFT JOIN o_BankaRacun BR ON D.BankaRacun = BR.BankaRacun " +
                           "LEFT JOIN o_Banka B ON BR.Banka = B.Banka " +
                           "LEFT JOIN (" +
                               "SELECT SUM(DS.IznosOsnovica) AS UkupnaOsnovica, SUM(DS.IznosPDV) AS UkupanPorez, " +
                                         "SUM(DS.IznosOsnovica + DS.IznosPDV) AS UkupnoSuma, DS.Dokument AS Dokument, " +
                                         "P.PNP AS Porez " +
                               "FROM o_dokumentstavka DS " +
                               "LEFT JOIN Porez P ON DS.Porez = P.Porez " +
                               "WHERE DS.Dokument = " + UNavodnicima(IDDokumenta) + " " +
                               "GROUP BY DS.Dokument) Por ON D.Dokument = Por.Dokument " +
                           "WHERE D.Dokument = " + UNavodnicima(IDDokumenta);
                return sQLTekst;
            }
            /// <summary>
            /// Unlike the three print queries above, amounts are not multiplied by D.Kurs:
            /// IznosOdobrenja is the item's base plus VAT as stored, so 100 + 20 gives 120. The
            /// Porez column holds DS.StopaPDV, the item's rate. D.Broj is returned twice, as
            /// BrojDokumenta and as BrojOdobrenja. There is one row per item, and the partner and
            /// bank columns repeat on each.
            /// </summary>
            public static string KnjiznoOdobrenjeZaduzenjeIzlaz(string IDDokumenta)
            {
                string sQLTekst = "";
                sQLTekst = "SELECT " +
                            "D.Broj AS BrojDokumenta, " +
                            "DS.Naziv AS Opis, " +
                            "(DS.IznosOsnovica + DS.IznosPDV) AS IznosOdobrenja, " +
                            "DS.StopaPDV AS Porez, " +
                            "P.Naziv AS NazivPartner, " +
                            "P.PIB AS PIBPartnera, " +
                            "IF(P.DaLiFLice = 0,'PIB','JMBG') AS DaLiFLice, " +
                            "P.Adresa AS AdresaPartnera, " +
                            "CONCAT(IF (G.PTTBroj = '', '', CONCAT(G.PTTBroj, ', ')), G.Naziv, ', ', NG.Naziv) AS MestoPartnera, " +
                            "D.DatumIzdavanja AS DatumIzdavanja, " +
                            "D.Broj AS BrojOdobrenja, " +
                            "BR.Racun AS ZiroRacun, " +
                            "B.Naziv AS NazivBanka " +
                           "FROM o_Dokument D " +
                           "LEFT JOIN o_DokumentStavka DS ON D.Dokument = DS.Dokument " +
                           "LEFT JOIN Partner P ON D.Partner = P.Partner " +
                           "LEFT JOIN Grad G ON P.Grad = G.Grad " +
                           "LEFT JOIN Grad NG ON G.Nad_Grad = NG.Grad " +
                           "LEFT JOIN Porez Tax ON DS.Porez = Tax.Porez " +
                           "LEFT JOIN o_BankaRacun BR ON D.BankaRacun = BR.BankaRacun " +
                           "LEFT JOIN o_Banka B ON BR.Banka = B.Banka " +
                           "WHERE D.Dokument = " + UNavodnicima(IDDokumenta);
                return sQLTekst;
            }
        }
        /// <summary>
        /// Claims-book queries for one year. The two overloads differ in the Osiguranje filter and
        /// in how BrojStete is built.
        /// </summary>
        public class Stete
        {
            /// <summary>
            /// The claim's payouts, summed in a subquery: the joins for insured persons, causes and
            /// statuses would repeat each payout, and SUM(DISTINCT) would drop equal ones.
            /// </summary>
            private const string Isplate = "FROM o_Likvidacija L2, o_Obracun OB2 WHERE L2.Likvidacija = OB2.Likvidacija AND L2.Steta = S.Steta";
            /// <summary>
            /// Unions three branches for GodinaPregled within one Osiguranje. REZERVISANE holds
            /// claims not marked Reaktiviran that appear on an item of a document issued on the
            /// previous year's last day. REAKTIVIRANE holds claims reactivated during the year.
            /// AKTIVNE holds claims whose DatumPrijave falls between the year's first and last day,
            /// both included. The bounds are quoted 'year-01-01' and 'year-12-31' literals built
            /// from the integer.
            /// </summary>
            public static string KnjigaStetaPregled(int GodinaPregled, string Osiguranje)
            {
                string sQLTekst = "";
                string DatumPocetkaGodine = "'" + GodinaPregled.ToString() + "-01-01'";
                string DatumZavrsetkaGodine = "'" + GodinaPregled.ToString() + "-12-31'";
                string DatumZavrsetkaPrethodneGodine = "'" + Convert.ToString(GodinaPregled - 1) + "-12-31'";
                string Select;
                // Shared column list and joins for all three branches, each of which appends its
                // own WHERE and GROUP BY S.Steta. The joins to insured persons, causes and
                // liquidations repeat a claim's rows, so names and causes go through
                // GROUP_CONCAT(DISTINCT) and the liquidation count through COUNT(DISTINCT).
                // BrojStete joins OznakaStete and Slovo with no gap, then adds Broj, '/' and
                // Godina separated by spaces, giving 'AB 12 / ' followed by the year. CONCAT_WS
                // skips NULL parts. For Iznos and IznosDin, payouts of 100 at Kurs 2 and 50 at
                // Kurs 3 give 150 and 350, and 0.00 when there are none.
                Select = "O.SifraNBS, CAST(CONCAT_WS(' ',CONCAT_WS('',O.OznakaStete,S.Slovo),S.Broj,'/',S.Godina)AS CHAR) AS BrojStete, " +
                         "P.Broj AS BrojPolise, " +
                         "GROUP_CONCAT(DISTINCT PAOS.Naziv SEPARATOR ', ') AS Osiguranici, " +
                         "S.DatumStete AS DatumStete, " +
                         "S.DatumPrijave AS DatumPrijave, " +
                         "S.DatumPodnosenja AS DatumPodnosenja, " +
                         "S.DatumKompletiranja AS DatumKompletiranja, " +
                         "V.Oznaka AS Valuta, " +
                         "(SELECT COALESCE(SUM(OB2.ObrIsplata), 0.00) " + Isplate + ") AS Iznos, " +
                         "(SELECT COALESCE(SUM(OB2.ObrIsplata * OB2.Kurs), 0.00) " + Isplate + ") AS IznosDin, " +
                         "GROUP_CONCAT(DISTINCT US.Naziv SEPARATOR ', ') AS Uzrok, " +
                         "VS.Naziv AS VrstaSteteNaziv, " +
                         "GROUP_CONCAT(DISTINCT PA.Naziv, ' - ', PA.Adresa SEPARATOR ', ') AS Korisnik, " +
                         "MAX(L.Datum) AS DatumLikvidacije, " +
                         "S.DatumIsplate AS DatumIsplate, " +
                         "IST1.Datum AS StatusRedovna, " +
                         "IST2.Datum AS StatusPrigovor, " +
                         "IST3.Datum AS StatusSudska, " +
                         "IST4.Datum AS StatusZakljucena, " +
                         "GROUP_CONCAT(DISTINCT L.Regres SEPARATOR ', ') AS Regres, " +
                         "CONCAT('Broj likvidacija: ', COUNT(DISTINCT L.Likvidacija)) AS Napomena " +
                         "FROM o_Steta S " +
                         "LEFT JOIN o_Polisa P ON S.Polisa = P.Polisa " +
                         "LEFT JOIN o_Osiguranje O ON S.Osiguranje = O.Osiguranje " +
                         "LEFT JOIN o_Osiguranici OS ON P.Polisa = OS.Polisa " +
                         "LEFT JOIN Partner PAOS ON OS.Partner = PAOS.Partner " +
                         "LEFT JOIN o_Valuta V ON S.Valuta = V.Valuta " +
                         "LEFT JOIN o_Likvidacija L ON S.Steta = L.Steta " +
                         "LEFT JOIN o_StetaUzroci SU ON S.Steta = SU.Steta " +
                         "LEFT JOIN o_UzrokStete US ON SU.UzrokStete = US.UzrokStete " +
                         "LEFT JOIN o_VrstaStete VS ON S.Vrsta = VS.Vrsta " +
                         "LEFT JOIN Partner PA ON S.Partner = PA.Partner " +
                         "LEFT JOIN o_IstorijaStatusa IST1 ON S.Steta = IST1.Steta AND IST1.Status = 1 " +
                         "LEFT JOIN o_IstorijaStatusa IST2 ON S.Steta = IST2.Steta AND IST2.Status = 2 " +
                         "LEFT JOIN o_IstorijaStatusa IST3 ON S.Steta = IST3.Steta AND IST3.Status = 3 " +
                         "LEFT JOIN o_IstorijaStatusa IST4 ON S.Steta = IST4.Steta AND IST4.Status = 4 ";
                // In a UNION the first branch names the columns, so the label column is called
                // Rezervisane for every row and holds 'REZERVISANE', 'REAKTIVIRANE' or 'AKTIVNE'.
                // Because the label differs, UNION DISTINCT never merges rows from different
                // branches. A claim that is reserved, reactivated and reported in the same year
                // therefore appears once per label. The REZERVISANE test matches D.DatumIzdavanja
                // exactly, so documents issued on any other day do not count.
                sQLTekst = sQLTekst +
                           "SELECT 'REZERVISANE' AS Rezervisane, " + Select + "WHERE S.Steta IN " +
                                                                    "(SELECT DISTINCT DS.Steta FROM o_Dokument D, o_DokumentStavka DS " +
                                                                    "WHERE D.Dokument = DS.Dokument " +
                                                                    "AND D.DatumIzdavanja = " + DatumZavrsetkaPrethodneGodine + ") " +
                                                                    "AND S.Osiguranje = " + UNavodnicima(Osiguranje) + " " +
                                                                    "AND S.Reaktiviran = false " +
                                                                    "GROUP BY S.Steta " +

                           "UNION DISTINCT " +

                           "SELECT 'REAKTIVIRANE' AS Reaktivirane, " + Select + "WHERE S.Reaktiviran = True AND S.Osiguranje = " + UNavodnicima(Osiguranje) +
                           " AND YEAR(S.DatumReaktivacije) =  " + GodinaPregled + " GROUP BY S.Steta " +

                           "UNION DISTINCT " +

                           "SELECT 'AKTIVNE' AS Aktivne, " + Select + "WHERE S.Osiguranje = " + UNavodnicima(Osiguranje) + " AND S.DatumPrijave >= " +
                           DatumPocetkaGodine + "AND S.DatumPrijave <= " + DatumZavrsetkaGodine + " GROUP BY S.Steta";
                return sQLTekst;
            }
            /// <summary>
            /// Same three-branch book across all Osiguranje values. Here the REZERVISANE branch
            /// also keeps reactivated claims.
            /// </summary>
            public static string KnjigaStetaPregled(int GodinaPregled)
            {
                string sQLTekst = "";
                string DatumPocetkaGodine = "'" + GodinaPregled.ToString() + "-01-01'";
                string DatumZavrsetkaGodine = "'" + GodinaPregled.ToString() + "-12-31'";
                string DatumZavrsetkaPrethodneGodine = "'" + Convert.ToString(GodinaPregled - 1) + "-12-31'";
                string Select;
                // For a reactivated claim reported in a year other than GodinaPregled, BrojStete
                // gets a further '/' plus the last two digits of the reactivation year. Otherwise
                // it has the same form as in the filtered overload. The CASE sits in the shared
                // Select, so it applies in all three branches, not only in REAKTIVIRANE.
                Select = "O.SifraNBS, (CASE WHEN (S.Reaktiviran = True AND YEAR(S.DatumPrijave) != "
                    + GodinaPregled + ") THEN CAST(CONCAT_WS(' ',CONCAT_WS('',O.OznakaStete,S.Slovo),S.Broj,'/',S.Godina,'/',RIGHT(YEAR(S.DatumReaktivacije),2))AS CHAR) " +
                       "ELSE CAST(CONCAT_WS(' ',CONCAT_WS('',O.OznakaStete,S.Slovo),S.Broj,'/',S.Godina)AS CHAR) END) AS BrojStete, " +
                         "P.Broj AS BrojPolise, " +
                         "GROUP_CONCAT(DISTINCT PAOS.Naziv SEPARATOR ', ') AS Osiguranici, " +
                         "S.DatumStete AS DatumStete, " +
                         "S.DatumPrijave AS DatumPrijave, " +
                         "S.DatumPodnosenja AS DatumPodnosenja, " +
                         "S.DatumKompletiranja AS DatumKompletiranja, " +
                         "V.Oznaka AS Valuta, " +
                         "(SELECT COALESCE(SUM(OB2.ObrIsplata), 0.00) " + Isplate + ") AS Iznos, " +
                         "(SELECT COALESCE(SUM(OB2.ObrIsplata * OB2.Kurs), 0.00) " + Isplate + ") AS IznosDin, " +
                         "GROUP_CONCAT(DISTINCT US.Naziv SEPARATOR ', ') AS Uzrok, " +
                         "VS.Naziv AS VrstaSteteNaziv, " +
                         "GROUP_CONCAT(DISTINCT PA.Naziv, ' - ', PA.Adresa SEPARATOR ', ') AS Korisnik, " +
                         "MAX(L.Datum) AS DatumLikvidacije, " +
                         "S.DatumIsplate AS DatumIsplate, " +
                         "IST1.Datum AS StatusRedovna, " +
                         "IST2.Datum AS StatusPrigovor, " +
                         "IST3.Datum AS StatusSudska, " +
                         "IST4.Datum AS StatusZakljucena, " +
                         "GROUP_CONCAT(DISTINCT L.Regres SEPARATOR ', ') AS Regres, " +
                         "CONCAT('Broj likvidacija: ', COUNT(DISTINCT L.Likvidacija)) AS Napomena " +
                         "FROM o_Steta S " +
                         "LEFT JOIN o_Polisa P ON S.Polisa = P.Polisa " +
                         "LEFT JOIN o_Osiguranje O ON S.Osiguranje = O.Osiguranje " +
                         "LEFT JOIN o_Osiguranici OS ON P.Polisa = OS.Polisa " +
                         "LEFT JOIN Partner PAOS ON OS.Partner = PAOS.Partner " +
                         "LEFT JOIN o_Valuta V ON S.Valuta = V.Valuta " +
                         "LEFT JOIN o_Likvidacija L ON S.Steta = L.Steta " +
                         "LEFT JOIN o_StetaUzroci SU ON S.Steta = SU.Steta " +
                         "LEFT JOIN o_UzrokStete US ON SU.UzrokStete = US.UzrokStete " +
                         "LEFT JOIN o_VrstaStete VS ON S.Vrsta = VS.Vrsta " +
                         "LEFT JOIN Partner PA ON S.Partner = PA.Partner " +
                         "LEFT JOIN o_IstorijaStatusa IST1 ON S.Steta = IST1.Steta AND IST1.Status = 1 " +
                         "LEFT JOIN o_IstorijaStatusa IST2 ON S.Steta = IST2.Steta AND IST2.Status = 2 " +
                         "LEFT JOIN o_IstorijaStatusa IST3 ON S.Steta = IST3.Steta AND IST3.Status = 3 " +
                         "LEFT JOIN o_IstorijaStatusa IST4 ON S.Steta = IST4.Steta AND IST4.Status = 4 ";

                // Same branch order and labels as the filtered overload, so the first column is
                // again named Rezervisane on every row.
                sQLTekst = sQLTekst +
                           "SELECT 'REZERVISANE' AS Rezervisane, " + Select + "WHERE S.Steta IN " +
                                                                    "(SELECT DISTINCT DS.Steta FROM o_Dokument D, o_DokumentStavka DS " +
                                                                    "WHERE D.Dokument = DS.Dokument " +
                                                                    "AND D.DatumIzdavanja = " + DatumZavrsetkaPrethodneGodine + ") " +
                                                                    "GROUP BY S.Steta " +

                           "UNION DISTINCT " +

                           "SELECT 'REAKTIVIRANE' AS Reaktivirane, " + Select + "WHERE S.Reaktiviran = True AND YEAR(S.DatumReaktivacije) =  " + GodinaPregled +
                           " GROUP BY S.Steta " +

                           "UNION DISTINCT " +

                           "SELECT 'AKTIVNE' AS Aktivne, " + Select + "WHERE S.DatumPrijave >= " +
                           DatumPocetkaGodine + "AND S.DatumPrijave <= " + DatumZavrsetkaGodine + " GROUP BY S.Steta";
                return sQLTekst;
            }
        }

        /// <summary>
        /// Queries for bordero reports: exchange rates on one date, and per-policy premium figures
        /// split by the O.Reosiguranje flag.
        /// </summary>
        public class Bordero
        {
            /// <summary>
            /// Returns each o_kursnalista row dated exactly Datum, with the currency's Naziv and
            /// Oznaka. The INNER JOIN drops rates whose Valuta has no o_Valuta row. Datum is
            /// escaped and quoted inline, just as UNavodnicima does, so it must be text MySQL can
            /// compare with KL.Datum. A null Datum becomes ''.
            /// </summary>
            public static string ValuteZaBorderoNaDatum(string Datum)
            {
                string sQLTekst = "";
                sQLTekst = "SELECT KL.Valuta AS Valuta, KL.SrednjiKurs AS SrednjiKurs, V.Naziv AS Naziv, V.Oznaka AS Oznaka FROM o_kursnalista KL " +
                                  "INNER JOIN o_Valuta V ON KL.Valuta = V.Valuta " +
                                  "WHERE KL.Datum = '" + (Datum == null ? null : MySqlHelper.EscapeString(Datum)) + "'";
                return sQLTekst;
            }
            /// <summary>
            /// Gives one row per policy, leaving out policies with Storniran set. The policy's
            /// period, both ends included, must contain DatumIzradePregleda. The row sums the
            /// o_Bordero premiums of the policy's o_Osiguravac rows, and LEFT JOIN with IF(IS NULL)
            /// makes a policy without bordero rows sum to 0 rather than be dropped. The two
            /// percentages are multiplied, hence the division by 10000. With one insurer row, a sum
            /// of 1000 with technical rates 50 and 40 and overhead rates 20 and 10 gives
            /// PrenosnaTehPremija 200, PrenosniRezijDodatak 20, and 220 in PrenetoPoBorderou and
            /// OdTogaPrenosno.
            /// </summary>
            public static string PregledPrenosnihPremijaSAOS_REOS(string DatumIzradePregleda, bool Saosiguranje)
            {
                string sQLTekst = "";
                string datum = DatumIzradePregleda == null ? null : MySqlHelper.EscapeString(DatumIzradePregleda);
                sQLTekst = "SELECT O.BrojDana AS BrojDana, OS.SifraNBS, P.Polisa AS SifPolise, P.Broj AS BrojPolise, SUM(IF(B.Premija IS NULL, 0, B.Premija)) AS BorderoPremija, OS.Osiguranje AS SifVrstaOsiguranja, OS.Naziv AS NazivVrsteOsiguranja, " +
                                 "DATE_FORMAT(P.DatumPocetka, '%d.%m.%Y') AS DatumPocetka, DATE_FORMAT(P.DatumZavrsetka, '%d.%m.%Y') AS DatumZavrsetka, " +
                                 "SUM(IF(B.Premija IS NULL, 0, B.Premija)) * 1/10000 * (P.TehnickaPremijaProc * O.TehnickaPremijaProc + P.RezijskiDodatakProc * O.RezijskiDodatakProc) AS PrenetoPoBorderou, " +
                                 "SUM(IF(B.Premija IS NULL, 0, B.Premija)) * 1/10000 * (P.TehnickaPremijaProc * O.TehnickaPremijaProc + P.RezijskiDodatakProc * O.RezijskiDodatakProc) AS OdTogaPrenosno, " +
                                 "SUM(IF(B.Premija IS NULL, 0, B.Premija)) * 1/10000 * P.TehnickaPremijaProc * O.TehnickaPremijaProc AS PrenosnaTehPremija, " +
                                 "SUM(IF(B.Premija IS NULL, 0, B.Premija)) * 1/10000 * P.RezijskiDodatakProc * O.RezijskiDodatakProc AS PrenosniRezijDodatak " +
                                 "FROM o_Polisa P " +
                                 "INNER JOIN o_Osiguravac O ON P.Polisa = O.Polisa " +
                                 "INNER JOIN o_Osiguranje OS ON P.Osiguranje = OS.Osiguranje " +
                                 "LEFT JOIN o_Bordero B ON B.Osiguravac = O.Osiguravac ";
                // When Saosiguranje is true, rows whose Reosiguranje is not TRUE are kept; when it
                // is false, rows with TRUE are kept. A row whose Reosiguranje is NULL passes
                // neither comparison and is left out of both reports.
                if (Saosiguranje) { sQLTekst = sQLTekst + "WHERE O.Reosiguranje <> TRUE AND '" + datum + "' "; }
                else { sQLTekst = sQLTekst + "WHERE O.Reosiguranje = TRUE AND '" + datum + "' "; }
                // The quoted date opened above is the left side of this BETWEEN. ORDER BY sorts
                // the policies by the Naziv of their Osiguranje.
                sQLTekst = sQLTekst + "BETWEEN P.DatumPocetka AND P.DatumZavrsetka AND P.Storniran = 0 " +
                                "GROUP BY P.Polisa ORDER BY OS.Naziv";
                return sQLTekst;
            }
        }

        public class Polise
        {
            /// <summary>
            /// Selects every o_dokument row linked to the policy. An empty result means no document
            /// references it.
            /// </summary>
            public static string DaLiJeNaPolisuVezanDokument(string IDPolise)
            {
                string sQLTekst = "";
                sQLTekst = "SELECT * FROM o_dokument o WHERE Polisa = " + UNavodnicima(IDPolise);
                return sQLTekst;
            }
            /// <summary>
            /// Lists a policy's documents in two halves joined by UNION. Documents with a partner
            /// get NazivPartnera as '[SIFRA] NAZIV', so SIFRA P1 and NAZIV X give '[P1] X', which
            /// is NULL if either part is NULL. Documents with a NULL partner get an empty name, so
            /// they still appear even though the first half's join drops them. UNION removes
            /// duplicates, so two documents equal in BROJ, name, date and STORNIRAN show as one
            /// row. BrojPolise carries the document's BROJ.
            /// </summary>
            public static string DokumetniVezaniNaPolisu(string IDPolisa)
            {
                string sQLTekst = "";
                sQLTekst = sQLTekst + "SELECT ";
                sQLTekst = sQLTekst + "A.BROJ AS BrojPolise,";
                sQLTekst = sQLTekst + "TRIM(CAST(CONCAT('[',B.SIFRA,'] ',B.NAZIV) AS CHAR)) AS NazivPartnera,";
                sQLTekst = sQLTekst + "A.DATUMIZDAVANJA AS DatumIzdavanja,";
                sQLTekst = sQLTekst + "A.STORNIRAN AS STORNIRAN";
                sQLTekst = sQLTekst + " FROM ";
                sQLTekst = sQLTekst + "O_DOKUMENT A,";
                sQLTekst = sQLTekst + "PARTNER B";
                sQLTekst = sQLTekst + " WHERE ";
                sQLTekst = sQLTekst + "A.POLISA = ";
                sQLTekst = sQLTekst + UNavodnicima(IDPolisa);
                sQLTekst = sQLTekst + " AND ";
                sQLTekst = sQLTekst + "(NOT (A.PARTNER IS NULL))";
                sQLTekst = sQLTekst + " AND ";
                sQLTekst = sQLTekst + "B.PARTNER = A.PARTNER";
                sQLTekst = sQLTekst + " UNION ";
                sQLTekst = sQLTekst + "SELECT ";
                sQLTekst = sQLTekst + "A.BROJ AS BrojPolise,";
                sQLTekst = sQLTekst + "TRIM(CAST('' AS CHAR)) AS NazivPartnera,";
                sQLTekst = sQLTekst + "A.DATUMIZDAVANJA AS DatumIzdavanja,";
                sQLTekst = sQLTekst + "A.STORNIRAN AS STORNIRAN";
                sQLTekst = sQLTekst + " FROM ";
                sQLTekst = sQLTekst + "O_DOKUMENT A";
                sQLTekst = sQLTekst + " WHERE ";
                sQLTekst = sQLTekst + "A.POLISA = ";
                sQLTekst = sQLTekst + UNavodnicima(IDPolisa);
                sQLTekst = sQLTekst + " AND ";
                sQLTekst = sQLTekst + "(A.PARTNER IS NULL)";
                return sQLTekst;
            }
        }
    }
}
