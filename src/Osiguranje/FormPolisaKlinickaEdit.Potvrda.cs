/*
 * Validates and saves a policy edited in this form, and handles the grid actions that build up its
 * items, investigators and partner choices before that save. Item adds, changes and deletes are
 * not written at once: ManipulacijaStavkom and button10_Click change the local stavke table and
 * queue matching events in stavkePolise. Coinsurer date changes are queued in sareosigPolise
 * during validation. buttonPotvrda_Click checks the inputs in a fixed order and copies them into
 * polisa, mms and a PolisaKlinickaEkstra object. It then saves the policy first, inside one
 * transaction, and uses its key for every dependent record, including the investigator rows that
 * until then live only in dgvIstrazivaci.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;

using DBPersistance;

namespace Osiguranje
{
    /// <summary>
    /// Forma za izmenu ili dodavanje polise.
    /// </summary>
    public partial class FormPolisaKlinickaEdit : Form
    {
        /// <summary>
        /// Opens the item dialog for a new item (izmena false) or for the grid's current row
        /// (izmena true). On OK it mirrors the dialog's values into the stavke table and queues the
        /// matching event in stavkePolise. The database is only touched later, when
        /// buttonPotvrda_Click runs stavkePolise.Execute inside its transaction.
        /// </summary>
        private void ManipulacijaStavkom(bool izmena)
        {
            DataRowView pomstavka = null;

            if (izmena)
            {
                // The binding manager for the grid's source and member gives the row the grid has
                // selected, and that row is handed to the dialog.
                BindingManagerBase bmb = BindingContext[dataGrid1.DataSource, dataGrid1.DataMember];
                pomstavka = (DataRowView)bmb.Current;
            }

            FormPolisaStavkaEdit fpe = new FormPolisaStavkaEdit(izmena, pomstavka);

            if (fpe.ShowDialog(this) == DialogResult.OK)
            {
                if (!izmena)
                {
                    // A new row is added through the table's default view and takes as its
                    // PolisaStavka the value AddEvent returns. A later edit or delete of this row
                    // passes that same number back to AddEvent.
                    pomstavka = stavke.DefaultView.AddNew();
                    pomstavka["PolisaStavka"] =
                        stavkePolise.AddEvent(0, fpe.pstavka, DbEventType.dbeAdd);
                }
                else
                    stavkePolise.AddEvent(
                        (int)pomstavka["PolisaStavka"], fpe.pstavka, DbEventType.dbeChange);

                // BeginEdit and EndEdit make the five copied values plus Cekirano one edit. For a
                // row from AddNew, EndEdit is what commits it into stavke. Cekirano is always set
                // to true, for adds and changes alike.
                pomstavka.BeginEdit();
                pomstavka["Polisa"] = fpe.pstavka.GetValue("Polisa");
                pomstavka["Opis"] = fpe.pstavka.GetValue("Opis");
                pomstavka["SumaOsiguranja"] = fpe.pstavka.GetValue("SumaOsiguranja");
                pomstavka["PremijskaStopa"] = fpe.pstavka.GetValue("PremijskaStopa");
                pomstavka["Premija"] = fpe.pstavka.GetValue("Premija");
                pomstavka["Cekirano"] = true;
                pomstavka.EndEdit();

                // Only a new row is selected here; an edited row is already the grid's current
                // one.
                if (!izmena)
                    Selekcija.DataGrid(dataGrid1, pomstavka, "PolisaStavka");

                // SetovanjeUkupno is called after every change to the items, here and after a
                // delete.
                SetovanjeUkupno();
            }
        }

        /// <summary>
        /// Deletes the current item after a Yes. The row leaves stavke at once, while the database
        /// delete is only queued in stavkePolise, as an event carrying a PolisaStavka that holds
        /// just the key.
        /// </summary>
        private void button10_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(
                    "Da li želite da obrišete izabranu stavku polise?", "Brisanje",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                BindingManagerBase bmb = BindingContext[dataGrid1.DataSource, dataGrid1.DataMember];
                DataRowView pomstavka = (DataRowView)bmb.Current;

                PolisaStavka lstavka = new PolisaStavka();
                lstavka.SetValue("PolisaStavka", pomstavka["PolisaStavka"]);

                // The key is read and queued while the row is still in stavke; the removal comes
                // after it.
                stavkePolise.AddEvent((int)pomstavka["PolisaStavka"], lstavka, DbEventType.dbeDelete);
                stavke.Rows.Remove(pomstavka.Row);

                Selekcija.DataGrid(dataGrid1, null, null);
                SetovanjeUkupno();
            }
        }
		
		/// <summary>
		/// Shared Click handler that opens the partner dialog. On OK it refills a combo and selects
		/// the returned partner in it: komBroker when the sender is button6, komUgovarac for any
		/// other sender.
		/// </summary>
		void Button6Click(object sender, EventArgs e)
		{
			FormPartner fup = new FormPartner(true, true);
			
			if (fup.ShowDialog(this) == DialogResult.OK)
			{
				// zabrana stays true only while PopunitiKombo refills the combo, and is reset to
				// false before the returned partner is selected.
				zabrana = true;
				Kombo komb = komUgovarac;
				if (sender.Equals(button6))
					komb = komBroker;
				komb.PopunitiKombo();
				zabrana = false;
				
				// The refill comes before the selection, which looks the partner up by the
				// dialog's Partner value as text.
				komb.Selekcija(fup.rezultat["Partner"].ToString());
			}
		}

        #region Event handleri forme

        /// <summary>
        /// Validates the form, copies it into polisa, mms and a study object, saves everything in
        /// one transaction and closes the form with OK. Each failing check shows a message, focuses
        /// the field to fix and returns with the form still open. The checks run in order, so only
        /// the first failure is reported.
        /// </summary>
        private void buttonPotvrda_Click(object sender, EventArgs e) {
            #region Validacija
            // The study and its investigators are checked on a clinical policy only.
            if (Klinicka) {
                if (dgvIstrazivaci.RowCount == 0) {
                    MessageBox.Show("Nedostaje bar jedan istraživač!", "Nepotpun unos");
                    dgvIstrazivaci.Focus();

                    return;
                }

                try {
                    // Each patient count must parse as Int32; the parsed value is thrown away, so
                    // the try only proves the text is an integer. For example "12" passes, while
                    // "12.5", an empty box or a value above 2147483647 fails.
                    Int32 br = Int32.Parse(this.txtBrojPacijenataOd.Text);
                } catch {
                    MessageBox.Show("Broj pacijenata mora biti ceo!", "Neispravan unos");
                    this.txtBrojPacijenataOd.Focus();

                    return;
                }

                try {
                    Int32 br = Int32.Parse(this.txtBrojPacijenataDo.Text);
                } catch {
                    MessageBox.Show("Broj pacijenata mora biti ceo!", "Neispravan unos");
                    this.txtBrojPacijenataDo.Focus();

                    return;
                }

                // Int32.Parse accepts a leading minus, so negative counts pass the parses above
                // and are refused here by their first character. A count of 0 passes this check.
                if (this.txtBrojPacijenataOd.Text.StartsWith("-")) {
                    MessageBox.Show("Broj pacijenata mora biti veći od nule!", "Neispravan unos");
                    this.txtBrojPacijenataOd.Focus();
                    return;
                } else if (this.txtBrojPacijenataDo.Text.StartsWith("-")) {
                    MessageBox.Show("Broj pacijenata mora biti veći od nule!", "Neispravan unos");
                    this.txtBrojPacijenataDo.Focus();
                    return;
                } else if ((Int32.Parse(this.txtBrojPacijenataDo.Text) - Int32.Parse(this.txtBrojPacijenataOd.Text)) < 0 && Int32.Parse(this.txtBrojPacijenataDo.Text) != 0) {
                    MessageBox.Show("Maksimalni broj pacijenata mora biti veći od minimalnog!", "Neispravan unos");
                    this.txtBrojPacijenataOd.Focus();
                    return;
                } else if (Int32.Parse(this.txtBrojPacijenataOd.Text) == 0 && Int32.Parse(this.txtBrojPacijenataDo.Text) == 0) {
                    MessageBox.Show("Minimalni i maksimalni broj pacijenata ne smeju istovremeno imati vrednost 0!", "Neispravan unos");
                    this.txtBrojPacijenataOd.Focus();
                    return;
                }
            }


            // The policy number is required only while textBox1 is enabled; a disabled box isn't
            // checked, and its text is still saved as Broj below.
            if (textBox1.Enabled && textBox1.Text.Trim() == "") {
                MessageBox.Show("Nedostaje broj polise!", "Nepotpun unos");
                textBox1.Focus();

                return;
            }
				
            if (comboBox3.SelectedIndex < 0) {
                MessageBox.Show("Nedostaje vrsta osiguranja!", "Nepotpun unos");
                comboBox3.Focus();

                return;
            }
				
            if (comboBox4.SelectedIndex < 0) {
                MessageBox.Show("Nedostaje ugovarač!", "Nepotpun unos");
                comboBox4.Focus();

                return;
            }
            // At least one row in osiguranici is needed; on failure button11 gets focus.
            if (osiguranici.Rows.Count <= 0) {
                MessageBox.Show("Nedostaje osiguranik!", "Nepotpun unos");
                button11.Focus();

                return;
            }
			
            // Only the date parts are compared, so equal days pass whatever their times; the end
            // may not fall on an earlier day than the start.
            if (dateTimePicker2.Value.Date > dateTimePicker3.Value.Date) {
                MessageBox.Show("Datum završetka važenja ne sme biti manji od datuma početka važenja!", "Nepotpun unos");
                dateTimePicker3.Focus();
                return;
            }

            // The txtFransProc check is chained as an else to this one, which returns, so it runs
            // whenever items exist. It reads the text through iznosUDouble with 2 and refuses
            // anything above 100.
            if (stavke.Rows.Count <= 0) {
                MessageBox.Show("Nedostaje stavka polise!", "Nepotpun unos");
                button8.Focus();
                return;
            }

            else if (iznosUDouble(txtFransProc.Text, 2) > 100) {
                MessageBox.Show("Procenat ne sme biti veći od 100!", "Nepravilan unos");
                txtFransProc.Focus();
                return;
            }
            #region Validacije saosiguranja

            // Walks the view of sareosig. Reinsurance rows are checked against the policy period.
            // Every other row whose date differs from the start gets a change queued that moves it
            // to the start value.
            foreach (DataRowView savrsta in sareosig.DefaultView) {
                if (Bool.Parse(savrsta["Reosiguranje"])) {
                    // The start is compared by date only; the end uses the full picker value.
                    if ((DateTime)savrsta["Datum"] < dateTimePicker2.Value.Date ||
                        (DateTime)savrsta["Datum"] > dateTimePicker3.Value) {
                            // On failure the offending row is selected in dataGrid3 by its
                            // Osiguravac key, then focus moves to button14.
                            MessageBox.Show("Datum reosiguranja mora biti u okviru perioda važenja osiguranja!", "Nepravilan unos");
                            Selekcija.DataGrid(dataGrid3, savrsta, "Osiguravac");
                            button14.Focus();
                            return;
                        }
                }
                else {
                    // Here the full start value, time included, is compared. A row dated the same
                    // day at another time therefore still gets a change queued.
                    if ((DateTime)savrsta["Datum"] != dateTimePicker2.Value) {
                        Osiguravac os = new Osiguravac();
                        // The Osiguravac copy takes every column of sareosig except Naziv and
                        // Vrsta, then Datum is overwritten with the start value. The change is
                        // queued under the row's Osiguravac key. The event is queued during
                        // validation, so it stays in sareosigPolise even when a later check or the
                        // offer prompt stops this click.
                        foreach (DataColumn kol in sareosig.Columns) {
                            string ime = kol.ColumnName;
                            if (ime != "Naziv" && ime != "Vrsta")
                                os.SetValue(ime, savrsta[ime]);
                        }

                        os.SetValue("Datum", dateTimePicker2.Value);
                        sareosigPolise.AddEvent((int)savrsta["Osiguravac"], os, DbEventType.dbeChange);
                    }
                }
            }

            #endregion
			
            if (comboBox7.SelectedIndex < 0) {
                MessageBox.Show("Nedostaje valuta plaćanja!", "Nepotpun unos");
                comboBox7.Focus();

                return;
            }

            // label53 must parse to a value other than 0; button7 is the control focused to set
            // it.
            if (double.Parse(label53.Text) == 0) {
                MessageBox.Show("Kurs mora imati vrednost!", "Nepravilan unos");
                button7.Focus();

                return;
            }

            // The text fields from here on are tested for emptiness, then read with double.Parse,
            // which uses the current culture.
            if (textBox3.Text.Trim() == "") {
                MessageBox.Show("Nedostaje vrednost tehničke premije!", "Nepotpun unos");
                textBox3.Focus();

                return;
            }

            // label44 is the upper bound for textBox3 here and for textBox5 below. With label44 at
            // 1000, a textBox3 of 1200 is refused, while 1000 passes because only a greater value
            // fails.
            if (double.Parse(textBox3.Text) > double.Parse(label44.Text)) {
                MessageBox.Show("Vrednost tehničke premije ne može biti veća od ukupne premije!", "Nepravilan unos");
                textBox3.Focus();

                return;
            }

            if (textBox4.Text.Trim() == "") {
                MessageBox.Show("Nedostaje stopa tehničke premije!", "Nepotpun unos");
                textBox4.Focus();

                return;
            }

            if (textBox5.Text.Trim() == "") {
                MessageBox.Show("Nedostaje vrednost režijskog dodatka!", "Nepotpun unos");
                textBox5.Focus();

                return;
            }

            if (double.Parse(textBox5.Text) > double.Parse(label44.Text)) {
                MessageBox.Show("Vrednost režijskog dodatka ne može biti veća od ukupne premije!", "Nepravilan unos");
                textBox5.Focus();

                return;
            }

            if (textBox6.Text.Trim() == "") {
                MessageBox.Show("Nedostaje stopa režijskog dodatka!", "Nepotpun unos");
                textBox6.Focus();

                return;
            }

            // A negative label44 is refused without moving focus, since a label can't take it.
            if (double.Parse(label44.Text) < 0) {
                MessageBox.Show("Ukupna premija mora biti pozitivna!", "Nepravilan unos");
                return;
            }

            // The broker fields are checked only while textBox10 is enabled, and textBox10 may not
            // exceed textBox5. The same Enabled test later decides whether they are saved or
            // replaced by 0.
            if (textBox10.Enabled) {
                if (textBox10.Text.Trim() == "") {
                    MessageBox.Show("Nedostaje vrednost provizije brokera!", "Nepotpun unos");
                    textBox10.Focus();
                    return;
                }

                if (textBox11.Text.Trim() == "") {
                    MessageBox.Show("Nedostaje stopa provizije brokera!", "Nepotpun unos");
                    textBox11.Focus();
                    return;
                }

                if (double.Parse(textBox10.Text) > double.Parse(textBox5.Text)) {
                    MessageBox.Show("Vrednost provizije brokera ne može biti veća od vrednosti režijskog dodatka!", "Nepravilan unos");
                    textBox10.Focus();
                    return;
                }
            }

            // groupBox1's visibility gates the second set of fields. textBox20 is bounded by
            // textBox3 and textBox22 by textBox5. When textBox18 is enabled, textBox18 is bounded
            // by textBox10.
            if (groupBox1.Visible) {
                if (this.textBox20.Text.Trim() == "") {
                    MessageBox.Show("Nedostaje vrednost primljene tehničke premije!", "Nepotpun unos");
                    this.textBox20.Focus();

                    return;
                }

                if (double.Parse(this.textBox20.Text) > double.Parse(this.textBox3.Text)) {
                    MessageBox.Show("Vrednost primljene tehničke premije ne može biti veća od ukupne vrednosti tehničke premije!", "Nepravilan unos");
                    this.textBox20.Focus();
                    return;
                }

                if (this.textBox21.Text.Trim() == "") {
                    MessageBox.Show("Nedostaje stopa primljene tehničke premije!", "Nepotpun unos");
                    this.textBox21.Focus();

                    return;
                }

                if (this.textBox22.Text.Trim() == "") {
                    MessageBox.Show("Nedostaje vrednost primljenog režijskog dodatka!", "Nepotpun unos");
                    this.textBox22.Focus();

                    return;
                }

                if (double.Parse(this.textBox22.Text) > double.Parse(this.textBox5.Text)) {
                    MessageBox.Show("Vrednost primljenog režijskog dodatka ne može biti veća od ukupnog vrednosti režijskog dodatka!", "Nepravilan unos");
                    this.textBox22.Focus();
                    return;
                }

                if (this.textBox23.Text.Trim() == "") {
                    MessageBox.Show("Nedostaje stopa primljenog režijskog dodatka!", "Nepotpun unos");
                    this.textBox23.Focus();
                    return;
                }


                if (textBox18.Enabled) {
                    if (textBox18.Text.Trim() == "") {
                        MessageBox.Show("Nedostaje vrednost raspodele provizije brokera!", "Nepotpun unos");
                        textBox18.Focus();
                        return;
                    }

                    if (textBox19.Text.Trim() == "") {
                        MessageBox.Show("Nedostaje stopa raspodele provizije brokera!", "Nepotpun unos");
                        textBox19.Focus();
                        return;
                    }

                    // On this failure focus goes to textBox10, not to textBox18.
                    if (double.Parse(textBox18.Text) > double.Parse(textBox10.Text)) {
                        MessageBox.Show("Vrednost raspodele provizije brokera ne može biti veća od ukupne vrednosti provizije brokera!", "Nepravilan unos");
                        textBox10.Focus();
                        return;
                    }
                }
            }
            // textBox13 is bounded by label60; neither is tested for emptiness before parsing.
            if (double.Parse(textBox13.Text) > double.Parse(label60.Text)) {
                MessageBox.Show("Maksimalna moguća šteta ne može biti veća od ukupne sume osiguranja!", "Nepravilan unos");
                textBox13.Focus();
                return;
            }
            #endregion

            #region Setovanje
				
            polisa.SetValue("Broj", textBox1.Text.Trim());
            polisa.SetValue("ListPokrica", textBox24.Text.Trim());
            // SumaOsiguranja and UkupnaSumaOsiguranja both come from label57.Tag, which must hold
            // a boxed double for this cast. Premija parses label57's text instead, and IznosCarine
            // is always 0.
            polisa.SetValue("SumaOsiguranja", (Double)label57.Tag);
            polisa.SetValue("IznosCarine", double.Parse("0"));
            polisa.SetValue("UkupnaSumaOsiguranja", (Double)label57.Tag);
            polisa.SetValue("Premija", double.Parse(label57.Text));
            polisa.SetValue("Kolicina", double.Parse(textBox12.Text));
            polisa.SetValue("UkupnaPremija", double.Parse(label44.Text));
            polisa.SetValue("TehnickaPremija", double.Parse(textBox3.Text));
            polisa.SetValue("TehnickaPremijaProc", double.Parse(textBox4.Text));	
            polisa.SetValue("RezijskiDodatak", double.Parse(textBox5.Text));
            polisa.SetValue("RezijskiDodatakProc", double.Parse(textBox6.Text));
            polisa.SetValue("Komentar", textBox7.Text.Trim());
				
            // mms takes its Polisa key from polisa only after the policy is saved, inside the
            // transaction below.
            mms.SetValue("SumaOsiguranja", double.Parse(textBox8.Text));
            mms.SetValue("MMS", double.Parse(textBox13.Text));
            mms.SetValue("MMSProc", double.Parse(textBox14.Text));
            mms.SetValue("Samopridrzaj", double.Parse(textBox15.Text));
            mms.SetValue("SamopridrzajProc", double.Parse(textBox16.Text));
            mms.SetValue("Naslov", textBox25.Text.Trim());
            mms.SetValue("NazivReda1", textBox26.Text.Trim());
            mms.SetValue("VrednostReda1", textBox27.Text.Trim());
            mms.SetValue("NazivReda2", textBox28.Text.Trim());
            mms.SetValue("VrednostReda2", textBox29.Text.Trim());
            mms.SetValue("Napomena", textBox30.Text.Trim());
            mms.SetValue("ClanKomisije1", textBox31.Text.Trim());
            mms.SetValue("ClanKomisije2", textBox32.Text.Trim());
            mms.SetValue("ClanKomisije3", textBox33.Text.Trim());
            mms.SetValue("Datum", dateTimePicker4.Value);
				
            // The broker amounts are stored as 0 whenever textBox10 is disabled, whatever the
            // boxes hold.
            double l_provizijabrokera = 0, l_provizijabrokeraproc = 0;
            if (textBox10.Enabled) {
                l_provizijabrokera = double.Parse(textBox10.Text);
                l_provizijabrokeraproc = double.Parse(textBox11.Text);
            }
				
            polisa.SetValue("ProvizijaBrokera", l_provizijabrokera);
            polisa.SetValue("ProvizijaBrokeraProc", l_provizijabrokeraproc);
				
				
            // The S_ amounts are 0 unless groupBox1 is visible. The two broker S_ values also need
            // textBox18 enabled, matching the validation gates above.
            double l_s_tehnickapremija = 0, l_s_tehnickapremijaproc = 0, l_s_rezijskidodatak = 0,
            l_s_rezijskidodatakproc = 0, l_s_provizijabrokera = 0, l_s_provizijabrokeraproc = 0;
            if (groupBox1.Visible) {
                l_s_tehnickapremija = double.Parse(this.textBox20.Text);
                l_s_tehnickapremijaproc = double.Parse(this.textBox21.Text);
                l_s_rezijskidodatak = double.Parse(this.textBox22.Text);
                l_s_rezijskidodatakproc = double.Parse(this.textBox23.Text);
                if (textBox18.Enabled) {
                    l_s_provizijabrokera = double.Parse(textBox18.Text);
                    l_s_provizijabrokeraproc = double.Parse(textBox19.Text);
                }
            }
			
            polisa.SetValue("S_TehnickaPremija", l_s_tehnickapremija);
            polisa.SetValue("S_TehnickaPremijaProc", l_s_tehnickapremijaproc);
            polisa.SetValue("S_RezijskiDodatak", l_s_rezijskidodatak);
            polisa.SetValue("S_RezijskiDodatakProc", l_s_rezijskidodatakproc);
            polisa.SetValue("S_ProvizijaBrokera", l_s_provizijabrokera);
            polisa.SetValue("S_ProvizijaBrokeraProc", l_s_provizijabrokeraproc);
            polisa.SetValue("VrstaPolise", komVrstaPolise.Sifra());
            polisa.SetValue("Ponuda", komPonuda.Sifra());
            polisa.SetValue("Pred_Polisa", komPredPolisa.Sifra());
            polisa.SetValue("Osiguranje", komOsiguranje.Sifra());
            polisa.SetValue("Ugovarac", komUgovarac.Sifra());
            polisa.SetValue("Broker", komBroker.Sifra());
            polisa.SetValue("Valuta", komValuta.Sifra());
            polisa.SetValue("Kurs", double.Parse(label53.Text));
            polisa.SetValue("DatumPolise", dateTimePicker1.Value);
            polisa.SetValue("DatumPocetka", dateTimePicker2.Value);
            polisa.SetValue("DatumZavrsetka", dateTimePicker3.Value);
            Int32 brojdana = Int32.Parse(label39.Text.Trim());
            polisa.SetValue("BrojDana", brojdana);
            polisa.SetValue("NaNeodredjeno", checkBox2.Checked);
            // PostavljanjePolise runs after every field above is set and before the study object
            // copies the Polisa key.
            PostavljanjePolise();
            #region Validacija ekstra polja klinicka
            // pke's Polisa is set here and again after polisa.Save. For a new policy or an aneks,
            // the key is read from polisa only after that save.
            PolisaKlinickaEkstra pke = new PolisaKlinickaEkstra();
            pke.SetValue("Polisa", polisa.GetValue("Polisa"));
            pke.SetValue("NazivStudije", this.txtNazivStudije.Text);
            pke.SetValue("BrojProtokola", this.txtBrojProtokola.Text);
            // The patient counts are stored as the box text, not as the parsed numbers.
            // txtFransiza and txtFransProc go through iznosUDouble with 2.
            pke.SetValue("BrojPacijenataOd", this.txtBrojPacijenataOd.Text);
            pke.SetValue("BrojPacijenataDo", this.txtBrojPacijenataDo.Text);
            pke.SetValue("BrojFaze", this.txtBrojFaze.Text);
            pke.SetValue("Fransiza", this.iznosUDouble(this.txtFransiza.Text, 2));
            pke.SetValue("FransProc", this.iznosUDouble(this.txtFransProc.Text, 2));
            #endregion

            // When comboBox1 has text, Cancel on this prompt stops before any database work and
            // puts focus back on comboBox1.
            if (comboBox1.Text != "")
                if (MessageBox.Show("Izabrana ponuda smatraće se realizovanom i biće arhivirana.",
                                    "Informacija", MessageBoxButtons.OKCancel,
                                    MessageBoxIcon.Information) != DialogResult.OK) {
                    comboBox1.Focus();
                    return;
                }
            #region Unos u bazu i zatvaranje forme
            // An aneks is saved as a new policy: izmena becomes false and the key 0, so every
            // Save(!izmena) below gets true, and the new key is kept in idPolisaAneks. izmena is a
            // field, so it stays false after this click.
            if (aneks) {
                izmena = false;
                polisa.SetValue("Polisa", 0);
            }

            // ponavljanje starts true on each pass. Only a duplicate-key error with checkBox1
            // checked sets it false, which has already rolled back and then runs the whole
            // transaction again. With auto numbering on, MySQL error 1062 means rollback and
            // retry. With it off, 1062 shows the integrity message and returns. Any other
            // MySqlException is rolled back and rethrown.
            bool ponavljanje;
            do {
                ponavljanje = true;
                try {
                    DbConnection.BeginTransaction();

                    // AutoSifra sits inside the loop and the transaction, so it runs again on
                    // every retry.
                    if (checkBox1.Checked)
                        polisa.AutoSifra();

                    // The policy is saved first because every record below takes its Polisa key
                    // from polisa after this save. Each failing Save shows a message, rolls back
                    // and returns, leaving the form open.
                    if (!polisa.Save(!izmena)) {
                        MessageBox.Show("Neuspešan unos podataka u bazu!\n", "Greška");
                        DbConnection.RollbackTransaction();
                        return;
                    }

                    if (aneks) {
                        idPolisaAneks = Int32.Parse(polisa.GetValue("Polisa").ToString());
                    }

                    #region Polisa Klinicka
                    mms.SetValue("Polisa", polisa.GetValue("Polisa"));
                    if (!mms.Save(!izmena)) {
                        MessageBox.Show("Neuspešan unos podataka u bazu!\n", "Greška");
                        DbConnection.RollbackTransaction();
                        return;
                    }

                    pke.SetValue("Polisa", polisa.GetValue("Polisa"));
                    // brisanjeEkstra is called with the policy key for every kind of policy,
                    // before the clinical-only save just below.
                    if (!PolisaKlinickaEkstra.brisanjeEkstra(polisa.GetValue("Polisa").ToString())) {
                        MessageBox.Show("Neuspešan unos podataka u bazu!\n", "Greška");
                        DbConnection.RollbackTransaction();
                        return;
                    }
                    // A policy of another kind keeps no study row.
                    if (Klinicka && !pke.Save(true)) {
                        MessageBox.Show("Neuspešan unos podataka u bazu!\n", "Greška");
                        DbConnection.RollbackTransaction();
                        return;
                    }
                    #endregion

                    #region Istrazivaci
                    // Investigators are saved in two passes. The first saves each grid row as a
                    // new Istrazivac and writes its IDIstrazivac into the row's Sifra cell. The
                    // second links those ids to the policy, so it has to follow the first. Ids
                    // written into the grid stay there even if a later step rolls back.
                    if (!PolisaKlinickaIstrazivaci.brisanjeIstrazivaca(polisa.GetValue("Polisa").ToString())) {
                        MessageBox.Show("Neuspešan unos podataka u bazu!\n", "Greška");
                        DbConnection.RollbackTransaction();
                        return;
                    }

                    foreach (DataGridViewRow nSelectedRow in this.dgvIstrazivaci.Rows) {
                        Istrazivac i = new Istrazivac();
                        i.SetValue("ImePrezime", nSelectedRow.Cells["Naziv"].Value.ToString());
                        i.SetValue("NazivInstitucije", nSelectedRow.Cells["Institucija"].Value.ToString());
                        i.SetValue("Adresa", nSelectedRow.Cells["Adresa"].Value.ToString());
                        i.SetValue("Grad", nSelectedRow.Cells["Grad"].Value.ToString());
                        i.SetValue("Drzava", nSelectedRow.Cells["Drzava"].Value.ToString());

                        if (!i.Save(true)) {
                            MessageBox.Show("Neuspešan unos podataka u bazu!\n", "Greška");
                            DbConnection.RollbackTransaction();
                            return;
                        }

                        nSelectedRow.Cells["Sifra"].Value = i.GetValue("IDIstrazivac").ToString();
                    }

                    foreach (DataGridViewRow nSelectedRow in this.dgvIstrazivaci.Rows) {
                        PolisaKlinickaIstrazivaci pki = new PolisaKlinickaIstrazivaci();
                        pki.SetValue("Polisa", polisa.GetValue("Polisa"));
                        pki.SetValue("IDIstrazivac", nSelectedRow.Cells["Sifra"].Value.ToString());

                        if (!pki.Save(true)) {
                            MessageBox.Show("Neuspešan unos podataka u bazu!\n", "Greška");
                            DbConnection.RollbackTransaction();
                            return;
                        }
                    }
                    #endregion
					
					
                    // SetField is given the saved policy key for the PolisaStavka objects. Execute
                    // then applies the add, change and delete events queued by ManipulacijaStavkom
                    // and button10_Click.
                    stavkePolise.SetField(typeof(PolisaStavka), "Polisa", polisa.GetValue("Polisa"));

                    if (!stavkePolise.Execute()) {
                        MessageBox.Show("Neuspešan unos stavki polise u bazu!", "Greška");
                        DbConnection.RollbackTransaction();
                        return;
                    }

                    // The conditions are rebuilt in three steps. Add events are built from the
                    // checked ids of clbUslovi. PolisaUslov.Delete is called for the policy. Then
                    // the adds run, so with nothing checked no add follows the delete.
                    DbObjectArray uslovi = new DbObjectArray();
					
                    foreach (string sif in clbUslovi.CheckedIdList()) {
                        PolisaUslov polu = new PolisaUslov();
                        polu.SetValue("Polisa", polisa.GetValue("Polisa"));
                        polu.SetValue("UslovOsiguranja", sif);
                        uslovi.AddEvent(0, polu, DbEventType.dbeAdd);
                    }

                    PolisaUslov.Delete(Int32.Parse(polisa.GetValue("Polisa").ToString()));

                    if (!uslovi.Execute()) {
                        MessageBox.Show("Neuspešan unos uslova polise u bazu!\n", "Greška");
                        DbConnection.RollbackTransaction();
                        return;
                    }
					
                    // Insured partners follow the same pattern: one add per osiguranici row,
                    // BrisanjeOsiguranika for the key, then Execute.
                    DbObjectArray osigs = new DbObjectArray();
                    foreach (DataRow r in osiguranici.Rows) {
                        Osiguranik ou = new Osiguranik();
                        ou.SetValue("Polisa", polisa.GetValue("Polisa"));
                        ou.SetValue("Partner", r["Partner"]);	
                        osigs.AddEvent(0, ou, DbEventType.dbeAdd);
                    }
                    Osiguranik.BrisanjeOsiguranika(polisa.GetValue("Polisa").ToString());
                    if (!osigs.Execute()) {
                        MessageBox.Show("Neuspešan unos osiguranika polise u bazu!\n", "Greška");
                        DbConnection.RollbackTransaction();
                        return;
                    }
					
                    // sareosigPolise gets the key the same way; its events include the date
                    // changes queued during validation.
                    sareosigPolise.SetField(typeof(Osiguravac), "Polisa", polisa.GetValue("Polisa"));
                    if (!sareosigPolise.Execute()) {
                        MessageBox.Show("Neuspešan unos saosiguranja / reosiguranja u bazu!", "Greška");
                        DbConnection.RollbackTransaction();
                        return;
                    }

                    // AzuriranjeDatuma gets the policy key and the saved DatumZavrsetka, after the
                    // coinsurer events have run.
                    Osiguravac.AzuriranjeDatuma(polisa.GetValue("Polisa").ToString(), (DateTime)polisa.GetValue("DatumZavrsetka"));

                    // The chosen offer is loaded by komPonuda's code, marked Arhiviran and saved
                    // with false. This happens inside the transaction, just before the commit.
                    if (comboBox1.Text != "") {
                        Ponuda pon = new Ponuda();
                        pon.SetValue("Ponuda", komPonuda.Sifra());
                        if (pon.Load()) {
                            pon.SetValue("Arhiviran", true);
                            pon.Save(false);
                        }
                    }

                    DbConnection.CommitTransaction();
                } catch (MySql.Data.MySqlClient.MySqlException exc) {
                    DbConnection.RollbackTransaction();
						
                    Int32 brojGreske = exc.Number;
						
                    switch (brojGreske) {
                        case 1062 : // Greska - uneta policy number vec postoji (kljuc)
                                if (checkBox1.Checked) {
                            ponavljanje = false;	// Policy number u tabeli Sifarnik..., ali ga nema u tabeli Polisa - to je u redu, nastaviti cuvanje...
                        } else {
                            Poruka.MySqlPovredaIntegriteta("polisa sa brojem '" + textBox1.Text.Trim() + "'", izmena);

                            return;
                        }
                        break;
                        default:
                            throw;
                    }

                }
            } while (!ponavljanje);
            #endregion
            // Setting DialogResult closes this modal form; the caller sees OK only after a commit.
            this.DialogResult = DialogResult.OK;
            #endregion
        }


        /// <summary>
        /// Handles clicks on the two icon columns of dgvIstrazivaci. Dugmici opens the investigator
        /// dialog filled from the row and writes its values back on OK. Dugmici2 removes the row
        /// after a Yes. Header clicks (RowIndex -1) and clicks in other columns return at once.
        /// These edits stay in the grid until the next confirm saves its rows.
        /// </summary>
        private void DgvIstrazivaciCellClick(object sender, DataGridViewCellEventArgs e) {
            if (e.RowIndex < 0 || e.ColumnIndex != this.dgvIstrazivaci.Columns["Dugmici"].Index && e.ColumnIndex != this.dgvIstrazivaci.Columns["Dugmici2"].Index) {
                return;
            }

            if (e.ColumnIndex == this.dgvIstrazivaci.Columns["Dugmici"].Index) {
                string polisaIstrazivacSifra = this.dgvIstrazivaci.Rows[e.RowIndex].Cells["Sifra"].Value.ToString();

                FormPolisaIstrazivac f = new FormPolisaIstrazivac();
                f.txtImePrezime.Text = this.dgvIstrazivaci.Rows[e.RowIndex].Cells["Naziv"].Value.ToString();
                f.txtNazivInstitucije.Text = this.dgvIstrazivaci.Rows[e.RowIndex].Cells["Institucija"].Value.ToString();
                f.txtAdresa.Text = this.dgvIstrazivaci.Rows[e.RowIndex].Cells["Adresa"].Value.ToString();
                f.txtGrad.Text = this.dgvIstrazivaci.Rows[e.RowIndex].Cells["Grad"].Value.ToString();
                f.txtDrzava.Text = this.dgvIstrazivaci.Rows[e.RowIndex].Cells["Drzava"].Value.ToString();
                if (f.ShowDialog() == DialogResult.OK) {
                    this.dgvIstrazivaci.Rows[e.RowIndex].Cells["Naziv"].Value = f.txtImePrezime.Text;
                    this.dgvIstrazivaci.Rows[e.RowIndex].Cells["Institucija"].Value = f.txtNazivInstitucije.Text;
                    this.dgvIstrazivaci.Rows[e.RowIndex].Cells["Adresa"].Value = f.txtAdresa.Text;
                    this.dgvIstrazivaci.Rows[e.RowIndex].Cells["Grad"].Value = f.txtGrad.Text;
                    this.dgvIstrazivaci.Rows[e.RowIndex].Cells["Drzava"].Value = f.txtDrzava.Text;
                }
            } else {
                if (MessageBox.Show("Da li potvrđujete brisanje?", "Potvrda o brisanju", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes) {
                    this.dgvIstrazivaci.Rows.RemoveAt(e.RowIndex);
                }
            }

        }

        /// <summary>
        /// Paints the cell's normal parts, then centers an icon over them: the edit icon in
        /// Dugmici, the delete icon in Dugmici2. A cell at Left 100 and Width 40 with a 16-pixel
        /// icon gives x = 100 + 20 - 8 = 112. Handled keeps the grid from painting the cell again.
        /// Header rows are left to default painting.
        /// </summary>
        private void DgvIstrazivaciCellPainting(object sender, DataGridViewCellPaintingEventArgs e) {
            if (e.ColumnIndex == this.dgvIstrazivaci.Columns["Dugmici"].Index && e.RowIndex >= 0) {
                e.Paint(e.CellBounds, DataGridViewPaintParts.All);
                Image image = Properties.Resources.izmena16;
                e.Graphics.DrawImage(image,
                                    e.CellBounds.Left + e.CellBounds.Width / 2 - image.Width / 2,
                                    e.CellBounds.Top + e.CellBounds.Height / 2 - image.Height / 2);
                e.Handled = true;
            } else if (e.ColumnIndex == this.dgvIstrazivaci.Columns["Dugmici2"].Index && e.RowIndex >= 0) {
                e.Paint(e.CellBounds, DataGridViewPaintParts.All);
                Image image = Properties.Resources.brisanje16;
                e.Graphics.DrawImage(image,
                                    e.CellBounds.Left + e.CellBounds.Width / 2 - image.Width / 2,
                                    e.CellBounds.Top + e.CellBounds.Height / 2 - image.Height / 2);
                e.Handled = true;
            }

        }


        /// <summary>
        /// Adds an investigator from the dialog's fields. When the grid has no data source yet, a
        /// table with five string columns is created and bound first, so the first add works on a
        /// blank grid. The casts below need the data source to be a DataTable.
        /// </summary>
        private void BtnDodajIstrazivacaClick(object sender, EventArgs e) {
            FormPolisaIstrazivac f = new FormPolisaIstrazivac();
            if (f.ShowDialog() == DialogResult.OK) {
                if (this.dgvIstrazivaci.DataSource == null) {
                    DataTable table = new DataTable("PolisaIstrazitelji");
                    DataColumn id = new DataColumn("ImePrezime", typeof(string));
                    table.Columns.Add(id);
                    id = new DataColumn("NazivInstitucije", typeof(string));
                    table.Columns.Add(id);
                    id = new DataColumn("Adresa", typeof(string));
                    table.Columns.Add(id);
                    id = new DataColumn("Grad", typeof(string));
                    table.Columns.Add(id);
                    id = new DataColumn("Drzava", typeof(string));
                    table.Columns.Add(id);
                    this.dgvIstrazivaci.DataSource = table;
                }
                // The row goes into the table itself: under Mono a row added through the view's
                // AddNew shows twice in the grid, and the empty copy breaks the save.
                DataRow row = ((DataTable)this.dgvIstrazivaci.DataSource).NewRow();
                row["ImePrezime"] = f.txtImePrezime.Text;
                row["NazivInstitucije"] = f.txtNazivInstitucije.Text;
                row["Adresa"] = f.txtAdresa.Text;
                row["Grad"] = f.txtGrad.Text;
                row["Drzava"] = f.txtDrzava.Text;
                ((DataTable)this.dgvIstrazivaci.DataSource).Rows.Add(row);
            }
        }
        #endregion
    }
}
