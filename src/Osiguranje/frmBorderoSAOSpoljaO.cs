/*
 * Lists received SAO bordereau items dated within a period and opens the premium calculation and
 * transferable premium forms from it. The constructor prepares empty lists and a default period.
 * The caller must then call postaviPodatke, which reloads rows from the database into the parallel
 * lists of podaciBorderoi and from there into the list view. Changing either end of the period
 * goes through frmIzborDatuma and reloads. The premium calculation receives podaciBorderoi by
 * reference, together with the current period.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using DBPersistance;

namespace Osiguranje
{
	/// <summary>
	/// Pregled stavki primljenih (spoljnih) borderoa SAO za period, odakle se otvaraju obračun
	/// primljene premije za taj period i prenosna premija na dan.
	/// </summary>
	public class frmBorderoSAOSpoljaO : System.Windows.Forms.Form
	{
		/// <summary>
		/// Stavke borderoa kao paralelne liste: isti indeks u svim listama je jedan red. Iznosi su
		/// stringovi sa tačkom kao decimalnim separatorom.
		/// </summary>
		public struct PodaciBorderoi
		{
			/// <summary>
			/// Row ids from BORDERODOKSPOLJA, boxed as int; rBr keeps the ordinal as a string.
			/// </summary>
			public ArrayList id;
			public ArrayList rBr;
			public ArrayList oznaka;
			public ArrayList datum;
			public ArrayList sifraNazivPartner;
			public ArrayList oznakaPolisa;
			public ArrayList periodPoc;
			public ArrayList periodKraj;
			public ArrayList idVrstaOsiguranja;
			public ArrayList sifraVrstaOsiguranja;
			public ArrayList nazivVrstaOsiguranja;
			public ArrayList sifraNazivVrstaOsiguranja;
			public ArrayList brutoPremija;
			public ArrayList tehnickiDeo;
			public ArrayList rezijskiDodatak;

			/// <summary>
			/// Daje nove prazne liste; već otvoren obračun zadržava stare.
			/// </summary>
			public void isprazniStr()
			{
				// Must run on the field itself, as in podaciBorderoi.isprazniStr(). On a copy of
				// the struct, only the copy would get the new lists and the field would keep the
				// old ones.
				id = new ArrayList();
				rBr = new ArrayList();
				oznaka = new ArrayList();
				datum = new ArrayList();
				sifraNazivPartner = new ArrayList();
				oznakaPolisa = new ArrayList();
				periodPoc = new ArrayList();
				periodKraj = new ArrayList();
				idVrstaOsiguranja = new ArrayList();
				sifraVrstaOsiguranja = new ArrayList();
				nazivVrstaOsiguranja = new ArrayList();
				sifraNazivVrstaOsiguranja = new ArrayList();
				brutoPremija = new ArrayList();
				tehnickiDeo = new ArrayList();
				rezijskiDodatak = new ArrayList();
			}

			/// <summary>
			/// Appends one value to every list, so all lists keep the same length. isprazniStr must
			/// have run first, or the lists are null. The int and DateTime casts throw
			/// InvalidCastException if those columns hold DBNull.
			/// </summary>
			public void popuniStr(DataRow dr)
			{
				id.Add((int) dr["BORDERODOKSPOLJA"]);
				rBr.Add(dr["REDNIBROJ"].ToString());
				oznaka.Add(dr["OZNAKA"].ToString());
				datum.Add(Razno.KonvertujDatumKlotUstring((DateTime) dr["DATUM"]));
				// Partner is shown as code in brackets, then name: code 105 and name Naziv give
				// "[105] Naziv".
				sifraNazivPartner.Add("[" + dr["SIFRAPARTNER"] + "] " + dr["NAZIVPARTNER"]);
				oznakaPolisa.Add(dr["POLISABROJ"].ToString());
				periodPoc.Add(Razno.KonvertujDatumKlotUstring((DateTime) dr["PERIODPOC"]));
				periodKraj.Add(Razno.KonvertujDatumKlotUstring((DateTime) dr["PERIODKRAJ"]));
				idVrstaOsiguranja.Add((int) dr["OSIGURANJE"]);
				sifraVrstaOsiguranja.Add(dr["SIFRAOSIGURANJE"].ToString());
				nazivVrstaOsiguranja.Add(dr["NAZIVOSIGURANJE"].ToString());
				sifraNazivVrstaOsiguranja.Add("[" + dr["SIFRAOSIGURANJE"] + "] " + dr["NAZIVOSIGURANJE"]);
				brutoPremija.Add(Razno.usaglasiDecSeparator(dr["BRUTOPREMIJA"].ToString()));
				tehnickiDeo.Add(Razno.usaglasiDecSeparator(dr["TEHNICKIDEO"].ToString()));
				rezijskiDodatak.Add(Razno.usaglasiDecSeparator(dr["REZIJSKIDODATAK"].ToString()));
			}
		}
		/// <summary>
		/// Holds only list references, so a copy of this struct shares the same lists.
		/// </summary>
		public PodaciBorderoi podaciBorderoi;
		/// <summary>
		/// Current period as two date strings; promenaPerioda parses them and writes them back.
		/// </summary>
		public frmObracunPremijaPrimljenSAO.PodaciPeriod podaciPeriod;

		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.TextBox textBox2;
		private System.Windows.Forms.Button button6;
		private System.Windows.Forms.Button button7;
		private System.Windows.Forms.ListView listView1;
		private System.Windows.Forms.ColumnHeader columnHeader11;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader7;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.ColumnHeader columnHeader5;
		private System.Windows.Forms.ColumnHeader columnHeader6;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader8;
		private System.Windows.Forms.ColumnHeader columnHeader9;
		private System.Windows.Forms.ColumnHeader columnHeader10;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Button button3;

		/// <summary>
		/// Podrazumevani period je od 01.01. tekuće godine do danas.
		/// </summary>
		public frmBorderoSAOSpoljaO()
		{
			InitializeComponent();
			// Creates the lists before any load, so popuniStr and the calculation form never
			// receive null lists.
			podaciBorderoi.isprazniStr();
			DateTime danas = DateTime.Today;
			podaciPeriod = new frmObracunPremijaPrimljenSAO.PodaciPeriod(
				Razno.KonvertujDatumKlotUstring(new DateTime(danas.Year, 1, 1)), Razno.KonvertujDatumKlotUstring(danas));
		}

		public void postaviPodatke()
		{
			// Period texts are shown before the query, so they update even when the query returns
			// nothing.
			textBox1.Text = podaciPeriod.datumPoc;
			textBox2.Text = podaciPeriod.datumKraj;
			// View and lists are emptied together, so a reload never appends to the earlier
			// result.
			listView1.Items.Clear();
			podaciBorderoi.isprazniStr();

			// The WHERE join keeps only items whose partner and insurance type both exist. Both
			// period ends are inclusive, and rows come ordered by REDNIBROJ.
			string upit = "SELECT A.REDNIBROJ,A.BORDERODOKSPOLJA,A.OZNAKA,A.DATUM,A.PARTNER,B.NAZIV AS NAZIVPARTNER,B.SIFRA AS SIFRAPARTNER," +
				"A.POLISABROJ,A.PERIODPOC,A.PERIODKRAJ,A.OSIGURANJE,C.NAZIV AS NAZIVOSIGURANJE,C.SIFRANBS AS SIFRAOSIGURANJE," +
				"A.BRUTOPREMIJA,A.TEHNICKIDEO,A.REZIJSKIDODATAK" +
				" FROM O_BORDERODOKSPOLJA A,PARTNER B,O_OSIGURANJE C" +
				" WHERE B.PARTNER = A.PARTNER AND C.OSIGURANJE = A.OSIGURANJE" +
				" AND A.DATUM >= @p0 AND A.DATUM <= @p1" +
				" ORDER BY A.REDNIBROJ";
			DataTable dt = DbSelect.Select(upit, "", Razno.KonvertujDatumStrZaBazu(podaciPeriod.datumPoc), Razno.KonvertujDatumStrZaBazu(podaciPeriod.datumKraj));
			// A null table leaves the view and lists empty, since both were cleared above.
			if (dt == null)
			{
				return;
			}
			foreach (DataRow dr in dt.Rows)
			{
				podaciBorderoi.popuniStr(dr);
			}

			// Item i of the view matches index i of every list, because both are filled in the
			// same order. Subitems must follow the column order: ordinal, number, date, insurance
			// code, policy, period start and end, partner, then the three amounts formatted by
			// Razno.konvertujBrojUnovac.
			for (int i = 0; i < podaciBorderoi.id.Count; i++)
			{
				ListViewItem red = new ListViewItem(podaciBorderoi.rBr[i].ToString());
				red.SubItems.Add(podaciBorderoi.oznaka[i].ToString());
				red.SubItems.Add(podaciBorderoi.datum[i].ToString());
				red.SubItems.Add(podaciBorderoi.sifraVrstaOsiguranja[i].ToString());
				red.SubItems.Add(podaciBorderoi.oznakaPolisa[i].ToString());
				red.SubItems.Add(podaciBorderoi.periodPoc[i].ToString());
				red.SubItems.Add(podaciBorderoi.periodKraj[i].ToString());
				red.SubItems.Add(podaciBorderoi.sifraNazivPartner[i].ToString());
				red.SubItems.Add(Razno.konvertujBrojUnovac(podaciBorderoi.brutoPremija[i].ToString()));
				red.SubItems.Add(Razno.konvertujBrojUnovac(podaciBorderoi.tehnickiDeo[i].ToString()));
				red.SubItems.Add(Razno.konvertujBrojUnovac(podaciBorderoi.rezijskiDodatak[i].ToString()));
				listView1.Items.Add(red);
			}
		}

		/// <summary>
		/// Bira početak (poc) ili kraj perioda; početak ne sme biti posle kraja.
		/// </summary>
		private void promenaPerioda(bool poc)
		{
			// The stored strings are parsed back with DateTime.Parse under the current culture,
			// which must read the format they were written in.
			DateTime datPoc = DateTime.Parse(podaciPeriod.datumPoc).Date;
			DateTime datKraj = DateTime.Parse(podaciPeriod.datumKraj).Date;
			// The calendar opens on the end being changed.
			frmIzborDatuma izborDat = new frmIzborDatuma(poc ? datPoc : datKraj);
			// Cancel leaves both the period and the list as they are.
			if (izborDat.ShowDialog() != DialogResult.OK)
			{
				return;
			}
			// The comparisons are strict, so start and end may fall on the same day. With the end
			// on the 10th, choosing the 11th as start is refused and the 10th is accepted.
			if ((poc && izborDat.datumIzbor > datKraj) || (!poc && izborDat.datumIzbor < datPoc))
			{
				Razno.GreskaGenericka("Početni datum ne može biti\r\nposle krajnjeg !?\r\n\r\nNemoguće postavljanje datuma !!!");
				return;
			}
			if (poc)
			{
				podaciPeriod.datumPoc = Razno.KonvertujDatumKlotUstring(izborDat.datumIzbor);
			}
			else
			{
				podaciPeriod.datumKraj = Razno.KonvertujDatumKlotUstring(izborDat.datumIzbor);
			}
			// Every accepted change reloads the list for the new period.
			postaviPodatke();
		}

		private void Button6Click(object sender, System.EventArgs e)
		{
			promenaPerioda(true);
		}

		private void Button7Click(object sender, System.EventArgs e)
		{
			promenaPerioda(false);
		}

		private void Button1Click(object sender, System.EventArgs e)
		{
			// The lists are passed by reference, and the period is set before the new form's
			// postaviPodatke is called.
			frmObracunPremijaPrimljenSAO frmNovi = new frmObracunPremijaPrimljenSAO(ref podaciBorderoi);
			frmNovi.podaciPeriod = podaciPeriod;
			frmNovi.postaviPodatke();
			frmNovi.ShowDialog();
		}

		private void Button2Click(object sender, System.EventArgs e)
		{
			// Unlike Button1Click, this passes neither the period nor the lists to the new form.
			frmPrenosnaPremijaPrimljenSAO frmNovi = new frmPrenosnaPremijaPrimljenSAO();
			frmNovi.postaviPodatke();
			frmNovi.ShowDialog();
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Column order here fixes the subitem order that postaviPodatke must follow. button3 is
		/// the cancel button, so Esc closes the form.
		/// </summary>
		private void InitializeComponent()
		{
			this.label3 = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.textBox2 = new System.Windows.Forms.TextBox();
			this.button6 = new System.Windows.Forms.Button();
			this.button7 = new System.Windows.Forms.Button();
			this.listView1 = new System.Windows.Forms.ListView();
			this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
			this.button1 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.button3 = new System.Windows.Forms.Button();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(22, 10);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(59, 18);
			this.label3.TabIndex = 1;
			this.label3.Text = "za period:";
			// 
			// panel1
			// 
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.textBox1);
			this.panel1.Controls.Add(this.textBox2);
			this.panel1.Controls.Add(this.button6);
			this.panel1.Controls.Add(this.button7);
			this.panel1.Location = new System.Drawing.Point(12, 28);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(212, 62);
			this.panel1.TabIndex = 0;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(66, 18);
			this.label1.Text = "počev od:";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 33);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(66, 18);
			this.label2.Text = "zaključno sa:";
			// 
			// textBox1
			// 
			this.textBox1.BackColor = System.Drawing.Color.White;
			this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBox1.Location = new System.Drawing.Point(77, 7);
			this.textBox1.Name = "textBox1";
			this.textBox1.ReadOnly = true;
			this.textBox1.Size = new System.Drawing.Size(88, 20);
			this.textBox1.TabIndex = 1;
			// 
			// textBox2
			// 
			this.textBox2.BackColor = System.Drawing.Color.White;
			this.textBox2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBox2.Location = new System.Drawing.Point(77, 31);
			this.textBox2.Name = "textBox2";
			this.textBox2.ReadOnly = true;
			this.textBox2.Size = new System.Drawing.Size(88, 20);
			this.textBox2.TabIndex = 3;
			// 
			// button6
			// 
			this.button6.Location = new System.Drawing.Point(171, 6);
			this.button6.Name = "button6";
			this.button6.Size = new System.Drawing.Size(30, 22);
			this.button6.TabIndex = 2;
			this.button6.Text = "...";
			this.button6.Click += new System.EventHandler(this.Button6Click);
			// 
			// button7
			// 
			this.button7.Location = new System.Drawing.Point(171, 30);
			this.button7.Name = "button7";
			this.button7.Size = new System.Drawing.Size(30, 22);
			this.button7.TabIndex = 4;
			this.button7.Text = "...";
			this.button7.Click += new System.EventHandler(this.Button7Click);
			// 
			// listView1
			// 
			this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.columnHeader11,
				this.columnHeader1,
				this.columnHeader2,
				this.columnHeader7,
				this.columnHeader4,
				this.columnHeader5,
				this.columnHeader6,
				this.columnHeader3,
				this.columnHeader8,
				this.columnHeader9,
				this.columnHeader10});
			this.listView1.FullRowSelect = true;
			this.listView1.GridLines = true;
			this.listView1.HideSelection = false;
			this.listView1.Location = new System.Drawing.Point(13, 100);
			this.listView1.MultiSelect = false;
			this.listView1.Name = "listView1";
			this.listView1.Size = new System.Drawing.Size(993, 532);
			this.listView1.TabIndex = 5;
			this.listView1.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader11
			// 
			this.columnHeader11.Text = "R. Br.";
			this.columnHeader11.Width = 50;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Broj";
			this.columnHeader1.Width = 90;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Datum";
			this.columnHeader2.Width = 73;
			// 
			// columnHeader7
			// 
			this.columnHeader7.Text = "Vrsta osiguranja";
			this.columnHeader7.Width = 100;
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "Polisa";
			this.columnHeader4.Width = 100;
			// 
			// columnHeader5
			// 
			this.columnHeader5.Text = "počev od";
			this.columnHeader5.Width = 73;
			// 
			// columnHeader6
			// 
			this.columnHeader6.Text = "zaklj. sa";
			this.columnHeader6.Width = 73;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "Partner";
			this.columnHeader3.Width = 110;
			// 
			// columnHeader8
			// 
			this.columnHeader8.Text = "Bruto premija";
			this.columnHeader8.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeader8.Width = 100;
			// 
			// columnHeader9
			// 
			this.columnHeader9.Text = "Tehnički deo";
			this.columnHeader9.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeader9.Width = 100;
			// 
			// columnHeader10
			// 
			this.columnHeader10.Text = "Režijski deo";
			this.columnHeader10.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeader10.Width = 100;
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(12, 643);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(150, 23);
			this.button1.TabIndex = 6;
			this.button1.Text = "Obračun premije...";
			this.button1.Click += new System.EventHandler(this.Button1Click);
			// 
			// button2
			// 
			this.button2.Location = new System.Drawing.Point(172, 643);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(150, 23);
			this.button2.TabIndex = 7;
			this.button2.Text = "Prenosna premija...";
			this.button2.Click += new System.EventHandler(this.Button2Click);
			// 
			// button3
			// 
			this.button3.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button3.Location = new System.Drawing.Point(906, 643);
			this.button3.Name = "button3";
			this.button3.Size = new System.Drawing.Size(100, 23);
			this.button3.TabIndex = 8;
			this.button3.Text = "Izlaz";
			// 
			// frmBorderoSAOSpoljaO
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.button3;
			this.ClientSize = new System.Drawing.Size(1018, 678);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.listView1);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.button3);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = global::Osiguranje.Properties.Resources.dalnelor;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmBorderoSAOSpoljaO";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Pregled borderoa SAO (spoljnih)";
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
