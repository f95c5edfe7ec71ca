using System;
using System.Drawing;
using System.Windows.Forms;

namespace LorreBex.Kontrole
{
	/// <summary>
	/// A stack of bands, each a caption button over an icon panel; only the selected band's
	/// panel is open. Controls holds the bands alone, in AddBand order, and each band's
	/// Controls[0] is its caption and Controls[1] its IconPanel.
	/// </summary>
	public class OutlookBar : Panel
	{
		private const int visinaNaslova = 24;
		private int selectedBand;

		public int SelectedBand
		{
			get { return selectedBand; }
		}

		/// <summary>
		/// Call once the bar is on its form: the bands follow the form's size from then on.
		/// </summary>
		public void Initialize()
		{
			Parent.SizeChanged += new EventHandler(Parent_SizeChanged);
		}

		public void AddBand(string caption, IconPanel panel)
		{
			Panel band = new Panel();
			Button naslov = new Button();
			naslov.Text = caption;
			naslov.Click += new EventHandler(naslov_Click);
			band.Controls.Add(naslov);
			band.Controls.Add(panel);
			Controls.Add(band);
			Rasporedi();
		}

		public void SelectBand(int index)
		{
			selectedBand = index;
			Rasporedi();
		}

		private void naslov_Click(object sender, EventArgs e)
		{
			SelectBand(Controls.IndexOf(((Control)sender).Parent));
		}

		private void Parent_SizeChanged(object sender, EventArgs e)
		{
			Rasporedi();
		}

		/// <summary>
		/// Captions of the bands up to the selected one at the top, the rest at the bottom, and
		/// the selected band's panel between them.
		/// </summary>
		private void Rasporedi()
		{
			int sirina = ClientSize.Width;
			int otvoren = Math.Max(ClientSize.Height - Controls.Count * visinaNaslova, 0);
			int y = 0;
			for(int i = 0; i < Controls.Count; i++)
			{
				Control band = Controls[i];
				int visina = visinaNaslova + (i == selectedBand ? otvoren : 0);
				band.SetBounds(0, y, sirina, visina);
				band.Controls[0].SetBounds(0, 0, sirina, visinaNaslova);
				band.Controls[1].SetBounds(0, visinaNaslova, sirina, visina - visinaNaslova);
				band.Controls[1].Visible = i == selectedBand;
				y += visina;
			}
		}
	}

	/// <summary>
	/// A band's entries, top to bottom; each AddIcon adds the icon and then its caption label,
	/// and the panel scrolls when they do not fit.
	/// </summary>
	public class IconPanel : Panel
	{
		private const int visinaStavke = 56;

		public IconPanel()
		{
			AutoScroll = true;
			BackColor = SystemColors.ControlDark;
		}

		public void AddIcon(string caption, Image image, EventHandler onClick)
		{
			PanelIcon stavka = new PanelIcon(Controls.Count / 2);
			int y = stavka.Index * visinaStavke + AutoScrollPosition.Y;

			PictureBox ikona = new PictureBox();
			ikona.Image = image;
			ikona.SizeMode = PictureBoxSizeMode.Zoom;
			ikona.SetBounds(0, y + 4, Width, 32);
			Label natpis = new Label();
			natpis.Text = caption;
			natpis.TextAlign = ContentAlignment.TopCenter;
			natpis.ForeColor = Color.White;
			natpis.SetBounds(0, y + 36, Width, visinaStavke - 36);

			foreach(Control c in new Control[] { ikona, natpis })
			{
				c.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
				c.Cursor = Cursors.Hand;
				c.Tag = stavka;
				c.Click += onClick;
				Controls.Add(c);
			}
		}
	}

	/// <summary>
	/// Tag of an IconPanel entry's controls: Index is the entry's place in its band.
	/// </summary>
	public class PanelIcon
	{
		private int index;

		public PanelIcon(int index)
		{
			this.index = index;
		}

		public int Index
		{
			get { return index; }
		}
	}
}
