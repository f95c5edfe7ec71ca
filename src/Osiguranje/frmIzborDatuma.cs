/*
 * Calendar dialog. The constructor selects the given day, and the OK button copies the selected
 * day into datumIzbor before the form closes with OK.
 */
using System;
using System.Windows.Forms;

namespace Osiguranje
{
	/// <summary>
	/// Izbor jednog dana u kalendaru. Posle OK izabrani dan (bez vremena) je u datumIzbor.
	/// </summary>
	public class frmIzborDatuma : System.Windows.Forms.Form
	{
		public DateTime datumIzbor;

		private System.Windows.Forms.MonthCalendar monthCalendar1;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;

		public frmIzborDatuma(DateTime datum)
		{
			InitializeComponent();
			// Set from the argument, so after Cancel datumIzbor still holds the starting day.
			datumIzbor = datum.Date;
			monthCalendar1.SetDate(datumIzbor);
		}

		private void Button1Click(object sender, System.EventArgs e)
		{
			// MaxSelectionCount is 1, so SelectionStart is the single chosen day.
			datumIzbor = monthCalendar1.SelectionStart.Date;
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.monthCalendar1 = new System.Windows.Forms.MonthCalendar();
			this.button1 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// monthCalendar1
			// 
			this.monthCalendar1.Location = new System.Drawing.Point(12, 12);
			this.monthCalendar1.MaxSelectionCount = 1;
			this.monthCalendar1.Name = "monthCalendar1";
			this.monthCalendar1.TabIndex = 0;
			// 
			// button1
			// 
			this.button1.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.button1.Location = new System.Drawing.Point(12, 186);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(80, 23);
			this.button1.TabIndex = 1;
			this.button1.Text = "U redu";
			this.button1.Click += new System.EventHandler(this.Button1Click);
			// 
			// button2
			// 
			this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button2.Location = new System.Drawing.Point(111, 186);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(80, 23);
			this.button2.TabIndex = 2;
			this.button2.Text = "Odustani";
			// 
			// frmIzborDatuma
			// 
			this.AcceptButton = this.button1;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.button2;
			this.ClientSize = new System.Drawing.Size(204, 221);
			this.Controls.Add(this.monthCalendar1);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.button2);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = global::Osiguranje.Properties.Resources.dalnelor;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmIzborDatuma";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Izbor datuma";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
