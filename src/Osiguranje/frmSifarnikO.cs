/*
 * Manages a code register over any table with a key column, SIFRA and NAZIV. The constructor
 * stores table, key and captions. nadjiPodatke reloads the list ordered by SIFRA and reselects a
 * row by key. postaviDugmad sets the buttons after every reload or selection change. Selecting a
 * row copies it into the text boxes. Novo and Izmena save them through the nested Red object.
 * Brisanje deletes after a confirmation and the UUpotrebi check. Izbor, visible only in selection
 * mode, returns the row in podaciIzbor with OK.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DBPersistance;
using MySql.Data.MySqlClient;

namespace Osiguranje
{
	/// <summary>
	/// Register of codes and names (SIFRA, NAZIV) in the frm* pattern, shared by frmSektoriO and
	/// frmKAPO: postaviPodatke loads the list, the fields under it take a new row or the changes
	/// of the chosen one. With izbor, Izbor returns the chosen row in podaciIzbor.
	/// </summary>
	public class frmSifarnikO : System.Windows.Forms.Form
	{
		public frmSifarnikO.PodaciIzbor podaciIzbor;
		/// <summary>
		/// izbor only decides whether the Izbor button is visible.
		/// </summary>
		private bool izbor;
		private string tabela;
		private string kljuc;
		private System.Windows.Forms.ListView listView1;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.TextBox textBox2;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Button button3;
		private System.Windows.Forms.Button button4;
		private System.Windows.Forms.Button button5;

		/// <summary>
		/// The sifra and naziv captions serve both the column headers and the labels beside the
		/// text boxes.
		/// </summary>
		protected frmSifarnikO(bool izbor, string tabela, string kljuc, string naslov, string sifra, string naziv)
		{
			InitializeComponent();
			this.izbor = izbor;
			this.tabela = tabela;
			this.kljuc = kljuc;
			Text = naslov;
			columnHeader1.Text = label1.Text = sifra;
			columnHeader2.Text = label2.Text = naziv;
		}

		/// <summary>
		/// Loads the list; call before ShowDialog.
		/// </summary>
		public void postaviPodatke()
		{
			nadjiPodatke(null);
		}

		/// <summary>
		/// A row that others point to is not deleted.
		/// </summary>
		protected virtual bool UUpotrebi(int id)
		{
			// The base lets every row be deleted; a subclass overrides this to return true for
			// rows that must stay.
			return false;
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.listView1 = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.textBox2 = new System.Windows.Forms.TextBox();
			this.button1 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.button3 = new System.Windows.Forms.Button();
			this.button4 = new System.Windows.Forms.Button();
			this.button5 = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// listView1
			// 
			this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.columnHeader1,
				this.columnHeader2});
			this.listView1.FullRowSelect = true;
			this.listView1.GridLines = true;
			this.listView1.HideSelection = false;
			this.listView1.Location = new System.Drawing.Point(12, 12);
			this.listView1.MultiSelect = false;
			this.listView1.Name = "listView1";
			this.listView1.Size = new System.Drawing.Size(460, 300);
			this.listView1.TabIndex = 0;
			this.listView1.View = System.Windows.Forms.View.Details;
			this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Width = 100;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Width = 330;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(12, 325);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(100, 16);
			// 
			// textBox1
			// 
			this.textBox1.Location = new System.Drawing.Point(112, 322);
			this.textBox1.MaxLength = 20;
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(120, 20);
			this.textBox1.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(12, 351);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(100, 16);
			// 
			// textBox2
			// 
			this.textBox2.Location = new System.Drawing.Point(112, 348);
			this.textBox2.MaxLength = 255;
			this.textBox2.Name = "textBox2";
			this.textBox2.Size = new System.Drawing.Size(360, 20);
			this.textBox2.TabIndex = 2;
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(12, 382);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(84, 26);
			this.button1.TabIndex = 3;
			this.button1.Text = "Novo";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// button2
			// 
			this.button2.Location = new System.Drawing.Point(102, 382);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(84, 26);
			this.button2.TabIndex = 4;
			this.button2.Text = "Izmena";
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// button3
			// 
			this.button3.Location = new System.Drawing.Point(192, 382);
			this.button3.Name = "button3";
			this.button3.Size = new System.Drawing.Size(84, 26);
			this.button3.TabIndex = 5;
			this.button3.Text = "Brisanje";
			this.button3.Click += new System.EventHandler(this.button3_Click);
			// 
			// button4
			// 
			this.button4.Location = new System.Drawing.Point(298, 382);
			this.button4.Name = "button4";
			this.button4.Size = new System.Drawing.Size(84, 26);
			this.button4.TabIndex = 6;
			this.button4.Text = "Izbor";
			this.button4.Click += new System.EventHandler(this.button4_Click);
			// 
			// button5
			// 
			this.button5.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button5.Location = new System.Drawing.Point(388, 382);
			this.button5.Name = "button5";
			this.button5.Size = new System.Drawing.Size(84, 26);
			this.button5.TabIndex = 7;
			this.button5.Text = "Izlaz";
			// 
			// frmSifarnikO
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.button5;
			this.ClientSize = new System.Drawing.Size(484, 420);
			this.Controls.Add(this.listView1);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.textBox2);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.button3);
			this.Controls.Add(this.button4);
			this.Controls.Add(this.button5);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = global::Osiguranje.Properties.Resources.dalnelor;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmSifarnikO";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		/// <summary>
		/// Reloads the list and chooses the row with the given id (null: none).
		/// </summary>
		private void nadjiPodatke(string id)
		{
			listView1.Items.Clear();
			// The key column is read first and kept in Tag, so later saves, deletes and Izbor
			// address rows by key, not by SIFRA.
			DataTable dt = DbSelect.Select("SELECT " + kljuc + ", SIFRA, NAZIV FROM " + tabela + " ORDER BY SIFRA", "");
			foreach(DataRow dr in dt.Rows)
			{
				ListViewItem red = new ListViewItem(dr["SIFRA"].ToString());
				red.SubItems.Add(dr["NAZIV"].ToString());
				red.Tag = dr[kljuc];
				listView1.Items.Add(red);
				// Keys are compared as text, so null selects nothing, and after a save the saved
				// row is chosen again.
				red.Selected = dr[kljuc].ToString() == id;
			}
			postaviDugmad();
		}

		/// <summary>
		/// Change, delete and Izbor need a chosen row; a guest loses the editing buttons, the
		/// Sifriranje right gives them back.
		/// </summary>
		private void postaviDugmad()
		{
			// Novo is enabled before the guest check. E.g. a guest without Sifriranje gets Novo,
			// Izmena and Brisanje turned off, while Izbor still follows the selection.
			bool izabrano = listView1.SelectedItems.Count > 0;
			button1.Enabled = true;
			button2.Enabled = button3.Enabled = button4.Enabled = izabrano;
			button4.Visible = izbor;
			var ovlascenjaUser = FormMain.glavnaForma.ovlascenja.podaciOvlascenja;
			if(ovlascenjaUser.GostUpremijskom && !ovlascenjaUser.Sifriranje)
				button1.Enabled = button2.Enabled = button3.Enabled = false;
		}

		/// <summary>
		/// The fields as a new row (izmena false) or over the chosen one.
		/// </summary>
		private void Upis(bool izmena)
		{
			// Only the code is required; an empty name is saved as an empty string.
			if(textBox1.Text.Trim() == "")
			{
				MessageBox.Show("Nedostaje šifra!", "Nepotpun unos");
				textBox1.Focus();
				return;
			}
			Red red = new Red(tabela, kljuc);
			if(izmena)
				red.SetValue(kljuc, listView1.SelectedItems[0].Tag);
			red.SetValue("SIFRA", textBox1.Text.Trim());
			red.SetValue("NAZIV", textBox2.Text.Trim());
			try
			{
				if(red.Save(!izmena))
					nadjiPodatke(red.GetValue(kljuc).ToString());
			}
			catch(MySqlException)
			{
				// Save has shown the server's message.
			}
		}

		private void listView1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(listView1.SelectedItems.Count > 0)
			{
				// Choosing a row copies its code and name into the text boxes, so Izmena starts
				// from the shown values. Losing the selection leaves the boxes as they were.
				textBox1.Text = listView1.SelectedItems[0].Text;
				textBox2.Text = listView1.SelectedItems[0].SubItems[1].Text;
			}
			postaviDugmad();
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			Upis(false);
		}

		private void button2_Click(object sender, System.EventArgs e)
		{
			Upis(true);
		}

		private void button3_Click(object sender, System.EventArgs e)
		{
			// The confirmation shows the name in quotes. The Tag cast requires the key to be an
			// int.
			ListViewItem izabrani = listView1.SelectedItems[0];
			if(Razno.OdlukaDaNe("'" + izabrani.SubItems[1].Text + "'", "") != DialogResult.Yes)
				return;
			if(UUpotrebi((int)izabrani.Tag))
			{
				Razno.NemoguceBrisanje();
				return;
			}
			Red red = new Red(tabela, kljuc);
			red.SetValue(kljuc, izabrani.Tag);
			if(red.Delete())
				nadjiPodatke(null);
		}

		private void button4_Click(object sender, System.EventArgs e)
		{
			ListViewItem izabrani = listView1.SelectedItems[0];
			// Izbor returns the code and name as shown in the list, not as typed in the text
			// boxes.
			podaciIzbor = new frmSifarnikO.PodaciIzbor((int)izabrani.Tag, izabrani.Text, izabrani.SubItems[1].Text);
			DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// A row of the register's table.
		/// </summary>
		private class Red : DbObject
		{
			/// <summary>
			/// Each save or delete builds a new Red; its three fields start null until SetValue
			/// fills them.
			/// </summary>
			public Red(string tabela, string kljuc)
			{
				table = tabela;
				fields.Add(kljuc, null);
				fields.Add("SIFRA", null);
				fields.Add("NAZIV", null);
				keys.Add("auto", kljuc);
			}
		}

		public struct PodaciIzbor
		{
			public int id;
			public string sifra;
			public string naziv;

			public PodaciIzbor(int id, string sifra, string naziv)
			{
				this.id = id;
				this.sifra = sifra;
				this.naziv = naziv;
			}
		}
	}
}
