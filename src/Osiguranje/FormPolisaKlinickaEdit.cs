/*
 * Edits, creates or shows one insurance policy, loading its co-insurers and reinsurers, insured
 * parties, items, conditions, MMS data, study data and investigators by policy id. The
 * constructor's flags choose the path: edit or annex loads the stored policy, otherwise creation
 * defaults are filled in, and preview then locks the controls. For an annex, each loaded
 * co-insurer and item row is queued as a new record in sareosigPolise or stavkePolise. Totals flow
 * from SetovanjeUkupno into SetovanjeSumarno and then SetovanjeDugmica, which enables controls
 * from the results. Amount boxes use ',' as the decimal mark and '.' between thousands groups:
 * TxtKeyPress filters keys and sets trebaTxtChanged, which TxtTextChanged consumes to regroup the
 * text and restore the caret.
 */
namespace Osiguranje {
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Data;
	using DBPersistance;
	using LorreBex.Kontrole;
	
	public partial class FormPolisaKlinickaEdit : System.Windows.Forms.Form {
		/// <summary>
		/// Queued add events for items copied into an annex; each copied row's PolisaStavka is
		/// replaced by what AddEvent returns, so the grid row refers to the queued record.
		/// </summary>
		private DbObjectArray stavkePolise = new DbObjectArray();
		/// <summary>
		/// Queued add events for co-insurer and reinsurer rows copied into an annex, kept the same
		/// way as stavkePolise.
		/// </summary>
		private DbObjectArray sareosigPolise = new DbObjectArray();
		/// <summary>
		/// One flag for the whole form, so only the very first call to TxtTextChanged is skipped,
		/// whichever box raised it.
		/// </summary>
		private bool prviPut = true;
		
		/// <summary>
		/// Set by TxtKeyPress and cleared by TxtTextChanged before it rewrites the text, so the
		/// TextChanged raised by that rewrite does nothing.
		/// </summary>
		private bool trebaTxtChanged = false;
		/// <summary>
		/// Raised around programmatic selections and value changes in the constructor.
		/// </summary>
		private bool zabrana = false;
		
		private System.ComponentModel.IContainer components = null;
		
		/// <summary>
		/// pregled can be combined with either of the other two; it only locks controls after the
		/// data is loaded.
		/// </summary>
		private bool izmena, pregled, aneks;
		private Kombo komVrstaPolise, komPonuda, komPredPolisa, komOsiguranje, komUgovarac, komBroker, komValuta;
		private DataTable sareosig, osiguranici, stavke;
		private DBCheckedListBox clbUslovi;
		private MMS mms;
		// FormPolisa reads the saved policy, and for an annex the new policy's id.
		public Polisa polisa;
		public int idPolisaAneks;
		
		/// <summary>
		/// The insurance kinds comboBox3 offers. FormPolisaEdit and FormPolisaTransportaEdit are this
		/// form for other kinds: without the study data and investigators (Klinicka false), and with
		/// their own policy fields, which PostavljanjePolise sets before the policy is saved.
		/// </summary>
		protected virtual string UslovOsiguranja { get { return "SifraNBS = '1318'"; } }
		protected virtual bool Klinicka { get { return true; } }
		protected virtual void PostavljanjePolise() { }
		
		public FormPolisaKlinickaEdit() {
			InitializeComponent();
		}
		
