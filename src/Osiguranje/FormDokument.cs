using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

namespace Osiguranje
{
	//
	// Opis:
	//	Forma za prikaz, filtriranje i manipulisenje dokumentima.
	// 
	public class FormDokument : System.Windows.Forms.Form
	{
		#region --------------------- INICIJALIZACIJA ---------------------
		
		/// <summary>
		/// Opens the list limited to one policy, claim, partner or document. The chained
		/// constructor has already loaded the table and applied a filter with an empty fixed part.
		/// This body stores the object kind and id, adds the object's number or name to the
		/// caption, and runs SetovanjeFiltera again with the fixed clause in place.
		/// </summary>
		public FormDokument(bool admin, bool izbor,
							int idObjekta, TipObjekta tipObjekta) : this(admin,izbor)
		{
			this.idObjekta = idObjekta;
			this.tipObjekta = tipObjekta;
		
			// Postavlja se naslov
			string s;
			// Each branch reads one scalar for the caption. TipObjekta.Dokument and any other kind
			// fall to the default branch, which looks the id up in o_Dokument.
			switch(tipObjekta)
			{
				case TipObjekta.Polisa:
					s = DBPersistance.DbSelect.ExecuteScalar("SELECT PO.Broj FROM o_Polisa PO WHERE PO.Polisa = "+idObjekta).ToString();
					Text = Text + "  [Polisa: " + s + "]";
				break;
				case TipObjekta.Steta:
					// MySQL CONCAT_WS joins its parts with a space and skips NULLs. A claim mark
					// A, letter B, number 12 and year N gives "AB 12 / N". If the left join finds
					// no insurance row, CONCAT(NULL, letter) is NULL and the label shrinks to "12
					// / N".
					s = DBPersistance.DbSelect.ExecuteScalar("SELECT CAST(CONCAT_WS(' ',CONCAT(OS.OznakaStete,S.Slovo),S.Broj,'/',S.Godina)AS CHAR) FROM o_Steta S LEFT JOIN o_Osiguranje OS ON S.Osiguranje = OS.OSiguranje WHERE S.Steta = "+idObjekta).ToString();
					Text = Text + "  [Šteta: " + s + "]";
				break;
				case TipObjekta.Partner:
					s = DBPersistance.DbSelect.ExecuteScalar("SELECT Naziv FROM Partner WHERE Partner = "+idObjekta).ToString();
					Text = Text + "  [Partner: " + s + "]";
				break;
				default:
					s = DBPersistance.DbSelect.ExecuteScalar("SELECT Broj FROM o_Dokument WHERE Dokument = "+idObjekta).ToString();
					Text = Text + "  [Dokument: " + s + "]";
				break;
			}
			// The enum converts to its member name. Polisa with id 42 gives "Polisa = 42 AND ",
			// which matches the Polisa column of the loaded table; the same holds for Steta,
			// Partner and Dokument. The trailing AND is completed by the storno clause that
			// SetovanjeFiltera always appends.
			filterZakucan = tipObjekta+" = "+idObjekta+" AND ";
			SetovanjeFiltera();
		}
		
		/// <summary>
		/// admin and izbor must be stored before SetovanjeTabele, because SetovanjeDugmica, reached
		/// through it, reads both. The starting filter is whatever the form-wide FormDokumentFilter
		/// already holds, and the Filtriranje toggle is pushed so that filter applies at once.
		/// </summary>
		public FormDokument(bool admin, bool izbor) : this()
		{
			this.admin = admin;
			this.izbor = izbor;
			
			filter = fFilter.filter;
			toolBarButton9.Pushed = true;
			
			SetovanjeTabele();
		}
		
		/// <summary>
		/// Builds the designer controls and gives podaciInstrukcije two empty lists, which
		/// PripremaStampeFakture clears and refills for each printed invoice. Used alone, this
		/// constructor loads no data, so pogled stays null.
		/// </summary>
		public FormDokument()
		{
			InitializeComponent();

			ArrayList kolonaLevo = new ArrayList();
			ArrayList kolonaDesno = new ArrayList();
			podaciInstrukcije = new PodaciInstrukcije(ref kolonaLevo, ref kolonaDesno);
		}
		#region Ovlasceni

		/// <summary>
		/// Lays the logged-in user's permission flags over the states SetovanjeDugmica computed. It
		/// runs at the end of SetovanjeDugmica and on Load, so it always has the last word. Only
		/// three of the flags change anything: two turn the write buttons off and a later one turns
		/// them back on.
		/// </summary>
		private void UcitavanjeOvlascenja()
		{
			if (FormMain.glavnaForma.ovlascenja.podaciOvlascenja.praviKorisnickeNaloge)
			{
			}
			if (FormMain.glavnaForma.ovlascenja.podaciOvlascenja.Sifriranje)
			{
			}
			if (FormMain.glavnaForma.ovlascenja.podaciOvlascenja.PraviPoliseAneksePolisa)
			{
			}
			if (FormMain.glavnaForma.ovlascenja.podaciOvlascenja.ObradaStetaLikvidacije)
			{
				// Turns off Novo, Izmena, Storniranje, Brisanje and the Storno view toggle,
				// whatever admin allowed.
				this.toolBarButton1.Enabled = false;
				this.toolBarButton3.Enabled = false;
				this.toolBarButton4.Enabled = false;
				this.toolBarButton16.Enabled = false;

				this.toolBarButton12.Enabled = false;
			}
			if (FormMain.glavnaForma.ovlascenja.podaciOvlascenja.GostUpremijskom)
			{
				this.toolBarButton1.Enabled = false;
				this.toolBarButton3.Enabled = false;
				this.toolBarButton4.Enabled = false;
				this.toolBarButton16.Enabled = false;

				this.toolBarButton12.Enabled = false;
			}

            // Checked after the two restricting flags, so this permission re-enables the buttons
            // even when one of them turned the buttons off, under the same row and storno rules.
            if (FormMain.glavnaForma.ovlascenja.podaciOvlascenja.PraviUnosiDokumentaTacnost)
            {
                // pogled is null when only the parameterless constructor ran before Load. Novo and
                // the Storno toggle are enabled here even when admin is false.
                bool imaRedova = (pogled != null && pogled.Count > 0);
                this.toolBarButton1.Enabled = true;
                this.toolBarButton3.Enabled = (imaRedova && !toolBarButton12.Pushed);
                this.toolBarButton4.Enabled = (imaRedova && !toolBarButton12.Pushed);
                this.toolBarButton16.Enabled = (imaRedova && !toolBarButton12.Pushed);

                this.toolBarButton12.Enabled = true;
            }
        }

		#endregion

        private void FormSteta_Load(object sender, EventArgs e)
        {
            UcitavanjeOvlascenja();
        }
		
