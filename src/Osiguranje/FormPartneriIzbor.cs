/*
 * Modal checklist of partners linked to a policy: the parameterized constructor builds the query
 * and binds it to the list, and Potvrda stores the checked ids and closes with OK. Izlaz closes
 * with Cancel and leaves rezultat null.
 */
using System;
using System.Collections.Specialized;
using System.Drawing;
using System.Windows.Forms;
using DBPersistance;

namespace Osiguranje
{
	/// <summary>
	/// Choice of a policy's co-insurers (ceded premium 26, claim share 28) or reinsurers (27, 29)
	/// from its o_Osiguravac rows; for a claim (TipObjekta.Steta) id is a liquidation, whose claim
	/// gives the policy. rezultat holds the checked partner ids.
	/// </summary>
	public class FormPartneriIzbor : System.Windows.Forms.Form
	{
		public StringCollection rezultat;
		private DBCheckedListBox partneri;
		private System.Windows.Forms.CheckedListBox checkedListBox1;
		private System.Windows.Forms.Button buttonIzlaz;
		private System.Windows.Forms.Button buttonPotvrda;

		/// <summary>
		/// this() runs InitializeComponent first, so checkedListBox1 exists before DBCheckedListBox
		/// wraps it.
		/// </summary>
		public FormPartneriIzbor(DokumentVrstaDEF vrsta, TipObjekta tip, int id) : this()
		{
			bool reosiguranje = vrsta == DokumentVrstaDEF.dvPasivnaPremijaReosiguranja || vrsta == DokumentVrstaDEF.dvUcesceReosiguravacaUSteti;
			Text = reosiguranje ? "Izbor reosiguravača" : "Izbor saosiguravača";
			// Either way id is the single @p0 parameter: a liquidation id resolved through its
			// claim to the policy, or the policy id itself.
			string polisa = tip == TipObjekta.Steta
				? "(SELECT S.Polisa FROM o_Likvidacija L, o_Steta S WHERE L.Steta = S.Steta AND L.Likvidacija = @p0)"
				: "@p0";
			// DISTINCT lists a partner once even with several rows on the policy; Cekirano starts
			// every item unchecked.
			partneri = new DBCheckedListBox(checkedListBox1, DbSelect.Select(
				"SELECT DISTINCT PA.Partner, PA.Naziv, FALSE AS Cekirano FROM o_Osiguravac OS, Partner PA " +
				"WHERE OS.Partner = PA.Partner AND OS.Polisa = " + polisa + " AND OS.Reosiguranje " + (reosiguranje ? "= TRUE" : "<> TRUE"), "", id),
				"Partner", "Naziv", "Cekirano");
			partneri.Fill("");
		}

		public FormPartneriIzbor()
		{
			InitializeComponent();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.checkedListBox1 = new System.Windows.Forms.CheckedListBox();
			this.buttonIzlaz = new System.Windows.Forms.Button();
			this.buttonPotvrda = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// checkedListBox1
			// 
			this.checkedListBox1.CheckOnClick = true;
			this.checkedListBox1.Location = new System.Drawing.Point(12, 12);
			this.checkedListBox1.Name = "checkedListBox1";
			this.checkedListBox1.Size = new System.Drawing.Size(360, 184);
			this.checkedListBox1.TabIndex = 0;
			// 
			// buttonIzlaz
			// 
			this.buttonIzlaz.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonIzlaz.Location = new System.Drawing.Point(268, 208);
			this.buttonIzlaz.Name = "buttonIzlaz";
			this.buttonIzlaz.Size = new System.Drawing.Size(104, 32);
			this.buttonIzlaz.TabIndex = 2;
			this.buttonIzlaz.Text = "Izlaz";
			// 
			// buttonPotvrda
			// 
			this.buttonPotvrda.Location = new System.Drawing.Point(140, 208);
			this.buttonPotvrda.Name = "buttonPotvrda";
			this.buttonPotvrda.Size = new System.Drawing.Size(120, 32);
			this.buttonPotvrda.TabIndex = 1;
			this.buttonPotvrda.Text = "Potvrda";
			this.buttonPotvrda.Click += new System.EventHandler(this.buttonPotvrda_Click);
			// 
			// FormPartneriIzbor
			// 
			this.AcceptButton = this.buttonPotvrda;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonIzlaz;
			this.ClientSize = new System.Drawing.Size(384, 252);
			this.Controls.Add(this.checkedListBox1);
			this.Controls.Add(this.buttonIzlaz);
			this.Controls.Add(this.buttonPotvrda);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = global::Osiguranje.Properties.Resources.dalnelor;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormPartneriIzbor";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
		}
		#endregion

		private void buttonPotvrda_Click(object sender, System.EventArgs e)
		{
			// Set before DialogResult closes the dialog, so the caller can read it once ShowDialog
			// returns OK.
			rezultat = partneri.CheckedIdList();
			DialogResult = DialogResult.OK;
		}
	}
}
