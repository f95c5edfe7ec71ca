/*
 * Maps o_Obracun calculation rows that belong to a Likvidacija; beside the base amounts, the
 * Obr-prefixed columns hold a second set of amounts together with ObrValuta and Kurs.
 */
using System.Data;
using DBPersistance;

namespace Osiguranje
{
    public class Obracun : DbObject
    {
        public Obracun()
        {
            table = "o_Obracun";

            fields.Add("Obracun", null);
            fields.Add("Likvidacija", null);
            fields.Add("TekstSume", null);
            fields.Add("Suma", null);
            fields.Add("Osnov", null);
            fields.Add("Iznos", null);
            fields.Add("Amortizacija", null);
            fields.Add("Spaseno", null);
            fields.Add("Ostalo", null);
            fields.Add("Fransiza", null);
            fields.Add("Akontacija", null);
            fields.Add("Isplata", null);
            fields.Add("Valuta", null);
            // This is the column that Likvidacija.SumaLikvidacija adds up across the liquidations
            // of one Steta.
            fields.Add("ObrIsplata", null);
            fields.Add("ObrValuta", null);
            fields.Add("Kurs", null);
            fields.Add("ObrSuma", null);
            fields.Add("ObrIznos", null);
            fields.Add("ObrAmortizacija", null);
            fields.Add("ObrSpaseno", null);
            fields.Add("ObrOstalo", null);
            fields.Add("ObrFransiza", null);
            fields.Add("ObrAkontacija", null);
            fields.Add("TekstObracuna", null);

            keys.Add("auto", "Obracun");

        }

        public DataTable ObracunNaOsnovuLikvidacije(int likvidacija)
        {
            // Returns only the Obracun ids of one liquidation, in a table named Obracuni, not
            // loaded objects.
            DataTable dt = DbSelect.Select("SELECT Obracun FROM o_Obracun WHERE Likvidacija = " + likvidacija, "Obracuni");
            return dt;
        }
    }
}
