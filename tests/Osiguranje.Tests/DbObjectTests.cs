/*
 * Tests the DBPersistance layer against the test database. They insert, load, update and delete
 * Grad and Partner rows, queue saves through DbObjectArray, nest transactions, and reopen the
 * connection after a failed open. Every test calls Baza.Otvori, directly or through NoviGrad, so a
 * connection exists before any object is saved or queried.
 */
using System;
using System.Data;
using DBPersistance;
using Xunit;

namespace Osiguranje.Tests
{
	public class DbObjectTests
	{
		/// <summary>
		/// Inserts a town with a fixed postal number, and the assert fails the test if Save(true)
		/// does not insert it; afterwards the object holds the row's new key.
		/// </summary>
		private static Grad NoviGrad(string naziv, object nadGrad, bool domace)
		{
			Baza.Otvori();
			Grad g = new Grad();
			g.SetValue("Naziv", naziv);
			g.SetValue("Nad_Grad", nadGrad);
			g.SetValue("PTTBroj", "11000");
			g.SetValue("Domace", domace);
			Assert.True(g.Save(true));
			return g;
		}

		[Fact]
		public void InsertDajeAutoKljucILoadCitaRed()
		{
			Grad g = NoviGrad("Novi Sad", null, true);
			// The insert fills Grad with the generated key, so the object needs no reload to know
			// its row.
			Assert.True(Convert.ToInt32(g.GetValue("Grad")) > 1);

			Grad procitan = new Grad();
			procitan.SetValue("Grad", g.GetValue("Grad"));
			Assert.True(procitan.Load());
			Assert.Equal("Novi Sad", procitan.GetValue("Naziv"));
			Assert.True(Bool.Parse(procitan.GetValue("Domace")));

			Grad nepostojeci = new Grad();
			nepostojeci.SetValue("Grad", -5);
			// Load reports a missing row by returning false, not by throwing.
			Assert.False(nepostojeci.Load());
		}

		[Fact]
		public void UpdatePiseSamoIzmenjenaPolja()
		{
			Grad g = NoviGrad("Niš", null, true);
			Grad prvi = new Grad();
			prvi.SetValue("Grad", g.GetValue("Grad"));
			prvi.Load();

			// The row changes behind the loaded object, which still holds PTTBroj 11000; the
			// asserts below show that Save(false) did not overwrite PTTBroj, so only the fields
			// set since Load were written.
			DbSelect.Execute("UPDATE Grad SET PTTBroj = '18000' WHERE Grad = " + g.GetValue("Grad"));
			prvi.SetValue("Naziv", "Niš grad");
			prvi.SetValue("Upisao", prvi.GetValue("Upisao"));
			Assert.True(prvi.Save(false));

			DataTable red = Baza.Upit("SELECT Naziv, PTTBroj FROM Grad WHERE Grad = " + g.GetValue("Grad"));
			Assert.Equal("Niš grad", red.Rows[0]["Naziv"]);
			Assert.Equal("18000", red.Rows[0]["PTTBroj"]);

			// With nothing changed the UPDATE is not sent and still counts as done.
			Assert.True(prvi.Save(false));
		}

		[Fact]
		public void BrisanjeKoriscenogRedaJeOdbijeno()
		{
			Grad g = NoviGrad("Kragujevac", null, true);
			Partner p = new Partner();
			p.SetValue("Naziv", "Kupac iz Kragujevca");
			p.SetValue("Grad", g.GetValue("Grad"));
			Assert.True(p.Save(true));

			bool obrisan = true;
			// Baza.Poruke collects the texts of the messages shown while the action runs, so the
			// refusal message can be checked and the dialog does not block the test.
			var poruke = Baza.Poruke(() => obrisan = g.Delete());
			Assert.False(obrisan);
			Assert.Contains(poruke, t => t.Contains("Podatak je u upotrebi"));
			Assert.Equal(1L, Convert.ToInt64(Baza.Vrednost("SELECT COUNT(*) FROM Grad WHERE Grad = " + g.GetValue("Grad"))));

			// The partner goes first; the town's delete succeeds only once nothing references it.
			Assert.True(p.Delete());
			Assert.True(g.Delete());
		}

