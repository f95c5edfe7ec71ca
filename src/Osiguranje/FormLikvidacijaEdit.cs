/*
 * Edits one settlement decision and its calculation lines. The constructor loads the settlement
 * when editing and binds its o_Obracun lines to the grid as an in-memory table. It also lists the
 * insurance conditions, with the linked ones ticked. Currencies and rate come from the first line;
 * for a new settlement they come from the policy's suggestion, with rate 1. Preracunaj recomputes
 * the lines and totals after every cell or rate change. Potvrda validates the input, warns when
 * the sum insured is exceeded, and rewrites everything in one transaction.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DBPersistance;

namespace Osiguranje
{
	/// <summary>
	/// A settlement decision on a claim with its calculation lines. A line is entered in the
	/// calculation currency (the Obr amounts); its payout is the amount less depreciation,
	/// salvage, other deductions, franchise and advance, and Kurs turns each amount into the
	/// payment currency.
	/// </summary>
	public class FormLikvidacijaEdit : System.Windows.Forms.Form
	{
		public Likvidacija likvidacija = new Likvidacija();
		public System.Windows.Forms.Label lblUkupno;
		public System.Windows.Forms.Label lblUkupnoObr;
		public System.Windows.Forms.ComboBox cmbValuta;
		public System.Windows.Forms.ComboBox cmbValutaObr;

		/// <summary>
		/// Each name has an Obr column in the calculation currency and a plain column in the
		/// payment currency, and new lines start all Obr columns at 0.
		/// </summary>
		private static readonly string[] iznosi = { "Suma", "Iznos", "Amortizacija", "Spaseno", "Ostalo", "Fransiza", "Akontacija", "Isplata" };
		private bool izmena;
		/// <summary>
		/// Set while Preracunaj writes into obracuni; its own writes raise ColumnChanged, which
		/// would otherwise re-enter it.
		/// </summary>
		private bool racunanje;
		private DataTable maxSumaZaLikv;
		private DataTable obracuni;
		private Kombo komValuta, komValutaObr;
		private DBCheckedListBox uslovi;
		private System.Windows.Forms.Label lblSteta, lblBroj, label1, label2, label3, label4, label5, label6, label7, label8, label9, label10;
		private System.Windows.Forms.DateTimePicker dtpDatum;
		private System.Windows.Forms.TextBox txtRegres;
		private System.Windows.Forms.TextBox txtTekst1;
		private System.Windows.Forms.TextBox txtTekst2;
		private System.Windows.Forms.TextBox txtKurs;
		private System.Windows.Forms.CheckedListBox checkedListBox1;
		private System.Windows.Forms.DataGrid dataGrid1;
		private System.Windows.Forms.Button buttonDodaj;
		private System.Windows.Forms.Button buttonUkloni;
		private System.Windows.Forms.Button buttonPotvrda;
		private System.Windows.Forms.Button buttonIzlaz;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// dvrStete is the claim's row in FormSteta; maxSumaZaLikv holds the policy's sum insured
		/// (UkupnaSumaOsiguranja, in the calculation currency) and the currencies it suggests.
		/// </summary>
		public FormLikvidacijaEdit(bool izmena, bool pregled, int idLikvidacija, DataRowView dvrStete, DataTable maxSumaZaLikv)
		{
			InitializeComponent();
			this.izmena = izmena;
			this.maxSumaZaLikv = maxSumaZaLikv;
			lblSteta.Text = "Šteta " + dvrStete["Broj"] + ", polisa " + dvrStete["pBroj"] + ", " + dvrStete["paNaziv"];
			komValuta = new Kombo(cmbValuta, "o_Valuta", "Valuta", new string[] { "Oznaka" }, false, "");
			komValuta.PopunitiKombo();
			komValutaObr = new Kombo(cmbValutaObr, "o_Valuta", "Valuta", new string[] { "Oznaka" }, false, "");
			komValutaObr.PopunitiKombo();
			// The LEFT JOIN lists every condition and ticks only those linked to this settlement;
			// with no links, all start unticked.
			uslovi = new DBCheckedListBox(checkedListBox1, DbSelect.Select("SELECT UO.UslovOsiguranja, UO.Tekst, (LU.Likvidacija IS NOT NULL) AS Cekirano FROM o_UslovOsiguranja UO " +
				"LEFT JOIN o_LikvidacijaUslovi LU ON UO.UslovOsiguranja = LU.UslovOsiguranja AND LU.Likvidacija = @p0", "", idLikvidacija), "UslovOsiguranja", "Tekst", "Cekirano");
			uslovi.Fill("");

			likvidacija.SetValue("Likvidacija", idLikvidacija);
			likvidacija.SetValue("Steta", dvrStete["Steta"]);
			if(izmena)
				likvidacija.Load();
			obracuni = DbSelect.Select("SELECT * FROM o_Obracun WHERE Likvidacija = @p0 ORDER BY Obracun", "Obracuni", idLikvidacija);
			// Mono's read-only DataGrid fails on focus over an empty view that allows new rows,
			// while the editable one lets the cells of rows added later be edited only when it does.
			obracuni.DefaultView.AllowNew = !pregled;
			lblBroj.Text = Convert.ToString(likvidacija.GetValue("Broj"));
			if(likvidacija.GetValue("Datum") is DateTime)
				dtpDatum.Value = (DateTime)likvidacija.GetValue("Datum");
			txtRegres.Text = Convert.ToString(likvidacija.GetValue("Regres"));
			txtTekst1.Text = Convert.ToString(likvidacija.GetValue("TekstLikvidacije1"));
			txtTekst2.Text = Convert.ToString(likvidacija.GetValue("TekstLikvidacije2"));
			// Every line is saved with the same currencies and rate, so the first line stands for
			// all of them.
			if(obracuni.Rows.Count > 0)
			{
				komValuta.Selekcija(obracuni.Rows[0]["Valuta"].ToString());
				komValutaObr.Selekcija(obracuni.Rows[0]["ObrValuta"].ToString());
				txtKurs.Text = Format.DbCurrency(obracuni.Rows[0]["Kurs"], 4);
			}
			else
			{
				if(maxSumaZaLikv.Rows.Count > 0)
				{
					komValuta.Selekcija(maxSumaZaLikv.Rows[0]["Valuta"].ToString());
					komValutaObr.Selekcija(maxSumaZaLikv.Rows[0]["ObrValuta"].ToString());
				}
				// At rate 1 the payment amounts equal the calculation amounts until the rate is
				// changed.
				txtKurs.Text = Format.DbCurrency(1, 4);
			}

			DataGridTableStyle stil = new DataGridTableStyle();
			stil.MappingName = "Obracuni";
			// Pairs of column name and header, which is why the loop steps by two; every name must
			// exist in o_Obracun, or the DataType lookup below fails.
			string[] kolone = { "TekstSume", "Opis sume", "ObrSuma", "Suma", "Osnov", "Osnov", "ObrIznos", "Iznos štete", "ObrAmortizacija", "Amortizacija",
				"ObrSpaseno", "Spaseno", "ObrOstalo", "Ostalo", "ObrFransiza", "Franšiza", "ObrAkontacija", "Akontacija",
				"ObrIsplata", "Obračunato", "Isplata", "Za isplatu", "TekstObracuna", "Tekst obračuna" };
			for(int i = 0; i < kolone.Length; i += 2)
			{
				DataGridTextBoxColumn kolona = new DataGridTextBoxColumn();
				kolona.MappingName = kolone[i];
				kolona.HeaderText = kolone[i + 1];
				kolona.NullText = "";
				kolona.Width = 80;
				if(obracuni.Columns[kolone[i]].DataType == typeof(decimal))
					kolona.Format = "N2";
				// The two payout columns are read-only because Preracunaj overwrites them from the
				// other amounts.
				kolona.ReadOnly = kolone[i] == "ObrIsplata" || kolone[i] == "Isplata";
				stil.GridColumnStyles.Add(kolona);
			}
			dataGrid1.TableStyles.Add(stil);
			dataGrid1.SetDataBinding(obracuni.DefaultView, "");
			// The handler is attached after loading, so filling the table does not recalculate;
			// the Preracunaj call that follows fills the payouts of the stored lines.
			obracuni.ColumnChanged += new DataColumnChangeEventHandler(obracuni_ColumnChanged);
			Preracunaj();
			if(pregled)
				foreach(Control c in Controls)
					c.Enabled = c == buttonIzlaz || c == dataGrid1 || c is Label;
			dataGrid1.ReadOnly = pregled;
		}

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
		private void InitializeComponent()
		{
			this.lblSteta = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.lblBroj = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.dtpDatum = new System.Windows.Forms.DateTimePicker();
			this.label3 = new System.Windows.Forms.Label();
			this.txtRegres = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.txtTekst1 = new System.Windows.Forms.TextBox();
			this.txtTekst2 = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.checkedListBox1 = new System.Windows.Forms.CheckedListBox();
			this.label6 = new System.Windows.Forms.Label();
			this.cmbValutaObr = new System.Windows.Forms.ComboBox();
			this.label7 = new System.Windows.Forms.Label();
			this.cmbValuta = new System.Windows.Forms.ComboBox();
			this.label8 = new System.Windows.Forms.Label();
			this.txtKurs = new System.Windows.Forms.TextBox();
			this.dataGrid1 = new System.Windows.Forms.DataGrid();
			this.buttonDodaj = new System.Windows.Forms.Button();
			this.buttonUkloni = new System.Windows.Forms.Button();
			this.label9 = new System.Windows.Forms.Label();
			this.lblUkupnoObr = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.lblUkupno = new System.Windows.Forms.Label();
			this.buttonPotvrda = new System.Windows.Forms.Button();
			this.buttonIzlaz = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblSteta
			// 
			this.lblSteta.Location = new System.Drawing.Point(16, 19);
			this.lblSteta.Name = "lblSteta";
			this.lblSteta.Size = new System.Drawing.Size(712, 16);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 47);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(112, 16);
			this.label1.Text = "Broj likvidacije:";
			// 
			// lblBroj
			// 
			this.lblBroj.Location = new System.Drawing.Point(136, 47);
			this.lblBroj.Name = "lblBroj";
			this.lblBroj.Size = new System.Drawing.Size(64, 16);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(216, 47);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(56, 16);
			this.label2.Text = "Datum:";
			// 
			// dtpDatum
			// 
			this.dtpDatum.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtpDatum.Location = new System.Drawing.Point(272, 44);
			this.dtpDatum.Name = "dtpDatum";
			this.dtpDatum.Size = new System.Drawing.Size(104, 20);
			this.dtpDatum.TabIndex = 0;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(392, 47);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(56, 16);
			this.label3.Text = "Regres:";
			// 
			// txtRegres
			// 
			this.txtRegres.Location = new System.Drawing.Point(448, 44);
			this.txtRegres.MaxLength = 255;
			this.txtRegres.Name = "txtRegres";
			this.txtRegres.Size = new System.Drawing.Size(280, 20);
			this.txtRegres.TabIndex = 1;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(16, 75);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(112, 16);
			this.label4.Text = "Tekst odluke:";
			// 
			// txtTekst1
			// 
			this.txtTekst1.Location = new System.Drawing.Point(136, 72);
			this.txtTekst1.Multiline = true;
			this.txtTekst1.Name = "txtTekst1";
			this.txtTekst1.Size = new System.Drawing.Size(592, 40);
			this.txtTekst1.TabIndex = 2;
			// 
			// txtTekst2
			// 
			this.txtTekst2.Location = new System.Drawing.Point(136, 116);
			this.txtTekst2.Multiline = true;
			this.txtTekst2.Name = "txtTekst2";
			this.txtTekst2.Size = new System.Drawing.Size(592, 40);
			this.txtTekst2.TabIndex = 3;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(16, 163);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(112, 16);
			this.label5.Text = "Uslovi osiguranja:";
			// 
			// checkedListBox1
			// 
			this.checkedListBox1.CheckOnClick = true;
			this.checkedListBox1.Location = new System.Drawing.Point(136, 160);
			this.checkedListBox1.Name = "checkedListBox1";
			this.checkedListBox1.Size = new System.Drawing.Size(592, 64);
			this.checkedListBox1.TabIndex = 4;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(16, 235);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(112, 16);
			this.label6.Text = "Valuta obračuna:";
			// 
			// cmbValutaObr
			// 
			this.cmbValutaObr.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbValutaObr.Location = new System.Drawing.Point(136, 232);
			this.cmbValutaObr.Name = "cmbValutaObr";
			this.cmbValutaObr.Size = new System.Drawing.Size(88, 21);
			this.cmbValutaObr.TabIndex = 5;
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(240, 235);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(96, 16);
			this.label7.Text = "Valuta isplate:";
			// 
			// cmbValuta
			// 
			this.cmbValuta.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbValuta.Location = new System.Drawing.Point(336, 232);
			this.cmbValuta.Name = "cmbValuta";
			this.cmbValuta.Size = new System.Drawing.Size(88, 21);
			this.cmbValuta.TabIndex = 6;
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(440, 235);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(40, 16);
			this.label8.Text = "Kurs:";
			// 
			// txtKurs
			// 
			this.txtKurs.Location = new System.Drawing.Point(480, 232);
			this.txtKurs.Name = "txtKurs";
			this.txtKurs.Size = new System.Drawing.Size(88, 20);
			this.txtKurs.TabIndex = 7;
			this.txtKurs.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtKurs.TextChanged += new System.EventHandler(this.txtKurs_TextChanged);
			this.txtKurs.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtKurs_KeyPress);
			// 
			// dataGrid1
			// 
			this.dataGrid1.CaptionVisible = false;
			this.dataGrid1.DataMember = "";
			this.dataGrid1.Location = new System.Drawing.Point(16, 264);
			this.dataGrid1.Name = "dataGrid1";
			this.dataGrid1.Size = new System.Drawing.Size(712, 160);
			this.dataGrid1.TabIndex = 8;
			// 
			// buttonDodaj
			// 
			this.buttonDodaj.Location = new System.Drawing.Point(16, 432);
			this.buttonDodaj.Name = "buttonDodaj";
			this.buttonDodaj.Size = new System.Drawing.Size(112, 28);
			this.buttonDodaj.TabIndex = 9;
			this.buttonDodaj.Text = "Nova stavka";
			this.buttonDodaj.Click += new System.EventHandler(this.buttonDodaj_Click);
			// 
			// buttonUkloni
			// 
			this.buttonUkloni.Location = new System.Drawing.Point(136, 432);
			this.buttonUkloni.Name = "buttonUkloni";
			this.buttonUkloni.Size = new System.Drawing.Size(112, 28);
			this.buttonUkloni.TabIndex = 10;
			this.buttonUkloni.Text = "Ukloni stavku";
			this.buttonUkloni.Click += new System.EventHandler(this.buttonUkloni_Click);
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(392, 435);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(120, 16);
			this.label9.Text = "Obračunato:";
			// 
			// lblUkupnoObr
			// 
			this.lblUkupnoObr.Location = new System.Drawing.Point(512, 435);
			this.lblUkupnoObr.Name = "lblUkupnoObr";
			this.lblUkupnoObr.Size = new System.Drawing.Size(120, 16);
			this.lblUkupnoObr.Text = "0,00";
			this.lblUkupnoObr.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(392, 459);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(120, 16);
			this.label10.Text = "Za isplatu:";
			// 
			// lblUkupno
			// 
			this.lblUkupno.Location = new System.Drawing.Point(512, 459);
			this.lblUkupno.Name = "lblUkupno";
			this.lblUkupno.Size = new System.Drawing.Size(120, 16);
			this.lblUkupno.Text = "0,00";
			this.lblUkupno.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// buttonPotvrda
			// 
			this.buttonPotvrda.Location = new System.Drawing.Point(512, 488);
			this.buttonPotvrda.Name = "buttonPotvrda";
			this.buttonPotvrda.Size = new System.Drawing.Size(104, 28);
			this.buttonPotvrda.TabIndex = 11;
			this.buttonPotvrda.Text = "Potvrda";
			this.buttonPotvrda.Click += new System.EventHandler(this.buttonPotvrda_Click);
			// 
			// buttonIzlaz
			// 
			this.buttonIzlaz.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonIzlaz.Location = new System.Drawing.Point(624, 488);
			this.buttonIzlaz.Name = "buttonIzlaz";
			this.buttonIzlaz.Size = new System.Drawing.Size(104, 28);
			this.buttonIzlaz.TabIndex = 12;
			this.buttonIzlaz.Text = "Izlaz";
			// 
			// FormLikvidacijaEdit
			// 
			this.CancelButton = this.buttonIzlaz;
			this.ClientSize = new System.Drawing.Size(744, 532);
			this.Controls.Add(this.lblSteta);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.lblBroj);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.dtpDatum);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.txtRegres);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.txtTekst1);
			this.Controls.Add(this.txtTekst2);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.checkedListBox1);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.cmbValutaObr);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.cmbValuta);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.txtKurs);
			this.Controls.Add(this.dataGrid1);
			this.Controls.Add(this.buttonDodaj);
			this.Controls.Add(this.buttonUkloni);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.lblUkupnoObr);
			this.Controls.Add(this.label10);
			this.Controls.Add(this.lblUkupno);
			this.Controls.Add(this.buttonPotvrda);
			this.Controls.Add(this.buttonIzlaz);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = global::Osiguranje.Properties.Resources.dalnelor;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormLikvidacijaEdit";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Odluka o likvidaciji štete";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		private static double D(object o)
		{
			// Null and DBNull count as zero, so empty cells do not break the arithmetic.
			return o == null || o == DBNull.Value ? 0 : Convert.ToDouble(o);
		}

		/// <summary>
		/// Each line's payout and its amounts in the payment currency, and the totals.
		/// </summary>
		private void Preracunaj()
		{
			if(racunanje)
				return;
			racunanje = true;
			double kurs;
			// An empty or unparsable rate leaves kurs at 0, which zeroes every payment-currency
			// amount instead of failing.
			double.TryParse(txtKurs.Text, out kurs);
			// Select() returns a snapshot of the current rows without deleted ones, so the loop
			// may write into them.
			foreach(DataRow r in obracuni.Select())
			{
				// Example: ObrIznos 1000, ObrAmortizacija 100, ObrFransiza 50 and the rest 0 give
				// ObrIsplata 850. With kurs 117.5 the loop below then writes Isplata 99875.00 and
				// Iznos 117500.00. Isplata is in iznosi, so this step must come first.
				r["ObrIsplata"] = D(r["ObrIznos"]) - D(r["ObrAmortizacija"]) - D(r["ObrSpaseno"]) - D(r["ObrOstalo"]) - D(r["ObrFransiza"]) - D(r["ObrAkontacija"]);
				foreach(string iznos in iznosi)
					r[iznos] = Math.Round(D(r["Obr" + iznos]) * kurs, 2);
				r["Kurs"] = kurs;
			}
			// Compute skips deleted rows; over no rows SUM yields DBNull, which is passed to
			// Format.DbCurrency unchanged.
			lblUkupnoObr.Text = Format.DbCurrency(obracuni.Compute("SUM(ObrIsplata)", ""), 2);
			lblUkupno.Text = Format.DbCurrency(obracuni.Compute("SUM(Isplata)", ""), 2);
			racunanje = false;
		}

		private void obracuni_ColumnChanged(object sender, DataColumnChangeEventArgs e)
		{
			Preracunaj();
		}

		private void txtKurs_TextChanged(object sender, System.EventArgs e)
		{
			if(obracuni != null)
				Preracunaj();
		}

		private void txtKurs_KeyPress(object sender, KeyPressEventArgs e)
		{
			e.Handled = !UnosTeksta.Broj(txtKurs, e.KeyChar, 4, false);
		}

		private void buttonDodaj_Click(object sender, System.EventArgs e)
		{
			DataRow red = obracuni.NewRow();
			foreach(string iznos in iznosi)
				red["Obr" + iznos] = 0;
			obracuni.Rows.Add(red);
			Selekcija.DataGrid(dataGrid1, null, null);
		}

		private void buttonUkloni_Click(object sender, System.EventArgs e)
		{
			// CurrentRowIndex can be -1, or it can point at the grid's new-row placeholder at
			// index Count; both cases are ignored.
			if(dataGrid1.CurrentRowIndex < 0 || dataGrid1.CurrentRowIndex >= obracuni.DefaultView.Count)
				return;
			// Deleting through the view marks a loaded row Deleted, so Select and Compute skip it,
			// and an added row is dropped outright; the database changes only on Potvrda.
			obracuni.DefaultView[dataGrid1.CurrentRowIndex].Delete();
			Preracunaj();
		}

		/// <summary>
		/// A payout over the policy's sum insured, with the claim's other settlements, is saved
		/// only when the user confirms it. The settlement, its lines and conditions are written in
		/// one transaction; lines and conditions anew.
		/// </summary>
		private void buttonPotvrda_Click(object sender, System.EventArgs e)
		{
			Preracunaj();
			if(obracuni.Select().Length == 0 || komValuta.Sifra() == null || komValutaObr.Sifra() == null)
			{
				Razno.ObavestenjeGenericko("Izaberite valute i unesite bar jednu stavku obračuna!");
				return;
			}
			// Example: lines totalling 600 plus 500 already settled give 1100; against
			// UkupnaSumaOsiguranja 1000 the user is asked, and No keeps the dialog open.
			double ukupno = D(obracuni.Compute("SUM(ObrIsplata)", "")) + likvidacija.SumaLikvidacija();
			if(maxSumaZaLikv.Rows.Count > 0 && maxSumaZaLikv.Rows[0]["UkupnaSumaOsiguranja"] != DBNull.Value
				&& ukupno > D(maxSumaZaLikv.Rows[0]["UkupnaSumaOsiguranja"])
				&& MessageBox.Show("Ukupna isplata po šteti (" + Format.DbCurrency(ukupno, 2) + ") premašuje sumu osiguranja polise (" +
					Format.DbCurrency(maxSumaZaLikv.Rows[0]["UkupnaSumaOsiguranja"], 2) + ")!\n\nDa li ipak želite da zapamtite likvidaciju?",
					"Upozorenje", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
				return;
			likvidacija.SetValue("Datum", dtpDatum.Value.Date);
			likvidacija.SetValue("Regres", txtRegres.Text);
			likvidacija.SetValue("TekstLikvidacije1", txtTekst1.Text);
			likvidacija.SetValue("TekstLikvidacije2", txtTekst2.Text);
			try
			{
				DbConnection.BeginTransaction();
				// Only a new settlement gets a number from AutoSifra, and only then is Save told
				// to insert.
				if(!izmena)
					likvidacija.AutoSifra();
				bool ok = likvidacija.Save(!izmena);
				int id = Convert.ToInt32(likvidacija.GetValue("Likvidacija"));
				// Old lines are deleted one by one through one reused Obracun, then every current
				// line is inserted, so grid edits and removals all reach the database.
				Obracun stari = new Obracun();
				foreach(DataRow r in stari.ObracunNaOsnovuLikvidacije(id).Rows)
				{
					stari.SetValue("Obracun", r["Obracun"]);
					// The && stops further deletes and saves after the first failure.
					ok = ok && stari.Delete();
				}
				foreach(DataRow r in obracuni.Select())
				{
					Obracun obracun = new Obracun();
					foreach(DataColumn c in obracuni.Columns)
						obracun.SetValue(c.ColumnName, r[c]);
					obracun.SetValue("Likvidacija", id);
					obracun.SetValue("Valuta", komValuta.Sifra());
					obracun.SetValue("ObrValuta", komValutaObr.Sifra());
					ok = ok && obracun.Save(true);
				}
				ok = ok && LikvidacijaUslov.Delete(id);
				foreach(string uslov in uslovi.CheckedIdList())
				{
					LikvidacijaUslov lu = new LikvidacijaUslov();
					lu.SetValue("Likvidacija", id);
					lu.SetValue("UslovOsiguranja", uslov);
					ok = ok && lu.Save(true);
				}
				// A failure rolls back everything, the settlement row included, and keeps the
				// dialog open.
				if(!ok)
				{
					DbConnection.RollbackTransaction();
					MessageBox.Show("Neuspešan unos podataka u bazu!\n", "Greška");
					return;
				}
				DbConnection.CommitTransaction();
				DialogResult = DialogResult.OK;
			}
			catch
			{
				DbConnection.RollbackTransaction();
				MessageBox.Show("Neuspešan unos podataka u bazu!\n", "Greška");
			}
		}
	}
}
