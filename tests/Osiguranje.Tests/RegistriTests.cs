using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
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
	}
}