		[Fact]
		public void DbObjectArrayIzvrsavaRedomIZoveRukovaoca()
		{
			Baza.Otvori();
			DbObjectArray niz = new DbObjectArray();
			Grad g = new Grad();
			g.SetValue("Naziv", "Subotica");
			Partner p = new Partner();
			p.SetValue("Naziv", "Kupac iz Subotice");
			// A queued object that is not saved yet gets a negative id from AddEvent.
			int idGrada = niz.AddEvent(0, g, DbEventType.dbeAdd);
			niz.AddEvent(0, p, DbEventType.dbeAdd);
			Assert.True(idGrada < 0);

			niz.OnDbObjectExecute += delegate(object s, DbEventArgs e)
			{
				// The town is saved first, so its new key can go into the partner before it is saved.
				if(e.dbObject is Grad)
					niz.SetField(typeof(Partner), "Grad", e.dbObject.GetValue("Grad"));
				return true;
			};
			// Execute saves the objects in the order they were added and calls the handler after
			// each one.
			Assert.True(niz.Execute());
			Assert.Equal("Subotica", Baza.Vrednost("SELECT G.Naziv FROM Partner P, Grad G WHERE P.Grad = G.Grad AND P.Partner = " + p.GetValue("Partner")));

			// A handler that refuses stops the queue before the next object.
			DbObjectArray drugi = new DbObjectArray();
			Grad g2 = new Grad();
			g2.SetValue("Naziv", "Sombor");
			Grad g3 = new Grad();
			g3.SetValue("Naziv", "Zrenjanin");
			drugi.AddEvent(0, g2, DbEventType.dbeAdd);
			drugi.AddEvent(0, g3, DbEventType.dbeAdd);
			drugi.OnDbObjectExecute += delegate { return false; };
			Assert.False(drugi.Execute());
			// Only Zrenjanin is checked, because the refusal comes after Sombor may already be
			// saved.
			Assert.Equal(0L, Convert.ToInt64(Baza.Vrednost("SELECT COUNT(*) FROM Grad WHERE Naziv = 'Zrenjanin'")));
		}

		[Fact]
		public void UgnezdeneTransakcijeStizuDoBazeSamoSpolja()
		{
			Baza.Otvori();
			// Only the outermost begin returns true; the inner one only deepens the nesting.
			Assert.True(DbConnection.BeginTransaction());
			Assert.False(DbConnection.BeginTransaction());
			NoviGrad("Pančevo", null, true);
			// The inner commit returns false because nothing reaches the database until the outer
			// level ends.
			Assert.False(DbConnection.CommitTransaction());
			Assert.True(DbConnection.RollbackTransaction());
			Assert.Equal(0L, Convert.ToInt64(Baza.Vrednost("SELECT COUNT(*) FROM Grad WHERE Naziv = 'Pančevo'")));

			// An inner rollback is not lost: the outermost commit rolls back.
			DbConnection.BeginTransaction();
			DbConnection.BeginTransaction();
			NoviGrad("Vršac", null, true);
			// The inner rollback returns false but is remembered, so the outer commit also fails
			// and Vršac is undone.
			Assert.False(DbConnection.RollbackTransaction());
			Assert.False(DbConnection.CommitTransaction());
			Assert.Equal(0L, Convert.ToInt64(Baza.Vrednost("SELECT COUNT(*) FROM Grad WHERE Naziv = 'Vršac'")));
		}

		/// <summary>
		/// An open that fails leaves no connection behind, so the next open connects.
		/// </summary>
		[Fact]
		public void NeuspesnoOtvaranjeSePonavlja()
		{
			Baza.Otvori();
			// The private static connection is cleared so OpenConnection must connect anew;
			// finally restores it for later tests.
			System.Reflection.FieldInfo polje = typeof(DbConnection).GetField("konekcija", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
			object stara = polje.GetValue(null);
			polje.SetValue(null, null);
			try
			{
				bool prvo = true;
				Baza.Poruke(() => prvo = DbConnection.OpenConnection("nepostojeca_baza"));
				Assert.False(prvo);
				// After the failed open, the plain open connects again, so the failure left no
				// half-made connection in the field.
				Assert.True(DbConnection.OpenConnection());
				Assert.Equal(ConnectionState.Open, ((IDbConnection)polje.GetValue(null)).State);
			}
			finally
			{
				DbConnection.CloseConnection();
				polje.SetValue(null, stara);
			}
		}

		[Fact]
		public void KonekcijaNaBazuMenjaSamoImeBaze()
		{
			Baza.Otvori();
			// Only the database name in the connection string changes; the user stays, and the
			// test database name is gone from the part before User Id.
			string s = DbConnection.KonekcijaNaBazu("druga");
			Assert.Contains("Database=druga;", s);
			Assert.Contains("User Id=osiguranje;", s);
			Assert.DoesNotContain("osiguranje_test", s.Substring(0, s.IndexOf("User Id")));
		}
	}
}
