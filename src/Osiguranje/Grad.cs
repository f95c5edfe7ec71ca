/*
 * Maps the Grad table, whose rows form a hierarchy through Nad_Grad, and answers questions about a
 * place by walking that chain upward, one query per level, until the parent is null or DBNull.
 */
using System;
using DBPersistance;
using System.Data;

namespace Osiguranje
{
    public class Grad : DbObject
    {
        public Grad()
        {
            table = "Grad";

            fields.Add("Grad", null);
            fields.Add("Nad_Grad", null);
            fields.Add("Naziv", null);
            fields.Add("PTTBroj", null);
            fields.Add("Upisao", null);
            fields.Add("Domace", null);

            keys.Add("auto", "Grad");
        }

        public bool Zakucano()
        {
            // Checks this row's own flag only, while Domaci also accepts a flagged ancestor.
            DataTable dt = DbSelect.Select("SELECT Domace FROM Grad WHERE Grad = " + GetValue("Grad").ToString(), "");
            if (dt.Rows.Count > 0)
                return Bool.Parse(dt.Rows[0][0]);
            return false;
        }

        public static string Podrazumevano()
        {
            // MAX always gives one row, so when no row is flagged the value is DBNull and the
            // returned string is empty.
            DataTable dt = DbSelect.Select("SELECT MAX(Grad) FROM Grad WHERE Domace = TRUE", "");
            if (dt.Rows.Count > 0)
                return dt.Rows[0][0].ToString();
            return "";
        }

        public static bool Domaci(object idGrada)
        {
            if (idGrada == null || idGrada.Equals(DBNull.Value))
                return false;

            DataTable dt = DbSelect.Select("SELECT Nad_Grad,Domace FROM Grad WHERE Grad = " + Convert.ToInt64(idGrada), "");
            if (dt.Rows.Count > 0)
                return Bool.Parse(dt.Rows[0]["Domace"]) || Domaci(dt.Rows[0]["Nad_Grad"]);
            return false;
        }

        public static string PunaAdresa(object idGrada)
        {
            string res = PunaAdresaPopuna(idGrada);

            // Drops the comma and space left after the last level: "11000 A, B, " becomes "11000
            // A, B".
            if (res != "")
                res = res.Substring(0, res.Length - 2);
            return res;
        }

        private static string PunaAdresaPopuna(object idGrada)
        {
            if (idGrada == null || idGrada.Equals(DBNull.Value))
                return "";

            DataTable dt = DbSelect.Select("SELECT Nad_Grad,PTTBroj,Naziv FROM Grad WHERE Grad = " + Convert.ToInt64(idGrada), "");
            if (dt.Rows.Count > 0)
            {
                string s = dt.Rows[0]["PTTBroj"].ToString() + " " + dt.Rows[0]["Naziv"].ToString() + ", ";

                // TrimStart removes the leading space when a level has no postal number, so such a
                // level adds "B, " rather than " B, ".
                return s.TrimStart() + PunaAdresaPopuna(dt.Rows[0]["Nad_Grad"]);
            }
            return "";
        }
    }
}
