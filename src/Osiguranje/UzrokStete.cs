/*
 * Maps o_UzrokStete rows (key plus Naziv), registering UzrokStete under the "auto" key.
 */
namespace Osiguranje
{
    public class UzrokStete : DBPersistance.DbObject
    {
        public UzrokStete()
        {
            table = "o_UzrokStete";
            fields.Add("UzrokStete", null);
            fields.Add("Naziv", null);

            keys.Add("auto", "UzrokStete");

        }
    }
}
