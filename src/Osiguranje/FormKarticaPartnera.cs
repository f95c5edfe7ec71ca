/*
 * Builds a partner's ledger card from four queries that PrikazKartice.PopunitiListu merges. The
 * premium side holds invoices and their payments; the claims side holds compensations and their
 * payouts. Document queries take base plus VAT of the partner's non-cancelled documents of one
 * kind. Payment queries take statement items linked to such documents through
 * o_DokumentStavkaVeza. Upit wraps each query with the partner id and the names of the id, number,
 * date and amount columns.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace Osiguranje
{
	/// <summary>
	/// Kartica partnera po datumu: fakture i njihova naplata (premija), naknade štete i njihova
	/// isplata (štete), sa saldom za svaku stranu.
	/// </summary>
	public class FormKarticaPartnera : System.Windows.Forms.Form
	{
		private System.Windows.Forms.DataGrid dataGrid1;
		private System.Windows.Forms.DataGridTableStyle dataGridTableStyle1;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn1;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn2;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn3;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn4;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn5;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn6;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn7;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn8;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn9;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button button1;
		private int id;

		/// <summary>
		/// partner: the row chosen in FormPartner (columns Partner and Naziv).
		/// </summary>
		public FormKarticaPartnera(DataRowView partner)
		{
			InitializeComponent();
			Text = "Kartica partnera [" + partner["Naziv"] + "]";
			id = (int)partner["Partner"];
			// The kind id is appended to each shared prefix, which is why both prefixes end with
			// DokumentVrsta = .
			string dokumenti = "SELECT D.Dokument, D.Broj, D.DatumIzdavanja, D.IznosOsnovica+D.IznosPDV AS Iznos FROM o_Dokument D" +
				" WHERE D.Storniran = FALSE AND D.Partner = @p0 AND D.DokumentVrsta = ";
			// Statement items that close the partner's documents, as in Dokument.NaplacenoPoPolisi.
			string placanja = "SELECT D.Dokument, D.Broj, D.DatumIzdavanja, DSV.Iznos FROM f_DokumentVrsta DV, o_Dokument D, o_DokumentStavka DS," +
				" o_DokumentStavkaVeza DSV, o_Dokument DD WHERE DV.DokumentVrsta = D.DokumentVrsta AND D.Dokument = DS.Dokument" +
				" AND DS.DokumentStavka = DSV.DokumentStavka AND DSV.Dokument = DD.Dokument AND D.Storniran = FALSE AND DV.Izvod = TRUE" +
				" AND DD.Partner = @p0 AND DD.DokumentVrsta = ";
			// Side 0 holds invoices and their payments, side 1 compensations and payouts; ulaz is
			// true for the charged document and false for its payment.
			DataTable kartica = PrikazKartice.PopunitiListu(new SqlUpit[] {
				Upit("Faktura", dokumenti + (int)DokumentVrstaDEF.dvFaktura, 0, true),
				Upit("Naplata", placanja + (int)DokumentVrstaDEF.dvFaktura, 0, false),
				Upit("Naknada štete", dokumenti + (int)DokumentVrstaDEF.dvNaknadaStete, 1, true),
				Upit("Isplata štete", placanja + (int)DokumentVrstaDEF.dvNaknadaStete, 1, false) });
			// Mono's read-only DataGrid fails on focus over an empty view that allows new rows.
			kartica.DefaultView.AllowNew = false;
			dataGrid1.DataSource = kartica;
		}

		private SqlUpit Upit(string dokument, string sql, int strana, bool ulaz)
		{
			SqlUpit upit = new SqlUpit();
			upit.upit = sql;
			// The partner id is the single @p0 value in every query, so id must be set before Upit
			// is called.
			upit.vrednosti = new object[] { id };
			upit.idDok = "Dokument";
			upit.brojDok = "Broj";
			upit.datum = "DatumIzdavanja";
			upit.dokument = dokument;
			upit.ulaz = ulaz;
			// Only the chosen side's slot names the amount column; the other slot stays as SqlUpit
			// sets it.
			upit.polja[strana] = "Iznos";
			return upit;
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.dataGrid1 = new System.Windows.Forms.DataGrid();
			this.dataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
			this.dataGridTextBoxColumn1 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn2 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn3 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn4 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn5 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn6 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn7 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn8 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn9 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.panel1 = new System.Windows.Forms.Panel();
			this.button1 = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// dataGrid1
			// 
			this.dataGrid1.DataMember = "";
			this.dataGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGrid1.Name = "dataGrid1";
			this.dataGrid1.ReadOnly = true;
			this.dataGrid1.TabIndex = 0;
			this.dataGrid1.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
				this.dataGridTableStyle1});
			// 
			// dataGridTableStyle1
			// 
			this.dataGridTableStyle1.DataGrid = this.dataGrid1;
			this.dataGridTableStyle1.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
				this.dataGridTextBoxColumn1,
				this.dataGridTextBoxColumn2,
				this.dataGridTextBoxColumn3,
				this.dataGridTextBoxColumn4,
				this.dataGridTextBoxColumn5,
				this.dataGridTextBoxColumn6,
				this.dataGridTextBoxColumn7,
				this.dataGridTextBoxColumn8,
				this.dataGridTextBoxColumn9});
			this.dataGridTableStyle1.MappingName = "Kartica";
			this.dataGridTableStyle1.ReadOnly = true;
			// 
			// dataGridTextBoxColumn1
			// 
			this.dataGridTextBoxColumn1.HeaderText = "Dokument";
			this.dataGridTextBoxColumn1.MappingName = "dokument";
			this.dataGridTextBoxColumn1.Width = 110;
			// 
			// dataGridTextBoxColumn2
			// 
			this.dataGridTextBoxColumn2.HeaderText = "Broj";
			this.dataGridTextBoxColumn2.MappingName = "broj";
			this.dataGridTextBoxColumn2.Width = 90;
			// 
			// dataGridTextBoxColumn3
			// 
			this.dataGridTextBoxColumn3.Format = "d";
			this.dataGridTextBoxColumn3.HeaderText = "Datum";
			this.dataGridTextBoxColumn3.MappingName = "datum";
			this.dataGridTextBoxColumn3.Width = 75;
			// 
			// dataGridTextBoxColumn4
			// 
			this.dataGridTextBoxColumn4.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
			this.dataGridTextBoxColumn4.HeaderText = "Fakturisano";
			this.dataGridTextBoxColumn4.NullText = "";
			this.dataGridTextBoxColumn4.MappingName = "ulaz1";
			this.dataGridTextBoxColumn4.Width = 90;
			// 
			// dataGridTextBoxColumn5
			// 
			this.dataGridTextBoxColumn5.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
			this.dataGridTextBoxColumn5.HeaderText = "Naplaćeno";
			this.dataGridTextBoxColumn5.NullText = "";
			this.dataGridTextBoxColumn5.MappingName = "izlaz1";
			this.dataGridTextBoxColumn5.Width = 90;
			// 
			// dataGridTextBoxColumn6
			// 
			this.dataGridTextBoxColumn6.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
			this.dataGridTextBoxColumn6.HeaderText = "Saldo premije";
			this.dataGridTextBoxColumn6.NullText = "";
			this.dataGridTextBoxColumn6.MappingName = "saldo1";
			this.dataGridTextBoxColumn6.Width = 90;
			// 
			// dataGridTextBoxColumn7
			// 
			this.dataGridTextBoxColumn7.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
			this.dataGridTextBoxColumn7.HeaderText = "Likvidirano";
			this.dataGridTextBoxColumn7.NullText = "";
			this.dataGridTextBoxColumn7.MappingName = "ulaz2";
			this.dataGridTextBoxColumn7.Width = 90;
			// 
			// dataGridTextBoxColumn8
			// 
			this.dataGridTextBoxColumn8.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
			this.dataGridTextBoxColumn8.HeaderText = "Isplaćeno";
			this.dataGridTextBoxColumn8.NullText = "";
			this.dataGridTextBoxColumn8.MappingName = "izlaz2";
			this.dataGridTextBoxColumn8.Width = 90;
			// 
			// dataGridTextBoxColumn9
			// 
			this.dataGridTextBoxColumn9.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
			this.dataGridTextBoxColumn9.HeaderText = "Saldo štete";
			this.dataGridTextBoxColumn9.NullText = "";
			this.dataGridTextBoxColumn9.MappingName = "saldo2";
			this.dataGridTextBoxColumn9.Width = 90;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.button1);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(840, 40);
			this.panel1.TabIndex = 1;
			// 
			// button1
			// 
			this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.button1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button1.Location = new System.Drawing.Point(740, 8);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(88, 24);
			this.button1.TabIndex = 0;
			this.button1.Text = "Izlaz";
			// 
			// FormKarticaPartnera
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.button1;
			this.ClientSize = new System.Drawing.Size(840, 480);
			this.Controls.Add(this.dataGrid1);
			this.Controls.Add(this.panel1);
			this.Icon = global::Osiguranje.Properties.Resources.dalnelor;
			this.Name = "FormKarticaPartnera";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
