using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using LorreBex.Kontrole;
using Xunit;

namespace Osiguranje.Tests
{
	/// <summary>
	/// Shared controls and dialogs: the filter dialog, the search strip, the outlook bar and the
	/// status picker.
	/// </summary>
	public class KontroleTests
	{
		private static T Polje<T>(object o, string ime)
		{
			return (T)o.GetType().GetField(ime, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
		}

		/// <summary>
		/// Adds a criterion the way the user does: field, criterion, value, then Dodati.
		/// </summary>
		private static void Kriterijum(FormDokumentFilter f, int polje, string kriterijum, string tekst = null, DateTime? datum = null)
		{
			Polje<ComboBox>(f, "comboBox1").SelectedIndex = polje;
			ComboBox c2 = Polje<ComboBox>(f, "comboBox2");
			c2.SelectedIndex = c2.Items.IndexOf(kriterijum);
			if(tekst != null)
				Polje<TextBox>(f, "textBox1").Text = tekst;
			if(datum != null)
				Polje<DateTimePicker>(f, "dateTimePicker1").Value = datum.Value;
			Polje<Button>(f, "button1").PerformClick();
		}

		/// <summary>
		/// Runs otvori, which opens the dialog modally; once it shows, does uDijalogu in it and
		/// confirms with Potvrda.
		/// </summary>
		private static void KrozDijalog(FormDokumentFilter f, Action uDijalogu, Action otvori)
		{
			Timer tajmer = new Timer();
			tajmer.Interval = 50;
			tajmer.Tick += delegate
			{
				if(f.Visible)
				{
					tajmer.Stop();
					uDijalogu();
					Polje<Button>(f, "button5").PerformClick();
				}
			};
			tajmer.Start();
			try { otvori(); }
			finally { tajmer.Dispose(); }
		}

		private static int Broj(DataTable t, string filter)
		{
			return new DataView(t, filter, "", DataViewRowState.CurrentRows).Count;
		}

		[Fact]
		public void FilterTekstIDaNe()
		{
			FormDokumentFilter f = new FormDokumentFilter(FormFilterType.fftPartneri);
			f.Show();
			Kriterijum(f, 1, "Sadrži", "o'ne");
			Kriterijum(f, 2, "Da");
			Polje<Button>(f, "button5").PerformClick();
			f.Close();

			Assert.Equal("(Naziv LIKE '*o''ne*') AND (PovezanoLice = 'Da')", f.filter);
			DataTable t = new DataTable();
			t.Columns.Add("Naziv");
			t.Columns.Add("PovezanoLice");
			t.Rows.Add("O'Neil", "Da");
			t.Rows.Add("O'Neil", "Ne");
			t.Rows.Add("Marko", "Da");
			Assert.Equal(1, Broj(t, f.filter));
			Assert.Equal("Filter: Naziv partnera sadrži 'o'ne', Povezano lice = 'Da'", f.ToString());
		}

		[Fact]
		public void FilterDatumaIPonistavanje()
		{
			DateTime danas = DateTime.Today;
			DataTable t = new DataTable();
			t.Columns.Add("DatumIzdavanja", typeof(DateTime));
			t.Rows.Add(new DateTime(danas.Year, danas.Month, 1));
			t.Rows.Add(new DateTime(danas.Year, danas.Month, 1).AddDays(-1));
			t.Rows.Add(new DateTime(2004, 6, 15));
			t.Rows.Add(new DateTime(2004, 6, 16));

			FormDokumentFilter f = new FormDokumentFilter(FormFilterType.fftRezervacijeSteta);
			f.Show();
			Kriterijum(f, 1, "Ovog meseca");
			Kriterijum(f, 1, "Dana", null, new DateTime(2004, 6, 15));
			Polje<RadioButton>(f, "radioButton2").Checked = true;
			Polje<Button>(f, "button5").PerformClick();
			Assert.Equal(2, Broj(t, f.filter));

			// Ukloniti sve, then Potvrda: no filter at all.
			Polje<Button>(f, "button3").PerformClick();
			Polje<Button>(f, "button5").PerformClick();
			f.Close();
			Assert.Equal("", f.filter);

			// The documents' dialog starts with this year's documents.
			FormDokumentFilter d = new FormDokumentFilter(FormFilterType.fftDokumenti);
			t.Rows.Add(new DateTime(danas.Year, 12, 31));
			int oveGodine = 0;
			foreach(DataRow r in t.Rows)
				if(((DateTime)r[0]).Year == danas.Year)
					oveGodine++;
			Assert.Equal(oveGodine, Broj(t, d.filter));
		}

		/// <summary>
		/// A browse form as FormStetaRezervacija builds it: grid over a DataView with the form's own
		/// condition, and the strip given the grid, the title and the filter dialog.
		/// </summary>
		[Fact]
		public void PretragaFilterIIzvoz()
		{
			DataTable t = new DataTable("Rezervacije");
			t.Columns.Add("Broj");
			t.Columns.Add("Iznos", typeof(double));
			t.Columns.Add("Storniran", typeof(bool));
			t.Rows.Add("R-1", 10.5, false);
			t.Rows.Add("R-27", 20.0, false);
			t.Rows.Add("R-37", 30.0, true);
			t.Rows.Add("R-47", 40.0, false);
			DataView pogled = new DataView(t, "Storniran = FALSE", "Broj", DataViewRowState.CurrentRows);

			using(Form forma = new Form())
			{
				DataGrid grid = new DataGrid();
				DataGridTableStyle stil = new DataGridTableStyle();
				stil.MappingName = "Rezervacije";
				foreach(string kolona in new string[] { "Broj", "Iznos" })
				{
					DataGridTextBoxColumn c = new DataGridTextBoxColumn();
					c.MappingName = c.HeaderText = kolona;
					c.Width = 80;
					stil.GridColumnStyles.Add(c);
				}
				grid.TableStyles.Add(stil);
				FindToolStrip strip = new FindToolStrip();
				forma.Controls.Add(grid);
				forma.Controls.Add(strip);
				forma.Show();
				FormDokumentFilter fFilter = new FormDokumentFilter(FormFilterType.fftRezervacijeSteta);
				grid.SetDataBinding(pogled, "");
				strip.Grid = grid;
				strip.XmlTitle = "Rezervacije šteta";
				strip.FilterForm = fFilter;

				// Search: the next row holding "7", wrapping round past the end.
				ToolStripItem trazi = strip.Items[2];
				strip.Items[1].Text = "7";
				trazi.PerformClick();
				Assert.Equal(1, grid.CurrentRowIndex);
				trazi.PerformClick();
				Assert.Equal(2, grid.CurrentRowIndex);
				trazi.PerformClick();
				Assert.Equal(1, grid.CurrentRowIndex);
				strip.Items[1].Text = "x";
				Assert.Single(Baza.Poruke(() => trazi.PerformClick()));

				// Filter: the dialog's confirmed filter goes ahead of the form's own condition, and
				// replaces the one the strip put there before.
				KrozDijalog(fFilter, () => Kriterijum(fFilter, 0, "Sadrži", "4"), () => strip.Items[4].PerformClick());
				Assert.Equal("((Broj LIKE '*4*')) AND Storniran = FALSE", pogled.RowFilter);
				Assert.Single(pogled);
				KrozDijalog(fFilter, () => Polje<Button>(fFilter, "button3").PerformClick(), () => strip.Items[4].PerformClick());
				Assert.Equal("Storniran = FALSE", pogled.RowFilter);

				// Export to Excel through the shipped template.
				string izvestaj = Path.Combine("izvestaji", "Rezervacije šteta.xml");
				File.Delete(izvestaj);
				Baza.Poruke(() => strip.Items[5].PerformClick());
				string xml = File.ReadAllText(izvestaj);
				new System.Xml.XmlDocument().LoadXml(xml);
				Assert.Contains("<Data ss:Type=\"String\">R-47</Data>", xml);
				Assert.Contains("<Data ss:Type=\"Number\">10.5</Data>", xml);
				Assert.Contains("&amp;CRezervacije šteta", xml);
			}
		}

		/// <summary>
		/// Builds the bar as FormMain's constructor does and walks it as FormMain does.
		/// </summary>
		[Fact]
		public void OutlookBarKaoUGlavnojFormi()
		{
			using(Form forma = new Form())
			{
				forma.ClientSize = new Size(700, 500);
				OutlookBar outlookBar = new OutlookBar();
				outlookBar.Size = new Size(200, forma.ClientSize.Height);
				outlookBar.BorderStyle = BorderStyle.FixedSingle;
				outlookBar.Dock = DockStyle.Left;
				forma.Controls.Add(outlookBar);
				outlookBar.Initialize();

				IconPanel[] strane = { new IconPanel(), new IconPanel(), new IconPanel() };
				outlookBar.AddBand("Šifarnici", strane[0]);
				outlookBar.AddBand("Poslovanje", strane[1]);
				outlookBar.AddBand("Pregledi", strane[2]);
				int[] brojIkona = { 18, 15, 7 };
				PanelIcon kliknuta = null;
				int bandKlika = -1;
				EventHandler panelEvent = delegate(object sender, EventArgs e)
				{
					kliknuta = (sender as Control).Tag as PanelIcon;
					bandKlika = outlookBar.SelectedBand;
				};
				for(int b = 0; b < 3; b++)
					for(int k = 0; k < brojIkona[b]; k++)
						strane[b].AddIcon("Stavka " + b + "." + k, new Bitmap(32, 32), panelEvent);
				outlookBar.SelectBand(1);
				forma.Show();

				Assert.Equal(3, outlookBar.Controls.Count);
				for(int i = 0; i < outlookBar.Controls.Count; i++)
				{
					Control panel = outlookBar.Controls[i].Controls[1];
					Assert.Same(strane[i], panel);
					Assert.Equal(2 * brojIkona[i], panel.Controls.Count);
					for(int j = 0; j < panel.Controls.Count; j = j + 2)
					{
						Assert.Equal("Stavka " + i + "." + j / 2, panel.Controls[j + 1].Text);
						Assert.Equal(j / 2, ((PanelIcon)panel.Controls[j].Tag).Index);
						Assert.Equal(j / 2, ((PanelIcon)panel.Controls[j + 1].Tag).Index);
					}
				}

				// A click on an entry of the open band gives its place and the band.
				typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance)
					.Invoke(strane[1].Controls[7], new object[] { EventArgs.Empty });
				Assert.Equal(3, kliknuta.Index);
				Assert.Equal(1, bandKlika);

				// The band's caption opens it; its 18 entries do not fit, so the panel scrolls, and
				// it follows the form's height.
				((Button)outlookBar.Controls[0].Controls[0]).PerformClick();
				Assert.Equal(0, outlookBar.SelectedBand);
				Assert.True(strane[0].Visible);
				Assert.False(strane[1].Visible);
				Assert.True(strane[0].DisplayRectangle.Height > strane[0].ClientSize.Height);
				int visina = strane[0].Height;
				forma.ClientSize = new Size(700, 600);
				Assert.Equal(visina + 100, strane[0].Height);
			}
		}

