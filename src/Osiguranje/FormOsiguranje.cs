using System;
using System.Windows.Forms;
using DBPersistance;

namespace Osiguranje
{
	/// <summary>
	/// Registar vrsta osiguranja: the types as a tree (Nad_Osiguranje), with the Arhiva toggle. In
	/// selection mode rezultat is the chosen Osiguranje id.
	/// </summary>
	public class FormOsiguranje : FormSifarnikDrvo
	{
		private System.Windows.Forms.Button button1;

		public FormOsiguranje(bool admin, bool izbor) : base(admin, izbor)
		{
			InitializeComponent();
			SetovanjeDrveta("o_Osiguranje", "Osiguranje", "Nad_Osiguranje", new string[] { "SifraNBS", "' '", "Naziv" },
				"izabranu vrstu osiguranja", true);
		}

		public FormOsiguranje()
		{
			InitializeComponent();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.button1 = new System.Windows.Forms.Button();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			this.toolBarButton1.ToolTipText = "Unos nove vrste osiguranja";
			this.toolBarButton2.ToolTipText = "Pregled izabrane vrste osiguranja";
			this.toolBarButton3.ToolTipText = "Izmena izabrane vrste osiguranja";
			this.toolBarButton16.ToolTipText = "Brisanje izabrane vrste osiguranja";
			this.toolBarButton12.ToolTipText = "Prikaz i arhiviranih vrsta osiguranja";
			this.toolBarButton11.ToolTipText = "Izbor označene vrste osiguranja";
			this.panel1.Controls.Add(this.button1);
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(208, 3);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(75, 22);
			this.button1.TabIndex = 1;
			this.button1.Text = "Traži";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// FormOsiguranje
			// 
			this.Name = "FormOsiguranje";
			this.Text = "Registar vrsta osiguranja";
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion

		private void button1_Click(object sender, System.EventArgs e)
		{
			if(textBox1.Text.Trim() != "" && drvo.Pretraga(textBox1.Text.Trim(), false, true) == null)
				Razno.ObavestenjeGenericko("Traženi tekst nije pronađen.");
		}

		protected override DbObject Izmena(bool izmena, bool pregled, int id)
		{
			FormOsiguranjeEdit edit = new FormOsiguranjeEdit(izmena, pregled, id);
			return edit.ShowDialog(this) == DialogResult.OK ? edit.osiguranje : null;
		}

		protected override DbObject Entitet()
		{
			return new Osiguranje();
		}
	}
}
