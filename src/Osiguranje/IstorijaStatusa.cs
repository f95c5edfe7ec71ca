/*
 * Maps o_IstorijaStatusa rows that pair a Status with a Steta and a Datum, identified by the two
 * columns together.
 */
using DBPersistance;

namespace Osiguranje
{
    class IstorijaStatusa : DbObject
    {
        public IstorijaStatusa()
        {
            table = "o_IstorijaStatusa";

            fields.Add("Status", null);
            fields.Add("Steta", null);
            fields.Add("Datum", null);

            keys.Add("1", "Status");
            keys.Add("2", "Steta");
        }
    }
}
