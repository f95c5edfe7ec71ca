/*
 * Handles the user events of FormPolisaKlinickaEdit. Numeric boxes are cleaned up when they lose
 * focus, and their decimal comma is protected at key level. Groups of amount and percentage boxes
 * recompute each other on every text change. The field zabrana is shared state: a handler sets it
 * while it writes other controls or refills a combo, and each handler that checks it returns
 * early, which stops recursive recalculation and unwanted selection side effects. Combo selections
 * load Ponuda, Polisa, Osiguranje, Partner and Grad records and copy their values into labels,
 * combos and the osiguranici table. Buttons open lookup dialogs and then refresh and select the
 * matching combo, while rows of sareosig are added, edited and deleted through dialogs, with each
 * change logged as an event in sareosigPolise.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DBPersistance;

namespace Osiguranje
{
    public partial class FormPolisaKlinickaEdit : Form
    {

        /// <summary>
        /// When a numeric box loses focus, leading zeros and dots are stripped, for positive and
        /// negative values alike, and a single zero is restored before a leading comma. For
        /// example, "007,50" becomes "7,50". If the text still begins with a comma afterwards,
        /// focus is requested back and a warning is shown.
        /// </summary>
        private void TxtLeave(object sender, EventArgs e)
        {
            if (((TextBox)sender).Text.StartsWith("0"))
            {
                ((TextBox)sender).Text = ((TextBox)sender).Text.TrimStart('0', '.');
                // Trimming can leave the comma first: "0,25" trims to ",25", so a zero is put back
                // to give "0,25".
                if (((TextBox)sender).Text.StartsWith(",")) ((TextBox)sender).Text = "0" + ((TextBox)sender).Text;
            }
            // A leading minus sign hides the zeros from the check above, so only the part after
            // the minus is trimmed, and the sign is then put back in front.
            if (((TextBox)sender).Text.StartsWith("-0"))
            {
                ((TextBox)sender).Text = "-" + ((TextBox)sender).Text.Substring(1).TrimStart('0', '.');
                // "-0,3" trims to "-,3", and the zero is reinserted after the minus to give
                // "-0,3".
                if (((TextBox)sender).Text.StartsWith("-,")) ((TextBox)sender).Text = "-0" + ((TextBox)sender).Text.Substring(1);
            }
            // The repairs above only act on text that starts with a zero, so a comma can still be
            // first here when the user typed it directly, as in ",5".
            if (((TextBox)sender).Text.StartsWith(","))
            {
                ((TextBox)sender).Focus();
                MessageBox.Show("Broj ne sme počinjati zarezom!", "Upozorenje", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            // The same check for a negative value such as "-,5", which the "-0" repair above does
            // not match.
            if (((TextBox)sender).Text.StartsWith("-,"))
            {
                ((TextBox)sender).Focus();
                MessageBox.Show("Broj ne sme počinjati zarezom!", "Upozorenje", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Guards the decimal comma of a numeric box at key level. Delete is suppressed at or after
        /// the comma, Ctrl+V inserts only the digits of the clipboard text, and where they go
        /// depends on whether the selection lies before, after or across the comma. Ctrl+C copies
        /// the selection. Accepted edits set trebaTxtChanged before the text is changed.
        /// </summary>
        private void TxtKeyDown(object sender, KeyEventArgs e)
        {
            #region Zabrana za DELETE karakter
            if (e.KeyCode == Keys.Delete)
            {
                // Delete is blocked when the caret is at or after the comma, so the comma and the
                // decimals cannot be removed, and also when the selection contains the comma.
                // Otherwise the key goes through and trebaTxtChanged is set.
                if (((TextBox)sender).SelectionStart >= ((TextBox)sender).Text.IndexOf(',') || ((TextBox)sender).SelectedText.Contains(","))
                    e.Handled = true;
                else
                    this.trebaTxtChanged = true;
            }
            #endregion
            #region Ctrl + V
            else if (e.Control && e.KeyCode == Keys.V)
            {
                // Clipboard text that is empty, or longer than the box's MaxLength, is rejected
                // before any filtering.
                string text = Clipboard.GetText();
                if (text.Length == 0 || text.Length > (sender as TextBox).MaxLength) return;
                string t = "";
                // A character is kept only if int.Parse accepts it on its own, which means a
                // digit; signs, commas, dots and spaces are dropped, so "1.234,5" yields "12345".
                for (int i=0; i < text.Length; i++)
                    try
                    {
                        int.Parse(text[i].ToString());
                        t = t + text[i];
                    }
                    catch (Exception) { }
                if (t.Length == 0) return;
                // Case 1: the caret is at or before the comma and the comma is not selected. The
                // digits replace the selection in the integer part, which can grow as a result.
                if (!((TextBox)sender).SelectedText.Contains(",") && ((TextBox)sender).SelectionStart <= ((TextBox)sender).Text.IndexOf(','))
                {    
                    trebaTxtChanged = true;
                    ((TextBox)sender).SelectedText = t;
                }
                else if (((TextBox)sender).SelectionStart > ((TextBox)sender).Text.IndexOf(','))
                {    
                    // Case 2: the caret is after the comma. The digits overwrite decimals instead
                    // of being inserted, so the decimal part does not grow.
                    trebaTxtChanged = true;
                    // The selection covers the whole decimal part. A shorter paste replaces it as
                    // is: "12,34" with "5" pasted gives "12,5". A paste of equal or greater length
                    // is cut to the selection length: pasting "987" gives "12,98".
                    if (((TextBox)sender).SelectionLength == ((TextBox)sender).Text.Substring(((TextBox)sender).Text.IndexOf(',') + 1).Length)
                    {
                        if (t.Length < ((TextBox)sender).Text.Substring(((TextBox)sender).Text.IndexOf(',') + 1).Length)
                            ((TextBox)sender).Text = ((TextBox)sender).Text.Substring(0, ((TextBox)sender).SelectionStart) + t 
                                + ((TextBox)sender).Text.Substring(((TextBox)sender).SelectionStart + ((TextBox)sender).SelectionLength);
                        else ((TextBox)sender).Text = ((TextBox)sender).Text.Substring(0, ((TextBox)sender).SelectionStart) 
                                + t.Substring(0, ((TextBox)sender).SelectionLength);
                    }
                    else if (((TextBox)sender).SelectionLength > 0 && ((TextBox)sender).SelectionLength < ((TextBox)sender).Text.Substring(((TextBox)sender).Text.IndexOf(',') + 1).Length)
                        ((TextBox)sender).SelectedText = t.Substring(0, ((TextBox)sender).SelectionLength);
                    else
                    {   
                        // With no selection, the one digit after the caret is overwritten by the
                        // first pasted digit. If the caret is at the very end, it first steps back
                        // one place so that the last decimal is the one replaced. Example: "12,34"
                        // with the caret after "3" and "9" pasted gives "12,39". A partial decimal
                        // selection (the branch above) is overwritten by as many pasted digits as
                        // it holds.
                        if (((TextBox)sender).SelectionStart == ((TextBox)sender).Text.Length)
                        {
                            ((TextBox)sender).SelectionStart = ((TextBox)sender).SelectionStart - 1;
                            ((TextBox)sender).SelectionLength = 1;
                        }
                        else ((TextBox)sender).SelectionLength = 1;
                        ((TextBox)sender).SelectedText = t.Substring(0, 1);
                    }
                }
                else if (((TextBox)sender).SelectedText.Contains(","))
                {
                    // Case 3: the selection spans the comma. When the paste is no longer than the
                    // decimal part, it is left-padded with zeros until it is one digit longer, so
                    // the comma can be reinserted at the same count from the end. Example: "12,34"
                    // fully selected, with "5" pasted: t becomes "005", the text becomes "005",
                    // then "0,05".
                    if (t.Length <= ((TextBox)sender).Text.Split(',')[1].Length)
                        for (int i = t.Length; i < ((TextBox)sender).Text.Split(',')[1].Length + 1; i++)
                            t = "0" + t;
                    // The decimal count is read before the selection is replaced, because the
                    // replacement removes the comma that Split relies on.
                    int cn2decimale = ((TextBox)sender).Text.Split(',')[1].Length;
                    ((TextBox)sender).SelectedText = t;
                    trebaTxtChanged = true;
                    ((TextBox)sender).Text = ((TextBox)sender).Text.Insert(((TextBox)sender).Text.Length - cn2decimale, ",");
                }
            }
            #endregion
            #region Ctrl + C
            else if (e.Control && e.KeyCode == Keys.C)
            {
                // Clipboard.SetText does not accept an empty string, so copying happens only when
                // text is selected.
                if (((TextBox)sender).SelectedText != "")
                    Clipboard.SetText(((TextBox)sender).SelectedText);
            }
            #endregion
        }


        /// <summary>
        /// textBox1 is editable only while checkBox1 is unchecked.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            textBox1.Enabled = !checkBox1.Checked;
        }

        private void textBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Lets through only characters that char.IsNumber accepts, plus backspace (code 8);
            // every other key is marked handled and never reaches the box.
            e.Handled = !char.IsNumber(e.KeyChar) && e.KeyChar != 8;
        }

        private void textBox3_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Whether a key is accepted is decided by UnosTeksta.Broj, called with 2 and true; a
            // false result marks the key handled, so it is not typed.
            e.Handled = !UnosTeksta.Broj(sender as TextBox, e.KeyChar, 2, true);
        }

        /// <summary>
        /// Shared TextChanged handler that keeps linked boxes consistent with the total parsed from
        /// label44. textBox3 and textBox5 are amounts that add up to the total, textBox4 and
        /// textBox6 are their percentages and add up to 100, and textBox10 with textBox11 form a
        /// further amount and its percentage of the same total. The box that changed is the source,
        /// and the others are recomputed from it.
        /// </summary>
        private void textBox3_TextChanged(object sender, EventArgs e)
        {
            if (zabrana) return;
            double ukup = double.Parse(label44.Text);
            TextBox trenutni = (TextBox)sender;
            // An emptied box is refilled with a formatted zero. That assignment raises TextChanged
            // again while zabrana is still false, so the recomputation then happens with zero.
            if (trenutni.Text == "")
            {
                trenutni.Text = Format.DbCurrency(0, 2);
                return;
            }
            // zabrana stays raised while the other boxes are written, so their own TextChanged
            // handlers return at once instead of feeding back into this one. It is lowered again
            // at the end.
            zabrana = true;
            if (trenutni.Equals(textBox3))
            {
                // Example with a total of 1000 and textBox3 = 250: textBox4 = 25, textBox5 = 750,
                // textBox6 = 75.
                textBox4.Text = Format.DbCurrency(double.Parse(textBox3.Text) / ukup * 100, 2);
                textBox5.Text = Format.DbCurrency(ukup - double.Parse(textBox3.Text), 2);
                // textBox6 is computed from the formatted percentage just written to textBox4, not
                // from the raw quotient.
                textBox6.Text = Format.DbCurrency(100 - double.Parse(textBox4.Text), 2);
            }
            else if (trenutni.Equals(textBox4))
            {
                // A percentage was entered. With 20 and a total of 1000, textBox3 = 200, textBox5
                // = 800 and textBox6 = 80.
                textBox3.Text = Format.DbCurrency(double.Parse(textBox4.Text) * ukup / 100, 2);
                textBox5.Text = Format.DbCurrency(ukup - double.Parse(textBox3.Text), 2);
                textBox6.Text = Format.DbCurrency(100 - double.Parse(textBox4.Text), 2);
            }
            else if (trenutni.Equals(textBox5))
            {
                // Mirror of the textBox3 branch, starting from textBox5. With textBox5 = 300 of
                // 1000: textBox6 = 30, textBox3 = 700, textBox4 = 70.
                textBox6.Text = Format.DbCurrency(double.Parse(textBox5.Text) / ukup * 100, 2);
                textBox3.Text = Format.DbCurrency(ukup - double.Parse(textBox5.Text), 2);
                textBox4.Text = Format.DbCurrency(100 - double.Parse(textBox6.Text), 2);
            }
            else if (trenutni.Equals(textBox6))
            {
                textBox5.Text = Format.DbCurrency(double.Parse(textBox6.Text) * ukup / 100, 2);
                textBox3.Text = Format.DbCurrency(ukup - double.Parse(textBox5.Text), 2);
                textBox4.Text = Format.DbCurrency(100 - double.Parse(textBox6.Text), 2);
            }
            else if (trenutni.Equals(textBox10)) textBox11.Text = Format.DbCurrency(double.Parse(textBox10.Text) / ukup * 100, 2);
            else if (trenutni.Equals(textBox11)) textBox10.Text = Format.DbCurrency(double.Parse(textBox11.Text) * ukup / 100, 2);
            zabrana = false;
        }

        /// <summary>
        /// Same guarded pattern for three more amount and percentage pairs, each relative to its
        /// own base: textBox20/21 to textBox3, textBox22/23 to textBox5, and textBox18/19 to
        /// textBox10. The bases are read with TryParse, so an unparsable base counts as 0.
        /// </summary>
        private void textBox20_TextChanged(object sender, EventArgs e)
        {
            if (zabrana) return;
            TextBox trenutni = (TextBox)sender;
            if (trenutni.Text == "")
            {
                trenutni.Text = Format.DbCurrency(0, 2);
                return;
            }
            double tp = 0;
            double.TryParse(textBox3.Text, out tp);
            double rd = 0;
            double.TryParse(textBox5.Text, out rd);
            double pb = 0;
            double.TryParse(textBox10.Text, out pb);
            zabrana = true;
            // Example: with textBox3 = 200 and textBox20 = 50, textBox21 becomes 25. Going the
            // other way, 25 in textBox21 gives 50 in textBox20.
            if (trenutni.Equals(textBox20)) textBox21.Text = Format.DbCurrency(double.Parse(textBox20.Text) / tp * 100, 2);
            else if (trenutni.Equals(textBox21)) textBox20.Text = Format.DbCurrency(double.Parse(textBox21.Text) * tp / 100, 2);
            else if (trenutni.Equals(textBox22)) textBox23.Text = Format.DbCurrency(double.Parse(textBox22.Text) / rd * 100, 2);
            else if (trenutni.Equals(textBox23)) textBox22.Text = Format.DbCurrency(double.Parse(textBox23.Text) * rd / 100, 2);
            else if (trenutni.Equals(textBox18)) textBox19.Text = Format.DbCurrency(double.Parse(textBox18.Text) / pb * 100, 2);
            else if (trenutni.Equals(textBox19)) textBox18.Text = Format.DbCurrency(double.Parse(textBox19.Text) * pb / 100, 2);
            zabrana = false;
        }
    
        private void textBox12_TextChanged(object sender, EventArgs e)
        {
            // Recomputes through SetovanjeSumarno on every change, without the zabrana check that
            // the other handlers use.
            this.SetovanjeSumarno();
        }

        /// <summary>
        /// textBox8 is the base for the textBox13/textBox14 pair. When it changes, the handler
        /// below runs as if textBox14 had changed, so textBox13 is recalculated from the percentage
        /// it already holds. An emptied textBox8 first becomes a formatted zero, which enters this
        /// handler again.
        /// </summary>
        private void textBox8_TextChanged(object sender, EventArgs e)
        {
            if (zabrana) return;
            if (textBox8.Text == "")
            {
                textBox8.Text = Format.DbCurrency(0, 2);
                return;
            }
            else this.textBox13_TextChanged(textBox14, null);
        }

        /// <summary>
        /// Keeps textBox13 (the amount) and textBox14 (its percentage of textBox8, read into mineu)
        /// in step, then passes on to the textBox15 handler so that the values derived there
        /// follow.
        /// </summary>
        private void textBox13_TextChanged(object sender, EventArgs e)
        {
            if (zabrana) return;
            double mineu = double.Parse(textBox8.Text);
            TextBox trenutni = (TextBox)sender;
            if (trenutni.Text == "")
            {
                trenutni.Text = Format.DbCurrency(0, 2);
                return;
            }
            zabrana = true;
            // A zero base gives a percentage of 0 instead of dividing. Example: mineu = 2000 and
            // textBox13 = 500 give textBox14 = 25; going back, 25 gives 500.
            if (trenutni.Equals(textBox13)) this.textBox14.Text = mineu.Equals(0) ? Format.DbCurrency(0, 2) : Format.DbCurrency(double.Parse(textBox13.Text) / mineu * 100, 2);
            else this.textBox13.Text = Format.DbCurrency(double.Parse(textBox14.Text) * mineu / 100, 2);
            zabrana = false;
            // Called only after zabrana is lowered, because the textBox15 handler would otherwise
            // return immediately.
            this.textBox15_TextChanged(textBox15, null);
        }

        /// <summary>
        /// Derives textBox16 as textBox15's percentage of textBox13 (mmsPrimarcaEU, which is 0 when
        /// textBox13 is empty). While izmena is false, it also writes a note into textBox30
        /// whenever textBox13 is below textBox15 and clears the note otherwise.
        /// </summary>
        private void textBox15_TextChanged(object sender, EventArgs e)
        {
            if (zabrana) return;
            double mmsPrimarcaEU = 0;
            if (textBox13.Text != "") mmsPrimarcaEU = double.Parse(textBox13.Text);
            TextBox trenutni = (TextBox)sender;
            if (trenutni.Text == "")
            {
                trenutni.Text = Format.DbCurrency(0, 2);
                return;
            }
            zabrana = true;
            // The textBox13 handler passes textBox15 as the sender, so changes to textBox13 also
            // refresh textBox16. Example: textBox13 = 1000 and textBox15 = 150 give 15.
            if (trenutni.Equals(textBox15)) this.textBox16.Text = mmsPrimarcaEU.Equals(0) ? Format.DbCurrency(0, 2) : Format.DbCurrency(double.Parse(textBox15.Text) / mmsPrimarcaEU * 100, 2);
            zabrana = false;
            // The note is rewritten only when izmena is false; while izmena is true, any existing
            // text in textBox30 is left as it is.
            if (!izmena) 
            {
                if (double.Parse(textBox13.Text) < double.Parse(textBox15.Text)) textBox30.Text = "S obzirom da je MMŠ manja od visine samopridržaja, nema potrebe za plasiranjem rizika u saosiguranje i/ili reosiguranje.";
                else textBox30.Text = "";
            }
        }

        private void dateTimePicker1_ValueChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// label39 shows the whole days from dateTimePicker2 to dateTimePicker3, plus one when
        /// chbZadnjiDan is checked. TimeSpan.Days counts only whole days. Example: the 1st to the
        /// 31st of a month gives 30, or 31 with the box checked.
        /// </summary>
        private void dateTimePicker2_ValueChanged(object sender, EventArgs e)
        {
            if (chbZadnjiDan.Checked) label39.Text = ((dateTimePicker3.Value - dateTimePicker2.Value).Days + 1).ToString();
            else label39.Text = (dateTimePicker3.Value - dateTimePicker2.Value).Days.ToString();
        }

        private void ChbZadnjiDanCheckedChanged(object sender, EventArgs e)
        {
            // Counting the last day or not changes the day count.
            dateTimePicker2_ValueChanged(sender, e);
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // On OK, the combo list is refreshed under zabrana so that the rebuild does not fire
            // selection handlers. The new record from rezultat is then selected with zabrana
            // lowered, so the handlers that check it run for the new choice.
            FormPonuda forma = new FormPonuda(true, true);
            if (forma.ShowDialog(this) == DialogResult.OK)
            {
                this.zabrana = true;
                komPonuda.OsveziKombo();
                this.zabrana = false;
                komPonuda.Selekcija(forma.rezultat["Ponuda"].ToString());
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // Same refresh-then-select pattern for komPredPolisa, using the "Polisa" key of
            // rezultat.
            FormPolisa forma = new FormPolisa(true, true);
            if (forma.ShowDialog(this) == DialogResult.OK)
            {
                this.zabrana = true;
                komPredPolisa.OsveziKombo();
                this.zabrana = false;
                komPredPolisa.Selekcija(forma.rezultat["Polisa"].ToString());
            }
        }

        private void button3_Click(object sender, EventArgs e)
        {

            FormOsiguranje forma = new FormOsiguranje(true, true);
            if (forma.ShowDialog(this) == DialogResult.OK)
            {
                this.zabrana = true;
                komOsiguranje.OsveziKombo();
                // This dialog's rezultat is used directly as an int code, unlike the keyed lookups
                // of the other dialogs.
                int sifra = forma.rezultat;
                this.zabrana = false;
                komOsiguranje.Selekcija(sifra.ToString());
            }
        }

        /// <summary>
        /// Serves both partner buttons: button6 targets komBroker, and any other sender targets
        /// komUgovarac.
        /// </summary>
        private void button4_Click1(object sender, EventArgs e)
        {
            FormPartner forma = new FormPartner(true, true);
            if (forma.ShowDialog(this) == DialogResult.OK)
            {
                this.zabrana = true;
                Kombo kombo = this.komUgovarac;
                if (sender.Equals(button6)) kombo = this.komBroker;
                kombo.PopunitiKombo();
                this.zabrana = false;
                kombo.Selekcija(forma.rezultat["Partner"].ToString());
            }
        }

        private void button7_Click(object sender, EventArgs e)
        {
            // The exchange-rate dialog opens at dateTimePicker1's date for the currency code in
            // komValuta, which must parse as an int.
            FormKursnaLista forma = new FormKursnaLista(true, true, dateTimePicker1.Value, int.Parse(komValuta.Sifra()));
            if (forma.ShowDialog(this) == DialogResult.OK)
            {
                this.zabrana = true;
                komValuta.PopunitiKombo();
                this.zabrana = false;
                // The chosen date is stored in comboBox7.Tag before Selekcija, because a selection
                // can run comboBox7_SelectedIndexChanged, which casts that Tag to DateTime.
                this.comboBox7.Tag = forma.rezultat["Datum"];
                komValuta.Selekcija(forma.rezultat["Valuta"].ToString());
            }
        }

        /// <summary>
        /// Loads the Ponuda record for the selected code. If it exists, its Osiguranje and Partner
        /// are selected in their combos, and comboBox3, button3, comboBox4 and button4 are
        /// disabled; if the load fails, they are enabled again.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (zabrana) return;
            Ponuda p = new Ponuda();
            p.SetValue("Ponuda", this.komPonuda.Sifra());
            bool b = true;
            if (p.Load())
            {
                komOsiguranje.Selekcija(p.GetValue("Osiguranje").ToString());
                komUgovarac.Selekcija(p.GetValue("Partner").ToString());
                b = false;
            }
            this.comboBox3.Enabled = this.button3.Enabled = this.comboBox4.Enabled = this.button4.Enabled = b;
        }
        /// <summary>
        /// Loading the Polisa record copies its Ponuda, Osiguranje, Ugovarac, Broker and Valuta
        /// into the combos. It reloads osiguranici with that record's rows joined to the partner
        /// names, rebinds dataGrid2 to a view that allows no new rows, and disables the related
        /// combos and buttons; without a record they are enabled.
        /// </summary>
        private void comboBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (zabrana) return;
            Polisa p = new Polisa();
            p.SetValue("Polisa", this.komPredPolisa.Sifra());
            bool b = true;
            if (p.Load())
            {
                komPonuda.Selekcija(p.GetValue("Ponuda").ToString());
                komOsiguranje.Selekcija(p.GetValue("Osiguranje").ToString());
                komUgovarac.Selekcija(p.GetValue("Ugovarac").ToString());
                komBroker.Selekcija(p.GetValue("Broker").ToString());
                // osiguranici is replaced by a new table, so rows added earlier through the grid
                // or the Ugovarac combo are no longer shown.
                osiguranici = DBPersistance.DbSelect.Select(
                    "SELECT O.*,P.Naziv FROM o_Osiguranici O, Partner P WHERE O.Partner = P.Partner AND Polisa = " + p.GetValue("Polisa"), "Osiguranici");
                dataGrid2.SetDataBinding(new DataView(osiguranici) { AllowNew = false }, "");
                komValuta.Selekcija(p.GetValue("Valuta").ToString());
                b = false;
            }
            this.comboBox1.Enabled = this.button1.Enabled = this.comboBox3.Enabled = this.button3.Enabled = this.comboBox4.Enabled = this.button4.Enabled = this.comboBox6.Enabled = this.button6.Enabled = b;
        }

        /// <summary>
        /// Loading the Osiguranje record fills the detail labels and repeats the two formatted
        /// limits in label81 and label82. It then switches to tabPage1, presets textBox4 and
        /// textBox6 with the stored percentages, and fills clbUslovi with the filter built by
        /// Osiguranje.Filter. label7.Tag keeps the raw Upitnik value.
        /// </summary>
        private void comboBox3_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (zabrana) return;
            Osiguranje o = new Osiguranje();
            o.SetValue("Osiguranje", this.komOsiguranje.Sifra());
            if (o.Load())
            {
                label7.Tag = o.GetValue("Upitnik");
                label7.Text = o.GetValue("SifraNBS").ToString();
                label8.Text = o.GetValue("SifraOsiguranja").ToString();
                label11.Text = o.GetValue("Naziv").ToString();
                label13.Text = o.GetValue("Oznaka").ToString();
                label23.Text = Format.DbCurrency(o.GetValue("MINSamopridrzaj"), 2);
                label25.Text = Format.DbCurrency(o.GetValue("MAXSamopridrzaj"), 2);
                label81.Text = label23.Text;
                label82.Text = label25.Text;
                this.tabControl1.SelectedTab = tabPage1;
                this.textBox4.Text = Format.DbCurrency(o.GetValue("TehnickaPremijaProc"), 2);
                this.textBox6.Text = Format.DbCurrency(o.GetValue("RezijskiDodatakProc"), 2);

                string osiguranje = Osiguranje.Filter(o.GetValue("Osiguranje").ToString());
                clbUslovi.Fill(osiguranje);
            }
        }

        /// <summary>
        /// Shared by comboBox4 and, for any other sender, the broker combo. It picks the matching
        /// Kombo, seven labels and tab page, loads the Partner and shows its data, including the
        /// postal number and name of its Grad. For comboBox6, textBox10, textBox11, textBox18 and
        /// textBox19 are enabled only while a partner is loaded.
        /// </summary>
        private void comboBox4_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (zabrana) return;
            Kombo kombo;
            Label label1;
            Label label2;
            Label label3;
            Label label4;
            Label label5;
            Label label6;
            // These locals hide the form's fields of the same names, so inside this method label1
            // to label7 mean the chosen set of labels.
            Label label7;
            TabPage tp;
            if (sender.Equals(comboBox4))
            {
                kombo = this.komUgovarac;
                label1 = this.label21;
                label2 = this.label20;
                label3 = this.label17;
                label4 = this.label14;
                label5 = this.label27;
                label6 = this.label29;
                label7 = this.label31;
                tp = this.tabPage2;
            }
            else
            {
                kombo = this.komBroker;
                label1 = this.label75;
                label2 = this.label74;
                label3 = this.label71;
                label4 = this.label69;
                label5 = this.label67;
                label6 = this.label65;
                label7 = this.label63;
                tp = this.tabPage4;
            }        
            Partner p = new Partner();
            p.SetValue("Partner", kombo.Sifra());
            if (p.Load())
            {
                label1.Text = p.GetValue("Sifra").ToString();
                label2.Text = p.GetValue("PIB").ToString();
                label3.Text = p.GetValue("Naziv").ToString();
                label4.Text = p.GetValue("Adresa").ToString();
                Grad g = new Grad();
                g.SetValue("Grad", p.GetValue("Grad"));
                // label5 is written only when the Grad record loads.
                if (g.Load()) label5.Text = g.GetValue("PTTBroj").ToString() + " " + g.GetValue("Naziv").ToString();
                label6.Text = p.GetValue("Telefon").ToString();
                label7.Text = p.GetValue("Lice").ToString();
                this.tabControl1.SelectedTab = tp;
                if (sender.Equals(comboBox6))
                {
                    textBox10.Enabled = textBox11.Enabled = textBox18.Enabled = textBox19.Enabled = true;
                }
            }
            else 
            {
                label1.Text = label2.Text = label3.Text = label4.Text = label5.Text = label6.Text = label7.Text = "";
                if (sender.Equals(comboBox6))
                {
                    textBox10.Enabled = textBox11.Enabled = textBox18.Enabled = textBox19.Enabled = false;
                }
            }
            // While the form is visible, a newly chosen partner in comboBox4 is also added to
            // osiguranici, unless a row with the same Partner already exists. That duplicate check
            // returns early and skips SetovanjeDugmica.
            if (this.Visible && sender.Equals(comboBox4))
            {
                foreach (DataRow r in osiguranici.Rows)
                    if (r["Partner"].ToString() == p.GetValue("Partner").ToString()) return;
                // A new row goes through DefaultView.AddNew and joins the table when EndEdit
                // commits it.
                DataRowView drw = osiguranici.DefaultView.AddNew();
                drw.BeginEdit();
                drw["Partner"] = p.GetValue("Partner");
                drw["Naziv"] = p.GetValue("Naziv");
                drw.EndEdit();
                this.SetovanjeDugmica();
            }
        }

        private void comboBox7_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (zabrana) return;
            // The currency Valuta.Podrazumevana gets a rate of 1. Any other currency asks
            // FormValutaIzbor for a rate, and cancelling that dialog sets the rate to 0. Either
            // way, lblValuta takes the combo text and SetovanjeUkupno runs afterwards.
            if (komValuta.Sifra() == Valuta.Podrazumevana) label53.Text = Format.DbCurrency(1, 4);
            else 
            {
                // comboBox7.Tag must already hold a DateTime before a non-default currency is
                // chosen; button7_Click stores it there.
                FormValutaIzbor forma = new FormValutaIzbor(int.Parse(komValuta.Sifra()), (DateTime)comboBox7.Tag);
                if (forma.ShowDialog(this) == DialogResult.OK)
                    label53.Text = Format.DbCurrency(forma.kurs, 4);
                else
                    label53.Text = Format.DbCurrency(0, 4);
            }
            this.lblValuta.Text = this.comboBox7.Text;
            SetovanjeUkupno();
        }

        private void comboBox8_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.zabrana) return;
            SetovanjeDugmica();
        }

        /// <summary>
        /// Adds the partner chosen in FormPartner to osiguranici, unless its Partner is already
        /// listed, and selects the new row in dataGrid2. The duplicate check returns early,
        /// skipping SetovanjeDugmica, which otherwise runs even after a cancel.
        /// </summary>
        private void button11_Click(object sender, EventArgs e)
        {
            FormPartner forma = new FormPartner(true, true);
            if (forma.ShowDialog() == DialogResult.OK)
            {
                foreach (DataRow r in osiguranici.Rows)
                    if (r["Partner"].ToString() == forma.rezultat["Partner"].ToString()) return;
                DataRowView drw = osiguranici.DefaultView.AddNew();
                drw.BeginEdit();
                drw["Partner"] = forma.rezultat["Partner"];
                drw["Naziv"] = forma.rezultat["Naziv"];
                drw.EndEdit();
                Selekcija.DataGrid(this.dataGrid2, drw, "Partner");
            }
            this.SetovanjeDugmica();
        }

        private void button12_Click(object sender, EventArgs e)
        {
            // The row to remove is the current position of dataGrid2's binding, so a current row
            // must exist. It is removed directly from osiguranici, and the grid selection is then
            // reset with null arguments.
            CurrencyManager cm = (CurrencyManager)this.BindingContext[dataGrid2.DataSource, dataGrid2.DataMember];
            DataRowView drw = (DataRowView)cm.Current;
            osiguranici.Rows.Remove(drw.Row);
            Selekcija.DataGrid(this.dataGrid2, null, null);
            this.SetovanjeDugmica();
        }

        private void button13_Click(object sender, EventArgs e)
        {
            // button13 calls ManipulacijaOsiguravacem with izmena false to add a row, and button14
            // with true to edit the current one.
            this.ManipulacijaOsiguravacem(false);
        }

        private void button14_Click(object sender, EventArgs e)
        {
            this.ManipulacijaOsiguravacem(true);
        }


        /// <summary>
        /// Adds a row to sareosig (izmena false) or edits the current one (izmena true). The dialog
        /// depends on b: for an edit it is the negation of the row's Reosiguranje flag, and for an
        /// add it is the Saosiguranje choice from FormPolisaOsiguravacIzbor, where cancelling ends
        /// the method. When b is true FormPolisaSaOsiguravacEdit opens, otherwise
        /// FormPolisaReOsiguravacEdit; on OK the change is logged in sareosigPolise and the
        /// dialog's osiguravac values are copied into the row.
        /// </summary>
        private void ManipulacijaOsiguravacem(bool izmena) 
        {
            bool b; 
            // All five values are parsed before any dialog opens, so textBox3, textBox4, textBox5,
            // textBox6 and textBox10 must all hold numbers.
            double mhpe = double.Parse(textBox3.Text);
            double ucSamop = double.Parse(textBox4.Text);
            double rezelem = double.Parse(textBox5.Text);
            double ucTroskova = double.Parse(textBox6.Text);
            double prvizBrok = double.Parse(textBox10.Text);
            DataRowView drv = null;
            if (izmena)
            {
                CurrencyManager cm = (CurrencyManager)this.BindingContext[dataGrid3.DataSource, dataGrid3.DataMember];
                drv = (DataRowView)cm.Current;
                b = !Bool.Parse(drv["Reosiguranje"]);
            }
            else
            {
                FormPolisaOsiguravacIzbor forma = new FormPolisaOsiguravacIzbor();
                if (forma.ShowDialog() == DialogResult.OK) b = forma.Saosiguranje;             
                else return;
            }
            if (b) 
            {
                FormPolisaSaOsiguravacEdit forma = new FormPolisaSaOsiguravacEdit(izmena, drv, sareosig, mhpe, rezelem, prvizBrok, dateTimePicker2.Value);
                if (forma.ShowDialog(this) == DialogResult.OK) 
                {  
                    if (!izmena) 
                    {
                        // For an add, the row is created first and gets as its Osiguravac key the
                        // value AddEvent returns for a dbeAdd event logged with key 0. An edit
                        // logs dbeChange under the row's existing key.
                        drv = sareosig.DefaultView.AddNew();
                        drv["Osiguravac"] = sareosigPolise.AddEvent(0, forma.osiguravac, DbEventType.dbeAdd);
                    }
                    else sareosigPolise.AddEvent((int)drv["Osiguravac"], forma.osiguravac, DbEventType.dbeChange);
                    drv.BeginEdit();
                    drv["Partner"] = forma.osiguravac.GetValue("Partner");
                    drv["Polisa"] = forma.osiguravac.GetValue("Polisa");
                    drv["RezijskiDodatak"] = forma.osiguravac.GetValue("RezijskiDodatak");
                    drv["RezijskiDodatakProc"] = forma.osiguravac.GetValue("RezijskiDodatakProc");
                    drv["TehnickaPremija"] = forma.osiguravac.GetValue("TehnickaPremija");
                    drv["TehnickaPremijaProc"] = forma.osiguravac.GetValue("TehnickaPremijaProc");
                    drv["ProvizijaBrokera"] = forma.osiguravac.GetValue("ProvizijaBrokera");
                    drv["ProvizijaBrokeraProc"] = forma.osiguravac.GetValue("ProvizijaBrokeraProc");
                    drv["Provizija"] = forma.osiguravac.GetValue("Provizija");
                    drv["ProvizijaProc"] = forma.osiguravac.GetValue("ProvizijaProc");
                    drv["Datum"] = forma.osiguravac.GetValue("Datum");
                    drv["Reosiguranje"] = forma.osiguravac.GetValue("Reosiguranje");
                    // Naziv is taken from the dialog's comboBox1 text, and Vrsta becomes "RE" or
                    // "SA" according to the Reosiguranje flag just stored.
                    drv["Naziv"] = forma.comboBox1.Text;
                    drv["Vrsta"] = Bool.Parse(drv["Reosiguranje"]) ? "RE" : "SA";
                    drv.EndEdit();
                    // Only an added row is selected in dataGrid3; an edited row is already the
                    // current one.
                    if (!izmena) Selekcija.DataGrid(this.dataGrid3, drv, "Osiguravac");
                    this.SetovanjeDugmica();
                }
            }
            else
            {
                // This dialog also receives stavke, the day count parsed from label39 and both
                // dates, so label39 must hold an integer.
                FormPolisaReOsiguravacEdit forma = new FormPolisaReOsiguravacEdit(izmena, drv, sareosig, stavke, ucSamop, ucTroskova, prvizBrok, int.Parse(label39.Text), dateTimePicker2.Value, dateTimePicker3.Value);
                if (forma.ShowDialog(this) == DialogResult.OK) 
                {
                    if (!izmena) 
                    {
                        // Same logging and copying as in the FormPolisaSaOsiguravacEdit branch
                        // above.
                        drv = sareosig.DefaultView.AddNew();
                        drv["Osiguravac"] = sareosigPolise.AddEvent(0, forma.osiguravac, DbEventType.dbeAdd);
                    }
                    else sareosigPolise.AddEvent((int)drv["Osiguravac"], forma.osiguravac, DbEventType.dbeChange);
                    drv.BeginEdit();
                    drv["Partner"] = forma.osiguravac.GetValue("Partner");
                    drv["Polisa"] = forma.osiguravac.GetValue("Polisa");
                    drv["RezijskiDodatak"] = forma.osiguravac.GetValue("RezijskiDodatak");
                    drv["RezijskiDodatakProc"] = forma.osiguravac.GetValue("RezijskiDodatakProc");
                    drv["TehnickaPremija"] = forma.osiguravac.GetValue("TehnickaPremija");
                    drv["TehnickaPremijaProc"] = forma.osiguravac.GetValue("TehnickaPremijaProc");
                    drv["ProvizijaBrokera"] = forma.osiguravac.GetValue("ProvizijaBrokera");
                    drv["ProvizijaBrokeraProc"] = forma.osiguravac.GetValue("ProvizijaBrokeraProc");
                    drv["Provizija"] = forma.osiguravac.GetValue("Provizija");
                    drv["ProvizijaProc"] = forma.osiguravac.GetValue("ProvizijaProc");
                    drv["Datum"] = forma.osiguravac.GetValue("Datum");
                    drv["Reosiguranje"] = forma.osiguravac.GetValue("Reosiguranje");
                    drv["Naziv"] = forma.comboBox1.Text;
                    drv["Vrsta"] = Bool.Parse(drv["Reosiguranje"]) ? "RE" : "SA";
                    drv.EndEdit();
                    if (!izmena) Selekcija.DataGrid(this.dataGrid3, drv, "Osiguravac");
                    this.SetovanjeDugmica();
                }
            }
        }

        private void button15_Click(object sender, EventArgs e)
        {
            // Nothing is changed unless the user answers Yes.
            if (MessageBox.Show("Da li želite da obrišete izabrano saosiguranje / reosiguranje?", "Brisanje", MessageBoxButtons.YesNo, MessageBoxIcon.Question)
                != DialogResult.Yes) return;
            CurrencyManager cm = (CurrencyManager)this.BindingContext[dataGrid3.DataSource, dataGrid3.DataMember];
            DataRowView drw = (DataRowView)cm.Current;
            // The dbeDelete event carries a new Osiguravac that holds only the current row's key.
            // It is logged before the row is removed from sareosig, and the grid selection is then
            // reset.
            Osiguravac osiguravac = new Osiguravac();
            osiguravac.SetValue("Osiguravac", (int)drw["Osiguravac"]);
            this.sareosigPolise.AddEvent((int)drw["Osiguravac"], osiguravac, DbEventType.dbeDelete);
            sareosig.Rows.Remove(drw.Row);
            Selekcija.DataGrid(this.dataGrid3, null, null);
            this.SetovanjeDugmica();
        }

        private void button8_Click(object sender, EventArgs e)
        {
            // button8 and button9 call ManipulacijaStavkom with false and true respectively.
            this.ManipulacijaStavkom(false);
        }

        private void button9_Click(object sender, EventArgs e)
        {
            this.ManipulacijaStavkom(true);
        }
    }
}
