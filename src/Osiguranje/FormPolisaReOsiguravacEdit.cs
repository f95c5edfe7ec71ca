using System;
using System.Data;
using System.Windows.Forms;
using DBPersistance;

namespace Osiguranje
{
	/// <summary>
	/// A reinsurer's share of a policy, from a date within the policy's period. Its technical
	/// premium and overhead are taken of the premium of the checked items, split by the policy's
	/// percentages; that premium and the broker commission count only for the days from the
	/// share's date to the policy's end, out of the policy's days.
	/// </summary>
	public class FormPolisaReOsiguravacEdit : FormPolisaSaOsiguravacEdit
	{
		private DataTable stavke;
		private double tehnickaPremijaProc, rezijskiDodatakProc;
		private int brojDana;
		private DateTime datumZavrsetka;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.DateTimePicker dateTimePicker1;
		private System.Windows.Forms.CheckBox checkBox1;
		private System.Windows.Forms.CheckedListBox checkedListBox1;

		public FormPolisaReOsiguravacEdit(bool izmena, DataRowView red, DataTable sareosig, DataTable stavke, double tehnickaPremijaProc, double rezijskiDodatakProc, double provizijaBrokera, int brojDana, DateTime datumPocetka, DateTime datumZavrsetka)
			: base(izmena, red, sareosig, 0, 0, provizijaBrokera, datumPocetka)
		{
			InitializeComponent();
			// A copy, so the checks made here leave the policy's items as they were.
			this.stavke = stavke.Copy();
			this.tehnickaPremijaProc = tehnickaPremijaProc;
			this.rezijskiDodatakProc = rezijskiDodatakProc;
			this.brojDana = brojDana;
			this.datumZavrsetka = datumZavrsetka;
			DBCheckedListBox clbStavke = new DBCheckedListBox(checkedListBox1, this.stavke, "PolisaStavka", "Opis", "Cekirano");
			clbStavke.Fill("");
			this.checkedListBox1.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.checkedListBox1_ItemCheck);
			dateTimePicker1.Value = izmena ? (DateTime)red["Datum"] : datumPocetka;
			checkBox1.Checked = izmena && Bool.Parse(red["Fakultativ"]);
			Preracunaj(null, null);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.label8 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
			this.checkBox1 = new System.Windows.Forms.CheckBox();
			this.checkedListBox1 = new System.Windows.Forms.CheckedListBox();
			this.SuspendLayout();
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(16, 187);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(136, 16);
			this.label8.Text = "Datum reosiguranja:";
			// 
			// dateTimePicker1
			// 
			this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dateTimePicker1.Location = new System.Drawing.Point(160, 184);
			this.dateTimePicker1.Name = "dateTimePicker1";
			this.dateTimePicker1.Size = new System.Drawing.Size(104, 20);
			this.dateTimePicker1.TabIndex = 5;
			this.dateTimePicker1.ValueChanged += new System.EventHandler(this.Preracunaj);
			// 
			// checkBox1
			// 
			this.checkBox1.Location = new System.Drawing.Point(272, 184);
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.Size = new System.Drawing.Size(144, 20);
			this.checkBox1.TabIndex = 6;
			this.checkBox1.Text = "Fakultativno";
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(16, 216);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(400, 16);
			this.label9.Text = "Stavke polise koje se reosiguravaju:";
			// 
			// checkedListBox1
			// 
			this.checkedListBox1.CheckOnClick = true;
			this.checkedListBox1.Location = new System.Drawing.Point(16, 236);
			this.checkedListBox1.Name = "checkedListBox1";
			this.checkedListBox1.Size = new System.Drawing.Size(400, 109);
			this.checkedListBox1.TabIndex = 7;
			// 
			// buttonPotvrda, buttonIzlaz
			// 
			this.buttonPotvrda.Location = new System.Drawing.Point(232, 360);
			this.buttonIzlaz.Location = new System.Drawing.Point(328, 360);
			// 
			// FormPolisaReOsiguravacEdit
			// 
			this.ClientSize = new System.Drawing.Size(432, 404);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.dateTimePicker1);
			this.Controls.Add(this.checkBox1);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.checkedListBox1);
			this.Name = "FormPolisaReOsiguravacEdit";
			this.Text = "Reosiguranje";
			this.ResumeLayout(false);
		}
		#endregion

		protected override void Osnovice(out double tp, out double rd, out double pb)
		{
			tp = rd = pb = 0;
			// The base form computes once before this form's data are set.
			if (stavke == null || brojDana <= 0)
				return;
			double premija = 0;
			foreach (DataRow r in stavke.Rows)
				if (r.RowState != DataRowState.Deleted && Bool.Parse(r["Cekirano"]))
					premija += Broj(r["Premija"]);
			double deo = ((datumZavrsetka.Date - dateTimePicker1.Value.Date).Days + 1) / (double)brojDana;
			tp = premija * tehnickaPremijaProc / 100 * deo;
			rd = premija * rezijskiDodatakProc / 100 * deo;
			pb = provizijaBrokera * deo;
		}

		protected override void PopuniVrstu()
		{
			osiguravac.SetValue("Datum", dateTimePicker1.Value.Date);
			osiguravac.SetValue("Reosiguranje", true);
			osiguravac.SetValue("Fakultativ", checkBox1.Checked);
		}

		/// <summary>
		/// The list writes the new check into the item before this runs.
		/// </summary>
		private void checkedListBox1_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
			Preracunaj(null, null);
		}
	}
}
