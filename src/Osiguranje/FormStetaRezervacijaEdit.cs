/*
 * Edits a claims reserve: the constructor loads the document or numbers a new one, fills the claim
 * combo, and reads the document's items into an in-memory table bound to the grid. Adding and
 * removing items only change that table and refresh the total label, so nothing reaches the
 * database before confirmation. On confirmation the header is filled from the controls, the
 * document is saved, all its stored items are deleted, and every remaining row is inserted again,
 * all in one transaction. The transaction is rolled back if any step returns false or throws. In
 * view-only mode only the exit button and the grid stay enabled.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DBPersistance;

namespace Osiguranje
{
	/// <summary>
	/// A claims reserve: an o_Dokument of kind 23 whose items reserve an amount for a claim, as
	/// material or non-material damage. An item's Osiguranje is the parent type of the claim's
	/// tariff (the tariff itself when it has none), as the reserve print groups them.
	/// </summary>
	public class FormStetaRezervacijaEdit : System.Windows.Forms.Form
	{
		public Dokument dokument = new Dokument();

		/// <summary>
		/// True when editing an existing document: the constructor then loads it instead of
		/// numbering a new one, and Save is called with !izmena, so only a new document is
		/// inserted.
		/// </summary>
		private bool izmena;
		private DataTable rezervacije;
		/// <summary>
		/// Reserve items being edited; the Vrsta and BrojStete columns exist only for display and
		/// are not saved.
		/// </summary>
		private DataTable stavke;
		private Kombo komSteta;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label lblUkupno;
		private System.Windows.Forms.TextBox txtBroj;
		private System.Windows.Forms.DateTimePicker dtpDatum;
		private System.Windows.Forms.ComboBox cmbSteta;
		private System.Windows.Forms.CheckBox chkMaterijalna;
		private System.Windows.Forms.TextBox txtIznos;
		private System.Windows.Forms.Button buttonDodaj;
		private System.Windows.Forms.Button buttonUkloni;
		private System.Windows.Forms.DataGrid dataGrid1;
		private System.Windows.Forms.DataGridTableStyle dataGridTableStyle1;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn1;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn2;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn3;
		private System.Windows.Forms.Button buttonPotvrda;
		private System.Windows.Forms.Button buttonIzlaz;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// table is the reserves list of FormStetaRezervacija.
		/// </summary>
		public FormStetaRezervacijaEdit(bool izmena, bool pregled, int dokument, DataTable table)
		{
			InitializeComponent();
			this.izmena = izmena;
			this.rezervacije = table;
			komSteta = new Kombo(cmbSteta, "o_Steta", "Steta", null, false, "");
			// Only claims that are neither archived nor reversed can be chosen. Tekst is the claim
			// number shown in the combo, built with the same expression the items query uses for
			// BrojStete, so added rows look like loaded ones.
			komSteta.PopunitiKombo("SELECT S.Steta, S.Polisa, IFNULL(O.Nad_Osiguranje, O.Osiguranje) AS Osiguranje, " +
				"CAST(CONCAT_WS(' ',CONCAT_WS('',O.OznakaStete,S.Slovo),S.Broj,'/',S.Godina) AS CHAR) AS Tekst " +
				"FROM o_Steta S, o_Osiguranje O WHERE S.Osiguranje = O.Osiguranje AND S.Arhiviran = FALSE AND S.Storniran = FALSE ORDER BY Tekst", "Tekst");
			// The id and the kind must be set before Load or AutoSifra runs on the document.
			this.dokument.SetValue("Dokument", dokument);
			this.dokument.SetValue("DokumentVrsta", (int)DokumentVrstaDEF.dvRezervacijaStete);
			if(izmena)
			{
				this.dokument.Load();
				txtBroj.Text = this.dokument.GetValue("Broj").ToString();
				dtpDatum.Value = (DateTime)this.dokument.GetValue("DatumIzdavanja");
			}
			else
			{
				this.dokument.AutoSifra();
				txtBroj.Text = this.dokument.GetValue("Broj").ToString();
				// The claims book carries over the claims on a document of 31 December.
				dtpDatum.Value = new DateTime(DateTime.Today.Year - 1, 12, 31);
				this.dokument.SetValue("Arhiviran", false);
				this.dokument.SetValue("Storniran", false);
			}
			// Vrsta and BrojStete are computed here for existing items; buttonDodaj_Click fills
			// both columns the same way for new rows.
			stavke = DbSelect.Select("SELECT DS.Steta, DS.Polisa, DS.Osiguranje, DS.Materijalna, DS.IznosOsnovica, " +
				"IF(DS.Materijalna, 'Materijalna', 'Nematerijalna') AS Vrsta, " +
				"CAST(CONCAT_WS(' ',CONCAT_WS('',O.OznakaStete,S.Slovo),S.Broj,'/',S.Godina) AS CHAR) AS BrojStete " +
				"FROM o_DokumentStavka DS, o_Steta S, o_Osiguranje O " +
				"WHERE DS.Steta = S.Steta AND S.Osiguranje = O.Osiguranje AND DS.Dokument = @p0", "Stavke", dokument);
			// Mono's DataGrid fails on focus over an empty view that allows new rows.
			stavke.DefaultView.AllowNew = false;
			dataGrid1.SetDataBinding(stavke.DefaultView, "");
			// Shows the total of the loaded items.
			Sumiranje();
			if(pregled)
				foreach(Control c in Controls)
					c.Enabled = c == buttonIzlaz || c == dataGrid1;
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
			this.lblUkupno = new System.Windows.Forms.Label();
			this.txtBroj = new System.Windows.Forms.TextBox();
			this.dtpDatum = new System.Windows.Forms.DateTimePicker();
			this.cmbSteta = new System.Windows.Forms.ComboBox();
			this.chkMaterijalna = new System.Windows.Forms.CheckBox();
			this.txtIznos = new System.Windows.Forms.TextBox();
			this.buttonDodaj = new System.Windows.Forms.Button();
			this.buttonUkloni = new System.Windows.Forms.Button();
			this.dataGrid1 = new System.Windows.Forms.DataGrid();
			this.dataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
			this.dataGridTextBoxColumn1 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn2 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn3 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.buttonPotvrda = new System.Windows.Forms.Button();
			this.buttonIzlaz = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 19);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(112, 16);
			this.label1.Text = "Broj rezervacije:";
			// 
			// txtBroj
			// 
			this.txtBroj.Location = new System.Drawing.Point(136, 16);
			this.txtBroj.MaxLength = 40;
			this.txtBroj.Name = "txtBroj";
			this.txtBroj.Size = new System.Drawing.Size(144, 20);
			this.txtBroj.TabIndex = 0;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(296, 19);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(112, 16);
			this.label2.Text = "Datum rezervacije:";
			// 
			// dtpDatum
			// 
			this.dtpDatum.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtpDatum.Location = new System.Drawing.Point(408, 16);
			this.dtpDatum.Name = "dtpDatum";
			this.dtpDatum.Size = new System.Drawing.Size(104, 20);
			this.dtpDatum.TabIndex = 1;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(16, 51);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(112, 16);
			this.label3.Text = "Šteta:";
			// 
			// cmbSteta
			// 
			this.cmbSteta.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbSteta.Location = new System.Drawing.Point(136, 48);
			this.cmbSteta.Name = "cmbSteta";
			this.cmbSteta.Size = new System.Drawing.Size(144, 21);
			this.cmbSteta.TabIndex = 2;
			// 
			// chkMaterijalna
			// 
			this.chkMaterijalna.Checked = true;
			this.chkMaterijalna.Location = new System.Drawing.Point(296, 48);
			this.chkMaterijalna.Name = "chkMaterijalna";
			this.chkMaterijalna.Size = new System.Drawing.Size(104, 20);
			this.chkMaterijalna.TabIndex = 3;
			this.chkMaterijalna.Text = "Materijalna";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(16, 83);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(112, 16);
			this.label4.Text = "Rezervisani iznos:";
			// 
			// txtIznos
			// 
			this.txtIznos.Location = new System.Drawing.Point(136, 80);
			this.txtIznos.Name = "txtIznos";
			this.txtIznos.Size = new System.Drawing.Size(144, 20);
			this.txtIznos.TabIndex = 4;
			this.txtIznos.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtIznos.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtIznos_KeyPress);
			// 
			// buttonDodaj
			// 
			this.buttonDodaj.Location = new System.Drawing.Point(296, 76);
			this.buttonDodaj.Name = "buttonDodaj";
			this.buttonDodaj.Size = new System.Drawing.Size(104, 28);
			this.buttonDodaj.TabIndex = 5;
			this.buttonDodaj.Text = "Dodaj";
			this.buttonDodaj.Click += new System.EventHandler(this.buttonDodaj_Click);
			// 
			// buttonUkloni
			// 
			this.buttonUkloni.Location = new System.Drawing.Point(408, 76);
			this.buttonUkloni.Name = "buttonUkloni";
			this.buttonUkloni.Size = new System.Drawing.Size(104, 28);
			this.buttonUkloni.TabIndex = 6;
			this.buttonUkloni.Text = "Ukloni";
			this.buttonUkloni.Click += new System.EventHandler(this.buttonUkloni_Click);
			// 
			// dataGrid1
			// 
			this.dataGrid1.CaptionVisible = false;
			this.dataGrid1.DataMember = "";
			this.dataGrid1.Location = new System.Drawing.Point(16, 112);
			this.dataGrid1.Name = "dataGrid1";
			this.dataGrid1.ReadOnly = true;
			this.dataGrid1.Size = new System.Drawing.Size(496, 192);
			this.dataGrid1.TabIndex = 7;
			this.dataGrid1.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
																							 this.dataGridTableStyle1});
			// 
			// dataGridTableStyle1
			// 
			this.dataGridTableStyle1.DataGrid = this.dataGrid1;
			this.dataGridTableStyle1.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
																											  this.dataGridTextBoxColumn1,
																											  this.dataGridTextBoxColumn2,
																											  this.dataGridTextBoxColumn3});
			this.dataGridTableStyle1.MappingName = "Stavke";
			this.dataGridTableStyle1.ReadOnly = true;
			// 
			// dataGridTextBoxColumn1
			// 
			this.dataGridTextBoxColumn1.HeaderText = "Šteta";
			this.dataGridTextBoxColumn1.MappingName = "BrojStete";
			this.dataGridTextBoxColumn1.NullText = "";
			this.dataGridTextBoxColumn1.Width = 160;
			// 
			// dataGridTextBoxColumn2
			// 
			this.dataGridTextBoxColumn2.HeaderText = "Šteta je";
			this.dataGridTextBoxColumn2.MappingName = "Vrsta";
			this.dataGridTextBoxColumn2.NullText = "";
			this.dataGridTextBoxColumn2.Width = 120;
			// 
			// dataGridTextBoxColumn3
			// 
			this.dataGridTextBoxColumn3.Format = "N2";
			this.dataGridTextBoxColumn3.HeaderText = "Rezervisani iznos";
			this.dataGridTextBoxColumn3.MappingName = "IznosOsnovica";
			this.dataGridTextBoxColumn3.NullText = "";
			this.dataGridTextBoxColumn3.Width = 130;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(296, 315);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(64, 16);
			this.label5.Text = "Ukupno:";
			// 
			// lblUkupno
			// 
			this.lblUkupno.Location = new System.Drawing.Point(360, 315);
			this.lblUkupno.Name = "lblUkupno";
			this.lblUkupno.Size = new System.Drawing.Size(152, 16);
			this.lblUkupno.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// buttonPotvrda
			// 
			this.buttonPotvrda.Location = new System.Drawing.Point(296, 344);
			this.buttonPotvrda.Name = "buttonPotvrda";
			this.buttonPotvrda.Size = new System.Drawing.Size(104, 28);
			this.buttonPotvrda.TabIndex = 8;
			this.buttonPotvrda.Text = "Potvrda";
			this.buttonPotvrda.Click += new System.EventHandler(this.buttonPotvrda_Click);
			// 
			// buttonIzlaz
			// 
			this.buttonIzlaz.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonIzlaz.Location = new System.Drawing.Point(408, 344);
			this.buttonIzlaz.Name = "buttonIzlaz";
			this.buttonIzlaz.Size = new System.Drawing.Size(104, 28);
			this.buttonIzlaz.TabIndex = 9;
			this.buttonIzlaz.Text = "Izlaz";
			// 
			// FormStetaRezervacijaEdit
			// 
			this.CancelButton = this.buttonIzlaz;
			this.ClientSize = new System.Drawing.Size(528, 388);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.txtBroj);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.dtpDatum);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.cmbSteta);
			this.Controls.Add(this.chkMaterijalna);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.txtIznos);
			this.Controls.Add(this.buttonDodaj);
			this.Controls.Add(this.buttonUkloni);
			this.Controls.Add(this.dataGrid1);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.lblUkupno);
			this.Controls.Add(this.buttonPotvrda);
			this.Controls.Add(this.buttonIzlaz);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = global::Osiguranje.Properties.Resources.dalnelor;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormStetaRezervacijaEdit";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Rezervacija šteta";
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		private void Sumiranje()
		{
			// Compute sums only the current rows, so deleted items drop out of the total; with no
			// rows it returns DBNull, which is passed to Format.DbCurrency as is. For example,
			// items of 1000.50 and 250 give 1250.5, shown with 2 decimals.
			object suma = stavke.Compute("SUM(IznosOsnovica)", "");
			lblUkupno.Text = Format.DbCurrency(suma, 2);
		}

		private void txtIznos_KeyPress(object sender, KeyPressEventArgs e)
		{
			// The key is dropped whenever UnosTeksta.Broj returns false for this box; 2 is passed
			// as its decimals argument.
			e.Handled = !UnosTeksta.Broj(txtIznos, e.KeyChar, 2, false);
		}

		private void buttonDodaj_Click(object sender, System.EventArgs e)
		{
			double iznos;
			// A claim must be selected and the amount must parse in the current culture; otherwise
			// the user is told and nothing is added.
			if(cmbSteta.SelectedIndex < 0 || !double.TryParse(txtIznos.Text, out iznos))
			{
				Razno.ObavestenjeGenericko("Izaberite štetu i unesite rezervisani iznos!");
				return;
			}
			// The selected item is a row of the combo query, so it carries the claim, policy,
			// parent type and number text.
			DataRowView steta = (DataRowView)cmbSteta.SelectedItem;
			DataRow red = stavke.NewRow();
			red["Steta"] = steta["Steta"];
			red["Polisa"] = steta["Polisa"];
			// The parent type from the combo query, not the claim's own tariff.
			red["Osiguranje"] = steta["Osiguranje"];
			red["Materijalna"] = chkMaterijalna.Checked;
			red["Vrsta"] = chkMaterijalna.Checked ? "Materijalna" : "Nematerijalna";
			red["IznosOsnovica"] = iznos;
			red["BrojStete"] = steta["Tekst"];
			stavke.Rows.Add(red);
			Selekcija.DataGrid(dataGrid1, null, null);
			txtIznos.Text = "";
			Sumiranje();
		}

		private void buttonUkloni_Click(object sender, System.EventArgs e)
		{
			// Nothing happens when the grid has no current row or the view is empty.
			if(dataGrid1.CurrentRowIndex < 0 || stavke.DefaultView.Count == 0)
				return;
			// Deleting through the view hides the row from the grid, from Compute and from
			// stavke.Select(), so it is neither counted nor saved.
			stavke.DefaultView[dataGrid1.CurrentRowIndex].Delete();
			Sumiranje();
		}

		/// <summary>
		/// The reserve and its items are written in one transaction; the items are written anew.
		/// </summary>
		private void buttonPotvrda_Click(object sender, System.EventArgs e)
		{
			dokument.SetValue("Broj", txtBroj.Text.Trim());
			dokument.SetValue("DatumIzdavanja", dtpDatum.Value.Date);
			dokument.SetValue("Valuta", Razno.idDinar);
			dokument.SetValue("Kurs", 1.0);
			// The header total is parsed back from the label, so it equals the sum shown by
			// Sumiranje.
			dokument.SetValue("IznosOsnovica", double.Parse(lblUkupno.Text));
			dokument.SetValue("IznosPDV", 0.0);
			try
			{
				DbConnection.BeginTransaction();
				// Because of &&, the stored items are deleted only if the document save succeeds;
				// every item is then inserted anew, so edited and removed items leave no old rows
				// behind.
				bool ok = dokument.Save(!izmena) && Dokument.BrisanjeSvihStavki(dokument.GetValue("Dokument").ToString());
				// Select() returns only the current rows and skips those deleted in the grid.
				foreach(DataRow r in stavke.Select())
				{
					DokumentStavka stavka = new DokumentStavka();
					stavka.SetValue("Dokument", dokument.GetValue("Dokument"));
					stavka.SetValue("Steta", r["Steta"]);
					stavka.SetValue("Polisa", r["Polisa"]);
					stavka.SetValue("Osiguranje", r["Osiguranje"]);
					stavka.SetValue("Materijalna", Bool.Parse(r["Materijalna"]));
					stavka.SetValue("Naziv", "Rezervacija štete");
					stavka.SetValue("IznosOsnovica", r["IznosOsnovica"]);
					stavka.SetValue("Porez", Porez.NultaStopa());
					stavka.SetValue("IznosPDV", 0.0);
					stavka.SetValue("StopaPDV", 0.0);
					// Once ok is false, the remaining items are not saved, and the whole
					// transaction is rolled back below.
					ok = ok && stavka.Save(true);
				}
				if(!ok)
				{
					DbConnection.RollbackTransaction();
					MessageBox.Show("Neuspešan unos podataka u bazu!\n", "Greška");
					return;
				}
				DbConnection.CommitTransaction();
				// DialogResult OK closes the dialog only after a successful commit.
				DialogResult = DialogResult.OK;
			}
			catch
			{
				// An exception in any step also undoes the document save and the item deletion.
				DbConnection.RollbackTransaction();
				MessageBox.Show("Neuspešan unos podataka u bazu!\n", "Greška");
			}
		}
	}
}
