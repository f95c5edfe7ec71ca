/*
 * A derived register declares its columns with Kolona, may add buttons with Dugme, then calls
 * SetovanjeTabele, which loads the query into a DataTable, wraps it in a sorted DataView and binds
 * the grid. Toolbar clicks are dispatched in toolBar1_ButtonClick. Novo, Pregled and Izmena go
 * through Manipulacija, which calls the abstract Izmena and, after a save, re-reads only that row
 * through the stored query. The row filter combines the user filter from FormDokumentFilter with
 * the Arhiviran condition. Every change ends in SetovanjeDugmica, which sets the buttons from
 * admin, the visible row count and izbor, and then from the user's rights.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DBPersistance;

namespace Osiguranje
{
/// <summary>
/// Browse form the registers share, in the pattern of FormStetaRezervacija with FormPolisa's
/// Arhiva toggle. A register gives its columns (Kolona), then its SQL, table name, key, sort and
/// whether the table has Arhiviran (SetovanjeTabele); it opens its own edit dialog in Izmena and
/// names its entity in Entitet.
/// </summary>
public abstract class FormSifarnik : System.Windows.Forms.Form
{
	/// <summary>
	/// The loaded rows; Manipulacija adds and updates rows here in place instead of reloading the
	/// whole query.
	/// </summary>
	private System.Data.DataTable table;
	/// <summary>
	/// Sorted, filtered view bound to the grid; its Count, not the table's, decides which buttons
	/// are enabled.
	/// </summary>
	protected System.Data.DataView pogled;
	protected bool admin;
	protected bool izbor;
	/// <summary>
	/// Set only by Izbor; the caller reads it after the form returns OK.
	/// </summary>
	public DataRowView rezultat;
	/// <summary>
	/// Kept so Manipulacija can wrap it as a subquery and read back a single saved row.
	/// </summary>
	private string komanda;
	/// <summary>
	/// Key column name, used both in the query result and on the entity through GetValue and
	/// SetValue.
	/// </summary>
	private string kljuc;
	private bool arhiva;
	/// <summary>
	/// Last expression accepted from fFilter; it stays empty until the filter dialog is confirmed.
	/// </summary>
	private string filter = "";
	/// <summary>
	/// Created once per form, so the filter dialog keeps its settings between openings;
	/// SetovanjeTabele also hands it to the search strip.
	/// </summary>
	private FormDokumentFilter fFilter;
	private System.ComponentModel.IContainer components;
	private System.Windows.Forms.ImageList imageList1;
	private System.Windows.Forms.ToolBar toolBar1;
	protected System.Windows.Forms.ToolBarButton toolBarButton1;
	protected System.Windows.Forms.ToolBarButton toolBarButton2;
	protected System.Windows.Forms.ToolBarButton toolBarButton3;
	protected System.Windows.Forms.ToolBarButton toolBarButton16;
	private System.Windows.Forms.ToolBarButton toolBarButton5;
	private System.Windows.Forms.ToolBarButton toolBarButton8;
	private System.Windows.Forms.ToolBarButton toolBarButton9;
	private System.Windows.Forms.ToolBarButton toolBarButton10;
	private System.Windows.Forms.ToolBarButton toolBarButton6;
	protected System.Windows.Forms.ToolBarButton toolBarButton12;
	private System.Windows.Forms.ToolBarButton toolBarButton7;
	private System.Windows.Forms.ToolBarButton toolBarButton11;
	protected System.Windows.Forms.DataGrid dataGrid1;
	private System.Windows.Forms.DataGridTableStyle dataGridTableStyle1;
	private LorreBex.Kontrole.FindToolStrip findToolStrip1;

	protected FormSifarnik(bool admin, bool izbor, FormFilterType tipFiltera)
	{
		InitializeComponent();
		this.admin = admin;
		this.izbor = izbor;
		fFilter = new FormDokumentFilter(tipFiltera);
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
	/// A register whose rows can be fixed refuses Izmena and Brisanje here, with its own message.
	/// </summary>
	protected virtual bool DozvoljenaIzmena(int id)
	{
		return true;
	}

	/// <summary>
	/// A guest loses the editing buttons; the Sifriranje right gives them back.
	/// </summary>
	protected virtual void UcitavanjeOvlascenja()
	{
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
		this.toolBarButton5 = new System.Windows.Forms.ToolBarButton();
		this.toolBarButton8 = new System.Windows.Forms.ToolBarButton();
		this.toolBarButton9 = new System.Windows.Forms.ToolBarButton();
		this.toolBarButton10 = new System.Windows.Forms.ToolBarButton();
		this.toolBarButton6 = new System.Windows.Forms.ToolBarButton();
		this.toolBarButton12 = new System.Windows.Forms.ToolBarButton();
		this.toolBarButton7 = new System.Windows.Forms.ToolBarButton();
		this.toolBarButton11 = new System.Windows.Forms.ToolBarButton();
		this.imageList1 = new System.Windows.Forms.ImageList(this.components);
		this.dataGrid1 = new System.Windows.Forms.DataGrid();
		this.dataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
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
																					this.toolBarButton16,
																					this.toolBarButton5,
																					this.toolBarButton8,
																					this.toolBarButton9,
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
		this.toolBarButton1.ToolTipText = "Unos novog podatka";
		// 
		// toolBarButton2
		// 
		this.toolBarButton2.ImageIndex = 0;
		this.toolBarButton2.Name = "toolBarButton2";
		this.toolBarButton2.Text = "Pregled";
		this.toolBarButton2.ToolTipText = "Pregled izabranog podatka";
		// 
		// toolBarButton3
		// 
		this.toolBarButton3.ImageIndex = 2;
		this.toolBarButton3.Name = "toolBarButton3";
		this.toolBarButton3.Text = "Izmena";
		this.toolBarButton3.ToolTipText = "Izmena izabranog podatka";
		// 
		// toolBarButton16
		// 
		this.toolBarButton16.ImageIndex = 11;
		this.toolBarButton16.Name = "toolBarButton16";
		this.toolBarButton16.Text = "Brisanje";
		this.toolBarButton16.ToolTipText = "Brisanje izabranog podatka";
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
		this.toolBarButton12.ToolTipText = "Prikaz Važećih / Arhiviranih podataka";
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
		this.toolBarButton11.ToolTipText = "Izbor označenog podatka";
		// 
		// imageList1
		// 
		this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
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
		this.dataGridTableStyle1.GridLineColor = System.Drawing.Color.Gainsboro;
		this.dataGridTableStyle1.HeaderBackColor = System.Drawing.Color.MidnightBlue;
		this.dataGridTableStyle1.HeaderForeColor = System.Drawing.Color.WhiteSmoke;
		this.dataGridTableStyle1.LinkColor = System.Drawing.Color.Teal;
		this.dataGridTableStyle1.ReadOnly = true;
		this.dataGridTableStyle1.SelectionBackColor = System.Drawing.Color.CadetBlue;
		this.dataGridTableStyle1.SelectionForeColor = System.Drawing.Color.WhiteSmoke;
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
		// FormSifarnik
		// 
		this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
		this.ClientSize = new System.Drawing.Size(695, 430);
		this.Controls.Add(this.dataGrid1);
		this.Controls.Add(this.findToolStrip1);
		this.Controls.Add(this.toolBar1);
		this.Icon = global::Osiguranje.Properties.Resources.dalnelor;
		this.Name = "FormSifarnik";
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
		this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
		((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
		this.ResumeLayout(false);
		this.PerformLayout();
	}
	#endregion

	/// <summary>
	/// Adds a grid column; kolona is the SELECT alias it shows.
	/// </summary>
	protected void Kolona(string kolona, string naslov, int sirina, string format)
	{
		// NullText "" makes NULLs, such as names from an unmatched LEFT JOIN, show blank; columns
		// appear in the order Kolona is called.
		DataGridTextBoxColumn c = new DataGridTextBoxColumn();
		c.Format = format;
		c.HeaderText = naslov;
		c.MappingName = kolona;
		c.NullText = "";
		c.ReadOnly = true;
		c.Width = sirina;
		dataGridTableStyle1.GridColumnStyles.Add(c);
	}

	/// <summary>
	/// Adds a button of the register's own before Izbor, e.g. one that opens a register it uses.
	/// </summary>
	protected void Dugme(string tekst, string opis, EventHandler akcija)
	{
		ToolBarButton dugme = new ToolBarButton(tekst);
		dugme.ToolTipText = opis;
		// The handler is kept in Tag; toolBar1_ButtonClick invokes any button whose Tag is an
		// EventHandler, so no other wiring is needed.
		dugme.Tag = akcija;
		// Izbor stays last; Add, unlike Mono's Insert, gives the button its toolbar.
		toolBar1.Buttons.Remove(toolBarButton7);
		toolBar1.Buttons.Remove(toolBarButton11);
		// Example: two Dugme calls give ... Arhiva, first, second, separator, Izbor, because each
		// call removes the separator and Izbor and appends them again after the new button.
		toolBar1.Buttons.AddRange(new ToolBarButton[]{dugme, toolBarButton7, toolBarButton11});
	}

	/// <summary>
	/// Loads the rows. tabela names the DataTable and the table style alike, or the grid ignores
	/// the columns; every alias in komanda must be unique, since a saved row is read back through
	/// it. arhiva shows the Arhiva toggle, for tables with Arhiviran.
	/// </summary>
	protected void SetovanjeTabele(string komanda, string tabela, string kljuc, string sort, bool arhiva)
	{
		this.komanda = komanda;
		this.kljuc = kljuc;
		this.arhiva = arhiva;
		this.dataGridTableStyle1.MappingName = tabela;
		this.toolBarButton12.Visible = arhiva;
		this.table = DbSelect.Select(komanda, tabela);
		// The view starts unfiltered; SetovanjeFiltera sets RowFilter before the grid is bound, so
		// the first display is already filtered.
		this.pogled = new System.Data.DataView(this.table,"",sort,System.Data.DataViewRowState.CurrentRows);
		// Mono's read-only DataGrid fails on focus over an empty view that allows new rows.
		this.pogled.AllowNew = false;
		SetovanjeFiltera();
		this.dataGrid1.SetDataBinding(this.pogled,"");

		// The search strip is wired only here; calling SetovanjeTabele again, as FormRadnik does
		// after Spreme, points it at the rebuilt grid data.
		this.findToolStrip1.Grid = this.dataGrid1;
		this.findToolStrip1.XmlTitle = this.Text;
		this.findToolStrip1.FilterForm = this.fFilter;
	}

	/// <summary>
	/// The user filter applies while Filtriranje is pushed; with Arhiviran the list shows either
	/// current or archived rows (NULL counts as current), e.g. "(X) AND IsNull(Arhiviran,0) = FALSE".
	/// </summary>
	private void SetovanjeFiltera()
	{
		// Releasing Filtriranje keeps filter, so pushing it again restores the same filter without
		// reopening the dialog.
		string deo1 = toolBarButton9.Pushed ? filter : "";
		string deo2 = arhiva ? "IsNull(Arhiviran,0) = " + (toolBarButton12.Pushed ? "TRUE" : "FALSE") : "";
		// With no Arhiviran the user filter is used bare and unbracketed; with Filtriranje
		// released only the archive part remains; with both empty RowFilter is "" and every row
		// shows.
		if(deo1 != "" && deo2 != "")
			deo1 = "("+deo1+") AND ";
		pogled.RowFilter = deo1 + deo2;
		SetovanjeDugmica();
	}

	private void SetovanjeDugmica()
	{
		// Counts rows left after the filter, so a table whose rows are all archived shows no rows
		// and disables Pregled until Arhiva is pushed.
		bool dataGridDataIsAvailable = pogled.Count>0;
		this.toolBarButton1.Enabled = admin;
		this.toolBarButton2.Enabled = dataGridDataIsAvailable;
		this.toolBarButton3.Enabled = admin && dataGridDataIsAvailable;
		this.toolBarButton16.Enabled = admin && dataGridDataIsAvailable;
		// Arhiva starts released and is disabled for non-admins, so they always see only current
		// rows.
		this.toolBarButton12.Enabled = admin;
		this.toolBarButton7.Visible = izbor;
		this.toolBarButton11.Visible = izbor;
		this.toolBarButton11.Enabled = dataGridDataIsAvailable;

		// Runs last, so the rights have the last word.
		UcitavanjeOvlascenja();
	}
	#region OBRADA DOGADJAJA NA CONTROLAMA
	private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
	{
		// The tests are independent, with no else; the designer's buttons have no Tag, so the last
		// test reaches only buttons added by Dugme.
		if(e.Button.Equals(toolBarButton1))		Manipulacija(false,false);
		if(e.Button.Equals(toolBarButton2))		Manipulacija(true,true);
		if(e.Button.Equals(toolBarButton3))		Manipulacija(true,false);
		if(e.Button.Equals(toolBarButton16))	Brisanje();
		if(e.Button.Equals(toolBarButton6))		Pretraga();
		if(e.Button.Equals(toolBarButton8))		PostavljanjeFiltera();
		// Both toggles only recompute RowFilter from their current Pushed states.
		if(e.Button.Equals(toolBarButton9))		SetovanjeFiltera();
		if(e.Button.Equals(toolBarButton12))	SetovanjeFiltera();
		if(e.Button.Equals(toolBarButton11))	Izbor();
		if(e.Button.Tag is EventHandler)		((EventHandler)e.Button.Tag)(this, EventArgs.Empty);
	}
	#endregion
	#region FUNKCIJE KOJE RADE SVE
	/// <summary>
	/// (false,false) adds, (true,true) views, (true,false) edits.
	/// </summary>
	private void Manipulacija(bool izmena, bool pregled)
	{
		DataRowView red = null;
		int id = 0;
		if(izmena)
		{
			// The current row comes from the binding manager of the grid's source, which is
			// pogled, so it is a row of the sorted, filtered view.
			BindingManagerBase m = this.BindingContext[this.dataGrid1.DataSource,this.dataGrid1.DataMember];
			red = (DataRowView)m.Current;
			id = Convert.ToInt32(red[kljuc]);
			// Viewing is allowed even for rows that DozvoljenaIzmena refuses to edit.
			if(!pregled && !DozvoljenaIzmena(id))
				return;
		}

		DbObject entitet = Izmena(izmena,pregled,id);
		// Viewing never touches the table, and neither does a dialog closed without saving.
		if(entitet==null || pregled)
			return;
		// A new row had id 0 until it was saved; e.g. a saved key of 57 is read back with @p0 = 57
		// through the register's own query.
		if(!izmena)
			id = Convert.ToInt32(entitet.GetValue(kljuc));
		// The saved row is read back through the register's own query, so joined and computed
		// columns (names, 'Da'/'Ne') are right as well.
		DataTable sacuvano = DbSelect.Select("SELECT * FROM ("+komanda+") S WHERE S."+kljuc+" = @p0", "", id);
		if(sacuvano==null || sacuvano.Rows.Count==0)
			return;
		// An edited row is updated in place, so the view re-sorts it and drops it if it no longer
		// passes the row filter.
		DataRow novi = izmena ? red.Row : table.NewRow();
		// SELECT * over the same query yields the same columns in the same order, which is what
		// lets ItemArray be copied position by position.
		novi.ItemArray = sacuvano.Rows[0].ItemArray;
		if(!izmena)	table.Rows.Add(novi);
		Selekcija.DataGrid(dataGrid1,sacuvano.DefaultView[0],kljuc);
		// The first row added to an empty view must enable Pregled, Izmena, Brisanje and Izbor.
		SetovanjeDugmica();
	}

	private void Brisanje()
	{
		BindingManagerBase m = this.BindingContext[this.dataGrid1.DataSource,this.dataGrid1.DataMember];
		DataRowView red = (DataRowView)m.Current;
		int id = Convert.ToInt32(red[kljuc]);
		// Checked before the question, so a refused row never reaches the Yes/No prompt.
		if(!DozvoljenaIzmena(id))
			return;
		if(Razno.OdlukaDaNe("izabrani podatak","")!=DialogResult.Yes)
			return;

		// Delete refuses a row in use with "Podatak je u upotrebi".
		DbObject entitet = Entitet();
		entitet.SetValue(kljuc,id);
		// The grid row is removed only after the database delete succeeds; a refused delete leaves
		// the list unchanged.
		if(entitet.Delete())
		{
			red.Delete();
			Selekcija.DataGrid(dataGrid1,null,null);
		}
		// Runs whether or not the delete succeeded, so the buttons follow the remaining row count.
		SetovanjeDugmica();
	}

	private void Pretraga()
	{
		// The toggle starts pushed, matching the strip, which is visible at start.
		this.findToolStrip1.Visible = toolBarButton6.Pushed;
	}

	private void PostavljanjeFiltera()
	{
		if(this.fFilter.ShowDialog(this)==DialogResult.OK)
		{
			this.filter = this.fFilter.filter;
			// Confirming the dialog also pushes Filtriranje so the new filter applies at once;
			// cancelling keeps the old filter and toggle state.
			toolBarButton9.Pushed = true;
			SetovanjeFiltera();
		}
	}

	private void Izbor()
	{
		BindingManagerBase m = this.BindingContext[this.dataGrid1.DataSource,this.dataGrid1.DataMember];
		// Setting DialogResult closes the modal form and returns OK to the caller, which then
		// reads rezultat.
		this.rezultat = (DataRowView)m.Current;
		this.DialogResult = DialogResult.OK;
	}
	#endregion
}
}