		/// <summary>
		/// idPolise is concatenated into every query; idPonude, when not null, preselects that
		/// offer for a new policy only.
		/// </summary>
		public FormPolisaKlinickaEdit(bool izmena,bool pregled,int idPolise,string idPonude,bool aneks) : this() {
			bool pregTrue = false;
			
			this.izmena = izmena;
			this.pregled = pregled;
			this.aneks = aneks;
			idPolisaAneks = 0;
			
			zabrana = true;
			
			komVrstaPolise = new Kombo(comboBox8,"o_VrstaPolise","VrstaPolise",new string[] { "Naziv" },false,"");
			komVrstaPolise.PopunitiKombo();
			
			komPonuda = new Kombo(comboBox1,"o_Ponuda","Ponuda",null,true,"");
			komPonuda.PopunitiKombo("SELECT Ponuda,CONCAT(Broj,' / ',Godina)AS Tekst FROM o_Ponuda WHERE Arhiviran = FALSE ORDER BY Tekst","Tekst");
			
			komPredPolisa = new Kombo(comboBox2,"o_Polisa","Polisa",null,true,"");
			komPredPolisa.PopunitiKombo("SELECT P.Polisa,P.Broj AS Tekst FROM o_Polisa P ORDER BY Tekst","Tekst");
			
			komOsiguranje = new Kombo(comboBox3,"o_Osiguranje","Osiguranje",null,false,"");
			komOsiguranje.PopunitiKombo("SELECT Osiguranje,CONCAT(SifraNBS,' - ',Naziv)AS Tekst FROM o_Osiguranje WHERE " + UslovOsiguranja,"Tekst");
			
			komUgovarac = new Kombo(comboBox4,"Partner","Partner",new string[] { "Sifra", " - ", "Naziv", },false,"");
			komUgovarac.PopunitiKombo();
			
			komBroker = new Kombo(comboBox6,"Partner","Partner",new string[] { "Sifra", " - ", "Naziv" },true,"");
			komBroker.PopunitiKombo();
			
			komValuta = new Kombo(comboBox7,"o_Valuta","Valuta",new string[] { "Oznaka" },false,"");
			komValuta.PopunitiKombo();
			
			zabrana = false;
			
			// Vrsta is 'RE' for reinsurance rows and 'SA' for all others.
			sareosig = DbSelect.Select("SELECT O.*,P.Naziv,IF(O.Reosiguranje=TRUE,'RE','SA')AS Vrsta FROM o_Osiguravac O, Partner P WHERE O.Partner = P.Partner AND Polisa = " + idPolise,"Osiguravaci");
			// The grids show views that allow no new rows, since Mono's DataGrid fails taking the focus
			// over an empty view that does; rows are added through the tables' DefaultView.
			dataGrid3.SetDataBinding(new DataView(sareosig) { AllowNew = false },"");
			
			// In an annex every loaded row becomes a new record, with the same values and the
			// policy id it was loaded with.
			if(aneks) {
				foreach(DataRow dr in sareosig.Rows) {
					Osiguravac sareos = new Osiguravac();
					sareos.SetValue("Osiguravac",dr["Osiguravac"]);
					sareos.SetValue("Partner",dr["Partner"]);
					sareos.SetValue("Polisa",dr["Polisa"]);
					sareos.SetValue("RezijskiDodatak",dr["RezijskiDodatak"]);
					sareos.SetValue("RezijskiDodatakProc",dr["RezijskiDodatakProc"]);
					sareos.SetValue("TehnickaPremija",dr["TehnickaPremija"]);
					sareos.SetValue("TehnickaPremijaProc",dr["TehnickaPremijaProc"]);
					sareos.SetValue("ProvizijaBrokeraProc",dr["ProvizijaBrokeraProc"]);
					sareos.SetValue("Provizija",dr["Provizija"]);
					sareos.SetValue("ProvizijaProc",dr["ProvizijaProc"]);
					sareos.SetValue("Datum",dr["Datum"]);
					sareos.SetValue("BrojDana",dr["BrojDana"]);
					sareos.SetValue("Reosiguranje",dr["Reosiguranje"]);
					sareos.SetValue("Fakultativ",dr["Fakultativ"]);
					dr["Osiguravac"] = sareosigPolise.AddEvent(0,sareos,DbEventType.dbeAdd);
				}
			}
			
			osiguranici = DbSelect.Select("SELECT O.*,P.Naziv FROM o_Osiguranici O, Partner P WHERE O.Partner = P.Partner AND Polisa = " + idPolise,"Osiguranici");
			dataGrid2.SetDataBinding(new DataView(osiguranici) { AllowNew = false },"");
			
			// Cekirano is TRUE for every loaded item.
			stavke = DbSelect.Select("SELECT *,TRUE AS Cekirano FROM o_PolisaStavka WHERE Polisa = " + idPolise,"StavkePolise");
			dataGrid1.SetDataBinding(new DataView(stavke) { AllowNew = false },"");
			
			if(aneks) {
				foreach(DataRow dr in stavke.Rows) {
					PolisaStavka ps = new PolisaStavka();
					ps.SetValue("PolisaStavka",dr["PolisaStavka"]);
					ps.SetValue("Polisa",dr["Polisa"]);
					ps.SetValue("Opis",dr["Opis"]);
					ps.SetValue("Tarifa",dr["Tarifa"]);
					ps.SetValue("TarifnaGrupa",dr["TarifnaGrupa"]);
					ps.SetValue("SumaOsiguranja",dr["SumaOsiguranja"]);
					ps.SetValue("PremijskaStopa",dr["PremijskaStopa"]);
					ps.SetValue("Premija",dr["Premija"]);
					ps.SetValue("T_SumaOsiguranja",dr["T_SumaOsiguranja"]);
					ps.SetValue("T_PremijskaStopa",dr["T_PremijskaStopa"]);
					ps.SetValue("T_Premija",dr["T_Premija"]);
					dr["PolisaStavka"] = stavkePolise.AddEvent(0,ps,DbEventType.dbeAdd);
				}
			}
			
			// The LEFT JOIN lists every condition, with Cekirano true only where a link to this
			// policy exists.
			clbUslovi = new DBCheckedListBox(checkedListBox1,"SELECT UO.*, PU.Polisa, (PU.Polisa IS NOT NULL)AS Cekirano FROM o_UslovOsiguranja UO LEFT JOIN o_PolisaUslovi PU ON UO.UslovOsiguranja = PU.UslovOsiguranja AND PU.Polisa = " + idPolise,"UslovOsiguranja","Tekst","Cekirano");
			
			zabrana = true;
			
			comboBox3.SelectedIndex = 0;
			
			zabrana = false;
			
			// polisa must exist before SetovanjeUkupno runs, because SetovanjeSumarno reads
			// polisa.IsNullValue.
			polisa = new Polisa();
			polisa.SetValue("Polisa",idPolise);
			
			mms = new MMS();
			mms.SetValue("Polisa",idPolise);
			
			SetovanjeUkupno();
			
			if(izmena || aneks) {
				if(aneks) {
					Text += " - izrada aneksa";
				}
				else {
					Text += " - izmena";
				}
				
				checkBox1.Visible = false;
				
				// If the load fails, the fields keep their designer values.
				if(polisa.Load()) {
					if(aneks) {
						string brojas = polisa.GetValue("Broj").ToString();
						brojas = Razno.nadjiBrojAneksPolisa(brojas,false);
						polisa.SetValue("Broj",brojas);
					}
					
					textBox1.Text = polisa.GetValue("Broj").ToString();
					textBox12.Text = polisa.GetValue("Kolicina").ToString();
					textBox7.Text = polisa.GetValue("Komentar").ToString();
					textBox24.Text = polisa.GetValue("ListPokrica").ToString();
					
					komVrstaPolise.Selekcija(polisa.GetValue("VrstaPolise").ToString());
					komPonuda.Selekcija(polisa.GetValue("Ponuda").ToString());
					komPredPolisa.Selekcija(polisa.GetValue("Pred_Polisa").ToString());
					komOsiguranje.Selekcija(polisa.GetValue("Osiguranje").ToString());
					
					// Runs the insurance handler once after the stored insurance is selected; the
					// creation path does the same after its defaults.
					comboBox3_SelectedIndexChanged(null,null);
					
					komUgovarac.Selekcija(polisa.GetValue("Ugovarac").ToString());
					komBroker.Selekcija(polisa.GetValue("Broker").ToString());
					
					zabrana = true;
					komValuta.Selekcija(polisa.GetValue("Valuta").ToString());
					lblValuta.Text = comboBox7.Text;
					label53.Text = Format.DbCurrency(polisa.GetValue("Kurs"),4);
					// Recomputed once the stored rate is in label53, since the earlier
					// SetovanjeUkupno used whatever label53 held then.
					SetovanjeSumarno();
					zabrana = false;
					
					textBox3.Text = Format.DbCurrency(polisa.GetValue("TehnickaPremija"),2);
					textBox5.Text = Format.DbCurrency(polisa.GetValue("RezijskiDodatak"),2);
					textBox10.Text = Format.DbCurrency(polisa.GetValue("ProvizijaBrokera"),2);
					textBox18.Text = Format.DbCurrency(polisa.GetValue("S_ProvizijaBrokera"),2);
					textBox20.Text = Format.DbCurrency(polisa.GetValue("S_TehnickaPremija"),2);
					textBox22.Text = Format.DbCurrency(polisa.GetValue("S_RezijskiDodatak"),2);
					
					// A loaded MMS record overwrites textBox8, which SetovanjeSumarno has just
					// filled.
					if(mms.Load()) {
						textBox8.Text = Format.DbCurrency(mms.GetValue("SumaOsiguranja"),2);
						textBox13.Text = Format.DbCurrency(mms.GetValue("MMS"),2);
						textBox15.Text = Format.DbCurrency(mms.GetValue("Samopridrzaj"),2);
						textBox25.Text = mms.GetValue("Naslov").ToString();
						textBox26.Text = mms.GetValue("NazivReda1").ToString();
						textBox27.Text = mms.GetValue("VrednostReda1").ToString();
						textBox28.Text = mms.GetValue("NazivReda2").ToString();
						textBox29.Text = mms.GetValue("VrednostReda2").ToString();
						textBox30.Text = mms.GetValue("Napomena").ToString();
						textBox31.Text = mms.GetValue("ClanKomisije1").ToString();
						textBox32.Text = mms.GetValue("ClanKomisije2").ToString();
						textBox33.Text = mms.GetValue("ClanKomisije3").ToString();
						dateTimePicker4.Value = (DateTime)mms.GetValue("Datum");
					}
					zabrana = true;
					dateTimePicker1.Value = (DateTime)polisa.GetValue("DatumPolise");
					comboBox7.Tag = dateTimePicker1.Value;
					dateTimePicker2.Value = (DateTime)polisa.GetValue("DatumPocetka");
					dateTimePicker3.Value = (DateTime)polisa.GetValue("DatumZavrsetka");
					label39.Text = polisa.GetValue("BrojDana").ToString();
					
					// Example: start on the 1st and end on the 31st give 30 days; a stored 30
					// leaves chbZadnjiDan unchecked, and any other value, such as 31, checks it.
					if(Int32.Parse(label39.Text) == (dateTimePicker3.Value - dateTimePicker2.Value).Days)
						chbZadnjiDan.Checked = false;
					else
						chbZadnjiDan.Checked = true;
					
					zabrana = false;
					checkBox2.Checked = Bool.Parse(polisa.GetValue("NaNeodredjeno"));
					 
					string sql1 = "SELECT * FROM o_polisaklinickaekstra WHERE Polisa = "+ polisa.GetValue("Polisa");
					// Each field has its own try, so without a row the Rows[0] access fails and
					// every field falls back, while one unparsable amount resets only that field.
					DataTable dt1 = DbSelect.Select(sql1,"PolisaEkstra");
					//protocol name
					try{
						txtNazivStudije.Text = dt1.Rows[0]["NazivStudije"].ToString();
					}catch{
						txtNazivStudije.Text = "";
					}
					//protocol number
					try{
						txtBrojProtokola.Text = dt1.Rows[0]["BrojProtokola"].ToString();
					}catch{
						txtBrojProtokola.Text = "";
					}
					//patients from
					try{
						txtBrojPacijenataOd.Text = dt1.Rows[0]["BrojPacijenataOd"].ToString();
					}catch{
						txtBrojPacijenataOd.Text = "";
					}
					//patients to
					try{
						txtBrojPacijenataDo.Text = dt1.Rows[0]["BrojPacijenataDo"].ToString();
					}catch{
						txtBrojPacijenataDo.Text = "";
					}
					//stage
					try{
						txtBrojFaze.Text = dt1.Rows[0]["BrojFaze"].ToString();
					}catch{
						txtBrojFaze.Text = "";
					}
					//deductible
					try{
						// staviTacke needs a ',' in the text; doubleUIznos appends one when the
						// formatted number has none.
						txtFransiza.Text = doubleUIznos(Double.Parse(dt1.Rows[0]["Fransiza"].ToString()),2);
						staviTacke(txtFransiza);
					}catch{
						txtFransiza.Text = doubleUIznos(0,2);
					}
					//deductible %
					try{
						txtFransProc.Text = doubleUIznos(Double.Parse(dt1.Rows[0]["FransProc"].ToString()),2);
						staviTacke(txtFransProc);
					}catch{
						txtFransProc.Text = doubleUIznos(0,2);
					}
					
					string sqlPolisaIst = "SELECT i.IDIstrazivac, i.ImePrezime, i.NazivInstitucije, i.Adresa, i.Grad, i.Drzava" +
						" FROM o_istrazivac i, o_polisaistrazivaci pi" +
						" WHERE i.IDIstrazivac = pi.IDIstrazivac" +
						" AND pi.Polisa = "  + polisa.GetValue("Polisa");
					DataTable dtPolisaIst = DbSelect.Select(sqlPolisaIst , "PolisaIstrazitelji");
					dgvIstrazivaci.DataSource = dtPolisaIst;
				}
			}
			else {
				Text += " - kreiranje";
				polisa.SetValue("Arhiviran",false);
				polisa.SetValue("Storniran",false);
				
				checkBox1.Checked = true;
				
				zabrana = true;
				dateTimePicker1.Value = DateTime.Today;
				comboBox7.Tag = dateTimePicker1.Value;
				zabrana = false;
				// The chained assignment sets all three pickers to today.
				dateTimePicker2.Value = dateTimePicker3.Value = dateTimePicker4.Value = DateTime.Today;
				
				if(comboBox1.Items.Count > 0) comboBox1.SelectedIndex = 0;
				if(comboBox2.Items.Count > 0) comboBox2.SelectedIndex = 0;
				if(comboBox3.Items.Count > 0) comboBox3.SelectedIndex = 0;
				
				comboBox3_SelectedIndexChanged(null,null);
				
				if(comboBox4.Items.Count > 0) comboBox4.SelectedIndex = 0;
				if(comboBox6.Items.Count > 0) comboBox6.SelectedIndex = 0;
				if(comboBox8.Items.Count > 0) comboBox8.SelectedIndex = 0;
				
				textBox12.Text = "1";
				
				textBox10.Text = Format.DbCurrency(0,2);
				textBox19.Text = Format.DbCurrency(0,2);
				textBox21.Text = Format.DbCurrency(0,2);
				textBox23.Text = Format.DbCurrency(0,2);
				
				// A given offer overrides the first-item default set above.
				if(idPonude != null)
					komPonuda.Selekcija(idPonude);
				
				komValuta.Selekcija(Valuta.Podrazumevana);
				
				txtFransiza.Text = doubleUIznos(0,2);
				txtFransProc.Text = doubleUIznos(0,2);
				
				// A new policy starts with every condition checked.
				clbUslovi.CheckAll();
			}
			
			if(pregled) {
				this.Text = "Polisa osiguranja - pregled";
				
				button13.Enabled = button14.Enabled = button15.Enabled = dataGrid3.Enabled = dgvIstrazivaci.Enabled = false;
				
				txtNazivStudije.ReadOnly = txtBrojProtokola.ReadOnly = txtBrojPacijenataOd.ReadOnly = 
					txtBrojPacijenataDo.ReadOnly = txtBrojFaze.ReadOnly = 
					txtFransiza.ReadOnly = txtFransProc.ReadOnly = true;
				
				buttonPotvrda.Visible = false;
				btnDodajIstrazivaca.Visible = false;
						
				pregTrue = true;
			}
			
			// pregTrue always equals pregled at this point.
			if(pregTrue) {
				textBox1.ReadOnly = textBox3.ReadOnly = textBox4.ReadOnly = textBox5.ReadOnly = textBox6.ReadOnly =
					textBox7.ReadOnly = textBox10.ReadOnly = textBox11.ReadOnly = textBox12.ReadOnly = textBox13.ReadOnly =
					textBox14.ReadOnly = textBox15.ReadOnly = textBox16.ReadOnly = textBox18.ReadOnly = textBox19.ReadOnly =
					textBox20.ReadOnly = textBox21.ReadOnly = textBox22.ReadOnly = textBox23.ReadOnly = textBox24.ReadOnly =
					textBox25.ReadOnly = textBox26.ReadOnly = textBox27.ReadOnly = textBox28.ReadOnly = textBox29.ReadOnly =
					textBox30.ReadOnly = textBox31.ReadOnly = textBox32.ReadOnly = textBox33.ReadOnly = true;
				
				comboBox1.Enabled = comboBox2.Enabled = comboBox3.Enabled = comboBox4.Enabled =
					comboBox6.Enabled = comboBox7.Enabled = comboBox8.Enabled = false;
				
				checkBox1.Enabled = checkBox2.Enabled = false;
				checkedListBox1.Enabled = false;
				
				dateTimePicker1.Enabled = dateTimePicker2.Enabled = dateTimePicker3.Enabled = dateTimePicker4.Enabled = false;
				
				button1.Enabled = button2.Enabled = button3.Enabled = button4.Enabled = button6.Enabled =
					button7.Enabled = button8.Enabled = button9.Enabled = button10.Enabled = button11.Enabled =
					button12.Enabled = false;
				
				dataGrid1.Enabled = dataGrid2.Enabled = false;
			}
		}
		
