/*
 * Tests the policy sub-dialogs one at a time. Each test builds a dialog directly with its inputs,
 * writes into its private controls found by reflection, and runs its private confirm handler. It
 * then reads the dialog's public result fields or the database. Clan and Unesi reach controls by
 * field name, and Potvrdi calls buttonPotvrda_Click as a click would. Novi and NoviPartner insert
 * the rows a dialog needs and hand back their new keys.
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
	/// The dialogs of the policy forms, driven through their own controls and Potvrda handler.
	/// </summary>
	public class PolisaDijaloziTests
	{
		private static object Clan(object forma, string ime)
		{
			// Walks from the runtime type up through its bases, because DeclaredOnly makes
			// GetField see only one type's own fields. A control declared in a base form is
			// therefore found only at that base's level, and a name found nowhere ends in
			// ArgumentException.
			for (Type t = forma.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(ime, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
				if (f != null)
					return f.GetValue(forma);
			}
			throw new ArgumentException(ime);
		}

		private static List<string> Potvrdi(Form forma)
		{
			MethodInfo m = null;
			// The search climbs base types until some type declares buttonPotvrda_Click itself, so
			// a handler inherited from a base form is still reached.
			for (Type t = forma.GetType(); m == null; t = t.BaseType)
				m = t.GetMethod("buttonPotvrda_Click", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
			// The handler gets a null sender and empty args, as a direct call must be able to
			// handle. Tests read the shown message texts from the list Baza.Poruke returns, such
			// as the "100%" refusal below.
			return Baza.Poruke(() => m.Invoke(forma, new object[] { null, EventArgs.Empty }));
		}

		private static object Novi(string tabela, string kolone, string vrednosti, string kljuc)
		{
			Baza.Otvori();
			Assert.True(DbSelect.Execute("INSERT INTO " + tabela + " (" + kolone + ") VALUES (" + vrednosti + ")"));
			// The new key is taken as the column's maximum, which holds only while keys grow with
			// each insert and nothing else writes the table between the two statements.
			return Baza.Vrednost("SELECT MAX(" + kljuc + ") FROM " + tabela);
		}

		private static object NoviPartner(string naziv)
		{
			// Sifra is the first six characters of the name, so a name shorter than six characters
			// throws from Substring.
			return Novi("Partner", "Sifra, Naziv", "'" + naziv.Substring(0, 6) + "', '" + naziv + "'", "Partner");
		}

		private static void Unesi(Form forma, string polje, string tekst)
		{
			((TextBox)Clan(forma, polje)).Text = tekst;
		}

		[Fact]
		public void SaosiguravacSeCuvaIMenjaPodIstimKljucem()
		{
			object partner = NoviPartner("Saosig Dijalog");
			object polisa = Novi("o_Polisa", "Broj", "'DLG-SA'", "Polisa");
			string upit = "SELECT O.*,P.Naziv FROM o_Osiguravac O, Partner P WHERE O.Partner = P.Partner AND Polisa = " + polisa;
			DateTime pocetak = new DateTime(2024, 3, 1);

			// A new share (false, no row) is created against the policy's current shares, with
			// base amounts 1000, 200 and 50 that the percentages below apply to.
			FormPolisaSaOsiguravacEdit nova = new FormPolisaSaOsiguravacEdit(false, null, Baza.Upit(upit), 1000, 200, 50, pocetak);
			((Kombo)Clan(nova, "komPartner")).Selekcija(partner.ToString());
			Unesi(nova, "txtTehnickaPremijaProc", "30");
			Unesi(nova, "txtRezijskiDodatakProc", "30");
			Unesi(nova, "txtProvizijaBrokeraProc", "30");
			Unesi(nova, "txtProvizijaProc", "10");
			Potvrdi(nova);
			// The policy form sets the policy on every queued share when it saves.
			nova.osiguravac.SetValue("Polisa", polisa);
			// Save(true) inserts the row. Its key is kept to prove that the edit below updates the
			// same row instead of adding one.
			Assert.True(nova.osiguravac.Save(true));
			int kljuc = Convert.ToInt32(nova.osiguravac.GetValue("Osiguravac"));

			DataTable sareosig = Baza.Upit(upit);
			// Edit mode takes the saved row from a fresh query, and the partner combo must show
			// the partner's name from the join.
			FormPolisaSaOsiguravacEdit izmena = new FormPolisaSaOsiguravacEdit(true, sareosig.DefaultView[0], sareosig, 1000, 200, 50, pocetak);
			Assert.Equal("Saosig Dijalog", izmena.comboBox1.Text);
			Unesi(izmena, "txtTehnickaPremijaProc", "40");
			Potvrdi(izmena);
			Assert.True(izmena.osiguravac.Save(false));

			DataTable redovi = Baza.Upit("SELECT * FROM o_Osiguravac WHERE Polisa = " + polisa);
			Assert.Single(redovi.Rows);
			DataRow r = redovi.Rows[0];
			Assert.Equal(kljuc, (int)r["Osiguravac"]);
			// Worked: 40% of 1000 is 400, 30% of 200 is 60 and 30% of 50 is 15. The 10% commission
			// applies to the technical premium, so 10% of 400 gives 40.
			Assert.Equal(400m, r["TehnickaPremija"]);
			Assert.Equal(60m, r["RezijskiDodatak"]);
			Assert.Equal(15m, r["ProvizijaBrokera"]);
			Assert.Equal(40m, r["Provizija"]);
			Assert.Equal(pocetak, r["Datum"]);
			Assert.False(Bool.Parse(r["Reosiguranje"]));

			// With 40% placed, another 70% would pass the whole policy.
			FormPolisaSaOsiguravacEdit visak = new FormPolisaSaOsiguravacEdit(false, null, Baza.Upit(upit), 1000, 200, 50, pocetak);
			((Kombo)Clan(visak, "komPartner")).Selekcija(partner.ToString());
			// 40% already placed plus 70% makes 110%. The handler must refuse with a message
			// naming 100% and leave osiguravac null.
			Unesi(visak, "txtTehnickaPremijaProc", "70");
			Assert.Contains("100%", Potvrdi(visak)[0]);
			Assert.Null(visak.osiguravac);
		}

		[Fact]
		public void ReosiguravacRacunaIznoseOdStavkiIDana()
		{
			object partner = NoviPartner("Reosig Dijalog");
			// The columns match what the reinsurer dialog reads from the policy items, with
			// Cekirano marking an item as included.
			DataTable stavke = new DataTable("StavkePolise");
			stavke.Columns.Add("PolisaStavka", typeof(int));
			stavke.Columns.Add("Opis", typeof(string));
			stavke.Columns.Add("Premija", typeof(decimal));
			stavke.Columns.Add("Cekirano", typeof(long));
			stavke.Rows.Add(1, "Kasko", 1000m, 1L);
			stavke.Rows.Add(2, "Stakla", 600m, 1L);

			// Policy of 10 days, 1.-10.3.; the share starts on the 6th, so half the days count.
			FormPolisaReOsiguravacEdit forma = new FormPolisaReOsiguravacEdit(false, null, new DataTable(), stavke, 80, 20, 50, 10,
				new DateTime(2024, 3, 1), new DateTime(2024, 3, 10));
			((Kombo)Clan(forma, "komPartner")).Selekcija(partner.ToString());
			((DateTimePicker)Clan(forma, "dateTimePicker1")).Value = new DateTime(2024, 3, 6);
			((CheckedListBox)Clan(forma, "checkedListBox1")).SetItemChecked(1, false);
			// Worked with the 80 and 20 passed in: only Kasko (1000) stays checked. The technical
			// premium is 1000 × 80% × 50% = 400, halved for the days to 200. Overhead is 1000 ×
			// 20% × 50% × ½ = 50, brokerage is 50 × 50% × ½ = 12.5, and commission is 10% of 200 =
			// 20.
			Unesi(forma, "txtTehnickaPremijaProc", "50");
			Unesi(forma, "txtRezijskiDodatakProc", "50");
			Unesi(forma, "txtProvizijaBrokeraProc", "50");
			Unesi(forma, "txtProvizijaProc", "10");
			Potvrdi(forma);

			Osiguravac o = forma.osiguravac;
			Assert.Equal(200.0, o.GetValue("TehnickaPremija"));
			Assert.Equal(50.0, o.GetValue("RezijskiDodatak"));
			Assert.Equal(12.5, o.GetValue("ProvizijaBrokera"));
			Assert.Equal(20.0, o.GetValue("Provizija"));
			Assert.Equal(new DateTime(2024, 3, 6), o.GetValue("Datum"));
			Assert.Equal(true, o.GetValue("Reosiguranje"));
			// Unchecking in the list does not write back into the items table, so that row keeps
			// Cekirano 1.
			Assert.Equal(1L, stavke.Rows[1]["Cekirano"]);
		}

		[Fact]
		public void ValutaIzborDajeIzabraniKursSaListe()
		{
			object valuta = Novi("o_Valuta", "Naziv, Oznaka, Lokalna", "'Dijalog valuta', 'DLV', 0", "Valuta");
			// There is one rate-list row for the currency on 5.3. Its three different rates show
			// which one the radio button takes.
			Novi("o_KursnaLista", "Valuta, Datum, ProdajniKurs, SrednjiKurs, KupovniKurs", valuta + ", '2024-03-05', 118.5, 117.2, 116.1", "KursnaLista");

			FormValutaIzbor forma = new FormValutaIzbor(Convert.ToInt32(valuta), new DateTime(2024, 3, 5));
			((RadioButton)Clan(forma, "radioButton3")).Checked = true;
			Potvrdi(forma);
			// radioButton3 yields the selling rate, 118.5.
			Assert.Equal(118.5, forma.kurs);

			FormValutaIzbor bezListe = new FormValutaIzbor(Convert.ToInt32(valuta), new DateTime(2024, 3, 6));
			// No rate list exists for 6.3., so confirm is already disabled right after
			// construction.
			Assert.False(((Button)Clan(bezListe, "buttonPotvrda")).Enabled);
		}

		[Fact]
		public void AutoKaskoStavkaPopustaOdPremijePrethodnih()
		{
			// The last argument, 1000, is the premium a surcharge or discount is taken from. The
			// sum of 50000 does not enter those kinds.
			frmPolisaAutoKaskoStavkaDodIzm forma = new frmPolisaAutoKaskoStavkaDodIzm(false, null, false, false, true, 1000);
			ComboBox vrsta = (ComboBox)Clan(forma, "comboBox1");
			Assert.Equal(3, vrsta.Items.Count);
			Unesi(forma, "txtSuma", "50000");
			Unesi(forma, "txtStopa", "10");

			// Worked: kind 1 gives 10% of 1000 = 100, with DoplPopust 1 and no sum insured.
			vrsta.SelectedIndex = 1;
			Potvrdi(forma);
			Assert.Equal(100.0, forma.pstavka.GetValue("Premija"));
			Assert.Equal(1, forma.pstavka.GetValue("DoplPopust"));
			Assert.Equal(0.0, forma.pstavka.GetValue("SumaOsiguranja"));

			// Kind 2 gives the same 10% as a negative premium, -100, with DoplPopust 2.
			vrsta.SelectedIndex = 2;
			Potvrdi(forma);
			Assert.Equal(-100.0, forma.pstavka.GetValue("Premija"));
			Assert.Equal(2, forma.pstavka.GetValue("DoplPopust"));

			// After a commercial discount only another one may follow.
			Assert.Single(((ComboBox)Clan(new frmPolisaAutoKaskoStavkaDodIzm(false, null, false, true, false, 1000), "comboBox1")).Items);
		}

		[Fact]
		public void AutoBrojMMSNudiSledeciBroj()
		{
			string godina = (DateTime.Today.Year % 100).ToString("00");
			// This seeds number 7 for the current two-digit year, so the dialog's next offer is 8
			// with the same year suffix.
			Novi("O_MMSDOK", "OZNAKA, DATUM", "'MMS-7/" + godina + "', CURDATE()", "MMSDOK");

			frmAutoBrojMMS forma = new frmAutoBrojMMS();
			// postaviPodatke fills podaciOpsti without the form being shown.
			forma.postaviPodatke();
			Assert.Equal("MMS-8/" + godina, forma.podaciOpsti.oznaka);
			Assert.Equal(DateTime.Today.ToString("dd.MM.yyyy"), forma.podaciOpsti.datum);
		}

		[Fact]
		public void EndorsmentiSeUpisujuRedom()
		{
			object polisa = Novi("o_Polisa", "Broj", "'DLG-END'", "Polisa");
			Novi("o_Endorsment", "Naziv", "'Dijalog A'", "Endorsment");
			Novi("o_Endorsment", "Naziv", "'Dijalog B'", "Endorsment");
			object c = Novi("o_Endorsment", "Naziv", "'Dijalog C'", "Endorsment");
			// C starts attached at RB 1, so the dialog opens with it checked.
			Assert.True(DbSelect.Execute("INSERT INTO o_PolisaEndorsmenti (Polisa, Endorsment, RB) VALUES (" + polisa + ", " + c + ", 1)"));

			FormPolisaIzborEndorsmenta forma = new FormPolisaIzborEndorsmenta(polisa.ToString());
			CheckedListBox lista = (CheckedListBox)Clan(forma, "checkedListBox1");
			Assert.True(lista.GetItemChecked(lista.Items.IndexOf("Dijalog C")));
			lista.SetItemChecked(lista.Items.IndexOf("Dijalog C"), false);
			lista.SetItemChecked(lista.Items.IndexOf("Dijalog B"), true);
			lista.SetItemChecked(lista.Items.IndexOf("Dijalog A"), true);
			// C is unchecked, then B and A are checked. The saved rows drop C, and A gets RB 1
			// although B was checked first, so the numbering does not follow the order of
			// checking.
			Potvrdi(forma);

			DataTable redovi = Baza.Upit("SELECT E.Naziv, PE.RB FROM o_Endorsment E, o_PolisaEndorsmenti PE WHERE E.Endorsment = PE.Endorsment AND PE.Polisa = " + polisa + " ORDER BY PE.RB");
			Assert.Equal(2, redovi.Rows.Count);
			Assert.Equal("Dijalog A", redovi.Rows[0]["Naziv"]);
			Assert.Equal(1, Convert.ToInt32(redovi.Rows[0]["RB"]));
			Assert.Equal("Dijalog B", redovi.Rows[1]["Naziv"]);
			Assert.Equal(2, Convert.ToInt32(redovi.Rows[1]["RB"]));
		}
	}
}
