/*
 * Holds a dialog where the user builds a list of filter rows (field, criterion, value) and turns
 * them into a filter expression string in the public filter field. The constructor picks one of
 * many entity setups, which fill three parallel arrays: display names, column names and the kind
 * of each field. The kind decides which criteria appear and whether the value comes from a text
 * box, a date picker or neither. Confirming parses the rows into the expression and saves a copy
 * in lvOld. Each time the dialog becomes visible it restores that copy, so rows changed and then
 * cancelled are dropped.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;

namespace Osiguranje
{
	/// <summary>
	/// A row's Tag is the index of its field in sLista, sFilter and sTipovi, so all three arrays
	/// must keep the same order.
	/// </summary>
	public class FormDokumentFilter : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox comboBox1;
		private System.Windows.Forms.ComboBox comboBox2;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.ListView listView1;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Button button3;
		private System.Windows.Forms.RadioButton radioButton1;
		private System.Windows.Forms.RadioButton radioButton2;
		private System.Windows.Forms.Button button4;
		private System.Windows.Forms.Button button5;
		private System.Windows.Forms.DateTimePicker dateTimePicker1;
		/// <summary>
		/// Registers the fixed value list for a field of kind ftTip, keyed by its column name as
		/// found in sFilter. Hashtable.Add throws if the same name is registered twice.
		/// </summary>
		public void DodajTip( string nazivFiltera, string[] vrednosti )
		{
			tipovi.Add( nazivFiltera, vrednosti );
		}
		/// <summary>
		/// The order matters: PostavkaFormeFiltera must fill sLista, sFilter and sTipovi before the
		/// combo box is filled and the handlers that index those arrays run. tipForme must match
		/// one of its cases; otherwise sLista stays null and AddRange below throws.
		/// </summary>
		public FormDokumentFilter( FormFilterType tipForme ) : this()
		{
			PostavkaFormeFiltera( tipForme );

			// Gives the snapshot list the same columns as the visible list.
			for( int i = 0; i < listView1.Columns.Count; i++ )
				lvOld.Columns.Add( (ColumnHeader) listView1.Columns[i].Clone() );

			dateTimePicker1.Value = DateTime.Today;

			comboBox1.Items.AddRange( sLista );
			// Selecting index 0 raises comboBox1_SelectedIndexChanged, which fills the criteria
			// combo for the first field.
			comboBox1.SelectedIndex = 0;

			switch( tipForme )
			{
				// Tag 3 is the index of "DatumPolise" in the polise setup, so the default row
				// filters that column to the current year.
				case FormFilterType.fftPolise:
					ListViewItem lvi = listView1.Items.Add( new ListViewItem( new string[] { "Datum izdavanja", "Ove godine", "" } ) );
					lvi.Tag = 3;
					break;
				case FormFilterType.fftDokumenti:
					ListViewItem lviD = listView1.Items.Add( new ListViewItem( new string[] { "Datum izdavanja", "Ove godine", "" } ) );
					// Tag 8 is the index of "DatumIzdavanja" in the dokumenti setup.
					lviD.Tag = 8;
					break;
			}

			// Commits the default rows at once, so filter and the lvOld snapshot are already set
			// before the dialog is first shown.
			button5_Click( button5, null );
		}

		/// <summary>
		/// The expression built by ParseToFilter. It is an empty string when there are no rows.
		/// </summary>
		public string filter = "";
		/// <summary>
		/// Maps a column name to the string[] of values offered for a field of kind ftTip.
		/// </summary>
		Hashtable tipovi = new Hashtable();
		/// <summary>
		/// ParseToFilter matches these criterion labels by their text.
		/// </summary>
		string[] stringovi = new string[]{ "Sadrži", "Ne sadrži" };
		/// <summary>
		/// Order matters: the first four take a date from the picker. The last three compute their
		/// own range, and comboBox2_SelectedIndexChanged disables the picker for them by index.
		/// </summary>
		string[] datumi = new string[]{ "Ne kasnije od", "Ne ranije od", "Dana", "Ne dana", "Ovog meseca", "Prošlog meseca", "Ove godine" };
	
		private string[] sLista;
		private string[] sFilter;
		private FilterType[] sTipovi;
		/// <summary>
		/// Holds the rows from the last confirm. The VisibleChanged handler copies them back into
		/// listView1.
		/// </summary>
		ListView lvOld = new ListView();

		private ColumnHeader columnHeader1;
		private ColumnHeader columnHeader2;
		private ColumnHeader columnHeader3;

		private System.ComponentModel.Container components = null;

		public FormDokumentFilter()
		{
			InitializeComponent();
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
		/// <summary>
		/// dateTimePicker1 sits at the same spot as textBox1, and comboBox1_SelectedIndexChanged
		/// shows only one of them at a time. button5 is the accept button and commits the rows.
		/// button4 carries DialogResult.Cancel and closes the dialog without touching lvOld.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDokumentFilter));
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.comboBox2 = new System.Windows.Forms.ComboBox();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.button1 = new System.Windows.Forms.Button();
			this.listView1 = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.button2 = new System.Windows.Forms.Button();
			this.button3 = new System.Windows.Forms.Button();
			this.radioButton1 = new System.Windows.Forms.RadioButton();
			this.radioButton2 = new System.Windows.Forms.RadioButton();
			this.button4 = new System.Windows.Forms.Button();
			this.button5 = new System.Windows.Forms.Button();
			this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(100, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Polje:";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(152, 16);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(100, 16);
			this.label2.TabIndex = 1;
			this.label2.Text = "Kriterijum:";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(344, 16);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(100, 16);
			this.label3.TabIndex = 2;
			this.label3.Text = "Vrednost:";
			// 
			// comboBox1
			// 
			this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox1.Location = new System.Drawing.Point(16, 32);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(128, 21);
			this.comboBox1.TabIndex = 3;
			this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
			// 
			// comboBox2
			// 
			this.comboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox2.Location = new System.Drawing.Point(152, 32);
			this.comboBox2.Name = "comboBox2";
			this.comboBox2.Size = new System.Drawing.Size(184, 21);
			this.comboBox2.TabIndex = 4;
			this.comboBox2.SelectedIndexChanged += new System.EventHandler(this.comboBox2_SelectedIndexChanged);
			// 
			// textBox1
			// 
			this.textBox1.Location = new System.Drawing.Point(344, 32);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(168, 20);
			this.textBox1.TabIndex = 5;
			// 
			// button1
			// 
			this.button1.Image = ((System.Drawing.Image)(resources.GetObject("button1.Image")));
			this.button1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.button1.Location = new System.Drawing.Point(528, 26);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(112, 32);
			this.button1.TabIndex = 6;
			this.button1.Text = "Dodati";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// listView1
			// 
			this.listView1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						this.columnHeader1,
																						this.columnHeader2,
																						this.columnHeader3});
			this.listView1.FullRowSelect = true;
			this.listView1.GridLines = true;
			this.listView1.HideSelection = false;
			this.listView1.Location = new System.Drawing.Point(16, 72);
			this.listView1.Name = "listView1";
			this.listView1.Size = new System.Drawing.Size(496, 216);
			this.listView1.TabIndex = 7;
			this.listView1.UseCompatibleStateImageBehavior = false;
			this.listView1.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Polje";
			this.columnHeader1.Width = 165;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Kriterijum";
			this.columnHeader2.Width = 165;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "Vrednost";
			this.columnHeader3.Width = 165;
			// 
			// button2
			// 
			this.button2.Image = ((System.Drawing.Image)(resources.GetObject("button2.Image")));
			this.button2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.button2.Location = new System.Drawing.Point(528, 104);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(112, 32);
			this.button2.TabIndex = 8;
			this.button2.Text = "Ukloniti";
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// button3
			// 
			this.button3.Image = ((System.Drawing.Image)(resources.GetObject("button3.Image")));
			this.button3.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.button3.Location = new System.Drawing.Point(528, 144);
			this.button3.Name = "button3";
			this.button3.Size = new System.Drawing.Size(112, 32);
			this.button3.TabIndex = 9;
			this.button3.Text = "Ukloniti sve";
			this.button3.Click += new System.EventHandler(this.button3_Click);
			// 
			// radioButton1
			// 
			this.radioButton1.Checked = true;
			this.radioButton1.Location = new System.Drawing.Point(24, 304);
			this.radioButton1.Name = "radioButton1";
			this.radioButton1.Size = new System.Drawing.Size(208, 24);
			this.radioButton1.TabIndex = 11;
			this.radioButton1.TabStop = true;
			this.radioButton1.Text = "Svi kriterijumi moraju biti zadovoljeni";
			// 
			// radioButton2
			// 
			this.radioButton2.Location = new System.Drawing.Point(24, 328);
			this.radioButton2.Name = "radioButton2";
			this.radioButton2.Size = new System.Drawing.Size(248, 24);
			this.radioButton2.TabIndex = 12;
			this.radioButton2.Text = "Makar jedan kriterijum mora biti zadovoljen";
			// 
			// button4
			// 
			this.button4.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button4.Image = ((System.Drawing.Image)(resources.GetObject("button4.Image")));
			this.button4.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.button4.Location = new System.Drawing.Point(528, 320);
			this.button4.Name = "button4";
			this.button4.Size = new System.Drawing.Size(112, 32);
			this.button4.TabIndex = 14;
			this.button4.Text = "Izlaz";
			// 
			// button5
			// 
			this.button5.Image = ((System.Drawing.Image)(resources.GetObject("button5.Image")));
			this.button5.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.button5.Location = new System.Drawing.Point(408, 320);
			this.button5.Name = "button5";
			this.button5.Size = new System.Drawing.Size(112, 32);
			this.button5.TabIndex = 13;
			this.button5.Text = "Potvrda";
			this.button5.Click += new System.EventHandler(this.button5_Click);
			// 
			// dateTimePicker1
			// 
			this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dateTimePicker1.Location = new System.Drawing.Point(344, 32);
			this.dateTimePicker1.Name = "dateTimePicker1";
			this.dateTimePicker1.Size = new System.Drawing.Size(96, 20);
			this.dateTimePicker1.TabIndex = 15;
			this.dateTimePicker1.Value = new System.DateTime(2004, 6, 1, 0, 0, 0, 0);
			// 
			// FormDokumentFilter
			// 
			this.AcceptButton = this.button5;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.button4;
			this.ClientSize = new System.Drawing.Size(650, 360);
			this.Controls.Add(this.dateTimePicker1);
			this.Controls.Add(this.button4);
			this.Controls.Add(this.button5);
			this.Controls.Add(this.radioButton2);
			this.Controls.Add(this.radioButton1);
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.button3);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.listView1);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.comboBox2);
			this.Controls.Add(this.comboBox1);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = global::Osiguranje.Properties.Resources.dalnelor;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormDokumentFilter";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.VisibleChanged += new System.EventHandler(this.FormDokumentFilter_VisibleChanged);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// Builds a readable summary of the current rows, joined by ", ". The final Substring drops
		/// the trailing separator. A row with an empty value prints its criterion as the value.
		/// Example: rows (Broj, Sadrži, 12) and (Datum izdavanja, Ove godine, "") give "Filter:
		/// Broj sadrži '12', Datum izdavanja = 'Ove godine'".
		/// </summary>
		public override string ToString()
		{
			if( listView1.Items.Count <= 0 )
				return "";

			string s = "Filter: ";
			foreach( ListViewItem lvi in listView1.Items )
			{
				s += lvi.Text + " ";
				if( lvi.SubItems[2].Text == "" )
					s += "= '" + lvi.SubItems[1].Text + "'";
				else
					s += lvi.SubItems[1].Text.ToLower() +
						" '" + lvi.SubItems[2].Text + "'";
				s += ", ";
			}
			s = s.Substring( 0, s.Length - 2 );
			return s;
		}

		/// <summary>
		/// Runs on both show and hide, and only acts on show. It replaces the current rows with
		/// clones of the committed snapshot, so edits made before a cancel do not carry over.
		/// </summary>
		private void FormDokumentFilter_VisibleChanged( object sender, EventArgs e )
		{
			if( Visible )
			{
				listView1.Items.Clear();
				for( int i = 0; i < lvOld.Items.Count; i++ )
					listView1.Items.Add( (ListViewItem) lvOld.Items[i].Clone() );
			}
		}

		/// <summary>
		/// Rebuilds the criteria list for the selected field. For ftTip the criteria are the
		/// field's fixed values, looked up in tipovi by column name, and there is no separate value
		/// input. Unset sTipovi entries keep FilterType's default value.
		/// </summary>
		private void comboBox1_SelectedIndexChanged( object sender, EventArgs e )
		{
			comboBox2.Items.Clear();
			switch( sTipovi[comboBox1.SelectedIndex] )
			{
				case FilterType.ftTip:
					comboBox2.Items.AddRange( (string[])tipovi[ sFilter[ comboBox1.SelectedIndex ] ] );
					textBox1.Visible = dateTimePicker1.Visible = label3.Visible = false;
					break;
				case FilterType.ftDatum:
					comboBox2.Items.AddRange( datumi );
					textBox1.Visible = false;
					label3.Visible = dateTimePicker1.Visible = true;
					break;
				case FilterType.ftString:
					comboBox2.Items.AddRange( stringovi );
					label3.Visible = textBox1.Visible = true;
					dateTimePicker1.Visible = false;
					break;
			}
			// This assumes the switch added at least one item, since index 0 on an empty list
			// throws.
			comboBox2.SelectedIndex = 0;
		}
		private void comboBox2_SelectedIndexChanged(object sender, EventArgs e)
		{
			// For date fields, only criteria 0 to 3 ("Ne kasnije od" through "Ne dana") need a
			// date. Month and year criteria compute their own range.
			if( sTipovi[comboBox1.SelectedIndex] == FilterType.ftDatum )
				dateTimePicker1.Enabled = ( comboBox2.SelectedIndex < 4 );
		}
		/// <summary>
		/// The value comes from whichever input is visible and enabled, with the date picker taking
		/// priority. For ftTip fields and computed date criteria both inputs are hidden or
		/// disabled, so the value stays "" and the chosen item in the criterion column carries the
		/// meaning.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			string vrednost = "";
			if( textBox1.Visible && textBox1.Enabled )
				vrednost = textBox1.Text.Trim();
			if( dateTimePicker1.Visible && dateTimePicker1.Enabled )
				vrednost = dateTimePicker1.Value.ToShortDateString();

			ListViewItem lvi = listView1.Items.Add( new ListViewItem( new string[] {
				comboBox1.Text, comboBox2.Text, vrednost } ) );
			lvi.Tag = comboBox1.SelectedIndex;
		}
		private void button2_Click(object sender, System.EventArgs e)
		{
			// Removes items from the end backwards, so each removal does not shift the indices of
			// the selected items not yet removed.
			for( int i = listView1.SelectedItems.Count - 1; i >= 0; i-- )
				listView1.Items.Remove( listView1.SelectedItems[i] );
		}

		private void button3_Click(object sender, System.EventArgs e)
		{
			listView1.Items.Clear();
		}
		/// <summary>
		/// Builds the expression first, then replaces the snapshot with clones of the current rows,
		/// so the next showing restores exactly what was confirmed.
		/// </summary>
		private void button5_Click(object sender, System.EventArgs e)
		{
			ParseToFilter();
			lvOld.Items.Clear();
			for( int i = 0; i < listView1.Items.Count; i++ )
				lvOld.Items.Add( (ListViewItem) listView1.Items[i].Clone() );
			DialogResult = DialogResult.OK;
		}
		/// <summary>
		/// Wraps each row in parentheses and joins the rows with AND or OR, depending on the radio
		/// buttons. Example with AND: (Broj, Sadrži, O'K) and (Storno, Da) give "(Broj LIKE
		/// '*O''K*') AND (Storno = 'Da')".
		/// </summary>
		private void ParseToFilter()
		{
			string and = radioButton1.Checked ? " AND " : " OR ";
			filter = "";
			if( listView1.Items.Count == 0 )
				return;
			for( int i = 0; i < listView1.Items.Count; i++ )
			{
				// Each row except the first closes the previous row's parenthesis before the
				// joiner. The last one is closed after the loop.
				if( i > 0 )
					filter += ")" + and;
				// The Tag set when the row was added selects the column name.
				filter += "(" + sFilter[(int)listView1.Items[i].Tag];
				string s = listView1.Items[i].SubItems[1].Text;
				// Criteria are recognised by comparing their label text in the order written. Any
				// text that matches no label is treated as a fixed ftTip value.
				if( s == stringovi[0] )
					filter += " LIKE ";
				else
					if( s == stringovi[1] )
					filter += " NOT LIKE ";
				else
					if( s == datumi[0] )
					filter += " <= ";
				else
					if( s == datumi[1] )
					filter += " >= ";
				else
					if( s == datumi[2] )
					filter += " = ";
				else
					if( s == datumi[3] )
					filter += " <> ";
				else
					if( s == datumi[4] || s == datumi[5] || s == datumi[6] )
				{
					// Computes a closed range for the month and year criteria. For "Prošlog
					// meseca" AddMonths(-1) runs first, so in January both Year and Month come
					// from December of the previous year. GetDaysInMonth gives the last day, for
					// example 28 or 29 for February.
					GregorianCalendar gc = new GregorianCalendar();
					DateTime dt = DateTime.Today;
					if( s == datumi[5] )
						dt = dt.AddMonths(-1);
					DateTime dtOd, dtDo;
					if( s == datumi[4] || s == datumi[5] )
					{
						dtOd = new DateTime( dt.Year, dt.Month, 1 );
						dtDo = new DateTime( dt.Year, dt.Month,
							gc.GetDaysInMonth( dt.Year, dt.Month ) );
					}
					else
					{
						dtOd = new DateTime( dt.Year, 1, 1 );
						dtDo = new DateTime( dt.Year, 12, 31 );
					}
					filter += " >= '" + dtOd.ToShortDateString() + "' AND " +
						sFilter[(int)listView1.Items[i].Tag] + 
						" <= '" + dtDo.ToShortDateString() + "'";
					// The range already holds its own values, so the shared value append below is
					// skipped.
					continue;
				}
				else
				{
					// A fixed ftTip value is compared for equality, using the criterion text
					// itself as the value.
					filter += " = '" + s + "'";
					continue;
				}
				// Only LIKE and NOT LIKE wrap the value in "*" wildcards. Single quotes in the
				// value are doubled so they stay inside the quoted literal.
				string apostrofi = s == stringovi[0] || s == stringovi[1] ? "*" : "";
				filter += "'" + apostrofi + listView1.Items[i].SubItems[2].Text.Replace( "'", "''" ) + apostrofi + "'";
			}
			filter += ")";
		}
		/// <summary>
		/// Sets the title and the three parallel arrays for one entity, with column names in the
		/// same order as the display names. Fields given ftTip must also get a value list through
		/// DodajTip under the same column name, because comboBox1_SelectedIndexChanged casts that
		/// lookup to string[].
		/// </summary>
		private void PostavkaFormeFiltera( FormFilterType tipForme )
		{
			switch( tipForme )
			{
				case FormFilterType.fftPartneri:
					this.Text = "Filtriranje registra partnera";
					sLista = new string[] { "Šifra", "Naziv partnera", "Povezano lice", "PIB", "Opis delatnosti", "Adresa", "PTT broj", "Grad / Mesto", "Telefon", "Faks", "E-Mail", "Kontakt osoba" };
					sFilter = new string[] { "Sifra", "Naziv", "PovezanoLice", "PIB", "OpisDelatnosti", "Adresa", "PTTBroj", "Grad", "Telefon", "Faks", "EMail", "Lice" };
					sTipovi = new FilterType[sLista.Length];
					sTipovi[2] = FilterType.ftTip;
					DodajTip( "PovezanoLice", new string[] { "Da", "Ne" } );
					break;
				case FormFilterType.fftGradovi:
					this.Text = "Filtriranje registra gradova / mesta";
					sLista = new string[] { "Naziv grada/mesta", "PTT broj" };
					sFilter = new string[] { "Naziv", "PTTBroj" };
					sTipovi = new FilterType[sLista.Length];
					break;
				case FormFilterType.fftDelatnosti:
					this.Text = "Filtriranje registra delatnosti";
					sLista = new string[] { "Naziv delatnosti", "Opis" };
					sFilter = new string[] { "Naziv", "Opis" };
					sTipovi = new FilterType[sLista.Length];
					break;
				case FormFilterType.fftUpitnici:
					this.Text = "Filtriranje registra upitnika";
					sLista = new string[] { "Naziv upitnika", "Dokument" };
					sFilter = new string[] { "Naziv", "Dokument" };
					sTipovi = new FilterType[sLista.Length];
					break;
				case FormFilterType.fftValute:
					this.Text = "Filtriranje kursne liste";
					sLista = new string[] { "Naziv valute", "Oznaka", "Prodajni kurs", "Srednji kurs", "Kupovni kurs" };
					sFilter = new string[] { "Naziv", "Oznaka", "ProdajniKurs", "SrednjiKurs", "KupovniKurs" };
					sTipovi = new FilterType[sLista.Length];
					break;
				case FormFilterType.fftVrstePoreza:
					this.Text = "Filtriranje registra vrsti poreza";
					sLista = new string[] { "Naziv vrste poreza" };
					sFilter = new string[] { "Naziv" };
					sTipovi = new FilterType[sLista.Length];
					break;
				case FormFilterType.fftPorezi:
					this.Text = "Filtriranje registra poreza";
					sLista = new string[] { "Naziv poreza", "Vrsta poreza", "Stopa" };
					sFilter = new string[] { "Naziv", "VrstaPoreza", "PNP" };
					sTipovi = new FilterType[sLista.Length];
					break;
				case FormFilterType.fftPonude:
					this.Text = "Filtriranje pregleda ponuda";
					sLista = new string[] { "Broj", "Datum slanja", "Datum odgovora", "Šifra NBS", "Vrsta osiguranja", "Šifra partnera", "Partner" };
					sFilter = new string[] { "Broj", "DatumSlanja", "DatumOdgovora", "OsSifra", "OsNaziv", "ParSifra", "ParNaziv" };
					sTipovi = new FilterType[sLista.Length];
					sTipovi[1] = FilterType.ftDatum; sTipovi[2] = FilterType.ftDatum;
					break;
				case FormFilterType.fftPolise:
					this.Text = "Filtriranje pregleda polisa";
					sLista = new string[] { "Broj", "Fakturisano", "Vrsta polise", "Datum izdavanja", "Datum početka", 
											  "Datum završetka", "Šifra NBS", "Vrsta osiguranja", "Storno", "Ugovarač", "Broker" };
					sFilter = new string[] { "Broj", "Fakturisano", "vpNaziv", "DatumPolise", "DatumPocetka", 
											   "DatumZavrsetka", "oSifra", "oNaziv", "Storno", "ugNaziv", "brNaziv" };
					sTipovi = new FilterType[sLista.Length];
					sTipovi[1] = FilterType.ftTip;
					sTipovi[2] = FilterType.ftTip; 
					sTipovi[3] = FilterType.ftDatum; sTipovi[4] = FilterType.ftDatum; sTipovi[5] = FilterType.ftDatum;
					sTipovi[8] = FilterType.ftTip;
					// The value list "" and "!" is passed to the expression as an equality value.
					DodajTip( "Fakturisano", new string[] { "", "!" } );
					DodajTip( "vpNaziv", new string[] { "Osnovna polisa", "Saosiguravanje", "Reosiguravanje" } );
					DodajTip( "Storno", new string[] { "Da", "Ne" } );
					break;
				case FormFilterType.fftBanke:
					this.Text = "Filtriranje registra banaka";
					sLista = new string[] { "Naziv banke", "Adresa", "Telefon", "Lice" };
					sFilter = new string[] { "Naziv", "Adresa", "Telefon", "Lice" };
					sTipovi = new FilterType[sLista.Length];
					break;
				case FormFilterType.fftZiroRacuni:
					this.Text = "Filtriranje registra žiro računa";
					sLista = new string[] { "Naziv banke", "Broj računa", "Naziv valute" };
					sFilter = new string[] { "NazivBanke", "Racun", "NazivValute" };
					sTipovi = new FilterType[sLista.Length];
					break;
				case FormFilterType.fftVrsteDokumenata:
					this.Text = "Filtriranje registra vrsta dokumenata";
					sLista = new string[] { "Naziv vrste dokumenta", "Opis" };
					sFilter = new string[] { "Naziv", "Opis" };
					sTipovi = new FilterType[sLista.Length];
					break;
				case FormFilterType.fftDokumenti:
					this.Text = "Filtriranje registra dokumenata";
					sLista = new string[] { "Broj", "Vrsta dokumenta", "Polisa", "Partner", "Osnovica", "Porez", "Valuta", 
											  "Tekući račun", "Datum izdavanja", "Datum prijema", "Datum početka", "Datum završetka" };
					sFilter = new string[] { "Broj", "dvNaziv", "poBroj", "paNaziv", "IznosOsnovica", "IznosPDV", "vNaziv", "brRacun", 
											   "DatumIzdavanja", "DatumPrijema", "DatumPocetka", "DatumZavrsetka" };
					sTipovi = new FilterType[sLista.Length];
					sTipovi[8] = FilterType.ftDatum; sTipovi[9] = FilterType.ftDatum; sTipovi[10] = FilterType.ftDatum; sTipovi[11] = FilterType.ftDatum;
					break;
				case FormFilterType.fftStete:
					this.Text = "Filtriranje registra šteta";
					sLista = new string[] { "Broj", "Status štete", "Datum prijave", "Datum štete", "Polisa", "Partner", "Adresa", "Suma osiguranja", "Iznos štete", "Storno" };
					sFilter = new string[] { "Broj", "ssNaziv", "DatumPrijave", "DatumStete", "pBroj", "paNaziv", "paAdresa", "SumaOsiguranja", "Iznos", "Storno" };
					sTipovi = new FilterType[sLista.Length];
					sTipovi[1] = FilterType.ftTip;
					sTipovi[2] = FilterType.ftDatum; sTipovi[3] = FilterType.ftDatum;
					sTipovi[9] = FilterType.ftTip;
					DodajTip( "ssNaziv", new string[] { "Redovna", "Prigovor", "Sudska", "Zaključena" } );
					DodajTip( "Storno", new string[] { "Da", "Ne" } );
					break;
				case FormFilterType.fftOtvoreneStavke:
					this.Text = "Filtriranje liste dokumenata";
					sLista = new string[] { "Broj", "Datum izdavanja", "Partner", "Valuta" };
					sFilter = new string[] { "Broj", "DatumIzdavanja", "paNaziv", "vNaziv" };
					sTipovi = new FilterType[sLista.Length];
					sTipovi[1] = FilterType.ftDatum;
					break;
				case FormFilterType.fftZaposleni:
					this.Text = "Filtriranje registra zaposlenih";
					sLista = new string[] { "Šifra", "Ime", "Prezime", "JMBG", "Stručna sprema", "Mesto", "Adresa", "Telefon" };
					sFilter = new string[] { "Sifra", "Ime", "Prezime", "JMBG", "NazivSpreme", "Mesto", "Adresa", "Telefon" };
					sTipovi = new FilterType[sLista.Length];
					break;
				case FormFilterType.fftSpreme:
					this.Text = "Filtriranje registra stručnih sprema";
					sLista = new string[] { "Naziv stručne spreme" };
					sFilter = new string[] { "Naziv" };
					sTipovi = new FilterType[sLista.Length];
					break;
				case FormFilterType.fftUzrociSteta:
					this.Text = "Filtriranje registra uzroka šteta";
					sLista = new string[] { "Tekst uzroka štete" };
					sFilter = new string[] { "Naziv" };
					sTipovi = new FilterType[sLista.Length];
					break;
				case FormFilterType.fftUgovori:
					this.Text = "Filtriranje registra ugovora o reosiguranju";
					sLista = new string[] { "Broj ugovora", "Partner", "Datum", "Provizija" };
					sFilter = new string[] { "Broj", "Naziv", "Datum", "Provizija" };
					sTipovi = new FilterType[sLista.Length];
					sTipovi[2] = FilterType.ftDatum;
					break;
				case FormFilterType.fftVrsteNovcanihTokova:
					this.Text = "Filtriranje vrsta novčanih tokova";
					sLista = new string[] { "Šifra", "Naziv vrste novčanog toka" };
					sFilter = new string[] { "Sifra", "Naziv" };
					sTipovi = new FilterType[sLista.Length];
					break;
				case FormFilterType.fftEndorsmenti:
					this.Text = "Filtriranje liste endorsmenta / priloga";
					sLista = new string[] { "Naziv endorsmenta / priloga", "Dokument", "Na srpskom" };
					sFilter = new string[] { "Naziv", "Dokument", "Domace" };
					sTipovi = new FilterType[sLista.Length];
					sTipovi[2] = FilterType.ftTip;
					DodajTip( "Domace", new string[] { "Da", "Ne" } );
					break;
				case FormFilterType.fftRezervacijeSteta:
					this.Text = "Filtriranje rezervacija šteta";
					sLista = new string[] { "Broj", "Datum rezervacije", "Ukupan iznos" };
					sFilter = new string[] { "Broj", "DatumIzdavanja", "IznosOsnovica" };
					sTipovi = new FilterType[sLista.Length];
					sTipovi[1] = FilterType.ftDatum;
					break;
			}
		}
	}
}
