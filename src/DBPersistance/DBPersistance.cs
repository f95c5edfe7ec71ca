namespace DBPersistance
{
    /// <summary>
    /// Marker for using the database CURRENT_TIMESTAMP as a value.
    /// </summary>
    public enum DbConstants
    {
        CURRENT_TIMESTAMP
    }
    /// <summary>
    /// Kind of change raised for a persisted object.
    /// </summary>
    public enum DbEventType
    {
        dbeAdd,
        dbeChange,
        dbeDelete
    }
	/// <summary>
	/// Tables whose rows a document item's amount can be split over.
	/// </summary>
	public enum Tabele
	{
		SaosigLice,
		MestoTroska
	}
}
