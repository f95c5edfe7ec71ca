using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DBPersistance;
using Xunit;

namespace Osiguranje.Tests
{
	/// <summary>
	/// Claims: FormSteta, FormStetaRezervacija and their dialogs, driven through their own
	/// toolbars and handlers; rows 75001-75099 are this file's.
	/// </summary>
	public class SteteTests
	{
		private const BindingFlags Sve = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

		private static object Polje(object o, string ime)
		{
			return o.GetType().GetField(ime, Sve).GetValue(o);
		}

		private static void Pozvati(object o, string metod, params object[] argumenti)
		{
			Type t = o.GetType();
			while(t.GetMethod(metod, Sve) == null)
				t = t.BaseType;
			t.GetMethod(metod, Sve).Invoke(o, argumenti);
		}

		private static void Klik(object forma, string dugme)
		{
			Pozvati(forma, "button" + dugme + "_Click", null, EventArgs.Empty);
		}

		/// <summary>
		/// A toolbar button of the form, as the user clicks it.
		/// </summary>
		private static void Alat(Form forma, string traka, string dugme)
		{
			Pozvati(forma, traka + "_ButtonClick", null, new ToolBarButtonClickEventArgs((ToolBarButton)Polje(forma, dugme)));
		}

		/// <summary>
		/// Runs otvori; each dialog it opens gets radnja once shown (and is then left, if still
		/// open); message boxes are answered with odgovor and their texts returned.
		/// </summary>
		private static List<string> Dijalozi(Action otvori, Action<Form> radnja, DialogResult odgovor = DialogResult.Yes)
		{
			List<string> poruke = new List<string>();
			List<Form> vidjeni = new List<Form>();
			Timer tajmer = new Timer();
			tajmer.Interval = 50;
			tajmer.Tick += delegate
			{
				List<Form> otvorene = new List<Form>();
				foreach(Form f in Application.OpenForms)
					otvorene.Add(f);
				foreach(Form f in otvorene)
					if(f.Modal && f.Visible && !vidjeni.Contains(f))
					{
						vidjeni.Add(f);
						if(f.GetType().Name == "MessageBoxForm")
						{
							poruke.Add((string)f.GetType().GetField("msgbox_text", Sve).GetValue(f));
							f.DialogResult = odgovor;
							continue;
						}
						// Run from the dialog's own loop, not inside the tick, so that its message
						// boxes meet the next ticks.
						Form dijalog = f;
						f.BeginInvoke(new Action(() =>
						{
							radnja(dijalog);
							if(dijalog.Visible && dijalog.DialogResult == DialogResult.None)
								dijalog.DialogResult = DialogResult.Cancel;
						}));
					}
			};
			tajmer.Start();
			try { otvori(); }
			finally
			{
				tajmer.Stop();
				tajmer.Dispose();
				// The forms' code leaves its dialogs undisposed, which can crash the exit.
				foreach(Form f in vidjeni)
					f.Dispose();
			}
			return poruke;
		}

		/// <summary>
		/// A tariff (claim mark IM) under a parent type, a policy of its user with an insured, two
		/// causes and a condition.
		/// </summary>
		private static void Podaci()
		{
			Baza.Otvori();
			Baza.Prava("111110");
			foreach(string sql in new string[] {
				"INSERT IGNORE INTO o_Osiguranje (Osiguranje, Nad_Osiguranje, SifraNBS, Naziv, OznakaStete) VALUES (75001, NULL, '75', 'Imovina 75', 'IV'), (75002, 75001, '7501', 'Požar 75', 'IM')",
				"INSERT IGNORE INTO Partner (Partner, Grad, Sifra, Naziv, Adresa, DaLiFLice) VALUES (75001, 1, 'P75001', 'Ugovarač Štete', 'Požarna 1', 0), (75002, 1, 'P75002', 'Oštećeni Komšija', 'Susedna 2', 1)",
				"INSERT IGNORE INTO o_Polisa (Polisa, Broj, Ugovarac, Osiguranje, Valuta, UkupnaSumaOsiguranja, DatumPocetka, DatumZavrsetka) VALUES (75001, 'ST-75001', 75001, 75002, 1, 10000, '2024-01-01', '2024-12-31')",
				"INSERT IGNORE INTO o_Osiguranici (Polisa, Partner) VALUES (75001, 75001)",
				"INSERT IGNORE INTO o_UzrokStete (UzrokStete, Naziv) VALUES (75001, 'Požar 75'), (75002, 'Poplava 75')",
				"INSERT IGNORE INTO o_UslovOsiguranja (UslovOsiguranja, Osiguranje, Tekst) VALUES (75001, 75002, 'Uslovi za požar 75')" })
				Assert.True(DbSelect.Execute(sql), sql);
		}

