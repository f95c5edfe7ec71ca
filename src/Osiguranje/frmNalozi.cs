/*
 * Keeps user accounts: the grid lists every F_KORISNICI row joined with its rights string, and
 * each move of the current cell copies that row into the name, password and six check boxes. Novi
 * nalog and Izmena naloga both go through Upis, which writes the rights row before the account so
 * the account can take its key, then reloads the list on the saved account. Brisanje naloga
 * removes the account and its rights row in one transaction and always reloads on the first
 * account. The grid, the fields and the buttons are refreshed from the database by
 * UcitavanjeNaloga and PrikazNaloga.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DBPersistance;

namespace Osiguranje
{
	/// <summary>
	/// User accounts: the list of F_KORISNICI, and for the chosen account its name, password and
	/// six rights. Every account has its own F_OVLASCENJA row; this form is the only writer of
	/// OVLASTI, one '0'/'1' character per right in the order Ovlascenja reads them.
	/// </summary>
	public class frmNalozi : System.Windows.Forms.Form
	{
		private DataTable korisnici;
		private System.Windows.Forms.DataGrid dataGrid1;
		private System.Windows.Forms.DataGridTableStyle dataGridTableStyle1;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn1;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.TextBox textBox2;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.CheckBox checkBox1;
		private System.Windows.Forms.CheckBox checkBox2;
		private System.Windows.Forms.CheckBox checkBox3;
		private System.Windows.Forms.CheckBox checkBox4;
		private System.Windows.Forms.CheckBox checkBox5;
		private System.Windows.Forms.CheckBox checkBox6;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Button button3;
		private System.Windows.Forms.Button buttonIzlaz;
		private System.ComponentModel.Container components = null;

		public frmNalozi()
		{
			InitializeComponent();
			// Null id: after loading, the first account in name order is shown.
			UcitavanjeNaloga(null);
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
			this.dataGrid1 = new System.Windows.Forms.DataGrid();
			this.dataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
			this.dataGridTextBoxColumn1 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn2 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.textBox2 = new System.Windows.Forms.TextBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.checkBox1 = new System.Windows.Forms.CheckBox();
			this.checkBox2 = new System.Windows.Forms.CheckBox();
			this.checkBox3 = new System.Windows.Forms.CheckBox();
			this.checkBox4 = new System.Windows.Forms.CheckBox();
			this.checkBox5 = new System.Windows.Forms.CheckBox();
			this.checkBox6 = new System.Windows.Forms.CheckBox();
			this.button1 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.button3 = new System.Windows.Forms.Button();
			this.buttonIzlaz = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// dataGrid1
			// 
			this.dataGrid1.AlternatingBackColor = System.Drawing.Color.Lavender;
			this.dataGrid1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.dataGrid1.BackgroundColor = System.Drawing.Color.LightGray;
			this.dataGrid1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.dataGrid1.CaptionVisible = false;
			this.dataGrid1.DataMember = "";
			this.dataGrid1.FlatMode = true;
			this.dataGrid1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
			this.dataGrid1.ForeColor = System.Drawing.Color.MidnightBlue;
			this.dataGrid1.GridLineColor = System.Drawing.Color.Gainsboro;
			this.dataGrid1.GridLineStyle = System.Windows.Forms.DataGridLineStyle.None;
			this.dataGrid1.HeaderBackColor = System.Drawing.Color.MidnightBlue;
			this.dataGrid1.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 8F);
			this.dataGrid1.HeaderForeColor = System.Drawing.Color.WhiteSmoke;
			this.dataGrid1.Location = new System.Drawing.Point(16, 16);
			this.dataGrid1.Name = "dataGrid1";
			this.dataGrid1.ReadOnly = true;
			this.dataGrid1.SelectionBackColor = System.Drawing.Color.CadetBlue;
			this.dataGrid1.SelectionForeColor = System.Drawing.Color.WhiteSmoke;
			this.dataGrid1.Size = new System.Drawing.Size(272, 256);
			this.dataGrid1.TabIndex = 0;
			this.dataGrid1.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
																								  this.dataGridTableStyle1});
			this.dataGrid1.CurrentCellChanged += new System.EventHandler(this.dataGrid1_CurrentCellChanged);
			// 
			// dataGridTableStyle1
			// 
			this.dataGridTableStyle1.AlternatingBackColor = System.Drawing.Color.Lavender;
			this.dataGridTableStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.dataGridTableStyle1.DataGrid = this.dataGrid1;
			this.dataGridTableStyle1.ForeColor = System.Drawing.Color.MidnightBlue;
			this.dataGridTableStyle1.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
																												  this.dataGridTextBoxColumn1,
																												  this.dataGridTextBoxColumn2});
			this.dataGridTableStyle1.GridLineColor = System.Drawing.Color.Gainsboro;
			this.dataGridTableStyle1.HeaderBackColor = System.Drawing.Color.MidnightBlue;
			this.dataGridTableStyle1.HeaderForeColor = System.Drawing.Color.WhiteSmoke;
			this.dataGridTableStyle1.MappingName = "Korisnici";
			this.dataGridTableStyle1.ReadOnly = true;
			this.dataGridTableStyle1.SelectionBackColor = System.Drawing.Color.CadetBlue;
			this.dataGridTableStyle1.SelectionForeColor = System.Drawing.Color.WhiteSmoke;
			// 
			// dataGridTextBoxColumn1
			// 
			this.dataGridTextBoxColumn1.Format = "";
			this.dataGridTextBoxColumn1.HeaderText = "Korisnik";
			this.dataGridTextBoxColumn1.MappingName = "NAZIV";
			this.dataGridTextBoxColumn1.ReadOnly = true;
			this.dataGridTextBoxColumn1.Width = 150;
			// 
			// dataGridTextBoxColumn2
			// 
			this.dataGridTextBoxColumn2.Format = "";
			this.dataGridTextBoxColumn2.HeaderText = "Ovlašćenja";
			this.dataGridTextBoxColumn2.MappingName = "OVLASTI";
			this.dataGridTextBoxColumn2.ReadOnly = true;
			this.dataGridTextBoxColumn2.Width = 80;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(304, 19);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(96, 16);
			this.label1.TabIndex = 1;
			this.label1.Text = "Korisničko ime";
			// 
			// textBox1
			// 
			this.textBox1.Location = new System.Drawing.Point(400, 16);
			this.textBox1.MaxLength = 50;
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(160, 20);
			this.textBox1.TabIndex = 2;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(304, 51);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(96, 16);
			this.label2.TabIndex = 3;
			this.label2.Text = "Lozinka";
			// 
			// textBox2
			// 
			this.textBox2.Location = new System.Drawing.Point(400, 48);
			this.textBox2.MaxLength = 50;
			this.textBox2.Name = "textBox2";
			this.textBox2.PasswordChar = '*';
			this.textBox2.Size = new System.Drawing.Size(160, 20);
			this.textBox2.TabIndex = 4;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.checkBox1);
			this.groupBox1.Controls.Add(this.checkBox2);
			this.groupBox1.Controls.Add(this.checkBox3);
			this.groupBox1.Controls.Add(this.checkBox4);
			this.groupBox1.Controls.Add(this.checkBox5);
			this.groupBox1.Controls.Add(this.checkBox6);
			this.groupBox1.Location = new System.Drawing.Point(304, 80);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(256, 192);
			this.groupBox1.TabIndex = 5;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Ovlašćenja";
			// 
			// checkBox1
			// 
			this.checkBox1.Location = new System.Drawing.Point(16, 24);
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.Size = new System.Drawing.Size(224, 24);
			this.checkBox1.TabIndex = 0;
			this.checkBox1.Text = "Korisnički nalozi";
			// 
			// checkBox2
			// 
			this.checkBox2.Location = new System.Drawing.Point(16, 51);
			this.checkBox2.Name = "checkBox2";
			this.checkBox2.Size = new System.Drawing.Size(224, 24);
			this.checkBox2.TabIndex = 1;
			this.checkBox2.Text = "Unos dokumenata i pregledi";
			// 
			// checkBox3
			// 
			this.checkBox3.Location = new System.Drawing.Point(16, 78);
			this.checkBox3.Name = "checkBox3";
			this.checkBox3.Size = new System.Drawing.Size(224, 24);
			this.checkBox3.TabIndex = 2;
			this.checkBox3.Text = "Šifarnici";
			// 
			// checkBox4
			// 
			this.checkBox4.Location = new System.Drawing.Point(16, 105);
			this.checkBox4.Name = "checkBox4";
			this.checkBox4.Size = new System.Drawing.Size(224, 24);
			this.checkBox4.TabIndex = 3;
			this.checkBox4.Text = "Polise, aneksi polisa i ponude";
			// 
			// checkBox5
			// 
			this.checkBox5.Location = new System.Drawing.Point(16, 132);
			this.checkBox5.Name = "checkBox5";
			this.checkBox5.Size = new System.Drawing.Size(224, 24);
			this.checkBox5.TabIndex = 4;
			this.checkBox5.Text = "Obrada šteta i likvidacije";
			// 
			// checkBox6
			// 
			this.checkBox6.Location = new System.Drawing.Point(16, 159);
			this.checkBox6.Name = "checkBox6";
			this.checkBox6.Size = new System.Drawing.Size(224, 24);
			this.checkBox6.TabIndex = 5;
			this.checkBox6.Text = "Gost (samo pregled)";
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(16, 288);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(120, 32);
			this.button1.TabIndex = 6;
			this.button1.Text = "Novi nalog";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// button2
			// 
			this.button2.Location = new System.Drawing.Point(144, 288);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(120, 32);
			this.button2.TabIndex = 7;
			this.button2.Text = "Izmena naloga";
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// button3
			// 
			this.button3.Location = new System.Drawing.Point(272, 288);
			this.button3.Name = "button3";
			this.button3.Size = new System.Drawing.Size(120, 32);
			this.button3.TabIndex = 8;
			this.button3.Text = "Brisanje naloga";
			this.button3.Click += new System.EventHandler(this.button3_Click);
			// 
			// buttonIzlaz
			// 
			this.buttonIzlaz.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonIzlaz.Location = new System.Drawing.Point(456, 288);
			this.buttonIzlaz.Name = "buttonIzlaz";
			this.buttonIzlaz.Size = new System.Drawing.Size(104, 32);
			this.buttonIzlaz.TabIndex = 9;
			this.buttonIzlaz.Text = "Izlaz";
			// 
			// frmNalozi
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonIzlaz;
			this.ClientSize = new System.Drawing.Size(576, 336);
			this.Controls.Add(this.dataGrid1);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.textBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.button3);
			this.Controls.Add(this.buttonIzlaz);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = global::Osiguranje.Properties.Resources.dalnelor;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmNalozi";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Korisnički nalozi";
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#region Private Metode

		/// <summary>
		/// Reloads the accounts and moves to the one with the given id (null: the first).
		/// </summary>
		private void UcitavanjeNaloga(object idKorisnik)
		{
			// The LEFT JOIN keeps accounts that have no F_OVLASCENJA row, with OVLASTI then null;
			// ORDER BY NAZIV is the order the grid shows.
			korisnici = DbSelect.Select("SELECT K.KORISNICI, K.NAZIV, K.LOZINKA, K.OVLASCENJA, O.OVLASTI " +
				"FROM F_KORISNICI K LEFT JOIN F_OVLASCENJA O ON K.OVLASCENJA = O.OVLASCENJA ORDER BY K.NAZIV", "Korisnici");
			dataGrid1.SetDataBinding(korisnici, "");
			// Ids are compared as text, so the key taken back from the saved entity matches the
			// row's key even if their types differ.
			foreach(DataRowView red in korisnici.DefaultView)
				if(idKorisnik != null && red["KORISNICI"].ToString() == idKorisnik.ToString())
					Selekcija.DataGrid(dataGrid1, red, "KORISNICI");
			// Runs after binding so the fields follow whichever row is now current.
			PrikazNaloga();
		}

		private DataRowView TekuciNalog()
		{
			// The current row comes from the form's BindingContext for the grid's source, so it is
			// the row the grid shows as selected, not a position in korisnici.
			return (DataRowView)this.BindingContext[dataGrid1.DataSource, dataGrid1.DataMember].Current;
		}

		/// <summary>
		/// Shows the chosen account in the fields; change and delete need a chosen account.
		/// </summary>
		private void PrikazNaloga()
		{
			// With no accounts, change and delete are disabled and the fields keep their previous
			// text.
			button2.Enabled = button3.Enabled = korisnici.Rows.Count > 0;
			if(korisnici.Rows.Count == 0)
				return;
			DataRowView red = TekuciNalog();
			textBox1.Text = red["NAZIV"].ToString();
			textBox2.Text = red["LOZINKA"].ToString();
			Ovlascenja ovlascenja = new Ovlascenja();
			ovlascenja.analizirajOvlascenja(red["OVLASTI"].ToString());
			checkBox1.Checked = ovlascenja.podaciOvlascenja.praviKorisnickeNaloge;
			checkBox2.Checked = ovlascenja.podaciOvlascenja.PraviUnosiDokumentaTacnost;
			checkBox3.Checked = ovlascenja.podaciOvlascenja.Sifriranje;
			checkBox4.Checked = ovlascenja.podaciOvlascenja.PraviPoliseAneksePolisa;
			checkBox5.Checked = ovlascenja.podaciOvlascenja.ObradaStetaLikvidacije;
			checkBox6.Checked = ovlascenja.podaciOvlascenja.GostUpremijskom;
		}

		/// <summary>
		/// Writes the fields as a new account (izmena false) or over the chosen one, together with
		/// its rights row, in one transaction.
		/// </summary>
		private void Upis(bool izmena)
		{
			// Only the name is required; the password may be empty.
			if(textBox1.Text.Trim() == "")
			{
				MessageBox.Show("Nedostaje korisničko ime!", "Nepotpun unos");
				textBox1.Focus();
				return;
			}
			Korisnik korisnik = new Korisnik();
			OvlascenjaKorisnika ovlasti = new OvlascenjaKorisnika();
			// A new account always inserts its rights row; on change, a rights row that cannot be
			// loaded (an account listed with no rights) is inserted instead of updated.
			bool noveOvlasti = true;
			if(izmena)
			{
				DataRowView red = TekuciNalog();
				korisnik.SetValue("KORISNICI", red["KORISNICI"]);
				korisnik.Load();
				ovlasti.SetValue("OVLASCENJA", red["OVLASCENJA"]);
				noveOvlasti = !ovlasti.Load();
			}
			string prava = "";
			// One character per box in this order, e.g. only the second and sixth box ticked gives
			// "010001".
			foreach(CheckBox pravo in new CheckBox[]{checkBox1, checkBox2, checkBox3, checkBox4, checkBox5, checkBox6})
				prava += pravo.Checked ? "1" : "0";
			ovlasti.SetValue("OVLASTI", prava);
			korisnik.SetValue("NAZIV", textBox1.Text.Trim());
			// The name is trimmed, the password is stored exactly as typed.
			korisnik.SetValue("LOZINKA", textBox2.Text);
			try
			{
				DbConnection.BeginTransaction();
				// The account takes the rights key as it stands after this Save, so the rights row
				// has to be written first.
				bool uspeh = ovlasti.Save(noveOvlasti);
				korisnik.SetValue("OVLASCENJA", ovlasti.GetValue("OVLASCENJA"));
				// If the rights row fails, the account is not saved at all; the rollback also
				// undoes a rights row already written.
				if(!uspeh || !korisnik.Save(!izmena))
				{
					DbConnection.RollbackTransaction();
					MessageBox.Show("Neuspešan upis korisničkog naloga u bazu!", "Greška");
					return;
				}
				DbConnection.CommitTransaction();
			}
			catch(MySql.Data.MySqlClient.MySqlException me)
			{
				DbConnection.RollbackTransaction();
				// MySQL error 1062 is a duplicate key: it is shown as an integrity message, while
				// any other MySQL error is rethrown after the rollback.
				if(me.Number != 1062)
					throw;
				Poruka.MySqlPovredaIntegriteta("korisnički nalog '" + textBox1.Text.Trim() + "'", izmena);
				return;
			}
			// Reloads and selects the saved account, new or changed.
			UcitavanjeNaloga(korisnik.GetValue("KORISNICI"));
		}

		#endregion

		#region Dugmici

		private void button1_Click(object sender, System.EventArgs e)
		{
			Upis(false);
		}

		private void button2_Click(object sender, System.EventArgs e)
		{
			Upis(true);
		}

		private void button3_Click(object sender, System.EventArgs e)
		{
			// The button is enabled only while accounts exist, so a current row is there.
			DataRowView red = TekuciNalog();
			if(Razno.OdlukaDaNe("korisnički nalog '" + red["NAZIV"] + "'", "") != DialogResult.Yes)
				return;
			Korisnik korisnik = new Korisnik();
			korisnik.SetValue("KORISNICI", red["KORISNICI"]);
			OvlascenjaKorisnika ovlasti = new OvlascenjaKorisnika();
			ovlasti.SetValue("OVLASCENJA", red["OVLASCENJA"]);
			// The account is deleted first; its rights row is deleted only when it has a key, and
			// the commit needs every delete to succeed.
			DbConnection.BeginTransaction();
			// Delete reports its own failure (Razno.NemoguceBrisanje).
			if(korisnik.Delete() && (ovlasti.IsNullValue("OVLASCENJA") || ovlasti.Delete()))
				DbConnection.CommitTransaction();
			else
				DbConnection.RollbackTransaction();
			// Reloads even after a rollback, returning the selection to the first account.
			UcitavanjeNaloga(null);
		}

		#endregion

		#region Events

		private void dataGrid1_CurrentCellChanged(object sender, System.EventArgs e)
		{
			// Every cell move rewrites the fields, so unsaved edits to the previous account are
			// lost.
			PrikazNaloga();
		}

		#endregion
	}
}
