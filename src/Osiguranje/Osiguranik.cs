/*
 * Maps the link between a policy and a partner in o_Osiguranici, keyed by both columns.
 */
using System;
using DBPersistance;

namespace Osiguranje
{
    public class Osiguranik : DbObject
    {
        public Osiguranik()
        {
            table = "o_Osiguranici";

            fields.Add("Polisa", null);
            fields.Add("Partner", null);

            keys.Add("1", "Polisa");
            keys.Add("2", "Partner");
        }

        public static bool BrisanjeOsiguranika(string idPolise)
        {
            // Doubles backslashes and single quotes so the id fits the quoted literal; a null id
            // becomes an empty literal.
            string polisa = idPolise == null ? null : idPolise.Replace("\\", "\\\\").Replace("'", "''");
            return DbSelect.Execute("DELETE FROM o_Osiguranici WHERE Polisa = '" + polisa + "'");
        }
    }
}
