/*
 * Collects the claims-book options: the year (it starts at the current year and is limited to 1990
 * through 2100), a tariff from o_Osiguranje, and a reactivated-only box. Callers read the year and
 * the box directly, because numericUpDown1 and checkBox1 are public. Pregled and Štampa both go
 * through Izbor, which records the choice and closes the dialog with OK.
 */
using System;
using System.Windows.Forms;

namespace Osiguranje
{
	/// <summary>
	/// Year and tariff of the claims book; Pregled shows it on screen, Štampa prints it. An empty
	/// tarifa means every tariff.
	/// </summary>
	public class FormKnjigaSteta : System.Windows.Forms.Form
	{
		public bool pregledKnjigeSteta;
		public string tarifa = "";
		public string tarifaNaziv = "";
		public System.Windows.Forms.NumericUpDown numericUpDown1;
		public System.Windows.Forms.CheckBox checkBox1;

		private Kombo komTarifa;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox cmbTarifa;
		private System.Windows.Forms.Button buttonPregled;
		private System.Windows.Forms.Button buttonStampa;
		private System.Windows.Forms.Button buttonIzlaz;
		private System.ComponentModel.Container components = null;

		public FormKnjigaSteta()
		{
			InitializeComponent();
			numericUpDown1.Value = DateTime.Today.Year;
			// Entries join SifraNBS (empty when NULL), a dash and Naziv; the entry shown as Sve
			// tarife is the one selected next.
			komTarifa = new Kombo(cmbTarifa, "o_Osiguranje", "Osiguranje", new string[] { "IFNULL(SifraNBS,'')", " - ", "Naziv" }, true, "Sve tarife");
			komTarifa.PopunitiKombo();
			cmbTarifa.SelectedIndex = 0;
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
			this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
			this.cmbTarifa = new System.Windows.Forms.ComboBox();
			this.checkBox1 = new System.Windows.Forms.CheckBox();
			this.buttonPregled = new System.Windows.Forms.Button();
			this.buttonStampa = new System.Windows.Forms.Button();
			this.buttonIzlaz = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 19);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(72, 16);
			this.label1.Text = "Godina:";
			// 
			// numericUpDown1
			// 
			this.numericUpDown1.Location = new System.Drawing.Point(96, 16);
			this.numericUpDown1.Maximum = new decimal(new int[] { 2100, 0, 0, 0 });
			this.numericUpDown1.Minimum = new decimal(new int[] { 1990, 0, 0, 0 });
			this.numericUpDown1.Name = "numericUpDown1";
			this.numericUpDown1.Size = new System.Drawing.Size(72, 20);
			this.numericUpDown1.TabIndex = 0;
			this.numericUpDown1.Value = new decimal(new int[] { 1990, 0, 0, 0 });
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 51);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(72, 16);
			this.label2.Text = "Tarifa:";
			// 
			// cmbTarifa
			// 
			this.cmbTarifa.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbTarifa.Location = new System.Drawing.Point(96, 48);
			this.cmbTarifa.Name = "cmbTarifa";
			this.cmbTarifa.Size = new System.Drawing.Size(312, 21);
			this.cmbTarifa.TabIndex = 1;
			// 
			// checkBox1
			// 
			this.checkBox1.Location = new System.Drawing.Point(96, 80);
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.Size = new System.Drawing.Size(312, 20);
			this.checkBox1.TabIndex = 2;
			this.checkBox1.Text = "Samo reaktivirane štete";
			// 
			// buttonPregled
			// 
			this.buttonPregled.Location = new System.Drawing.Point(96, 116);
			this.buttonPregled.Name = "buttonPregled";
			this.buttonPregled.Size = new System.Drawing.Size(96, 28);
			this.buttonPregled.TabIndex = 3;
			this.buttonPregled.Text = "Pregled";
			this.buttonPregled.Click += new System.EventHandler(this.buttonPregled_Click);
			// 
			// buttonStampa
			// 
			this.buttonStampa.Location = new System.Drawing.Point(204, 116);
			this.buttonStampa.Name = "buttonStampa";
			this.buttonStampa.Size = new System.Drawing.Size(96, 28);
			this.buttonStampa.TabIndex = 4;
			this.buttonStampa.Text = "Štampa";
			this.buttonStampa.Click += new System.EventHandler(this.buttonStampa_Click);
			// 
			// buttonIzlaz
			// 
			this.buttonIzlaz.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonIzlaz.Location = new System.Drawing.Point(312, 116);
			this.buttonIzlaz.Name = "buttonIzlaz";
			this.buttonIzlaz.Size = new System.Drawing.Size(96, 28);
			this.buttonIzlaz.TabIndex = 5;
			this.buttonIzlaz.Text = "Izlaz";
			// 
			// FormKnjigaSteta
			// 
			this.CancelButton = this.buttonIzlaz;
			this.ClientSize = new System.Drawing.Size(424, 160);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.numericUpDown1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.cmbTarifa);
			this.Controls.Add(this.checkBox1);
			this.Controls.Add(this.buttonPregled);
			this.Controls.Add(this.buttonStampa);
			this.Controls.Add(this.buttonIzlaz);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = global::Osiguranje.Properties.Resources.dalnelor;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormKnjigaSteta";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Knjiga šteta";
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		private void Izbor(bool pregled)
		{
			pregledKnjigeSteta = pregled;
			// A null Sifra, as for the all-tariffs entry, becomes an empty tarifa.
			tarifa = komTarifa.Sifra() ?? "";
			tarifaNaziv = cmbTarifa.Text;
			DialogResult = DialogResult.OK;
		}

		private void buttonPregled_Click(object sender, System.EventArgs e)
		{
			Izbor(true);
		}

		private void buttonStampa_Click(object sender, System.EventArgs e)
		{
			Izbor(false);
		}
	}
}
