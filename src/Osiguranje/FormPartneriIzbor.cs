using System;
using System.Collections.Specialized;
using System.Windows.Forms;
using DBPersistance;

namespace Osiguranje
{
	/// <summary>
	/// The co-insurers (kinds 26 and 28) or reinsurers (27 and 29) of a policy, or of the
	/// policy of a settlement, to book the chosen kind for; rezultat holds the checked partner ids.
	/// </summary>
	public class FormPartneriIzbor : System.Windows.Forms.Form
	{
		public StringCollection rezultat;

		private DBCheckedListBox partneri;
		private System.Windows.Forms.CheckedListBox checkedListBox1;
		private System.Windows.Forms.Button buttonPotvrda;
		private System.Windows.Forms.Button buttonIzlaz;
		private System.ComponentModel.Container components = null;

		public FormPartneriIzbor(DokumentVrstaDEF vrsta, TipObjekta tip, int id)
		{
			InitializeComponent();
			Text = DokumentVrsta.NazivVrste((int)vrsta);
			bool reosiguranje = vrsta == DokumentVrstaDEF.dvPasivnaPremijaReosiguranja || vrsta == DokumentVrstaDEF.dvUcesceReosiguravacaUSteti;
			string polisa = tip == TipObjekta.Steta
				? "(SELECT S.Polisa FROM o_Likvidacija L, o_Steta S WHERE L.Steta = S.Steta AND L.Likvidacija = " + id + ")"
				: id.ToString();
			partneri = new DBCheckedListBox(checkedListBox1,
				"SELECT DISTINCT P.Partner, P.Naziv, FALSE AS Cekirano FROM o_Osiguravac OS, Partner P WHERE OS.Partner = P.Partner AND OS.Polisa = " + polisa +
				(reosiguranje ? " AND OS.Reosiguranje = TRUE" : " AND OS.Reosiguranje <> TRUE"),
				"Partner", "Naziv", "Cekirano");
			partneri.Fill("");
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
			this.checkedListBox1 = new System.Windows.Forms.CheckedListBox();
			this.buttonPotvrda = new System.Windows.Forms.Button();
			this.buttonIzlaz = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// checkedListBox1
			// 
			this.checkedListBox1.CheckOnClick = true;
			this.checkedListBox1.Location = new System.Drawing.Point(16, 16);
			this.checkedListBox1.Name = "checkedListBox1";
			this.checkedListBox1.Size = new System.Drawing.Size(360, 154);
			this.checkedListBox1.TabIndex = 0;
			// 
			// buttonPotvrda
			// 
			this.buttonPotvrda.Location = new System.Drawing.Point(192, 184);
			this.buttonPotvrda.Name = "buttonPotvrda";
			this.buttonPotvrda.Size = new System.Drawing.Size(88, 28);
			this.buttonPotvrda.TabIndex = 1;
			this.buttonPotvrda.Text = "Potvrda";
			this.buttonPotvrda.Click += new System.EventHandler(this.buttonPotvrda_Click);
			// 
			// buttonIzlaz
			// 
			this.buttonIzlaz.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonIzlaz.Location = new System.Drawing.Point(288, 184);
			this.buttonIzlaz.Name = "buttonIzlaz";
			this.buttonIzlaz.Size = new System.Drawing.Size(88, 28);
			this.buttonIzlaz.TabIndex = 2;
			this.buttonIzlaz.Text = "Izlaz";
			// 
			// FormPartneriIzbor
			// 
			this.AcceptButton = this.buttonPotvrda;
			this.CancelButton = this.buttonIzlaz;
			this.ClientSize = new System.Drawing.Size(392, 228);
			this.Controls.Add(this.checkedListBox1);
			this.Controls.Add(this.buttonPotvrda);
			this.Controls.Add(this.buttonIzlaz);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = global::Osiguranje.Properties.Resources.dalnelor;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormPartneriIzbor";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
		}
		#endregion

		private void buttonPotvrda_Click(object sender, System.EventArgs e)
		{
			rezultat = partneri.CheckedIdList();
			DialogResult = DialogResult.OK;
		}
	}
}
