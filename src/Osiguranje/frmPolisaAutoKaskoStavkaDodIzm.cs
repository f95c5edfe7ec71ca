/*
 * The caller says which kinds the item may be, from the item before it, and passes that item's
 * running premium total. The constructor fills comboBox1 and the parallel list vrste with the
 * allowed kinds and, when changing an item, copies its row into the fields. Preracunaj recomputes
 * the premium on every change of kind, sum or rate, and Potvrda builds pstavka from the fields for
 * the caller to read after OK.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;

namespace Osiguranje
{
	/// <summary>
	/// One item of an auto-kasko premium calculation. DoplPopust 0 is an ordinary premium (sum ×
	/// rate / 100); 1, a surcharge or supplementary discount, and 2, a commercial discount, take
	/// the rate of the premium total of the items before it: 1 adds it, 2 takes it off. Kinds go
	/// in the order 0, 1, 2: after an ordinary item every kind may follow, after a 1 only 1 or 2,
	/// after a 2 only 2; the first item is an ordinary one.
	/// </summary>
	public class frmPolisaAutoKaskoStavkaDodIzm : System.Windows.Forms.Form
	{
		public PolisaStavka pstavka;

		private DataRowView stavka;
		/// <summary>
		/// Premium total of the items before this one, the base for kinds 1 and 2.
		/// </summary>
		private double predStavkaUkPrem;
		/// <summary>DoplPopust of each entry of comboBox1.</summary>
		private ArrayList vrste = new ArrayList();
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.ComboBox comboBox1;
		private System.Windows.Forms.TextBox txtOpis;
		private System.Windows.Forms.TextBox txtSuma;
		private System.Windows.Forms.TextBox txtStopa;
		private System.Windows.Forms.TextBox txtPremija;
		private System.Windows.Forms.TextBox txtUcesceSteta;
		private System.Windows.Forms.TextBox txtOpisUcesceSteta;
		private System.Windows.Forms.Button buttonPotvrda;
		private System.Windows.Forms.Button buttonIzlaz;
		private System.ComponentModel.Container components = null;

		public frmPolisaAutoKaskoStavkaDodIzm(bool izmena, DataRowView stavka, bool mozeDoplPop, bool mozeKomPopust, bool mozeObicnaPremija, double predStavkaUkPrem)
		{
			InitializeComponent();
			// All three flags false marks the first item, which is offered only the ordinary kind.
			// With mozeDoplPop and mozeKomPopust true and mozeObicnaPremija false, the list is 1,
			// 2.
			bool prva = !mozeDoplPop && !mozeKomPopust && !mozeObicnaPremija;
			if (prva || mozeObicnaPremija)
				DodajVrstu(0, "Obična premija");
			if (mozeObicnaPremija || mozeDoplPop)
				DodajVrstu(1, "Doplatak / dopunski popust");
			if (mozeObicnaPremija || mozeKomPopust)
				DodajVrstu(2, "Komercijalni popust");

			this.predStavkaUkPrem = predStavkaUkPrem;
			if (izmena)
			{
				this.stavka = stavka;
				txtOpis.Text = stavka["Opis"].ToString();
				txtSuma.Text = Format.DbCurrency(stavka["SumaOsiguranja"], 2);
				txtStopa.Text = Format.DbCurrency(stavka["PremijskaStopa"], 4);
				txtUcesceSteta.Text = Format.DbCurrency(stavka["UcesceSteta"], 2);
				txtOpisUcesceSteta.Text = stavka["OpisUcesceSteta"].ToString();
				// IndexOf gives -1 when the stored kind is not among those offered; the check
				// below then falls back to the first entry.
				comboBox1.SelectedIndex = vrste.IndexOf((int)stavka["DoplPopust"]);
			}
			// Setting SelectedIndex raises SelectedIndexChanged, so the premium is shown as soon
			// as the form opens.
			if (comboBox1.SelectedIndex < 0)
				comboBox1.SelectedIndex = 0;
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
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.txtOpis = new System.Windows.Forms.TextBox();
			this.txtSuma = new System.Windows.Forms.TextBox();
			this.txtStopa = new System.Windows.Forms.TextBox();
			this.txtPremija = new System.Windows.Forms.TextBox();
			this.txtUcesceSteta = new System.Windows.Forms.TextBox();
			this.txtOpisUcesceSteta = new System.Windows.Forms.TextBox();
			this.buttonPotvrda = new System.Windows.Forms.Button();
			this.buttonIzlaz = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 19);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(136, 16);
			this.label1.Text = "Vrsta stavke:";
			// 
			// comboBox1
			// 
			this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox1.Location = new System.Drawing.Point(160, 16);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(256, 21);
			this.comboBox1.TabIndex = 0;
			this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.Preracunaj);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 47);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(136, 16);
			this.label2.Text = "Opis:";
			// 
			// txtOpis
			// 
			this.txtOpis.Location = new System.Drawing.Point(160, 44);
			this.txtOpis.MaxLength = 255;
			this.txtOpis.Name = "txtOpis";
			this.txtOpis.Size = new System.Drawing.Size(256, 20);
			this.txtOpis.TabIndex = 1;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(16, 75);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(136, 16);
			this.label3.Text = "Suma osiguranja:";
			// 
			// txtSuma
			// 
			this.txtSuma.Location = new System.Drawing.Point(160, 72);
			this.txtSuma.Name = "txtSuma";
			this.txtSuma.Size = new System.Drawing.Size(120, 20);
			this.txtSuma.TabIndex = 2;
			this.txtSuma.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtSuma.TextChanged += new System.EventHandler(this.Preracunaj);
			this.txtSuma.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtIznos_KeyPress);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(16, 103);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(136, 16);
			this.label4.Text = "Premijska stopa (%):";
			// 
			// txtStopa
			// 
			this.txtStopa.Location = new System.Drawing.Point(160, 100);
			this.txtStopa.Name = "txtStopa";
			this.txtStopa.Size = new System.Drawing.Size(120, 20);
			this.txtStopa.TabIndex = 3;
			this.txtStopa.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtStopa.TextChanged += new System.EventHandler(this.Preracunaj);
			this.txtStopa.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtStopa_KeyPress);
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(16, 131);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(136, 16);
			this.label5.Text = "Premija:";
			// 
			// txtPremija
			// 
			this.txtPremija.Location = new System.Drawing.Point(160, 128);
			this.txtPremija.Name = "txtPremija";
			this.txtPremija.ReadOnly = true;
			this.txtPremija.Size = new System.Drawing.Size(120, 20);
			this.txtPremija.TabStop = false;
			this.txtPremija.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(16, 159);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(136, 16);
			this.label6.Text = "Učešće u šteti:";
			// 
			// txtUcesceSteta
			// 
			this.txtUcesceSteta.Location = new System.Drawing.Point(160, 156);
			this.txtUcesceSteta.Name = "txtUcesceSteta";
			this.txtUcesceSteta.Size = new System.Drawing.Size(120, 20);
			this.txtUcesceSteta.TabIndex = 4;
			this.txtUcesceSteta.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtUcesceSteta.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtIznos_KeyPress);
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(16, 187);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(136, 16);
			this.label7.Text = "Opis učešća u šteti:";
			// 
			// txtOpisUcesceSteta
			// 
			this.txtOpisUcesceSteta.Location = new System.Drawing.Point(160, 184);
			this.txtOpisUcesceSteta.MaxLength = 255;
			this.txtOpisUcesceSteta.Name = "txtOpisUcesceSteta";
			this.txtOpisUcesceSteta.Size = new System.Drawing.Size(256, 20);
			this.txtOpisUcesceSteta.TabIndex = 5;
			// 
			// buttonPotvrda
			// 
			this.buttonPotvrda.Location = new System.Drawing.Point(232, 224);
			this.buttonPotvrda.Name = "buttonPotvrda";
			this.buttonPotvrda.Size = new System.Drawing.Size(88, 28);
			this.buttonPotvrda.TabIndex = 6;
			this.buttonPotvrda.Text = "Potvrda";
			this.buttonPotvrda.Click += new System.EventHandler(this.buttonPotvrda_Click);
			// 
			// buttonIzlaz
			// 
			this.buttonIzlaz.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonIzlaz.Location = new System.Drawing.Point(328, 224);
			this.buttonIzlaz.Name = "buttonIzlaz";
			this.buttonIzlaz.Size = new System.Drawing.Size(88, 28);
			this.buttonIzlaz.TabIndex = 7;
			this.buttonIzlaz.Text = "Izlaz";
			// 
			// frmPolisaAutoKaskoStavkaDodIzm
			// 
			this.AcceptButton = this.buttonPotvrda;
			this.CancelButton = this.buttonIzlaz;
			this.ClientSize = new System.Drawing.Size(432, 268);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.comboBox1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.txtOpis);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.txtSuma);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.txtStopa);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.txtPremija);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.txtUcesceSteta);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.txtOpisUcesceSteta);
			this.Controls.Add(this.buttonPotvrda);
			this.Controls.Add(this.buttonIzlaz);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = global::Osiguranje.Properties.Resources.dalnelor;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmPolisaAutoKaskoStavkaDodIzm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Stavka obračuna premije";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		private void DodajVrstu(int doplPopust, string naziv)
		{
			vrste.Add(doplPopust);
			comboBox1.Items.Add(naziv);
		}

		private int Vrsta()
		{
			// SelectedIndex is -1 while the constructor fills the text boxes, because their
			// TextChanged already calls Preracunaj; kind 0 is assumed then.
			return comboBox1.SelectedIndex < 0 ? 0 : (int)vrste[comboBox1.SelectedIndex];
		}

		private static double Broj(TextBox polje)
		{
			double broj;
			// Empty or unparsable text gives 0, since TryParse sets the out value to 0 on failure.
			double.TryParse(polje.Text, out broj);
			return broj;
		}

		/// <summary>
		/// Sum insured and the claim share belong to an ordinary item only.
		/// </summary>
		private void Preracunaj(object sender, System.EventArgs e)
		{
			int vrsta = Vrsta();
			// Disabled fields keep their text, but Potvrda writes 0 or null for them when the kind
			// is not 0.
			txtSuma.Enabled = txtUcesceSteta.Enabled = txtOpisUcesceSteta.Enabled = vrsta == 0;
			double premija;
			if (vrsta == 0)
				premija = Broj(txtSuma) * Broj(txtStopa) / 100;
			else
				premija = (vrsta == 1 ? 1 : -1) * predStavkaUkPrem * Broj(txtStopa) / 100;
			txtPremija.Text = Format.DbCurrency(premija, 2);
		}

		private void txtIznos_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			e.Handled = !UnosTeksta.Broj((TextBox)sender, e.KeyChar, 2, false);
		}

		private void txtStopa_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// The rate allows four decimals, amounts two.
			e.Handled = !UnosTeksta.Broj(txtStopa, e.KeyChar, 4, false);
		}

		private void buttonPotvrda_Click(object sender, System.EventArgs e)
		{
			int vrsta = Vrsta();
			pstavka = new PolisaStavka();
			if (stavka != null)
			{
				pstavka.SetValue("PolisaStavka", stavka["PolisaStavka"]);
				pstavka.SetValue("Polisa", stavka["Polisa"]);
			}
			else
				pstavka.SetValue("Polisa", null);
			pstavka.SetValue("Opis", txtOpis.Text);
			pstavka.SetValue("SumaOsiguranja", vrsta == 0 ? Broj(txtSuma) : 0);
			pstavka.SetValue("PremijskaStopa", Broj(txtStopa));
			// The premium is read back from the text Preracunaj last showed, not recomputed.
			pstavka.SetValue("Premija", Broj(txtPremija));
			pstavka.SetValue("UcesceSteta", vrsta == 0 ? Broj(txtUcesceSteta) : 0);
			// An empty claim share description is stored as null.
			pstavka.SetValue("OpisUcesceSteta", vrsta == 0 && txtOpisUcesceSteta.Text.Trim() != "" ? txtOpisUcesceSteta.Text.Trim() : null);
			pstavka.SetValue("DoplPopust", vrsta);
			DialogResult = DialogResult.OK;
		}
	}
}
