using System;
using System.Windows.Forms;
using DBPersistance;

namespace Osiguranje
{
	/// <summary>
	/// Mesta prihoda/troškova: the tree of cost centres (Nad_MestoTroska), searched as one types.
	/// Izbor returns the chosen id in rezultat.
	/// </summary>
	public class FormMestoTroska : FormSifarnikDrvo
	{
		private System.Windows.Forms.Label label1;

		public FormMestoTroska(bool admin, bool izbor) : base(admin, izbor)
		{
			InitializeComponent();
			// A place that has places under it, or is in use, is not deleted.
			SetovanjeDrveta("o_MestoTroska", "MestoTroska", "Nad_MestoTroska", new string[]{"IFNULL(Sifra,'')", "' '", "Naziv"},
				"izabrani podatak", false);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			this.toolBarButton1.ToolTipText = "Unos novog mesta";
			this.toolBarButton2.ToolTipText = "Pregled izabranog mesta";
			this.toolBarButton3.ToolTipText = "Izmena izabranog mesta";
			this.toolBarButton16.ToolTipText = "Brisanje izabranog mesta";
			this.toolBarButton11.ToolTipText = "Izbor označenog mesta";
			// The search box comes first in the tab order, so it has the focus.
			this.panel1.TabIndex = 1;
			this.panel1.Controls.Add(this.label1);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 7);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(48, 16);
			this.label1.Text = "Traži:";
			// 
			// textBox1
			// 
			this.textBox1.Location = new System.Drawing.Point(56, 4);
			this.textBox1.Size = new System.Drawing.Size(240, 20);
			this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
			this.textBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox1_KeyDown);
			// 
			// FormMestoTroska
			// 
			this.ClientSize = new System.Drawing.Size(500, 430);
			this.Name = "FormMestoTroska";
			this.Text = "Mesta prihoda/troškova";
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion

		private void textBox1_TextChanged(object sender, System.EventArgs e)
		{
			drvo.Pretraga(textBox1.Text, true, true);
		}

		/// <summary>
		/// Enter goes on to the next place that holds the text, and from the last back to the first.
		/// </summary>
		private void textBox1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Enter && drvo.Pretraga(textBox1.Text, false, true) == null)
				drvo.Pretraga(textBox1.Text, true, true);
		}

		protected override DbObject Izmena(bool izmena, bool pregled, int id)
		{
			FormMestoTroskaEdit edit = new FormMestoTroskaEdit(izmena, pregled, id);
			return edit.ShowDialog(this) == DialogResult.OK ? edit.mestoTroska : null;
		}

		protected override DbObject Entitet()
		{
			return new MestoTroska();
		}
	}
}