		/// <summary>
		/// A claim of the test policy, number broj / 2024, reported on 1.3.2024.
		/// </summary>
		private static int Steta(int broj)
		{
			Podaci();
			Assert.True(DbSelect.Execute("INSERT INTO o_Steta (Osiguranje, Polisa, Partner, Status, Broj, Godina, DatumPrijave, DatumStete, Iznos, Valuta, Kurs, Reaktiviran, Arhiviran, Storniran) " +
				"VALUES (75002, 75001, 75001, 1, " + broj + ", 2024, '2024-03-01', '2024-02-28', 5000, 1, 1, 0, 0, 0)"));
			return Convert.ToInt32(Baza.Vrednost("SELECT MAX(Steta) FROM o_Steta"));
		}

		private static DataRowView Red(DataView pogled, string kolona, object vrednost)
		{
			foreach(DataRowView red in pogled)
				if(red[kolona].ToString() == vrednost.ToString())
					return red;
			return null;
		}

		private static string Izvestaj(string ime)
		{
			return File.ReadAllText(Path.Combine("izvestaji", ime + ".xml"));
		}

		/// <summary>
		/// Novo: a claim on the policy takes the policy's user and tariff (mark IM), its causes and
		/// the Redovna history row; Izmena to Prigovor and back adds and renews history rows; Status
		/// archives it out of the list.
		/// </summary>
		[Fact]
		public void StetaSeUnosiMenjaStatusIArhivira()
		{
			Podaci();
			using(FormSteta forma = new FormSteta(true, false))
			{
				forma.Show();
				Dijalozi(() => Alat(forma, "toolBar1", "toolBarButton1"), f =>
				{
					FormStetaEdit e = (FormStetaEdit)f;
					((Kombo)Polje(e, "komPolisa")).Selekcija("75001");
					((TextBox)Polje(e, "txtBroj")).Text = "7";
					CheckedListBox uzroci = (CheckedListBox)Polje(e, "checkedListBox1");
					uzroci.SetItemChecked(uzroci.Items.IndexOf("Poplava 75"), true);
					Klik(e, "Potvrda");
				});
				DataRowView red = Red(forma.pogled, "Broj", "IM 7 / " + DateTime.Today.Year);
				Assert.Equal("Ugovarač Štete", red["paNaziv"]);
				int id = Convert.ToInt32(red["Steta"]);
				Assert.Equal("75002", Baza.Vrednost("SELECT GROUP_CONCAT(UzrokStete) FROM o_StetaUzroci WHERE Steta = " + id).ToString());
				// Dokumenta opens the claim's documents.
				bool dokumenta = false;
				Dijalozi(() => Alat(forma, "toolBar1", "toolBarButton16"), f => dokumenta = f is FormDokument);
				Assert.True(dokumenta);

				Action status = () => Dijalozi(() => Alat(forma, "toolBar1", "toolBarButton3"), f =>
				{
					Kombo k = (Kombo)Polje(f, "komStatus");
					k.Selekcija(k.Sifra() == "1" ? "2" : "1");
					Klik(f, "Potvrda");
				});
				status();
				Assert.Equal("Prigovor", red["ssNaziv"]);
				Assert.True(DbSelect.Execute("UPDATE o_IstorijaStatusa SET Datum = '2020-01-01' WHERE Steta = " + id));
				status();
				Assert.Equal("1:" + DateTime.Today.ToString("yyyy-MM-dd") + ",2:2020-01-01",
					Baza.Vrednost("SELECT GROUP_CONCAT(Status, ':', Datum ORDER BY Status) FROM o_IstorijaStatusa WHERE Steta = " + id).ToString());

				Dijalozi(() => Alat(forma, "toolBar1", "toolBarButton4"), f =>
				{
					((CheckBox)Polje(f, "checkBoxArhiva")).Checked = true;
					Klik(f, "Potvrda");
				});
				Assert.Null(Red(forma.pogled, "Steta", id));
				Assert.Equal("1", Baza.Vrednost("SELECT Arhiviran FROM o_Steta WHERE Steta = " + id).ToString());

				// A filter that leaves no claim: the claims right enables nothing that needs a row.
				forma.GetType().GetField("filter", Sve).SetValue(forma, "Steta = 0");
				((ToolBarButton)Polje(forma, "toolBarButton9")).Pushed = true;
				Pozvati(forma, "SetovanjeFiltera");
				Assert.False(((ToolBarButton)Polje(forma, "toolBarButton3")).Enabled);
			}
		}

