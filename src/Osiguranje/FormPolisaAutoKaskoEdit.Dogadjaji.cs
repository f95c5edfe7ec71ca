/*
 * Event handlers and helpers for the motor casco policy edit form. Amount and percentage text
 * boxes are kept in step with each other, and the shared `zabrana` flag stops one box's update
 * from re-triggering its partner. Co-insurance and reinsurance rows in `sareosig` are added,
 * edited and removed, and each change is also recorded as an event in `sareosigPolise`. Running
 * premium totals are recalculated over `stavke`. The vehicle and coverage text boxes are mirrored
 * into `podaciOpsti`, which is read from and written to `O_TERPOKRPREDMOSIG` through SQL built
 * from strings.
 */
using System;
using System.Windows.Forms;
using System.Data;
using DBPersistance;

namespace Osiguranje
{
	public partial class FormPolisaAutoKaskoEdit : System.Windows.Forms.Form
	{
		/// <summary>
		/// Shared TextChanged handler for three amount/percent pairs: 20/21 against the technical
		/// premium in textBox3, 22/23 against the overhead loading in textBox5, and 18/19 against
		/// the commission in textBox10. Example: with textBox3 = 10000, typing 500 in textBox20
		/// sets textBox21 to 500 / 10000 * 100 = 5.
		/// </summary>
		private void TextBox20TextChanged(object sender, System.EventArgs e)
		{
			if (zabrana)
				return;
			TextBox tb = (TextBox)sender;
			// An empty box is refilled with a formatted zero. That assignment raises TextChanged
			// again, and the nested call then does the calculation with zero.
			if (tb.Text == "")
			{
				tb.Text = Format.DbCurrency(0);
				return;
			}
			double tkPremija = 0;
			// TryParse leaves the base at 0 when its box does not hold a number.
			double.TryParse(textBox3.Text, out tkPremija);
			double rezijskiDodatak = 0;
			double.TryParse(textBox5.Text, out rezijskiDodatak);
			double procenatProvizije = 0;
			double.TryParse(textBox10.Text, out procenatProvizije);
			// Setting the partner box raises that box's TextChanged handler. With `zabrana` set,
			// the handler returns at once instead of recalculating the box that was just typed
			// into.
			zabrana = true;
			if (tb.Equals(textBox20))
				textBox21.Text = Format.DbCurrency(double.Parse(textBox20.Text) / tkPremija * 100);
			else if (tb.Equals(textBox21))
				textBox20.Text = Format.DbCurrency(double.Parse(textBox21.Text) * tkPremija / 100);
			else if (tb.Equals(textBox22))
				textBox23.Text = Format.DbCurrency(double.Parse(textBox22.Text) / rezijskiDodatak * 100);
			else if (tb.Equals(textBox23))
				textBox22.Text = Format.DbCurrency(double.Parse(textBox23.Text) * rezijskiDodatak / 100);
			else if (tb.Equals(textBox18))
				textBox19.Text = Format.DbCurrency(double.Parse(textBox18.Text) / procenatProvizije * 100);
			else if (tb.Equals(textBox19))
				textBox18.Text = Format.DbCurrency(double.Parse(textBox19.Text) * procenatProvizije / 100);
			zabrana = false;
		}

		/// <summary>
		/// textBox8 is the base for the textBox13/textBox14 pair. When it changes, the amount in
		/// textBox13 is rebuilt from the percentage already in textBox14.
		/// </summary>
		private void TextBox8TextChanged(object sender, System.EventArgs e)
		{
			if (zabrana)
				return;
			if (textBox8.Text == "")
			{
				textBox8.Text = Format.DbCurrency(0);
				return;
			}
			// Passing textBox14 as the sender selects the else branch below, so textBox13 =
			// textBox14 * textBox8 / 100.
			TextBox13TextChanged(textBox14, null);
		}

		private void TextBox13TextChanged(object sender, System.EventArgs e)
		{
			if (zabrana)
				return;
			// The base is parsed before the empty check, so textBox8 must already hold a number.
			double mms = double.Parse(textBox8.Text);

			TextBox tb = (TextBox)sender;
			if (tb.Text == "")
			{
				tb.Text = Format.DbCurrency(0);
				return;
			}
			zabrana = true;
			// With a zero base, the percentage is set to zero rather than divided by zero.
			if (tb.Equals(textBox13))
				textBox14.Text = mms == 0 ? Format.DbCurrency(0) : Format.DbCurrency(double.Parse(textBox13.Text) / mms * 100);
			else
				textBox13.Text = Format.DbCurrency(double.Parse(textBox14.Text) * mms / 100);
			// The guard is cleared first, so the chained call below can refresh textBox16 and the
			// note in textBox30 from the new textBox13 value.
			zabrana = false;
			TextBox15TextChanged(textBox15,  null);
		}

