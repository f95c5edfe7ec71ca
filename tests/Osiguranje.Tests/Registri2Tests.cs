/*
 * Tests the register forms. Each test adds rows through a register's edit dialog (a
 * FormSifarnikEdit) or a list form built on frmSifarnikO, then finds them in the matching browse
 * form's DataView, grid, tree or list. Names get a random suffix, so a lookup by name finds only
 * the row this run made. Private members are reached by reflection on the type that declares them,
 * so FormSifarnik, FormSifarnikDrvo and frmSifarnikO are named explicitly.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Osiguranje.Tests
{
	/// <summary>
	/// The other registers of the Šifarnici band: a row added through the register's dialog shows
	/// in its list; the rules of document kinds, tax kinds, bank accounts, the cost-centre tree
	/// and sectors where they branch.
	/// </summary>
	public class Registri2Tests
	{
		private const BindingFlags Privatno = BindingFlags.NonPublic | BindingFlags.Instance;

		private static string Jedinstveno(string prefiks)
		{
			// Returns the prefix, a space and the first eight hex digits of a new Guid.
			return prefiks + " " + Guid.NewGuid().ToString("N").Substring(0, 8);
		}

		private static object Pozvati(object o, Type tip, string metod, params object[] argumenti)
		{
			// GetMethod here, like GetField in Polje, finds only private members that tip itself
			// declares, so callers must pass the declaring type.
			return tip.GetMethod(metod, Privatno).Invoke(o, argumenti);
		}

		private static object Polje(object o, Type tip, string polje)
		{
			return tip.GetField(polje, Privatno).GetValue(o);
		}

		/// <summary>
		/// Types the texts into the dialog's fields (name, text pairs) and confirms with Potvrda;
		/// returns the messages shown.
		/// </summary>
		private static List<string> Potvrda(FormSifarnikEdit edit, params string[] poljaTekstovi)
		{
			// Arguments alternate control name and text, so their count must be even. Controls are
			// looked up by name among the dialog's direct children.
			for(int i = 0; i < poljaTekstovi.Length; i += 2)
				edit.Controls[poljaTekstovi[i]].Text = poljaTekstovi[i + 1];
			return Baza.Poruke(() => Pozvati(edit, typeof(FormSifarnikEdit), "buttonPotvrda_Click", null, EventArgs.Empty));
		}

		private static void Potvrditi(FormSifarnikEdit edit, params string[] poljaTekstovi)
		{
			Assert.Empty(Potvrda(edit, poljaTekstovi));
			Assert.Equal(DialogResult.OK, edit.DialogResult);
		}

		private static void Izabrati(FormSifarnikEdit edit, string polje, object id)
		{
			// Each combo keeps a Kombo in its Tag. Selekcija takes the id as text and reports
			// whether that id could be selected.
			Assert.True(((Kombo)edit.Controls[polje].Tag).Selekcija(id.ToString()));
		}

		private static int Id(DBPersistance.DbObject entitet, string kljuc)
		{
			return Convert.ToInt32(entitet.GetValue(kljuc));
		}

		/// <summary>
		/// The row of the browse form's view whose column has the value, or null.
		/// </summary>
		private static DataRowView Red(FormSifarnik forma, string kolona, object vrednost)
		{
			// Compares string forms, so an int id matches however the column holds it; the first
			// match wins.
			foreach(DataRowView red in (DataView)Polje(forma, typeof(FormSifarnik), "pogled"))
				if(red[kolona].ToString() == vrednost.ToString())
					return red;
			return null;
		}

		private static bool DozvoljenaIzmena(FormSifarnik forma, int id, out List<string> poruke)
		{
			bool dozvoljeno = false;
			// The result is set inside the lambda so that Baza.Poruke can gather any messages the
			// check shows.
			poruke = Baza.Poruke(() => dozvoljeno = (bool)Pozvati(forma, forma.GetType(), "DozvoljenaIzmena", id));
			return dozvoljeno;
		}

		[Fact]
		public void RadnikSeUnosiSaSpremomIMestom()
		{
			Baza.Otvori();
			Baza.Prava("111110");
			string sprema = Jedinstveno("Visoka");
			// editSpreme stays undisposed until its saved entity has given its new id to the
			// worker's dialog.
			FormSpremaEdit editSpreme = new FormSpremaEdit(false, false, 0);
			Potvrditi(editSpreme, "Naziv", sprema);
			using(FormSprema spreme = new FormSprema(true, false))
				Assert.NotNull(Red(spreme, "Naziv", sprema));

			string prezime = Jedinstveno("Petrović");
			using(FormRadnikEdit edit = new FormRadnikEdit(false, false, 0))
			{
				Izabrati(edit, "Sprema", Id(editSpreme.sprema, "Sprema"));
				Izabrati(edit, "Grad", 1);
				Potvrditi(edit, "Sifra", "R1", "Ime", "Petar", "Prezime", prezime, "JMBG", "0101990710001");
			}
			editSpreme.Dispose();
			using(FormRadnik forma = new FormRadnik(true, false))
			{
				DataRowView red = Red(forma, "Prezime", prezime);
				// The worker list shows the level's name as NazivSpreme and the place as Mesto.
				Assert.Equal(sprema, red["NazivSpreme"]);
				Assert.Equal("Srbija", red["Mesto"]);
			}
		}

		[Fact]
		public void UpitnikUzrokIVrstaNovcanogTokaSeUnose()
		{
			Baza.Otvori();
			Baza.Prava("111110");
			string upitnik = Jedinstveno("Upitnik");
			using(FormUpitnikEdit edit = new FormUpitnikEdit(false, false, 0))
				Potvrditi(edit, "Naziv", upitnik, "Dokument", "upitnik.doc");
			using(FormUpitnik forma = new FormUpitnik(true, false))
				Assert.Equal("upitnik.doc", Red(forma, "Naziv", upitnik)["Dokument"]);

			string uzrok = Jedinstveno("Poplava");
			using(FormUzrokSteteEdit edit = new FormUzrokSteteEdit(false, false, 0))
				Potvrditi(edit, "Naziv", uzrok);
			using(FormUzrokStete forma = new FormUzrokStete(true, false))
				Assert.NotNull(Red(forma, "Naziv", uzrok));

			string tok = Jedinstveno("Tok");
			using(FormVrstaNovcanogTokaEdit edit = new FormVrstaNovcanogTokaEdit(false, false, 0))
			{
				((CheckBox)edit.Controls["Neutralno"]).Checked = true;
				Potvrditi(edit, "Sifra", "NT", "Naziv", tok);
			}
			using(FormVrstaNovcanogToka forma = new FormVrstaNovcanogToka(true, false))
				Assert.Equal("Da", Red(forma, "Naziv", tok)["Neutralno"]);
		}

		[Fact]
		public void EndorsmentCuvaTekstURedovima()
		{
			Baza.Otvori();
			Baza.Prava("111110");
			string naziv = Jedinstveno("Klauzula");
			using(FormEndorsmentEdit edit = new FormEndorsmentEdit(false, false, 0))
			{
				((CheckBox)edit.Controls["Domace"]).Checked = true;
				// The multi-line text is stored with its CRLF line break intact.
				Potvrditi(edit, "Naziv", naziv, "Dokument", "K1", "XML", "prvi red\r\ndrugi red");
				Assert.Equal("prvi red\r\ndrugi red", Baza.Vrednost("SELECT XML FROM o_Endorsment WHERE Endorsment = " + Id(edit.endorsment, "Endorsment")));
			}
			using(FormEndorsment forma = new FormEndorsment(true, false))
				Assert.Equal("Da", Red(forma, "Naziv", naziv)["Domace"]);
		}

		[Fact]
		public void PorezSaVrstomIStopomKaoTekst()
		{
			Baza.Otvori();
			Baza.Prava("111110");
			string vrsta = Jedinstveno("Akciza");
			FormPorezVrstaEdit editVrste = new FormPorezVrstaEdit(false, false, 0);
			Potvrditi(editVrste, "Naziv", vrsta);
			int idVrste = Id(editVrste.vrsta, "PorezVrsta");
			editVrste.Dispose();

			string naziv = Jedinstveno("Porez");
			using(FormPorezEdit edit = new FormPorezEdit(false, false, 0))
			{
				Izabrati(edit, "PorezVrsta", idVrste);
				// The rate is typed with a decimal comma, and the list below shows it with two
				// decimals, 18,50.
				Potvrditi(edit, "Naziv", naziv, "PNP", "18,5");
			}
			using(FormPorez forma = new FormPorez(true, false))
			{
				DataRowView red = Red(forma, "Naziv", naziv);
				Assert.Equal(vrsta, red["VrstaPoreza"]);
				Assert.Equal("18,50", red["PNP"]);
			}

			// The kinds the program looks up by id are fixed; a new kind is not.
			using(FormPorezVrsta forma = new FormPorezVrsta(true, false))
			{
				List<string> poruke;
				// Kind 2 is one the program refers to by id, so DozvoljenaIzmena refuses it with a
				// message. The new kind passes with no message.
				Assert.False(DozvoljenaIzmena(forma, 2, out poruke));
				Assert.Contains(poruke, p => p.Contains("Nemoguća izmena i brisanje"));
				Assert.True(DozvoljenaIzmena(forma, idVrste, out poruke));
				Assert.Empty(poruke);
			}
		}

		[Fact]
		public void BankaRacunSeBiraSaBrojemINazivomBanke()
		{
			Baza.Otvori();
			Baza.Prava("111110");
			string banka = Jedinstveno("Banka");
			FormBankaEdit editBanke = new FormBankaEdit(false, false, 0);
			Potvrditi(editBanke, "Naziv", banka, "Adresa", "Knez Mihailova 1");
			using(FormBanka banke = new FormBanka(true, false))
				Assert.Equal("Knez Mihailova 1", Red(banke, "Naziv", banka)["Adresa"]);

			string racun = Jedinstveno("160-");
			using(FormBankaRacunEdit edit = new FormBankaRacunEdit(false, false, 0))
			{
				Izabrati(edit, "Banka", Id(editBanke.banka, "Banka"));
				Izabrati(edit, "Valuta", 1);
				// Stanje is typed as 1.000,00 and must be read as 1000, thousands dot included.
				Potvrditi(edit, "Racun", racun, "Stanje", "1.000,00", "Instrukcije", "Plaćanje\r\nna račun");
			}
			editBanke.Dispose();

			// The document editor picks an account this way and reads its number and bank.
			using(FormBankaRacun forma = new FormBankaRacun(true, true))
			{
				// The form is shown before selecting. Selekcija.DataGrid makes the row with the
				// matching BankaRacun key current, and Izbor confirms it into rezultat.
				forma.Show();
				DataRowView red = Red(forma, "Racun", racun);
				Selekcija.DataGrid((DataGrid)Polje(forma, typeof(FormSifarnik), "dataGrid1"), red, "BankaRacun");
				Pozvati(forma, typeof(FormSifarnik), "Izbor");
				Assert.Equal(DialogResult.OK, forma.DialogResult);
				// rezultat carries the joined bank and currency names. StanjeNaDan for today
				// equals the entered 1000, as the account has no other rows.
				Assert.Equal(racun, forma.rezultat["Racun"]);
				Assert.Equal(banka, forma.rezultat["NazivBanke"]);
				Assert.Equal("Dinar", forma.rezultat["NazivValute"]);
				Assert.Equal(1000.0, BankaRacun.StanjeNaDan(forma.rezultat["BankaRacun"].ToString(), null, DateTime.Today));
			}
		}

		[Fact]
		public void MestoTroskaJeDrvo()
		{
			Baza.Otvori();
			Baza.Prava("111110");
			string nadNaziv = Jedinstveno("Uprava");
			FormMestoTroskaEdit nad = new FormMestoTroskaEdit(false, false, 0);
			Potvrditi(nad, "Sifra", "01", "Naziv", nadNaziv);
			int idNad = Id(nad.mestoTroska, "MestoTroska");
			nad.Dispose();
			FormMestoTroskaEdit pod = new FormMestoTroskaEdit(false, false, 0);
			// The child is put under the parent through the Nad_MestoTroska combo.
			Izabrati(pod, "Nad_MestoTroska", idNad);
			Potvrditi(pod, "Sifra", "0101", "Naziv", "Računovodstvo");
			int idPod = Id(pod.mestoTroska, "MestoTroska");
			pod.Dispose();

			// A place cannot be put under itself or under a place of its own.
			using(FormMestoTroskaEdit edit = new FormMestoTroskaEdit(true, false, idNad))
			{
				// While the parent is being edited, its combo refuses both the parent itself and
				// its child, so no cycle can be picked.
				Kombo kombo = (Kombo)edit.Controls["Nad_MestoTroska"].Tag;
				Assert.False(kombo.Selekcija(idNad.ToString()));
				Assert.False(kombo.Selekcija(idPod.ToString()));
			}

			using(FormMestoTroska forma = new FormMestoTroska(true, false))
			{
				forma.Show();
				// Nodes are labelled 'Sifra Naziv'. The parent is found among the roots by that
				// text, and its first child must be the new place.
				TreeView drvo = (TreeView)Polje(forma, typeof(FormSifarnikDrvo), "treeView1");
				TreeNode cvor = null;
				foreach(TreeNode n in drvo.Nodes)
					if(n.Text == "01 " + nadNaziv)
						cvor = n;
				Assert.Equal("0101 Računovodstvo", cvor.Nodes[0].Text);

				// The place that has places under it is not deleted.
				drvo.SelectedNode = cvor;
				// Deleting the selected parent is confirmed with Yes, then refused because a place
				// hangs under it. The count shows the row is still there.
				Assert.Contains(Baza.Poruke(() => Pozvati(forma, typeof(FormSifarnikDrvo), "Brisanje"), DialogResult.Yes),
					p => p.Contains("Podatak je u upotrebi"));
				Assert.Equal(1L, Convert.ToInt64(Baza.Vrednost("SELECT COUNT(*) FROM o_MestoTroska WHERE MestoTroska = " + idNad)));
			}
		}

		[Fact]
		public void PraznaListaPrimaFokus()
		{
			Baza.Otvori();
			Baza.Prava("111110");
			// Filtered to no row, then shown: the grid takes the focus.
			using(FormUzrokStete forma = new FormUzrokStete(true, false))
			{
				// A Guid as the name matches no row. The filter text goes into FormSifarnik's
				// private field, the toolbar button is marked pushed, and SetovanjeFiltera applies
				// the filter, leaving the view empty before the form is shown.
				typeof(FormSifarnik).GetField("filter", Privatno).SetValue(forma, "Naziv = '" + Guid.NewGuid() + "'");
				((ToolBarButton)Polje(forma, typeof(FormSifarnik), "toolBarButton9")).Pushed = true;
				Pozvati(forma, typeof(FormSifarnik), "SetovanjeFiltera");
				Assert.Equal(0, ((DataView)Polje(forma, typeof(FormSifarnik), "pogled")).Count);
				forma.Show();
				Assert.True(((DataGrid)Polje(forma, typeof(FormSifarnik), "dataGrid1")).Focused);
			}
		}

		[Fact]
		public void DokumentVrstaDobijaPrefiksIZakucaneSeNeMenjaju()
		{
			Baza.Otvori();
			Baza.Prava("111110");
			// The new kind's id is expected to be the current maximum plus one. Its prefix is the
			// name's first three letters followed by that id, so 'Nalog …' gives 'Nal' plus the
			// id.
			long sledeci = Convert.ToInt64(Baza.Vrednost("SELECT MAX(DokumentVrsta) FROM f_DokumentVrsta")) + 1;
			string naziv = Jedinstveno("Nalog");
			int id;
			using(FormDokumentVrstaEdit edit = new FormDokumentVrstaEdit(false, false, 0))
			{
				Potvrditi(edit, "Naziv", naziv);
				id = Id(edit.vrsta, "DokumentVrsta");
			}
			DataRow red = Baza.Upit("SELECT Prefiks, Prihod, Zakucano FROM f_DokumentVrsta WHERE DokumentVrsta = " + id).Rows[0];
			Assert.Equal("Nal" + sledeci, red["Prefiks"]);
			Assert.Equal(DBNull.Value, red["Prihod"]);
			Assert.Equal("0", red["Zakucano"].ToString());

			// A name shorter than three letters gives its prefix whole.
			using(FormDokumentVrstaEdit edit = new FormDokumentVrstaEdit(false, false, 0))
			{
				// A two-letter name keeps both letters, followed by the next id.
				Potvrditi(edit, "Naziv", "Ab");
				Assert.Equal("Ab" + (id + 1), edit.vrsta.GetValue("Prefiks"));
			}

			using(FormDokumentVrsta forma = new FormDokumentVrsta(true, false))
			{
				// A kind saved without Prihod is listed as Ne. PolisaOsiguranja is a fixed kind,
				// so changing it is refused.
				Assert.Equal("Ne", Red(forma, "Naziv", naziv)["Prihod"]);
				List<string> poruke;
				Assert.False(DozvoljenaIzmena(forma, DokumentVrsta.PolisaOsiguranja, out poruke));
				Assert.Contains(poruke, p => p.Contains("Nemoguća izmena i brisanje"));
				Assert.True(DozvoljenaIzmena(forma, id, out poruke));
			}
		}

		[Fact]
		public void UgovorSaPartnerom()
		{
			Baza.Otvori();
			Baza.Prava("111110");
			// A contract needs a partner, so one is saved first with only a name.
			Partner partner = new Partner();
			partner.SetValue("Naziv", Jedinstveno("Reosiguravač"));
			Assert.True(partner.Save(true));
			string broj = Jedinstveno("U");
			using(FormUgovorEdit edit = new FormUgovorEdit(false, false, 0))
			{
				Izabrati(edit, "Partner", partner.GetValue("Partner"));
				((DateTimePicker)edit.Controls["Datum"]).Value = new DateTime(2024, 3, 1);
				Potvrditi(edit, "Broj", broj, "Provizija", "12,5");
			}
			using(FormUgovor forma = new FormUgovor(true, false))
			{
				DataRowView red = Red(forma, "Broj", broj);
				Assert.Equal(partner.GetValue("Naziv"), red["Naziv"]);
				Assert.Equal(new DateTime(2024, 3, 1), red["Datum"]);
				// Provizija typed as 12,5 is listed as 12,50, beside the partner's name and the
				// date.
				Assert.Equal("12,50", red["Provizija"]);
			}
		}

		private static void Klik(Form forma, string dugme)
		{
			// The handlers of the simple list forms are declared on frmSifarnikO.
			Pozvati(forma, typeof(frmSifarnikO), dugme + "_Click", null, EventArgs.Empty);
		}

		private static ListViewItem Stavka(frmSifarnikO forma, string sifra)
		{
			// Finds an item by its first column, the code, or returns null.
			foreach(ListViewItem stavka in ((ListView)Polje(forma, typeof(frmSifarnikO), "listView1")).Items)
				if(stavka.Text == sifra)
					return stavka;
			return null;
		}

		private static void Uneti(frmSifarnikO forma, string sifra, string naziv)
		{
			((TextBox)Polje(forma, typeof(frmSifarnikO), "textBox1")).Text = sifra;
			((TextBox)Polje(forma, typeof(frmSifarnikO), "textBox2")).Text = naziv;
			// button1 adds the code and name from the two text boxes, and no message may appear.
			Assert.Empty(Baza.Poruke(() => Klik(forma, "button1")));
		}

		[Fact]
		public void SektorSeBiraANeBriseKadJeUUpotrebi()
		{
			Baza.Otvori();
			Baza.Prava("111110");
			// A random eight-character code makes the new sector unique.
			string sifra = Guid.NewGuid().ToString("N").Substring(0, 8);
			using(frmSektoriO forma = new frmSektoriO(true))
			{
				forma.postaviPodatke();
				forma.Show();
				Uneti(forma, sifra, "Privreda");
				// After adding, the new item is selected, so button4 chooses it. The form closes
				// with OK, and podaciIzbor holds the item's code and id.
				Assert.True(Stavka(forma, sifra).Selected);
				Klik(forma, "button4");
				Assert.Equal(DialogResult.OK, forma.DialogResult);
				Assert.Equal(sifra, forma.podaciIzbor.sifra);
				Assert.Equal("[" + sifra + "] Privreda", Partner.nadjiSifruNazivSektor(forma.podaciIzbor.id));

				Partner partner = new Partner();
				partner.SetValue("Naziv", Jedinstveno("Partner"));
				partner.SetValue("Sektor", forma.podaciIzbor.id);
				Assert.True(partner.Save(true));
				// With a partner pointing at the sector, button3's delete (confirmed Yes) is
				// refused and the item stays in the list.
				Assert.Contains(Baza.Poruke(() => Klik(forma, "button3"), DialogResult.Yes), p => p.Contains("Podatak je u upotrebi"));
				Assert.NotNull(Stavka(forma, sifra));
			}
		}

		[Fact]
		public void KontoSeUnosiIMenja()
		{
			Baza.Otvori();
			Baza.Prava("111110");
			string konto = Guid.NewGuid().ToString("N").Substring(0, 8);
			using(frmKAPO forma = new frmKAPO(false))
			{
				forma.postaviPodatke();
				forma.Show();
				Uneti(forma, konto, "Gotovina");
				((TextBox)Polje(forma, typeof(frmSifarnikO), "textBox2")).Text = "Gotovina u blagajni";
				// Uneti leaves the new account selected, so button2 renames that item. The change
				// shows in the list's second column and in O_KAP.
				Assert.Empty(Baza.Poruke(() => Klik(forma, "button2")));
				Assert.Equal("Gotovina u blagajni", Stavka(forma, konto).SubItems[1].Text);
				Assert.Equal("Gotovina u blagajni", Baza.Vrednost("SELECT NAZIV FROM O_KAP WHERE SIFRA = '" + konto + "'"));
			}
		}
	}
}
