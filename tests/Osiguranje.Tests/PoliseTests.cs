/*
 * Drives whole policy workflows through the real forms: the register, the edit form of each
 * insurance kind and the modal dialogs they open. It then checks the database rows and the XML
 * reports the prints write. Vodi is the core: it runs an action while a timer answers every modal
 * dialog that appears, handing each in order to a step delegate and answering message boxes. Clan,
 * Zovi and Unesi reach private members by name through the class chain, and Novi, NoviPartner,
 * NovoOsiguranje and PostojecaPolisa seed data. NovaPolisa, Sacuvaj, URegistru and Stampa combine
 * these into reusable scenarios.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using DBPersistance;
using Xunit;

namespace Osiguranje.Tests
{
	/// <summary>
	/// The policy register and its edit forms, driven through their own handlers; the dialogs they
	/// open are filled and confirmed as a user would.
	/// </summary>
	public class PoliseTests
	{
		/// <summary>
		/// xUnit builds a new instance for each test, so every test starts with the connection
		/// opened and the rights set through Baza.Prava.
		/// </summary>
		public PoliseTests()
		{
			Baza.Otvori();
			Baza.Prava("111110");
		}

		/// <summary>
		/// DeclaredOnly keeps each lookup to one type, so the helpers walk the base chain
		/// themselves.
		/// </summary>
		private const BindingFlags Sve = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly;

		private static object Clan(object o, string ime)
		{
			for (Type t = o.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(ime, Sve);
				if (f != null)
					return f.GetValue(o);
			}
			throw new ArgumentException(ime);
		}

		private static object Zovi(object o, string ime, params object[] argumenti)
		{
			for (Type t = o.GetType(); t != null; t = t.BaseType)
			{
				// Invoke wraps an exception thrown by the called method in
				// TargetInvocationException, so a failing handler surfaces under that type.
				MethodInfo m = t.GetMethod(ime, Sve);
				if (m != null)
					return m.Invoke(o, argumenti);
			}
			throw new ArgumentException(ime);
		}

		private static void Potvrdi(Form f)
		{
			// The auto-kasko form names its confirm handler differently, so the name is chosen by
			// the form's type. Either handler gets a null sender.
			Zovi(f, f is FormPolisaAutoKaskoEdit ? "ButtonPotvrdaClick" : "buttonPotvrda_Click", null, EventArgs.Empty);
		}

		private static void Unesi(object f, string polje, string tekst)
		{
			((Control)Clan(f, polje)).Text = tekst;
		}

		private static string Tekst(object f, string polje)
		{
			return ((Control)Clan(f, polje)).Text;
		}

		/// <summary>In a register or FormPolisa: puts the grid on the row whose kljuc is id.</summary>
		private static DataRowView Red(Form f, string kljuc, object id)
		{
			// Ids are matched by their string form, so an int id matches whatever numeric type the
			// view's column holds. The grid is moved to the row so that register jobs act on it,
			// and a row missing from the view, for example one filtered out, throws
			// ArgumentException.
			foreach (DataRowView r in (DataView)Clan(f, "pogled"))
				if (r[kljuc].ToString() == id.ToString())
				{
					Selekcija.DataGrid((DataGrid)Clan(f, "dataGrid1"), r, kljuc);
					return r;
				}
			throw new ArgumentException(id.ToString());
		}

		private static void Izaberi(object f, string kombo, object sifra)
		{
			// Selekcija returns false when the code is not among the combo's items, so a missing
			// seed fails here rather than later.
			Assert.True(((Kombo)Clan(f, kombo)).Selekcija(sifra.ToString()));
		}

		/// <summary>
		/// Runs posao; each dialog it opens goes, in turn, to the next of koraci (which fills and
		/// confirms it), a dialog beyond them is cancelled, and message boxes get odgovor. Returns
		/// the message-box texts.
		/// </summary>
		private static List<string> Vodi(Action posao, DialogResult odgovor, params Action<Form>[] koraci)
		{
			// red hands out steps in the order dialogs appear. vodjeni remembers every form
			// already handled, so a dialog still open on the next tick is not handled twice.
			Queue<Action<Form>> red = new Queue<Action<Form>>(koraci);
			HashSet<Form> vodjeni = new HashSet<Form>();
			List<string> tekstovi = new List<string>();
			// A Windows Forms timer ticks on the UI thread. While posao blocks inside ShowDialog
			// or a message box, that modal loop keeps pumping messages, so Tick runs and can fill
			// and close the dialog.
			Timer tajmer = new Timer();
			tajmer.Interval = 50;
			tajmer.Tick += delegate
			{
				// The forms are copied to a list first, because closing a form while enumerating
				// Application.OpenForms would change the collection.
				foreach (Form f in new List<Form>(OtvoreneForme()))
				{
					// Non-modal forms, such as the register or an edit form opened with Show, are
					// left alone.
					if (!f.Modal || vodjeni.Contains(f))
						continue;
					vodjeni.Add(f);
					if (f.GetType().Name == "MessageBoxForm")
					{
						// The message box's text sits in a private field. Collecting it lets tests
						// assert on warnings, and every box gets the same odgovor.
						tekstovi.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
						f.DialogResult = odgovor;
					}
					else if (red.Count > 0)
						red.Dequeue()(f);
					else
						f.DialogResult = DialogResult.Cancel;
				}
			};
			// The timer is stopped and disposed in finally, so a failing posao leaves no timer
			// firing into later tests.
			tajmer.Start();
			try { posao(); }
			finally { tajmer.Stop(); tajmer.Dispose(); }
			// Every step must have been used, so an expected dialog that never appeared fails
			// here.
			Assert.Empty(red);
			return tekstovi;
		}

		private static List<string> Vodi(Action posao, params Action<Form>[] koraci)
		{
			// Message boxes are answered OK unless the caller passes another answer.
			return Vodi(posao, DialogResult.OK, koraci);
		}

		private static IEnumerable<Form> OtvoreneForme()
		{
			foreach (Form f in Application.OpenForms)
				yield return f;
		}

		private static int Novi(string tabela, string kolone, string vrednosti, string kljuc)
		{
			Baza.Otvori();
			Assert.True(DbSelect.Execute("INSERT INTO " + tabela + " (" + kolone + ") VALUES (" + vrednosti + ")"));
			return Convert.ToInt32(Baza.Vrednost("SELECT MAX(" + kljuc + ") FROM " + tabela));
		}

		private static int NoviPartner(string naziv)
		{
			// Grad 1 gives the partner a city. The auto-kasko test later clears it to cover a
			// print without a city.
			return Novi("Partner", "Sifra, Naziv, Grad", "'" + naziv.Substring(0, 6) + "', '" + naziv + "', 1", "Partner");
		}

		/// <summary>An insurance kind whose premium splits 80 : 20 into technical premium and overhead.</summary>
		private static int NovoOsiguranje(string sifraNBS, string oznaka)
		{
			// The 80 and 20 are the rates the edit forms split a premium by, so 1000 becomes 800
			// and 200.
			return Novi("o_Osiguranje", "SifraNBS, Naziv, Oznaka, TehnickaPremijaProc, RezijskiDodatakProc",
				"'" + sifraNBS + "', 'Osiguranje " + oznaka + "', '" + oznaka + "', 80, 20", "Osiguranje");
		}

		/// <summary>The item dialog (clinical and standard policies): description, sum and rate.</summary>
		private static Action<Form> Stavka(string opis, string suma, string stopa)
		{
			return d => { Unesi(d, "txtOpis", opis); Unesi(d, "txtSuma", suma); Unesi(d, "txtStopa", stopa); Potvrdi(d); };
		}

		/// <summary>The co-insurance / reinsurance choice, then the share dialog with 30% of everything.</summary>
		private static Action<Form>[] Udeo(bool saosiguranje, int partner)
		{
			// The first step handles the choice dialog (radioButton1 for co-insurance,
			// radioButton2 for reinsurance). The second fills the share dialog with 30% of
			// technical premium, overhead and brokerage, and a 10% commission.
			return new Action<Form>[] {
				d => { ((RadioButton)Clan(d, saosiguranje ? "radioButton1" : "radioButton2")).Checked = true; Potvrdi(d); },
				d =>
				{
					Izaberi(d, "komPartner", partner);
					foreach (string polje in new string[] { "txtTehnickaPremijaProc", "txtRezijskiDodatakProc", "txtProvizijaBrokeraProc" })
						Unesi(d, polje, "30");
					Unesi(d, "txtProvizijaProc", "10");
					Potvrdi(d);
				} };
		}

		/// <summary>
		/// A new policy of the form nova makes (standard or transport), of a new kind: the
		/// contracting party, who is also the insured, one item of 100.000 at 1%, a co-insurer and
		/// a reinsurer.
		/// </summary>
		private static T NovaPolisa<T>(Func<T> nova, string sifraNBS, string predmet) where T : FormPolisaKlinickaEdit
		{
			// The kind's Oznaka is the first three letters of the subject in upper case, e.g.
			// "Skladište…" gives "SKL", which the saved policy number starts with.
			int osiguranje = NovoOsiguranje(sifraNBS, predmet.Substring(0, 3).ToUpper());
			int ugovarac = NoviPartner("Ugovarač " + predmet), saosiguravac = NoviPartner("Saosiguravač " + predmet),
				reosiguravac = NoviPartner("Reosiguravač " + predmet);
			T f = nova();
			// The form is shown non-modally, so Vodi skips it and drives only the dialogs it
			// opens.
			f.Show();
			Izaberi(f, "komOsiguranje", osiguranje);
			Izaberi(f, "komUgovarac", ugovarac);
			Unesi(f, "textBox17", predmet);
			// Each call opens one dialog chain: first an item of 100.000 at 1% (premium 1.000),
			// then a co-insurer share, then a reinsurer share.
			Vodi(() => Zovi(f, "ManipulacijaStavkom", false), Stavka("Zgrada", "100000", "1"));
			Vodi(() => Zovi(f, "ManipulacijaOsiguravacem", false), Udeo(true, saosiguravac));
			Vodi(() => Zovi(f, "ManipulacijaOsiguravacem", false), Udeo(false, reosiguravac));
			return f;
		}

		private static void Sacuvaj(Form f)
		{
			// Saving must raise no message box, and DialogResult OK shows the form accepted the
			// save.
			Assert.Empty(Vodi(() => Potvrdi(f)));
			Assert.Equal(DialogResult.OK, f.DialogResult);
		}

		/// <summary>Runs a job of FormPolisa (a private method by name) on the policy's row.</summary>
		private static List<string> URegistru(int polisa, string posao, DialogResult odgovor, params Action<Form>[] koraci)
		{
			// A new register is built for each job and disposed afterwards, so its list reflects
			// the database at that moment.
			using (FormPolisa fp = new FormPolisa(true, false))
			{
				fp.Show();
				Red(fp, "Polisa", polisa);
				return Vodi(() => Zovi(fp, posao), odgovor, koraci);
			}
		}

		/// <summary>A print of FormPolisa: the text of the report it writes to izvestaji\ime.xml.</summary>
		private static string Stampa(int polisa, string posao, string ime, DialogResult odgovor, params Action<Form>[] koraci)
		{
			// The path is relative to the working directory. The old file is deleted first, so a
			// successful read proves this print wrote it.
			string put = System.IO.Path.Combine("izvestaji", ime + ".xml");
			System.IO.File.Delete(put);
			URegistru(polisa, posao, odgovor, koraci);
			return System.IO.File.ReadAllText(put);
		}

		[Fact]
		public void StandardnaPolisaSeCuvaSaStavkomIUdelima()
		{
			int polisa;
			using (FormPolisaEdit f = NovaPolisa(() => new FormPolisaEdit(false, false, 0, null, false), "0901", "Skladište u Zemunu"))
			{
				// 1.000,00 of premium splits by the kind's 80 : 20.
				Assert.Equal("1.000,00", Tekst(f, "label44"));
				// Worked: 1% of 100.000 is 1.000,00, which the kind's 80 : 20 splits into 800,00
				// and 200,00.
				Assert.Equal("800,00", Tekst(f, "textBox3"));
				Assert.Equal("200,00", Tekst(f, "textBox5"));
				Sacuvaj(f);
				polisa = Convert.ToInt32(f.polisa.GetValue("Polisa"));
				// After saving, label7 shows the kind's NBS code.
				Assert.Equal("0901", f.label7.Text);
			}
			DataRow p = Baza.Upit("SELECT * FROM o_Polisa WHERE Polisa = " + polisa).Rows[0];
			string broj = p["Broj"].ToString();
			Assert.StartsWith("SKL", broj);
			Assert.Equal("Skladište u Zemunu", p["Predmet"]);
			Assert.Equal(1000m, p["UkupnaPremija"]);
			Assert.Equal(800m, p["TehnickaPremija"]);
			Assert.Equal(100000m, Baza.Vrednost("SELECT SumaOsiguranja FROM o_PolisaStavka WHERE Polisa = " + polisa));
			// Both shares are saved, listed reinsurance first.
			Assert.Equal("RE,SA", Baza.Vrednost("SELECT GROUP_CONCAT(IF(Reosiguranje, 'RE', 'SA') ORDER BY Reosiguranje DESC) FROM o_Osiguravac WHERE Polisa = " + polisa));
			Assert.Equal(1L, Baza.Vrednost("SELECT COUNT(*) FROM o_Osiguranici WHERE Polisa = " + polisa));
			// Saving also writes one insured row and one MMŠ row. A standard policy writes no
			// clinical extra row.
			Assert.Equal(1L, Baza.Vrednost("SELECT COUNT(*) FROM o_MMS WHERE Polisa = " + polisa));
			Assert.Equal(0L, Baza.Vrednost("SELECT COUNT(*) FROM o_polisaklinickaekstra WHERE Polisa = " + polisa));

			// Its prints (no endorsements asked for), its documents, its MMŠ kept as a document.
			Assert.Contains(broj, Stampa(polisa, "StampaMMS", "MMS", DialogResult.OK));
			string izvestaj = Stampa(polisa, "StampaPolise", "Polisa", DialogResult.No);
			Assert.Contains("Skladište u Zemunu", izvestaj);
			Assert.Contains("Zgrada", izvestaj);
			string naslov = null;
			// The documents dialog's title ends with the policy number; the dialog is cancelled
			// once the title is read.
			URegistru(polisa, "Dokumenta", DialogResult.OK, d => { naslov = d.Text; d.DialogResult = DialogResult.Cancel; });
			Assert.EndsWith("[Polisa: " + broj + "]", naslov);
			// Confirming zapamtiDok's dialog stores the MMŠ as a row of O_MMSDOK tied to the
			// policy.
			URegistru(polisa, "zapamtiDok", DialogResult.OK, d => Potvrdi(d));
			Assert.Equal(1L, Baza.Vrednost("SELECT COUNT(*) FROM O_MMSDOK WHERE MMSPOLISA = " + polisa));
		}

		[Fact]
		public void PolisaTransportaCuvaIMenjaPodatkeTransporta()
		{
			int polisa;
			using (FormPolisaTransportaEdit f = NovaPolisa(() => new FormPolisaTransportaEdit(false, false, 0, null, false), "0701", "Kontejner opreme"))
			{
				// Controls.Find with true searches nested containers, where the transport controls
				// sit.
				f.Controls.Find("T_Roba", true)[0].Text = "Mašine";
				// The rate is typed with a decimal comma, as the form reads it, and is saved as
				// 117.5.
				f.Controls.Find("T_Kurs", true)[0].Text = "117,5";
				((CheckBox)f.Controls.Find("T_NaPalubi", true)[0]).Checked = true;
				Izaberi(f, "komTValuta", 2);
				Sacuvaj(f);
				polisa = Convert.ToInt32(f.polisa.GetValue("Polisa"));
			}
			DataRow p = Baza.Upit("SELECT * FROM o_Polisa WHERE Polisa = " + polisa).Rows[0];
			Assert.Equal("Mašine", p["T_Roba"]);
			Assert.Equal(117.5m, p["T_Kurs"]);
			Assert.True(Bool.Parse(p["T_NaPalubi"]));
			// T_Devizna was never checked, so it is saved false.
			Assert.False(Bool.Parse(p["T_Devizna"]));
			Assert.Equal(2, p["T_Valuta"]);
			Assert.Equal("Kontejner opreme", p["Predmet"]);

			using (FormPolisaTransportaEdit f = new FormPolisaTransportaEdit(true, false, polisa, null, false))
			{
				f.Show();
				// On reload the rate is shown with four decimals, and currency 2 shows its label
				// EUR.
				Assert.Equal("117,5000", f.Controls.Find("T_Kurs", true)[0].Text);
				Assert.Equal("EUR", f.Controls.Find("T_Valuta", true)[0].Text);
				f.Controls.Find("T_Roba", true)[0].Text = "Alati";
				Sacuvaj(f);
			}
			Assert.Equal("Alati", Baza.Vrednost("SELECT T_Roba FROM o_Polisa WHERE Polisa = " + polisa));
			// Editing must keep the one item rather than copy it.
			Assert.Equal(1L, Baza.Vrednost("SELECT COUNT(*) FROM o_PolisaStavka WHERE Polisa = " + polisa));

			// A transport policy in a foreign currency prints on the form chosen for it.
			Assert.True(DbSelect.Execute("UPDATE o_Polisa SET Valuta = 2 WHERE Polisa = " + polisa));
			// With a foreign currency, the print first offers a choice of form. radioButton2
			// selects the one written to PolisaTransportaIno.xml.
			Assert.Contains("Alati", Stampa(polisa, "StampaPolise", "PolisaTransportaIno", DialogResult.No,
				d => { ((RadioButton)Clan(d, "radioButton2")).Checked = true; Potvrdi(d); }));
		}

		[Fact]
		public void KlinickaPolisaDeliPremijuICuvaStudijuIIstrazivaca()
		{
			int osiguranje = NovoOsiguranje("1318", "KLI");
			int ugovarac = NoviPartner("Ugovarač klinike");
			int polisa;
			using (FormPolisaKlinickaEdit f = new FormPolisaKlinickaEdit(false, false, 0, null, false))
			{
				f.Show();
				Izaberi(f, "komOsiguranje", osiguranje);
				Izaberi(f, "komUgovarac", ugovarac);
				// Worked: 0,5% of 200.000 is 1.000,00.
				Vodi(() => Zovi(f, "ManipulacijaStavkom", false), Stavka("Ispitanici", "200000", "0,5"));
				Assert.Equal("1.000,00", Tekst(f, "label44"));
				// The technical premium's rate gives its amount and the overhead the rest.
				Unesi(f, "textBox4", "75");
				// A 75% rate gives 750,00, leaving 250,00 for overhead.
				Assert.Equal("750,00", Tekst(f, "textBox3"));
				Assert.Equal("250,00", Tekst(f, "textBox5"));
				Assert.Equal("25,00", Tekst(f, "textBox6"));
				// A policy received in co-insurance (type past the first) shows its received share.
				Izaberi(f, "komVrstaPolise", 2);
				Unesi(f, "textBox21", "40");
				// Kind 2 is received co-insurance, and 40% of the 750 technical premium is 300,00,
				// saved as S_TehnickaPremija.
				Assert.Equal("300,00", Tekst(f, "textBox20"));

				Unesi(f, "txtNazivStudije", "Studija KLI");
				Unesi(f, "txtBrojPacijenataOd", "10");
				Unesi(f, "txtBrojPacijenataDo", "50");
				// Study data alone is not enough: saving without a researcher is refused with a
				// message.
				Assert.Contains("Nedostaje bar jedan istraživač!", Vodi(() => Potvrdi(f)));
				// The researcher dialog is closed by setting DialogResult OK directly rather than
				// through a handler.
				Vodi(() => Zovi(f, "BtnDodajIstrazivacaClick", null, EventArgs.Empty), d =>
				{
					Unesi(d, "txtImePrezime", "Dr Petar Perić");
					Unesi(d, "txtNazivInstitucije", "Klinički centar");
					d.DialogResult = DialogResult.OK;
				});
				Sacuvaj(f);
				polisa = Convert.ToInt32(f.polisa.GetValue("Polisa"));
			}
			DataRow p = Baza.Upit("SELECT * FROM o_Polisa WHERE Polisa = " + polisa).Rows[0];
			Assert.Equal(750m, p["TehnickaPremija"]);
			Assert.Equal(300m, p["S_TehnickaPremija"]);
			Assert.Equal(2, p["VrstaPolise"]);
			Assert.Equal(1L, Baza.Vrednost("SELECT COUNT(*) FROM o_PolisaStavka WHERE Polisa = " + polisa));
			Assert.Equal("Studija KLI", Baza.Vrednost("SELECT NazivStudije FROM o_polisaklinickaekstra WHERE Polisa = " + polisa));
			Assert.Equal("Dr Petar Perić", Baza.Vrednost("SELECT I.ImePrezime FROM o_istrazivac I, o_polisaistrazivaci PI WHERE I.IDIstrazivac = PI.IDIstrazivac AND PI.Polisa = " + polisa));

			string izvestaj = Stampa(polisa, "StampaPolise", "PolisaKlinicka", DialogResult.OK);
			Assert.Contains("Studija KLI", izvestaj);
			Assert.Contains("Dr Petar Perić", izvestaj);
		}

		[Fact]
		public void AutoKaskoPolisaRacunaPopustIRateICuvaVozilo()
		{
			int osiguranje = NovoOsiguranje("0301", "AKA");
			int ugovarac = NoviPartner("Ugovarač kaska");
			int polisa;
			using (FormPolisaAutoKaskoEdit f = new FormPolisaAutoKaskoEdit(false, false, 0, null, false, false))
			{
				f.Show();
				Izaberi(f, "komOsiguranje", osiguranje);
				Izaberi(f, "komUgovarac", ugovarac);
				// Button11Click opens a partner register as a dialog. The step puts it on the
				// contracting party's row and calls its Izbor to pick it.
				Vodi(() => Zovi(f, "Button11Click", null, EventArgs.Empty), d => { Red(d, "Partner", ugovarac); Zovi(d, "Izbor"); });
				Vodi(() => Zovi(f, "ManipulacijaStavkom", false), Stavka("Kasko", "1000000", "2"));
				// A commercial discount takes its rate off the premium of the items before it.
				Vodi(() => Zovi(f, "ManipulacijaStavkom", false), d =>
				{
					((ComboBox)Clan(d, "comboBox1")).SelectedIndex = 2;
					// Kind 2 is the commercial discount. Its 10% is taken from the 20.000 premium
					// of the item above (1.000.000 at 2%).
					Unesi(d, "txtOpis", "Komercijalni popust");
					Unesi(d, "txtStopa", "10");
					Potvrdi(d);
				});
				// Worked: 20.000 − 2.000 = 18.000,00 in total, of which 80% is 14.400,00.
				Assert.Equal("18.000,00", Tekst(f, "label44"));
				Assert.Equal("14.400,00", Tekst(f, "textBox3"));
				// Editing the discount: the ordinary item before it decides the kinds, and the
				// premium stays the same.
				DataGrid grid = (DataGrid)Clan(f, "dataGrid1");
				// The items grid is moved to the second row, the discount, so that
				// ManipulacijaStavkom(true) edits it.
				f.BindingContext[grid.DataSource, grid.DataMember].Position = 1;
				int vrste = 0;
				Vodi(() => Zovi(f, "ManipulacijaStavkom", true), d => { vrste = ((ComboBox)Clan(d, "comboBox1")).Items.Count; Potvrdi(d); });
				// With an ordinary item before it, all three kinds are offered, unlike after a
				// discount.
				Assert.Equal(3, vrste);
				Assert.Equal("18.000,00", Tekst(f, "label44"));
				int i = 0;
				// Fills the thirteen fields with V0 to V12 in order. textBox46 gets V0, which is
				// read back later as TeritorijalnoPokrice.
				foreach (string polje in new string[] { "textBox46", "textBox34", "textBox35", "textBox36", "textBox37", "textBox38",
					"textBox39", "textBox40", "textBox41", "textBox42", "textBox43", "textBox44", "textBox45" })
					Unesi(f, polje, "V" + i++);
				// Without start and end times, saving warns first.
				Assert.Contains("o početnom i krajnjem vremenu", Vodi(() => Potvrdi(f))[0]);
				// Both buttons open a dialog whose numericUpDown1 is set to 12. VremePocetka is
				// then saved as "12:0".
				foreach (string dugme in new string[] { "Button5Click", "Button16Click" })
					Vodi(() => Zovi(f, dugme, null, EventArgs.Empty), d =>
					{
						((NumericUpDown)Clan(d, "numericUpDown1")).Value = 12;
						Potvrdi(d);
					});
				// 12 monthly instalments (the default) must be paid within the term.
				Assert.Contains("Plaćanje na rate", Vodi(() => Potvrdi(f))[0]);
				((DateTimePicker)Clan(f, "dateTimePicker3")).Value = DateTime.Today.AddYears(1);
				// Once the end date is a year away, the twelve monthly instalments fit and saving
				// passes.
				Sacuvaj(f);
				polisa = Convert.ToInt32(f.polisa.GetValue("Polisa"));
			}
			DataRow p = Baza.Upit("SELECT * FROM o_Polisa WHERE Polisa = " + polisa).Rows[0];
			Assert.Equal(18000m, p["UkupnaPremija"]);
			Assert.Equal("12:0", p["VremePocetka"]);
			// Items are saved in order: the ordinary item (kind 0) with 20000.00, then the
			// discount (kind 2) with -2000.00.
			Assert.Equal("0:20000.00,2:-2000.00", Baza.Vrednost("SELECT GROUP_CONCAT(DoplPopust, ':', Premija ORDER BY PolisaStavka) FROM o_PolisaStavka WHERE Polisa = " + polisa));
			Assert.Equal("V0", Baza.Vrednost("SELECT TeritorijalnoPokrice FROM O_TERPOKRPREDMOSIG WHERE POLISA = " + polisa));
			Assert.Equal(12, Baza.Vrednost("SELECT BrojRata FROM o_polisarate WHERE Polisa = " + polisa));

			// The auto-kasko print writes its data and its report beside the program; a contractor
			// without a city prints too.
			Assert.True(DbSelect.Execute("UPDATE Partner SET Grad = NULL WHERE Partner = " + ugovarac));
			// The application folder is pointed at the working directory so the print writes
			// beside the test run. It is restored in finally for the other tests.
			string folder = Razno.folderAplikacije;
			Razno.folderAplikacije = System.IO.Directory.GetCurrentDirectory();
			try { Assert.Contains("V0", Stampa(polisa, "StampaPolise", "Auto-kasko polisa", DialogResult.OK)); }
			finally { Razno.folderAplikacije = folder; }
		}
		/// <summary>A policy of the kind put straight into the database, as the register lists it.</summary>
		private static int PostojecaPolisa(int osiguranje, string broj)
		{
			int ugovarac = NoviPartner("Ugovarač " + broj);
			// Fills only the columns the register needs: all dates today, one day, kind of policy
			// 1, neither archived nor cancelled.
			int polisa = Novi("o_Polisa", "Broj, Osiguranje, Ugovarac, VrstaPolise, Valuta, Kurs, Kolicina, DatumPolise, DatumPocetka, DatumZavrsetka, BrojDana, Arhiviran, Storniran",
				"'" + broj + "', " + osiguranje + ", " + ugovarac + ", 1, 1, 1, 1, CURDATE(), CURDATE(), CURDATE(), 1, 0, 0", "Polisa");
			// The contracting party is added as the insured; the key Novi returns here is not
			// used.
			Novi("o_Osiguranici", "Polisa, Partner", polisa + ", " + ugovarac, "Polisa");
			return polisa;
		}

		/// <summary>
		/// New: the kind chosen in FormPolisaIzbor (radio button 1-4) opens its form. Existing: the
		/// NBS code of the policy's insurance kind does, and an annex is offered the next number,
		/// an auto-kasko one as a settlement ("/O") when that is chosen.
		/// </summary>
		[Theory]
		[InlineData(1, "0902", typeof(FormPolisaEdit), "/A1")]
		[InlineData(2, "0302", typeof(FormPolisaAutoKaskoEdit), "/O1")]
		[InlineData(3, "1318", typeof(FormPolisaKlinickaEdit), "/A1")]
		[InlineData(4, "0702", typeof(FormPolisaTransportaEdit), "/A1")]
		public void VrstaOsiguranjaOtvaraSvojuFormu(int izbor, string sifraNBS, Type forma, string aneks)
		{
			string broj = "VRS-" + sifraNBS;
			int polisa = PostojecaPolisa(NovoOsiguranje(sifraNBS, "V" + sifraNBS), broj);
			using (FormPolisa fp = new FormPolisa(true, false))
			{
				fp.Show();
				Type otvorena = null;
				// Manipulacija with false first opens a new policy. The kind-choice dialog comes
				// first, then the form it opens is recorded and cancelled.
				Vodi(() => Zovi(fp, "Manipulacija", false, false, null, false),
					d => { ((RadioButton)Clan(d, "radioButton" + izbor)).Checked = true; Potvrdi(d); },
					d => { otvorena = d.GetType(); d.DialogResult = DialogResult.Cancel; });
				Assert.Equal(forma, otvorena);

				Red(fp, "Polisa", polisa);
				string ponuden = null;
				List<Action<Form>> koraci = new List<Action<Form>>();
				if (forma == typeof(FormPolisaAutoKaskoEdit))
					koraci.Add(d => { ((RadioButton)Clan(d, "radioButton2")).Checked = true; Potvrdi(d); });
				koraci.Add(d => { otvorena = d.GetType(); ponuden = Tekst(d, "textBox1"); d.DialogResult = DialogResult.Cancel; });
				// The last argument true asks for an annex, and textBox1 offers the policy number
				// plus the first suffix.
				Vodi(() => Zovi(fp, "Manipulacija", true, false, null, true), koraci.ToArray());
				Assert.Equal(forma, otvorena);
				Assert.Equal(broj + aneks, ponuden);

				string naslov = null;
				// The second argument true opens the policy for viewing, and the title then ends
				// with " - pregled".
				Vodi(() => Zovi(fp, "Manipulacija", true, true, null, false), d => { naslov = d.Text; d.DialogResult = DialogResult.Cancel; });
				Assert.EndsWith(" - pregled", naslov);
			}
		}

		[Fact]
		public void AneksSeCuvaKaoNovaPolisaSaKopijamaStavkiIUdela()
		{
			int polisa;
			string broj;
			using (FormPolisaEdit f = NovaPolisa(() => new FormPolisaEdit(false, false, 0, null, false), "0903", "Aneksirana zgrada"))
			{
				Sacuvaj(f);
				polisa = Convert.ToInt32(f.polisa.GetValue("Polisa"));
				broj = f.polisa.GetValue("Broj").ToString();
			}
			using (FormPolisa fp = new FormPolisa(true, false))
			{
				fp.Show();
				for (int i = 1; i <= 2; i++)
				{
					// The original is selected again on each pass, because annexes are made from
					// the selected row.
					Red(fp, "Polisa", polisa);
					Vodi(() => Zovi(fp, "Manipulacija", true, false, null, true), d => Potvrdi(d));
					// Annex i is looked up by number (/A1, then /A2), so each new annex must take
					// the next suffix.
					object aneks = Baza.Vrednost("SELECT Polisa FROM o_Polisa WHERE Broj = '" + broj + "/A" + i + "'");
					Assert.NotNull(aneks);
					Red(fp, "Polisa", aneks);
					Assert.Equal(1L, Baza.Vrednost("SELECT COUNT(*) FROM o_PolisaStavka WHERE Polisa = " + aneks));
					// The annex copies the single item and both shares as rows of its own.
					Assert.Equal(2L, Baza.Vrednost("SELECT COUNT(*) FROM o_Osiguravac WHERE Polisa = " + aneks));
				}
			}
			// The original still keeps just its single item.
			Assert.Equal(1L, Baza.Vrednost("SELECT COUNT(*) FROM o_PolisaStavka WHERE Polisa = " + polisa));
		}

		[Fact]
		public void StornoIArhiva()
		{
			int polisa = PostojecaPolisa(NovoOsiguranje("0904", "STA"), "STA-1");
			using (FormPolisa fp = new FormPolisa(true, false))
			{
				fp.Show();
				Red(fp, "Polisa", polisa);
				// Checking storno in the Status dialog stamps today's date.
				Vodi(() => Zovi(fp, "Status"), d => { ((CheckBox)Clan(d, "checkBoxStorno")).Checked = true; Potvrdi(d); });
				Assert.Equal(DateTime.Today, Baza.Vrednost("SELECT DatumStorno FROM o_Polisa WHERE Storniran = 1 AND Polisa = " + polisa));
				// A cancelled policy can be viewed, not edited, in the same list as well.
				Assert.Contains("storniranu polisu", Vodi(() => Zovi(fp, "Manipulacija", true, false, null, false))[0]);
			}
			using (FormPolisa fp = new FormPolisa(true, false))
			{
				fp.Show();
				Red(fp, "Polisa", polisa);
				Vodi(() => Zovi(fp, "Status"), d => { ((CheckBox)Clan(d, "checkBoxArhiva")).Checked = true; Potvrdi(d); });
				// Once archived, the policy leaves the list of valid policies, so Red throws.
				Assert.Throws<ArgumentException>(() => Red(fp, "Polisa", polisa));
				// The archive button shows the archived policies instead of the valid ones.
				((ToolBarButton)Clan(fp, "toolBarButton12")).Pushed = true;
				// SetovanjeFiltera applies the toolbar state, so the archived policy is found
				// again.
				Zovi(fp, "SetovanjeFiltera");
				Red(fp, "Polisa", polisa);
			}
		}

		/// <summary>Empty lists (of policies; of a new policy's items, insured and shares) take the focus.</summary>
		[Fact]
		public void PrazneListeUzimajuFokus()
		{
			using (FormPolisa fp = new FormPolisa(true, false))
			{
				// The filter empties the register before Show, so focusing an empty grid is
				// exercised.
				fp.pogled.RowFilter = "Polisa = 0";
				fp.Show();
				fp.dataGrid1.Focus();
			}
			NovoOsiguranje("1318", "PRK");
			NovoOsiguranje("0303", "PRA");
			foreach (Form f in new Form[] { new FormPolisaKlinickaEdit(false, false, 0, null, false), new FormPolisaAutoKaskoEdit(false, false, 0, null, false, false) })
				using (f)
				{
					f.Show();
					// Each new form's three lists are empty and are focused in turn; the test
					// passes if none of this throws.
					foreach (string lista in new string[] { "dataGrid1", "dataGrid2", "dataGrid3" })
						((Control)Clan(f, lista)).Focus();
				}
		}
	}
}
