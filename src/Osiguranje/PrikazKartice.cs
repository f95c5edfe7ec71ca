/*
 * Builds an account card: a date-ordered list of documents drawn from several queries, with
 * inflow, outflow and running balance for up to two amount sides. Each SqlUpit describes one query
 * and which of its columns supply id, number, date and amounts. PopunitiListu runs the queries in
 * order and merges their rows by date, then walks the merged table once to fill in the balances.
 * As a side effect, per-query totals build up in the callers' SqlUpit objects.
 */
using System.Data;
using DBPersistance;

namespace Osiguranje
{
    /// <summary>
    /// Describes one card source: upit runs with vrednosti as parameters, idDok, brojDok and datum
    /// name columns of its result, and dokument is the label written on every row it yields.
    /// </summary>
    public class SqlUpit
    {
        public string upit;
        public object[] vrednosti = new object[0];
        public string idDok;
        public string dokument;
        public string brojDok;
        public string datum;
        /// <summary>
        /// With ekstra false, each amount goes to the inflow column if ulaz is set and to outflow
        /// otherwise; with ekstra true, every row supplies both, from columns named polja[j] plus
        /// '1' and '2'.
        /// </summary>
        public bool ulaz = false;
        public bool ekstra = false;
        /// <summary>
        /// One column name per side; a blank name leaves that side empty for this query.
        /// </summary>
        public string[] polja = new string[2] { "", "" };
        /// <summary>
        /// Running total per side, added to on every call and never reset here.
        /// </summary>
        public double[] suma = new double[2];

        public SqlUpit() { }
    }

    public class PrikazKartice
    {
        public static DataTable PopunitiListu(SqlUpit[] sqlUpiti)
        {
            return PopunitiListu(sqlUpiti, false);
        }

        /// <summary>
        /// Needs at least one query, since sqlUpiti[0] sizes the balance array. With minus set,
        /// balances are negated: inflow 100 then outflow 30 gives 100 then 70 normally, and -100
        /// then -70 with minus.
        /// </summary>
        public static DataTable PopunitiListu(SqlUpit[] sqlUpiti, bool minus)
        {
            DataTable kartica = new DataTable("Kartica");

            // Columns 0 to 3 are id, label, number and date; side j uses 3j+4 for inflow, 3j+5 for
            // outflow and 3j+6 for balance, so side 0 is 4 to 6 and side 1 is 7 to 9.
            kartica.Columns.Add("id");
            kartica.Columns.Add("dokument");
            kartica.Columns.Add("broj");
            kartica.Columns.Add("datum", typeof(System.DateTime));
            kartica.Columns.Add("ulaz1");
            kartica.Columns.Add("izlaz1");
            kartica.Columns.Add("saldo1");
            kartica.Columns.Add("ulaz2");
            kartica.Columns.Add("izlaz2");
            kartica.Columns.Add("saldo2");

            for (int a = 0; a < sqlUpiti.Length; a++)
            {
                DataTable podaci = DbSelect.Select(sqlUpiti[a].upit, "", sqlUpiti[a].vrednosti);

                foreach (DataRow red in podaci.Rows)
                {
                    bool umetnuta = false;
                    int ii = 0;
                    // Finds the first existing row with a later date and inserts the new row
                    // before it, so rows with equal dates keep the order in which they arrived.
                    for (ii = 0; ii < kartica.Rows.Count; ii++)
                        if ((System.DateTime)red[sqlUpiti[a].datum] < (System.DateTime)kartica.Rows[ii]["datum"])
                        {
                            umetnuta = true;
                            break;
                        }
                    DataRow upisi = kartica.NewRow();
                    upisi.BeginEdit();
                    upisi["id"] = red[sqlUpiti[a].idDok].ToString();
                    upisi["dokument"] = sqlUpiti[a].dokument;
                    upisi["broj"] = red[sqlUpiti[a].brojDok].ToString();
                    upisi["datum"] = (System.DateTime)red[sqlUpiti[a].datum];

                    for (int j = 0; j < sqlUpiti[a].polja.Length; j++)
                        if (sqlUpiti[a].polja[j].Trim() != "")
                        {
                            // In ekstra mode both cells are then overwritten; otherwise only one
                            // gets a value and the other stays empty, which the balance pass
                            // skips.
                            upisi[j * 3 + 4] = upisi[j * 3 + 5] = "";
                            if (sqlUpiti[a].ekstra)
                            {
                                upisi[j * 3 + 4] = Format.DbCurrency(red[sqlUpiti[a].polja[j] + '1'], 2);
                                upisi[j * 3 + 5] = Format.DbCurrency(red[sqlUpiti[a].polja[j] + '2'], 2);

                                // Here the total is inflow minus outflow, while the other branch
                                // adds the value whichever column it went to.
                                sqlUpiti[a].suma[j] += double.Parse(upisi[j * 3 + 4].ToString()) - double.Parse(upisi[j * 3 + 5].ToString());
                            }
                            else
                            {
                                string vrednost = Format.DbCurrency(red[sqlUpiti[a].polja[j]], 2);
                                if (sqlUpiti[a].ulaz) upisi[j * 3 + 4] = vrednost;
                                else upisi[j * 3 + 5] = vrednost;

                                sqlUpiti[a].suma[j] += double.Parse(vrednost);
                            }
                            // The '-' marks that this side has data on this row; the balance pass
                            // replaces it with the running balance.
                            upisi[j * 3 + 6] = "-";
                        }
                    upisi.EndEdit();
                    if (umetnuta) kartica.Rows.InsertAt(upisi, ii); else kartica.Rows.Add(upisi);
                }
            }

            int saldoSign = 1;
            if (minus) saldoSign = -1;
            double[] saldo = new double[sqlUpiti[0].polja.Length];
            for (int i = 0; i < kartica.Rows.Count; i++)
            {
                kartica.Rows[i].BeginEdit();
                // Sides left unmarked in the first pass have a null balance cell, which reads as
                // empty text and is skipped, so their balance is neither shown nor changed.
                for (int j = 0; j < saldo.Length; j++)
                    if (kartica.Rows[i][j * 3 + 6].ToString() != "")
                    {
                        // The balance runs on across rows that have no value on this side.
                        if (kartica.Rows[i][j * 3 + 4].ToString() != "")
                            saldo[j] += saldoSign * double.Parse(kartica.Rows[i][j * 3 + 4].ToString());
                        if (kartica.Rows[i][j * 3 + 5].ToString() != "")
                            saldo[j] -= saldoSign * double.Parse(kartica.Rows[i][j * 3 + 5].ToString());
                        kartica.Rows[i][j * 3 + 6] = Format.DbCurrency(saldo[j], 2);
                    }
                kartica.Rows[i].EndEdit();
            }

            return kartica;
        }
    }
}
