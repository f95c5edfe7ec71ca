/*
 * Maps o_StetaUzroci rows, each linking one Steta to one UzrokStete, keyed on both columns. Delete
 * removes every cause link of one claim with a single statement.
 */
namespace Osiguranje
{
    public class StetaUzrok : DBPersistance.DbObject
    {
        public StetaUzrok()
        {
            table = "o_StetaUzroci";
            fields.Add("Steta", null);
            fields.Add("UzrokStete", null);

            keys.Add("1", "Steta");
            keys.Add("2", "UzrokStete");

        }

        public static bool Delete(int idStete)
        {
            return DBPersistance.DbSelect.Execute
                ("DELETE FROM o_StetaUzroci WHERE Steta = " + idStete);
        }

    }
}
