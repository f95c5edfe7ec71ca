using System;
using MySql.Data.MySqlClient;
using System.Net;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;

namespace DBPersistance
{
	/// <summary>
	/// Summary description for DbConnection.
	/// </summary>
	public class DbConnection
	{
		/// <summary>
		/// One connection shared by every object in the process; it is created once and reused
		/// until the process ends.
		/// </summary>
		protected	static MySqlConnection konekcija;
		protected	static MySqlTransaction transakcija;
		/// <summary>
		/// Host address plus process id names this client's temporary blob file, so two clients on
		/// one file server use different file names. The colons of an IPv6 address, which a
		/// Windows file name cannot hold, become dashes.
		/// </summary>
		protected	static string idKlijenta = Dns.GetHostEntry(Dns.GetHostName()).AddressList[0].ToString().Replace(':', '-')+"@"+Process.GetCurrentProcess().Id;
		
		/// <summary>
		/// Static initializers run in textual order, so the connection string is read before
		/// ftpClientDir and ftpDir.
		/// </summary>
		private		static string connString = getConnectionString();
		public		static string ftpClientDir = Parametar("FTPCLI");
		protected	static string ftpDir = Parametar("FTP");
		/// <summary>
		/// Nesting depth of BeginTransaction calls; only the outermost commit or rollback reaches
		/// the database.
		/// </summary>
		private		static int brojacTrans = 0;
		/// <summary>
		/// Set by an inner rollback, so the outermost commit rolls the transaction back instead.
		/// </summary>
		private		static bool ponistena = false;

		public static bool OpenConnection()
		{
			return OpenConnection(null);
		}

		public static bool OpenConnection(string baza)
		{
			// Once a connection is open, later calls do nothing and ignore baza. A failed Open
			// leaves no connection, so the next call tries again.
			if(konekcija==null) 
			{
				try
				{
					string str = connString;
					if(baza!=null)
						str = KonekcijaNaBazu(baza);
					konekcija = new MySqlConnection(str);
					Console.WriteLine("NOVA KONEKCIJA: "+idKlijenta);

					if(konekcija.State!=System.Data.ConnectionState.Open)
						konekcija.Open();
				}
				catch(Exception ex)
				{
					Console.WriteLine("Konekcija na bazu nije moguća!");
					konekcija = null;
					System.Windows.Forms.MessageBox.Show(ex.Message);
					return false;
				}
			}
			return true;
		}
	
		public static bool CloseConnection()
		{	
			try
			{
				if(konekcija.State==System.Data.ConnectionState.Open)
					konekcija.Close();
				return true;
			}
			catch(Exception)
			{
				Console.WriteLine("Zatvaranje konekcije neuspešno!");
				return false;
			}
		}

		private static string getConnectionString()
		{
			StreamReader stream;
			string s,connstring="";
			int n;
			try
			{
				//Procitati prvo konfiguracioni fajl
				stream = new StreamReader("Konfiguracija.conf");
				connstring = "";
				//ccitava se linija po linija
				while ((s = stream.ReadLine()) != null) 
				{
					//filtriraju se samo individualne komande
					if(s.IndexOf("DB==")>=0 || 
						s.IndexOf("DS==")>=0 ||
						s.IndexOf("UI==")>=0 ||
						s.IndexOf("PW==")>=0)
					{
						//komanda se parsira
						//skida se sve do znaka '=='
						n=s.IndexOf("==")+2;
						// Each DB, DS, UI or PW line contributes the text after "==" plus ';',
						// e.g. "DB==Database=x" gives "Database=x;".
						connstring += s.Substring(n,s.Length-n)+";";
					}
				}
				//vraca se connection string
				return connstring;
			}
			catch(Exception)
			{
				Console.WriteLine("Nedostaje konfiguracioni fajl!");
				// A missing file leaves connString null, so OpenConnection without a database name
				// fails.
				return null;
			}
		}

		public static string KonekcijaNaBazu(string baza)
		{
			// Swaps only the Database value: with "Database=a;Pwd=b;", n is 9, r is 1, and baza
			// replaces "a".
			int n=connString.IndexOf("Database=")+9;
			string conn = connString.Substring(n);
			int r = conn.IndexOf(";");
			// Requires a ';' after the Database value, which getConnectionString always appends.
			conn = connString.Remove(n,r);
			conn = conn.Insert(n,baza);
			return conn;
		}


		public static string ftpServer
		{
			get
			{
				// Blob files are sent to the host the database connection points at.
				return konekcija.DataSource;
			}
		}

		private static string Parametar(string parametar)
		{
			StreamReader stream;
			string s;
			int n;
			try
			{
				//Procitati prvo konfiguracioni fajl
				stream = new StreamReader("Konfiguracija.conf");
				// Returns the first line that contains the name followed by "==", so a name that
				// is a suffix of another can match the wrong line.
				while ((s = stream.ReadLine()) != null) 
				{
					//filtriraju se samo individualne komande
					if(s.IndexOf(parametar+"==")<0)
						continue;
					//komanda se parsira
					//skida se sve do znaka '=='
					n=s.IndexOf("==")+2;
					return s.Substring(n,s.Length-n);
				}
			}
			catch(Exception)
			{
				Console.WriteLine("Nedostaje konfiguracioni fajl!");
			}
			return null;
		}

		public static bool BeginTransaction()
		{
			brojacTrans++;
			// Only the outermost call starts a real transaction; inner calls only raise the
			// counter and return false.
			if(transakcija==null)
			{
				transakcija = konekcija.BeginTransaction();
				return true;
			}
			else
				return false;
		}

		public static bool RollbackTransaction()
		{
			brojacTrans--;
			// Clamped at zero, so an extra commit or rollback cannot leave the counter negative.
			if(brojacTrans<0) brojacTrans = 0;
			// An inner rollback only lowers the counter and marks the transaction; the whole
			// transaction is rolled back when the outermost call finishes, commit or rollback.
			if(transakcija!=null && brojacTrans==0)
			{
				transakcija.Rollback();
				transakcija = null;
				ponistena = false;
				return true;
			}
			else
			{
				ponistena = transakcija!=null;
				return false;
			}
		}

		public static bool CommitTransaction()
		{
			brojacTrans--;
			if(brojacTrans<0) brojacTrans = 0;
			if(transakcija!=null && brojacTrans==0)
			{
				bool ponisti = ponistena;
				ponistena = false;
				if(ponisti)
					transakcija.Rollback();
				else
					transakcija.Commit();
				transakcija = null;
				return !ponisti;
			}
			else
				return false;
		}
	}
}
