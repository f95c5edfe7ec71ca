/*
 * Shows one document's items in a read-only grid and lets the user change the links of a selected
 * item, saving the changes to the database only on confirm. The constructor loads the items and
 * all link rows for them into stavkeveze. button9_Click edits a copy of stavkeveze in a child
 * dialog, and on OK adopts the copy and records a change on stavkeDokumenta. buttonPotvrda_Click
 * runs stavkeDokumenta.Execute in a transaction. stavke_Execute, subscribed to that array in the
 * constructor, rewrites the item's links from stavkeveze.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using DBPersistance;

namespace Osiguranje
{
	/// <summary>
	/// Summary description for FormOtvorenaStavkaEdit.
	/// </summary>
	public class FormOtvorenaStavkaEdit : System.Windows.Forms.Form
	{
		private DbObjectArray stavkeDokumenta = new DbObjectArray();
		private DataTable stavke, stavkeveze;
		private System.Windows.Forms.Button buttonIzlaz;
		private System.Windows.Forms.Button buttonPotvrda;
		private System.Windows.Forms.DataGrid dataGrid1;
		private System.Windows.Forms.DataGridTableStyle dataGridTableStyle1;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn2;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn3;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn4;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn6;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn7;
		private System.Windows.Forms.Button button9;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn1;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn8;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn9;
		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

        public FormOtvorenaStavkaEdit(int idDokumenta, int vrstaDokumenta, string dokumentNaziv) : this()
		{
			this.Text = this.Text + "  [" + dokumentNaziv + "]";
			stavkeDokumenta.OnDbObjectExecute += new DbObjectArray.DbObjectExecute(stavke_Execute);

			stavke = DbSelect.Select(
				"SELECT DS.*,PO.Broj AS poBroj,IF(DS.Uplata = TRUE,'Da','Ne')AS upNaziv,IF(DS.Rezija = TRUE,'Da','Ne')AS reNaziv,PA.Naziv AS paNaziv " +
				"FROM o_DokumentStavka DS LEFT JOIN o_Polisa PO ON DS.Polisa = PO.Polisa LEFT JOIN o_Osiguranje OS ON PO.Osiguranje = OS.OSiguranje " +
				"LEFT JOIN Partner PA ON DS.Partner = PA.Partner WHERE DS.Dokument = " + idDokumenta, "StavkeDokumenta");
			// Mono's read-only DataGrid fails on focus over an empty view that allows new rows.
			stavke.DefaultView.AllowNew = false;
			dataGrid1.SetDataBinding(stavke, "");
			// The Uplata column is visible only for document type 4; a width of 0 hides it for
			// every other type.
			dataGridTextBoxColumn8.Width = 4 == vrstaDokumenta ? 40 : 0;
			string uslov = "";
			// Builds one OR term per item, for example items 7 and 9 give " OR DSV.DokumentStavka
			// = 7 OR DSV.DokumentStavka = 9", and Substring(4) then drops the leading " OR ".
			foreach(DataRow red in stavke.Rows) uslov += " OR DSV.DokumentStavka = " + red["DokumentStavka"];

			// With no items the OR list would be empty, so a negative-id condition keeps the SQL
			// valid.
			if (uslov == "") uslov = "AND DSV.DokumentStavka < 0";
			else uslov = "AND (" + uslov.Substring(4) + ")";
			stavkeveze = DbSelect.Select(
				"SELECT DSV.*,D.Broj,DS.Naziv " +
				"FROM o_Dokument D, o_DokumentStavkaVeza DSV LEFT JOIN o_DokumentStavka DS ON DSV.Dokument_Stavka = DS.DokumentStavka " +
				"WHERE D.Dokument = DSV.Dokument " + uslov , "Dokumenti");
			// Must run after stavke is loaded, because editing needs a selected row.
			SetovanjeDugmica();
        }
		/// <summary>
		/// Constructor.
		/// </summary>
		public FormOtvorenaStavkaEdit()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormOtvorenaStavkaEdit));
			this.buttonIzlaz = new System.Windows.Forms.Button();
			this.buttonPotvrda = new System.Windows.Forms.Button();
			this.dataGrid1 = new System.Windows.Forms.DataGrid();
			this.dataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
			this.dataGridTextBoxColumn2 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn3 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn4 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn6 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn7 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn1 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn8 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn9 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.button9 = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
			this.SuspendLayout();
			// 
			// buttonIzlaz
			// 
			this.buttonIzlaz.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonIzlaz.Image = ((System.Drawing.Image)(resources.GetObject("buttonIzlaz.Image")));
			this.buttonIzlaz.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonIzlaz.Location = new System.Drawing.Point(624, 272);
			this.buttonIzlaz.Name = "buttonIzlaz";
			this.buttonIzlaz.Size = new System.Drawing.Size(104, 32);
			this.buttonIzlaz.TabIndex = 38;
			this.buttonIzlaz.Text = "Izlaz";
			// 
			// buttonPotvrda
			// 
			this.buttonPotvrda.Image = ((System.Drawing.Image)(resources.GetObject("buttonPotvrda.Image")));
			this.buttonPotvrda.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonPotvrda.Location = new System.Drawing.Point(496, 272);
			this.buttonPotvrda.Name = "buttonPotvrda";
			this.buttonPotvrda.Size = new System.Drawing.Size(120, 32);
			this.buttonPotvrda.TabIndex = 37;
			this.buttonPotvrda.Text = "Potvrda";
			this.buttonPotvrda.Click += new System.EventHandler(this.buttonPotvrda_Click);
			// 
			// dataGrid1
			// 
			this.dataGrid1.AlternatingBackColor = System.Drawing.Color.Lavender;
			this.dataGrid1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.dataGrid1.BackgroundColor = System.Drawing.Color.LightGray;
			this.dataGrid1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.dataGrid1.CaptionBackColor = System.Drawing.Color.LightSteelBlue;
			this.dataGrid1.CaptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8F);
			this.dataGrid1.CaptionForeColor = System.Drawing.Color.MidnightBlue;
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
			this.dataGrid1.LinkColor = System.Drawing.Color.Teal;
			this.dataGrid1.Location = new System.Drawing.Point(16, 16);
			this.dataGrid1.Name = "dataGrid1";
			this.dataGrid1.ParentRowsBackColor = System.Drawing.Color.Gainsboro;
			this.dataGrid1.ParentRowsForeColor = System.Drawing.Color.MidnightBlue;
			this.dataGrid1.ReadOnly = true;
			this.dataGrid1.SelectionBackColor = System.Drawing.Color.CadetBlue;
			this.dataGrid1.SelectionForeColor = System.Drawing.Color.WhiteSmoke;
			this.dataGrid1.Size = new System.Drawing.Size(712, 240);
			this.dataGrid1.TabIndex = 35;
			this.dataGrid1.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
                                                                                                  this.dataGridTableStyle1});
			// 
			// dataGridTableStyle1
			// 
			this.dataGridTableStyle1.AlternatingBackColor = System.Drawing.Color.Lavender;
			this.dataGridTableStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.dataGridTableStyle1.DataGrid = this.dataGrid1;
			this.dataGridTableStyle1.ForeColor = System.Drawing.Color.MidnightBlue;
			this.dataGridTableStyle1.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
                                                                                                                  this.dataGridTextBoxColumn2,
                                                                                                                  this.dataGridTextBoxColumn3,
                                                                                                                  this.dataGridTextBoxColumn4,
                                                                                                                  this.dataGridTextBoxColumn6,
                                                                                                                  this.dataGridTextBoxColumn7,
                                                                                                                  this.dataGridTextBoxColumn1,
                                                                                                                  this.dataGridTextBoxColumn8,
                                                                                                                  this.dataGridTextBoxColumn9});
			this.dataGridTableStyle1.GridLineColor = System.Drawing.Color.Gainsboro;
			this.dataGridTableStyle1.HeaderBackColor = System.Drawing.Color.MidnightBlue;
			this.dataGridTableStyle1.HeaderForeColor = System.Drawing.Color.WhiteSmoke;
			this.dataGridTableStyle1.LinkColor = System.Drawing.Color.Teal;
			this.dataGridTableStyle1.MappingName = "StavkeDokumenta";
			this.dataGridTableStyle1.ReadOnly = true;
			this.dataGridTableStyle1.SelectionBackColor = System.Drawing.Color.CadetBlue;
			this.dataGridTableStyle1.SelectionForeColor = System.Drawing.Color.WhiteSmoke;
			// 
			// dataGridTextBoxColumn2
			// 
			this.dataGridTextBoxColumn2.Format = "";
			this.dataGridTextBoxColumn2.FormatInfo = null;
			this.dataGridTextBoxColumn2.HeaderText = "Naziv / opis stavke";
			this.dataGridTextBoxColumn2.MappingName = "Naziv";
			this.dataGridTextBoxColumn2.ReadOnly = true;
			this.dataGridTextBoxColumn2.Width = 160;
			// 
			// dataGridTextBoxColumn3
			// 
			this.dataGridTextBoxColumn3.Format = "";
			this.dataGridTextBoxColumn3.FormatInfo = null;
			this.dataGridTextBoxColumn3.HeaderText = "Partner";
			this.dataGridTextBoxColumn3.MappingName = "paNaziv";
			this.dataGridTextBoxColumn3.ReadOnly = true;
			this.dataGridTextBoxColumn3.Width = 160;
			// 
			// dataGridTextBoxColumn4
			// 
			this.dataGridTextBoxColumn4.Format = "";
			this.dataGridTextBoxColumn4.FormatInfo = null;
			this.dataGridTextBoxColumn4.HeaderText = "Polisa";
			this.dataGridTextBoxColumn4.MappingName = "poBroj";
			this.dataGridTextBoxColumn4.ReadOnly = true;
			this.dataGridTextBoxColumn4.Width = 90;
			// 
			// dataGridTextBoxColumn6
			// 
			this.dataGridTextBoxColumn6.Format = "N2";
			this.dataGridTextBoxColumn6.FormatInfo = null;
			this.dataGridTextBoxColumn6.HeaderText = "Osnovica";
			this.dataGridTextBoxColumn6.MappingName = "IznosOsnovica";
			this.dataGridTextBoxColumn6.ReadOnly = true;
			this.dataGridTextBoxColumn6.Width = 90;
			// 
			// dataGridTextBoxColumn7
			// 
			this.dataGridTextBoxColumn7.Format = "N2";
			this.dataGridTextBoxColumn7.FormatInfo = null;
			this.dataGridTextBoxColumn7.HeaderText = "Stopa";
			this.dataGridTextBoxColumn7.MappingName = "StopaPDV";
			this.dataGridTextBoxColumn7.ReadOnly = true;
			this.dataGridTextBoxColumn7.Width = 40;
			// 
			// dataGridTextBoxColumn1
			// 
			this.dataGridTextBoxColumn1.Format = "N2";
			this.dataGridTextBoxColumn1.FormatInfo = null;
			this.dataGridTextBoxColumn1.HeaderText = "Iznos poreza";
			this.dataGridTextBoxColumn1.MappingName = "IznosPDV";
			this.dataGridTextBoxColumn1.ReadOnly = true;
			this.dataGridTextBoxColumn1.Width = 90;
			// 
			// dataGridTextBoxColumn8
			// 
			this.dataGridTextBoxColumn8.Format = "";
			this.dataGridTextBoxColumn8.FormatInfo = null;
			this.dataGridTextBoxColumn8.HeaderText = "Uplata";
			this.dataGridTextBoxColumn8.MappingName = "upNaziv";
			this.dataGridTextBoxColumn8.ReadOnly = true;
			this.dataGridTextBoxColumn8.Width = 40;
			// 
			// dataGridTextBoxColumn9
			// 
			this.dataGridTextBoxColumn9.Format = "";
			this.dataGridTextBoxColumn9.FormatInfo = null;
			this.dataGridTextBoxColumn9.HeaderText = "Rezija";
			this.dataGridTextBoxColumn9.MappingName = "reNaziv";
			this.dataGridTextBoxColumn9.ReadOnly = true;
			this.dataGridTextBoxColumn9.Width = 0;
			// 
			// button9
			// 
			this.button9.Image = ((System.Drawing.Image)(resources.GetObject("button9.Image")));
			this.button9.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.button9.Location = new System.Drawing.Point(16, 272);
			this.button9.Name = "button9";
			this.button9.Size = new System.Drawing.Size(184, 32);
			this.button9.TabIndex = 33;
			this.button9.Text = "Izmena stavke dokumenta";
			this.button9.Click += new System.EventHandler(this.button9_Click);
			// 
			// FormOtvorenaStavkaEdit
			// 
			this.AcceptButton = this.buttonPotvrda;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonIzlaz;
			this.ClientSize = new System.Drawing.Size(746, 312);
			this.Controls.Add(this.button9);
			this.Controls.Add(this.dataGrid1);
			this.Controls.Add(this.buttonIzlaz);
			this.Controls.Add(this.buttonPotvrda);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = global::Osiguranje.Properties.Resources.dalnelor;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormOtvorenaStavkaEdit";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Dokument";
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
			this.ResumeLayout(false);

		}
        #region Private Metode

        private void SetovanjeDugmica()
		{
			button9.Enabled = stavke.Rows.Count > 0;
		}
 
		#endregion

		#region Dugmici

		private void button9_Click(object sender, System.EventArgs e)
		{
			// Gets the grid's current row; button9 is enabled only when rows exist, so Current
			// refers to a real row.
			BindingManagerBase bindingManager = this.BindingContext[dataGrid1.DataSource, dataGrid1.DataMember];
			DataRowView drv = (DataRowView)bindingManager.Current;
			// The dialog edits a copy, so Cancel leaves stavkeveze untouched; only OK swaps the
			// copy in.
			DataTable stavkevezeTemp = stavkeveze.Copy();
			FormOtvorenaStavkaStavkaEdit frm = new FormOtvorenaStavkaStavkaEdit(drv, stavkevezeTemp);
			DialogResult result = frm.ShowDialog(this);
			if (result == DialogResult.OK)
			{
				stavkeveze = stavkevezeTemp;
				// Only records the change, keyed by the item id; nothing reaches the database
				// until Potvrda runs Execute.
				stavkeDokumenta.AddEvent((int)drv["DokumentStavka"], frm.dokstavka, DbEventType.dbeChange);
				drv.BeginEdit();
				drv["Uplata"] = frm.dokstavka.GetValue("Uplata");
				// upNaziv was computed by the SELECT at load time, so it has to be refreshed by
				// hand to match the new Uplata value.
				drv["upNaziv"] = Bool.Parse(drv["Uplata"]) ? "Da" : "Ne";
				drv.EndEdit();
			}
		}

        private void buttonPotvrda_Click(object sender, System.EventArgs e)
		{
            if (stavke.Rows.Count <= 0)
			{
				MessageBox.Show("Nedostaje stavka dokumenta!", "Nepotpun unos");
				dataGrid1.Focus();
			}
			else
			{
				try
				{
					// All item saves share one transaction. A false result or an exception rolls
					// back and returns without setting DialogResult, so the form stays open.
					DbConnection.BeginTransaction();
					if (!stavkeDokumenta.Execute())
					{
						MessageBox.Show("Neuspešan unos stavki dokumenta u bazu!\n", "Greška");
						DbConnection.RollbackTransaction();
						return;
					}
					DbConnection.CommitTransaction();
				}
				catch
				{
					DbConnection.RollbackTransaction();
					return;
				}
				DialogResult = DialogResult.OK;
			}
        }

		#endregion

		#region Events

		/// <summary>
		/// Returning false reports a failure to Execute. For a change, the item's existing links
		/// are removed first and then rebuilt from stavkeveze, so the database ends up holding
		/// exactly the in-memory set.
		/// </summary>
		private bool stavke_Execute(object sender, DbEventArgs e)
		{
			DokumentStavka dokstavka = (DokumentStavka)e.dbObject;
			if (e.dbEvent == DbEventType.dbeDelete || e.dbEvent == DbEventType.dbeChange)
			{
				if (!dokstavka.BrisanjeSvihVeza()) return false;
			}
			if (e.dbEvent == DbEventType.dbeAdd || e.dbEvent == DbEventType.dbeChange)
			{
				// The filter on the item id picks that item's links. CurrentRows leaves out rows
				// deleted in the edited table, so they are not saved again.
				DataView dataView = new DataView(stavkeveze, "DokumentStavka = " + e.idObjectEvent, "", DataViewRowState.CurrentRows);
				DokumentStavkaVeza dsv;
				foreach (DataRowView drv in dataView)
				{
					dsv = new DokumentStavkaVeza();
					dsv.SetValue("DokumentStavkaVeza", 0);
					dsv.SetValue("DokumentStavka", dokstavka.GetValue("DokumentStavka"));
					dsv.SetValue("Dokument", drv["Dokument"]);
					dsv.SetValue("Dokument_Stavka", drv["Dokument_Stavka"]);
					dsv.SetValue("Iznos", double.Parse(Format.DbCurrency(drv["Iznos"], 2)));
					try
					{
						if (!dsv.Save(true)) return false;
					}
					catch
					{
						return false;
					}
				}
			}
			return true;
		}
		#endregion
    }
}
