/*
 * Dialog for entering or editing one policy item. Typing in the sum or rate box reruns Preracunaj,
 * and confirmation builds the public pstavka object, which the caller reads after an OK result.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace Osiguranje
{
	/// <summary>
	/// One item of a policy: description, sum insured and rate; the premium is sum × rate / 100.
	/// An edited item keeps its key, so the caller's change event updates that row.
	/// </summary>
	public class FormPolisaStavkaEdit : System.Windows.Forms.Form
	{
		public PolisaStavka pstavka;

		/// <summary>
		/// Null for a new item; on edit it supplies PolisaStavka and Polisa to the result.
		/// </summary>
		private DataRowView stavka;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox txtOpis;
		private System.Windows.Forms.TextBox txtSuma;
		private System.Windows.Forms.TextBox txtStopa;
		private System.Windows.Forms.TextBox txtPremija;
		private System.Windows.Forms.Button buttonPotvrda;
		private System.Windows.Forms.Button buttonIzlaz;
		private System.ComponentModel.Container components = null;

		public FormPolisaStavkaEdit(bool izmena, DataRowView stavka)
		{
			InitializeComponent();
			if (izmena)
			{
				this.stavka = stavka;
				txtOpis.Text = stavka["Opis"].ToString();
				txtSuma.Text = Format.DbCurrency(stavka["SumaOsiguranja"], 2);
				txtStopa.Text = Format.DbCurrency(stavka["PremijskaStopa"], 4);
			}
			// Shows the premium for the loaded values; for a new item both boxes are empty, parse
			// to 0 and give 0.
			Preracunaj(null, null);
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
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.txtOpis = new System.Windows.Forms.TextBox();
			this.txtSuma = new System.Windows.Forms.TextBox();
			this.txtStopa = new System.Windows.Forms.TextBox();
			this.txtPremija = new System.Windows.Forms.TextBox();
			this.buttonPotvrda = new System.Windows.Forms.Button();
			this.buttonIzlaz = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 19);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(112, 16);
			this.label1.Text = "Opis:";
			// 
			// txtOpis
			// 
			this.txtOpis.Location = new System.Drawing.Point(136, 16);
			this.txtOpis.MaxLength = 255;
			this.txtOpis.Name = "txtOpis";
			this.txtOpis.Size = new System.Drawing.Size(280, 20);
			this.txtOpis.TabIndex = 0;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 47);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(112, 16);
			this.label2.Text = "Suma osiguranja:";
			// 
			// txtSuma
			// 
			this.txtSuma.Location = new System.Drawing.Point(136, 44);
			this.txtSuma.Name = "txtSuma";
			this.txtSuma.Size = new System.Drawing.Size(120, 20);
			this.txtSuma.TabIndex = 1;
			this.txtSuma.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtSuma.TextChanged += new System.EventHandler(this.Preracunaj);
			this.txtSuma.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSuma_KeyPress);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(16, 75);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(112, 16);
			this.label3.Text = "Premijska stopa (%):";
			// 
			// txtStopa
			// 
			this.txtStopa.Location = new System.Drawing.Point(136, 72);
			this.txtStopa.Name = "txtStopa";
			this.txtStopa.Size = new System.Drawing.Size(120, 20);
			this.txtStopa.TabIndex = 2;
			this.txtStopa.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtStopa.TextChanged += new System.EventHandler(this.Preracunaj);
			this.txtStopa.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtStopa_KeyPress);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(16, 103);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(112, 16);
			this.label4.Text = "Premija:";
			// 
			// txtPremija
			// 
			this.txtPremija.Location = new System.Drawing.Point(136, 100);
			this.txtPremija.Name = "txtPremija";
			this.txtPremija.ReadOnly = true;
			this.txtPremija.Size = new System.Drawing.Size(120, 20);
			this.txtPremija.TabStop = false;
			this.txtPremija.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// buttonPotvrda
			// 
			this.buttonPotvrda.Location = new System.Drawing.Point(232, 140);
			this.buttonPotvrda.Name = "buttonPotvrda";
			this.buttonPotvrda.Size = new System.Drawing.Size(88, 28);
			this.buttonPotvrda.TabIndex = 3;
			this.buttonPotvrda.Text = "Potvrda";
			this.buttonPotvrda.Click += new System.EventHandler(this.buttonPotvrda_Click);
			// 
			// buttonIzlaz
			// 
			this.buttonIzlaz.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonIzlaz.Location = new System.Drawing.Point(328, 140);
			this.buttonIzlaz.Name = "buttonIzlaz";
			this.buttonIzlaz.Size = new System.Drawing.Size(88, 28);
			this.buttonIzlaz.TabIndex = 4;
			this.buttonIzlaz.Text = "Izlaz";
			// 
			// FormPolisaStavkaEdit
			// 
			this.AcceptButton = this.buttonPotvrda;
			this.CancelButton = this.buttonIzlaz;
			this.ClientSize = new System.Drawing.Size(432, 184);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.txtOpis);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.txtSuma);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.txtStopa);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.txtPremija);
			this.Controls.Add(this.buttonPotvrda);
			this.Controls.Add(this.buttonIzlaz);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = global::Osiguranje.Properties.Resources.dalnelor;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormPolisaStavkaEdit";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Stavka polise";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		/// <summary>
		/// Empty or unparseable text gives 0 rather than an exception.
		/// </summary>
		private static double Broj(TextBox polje)
		{
			double broj;
			double.TryParse(polje.Text, out broj);
			return broj;
		}

		private void Preracunaj(object sender, System.EventArgs e)
		{
			// For example, a sum of 50000 at a rate of 0.35 gives 50000 × 0.35 / 100 = 175.
			txtPremija.Text = Format.DbCurrency(Broj(txtSuma) * Broj(txtStopa) / 100, 2);
		}

		private void txtSuma_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			e.Handled = !UnosTeksta.Broj(txtSuma, e.KeyChar, 2, false);
		}

		private void txtStopa_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// The rate box passes 4 places where the sum box passes 2, matching the four places
			// used when an existing rate is loaded.
			e.Handled = !UnosTeksta.Broj(txtStopa, e.KeyChar, 4, false);
		}

		private void buttonPotvrda_Click(object sender, System.EventArgs e)
		{
			pstavka = new PolisaStavka();
			if (stavka != null)
			{
				pstavka.SetValue("PolisaStavka", stavka["PolisaStavka"]);
				pstavka.SetValue("Polisa", stavka["Polisa"]);
			}
			else
				pstavka.SetValue("Polisa", null);
			pstavka.SetValue("Opis", txtOpis.Text);
			pstavka.SetValue("SumaOsiguranja", Broj(txtSuma));
			pstavka.SetValue("PremijskaStopa", Broj(txtStopa));
			// The premium is read back from the displayed box rather than recomputed, so the
			// stored value is the one the user saw.
			pstavka.SetValue("Premija", Broj(txtPremija));
			DialogResult = DialogResult.OK;
		}
	}
}
