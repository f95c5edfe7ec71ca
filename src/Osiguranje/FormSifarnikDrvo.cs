/*
 * Tree counterpart of the grid register base. A derived register calls SetovanjeDrveta once, which
 * builds drvo on treeView1 and fills it. Every action works on the key of the selected node, taken
 * from drvo.Sifra(). After a save, drvo.Osvezi receives the saved key; after a delete or an Arhiva
 * toggle the whole tree is refilled. Button states are recomputed after each selection change and
 * action, and then the user's rights are applied.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DBPersistance;

namespace Osiguranje
{
	/// <summary>
	/// Browse form the tree registers share (FormOsiguranje, FormMestoTroska), beside the grid
	/// base FormSifarnik. A register names its tree and its Brisanje question (SetovanjeDrveta),
	/// puts its own search on panel1 beside textBox1, opens its edit dialog in Izmena and names
	/// its entity in Entitet. In selection mode rezultat is the chosen id.
	/// </summary>
	public abstract class FormSifarnikDrvo : System.Windows.Forms.Form
	{
		/// <summary>
		/// Null until SetovanjeDrveta, yet SetovanjeDugmica and every action use it, so a register
		/// must call SetovanjeDrveta before the form is shown.
		/// </summary>
		protected Drvo drvo;
		protected bool admin;
		protected bool izbor;
		/// <summary>
		/// Stays 0 until Izbor sets it.
		/// </summary>
		public int rezultat;
		private string kljuc;
		/// <summary>
		/// Text passed to the Yes/No question in Brisanje.
		/// </summary>
		private string podatak;
		private bool arhiva;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ToolBar toolBar1;
		protected System.Windows.Forms.ToolBarButton toolBarButton1;
		protected System.Windows.Forms.ToolBarButton toolBarButton2;
		protected System.Windows.Forms.ToolBarButton toolBarButton3;
		protected System.Windows.Forms.ToolBarButton toolBarButton16;
		private System.Windows.Forms.ToolBarButton toolBarButton10;
		private System.Windows.Forms.ToolBarButton toolBarButton6;
		protected System.Windows.Forms.ToolBarButton toolBarButton12;
		private System.Windows.Forms.ToolBarButton toolBarButton7;
		protected System.Windows.Forms.ToolBarButton toolBarButton11;
		protected System.Windows.Forms.Panel panel1;
		protected System.Windows.Forms.TextBox textBox1;
		protected System.Windows.Forms.TreeView treeView1;

		/// <summary>
		/// Leaves admin and izbor false, so Novo, Izmena, Brisanje and Arhiva stay disabled and
		/// Izbor stays hidden.
		/// </summary>
		protected FormSifarnikDrvo()
		{
			InitializeComponent();
		}

		protected FormSifarnikDrvo(bool admin, bool izbor) : this()
		{
			this.admin = admin;
			this.izbor = izbor;
		}

		/// <summary>
		/// Opens the register's edit dialog (id 0 for a new row) and returns its saved entity, or null
		/// when the dialog was left without saving.
		/// </summary>
		protected abstract DbObject Izmena(bool izmena, bool pregled, int id);

		/// <summary>
		/// A new entity of the register; Brisanje sets its key and deletes it.
		/// </summary>
		protected abstract DbObject Entitet();

		/// <summary>
		/// Builds the tree and fills it. podatak is what Brisanje asks about ("izabrani podatak");
		/// arhiva shows the Arhiva toggle: without it only the rows not archived are shown, with it
		/// the archived ones too, so an archived row still hangs under its parent.
		/// </summary>
		protected void SetovanjeDrveta(string tabela, string kljuc, string roditelj, string[] tekst, string podatak, bool arhiva)
		{
			this.kljuc = kljuc;
			this.podatak = podatak;
			this.arhiva = arhiva;
			toolBarButton12.Visible = arhiva;
			drvo = new Drvo(treeView1, tabela, kljuc, roditelj, tekst);
			SetovanjeFiltera();
		}

		/// <summary>
		/// A guest loses the editing buttons; the Sifriranje right gives them back.
		/// </summary>
		private void UcitavanjeOvlascenja()
		{
			// Private here, unlike in the grid base, so a tree register cannot override the rights
			// check.
			var ovlascenjaUser = FormMain.glavnaForma.ovlascenja.podaciOvlascenja;

			if (ovlascenjaUser.GostUpremijskom && !ovlascenjaUser.Sifriranje)
			{
				toolBarButton1.Enabled = false;		//novo
				toolBarButton3.Enabled = false;		//izmena
				toolBarButton16.Enabled = false;	//brisanje
				toolBarButton12.Enabled = false;	//arhiva
			}
		}

		protected override void Dispose( bool disposing )
		{
			if(disposing)
				if (components != null)
					components.Dispose();
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.toolBar1 = new System.Windows.Forms.ToolBar();
			this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton2 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton3 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton16 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton10 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton6 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton12 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton7 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton11 = new System.Windows.Forms.ToolBarButton();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.panel1 = new System.Windows.Forms.Panel();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.treeView1 = new System.Windows.Forms.TreeView();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolBar1
			// 
			this.toolBar1.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.toolBar1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																						this.toolBarButton1,
																						this.toolBarButton2,
																						this.toolBarButton3,
																						this.toolBarButton16,
																						this.toolBarButton10,
																						this.toolBarButton6,
																						this.toolBarButton12,
																						this.toolBarButton7,
																						this.toolBarButton11});
			this.toolBar1.DropDownArrows = true;
			this.toolBar1.ImageList = this.imageList1;
			this.toolBar1.Location = new System.Drawing.Point(0, 0);
			this.toolBar1.Name = "toolBar1";
			this.toolBar1.ShowToolTips = true;
			this.toolBar1.Size = new System.Drawing.Size(695, 48);
			this.toolBar1.TabIndex = 10;
			this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
			// 
			// toolBarButton1
			// 
			this.toolBarButton1.ImageIndex = 1;
			this.toolBarButton1.Name = "toolBarButton1";
			this.toolBarButton1.Text = "Novo";
			// 
			// toolBarButton2
			// 
			this.toolBarButton2.ImageIndex = 0;
			this.toolBarButton2.Name = "toolBarButton2";
			this.toolBarButton2.Text = "Pregled";
			// 
			// toolBarButton3
			// 
			this.toolBarButton3.ImageIndex = 2;
			this.toolBarButton3.Name = "toolBarButton3";
			this.toolBarButton3.Text = "Izmena";
			// 
			// toolBarButton16
			// 
			this.toolBarButton16.ImageIndex = 11;
			this.toolBarButton16.Name = "toolBarButton16";
			this.toolBarButton16.Text = "Brisanje";
			// 
			// toolBarButton10
			// 
			this.toolBarButton10.Name = "toolBarButton10";
			this.toolBarButton10.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// toolBarButton6
			// 
			this.toolBarButton6.ImageIndex = 9;
			this.toolBarButton6.Name = "toolBarButton6";
			this.toolBarButton6.Pushed = true;
			this.toolBarButton6.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
			this.toolBarButton6.Text = "Pretraga";
			this.toolBarButton6.ToolTipText = "Pretraga";
			// 
			// toolBarButton12
			// 
			this.toolBarButton12.ImageIndex = 4;
			this.toolBarButton12.Name = "toolBarButton12";
			this.toolBarButton12.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
			this.toolBarButton12.Text = "Arhiva";
			// 
			// toolBarButton7
			// 
			this.toolBarButton7.Name = "toolBarButton7";
			this.toolBarButton7.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// toolBarButton11
			// 
			this.toolBarButton11.ImageIndex = 10;
			this.toolBarButton11.Name = "toolBarButton11";
			this.toolBarButton11.Text = "Izbor";
			// 
			// imageList1
			// 
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.textBox1);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 48);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(695, 28);
			this.panel1.TabIndex = 12;
			// 
			// textBox1
			// 
			this.textBox1.Location = new System.Drawing.Point(4, 4);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(200, 20);
			this.textBox1.TabIndex = 0;
			// 
			// treeView1
			// 
			this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeView1.HideSelection = false;
			this.treeView1.Location = new System.Drawing.Point(0, 76);
			this.treeView1.Name = "treeView1";
			this.treeView1.Size = new System.Drawing.Size(695, 354);
			this.treeView1.TabIndex = 11;
			this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
			// 
			// FormSifarnikDrvo
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(695, 430);
			this.Controls.Add(this.treeView1);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.toolBar1);
			this.Icon = global::Osiguranje.Properties.Resources.dalnelor;
			this.Name = "FormSifarnikDrvo";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		private void SetovanjeFiltera()
		{
			// Traced: with Arhiviran and Arhiva released, the condition is "IFNULL(Arhiviran,0) =
			// 0"; with Arhiva pushed, or with no Arhiviran, it is null and every row is loaded.
			drvo.PopunitiDrvo(arhiva && !toolBarButton12.Pushed ? "IFNULL(Arhiviran,0) = 0" : null);
			SetovanjeDugmica();
		}

		private void SetovanjeDugmica()
		{
			// An empty Sifra counts as nothing selected, which disables Pregled, Izmena, Brisanje
			// and Izbor.
			bool izabrano = drvo.Sifra() != "";
			toolBarButton1.Enabled = admin;
			toolBarButton2.Enabled = izabrano;
			toolBarButton3.Enabled = admin && izabrano;
			toolBarButton16.Enabled = admin && izabrano;
			toolBarButton12.Enabled = admin;
			toolBarButton7.Visible = izbor;
			toolBarButton11.Visible = izbor;
			toolBarButton11.Enabled = izabrano;

			// Runs last, so the rights have the last word.
			UcitavanjeOvlascenja();
		}

		#region OBRADA DOGADJAJA NA CONTROLAMA
		private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			if(e.Button.Equals(toolBarButton1))		Manipulacija(false,false);
			if(e.Button.Equals(toolBarButton2))		Manipulacija(true,true);
			if(e.Button.Equals(toolBarButton3))		Manipulacija(true,false);
			if(e.Button.Equals(toolBarButton16))	Brisanje();
			// There is no search strip here; Pretraga only shows or hides panel1 together with the
			// register's own search controls on it.
			if(e.Button.Equals(toolBarButton6))		panel1.Visible = toolBarButton6.Pushed;
			if(e.Button.Equals(toolBarButton12))	SetovanjeFiltera();
			if(e.Button.Equals(toolBarButton11))	Izbor();
		}

		/// <summary>
		/// Keeps the buttons in step with the selected node.
		/// </summary>
		private void treeView1_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			SetovanjeDugmica();
		}
		#endregion

		#region FUNKCIJE KOJE RADE SVE
		private void Manipulacija(bool izmena, bool pregled)
		{
			// Pregled and Izmena are enabled only with a node selected, so Sifra is non-empty
			// here.
			int id = izmena ? int.Parse(drvo.Sifra()) : 0;
			DbObject entitet = Izmena(izmena, pregled, id);
			if(entitet != null && !pregled)
				drvo.Osvezi(entitet.GetValue(kljuc).ToString());
			SetovanjeDugmica();
		}

		private void Brisanje()
		{
			// Unlike the grid base, there is no DozvoljenaIzmena check before the question.
			if(Razno.OdlukaDaNe(podatak,"")!=DialogResult.Yes)
				return;
			// Delete refuses a row in use with "Podatak je u upotrebi".
			DbObject entitet = Entitet();
			entitet.SetValue(kljuc, int.Parse(drvo.Sifra()));
			// On success the whole tree is refilled under the current Arhiva state instead of
			// removing a single node.
			if(entitet.Delete())
				SetovanjeFiltera();
		}

		private void Izbor()
		{
			// The selected node's key is parsed to int; setting DialogResult closes the modal form
			// with OK.
			rezultat = int.Parse(drvo.Sifra());
			DialogResult = DialogResult.OK;
		}
		#endregion
	}
}
