using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Osiguranje
{
	/// <summary>
	/// Mesta prihoda/troškova: the tree of cost centres (Nad_MestoTroska) through Drvo, with the
	/// registers' toolbar. Izbor returns the chosen id in rezultat.
	/// </summary>
	public class FormMestoTroska : System.Windows.Forms.Form
	{
		private bool admin;
		private bool izbor;
		public int rezultat;
		private Drvo drvo;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ToolBar toolBar1;
		private System.Windows.Forms.ToolBarButton toolBarButton1;
		private System.Windows.Forms.ToolBarButton toolBarButton2;
		private System.Windows.Forms.ToolBarButton toolBarButton3;
		private System.Windows.Forms.ToolBarButton toolBarButton16;
		private System.Windows.Forms.ToolBarButton toolBarButton10;
		private System.Windows.Forms.ToolBarButton toolBarButton6;
		private System.Windows.Forms.ToolBarButton toolBarButton7;
		private System.Windows.Forms.ToolBarButton toolBarButton11;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.TreeView treeView1;

		public FormMestoTroska(bool admin, bool izbor)
		{
			InitializeComponent();
			this.admin = admin;
			this.izbor = izbor;
			drvo = new Drvo(treeView1, "o_MestoTroska", "MestoTroska", "Nad_MestoTroska", new string[]{"IFNULL(Sifra,'')", "' '", "Naziv"});
			drvo.PopunitiDrvo();
			SetovanjeDugmica();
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
			this.toolBarButton7 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton11 = new System.Windows.Forms.ToolBarButton();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.panel1 = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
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
																						this.toolBarButton7,
																						this.toolBarButton11});
			this.toolBar1.DropDownArrows = true;
			this.toolBar1.ImageList = this.imageList1;
			this.toolBar1.Location = new System.Drawing.Point(0, 0);
			this.toolBar1.Name = "toolBar1";
			this.toolBar1.ShowToolTips = true;
			this.toolBar1.Size = new System.Drawing.Size(500, 48);
			this.toolBar1.TabIndex = 0;
			this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
			// 
			// toolBarButton1
			// 
			this.toolBarButton1.ImageIndex = 1;
			this.toolBarButton1.Name = "toolBarButton1";
			this.toolBarButton1.Text = "Novo";
			this.toolBarButton1.ToolTipText = "Unos novog mesta";
			// 
			// toolBarButton2
			// 
			this.toolBarButton2.ImageIndex = 0;
			this.toolBarButton2.Name = "toolBarButton2";
			this.toolBarButton2.Text = "Pregled";
			this.toolBarButton2.ToolTipText = "Pregled izabranog mesta";
			// 
			// toolBarButton3
			// 
			this.toolBarButton3.ImageIndex = 2;
			this.toolBarButton3.Name = "toolBarButton3";
			this.toolBarButton3.Text = "Izmena";
			this.toolBarButton3.ToolTipText = "Izmena izabranog mesta";
			// 
			// toolBarButton16
			// 
			this.toolBarButton16.ImageIndex = 11;
			this.toolBarButton16.Name = "toolBarButton16";
			this.toolBarButton16.Text = "Brisanje";
			this.toolBarButton16.ToolTipText = "Brisanje izabranog mesta";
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
			this.toolBarButton11.ToolTipText = "Izbor označenog mesta";
			// 
			// imageList1
			// 
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.textBox1);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 48);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(500, 28);
			this.panel1.TabIndex = 1;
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
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(240, 20);
			this.textBox1.TabIndex = 0;
			this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
			this.textBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox1_KeyDown);
			// 
			// treeView1
			// 
			this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeView1.HideSelection = false;
			this.treeView1.Location = new System.Drawing.Point(0, 76);
			this.treeView1.Name = "treeView1";
			this.treeView1.Size = new System.Drawing.Size(500, 354);
			this.treeView1.TabIndex = 2;
			this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
			// 
			// FormMestoTroska
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(500, 430);
			this.Controls.Add(this.treeView1);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.toolBar1);
			this.Icon = global::Osiguranje.Properties.Resources.dalnelor;
			this.Name = "FormMestoTroska";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Mesta prihoda/troškova";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		private void SetovanjeDugmica()
		{
			bool izabrano = drvo.Sifra() != "";
			this.toolBarButton1.Enabled = admin;
			this.toolBarButton2.Enabled = izabrano;
			this.toolBarButton3.Enabled = admin && izabrano;
			this.toolBarButton16.Enabled = admin && izabrano;
			this.toolBarButton7.Visible = izbor;
			this.toolBarButton11.Visible = izbor;
			this.toolBarButton11.Enabled = izabrano;

			// Runs last, so the rights have the last word.
			UcitavanjeOvlascenja();
		}

		/// <summary>
		/// A guest loses the editing buttons; the Sifriranje right gives them back.
		/// </summary>
		private void UcitavanjeOvlascenja()
		{
			var ovlascenjaUser = FormMain.glavnaForma.ovlascenja.podaciOvlascenja;

			if (ovlascenjaUser.GostUpremijskom && !ovlascenjaUser.Sifriranje)
			{
				toolBarButton1.Enabled = false;		//novo
				toolBarButton3.Enabled = false;		//izmena
				toolBarButton16.Enabled = false;	//brisanje
			}
		}

		#region OBRADA DOGADJAJA NA CONTROLAMA
		private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			if(e.Button.Equals(toolBarButton1))		Manipulacija(false,false);
			if(e.Button.Equals(toolBarButton2))		Manipulacija(true,true);
			if(e.Button.Equals(toolBarButton3))		Manipulacija(true,false);
			if(e.Button.Equals(toolBarButton16))	Brisanje();
			if(e.Button.Equals(toolBarButton6))		panel1.Visible = toolBarButton6.Pushed;
			if(e.Button.Equals(toolBarButton11))	Izbor();
		}

		private void treeView1_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			SetovanjeDugmica();
		}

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
		#endregion

		#region FUNKCIJE KOJE RADE SVE
		private void Manipulacija(bool izmena, bool pregled)
		{
			int id = izmena ? int.Parse(drvo.Sifra()) : 0;
			FormMestoTroskaEdit edit = new FormMestoTroskaEdit(izmena, pregled, id);
			if(edit.ShowDialog(this) == DialogResult.OK && !pregled)
				drvo.Osvezi(edit.mestoTroska.GetValue("MestoTroska").ToString());
			SetovanjeDugmica();
		}

		/// <summary>
		/// A place that has places under it, or is in use, is not deleted ("Podatak je u upotrebi").
		/// </summary>
		private void Brisanje()
		{
			if(Razno.OdlukaDaNe("izabrani podatak","")!=DialogResult.Yes)
				return;
			MestoTroska mesto = new MestoTroska();
			mesto.SetValue("MestoTroska", int.Parse(drvo.Sifra()));
			if(mesto.Delete())
				drvo.PopunitiDrvo();
			SetovanjeDugmica();
		}

		private void Izbor()
		{
			rezultat = int.Parse(drvo.Sifra());
			DialogResult = DialogResult.OK;
		}
		#endregion
	}
}
