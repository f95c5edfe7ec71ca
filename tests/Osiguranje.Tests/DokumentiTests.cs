using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DBPersistance;
using Xunit;

namespace Osiguranje.Tests
{
	/// <summary>
	/// Documents: a document with items made, listed, edited and cancelled through FormDokument and
	/// FormDokumentEdit; a payment linked to the invoice it closes; the invoice print's choices.
	/// Rows with explicit ids keep to 73000-73999.
	/// </summary>
	public class DokumentiTests
	{
		private const BindingFlags Privatno = BindingFlags.NonPublic | BindingFlags.Instance;

		private static string Jedinstveno(string prefiks)
		{
			return prefiks + "-" + Guid.NewGuid().ToString("N").Substring(0, 8);
		}

		private static T Polje<T>(object o, string ime)
		{
			for(Type t = o.GetType(); ; t = t.BaseType)
				if(t.GetField(ime, Privatno) != null)
					return (T)t.GetField(ime, Privatno).GetValue(o);
		}

		/// <summary>
		/// Calls a private method; a handler (object, EventArgs) is called as a click.
		/// </summary>
		private static object Pozvati(object o, string metod, params object[] argumenti)
		{
			bool klik = argumenti.Length == 0 && metod.Contains("_");
			MethodInfo m = null;
			for(Type t = o.GetType(); m == null; t = t.BaseType)
				m = t.GetMethods(Privatno | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == metod && x.GetParameters().Length == (klik ? 2 : argumenti.Length));
			return m.Invoke(o, klik ? new object[] { null, EventArgs.Empty } : argumenti);
		}

		/// <summary>
		/// Runs otvori; each modal dialog it opens goes to radnja (which should BeginInvoke what opens
		/// another dialog), and message boxes are closed with odgovor. Returns the message texts.
		/// </summary>
		private static List<string> KrozDijaloge(Action otvori, Action<Form> radnja, DialogResult odgovor = DialogResult.OK)
		{
			List<string> poruke = new List<string>();
			bool radi = false;
			Timer tajmer = new Timer();
			tajmer.Interval = 50;
			tajmer.Tick += delegate
			{
				if(radi)
					return;
				radi = true;
				foreach(Form f in Application.OpenForms.Cast<Form>().ToList())
					if(f.Modal && f.Visible)
					{
						if(f.GetType().Name == "MessageBoxForm")
						{
							poruke.Add((string)f.GetType().GetField("msgbox_text", Privatno).GetValue(f));
							f.DialogResult = odgovor;
						}
						else
							radnja(f);
					}
				radi = false;
			};
			tajmer.Start();
			try { otvori(); }
			finally { tajmer.Dispose(); }
			return poruke;
		}

		private static void Izvrsi(params string[] naredbe)
		{
			Baza.Otvori();
			foreach(string sql in naredbe)
				Assert.True(DbSelect.Execute(sql), sql);
		}

		/// <summary>
		/// A buyer, a 20% VAT, and a bank account whose payment instructions the invoice prints.
		/// </summary>
		private static void Osnova()
		{
			Baza.Prava("111110");
			Izvrsi("INSERT IGNORE INTO Partner (Partner, Sifra, Naziv, PIB, Adresa, Grad, DaLiFLice) VALUES (73001, 'D73001', 'Kupac 73001', '100073001', 'Glavna 1', 1, 0)",
				"INSERT IGNORE INTO PorezVrsta (PorezVrsta, Naziv) VALUES (73001, 'PDV 73001')",
				"INSERT IGNORE INTO Porez (Porez, Naziv, PNP, PorezVrsta) VALUES (73001, 'PDV 20%', 20.00, 73001)",
				"INSERT IGNORE INTO o_Banka (Banka, Naziv) VALUES (73001, 'Banka 73001')",
				"INSERT IGNORE INTO o_BankaRacun (BankaRacun, Banka, Valuta, Racun, Instrukcije) VALUES (73001, 73001, 1, '160-73001-11', 'Banka: Banka 73001\\r\\nSWIFT: BNK73001')");
		}

