/*
 * Lets the user pick a reporting period and builds a premium report for it, either by insurance
 * kind alone or also broken down by individual insurance. The period comes from a preset quarter,
 * half year or full year of the current year, or from two date pickers. Clicking button4 checks
 * the range and calls PregledPremija or PregledPremijaPoRizicima, depending on checkBox1. Each
 * variant loads policy rows from the database and forces RezijskiDodatak to equal BrutoPremija
 * minus TehnickaPremija. It then aggregates the rows with PopunaOsiguranja, which is followed by
 * PopunaSaldaPoRizicima in the breakdown variant, and passes the resulting DataSet to XsltReport.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Data;

namespace Osiguranje
{
	public class FormPregledPremija : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button button3;
		private System.Windows.Forms.Button button4;
		private System.Windows.Forms.RadioButton radioButton1;
		private System.Windows.Forms.RadioButton radioButton2;
		private System.Windows.Forms.RadioButton radioButton3;
		private System.Windows.Forms.RadioButton radioButton4;
		private System.Windows.Forms.RadioButton radioButton5;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.RadioButton radioButton6;
		private System.Windows.Forms.DateTimePicker dateTimePicker1;
		private System.Windows.Forms.DateTimePicker dateTimePicker2;
		private System.Windows.Forms.RadioButton radioButton8;
		private System.Windows.Forms.RadioButton radioButton7;
		private System.Windows.Forms.RadioButton radioButton9;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.CheckBox checkBox1;

		/// <summary>
		/// Hides button4 when admin is false, which leaves only the exit button. It then runs
		/// radioButton1_Click so that the panel, the pickers and the preset dates match the checked
		/// radio buttons. With the designer defaults, radioButton1 and radioButton2 are checked, so
		/// the pickers open on month 1 day 1 to month 3 day 31 of the current year.
		/// </summary>
		public FormPregledPremija(bool admin): this()
		{
			if(!admin) button4.Visible=false;
			this.radioButton1_Click(this.radioButton1, null);
		}

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Only builds the controls, so the pickers keep their default values until a radio click.
		/// The admin overload performs the initial sync.
		/// </summary>
		public FormPregledPremija()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPregledPremija));
            this.button3 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton3 = new System.Windows.Forms.RadioButton();
            this.radioButton4 = new System.Windows.Forms.RadioButton();
            this.radioButton5 = new System.Windows.Forms.RadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.radioButton8 = new System.Windows.Forms.RadioButton();
            this.radioButton7 = new System.Windows.Forms.RadioButton();
            this.radioButton9 = new System.Windows.Forms.RadioButton();
            this.radioButton6 = new System.Windows.Forms.RadioButton();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.dateTimePicker2 = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // button3
            // 
            this.button3.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button3.Image = ((System.Drawing.Image)(resources.GetObject("button3.Image")));
            this.button3.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button3.Location = new System.Drawing.Point(168, 306);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(96, 32);
            this.button3.TabIndex = 35;
            this.button3.Text = "Izlaz";
            // 
            // button4
            // 
            this.button4.Image = ((System.Drawing.Image)(resources.GetObject("button4.Image")));
            this.button4.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button4.Location = new System.Drawing.Point(24, 306);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(138, 32);
            this.button4.TabIndex = 34;
            this.button4.Text = "Kreirati pregled";
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // radioButton1
            // 
            this.radioButton1.Checked = true;
            this.radioButton1.Location = new System.Drawing.Point(24, 16);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(138, 24);
            this.radioButton1.TabIndex = 36;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "Predefinisani periodi:";
            this.radioButton1.Click += new System.EventHandler(this.radioButton1_Click);
            // 
            // radioButton2
            // 
            this.radioButton2.Checked = true;
            this.radioButton2.Location = new System.Drawing.Point(16, 0);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(238, 24);
            this.radioButton2.TabIndex = 37;
            this.radioButton2.TabStop = true;
            this.radioButton2.Text = "I kvartal  (01.januar - 31.mart)";
            this.radioButton2.Click += new System.EventHandler(this.radioButton2_Click);
            // 
            // radioButton3
            // 
            this.radioButton3.Location = new System.Drawing.Point(16, 24);
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.Size = new System.Drawing.Size(238, 24);
            this.radioButton3.TabIndex = 38;
            this.radioButton3.Text = "II kvartal  (01.april - 30.jun)";
            this.radioButton3.Click += new System.EventHandler(this.radioButton2_Click);
            // 
            // radioButton4
            // 
            this.radioButton4.Location = new System.Drawing.Point(16, 48);
            this.radioButton4.Name = "radioButton4";
            this.radioButton4.Size = new System.Drawing.Size(238, 24);
            this.radioButton4.TabIndex = 39;
            this.radioButton4.Text = "III kvartal  (01.jul - 30.septembar)";
            this.radioButton4.Click += new System.EventHandler(this.radioButton2_Click);
            // 
            // radioButton5
            // 
            this.radioButton5.Location = new System.Drawing.Point(16, 72);
            this.radioButton5.Name = "radioButton5";
            this.radioButton5.Size = new System.Drawing.Size(238, 24);
            this.radioButton5.TabIndex = 40;
            this.radioButton5.Text = "IV kvartal  (01.oktobar - 31.decembar)";
            this.radioButton5.Click += new System.EventHandler(this.radioButton2_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.radioButton8);
            this.panel1.Controls.Add(this.radioButton7);
            this.panel1.Controls.Add(this.radioButton9);
            this.panel1.Controls.Add(this.radioButton3);
            this.panel1.Controls.Add(this.radioButton5);
            this.panel1.Controls.Add(this.radioButton2);
            this.panel1.Controls.Add(this.radioButton4);
            this.panel1.Location = new System.Drawing.Point(24, 40);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(240, 182);
            this.panel1.TabIndex = 41;
            // 
            // radioButton8
            // 
            this.radioButton8.Location = new System.Drawing.Point(16, 126);
            this.radioButton8.Name = "radioButton8";
            this.radioButton8.Size = new System.Drawing.Size(238, 24);
            this.radioButton8.TabIndex = 42;
            this.radioButton8.Text = "II šestomesečni  (01.jul - 31.decembar)";
            this.radioButton8.Click += new System.EventHandler(this.radioButton2_Click);
            // 
            // radioButton7
            // 
            this.radioButton7.Location = new System.Drawing.Point(16, 102);
            this.radioButton7.Name = "radioButton7";
            this.radioButton7.Size = new System.Drawing.Size(238, 24);
            this.radioButton7.TabIndex = 41;
            this.radioButton7.Text = "I šestomesečni  (01.januar - 30.jun)";
            this.radioButton7.Click += new System.EventHandler(this.radioButton2_Click);
            // 
            // radioButton9
            // 
            this.radioButton9.Location = new System.Drawing.Point(16, 156);
            this.radioButton9.Name = "radioButton9";
            this.radioButton9.Size = new System.Drawing.Size(238, 24);
            this.radioButton9.TabIndex = 43;
            this.radioButton9.Text = "Godišnji  (01.januar - 31.decembar)";
            this.radioButton9.Click += new System.EventHandler(this.radioButton2_Click);
            // 
            // radioButton6
            // 
            this.radioButton6.Location = new System.Drawing.Point(24, 238);
            this.radioButton6.Name = "radioButton6";
            this.radioButton6.Size = new System.Drawing.Size(120, 24);
            this.radioButton6.TabIndex = 42;
            this.radioButton6.Text = "Pregled za period:";
            this.radioButton6.Click += new System.EventHandler(this.radioButton1_Click);
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePicker1.Location = new System.Drawing.Point(40, 262);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new System.Drawing.Size(88, 20);
            this.dateTimePicker1.TabIndex = 43;
            // 
            // dateTimePicker2
            // 
            this.dateTimePicker2.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePicker2.Location = new System.Drawing.Point(152, 262);
            this.dateTimePicker2.Name = "dateTimePicker2";
            this.dateTimePicker2.Size = new System.Drawing.Size(88, 20);
            this.dateTimePicker2.TabIndex = 44;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(128, 262);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(24, 23);
            this.label1.TabIndex = 45;
            this.label1.Text = "do";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // checkBox1
            // 
            this.checkBox1.Location = new System.Drawing.Point(26, 338);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(183, 18);
            this.checkBox1.TabIndex = 46;
            this.checkBox1.Text = "pregled sa saldima po rizicima";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // FormPregledPremija
            // 
            this.AcceptButton = this.button4;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.button3;
            this.ClientSize = new System.Drawing.Size(285, 363);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dateTimePicker2);
            this.Controls.Add(this.dateTimePicker1);
            this.Controls.Add(this.radioButton6);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.radioButton1);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.checkBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = global::Osiguranje.Properties.Resources.dalnelor;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormPregledPremija";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Pregled premija";
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Handles clicks on both radioButton1 and radioButton6. The two sit directly on the form,
		/// so checking one unchecks the other. In preset mode the panel is enabled and the pickers
		/// are disabled; in custom mode it is the other way round. When switching back to presets,
		/// the checked preset is applied again so that dates edited in custom mode are replaced.
		/// The chain picks the first checked preset and falls back to radioButton9 when none of the
		/// others is checked.
		/// </summary>
		private void radioButton1_Click(object sender, System.EventArgs e)
		{
			panel1.Enabled = radioButton1.Checked;
			dateTimePicker1.Enabled=dateTimePicker2.Enabled=!radioButton1.Checked;
			if( panel1.Enabled)
				radioButton2_Click(radioButton2.Checked?radioButton2: radioButton3.Checked?radioButton3: radioButton4.Checked?radioButton4: radioButton5.Checked?radioButton5: radioButton7.Checked?radioButton7: radioButton8.Checked?radioButton8: radioButton9, null);
		}

		/// <summary>
		/// Shared by all seven preset buttons. It sets both pickers to the fixed start and end of
		/// the matching period, always in the current calendar year. For example, radioButton8
		/// gives month 7 day 1 through month 12 day 31.
		/// </summary>
		private void radioButton2_Click(object sender, System.EventArgs e)
		{
			int godina = DateTime.Today.Year;
			// The sender must be one of the panel's RadioButtons; radioButton1_Click passes one
			// explicitly. A button that matches none of the branches leaves both pickers
			// unchanged.
			RadioButton rb = sender as RadioButton;
			if(rb.Equals(radioButton2)){
				dateTimePicker1.Value= new DateTime(godina,1,1);
				dateTimePicker2.Value= new DateTime(godina,3,31);
			}
			if(rb.Equals(radioButton3)){
				dateTimePicker1.Value= new DateTime(godina,4,1);
				dateTimePicker2.Value= new DateTime(godina,6,30);
			}
			if(rb.Equals(radioButton4)){
				dateTimePicker1.Value= new DateTime(godina,7,1);
				dateTimePicker2.Value= new DateTime(godina,9,30);
			}
			if(rb.Equals(radioButton5)){
				dateTimePicker1.Value= new DateTime(godina,10,1);
				dateTimePicker2.Value= new DateTime(godina,12,31);
			}
			if(rb.Equals(radioButton7)){
				dateTimePicker1.Value= new DateTime(godina,1,1);
				dateTimePicker2.Value= new DateTime(godina,6,30);
			}
			if(rb.Equals(radioButton8)){
				dateTimePicker1.Value= new DateTime(godina,7,1);
				dateTimePicker2.Value= new DateTime(godina,12,31);
			}
			if(rb.Equals(radioButton9)){
				dateTimePicker1.Value= new DateTime(godina,1,1);
				dateTimePicker2.Value= new DateTime(godina,12,31);
			}
		}
		
		/// <summary>
		/// Also fires on Enter, because button4 is the AcceptButton. If the start is later than the
		/// end, the form shows a message, focuses the start picker and stays open. Otherwise it
		/// builds the report and then sets DialogResult to OK, which closes a modally shown form.
		/// </summary>
		private void button4_Click(object sender, System.EventArgs e)
		{
			if(dateTimePicker1.Value > dateTimePicker2.Value){
				MessageBox.Show("Početni datum pregleda ne može biti veći od završnog.", "Nepravilan unos");
				dateTimePicker1.Focus();
			}
			else{
                if (this.checkBox1.Checked)
                {
                    this.PregledPremijaPoRizicima(dateTimePicker1.Value, dateTimePicker2.Value);
                }
                else
                {
                    this.PregledPremija(dateTimePicker1.Value, dateTimePicker2.Value);
                }
				DialogResult = DialogResult.OK;
			}
		}

		/// <summary>
		/// Builds the report grouped by insurance kind. Policy rows are nested under one row per
		/// kind, and a single grand-total table is added.
		/// </summary>
		private void PregledPremija(DateTime pocetniDatum, DateTime zavrsniDatum)
		{
			DataSet ds = new DataSet("Rezultat");
			XsltReport xsltReport = new XsltReport();
			// The dates are formatted as yyyy-MM-dd and wrapped in quotes so they can be pasted
			// straight into the SQL below as literal values.
			string pocetniPeriod = "'" + pocetniDatum.ToString("yyyy-MM-dd") + "'";
			string zavrsniPeriod = "'" + zavrsniDatum.ToString("yyyy-MM-dd") + "'";
			// The filter Osiguranje = -1 is used to get an empty table with the needed columns.
			// PopunaOsiguranja later fills it with one row per kind.
			DataTable dtOsiguranje = DBPersistance.DbSelect.Select("SELECT O.Osiguranje,O.SifraNBS,O.Naziv,P.UkupnaPremija AS BrutoPremija,P.TehnickaPremija,P.RezijskiDodatak FROM o_Polisa P, o_Osiguranje O WHERE P.Osiguranje = O.Osiguranje AND O.Osiguranje = -1", "Osiguranje");
			// Another empty-schema table. PopunaOsiguranja adds exactly one grand-total row to it.
			DataTable dtSumarno = DBPersistance.DbSelect.Select("SELECT P.UkupnaPremija AS BrutoPremija,P.TehnickaPremija,P.RezijskiDodatak FROM o_Polisa P WHERE P.Polisa = -1", "Sumarno");
			// Policies are joined to their non-cancelled documents of kind PolisaOsiguranja. A
			// policy falls in the period by the document's DatumIzdavanja, or by DatumPolise when
			// no document exists. Indikator1 is '*' when there is no such document. Indikator2 is
			// '**' when DatumPolise lies outside the period, meaning the row was included through
			// the document date. Amounts are multiplied by KURSOBRPREMIJE when it is set and Kurs
			// is not 1, and by Kurs otherwise, then rounded to 2 places. Ordering by Osiguranje
			// groups equal values together, which PopunaOsiguranja relies on.
			DataTable dtPolisa = DBPersistance.DbSelect.Select("SELECT DISTINCT P.Osiguranje,P.DatumPocetka,P.DatumZavrsetka,P.Broj,IF(D.Dokument IS NULL,'*','')AS " +
				"Indikator1,IF(P.DatumPolise < "+pocetniPeriod+" OR P.DatumPolise > "+zavrsniPeriod+",'**','')AS Indikator2,IF((P.KURSOBRPREMIJE IS NULL) OR (P.KURS = 1.0000), ROUND(P.UkupnaPremija*P.Kurs,2), ROUND(P.UkupnaPremija*P.KURSOBRPREMIJE,2)) AS BrutoPremija,IF((P.KURSOBRPREMIJE IS NULL) OR (P.KURS = 1.0000), ROUND(P.TehnickaPremija*P.Kurs,2), ROUND(P.TehnickaPremija*P.KURSOBRPREMIJE,2)) AS TehnickaPremija,IF((P.KURSOBRPREMIJE IS NULL) OR (P.KURS = 1.0000), ROUND(P.RezijskiDodatak*P.Kurs,2), ROUND(P.RezijskiDodatak*P.KURSOBRPREMIJE,2)) AS RezijskiDodatak FROM o_Polisa P LEFT JOIN o_Dokument D ON P.Polisa = D.Polisa AND D.DokumentVrsta = "+(int)DokumentVrsta.PolisaOsiguranja+" AND D.Storniran <> TRUE " +
				" WHERE P.Storniran <> TRUE  AND IF(D.DatumIzdavanja IS NULL,P.DatumPolise,D.DatumIzdavanja) >= "+pocetniPeriod+" AND IF(D.DatumIzdavanja IS NULL,P.DatumPolise,D.DatumIzdavanja) <= "+zavrsniPeriod+" ORDER BY P.Osiguranje,P.DatumPolise", "Polisa");
			// Korekcije saldo su zadržane u tabeli o_Dokument, ali se ne smeju ispisati, tako da se izjednace premije metodom oduzimanja
			if (dtPolisa.Rows.Count > 0)
			{
				// Rows in Deleted state are skipped because their column values cannot be read.
				// Each remaining amount goes through the two Razno helpers before Double.Parse.
				// RezijskiDodatak is then overwritten with the difference whenever the two
				// disagree. For example, bruto 120.50, tehnicka 100.00 and rezijski 20.00 give a
				// difference of 20.50, so 20.50 is written.
				foreach (DataRow dr in dtPolisa.Rows)
					if (dr.RowState == DataRowState.Deleted)	continue;	//	jer postoje brisani redovi, samo nisu commit-ovani
                    else
					{
						// to mi je trebalo da bih te korekcije izbrisao iz izveštaja o pregledu premija
						string str = dr["BrutoPremija"].ToString();
                        str = Razno.usaglasiDecSeparator(str);
						str = Razno.pripremiStrKonvBroj(str);
						double brutoPremija = Double.Parse(str);
						brutoPremija = Math.Round(brutoPremija, 2);
						str = dr["TehnickaPremija"].ToString();
                        str = Razno.usaglasiDecSeparator(str);
						str = Razno.pripremiStrKonvBroj(str);
						double tehnackaPremija = Double.Parse(str);
						tehnackaPremija = Math.Round(tehnackaPremija, 2);
						str = dr["RezijskiDodatak"].ToString();
                        str = Razno.usaglasiDecSeparator(str);
						str = Razno.pripremiStrKonvBroj(str);
						double rezijskiDodatak = Double.Parse(str);
						rezijskiDodatak = Math.Round(rezijskiDodatak, 2);
						double razlika = brutoPremija - tehnackaPremija;
						razlika = Math.Round(razlika, 2);
						if (rezijskiDodatak != razlika)
						{
							rezijskiDodatak = razlika;
							rezijskiDodatak = Math.Round(rezijskiDodatak, 2);
							str = rezijskiDodatak.ToString();
							dr.BeginEdit();
							dr["RezijskiDodatak"] = str;
							dr.EndEdit();
						}
					}
			}
            // Must run after the correction loop so the totals include the corrected
            // RezijskiDodatak. It also replaces each row's Osiguranje with the kind id, and this
            // must happen before the relation is added, because the parent table is keyed by kind
            // id.
            PopunaOsiguranja(dtOsiguranje, dtPolisa, dtSumarno);
			ds.Tables.Add(dtOsiguranje);
			ds.Tables.Add(dtPolisa);
			// Adding the relation requires every child Osiguranje value to exist among the parent
			// keys. It also makes the parent column unique, which holds because PopunaOsiguranja
			// adds one row per distinct kind. Setting Nested places policy rows inside their kind
			// row in the XML given to the template.
			DataRelation relOsiguranjePolisa = ds.Relations.Add(dtOsiguranje.Columns["Osiguranje"], dtPolisa.Columns["Osiguranje"]);
			relOsiguranjePolisa.Nested = true;
			ds.Tables.Add(dtSumarno);
			// The period text is passed as the template parameter Period, built from the short
			// date strings of the current culture.
			xsltReport.AddParameter("Period", pocetniDatum.ToShortDateString()+". do "+zavrsniDatum.ToShortDateString()+".");
			// Both report variants write to the same output path but use different templates.
			xsltReport.CreateReport(ds, "sabloni\\PregledPremija.xsl", "izvestaji\\PregledPremija.xml");
		}




		/// <summary>
		/// Follows the same steps as PregledPremija. The policy query also joins o_Osiguranje to
		/// add OSIGSEKTOR, SIFRANBS and IDOSIGURANJE for each row. An extra table,
		/// SumarnoPoRizicima, then totals the amounts per individual insurance.
		/// </summary>
		private void PregledPremijaPoRizicima(DateTime pocetniDatum, DateTime zavrsniDatum)
		{
			DataSet ds = new DataSet("Rezultat");
			XsltReport xsltReport = new XsltReport();
			string pocetniPeriod = "'" + pocetniDatum.ToString("yyyy-MM-dd") + "'";
			string zavrsniPeriod = "'" + zavrsniDatum.ToString("yyyy-MM-dd") + "'";
			DataTable dtOsiguranje = DBPersistance.DbSelect.Select("SELECT O.Osiguranje,O.SifraNBS,O.Naziv,P.UkupnaPremija AS BrutoPremija,P.TehnickaPremija,P.RezijskiDodatak FROM o_Polisa P, o_Osiguranje O WHERE P.Osiguranje = O.Osiguranje AND O.Osiguranje = -1", "Osiguranje");
			DataTable dtSumarno = DBPersistance.DbSelect.Select("SELECT P.UkupnaPremija AS BrutoPremija,P.TehnickaPremija,P.RezijskiDodatak FROM o_Polisa P WHERE P.Polisa = -1", "Sumarno");
			// An empty table with IDRIZIK and RIZIKOPIS text columns in front of the three amount
			// columns. PopunaSaldaPoRizicima fills it and relies on this column order when adding
			// rows.
			DataTable dtSumarnoPoRizicima = DBPersistance.DbSelect.Select("SELECT CAST('0' AS CHAR(10)) AS IDRIZIK, CAST('' AS CHAR(15)) AS RIZIKOPIS,P.UkupnaPremija AS BrutoPremija,P.TehnickaPremija,P.RezijskiDodatak FROM o_Polisa P WHERE P.Polisa = -1", "SumarnoPoRizicima");
			DataTable dtPolisa = DBPersistance.DbSelect.Select("SELECT DISTINCT P.Osiguranje,P.DatumPocetka,P.DatumZavrsetka,P.Broj,IF(D.Dokument IS NULL,'*','')AS " +
				"Indikator1,IF(P.DatumPolise < "+pocetniPeriod+" OR P.DatumPolise > "+zavrsniPeriod+",'**','')AS Indikator2,IF((P.KURSOBRPREMIJE IS NULL) OR (P.KURS = 1.0000), ROUND(P.UkupnaPremija*P.Kurs,2), ROUND(P.UkupnaPremija*P.KURSOBRPREMIJE,2)) AS BrutoPremija,IF((P.KURSOBRPREMIJE IS NULL) OR (P.KURS = 1.0000), ROUND(P.TehnickaPremija*P.Kurs,2), ROUND(P.TehnickaPremija*P.KURSOBRPREMIJE,2)) AS TehnickaPremija,IF((P.KURSOBRPREMIJE IS NULL) OR (P.KURS = 1.0000), ROUND(P.RezijskiDodatak*P.Kurs,2), ROUND(P.RezijskiDodatak*P.KURSOBRPREMIJE,2)) AS RezijskiDodatak,CONCAT('Osig.: ',OZ.SIFRANBS) AS OSIGSEKTOR,OZ.SIFRANBS,OZ.OSIGURANJE AS IDOSIGURANJE FROM o_Osiguranje OZ, o_Polisa P LEFT JOIN o_Dokument D ON P.Polisa = D.Polisa AND D.DokumentVrsta = "+(int)DokumentVrsta.PolisaOsiguranja+" AND D.Storniran <> TRUE " +
				" WHERE P.Storniran <> TRUE  AND IF(D.DatumIzdavanja IS NULL,P.DatumPolise,D.DatumIzdavanja) >= "+pocetniPeriod+" AND IF(D.DatumIzdavanja IS NULL,P.DatumPolise,D.DatumIzdavanja) <= "+zavrsniPeriod+" AND P.Osiguranje = OZ.Osiguranje ORDER BY P.Osiguranje,P.DatumPolise", "Polisa");
			// Korekcije saldo su zadržane u tabeli o_Dokument, ali se ne smeju ispisati, tako da se izjednace premije metodom oduzimanja
			if (dtPolisa.Rows.Count > 0)
			{
				foreach (DataRow dr in dtPolisa.Rows)
					if (dr.RowState == DataRowState.Deleted) continue;	//	jer postoje brisani redovi, samo nisu commit-ovani
                    else
					{
						// to mi je trebalo da bih te korekcije izbrisao iz izveštaja o pregledu premija
						string str = dr["BrutoPremija"].ToString();
                        str = Razno.usaglasiDecSeparator(str);
						str = Razno.pripremiStrKonvBroj(str);
						double brutoPremija = Double.Parse(str);
						brutoPremija = Math.Round(brutoPremija, 2);
						str = dr["TehnickaPremija"].ToString();
                        str = Razno.usaglasiDecSeparator(str);
						str = Razno.pripremiStrKonvBroj(str);
						double tehnackaPremija = Double.Parse(str);
						tehnackaPremija = Math.Round(tehnackaPremija, 2);
						str = dr["RezijskiDodatak"].ToString();
                        str = Razno.usaglasiDecSeparator(str);
						str = Razno.pripremiStrKonvBroj(str);
						double rezijskiDodatak = Double.Parse(str);
						rezijskiDodatak = Math.Round(rezijskiDodatak, 2);
						double razlika = brutoPremija - tehnackaPremija;
						razlika = Math.Round(razlika, 2);
						if (rezijskiDodatak != razlika)
						{
							rezijskiDodatak = razlika;
							rezijskiDodatak = Math.Round(rezijskiDodatak, 2);
							str = rezijskiDodatak.ToString();
							dr.BeginEdit();
							dr["RezijskiDodatak"] = str;
							dr.EndEdit();
						}
					}
			}
            // PopunaOsiguranja overwrites Osiguranje with the kind id, but IDOSIGURANJE keeps the
            // original id. As a result, the per-insurance totals built next are grouped by
            // insurance, not by kind.
            PopunaOsiguranja(dtOsiguranje, dtPolisa, dtSumarno);
            PopunaSaldaPoRizicima(ref dtPolisa, ref dtSumarnoPoRizicima);
			ds.Tables.Add(dtOsiguranje);
			ds.Tables.Add(dtPolisa);
			DataRelation relOsiguranjePolisa = ds.Relations.Add(dtOsiguranje.Columns["Osiguranje"], dtPolisa.Columns["Osiguranje"]);
			relOsiguranjePolisa.Nested = true;
			ds.Tables.Add(dtSumarno);
			// The per-insurance table is added unrelated to the others, so it appears beside them
			// in the XML.
			ds.Tables.Add(dtSumarnoPoRizicima);
			xsltReport.AddParameter("Period", pocetniDatum.ToShortDateString()+". do "+zavrsniDatum.ToShortDateString()+".");
            // Uses its own template, but writes to the same output file as PregledPremija.
            xsltReport.CreateReport(ds, "sabloni\\PregledPremijaPoRizicima.xsl", "izvestaji\\PregledPremija.xml");
		}

        
        /// <summary>
        /// Groups policy rows by insurance kind, as returned by Osiguranje.IdVrste. It sums the
        /// three amounts into a Premija object per kind, held in a Hashtable, and rewrites each
        /// row's Osiguranje to that kind id. It then adds one row per kind to osiguranje and one
        /// grand-total row to sumarno.
        /// </summary>
        private void PopunaOsiguranja(DataTable osiguranje, DataTable polisa, DataTable sumarno)
        {
            Hashtable ht = new Hashtable();
            // Holds the last Osiguranje value seen, so IdVrste is only called when the value
            // changes. For rows 5, 5, 7 it is called twice. This relies on the query's ORDER BY.
            // Two insurances that map to the same kind share one Premija, because of the Contains
            // check.
            int predPolisa = -1;
            int polSifraVrste = -1;
            foreach (DataRow dr in polisa.Rows)
            {
                // The row's own Osiguranje is read here, before this same iteration overwrites it
                // with the kind id.
                if (predPolisa != (int)dr["Osiguranje"])
                {
                    predPolisa = (int)dr["Osiguranje"];
                    string sifra, naziv;
                    polSifraVrste = Osiguranje.IdVrste(predPolisa, out sifra, out naziv);

                    if (!ht.Contains(polSifraVrste))
                    {
                        Premija premija = new Premija();
                        premija.idVrste = polSifraVrste;
                        premija.sifra = sifra;
                        premija.naziv = naziv;
                        ht.Add(polSifraVrste, premija);
                    }
                }
                Premija p = (Premija)ht[polSifraVrste];
                // Each amount is formatted to 2 places by Format.DbCurrency and parsed back into a
                // double before being added.
                p.brutoPremija += Double.Parse(Format.DbCurrency(dr["BrutoPremija"], 2));
                p.tehnickaPremija += Double.Parse(Format.DbCurrency(dr["TehnickaPremija"], 2));
                p.rezijskiDodatak += Double.Parse(Format.DbCurrency(dr["RezijskiDodatak"], 2));
                dr.BeginEdit();
                dr["Osiguranje"] = polSifraVrste;
                dr.EndEdit();
            }
            double sumarnoBrutoPremija = 0;
            double sumarnoTehnickaPremija = 0;
            double sumarnoRezijskiDodatak = 0;
            // The keys are copied to an int array and sorted, so kind rows come out in ascending
            // id order whatever the Hashtable's order is.
            int[] keys = new int[ht.Count];
            ht.Keys.CopyTo(keys, 0);
            Array.Sort(keys);
            foreach(int key in keys)
            {
                Premija p = (Premija)ht[key];
                osiguranje.Rows.Add(new object[] { p.idVrste, p.sifra, p.naziv, p.brutoPremija, p.tehnickaPremija, p.rezijskiDodatak });
                sumarnoBrutoPremija += p.brutoPremija;
                sumarnoTehnickaPremija += p.tehnickaPremija;
                sumarnoRezijskiDodatak += p.rezijskiDodatak;
            }
            // Exactly one total row is added. With no policy rows, all three totals are zero.
            sumarno.Rows.Add(new object[] { sumarnoBrutoPremija, sumarnoTehnickaPremija, sumarnoRezijskiDodatak });
        }

        /// <summary>
        /// Totals the amounts per IDOSIGURANJE. For each live policy row it scans sumarnoPoRizicima
        /// for a row whose IDRIZIK parses to the same id. If one is found, the row's amounts are
        /// added to it; otherwise a new row is appended. For example, two policies of insurance 3
        /// with bruto 100 and 50 leave one row with 150. The table is sorted afterwards.
        /// </summary>
        private void PopunaSaldaPoRizicima(ref DataTable polisa, ref DataTable sumarnoPoRizicima)
        {
            foreach (DataRow dr in polisa.Rows)
            {
                if (dr.RowState == DataRowState.Deleted) continue;	//	jer ovde ima brisanih redova, samo nisu commit-ovani
                double oldBrPol = 0;
                double oldTehPrem = 0;
                double oldRezDod = 0;
                // IDRIZIK is stored as the string form of this id, so both sides are parsed to int
                // before they are compared.
                string rizik = dr["IDOSIGURANJE"].ToString();
                int rizikID = int.Parse(rizik);
                string sifraNBS = dr["SIFRANBS"].ToString();
                // Stays at -1 when no existing row matches, which selects the append branch below.
                int mestoUSumarnom = -1;
                for (int i = 0; i < sumarnoPoRizicima.Rows.Count; i++)
                {
                    DataRow dr1 = sumarnoPoRizicima.Rows[i];
                    string rizik1 = dr1["IDRIZIK"].ToString();
                    int riz = int.Parse(rizik1);
                    if (riz == rizikID)
                    {
                        mestoUSumarnom = i;
                        string oldPol = dr1["BrutoPremija"].ToString();
                        oldPol = Razno.usaglasiDecSeparator(oldPol);
                        oldPol = Razno.pripremiStrKonvBroj(oldPol);
                        oldBrPol = Double.Parse(oldPol);
                        oldBrPol = Math.Round(oldBrPol, 2);
                        string oldTehPrv = dr1["TehnickaPremija"].ToString();
                        oldTehPrv = Razno.usaglasiDecSeparator(oldTehPrv);
                        oldTehPrv = Razno.pripremiStrKonvBroj(oldTehPrv);
                        oldTehPrem = Double.Parse(oldTehPrv);
                        oldTehPrem = Math.Round(oldTehPrem, 2);
                        string oldTehDod = dr1["RezijskiDodatak"].ToString();
                        oldTehDod = Razno.usaglasiDecSeparator(oldTehDod);
                        oldTehDod = Razno.pripremiStrKonvBroj(oldTehDod);
                        oldRezDod = Double.Parse(oldTehDod);
                        oldRezDod = Math.Round(oldRezDod, 2);
                        break;
                    }
                }
                string str = dr["BrutoPremija"].ToString();
                str = Razno.usaglasiDecSeparator(str);
                str = Razno.pripremiStrKonvBroj(str);
                double brutoPremija = Double.Parse(str);
                brutoPremija = Math.Round(brutoPremija, 2);
                str = dr["TehnickaPremija"].ToString();
                str = Razno.usaglasiDecSeparator(str);
                str = Razno.pripremiStrKonvBroj(str);
                double tehnackaPremija = Double.Parse(str);
                tehnackaPremija = Math.Round(tehnackaPremija, 2);
                str = dr["RezijskiDodatak"].ToString();
                str = Razno.usaglasiDecSeparator(str);
                str = Razno.pripremiStrKonvBroj(str);
                double rezijskiDodatak = Double.Parse(str);
                rezijskiDodatak = Math.Round(rezijskiDodatak, 2);
                // When no match was found, the old values are still zero, so the sums equal the
                // row's own amounts.
                brutoPremija += oldBrPol;
                brutoPremija = Math.Round(brutoPremija, 2);
                str = brutoPremija.ToString();
                tehnackaPremija += oldTehPrem;
                tehnackaPremija = Math.Round(tehnackaPremija, 2);
                string strTeh = tehnackaPremija.ToString();
                rezijskiDodatak += oldRezDod;
                rezijskiDodatak = Math.Round(rezijskiDodatak, 2);
                string strReziDodatak = rezijskiDodatak.ToString();
                if (mestoUSumarnom >= 0)
                {
                    DataRow dr1 = sumarnoPoRizicima.Rows[mestoUSumarnom];
                    dr1.BeginEdit();
                    dr1["BrutoPremija"] = str;
                    dr1["TehnickaPremija"] = strTeh;
                    dr1["RezijskiDodatak"] = strReziDodatak;
                    dr1.EndEdit();
                }
                else
                {
                    // The values follow the table's column order: IDRIZIK gets the id and
                    // RIZIKOPIS gets SIFRANBS, which is what the later sort compares.
                    sumarnoPoRizicima.Rows.Add(new object[] { rizik, sifraNBS, str, strTeh, strReziDodatak });
                }
            }
            sortirajPoSifriNBS(ref sumarnoPoRizicima);
        }

        /// <summary>
        /// Sorts the rows in place, ascending by RIZIKOPIS, using String.Compare with the current
        /// culture. For each position i, any later row that compares smaller is swapped into i.
        /// rizKont then takes the new value so the scan keeps comparing against the smallest value
        /// found so far. For example, RIZIKOPIS values B, A become A, B. Rows are not moved; their
        /// column values are exchanged. The time grows with the square of the row count.
        /// </summary>
        private void sortirajPoSifriNBS(ref DataTable sumarnoPoRizicima)
        {
            for (int i = 0; i < sumarnoPoRizicima.Rows.Count - 1; i++)
            {
                DataRow drKont = sumarnoPoRizicima.Rows[i];
                string rizKont = drKont["RIZIKOPIS"].ToString();
                for (int j = i + 1; j < sumarnoPoRizicima.Rows.Count; j++)
                {
                    DataRow drTek = sumarnoPoRizicima.Rows[j];
                    string rizikTek = drTek["RIZIKOPIS"].ToString();
                    if (String.Compare(rizikTek, rizKont) < 0)
                    {
                        obrniRedoveSumarnoPoRizicima(ref drKont, ref drTek);
                        rizKont = rizikTek;
                    }
                }
            }
        }

        /// <summary>
        /// Exchanges all five column values between two rows. Any column added to SumarnoPoRizicima
        /// must also be swapped here, or it would stay behind while the other values move.
        /// BeginEdit on both rows holds back validation until both EndEdit calls.
        /// </summary>
        private void obrniRedoveSumarnoPoRizicima(ref DataRow drKont, ref DataRow drTek)
        {
            drKont.BeginEdit();
            drTek.BeginEdit();
            object pom = drKont["IDRIZIK"];
            drKont["IDRIZIK"] = drTek["IDRIZIK"];
            drTek["IDRIZIK"] = pom;
            pom = drKont["RIZIKOPIS"];
            drKont["RIZIKOPIS"] = drTek["RIZIKOPIS"];
            drTek["RIZIKOPIS"] = pom;
            pom = drKont["BrutoPremija"];
            drKont["BrutoPremija"] = drTek["BrutoPremija"];
            drTek["BrutoPremija"] = pom;
            pom = drKont["TehnickaPremija"];
            drKont["TehnickaPremija"] = drTek["TehnickaPremija"];
            drTek["TehnickaPremija"] = pom;
            pom = drKont["RezijskiDodatak"];
            drKont["RezijskiDodatak"] = drTek["RezijskiDodatak"];
            drTek["RezijskiDodatak"] = pom;
            drKont.EndEdit();
            drTek.EndEdit();
        }


        /// <summary>
        /// A mutable accumulator for one insurance kind, used only inside PopunaOsiguranja. The id,
        /// code and name come from Osiguranje.IdVrste, and the three amounts start at zero and are
        /// summed row by row.
        /// </summary>
        private class Premija
        {
            public int idVrste;
            public string sifra;
            public string naziv;
            public double brutoPremija = 0;
            public double tehnickaPremija = 0;
            public double rezijskiDodatak = 0;

            public Premija()
            {
            }
        }
	}
}
