/*
 * Maps o_Osiguranje insurance types, which form a tree through Nad_Osiguranje, and walks that tree
 * upward with one query per level. NadjiVrstu finds the root of a type, which IdVrste returns
 * along with its SifraNBS and Naziv, and Filter turns a type and all its ancestors into an OR
 * condition.
 */
using System;
using DBPersistance;
using System.Data;

namespace Osiguranje
{
    public class Osiguranje : DbObject
    {
        public Osiguranje()
        {
            table = "o_Osiguranje";

            fields.Add("Osiguranje", null);
            fields.Add("Nad_Osiguranje", null);
            fields.Add("Upitnik", null);
            fields.Add("SifraNBS", null);
            fields.Add("SifraOsiguranja", null);
            fields.Add("Naziv", null);
            fields.Add("MINSamopridrzaj", null);
            fields.Add("MAXSamopridrzaj", null);
            fields.Add("Oznaka", null);
            fields.Add("OznakaStete", null);
            fields.Add("TehnickaPremijaProc", null);
            fields.Add("RezijskiDodatakProc", null);
            fields.Add("Arhiviran", null);
            fields.Add("NazivEngleski", null);

            keys.Add("auto", "Osiguranje");
        }

        public static int IdVrste(int osiguranje, out string sifra, out string naziv)
        {
            int idvrste = int.Parse(NadjiVrstu(osiguranje.ToString()));
            DataTable dt = DbSelect.Select("SELECT SifraNBS, Naziv FROM o_Osiguranje WHERE Osiguranje = " + idvrste, "");
            sifra = dt.Rows[0]["SifraNBS"].ToString();
            naziv = dt.Rows[0]["Naziv"].ToString();
            return idvrste;
        }

        public static string IdVrste(int osiguranje)
        {
            return NadjiVrstu(osiguranje.ToString());
        }

        private static string NadjiVrstu(string osiguranje)
        {
            string res = DbSelect.ExecuteScalar("SELECT Nad_Osiguranje FROM o_Osiguranje WHERE Osiguranje = " + long.Parse(osiguranje)).ToString();

            // An empty parent, as a NULL column gives, marks the root, so the current id is
            // returned; otherwise the search climbs to the parent.
            if (res.Trim() == "")
                return osiguranje;

            return NadjiVrstu(res);
        }

        /// <summary>
        /// Vraca SQL filter sifri osiguranja u rekurzivnom obliku
        /// </summary>
        public static string Filter(string osiguranje)
        {
            string s = NapraviFilter(osiguranje);
            if (s != "")
                s = s.Substring(4);
            return s;
        }

        private static string NapraviFilter(string osiguranje)
        {
            if (osiguranje == null || osiguranje == "")
                return "";

            long id = long.Parse(osiguranje);

            string osnovna = DbSelect.ExecuteScalar("SELECT Nad_Osiguranje FROM o_Osiguranje WHERE Osiguranje = " + id).ToString();

            // The root's empty parent value ends the recursion through the null-or-empty check
            // above.
            return " OR Osiguranje = " + id + NapraviFilter(osnovna);
        }
    }
}
