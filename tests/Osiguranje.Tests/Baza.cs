using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Threading;
using System.Reflection;
using System.Windows.Forms;
using DBPersistance;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Osiguranje.Tests
{
	/// <summary>
	/// Test helpers: the program's one shared connection to the fresh test database, and message
	/// boxes answered while a call runs.
	/// </summary>
	public static class Baza
	{
		/// <summary>
		/// The culture the program runs in (as FormMain.Main sets it): Serbian Latin, short date d.M.yyyy.
		/// </summary>
		static Baza()
		{
			CultureInfo kultura = new CultureInfo("sr-Latn-RS");
			kultura.DateTimeFormat.ShortDatePattern = "d.M.yyyy";
			CultureInfo.DefaultThreadCurrentCulture = kultura;
			Thread.CurrentThread.CurrentCulture = kultura;
		}

		public static void Otvori()
		{
			Assert.True(DbConnection.OpenConnection());
		}

		/// <summary>
		/// Sets the logged-in user's rights string, as the main window does after login, without
		/// building the main window.
		/// </summary>
		public static void Prava(string ovlasti)
		{
			if(FormMain.glavnaForma == null)
				FormMain.glavnaForma = (FormMain)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(FormMain));
			FormMain.glavnaForma.ovlascenja = new Ovlascenja();
			FormMain.glavnaForma.ovlascenja.analizirajOvlascenja(ovlasti);
		}

		public static DataTable Upit(string sql)
		{
			Otvori();
			return DbSelect.Select(sql, "");
		}

		public static object Vrednost(string sql)
		{
			Otvori();
			return DbSelect.ExecuteScalar(sql);
		}

		/// <summary>
		/// Runs posao; every message box or dialog it opens is closed with odgovor, and the
		/// texts of the message boxes are returned (the type names of the other dialogs go into
		/// forme when it is given).
		/// </summary>
		public static List<string> Poruke(Action posao, DialogResult odgovor = DialogResult.OK, List<string> forme = null)
		{
			List<string> tekstovi = new List<string>();
			System.Windows.Forms.Timer tajmer = new System.Windows.Forms.Timer();
			tajmer.Interval = 50;
			tajmer.Tick += delegate
			{
				foreach(Form f in new List<Form>(Application.OpenForms.Cast()))
					if(f.Modal)
					{
						if(f.GetType().Name == "MessageBoxForm")
							tekstovi.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
						else if(forme != null && !forme.Contains(f.GetType().Name))
							forme.Add(f.GetType().Name);
						f.DialogResult = odgovor;
					}
			};
			tajmer.Start();
			try { posao(); }
			finally { tajmer.Stop(); tajmer.Dispose(); }
			return tekstovi;
		}

		private static IEnumerable<Form> Cast(this FormCollection forme)
		{
			foreach(Form f in forme)
				yield return f;
		}
	}
}
