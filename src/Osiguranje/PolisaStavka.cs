/*
 * Maps policy line items in o_PolisaStavka, keyed by PolisaStavka, and can load an item of a given
 * policy.
 */
using DBPersistance;

namespace Osiguranje
{
    public class PolisaStavka : DbObject
    {
        public PolisaStavka()
            : base()
        {
            table = "o_PolisaStavka";

            fields.Add("PolisaStavka", null);
            fields.Add("Polisa", null);
            fields.Add("Opis", null);
            fields.Add("Tarifa", null);
            fields.Add("TarifnaGrupa", null);
            fields.Add("UcesceSteta", "0.00");
            fields.Add("DoplPopust", 0);
            fields.Add("SumaOsiguranja", null);
            fields.Add("PremijskaStopa", null);
            fields.Add("Premija", null);
            fields.Add("T_SumaOsiguranja", null);
            fields.Add("T_PremijskaStopa", null);
            fields.Add("T_Premija", null);

            keys.Add("auto", "PolisaStavka");
        }

        /// <summary>
        /// Puts one PolisaStavka id of the policy into the key and then runs the base Load; LIMIT 1
        /// without ORDER BY leaves the choice to the database when a policy has several items.
        /// </summary>
        public bool Load(int idPolise)
        {
            SetValue("PolisaStavka", DbSelect.ExecuteScalar("SELECT PolisaStavka FROM o_PolisaStavka WHERE Polisa = " + idPolise
                + " LIMIT 1"));
            return Load();
        }
    }
}
