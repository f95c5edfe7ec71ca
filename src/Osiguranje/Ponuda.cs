/*
 * Maps insurance offers in o_Ponuda and numbers them per year.
 */
using System.Data;
using DBPersistance;

namespace Osiguranje
{
    public class Ponuda : DbObject
    {
        public Ponuda()
            : base()
        {
            table = "o_Ponuda";

            fields.Add("Ponuda", null);
            fields.Add("Partner", null);
            fields.Add("Osiguranje", null);
            fields.Add("Broj", null);
            fields.Add("Godina", null);
            fields.Add("DatumSlanja", null);
            fields.Add("DatumOdgovora", null);
            fields.Add("Arhiviran", null);

            keys.Add("auto", "Ponuda");
        }

        /// <summary>
        /// Godina is the last two characters of the current year, and Broj is that year's MAX(Broj)
        /// plus one, or 1 when MAX returns NULL because the year has no offers yet. So after offer
        /// 41 the next is 42, and numbering restarts at 1 each year.
        /// </summary>
        public void AutoSifra()
        {
            string godina = System.DateTime.Today.Year.ToString().Substring(2);

            DataTable tabela = DbSelect.Select("SELECT MAX(Broj) FROM o_Ponuda WHERE Godina = '" + godina + "'", "");

            long broj = 0;
            if (tabela.Rows[0][0] != System.DBNull.Value)
                broj = long.Parse(tabela.Rows[0][0].ToString());
            broj++;
            SetValue("Broj", broj);
            SetValue("Godina", godina);
        }
    }
}
