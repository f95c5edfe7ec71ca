/*
 * Lists every REO bordero from O_BORDEROREODOK, ordered by date and then id, with its kind and
 * storno flag, and keeps each row's DataRow in the item's Tag. The two calculation buttons pass 1
 * or 3 to otvoriObracun. It first refills podaciBorderoi from the selected rows of the matching
 * kind, then hands that struct by ref to frmObracunPremijeDateREO and shows it modally.
 * postaviPodatke must be called after construction to fill the list. The constructor empties
 * podaciBorderoi so its lists are never null.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using DBPersistance;

namespace Osiguranje
{
	/// <summary>
	/// Pregled borderoa REO. Izabrani borderoi premija se otvaraju u obračunu premije (vrsta 1),
	/// a izabrani borderoi fakultativa u obračunu fakultativa (vrsta 3).
	/// </summary>
	public class frmPregledBorderoREO : System.Windows.Forms.Form
	{
		/// <summary>
		/// Borderoi kao paralelne liste: id i storniran su int, datum je "dd.mm.yyyy".
		/// </summary>
		public struct PodaciBorderoi
		{
			/// <summary>
			/// Index i in id, oznaka, datum and storniran belongs to the same bordero, because
			/// popuniStr always adds to all four together.
			/// </summary>
			public ArrayList id;
			public ArrayList oznaka;
			public ArrayList datum;
			public ArrayList storniran;

			/// <summary>
			/// Replaces the four lists with new empty ones; a default struct has null lists, so
			/// this must run before popuniStr.
			/// </summary>
			public void isprazniStr()
			{
				id = new ArrayList();
				oznaka = new ArrayList();
				datum = new ArrayList();
				storniran = new ArrayList();
			}

			public void popuniStr(DataRow dr)
			{
				// BORDEROREODOK is cast, so it must come back as int. STORNIRAN goes through
				// Convert.ToInt32, so any numeric column type is accepted.
				id.Add((int) dr["BORDEROREODOK"]);
				oznaka.Add(dr["OZNAKA"].ToString());
				datum.Add(Razno.KonvertujDatumKlotUstring((DateTime) dr["DATUM"]));
				storniran.Add(Convert.ToInt32(dr["STORNIRAN"]));
			}
		}
		public PodaciBorderoi podaciBorderoi;

		private System.Windows.Forms.ListView listView1;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Button button3;

		public frmPregledBorderoREO()
		{
			InitializeComponent();
			podaciBorderoi.isprazniStr();
		}

		public void postaviPodatke()
		{
			listView1.Items.Clear();
			// IFNULL turns a missing STORNIRAN or VRSTA into 0, so the Convert.ToInt32 calls below
			// never get DBNull. A null table leaves the list empty.
			DataTable dt = DbSelect.Select("SELECT A.BORDEROREODOK,A.OZNAKA,A.DATUM,IFNULL(A.STORNIRAN,0) AS STORNIRAN,IFNULL(A.VRSTA,0) AS VRSTA" +
				" FROM O_BORDEROREODOK A ORDER BY A.DATUM,A.BORDEROREODOK", "");
			if (dt == null)
			{
				return;
			}
			foreach (DataRow dr in dt.Rows)
			{
				// A VRSTA that matches none of the three Razno ids shows an empty Vrsta column.
				int vrsta = Convert.ToInt32(dr["VRSTA"]);
				string vrstaNaziv = "";
				if (vrsta == Razno.idBorderoREOPremije)
				{
					vrstaNaziv = "Premije";
				}
				else if (vrsta == Razno.idBorderoREOStete)
				{
					vrstaNaziv = "Štete";
				}
				else if (vrsta == Razno.idBorderoREOFakultativi)
				{
					vrstaNaziv = "Fakultativi";
				}
				ListViewItem red = new ListViewItem(dr["OZNAKA"].ToString());
				red.SubItems.Add(Razno.KonvertujDatumKlotUstring((DateTime) dr["DATUM"]));
				red.SubItems.Add(vrstaNaziv);
				red.SubItems.Add(Convert.ToInt32(dr["STORNIRAN"]) == 1 ? "Da" : "");
				// The whole DataRow is kept so izaberiBorderoe can read VRSTA, and popuniStr its
				// columns, without another query.
				red.Tag = dr;
				listView1.Items.Add(red);
			}
		}

		/// <summary>
		/// Puni podaciBorderoi izabranim borderoima vrste koju traži obračun (1 premije, 3
		/// fakultativi).
		/// </summary>
		private void izaberiBorderoe(int vrstaPremijaFakultativ)
		{
			// Any value other than 1 means fakultativi, e.g. 3 from button2. Selected rows of
			// other kinds, such as Štete, are skipped silently, so the result can be empty.
			int vrsta = vrstaPremijaFakultativ == 1 ? Razno.idBorderoREOPremije : Razno.idBorderoREOFakultativi;
			podaciBorderoi.isprazniStr();
			foreach (ListViewItem red in listView1.SelectedItems)
			{
				DataRow dr = (DataRow) red.Tag;
				if (Convert.ToInt32(dr["VRSTA"]) == vrsta)
				{
					podaciBorderoi.popuniStr(dr);
				}
			}
		}

		private void otvoriObracun(int vrstaPremijaFakultativ)
		{
			izaberiBorderoe(vrstaPremijaFakultativ);
			// The struct is passed by ref, so the dialog's constructor gets this form's field
			// itself.
			frmObracunPremijeDateREO frmNovi = new frmObracunPremijeDateREO(ref podaciBorderoi, vrstaPremijaFakultativ);
			frmNovi.postaviPodatke();
			frmNovi.ShowDialog();
		}

		private void Button1Click(object sender, System.EventArgs e)
		{
			otvoriObracun(1);
		}

		private void Button2Click(object sender, System.EventArgs e)
		{
			otvoriObracun(3);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.listView1 = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.button1 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.button3 = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// listView1
			// 
			this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.columnHeader1,
				this.columnHeader2,
				this.columnHeader3,
				this.columnHeader4});
			this.listView1.FullRowSelect = true;
			this.listView1.GridLines = true;
			this.listView1.HideSelection = false;
			this.listView1.Location = new System.Drawing.Point(12, 12);
			this.listView1.Name = "listView1";
			this.listView1.Size = new System.Drawing.Size(400, 400);
			this.listView1.TabIndex = 0;
			this.listView1.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Broj";
			this.columnHeader1.Width = 120;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Datum";
			this.columnHeader2.Width = 80;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "Vrsta";
			this.columnHeader3.Width = 100;
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "Storniran";
			this.columnHeader4.Width = 70;
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(12, 422);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(150, 23);
			this.button1.TabIndex = 1;
			this.button1.Text = "Obračun premije...";
			this.button1.Click += new System.EventHandler(this.Button1Click);
			// 
			// button2
			// 
			this.button2.Location = new System.Drawing.Point(168, 422);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(150, 23);
			this.button2.TabIndex = 2;
			this.button2.Text = "Obračun fakultativa...";
			this.button2.Click += new System.EventHandler(this.Button2Click);
			// 
			// button3
			// 
			this.button3.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button3.Location = new System.Drawing.Point(332, 422);
			this.button3.Name = "button3";
			this.button3.Size = new System.Drawing.Size(80, 23);
			this.button3.TabIndex = 3;
			this.button3.Text = "Izlaz";
			// 
			// frmPregledBorderoREO
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.button3;
			this.ClientSize = new System.Drawing.Size(424, 457);
			this.Controls.Add(this.listView1);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.button3);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = global::Osiguranje.Properties.Resources.dalnelor;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmPregledBorderoREO";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Pregled borderoa REO";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
