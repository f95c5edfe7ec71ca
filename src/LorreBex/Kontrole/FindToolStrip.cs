using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Security;
using System.Windows.Forms;
using Osiguranje;

namespace LorreBex.Kontrole
{
	/// <summary>
	/// Search strip above a browse form's grid: finds typed text in the grid's rows, applies the
	/// form's filter dialog and exports the grid to Excel. Grid must be bound to a DataView.
	/// </summary>
	public class FindToolStrip : ToolStrip
	{
		private ToolStripTextBox tekst = new PoljePretrage();

		/// <summary>
		/// Mono lays a ToolStripTextBox out at its TextBox's preferred width, which is 0 there, and
		/// asks for it again while a finalizer disposes it, with the font gone, which ends the
		/// process. This one keeps its own size.
		/// </summary>
		private class PoljePretrage : ToolStripTextBox
		{
			public override Size GetPreferredSize(Size constrainingSize)
			{
				return Size;
			}
		}

		/// <summary>
		/// The Excel 2003 XML template XmlExcel fills, under reports\ beside the program.
		/// </summary>
		private static readonly string sablon = Path.Combine("reports", "XmlExcel.xml");

		public FindToolStrip()
		{
			ToolStripButton trazi = new ToolStripButton("Traži");
			ToolStripButton filtriranje = new ToolStripButton("Filter");
			ToolStripButton izvoz = new ToolStripButton("Excel");
			trazi.ToolTipText = "Traženje sledećeg reda sa upisanim tekstom";
			filtriranje.ToolTipText = "Filtriranje prikaza";
			izvoz.ToolTipText = "Izvoz prikaza u Excel";
			tekst.KeyDown += new KeyEventHandler(tekst_KeyDown);
			trazi.Click += new EventHandler(trazi_Click);
			filtriranje.Click += new EventHandler(filtriranje_Click);
			izvoz.Click += new EventHandler(izvoz_Click);
			Items.AddRange(new ToolStripItem[] {
				new ToolStripLabel("Pretraga:"), tekst, trazi, new ToolStripSeparator(), filtriranje, izvoz });
		}

		public DataGrid Grid { get; set; }

		/// <summary>
		/// The forms set it to null; only Grid is searched and exported.
		/// </summary>
		public DataGridView GridView { get; set; }

		public FormDokumentFilter FilterForm { get; set; }

		public string XmlTitle { get; set; }

		public string XmlSubtitle { get; set; }

		private DataView Pogled
		{
			get { return (DataView)Grid.DataSource; }
		}

		private void tekst_KeyDown(object sender, KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Enter)
			{
				e.SuppressKeyPress = true;
				Trazi();
			}
		}

		private void trazi_Click(object sender, EventArgs e)
		{
			Trazi();
		}

		private void filtriranje_Click(object sender, EventArgs e)
		{
			Filtriranje();
		}

		private void izvoz_Click(object sender, EventArgs e)
		{
			Izvoz();
		}

		/// <summary>
		/// Moves the grid to the next row, after the current one and wrapping round, in which a
		/// shown column's text contains the typed text (case ignored).
		/// </summary>
		private void Trazi()
		{
			string trazeno = tekst.Text.Trim().ToLower();
			if(Grid == null || trazeno == "")
				return;
			DataView pogled = Pogled;
			GridColumnStylesCollection kolone = Grid.TableStyles[0].GridColumnStyles;
			int pocetak = Grid.CurrentRowIndex;
			for(int k = 1; k <= pogled.Count; k++)
			{
				int i = (pocetak + k) % pogled.Count;
				foreach(DataGridColumnStyle kolona in kolone)
					if(kolona.Width > 0 && pogled[i][kolona.MappingName].ToString().ToLower().IndexOf(trazeno) >= 0)
					{
						Grid.CurrentRowIndex = i;
						Selekcija.DataGrid(Grid, null, null);
						return;
					}
			}
			Razno.ObavestenjeGenericko("Traženi tekst nije pronađen.");
		}

		/// <summary>
		/// Shows the form's filter dialog and, on Potvrda, puts its filter in place of the one it
		/// gave before, as the forms do: "(filter) AND " ahead of the form's own conditions.
		/// </summary>
		private void Filtriranje()
		{
			if(Grid == null || FilterForm == null)
				return;
			string stari = FilterForm.filter;
			if(FilterForm.ShowDialog(FindForm()) != DialogResult.OK)
				return;

			string ostatak = Pogled.RowFilter;
			if(stari != "")
				ostatak = ostatak == stari ? "" : ostatak.Replace("(" + stari + ") AND ", "");
			string novi = FilterForm.filter;
			if(novi != "" && ostatak != "")
				novi = "(" + novi + ") AND " + ostatak;
			Pogled.RowFilter = novi != "" ? novi : ostatak;
		}

		/// <summary>
		/// Writes the shown rows and columns to izvestaji\XmlTitle.xml and opens it. With no
		/// XmlSubtitle, the subtitle describes the filter dialog's criteria while they apply.
		/// </summary>
		private void Izvoz()
		{
			if(Grid == null)
				return;
			string podnaslov = XmlSubtitle;
			if(String.IsNullOrEmpty(podnaslov) && FilterForm != null && FilterForm.filter != ""
				&& Pogled.RowFilter.IndexOf(FilterForm.filter) >= 0)
				podnaslov = FilterForm.ToString();
			string izvestaj = Path.Combine("izvestaji", XmlTitle + ".xml");
			Directory.CreateDirectory("izvestaji");
			try
			{
				XmlExcel.CreateReport(SecurityElement.Escape(XmlTitle ?? ""), SecurityElement.Escape(podnaslov ?? ""),
					Pogled, Grid.TableStyles[0].GridColumnStyles, sablon, izvestaj);
			}
			catch(System.ComponentModel.Win32Exception)
			{
				// Written, but the system has no program to open it with.
				Razno.ObavestenjeGenericko("Izveštaj je snimljen u\r\n" + Path.GetFullPath(izvestaj) + "\r\nali ga nije moguće otvoriti.");
			}
		}
	}
}
