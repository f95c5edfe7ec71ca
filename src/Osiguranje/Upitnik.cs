namespace Osiguranje
{
	/// <summary>
	/// Questionnaire of an insurance type (o_Osiguranje.Upitnik).
	/// </summary>
	public class Upitnik : DBPersistance.DbObject
	{
		public Upitnik()
		{
			table = "o_Upitnik";
			fields.Add("Upitnik", null);
			fields.Add("Naziv", null);
			fields.Add("Dokument", null);

			keys.Add("auto", "Upitnik");
		}
	}
}