		/// <summary>
		/// Settlements are numbered per claim, and a claim's other settlements are what
		/// SumaLikvidacija adds up.
		/// </summary>
		[Fact]
		public void LikvidacijeSeBrojePoStetiISumiraju()
		{
			int prva = Steta(21), druga = Steta(22);
			Likvidacija l = new Likvidacija();
			l.SetValue("Likvidacija", 0);
			l.SetValue("Steta", prva);
			l.AutoSifra();
			Assert.Equal(1L, l.GetValue("Broj"));
			Assert.Equal(0, l.SumaLikvidacija());
			Assert.True(l.Save(true));
			Assert.True(DbSelect.Execute("INSERT INTO o_Obracun (Likvidacija, ObrIsplata) VALUES (" + l.GetValue("Likvidacija") + ", 100.25), (" + l.GetValue("Likvidacija") + ", 50)"));

			Likvidacija n = new Likvidacija();
			n.SetValue("Likvidacija", 0);
			n.SetValue("Steta", prva);
			n.AutoSifra();
			Assert.Equal(2L, n.GetValue("Broj"));
			Assert.Equal(150.25, n.SumaLikvidacija());
			l.SetValue("Steta", druga);
			l.AutoSifra();
			Assert.Equal(1L, l.GetValue("Broj"));
		}

		/// <summary>
		/// A settlement through the claims form: one line of 1.500,00 less a franchise of 265,50
		/// pays 1.234,50; a second one past the sum insured is saved only when confirmed, and the
		/// decision prints the payout in words.
		/// </summary>
		[Fact]
		public void LikvidacijaSeObracunavaIStampa()
		{
			int id = Steta(31);
			using(FormSteta forma = new FormSteta(true, false))
			{
				forma.Show();
				Selekcija.DataGrid(forma.dataGrid1, Red(forma.pogled, "Steta", id), "Steta");
				Pozvati(forma, "dataGrid1_CurrentCellChanged", null, EventArgs.Empty);
				int kolona = -1;
				Func<double, DialogResult, List<string>> likvidirati = (iznos, odgovor) => Dijalozi(() => Alat(forma, "toolBar2", "toolBarButton17"), f =>
				{
					Klik(f, "Dodaj");
					// The amounts of the added line are typed into its cells.
					DataGrid mreza = (DataGrid)Polje(f, "dataGrid1");
					mreza.CurrentCell = new DataGridCell(0, 3);
					kolona = mreza.CurrentCell.ColumnNumber;
					DataRow r = ((DataTable)Polje(f, "obracuni")).Rows[0];
					r["ObrIznos"] = iznos;
					r["ObrFransiza"] = 265.5;
					CheckedListBox uslovi = (CheckedListBox)Polje(f, "checkedListBox1");
					uslovi.SetItemChecked(uslovi.Items.IndexOf("Uslovi za požar 75"), true);
					Klik(f, "Potvrda");
				}, odgovor);
				Assert.Empty(likvidirati(1500, DialogResult.Yes));
				Assert.Equal(3, kolona);
				Assert.Single(forma.pogObracuni);
				Assert.Equal(1234.5, Convert.ToDouble(forma.pogObracuni[0]["Iznos"]));
				Assert.Equal(1L, Convert.ToInt64(forma.pogObracuni[0]["Broj"]));
				Assert.Single(likvidirati(10000, DialogResult.No));
				Assert.Single(forma.pogObracuni);
				Assert.Single(likvidirati(10000, DialogResult.Yes));
				Assert.Equal(2, forma.pogObracuni.Count);

				Selekcija.DataGrid(forma.dataGrid2, forma.pogObracuni[0], "Likvidacija");
				Alat(forma, "toolBar2", "toolBarButton30");
				string odluka = Izvestaj("LikvidacijaStete");
				Assert.Contains("jednahiljadadvestatridesetčetiri i 50/100", odluka);
				Assert.Contains("Uslovi za požar 75", odluka);
				Assert.Contains("PIB: ", odluka);

				// Zapamti kao dokument: the calculation kept under a proposed mark, once per settlement.
				Func<List<string>> zapamtiti = () => Dijalozi(() => Alat(forma, "toolBar2", "toolBarButton21"), f => Klik(f, "Potvrda"));
				Assert.Empty(zapamtiti());
				Assert.StartsWith("ONS", Baza.Vrednost("SELECT OZNAKA FROM O_OBRSTETADOK WHERE STETA = " + id).ToString());
				Assert.Single(zapamtiti());
			}
		}

