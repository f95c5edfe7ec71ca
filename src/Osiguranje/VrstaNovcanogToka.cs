/*
 * Maps o_VrstaNovcanogToka rows (Sifra, Naziv, Neutralno) and offers two static lookups that
 * return a row's key as text, or null when no row matches.
 */
using System.Linq;
using MySql.Data.MySqlClient;

namespace Osiguranje
{
    public class VrstaNovcanogToka : DBPersistance.DbObject
    {
        public VrstaNovcanogToka()
        {
            table = "o_VrstaNovcanogToka";
            fields.Add("VrstaNovcanogToka", null);
            fields.Add("Sifra", null);
            fields.Add("Naziv", null);
            fields.Add("Neutralno", null);


            keys.Add("auto", "VrstaNovcanogToka");
        }
        public static string Neutralna()
        {
            System.Data.DataTable k = DBPersistance.DbSelect.Select(
                "SELECT VrstaNovcanogToka FROM o_VrstaNovcanogToka WHERE Neutralno = TRUE", "");
            // With several rows marked Neutralno, this returns whichever row the unordered select
            // gives first.
            if (k.Rows.Count > 0) return k.Rows[0][0].ToString(); else return null;
        }
        public static string IdNovcanogToka(string sifra)
        {
            // The code is escaped and quoted, and a null sifra becomes an empty-string literal.
            object result = DBPersistance.DbSelect.ExecuteScalar("SELECT VrstaNovcanogToka FROM o_VrstaNovcanogToka WHERE Sifra = '" + (sifra == null ? null : MySqlHelper.EscapeString(sifra)) + "'");

            return result == null ? null : result.ToString();

        }


    }
}