		/// <summary>
		/// Regroups the integer part with '.' every three digits and keeps the decimal part after
		/// the first ','. The text must contain ','. Example: "1234567,50" yields groups "567",
		/// "234", "1", and the result is "1.234.567,50".
		/// </summary>
		private void staviTacke(System.Windows.Forms.TextBox tekstBoks) {
			string decimali = "," + tekstBoks.Text.Split(',')[1];
			tekstBoks.Text = tekstBoks.Text.Replace(".","");
			int brojac = 0;
			string stvar = "";
			ArrayList hippo = new ArrayList();
			// Walks leftward from the digit before ','; a group closes after three characters or
			// at the first character. A leading '-' counts as a character, so "-123,00" becomes
			// "-.123,00".
			for(int i = tekstBoks.Text.IndexOf(',')-1;i >= 0;i--) {
				stvar = tekstBoks.Text[i] + stvar;
				if(brojac == 2 || i == 0) {
					brojac = 0;
					hippo.Add(stvar);
					stvar = "";
				}
				else brojac++;
			}
			// Groups are stored right to left, so every group except the last stored, which is the
			// leftmost, gets a '.' prefix.
			for(int i = 0;i < hippo.Count;i++) {
				if(!(i == hippo.Count-1)) {
					hippo[i] = "." + hippo[i];
				}
			}
			tekstBoks.Text = "";
			// Prepending each group restores left-to-right order.
			for(int i = 0;i < hippo.Count;i++) {
				tekstBoks.Text = hippo[i] + tekstBoks.Text;
			}
			tekstBoks.Text += decimali;
		}
		
