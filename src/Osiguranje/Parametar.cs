/*
 * Maps rows of the o_Parametar table, which are name and value pairs, and can load one by its
 * name.
 */
using System;
using System.Data;
using DBPersistance;

namespace Osiguranje
{
	public class Parametar:DbObject
	{
		public Parametar():base()
		{
			table="o_Parametar";
			fields.Add("Parametar",null);
			fields.Add("Naziv",null);
			fields.Add("Vrednost",null);

			keys.Add("auto","Parametar");
		}
		public bool Load(string naziv)
		{
			// Backslashes and single quotes are doubled so the name fits inside the quoted
			// literal. A null name searches for an empty name. Only the first matching row is
			// used.
			string nazivSql = naziv==null ? "" : naziv.Replace("\\","\\\\").Replace("'","''");
			DataTable dt = DbSelect.Select("SELECT * FROM "+table+" WHERE Naziv = '"+nazivSql+"'","");
			
			if(dt.Rows.Count>0)
			{
				SetValue("Parametar",dt.Rows[0]["Parametar"]);
				SetValue("Naziv",dt.Rows[0]["Naziv"]);
				SetValue("Vrednost",dt.Rows[0]["Vrednost"]);
				return true;
			}
			else
				return false;
		}
	}
}
