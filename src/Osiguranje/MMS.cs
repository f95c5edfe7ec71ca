/*
 * Maps one o_MMS row per policy, keyed by Polisa alone, holding a title, two named value rows, a
 * note, a date, three commission members, a sum, and MMS and Samopridrzaj values each with a
 * percentage field.
 */
using DBPersistance;

namespace Osiguranje
{
    class MMS : DbObject
    {
        public MMS()
        {
            table = "o_MMS";

            fields.Add("Polisa", null);
            fields.Add("Naslov", null);
            fields.Add("NazivReda1", null);
            fields.Add("VrednostReda1", null);
            fields.Add("NazivReda2", null);
            fields.Add("VrednostReda2", null);
            fields.Add("Napomena", null);
            fields.Add("Datum", null);
            fields.Add("ClanKomisije1", null);
            fields.Add("ClanKomisije2", null);
            fields.Add("ClanKomisije3", null);
            fields.Add("SumaOsiguranja", null);
            fields.Add("MMS", null);
            fields.Add("MMSProc", null);
            fields.Add("Samopridrzaj", null);
            fields.Add("SamopridrzajProc", null);

            keys.Add("1", "Polisa");
        }
    }
}
