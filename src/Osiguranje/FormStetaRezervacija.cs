/*
 * Lists claim reserve documents (o_Dokument rows with DokumentVrsta 23) in a read-only grid and
 * drives every action on them from one toolbar. The two-argument constructor loads the rows into
 * table and wraps them in pogled. SetovanjeFiltera then sets the view's RowFilter, and
 * SetovanjeDugmica sets the button states, with the user's permission flags applied last. Button
 * clicks go to create, view and edit through FormStetaRezervacijaEdit, to storno and delete inside
 * a database transaction that also updates a DokumentSpolja row, to filtering, to returning the
 * chosen row through rezultat, and to XSLT printing. Most actions read the grid's current row and
 * then recompute the button states.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Xsl;
using DBPersistance;

namespace Osiguranje
{
/// <summary>
/// Summary description for FormStetaRezervacija.
/// </summary>
public class FormStetaRezervacija : System.Windows.Forms.Form
{
	/// <summary>
	/// Rows loaded by SetovanjeTabele. A new reserve from the edit dialog is added here through the
	/// table's DefaultView, so pogled picks it up by its own filter and sort.
	/// </summary>
	private System.Data.DataTable table;
	/// <summary>
	/// The view bound to dataGrid1. SetovanjePrikaza rebuilds it and SetovanjeFiltera owns its
	/// RowFilter; the button logic reads its Count.
	/// </summary>
	private System.Data.DataView pogled;
	/// <summary>
	/// Gates the Novo, Izmena, Storniranje, Brisanje and Storno buttons in SetovanjeDugmica, before
	/// the permission flags override them.
	/// </summary>
	private bool admin;
	/// <summary>
	/// When true, the Izbor button and its separator are shown, so the form can be used to pick a
	/// reserve.
	/// </summary>
	private bool izbor;
	/// <summary>
	/// Set by Izbor to the grid's current row just before the form closes with OK.
	/// </summary>
	public DataRowView rezultat;
	private DataGridTextBoxColumn dataGridTextBoxColumn2;
	private System.Windows.Forms.ImageList imageList1;
	private System.ComponentModel.IContainer components;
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
	private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn1;
	private System.Windows.Forms.DataGrid dataGrid1;
	private System.Windows.Forms.DataGridTableStyle dataGridTableStyle1;
	private System.Windows.Forms.ToolBarButton toolBarButton6;
	private System.Windows.Forms.ToolBarButton toolBarButton7;
	private System.Windows.Forms.ToolBarButton toolBarButton11;
	private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn8;
	private LorreBex.Kontrole.FindToolStrip findToolStrip1;
	private System.Windows.Forms.ToolBarButton toolBarButton16;

	/// <summary>
	/// Last expression accepted in the filter dialog; it only takes effect while toolBarButton9 is
	/// pushed.
	/// </summary>
	private string filter = "";
	/// <summary>
	/// Created once and reused by every PostavljanjeFiltera call; it is also handed to
	/// findToolStrip1 as its FilterForm.
	/// </summary>
	private FormDokumentFilter fFilter = new FormDokumentFilter(FormFilterType.fftRezervacijeSteta);

	/// <summary>
	/// Chains to the parameterless constructor so all controls exist before SetovanjeTabele binds
	/// data to the grid.
	/// </summary>
	public FormStetaRezervacija(bool admin, bool izbor) : this()
	{
		this.admin = admin;
		this.izbor = izbor;
		SetovanjeTabele();
	}

	/// <summary>
	/// Builds the controls only; pogled stays null until SetovanjeTabele runs.
	/// </summary>
	public FormStetaRezervacija() : base()
	{
		InitializeComponent();
	}

	/// <summary>
	/// Reads the current user's flags from the main form. The empty branches change nothing.
	/// GostUpremijskom disables the editing buttons, and ObradaStetaLikvidacije is checked after
	/// it, so a user with both flags ends up with the enabled state. Either flag overrides what
	/// admin decided in SetovanjeDugmica.
	/// </summary>
	private void UcitavanjeOvlascenja()
	{
		var ovlascenjaUser = FormMain.glavnaForma.ovlascenja.podaciOvlascenja;

		if (ovlascenjaUser.praviKorisnickeNaloge)
		{
		}

		if (ovlascenjaUser.PraviUnosiDokumentaTacnost)
		{
		}

		if (ovlascenjaUser.Sifriranje)
		{
		}

		if (ovlascenjaUser.PraviPoliseAneksePolisa)
		{
		}

		if (ovlascenjaUser.GostUpremijskom)
		{
			toolBarButton1.Enabled = false;		//novo
			toolBarButton3.Enabled = false;		//izmena
			toolBarButton4.Enabled = false;		//storniranje
			toolBarButton16.Enabled = false;	//brisanje
			toolBarButton12.Enabled = false;	//prikaz storniranih
		}

		if (ovlascenjaUser.ObradaStetaLikvidacije)
		{
			toolBarButton1.Enabled = true;		//novo
			// Row buttons still need a visible row and the valid-rows view, e.g. 3 rows with
			// Storno up gives true; a null pogled or Storno pushed gives false.
			bool redIzmena = pogled != null && pogled.Count>0 && !toolBarButton12.Pushed;
			toolBarButton3.Enabled = redIzmena;		//izmena
			toolBarButton4.Enabled = redIzmena;		//storniranje
			toolBarButton16.Enabled = redIzmena;	//brisanje
			toolBarButton12.Enabled = true;		//prikaz storniranih
		}
	}

	/// <summary>
	/// Applies the permission flags once more when the form is shown.
	/// </summary>
	private void FormStetaRezervacija_Load(object sender, System.EventArgs e)
	{
		UcitavanjeOvlascenja();
	}

	protected override void Dispose( bool disposing )
	{
		if(disposing)
			if (components != null)
				components.Dispose();
		base.Dispose( disposing );
	}

	#region Windows Form Designer generated code
	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStetaRezervacija));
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
		this.dataGridTextBoxColumn2 = new System.Windows.Forms.DataGridTextBoxColumn();
		this.dataGridTextBoxColumn8 = new System.Windows.Forms.DataGridTextBoxColumn();
		this.findToolStrip1 = new LorreBex.Kontrole.FindToolStrip();
		((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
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
		this.toolBar1.Size = new System.Drawing.Size(695, 48);
		this.toolBar1.TabIndex = 10;
		this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
		// 
		// toolBarButton1
		// 
		this.toolBarButton1.ImageIndex = 1;
		this.toolBarButton1.Name = "toolBarButton1";
		this.toolBarButton1.Text = "Novo";
		this.toolBarButton1.ToolTipText = "Unos nove rezervacije";
		// 
		// toolBarButton2
		// 
		this.toolBarButton2.ImageIndex = 0;
		this.toolBarButton2.Name = "toolBarButton2";
		this.toolBarButton2.Text = "Pregled";
		this.toolBarButton2.ToolTipText = "Pregled izabrane rezervacije";
		// 
		// toolBarButton3
		// 
		this.toolBarButton3.ImageIndex = 2;
		this.toolBarButton3.Name = "toolBarButton3";
		this.toolBarButton3.Text = "Izmena";
		this.toolBarButton3.ToolTipText = "Izmena izabrane rezervacije";
		// 
		// toolBarButton4
		// 
		this.toolBarButton4.ImageIndex = 3;
		this.toolBarButton4.Name = "toolBarButton4";
		this.toolBarButton4.Text = "Storniranje";
		this.toolBarButton4.ToolTipText = "Storniranje izabrane rezervacije";
		// 
		// toolBarButton16
		// 
		this.toolBarButton16.ImageIndex = 11;
		this.toolBarButton16.Name = "toolBarButton16";
		this.toolBarButton16.Text = "Brisanje";
		this.toolBarButton16.ToolTipText = "Brisanje izabrane rezervacije";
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
		this.toolBarButton12.ToolTipText = "Prikaz Važećih / Storniranih rezervacija";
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
		this.toolBarButton14.Text = "Štampa rezerv.";
		this.toolBarButton14.ToolTipText = "Štampa izabrane rezervacije";
		// 
		// toolBarButton15
		// 
		this.toolBarButton15.ImageIndex = 8;
		this.toolBarButton15.Name = "toolBarButton15";
		this.toolBarButton15.Text = "Rekapitulacija";
		this.toolBarButton15.ToolTipText = "Štampa rekapitulacije izabrane rezervacije";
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
		this.toolBarButton11.ToolTipText = "Izbor označene rezervacije";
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
		this.dataGridTextBoxColumn1.Width = 101;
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
		this.dataGrid1.Size = new System.Drawing.Size(695, 357);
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
																											  this.dataGridTextBoxColumn2,
																											  this.dataGridTextBoxColumn8});
		this.dataGridTableStyle1.GridLineColor = System.Drawing.Color.Gainsboro;
		this.dataGridTableStyle1.HeaderBackColor = System.Drawing.Color.MidnightBlue;
		this.dataGridTableStyle1.HeaderForeColor = System.Drawing.Color.WhiteSmoke;
		this.dataGridTableStyle1.LinkColor = System.Drawing.Color.Teal;
		this.dataGridTableStyle1.MappingName = "Rezervacije";
		this.dataGridTableStyle1.ReadOnly = true;
		this.dataGridTableStyle1.SelectionBackColor = System.Drawing.Color.CadetBlue;
		this.dataGridTableStyle1.SelectionForeColor = System.Drawing.Color.WhiteSmoke;
		// 
		// dataGridTextBoxColumn2
		// 
		this.dataGridTextBoxColumn2.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
		this.dataGridTextBoxColumn2.Format = "";
		this.dataGridTextBoxColumn2.FormatInfo = null;
		this.dataGridTextBoxColumn2.HeaderText = "Datum rezervacije";
		this.dataGridTextBoxColumn2.MappingName = "DatumIzdavanja";
		this.dataGridTextBoxColumn2.NullText = "";
		this.dataGridTextBoxColumn2.ReadOnly = true;
		this.dataGridTextBoxColumn2.Width = 101;
		// 
		// dataGridTextBoxColumn8
		// 
		this.dataGridTextBoxColumn8.Format = "N2";
		this.dataGridTextBoxColumn8.FormatInfo = null;
		this.dataGridTextBoxColumn8.HeaderText = "Ukupan iznos";
		this.dataGridTextBoxColumn8.MappingName = "IznosOsnovica";
		this.dataGridTextBoxColumn8.NullText = "";
		this.dataGridTextBoxColumn8.ReadOnly = true;
		this.dataGridTextBoxColumn8.Width = 130;
		// 
		// findToolStrip1
		// 
		this.findToolStrip1.FilterForm = null;
		this.findToolStrip1.Grid = null;
		this.findToolStrip1.GridView = null;
		this.findToolStrip1.Location = new System.Drawing.Point(0, 48);
		this.findToolStrip1.Name = "findToolStrip1";
		this.findToolStrip1.Size = new System.Drawing.Size(695, 25);
		this.findToolStrip1.TabIndex = 13;
		this.findToolStrip1.Text = "findToolStrip1";
		this.findToolStrip1.XmlSubtitle = "";
		this.findToolStrip1.XmlTitle = "";
		// 
		// FormStetaRezervacija
		// 
		this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
		this.ClientSize = new System.Drawing.Size(695, 430);
		this.Controls.Add(this.dataGrid1);
		this.Controls.Add(this.findToolStrip1);
		this.Controls.Add(this.toolBar1);
		this.Icon = global::Osiguranje.Properties.Resources.dalnelor;
		this.Name = "FormStetaRezervacija";
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
		this.Text = "Rezervacije šteta";
		this.Load += new System.EventHandler(this.FormStetaRezervacija_Load);
		((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
		this.ResumeLayout(false);
		this.PerformLayout();
	}
	#endregion

	/// <summary>
	/// The table name Rezervacije matches the MappingName of dataGridTableStyle1, which is what
	/// makes the three configured columns (Broj, DatumIzdavanja, IznosOsnovica) apply.
	/// </summary>
	private void SetovanjeTabele()
	{
		string	komanda = "SELECT " +
							"D.Dokument,D.Broj,D.DatumIzdavanja,D.IznosOsnovica,D.Arhiviran,D.Storniran " +
						"FROM " +
							"o_Dokument D " +
						"WHERE " +
							"D.DokumentVrsta = 23";
		
		this.table = DbSelect.Select(komanda, "Rezervacije");
		SetovanjePrikaza();
	}

	private void SetovanjePrikaza()
	{
		// The first build sorts by Broj with no filter; a rebuild copies the previous view's
		// filter, sort and row state so the user's ordering survives.
		if(this.pogled==null)
			this.pogled = new System.Data.DataView(this.table,"","Broj",System.Data.DataViewRowState.CurrentRows);
		else
			this.pogled = new System.Data.DataView(this.table,this.pogled.RowFilter,this.pogled.Sort,this.pogled.RowStateFilter);
		// Mono's DataGrid fails on focus over an empty view that allows new rows; new rows go in
		// through the table's default view.
		this.pogled.AllowNew = false;
		// Filtering before binding means the grid and the button states start from the filtered
		// count.
		SetovanjeFiltera();
		this.dataGrid1.SetDataBinding(this.pogled,"");

		// Points the find strip at the same grid so search works on the rows that are shown.
		this.findToolStrip1.Grid = this.dataGrid1;
		this.findToolStrip1.XmlTitle = "Rezervacije šteta";
		this.findToolStrip1.FilterForm = this.fFilter;
	}


	/// <summary>
	/// Builds the row filter from the user filter and the Storno toggle. E.g. filter "Broj &gt; 5"
	/// with Filtriranje pushed and Storno up gives "(Broj &gt; 5) AND Storniran = FALSE"; with
	/// Filtriranje up it is just "Storniran = FALSE". The parentheses keep an OR in the user filter
	/// from escaping the AND.
	/// </summary>
	private void SetovanjeFiltera()
	{
		// Nothing to filter before the view exists.
		if(this.pogled==null)
			return;
		string deo1 = toolBarButton9.Pushed ? filter : "";	// filter
		if(deo1 != "")
			deo1 = "("+deo1+") AND ";
		string deo2 = "Storniran = ";						// storniran
		deo2 += toolBarButton12.Pushed ? "TRUE" : "FALSE";
		pogled.RowFilter = deo1 + deo2;
		// The visible row count changes with the filter, so the buttons are recomputed.
		SetovanjeDugmica();
	}

	/// <summary>
	/// Row actions need a current row because they read the binding manager's Current. Izmena,
	/// Storniranje and Brisanje also need the valid-rows view, since the storno toggle shows only
	/// cancelled rows when pushed.
	/// </summary>
	private void SetovanjeDugmica()
	{
		bool dataGridDataIsAvailable = pogled.Count>0;
		this.toolBarButton1.Enabled = admin;
		this.toolBarButton2.Enabled = dataGridDataIsAvailable;
		this.toolBarButton3.Enabled = (admin && dataGridDataIsAvailable && !toolBarButton12.Pushed);
		this.toolBarButton4.Enabled = (admin && dataGridDataIsAvailable && !toolBarButton12.Pushed);
		this.toolBarButton16.Enabled = (admin && dataGridDataIsAvailable && !toolBarButton12.Pushed);
		this.toolBarButton12.Enabled = admin;
		this.toolBarButton7.Visible = izbor;
		this.toolBarButton11.Visible = izbor;
		this.toolBarButton11.Enabled = dataGridDataIsAvailable;
		this.toolBarButton14.Enabled = dataGridDataIsAvailable;
		this.toolBarButton15.Enabled = dataGridDataIsAvailable;

		// This runs last so the permission flags override the states set above; the row-count and
		// storno checks still hold for the row buttons.
		UcitavanjeOvlascenja();
	}
	#region OBRADA DOGADJAJA NA CONTROLAMA
	/// <summary>
	/// Filtriranje and Storno are toggle buttons whose Pushed state has already flipped by the time
	/// the click arrives, so they only reapply the filter.
	/// </summary>
	private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
	{
		if(e.Button.Equals(toolBarButton1))		Manipulacija(false,false);
		if(e.Button.Equals(toolBarButton2))		Manipulacija(true,true);
		if(e.Button.Equals(toolBarButton3))		Manipulacija(true,false);
		if(e.Button.Equals(toolBarButton4))		Status();
		if(e.Button.Equals(toolBarButton16))	Brisanje();
		if(e.Button.Equals(toolBarButton6))		Pretraga();
		if(e.Button.Equals(toolBarButton8))		PostavljanjeFiltera();
		if(e.Button.Equals(toolBarButton9))		SetovanjeFiltera();
		if(e.Button.Equals(toolBarButton12))	SetovanjeFiltera();
		if(e.Button.Equals(toolBarButton11))	Izbor();
		if(e.Button.Equals(toolBarButton14))	Stampa(false);
		if(e.Button.Equals(toolBarButton15))	Stampa(true);
	}
	#endregion
	#region FUNKCIJE KOJE RADE SVE
	/// <summary>
	/// The flag pairs are (false,false) for a new reserve, (true,true) for view and (true,false)
	/// for edit. For a new reserve, dokument stays 0. View skips the DozvoljenaIzmena check, so
	/// booked reserves can still be opened.
	/// </summary>
	private void Manipulacija(bool izmena, bool pregled)
	{
		DataRowView red = null;
		int dokument = 0;
		if(izmena)
		{
			BindingManagerBase m = this.BindingContext[this.dataGrid1.DataSource,this.dataGrid1.DataMember];
			red = (DataRowView)m.Current;
			dokument = (int)red["Dokument"];

			if(!pregled && !Dokument.DozvoljenaIzmena(dokument))
			{
				MessageBox.Show("Rezervacija šteta je ili proknjižena ili je u postupku knjiženja.\n\nIZMENA REZERVACIJE NIJE DOZVOLJENA!","Informacija",MessageBoxButtons.OK,MessageBoxIcon.Information);
				return;
			}
		}

		// The dialog receives the table and the document id; it reports back through its dokument
		// object.
		FormStetaRezervacijaEdit fRezerv = new FormStetaRezervacijaEdit(izmena,pregled,dokument,table);
		if(fRezerv.ShowDialog(this)==DialogResult.OK)
		{
			// A new reserve is added to the table, and the view's sort and filter place it; an
			// edited one is updated in place.
			if(!izmena)	red = this.table.DefaultView.AddNew();
			// The six columns copied are exactly those the SELECT in SetovanjeTabele loads, so the
			// row matches what a reload would give.
			red.BeginEdit();
			red["Dokument"]			= fRezerv.dokument.GetValue("Dokument");
			red["Broj"]				= fRezerv.dokument.GetValue("Broj");
			red["DatumIzdavanja"]	= fRezerv.dokument.GetValue("DatumIzdavanja");
			red["IznosOsnovica"]	= fRezerv.dokument.GetValue("IznosOsnovica");
			red["Arhiviran"]		= fRezerv.dokument.GetValue("Arhiviran");
			red["Storniran"]		= fRezerv.dokument.GetValue("Storniran");
			red.EndEdit();
			// For a new row, the grid's selection is moved using the row and the Dokument key
			// column.
			if(!izmena)	Selekcija.DataGrid(dataGrid1,red,"Dokument");
			// A new row changes the count, which can enable the row buttons.
			SetovanjeDugmica();
		}
	}

	/// <summary>
	/// Asks for confirmation, then in one transaction flips the document's Storniran flag and
	/// writes "1" to Stornirano on its DokumentSpolja row. The grid row changes only after the
	/// document save succeeds. With the valid-rows filter active, the changed row then leaves the
	/// view.
	/// </summary>
	private void Status()
	{
		if(!(MessageBox.Show("Dali stvarno želite da stornirate izabranu rezervaciju?",
			"Storniranje",MessageBoxButtons.YesNo,MessageBoxIcon.Question)==DialogResult.Yes))
			return;
		BindingManagerBase m = this.BindingContext[this.dataGrid1.DataSource,this.dataGrid1.DataMember];
		DataRowView red = (DataRowView)m.Current;
		int idDokument = (int)red["Dokument"];

		try
		{
			DbConnection.BeginTransaction();

			// storniranje dokumenta...
			Dokument dokument = new Dokument();
			dokument.SetValue("Dokument",idDokument);
			if(dokument.Load())
			{
				// The stored flag is inverted rather than set, so a reserve loaded with Storniran
				// false is saved as true.
				bool status = !Bool.Parse(dokument.GetValue("Storniran"));
				dokument.SetValue("Storniran",status);
				if(!dokument.Save(false))
				{
					DbConnection.RollbackTransaction();
					MessageBox.Show("Neuspešno storniranje rezervacije!","Greška");
					return;
				}
				red.BeginEdit();
				red["Storniran"]	= status;
				red.EndEdit();
			}

			// ... i indeks dokumenta i značajnih podataka
			DokumentSpolja ds = new DokumentSpolja();
			// The index row is found by the document id as text. If no index row loads, only the
			// document change is committed.
			ds.SetValue("DokumentSpolja",DokumentSpolja.IdZaDokument(idDokument.ToString()));
			if(ds.Load())
			{
				ds.SetValue("Stornirano","1");
				if(!ds.Save(false))
				{
					DbConnection.RollbackTransaction();
					MessageBox.Show("Neuspešno storniranje rezervacije!","Greška");
					return;
				}
			}
			// Commits only after both saves have passed.
			DbConnection.CommitTransaction();
		}
		catch
		{
			// Any exception rolls back both the document and the index changes.
			DbConnection.RollbackTransaction();
			MessageBox.Show("Neuspešno storniranje rezervacije!","Greška");
		}
		// The reserve usually drops out of the view, so the counts and states are recomputed.
		SetovanjeDugmica();
	}

	/// <summary>
	/// The posting check comes before the confirmation, so booked reserves are refused without
	/// asking.
	/// </summary>
	private void Brisanje()
	{
		BindingManagerBase m = this.BindingContext[this.dataGrid1.DataSource,this.dataGrid1.DataMember];
		DataRowView red = (DataRowView)m.Current;
		int idDokument = (int)red["Dokument"];

		if(!Dokument.DozvoljenaIzmena(idDokument))
		{
			MessageBox.Show("Rezervacija je ili proknjižena ili je u postupku knjiženja.\n\nBRISANJE REZERVACIJE NIJE DOZVOLJENO!","Informacija",MessageBoxButtons.OK,MessageBoxIcon.Information);
			return;
		}

		if(!(MessageBox.Show("Dali stvarno želite da obrišete izabranu rezervaciju?",
			"Brisanje",MessageBoxButtons.YesNo,MessageBoxIcon.Question)==DialogResult.Yes))
			return;

		try
		{
			DbConnection.BeginTransaction();

			//brisanje dokumenta...
			Dokument dokument = new Dokument();
			dokument.SetValue("Dokument",idDokument);
			if(!dokument.Delete())
			{
				DbConnection.RollbackTransaction();
				MessageBox.Show("Neuspešno brisanje rezervacije!","Greška");
				return;
			}
			// Removes the row from the shown data once the database delete succeeds.
			red.Delete();	// briše red u gridu
			// Clears the selection, since the current row no longer exists.
			Selekcija.DataGrid(dataGrid1,null,null);	// reset selekcije...

			// ...i indeks dokumenta i značajnih podataka
			DokumentSpolja dokSpolja = new DokumentSpolja();
			dokSpolja.SetValue("DokumentSpolja",DokumentSpolja.IdZaDokument(idDokument.ToString()));
			if(dokSpolja.Load())
			{
				// The index row is marked "2" here, where Status writes "1".
				dokSpolja.SetValue("Stornirano","2");
				if(!dokSpolja.Save(false))
				{
					DbConnection.RollbackTransaction();
					MessageBox.Show("Neuspešno brisanje rezervacije!","Greška");
					return;
				}
			}

			DbConnection.CommitTransaction();
		}
		catch
		{
			DbConnection.RollbackTransaction();
			MessageBox.Show("Neuspešno brisanje rezervacije!","Greška");
		}
		SetovanjeDugmica();
	}

	/// <summary>
	/// The toggle starts pushed, so the find strip is visible until the first click.
	/// </summary>
	private void Pretraga()
	{
		this.findToolStrip1.Visible = toolBarButton6.Pushed;
	}

	/// <summary>
	/// On OK the new expression is stored and Filtriranje is pushed so it applies at once; on
	/// Cancel nothing changes.
	/// </summary>
	private void PostavljanjeFiltera()
	{
		if(this.fFilter.ShowDialog(this)==DialogResult.OK)
		{
			this.filter = this.fFilter.filter;
			toolBarButton9.Pushed = true;
			SetovanjeFiltera();
		}
	}

	/// <summary>
	/// Setting DialogResult on a form shown with ShowDialog closes it, and the caller then reads
	/// rezultat.
	/// </summary>
	private void Izbor()
	{
		BindingManagerBase m = this.BindingContext[this.dataGrid1.DataSource,this.dataGrid1.DataMember];
		this.rezultat = (DataRowView)m.Current;
		this.DialogResult = DialogResult.OK;
	}

	/// <summary>
	/// Builds a DataSet from the current reserve's line items and renders it through XsltReport.
	/// Both buttons use the same data; only the template and output name differ, e.g.
	/// sabloni\Rekapitulacija.xsl writes izvestaji\Rekapitulacija.xml.
	/// </summary>
	private void Stampa(bool rekapitulacija)
	{
		BindingManagerBase m = this.BindingContext[this.dataGrid1.DataSource,this.dataGrid1.DataMember];
		DataRowView red = (DataRowView)m.Current;

		System.Data.DataSet ds = new System.Data.DataSet("Rezultat");
		XsltReport   xml   = new XsltReport();
		int idDokument = (int)red["Dokument"];

		// Each item's share is rounded to 2 decimals before summing, e.g. 1000.00 at 12.5 percent
		// gives 125.00. An item counts toward the Rezerva sums once, on its policy's first
		// o_Osiguravac row; items with no such row get a NULL Reosiguranje, so they count there
		// but add 0 to both Saos and Reos sums. The trailing space keeps the following FROM
		// separate.
		string podaci = "SUM(IF(DS.Materijalna=TRUE AND (OS.Osiguravac IS NULL OR OS.Osiguravac=(SELECT MIN(Osiguravac) FROM o_Osiguravac WHERE Polisa = DS.Polisa)),DS.IznosOsnovica,0))AS RezervaMaterijalna,SUM(IF(DS.Materijalna=FALSE AND (OS.Osiguravac IS NULL OR OS.Osiguravac=(SELECT MIN(Osiguravac) FROM o_Osiguravac WHERE Polisa = DS.Polisa)),DS.IznosOsnovica,0))AS RezervaNematerijalna,SUM(IF(DS.Materijalna=TRUE AND OS.Reosiguranje=FALSE,ROUND(DS.IznosOsnovica*OS.TehnickaPremijaProc/100,2),0))AS SaosMaterijalna,SUM(IF(DS.Materijalna=FALSE AND OS.Reosiguranje=FALSE,ROUND(DS.IznosOsnovica*OS.TehnickaPremijaProc/100,2),0))AS SaosNematerijalna,SUM(IF(DS.Materijalna=TRUE AND OS.Reosiguranje=TRUE,ROUND(DS.IznosOsnovica*OS.TehnickaPremijaProc/100,2),0))AS ReosMaterijalna,SUM(IF(DS.Materijalna=FALSE AND OS.Reosiguranje=TRUE,ROUND(DS.IznosOsnovica*OS.TehnickaPremijaProc/100,2),0))AS ReosNematerijalna ";

		// grupisan prikaz po vrsti osiguranja
		string komandaVrste = "SELECT O.Osiguranje,O.SifraNBS,O.Naziv,COUNT(DISTINCT DS.Steta)AS Komada,"+podaci+
						"FROM o_Osiguranje O, o_DokumentStavka DS LEFT JOIN o_Osiguravac OS ON DS.Polisa = OS.Polisa "+
						"WHERE DS.Osiguranje = O.Osiguranje AND DS.Dokument = "+idDokument+" GROUP BY O.Osiguranje";

		// grupisan prikaz po tarifi
		string komandaTarife = "SELECT O.Osiguranje,O.Nad_Osiguranje,O.SifraNBS,O.Naziv,COUNT(DISTINCT DS.Steta)AS Komada,"+podaci+
						"FROM o_Osiguranje O, o_Steta S, o_DokumentStavka DS LEFT JOIN o_Osiguravac OS ON DS.Polisa = OS.Polisa "+
						"WHERE DS.Steta = S.Steta AND S.Osiguranje = O.Osiguranje AND DS.Dokument = "+idDokument+" GROUP BY O.Osiguranje";

		// grupisan prikaz po šteti
		string komandaStete = "SELECT S.Steta,O.Osiguranje,S.DatumPrijave,S.DatumStete,S.Osteceno,"+
						"CAST(CONCAT_WS('',O.OznakaStete,S.Slovo,' ',S.Broj,' / ',S.Godina)AS CHAR)AS BrojStete,"+
						"P.Broj AS BrojPolise,PA.Naziv AS Partner,"+podaci+
						"FROM o_Osiguranje O, o_Steta S, o_Polisa P, Partner PA, o_DokumentStavka DS LEFT JOIN o_Osiguravac OS ON DS.Polisa = OS.Polisa "+
						"WHERE DS.Steta = S.Steta AND S.Osiguranje = O.Osiguranje AND S.Polisa = P.Polisa AND S.Partner = PA.Partner AND DS.Dokument = "+idDokument+
						" GROUP BY S.Steta ORDER BY O.Osiguranje,S.DatumPrijave,S.Broj";

		// dodavanje DataSet-u...
		DataTable Vrste		= DbSelect.Select(komandaVrste,"Vrste");		// vrste osiguranja
		// Each grouped table is grouped by O.Osiguranje or S.Steta, so the parent key columns used
		// by the relations below are unique.
		ds.Tables.Add(Vrste);

		DataTable Tarife	= DbSelect.Select(komandaTarife,"Tarife");		// Tarife
		ds.Tables.Add(Tarife);

		DataTable Stete		= DbSelect.Select(komandaStete,"Stete");		// Stete
		ds.Tables.Add(Stete);

		// ...i podešavanje odnosa između tabela
		DataRelation TarifeVrste	= ds.Relations.Add(
			Vrste.Columns["Osiguranje"],
			Tarife.Columns["Nad_Osiguranje"]);
		// Nested relations place each Tarife row inside its Vrste parent when the DataSet is
		// written as XML, by matching Nad_Osiguranje to Osiguranje.
		TarifeVrste.Nested	= true;

		DataRelation SteteTarife	= ds.Relations.Add(
			Tarife.Columns["Osiguranje"],
			Stete.Columns["Osiguranje"]);
		// Each Stete row is nested under the Tarife row of its insurance type.
		SteteTarife.Nested  = true;

		// sumarni podaci
		string komandaSumarno = "SELECT COUNT(DISTINCT DS.Steta)AS Komada,"+podaci+
						"FROM o_DokumentStavka DS LEFT JOIN o_Osiguravac OS ON DS.Polisa = OS.Polisa "+
						"WHERE DS.Dokument = "+idDokument;
		// A single totals row for the whole reserve, not related to the other tables.
		DataTable Sumarno	= DbSelect.Select(komandaSumarno,"Sumarno");
		ds.Tables.Add(Sumarno);

		// Both dates are formatted with the current culture's short date pattern.
		xml.AddParameter("DatumRezervacije",((DateTime)red["DatumIzdavanja"]).ToShortDateString());
		xml.AddParameter("DatumStampe",DateTime.Today.ToShortDateString());
		string naslov = (rekapitulacija)?"Rekapitulacija":"Rezervacija";
		// The template and the output file share the title, so Rezervacija and Rekapitulacija each
		// have their own pair.
		xml.CreateReport(ds,"sabloni\\"+naslov+".xsl","izvestaji\\"+naslov+".xml");
	}
	#endregion
}
}
