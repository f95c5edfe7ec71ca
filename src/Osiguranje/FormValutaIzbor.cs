/*
 * Shows the buying, middle and selling rates of a currency's exchange list for one day and returns
 * the chosen rate in kurs when confirmed. If no list exists for that day, the choices and the
 * confirm button are disabled, so only exit remains.
 */
using System;
using System.Windows.Forms;

namespace Osiguranje
{
	/// <summary>
	/// Rate of the policy's currency: the buying, middle or selling rate of the exchange list of
	/// the given day. With no list for that day nothing can be confirmed.
	/// </summary>
	public class FormValutaIzbor : System.Windows.Forms.Form
	{
		/// <summary>
		/// Set only by buttonPotvrda_Click; read it only after ShowDialog returns OK.
		/// </summary>
		public double kurs;

		private KursnaLista kursnaLista = new KursnaLista();
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.RadioButton radioButton1;
		private System.Windows.Forms.RadioButton radioButton2;
		private System.Windows.Forms.RadioButton radioButton3;
		private System.Windows.Forms.Button buttonPotvrda;
		private System.Windows.Forms.Button buttonIzlaz;
		private System.ComponentModel.Container components = null;

		public FormValutaIzbor(int idValuta, DateTime datum)
		{
			InitializeComponent();
			// With no matching currency the scalar is null, and the label shows an empty mark.
			object oznaka = DBPersistance.DbSelect.ExecuteScalar("SELECT Oznaka FROM o_Valuta WHERE Valuta = @p0", idValuta);
			label1.Text = "Kursna lista za " + oznaka + " na dan " + datum.ToString("dd.MM.yyyy") + ":";
			// The currency id is passed as text together with the day.
			if (kursnaLista.Load(idValuta.ToString(), datum))
			{
				// Each rate is appended to its button text with 4 decimals.
				radioButton1.Text += Format.DbCurrency(kursnaLista.GetValue("KupovniKurs"), 4);
				radioButton2.Text += Format.DbCurrency(kursnaLista.GetValue("SrednjiKurs"), 4);
				radioButton3.Text += Format.DbCurrency(kursnaLista.GetValue("ProdajniKurs"), 4);
			}
			else
			{
				label1.Text += " nema je.";
				radioButton1.Enabled = radioButton2.Enabled = radioButton3.Enabled = buttonPotvrda.Enabled = false;
			}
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
			this.radioButton1 = new System.Windows.Forms.RadioButton();
			this.radioButton2 = new System.Windows.Forms.RadioButton();
			this.radioButton3 = new System.Windows.Forms.RadioButton();
			this.buttonPotvrda = new System.Windows.Forms.Button();
			this.buttonIzlaz = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(272, 16);
			// 
			// radioButton1
			// 
			this.radioButton1.Location = new System.Drawing.Point(24, 40);
			this.radioButton1.Name = "radioButton1";
			this.radioButton1.Size = new System.Drawing.Size(240, 24);
			this.radioButton1.TabIndex = 0;
			this.radioButton1.Text = "Kupovni kurs: ";
			// 
			// radioButton2
			// 
			this.radioButton2.Checked = true;
			this.radioButton2.Location = new System.Drawing.Point(24, 68);
			this.radioButton2.Name = "radioButton2";
			this.radioButton2.Size = new System.Drawing.Size(240, 24);
			this.radioButton2.TabIndex = 1;
			this.radioButton2.TabStop = true;
			this.radioButton2.Text = "Srednji kurs: ";
			// 
			// radioButton3
			// 
			this.radioButton3.Location = new System.Drawing.Point(24, 96);
			this.radioButton3.Name = "radioButton3";
			this.radioButton3.Size = new System.Drawing.Size(240, 24);
			this.radioButton3.TabIndex = 2;
			this.radioButton3.Text = "Prodajni kurs: ";
			// 
			// buttonPotvrda
			// 
			this.buttonPotvrda.Location = new System.Drawing.Point(104, 136);
			this.buttonPotvrda.Name = "buttonPotvrda";
			this.buttonPotvrda.Size = new System.Drawing.Size(88, 28);
			this.buttonPotvrda.TabIndex = 3;
			this.buttonPotvrda.Text = "Potvrda";
			this.buttonPotvrda.Click += new System.EventHandler(this.buttonPotvrda_Click);
			// 
			// buttonIzlaz
			// 
			this.buttonIzlaz.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonIzlaz.Location = new System.Drawing.Point(200, 136);
			this.buttonIzlaz.Name = "buttonIzlaz";
			this.buttonIzlaz.Size = new System.Drawing.Size(88, 28);
			this.buttonIzlaz.TabIndex = 4;
			this.buttonIzlaz.Text = "Izlaz";
			// 
			// FormValutaIzbor
			// 
			this.AcceptButton = this.buttonPotvrda;
			this.CancelButton = this.buttonIzlaz;
			this.ClientSize = new System.Drawing.Size(304, 180);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.radioButton1);
			this.Controls.Add(this.radioButton2);
			this.Controls.Add(this.radioButton3);
			this.Controls.Add(this.buttonPotvrda);
			this.Controls.Add(this.buttonIzlaz);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = global::Osiguranje.Properties.Resources.dalnelor;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormValutaIzbor";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Kurs";
			this.ResumeLayout(false);
		}
		#endregion

		private void buttonPotvrda_Click(object sender, System.EventArgs e)
		{
			// The middle rate is checked by default and is also the choice when neither other
			// button is checked.
			string polje = radioButton1.Checked ? "KupovniKurs" : radioButton3.Checked ? "ProdajniKurs" : "SrednjiKurs";
			// Reads from the list loaded in the constructor; the confirm button is disabled
			// whenever that load fails.
			kurs = Convert.ToDouble(kursnaLista.GetValue(polje));
			DialogResult = DialogResult.OK;
		}
	}
}