		/// <summary>
		/// Drops '.' group separators and parses under the current culture; on failure it shows a
		/// message and returns 0.
		/// </summary>
		private double iznosUDouble(string tekst,int brDecimala) {
			tekst = tekst.Replace(".","");
			try {
				return Double.Parse(tekst);
			}
			catch(System.Exception ) {
				MessageBox.Show("Prosleđen tekst nije dobro formatiran!");
				return Math.Round(Double.Parse("0"),brDecimala);
			}
		}
		
		/// <summary>
		/// Formats a number with brDecimala decimals after ','; example: 5 with 2 gives "5,00". A
		/// number whose text has no ',' is padded but not rounded.
		/// </summary>
		private string doubleUIznos(double broj,int brDecimala) {
			string decimalniZnak = ",";
			
			string pomBroj = broj.ToString();
			
			if(!pomBroj.Contains(decimalniZnak)) {
				pomBroj += decimalniZnak;
				for(int i = 1;i <= brDecimala;i++) {
					pomBroj += "0";
				}
				return pomBroj;
			}
			else {
				// Rounding can drop trailing decimals or all of them, e.g. 2.999 with 2 gives "3".
				// In that case the ',' is added back before the missing zeros are appended.
				pomBroj = Math.Round(Double.Parse(pomBroj),brDecimala).ToString();
				if(!pomBroj.Contains(decimalniZnak)) pomBroj += decimalniZnak;
				// Pads to brDecimala digits; example: "1,5" with 2 becomes "1,50".
				for(int i = pomBroj.Substring(pomBroj.IndexOf(decimalniZnak)+1).Length;i < brDecimala;i++) {
					pomBroj += "0";
				}
				return pomBroj;
			}
		}
		
