/*
 * Shows a read-only list of own SAO borderos from O_BORDERODOK, ordered by date and id, with the
 * date formatted by Razno and a storno flag; postaviPodatke fills it after construction, and only
 * Izlaz closes it.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DBPersistance;

namespace Osiguranje
{
	/// <summary>
	/// Pregled sopstvenih borderoa SAO (samo lista).
	/// </summary>
	public class frmPregledBorderoSAO : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ListView listView1;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.Button button1;

		public frmPregledBorderoSAO()
		{
			InitializeComponent();
		}

		public void postaviPodatke()
		{
			listView1.Items.Clear();
			// IFNULL makes a missing STORNIRAN 0, shown as blank; only 1 shows as Da. A null table
			// leaves the list empty.
			DataTable dt = DbSelect.Select("SELECT A.BORDERODOK,A.OZNAKA,A.DATUM,IFNULL(A.STORNIRAN,0) AS STORNIRAN" +
				" FROM O_BORDERODOK A ORDER BY A.DATUM,A.BORDERODOK", "");
			if (dt == null)
			{
				return;
			}
			foreach (DataRow dr in dt.Rows)
			{
				ListViewItem red = new ListViewItem(dr["OZNAKA"].ToString());
				red.SubItems.Add(Razno.KonvertujDatumKlotUstring((DateTime) dr["DATUM"]));
				red.SubItems.Add(Convert.ToInt32(dr["STORNIRAN"]) == 1 ? "Da" : "");
				listView1.Items.Add(red);
			}
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.listView1 = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.button1 = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// listView1
			// 
			this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.columnHeader1,
				this.columnHeader2,
				this.columnHeader3});
			this.listView1.FullRowSelect = true;
			this.listView1.GridLines = true;
			this.listView1.HideSelection = false;
			this.listView1.Location = new System.Drawing.Point(12, 12);
			this.listView1.MultiSelect = false;
			this.listView1.Name = "listView1";
			this.listView1.Size = new System.Drawing.Size(300, 400);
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
			this.columnHeader3.Text = "Storniran";
			this.columnHeader3.Width = 70;
			// 
			// button1
			// 
			this.button1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button1.Location = new System.Drawing.Point(232, 422);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(80, 23);
			this.button1.TabIndex = 1;
			this.button1.Text = "Izlaz";
			// 
			// frmPregledBorderoSAO
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.button1;
			this.ClientSize = new System.Drawing.Size(324, 457);
			this.Controls.Add(this.listView1);
			this.Controls.Add(this.button1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = global::Osiguranje.Properties.Resources.dalnelor;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmPregledBorderoSAO";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Pregled borderoa SAO";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
