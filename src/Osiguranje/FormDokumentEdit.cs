/*
 * Edits one document's header, its items with tax, and its cost allocation by cost centre, in one
 * dialog. The constructor fills the lookups, loads the document or prepares a new one, and copies
 * its fields into the controls while zabrana keeps the change handlers quiet. Items and allocation
 * are edited only in the in-memory tables stavke and raspodela, and every change recomputes the
 * totals line. Potvrda rebuilds the document from the controls, turns each item row's state into
 * an add, change or delete, and saves the document, items and allocation. All of this happens
 * inside one database transaction.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DBPersistance;

namespace Osiguranje
{
	/// <summary>
	/// New, view or edit of a document: header, items with their tax, and the cost allocation. On
	/// Potvrda the document, its items and its allocation are saved in one transaction; dokument is
	/// then the saved entity, and the public labels and comboBox7 hold the texts FormDokument shows
	/// in its list (policy number, kind, partner, broker, account and bank, currency).
	/// </summary>
	public class FormDokumentEdit : System.Windows.Forms.Form
	{
		/// <summary>
		/// Filled from the database on edit, and from the controls on Potvrda.
		/// </summary>
		public Dokument dokument = new Dokument();

		private bool izmena;
		private bool pregled;
		/// <summary>
		/// True while the constructor fills the controls, so that selection handlers neither redraw
		/// nor open the rate dialog.
		/// </summary>
		private bool zabrana;
		/// <summary>
		/// Item rows, including ones marked deleted; their RowState drives what Potvrda writes.
		/// </summary>
		private DataTable stavke;
		/// <summary>
		/// Allocation rows in the order MestoTroska, mtNaziv, IznosProc.
		/// </summary>
		private DataTable raspodela;
		private Kombo komVrsta, komPolisa, komSteta, komValuta, komKlauzula, komPorez, komOsiguranje, komMesto;

		public System.Windows.Forms.Label label11;
		public System.Windows.Forms.Label label21;
		public System.Windows.Forms.Label label41;
		public System.Windows.Forms.Label label57;
		public System.Windows.Forms.Label label6;
		public System.Windows.Forms.Label label8;
		public System.Windows.Forms.ComboBox comboBox7;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.ComboBox comboBox1;
		private System.Windows.Forms.ComboBox comboBox2;
		private System.Windows.Forms.ComboBox comboBox3;
		private System.Windows.Forms.ComboBox comboBox4;
		private System.Windows.Forms.ComboBox comboBox5;
		private System.Windows.Forms.ComboBox comboBox6;
		private System.Windows.Forms.ComboBox comboBox8;
		private System.Windows.Forms.ComboBox comboBox9;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.TextBox textBox2;
		private System.Windows.Forms.TextBox textBox3;
		private System.Windows.Forms.TextBox textBox4;
		private System.Windows.Forms.TextBox textBox5;
		private System.Windows.Forms.TextBox textBox6;
		private System.Windows.Forms.DateTimePicker dateTimePicker1;
		private System.Windows.Forms.DateTimePicker dateTimePicker2;
		private System.Windows.Forms.DateTimePicker dateTimePicker3;
		private System.Windows.Forms.DateTimePicker dateTimePicker4;
		private System.Windows.Forms.CheckBox checkBox1;
		private System.Windows.Forms.CheckBox checkBox2;
		private System.Windows.Forms.CheckBox checkBox3;
		private System.Windows.Forms.CheckBox checkBox4;
		private System.Windows.Forms.DataGrid dataGrid1;
		private System.Windows.Forms.DataGridTableStyle dataGridTableStyle1;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn1;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn2;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn3;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn4;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn5;
		private System.Windows.Forms.DataGrid dataGrid2;
		private System.Windows.Forms.DataGridTableStyle dataGridTableStyle2;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn6;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn7;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Button button3;
		private System.Windows.Forms.Button button4;
		private System.Windows.Forms.Button button5;
		private System.Windows.Forms.Button button6;
		private System.Windows.Forms.Button button7;
		private System.Windows.Forms.Button buttonPotvrda;
		private System.Windows.Forms.Button buttonIzlaz;

		/// <summary>
		/// vrstaDok is the kind of a new document, or dvNeodredjena for the user to choose. Under a
		/// policy or a claim (tipObjekta, idObjekta) a new document is tied to it and takes its
		/// partner and currency.
		/// </summary>
		public FormDokumentEdit(bool izmena, bool pregled, int idDokument, DokumentVrstaDEF vrstaDok, TipObjekta tipObjekta, int idObjekta)
		{
			InitializeComponent();
			this.izmena = izmena;
			this.pregled = pregled;
			zabrana = true;

			komVrsta = new Kombo(comboBox1, "f_DokumentVrsta", "DokumentVrsta", new string[] { "Naziv" }, false, "");
			komVrsta.PopunitiKombo();
			komPolisa = new Kombo(comboBox2, "o_Polisa", "Polisa", new string[] { "Broj" }, true, "");
			komPolisa.PopunitiKombo();
			komSteta = new Kombo(comboBox3, "o_Steta", "Steta", new string[] { "Broj", "/", "Godina" }, true, "");
			komSteta.PopunitiKombo();
			komValuta = new Kombo(comboBox7, "o_Valuta", "Valuta", new string[] { "Oznaka" }, false, "");
			komValuta.PopunitiKombo();
			// The currency clause uses the currency table too, but it may be left empty.
			komKlauzula = new Kombo(comboBox8, "o_Valuta", "Valuta", new string[] { "Oznaka" }, true, "");
			komKlauzula.PopunitiKombo();
			komPorez = new Kombo(comboBox4, "Porez", "Porez", new string[] { "Naziv" }, false, "");
			komPorez.PopunitiKombo();
			// New items start with the default tax rate, or no selection when there is none.
			komPorez.Selekcija(Porez.PodrazumevanaStopa() ?? "");
			komOsiguranje = new Kombo(comboBox5, "o_Osiguranje", "Osiguranje", new string[] { "SifraNBS", " ", "Naziv" }, true, "");
			komOsiguranje.PopunitiKombo();
			komMesto = new Kombo(comboBox6, "o_MestoTroska", "MestoTroska", new string[] { "Sifra", " ", "Naziv" }, false, "");
			komMesto.PopunitiKombo();
			// Index 1 is "srednji"; the stored KursDevKlauzula is the index plus 1, so 1 to 3.
			comboBox9.SelectedIndex = 1;

			if (izmena)
			{
				dokument.SetValue("Dokument", idDokument);
				dokument.Load();
			}
			else
			{
				dokument.SetValue("Dokument", 0);
				// dvNeodredjena leaves the kind null, so the user must choose it.
				dokument.SetValue("DokumentVrsta", vrstaDok == DokumentVrstaDEF.dvNeodredjena ? null : (object)(int)vrstaDok);
				dokument.SetValue("DatumIzdavanja", DateTime.Today);
				// A new document starts in the default currency at rate 1, unless its policy or
				// claim supplies both.
				dokument.SetValue("Valuta", int.Parse(Valuta.Podrazumevana));
				dokument.SetValue("Kurs", 1);
				dokument.SetValue("Arhiviran", false);
				dokument.SetValue("Storniran", false);
				// A new document of a policy or a claim belongs to it, with its partner and currency.
				DataTable objekat = null;
				if (tipObjekta == TipObjekta.Polisa)
					objekat = DbSelect.Select("SELECT Polisa, NULL AS Steta, IF(" + (int)vrstaDok + " = " + (int)DokumentVrstaDEF.dvProvizijaBrokera +
						", Broker, Ugovarac) AS Partner, Valuta, Kurs FROM o_Polisa WHERE Polisa = @p0", "", idObjekta);
				if (tipObjekta == TipObjekta.Steta)
					objekat = DbSelect.Select("SELECT Polisa, Steta, Partner, Valuta, Kurs FROM o_Steta WHERE Steta = @p0", "", idObjekta);
				if (objekat != null && objekat.Rows.Count > 0)
				{
					foreach (string polje in new string[] { "Polisa", "Steta", "Partner" })
						dokument.SetValue(polje, objekat.Rows[0][polje]);
					// Currency and rate are taken over only together, so a document never gets one
					// without the other.
					if (objekat.Rows[0]["Valuta"] != DBNull.Value && objekat.Rows[0]["Kurs"] != DBNull.Value)
					{
						dokument.SetValue("Valuta", objekat.Rows[0]["Valuta"]);
						dokument.SetValue("Kurs", objekat.Rows[0]["Kurs"]);
					}
				}
			}

			// The change handler is muted here, so the header is drawn explicitly right after.
			komVrsta.Selekcija(Convert.ToString(dokument.GetValue("DokumentVrsta")));
			PrikazVrste();
			textBox1.Text = Convert.ToString(dokument.GetValue("Broj"));
			// The partner id is kept in Tag, and only the name is shown; Potvrda reads the id back
			// from Tag.
			label57.Tag = dokument.GetValue("Partner");
			label57.Text = Tekst("SELECT Naziv FROM Partner WHERE Partner = ", dokument.GetValue("Partner"));
			komPolisa.Selekcija(Convert.ToString(dokument.GetValue("Polisa")));
			PrikazPolise();
			komSteta.Selekcija(Convert.ToString(dokument.GetValue("Steta")));
			// The account id is kept in Tag, in the same way as the partner id.
			label6.Tag = dokument.GetValue("BankaRacun");
			label6.Text = Tekst("SELECT Racun FROM o_BankaRacun WHERE BankaRacun = ", dokument.GetValue("BankaRacun"));
			label8.Text = Tekst("SELECT B.Naziv FROM o_BankaRacun BR, o_Banka B WHERE BR.Banka = B.Banka AND BR.BankaRacun = ", dokument.GetValue("BankaRacun"));
			komValuta.Selekcija(Convert.ToString(dokument.GetValue("Valuta")));
			textBox2.Text = Format.DbCurrency(dokument.GetValue("Kurs"), 4);
			komKlauzula.Selekcija(Convert.ToString(dokument.GetValue("DeviznaKlauzula")));
			if (!dokument.IsNullValue("KursDevKlauzula"))
				comboBox9.SelectedIndex = Convert.ToInt32(dokument.GetValue("KursDevKlauzula")) - 1;
			Datum(dateTimePicker1, dokument.GetValue("DatumIzdavanja"));
			Datum(dateTimePicker2, dokument.GetValue("DatumPrijema"));
			Datum(dateTimePicker3, dokument.GetValue("DatumPocetka"));
			Datum(dateTimePicker4, dokument.GetValue("DatumZavrsetka"));
			textBox3.Text = Convert.ToString(dokument.GetValue("Napomena"));

			stavke = DbSelect.Select("SELECT DS.*, O.Naziv AS osNaziv FROM o_DokumentStavka DS LEFT JOIN o_Osiguranje O ON DS.Osiguranje = O.Osiguranje " +
				"WHERE DS.Dokument = @p0 ORDER BY DS.DokumentStavka", "Stavke", idDokument);
			raspodela = DbSelect.Select("SELECT RT.MestoTroska, CONCAT(MT.Sifra, ' ', MT.Naziv) AS mtNaziv, RT.IznosProc FROM o_RaspodelaTroska RT, o_MestoTroska MT " +
				"WHERE RT.MestoTroska = MT.MestoTroska AND RT.Dokument = @p0", "Raspodela", idDokument);
			// A new document gets the policy's default allocation; an edited one keeps its stored
			// rows.
			if (!izmena)
				PodrazumevanaRaspodela();
			// Mono's DataGrid fails on focus over an empty view that allows new rows.
			stavke.DefaultView.AllowNew = false;
			raspodela.DefaultView.AllowNew = false;
			dataGrid1.SetDataBinding(stavke.DefaultView, "");
			dataGrid2.SetDataBinding(raspodela.DefaultView, "");

			// The kind is chosen only for a new document that has none yet; the policy and the
			// claim the document was opened under stay.
			comboBox1.Enabled = !izmena && vrstaDok == DokumentVrstaDEF.dvNeodredjena;
			// A document opened under a policy or a claim keeps that policy, and one opened under
			// a claim keeps that claim too.
			comboBox2.Enabled = tipObjekta != TipObjekta.Polisa && tipObjekta != TipObjekta.Steta;
			comboBox3.Enabled = tipObjekta != TipObjekta.Steta;
			// In view mode every input and button is disabled except Izlaz, while labels and grids
			// stay as they are.
			if (pregled)
				foreach (Control kontrola in Controls)
					if (!(kontrola is Label) && !(kontrola is DataGrid) && kontrola != buttonIzlaz)
						kontrola.Enabled = false;
			// From here on, selection changes run their handlers.
			zabrana = false;
			SetovanjeUkupno();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.label16 = new System.Windows.Forms.Label();
			this.label17 = new System.Windows.Forms.Label();
			this.label18 = new System.Windows.Forms.Label();
			this.label19 = new System.Windows.Forms.Label();
			this.label20 = new System.Windows.Forms.Label();
			this.label21 = new System.Windows.Forms.Label();
			this.label22 = new System.Windows.Forms.Label();
			this.label23 = new System.Windows.Forms.Label();
			this.label24 = new System.Windows.Forms.Label();
			this.label41 = new System.Windows.Forms.Label();
			this.label57 = new System.Windows.Forms.Label();
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.comboBox2 = new System.Windows.Forms.ComboBox();
			this.comboBox3 = new System.Windows.Forms.ComboBox();
			this.comboBox4 = new System.Windows.Forms.ComboBox();
			this.comboBox5 = new System.Windows.Forms.ComboBox();
			this.comboBox6 = new System.Windows.Forms.ComboBox();
			this.comboBox7 = new System.Windows.Forms.ComboBox();
			this.comboBox8 = new System.Windows.Forms.ComboBox();
			this.comboBox9 = new System.Windows.Forms.ComboBox();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.textBox2 = new System.Windows.Forms.TextBox();
			this.textBox3 = new System.Windows.Forms.TextBox();
			this.textBox4 = new System.Windows.Forms.TextBox();
			this.textBox5 = new System.Windows.Forms.TextBox();
			this.textBox6 = new System.Windows.Forms.TextBox();
			this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
			this.dateTimePicker2 = new System.Windows.Forms.DateTimePicker();
			this.dateTimePicker3 = new System.Windows.Forms.DateTimePicker();
			this.dateTimePicker4 = new System.Windows.Forms.DateTimePicker();
			this.checkBox1 = new System.Windows.Forms.CheckBox();
			this.checkBox2 = new System.Windows.Forms.CheckBox();
			this.checkBox3 = new System.Windows.Forms.CheckBox();
			this.checkBox4 = new System.Windows.Forms.CheckBox();
			this.dataGrid1 = new System.Windows.Forms.DataGrid();
			this.dataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
			this.dataGridTextBoxColumn1 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn2 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn3 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn4 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn5 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGrid2 = new System.Windows.Forms.DataGrid();
			this.dataGridTableStyle2 = new System.Windows.Forms.DataGridTableStyle();
			this.dataGridTextBoxColumn6 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn7 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.button1 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.button3 = new System.Windows.Forms.Button();
			this.button4 = new System.Windows.Forms.Button();
			this.button5 = new System.Windows.Forms.Button();
			this.button6 = new System.Windows.Forms.Button();
			this.button7 = new System.Windows.Forms.Button();
			this.buttonPotvrda = new System.Windows.Forms.Button();
			this.buttonIzlaz = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid2)).BeginInit();
			this.SuspendLayout();
			// 
			// label11
			// 
			this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
			this.label11.ForeColor = System.Drawing.Color.MidnightBlue;
			this.label11.Location = new System.Drawing.Point(16, 8);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(720, 24);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 43);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(104, 16);
			this.label1.Text = "Vrsta dokumenta:";
			// 
			// comboBox1
			// 
			this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox1.Location = new System.Drawing.Point(128, 40);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(240, 21);
			this.comboBox1.TabIndex = 0;
			this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 71);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(104, 16);
			this.label2.Text = "Broj:";
			// 
			// textBox1
			// 
			this.textBox1.Location = new System.Drawing.Point(128, 68);
			this.textBox1.MaxLength = 40;
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(160, 20);
			this.textBox1.TabIndex = 1;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(16, 99);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(104, 16);
			this.label3.Text = "Partner:";
			// 
			// label57
			// 
			this.label57.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label57.Location = new System.Drawing.Point(128, 96);
			this.label57.Name = "label57";
			this.label57.Size = new System.Drawing.Size(200, 20);
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(336, 94);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(32, 24);
			this.button1.TabIndex = 2;
			this.button1.Text = "...";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(16, 127);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(104, 16);
			this.label4.Text = "Polisa:";
			// 
			// comboBox2
			// 
			this.comboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox2.Location = new System.Drawing.Point(128, 124);
			this.comboBox2.Name = "comboBox2";
			this.comboBox2.Size = new System.Drawing.Size(120, 21);
			this.comboBox2.TabIndex = 3;
			this.comboBox2.SelectedIndexChanged += new System.EventHandler(this.comboBox2_SelectedIndexChanged);
			// 
			// label21: the chosen policy's number, for the document list
			// 
			this.label21.Location = new System.Drawing.Point(0, 0);
			this.label21.Name = "label21";
			this.label21.Visible = false;
			// 
			// label41
			// 
			this.label41.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label41.Location = new System.Drawing.Point(256, 124);
			this.label41.Name = "label41";
			this.label41.Size = new System.Drawing.Size(112, 20);
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(16, 155);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(104, 16);
			this.label5.Text = "Šteta:";
			// 
			// comboBox3
			// 
			this.comboBox3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox3.Location = new System.Drawing.Point(128, 152);
			this.comboBox3.Name = "comboBox3";
			this.comboBox3.Size = new System.Drawing.Size(120, 21);
			this.comboBox3.TabIndex = 4;
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(16, 183);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(104, 16);
			this.label7.Text = "Tekući račun:";
			// 
			// label6
			// 
			this.label6.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label6.Location = new System.Drawing.Point(128, 180);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(104, 20);
			// 
			// label8
			// 
			this.label8.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label8.Location = new System.Drawing.Point(236, 180);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(92, 20);
			// 
			// button2
			// 
			this.button2.Location = new System.Drawing.Point(336, 178);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(32, 24);
			this.button2.TabIndex = 5;
			this.button2.Text = "...";
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(392, 43);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(112, 16);
			this.label9.Text = "Datum izdavanja:";
			// 
			// dateTimePicker1
			// 
			this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dateTimePicker1.Location = new System.Drawing.Point(512, 40);
			this.dateTimePicker1.Name = "dateTimePicker1";
			this.dateTimePicker1.Size = new System.Drawing.Size(120, 20);
			this.dateTimePicker1.TabIndex = 6;
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(392, 71);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(112, 16);
			this.label10.Text = "Datum prijema:";
			// 
			// dateTimePicker2
			// 
			this.dateTimePicker2.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dateTimePicker2.Location = new System.Drawing.Point(512, 68);
			this.dateTimePicker2.Name = "dateTimePicker2";
			this.dateTimePicker2.ShowCheckBox = true;
			this.dateTimePicker2.Size = new System.Drawing.Size(120, 20);
			this.dateTimePicker2.TabIndex = 7;
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(392, 99);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(112, 16);
			this.label12.Text = "Datum DPO:";
			// 
			// dateTimePicker3
			// 
			this.dateTimePicker3.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dateTimePicker3.Location = new System.Drawing.Point(512, 96);
			this.dateTimePicker3.Name = "dateTimePicker3";
			this.dateTimePicker3.ShowCheckBox = true;
			this.dateTimePicker3.Size = new System.Drawing.Size(120, 20);
			this.dateTimePicker3.TabIndex = 8;
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(392, 127);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(112, 16);
			this.label13.Text = "Datum dospeća:";
			// 
			// dateTimePicker4
			// 
			this.dateTimePicker4.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dateTimePicker4.Location = new System.Drawing.Point(512, 124);
			this.dateTimePicker4.Name = "dateTimePicker4";
			this.dateTimePicker4.ShowCheckBox = true;
			this.dateTimePicker4.Size = new System.Drawing.Size(120, 20);
			this.dateTimePicker4.TabIndex = 9;
			// 
			// label14
			// 
			this.label14.Location = new System.Drawing.Point(392, 155);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(112, 16);
			this.label14.Text = "Valuta / kurs:";
			// 
			// comboBox7
			// 
			this.comboBox7.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox7.Location = new System.Drawing.Point(512, 152);
			this.comboBox7.Name = "comboBox7";
			this.comboBox7.Size = new System.Drawing.Size(80, 21);
			this.comboBox7.TabIndex = 10;
			this.comboBox7.SelectedIndexChanged += new System.EventHandler(this.comboBox7_SelectedIndexChanged);
			// 
			// textBox2
			// 
			this.textBox2.Location = new System.Drawing.Point(600, 152);
			this.textBox2.Name = "textBox2";
			this.textBox2.Size = new System.Drawing.Size(96, 20);
			this.textBox2.TabIndex = 11;
			this.textBox2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.textBox2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox2_KeyPress);
			// 
			// label15
			// 
			this.label15.Location = new System.Drawing.Point(392, 183);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(112, 16);
			this.label15.Text = "Devizna klauzula:";
			// 
			// comboBox8
			// 
			this.comboBox8.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox8.Location = new System.Drawing.Point(512, 180);
			this.comboBox8.Name = "comboBox8";
			this.comboBox8.Size = new System.Drawing.Size(80, 21);
			this.comboBox8.TabIndex = 12;
			// 
			// comboBox9
			// 
			this.comboBox9.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox9.Items.AddRange(new object[] { "kupovni", "srednji", "prodajni" });
			this.comboBox9.Location = new System.Drawing.Point(600, 180);
			this.comboBox9.Name = "comboBox9";
			this.comboBox9.Size = new System.Drawing.Size(96, 21);
			this.comboBox9.TabIndex = 13;
			// 
			// label16
			// 
			this.label16.Location = new System.Drawing.Point(16, 211);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(104, 16);
			this.label16.Text = "Napomena:";
			// 
			// textBox3
			// 
			this.textBox3.Location = new System.Drawing.Point(128, 208);
			this.textBox3.Name = "textBox3";
			this.textBox3.Size = new System.Drawing.Size(568, 20);
			this.textBox3.TabIndex = 14;
			// 
			// dataGrid1
			// 
			this.dataGrid1.AlternatingBackColor = System.Drawing.Color.Lavender;
			this.dataGrid1.BackgroundColor = System.Drawing.Color.LightGray;
			this.dataGrid1.CaptionText = "Stavke dokumenta";
			this.dataGrid1.DataMember = "";
			this.dataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGrid1.Location = new System.Drawing.Point(16, 240);
			this.dataGrid1.Name = "dataGrid1";
			this.dataGrid1.ReadOnly = true;
			this.dataGrid1.Size = new System.Drawing.Size(680, 136);
			this.dataGrid1.TabIndex = 15;
			this.dataGrid1.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
																								 this.dataGridTableStyle1});
			this.dataGrid1.CurrentCellChanged += new System.EventHandler(this.dataGrid1_CurrentCellChanged);
			// 
			// dataGridTableStyle1
			// 
			this.dataGridTableStyle1.DataGrid = this.dataGrid1;
			this.dataGridTableStyle1.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
																												  this.dataGridTextBoxColumn1,
																												  this.dataGridTextBoxColumn2,
																												  this.dataGridTextBoxColumn3,
																												  this.dataGridTextBoxColumn4,
																												  this.dataGridTextBoxColumn5});
			this.dataGridTableStyle1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGridTableStyle1.MappingName = "Stavke";
			this.dataGridTableStyle1.ReadOnly = true;
			// 
			// dataGridTextBoxColumn1
			// 
			this.dataGridTextBoxColumn1.HeaderText = "Naziv / opis stavke";
			this.dataGridTextBoxColumn1.MappingName = "Naziv";
			this.dataGridTextBoxColumn1.NullText = "";
			this.dataGridTextBoxColumn1.Width = 220;
			// 
			// dataGridTextBoxColumn2
			// 
			this.dataGridTextBoxColumn2.HeaderText = "Vrsta osiguranja";
			this.dataGridTextBoxColumn2.MappingName = "osNaziv";
			this.dataGridTextBoxColumn2.NullText = "";
			this.dataGridTextBoxColumn2.Width = 160;
			// 
			// dataGridTextBoxColumn3
			// 
			this.dataGridTextBoxColumn3.Format = "N2";
			this.dataGridTextBoxColumn3.HeaderText = "Osnovica";
			this.dataGridTextBoxColumn3.MappingName = "IznosOsnovica";
			this.dataGridTextBoxColumn3.Width = 100;
			// 
			// dataGridTextBoxColumn4
			// 
			this.dataGridTextBoxColumn4.Format = "N2";
			this.dataGridTextBoxColumn4.HeaderText = "Stopa";
			this.dataGridTextBoxColumn4.MappingName = "StopaPDV";
			this.dataGridTextBoxColumn4.Width = 50;
			// 
			// dataGridTextBoxColumn5
			// 
			this.dataGridTextBoxColumn5.Format = "N2";
			this.dataGridTextBoxColumn5.HeaderText = "Iznos poreza";
			this.dataGridTextBoxColumn5.MappingName = "IznosPDV";
			this.dataGridTextBoxColumn5.Width = 100;
			// 
			// label17
			// 
			this.label17.Location = new System.Drawing.Point(16, 387);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(104, 16);
			this.label17.Text = "Naziv stavke:";
			// 
			// textBox4
			// 
			this.textBox4.Location = new System.Drawing.Point(128, 384);
			this.textBox4.MaxLength = 255;
			this.textBox4.Name = "textBox4";
			this.textBox4.Size = new System.Drawing.Size(240, 20);
			this.textBox4.TabIndex = 16;
			// 
			// label18
			// 
			this.label18.Location = new System.Drawing.Point(392, 387);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(64, 16);
			this.label18.Text = "Osnovica:";
			// 
			// textBox5
			// 
			this.textBox5.Location = new System.Drawing.Point(464, 384);
			this.textBox5.Name = "textBox5";
			this.textBox5.Size = new System.Drawing.Size(96, 20);
			this.textBox5.TabIndex = 17;
			this.textBox5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.textBox5.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox5_KeyPress);
			// 
			// label19
			// 
			this.label19.Location = new System.Drawing.Point(568, 387);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(40, 16);
			this.label19.Text = "Porez:";
			// 
			// comboBox4
			// 
			this.comboBox4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox4.Location = new System.Drawing.Point(608, 384);
			this.comboBox4.Name = "comboBox4";
			this.comboBox4.Size = new System.Drawing.Size(88, 21);
			this.comboBox4.TabIndex = 18;
			// 
			// label20
			// 
			this.label20.Location = new System.Drawing.Point(16, 415);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(104, 16);
			this.label20.Text = "Vrsta osiguranja:";
			// 
			// comboBox5
			// 
			this.comboBox5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox5.Location = new System.Drawing.Point(128, 412);
			this.comboBox5.Name = "comboBox5";
			this.comboBox5.Size = new System.Drawing.Size(240, 21);
			this.comboBox5.TabIndex = 19;
			// 
			// checkBox1
			// 
			this.checkBox1.Location = new System.Drawing.Point(392, 412);
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.Size = new System.Drawing.Size(72, 24);
			this.checkBox1.TabIndex = 20;
			this.checkBox1.Text = "Uplata";
			// 
			// checkBox2
			// 
			this.checkBox2.Location = new System.Drawing.Point(464, 412);
			this.checkBox2.Name = "checkBox2";
			this.checkBox2.Size = new System.Drawing.Size(72, 24);
			this.checkBox2.TabIndex = 21;
			this.checkBox2.Text = "Režija";
			// 
			// checkBox3
			// 
			this.checkBox3.Location = new System.Drawing.Point(536, 412);
			this.checkBox3.Name = "checkBox3";
			this.checkBox3.Size = new System.Drawing.Size(72, 24);
			this.checkBox3.TabIndex = 22;
			this.checkBox3.Text = "Prihod";
			// 
			// checkBox4
			// 
			this.checkBox4.Location = new System.Drawing.Point(608, 412);
			this.checkBox4.Name = "checkBox4";
			this.checkBox4.Size = new System.Drawing.Size(96, 24);
			this.checkBox4.TabIndex = 23;
			this.checkBox4.Text = "Materijalna";
			// 
			// button3
			// 
			this.button3.Location = new System.Drawing.Point(128, 442);
			this.button3.Name = "button3";
			this.button3.Size = new System.Drawing.Size(80, 24);
			this.button3.TabIndex = 24;
			this.button3.Text = "Dodati";
			this.button3.Click += new System.EventHandler(this.button3_Click);
			// 
			// button4
			// 
			this.button4.Location = new System.Drawing.Point(208, 442);
			this.button4.Name = "button4";
			this.button4.Size = new System.Drawing.Size(80, 24);
			this.button4.TabIndex = 25;
			this.button4.Text = "Izmeniti";
			this.button4.Click += new System.EventHandler(this.button4_Click);
			// 
			// button5
			// 
			this.button5.Location = new System.Drawing.Point(288, 442);
			this.button5.Name = "button5";
			this.button5.Size = new System.Drawing.Size(80, 24);
			this.button5.TabIndex = 26;
			this.button5.Text = "Ukloniti";
			this.button5.Click += new System.EventHandler(this.button5_Click);
			// 
			// label22
			// 
			this.label22.Location = new System.Drawing.Point(392, 447);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(304, 16);
			this.label22.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// dataGrid2
			// 
			this.dataGrid2.AlternatingBackColor = System.Drawing.Color.Lavender;
			this.dataGrid2.BackgroundColor = System.Drawing.Color.LightGray;
			this.dataGrid2.CaptionText = "Raspodela troška";
			this.dataGrid2.DataMember = "";
			this.dataGrid2.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGrid2.Location = new System.Drawing.Point(16, 478);
			this.dataGrid2.Name = "dataGrid2";
			this.dataGrid2.ReadOnly = true;
			this.dataGrid2.Size = new System.Drawing.Size(352, 104);
			this.dataGrid2.TabIndex = 27;
			this.dataGrid2.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
																								 this.dataGridTableStyle2});
			// 
			// dataGridTableStyle2
			// 
			this.dataGridTableStyle2.DataGrid = this.dataGrid2;
			this.dataGridTableStyle2.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
																												  this.dataGridTextBoxColumn6,
																												  this.dataGridTextBoxColumn7});
			this.dataGridTableStyle2.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGridTableStyle2.MappingName = "Raspodela";
			this.dataGridTableStyle2.ReadOnly = true;
			// 
			// dataGridTextBoxColumn6
			// 
			this.dataGridTextBoxColumn6.HeaderText = "Mesto troška";
			this.dataGridTextBoxColumn6.MappingName = "mtNaziv";
			this.dataGridTextBoxColumn6.NullText = "";
			this.dataGridTextBoxColumn6.Width = 220;
			// 
			// dataGridTextBoxColumn7
			// 
			this.dataGridTextBoxColumn7.Format = "N2";
			this.dataGridTextBoxColumn7.HeaderText = "%";
			this.dataGridTextBoxColumn7.MappingName = "IznosProc";
			this.dataGridTextBoxColumn7.Width = 60;
			// 
			// label23
			// 
			this.label23.Location = new System.Drawing.Point(392, 483);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(88, 16);
			this.label23.Text = "Mesto troška:";
			// 
			// comboBox6
			// 
			this.comboBox6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox6.Location = new System.Drawing.Point(488, 480);
			this.comboBox6.Name = "comboBox6";
			this.comboBox6.Size = new System.Drawing.Size(208, 21);
			this.comboBox6.TabIndex = 28;
			// 
			// label24
			// 
			this.label24.Location = new System.Drawing.Point(392, 511);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(88, 16);
			this.label24.Text = "Procenat:";
			// 
			// textBox6
			// 
			this.textBox6.Location = new System.Drawing.Point(488, 508);
			this.textBox6.Name = "textBox6";
			this.textBox6.Size = new System.Drawing.Size(56, 20);
			this.textBox6.TabIndex = 29;
			this.textBox6.Text = "100";
			this.textBox6.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.textBox6.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox6_KeyPress);
			// 
			// button6
			// 
			this.button6.Location = new System.Drawing.Point(552, 506);
			this.button6.Name = "button6";
			this.button6.Size = new System.Drawing.Size(72, 24);
			this.button6.TabIndex = 30;
			this.button6.Text = "Dodati";
			this.button6.Click += new System.EventHandler(this.button6_Click);
			// 
			// button7
			// 
			this.button7.Location = new System.Drawing.Point(624, 506);
			this.button7.Name = "button7";
			this.button7.Size = new System.Drawing.Size(72, 24);
			this.button7.TabIndex = 31;
			this.button7.Text = "Ukloniti";
			this.button7.Click += new System.EventHandler(this.button7_Click);
			// 
			// buttonPotvrda
			// 
			this.buttonPotvrda.Location = new System.Drawing.Point(464, 550);
			this.buttonPotvrda.Name = "buttonPotvrda";
			this.buttonPotvrda.Size = new System.Drawing.Size(120, 32);
			this.buttonPotvrda.TabIndex = 32;
			this.buttonPotvrda.Text = "Potvrda";
			this.buttonPotvrda.Click += new System.EventHandler(this.buttonPotvrda_Click);
			// 
			// buttonIzlaz
			// 
			this.buttonIzlaz.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonIzlaz.Location = new System.Drawing.Point(592, 550);
			this.buttonIzlaz.Name = "buttonIzlaz";
			this.buttonIzlaz.Size = new System.Drawing.Size(104, 32);
			this.buttonIzlaz.TabIndex = 33;
			this.buttonIzlaz.Text = "Izlaz";
			// 
			// FormDokumentEdit
			// 
			this.AcceptButton = this.buttonPotvrda;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonIzlaz;
			this.ClientSize = new System.Drawing.Size(712, 596);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.label11, this.label1, this.comboBox1, this.label2, this.textBox1,
																		  this.label3, this.label57, this.button1, this.label4, this.comboBox2,
																		  this.label21, this.label41, this.label5, this.comboBox3, this.label7,
																		  this.label6, this.label8, this.button2, this.label9, this.dateTimePicker1,
																		  this.label10, this.dateTimePicker2, this.label12, this.dateTimePicker3, this.label13,
																		  this.dateTimePicker4, this.label14, this.comboBox7, this.textBox2, this.label15,
																		  this.comboBox8, this.comboBox9, this.label16, this.textBox3, this.dataGrid1,
																		  this.label17, this.textBox4, this.label18, this.textBox5, this.label19,
																		  this.comboBox4, this.label20, this.comboBox5, this.checkBox1, this.checkBox2,
																		  this.checkBox3, this.checkBox4, this.button3, this.button4, this.button5,
																		  this.label22, this.dataGrid2, this.label23, this.comboBox6, this.label24,
																		  this.textBox6, this.button6, this.button7, this.buttonPotvrda, this.buttonIzlaz});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = global::Osiguranje.Properties.Resources.dalnelor;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormDokumentEdit";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Dokument";
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid2)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		#region Pomocne funkcije

		/// <summary>
		/// The single text the query gives for the id, or "" when there is no id or no row.
		/// </summary>
		private static string Tekst(string upit, object id)
		{
			// No query runs for a null or DBNull id; the id is appended as parameter @p0.
			if (id == null || id == DBNull.Value)
				return "";
			object tekst = DbSelect.ExecuteScalar(upit + "@p0", Convert.ToInt32(id));
			return tekst == null ? "" : tekst.ToString();
		}

		private static object Sifra(Kombo kombo)
		{
			// Null when nothing is chosen, otherwise the code parsed as an integer, as the
			// entities store it.
			return kombo.Sifra() == null ? null : (object)int.Parse(kombo.Sifra());
		}

		private static double Broj(TextBox polje)
		{
			double broj;
			// A failed parse leaves 0, so an empty or bad field counts as zero.
			double.TryParse(polje.Text, out broj);
			return broj;
		}

		private static double Iznos(object vrednost)
		{
			// The value passes through its 2-decimal text, so it comes back rounded the way it is
			// shown.
			return double.Parse(Format.DbCurrency(vrednost, 2));
		}

		/// <summary>
		/// A date that may be empty shows as an unchecked picker.
		/// </summary>
		private static void Datum(DateTimePicker datum, object vrednost)
		{
			datum.Value = vrednost is DateTime ? (DateTime)vrednost : DateTime.Today;
			// An empty date shows today, unchecked; a picker with no check box ignores Checked.
			datum.Checked = vrednost is DateTime;
		}

		private static object Datum(DateTimePicker datum)
		{
			// The issue date picker has no check box, so it always gives a date.
			return datum.ShowCheckBox && !datum.Checked ? null : (object)datum.Value.Date;
		}

		/// <summary>
		/// The kind's name heads the form; a statement's items carry the in/out flag, and items of
		/// a kind that is income are income by default.
		/// </summary>
		private void PrikazVrste()
		{
			string vrsta = komVrsta.Sifra();
			label11.Text = vrsta == null ? "" : comboBox1.Text;
			// Uplata can be set only for a statement kind; UnosStavke writes false while it is
			// disabled.
			checkBox1.Enabled = vrsta != null && DokumentVrsta.JeIzvod(vrsta);
			checkBox3.Checked = vrsta != null && DokumentVrsta.Prihodovati(vrsta);
		}

		/// <summary>
		/// The policy's number and broker; its insurance kind is offered for new items.
		/// </summary>
		private void PrikazPolise()
		{
			label21.Text = komPolisa.Sifra() == null ? "" : comboBox2.Text;
			// Broker name of the chosen policy, or "" when there is no policy.
			label41.Text = Tekst("SELECT PA.Naziv FROM o_Polisa P, Partner PA WHERE P.Broker = PA.Partner AND P.Polisa = ", Sifra(komPolisa));
			// Whatever is chosen as the item's insurance kind is replaced by the policy's, and set
			// to "" without a policy.
			komOsiguranje.Selekcija(Tekst("SELECT Osiguranje FROM o_Polisa WHERE Polisa = ", Sifra(komPolisa)));
		}

		/// <summary>
		/// With none given, the whole cost goes to the cost centre of the policy's insurance kind,
		/// as the documents the program books itself do.
		/// </summary>
		private void PodrazumevanaRaspodela()
		{
			string osiguranje = Tekst("SELECT Osiguranje FROM o_Polisa WHERE Polisa = ", Sifra(komPolisa));
			// Rows already present are kept, and nothing is added without a policy insurance kind.
			if (raspodela.Rows.Count > 0 || osiguranje == "")
				return;
			int idMesta = MestoTroska.IdMesta(osiguranje);
			// An id of 0 or less means no cost centre was found, and no row is added.
			if (idMesta > 0)
			{
				raspodela.Rows.Add(new object[] { idMesta, Tekst("SELECT CONCAT(Sifra, ' ', Naziv) FROM o_MestoTroska WHERE MestoTroska = ", idMesta), 100 });
				Selekcija.DataGrid(dataGrid2, null, null);
			}
		}

		private void SetovanjeUkupno()
		{
			double osnovica = 0, pdv = 0;
			// DefaultView skips deleted rows, so removed items drop out of the totals.
			foreach (DataRowView stavka in stavke.DefaultView)
			{
				osnovica += Iznos(stavka["IznosOsnovica"]);
				pdv += Iznos(stavka["IznosPDV"]);
			}
			label22.Text = "Osnovica: " + Format.DbCurrency(osnovica, 2) + "   Porez: " + Format.DbCurrency(pdv, 2) +
				"   Ukupno: " + Format.DbCurrency(osnovica + pdv, 2);
			// Izmeniti and Ukloniti need a current row, so they are off on an empty list and
			// always in view mode.
			button4.Enabled = button5.Enabled = !pregled && stavke.DefaultView.Count > 0;
			button7.Enabled = !pregled && raspodela.DefaultView.Count > 0;
		}

		/// <summary>
		/// Writes the item inputs into the row; the tax is the base at the tax's rate, to the para.
		/// </summary>
		private bool UnosStavke(DataRow stavka)
		{
			// Nothing is written to the row when the name or tax is missing, so a caller can drop
			// the row or cancel the edit.
			if (textBox4.Text.Trim() == "" || komPorez.Sifra() == null)
			{
				MessageBox.Show("Unesite naziv i porez stavke!", "Nepotpun unos");
				return false;
			}
			double osnovica = Math.Round(Broj(textBox5), 2);
			// The rate is read from the tax table each time, so an item keeps the rate in force
			// when it was written.
			double stopa = Iznos(DbSelect.ExecuteScalar("SELECT PNP FROM Porez WHERE Porez = @p0", Sifra(komPorez)));
			stavka["Naziv"] = textBox4.Text.Trim();
			stavka["Porez"] = Sifra(komPorez);
			stavka["Osiguranje"] = Sifra(komOsiguranje) ?? DBNull.Value;
			stavka["osNaziv"] = komOsiguranje.Sifra() == null ? "" : Tekst("SELECT Naziv FROM o_Osiguranje WHERE Osiguranje = ", Sifra(komOsiguranje));
			stavka["IznosOsnovica"] = osnovica;
			stavka["StopaPDV"] = stopa;
			// For example, base 1000.00 at rate 20 gives tax 200.00, and 12.50 at 20 gives 2.50.
			stavka["IznosPDV"] = Math.Round(osnovica * stopa / 100, 2, MidpointRounding.AwayFromZero);
			stavka["Uplata"] = checkBox1.Enabled && checkBox1.Checked;
			stavka["Rezija"] = checkBox2.Checked;
			stavka["Prihod"] = checkBox3.Checked;
			stavka["Materijalna"] = checkBox4.Checked;
			return true;
		}

		#endregion

		#region Dugmici i izbori

		private void comboBox1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!zabrana)
				PrikazVrste();
		}

		private void comboBox2_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (zabrana)
				return;
			// A new policy re-offers its insurance kind and, with an empty allocation, its default
			// cost centre.
			PrikazPolise();
			PodrazumevanaRaspodela();
			SetovanjeUkupno();
		}

		/// <summary>
		/// The local currency has rate 1; for another the rate of the issue date is offered, and it
		/// can be typed.
		/// </summary>
		private void comboBox7_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Nothing happens while loading or when the selection is cleared.
			if (zabrana || komValuta.Sifra() == null)
				return;
			if (komValuta.Sifra() == Valuta.Podrazumevana)
				textBox2.Text = Format.DbCurrency(1, 4);
			else
			{
				FormValutaIzbor forma = new FormValutaIzbor(int.Parse(komValuta.Sifra()), dateTimePicker1.Value.Date);
				// Cancelling the rate dialog sets the rate to 0, which Potvrda rejects until a
				// rate is typed.
				textBox2.Text = Format.DbCurrency(forma.ShowDialog(this) == DialogResult.OK ? forma.kurs : 0, 4);
			}
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			FormPartner forma = new FormPartner(true, true);
			if (forma.ShowDialog(this) == DialogResult.OK)
			{
				// Only the partner's id and name are kept; a cancelled choice leaves the old
				// partner.
				label57.Tag = forma.rezultat["Partner"];
				label57.Text = forma.rezultat["Naziv"].ToString();
			}
		}

		private void button2_Click(object sender, System.EventArgs e)
		{
			FormBankaRacun forma = new FormBankaRacun(true, true);
			if (forma.ShowDialog(this) == DialogResult.OK)
			{
				// The account's id goes to Tag, and its number and bank name to the two labels.
				label6.Tag = forma.rezultat["BankaRacun"];
				label6.Text = forma.rezultat["Racun"].ToString();
				label8.Text = forma.rezultat["NazivBanke"].ToString();
			}
		}

		private void textBox2_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// The rate takes up to 4 decimals, while item bases and percentages take 2.
			e.Handled = !UnosTeksta.Broj(textBox2, e.KeyChar, 4, false);
		}

		private void textBox5_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			e.Handled = !UnosTeksta.Broj(textBox5, e.KeyChar, 2, true);
		}

		private void textBox6_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			e.Handled = !UnosTeksta.Broj(textBox6, e.KeyChar, 2, false);
		}

		/// <summary>
		/// The current item's values go into the inputs, for Izmeniti.
		/// </summary>
		private void dataGrid1_CurrentCellChanged(object sender, System.EventArgs e)
		{
			BindingManagerBase bindingManager = this.BindingContext[dataGrid1.DataSource, dataGrid1.DataMember];
			// An empty list has no current row to copy.
			if (bindingManager.Count == 0)
				return;
			DataRowView stavka = (DataRowView)bindingManager.Current;
			textBox4.Text = stavka["Naziv"].ToString();
			textBox5.Text = Format.DbCurrency(stavka["IznosOsnovica"], 2);
			komPorez.Selekcija(stavka["Porez"].ToString());
			komOsiguranje.Selekcija(stavka["Osiguranje"].ToString());
			// Bool.Parse here is the program's own helper that takes the column value as an
			// object.
			checkBox1.Checked = Bool.Parse(stavka["Uplata"]);
			checkBox2.Checked = Bool.Parse(stavka["Rezija"]);
			checkBox3.Checked = Bool.Parse(stavka["Prihod"]);
			checkBox4.Checked = Bool.Parse(stavka["Materijalna"]);
		}

		private void button3_Click(object sender, System.EventArgs e)
		{
			DataRow stavka = stavke.NewRow();
			// A new item's cash-flow kind is the neutral one, or DBNull when there is none.
			stavka["VrstaNovcanogToka"] = (object)VrstaNovcanogToka.Neutralna() ?? DBNull.Value;
			if (!UnosStavke(stavka))
				return;
			// The row is added only after UnosStavke accepts it, so bad input leaves no row
			// behind.
			stavke.Rows.Add(stavka);
			Selekcija.DataGrid(dataGrid1, null, null);
			SetovanjeUkupno();
		}

		private void button4_Click(object sender, System.EventArgs e)
		{
			BindingManagerBase bindingManager = this.BindingContext[dataGrid1.DataSource, dataGrid1.DataMember];
			DataRow stavka = ((DataRowView)bindingManager.Current).Row;
			// UnosStavke writes nothing when it fails, so CancelEdit only closes the open edit.
			stavka.BeginEdit();
			if (UnosStavke(stavka))
				stavka.EndEdit();
			else
				stavka.CancelEdit();
			SetovanjeUkupno();
		}

		private void button5_Click(object sender, System.EventArgs e)
		{
			BindingManagerBase bindingManager = this.BindingContext[dataGrid1.DataSource, dataGrid1.DataMember];
			((DataRowView)bindingManager.Current).Delete();
			SetovanjeUkupno();
		}

		private void button6_Click(object sender, System.EventArgs e)
		{
			if (komMesto.Sifra() == null)
				return;
			// A centre appears only once: its earlier row is removed before the new percentage is
			// added.
			foreach (DataRowView mesto in raspodela.DefaultView)
				if (mesto["MestoTroska"].ToString() == komMesto.Sifra())
					mesto.Delete();
			// The percentage is 0 when the field is empty.
			raspodela.Rows.Add(new object[] { Sifra(komMesto), comboBox6.Text, Broj(textBox6) });
			Selekcija.DataGrid(dataGrid2, null, null);
			SetovanjeUkupno();
		}

		private void button7_Click(object sender, System.EventArgs e)
		{
			BindingManagerBase bindingManager = this.BindingContext[dataGrid2.DataSource, dataGrid2.DataMember];
			((DataRowView)bindingManager.Current).Delete();
			SetovanjeUkupno();
		}

		/// <summary>
		/// Saves the document (a new one numbered when Broj is left empty), then its items, which
		/// keep their keys and follow the document's policy, partner and claim, then the allocation
		/// of its base, all in one transaction.
		/// </summary>
		private void buttonPotvrda_Click(object sender, System.EventArgs e)
		{
			// The rate must be above 0, which also catches a cancelled rate dialog.
			if (komVrsta.Sifra() == null || komValuta.Sifra() == null || Broj(textBox2) <= 0)
			{
				MessageBox.Show("Vrsta dokumenta, valuta i kurs moraju imati vrednost!", "Nepotpun unos");
				return;
			}
			// The count is of rows still shown, so an item list with every row removed is
			// rejected.
			if (stavke.DefaultView.Count == 0)
			{
				MessageBox.Show("Nedostaje stavka dokumenta!", "Nepotpun unos");
				dataGrid1.Focus();
				return;
			}

			double osnovica = 0, pdv = 0;
			DbObjectArray stavkeDokumenta = new DbObjectArray();
			// Rows is walked rather than the view, so that deleted items reach the database as
			// deletes.
			foreach (DataRow red in stavke.Rows)
			{
				DokumentStavka stavka = new DokumentStavka();
				if (red.RowState == DataRowState.Deleted)
				{
					// A deleted row has no current version, so its key comes from the original
					// one.
					stavka.SetValue("DokumentStavka", red["DokumentStavka", DataRowVersion.Original]);
					stavkeDokumenta.AddEvent(Convert.ToInt32(red["DokumentStavka", DataRowVersion.Original]), stavka, DbEventType.dbeDelete);
					continue;
				}
				foreach (string polje in new string[] { "DokumentStavka", "Porez", "Osiguranje", "VrstaNovcanogToka", "Naziv", "IznosOsnovica",
					"IznosPDV", "StopaPDV", "Uplata", "Rezija", "Prihod", "Materijalna" })
					stavka.SetValue(polje, red[polje]);
				// The stored header totals are the sum of the remaining items.
				osnovica += Iznos(red["IznosOsnovica"]);
				pdv += Iznos(red["IznosPDV"]);
				// New items get key 0, and changed and unchanged ones keep theirs.
				if (red.RowState == DataRowState.Added)
					stavkeDokumenta.AddEvent(0, stavka, DbEventType.dbeAdd);
				else
					stavkeDokumenta.AddEvent(Convert.ToInt32(red["DokumentStavka"]), stavka, DbEventType.dbeChange);
			}

			dokument.SetValue("DokumentVrsta", int.Parse(komVrsta.Sifra()));
			dokument.SetValue("Broj", textBox1.Text.Trim());
			// Tag may be null, and the partner is then saved empty.
			dokument.SetValue("Partner", label57.Tag);
			dokument.SetValue("Polisa", Sifra(komPolisa));
			dokument.SetValue("Steta", Sifra(komSteta));
			dokument.SetValue("BankaRacun", label6.Tag);
			dokument.SetValue("Valuta", int.Parse(komValuta.Sifra()));
			dokument.SetValue("Kurs", Broj(textBox2));
			dokument.SetValue("DeviznaKlauzula", Sifra(komKlauzula));
			// The rate type is stored only with a currency clause, for example "prodajni" as 3.
			dokument.SetValue("KursDevKlauzula", komKlauzula.Sifra() == null ? null : (object)(comboBox9.SelectedIndex + 1));
			dokument.SetValue("DatumIzdavanja", Datum(dateTimePicker1));
			dokument.SetValue("DatumPrijema", Datum(dateTimePicker2));
			dokument.SetValue("DatumPocetka", Datum(dateTimePicker3));
			dokument.SetValue("DatumZavrsetka", Datum(dateTimePicker4));
			dokument.SetValue("Napomena", textBox3.Text);
			dokument.SetValue("IznosOsnovica", Math.Round(osnovica, 2));
			dokument.SetValue("IznosPDV", Math.Round(pdv, 2));

			try
			{
				DbConnection.BeginTransaction();
				// A new document with an empty Broj is numbered automatically inside the
				// transaction.
				if (!izmena && textBox1.Text.Trim() == "")
					dokument.AutoSifra();
				// The argument is true for a new document, and false when editing an existing one.
				bool ok = dokument.Save(!izmena);
				if (ok)
				{
					// This runs after Save, so a new document's key and its final policy, partner
					// and claim reach every item.
					foreach (string polje in new string[] { "Dokument", "Polisa", "Partner", "Steta" })
						stavkeDokumenta.SetField(typeof(DokumentStavka), polje, dokument.GetValue(polje));
					ok = stavkeDokumenta.Execute();
				}
				// The stored allocation is deleted and written again from the table; a failure
				// stops the loop below.
				ok = ok && RaspodelaTroska.BrisanjeRaspodele(Convert.ToString(dokument.GetValue("Dokument")));
				foreach (DataRowView mesto in raspodela.DefaultView)
				{
					if (!ok)
						break;
					RaspodelaTroska raspodelaTroska = new RaspodelaTroska();
					raspodelaTroska.SetValue("MestoTroska", mesto["MestoTroska"]);
					raspodelaTroska.SetValue("Dokument", dokument.GetValue("Dokument"));
					raspodelaTroska.SetValue("IznosProc", mesto["IznosProc"]);
					// For example, base 1000.00 with 30 percent gives 300.00.
					raspodelaTroska.SetValue("Iznos", Math.Round(osnovica * Iznos(mesto["IznosProc"]) / 100, 2, MidpointRounding.AwayFromZero));
					ok = raspodelaTroska.Save(true);
				}
				if (!ok)
				{
					// Any failed step rolls everything back, and the dialog stays open with the
					// user's entries.
					DbConnection.RollbackTransaction();
					MessageBox.Show("Neuspešan unos podataka u bazu!\n", "Greška");
					return;
				}
				DbConnection.CommitTransaction();
			}
			catch
			{
				// An exception is handled like a failed save: rollback, message, dialog stays
				// open.
				DbConnection.RollbackTransaction();
				MessageBox.Show("Neuspešan unos podataka u bazu!\n", "Greška");
				return;
			}
			// OK is returned only after a commit, so the caller may read dokument and the public
			// labels.
			DialogResult = DialogResult.OK;
		}

		#endregion
	}
}
