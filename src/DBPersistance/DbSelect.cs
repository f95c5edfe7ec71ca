/*
 * Runs SQL on the shared connection inherited from DbConnection, which OpenConnection must have
 * opened. Each method binds its extra arguments positionally as @p0, @p1 and so on, logs progress
 * to the console and catches failures, reporting them only through its return value.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Security.Cryptography;
using MySql.Data.MySqlClient;

namespace DBPersistance
{
	/// <summary>
	/// Summary description for DbSelect.
	/// </summary>
	public class DbSelect : DbConnection
	{
		/// <summary>
		/// Errors are only logged; false means the statement failed.
		/// The values go in as @p0, @p1...
		/// </summary>
		public static bool Execute(string SQL, params object[] vrednosti)
		{
			bool retVal = false;
			try
			{
				Console.WriteLine("Otvorena konekcija");
				MySqlCommand cmdSelect = konekcija.CreateCommand();
				cmdSelect.CommandText = SQL;
				for(int i=0;i<vrednosti.Length;i++)
					cmdSelect.Parameters.AddWithValue("@p"+i,vrednosti[i]);
				Console.WriteLine("Spreman upit");

				// True only means the statement ran without an exception; the number of affected
				// rows is not checked.
				cmdSelect.ExecuteNonQuery();
				Console.WriteLine("Izvrsen upit");
				retVal = true;
			}
			catch(Exception ex)
			{
				Console.WriteLine("Greška pri izvršavanju EXECUTE!");
				Console.WriteLine("Greška: "+ex.Message);
			}
			return retVal;
		}

		/// <summary>
		/// Returns null on failure, which cannot be told apart from a query that returns no row.
		/// </summary>
		public static object ExecuteScalar(string SQL, params object[] vrednosti)
		{
			object retVal = null;
			try
			{
				Console.WriteLine("Otvorena konekcija");
				MySqlCommand cmdSelect = konekcija.CreateCommand();
				cmdSelect.CommandText = SQL;
				for(int i=0;i<vrednosti.Length;i++)
					cmdSelect.Parameters.AddWithValue("@p"+i,vrednosti[i]);
				Console.WriteLine("Spreman upit");

				retVal = cmdSelect.ExecuteScalar();
				Console.WriteLine("Izvrsen upit");
			}
			catch(Exception ex)
			{
				Console.WriteLine("Greška pri izvršavanju EXECUTE!");
				Console.WriteLine("Greška: "+ex.Message);
			}
			return retVal;
		}

		/// <summary>
		/// On failure returns null and shows the exception in a message box; name becomes the table
		/// name and the SQL text is kept in ExtendedProperties under "SQL".
		/// </summary>
		public static DataTable Select(string SQL, string name, params object[] vrednosti)
		{			
			Console.WriteLine("Prosledjen upit: "+SQL);
			DataTable dataTable = null;
			try
			{
				Console.WriteLine("Otvorena konekcija");
				MySqlCommand cmdSelect = konekcija.CreateCommand();
				cmdSelect.CommandText = SQL;
				// For example, extra arguments 5 and "x" bind 5 to @p0 and "x" to @p1.
				for(int i=0;i<vrednosti.Length;i++)
					cmdSelect.Parameters.AddWithValue("@p"+i,vrednosti[i]);
				Console.WriteLine("Spreman upit");

				MySqlDataAdapter adapter = new MySqlDataAdapter(cmdSelect);
							
				dataTable = new DataTable(name);
				dataTable.ExtendedProperties.Add("SQL",SQL);
				
				adapter.Fill(dataTable);
				Console.WriteLine("Izvrsen upit");
				
			}
			catch(Exception ex)
			{
				Console.WriteLine("Greška pri izvršavanju SELECT!");
				Console.WriteLine("Greška: "+ex.Message);
				MessageBox.Show(ex.ToString());
			}
			return dataTable;
		}
	}
}