		/// <summary>
		/// Derives textBox16 as textBox15's share of textBox13 in percent. It also fills textBox30
		/// with a note when textBox13 is below textBox15, and clears the note otherwise.
		/// </summary>
		private void TextBox15TextChanged(object sender, System.EventArgs e)
		{
			if (zabrana)
				return;
			double mms = 0;
			// An empty textBox13 counts as a zero base, and a zero base gives a zero percentage.
			if(textBox13.Text != "") 
				mms = double.Parse(textBox13.Text);
			TextBox tb = (TextBox)sender;
			if (tb.Text == "")
			{
				tb.Text = Format.DbCurrency(0);
				return;
			}
			zabrana = true;
			// Only a change in textBox15 recalculates. When textBox16 is the sender, only the note
			// check below runs.
			if (tb.Equals(textBox15))
				textBox16.Text = mms == 0 ? Format.DbCurrency(0) : Format.DbCurrency(double.Parse(textBox15.Text) / mms * 100);

			zabrana = false;

			// `izmena` here is the form's field, not a parameter. While it is set, the note in
			// textBox30 is left unchanged.
			if (izmena) return;

			// The note says that because MMŠ is below the retention, the risk does not need to be
			// placed in co-insurance or reinsurance.
			if (double.Parse(textBox13.Text) < double.Parse(textBox15.Text))
				textBox30.Text = "S obzirom da je MMŠ manja od visine samopridržaja, nema potrebe za plasiranjem rizika u saosiguranje i/ili reosiguranje.";
			else
				textBox30.Text = "";
		}

		private void Button13Click(object sender, System.EventArgs e)
		{
			ManipulacijaOsiguravacem(false);
		}

		private void Button14Click(object sender, System.EventArgs e)
		{
			ManipulacijaOsiguravacem(true);
		}

