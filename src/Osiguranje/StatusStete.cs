/*
 * Maps table o_StatusStete with fields Status and Naziv, keyed on Status.
 */
namespace Osiguranje
{
    public class StatusStete : DBPersistance.DbObject
    {
        public StatusStete()
        {
            table = "o_StatusStete";
            fields.Add("Status", null);
            fields.Add("Naziv", null);
            keys.Add("auto", "Status");
        }
    }
}
