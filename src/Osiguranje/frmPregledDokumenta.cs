/*
 * Base dialog for document lists: a subclass passes the title, its SQL, and the caption and width
 * of columns 3 and 4, and postaviPodatke runs that query and shows each result row as one list
 * item.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace Osiguranje
{
	/// <summary>
	/// List of kept documents (label, date and two columns of their own), shared by frmPregledMMS
	/// and frmPregledObracunNaknadaStete: postaviPodatke lists the rows of the form's query.
	/// </summary>
	public class frmPregledDokumenta : System.Windows.Forms.Form
	{
		private string upit;
		private System.Windows.Forms.ListView listView1;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.Button button1;

		protected frmPregledDokumenta(string naslov, string upit, string kolona3, int sirina3, string kolona4, int sirina4)
		{
			InitializeComponent();
			Text = naslov;
			this.upit = upit;
			columnHeader3.Text = kolona3;
			columnHeader3.Width = sirina3;
			columnHeader4.Text = kolona4;
			columnHeader4.Width = sirina4;
		}

		public void postaviPodatke()
		{
			DataTable dt = DBPersistance.DbSelect.Select(upit, "");
			listView1.Items.Clear();
			// Every column of a row becomes a cell in order, so the query must return label, date
			// and the two extra columns in that order; columns beyond four get no header.
			if (dt != null)
				foreach (DataRow red in dt.Rows)
					listView1.Items.Add(new ListViewItem(Array.ConvertAll(red.ItemArray, x => x.ToString())));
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
			this.listView1.Location = new System.Drawing.Point(12, 12);
			this.listView1.MultiSelect = false;
			this.listView1.Name = "listView1";
			this.listView1.Size = new System.Drawing.Size(520, 400);
			this.listView1.TabIndex = 0;
			this.listView1.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Oznaka";
			this.columnHeader1.Width = 130;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Datum";
			this.columnHeader2.Width = 80;
			// 
			// button1
			// 
			this.button1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button1.Location = new System.Drawing.Point(432, 422);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(100, 23);
			this.button1.TabIndex = 1;
			this.button1.Text = "I&zlaz";
			// 
			// frmPregledDokumenta
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.button1;
			this.ClientSize = new System.Drawing.Size(544, 455);
			this.Controls.Add(this.listView1);
			this.Controls.Add(this.button1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = global::Osiguranje.Properties.Resources.dalnelor;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmPregledDokumenta";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.ResumeLayout(false);

		}
		#endregion
	}
}
