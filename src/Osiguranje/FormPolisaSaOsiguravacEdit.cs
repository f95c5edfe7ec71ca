/*
 * Dialog for entering or editing one co-insurer's share of a policy, given the policy's bases and
 * the table of existing shares. Every change in a percentage box reruns Preracunaj, which turns
 * the percentages into read-only amounts. Confirmation checks that all shares together stay within
 * 100% and then builds the public osiguravac object for the caller. Osnovice and PopuniVrstu are
 * virtual, so a derived dialog can change the bases and the kind of share while keeping this flow.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace Osiguranje
{
	/// <summary>
	/// A co-insurer's share of a policy. The percentages are the co-insurer's shares of the
	/// policy's technical premium, overhead and broker commission; the amounts follow from the
	/// amounts passed in, and the commission is its percentage of the share of technical premium.
	/// An edited share keeps its key, so the caller's change event updates that row.
	/// </summary>
	public class FormPolisaSaOsiguravacEdit : System.Windows.Forms.Form
	{
		/// <summary>
		/// Filled only by a successful confirmation; stays null after Cancel.
		/// </summary>
		public Osiguravac osiguravac;
		public System.Windows.Forms.ComboBox comboBox1;

		/// <summary>
		/// Null for a new share; on edit it supplies the key columns and marks which row of
		/// sareosig is left out of the 100% check.
		/// </summary>
		protected DataRowView red;
		protected DataTable sareosig;
		protected double tehnickaPremija, rezijskiDodatak, provizijaBrokera;
		protected DateTime datumPocetka;
		private Kombo komPartner;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox txtTehnickaPremijaProc;
		private System.Windows.Forms.TextBox txtTehnickaPremija;
		private System.Windows.Forms.TextBox txtRezijskiDodatakProc;
		private System.Windows.Forms.TextBox txtRezijskiDodatak;
		private System.Windows.Forms.TextBox txtProvizijaBrokeraProc;
		private System.Windows.Forms.TextBox txtProvizijaBrokera;
		private System.Windows.Forms.TextBox txtProvizijaProc;
		private System.Windows.Forms.TextBox txtProvizija;
		protected System.Windows.Forms.Button buttonPotvrda;
		protected System.Windows.Forms.Button buttonIzlaz;
		private System.ComponentModel.Container components = null;

		public FormPolisaSaOsiguravacEdit(bool izmena, DataRowView red, DataTable sareosig, double tehnickaPremija, double rezijskiDodatak, double provizijaBrokera, DateTime datumPocetka)
		{
			InitializeComponent();
			this.sareosig = sareosig;
			this.tehnickaPremija = tehnickaPremija;
			this.rezijskiDodatak = rezijskiDodatak;
			this.provizijaBrokera = provizijaBrokera;
			// The bases are stored before the percentage boxes are filled, because each Text
			// assignment below fires TextChanged and so Preracunaj, which reads the bases through
			// Osnovice.
			this.datumPocetka = datumPocetka;
			komPartner = new Kombo(comboBox1, "Partner", "Partner", new string[] { "Naziv" }, false, "");
			komPartner.PopunitiKombo();
			if (izmena)
			{
				this.red = red;
				komPartner.Selekcija(red["Partner"].ToString());
				txtTehnickaPremijaProc.Text = Format.DbCurrency(red["TehnickaPremijaProc"], 2);
				txtRezijskiDodatakProc.Text = Format.DbCurrency(red["RezijskiDodatakProc"], 2);
				txtProvizijaBrokeraProc.Text = Format.DbCurrency(red["ProvizijaBrokeraProc"], 2);
				txtProvizijaProc.Text = Format.DbCurrency(red["ProvizijaProc"], 2);
			}
			// Fills the amounts even when no text changed; for a new share every percentage parses
			// to 0, so every amount starts at 0.
			Preracunaj(null, null);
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
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.txtTehnickaPremijaProc = new System.Windows.Forms.TextBox();
			this.txtTehnickaPremija = new System.Windows.Forms.TextBox();
			this.txtRezijskiDodatakProc = new System.Windows.Forms.TextBox();
			this.txtRezijskiDodatak = new System.Windows.Forms.TextBox();
			this.txtProvizijaBrokeraProc = new System.Windows.Forms.TextBox();
			this.txtProvizijaBrokera = new System.Windows.Forms.TextBox();
			this.txtProvizijaProc = new System.Windows.Forms.TextBox();
			this.txtProvizija = new System.Windows.Forms.TextBox();
			this.buttonPotvrda = new System.Windows.Forms.Button();
			this.buttonIzlaz = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 19);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(136, 16);
			this.label1.Text = "Osiguravač:";
			// 
			// comboBox1
			// 
			this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox1.Location = new System.Drawing.Point(160, 16);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(256, 21);
			this.comboBox1.TabIndex = 0;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(160, 48);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(96, 16);
			this.label2.Text = "Udeo (%)";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(272, 48);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(144, 16);
			this.label3.Text = "Iznos";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(16, 71);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(136, 16);
			this.label4.Text = "Tehnička premija:";
			// 
			// txtTehnickaPremijaProc
			// 
			this.txtTehnickaPremijaProc.Location = new System.Drawing.Point(160, 68);
			this.txtTehnickaPremijaProc.Name = "txtTehnickaPremijaProc";
			this.txtTehnickaPremijaProc.Size = new System.Drawing.Size(96, 20);
			this.txtTehnickaPremijaProc.TabIndex = 1;
			this.txtTehnickaPremijaProc.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtTehnickaPremijaProc.TextChanged += new System.EventHandler(this.Preracunaj);
			this.txtTehnickaPremijaProc.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtProc_KeyPress);
			// 
			// txtTehnickaPremija
			// 
			this.txtTehnickaPremija.Location = new System.Drawing.Point(272, 68);
			this.txtTehnickaPremija.Name = "txtTehnickaPremija";
			this.txtTehnickaPremija.ReadOnly = true;
			this.txtTehnickaPremija.Size = new System.Drawing.Size(144, 20);
			this.txtTehnickaPremija.TabStop = false;
			this.txtTehnickaPremija.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(16, 99);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(136, 16);
			this.label5.Text = "Režijski dodatak:";
			// 
			// txtRezijskiDodatakProc
			// 
			this.txtRezijskiDodatakProc.Location = new System.Drawing.Point(160, 96);
			this.txtRezijskiDodatakProc.Name = "txtRezijskiDodatakProc";
			this.txtRezijskiDodatakProc.Size = new System.Drawing.Size(96, 20);
			this.txtRezijskiDodatakProc.TabIndex = 2;
			this.txtRezijskiDodatakProc.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtRezijskiDodatakProc.TextChanged += new System.EventHandler(this.Preracunaj);
			this.txtRezijskiDodatakProc.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtProc_KeyPress);
			// 
			// txtRezijskiDodatak
			// 
			this.txtRezijskiDodatak.Location = new System.Drawing.Point(272, 96);
			this.txtRezijskiDodatak.Name = "txtRezijskiDodatak";
			this.txtRezijskiDodatak.ReadOnly = true;
			this.txtRezijskiDodatak.Size = new System.Drawing.Size(144, 20);
			this.txtRezijskiDodatak.TabStop = false;
			this.txtRezijskiDodatak.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(16, 127);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(136, 16);
			this.label6.Text = "Provizija brokera:";
			// 
			// txtProvizijaBrokeraProc
			// 
			this.txtProvizijaBrokeraProc.Location = new System.Drawing.Point(160, 124);
			this.txtProvizijaBrokeraProc.Name = "txtProvizijaBrokeraProc";
			this.txtProvizijaBrokeraProc.Size = new System.Drawing.Size(96, 20);
			this.txtProvizijaBrokeraProc.TabIndex = 3;
			this.txtProvizijaBrokeraProc.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtProvizijaBrokeraProc.TextChanged += new System.EventHandler(this.Preracunaj);
			this.txtProvizijaBrokeraProc.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtProc_KeyPress);
			// 
			// txtProvizijaBrokera
			// 
			this.txtProvizijaBrokera.Location = new System.Drawing.Point(272, 124);
			this.txtProvizijaBrokera.Name = "txtProvizijaBrokera";
			this.txtProvizijaBrokera.ReadOnly = true;
			this.txtProvizijaBrokera.Size = new System.Drawing.Size(144, 20);
			this.txtProvizijaBrokera.TabStop = false;
			this.txtProvizijaBrokera.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(16, 155);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(136, 16);
			this.label7.Text = "Provizija:";
			// 
			// txtProvizijaProc
			// 
			this.txtProvizijaProc.Location = new System.Drawing.Point(160, 152);
			this.txtProvizijaProc.Name = "txtProvizijaProc";
			this.txtProvizijaProc.Size = new System.Drawing.Size(96, 20);
			this.txtProvizijaProc.TabIndex = 4;
			this.txtProvizijaProc.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtProvizijaProc.TextChanged += new System.EventHandler(this.Preracunaj);
			this.txtProvizijaProc.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtProc_KeyPress);
			// 
			// txtProvizija
			// 
			this.txtProvizija.Location = new System.Drawing.Point(272, 152);
			this.txtProvizija.Name = "txtProvizija";
			this.txtProvizija.ReadOnly = true;
			this.txtProvizija.Size = new System.Drawing.Size(144, 20);
			this.txtProvizija.TabStop = false;
			this.txtProvizija.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// buttonPotvrda
			// 
			this.buttonPotvrda.Location = new System.Drawing.Point(232, 192);
			this.buttonPotvrda.Name = "buttonPotvrda";
			this.buttonPotvrda.Size = new System.Drawing.Size(88, 28);
			this.buttonPotvrda.TabIndex = 20;
			this.buttonPotvrda.Text = "Potvrda";
			this.buttonPotvrda.Click += new System.EventHandler(this.buttonPotvrda_Click);
			// 
			// buttonIzlaz
			// 
			this.buttonIzlaz.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonIzlaz.Location = new System.Drawing.Point(328, 192);
			this.buttonIzlaz.Name = "buttonIzlaz";
			this.buttonIzlaz.Size = new System.Drawing.Size(88, 28);
			this.buttonIzlaz.TabIndex = 21;
			this.buttonIzlaz.Text = "Izlaz";
			// 
			// FormPolisaSaOsiguravacEdit
			// 
			this.AcceptButton = this.buttonPotvrda;
			this.CancelButton = this.buttonIzlaz;
			this.ClientSize = new System.Drawing.Size(432, 236);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.comboBox1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.txtTehnickaPremijaProc);
			this.Controls.Add(this.txtTehnickaPremija);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.txtRezijskiDodatakProc);
			this.Controls.Add(this.txtRezijskiDodatak);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.txtProvizijaBrokeraProc);
			this.Controls.Add(this.txtProvizijaBrokera);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.txtProvizijaProc);
			this.Controls.Add(this.txtProvizija);
			this.Controls.Add(this.buttonPotvrda);
			this.Controls.Add(this.buttonIzlaz);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = global::Osiguranje.Properties.Resources.dalnelor;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormPolisaSaOsiguravacEdit";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Saosiguranje";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		/// <summary>
		/// Empty or unparseable box text, null and DBNull all give 0, so the amount calculation
		/// never stops on bad input.
		/// </summary>
		protected static double Broj(object vrednost)
		{
			if (vrednost is TextBox)
			{
				double broj;
				double.TryParse(((TextBox)vrednost).Text, out broj);
				return broj;
			}
			return vrednost == null || vrednost == DBNull.Value ? 0 : Convert.ToDouble(vrednost);
		}

		/// <summary>
		/// The amounts the shares are taken of: technical premium, overhead, broker commission.
		/// </summary>
		protected virtual void Osnovice(out double tp, out double rd, out double pb)
		{
			tp = tehnickaPremija;
			rd = rezijskiDodatak;
			pb = provizijaBrokera;
		}

		/// <summary>
		/// Date, kind and facultative flag of the share.
		/// </summary>
		protected virtual void PopuniVrstu()
		{
			osiguravac.SetValue("Datum", datumPocetka.Date);
			osiguravac.SetValue("Reosiguranje", false);
			osiguravac.SetValue("Fakultativ", false);
		}

		protected void Preracunaj(object sender, System.EventArgs e)
		{
			double tp, rd, pb;
			Osnovice(out tp, out rd, out pb);
			// Each amount is its base times its percentage over 100; for example, a technical
			// premium of 10000 at 30% gives 3000.
			txtTehnickaPremija.Text = Format.DbCurrency(tp * Broj(txtTehnickaPremijaProc) / 100, 2);
			txtRezijskiDodatak.Text = Format.DbCurrency(rd * Broj(txtRezijskiDodatakProc) / 100, 2);
			txtProvizijaBrokera.Text = Format.DbCurrency(pb * Broj(txtProvizijaBrokeraProc) / 100, 2);
			// Commission is taken of the share amount shown in txtTehnickaPremija, so this line
			// must stay after the first one. For example, 3000 at 10% gives 300.
			txtProvizija.Text = Format.DbCurrency(Broj(txtTehnickaPremija) * Broj(txtProvizijaProc) / 100, 2);
		}

		private void txtProc_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Shared by all four percentage boxes; a key is dropped whenever UnosTeksta.Broj,
			// called with 2 places, returns false for it.
			e.Handled = !UnosTeksta.Broj((TextBox)sender, e.KeyChar, 2, false);
		}

		private void buttonPotvrda_Click(object sender, System.EventArgs e)
		{
			if (comboBox1.SelectedIndex < 0)
			{
				MessageBox.Show("Nedostaje osiguravač!", "Nepotpun unos");
				comboBox1.Focus();
				return;
			}
			// The shares of all co-insurers and reinsurers together are at most the whole policy.
			double udeo = Broj(txtTehnickaPremijaProc);
			// Deleted rows are skipped because their values can't be read. The edited row is
			// skipped so its old percentage is not counted alongside the new one. For example, 40
			// typed with the others at 30 and 35 gives 105, which is refused.
			foreach (DataRow r in sareosig.Rows)
				if (r.RowState != DataRowState.Deleted && (red == null || r != red.Row))
					udeo += Broj(r["TehnickaPremijaProc"]);
			if (udeo > 100)
			{
				MessageBox.Show("Ukupan udeo saosiguravača i reosiguravača ne može biti veći od 100%!", "Nepravilan unos");
				txtTehnickaPremijaProc.Focus();
				return;
			}

			osiguravac = new Osiguravac();
			if (red != null)
			{
				osiguravac.SetValue("Osiguravac", red["Osiguravac"]);
				osiguravac.SetValue("Polisa", red["Polisa"]);
			}
			else
				osiguravac.SetValue("Polisa", null);
			// The index check above ensures a partner is selected before its code is parsed.
			osiguravac.SetValue("Partner", int.Parse(komPartner.Sifra()));
			osiguravac.SetValue("TehnickaPremijaProc", Broj(txtTehnickaPremijaProc));
			osiguravac.SetValue("TehnickaPremija", Broj(txtTehnickaPremija));
			osiguravac.SetValue("RezijskiDodatakProc", Broj(txtRezijskiDodatakProc));
			osiguravac.SetValue("RezijskiDodatak", Broj(txtRezijskiDodatak));
			osiguravac.SetValue("ProvizijaBrokeraProc", Broj(txtProvizijaBrokeraProc));
			osiguravac.SetValue("ProvizijaBrokera", Broj(txtProvizijaBrokera));
			osiguravac.SetValue("ProvizijaProc", Broj(txtProvizijaProc));
			osiguravac.SetValue("Provizija", Broj(txtProvizija));
			// Runs after all amounts are set. The base version dates the share from the policy
			// start and marks it as neither reinsurance nor facultative.
			PopuniVrstu();
			DialogResult = DialogResult.OK;
		}
	}
}
