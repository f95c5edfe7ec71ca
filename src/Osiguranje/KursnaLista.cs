/*
 * Maps o_KursnaLista exchange-rate rows and adds a load by currency id and date: it looks up the
 * row id, stores it as the key, then calls the inherited Load.
 */
using System;
using DBPersistance;
using System.Data;

namespace Osiguranje
{
    public class KursnaLista : DbObject
    {
        public KursnaLista()
        {
            table = "o_KursnaLista";

            fields.Add("KursnaLista", null);
            fields.Add("Valuta", null);
            fields.Add("Datum", null);
            fields.Add("ProdajniKurs", null);
            fields.Add("SrednjiKurs", null);
            fields.Add("KupovniKurs", null);

            keys.Add("auto", "KursnaLista");
        }

        public bool Load(string idValute, DateTime datum)
        {
            // The escaped slashes in the format are literal, so the date is written as yyyy/MM/dd
            // whatever the culture's date separator.
            DataTable dt = DbSelect.Select("SELECT KursnaLista FROM o_KursnaLista WHERE Valuta = " + long.Parse(idValute) + " AND Datum = '" + datum.ToString("yyyy\\/MM\\/dd") + "'", "");

            if (dt.Rows.Count > 0)
                SetValue("KursnaLista", dt.Rows[0][0]);
            else
                SetValue("KursnaLista", 0);

            return Load();
        }
    }
}