		/// <summary>
		/// Fills the item inputs of the edit form and adds the item (Dodati).
		/// </summary>
		private static void Stavka(FormDokumentEdit edit, string naziv, string osnovica, int porez)
		{
			Polje<TextBox>(edit, "textBox4").Text = naziv;
			Polje<TextBox>(edit, "textBox5").Text = osnovica;
			Assert.True(Polje<Kombo>(edit, "komPorez").Selekcija(porez.ToString()));
			Pozvati(edit, "button3_Click");
		}

		/// <summary>
		/// A domestic invoice of the test buyer with a VAT item and an untaxed one, made in the
		/// edit form as the user does; returns its id.
		/// </summary>
		private static int NovaFaktura(string broj)
		{
			using(FormDokumentEdit edit = new FormDokumentEdit(false, false, 0, DokumentVrstaDEF.dvFaktura, TipObjekta.Dokument, 0))
			{
				edit.Show();
				Polje<TextBox>(edit, "textBox1").Text = broj;
				edit.label57.Tag = 73001;
				edit.label6.Tag = 73001;
				Stavka(edit, "Premija", "1000", 73001);
				// The items grid, empty until now, takes the focus with its first row.
				Polje<DataGrid>(edit, "dataGrid1").Focus();
				Stavka(edit, "Troškovi", "50,5", 1);
				Pozvati(edit, "buttonPotvrda_Click");
				Assert.Equal(DialogResult.OK, edit.DialogResult);
				return Convert.ToInt32(edit.dokument.GetValue("Dokument"));
			}
		}

		private static DataRowView Red(FormDokument forma, string broj)
		{
			return Polje<DataView>(forma, "pogled").Cast<DataRowView>().FirstOrDefault(r => r["Broj"].ToString() == broj);
		}

		/// <summary>
		/// Novo in the document list: the kind, partner and two items are entered, and the saved
		/// invoice shows as a row with its totals and names; the items are in the database.
		/// </summary>
		[Fact]
		public void DokumentSaStavkamaSeUnosiIPrikazuje()
		{
			Baza.Otvori();
			Osnova();
			string broj = Jedinstveno("F");
			using(FormDokument forma = new FormDokument(true, false))
			{
				forma.Show();
				KrozDijaloge(() => Pozvati(forma, "Manipulacija", false, false), f =>
				{
					FormDokumentEdit edit = (FormDokumentEdit)f;
					Assert.True(Polje<Kombo>(edit, "komVrsta").Selekcija("2"));
					Polje<TextBox>(edit, "textBox1").Text = broj;
					edit.label57.Tag = 73001;
					edit.label57.Text = "Kupac 73001";
					Stavka(edit, "Premija", "1000", 73001);
					Stavka(edit, "Troškovi", "50,5", 1);
					Pozvati(edit, "buttonPotvrda_Click");
				});
				DataRowView red = Red(forma, broj);
				Assert.NotNull(red);
				Assert.Equal(1050.5m, Convert.ToDecimal(red["IznosOsnovica"]));
				Assert.Equal(200m, Convert.ToDecimal(red["IznosPDV"]));
				Assert.Equal("Faktura", red["dvNaziv"]);
				Assert.Equal("Kupac 73001", red["paNaziv"]);
				Assert.Equal("Din", red["vNaziv"]);
				DataTable stavke = Baza.Upit("SELECT Naziv, StopaPDV, IznosPDV, Partner FROM o_DokumentStavka WHERE Dokument = " + red["Dokument"] + " ORDER BY Naziv");
				Assert.Equal(new[] { "Premija", "Troškovi" }, stavke.Rows.Cast<DataRow>().Select(s => s["Naziv"].ToString()));
				Assert.Equal(200m, Convert.ToDecimal(stavke.Rows[0]["IznosPDV"]));
				Assert.Equal(73001, Convert.ToInt32(stavke.Rows[1]["Partner"]));
			}
		}

