namespace Osiguranje
{
	/// <summary>
	/// Qualification level (stručna sprema) of employees.
	/// </summary>
	public class Sprema : DBPersistance.DbObject
	{
		public Sprema()
		{
			table = "Sprema";
			fields.Add("Sprema", null);
			fields.Add("Naziv", null);

			keys.Add("auto", "Sprema");
		}
	}
}
