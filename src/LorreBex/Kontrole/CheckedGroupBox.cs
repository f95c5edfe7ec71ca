using System;
using System.Drawing;
using System.Windows.Forms;

namespace LorreBex.Kontrole
{
	/// <summary>
	/// A collapsible section: the check box in its caption (the Text leaves room for it with
	/// leading spaces) expands the box to CheckedSize's height, and unchecked it shows the caption
	/// alone.
	/// </summary>
	public class CheckedGroupBox : GroupBox
	{
		private const int visinaNaslova = 16;
		private CheckBox naslov = new CheckBox();
		private Size checkedSize;

		public CheckedGroupBox()
		{
			naslov.Location = new Point(8, 0);
			naslov.Size = new Size(14, 14);
			naslov.CheckedChanged += new EventHandler(naslov_CheckedChanged);
			Controls.Add(naslov);
		}

		public bool Checked
		{
			get { return naslov.Checked; }
			set { naslov.Checked = value; }
		}

		/// <summary>
		/// The size while checked; only its height is used (Dock sets the width).
		/// </summary>
		public Size CheckedSize
		{
			get { return checkedSize; }
			set
			{
				checkedSize = value;
				Prilagodi();
			}
		}

		private void naslov_CheckedChanged(object sender, EventArgs e)
		{
			Prilagodi();
		}

		private void Prilagodi()
		{
			// The designer may set Checked before CheckedSize; the height waits for it.
			if(checkedSize.IsEmpty)
				return;
			Height = Checked ? checkedSize.Height : visinaNaslova;
		}
	}
}
