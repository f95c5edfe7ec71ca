/*
 * Maps o_istrazivac rows and adds static helpers that build SQL from string arguments, passing
 * each through Escape before quoting it: one looks up a partner id by its code, the other deletes
 * a policy's rows from o_polisaklinickaistrazivaci.
 */
using System;
using DBPersistance;

namespace Osiguranje
{
    public class Istrazivac : DbObject
    {
        public Istrazivac()
        {
            table = "o_istrazivac";
            fields.Add("IDIstrazivac", null);
            fields.Add("ImePrezime", null);
            fields.Add("NazivInstitucije", null);
            fields.Add("Adresa", null);
            fields.Add("Grad", null);
            fields.Add("Drzava", null);
            keys.Add("auto", "IDIstrazivac");
        }

        private static string Escape(string vrednost)
        {
            // A null argument stays null, and concatenating null into the query gives an empty
            // quoted literal ''.
            if (vrednost == null)
                return null;
            return vrednost.Replace("\\", "\\\\").Replace("'", "''");
        }

        public static string nadjiPartneraPrekoSifre(string sifra)
        {
            string partner = "";
            string sql = "SELECT Partner FROM partner WHERE Sifra = '" + Escape(sifra) + "'";
            // ExecuteScalar returns null when no partner matches, which gives an empty result.
            partner = (DbSelect.ExecuteScalar(sql) ?? "").ToString();

            return partner;
        }

        public static void brisanjeIstrazivaca(string polisa)
        {
            string sql = "DELETE FROM o_polisaklinickaistrazivaci WHERE Polisa = '" + Escape(polisa) + "'";
            DbSelect.Execute(sql);
        }
    }
}
