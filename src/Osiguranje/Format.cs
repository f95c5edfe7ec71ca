using System;
using System.Globalization;

namespace Osiguranje
{
	/// <summary>
	/// Amounts as the forms show them (current culture, e.g. 1.234,56) and amounts in words.
	/// </summary>
	public class Format
	{
		public static string DbCurrency(object v)
		{
			return DbCurrency(v, 2);
		}

		/// <summary>
		/// null and DBNull give 0; text from CAST(... AS CHAR) is read in invariant form.
		/// </summary>
		public static string DbCurrency(object v, int decimals)
		{
			// A division by a zero total gives NaN or infinity, which is shown as such.
			if(v is double && (double.IsNaN((double)v) || double.IsInfinity((double)v)))
				return ((double)v).ToString("N" + decimals);
			decimal x = 0;
			if(v is string)
			{
				if(!decimal.TryParse((string)v, NumberStyles.Any, CultureInfo.InvariantCulture, out x))
					decimal.TryParse((string)v, NumberStyles.Any, CultureInfo.CurrentCulture, out x);
			}
			else if(v != null && v != DBNull.Value)
				x = Convert.ToDecimal(v);
			return Math.Round(x, decimals, MidpointRounding.AwayFromZero).ToString("N" + decimals);
		}

		public static string ZeroFill(string s, int length, bool desno)
		{
			return desno ? s.PadRight(length, '0') : s.PadLeft(length, '0');
		}

		private static string[] jedinice = {"", "jedan", "dva", "tri", "četiri", "pet", "šest", "sedam", "osam", "devet",
			"deset", "jedanaest", "dvanaest", "trinaest", "četrnaest", "petnaest", "šesnaest", "sedamnaest", "osamnaest", "devetnaest"};
		private static string[] desetice = {"", "", "dvadeset", "trideset", "četrdeset", "pedeset", "šezdeset", "sedamdeset", "osamdeset", "devedeset"};
		private static string[] stotine = {"", "sto", "dvesta", "trista", "četiristo", "petsto", "šeststo", "sedamsto", "osamsto", "devetsto"};
		private static string[] ones = {"", "one", "two", "three", "four", "five", "six", "seven", "eight", "nine",
			"ten", "eleven", "twelve", "thirteen", "fourteen", "fifteen", "sixteen", "seventeen", "eighteen", "nineteen"};
		private static string[] tens = {"", "", "twenty", "thirty", "forty", "fifty", "sixty", "seventy", "eighty", "ninety"};

		/// <summary>
		/// The whole part in words (English when ino, else Serbian Latin) and the cents as NN/100.
		/// </summary>
		public static string CurrencyAsText(double amount, bool ino)
		{
			long pare = (long)Math.Round(Math.Abs(amount) * 100, MidpointRounding.AwayFromZero);
			long ceo = pare / 100;
			string tekst = ceo == 0 ? (ino ? "zero" : "nula") : (ino ? Engleski(ceo) : Srpski(ceo));
			if(amount < 0)
				tekst = "minus " + tekst;
			return tekst + (ino ? " and " : " i ") + (pare % 100).ToString("00") + "/100";
		}

		private static string Srpski(long n)
		{
			if(n == 0)
				return "";
			if(n >= 1000000000)
				return Grupa(n / 1000000000, "milijarda", "milijarde", "milijardi", true) + Srpski(n % 1000000000);
			if(n >= 1000000)
				return Grupa(n / 1000000, "milion", "miliona", "miliona", false) + Srpski(n % 1000000);
			if(n >= 1000)
				return Grupa(n / 1000, "hiljada", "hiljade", "hiljada", true) + Srpski(n % 1000);
			string s = stotine[n / 100];
			n %= 100;
			if(n < 20)
				s += jedinice[n];
			else
				s += desetice[n / 10] + jedinice[n % 10];
			return s;
		}

		/// <summary>
		/// A thousands group with the noun in the form its last digits ask for (jedna/dve for feminine nouns).
		/// </summary>
		private static string Grupa(long n, string jednina, string dvojina, string mnozina, bool zenski)
		{
			long d = n % 100, j = n % 10;
			string broj = Srpski(n);
			if(zenski && d / 10 != 1 && (j == 1 || j == 2))
				broj = broj.Substring(0, broj.Length - (j == 1 ? 5 : 3)) + (j == 1 ? "jedna" : "dve");
			if(d / 10 != 1 && j == 1)
				return broj + jednina;
			if(d / 10 != 1 && j >= 2 && j <= 4)
				return broj + dvojina;
			return broj + mnozina;
		}

		private static string Engleski(long n)
		{
			if(n >= 1000000000)
				return (Engleski(n / 1000000000) + " billion " + Engleski(n % 1000000000)).Trim();
			if(n >= 1000000)
				return (Engleski(n / 1000000) + " million " + Engleski(n % 1000000)).Trim();
			if(n >= 1000)
				return (Engleski(n / 1000) + " thousand " + Engleski(n % 1000)).Trim();
			string s = n >= 100 ? ones[n / 100] + " hundred " : "";
			n %= 100;
			if(n < 20)
				s += ones[n];
			else
				s += tens[n / 10] + (n % 10 > 0 ? "-" + ones[n % 10] : "");
			return s.Trim();
		}
	}
}
