/*
 * Fills a WinForms ComboBox from a query and keeps sifre, a list of key values whose positions
 * match the combo items, so Selekcija and Sifra work by key. The fill methods load rezultat and
 * bind a view of it; OsveziKombo and FiltriratiKombo reuse the saved query or table, so a fill
 * must run first. PopunitiKomboDrvo fills a tree-shaped list and then removes one item together
 * with all of its descendants.
 */
using System;
using System.Windows.Forms;
using System.Data;
using DBPersistance;
using System.Collections.Specialized;

namespace Osiguranje
{
    public class Kombo
    {
        ComboBox kombo;
        String tabela;
        String kljucPolje;
        String[] tekstPolja;
        bool prvoPoljePrazno;
        string prvoPoljeTekst;

        DataTable rezultat;
        /// <summary>
        /// Key of each bound item in display order; Selekcija and Sifra rely on index i here
        /// matching combo item i.
        /// </summary>
        StringCollection sifre = new StringCollection();

        string tekstPolje;
        string roditeljPolje;

        string SQL = null;

        public Kombo(ComboBox kombo, string tabela, string kljucPolje, string[] tekstPolja, bool prvoPoljePrazno, string prvoPoljeTekst)
        {
            this.kombo = kombo;
            this.tabela = tabela;
            this.kljucPolje = kljucPolje;
            this.tekstPolja = tekstPolja;
            this.prvoPoljePrazno = prvoPoljePrazno;
            this.prvoPoljeTekst = prvoPoljeTekst;
        }

        public bool PopunitiKombo()
        {
            string SQL = "SELECT " + kljucPolje;
            if (roditeljPolje != null)
                SQL += ", " + roditeljPolje;
            SQL += ", CONCAT(";
            // Even positions of tekstPolja are column names and odd positions are quoted
            // separators, so {"Sifra", " - ", "Naziv"} gives CONCAT(Sifra,' - ',Naziv, before the
            // trailing comma is cut.
            for (int i = 0; i < tekstPolja.Length; i++)
                if (i % 2 == 0)
                    SQL += tekstPolja[i] + ",";
                else
                    SQL += "'" + tekstPolja[i] + "',";
            SQL = SQL.Substring(0, SQL.Length - 1);
            SQL += ") AS Tekst FROM " + tabela + " ORDER BY Tekst";

            return PopunitiKombo(SQL, "Tekst");
        }

        public bool PopunitiKombo(string SQL, string tekstPolje)
        {
            this.SQL = SQL;
            rezultat = DbSelect.Select(SQL, "");
            return PopunitiKombo(rezultat.DefaultView, tekstPolje);
        }

        public bool PopunitiKombo(DataView podaci, string tekstPolje)
        {
            this.tekstPolje = tekstPolje;

            kombo.BeginUpdate();
            kombo.DataSource = null;
            kombo.DisplayMember = "";
            sifre.Clear();

            // The blank entry is inserted into the table itself at row 0 with a DBNull key, so
            // Sifra later returns null for it.
            if (prvoPoljePrazno)
            {
                DataRow dr = podaci.Table.NewRow();
                dr[kljucPolje] = DBNull.Value;
                dr[tekstPolje] = prvoPoljeTekst;

                podaci.Table.Rows.InsertAt(dr, 0);

                podaci = new DataView(podaci.Table, podaci.RowFilter, podaci.Sort, podaci.RowStateFilter);
            }

            foreach (DataRowView dr in podaci)
                sifre.Add(dr[kljucPolje].ToString());

            kombo.DataSource = podaci;
            kombo.DisplayMember = tekstPolje;
            kombo.EndUpdate();
            kombo.SelectedIndex = -1;

            return true;
        }

        public bool OsveziKombo()
        {
            if (SQL == null)
                return false;

            return PopunitiKombo(SQL, tekstPolje);
        }

        public bool FiltriratiKombo(string filter)
        {
            // Takes out the blank row inserted by the previous fill, because PopunitiKombo inserts
            // it again.
            if (prvoPoljePrazno)
                rezultat.Rows.RemoveAt(0);

            DataView dv = rezultat.DefaultView;
            dv.RowFilter = filter;

            return PopunitiKombo(dv, tekstPolje);
        }

        public bool PopunitiKomboDrvo(string roditeljPolje, string sifraIzabranog)
        {
            this.roditeljPolje = roditeljPolje;
            bool ok = PopunitiKombo();

            kombo.BeginUpdate();
            kombo.DataSource = null;
            kombo.DisplayMember = "";

            // Removes the selected item's descendants and then the item itself, so none of them is
            // offered; removing by sifre index assumes its order matches rezultat's rows.
            ok = ok && ObrisatiPodredjene(sifraIzabranog);

            int index = sifre.IndexOf(sifraIzabranog);
            if (index >= 0)
            {
                rezultat.Rows.RemoveAt(index);
                sifre.RemoveAt(index);
            }
            kombo.DataSource = new DataView(rezultat, rezultat.DefaultView.RowFilter, rezultat.DefaultView.Sort, rezultat.DefaultView.RowStateFilter);
            kombo.DisplayMember = tekstPolje;
            kombo.EndUpdate();

            return ok;
        }

        private bool ObrisatiPodredjene(string roditelj)
        {
            string filter;

            if (roditelj == null)
                filter = "Isnull(" + roditeljPolje + ",0)=0";
            else
                filter = roditeljPolje + "='" + roditelj + "'";

            DataView dv = new DataView(rezultat, filter, tekstPolje, DataViewRowState.CurrentRows);

            bool ok = true;

            // Walks backward and removes each child's subtree before the child, so removals never
            // shift the rows still to be visited in this live view.
            for (int i = dv.Count - 1; i >= 0; i--)
            {
                DataRowView dr = dv[i];
                ok = ObrisatiPodredjene(dr[kljucPolje].ToString());

                int index = sifre.IndexOf(dr[kljucPolje].ToString());

                rezultat.Rows.RemoveAt(index);
                sifre.RemoveAt(index);
            }
            return ok;
        }

        public bool Selekcija(string sifra)
        {
            int indeks = sifre.IndexOf(sifra);
            if (indeks >= 0)
            {
                kombo.SelectedIndex = indeks;
                return true;
            }
            else
                return false;
        }

        public string Sifra()
        {
            string s = "";
            if (kombo.SelectedIndex >= 0)
                s = sifre[kombo.SelectedIndex];
            // The blank row's DBNull key becomes an empty string in sifre, so choosing it and
            // having no selection both give null.
            if (s == "") s = null;
            return s;
        }
    }
}
