/*
 * Joins policies to insurance conditions in o_PolisaUslovi under a Polisa plus UslovOsiguranja
 * key; the class is visible only inside its assembly.
 */
using DBPersistance;

namespace Osiguranje
{
    class PolisaUslov : DbObject
    {
        public PolisaUslov()
            : base()
        {
            table = "o_PolisaUslovi";

            fields.Add("Polisa", null);
            fields.Add("UslovOsiguranja", null);

            keys.Add("1", "Polisa");
            keys.Add("2", "UslovOsiguranja");
        }

        /// <summary>
        /// Removes every condition of the policy; the id is already an int, so no parsing is needed
        /// before it enters the SQL.
        /// </summary>
        public static bool Delete(int idPolise)
        {
            return DbSelect.Execute("DELETE FROM o_PolisaUslovi WHERE Polisa = " + idPolise);
        }
    }
}
