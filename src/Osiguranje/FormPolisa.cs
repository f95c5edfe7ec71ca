/*
 * Shows insurance policies in a read-only grid and lets the user create, edit, annex, archive or
 * cancel them, manage their documents and print them. SetovanjeTabele loads every policy into
 * `table`, and SetovanjePrikaza wraps it in the `pogled` view that the grid is bound to.
 * SetovanjeFiltera narrows that view to one archive state and an optional user filter, and
 * SetovanjeDugmica then sets the toolbar buttons from the visible row count. After an edit dialog
 * returns OK, the edited values are written straight into the grid row, so the list is not
 * reloaded. Printing either hands a DataSet to an XSLT report or writes its own XML file,
 * transforms it and opens the result.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.Data;
using LorreBex.Kontrole;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.IO;
using System.Text;

namespace Osiguranje
{
	/// <summary>
	/// Only the two-argument constructor loads data, so an instance made with the parameterless one
	/// has no table or view behind its grid.
	/// </summary>
	public class FormPolisa : System.Windows.Forms.Form
	{
		/// <summary>
		/// Holds every policy row returned by the query in SetovanjeTabele, archived ones included;
		/// `pogled` filters over it.
		/// </summary>
		private DataTable table; 
		/// <summary>
		/// View the grid is bound to. It is rebuilt on each SetovanjePrikaza, and Manipulacija
		/// appends rows to it.
		/// </summary>
		public DataView pogled;

		/// <summary>
		/// When false, SetovanjeDugmica disables new, edit, status, documents and the archive
		/// toggle. UcitavanjeOvlascenja may still re-enable some of them.
		/// </summary>
		private bool admin;
		/// <summary>
		/// Picker mode: when true, the Izbor button and its separator are shown, and Izbor closes
		/// the form with `rezultat` set.
		/// </summary>
		private bool izbor;
		/// <summary>
		/// Row chosen through Izbor, for the caller to read after the dialog returns OK.
		/// </summary>
		public DataRowView rezultat;
		/// <summary>
		/// Labels for the first eight positions; slovo builds labels past index 7 itself.
		/// </summary>
		private string[] slova = new string[]{"a) ","b) ","c) ","d) ","e) ","f) ","g) ","h) "};
        /// <summary>
        /// Set by StampaPolise from the current row's code just before it may call
        /// stampaKlinickePolise, which writes it into the report.
        /// </summary>
        private string sifraNBS = "";
        /// <summary>
        /// One filter dialog lives as long as the form, so its last filter survives repeated
        /// PostavljanjeFiltera calls. It is also handed to findToolStrip1.
        /// </summary>
        private FormDokumentFilter fFilter = new FormDokumentFilter(FormFilterType.fftPolise);	
		private System.Windows.Forms.ToolBar toolBar1;
		private System.Windows.Forms.ToolBarButton toolBarButton1;
		private System.Windows.Forms.ToolBarButton toolBarButton2;
		private System.Windows.Forms.ToolBarButton toolBarButton3;
		private System.Windows.Forms.ToolBarButton toolBarButton4;
		private System.Windows.Forms.ToolBarButton toolBarButton5;
		private System.Windows.Forms.ToolBarButton toolBarButton8;
		private System.Windows.Forms.ToolBarButton toolBarButton9;
		private System.Windows.Forms.ToolBarButton toolBarButton10;
		private System.Windows.Forms.ToolBarButton toolBarButton12;
		private System.Windows.Forms.ToolBarButton toolBarButton13;
		private System.Windows.Forms.ToolBarButton toolBarButton14;
		private System.Windows.Forms.ToolBarButton toolBarButton15;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn1;
		public System.Windows.Forms.DataGrid dataGrid1;
		private System.Windows.Forms.DataGridTableStyle dataGridTableStyle1;
		private System.Windows.Forms.ToolBarButton toolBarButton6;
		private System.Windows.Forms.ToolBarButton toolBarButton7;
		private System.Windows.Forms.ToolBarButton toolBarButton17;
		private System.Windows.Forms.ToolBarButton toolBarButton11;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn2;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn3;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn4;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn5;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn6;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn7;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn9;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn10;
		private System.Windows.Forms.ToolBarButton toolBarButton16;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn8;
		private FindToolStrip findToolStrip1;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn12;
		private System.Windows.Forms.ToolBarButton toolBarButton18;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn11;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Chains to this() so the controls exist before the toggle is pushed. The filter toggle
		/// starts pushed with the dialog's initial filter, so the first load is already filtered.
		/// </summary>
		public FormPolisa(bool admin, bool izbor) : this()
		{
			this.admin = admin;
			this.izbor = izbor;
			filter = fFilter.filter;
			toolBarButton9.Pushed = true;

			SetovanjeTabele();
		}
		/// <summary>
		/// Filter expression, which SetovanjeFiltera applies only while toolBarButton9 is pushed.
		/// </summary>
		private string filter = "";		
		public FormPolisa()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Runs its permission blocks in order, and a later block overrides an earlier one on the
		/// same buttons. A user with both ObradaStetaLikvidacije and PraviPoliseAneksePolisa
		/// therefore ends with new and archive enabled, and with edit and status enabled when rows
		/// exist. It is called at the end of SetovanjeDugmica, so it has the last word over the
		/// admin-based states set there.
		/// </summary>
		private void UcitavanjeOvlascenja()
		{

			//Postavke
			if (FormMain.glavnaForma.ovlascenja.podaciOvlascenja.praviKorisnickeNaloge)
			{

			}
			//Unos dokumenta
			if (FormMain.glavnaForma.ovlascenja.podaciOvlascenja.PraviUnosiDokumentaTacnost)
			{

				// New, edit, status and the archive toggle are disabled. The view button and the
				// documents button are not touched here.
				toolBarButton1.Enabled = false;
				toolBarButton3.Enabled = false;
				toolBarButton4.Enabled = false;
				toolBarButton12.Enabled = false;



			}
			//Upravljanje okruzenjem
			if (FormMain.glavnaForma.ovlascenja.podaciOvlascenja.Sifriranje)
			{
				
			}		
			if (FormMain.glavnaForma.ovlascenja.podaciOvlascenja.ObradaStetaLikvidacije)
			{
				toolBarButton1.Enabled = false;
				toolBarButton3.Enabled = false;
				toolBarButton4.Enabled = false;
				toolBarButton12.Enabled = false;


			}
			//Gost
			if (FormMain.glavnaForma.ovlascenja.podaciOvlascenja.GostUpremijskom)
			{
				toolBarButton1.Enabled = false;
				toolBarButton3.Enabled = false;
				toolBarButton4.Enabled = false;
				toolBarButton12.Enabled = false;
			}
			//Polise
			if (FormMain.glavnaForma.ovlascenja.podaciOvlascenja.PraviPoliseAneksePolisa)
			{
				toolBarButton1.Enabled = true;
				// Edit and status need a current row, so they follow the visible row count just as
				// in SetovanjeDugmica.
				toolBarButton3.Enabled = pogled != null && pogled.Count > 0;
				toolBarButton4.Enabled = pogled != null && pogled.Count > 0;
				toolBarButton12.Enabled = true;


			}

		}

		private void FormSteta_Load(object sender, System.EventArgs e)
		{
			UcitavanjeOvlascenja();
		}

		/// <summary>
		/// Releases the designer container, which owns imageList1.
		/// </summary>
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
		/// <summary>
		/// Designer setup. The AddRange order of the toolbar buttons is their display order. Each
		/// grid column's MappingName must match a column alias in the SetovanjeTabele query, and
		/// the table style's MappingName "Polise" must match the table name passed to
		/// DbSelect.Select, or the grid falls back to default columns.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPolisa));
			this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton2 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton3 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton18 = new System.Windows.Forms.ToolBarButton();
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
			this.toolBarButton17 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton11 = new System.Windows.Forms.ToolBarButton();
			this.toolBar1 = new System.Windows.Forms.ToolBar();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.dataGridTextBoxColumn1 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGrid1 = new System.Windows.Forms.DataGrid();
			this.dataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
			this.dataGridTextBoxColumn11 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn10 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn2 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn3 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn4 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn5 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn6 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn8 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn12 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn7 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn9 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.findToolStrip1 = new LorreBex.Kontrole.FindToolStrip();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
			this.SuspendLayout();
			// 
			// toolBarButton1
			// 
			this.toolBarButton1.ImageIndex = 1;
			this.toolBarButton1.Name = "toolBarButton1";
			this.toolBarButton1.Text = "Novo";
			this.toolBarButton1.ToolTipText = "Unos nove polise";
			// 
			// toolBarButton2
			// 
			this.toolBarButton2.ImageIndex = 0;
			this.toolBarButton2.Name = "toolBarButton2";
			this.toolBarButton2.Text = "Pregled";
			this.toolBarButton2.ToolTipText = "Pregled izabrane polise";
			// 
			// toolBarButton3
			// 
			this.toolBarButton3.ImageIndex = 2;
			this.toolBarButton3.Name = "toolBarButton3";
			this.toolBarButton3.Text = "Izmena";
			this.toolBarButton3.ToolTipText = "Izmena izabrane polise";
			// 
			// toolBarButton18
			// 
			this.toolBarButton18.ImageIndex = 2;
			this.toolBarButton18.Name = "toolBarButton18";
			this.toolBarButton18.Text = "Aneks ili obračun";
			// 
			// toolBarButton4
			// 
			this.toolBarButton4.ImageIndex = 3;
			this.toolBarButton4.Name = "toolBarButton4";
			this.toolBarButton4.Text = "Status";
			this.toolBarButton4.ToolTipText = "Važeća / Arhivirana / Stornirana";
			// 
			// toolBarButton16
			// 
			this.toolBarButton16.ImageIndex = 11;
			this.toolBarButton16.Name = "toolBarButton16";
			this.toolBarButton16.Text = "Dokumenta";
			this.toolBarButton16.ToolTipText = "Upravljanje pripadajućim dokumentima";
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
			this.toolBarButton12.Text = "Arhiva";
			this.toolBarButton12.ToolTipText = "Prikaz Važećih / Arhiviranih polisa";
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
			this.toolBarButton14.Text = "Štampa MMŠ";
			this.toolBarButton14.ToolTipText = "Štampa MMŠ";
			// 
			// toolBarButton15
			// 
			this.toolBarButton15.ImageIndex = 8;
			this.toolBarButton15.Name = "toolBarButton15";
			this.toolBarButton15.Text = "Štampa polise";
			this.toolBarButton15.ToolTipText = "Štampa izabrane polise";
			// 
			// toolBarButton7
			// 
			this.toolBarButton7.Name = "toolBarButton7";
			this.toolBarButton7.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// toolBarButton17
			// 
			this.toolBarButton17.ImageIndex = 2;
			this.toolBarButton17.Name = "toolBarButton17";
			this.toolBarButton17.Text = "Zapamti MMŠ kao dokument";
			// 
			// toolBarButton11
			// 
			this.toolBarButton11.ImageIndex = 10;
			this.toolBarButton11.Name = "toolBarButton11";
			this.toolBarButton11.Text = "Izbor";
			this.toolBarButton11.ToolTipText = "Izbor označene polise";
			// 
			// toolBar1
			// 
			this.toolBar1.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.toolBar1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																						this.toolBarButton1,
																						this.toolBarButton2,
																						this.toolBarButton3,
																						this.toolBarButton18,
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
																						this.toolBarButton17,
																						this.toolBarButton11});
			this.toolBar1.DropDownArrows = true;
			this.toolBar1.ImageList = this.imageList1;
			this.toolBar1.Location = new System.Drawing.Point(0, 0);
			this.toolBar1.Name = "toolBar1";
			this.toolBar1.ShowToolTips = true;
			this.toolBar1.Size = new System.Drawing.Size(680, 132);
			this.toolBar1.TabIndex = 10;
			this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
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
			this.dataGrid1.Location = new System.Drawing.Point(0, 157);
			this.dataGrid1.Name = "dataGrid1";
			this.dataGrid1.ParentRowsBackColor = System.Drawing.Color.Gainsboro;
			this.dataGrid1.ParentRowsForeColor = System.Drawing.Color.MidnightBlue;
			this.dataGrid1.ReadOnly = true;
			this.dataGrid1.SelectionBackColor = System.Drawing.Color.CadetBlue;
			this.dataGrid1.SelectionForeColor = System.Drawing.Color.WhiteSmoke;
			this.dataGrid1.Size = new System.Drawing.Size(680, 273);
			this.dataGrid1.TabIndex = 11;
			this.dataGrid1.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
																								  this.dataGridTableStyle1});
			// 
			// dataGridTableStyle1
			// 
			this.dataGridTableStyle1.AlternatingBackColor = System.Drawing.Color.Lavender;
			this.dataGridTableStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.dataGridTableStyle1.DataGrid = this.dataGrid1;
			this.dataGridTableStyle1.ForeColor = System.Drawing.Color.MidnightBlue;
			this.dataGridTableStyle1.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
																												  this.dataGridTextBoxColumn1,
																												  this.dataGridTextBoxColumn11,
																												  this.dataGridTextBoxColumn10,
																												  this.dataGridTextBoxColumn2,
																												  this.dataGridTextBoxColumn3,
																												  this.dataGridTextBoxColumn4,
																												  this.dataGridTextBoxColumn5,
																												  this.dataGridTextBoxColumn6,
																												  this.dataGridTextBoxColumn8,
																												  this.dataGridTextBoxColumn12,
																												  this.dataGridTextBoxColumn7,
																												  this.dataGridTextBoxColumn9});
			this.dataGridTableStyle1.GridLineColor = System.Drawing.Color.Gainsboro;
			this.dataGridTableStyle1.HeaderBackColor = System.Drawing.Color.MidnightBlue;
			this.dataGridTableStyle1.HeaderForeColor = System.Drawing.Color.WhiteSmoke;
			this.dataGridTableStyle1.LinkColor = System.Drawing.Color.Teal;
			this.dataGridTableStyle1.MappingName = "Polise";
			this.dataGridTableStyle1.ReadOnly = true;
			this.dataGridTableStyle1.SelectionBackColor = System.Drawing.Color.CadetBlue;
			this.dataGridTableStyle1.SelectionForeColor = System.Drawing.Color.WhiteSmoke;
			// 
			// dataGridTextBoxColumn11
			// 
			this.dataGridTextBoxColumn11.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.dataGridTextBoxColumn11.Format = "";
			this.dataGridTextBoxColumn11.FormatInfo = null;
			this.dataGridTextBoxColumn11.MappingName = "Fakturisano";
			this.dataGridTextBoxColumn11.NullText = "";
			this.dataGridTextBoxColumn11.ReadOnly = true;
			this.dataGridTextBoxColumn11.Width = 10;
			// 
			// dataGridTextBoxColumn10
			// 
			this.dataGridTextBoxColumn10.Format = "";
			this.dataGridTextBoxColumn10.FormatInfo = null;
			this.dataGridTextBoxColumn10.HeaderText = "Vrsta polise";
			this.dataGridTextBoxColumn10.MappingName = "vpNaziv";
			this.dataGridTextBoxColumn10.NullText = "";
			this.dataGridTextBoxColumn10.ReadOnly = true;
			this.dataGridTextBoxColumn10.Width = 120;
			// 
			// dataGridTextBoxColumn2
			// 
			this.dataGridTextBoxColumn2.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.dataGridTextBoxColumn2.Format = "";
			this.dataGridTextBoxColumn2.FormatInfo = null;
			this.dataGridTextBoxColumn2.HeaderText = "Datum izdavanja";
			this.dataGridTextBoxColumn2.MappingName = "DatumPolise";
			this.dataGridTextBoxColumn2.NullText = "";
			this.dataGridTextBoxColumn2.ReadOnly = true;
			this.dataGridTextBoxColumn2.Width = 90;
			// 
			// dataGridTextBoxColumn3
			// 
			this.dataGridTextBoxColumn3.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.dataGridTextBoxColumn3.Format = "";
			this.dataGridTextBoxColumn3.FormatInfo = null;
			this.dataGridTextBoxColumn3.HeaderText = "Datum početka";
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
			this.dataGridTextBoxColumn4.HeaderText = "Datum završetka";
			this.dataGridTextBoxColumn4.MappingName = "DatumZavrsetka";
			this.dataGridTextBoxColumn4.NullText = "";
			this.dataGridTextBoxColumn4.ReadOnly = true;
			this.dataGridTextBoxColumn4.Width = 90;
			// 
			// dataGridTextBoxColumn5
			// 
			this.dataGridTextBoxColumn5.Format = "";
			this.dataGridTextBoxColumn5.FormatInfo = null;
			this.dataGridTextBoxColumn5.HeaderText = "Šifra NBS";
			this.dataGridTextBoxColumn5.MappingName = "oSifra";
			this.dataGridTextBoxColumn5.NullText = "";
			this.dataGridTextBoxColumn5.ReadOnly = true;
			this.dataGridTextBoxColumn5.Width = 75;
			// 
			// dataGridTextBoxColumn6
			// 
			this.dataGridTextBoxColumn6.Format = "";
			this.dataGridTextBoxColumn6.FormatInfo = null;
			this.dataGridTextBoxColumn6.HeaderText = "Vrsta osiguranja";
			this.dataGridTextBoxColumn6.MappingName = "oNaziv";
			this.dataGridTextBoxColumn6.NullText = "";
			this.dataGridTextBoxColumn6.ReadOnly = true;
			this.dataGridTextBoxColumn6.Width = 200;
			// 
			// dataGridTextBoxColumn8
			// 
			this.dataGridTextBoxColumn8.Format = "";
			this.dataGridTextBoxColumn8.FormatInfo = null;
			this.dataGridTextBoxColumn8.HeaderText = "Storno";
			this.dataGridTextBoxColumn8.MappingName = "Storno";
			this.dataGridTextBoxColumn8.NullText = "";
			this.dataGridTextBoxColumn8.ReadOnly = true;
			this.dataGridTextBoxColumn8.Width = 40;
			// 
			// dataGridTextBoxColumn12
			// 
			this.dataGridTextBoxColumn12.Format = "";
			this.dataGridTextBoxColumn12.FormatInfo = null;
			this.dataGridTextBoxColumn12.HeaderText = "Datum";
			this.dataGridTextBoxColumn12.MappingName = "DatumStorno";
			this.dataGridTextBoxColumn12.NullText = "";
			this.dataGridTextBoxColumn12.ReadOnly = true;
			this.dataGridTextBoxColumn12.Width = 75;
			// 
			// dataGridTextBoxColumn7
			// 
			this.dataGridTextBoxColumn7.Format = "";
			this.dataGridTextBoxColumn7.FormatInfo = null;
			this.dataGridTextBoxColumn7.HeaderText = "Ugovarač";
			this.dataGridTextBoxColumn7.MappingName = "ugNaziv";
			this.dataGridTextBoxColumn7.NullText = "";
			this.dataGridTextBoxColumn7.ReadOnly = true;
			this.dataGridTextBoxColumn7.Width = 150;
			// 
			// dataGridTextBoxColumn9
			// 
			this.dataGridTextBoxColumn9.Format = "";
			this.dataGridTextBoxColumn9.FormatInfo = null;
			this.dataGridTextBoxColumn9.HeaderText = "Broker";
			this.dataGridTextBoxColumn9.MappingName = "brNaziv";
			this.dataGridTextBoxColumn9.NullText = "";
			this.dataGridTextBoxColumn9.ReadOnly = true;
			this.dataGridTextBoxColumn9.Width = 150;
			// 
			// findToolStrip1
			// 
			this.findToolStrip1.FilterForm = null;
			this.findToolStrip1.Grid = null;
			this.findToolStrip1.GridView = null;
			this.findToolStrip1.Location = new System.Drawing.Point(0, 132);
			this.findToolStrip1.Name = "findToolStrip1";
			this.findToolStrip1.Size = new System.Drawing.Size(680, 25);
			this.findToolStrip1.TabIndex = 12;
			this.findToolStrip1.Text = "findToolStrip1";
			this.findToolStrip1.XmlSubtitle = "";
			this.findToolStrip1.XmlTitle = "";
			// 
			// FormPolisa
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(680, 430);
			this.Controls.Add(this.dataGrid1);
			this.Controls.Add(this.findToolStrip1);
			this.Controls.Add(this.toolBar1);
			this.Icon = global::Osiguranje.Properties.Resources.dalnelor;
			this.Name = "FormPolisa";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Polise osiguranja";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.FormPolisa_Load);
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion




		/// <summary>
		/// Inserts dots as thousands separators into the integer part of a comma-decimal string.
		/// The input must contain a comma, because the split takes piece [1]. Trace for
		/// "1234567,50": the decimal part ",50" is saved, and the digits are read right to left
		/// into the groups "567", "234" and "1". Dots are put in front of all groups but the last,
		/// and the groups are joined in reverse to give "1.234.567". The saved part is then
		/// appended, giving "1.234.567,50".
		/// </summary>
		private string staviTacke(string tekst)
		{
			// The decimal part is taken before the dots are stripped. Anything after a second
			// comma would be dropped.
			string decodlast = "," + tekst.Split(",".ToCharArray())[1];
			// Existing dots are removed so the grouping is always rebuilt from bare digits.
			tekst = tekst.Replace(".", "");
			int brojac = 0;
			string novi = "";
			System.Collections.ArrayList trojke = new System.Collections.ArrayList();
			// brojac counts the digits in the current group. A group closes after its third digit,
			// or at index 0 for a shorter leading group.
			for (int i = tekst.IndexOf(',') - 1; i >= 0; i--)
			{
				novi = tekst[i].ToString() + novi;
				if (brojac == 2 || i == 0)
				{
					brojac = 0;
					trojke.Add(novi);
					novi = "";
				}
				else
					brojac++;
			}
			// The last group in the list is the highest-order one and stays without a leading dot.
			for (int i = 0; i < trojke.Count; i++)
				if (i != (trojke.Count - 1))
				{
					trojke[i] = "." + trojke[i];
				}
			tekst = "";
			// Prepending reverses the right-to-left collection back into reading order.
			for (int i = 0; i < trojke.Count; i++)
				tekst = trojke[i] + tekst;
			tekst += decodlast;

			return tekst;

		}
		


		/// <summary>
		/// Formats a number with exactly brDecimala decimals and grouped thousands. The comma
		/// checks assume the current culture writes a comma as the decimal separator. Whole numbers
		/// are padded, so 1500 becomes "1500,00" and then "1.500,00". Fractions are rounded and
		/// padded, so 12,5 becomes "12,50" and 1234,567 becomes "1.234,57".
		/// </summary>
		private string doubleUIznos(double broj, int brDecimala)
		{
			string tekst = broj.ToString(); 
			if (!tekst.Contains(","))
			{
				tekst += ",";
				for (int i = 1; i <= brDecimala; i++)
					tekst += "0";
				return staviTacke(tekst);
			}
			else
			{
				// Rounding can remove every decimal, so 2,001 rounds to "2". The comma is
				// therefore re-added before padding.
				tekst = Math.Round(double.Parse(tekst), brDecimala).ToString();
				if (!tekst.Contains(",")) tekst += ",";
				//dopuni sa nulama
				int brojDecimala = tekst.Substring(tekst.IndexOf(",") + 1).Length;
				// Pads with zeros up to brDecimala; for example "12,5" with 2 decimals becomes
				// "12,50".
				for(int j = brojDecimala; j < brDecimala; j++)
					tekst += "0";
			
				return staviTacke(tekst);
			}
		}






		/// <summary>
		/// Fakturisano is "!" when no document of kind 2 or of kind Razno.idFaktIzlazAutoKasko is
		/// linked to the policy and its total sum is above zero. Storno turns the flag into
		/// "Da"/"Ne". The broker is LEFT JOINed, so policies without a broker are still listed. The
		/// insurance type, policy kind and contracting party use plain joins, so a policy missing
		/// any of them is not listed.
		/// </summary>
		private void SetovanjeTabele()
		{
			// Očitavanje
			string select = "SELECT P.Polisa,P.Arhiviran,IF((SELECT D.Dokument FROM o_Dokument D WHERE P.Polisa = D.Polisa AND D.DokumentVrsta IN (2, " + Razno.idFaktIzlazAutoKasko.ToString() + ")LIMIT 1)IS NULL AND P.UkupnaSumaOsiguranja > 0,'!','')AS Fakturisano,P.Broj,P.DatumPolise,P.DatumPocetka,P.DatumZavrsetka,O.SifraNBS AS oSifra,O.Naziv AS oNaziv,UG.Naziv AS ugNaziv,BR.Naziv AS brNaziv,VP.Naziv AS vpNaziv,IF(P.Storniran=TRUE,'Da','Ne')AS Storno ,P.DatumStorno ,P.Storniran FROM o_Osiguranje O, o_VrstaPolise VP, Partner UG, o_Polisa P LEFT JOIN Partner BR ON P.Broker = BR.Partner WHERE P.Osiguranje = O.Osiguranje AND P.VrstaPolise = VP.VrstaPolise AND P.Ugovarac = UG.Partner";
			// The result replaces `table`. SetovanjePrikaza then builds a new view over it,
			// keeping the current filter and sort.
			table = DBPersistance.DbSelect.Select(select, "Polise");
			SetovanjePrikaza();
		}

		/// <summary>
		/// The first call sorts by Broj with no filter. Later calls copy the previous view's
		/// filter, sort and row state onto a new view over the current `table`.
		/// </summary>
		private void SetovanjePrikaza()
		{
			if (pogled == null)
				pogled = new DataView(table, "", "Broj", DataViewRowState.CurrentRows);
			else
				pogled = new DataView(table, pogled.RowFilter, pogled.Sort, pogled.RowStateFilter);
			// Mono's DataGrid fails when it takes the focus over an empty view that allows new rows;
			// Manipulacija allows them only while it adds one.
			pogled.AllowNew = false;

			// The filter is applied before binding, so SetovanjeDugmica counts the filtered rows
			// and the grid never shows the unfiltered set.
			SetovanjeFiltera();
			dataGrid1.SetDataBinding(pogled, "");

			// The find strip gets the grid and filter form only after binding, so it works on the
			// view that is now live.
			findToolStrip1.Grid = dataGrid1;
			findToolStrip1.XmlTitle = this.Text;
			findToolStrip1.FilterForm = fFilter;
		}

		/// <summary>
		/// Builds the view's RowFilter. With filter "Broj LIKE '1%'", the filter toggle pushed and
		/// the archive toggle up, the result is "(Broj LIKE '1%') AND Arhiviran = FALSE". With the
		/// filter toggle up or an empty filter, it is just "Arhiviran = FALSE". The archive
		/// condition is always present, so the grid shows either current or archived policies,
		/// never both.
		/// </summary>
		private void SetovanjeFiltera()
		{
			string pom1, pom2;

			pom1 = toolBarButton9.Pushed ? filter : "";
			// The parentheses keep an OR inside the user filter from escaping the AND with the
			// archive condition.
			pom1 = (pom1 == "") ? "" : "(" + pom1 + ") AND ";

			pom2 = "Arhiviran = ";
			pom2 += toolBarButton12.Pushed ? "TRUE" : "FALSE";


			pogled.RowFilter = pom1 + pom2;

			SetovanjeDugmica();
		}


		/// <summary>
		/// Recomputes the toolbar from the admin flag and whether the filtered view has rows.
		/// Non-admins can only view, print and pick. The Izbor button is visible only in picker
		/// mode and enabled only when a row exists. The permission pass at the end may change
		/// buttons 1, 3, 4 and 12 again.
		/// </summary>
		private void SetovanjeDugmica()
		{
			bool postojiRed = (pogled.Count > 0);

			toolBarButton1.Enabled = admin;
			toolBarButton2.Enabled = postojiRed;
			toolBarButton3.Enabled = admin ? postojiRed : false;
			toolBarButton4.Enabled = admin ? postojiRed : false;
			toolBarButton16.Enabled = admin ? postojiRed : false;
			toolBarButton12.Enabled = admin;

			toolBarButton7.Visible = izbor;
			toolBarButton11.Visible = izbor;
			toolBarButton11.Enabled = postojiRed;
			UcitavanjeOvlascenja();
		}

		/// <summary>
		/// Dispatches on button identity. Each button is tested on its own, and separators match
		/// nothing. The four Manipulacija calls differ only in their flags: new (false, false),
		/// view (true, true), edit (true, false), and annex (true, false, with the annex flag set).
		/// Both toggles, 9 and 12, rerun SetovanjeFiltera, which reads their Pushed state.
		/// </summary>
		private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			if (e.Button.Equals(toolBarButton1))
				Manipulacija(false, false, null,false);
			if (e.Button.Equals(toolBarButton2))
				Manipulacija(true, true, null,false);
			if (e.Button.Equals(toolBarButton3))
				Manipulacija(true, false, null,false);
			if (e.Button.Equals(toolBarButton18))
				Manipulacija(true, false, null,true);
			if (e.Button.Equals(toolBarButton4))
				Status();
			if (e.Button.Equals(toolBarButton16))
				Dokumenta();
			if (e.Button.Equals(toolBarButton6))
				Pretraga();
			if (e.Button.Equals(toolBarButton8))
				PostavljanjeFiltera();
			if (e.Button.Equals(toolBarButton9))
				SetovanjeFiltera();
			if (e.Button.Equals(toolBarButton12))
				SetovanjeFiltera();

			if (e.Button.Equals(toolBarButton14))
				StampaMMS();
			if (e.Button.Equals(toolBarButton15))
				StampaPolise();

			if (e.Button.Equals(toolBarButton17))
				zapamtiDok();
			if (e.Button.Equals(toolBarButton11))
                    Izbor();
      }

		/// <summary>
		/// Opens one of four edit forms and, on OK, writes the saved values back into the grid. For
		/// an existing policy the form is chosen from the current row's oSifra. For a new one it
		/// comes from FormPolisaIzbor. The checks run in order: standard, auto-kasko, clinical, and
		/// anything else goes to the transport form. idPonude is passed through to the chosen edit
		/// form unchanged.
		/// </summary>
		public void Manipulacija(bool izmena, bool pregled, string idPonude, bool aneks)
		{
			bool standardna = true;
			bool autoKasko = true;
            bool klinicka = true;

			DataRowView row = null;
			int ModelRead = 0;
			if (izmena)
			{
				// Edit and view are disabled on an empty view by SetovanjeDugmica, so a current
				// row exists here when called from the toolbar.
				BindingManagerBase m = BindingContext[dataGrid1.DataSource, dataGrid1.DataMember];
				row = (DataRowView)m.Current;

				ModelRead = (int)row["Polisa"];
												
				// Routing by code: a code starting with "03" clears standardna and sets autoKasko,
				// and "1318" clears standardna and sets klinicka. A code starting with "07" clears
				// only standardna, so it falls through to the transport form. Any other code opens
				// FormPolisaEdit.
				standardna = 
					(row["oSifra"].ToString().StartsWith("07") || row["oSifra"].ToString().StartsWith("03") || row["oSifra"].ToString() == "1318") ? 
					false : true;

				autoKasko =
					row["oSifra"].ToString().StartsWith("03");
                klinicka =
                    row["oSifra"].ToString() == "1318";

				// A cancelled policy can still be opened for viewing, but edit and annex stop here
				// with an error message.
				int storno = int.Parse(row["Storniran"].ToString());
				if (storno == 1)
				{
					if (!pregled)
					{
						string poruka = "Pokušavate da izmenite storniranu polisu\r\n";
						poruka += "ili da napravite aneks za storniranu polisu !?\r\n\r\n";
						poruka += "To nije moguće !!!";

						Razno.GreskaGenericka(poruka);

						return;
					}
				}
			}
			else
			{
				// For a new policy the user picks its kind first. Cancelling that dialog leaves
				// the method with nothing changed.
				FormPolisaIzbor izbor = new FormPolisaIzbor();
				if (izbor.ShowDialog(this) == DialogResult.OK)
				{
					standardna = izbor.Standardna;
					autoKasko = izbor.autoKasko;
                    klinicka = izbor.klinicka;
				}
				else
					return;
			}

			if (standardna)
			{		
				FormPolisaEdit edit = new FormPolisaEdit(izmena, pregled, ModelRead, idPonude, aneks);
				if (edit.ShowDialog(this) == DialogResult.OK)
				{
					// New policies and annexes get a fresh row, so an annex appears next to the
					// policy it amends. AllowNew is switched on only around AddNew because
					// SetovanjePrikaza keeps it off. For a plain edit, `row` is the current row
					// and is updated in place.
					if(izmena==false || aneks==true) { pogled.AllowNew = true; row = pogled.AddNew(); pogled.AllowNew = false; }
					
					row.BeginEdit();
					// An annex row is keyed by the id the form reports in idPolisaAneks, not by
					// the id held in its polisa object.
					if(aneks==true) { row["Polisa"] = edit.idPolisaAneks; }
					else { row["Polisa"] = edit.polisa.GetValue("Polisa"); }					
					row["Arhiviran"] = edit.polisa.GetValue("Arhiviran");
					row["Broj"] = edit.polisa.GetValue("Broj");
					row["DatumPolise"] = edit.polisa.GetValue("DatumPolise");
					row["DatumPocetka"] = edit.polisa.GetValue("DatumPocetka");
					row["DatumZavrsetka"] = edit.polisa.GetValue("DatumZavrsetka");
					row["Storno"] = "Ne";

					// New policies are marked as not invoiced. So are annexes whose total sum text
					// starts with "0". Plain edits keep the mark they were loaded with.
					if (izmena == false || (aneks == true && edit.polisa.GetValue("UkupnaSumaOsiguranja").ToString().StartsWith("0")))
					{
						row["Fakturisano"] = "!";
					}

					// The display columns are copied from the edit form's own labels and combo box
					// instead of being queried again.
					row["oSifra"] = edit.label7.Text;
					row["oNaziv"] = edit.label11.Text;
					row["ugNaziv"] = edit.label17.Text;
					row["brNaziv"] = edit.label71.Text;
					row["vpNaziv"] = edit.comboBox8.Text;
					// Only new rows and annex rows get the cancellation flag cleared. An edited
					// row keeps its flag.
					if (izmena == false || aneks == true)
					{
						row["Storniran"] = false;
					}
					row.EndEdit();

					// A new row is located and selected by its Polisa key. After an edit the
					// cursor is already on the row.
					if (!izmena) Selekcija.DataGrid(dataGrid1, row, "Polisa");
					
					// The row count may have changed, so the buttons are recomputed.
					SetovanjeDugmica();

				}
			}
			else if (autoKasko)
			{
                // An auto-kasko annex first asks, via frmAKPolisaAneksObracunO, which kind of
                // change is being made. Cancelling shows an error and stops. A choice value of 2
                // is passed to the edit form as its last argument.
                bool auto_kasko_aneks = false;
                if (aneks)
                {
                    frmAKPolisaAneksObracunO newF = new frmAKPolisaAneksObracunO();
                    newF.postaviPodatke();
                    bool yesNo = (newF.ShowDialog() == DialogResult.OK);
                    if (!yesNo)
                    {
                        Razno.NeocekivanaGreska();
                        return;
                    }
                    int auto_kasko_aneks_prvi = newF.podaciAneksObracun.aneksObracun;
                    if (auto_kasko_aneks_prvi == 2)
                    {
                        auto_kasko_aneks = true;
                    }
                }
				FormPolisaAutoKaskoEdit edit = new FormPolisaAutoKaskoEdit(izmena, pregled, ModelRead, idPonude, aneks, auto_kasko_aneks);
				if (edit.ShowDialog(this) == DialogResult.OK)
				{
					if(izmena==false || aneks==true) { pogled.AllowNew = true; row = pogled.AddNew(); pogled.AllowNew = false; }
					
					row.BeginEdit();
                    if (aneks == true) { row["Polisa"] = edit.idPolisaAneks; }
                    else { row["Polisa"] = edit.polisa.GetValue("Polisa"); }
                    row["Arhiviran"] = edit.polisa.GetValue("Arhiviran");
					row["Broj"] = edit.polisa.GetValue("Broj");
					row["DatumPolise"] = edit.polisa.GetValue("DatumPolise");
					row["DatumPocetka"] = edit.polisa.GetValue("DatumPocetka");
					row["DatumZavrsetka"] = edit.polisa.GetValue("DatumZavrsetka");
					row["Storno"] = "Ne";

					if (izmena == false || (aneks == true && edit.polisa.GetValue("UkupnaSumaOsiguranja").ToString().StartsWith("0")))
					{
						row["Fakturisano"] = "!";
					}

					row["oSifra"] = edit.label7.Text;
					row["oNaziv"] = edit.label11.Text;
					row["ugNaziv"] = edit.label17.Text;
					row["brNaziv"] = edit.label71.Text;
					row["vpNaziv"] = edit.comboBox8.Text;
					if (izmena == false || aneks == true)
					{
						row["Storniran"] = false;
					}
					row.EndEdit();

					if (!izmena) Selekcija.DataGrid(dataGrid1, row, "Polisa");
					
					SetovanjeDugmica();
				}
			}
            else if (klinicka)
            {
            		// Same write-back as the other branches, for the clinical edit form.
            		FormPolisaKlinickaEdit edit = new FormPolisaKlinickaEdit(izmena, pregled, ModelRead, idPonude, aneks);
				if (edit.ShowDialog(this) == DialogResult.OK)
				{
					if(izmena==false || aneks==true) { pogled.AllowNew = true; row = pogled.AddNew(); pogled.AllowNew = false; }
					
					row.BeginEdit();
                    if (aneks == true) { row["Polisa"] = edit.idPolisaAneks; }
                    else { row["Polisa"] = edit.polisa.GetValue("Polisa"); }
                    row["Arhiviran"] = edit.polisa.GetValue("Arhiviran");
					row["Broj"] = edit.polisa.GetValue("Broj");
					row["DatumPolise"] = edit.polisa.GetValue("DatumPolise");
					row["DatumPocetka"] = edit.polisa.GetValue("DatumPocetka");
					row["DatumZavrsetka"] = edit.polisa.GetValue("DatumZavrsetka");
					row["Storno"] = "Ne";

					if (izmena == false || (aneks == true && edit.polisa.GetValue("UkupnaSumaOsiguranja").ToString().StartsWith("0")))
					{
						row["Fakturisano"] = "!";
					}

					row["oSifra"] = edit.label7.Text;
					row["oNaziv"] = edit.label11.Text;
					row["ugNaziv"] = edit.label17.Text;
					row["brNaziv"] = edit.label71.Text;
					row["vpNaziv"] = edit.comboBox8.Text;
					if (izmena == false || aneks == true)
					{
						row["Storniran"] = false;
					}
					row.EndEdit();

					if (!izmena) Selekcija.DataGrid(dataGrid1, row, "Polisa");
					
					SetovanjeDugmica();
				}
            }
            else
			{
				// Unlike the other three branches, Polisa is taken from edit.polisa here even for
				// annexes.
				FormPolisaTransportaEdit edit = new FormPolisaTransportaEdit(izmena, pregled, ModelRead, idPonude,aneks);
				if (edit.ShowDialog(this) == DialogResult.OK)
				{
					if(izmena==false || aneks==true) { pogled.AllowNew = true; row = pogled.AddNew(); pogled.AllowNew = false; }
					
					row.BeginEdit();
					row["Polisa"] = edit.polisa.GetValue("Polisa");
					row["Arhiviran"] = edit.polisa.GetValue("Arhiviran");
					row["Broj"] = edit.polisa.GetValue("Broj");
					row["DatumPolise"] = edit.polisa.GetValue("DatumPolise");
					row["DatumPocetka"] = edit.polisa.GetValue("DatumPocetka");
					row["DatumZavrsetka"] = edit.polisa.GetValue("DatumZavrsetka");
					row["Storno"] = "Ne";

					if (izmena == false ||(aneks == true && edit.polisa.GetValue("UkupnaSumaOsiguranja").ToString().StartsWith("0")))
					{
						row["Fakturisano"] = "!";
					}

					row["oSifra"] = edit.label7.Text;
					row["oNaziv"] = edit.label11.Text;
					row["ugNaziv"] = edit.label17.Text;
					row["brNaziv"] = edit.label71.Text;
					row["vpNaziv"] = edit.comboBox8.Text;
					if (izmena == false || aneks == true)
					{
						row["Storniran"] = false;
					}

					row.EndEdit();

					if (!izmena) Selekcija.DataGrid(dataGrid1, row, "Polisa");
					
					SetovanjeDugmica();
				}
			}
		}

		/// <summary>
		/// Reloads the policy entity by id and shows its archive and cancellation flags in
		/// FormIzborStatusa. On OK it saves the entity first, then mirrors the values into the grid
		/// row. Because the view filter includes Arhiviran, archiving or unarchiving a row makes it
		/// leave the current view once EndEdit runs.
		/// </summary>
		private void Status()
		{
			BindingManagerBase m = BindingContext[dataGrid1.DataSource, dataGrid1.DataMember];
			DataRowView row = (DataRowView)m.Current;

			string strRod = row["Polisa"].ToString();

			Polisa p = new Polisa();
			p.SetValue("Polisa", (int) row["Polisa"]);
			
			if (p.Load())
			{
				FormIzborStatusa frm = new FormIzborStatusa(Bool.Parse(p.GetValue("Arhiviran")), Bool.Parse(p.GetValue("Storniran")), FormIzborStatusa.RodStatusa.rsZenski, strRod);
				
				if (frm.ShowDialog() == DialogResult.OK)
				{		
					p.SetValue("Arhiviran", frm.arhiva);
					p.SetValue("Storniran", frm.storno);
					p.SetValue("DatumStorno", frm.datumStornoDat);
					p.Save(false);
				
					row.BeginEdit();
					row["Arhiviran"] = frm.arhiva;
					// "Da"/"Ne" mirrors the IF expression in the load query, so edited rows look
					// the same as freshly loaded ones.
					row["Storno"] = frm.storno ? "Da" : "Ne";
					row["Storniran"] = frm.storno;
					row["DatumStorno"] = frm.datumStornoDat; 
					row.EndEdit();
				}
			}
			// Runs on every path, including a failed load or a cancelled dialog, so the buttons
			// match the row count after the row may have left the view.
			SetovanjeDugmica();
		}

		/// <summary>
		/// Opens the document manager for the current policy id as an object of type
		/// TipObjekta.Polisa. Non-admins get it with the admin flag off.
		/// </summary>
		private void Dokumenta()
		{
			BindingManagerBase m = BindingContext[dataGrid1.DataSource, dataGrid1.DataMember];
			DataRowView row = (DataRowView)m.Current;

			FormDokument frm = new FormDokument(admin, false, (int)row["Polisa"], TipObjekta.Polisa);
			frm.ShowDialog(this);
		}

		/// <summary>
		/// The find strip follows the Pretraga toggle; that toggle starts pushed in the designer,
		/// so the strip is visible at first.
		/// </summary>
		private void Pretraga()
		{
			findToolStrip1.Visible = toolBarButton6.Pushed;
		}

		/// <summary>
		/// On OK the new filter is stored and the filter toggle is pushed, so the filter takes
		/// effect at once. Cancel leaves both the filter and the toggle unchanged.
		/// </summary>
		private void PostavljanjeFiltera()
		{
			if (fFilter.ShowDialog(this) == DialogResult.OK)
			{
				filter = fFilter.filter;
				toolBarButton9.Pushed = true;
				SetovanjeFiltera();
			}
		}

		/// <summary>
		/// Setting DialogResult on a form shown modally closes it. The caller then reads
		/// `rezultat`.
		/// </summary>
		private void Izbor()
		{
			BindingManagerBase m = BindingContext[dataGrid1.DataSource, dataGrid1.DataMember];
			rezultat = (DataRowView)m.Current;
			DialogResult = DialogResult.OK;
		}

		private void StampaMMS()
		{
			stampanjeMMS("");
		}
		/// <summary>
		/// The toolbar passes an empty document mark. Other code can pass a mark to print it into
		/// the report.
		/// </summary>
		public void stampanjeMMS(string oznakaDok)
		{
			BindingManagerBase m = BindingContext[dataGrid1.DataSource, dataGrid1.DataMember];
			string ModelRead = (((DataRowView)m.Current)["Polisa"]).ToString();

			DataSet ds = new DataSet("Rezultat");

			// The city line uses CONCAT_WS with an empty separator, so NULL pieces disappear, and
			// the IF terms add a space or ", " only when the neighbouring part exists. With
			// PTTBroj "12345", city "Mesto" and no parent city, the result is "12345 Mesto". The
			// sum is converted by the policy's Kurs.
			DataTable dtMMS = DBPersistance.DbSelect.Select
				("SELECT M.*,P.Broj AS PolisaBroj,(P.UkupnaSumaOsiguranja*P.Kurs)AS SumaOsiguranja,UG.Naziv AS UgovaracNaziv,UG.Adresa AS UgovaracAdresa,CAST(CONCAT_WS('',G.PTTBroj,IF(G.PTTBroj='',NULL,' '),G.Naziv,IF(NG.PTTBroj IS NULL,NULL,', '),NG.PTTBroj,IF(NG.PTTBroj IS NULL OR NG.PTTBroj='',NULL,' '),NG.Naziv)AS CHAR)AS UgovaracGrad FROM o_MMS M, o_Polisa P, o_Osiguranje O, Partner UG LEFT JOIN Grad G ON UG.Grad = G.Grad LEFT JOIN Grad NG ON G.Nad_Grad = NG.Grad WHERE M.Polisa = P.Polisa AND P.Ugovarac = UG.Partner AND P.Osiguranje = O.Osiguranje AND P.Polisa = " + ModelRead
				, "MMS");
			ds.Tables.Add(dtMMS);

			XsltReport report = new XsltReport();

			Parametar Sediste = new Parametar();
			// The seat text is read from the O_Sediste parameter's Vrednost each time a report is
			// printed.
			Sediste.Load("O_Sediste");
			report.AddParameter("Sediste", Sediste.GetValue("Vrednost").ToString());
			report.AddParameter("Datum", DateTime.Today.ToLongDateString());
			report.AddParameter("OznakaDokument",oznakaDok);
			// The template and output paths are relative, so they resolve against the process's
			// current directory.
			report.CreateReport(ds, @"sabloni\MMS.xsl", @"izvestaji\MMS.xml");
		}

		/// <summary>
		/// Routes printing by the current row's code. A code starting with "03" goes to the
		/// hand-built auto-kasko XML. "1318" goes to the clinical report. Everything else uses the
		/// generic DataSet report below. It also stores the code in sifraNBS, which
		/// stampaKlinickePolise reads.
		/// </summary>
		private void StampaPolise()
		{
			BindingManagerBase m = BindingContext[dataGrid1.DataSource, dataGrid1.DataMember];
			string ModelRead = (((DataRowView)m.Current)["Polisa"]).ToString();

			bool autoKasko = false;
			sifraNBS = ((DataRowView)m.Current)["oSifra"].ToString();

			// IndexOf returning 0 means the code starts with "03", the same test Manipulacija
			// makes with StartsWith.
			int i = sifraNBS.IndexOf("03");
            if (i == 0)
            {
                autoKasko = true;
            }

            bool klinicka = (sifraNBS == "1318");

			if (autoKasko)
			{
				stampaKaskoPolise();
			}
            else if (klinicka)
            {
                stampaKlinickePolise();
            }
            else
			{
				DataRowView polisa = (DataRowView)m.Current;
			
				DataSet ds = new DataSet("Rezultat");

				DataTable dtPolisa;
				// GROUP BY P.Polisa collapses the joins to one row: insureds are joined by
				// newlines and insurance conditions by commas. The insureds and currency use plain
				// joins, so the Rows[0] accesses below assume the policy has at least one insured
				// and a valid currency.
				dtPolisa = DBPersistance.DbSelect.Select
					("SELECT P.*,IF(P.NaNeodredjeno=TRUE,'neodređenim','određenim')AS PolisaRokTrajanja,P.Broj AS PolisaBroj,PZ.Broj AS PredPolisaBroj,IF(P.T_NaPalubi=TRUE,'R','T')AS NaPalubi,IF(P.T_PodPalubom=TRUE,'R','T')AS PodPalubom,UPPER(O.Naziv) AS OsiguranjeNaziv, O.SifraNBS AS OsiguranjeSifra,UG.Naziv AS UgovaracNaziv,UG.Adresa AS UgovaracAdresa,UG.MatBroj AS UgovaracMatBroj,UG.Grad AS UgovaracGrad,(CASE WHEN UG.DaLiFLice = 0 THEN 'PIB:' ELSE 'JMBG:' END) AS PIBJMBG,UG.PIB AS UgovaracPIB,CAST(GROUP_CONCAT(DISTINCT OSP.Naziv SEPARATOR '\n')AS CHAR)AS Osiguranici,CAST(GROUP_CONCAT(DISTINCT UO.Tekst SEPARATOR ', ')AS CHAR)AS UsloviOsiguranja,LOWER(V.Oznaka) AS ValutaOznaka,UPPER(V.Oznaka) AS ValutaOznaka2,TV.Oznaka AS T_ValutaOznaka,O.SifraOsiguranja FROM o_Osiguranje O, o_Osiguranici OS, Partner OSP, o_Valuta V, Partner UG, o_Polisa P LEFT JOIN o_Polisa PZ ON P.Pred_Polisa = PZ.Polisa LEFT JOIN o_PolisaUslovi PU ON P.Polisa = PU.Polisa LEFT JOIN o_UslovOsiguranja UO ON PU.UslovOsiguranja = UO.UslovOsiguranja LEFT JOIN o_Valuta TV ON P.T_Valuta = TV.Valuta WHERE P.Ugovarac = UG.Partner AND P.Osiguranje = O.Osiguranje AND P.Polisa = OS.Polisa AND OS.Partner = OSP.Partner AND P.Valuta = V.Valuta AND P.Polisa = " + ModelRead + " GROUP BY P.Polisa", "Polisa");
			
				//pomocna kolona - ukupna premija
				DataColumn pomolona = new DataColumn("IznosUkupnePremije", typeof(string));
				dtPolisa.Columns.Add(pomolona);

				
				try
				{
					dtPolisa.Rows[0]["IznosUkupnePremije"] = doubleUIznos(double.Parse(dtPolisa.Rows[0]["UkupnaPremija"].ToString()), 2);
				}
				catch (Exception Exc)
				{

					dtPolisa.Rows[0]["IznosUkupnePremije"] = "0,00";
				}

				//pomocna kolona - premija
				pomolona = new DataColumn("IznosPremije", typeof(string));
				dtPolisa.Columns.Add(pomolona);

				
				try
				{
					dtPolisa.Rows[0]["IznosPremije"] = doubleUIznos(double.Parse(dtPolisa.Rows[0]["Premija"].ToString()), 2);
				}
				catch (Exception Exc)
				{

					dtPolisa.Rows[0]["IznosPremije"] = "0,00";
				}
			
				ds.Tables.Add(dtPolisa);

				// One row per policy item. Each row gets its sum formatted the same way, falling
				// back to "0,00" on a parse failure.
				DataTable dtStavka = DBPersistance.DbSelect.Select
					("SELECT PS.*,V.Oznaka FROM o_PolisaStavka PS, o_Polisa P, o_Valuta V WHERE PS.Polisa = P.Polisa AND P.Valuta = V.Valuta AND PS.Polisa = " + ModelRead, "Stavka");
				//pomocna kolona - suma osiguranja
				pomolona = new DataColumn("IznosOsiguranja", typeof(string));
				dtStavka.Columns.Add(pomolona);
				foreach (DataRow dr in dtStavka.Rows)
				{
					try
					{
						dr["IznosOsiguranja"] = doubleUIznos(double.Parse(dr["SumaOsiguranja"].ToString()), 2);
					}
					catch (Exception Exc)
					{
						dr["IznosOsiguranja"] = "0,00";
					}
				}
				// A NULL predecessor is shown as "Novo". The column is dropped and re-added as a
				// string column so it can hold that text.
				if (dtPolisa.Rows[0]["Pred_Polisa"].Equals(System.DBNull.Value))
				{
					dtPolisa.Columns.Remove("Pred_Polisa");
					pomolona = new DataColumn("Pred_Polisa", typeof(string));
					dtPolisa.Columns.Add(pomolona);
					dtPolisa.Rows[0]["Pred_Polisa"] = "Novo";
				}
				//proveri null kod ListaPokrica
				if (dtPolisa.Rows[0]["ListPokrica"].Equals(System.DBNull.Value))
				{
					dtPolisa.Columns.Remove("ListPokrica");
					pomolona = new DataColumn("ListPokrica", typeof(string));
					dtPolisa.Columns.Add(pomolona);
					dtPolisa.Rows[0]["ListPokrica"] = "/";
				}
				else
					if ( dtPolisa.Rows[0]["ListPokrica"].ToString()=="") dtPolisa.Rows[0]["ListPokrica"] ="/";

				ds.Tables.Add(dtStavka);
				// A nested relation makes the DataSet's XML place each Stavka element inside its
				// Polisa element, which is the shape the templates read.
				DataRelation relation = ds.Relations.Add(dtPolisa.Columns["Polisa"], dtStavka.Columns["Polisa"]);
				relation.Nested = true;

				// The endorsement dialog runs before the endorsement query, so any changes made in
				// it are already part of this printout.
				if (MessageBox.Show("Da li želite da pridružite nove ili izmenite pridružene endorsmente / priloge štampi?","Štampa polise",MessageBoxButtons.YesNo,MessageBoxIcon.Question)==DialogResult.Yes)
				{
					FormPolisaIzborEndorsmenta ie=new FormPolisaIzborEndorsmenta(ModelRead);
					ie.ShowDialog(this);
				}
			
				DataTable dtEndors= DBPersistance.DbSelect.Select 
					("SELECT PE.RB,E.Naziv,E.XML FROM o_Endorsment E, o_PolisaEndorsmenti PE WHERE E.Endorsment = PE.Endorsment AND PE.Polisa = " + ModelRead + " ORDER BY PE.RB"
                    ,"Endorsment");
				ds.Tables.Add(dtEndors);

                string nazivSablona = "";

                // The template is picked from the first two characters of the insurance code;
                // codes shorter than two characters make Substring throw. "01" uses PolisaNezgoda,
                // "07" uses PolisaTransporta, and anything else uses Polisa.
                string val2a = dtPolisa.Rows[0]["OsiguranjeSifra"].ToString().Substring(0, 2);
                switch (val2a)
                {
                    case "01":
                        nazivSablona = "PolisaNezgoda";
                        break;
                    case "07":
                        nazivSablona = "PolisaTransporta";
                        break;
                    default:
                        nazivSablona = "Polisa";
                        break;
                }

				// A policy in a currency other than the default adds "Ino" in front of the generic
				// template name, so a code like "09xx" gives InoPolisa. A "07" policy instead gets
				// a suffix chosen in FormPolisaIzborStampe, and cancelling that dialog prints
				// nothing. "01" policies always use the same template.
				bool koriscenaInoValuta = !((int)dtPolisa.Rows[0]["Valuta"] == int.Parse(Valuta.Podrazumevana));
				if (koriscenaInoValuta && (val2a != "01") && (val2a != "07")) nazivSablona = "Ino" + nazivSablona;
				if (koriscenaInoValuta && (val2a == "07"))
				{
					FormPolisaIzborStampe fip= new FormPolisaIzborStampe();
					if (fip.ShowDialog(this)== DialogResult.OK) nazivSablona += fip.PostFiks; else return;
				}
			
				XsltReport report = new XsltReport();

				// Prosledjivanje parametara
				Parametar Sediste = new Parametar();
				report.AddParameter("UgovaracGrad", Grad.PunaAdresa(dtPolisa.Rows[0]["UgovaracGrad"]));
				Sediste.Load("O_Sediste");
				report.AddParameter("Sediste", Sediste.GetValue("Vrednost").ToString());
				report.AddParameter("Datum", DateTime.Today.ToLongDateString());

				// The output file name follows the template name, so each template writes its own
				// XML report.
				report.CreateReport(ds, @"sabloni\" + nazivSablona + ".xsl", @"izvestaji\" + nazivSablona + ".xml");
			}
		}

		
		/// <summary>
		/// Applies the permission rules once the form has loaded, after the constructor's first
		/// SetovanjeDugmica.
		/// </summary>
		private void FormPolisa_Load(object sender, System.EventArgs e)
		{	
			UcitavanjeOvlascenja();
		}

		/// <summary>
		/// Takes the row at the grid's CurrentRowIndex from a fresh BindingContext over `pogled`.
		/// Because the grid is bound to the same view, the positions match. It asks for a mark and
		/// a date, then inserts the record. The early return checks the whole table, not the
		/// filtered view.
		/// </summary>
		private void zapamtiDok()
		{
			if(table.Rows.Count==0) return;
			BindingContext bgMMS = new BindingContext();
			BindingManagerBase m = bgMMS[pogled];
			int x = dataGrid1.CurrentRowIndex;
			m.Position = x;
			DataRowView row = (DataRowView)m.Current; // uzimamo red
			DataRow rov = row.Row;
			int idPolisa = ((int)(rov["Polisa"]));

			frmAutoBrojMMS lf = new frmAutoBrojMMS();
			lf.postaviPodatke();
			if (lf.ShowDialog() == DialogResult.OK)
			{
				string pOznaka = lf.podaciOpsti.oznaka;
				string pDatum = lf.podaciOpsti.datum;

				zapamtiDokMMS(pOznaka, pDatum, idPolisa);
			}
		}

		/// <summary>
		/// Returns false and shows a message in two cases. If Execute reports failure, the message
		/// says the mark already exists or a document was already made for the policy. If Execute
		/// throws, a server notice is shown.
		/// </summary>
		private bool zapamtiDokMMS(string oznaka, string datum, int idPolisa)
		{
			string upitLok = upitZapamtiDok(oznaka, datum, idPolisa);
			try
			{
				if (DBPersistance.DbSelect.Execute(upitLok) == false)
				{
					string poruka = "Već postoji dokument s istom oznakom\r\n";
					poruka += "ili je već napravljen dokument za\r\n";
					poruka += "izabranu polisu !?\r\n\r\n";
					poruka += "Nemoguće dodavanje dokumenta !!!";

					Razno.GreskaGenericka(poruka);

					return false;
				}
			}
			catch (Exception exc)
			{
				Razno.ObavestenjePukoServer();
				return false;
			}

			return true;
		}

		/// <summary>
		/// Builds the INSERT for O_MMSDOK. The mark and the converted date are escaped with
		/// MySqlHelper.EscapeString, quoted, and null becomes empty. The policy id comes from an
		/// int. For mark "A-1" and id 42 it gives INSERT INTO O_MMSDOK (OZNAKA, DATUM, MMSPOLISA)
		/// VALUES ('A-1','&lt;converted date&gt;',42).
		/// </summary>
		private string upitZapamtiDok(string oznaka, string datum, int idPolisa)
		{
			string upitVrati = "";

			upitVrati += "INSERT INTO O_MMSDOK (";
			upitVrati += "OZNAKA, DATUM, MMSPOLISA";
			upitVrati += ") VALUES (";

			upitVrati += "\'" + MySqlHelper.EscapeString(oznaka ?? "") + "\',";
			upitVrati += "\'" + MySqlHelper.EscapeString(Razno.KonvertujDatumStrZaBazu(datum) ?? "") + "\',";
			upitVrati += idPolisa.ToString();
			upitVrati += ")";

			return upitVrati;
		}

		
		/// <summary>
		/// Builds the auto-kasko XML by hand and hands it to napraviPraviloTransform. The data
		/// comes from FormPolisaAutoKaskoEdit, created in view mode for the current policy and
		/// never shown. The output is the header and &lt;Koren&gt;, one &lt;Red&gt; per policy
		/// item, then every scalar tag, then &lt;/Koren&gt;. alTagovi and alSadrzaj are parallel
		/// lists paired by index in the final loop, so every Add to one needs a matching Add to the
		/// other.
		/// </summary>
		private void stampaKaskoPolise()
		{
			BindingManagerBase m = BindingContext[dataGrid1.DataSource, dataGrid1.DataMember];
			int modelRead = (int)((DataRowView)m.Current)["Polisa"];
			
			//tabele u bazi - uglavnom set jedne polise - full paket sa odgovarajucim tabelama
			FormPolisaAutoKaskoEdit frmAK = new FormPolisaAutoKaskoEdit(true,true,modelRead,null,false,false);

			string strXMLiSab_i = "<?xml version=\"1.0\"?>";
			string strXMLiSab_ii = "<Koren>";
			string strXMLiSab_iii = "</Koren>";

			ArrayList alPodaci = new ArrayList();
			alPodaci.Add(strXMLiSab_i);
			alPodaci.Add(strXMLiSab_ii);
		

			string generTagPoc = "<";
			string generTagKr = ">";
			string generKosaCrta = "/";

			ArrayList alTagovi = new ArrayList();
			ArrayList alSadrzaj = new ArrayList();


			//ubacivanje broja polise
			alTagovi.Add("BrojTag");
			string generSadrzaj = frmAK.textBox1.Text ;
			alSadrzaj.Add(generSadrzaj);
			// ----------------------------------------- //
			ArrayList al = new ArrayList();
			int ugovarac = (int) frmAK.polisa.GetValue("Ugovarac");

			// If the partner query throws, the message has already been shown and nothing is
			// printed. On success, al holds name, PIB, address and PTT plus city, in that order.
			if (!podaciUgovaracOsiguranik(ugovarac, ref al))
				return;

			alTagovi.Add("UgovaracTag");
			generSadrzaj = al[0].ToString() ;
			alSadrzaj.Add(generSadrzaj);

			alTagovi.Add("JMBGugovaracTag");
			generSadrzaj = al[1].ToString();
			alSadrzaj.Add(generSadrzaj);

			alTagovi.Add("AdresaUgovaracTag");
			generSadrzaj = al[2].ToString();
			alSadrzaj.Add(generSadrzaj);

			alTagovi.Add("PTTmestoUgovaracTag");
			generSadrzaj = al[3].ToString();
			alSadrzaj.Add(generSadrzaj);

			ArrayList al2 = new ArrayList();
			// Only the first insured row is printed as the insured party.
			int osiguranik = (int) frmAK.osiguranici.Rows[0]["PARTNER"];

			if (!podaciUgovaracOsiguranik(osiguranik, ref al2))
			{
				return;
			}
			
			alTagovi.Add("OsiguranikTag");
			generSadrzaj = al2[0].ToString();
			alSadrzaj.Add(generSadrzaj);

			alTagovi.Add("JMBGosiguranikTag");
			generSadrzaj = al2[1].ToString();
			alSadrzaj.Add(generSadrzaj);

			alTagovi.Add("AdresaOsiguranikTag");
			generSadrzaj = al2[2].ToString();
			alSadrzaj.Add(generSadrzaj);

			alTagovi.Add("PTTmestoOsiguranikTag");
			generSadrzaj = al2[3].ToString();
			alSadrzaj.Add(generSadrzaj);

			alTagovi.Add("DatumPocTag");
			// Date.ToString() still appends a time, so everything from the first space on is cut
			// off, leaving the culture's short date text.
			string generBrojStr = frmAK.dateTimePicker2.Value.Date.ToString();
			int iGenerVr = generBrojStr.IndexOf(" ");
			if (iGenerVr > 0)
			{
				generBrojStr = generBrojStr.Substring(0, iGenerVr);
			}
			generSadrzaj = generBrojStr;
			alSadrzaj.Add(generSadrzaj);

			alTagovi.Add("VremePocTag");
			generSadrzaj = frmAK.textBox2.Text;
			alSadrzaj.Add(generSadrzaj);

			alTagovi.Add("DatumKrajTag");
			generBrojStr = frmAK.dateTimePicker3.Value.Date.ToString();
			iGenerVr = generBrojStr.IndexOf(" ");
			if (iGenerVr > 0)
			{
				generBrojStr = generBrojStr.Substring(0, iGenerVr);
			}
			generSadrzaj = generBrojStr;
			alSadrzaj.Add(generSadrzaj);

			alTagovi.Add("VremeKrajTag");
			generSadrzaj = frmAK.textBox9.Text;
			alSadrzaj.Add(generSadrzaj);

			alTagovi.Add("TerPokriceTag");
			generSadrzaj = frmAK.textBox46.Text;
			alSadrzaj.Add(generSadrzaj);

			alTagovi.Add("VoziloVrstaTag");
			generSadrzaj = frmAK.textBox34.Text;
			alSadrzaj.Add(generSadrzaj);

			alTagovi.Add("VoziloMarkaTag");
			generSadrzaj = frmAK.textBox35.Text;
			alSadrzaj.Add(generSadrzaj);

			alTagovi.Add("VoziloTipTag");
			generSadrzaj = frmAK.textBox36.Text;
			alSadrzaj.Add(generSadrzaj);
			
			alTagovi.Add("NamenaTag");
			generSadrzaj = frmAK.textBox37.Text;
			alSadrzaj.Add(generSadrzaj);

			alTagovi.Add("RegBrojTag");
			generSadrzaj = frmAK.textBox38.Text;
			alSadrzaj.Add(generSadrzaj);

			alTagovi.Add("ZaprTag");
			generSadrzaj = frmAK.textBox39.Text;
			alSadrzaj.Add(generSadrzaj);

			alTagovi.Add("SnagaTag");
			generSadrzaj = frmAK.textBox40.Text;
			alSadrzaj.Add(generSadrzaj);

			alTagovi.Add("NosivostTag");
			generSadrzaj = frmAK.textBox41.Text;
			alSadrzaj.Add(generSadrzaj);

			alTagovi.Add("SasijaBrojTag");
			generSadrzaj = frmAK.textBox42.Text;
			alSadrzaj.Add(generSadrzaj);

			alTagovi.Add("MotorBrojTag");
			generSadrzaj = frmAK.textBox43.Text;
			alSadrzaj.Add(generSadrzaj);

			alTagovi.Add("RegBrMestaTag");
			generSadrzaj = frmAK.textBox44.Text;
			alSadrzaj.Add(generSadrzaj);

			alTagovi.Add("GodProizvTag");
			generSadrzaj = frmAK.textBox45.Text;
			alSadrzaj.Add(generSadrzaj);
			
			// These tags always carry fixed zero values in this printout.
			alTagovi.Add("SOsmrtTag");
			generSadrzaj = "0,00";
			alSadrzaj.Add(generSadrzaj);

			alTagovi.Add("SOinvalidTag");
			generSadrzaj = "0,00";
			alSadrzaj.Add(generSadrzaj);

			alTagovi.Add("BrojVozacaTag");
			generSadrzaj = "0";
			alSadrzaj.Add(generSadrzaj);

			alTagovi.Add("BrojPutnikaTag");
			generSadrzaj = "0";
			alSadrzaj.Add(generSadrzaj);

			alTagovi.Add("PSVTag");
			generSadrzaj = "0,00";
			alSadrzaj.Add(generSadrzaj);
			
			alTagovi.Add("PSPTag");
			generSadrzaj = "0,00";
			alSadrzaj.Add(generSadrzaj);

			alTagovi.Add("PremijaTag");
			generSadrzaj = "0,00";
			alSadrzaj.Add(generSadrzaj);

			alTagovi.Add("DatumObrPocTag");
			generBrojStr = frmAK.dateTimePicker6.Value.Date.ToString();
			iGenerVr = generBrojStr.IndexOf(" ");
			if (iGenerVr > 0)
			{
				generBrojStr = generBrojStr.Substring(0, iGenerVr);
			}
			generSadrzaj = generBrojStr;
			alSadrzaj.Add(generSadrzaj);

			alTagovi.Add("DatumObrKrajTag");
			// The settlement end date reuses dateTimePicker3, so it always equals DatumKrajTag.
			generBrojStr = frmAK.dateTimePicker3.Value.Date.ToString();
			iGenerVr = generBrojStr.IndexOf(" ");
			if (iGenerVr > 0)
			{
				generBrojStr = generBrojStr.Substring(0, iGenerVr);
			}
			generSadrzaj = generBrojStr;
			alSadrzaj.Add(generSadrzaj);

			alTagovi.Add("DatumIzdTag");
			// The issue date string is also the base from which the installment due dates are
			// derived below.
			string generDatumStr = frmAK.dateTimePicker1.Value.Date.ToString();
			int iGenerVrDatum = generDatumStr.IndexOf(" ");
			if (iGenerVrDatum > 0)
			{
				generDatumStr = generDatumStr.Substring(0,iGenerVrDatum);
			}

			alSadrzaj.Add(generDatumStr);

			//------------- rate - opis polisa - stavke ------------------//
			double zbrRata = 0;
			string generVrednKego = "Red";
			string generKego = "OsigPokrTag";
			string generKego2 = "StTag";
			string generKego3 = "SOTag";
			string generKego4 = "PremStTag";
			string generKego5 = "PremijaKaskoTag";
			// Each item becomes a <Red> with five children: cover text, deductible, sum, rate and
			// premium. Each text is passed through Razno.iskejpujAmpersend. Premiums are also
			// summed into zbrRata.
			for (int i = 0; i < frmAK.stavke.Rows.Count; i++)
			{
				DataRow genRed = frmAK.stavke.Rows[i];
				// When DoplPopust is 0, the deductible and sum are filled in. For any other value
				// those two elements stay empty.
				int dopl = (int)genRed["DoplPopust"];

				strXMLiSab_i = generTagPoc;
				strXMLiSab_i += generVrednKego;
				strXMLiSab_i += generTagKr;
				alPodaci.Add(strXMLiSab_i);

				strXMLiSab_i = generTagPoc;
				strXMLiSab_i += generKego;
				strXMLiSab_i += generTagKr;
				generBrojStr = genRed["Opis"].ToString();
				strXMLiSab_i += Razno.iskejpujAmpersend(generBrojStr);
				strXMLiSab_i += generTagPoc;
				strXMLiSab_i += generKosaCrta;
				strXMLiSab_i += generKego;
				strXMLiSab_i += generTagKr;
				alPodaci.Add(strXMLiSab_i);
				
				strXMLiSab_i = generTagPoc;
				strXMLiSab_i += generKego2;
				strXMLiSab_i += generTagKr;

				generBrojStr = "";
				if (dopl == 0)
				{
					generBrojStr = genRed["UcesceSteta"].ToString();
					generBrojStr = Razno.usaglasiDecSeparator(generBrojStr);
					generBrojStr = Razno.konvertujBrojUnovac(generBrojStr);

					if (genRed["OpisUcesceSteta"] != System.DBNull.Value)
					{
						string inoDop =  genRed["OpisUcesceSteta"].ToString();
						generBrojStr += " (";
						generBrojStr += inoDop;
						generBrojStr += ")";
					}
				}

				strXMLiSab_i += Razno.iskejpujAmpersend(generBrojStr);
				strXMLiSab_i += generTagPoc;
				strXMLiSab_i += generKosaCrta;
				strXMLiSab_i += generKego2;
				strXMLiSab_i += generTagKr;
				alPodaci.Add(strXMLiSab_i);

				strXMLiSab_i = generTagPoc;
				strXMLiSab_i += generKego3;
				strXMLiSab_i += generTagKr;

				generBrojStr = "";
				if (dopl == 0)
				{
					generBrojStr = genRed["SumaOsiguranja"].ToString();
					generBrojStr = Razno.usaglasiDecSeparator(generBrojStr);
					generBrojStr = Razno.konvertujBrojUnovac(generBrojStr);
				}

				strXMLiSab_i += Razno.iskejpujAmpersend(generBrojStr);
				strXMLiSab_i += generTagPoc;
				strXMLiSab_i += generKosaCrta;
				strXMLiSab_i += generKego3;
				strXMLiSab_i += generTagKr;
				alPodaci.Add(strXMLiSab_i);

				strXMLiSab_i = generTagPoc;
				strXMLiSab_i += generKego4;
				strXMLiSab_i += generTagKr;

				generBrojStr = genRed["PremijskaStopa"].ToString();
				generBrojStr = Razno.usaglasiDecSeparator(generBrojStr);
				generBrojStr = Razno.pripremiStrKonvBroj(generBrojStr);

				// The rate is normalized, parsed, rounded to 2 places and formatted again as money
				// text.
				double generBroj = double.Parse(generBrojStr);
				generBroj = Math.Round(generBroj, 2);

				generBrojStr = generBroj.ToString();
				generBrojStr = Razno.usaglasiDecSeparator(generBrojStr);

				generBrojStr = Razno.konvertujBrojUnovac(generBrojStr);

				strXMLiSab_i += Razno.iskejpujAmpersend(generBrojStr);
				strXMLiSab_i += generTagPoc;
				strXMLiSab_i += generKosaCrta;
				strXMLiSab_i += generKego4;
				strXMLiSab_i += generTagKr;
				alPodaci.Add(strXMLiSab_i);

				//ovo je glavni deo - premija
				strXMLiSab_i = generTagPoc;
				strXMLiSab_i += generKego5;
				strXMLiSab_i += generTagKr;

				generBrojStr = genRed["Premija"].ToString();
				generBrojStr = Razno.usaglasiDecSeparator(generBrojStr);
				generBrojStr = Razno.konvertujBrojUnovac(generBrojStr);

				// From the second item on, the premium is printed with a leading "+" unless
				// DoplPopust is 2. The same text is then turned back into a number for the sum.
				if (i > 0)
				{
					if (!(dopl == 2))
					{
						generBrojStr = "+" + generBrojStr;
					}
				}

				strXMLiSab_i += Razno.iskejpujAmpersend(generBrojStr);

				generBrojStr = Razno.konvertujNovacUBroj(generBrojStr);
				generBrojStr = Razno.pripremiStrKonvBroj(generBrojStr);

				double generBrojPlus = double.Parse(generBrojStr);
				generBrojPlus = Math.Round(generBrojPlus, 2);

				//ovo je osnovica
				zbrRata += generBrojPlus;
				// The running sum is rounded after each addition, so it matches the rounded
				// per-item amounts that were printed.
				zbrRata = Math.Round(zbrRata, 2);
				

				strXMLiSab_i += generTagPoc;
				strXMLiSab_i += generKosaCrta;
				strXMLiSab_i += generKego5;
				strXMLiSab_i += generTagKr;
				alPodaci.Add(strXMLiSab_i);

				strXMLiSab_i = generTagPoc;
				strXMLiSab_i += generKosaCrta;
				strXMLiSab_i += generVrednKego;
				strXMLiSab_i += generTagKr;
				alPodaci.Add(strXMLiSab_i);

			}
			alTagovi.Add("OsnTag");
	 	  generSadrzaj = zbrRata.ToString();
			generSadrzaj = Razno.usaglasiDecSeparator(generSadrzaj);
			generSadrzaj = Razno.konvertujBrojUnovac(generSadrzaj);
			alSadrzaj.Add(generSadrzaj);

			//treba nam indeks plaćanja rate

			int iRate = frmAK.cmbIntervalRate.SelectedIndex;
			string strRate = "";
			if (!(iRate < 0))
			{
				strRate = frmAK.cmbIntervalRate.Items[iRate].ToString();
			}
			int indeksPlatRate = Razno.mapirajIntervalRataPolisa(strRate);

			double porVrednost = 5;
			double porMat = 0;
			double porVrKego = 0;
			double porMatKego = 0;
			string brRateStr = frmAK.txtBrojRata.Text;
			// An empty installment count means 0. Any other text must parse as an int.
			int brRate = 0;
			if (brRateStr.Length > 0)
			{
				brRate = int.Parse(brRateStr);
			}
			// Razno.sracunajRateKasko fills three values by ref from the sum, porVrednost and the
			// count. porMat is the amount added to the sum for UkupnoTag. porVrKego + porMat is
			// the first installment. porMatKego is each later installment.
			Razno.sracunajRateKasko(zbrRata, porVrednost, ref porMat, ref porVrKego, ref porMatKego, brRate);

			alTagovi.Add("PorezTag");
			generSadrzaj = porMat.ToString();
			generSadrzaj = Razno.usaglasiDecSeparator(generSadrzaj);
			generSadrzaj = Razno.konvertujBrojUnovac(generSadrzaj);
			alSadrzaj.Add(generSadrzaj);

			alTagovi.Add("UkupnoTag");
			
			double generBrojKego = zbrRata + porMat;
			generBrojKego = Math.Round(generBrojKego, 2);
			generSadrzaj = generBrojKego.ToString();
			generSadrzaj = Razno.usaglasiDecSeparator(generSadrzaj);
			generSadrzaj = Razno.konvertujBrojUnovac(generSadrzaj);
			alSadrzaj.Add(generSadrzaj);

			//obrada rata...
			double ukupnaRata = porVrKego + porMat;
			ukupnaRata = Math.Round(ukupnaRata,2);
			string ukupnaRataStr = ukupnaRata.ToString() ;
			ukupnaRataStr = Razno.usaglasiDecSeparator(ukupnaRataStr);
			ukupnaRataStr = Razno.konvertujBrojUnovac(ukupnaRataStr);

			double ukupnaRataAll = porMatKego;
			ukupnaRataAll = Math.Round(ukupnaRataAll, 2);
			string ukupnaRataAllStr = ukupnaRataAll.ToString();
			ukupnaRataAllStr = Razno.usaglasiDecSeparator(ukupnaRataAllStr);
			ukupnaRataAllStr = Razno.konvertujBrojUnovac(ukupnaRataAllStr);

			//pripremi tekst
			//indeks 0 - placanje u celosti
			int razrada = 0;
			if (indeksPlatRate == 1) { razrada = 1; }
			else if (indeksPlatRate == 2) { razrada = 3; }
			else if (indeksPlatRate == 3) { razrada = 6; }
			else if (indeksPlatRate == 4) { razrada = 12; }

			// Index 0, or at most one installment, gives the single-payment sentence.
			if (indeksPlatRate == 0 || brRate <= 1)
			{
				alTagovi.Add("ObjasnjenjeTag");
				generSadrzaj = " plaća se u celosti, odmah pri zaključivanju ovog Ugovora o osiguranju-polise.";
				alSadrzaj.Add(generSadrzaj);
			}
			else if (indeksPlatRate == 2 || indeksPlatRate == 3 || indeksPlatRate == 4)
			{
				alTagovi.Add("ObjasnjenjeTag");
				int brRateDodad = (brRate - 1) * razrada;
				ArrayList alDatumatiRata = new ArrayList();
				alDatumatiRata.Add(generDatumStr);
				string datumatiRata = "";
				for (int i = razrada; i <= brRateDodad; i+=razrada)
				{
					datumatiRata = "";
					datumSledecaRata(generDatumStr, i, ref datumatiRata);	
					alDatumatiRata.Add(datumatiRata);
				}

				// generSadrzaj still holds the formatted total from UkupnoTag, so this sentence
				// begins with that amount.
				generSadrzaj += " plaća se u ";
				generSadrzaj += brRate.ToString();
				generSadrzaj += " rate, ";
				for (int i = 0; i < alDatumatiRata.Count; i++)
				{
					generSadrzaj  = generSadrzaj + (i + 1).ToString() + ".";
				generSadrzaj += " rata u iznosu od ";
				if (i == 0)
				{
					generSadrzaj += ukupnaRataStr;
					generSadrzaj += " dinara, odmah pri zaključivanju ovog Ugovora o osiguranju-polise";
				}
				else
				{
					generSadrzaj += ukupnaRataAllStr;
					generSadrzaj += " dinara sa dospećem ";
					generSadrzaj += alDatumatiRata[i].ToString();
					generSadrzaj += ". g.";

				}
				if (i < (alDatumatiRata.Count - 1))
				{
					generSadrzaj += ", ";
				}
				}
				
				alSadrzaj.Add(generSadrzaj);

			}
			else
			{
				if (brRate > 0)
				{
					alTagovi.Add("ObjasnjenjeTag");
					//kada je raspon 1 u mesecima
					int brRateDodad = brRate -1;
					ArrayList alDatumatiRata = new ArrayList();
					string datumatiRata = "";
					for (int i = 1; i <= brRateDodad; i ++)
					{
						datumatiRata = "";
						datumSledecaRata(generDatumStr, i, ref datumatiRata);	
						alDatumatiRata.Add(datumatiRata);
					}
					
					int dan = 31;

					for (int i = 0; i < alDatumatiRata.Count; i ++)
					{
						datumatiRata = alDatumatiRata[i].ToString();
						
						// The "d.m.yyyy" text from datumSledecaRata is parsed with the current
						// culture.
						DateTime datDat= DateTime.Parse(datumatiRata);
						datDat = datDat.Date;
						int danTemp =datDat.Day;
						if (danTemp < dan)
						{
							dan = danTemp;
						}
					}
					generSadrzaj += " plaća se u ";
					generSadrzaj += brRate.ToString();
					// The Serbian wording changes with the count: under 5 uses "mesečne rate",
					// otherwise "mesečnih rata". The remaining count uses "preostala" for 1,
					// "preostale" for 2 to 4 and "preostalih" from 5 up.
					if (brRate < 5)
					{
						generSadrzaj += " mesečne rate, ";
						generSadrzaj += "prva rata u iznosu od ";
					}
					else
					{
						generSadrzaj += " mesečnih rata, ";
						generSadrzaj += "prva rata u iznosu od ";
					}
					generSadrzaj += ukupnaRataStr;
					generSadrzaj += " dinara, odmah pri zaključivanju ovog Ugovora o osiguranju-polise,";
					
					if ((brRate - 1) < 2)
					{
						generSadrzaj += " preostala " + (brRate - 1).ToString() + "rata u iznosu od ";
					}
					else if ((brRate - 1) < 5)
					{
						generSadrzaj += " preostale " + (brRate - 1).ToString() + "rate u iznosu od ";
					}
					else
					{
						generSadrzaj += " preostalih " + (brRate - 1).ToString() + "rata u iznosu od "; 
					}
										
					generSadrzaj += ukupnaRataAllStr;
					
					// With one remaining installment, the text points to the next month. Otherwise
					// it names the same day every month.
					if ((brRate - 1) < 2)
					{
						generSadrzaj += " dinara sa dospećem " + dan.ToString() + ".  narednog meseca.";
					}
					else
					{
						generSadrzaj += " dinara sa dospećem svakog " + dan.ToString() + ".  u mesecu.";
					}
					alSadrzaj.Add(generSadrzaj);
				}
			}

			//ispisivanje svih tagova sa sadrzajem
			for (int i = 0; i < alTagovi.Count; i++)
			{
				strXMLiSab_i = generTagPoc;
				strXMLiSab_i += alTagovi[i].ToString();
				strXMLiSab_i += generTagKr;
				strXMLiSab_i += alSadrzaj[i].ToString();
				strXMLiSab_i += generTagPoc;
				strXMLiSab_i += generKosaCrta;
				strXMLiSab_i += alTagovi[i].ToString();
				strXMLiSab_i += generTagKr;
				alPodaci.Add(strXMLiSab_i);
			}
			alPodaci.Add(strXMLiSab_iii);
			napraviPraviloTransform(ref alPodaci);
		}

		/// <summary>
		/// Returns, through the ref string, the date pomeranjeMeseci months after the given date as
		/// "d.m.yyyy" without leading zeros. Overflowing months are folded into years. The day is
		/// clamped to the target month's length so the text stays a valid date. Trace: day 31 of
		/// month 11 shifted by 3 gives mesecTemp 14, which becomes month 2 of the next year, and
		/// the day becomes 28 or 29.
		/// </summary>
		private void datumSledecaRata(string datumPrvaRataStr, int pomeranjeMeseci, ref string datumNtaRataStr)
		{
			DateTime datDat= DateTime.Parse(datumPrvaRataStr);
			datDat = datDat.Date;
			int dan =datDat.Day;
			int mesec = datDat.Month;
			int godina = datDat.Year;
			int mesecTemp = mesec + pomeranjeMeseci;
			int godinaPomeranje = 0;
			while (mesecTemp > 12)
			{
				mesecTemp = mesecTemp - 12;
				godinaPomeranje++;
			}
			int godinaTemp = godina + godinaPomeranje;
			int poslDan = 0;
			switch (mesecTemp)
			{
				case 1:
					poslDan = 31;
					break;
				case 2:
					// February gets 29 days when the target year is divisible by 4, otherwise 28.
					int mod = godinaTemp % 4;
					if (mod > 0)
					{
						poslDan = 28;
					}
					else
					{
						poslDan = 29;
					}
					break;
				case 3:
					poslDan = 31;
					break;
				case 4:
					poslDan = 30;
					break;
				case 5:
					poslDan = 31;
					break;
				case 6:
					poslDan = 30;
					break;
				case 7:
					poslDan = 31;
					break;
				case 8:
					poslDan = 31;
					break;
				case 9:
					poslDan = 30;
					break;
				case 10:
					poslDan = 31;
					break;
				case 11:
					poslDan = 30;
					break;
				case 12:
					poslDan = 31;
					break;
			}

			int danTemp = dan;
			//pitanje da li se dan u prethodnom mesecu pojavljuje u tekucem - najbolja odbrana 28
			if (dan > poslDan)
			{
				danTemp = poslDan;
			}
			datumNtaRataStr = danTemp.ToString() + "." + mesecTemp.ToString() + "." + godinaTemp.ToString();
		}

        /// <summary>
        /// Indexes 0 to 7 come from slova. Higher indexes are computed, so 8 gives "i) ".
        /// </summary>
        private string slovo(int i)
        {
            return i < slova.Length ? slova[i] : ((char)('a' + i)).ToString() + ") ";
        }

        /// <summary>
        /// Builds the clinical policy report from the current row. The policy query adds the study
        /// data and collapses to one row. Helper text columns are added for currency, deductibles
        /// and patient range. Insureds other than the contracting party are lettered, and
        /// researchers are paired two per row. All child tables hang as nested relations under the
        /// policy, which is passed to the PolisaKlinicka template.
        /// </summary>
        private void stampaKlinickePolise()
        {
            BindingManagerBase m = BindingContext[dataGrid1.DataSource, dataGrid1.DataMember];
            string ModelRead = (((DataRowView)m.Current)["Polisa"]).ToString();
            DataRowView polisa = (DataRowView)m.Current;

            DataSet ds = new DataSet("Rezultat");

            DataTable dtPolisa;

            //polisa
            string upit = "SELECT P.*,IF(P.NaNeodredjeno=TRUE,'neodređenim','određenim')AS PolisaRokTrajanja,P.Broj AS PolisaBroj,PZ.Broj AS PredPolisaBroj,IF(P.T_NaPalubi=TRUE,'R','T')AS NaPalubi,IF(P.T_PodPalubom=TRUE,'R','T')AS PodPalubom,UPPER(O.Naziv) AS OsiguranjeNaziv, O.SifraNBS AS OsiguranjeSifra,UG.Naziv AS UgovaracNaziv,UG.Adresa AS UgovaracAdresa,UG.MatBroj AS UgovaracMatBroj,UG.Grad AS UgovaracGrad,(CASE WHEN UG.DaLiFLice = 0 THEN 'PIB:' ELSE 'JMBG:' END) AS PIBJMBG,UG.PIB AS UgovaracPIB,CAST(GROUP_CONCAT(DISTINCT UO.Tekst SEPARATOR ', ')AS CHAR)AS UsloviOsiguranja,LOWER(V.Oznaka) AS ValutaOznaka,UPPER(V.Oznaka) AS ValutaOznaka2,TV.Oznaka AS T_ValutaOznaka,O.SifraOsiguranja,PE.NazivStudije,PE.BrojProtokola,PE.BrojPacijenataOd,PE.BrojPacijenataDo,PE.BrojFaze,PE.Fransiza,PE.FransProc FROM o_Polisa P INNER JOIN o_osiguranici OS ON P.Polisa = OS.Polisa INNER JOIN Partner UG ON P.Ugovarac = UG.Partner INNER JOIN Partner OSP ON OS.Partner = OSP.Partner INNER JOIN o_osiguranje O ON P.Osiguranje = O.Osiguranje INNER JOIN o_polisaklinickaekstra PE ON Pe.Polisa = P.Polisa INNER JOIN o_Valuta V ON P.Valuta = V.Valuta LEFT JOIN o_Polisa PZ ON P.Pred_Polisa = PZ.Polisa LEFT JOIN o_PolisaUslovi PU ON P.Polisa = PU.Polisa LEFT JOIN o_UslovOsiguranja UO ON PU.UslovOsiguranja = UO.UslovOsiguranja LEFT JOIN o_Valuta TV ON P.T_Valuta = TV.Valuta WHERE P.Polisa = " + ModelRead + " GROUP BY P.Polisa";

            dtPolisa = DBPersistance.DbSelect.Select(upit, "Polisa");

            //pomocne kolone - valuta ugovaranja (sveUDin i uDin)
            DataColumn pomolona = new DataColumn("sveUDin", typeof(string));
            dtPolisa.Columns.Add(pomolona);

            pomolona = new DataColumn("uDin", typeof(string));
            dtPolisa.Columns.Add(pomolona);

            // In a currency other than the default, the counter-value phrases are filled in.
            // Otherwise both columns stay DBNull and add nothing to the text built from them.
            if (dtPolisa.Rows[0]["Valuta"].ToString() != Valuta.Podrazumevana)
            {
                dtPolisa.Rows[0]["sveUDin"] = @", sve u dinarskoj protivvrednosti";
                dtPolisa.Rows[0]["uDin"] = @" u dinarskoj protivvrednosti";
            }

            // Any non-empty condition list is replaced by one fixed paragraph. An empty list stays
            // empty.
            if (dtPolisa.Rows[0]["UsloviOsiguranja"].ToString().Length > 0)
                dtPolisa.Rows[0]["UsloviOsiguranja"] = @"Ovo osiguranje zaključeno je u smislu Posebnih uslova osiguranja od odgovornosti nastale kao posledica kliničkih ispitivanja, koji su uručeni osiguraniku i čine sastavni deo ovog ugovora o osiguranju - Polise.";

            //dopuni ako je prazno...
            try
            {
                // Unparsable or NULL deductibles are set to 0, so the unguarded double.Parse calls
                // further down always succeed.
                double.Parse(dtPolisa.Rows[0]["Fransiza"].ToString());
            }
            catch (Exception)
            {
                dtPolisa.Rows[0]["Fransiza"] = 0.00;
            }

            try
            {
                double.Parse(dtPolisa.Rows[0]["FransProc"].ToString());
            }
            catch (Exception)
            {
                dtPolisa.Rows[0]["FransProc"] = 0.00;
            }

            //pomocna kolona - suma osiguranja
            pomolona = new DataColumn("IznosSumeOsiguranja", typeof(string));
            dtPolisa.Columns.Add(pomolona);

            try
            {
                dtPolisa.Rows[0]["IznosSumeOsiguranja"] = doubleUIznos(double.Parse(dtPolisa.Rows[0]["UkupnaSumaOsiguranja"].ToString()), 2);
            }
            catch (Exception Exc)
            {

                dtPolisa.Rows[0]["IznosSumeOsiguranja"] = "0,00";
            }

            //pomocna kolona - franšiza
            pomolona = new DataColumn("IznosFransize", typeof(string));
            dtPolisa.Columns.Add(pomolona);

            try
            {
                dtPolisa.Rows[0]["IznosFransize"] = doubleUIznos(double.Parse(dtPolisa.Rows[0]["Fransiza"].ToString()), 2);
            }
            catch (Exception Exc)
            {

                dtPolisa.Rows[0]["IznosFransize"] = "0,00";
            }

            //pomocna kolona - Franšiza proc
            pomolona = new DataColumn("IznosFransProc", typeof(string));
            dtPolisa.Columns.Add(pomolona);

            try
            {
                dtPolisa.Rows[0]["IznosFransProc"] = doubleUIznos(double.Parse(dtPolisa.Rows[0]["FransProc"].ToString()), 2);
            }
            catch (Exception Exc)
            {

                dtPolisa.Rows[0]["IznosFransProc"] = "0,00";
            }

            //pomocna kolona1
            pomolona = new DataColumn("Frans", typeof(string));
            dtPolisa.Columns.Add(pomolona);
            dtPolisa.Rows[0]["Frans"] = "";

            //pomocna kolona2
            pomolona = new DataColumn("FransP", typeof(string));
            dtPolisa.Columns.Add(pomolona);
            dtPolisa.Rows[0]["FransP"] = "";



            // With both deductibles above zero, Frans gets the amount line and FransP the
            // percentage line. With only one above zero, that one's text goes into Frans and
            // FransP stays "".
            if (double.Parse(dtPolisa.Rows[0]["Fransiza"].ToString()) > 0 && double.Parse(dtPolisa.Rows[0]["FransProc"].ToString()) > 0)
            {
                dtPolisa.Rows[0]["Frans"] = "Franšiza (učešće osiguranika u svakom štetnom događaju): " + dtPolisa.Rows[0]["ValutaOznaka2"].ToString() + " " + dtPolisa.Rows[0]["IznosFransize"].ToString() + dtPolisa.Rows[0]["uDin"].ToString(); ;
                dtPolisa.Rows[0]["FransP"] = "Franšiza (procentualni iznos): " + dtPolisa.Rows[0]["IznosFransProc"].ToString() + " %";
            }
            else if (double.Parse(dtPolisa.Rows[0]["Fransiza"].ToString()) > 0)
            {
                dtPolisa.Rows[0]["Frans"] = "Franšiza (učešće osiguranika u svakom štetnom događaju): " + dtPolisa.Rows[0]["ValutaOznaka2"].ToString() + " " + dtPolisa.Rows[0]["IznosFransize"].ToString() + dtPolisa.Rows[0]["uDin"].ToString(); ;

            }
            else if (double.Parse(dtPolisa.Rows[0]["FransProc"].ToString()) > 0)
            {
                dtPolisa.Rows[0]["Frans"] = "Franšiza (procentualni iznos): " + dtPolisa.Rows[0]["IznosFransProc"].ToString() + " %";

            }

            //pomocna kolona - broj pacijenata
            pomolona = new DataColumn("BrojPacijenata", typeof(string));
            dtPolisa.Columns.Add(pomolona);

                            // Patient range text: "od: X do Y" when both bounds are above zero,
                            // "maksimum Y" with no lower bound, and "minimum X" with no upper
                            // bound. When both are 0 the column stays DBNull.
                            if (int.Parse(dtPolisa.Rows[0]["BrojPacijenataOd"].ToString()) > 0 && int.Parse(dtPolisa.Rows[0]["BrojPacijenataDo"].ToString()) > 0)
                            {
                                dtPolisa.Rows[0]["BrojPacijenata"] = "od: " + dtPolisa.Rows[0]["BrojPacijenataOd"].ToString() + " do " + dtPolisa.Rows[0]["BrojPacijenataDo"].ToString();
                            }
                            else if (int.Parse(dtPolisa.Rows[0]["BrojPacijenataOd"].ToString()) == 0 && int.Parse(dtPolisa.Rows[0]["BrojPacijenataDo"].ToString()) > 0)
                            {
                                dtPolisa.Rows[0]["BrojPacijenata"] = "maksimum " + dtPolisa.Rows[0]["BrojPacijenataDo"].ToString();
                            }
                            else if (int.Parse(dtPolisa.Rows[0]["BrojPacijenataDo"].ToString()) == 0 && int.Parse(dtPolisa.Rows[0]["BrojPacijenataOd"].ToString()) > 0)
                            {
                                dtPolisa.Rows[0]["BrojPacijenata"] = "minimum " + dtPolisa.Rows[0]["BrojPacijenataOd"].ToString();
                            }



            //osiguranici polise
            DataTable dtOsiguranici = DBPersistance.DbSelect.Select
                ("SELECT o.Polisa,p.Partner,p.Grad,p.Naziv,p.Adresa FROM partner p, o_osiguranici o WHERE p.Partner = o.Partner AND o.Polisa = " + dtPolisa.Rows[0]["Polisa"].ToString()
                , "Osiguranici");
            //pomocna kolona Mesto
            pomolona = new DataColumn("Mesto", typeof(string));
            dtOsiguranici.Columns.Add(pomolona);

            pomolona = new DataColumn("Tekst", typeof(string));
            dtOsiguranici.Columns.Add(pomolona);

            //izbacivanje ugovaraca iz liste osiguranika
            for (int i = dtOsiguranici.Rows.Count - 1; i >= 0; i--)
            {
                if ((dtOsiguranici.Rows[i]["Naziv"].ToString() == dtPolisa.Rows[0]["UgovaracNaziv"].ToString()) && (dtOsiguranici.Rows[i]["Adresa"].ToString() == dtPolisa.Rows[0]["UgovaracAdresa"].ToString()))
                {
                    dtOsiguranici.Rows.RemoveAt(i);
                    continue;
                }
            }

            //oznacavanje osiguranika slovima
            int slovoPretposlednje;
            int slovoPoslednje;
            if (dtOsiguranici.Rows.Count == 0)
            {
                slovoPretposlednje = 1;

            }
            else
            {
                // With at least one insured, the loop always overwrites this value.
                slovoPretposlednje = -1;
            }

            for (int w = 0; w < dtOsiguranici.Rows.Count; w++)
            {
                dtOsiguranici.Rows[w]["Tekst"] = "";

                dtOsiguranici.Rows[w]["Naziv"] = slovo(w + 1) + dtOsiguranici.Rows[w]["Naziv"].ToString();
                dtOsiguranici.Rows[w]["Adresa"] = dtOsiguranici.Rows[w]["Adresa"].ToString() + ", ";

                slovoPretposlednje = w + 2;
                dtOsiguranici.Rows[w]["Mesto"] = Grad.PunaAdresa(dtOsiguranici.Rows[w]["Grad"]);
            }

            slovoPoslednje = slovoPretposlednje + 1;


            DataTable tablaIstrazivaci = DBPersistance.DbSelect.Select
                ("SELECT PI.Polisa, I.ImePrezime AS Istrazivac,I.NazivInstitucije,I.Adresa,I.Grad,I.Drzava FROM o_istrazivac I, o_polisaistrazivaci PI WHERE I.IDIstrazivac = PI.IDIstrazivac AND PI.Polisa = " + dtPolisa.Rows[0]["Polisa"].ToString()
                , "PolisaIstrazivaci");
                   
            // For every researcher column there is a left and a right column, added in interleaved
            // order, so the positional Rows.Add below fills them pairwise.
            DataTable tablaIstrazivLr = new DataTable("poDva");
            foreach (DataColumn drec in tablaIstrazivaci.Columns)
            {
                tablaIstrazivLr.Columns.Add("levi" + drec.ColumnName, drec.DataType);
                tablaIstrazivLr.Columns.Add("desni" + drec.ColumnName, drec.DataType);
            }

             
            // Only odd i adds a row, pairing researchers i-1 and i. With an odd count, the last
            // pass reads Rows[i] past the end. The catch then adds the leftover researcher with
            // the right side blank, copying its Polisa to both sides. With 3 researchers you get
            // rows (0, 1) and (2, blank).
            for (int i = 1; i <= tablaIstrazivaci.Rows.Count; i ++)
            {
                 
                if (i % 2 == 1)
                {
                  
                    try
                    {
                        tablaIstrazivLr.Rows.Add(
                            tablaIstrazivaci.Rows[i - 1]["Polisa"], tablaIstrazivaci.Rows[i]["Polisa"]
							, tablaIstrazivaci.Rows[i - 1]["Istrazivac"].ToString(), tablaIstrazivaci.Rows[i]["Istrazivac"].ToString()
							, tablaIstrazivaci.Rows[i - 1]["NazivInstitucije"].ToString(), tablaIstrazivaci.Rows[i]["NazivInstitucije"].ToString()
                            , tablaIstrazivaci.Rows[i - 1]["Adresa"].ToString() + ","
							, tablaIstrazivaci.Rows[i]["Adresa"].ToString() + ","
							, tablaIstrazivaci.Rows[i - 1]["Grad"].ToString() + ","
							, tablaIstrazivaci.Rows[i]["Grad"].ToString() + ","
							, tablaIstrazivaci.Rows[i - 1]["Drzava"].ToString(), tablaIstrazivaci.Rows[i]["Drzava"].ToString()
                            );
                        
                    }
                    catch
                    {
                        tablaIstrazivLr.Rows.Add(
                            tablaIstrazivaci.Rows[i - 1]["Polisa"], tablaIstrazivaci.Rows[i-1]["Polisa"]
                            , tablaIstrazivaci.Rows[i - 1]["Istrazivac"].ToString(), ""
                            , tablaIstrazivaci.Rows[i - 1]["NazivInstitucije"].ToString(), ""
                            , tablaIstrazivaci.Rows[i - 1]["Adresa"].ToString() + ","
							, ""
							, tablaIstrazivaci.Rows[i - 1]["Grad"].ToString() + ","
							, ""
							, tablaIstrazivaci.Rows[i - 1]["Drzava"].ToString(), ""
							);
                    }


                }
               


            }
            
            //pomocna kolona - ukupna premija
            pomolona = new DataColumn("IznosUkupnePremije", typeof(string));
            dtPolisa.Columns.Add(pomolona);


            try
            {
                dtPolisa.Rows[0]["IznosUkupnePremije"] = doubleUIznos(double.Parse(dtPolisa.Rows[0]["UkupnaPremija"].ToString()), 2);
            }
            catch (Exception Exc)
            {

                dtPolisa.Rows[0]["IznosUkupnePremije"] = "0,00";
            }


            ds.Tables.Add(dtPolisa);


            //stavka
            DataTable dtStavka = DBPersistance.DbSelect.Select
                ("SELECT PS.*,V.Oznaka FROM o_PolisaStavka PS, o_Polisa P, o_Valuta V WHERE PS.Polisa = P.Polisa AND P.Valuta = V.Valuta AND PS.Polisa = " + ModelRead, "Stavka");
            //pomocna kolona - suma osiguranja
            pomolona = new DataColumn("IznosOsiguranja", typeof(string));
            dtStavka.Columns.Add(pomolona);
            foreach (DataRow dr in dtStavka.Rows)
            {
                try
                {
                    dr["IznosOsiguranja"] = doubleUIznos(double.Parse(dr["SumaOsiguranja"].ToString()), 2);
                }
                catch (Exception Exc)
                {
                    dr["IznosOsiguranja"] = "0,00";
                }
            }


            if (dtPolisa.Rows[0]["Pred_Polisa"].Equals(System.DBNull.Value))
            {
                dtPolisa.Columns.Remove("Pred_Polisa");
                pomolona = new DataColumn("Pred_Polisa", typeof(string));
                dtPolisa.Columns.Add(pomolona);
                dtPolisa.Rows[0]["Pred_Polisa"] = "Novo";
            }
            //proveri null kod ListaPokrica
            if (dtPolisa.Rows[0]["ListPokrica"].Equals(System.DBNull.Value))
            {
                dtPolisa.Columns.Remove("ListPokrica");
                pomolona = new DataColumn("ListPokrica", typeof(string));
                dtPolisa.Columns.Add(pomolona);
                dtPolisa.Rows[0]["ListPokrica"] = "/";
            }

			else if (dtPolisa.Rows[0]["ListPokrica"].ToString() == "") dtPolisa.Rows[0]["ListPokrica"] = "/";

            ds.Tables.Add(dtStavka);

            // All three child tables are nested under the policy element. The researcher pairs
            // link through their left Polisa column.
            DataRelation relation = ds.Relations.Add(dtPolisa.Columns["Polisa"], dtStavka.Columns["Polisa"]);
            relation.Nested = true;

            ds.Tables.Add(dtOsiguranici);
            DataRelation relation2 = ds.Relations.Add(dtPolisa.Columns["Polisa"], dtOsiguranici.Columns["Polisa"]);
            relation2.Nested = true;

            ds.Tables.Add(tablaIstrazivLr);

            DataRelation relation3 = ds.Relations.Add(dtPolisa.Columns["Polisa"], tablaIstrazivLr.Columns["leviPolisa"]);
            relation3.Nested = true;


            string nazivSablona = "PolisaKlinicka";


            // The value comes from the sifraNBS field that StampaPolise sets right before calling
            // this method.
            string val2a = sifraNBS; 
                
            //pomocna kolona
			pomolona = new DataColumn("TarTarGrupa", typeof(string));
			dtPolisa.Columns.Add(pomolona);
			dtPolisa.Rows[0]["TarTarGrupa"] = val2a;
                

			bool koriscenaInoValuta = !((int)dtPolisa.Rows[0]["Valuta"] == int.Parse(Valuta.Podrazumevana));
			

            XsltReport report = new XsltReport();

			// Prosledjivanje parametara
			Parametar Sediste = new Parametar();
            report.AddParameter("SlovoPretposlednje", slovo(slovoPretposlednje));
            report.AddParameter("SlovoPoslednje", slovo(slovoPoslednje));
			report.AddParameter("UgovaracGrad", Grad.PunaAdresa(dtPolisa.Rows[0]["UgovaracGrad"]));
			Sediste.Load("O_Sediste");
			report.AddParameter("Sediste", Sediste.GetValue("Vrednost").ToString());
			report.AddParameter("Datum", DateTime.Today.ToLongDateString());

			report.CreateReport(ds, @"sabloni\" + nazivSablona + ".xsl", @"izvestaji\" + nazivSablona + ".xml");



        }

		/// <summary>
		/// Writes each collected string as one line of praviloPolisaAK_XSLT.xml in the print
		/// folder, replacing any previous file. It then transforms that file with the
		/// PolisaAK_XSLT.xml template from folderStampa1. File.CreateText writes UTF-8, which
		/// matches the XML header's missing encoding declaration.
		/// </summary>
		private void napraviPraviloTransform(ref ArrayList podaci)
		{
			string naziv = "praviloPolisaAK_XSLT.xml";
			string putanjaPog = Razno.folderAplikacije + Razno.folderStampaO + naziv;
			if (File.Exists(putanjaPog))
			{
				File.Delete(putanjaPog);
			}

			StreamWriter sw = File.CreateText(putanjaPog);
			int i;
			string tekInf;

			for (i = 0; i < podaci.Count; i++)
			{
				tekInf = podaci[i].ToString();
				sw.WriteLine(tekInf);
			}
			sw.Flush();
			sw.Close();

			string nazivSab = "PolisaAK_XSLT.xml";
			string putanjaSab = Razno.folderAplikacije + Razno.folderStampa1 + nazivSab;
			transformisi(putanjaPog, putanjaSab);
		}

		/// <summary>
		/// The template and data are loaded outside the try, so errors there reach the caller.
		/// Inside it, the previous output file is deleted, the result is written indented and then
		/// opened. File.Delete throws when the file is still open elsewhere, and that case ends in
		/// the "already started" notice.
		/// </summary>
		private void transformisi(string adresaPodataka, string adresaSablona)
		{
			XslTransform xslTr = new XslTransform();
			xslTr.Load(adresaSablona);
			XPathDocument xp = new XPathDocument(adresaPodataka);

			string nazivTekFail = "Auto-kasko polisa.xml";
			string nazivTekFailPutanj = Razno.folderAplikacije + Razno.folderStampaO + nazivTekFail;
			try
			{
				if (File.Exists(nazivTekFailPutanj))
				{
					File.Delete(nazivTekFailPutanj);
				}


				// UTF8Encoding with no arguments writes no byte order mark.
				UTF8Encoding en = new UTF8Encoding();
				XmlTextWriter xwTr = new XmlTextWriter(nazivTekFailPutanj, en);
				xwTr.Formatting = Formatting.Indented;
				xwTr.WriteStartDocument(true);
				xslTr.Transform(xp, null, xwTr, null);
				xwTr.Close();
				prikaziIzvestaj(nazivTekFailPutanj);
			}
			catch (Exception exc)
			{
				string poruka = 
					"Izveštaj je već startovan.\r\n" + 
					"Nije moguće startovanje izveštaja.";
				Razno.ObavestenjeGenericko(poruka);
				return;
			}
			
		}

		/// <summary>
		/// UseShellExecute opens the file with whatever program the system associates with its
		/// extension.
		/// </summary>
		private void prikaziIzvestaj(string adresaIzvestaj)
		{
			System.Diagnostics.Process prs = new System.Diagnostics.Process();
			prs.StartInfo.FileName = adresaIzvestaj;
			prs.StartInfo.UseShellExecute = true;
			prs.Start();
		}

		/// <summary>
		/// On success, appends four strings to the list: name, PIB, address, and PTT plus city.
		/// NULL values become "". A PTT of "12345" with city "Mesto" gives "12345 Mesto", and a
		/// missing PTT gives just "Mesto". If no partner row is found, the list is unchanged and
		/// true is still returned. A query exception shows the server notice and returns false.
		/// </summary>
		private bool podaciUgovaracOsiguranik(int idPartner, ref ArrayList listaPodaciUgovaracOsiguranik)
		{
			string upit = upitPodaciUgovaracOsiguranik(idPartner);
			try
			{
				DataTable dat = DBPersistance.DbSelect.Select(upit, "");
				if (dat.Rows.Count > 0)
				{
					BindingContext b = new BindingContext();
					BindingManagerBase m = b[dat];
					// A fresh BindingContext starts at position 0, so this is the first row of the
					// result.
					DataRowView row = (DataRowView)m.Current; // uzimamo red
					DataRow r = row.Row;
					string podDod = r["NAZIVPARTNER"].ToString();
					listaPodaciUgovaracOsiguranik.Add(podDod);

					podDod = "";
					if (r["PIB"] != System.DBNull.Value)
					{
						podDod = r["PIB"].ToString();
					}
					listaPodaciUgovaracOsiguranik.Add(podDod);


					podDod = "";
					if (r["ADRESA"] != System.DBNull.Value)
					{
						podDod = r["ADRESA"].ToString();
					}
					listaPodaciUgovaracOsiguranik.Add(podDod);

					//ovde imamo nekada PTT mesto, nekada samo mesto
					podDod = "";
					string pttBrojStr= "";
					if (r["PTTBROJ"] != System.DBNull.Value)
					{
						pttBrojStr = r["PTTBROJ"].ToString();
					}
					if (pttBrojStr.Length > 0)
					{
						podDod += pttBrojStr;
						podDod += " ";
					}
					string nazivGradStr = r["NAZIVGRAD"].ToString();
					
					podDod += nazivGradStr;
					listaPodaciUgovaracOsiguranik.Add(podDod);
					
				}
			}
			catch (Exception exc)
			{
				Razno.ObavestenjePukoServer();
				return false;
			}
			return true;
		}

		/// <summary>
		/// The city is LEFT JOINed, so a partner without one still returns a row with NULL PTTBROJ
		/// and NAZIVGRAD. The id comes from an int.
		/// </summary>
		private string upitPodaciUgovaracOsiguranik(int idPartner)
		{
			string upit = "";

			upit += "SELECT ";
			upit += "A.NAZIV AS NAZIVPARTNER,";
			upit += "A.PIB,";
			upit += "A.ADRESA,";
			upit += "B.PTTBROJ,";
			upit += "B.NAZIV AS NAZIVGRAD";


			upit += " FROM ";
			upit += "PARTNER A LEFT JOIN ";
			upit += "GRAD B ON B.GRAD = A.GRAD";

			upit += " WHERE ";
			upit += "A.PARTNER = ";
			upit += idPartner.ToString();


			return upit;
		}

	}
}