		/// <summary>
		/// The claim report, and the claims book of 2024 for the tariff, printed and on screen
		/// (the preview reopens the choice, which is then left).
		/// </summary>
		[Fact]
		public void PrijavaIKnjigaSteta()
		{
			int id = Steta(41);
			Assert.True(DbSelect.Execute("INSERT INTO o_StetaUzroci (Steta, UzrokStete) VALUES (" + id + ", 75001), (" + id + ", 75002)"));
			// One settlement paying two equal amounts.
			Assert.True(DbSelect.Execute("INSERT INTO o_Likvidacija (Steta, Broj, Datum) VALUES (" + id + ", 1, '2024-04-01')"));
			Assert.True(DbSelect.Execute("INSERT INTO o_Obracun (Likvidacija, ObrIsplata, Kurs) VALUES (LAST_INSERT_ID(), 100, 1), (LAST_INSERT_ID(), 100, 1)"));
			using(FormSteta forma = new FormSteta(true, false))
			{
				forma.Show();
				Selekcija.DataGrid(forma.dataGrid1, Red(forma.pogled, "Steta", id), "Steta");
				Alat(forma, "toolBar1", "toolBarButton15");
				Assert.Contains("IM 41 / 2024", Izvestaj("PrijavaStete"));

				int otvaranja = 0;
				string tarifa = "75002";
				DataTable pregled = null;
				Action<string> knjiga = dugme => Dijalozi(() => Alat(forma, "toolBar1", "toolBarButton14"), f =>
				{
					if(f is FormKnjigaStetaPregled)
						pregled = ((FormKnjigaStetaPregled)f).podaciZaPregled;
					else if(otvaranja++ < 2)
					{
						FormKnjigaSteta k = (FormKnjigaSteta)f;
						k.numericUpDown1.Value = 2024;
						if(tarifa != null)
							((Kombo)Polje(k, "komTarifa")).Selekcija(tarifa);
						Klik(k, dugme);
					}
				});
				knjiga("Stampa");
				Assert.Contains("IM 41 / 2024", Izvestaj("KnjigaSteta"));
				knjiga("Pregled");
				Assert.Equal(3, otvaranja);
				Assert.Equal(200.0, Convert.ToDouble(Red(pregled.DefaultView, "BrojStete", "IM 41 / 2024")["Iznos"]));
				Assert.NotNull(Red(pregled.DefaultView, "SifraNBS", "SVE"));
				// Every tariff: the same claim, its two equal payouts both counted.
				otvaranja = 1;
				tarifa = null;
				knjiga("Pregled");
				Assert.Equal(200.0, Convert.ToDouble(Red(pregled.DefaultView, "BrojStete", "IM 41 / 2024")["Iznos"]));
			}
		}

		/// <summary>
		/// A reserve for a claim: its item carries the claim, the policy and the tariff's parent
		/// type; it prints as reserve and recap, and Storniranje takes it out of the list.
		/// </summary>
		[Fact]
		public void RezervacijaSeUnosiStampaIStornira()
		{
			int id = Steta(51);
			using(FormStetaRezervacija forma = new FormStetaRezervacija(true, false))
			{
				forma.Show();
				Dijalozi(() => Alat(forma, "toolBar1", "toolBarButton1"), f =>
				{
					((Kombo)Polje(f, "komSteta")).Selekcija(id.ToString());
					((TextBox)Polje(f, "txtIznos")).Text = "1000";
					Klik(f, "Dodaj");
					((Kombo)Polje(f, "komSteta")).Selekcija(id.ToString());
					((CheckBox)Polje(f, "chkMaterijalna")).Checked = false;
					((TextBox)Polje(f, "txtIznos")).Text = "250,5";
					Klik(f, "Dodaj");
					Klik(f, "Potvrda");
				});
				DataView pogled = (DataView)Polje(forma, "pogled");
				int dokument = Convert.ToInt32(Baza.Vrednost("SELECT MAX(Dokument) FROM o_Dokument WHERE DokumentVrsta = 23"));
				DataRowView red = Red(pogled, "Dokument", dokument);
				Assert.Equal(1250.5, Convert.ToDouble(red["IznosOsnovica"]));
				Assert.Equal(id + ",75001,75001", Baza.Vrednost("SELECT CONCAT_WS(',', MIN(Steta), MIN(Polisa), MIN(Osiguranje)) FROM o_DokumentStavka WHERE Dokument = " + dokument).ToString());

				Selekcija.DataGrid((DataGrid)Polje(forma, "dataGrid1"), red, "Dokument");
				// A co-insurer with 10% and a reinsurer: the reserve still counts each item once.
				Assert.True(DbSelect.Execute("INSERT INTO o_Osiguravac (Osiguravac, Polisa, TehnickaPremijaProc, Reosiguranje) VALUES (75001, 75001, 10, 0), (75002, 75001, 20, 1)"));
				try
				{
					Alat(forma, "toolBar1", "toolBarButton14");
					Assert.Contains("IM 51 / 2024", Izvestaj("Rezervacija"));
					Alat(forma, "toolBar1", "toolBarButton15");
					Assert.Contains("250,50", Izvestaj("Rekapitulacija"));
					Assert.Contains("25,05", Izvestaj("Rekapitulacija"));
				}
				finally { DbSelect.Execute("DELETE FROM o_Osiguravac WHERE Polisa = 75001"); }

				Assert.Single(Dijalozi(() => Alat(forma, "toolBar1", "toolBarButton4"), f => { }));
				Assert.Null(Red(pogled, "Dokument", dokument));
			}
		}
	}
}
