/*
 * The program's main window: Main sets the culture, opens the database connection and runs this
 * form. The form builds a left-hand Outlook-style bar whose icons mirror the menu entries. All
 * permission-controlled menu items and all bar icons start disabled on load. Logging in through
 * Pristup reads the user's rights string from F_OVLASCENJA, hands it to the Ovlascenja object and
 * then enables only the options its flags allow, while Odstupanje clears the user and disables
 * them again. An icon click is routed by band and icon index to the same handler as the matching
 * menu item, and a 500 ms timer keeps two labels showing the current date and time and
 * Poruka.Info.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;

using LorreBex.Kontrole;
using DBPersistance;
using System.Data;

namespace Osiguranje
{
	public partial class FormMain : Form
	{
		/// <summary>
		/// Session data of the signed-in user, filled field by field at login and cleared at
		/// logout. Because this is a struct kept in a field, its members are changed in place
		/// through podaciGlavnaFinans; a copy taken into a local variable would not update the
		/// form.
		/// </summary>
		public struct PodaciGlavnaFinans
		{
			public string naziv;
			/// <summary>
			/// 0 means nobody is signed in; both the form constructor and Odstupanje set it to 0.
			/// </summary>
			public int idKorisnik;
			public string nazivKorisnik;
			/// <summary>
			/// Key of the user's rights record; upitNadjiOvlascenjeStr parses it as a number to
			/// build the WHERE clause.
			/// </summary>
			public string ovlascenja;
			/// <summary>
			/// Rights string read from the OVLASTI column; nadjiOvlascenjeStr fills it and
			/// Ovlascenja.analizirajOvlascenja reads it.
			/// </summary>
			public string ovlasti;
			
			/// <summary>
			/// Used once, in the form constructor, with naziv "Finansijsko", id 0 and empty
			/// strings.
			/// </summary>
			public PodaciGlavnaFinans(string naziv, int idKorisnik, string nazivKorisnik, string ovlascenja,
									  string ovlasti)
			{
				this.naziv = naziv;
				this.idKorisnik = idKorisnik;
				this.nazivKorisnik = nazivKorisnik;
				this.ovlascenja = ovlascenja;
				this.ovlasti = ovlasti;
			}
			
		}

		/// <summary>
		/// Left-docked navigation bar built in the constructor. Its bands are addressed by index
		/// everywhere (0 Šifarnici, 1 Poslovanje, 2 Pregledi), so band order matters to the
		/// permission code and to PanelEvent.
		/// </summary>
		private OutlookBar outlookBar;
		public PodaciGlavnaFinans podaciGlavnaFinans;
		/// <summary>
		/// Holds the rights flags (podaciOvlascenja) that OmoguciPristupOpcijamaPoOvlascenju checks
		/// after a login.
		/// </summary>
		public Ovlascenja ovlascenja;
		/// <summary>
		/// Assigned at the end of the constructor, so other code can reach the running main window
		/// through the class.
		/// </summary>
		public static FormMain glavnaForma;
		
		#region Konstruktor
		public FormMain()
		{
			// Records the executable's folder in Razno before the controls are built.
			Razno.folderAplikacije = System.Windows.Forms.Application.StartupPath;
			InitializeComponent();

			ovlascenja = new Ovlascenja();
			// Starts with no user: id 0 and an empty name, rights id and rights string.
			podaciGlavnaFinans = new PodaciGlavnaFinans("Finansijsko", 0, "", "", "");

			#region Generisanje Outlook bara
			
			outlookBar = new OutlookBar();
			outlookBar.Location = new Point(0, 0);
			// The height comes from the ClientSize set in InitializeComponent; left docking then
			// keeps the bar full height when the window is resized.
			outlookBar.Size = new Size(200, this.ClientSize.Height);
			outlookBar.BorderStyle = BorderStyle.FixedSingle;
			outlookBar.Dock = DockStyle.Left;
			
			this.Controls.Add(outlookBar);

			// Called after the bar is on the form and before any band is added.
			outlookBar.Initialize();

			IconPanel page1 = new IconPanel();
			IconPanel page2 = new IconPanel();
			IconPanel page3 = new IconPanel();

			// The order of these calls gives the band indexes 0, 1 and 2 that PanelEvent,
			// PocetnoStanjeMainForme and OmoguciPristupOpcijamaPoOvlascenju rely on.
			outlookBar.AddBand("Šifarnici", page1);
			outlookBar.AddBand("Poslovanje", page2);
			outlookBar.AddBand("Pregledi", page3);
		
			// The order of the icons within a band is the index PanelEvent switches on (here 0 for
			// Registar delatnosti up to 17 for Registar konta aktive i pasive). The permission
			// code compares the caption text, so adding, moving or renaming an icon needs matching
			// changes there. The image path is relative: it is resolved against the process's
			// current directory, and a missing file throws out of the constructor.
			page1.AddIcon("Registar delatnosti", Image.FromFile("meni/default.png"), new EventHandler(PanelEvent));
			page1.AddIcon("Registar gradova/mesta", Image.FromFile("meni/default.png"), new EventHandler(PanelEvent));
			page1.AddIcon("Registar partnera", Image.FromFile("meni/default.png"), new EventHandler(PanelEvent));
			page1.AddIcon("Registar zaposlenih", Image.FromFile("meni/default.png"), new EventHandler(PanelEvent));
			page1.AddIcon("Registar upitnika", Image.FromFile("meni/default.png"), new EventHandler(PanelEvent));
			page1.AddIcon("Registar vrsta osiguranja", Image.FromFile("meni/default.png"), new EventHandler(PanelEvent));
			page1.AddIcon("Registar uzroka šteta", Image.FromFile("meni/default.png"), new EventHandler(PanelEvent));
			page1.AddIcon("Lista endorsmenta / priloga", Image.FromFile("meni/default.png"), new EventHandler(PanelEvent));
			page1.AddIcon("Kursna lista NBS - danas", Image.FromFile("meni/default.png"), new EventHandler(PanelEvent));
			page1.AddIcon("Kursna lista NBS - istorija", Image.FromFile("meni/default.png"), new EventHandler(PanelEvent));
			page1.AddIcon("Registar poreza", Image.FromFile("meni/default.png"), new EventHandler(PanelEvent));
			page1.AddIcon("Registar tekućih računa", Image.FromFile("meni/default.png"), new EventHandler(PanelEvent));
			page1.AddIcon("Mesta prihoda/troškova", Image.FromFile("meni/default.png"), new EventHandler(PanelEvent));
			page1.AddIcon("Vrste dokumenata", Image.FromFile("meni/default.png"), new EventHandler(PanelEvent));
			page1.AddIcon("Vrste novčanih tokova", Image.FromFile("meni/default.png"), new EventHandler(PanelEvent));
			page1.AddIcon("Registar ugovora o reosiguranju", Image.FromFile("meni/default.png"), new EventHandler(PanelEvent));
			page1.AddIcon("Registar sektora", Image.FromFile("meni/default.png"), new EventHandler(PanelEvent));
			page1.AddIcon("Registar konta aktive i pasive", Image.FromFile("meni/default.png"), new EventHandler(PanelEvent));
			
			// Poslovanje icons, indexes 0 to 14. The captions "Upravljanje ponudama", "Upravljanje
			// polisama", "Upravljanje štetama" and "Rezervacija šteta" must stay exactly as
			// written, because OmoguciPristupOpcijamaPoOvlascenju matches them by text.
			page2.AddIcon("Pravila raspodele prihoda/troškova", Image.FromFile("meni/default.png"), new EventHandler(PanelEvent));
			page2.AddIcon("Upravljanje ponudama", Image.FromFile("meni/default.png"), new EventHandler(PanelEvent));
			page2.AddIcon("Upravljanje polisama", Image.FromFile("meni/default.png"), new EventHandler(PanelEvent));
			page2.AddIcon("Upravljanje dokumentima", Image.FromFile("meni/default.png"), new EventHandler(PanelEvent));
			page2.AddIcon("Upravljanje štetama", Image.FromFile("meni/default.png"), new EventHandler(PanelEvent));
			page2.AddIcon("Rezervacija šteta", Image.FromFile("meni/default.png"), new EventHandler(PanelEvent));
			page2.AddIcon("Obračun prenosnih premija", Image.FromFile("meni/default.png"), new EventHandler(PanelEvent));
			page2.AddIcon("Kartica otvorenih / zatvorenih stavki", Image.FromFile("meni/default.png"), new EventHandler(PanelEvent));
			page2.AddIcon("Evidentirano plaćeno na dan", Image.FromFile("meni/default.png"), new EventHandler(PanelEvent));
			page2.AddIcon("Pregled borderoa SAO", Image.FromFile("meni/default.png"), new EventHandler(PanelEvent));
			page2.AddIcon("Pregled borderoa SAO (spoljnih)", Image.FromFile("meni/default.png"), new EventHandler(PanelEvent));	
			page2.AddIcon("Pregled borderoa REO", Image.FromFile("meni/default.png"), new EventHandler(PanelEvent));
			page2.AddIcon("Pregled obračuna naknade štete", Image.FromFile("meni/default.png"), new EventHandler(PanelEvent));
			page2.AddIcon("Pregled MMŠ", Image.FromFile("meni/default.png"), new EventHandler(PanelEvent));
			page2.AddIcon("Provizije brokera", Image.FromFile("meni/default.png"), new EventHandler(PanelEvent));
			
			// Pregledi icons, indexes 0 to 6, in the same order as the cases in PanelEvent's band
			// 2.
			page3.AddIcon("Kartica partnera", Image.FromFile("meni/default.png"), new EventHandler(PanelEvent));
			page3.AddIcon("Pregled premija za period", Image.FromFile("meni/default.png"), new EventHandler(PanelEvent));
			page3.AddIcon("Pregled prenosnih premija Saos/Reos", Image.FromFile("meni/default.png"), new EventHandler(PanelEvent));
			page3.AddIcon("Bordero saosiguranja", Image.FromFile("meni/default.png"), new EventHandler(PanelEvent));
			page3.AddIcon("Bordero reosiguranja", Image.FromFile("meni/default.png"), new EventHandler(PanelEvent));
			page3.AddIcon("Stanje prihoda premija", Image.FromFile("meni/default.png"), new EventHandler(PanelEvent));
			page3.AddIcon("Prihodi / Troškovi", Image.FromFile("meni/default.png"), new EventHandler(PanelEvent));

			#endregion
			// Opens with the Poslovanje band showing.
			outlookBar.SelectBand(1);
			// Called once directly so the labels show the time at once instead of after the first
			// 500 ms tick.
			timer1_Tick(null, null);
			timer1.Enabled = true;

			glavnaForma = this;
		}
		#endregion

		/// <summary>
		/// Disposes the designer's component container, which owns timer1, before the base form
		/// releases its controls.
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

		#region Upiti baze podataka

		/// <summary>
		/// Runs the rights query and copies OVLASTI from the current row into ovlasti, then returns
		/// true. Any exception is swallowed and reported as false with ovlasti left unchanged. This
		/// covers a failed query and also an empty result, where reading the current row throws.
		/// </summary>
		private bool nadjiOvlascenjeStr(string idOvlascenje, ref string ovlasti)
		{
			try
			{
				string upit = upitNadjiOvlascenjeStr(idOvlascenje);
				DataTable pom = DBPersistance.DbSelect.Select(upit, "");
				// The form's BindingContext gives a CurrencyManager over the new table whose
				// Current is the row at position 0, so with several matches the first one is used.
				BindingManagerBase btmg = this.BindingContext[pom];
				DataRowView drw = (DataRowView)btmg.Current;
				ovlasti = drw["OVLASTI"].ToString();
				return true;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Builds the lookup text. The rights id is parsed as a long and only that number goes into
		/// the query: "12" gives SELECT A.OVLASTI FROM F_OVLASCENJA A WHERE A.OVLASCENJA = 12, and
		/// an empty or non-numeric id becomes -1.
		/// </summary>
		private string upitNadjiOvlascenjeStr(string idOvlascenje)
		{
			long id;
			if (!long.TryParse(idOvlascenje, out id))
				id = -1;

			string query = "";
			query += "SELECT ";
			query += "A.OVLASTI";
			query += " FROM ";
			query += "F_OVLASCENJA A";
			query += " WHERE ";
			query += "A.OVLASCENJA = ";
			query += id.ToString();

			return query;
		}

		#endregion

		#region Pristup opcijama

		/// <summary>
		/// Sets every permission-controlled menu item and every bar icon to the given state, while
		/// Pristup always gets the opposite. false is the logged-out state, with only Pristup
		/// usable. true opens everything and turns Pristup off. The top-level headers and the two
		/// Pomoć items are not touched and stay usable.
		/// </summary>
		private void PocetnoStanjeMainForme(bool StanjeOpcije)
		{
			registarDelatnostiToolStripMenuItem.Enabled = StanjeOpcije;
			registarGradovamestaToolStripMenuItem.Enabled = StanjeOpcije;
			registarPartneraToolStripMenuItem.Enabled = StanjeOpcije;
			registarZaposlenihToolStripMenuItem10.Enabled = StanjeOpcije;
			registarUpitnikaToolStripMenuItem.Enabled = StanjeOpcije;
			registarVrstaOsiguranjaToolStripMenuItem.Enabled = StanjeOpcije;
			registarUzrokaStetaToolStripMenuItem11.Enabled = StanjeOpcije;
			listaEndorsmentaToolStripMenuItem.Enabled = StanjeOpcije;
			kursnaLisToolStripMenuItem.Enabled = StanjeOpcije;
			kursnaListaNBSIstorijaToolStripMenuItem.Enabled = StanjeOpcije;
			registarPorezaToolStripMenuItem.Enabled = StanjeOpcije;
			registarTekucihRacunaToolStripMenuItem.Enabled = StanjeOpcije;
			mestaPrihodatroskovaToolStripMenuItem.Enabled = StanjeOpcije;
			vrsteDokumenataToolStripMenuItem.Enabled = StanjeOpcije;
			vrsteNovcanihTokovaToolStripMenuItem.Enabled = StanjeOpcije;
			registarUgovoraOReosiguranjuToolStripMenuItem.Enabled = StanjeOpcije;
			registarSektoraToolStripMenuItem.Enabled = StanjeOpcije;
			registarKontaAktiveIPasiveToolStripMenuItem.Enabled = StanjeOpcije;
			pravilaRaspodelePrihodatroskovaToolStripMenuItem.Enabled = StanjeOpcije;
			upravljanjePonudamaToolStripMenuItem.Enabled = StanjeOpcije;
			upravljanjePolisamaToolStripMenuItem.Enabled = StanjeOpcije;
			upravljanjeDokumentimaToolStripMenuItem.Enabled = StanjeOpcije;
			upravljanjeStetamaToolStripMenuItem.Enabled = StanjeOpcije;
			rezervacijaStetaToolStripMenuItem.Enabled = StanjeOpcije;
			obracunPrenosnihPremijaToolStripMenuItem.Enabled = StanjeOpcije;
			karticaOtvorenihzatvorenihStavkiToolStripMenuItem.Enabled = StanjeOpcije;
			pregledplacenognadanToolStripMenuItem.Enabled = StanjeOpcije;
			pregledBorderoaSAOToolStripMenuItem.Enabled = StanjeOpcije;
			borderoSAOspoljniToolStripMenuItem.Enabled = StanjeOpcije;
			pregledBorderoaREOToolStripMenuItem.Enabled = StanjeOpcije;	
			pregledObracunaNaknadaSteteToolStripMenuItem.Enabled = StanjeOpcije;
			pregledMMSToolStripMenuItem.Enabled = StanjeOpcije;
			provizijeBrokeraToolStripMenuItem.Enabled = StanjeOpcije;
			karticaPartneraToolStripMenuItem.Enabled = StanjeOpcije;
			pregledPremijaToolStripMenuItem.Enabled = StanjeOpcije;
			PregledPrenosnihPremijaSAOREOSMenuItem11.Enabled = StanjeOpcije;
			borderoPremijastetaToolStripMenuItem.Enabled = StanjeOpcije;
			borderoReosiguranjaToolStripMenuItem.Enabled = StanjeOpcije;
			stanjePrihodaPremijaToolStripMenuItem.Enabled = StanjeOpcije;
			prihodiITroskoviToolStripMenuItem.Enabled = StanjeOpcije;
			korisničkiNaloziToolStripMenuItem.Enabled = StanjeOpcije;
			odstupanjeToolStripMenuItem.Enabled = StanjeOpcije;
			pristupToolStripMenuItem.Enabled = !StanjeOpcije;
			
			// In each band the second child holds the icon controls in pairs, and the loop steps
			// by two so that each pair is switched together. Every band must therefore hold an
			// even count; otherwise j + 1 runs past the end.
			for (int i = 0; i < outlookBar.Controls.Count; i++)
			{
				for (int j = 0; j < outlookBar.Controls[i].Controls[1].Controls.Count; j = j + 2)
				{
					outlookBar.Controls[i].Controls[1].Controls[j].Enabled = StanjeOpcije;
					outlookBar.Controls[i].Controls[1].Controls[j + 1].Enabled = StanjeOpcije;
				}
			}
		}
		
		/// <summary>
		/// Only ever turns options on, with one block per rights flag, so it depends on
		/// PocetnoStanjeMainForme(false) having disabled everything first (done on load and at
		/// logout). Several flags combine into the union of their blocks. Every granting block also
		/// enables Odstupanje and disables Pristup, so after a login that sets no flag, logout
		/// stays unavailable.
		/// </summary>
		private void OmoguciPristupOpcijamaPoOvlascenju()
		{
			if (ovlascenja.podaciOvlascenja.praviKorisnickeNaloge)
			{
				korisničkiNaloziToolStripMenuItem.Enabled = true;
				odstupanjeToolStripMenuItem.Enabled = true;
				pristupToolStripMenuItem.Enabled = false;	
			}
			
			// Document rights: the listed Poslovanje and Pregledi menu items, plus bar icons in
			// those two bands.
			if (ovlascenja.podaciOvlascenja.PraviUnosiDokumentaTacnost)
			{
				pravilaRaspodelePrihodatroskovaToolStripMenuItem.Enabled = true;
				upravljanjeDokumentimaToolStripMenuItem.Enabled = true;
				obracunPrenosnihPremijaToolStripMenuItem.Enabled = true;
				karticaOtvorenihzatvorenihStavkiToolStripMenuItem.Enabled = true;
				karticaPartneraToolStripMenuItem.Enabled = true;
				pregledPremijaToolStripMenuItem.Enabled = true;
				PregledPrenosnihPremijaSAOREOSMenuItem11.Enabled = true;
				borderoPremijastetaToolStripMenuItem.Enabled = true;
				borderoReosiguranjaToolStripMenuItem.Enabled = true;
				stanjePrihodaPremijaToolStripMenuItem.Enabled = true;
				prihodiITroskoviToolStripMenuItem.Enabled = true;	
				odstupanjeToolStripMenuItem.Enabled = true;
				pristupToolStripMenuItem.Enabled = false;
				
				// Starts at band 1, so the Šifarnici icons are left alone. In Poslovanje and
				// Pregledi every icon pair is enabled except the four whose caption, read from the
				// second control of the pair, belongs to the policy and claims rights handled
				// below.
				for (int i = 1; i < outlookBar.Controls.Count; i++)
				{
					for (int j = 0; j < outlookBar.Controls[i].Controls[1].Controls.Count; j = j + 2)
					{
						if (outlookBar.Controls[i].Controls[1].Controls[j + 1].Text != "Upravljanje polisama" &&
							outlookBar.Controls[i].Controls[1].Controls[j + 1].Text != "Upravljanje ponudama" &&
							outlookBar.Controls[i].Controls[1].Controls[j + 1].Text != "Upravljanje štetama" &&
							outlookBar.Controls[i].Controls[1].Controls[j + 1].Text != "Rezervacija šteta")
						{
							outlookBar.Controls[i].Controls[1].Controls[j].Enabled = true;
							outlookBar.Controls[i].Controls[1].Controls[j + 1].Enabled = true;	
						}
					}
				}
			}
			
			// Code-list rights: every Šifarnici menu item, several Poslovanje overview items, and
			// the icons of band 0 only.
			if (ovlascenja.podaciOvlascenja.Sifriranje)
			{
				registarDelatnostiToolStripMenuItem.Enabled = true;
				registarGradovamestaToolStripMenuItem.Enabled = true;
				registarPartneraToolStripMenuItem.Enabled = true;
				registarZaposlenihToolStripMenuItem10.Enabled = true;
				registarUpitnikaToolStripMenuItem.Enabled = true;
				registarVrstaOsiguranjaToolStripMenuItem.Enabled = true;
				registarUzrokaStetaToolStripMenuItem11.Enabled = true;
				listaEndorsmentaToolStripMenuItem.Enabled = true;
				kursnaLisToolStripMenuItem.Enabled = true;
				kursnaListaNBSIstorijaToolStripMenuItem.Enabled = true;
				registarPorezaToolStripMenuItem.Enabled = true;
				registarTekucihRacunaToolStripMenuItem.Enabled = true;
				mestaPrihodatroskovaToolStripMenuItem.Enabled = true;
				vrsteDokumenataToolStripMenuItem.Enabled = true;
				vrsteNovcanihTokovaToolStripMenuItem.Enabled = true;
				registarUgovoraOReosiguranjuToolStripMenuItem.Enabled = true;
				registarSektoraToolStripMenuItem.Enabled = true;
				registarKontaAktiveIPasiveToolStripMenuItem.Enabled = true;
				pregledplacenognadanToolStripMenuItem.Enabled = true;
				pregledBorderoaSAOToolStripMenuItem.Enabled = true;
				pregledBorderoaREOToolStripMenuItem.Enabled = true;
				borderoSAOspoljniToolStripMenuItem.Enabled = true;
				pregledObracunaNaknadaSteteToolStripMenuItem.Enabled = true;
				pregledMMSToolStripMenuItem.Enabled = true;
				provizijeBrokeraToolStripMenuItem.Enabled = true;
				odstupanjeToolStripMenuItem.Enabled = true;
				pristupToolStripMenuItem.Enabled = false;
				
				// The loop bound of 1 limits this icon pass to band 0.
				for (int i = 0; i < 1; i++)
				{
					for (int j = 0; j < outlookBar.Controls[i].Controls[1].Controls.Count; j = j + 2)
					{
						outlookBar.Controls[i].Controls[1].Controls[j].Enabled = true;
						outlookBar.Controls[i].Controls[1].Controls[j + 1].Enabled = true;
					}
				}
			}

			// Policy rights: only the offer and policy entries, in the menu and among the band 1
			// icons.
			if (ovlascenja.podaciOvlascenja.PraviPoliseAneksePolisa)
			{
				upravljanjePolisamaToolStripMenuItem.Enabled = true;
				upravljanjePonudamaToolStripMenuItem.Enabled = true;
				odstupanjeToolStripMenuItem.Enabled = true;
				pristupToolStripMenuItem.Enabled = false;	
	
				for (int i = 1; i < 2; i++)
				{
					for (int j = 0; j < outlookBar.Controls[i].Controls[1].Controls.Count; j = j + 2)
					{
						// Matched by the exact icon caption, so the text must equal what the
						// constructor passed to AddIcon.
						if (outlookBar.Controls[i].Controls[1].Controls[j + 1].Text == "Upravljanje polisama" ||
							outlookBar.Controls[i].Controls[1].Controls[j + 1].Text == "Upravljanje ponudama")
						{
							outlookBar.Controls[i].Controls[1].Controls[j].Enabled = true;
							outlookBar.Controls[i].Controls[1].Controls[j + 1].Enabled = true;
						}
					}
				}
			}

			// Claims rights: the claims and claim-reserve entries, in the menu and among the band
			// 1 icons.
			if (ovlascenja.podaciOvlascenja.ObradaStetaLikvidacije)
			{
                upravljanjeStetamaToolStripMenuItem.Enabled = true;
				rezervacijaStetaToolStripMenuItem.Enabled = true;
				odstupanjeToolStripMenuItem.Enabled = true;
				pristupToolStripMenuItem.Enabled = false;
				
				for (int i = 1; i < 2; i++)
				{
					for (int j = 0; j < outlookBar.Controls[i].Controls[1].Controls.Count; j = j + 2)
					{
						if (outlookBar.Controls[i].Controls[1].Controls[j + 1].Text == "Upravljanje štetama" ||
							outlookBar.Controls[i].Controls[1].Controls[j + 1].Text == "Rezervacija šteta")

						{
							outlookBar.Controls[i].Controls[1].Controls[j].Enabled = true;
							outlookBar.Controls[i].Controls[1].Controls[j + 1].Enabled = true;
						}
					}
				}
			}
			
			// Checked last, so it overrides every block above: PocetnoStanjeMainForme(true) opens
			// every option and turns Pristup off, and then only Korisnički nalozi is closed again.
			// A user with both praviKorisnickeNaloge and GostUpremijskom therefore ends with
			// Korisnički nalozi disabled.
			if (ovlascenja.podaciOvlascenja.GostUpremijskom)
			{
				PocetnoStanjeMainForme(true);
				korisničkiNaloziToolStripMenuItem.Enabled = false;
			}
		}

		#endregion

		#region Prikaz (Start forme, Outlook bara...)

		/// <summary>
		/// Entry point. It sets the culture as the default for other threads and for the current
		/// one, then opens the database connection once for the whole session. If the connection
		/// fails, only a message is shown and the program ends without a window. Otherwise the form
		/// runs until it is closed, and the connection is closed afterwards.
		/// </summary>
		[STAThread]
		static void Main()
		{
			// Serbian Latin, with the short date d.M.yyyy that the program cuts and reads back.
			System.Globalization.CultureInfo kultura = new System.Globalization.CultureInfo("sr-Latn-RS");
			kultura.DateTimeFormat.ShortDatePattern = "d.M.yyyy";
			System.Globalization.CultureInfo.DefaultThreadCurrentCulture = kultura;
			System.Threading.Thread.CurrentThread.CurrentCulture = kultura;
			Application.EnableVisualStyles();

			if (!DbConnection.OpenConnection())
				MessageBox.Show("Neuspešna konekcija na bazu!\nProgram će biti zatvoren.", "Greška");
			else
			{
				// Registered before Application.Run starts the message loop, so the filter is in
				// place for every window of the session.
				Application.AddMessageFilter(new Selekcija());
				Application.Run(new FormMain());
				// Reached only after Application.Run returns, that is, when the main form has
				// closed.
				DbConnection.CloseConnection();
			}
		}

		private void FormMain_Load(object sender, EventArgs e)
		{
			// Disables every option once the form loads, so nothing but Pristup and the Pomoć
			// items works until someone logs in.
			PocetnoStanjeMainForme(false);  
		}

		/// <summary>
		/// Fires every 500 ms; the long date and time strings follow the culture set in Main.
		/// </summary>
		private void timer1_Tick(object sender, EventArgs e)
		{
			DateTime dt = DateTime.Now;
			label1.Text = dt.ToLongDateString() + "   " + dt.ToLongTimeString();
			label2.Text = Poruka.Info;
		}

		/// <summary>
		/// Shared click handler for every bar icon. The PanelIcon comes from the clicked control's
		/// Tag, and the currently selected band picks which index table applies. Each case calls
		/// the same handler as the matching menu item, passing nulls because those handlers do not
		/// read their arguments. An index with no case does nothing; for example, with Poslovanje
		/// selected, index 6 runs obracunPrenosnihPremijaToolStripMenuItem_Click.
		/// </summary>
		public void PanelEvent(object sender, EventArgs e)
		{
			PanelIcon pi = (sender as Control).Tag as PanelIcon;

			// The band is taken from the bar's current selection, which is the band whose icons
			// are visible when one is clicked.
			int selectedBand = outlookBar.SelectedBand;
			switch (selectedBand)
			{
				case 0: //Šifarnici
					switch (pi.Index)
					{
						case 0: //Registar delatnosti
							registarDelatnostiToolStripMenuItem_Click(null, null);
							break;
						case 1: //Registar gradova/mesta
							registarGradovamestaToolStripMenuItem_Click(null, null);
							break;
						case 2: //Registar partnera
							registarPartneraToolStripMenuItem_Click(null, null);
							break;
						case 3: //Registar radnika
							registarZaposlenihToolStripMenuItem10_Click(null, null);
							break;
						case 4: //Registar upitnika
							registarUpitnikaToolStripMenuItem_Click(null, null);
							break;
						case 5: //Registar vrsta osiguranja
							registarVrstaOsiguranjaToolStripMenuItem_Click(null, null);
							break;
						case 6: //Registar uzroka stete
							registarUzrokaStetaToolStripMenuItem11_Click(null, null);
							break;
						case 7: //Lista endorsmenta / priloga
							listaEndorsmentaToolStripMenuItem_Click(null, null);
							break;
						case 8: //Kursna lista
							kursnaLisToolStripMenuItem_Click(null, null);
							break;
						case 9: //Kursna lista NBS
							kursnaListaNBSIstorijaToolStripMenuItem_Click(null, null);
							break;
						case 10: //Registar poreza
							registarPorezaToolStripMenuItem_Click(null, null);
							break;
						case 11: //Registar bankarskih racuna
							registarTekucihRacunaToolStripMenuItem_Click(null, null);
							break;
						case 12: //Mesto prihoda/troska
							mestaPrihodatroskovaToolStripMenuItem_Click(null, null);
							break;
						case 13: //Vrsta dokumenta
							vrsteDokumenataToolStripMenuItem_Click(null, null);
							break;
						case 14: //Vrsta novcanog toka
							vrsteNovcanihTokovaToolStripMenuItem_Click(null, null);
							break;
						case 15: //Registar ugovora o reosiguranju
							registarUgovoraOReosiguranjuToolStripMenuItem_Click(null, null);
							break;
						case 16: //frmSektoriO
							registarSektoraToolStripMenuItem_Click(null, null);
							break;
						case 17: //frmKAPO
							registarKontaAktiveIPasiveToolStripMenuItem_Click(null, null);
							break;
					}
					break;
				case 1: //Poslovanje
					switch (pi.Index)
					{
						case 0: //Pravila raspodele prihoda/troskova
							pravilaRaspodelePrihodatroskovaToolStripMenuItem_Click(null, null);
							break;
						case 1: //FormPonuda
							upravljanjePonudamaToolStripMenuItem_Click(null, null);
							break;
						case 2: //FormPolisa
							upravljanjePolisamaToolStripMenuItem_Click(null, null);
							break;
						case 3: //FormDokument
							upravljanjeDokumentimaToolStripMenuItem_Click(null, null);
							break;
						case 4: //FormSteta
							upravljanjeStetamaToolStripMenuItem_Click(null, null);
							break;
						case 5: //FormStetaRezervacija
							rezervacijaStetaToolStripMenuItem_Click(null, null);
							break;
						case 6: //FormPrenosnaPremija
							obracunPrenosnihPremijaToolStripMenuItem_Click(null, null);
							break;
						case 7: //FormKarticaOtvorenihStavki
							karticaOtvorenihzatvorenihStavkiToolStripMenuItem_Click(null, null);
							break;
						case 8: //frmPregledPlacenognaDanO
							pregledplacenognadanToolStripMenuItem_Click(null, null);
							break;
						case 9: //frmPregledBorderoSAO
							pregledBorderoaSAOToolStripMenuItem_Click(null, null);
							break;
						case 10: //frmBorderoSAOSpoljaO
							borderoSAOspoljniToolStripMenuItem_Click(null, null);
							break;
						case 11: //frmPregledBorderoREO
							pregledBorderoaREOToolStripMenuItem_Click(null, null);
							break;
						case 12: //frmPregledObracunNaknadaStete
							pregledObracunaNaknadaSteteToolStripMenuItem_Click(null, null);
							break;
						case 13: //frmPregledMMS
							pregledMMSToolStripMenuItem_Click(null, null);
							break;
						case 14: //frmProvizijaBrokeraO
							provizijeBrokeraToolStripMenuItem_Click(null, null);
							break;
					}
					break;
				case 2: //Pregledi
					switch (pi.Index)
					{
						case 0: //FormKarticaPartnera
							karticaPartneraToolStripMenuItem_Click(null, null);
							break;
						case 1: //FormPregledPremija
							pregledPremijaToolStripMenuItem_Click(null, null);
							break;
						case 2: //FormPregledPrenosnihPremijaSAOREOS
							PregledPrenosnihPremijaSAOREOSMenuItem11_Click(null, null);
							break;
						case 3: //FormBorderoIzborSA
							borderoPremijastetaToolStripMenuItem_Click(null, null);
							break;
						case 4: //FormBorderoIzborRE
							borderoReosiguranjaToolStripMenuItem_Click(null, null);
							break;
						case 5: //FormStanjePrihoda
							stanjePrihodaPremijaToolStripMenuItem_Click(null, null);
							break;
						case 6: //FormPregledTroskova
							prihodiITroskoviToolStripMenuItem_Click(null, null);
							break;
					}
					break;
			}
		}


		#endregion

		#region Šifarnici

		/// <summary>
		/// Each code-list handler here opens its window modally with this form as owner and returns
		/// when that window closes.
		/// </summary>
		private void registarDelatnostiToolStripMenuItem_Click(object sender, EventArgs e)
		{
			(new FormDelatnost(true, false)).ShowDialog(this);
		}

		private void registarGradovamestaToolStripMenuItem_Click(object sender, EventArgs e)
		{
			(new FormGrad(true, false)).ShowDialog(this);
		}

		private void registarPartneraToolStripMenuItem_Click(object sender, EventArgs e)
		{
			(new FormPartner(true, false)).ShowDialog(this);
		}

		private void registarZaposlenihToolStripMenuItem10_Click(object sender, EventArgs e)
		{
			(new FormRadnik(true, false)).ShowDialog(this);
		}

		private void registarUpitnikaToolStripMenuItem_Click(object sender, EventArgs e)
		{
			(new FormUpitnik(true, false)).ShowDialog(this);
		}

		private void registarVrstaOsiguranjaToolStripMenuItem_Click(object sender, EventArgs e)
		{
			(new FormOsiguranje(true, false)).ShowDialog(this);
		}

		private void registarUzrokaStetaToolStripMenuItem11_Click(object sender, EventArgs e)
		{
			(new FormUzrokStete(true, false)).ShowDialog(this);
		}

		private void listaEndorsmentaToolStripMenuItem_Click(object sender, EventArgs e)
		{
			(new FormEndorsment(true, false)).ShowDialog(this);
		}

		private void kursnaLisToolStripMenuItem_Click(object sender, EventArgs e)
		{
			(new FormValuta(true, false)).ShowDialog(this);
		}

		private void kursnaListaNBSIstorijaToolStripMenuItem_Click(object sender, EventArgs e)
		{
			(new FormKursnaLista(true, false)).ShowDialog(this);
		}

		private void registarPorezaToolStripMenuItem_Click(object sender, EventArgs e)
		{
			(new FormPorez(true, false)).ShowDialog(this);
		}

		private void registarTekucihRacunaToolStripMenuItem_Click(object sender, EventArgs e)
		{
			(new FormBankaRacun(true, false)).ShowDialog(this);
		}

		private void mestaPrihodatroskovaToolStripMenuItem_Click(object sender, EventArgs e)
		{
			(new FormMestoTroska(true, false)).ShowDialog(this);
		}

		private void vrsteDokumenataToolStripMenuItem_Click(object sender, EventArgs e)
		{
			(new FormDokumentVrsta(true, false)).ShowDialog(this);
		}

		private void vrsteNovcanihTokovaToolStripMenuItem_Click(object sender, EventArgs e)
		{
			(new FormVrstaNovcanogToka(true, false)).ShowDialog(this);
		}

		private void registarUgovoraOReosiguranjuToolStripMenuItem_Click(object sender, EventArgs e)
		{
			(new FormUgovor(true, false)).ShowDialog(this);
		}

		private void registarSektoraToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Unlike the windows above, this one is filled by postaviPodatke before it is shown,
			// is opened without an owner, and its dialog result leads to no action.
			frmSektoriO frmNovi = new frmSektoriO(false);
			frmNovi.postaviPodatke();
			if (frmNovi.ShowDialog() == DialogResult.OK)
			{
			}
		}

		private void registarKontaAktiveIPasiveToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Same pattern as frmSektoriO: load with postaviPodatke, then show modally without an
			// owner.
			frmKAPO frmNovi = new frmKAPO(false);
			frmNovi.postaviPodatke();
			if (frmNovi.ShowDialog() == DialogResult.OK)
			{
			}
		}

		#endregion

		#region Poslovanje

		/// <summary>
		/// Same modal pattern with the owner set; this window takes a single flag.
		/// </summary>
		private void pravilaRaspodelePrihodatroskovaToolStripMenuItem_Click(object sender, EventArgs e)
		{
			(new FormPravilaRaspodele(true)).ShowDialog(this);
		}

		private void upravljanjePonudamaToolStripMenuItem_Click(object sender, EventArgs e)
		{
			(new FormPonuda(true, false)).ShowDialog(this);
		}

		private void upravljanjePolisamaToolStripMenuItem_Click(object sender, EventArgs e)
		{
			(new FormPolisa(true, false)).ShowDialog(this);
		}

		private void upravljanjeDokumentimaToolStripMenuItem_Click(object sender, EventArgs e)
		{
			(new FormDokument(true, false)).ShowDialog(this);
		}

		private void upravljanjeStetamaToolStripMenuItem_Click(object sender, EventArgs e)
		{
			(new FormSteta(true, false)).ShowDialog(this);
		}

		private void rezervacijaStetaToolStripMenuItem_Click(object sender, EventArgs e)
		{
			(new FormStetaRezervacija(true, false)).ShowDialog(this);
		}

		private void obracunPrenosnihPremijaToolStripMenuItem_Click(object sender, EventArgs e)
		{
			(new FormPrenosnaPremija(true)).ShowDialog(this);
		}

		private void karticaOtvorenihzatvorenihStavkiToolStripMenuItem_Click(object sender, EventArgs e)
		{	
			(new FormKarticaOtvorenihStavki(true)).ShowDialog(this);
		}

		private void pregledplacenognadanToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// The report windows in this region follow the frmSektoriO pattern: postaviPodatke
			// first, then a modal show without an owner.
			frmPregledPlacenognaDanO frmNovi = new frmPregledPlacenognaDanO();
			frmNovi.postaviPodatke();
			if (frmNovi.ShowDialog() == DialogResult.OK)
			{
			}
		}

		private void pregledBorderoaSAOToolStripMenuItem_Click(object sender, EventArgs e)
		{
			frmPregledBorderoSAO frmNovi = new frmPregledBorderoSAO();
			frmNovi.postaviPodatke();
			if (frmNovi.ShowDialog() == DialogResult.OK)
			{
			}
		}

		private void borderoSAOspoljniToolStripMenuItem_Click(object sender, EventArgs e)
		{
			frmBorderoSAOSpoljaO frmNovi = new frmBorderoSAOSpoljaO();
			frmNovi.postaviPodatke();
			if (frmNovi.ShowDialog() == DialogResult.OK)
			{
			}
		}

		private void pregledBorderoaREOToolStripMenuItem_Click(object sender, EventArgs e)
		{
			frmPregledBorderoREO frmNovi = new frmPregledBorderoREO();
			frmNovi.postaviPodatke();
			if (frmNovi.ShowDialog() == DialogResult.OK)
			{
			}
		}

		private void pregledObracunaNaknadaSteteToolStripMenuItem_Click(object sender, EventArgs e)
		{
			frmPregledObracunNaknadaStete frmNovi = new frmPregledObracunNaknadaStete();
			frmNovi.postaviPodatke();
			if (frmNovi.ShowDialog() == DialogResult.OK)
			{
			}
		}

		private void pregledMMSToolStripMenuItem_Click(object sender, EventArgs e)
		{
			frmPregledMMS frmNovi = new frmPregledMMS();
			frmNovi.postaviPodatke();
			if (frmNovi.ShowDialog() == DialogResult.OK)
			{
			}
		}

		private void provizijeBrokeraToolStripMenuItem_Click(object sender, EventArgs e)
		{
			frmProvizijaBrokeraO frmNovi = new frmProvizijaBrokeraO();
			frmNovi.postaviPodatke();
			if (frmNovi.ShowDialog() == DialogResult.OK)
			{
			}
		}
		
		#endregion

		#region Pregledi

		private void karticaPartneraToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Two steps: FormPartner is opened with both flags true so a partner can be picked.
			// Only when it closes with OK is its rezultat passed to the partner card window; any
			// other result shows nothing.
			FormPartner frmp = new FormPartner(true, true);
			if (frmp.ShowDialog(this) == DialogResult.OK)
			{
				(new FormKarticaPartnera(frmp.rezultat)).ShowDialog(this);
			}
		}

		private void pregledPremijaToolStripMenuItem_Click(object sender, EventArgs e)
		{
			(new FormPregledPremija(true)).ShowDialog(this);
		}

		private void borderoPremijastetaToolStripMenuItem_Click(object sender, EventArgs e)
		{
			(new FormBorderoIzborSA()).ShowDialog(this);
		}

		private void borderoReosiguranjaToolStripMenuItem_Click(object sender, EventArgs e)
		{
			(new FormBorderoIzborRE()).ShowDialog(this);
		}

		private void stanjePrihodaPremijaToolStripMenuItem_Click(object sender, EventArgs e)
		{	
			(new FormStanjePrihoda(true)).ShowDialog(this);
		}

		private void prihodiITroskoviToolStripMenuItem_Click(object sender, EventArgs e)
		{	
			(new FormPregledTroskova()).ShowDialog(this);
		}
		#endregion

		#region Pomoć

		private void uputstvoZaKoriscenjeToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Opens the help file through the shell's file association. The relative name is
			// resolved against the current directory, and a missing file or association throws out
			// of this handler.
			Process.Start("Komercijalno.chm");
		}

		private void oProgramuToolStripMenuItem_Click(object sender, EventArgs e)
		{
			(new FormOProgramu()).ShowDialog(this);
		}
		#endregion

		#region Izvještaji

		private void PregledPrenosnihPremijaSAOREOSMenuItem11_Click(object sender, EventArgs e)
		{
			(new FormPregledPrenosnihPremijaSAOREOS()).ShowDialog(this);
		}
		
		#endregion

		#region Administrator

		private void korisničkiNaloziToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Opened without an owner. The menu item is enabled only by praviKorisnickeNaloge and
			// is closed again for GostUpremijskom.
			frmNalozi frmNovi = new frmNalozi();
			frmNovi.ShowDialog();
		}
		#endregion

		#region Logovanje

		/// <summary>
		/// Login. After the dialog returns OK, the user id, name and rights id are copied into
		/// podaciGlavnaFinans, and then the rights string is looked up by that id. A failed lookup
		/// calls Razno.ObavestenjePukoServer and enables nothing. On success the string is parsed
		/// into the Ovlascenja flags before the options are opened, which matters because
		/// OmoguciPristupOpcijamaPoOvlascenju reads those flags. Any other dialog result changes
		/// nothing.
		/// </summary>
		private void pristupToolStripMenuItem_Click(object sender, EventArgs e)
		{
			frmPristup frmNovi = new frmPristup();
			if (frmNovi.ShowDialog() == DialogResult.OK)
			{
				podaciGlavnaFinans.idKorisnik = frmNovi.podaciPristup.idKorisnik;
				podaciGlavnaFinans.nazivKorisnik = frmNovi.podaciPristup.naziv;
				podaciGlavnaFinans.ovlascenja = frmNovi.podaciPristup.ovlascenja;
				// ovlasti is passed by ref directly as the struct field, so a successful lookup
				// updates podaciGlavnaFinans in place.
				if (!nadjiOvlascenjeStr(podaciGlavnaFinans.ovlascenja, ref podaciGlavnaFinans.ovlasti))
				{
					Razno.ObavestenjePukoServer();
				}
				else
				{
					ovlascenja.analizirajOvlascenja(podaciGlavnaFinans.ovlasti);
					OmoguciPristupOpcijamaPoOvlascenju();
				}
			}
		}

		/// <summary>
		/// Logout after a Yes answer: clears the user fields, passes the emptied rights id to
		/// analizirajOvlascenja, and returns every option to the logged-out state with Pristup
		/// enabled. A No answer leaves the session as it is.
		/// </summary>
		private void odstupanjeToolStripMenuItem_Click(object sender, EventArgs e)
		{
			string tekstPoruke = "P I T A NJ E\r\n\r\n";
			tekstPoruke += "Želite li zaista da odstupite?";
			DialogResult pitanje = System.Windows.Forms.MessageBox.Show(tekstPoruke, "Pitanje", System.Windows.Forms.MessageBoxButtons.YesNo,
			                                                            System.Windows.Forms.MessageBoxIcon.Question);
			if (pitanje == DialogResult.Yes)
			{
				podaciGlavnaFinans.idKorisnik = 0;
				podaciGlavnaFinans.nazivKorisnik = "";
				podaciGlavnaFinans.ovlascenja = "";
				ovlascenja.analizirajOvlascenja(podaciGlavnaFinans.ovlascenja);
				PocetnoStanjeMainForme(false);
			}
		}
		#endregion

		
	}
}
