/*
 * Sets up the policy edit dialog. The constructor fills autocomplete lists for thirteen vehicle
 * text boxes from distinct values in o_terpokrpredmosig, fills the selection combos, and loads the
 * policy's insurers, insured parties, items and conditions into grids and a checked list. When
 * nadjiKaskoTerPokrPredmPolise succeeds for the policy id, it then either loads the stored policy
 * with its MMS and instalment records (edit or annex) or fills creation defaults, locks controls
 * in view mode, and finally runs postaviKlotAutoNezgodu. In annex mode each loaded insurer and
 * item row is copied into a new object registered as an add event, and the row's key is replaced
 * by what that registration returns.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace Osiguranje {
    public partial class FormPolisaAutoKaskoEdit : Form {
        /// <summary>
        /// Collects the add events for item rows copied in annex mode; each event's return value
        /// becomes the row's PolisaStavka key.
        /// </summary>
        private DBPersistance.DbObjectArray stavkePolise = new DBPersistance.DbObjectArray();
        /// <summary>
        /// Same role as stavkePolise, but for the insurer and reinsurer rows copied in annex mode.
        /// </summary>
        private DBPersistance.DbObjectArray sareosigPolise = new DBPersistance.DbObjectArray();
        /// <summary>
        /// Held true while the combos are filled and while currency, exchange rate and policy date
        /// are set from code, and lowered again right after each of those blocks.
        /// </summary>
        private bool zabrana = false;
        private IContainer components = null;

        /// <summary>
        /// Mode flags copied from the constructor arguments; aneks and obracun are also passed on
        /// when the annex number is derived.
        /// </summary>
        private bool izmena, pregled, aneks, obracun;
        // Fields, not locals: the TextChanged handlers pass podaciOpsti by ref.
        private PodaciOpsti podaciOpsti;
        private PodaciAutoNezgoda podaciAutoNezgoda;
        /// <summary>
        /// Each Kombo wraps one combo box: comboBox8 policy type, comboBox1 offer, comboBox2
        /// previous policy, comboBox3 insurance class, comboBox4 contracting party, comboBox6
        /// broker, comboBox7 currency.
        /// </summary>
        private Kombo komVrstaPolise, komPonuda, komPredPolisa, komOsiguranje, komUgovarac, komBroker, komValuta;
        /// <summary>
        /// Insurer rows of the policy, shown in dataGrid3; its Vrsta column reads RE for
        /// reinsurance rows and SA otherwise.
        /// </summary>
        private DataTable sareosig;
        /// <summary>
        /// Wraps checkedListBox1 with the policy's insurance conditions; created in the
        /// constructor.
        /// </summary>
        private DBPersistance.DBCheckedListBox clbUslovi;
        /// <summary>
        /// MMS record keyed by the same policy id as polisa; it is loaded only after polisa loads.
        /// </summary>
        private MMS mms;
        // FormPolisa reads these: after the dialog, and when it prints the policy.
        public Polisa polisa;
        /// <summary>
        /// Reset to 0 in the constructor; nothing else in this constructor changes it.
        /// </summary>
        public int idPolisaAneks;
        public DataTable osiguranici, stavke;

        /// <summary>
        /// Parameterless constructor: only builds the designer controls, with no data loaded and no
        /// mode set.
        /// </summary>
        public FormPolisaAutoKaskoEdit() {
            InitializeComponent();
        }

        /// <summary>
        /// Chains to this() so every control exists before it is filled. idPonude preselects an
        /// offer only when a new policy is created, and obracun only affects how the annex number
        /// is derived.
        /// </summary>
        public FormPolisaAutoKaskoEdit(bool izmena, bool pregled, int idPolise, string idPonude, bool aneks, bool obracun) : this() {
            AutoCompleteStringCollection acTeritorija = new AutoCompleteStringCollection();
            AutoCompleteStringCollection acVrsta = new AutoCompleteStringCollection();
            AutoCompleteStringCollection acMarka = new AutoCompleteStringCollection();
            AutoCompleteStringCollection acTip = new AutoCompleteStringCollection();
            AutoCompleteStringCollection acNamena = new AutoCompleteStringCollection();
            AutoCompleteStringCollection acRegBroj = new AutoCompleteStringCollection();
            AutoCompleteStringCollection acZapremina = new AutoCompleteStringCollection();
            AutoCompleteStringCollection acSnaga = new AutoCompleteStringCollection();
            AutoCompleteStringCollection acNosivost = new AutoCompleteStringCollection();
            AutoCompleteStringCollection acSasija = new AutoCompleteStringCollection();
            AutoCompleteStringCollection acMotor = new AutoCompleteStringCollection();
            AutoCompleteStringCollection acRegMesta = new AutoCompleteStringCollection();
            AutoCompleteStringCollection acGodina = new AutoCompleteStringCollection();
            bool samoCitanje = false;

            // Each of the thirteen lists comes from one DISTINCT query on o_terpokrpredmosig;
            // ToString turns a DBNull value into an empty suggestion instead of failing.
            DataTable tabela = DBPersistance.DbSelect.Select("SELECT DISTINCT teritorijalnopokrice FROM o_terpokrpredmosig", "");
            foreach (DataRow red in tabela.Rows) acTeritorija.Add(red["teritorijalnopokrice"].ToString());
            tabela = DBPersistance.DbSelect.Select("SELECT DISTINCT vozilovrsta FROM o_terpokrpredmosig", "");
            foreach (DataRow red in tabela.Rows) acVrsta.Add(red["vozilovrsta"].ToString());
            tabela = DBPersistance.DbSelect.Select("SELECT DISTINCT vozilomarka FROM o_terpokrpredmosig", "");
            foreach (DataRow red in tabela.Rows) acMarka.Add(red["vozilomarka"].ToString());
            tabela = DBPersistance.DbSelect.Select("SELECT DISTINCT vozilotip FROM o_terpokrpredmosig", "");
            foreach (DataRow red in tabela.Rows) acTip.Add(red["vozilotip"].ToString());
            tabela = DBPersistance.DbSelect.Select("SELECT DISTINCT namena FROM o_terpokrpredmosig", "");
            foreach (DataRow red in tabela.Rows) acNamena.Add(red["namena"].ToString());
            tabela = DBPersistance.DbSelect.Select("SELECT DISTINCT regbroj FROM o_terpokrpredmosig", "");
            foreach (DataRow red in tabela.Rows) acRegBroj.Add(red["regbroj"].ToString());
            tabela = DBPersistance.DbSelect.Select("SELECT DISTINCT zapremina FROM o_terpokrpredmosig", "");
            foreach (DataRow red in tabela.Rows) acZapremina.Add(red["zapremina"].ToString());
            tabela = DBPersistance.DbSelect.Select("SELECT DISTINCT snaga FROM o_terpokrpredmosig", "");
            foreach (DataRow red in tabela.Rows) acSnaga.Add(red["snaga"].ToString());
            tabela = DBPersistance.DbSelect.Select("SELECT DISTINCT nosivost FROM o_terpokrpredmosig", "");
            foreach (DataRow red in tabela.Rows) acNosivost.Add(red["nosivost"].ToString());
            tabela = DBPersistance.DbSelect.Select("SELECT DISTINCT sasijabroj FROM o_terpokrpredmosig", "");
            foreach (DataRow red in tabela.Rows) acSasija.Add(red["sasijabroj"].ToString());
            tabela = DBPersistance.DbSelect.Select("SELECT DISTINCT motorbroj FROM o_terpokrpredmosig", "");
            foreach (DataRow red in tabela.Rows) acMotor.Add(red["motorbroj"].ToString());
            tabela = DBPersistance.DbSelect.Select("SELECT DISTINCT regmestabroj FROM o_terpokrpredmosig", "");
            foreach (DataRow red in tabela.Rows) acRegMesta.Add(red["regmestabroj"].ToString());
            tabela = DBPersistance.DbSelect.Select("SELECT DISTINCT godinaproizv FROM o_terpokrpredmosig", "");
            foreach (DataRow red in tabela.Rows) acGodina.Add(red["godinaproizv"].ToString());

            // The pairing is fixed: textBox46 territory, 34 type, 35 make, 36 model, 37 purpose,
            // 38 plate, 39 volume, 40 power, 41 load capacity, 42 chassis, 43 engine, 44
            // registration place, 45 year of manufacture.
            textBox46.AutoCompleteCustomSource = acTeritorija;
            textBox34.AutoCompleteCustomSource = acVrsta;
            textBox35.AutoCompleteCustomSource = acMarka;
            textBox36.AutoCompleteCustomSource = acTip;
            textBox37.AutoCompleteCustomSource = acNamena;
            textBox38.AutoCompleteCustomSource = acRegBroj;
            textBox39.AutoCompleteCustomSource = acZapremina;
            textBox40.AutoCompleteCustomSource = acSnaga;
            textBox41.AutoCompleteCustomSource = acNosivost;
            textBox42.AutoCompleteCustomSource = acSasija;
            textBox43.AutoCompleteCustomSource = acMotor;
            textBox44.AutoCompleteCustomSource = acRegMesta;
            textBox45.AutoCompleteCustomSource = acGodina;
            // SuggestAppend with a custom source means each box offers and completes only the
            // values loaded above.
            textBox46.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            textBox34.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            textBox35.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            textBox36.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            textBox37.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            textBox38.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            textBox39.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            textBox40.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            textBox41.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            textBox42.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            textBox43.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            textBox44.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            textBox45.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            textBox46.AutoCompleteSource = AutoCompleteSource.CustomSource;
            textBox34.AutoCompleteSource = AutoCompleteSource.CustomSource;
            textBox35.AutoCompleteSource = AutoCompleteSource.CustomSource;
            textBox36.AutoCompleteSource = AutoCompleteSource.CustomSource;
            textBox37.AutoCompleteSource = AutoCompleteSource.CustomSource;
            textBox38.AutoCompleteSource = AutoCompleteSource.CustomSource;
            textBox39.AutoCompleteSource = AutoCompleteSource.CustomSource;
            textBox40.AutoCompleteSource = AutoCompleteSource.CustomSource;
            textBox41.AutoCompleteSource = AutoCompleteSource.CustomSource;
            textBox42.AutoCompleteSource = AutoCompleteSource.CustomSource;
            textBox43.AutoCompleteSource = AutoCompleteSource.CustomSource;
            textBox44.AutoCompleteSource = AutoCompleteSource.CustomSource;
            textBox45.AutoCompleteSource = AutoCompleteSource.CustomSource;

            // Both holders are created with zeros and empty strings before this constructor
            // assigns any Text value further down.
            podaciOpsti = new PodaciOpsti(0, 0, "", "", "", "", "", "", "", "", "", "", "", "", "");
            podaciAutoNezgoda = new PodaciAutoNezgoda(0, 0, 0, 0, "", "", "", "", "", "", "", "", "", "", "", "", "", "", "");

            this.izmena = izmena;
            this.pregled = pregled;
            this.aneks = aneks;
            this.obracun = obracun;
            idPolisaAneks = 0;

            // The flag stays raised across all seven combo fills, so it is already false again
            // when the grids are loaded.
            zabrana = true;
            komVrstaPolise = new Kombo(comboBox8, "o_VrstaPolise", "VrstaPolise", new string[] { "Naziv" }, false, "");
            komVrstaPolise.PopunitiKombo();
            komPonuda = new Kombo(comboBox1, "o_Ponuda", "Ponuda", null, true, "");
            // Only offers that are not archived are listed, with the text built as "Broj / Godina"
            // and sorted by that text.
            komPonuda.PopunitiKombo("SELECT Ponuda,CONCAT(Broj,' / ',Godina)AS Tekst FROM o_Ponuda WHERE Arhiviran = FALSE ORDER BY Tekst", "Tekst");
            komPredPolisa = new Kombo(comboBox2, "o_Polisa", "Polisa", null, true, "");
            komPredPolisa.PopunitiKombo("SELECT P.Polisa,P.Broj AS Tekst FROM o_Polisa P ORDER BY Tekst", "Tekst");
            komOsiguranje = new Kombo(comboBox3, "o_Osiguranje", "Osiguranje", null, false, "");
            // Only classes whose SifraNBS starts with 03 and is at least four characters long are
            // listed: "0301" qualifies, while "03" and "0401" do not.
            komOsiguranje.PopunitiKombo("SELECT Osiguranje,CONCAT(SifraNBS,' - ',Naziv)AS Tekst FROM o_Osiguranje WHERE SifraNBS LIKE '03%' AND CHAR_LENGTH(SifraNBS) >= 4", "Tekst");
            // Contracting party and broker both come from Partner and show "Sifra - Naziv"; they
            // differ only in the boolean argument.
            komUgovarac = new Kombo(comboBox4, "Partner", "Partner", new string[] { "Sifra", " - ", "Naziv" }, false, "");
            komUgovarac.PopunitiKombo();
            komBroker = new Kombo(comboBox6, "Partner", "Partner", new string[] { "Sifra", " - ", "Naziv" }, true, "");
            komBroker.PopunitiKombo();
            komValuta = new Kombo(comboBox7, "o_Valuta", "Valuta", new string[] { "Oznaka" }, false, "");
            komValuta.PopunitiKombo();
            zabrana = false;

            // Joins Partner to get each insurer's Naziv; idPolise is an int, so the appended text
            // is always a plain number.
            sareosig = DBPersistance.DbSelect.Select("SELECT O.*,P.Naziv,IF(O.Reosiguranje=TRUE,'RE','SA')AS Vrsta FROM o_Osiguravac O, Partner P WHERE O.Partner = P.Partner AND Polisa = " + idPolise, "Osiguravaci");
            // The grids show views that allow no new rows, since Mono's DataGrid fails taking the
            // focus over an empty view that does; rows are added through the tables' DefaultView.
            dataGrid3.SetDataBinding(new DataView(sareosig) { AllowNew = false }, "");
            // Annex mode: each insurer row is copied field by field into a new Osiguravac, and the
            // row's Osiguravac key is replaced by the value AddEvent returns, so the grid rows now
            // point at the pending additions.
            if (this.aneks) {
                foreach (DataRow red in sareosig.Rows) {
                    Osiguravac osiguravac = new Osiguravac();
                    osiguravac.SetValue("Osiguravac", red["Osiguravac"]);
                    osiguravac.SetValue("Partner", red["Partner"]);
                    osiguravac.SetValue("Polisa", red["Polisa"]);
                    osiguravac.SetValue("RezijskiDodatak", red["RezijskiDodatak"]);
                    osiguravac.SetValue("RezijskiDodatakProc", red["RezijskiDodatakProc"]);
                    osiguravac.SetValue("TehnickaPremija", red["TehnickaPremija"]);
                    osiguravac.SetValue("TehnickaPremijaProc", red["TehnickaPremijaProc"]);
                    osiguravac.SetValue("ProvizijaBrokeraProc", red["ProvizijaBrokeraProc"]);
                    osiguravac.SetValue("Provizija", red["Provizija"]);
                    osiguravac.SetValue("ProvizijaProc", red["ProvizijaProc"]);
                    osiguravac.SetValue("Datum", red["Datum"]);
                    osiguravac.SetValue("BrojDana", red["BrojDana"]);
                    osiguravac.SetValue("Reosiguranje", red["Reosiguranje"]);
                    osiguravac.SetValue("Fakultativ", red["Fakultativ"]);
                    red["Osiguravac"] = sareosigPolise.AddEvent(0, osiguravac, DBPersistance.DbEventType.dbeAdd);
                }
            }

            // Insured parties, joined to Partner for the name; this table is public for
            // FormPolisa.
            osiguranici = DBPersistance.DbSelect.Select("SELECT O.*,P.Naziv FROM o_Osiguranici O, Partner P WHERE O.Partner = P.Partner AND Polisa = " + idPolise, "Osiguranici");
            dataGrid2.SetDataBinding(new DataView(osiguranici) { AllowNew = false }, "");

            // Every item row gets Cekirano set to TRUE and PREMIJAUKUPNO starting as the text
            // "0.00"; both extra columns exist only in this table, not in o_PolisaStavka.
            stavke = DBPersistance.DbSelect.Select("SELECT *,TRUE AS Cekirano, TRIM(CAST('0.00' AS CHAR(18))) AS PREMIJAUKUPNO FROM o_PolisaStavka WHERE Polisa = " + idPolise, "StavkePolise");
            dataGrid1.SetDataBinding(new DataView(stavke) { AllowNew = false }, "");
            // Both calls run on the item rows while they still carry their stored PolisaStavka
            // keys, before the annex block below replaces them.
            sracunajUkupnuPremiju();
            doradiDoplPopustPremiju();
            // Annex mode for items works like the insurer block: each row is copied into a
            // PolisaStavka add event, and its key is swapped for the returned value.
            if (this.aneks) {
                foreach (DataRow red in stavke.Rows) {
                    PolisaStavka stavka = new PolisaStavka();
                    stavka.SetValue("PolisaStavka", red["PolisaStavka"]);
                    stavka.SetValue("Polisa", red["Polisa"]);
                    stavka.SetValue("Opis", red["Opis"]);
                    stavka.SetValue("Tarifa", red["Tarifa"]);
                    stavka.SetValue("TarifnaGrupa", red["TarifnaGrupa"]);
                    stavka.SetValue("UcesceSteta", red["UcesceSteta"]);
                    stavka.SetValue("OpisUcesceSteta", red["OpisUcesceSteta"]);
                    stavka.SetValue("DoplPopust", red["DoplPopust"]);
                    stavka.SetValue("SumaOsiguranja", red["SumaOsiguranja"]);
                    stavka.SetValue("PremijskaStopa", red["PremijskaStopa"]);
                    stavka.SetValue("Premija", red["Premija"]);
                    stavka.SetValue("T_SumaOsiguranja", red["T_SumaOsiguranja"]);
                    stavka.SetValue("T_PremijskaStopa", red["T_PremijskaStopa"]);
                    stavka.SetValue("T_Premija", red["T_Premija"]);
                    red["PolisaStavka"] = stavkePolise.AddEvent(0, stavka, DBPersistance.DbEventType.dbeAdd);
                }
            }

            // The LEFT JOIN lists every condition; Cekirano is true only where o_PolisaUslovi has
            // a row for this policy, so a policy with no linked conditions shows all of them
            // unchecked.
            clbUslovi = new DBPersistance.DBCheckedListBox(checkedListBox1, "SELECT UO.*, PU.Polisa, (PU.Polisa IS NOT NULL)AS Cekirano FROM o_UslovOsiguranja UO LEFT JOIN o_PolisaUslovi PU ON UO.UslovOsiguranja = PU.UslovOsiguranja AND PU.Polisa = " + idPolise, "UslovOsiguranja", "Tekst", "Cekirano");

            // Only the key is set here; the other columns are filled by Load in edit or annex
            // mode, or by the creation branch.
            polisa = new Polisa();
            polisa.SetValue("Polisa", idPolise);
            mms = new MMS();
            mms.SetValue("Polisa", idPolise);

            // When this lookup fails, nothing below runs: the title is not extended, no policy
            // data is loaded, no controls are locked and postaviKlotAutoNezgodu is not called.
            if (nadjiKaskoTerPokrPredmPolise(idPolise)) {
                popuniKaskoTerPokrPredmPolise();
                SetovanjeUkupno();

                // aneks wins the title when both flags are set, but both cases load the stored
                // policy the same way.
                if (izmena || this.aneks) {
                    if (this.aneks) {
                        this.Text += " - izrada aneksa";
                    } else {
                        this.Text += " - izmena";
                    }
                    // checkBox1 is visible, and checked, only when a policy is created.
                    checkBox1.Visible = false;
                    // If the policy cannot be loaded, every field, the MMS record and the
                    // instalments keep their designer values.
                    if (polisa.Load()) {
                        if (this.aneks) {
                            string broj = polisa.GetValue("Broj").ToString();
                            // In annex mode the stored number is replaced before it is shown in
                            // textBox1, so textBox1 and polisa both hold the annex number.
                            broj = Razno.nadjiBrojAneksPolisa(broj, this.obracun);
                            polisa.SetValue("Broj", broj);
                        }
                        textBox1.Text = polisa.GetValue("Broj").ToString();
                        textBox12.Text = polisa.GetValue("Kolicina").ToString();
                        textBox7.Text = polisa.GetValue("Komentar").ToString();
                        textBox17.Text = polisa.GetValue("Predmet").ToString();
                        textBox24.Text = polisa.GetValue("ListPokrica").ToString();
                        // Each combo is selected by the stored key converted to text.
                        komVrstaPolise.Selekcija(polisa.GetValue("VrstaPolise").ToString());
                        komPonuda.Selekcija(polisa.GetValue("Ponuda").ToString());
                        komPredPolisa.Selekcija(polisa.GetValue("Pred_Polisa").ToString());
                        komOsiguranje.Selekcija(polisa.GetValue("Osiguranje").ToString());
                        komUgovarac.Selekcija(polisa.GetValue("Ugovarac").ToString());
                        komBroker.Selekcija(polisa.GetValue("Broker").ToString());
                        // The currency is selected and SetovanjeSumarno runs with the flag raised;
                        // the exchange rate is shown with four decimals, while the amounts below
                        // use two.
                        zabrana = true;
                        komValuta.Selekcija(polisa.GetValue("Valuta").ToString());
                        label53.Text = Format.DbCurrency(polisa.GetValue("Kurs"), 4);
                        SetovanjeSumarno();
                        zabrana = false;
                        textBox3.Text = Format.DbCurrency(polisa.GetValue("TehnickaPremija"), 2);
                        textBox5.Text = Format.DbCurrency(polisa.GetValue("RezijskiDodatak"), 2);
                        textBox10.Text = Format.DbCurrency(polisa.GetValue("ProvizijaBrokera"), 2);
                        textBox18.Text = Format.DbCurrency(polisa.GetValue("S_ProvizijaBrokera"), 2);
                        textBox20.Text = Format.DbCurrency(polisa.GetValue("S_TehnickaPremija"), 2);
                        textBox22.Text = Format.DbCurrency(polisa.GetValue("S_RezijskiDodatak"), 2);
                        // The MMS fields are filled only when both polisa and mms load; the MMS
                        // date is cast without a guard, unlike the two AK dates below.
                        if (mms.Load()) {
                            textBox8.Text = Format.DbCurrency(mms.GetValue("SumaOsiguranja"), 2);
                            textBox13.Text = Format.DbCurrency(mms.GetValue("MMS"), 2);
                            textBox15.Text = Format.DbCurrency(mms.GetValue("Samopridrzaj"), 2);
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
                        // The policy date is set with the flag raised and copied into the currency
                        // combo's Tag, the same pairing the creation branch uses.
                        dateTimePicker1.Value = (DateTime)polisa.GetValue("DatumPolise");
                        comboBox7.Tag = dateTimePicker1.Value;
                        zabrana = false;
                        dateTimePicker2.Value = (DateTime)polisa.GetValue("DatumPocetka");
                        dateTimePicker3.Value = (DateTime)polisa.GetValue("DatumZavrsetka");
                        // If the stored AK start date is not a DateTime, the cast throws and the
                        // picker keeps its current value; the end date below is handled the same
                        // way.
                        try {
                            dateTimePicker6.Value = (DateTime)polisa.GetValue("DatumPocetkaAK");
                        } catch {
                        }
                        try {
                            dateTimePicker5.Value = (DateTime)polisa.GetValue("DatumZavrsetkaAK");
                        } catch {
                        }
                        checkBox2.Checked = Bool.Parse(polisa.GetValue("NaNeodredjeno"));
                        // Runs only after all dates and the NaNeodredjeno checkbox have been set.
                        popuniVremena();

                        PolisaRate rate = new PolisaRate();
                        rate.SetValue("Polisa", idPolise);
                        // When no instalment record loads, the three instalment controls keep
                        // their designer values; in the creation branch they get 12 and the
                        // one-month interval instead.
                        if (rate.Load()) {
                            try {
                                txtBrojRata.Text = rate.GetValue("BrojRata").ToString();
                            } catch {
                                txtBrojRata.Text = "";
                            }
                            try {
                                cmbIntervalRate.Text = rate.GetValue("IntervalRate").ToString();
                            } catch {
                                cmbIntervalRate.Text = "";
                            }
                            try {
                                // Only the date part is kept; if the value cannot be cast, today's
                                // date is used.
                                dtpPrvaRata.Value = ((DateTime)rate.GetValue("DatumPrveRate")).Date;
                            } catch {
                                dtpPrvaRata.Value = DateTime.Now.Date;
                            }
                        }
                    }
                } else {
                    // Creation: the policy starts neither archived nor cancelled, and the policy
                    // date is set to today with the flag raised, like in edit mode.
                    this.Text += " - kreiranje";
                    polisa.SetValue("Arhiviran", false);
                    polisa.SetValue("Storniran", false);
                    checkBox1.Checked = true;
                    zabrana = true;
                    dateTimePicker1.Value = DateTime.Today;
                    comboBox7.Tag = dateTimePicker1.Value;
                    zabrana = false;
                    // Start, end and MMS dates all default to today.
                    dateTimePicker2.Value = dateTimePicker3.Value = dateTimePicker4.Value = DateTime.Today;
                    // Each combo takes its first item only if it has any; currency is not in this
                    // list because it gets the default currency below.
                    if (comboBox1.Items.Count > 0) comboBox1.SelectedIndex = 0;
                    if (comboBox2.Items.Count > 0) comboBox2.SelectedIndex = 0;
                    if (comboBox3.Items.Count > 0) comboBox3.SelectedIndex = 0;
                    if (comboBox4.Items.Count > 0) comboBox4.SelectedIndex = 0;
                    if (comboBox6.Items.Count > 0) comboBox6.SelectedIndex = 0;
                    if (comboBox8.Items.Count > 0) comboBox8.SelectedIndex = 0;
                    textBox12.Text = "1";
                    textBox10.Text = Format.DbCurrency(0, 2);
                    textBox19.Text = Format.DbCurrency(0, 2);
                    textBox21.Text = Format.DbCurrency(0, 2);
                    textBox23.Text = Format.DbCurrency(0, 2);
                    // Runs after SelectedIndex = 0, so an offer passed by the caller replaces the
                    // first offer.
                    if (idPonude != null) komPonuda.Selekcija(idPonude);
                    komValuta.Selekcija(Valuta.Podrazumevana);
                    txtBrojRata.Text = "12";
                    cmbIntervalRate.SelectedItem = Razno.intervJedanMesecPolisaStr;
                }

                // View mode replaces the whole title rather than appending to it, hides the
                // confirm button and locks the grid, rates and vehicle boxes.
                if (pregled) {
                    this.Text = "Polisa osiguranja - pregled";
                    button13.Enabled = button14.Enabled = button15.Enabled = false;
                    button5.Enabled = false;
                    button16.Enabled = false;
                    dataGrid3.Enabled = false;
                    buttonPotvrda.Visible = false;
                    samoCitanje = true;
                    textBox2.ReadOnly = true;
                    button5.Enabled = false;
                    textBox9.ReadOnly = true;
                    button16.Enabled = false;
                    textBox46.ReadOnly = true;
                    textBox34.ReadOnly = true;
                    textBox35.ReadOnly = true;
                    textBox36.ReadOnly = true;
                    textBox37.ReadOnly = true;
                    textBox38.ReadOnly = true;
                    textBox39.ReadOnly = true;
                    textBox40.ReadOnly = true;
                    textBox41.ReadOnly = true;
                    textBox42.ReadOnly = true;
                    textBox43.ReadOnly = true;
                    textBox44.ReadOnly = true;
                    textBox45.ReadOnly = true;
                    txtBrojRata.Enabled = false;
                    cmbIntervalRate.Enabled = false;
                    dtpPrvaRata.Enabled = false;
                }

                // samoCitanje is set only in the view branch above, so this block runs exactly
                // when pregled is true and locks every remaining box, combo, checkbox, date
                // picker, button and grid.
                if (samoCitanje) {
                    textBox1.ReadOnly = textBox3.ReadOnly = textBox4.ReadOnly = textBox5.ReadOnly =
                        textBox6.ReadOnly = textBox7.ReadOnly = textBox10.ReadOnly = textBox11.ReadOnly =
                        textBox12.ReadOnly = textBox13.ReadOnly = textBox14.ReadOnly = textBox15.ReadOnly =
                        textBox16.ReadOnly = textBox17.ReadOnly = textBox18.ReadOnly = textBox19.ReadOnly =
                        textBox20.ReadOnly = textBox21.ReadOnly = textBox22.ReadOnly = textBox23.ReadOnly =
                        textBox24.ReadOnly = textBox25.ReadOnly = textBox26.ReadOnly = textBox27.ReadOnly =
                        textBox28.ReadOnly = textBox29.ReadOnly = textBox30.ReadOnly = textBox31.ReadOnly =
                        textBox32.ReadOnly = textBox33.ReadOnly = true;
                    comboBox1.Enabled = comboBox2.Enabled = comboBox3.Enabled = comboBox4.Enabled =
                        comboBox6.Enabled = comboBox7.Enabled = comboBox8.Enabled = false;
                    checkBox1.Enabled = checkBox2.Enabled = false;
                    checkedListBox1.Enabled = false;
                    dateTimePicker1.Enabled = dateTimePicker2.Enabled = dateTimePicker3.Enabled = dateTimePicker4.Enabled = false;
                    button1.Enabled = button2.Enabled = button3.Enabled = button4.Enabled =
                        button6.Enabled = button7.Enabled = button8.Enabled = button9.Enabled =
                        button10.Enabled = button11.Enabled = button12.Enabled = false;
                    dataGrid1.Enabled = dataGrid2.Enabled = false;
                }

                // Runs last, after every mode has filled and locked its controls.
                postaviKlotAutoNezgodu();
            }
        }

        /// <summary>
        /// Runs the three steps in a fixed order: first row, then second row, and the total only
        /// after both rows.
        /// </summary>
        private void postaviKlotAutoNezgodu() {
            postaviKlotAutoNezgoduPrviRed();
            postaviKlotAutoNezgoduDrugiRed();
            postaviKlotAutoNezgoduTotal();
        }
    }
}
