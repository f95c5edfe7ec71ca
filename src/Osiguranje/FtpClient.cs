using System;
using System.Net;

namespace Osiguranje
{
	/// <summary>
	/// Anonymous FTP transfer of the temporary blob file to the database host.
	/// </summary>
	public class FtpClient
	{
		public static bool SetFile(string server, string imeNaServeru, string lokalniFajl)
		{
			// Any failure is written to the console and returned as false rather than thrown, so
			// callers must check the result.
			try
			{
				new WebClient().UploadFile("ftp://" + server + "/" + imeNaServeru, lokalniFajl);
				return true;
			}
			catch(Exception ex)
			{
				Console.WriteLine(ex.Message);
				return false;
			}
		}

		public static bool DeleteFile(string server, string imeNaServeru)
		{
			try
			{
				FtpWebRequest zahtev = (FtpWebRequest)WebRequest.Create("ftp://" + server + "/" + imeNaServeru);
				zahtev.Method = WebRequestMethods.Ftp.DeleteFile;
				zahtev.GetResponse().Close();
				return true;
			}
			catch(Exception ex)
			{
				Console.WriteLine(ex.Message);
				return false;
			}
		}
	}
}
