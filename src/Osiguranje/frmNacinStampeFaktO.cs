/*
 * A modal choice of print mode: the caller runs postaviPodatke, shows the form and on OK reads
 * podaciNacinStampe.nacin, which only Potvrda fills from the three radio buttons; Izlaz closes
 * with Cancel and leaves whatever postaviPodatke set.
 */
using System;
using System.Windows.Forms;

namespace Osiguranje
{
	/// <summary>
	/// How a document is printed: 1 ostali dokumenti, 2 faktura za zakupninu, 3 faktura za
	/// posredovanje/zastupanje. postaviPodatke sets nacin to -1 (no choice), as FormDokument reads it.
	/// </summary>
	public class frmNacinStampeFaktO : System.Windows.Forms.Form
	{
		public struct PodaciNacinStampe
		{
			public int nacin;
		}
		public PodaciNacinStampe podaciNacinStampe;

		private System.Windows.Forms.RadioButton radioButton1;
		private System.Windows.Forms.RadioButton radioButton2;
		private System.Windows.Forms.RadioButton radioButton3;
		private System.Windows.Forms.Button buttonPotvrda;
		private System.Windows.Forms.Button buttonIzlaz;

		public frmNacinStampeFaktO()
		{
			InitializeComponent();
		}

		public void postaviPodatke()
		{
			podaciNacinStampe.nacin = -1;
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.radioButton1 = new System.Windows.Forms.RadioButton();
			this.radioButton2 = new System.Windows.Forms.RadioButton();
			this.radioButton3 = new System.Windows.Forms.RadioButton();
			this.buttonPotvrda = new System.Windows.Forms.Button();
			this.buttonIzlaz = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// radioButton1
			// 
			this.radioButton1.Checked = true;
			this.radioButton1.Location = new System.Drawing.Point(24, 16);
			this.radioButton1.Name = "radioButton1";
			this.radioButton1.Size = new System.Drawing.Size(280, 24);
			this.radioButton1.TabIndex = 0;
			this.radioButton1.Text = "Ostali dokumenti";
			// 
			// radioButton2
			// 
			this.radioButton2.Location = new System.Drawing.Point(24, 44);
			this.radioButton2.Name = "radioButton2";
			this.radioButton2.Size = new System.Drawing.Size(280, 24);
			this.radioButton2.TabIndex = 1;
			this.radioButton2.Text = "Faktura za zakupninu";
			// 
			// radioButton3
			// 
			this.radioButton3.Location = new System.Drawing.Point(24, 72);
			this.radioButton3.Name = "radioButton3";
			this.radioButton3.Size = new System.Drawing.Size(280, 24);
			this.radioButton3.TabIndex = 2;
			this.radioButton3.Text = "Faktura za posredovanje/zastupanje";
			// 
			// buttonPotvrda
			// 
			this.buttonPotvrda.Location = new System.Drawing.Point(72, 112);
			this.buttonPotvrda.Name = "buttonPotvrda";
			this.buttonPotvrda.Size = new System.Drawing.Size(120, 32);
			this.buttonPotvrda.TabIndex = 3;
			this.buttonPotvrda.Text = "Potvrda";
			this.buttonPotvrda.Click += new System.EventHandler(this.buttonPotvrda_Click);
			// 
			// buttonIzlaz
			// 
			this.buttonIzlaz.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonIzlaz.Location = new System.Drawing.Point(200, 112);
			this.buttonIzlaz.Name = "buttonIzlaz";
			this.buttonIzlaz.Size = new System.Drawing.Size(104, 32);
			this.buttonIzlaz.TabIndex = 4;
			this.buttonIzlaz.Text = "Izlaz";
			// 
			// frmNacinStampeFaktO
			// 
			this.AcceptButton = this.buttonPotvrda;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonIzlaz;
			this.ClientSize = new System.Drawing.Size(320, 160);
			this.Controls.Add(this.radioButton1);
			this.Controls.Add(this.radioButton2);
			this.Controls.Add(this.radioButton3);
			this.Controls.Add(this.buttonPotvrda);
			this.Controls.Add(this.buttonIzlaz);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = global::Osiguranje.Properties.Resources.dalnelor;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmNacinStampeFaktO";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Način štampe";
			this.ResumeLayout(false);
		}
		#endregion

		private void buttonPotvrda_Click(object sender, System.EventArgs e)
		{
			// radioButton1 starts checked, so when neither of the other two is checked the choice
			// falls back to 1.
			podaciNacinStampe.nacin = radioButton2.Checked ? 2 : radioButton3.Checked ? 3 : 1;
			DialogResult = DialogResult.OK;
		}
	}
}
