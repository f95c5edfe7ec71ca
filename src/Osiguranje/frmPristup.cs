/*
 * Runs the login check. buttonPotvrda_Click loads the user by the trimmed name and compares the
 * stored password with the typed text. On a match it copies id, name and rights into podaciPristup
 * and closes with OK. A mismatch clears the password and keeps the dialog open. Any exception
 * during the check shows the server-failure notice instead.
 */
using System;
using System.Windows.Forms;

namespace Osiguranje
{
	/// <summary>
	/// Login: checks the user name and password against F_KORISNICI and, on success, returns OK
	/// with podaciPristup filled.
	/// </summary>
	public class frmPristup : System.Windows.Forms.Form
	{
		public frmPristup.PodaciPristup podaciPristup;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.TextBox textBox2;
		private System.Windows.Forms.Button buttonPotvrda;
		private System.Windows.Forms.Button buttonIzlaz;
		private System.ComponentModel.Container components = null;

		public frmPristup()
		{
			InitializeComponent();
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
			this.textBox2 = new System.Windows.Forms.TextBox();
			this.buttonPotvrda = new System.Windows.Forms.Button();
			this.buttonIzlaz = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 19);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(96, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Korisničko ime";
			// 
			// textBox1
			// 
			this.textBox1.Location = new System.Drawing.Point(120, 16);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(160, 20);
			this.textBox1.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 51);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(96, 16);
			this.label2.TabIndex = 2;
			this.label2.Text = "Lozinka";
			// 
			// textBox2
			// 
			this.textBox2.Location = new System.Drawing.Point(120, 48);
			this.textBox2.Name = "textBox2";
			this.textBox2.PasswordChar = '*';
			this.textBox2.Size = new System.Drawing.Size(160, 20);
			this.textBox2.TabIndex = 3;
			// 
			// buttonPotvrda
			// 
			this.buttonPotvrda.Location = new System.Drawing.Point(40, 88);
			this.buttonPotvrda.Name = "buttonPotvrda";
			this.buttonPotvrda.Size = new System.Drawing.Size(120, 32);
			this.buttonPotvrda.TabIndex = 4;
			this.buttonPotvrda.Text = "Potvrda";
			this.buttonPotvrda.Click += new System.EventHandler(this.buttonPotvrda_Click);
			// 
			// buttonIzlaz
			// 
			this.buttonIzlaz.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonIzlaz.Location = new System.Drawing.Point(176, 88);
			this.buttonIzlaz.Name = "buttonIzlaz";
			this.buttonIzlaz.Size = new System.Drawing.Size(104, 32);
			this.buttonIzlaz.TabIndex = 5;
			this.buttonIzlaz.Text = "Izlaz";
			// 
			// frmPristup
			// 
			this.AcceptButton = this.buttonPotvrda;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonIzlaz;
			this.ClientSize = new System.Drawing.Size(298, 136);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.textBox2);
			this.Controls.Add(this.buttonPotvrda);
			this.Controls.Add(this.buttonIzlaz);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = global::Osiguranje.Properties.Resources.dalnelor;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmPristup";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Pristup";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// A wrong name or password is refused with a message and the dialog stays open.
		/// </summary>
		private void buttonPotvrda_Click(object sender, System.EventArgs e)
		{
			Korisnik korisnik = new Korisnik();
			try
			{
				// The name is trimmed but the password is compared exactly, so spaces around it
				// count.
				if(!korisnik.LoadPoNazivu(textBox1.Text.Trim()) || korisnik.GetValue("LOZINKA").ToString() != textBox2.Text)
				{
					Razno.GreskaGenericka("Pogrešno korisničko ime ili lozinka!");
					textBox2.Text = "";
					textBox2.Focus();
					return;
				}
			}
			catch
			{
				Razno.ObavestenjePukoServer();
				return;
			}
			// KORISNICI is cast directly, so the column must hold an int.
			podaciPristup.idKorisnik = (int)korisnik.GetValue("KORISNICI");
			podaciPristup.naziv = korisnik.GetValue("NAZIV").ToString();
			podaciPristup.ovlascenja = korisnik.GetValue("OVLASCENJA").ToString();
			DialogResult = DialogResult.OK;
		}

		public struct PodaciPristup
		{
			public int idKorisnik;
			public string naziv;
			public string ovlascenja;
		}
	}
}
