/*
 * Tests the review and business forms end to end. Each test inserts its own rows through Izvrsi,
 * drives a form through its private fields and click handlers by reflection, and checks one of
 * three things: the ListView rows, a DataGrid's table, or the report file the form writes under
 * izvestaji. Polje and Klik walk up the base types to find a private member, so controls declared
 * in a shared base form are reached too. Izvestaj must run before the click, because it deletes
 * any earlier report and so the text read back is the one this click wrote. Each data test dates
 * its rows in its own year and uses its own id range, so period totals see only that test's rows.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DBPersistance;
using Xunit;

namespace Osiguranje.Tests
{
	/// <summary>
	/// Reviews (Pregledi) and the Poslovanje forms beside them, over rows the tests put in.
	/// </summary>
	public class PreglediTests
	{
		/// <summary>
		/// Private instance members are where the forms keep their designer controls and event
		/// handlers.
		/// </summary>
		private const BindingFlags Privatno = BindingFlags.NonPublic | BindingFlags.Instance;

		/// <summary>
		/// Opens the connection first, then runs each statement in order. A failing statement fails
		/// the test with its SQL as the message, so later statements that refer to earlier ids
		/// never run on a half-filled set.
		/// </summary>
		private static void Izvrsi(params string[] naredbe)
		{
			Baza.Otvori();
			foreach (string sql in naredbe)
				Assert.True(DbSelect.Execute(sql), sql);
		}

		/// <summary>
		/// Starts at the runtime type and climbs base types until one declares the field, since
		/// GetField with these flags returns no private fields of base classes. The field must
		/// exist somewhere in the chain, or the walk reaches a null type.
		/// </summary>
		private static T Polje<T>(object f, string ime)
		{
			Type t = f.GetType();
			while (t.GetField(ime, Privatno) == null)
				t = t.BaseType;
			return (T)t.GetField(ime, Privatno).GetValue(f);
		}

		/// <summary>Runs a (private) handler; message boxes and dialogs it opens are answered Yes.</summary>
		private static List<string> Klik(object f, string metod)
		{
			// Uses the same base-type walk as Polje, for the handler. The handler is called as an
			// event would call it, with a null sender and EventArgs.Empty, inside Baza.Poruke, so
			// the texts of any message boxes come back as the result instead of blocking the test.
			Type t = f.GetType();
			while (t.GetMethod(metod, Privatno) == null)
				t = t.BaseType;
			return Baza.Poruke(() => t.GetMethod(metod, Privatno).Invoke(f, new object[] { null, EventArgs.Empty }), DialogResult.Yes);
		}

		/// <summary>A period dialog's report for the period od..do.</summary>
		private static string Period(FormPregledZaPeriod f, DateTime od, DateTime @do, string ime)
		{
			// Clears the old report before setting both pickers and confirming with button1. The
			// dialog must end with OK before the file is read, so a run that wrote nothing fails
			// on a missing file rather than passing on a stale one.
			string izvestaj = Izvestaj(ime);
			Polje<DateTimePicker>(f, "dateTimePicker1").Value = od;
			Polje<DateTimePicker>(f, "dateTimePicker2").Value = @do;
			Klik(f, "button1_Click");
			Assert.Equal(DialogResult.OK, f.DialogResult);
			return File.ReadAllText(izvestaj);
		}

		private static List<string> Redovi(Form f)
		{
			// Flattens each item into its cells joined by '|', the item's own text first, with an
			// absent sub-item as an empty cell. For example, a spacer row of nine empty cells
			// becomes eight bars.
			return Polje<ListView>(f, "listView1").Items.Cast<ListViewItem>()
				.Select(i => string.Join("|", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s == null ? "" : s.Text))).ToList();
		}

		/// <summary>The report row whose cell holds oznaka, followed by the given cells.</summary>
		private static void Red(string tekst, string oznaka, params string[] celije)
		{
			// Builds one pattern: the escaped label closing a th or td, then each expected cell as
			// a td (attributes allowed) with only whitespace between. The cells must follow the
			// label directly and in order, and any cells after the last given one are not checked;
			// for example, Red(t, "A", "1", "2") matches "A</td> <td>1</td><td>2</td>".
			Assert.Matches(Regex.Escape(oznaka) + "</t[hd]>" + string.Concat(celije.Select(c => @"\s*<td[^>]*>" + Regex.Escape(c) + "</td>")), tekst);
		}

		private static string Izvestaj(string ime)
		{
			// The path is relative to the working directory. File.Delete does nothing when the
			// file is absent, so the first run needs no earlier report, but the izvestaji folder
			// itself must exist.
			string put = Path.Combine("izvestaji", ime);
			File.Delete(put);
			return put;
		}

		/// <summary>
		/// Two root kinds 17 and 18 in 2017: a policy issued by an invoice in March (overhead forced
		/// to gross minus technical), one dated February but invoiced in March (**), one without an
		/// invoice (*) and a cancelled one; totals per kind, in all and per risk.
		/// </summary>
		[Fact]
		public void PregledPremijaSabiraPoVrstamaIRizicima()
		{
			// Kind 17 has risks 1701 and 1702, and kind 18 has risk 1801. PP-1 and PP-2 fall under
			// 17, PP-3 and the cancelled PP-4 under 18. PP-2 is dated in February but its invoice
			// is dated 1.3.2017, PP-3 has no invoice, and PP-4 is invoiced in March but cancelled.
			Izvrsi("INSERT INTO o_Osiguranje (Osiguranje, Nad_Osiguranje, SifraNBS, Naziv) VALUES" +
				" (82001, NULL, '17', 'Pregled vrsta 17'), (82002, NULL, '18', 'Pregled vrsta 18')," +
				" (82011, 82001, '1701', 'Pregled rizik 1701'), (82012, 82001, '1702', 'Pregled rizik 1702'), (82021, 82002, '1801', 'Pregled rizik 1801')",
				"INSERT INTO o_Polisa (Polisa, Broj, DatumPolise, DatumPocetka, DatumZavrsetka, Osiguranje, Kurs, UkupnaPremija, TehnickaPremija, RezijskiDodatak, Storniran) VALUES" +
				" (82001, 'PP-1', '2017-03-05', '2017-03-05', '2018-03-04', 82011, 1, 1200.50, 1000.25, 150.00, 0)," +
				" (82002, 'PP-2', '2017-02-20', '2017-02-20', '2018-02-19', 82012, 2, 100.00, 80.00, 20.00, 0)," +
				" (82003, 'PP-3', '2017-03-15', '2017-03-15', '2018-03-14', 82021, 1, 50.00, 40.00, 10.00, 0)," +
				" (82004, 'PP-4', '2017-03-20', '2017-03-20', '2018-03-19', 82021, 1, 999.00, 900.00, 99.00, 1)",
				"INSERT INTO o_Dokument (DokumentVrsta, Polisa, Broj, DatumIzdavanja, Storniran) VALUES" +
				" (2, 82001, 'PP-F-1', '2017-03-10', 0), (2, 82002, 'PP-F-2', '2017-03-01', 0), (2, 82004, 'PP-F-4', '2017-03-20', 0)");

			string izvestaj = Izvestaj("PregledPremija.xml");
			FormPregledPremija f = new FormPregledPremija(true);
			Polje<RadioButton>(f, "radioButton6").Checked = true;
			Polje<DateTimePicker>(f, "dateTimePicker1").Value = new DateTime(2017, 3, 1);
			Polje<DateTimePicker>(f, "dateTimePicker2").Value = new DateTime(2017, 3, 31);
			// button4 writes PregledPremija.xml and must close the form with OK.
			Klik(f, "button4_Click");
			Assert.Equal(DialogResult.OK, f.DialogResult);
			string tekst = File.ReadAllText(izvestaj);
			// Kind 17 totals come from two policies. PP-1 gives 1.200,50 gross, 1.000,25 technical
			// and 200,25 overhead (gross minus technical, not the stored 150.00). PP-2 is taken at
			// Kurs 2, so 100/80/20 become 200/160/40. The sums are 1.400,50, 1.160,25 and 240,25.
			Red(tekst, "17 Pregled vrsta 17", "1.400,50", "1.160,25", "240,25");
			// The cell after the two dates is the mark column. It is blank for a policy invoiced
			// in the period, ' **' for one dated earlier but invoiced inside it, and '* ' for one
			// without an invoice.
			Red(tekst, "PP-1", "05.03.2017", "04.03.2018", " ", "1.200,50", "1.000,25", "200,25");
			Red(tekst, "PP-2", "20.02.2017", "19.02.2018", " **", "200,00", "160,00", "40,00");
			// PP-3 is checked only up to its gross, but it still adds its stored 40,00 and 10,00
			// to the grand totals below.
			Red(tekst, "PP-3", "15.03.2017", "14.03.2018", "* ", "50,00");
			// The grand total is kind 17 plus PP-3: 1.400,50 + 50,00, 1.160,25 + 40,00 and 240,25
			// + 10,00. PP-4 is cancelled, so it must appear nowhere even though its invoice is in
			// March.
			Red(tekst, "Ukupno", "1.450,50", "1.200,25", "250,25");
			Assert.DoesNotContain("PP-4", tekst);

			// A fresh form is used for the second run, with checkBox1 ticked, so the report also
			// names each policy's risk and adds a total per risk code.
			f = new FormPregledPremija(true);
			Polje<RadioButton>(f, "radioButton6").Checked = true;
			Polje<DateTimePicker>(f, "dateTimePicker1").Value = new DateTime(2017, 3, 1);
			Polje<DateTimePicker>(f, "dateTimePicker2").Value = new DateTime(2017, 3, 31);
			Polje<CheckBox>(f, "checkBox1").Checked = true;
			Klik(f, "button4_Click");
			tekst = File.ReadAllText(izvestaj);
			// With the breakdown on, the cell right after PP-2's number names its risk as 'Osig.:
			// 1702'.
			Red(tekst, "PP-2", "Osig.: 1702");
			// Each risk total equals its single policy, with the same overhead rule and Kurs as
			// above.
			Red(tekst, "1701", "1.200,50", "1.000,25", "200,25");
			Red(tekst, "1702", "200,00", "160,00", "40,00");
			Red(tekst, "1801", "50,00", "40,00", "10,00");
			// The row of risk 1702 of kind 17 must come before that of 1801 of kind 18.
			Assert.True(tekst.IndexOf("<td>1702</td>") < tekst.IndexOf("<td>1801</td>"));
		}

		[Fact]
		public void PregledPremijaOdbijaObrnutPeriod()
		{
			// No rows are needed here. The reversed period (1.4 after 31.3) is refused with
			// exactly one message before any report is made, and the form is not closed with OK.
			FormPregledPremija f = new FormPregledPremija(true);
			Polje<RadioButton>(f, "radioButton6").Checked = true;
			Polje<DateTimePicker>(f, "dateTimePicker1").Value = new DateTime(2017, 4, 1);
			Polje<DateTimePicker>(f, "dateTimePicker2").Value = new DateTime(2017, 3, 31);
			List<string> poruke = Klik(f, "button4_Click");
			Assert.Equal(new[] { "Početni datum pregleda ne može biti veći od završnog." }, poruke);
			Assert.NotEqual(DialogResult.OK, f.DialogResult);
		}

		/// <summary>
		/// Statement items recorded on 10.5.2016: payments first (one in euros), then the
		/// withdrawal, with totals and the balance; the list prints.
		/// </summary>
		[Fact]
		public void PlacenoNaDanSaSaldom()
		{
			// Statement IZ-82-1 is dated 9.5 but recorded 10.5. It holds a withdrawal of 30.25
			// (Uplata 0) and a payment of 100.00 linked to invoice F-82-3 of policy PL-POL, whose
			// broker is BR-1. Statement IZ-82-2 pays 100.00 in currency 2 at Kurs 117.5432. The
			// invoice's own 5.00 item, recorded the same day, must not show in the list.
			Izvrsi("INSERT INTO Partner (Partner, Sifra, Naziv) VALUES (82101, 'PL-1', 'Uplatilac na dan'), (82102, 'BR-1', 'Broker na dan')",
				"INSERT INTO o_Polisa (Polisa, Broj, Broker) VALUES (82101, 'PL-POL', 82102)",
				"INSERT INTO o_Dokument (Dokument, DokumentVrsta, Broj, DatumIzdavanja, Azurirano, Valuta, Kurs, Storniran, Polisa, Partner) VALUES" +
				" (82101, 4, 'IZ-82-1', '2016-05-09', '2016-05-10 09:00:00', 1, 1, 0, NULL, NULL), (82102, 4, 'IZ-82-2', '2016-05-10', '2016-05-10 10:00:00', 2, 117.5432, 0, NULL, NULL)," +
				" (82103, 2, 'F-82-3', '2016-05-10', '2016-05-10 10:00:00', 1, 1, 0, 82101, 82101)",
				"INSERT INTO o_DokumentStavka (DokumentStavka, Dokument, Partner, IznosOsnovica, Uplata) VALUES" +
				" (82101, 82101, 82101, 30.25, 0), (82102, 82101, 82101, 100.00, 1), (82103, 82102, 82101, 100.00, 1), (82104, 82103, 82101, 5.00, 1)",
				"INSERT INTO o_DokumentStavkaVeza (DokumentStavka, Dokument, Iznos) VALUES (82102, 82103, 100.00)");

			frmPregledPlacenognaDanO f = new frmPregledPlacenognaDanO();
			// The day is given as text in the same d.M.yyyy form the rows use for dates;
			// postaviPodatke then fills listView1.
			f.podaciDatum.datum = "10.5.2016";
			f.postaviPodatke();
			// The foreign payment is 100,00 × 117,5432 = 11.754,32, shown beside its original
			// amount. Payments total 100,00 + 11.754,32 = 11.854,32, withdrawals total 30,25, and
			// the balance is 11.854,32 − 30,25 = 11.824,07. Payments come first, numbered 1 and 2,
			// and the withdrawal continues the numbering as 3. Each block ends with its total and
			// an empty row.
			Assert.Equal(new[] {
				"1|[PL-1] Uplatilac na dan|9.5.2016|IZ-82-1|F-82-3|PL-POL|[BR-1] Broker na dan|+|100,00",
				"2|[PL-1] Uplatilac na dan|10.5.2016|IZ-82-2||||+|[100,00 EUR] 11.754,32",
				"|||||Ukupna uplata:||+|11.854,32", "||||||||",
				"3|[PL-1] Uplatilac na dan|9.5.2016|IZ-82-1||||-|30,25",
				"|||||Ukupna isplata:||-|30,25", "||||||||",
				"|||||Saldo:||+|11.824,07" }, Redovi(f));

			string izvestaj = Izvestaj("Pregled evidentiranih uplata i isplata.xml");
			// button2 prints the list. For the click, the application folder is set to the working
			// directory, where Izvestaj looks. The finally puts the old value back even if the
			// click throws, so later tests see the usual folder.
			string folder = Razno.folderAplikacije;
			Razno.folderAplikacije = Directory.GetCurrentDirectory();
			try { Klik(f, "button2_Click"); }
			finally { Razno.folderAplikacije = folder; }
			string tekst = File.ReadAllText(izvestaj);
			// The printed report carries the chosen day, the converted foreign payment and the
			// balance.
			Assert.Contains("10.5.2016", tekst);
			Assert.Contains("[100,00 EUR] 11.754,32", tekst);
			Assert.Contains("11.824,07", tekst);

			// A payment of two invoices shows with each of them and counts once.
			Izvrsi("INSERT INTO o_Dokument (Dokument, DokumentVrsta, Broj, DatumIzdavanja, Valuta, Kurs, Storniran) VALUES (82104, 2, 'F-82-4', '2016-05-10', 1, 1, 0)",
				"INSERT INTO o_DokumentStavkaVeza (DokumentStavka, Dokument, Iznos) VALUES (82102, 82104, 40.00)");
			// Item 82102 now also pays 40.00 of the new invoice F-82-4 besides F-82-3, and the
			// list is rebuilt from a new form.
			f = new frmPregledPlacenognaDanO();
			f.podaciDatum.datum = "10.5.2016";
			f.postaviPodatke();
			List<string> redovi = Redovi(f);
			Assert.Contains(redovi, r => r.Contains("|IZ-82-1|F-82-3|"));
			Assert.Contains(redovi, r => r.Contains("|IZ-82-1|F-82-4|"));
			// The one payment now has two rows, yet the payment total stays 11.854,32: the item's
			// 100,00 counts once, not once per linked invoice.
			Assert.Contains("|||||Ukupna uplata:||+|11.854,32", redovi);
		}

		/// <summary>
		/// Invoice, claim, then one statement paying part of each: each side keeps its own running
		/// balance across the rows of the other side; cancelled documents stay off the card.
		/// </summary>
		[Fact]
		public void KarticaPartneraSaSaldima()
		{
			// Invoice KP-F-1 is 1000 plus 200 tax, and claim KP-NS-1 (kind 13) is 300. Statement
			// KP-IZ-1 has no partner of its own and reaches the card only through its links: 500
			// paid on the invoice and 100 paid out on the claim. KP-F-2 is cancelled.
			Izvrsi("INSERT INTO Partner (Partner, Sifra, Naziv) VALUES (82201, 'KP-1', 'Kartica partner')",
				"INSERT INTO o_Dokument (Dokument, DokumentVrsta, Partner, Broj, DatumIzdavanja, IznosOsnovica, IznosPDV, Storniran) VALUES" +
				" (82201, 2, 82201, 'KP-F-1', '2015-01-10', 1000.00, 200.00, 0), (82202, 13, 82201, 'KP-NS-1', '2015-01-15', 300.00, 0, 0)," +
				" (82203, 4, NULL, 'KP-IZ-1', '2015-01-20', 600.00, 0, 0), (82204, 2, 82201, 'KP-F-2', '2015-01-12', 50.00, 0, 1)",
				"INSERT INTO o_DokumentStavka (DokumentStavka, Dokument, IznosOsnovica, Uplata) VALUES (82201, 82203, 500.00, 1), (82202, 82203, 100.00, 0)",
				"INSERT INTO o_DokumentStavkaVeza (DokumentStavka, Dokument, Iznos) VALUES (82201, 82201, 500.00), (82202, 82202, 100.00)");
			// The form takes a DataRowView; this one-row table gives it the Partner id and the
			// Naziv that goes into the title.
			System.Data.DataTable partner = new System.Data.DataTable();
			partner.Columns.Add("Partner", typeof(int));
			partner.Columns.Add("Naziv");
			partner.Rows.Add(82201, "Kartica partner");

			FormKarticaPartnera f = new FormKarticaPartnera(partner.DefaultView[0]);
			Assert.Equal("Kartica partnera [Kartica partner]", f.Text);
			System.Data.DataTable kartica = (System.Data.DataTable)Polje<DataGrid>(f, "dataGrid1").DataSource;
			// Columns 0 and 3 are left out of the comparison. The invoice side runs 1.200,00 −
			// 500,00 = 700,00 in column 6, and the claim side runs 300,00 − 100,00 = 200,00 in
			// column 9. Each side's balance stays empty on the other side's rows. The statement
			// splits into a Naplata row and an Isplata štete row, and no KP-F-2 row appears.
			Assert.Equal(new[] {
				"Faktura|KP-F-1|1.200,00||1.200,00|||",
				"Naknada štete|KP-NS-1||||300,00||300,00",
				"Naplata|KP-IZ-1||500,00|700,00|||",
				"Isplata štete|KP-IZ-1|||||100,00|200,00" },
				kartica.Rows.Cast<System.Data.DataRow>().Select(r => string.Join("|", new[] { 1, 2, 4, 5, 6, 7, 8, 9 }.Select(i => r[i].ToString()))));
		}

		/// <summary>
		/// Empty lists take the focus: the card of a partner with no documents, and the items of a
		/// document with none in Kartica otvorenih stavki's Izmena.
		/// </summary>
		[Fact]
		public void PrazneKarticeUzimajuFokus()
		{
			// Partner 82202 has no documents, and the document FormOtvorenaStavkaEdit opens on has
			// no items, so both grids are empty. Show is needed because a control that is not
			// shown cannot hold the focus.
			Baza.Otvori();
			System.Data.DataTable partner = new System.Data.DataTable();
			partner.Columns.Add("Partner", typeof(int));
			partner.Columns.Add("Naziv");
			partner.Rows.Add(82202, "Bez dokumenata");
			using(FormKarticaPartnera f = new FormKarticaPartnera(partner.DefaultView[0]))
			{
				f.Show();
				Assert.True(Polje<DataGrid>(f, "dataGrid1").Focused);
			}
			using(FormOtvorenaStavkaEdit f = new FormOtvorenaStavkaEdit(82202, 2, "Bez stavki"))
			{
				f.Show();
				Assert.True(Polje<DataGrid>(f, "dataGrid1").Focused);
			}
		}

		/// <summary>
		/// With the program's message filter, Tab, an arrow and End pressed in the empty card of a
		/// partner do nothing, and the card stays open until it is closed.
		/// </summary>
		[Fact]
		public void TasteriUPraznojKarticiNeZatvarajuProgram()
		{
			Baza.Otvori();
			System.Data.DataTable partner = new System.Data.DataTable();
			partner.Columns.Add("Partner", typeof(int));
			partner.Columns.Add("Naziv");
			partner.Rows.Add(82203, "Bez dokumenata");
			Selekcija filter = new Selekcija();
			// Selekcija is added as an application message filter, as in the program, so the
			// posted keys pass through it before the grid. The finally removes it even when the
			// dialog throws, so later tests run without it.
			Application.AddMessageFilter(filter);
			// korak counts timer ticks, and it is read after ShowDialog returns.
			int korak = 0;
			try
			{
				using(FormKarticaPartnera f = new FormKarticaPartnera(partner.DefaultView[0]))
				using(Timer tajmer = new Timer())
				{
					// This is the Windows Forms timer, so its ticks run on this thread inside the
					// ShowDialog loop. The first tick posts the keys; the next, 300 ms later,
					// stops the timer and closes the card.
					tajmer.Interval = 300;
					tajmer.Tick += delegate
					{
						if(korak++ == 0)
						{
							// The keys come into the message queue as X delivers them, to the grid.
							Assembly swf = typeof(Control).Assembly;
							// Msg and XplatUI are internal to Mono's System.Windows.Forms, so they
							// are found by name and PostMessage is called by reflection. Posting,
							// rather than calling the grid directly, sends each key through the
							// message queue and the filter, as a pressed key would go.
							Type poruka = swf.GetType("System.Windows.Forms.Msg");
							MethodInfo posalji = swf.GetType("System.Windows.Forms.XplatUI").GetMethod("PostMessage", BindingFlags.NonPublic | BindingFlags.Static,
								null, new[] { typeof(IntPtr), poruka, typeof(IntPtr), typeof(IntPtr) }, null);
							foreach(Keys taster in new[] { Keys.Tab, Keys.Right, Keys.End })
								posalji.Invoke(null, new object[] { Polje<DataGrid>(f, "dataGrid1").Handle, Enum.ToObject(poruka, 0x100), (IntPtr)taster, IntPtr.Zero });
						}
						else
						{
							// Stopping first means no further tick runs, so korak cannot pass 2.
							tajmer.Stop();
							f.Close();
						}
					};
					tajmer.Start();
					f.ShowDialog();
				}
			}
			finally { Application.RemoveMessageFilter(filter); }
			// A value of 2 shows that the keys were posted and the card was still open for the
			// closing tick; had the keys ended the loop, only one tick would have run.
			Assert.Equal(2, korak);
		}

		/// <summary>
		/// A policy of own business invoiced in January runs to 31.12.2014: on 1.10.2014 its 91 of 365
		/// days give the overhead and technical items of one unearned-premium document.
		/// </summary>
		[Fact]
		public void PrenosnaPremijaPraviDokument()
		{
			// Policy PR-1 runs 1.1–31.12.2014, 365 days, with 730.00 technical premium and 365.00
			// overhead at Kurs 1, and is invoiced on 1.1.2014.
			Izvrsi("INSERT INTO Partner (Partner, Sifra, Naziv) VALUES (82301, 'PR-1', 'Prenosna ugovarač')",
				"INSERT INTO o_Osiguranje (Osiguranje, Nad_Osiguranje, SifraNBS, Naziv) VALUES (82301, NULL, '19', 'Prenosna vrsta'), (82311, 82301, '1901', 'Prenosna tarifa')",
				"INSERT INTO o_Polisa (Polisa, Broj, Ugovarac, Osiguranje, VrstaPolise, DatumPolise, DatumPocetka, DatumZavrsetka, BrojDana, Kurs, TehnickaPremija, RezijskiDodatak, Storniran) VALUES" +
				" (82301, 'PR-1', 82301, 82311, 1, '2014-01-01', '2014-01-01', '2014-12-31', 365, 1, 730.00, 365.00, 0)",
				"INSERT INTO o_Dokument (DokumentVrsta, Polisa, Partner, Broj, DatumIzdavanja, Storniran) VALUES (2, 82301, 82301, 'PR-F-1', '2014-01-01', 0)");
			// In the order analizirajOvlascenja reads (see PristupTests), this sets only the
			// second right, PraviUnosiDokumentaTacnost, which keeps button1 enabled.
			Baza.Prava("010000");
			FormPrenosnaPremija f = new FormPrenosnaPremija(true);
			Polje<DateTimePicker>(f, "dateTimePicker1").Value = new DateTime(2014, 10, 1);
			// button1 creates the documents; its message listing them is answered Yes like any
			// other.
			List<string> poruke = Klik(f, "button1_Click");
			Assert.Equal(DialogResult.OK, f.DialogResult);
			Assert.Contains(poruke, p => p.StartsWith("Kreirani su sledeći dokumenti:"));
			// The new document is kind 15, dated on the chosen day. Ordering by Rezija descending
			// puts the overhead item first.
			System.Data.DataTable stavke = Baza.Upit("SELECT DS.Naziv, DS.IznosOsnovica, DS.Osiguranje, DS.Partner FROM o_DokumentStavka DS, o_Dokument D" +
				" WHERE DS.Dokument = D.Dokument AND D.DokumentVrsta = 15 AND D.DatumIzdavanja = '2014-10-01' AND DS.Polisa = 82301 ORDER BY DS.Rezija DESC");
			// There are 91 days from 1.10 to 31.12.2014 after the chosen day. That gives 365,00 ×
			// 91 / 365 = 91,00 overhead and 730,00 × 91 / 365 = 182,00 technical. Both items carry
			// the root kind 82301, not the policy's tariff 82311, and the contracting party 82301.
			Assert.Equal(new[] { "Režijski dodatak 91,00 82301 82301", "Tehnička premija 182,00 82301 82301" },
				stavke.Rows.Cast<System.Data.DataRow>().Select(r => string.Join(" ", r.ItemArray)));
		}

		[Fact]
		public void PravilaRaspodeleSeCuvaju()
		{
			// Only the first cost centre has a rule (40). The form's table must still hold a row
			// for the second, since the test edits both.
			Izvrsi("INSERT INTO o_MestoTroska (MestoTroska, Sifra, Naziv) VALUES (82401, 'MT-82-1', 'Raspodela 1'), (82402, 'MT-82-2', 'Raspodela 2')",
				"INSERT INTO o_PravilaRaspodele (MestoTroska, Stopa) VALUES (82401, 40)");
			Baza.Prava("010000");
			FormPravilaRaspodele f = new FormPravilaRaspodele(true);
			System.Data.DataTable tabela = Polje<System.Data.DataTable>(f, "tabela");
			// Edits the bound DataTable directly; the new rates, 60 and 40, add up to 100.
			tabela.Select("MestoTroska = 82401")[0]["Stopa"] = 60m;
			tabela.Select("MestoTroska = 82402")[0]["Stopa"] = 40m;
			Klik(f, "button1_Click");
			Assert.Equal(DialogResult.OK, f.DialogResult);
			// Both rows are stored, the second one new, and Stopa comes back with four decimals.
			Assert.Equal("60,0000 40,0000", string.Join(" ", Baza.Upit("SELECT Stopa FROM o_PravilaRaspodele WHERE MestoTroska IN (82401, 82402) ORDER BY MestoTroska")
				.Rows.Cast<System.Data.DataRow>().Select(r => r[0])));
		}

		/// <summary>
		/// The forms that write documents or rules: a guest loses the action, the document right
		/// gives it back.
		/// </summary>
		[Fact]
		public void GostNeMozeDaPravi()
		{
			// In the order analizirajOvlascenja reads, 000001 sets only the last right,
			// GostUpremijskom, which disables button1 on both forms. 010001 adds the document
			// right, which enables it again.
			Baza.Prava("000001");
			Assert.False(Polje<Button>(new FormPrenosnaPremija(true), "button1").Enabled);
			Assert.False(Polje<Button>(new FormPravilaRaspodele(true), "button1").Enabled);
			Baza.Prava("010001");
			Assert.True(Polje<Button>(new FormPrenosnaPremija(true), "button1").Enabled);
			Assert.True(Polje<Button>(new FormPravilaRaspodele(true), "button1").Enabled);
		}

		/// <summary>
		/// 1.000,00 of bordereau premium on a policy with 80/20 technical/overhead parts, half of
		/// each ceded to the co-insurer; the reinsured policy stays out of the co-insurance review.
		/// </summary>
		[Fact]
		public void PrenosnePremijeSaosiguranja()
		{
			// Both policies split 80/20 between technical and overhead and cede 50% of each to a
			// co-insurer with 1000.00 on the bordereau. Only the second co-insurer row has
			// Reosiguranje set.
			Izvrsi("INSERT INTO o_Osiguranje (Osiguranje, SifraNBS, Naziv) VALUES (82501, '20', 'Prenos SAO vrsta')",
				"INSERT INTO o_Polisa (Polisa, Broj, Osiguranje, DatumPocetka, DatumZavrsetka, TehnickaPremijaProc, RezijskiDodatakProc, Storniran) VALUES" +
				" (82501, 'PS-1', 82501, '2013-01-01', '2013-12-31', 80, 20, 0), (82502, 'PS-2', 82501, '2013-01-01', '2013-12-31', 80, 20, 0)",
				"INSERT INTO o_Osiguravac (Osiguravac, Polisa, BrojDana, TehnickaPremijaProc, RezijskiDodatakProc, Reosiguranje) VALUES" +
				" (82501, 82501, 365, 50, 50, 0), (82502, 82502, 365, 50, 50, 1)",
				"INSERT INTO o_Bordero (Osiguravac, Premija) VALUES (82501, 1000.00), (82502, 1000.00)");
			string izvestaj = Izvestaj("PregledPrenosnihPremijaSAOREOS.xml");
			FormPregledPrenosnihPremijaSAOREOS f = new FormPregledPrenosnihPremijaSAOREOS();
			Polje<DateTimePicker>(f, "dateTimePicker1").Value = new DateTime(2013, 6, 1);
			Klik(f, "button1_Click");
			string tekst = File.ReadAllText(izvestaj);
			Assert.Contains("Pregled prenosnih premija saosiguranja", tekst);
			// After the dates and the 365 days come 1.000,00, then 500,00 twice, then the 80/20
			// split of 500,00 into 400,00 and 100,00.
			Red(tekst, "PS-1", "01.01.2013", "31.12.2013", "365", "1.000,00", "500,00", "500,00", "400,00", "100,00");
			Assert.DoesNotContain("PS-2", tekst);
		}

		[Fact]
		public void StanjePrihodaPremija()
		{
			// Policy SP-1 has 1000.00 premium, invoiced in full on the same day, and a May
			// statement pays 400.00 of that invoice.
			Izvrsi("INSERT INTO o_Osiguranje (Osiguranje, Nad_Osiguranje, SifraNBS, Naziv) VALUES (82601, NULL, '21', 'Prihod vrsta'), (82611, 82601, '2101', 'Prihod tarifa')",
				"INSERT INTO o_Polisa (Polisa, Broj, Osiguranje, DatumPolise, Kurs, UkupnaPremija, Storniran) VALUES (82601, 'SP-1', 82611, '2012-04-01', 1, 1000.00, 0)",
				"INSERT INTO o_Dokument (Dokument, DokumentVrsta, Polisa, Broj, DatumIzdavanja, IznosOsnovica, IznosPDV, Storniran) VALUES" +
				" (82601, 2, 82601, 'SP-F-1', '2012-04-01', 1000.00, 0, 0), (82602, 4, NULL, 'SP-IZ-1', '2012-05-01', 400.00, 0, 0)",
				"INSERT INTO o_DokumentStavka (DokumentStavka, Dokument, IznosOsnovica, Uplata) VALUES (82601, 82602, 400.00, 1)",
				"INSERT INTO o_DokumentStavkaVeza (DokumentStavka, Dokument, Iznos) VALUES (82601, 82601, 400.00)");
			string tekst = Period(new FormStanjePrihoda(true), new DateTime(2012, 1, 1), new DateTime(2012, 12, 31), "StanjePrihoda.xml");
			// The kind row and the policy row agree: 1.000,00 premium, 1.000,00 invoiced, 400,00
			// paid, and 1.000,00 − 400,00 = 600,00 left.
			Red(tekst, "21 Prihod vrsta", "1.000,00", "1.000,00", "400,00", "600,00");
			Red(tekst, "SP-1", "01.04.2012", "1.000,00", "1.000,00", "400,00", "600,00");
		}

		[Fact]
		public void PrihodiITroskoviPoMestima()
		{
			// Kind 82701 is marked as income, so its 1000.00 on the cost centre counts as income.
			// PT-2 of kind 26 puts 250.00 there as cost, and the cancelled PT-3's 99.00 is left
			// out.
			Izvrsi("INSERT INTO f_DokumentVrsta (DokumentVrsta, Naziv, Prihod) VALUES (82701, 'Prihod po mestu', 1)",
				"INSERT INTO o_MestoTroska (MestoTroska, Sifra, Naziv) VALUES (82701, 'MT-82-7', 'Troškovi test')",
				"INSERT INTO o_Dokument (Dokument, DokumentVrsta, Broj, DatumIzdavanja, Storniran) VALUES" +
				" (82701, 82701, 'PT-1', '2011-05-05', 0), (82702, 26, 'PT-2', '2011-05-06', 0), (82703, 26, 'PT-3', '2011-05-07', 1)",
				"INSERT INTO o_RaspodelaTroska (MestoTroska, Dokument, Iznos) VALUES (82701, 82701, 1000.00), (82701, 82702, 250.00), (82701, 82703, 99.00)");
			string tekst = Period(new FormPregledTroskova(), new DateTime(2011, 1, 1), new DateTime(2011, 12, 31), "PregledTroskova.xml");
			// The cost centre shows 1.000,00 income − 250,00 cost = 750,00.
			Red(tekst, "Troškovi test", "1.000,00", "250,00", "750,00");
		}

		[Fact]
		public void ListeZapamcenihObracunaIMms()
		{
			// The data holds one stored claim calculation tied to claim 5/2010 and its liquidation
			// 2, and one stored MMS document of policy MMS-POL.
			Izvrsi("INSERT INTO o_Osiguranje (Osiguranje, SifraNBS, Naziv, OznakaStete) VALUES (82801, '22', 'Šteta vrsta', 'AO')",
				"INSERT INTO o_Steta (Steta, Osiguranje, Broj, Godina, Slovo) VALUES (82801, 82801, 5, 2010, 'K')",
				"INSERT INTO o_Likvidacija (Likvidacija, Steta, Broj) VALUES (82801, 82801, 2)",
				"INSERT INTO O_OBRSTETADOK (OZNAKA, DATUM, STETA, LIKVIDACIJA) VALUES ('ONS-82', '2010-03-03', 82801, 82801)",
				"INSERT INTO Partner (Partner, Sifra, Naziv) VALUES (82901, 'MU-1', 'MMS ugovarač')",
				"INSERT INTO o_Polisa (Polisa, Broj, Ugovarac) VALUES (82901, 'MMS-POL', 82901)",
				"INSERT INTO O_MMSDOK (OZNAKA, DATUM, MMSPOLISA) VALUES ('MMS-82', '2010-04-04', 82901)");
			frmPregledObracunNaknadaStete obracuni = new frmPregledObracunNaknadaStete();
			obracuni.postaviPodatke();
			// The claim cell joins the kind's OznakaStete 'AO', the claim's letter 'K', its number
			// and its year into 'AOK 5 / 2010'. The last cell is the liquidation number.
			Assert.Contains("ONS-82|03.03.2010|AOK 5 / 2010|2", Redovi(obracuni));
			frmPregledMMS mms = new frmPregledMMS();
			mms.postaviPodatke();
			// The MMS row shows the policy number and its contracting party's name.
			Assert.Contains("MMS-82|04.04.2010|MMS-POL|MMS ugovarač", Redovi(mms));
		}

		[Fact]
		public void ProvizijeBrokeraZaPeriod()
		{
			// PB-2 is at Kurs 2, PB-3 is cancelled, and PB-4 falls in March, outside the chosen
			// February.
			Izvrsi("INSERT INTO Partner (Partner, Sifra, Naziv) VALUES (83001, 'BRK-83', 'Broker provizija')",
				"INSERT INTO o_Polisa (Polisa, Broj, Broker, DatumPolise, Kurs, UkupnaPremija, ProvizijaBrokeraProc, ProvizijaBrokera, Storniran) VALUES" +
				" (83001, 'PB-1', 83001, '2009-02-10', 1, 1000.00, 10, 100.00, 0), (83002, 'PB-2', 83001, '2009-02-20', 2, 500.00, 5, 25.00, 0)," +
				" (83003, 'PB-3', 83001, '2009-02-21', 1, 700.00, 5, 35.00, 1), (83004, 'PB-4', 83001, '2009-03-01', 1, 700.00, 5, 35.00, 0)");
			frmProvizijaBrokeraO f = new frmProvizijaBrokeraO();
			Polje<DateTimePicker>(f, "dateTimePicker1").Value = new DateTime(2009, 2, 1);
			Polje<DateTimePicker>(f, "dateTimePicker2").Value = new DateTime(2009, 2, 28);
			f.postaviPodatke();
			// PB-2's premium and commission are doubled by Kurs 2 (500 → 1.000,00, 25 → 50,00),
			// while its rate stays 5,00. The totals are 1.000 + 1.000 = 2.000,00 and 100 + 50 =
			// 150,00, and the rates get no total.
			Assert.Equal(new[] {
				"[BRK-83] Broker provizija|PB-1|10.02.2009|1.000,00|10,00|100,00",
				"[BRK-83] Broker provizija|PB-2|20.02.2009|1.000,00|5,00|50,00",
				"Ukupno|||2.000,00||150,00" }, Redovi(f));
		}
	}
}
