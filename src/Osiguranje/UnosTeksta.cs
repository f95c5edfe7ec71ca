using System;
using System.Globalization;
using System.Windows.Forms;

namespace Osiguranje
{
	public class UnosTeksta
	{
		/// <summary>
		/// True when the key may go into a number box: control keys, digits up to brojDecimala
		/// decimals, one decimal sign, and a leading minus when negativan.
		/// </summary>
		public static bool Broj(TextBox polje, char znak, int brojDecimala, bool negativan)
		{
			if(char.IsControl(znak))
				return true;
			string tekst = polje.Text;
			string zarez = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
			int pozicija = tekst.IndexOf(zarez);
			if(char.IsDigit(znak))
				return pozicija < 0 || polje.SelectionLength > 0 || polje.SelectionStart <= pozicija
					|| tekst.Length - pozicija - zarez.Length < brojDecimala;
			if(znak.ToString() == zarez)
				return brojDecimala > 0 && (pozicija < 0 || polje.SelectedText.Contains(zarez));
			if(znak == '-')
				return negativan && polje.SelectionStart == 0 && (!tekst.StartsWith("-") || polje.SelectedText.StartsWith("-"));
			return false;
		}
	}
}
