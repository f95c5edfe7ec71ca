/*
 * A fixed-size modal dialog of five labelled text boxes that has no code of its own. Both buttons
 * close it through their DialogResult, and Enter and Esc press them as the accept and cancel
 * buttons.
 */
using System;
using System.Windows.Forms;

namespace Osiguranje
{
	/// <summary>
	/// One investigator of a clinical study. The caller fills the text boxes before the dialog
	/// and reads them after OK.
	/// </summary>
	public class FormPolisaIstrazivac : System.Windows.Forms.Form
	{
		/// <summary>
		/// The text boxes are public so the caller can reach them directly. Each caps input at 255
		/// characters, and nothing in this class trims or checks the text.
		/// </summary>
		public System.Windows.Forms.TextBox txtImePrezime;
		public System.Windows.Forms.TextBox txtNazivInstitucije;
		public System.Windows.Forms.TextBox txtAdresa;
		public System.Windows.Forms.TextBox txtGrad;
		public System.Windows.Forms.TextBox txtDrzava;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Button buttonPotvrda;
		private System.Windows.Forms.Button buttonIzlaz;
		private System.ComponentModel.Container components = null;

		public FormPolisaIstrazivac()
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
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.txtImePrezime = new System.Windows.Forms.TextBox();
			this.txtNazivInstitucije = new System.Windows.Forms.TextBox();
			this.txtAdresa = new System.Windows.Forms.TextBox();
			this.txtGrad = new System.Windows.Forms.TextBox();
			this.txtDrzava = new System.Windows.Forms.TextBox();
			this.buttonPotvrda = new System.Windows.Forms.Button();
			this.buttonIzlaz = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 19);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(112, 16);
			this.label1.Text = "Ime i prezime:";
			// 
			// txtImePrezime
			// 
			this.txtImePrezime.Location = new System.Drawing.Point(136, 16);
			this.txtImePrezime.MaxLength = 255;
			this.txtImePrezime.Name = "txtImePrezime";
			this.txtImePrezime.Size = new System.Drawing.Size(280, 20);
			this.txtImePrezime.TabIndex = 0;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 47);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(112, 16);
			this.label2.Text = "Naziv institucije:";
			// 
			// txtNazivInstitucije
			// 
			this.txtNazivInstitucije.Location = new System.Drawing.Point(136, 44);
			this.txtNazivInstitucije.MaxLength = 255;
			this.txtNazivInstitucije.Name = "txtNazivInstitucije";
			this.txtNazivInstitucije.Size = new System.Drawing.Size(280, 20);
			this.txtNazivInstitucije.TabIndex = 1;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(16, 75);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(112, 16);
			this.label3.Text = "Adresa:";
			// 
			// txtAdresa
			// 
			this.txtAdresa.Location = new System.Drawing.Point(136, 72);
			this.txtAdresa.MaxLength = 255;
			this.txtAdresa.Name = "txtAdresa";
			this.txtAdresa.Size = new System.Drawing.Size(280, 20);
			this.txtAdresa.TabIndex = 2;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(16, 103);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(112, 16);
			this.label4.Text = "Grad / Mesto:";
			// 
			// txtGrad
			// 
			this.txtGrad.Location = new System.Drawing.Point(136, 100);
			this.txtGrad.MaxLength = 255;
			this.txtGrad.Name = "txtGrad";
			this.txtGrad.Size = new System.Drawing.Size(280, 20);
			this.txtGrad.TabIndex = 3;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(16, 131);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(112, 16);
			this.label5.Text = "Država:";
			// 
			// txtDrzava
			// 
			this.txtDrzava.Location = new System.Drawing.Point(136, 128);
			this.txtDrzava.MaxLength = 255;
			this.txtDrzava.Name = "txtDrzava";
			this.txtDrzava.Size = new System.Drawing.Size(280, 20);
			this.txtDrzava.TabIndex = 4;
			// 
			// buttonPotvrda
			// 
			this.buttonPotvrda.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonPotvrda.Location = new System.Drawing.Point(232, 168);
			this.buttonPotvrda.Name = "buttonPotvrda";
			this.buttonPotvrda.Size = new System.Drawing.Size(88, 28);
			this.buttonPotvrda.TabIndex = 5;
			this.buttonPotvrda.Text = "Potvrda";
			// 
			// buttonIzlaz
			// 
			this.buttonIzlaz.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonIzlaz.Location = new System.Drawing.Point(328, 168);
			this.buttonIzlaz.Name = "buttonIzlaz";
			this.buttonIzlaz.Size = new System.Drawing.Size(88, 28);
			this.buttonIzlaz.TabIndex = 6;
			this.buttonIzlaz.Text = "Izlaz";
			// 
			// FormPolisaIstrazivac
			// 
			this.AcceptButton = this.buttonPotvrda;
			this.CancelButton = this.buttonIzlaz;
			this.ClientSize = new System.Drawing.Size(432, 212);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.txtImePrezime);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.txtNazivInstitucije);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.txtAdresa);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.txtGrad);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.txtDrzava);
			this.Controls.Add(this.buttonPotvrda);
			this.Controls.Add(this.buttonIzlaz);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = global::Osiguranje.Properties.Resources.dalnelor;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormPolisaIstrazivac";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Istraživač";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