		/// <summary>
		/// The documents of a policy that has none open (an empty list taking the focus); Novo asks
		/// the kind, and the invoice takes the policy, its contractor and currency, and shows.
		/// </summary>
		[Fact]
		public void FakturaPoliseIzPraznogSpiska()
		{
			Baza.Otvori();
			Osnova();
			Izvrsi("INSERT IGNORE INTO o_Polisa (Polisa, Broj, Ugovarac, Valuta, Kurs) VALUES (73001, 'P73001', 73001, 2, 117.5)");
			using(FormDokument forma = new FormDokument(true, false, 73001, TipObjekta.Polisa))
			{
				forma.Show();
				Assert.Equal(0, Polje<DataView>(forma, "pogled").Count);
				// The document right gives Izmena back only where there is a row.
				Assert.False(Polje<ToolBarButton>(forma, "toolBarButton3").Enabled);
				KrozDijaloge(() => Pozvati(forma, "Manipulacija", false, false), f =>
				{
					if(f is FormDokumentiIzbor)
					{
						CheckedListBox vrste = Polje<CheckedListBox>(f, "checkedListBox1");
						vrste.SetItemChecked(vrste.FindStringExact("Faktura"), true);
						Pozvati(f, "buttonPotvrda_Click");
					}
					else
					{
						Stavka((FormDokumentEdit)f, "Premija", "100", 1);
						Pozvati(f, "buttonPotvrda_Click");
					}
				});
				DataRowView red = Polje<DataView>(forma, "pogled").Cast<DataRowView>().Single();
				Assert.Equal("P73001", red["poBroj"]);
				Assert.Equal("Kupac 73001", red["paNaziv"]);
				Assert.Equal("EUR", red["vNaziv"]);
				Assert.Equal(117.5m, Convert.ToDecimal(Baza.Vrednost("SELECT Kurs FROM o_Dokument WHERE Dokument = " + red["Dokument"])));
			}
		}

		/// <summary>
		/// Izmena keeps the keys of the items that stay (links point at them), and removes the one
		/// taken out; the header totals follow the items.
		/// </summary>
		[Fact]
		public void IzmenaZadrzavaStavkeKojeOstaju()
		{
			Baza.Otvori();
			Osnova();
			int id = NovaFaktura(Jedinstveno("F"));
			object prva = Baza.Vrednost("SELECT MIN(DokumentStavka) FROM o_DokumentStavka WHERE Dokument = " + id);
			using(FormDokumentEdit edit = new FormDokumentEdit(true, false, id, DokumentVrstaDEF.dvNeodredjena, TipObjekta.Dokument, 0))
			{
				edit.Show();
				DataGrid grid = Polje<DataGrid>(edit, "dataGrid1");
				BindingManagerBase stavke = edit.BindingContext[grid.DataSource, grid.DataMember];
				stavke.Position = 1;
				Pozvati(edit, "button5_Click");
				stavke.Position = 0;
				Pozvati(edit, "dataGrid1_CurrentCellChanged");
				Polje<TextBox>(edit, "textBox5").Text = "2000";
				Pozvati(edit, "button4_Click");
				Pozvati(edit, "buttonPotvrda_Click");
				Assert.Equal(DialogResult.OK, edit.DialogResult);
			}
			DataTable stavkeBaza = Baza.Upit("SELECT DokumentStavka, IznosPDV FROM o_DokumentStavka WHERE Dokument = " + id);
			Assert.Single(stavkeBaza.Rows);
			Assert.Equal(prva, stavkeBaza.Rows[0]["DokumentStavka"]);
			Assert.Equal(400m, Convert.ToDecimal(stavkeBaza.Rows[0]["IznosPDV"]));
			Assert.Equal(2000m, Convert.ToDecimal(Baza.Vrednost("SELECT IznosOsnovica FROM o_Dokument WHERE Dokument = " + id)));
		}

