/*
 * Carries one executed queue entry, with its id, object and kind of change, to DbObjectArray's
 * OnDbObjectExecute handlers.
 */
using System;

namespace DBPersistance
{
	/// <summary>
	/// Summary description for DbEventArgs.
	/// </summary>
	public class DbEventArgs : EventArgs
	{
		public readonly int idObjectEvent;
		public readonly DbObject dbObject;
		public readonly DbEventType dbEvent;

		public DbEventArgs(int idObjectEvent,DbObject dbObject,DbEventType dbEvent)
		{
			this.idObjectEvent = idObjectEvent;
			this.dbObject = dbObject;
			this.dbEvent = dbEvent;
		}
	}
}
