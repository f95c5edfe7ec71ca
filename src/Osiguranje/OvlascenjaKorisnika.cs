namespace Osiguranje
{
	/// <summary>
	/// One user's rights string (F_OVLASCENJA.OVLASTI), in the format Ovlascenja reads.
	/// </summary>
	public class OvlascenjaKorisnika : DBPersistance.DbObject
	{
		public OvlascenjaKorisnika()
		{
			table = "F_OVLASCENJA";
			fields.Add("OVLASCENJA", null);
			fields.Add("OVLASTI", null);

			keys.Add("auto", "OVLASCENJA");
		}
	}
}
