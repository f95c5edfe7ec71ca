/*
 * Maps o_Likvidacija rows, each tied to a Steta, and adds a per-Steta sequence number and the
 * total ObrIsplata of the other liquidations of that Steta through o_Obracun.
 */
using System;
using DBPersistance;
using System.Data;

namespace Osiguranje
{
    public class Likvidacija : DbObject
    {
        public Likvidacija()
        {
            table = "o_Likvidacija";

            fields.Add("Likvidacija", null);
            fields.Add("Steta", null);
            fields.Add("Broj", null);
            fields.Add("UsloviOsiguranja", null);
            fields.Add("Datum", null);
            fields.Add("TekstLikvidacije1", null);
            fields.Add("TekstLikvidacije2", null);
            fields.Add("Regres", null);

            keys.Add("auto", "Likvidacija");
        }

        public void AutoSifra()
        {
            // The next Broj is one past the highest for the same Steta: numbers 1, 2 and 3 give 4,
            // and a Steta with none gets DBNull from MAX, so 1.
            DataTable dt = DbSelect.Select("SELECT MAX(Broj) FROM o_Likvidacija WHERE Steta = " + GetValue("Steta"), "");
            long br = 0;
            if (dt.Rows[0][0] != DBNull.Value)
                br = long.Parse(dt.Rows[0][0].ToString());
            br++;
            SetValue("Broj", br);
        }

        public double SumaLikvidacija()
        {
            // Excludes this liquidation's own id, so the total covers only the other liquidations
            // of the Steta; with no rows the DBNull result is returned as 0.
            object o = DbSelect.ExecuteScalar("SELECT SUM(O.ObrIsplata) FROM o_Likvidacija L, o_Obracun O WHERE L.Likvidacija = O.Likvidacija " +
                " AND L.Steta = " + GetValue("Steta").ToString() + " AND L.Likvidacija <> " + GetValue("Likvidacija"));
           
            if (o == null || o.Equals(DBNull.Value))
                return 0;
            return double.Parse(o.ToString());
        }
    }
}
