/*
 * Fills a WinForms TreeView from a self-referencing table. One query loads the key, the parent and
 * a concatenated text column, then rows are attached recursively under their parent key, sorted by
 * text. Two parallel lists record each node's handle and key in fill order. That order is what
 * searches walk, and the lists are the only link from a node back to its key. Key lookups and
 * searches work only on nodes added by the last PopunitiDrvo.
 */
using System;
using System.Windows.Forms;
using System.Collections.Specialized;
using System.Data;
using DBPersistance;

namespace Osiguranje
{
	public class Drvo
	{
		string tabela;
		string kljucPolje;
		string roditeljPolje;
		string tekstPolje;
		/// <summary>
		/// Set as the TreeView path separator so Nivo can count levels by it.
		/// </summary>
		string delimiter = "¨";
		TreeView drvo;
		DataTable rezultat;
		/// <summary>
		/// Filled in step with sifre: the key at an index belongs to the node whose handle text
		/// sits at the same index.
		/// </summary>
		StringCollection handles = new StringCollection();
		StringCollection sifre = new StringCollection();
		string filter;
		/// <summary>
		/// Parent key of the top level; null takes rows whose parent is null or 0.
		/// </summary>
		public string rootRoditelj = null;

		public Drvo(TreeView drvo, string tabela, string kljucPolje, string roditeljPolje, string[] tekstPolja)
		{
			this.drvo = drvo;
			this.tabela = tabela;
			this.kljucPolje = kljucPolje;
			this.roditeljPolje = roditeljPolje;

			// Builds a CONCAT of the given columns with the alias Tekst, so {Sifra, Naziv} gives
			// CONCAT(Sifra,Naziv)AS Tekst. tekstPolja should hold at least one column.
			tekstPolje = "CONCAT(";
			for (int i=0;i<tekstPolja.Length;i++)
				tekstPolje += tekstPolja[i] + ",";
			tekstPolje = tekstPolje.Substring(0, tekstPolje.Length-1) + ")AS Tekst";
		}


		void Popuniti(string roditelj, TreeNodeCollection nodes)
		{
			string sqlUslov;
			// The condition is evaluated by the DataView on the loaded rows, not in SQL, and the
			// parent key is compared as quoted text.
			if (roditelj == null) 
				sqlUslov = "Isnull(" + roditeljPolje + ",0)=0";
			else
				sqlUslov = roditeljPolje + "='" + roditelj + "'";

			DataView pregled = new DataView(rezultat, sqlUslov, "Tekst", DataViewRowState.CurrentRows);

			TreeNode cvor;
			foreach (DataRowView r in pregled)
			{
				cvor = nodes.Add(r["Tekst"].ToString());
				// Each node is recorded before its children, so both lists are in pre-order.
				handles.Add(cvor.Handle.ToString());
				sifre.Add(r[kljucPolje].ToString());
				Popuniti(r[kljucPolje].ToString(), cvor.Nodes);
			}
		}


		public bool PopunitiDrvo()
		{                     
			drvo.TopLevelControl.Cursor = Cursors.WaitCursor;
			drvo.BeginUpdate();

			// Clearing both lists keeps them matching the rebuilt nodes.
			drvo.Nodes.Clear();
			handles.Clear();
			sifre.Clear();
	
			string sql = "SELECT " + kljucPolje + "," + roditeljPolje + "," + tekstPolje + " FROM " + tabela;
			// A filter set through the other overload stays in force for later calls without one.
			if (filter != null)
				sql += " WHERE " + filter;
			rezultat = DbSelect.Select(sql, "");
			Popuniti(rootRoditelj, drvo.Nodes);
			if (drvo.Nodes.Count > 0)
				drvo.SelectedNode = drvo.Nodes[0];

			drvo.EndUpdate();
			drvo.TopLevelControl.Cursor = Cursors.Default;		
			return true;
		}


		public bool PopunitiDrvo(string filter)
		{                     
			this.filter = filter;
			return PopunitiDrvo();
		}

