/*
 * Maps o_MestoTroska rows, which form a hierarchy through Nad_MestoTroska, and finds the row whose
 * Sifra equals an insurance type's SifraNBS.
 */
using System;
using DBPersistance;
using System.Data;

namespace Osiguranje
{
    public class MestoTroska : DbObject
    {
        public MestoTroska()
        {
            table = "o_MestoTroska";

            fields.Add("MestoTroska", null);
            fields.Add("Nad_MestoTroska", null);
            fields.Add("Sifra", null);
            fields.Add("Naziv", null);
            fields.Add("Komentar", null);
            fields.Add("Arhiviran", null);

            keys.Add("auto", "MestoTroska");
        }

        public static int IdMesta(object idOsiguranja)
        {
            DataTable dt = DbSelect.Select("SELECT MestoTroska FROM o_MestoTroska WHERE Sifra = (SELECT SifraNBS FROM o_Osiguranje WHERE Osiguranje = " + Convert.ToInt64(idOsiguranja) + ")", "");
            // Returns -1 when nothing matches; the cast unboxes, so the column must come back as a
            // 32-bit integer.
            if (dt.Rows.Count > 0)
                return (int)dt.Rows[0][0];
            else
                return -1;
        }
    }
}
