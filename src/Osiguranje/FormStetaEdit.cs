/*
 * Edits or shows one insurance claim in a dialog. The constructor fills lookup combos and the
 * causes list, loads the claim or seeds defaults for a new one, and copies its fields into the
 * controls. Event handlers keep the claim mark label, the policy user and the tariff in step as
 * the user types or picks. On confirmation the controls are copied back into the shared steta
 * object, which is written with its causes and status history in one database transaction. The
 * dialog closes with OK only when every step succeeded; in view mode every input is disabled.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DBPersistance;

namespace Osiguranje
{
	/// <summary>
	/// A claim on a policy: its number (the tariff's claim mark and letter, number / year), the
	/// policy user and injured party, dates, amounts and causes. A new claim, or a changed status,
	/// writes the day of that status into the status history.
	/// </summary>
	public class FormStetaEdit : System.Windows.Forms.Form
	{
		public Steta steta = new Steta();
		/// <summary>
		/// The claim mark: the tariff's OznakaStete and the letter, with no space.
		/// </summary>
		public System.Windows.Forms.Label label34;
		public System.Windows.Forms.ComboBox comboBox1;
		public System.Windows.Forms.ComboBox comboBox2;
		public System.Windows.Forms.ComboBox comboBox3;
		public System.Windows.Forms.Label label17;
		public System.Windows.Forms.Label label14;
		public System.Windows.Forms.Label label65;
		public System.Windows.Forms.Label label63;

		/// <summary>
		/// True when editing an existing claim: the constructor loads it, and on save Save gets
		/// false; a new claim always gets a history row.
		/// </summary>
		private bool izmena;
		/// <summary>
		/// Status as loaded or defaulted when the form opened; on save a history row is written
		/// only when the chosen status differs from it or the claim is new.
		/// </summary>
		private string stariStatus;
		private Kombo komOsiguranje, komPolisa, komStatus, komVrsta, komValuta;
		/// <summary>
		/// Causes of damage with a checked flag each; on save its checked ids replace the claim's
		/// cause rows.
		/// </summary>
		private DBCheckedListBox uzroci;
		private System.Windows.Forms.Label label1, label2, label3, label4, label5, label6, label7, label8, label9, label10;
		private System.Windows.Forms.Label label11, label12, label13, label15, label16, label18, label19, label20, label21, label22, label23;
		private System.Windows.Forms.ComboBox cmbOsiguranje;
		private System.Windows.Forms.ComboBox cmbValuta;
		private System.Windows.Forms.TextBox txtSlovo;
		private System.Windows.Forms.TextBox txtBroj;
		private System.Windows.Forms.TextBox txtGodina;
		private System.Windows.Forms.TextBox txtOsteceno;
		private System.Windows.Forms.TextBox txtIznos;
		private System.Windows.Forms.TextBox txtKurs;
		private System.Windows.Forms.TextBox txtSumaOsiguranja;
		private System.Windows.Forms.DateTimePicker dtpDatumPrijave;
		private System.Windows.Forms.DateTimePicker dtpDatumStete;
		private System.Windows.Forms.DateTimePicker dtpDatumPodnosenja;
		private System.Windows.Forms.DateTimePicker dtpDatumKompletiranja;
		private System.Windows.Forms.DateTimePicker dtpDatumIsplate;
		private System.Windows.Forms.DateTimePicker dtpDatumReaktivacije;
		private System.Windows.Forms.CheckBox chkReaktiviran;
		private System.Windows.Forms.CheckedListBox checkedListBox1;
		private System.Windows.Forms.Button buttonPartner;
		private System.Windows.Forms.Button buttonOstecenik;
		private System.Windows.Forms.Button buttonBezOstecenika;
		private System.Windows.Forms.Button buttonPotvrda;
		private System.Windows.Forms.Button buttonIzlaz;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// idPolise, when given, preselects the policy of a new claim.
		/// </summary>
		public FormStetaEdit(bool izmena, bool pregled, int idSteta, string idPolise)
		{
			InitializeComponent();
			this.izmena = izmena;
			komOsiguranje = new Kombo(cmbOsiguranje, "o_Osiguranje", "Osiguranje", null, false, "");
			// OznakaStete is selected as well because Oznaka_Changed reads it from the selected
			// row to build the claim mark.
			komOsiguranje.PopunitiKombo("SELECT Osiguranje, OznakaStete, Naziv AS Tekst FROM o_Osiguranje ORDER BY Tekst", "Tekst");
			komPolisa = new Kombo(comboBox2, "o_Polisa", "Polisa", null, false, "");
			// Ugovarac and Osiguranje come with each policy so that picking one can fill the
			// claim's user and tariff; policies without a number are left out.
			komPolisa.PopunitiKombo("SELECT Polisa, Ugovarac, Osiguranje, Broj AS Tekst FROM o_Polisa WHERE Broj IS NOT NULL ORDER BY Tekst", "Tekst");
			komStatus = new Kombo(comboBox1, "o_StatusStete", "Status", new string[] { "Naziv" }, false, "");
			komStatus.PopunitiKombo("SELECT Status, Naziv AS Tekst FROM o_StatusStete ORDER BY Status", "Tekst");
			komVrsta = new Kombo(comboBox3, "o_VrstaStete", "Vrsta", new string[] { "Naziv" }, true, "");
			komVrsta.PopunitiKombo();
			komValuta = new Kombo(cmbValuta, "o_Valuta", "Valuta", new string[] { "Oznaka" }, false, "");
			komValuta.PopunitiKombo();
			// The left join marks each cause already linked to this claim as checked; a claim id
			// with no cause rows, such as a new one, shows every cause unchecked.
			uzroci = new DBCheckedListBox(checkedListBox1, DbSelect.Select("SELECT U.UzrokStete, U.Naziv, (SU.Steta IS NOT NULL) AS Cekirano FROM o_UzrokStete U " +
				"LEFT JOIN o_StetaUzroci SU ON U.UzrokStete = SU.UzrokStete AND SU.Steta = @p0", "", idSteta), "UzrokStete", "Naziv", "Cekirano");
			uzroci.Fill("");
			// Wired after the fill, which passes over the first policy.
			comboBox2.SelectedIndexChanged += new System.EventHandler(this.comboBox2_SelectedIndexChanged);

			steta.SetValue("Steta", idSteta);
			if(izmena)
				steta.Load();
			else
			{
				// Defaults for a new claim: current year, regular status, dinar at rate 1, today
				// as report and damage dates, all flags off, and the given policy, which may be
				// null.
				steta.SetValue("Godina", DateTime.Today.Year);
				steta.SetValue("Status", (int)StatusSteteDEF.ssRedovna);
				steta.SetValue("Valuta", Razno.idDinar);
				steta.SetValue("Kurs", 1);
				steta.SetValue("DatumPrijave", DateTime.Today);
				steta.SetValue("DatumStete", DateTime.Today);
				steta.SetValue("Reaktiviran", false);
				steta.SetValue("Arhiviran", false);
				steta.SetValue("Storniran", false);
				steta.SetValue("Polisa", idPolise);
			}
			// Captured before the status combo is set, so later edits in the form do not change
			// it.
			stariStatus = Convert.ToString(steta.GetValue("Status"));
			PrikazPartnera(steta.GetValue("Partner"), label17, label14);
			PrikazPartnera(steta.GetValue("Ostecenik"), label65, label63);
			// The tariff is selected before the policy, so the policy handler sees whether a
			// tariff is already chosen and fills it only if it is empty.
			komOsiguranje.Selekcija(Convert.ToString(steta.GetValue("Osiguranje")));
			komPolisa.Selekcija(Convert.ToString(steta.GetValue("Polisa")));
			komStatus.Selekcija(stariStatus);
			komVrsta.Selekcija(Convert.ToString(steta.GetValue("Vrsta")));
			komValuta.Selekcija(Convert.ToString(steta.GetValue("Valuta")));
			txtSlovo.Text = Convert.ToString(steta.GetValue("Slovo"));
			txtBroj.Text = Convert.ToString(steta.GetValue("Broj"));
			txtGodina.Text = Convert.ToString(steta.GetValue("Godina"));
			txtOsteceno.Text = Convert.ToString(steta.GetValue("Osteceno"));
			// Amounts and the rate are shown with 2 and 4 decimals, the same digits the KeyPress
			// handlers allow.
			txtIznos.Text = Format.DbCurrency(steta.GetValue("Iznos"), 2);
			txtKurs.Text = Format.DbCurrency(steta.GetValue("Kurs"), 4);
			txtSumaOsiguranja.Text = Format.DbCurrency(steta.GetValue("SumaOsiguranja"), 2);
			chkReaktiviran.Checked = Bool.Parse(steta.GetValue("Reaktiviran"));
			Datum(dtpDatumPrijave, "DatumPrijave");
			Datum(dtpDatumStete, "DatumStete");
			Datum(dtpDatumPodnosenja, "DatumPodnosenja");
			Datum(dtpDatumKompletiranja, "DatumKompletiranja");
			Datum(dtpDatumIsplate, "DatumIsplate");
			Datum(dtpDatumReaktivacije, "DatumReaktivacije");
			// View mode: every control except the exit button and the labels is disabled, leaving
			// the dialog read-only.
			if(pregled)
				foreach(Control c in Controls)
					c.Enabled = c == buttonIzlaz || c is Label;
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
			this.label1 = new System.Windows.Forms.Label();
			this.cmbOsiguranje = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.txtSlovo = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label34 = new System.Windows.Forms.Label();
			this.txtBroj = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.txtGodina = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.comboBox2 = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
			this.label17 = new System.Windows.Forms.Label();
			this.buttonPartner = new System.Windows.Forms.Button();
			this.label14 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label65 = new System.Windows.Forms.Label();
			this.buttonOstecenik = new System.Windows.Forms.Button();
			this.buttonBezOstecenika = new System.Windows.Forms.Button();
			this.label63 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.label9 = new System.Windows.Forms.Label();
			this.comboBox3 = new System.Windows.Forms.ComboBox();
			this.label10 = new System.Windows.Forms.Label();
			this.txtOsteceno = new System.Windows.Forms.TextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.dtpDatumPrijave = new System.Windows.Forms.DateTimePicker();
			this.label12 = new System.Windows.Forms.Label();
			this.dtpDatumStete = new System.Windows.Forms.DateTimePicker();
			this.label13 = new System.Windows.Forms.Label();
			this.dtpDatumPodnosenja = new System.Windows.Forms.DateTimePicker();
			this.label15 = new System.Windows.Forms.Label();
			this.dtpDatumKompletiranja = new System.Windows.Forms.DateTimePicker();
			this.label16 = new System.Windows.Forms.Label();
			this.dtpDatumIsplate = new System.Windows.Forms.DateTimePicker();
			this.chkReaktiviran = new System.Windows.Forms.CheckBox();
			this.label18 = new System.Windows.Forms.Label();
			this.dtpDatumReaktivacije = new System.Windows.Forms.DateTimePicker();
			this.label19 = new System.Windows.Forms.Label();
			this.txtIznos = new System.Windows.Forms.TextBox();
			this.label20 = new System.Windows.Forms.Label();
			this.cmbValuta = new System.Windows.Forms.ComboBox();
			this.label21 = new System.Windows.Forms.Label();
			this.txtKurs = new System.Windows.Forms.TextBox();
			this.label22 = new System.Windows.Forms.Label();
			this.txtSumaOsiguranja = new System.Windows.Forms.TextBox();
			this.label23 = new System.Windows.Forms.Label();
			this.checkedListBox1 = new System.Windows.Forms.CheckedListBox();
			this.buttonPotvrda = new System.Windows.Forms.Button();
			this.buttonIzlaz = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 19);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(112, 16);
			this.label1.Text = "Tarifa:";
			// 
			// cmbOsiguranje
			// 
			this.cmbOsiguranje.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbOsiguranje.Location = new System.Drawing.Point(136, 16);
			this.cmbOsiguranje.Name = "cmbOsiguranje";
			this.cmbOsiguranje.Size = new System.Drawing.Size(280, 21);
			this.cmbOsiguranje.TabIndex = 0;
			this.cmbOsiguranje.SelectedIndexChanged += new System.EventHandler(this.Oznaka_Changed);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 47);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(112, 16);
			this.label2.Text = "Slovo:";
			// 
			// txtSlovo
			// 
			this.txtSlovo.Location = new System.Drawing.Point(136, 44);
			this.txtSlovo.MaxLength = 5;
			this.txtSlovo.Name = "txtSlovo";
			this.txtSlovo.Size = new System.Drawing.Size(48, 20);
			this.txtSlovo.TabIndex = 1;
			this.txtSlovo.TextChanged += new System.EventHandler(this.Oznaka_Changed);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(16, 75);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(112, 16);
			this.label3.Text = "Broj štete:";
			// 
			// label34
			// 
			this.label34.Location = new System.Drawing.Point(136, 75);
			this.label34.Name = "label34";
			this.label34.Size = new System.Drawing.Size(56, 16);
			// 
			// txtBroj
			// 
			this.txtBroj.Location = new System.Drawing.Point(196, 72);
			this.txtBroj.Name = "txtBroj";
			this.txtBroj.Size = new System.Drawing.Size(64, 20);
			this.txtBroj.TabIndex = 2;
			this.txtBroj.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtBroj.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBroj_KeyPress);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(264, 75);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(12, 16);
			this.label4.Text = "/";
			// 
			// txtGodina
			// 
			this.txtGodina.Location = new System.Drawing.Point(280, 72);
			this.txtGodina.Name = "txtGodina";
			this.txtGodina.Size = new System.Drawing.Size(48, 20);
			this.txtGodina.TabIndex = 3;
			this.txtGodina.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtGodina.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBroj_KeyPress);
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(16, 103);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(112, 16);
			this.label5.Text = "Polisa:";
			// 
			// comboBox2
			// 
			this.comboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox2.Location = new System.Drawing.Point(136, 100);
			this.comboBox2.Name = "comboBox2";
			this.comboBox2.Size = new System.Drawing.Size(280, 21);
			this.comboBox2.TabIndex = 4;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(16, 131);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(112, 16);
			this.label6.Text = "Partner:";
			// 
			// label17
			// 
			this.label17.Location = new System.Drawing.Point(136, 131);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(240, 16);
			// 
			// buttonPartner
			// 
			this.buttonPartner.Location = new System.Drawing.Point(384, 126);
			this.buttonPartner.Name = "buttonPartner";
			this.buttonPartner.Size = new System.Drawing.Size(32, 22);
			this.buttonPartner.TabIndex = 5;
			this.buttonPartner.Text = "...";
			this.buttonPartner.Click += new System.EventHandler(this.buttonPartner_Click);
			// 
			// label14
			// 
			this.label14.Location = new System.Drawing.Point(136, 159);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(280, 16);
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(16, 187);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(112, 16);
			this.label7.Text = "Oštećenik:";
			// 
			// label65
			// 
			this.label65.Location = new System.Drawing.Point(136, 187);
			this.label65.Name = "label65";
			this.label65.Size = new System.Drawing.Size(208, 16);
			// 
			// buttonOstecenik
			// 
			this.buttonOstecenik.Location = new System.Drawing.Point(352, 182);
			this.buttonOstecenik.Name = "buttonOstecenik";
			this.buttonOstecenik.Size = new System.Drawing.Size(32, 22);
			this.buttonOstecenik.TabIndex = 6;
			this.buttonOstecenik.Text = "...";
			this.buttonOstecenik.Click += new System.EventHandler(this.buttonOstecenik_Click);
			// 
			// buttonBezOstecenika
			// 
			this.buttonBezOstecenika.Location = new System.Drawing.Point(384, 182);
			this.buttonBezOstecenika.Name = "buttonBezOstecenika";
			this.buttonBezOstecenika.Size = new System.Drawing.Size(32, 22);
			this.buttonBezOstecenika.TabIndex = 7;
			this.buttonBezOstecenika.Text = "X";
			this.buttonBezOstecenika.Click += new System.EventHandler(this.buttonBezOstecenika_Click);
			// 
			// label63
			// 
			this.label63.Location = new System.Drawing.Point(136, 215);
			this.label63.Name = "label63";
			this.label63.Size = new System.Drawing.Size(280, 16);
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(16, 243);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(112, 16);
			this.label8.Text = "Status štete:";
			// 
			// comboBox1
			// 
			this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox1.Location = new System.Drawing.Point(136, 240);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(280, 21);
			this.comboBox1.TabIndex = 8;
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(16, 271);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(112, 16);
			this.label9.Text = "Vrsta štete:";
			// 
			// comboBox3
			// 
			this.comboBox3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox3.Location = new System.Drawing.Point(136, 268);
			this.comboBox3.Name = "comboBox3";
			this.comboBox3.Size = new System.Drawing.Size(280, 21);
			this.comboBox3.TabIndex = 9;
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(16, 299);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(112, 16);
			this.label10.Text = "Oštećeno:";
			// 
			// txtOsteceno
			// 
			this.txtOsteceno.Location = new System.Drawing.Point(136, 296);
			this.txtOsteceno.MaxLength = 255;
			this.txtOsteceno.Name = "txtOsteceno";
			this.txtOsteceno.Size = new System.Drawing.Size(280, 20);
			this.txtOsteceno.TabIndex = 10;
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(440, 19);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(176, 16);
			this.label11.Text = "Datum prijave:";
			// 
			// dtpDatumPrijave
			// 
			this.dtpDatumPrijave.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtpDatumPrijave.Location = new System.Drawing.Point(620, 16);
			this.dtpDatumPrijave.Name = "dtpDatumPrijave";
			this.dtpDatumPrijave.Size = new System.Drawing.Size(112, 20);
			this.dtpDatumPrijave.TabIndex = 11;
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(440, 47);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(176, 16);
			this.label12.Text = "Datum štete:";
			// 
			// dtpDatumStete
			// 
			this.dtpDatumStete.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtpDatumStete.Location = new System.Drawing.Point(620, 44);
			this.dtpDatumStete.Name = "dtpDatumStete";
			this.dtpDatumStete.Size = new System.Drawing.Size(112, 20);
			this.dtpDatumStete.TabIndex = 12;
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(440, 75);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(176, 16);
			this.label13.Text = "Datum podnošenja zahteva:";
			// 
			// dtpDatumPodnosenja
			// 
			this.dtpDatumPodnosenja.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtpDatumPodnosenja.Location = new System.Drawing.Point(620, 72);
			this.dtpDatumPodnosenja.Name = "dtpDatumPodnosenja";
			this.dtpDatumPodnosenja.ShowCheckBox = true;
			this.dtpDatumPodnosenja.Size = new System.Drawing.Size(112, 20);
			this.dtpDatumPodnosenja.TabIndex = 13;
			// 
			// label15
			// 
			this.label15.Location = new System.Drawing.Point(440, 103);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(176, 16);
			this.label15.Text = "Datum kompletiranja zahteva:";
			// 
			// dtpDatumKompletiranja
			// 
			this.dtpDatumKompletiranja.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtpDatumKompletiranja.Location = new System.Drawing.Point(620, 100);
			this.dtpDatumKompletiranja.Name = "dtpDatumKompletiranja";
			this.dtpDatumKompletiranja.ShowCheckBox = true;
			this.dtpDatumKompletiranja.Size = new System.Drawing.Size(112, 20);
			this.dtpDatumKompletiranja.TabIndex = 14;
			// 
			// label16
			// 
			this.label16.Location = new System.Drawing.Point(440, 131);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(176, 16);
			this.label16.Text = "Datum isplate:";
			// 
			// dtpDatumIsplate
			// 
			this.dtpDatumIsplate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtpDatumIsplate.Location = new System.Drawing.Point(620, 128);
			this.dtpDatumIsplate.Name = "dtpDatumIsplate";
			this.dtpDatumIsplate.ShowCheckBox = true;
			this.dtpDatumIsplate.Size = new System.Drawing.Size(112, 20);
			this.dtpDatumIsplate.TabIndex = 15;
			// 
			// chkReaktiviran
			// 
			this.chkReaktiviran.Location = new System.Drawing.Point(620, 156);
			this.chkReaktiviran.Name = "chkReaktiviran";
			this.chkReaktiviran.Size = new System.Drawing.Size(120, 20);
			this.chkReaktiviran.TabIndex = 16;
			this.chkReaktiviran.Text = "Reaktivirana šteta";
			// 
			// label18
			// 
			this.label18.Location = new System.Drawing.Point(440, 187);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(176, 16);
			this.label18.Text = "Datum reaktivacije:";
			// 
			// dtpDatumReaktivacije
			// 
			this.dtpDatumReaktivacije.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtpDatumReaktivacije.Location = new System.Drawing.Point(620, 184);
			this.dtpDatumReaktivacije.Name = "dtpDatumReaktivacije";
			this.dtpDatumReaktivacije.ShowCheckBox = true;
			this.dtpDatumReaktivacije.Size = new System.Drawing.Size(112, 20);
			this.dtpDatumReaktivacije.TabIndex = 17;
			// 
			// label19
			// 
			this.label19.Location = new System.Drawing.Point(440, 215);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(176, 16);
			this.label19.Text = "Iznos štete:";
			// 
			// txtIznos
			// 
			this.txtIznos.Location = new System.Drawing.Point(620, 212);
			this.txtIznos.Name = "txtIznos";
			this.txtIznos.Size = new System.Drawing.Size(112, 20);
			this.txtIznos.TabIndex = 18;
			this.txtIznos.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtIznos.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtIznos_KeyPress);
			// 
			// label20
			// 
			this.label20.Location = new System.Drawing.Point(440, 243);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(176, 16);
			this.label20.Text = "Valuta:";
			// 
			// cmbValuta
			// 
			this.cmbValuta.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbValuta.Location = new System.Drawing.Point(620, 240);
			this.cmbValuta.Name = "cmbValuta";
			this.cmbValuta.Size = new System.Drawing.Size(112, 21);
			this.cmbValuta.TabIndex = 19;
			// 
			// label21
			// 
			this.label21.Location = new System.Drawing.Point(440, 271);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(176, 16);
			this.label21.Text = "Kurs:";
			// 
			// txtKurs
			// 
			this.txtKurs.Location = new System.Drawing.Point(620, 268);
			this.txtKurs.Name = "txtKurs";
			this.txtKurs.Size = new System.Drawing.Size(112, 20);
			this.txtKurs.TabIndex = 20;
			this.txtKurs.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtKurs.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtIznos_KeyPress);
			// 
			// label22
			// 
			this.label22.Location = new System.Drawing.Point(440, 299);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(176, 16);
			this.label22.Text = "Suma osiguranja:";
			// 
			// txtSumaOsiguranja
			// 
			this.txtSumaOsiguranja.Location = new System.Drawing.Point(620, 296);
			this.txtSumaOsiguranja.Name = "txtSumaOsiguranja";
			this.txtSumaOsiguranja.Size = new System.Drawing.Size(112, 20);
			this.txtSumaOsiguranja.TabIndex = 21;
			this.txtSumaOsiguranja.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtSumaOsiguranja.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtIznos_KeyPress);
			// 
			// label23
			// 
			this.label23.Location = new System.Drawing.Point(16, 327);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(112, 16);
			this.label23.Text = "Uzroci štete:";
			// 
			// checkedListBox1
			// 
			this.checkedListBox1.CheckOnClick = true;
			this.checkedListBox1.Location = new System.Drawing.Point(136, 324);
			this.checkedListBox1.Name = "checkedListBox1";
			this.checkedListBox1.Size = new System.Drawing.Size(592, 96);
			this.checkedListBox1.TabIndex = 22;
			// 
			// buttonPotvrda
			// 
			this.buttonPotvrda.Location = new System.Drawing.Point(512, 432);
			this.buttonPotvrda.Name = "buttonPotvrda";
			this.buttonPotvrda.Size = new System.Drawing.Size(104, 28);
			this.buttonPotvrda.TabIndex = 23;
			this.buttonPotvrda.Text = "Potvrda";
			this.buttonPotvrda.Click += new System.EventHandler(this.buttonPotvrda_Click);
			// 
			// buttonIzlaz
			// 
			this.buttonIzlaz.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonIzlaz.Location = new System.Drawing.Point(624, 432);
			this.buttonIzlaz.Name = "buttonIzlaz";
			this.buttonIzlaz.Size = new System.Drawing.Size(104, 28);
			this.buttonIzlaz.TabIndex = 24;
			this.buttonIzlaz.Text = "Izlaz";
			// 
			// FormStetaEdit
			// 
			this.CancelButton = this.buttonIzlaz;
			this.ClientSize = new System.Drawing.Size(744, 476);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.cmbOsiguranje);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.txtSlovo);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label34);
			this.Controls.Add(this.txtBroj);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.txtGodina);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.comboBox2);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.label17);
			this.Controls.Add(this.buttonPartner);
			this.Controls.Add(this.label14);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.label65);
			this.Controls.Add(this.buttonOstecenik);
			this.Controls.Add(this.buttonBezOstecenika);
			this.Controls.Add(this.label63);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.comboBox1);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.comboBox3);
			this.Controls.Add(this.label10);
			this.Controls.Add(this.txtOsteceno);
			this.Controls.Add(this.label11);
			this.Controls.Add(this.dtpDatumPrijave);
			this.Controls.Add(this.label12);
			this.Controls.Add(this.dtpDatumStete);
			this.Controls.Add(this.label13);
			this.Controls.Add(this.dtpDatumPodnosenja);
			this.Controls.Add(this.label15);
			this.Controls.Add(this.dtpDatumKompletiranja);
			this.Controls.Add(this.label16);
			this.Controls.Add(this.dtpDatumIsplate);
			this.Controls.Add(this.chkReaktiviran);
			this.Controls.Add(this.label18);
			this.Controls.Add(this.dtpDatumReaktivacije);
			this.Controls.Add(this.label19);
			this.Controls.Add(this.txtIznos);
			this.Controls.Add(this.label20);
			this.Controls.Add(this.cmbValuta);
			this.Controls.Add(this.label21);
			this.Controls.Add(this.txtKurs);
			this.Controls.Add(this.label22);
			this.Controls.Add(this.txtSumaOsiguranja);
			this.Controls.Add(this.label23);
			this.Controls.Add(this.checkedListBox1);
			this.Controls.Add(this.buttonPotvrda);
			this.Controls.Add(this.buttonIzlaz);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = global::Osiguranje.Properties.Resources.dalnelor;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormStetaEdit";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Šteta";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		/// <summary>
		/// An unchecked box of an optional date stands for NULL.
		/// </summary>
		private void Datum(DateTimePicker dtp, string polje)
		{
			// A non-date value such as DBNull shows today's date with the box cleared.
			object d = steta.GetValue(polje);
			dtp.Value = d is DateTime ? (DateTime)d : DateTime.Today;
			dtp.Checked = d is DateTime;
		}

		private object Datum(DateTimePicker dtp)
		{
			// This is the reverse of the loader. A picker with a cleared check box gives null, and
			// any other picker gives its date at midnight. The report and damage dates have no
			// check box, so they always give a date.
			return dtp.ShowCheckBox && !dtp.Checked ? null : (object)dtp.Value.Date;
		}

		private static double Iznos(TextBox txt)
		{
			double d;
			// Empty or unparsable text becomes 0 instead of failing, so blank amounts are saved as
			// 0.
			return double.TryParse(txt.Text, out d) ? d : 0;
		}

		private static void PrikazPartnera(object partner, Label naziv, Label adresa)
		{
			// Both labels are cleared first, so a null, DBNull or unknown partner id leaves them
			// blank.
			naziv.Text = adresa.Text = "";
			if(partner == null || partner == DBNull.Value)
				return;
			DataTable dt = DbSelect.Select("SELECT Naziv, Adresa FROM Partner WHERE Partner = @p0", "", Convert.ToInt32(partner));
			if(dt.Rows.Count > 0)
			{
				naziv.Text = dt.Rows[0]["Naziv"].ToString();
				adresa.Text = dt.Rows[0]["Adresa"].ToString();
			}
		}

		private void Oznaka_Changed(object sender, System.EventArgs e)
		{
			// With no tariff selected the mark is just the letter. Spaces are removed from the
			// joined text, e.g. tariff mark "K 1" and letter "A " show as "K1A".
			string oznaka = cmbOsiguranje.SelectedIndex < 0 ? "" : ((DataRowView)cmbOsiguranje.SelectedItem)["OznakaStete"].ToString();
			label34.Text = (oznaka + txtSlovo.Text).Replace(" ", "");
		}

		/// <summary>
		/// A chosen policy gives the claim its user and tariff while they are still empty.
		/// </summary>
		private void comboBox2_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// A cleared selection changes nothing.
			if(comboBox2.SelectedIndex < 0)
				return;
			DataRowView polisa = (DataRowView)comboBox2.SelectedItem;
			// Only an empty user is filled, so a user that was loaded or picked by hand is kept; a
			// policy with no Ugovarac leaves it empty.
			if(steta.IsNullValue("Partner") && polisa["Ugovarac"] != DBNull.Value)
			{
				steta.SetValue("Partner", polisa["Ugovarac"]);
				PrikazPartnera(polisa["Ugovarac"], label17, label14);
			}
			// A tariff is taken from the policy only when none is selected, never replacing a
			// chosen one.
			if(cmbOsiguranje.SelectedIndex < 0)
				komOsiguranje.Selekcija(polisa["Osiguranje"].ToString());
		}

		private void txtBroj_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Shared by the number and year boxes: whole numbers only, with no decimals allowed; a
			// rejected key is marked handled and is not entered.
			e.Handled = !UnosTeksta.Broj((TextBox)sender, e.KeyChar, 0, false);
		}

		private void txtIznos_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Shared by the amount, rate and sum-insured boxes: the rate allows 4 decimals, the
			// others 2.
			e.Handled = !UnosTeksta.Broj((TextBox)sender, e.KeyChar, sender == txtKurs ? 4 : 2, false);
		}

		private void buttonPartner_Click(object sender, System.EventArgs e)
		{
			// Only an OK result changes the claim: the chosen id is stored, and that partner's
			// name and address are shown.
			FormPartner forma = new FormPartner(true, true);
			if(forma.ShowDialog(this) == DialogResult.OK)
			{
				steta.SetValue("Partner", forma.rezultat["Partner"]);
				PrikazPartnera(forma.rezultat["Partner"], label17, label14);
			}
		}

		private void buttonOstecenik_Click(object sender, System.EventArgs e)
		{
			// Same picker as for the user, but the result goes to Ostecenik and to its own pair of
			// labels.
			FormPartner forma = new FormPartner(true, true);
			if(forma.ShowDialog(this) == DialogResult.OK)
			{
				steta.SetValue("Ostecenik", forma.rezultat["Partner"]);
				PrikazPartnera(forma.rezultat["Partner"], label65, label63);
			}
		}

		private void buttonBezOstecenika_Click(object sender, System.EventArgs e)
		{
			// Clears the injured party both in the claim and on screen; this field is not required
			// for saving.
			steta.SetValue("Ostecenik", null);
			PrikazPartnera(null, label65, label63);
		}

		/// <summary>
		/// The claim, its causes (written anew) and the history row of a new status are saved in
		/// one transaction.
		/// </summary>
		private void buttonPotvrda_Click(object sender, System.EventArgs e)
		{
			int broj, godina;
			// Tariff, policy, status, user and a whole-number claim number and year are required,
			// while damage type and currency may stay empty. On failure the dialog stays open and
			// nothing is written.
			if(komOsiguranje.Sifra() == null || komPolisa.Sifra() == null || komStatus.Sifra() == null || steta.IsNullValue("Partner")
				|| !int.TryParse(txtBroj.Text, out broj) || !int.TryParse(txtGodina.Text, out godina))
			{
				Razno.ObavestenjeGenericko("Unesite tarifu, polisu, partnera, status, broj i godinu štete!");
				return;
			}
			steta.SetValue("Osiguranje", komOsiguranje.Sifra());
			steta.SetValue("Polisa", komPolisa.Sifra());
			steta.SetValue("Status", komStatus.Sifra());
			steta.SetValue("Vrsta", komVrsta.Sifra());
			steta.SetValue("Valuta", komValuta.Sifra());
			steta.SetValue("Slovo", txtSlovo.Text.Trim());
			steta.SetValue("Broj", broj);
			steta.SetValue("Godina", godina);
			steta.SetValue("Osteceno", txtOsteceno.Text);
			steta.SetValue("Iznos", Iznos(txtIznos));
			steta.SetValue("Kurs", Iznos(txtKurs));
			steta.SetValue("SumaOsiguranja", Iznos(txtSumaOsiguranja));
			steta.SetValue("Reaktiviran", chkReaktiviran.Checked);
			steta.SetValue("DatumPrijave", Datum(dtpDatumPrijave));
			steta.SetValue("DatumStete", Datum(dtpDatumStete));
			steta.SetValue("DatumPodnosenja", Datum(dtpDatumPodnosenja));
			steta.SetValue("DatumKompletiranja", Datum(dtpDatumKompletiranja));
			steta.SetValue("DatumIsplate", Datum(dtpDatumIsplate));
			steta.SetValue("DatumReaktivacije", Datum(dtpDatumReaktivacije));
			try
			{
				// From here every write shares one transaction. Each step is joined with ok &&, so
				// after the first failure the later writes are skipped and the whole batch is
				// rolled back.
				DbConnection.BeginTransaction();
				// The flag is true for a new claim.
				bool ok = steta.Save(!izmena);
				// The id is read only after Save, so the causes and history use whatever key Save
				// left in the object.
				int id = Convert.ToInt32(steta.GetValue("Steta"));
				// Old cause rows are deleted and the checked ones inserted, so the saved set
				// always matches the list.
				ok = ok && StetaUzrok.Delete(id);
				foreach(string uzrok in uzroci.CheckedIdList())
				{
					StetaUzrok su = new StetaUzrok();
					su.SetValue("Steta", id);
					su.SetValue("UzrokStete", uzrok);
					ok = ok && su.Save(true);
				}
				// Example: a claim opened with status 1 and saved as 3 gets a history row for 3
				// dated today. If it is later saved back as 1, any existing row for 1 is reloaded
				// and its date moved to today.
				if(komStatus.Sifra() != stariStatus || !izmena)
				{
					IstorijaStatusa istorija = new IstorijaStatusa();
					istorija.SetValue("Status", komStatus.Sifra());
					istorija.SetValue("Steta", id);
					// Load tells whether this claim already has a row for this status: an existing
					// row is updated, otherwise a new one is inserted.
					bool postoji = istorija.Load();
					istorija.SetValue("Datum", DateTime.Today);
					ok = ok && istorija.Save(!postoji);
				}
				// A failed step rolls back everything, including the claim itself, and leaves the
				// dialog open.
				if(!ok)
				{
					DbConnection.RollbackTransaction();
					MessageBox.Show("Neuspešan unos podataka u bazu!\n", "Greška");
					return;
				}
				DbConnection.CommitTransaction();
				// Setting DialogResult closes the modal dialog with OK.
				DialogResult = DialogResult.OK;
			}
			catch
			{
				// Any exception, whether from the database or a conversion, is handled the same
				// way as a failed step.
				DbConnection.RollbackTransaction();
				MessageBox.Show("Neuspešan unos podataka u bazu!\n", "Greška");
			}
		}
	}
}
