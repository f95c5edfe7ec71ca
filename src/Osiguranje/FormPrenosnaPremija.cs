/*
 * Runs the unearned premium calculation for a chosen day through Polisa.ObracunPrenosnihPremija.
 * The button is hidden for non-admins, and user rights can further disable or re-enable it.
 */
using System;
using System.Windows.Forms;

namespace Osiguranje
{
	/// <summary>
	/// Obračun prenosnih premija na izabrani datum (Polisa.ObracunPrenosnihPremija); dokumenti se
	/// štampaju iz upravljanja dokumentima.
	/// </summary>
	public class FormPrenosnaPremija : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.DateTimePicker dateTimePicker1;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;

		/// <summary>
		/// Without admin rights the calculation button is hidden.
		/// </summary>
		public FormPrenosnaPremija(bool admin)
		{
			InitializeComponent();
			// Hiding the button is separate from the Enabled changes in UcitavanjeOvlascenja,
			// which cannot show it again.
			if (!admin) button1.Visible = false;
			UcitavanjeOvlascenja();
		}

		private void UcitavanjeOvlascenja()
		{
			var ovlascenjaUser = FormMain.glavnaForma.ovlascenja.podaciOvlascenja;

			if (ovlascenjaUser.GostUpremijskom)
				button1.Enabled = false;

			// This check comes last, so a user with both flags has the button enabled.
			if (ovlascenjaUser.PraviUnosiDokumentaTacnost)
				button1.Enabled = true;
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			// The day is passed without its time. The form closes with OK only when the
			// calculation returns true; otherwise it stays open.
			if (Polisa.ObracunPrenosnihPremija(dateTimePicker1.Value.Date))
				DialogResult = DialogResult.OK;
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
			this.button1 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(12, 18);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(100, 18);
			this.label1.Text = "Obračun na dan:";
			// 
			// dateTimePicker1
			// 
			this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dateTimePicker1.Location = new System.Drawing.Point(115, 15);
			this.dateTimePicker1.Name = "dateTimePicker1";
			this.dateTimePicker1.Size = new System.Drawing.Size(100, 20);
			this.dateTimePicker1.TabIndex = 0;
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(12, 50);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(130, 24);
			this.button1.TabIndex = 1;
			this.button1.Text = "Kreirati obračun";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// button2
			// 
			this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button2.Location = new System.Drawing.Point(155, 50);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(80, 24);
			this.button2.TabIndex = 2;
			this.button2.Text = "Izlaz";
			// 
			// FormPrenosnaPremija
			// 
			this.AcceptButton = this.button1;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.button2;
			this.ClientSize = new System.Drawing.Size(250, 88);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.dateTimePicker1);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.button2);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = global::Osiguranje.Properties.Resources.dalnelor;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormPrenosnaPremija";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Obračun prenosnih premija";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
