using System;
using System.Windows.Forms;

namespace Osiguranje
{
	/// <summary>
	/// Standard policy: the clinical policy's form for every insurance kind outside the auto-kasko
	/// (03…), transport (07…) and clinical (1318) families, with the subject of insurance (Predmet)
	/// in place of the study.
	/// </summary>
	public class FormPolisaEdit : FormPolisaKlinickaEdit
	{
		protected System.Windows.Forms.TextBox textBox17;

		public FormPolisaEdit(bool izmena, bool pregled, int idPolise, string idPonude, bool aneks)
			: base(izmena, pregled, idPolise, idPonude, aneks)
		{
			InitializeComponent();
			Text = Text.Replace("Klinička polisa", "Polisa osiguranja");
			textBox17.Text = Convert.ToString(polisa.GetValue("Predmet"));
			textBox17.ReadOnly = pregled;
		}

		protected override string UslovOsiguranja
		{
			get { return "SifraNBS NOT LIKE '03%' AND SifraNBS NOT LIKE '07%' AND SifraNBS <> '1318' AND CHAR_LENGTH(SifraNBS) >= 4"; }
		}

		protected override bool Klinicka
		{
			get { return false; }
		}

		protected override void PostavljanjePolise()
		{
			polisa.SetValue("Predmet", textBox17.Text.Trim());
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.textBox17 = new System.Windows.Forms.TextBox();
			this.panel2.SuspendLayout();
			// The study's controls give way to the subject of insurance.
			this.panel2.Controls.Clear();
			// 
			// textBox17
			// 
			this.textBox17.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textBox17.Multiline = true;
			this.textBox17.Name = "textBox17";
			this.textBox17.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBox17.TabIndex = 0;
			this.panel2.Controls.Add(this.textBox17);
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
		}
		#endregion
	}
}