		/// <summary>
		/// Set up in the order FormPolisaKlinickaEdit's designer code uses; the caption's check
		/// box then collapses and expands the section.
		/// </summary>
		[Fact]
		public void CheckedGroupBoxSklapaISire()
		{
			using(CheckedGroupBox g = new CheckedGroupBox())
			{
				g.Checked = true;
				g.CheckedSize = new Size(631, 300);
				g.Controls.Add(new TextBox());
				g.Size = new Size(631, 300);
				CheckBox naslov = (CheckBox)g.Controls[0];
				naslov.Checked = false;
				Assert.Equal(16, g.Height);
				naslov.Checked = true;
				Assert.Equal(300, g.Height);
			}
		}

		[Fact]
		public void IzborStatusaPolise()
		{
			string broj = "IZS-" + Guid.NewGuid().ToString("N").Substring(0, 8);
			Baza.Upit("INSERT INTO o_Polisa (Broj, Storniran, DatumStorno) VALUES ('" + broj + "', 1, '2023-05-10')");
			string id = Baza.Vrednost("SELECT Polisa FROM o_Polisa WHERE Broj = '" + broj + "'").ToString();
			MethodInfo potvrda = typeof(FormIzborStatusa).GetMethod("buttonPotvrda_Click", BindingFlags.NonPublic | BindingFlags.Instance);

			FormIzborStatusa f = new FormIzborStatusa(false, true, FormIzborStatusa.RodStatusa.rsZenski, id);
			Polje<CheckBox>(f, "checkBoxArhiva").Checked = true;
			potvrda.Invoke(f, new object[] { null, EventArgs.Empty });
			Assert.True(f.arhiva && f.storno);
			Assert.Equal(new DateTime(2023, 5, 10), f.datumStornoDat);

			f = new FormIzborStatusa(false, true, FormIzborStatusa.RodStatusa.rsZenski, id);
			Polje<CheckBox>(f, "checkBoxStorno").Checked = false;
			potvrda.Invoke(f, new object[] { null, EventArgs.Empty });
			Assert.False(f.storno);
			Assert.Equal(DBNull.Value, f.datumStornoDat);
		}
	}
}