		/// <summary>
		/// Storniranje in the list flags the document and its index row cancelled, and the row
		/// leaves the list of valid documents.
		/// </summary>
		[Fact]
		public void StorniranjeSklanjaDokument()
		{
			Baza.Otvori();
			Osnova();
			string broj = Jedinstveno("F");
			int id = NovaFaktura(broj);
			using(FormDokument forma = new FormDokument(true, false))
			{
				forma.Show();
				Selekcija.DataGrid(Polje<DataGrid>(forma, "dataGrid1"), Red(forma, broj), "Dokument");
				Baza.Poruke(() => Pozvati(forma, "Status"), DialogResult.Yes);
				Assert.Null(Red(forma, broj));
			}
			Assert.Equal("1", Baza.Vrednost("SELECT Storniran FROM o_Dokument WHERE Dokument = " + id).ToString());
			Assert.Equal("1", Baza.Vrednost("SELECT Stornirano FROM f_DokumentSpolja WHERE IDDokumenta = " + id).ToString());
		}

		/// <summary>
		/// Brisanje asks first: a No leaves the document with its instalments, a Yes deletes both.
		/// </summary>
		[Fact]
		public void BrisanjeBriseDokumentSRatamaTekPoslePotvrde()
		{
			Baza.Otvori();
			Osnova();
			string broj = Jedinstveno("F");
			int id = NovaFaktura(broj);
			Izvrsi("INSERT INTO O_DOSPECERATE (DOKUMENT, RBROJRATA, OSNOVICA) VALUES (" + id + ", 1, 500), (" + id + ", 2, 500)");
			string rate = "SELECT COUNT(*) FROM O_DOSPECERATE WHERE DOKUMENT = " + id;
			using(FormDokument forma = new FormDokument(true, false))
			{
				forma.Show();
				Selekcija.DataGrid(Polje<DataGrid>(forma, "dataGrid1"), Red(forma, broj), "Dokument");
				Baza.Poruke(() => Pozvati(forma, "Brisanje"), DialogResult.No);
				Assert.Equal(2L, Baza.Vrednost(rate));
				Baza.Poruke(() => Pozvati(forma, "Brisanje"), DialogResult.Yes);
				Assert.Null(Red(forma, broj));
			}
			Assert.Equal(0L, Baza.Vrednost(rate));
			Assert.Equal(0L, Baza.Vrednost("SELECT COUNT(*) FROM o_Dokument WHERE Dokument = " + id));
		}

