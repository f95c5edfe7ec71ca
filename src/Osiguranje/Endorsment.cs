namespace Osiguranje
{
	/// <summary>
	/// Endorsement / attachment of policies; XML is the text the policy print takes in.
	/// Domace marks one in Serbian.
	/// </summary>
	public class Endorsment : DBPersistance.DbObject
	{
		public Endorsment()
		{
			table = "o_Endorsment";
			fields.Add("Endorsment", null);
			fields.Add("Naziv", null);
			fields.Add("Dokument", null);
			fields.Add("Domace", null);
			fields.Add("XML", null);

			keys.Add("auto", "Endorsment");
		}
	}
}
