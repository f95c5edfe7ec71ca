/*
 * Base dialog for period reports: it holds the two dates and checks their order. It then calls
 * Kreirati, which subclasses override to build their report, and closes the dialog with OK.
 */
using System;
using System.Windows.Forms;

namespace Osiguranje
{
	/// <summary>
	/// Izbor perioda za pregled koji se pravi kao izveštaj (FormStanjePrihoda, FormPregledTroskova).
	/// </summary>
	public class FormPregledZaPeriod : System.Windows.Forms.Form
	{
		/// <summary>
		/// This field is protected, so subclasses can reach the create button.
		/// </summary>
		protected System.Windows.Forms.Button button1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.DateTimePicker dateTimePicker1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.DateTimePicker dateTimePicker2;
		private System.Windows.Forms.Button button2;

		public FormPregledZaPeriod()
		{
			InitializeComponent();
			// The default period runs from 1 January of the current year to today.
			dateTimePicker1.Value = new DateTime(DateTime.Today.Year, 1, 1);
			dateTimePicker2.Value = DateTime.Today;
		}

		/// <summary>
		/// Builds and opens the report for the period, both days included.
		/// </summary>
		protected virtual void Kreirati(DateTime pocetak, DateTime kraj)
		{
		}

		/// <summary>
		/// The period as the reports print it.
		/// </summary>
		protected static string Period(DateTime pocetak, DateTime kraj)
		{
			// Joins the start and end dates in the short date format of the current culture, with
			// " do " between them.
			return pocetak.ToShortDateString() + " do " + kraj.ToShortDateString();
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			// Only the dates are compared, so a start and end on the same day are allowed.
			if (dateTimePicker1.Value.Date > dateTimePicker2.Value.Date)
			{
				MessageBox.Show("Početni datum pregleda ne može biti veći od završnog.", "Nepravilan unos");
				return;
			}
			// Both dates are passed without their time. The dialog closes with OK whatever
			// Kreirati did.
			Kreirati(dateTimePicker1.Value.Date, dateTimePicker2.Value.Date);
			DialogResult = DialogResult.OK;
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
			this.label2 = new System.Windows.Forms.Label();
			this.dateTimePicker2 = new System.Windows.Forms.DateTimePicker();
			this.button1 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(12, 18);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(70, 18);
			this.label1.Text = "Period od:";
			// 
			// dateTimePicker1
			// 
			this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dateTimePicker1.Location = new System.Drawing.Point(85, 15);
			this.dateTimePicker1.Name = "dateTimePicker1";
			this.dateTimePicker1.Size = new System.Drawing.Size(100, 20);
			this.dateTimePicker1.TabIndex = 0;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(195, 18);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(25, 18);
			this.label2.Text = "do:";
			// 
			// dateTimePicker2
			// 
			this.dateTimePicker2.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dateTimePicker2.Location = new System.Drawing.Point(225, 15);
			this.dateTimePicker2.Name = "dateTimePicker2";
			this.dateTimePicker2.Size = new System.Drawing.Size(100, 20);
			this.dateTimePicker2.TabIndex = 1;
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(85, 50);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(130, 24);
			this.button1.TabIndex = 2;
			this.button1.Text = "Kreirati pregled";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// button2
			// 
			this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button2.Location = new System.Drawing.Point(245, 50);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(80, 24);
			this.button2.TabIndex = 3;
			this.button2.Text = "Izlaz";
			// 
			// FormPregledZaPeriod
			// 
			this.AcceptButton = this.button1;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.button2;
			this.ClientSize = new System.Drawing.Size(340, 88);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.dateTimePicker1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.dateTimePicker2);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.button2);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = global::Osiguranje.Properties.Resources.dalnelor;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormPregledZaPeriod";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.ResumeLayout(false);

		}
		#endregion
	}
}
