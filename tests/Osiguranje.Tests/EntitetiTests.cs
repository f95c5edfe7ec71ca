/*
 * Tests domain helpers against the test database. They cover the full address built from a town's
 * chain of parent towns, the domestic check, the filter over an insurance kind and its ancestors,
 * the root kind lookup, the side effects of saving a document, and automatic numbering of
 * documents and partners.
 */
using System;
using System.Data;
using DBPersistance;
using Xunit;

namespace Osiguranje.Tests
{
	public class EntitetiTests
	{
		/// <summary>
		/// The Save result is not checked here, and the new key is returned.
		/// </summary>
		private static object NoviGrad(string naziv, object nadGrad, string ptt, bool domace)
		{
			Baza.Otvori();
			Grad g = new Grad();
			g.SetValue("Naziv", naziv);
			g.SetValue("Nad_Grad", nadGrad);
			g.SetValue("PTTBroj", ptt);
			g.SetValue("Domace", domace);
			g.Save(true);
			return g.GetValue("Grad");
		}

		private static object NovoOsiguranje(string naziv, object nad)
		{
			Baza.Otvori();
			Osiguranje o = new Osiguranje();
			o.SetValue("Naziv", naziv);
			o.SetValue("Nad_Osiguranje", nad);
			o.SetValue("SifraNBS", "09");
			o.Save(true);
			return o.GetValue("Osiguranje");
		}

		[Fact]
		public void GradPunaAdresaIDomaci()
		{
			object drzava = NoviGrad("Austrija", null, "", false);
			object bec = NoviGrad("Beč", drzava, "1010", false);
			// Šumadija hangs under Grad 1. The expected address ends in "Srbija", which is the
			// name of that row.
			object okrug = NoviGrad("Šumadija", 1, "", false);
			object kragujevac = NoviGrad("Kragujevac", okrug, "34000", false);

			// The address is the postal number and name, followed by each parent up to the root,
			// separated by commas.
			Assert.Equal("34000 Kragujevac, Šumadija, Srbija", Grad.PunaAdresa(kragujevac));
			// Kragujevac was saved with domace false yet Domaci returns true, so the result comes
			// from its chain up to Grad 1, not from its own flag. DBNull gives false.
			Assert.True(Grad.Domaci(kragujevac));
			Assert.False(Grad.Domaci(bec));
			Assert.False(Grad.Domaci(DBNull.Value));
			Assert.Equal("", Grad.PunaAdresa(null));
		}

		[Fact]
		public void OsiguranjeFilterIIdVrste()
		{
			object imovina = NovoOsiguranje("Imovina", null);
			object pozar = NovoOsiguranje("Požar", imovina);
			object zgrade = NovoOsiguranje("Zgrade", pozar);

			// The filter starts with the key itself and then adds each parent up to the root,
			// joined with OR. An empty key gives an empty string.
			Assert.Equal("Osiguranje = " + zgrade + " OR Osiguranje = " + pozar + " OR Osiguranje = " + imovina,
				Osiguranje.Filter(zgrade.ToString()));
			Assert.Equal("", Osiguranje.Filter(""));

			string sifra, naziv;
			// IdVrste returns the root of the chain, with the root's SifraNBS and Naziv in the out
			// parameters.
			Assert.Equal(Convert.ToInt32(imovina), Osiguranje.IdVrste(Convert.ToInt32(zgrade), out sifra, out naziv));
			Assert.Equal("Imovina", naziv);
			Assert.Equal("09", sifra);
		}

		[Fact]
		public void DokumentCuvaVremeServeraIRedUIndeksu()
		{
			Baza.Otvori();
			Dokument d = new Dokument();
			d.SetValue("DokumentVrsta", 2);
			d.AutoSifra();
			d.SetValue("DatumIzdavanja", DateTime.Today);
			d.SetValue("Storniran", false);
			Assert.True(d.Save(true));

			// Azurirano must hold the server's time, within 60 seconds of NOW().
			DataTable red = Baza.Upit("SELECT TIMESTAMPDIFF(SECOND, Azurirano, NOW()) AS Razlika FROM o_Dokument WHERE Dokument = " + d.GetValue("Dokument"));
			Assert.InRange(Convert.ToInt64(red.Rows[0]["Razlika"]), 0, 60);

			// Load reads the saved time back as a date.
			Dokument procitan = new Dokument();
			procitan.SetValue("Dokument", d.GetValue("Dokument"));
			Assert.True(procitan.Load());
			Assert.IsType<DateTime>(procitan.GetValue("Azurirano"));

			// Saving a document also writes a row to f_DokumentSpolja with the same Broj, keyed by
			// IDDokumenta.
			Assert.Equal(d.GetValue("Broj"), Baza.Vrednost("SELECT Broj FROM f_DokumentSpolja WHERE IDDokumenta = " + d.GetValue("Dokument")));
			Assert.True(Dokument.DozvoljenaIzmena(Convert.ToInt32(d.GetValue("Dokument"))));
		}

		[Fact]
		public void AutomatskiBrojeviNastavljajuNiz()
		{
			Baza.Otvori();
			string godina = DateTime.Today.ToString("yy");
			// The number takes the form prefix-serial/two-digit year. The first number of
			// DokumentVrsta 5 in the year is KZ-1, and once a document with that number is saved
			// the next one is KZ-2.
			string prvi = Razno.nadjiBrojDokumenta(5);
			Assert.Equal("KZ-1/" + godina, prvi);

			Dokument d = new Dokument();
			d.SetValue("DokumentVrsta", 5);
			d.SetValue("Broj", prvi);
			d.Save(true);
			Assert.Equal("KZ-2/" + godina, Razno.nadjiBrojDokumenta(5));

			string sifra = Partner.AutoSifra();
			Partner p = new Partner();
			p.SetValue("Sifra", sifra);
			p.SetValue("Naziv", "Sledeći");
			p.Save(true);
			Assert.Equal(4, sifra.Length);
			// A partner code has four digits with leading zeros. Once a partner with the code is
			// saved, the next code is one higher, for example 0007 after 0006.
			Assert.Equal((int.Parse(sifra) + 1).ToString("0000"), Partner.AutoSifra());
		}
	}
}