		/// <summary>
		/// The payment of a statement is linked, from the open-items card, to the invoice it pays:
		/// the link and the item's Uplata are saved, and the invoice is no longer open.
		/// </summary>
		[Fact]
		public void UplataZatvaraFakturu()
		{
			Baza.Otvori();
			Osnova();
			string brojFakture = Jedinstveno("F");
			int faktura = NovaFaktura(brojFakture);
			int izvod;
			using(FormDokumentEdit edit = new FormDokumentEdit(false, false, 0, DokumentVrstaDEF.dvIzvod, TipObjekta.Dokument, 0))
			{
				edit.Show();
				edit.label57.Tag = 73001;
				Stavka(edit, "Uplata kupca", "1250,5", 1);
				Pozvati(edit, "buttonPotvrda_Click");
				izvod = Convert.ToInt32(edit.dokument.GetValue("Dokument"));
			}
			int korak = 0;
			using(FormKarticaOtvorenihStavki kartica = new FormKarticaOtvorenihStavki(true))
			{
				kartica.Show();
				DataRowView red = Polje<DataView>(kartica, "pogled").Cast<DataRowView>().First(r => (int)r["Dokument"] == izvod);
				Selekcija.DataGrid(Polje<DataGrid>(kartica, "dataGrid1"), red, "Dokument");
				KrozDijaloge(() => Pozvati(kartica, "Manipulacija", true, false), f =>
				{
					if(f is FormOtvorenaStavkaEdit && korak == 0)
					{
						korak = 1;
						f.BeginInvoke((Action)(() => Pozvati(f, "button9_Click")));
					}
					else if(f is FormOtvorenaStavkaStavkaEdit && korak == 1)
					{
						korak = 2;
						Polje<CheckBox>(f, "checkBox1").Checked = true;
						Pozvati(f, "IzborDokumenta", (object)faktura, (object)brojFakture);
						Assert.Equal("1.250,50", Polje<TextBox>(f, "textBox1").Text);
						Pozvati(f, "button2_Click");
						Pozvati(f, "buttonPotvrda_Click");
					}
					else if(f is FormOtvorenaStavkaEdit && korak == 2)
					{
						korak = 3;
						Pozvati(f, "buttonPotvrda_Click");
					}
				});
				Assert.Equal(3, korak);
				Assert.Equal(0m, Convert.ToDecimal(red["Otvoreno"]));
			}
			DataTable veza = Baza.Upit("SELECT DSV.Iznos, DS.Uplata FROM o_DokumentStavkaVeza DSV, o_DokumentStavka DS " +
				"WHERE DSV.DokumentStavka = DS.DokumentStavka AND DS.Dokument = " + izvod + " AND DSV.Dokument = " + faktura);
			Assert.Single(veza.Rows);
			Assert.Equal(1250.5m, Convert.ToDecimal(veza.Rows[0]["Iznos"]));
			Assert.Equal("1", veza.Rows[0]["Uplata"].ToString());
			using(FormKarticaOtvorenihStavki kartica = new FormKarticaOtvorenihStavki(true))
				Assert.Equal(0m, Convert.ToDecimal(Polje<DataView>(kartica, "pogled").Cast<DataRowView>().First(r => (int)r["Dokument"] == faktura)["Otvoreno"]));
		}