		public TreeNode Pretraga(string tekst, bool odPocetka, bool napred)
		{
			int broj = handles.Count;
			int pocetakSacetka;

			// Starting one step outside the list makes the first step land on the first node
			// (forward from -1) or the last node (backward from the count).
			if (odPocetka || drvo.SelectedNode == null)
				pocetakSacetka = napred ? -1: broj;
			else
			{
				pocetakSacetka = handles.IndexOf(drvo.SelectedNode.Handle.ToString());

				// The selected node did not come from the last fill, so no search is made.
				if (pocetakSacetka < 0) //ne postoji handle selektovanog
					return null;
			}

			int pomeraj = napred ? 1: -1;

			int i = pocetakSacetka;
			while (true)
			{
				i+=pomeraj;
				if (i == broj || i < 0)
					break;

				IntPtr handle = new IntPtr(long.Parse(handles[i]));
				TreeNode cvor = TreeNode.FromHandle(drvo, handle);
				// Case-insensitive substring match. The search skips the current node and does not
				// wrap past either end.
				if (cvor.Text.ToLower().IndexOf(tekst.ToLower()) >= 0)
				{                                
					SelekcijaCvora(cvor);
					return cvor;
				}
			}
			
			return null;
		}



		/// <summary>
		/// Expands every ancestor so the selected node is visible.
		/// </summary>
		public bool SelekcijaCvora(TreeNode cvor)
		{
			if (cvor == null)
				return false;

			TreeNode t = cvor;
			while (t.Parent != null)
			{
				t = t.Parent;
				t.Expand();
			}
			drvo.SelectedNode = cvor;
			return true;
		}


		public string Sifra()
		{
			return Sifra(drvo.SelectedNode);
		}

		/// <summary>
		/// Returns empty text for null or for a node not added by the last fill.
		/// </summary>
		public string Sifra(TreeNode node)
		{
			string sifra = "";

			if (node != null)
			{
				int id = handles.IndexOf(node.Handle.ToString());
				if (id >= 0)
				{
					sifra = sifre[id];
				}
			}

			return sifra;
		}


		/// <summary>
		/// Gives the key of the node followed by those of all its descendants in pre-order; a node
		/// not from the last fill adds empty text.
		/// </summary>
		public StringCollection SifrePodDrveta(TreeNode node)
		{
			StringCollection sifre = new StringCollection();

			sifre.Add(Sifra(node));
			SifrePodredjenih(node, sifre);

			return sifre;
		}

		private void SifrePodredjenih(TreeNode node, StringCollection kolekcija)
		{
			foreach (TreeNode n in node.Nodes)
			{
				kolekcija.Add(Sifra(n));
				SifrePodredjenih(n, kolekcija);
			}
		}

		public int Nivo()
		{
			return Nivo(drvo.SelectedNode);
		}

		/// <summary>
		/// FullPath joins node texts with the delimiter, so the level is the count of separators: a
		/// top node gives 0 and its child 1. A node text containing ¨ raises the count, and null
		/// gives -1.
		/// </summary>
		public int Nivo(TreeNode node)
		{
			int nivo = -1;
			
			if (node != null)
			{
				drvo.PathSeparator = delimiter;
				string putanja = node.FullPath;

				// vrh stablo sadrzi 1 znak delimiter pa moze nivo 0
				nivo++;

				for (int i=0;i<putanja.Length;i++)
					if (putanja[i] == delimiter[0])
						nivo++;

			}
			return nivo;
		}


		/// <summary>
		/// Reloads with the current filter and reselects the node with this key if it is still
		/// present. It returns true even when that key is gone.
		/// </summary>
		public bool Osvezi(string sifra)
		{
			if (PopunitiDrvo())
			{
				int d = sifre.IndexOf(sifra);
				if (d >= 0)
				{
					IntPtr p = new IntPtr(long.Parse(handles[d]));
					TreeNode t = TreeNode.FromHandle(drvo, p);
					SelekcijaCvora(t);
				}
				return true;
			}
			else
				return false;

		}



	}
}
