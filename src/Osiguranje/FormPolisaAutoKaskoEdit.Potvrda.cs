/*
 * Validates the policy edit form when the user confirms and, if every check passes, saves the
 * policy and its related records in one database transaction. ButtonPotvrdaClick runs its checks
 * in a fixed order; on the first failure it shows a message, focuses the offending control and
 * returns. After the checks it copies control values into the shared polisa and mms objects. It
 * then saves the policy, the instalment plan, the coverage record, mms, items, conditions, insured
 * parties and co-/reinsurance rows, and archives the selected offer. A duplicate-key error while
 * auto-numbering is on makes the whole transaction run again; txtBrojRataLeave clears a
 * non-integer instalment count when focus leaves that box.
 */
#region Using directives

using System;
using System.Data;
using System.Windows.Forms;

using DBPersistance;
#endregion

namespace Osiguranje
{
	public partial class FormPolisaAutoKaskoEdit : Form
	{
		#region Windows Form Designer generated code

		#region Dispose
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
		protected override void Dispose(bool disposing)
		{
			// Designer components are released only on an explicit Dispose call, not from a
			// finalizer; the base class is disposed in both cases.
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion
		#endregion


		
		#region Dugmad
		private void ButtonPotvrdaClick(object sender, System.EventArgs e)
		{
			// The policy number is required only while textBox1 is enabled; a disabled box skips
			// this check.
			if(textBox1.Enabled && textBox1.Text.Trim()=="")
			{
				MessageBox.Show("Nedostaje broj polise!", "Nepotpun unos");
				textBox1.Focus();
				return;
			}
			if(comboBox3.SelectedIndex<0)
			{
				MessageBox.Show("Nedostaje vrsta osiguranja!", "Nepotpun unos");
				comboBox3.Focus();
				return;
			}
			if(comboBox4.SelectedIndex<0)
			{
				MessageBox.Show("Nedostaje ugovarač!", "Nepotpun unos");
				comboBox4.Focus();
				return;
			}
			// osiguranici holds the insured parties that are written to the database further down,
			// so at least one row is required.
			if(osiguranici.Rows.Count<=0)
			{
				MessageBox.Show("Nedostaje osiguranik!", "Nepotpun unos");
				button11.Focus();
				return;
			}
			// Only the date parts are compared, so a start and end on the same day pass.
			if(dateTimePicker2.Value.Date > dateTimePicker3.Value.Date)
			{
				MessageBox.Show("Datum završetka važenja ne sme biti manji od datuma početka važenja!", "Nepotpun unos");
				dateTimePicker3.Focus();
				return;
			}

			// If jesuUnetePosebnostiKasko returns false, the handler stops here with no message of
			// its own.
			if (!this.jesuUnetePosebnostiKasko())
			{
				return;
			}
			
			//stavka polise
			if(stavke.Rows.Count<=0)
			{
				MessageBox.Show("Nedostaje stavka polise!", "Nepotpun unos");
				button8.Focus();
				return;
			}			
			if(dtpPrvaRata.Value.Date < dateTimePicker2.Value.Date)
			{
				MessageBox.Show("Datum prve rate ne sme biti manji od datuma početka važenja!", "Neispravan unos");
				dtpPrvaRata.Focus();
				return;
			}
			// When an existing policy already has a document of type Razno.idFaktIzlazAutoKasko,
			// its stored instalment count must match the entered one. The values are compared as
			// strings, so stored "3" against typed "03" is rejected.
			if(izmena)
			{
				string query="SELECT COUNT(*) FROM o_dokument WHERE polisa = "+polisa.GetValue("Polisa").ToString()+" AND dokumentvrsta = "+Razno.idFaktIzlazAutoKasko;
				int ret = Int32.Parse(DbSelect.ExecuteScalar(query).ToString());
				if(ret> 0)
				{
					query="SELECT pr.brojrata FROM o_polisarate pr INNER JOIN o_polisa p ON pr.polisa = p.polisa WHERE p.polisa = "+polisa.GetValue("Polisa").ToString();
					string resp = DbSelect.ExecuteScalar(query).ToString();
					if(resp != txtBrojRata.Text)
					{
						MessageBox.Show("Broj rata na fakturi i polisi mora biti isti!", "Nepravilan unos");
						return;
					}
				}
			}
			// Checks that instalments fit the validity period: the first instalment date is moved
			// forward by brojRata times the months per interval. For example, 1 March with 4
			// quarterly instalments gives 1 March of the next year, which fails if the period ends
			// 28 February. A bad count or an unknown interval text throws, and the empty catch
			// skips this check.
			try
			{
				int brojRata = Int32.Parse(txtBrojRata.Text);
				int mesecPolise = 0;
				if(cmbIntervalRate.Text == Razno.intervGodinaPolisaStr)
					mesecPolise = 12;
				else if(cmbIntervalRate.Text == Razno.intervJedanMesecPolisaStr)
					mesecPolise = 1;
				else if(cmbIntervalRate.Text == Razno.intervKvartalPolisaStr)
					mesecPolise = 3;
				else if(cmbIntervalRate.Text == Razno.intervPolaGodPolisaStr)
					mesecPolise = 6;
				else
					throw new Exception();
				DateTime pocetakRate = dtpPrvaRata.Value;
				pocetakRate = pocetakRate.AddMonths(brojRata*mesecPolise);
				// The left side is a date only, but the right side keeps the picker's time of day.
				if(pocetakRate.Date > dateTimePicker3.Value)
				{
					MessageBox.Show("Plaćanje na rate se mora izvršiti u obračunskom periodu važenja!", "Neispravan unos");
					dtpPrvaRata.Focus();
					return;
				}
			}
			catch
			{}
			
			// A reinsurance row must have its date inside the validity period. Any other row whose
			// date differs from the start gets a change event queued in sareosigPolise, and that
			// event stays queued if a later check returns.
			foreach(DataRowView r in sareosig.DefaultView)
			{
				if(Bool.Parse(r["Reosiguranje"]))
				{
					if((DateTime)r["Datum"] < dateTimePicker2.Value.Date || (DateTime)r["Datum"]>dateTimePicker3.Value)
					{
						MessageBox.Show("Datum reosiguranja mora biti u okviru perioda važenja osiguranja!", "Nepravilan unos");
						Selekcija.DataGrid(dataGrid3, r, "Osiguravac");
						button14.Focus();
						return;
					}
				}
				else
				{

					// This compares the full DateTime, time of day included.
					if((DateTime)r["Datum"] != dateTimePicker2.Value)
					{
						Osiguravac o = new Osiguravac();
						foreach(DataColumn c in sareosig.Columns)
						{
							string ime = c.ColumnName;
							// Naziv and Vrsta are skipped when copying the row into the Osiguravac
							// object.
							if(ime != "Naziv" && ime != "Vrsta")
								o.SetValue(ime, r[ime]);
						}
				
						o.SetValue("Datum", dateTimePicker2.Value);

						sareosigPolise.AddEvent((int)r["Osiguravac"], o, DbEventType.dbeChange);
					}
				}
			}
			if(comboBox7.SelectedIndex<0)
			{
				MessageBox.Show("Nedostaje valuta plaćanja!", "Nepotpun unos");
				comboBox7.Focus();
				return;
			}

			// label53 shows the exchange rate, and a rate of zero is rejected.
			if (Double.Parse(label53.Text) == 0)
			{
				MessageBox.Show("Kurs mora imati vrednost!", "Nepravilan unos");
				button7.Focus();
				return;
			}

			if(textBox3.Text.Trim()=="")
			{
				MessageBox.Show("Nedostaje vrednost tehničke premije!", "Nepotpun unos");
				textBox3.Focus();
				return;
			}
			// label44 holds the total premium; both the technical premium and the overhead amount
			// (textBox5) are capped by it.
			if(Double.Parse(textBox3.Text)>Double.Parse(label44.Text))
			{
				MessageBox.Show("Vrednost tehničke premije ne može biti veća od ukupne premije!", "Nepravilan unos");
				textBox3.Focus();
				return;
			}
			if(textBox4.Text.Trim()=="")
			{
				MessageBox.Show("Nedostaje stopa tehničke premije!", "Nepotpun unos");
				textBox4.Focus();
				return;
			}
			if(textBox5.Text.Trim()=="")
			{
				MessageBox.Show("Nedostaje vrednost režijskog dodatka!", "Nepotpun unos");
				textBox5.Focus();
				return;
			}
			if(Double.Parse(textBox5.Text)>Double.Parse(label44.Text))
			{
				MessageBox.Show("Vrednost režijskog dodatka ne može biti veća od ukupne premije!", "Nepravilan unos");
				textBox5.Focus();
				return;
			}
			if(textBox6.Text.Trim()=="")
			{
				MessageBox.Show("Nedostaje stopa režijskog dodatka!", "Nepotpun unos");
				textBox6.Focus();
				return;
			}
			if(Double.Parse(label44.Text)<0)
			{
				MessageBox.Show("Ukupna premija mora biti pozitivna!", "Nepravilan unos");
				return;
			}
			// Broker commission fields are checked only when enabled, and the commission value may
			// not exceed the overhead amount.
			if (textBox10.Enabled)
			{
				if (textBox10.Text.Trim() == "")
				{
					MessageBox.Show("Nedostaje vrednost provizije brokera!", "Nepotpun unos");
					textBox10.Focus();
					return;
				}
				if (textBox11.Text.Trim() == "")
				{
					MessageBox.Show("Nedostaje stopa provizije brokera!", "Nepotpun unos");
					textBox11.Focus();
					return;
				}
				if (Double.Parse(textBox10.Text) > Double.Parse(textBox5.Text))
				{
					MessageBox.Show("Vrednost provizije brokera ne može biti veća od vrednosti režijskog dodatka!", "Nepravilan unos");
					textBox10.Focus();
					return;
				}
			}

			// While groupBox1 is shown, each received amount must be present and no larger than
			// its matching total.
			if(groupBox1.Visible)
			{
				if(textBox20.Text.Trim()=="")
				{
					MessageBox.Show("Nedostaje vrednost primljene tehničke premije!", "Nepotpun unos");
					textBox20.Focus();
					return;
				}
				if(Double.Parse(textBox20.Text)>Double.Parse(textBox3.Text))
				{
					MessageBox.Show("Vrednost primljene tehničke premije ne može biti veća od ukupne vrednosti tehničke premije!", "Nepravilan unos");
					textBox20.Focus();
					return;
				}
				if(textBox21.Text.Trim()=="")
				{
					MessageBox.Show("Nedostaje stopa primljene tehničke premije!", "Nepotpun unos");
					textBox21.Focus();
					return;
				}
				if(textBox22.Text.Trim()=="")
				{
					MessageBox.Show("Nedostaje vrednost primljenog režijskog dodatka!", "Nepotpun unos");
					textBox22.Focus();
					return;
				}
				if(Double.Parse(textBox22.Text)>Double.Parse(textBox5.Text))
				{
					MessageBox.Show("Vrednost primljenog režijskog dodatka ne može biti veća od ukupnog vrednosti režijskog dodatka!", "Nepravilan unos");
					textBox22.Focus();
					return;
				}
				if(textBox23.Text.Trim()=="")
				{
					MessageBox.Show("Nedostaje stopa primljenog režijskog dodatka!", "Nepotpun unos");
					textBox23.Focus();
					return;
				}
				if (textBox18.Enabled)
				{
					if (textBox18.Text.Trim() == "")
					{
						MessageBox.Show("Nedostaje vrednost raspodele provizije brokera!", "Nepotpun unos");
						textBox18.Focus();
						return;
					}
					if (textBox19.Text.Trim() == "")
					{
						MessageBox.Show("Nedostaje stopa raspodele provizije brokera!", "Nepotpun unos");
						textBox19.Focus();
						return;
					}
					if (Double.Parse(textBox18.Text) > Double.Parse(textBox10.Text))
					{
						MessageBox.Show("Vrednost raspodele provizije brokera ne može biti veća od ukupne vrednosti provizije brokera!", "Nepravilan unos");
						textBox10.Focus();
						return;
					}
				}
			}
			
			// label60 holds the total sum insured, which caps the maximum possible loss in
			// textBox13.
			if (Double.Parse(textBox13.Text) > Double.Parse(label60.Text))
			{
				MessageBox.Show("Maksimalna moguća šteta ne može biti veća od ukupne sume osiguranja!", "Nepravilan unos");
				textBox13.Focus();
				return;
			}

			// Every check has passed at this point. SumaOsiguranja and UkupnaSumaOsiguranja are
			// both read from label57.Tag, which must hold a boxed double for the cast to work,
			// while Premija is parsed from label57.Text.
			polisa.SetValue("Broj", textBox1.Text.Trim());
			polisa.SetValue("ListPokrica", textBox24.Text.Trim());
			polisa.SetValue("SumaOsiguranja", (double)(label57.Tag));
			polisa.SetValue("IznosCarine", Double.Parse("0"));
			polisa.SetValue("UkupnaSumaOsiguranja", (double)(label57.Tag));
			polisa.SetValue("Premija", Double.Parse(label57.Text));
			polisa.SetValue("Kolicina", Double.Parse(textBox12.Text));
			polisa.SetValue("UkupnaPremija", Double.Parse(label44.Text));
			polisa.SetValue("TehnickaPremija", Double.Parse(textBox3.Text));
			polisa.SetValue("TehnickaPremijaProc", Double.Parse(textBox4.Text));
			polisa.SetValue("RezijskiDodatak", Double.Parse(textBox5.Text));
			polisa.SetValue("RezijskiDodatakProc", Double.Parse(textBox6.Text));
			polisa.SetValue("Komentar", textBox7.Text.Trim());
			polisa.SetValue("Predmet", textBox17.Text.Trim());

			// The mms record takes the sum insured, maximum possible loss, retention and
			// commission texts from the form; a non-numeric value throws here.
			mms.SetValue("SumaOsiguranja",Double.Parse(textBox8.Text));
			mms.SetValue("MMS", Double.Parse(textBox13.Text));
			mms.SetValue("MMSProc", Double.Parse(textBox14.Text));
			mms.SetValue("Samopridrzaj", Double.Parse(textBox15.Text));
			mms.SetValue("SamopridrzajProc", Double.Parse(textBox16.Text));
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

			// Disabled broker commission fields are saved as zero.
			double pbr1 = 0;
			double pbr2 = 0;
			if (textBox10.Enabled)
			{
				pbr1 = Double.Parse(textBox10.Text);
				pbr2 = Double.Parse(textBox11.Text);
			}
			polisa.SetValue("ProvizijaBrokera", pbr1);
			polisa.SetValue("ProvizijaBrokeraProc", pbr2);

			double tp = 0;
			double trp = 0;
			double rd = 0;
			double rdp = 0;
			double pbr1r = 0;
			double pbr2r = 0;

			// The S_ (received) fields stay zero unless groupBox1 is visible.
			if (groupBox1.Visible)
			{
				tp = Double.Parse(textBox20.Text);
				trp = Double.Parse(textBox21.Text);
				rd = Double.Parse(textBox22.Text);
				rdp = Double.Parse(textBox23.Text);
				if (textBox18.Enabled)
				{
					pbr1r = Double.Parse(textBox18.Text);
					pbr2r = Double.Parse(textBox19.Text);
				}
			}
			polisa.SetValue("S_TehnickaPremija", tp);
			polisa.SetValue("S_TehnickaPremijaProc", trp);
			polisa.SetValue("S_RezijskiDodatak", rd);
			polisa.SetValue("S_RezijskiDodatakProc", rdp);
			polisa.SetValue("S_ProvizijaBrokera", pbr1r);
			polisa.SetValue("S_ProvizijaBrokeraProc", pbr2r);

			polisa.SetValue("VrstaPolise", komVrstaPolise.Sifra());
			polisa.SetValue("Ponuda", komPonuda.Sifra());
			polisa.SetValue("Pred_Polisa", komPredPolisa.Sifra());
			polisa.SetValue("Osiguranje", komOsiguranje.Sifra());
			polisa.SetValue("Ugovarac", komUgovarac.Sifra());
			polisa.SetValue("Broker", komBroker.Sifra());
			polisa.SetValue("Valuta", komValuta.Sifra());
			polisa.SetValue("Kurs", Double.Parse(label53.Text));
			polisa.SetValue("DatumPolise", dateTimePicker1.Value);
			polisa.SetValue("DatumPocetka", dateTimePicker2.Value);
			polisa.SetValue("DatumZavrsetka", dateTimePicker3.Value);
			polisa.SetValue("DatumZavrsetkaAK", dateTimePicker5.Value);
			polisa.SetValue("DatumPocetkaAK", dateTimePicker6.Value);
			// label39 must hold integer text, or int.Parse throws before anything is saved.
			int brojDana = int.Parse(label39.Text.Trim());
			polisa.SetValue("BrojDana", brojDana);
			
			polisa.SetValue("NaNeodredjeno", checkBox2.Checked);

			// If an offer is selected, the user must confirm that it will be archived; Cancel
			// returns before any database work starts.
			if (comboBox1.Text != "")
				if (MessageBox.Show("Izabrana ponuda smatraće se realizovanom i biće arhivirana.", "Informacija", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) != DialogResult.OK)
				{
					comboBox1.Focus();
					return;
				}

			// For an annex, the key is reset to 0 and izmena is cleared, so a new policy row is
			// saved instead of overwriting the old one.
			if (aneks)
			{
				izmena = false;
				polisa.SetValue("Polisa", 0);
			}

			// Each pass opens a new transaction. Only a duplicate-key error with checkBox1 checked
			// sets ok to false and repeats the pass, with AutoSifra generating a fresh number.
			// Every other outcome commits, returns or rethrows.
			while (true)
			{
				bool ok = true;
				try
				{
					DbConnection.BeginTransaction();
					if (checkBox1.Checked)
					{
						polisa.AutoSifra();
					}
					// The flag passed to Save is true for new policies and annexes, and false when
					// editing.
					if (!polisa.Save(!izmena))
					{
						MessageBox.Show("Neuspešan unos podataka u bazu!\n", "Greška");
						DbConnection.RollbackTransaction();
						return;
					}

					// The instalment plan is replaced only if the count parses and an interval is
					// chosen. In that case the old row is deleted, Polisa is set again and a new
					// row is saved; otherwise the stored plan is left as it is.
					PolisaRate pr = new PolisaRate();
					pr.SetValue("Polisa", polisa.GetValue("Polisa"));
					int brojRata = -1;
					string sIntervalRate = cmbIntervalRate.Text;
					try
					{

						brojRata = Int32.Parse(txtBrojRata.Text.Trim());
					}
					catch
					{ }

					if (brojRata != -1 && sIntervalRate != "")
					{
						pr.Delete();
						pr.SetValue("Polisa", polisa.GetValue("Polisa"));
						pr.SetValue("BrojRata", brojRata);
						pr.SetValue("IntervalRate", sIntervalRate);
						pr.SetValue("DatumPrveRate", dtpPrvaRata.Value.Date);

						if (!pr.Save(true))
						{
							MessageBox.Show("Neuspešan unos podataka u bazu!\n", "Greška");
							DbConnection.RollbackTransaction();
							return;
						}
					}

					// When editing, the coverage record is updated if one exists and added if not.
					// A new policy always gets one added. A helper returning false rolls back
					// without a message here.
					if (izmena)
					{
						int idPolise = Int32.Parse(polisa.GetValue("Polisa").ToString());
						bool pokr = false;
						if (!this.postojiKaskoTerPokrPredmPolise(idPolise, ref pokr)) 
						{
							DbConnection.RollbackTransaction();
							return;
						}
						if (pokr)
						{
							if (!this.menjajKaskoTerPokrPredmPolise(idPolise))
							{
								DbConnection.RollbackTransaction();
								return;
							}							
						}
						else
						{
							if (!this.dodajKaskoTerPokrPredmPolise(idPolise))
							{
								DbConnection.RollbackTransaction();
								return;
							}
						}
					}
					else
					{
						int idPolise = Int32.Parse(polisa.GetValue("Polisa").ToString());
						if (!this.dodajKaskoTerPokrPredmPolise(idPolise))
						{
							DbConnection.RollbackTransaction();
							return;
						}
					}

					// idPolisaAneks receives the key generated for the new annex row.
					if (aneks)
					{
						idPolisaAneks = Int32.Parse(polisa.GetValue("Polisa").ToString());
					}
					mms.SetValue("Polisa", polisa.GetValue("Polisa"));
					if (!mms.Save(!izmena))
					{
						MessageBox.Show("Neuspešan unos podataka u bazu!\n", "Greška");
						DbConnection.RollbackTransaction();
						return;
					}

					// Queued item events receive the policy key, which new policies only have
					// after Save.
					stavkePolise.SetField(typeof(PolisaStavka), "Polisa", polisa.GetValue("Polisa"));
					if (!stavkePolise.Execute())
					{
						MessageBox.Show("Neuspešan unos stavki polise u bazu!", "Greška");
						DbConnection.RollbackTransaction();
						return;
					}

					// Conditions are replaced as a whole: an add event is built for every checked
					// id, then the old rows are deleted, and only then are the new events
					// executed.
					DbObjectArray toe = new DbObjectArray();
					foreach (string s in clbUslovi.CheckedIdList())
					{
						PolisaUslov pu = new PolisaUslov();
						pu.SetValue("Polisa", polisa.GetValue("Polisa"));
						pu.SetValue("UslovOsiguranja", s);
						toe.AddEvent(0, pu, DbEventType.dbeAdd);
					}
					PolisaUslov.Delete(Int32.Parse(polisa.GetValue("Polisa").ToString()));
					if (!toe.Execute())
					{
						MessageBox.Show("Neuspešan unos uslova polise u bazu!\n", "Greška");
						DbConnection.RollbackTransaction();
						return;
					}

					// Insured parties use the same pattern: old rows are deleted before the rows
					// from osiguranici are inserted.
					DbObjectArray ooe = new DbObjectArray();
					foreach (DataRow r in osiguranici.Rows)
					{
						Osiguranik o = new Osiguranik();
						o.SetValue("Polisa", polisa.GetValue("Polisa"));
						o.SetValue("Partner", r["Partner"]);
						ooe.AddEvent(0, o, DbEventType.dbeAdd);
					}
					Osiguranik.BrisanjeOsiguranika(polisa.GetValue("Polisa").ToString());
					if (!ooe.Execute())
					{
						MessageBox.Show("Neuspešan unos osiguranika polise u bazu!\n", "Greška");
						DbConnection.RollbackTransaction();
						return;
					}


					// Co-/reinsurance events are stamped with the policy key and executed.
					// AzuriranjeDatuma is then called with the policy end date.
					sareosigPolise.SetField(typeof(Osiguravac), "Polisa", polisa.GetValue("Polisa"));
					if (!sareosigPolise.Execute())
					{
						MessageBox.Show("Neuspešan unos saosiguranja / reosiguranja u bazu!", "Greška");
						DbConnection.RollbackTransaction();
						return;
					}
					Osiguravac.AzuriranjeDatuma(polisa.GetValue("Polisa").ToString(), (DateTime)polisa.GetValue("DatumZavrsetka"));

					// Archiving the offer ignores the results of Load and Save, so a failure here
					// does not roll back the policy.
					if (comboBox1.Text != "")
					{
						Ponuda pon = new Ponuda();
						pon.SetValue("Ponuda", komPonuda.Sifra());
						if (pon.Load())
						{
							pon.SetValue("Arhiviran", true);
							pon.Save(false);
						}
					}

					DbConnection.CommitTransaction();
				}
				catch (MySql.Data.MySqlClient.MySqlException me)
				{
					// The rollback happens before the error code is inspected, so a retry starts
					// clean.
					DbConnection.RollbackTransaction();
					switch (me.Number)
					{
						// 1062 is MySQL's duplicate-entry error. With auto-numbering on, the loop
						// retries; otherwise a message about the duplicate policy number is shown
						// and the handler returns.
						case 1062:
							if (checkBox1.Checked)
								ok = false;
							else
							{
								Poruka.MySqlPovredaIntegriteta("polisa sa brojem '" + textBox1.Text.Trim() + "'", izmena);
								return;
							}
							break;
						default:
							// Any other MySQL error is rethrown after the rollback.
							throw me;
					}
				}
				if (ok)
					break;
			}			

			// Setting DialogResult closes the modal form and reports success to its caller.
			DialogResult=DialogResult.OK;
		}
		#endregion

		/// <summary>
		/// An empty box is allowed. Text that is not an integer is reported and then cleared, and
		/// an empty count later means no instalment plan is saved.
		/// </summary>
		private void txtBrojRataLeave(object sender, System.EventArgs e)
		{
			if(txtBrojRata.Text.Trim() != "")
			{
				try
				{
					Int32.Parse(txtBrojRata.Text.Trim());
				}
				catch
				{
					MessageBox.Show("Broj rata mora biti ceo broj!", "Neispravan unos", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					txtBrojRata.Text="";
				}
			}
		}
	}
}
