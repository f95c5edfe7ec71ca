/*
 * Base dialog for a document's label and date. A subclass passes the title and the document kind.
 * The caller runs postaviPodatke to propose the next number and today's date, and Potvrda stores
 * the edited values in podaciOpsti and closes with OK.
 */
using System;
using System.Windows.Forms;

namespace Osiguranje
{
	/// <summary>
	/// Label and date of the document a calculation is kept as, shared by frmAutoBrojMMS and
	/// frmAutoBrojOBRNS. The label is offered as the next number of the form's document kind; the
	/// date is "dd.mm.yyyy".
	/// </summary>
	public class frmAutoBroj : System.Windows.Forms.Form
	{
		public struct PodaciOpsti
		{
			public string oznaka;
			public string datum;

			public PodaciOpsti(string oznaka, string datum)
			{
				this.oznaka = oznaka;
				this.datum = datum;
			}
		}
		public frmAutoBroj.PodaciOpsti podaciOpsti;
		/// <summary>
		/// Document kind handed to Razno.nadjiBrojDokumenta when the label is proposed.
		/// </summary>
		private int vrsta;

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.DateTimePicker dateTimePicker1;
		private System.Windows.Forms.Button buttonPotvrda;
		private System.Windows.Forms.Button buttonIzlaz;
		private System.ComponentModel.Container components = null;

		protected frmAutoBroj(string naslov, int vrsta)
		{
			InitializeComponent();
			Text = naslov;
			this.vrsta = vrsta;
		}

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

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
			this.buttonPotvrda = new System.Windows.Forms.Button();
			this.buttonIzlaz = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 19);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(72, 16);
			this.label1.Text = "Oznaka:";
			// 
			// textBox1
			// 
			this.textBox1.Location = new System.Drawing.Point(96, 16);
			this.textBox1.MaxLength = 40;
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(176, 20);
			this.textBox1.TabIndex = 0;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 51);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(72, 16);
			this.label2.Text = "Datum:";
			// 
			// dateTimePicker1
			// 
			this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dateTimePicker1.Location = new System.Drawing.Point(96, 48);
			this.dateTimePicker1.Name = "dateTimePicker1";
			this.dateTimePicker1.Size = new System.Drawing.Size(104, 20);
			this.dateTimePicker1.TabIndex = 1;
			// 
			// buttonPotvrda
			// 
			this.buttonPotvrda.Location = new System.Drawing.Point(88, 88);
			this.buttonPotvrda.Name = "buttonPotvrda";
			this.buttonPotvrda.Size = new System.Drawing.Size(88, 28);
			this.buttonPotvrda.TabIndex = 2;
			this.buttonPotvrda.Text = "Potvrda";
			this.buttonPotvrda.Click += new System.EventHandler(this.buttonPotvrda_Click);
			// 
			// buttonIzlaz
			// 
			this.buttonIzlaz.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonIzlaz.Location = new System.Drawing.Point(184, 88);
			this.buttonIzlaz.Name = "buttonIzlaz";
			this.buttonIzlaz.Size = new System.Drawing.Size(88, 28);
			this.buttonIzlaz.TabIndex = 3;
			this.buttonIzlaz.Text = "Izlaz";
			// 
			// frmAutoBroj
			// 
			this.AcceptButton = this.buttonPotvrda;
			this.CancelButton = this.buttonIzlaz;
			this.ClientSize = new System.Drawing.Size(288, 132);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.dateTimePicker1);
			this.Controls.Add(this.buttonPotvrda);
			this.Controls.Add(this.buttonIzlaz);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = global::Osiguranje.Properties.Resources.dalnelor;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmAutoBroj";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		public void postaviPodatke()
		{
			// podaciOpsti already holds the proposal here, so after Izlaz the caller still sees
			// the proposed label and today's date.
			podaciOpsti = new PodaciOpsti(Razno.nadjiBrojDokumenta(vrsta), Razno.KonvertujDatumKlotUstring(DateTime.Today));
			textBox1.Text = podaciOpsti.oznaka;
			dateTimePicker1.Value = DateTime.Today;
		}

		private void buttonPotvrda_Click(object sender, System.EventArgs e)
		{
			// The label is trimmed, so " 12/A " is stored as "12/A". The date comes from the
			// picker, not from today.
			podaciOpsti = new PodaciOpsti(textBox1.Text.Trim(), Razno.KonvertujDatumKlotUstring(dateTimePicker1.Value));
			DialogResult = DialogResult.OK;
		}
	}
}
