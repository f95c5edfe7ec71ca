/*
 * Maps a policy's instalment plan in o_polisarate (number of instalments, interval and first
 * instalment date), keyed by Polisa alone.
 */
using DBPersistance;

namespace Osiguranje
{
    public class PolisaRate : DbObject
    {
        public PolisaRate()
            : base()
        {
            table = "o_polisarate";

            fields.Add("Polisa", null);
            fields.Add("BrojRata", null);
            fields.Add("IntervalRate", null);
            fields.Add("DatumPrveRate", null);

            keys.Add("Polisa", "Polisa");
        }
    }
}
