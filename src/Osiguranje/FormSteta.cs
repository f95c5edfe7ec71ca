/*
 * Shows insurance claims in an upper grid and, below it, the settlement decisions of whichever
 * claim is current. SetovanjeTabele loads one table of claims and one of settlements with SQL, and
 * SetovanjePrikaza wraps each in a DataView bound to its grid. Moving the claim cursor narrows the
 * settlement view to that claim's id and recomputes button states. SetovanjeDugmica always ends in
 * UcitavanjeOvlascenja, so permission flags override the admin-based defaults. Edit dialogs write
 * their results back into the local rows without reloading, and the print actions build DataSets
 * that XsltReport renders with a stylesheet into an XML file.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using LorreBex;

namespace Osiguranje
{
	/// <summary>
	/// When izbor is set, the form also works as a picker: Izbor stores the current claim row in
	/// rezultat and closes the form with DialogResult.OK.
	/// </summary>
	public class FormSteta : System.Windows.Forms.Form
	{
        /// <summary>
        /// Chains to the parameterless constructor so the controls exist first. admin and izbor are
        /// stored before SetovanjeTabele because loading ends in SetovanjeDugmica, which reads both
        /// fields to enable or hide buttons.
        /// </summary>
        public FormSteta(bool admin, bool izbor) : this ()
        {
            this.admin   = admin  ;
            this.izbor   = izbor  ;
            SetovanjeTabele();
        }
        /// <summary>
        /// The last expression accepted in the filter dialog. SetovanjeFiltera applies it only
        /// while the Filtriranje toggle (toolBarButton9) is pushed, so switching the toggle off
        /// keeps it for later.
        /// </summary>
        private string filter = "";
		/// <summary>
		/// A single dialog instance is kept for the life of the form, so its settings survive
		/// between openings. The same instance is handed to findToolStrip1 in SetovanjePrikaza.
		/// </summary>
		private FormDokumentFilter		fFilter		= new FormDokumentFilter(FormFilterType.fftStete);
        /// <summary>
        /// Every claim row from the database, archived ones included. The Arhiviran filter on
        /// pogled decides which rows the grid shows.
        /// </summary>
        private DataTable               tabStete    ;
        /// <summary>
        /// Every settlement of every claim. pogObracuni narrows it to the current claim.
        /// </summary>
        private DataTable               tabObracuni ;
        /// <summary>
        /// The view bound to dataGrid1. It is rebuilt in SetovanjePrikaza, and SetovanjeFiltera
        /// rewrites its RowFilter.
        /// </summary>
        public  DataView                pogled      ;
        /// <summary>
        /// The view bound to dataGrid2. dataGrid1_CurrentCellChanged sets its RowFilter to the
        /// current claim's Steta id.
        /// </summary>
        public  DataView                pogObracuni ;
        /// <summary>
        /// When false, SetovanjeDugmica turns off every button that creates or changes data, unless
        /// a permission in UcitavanjeOvlascenja turns some back on.
        /// </summary>
        private bool                    admin       ;
        private bool                    izbor       ;
        /// <summary>
        /// Set only by Izbor, just before the form closes, so the caller can read it after
        /// ShowDialog returns OK.
        /// </summary>
        public  DataRowView             rezultat    ;
        private System.ComponentModel.IContainer components;
        private ToolBar toolBar1;
        private ToolBarButton toolBarButton1;
        private ToolBarButton toolBarButton2;
        private ToolBarButton toolBarButton3;
        private ToolBarButton toolBarButton4;
        private ToolBarButton toolBarButton5;
        private ToolBarButton toolBarButton8;
        private ToolBarButton toolBarButton9;
        private ToolBarButton toolBarButton10;
        private ToolBarButton toolBarButton12;
        private ToolBarButton toolBarButton13;
        private ToolBarButton toolBarButton14;
        private ToolBarButton toolBarButton15;
        private ImageList imageList1;
        private DataGridTextBoxColumn dataGridTextBoxColumn1;
        public System.Windows.Forms.DataGrid dataGrid1;
        private System.Windows.Forms.DataGridTableStyle dataGridTableStyle1;
        private ToolBarButton toolBarButton6;
        private ToolBarButton toolBarButton7;
        private ToolBarButton toolBarButton11;
        private DataGridTextBoxColumn dataGridTextBoxColumn2;
        private DataGridTextBoxColumn dataGridTextBoxColumn3;
        private DataGridTextBoxColumn dataGridTextBoxColumn6;
        private DataGridTextBoxColumn dataGridTextBoxColumn7;
        private DataGridTextBoxColumn dataGridTextBoxColumn10;
        private ToolBarButton toolBarButton16;
        private DataGridTextBoxColumn dataGridTextBoxColumn8;
        private System.Windows.Forms.Splitter splitter1;
        private ToolBar toolBar2;
        private ToolBarButton toolBarButton17;
        private ToolBarButton toolBarButton18;
        private ToolBarButton toolBarButton19;
        private ToolBarButton toolBarButton22;
        private ToolBarButton toolBarButton29;
        private ToolBarButton toolBarButton30;
        public System.Windows.Forms.DataGrid dataGrid2;
        private System.Windows.Forms.DataGridTableStyle dataGridTableStyle2;
        private DataGridTextBoxColumn dataGridTextBoxColumn4;
        private DataGridTextBoxColumn dataGridTextBoxColumn5;
        private DataGridTextBoxColumn dataGridTextBoxColumn9;
        private DataGridTextBoxColumn dataGridTextBoxColumn11;
        private DataGridTextBoxColumn dataGridTextBoxColumn12;
        private DataGridTextBoxColumn dataGridTextBoxColumn18;
        private DataGridTextBoxColumn dataGridTextBoxColumn19;
        private DataGridTextBoxColumn dataGridTextBoxColumn20;
        private DataGridTextBoxColumn dtcOsiguranikNaziv;
        private DataGridTextBoxColumn dtcOsiguranikAdresa;
        private DataGridTextBoxColumn dataGridTextBoxColumn13;
        private DataGridTextBoxColumn dataGridTextBoxColumn14;
        private DataGridTextBoxColumn dataGridTextBoxColumn15;
        private DataGridTextBoxColumn dataGridTextBoxColumn16;
        private DataGridTextBoxColumn dtcObracunIsplata;
        private DataGridTextBoxColumn dtcValuta;
        private DataGridTextBoxColumn dtcObracunValuta;
        private LorreBex.Kontrole.FindToolStrip findToolStrip1;
        private ToolBarButton toolBarButton21;
        private ToolBarButton toolBarButton20;

        /// <summary>
        /// Builds only the controls. Used on its own, it loads no data and leaves pogled and
        /// pogObracuni null.
        /// </summary>
        public FormSteta()
		{
			InitializeComponent();
		}
        /// <summary>
        /// Runs at Load and at the end of every SetovanjeDugmica call, so these permission flags
        /// have the last word on which buttons are enabled.
        /// </summary>
        private void UcitavanjeOvlascenja()
        {
            if (FormMain.glavnaForma.ovlascenja.podaciOvlascenja.praviKorisnickeNaloge)
            {
            }
            if (FormMain.glavnaForma.ovlascenja.podaciOvlascenja.PraviUnosiDokumentaTacnost)
            {
            }
            if (FormMain.glavnaForma.ovlascenja.podaciOvlascenja.Sifriranje)
            {
            }
            if (FormMain.glavnaForma.ovlascenja.podaciOvlascenja.PraviPoliseAneksePolisa)
            {
            }
            // A guest user with premium access loses all edit buttons. The settlement-processing
            // right checked next switches them back on, those for a row only where there is one, so
            // it wins when both are set.
            if (FormMain.glavnaForma.ovlascenja.podaciOvlascenja.GostUpremijskom)
            {
                toolBarButton1.Enabled = false;
                toolBarButton3.Enabled = false;
                toolBarButton4.Enabled = false;
                toolBarButton12.Enabled = false;
                toolBarButton17.Enabled = false;
                toolBarButton19.Enabled = false;
                toolBarButton20.Enabled = false;
            }
            if (FormMain.glavnaForma.ovlascenja.podaciOvlascenja.ObradaStetaLikvidacije)
            {
                // The null check lets this run before any view exists. Because of
                // short-circuiting, pogObracuni is read only when pogled holds rows.
                bool imaZapisa = pogled != null && pogled.Count > 0;
                bool imaLik = imaZapisa && pogObracuni.Count > 0;
                toolBarButton1.Enabled = true;
                toolBarButton3.Enabled = imaZapisa;
                toolBarButton4.Enabled = imaZapisa;
                toolBarButton12.Enabled = true;
                toolBarButton17.Enabled = imaZapisa;
                toolBarButton19.Enabled = imaLik;
                toolBarButton20.Enabled = imaLik;
            }
        }
        /// <summary>
        /// The constructor with parameters has already reached UcitavanjeOvlascenja through
        /// SetovanjeDugmica. This applies it again once the form is shown.
        /// </summary>
        private void FormSteta_Load(object sender, EventArgs e)
        {
            UcitavanjeOvlascenja();
        }
    /// <summary>
    /// Disposes the designer container, which holds imageList1. The controls themselves are
    /// disposed by the base Form.
    /// </summary>
    protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

        /// <summary>
        /// Designer layout. Docking runs from the last added control to the first, so toolBar1
        /// takes the top, then findToolStrip1, dataGrid1, splitter1 and toolBar2, and dataGrid2
        /// fills what is left. The table-style MappingNames "Stete" and "Obracuni" must equal the
        /// table names passed to Select in SetovanjeTabele. Each column MappingName must equal a
        /// SQL alias there, or the grid will not use that column style.
        /// </summary>
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSteta));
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
			this.dataGridTextBoxColumn10 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn13 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn2 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn3 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn14 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn15 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn6 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn7 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn18 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn19 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn20 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn8 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dtcOsiguranikNaziv = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dtcOsiguranikAdresa = new System.Windows.Forms.DataGridTextBoxColumn();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.toolBar2 = new System.Windows.Forms.ToolBar();
			this.toolBarButton17 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton18 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton19 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton20 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton22 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton29 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton30 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton21 = new System.Windows.Forms.ToolBarButton();
			this.dataGrid2 = new System.Windows.Forms.DataGrid();
			this.dataGridTableStyle2 = new System.Windows.Forms.DataGridTableStyle();
			this.dataGridTextBoxColumn16 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn9 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn11 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dtcValuta = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dtcObracunIsplata = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dtcObracunValuta = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn12 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn4 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn5 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.findToolStrip1 = new LorreBex.Kontrole.FindToolStrip();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid2)).BeginInit();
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
			this.toolBarButton1.ToolTipText = "Unos nove štete";
			// 
			// toolBarButton2
			// 
			this.toolBarButton2.ImageIndex = 0;
			this.toolBarButton2.Name = "toolBarButton2";
			this.toolBarButton2.Text = "Pregled";
			this.toolBarButton2.ToolTipText = "Pregled izabrane štete";
			// 
			// toolBarButton3
			// 
			this.toolBarButton3.ImageIndex = 2;
			this.toolBarButton3.Name = "toolBarButton3";
			this.toolBarButton3.Text = "Izmena";
			this.toolBarButton3.ToolTipText = "Izmena izabrane štete";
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
			this.toolBarButton12.ToolTipText = "Prikaz Važećih / Arhiviranih šteta";
			// 
			// toolBarButton13
			// 
			this.toolBarButton13.Name = "toolBarButton13";
			this.toolBarButton13.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// toolBarButton14
			// 
			this.toolBarButton14.ImageIndex = 13;
			this.toolBarButton14.Name = "toolBarButton14";
			this.toolBarButton14.Text = "Knjiga šteta";
			this.toolBarButton14.ToolTipText = "Pregled knjige šteta";
			// 
			// toolBarButton15
			// 
			this.toolBarButton15.ImageIndex = 8;
			this.toolBarButton15.Name = "toolBarButton15";
			this.toolBarButton15.Text = "Štampa";
			this.toolBarButton15.ToolTipText = "Štampa izabrane prijave štete";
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
			this.toolBarButton11.ToolTipText = "Izbor označene štete";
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
			this.imageList1.Images.SetKeyName(12, "");
			this.imageList1.Images.SetKeyName(13, "contents.png");
			// 
			// dataGridTextBoxColumn1
			// 
			this.dataGridTextBoxColumn1.Format = "";
			this.dataGridTextBoxColumn1.FormatInfo = null;
			this.dataGridTextBoxColumn1.HeaderText = "Broj";
			this.dataGridTextBoxColumn1.MappingName = "Broj";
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
			this.dataGrid1.Dock = System.Windows.Forms.DockStyle.Top;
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
			this.dataGrid1.Size = new System.Drawing.Size(680, 352);
			this.dataGrid1.TabIndex = 11;
			this.dataGrid1.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.dataGridTableStyle1});
			this.dataGrid1.CurrentCellChanged += new System.EventHandler(this.dataGrid1_CurrentCellChanged);
			// 
			// dataGridTableStyle1
			// 
			this.dataGridTableStyle1.AlternatingBackColor = System.Drawing.Color.Lavender;
			this.dataGridTableStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.dataGridTableStyle1.DataGrid = this.dataGrid1;
			this.dataGridTableStyle1.ForeColor = System.Drawing.Color.MidnightBlue;
			this.dataGridTableStyle1.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.dataGridTextBoxColumn1,
            this.dataGridTextBoxColumn10,
            this.dataGridTextBoxColumn13,
            this.dataGridTextBoxColumn2,
            this.dataGridTextBoxColumn3,
            this.dataGridTextBoxColumn14,
            this.dataGridTextBoxColumn15,
            this.dataGridTextBoxColumn6,
            this.dataGridTextBoxColumn7,
            this.dataGridTextBoxColumn18,
            this.dataGridTextBoxColumn19,
            this.dataGridTextBoxColumn20,
            this.dataGridTextBoxColumn8,
            this.dtcOsiguranikNaziv,
            this.dtcOsiguranikAdresa});
			this.dataGridTableStyle1.GridLineColor = System.Drawing.Color.Gainsboro;
			this.dataGridTableStyle1.HeaderBackColor = System.Drawing.Color.MidnightBlue;
			this.dataGridTableStyle1.HeaderForeColor = System.Drawing.Color.WhiteSmoke;
			this.dataGridTableStyle1.LinkColor = System.Drawing.Color.Teal;
			this.dataGridTableStyle1.MappingName = "Stete";
			this.dataGridTableStyle1.ReadOnly = true;
			this.dataGridTableStyle1.SelectionBackColor = System.Drawing.Color.CadetBlue;
			this.dataGridTableStyle1.SelectionForeColor = System.Drawing.Color.WhiteSmoke;
			// 
			// dataGridTextBoxColumn10
			// 
			this.dataGridTextBoxColumn10.Format = "";
			this.dataGridTextBoxColumn10.FormatInfo = null;
			this.dataGridTextBoxColumn10.HeaderText = "Status štete";
			this.dataGridTextBoxColumn10.MappingName = "ssNaziv";
			this.dataGridTextBoxColumn10.ReadOnly = true;
			this.dataGridTextBoxColumn10.Width = 90;
			// 
			// dataGridTextBoxColumn13
			// 
			this.dataGridTextBoxColumn13.Format = "";
			this.dataGridTextBoxColumn13.FormatInfo = null;
			this.dataGridTextBoxColumn13.HeaderText = "Vrsta štete";
			this.dataGridTextBoxColumn13.MappingName = "vsNaziv";
			this.dataGridTextBoxColumn13.NullText = "";
			this.dataGridTextBoxColumn13.ReadOnly = true;
			this.dataGridTextBoxColumn13.Width = 90;
			// 
			// dataGridTextBoxColumn2
			// 
			this.dataGridTextBoxColumn2.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.dataGridTextBoxColumn2.Format = "";
			this.dataGridTextBoxColumn2.FormatInfo = null;
			this.dataGridTextBoxColumn2.HeaderText = "Datum prijave";
			this.dataGridTextBoxColumn2.MappingName = "DatumPrijave";
			this.dataGridTextBoxColumn2.ReadOnly = true;
			this.dataGridTextBoxColumn2.Width = 75;
			// 
			// dataGridTextBoxColumn3
			// 
			this.dataGridTextBoxColumn3.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.dataGridTextBoxColumn3.Format = "";
			this.dataGridTextBoxColumn3.FormatInfo = null;
			this.dataGridTextBoxColumn3.HeaderText = "Datum štete";
			this.dataGridTextBoxColumn3.MappingName = "DatumStete";
			this.dataGridTextBoxColumn3.ReadOnly = true;
			this.dataGridTextBoxColumn3.Width = 75;
			// 
			// dataGridTextBoxColumn14
			// 
			this.dataGridTextBoxColumn14.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.dataGridTextBoxColumn14.Format = "";
			this.dataGridTextBoxColumn14.FormatInfo = null;
			this.dataGridTextBoxColumn14.HeaderText = "Datum podnošenja zahteva";
			this.dataGridTextBoxColumn14.MappingName = "DatumPodnosenja";
			this.dataGridTextBoxColumn14.NullText = "";
			this.dataGridTextBoxColumn14.ReadOnly = true;
			this.dataGridTextBoxColumn14.Width = 75;
			// 
			// dataGridTextBoxColumn15
			// 
			this.dataGridTextBoxColumn15.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.dataGridTextBoxColumn15.Format = "";
			this.dataGridTextBoxColumn15.FormatInfo = null;
			this.dataGridTextBoxColumn15.HeaderText = "Datum kompletiranja zahteva";
			this.dataGridTextBoxColumn15.MappingName = "DatumKompletiranja";
			this.dataGridTextBoxColumn15.NullText = "";
			this.dataGridTextBoxColumn15.ReadOnly = true;
			this.dataGridTextBoxColumn15.Width = 75;
			// 
			// dataGridTextBoxColumn6
			// 
			this.dataGridTextBoxColumn6.Format = "";
			this.dataGridTextBoxColumn6.FormatInfo = null;
			this.dataGridTextBoxColumn6.HeaderText = "Polisa";
			this.dataGridTextBoxColumn6.MappingName = "pBroj";
			this.dataGridTextBoxColumn6.ReadOnly = true;
			this.dataGridTextBoxColumn6.Width = 75;
			// 
			// dataGridTextBoxColumn7
			// 
			this.dataGridTextBoxColumn7.Format = "";
			this.dataGridTextBoxColumn7.FormatInfo = null;
			this.dataGridTextBoxColumn7.HeaderText = "Partner";
			this.dataGridTextBoxColumn7.MappingName = "paNaziv";
			this.dataGridTextBoxColumn7.ReadOnly = true;
			this.dataGridTextBoxColumn7.Width = 150;
			// 
			// dataGridTextBoxColumn18
			// 
			this.dataGridTextBoxColumn18.Format = "";
			this.dataGridTextBoxColumn18.FormatInfo = null;
			this.dataGridTextBoxColumn18.HeaderText = "Adresa";
			this.dataGridTextBoxColumn18.MappingName = "paAdresa";
			this.dataGridTextBoxColumn18.ReadOnly = true;
			this.dataGridTextBoxColumn18.Width = 200;
			// 
			// dataGridTextBoxColumn19
			// 
			this.dataGridTextBoxColumn19.Format = "N2";
			this.dataGridTextBoxColumn19.FormatInfo = null;
			this.dataGridTextBoxColumn19.HeaderText = "Suma osiguranja";
			this.dataGridTextBoxColumn19.MappingName = "SumaOsiguranja";
			this.dataGridTextBoxColumn19.ReadOnly = true;
			this.dataGridTextBoxColumn19.Width = 90;
			// 
			// dataGridTextBoxColumn20
			// 
			this.dataGridTextBoxColumn20.Format = "N2";
			this.dataGridTextBoxColumn20.FormatInfo = null;
			this.dataGridTextBoxColumn20.HeaderText = "Iznos štete";
			this.dataGridTextBoxColumn20.MappingName = "Iznos";
			this.dataGridTextBoxColumn20.ReadOnly = true;
			this.dataGridTextBoxColumn20.Width = 90;
			// 
			// dataGridTextBoxColumn8
			// 
			this.dataGridTextBoxColumn8.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.dataGridTextBoxColumn8.Format = "";
			this.dataGridTextBoxColumn8.FormatInfo = null;
			this.dataGridTextBoxColumn8.HeaderText = "Storno";
			this.dataGridTextBoxColumn8.MappingName = "Storno";
			this.dataGridTextBoxColumn8.ReadOnly = true;
			this.dataGridTextBoxColumn8.Width = 40;
			// 
			// dtcOsiguranikNaziv
			// 
			this.dtcOsiguranikNaziv.Format = "";
			this.dtcOsiguranikNaziv.FormatInfo = null;
			this.dtcOsiguranikNaziv.HeaderText = "Oštećenik";
			this.dtcOsiguranikNaziv.MappingName = "osNaziv";
			this.dtcOsiguranikNaziv.ReadOnly = true;
			this.dtcOsiguranikNaziv.Width = 150;
			// 
			// dtcOsiguranikAdresa
			// 
			this.dtcOsiguranikAdresa.Format = "";
			this.dtcOsiguranikAdresa.FormatInfo = null;
			this.dtcOsiguranikAdresa.HeaderText = "Adresa oštećenika";
			this.dtcOsiguranikAdresa.MappingName = "osAdresa";
			this.dtcOsiguranikAdresa.ReadOnly = true;
			this.dtcOsiguranikAdresa.Width = 200;
			// 
			// splitter1
			// 
			this.splitter1.Dock = System.Windows.Forms.DockStyle.Top;
			this.splitter1.Location = new System.Drawing.Point(0, 425);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(680, 5);
			this.splitter1.TabIndex = 12;
			this.splitter1.TabStop = false;
			// 
			// toolBar2
			// 
			this.toolBar2.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.toolBar2.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.toolBarButton17,
            this.toolBarButton18,
            this.toolBarButton19,
            this.toolBarButton20,
            this.toolBarButton22,
            this.toolBarButton29,
            this.toolBarButton30,
            this.toolBarButton21});
			this.toolBar2.DropDownArrows = true;
			this.toolBar2.ImageList = this.imageList1;
			this.toolBar2.Location = new System.Drawing.Point(0, 430);
			this.toolBar2.Name = "toolBar2";
			this.toolBar2.ShowToolTips = true;
			this.toolBar2.Size = new System.Drawing.Size(680, 48);
			this.toolBar2.TabIndex = 14;
			this.toolBar2.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar2_ButtonClick);
			// 
			// toolBarButton17
			// 
			this.toolBarButton17.ImageIndex = 1;
			this.toolBarButton17.Name = "toolBarButton17";
			this.toolBarButton17.Text = "Novo";
			this.toolBarButton17.ToolTipText = "Unos nove odluke o likvidaciji";
			// 
			// toolBarButton18
			// 
			this.toolBarButton18.ImageIndex = 0;
			this.toolBarButton18.Name = "toolBarButton18";
			this.toolBarButton18.Text = "Pregled";
			this.toolBarButton18.ToolTipText = "Pregled izabrane odluke o likvidaciji";
			// 
			// toolBarButton19
			// 
			this.toolBarButton19.ImageIndex = 2;
			this.toolBarButton19.Name = "toolBarButton19";
			this.toolBarButton19.Text = "Izmena";
			this.toolBarButton19.ToolTipText = "Izmena izabrane odluke o likvidaciji";
			// 
			// toolBarButton20
			// 
			this.toolBarButton20.ImageIndex = 12;
			this.toolBarButton20.Name = "toolBarButton20";
			this.toolBarButton20.Text = "Brisanje";
			this.toolBarButton20.ToolTipText = "Brisanje izabrane odluke o likvidaciji";
			// 
			// toolBarButton22
			// 
			this.toolBarButton22.Name = "toolBarButton22";
			this.toolBarButton22.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// toolBarButton29
			// 
			this.toolBarButton29.ImageIndex = 7;
			this.toolBarButton29.Name = "toolBarButton29";
			this.toolBarButton29.Text = "Štampa registra";
			this.toolBarButton29.ToolTipText = "Štampa registra odluka o likvidacijama";
			// 
			// toolBarButton30
			// 
			this.toolBarButton30.ImageIndex = 8;
			this.toolBarButton30.Name = "toolBarButton30";
			this.toolBarButton30.Text = "Štampa";
			this.toolBarButton30.ToolTipText = "Štampa izabrane odluke o likvidaciji";
			// 
			// toolBarButton21
			// 
			this.toolBarButton21.ImageIndex = 2;
			this.toolBarButton21.Name = "toolBarButton21";
			this.toolBarButton21.Text = "Zapamti kao dokument";
			// 
			// dataGrid2
			// 
			this.dataGrid2.AlternatingBackColor = System.Drawing.Color.Lavender;
			this.dataGrid2.BackColor = System.Drawing.Color.WhiteSmoke;
			this.dataGrid2.BackgroundColor = System.Drawing.Color.LightGray;
			this.dataGrid2.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.dataGrid2.CaptionBackColor = System.Drawing.Color.LightSteelBlue;
			this.dataGrid2.CaptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8F);
			this.dataGrid2.CaptionForeColor = System.Drawing.Color.MidnightBlue;
			this.dataGrid2.CaptionVisible = false;
			this.dataGrid2.DataMember = "";
			this.dataGrid2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGrid2.FlatMode = true;
			this.dataGrid2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
			this.dataGrid2.ForeColor = System.Drawing.Color.MidnightBlue;
			this.dataGrid2.GridLineColor = System.Drawing.Color.Gainsboro;
			this.dataGrid2.GridLineStyle = System.Windows.Forms.DataGridLineStyle.None;
			this.dataGrid2.HeaderBackColor = System.Drawing.Color.MidnightBlue;
			this.dataGrid2.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 8F);
			this.dataGrid2.HeaderForeColor = System.Drawing.Color.WhiteSmoke;
			this.dataGrid2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.dataGrid2.LinkColor = System.Drawing.Color.Teal;
			this.dataGrid2.Location = new System.Drawing.Point(0, 478);
			this.dataGrid2.Name = "dataGrid2";
			this.dataGrid2.ParentRowsBackColor = System.Drawing.Color.Gainsboro;
			this.dataGrid2.ParentRowsForeColor = System.Drawing.Color.MidnightBlue;
			this.dataGrid2.ReadOnly = true;
			this.dataGrid2.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.dataGrid2.SelectionBackColor = System.Drawing.Color.CadetBlue;
			this.dataGrid2.SelectionForeColor = System.Drawing.Color.WhiteSmoke;
			this.dataGrid2.Size = new System.Drawing.Size(680, 40);
			this.dataGrid2.TabIndex = 13;
			this.dataGrid2.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.dataGridTableStyle2});
			// 
			// dataGridTableStyle2
			// 
			this.dataGridTableStyle2.AlternatingBackColor = System.Drawing.Color.Lavender;
			this.dataGridTableStyle2.BackColor = System.Drawing.Color.WhiteSmoke;
			this.dataGridTableStyle2.DataGrid = this.dataGrid2;
			this.dataGridTableStyle2.ForeColor = System.Drawing.Color.MidnightBlue;
			this.dataGridTableStyle2.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.dataGridTextBoxColumn16,
            this.dataGridTextBoxColumn9,
            this.dataGridTextBoxColumn11,
            this.dtcValuta,
            this.dtcObracunIsplata,
            this.dtcObracunValuta,
            this.dataGridTextBoxColumn12});
			this.dataGridTableStyle2.GridLineColor = System.Drawing.Color.Gainsboro;
			this.dataGridTableStyle2.HeaderBackColor = System.Drawing.Color.MidnightBlue;
			this.dataGridTableStyle2.HeaderForeColor = System.Drawing.Color.WhiteSmoke;
			this.dataGridTableStyle2.LinkColor = System.Drawing.Color.Teal;
			this.dataGridTableStyle2.MappingName = "Obracuni";
			this.dataGridTableStyle2.ReadOnly = true;
			this.dataGridTableStyle2.SelectionBackColor = System.Drawing.Color.CadetBlue;
			this.dataGridTableStyle2.SelectionForeColor = System.Drawing.Color.WhiteSmoke;
			// 
			// dataGridTextBoxColumn16
			// 
			this.dataGridTextBoxColumn16.Format = "";
			this.dataGridTextBoxColumn16.FormatInfo = null;
			this.dataGridTextBoxColumn16.HeaderText = "Broj";
			this.dataGridTextBoxColumn16.MappingName = "Broj";
			this.dataGridTextBoxColumn16.ReadOnly = true;
			this.dataGridTextBoxColumn16.Width = 50;
			// 
			// dataGridTextBoxColumn9
			// 
			this.dataGridTextBoxColumn9.Format = "";
			this.dataGridTextBoxColumn9.FormatInfo = null;
			this.dataGridTextBoxColumn9.HeaderText = "Datum";
			this.dataGridTextBoxColumn9.MappingName = "Datum";
			this.dataGridTextBoxColumn9.ReadOnly = true;
			this.dataGridTextBoxColumn9.Width = 120;
			// 
			// dataGridTextBoxColumn11
			// 
			this.dataGridTextBoxColumn11.Format = "N2";
			this.dataGridTextBoxColumn11.FormatInfo = null;
			this.dataGridTextBoxColumn11.HeaderText = "Ukupno za isplatu";
			this.dataGridTextBoxColumn11.MappingName = "Iznos";
			this.dataGridTextBoxColumn11.ReadOnly = true;
			this.dataGridTextBoxColumn11.Width = 120;
			// 
			// dtcValuta
			// 
			this.dtcValuta.Format = "";
			this.dtcValuta.FormatInfo = null;
			this.dtcValuta.HeaderText = "Valuta";
			this.dtcValuta.MappingName = "Valuta";
			this.dtcValuta.ReadOnly = true;
			this.dtcValuta.Width = 80;
			// 
			// dtcObracunIsplata
			// 
			this.dtcObracunIsplata.Format = "N2";
			this.dtcObracunIsplata.FormatInfo = null;
			this.dtcObracunIsplata.HeaderText = "Obračun ukupno za isplatu";
			this.dtcObracunIsplata.MappingName = "ObrIznos";
			this.dtcObracunIsplata.ReadOnly = true;
			this.dtcObracunIsplata.Width = 120;
			// 
			// dtcObracunValuta
			// 
			this.dtcObracunValuta.Format = "";
			this.dtcObracunValuta.FormatInfo = null;
			this.dtcObracunValuta.HeaderText = "Obračunska valuta";
			this.dtcObracunValuta.MappingName = "ObrValuta";
			this.dtcObracunValuta.ReadOnly = true;
			this.dtcObracunValuta.Width = 80;
			// 
			// dataGridTextBoxColumn12
			// 
			this.dataGridTextBoxColumn12.Format = "";
			this.dataGridTextBoxColumn12.FormatInfo = null;
			this.dataGridTextBoxColumn12.HeaderText = "Tekst odluke o likvidaciji štete";
			this.dataGridTextBoxColumn12.MappingName = "TekstLikvidacije1";
			this.dataGridTextBoxColumn12.ReadOnly = true;
			this.dataGridTextBoxColumn12.Width = 500;
			// 
			// dataGridTextBoxColumn4
			// 
			this.dataGridTextBoxColumn4.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.dataGridTextBoxColumn4.Format = "";
			this.dataGridTextBoxColumn4.FormatInfo = null;
			this.dataGridTextBoxColumn4.HeaderText = "Datum";
			this.dataGridTextBoxColumn4.MappingName = "Datum";
			this.dataGridTextBoxColumn4.ReadOnly = true;
			this.dataGridTextBoxColumn4.Width = 75;
			// 
			// dataGridTextBoxColumn5
			// 
			this.dataGridTextBoxColumn5.Format = "";
			this.dataGridTextBoxColumn5.FormatInfo = null;
			this.dataGridTextBoxColumn5.HeaderText = "Iznos";
			this.dataGridTextBoxColumn5.MappingName = "Iznos";
			this.dataGridTextBoxColumn5.ReadOnly = true;
			this.dataGridTextBoxColumn5.Width = 75;
			// 
			// findToolStrip1
			// 
			this.findToolStrip1.FilterForm = null;
			this.findToolStrip1.Grid = null;
			this.findToolStrip1.GridView = null;
			this.findToolStrip1.Location = new System.Drawing.Point(0, 48);
			this.findToolStrip1.Name = "findToolStrip1";
			this.findToolStrip1.Size = new System.Drawing.Size(680, 25);
			this.findToolStrip1.TabIndex = 15;
			this.findToolStrip1.Text = "findToolStrip1";
			this.findToolStrip1.XmlSubtitle = "";
			this.findToolStrip1.XmlTitle = "";
			// 
			// FormSteta
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(680, 518);
            this.Controls.Add(this.dataGrid2);
            this.Controls.Add(this.toolBar2);
            this.Controls.Add(this.splitter1);
			this.Controls.Add(this.dataGrid1);
			this.Controls.Add(this.findToolStrip1);
			this.Controls.Add(this.toolBar1);
            this.Icon = global::Osiguranje.Properties.Resources.dalnelor;
            this.Name = "FormSteta";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Upravljanje štetama";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.FormSteta_Load);
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid2)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
        /// <summary>
        /// Loads all claims, one row per claim through GROUP BY S.Steta. Broj is built from
        /// OznakaStete+Slovo, Broj, '/' and Godina joined with spaces: with OznakaStete 'AB', Slovo
        /// 'K', Broj 12 and Godina 20 it gives "ABK 12 / 20", and a reactivated claim gets a
        /// further " / " plus the last two digits of the reactivation year. ManLikvid and
        /// stampanjeObracuna split this exact format. The injured party comes from a LEFT JOIN and
        /// becomes '' when there is none.
        /// </summary>
        private void SetovanjeTabele()
        {
            tabStete = DBPersistance.DbSelect.Select(
                  "SELECT "
                  + "S.Steta,S.Arhiviran,"
                  + "(CASE WHEN (S.Reaktiviran = True) THEN "
                  + "CAST(CONCAT_WS(' ',CONCAT_WS('',O.OznakaStete,S.Slovo),S.Broj,'/',S.Godina,'/',RIGHT(YEAR(S.DatumReaktivacije),2))AS CHAR) "
                  + "ELSE "
                  + "CAST(CONCAT_WS(' ',CONCAT_WS('',O.OznakaStete,S.Slovo),S.Broj,'/',S.Godina)AS CHAR) "
                  + "END) AS Broj,"
                  + "P.Broj AS pBroj,"
                  + "S.DatumPrijave,S.DatumStete,S.DatumPodnosenja,S.DatumKompletiranja,"
                  + "S.Iznos AS Iznos, "
                  + "(S.Iznos * S.Kurs) AS DinIznos,"
                  + "S.SumaOsiguranja,P.UkupnaSumaOsiguranja AS DinSumaOsiguranja,"
                  + "P.Valuta,"
                  + "IF(S.Storniran=TRUE,'Da','Ne')AS Storno,"
                  + "SS.Naziv AS ssNaziv,"
                  + "VS.Naziv AS vsNaziv,"
                  + "P.Polisa,"
                  + "PA.Naziv AS paNaziv,PA.Adresa AS paAdresa,"
                  + "(CASE WHEN PA1.Naziv IS NULL THEN '' ELSE PA1.Naziv END) AS osNaziv,"
                  + "(CASE WHEN PA1.Adresa IS NULL THEN '' ELSE PA1.Adresa END) AS osAdresa "
                  + "FROM "
                  + "o_Osiguranje O,o_Osiguranje PO,Partner PA,o_Polisa P,o_StatusStete SS,o_Steta S "
                  + "LEFT JOIN o_VrstaStete VS ON S.Vrsta = VS.Vrsta "
                  + "LEFT JOIN Partner PA1 ON S.Ostecenik = PA1.Partner "
                  + "WHERE "
                  + "S.Status = SS.Status AND "
                  + "S.Partner = PA.Partner AND "
                  + "S.Osiguranje = O.Osiguranje AND "
                  + "S.Polisa = P.Polisa AND "
                  + "P.Osiguranje = PO.Osiguranje "
                  + "GROUP BY S.Steta", "Stete");
            // One row per settlement, with the sums of its calculations. The LEFT JOINs keep a
            // settlement that has no calculation yet, with null sums. The rows are ordered by
            // date, and all claims are loaded at once.
            tabObracuni = DBPersistance.DbSelect.Select(
                "SELECT "
                + "L.*,"
                + "SUM(O.Isplata)AS Iznos,"
                + "V1.Oznaka AS Valuta,"
                + "SUM(O.ObrIsplata)AS ObrIznos,"
                + "V2.Oznaka AS ObrValuta "
                + "FROM "
                + "o_Likvidacija L "
                + "LEFT JOIN o_Obracun O ON L.Likvidacija = O.Likvidacija "
                + "LEFT JOIN o_Valuta V1 ON O.Valuta = V1.Valuta "
                + "LEFT JOIN o_Valuta V2 ON O.ObrValuta = V2.Valuta "
                + "GROUP BY L.Likvidacija ORDER BY L.Datum", "Obracuni");
            // Both tables must be loaded before the views are built, so the filters and the
            // bindings see current data.
            SetovanjePrikaza();
        }
        /// <summary>
        /// On the first call the views sort by Broj and by Datum. On later calls the new views copy
        /// the previous RowFilter, Sort and RowStateFilter, so a reload keeps what the user had
        /// chosen.
        /// </summary>
        private void SetovanjePrikaza()
        {
            if (pogled == null) pogled = new DataView(tabStete, "", "Broj", DataViewRowState.CurrentRows);
            else pogled = new DataView(tabStete, pogled.RowFilter, pogled.Sort, pogled.RowStateFilter);
            if (pogObracuni == null) pogObracuni = new DataView(tabObracuni, "", "Datum", DataViewRowState.CurrentRows);
            else pogObracuni = new DataView(tabObracuni, pogObracuni.RowFilter, pogObracuni.Sort, pogObracuni.RowStateFilter);
            // Mono's DataGrid fails on focus over an empty view that allows new rows; new rows go
            // in through the tables' default views.
            pogled.AllowNew = pogObracuni.AllowNew = false;
            // This runs after both views exist, because it ends in SetovanjeDugmica, which reads
            // pogObracuni.Count. It also runs before binding, so the grid opens on filtered rows.
            SetovanjeFiltera();
            dataGrid1.SetDataBinding(pogled, "");
            findToolStrip1.Grid = dataGrid1;
            findToolStrip1.XmlTitle = "Štete";
            findToolStrip1.FilterForm = fFilter;
            // From here on, dataGrid2 shows only the settlements that match the RowFilter set in
            // dataGrid1_CurrentCellChanged.
            dataGrid2.SetDataBinding(pogObracuni, "");
            // Called directly so the settlement grid follows the first claim at once, without
            // waiting for a cell change from the user.
            dataGrid1_CurrentCellChanged(null, null);
        }
        /// <summary>
        /// Combines the saved filter with the archive toggle. With filter "Iznos &gt; 100",
        /// Filtriranje pushed and Arhiva not pushed, the result is "(Iznos &gt; 100) AND Arhiviran
        /// = FALSE". With Filtriranje released it is just "Arhiviran = FALSE". The grid therefore
        /// shows either current or archived claims, never both at once.
        /// </summary>
        private void SetovanjeFiltera()
        {
            string tekst = toolBarButton9.Pushed ? filter : "";
            if (tekst != "") tekst = "(" + tekst + ") AND ";
            string arhiva = "Arhiviran = ";
            arhiva += toolBarButton12.Pushed ? "TRUE" : "FALSE";
            pogled.RowFilter = tekst + arhiva;
            SetovanjeDugmica();
        }
        /// <summary>
        /// Sets the default button states from admin and from whether the views have rows. Buttons
        /// that act on a settlement also need a claim row. UcitavanjeOvlascenja runs last and may
        /// override these states.
        /// </summary>
        private void SetovanjeDugmica()
        {
            bool imaZapisa = pogled.Count > 0;
            toolBarButton1.Enabled = admin;
            toolBarButton2.Enabled = imaZapisa;
            toolBarButton3.Enabled = admin ? imaZapisa : false;
            toolBarButton4.Enabled = admin ? imaZapisa : false;
            toolBarButton16.Enabled = admin ? imaZapisa : false;
            toolBarButton12.Enabled = admin;
            // Izbor and the separator before it appear only in picker mode. Izbor is then enabled
            // whenever there is a row to choose.
            toolBarButton7.Visible = izbor;
            toolBarButton11.Visible = izbor;
            toolBarButton11.Enabled = imaZapisa;
            bool imaLik = imaZapisa && (pogObracuni.Count > 0);
            toolBarButton17.Enabled = admin ? imaZapisa : false;
            toolBarButton18.Enabled = imaLik;
            toolBarButton19.Enabled = admin ? imaLik : false;
            toolBarButton20.Enabled = admin ? imaLik : false;
            // The settlement-register print button is hidden in every state.
            toolBarButton29.Visible = false;
            UcitavanjeOvlascenja();
        }
        private void dataGrid1_CurrentCellChanged(object sender, System.EventArgs e)
        {
            // A negative index (or, under Mono, an empty view) means no current row, for example
            // when the filter leaves the grid empty. In that case the settlement view keeps its
            // previous filter.
            if (dataGrid1.CurrentRowIndex < 0 || pogled.Count == 0) return;
            // The binding manager for the grid's own source and member gives the DataRowView under
            // the grid cursor.
            BindingManagerBase x = BindingContext[dataGrid1.DataSource, dataGrid1.DataMember];
            DataRowView dvrStete = (DataRowView)x.Current;
            // Example: a claim whose Steta is 42 sets the filter to "Steta = 42", leaving only
            // that claim's settlements in dataGrid2.
            pogObracuni.RowFilter = "Steta = " + dvrStete["Steta"];
            dataGrid2.Focus();
            SetovanjeDugmica();
        }
        /// <summary>
        /// Each check is independent and at most one matches. Buttons 9 and 12 are toggles whose
        /// Pushed state has already flipped when the event arrives, so SetovanjeFiltera reads their
        /// new state.
        /// </summary>
        private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
        {
            if (e.Button.Equals(toolBarButton1)) Manipulacija(false, false, null);
            if (e.Button.Equals(toolBarButton2)) Manipulacija(true, true, null);
            if (e.Button.Equals(toolBarButton3)) Manipulacija(true, false, null);
            if (e.Button.Equals(toolBarButton4)) Status();
            if (e.Button.Equals(toolBarButton16)) Dokumenta();
            if (e.Button.Equals(toolBarButton6)) Pretraga();
            if (e.Button.Equals(toolBarButton8)) PostavljanjeFiltera();
            if (e.Button.Equals(toolBarButton9)) SetovanjeFiltera();
            if (e.Button.Equals(toolBarButton12)) SetovanjeFiltera();
            if (e.Button.Equals(toolBarButton11)) Izbor();
            if (e.Button.Equals(toolBarButton14)) StampaKnjigeSteta();
            if (e.Button.Equals(toolBarButton15)) StampaPrijave();
        }
        /// <summary>
        /// Public, so other code can open a new claim for a given policy through idPolise.
        /// izmena=false creates a claim and passes id 0. izmena with pregled opens the current
        /// claim read-only. A new claim gets no current row.
        /// </summary>
        public void Manipulacija(bool izmena, bool pregled, string idPolise)
        {
            DataRowView dvrStete = null;
            int idx = 0;
            if (izmena)
            {
                BindingManagerBase x = BindingContext[dataGrid1.DataSource, dataGrid1.DataMember];
                dvrStete = (DataRowView)x.Current;
                idx = (int)dvrStete["Steta"];
            }
            FormStetaEdit forma = new FormStetaEdit(izmena, pregled, idx, idPolise);
            if (forma.ShowDialog(this) == DialogResult.OK)
            {
                // For a new claim the row is added to the table locally, and its display columns
                // are copied from the edit form's controls. The table is not reloaded.
                if (!izmena) dvrStete = tabStete.DefaultView.AddNew();
                // The display columns are copied field by field from the edit form. Broj, for
                // example, is the text of label34 plus " " + Broj + " / " + Godina, while the
                // other names come from its combo boxes and labels.
                dvrStete.BeginEdit();
                dvrStete["Steta"] = forma.steta.GetValue("Steta");
                dvrStete["Polisa"] = forma.steta.GetValue("Polisa");
                dvrStete["Arhiviran"] = forma.steta.GetValue("Arhiviran");
                dvrStete["Broj"] = forma.label34.Text + " " + forma.steta.GetValue("Broj") + " / " + forma.steta.GetValue("Godina");
                dvrStete["DatumPrijave"] = forma.steta.GetValue("DatumPrijave");
                dvrStete["DatumStete"] = forma.steta.GetValue("DatumStete");
                dvrStete["DatumPodnosenja"] = forma.steta.GetValue("DatumPodnosenja");
                dvrStete["DatumKompletiranja"] = forma.steta.GetValue("DatumKompletiranja");
                dvrStete["SumaOsiguranja"] = forma.steta.GetValue("SumaOsiguranja");
                dvrStete["Iznos"] = forma.steta.GetValue("Iznos");
                dvrStete["ssNaziv"] = forma.comboBox1.Text;
                dvrStete["vsNaziv"] = forma.comboBox3.Text;
                dvrStete["pBroj"] = forma.comboBox2.Text;
                dvrStete["paNaziv"] = forma.label17.Text;
                dvrStete["paAdresa"] = forma.label14.Text;
                // Converts the stored boolean into the same "Da"/"Ne" text that the SQL IF in
                // SetovanjeTabele produces.
                dvrStete["Storno"] = (Bool.Parse(forma.steta.GetValue("Storniran")) ? "Da" : "Ne");
                dvrStete["osNaziv"] = forma.label65.Text;
                dvrStete["osAdresa"] = forma.label63.Text;
                dvrStete.EndEdit();
                // Moves the grid cursor to the new row, found by its Steta key, so the settlement
                // grid follows it.
                if (!izmena) Selekcija.DataGrid(dataGrid1, dvrStete, "Steta");
                SetovanjeDugmica();
            }
        }
        /// <summary>
        /// Reloads the claim from the database so the dialog starts from the saved Arhiviran and
        /// Storniran flags rather than the grid's text. It saves the choice, then mirrors it into
        /// the grid row. If Load fails, nothing changes, but the buttons are still recomputed.
        /// </summary>
        private void Status()
        {
            BindingManagerBase x = BindingContext[dataGrid1.DataSource, dataGrid1.DataMember];
            DataRowView dvrStete = (DataRowView)x.Current;
            Steta steta = new Steta();
            steta.SetValue("Steta", (int)dvrStete["Steta"]);
            if (steta.Load())
            {
                FormIzborStatusa forma = new FormIzborStatusa(Bool.Parse(steta.GetValue("Arhiviran")), Bool.Parse(steta.GetValue("Storniran")), FormIzborStatusa.RodStatusa.rsZenski);
                if (forma.ShowDialog() == DialogResult.OK)
                {
                    steta.SetValue("Arhiviran", forma.arhiva);
                    steta.SetValue("Storniran", forma.storno);
                    steta.Save(false);
                    dvrStete.BeginEdit();
                    // Changing Arhiviran can drop the row out of pogled, because its RowFilter
                    // tests that column. SetovanjeDugmica then recounts the rows.
                    dvrStete["Arhiviran"] = forma.arhiva;
                    dvrStete["Storno"] = (forma.storno ? "Da" : "Ne");
                    dvrStete.EndEdit();
                }
            }
            SetovanjeDugmica();
        }
        private void Dokumenta()
        {
            BindingManagerBase x = BindingContext[dataGrid1.DataSource, dataGrid1.DataMember];
            DataRowView dvrStete = (DataRowView)x.Current;
            // Opens document management for the current claim, identified by its Steta id and
            // TipObjekta.Steta.
            FormDokument forma = new FormDokument(true, false, (int)dvrStete["Steta"], TipObjekta.Steta);
            forma.ShowDialog(this);
        }
        private void Pretraga()
        {
            // The toolbar has already toggled the button, so its new Pushed state decides whether
            // the search strip is shown.
            findToolStrip1.Visible = toolBarButton6.Pushed;
        }
        private void PostavljanjeFiltera()
        {
            if (fFilter.ShowDialog(this) == DialogResult.OK)
            {
                filter = fFilter.filter;
                // Pushing Filtriranje here makes a newly accepted filter take effect at once.
                toolBarButton9.Pushed = true;
                SetovanjeFiltera();
            }
        }
        private void Izbor()
        {
            BindingManagerBase x = BindingContext[dataGrid1.DataSource, dataGrid1.DataMember];
            rezultat = (DataRowView)x.Current;
            // Setting DialogResult on a modal form closes it and returns OK to the caller.
            DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// One generator, seeded once, is shared by every form instance and every izmisliStetu
        /// call.
        /// </summary>
        private static Random random = new Random();
        /// <summary>
        /// The result must not appear in alStete; the chosen value is also added to alStete. Every
        /// call draws from one generator, seeded once, and on a collision it recurses.
        /// </summary>
        public int izmisliStetu(ArrayList alStete)
        {
            // Next() returns a non-negative int. Values are compared as text, so boxed ints and
            // other entries in the list match on equal digits.
            int broj = random.Next();
            for (int i = 0; i < alStete.Count; i++)
            {
                if (broj.ToString() == alStete[i].ToString())
                {
                    return izmisliStetu(alStete);
                }
            }
            alStete.Add(broj);
            return broj;
        }

        // FUNKCIJA ZA VRACANJE VODECE SIFRE NBS
        public static string vratiGrupuOsiguranja(string sifraNBS)
        {
            // Climbs the parent chain of an insurance type by its NBS code. The query returns the
            // parent's code and x=1 if that parent has a parent of its own. Example: C under B
            // under A gives: C has parent B, B has a parent, so recurse with B; B's parent A has
            // none, so A is returned. A code with no parent, or an unknown code, is returned
            // unchanged. A null input is queried as "" and returned as null.
            string upit = "SELECT o2.SifraNBS, (CASE WHEN o2.Nad_Osiguranje IS NOT NULL THEN 1 ELSE 0 END) AS x FROM o_osiguranje o1, o_osiguranje o2 WHERE o1.Nad_osiguranje = o2.Osiguranje AND o1.SifraNBS = '" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(sifraNBS ?? "") + "'";
            DataTable dt = DBPersistance.DbSelect.Select(upit, "");

            if (dt.Rows.Count == 0)
            {
                return sifraNBS;
            }
            else if (dt.Rows[0]["x"].ToString() == "1")
            {
                return vratiGrupuOsiguranja(dt.Rows[0]["SifraNBS"].ToString());
            }
            else
            {
                return dt.Rows[0]["SifraNBS"].ToString();
            }
        }

        /// <summary>
        /// Builds the claims book for a year. The dialog picks the year, an optional tariff and
        /// whether to list reactivated claims. Either a preview is shown, or three unions are run:
        /// claims, settlement sums and status dates. Each covers period 0 (carried over) and period
        /// 1 (the year itself). The result gains subtotal rows and is rendered with XSLT.
        /// </summary>
        private void StampaKnjigeSteta()
        {
            FormKnjigaSteta forma = new FormKnjigaSteta();
            if (forma.ShowDialog(this) != DialogResult.OK) return;
            string sSQL1 = "";
            string sSQL2 = "";
            string sSQL3 = "";

            DataSet ds = new DataSet("Rezultat");

            // Selecting constants gives a table with typed Period and Naziv columns. The row is
            // cleared so the table holds only the period rows added below.
            DataTable period = DBPersistance.DbSelect.Select("SELECT 0 AS Period, '' AS Naziv", "Period");
            period.Rows.Clear();

            ds.Tables.Add(period);

            int godina = int.Parse(forma.numericUpDown1.Value.ToString());

            if (forma.pregledKnjigeSteta)
            {
                FormKnjigaStetaPregled f = new FormKnjigaStetaPregled();
                string upit = "";
                if (forma.tarifa != "")
                {
                    upit = SQLUpiti.Stete.KnjigaStetaPregled(godina, forma.tarifa);
                    f.sveTarife = false;
                }
                else
                {
                    upit = SQLUpiti.Stete.KnjigaStetaPregled(godina);
                    f.sveTarife = true;
                }
                DataTable pregled = DBPersistance.DbSelect.Select(upit, "Podaci");
                f.podaciZaPregled = pregled;
                f.ShowDialog();
                // After the preview closes, the method runs again, so the options dialog reopens.
                // The cycle ends when that dialog is cancelled.
                StampaKnjigeSteta();
            }
            else
            {
                string datumOd = "'" + godina + "-01-01'";
                string datumDo = "'" + godina + "-12-31'";
                string datumOdPret = "'" + (godina - 1) + "-12-31'";

                // i is both the Period key and the index of its row in the period table. The label
                // added here is placed into the SQL as the NazivPerioda literal.
                for (int i = 0; i < 2; i++)
                {
                    period.Rows.Add(i, i == 0 ? "Preneto iz prethodnog perioda na dan 31.12." + (godina - 1) + "." : "Redovne štete u " + godina + ". godini");
                    string uniteSpaja = (i == 0 ? "" : " UNION DISTINCT ");
                    // A C# bool becomes "True" or "False", which MySQL reads as a boolean literal.
                    string sQuery1 = "S.Reaktiviran = " + forma.checkBox1.Checked;
                    if (forma.tarifa != "") sQuery1 = sQuery1 + " AND S.Osiguranje = " + forma.tarifa;
                    // Period 0 takes claims listed on a document issued on the last day of the
                    // previous year. Period 1 takes claims reactivated in the year when the
                    // checkbox is set, and otherwise claims reported within the year.
                    if (i == 0) sQuery1 = sQuery1 + " AND S.Steta IN (SELECT DISTINCT DS.Steta FROM o_Dokument D, o_DokumentStavka DS WHERE D.Dokument = DS.Dokument AND D.DatumIzdavanja = " + datumOdPret + ")";
                    else if (forma.checkBox1.Checked) sQuery1 += " AND YEAR(S.DatumReaktivacije) = " + godina;
                    else sQuery1 = sQuery1 + " AND S.DatumPrijave >= " + datumOd + " AND S.DatumPrijave <= " + datumDo;

                    // Each date after the chosen year becomes NULL, because "(X = null)" evaluates
                    // to NULL in SQL. The reactivation suffix is added only when the claim was
                    // reported in another year. PERIODOSIGURANJA is an empty 50-character column
                    // filled later in C#.
                    sSQL1 = sSQL1 + uniteSpaja + "SELECT " + i
                    + " AS Period,'" + period.Rows[i].ItemArray[1].ToString() + "' AS NazivPerioda, O.SifraNBS,S.Steta,O.Osiguranje,"
                    + "(CASE WHEN (S.Reaktiviran = True AND YEAR(S.Datumprijave) != " + godina + ") THEN "
                    + "CAST(CONCAT_WS(' ',CONCAT_WS('',O.OznakaStete,S.Slovo),S.Broj,'/',S.Godina,'/',RIGHT(YEAR(S.DatumReaktivacije),2))AS CHAR) "
                    + "ELSE "
                    + "CAST(CONCAT_WS(' ',CONCAT_WS('',O.OznakaStete,S.Slovo),S.Broj,'/',S.Godina)AS CHAR) "
                    + "END)AS Broj,"
                    + "P.Broj AS pBroj,"
                    + "CAST(GROUP_CONCAT(DISTINCT PAOS.Naziv SEPARATOR '\n') AS CHAR)AS Osiguranici,"
                    + "O.Naziv AS VrstaOsiguranja,"
                    + "V.Oznaka AS Valuta,"
                    + "S.DatumPrijave,S.DatumStete,S.DatumPodnosenja,"
                    + "(CASE WHEN (YEAR(S.DatumIsplate) > " + godina + ") THEN (S.DatumIsplate = null) ELSE S.DatumIsplate END) AS DatumIsplate,"
                    + "(CASE WHEN (YEAR(S.DatumKompletiranja) > " + godina + ") THEN (S.DatumKompletiranja = null) ELSE S.DatumKompletiranja END) AS DatumKompletiranja,"
                    + "TRIM(CAST('' AS CHAR (50))) AS PERIODOSIGURANJA,"
                    + "CAST(GROUP_CONCAT(DISTINCT US.Naziv SEPARATOR '\n') AS CHAR)AS Uzrok,"
                    + "VS.Naziv AS vsNaziv,"
                    + "CONCAT(PA.Naziv,'\n',PA.Adresa)AS Korisnik "
                    + "FROM "
                    + "o_Osiguranje O, o_Osiguranici OS, "
                    + "Partner PA, Partner PAOS, o_Valuta V, o_Polisa P, o_Steta S LEFT JOIN o_VrstaStete VS ON S.Vrsta = VS.Vrsta "
                    + "LEFT JOIN o_StetaUzroci SU ON S.Steta = SU.Steta "
                    + "LEFT JOIN o_UzrokStete US ON SU.UzrokStete = US.UzrokStete "
                    + "WHERE "
                    + "S.Partner = PA.Partner AND "
                    + "S.Valuta = V.Valuta AND "
                    + "S.Osiguranje = O.Osiguranje AND "
                    + "S.Polisa = P.Polisa AND "
                    + "P.Polisa = OS.Polisa AND OS.Partner = PAOS.Partner  AND "
                    + sQuery1 + " GROUP BY S.Steta";

                    // Per claim, the calculation sums in settlement currency and converted with
                    // Kurs, plus the latest settlement date. This selects from o_Steta with the
                    // same condition but only LEFT JOINs, so every claim from the first query has
                    // a row here.
                    sSQL2 = sSQL2 + uniteSpaja + "SELECT S.Steta,SUM(OB.ObrIsplata) AS Iznos,SUM(OB.ObrIsplata * OB.Kurs) AS IznosDin,"
                    + "(CASE WHEN (YEAR(MAX(L.Datum)) > + " + godina + " ) THEN (MAX(L.Datum) = null)  ELSE MAX(L.Datum) END) AS DatumLikvidacije,"
                    + "CAST(GROUP_CONCAT(DISTINCT L.Regres SEPARATOR '\n') AS CHAR)AS Regres,"
                    + "CONCAT('Broj likvidacija: ',COUNT(L.Likvidacija))AS Napomena "
                    + "FROM o_Steta S LEFT JOIN o_Likvidacija L ON S.Steta = L.Steta "
                    + "LEFT JOIN o_Obracun OB ON L.Likvidacija = OB.Likvidacija WHERE " 
                    + sQuery1 + " GROUP BY S.Steta";

                    // One row per claim with the history date of each of status codes 1 to 4. A
                    // missing status gives NULL.
                    sSQL3 = sSQL3 + uniteSpaja + "SELECT S.Steta,"
                    + "(CASE WHEN (YEAR(IST1.Datum) > + " + godina + ") THEN (IST1.Datum = null) ELSE IST1.Datum END) AS DatumS1,"
                    + "(CASE WHEN (YEAR(IST2.Datum) > " + godina + ") THEN (IST2.datum = null) ELSE IST2.Datum END) AS DatumS2,"
                    + "(CASE WHEN (YEAR(IST3.Datum) > " + godina + ") THEN (IST3.Datum = null) ELSE IST3.Datum END) AS DatumS3,"
                    + "(CASE WHEN (YEAR(IST4.Datum) > " + godina + ") THEN (IST4.Datum = null) ELSE IST4.Datum END) AS DatumS4 "
                    + "FROM o_Steta S "
                    + "LEFT JOIN o_IstorijaStatusa IST1 ON S.Steta = IST1.Steta AND IST1.Status = 1 "
                    + "LEFT JOIN o_IstorijaStatusa IST2 ON S.Steta = IST2.Steta AND IST2.Status = 2 "
                    + "LEFT JOIN o_IstorijaStatusa IST3 ON S.Steta = IST3.Steta AND IST3.Status = 3 "
                    + "LEFT JOIN o_IstorijaStatusa IST4 ON S.Steta = IST4.Steta AND IST4.Status = 4 WHERE "
                    + sQuery1;
                }

                // A trailing ORDER BY after the UNIONs sorts the combined result.
                sSQL1 += " ORDER BY SifraNBS,Osiguranje,Period,DatumPrijave,Broj";

                DataTable tabStete = DBPersistance.DbSelect.Select(sSQL1, "Stete");

                // For each claim, Korisnik is replaced by the injured party's name and address
                // when there is one, and the policy period is written as "start - end". A missing
                // end becomes "nepoznato". Any database failure in these lookups ends the whole
                // report without output.
                if (tabStete.Rows.Count > 0)
                {
                    foreach (DataRow r0 in tabStete.Rows)
                    {
                        if (r0.RowState == DataRowState.Deleted) continue;

                        int steta = (int)r0["Steta"];

                        string ostecenikOpis = "";
                        if (!nadjiOstecenikaZaStampu(steta, ref ostecenikOpis))
                        {
                            return;
                        }
                        if (ostecenikOpis.Length > 0)
                        {
                            r0.BeginEdit();
                            r0["Korisnik"] = ostecenikOpis;
                            r0.EndEdit();
                        }

                        string datumPoc = "";
                        string datumKraj = "";
                        if (!nadjiPeriodOsiguranjaZaStampu(steta, ref datumPoc, ref datumKraj))
                        {
                            return;
                        }
                        string perOsiguranja = "";
                        if (datumPoc.Length > 0)
                        {
                            perOsiguranja += datumPoc;
                        }
                        else
                        {
                            perOsiguranja += "nepoznato";
                        }
                            perOsiguranja += " - ";
                        if (datumKraj.Length > 0)
                        {
                            perOsiguranja += datumKraj;
                        }
                        else
                        {
                            perOsiguranja += "nepoznato";
                        }
                        r0.BeginEdit();
                        r0["PERIODOSIGURANJA"] = perOsiguranja;
                        r0.EndEdit();
                    }
                }

                ds.Tables.Add(tabStete);

                DataView dv = new DataView(tabStete, "Period = 0", "", DataViewRowState.CurrentRows);
                // When no carried-over claims exist, the period-0 row, always at index 0, is
                // removed so that period is left out of the report.
                if (!(dv.Count > 0)) period.Rows.RemoveAt(0);

                // GetChildRows below needs this relation to collect each period's claims. It is
                // removed again before rendering.
                DataRelation pstRel = ds.Relations.Add("Period - Šteta", period.Columns["Period"], tabStete.Columns["Period"]);
                pstRel.Nested = true;

                DataTable tabLikvidacije = DBPersistance.DbSelect.Select(sSQL2, "Likvidacija");
                ds.Tables.Add(tabLikvidacije);

                // Nests each claim's settlement sums under it. The [0] lookups below rely on every
                // claim having exactly one row here.
                DataRelation lstRel = ds.Relations.Add("Šteta - Likvidacija", tabStete.Columns["Steta"], tabLikvidacije.Columns["Steta"]);
                lstRel.Nested = true;

                // Collects every real claim id across all periods, so the ids that izmisliStetu
                // generates for summary rows never clash with them.
                ArrayList spisakStetaID = new ArrayList();

                // Sums per top-level group across all periods. It is read only when the last
                // period adds its group totals.
                Dictionary<string, double> mapaTarifeIznosa = new Dictionary<string, double>();

                for (int i = 0; i < ds.Tables["Period"].Rows.Count; i++)
                {
                    if (ds.Tables["Period"].Rows[i].GetChildRows("Period - Šteta").Length > 0)
                    {
                        // spisakNBS and spisakIznosa are parallel lists: each distinct NBS code in
                        // this period and its summed IznosDin. spisakVodecih holds the distinct
                        // top-level codes and spisakIznosaVodecih their sums.
                        ArrayList listaStetaID = new ArrayList();
                        ArrayList spisakNBS = new ArrayList();
                        ArrayList spisakIznosa = new ArrayList();
                        ArrayList spisakVodecih = new ArrayList();
                        ArrayList spisakIznosaVodecih = new ArrayList();

                        DataRow[] steteRed = ds.Tables["Period"].Rows[i].GetChildRows("Period - Šteta");
                        for (int j = 0; j < steteRed.Length; j++)
                        {
                            bool postoji = false;
                            for (int i1 = 0; i1 < listaStetaID.Count; i1++)
                            {
                                if (listaStetaID[i1].ToString() == steteRed[j]["Steta"].ToString()) postoji = true;
                            }
                            if (!postoji)
                            {
                                listaStetaID.Add(int.Parse(steteRed[j]["Steta"].ToString()));
                                spisakStetaID.Add(int.Parse(steteRed[j]["Steta"].ToString()));
                            }
                            postoji = false;
                            // Adds the claim's IznosDin to its code's running sum. Example: two
                            // claims of code "01" with 100 and 50 give 150. A value that fails to
                            // parse, such as NULL for a claim with no calculation, is skipped, or
                            // starts the code at 0.
                            for (int i1 = 0; i1 < spisakNBS.Count; i1++)
                            {
                                if (spisakNBS[i1].ToString() == steteRed[j]["SifraNBS"].ToString())
                                {
                                    DataRow r = steteRed[j].GetChildRows("Šteta - Likvidacija")[0];
                                    DataRowView rv = r.Table.DefaultView[r.Table.Rows.IndexOf(r)];
                                    try
                                    {
                                        spisakIznosa[i1] = double.Parse(spisakIznosa[i1].ToString()) + double.Parse(rv["IznosDin"].ToString());
                                    }
                                    catch
                                    {
                                    }
                                    postoji = true;
                                }
                            }
                            if (!postoji)
                            {
                                DataRow r = steteRed[j].GetChildRows("Šteta - Likvidacija")[0];
                                DataRowView rv = r.Table.DefaultView[r.Table.Rows.IndexOf(r)];
                                spisakNBS.Add(steteRed[j]["SifraNBS"].ToString());
                                try
                                {
                                    spisakIznosa.Add(double.Parse(rv["IznosDin"].ToString()));
                                }
                                catch
                                {
                                    spisakIznosa.Add(0.00);
                                }
                            }
                            // The top-level codes are recomputed for every code after each claim.
                            // Contains keeps the list unique.
                            for (int j1 = 0; j1 < spisakNBS.Count; j1++)
                            {
                                string vodeca = vratiGrupuOsiguranja(spisakNBS[j1].ToString());
                                if (!spisakVodecih.Contains(vodeca)) spisakVodecih.Add(vodeca);
                            }
                        }
                        // A code counts toward a top-level group when its text starts with that
                        // group's code. The first amount for a slot throws on indexing, and the
                        // catch appends it. Later amounts add to that slot.
                        for (int j1 = 0; j1 < spisakVodecih.Count; j1++)
                        {
                            for (int j = 0; j < spisakNBS.Count; j++)
                            {
                                if (spisakNBS[j].ToString().StartsWith(spisakVodecih[j1].ToString()))
                                {
                                    try
                                    {
                                        spisakIznosaVodecih[j1] = double.Parse(spisakIznosaVodecih[j1].ToString()) + double.Parse(spisakIznosa[j].ToString());
                                    }
                                    catch
                                    {
                                        spisakIznosaVodecih.Add(double.Parse(spisakIznosa[j].ToString()));
                                    }
                                }
                            }
                        }

                        // Summary rows go in through the tables' default views, so they become
                        // ordinary rows of the same tables and sit among the claims in the report.
                        DataView stViewStete = ds.Tables["Stete"].DefaultView;
                        DataView stViewLikvidacije = ds.Tables["Likvidacija"].DefaultView;

                        for (int j = 0; j < spisakNBS.Count; j++)
                        {
                            // One subtotal row per NBS code: Broj "UKUPNO", a generated Steta id,
                            // and a matching settlement row that carries the sum in IznosDin
                            // through that id.
                            DataRowView stRed = stViewStete.AddNew();
                            stRed.BeginEdit();
                            stRed["Period"] = ds.Tables["Period"].Rows[i]["Period"].ToString();
                            stRed["Steta"] = izmisliStetu(spisakStetaID);
                            stRed["SifraNBS"] = spisakNBS[j].ToString();
                            stRed["Valuta"] = "Din";
                            stRed["Broj"] = "UKUPNO";
                            stRed.EndEdit();

                            DataRowView lstRed = stViewLikvidacije.AddNew();
                            lstRed.BeginEdit();
                            lstRed["Steta"] = (int)stRed["Steta"];
                            lstRed["IznosDin"] = spisakIznosa[j].ToString();
                            lstRed.EndEdit();

                            // The same code sum is also added to its top-level group's total in
                            // mapaTarifeIznosa, so the map accumulates over every period.
                            if (mapaTarifeIznosa.ContainsKey(vratiGrupuOsiguranja(spisakNBS[j].ToString())))
                            {
                                mapaTarifeIznosa[vratiGrupuOsiguranja(spisakNBS[j].ToString())] += double.Parse(spisakIznosa[j].ToString());
                            }
                            else mapaTarifeIznosa.Add(vratiGrupuOsiguranja(spisakNBS[j].ToString()), double.Parse(spisakIznosa[j].ToString()));
                        }
                        // Only the last period gets the group rows. Their SifraNBS is the group
                        // code plus "g", and their amount is the total over all periods from
                        // mapaTarifeIznosa, or "0.00" when missing.
                        if (i == ds.Tables["Period"].Rows.Count - 1)
                        {
                            for (int j = 0; j < spisakVodecih.Count; j++)
                            {
                                DataRowView stRed = stViewStete.AddNew();
                                stRed.BeginEdit();
                                stRed["Period"] = ds.Tables["Period"].Rows[i]["Period"].ToString();
                                stRed["Steta"] = izmisliStetu(spisakStetaID);
                                stRed["SifraNBS"] = spisakVodecih[j].ToString() + "g";
                                stRed["Valuta"] = "Din";
                                stRed["Broj"] = "UKUPNO";
                                stRed.EndEdit();

                                DataRowView lstRed = stViewLikvidacije.AddNew();
                                lstRed.BeginEdit();
                                lstRed["Steta"] = (int)stRed["Steta"];
                                if(mapaTarifeIznosa.ContainsKey(spisakVodecih[j].ToString())) lstRed["IznosDin"] = mapaTarifeIznosa[spisakVodecih[j].ToString()].ToString(); else lstRed["IznosDin"] = "0.00";
                                lstRed.EndEdit();
                            }
                        }

                        // A grand-total row for the period, with SifraNBS "UKUPNO". Its amount is
                        // the sum of this period's top-level group sums.
                        DataRowView stUkRed = stViewStete.AddNew();
                        stUkRed.BeginEdit();
                        stUkRed["Period"] = ds.Tables["Period"].Rows[i]["Period"].ToString();
                        stUkRed["Steta"] = izmisliStetu(spisakStetaID);
                        stUkRed["SifraNBS"] = "UKUPNO";
                        stUkRed["Valuta"] = "Din";
                        stUkRed["Broj"] = "UKUPNO";
                        stUkRed.EndEdit();

                        DataRowView lstUkRed = stViewLikvidacije.AddNew();
                        lstUkRed.BeginEdit();
                        lstUkRed["Steta"] = (int)stUkRed["Steta"];
                        lstUkRed["IznosDin"] = "0,00";
                        for (int j = 0; j < spisakVodecih.Count; j++)
                        {
                            lstUkRed["IznosDin"] = double.Parse(lstUkRed["IznosDin"].ToString()) + double.Parse(spisakIznosaVodecih[j].ToString());
                        }
                        lstUkRed.EndEdit();
                    }
                }

                // From here on, claim rows are no longer nested under period rows in the DataSet.
                // Each row still carries its Period column.
                ds.Relations.Remove(pstRel);

                DataTable tabStatusi = DBPersistance.DbSelect.Select(sSQL3, "Statusi");
                ds.Tables.Add(tabStatusi);

                // Nests each claim's status dates under it for the stylesheet.
                DataRelation stsRel = ds.Relations.Add("Šteta - Statusi", tabStete.Columns["Steta"], tabStatusi.Columns["Steta"]);
                stsRel.Nested = true;

                XsltReport report = new XsltReport();
                report.AddParameter("Naslov", forma.tarifaNaziv + "  -  " + godina + ". godina");
                report.AddParameter("Reaktivirane", forma.checkBox1.Checked ? "REAKTIVIRANIH  " : "");
                // With no tariff chosen, the all-tariff template is used. Both templates write the
                // same output file.
                if (forma.tarifa == "") report.CreateReport(ds, "sabloni\\KnjigaStetaSve.xsl", "izvestaji\\KnjigaSteta.xml");
                else report.CreateReport(ds, "sabloni\\KnjigaSteta.xsl", "izvestaji\\KnjigaSteta.xml");
            }
        }

        /// <summary>
        /// Loads the current claim with its policy, partner and causes (joined with ", "), adds the
        /// partner's full address and the O_Sediste parameter, and renders the claim report. It
        /// reads Rows[0], so it expects the claim to still exist.
        /// </summary>
        private void StampaPrijave()
        {
            BindingManagerBase x = BindingContext[dataGrid1.DataSource, dataGrid1.DataMember];
            DataRowView dvrStete = (DataRowView)x.Current;
            DataSet ds = new DataSet("Rezultat");
            DataTable dt = DBPersistance.DbSelect.Select(
                "SELECT S.*," +
                "CAST(CONCAT_WS(' ',CONCAT_WS('',O.OznakaStete,S.Slovo),S.Broj,'/',S.Godina)AS CHAR)AS BrojStete," +
                "P.Broj AS BrojPolise,"
                + "CONCAT(DATE_FORMAT(P.DatumPocetka,'%d.%m.%Y'),' do ',DATE_FORMAT(P.DatumZavrsetka,'%d.%m.%Y'))AS PeriodPolise,"
                + "PO.Naziv AS OsiguranjeNaziv,PO.SifraNBS,"
                + "P.UkupnaSumaOsiguranja,"
                + "PA.PIB AS PartnerPIB,"
                + "IF(PA.DaLiFLice = 0,'PIB','JMBG') AS DaLiFLice,"
                + "PA.Naziv AS PartnerNaziv,"
                + "PA.Grad AS PartnerGrad,"
                + "CAST(GROUP_CONCAT(US.Naziv SEPARATOR ', ')AS CHAR)AS UzrociStete"
                + " FROM "
                + "o_Osiguranje O,o_Osiguranje PO,Partner PA,o_Polisa P,o_Steta S "
                + "LEFT JOIN o_StetaUzroci SU ON S.Steta = SU.Steta "
                + "LEFT JOIN o_UzrokStete US ON SU.UzrokStete = US.UzrokStete "
                + "WHERE S.Partner = PA.Partner AND S.Osiguranje = O.Osiguranje AND S.Polisa = P.Polisa "
                + "AND P.Osiguranje = PO.Osiguranje AND S.Steta = " + dvrStete["Steta"] + " GROUP BY S.Steta", "Steta");
            ds.Tables.Add(dt);
            XsltReport report = new XsltReport();
            report.AddParameter("PartnerAdresa", Grad.PunaAdresa(dt.Rows[0]["PartnerGrad"]));
            Parametar param = new Parametar();
            param.Load("O_Sediste");
            report.AddParameter("Sediste", param.GetValue("Vrednost").ToString());
            report.CreateReport(ds, "sabloni\\PrijavaStete.xsl", "izvestaji\\PrijavaStete.xml");
        }

        /// <summary>
        /// Dispatches the settlement toolbar. At most one check matches each click.
        /// </summary>
        private void toolBar2_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
        {
            if (e.Button.Equals(toolBarButton17)) ManLikvid(false, false);
            if (e.Button.Equals(toolBarButton18)) ManLikvid(true, true);
            if (e.Button.Equals(toolBarButton19)) ManLikvid(true, false);
            if (e.Button.Equals(toolBarButton20)) BrisLikvid();
            if (e.Button.Equals(toolBarButton29)) StampaRegistraLikvidacija();
            if (e.Button.Equals(toolBarButton30)) StampaLikvidacije();
            if (e.Button.Equals(toolBarButton21)) zapamtiDok();
        }
        /// <summary>
        /// Splits the displayed Broj to query the claim by number and year. "ABK 12 / 20" splits on
        /// '/' into "ABK 12 " and " 20", so godina is "20". The first part splits on ' ' into
        /// "ABK", "12" and "", so the number is "12". A reactivation suffix only adds a third '/'
        /// part, which is ignored.
        /// </summary>
        private void ManLikvid(bool izmena, bool pregled)
        {
            BindingManagerBase x = BindingContext[dataGrid1.DataSource, dataGrid1.DataMember];
            DataRowView dvrStete = (DataRowView)x.Current;
            string broj = dvrStete["Broj"].ToString();
            string[] polje = broj.Split('/');
            string godina = polje[1].Trim();
            string polje1 = polje[0];
            polje = polje1.Split(' ');
            string brojUgovora = polje[1];
            // Reads the policy's total sum, divided by T_Kurs when T_Devizna is 0, together with
            // the currencies and the claim amount. The result is passed to the edit form.
            string sqlStr2 = "SELECT (CASE WHEN p.T_Devizna = 0 THEN p.UkupnaSumaOsiguranja/p.T_Kurs ELSE p.UkupnaSumaOsiguranja END) AS UkupnaSumaOsiguranja, p.UkupnaSumaOsiguranja AS USOIsplata, (CASE WHEN p.T_Devizna IS NULL THEN p.Valuta ELSE p.T_Valuta END) AS ObrValuta, (CASE WHEN p.T_Devizna = 1 THEN p.T_Valuta ELSE p.Valuta END) AS Valuta, s.Iznos AS Steta, s.Valuta AS SteValuta FROM o_polisa p, o_steta s WHERE p.Broj = '" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(dvrStete["pBroj"].ToString()) + "' AND s.Polisa = p.Polisa AND s.Broj = " + brojUgovora + " AND s.Godina = " + godina;
            DataTable maxSumaZaLikv = DBPersistance.DbSelect.Select(sqlStr2, "");
            DataRowView dvrObracuniL = null;
            int idx = 0;
            if (izmena)
            {
                // When dataGrid2 has no current row, reading Current throws and the method returns
                // without opening a form.
                try
                {
                    BindingManagerBase y = BindingContext[dataGrid2.DataSource, dataGrid2.DataMember];
                    dvrObracuniL = (DataRowView)y.Current;
                    idx = (int)dvrObracuniL["Likvidacija"];
                }
                catch { return; }
            }
            FormLikvidacijaEdit forma = new FormLikvidacijaEdit(izmena, pregled, idx, dvrStete, maxSumaZaLikv);
            if (forma.ShowDialog() == DialogResult.OK)
            {
                // A new settlement goes into the full table through its default view. It shows in
                // dataGrid2 because its Steta matches the filter of the current claim.
                if (!izmena) dvrObracuniL = tabObracuni.DefaultView.AddNew();
                dvrObracuniL.BeginEdit();
                dvrObracuniL["Likvidacija"] = forma.likvidacija.GetValue("Likvidacija");
                dvrObracuniL["Steta"] = forma.likvidacija.GetValue("Steta");
                dvrObracuniL["Broj"] = forma.likvidacija.GetValue("Broj");
                dvrObracuniL["Datum"] = forma.likvidacija.GetValue("Datum");
                dvrObracuniL["TekstLikvidacije1"] = forma.likvidacija.GetValue("TekstLikvidacije1");
                dvrObracuniL["TekstLikvidacije2"] = forma.likvidacija.GetValue("TekstLikvidacije2");
                // The totals are parsed from the form's total labels, not read from the saved
                // record.
                dvrObracuniL["Iznos"] = double.Parse(forma.lblUkupno.Text);
                dvrObracuniL["ObrIznos"] = double.Parse(forma.lblUkupnoObr.Text);
                dvrObracuniL["Valuta"] = forma.cmbValuta.Text;
                dvrObracuniL["ObrValuta"] = forma.cmbValutaObr.Text;
                dvrObracuniL.EndEdit();
                if (!izmena) Selekcija.DataGrid(dataGrid2, dvrObracuniL, "Likvidacija");
                SetovanjeDugmica();
            }
        }
        /// <summary>
        /// Deletes every calculation of the settlement and then the settlement itself in one
        /// transaction. Any failed Delete or any exception rolls back, shows the error and returns.
        /// The local row is removed only after the commit, so the grid never loses a row the
        /// database still holds.
        /// </summary>
        private void BrisLikvid()
        {
            BindingManagerBase x = BindingContext[dataGrid2.DataSource, dataGrid2.DataMember];
            DataRowView dvrObracuniL;
            try
            {
                dvrObracuniL = (DataRowView)x.Current;
            }
            catch { return; }
            if (MessageBox.Show("Dali stvarno želite da izvršite brisanje izabranog obračuna naknade / odluke o likvidaciji?", "Brisanje", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
            Likvidacija l = new Likvidacija();
            l.SetValue("Likvidacija", dvrObracuniL["Likvidacija"]);
            Obracun o = new Obracun();
            // The calculation list is read before the transaction starts. One Obracun object is
            // reused by changing its key for each row.
            DataTable obracuni = o.ObracunNaOsnovuLikvidacije((int)l.GetValue("Likvidacija"));
            try
            {
                DBPersistance.DbConnection.BeginTransaction();
                foreach (DataRow r in obracuni.Rows)
                {
                    o.SetValue("Obracun", r["Obracun"]);
                    if (!o.Delete())
                    {
                        DBPersistance.DbConnection.RollbackTransaction();
                        MessageBox.Show("Neuspešno brisanje likvidacije iz baze!\n", "Greška");
                        return;
                    }
                }
                if (!l.Delete())
                {
                    DBPersistance.DbConnection.RollbackTransaction();
                    MessageBox.Show("Neuspešno brisanje likvidacije iz baze!\n", "Greška");
                    return;
                }
            }
            catch
            {
                DBPersistance.DbConnection.RollbackTransaction();
                MessageBox.Show("Neuspešno brisanje likvidacije iz baze!\n", "Greška");
                return;
            }
            DBPersistance.DbConnection.CommitTransaction();
            dvrObracuniL.Delete();
            dataGrid2.Focus();
        }
        private void StampaRegistraLikvidacija()
        {
            DataSet ds = new DataSet("Rezultat");
            // Copied because a DataTable can belong to only one DataSet. The register holds the
            // settlements of all claims, not only the current one.
            ds.Tables.Add(tabObracuni.Copy());
            XsltReport report = new XsltReport();
            report.AddParameter("Datum", DateTime.Today.ToLongDateString());
            report.CreateReport(ds, "reports\\RegistarLikvidacijaSteta.xml", "izvestaji\\RegistarLikvidacijaSteta.xml");
        }
        private void StampaLikvidacije()
        {
            stampanjeObracuna("");
        }
        /// <summary>
        /// Public. oznakaObracun is optional: empty leaves ObracunLikvidacija empty, and "OB-1"
        /// gives "po obračunu OB-1". The raw value is always passed as OznakaObracun.
        /// </summary>
        public void stampanjeObracuna(string oznakaObracun)
        {
            DataRowView dvrObracuniL;
            try
            {
                BindingManagerBase y = BindingContext[dataGrid2.DataSource, dataGrid2.DataMember];
                dvrObracuniL = (DataRowView)y.Current;
            }
            catch { return; }
            DataSet ds = new DataSet("Rezultat");
            // One row for the settlement, with its claim, policy, partner, injured party, causes
            // and conditions. OstecenikGrad is -1 when the claim has no injured party.
            DataTable dt = DBPersistance.DbSelect.Select("SELECT L.*,S.DatumPrijave,S.DatumStete,S.Iznos,CAST(GROUP_CONCAT(DISTINCT US.Naziv SEPARATOR ', ')AS CHAR)AS Uzrok,"
                + " P.POLISA, S.OSTECENIK, S.KURS, PA.PARTNER, V.VALUTA, V.LOKALNA, CAST(GROUP_CONCAT(DISTINCT UO.Tekst SEPARATOR ', ')AS CHAR)AS UslovOsiguranja, "
                + " CAST(CONCAT_WS(' ',CONCAT_WS('',O.OznakaStete,S.Slovo),S.Broj,'/',S.Godina)AS CHAR)AS BrojStete,P.Broj AS BrojPolise,V.Oznaka,"
                + " PA.PIB AS PartnerPIB,IF(PA.DaLiFLice = 0,'PIB','JMBG') AS DaLiFLice, PA.Naziv AS PartnerNaziv,PA.Adresa AS PartnerAdresa,"
                + " (CASE WHEN PA1.Naziv IS NULL THEN '' ELSE PA1.Naziv END) AS OstecenikNaziv,(CASE WHEN PA1.Adresa IS NULL THEN '' ELSE PA1.Adresa END) AS OstecenikAdresa,"
                + " PA.Grad AS PartnerGrad,(CASE WHEN S.Ostecenik IS NULL THEN -1 ELSE PA1.Grad END) AS OstecenikGrad "
                + " FROM o_Likvidacija L INNER JOIN o_Steta S ON L.Steta = S.Steta INNER JOIN Partner PA ON S.Partner = PA.Partner "
                + " INNER JOIN o_Osiguranje O ON S.Osiguranje = O.Osiguranje INNER JOIN o_Valuta V ON S.Valuta = V.Valuta "
                + " INNER JOIN o_Polisa P ON S.Polisa = P.Polisa INNER JOIN o_Osiguranje PO ON P.Osiguranje = PO.Osiguranje"
                + " LEFT JOIN o_StetaUzroci SU ON L.Steta = SU.Steta LEFT JOIN o_UzrokStete US ON SU.UzrokStete = US.UzrokStete "
                + " LEFT JOIN o_LikvidacijaUslovi LU ON L.Likvidacija = LU.Likvidacija LEFT JOIN o_UslovOsiguranja UO ON LU.UslovOsiguranja = UO.UslovOsiguranja"
                + " LEFT JOIN Partner PA1 ON S.Ostecenik = PA1.Partner WHERE L.Likvidacija = " + dvrObracuniL["Likvidacija"] + " GROUP BY L.Likvidacija", "Likvidacija");
            ds.Tables.Add(dt);
            // Payout per currency, with the sum turned into trimmed text so the Razno helpers can
            // normalise it below.
            DataTable isplata = DBPersistance.DbSelect.Select("SELECT TRIM(CAST(SUM(o.Isplata) AS CHAR(25))) AS Isplata, SUM(o.Iznos) AS Iznos, v.Oznaka FROM o_Obracun o, o_Valuta v WHERE Likvidacija = " + dvrObracuniL["Likvidacija"] + " AND o.Valuta = v.Valuta GROUP BY v.Oznaka", "Isplata");
            DataTable obracun = DBPersistance.DbSelect.Select("SELECT o.Likvidacija, o.Suma, o.Iznos,  (CASE WHEN o.Amortizacija IS NULL THEN 0.00 ELSE o.Amortizacija END) AS Amortizacija, (CASE WHEN o.Spaseno IS NULL THEN 0.00 ELSE o.Spaseno END) AS Spaseno, (CASE WHEN o.Ostalo IS NULL THEN 0.00 ELSE o.Ostalo END) AS Ostalo, (CASE WHEN o.Fransiza IS NULL THEN 0.00 ELSE o.Fransiza END) AS Fransiza, (CASE WHEN o.Akontacija IS NULL THEN 0.00 ELSE o.Akontacija END) AS Akontacija, o.Isplata, o.ObrIsplata, o.Kurs, o.ObrSuma, o.ObrIznos, v1.Oznaka AS ObrOznaka, v2.Oznaka AS Oznaka FROM o_Obracun o, o_Valuta v1, o_Valuta v2 WHERE Likvidacija = " + dvrObracuniL["Likvidacija"] + " AND v1.Valuta = o.ObrValuta AND v2.Valuta = o.Valuta", "Obracun");

            // Osnov and TekstObracuna are the texts of all the settlement's calculations, joined
            // with no separator.
            DataTable osnov = DBPersistance.DbSelect.Select("SELECT osnov FROM o_obracun WHERE likvidacija = " + dvrObracuniL["Likvidacija"], "Osnov");
            string Osnov = "";
            foreach (DataRow rO in osnov.Rows)
                Osnov += rO["Osnov"].ToString();

            DataTable tekstObracuna = DBPersistance.DbSelect.Select("SELECT tekstobracuna FROM o_obracun WHERE likvidacija = " + dvrObracuniL["Likvidacija"], "TekstObracuna");
            string TekstObracuna = "";
            foreach (DataRow rTO in tekstObracuna.Rows)
                TekstObracuna += rTO["TekstObracuna"].ToString();

            BindingManagerBase x = BindingContext[dataGrid1.DataSource, dataGrid1.DataMember];
            DataRowView dvrStete = (DataRowView)x.Current;
            // The same Broj parsing as in ManLikvid, used to look up the claim amount and
            // currencies.
            string broj = dvrStete["Broj"].ToString();
            string[] polje = broj.Split('/');
            string godina = polje[1].Trim();
            string polje1 = polje[0];
            polje = polje1.Split(' ');
            string brojUgovora = polje[1];
            string sqlStr2 = "SELECT (CASE WHEN p.T_Devizna = 0 THEN p.UkupnaSumaOsiguranja/p.T_Kurs ELSE p.UkupnaSumaOsiguranja END) AS UkupnaSumaOsiguranja, (CASE WHEN p.T_Devizna IS NULL THEN p.Valuta ELSE p.T_Valuta END) AS ObrValuta, (CASE WHEN p.T_Devizna = 1 THEN p.T_Valuta ELSE p.Valuta END) AS Valuta, s.Iznos AS Steta, v.Oznaka AS SteValuta FROM o_polisa p, o_steta s, o_valuta v WHERE p.Broj = '" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(dvrStete["pBroj"].ToString()) + "' AND s.Polisa = p.Polisa AND s.Valuta = v.Valuta AND s.Broj = " + brojUgovora + " AND s.Godina = " + godina;
            DataTable maxSumaZaLikv = DBPersistance.DbSelect.Select(sqlStr2, "");

            bool trebaIsplata = true;

            // A fresh BindingContext gives the first row of isplata. A payout that rounds to 0 is
            // replaced by "Bez prava na nadoknadu" with no currency, and trebaIsplata turns off
            // the amount-in-words and its labels.
            BindingContext bcIsplata = new BindingContext();
            BindingManagerBase bmIsplata = bcIsplata[isplata];
            DataRowView rowIsplata = (DataRowView)bmIsplata.Current;
            DataRow rIsplata = rowIsplata.Row;
            rIsplata.BeginEdit();
            string tmpIsplata = rIsplata["Isplata"].ToString();
            tmpIsplata = Razno.usaglasiDecSeparator(tmpIsplata);
            tmpIsplata = Razno.pripremiStrKonvBroj(tmpIsplata);
            double isplata1 = double.Parse(tmpIsplata);
            isplata1 = Math.Round(isplata1, 2);
            if (isplata1 == 0)
            {
                tmpIsplata = "Bez prava na nadoknadu";
                trebaIsplata = false;
                rIsplata["Oznaka"] = "";
            }
            else
            {
                tmpIsplata = isplata1.ToString();
                tmpIsplata = Razno.usaglasiDecSeparator(tmpIsplata);
                tmpIsplata = Razno.konvertujBrojUnovac(tmpIsplata);
            }
            rIsplata["Isplata"] = tmpIsplata;
            rIsplata.EndEdit();

            BindingContext bcLikvidacije = new BindingContext();
            BindingManagerBase bmLikvidacije = bcLikvidacije[dt];
            DataRowView rowLikvidacije = (DataRowView)bmLikvidacije.Current;
            DataRow rLikvidacije = rowLikvidacije.Row;
            int korisnik = (int)rLikvidacije["PARTNER"];
            int ostecenik = 0;
            if (!(rLikvidacije["OSTECENIK"] == System.DBNull.Value))
                ostecenik = (int)rLikvidacije["OSTECENIK"];
            if (ostecenik > 0) korisnik = ostecenik;
            rLikvidacije.BeginEdit();
            // Iznos is overwritten with the claim amount from the lookup, and Oznaka takes the
            // currency of the first calculation row.
            rLikvidacije["Iznos"] = maxSumaZaLikv.Rows[0]["Steta"].ToString();
            rLikvidacije["Oznaka"] = obracun.Rows[0]["Oznaka"].ToString();
            // When there is an injured party, the address field gets "name, address" and the name
            // field becomes the heading. Name "X" with address "Y" gives OstecenikAdresa "X, Y"
            // and OstecenikNaziv "OŠTEĆENIK:".
            if ((rLikvidacije["OstecenikNaziv"].ToString()) != "")
            {
                rLikvidacije["OstecenikAdresa"] = rLikvidacije["OstecenikNaziv"].ToString() + ", " + rLikvidacije["OstecenikAdresa"].ToString();
                rLikvidacije["OstecenikNaziv"] = "OŠTEĆENIK:";
            }
            rLikvidacije.EndEdit();

            ds.Tables.Add(isplata);
            ds.Tables.Add(obracun);
            // Nests every calculation row under its settlement row for the stylesheet.
            DataRelation rel1 = ds.Relations.Add(dt.Columns["Likvidacija"], obracun.Columns["Likvidacija"]);
            rel1.Nested = true;

            XsltReport report = new XsltReport();
            report.AddParameter("PartnerAdresa", Grad.PunaAdresa(dt.Rows[0]["PartnerGrad"]));
            // Any exception from the address lookup for the injured party's city leaves the
            // parameter empty.
            try
            {
                report.AddParameter("OstecenikAdresa", Grad.PunaAdresa(dt.Rows[0]["OstecenikGrad"]));
            }
            catch
            {
                report.AddParameter("OstecenikAdresa", "");
            }
            Parametar param = new Parametar();
            param.Load("O_Sediste");
            report.AddParameter("Sediste", param.GetValue("Vrednost").ToString());
            param.Load("O_NazivFirme");
            report.AddParameter("NazivFirme", param.GetValue("Vrednost").ToString());
            string strSlovima = "";
            // The amount in words is produced only when there is a payment. It is built from the
            // text now stored in Isplata.
            if (trebaIsplata)
            {
                strSlovima = Format.CurrencyAsText(
                    double.Parse(isplata.Rows[0]["Isplata"].ToString()), false);
            }
            report.AddParameter("IznosSlovima", strSlovima);
            string str1 = oznakaObracun;
            if (str1.Length > 0)
            {
                str1 = "po obračunu " + str1;
            }
            report.AddParameter("OznakaObracun", oznakaObracun);
            report.AddParameter("ObracunLikvidacija", str1);
            string Iznos = "";
            string Slovima = "";
            if (trebaIsplata)
            {
                Iznos = "Iznos: ";
                Slovima = "Slovima: ";
            }
            report.AddParameter("IznosTekst", Iznos);
            report.AddParameter("SlovimaTekst", Slovima);
            report.AddParameter("Osnov", Osnov);
            report.AddParameter("TekstObracuna", TekstObracuna);
            report.CreateReport(ds, "sabloni\\LikvidacijaStete.xsl", "izvestaji\\LikvidacijaStete.xml");
        }

        /// <summary>
        /// Sets domaci from the DOMACE flag of the partner's city: non-zero means true, and when
        /// several rows come back the last one decides. Returns false after a notice on a null flag
        /// or a database error. With no rows it returns true and leaves domaci as it was.
        /// </summary>
        private bool nadjiKorisnikDomaciStrani(int idKorisnikOsiguranja, ref bool domaci)
        {
            // Dodavanje informacije da li je partner domaci ili strani:
            string upitKorisnikDomStr = upitNadjiKorisnikDomaciStrani(idKorisnikOsiguranja);
            try
            {
                DataTable tabelaKorisnikDomStr = DBPersistance.DbSelect.Select(upitKorisnikDomStr, "");
                if (tabelaKorisnikDomStr.Rows.Count > 0)
                {
                    foreach (DataRow red in tabelaKorisnikDomStr.Rows)
                    {
                        if (red.RowState == DataRowState.Deleted)
                        {
                            continue;
                        }

                        if (red["DOMACE"] == DBNull.Value)
                        {
                            Razno.NeocekivanaGreska();
                            return false;
                        }
                        int domaciVal = int.Parse(red["DOMACE"].ToString());

                        domaci = false;
                        if (domaciVal != 0)
                        {
                            domaci = true;
                        }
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

        /// <summary>
        /// Joins the partner to its city by the GRAD key to read the DOMACE flag.
        /// </summary>
        private string upitNadjiKorisnikDomaciStrani(int idKorisnikOsiguranja)
        {
            string upitZaKorisnikaDS = "";
            upitZaKorisnikaDS += "SELECT ";
            upitZaKorisnikaDS += "B.DOMACE";
            upitZaKorisnikaDS += " FROM ";
            upitZaKorisnikaDS += "PARTNER A,";
            upitZaKorisnikaDS += "GRAD B";
            upitZaKorisnikaDS += " WHERE ";
            upitZaKorisnikaDS += "A.PARTNER = ";
            upitZaKorisnikaDS += idKorisnikOsiguranja.ToString();
            upitZaKorisnikaDS += " AND ";
            upitZaKorisnikaDS += "B.GRAD = A.GRAD";
            return upitZaKorisnikaDS;
        }

        private void zapamtiDok()
        {
            // A document can only be recorded when both grids show rows, because the current row
            // of each is read without further checks.
            if (pogled.Count == 0 ||
                pogObracuni.Count == 0)
            {
                return;
            }

            // A fresh BindingContext over pogled, positioned at the grid's current row index,
            // reads the row shown at that position.
            BindingContext bcStete = new BindingContext();
            BindingManagerBase bmStete = bcStete[pogled];
            int tekRedStete = dataGrid1.CurrentRowIndex;
            bmStete.Position = tekRedStete;
            DataRowView rowViewStete = (DataRowView)bmStete.Current;
            DataRow rowStete = rowViewStete.Row;
            int idSteta = (int)rowStete["Steta"];
            string brojSteteStr = rowStete["Broj"].ToString();

            BindingContext bcOdluke = new BindingContext();
            BindingManagerBase bmOdluke = bcOdluke[pogObracuni];
            int tekRedOdluka = dataGrid2.CurrentRowIndex;
            bmOdluke.Position = tekRedOdluka;
            DataRowView rowViewOdluke = (DataRowView)bmOdluke.Current;
            DataRow dataRowOdluke = rowViewOdluke.Row;
            int idObrNS = (int)dataRowOdluke["Likvidacija"];

            // The settlement's 1-based position within the current claim's list is passed with the
            // claim's Broj.
            frmAutoBrojOBRNS fbroj = new frmAutoBrojOBRNS(brojSteteStr, (tekRedOdluka + 1));
            fbroj.postaviPodatke();
            if (fbroj.ShowDialog() == DialogResult.OK)
            {
                string oznaka = fbroj.podaciOpsti.oznaka;
                string datum = fbroj.podaciOpsti.datum;

                zapamtiDokObrNS(oznaka, datum, idSteta, idObrNS);
            }
        }

        /// <summary>
        /// Execute returning false is reported as a duplicate label or as a document that already
        /// exists for this claim and settlement. An exception gets the server notice. Both cases
        /// return false.
        /// </summary>
        private bool zapamtiDokObrNS(string oznaka, string datum,
            int idSteta, int idLikvidacija)
        {
            string upitZapamtiDok = this.upitZapamtiDok(
                oznaka, datum,
                idSteta, idLikvidacija);
            try
            {
                bool obavljenoOk = 
                    DBPersistance.DbSelect.Execute(upitZapamtiDok);
                if (!obavljenoOk)
                {
                    string porukaStr = "Već postoji dokument s istom oznakom\r\n";
                    porukaStr += "ili je već napravljen dokument za\r\n";
                    porukaStr += "izabranu štetu i likvidaciju !?\r\n\r\n";
                    porukaStr += "Nemoguće dodavanje dokumenta !!!";
                    Razno.GreskaGenericka(porukaStr);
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

        /// <summary>
        /// oznaka is escaped, with null treated as "". The date text goes through
        /// Razno.KonvertujDatumStrZaBazu, and both ids are ints.
        /// </summary>
        private string upitZapamtiDok(string oznaka, string datum,
            int idSteta, int idLikvidacija)
        {
            string upitZapamtiDok = "";
            upitZapamtiDok += "INSERT INTO O_OBRSTETADOK (";
            upitZapamtiDok += "OZNAKA, DATUM, STETA,";
            upitZapamtiDok += "LIKVIDACIJA";
            upitZapamtiDok += ") VALUES (";
            upitZapamtiDok += "'" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(oznaka ?? "") + "',";
            upitZapamtiDok += "'" + Razno.KonvertujDatumStrZaBazu(datum) + "',";
            upitZapamtiDok += idSteta.ToString() + ",";
            upitZapamtiDok += idLikvidacija.ToString();
            upitZapamtiDok += ")";
            return upitZapamtiDok;
        }

        /// <summary>
        /// Returns the injured party's "name\naddress" from the first row. With no injured party,
        /// the join yields no row and ostecenikOpis stays as passed. Returns false only when the
        /// query throws.
        /// </summary>
        private bool nadjiOstecenikaZaStampu(int idSteta, ref string ostecenikOpis)
        {
            // Dodavanje naziva i adrese ostecenika za stampu.
            string upitKorisnikPolise = upitNadjiOstecenikaZaStampu(idSteta);
            try
            {
                DataTable tabelaKorisnikPolise = DBPersistance.DbSelect.Select(upitKorisnikPolise, "");
                if (tabelaKorisnikPolise.Rows.Count > 0)
                {
                    BindingContext bcKorisnikPolise = new BindingContext();
                    BindingManagerBase bmKorisnikPolise = bcKorisnikPolise[tabelaKorisnikPolise];
                    DataRowView viewKorisnikPolise = (DataRowView)bmKorisnikPolise.Current;
                    DataRow rowKorisnikPolise = viewKorisnikPolise.Row;
                    if (!(rowKorisnikPolise["Korisnik"] == System.DBNull.Value))
                    {
                        ostecenikOpis = rowKorisnikPolise["Korisnik"].ToString();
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

        /// <summary>
        /// The inner join on A.OSTECENIK returns no row for a claim whose injured party is not set.
        /// </summary>
        private string upitNadjiOstecenikaZaStampu(int idSteta)
        {
            string upitZaOstecenikaStampa = "";
            upitZaOstecenikaStampa += "SELECT ";
            upitZaOstecenikaStampa += "CONCAT(B.Naziv,'\n',B.Adresa) AS Korisnik";
            upitZaOstecenikaStampa += " FROM ";
            upitZaOstecenikaStampa += "O_STETA A,";
            upitZaOstecenikaStampa += "PARTNER B";
            upitZaOstecenikaStampa += " WHERE ";
            upitZaOstecenikaStampa += "A.STETA = ";
            upitZaOstecenikaStampa += idSteta.ToString();
            upitZaOstecenikaStampa += " AND ";
            upitZaOstecenikaStampa += "B.PARTNER = A.OSTECENIK";
            return upitZaOstecenikaStampa;
        }

        /// <summary>
        /// Returns the policy's start and end as text cut at the first space, so any time part is
        /// dropped. A null date leaves its argument unchanged. Returns false only when the query
        /// throws.
        /// </summary>
        private bool nadjiPeriodOsiguranjaZaStampu(int idSteta,
            ref string datumPoc, ref string datumKraj)
        {
            // Dodavanje perioda osiguranja polise za stampu.
            string upitPeriodOsiguranja = upitNadjiPeriodOsiguranjaZaStampu(idSteta);
            try
            {
                DataTable tabelaPeriodOsiguranja = DBPersistance.DbSelect.Select(upitPeriodOsiguranja, "");
                if (tabelaPeriodOsiguranja.Rows.Count > 0)
                {
                    BindingContext bcPeriodOsiguranja = new BindingContext();
                    BindingManagerBase bmPeriodOsiguranja = bcPeriodOsiguranja[tabelaPeriodOsiguranja];
                    DataRowView viewPeriodOsiguranja = (DataRowView)bmPeriodOsiguranja.Current;
                    DataRow rowPeriodOsiguranja = viewPeriodOsiguranja.Row;
                    int xindx;
                    if (!(rowPeriodOsiguranja["DATUMPOCETKA"] == DBNull.Value))
                    {
                        datumPoc = rowPeriodOsiguranja["DATUMPOCETKA"].ToString();
                        xindx = datumPoc.IndexOf(" ");
                        if (xindx > 0)
                        {
                            datumPoc = datumPoc.Substring(0, xindx);
                        }
                    }
                    if (!(rowPeriodOsiguranja["DATUMZAVRSETKA"] == DBNull.Value))
                    {
                        datumKraj = rowPeriodOsiguranja["DATUMZAVRSETKA"].ToString();
                        xindx = datumKraj.IndexOf(" ");
                        if (xindx > 0)
                        {
                            datumKraj = datumKraj.Substring(0, xindx);
                        }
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

        /// <summary>
        /// Links the claim to its policy by A.POLISA and returns that policy's start and end dates.
        /// </summary>
        private string upitNadjiPeriodOsiguranjaZaStampu(int idSteta)
        {
            string upitZaPeriodOsiguranjaStampa = "";
            upitZaPeriodOsiguranjaStampa += "SELECT ";
            upitZaPeriodOsiguranjaStampa += "B.DATUMPOCETKA,";
            upitZaPeriodOsiguranjaStampa += "B.DATUMZAVRSETKA";
            upitZaPeriodOsiguranjaStampa += " FROM ";
            upitZaPeriodOsiguranjaStampa += "O_STETA A,";
            upitZaPeriodOsiguranjaStampa += "O_POLISA B";
            upitZaPeriodOsiguranjaStampa += " WHERE ";
            upitZaPeriodOsiguranjaStampa += "A.STETA = ";
            upitZaPeriodOsiguranjaStampa += idSteta.ToString();
            upitZaPeriodOsiguranjaStampa += " AND ";
            upitZaPeriodOsiguranjaStampa += "B.POLISA = A.POLISA";
            return upitZaPeriodOsiguranjaStampa;
        }

	}
}
