namespace Osiguranje
{
	/// <summary>
	/// User account: name, password and the F_OVLASCENJA row that holds its rights.
	/// </summary>
	public class Korisnik : DBPersistance.DbObject
	{
		public Korisnik()
		{
			table = "F_KORISNICI";
			fields.Add("KORISNICI", null);
			fields.Add("NAZIV", null);
			fields.Add("LOZINKA", null);
			fields.Add("OVLASCENJA", null);

			keys.Add("auto", "KORISNICI");
		}

		/// <summary>
		/// Loads the account with the given name (the name goes in as a parameter); false when
		/// there is none.
		/// </summary>
		public bool LoadPoNazivu(string naziv)
		{
			keys.Clear();
			keys.Add("naziv", "NAZIV");
			SetValue("NAZIV", naziv);
			try
			{
				return Load();
			}
			finally
			{
				keys.Clear();
				keys.Add("auto", "KORISNICI");
			}
		}
	}
}
