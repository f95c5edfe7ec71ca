/*
 * Tests logging in through frmPristup, managing accounts in frmNalozi, and reading the rights
 * string in Ovlascenja. Prijava fills the two text boxes of a new login form, clicks Potvrda by
 * reflection and collects any message-box texts. Ovlasti then reads the rights string stored under
 * the login's rights row, so each check goes from the form to the database.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Osiguranje.Tests
{
	public class PristupTests
	{
		/// <summary>
		/// This exact text is shown for both a wrong password and an unknown user.
		/// </summary>
		private const string Pogresno = "G R E Š K A\r\n\r\nPogrešno korisničko ime ili lozinka!";

		private static object Polje(Form forma, string ime)
		{
			// Looks only at the form's own class, so the field must be declared there, not in a
			// base form.
			return forma.GetType().GetField(ime, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(forma);
		}

		private static void Klik(Form forma, string dugme)
		{
			forma.GetType().GetMethod(dugme + "_Click", BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(forma, new object[]{null, EventArgs.Empty});
		}

		/// <summary>Runs frmPristup's Potvrda; returns the form and the message-box texts.</summary>
		private static frmPristup Prijava(string naziv, string lozinka, out List<string> poruke)
		{
			Baza.Otvori();
			frmPristup forma = new frmPristup();
			((TextBox)Polje(forma, "textBox1")).Text = naziv;
			((TextBox)Polje(forma, "textBox2")).Text = lozinka;
			poruke = Baza.Poruke(() => Klik(forma, "buttonPotvrda"));
			return forma;
		}

		private static string Ovlasti(frmPristup forma)
		{
			// ovlascenja is parsed as an int before it goes into the query, so the query gets a
			// plain number.
			return Baza.Vrednost("SELECT OVLASTI FROM F_OVLASCENJA WHERE OVLASCENJA = " + int.Parse(forma.podaciPristup.ovlascenja)).ToString();
		}

		[Fact]
		public void PristupSaIspravnomLozinkomPuniPodatke()
		{
			List<string> poruke;
			frmPristup forma = Prijava("admin", "admin", out poruke);

			Assert.Empty(poruke);
			Assert.Equal(DialogResult.OK, forma.DialogResult);
			Assert.Equal(Convert.ToInt32(Baza.Vrednost("SELECT KORISNICI FROM F_KORISNICI WHERE NAZIV = 'admin'")), forma.podaciPristup.idKorisnik);
			Assert.Equal("admin", forma.podaciPristup.naziv);
			Assert.Equal("111110", Ovlasti(forma));
		}

		[Fact]
		public void PogresnaLozinkaINepostojeciKorisnikSeOdbijaju()
		{
			List<string> poruke;
			// The password check is case sensitive. Admin is refused, the form stays open, no data
			// is filled in, and the password box is cleared.
			frmPristup forma = Prijava("admin", "Admin", out poruke);
			Assert.Equal(new[]{Pogresno}, poruke);
			Assert.Equal(DialogResult.None, forma.DialogResult);
			Assert.Null(forma.podaciPristup.naziv);
			Assert.Equal("", ((TextBox)Polje(forma, "textBox2")).Text);

			forma = Prijava("nepostojeci_korisnik", "", out poruke);
			Assert.Equal(new[]{Pogresno}, poruke);
			Assert.Equal(DialogResult.None, forma.DialogResult);
		}

		[Fact]
		public void NalogSeDodajeMenjaIBrise()
		{
			Baza.Otvori();
			// Shown, as in the program: Mono's DataGrid moves its current row only with a handle.
			frmNalozi nalozi = new frmNalozi();
			nalozi.Show();
			((TextBox)Polje(nalozi, "textBox1")).Text = "test_nalog";
			((TextBox)Polje(nalozi, "textBox2")).Text = "tajna";
			// Checkboxes 1 to 6 follow the six positions of the rights string, so ticking 2 and 5
			// must store 010010.
			for(int i = 1; i <= 6; i++)
				((CheckBox)Polje(nalozi, "checkBox" + i)).Checked = i == 2 || i == 5;
			Assert.Empty(Baza.Poruke(() => Klik(nalozi, "button1")));

			List<string> poruke;
			frmPristup forma = Prijava("test_nalog", "tajna", out poruke);
			Assert.Equal(DialogResult.OK, forma.DialogResult);
			Assert.Equal("010010", Ovlasti(forma));
			string idOvlascenja = forma.podaciPristup.ovlascenja;

			// A second account of the same name is refused.
			Assert.Contains(Baza.Poruke(() => Klik(nalozi, "button1")), p => p.Contains("Već postoji korisnički nalog 'test_nalog'"));
			// The refused duplicate leaves exactly one account of that name.
			Assert.Equal(1L, Convert.ToInt64(Baza.Vrednost("SELECT COUNT(*) FROM F_KORISNICI WHERE NAZIV = 'test_nalog'")));

			// The change keeps the account's own rights row.
			((TextBox)Polje(nalozi, "textBox2")).Text = "nova";
			((CheckBox)Polje(nalozi, "checkBox1")).Checked = true;
			Assert.Empty(Baza.Poruke(() => Klik(nalozi, "button2")));
			Prijava("test_nalog", "tajna", out poruke);
			Assert.Equal(new[]{Pogresno}, poruke);
			forma = Prijava("test_nalog", "nova", out poruke);
			// The account keeps the same rights row id as before the change, with position 1 now
			// set: 110010.
			Assert.Equal(idOvlascenja, forma.podaciPristup.ovlascenja);
			Assert.Equal("110010", Ovlasti(forma));

			// The delete asks for confirmation, answered Yes. Afterwards both the login and the
			// account's rights row are gone.
			Baza.Poruke(() => Klik(nalozi, "button3"), DialogResult.Yes);
			Prijava("test_nalog", "nova", out poruke);
			Assert.Equal(new[]{Pogresno}, poruke);
			Assert.Null(Baza.Vrednost("SELECT OVLASTI FROM F_OVLASCENJA WHERE OVLASCENJA = " + idOvlascenja));
			nalozi.Close();
		}

		[Fact]
		public void OvlascenjaCitajuNizPravaIzPocetka()
		{
			Ovlascenja o = new Ovlascenja();
			// Characters are read from the start, one per right in the order Prava lists them,
			// with '1' setting it.
			o.analizirajOvlascenja("101011");
			Assert.Equal(new[]{true, false, true, false, true, true}, Prava(o));
			// A two-character string sets only its own positions; the other four come out false.
			o.analizirajOvlascenja("01");
			Assert.Equal(new[]{false, true, false, false, false, false}, Prava(o));
			o.analizirajOvlascenja("111111");
			// After all six were set, an empty string clears them, so each call starts from
			// nothing set.
			o.analizirajOvlascenja("");
			Assert.Equal(new bool[6], Prava(o));
		}

		private static bool[] Prava(Ovlascenja o)
		{
			Ovlascenja.PodaciOvlascenja p = o.podaciOvlascenja;
			return new[]{p.praviKorisnickeNaloge, p.PraviUnosiDokumentaTacnost, p.Sifriranje,
				p.PraviPoliseAneksePolisa, p.ObradaStetaLikvidacije, p.GostUpremijskom};
		}
	}
}