		/// <summary>
		/// Sums Premija and SumaOsiguranja over all item rows, each passed through two-decimal
		/// formatting and parsed back. On no rows both totals are 0.
		/// </summary>
		private void SetovanjeUkupno() {
			double premijaUkupno = 0;
			double sumaOsigUkupno = 0;
			foreach(DataRow dr in stavke.Rows) {
				premijaUkupno += double.Parse(Format.DbCurrency(dr["Premija"],2));
				sumaOsigUkupno += double.Parse(Format.DbCurrency(dr["SumaOsiguranja"],2));
			}
			label57.Text = Format.DbCurrency(premijaUkupno,2);
			// Tag holds the sum insured as a double, which SetovanjeSumarno casts back, so this
			// must be set before that method runs.
			label57.Tag = sumaOsigUkupno;
			
			SetovanjeSumarno();
		}
		
		/// <summary>
		/// Example: sum 1000, quantity 2, customs 100 and rate 117.5 give (2000 + 100) × 117.5 =
		/// 246750 in textBox8 and label60. An empty quantity or rate counts as 0 and zeroes the
		/// results.
		/// </summary>
		private void SetovanjeSumarno() {
			double premijaUkupno = double.Parse(label57.Text);
			double sumOsigUkupno = (double)label57.Tag;
			
			double kolicina = 0;
			if(textBox12.Text.Trim() != "")kolicina = double.Parse(textBox12.Text);
			
			label44.Text = Format.DbCurrency(premijaUkupno * kolicina,2);
			
			double iznosCarina = 0;
			if(!polisa.IsNullValue("IznosCarine")) iznosCarina = double.Parse(Format.DbCurrency(polisa.GetValue("IznosCarine"),2));
			
			double kurs = 0;
			if(label53.Text.Trim() != "")kurs = double.Parse(label53.Text);
			
			textBox8.Text = label60.Text = Format.DbCurrency((sumOsigUkupno * kolicina + iznosCarina) * kurs,2);
			
			// One handler is invoked with each dependent box as sender, so it runs for every one
			// of them after the totals change.
			textBox3_TextChanged(textBox4,null);
			textBox3_TextChanged(textBox6,null);
			textBox3_TextChanged(textBox11,null);
			textBox13_TextChanged(textBox13,null);
			textBox15_TextChanged(textBox15,null);
			
			SetovanjeDugmica();
		}
		
