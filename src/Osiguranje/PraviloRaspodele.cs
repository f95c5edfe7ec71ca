/*
 * Maps an allocation rate per cost centre in o_PravilaRaspodele, keyed by MestoTroska.
 */
using DBPersistance;

namespace Osiguranje
{
    public class PraviloRaspodele : DbObject
    {
        public PraviloRaspodele()
            : base()
        {
            table = "o_PravilaRaspodele";

            fields.Add("MestoTroska", null);
            fields.Add("Stopa", null);

            keys.Add("1", "MestoTroska");
        }
    }
}
