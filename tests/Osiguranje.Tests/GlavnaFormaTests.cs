/*
 * Tests the main window FormMain. Logging in through the frmPristup dialog enables menu items and
 * OutlookBar entries according to the user's rights, and logging out disables them again. Every
 * OutlookBar entry and a few menu items must open at least one form. Prijava fills the login
 * dialog from a WinForms timer, because the menu click blocks until the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using LorreBex.Kontrole;
using Xunit;

namespace Osiguranje.Tests
{
	public class GlavnaFormaTests
	{
		/// <summary>
		/// Some fields and handlers are looked up without knowing whether they are public or
		/// private, so both are searched.
		/// </summary>
		private const BindingFlags Sve = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;

		private static object Polje(Form forma, string ime)
		{
			return forma.GetType().GetField(ime, Sve).GetValue(forma);
		}

		private static void Klik(Form forma, string stavka)
		{
			forma.GetType().GetMethod(stavka + "_Click", Sve).Invoke(forma, new object[]{null, EventArgs.Empty});
		}

		private static bool Omogucena(FormMain glavna, string stavka)
		{
			return ((ToolStripMenuItem)Polje(glavna, stavka + "ToolStripMenuItem")).Enabled;
		}

		/// <summary>Logs in through the main window's own Pristup item and frmPristup's Potvrda.</summary>
		private static void Prijava(FormMain glavna, string naziv, string lozinka)
		{
			Timer tajmer = new Timer();
			tajmer.Interval = 50;
			tajmer.Tick += delegate
			{
				foreach(Form f in Application.OpenForms)
					if(f is frmPristup)
					{
						// The timer stops before it clicks, so the login dialog is filled only
						// once.
						tajmer.Stop();
						((TextBox)Polje(f, "textBox1")).Text = naziv;
						((TextBox)Polje(f, "textBox2")).Text = lozinka;
						Klik(f, "buttonPotvrda");
						// break leaves the loop right after the click, before OpenForms is read
						// again.
						break;
					}
			};
			tajmer.Start();
			Klik(glavna, "pristupToolStripMenuItem");
			// This runs only after the menu click returns, that is, after the login dialog has
			// closed.
			tajmer.Dispose();
		}

		[Fact]
		public void PrijavaOtvaraStavkePoPravimaAOdjavaIhZatvara()
		{
			Baza.Otvori();
			Baza.Upit("INSERT INTO F_OVLASCENJA (OVLASTI) VALUES ('001000')");
			// LAST_INSERT_ID ties each user to the rights row inserted just before it, so the four
			// statements must stay in this order.
			Baza.Upit("INSERT INTO F_KORISNICI (NAZIV, LOZINKA, OVLASCENJA) VALUES ('sifrant', 's', LAST_INSERT_ID())");
			Baza.Upit("INSERT INTO F_OVLASCENJA (OVLASTI) VALUES ('000001')");
			Baza.Upit("INSERT INTO F_KORISNICI (NAZIV, LOZINKA, OVLASCENJA) VALUES ('gost', 'g', LAST_INSERT_ID())");
			using(FormMain glavna = new FormMain())
			{
				glavna.Show();
				Assert.True(Omogucena(glavna, "pristup"));
				Assert.False(Omogucena(glavna, "registarPartnera"));

				Prijava(glavna, "sifrant", "s");
				Assert.False(Omogucena(glavna, "pristup"));
				Assert.True(Omogucena(glavna, "registarPartnera"));
				Assert.False(Omogucena(glavna, "upravljanjePolisama"));
				Assert.False(Omogucena(glavna, "korisničkiNalozi"));
				// In each band, Controls[1] is the panel that holds the entries. The same panel
				// entry, index 5, is checked in two bands.
				Control sifarnici = ((OutlookBar)Polje(glavna, "outlookBar")).Controls[0].Controls[1];
				Control poslovanje = ((OutlookBar)Polje(glavna, "outlookBar")).Controls[1].Controls[1];
				Assert.True(sifarnici.Controls[5].Enabled);
				Assert.False(poslovanje.Controls[5].Enabled);

				// Logging out asks for confirmation, which is answered Yes.
				Baza.Poruke(() => Klik(glavna, "odstupanjeToolStripMenuItem"), DialogResult.Yes);
				Assert.True(Omogucena(glavna, "pristup"));
				Assert.False(Omogucena(glavna, "registarPartnera"));
				Assert.False(sifarnici.Controls[5].Enabled);

				// A guest opens everything but the user accounts.
				Prijava(glavna, "gost", "g");
				Assert.True(Omogucena(glavna, "upravljanjePolisama"));
				Assert.True(Omogucena(glavna, "pregledBorderoaREO"));
				Assert.True(poslovanje.Controls[5].Enabled);
				Assert.False(Omogucena(glavna, "korisničkiNalozi"));
			}
		}

		[Fact]
		public void SvakaStavkaOtvaraSvojuFormu()
		{
			Baza.Otvori();
			using(FormMain glavna = new FormMain())
			{
				glavna.Show();
				Prijava(glavna, "admin", "admin");
				OutlookBar traka = (OutlookBar)Polje(glavna, "outlookBar");
				int stavki = 0;
				for(int b = 0; b < traka.Controls.Count; b++)
				{
					// A band is selected before its entries are clicked.
					traka.SelectBand(b);
					Control panel = traka.Controls[b].Controls[1];
					// Entries sit at odd indices of the panel, so the loop starts at 1 and steps
					// by 2.
					for(int k = 1; k < panel.Controls.Count; k += 2)
					{
						Control stavka = panel.Controls[k];
						List<string> forme = new List<string>();
						// Each entry must open at least one form, which is recorded in forme. The
						// entry's text is used as the failure message.
						Baza.Poruke(() => glavna.PanelEvent(stavka, EventArgs.Empty), DialogResult.Cancel, forme);
						Assert.True(forme.Count > 0, stavka.Text);
						stavki++;
					}
				}
				// The total of 40 entries catches any entry that is added or removed without this
				// test being updated.
				Assert.Equal(40, stavki);

				foreach(string stavka in new string[]{"korisničkiNaloziToolStripMenuItem", "oProgramuToolStripMenuItem", "PregledPrenosnihPremijaSAOREOSMenuItem11"})
				{
					List<string> forme = new List<string>();
					Baza.Poruke(() => Klik(glavna, stavka), DialogResult.Cancel, forme);
					Assert.True(forme.Count > 0, stavka);
				}
				// The help item is clicked directly, so it only has to return without throwing.
				Klik(glavna, "uputstvoZaKoriscenjeToolStripMenuItem");
			}
		}
	}
}