		/// <summary>
		/// Enables the premium boxes only when label44 is non-zero, and enables each grid's buttons
		/// only when its table has rows.
		/// </summary>
		private void SetovanjeDugmica() {
			textBox3.Enabled = textBox4.Enabled = textBox5.Enabled = textBox6.Enabled = !(double.Parse(label44.Text) == 0);
			
			button10.Enabled = button9.Enabled = stavke.Rows.Count > 0;
			
			button12.Enabled = osiguranici.Rows.Count > 0;
			
			button14.Enabled = button15.Enabled = sareosig.Rows.Count > 0;
			
			// Any policy kind past the first item hides the two checked group boxes and shows
			// groupBox1 titled with that kind's name.
			bool koOtkud = comboBox8.SelectedIndex > 0;
			
			checkedGroupBox3.Visible = checkedGroupBox4.Visible = !koOtkud;
			groupBox1.Visible = koOtkud;
			if(koOtkud) groupBox1.Text = comboBox8.Text;
			
			// Must follow the first line of this method, since it copies the enabled state set
			// there.
			textBox20.Enabled = textBox21.Enabled = textBox3.Enabled;
			textBox22.Enabled = textBox23.Enabled = textBox5.Enabled;
		}
		#region EVENTHANDLER
		
		/// <summary>
		/// Regroups thousands after a key accepted by TxtKeyPress and keeps the caret beside the
		/// same digit.
		/// </summary>
		private void TxtTextChanged(object sender,System.EventArgs e) {
			if(prviPut) {
				prviPut = false;
				return;
			}
			if(trebaTxtChanged) {
				trebaTxtChanged = false;
				
				// A '-' typed after the first position cuts the text to start at that '-', so
				// "12-3,00" becomes "-3,00".
				if(((TextBox)sender).Text.IndexOf("-") > 0) {
					((TextBox)sender).Text = ((TextBox)sender).Text.Substring(((TextBox)sender).Text.IndexOf("-"));
				}
				
				int pozKoretka = ((TextBox)sender).SelectionStart;
				
				// Example: typing 4 into "123,00" at position 3 gives "1234,00" with the caret at
				// 4; regrouping adds one '.', so the caret moves to 5, just after the 4.
				int brojacIstih = 0;
				int pomBrojac = 0;
				
				if(((TextBox)sender).Text.StartsWith("."))
					((TextBox)sender).Text = ((TextBox)sender).Text.Remove(0,1);
				
				for(int i = 0;i < ((TextBox)sender).Text.Length;i++) {
					if(((TextBox)sender).Text[i] == '.') {
						brojacIstih++;
					}
				}
				
				staviTacke((TextBox)sender);
				
				for(int i = 0;i < ((TextBox)sender).Text.Length;i++) {
					if(((TextBox)sender).Text[i] == '.') {
						pomBrojac++;
					}
				}
				
				//ovo je ako prvo kucas '-' pa onda '.'
				if(((TextBox)sender).Text.StartsWith("-") && ((TextBox)sender).Text.Substring(1,1) == ".") {
					((TextBox)sender).Text = ((TextBox)sender).Text.Substring(0,1) + ((TextBox)sender).Text.Substring(2);
					// The '.' just removed was counted by the loop above.
					pomBrojac--;
				}
				((TextBox)sender).SelectionStart = pozKoretka + pomBrojac - brojacIstih;
			}
		}
		
