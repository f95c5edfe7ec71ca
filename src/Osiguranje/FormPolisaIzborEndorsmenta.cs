/*
 * A modal list of every endorsement, checked where the policy already links to it. Potvrda
 * replaces those links in one transaction and closes with OK only after the commit.
 */
using System;
using System.Collections.Specialized;
using System.Windows.Forms;
using DBPersistance;

namespace Osiguranje
{
	/// <summary>
	/// Endorsements and annexes printed with a policy. On OK the policy's links are written anew,
	/// the checked endorsements numbered 1..n (RB) in the order of the list.
	/// </summary>
	public class FormPolisaIzborEndorsmenta : System.Windows.Forms.Form
	{
		private long idPolise;
		private DBCheckedListBox endorsmenti;
		private System.Windows.Forms.CheckedListBox checkedListBox1;
		private System.Windows.Forms.Button buttonPotvrda;
		private System.Windows.Forms.Button buttonIzlaz;
		private System.ComponentModel.Container components = null;

		public FormPolisaIzborEndorsmenta(string idPolise)
		{
			InitializeComponent();
			// A non-numeric id throws here, before any query runs.
			this.idPolise = long.Parse(idPolise);
			// The LEFT JOIN keeps every endorsement row, and Cekirano is true only where a link
			// for this policy exists. This is how the list shows all endorsements with the current
			// ones checked.
			endorsmenti = new DBCheckedListBox(checkedListBox1, DbSelect.Select(
				"SELECT E.Endorsment, E.Naziv, (PE.Polisa IS NOT NULL)AS Cekirano FROM o_Endorsment E LEFT JOIN o_PolisaEndorsmenti PE ON E.Endorsment = PE.Endorsment AND PE.Polisa = @p0", "", this.idPolise),
				"Endorsment", "Naziv", "Cekirano");
			endorsmenti.Fill("");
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
			this.checkedListBox1.Size = new System.Drawing.Size(360, 214);
			this.checkedListBox1.TabIndex = 0;
			// 
			// buttonPotvrda
			// 
			this.buttonPotvrda.Location = new System.Drawing.Point(192, 244);
			this.buttonPotvrda.Name = "buttonPotvrda";
			this.buttonPotvrda.Size = new System.Drawing.Size(88, 28);
			this.buttonPotvrda.TabIndex = 1;
			this.buttonPotvrda.Text = "Potvrda";
			this.buttonPotvrda.Click += new System.EventHandler(this.buttonPotvrda_Click);
			// 
			// buttonIzlaz
			// 
			this.buttonIzlaz.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonIzlaz.Location = new System.Drawing.Point(288, 244);
			this.buttonIzlaz.Name = "buttonIzlaz";
			this.buttonIzlaz.Size = new System.Drawing.Size(88, 28);
			this.buttonIzlaz.TabIndex = 2;
			this.buttonIzlaz.Text = "Izlaz";
			// 
			// FormPolisaIzborEndorsmenta
			// 
			this.AcceptButton = this.buttonPotvrda;
			this.CancelButton = this.buttonIzlaz;
			this.ClientSize = new System.Drawing.Size(392, 288);
			this.Controls.Add(this.checkedListBox1);
			this.Controls.Add(this.buttonPotvrda);
			this.Controls.Add(this.buttonIzlaz);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = global::Osiguranje.Properties.Resources.dalnelor;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormPolisaIzborEndorsmenta";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Endorsmenti / prilozi polise";
			this.ResumeLayout(false);
		}
		#endregion

		private void buttonPotvrda_Click(object sender, System.EventArgs e)
		{
			StringCollection izabrani = endorsmenti.CheckedIdList();
			DbConnection.BeginTransaction();
			bool ok = DbSelect.Execute("DELETE FROM o_PolisaEndorsmenti WHERE Polisa = @p0", idPolise);
			// Each insert runs only while ok is still true. For example, checked ids "7" then "3"
			// give rows (policy, 7, 1) and (policy, 3, 2).
			for (int i = 0; ok && i < izabrani.Count; i++)
				ok = DbSelect.Execute("INSERT INTO o_PolisaEndorsmenti (Polisa, Endorsment, RB) VALUES (@p0, @p1, @p2)", idPolise, long.Parse(izabrani[i]), i + 1);
			// A failed delete or insert rolls back everything, so the old links stay and the
			// dialog stays open. With nothing checked, the delete alone commits and the policy is
			// left with no links.
			if (!ok)
			{
				DbConnection.RollbackTransaction();
				MessageBox.Show("Neuspešan unos podataka u bazu!\n", "Greška");
				return;
			}
			DbConnection.CommitTransaction();
			DialogResult = DialogResult.OK;
		}
	}
}
