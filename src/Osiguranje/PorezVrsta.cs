/*
 * Maps tax kinds in table PorezVrsta, keyed by PorezVrsta, the value Porez rows carry in their
 * PorezVrsta column.
 */
using DBPersistance;

namespace Osiguranje
{
    public class PorezVrsta : DbObject
    {
        public PorezVrsta()
            : base()
        {
            table = "PorezVrsta";

            fields.Add("PorezVrsta", null);
            fields.Add("Naziv", null);
            fields.Add("Zakucano", null);

            keys.Add("auto", "PorezVrsta");
        }
    }
}