		/// <summary>
		/// Štampa in the document list, the print method confirmed as chosen: the invoice is
		/// written with its amount in words, a credit note on its template, and a kind that is
		/// not fixed, just added in the list, on the template of the method chosen.
		/// </summary>
		[Fact]
		public void StampaPiseIzvestajPoVrstiINacinu()
		{
			Baza.Otvori();
			Osnova();
			Izvrsi("INSERT IGNORE INTO f_DokumentVrsta (DokumentVrsta, Naziv, Prefiks, Zakucano, Izvod) VALUES (73001, 'Posredovanje 73001', 'P73001', 0, 0)");
			string faktura = Jedinstveno("F");
			NovaFaktura(faktura);
			string odobrenje = Jedinstveno("KO"), posredovanje = Jedinstveno("P");
			using(FormDokumentEdit edit = new FormDokumentEdit(false, false, 0, DokumentVrstaDEF.dvKnjiznoOdobrenje, TipObjekta.Dokument, 0))
			{
				edit.Show();
				Polje<TextBox>(edit, "textBox1").Text = odobrenje;
				edit.label57.Tag = 73001;
				Stavka(edit, "Usluga", "300", 73001);
				Pozvati(edit, "buttonPotvrda_Click");
			}
			using(FormDokument forma = new FormDokument(true, false))
			{
				forma.Show();
				// The brokerage document is added in the open list, and printed from its new row.
				KrozDijaloge(() => Pozvati(forma, "Manipulacija", false, false), f =>
				{
					Assert.True(Polje<Kombo>(f, "komVrsta").Selekcija("73001"));
					Polje<TextBox>(f, "textBox1").Text = posredovanje;
					((FormDokumentEdit)f).label57.Tag = 73001;
					Stavka((FormDokumentEdit)f, "Usluga", "300", 73001);
					Stavka((FormDokumentEdit)f, "Usluga 2", "200", 73001);
					Pozvati(f, "buttonPotvrda_Click");
				});
				// The newest report written: its name and text.
				Func<string, string, string[]> stampa = (broj, nacin) =>
				{
					Selekcija.DataGrid(Polje<DataGrid>(forma, "dataGrid1"), Red(forma, broj), "Dokument");
					Assert.Empty(KrozDijaloge(() => Pozvati(forma, "Stampa"), f =>
					{
						Polje<RadioButton>(f, nacin).Checked = true;
						Pozvati(f, "buttonPotvrda_Click");
					}));
					System.IO.FileInfo izvestaj = new System.IO.DirectoryInfo("izvestaji").GetFiles().OrderBy(f => f.LastWriteTimeUtc).Last();
					return new[] { izvestaj.Name, System.IO.File.ReadAllText(izvestaj.FullName) };
				};
				string[] izlaz = stampa(faktura, "radioButton1");
				Assert.Equal("FakturaImaInstr.xml", izlaz[0]);
				Assert.Contains(Format.CurrencyAsText(1250.5, false), izlaz[1]);
				Assert.Equal("KnjiznoOdobrenje.xml", stampa(odobrenje, "radioButton1")[0]);
				izlaz = stampa(posredovanje, "radioButton3");
				Assert.Equal("FakturaPosredovanjeZastupanje.xml", izlaz[0]);
				Assert.Contains(posredovanje, izlaz[1]);
				// In words, the document's total with tax, not its first item's.
				Assert.Contains(Format.CurrencyAsText(600, false), izlaz[1]);
				// In a foreign currency the total is at the document's rate, as its items are.
				Izvrsi("UPDATE o_Dokument SET Kurs = 117.5 WHERE Broj = '" + posredovanje + "'");
				Assert.Contains(Format.CurrencyAsText(70500, false), stampa(posredovanje, "radioButton3")[1]);
			}
		}

		/// <summary>
		/// The invoice template: a domestic invoice with the account's instructions, with a
		/// currency clause, and a foreign one with or without its dinar value; the amount in words
		/// is of the document's total.
		/// </summary>
		[Fact]
		public void FakturaBiraSablonPoValutiKlauzuliIInstrukcijama()
		{
			Baza.Otvori();
			Osnova();
			string broj = Jedinstveno("F");
			int id = NovaFaktura(broj);
			using(FormDokument forma = new FormDokument(true, false))
			{
				DataSet podaci = null;
				Func<DialogResult, bool, string> sablon = (odgovor, ino) =>
				{
					DataRowView red = Red(forma, broj);
					XsltReport report = new XsltReport();
					string ime = null;
					podaci = new DataSet("Rezultat");
					Baza.Poruke(() => ime = (string)Pozvati(forma, "PripremaStampeFakture", red, podaci, report), odgovor);
					Assert.Equal(Format.CurrencyAsText(1250.5, ino), Polje<Hashtable>(report, "parametri")["IznosSlovima"]);
					return ime;
				};
				Assert.Equal("FakturaImaInstr", sablon(DialogResult.OK, false));
				// The last line of the instructions has no line break after it.
				Assert.Equal("BNK73001", podaci.Tables["Instrukcije"].Rows[1]["DesnoInstr"]);
				Izvrsi("UPDATE o_Dokument SET DeviznaKlauzula = 2, KursDevKlauzula = 2, BankaRacun = NULL WHERE Dokument = " + id);
				Assert.Equal("FakturaDK", sablon(DialogResult.OK, false));
				Izvrsi("UPDATE o_Dokument SET Valuta = 2, Kurs = 117.5 WHERE Dokument = " + id);
				Assert.Equal("InoFaktura", sablon(DialogResult.No, true));
				Assert.Equal("InoFakturaDin", sablon(DialogResult.Yes, true));
			}
		}
	}
}
