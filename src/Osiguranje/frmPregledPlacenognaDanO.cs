/*
 * Shows the statement items of one chosen day, meaning documents whose type has IZVOD set and
 * whose AZURIRANO falls on that day. Each item is joined to the documents it settles and to their
 * partner, policy and broker, and the result can be printed as a report. nadjiPodatke does each
 * load: it clears the parallel lists in podaciEvidentPlacanje and the totals in podaciTotali, then
 * runs the item query and, for each item, the partner and linked-document queries. It then sorts
 * rows with uplata 1 ahead of rows with uplata 0 and by date, numbers them, and fills listView1
 * with bold total and saldo rows. The constructor loads nothing, so a caller must call
 * postaviPodatke; button1 changes the day and reloads. Printing writes every list row, totals
 * included, to XML, applies an XSLT template and opens the output through the shell.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using System.Xml;
using System.Xml.Xsl;
using System.Xml.XPath;
using System.Text;
using System.IO;

namespace Osiguranje
{
	public class frmPregledPlacenognaDanO : System.Windows.Forms.Form
	{
		/// <summary>
		/// The selected day as culture-formatted date text. The query window, the text box and the
		/// print header all read it.
		/// </summary>
		public frmPregledPlacenognaDanO.PodaciDatum podaciDatum;
		/// <summary>
		/// Twenty ArrayLists indexed in parallel, one index per data row. Every method that adds,
		/// copies, swaps or clears rows must touch all twenty lists, or the indexes stop lining up.
		/// Because this is a struct held in a field, calling its methods through the field changes
		/// this field.
		/// </summary>
		public frmPregledPlacenognaDanO.PodaciEvidentPlacanje podaciEvidentPlacanje;
		/// <summary>
		/// Totals as decimal strings. They are reset to "0.00" on each load and added to while rows
		/// are displayed.
		/// </summary>
		public frmPregledPlacenognaDanO.PodaciTotali podaciTotali;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.ListView listView1;
		/// <summary>
		/// The headers are added to listView1 in the order 1, 2, 7, 3, 4, 5, 9, 8, 6. So cell n of
		/// every row is number, partner, date, statement, document, policy, broker, sign, amount,
		/// matching the nine strings built in prikaziPodatke.
		/// </summary>
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.ColumnHeader columnHeader5;
		private System.Windows.Forms.ColumnHeader columnHeader6;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Button button3;
		private System.Windows.Forms.ColumnHeader columnHeader7;
		private System.Windows.Forms.ColumnHeader columnHeader8;
		private System.Windows.Forms.ColumnHeader columnHeader9;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Sizes the form to the primary screen's working area and creates empty data holders for
		/// today. No query runs here; postaviPodatke does the first load.
		/// </summary>
		public frmPregledPlacenognaDanO()
		{
			InitializeComponent();
			this.Width = Screen.PrimaryScreen.WorkingArea.Width - 3;
			StartPosition = FormStartPosition.CenterScreen;
			listView1.Left = 11;
			listView1.Width = this.Width - 29;
			DateTime dt;
			dt = (System.DateTime.Today).Date;
			// DateTime.ToString gives date and time in the current culture. Cutting at the first
			// space keeps only the date, which later DateTime.Parse calls read back in the same
			// culture.
			string datum = dt.ToString();
			int pom = datum.IndexOf(" ");  
			if ( pom > 0 )
			{  
				datum = datum.Substring(0,pom); 
			}
			podaciDatum = new frmPregledPlacenognaDanO.PodaciDatum(datum);
			// These list instances are handed to the struct, which keeps references to them for
			// the form's lifetime. isprazniStr only clears them and never replaces them.
			ArrayList rBr = new ArrayList();
			ArrayList idPartner = new ArrayList();
			ArrayList sifraPartner = new ArrayList();
			ArrayList nazivPartner = new ArrayList();
			ArrayList sifraNazivPartner = new ArrayList();
			ArrayList idIzvod = new ArrayList();
			ArrayList idIzvodStavka = new ArrayList();
			ArrayList datumIzvod = new ArrayList();
			ArrayList oznakaIzvod = new ArrayList();
			ArrayList idDokOsnov = new ArrayList();
			ArrayList oznakaDokOsnov = new ArrayList();
			ArrayList idPolisa = new ArrayList();
			ArrayList oznakaPolisa = new ArrayList();
			ArrayList broker = new ArrayList();
			ArrayList iznosIzvod = new ArrayList();
			ArrayList uplata = new ArrayList();
			ArrayList jestLokalnaValuta = new ArrayList();
			ArrayList iznosIzvodValuta = new ArrayList();
			ArrayList idValuta = new ArrayList();
			ArrayList oznakaValuta = new ArrayList();
			podaciEvidentPlacanje = new frmPregledPlacenognaDanO.PodaciEvidentPlacanje(ref rBr, ref idPartner, ref sifraPartner, 
				ref nazivPartner, ref sifraNazivPartner, ref idIzvod, ref idIzvodStavka, ref datumIzvod, ref oznakaIzvod, ref idDokOsnov, 
				ref oznakaDokOsnov, ref idPolisa, ref oznakaPolisa, ref broker, ref iznosIzvod, ref uplata, ref jestLokalnaValuta, 
				ref iznosIzvodValuta, ref idValuta, ref oznakaValuta);
			podaciTotali = new frmPregledPlacenognaDanO.PodaciTotali("0.00", "0.00", "0.00");
		}

		/// <summary>
		/// Public entry point after construction: shows the stored date and loads that day's rows.
		/// </summary>
		public void postaviPodatke()
		{
			textBox1.Text = podaciDatum.datum;
			nadjiPodatke();
		}

		/// <summary>
		/// The print button is enabled only when the list holds rows. Total rows appear only
		/// alongside data rows, so an empty day leaves it disabled.
		/// </summary>
		private void postaviDugmad()
		{
			if ( listView1.Items.Count > 0 )
				button2.Enabled = true;
			else
				button2.Enabled = false;
		}

		/// <summary>
		/// Full reload. It clears lists, totals and the view first, so an earlier day's rows never
		/// mix in. A failed query leaves the view empty with printing disabled and returns false. A
		/// day with no items returns true with an empty view.
		/// </summary>
		private bool nadjiPodatke()
		{
			podaciEvidentPlacanje.isprazniStr();
			podaciTotali.isprazniStr();
			listView1.Items.Clear();
			if ( !nadjiEvidentIzvode() )
			{
				postaviDugmad();
				return false;
			}
			// Sorting must come before obrojci so the running numbers follow display order, and
			// before prikaziPodatke, whose total-row positions assume the sort.
			podaciEvidentPlacanje.sortiraj();
			podaciEvidentPlacanje.obrojci();
			prikaziPodatke();
			postaviDugmad();
			return true;
		}

		public bool nadjiEvidentIzvode()
		{
			string datumStr = podaciDatum.datum;
			DateTime datum;
			// The window runs from the start of the selected day to the start of the next day, and
			// both bounds are inclusive in the query.
			datum = DateTime.Parse(datumStr).Date;
			DateTime datumSutra;
			datumSutra = datum.AddDays(1);
			string datumSutraStr = datumSutra.ToString();
			int pom = datumSutraStr.IndexOf(" ");  
			if ( pom > 0 )
			{  
				datumSutraStr = datumSutraStr.Substring(0,pom); 
			}
			string upit = upitNadjiEvidentIzvode(datumStr, datumSutraStr);
			DataTable dt;
			int idIzvodStavka;
			int idPartner;
			int zadnjiRed;

			//glavni try-catch
			try
			{
				dt = DBPersistance.DbSelect.Select(upit, "");
				if ( dt.Rows.Count <= 0 )
				{
					// An empty result is success. The lists stay empty and the totals stay at
					// zero.
					return true;
				}
				foreach(DataRow dr in dt.Rows)
				{
					if ( dr.RowState == DataRowState.Deleted ) continue;
					idIzvodStavka = 0;
					idPartner = 0;
					zadnjiRed = 0;
					// Appends one row to every list. It returns that row's index in zadnjiRed,
					// together with the item and partner ids, and the partner and linked-document
					// lookups write into that index. Any lookup failure aborts the whole load with
					// false.
					podaciEvidentPlacanje.popuniStrEvidentIzvod(dr, ref idIzvodStavka, ref idPartner, 
						ref zadnjiRed);
					//nadji podatke o partneru
					if ( idPartner > 0 )
						if ( !nadjiPartnera(idPartner, zadnjiRed) ) return false;
					//nadji dokumente na koje se odnosi uplata/isplata
					if ( !nadjiDokOsnov(idIzvodStavka, zadnjiRed) ) return false;
				}
			}
			catch
			{
				// Any exception lands here, including a failed parse inside popuniStrEvidentIzvod,
				// and is shown as the server-failure notice.
				Razno.ObavestenjePukoServer();
				return false;
			}//glavni try-catch
			return true;
		}

		/// <summary>
		/// Builds one result row per statement item, joining document, item, document type and
		/// currency. Only document types with IZVOD true are kept. Both dates pass through
		/// Razno.KonvertujDatumStrZaBazu before they go into quoted literals.
		/// </summary>
		public string upitNadjiEvidentIzvode(string datumStr, string datumSutraStr)
		{
			string upit;
			upit = "";
			upit +=	"SELECT ";
			upit +=	"A.DOKUMENT,";
			upit +=	"A.BROJ,";
			upit +=	"A.DATUMIZDAVANJA,";
			upit +=	"A.KURS,";
			upit +=	"B.DOKUMENTSTAVKA,";
			upit +=	"B.IZNOSOSNOVICA,";
			upit +=	"B.UPLATA,";
			upit +=	"B.PARTNER,"; 
			upit +=	"D.VALUTA,";
			upit +=	"D.LOKALNA AS LOKALNAVALUTA,";
			upit +=	"D.OZNAKA AS OZNAKAVALUTA";
			upit +=	" FROM ";
			upit +=	"O_DOKUMENT A,";
			upit +=	"O_DOKUMENTSTAVKA B,";
			upit +=	"F_DOKUMENTVRSTA C,";
			upit +=	"O_VALUTA D";
			upit += " WHERE ";
			upit += "(";
			upit +=	"A.AZURIRANO >= ";
			upit += "'" + Razno.KonvertujDatumStrZaBazu(datumStr) + "'";
			upit += " AND ";
			upit +=	"A.AZURIRANO <= ";
			upit += "'" + Razno.KonvertujDatumStrZaBazu(datumSutraStr) + "'";
			upit += ")";
			upit +=	" AND ";
			upit +=	"B.DOKUMENT = A.DOKUMENT";
			upit +=	" AND ";
			upit +=	"C.DOKUMENTVRSTA = A.DOKUMENTVRSTA";
			upit +=	" AND ";
			upit +=	"C.IZVOD = TRUE";
			upit +=	" AND ";
			upit +=	"D.VALUTA = A.VALUTA";
			return upit;
		}

		/// <summary>
		/// Looks up a partner's code and name and writes them into row zadnjiRed. If no row comes
		/// back, the partner text stays as it was. On an exception it shows the notice and returns
		/// false.
		/// </summary>
		private bool nadjiPartnera(int idPartner, int zadnjiRed)
		{
			string upit = upitNadjiPartnera(idPartner);
			DataTable dt;

			//glavni try-catch
			try
			{
				dt = DBPersistance.DbSelect.Select(upit, "");
				if ( dt.Rows.Count > 0 )
				{
					// A new BindingContext gives a fresh manager whose Current is the table's
					// first row, so only that row is used.
					BindingContext bk = new BindingContext();
					BindingManagerBase bMB = bk[dt];
					DataRowView dRV = (DataRowView) bMB.Current;
					DataRow dr = dRV.Row;
					podaciEvidentPlacanje.dopuniStrPartner(dr, zadnjiRed);
				}
			}
			catch
			{
				Razno.ObavestenjePukoServer();
				return false;
			}//glavni try-catch
			return true;
		}

		private string upitNadjiPartnera(int idPartner)
		{
			string upit;
			upit = "";
			upit +=	"SELECT ";
			upit +=	"A.NAZIV,";
			upit +=	"A.SIFRA";
			upit +=	" FROM ";
			upit +=	"PARTNER A";
			upit += " WHERE ";
			upit += "A.PARTNER = ";
			upit += idPartner.ToString();
			return upit;
		}

		/// <summary>
		/// Fetches the documents a statement item pays or settles, through O_DOKUMENTSTAVKAVEZA.
		/// The first one writes into row zadnjiRed and each further one into a copy of that row
		/// added at the end, along with its partner and policy.
		/// </summary>
		private bool nadjiDokOsnov(int idIzvodStavka, int zadnjiRed)
		{
			string upit = upitNadjiDokOsnov(idIzvodStavka);
			DataTable dt;

			//glavni try-catch
			try
			{
				dt = DBPersistance.DbSelect.Select(upit, "");
				if ( dt.Rows.Count > 0 )
				{
					// zadnjiRedOsnov starts at the item's row, which must be the last row in the
					// lists. prepisiIdodajRed appends its copy at the end, so the increment then
					// points at the copy. Example: the item is row 4 and has three documents; they
					// fill rows 4, 5 and 6.
					int zadnjiRedOsnov = zadnjiRed;
					// This is true only on the first pass, so the first document reuses the item's
					// own row instead of adding a copy.
					bool jestIzvodStavkaUplata = true;
					foreach(DataRow dr in dt.Rows)
					{
						if ( dr.RowState == DataRowState.Deleted ) continue;
						if ( !jestIzvodStavkaUplata )
						{
							// The copy takes every column from the previous row. Any column the
							// following calls do not overwrite keeps the copied value.
							podaciEvidentPlacanje.prepisiIdodajRed(zadnjiRedOsnov);
							zadnjiRedOsnov++;
						}
						int idPartnerD;
						int idPolisa;
						idPartnerD = 0;
						idPolisa = 0;
						// Writes the document id, number and policy id into the row. It also sets
						// the partner id and blanks the partner text only when the document has a
						// partner; nadjiPartnera below then refills that text.
						podaciEvidentPlacanje.dopuniStrDokOsnov(dr, ref idPartnerD, ref idPolisa, 
							zadnjiRedOsnov);
						//nadji podatke o partneru
						if ( idPartnerD > 0 )
							if ( !nadjiPartnera(idPartnerD, zadnjiRedOsnov) ) return false;
						//nadji podatke o polisi
						if ( idPolisa > 0 )
							if ( !nadjiPolisu(idPolisa, zadnjiRedOsnov) ) return false;
						jestIzvodStavkaUplata = false;
					}
				}
			}
			catch
			{
				Razno.ObavestenjePukoServer();
				return false;
			}//glavni try-catch
			return true;
		}

		/// <summary>
		/// Builds one result row per document linked to the statement item through
		/// O_DOKUMENTSTAVKAVEZA.
		/// </summary>
		private string upitNadjiDokOsnov(int idIzvodStavka)
		{
			string upit;
			upit = "";
			upit +=	"SELECT ";
			upit +=	"B.IZNOS,";
			upit +=	"A.DOKUMENT,";
			upit +=	"A.BROJ,";
			upit +=	"A.POLISA,";
			upit +=	"A.PARTNER";
			upit +=	" FROM ";
			upit +=	"O_DOKUMENT A,";
			upit +=	"O_DOKUMENTSTAVKAVEZA B";
			upit += " WHERE ";
			upit += "B.DOKUMENTSTAVKA = ";
			upit += idIzvodStavka.ToString();
			upit +=	" AND ";
			upit +=	"A.DOKUMENT = B.DOKUMENT";
			return upit;
		}

		/// <summary>
		/// Works like nadjiPartnera, but writes the policy number and broker into row zadnjiRed.
		/// </summary>
		private bool nadjiPolisu(int idPolisa, int zadnjiRed)
		{
			string upit = upitNadjiPolisu(idPolisa);
			DataTable dt;

			//glavni try-catch
			try
			{
				dt = DBPersistance.DbSelect.Select(upit, "");
				if ( dt.Rows.Count > 0 )
				{
					BindingContext bk = new BindingContext();
					BindingManagerBase bMB = bk[dt];
					DataRowView dRV = (DataRowView) bMB.Current;
					DataRow dr = dRV.Row;
					podaciEvidentPlacanje.dopuniStrPolisa(dr, zadnjiRed);
				}
			}
			catch
			{
				Razno.ObavestenjePukoServer();
				return false;
			}//glavni try-catch
			return true;
		}
		
		private string upitNadjiPolisu(int idPolisa)
		{
			string upit;
			upit = "";
			upit +=	"SELECT ";
			upit	+=	"A.BROJ,";
			upit	+=	"B.SIFRA,";
			upit	+=	"B.NAZIV";
			upit	+=	" FROM ";
			// A left join, so a policy without a broker still returns a row, with null SIFRA,
			// which dopuniStrPolisa turns into empty broker text.
			upit	+=	"O_POLISA A LEFT JOIN PARTNER B";
			upit	+=	" ON A.BROKER = B.PARTNER";
			upit	+=	" WHERE ";
			upit	+=	"A.POLISA = ";
			upit	+=	idPolisa.ToString();
			return upit;
		}

		/// <summary>
		/// Fills listView1 with one item per list index, then adds the totals. Each statement item
		/// is counted once, even when it shows on several rows.
		/// </summary>
		private void prikaziPodatke()
		{
			listView1.Items.Clear();
			for ( int i=0; i<podaciEvidentPlacanje.idIzvod.Count; i++ )
			{
				String[] rowStrings1 = new String[9];
				string s = podaciEvidentPlacanje.rBr[i].ToString();
				rowStrings1[0] = s;
				s = podaciEvidentPlacanje.sifraNazivPartner[i].ToString();
				rowStrings1[1] = s;
				s = podaciEvidentPlacanje.datumIzvod[i].ToString();
				rowStrings1[2] = s;
				s = podaciEvidentPlacanje.oznakaIzvod[i].ToString();
				rowStrings1[3] = s;
				s = podaciEvidentPlacanje.oznakaDokOsnov[i].ToString();
				rowStrings1[4] = s;
				s = podaciEvidentPlacanje.oznakaPolisa[i].ToString();
				rowStrings1[5] = s;
				s = podaciEvidentPlacanje.broker[i].ToString();
				rowStrings1[6] = s;
				// Any uplata value other than 0 shows "+".
				s = "+";
				int uplata = (int)podaciEvidentPlacanje.uplata[i];
				if ( uplata == 0 )
				{
					s = "-";
				}
				rowStrings1[7] = s;
				string pom = "";
				int jestLokalnaValuta = (int)podaciEvidentPlacanje.jestLokalnaValuta[i];
				// For a foreign-currency row the amount cell becomes "[foreign amount CODE] local
				// amount". For example, an item of 100 with code EUR and a local amount of
				// 11723.45 shows both, each formatted by Razno.konvertujBrojUnovac. Local-currency
				// rows show only the local amount.
				if ( jestLokalnaValuta == 0 )
				{
					s = podaciEvidentPlacanje.iznosIzvodValuta[i].ToString();
					if ( s.Length > 0 )
					{
						s = Razno.konvertujBrojUnovac(s);
					}
					pom += "[";
					pom += s;
					pom += " ";
					pom += podaciEvidentPlacanje.oznakaValuta[i].ToString();
					pom += "]";
				}
				s = podaciEvidentPlacanje.iznosIzvod[i].ToString();
				if ( s.Length > 0 )
				{
					s = Razno.konvertujBrojUnovac(s);
				}
				if ( pom.Length > 0 )
				{
					s = pom + " " + s;
				}
				rowStrings1[8] = s;
				ListViewItem lvi = new ListViewItem(rowStrings1[0]);
				for( int n=1; n<rowStrings1.Length; n++ )
				{
					lvi.SubItems.Add(rowStrings1[n]);
				}
				listView1.Items.Add(lvi);
				// A statement item shown once per document it pays counts toward the totals once.
				if ( !podaciEvidentPlacanje.idIzvodStavka.GetRange(0, i).Contains(podaciEvidentPlacanje.idIzvodStavka[i]) )
					podaciTotali.popuniStr(podaciEvidentPlacanje.iznosIzvod[i].ToString(), 
						(int)podaciEvidentPlacanje.uplata[i]);
			}
			// Totals are inserted only after every data row is in the view, because their
			// positions come from data-row indexes.
			prikaziUplateIsplateSaldo();
		}
		/// <summary>
		/// Inserts the totals into the view. It relies on the sort having put all uplata 1 rows
		/// before all uplata 0 rows. Example: payments in rows 0 to 2 and payouts in rows 3 and 4.
		/// The payment total goes in at 3 with a blank row at 4, which pushes the payouts to 5 and
		/// 6. The payout total goes in at 7 with a blank row at 8, and the saldo row goes in at 9.
		/// </summary>
		private void prikaziUplateIsplateSaldo()
		{
			int indexPoslUplate = -1;
			int indexPoslIsplate = -1;
			for ( int i=0; i<podaciEvidentPlacanje.idIzvod.Count; i++ )
			{
				int uplata = (int)podaciEvidentPlacanje.uplata[i];
				if ( uplata == 0 )
				{
					indexPoslIsplate = i;
				}
				else if ( uplata == 1 )
				{
					indexPoslUplate = i;
				}
			}
			bool jestUplate = false;
			int redUbacivanja;
			if ( indexPoslUplate >= 0 )
			{
				jestUplate = true;
				redUbacivanja = indexPoslUplate + 1;
				ubaciRedSaldo(podaciTotali.uplateSaldo, 1, redUbacivanja);
			}
			bool jestIsplate = false;
			if ( indexPoslIsplate >= 0 )
			{
				jestIsplate = true;
				// The payment total and its blank row sit above every payout row, so the last
				// payout has moved down by two.
				if ( jestUplate )
					indexPoslIsplate = indexPoslIsplate + 2;
				redUbacivanja = indexPoslIsplate + 1;
				ubaciRedSaldo(podaciTotali.isplateSaldo, 2, redUbacivanja);
			}
			if ( jestUplate || jestIsplate )
			{
				// The saldo row always goes last and is added when either group exists.
				redUbacivanja = listView1.Items.Count;
				ubaciRedSaldo(podaciTotali.saldo, 3, redUbacivanja);
			}
		}
		/// <summary>
		/// Inserts one bold total row at redUbacivanje. Kind 1 is payments, kind 2 is payouts and
		/// kind 3 is the saldo. The label goes in cell 5, the sign in cell 7 and the amount in cell
		/// 8. Kinds 1 and 2 also insert a blank row below the total.
		/// </summary>
		private void ubaciRedSaldo(string saldo, int saldoVrsta, int redUbacivanje)
		{
			String[] rowStrings = new String[9];
			rowStrings[0] = "";
			rowStrings[1] = "";
			rowStrings[2] = "";
			rowStrings[3] = "";
			rowStrings[4] = "";
			double dbl = 0;
			string bStr;
			switch ( saldoVrsta )
			{
				case 1:
					rowStrings[5] = "Ukupna uplata:";
					rowStrings[7] = "+";
					break;
				case 2:
					rowStrings[5] = "Ukupna isplata:";
					rowStrings[7] = "-";
					break;
				case 3:
					rowStrings[5] = "Saldo:";
					// For the saldo, the sign comes from the value: "-" when negative, "" when
					// zero, otherwise "+". The amount cell then shows the absolute value. Example:
					// "-250.5" becomes sign "-" and amount 250.5.
					bStr = saldo;
					bStr = Razno.pripremiStrKonvBroj(bStr);
					dbl = double.Parse(bStr);
					dbl = Math.Round(dbl, 2);
					rowStrings[7] = "+";
					if ( dbl < 0 )
					{
						rowStrings[7] = "-";
					}
					else if ( dbl == 0 )
					{
						rowStrings[7] = "";
					}
					break;
			}
			string bStr1 = saldo;
			if ( saldoVrsta == 3 )
			{
				if ( dbl < 0 )
				{
					dbl = -dbl;
					dbl = Math.Round(dbl, 2);
				}
				bStr1 = dbl.ToString();
				bStr1 = Razno.usaglasiDecSeparator(bStr1);
			}
			// Totals for kinds 1 and 2 are shown as stored in podaciTotali. Only the saldo is
			// re-rendered from dbl.
			bStr1 = Razno.konvertujBrojUnovac(bStr1);
			rowStrings[8] = bStr1;
			ListViewItem lvi = new ListViewItem(rowStrings[0]);
			Font fnt = lvi.Font;
			Font fnt1 = new Font(fnt, FontStyle.Bold);
			lvi.Font = fnt1;
			for( int i=1; i<rowStrings.Length; i++ )
			{
				lvi.SubItems.Add(rowStrings[i]);
			}
			listView1.Items.Insert(redUbacivanje, lvi);
			// The blank row separates the payment and payout blocks. The offset of two used in
			// prikaziUplateIsplateSaldo counts this row.
			if ( saldoVrsta != 3 )
			{
				int redUbaci = redUbacivanje + 1;
				ubaciPrazanRed(redUbaci);
			}
		}
		/// <summary>
		/// Inserts a row of nine empty cells at redUbacivanje.
		/// </summary>
		private void ubaciPrazanRed(int redUbacivanje)
		{
			String[] rowStrings = new String[9];
			for ( int i=0; i<rowStrings.Length; i++ )
			{
				rowStrings[i] = "";
			}
			ListViewItem lvi = new ListViewItem(rowStrings[0]);
			for( int i=1; i<rowStrings.Length; i++ )
			{
				lvi.SubItems.Add(rowStrings[i]);
			}
			listView1.Items.Insert(redUbacivanje, lvi);
		}

		/// <summary>
		/// Reloads only when the date really changed.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			if ( promenaDatuma(ref textBox1, ref podaciDatum) )
			{
				nadjiPodatke();
			}
		}
		/// <summary>
		/// Opens frmIzborDatuma on the current date. It returns true only when the user confirms a
		/// different day, after updating both the text box and the stored date. Cancelling or
		/// choosing the same day returns false, so no reload runs.
		/// </summary>
		private bool promenaDatuma(ref System.Windows.Forms.TextBox poljeDatum,
			ref frmPregledPlacenognaDanO.PodaciDatum podaciDatum) 
		{
			string datumStr = podaciDatum.datum;
			DateTime datum;
			datum = DateTime.Parse(datumStr).Date;
			frmIzborDatuma frmID = new frmIzborDatuma(datum);
			if ( frmID.ShowDialog() == DialogResult.OK ) 
			{
				DateTime datumIzbor;
				datumIzbor = frmID.datumIzbor.Date;
				if ( datumIzbor == datum ) 
				{
					return false;
				}
				datumStr = datumIzbor.ToString();
				int pom = datumStr.IndexOf(" ");  
				if ( pom > 0 )
				{  
					datumStr = datumStr.Substring(0,pom); 
				}
				poljeDatum.Text = datumStr;
				// podaciDatum is the form's field passed by ref, so this assignment updates the
				// field itself and not a copy of the struct.
				podaciDatum.datum = datumStr;
				return true;
			}
			else 
				return false;
		}

		/// <summary>
		/// Builds the report data as XML lines: a declaration, a Koren root, a DanTag holding the
		/// date, and one Red element per list row with nine child elements taken from cells 0 to 8.
		/// </summary>
		private void button2_Click(object sender, System.EventArgs e)
		{
			string zagL = "<?xml version=\"1.0\"?>";
			string zagG = "<Koren>";
			string zagZ = "</Koren>";
			ArrayList alstr = new ArrayList();
			alstr.Add(zagL); alstr.Add(zagG);
			string zagT1 = "<";
			string zagT2 = ">";
			string zagT3 = "/";

			ArrayList tagovi = new ArrayList();
			ArrayList tagVrednosti = new ArrayList();
			tagovi.Add("DanTag");
			string datum = podaciDatum.datum;
			tagVrednosti.Add(datum);
			// The tag loop has a single entry, and the date goes in without escaping.
			for ( int i=0; i<tagovi.Count; i++ )
			{
				string str = zagT1;
				str += tagovi[i].ToString();
				str += zagT2;
				str += tagVrednosti[i].ToString();
				str += zagT1;
				str += zagT3;
				str += tagovi[i].ToString();
				str += zagT2;
				alstr.Add(str);
			}

			string redTag = "Red";
			string rBrTag = "RBrTag";
			string PartnerTag = "PartnerTag";
			string DatumTag = "DatumTag";
			string IzvodTag = "IzvodTag";
			string OsnovTag = "OsnovTag";
			string PolisaTag = "PolisaTag";
			string BrokerTag = "BrokerTag";
			string PMTTag = "PMT";
			string IznosTag = "IznosTag";
			// This covers every list item, including the total, blank and saldo rows, so the
			// report shows the same rows as the screen.
			for ( int i=0; i<listView1.Items.Count; i++ )
			{
				ListViewItem lvi = listView1.Items[i];
				string str = zagT1;
				str += redTag;
				str += zagT2;
				alstr.Add(str);
				str = zagT1;
				str += rBrTag;
				str += zagT2;
				// SecurityElement.Escape replaces XML special characters in cell text so names and
				// labels cannot break the markup.
				str += System.Security.SecurityElement.Escape(lvi.SubItems[0].Text);
				str += zagT1;
				str += zagT3;
				str += rBrTag;
				str += zagT2;
				alstr.Add(str);
				str = zagT1;
				str += PartnerTag;
				str += zagT2;
				str += System.Security.SecurityElement.Escape(lvi.SubItems[1].Text);
				str += zagT1;
				str += zagT3;
				str += PartnerTag;
				str += zagT2;
				alstr.Add(str);
				str = zagT1;
				str += DatumTag;
				str += zagT2;
				str += System.Security.SecurityElement.Escape(lvi.SubItems[2].Text);
				str += zagT1;
				str += zagT3;
				str += DatumTag;
				str += zagT2;
				alstr.Add(str);
				str = zagT1;
				str += IzvodTag;
				str += zagT2;
				str += System.Security.SecurityElement.Escape(lvi.SubItems[3].Text);
				str += zagT1;
				str += zagT3;
				str += IzvodTag;
				str += zagT2;
				alstr.Add(str);
				str = zagT1;
				str += OsnovTag;
				str += zagT2;
				str += System.Security.SecurityElement.Escape(lvi.SubItems[4].Text);
				str += zagT1;
				str += zagT3;
				str += OsnovTag;
				str += zagT2;
				alstr.Add(str);
				str = zagT1;
				str += PolisaTag;
				str += zagT2;
				str += System.Security.SecurityElement.Escape(lvi.SubItems[5].Text);
				str += zagT1;
				str += zagT3;
				str += PolisaTag;
				str += zagT2;
				alstr.Add(str);
				str = zagT1;
				str += BrokerTag;
				str += zagT2;
				str += System.Security.SecurityElement.Escape(lvi.SubItems[6].Text);
				str += zagT1;
				str += zagT3;
				str += BrokerTag;
				str += zagT2;
				alstr.Add(str);
				str = zagT1;
				str += PMTTag;
				str += zagT2;
				str += System.Security.SecurityElement.Escape(lvi.SubItems[7].Text);
				str += zagT1;
				str += zagT3;
				str += PMTTag;
				str += zagT2;
				alstr.Add(str);
				str = zagT1;
				str += IznosTag;
				str += zagT2;
				str += System.Security.SecurityElement.Escape(lvi.SubItems[8].Text);
				str += zagT1;
				str += zagT3;
				str += IznosTag;
				str += zagT2;
				alstr.Add(str);
				str = zagT1;
				str += zagT3;
				str += redTag;
				str += zagT2;
				alstr.Add(str);
			}
			alstr.Add(zagZ);
			napraviPraviloTransform(ref alstr);
		}
		/// <summary>
		/// Replaces the data file in the print folder with the given lines, then transforms it with
		/// the EvidencijaUplateXSLT.xml template from the same folder.
		/// </summary>
		private void napraviPraviloTransform(ref ArrayList podaci)
		{
			string imeFajlaPsmf = "praviloEvidencijaUplate.xml";
			string adresaPsmf = Razno.folderAplikacije + Razno.folderStampaO + imeFajlaPsmf;
			if ( File.Exists(adresaPsmf) )
			{
				File.Delete(adresaPsmf);
			}
			StreamWriter swr = File.CreateText(adresaPsmf);
			for ( int i=0; i<podaci.Count; i++ )
			{
				string pom;
				pom = podaci[i].ToString();
				swr.WriteLine(pom);
			}
			swr.Flush();
			swr.Close();
			string imeFajlaPom = "EvidencijaUplateXSLT.xml";
			string adresaPom = Razno.folderAplikacije + Razno.folderStampaO + imeFajlaPom;
			transformisi(adresaPsmf, adresaPom);
		}
		/// <summary>
		/// The template and data load outside the try, so their errors are not caught here. Inside
		/// the try it deletes any old output, writes the transform result as indented UTF-8 with a
		/// standalone declaration, and opens it.
		/// </summary>
		private void transformisi(string adresaPodataka, string adresaSablona)
		{
			XslTransform MyXslTransform = new XslTransform();
			MyXslTransform.Load(adresaSablona);
			XPathDocument Mydoc = new XPathDocument(adresaPodataka);
			string imeFajla = "Pregled evidentiranih uplata i isplata.xml";
			string adresaFajla = Razno.folderAplikacije + Razno.folderStampaO + imeFajla;
			try
			{
				if ( File.Exists(adresaFajla) )
				{
					File.Delete(adresaFajla);
				}
				UTF8Encoding utEnc = new UTF8Encoding();
				// new UTF8Encoding() writes no byte order mark.
				XmlTextWriter xtwr = new XmlTextWriter(adresaFajla, utEnc);
				xtwr.Formatting = Formatting.Indented;
				xtwr.WriteStartDocument(true);
				MyXslTransform.Transform(Mydoc, null, xtwr, null);
				xtwr.Close();
				prikaziIzvestaj(adresaFajla);
			}
			catch
			{
				// Any failure in deleting, writing or opening the output shows this message. That
				// includes an output file still held open from an earlier run.
				string message;
				message = "Izveštaj je već startovan.\r\n";
				message += "Nije moguće startovanje izveštaja.";
				Razno.ObavestenjeGenericko(message);
			}
		}
		/// <summary>
		/// UseShellExecute opens the file with whatever program the system associates with its
		/// extension, not as an executable.
		/// </summary>
		private void prikaziIzvestaj(string adresaIzvestaj)
		{
			Process prociz = new Process();
			prociz.StartInfo.FileName = adresaIzvestaj;
			prociz.StartInfo.UseShellExecute = true;
			prociz.Start();
		}
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if ( components != null ) 
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.button1 = new System.Windows.Forms.Button();
			this.listView1 = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
			this.button2 = new System.Windows.Forms.Button();
			this.button3 = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(10, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(105, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Evidentirano na dan:";
			// 
			// textBox1
			// 
			this.textBox1.BackColor = System.Drawing.Color.White;
			this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBox1.Location = new System.Drawing.Point(114, 13);
			this.textBox1.Name = "textBox1";
			this.textBox1.ReadOnly = true;
			this.textBox1.Size = new System.Drawing.Size(91, 20);
			this.textBox1.TabIndex = 1;
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(205, 12);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(26, 22);
			this.button1.TabIndex = 2;
			this.button1.Text = "...";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// listView1
			// 
			this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						this.columnHeader1,
																						this.columnHeader2,
																						this.columnHeader7,
																						this.columnHeader3,
																						this.columnHeader4,
																						this.columnHeader5,
																						this.columnHeader9,
																						this.columnHeader8,
																						this.columnHeader6});
			this.listView1.FullRowSelect = true;
			this.listView1.GridLines = true;
			this.listView1.Location = new System.Drawing.Point(12, 39);
			this.listView1.MultiSelect = false;
			this.listView1.Name = "listView1";
			this.listView1.Size = new System.Drawing.Size(974, 430);
			this.listView1.TabIndex = 3;
			this.listView1.UseCompatibleStateImageBehavior = false;
			this.listView1.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "r. br.";
			this.columnHeader1.Width = 40;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Partner";
			this.columnHeader2.Width = 220;
			// 
			// columnHeader7
			// 
			this.columnHeader7.Text = "Datum";
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "Izvod";
			this.columnHeader3.Width = 70;
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "Osnov za uplatu / isplatu";
			this.columnHeader4.Width = 140;
			// 
			// columnHeader5
			// 
			this.columnHeader5.Text = "Polisa";
			this.columnHeader5.Width = 100;
			// 
			// columnHeader9
			// 
			this.columnHeader9.Text = "Broker";
			this.columnHeader9.Width = 170;
			// 
			// columnHeader8
			// 
			this.columnHeader8.Text = "";
			this.columnHeader8.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.columnHeader8.Width = 30;
			// 
			// columnHeader6
			// 
			this.columnHeader6.Text = "Iznos";
			this.columnHeader6.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeader6.Width = 140;
			// 
			// button2
			// 
			this.button2.Location = new System.Drawing.Point(12, 469);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(129, 23);
			this.button2.TabIndex = 4;
			this.button2.Text = "Štampaj...";
			this.button2.UseVisualStyleBackColor = true;
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// button3
			// 
			this.button3.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button3.Location = new System.Drawing.Point(856, 484);
			this.button3.Name = "button3";
			this.button3.Size = new System.Drawing.Size(130, 23);
			this.button3.TabIndex = 5;
			this.button3.Text = "I&zlaz";
			this.button3.UseVisualStyleBackColor = true;
			// 
			// frmPregledPlacenognaDanO
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.button3;
			this.ClientSize = new System.Drawing.Size(1000, 517);
			this.Controls.Add(this.button3);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.listView1);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = global::Osiguranje.Properties.Resources.dalnelor;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmPregledPlacenognaDanO";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Pregled evidentiranog plaćenog na dan...";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		/// <summary>
		/// Three totals kept as decimal strings: payments, payouts and the signed balance.
		/// </summary>
		public struct PodaciTotali
		{
			public string uplateSaldo;
			public string isplateSaldo;
			public string saldo;
			public PodaciTotali(string uplateSaldo, string isplateSaldo, string saldo)
            {
				this.uplateSaldo = uplateSaldo;
				this.isplateSaldo = isplateSaldo;
				this.saldo = saldo;
			}
			/// <summary>
			/// Adds iznos to the payout total when jestUplata is 0, or to the payment total when it
			/// is 1. It then adds iznos to saldo, or subtracts it for 0. Every step parses, rounds
			/// to 2 places and stores back as text. Example: from "0.00", payment 150.25 gives
			/// payments 150.25 and saldo 150.25; a payout of 50 then gives payouts 50 and saldo
			/// 100.25.
			/// </summary>
			public void popuniStr(string iznos, int jestUplata)
			{
				string bStr = uplateSaldo;
				// For other values of jestUplata, bStr reads the payment total but neither total
				// is written back. saldo still adds the amount.
				if ( jestUplata == 0 ) bStr = isplateSaldo;
				bStr = Razno.pripremiStrKonvBroj(bStr);
				double bdbl = double.Parse(bStr);
				bdbl = Math.Round(bdbl, 2);
				string iStr = iznos;
				iStr = Razno.pripremiStrKonvBroj(iStr);
				double idbl = double.Parse(iStr);
				idbl =  Math.Round(idbl, 2);
				double susdbl = bdbl + idbl;
				susdbl = Math.Round(susdbl, 2);
				string ssStr = susdbl.ToString();
				ssStr = Razno.usaglasiDecSeparator(ssStr);
				if ( jestUplata == 0 )
				{
					isplateSaldo = ssStr;
				}
				else if ( jestUplata == 1 )
				{
					uplateSaldo = ssStr;
				}
				string sStr = saldo;
				sStr = Razno.pripremiStrKonvBroj(sStr);
				double sdbl = double.Parse(sStr);
				sdbl = Math.Round(sdbl, 2);
				if ( jestUplata == 0 ) 
				{
					idbl = -idbl;
					idbl = Math.Round(idbl, 2);
				}
				double ssdbl = sdbl + idbl;
				ssdbl = Math.Round(ssdbl, 2);
				string sfStr = ssdbl.ToString();
				sfStr = Razno.usaglasiDecSeparator(sfStr);
				saldo = sfStr;
			}
			public void isprazniStr()
			{
				uplateSaldo = "0.00";
				isplateSaldo = "0.00";
				saldo = "0.00";
			}
		}
		public struct PodaciEvidentPlacanje
		{
			public ArrayList rBr;
			public ArrayList idPartner;
			public ArrayList sifraPartner;
			public ArrayList nazivPartner;
			public ArrayList sifraNazivPartner;
			public ArrayList idIzvod;
			public ArrayList idIzvodStavka;
			public ArrayList datumIzvod;
			public ArrayList oznakaIzvod;
			public ArrayList idDokOsnov;
			public ArrayList oznakaDokOsnov;
			public ArrayList idPolisa;
			public ArrayList oznakaPolisa;
			public ArrayList broker;
			public ArrayList iznosIzvod;
			public ArrayList uplata;
			public ArrayList jestLokalnaValuta;
			public ArrayList iznosIzvodValuta;
			public ArrayList idValuta;
			public ArrayList oznakaValuta;
			public PodaciEvidentPlacanje(ref ArrayList rBr, ref ArrayList idPartner, ref ArrayList sifraPartner, 
				ref ArrayList nazivPartner, ref ArrayList sifraNazivPartner, ref ArrayList idIzvod, ref ArrayList idIzvodStavka, 
				ref ArrayList datumIzvod, ref ArrayList oznakaIzvod, ref ArrayList idDokOsnov, ref ArrayList oznakaDokOsnov, 
				ref ArrayList idPolisa, ref ArrayList oznakaPolisa, ref ArrayList broker, ref ArrayList iznosIzvod, 
				ref ArrayList uplata, ref ArrayList jestLokalnaValuta, ref ArrayList iznosIzvodValuta, ref ArrayList idValuta, 
				ref ArrayList oznakaValuta)
            {
				this.rBr = rBr;
				this.idPartner = idPartner;
				this.sifraPartner = sifraPartner;
				this.nazivPartner = nazivPartner;
				this.sifraNazivPartner = sifraNazivPartner;
				this.idIzvod = idIzvod;
				this.idIzvodStavka = idIzvodStavka;
				this.datumIzvod = datumIzvod;
				this.oznakaIzvod = oznakaIzvod;
				this.idDokOsnov = idDokOsnov;
				this.oznakaDokOsnov = oznakaDokOsnov;
				this.idPolisa = idPolisa;
				this.oznakaPolisa = oznakaPolisa;
				this.broker = broker;
				this.iznosIzvod = iznosIzvod;
				this.uplata = uplata;
				this.jestLokalnaValuta = jestLokalnaValuta;
				this.iznosIzvodValuta = iznosIzvodValuta;
				this.idValuta = idValuta;
				this.oznakaValuta = oznakaValuta;
			}
			/// <summary>
			/// Appends one new row to every list from a statement-item result row. zadnjiRed
			/// receives the row's index, which is the count before the add. idIzvodStavka and
			/// idPartner are returned so the caller can run the follow-up lookups. Document, policy
			/// and broker columns get placeholders that the dopuniStr methods fill later.
			/// </summary>
			public void popuniStrEvidentIzvod(DataRow dr, ref int idIzvodStavka, ref int idPartner, 
				ref int zadnjiRed)
            {
				zadnjiRed = this.idIzvodStavka.Count;
				rBr.Add(0);
				idPartner = 0;
				if ( dr["PARTNER"] != System.DBNull.Value ) idPartner = (int) dr["PARTNER"];
				this.idPartner.Add(idPartner);
				sifraPartner.Add("");
				nazivPartner.Add("");
				sifraNazivPartner.Add("");
				int intpom = (int) dr["DOKUMENT"];
				idIzvod.Add(intpom);
				idIzvodStavka = (int) dr["DOKUMENTSTAVKA"];
				this.idIzvodStavka.Add(idIzvodStavka);
				string strpom = dr["BROJ"].ToString();
				oznakaIzvod.Add(strpom);
				strpom = dr["DATUMIZDAVANJA"].ToString();
				int pom = strpom.IndexOf(" ");  
				if ( pom > 0 )
				{  
					strpom = strpom.Substring(0, pom); 
				}
				datumIzvod.Add(strpom);
				idDokOsnov.Add(0);
				oznakaDokOsnov.Add("");
				idPolisa.Add(0);
				oznakaPolisa.Add("");
				broker.Add("");
				// The local amount is IZNOSOSNOVICA rounded to 2 places, times KURS rounded to 4,
				// rounded to 2 again. Example: 100.00 at 117.2345 gives 11723.45. The unconverted
				// amount is kept for the foreign-currency display.
				string strKurs = dr["KURS"].ToString();
				strKurs = Razno.usaglasiDecSeparator(strKurs);
				strKurs = Razno.pripremiStrKonvBroj(strKurs);
				double dblKurs = double.Parse(strKurs);
				dblKurs = Math.Round(dblKurs, 4);
				string strIznosOsn = dr["IZNOSOSNOVICA"].ToString();
				strIznosOsn = Razno.usaglasiDecSeparator(strIznosOsn);
				strIznosOsn = Razno.pripremiStrKonvBroj(strIznosOsn);
				double dblIznosOsn = double.Parse(strIznosOsn);
				dblIznosOsn = Math.Round(dblIznosOsn, 2);
				double dblIznosOsnV = dblIznosOsn;
				dblIznosOsnV = Math.Round(dblIznosOsnV, 2);
				dblIznosOsn = dblIznosOsn * dblKurs;
				dblIznosOsn = Math.Round(dblIznosOsn, 2);
				strpom = dblIznosOsn.ToString();
				strpom = Razno.usaglasiDecSeparator(strpom);
				iznosIzvod.Add(strpom);
				intpom = int.Parse(dr["UPLATA"].ToString());
				uplata.Add(intpom);
				int jestLokalValuta = 0;
				intpom = int.Parse(dr["LOKALNAVALUTA"].ToString());
				// Any nonzero LOKALNAVALUTA counts as local currency and is stored as 1.
				if ( intpom != 0 ) 
				{
					jestLokalValuta = 1;
				}
				this.jestLokalnaValuta.Add(jestLokalValuta);
				// Only foreign-currency rows keep the unconverted amount and the currency code.
				// Local rows get empty strings in both.
				if ( jestLokalValuta == 0 ) 
				{ 
					strpom = dblIznosOsnV.ToString();
					strpom = Razno.usaglasiDecSeparator(strpom);
					iznosIzvodValuta.Add(strpom); 
					intpom = (int) dr["VALUTA"];
					idValuta.Add(intpom); 
					strpom = dr["OZNAKAVALUTA"].ToString();
					oznakaValuta.Add(strpom); 
				}
				else 
				{ 
					this.iznosIzvodValuta.Add("");
					idValuta.Add(intpom); 
					oznakaValuta.Add(""); 
				}
			}
			/// <summary>
			/// Writes the partner's code and name into row zadnjiRed, and their combination as
			/// "[code] name", which is what the Partner column shows.
			/// </summary>
			public void dopuniStrPartner(DataRow dr, int zadnjiRed)
            {
				string sifra = dr["SIFRA"].ToString();
				sifraPartner[zadnjiRed] = sifra;
				string naziv = dr["NAZIV"].ToString();
				nazivPartner[zadnjiRed] = naziv;
				string sifnaz = "[";
				sifnaz += sifra; 
				sifnaz += "] ";
				sifnaz += naziv;
				sifraNazivPartner[zadnjiRed] = sifnaz;
			}
			/// <summary>
			/// Fills the document columns of an existing row. idPolisa and idPartner come back as 0
			/// when the document has no policy or partner, which tells the caller to skip those
			/// lookups.
			/// </summary>
			public void dopuniStrDokOsnov(DataRow dr, ref int idPartner, ref int idPolisa, int zadnjiRed)
			{
				int intpom = (int) dr["DOKUMENT"];
				this.idDokOsnov[zadnjiRed] = intpom;
				string strpom = dr["BROJ"].ToString();
				oznakaDokOsnov[zadnjiRed] = strpom;
				idPolisa = 0;
				if ( dr["POLISA"] != System.DBNull.Value ) 
				{
					idPolisa = (int) dr["POLISA"];
				}
				this.idPolisa[zadnjiRed] = idPolisa;
				idPartner = 0;
				// A document partner replaces the statement item's partner in this row. Its text
				// is blanked until nadjiPartnera fills it.
				if ( dr["PARTNER"] != System.DBNull.Value ) 
				{
					idPartner = (int) dr["PARTNER"];
					this.idPartner[zadnjiRed] = idPartner;
					sifraPartner[zadnjiRed] = "";
					nazivPartner[zadnjiRed] = "";
					sifraNazivPartner[zadnjiRed] = "";
				}
			}
			/// <summary>
			/// Stores the policy number and the broker as "[code] name", or empty when the left
			/// join found no broker.
			/// </summary>
			public void dopuniStrPolisa(DataRow dr, int zadnjiRed)
			{
				string strpom = dr["BROJ"].ToString();
				oznakaPolisa[zadnjiRed] = strpom;
				if ( dr["SIFRA"].ToString().Length > 0 ) strpom = "[" + dr["SIFRA"].ToString() + "] " + dr["NAZIV"].ToString();
				else strpom = "";
				broker[zadnjiRed] = strpom;
			}
			/// <summary>
			/// Appends a copy of row red to the end of every list. nadjiDokOsnov uses it to give
			/// each further linked document its own row.
			/// </summary>
			public void prepisiIdodajRed(int red)
			{
				int intpom = (int) rBr[red];
				rBr.Add(intpom);
				intpom = (int) idPartner[red];
				idPartner.Add(intpom);
				string strpom = sifraPartner[red].ToString();
				sifraPartner.Add(strpom);
				strpom = nazivPartner[red].ToString();
				nazivPartner.Add(strpom);
				strpom = sifraNazivPartner[red].ToString();
				sifraNazivPartner.Add(strpom);
				intpom = (int) idIzvod[red];
				idIzvod.Add(intpom);
				intpom = (int) idIzvodStavka[red];
				idIzvodStavka.Add(intpom);
				strpom = datumIzvod[red].ToString();
				datumIzvod.Add(strpom);
				strpom = oznakaIzvod[red].ToString();
				oznakaIzvod.Add(strpom);
				intpom = (int) idDokOsnov[red];
				idDokOsnov.Add(intpom);
				strpom = oznakaDokOsnov[red].ToString();
				oznakaDokOsnov.Add(strpom);
				intpom = (int) idPolisa[red];
				idPolisa.Add(intpom);
				strpom = oznakaPolisa[red].ToString();
				oznakaPolisa.Add(strpom);
				strpom = broker[red].ToString();
				broker.Add(strpom);
				strpom = iznosIzvod[red].ToString();
				iznosIzvod.Add(strpom);
				intpom = (int) uplata[red];
				uplata.Add(intpom);
				intpom = (int) jestLokalnaValuta[red];
				jestLokalnaValuta.Add(intpom);
				strpom = iznosIzvodValuta[red].ToString();
				iznosIzvodValuta.Add(strpom);
				intpom = (int) idValuta[red];
				idValuta.Add(intpom);
				strpom = oznakaValuta[red].ToString();
				oznakaValuta.Add(strpom);
			}
			/// <summary>
			/// The order matters. Payments are grouped ahead of payouts first, then each group is
			/// sorted by statement date on its own, and the date pass never moves a row across
			/// groups.
			/// </summary>
			public void sortiraj()
			{
				sortirajPoUplatama();
				sortirajPoDatumu(0);
				sortirajPoDatumu(1);
			}
			/// <summary>
			/// For each position holding a row whose uplata is not 1, it swaps in every later row
			/// whose uplata is not 0. After the pass, every 1 row stands ahead of every 0 row,
			/// though their order within the group is shuffled until the date sort.
			/// </summary>
			private void sortirajPoUplatama()
			{
				for ( int i=0; i<idIzvod.Count-1; i++ )
				{
					int ipom = (int) uplata[i];
					if ( ipom == 1 ) continue;
					for ( int j=i+1; j<idIzvod.Count; j++ )
					{
						int jpom = (int) uplata[j];
						if ( jpom == 0 ) continue;
						obrniRedove(i, j);
					}
				}
			}
			/// <summary>
			/// A selection-style sort that only compares rows whose uplata equals uplataIsplata. It
			/// leaves each group in ascending date order, with dates parsed from the stored text in
			/// the current culture.
			/// </summary>
			private void sortirajPoDatumu(int uplataIsplata)
			{
				for ( int i=0; i<idIzvod.Count-1; i++ )
				{
					int ipom = (int) uplata[i];
					if ( ipom != uplataIsplata ) continue;
					string datumIStr = datumIzvod[i].ToString();
					DateTime datumI = DateTime.Parse(datumIStr).Date;
					for ( int j=i+1; j<idIzvod.Count; j++ )
					{
						int jpom = (int) uplata[j];
						if ( jpom != uplataIsplata ) continue;
						string datumJStr = datumIzvod[j].ToString();
						DateTime datumJ = DateTime.Parse(datumJStr).Date;
						if ( DateTime.Compare(datumI, datumJ) > 0 )
						{
							obrniRedove(i, j);
							// After the swap, position i holds row j's date, so later comparisons
							// run against the new smallest date.
							datumI = datumJ;
						}
					}
				}
			}
			/// <summary>
			/// Swaps two rows across all twenty lists. Leaving out a list would pair one row's
			/// values with another's.
			/// </summary>
			private void obrniRedove(int prviRed, int drugiRed)
			{
				int intpom = (int) rBr[prviRed];
				rBr[prviRed] = rBr[drugiRed];
				rBr[drugiRed] = intpom;
				intpom = (int) idPartner[prviRed];
				idPartner[prviRed] = idPartner[drugiRed];
				idPartner[drugiRed] = intpom;
				string strpom = sifraPartner[prviRed].ToString();
				sifraPartner[prviRed] = sifraPartner[drugiRed];
				sifraPartner[drugiRed] = strpom;
				strpom = nazivPartner[prviRed].ToString();
				nazivPartner[prviRed] = nazivPartner[drugiRed];
				nazivPartner[drugiRed] = strpom;
				strpom = sifraNazivPartner[prviRed].ToString();
				sifraNazivPartner[prviRed] = sifraNazivPartner[drugiRed];
				sifraNazivPartner[drugiRed] = strpom;
				intpom = (int) idIzvod[prviRed];
				idIzvod[prviRed] = idIzvod[drugiRed];
				idIzvod[drugiRed] = intpom;
				intpom = (int) idIzvodStavka[prviRed];
				idIzvodStavka[prviRed] = idIzvodStavka[drugiRed];
				idIzvodStavka[drugiRed] = intpom;
				strpom = datumIzvod[prviRed].ToString();
				datumIzvod[prviRed] = datumIzvod[drugiRed];
				datumIzvod[drugiRed] = strpom;
				strpom = oznakaIzvod[prviRed].ToString();
				oznakaIzvod[prviRed] = oznakaIzvod[drugiRed];
				oznakaIzvod[drugiRed] = strpom;
				intpom = (int) idDokOsnov[prviRed];
				idDokOsnov[prviRed] = idDokOsnov[drugiRed];
				idDokOsnov[drugiRed] = intpom;
				strpom = oznakaDokOsnov[prviRed].ToString();
				oznakaDokOsnov[prviRed] = oznakaDokOsnov[drugiRed];
				oznakaDokOsnov[drugiRed] = strpom;
				intpom = (int) idPolisa[prviRed];
				idPolisa[prviRed] = idPolisa[drugiRed];
				idPolisa[drugiRed] = intpom;
				strpom = oznakaPolisa[prviRed].ToString();
				oznakaPolisa[prviRed] = oznakaPolisa[drugiRed];
				oznakaPolisa[drugiRed] = strpom;
				strpom = broker[prviRed].ToString();
				broker[prviRed] = broker[drugiRed];
				broker[drugiRed] = strpom;
				strpom = iznosIzvod[prviRed].ToString();
				iznosIzvod[prviRed] = iznosIzvod[drugiRed];
				iznosIzvod[drugiRed] = strpom;
				intpom = (int) uplata[prviRed];
				uplata[prviRed] = uplata[drugiRed];
				uplata[drugiRed] = intpom;
				intpom = (int) jestLokalnaValuta[prviRed];
				jestLokalnaValuta[prviRed] = jestLokalnaValuta[drugiRed];
				jestLokalnaValuta[drugiRed] = intpom;
				strpom = iznosIzvodValuta[prviRed].ToString();
				iznosIzvodValuta[prviRed] = iznosIzvodValuta[drugiRed];
				iznosIzvodValuta[drugiRed] = strpom;
				intpom = (int) idValuta[prviRed];
				idValuta[prviRed] = idValuta[drugiRed];
				idValuta[drugiRed] = intpom;
				strpom = oznakaValuta[prviRed].ToString();
				oznakaValuta[prviRed] = oznakaValuta[drugiRed];
				oznakaValuta[drugiRed] = strpom;
			}
			/// <summary>
			/// Numbers the rows 1 to n in their current order. Copied rows get their own numbers
			/// too, replacing the number copied from the source row.
			/// </summary>
			public void obrojci()
			{
				for ( int i=0; i<this.idIzvod.Count; i++ ) 
				{
					int intpom = i + 1;
					rBr[i] = intpom;
				}
			}
			/// <summary>
			/// Empties every list while keeping the same instances that the struct and the form
			/// share.
			/// </summary>
			public void isprazniStr()
			{
				rBr.Clear();
				idPartner.Clear();
				sifraPartner.Clear();
				nazivPartner.Clear();
				sifraNazivPartner.Clear();
				idIzvod.Clear();
				idIzvodStavka.Clear();
				datumIzvod.Clear();
				oznakaIzvod.Clear();
				idDokOsnov.Clear();
				oznakaDokOsnov.Clear();
				idPolisa.Clear();
				oznakaPolisa.Clear();
				broker.Clear();
				iznosIzvod.Clear();
				uplata.Clear();
				jestLokalnaValuta.Clear();
				iznosIzvodValuta.Clear();
				idValuta.Clear();
				oznakaValuta.Clear();
			}
		}
		/// <summary>
		/// The selected day as date text, as cut from DateTime.ToString at the first space.
		/// </summary>
		public struct PodaciDatum
		{
			public string datum;
			public PodaciDatum(string datum)
            {
				this.datum = datum;
			}
		}
	}
}
