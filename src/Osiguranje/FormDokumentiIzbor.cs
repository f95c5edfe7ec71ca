/*
 * Offers only the document kinds that fit the object: four for a policy, three for a claim, and
 * for any other type the id list is just 0. The constructor fills the checked list with every kind
 * unchecked. For a claim it also shows a combo of that claim's settlements. On Potvrda the checked
 * ids go to rezultat as strings. If a co-insurer or reinsurer share is checked, a settlement must
 * be picked and its id goes to idLikvidacije. The caller reads both fields after DialogResult.OK.
 */
using System;
using System.Collections.Specialized;
using System.Windows.Forms;
using DBPersistance;

namespace Osiguranje
{
	/// <summary>
	/// Kinds of documents to make for a policy (invoice, broker's commission, passive co-insurance
	/// and reinsurance premium) or a claim (compensation, co-insurers' and reinsurers' share, the
	/// shares for a settlement of the claim). rezultat holds the checked kinds as numbers.
	/// </summary>
	public class FormDokumentiIzbor : System.Windows.Forms.Form
	{
		public StringCollection rezultat;
		public int idLikvidacije;

		private DBCheckedListBox vrste;
		private Kombo komLikvidacija;
		private System.Windows.Forms.CheckedListBox checkedListBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox comboBox1;
		private System.Windows.Forms.Button buttonPotvrda;
		private System.Windows.Forms.Button buttonIzlaz;

		public FormDokumentiIzbor(TipObjekta tipObjekta, int idObjekta)
		{
			InitializeComponent();
			string vrsteObjekta = "0";
			if (tipObjekta == TipObjekta.Polisa)
				vrsteObjekta = (int)DokumentVrstaDEF.dvFaktura + "," + (int)DokumentVrstaDEF.dvProvizijaBrokera + "," +
					(int)DokumentVrstaDEF.dvPasivnaPremijaSaosiguranja + "," + (int)DokumentVrstaDEF.dvPasivnaPremijaReosiguranja;
			if (tipObjekta == TipObjekta.Steta)
				vrsteObjekta = (int)DokumentVrstaDEF.dvNaknadaStete + "," + (int)DokumentVrstaDEF.dvUcesceSaosiguravacaUSteti + "," +
					(int)DokumentVrstaDEF.dvUcesceReosiguravacaUSteti;
			vrste = new DBCheckedListBox(checkedListBox1,
				"SELECT DokumentVrsta, Naziv, FALSE AS Cekirano FROM f_DokumentVrsta WHERE DokumentVrsta IN (" + vrsteObjekta + ")",
				"DokumentVrsta", "Naziv", "Cekirano");
			vrste.Fill("");

			label1.Visible = comboBox1.Visible = tipObjekta == TipObjekta.Steta;
			komLikvidacija = new Kombo(comboBox1, "o_Likvidacija", "Likvidacija", null, false, "");
			// Each entry reads as number / date in dd.mm.yyyy, ordered by number.
			komLikvidacija.PopunitiKombo(DbSelect.Select("SELECT Likvidacija, CONCAT(Broj, ' / ', DATE_FORMAT(Datum, '%d.%m.%Y')) AS Tekst " +
				"FROM o_Likvidacija WHERE Steta = @p0 ORDER BY Broj", "", idObjekta).DefaultView, "Tekst");
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.checkedListBox1 = new System.Windows.Forms.CheckedListBox();
			this.label1 = new System.Windows.Forms.Label();
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.buttonPotvrda = new System.Windows.Forms.Button();
			this.buttonIzlaz = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// checkedListBox1
			// 
			this.checkedListBox1.CheckOnClick = true;
			this.checkedListBox1.Location = new System.Drawing.Point(12, 12);
			this.checkedListBox1.Name = "checkedListBox1";
			this.checkedListBox1.Size = new System.Drawing.Size(360, 124);
			this.checkedListBox1.TabIndex = 0;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(12, 151);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(120, 16);
			this.label1.Text = "Likvidacija:";
			// 
			// comboBox1
			// 
			this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox1.Location = new System.Drawing.Point(140, 148);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(232, 21);
			this.comboBox1.TabIndex = 1;
			// 
			// buttonPotvrda
			// 
			this.buttonPotvrda.Location = new System.Drawing.Point(140, 184);
			this.buttonPotvrda.Name = "buttonPotvrda";
			this.buttonPotvrda.Size = new System.Drawing.Size(120, 32);
			this.buttonPotvrda.TabIndex = 2;
			this.buttonPotvrda.Text = "Potvrda";
			this.buttonPotvrda.Click += new System.EventHandler(this.buttonPotvrda_Click);
			// 
			// buttonIzlaz
			// 
			this.buttonIzlaz.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonIzlaz.Location = new System.Drawing.Point(268, 184);
			this.buttonIzlaz.Name = "buttonIzlaz";
			this.buttonIzlaz.Size = new System.Drawing.Size(104, 32);
			this.buttonIzlaz.TabIndex = 3;
			this.buttonIzlaz.Text = "Izlaz";
			// 
			// FormDokumentiIzbor
			// 
			this.AcceptButton = this.buttonPotvrda;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonIzlaz;
			this.ClientSize = new System.Drawing.Size(384, 228);
			this.Controls.Add(this.checkedListBox1);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.comboBox1);
			this.Controls.Add(this.buttonPotvrda);
			this.Controls.Add(this.buttonIzlaz);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = global::Osiguranje.Properties.Resources.dalnelor;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormDokumentiIzbor";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Izbor dokumenata";
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// The shares in a claim are booked per settlement, so they need one chosen.
		/// </summary>
		private void buttonPotvrda_Click(object sender, System.EventArgs e)
		{
			rezultat = vrste.CheckedIdList();
			// The enum values are turned into their decimal text because CheckedIdList hands the
			// ids back as a StringCollection.
			bool ucesce = rezultat.Contains(((int)DokumentVrstaDEF.dvUcesceSaosiguravacaUSteti).ToString()) ||
				rezultat.Contains(((int)DokumentVrstaDEF.dvUcesceReosiguravacaUSteti).ToString());
			if (ucesce && komLikvidacija.Sifra() == null)
			{
				MessageBox.Show("Izaberite likvidaciju!", "Nepotpun unos");
				comboBox1.Focus();
				return;
			}
			// When no share is checked, idLikvidacije is left untouched and keeps its default 0.
			if (ucesce)
				idLikvidacije = int.Parse(komLikvidacija.Sifra());
			// Setting DialogResult closes the modal dialog; the early return above keeps it open
			// so the user can pick a settlement.
			DialogResult = DialogResult.OK;
		}
	}
}
