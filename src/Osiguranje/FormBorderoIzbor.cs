/*
 * Builds a bordereau report of a co-insurer's or reinsurer's documents over a date range, for
 * premiums or for claim shares. The flag given to the constructor fixes the titles, the partners
 * offered and the document kinds. On confirm, the chosen partner's documents in the period go into
 * one table and their total into a second. Both are joined in a DataSet, which an XSLT template
 * turns into a report file, and the dialog then closes with OK.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DBPersistance;

namespace Osiguranje
{
	/// <summary>
	/// Izbor saosiguravača ili reosiguravača i perioda za bordero: premije (pasivna premija) ili
	/// štete (učešće u šteti), iz dokumenata tog partnera izdatih u periodu.
	/// </summary>
	public class FormBorderoIzbor : System.Windows.Forms.Form
	{
		/// <summary>
		/// True for reinsurance, false for co-insurance; it picks the partners, the document kinds
		/// and the output file.
		/// </summary>
		private bool reosiguranje;
		private Kombo komPartner;

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox comboBox1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.DateTimePicker dateTimePicker1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.DateTimePicker dateTimePicker2;
		private System.Windows.Forms.RadioButton radioButton1;
		private System.Windows.Forms.RadioButton radioButton2;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;

		public FormBorderoIzbor(bool reosiguranje)
		{
			this.reosiguranje = reosiguranje;
			InitializeComponent();
			Text = reosiguranje ? "Bordero reosiguranja" : "Bordero saosiguranja";
			label1.Text = reosiguranje ? "Reosiguravač:" : "Saosiguravač:";
			// The period defaults to the start of the current year up to today.
			dateTimePicker1.Value = new DateTime(DateTime.Today.Year, 1, 1);
			dateTimePicker2.Value = DateTime.Today;

			komPartner = new Kombo(comboBox1, "Partner", "Partner", null, false, "");
			// Only partners registered as insurers with a matching Reosiguranje flag are offered,
			// and a missing flag counts as 0, which is co-insurance.
			komPartner.PopunitiKombo("SELECT DISTINCT PA.Partner, CONCAT(PA.Sifra,' - ',PA.Naziv) AS Tekst FROM Partner PA, o_Osiguravac OS" +
				" WHERE OS.Partner = PA.Partner AND IFNULL(OS.Reosiguranje,0) = " + (reosiguranje ? "1" : "0") + " ORDER BY Tekst", "Tekst");
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			// Sifra is null when no partner is chosen; otherwise it is parsed as an integer for
			// the query.
			string partner = komPartner.Sifra();
			if (partner == null)
			{
				Razno.UpozorenjeGenericko("Izaberite partnera.");
				return;
			}
			// Only the date parts are compared, so the same day for both ends is a valid one-day
			// period.
			if (dateTimePicker1.Value.Date > dateTimePicker2.Value.Date)
			{
				MessageBox.Show("Početni datum pregleda ne može biti veći od završnog.", "Nepravilan unos");
				return;
			}
			DokumentVrstaDEF vrsta;
			// Premije gives the passive-premium kind and Štete the claim-share kind, each in its
			// reinsurance or co-insurance form.
			if (radioButton1.Checked)
				vrsta = reosiguranje ? DokumentVrstaDEF.dvPasivnaPremijaReosiguranja : DokumentVrstaDEF.dvPasivnaPremijaSaosiguranja;
			else
				vrsta = reosiguranje ? DokumentVrstaDEF.dvUcesceReosiguravacaUSteti : DokumentVrstaDEF.dvUcesceSaosiguravacaUSteti;

			// Cancelled documents are left out and both dates are inclusive. Iznos is the base
			// times the rate, rounded to 2 decimals: for example 100.00 at rate 117.5 gives
			// 11750.00.
			DataTable dtDokument = DbSelect.Select("SELECT D.Broj, DATE_FORMAT(D.DatumIzdavanja,'%d.%m.%Y') AS Datum, P.Broj AS Polisa, V.Oznaka AS Valuta," +
				" D.Kurs, D.IznosOsnovica, ROUND(D.IznosOsnovica*D.Kurs,2) AS Iznos" +
				" FROM o_Dokument D LEFT JOIN o_Polisa P ON D.Polisa = P.Polisa LEFT JOIN o_Valuta V ON D.Valuta = V.Valuta" +
				" WHERE D.DokumentVrsta = " + (int)vrsta + " AND D.Partner = @p0 AND IFNULL(D.Storniran,0) = 0" +
				" AND D.DatumIzdavanja >= @p1 AND D.DatumIzdavanja <= @p2" +
				" ORDER BY D.DatumIzdavanja, D.Broj", "Dokument", int.Parse(partner), dateTimePicker1.Value.Date, dateTimePicker2.Value.Date);
			// When the query gives null, no report is made and the dialog stays open.
			if (dtDokument == null)
				return;
			DataTable dtSumarno = new DataTable("Sumarno");
			dtSumarno.Columns.Add("Iznos", typeof(decimal));
			// SUM over no rows gives DBNull, which is written as a total of 0.
			object ukupno = dtDokument.Compute("SUM(Iznos)", "");
			dtSumarno.Rows.Add(ukupno == DBNull.Value ? 0m : ukupno);

			DataSet ds = new DataSet("Rezultat");
			ds.Tables.Add(dtDokument);
			ds.Tables.Add(dtSumarno);
			XsltReport xsltReport = new XsltReport();
			// The heading is the window title with " - premije" or " - štete" added.
			xsltReport.AddParameter("Naslov", Text + (radioButton1.Checked ? " - premije" : " - štete"));
			xsltReport.AddParameter("Partner", comboBox1.Text);
			xsltReport.AddParameter("Period", dateTimePicker1.Value.ToShortDateString() + " do " + dateTimePicker2.Value.ToShortDateString());
			xsltReport.CreateReport(ds, "sabloni\\Bordero.xsl", reosiguranje ? "izvestaji\\BorderoReosiguranja.xml" : "izvestaji\\BorderoSaosiguranja.xml");
			// Setting DialogResult closes the modal dialog once the report is written.
			DialogResult = DialogResult.OK;
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
			this.label3 = new System.Windows.Forms.Label();
			this.dateTimePicker2 = new System.Windows.Forms.DateTimePicker();
			this.radioButton1 = new System.Windows.Forms.RadioButton();
			this.radioButton2 = new System.Windows.Forms.RadioButton();
			this.button1 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(12, 15);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(90, 18);
			// 
			// comboBox1
			// 
			this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox1.Location = new System.Drawing.Point(105, 12);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(260, 21);
			this.comboBox1.TabIndex = 0;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(12, 45);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(90, 18);
			this.label2.Text = "Period od:";
			// 
			// dateTimePicker1
			// 
			this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dateTimePicker1.Location = new System.Drawing.Point(105, 42);
			this.dateTimePicker1.Name = "dateTimePicker1";
			this.dateTimePicker1.Size = new System.Drawing.Size(100, 20);
			this.dateTimePicker1.TabIndex = 1;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(215, 45);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(30, 18);
			this.label3.Text = "do:";
			// 
			// dateTimePicker2
			// 
			this.dateTimePicker2.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dateTimePicker2.Location = new System.Drawing.Point(265, 42);
			this.dateTimePicker2.Name = "dateTimePicker2";
			this.dateTimePicker2.Size = new System.Drawing.Size(100, 20);
			this.dateTimePicker2.TabIndex = 2;
			// 
			// radioButton1
			// 
			this.radioButton1.Checked = true;
			this.radioButton1.Location = new System.Drawing.Point(105, 72);
			this.radioButton1.Name = "radioButton1";
			this.radioButton1.Size = new System.Drawing.Size(90, 20);
			this.radioButton1.TabIndex = 3;
			this.radioButton1.TabStop = true;
			this.radioButton1.Text = "Premije";
			// 
			// radioButton2
			// 
			this.radioButton2.Location = new System.Drawing.Point(215, 72);
			this.radioButton2.Name = "radioButton2";
			this.radioButton2.Size = new System.Drawing.Size(90, 20);
			this.radioButton2.TabIndex = 4;
			this.radioButton2.Text = "Štete";
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(105, 105);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(150, 23);
			this.button1.TabIndex = 5;
			this.button1.Text = "Kreirati pregled";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// button2
			// 
			this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button2.Location = new System.Drawing.Point(285, 105);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(80, 23);
			this.button2.TabIndex = 6;
			this.button2.Text = "Izlaz";
			// 
			// FormBorderoIzbor
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.button2;
			this.ClientSize = new System.Drawing.Size(380, 140);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.comboBox1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.dateTimePicker1);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.dateTimePicker2);
			this.Controls.Add(this.radioButton1);
			this.Controls.Add(this.radioButton2);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.button2);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = global::Osiguranje.Properties.Resources.dalnelor;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormBorderoIzbor";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.ResumeLayout(false);

		}
		#endregion
	}

	/// <summary>
	/// Bordero saosiguranja (menu Pregledi).
	/// </summary>
	public class FormBorderoIzborSA : FormBorderoIzbor
	{
		/// <summary>
		/// Co-insurance form with no arguments, for opening from the menu.
		/// </summary>
		public FormBorderoIzborSA() : base(false)
		{
		}
	}

	/// <summary>
	/// Bordero reosiguranja (menu Pregledi).
	/// </summary>
	public class FormBorderoIzborRE : FormBorderoIzbor
	{
		/// <summary>
		/// Reinsurance form with no arguments, for opening from the menu.
		/// </summary>
		public FormBorderoIzborRE() : base(true)
		{
		}
	}
}
