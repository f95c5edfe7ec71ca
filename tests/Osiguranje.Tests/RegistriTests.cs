using System;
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
	/// Registers: a row added through the register's edit dialog shows in its browse form;
	/// selection, refused delete and preselection where the callers rely on them.
	/// </summary>
	public class RegistriTests
	{
		private const BindingFlags Privatno = BindingFlags.NonPublic | BindingFlags.Instance;

		private static string Jedinstveno(string prefiks)
		{
			return prefiks + " " + Guid.NewGuid().ToString("N").Substring(0, 8);
		}

		private static object Pozvati(object o, Type tip, string metod, params object[] argumenti)
		{
			return tip.GetMethod(metod, Privatno).Invoke(o, argumenti);
		}

		/// <summary>
		/// Types the texts into the dialog's fields (name, text pairs) and confirms with Potvrda.
		/// </summary>
		private static void Potvrditi(FormSifarnikEdit edit, params string[] poljaTekstovi)
		{
			for(int i = 0; i < poljaTekstovi.Length; i += 2)
				edit.Controls[poljaTekstovi[i]].Text = poljaTekstovi[i + 1];
			Pozvati(edit, typeof(FormSifarnikEdit), "buttonPotvrda_Click", null, EventArgs.Empty);
			Assert.Equal(DialogResult.OK, edit.DialogResult);
		}

		/// <summary>
		/// The row of the browse form's view whose column has the value, or null.
		/// </summary>
		private static DataRowView Red(FormSifarnik forma, string kolona, object vrednost)
		{
			DataView pogled = (DataView)typeof(FormSifarnik).GetField("pogled", Privatno).GetValue(forma);
			foreach(DataRowView red in pogled)
				if(red[kolona].ToString() == vrednost.ToString())
					return red;
			return null;
		}

		[Fact]
		public void DelatnostSeUnosiIPrikazuje()
		{
			Baza.Otvori();
			Baza.Prava("111110");
			string naziv = Jedinstveno("Delatnost");
			using(FormDelatnostEdit edit = new FormDelatnostEdit(false, false, 0))
				Potvrditi(edit, "Naziv", naziv, "Opis", "Trgovina na malo");
			using(FormDelatnost forma = new FormDelatnost(true, false))
				Assert.Equal("Trgovina na malo", Red(forma, "Naziv", naziv)["Opis"]);
		}
		private static void Izvrsi(params string[] naredbe)
		{
			Baza.Otvori();
			foreach(string sql in naredbe)
				Assert.True(DbSelect.Execute(sql), sql);
		}

		private static void Izabrati(FormSifarnikEdit edit, string polje, object sifra)
		{
			Assert.True(((Kombo)edit.Controls[polje].Tag).Selekcija(sifra.ToString()));
		}

		/// <summary>
		/// Runs otvori, which opens an edit dialog modally; once it shows, types the texts into its
		/// fields and confirms with Potvrda (a dialog that stays open is then left with Izlaz).
		/// </summary>
		private static void KrozDijalog(Action otvori, params string[] poljaTekstovi)
		{
			Timer tajmer = new Timer();
			tajmer.Interval = 50;
			tajmer.Tick += delegate
			{
				foreach(Form f in Application.OpenForms)
					if(f is FormSifarnikEdit && f.Visible)
					{
						tajmer.Stop();
						for(int i = 0; i < poljaTekstovi.Length; i += 2)
							f.Controls[poljaTekstovi[i]].Text = poljaTekstovi[i + 1];
						Pozvati(f, typeof(FormSifarnikEdit), "buttonPotvrda_Click", null, EventArgs.Empty);
						if(f.DialogResult != DialogResult.OK)
							f.DialogResult = DialogResult.Cancel;
						return;
					}
			};
			tajmer.Start();
			try { otvori(); }
			finally { tajmer.Dispose(); }
		}

		/// <summary>
		/// Novo in the browse form: the new partner gets the next code and shows, with the default
		/// place's name, as the current row; Izbor returns it, and Brisanje is refused while an offer uses it.
		/// </summary>
		[Fact]
		public void PartnerSeUnosiBiraIUUpotrebiNeBrise()
		{
			Baza.Otvori();
			Baza.Prava("111110");
			string naziv = Jedinstveno("Partner");
			string sifra = Partner.AutoSifra();
			using(FormPartner forma = new FormPartner(true, true))
			{
				forma.Show();
				KrozDijalog(() => Pozvati(forma, typeof(FormSifarnik), "Manipulacija", false, false), "Naziv", naziv, "Adresa", "Glavna 1");
				DataRowView red = Red(forma, "Naziv", naziv);
				Assert.Equal(sifra, red["Sifra"]);
				Assert.Equal(Baza.Vrednost("SELECT Naziv FROM Grad WHERE Grad = " + Grad.Podrazumevano()), red["Grad"]);
				Assert.Equal("Ne", red["PovezanoLice"]);

				Pozvati(forma, typeof(FormSifarnik), "Izbor");
				Assert.Equal(DialogResult.OK, forma.DialogResult);
				Assert.Equal(red["Partner"], forma.rezultat["Partner"]);
				Assert.Equal(naziv, forma.rezultat["Naziv"]);

				Izvrsi("INSERT INTO o_Ponuda (Partner, Broj, Godina) VALUES (" + red["Partner"] + ", 1, '00')");
				List<string> poruke = Baza.Poruke(() => Pozvati(forma, typeof(FormSifarnik), "Brisanje"), DialogResult.Yes);
				Assert.Contains(poruke, p => p.Contains("Podatak je u upotrebi"));
				Assert.NotNull(Red(forma, "Naziv", naziv));
			}
		}

		/// <summary>
		/// Clicks the row of the shown grid as the user does.
		/// </summary>
		private static void Klik(DataGrid grid, int red)
		{
			System.Drawing.Rectangle celija = grid.GetCellBounds(red, 0);
			MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, celija.X + 3, celija.Y + 3, 0);
			typeof(DataGrid).GetMethod("OnMouseDown", Privatno).Invoke(grid, new object[] { e });
			typeof(DataGrid).GetMethod("OnMouseUp", Privatno).Invoke(grid, new object[] { e });
		}

		/// <summary>
		/// Rows added with Novo to a list that shows none: a click on another row makes Izmena act
		/// on it, and Brisanje of the last row leaves the list with the row before it current.
		/// </summary>
		[Fact]
		public void KlikPosleDodavanjaUPraznuListuIBrisanjePoslednjegReda()
		{
			Baza.Otvori();
			Baza.Prava("111110");
			string prefiks = Jedinstveno("Uzrok");
			using(FormUzrokStete forma = new FormUzrokStete(true, false))
			{
				typeof(FormSifarnik).GetField("filter", Privatno).SetValue(forma, "Naziv LIKE '" + prefiks + "%'");
				((ToolBarButton)typeof(FormSifarnik).GetField("toolBarButton9", Privatno).GetValue(forma)).Pushed = true;
				Pozvati(forma, typeof(FormSifarnik), "SetovanjeFiltera");
				forma.Show();
				DataGrid grid = (DataGrid)typeof(FormSifarnik).GetField("dataGrid1", Privatno).GetValue(forma);
				foreach(string slovo in new string[] { " A", " B", " C" })
					KrozDijalog(() => Pozvati(forma, typeof(FormSifarnik), "Manipulacija", false, false), "Naziv", prefiks + slovo);
				object idA = Red(forma, "Naziv", prefiks + " A")["UzrokStete"];

				Klik(grid, 0);
				KrozDijalog(() => Pozvati(forma, typeof(FormSifarnik), "Manipulacija", true, false), "Naziv", prefiks + " A2");
				Assert.Equal(prefiks + " A2", Baza.Vrednost("SELECT Naziv FROM o_UzrokStete WHERE UzrokStete = " + idA));

				Klik(grid, 2);
				Baza.Poruke(() => Pozvati(forma, typeof(FormSifarnik), "Brisanje"), DialogResult.Yes);
				Assert.Null(Red(forma, "Naziv", prefiks + " C"));
				Assert.Equal(1, grid.CurrentRowIndex);
				Assert.Equal(prefiks + " B", ((DataRowView)forma.BindingContext[grid.DataSource, grid.DataMember].Current)["Naziv"]);
			}
		}

		[Fact]
		public void PartneriIzborDeliSaosiguravaceIReosiguravace()
		{
			Izvrsi("INSERT IGNORE INTO Partner (Partner, Sifra, Naziv) VALUES (71001, 'R71001', 'Saosiguravač 71001'), (71002, 'R71002', 'Reosiguravač 71002')",
				"INSERT IGNORE INTO o_Osiguravac (Osiguravac, Partner, Polisa, Reosiguranje) VALUES (71001, 71001, 71001, 0), (71002, 71002, 71001, 1)",
				"INSERT IGNORE INTO o_Polisa (Polisa) VALUES (71001)",
				"INSERT IGNORE INTO o_Steta (Steta, Polisa) VALUES (71001, 71001)",
				"INSERT IGNORE INTO o_Likvidacija (Likvidacija, Steta) VALUES (71003, 71001)");
			using(FormPartneriIzbor sa = new FormPartneriIzbor(DokumentVrstaDEF.dvPasivnaPremijaSaosiguranja, TipObjekta.Polisa, 71001))
			using(FormPartneriIzbor re = new FormPartneriIzbor(DokumentVrstaDEF.dvUcesceReosiguravacaUSteti, TipObjekta.Steta, 71003))
			{
				CheckedListBox saLista = (CheckedListBox)typeof(FormPartneriIzbor).GetField("checkedListBox1", Privatno).GetValue(sa);
				CheckedListBox reLista = (CheckedListBox)typeof(FormPartneriIzbor).GetField("checkedListBox1", Privatno).GetValue(re);
				Assert.Equal(new object[] { "Saosiguravač 71001" }, saLista.Items.Cast<object>());
				Assert.Equal(new object[] { "Reosiguravač 71002" }, reLista.Items.Cast<object>());
				reLista.SetItemChecked(0, true);
				Pozvati(re, typeof(FormPartneriIzbor), "buttonPotvrda_Click", null, EventArgs.Empty);
				Assert.Equal(new[] { "71002" }, re.rezultat.Cast<string>());
			}
		}

		/// <summary>
		/// A place under the domestic root; the root itself is fixed.
		/// </summary>
		[Fact]
		public void GradSeUnosiPodNadredjeniAKoreniJeZakucan()
		{
			Baza.Otvori();
			Baza.Prava("111110");
			string naziv = Jedinstveno("Mesto");
			using(FormGradEdit edit = new FormGradEdit(false, false, 0))
			{
				Izabrati(edit, "Nad_Grad", 1);
				Potvrditi(edit, "Naziv", naziv, "PTTBroj", "11000");
			}
			using(FormGrad forma = new FormGrad(true, false))
			{
				DataRowView red = Red(forma, "Naziv", naziv);
				Assert.Equal("Srbija", red["NadNaziv"]);
				Assert.Equal("Ne", red["Domace"]);
				Assert.True(Grad.Domaci(red["Grad"]));
				List<string> poruke = Baza.Poruke(() => Assert.False((bool)Pozvati(forma, typeof(FormGrad), "DozvoljenaIzmena", 1)));
				Assert.Single(poruke);
			}
		}

		/// <summary>
		/// A root type is saved with a NULL parent (the hierarchy walks stop there); the tree finds
		/// its child and Izbor returns the child's id.
		/// </summary>
		[Fact]
		public void OsiguranjeUStabluIIzborVracaId()
		{
			Baza.Otvori();
			Baza.Prava("111110");
			string naziv = Jedinstveno("Vrsta");
			int koren, dete;
			using(FormOsiguranjeEdit edit = new FormOsiguranjeEdit(false, false, 0))
			{
				Potvrditi(edit, "SifraNBS", "97", "Naziv", naziv, "TehnickaPremijaProc", "12,5");
				koren = Convert.ToInt32(edit.osiguranje.GetValue("Osiguranje"));
			}
			using(FormOsiguranjeEdit edit = new FormOsiguranjeEdit(false, false, 0))
			{
				Izabrati(edit, "Nad_Osiguranje", koren);
				Potvrditi(edit, "SifraNBS", "9701", "Naziv", naziv + " tarifa");
				dete = Convert.ToInt32(edit.osiguranje.GetValue("Osiguranje"));
			}
			Assert.Equal(DBNull.Value, Baza.Vrednost("SELECT Nad_Osiguranje FROM o_Osiguranje WHERE Osiguranje = " + koren));
			Assert.Equal(12.5m, Baza.Vrednost("SELECT TehnickaPremijaProc FROM o_Osiguranje WHERE Osiguranje = " + koren));
			Assert.Equal(koren.ToString(), Osiguranje.IdVrste(dete));

			using(FormOsiguranje forma = new FormOsiguranje(true, true))
			{
				forma.Show();
				((TextBox)typeof(FormSifarnikDrvo).GetField("textBox1", Privatno).GetValue(forma)).Text = naziv + " tarifa";
				Pozvati(forma, typeof(FormOsiguranje), "button1_Click", null, EventArgs.Empty);
				Pozvati(forma, typeof(FormSifarnikDrvo), "Izbor");
				Assert.Equal(dete, forma.rezultat);
				Assert.Equal(DialogResult.OK, forma.DialogResult);
			}
		}

		/// <summary>
		/// A new offer gets the next number of the year and shows as "number/year" with its partner.
		/// </summary>
		[Fact]
		public void PonudaSeUnosiSaAutomatskimBrojem()
		{
			Baza.Otvori();
			Baza.Prava("111110");
			Izvrsi("INSERT IGNORE INTO Partner (Partner, Sifra, Naziv) VALUES (82011, 'R82011', 'Ponuđač 82011')");
			Ponuda sledeca = new Ponuda();
			sledeca.AutoSifra();
			string broj = sledeca.GetValue("Broj") + "/" + sledeca.GetValue("Godina");
			using(FormPonudaEdit edit = new FormPonudaEdit(false, false, 0))
			{
				Izabrati(edit, "Partner", 82011);
				Potvrditi(edit);
			}
			using(FormPonuda forma = new FormPonuda(true, false))
				Assert.Equal("Ponuđač 82011", Red(forma, "Broj", broj)["ParNaziv"]);
		}

		/// <summary>
		/// A new currency, then its rate for today through the today list's Izmena dialog.
		/// </summary>
		[Fact]
		public void ValutaIDanasnjiKurs()
		{
			Baza.Otvori();
			Baza.Prava("111110");
			string naziv = Jedinstveno("Valuta");
			int id;
			using(FormValutaEdit edit = new FormValutaEdit(false, false, 0))
			{
				Potvrditi(edit, "Naziv", naziv, "Oznaka", "XDN");
				id = Convert.ToInt32(edit.valuta.GetValue("Valuta"));
			}
			using(FormKursnaListaEdit edit = new FormKursnaListaEdit(false, id, DateTime.Today))
				Potvrditi(edit, "SrednjiKurs", "117,25");
			using(FormValuta forma = new FormValuta(true, false))
				Assert.Equal("117,2500", Red(forma, "Valuta", id)["SrednjiKurs"]);
		}

		/// <summary>
		/// The four-argument form opens on the currency's rate nearest the date, and Izbor gives the
		/// rate's date as a DateTime.
		/// </summary>
		[Fact]
		public void KursnaListaOtvaraNajbliziKursValute()
		{
			Baza.Otvori();
			Baza.Prava("111110");
			int id = Convert.ToInt32(Baza.Vrednost("INSERT INTO o_Valuta (Naziv, Oznaka) VALUES ('" + Jedinstveno("Valuta") + "', 'XKL'); SELECT LAST_INSERT_ID()"));
			foreach(DateTime datum in new[] { new DateTime(2020, 3, 1), new DateTime(2020, 3, 10) })
				using(FormKursnaListaEdit edit = new FormKursnaListaEdit(false, false, 0))
				{
					Izabrati(edit, "Valuta", id);
					((DateTimePicker)edit.Controls["Datum"]).Value = datum;
					Potvrditi(edit, "SrednjiKurs", "1,5");
				}
			using(FormKursnaLista forma = new FormKursnaLista(true, true, new DateTime(2020, 3, 8), id))
			{
				forma.Show();
				Pozvati(forma, typeof(FormSifarnik), "Izbor");
				Assert.Equal(new DateTime(2020, 3, 10), (DateTime)forma.rezultat["Datum"]);
				Assert.Equal(id, forma.rezultat["Valuta"]);
			}
		}
	}
}
