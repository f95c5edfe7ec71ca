/*
 * Maps the link table between a Likvidacija and a UslovOsiguranja, keyed by both columns together.
 */
using DBPersistance;

namespace Osiguranje
{
    class LikvidacijaUslov : DbObject
    {
        public LikvidacijaUslov()
        {
            table = "o_LikvidacijaUslovi";

            fields.Add("Likvidacija", null);
            fields.Add("UslovOsiguranja", null);

            keys.Add("1", "Likvidacija");
            keys.Add("2", "UslovOsiguranja");
        }

        public static bool Delete(int idLikvidacije)
        {
            // Removes every link of one liquidation at once and returns the result of Execute.
            return DbSelect.Execute("DELETE FROM o_LikvidacijaUslovi WHERE Likvidacija = " + idLikvidacije);
        }
    }
}
