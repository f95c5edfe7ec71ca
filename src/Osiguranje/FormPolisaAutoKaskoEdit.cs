/*
 * Builds and maintains the figures on a policy edit form. It fills listView1 with driver,
 * passenger and total rows from podaciAutoNezgoda, keeps policy items in stavke and insured
 * partners in osiguranici, and reloads related records into labels and combos when a selection
 * changes. The recalculation runs in a fixed order: SetovanjeUkupno stores the summed premium and
 * insured sum on label57, then SetovanjeSumarno reads them back to compute label44 and the
 * converted amount, and textBox3_TextChanged uses label44 as its maximum. The shared zabrana flag
 * makes the guarded handlers return at once while a combo is refilled or while linked fields are
 * rewritten.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using DBPersistance;
using LorreBex.Kontrole;

namespace Osiguranje
{
	public partial class FormPolisaAutoKaskoEdit : Form
	{
        /// <summary>
        /// Adds the "Vozači" row to listView1 as nine cells: the driver count, two insured sums,
        /// two premium rates, two premiums and their total. Each value goes through
        /// Razno.konvertujBrojUnovac, and an empty string is shown as "0,00" for amounts or "-" for
        /// rates.
        /// </summary>
        private void postaviKlotAutoNezgoduPrviRed()
        {
            // Cell 0 becomes the item text and cells 1 to 8 become subitems, so the row lines up
            // only if listView1 has nine columns in this order.
            String[] klot = new String[9];
            klot[0] = "Vozači";
            klot[1] = podaciAutoNezgoda.brojVozaca.ToString();
            String tmp = podaciAutoNezgoda.soVozaciSmrt;
            if (tmp.Length > 0)
            {
                tmp = Razno.konvertujBrojUnovac(tmp);
            }
            else
            {
                tmp = "0,00";
            }
            klot[2] = tmp;
            tmp = podaciAutoNezgoda.soVozaciInvalid;
            if (tmp.Length > 0)
            {
                tmp = Razno.konvertujBrojUnovac(tmp);
            }
            else
            {
                tmp = "0,00";
            }
            klot[3] = tmp;
            tmp = podaciAutoNezgoda.stopaPremVozaciSmrt;
            if (tmp.Length > 0)
            {
                tmp = Razno.konvertujBrojUnovac(tmp);
            }
            else
            {
                // An empty rate shows "-" instead of "0,00", so a missing rate looks different
                // from a zero amount.
                tmp = "-";
            }
            klot[4] = tmp;
            tmp = podaciAutoNezgoda.stopaPremVozaciInvalid;
            if (tmp.Length > 0)
            {
                tmp = Razno.konvertujBrojUnovac(tmp);
            }
            else
            {
                tmp = "-";
            }
            klot[5] = tmp;
            tmp = podaciAutoNezgoda.premVozaciSmrt;
            if (tmp.Length > 0)
            {
                tmp = Razno.konvertujBrojUnovac(tmp);
            }
            else
            {
                tmp = "0,00";
            }
            klot[6] = tmp;
            tmp = podaciAutoNezgoda.premVozaciInvalid;
            if (tmp.Length > 0)
            {
                tmp = Razno.konvertujBrojUnovac(tmp);
            }
            else
            {
                tmp = "0,00";
            }
            klot[7] = tmp;
            tmp = podaciAutoNezgoda.premVozaci;
            if (tmp.Length > 0)
            {
                tmp = Razno.konvertujBrojUnovac(tmp);
            }
            else
            {
                tmp = "0,00";
            }
            klot[8] = tmp;
            // The loop starts at index 1 so the label in cell 0 is not added a second time as a
            // subitem.
            ListViewItem itm = new ListViewItem(klot[0]);
            for (int podEl = 1; podEl < klot.Length; podEl++)
            {
                itm.SubItems.Add(klot[podEl]);
            }
            listView1.Items.Add(itm);
        }

        /// <summary>
        /// Adds the "Putnici" row with the same nine-cell layout and the same empty-value defaults
        /// as the driver row, reading the passenger fields instead.
        /// </summary>
        private void postaviKlotAutoNezgoduDrugiRed()
        {
            String[] klot = new String[9];
            klot[0] = "Putnici";
            klot[1] = podaciAutoNezgoda.brojPutnika.ToString();
            String tmp = podaciAutoNezgoda.soPutniciSmrt;
            if (tmp.Length > 0)
            {
                tmp = Razno.konvertujBrojUnovac(tmp);
            }
            else
            {
                tmp = "0,00";
            }
            klot[2] = tmp;
            tmp = podaciAutoNezgoda.soPutniciInvalid;
            if (tmp.Length > 0)
            {
                tmp = Razno.konvertujBrojUnovac(tmp);
            }
            else
            {
                tmp = "0,00";
            }
            klot[3] = tmp;
            tmp = podaciAutoNezgoda.stopaPremPutniciSmrt;
            if (tmp.Length > 0)
            {
                tmp = Razno.konvertujBrojUnovac(tmp);
            }
            else
            {
                tmp = "-";
            }
            klot[4] = tmp;
            tmp = podaciAutoNezgoda.stopaPremPutniciIvalid;
            if (tmp.Length > 0)
            {
                tmp = Razno.konvertujBrojUnovac(tmp);
            }
            else
            {
                tmp = "-";
            }
            klot[5] = tmp;
            tmp = podaciAutoNezgoda.premPutniciSmrt;
            if (tmp.Length > 0)
            {
                tmp = Razno.konvertujBrojUnovac(tmp);
            }
            else
            {
                tmp = "0,00";
            }
            klot[6] = tmp;
            tmp = podaciAutoNezgoda.premPutniciInvalid;
            if (tmp.Length > 0)
            {
                tmp = Razno.konvertujBrojUnovac(tmp);
            }
            else
            {
                tmp = "0,00";
            }
            klot[7] = tmp;
            tmp = podaciAutoNezgoda.premPutnici;
            if (tmp.Length > 0)
            {
                tmp = Razno.konvertujBrojUnovac(tmp);
            }
            else
            {
                tmp = "0,00";
            }
            klot[8] = tmp;
            ListViewItem itm = new ListViewItem(klot[0]);
            for (int podEl = 1; podEl < klot.Length; podEl++)
            {
                itm.SubItems.Add(klot[podEl]);
            }
            listView1.Items.Add(itm);
        }
        
        /// <summary>
        /// Adds the closing row: cells 0 to 6 are blank, cell 7 holds the "Ukupno:" caption and
        /// cell 8 holds the formatted premija, so the total sits under the premium column.
        /// </summary>
        private void postaviKlotAutoNezgoduTotal()
        {
            String[] klot = new String[9];
            klot[0] = "";
            klot[1] = "";
            klot[2] = "";
            klot[3] = "";
            klot[4] = "";
            klot[5] = "";
            klot[6] = "";
            String tmp = "Ukupno:";
            klot[7] = tmp;
            tmp = podaciAutoNezgoda.premija;
            if (tmp.Length > 0)
            {
                tmp = Razno.konvertujBrojUnovac(tmp);
            }
            else
            {
                tmp = "0,00";
            }
            klot[8] = tmp;
            ListViewItem itm = new ListViewItem(klot[0]);
            Font fnt = itm.Font;
            // The bold font is derived from the item's current font. With the ListView default of
            // UseItemStyleForSubItems, the subitems added below are drawn bold as well.
            Font fnt2 = new Font(fnt, FontStyle.Bold);
            itm.Font = fnt2;
            for (int podEl = 1; podEl < klot.Length; podEl++)
            {
                itm.SubItems.Add(klot[podEl]);
            }
            listView1.Items.Add(itm);
        }
        
        /// <summary>
        /// Sums Premija and SumaOsiguranja over every row of stavke. Each value is passed through
        /// Format.DbCurrency with two decimals and then through double.Parse, so the text the
        /// formatter produces must parse under the current culture. An empty table gives 0 for both
        /// totals.
        /// </summary>
        private void SetovanjeUkupno()
        {
			double ukSum = 0,ukPrem = 0;
			foreach ( DataRow row in stavke.Rows )
			{
				ukPrem += double.Parse( Format.DbCurrency( row["Premija"], 2 ) );
				ukSum  += double.Parse( Format.DbCurrency( row["SumaOsiguranja"], 2 ) );
			}
			// The premium total is stored as label57's text and the insured-sum total as a boxed
			// double in its Tag. SetovanjeSumarno reads both back, which is why this method has to
			// run before it.
			label57.Text = Format.DbCurrency( ukPrem, 2 );
			label57.Tag  = ukSum;
			SetovanjeSumarno();
		}

		/// <summary>
		/// Applies the factor in textBox12 to the premium (label44), then computes (sum × factor +
		/// IznosCarine) × rate from label53 into textBox8 and label60. Example: sum 10000, factor
		/// 0.5, IznosCarine 200 and rate 117.5 give (5000 + 200) × 117.5 = 611000.
		/// </summary>
		private void SetovanjeSumarno()
		{
			double prem = double.Parse( label57.Text );
			// Unboxing to double needs label57.Tag to hold the double that SetovanjeUkupno stored;
			// any other content makes this cast fail.
			double sum  = (double)label57.Tag;
			
			// A blank textBox12 leaves the factor at 0, so label44 becomes 0 and SetovanjeDugmica
			// then disables textBox3 to textBox6.
			double ppust = 0;
			if ( textBox12.Text.Trim() != "" )
				ppust = double.Parse( textBox12.Text );
			label44.Text = Format.DbCurrency( prem * ppust,2 );

			double porez = 0;
			if ( !polisa.IsNullValue("IznosCarine") )
				porez = double.Parse( Format.DbCurrency( polisa.GetValue("IznosCarine"),2 ) );

			// A blank label53 gives a rate of 0, so the converted amount shows as zero.
			double kurs = 0;
			if ( label53.Text.Trim() != "" )
				kurs = double.Parse( label53.Text );
			textBox8.Text = label60.Text = Format.DbCurrency( (sum * ppust + porez) * kurs,2 );		
			
			//Check da li sta treba da se selektuje
			textBox3_TextChanged( textBox4, null ); //samopridrzaj
			// Passing the text box as sender selects that box's branch in textBox3_TextChanged.
			// textBox4 rebuilds textBox3, 5 and 6 from its percentage, textBox6 rebuilds 5, 3 and
			// 4, and textBox11 rebuilds textBox10, all against the new label44. Each call returns
			// at once while zabrana is set.
			textBox3_TextChanged( textBox6, null ); //tehnicka premija
			textBox3_TextChanged( textBox11, null ); //broker provizija

			//Posrednicki popust
			TextBox13TextChanged(textBox13,null);

			//Komercijalni popust
			TextBox15TextChanged(textBox15,null);

			//Dugmici
			SetovanjeDugmica();
		}
		
		/// <summary>
		/// Derives enabled and visible states only from current data. A non-zero label44 enables
		/// the premium split fields, non-empty tables enable their edit and delete buttons, and
		/// comboBox8 chooses which cover groups are shown.
		/// </summary>
		private void SetovanjeDugmica()
		{
			bool valid = double.Parse( label44.Text ) != 0;
			textBox3.Enabled = textBox4.Enabled = textBox5.Enabled = textBox6.Enabled = valid;

			// button9 and button10 act on the current stavke row, and button12 on the current
			// osiguranici row, so they are enabled only when the matching table has at least one
			// row.
			button10.Enabled = button9.Enabled = stavke.Rows.Count > 0;
			button12.Enabled = osiguranici.Rows.Count > 0;
			button15.Enabled = button14.Enabled = sareosig.Rows.Count > 0;

			// Index 0 shows checkedGroupBox3 and checkedGroupBox4. Any later index hides them and
			// shows groupBox1, captioned with the combo text.
			valid = comboBox8.SelectedIndex > 0;
			checkedGroupBox4.Visible = checkedGroupBox3.Visible = !valid;
			groupBox1.Visible = valid;
			if ( valid )
				groupBox1.Text = comboBox8.Text;
			
			//Poslovni prihod i EBIT
			textBox20.Enabled = textBox21.Enabled = textBox3.Enabled;
			// textBox20 and textBox21 follow textBox3, and textBox22 and textBox23 follow
			// textBox5. Both of those were set from the same flag at the top of this method.
			textBox22.Enabled = textBox23.Enabled = textBox5.Enabled;
		}

		//Vrsta polise: comboBox8 swaps the cover groups for groupBox1
		private void VrstaPoliseSelectedIndexChanged(object sender, EventArgs e)
		{
			// Skipped while a combo is being refilled, so the visibility states are not applied to
			// a half-loaded selection.
			if ( zabrana )
				return;
			SetovanjeDugmica();
		}
        

		//Upranjanje vremenom
		private void DateTimePicker1ValueChanged(object sender, EventArgs e)
		{
		}
		private void DateTimePicker2ValueChanged(object sender, EventArgs e)
		{
			// Counts days inclusively: from the 10th to the 12th gives 2 + 1 = 3. TimeSpan.Days
			// drops partial days, so times of day count: 1st at 14:00 to 3rd at 10:00 is 1 day 20
			// hours and shows 2.
			label39.Text = ( ( dateTimePicker3.Value - dateTimePicker2.Value ).Days + 1 ).ToString();
		}
		private void Button5Click(object sender, EventArgs e)
		{
			postavljanjeVremena( ref textBox2, 1 );
		}
		private void Button16Click(object sender, EventArgs e)
		{
			postavljanjeVremena( ref textBox9, 2 );
		}
		/// <summary>
		/// Splits the box's "H:M" text at the first colon and normalises each part through
		/// int.Parse ("08" becomes "8"). It then opens frmVreme with those values. On OK it writes
		/// the chosen time back to the box and to the policy field chosen by poljeVrsta: 1 for
		/// VremePocetka, 2 for VremeZavrsetka, any other value for neither.
		/// </summary>
		private void postavljanjeVremena( ref TextBox poljeVreme, int poljeVrsta )
		{
			String sat = "0";
			String minut = "0";
			String vrem = poljeVreme.Text;
			int indDvotacka;
			// Empty text opens the dialog at 0 and 0. Non-empty text without a colon shows
			// Razno.NeocekivanaGreska and returns before the dialog opens. A non-numeric part
			// makes int.Parse throw FormatException.
			if ( vrem.Length > 0 )
			{
				indDvotacka = vrem.IndexOf( ":" );
				if ( indDvotacka < 0 )
				{
					Razno.NeocekivanaGreska();
					return;
				}
				sat = vrem.Substring( 0, indDvotacka );
				sat = int.Parse( sat ).ToString();
				minut = vrem.Substring( indDvotacka + 1 );
				minut = int.Parse( minut ).ToString();
			}
			frmVreme frmV = new frmVreme();
			frmV.podaciVreme = new frmVreme.PodaciVreme( sat, minut, vrem );
			frmV.postaviPodatke();
			if ( frmV.ShowDialog() == DialogResult.OK )
			{
				poljeVreme.Text = frmV.podaciVreme.vreme;
				if ( poljeVrsta == 1 )
				{
					polisa.SetValue( "VremePocetka", frmV.podaciVreme.vreme );
				}
				else if ( poljeVrsta == 2 )
				{
					polisa.SetValue( "VremeZavrsetka", frmV.podaciVreme.vreme );
				}
			}
		}
		
		//Menjanje roka placanja
		private void CheckBox1CheckedChanged(object sender, EventArgs e)
		{
			// A checked checkBox1 locks textBox1 and an unchecked one unlocks it.
			textBox1.Enabled = !checkBox1.Checked;
		}

		//Ponude
		private void ComboBox8SelectedIndexChanged(object sender, EventArgs e)
		{
			if ( zabrana )
				return;

			// Loads the offer selected in komPonuda. If it exists, its insurance and partner are
			// selected in their combos, and comboBox3, comboBox4 and their buttons are locked so
			// they keep what the offer set. If it does not load, they are unlocked.
			Ponuda ponuda = new Ponuda();
			ponuda.SetValue( "Ponuda",komPonuda.Sifra() ); //selektovana Ponuda

			bool enable = true;	//Da li da disejblujem komboe
			if ( ponuda.Load() )
			{
				komOsiguranje.Selekcija( ponuda.GetValue("Osiguranje").ToString() );
				komUgovarac.Selekcija( ponuda.GetValue("Partner").ToString() );
				enable = false;
			}
			comboBox3.Enabled = button3.Enabled = comboBox4.Enabled = button4.Enabled = enable;
		}
		private void Button1Click(object sender, EventArgs e)
		{
			FormPonuda frmPon = new FormPonuda( true, true );
			if ( frmPon.ShowDialog(this) == DialogResult.OK )
			{
				// zabrana is set only while komPonuda is refilled, so any guarded handler fired by
				// the refill returns at once. It is cleared before the returned offer is selected,
				// so that selection is handled normally.
				zabrana = true;
				komPonuda.OsveziKombo();
				zabrana = false;
				komPonuda.Selekcija( frmPon.rezultat["Ponuda"].ToString() );
			}
		}

		//Polise
		private void ComboBox2SelectedIndexChanged(object sender, EventArgs e)
		{
			if ( zabrana )
				return;

			// Loads the policy selected in komPredPolisa and copies its offer, insurance,
			// contractor, broker and currency into their combos. It also replaces osiguranici with
			// that policy's insured partners. If the load succeeds, eight controls are locked;
			// otherwise they are unlocked.
			Polisa prPolisa = new Polisa();
			prPolisa.SetValue( "Polisa", komPredPolisa.Sifra() ); //selektovana Polisa
			
			bool enable = true;
			if ( prPolisa.Load() )
			{
				komPonuda.Selekcija( prPolisa.GetValue("Ponuda").ToString() );
				komOsiguranje.Selekcija( prPolisa.GetValue("Osiguranje").ToString() );
				komUgovarac.Selekcija( prPolisa.GetValue("Ugovarac").ToString() );
				komBroker.Selekcija( prPolisa.GetValue("Broker").ToString() );
				
				//Osiguranici
				osiguranici = DbSelect.Select( "SELECT O.*,P.Naziv FROM o_Osiguranici O, Partner P WHERE O.Partner = P.Partner AND Polisa = " + Convert.ToInt64( prPolisa.GetValue("Polisa") ), "Osiguranici" );
				// AllowNew is false, so the grid cannot add rows itself; rows are added only
				// through the add paths in this form.
				dataGrid2.SetDataBinding( new DataView( osiguranici ) { AllowNew = false }, "" );

				//Kurs
				komValuta.Selekcija( prPolisa.GetValue("Valuta").ToString() );
				enable = false;
			}
			comboBox1.Enabled = button1.Enabled = comboBox3.Enabled = button3.Enabled = comboBox4.Enabled = button4.Enabled = comboBox6.Enabled = button6.Enabled = enable;
		}
		private void Button2Click(object sender, EventArgs e)
		{
			FormPolisa frmPol = new FormPolisa( true, true );
			if ( frmPol.ShowDialog(this) == DialogResult.OK )
			{
				zabrana = true;
				komPredPolisa.OsveziKombo();
				zabrana = false;
				komPredPolisa.Selekcija( frmPol.rezultat["Polisa"].ToString() );
			}
		}

		//Ugovarac i Osiguranje
		private void ComboBox3SelectedIndexChanged(object sender, EventArgs e)
		{
			if ( zabrana )
				return;

			// Loads the insurance selected in komOsiguranje and shows its codes, name and minimum
			// and maximum retention. label81 and label82 repeat the retention limits, and
			// label7.Tag keeps the Upitnik value. It sets the technical premium and overhead
			// percentages into textBox4 and textBox6, and fills clbUslovi with the conditions
			// matched by Osiguranje.Filter. If the load fails, the labels keep their old contents.
			Osiguranje osig = new Osiguranje();
			osig.SetValue( "Osiguranje",komOsiguranje.Sifra() ); //selektovano osiguranje

			if ( osig.Load() )
			{
				label7.Tag = osig.GetValue( "Upitnik" );
				label7.Text = osig.GetValue("SifraNBS").ToString();
				label8.Text = osig.GetValue("SifraOsiguranja").ToString();
				label11.Text = osig.GetValue("Naziv").ToString();
				label13.Text = osig.GetValue("Oznaka").ToString();
				label23.Text = Format.DbCurrency(osig.GetValue("MINSamopridrzaj"),2);
				label25.Text = Format.DbCurrency(osig.GetValue("MAXSamopridrzaj"),2);
				label81.Text = label23.Text;
				label82.Text = label25.Text;

				//Rabat
				tabControl1.SelectedTab = tabPage1;

				//Tehnicka Premija
				textBox4.Text = Format.DbCurrency(osig.GetValue("TehnickaPremijaProc"),2);

				//Rezijski Dodatak
				textBox6.Text = Format.DbCurrency(osig.GetValue("RezijskiDodatakProc"),2);

				//Filteri Uslova
				String where = Osiguranje.Filter(osig.GetValue("Osiguranje").ToString());
				clbUslovi.Fill(where); //Fillovanje komponente svim mogucim uslovima odredjenog osiguranja
			}
		}
		private void Button3Click(object sender, EventArgs e)
		{
			FormOsiguranje frmKlient = new FormOsiguranje( true, true );
			if ( frmKlient.ShowDialog(this) == DialogResult.OK )
			{
				zabrana = true;
				komOsiguranje.OsveziKombo();
				// Here rezultat is a plain int. It is read while zabrana is still set, and the
				// selection happens after zabrana is cleared so the insurance handler runs.
				int osig = frmKlient.rezultat;
				zabrana = false;
				komOsiguranje.Selekcija( osig.ToString() );
			}
		}
		
		//Komponenta Ugovarac i Broker u zavisnosti od sendera
		private void ComboBox4SelectedIndexChanged(object sender, EventArgs e)
		{
			// Serves the contractor when the sender is comboBox4 and the broker for any other
			// sender, choosing the combo, the seven labels and the tab to show. It loads the
			// partner into those labels. For comboBox6 it also enables or disables the commission
			// fields textBox10, textBox11, textBox18 and textBox19, depending on whether the
			// partner loaded.
			if ( zabrana )
				return;

			Kombo komPart;
			TabPage tp;
			Label lblSifra, lblPIB, lblNaziv, lblAdresa, lblMestoIzdavanja, lblTel, lblLice;

			if ( sender.Equals( comboBox4 ) )
			{
				komPart = komUgovarac;
				lblSifra = label21;
				lblPIB = label20;
				lblNaziv = label17;
				lblAdresa = label14;
				lblMestoIzdavanja = label27;
				lblTel = label29;
				lblLice = label31;
				tp = tabPage2;
			}
			else
			{
				komPart = komBroker;
				lblSifra = label75;
				lblPIB = label74;
				lblNaziv = label71;
				lblAdresa = label69;
				lblMestoIzdavanja = label67;
				lblTel = label65;
				lblLice = label63;
				tp = tabPage4;
			}

			Partner part = new Partner();
			part.SetValue( "Partner", komPart.Sifra() ); //selektovani partner
			if ( part.Load() )
			{
				lblSifra.Text = part.GetValue("Sifra").ToString();
				lblPIB.Text = part.GetValue("PIB").ToString();
				lblNaziv.Text = part.GetValue("Naziv").ToString();
				lblAdresa.Text = part.GetValue("Adresa").ToString();
				Grad grad = new Grad();
				grad.SetValue( "Grad", part.GetValue("Grad") );
				// If the city does not load, lblMestoIzdavanja keeps whatever text it had before.
				if ( grad.Load() )
					lblMestoIzdavanja.Text = grad.GetValue("PTTBroj").ToString() + " " + grad.GetValue("Naziv").ToString();
				lblTel.Text = part.GetValue("Telefon").ToString();
				lblLice.Text = part.GetValue("Lice").ToString();

				tabControl1.SelectedTab = tp;
				if ( sender.Equals( comboBox6 ) )
				{
					textBox10.Enabled = textBox11.Enabled = textBox19.Enabled = textBox18.Enabled = true;
				}
			}
			else
			{
				lblLice.Text = lblTel.Text = lblMestoIzdavanja.Text = lblAdresa.Text = lblNaziv.Text = lblPIB.Text = lblSifra.Text = "";
				if ( sender.Equals( comboBox6 ) )
				{
					textBox10.Enabled = textBox11.Enabled = textBox19.Enabled = textBox18.Enabled = false;
				}
			}
			//Dodavanje u listu za Osiguranike
			if ( this.Visible && sender.Equals( comboBox4 ) )
			{
				foreach ( DataRow row in osiguranici.Rows )
					if ( row["Partner"].ToString() == part.GetValue("Partner").ToString() )
						return;
				//Dodavanje novog
				DataRowView rview = osiguranici.DefaultView.AddNew();
				rview.BeginEdit();
				rview["Partner"] = part.GetValue("Partner");
				rview["Naziv"] = part.GetValue("Naziv");
				rview.EndEdit();
				SetovanjeDugmica();
			}
		}
		private void Button4Click(object sender, EventArgs e)
		{
			// Opens the partner dialog. Only a sender equal to button6 refills and selects in
			// komBroker; every other sender uses komUgovarac.
			FormPartner frmPart = new FormPartner( true, true );
			if ( frmPart.ShowDialog(this) == DialogResult.OK )
			{
				zabrana = true;
				Kombo komPart = komUgovarac;
				if ( sender.Equals( button6 ) )
					komPart = komBroker;
				komPart.PopunitiKombo();
				zabrana = false;
				komPart.Selekcija( frmPart.rezultat["Partner"].ToString() );
			}
		}

		//Menjanja komponente na forumu Valute
		private void ComboBox7SelectedIndexChanged(object sender, EventArgs e)
		{
			if ( zabrana )
				return;
			// The default currency sets the rate to 1.0000. For any other currency,
			// FormValutaIzbor asks for a rate for the currency id and the DateTime kept in
			// comboBox7.Tag, and cancelling sets the rate to 0. SetovanjeUkupno then recalculates
			// every total with the new rate.
			if ( komValuta.Sifra() == Valuta.Podrazumevana )
			{
				label53.Text = Format.DbCurrency( 1, 4 );
			}
			else
			{
				FormValutaIzbor frm = new FormValutaIzbor( int.Parse( komValuta.Sifra() ), (DateTime)comboBox7.Tag );
				if ( frm.ShowDialog(this) == DialogResult.OK )
					label53.Text = Format.DbCurrency( frm.kurs, 4 );
				else
					label53.Text = Format.DbCurrency( 0, 4 );
			}
			SetovanjeUkupno();
		}
		private void Button7Click(object sender, EventArgs e)
		{
			// Opens the exchange list for dateTimePicker1's date. On OK, comboBox7.Tag receives
			// the chosen date before the currency is selected, so the currency handler reads the
			// new date.
			FormKursnaLista frm = new FormKursnaLista( true, true, dateTimePicker1.Value, int.Parse( komValuta.Sifra() ) );
			if ( frm.ShowDialog(this) == DialogResult.OK )
			{
				zabrana = true;
				komValuta.PopunitiKombo();
				zabrana = false;
				comboBox7.Tag = frm.rezultat["Datum"];
				komValuta.Selekcija( frm.rezultat["Valuta"].ToString() );
			}
		}

		//Dodavanje i brisanje osiguranika
		private void Button11Click(object sender, EventArgs e)
		{
			// Adds a partner picked in the dialog as an insured party and selects it in dataGrid2.
			// If that partner is already listed, the method returns before SetovanjeDugmica runs.
			FormPartner frmPart = new FormPartner( true, true );
			if ( frmPart.ShowDialog() == DialogResult.OK )
			{
				foreach ( DataRow row in osiguranici.Rows )
					if ( row["Partner"].ToString() == frmPart.rezultat["Partner"].ToString() )
						return;
				DataRowView rview = osiguranici.DefaultView.AddNew();
				rview.BeginEdit();
				rview["Partner"] = frmPart.rezultat["Partner"];
				rview["Naziv"] = frmPart.rezultat["Naziv"];
				rview.EndEdit();
				Selekcija.DataGrid( dataGrid2, rview, "Partner" );
			}
			SetovanjeDugmica();
		}
		private void Button12Click(object sender, EventArgs e)
		{
			// The current row comes from the binding manager of dataGrid2's source. button12 is
			// enabled only while osiguranici has rows, so a current row is expected here.
			BindingManagerBase g_rules = this.BindingContext[dataGrid2.DataSource, dataGrid2.DataMember];
			DataRowView row1 = (DataRowView)g_rules.Current;
			
			osiguranici.Rows.Remove( row1.Row );
			
			Selekcija.DataGrid( dataGrid2, null, null );
			SetovanjeDugmica();
		}

		//Promena Partnera na licu mesta
		private void ComboBox6SelectedIndexChanged(object sender, EventArgs e)
		{
			// Its body matches ComboBox4SelectedIndexChanged, so the two stay in step only if
			// edited together. A sender of comboBox6 takes the broker branch and toggles the
			// commission fields.
			if ( zabrana )
				return;

			Kombo komPart;
			TabPage tp;
			Label lblSifra, lblPIB, lblNaziv, lblAdresa, lblMestoIzdavanja, lblTel, lblLice;

			if ( sender.Equals( comboBox4 ) )
			{
				komPart = komUgovarac;
				lblSifra = label21;
				lblPIB = label20;
				lblNaziv = label17;
				lblAdresa = label14;
				lblMestoIzdavanja = label27;
				lblTel = label29;
				lblLice = label31;
				tp = tabPage2;
			}
			else
			{
				komPart = komBroker;
				lblSifra = label75;
				lblPIB = label74;
				lblNaziv = label71;
				lblAdresa = label69;
				lblMestoIzdavanja = label67;
				lblTel = label65;
				lblLice = label63;
				tp = tabPage4;
			}

			Partner part = new Partner();
			part.SetValue( "Partner", komPart.Sifra() ); //selektovani partner
			if ( part.Load() )
			{
				lblSifra.Text = part.GetValue("Sifra").ToString();
				lblPIB.Text = part.GetValue("PIB").ToString();
				lblNaziv.Text = part.GetValue("Naziv").ToString();
				lblAdresa.Text = part.GetValue("Adresa").ToString();
				Grad grad = new Grad();
				grad.SetValue( "Grad", part.GetValue("Grad") );
				if ( grad.Load() )
					lblMestoIzdavanja.Text = grad.GetValue("PTTBroj").ToString() + " " + grad.GetValue("Naziv").ToString();
				lblTel.Text = part.GetValue("Telefon").ToString();
				lblLice.Text = part.GetValue("Lice").ToString();

				tabControl1.SelectedTab = tp;
				if ( sender.Equals( comboBox6 ) )
				{
					textBox10.Enabled = textBox11.Enabled = textBox19.Enabled = textBox18.Enabled = true;
				}
			}
			else
			{
				lblLice.Text = lblTel.Text = lblMestoIzdavanja.Text = lblAdresa.Text = lblNaziv.Text = lblPIB.Text = lblSifra.Text = "";
				if ( sender.Equals( comboBox6 ) )
				{
					textBox10.Enabled = textBox11.Enabled = textBox19.Enabled = textBox18.Enabled = false;
				}
			}
			//Dodavanje u listu za Osiguranike
			if ( this.Visible && sender.Equals( comboBox4 ) )
			{
				foreach ( DataRow row in osiguranici.Rows )
					if ( row["Partner"].ToString() == part.GetValue("Partner").ToString() )
						return;
				//Dodavanje novog
				DataRowView rview = osiguranici.DefaultView.AddNew();
				rview.BeginEdit();
				rview["Partner"] = part.GetValue("Partner");
				rview["Naziv"] = part.GetValue("Naziv");
				rview.EndEdit();
				SetovanjeDugmica();
			}
		}
		/// <summary>
		/// Same steps as Button4Click: a sender of button6 refills and selects in komBroker, any
		/// other sender uses komUgovarac.
		/// </summary>
		private void Button6Click(object sender, EventArgs e)
		{
			FormPartner frmPart = new FormPartner( true, true );
			if ( frmPart.ShowDialog(this) == DialogResult.OK )
			{
				zabrana = true;
				Kombo komPart = komUgovarac;
				if ( sender.Equals( button6 ) )
					komPart = komBroker;
				komPart.PopunitiKombo();
				zabrana = false;
				komPart.Selekcija( frmPart.rezultat["Partner"].ToString() );
			}
		}

		//Runtime unos novih stavki polise
		private void Button8Click(object sender, EventArgs e)
		{
			ManipulacijaStavkom( false );
		}

		//Runtime izmena izabrane stavke polise
		private void Button9Click(object sender, EventArgs e)
		{
			ManipulacijaStavkom( true );
		}
		
		private void ManipulacijaStavkom( bool izmena )
		{
			// For an edit, the selected grid row is the row being changed, and the row before it
			// decides through its DoplPopust what the dialog may offer. For an add, the last row
			// decides instead.
			int izabranaPozicija = -1;
			DataRowView rview = null;
			if ( izmena )
			{
				BindingManagerBase g_rules = this.BindingContext[dataGrid1.DataSource, dataGrid1.DataMember];
				rview = (DataRowView)g_rules.Current;
				izabranaPozicija = g_rules.Position;
			}

			double predStavkaUkPrem = 0;
			bool mozeDoplPop = false, mozeKomPopust = false, mozeObicnaPremija = false;
			int reddodange;
			// Reference row: an add with three rows uses index 2, and an edit at position 3 uses
			// index 2. Editing position 0, or having an empty table, gives -1 or no rows, so all
			// three flags stay false and the previous total is 0.
			if ( stavke.Rows.Count > 0 )
			{
				reddodange = ( stavke.Rows.Count - 1 );
				if ( izmena )
				{
					reddodange = izabranaPozicija - 1;
				}
				if ( reddodange >= 0 )
				{
					// The cast needs DoplPopust to hold a boxed int. 0 allows only an ordinary
					// premium next, 1 allows both discount kinds, and 2 allows only the commercial
					// discount. Any other value leaves all three flags false.
					switch ( (int)stavke.Rows[reddodange]["DoplPopust"] )
					{
						case 0://Obicna premija
							mozeDoplPop = false;
							mozeKomPopust = false;
							mozeObicnaPremija = true;
							break;
						case 1://Dopunski popust
							mozeDoplPop = true;
							mozeKomPopust = true;
							mozeObicnaPremija = false;
							break;
						case 2://Komerc popust
							mozeDoplPop = false;
							mozeKomPopust = true;
							mozeObicnaPremija = false;
							break;
					}
					// PREMIJAUKUPNO is stored as money text. It is turned back into a number
					// string, prepared for parsing and rounded to two decimals, then passed to the
					// dialog as the previous item's total.
					String tmpString = stavke.Rows[reddodange]["PREMIJAUKUPNO"].ToString();
					tmpString = Razno.konvertujNovacUBroj( tmpString );
					tmpString = Razno.pripremiStrKonvBroj( tmpString );
					predStavkaUkPrem = double.Parse( tmpString );
					predStavkaUkPrem = Math.Round( predStavkaUkPrem, 2 );
				}
			}
			frmPolisaAutoKaskoStavkaDodIzm frmDodIzm = new frmPolisaAutoKaskoStavkaDodIzm( izmena, rview, mozeDoplPop, mozeKomPopust, mozeObicnaPremija,predStavkaUkPrem );
			
			if ( frmDodIzm.ShowDialog(this) == DialogResult.OK )
			{
				// An add first creates the grid row and stores the value AddEvent returns for a
				// dbeAdd event as PolisaStavka. An edit records a dbeChange event under the
				// existing key. In both cases the fields below are then copied from the dialog's
				// pstavka.
				if ( !izmena )
				{
					rview = stavke.DefaultView.AddNew();
					rview["PolisaStavka"] = stavkePolise.AddEvent( 0,
						frmDodIzm.pstavka, DbEventType.dbeAdd );
				}
				else
					stavkePolise.AddEvent( (int)rview["PolisaStavka"],
						frmDodIzm.pstavka, DbEventType.dbeChange );
				rview.BeginEdit();
				rview["Polisa"] = frmDodIzm.pstavka.GetValue( "Polisa" );
				rview["Opis"] = frmDodIzm.pstavka.GetValue( "Opis" );
				rview["SumaOsiguranja"] = frmDodIzm.pstavka.GetValue( "SumaOsiguranja" );
				rview["PremijskaStopa"] = frmDodIzm.pstavka.GetValue( "PremijskaStopa" );
				rview["Premija"] = frmDodIzm.pstavka.GetValue( "Premija" );
				rview["Cekirano"] = true;//DA BI MOGAO PRI SRACUNAVATI
				rview["UcesceSteta"] = frmDodIzm.pstavka.GetValue( "UcesceSteta" );
				rview["OpisUcesceSteta"] = frmDodIzm.pstavka.GetValue( "OpisUcesceSteta" );
				rview["DoplPopust"] = frmDodIzm.pstavka.GetValue("DoplPopust");
				rview.EndEdit();
				// These two run after the row is committed and before SetovanjeUkupno, so the
				// summary sums the table as they left it.
				sracunajUkupnuPremiju();
				doradiDoplPopustPremiju();
				if ( !izmena )
					Selekcija.DataGrid( dataGrid1, rview, "PolisaStavka" );
				SetovanjeUkupno();
			}
		}

		//Brisanje stavke polise
		private void Button10Click(object sender, EventArgs e)
		{
			// Deletes only after confirmation. moguceBrisanje must allow it, since at least one
			// basic insurance must remain, and jestZadnjaPozicija must confirm the current row,
			// because items can be deleted only from the end backwards.
			if ( MessageBox.Show( "Da li želite da obrišete izabranu stavku polise?", "Brisanje",
					MessageBoxButtons.YesNo, MessageBoxIcon.Question ) != DialogResult.Yes )
				return;
			String greska;
			if ( !moguceBrisanje() )
			{
				greska = "Obračun premije mora sadržati\r\n";
				greska += "najmanje jedno osnovno osiguranje !?\r\n\r\n";
				greska += "Nemoguće brisanje !!!";
				Razno.GreskaGenericka( greska );
			}
			else
			{
				if ( !jestZadnjaPozicija() )
				{
					greska = "Moguće je brisati isključivo\r\n";
					greska += "\"unazad\" !?\r\n\r\n";
					greska += "Nemoguće brisanje !!!";
					Razno.GreskaGenericka( greska );
				}
				else
				{
					BindingManagerBase g_rules = this.BindingContext[dataGrid1.DataSource, dataGrid1.DataMember];
					DataRowView row1 = (DataRowView)g_rules.Current;
					//Dodavanje Eventa
					PolisaStavka pstavka = new PolisaStavka();
					// The delete event carries only the key in a fresh PolisaStavka. The row is
					// then removed from stavke, and totals are recalculated in the same order as
					// after an add or edit.
					pstavka.SetValue( "PolisaStavka", (int)row1["PolisaStavka"] );
					stavkePolise.AddEvent( (int)row1["PolisaStavka"], pstavka, DbEventType.dbeDelete );
					//Brisanje sa forme
					stavke.Rows.Remove( row1.Row );
					Selekcija.DataGrid( dataGrid1, null, null );
					sracunajUkupnuPremiju();
					doradiDoplPopustPremiju();
					SetovanjeUkupno();
				}
			}
		}

		//Unos brojeva
		private void TextBox3KeyPress(object sender, KeyPressEventArgs e)
		{
			// UnosTeksta.Broj decides whether the key is accepted; when it returns false, Handled
			// is set and the character is dropped.
			e.Handled = !UnosTeksta.Broj( sender as TextBox, e.KeyChar, 2, true );
		}

		//Sracunavanje i preracunavanje procenata i maksimuma
		private void textBox3_TextChanged(object sender, EventArgs e)
		{
			// label44 is the maximum. textBox3 is an amount and textBox4 its percentage of the
			// maximum; textBox5 is the rest of the maximum and textBox6 its percentage. Example:
			// max 1000 and textBox3 250 give textBox4 25.00, textBox5 750.00 and textBox6 75.00.
			// textBox10 and textBox11 are a separate amount and percentage pair.
			if ( zabrana )
				return;

			double max = double.Parse( label44.Text );
			TextBox txt = (TextBox)sender;
			// An emptied box is refilled with 0.00 and the method returns without touching the
			// linked fields.
			if ( txt.Text == "" )
			{
				txt.Text = Format.DbCurrency( 0, 2 );
				return;
			}
			// zabrana is set while the linked boxes are written, so those writes do not run this
			// handler again and overwrite the values being computed.
			zabrana = true;
			if ( txt.Equals( textBox3 ) )
			{
				// The textBox3, textBox5 and textBox10 branches divide by max. The calls from
				// SetovanjeSumarno use textBox4, textBox6 and textBox11, which only multiply, so a
				// zero label44 there just gives zeros.
				textBox4.Text = Format.DbCurrency( double.Parse( textBox3.Text ) / max * 100, 2 );
				textBox5.Text = Format.DbCurrency( max - double.Parse( textBox3.Text ), 2 );
				// This reads textBox4's freshly written text, so textBox4 must be written before
				// this line.
				textBox6.Text = Format.DbCurrency( 100 - double.Parse( textBox4.Text ), 2 );
			}
			else if ( txt.Equals( textBox4 ) )
			{
				textBox3.Text = Format.DbCurrency( double.Parse( textBox4.Text ) * max / 100, 2 );
				textBox5.Text = Format.DbCurrency( max - double.Parse( textBox3.Text ), 2 );
				textBox6.Text = Format.DbCurrency( 100 - double.Parse( textBox4.Text ), 2 );
			}
			else if ( txt.Equals( textBox5 ) )
			{
				textBox6.Text = Format.DbCurrency( double.Parse( textBox5.Text ) / max * 100, 2 );
				textBox3.Text = Format.DbCurrency( max - double.Parse( textBox5.Text ), 2 );
				// This depends on textBox6 written two lines above, in the same way the textBox3
				// branch depends on textBox4.
				textBox4.Text = Format.DbCurrency( 100 - double.Parse( textBox6.Text ), 2 );
			}
			else if ( txt.Equals( textBox6 ) )
			{
				textBox5.Text = Format.DbCurrency( double.Parse( textBox6.Text ) * max / 100, 2 );
				textBox3.Text = Format.DbCurrency( max - double.Parse( textBox5.Text ), 2 );
				textBox4.Text = Format.DbCurrency( 100 - double.Parse( textBox6.Text ), 2 );
			}
			else if ( txt.Equals( textBox10 ) )//Brokerska provizija
			{
				// Broker commission percentage is the amount divided by the maximum: 50 against
				// 1000 gives 5.00.
				textBox11.Text = Format.DbCurrency( double.Parse( textBox10.Text ) / max * 100, 2 );
			}
			else if ( txt.Equals( textBox11 ) )//Brokerska provizija
			{
				textBox10.Text = Format.DbCurrency( double.Parse( textBox11.Text ) * max / 100, 2 );
			}
			// Cleared only after every linked field is written, so later user edits run this
			// handler again.
			zabrana = false;
		}
    }
}
