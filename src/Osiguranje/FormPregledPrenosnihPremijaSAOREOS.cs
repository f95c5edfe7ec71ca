/*
 * Asks for a day and a choice between coinsurance and reinsurance, loads unearned premiums per
 * policy through SQLUpiti.Bordero, and passes them with a title and the date to XsltReport. The
 * dialog closes with OK only after the report has been created.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DBPersistance;

namespace Osiguranje
{
	/// <summary>
	/// Pregled prenosnih premija saosiguranja ili reosiguranja po polisama na izabrani dan.
	/// </summary>
	public class FormPregledPrenosnihPremijaSAOREOS : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.DateTimePicker dateTimePicker1;
		private System.Windows.Forms.RadioButton radioButton1;
		private System.Windows.Forms.RadioButton radioButton2;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;

		public FormPregledPrenosnihPremijaSAOREOS()
		{
			InitializeComponent();
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			// The day is passed as yyyy-MM-dd text. radioButton1.Checked set to true selects
			// coinsurance; false selects reinsurance.
			DataTable dtPolisa = DbSelect.Select(SQLUpiti.Bordero.PregledPrenosnihPremijaSAOS_REOS(dateTimePicker1.Value.ToString("yyyy-MM-dd"), radioButton1.Checked), "Polisa");
			// When no table comes back, no report is made and the dialog stays open.
			if (dtPolisa == null)
				return;
			DataSet ds = new DataSet("Rezultat");
			ds.Tables.Add(dtPolisa);
			XsltReport xsltReport = new XsltReport();
			// The title and the printed date follow the same radio button and picker as the query.
			xsltReport.AddParameter("Naslov", "Pregled prenosnih premija " + (radioButton1.Checked ? "saosiguranja" : "reosiguranja"));
			xsltReport.AddParameter("Datum", dateTimePicker1.Value.ToShortDateString());
			xsltReport.CreateReport(ds, "sabloni\\PregledPrenosnihPremijaSAOREOS.xsl", "izvestaji\\PregledPrenosnihPremijaSAOREOS.xml");
			DialogResult = DialogResult.OK;
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
			this.radioButton1 = new System.Windows.Forms.RadioButton();
			this.radioButton2 = new System.Windows.Forms.RadioButton();
			this.button1 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(12, 18);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(70, 18);
			this.label1.Text = "Na dan:";
			// 
			// dateTimePicker1
			// 
			this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dateTimePicker1.Location = new System.Drawing.Point(85, 15);
			this.dateTimePicker1.Name = "dateTimePicker1";
			this.dateTimePicker1.Size = new System.Drawing.Size(100, 20);
			this.dateTimePicker1.TabIndex = 0;
			// 
			// radioButton1
			// 
			this.radioButton1.Checked = true;
			this.radioButton1.Location = new System.Drawing.Point(85, 45);
			this.radioButton1.Name = "radioButton1";
			this.radioButton1.Size = new System.Drawing.Size(110, 20);
			this.radioButton1.TabIndex = 1;
			this.radioButton1.TabStop = true;
			this.radioButton1.Text = "Saosiguranje";
			// 
			// radioButton2
			// 
			this.radioButton2.Location = new System.Drawing.Point(200, 45);
			this.radioButton2.Name = "radioButton2";
			this.radioButton2.Size = new System.Drawing.Size(110, 20);
			this.radioButton2.TabIndex = 2;
			this.radioButton2.Text = "Reosiguranje";
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(85, 78);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(130, 24);
			this.button1.TabIndex = 3;
			this.button1.Text = "Kreirati pregled";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// button2
			// 
			this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button2.Location = new System.Drawing.Point(230, 78);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(80, 24);
			this.button2.TabIndex = 4;
			this.button2.Text = "Izlaz";
			// 
			// FormPregledPrenosnihPremijaSAOREOS
			// 
			this.AcceptButton = this.button1;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.button2;
			this.ClientSize = new System.Drawing.Size(325, 116);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.dateTimePicker1);
			this.Controls.Add(this.radioButton1);
			this.Controls.Add(this.radioButton2);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.button2);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = global::Osiguranje.Properties.Resources.dalnelor;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormPregledPrenosnihPremijaSAOREOS";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Pregled prenosnih premija SAOS/REOS";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