		/// <summary>
		/// Keeps a fixed number of decimals and the ',' in place; digits and backspace set
		/// trebaTxtChanged so TxtTextChanged regroups afterwards.
		/// </summary>
		private void TxtKeyPress(object sender,System.Windows.Forms.KeyPressEventArgs e) {
			try {
				// Only a digit parses; every other key is handled in the catch.
				int.Parse(e.KeyChar.ToString());
				trebaTxtChanged = true;
				// In the decimal part, a digit at the end is discarded, and elsewhere it
				// overwrites the next character, so the count of decimals never changes.
				if(((TextBox)sender).SelectionStart > ((TextBox)sender).Text.IndexOf(',')) {
					if(((TextBox)sender).SelectionLength == 0) {
						if(((TextBox)sender).SelectionStart == ((TextBox)sender).Text.Length) {
							e.Handled = true;
						}
						else {
							((TextBox)sender).Select(((TextBox)sender).SelectionStart,1);
						}
					}
					else if(((TextBox)sender).SelectionLength > 1) {
						((TextBox)sender).SelectionLength = 1;
					}
				}
				else if(((TextBox)sender).SelectedText.Contains(",")) {
					// Typing over a selection that holds ',' is refused, so the ',' stays in the
					// text.
					e.Handled = true;
				}
			}
			catch(System.Exception) {
				// Backspace is refused in the decimal part or over a selection holding ','.
				if(e.KeyChar == 8) {			//backspace
					if(((TextBox)sender).SelectionStart > ((TextBox)sender).Text.IndexOf(',') || ((TextBox)sender).SelectedText.Contains(",")) {
						e.Handled = true;
					}
					else {
						trebaTxtChanged = true;
					}
				}
				else if(e.KeyChar != '.' && e.KeyChar != ',') {
					// Every other non-digit key is discarded.
					e.Handled = true;
				}
				else {
					// '.' and ',' are never inserted; the caret jumps to just after ',', or to the
					// start when there is no ','.
					if(!((TextBox)sender).Text.Contains(",")) {			//brise ako nema ','
						e.Handled = true;
					}
					((TextBox)sender).Select(((TextBox)sender).Text.IndexOf(',')+1,0);//na mesto iza ','
					e.Handled = true;
				}
			}
		}
		#endregion
	}
}
