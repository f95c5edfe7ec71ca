/*
 * Queues add, change and delete operations on DbObjects and runs them in insertion order. AddEvent
 * merges repeated operations on the same id and exact object type into one entry. Execute saves or
 * deletes each object, then lets OnDbObjectExecute handlers stop the run, and the queue stays
 * filled until ClearEvents.
 */
using System;
using System.Collections;

namespace DBPersistance
{

	public class DbObjectArray
	{
		private class DbObjectEvent
		{
			private static int counter = 0;

			public int idObjectEvent;
			public DbObject dbObject;
			public DbEventType dbEvent;

			public DbObjectEvent(int idObjectEvent,DbObject dbObject,DbEventType dbEvent)
			{
				// An id of zero or below is replaced by -1, -2 and so on, from a counter shared by
				// every DbObjectArray, so each such entry gets a distinct negative id.
				if(idObjectEvent>0)
					this.idObjectEvent = idObjectEvent;
				else
					this.idObjectEvent = --counter;
				this.dbObject = dbObject;
				this.dbEvent = dbEvent;
			}
		}

		private ArrayList dblist = new ArrayList();

		public delegate bool DbObjectExecute(object sender,DbEventArgs e);
		private DbObjectExecute f;
		public event DbObjectExecute OnDbObjectExecute
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add 
			{ 
				this.f += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove 
			{ 
				this.f -= value;
			}
		}

		private DbObjectEvent FindEvent(int idObjectEvent,Type dbtype)
		{
			foreach(DbObjectEvent e in dblist)
				if(e.idObjectEvent==idObjectEvent &&
					e.dbObject.GetType()==dbtype)
					return e;
			return null;
		}

		public int AddEvent(int idObjectEvent,DbObject dbObject,DbEventType dbEvent)
		{
			DbObjectEvent e;
			if((e=FindEvent(idObjectEvent,dbObject.GetType()))==null)
			{
				e = new DbObjectEvent(idObjectEvent,dbObject,dbEvent);
				dblist.Add(e);
			}
			else
			{
				// A negative-id entry keeps its first event type: a later delete drops it from the
				// queue, and any other event only replaces the object.
				if(e.idObjectEvent<0)
				{
					if(dbEvent == DbEventType.dbeDelete)
						dblist.Remove(e);
					else
						e.dbObject = dbObject;
				}
				else
				{
					e.dbObject = dbObject;
					e.dbEvent = dbEvent;
				}
			}
			return e.idObjectEvent;
		}

		public void ClearEvents()
		{
			dblist.Clear();
		}

		public void SetField(Type dbtype,string field,object value)
		{
			foreach(DbObjectEvent e in dblist)
				if(e.dbObject.GetType()==dbtype)
					e.dbObject.SetValue(field,value);
		}

		/// <summary>
		/// Matches on id alone, so the first queued entry with that id is returned whatever its
		/// type.
		/// </summary>
		public DbObject GetObject(int idObjectEvent)
		{
			foreach(DbObjectEvent e in dblist)
				if(e.idObjectEvent==idObjectEvent)
					return e.dbObject;
			return null;
		}

		public int Count
		{
			get 
			{
				return dblist.Count;
			}
		}

		public bool Execute()
		{
			bool retVal =true;
			foreach(DbObjectEvent e in dblist)
			{
				switch(e.dbEvent)
				{
					case DbEventType.dbeAdd:
						retVal = e.dbObject.Save(true);
						break;
					case DbEventType.dbeChange:
						retVal = e.dbObject.Save(false);
						break;
					case DbEventType.dbeDelete:
						retVal = e.dbObject.Delete();
						break;
				}
				if(!retVal)
				{
					break;
				}
				DbEventArgs e1 = new DbEventArgs(e.idObjectEvent,e.dbObject,e.dbEvent);
					
				// With several handlers, the value returned by the last one decides whether
				// execution continues.
				if(f!=null)
					retVal = f(this,e1);
				if(!retVal)
				{
					break;
				}
			}
			return retVal;
		}
	}
}
