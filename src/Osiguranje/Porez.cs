/*
 * Maps tax rates in table Porez and looks up the ids of two particular rates.
 */
using System.Data;
using DBPersistance;

namespace Osiguranje
{
    public class Porez : DbObject
    {
        public Porez()
            : base()
        {
            table = "Porez";

            fields.Add("Porez", null);
            fields.Add("Naziv", null);
            fields.Add("PNP", null);
            fields.Add("PorezVrsta", null);

            keys.Add("auto", "Porez");
        }

        /// <summary>
        /// Returns the id, as text, of the first rate whose PNP is '0.00', or null when none
        /// exists; Polisa puts it on unearned premium items.
        /// </summary>
        public static string NultaStopa()
        {
            DataTable tabela = DbSelect.Select("SELECT Porez FROM Porez WHERE PNP = '0.00'", "");
            if (tabela.Rows.Count > 0)
                return tabela.Rows[0][0].ToString();
            return null;
        }

        /// <summary>
        /// Same lookup, for the first rate whose PorezVrsta is 2.
        /// </summary>
        public static string PodrazumevanaStopa()
        {
            DataTable tabela = DbSelect.Select("SELECT Porez FROM Porez WHERE PorezVrsta = 2", "");
            if (tabela.Rows.Count > 0)
                return tabela.Rows[0][0].ToString();
            return null;
        }
    }
}
