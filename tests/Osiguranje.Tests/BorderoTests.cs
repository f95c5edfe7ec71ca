/*
 * Drives the bordereau forms against the test database. Each test inserts its own rows with raw
 * SQL, builds a form, calls postaviPodatke and reads the form's private listView1 by reflection.
 * Calculations that open as modal dialogs are reached by invoking private click handlers inside
 * Otvorena, which reads the first list-bearing dialog and closes every modal form. Expected
 * amounts are text in the Serbian culture that Baza sets, such as 1.234,56.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DBPersistance;
using Xunit;

namespace Osiguranje.Tests
{
	/// <summary>
	/// Bordereau lists (rows put in by the tests) and the SAO/REO calculations they open.
	/// </summary>
	public class BorderoTests
	{
		/// <summary>
		/// Private instance members, for reaching designer fields and click handlers that the forms
		/// keep private.
		/// </summary>
		private const BindingFlags Privatno = BindingFlags.NonPublic | BindingFlags.Instance;
		/// <summary>
		/// Read once per run, so the REO rows fall in the calculation's period of 01.01. of this
		/// year to today.
		/// </summary>
		private static readonly int Godina = DateTime.Today.Year;

		/// <summary>
		/// Passing the SQL as the assertion message names the statement that failed.
		/// </summary>
		private static void Izvrsi(params string[] naredbe)
		{
			Baza.Otvori();
			foreach (string sql in naredbe)
				Assert.True(DbSelect.Execute(sql), sql);
		}

		/// <summary>Two root kinds 01/02 with one tariff each (0101, 0201) and one partner.</summary>
		private static void Sifarnici()
		{
			// INSERT IGNORE lets several tests call this without failing on the rows that an
			// earlier test left behind.
			Izvrsi("INSERT IGNORE INTO o_Osiguranje (Osiguranje, Nad_Osiguranje, SifraNBS, Naziv) VALUES" +
				" (81001, NULL, '01', 'Bordero vrsta 01'), (81002, NULL, '02', 'Bordero vrsta 02')," +
				" (81011, 81001, '0101', 'Bordero tarifa 0101'), (81021, 81002, '0201', 'Bordero tarifa 0201')",
				"INSERT IGNORE INTO Partner (Partner, Sifra, Naziv) VALUES (81001, 'B81001', 'Bordero partner')");
		}

		private static void Klik(Form f, Type tip, string metod)
		{
			// Handlers are called directly with a null sender, so they must not depend on which
			// control raised them.
			tip.GetMethod(metod, Privatno).Invoke(f, new object[] { null, EventArgs.Empty });
		}

		private static List<string[]> Redovi(Form f)
		{
			// Each row becomes the texts of its subitems; a null subitem becomes "".
			ListView lv = (ListView)f.GetType().GetField("listView1", Privatno).GetValue(f);
			return lv.Items.Cast<ListViewItem>().Select(i => i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s == null ? "" : s.Text).ToArray()).ToList();
		}

		/// <summary>
		/// Runs klik and returns the rows of the list in the first modal form it opens; every modal
		/// form (and message box) is closed.
		/// </summary>
		private static List<string[]> Otvorena(Action klik)
		{
			List<string[]> redovi = null;
			// A WinForms timer ticks on the UI thread, so it still fires while klik blocks inside
			// a modal dialog's message loop.
			Timer tajmer = new Timer();
			tajmer.Interval = 50;
			tajmer.Tick += delegate
			{
				foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
					if (f.Modal)
					{
						// Only the first modal form that has a listView1 field is read; dialogs
						// without one, and later ones, are just closed.
						if (redovi == null && f.GetType().GetField("listView1", Privatno) != null)
							redovi = Redovi(f);
						// Closing with OK lets the modal call in klik return, so the try block
						// ends.
						f.DialogResult = DialogResult.OK;
					}
			};
			tajmer.Start();
			try { klik(); }
			finally { tajmer.Stop(); tajmer.Dispose(); }
			return redovi;
		}

		/// <summary>Amount columns of the row whose column kolona holds tekst, as "bruto/tehn/rez".</summary>
		private static string Iznosi(List<string[]> redovi, int kolona, string tekst, int prviIznos)
		{
			// Single fails when the label is missing or repeated, so each label must appear
			// exactly once in the list.
			string[] red = redovi.Single(r => r[kolona] == tekst);
			return red[prviIznos] + "/" + red[prviIznos + 1] + "/" + red[prviIznos + 2];
		}

		[Fact]
		public void SaoPrimljenaPremijaPoTarifamaZaPeriod()
		{
			Sifarnici();
			// Period 01.06.–30.06.2023 keeps rows 1–3 and drops BS-4, dated 01.07. Tariff 0101
			// sums to 125,35+74,65=200,00, 100+60=160,00 and 25,35+14,65=40,00.
			Izvrsi("INSERT INTO O_BORDERODOKSPOLJA (REDNIBROJ, OZNAKA, DATUM, PARTNER, POLISABROJ, PERIODPOC, PERIODKRAJ, OSIGURANJE," +
				" BRUTOPREMIJA, TEHNICKIDEO, REZIJSKIDODATAK) VALUES" +
				" (1, 'BS-1/23', '2023-06-10', 81001, 'P-1', '2023-01-01', '2023-12-31', 81011, 125.35, 100.00, 25.35)," +
				" (2, 'BS-2/23', '2023-06-11', 81001, 'P-2', '2023-01-01', '2023-12-31', 81011, 74.65, 60.00, 14.65)," +
				" (3, 'BS-3/23', '2023-06-30', 81001, 'P-3', '2023-01-01', '2023-12-31', 81021, 50, 40, 10)," +
				" (4, 'BS-4/23', '2023-07-01', 81001, 'P-4', '2023-01-01', '2023-12-31', 81021, 1000, 800, 200)");

			frmBorderoSAOSpoljaO lista = new frmBorderoSAOSpoljaO();
			lista.podaciPeriod = new frmObracunPremijaPrimljenSAO.PodaciPeriod("01.06.2023", "30.06.2023");
			lista.postaviPodatke();
			Assert.Equal(new[] { "BS-1/23", "BS-2/23", "BS-3/23" }, Redovi(lista).Select(r => r[1]));

			List<string[]> obracun = Otvorena(() => Klik(lista, typeof(frmBorderoSAOSpoljaO), "Button1Click"));
			// Column 7 holds the group label and columns 8–10 the three amounts. Each kind has one
			// tariff, so the kind sums equal the tariff sums.
			Assert.Equal("200,00/160,00/40,00", Iznosi(obracun, 7, "Tarifa: 0101", 8));
			Assert.Equal("50,00/40,00/10,00", Iznosi(obracun, 7, "Tarifa: 0201", 8));
			Assert.Equal("200,00/160,00/40,00", Iznosi(obracun, 7, "Vrsta osiguranja: 01", 8));
			Assert.Equal("50,00/40,00/10,00", Iznosi(obracun, 7, "Vrsta osiguranja: 02", 8));
			Assert.Equal("250,00/200,00/50,00", Iznosi(obracun, 7, "Ukupno", 8));
		}

		[Fact]
		public void SaoPrenosnaPremijaNaDan()
		{
			Sifarnici();
			// On 31.3.2024, BSP-A spans 366 days in the leap year and has 275 left in
			// April–December. BSP-C lies wholly after that day, and BSP-D ends on it.
			Izvrsi("INSERT INTO O_BORDERODOKSPOLJA (REDNIBROJ, OZNAKA, DATUM, PARTNER, POLISABROJ, PERIODPOC, PERIODKRAJ, OSIGURANJE," +
				" BRUTOPREMIJA, TEHNICKIDEO, REZIJSKIDODATAK) VALUES" +
				" (11, 'BSP-A', '2024-01-01', 81001, 'P-A', '2024-01-01', '2024-12-31', 81011, 1000.00, 600.00, 400.00)," +
				" (12, 'BSP-B', '2024-05-01', 81001, 'P-B', '2024-05-01', '2024-05-03', 81011, 10.00, 5.00, 5.00)," +
				" (13, 'BSP-C', '2024-03-01', 81001, 'P-C', '2024-04-01', '2024-04-10', 81021, 100.00, 70.00, 30.00)," +
				" (14, 'BSP-D', '2024-03-01', 81001, 'P-D', '2024-03-01', '2024-03-31', 81021, 100.00, 70.00, 30.00)");

			frmPrenosnaPremijaPrimljenSAO f = new frmPrenosnaPremijaPrimljenSAO();
			f.podaciNaDan.naDan = "31.3.2024";
			f.postaviPodatke();
			List<string[]> redovi = Redovi(f);
			// 1.000,00×275/366=751,37 and 600×275/366=450,82. The third amount is
			// 751,37−450,82=300,55.
			Assert.Equal("366 275 1.000,00", string.Join(" ", redovi.Single(r => r[1] == "BSP-A").Skip(5).Take(3)));
			Assert.Equal("751,37/450,82/300,55", Iznosi(redovi, 1, "BSP-A", 8));
			Assert.Equal("10 10 100,00/70,00/30,00", string.Join(" ", redovi.Single(r => r[1] == "BSP-C").Skip(5).Take(2)) + " " + Iznosi(redovi, 1, "BSP-C", 8));
			// BSP-D's period ends on the chosen day, so nothing is left to carry over and it gets
			// no row.
			Assert.DoesNotContain(redovi, r => r[1] == "BSP-D");

			f = new frmPrenosnaPremijaPrimljenSAO();
			f.podaciNaDan.naDan = "2.5.2024";
			f.postaviPodatke();
			redovi = Redovi(f);
			// BSP-B runs 1.–3. May, so on 2.5. it has 3 days with 1 left. 10/3 gives 3,33 and 5/3
			// gives 1,67, and the expected 1,66 is 3,33−1,67 rather than 5/3 rounded.
			Assert.Equal("3 1", string.Join(" ", redovi.Single(r => r[1] == "BSP-B").Skip(5).Take(2)));
			Assert.Equal("3,33/1,67/1,66", Iznosi(redovi, 1, "BSP-B", 8));
		}

		/// <summary>
		/// The list opens the selected bordereaux of the chosen kind; the calculation keeps those of
		/// its period (01.01. of this year to today) that are not cancelled and converts foreign
		/// amounts at the bordereau day's middle rate.
		/// </summary>
		[Fact]
		public void ReoPremijaIFakultativ()
		{
			Sifarnici();
			string dan = Godina + "-01-01";
			// BREO-3 is cancelled, and BREO-4 is dated last year. BREO-5 is dated this year
			// although its mark names last year. BREO-2 is kind 222 on a fakultativ insurer.
			Izvrsi("INSERT INTO o_Valuta (Valuta, Naziv, Oznaka, Lokalna) VALUES (81001, 'Bordero valuta', 'BVA', 0)",
				"INSERT INTO o_KursnaLista (Valuta, Datum, SrednjiKurs) VALUES (81001, '" + dan + "', 117.1234)",
				"INSERT INTO o_Polisa (Polisa, Broj, DatumPolise, DatumPocetka, DatumZavrsetka, Osiguranje, Valuta) VALUES" +
				" (81001, 'POL-B-1', '" + dan + "', '" + dan + "', '" + Godina + "-12-31', 81011, 81001)," +
				" (81002, 'POL-B-2', '" + dan + "', '" + dan + "', '" + Godina + "-12-31', 81021, 1)",
				"INSERT INTO o_Osiguravac (Osiguravac, Partner, Polisa, TehnickaPremija, RezijskiDodatak, Reosiguranje, Fakultativ) VALUES" +
				" (81001, 81001, 81001, 0.01, 2.22, 1, 0), (81002, 81001, 81002, 100.00, 20.00, 1, 1)",
				"INSERT INTO O_BORDEROREODOK (BORDEROREODOK, OZNAKA, DATUM, STORNIRAN, VRSTA) VALUES" +
				" (81001, 'BREO-1/" + Godina + "', '" + dan + "', 0, 220), (81002, 'BREO-2/" + Godina + "', '" + dan + "', 0, 222)," +
				" (81003, 'BREO-3/" + Godina + "', '" + dan + "', 1, 220), (81004, 'BREO-4/" + Godina + "', '" + (Godina - 1) + "-12-31', 0, 220)," +
				" (81005, 'BREO-5/" + (Godina - 1) + "', '" + dan + "', 0, 220)",
				"INSERT INTO O_BORDEROREODOKELEMENTI (BORDEROREODOK, OSIGURAVAC) VALUES (81001, 81001), (81002, 81002), (81003, 81001), (81004, 81001), (81005, 81001)");

			frmPregledBorderoREO lista = new frmPregledBorderoREO();
			lista.postaviPodatke();
			ListView lv = (ListView)typeof(frmPregledBorderoREO).GetField("listView1", Privatno).GetValue(lista);
			IntPtr rucka = lv.Handle; // Mono keeps no selection in a list without a handle
			foreach (ListViewItem red in lv.Items)
				red.Selected = red.Text.StartsWith("BREO-");
			// The list shows all five, including the cancelled and out-of-period ones; the
			// calculation drops those.
			Assert.Equal(5, lv.SelectedItems.Count);
			Assert.Equal("Fakultativi", lv.SelectedItems.Cast<ListViewItem>().Single(r => r.Text.StartsWith("BREO-2/")).SubItems[2].Text);

			List<string[]> premije = Otvorena(() => Klik(lista, typeof(frmPregledBorderoREO), "Button1Click"));
			// Sorted by the year in the mark, then by its number.
			Assert.Equal(new[] { "BREO-5/" + (Godina - 1), "BREO-1/" + Godina }, premije.Where(r => r[0].StartsWith("BREO-")).Select(r => r[0]));
			// At a rate of 117,1234, 2,23 becomes 261,19 and 0,01 becomes 1,17. The third amount
			// is 261,19−1,17=260,02, not 2,22×117,1234=260,01.
			Assert.Equal("261,19/1,17/260,02", Iznosi(premije, 0, "BREO-1/" + Godina, 7));
			// BREO-1 and BREO-5 carry the same insurer row, so the total is twice
			// 261,19/1,17/260,02.
			Assert.Equal("522,38/2,34/520,04", Iznosi(premije, 6, "Ukupno", 7));

			List<string[]> fakultativi = Otvorena(() => Klik(lista, typeof(frmPregledBorderoREO), "Button2Click"));
			Assert.Equal(new[] { "BREO-2/" + Godina }, fakultativi.Where(r => r[0].StartsWith("BREO-")).Select(r => r[0]));
			// The fakultativ policy's 100,00 and 20,00 come through unchanged, for a total of
			// 120,00.
			Assert.Equal("120,00/100,00/20,00", Iznosi(fakultativi, 6, "Ukupno", 7));
		}

		[Fact]
		public void SaoBorderoiSeListaju()
		{
			Izvrsi("INSERT INTO O_BORDERODOK (OZNAKA, DATUM, STORNIRAN) VALUES ('BSAO-1/24', '2024-02-15', 0), ('BSAO-2/24', '2024-02-16', 1)");
			frmPregledBorderoSAO f = new frmPregledBorderoSAO();
			f.postaviPodatke();
			List<string[]> redovi = Redovi(f);
			// The date shows as dd.MM.yyyy. An uncancelled bordereau has an empty last column,
			// hence the trailing space, while a cancelled one shows Da.
			Assert.Equal("15.02.2024 ", string.Join(" ", redovi.Single(r => r[0] == "BSAO-1/24").Skip(1)));
			Assert.Equal("16.02.2024 Da", string.Join(" ", redovi.Single(r => r[0] == "BSAO-2/24").Skip(1)));
		}

		[Fact]
		public void BorderoSaosiguranjaSeStampa()
		{
			Izvrsi("INSERT INTO Partner (Partner, Sifra, Naziv) VALUES (81101, 'B81101', 'Bordero saosiguravač')",
				"INSERT INTO o_Osiguravac (Partner, Reosiguranje) VALUES (81101, 0)",
				"INSERT INTO o_Dokument (DokumentVrsta, Partner, Broj, DatumIzdavanja, Valuta, Kurs, IznosOsnovica, Storniran) VALUES" +
				" (26, 81101, 'PPS-B-1', '" + Godina + "-01-01', 1, 1, 1234.50, 0), (28, 81101, 'USS-B-1', '" + Godina + "-01-01', 1, 1, 99.00, 0)");
			string izvestaj = Path.Combine("izvestaji", "BorderoSaosiguranja.xml");
			// Deleting the report first keeps a file left by an earlier run from passing the
			// checks.
			File.Delete(izvestaj);

			FormBorderoIzborSA f = new FormBorderoIzborSA();
			ComboBox partner = (ComboBox)typeof(FormBorderoIzbor).GetField("comboBox1", Privatno).GetValue(f);
			// Combo items read "Sifra - Naziv", so the partner is found by that exact text.
			partner.SelectedIndex = partner.FindStringExact("B81101 - Bordero saosiguravač");
			// Poruke closes any message box that the print opens, so the click returns.
			Baza.Poruke(() => Klik(f, typeof(FormBorderoIzbor), "button1_Click"));

			string tekst = File.ReadAllText(izvestaj);
			Assert.Contains("PPS-B-1", tekst);
			Assert.Contains("1.234,50", tekst);
			// Of the two documents, only kind 26 (PPS-B-1) goes into the report, with 1234.50
			// shown as 1.234,50.
			Assert.DoesNotContain("USS-B-1", tekst);
		}
	}
}
