namespace Osiguranje
{
	/// <summary>
	/// Employee; Sprema is the qualification level, Grad the place.
	/// </summary>
	public class Radnik : DBPersistance.DbObject
	{
		public Radnik()
		{
			table = "Radnik";
			fields.Add("Radnik", null);
			fields.Add("Sifra", null);
			fields.Add("Ime", null);
			fields.Add("Prezime", null);
			fields.Add("JMBG", null);
			fields.Add("Sprema", null);
			fields.Add("Grad", null);
			fields.Add("Adresa", null);
			fields.Add("Telefon", null);

			keys.Add("auto", "Radnik");
		}
	}
}
