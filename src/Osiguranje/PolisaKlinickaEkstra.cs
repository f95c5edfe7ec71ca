/*
 * Maps extra clinical-trial details of a policy in o_polisaklinickaekstra, keyed by Polisa, and
 * can delete them by policy id.
 */
using DBPersistance;

namespace Osiguranje
{
    public class PolisaKlinickaEkstra : DbObject
    {
        public PolisaKlinickaEkstra()
            : base()
        {
            table = "o_polisaklinickaekstra";

            fields.Add("Polisa", null);
            fields.Add("NazivStudije", null);
            fields.Add("BrojProtokola", null);
            fields.Add("BrojPacijenataOd", null);
            fields.Add("BrojPacijenataDo", null);
            fields.Add("BrojFaze", null);
            fields.Add("Fransiza", null);
            fields.Add("FransProc", null);

            keys.Add("Polisa", "Polisa");
        }

        /// <summary>
        /// Returns false without running a query when the text is not a whole number, so only a
        /// parsed long reaches the SQL; otherwise returns DbSelect.Execute's result.
        /// </summary>
        public static bool brisanjeEkstra(string polisa)
        {
            long idPolise;
            if (!long.TryParse(polisa, out idPolise))
                return false;
            string sqlUpit = "DELETE FROM o_polisaklinickaekstra WHERE Polisa = " + idPolise;
            return DbSelect.Execute(sqlUpit);
        }
    }
}
