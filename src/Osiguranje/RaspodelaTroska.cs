/*
 * Splits a document's amount across cost centres in o_RaspodelaTroska, one row per cost centre and
 * document, and can delete a document's whole split.
 */
using DBPersistance;

namespace Osiguranje
{
    public class RaspodelaTroska : DbObject
    {
        public RaspodelaTroska()
            : base()
        {
            table = "o_RaspodelaTroska";

            fields.Add("MestoTroska", null);
            fields.Add("Dokument", null);
            fields.Add("Iznos", null);
            fields.Add("IznosProc", null);

            keys.Add("1", "MestoTroska");
            keys.Add("2", "Dokument");
        }

        /// <summary>
        /// Returns false without running a query when the id is not a whole number; otherwise it
        /// deletes every row of that document and returns the result of Execute.
        /// </summary>
        public static bool BrisanjeRaspodele(string idDokumenta)
        {
            long idDok;
            if (!long.TryParse(idDokumenta, out idDok))
                return false;
            return DbSelect.Execute("DELETE FROM o_RaspodelaTroska WHERE Dokument = " + idDok);
        }
    }
}
