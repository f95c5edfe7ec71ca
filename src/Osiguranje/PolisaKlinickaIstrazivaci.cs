/*
 * Links policies to investigators in o_polisaistrazivaci under a two-column key and can remove all
 * links of one policy at once.
 */
using DBPersistance;

namespace Osiguranje
{
    public class PolisaKlinickaIstrazivaci : DbObject
    {
        public PolisaKlinickaIstrazivaci()
            : base()
        {
            table = "o_polisaistrazivaci";

            fields.Add("Polisa", null);
            fields.Add("IDIstrazivac", null);

            keys.Add("Polisa", "Polisa");
            keys.Add("IDIstrazivac", "IDIstrazivac");
        }

        /// <summary>
        /// A non-numeric id returns false and runs nothing; a valid one deletes every row of that
        /// policy.
        /// </summary>
        public static bool brisanjeIstrazivaca(string polisa)
        {
            long idPolise;
            if (!long.TryParse(polisa, out idPolise))
                return false;
            string sqlUpit = "DELETE FROM o_polisaistrazivaci WHERE Polisa = " + idPolise;
            return DbSelect.Execute(sqlUpit);
        }
    }
}
