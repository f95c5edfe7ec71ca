/*
 * Keeps a DataTable in step with the database by polling. The three-argument constructor splits
 * the query around its WHERE clause and hooks a ten-second timer, and setting Sinhronized to true
 * starts that timer once a primary key is set. Each tick selects the rows whose timestamp column
 * is at or after the server time of the previous poll. It then merges them by key, updating
 * matching rows and adding new ones.
 */
using System;
using System.Data;

namespace DBPersistance
{
    public class DbSinhroTable : DataTable
    {
        // ================================ К О Н С Т Р У К Т О Р И  Д Е Л О =============================

        public DbSinhroTable()
        {
        }

        public DbSinhroTable(string tableName)
            : base(tableName)
        {
        }

        public DbSinhroTable(string tableName, string sqlText, string timeStampField)
            : base(tableName)
        {
            timer.Elapsed += new System.Timers.ElapsedEventHandler(DatabaseRefresh);

            // For "SELECT * FROM T WHERE A=1", pos points at " WHERE " (7 characters), giving
            // sqlSelect "SELECT * FROM T WHERE " and sqlWhere " AND A=1"; a pos of 0 or -1 counts
            // as no WHERE.
            int pos = sqlText.IndexOf(" WHERE ");
            if (pos <= 0)
            {
                this.sqlSelect = sqlText + " WHERE ";
                this.sqlWhere = "";
            }
            else
            {
                this.sqlSelect = sqlText.Substring(0, pos + 7);
                this.sqlWhere = " AND " + sqlText.Substring(pos + 7);
            }

            // The quoted poll time is inserted right after this, ahead of any original condition.
            this.sqlSelect += timeStampField + " >= ";
        }

        public bool Sinhronized
        {
            get { return timer.Enabled; }
            set
            {
                if (timer.Enabled != value)
                {
                    if (value)
                    {
                        // Without a primary key the timer stays off and the value is dropped,
                        // since Rows.Find needs a key.
                        if (this.PrimaryKey != null && this.PrimaryKey.Length > 0)
                        {
                            int n = this.PrimaryKey.Length;
                            this.keyCollection = new string[n];
                            for (int i = 0; i < n; i++)
                                this.keyCollection[i] = this.PrimaryKey[i].ColumnName;
                            timer.Enabled = true;
                        }
                    }
                    else
                    {
                        timer.Enabled = false;
                    }
                }
            }
        }

        private System.Timers.Timer timer = new System.Timers.Timer(miliseconds);
        private const int miliseconds = 10000;
        private string sqlSelect;
        private string sqlWhere;
        private string[] keyCollection;
        protected string lastTime = GetCurrentTime();

        // Timer ticks run on pool threads, and one may come while the last poll still runs: polls
        // take turns, so only one at a time touches the rows and lastTime.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        protected void DatabaseRefresh(object source, System.Timers.ElapsedEventArgs e)
        {
            string sql = this.sqlSelect + "'" + this.lastTime + "'" + this.sqlWhere;
            // Read before the select, so changes made while it runs fall into the next window
            // instead of being skipped.
            string newTime = GetCurrentTime();

            int colSize = this.keyCollection.Length;
            int colCount = this.Columns.Count;

            DataTable table = DbSelect.Select(sql, "");
            // On a null result lastTime is kept, so the same window is queried again on the next
            // tick.
            if (table == null)
                return;
            foreach (DataRow rowIn in table.Rows)
            {
                object[] keys = new object[colSize];
                for (int i = 0; i < colSize; i++)
                    keys[i] = rowIn[this.keyCollection[i]];

                DataRow row = this.Rows.Find(keys);
                bool addRow = row == null;
                if (addRow)
                    row = this.NewRow();

                row.BeginEdit();
                // Copies by position, so the query's columns must line up with this table's
                // columns.
                for (int i = 0; i < colCount; i++)
                    row[i] = rowIn[i];
                row.EndEdit();

                if (addRow)
                    this.Rows.Add(row);
            }
            this.lastTime = newTime;
        }

        private static string GetCurrentTime()
        {
            return ((DateTime)DbSelect.ExecuteScalar("SELECT CURRENT_TIMESTAMP")).ToString("yyyy-MM-dd HH:mm:ss");
        }
    }
}