		/// <summary>
		/// Adds a co- or reinsurer row to `sareosig` when `izmena` is false, or edits the current
		/// dataGrid3 row when it is true. The parameter hides the form field of the same name. The
		/// five base values are parsed before any dialog opens, so a non-numeric textBox3, 4, 5, 6
		/// or 10 throws before the user sees anything.
		/// </summary>
		private void ManipulacijaOsiguravacem(bool izmena)
		{
			bool sa;
			double tkPremija = double.Parse(textBox3.Text);
			double mmSamopodrzaj = double.Parse(textBox4.Text);
			double rezijskiDodatak = double.Parse(textBox5.Text);
			double procenatRezDodatka = double.Parse(textBox6.Text);
			double procenatProvizije = double.Parse(textBox10.Text);

			DataRowView dataRowView = null;
			if (izmena)
			{
				BindingManagerBase bm = this.BindingContext[dataGrid3.DataSource, dataGrid3.DataMember];
				dataRowView = (DataRowView)bm.Current;
				// When editing, the existing row's Reosiguranje flag picks the dialog: false opens
				// the co-insurance editor and true opens the reinsurance editor.
				sa = !Bool.Parse(dataRowView["Reosiguranje"]);
			}
			else
			{
				FormPolisaOsiguravacIzbor formPolisaOsiguravacIzbor = new FormPolisaOsiguravacIzbor();
				// When adding, a selection dialog asks which kind to add. Cancelling it ends the
				// method without any change.
				if (formPolisaOsiguravacIzbor.ShowDialog() == DialogResult.OK)
					sa = formPolisaOsiguravacIzbor.Saosiguranje;
				else
					return;
			}
			if (sa)
			{
				FormPolisaSaOsiguravacEdit formPolisaSaOsiguravacEdit = new FormPolisaSaOsiguravacEdit(izmena, dataRowView, sareosig, tkPremija, rezijskiDodatak, procenatProvizije, dateTimePicker2.Value);
				if (formPolisaSaOsiguravacEdit.ShowDialog(this) == DialogResult.OK)
				{
					if (!izmena)
					{
						// A new row takes as its Osiguravac key the value returned by
						// `sareosigPolise.AddEvent` with id 0 and dbeAdd. An edit instead records
						// a dbeChange event under the row's existing key.
						dataRowView = sareosig.DefaultView.AddNew();
						dataRowView["Osiguravac"] = sareosigPolise.AddEvent(0, formPolisaSaOsiguravacEdit.osiguravac, DbEventType.dbeAdd);
					}
					else
						sareosigPolise.AddEvent((int)dataRowView["Osiguravac"], formPolisaSaOsiguravacEdit.osiguravac, DbEventType.dbeChange);
					// All copied values are applied between BeginEdit and EndEdit, so the row is
					// committed once.
					dataRowView.BeginEdit();
					dataRowView["Partner"] = formPolisaSaOsiguravacEdit.osiguravac.GetValue("Partner");
					dataRowView["Polisa"] = formPolisaSaOsiguravacEdit.osiguravac.GetValue("Polisa");
					dataRowView["RezijskiDodatak"] = formPolisaSaOsiguravacEdit.osiguravac.GetValue("RezijskiDodatak");
					dataRowView["RezijskiDodatakProc"] = formPolisaSaOsiguravacEdit.osiguravac.GetValue("RezijskiDodatakProc");
					dataRowView["TehnickaPremija"] = formPolisaSaOsiguravacEdit.osiguravac.GetValue("TehnickaPremija");
					dataRowView["TehnickaPremijaProc"] = formPolisaSaOsiguravacEdit.osiguravac.GetValue("TehnickaPremijaProc");
					dataRowView["ProvizijaBrokera"] = formPolisaSaOsiguravacEdit.osiguravac.GetValue("ProvizijaBrokera");
					dataRowView["ProvizijaBrokeraProc"] = formPolisaSaOsiguravacEdit.osiguravac.GetValue("ProvizijaBrokeraProc");
					dataRowView["Provizija"] = formPolisaSaOsiguravacEdit.osiguravac.GetValue("Provizija");
					dataRowView["ProvizijaProc"] = formPolisaSaOsiguravacEdit.osiguravac.GetValue("ProvizijaProc");
					dataRowView["Datum"] = formPolisaSaOsiguravacEdit.osiguravac.GetValue("Datum");
					dataRowView["Reosiguranje"] = formPolisaSaOsiguravacEdit.osiguravac.GetValue("Reosiguranje");
					dataRowView["Naziv"] = formPolisaSaOsiguravacEdit.comboBox1.Text;
					// Vrsta is derived from the copied Reosiguranje flag: "RE" for reinsurance and
					// "SA" otherwise.
					dataRowView["Vrsta"] = Bool.Parse(dataRowView["Reosiguranje"]) ? "RE" : "SA";
					dataRowView.EndEdit();
					if (!izmena)
						Selekcija.DataGrid(dataGrid3, dataRowView, "Osiguravac");
					SetovanjeDugmica();
				}
			}
			else
			{
				// The reinsurance editor also receives the `stavke` rows, the retention from
				// textBox4, the overhead-loading percentage from textBox6, the number in label39
				// and both dates. This mirrors the co-insurance branch above.
				FormPolisaReOsiguravacEdit formPolisaReOsiguravacEdit = new FormPolisaReOsiguravacEdit(izmena, dataRowView, sareosig, stavke, mmSamopodrzaj, procenatRezDodatka, procenatProvizije, int.Parse(label39.Text), dateTimePicker2.Value, dateTimePicker3.Value);
				if (formPolisaReOsiguravacEdit.ShowDialog(this) == DialogResult.OK)
				{
					if (!izmena)
					{
						dataRowView = sareosig.DefaultView.AddNew();
						dataRowView["Osiguravac"] = sareosigPolise.AddEvent(0, formPolisaReOsiguravacEdit.osiguravac, DbEventType.dbeAdd);
					}
					else
						sareosigPolise.AddEvent((int)dataRowView["Osiguravac"], formPolisaReOsiguravacEdit.osiguravac, DbEventType.dbeChange);
					dataRowView.BeginEdit();
					dataRowView["Partner"] = formPolisaReOsiguravacEdit.osiguravac.GetValue("Partner");
					dataRowView["Polisa"] = formPolisaReOsiguravacEdit.osiguravac.GetValue("Polisa");
					dataRowView["RezijskiDodatak"] = formPolisaReOsiguravacEdit.osiguravac.GetValue("RezijskiDodatak");
					dataRowView["RezijskiDodatakProc"] = formPolisaReOsiguravacEdit.osiguravac.GetValue("RezijskiDodatakProc");
					dataRowView["TehnickaPremija"] = formPolisaReOsiguravacEdit.osiguravac.GetValue("TehnickaPremija");
					dataRowView["TehnickaPremijaProc"] = formPolisaReOsiguravacEdit.osiguravac.GetValue("TehnickaPremijaProc");
					dataRowView["ProvizijaBrokera"] = formPolisaReOsiguravacEdit.osiguravac.GetValue("ProvizijaBrokera");
					dataRowView["ProvizijaBrokeraProc"] = formPolisaReOsiguravacEdit.osiguravac.GetValue("ProvizijaBrokeraProc");
					dataRowView["Provizija"] = formPolisaReOsiguravacEdit.osiguravac.GetValue("Provizija");
					dataRowView["ProvizijaProc"] = formPolisaReOsiguravacEdit.osiguravac.GetValue("ProvizijaProc");
					dataRowView["Datum"] = formPolisaReOsiguravacEdit.osiguravac.GetValue("Datum");
					dataRowView["Reosiguranje"] = formPolisaReOsiguravacEdit.osiguravac.GetValue("Reosiguranje");
					dataRowView["Naziv"] = formPolisaReOsiguravacEdit.comboBox1.Text;
					dataRowView["Vrsta"] = Bool.Parse(dataRowView["Reosiguranje"]) ? "RE" : "SA";
					dataRowView.EndEdit();
					if (!izmena)
						Selekcija.DataGrid(dataGrid3, dataRowView, "Osiguravac");
					SetovanjeDugmica();
				}
			}
		}

