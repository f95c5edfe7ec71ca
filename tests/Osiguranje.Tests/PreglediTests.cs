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
		private const BindingFlags Privatno = BindingFlags.NonPublic | BindingFlags.Instance;

		private static void Izvrsi(params string[] naredbe)
		{
			Baza.Otvori();
			foreach (string sql in naredbe)
				Assert.True(DbSelect.Execute(sql), sql);
		}

		private static T Polje<T>(object f, string ime)
		{
			return (T)f.GetType().GetField(ime, Privatno).GetValue(f);
		}

		private static void Klik(object f, string metod)
		{
			Baza.Poruke(() => f.GetType().GetMethod(metod, Privatno).Invoke(f, new object[] { null, EventArgs.Empty }), DialogResult.Yes);
		}

		private static List<string> Redovi(Form f)
		{
			return Polje<ListView>(f, "listView1").Items.Cast<ListViewItem>()
				.Select(i => string.Join("|", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s == null ? "" : s.Text))).ToList();
		}

		/// <summary>The report row whose cell holds oznaka, followed by the given cells.</summary>
		private static void Red(string tekst, string oznaka, params string[] celije)
		{
			Assert.Matches(Regex.Escape(oznaka) + "</t[hd]>" + string.Concat(celije.Select(c => @"\s*<td[^>]*>" + Regex.Escape(c) + "</td>")), tekst);
		}

		private static string Izvestaj(string ime)
		{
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
			Klik(f, "button4_Click");
			Assert.Equal(DialogResult.OK, f.DialogResult);
			string tekst = File.ReadAllText(izvestaj);
			Red(tekst, "17 Pregled vrsta 17", "1.400,50", "1.160,25", "240,25");
			Red(tekst, "PP-1", "05.03.2017", "04.03.2018", " ", "1.200,50", "1.000,25", "200,25");
			Red(tekst, "PP-2", "20.02.2017", "19.02.2018", " **", "200,00", "160,00", "40,00");
			Red(tekst, "PP-3", "15.03.2017", "14.03.2018", "* ", "50,00");
			Red(tekst, "Ukupno", "1.450,50", "1.200,25", "250,25");
			Assert.DoesNotContain("PP-4", tekst);

			f = new FormPregledPremija(true);
			Polje<RadioButton>(f, "radioButton6").Checked = true;
			Polje<DateTimePicker>(f, "dateTimePicker1").Value = new DateTime(2017, 3, 1);
			Polje<DateTimePicker>(f, "dateTimePicker2").Value = new DateTime(2017, 3, 31);
			Polje<CheckBox>(f, "checkBox1").Checked = true;
			Klik(f, "button4_Click");
			tekst = File.ReadAllText(izvestaj);
			Red(tekst, "PP-2", "Osig.: 1702");
			Red(tekst, "1701", "1.200,50", "1.000,25", "200,25");
			Red(tekst, "1702", "200,00", "160,00", "40,00");
			Red(tekst, "1801", "50,00", "40,00", "10,00");
			Assert.True(tekst.IndexOf("<td>1702</td>") < tekst.IndexOf("<td>1801</td>"));
		}

		[Fact]
		public void PregledPremijaOdbijaObrnutPeriod()
		{
			FormPregledPremija f = new FormPregledPremija(true);
			Polje<RadioButton>(f, "radioButton6").Checked = true;
			Polje<DateTimePicker>(f, "dateTimePicker1").Value = new DateTime(2017, 4, 1);
			Polje<DateTimePicker>(f, "dateTimePicker2").Value = new DateTime(2017, 3, 31);
			List<string> poruke = Baza.Poruke(() => typeof(FormPregledPremija).GetMethod("button4_Click", Privatno).Invoke(f, new object[] { null, EventArgs.Empty }));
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
			Izvrsi("INSERT INTO Partner (Partner, Sifra, Naziv) VALUES (82101, 'PL-1', 'Uplatilac na dan'), (82102, 'BR-1', 'Broker na dan')",
				"INSERT INTO o_Polisa (Polisa, Broj, Broker) VALUES (82101, 'PL-POL', 82102)",
				"INSERT INTO o_Dokument (Dokument, DokumentVrsta, Broj, DatumIzdavanja, Azurirano, Valuta, Kurs, Storniran, Polisa, Partner) VALUES" +
				" (82101, 4, 'IZ-82-1', '2016-05-09', '2016-05-10 09:00:00', 1, 1, 0, NULL, NULL), (82102, 4, 'IZ-82-2', '2016-05-10', '2016-05-10 10:00:00', 2, 117.5432, 0, NULL, NULL)," +
				" (82103, 2, 'F-82-3', '2016-05-10', '2016-05-10 10:00:00', 1, 1, 0, 82101, 82101)",
				"INSERT INTO o_DokumentStavka (DokumentStavka, Dokument, Partner, IznosOsnovica, Uplata) VALUES" +
				" (82101, 82101, 82101, 30.25, 0), (82102, 82101, 82101, 100.00, 1), (82103, 82102, 82101, 100.00, 1), (82104, 82103, 82101, 5.00, 1)",
				"INSERT INTO o_DokumentStavkaVeza (DokumentStavka, Dokument, Iznos) VALUES (82102, 82103, 100.00)");

			frmPregledPlacenognaDanO f = new frmPregledPlacenognaDanO();
			f.podaciDatum.datum = "10.5.2016";
			f.postaviPodatke();
			Assert.Equal(new[] {
				"1|[PL-1] Uplatilac na dan|9.5.2016|IZ-82-1|F-82-3|PL-POL|[BR-1] Broker na dan|+|100,00",
				"2|[PL-1] Uplatilac na dan|10.5.2016|IZ-82-2||||+|[100,00 EUR] 11.754,32",
				"|||||Ukupna uplata:||+|11.854,32", "||||||||",
				"3|[PL-1] Uplatilac na dan|9.5.2016|IZ-82-1||||-|30,25",
				"|||||Ukupna isplata:||-|30,25", "||||||||",
				"|||||Saldo:||+|11.824,07" }, Redovi(f));

			string izvestaj = Izvestaj("Pregled evidentiranih uplata i isplata.xml");
			string folder = Razno.folderAplikacije;
			Razno.folderAplikacije = Directory.GetCurrentDirectory();
			try { Klik(f, "button2_Click"); }
			finally { Razno.folderAplikacije = folder; }
			string tekst = File.ReadAllText(izvestaj);
			Assert.Contains("10.5.2016", tekst);
			Assert.Contains("[100,00 EUR] 11.754,32", tekst);
			Assert.Contains("11.824,07", tekst);
		}
	}
}
