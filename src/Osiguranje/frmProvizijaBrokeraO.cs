/*
 * Builds a broker commission report. The date range, preset to the current month, goes as @p0 and
 * @p1 to a query over non-cancelled policies. Each result row becomes a list line, followed by a
 * bold total line. Premium and commission are multiplied by the policy's rate and rounded to two
 * places in SQL. The totals are summed from those rounded columns with DataTable.Compute.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Osiguranje
{
	/// <summary>
	/// Provizije brokera za polise (ne stornirane) izdate u periodu, sa ukupnim zbirom; iznosi su
	/// preračunati kursom polise.
	/// </summary>
	public class frmProvizijaBrokeraO : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.DateTimePicker dateTimePicker1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.DateTimePicker dateTimePicker2;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.ListView listView1;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.ColumnHeader columnHeader5;
		private System.Windows.Forms.ColumnHeader columnHeader6;
		private System.Windows.Forms.Button button2;

		/// <summary>
		/// The period starts as the current month.
		/// </summary>
		public frmProvizijaBrokeraO()
		{
			InitializeComponent();
			// E.g. on 17 March the period becomes 1 March to 31 March: the first of the month,
			// plus one month, minus one day.
			dateTimePicker1.Value = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
			dateTimePicker2.Value = dateTimePicker1.Value.AddMonths(1).AddDays(-1);
		}

		public void postaviPodatke()
		{
			// Both bounds are taken as dates without time and compared inclusively at each end.
			DataTable dt = DBPersistance.DbSelect.Select("SELECT CONCAT('[',B.Sifra,'] ',B.Naziv), P.Broj, DATE_FORMAT(P.DatumPolise,'%d.%m.%Y')," +
				" ROUND(P.UkupnaPremija*P.Kurs,2) AS Premija, P.ProvizijaBrokeraProc, ROUND(P.ProvizijaBrokera*P.Kurs,2) AS Provizija" +
				" FROM o_Polisa P, Partner B WHERE P.Broker = B.Partner AND P.Storniran = FALSE" +
				" AND P.DatumPolise >= @p0 AND P.DatumPolise <= @p1" +
				" ORDER BY B.Naziv, P.DatumPolise, P.Broj", "", dateTimePicker1.Value.Date, dateTimePicker2.Value.Date);
			listView1.Items.Clear();
			if (dt == null)
				return;
			foreach (DataRow red in dt.Rows)
				listView1.Items.Add(new ListViewItem(new string[] { red[0].ToString(), red[1].ToString(), red[2].ToString(),
					Format.DbCurrency(red[3], 2), Format.DbCurrency(red[4], 2), Format.DbCurrency(red[5], 2) }));
			// The aliases Premija and Provizija let Compute sum the rounded values. With no rows
			// the total line is still added, with DBNull sums passed to Format.DbCurrency.
			ListViewItem ukupno = new ListViewItem(new string[] { "Ukupno", "", "",
				Format.DbCurrency(dt.Compute("SUM(Premija)", ""), 2), "", Format.DbCurrency(dt.Compute("SUM(Provizija)", ""), 2) });
			ukupno.Font = new Font(listView1.Font, FontStyle.Bold);
			listView1.Items.Add(ukupno);
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			postaviPodatke();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
			this.label2 = new System.Windows.Forms.Label();
			this.dateTimePicker2 = new System.Windows.Forms.DateTimePicker();
			this.button1 = new System.Windows.Forms.Button();
			this.listView1 = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
			this.button2 = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(10, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(70, 18);
			this.label1.Text = "Period od:";
			// 
			// dateTimePicker1
			// 
			this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dateTimePicker1.Location = new System.Drawing.Point(80, 13);
			this.dateTimePicker1.Name = "dateTimePicker1";
			this.dateTimePicker1.Size = new System.Drawing.Size(100, 20);
			this.dateTimePicker1.TabIndex = 0;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(190, 16);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(25, 18);
			this.label2.Text = "do:";
			// 
			// dateTimePicker2
			// 
			this.dateTimePicker2.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dateTimePicker2.Location = new System.Drawing.Point(220, 13);
			this.dateTimePicker2.Name = "dateTimePicker2";
			this.dateTimePicker2.Size = new System.Drawing.Size(100, 20);
			this.dateTimePicker2.TabIndex = 1;
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(335, 12);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(90, 23);
			this.button1.TabIndex = 2;
			this.button1.Text = "Prikaži";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// listView1
			// 
			this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.columnHeader1,
				this.columnHeader2,
				this.columnHeader3,
				this.columnHeader4,
				this.columnHeader5,
				this.columnHeader6});
			this.listView1.FullRowSelect = true;
			this.listView1.GridLines = true;
			this.listView1.Location = new System.Drawing.Point(12, 45);
			this.listView1.MultiSelect = false;
			this.listView1.Name = "listView1";
			this.listView1.Size = new System.Drawing.Size(700, 400);
			this.listView1.TabIndex = 3;
			this.listView1.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Broker";
			this.columnHeader1.Width = 200;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Polisa";
			this.columnHeader2.Width = 100;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "Datum polise";
			this.columnHeader3.Width = 80;
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "Premija";
			this.columnHeader4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeader4.Width = 110;
			// 
			// columnHeader5
			// 
			this.columnHeader5.Text = "Provizija %";
			this.columnHeader5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeader5.Width = 80;
			// 
			// columnHeader6
			// 
			this.columnHeader6.Text = "Provizija";
			this.columnHeader6.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeader6.Width = 110;
			// 
			// button2
			// 
			this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button2.Location = new System.Drawing.Point(612, 455);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(100, 23);
			this.button2.TabIndex = 4;
			this.button2.Text = "I&zlaz";
			// 
			// frmProvizijaBrokeraO
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.button2;
			this.ClientSize = new System.Drawing.Size(724, 488);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.dateTimePicker1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.dateTimePicker2);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.listView1);
			this.Controls.Add(this.button2);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = global::Osiguranje.Properties.Resources.dalnelor;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmProvizijaBrokeraO";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Provizije brokera";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
