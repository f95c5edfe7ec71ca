using System;

namespace Osiguranje
{
	/// <summary>
	/// Reads a flag from whatever the database or a form holds: bool, a number (non-zero is true),
	/// the text "true" or a non-zero number; null and DBNull are false.
	/// </summary>
	public class Bool
	{
		public static bool Parse(object v)
		{
			if(v==null || v==DBNull.Value)
				return false;
			if(v is bool)
				return (bool)v;
			if(v is string)
			{
				string s = ((string)v).Trim();
				double d;
				if(double.TryParse(s, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out d))
					return d != 0;
				return string.Compare(s, "true", true) == 0;
			}
			return Convert.ToDecimal(v) != 0;
		}
	}
}