		protected override void Dispose( bool disposing )
		{
			// components owns the image list and the context menu created against it in
			// InitializeComponent. They are released only through an explicit Dispose.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ToolBar toolBar1;
		/// <summary>
		/// Novo: starts Manipulacija(false, false), either straight into the editor or through the
		/// type picker.
		/// </summary>
		private System.Windows.Forms.ToolBarButton toolBarButton1;
		private System.Windows.Forms.ToolBarButton toolBarButton2;
		private System.Windows.Forms.ToolBarButton toolBarButton3;
		private System.Windows.Forms.ToolBarButton toolBarButton4;
		private System.Windows.Forms.ToolBarButton toolBarButton5;
		private System.Windows.Forms.ToolBarButton toolBarButton8;
		/// <summary>
		/// Filtriranje toggle. While it is pushed, SetovanjeFiltera includes the filter dialog's
		/// expression; while it is released, only the fixed clause and the storno clause apply.
		/// </summary>
		private System.Windows.Forms.ToolBarButton toolBarButton9;
		private System.Windows.Forms.ToolBarButton toolBarButton10;
		/// <summary>
		/// Storno toggle. Pushed, the view shows only stornirani documents and Izmena, Storniranje
		/// and Brisanje stay disabled.
		/// </summary>
		private System.Windows.Forms.ToolBarButton toolBarButton12;
		private System.Windows.Forms.ToolBarButton toolBarButton13;
		private System.Windows.Forms.ToolBarButton toolBarButton14;
		private System.Windows.Forms.ToolBarButton toolBarButton15;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn1;
		private System.Windows.Forms.DataGrid dataGrid1;
		private System.Windows.Forms.DataGridTableStyle dataGridTableStyle1;
		/// <summary>
		/// Pretraga toggle, pushed at start; Pretraga shows or hides findToolStrip1 to match it.
		/// </summary>
		private System.Windows.Forms.ToolBarButton toolBarButton6;
		private System.Windows.Forms.ToolBarButton toolBarButton7;
		/// <summary>
		/// Izbor button, shown only when the form was opened with izbor true.
		/// </summary>
		private System.Windows.Forms.ToolBarButton toolBarButton11;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn2;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn3;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn4;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn5;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn6;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn7;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn8;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn9;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn11;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn12;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn13;
		private System.Windows.Forms.DataGridTextBoxColumn dtcBroker;
		private LorreBex.Kontrole.FindToolStrip findToolStrip1;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
		private System.Windows.Forms.ToolStripMenuItem stampaToolStripMenuItem;
		private System.Windows.Forms.ToolBarButton toolBarButton16;
		private System.Windows.Forms.ToolStripMenuItem stampaPoRizicimaToolStripMenuItem;

		/// <summary>
		/// Designer layout. The table style's MappingName "Dokumenti" must equal the table name
		/// SetovanjeTabele passes to DbSelect.Select. Each column's MappingName (Broj, dvNaziv,
		/// poBroj, broker, paNaziv and so on) must equal an alias in that query for the column to
		/// be styled. Buttons are matched by reference in toolBar1_ButtonClick, so their order in
		/// AddRange only changes the layout.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDokument));
			this.toolBar1 = new System.Windows.Forms.ToolBar();
			this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton2 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton3 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton4 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton16 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton5 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton8 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton9 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton10 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton6 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton12 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton13 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton14 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton15 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton7 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton11 = new System.Windows.Forms.ToolBarButton();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.dataGridTextBoxColumn1 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGrid1 = new System.Windows.Forms.DataGrid();
			this.dataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
			this.dataGridTextBoxColumn6 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn5 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dtcBroker = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn7 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn8 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn9 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn11 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn12 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn2 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn13 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn3 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn4 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.stampaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.stampaPoRizicimaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.findToolStrip1 = new LorreBex.Kontrole.FindToolStrip();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
			this.contextMenuStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolBar1
			// 
			this.toolBar1.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.toolBar1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
				this.toolBarButton1,
				this.toolBarButton2,
				this.toolBarButton3,
				this.toolBarButton4,
				this.toolBarButton16,
				this.toolBarButton5,
				this.toolBarButton8,
				this.toolBarButton9,
				this.toolBarButton10,
				this.toolBarButton6,
				this.toolBarButton12,
				this.toolBarButton13,
				this.toolBarButton14,
				this.toolBarButton15,
				this.toolBarButton7,
				this.toolBarButton11});
			this.toolBar1.DropDownArrows = true;
			this.toolBar1.ImageList = this.imageList1;
			this.toolBar1.Location = new System.Drawing.Point(0, 0);
			this.toolBar1.Name = "toolBar1";
			this.toolBar1.ShowToolTips = true;
			this.toolBar1.Size = new System.Drawing.Size(680, 48);
			this.toolBar1.TabIndex = 10;
			this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
			// 
			// toolBarButton1
			// 
			this.toolBarButton1.ImageIndex = 1;
			this.toolBarButton1.Name = "toolBarButton1";
			this.toolBarButton1.Text = "Novo";
			this.toolBarButton1.ToolTipText = "Unos novog dokumenta";
			// 
			// toolBarButton2
			// 
			this.toolBarButton2.ImageIndex = 0;
			this.toolBarButton2.Name = "toolBarButton2";
			this.toolBarButton2.Text = "Pregled";
			this.toolBarButton2.ToolTipText = "Pregled izabranog dokumenta";
			// 
			// toolBarButton3
			// 
			this.toolBarButton3.ImageIndex = 2;
			this.toolBarButton3.Name = "toolBarButton3";
			this.toolBarButton3.Text = "Izmena";
			this.toolBarButton3.ToolTipText = "Izmena izabranog dokumenta";
			// 
			// toolBarButton4
			// 
			this.toolBarButton4.ImageIndex = 3;
			this.toolBarButton4.Name = "toolBarButton4";
			this.toolBarButton4.Text = "Storniranje";
			this.toolBarButton4.ToolTipText = "Storniranje izabranog dokumenta";
			// 
			// toolBarButton16
			// 
			this.toolBarButton16.ImageIndex = 11;
			this.toolBarButton16.Name = "toolBarButton16";
			this.toolBarButton16.Text = "Brisanje";
			this.toolBarButton16.ToolTipText = "Brisanje izabranog dokumenta";
			// 
			// toolBarButton5
			// 
			this.toolBarButton5.Name = "toolBarButton5";
			this.toolBarButton5.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// toolBarButton8
			// 
			this.toolBarButton8.ImageIndex = 6;
			this.toolBarButton8.Name = "toolBarButton8";
			this.toolBarButton8.Text = "Filter";
			this.toolBarButton8.ToolTipText = "Postavljanje filtera";
			// 
			// toolBarButton9
			// 
			this.toolBarButton9.ImageIndex = 5;
			this.toolBarButton9.Name = "toolBarButton9";
			this.toolBarButton9.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
			this.toolBarButton9.Text = "Filtriranje";
			this.toolBarButton9.ToolTipText = "Filtriranje prikaza";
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
			this.toolBarButton12.Text = "Storno";
			this.toolBarButton12.ToolTipText = "Prikaz Važećih / Storniranih dokumenata";
			// 
			// toolBarButton13
			// 
			this.toolBarButton13.Name = "toolBarButton13";
			this.toolBarButton13.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// toolBarButton14
			// 
			this.toolBarButton14.ImageIndex = 7;
			this.toolBarButton14.Name = "toolBarButton14";
			this.toolBarButton14.Text = "Štampa registra";
			this.toolBarButton14.ToolTipText = "Štampa registra dokumenata";
			// 
			// toolBarButton15
			// 
			this.toolBarButton15.ImageIndex = 8;
			this.toolBarButton15.Name = "toolBarButton15";
			this.toolBarButton15.Text = "Štampa";
			this.toolBarButton15.ToolTipText = "Štampa izabranog dokumenta";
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
			this.toolBarButton11.ToolTipText = "Izbor označenog dokumenta";
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "");
			this.imageList1.Images.SetKeyName(1, "");
			this.imageList1.Images.SetKeyName(2, "");
			this.imageList1.Images.SetKeyName(3, "");
			this.imageList1.Images.SetKeyName(4, "");
			this.imageList1.Images.SetKeyName(5, "");
			this.imageList1.Images.SetKeyName(6, "");
			this.imageList1.Images.SetKeyName(7, "");
			this.imageList1.Images.SetKeyName(8, "");
			this.imageList1.Images.SetKeyName(9, "");
			this.imageList1.Images.SetKeyName(10, "");
			this.imageList1.Images.SetKeyName(11, "");
			// 
			// dataGridTextBoxColumn1
			// 
			this.dataGridTextBoxColumn1.Format = "";
			this.dataGridTextBoxColumn1.FormatInfo = null;
			this.dataGridTextBoxColumn1.HeaderText = "Broj";
			this.dataGridTextBoxColumn1.MappingName = "Broj";
			this.dataGridTextBoxColumn1.NullText = "";
			this.dataGridTextBoxColumn1.ReadOnly = true;
			this.dataGridTextBoxColumn1.Width = 75;
			// 
			// dataGrid1
			// 
			this.dataGrid1.AlternatingBackColor = System.Drawing.Color.Lavender;
			this.dataGrid1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.dataGrid1.BackgroundColor = System.Drawing.Color.LightGray;
			this.dataGrid1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.dataGrid1.CaptionBackColor = System.Drawing.Color.LightSteelBlue;
			this.dataGrid1.CaptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8F);
			this.dataGrid1.CaptionForeColor = System.Drawing.Color.MidnightBlue;
			this.dataGrid1.CaptionVisible = false;
			this.dataGrid1.DataMember = "";
			this.dataGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGrid1.FlatMode = true;
			this.dataGrid1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
			this.dataGrid1.ForeColor = System.Drawing.Color.MidnightBlue;
			this.dataGrid1.GridLineColor = System.Drawing.Color.Gainsboro;
			this.dataGrid1.GridLineStyle = System.Windows.Forms.DataGridLineStyle.None;
			this.dataGrid1.HeaderBackColor = System.Drawing.Color.MidnightBlue;
			this.dataGrid1.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 8F);
			this.dataGrid1.HeaderForeColor = System.Drawing.Color.WhiteSmoke;
			this.dataGrid1.LinkColor = System.Drawing.Color.Teal;
			this.dataGrid1.Location = new System.Drawing.Point(0, 73);
			this.dataGrid1.Name = "dataGrid1";
			this.dataGrid1.ParentRowsBackColor = System.Drawing.Color.Gainsboro;
			this.dataGrid1.ParentRowsForeColor = System.Drawing.Color.MidnightBlue;
			this.dataGrid1.ReadOnly = true;
			this.dataGrid1.SelectionBackColor = System.Drawing.Color.CadetBlue;
			this.dataGrid1.SelectionForeColor = System.Drawing.Color.WhiteSmoke;
			this.dataGrid1.Size = new System.Drawing.Size(680, 357);
			this.dataGrid1.TabIndex = 11;
			this.dataGrid1.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
				this.dataGridTableStyle1});
			this.dataGrid1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dataGrid1_MouseUp);
			// 
			// dataGridTableStyle1
			// 
			this.dataGridTableStyle1.AlternatingBackColor = System.Drawing.Color.Lavender;
			this.dataGridTableStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.dataGridTableStyle1.DataGrid = this.dataGrid1;
			this.dataGridTableStyle1.ForeColor = System.Drawing.Color.MidnightBlue;
			this.dataGridTableStyle1.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
				this.dataGridTextBoxColumn1,
				this.dataGridTextBoxColumn6,
				this.dataGridTextBoxColumn5,
				this.dtcBroker,
				this.dataGridTextBoxColumn7,
				this.dataGridTextBoxColumn8,
				this.dataGridTextBoxColumn9,
				this.dataGridTextBoxColumn11,
				this.dataGridTextBoxColumn12,
				this.dataGridTextBoxColumn2,
				this.dataGridTextBoxColumn13,
				this.dataGridTextBoxColumn3,
				this.dataGridTextBoxColumn4});
			this.dataGridTableStyle1.GridLineColor = System.Drawing.Color.Gainsboro;
			this.dataGridTableStyle1.HeaderBackColor = System.Drawing.Color.MidnightBlue;
			this.dataGridTableStyle1.HeaderForeColor = System.Drawing.Color.WhiteSmoke;
			this.dataGridTableStyle1.LinkColor = System.Drawing.Color.Teal;
			this.dataGridTableStyle1.MappingName = "Dokumenti";
			this.dataGridTableStyle1.ReadOnly = true;
			this.dataGridTableStyle1.SelectionBackColor = System.Drawing.Color.CadetBlue;
			this.dataGridTableStyle1.SelectionForeColor = System.Drawing.Color.WhiteSmoke;
			// 
			// dataGridTextBoxColumn6
			// 
			this.dataGridTextBoxColumn6.Format = "";
			this.dataGridTextBoxColumn6.FormatInfo = null;
			this.dataGridTextBoxColumn6.HeaderText = "Vrsta dokumenta";
			this.dataGridTextBoxColumn6.MappingName = "dvNaziv";
			this.dataGridTextBoxColumn6.NullText = "";
			this.dataGridTextBoxColumn6.ReadOnly = true;
			this.dataGridTextBoxColumn6.Width = 200;
			// 
			// dataGridTextBoxColumn5
			// 
			this.dataGridTextBoxColumn5.Format = "";
			this.dataGridTextBoxColumn5.FormatInfo = null;
			this.dataGridTextBoxColumn5.HeaderText = "Polisa";
			this.dataGridTextBoxColumn5.MappingName = "poBroj";
			this.dataGridTextBoxColumn5.NullText = "";
			this.dataGridTextBoxColumn5.ReadOnly = true;
			this.dataGridTextBoxColumn5.Width = 75;
			// 
			// dtcBroker
			// 
			this.dtcBroker.Format = "";
			this.dtcBroker.FormatInfo = null;
			this.dtcBroker.HeaderText = "Broker";
			this.dtcBroker.MappingName = "broker";
			this.dtcBroker.NullText = "";
			this.dtcBroker.ReadOnly = true;
			this.dtcBroker.Width = 150;
			// 
			// dataGridTextBoxColumn7
			// 
			this.dataGridTextBoxColumn7.Format = "";
			this.dataGridTextBoxColumn7.FormatInfo = null;
			this.dataGridTextBoxColumn7.HeaderText = "Partner";
			this.dataGridTextBoxColumn7.MappingName = "paNaziv";
			this.dataGridTextBoxColumn7.NullText = "";
			this.dataGridTextBoxColumn7.ReadOnly = true;
			this.dataGridTextBoxColumn7.Width = 150;
			// 
			// dataGridTextBoxColumn8
			// 
			this.dataGridTextBoxColumn8.Format = "N2";
			this.dataGridTextBoxColumn8.FormatInfo = null;
			this.dataGridTextBoxColumn8.HeaderText = "Osnovica";
			this.dataGridTextBoxColumn8.MappingName = "IznosOsnovica";
			this.dataGridTextBoxColumn8.NullText = "";
			this.dataGridTextBoxColumn8.ReadOnly = true;
			this.dataGridTextBoxColumn8.Width = 75;
			// 
			// dataGridTextBoxColumn9
			// 
			this.dataGridTextBoxColumn9.Format = "N2";
			this.dataGridTextBoxColumn9.FormatInfo = null;
			this.dataGridTextBoxColumn9.HeaderText = "Porez";
			this.dataGridTextBoxColumn9.MappingName = "IznosPDV";
			this.dataGridTextBoxColumn9.NullText = "";
			this.dataGridTextBoxColumn9.ReadOnly = true;
			this.dataGridTextBoxColumn9.Width = 75;
			// 
			// dataGridTextBoxColumn11
			// 
			this.dataGridTextBoxColumn11.Format = "";
			this.dataGridTextBoxColumn11.FormatInfo = null;
			this.dataGridTextBoxColumn11.HeaderText = "Valuta";
			this.dataGridTextBoxColumn11.MappingName = "vNaziv";
			this.dataGridTextBoxColumn11.NullText = "";
			this.dataGridTextBoxColumn11.ReadOnly = true;
			this.dataGridTextBoxColumn11.Width = 75;
			// 
			// dataGridTextBoxColumn12
			// 
			this.dataGridTextBoxColumn12.Format = "";
			this.dataGridTextBoxColumn12.FormatInfo = null;
			this.dataGridTextBoxColumn12.HeaderText = "Tekući račun";
			this.dataGridTextBoxColumn12.MappingName = "brRacun";
			this.dataGridTextBoxColumn12.NullText = "";
			this.dataGridTextBoxColumn12.ReadOnly = true;
			this.dataGridTextBoxColumn12.Width = 150;
			// 
			// dataGridTextBoxColumn2
			// 
			this.dataGridTextBoxColumn2.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.dataGridTextBoxColumn2.Format = "";
			this.dataGridTextBoxColumn2.FormatInfo = null;
			this.dataGridTextBoxColumn2.HeaderText = "Datum izdavanja";
			this.dataGridTextBoxColumn2.MappingName = "DatumIzdavanja";
			this.dataGridTextBoxColumn2.NullText = "";
			this.dataGridTextBoxColumn2.ReadOnly = true;
			this.dataGridTextBoxColumn2.Width = 90;
			// 
			// dataGridTextBoxColumn13
			// 
			this.dataGridTextBoxColumn13.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.dataGridTextBoxColumn13.Format = "";
			this.dataGridTextBoxColumn13.FormatInfo = null;
			this.dataGridTextBoxColumn13.HeaderText = "Datum prijema";
			this.dataGridTextBoxColumn13.MappingName = "DatumPrijema";
			this.dataGridTextBoxColumn13.NullText = "";
			this.dataGridTextBoxColumn13.ReadOnly = true;
			this.dataGridTextBoxColumn13.Width = 90;
			// 
			// dataGridTextBoxColumn3
			// 
			this.dataGridTextBoxColumn3.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.dataGridTextBoxColumn3.Format = "";
			this.dataGridTextBoxColumn3.FormatInfo = null;
			this.dataGridTextBoxColumn3.HeaderText = "Datum DPO";
			this.dataGridTextBoxColumn3.MappingName = "DatumPocetka";
			this.dataGridTextBoxColumn3.NullText = "";
			this.dataGridTextBoxColumn3.ReadOnly = true;
			this.dataGridTextBoxColumn3.Width = 90;
			// 
			// dataGridTextBoxColumn4
			// 
			this.dataGridTextBoxColumn4.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.dataGridTextBoxColumn4.Format = "";
			this.dataGridTextBoxColumn4.FormatInfo = null;
			this.dataGridTextBoxColumn4.HeaderText = "Datum dospeća";
			this.dataGridTextBoxColumn4.MappingName = "DatumZavrsetka";
			this.dataGridTextBoxColumn4.NullText = "";
			this.dataGridTextBoxColumn4.ReadOnly = true;
			this.dataGridTextBoxColumn4.Width = 90;
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.stampaToolStripMenuItem,
				this.stampaPoRizicimaToolStripMenuItem});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.Size = new System.Drawing.Size(272, 48);
			// 
			// stampaToolStripMenuItem
			// 
			this.stampaToolStripMenuItem.Name = "stampaToolStripMenuItem";
			this.stampaToolStripMenuItem.Size = new System.Drawing.Size(271, 22);
			this.stampaToolStripMenuItem.Text = "Štampa, saldo po rizicima i sektorima...";
			this.stampaToolStripMenuItem.Click += new System.EventHandler(this.stampaToolStripMenuItem_Click);
			// 
			// stampaPoRizicimaToolStripMenuItem
			// 
			this.stampaPoRizicimaToolStripMenuItem.Name = "stampaPoRizicimaToolStripMenuItem";
			this.stampaPoRizicimaToolStripMenuItem.Size = new System.Drawing.Size(271, 22);
			this.stampaPoRizicimaToolStripMenuItem.Text = "Štampa, saldo po rizicima...";
			this.stampaPoRizicimaToolStripMenuItem.Click += new System.EventHandler(this.StampaPoRizicimaToolStripMenuItemClick);
			// 
			// findToolStrip1
			// 
			this.findToolStrip1.FilterForm = null;
			this.findToolStrip1.Grid = null;
			this.findToolStrip1.GridView = null;
			this.findToolStrip1.Location = new System.Drawing.Point(0, 48);
			this.findToolStrip1.Name = "findToolStrip1";
			this.findToolStrip1.Size = new System.Drawing.Size(680, 25);
			this.findToolStrip1.TabIndex = 13;
			this.findToolStrip1.Text = "findToolStrip1";
			this.findToolStrip1.XmlSubtitle = "";
			this.findToolStrip1.XmlTitle = "";
			// 
			// FormDokument
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(680, 430);
			this.Controls.Add(this.dataGrid1);
			this.Controls.Add(this.findToolStrip1);
			this.Controls.Add(this.toolBar1);
			this.Icon = global::Osiguranje.Properties.Resources.dalnelor;
			this.Name = "FormDokument";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Upravljanje dokumentima";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.FormDokument_Load);
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
			this.contextMenuStrip1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion --------------------- KODA KOJU PROJEKTAT ALATKA ---------------------

        #region --------------------- PROMENLJIVE ---------------------

		/// <summary>
		/// Gates Novo, Izmena, Storniranje, Brisanje and the Storno toggle in SetovanjeDugmica;
		/// UcitavanjeOvlascenja can still override it.
		/// </summary>
		private bool admin;
		/// <summary>
		/// When true the window works as a picker: the Izbor button and its separator are shown,
		/// and Izbor closes the form with OK.
		/// </summary>
		private bool izbor;
		
		/// <summary>
		/// Expression last taken from fFilter. It is used only while toolBarButton9 is pushed and
		/// is wrapped in parentheses there.
		/// </summary>
		private string filter		= "";
		/// <summary>
		/// Either empty or "&lt;kind&gt; = &lt;id&gt; AND ". It always ends in AND because the
		/// storno clause always follows it.
		/// </summary>
		private string filterZakucan = "";
		
		private int idObjekta		= 0;
        /// <summary>
        /// With this default kind, Manipulacija opens the editor directly instead of the type
        /// picker.
        /// </summary>
        private TipObjekta tipObjekta = TipObjekta.Dokument;
		
		/// <summary>
		/// Set by Izbor to the highlighted row just before the form closes with OK; the caller
		/// reads it after ShowDialog returns.
		/// </summary>
		public DataRowView rezultat;
		
		/// <summary>
		/// Unfiltered result of SetovanjeTabele. Rows added, edited or deleted through pogled
		/// change this table, and StampaRegistra prints a copy of all of it whatever filter is
		/// active.
		/// </summary>
		private DataTable           	table;
		/// <summary>
		/// Filtered, sorted view bound to the grid. AllowNew stays false except around the calls
		/// that add rows.
		/// </summary>
		private DataView            	pogled;
		/// <summary>
		/// Created once per form, so a filter set earlier is still there when the dialog is
		/// reopened. The same instance is handed to findToolStrip1.
		/// </summary>
		private FormDokumentFilter  	fFilter	= new FormDokumentFilter(FormFilterType.fftDokumenti);
		
		public PodaciInstrukcije podaciInstrukcije;
		/// <summary>
		/// Two parallel lists: entry j of kolonaLevo and entry j of kolonaDesno together make one
		/// line of payment instructions, and the lists must stay the same length. A default value
		/// of the struct has null lists, so use the two-list constructor.
		/// </summary>
		public struct PodaciInstrukcije
		{
			public ArrayList kolonaLevo;
			public ArrayList kolonaDesno;
			
			/// <summary>
			/// Stores the list references as given, so the lists created in the form constructor
			/// are the ones later filled.
			/// </summary>
			public PodaciInstrukcije(ref ArrayList kolonaLevo, ref ArrayList kolonaDesno)
			{
				this.kolonaLevo = kolonaLevo;
				this.kolonaDesno = kolonaDesno;
			}
			/// <summary>
			/// Empties both lists so lines from a previously printed invoice do not carry over.
			/// </summary>
			public void isprazniStr()
			{
				kolonaLevo.Clear();
				kolonaDesno.Clear();
			}
		}
        #endregion --------------------- PROMENLJIVE ---------------------

		
		#region --------------------- PRIVATNE FUNKCIJE ---------------------
		
		/// <summary>
		/// Loads every document in one query. The comma joins to f_DokumentVrsta and o_Valuta
		/// require a matching type and currency, so a document without them is not listed. The left
		/// joins keep documents with no policy, partner, broker or account, whose text then comes
		/// back as DBNull and shows as empty through each column's NullText. Zakucano and Izvod are
		/// loaded only for Stampa to choose a template.
		/// </summary>
		private void SetovanjeTabele()
		{
			// 2. Učitavanje cele tabele
			table = DBPersistance.DbSelect.Select(
			"SELECT D.Dokument,D.Broj,PO.Broj AS poBroj,DV.Naziv AS dvNaziv,PA.Naziv AS paNaziv, PA1.Naziv AS broker,CONCAT(BR.Racun,', ',B.Naziv)AS brRacun,V.Oznaka AS vNaziv,D.Polisa,D.Steta,D.Partner,D.DokumentVrsta,D.DatumIzdavanja,D.DatumPrijema,D.DatumPocetka,D.DatumZavrsetka,D.IznosOsnovica,D.IznosPDV,D.Arhiviran,D.Storniran, DV.Zakucano, DV.Izvod,D.DOKUMENTVRSTA " +
			"FROM f_DokumentVrsta DV, o_Valuta V, o_Dokument D " +
			"LEFT JOIN o_Polisa PO ON D.Polisa = PO.Polisa LEFT JOIN o_Osiguranje OS ON PO.Osiguranje = OS.OSiguranje " +
            "LEFT JOIN Partner PA ON D.Partner = PA.Partner LEFT JOIN Partner PA1 ON PO.Broker = PA1.Partner " +
			"LEFT JOIN o_BankaRacun BR ON D.BankaRacun = BR.BankaRacun LEFT JOIN o_Banka B ON BR.Banka = B.Banka " +
			"WHERE D.DokumentVrsta = DV.DokumentVrsta AND D.Valuta = V.Valuta","Dokumenti");
			
			SetovanjePrikaza();
		}
		
		/// <summary>
		/// On first use the view is sorted by Broj with no filter. Later calls keep the previous
		/// sort and row-state settings on a view over the current table.
		/// </summary>
		private void SetovanjePrikaza()
		{
			// Prikaz tabele je "nad" (sa filterom i sortiranjem)
			if (pogled == null)
                pogled = new DataView(table, "", "Broj", DataViewRowState.CurrentRows);
			else
                pogled = new DataView(table, pogled.RowFilter, pogled.Sort, pogled.RowStateFilter);
			// Mono's read-only DataGrid, entered over an empty view that allows new rows, reads a row
			// that is not there; rows are added only while a document is added.
			pogled.AllowNew = false;
			// The row filter is rebuilt from the current state here, so only the sort and row
			// state actually carry over from the old view.
			SetovanjeFiltera();
			
			// podešavanje prikaza podataka
			dataGrid1.SetDataBinding(pogled, "");
			// The find strip gets this grid, the "Dokumenti" title and the shared filter form.
			findToolStrip1.Grid = dataGrid1;
			findToolStrip1.XmlTitle = "Dokumenti";
			findToolStrip1.FilterForm = fFilter;
		}
		
		/// <summary>
		/// Builds the complete RowFilter. With filterZakucan "Polisa = 42 AND ", dialog filter
		/// "Broj LIKE '1%'", Filtriranje pushed and Storno released, the result is "Polisa = 42 AND
		/// (Broj LIKE '1%') AND Storniran = FALSE". The parentheses keep an OR inside the dialog
		/// filter from escaping the AND chain.
		/// </summary>
		private void SetovanjeFiltera()
		{
			if (pogled == null) return;
            string filterIzFilterForme = (toolBarButton9.Pushed ? filter : "");
            if (filterIzFilterForme != "")
                filterIzFilterForme = "(" + filterIzFilterForme + ") AND ";
            string filterStorniranih = "Storniran = ";
            filterStorniranih += toolBarButton12.Pushed ? "TRUE" : "FALSE";
			pogled.RowFilter = filterZakucan + filterIzFilterForme + filterStorniranih;
            
			SetovanjeDugmica();
		}
		
		/// <summary>
		/// pogled.Count counts only rows that pass the current filter. An empty filtered view
		/// therefore disables every row-based button even when table holds rows. The caller must
		/// have a non-null pogled.
		/// </summary>
		private void SetovanjeDugmica()
		{
			bool selektovaniRedovi = (pogled.Count > 0);
			
			toolBarButton1.Enabled = admin;
			toolBarButton2.Enabled = selektovaniRedovi;
			toolBarButton3.Enabled = (admin && selektovaniRedovi && !toolBarButton12.Pushed);
			toolBarButton4.Enabled = (admin && selektovaniRedovi && !toolBarButton12.Pushed);
			toolBarButton16.Enabled = (admin && selektovaniRedovi && !toolBarButton12.Pushed);
			toolBarButton12.Enabled = (admin);
            // Izbor and its separator follow izbor, while register printing (toolBarButton14) is
            // hidden in every case.
            toolBarButton7.Visible = izbor;
            toolBarButton11.Visible = izbor;
			toolBarButton11.Enabled = selektovaniRedovi;
			toolBarButton14.Enabled = selektovaniRedovi;
			toolBarButton15.Enabled = selektovaniRedovi;
			
			toolBarButton14.Visible = false;
			// Called last so the permission flags override the states set above.
			UcitavanjeOvlascenja();
		}
		
		// akcije na dugmad
		private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			// Buttons are compared by reference. Both toggles, 9 and 12, simply rebuild the filter
			// from their current Pushed state. For Manipulacija, the arguments are izmena then
			// pregled: (false, false) is new, (true, true) is read-only view, (true, false) is
			// edit.
			if (e.Button.Equals(toolBarButton1))   { Manipulacija(false,false); }
			if (e.Button.Equals(toolBarButton2))   { Manipulacija(true,true); }
			if (e.Button.Equals(toolBarButton3))   { Manipulacija(true,false); }
			if (e.Button.Equals(toolBarButton4))   Status();
			if (e.Button.Equals(toolBarButton16))  Brisanje();
			if (e.Button.Equals(toolBarButton6))   Pretraga();
			if (e.Button.Equals(toolBarButton8))   PostavljanjeFiltera();
			if (e.Button.Equals(toolBarButton9))   SetovanjeFiltera();
			if (e.Button.Equals(toolBarButton12))  SetovanjeFiltera();
			if (e.Button.Equals(toolBarButton11))  Izbor();
            if (e.Button.Equals(toolBarButton14)) StampaRegistra();
			if (e.Button.Equals(toolBarButton15))  { Stampa(); }
		}
		
        //Pregled i Manipulacija
        private void Manipulacija(bool izmena, bool pregled)
        {
            // Edit, view, and new documents outside any object scope go straight to the editor
            // with an undetermined type. A new document under a policy, claim or partner first
            // goes through FormDokumentiIzbor, which returns the chosen type ids.
            if (izmena || tipObjekta == TipObjekta.Dokument)
            {
                Manipulacija(izmena, pregled, DokumentVrstaDEF.dvNeodredjena);
            }
            else
            {
                FormDokumentiIzbor form = new FormDokumentiIzbor(tipObjekta, idObjekta);
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    System.Collections.Specialized.StringCollection izborDok = form.rezultat;
                    for (int i = 0; i < izborDok.Count; i++)
                    {
                        // Each chosen id string is parsed and cast to DokumentVrstaDEF. Types not
                        // listed under the current kind are skipped, and so is every type under
                        // TipObjekta.Partner, which has no case.
                        DokumentVrstaDEF dok = (DokumentVrstaDEF)int.Parse(izborDok[i]);
                        switch (tipObjekta)
                        {
                            case TipObjekta.Polisa:
                                switch (dok)
                                {
                                    case DokumentVrstaDEF.dvFaktura:
                                    case DokumentVrstaDEF.dvProvizijaBrokera:
                                        Manipulacija(izmena, pregled, dok);
                                        break;
                                    case DokumentVrstaDEF.dvPasivnaPremijaSaosiguranja:
                                    case DokumentVrstaDEF.dvPasivnaPremijaReosiguranja:
                                        // AllowNew is opened only around this call so the
                                        // Osiguravac helper can add rows to pogled; the view
                                        // forbids new rows the rest of the time.
                                        pogled.AllowNew = true; Osiguravac.PasivnaPremijaOsiguranja(idObjekta, dok, pogled); pogled.AllowNew = false;
                                        break;
                                }
                                break;
                            case TipObjekta.Steta:
                                switch (dok)
                                {
                                    case DokumentVrstaDEF.dvNaknadaStete:
                                        Manipulacija(izmena, pregled, dok);
                                        break;
                                    case DokumentVrstaDEF.dvUcesceSaosiguravacaUSteti:
                                    case DokumentVrstaDEF.dvUcesceReosiguravacaUSteti:
                                        // Shares in a claim use the liquidation picked in
                                        // FormDokumentiIzbor, not idObjekta.
                                        pogled.AllowNew = true; Osiguravac.UcesceOsiguravacaUSteti(form.idLikvidacije, dok, pogled); pogled.AllowNew = false;
                                        break;
                                }
                                break;
                        }
                    }
                    // After all chosen types are handled, Selekcija.DataGrid is called with no row
                    // and no key, and the buttons are recomputed once for the rows the loop may
                    // have added.
                    Selekcija.DataGrid(dataGrid1, null, null);
                    SetovanjeDugmica();
                }
            }
        }
        //Pregled i Manipulacija
        private void Manipulacija(bool izmena, bool pregled, DokumentVrstaDEF vrstaDok)
		{
			// Opens FormDokumentEdit and, on OK, mirrors the saved document into a grid row
			// instead of reloading the query: the current row for edits, a new AddNew row for new
			// documents. vrstaDok preselects the type; dvNeodredjena leaves it open.
			DataRowView row = null;
			int idDokument = 0;
			if(izmena)
			{
				// nadjemo koji je red oznacen
				BindingManagerBase bindingManager = this.BindingContext[dataGrid1.DataSource, dataGrid1.DataMember];
				// This binding manager is the one the grid uses, so Current is the highlighted row
				// of the filtered, sorted view.
				row = (DataRowView) bindingManager.Current;
				idDokument = (int)row["Dokument"];
				
				// ako nije dozvoljena izmena, samo se obavestimo i izadjemo
				if(!pregled && !Dokument.DozvoljenaIzmena(idDokument))
				{
					// Only edits reach this refusal. View mode skips the lock check, so a posted
					// document can still be opened read-only.
					MessageBox.Show("Dokument je ili proknjižen ili je u postupku knjiženja." +
									"\n\nIZMENA DOKUMENTA NIJE DOZVOLJENA!","Informacija",MessageBoxButtons.OK,MessageBoxIcon.Information);
					return;
				}
			}
			
			// The editor saves on its own. This form only copies the result back after
			// DialogResult.OK; any other result leaves the grid untouched.
			FormDokumentEdit form = new FormDokumentEdit(izmena, pregled, idDokument, vrstaDok, tipObjekta, idObjekta);
			if(form.ShowDialog(this)==DialogResult.OK)
			{
				if(!izmena)
                { pogled.AllowNew = true; row = pogled.AddNew(); pogled.AllowNew = false; }
				// Between BeginEdit and EndEdit the row is not re-filtered or re-sorted. After
				// EndEdit a row that no longer matches, such as one saved as storniran, drops out
				// of the view.
				row.BeginEdit();
					row["Dokument"]         = form.dokument.GetValue("Dokument");
					row["Polisa"]           = form.dokument.GetValue("Polisa");
					row["Steta"]            = form.dokument.GetValue("Steta");
					row["Partner"]          = form.dokument.GetValue("Partner");
					row["DokumentVrsta"]    = form.dokument.GetValue("DokumentVrsta");
					row["Broj"]             = form.dokument.GetValue("Broj");
					row["DatumIzdavanja"]   = form.dokument.GetValue("DatumIzdavanja");
					row["DatumPrijema"]     = form.dokument.GetValue("DatumPrijema");
					row["DatumPocetka"]     = form.dokument.GetValue("DatumPocetka");
					row["DatumZavrsetka"]   = form.dokument.GetValue("DatumZavrsetka");
					row["IznosOsnovica"]    = form.dokument.GetValue("IznosOsnovica");
					row["IznosPDV"]         = form.dokument.GetValue("IznosPDV");
					row["Arhiviran"]        = form.dokument.GetValue("Arhiviran");
					row["Storniran"]        = form.dokument.GetValue("Storniran");
					// Columns that the query fills from joins are taken from the editor's labels
					// and currency combo, so the grid shows what the editor showed. brRacun puts
					// ", " between account and bank, as the SQL CONCAT does.
					row["poBroj"]			= form.label21.Text;
					row["dvNaziv"]			= form.label11.Text;
                    row["paNaziv"]		    = form.label57.Text;
                    row["broker"]		    = form.label41.Text;
					row["brRacun"]			= form.label6.Text + ", " + form.label8.Text;
					row["vNaziv"]			= form.comboBox7.Text;
                int izvodJeste = 0;
                int idVrstaDok = (int)form.dokument.GetValue("DokumentVrsta");
                // izvod reports its own failures to the user, so a false result ends here with no
                // further message.
                if (!izvod(idVrstaDok, ref izvodJeste))
                {
                    return;
                }
                // The table's column is named Izvod. DataColumnCollection falls back to a
                // case-insensitive match, so "IZVOD" finds it. Stampa compares its text with "0".
                row["IZVOD"] = izvodJeste;
                // Stores the type's Zakucano value in the row so Stampa's default branch sees it
                // without a reload.
                row["Zakucano"] = DBPersistance.DbSelect.ExecuteScalar("SELECT Zakucano FROM f_DokumentVrsta WHERE DokumentVrsta = @p0", idVrstaDok);
				row.EndEdit();
				// Only new rows are passed, with their key column "Dokument", to
				// Selekcija.DataGrid.
				if (!izmena) Selekcija.DataGrid(dataGrid1, row, "Dokument");
				SetovanjeDugmica();
			}
		}

        //Storniranje
        private void Status()
		{
			// Storno asks for confirmation first and checks the lock afterwards; Brisanje does
			// these two steps in the opposite order.
			if(MessageBox.Show("Dali stvarno želite da stornirate izabrani dokument?","Storniranje",
							   MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
			
			// nadjemo koji je red oznacen
			BindingManagerBase bindingManager = this.BindingContext[dataGrid1.DataSource, dataGrid1.DataMember];
			DataRowView row = (DataRowView) bindingManager.Current;
			// The lock check for storno is DozvoljenaIzmena1, not the DozvoljenaIzmena that edit
			// and delete use.
			int idDokument = (int)row["Dokument"];

			// ako nije dozvoljena izmena, samo se obavestimo i izadjemo
			if(!Dokument.DozvoljenaIzmena1(idDokument))
			{
                MessageBox.Show("Dokument je ili proknjižen ili je u postupku knjiženja." +
									"\n\nSTORNIRANJE DOKUMENTA NIJE DOZVOLJENO!","Informacija",MessageBoxButtons.OK,MessageBoxIcon.Information);
				return;
			}
			
			// azuriranje baze podataka
			try
			{
				// The document flag and its DokumentSpolja record change in one transaction, and
				// each failure path rolls back before returning.
				DBPersistance.DbConnection.BeginTransaction();
				
				Dokument doc = new Dokument();
				doc.SetValue("Dokument",idDokument);
				if(doc.Load())
				{
					// Inverts the stored flag rather than setting it. From this form storno runs
					// only while the Storno toggle is released, where every visible row has
					// Storniran false, so the result is true.
					bool stornirano = !Bool.Parse(doc.GetValue("Storniran"));
					doc.SetValue("Storniran",stornirano);
					if(!doc.Save(false))
					{
						DBPersistance.DbConnection.RollbackTransaction();
						MessageBox.Show("Neuspešno storniranje dokumenta!", "Greška");
						return;
					}
					row.BeginEdit();
					// With Storniran true, the row no longer passes "Storniran = FALSE" after
					// EndEdit and leaves the view.
					row["Storniran"] = stornirano;
					row.EndEdit();
				}

				DokumentSpolja dspol = new DokumentSpolja();
				// Looks up the DokumentSpolja record linked to this document. If Load finds none,
				// that step is skipped and the commit still runs.
				dspol.SetValue("DokumentSpolja", DokumentSpolja.IdZaDokument(idDokument.ToString()));
				if(dspol.Load())
				{
					dspol.SetValue("Stornirano", "1");
					if(!dspol.Save(false))
					{
						DBPersistance.DbConnection.RollbackTransaction();
						MessageBox.Show("Neuspešno storniranje dokumenta!", "Greška");
						return;
					}
				}

				DBPersistance.DbConnection.CommitTransaction();
			}
			catch 
			{
				// Any exception in the steps above rolls back and shows the same message.
				// SetovanjeDugmica runs after every path that gets past the lock check.
				DBPersistance.DbConnection.RollbackTransaction();
				MessageBox.Show("Neuspešno storniranje dokumenta!", "Greška");
			}
			SetovanjeDugmica();
		}

        //Brisanje
        private void Brisanje()
		{
			// nadjemo koji je red oznacen
			BindingManagerBase bindingManager = this.BindingContext[dataGrid1.DataSource, dataGrid1.DataMember];
			DataRowView row = (DataRowView) bindingManager.Current;
			// The lock check comes before the confirmation question here, so a locked document is
			// refused without asking.
			int idDokument = (int)row["Dokument"];
			// ako nije dozvoljena izmena, samo se obavestimo i izadjemo
			if(!Dokument.DozvoljenaIzmena(idDokument))
			{
				MessageBox.Show("Dokument je ili proknjižen ili je u postupku knjiženja." +
						"\n\nBRISANJE DOKUMENTA NIJE DOZVOLJENO!","Informacija",MessageBoxButtons.OK,MessageBoxIcon.Information);
				return;
			}

			if(MessageBox.Show("Dali stvarno želite da obrišete izabrani dokument?","Brisanje",
				MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;

			// azuriranje baze podataka
			try
			{
				// Order inside the transaction: instalments, then the document, then the grid row,
				// then the DokumentSpolja mark. A failure at any database step rolls back the
				// database work and shows a message.
				DBPersistance.DbConnection.BeginTransaction();

                // Instalment rows in O_DOSPECERATE are deleted inside the transaction. On failure,
                // the user is informed inside ponistiRate.
                if(!ponistiRate(idDokument))
                {
                    MessageBox.Show("Neuspešan unos podataka u bazu!\n", "Greška");
                    DBPersistance.DbConnection.RollbackTransaction();
                    return;
                }

				Dokument doc = new Dokument();
				doc.SetValue("Dokument",idDokument);
				if(!doc.Delete())
				{
					DBPersistance.DbConnection.RollbackTransaction();
					MessageBox.Show("Neuspešno brisanje dokumenta!", "Greška");
					return;
				}
				
				// Marks the underlying DataRow deleted. The view shows only current rows, so it
				// disappears from the grid.
				row.Delete();
				Selekcija.DataGrid(dataGrid1, null, null);

                DokumentSpolja dspol = new DokumentSpolja();
                dspol.SetValue("DokumentSpolja", DokumentSpolja.IdZaDokument(idDokument.ToString()));
                if (dspol.Load())
                {
                    // The same linked record that storno marks with "1" gets "2" here.
                    dspol.SetValue("Stornirano", "2");
                    if (!dspol.Save(false))
                    {
                        DBPersistance.DbConnection.RollbackTransaction();
                        MessageBox.Show("Neuspešno brisanje dokumenta!", "Greška");
                        return;
                    }
                }

				DBPersistance.DbConnection.CommitTransaction();
			}
			catch 
			{
				DBPersistance.DbConnection.RollbackTransaction();
				MessageBox.Show("Neuspešno brisanje dokumenta!", "Greška");
			}
			SetovanjeDugmica();
		}

        //Pregled i Manipulacija
        private void Pretraga()
		{
			// The find strip is shown exactly while toolBarButton6 is pushed, which the designer
			// sets at start.
			findToolStrip1.Visible = toolBarButton6.Pushed;
		}

        //Filterovanje
        private void PostavljanjeFiltera()
		{
			// Cancel leaves the filter and toggles as they were. OK takes the new expression,
			// pushes Filtriranje so it is used, and reapplies the row filter.
			if(fFilter.ShowDialog(this)==DialogResult.OK)
			{
				filter = fFilter.filter;
				toolBarButton9.Pushed = true;
				SetovanjeFiltera();
			}
		}

        //Filterovanje
        private void Izbor()
		{
			// nadjemo koji je red oznacen
			BindingManagerBase bindingManager = this.BindingContext[dataGrid1.DataSource, dataGrid1.DataMember];
			// The caller reads rezultat after ShowDialog returns OK; setting DialogResult on a
			// modal form closes it.
			rezultat = (DataRowView) bindingManager.Current;
			DialogResult=DialogResult.OK;
		}

        // ŠTAMPA REGISTRA DOKUMENATA
        private void StampaRegistra()
        {
            DataSet dataSet = new DataSet("Rezultat");
            // The copy leaves the bound table untouched and includes every loaded document,
            // ignoring the view's filter.
            dataSet.Tables.Add(table.Copy());

            XsltReport report = new XsltReport();
            report.AddParameter("Datum", DateTime.Today.ToLongDateString());
            report.AddParameter("Datum1", DateTime.Today.ToShortDateString());
            report.CreateReport(dataSet, "reports\\Registar Dokumenata.xml", "izvestaji\\Registar Dokumenata.xml");
        }
		
		// ŠTAMPA
		private void Stampa()
		{
			// nadjemo koji je red oznacen
			BindingManagerBase bindingManager = this.BindingContext[dataGrid1.DataSource, dataGrid1.DataMember];
			// Every print starts from the highlighted row. Its DokumentVrsta, Izvod and Zakucano
			// columns, filled by SetovanjeTabele or Manipulacija, choose the preparation method
			// and template.
			DataRowView row = (DataRowView) bindingManager.Current;
			
			DataSet dataSet = new DataSet("Rezultat");
			XsltReport report	 = new XsltReport();
			string templateName = null;

			//--------------
			bool pozovise = false;
			int nacinZaStampu = -1;
			// The print-mode dialog appears for every type except 15 whose Izvod is "0", including
			// types 2, 5 and 6, whose branches below do not read the mode.
			if((int)row["DokumentVrsta"] != 15 && row["Izvod"].ToString() == "0")
			{
					if(!nadjiNacinStampanja(ref nacinZaStampu))
					{
						return;
					}

					// A mode of -1 after OK ends printing the same way as a cancelled dialog.
					if(nacinZaStampu == -1)
					{
						return;
					}
					pozovise = true;
			}
			//--------------

			bool facturaJeAuto = false;
			// An auto-kasko invoice temporarily takes the id Razno.idFaktIzlazJadran so the switch
			// routes it by that id. The original id is written back only inside case 2, after
			// PripremaStampeFakture.
			if ((int)row["DokumentVrsta"] == Razno.idFaktIzlazAutoKasko)
			{
				facturaJeAuto = true;
				row["DokumentVrsta"] = Razno.idFaktIzlazJadran;
			}

			// Cases 2, 15, 6 and 5 have their own preparation; every other type goes to the
			// default branch.
			switch((int)row["DokumentVrsta"])
			{
				// faktura
				case 2:
					templateName = PripremaStampeFakture(row, dataSet, report);
					if (facturaJeAuto)
						row["DokumentVrsta"] = Razno.idFaktIzlazAutoKasko;
                    break;
                //Obavestenje o primljenoj prenosnoj premiji
                case 15:
                    templateName = PripremaStampeOPP(row, dataSet, report);
                    break;
                //Knjižno odobrenje izlaz
                case 6:
                    templateName = PripremaStampeKnjiznoOdobrenjeZaduzenjeIzlaz(row, dataSet, report);
					break;
                //Knjižno zaduženje izlaz
                case 5:
					templateName = PripremaStampeKnjiznoOdobrenjeZaduzenjeIzlaz(row, dataSet, report);
					break;
				default:
					// Other types print only when both Zakucano and Izvod are "0". Otherwise
					// Stampa returns without output. Mode 2 selects the rental template, mode 3
					// the brokerage template, any other mode the generic one.
					if(row["Zakucano"].ToString() == "0" && row["Izvod"].ToString() == "0") 
					{
						if(pozovise)
						{
							switch(nacinZaStampu)
							{
								//faktura za zakupninu
								case 2:
                                    templateName = PripremaStampeZakupnina(row, dataSet, report);
									break;
								//faktura za posredovanje/zastupanje
								case 3:
                                    templateName = PripremaStampePosredZast(row, dataSet, report);
									break;
								//ostali
								default:
                                    templateName = PripremaStampeOstalihDokumenata(row, dataSet, report);
									break;
							}
						}
						else
						{
                            templateName = PripremaStampeOstalihDokumenata(row, dataSet, report);
						}
					}
					else return;
					break;
			}

			// The same name gives both paths, for example "InoFakturaImaRate" becomes
			// sabloni\InoFakturaImaRate.xsl in and izvestaji\InoFakturaImaRate.xml out.
			report.CreateReport(dataSet, "sabloni\\" + templateName + ".xsl", "izvestaji\\" + templateName + ".xml");
		}
		#region Printanje

        //Priprema stampe fakture
        private string PripremaStampeFakture(DataRowView drv, DataSet ds, XsltReport report)
        {
            // Builds the invoice DataSet. The Dokument table holds the header with dinar amounts
            // (original times D.Kurs), and the Stavka table holds the items nested under it. The
            // method then adds optional Rate and Instrukcije tables, sets the report parameters,
            // and assembles the template name from suffixes.
            int idDokument = (int)drv["Dokument"];
            // PartnerGrad is assembled with empty separators so missing parts drop out. City
            // postal code P and name C with parent city Q R give "P C, Q R". An empty P drops the
            // space after it, giving "C, Q R", and no parent city gives "P C".
            DataTable tbl = DBPersistance.DbSelect.Select(
                "SELECT D.*," +
                "(D.IznosOsnovica+D.IznosPDV)AS IznosUkupno," +
                "((D.IznosOsnovica+D.IznosPDV)*D.Kurs)AS IznosUkupnoDin," +
                "(D.IznosOsnovica * D.Kurs) AS IznosOsnovicaDin, (D.IznosPDV * D.Kurs) AS IznosPDVDin, " +
                "PA.Naziv AS PartnerNaziv,PA.PIB AS PartnerPIB,IF(PA.DaLiFLice = 0,'PIB','JMBG') AS DaLiFLice,PA.Adresa AS PartnerAdresa," +
                "CONCAT_WS('',G.PTTBroj,IF(G.PTTBroj='',NULL,' '),G.Naziv,IF(NG.PTTBroj IS NULL,NULL,', '),NG.PTTBroj,IF(NG.PTTBroj IS NULL OR NG.PTTBroj='',NULL,' '),NG.Naziv)AS PartnerGrad," +
                "P.Broj AS PolisaBroj,P.DatumPolise AS PolisaDatum,P.DatumPocetka AS PolisaDatumPocetka,P.DatumZavrsetka AS PolisaDatumZavrsetka,"	+
                "BR.Racun AS RacunBroj,BR.Instrukcije AS RacunInstrukcije,B.Naziv AS BankaNaziv, V.Oznaka AS ValutaOznaka, V1.Oznaka AS Devizna, " +
                "K.SrednjiKurs AS SrednjiKurs " +
                "FROM o_Valuta V, f_DokumentVrsta DV, o_Dokument D " +
                "LEFT JOIN o_kursnalista K ON D.DeviznaKlauzula = K.Valuta AND K.Datum = D.DatumIzdavanja LEFT JOIN o_valuta V1 ON D.DeviznaKlauzula = V1.Valuta " +
                "LEFT JOIN Partner PA ON D.Partner = PA.Partner LEFT JOIN Grad G ON PA.Grad = G.Grad " +
                "LEFT JOIN Grad NG ON G.Nad_Grad = NG.Grad " +
                "LEFT JOIN o_Polisa P ON D.Polisa = P.Polisa LEFT JOIN o_Osiguranje O ON P.Osiguranje = O.Osiguranje " +
                "LEFT JOIN o_BankaRacun BR ON D.BankaRacun = BR.BankaRacun LEFT JOIN o_Banka B ON BR.Banka = B.Banka " +
                "WHERE D.DokumentVrsta = DV.DokumentVrsta AND D.Valuta = V.Valuta AND D.Dokument = " + idDokument, "Dokument");
            // The database rounds nothing, so each dinar amount is rounded to 2 decimals here and
            // the total is forced to equal base plus VAT. Base 100.004 becomes 100.00, VAT 20.004
            // becomes 20.00, and total 120.008 becomes 120.01. Their sum, 120.00, differs, so
            // 120.00 is written back as the printed total.
            foreach (DataRow redDok in tbl.Rows)
            {
                //konverzija stringa u broj
                string IznosOsnovicaDinString = redDok["IznosOsnovicaDin"].ToString();
                IznosOsnovicaDinString = Razno.usaglasiDecSeparator(IznosOsnovicaDinString);
                IznosOsnovicaDinString = Razno.pripremiStrKonvBroj(IznosOsnovicaDinString);
                double IznosOsnovicaDin;
                IznosOsnovicaDin = double.Parse(IznosOsnovicaDinString);
                IznosOsnovicaDin = Math.Round(IznosOsnovicaDin, 2);
                //konverzija stringa u broj
                string IznosPDVDinString = redDok["IznosPDVDin"].ToString();
                IznosPDVDinString = Razno.usaglasiDecSeparator(IznosPDVDinString);
                IznosPDVDinString = Razno.pripremiStrKonvBroj(IznosPDVDinString);
                double IznosPDVDin;
                IznosPDVDin = double.Parse(IznosPDVDinString);
                IznosPDVDin = Math.Round(IznosPDVDin, 2);
                //konverzija stringa u broj
                string IznosUkupnoDinString = redDok["IznosUkupnoDin"].ToString();
                IznosUkupnoDinString = Razno.usaglasiDecSeparator(IznosUkupnoDinString);
                //konverzija stringa u broj
                IznosUkupnoDinString = Razno.pripremiStrKonvBroj(IznosUkupnoDinString);
                double IznosUkupnoDin;
                IznosUkupnoDin = double.Parse(IznosUkupnoDinString);
                IznosUkupnoDin = Math.Round(IznosUkupnoDin, 2);
                //provera, jednakost ako nije ispravi
                double ProveraSuma = IznosOsnovicaDin + IznosPDVDin;
                ProveraSuma = Math.Round(ProveraSuma, 2);
                // Both sides are already rounded to 2 decimals, so this exact comparison only
                // catches rounding differences like the one above.
                if (ProveraSuma != IznosUkupnoDin)
                {
                    IznosUkupnoDin = ProveraSuma;
                    IznosUkupnoDin = Math.Round(IznosUkupnoDin, 2);
                    IznosUkupnoDinString = IznosUkupnoDin.ToString();
                    redDok.BeginEdit();
                    redDok["IznosUkupnoDin"] = IznosUkupnoDinString;
                    redDok.EndEdit();
                }
            }

            ds.Tables.Add(tbl);

            // Items get the same dinar columns and the same total correction, computed with the
            // parent document's rate D.Kurs.
            DataTable stavke = DBPersistance.DbSelect.Select(
                "SELECT DS.*,CAST(DS.IznosOsnovica+DS.IznosPDV AS CHAR)AS IznosUkupno," +
                "((DS.IznosOsnovica+DS.IznosPDV)*D.Kurs)AS IznosUkupnoDin," +
                "(DS.IznosOsnovica * D.Kurs) AS IznosOsnovicaDin, (DS.IznosPDV * D.Kurs) AS IznosPDVDin, " +
                "PA.Naziv AS PartnerNaziv,PA.PIB AS PartnerPIB,IF(PA.DaLiFLice = 0,'PIB','JMBG'),PA.Adresa AS PartnerAdresa," +
                "CONCAT_WS('',G.PTTBroj,IF(G.PTTBroj='',NULL,' '),G.Naziv,IF(NG.PTTBroj IS NULL,NULL,', '),NG.PTTBroj,IF(NG.PTTBroj IS NULL OR NG.PTTBroj='',NULL,' '),NG.Naziv)AS PartnerGrad," +
                "P.Broj AS PolisaBroj,O.Naziv AS OsiguranjeNaziv,P.DatumPolise AS PolisaDatum,CONCAT(DATE_FORMAT(P.DatumPocetka,'%d.%m.%Y'),' - ',DATE_FORMAT(P.DatumZavrsetka,'%d.%m.%Y'))AS PolisaPeriod, " +
                "O.NazivEngleski AS NazivEngleski " +
                "FROM o_DokumentStavka DS " +
                "LEFT JOIN o_Dokument D ON DS.Dokument = D.Dokument " +
                "LEFT JOIN Partner PA ON DS.Partner = PA.Partner LEFT JOIN Grad G ON PA.Grad = G.Grad " +
                "LEFT JOIN Grad NG ON G.Nad_Grad = NG.Grad " +
                "LEFT JOIN o_Polisa P ON DS.Polisa = P.Polisa LEFT JOIN o_Osiguranje O ON P.Osiguranje = O.Osiguranje " +
                "WHERE DS.Dokument = " + idDokument, "Stavka");
            foreach (DataRow stavka in stavke.Rows)
            {
                //konverzija stringa u broj
                string IznosOsnovicaDinString = stavka["IznosOsnovicaDin"].ToString();
                IznosOsnovicaDinString = Razno.usaglasiDecSeparator(IznosOsnovicaDinString);
                IznosOsnovicaDinString = Razno.pripremiStrKonvBroj(IznosOsnovicaDinString);
                double IznosOsnovicaDin;
                IznosOsnovicaDin = double.Parse(IznosOsnovicaDinString);
                IznosOsnovicaDin = Math.Round(IznosOsnovicaDin, 2);
                //konverzija stringa u broj
                string IznosPDVDinString = stavka["IznosPDVDin"].ToString();
                IznosPDVDinString = Razno.usaglasiDecSeparator(IznosPDVDinString);
                IznosPDVDinString = Razno.pripremiStrKonvBroj(IznosPDVDinString);
                double IznosPDVDin;
                IznosPDVDin = double.Parse(IznosPDVDinString);
                IznosPDVDin = Math.Round(IznosPDVDin, 2);
                //konverzija stringa u broj
                string IznosUkupnoDinString = stavka["IznosUkupnoDin"].ToString();
                IznosUkupnoDinString = Razno.usaglasiDecSeparator(IznosUkupnoDinString);
                //konverzija stringa u broj
                IznosUkupnoDinString = Razno.pripremiStrKonvBroj(IznosUkupnoDinString);
                double IznosUkupnoDin;
                IznosUkupnoDin = double.Parse(IznosUkupnoDinString);
                IznosUkupnoDin = Math.Round(IznosUkupnoDin, 2);
                //provera, jednakost ako nije ispravi
                double ProveraSuma = IznosOsnovicaDin + IznosPDVDin;
                ProveraSuma = Math.Round(ProveraSuma, 2);
                if (ProveraSuma != IznosUkupnoDin)
                {
                    IznosUkupnoDin = ProveraSuma;
                    IznosUkupnoDin = Math.Round(IznosUkupnoDin, 2);
                    IznosUkupnoDinString = IznosUkupnoDin.ToString();
                    stavka.BeginEdit();
                    stavka["IznosUkupnoDin"] = IznosUkupnoDinString;
                    stavka.EndEdit();
                }
            }
            ds.Tables.Add(stavke);
            // Nested makes each Stavka element appear inside its Dokument element in the XML the
            // template reads. Adding the relation also requires unique Dokument values in tbl and
            // requires every item's Dokument to exist there; the one-document WHERE clauses
            // satisfy both.
            DataRelation rFaktura = ds.Relations.Add(tbl.Columns["Dokument"], stavke.Columns["Dokument"]);
            rFaktura.Nested = true;

            //PROVERA ZA DOSPECE RATE
            bool imaRatu = false;
            bool imaDK = false;
            bool JesteInositslov = false;
            string oznakaDK = "";
            string vrstaKursaDK = "";
            //primarni kljuc u tekucem redu backup-a (radimo po onom elementu koji ima sve podatke)
            BindingContext bc = new BindingContext();
            // A fresh BindingContext positions at the first row, so tbl must hold one. tbl.Rows[0]
            // is read again further down.
            BindingManagerBase bm = bc[tbl];
            DataRowView dr = (DataRowView)bm.Current;
            DataRow row = dr.Row;
            int idDokumentFakture = (int)row["DOKUMENT"];
            string datDospeca = "";
            // Keeps only the text before the first space, dropping the time part that the
            // date-to-string conversion adds.
            if (row["DATUMZAVRSETKA"] != System.DBNull.Value)
            {
                datDospeca = row["DATUMZAVRSETKA"].ToString();
                int intStampa = datDospeca.IndexOf(" ");
                if (intStampa > 0)
                {
                    datDospeca = datDospeca.Substring(0, intStampa);
                }
            }

            // ispitujemo da li fakturu treba stampati sa ratama
            DataTable tablRate = new DataTable();
            // tablRate stays the empty table created above if the query fails, since nadjiRate has
            // already told the user. A table with rows sets imaRatu and is added to the DataSet.
            if (nadjiRate(ref tablRate, idDokumentFakture))
            {
                if (tablRate.Rows.Count > 0)
                {
                    ds.Tables.Add(tablRate);
                    imaRatu = true;
                }
            }

            //PROVERA ZA INSTRUKCIJE

            podaciInstrukcije.isprazniStr();
            string racunInstrukcije = row["RacunInstrukcije"].ToString();
            sazvakaneInstrukcije(ref podaciInstrukcije, racunInstrukcije);
            if (podaciInstrukcije.kolonaLevo.Count > 0)
            {
                JesteInositslov = true;
                DataTable tablInstr = new DataTable("Instrukcije");
                tablInstr.Columns.Add("LevoInstr", typeof(System.String));
                tablInstr.Columns.Add("DesnoInstr", typeof(System.String));
                popuniTablInstr(ref tablInstr, ref podaciInstrukcije);
                ds.Tables.Add(tablInstr);
            }

            //KONACNA STAMPA ZA FAKTURU
            string strTableStyle = "Faktura";

            // An invoice is foreign when its currency differs from Valuta.Podrazumevana. The user
            // is then asked about a dinar equivalent: No gives "InoFaktura", Yes gives
            // "InoFakturaDin".
            bool jesteInosltv = !((int)tbl.Rows[0]["Valuta"] == int.Parse(Valuta.Podrazumevana));
            if (jesteInosltv)
            {
                if (MessageBox.Show("Da li želite da fakturu štampate sa dinarskom protivvredonsti?", "",
                    MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    strTableStyle = "Ino" + strTableStyle;
                }
                else
                {
                    strTableStyle = "Ino" + strTableStyle + "Din";
                }
            }
            else
            {
                //PROVERA ZA DEVIZNU KLAUZULU (samo za domace faktury)
                if (nadjiDevKlauzulu(ref oznakaDK, ref vrstaKursaDK, ref imaDK, idDokumentFakture))
                {
                    // nadjiDevKlauzulu also returns true when no clause row exists, and
                    // vrstaKursaDK then stays "". Deleted rows are skipped because reading or
                    // writing their values throws.
                    foreach (DataRow redPrvi in tablRate.Rows)
                    {
                        if (redPrvi.RowState == DataRowState.Deleted) { }
                        else redPrvi["VRSTADEVIZNEKALUZULE"] = vrstaKursaDK;
                    }
                }
            }

            // šalje se parametar sa datumom štampanja
            Parametar sediste = new Parametar();
            sediste.Load("O_Sediste");
            // Sediste comes from the O_Sediste parameter record. The amount in words uses
            // IznosUkupno in the document's currency, not the dinar total.
            report.AddParameter("Sediste", sediste.GetValue("Vrednost").ToString());
            report.AddParameter("Datum", DateTime.Today.ToLongDateString());
            report.AddParameter("Datum1", DateTime.Today.ToShortDateString());
            report.AddParameter("IznosSlovima", Format.CurrencyAsText(double.Parse(Format.DbCurrency(tbl.Rows[0]["IznosUkupno"], 2)), jesteInosltv));
			// Trace of the name and due-date parameter. A domestic invoice with three instalments
			// and a currency clause gives "FakturaImaRateDK" with DatumDospeca "u ratama". A
			// foreign invoice without instalments, printed without dinars, stays "InoFaktura" with
			// DatumDospeca "before <date> ".
			if(jesteInosltv)
			{
				if(imaRatu)
				{
					strTableStyle = strTableStyle + "ImaRate";
				}
				else
				{
					if (datDospeca.Length > 0)
					{
						string rastojanje = "before ";
						rastojanje += datDospeca;
						rastojanje += " ";
						report.AddParameter("DatumDospeca", rastojanje);
					}
				}
			}
			else
			{
				if(imaRatu)
				{
					if (imaDK)
					{
						// With a currency clause, a single instalment is printed like an invoice
						// without instalments: plain due date and no "ImaRate".
						if (tablRate.Rows.Count > 1)
						{
							strTableStyle = strTableStyle + "ImaRate";
							if (datDospeca.Length > 0)
							{
								report.AddParameter("DatumDospeca", "u ratama");
							}
						}
						else
						{
							report.AddParameter("DatumDospeca", datDospeca);
						}
					}
					else
					{
						strTableStyle = strTableStyle + "ImaRate";
						if (datDospeca.Length > 0)
						{
							report.AddParameter("DatumDospeca", "u ratama");
						}
					}
				}
				else
				{
					if (imaDK)
					{
						if (tablRate.Rows.Count > 1)
						{
							if (datDospeca.Length > 0)
							{
								report.AddParameter("DatumDospeca", "u ratama");
							}
						}
						else
						{
							report.AddParameter("DatumDospeca", datDospeca);
						}
					}
					else
					{
						report.AddParameter("DatumDospeca", datDospeca);
					}
				}
				if(imaDK)
				{
					strTableStyle = strTableStyle + "DK";
					report.AddParameter("OznakaDK", oznakaDK);
					report.AddParameter("VrstaKursaDK", vrstaKursaDK);
				}
			}

            // "ImaInstr" is always the last suffix, so for example "FakturaDKImaInstr".
            if (JesteInositslov) 
            {
                strTableStyle = strTableStyle + "ImaInstr";
            }

            return strTableStyle;
        }
        private string PripremaStampeOPP(DataRowView drv, DataSet ds, XsltReport report)
        {
            // Prints type 15 by splitting the items' policies into two periods by the document's
            // issue year. For a document issued in year N, datum is the SQL literal 'N-01-01'.
            // Period 0 ("PROTEKLIH GODINA") takes policies dated before it, and period 1 ("OVE
            // GODINE") those on or after it, so each policy falls in exactly one.
            int idDokument = (int)drv["Dokument"];
            string datum = "'" + ((DateTime)drv["DatumIzdavanja"]).Year + "-01-01'";

            string strSql1 = ""; string strSql2 = ""; string strSql3 = "";

            // The query only supplies the Period and Naziv column schema. Its row is cleared, and
            // the loop adds the two period rows.
            DataTable tblP = DBPersistance.DbSelect.Select("SELECT 0 AS Period, '' AS Naziv", "Period");
            tblP.Rows.Clear();
            ds.Tables.Add(tblP);

            // Each pass appends one SELECT per level, joined with UNION from the second pass on,
            // so each finished query returns both periods.
            for (int i = 0; i < 2; i++)
            {
                tblP.Rows.Add(new object[] {i, i==0 ? "PROTEKLIH GODINA" : "OVE GODINE"});
                string sign = i == 0 ? " < " : " >= ";
                string union = i == 0 ? "" : " UNION ";

                // One row per period and insurance type. Rezija splits the base into technical
                // premium (false) and overhead addition (true), and gross premium in dinars is
                // summed only over rows with Rezija false.
                strSql1 += (union + "SELECT " + i + " AS Period,O.Osiguranje,O.SifraNBS,O.Naziv,SUM(IF(DS.Rezija=FALSE,ROUND(P.UkupnaPremija*P.Kurs,2),0))AS BrutoPremija,SUM(DS.IznosOsnovica)AS PrenosnaPremija,SUM(IF(DS.Rezija=FALSE,DS.IznosOsnovica,0))AS TehnickaPremija,SUM(IF(DS.Rezija=TRUE,DS.IznosOsnovica,0))AS RezijskiDodatak FROM o_DokumentStavka DS, o_Polisa P, o_Osiguranje O WHERE DS.Polisa = P.Polisa AND DS.Osiguranje = O.Osiguranje AND DS.Dokument = " + idDokument + " AND P.DatumPolise " + sign + datum + " GROUP BY O.Osiguranje");
                // One row per policy. BrojDanaPreostalo is the whole policy length when the policy
                // starts after the issue date. Otherwise it counts the days from the issue date to
                // the policy end, so a policy ending 100 days after issue gives 100.
                strSql2 += (union + "SELECT " + i + " AS Period,O.Osiguranje,P.DatumPolise,P.DatumPocetka,P.DatumZavrsetka,P.BrojDana,P.Broj,IF(P.DatumPocetka>D.DatumIzdavanja,P.BrojDana,DATEDIFF(P.DatumZavrsetka,D.DatumIzdavanja))AS BrojDanaPreostalo,ROUND(P.UkupnaPremija*P.Kurs,2)AS BrutoPremija,SUM(DS.IznosOsnovica)AS PrenosnaPremija,SUM(IF(DS.Rezija=FALSE,DS.IznosOsnovica,0))AS TehnickaPremija,SUM(IF(DS.Rezija=TRUE,DS.IznosOsnovica,0))AS RezijskiDodatak FROM o_DokumentStavka DS, o_Dokument D, o_Polisa P, o_Osiguranje O, o_Osiguranje OZ WHERE DS.Dokument = D.Dokument AND DS.Polisa = P.Polisa AND DS.Osiguranje = O.Osiguranje AND P.Osiguranje = OZ.Osiguranje AND DS.Dokument = " + idDokument + " AND P.DatumPolise " + sign + datum + " GROUP BY P.Polisa");
                strSql3 += (union + "SELECT " + i + " AS Period,SUM(IF(DS.Rezija=FALSE,ROUND(P.UkupnaPremija*P.Kurs,2),0))AS BrutoPremija,SUM(DS.IznosOsnovica)AS PrenosnaPremija,SUM(IF(DS.Rezija=FALSE,DS.IznosOsnovica,0))AS TehnickaPremija,SUM(IF(DS.Rezija=TRUE,DS.IznosOsnovica,0))AS RezijskiDodatak FROM o_DokumentStavka DS, o_Polisa P WHERE DS.Polisa = P.Polisa AND DS.Dokument = " + idDokument + " AND P.DatumPolise " + sign + datum);
            }

            strSql1 += " ORDER BY Period, SifraNBS";
            DataTable tblO = DBPersistance.DbSelect.Select(strSql1, "Osiguranje");
            ds.Tables.Add(tblO);

            strSql2 += " ORDER BY Period, Osiguranje, DatumPolise";
            DataTable tblU = DBPersistance.DbSelect.Select(strSql2, "Polisa");
            ds.Tables.Add(tblU);

            strSql3 += " ORDER BY Period";
            DataTable tblS = DBPersistance.DbSelect.Select(strSql3, "Suma");
            ds.Tables.Add(tblS);

            // The three relations nest Osiguranje under Period, Polisa under Period and
            // Osiguranje, and Suma under Period. Adding them requires unique parent keys, which
            // GROUP BY O.Osiguranje gives within each period. The Polisa rows use the same filters
            // and insurance column, so their keys exist in Osiguranje.
            DataRelation rel1 = ds.Relations.Add(tblP.Columns["Period"], tblO.Columns["Period"]);
            rel1.Nested = true;
            DataRelation rel2 = ds.Relations.Add(new DataColumn[] { tblO.Columns["Period"], tblO.Columns["Osiguranje"] },
                                                 new DataColumn[] { tblU.Columns["Period"], tblU.Columns["Osiguranje"] });
            rel2.Nested = true;
            DataRelation rel3 = ds.Relations.Add(tblP.Columns["Period"], tblS.Columns["Period"]);
            rel3.Nested = true;

            // Sumarno is the whole-document total with no period split and no relation.
            DataTable sumar = DBPersistance.DbSelect.Select("SELECT SUM(IF(DS.Rezija=FALSE,ROUND(P.UkupnaPremija*P.Kurs,2),0))AS BrutoPremija,SUM(DS.IznosOsnovica)AS PrenosnaPremija,SUM(IF(DS.Rezija=FALSE,DS.IznosOsnovica,0))AS TehnickaPremija,SUM(IF(DS.Rezija=TRUE,DS.IznosOsnovica,0))AS RezijskiDodatak FROM o_DokumentStavka DS, o_Polisa P WHERE DS.Polisa = P.Polisa AND DS.Dokument = " + idDokument, "Sumarno");
            ds.Tables.Add(sumar);

            report.AddParameter("Datum", ((DateTime)drv["DatumIzdavanja"]).ToShortDateString());
            return "PrenosnaPremija";
        }

        private string PripremaStampeOPPSektori(DataRowView drv, DataSet ds, XsltReport report)
        {
            // Same structure as PripremaStampeOPP, plus each policy's contractor sector. The inner
            // joins to PARTNER and O_SEKTORI keep in Polisa and SumarnoOsigSektor only policies
            // whose contractor has a sector. Osiguranje, Suma and Sumarno keep every item.
            int idDokument = (int)drv["Dokument"];
            string datum = "'" + ((DateTime)drv["DatumIzdavanja"]).Year + "-01-01'";

            string strSql1 = ""; string strSql2 = ""; string strSql3 = "";

            DataTable tblP = DBPersistance.DbSelect.Select("SELECT 0 AS Period, '' AS Naziv", "Period");
            tblP.Rows.Clear();
            ds.Tables.Add(tblP);

            for (int i = 0; i < 2; i++)
            {
                tblP.Rows.Add(new object[] { i, i == 0 ? "PROTEKLIH GODINA" : "OVE GODINE" });
                string sign = i == 0 ? " < " : " >= ";
                string union = i == 0 ? "" : " UNION ";

                strSql1 += (union + "SELECT " + i + " AS Period,O.Osiguranje,O.SifraNBS,O.Naziv,SUM(IF(DS.Rezija=FALSE,ROUND(P.UkupnaPremija*P.Kurs,2),0))AS BrutoPremija,SUM(DS.IznosOsnovica)AS PrenosnaPremija,SUM(IF(DS.Rezija=FALSE,DS.IznosOsnovica,0))AS TehnickaPremija,SUM(IF(DS.Rezija=TRUE,DS.IznosOsnovica,0))AS RezijskiDodatak FROM o_DokumentStavka DS, o_Polisa P, o_Osiguranje O WHERE DS.Polisa = P.Polisa AND DS.Osiguranje = O.Osiguranje AND DS.Dokument = " + idDokument + " AND P.DatumPolise " + sign + datum + " GROUP BY O.Osiguranje");
                strSql2 += (union + "SELECT " + i + " AS Period,O.Osiguranje,P.DatumPolise,P.DatumPocetka,P.DatumZavrsetka,P.BrojDana,P.Broj,P.POLISA, P.OSIGURANJE AS OSIGURANJEPOLISA, sek.SEKTORI, CONCAT('Osig.: ',OZ.SIFRANBS,', Sektor: ',sek.SIFRA) AS OSIGSEKTOR,IF(P.DatumPocetka>D.DatumIzdavanja,P.BrojDana,DATEDIFF(P.DatumZavrsetka,D.DatumIzdavanja))AS BrojDanaPreostalo,ROUND(P.UkupnaPremija*P.Kurs,2)AS BrutoPremija,SUM(DS.IznosOsnovica)AS PrenosnaPremija,SUM(IF(DS.Rezija=FALSE,DS.IznosOsnovica,0))AS TehnickaPremija,SUM(IF(DS.Rezija=TRUE,DS.IznosOsnovica,0))AS RezijskiDodatak FROM o_DokumentStavka DS, o_Dokument D, o_Polisa P, o_Osiguranje O, o_Osiguranje OZ, PARTNER par, O_SEKTORI sek WHERE DS.Dokument = D.Dokument AND DS.Polisa = P.Polisa AND DS.Osiguranje = O.Osiguranje AND P.Osiguranje = OZ.Osiguranje AND P.UGOVARAC = par.PARTNER AND sek.SEKTORI = par.SEKTOR AND DS.Dokument = " + idDokument + " AND P.DatumPolise " + sign + datum + " GROUP BY P.Polisa");
                strSql3 += (union + "SELECT " + i + " AS Period,SUM(IF(DS.Rezija=FALSE,ROUND(P.UkupnaPremija*P.Kurs,2),0))AS BrutoPremija,SUM(DS.IznosOsnovica)AS PrenosnaPremija,SUM(IF(DS.Rezija=FALSE,DS.IznosOsnovica,0))AS TehnickaPremija,SUM(IF(DS.Rezija=TRUE,DS.IznosOsnovica,0))AS RezijskiDodatak FROM o_DokumentStavka DS, o_Polisa P WHERE DS.Polisa = P.Polisa AND DS.Dokument = " + idDokument + " AND P.DatumPolise " + sign + datum);
            }

            strSql1 += " ORDER BY Period, SifraNBS";
            DataTable tblO = DBPersistance.DbSelect.Select(strSql1, "Osiguranje");
            ds.Tables.Add(tblO);

            strSql2 += " ORDER BY Period, Osiguranje, DatumPolise";
            DataTable tblU = DBPersistance.DbSelect.Select(strSql2, "Polisa");
            ds.Tables.Add(tblU);

            strSql3 += " ORDER BY Period";
            DataTable tblS = DBPersistance.DbSelect.Select(strSql3, "Suma");
            ds.Tables.Add(tblS);

            DataRelation rel1 = ds.Relations.Add(tblP.Columns["Period"], tblO.Columns["Period"]);
            rel1.Nested = true;
            DataRelation rel2 = ds.Relations.Add(new DataColumn[] { tblO.Columns["Period"], tblO.Columns["Osiguranje"] },
                                                 new DataColumn[] { tblU.Columns["Period"], tblU.Columns["Osiguranje"] });
            rel2.Nested = true;
            DataRelation rel3 = ds.Relations.Add(tblP.Columns["Period"], tblS.Columns["Period"]);
            rel3.Nested = true;

            // SumarnoOsigSektor has one row per insurance code and sector code pair, labelled
            // "Osig.: <code>, Sektor: <code>".
            string strSqlSDSektor = "SELECT SUM(IF(DS.Rezija=FALSE,ROUND(P.UkupnaPremija*P.Kurs,2),0))AS BrutoPremija,SUM(DS.IznosOsnovica)AS PrenosnaPremija,SUM(IF(DS.Rezija=FALSE,DS.IznosOsnovica,0))AS TehnickaPremija,SUM(IF(DS.Rezija=TRUE,DS.IznosOsnovica,0))AS RezijskiDodatak, P.POLISA, P.OSIGURANJE AS OSIGURANJEPOLISA, sek.SEKTORI, CONCAT('Osig.: ',OZ.SIFRANBS,', Sektor: ',sek.SIFRA) AS OSIGSEKTOR FROM o_DokumentStavka DS, o_Polisa P, PARTNER par, O_SEKTORI sek, o_Osiguranje OZ WHERE DS.Polisa = P.Polisa AND P.Osiguranje = OZ.Osiguranje AND P.UGOVARAC = par.PARTNER AND sek.SEKTORI = par.SEKTOR AND DS.Dokument = " + idDokument + " GROUP BY OZ.SIFRANBS, sek.SIFRA";
            DataTable sumarOS = DBPersistance.DbSelect.Select(strSqlSDSektor, "SumarnoOsigSektor");
            ds.Tables.Add(sumarOS);

            DataTable sumar = DBPersistance.DbSelect.Select("SELECT SUM(IF(DS.Rezija=FALSE,ROUND(P.UkupnaPremija*P.Kurs,2),0))AS BrutoPremija,SUM(DS.IznosOsnovica)AS PrenosnaPremija,SUM(IF(DS.Rezija=FALSE,DS.IznosOsnovica,0))AS TehnickaPremija,SUM(IF(DS.Rezija=TRUE,DS.IznosOsnovica,0))AS RezijskiDodatak FROM o_DokumentStavka DS, o_Polisa P WHERE DS.Polisa = P.Polisa AND DS.Dokument = " + idDokument, "Sumarno");
            ds.Tables.Add(sumar);

            report.AddParameter("Datum", ((DateTime)drv["DatumIzdavanja"]).ToShortDateString());
            return "PrenosnaPremijaSektori";
        }

        private string PripremaStampeOPPSaldoRizici(DataRowView drv, DataSet ds, XsltReport report)
        {
            // Same structure as PripremaStampeOPP, with policy rows and a summary grouped by
            // insurance code only. The joins to PARTNER require the policy's contractor to exist
            // there.
            int idDokument = (int)drv["Dokument"];
            string datum = "'" + ((DateTime)drv["DatumIzdavanja"]).Year + "-01-01'";

            string strSql1 = ""; string strSql2 = ""; string strSql3 = "";

            DataTable tblP = DBPersistance.DbSelect.Select("SELECT 0 AS Period, '' AS Naziv", "Period");
            tblP.Rows.Clear();
            ds.Tables.Add(tblP);

            for (int i = 0; i < 2; i++)
            {
                tblP.Rows.Add(new object[] { i, i == 0 ? "PROTEKLIH GODINA" : "OVE GODINE" });
                string sign = i == 0 ? " < " : " >= ";
                string union = i == 0 ? "" : " UNION ";

                strSql1 += (union + "SELECT " + i + " AS Period,O.Osiguranje,O.SifraNBS,O.Naziv,SUM(IF(DS.Rezija=FALSE,ROUND(P.UkupnaPremija*P.Kurs,2),0))AS BrutoPremija,SUM(DS.IznosOsnovica)AS PrenosnaPremija,SUM(IF(DS.Rezija=FALSE,DS.IznosOsnovica,0))AS TehnickaPremija,SUM(IF(DS.Rezija=TRUE,DS.IznosOsnovica,0))AS RezijskiDodatak FROM o_DokumentStavka DS, o_Polisa P, o_Osiguranje O WHERE DS.Polisa = P.Polisa AND DS.Osiguranje = O.Osiguranje AND DS.Dokument = " + idDokument + " AND P.DatumPolise " + sign + datum + " GROUP BY O.Osiguranje");
                strSql2 += (union + "SELECT " + i + " AS Period,O.Osiguranje,P.DatumPolise,P.DatumPocetka,P.DatumZavrsetka,P.BrojDana,P.Broj,P.POLISA, P.OSIGURANJE AS OSIGURANJEPOLISA, CONCAT('Osig.: ',OZ.SIFRANBS) AS OSIGSEKTOR,IF(P.DatumPocetka>D.DatumIzdavanja,P.BrojDana,DATEDIFF(P.DatumZavrsetka,D.DatumIzdavanja))AS BrojDanaPreostalo,ROUND(P.UkupnaPremija*P.Kurs,2)AS BrutoPremija,SUM(DS.IznosOsnovica)AS PrenosnaPremija,SUM(IF(DS.Rezija=FALSE,DS.IznosOsnovica,0))AS TehnickaPremija,SUM(IF(DS.Rezija=TRUE,DS.IznosOsnovica,0))AS RezijskiDodatak FROM o_DokumentStavka DS, o_Dokument D, o_Polisa P, o_Osiguranje O, o_Osiguranje OZ, PARTNER par WHERE DS.Dokument = D.Dokument AND DS.Polisa = P.Polisa AND DS.Osiguranje = O.Osiguranje AND P.Osiguranje = OZ.Osiguranje AND P.UGOVARAC = par.PARTNER AND DS.Dokument = " + idDokument + " AND P.DatumPolise " + sign + datum + " GROUP BY P.Polisa");
                strSql3 += (union + "SELECT " + i + " AS Period,SUM(IF(DS.Rezija=FALSE,ROUND(P.UkupnaPremija*P.Kurs,2),0))AS BrutoPremija,SUM(DS.IznosOsnovica)AS PrenosnaPremija,SUM(IF(DS.Rezija=FALSE,DS.IznosOsnovica,0))AS TehnickaPremija,SUM(IF(DS.Rezija=TRUE,DS.IznosOsnovica,0))AS RezijskiDodatak FROM o_DokumentStavka DS, o_Polisa P WHERE DS.Polisa = P.Polisa AND DS.Dokument = " + idDokument + " AND P.DatumPolise " + sign + datum);
            }

            strSql1 += " ORDER BY Period, SifraNBS";
            DataTable tblO = DBPersistance.DbSelect.Select(strSql1, "Osiguranje");
            ds.Tables.Add(tblO);

            strSql2 += " ORDER BY Period, Osiguranje, DatumPolise";
            DataTable tblU = DBPersistance.DbSelect.Select(strSql2, "Polisa");
            ds.Tables.Add(tblU);

            strSql3 += " ORDER BY Period";
            DataTable tblS = DBPersistance.DbSelect.Select(strSql3, "Suma");
            ds.Tables.Add(tblS);

            DataRelation rel1 = ds.Relations.Add(tblP.Columns["Period"], tblO.Columns["Period"]);
            rel1.Nested = true;
            DataRelation rel2 = ds.Relations.Add(new DataColumn[] { tblO.Columns["Period"], tblO.Columns["Osiguranje"] },
                                                 new DataColumn[] { tblU.Columns["Period"], tblU.Columns["Osiguranje"] });
            rel2.Nested = true;
            DataRelation rel3 = ds.Relations.Add(tblP.Columns["Period"], tblS.Columns["Period"]);
            rel3.Nested = true;

            // SumarnoOsigSektor has one row per insurance code, labelled "Osig.: <code>".
            string strSqlSDOsiguranje = "SELECT SUM(IF(DS.Rezija=FALSE,ROUND(P.UkupnaPremija*P.Kurs,2),0))AS BrutoPremija,SUM(DS.IznosOsnovica)AS PrenosnaPremija,SUM(IF(DS.Rezija=FALSE,DS.IznosOsnovica,0))AS TehnickaPremija,SUM(IF(DS.Rezija=TRUE,DS.IznosOsnovica,0))AS RezijskiDodatak, P.POLISA, P.OSIGURANJE AS OSIGURANJEPOLISA, CONCAT('Osig.: ',OZ.SIFRANBS) AS OSIGSEKTOR FROM o_DokumentStavka DS, o_Polisa P, PARTNER par, o_Osiguranje OZ WHERE DS.Polisa = P.Polisa AND P.Osiguranje = OZ.Osiguranje AND P.UGOVARAC = par.PARTNER AND DS.Dokument = " + idDokument + " GROUP BY OZ.SIFRANBS";
            DataTable sumarOS = DBPersistance.DbSelect.Select(strSqlSDOsiguranje, "SumarnoOsigSektor");
            ds.Tables.Add(sumarOS);
            DataTable sumar = DBPersistance.DbSelect.Select("SELECT SUM(IF(DS.Rezija=FALSE,ROUND(P.UkupnaPremija*P.Kurs,2),0))AS BrutoPremija,SUM(DS.IznosOsnovica)AS PrenosnaPremija,SUM(IF(DS.Rezija=FALSE,DS.IznosOsnovica,0))AS TehnickaPremija,SUM(IF(DS.Rezija=TRUE,DS.IznosOsnovica,0))AS RezijskiDodatak FROM o_DokumentStavka DS, o_Polisa P WHERE DS.Polisa = P.Polisa AND DS.Dokument = " + idDokument, "Sumarno");
            ds.Tables.Add(sumar);

            report.AddParameter("Datum", ((DateTime)drv["DatumIzdavanja"]).ToShortDateString());
            return "PrenosnaPremijaSaldoRizici";
        }

        private string PripremaStampeOstalihDokumenata(DataRowView drv, DataSet ds, XsltReport report)
        {
            string templateName = "";
            // The query text comes from SQLUpiti.Stampanje. The amount in words is read from
            // UkupnoSuma of the first row, so the query must return one.
            DataTable tbl = DBPersistance.DbSelect.Select(SQLUpiti.Stampanje.PodaciZaStampuOstalihDokumenata(drv["Dokument"].ToString()), "Dokument");
            ds.Tables.Add(tbl);

            Parametar sediste = new Parametar();
            sediste.Load("O_Sediste");
            report.AddParameter("Sediste", sediste.GetValue("Vrednost").ToString());
            report.AddParameter("Datum", DateTime.Today.ToLongDateString());
            report.AddParameter("IznosSlovima", Format.CurrencyAsText(double.Parse(Format.DbCurrency(tbl.Rows[0]["UkupnoSuma"], 2)), false));

            templateName = "OstaliDokumenti";
            return templateName;
        }

        private string PripremaStampeKnjiznoOdobrenjeZaduzenjeIzlaz(DataRowView drv, DataSet ds, XsltReport report)
        {
            string templateName = "";
            // Used for types 5 and 6 only. The template follows the type: 6 gives KnjiznoOdobrenje
            // and 5 gives KnjiznoZaduzenje. Any other type would return "".
            DataTable tbl = DBPersistance.DbSelect.Select(SQLUpiti.Stampanje.KnjiznoOdobrenjeZaduzenjeIzlaz(drv["Dokument"].ToString()), "Dokument");
            ds.Tables.Add(tbl);

            Parametar sediste = new Parametar();
            sediste.Load("O_Sediste");
            report.AddParameter("Sediste", sediste.GetValue("Vrednost").ToString());
            report.AddParameter("Datum", DateTime.Today.ToLongDateString());
            switch ((int)drv["DokumentVrsta"])
            {
                case 6:
                    templateName = "KnjiznoOdobrenje";
                    break;
                case 5:
                    templateName = "KnjiznoZaduzenje";
                    break;
            }
            return templateName;
        }
        #endregion

        #region GRID_MOUSE_RIGHT_CLICK
        private void FormDokument_Load(object sender, EventArgs e)
        {
            // Wired to Load in InitializeComponent, so permissions are applied again once the
            // window is shown.
            UcitavanjeOvlascenja();
        }

        #endregion
        private void dataGrid1_MouseUp(object sender, MouseEventArgs e)
        {
            // The menu opens at the click point, in coordinates relative to the grid.
            if (e.Button == MouseButtons.Right)
            {
                this.contextMenuStrip1.Show((System.Windows.Forms.Control)this.dataGrid1, e.X, e.Y);
            }
        }

        private void stampaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Both context-menu prints act only when the highlighted document's type equals
            // Razno.idObrPrenPremije; for any other type they return silently. The grid's
            // DataMember is "", so this is the same binding manager the toolbar actions use.
            BindingManagerBase bm = this.BindingContext[this.dataGrid1.DataSource];
            DataRowView dr = (DataRowView)bm.Current;
            DataRow row = dr.Row;
            int idDokVrsta = (int)dr["DOKUMENTVRSTA"];
            if (idDokVrsta != Razno.idObrPrenPremije)
            {
                return;
            }

            DataSet dataSet = new DataSet("Rezultat");
            XsltReport report = new XsltReport();
            // The sector variant of the transferred-premium report, written to the
            // PrenosnaPremijaSektori template pair.
            string templateName = PripremaStampeOPPSektori(dr, dataSet, report);
            report.CreateReport(dataSet, "sabloni\\" + templateName + ".xsl", "izvestaji\\" + templateName + ".xml");
        }

        private void StampaPoRizicimaToolStripMenuItemClick(object sender, EventArgs e)
        {
            BindingManagerBase bm = this.BindingContext[this.dataGrid1.DataSource];
            DataRowView dr = (DataRowView)bm.Current;
            DataRow row = dr.Row;
            int idDokVrsta = (int)dr["DOKUMENTVRSTA"];
            if (idDokVrsta != Razno.idObrPrenPremije)
            {
                return;
            }

            DataSet dataSet = new DataSet("Rezultat");
            XsltReport report = new XsltReport();
            // The per-insurance variant, written to the PrenosnaPremijaSaldoRizici template pair.
            string templateName = PripremaStampeOPPSaldoRizici(dr, dataSet, report);
            report.CreateReport(dataSet, "sabloni\\" + templateName + ".xsl", "izvestaji\\" + templateName + ".xml");
        }
        private bool ponistiRate(int idDokument)
        {
            // Deletes the document's instalments. A false result from Execute shows
            // NemoguceBrisanje, and an exception shows ObavestenjePukoServer; both return false so
            // Brisanje rolls back.
            string upitZaIzbrisat = upitPonistiRate(idDokument);
            try
            {
                if (!(DBPersistance.DbSelect.Execute(upitZaIzbrisat)))
                {
                    Razno.NemoguceBrisanje();
                    return false;
                }
            }
            catch
            {
                Razno.ObavestenjePukoServer();
                return false;
            }
            return true;
        }

        //PONISTI RATE ZA BRISANJE FAKTURE
        private string upitPonistiRate(int idDokument)
        {
            // For id 57 the text is "DELETE FROM O_DOSPECERATE WHERE DOKUMENT = 57".
            string strSql = "";
            strSql += "DELETE FROM O_DOSPECERATE";
            strSql += " WHERE ";
            strSql += "DOKUMENT = ";
            strSql += idDokument.ToString();
            return strSql; ;
        }

        //NAJPRE SE ISPITUJE NACIN STAMPANJA FAKTURE

        private bool nadjiNacinStampanja(ref int nacinStampanja)
        {
            // On OK the chosen mode is written to the ref argument and true is returned. Any other
            // result returns false and leaves the argument as it was, -1 from Stampa.
            frmNacinStampeFaktO FormNacinStampeFaktO = new frmNacinStampeFaktO();
            FormNacinStampeFaktO.postaviPodatke();

            if (FormNacinStampeFaktO.ShowDialog() == DialogResult.OK)			
            {
                nacinStampanja = FormNacinStampeFaktO.podaciNacinStampe.nacin;
                return true;
            }
            else return false;
        }

        //PRIPREMA FAKTURE ZADUZENJA IZLAZ
        private string PripremaStampeZakupnina(DataRowView drv, DataSet ds, XsltReport report)
        {
            string templateName = "";
            // Rental invoice. A missing DatumPrijema is filled from DatumIzdavanja in the loaded
            // copy before it goes into the DataSet, so the template always has a reception date.
            // The database row is not changed.
            DataTable tbl = DBPersistance.DbSelect.Select(SQLUpiti.Stampanje.PodaciZaStampuZakupnina(drv["Dokument"].ToString()), "Dokument");
            BindingContext bc = new BindingContext();
            BindingManagerBase bm = bc[tbl];
            DataRowView dr = (DataRowView)bm.Current; //primarni kljuc u tekucem redu backup-a (radimo po onom elementu koji ima sve podatke)
            DataRow row = dr.Row;
            if (row["DatumPrijema"] == System.DBNull.Value)
            {
                row["DatumPrijema"] = row["DatumIzdavanja"];
            }
            ds.Tables.Add(tbl);
            Parametar sediste = new Parametar();
            sediste.Load("O_Sediste");
            report.AddParameter("Sediste", sediste.GetValue("Vrednost").ToString());
            report.AddParameter("Datum", System.DateTime.Today.ToLongDateString());
            report.AddParameter("IznosSlovima", Format.CurrencyAsText(double.Parse(Format.DbCurrency(tbl.Rows[0]["UkupnoSuma"], 2)), false));

            templateName = "FakturaZakupnina";
            return templateName;
        }

        //PRIPREMA FAKTURE POSREDOVANJE ZADUZENJE IZLAZ
        private string PripremaStampePosredZast(DataRowView drv, DataSet ds, XsltReport report)
        {
            string templateName = "";
            // Brokerage and agency invoice, prepared the same way as the rental invoice: reception
            // date filled from the issue date when missing, and the amount in words from
            // UkupnoSuma of the first row.
            DataTable tbl = DBPersistance.DbSelect.Select(SQLUpiti.Stampanje.PodaciZaStampuPosrZast(drv["Dokument"].ToString()), "Dokument");
            BindingContext bc = new BindingContext();
            BindingManagerBase bm = bc[tbl];
            DataRowView dr = (DataRowView)bm.Current; //primarni kljuc u tekucem redu backup-a (radimo po onom elementu koji ima sve podatke)
            DataRow row = dr.Row;
            if (row["DatumPrijema"] == System.DBNull.Value)
            {
                row["DatumPrijema"] = row["DatumIzdavanja"];
            }
            ds.Tables.Add(tbl);
            Parametar sediste = new Parametar();
            sediste.Load("O_Sediste");
            report.AddParameter("Sediste", sediste.GetValue("Vrednost").ToString());
            report.AddParameter("Datum", System.DateTime.Today.ToLongDateString());
            report.AddParameter("IznosSlovima", Format.CurrencyAsText(double.Parse(Format.DbCurrency(tbl.Rows[0]["UkupnoSuma"], 2)), false));

            templateName = "FakturaPosredovanjeZastupanje";
            return templateName;
        }

        //NADJI RATE ZA PRAVLJENJE STAMPE FAKTURE
        private bool nadjiRate(ref DataTable tablRate, int idDokument)
        {
            // On success the caller's table is replaced by the query result. On an exception the
            // user is notified, false is returned, and the caller's table stays as passed in.
            string upitNadjiRate = this.upitNadjiRate(idDokument);
            try
            {
                tablRate = DBPersistance.DbSelect.Select(upitNadjiRate, "Rate");
            }
            catch
            {
                Razno.ObavestenjePukoServer();
                return false;
            }
            return true;
        }
        private string upitNadjiRate(int idDokument)
        {
            // One row per instalment, in instalment order. IZNOSRATA is base plus tax, RBROJRATA
            // is the number as text, and RATASRPSKI is that number followed by a dot, such as
            // "3.". VRSTADEVIZNEKALUZULE is an empty placeholder that PripremaStampeFakture fills
            // for domestic invoices with a currency clause.
            string strSql = "";
            strSql += "SELECT ";
            strSql += "(A.OSNOVICA + A.POREZ) AS IZNOSRATA,";
            strSql += "TRIM(CAST(A.RBROJRATA AS CHAR(10))) AS RBROJRATA,";
            strSql += "A.DATUMRATA,";
            // English ordinal suffix, chosen only from the number itself: 1 gives "st", 2 "nd", 3
            // "rd", and every other number, 11 and 21 included, gives "th".
            strSql += "(CASE WHEN A.RBROJRATA = 1 THEN 'st' WHEN A.RBROJRATA = 2 THEN 'nd' WHEN A.RBROJRATA = 3 THEN 'rd' ELSE 'th' END) AS SUFIKSREDNIBROJ,";
            strSql += "CONCAT(TRIM(CAST(A.RBROJRATA AS CHAR(10))), '.') AS RATASRPSKI,";
            strSql += "TRIM(CAST('' AS CHAR(30))) AS VRSTADEVIZNEKALUZULE";
            strSql += " FROM ";
            strSql += "O_DOSPECERATE A";
            strSql += " WHERE ";
            strSql += "A.DOKUMENT = ";
            strSql += idDokument.ToString();
            strSql += " ORDER BY ";
            strSql += "A.RBROJRATA ASC";
            return strSql;
        }

        //RAZDVAJAMO INSTRUKCIJE NA PLACANJE ZA PRAVLJENJE TABELE U FAKTURI BEZ IVICA

        private void sazvakaneInstrukcije(ref PodaciInstrukcije podaciInstrukcije, string instrukcije)
        {
            // Splits the account instructions into lines on CRLF. Text after the last CRLF is
            // processed as the final line.
            string separator = "\r\n";
            string dataStr = instrukcije;
            // An empty string gives no lines at all. A trailing CRLF adds no extra line, while a
            // blank line between two CRLFs does produce a line.
            while (dataStr.Length > 0)
            {
                int index = dataStr.IndexOf(separator);
                if (index == -1)
                {
                    index = dataStr.Length;
                    dataStr += separator;
                }

                string celaInstr = dataStr.Substring(0, index);
                dataStr = dataStr.Substring(index + 2);
                //se ispituje da li je instrukcija u formatu samo levo, samo desno ili oba

                bool imaSamoLevo = false;
                bool imaDvotacku = false;
                bool imaSamoDesno = false;

                string strLevo = "";
                string strDesno = "";

                // Only a space at position 0 counts as a leading space. -1, meaning no space at
                // all, is treated like text that starts at the margin.
                int index1 = celaInstr.IndexOf(" ");
                int brojacCrtaZaTacke = 0;
                int indexCrtaZaTacke = -1;
                string dataStrInstr = celaInstr;
                while (dataStrInstr.Length > 0)
                {
                    int index2 = dataStrInstr.IndexOf(":");
                    if (index2 == -1)
                    {
                        break;
                    }
                    // indexCrtaZaTacke ends as the absolute position of the last colon. With
                    // colons at 5 and 9, the first pass gives -1 + 5 + 1 = 5, and the second, on
                    // the remainder after position 5, adds 3 + 1 to give 9.
                    indexCrtaZaTacke += index2 + 1;
                    brojacCrtaZaTacke++;
                    dataStrInstr = dataStrInstr.Substring(index2 + 1);
                }

                // Classification of one line. A colon after position 0 always splits the line.
                // Without one, a line starting at the margin goes to the left column and an
                // indented line to the right column. A colon at position 0 counts as no colon.
                if (index1 != 0)
                {
                    if (indexCrtaZaTacke > 0)
                    {
                        imaDvotacku = true;
                    }
                    else
                    {
                        imaSamoLevo = true;
                    }
                }
                else
                {
                    if (indexCrtaZaTacke > 0)
                    {
                        imaDvotacku = true;
                    }
                    else
                    {
                        imaSamoDesno = true;
                    }
                }

                if (imaDvotacku)
                {
                    imaSamoDesno = true;
                    // "Account: 123" splits into left "Account: " and right "123". The left part
                    // keeps its colon and gains one space only when there is right-hand text.
                    strDesno = celaInstr.Substring(indexCrtaZaTacke + 1);
                    strDesno = strDesno.Trim();
                    strLevo = celaInstr.Substring(0, indexCrtaZaTacke + 1);
                    if (strDesno.Length > 0)
                    {
                        strLevo += " ";
                    }
                }
                else if (imaSamoLevo)
                {
                    // Left-only lines keep their spaces. Right-only lines below are trimmed.
                    strLevo = celaInstr;
                }
                else if (imaSamoDesno)
                {
                    celaInstr = celaInstr.Trim();
                    strDesno = celaInstr;
                }
                // Every line, an empty one included, adds one entry to each list, which keeps the
                // two lists the same length.
                podaciInstrukcije.kolonaLevo.Add(strLevo);
                podaciInstrukcije.kolonaDesno.Add(strDesno);
            }
            return;
        }
        //POPUNJAVANJE TABLE SA INFORMACIJAMA O INSTRUKCIJAMA ZA PLACANJE
        private void popuniTablInstr(ref DataTable tablInstr, ref PodaciInstrukcije podaciInstrukcije)
        {
            // Copies the line pairs in order, one row per index, into the LevoInstr and DesnoInstr
            // columns.
            for (int j = 0; j < podaciInstrukcije.kolonaLevo.Count; j++)
            {
                string strLevo = podaciInstrukcije.kolonaLevo[j].ToString();
                string strDesno = podaciInstrukcije.kolonaDesno[j].ToString();

                DataRow tablInstrRow = tablInstr.NewRow();
                tablInstrRow.BeginEdit();
                tablInstrRow["LevoInstr"] = strLevo;
                tablInstrRow["DesnoInstr"] = strDesno;
                tablInstrRow.EndEdit();
                tablInstr.Rows.Add(tablInstrRow);
            }
        }

        private bool nadjiDevKlauzulu(ref string oznakaDK, ref string vrstaKursaDK, ref bool imaDK, int idDokument)
        {
            // Returns true whenever the query ran, including when it found no row; imaDK then
            // keeps the caller's false and the text arguments stay unchanged. Returns false with
            // imaDK false when either value is NULL, and also on an exception after telling the
            // user.
            string upitNadjiDevKlauzulu = this.upitNadjiDevKlauzulu(idDokument);
            try
            {
                DataTable tablKurs = new DataTable();
                tablKurs = DBPersistance.DbSelect.Select(upitNadjiDevKlauzulu, "Rate");
                if (tablKurs.Rows.Count > 0)
                {
                    //primarni kljuc u tekucem redu tablice je id dok za koji se radi provera
                    BindingContext bc = new BindingContext();
                    BindingManagerBase bm = bc[tablKurs];
                    DataRowView dr = (DataRowView)bm.Current;
                    DataRow row = dr.Row;
                    // The CASE below has no ELSE, so a KURSDEVKLAUZULA other than 1, 2 or 3 gives
                    // NULL and ends the check here.
                    if (row["VRSTAKURSADEVKLAUZULA"] == System.DBNull.Value)
                    {
                        imaDK = false;
                        return false;
                    }
                    vrstaKursaDK = row["VRSTAKURSADEVKLAUZULA"].ToString();
                    if (row["OZNAKADEVKLAUZULA"] == System.DBNull.Value)
                    {
                        imaDK = false;
                        return false;
                    }
                    oznakaDK = row["OZNAKADEVKLAUZULA"].ToString();
                    imaDK = true;
                }
            }
            catch
            {
                Razno.ObavestenjePukoServer();
                return false;
            }
            return true;
        }
        private string upitNadjiDevKlauzulu(int idDokument)
        {
            string strSql = "";
            strSql += "SELECT ";
            // Maps the rate kind: 1 gives 'kupovni', 2 'srednji', 3 'prodajni'. The join on
            // B.VALUTA returns no row when the document has no clause currency.
            strSql += "(CASE WHEN A.KURSDEVKLAUZULA = 1 THEN 'kupovni' WHEN A.KURSDEVKLAUZULA = 2 THEN 'srednji' WHEN A.KURSDEVKLAUZULA = 3 THEN 'prodajni' END) AS VRSTAKURSADEVKLAUZULA,";
            strSql += "B.OZNAKA AS OZNAKADEVKLAUZULA";
            strSql += " FROM ";
            strSql += "O_DOKUMENT A,";
            strSql += "O_VALUTA B";
            strSql += " WHERE ";
            strSql += "A.DOKUMENT = ";
            strSql += idDokument.ToString();
            strSql += " AND ";
            strSql += "B.VALUTA = A.DEVIZNAKLAUZULA";
            return strSql;
        }
        private bool izvod(int idVrstaDok, ref int jestIzvod)
        {
            // Sets jestIzvod to 1 only when the type is flagged IZVOD; otherwise it keeps the
            // caller's 0. A COUNT query always returns one row, read here as a long. DBNull leads
            // to NeocekivanaGreska and false, and an exception to ObavestenjePukoServer and false.
            string upitIzvod = this.upitIzvod(idVrstaDok);
            try
            {
                DataTable tablIzvod = DBPersistance.DbSelect.Select(upitIzvod, "Rate");
                if (tablIzvod.Rows.Count > 0)
                {
                    //primarni kljuc u tekucem redu tablice je id dok za koji se radi provera
                    BindingContext bc = new BindingContext();
                    BindingManagerBase bm = bc[tablIzvod];
                    DataRowView dr = (DataRowView)bm.Current;
                    DataRow row = dr.Row;
                    if (row["UKUPNO"] == System.DBNull.Value)
                    {
                        Razno.NeocekivanaGreska();
                        return false;
                    }
                    long ukupno = (long)row["UKUPNO"];
                    if (ukupno > 0)
                    {
                        jestIzvod = 1;
                    }
                }
            }
            catch
            {
                Razno.ObavestenjePukoServer();
                return false;
            }
            return true;
        }
        private string upitIzvod(int idDokVrsta)
        {
            // For type id 7 the text ends "WHERE A.DOKUMENTVRSTA = 7 AND A.IZVOD = TRUE", so the
            // count is 1 for a statement type and 0 for any other.
            string strSql = "";
            strSql += "SELECT ";
            strSql += "COUNT(A.DOKUMENTVRSTA) AS UKUPNO";
            strSql += " FROM ";
            strSql += "F_DOKUMENTVRSTA A";
            strSql += " WHERE ";
            strSql += "A.DOKUMENTVRSTA = ";
            strSql += idDokVrsta;
            strSql += " AND ";
            strSql += "A.IZVOD = TRUE";
            return strSql;
        }

        #endregion
	}
}