		/// <summary>
		/// After the user confirms, deletes the current dataGrid3 row. An `Osiguravac` that carries
		/// only the key is queued as a dbeDelete event, and then the row is removed from
		/// `sareosig`.
		/// </summary>
		private void Button15Click(object sender, System.EventArgs e)
		{
			if(MessageBox.Show("Da li želite da obrišete izabrano saosiguranje / reosiguranje?", "Brisanje", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
				return;
			BindingManagerBase bm = this.BindingContext[dataGrid3.DataSource, dataGrid3.DataMember];
			DataRowView dataRowView = (DataRowView)bm.Current;
			Osiguravac osiguravac = new Osiguravac();
			osiguravac.SetValue("Osiguravac", (int)dataRowView["Osiguravac"]);
			sareosigPolise.AddEvent((int)dataRowView["Osiguravac"], osiguravac, DbEventType.dbeDelete);
			// `Rows.Remove` takes the row out of the table entirely rather than leaving it in the
			// Deleted state. The dbeDelete event queued above is therefore what carries the
			// deletion.
			sareosig.Rows.Remove(dataRowView.Row);
			Selekcija.DataGrid(dataGrid3, null, null);
			SetovanjeDugmica();
		}

		private void TextBox12KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Allows only numeric characters and backspace (character code 8). Every other key
			// press is swallowed.
			e.Handled = !(Char.IsNumber(e.KeyChar) || (e.KeyChar == 8));
		}

		private void TextBox12TextChanged(object sender, System.EventArgs e)
		{
			SetovanjeSumarno();
		}

		/// <summary>
		/// Writes a running total of the Premija column into each live row's PREMIJAUKUPNO, so each
		/// row holds the sum of itself and all earlier rows, not the grand total. Example: premiums
		/// 100.004 and 50.5 give 100.00 on the first row and 150.50 on the second.
		/// </summary>
		private void sracunajUkupnuPremiju()
		{
			double ukupnoPremijaRedDbl = 0;
			string iznosIzKoloneStr;
			double iznosIzKoloneDbl;
			string resStr;

			foreach (DataRow row in stavke.Rows)
			{
				// Deleted rows are skipped because reading their field values throws.
				if (row.RowState == DataRowState.Deleted)
					continue;

				iznosIzKoloneStr = row["Premija"].ToString();
				// The stored text is normalised through the Razno helpers before parsing, and each
				// amount is rounded to two decimals before it is added.
				iznosIzKoloneStr = Razno.usaglasiDecSeparator(iznosIzKoloneStr);
				iznosIzKoloneStr = Razno.pripremiStrKonvBroj(iznosIzKoloneStr);
				iznosIzKoloneDbl = double.Parse(iznosIzKoloneStr);
				iznosIzKoloneDbl = Math.Round(iznosIzKoloneDbl, 2);

				ukupnoPremijaRedDbl = ukupnoPremijaRedDbl + iznosIzKoloneDbl;
				ukupnoPremijaRedDbl = Math.Round(ukupnoPremijaRedDbl, 2);

				resStr = ukupnoPremijaRedDbl.ToString();
				resStr = Razno.usaglasiDecSeparator(resStr);
				resStr = Razno.konvertujBrojUnovac(resStr);
				row.BeginEdit();
				row["PREMIJAUKUPNO"] = resStr;
				row.EndEdit();
			}
		}

		/// <summary>
		/// Zeroes SumaOsiguranja on every live `stavke` row whose DoplPopust value is greater than
		/// zero. Rows with zero are left as they are.
		/// </summary>
		private void doradiDoplPopustPremiju()
		{
			int doplPopust;
			foreach (DataRow row in stavke.Rows)
			{
				if (row.RowState == DataRowState.Deleted)
					continue;

				doplPopust = (int)row["DoplPopust"];
				if (doplPopust > 0)
				{
					row.BeginEdit();
					row["SumaOsiguranja"] = (double)0;
					row.EndEdit();
				}
			}
		}

		/// <summary>
		/// Decides whether the current dataGrid1 row may be deleted. An empty `stavke` table
		/// reports an unexpected error and returns false.
		/// </summary>
		private bool moguceBrisanje()
		{
			if (stavke.Rows.Count == 0)
			{
				Razno.NeocekivanaGreska();
				return false;
			}

			BindingManagerBase bm = this.BindingContext[dataGrid1.DataSource, dataGrid1.DataMember];
			DataRowView drw = (DataRowView)bm.Current;
			DataRow dr = drw.Row;
			int poz = bm.Position;

			// Any row after the first position may be deleted.
			if (poz > 0)
				return true;
			else
			{
				bool nadjen = false;
				// At position 0, deletion is allowed only if some later live row in table order
				// (index 1 onwards) has DoplPopust equal to 0. Example: with rows DoplPopust 0, 5
				// and 0, the loop stops at index 2 and returns true.
				for (int i = 1; i < stavke.Rows.Count; i++)
				{
					if (stavke.Rows[i].RowState == DataRowState.Deleted)
						continue;
					int doplPopust = (int)stavke.Rows[i]["DoplPopust"];
					if (doplPopust == 0)
					{
						nadjen = true;
						break;
					}
				}
				if (nadjen)
					return true;
				else
					return false;
			}
		}

		/// <summary>
		/// Returns true when the dataGrid1 cursor is on the last row, and false when it is earlier.
		/// Example: with Count 3, position 2 gives true and position 1 gives false. An empty
		/// `stavke` table reports an error and returns false.
		/// </summary>
		private bool jestZadnjaPozicija()
		{
			if (stavke.Rows.Count == 0)
			{
				Razno.NeocekivanaGreska();
				return false;
			}

			BindingManagerBase bm = this.BindingContext[dataGrid1.DataSource, dataGrid1.DataMember];
			DataRowView drw = (DataRowView)bm.Current;
			DataRow dr = drw.Row;
			int poz = bm.Position;
			int brPoz = bm.Count;
			int broj = brPoz - 1;
			if (poz < broj)
				return false;
			else
				return true;
		}



		private void TextBox46TextChanged(object sender, EventArgs e)
		{
			// Each of these handlers passes its box, a maximum length and the index of its
			// `podaciOpsti` field: 50 for territorial coverage, 30 for most vehicle fields and 10
			// for the production year.
			promenaTekstPolja(ref textBox46, ref podaciOpsti, 50, 1);
		}

		private void TextBox34TextChanged(object sender, EventArgs e)
		{
			promenaTekstPolja(ref textBox34, ref podaciOpsti, 30, 2);
		}

		private void TextBox35TextChanged(object sender, EventArgs e)
		{
			promenaTekstPolja(ref textBox35, ref podaciOpsti, 30, 3);
		}

		private void TextBox36TextChanged(object sender, EventArgs e)
		{
			promenaTekstPolja(ref textBox36, ref podaciOpsti, 30, 4);
		}

		private void TextBox37TextChanged(object sender, EventArgs e)
		{
			promenaTekstPolja(ref textBox37, ref podaciOpsti, 30, 5);
		}

		private void TextBox38TextChanged(object sender, EventArgs e)
		{
			promenaTekstPolja(ref textBox38, ref podaciOpsti, 30, 6);
		}

		private void TextBox39TextChanged(object sender, EventArgs e)
		{
			promenaTekstPolja(ref textBox39, ref podaciOpsti, 30, 7);
		}

		private void TextBox40TextChanged(object sender, EventArgs e)
		{
			promenaTekstPolja(ref textBox40, ref podaciOpsti, 30, 8);
		}

		private void TextBox41TextChanged(object sender, EventArgs e)
		{
			promenaTekstPolja(ref textBox41, ref podaciOpsti, 30, 9);
		}

		private void TextBox42TextChanged(object sender, EventArgs e)
		{
			promenaTekstPolja(ref textBox42, ref podaciOpsti, 30, 10);
		}

		private void TextBox43TextChanged(object sender, EventArgs e)
		{
			promenaTekstPolja(ref textBox43, ref podaciOpsti, 30, 11);
		}

		private void TextBox44TextChanged(object sender, EventArgs e)
		{
			promenaTekstPolja(ref textBox44, ref podaciOpsti, 30, 12);
		}

		private void TextBox45TextChanged(object sender, EventArgs e)
		{
			promenaTekstPolja(ref textBox45, ref podaciOpsti, 10, 13);
		}



		/// <summary>
		/// Truncates the box to `maxDuzPolja` characters and stores the result in the `podaciOpsti`
		/// field chosen by `rBrPolje`. An index outside 1 to 13 stores nothing.
		/// </summary>
		private void promenaTekstPolja(ref TextBox polje, ref PodaciOpsti podaciOpsti, int maxDuzPolja, int rBrPolje)
		{
			string podatak = polje.Text;
			// Writing the shortened text raises TextChanged again, and that call then sees text
			// within the limit. Placing the caret at the limit keeps typing at the end of the box.
			if (podatak.Length > maxDuzPolja)
			{
				podatak = podatak.Substring(0, maxDuzPolja);
				polje.Text = podatak;
				polje.SelectionStart = maxDuzPolja;
			}
			switch (rBrPolje)
			{
				case 1: podaciOpsti.teritorijalnoPokrice = podatak;
					break;
				case 2: podaciOpsti.voziloVrsta = podatak;
					break;
				case 3: podaciOpsti.voziloMarka = podatak;
					break;
				case 4: podaciOpsti.voziloTip = podatak;
					break;
				// Index 5 fills `napomena`, which the queries below write to the NAMENA column.
				case 5: podaciOpsti.napomena = podatak;
					break;
				case 6: podaciOpsti.regBroj = podatak;
					break;
				case 7: podaciOpsti.zapremina = podatak;
					break;
				case 8: podaciOpsti.snaga = podatak;
					break;
				case 9: podaciOpsti.nosivost = podatak;
					break;
				case 10: podaciOpsti.sasijaBroj = podatak;
					break;
				case 11: podaciOpsti.motorBroj = podatak;
					break;
				case 12: podaciOpsti.regMestaBroj = podatak;
					break;
				case 13: podaciOpsti.godinaProizv = podatak;
					break;
			}
			polje.Text = podatak;
		}

		/// <summary>
		/// Routes to the UPDATE when `izmena` is true and to the INSERT otherwise, and passes the
		/// result through unchanged.
		/// </summary>
		private bool dodajMenjajKaskoTerPokrPredmPolise(int idPolisa, bool izmena)
		{
			if (izmena)
			{
				if (!menjajKaskoTerPokrPredmPolise(idPolisa))
				{
					return false;
				}
			}
			else
			{
				if (!dodajKaskoTerPokrPredmPolise(idPolisa))
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Runs the INSERT. A false result from `DbSelect.Execute` shows an unexpected-error
		/// message, and an exception shows the server-unavailable notice. Both return false.
		/// </summary>
		private bool dodajKaskoTerPokrPredmPolise(int idPolisa)
		{
			string upit = upitDodajKaskoTerPokrPredmPolise(idPolisa);
			try
			{
				if (!DbSelect.Execute(upit))
				{
					Razno.NeocekivanaGreska();
					return false;
				}
			}
			catch
			{
				Razno.ObavestenjePukoServer();
				return false;
			}
			return true;
		}

		/// <summary>
		/// Quotes a value for the SQL text after escaping it with `MySqlHelper.EscapeString`. A
		/// null value becomes an empty quoted string.
		/// </summary>
		private static string sqlTekst(string vrednost)
		{
			return "'" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(vrednost ?? "") + "'";
		}

		/// <summary>
		/// Builds the INSERT. The column list and the values must stay in the same order. The
		/// policy id is written unquoted as a number, and every other value is escaped and quoted.
		/// </summary>
		private string upitDodajKaskoTerPokrPredmPolise(int idPolisa)
		{
			string upitVracam = "";
			upitVracam += "INSERT INTO O_TERPOKRPREDMOSIG (";
			upitVracam += "POLISA, TERITORIJALNOPOKRICE, VOZILOVRSTA,";
			upitVracam += "VOZILOMARKA, VOZILOTIP, NAMENA,";
			upitVracam += "REGBROJ, ZAPREMINA, SNAGA,";
			upitVracam += "NOSIVOST, SASIJABROJ, MOTORBROJ,";
			upitVracam += "REGMESTABROJ, GODINAPROIZV";
			upitVracam += ") VALUES (";
			upitVracam += idPolisa.ToString() + ",";
			upitVracam += sqlTekst(podaciOpsti.teritorijalnoPokrice) + ",";
			upitVracam += sqlTekst(podaciOpsti.voziloVrsta) + ",";
			upitVracam += sqlTekst(podaciOpsti.voziloMarka) + ",";
			upitVracam += sqlTekst(podaciOpsti.voziloTip) + ",";
			upitVracam += sqlTekst(podaciOpsti.napomena) + ",";
			upitVracam += sqlTekst(podaciOpsti.regBroj) + ",";
			upitVracam += sqlTekst(podaciOpsti.zapremina) + ",";
			upitVracam += sqlTekst(podaciOpsti.snaga) + ",";
			upitVracam += sqlTekst(podaciOpsti.nosivost) + ",";
			upitVracam += sqlTekst(podaciOpsti.sasijaBroj) + ",";
			upitVracam += sqlTekst(podaciOpsti.motorBroj) + ",";
			upitVracam += sqlTekst(podaciOpsti.regMestaBroj) + ",";
			upitVracam += sqlTekst(podaciOpsti.godinaProizv);
			upitVracam += ")";
			return upitVracam;
		}

		/// <summary>
		/// Counts the O_TERPOKRPREDMOSIG rows for the policy and sets `postojiPolisaTerPokr` to
		/// true when the count is above zero. The method never sets the flag to false, so the
		/// caller must initialise it. The return value only tells whether the query ran.
		/// </summary>
		private bool postojiKaskoTerPokrPredmPolise(int idPolisa, ref bool postojiPolisaTerPokr)
		{
			string upit = upitPostojiKaskoTerPokrPredmPolise(idPolisa);
			try
			{
				DataTable retVal = DbSelect.Select(upit, "");
				if (retVal.Rows.Count > 0)
				{
					BindingContext bc = new BindingContext();
					BindingManagerBase bm = bc[retVal];
					DataRowView drw = (DataRowView)bm.Current;
					DataRow dr = drw.Row;
					if (dr["UKUPNO"] != DBNull.Value)
					{
						// MySQL returns COUNT as BIGINT, which is why the value is cast to long.
						long broj = (long)dr["UKUPNO"];
						if (broj > 0)
						{
							postojiPolisaTerPokr = true;
						}
					}
				}
			}
			catch
			{
				Razno.ObavestenjePukoServer();
				return false;
			}
			return true;
		}

		private string upitPostojiKaskoTerPokrPredmPolise(int idPolisa)
		{
			string upitVracam = "";
			upitVracam += "SELECT ";
			upitVracam += "COUNT(A.TERPOKRPREDMOSIG) AS UKUPNO";
			upitVracam += " FROM ";
			upitVracam += "O_TERPOKRPREDMOSIG A";
			upitVracam += " WHERE ";
			upitVracam += "A.POLISA = ";
			upitVracam += idPolisa.ToString();
			return upitVracam;
		}

		/// <summary>
		/// Runs the UPDATE, with the same error handling as the INSERT.
		/// </summary>
		private bool menjajKaskoTerPokrPredmPolise(int idPolisa)
		{
			string upit = upitMenjajKaskoTerPokrPredmPolise(idPolisa);
			try
			{
				if (!DbSelect.Execute(upit))
				{
					Razno.NeocekivanaGreska();
					return false;
				}
			}
			catch
			{
				Razno.ObavestenjePukoServer();
				return false;
			}
			return true;
		}

		/// <summary>
		/// The WHERE clause uses `podaciOpsti.idTerPokrPredmOsig`, not the policy id, so that key
		/// must already be loaded (for example by `nadjiKaskoTerPokrPredmPolise`). Otherwise the
		/// update matches the wrong row or no row.
		/// </summary>
		private string upitMenjajKaskoTerPokrPredmPolise(int idPolisa)
		{
			string upitVracam = "";
			upitVracam += "UPDATE O_TERPOKRPREDMOSIG SET ";
			upitVracam += "POLISA = ";
			upitVracam += idPolisa.ToString() + ",";
			upitVracam += "TERITORIJALNOPOKRICE = ";
			upitVracam += sqlTekst(podaciOpsti.teritorijalnoPokrice) + ",";

			upitVracam += "VOZILOVRSTA = ";
			upitVracam += sqlTekst(podaciOpsti.voziloVrsta) + ",";

			upitVracam += "VOZILOMARKA = ";
			upitVracam += sqlTekst(podaciOpsti.voziloMarka) + ",";

			upitVracam += "VOZILOTIP = ";
			upitVracam += sqlTekst(podaciOpsti.voziloTip) + ",";

			upitVracam += "NAMENA = ";
			upitVracam += sqlTekst(podaciOpsti.napomena) + ",";

			upitVracam += "REGBROJ = ";
			upitVracam += sqlTekst(podaciOpsti.regBroj) + ",";

			upitVracam += "ZAPREMINA = ";
			upitVracam += sqlTekst(podaciOpsti.zapremina) + ",";

			upitVracam += "SNAGA = ";
			upitVracam += sqlTekst(podaciOpsti.snaga) + ",";

			upitVracam += "NOSIVOST = ";
			upitVracam += sqlTekst(podaciOpsti.nosivost) + ",";

			upitVracam += "SASIJABROJ = ";
			upitVracam += sqlTekst(podaciOpsti.sasijaBroj) + ",";

			upitVracam += "MOTORBROJ = ";
			upitVracam += sqlTekst(podaciOpsti.motorBroj) + ",";

			upitVracam += "REGMESTABROJ = ";
			upitVracam += sqlTekst(podaciOpsti.regMestaBroj) + ",";

			upitVracam += "GODINAPROIZV = ";
			upitVracam += sqlTekst(podaciOpsti.godinaProizv);

			upitVracam += " WHERE ";
			upitVracam += "TERPOKRPREDMOSIG = ";
			upitVracam += podaciOpsti.idTerPokrPredmOsig.ToString();
			return upitVracam;
		}

		/// <summary>
		/// Loads the first matching row into `podaciOpsti` through `popuniStr`. When no row
		/// matches, `podaciOpsti` is left as it was and the method still returns true. It returns
		/// false only when the query throws.
		/// </summary>
		private bool nadjiKaskoTerPokrPredmPolise(int idPolisa)
		{
			string upit = upitNadjiKaskoTerPokrPredmPolise(idPolisa);
			try
			{
				DataTable retVal = DbSelect.Select(upit, "");
				if (retVal.Rows.Count > 0)
				{
					BindingContext bc = new BindingContext();
					BindingManagerBase bm = bc[retVal];
					DataRowView drw = (DataRowView)bm.Current;
					DataRow dr = drw.Row;
					podaciOpsti.popuniStr(dr);
				}
			}
			catch
			{
				Razno.ObavestenjePukoServer();
				return false;
			}
			return true;
		}

		private string upitNadjiKaskoTerPokrPredmPolise(int idPolisa)
		{
			string upitVracam = "";
			upitVracam += "SELECT ";
			upitVracam += "A.TERPOKRPREDMOSIG,";
			upitVracam += "A.POLISA,";
			upitVracam += "A.TERITORIJALNOPOKRICE,";
			upitVracam += "A.VOZILOVRSTA,";
			upitVracam += "A.VOZILOMARKA,";
			upitVracam += "A.VOZILOTIP,";
			upitVracam += "A.NAMENA,";
			upitVracam += "A.REGBROJ,";
			upitVracam += "A.ZAPREMINA,";
			upitVracam += "A.SNAGA,";
			upitVracam += "A.NOSIVOST,";
			upitVracam += "A.SASIJABROJ,";
			upitVracam += "A.MOTORBROJ,";
			upitVracam += "A.REGMESTABROJ,";
			upitVracam += "A.GODINAPROIZV";
			upitVracam += " FROM ";
			upitVracam += "O_TERPOKRPREDMOSIG A";
			upitVracam += " WHERE ";
			upitVracam += "A.POLISA = ";
			upitVracam += idPolisa.ToString();
			return upitVracam;
		}

		/// <summary>
		/// Copies `podaciOpsti` into the text boxes. Each assignment raises that box's TextChanged
		/// handler, which writes the value back and truncates it to the box's limit.
		/// </summary>
		private void popuniKaskoTerPokrPredmPolise()
		{
			textBox46.Text = podaciOpsti.teritorijalnoPokrice;
			textBox34.Text = podaciOpsti.voziloVrsta;
			textBox35.Text = podaciOpsti.voziloMarka;
			textBox36.Text = podaciOpsti.voziloTip;
			textBox37.Text = podaciOpsti.napomena;
			textBox38.Text = podaciOpsti.regBroj;
			textBox39.Text = podaciOpsti.zapremina;
			textBox40.Text = podaciOpsti.snaga;
			textBox41.Text = podaciOpsti.nosivost;
			textBox42.Text = podaciOpsti.sasijaBroj;
			textBox43.Text = podaciOpsti.motorBroj;
			textBox44.Text = podaciOpsti.regMestaBroj;
			textBox45.Text = podaciOpsti.godinaProizv;

		}

		private void popuniVremena()
		{
			// Start and end times are shown as the text form of the `polisa` values, without
			// parsing.
			string vremePocetka = polisa.GetValue("VremePocetka").ToString();
			textBox2.Text = vremePocetka;
			string vremeZavrsetka = polisa.GetValue("VremeZavrsetka").ToString();
			textBox9.Text = vremeZavrsetka;
		}

		/// <summary>
		/// Checks that every vehicle and coverage field in `podaciOpsti` is non-empty, and then
		/// that both time boxes are filled. On the first gap it shows a single error naming the
		/// missing group and returns false.
		/// </summary>
		private bool jesuUnetePosebnostiKasko()
		{
			bool retVal = true;	//ok
			if (podaciOpsti.teritorijalnoPokrice.Length == 0)
			{
				retVal = false;
			}
			else if (podaciOpsti.voziloVrsta.Length == 0)
			{
				retVal = false;
			}
			else if (podaciOpsti.voziloMarka.Length == 0)
			{
				retVal = false;
			}
			else if (podaciOpsti.voziloTip.Length == 0)
			{
				retVal = false;
			}
			else if (podaciOpsti.napomena.Length == 0)
			{
				retVal = false;
			}
			else if (podaciOpsti.regBroj.Length == 0)
			{
				retVal = false;
			}
			else if (podaciOpsti.zapremina.Length == 0)
			{
				retVal = false;
			}
			else if (podaciOpsti.snaga.Length == 0)
			{
				retVal = false;
			}
			else if (podaciOpsti.nosivost.Length == 0)
			{
				retVal = false;
			}
			else if (podaciOpsti.sasijaBroj.Length == 0)
			{
				retVal = false;
			}
			else if (podaciOpsti.motorBroj.Length == 0)
			{
				retVal = false;
			}
			else if (podaciOpsti.regMestaBroj.Length == 0)
			{
				retVal = false;
			}
			else if (podaciOpsti.godinaProizv.Length == 0)
			{
				retVal = false;
			}

			if (retVal == false)
			{	//nisu uneto po nesto
				string poruka;
				poruka = "Potrebno je uneti podatke\r\n";
				poruka += "o teritorijalnom pokriću i\r\n";
				poruka += "predmetu osiguranja !?\r\n\r\n";
				// The form's `izmena` field decides whether the message says that changing or
				// adding is impossible.
				if (izmena)
				{
					poruka += "Nemoguća izmena !!!";
				}
				else
				{
					poruka += "Nemoguće dodavanje !!!";
				}
				Razno.GreskaGenericka(poruka);

				return retVal;
			}
			else if (textBox2.Text.Length == 0 || textBox9.Text.Length == 0)
			{
				string poruka = "";
				poruka = "Potrebno je uneti podatke\r\n";
				poruka += "o početnom i krajnjem vremenu i\r\n";
				poruka += "trajanja polise !?\r\n\r\n";
				if (izmena)
				{
					poruka += "Nemoguća izmena !!!";
				}
				else
				{
					poruka += "Nemoguće dodavanje !!!";
				}
				Razno.GreskaGenericka(poruka);
				retVal = false;
			}
			return retVal;
		}
	}
}
