/*
 * Builds a premium summary form from a set of bordero rows, shows it in a ListView, and can export
 * it as a report. The caller sets podaciPeriod and then calls postaviPodatke once. That method
 * adds the bruto, tehnicki and rezijski amounts per idVrstaOsiguranja into the PodaciTotaliTarife
 * lists and sorts those rows. Each of those rows is then linked to its top-level O_OSIGURANJE row,
 * found by walking NAD_OSIGURANJE upward in the database. Those groups are summed into
 * PodaciTotaliOsig and then into PodaciTotali. The print button writes the ListView rows to an XML
 * file, applies an XSLT template to it and opens the result through the shell.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Xsl;
using System.Xml.XPath;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;
using System.Diagnostics;


namespace Osiguranje
{
	/// <summary>
	/// Summary description for frmObracunPremijaPrimljenSAO.
	/// </summary>
	public class frmObracunPremijaPrimljenSAO : System.Windows.Forms.Form
	{
		/// <summary>
		/// Holds the period start and end text that postaviPodatke puts into textBox1 and textBox2,
		/// and that Button5Click writes as the XML header elements.
		/// </summary>
		public struct PodaciPeriod
		{
			public string datumPoc;
			public string datumKraj;

			public PodaciPeriod(string datumPoc, string datumKraj)
			{
				this.datumPoc = datumPoc;
				this.datumKraj = datumKraj;
			}	
		}
		/// <summary>
		/// The constructor never assigns this field, so its strings stay null until the caller sets
		/// it. Set it before calling postaviPodatke or printing.
		/// </summary>
		public frmObracunPremijaPrimljenSAO.PodaciPeriod podaciPeriod;

		/// <summary>
		/// Stores the per-idVrstaOsiguranja sums as seven parallel ArrayLists. Index j means the
		/// same row in every list, so any add or swap must touch all seven to keep their counts and
		/// order aligned. Amounts are kept as text, and an empty string means nothing has been
		/// added to that row yet.
		/// </summary>
		public struct PodaciTotaliTarife
		{
			public ArrayList idTarifa;
			public ArrayList sifraTarifa;
			public ArrayList nazivTarifa;
			public ArrayList sifraNazivTarifa;
			public ArrayList brutoPremijaTarifa;
			public ArrayList tehnickiDeoTarifa;
			public ArrayList rezijskiDodatakTarifa;

			/// <summary>
			/// Keeps the given ArrayList references rather than new lists, so items added through
			/// the struct land in the caller's list objects.
			/// </summary>
			public PodaciTotaliTarife(ref ArrayList idTarifa, ref ArrayList sifraTarifa, ref ArrayList nazivTarifa, 
									  ref ArrayList sifraNazivTarifa, ref ArrayList brutoPremijaTarifa, 
									  ref ArrayList tehnickiDeoTarifa, ref ArrayList rezijskiDodatakTarifa)
			{
				this.idTarifa = idTarifa;
				this.sifraTarifa = sifraTarifa;
				this.nazivTarifa = nazivTarifa;
				this.sifraNazivTarifa = sifraNazivTarifa;
				this.brutoPremijaTarifa = brutoPremijaTarifa;
				this.tehnickiDeoTarifa = tehnickiDeoTarifa;
				this.rezijskiDodatakTarifa = rezijskiDodatakTarifa;
			}

			/// <summary>
			/// For each bordero row i, finds or appends the row whose idTarifa equals
			/// idVrstaOsiguranja[i], then adds that bordero row's three amounts into it. Each
			/// operand and each sum is rounded to 2 decimals. Example: an existing bruto of
			/// "100.50" plus a bordero bruto of "20.25" stores 120.75 as text. The sums build on
			/// whatever the lists already hold, so a second call on the same lists adds every
			/// bordero row again.
			/// </summary>
			public void svediPoTarifama(ref frmBorderoSAOSpoljaO.PodaciBorderoi podaciBorderoi)
			{
				// prebacivanje struktura borderoa u strukturu obracuna premija primljenih sa odredjenim periodom

				for (int i = 0; i < podaciBorderoi.id.Count; i++)
				{
					// The key is idVrstaOsiguranja, not id, so every bordero row with the same
					// value folds into one row.
					int idBordero = (int)podaciBorderoi.idVrstaOsiguranja[i];

					// trazenje tarife u dodatoj strukturi
					int red = -1;
					for (int j = 0; j < idTarifa.Count; j++)
					{
						int id = (int)idTarifa[j];
						if (idBordero == id)
						{
							red = j;
							break;
						}
					}

					// dodajRedTarifa appends, so the new row is always the last index.
					if (red == -1)
					{
						// red ne postoji, dodati ga
						dodajRedTarifa(ref podaciBorderoi, i);
						red = idTarifa.Count - 1;
					}


					// bruto premija
					double brutoDod = 0.0;
					// An empty stored amount, the state of a freshly added row, counts as 0
					// instead of reaching double.Parse.
					string brutoDodStr = brutoPremijaTarifa[red].ToString();
					if (brutoDodStr.Length > 0)
					{
						brutoDodStr = Razno.pripremiStrKonvBroj(brutoDodStr);
						brutoDod = double.Parse(brutoDodStr);
					}
					brutoDod = Math.Round(brutoDod, 2);

					double bruto = 0.0;
					string brutoStr = podaciBorderoi.brutoPremija[i].ToString();
					if (brutoStr.Length > 0)
					{
						brutoStr = Razno.pripremiStrKonvBroj(brutoStr);
						bruto = double.Parse(brutoStr);
					}
					bruto = Math.Round(bruto, 2);

					double brutoUk = brutoDod + bruto;
					brutoUk = Math.Round(brutoUk, 2);
					
					// The sum goes back to text through usaglasiDecSeparator, so a later
					// pripremiStrKonvBroj and double.Parse pass over it can read it again.
					string brutoUkStr = brutoUk.ToString();
					brutoUkStr = Razno.usaglasiDecSeparator(brutoUkStr);
					brutoPremijaTarifa[red] = brutoUkStr;


					// tehnicki deo
					double tehnDodDod = 0.0;
					string tehnDodStr = tehnickiDeoTarifa[red].ToString();
					if (tehnDodStr.Length > 0)
					{
						tehnDodStr = Razno.pripremiStrKonvBroj(tehnDodStr);
						tehnDodDod = double.Parse(tehnDodStr);
					}
					tehnDodDod = Math.Round(tehnDodDod, 2);

					double tehnDod = 0.0;
					string tehnStr = podaciBorderoi.tehnickiDeo[i].ToString();
					if (tehnStr.Length > 0)
					{
						tehnStr = Razno.pripremiStrKonvBroj(tehnStr);
						tehnDod = double.Parse(tehnStr);
					}
					tehnDod = Math.Round(tehnDod, 2);

					double tehnUk = tehnDodDod + tehnDod;
					tehnUk = Math.Round(tehnUk, 2);
					
					string tehnUkStr = tehnUk.ToString();
					tehnUkStr = Razno.usaglasiDecSeparator(tehnUkStr);
					tehnickiDeoTarifa[red] = tehnUkStr;


					// rezijski deo
					double rezDodDod = 0.0;
					string rezDodStr = rezijskiDodatakTarifa[red].ToString();
					if (rezDodStr.Length > 0)
					{
						rezDodStr = Razno.pripremiStrKonvBroj(rezDodStr);
						rezDodDod = double.Parse(rezDodStr);
					}
					rezDodDod = Math.Round(rezDodDod, 2);

					double rezDod = 0.0;
					string rezStr = podaciBorderoi.rezijskiDodatak[i].ToString();
					if (rezStr.Length > 0)
					{
						rezStr = Razno.pripremiStrKonvBroj(rezStr);
						rezDod = double.Parse(rezStr);
					}
					rezDod = Math.Round(rezDod, 2);

					double rezUk = rezDodDod + rezDod;
					rezUk = Math.Round(rezUk, 2);
					
					string rezUkStr = rezUk.ToString();
					rezUkStr = Razno.usaglasiDecSeparator(rezUkStr);
					rezijskiDodatakTarifa[red] = rezUkStr;
				}
			}

			/// <summary>
			/// Appends one row that copies the sifra, naziv and sifraNaziv text from bordero row
			/// redBorderoi. The three amounts start as empty strings. svediPoTarifama fills them in
			/// the same loop pass, so after that method no amount in these lists is empty.
			/// </summary>
			private void dodajRedTarifa(ref frmBorderoSAOSpoljaO.PodaciBorderoi podaciBorderoi, int redBorderoi)
			{
                // id
                int idBordero = (int)podaciBorderoi.idVrstaOsiguranja[redBorderoi];
                idTarifa.Add(idBordero);

                // sifra iz maticne
                string sifraBordero = podaciBorderoi.sifraVrstaOsiguranja[redBorderoi].ToString();
                sifraTarifa.Add(sifraBordero);

                // naziv iz maticne
                string nazivBordero = podaciBorderoi.nazivVrstaOsiguranja[redBorderoi].ToString();
                nazivTarifa.Add(nazivBordero);

                // sifra + naziv
                string strBordero = podaciBorderoi.sifraNazivVrstaOsiguranja[redBorderoi].ToString();
                sifraNazivTarifa.Add(strBordero);

                // bruto premija
                brutoPremijaTarifa.Add("");
			
                // tehnicki deo
                tehnickiDeoTarifa.Add("");

                // rezijski deo
                rezijskiDodatakTarifa.Add("");
			}

			/// <summary>
			/// An exchange sort by sifraTarifa in ascending order. After pass i, position i holds
			/// the smallest sifra from i to the end. Example with "30","10","20": pass 0 swaps "30"
			/// and "10", giving "10","30","20"; "20" is not below the new pivot "10". Pass 1 swaps
			/// "30" and "20", giving "10","20","30".
			/// </summary>
			public void sortirajTarife()
			{
				for (int i = 0; i < idTarifa.Count - 1; i++)
				{
					string sifraPoredjenje = sifraTarifa[i].ToString();

					for (int j = i + 1; j < idTarifa.Count; j++)
					{
						string sifraJPTPCelija = sifraTarifa[j].ToString();

						// String.Compare without options does a culture-sensitive text comparison,
						// not a numeric one. A sifra of "100" therefore sorts before "20".
						if (String.Compare(sifraJPTPCelija, sifraPoredjenje) < 0)
						{
							obrniRedove(i, j);
							// After the swap, row i holds the smaller sifra. The pivot must follow
							// it, or later j values would be compared against a value that is no
							// longer at position i.
							sifraPoredjenje = sifraJPTPCelija;
						}
					}
				}
			}
			/// <summary>
			/// Swaps rows prviRed and drugiRed in all seven lists together. A new parallel list
			/// added to the struct needs its own swap here, or its rows would drift out of step
			/// after sorting.
			/// </summary>
			private void obrniRedove(int prviRed, int drugiRed)
			{
				int id = (int)idTarifa[prviRed];
				idTarifa[prviRed] = idTarifa[drugiRed];
				idTarifa[drugiRed] = id;

				string sif = sifraTarifa[prviRed].ToString();
				sifraTarifa[prviRed] = sifraTarifa[drugiRed];
				sifraTarifa[drugiRed] = sif;

				string naziv = nazivTarifa[prviRed].ToString();
				nazivTarifa[prviRed] = nazivTarifa[drugiRed];
				nazivTarifa[drugiRed] = naziv;

				string sifraNaziv = sifraNazivTarifa[prviRed].ToString();
				sifraNazivTarifa[prviRed] = sifraNazivTarifa[drugiRed];
				sifraNazivTarifa[drugiRed] = sifraNaziv;

				string bruto = brutoPremijaTarifa[prviRed].ToString();
				brutoPremijaTarifa[prviRed] = brutoPremijaTarifa[drugiRed];
				brutoPremijaTarifa[drugiRed] = bruto;

				string tehn = tehnickiDeoTarifa[prviRed].ToString();
				tehnickiDeoTarifa[prviRed] = tehnickiDeoTarifa[drugiRed];
				tehnickiDeoTarifa[drugiRed] = tehn;

				string rez = rezijskiDodatakTarifa[prviRed].ToString();
				rezijskiDodatakTarifa[prviRed] = rezijskiDodatakTarifa[drugiRed];
				rezijskiDodatakTarifa[drugiRed] = rez;
			}
		}
		public frmObracunPremijaPrimljenSAO.PodaciTotaliTarife podaciTotaliTarife;

		/// <summary>
		/// Groups the PodaciTotaliTarife rows under their top-level O_OSIGURANJE row. Eight
		/// parallel lists share one index per group. redoviStruktTarife[k] is an ArrayList of the
		/// tarifa row indices that belong to group k. Amounts are text, as in PodaciTotaliTarife.
		/// </summary>
		public struct PodaciTotaliOsig
		{
			public ArrayList idOsig;
			public ArrayList sifraOsig;
			public ArrayList nazivOsig;
			public ArrayList sifraNazivOsig;
			public ArrayList brutoPremijaOsig;
			public ArrayList tehnickiDeoOsig;
			public ArrayList rezijskiDodatakOsig;
			public ArrayList redoviStruktTarife;
			
			public PodaciTotaliOsig(ref ArrayList idOsig, ref ArrayList sifraOsig, ref ArrayList nazivOsig, 
									ref ArrayList sifraNazivOsig, ref ArrayList brutoPremijaOsig, 
									ref ArrayList tehnickiDeoOsig, ref ArrayList rezijskiDodatakOsig, ref ArrayList redoviStruktTarife)
			{
				this.idOsig = idOsig;
				this.sifraOsig = sifraOsig;
				this.nazivOsig = nazivOsig;
				this.sifraNazivOsig = sifraNazivOsig;
				this.brutoPremijaOsig = brutoPremijaOsig;
				this.tehnickiDeoOsig = tehnickiDeoOsig;
				this.rezijskiDodatakOsig = rezijskiDodatakOsig;
				this.redoviStruktTarife = redoviStruktTarife;
			}

			/// <summary>
			/// Given the top-level row dr for tarifa row redTarife, adds redTarife to the group
			/// whose idOsig matches dr["OSIGURANJE"]. If no group matches, it creates one with
			/// empty amounts and a one-element index list. Repeated calls for the same tarifa row
			/// would list it twice, and it would then be summed twice.
			/// </summary>
			public void popuniStr(DataRow dr, int redTarife)
			{
				// da li vec postoji red za ovu vrstu osiguranja
				int red = -1;
				int idOsiguranja = (int)dr["OSIGURANJE"];
				for (int i = 0; i < idOsig.Count; i++)
				{
					int id = (int)idOsig[i];
					if (idOsiguranja == id)
					{
						red = i;
						break;
					}
				}


				if (red >= 0)
				{
					ArrayList lista = (ArrayList)redoviStruktTarife[red];
					lista.Add(redTarife);
					redoviStruktTarife[red] = lista;
				}
				else
				{
					// id
					idOsig.Add(idOsiguranja);

					// sifra
					string sifraNBS = dr["SIFRANBS"].ToString();
					sifraOsig.Add(sifraNBS);

					// naziv
					string naziv = dr["NAZIV"].ToString();
					nazivOsig.Add(naziv);

					// sifra + naziv
					string sifraPlusNaziv = "";
					// Example: SIFRANBS "10" and NAZIV "Abc" give "[10] Abc".
					sifraPlusNaziv += "[";
					sifraPlusNaziv += sifraNBS;
					sifraPlusNaziv += "] ";
					sifraPlusNaziv += naziv;
					sifraNazivOsig.Add(sifraPlusNaziv);

					// bruto premija
					brutoPremijaOsig.Add("");

					// tehnicki deo
					tehnickiDeoOsig.Add("");

					// rezijski deo
					rezijskiDodatakOsig.Add("");

					ArrayList lista = new ArrayList();
					lista.Add(redTarife);
					redoviStruktTarife.Add(lista);
				}
			}

			/// <summary>
			/// For each group, adds up the tarifa amounts at the indices in redoviStruktTarife and
			/// rounds each value and each running sum to 2 decimals. Example: indices [0,2] with
			/// bruto "10.00" and "5.50" store 15.5. There is no empty-string check here. It relies
			/// on svediPoTarifama having filled every tarifa amount first.
			/// </summary>
			public void svediPoVrstamaOsig(ref frmObracunPremijaPrimljenSAO.PodaciTotaliTarife podaciTotaliTarife)
			{
				for (int i = 0; i < idOsig.Count; i++)
				{
					double bruto = 0.0;
					double tehn = 0.0;
					double rez = 0.0;
					// These indices were recorded after sortirajTarife ran, so they point into the
					// sorted tarifa order. Sorting the tarifa lists again after grouping would
					// make them point at the wrong rows.
					ArrayList lista = (ArrayList)redoviStruktTarife[i];
					for (int j = 0; j < lista.Count; j++)
					{
						int redTarife = (int)lista[j];

						// bruto premija
						string brutoStr = podaciTotaliTarife.brutoPremijaTarifa[redTarife].ToString();
						brutoStr = Razno.pripremiStrKonvBroj(brutoStr);
						double brutoDbl = double.Parse(brutoStr);
						brutoDbl = Math.Round(brutoDbl, 2);
						bruto += brutoDbl;
						bruto = Math.Round(bruto, 2);

						// tehnicki deo
						string tehnStr = podaciTotaliTarife.tehnickiDeoTarifa[redTarife].ToString();
						tehnStr = Razno.pripremiStrKonvBroj(tehnStr);
						double tehnDbl = double.Parse(tehnStr);
						tehnDbl = Math.Round(tehnDbl, 2);
						tehn += tehnDbl;
						tehn = Math.Round(tehn, 2);

						// rezijski deo
						string rezStr = podaciTotaliTarife.rezijskiDodatakTarifa[redTarife].ToString();
						rezStr = Razno.pripremiStrKonvBroj(rezStr);
						double rezDbl = double.Parse(rezStr);
						rezDbl = Math.Round(rezDbl, 2);
						rez += rezDbl;
						rez = Math.Round(rez, 2);
					}

					string brutoStr2 = bruto.ToString();
					brutoStr2 = Razno.usaglasiDecSeparator(brutoStr2);
					brutoPremijaOsig[i] = brutoStr2;

					string tehnStr2 = tehn.ToString();
					tehnStr2 = Razno.usaglasiDecSeparator(tehnStr2);
					tehnickiDeoOsig[i] = tehnStr2;

					string rezStr2 = rez.ToString();
					rezStr2 = Razno.usaglasiDecSeparator(rezStr2);
					rezijskiDodatakOsig[i] = rezStr2;
				}
			}

			/// <summary>
			/// Uses the same exchange sort by culture-sensitive sifra text as sortirajTarife, here
			/// over sifraOsig. postaviPodatke runs it after svediPoVrstamaOsig, so the sums move
			/// with their rows.
			/// </summary>
			public void sortirajVrsteOsig()
			{
				for (int i = 0; i < idOsig.Count - 1; i++)
				{
					string sifraPoredjenje = sifraOsig[i].ToString();

					for (int j = i + 1; j < idOsig.Count; j++)
					{
						string sifraJPTPCelija = sifraOsig[j].ToString();

						if (String.Compare(sifraJPTPCelija, sifraPoredjenje) < 0)
						{
							obrniRedove(i, j);
							sifraPoredjenje = sifraJPTPCelija;
						}
					}
				}
			}

			/// <summary>
			/// Swaps both groups in all eight lists. The two index lists are copied into fresh
			/// ArrayLists before being placed at their new positions, so each position ends up with
			/// its own list object.
			/// </summary>
			private void obrniRedove(int prviRed, int drugiRed)
			{
				int id = (int)idOsig[prviRed];
				idOsig[prviRed] = idOsig[drugiRed];
				idOsig[drugiRed] = id;

				string sif = sifraOsig[prviRed].ToString();
				sifraOsig[prviRed] = sifraOsig[drugiRed];
				sifraOsig[drugiRed] = sif;

				string naziv = nazivOsig[prviRed].ToString();
				nazivOsig[prviRed] = nazivOsig[drugiRed];
				nazivOsig[drugiRed] = naziv;

				string sifraNaziv = sifraNazivOsig[prviRed].ToString();
				sifraNazivOsig[prviRed] = sifraNazivOsig[drugiRed];
				sifraNazivOsig[drugiRed] = sifraNaziv;

				string bruto = brutoPremijaOsig[prviRed].ToString();
				brutoPremijaOsig[prviRed] = brutoPremijaOsig[drugiRed];
				brutoPremijaOsig[drugiRed] = bruto;

				string tehn = tehnickiDeoOsig[prviRed].ToString();
				tehnickiDeoOsig[prviRed] = tehnickiDeoOsig[drugiRed];
				tehnickiDeoOsig[drugiRed] = tehn;

				string rez = rezijskiDodatakOsig[prviRed].ToString();
				rezijskiDodatakOsig[prviRed] = rezijskiDodatakOsig[drugiRed];
				rezijskiDodatakOsig[drugiRed] = rez;

				ArrayList pomLista = new ArrayList();
				ArrayList lista = (ArrayList)redoviStruktTarife[prviRed];
				for (int i = 0; i < lista.Count; i++)
				{
					int red = (int)lista[i];
					pomLista.Add(red);
				}

				ArrayList pomLista2 = new ArrayList();
				ArrayList lista2 = (ArrayList)redoviStruktTarife[drugiRed];
				for (int i = 0; i < lista2.Count; i++)
				{
					int red = (int)lista2[i];
					pomLista2.Add(red);
				}

				redoviStruktTarife[prviRed] = pomLista2;
				redoviStruktTarife[drugiRed] = pomLista;
			}
		}
		public frmObracunPremijaPrimljenSAO.PodaciTotaliOsig podaciTotaliOsig;

		/// <summary>
		/// Holds the grand totals as text. The constructor call in the form sets all three to "",
		/// which popuniTotale shows as "0,00".
		/// </summary>
		public struct PodaciTotali
		{
			public string brutoPremija;
			public string tehnickiDeo;
			public string rezijskiDodatak;

			public PodaciTotali(string brutoPremija, string tehnickiDeo, string rezijskiDodatak)
			{
				this.brutoPremija = brutoPremija;
				this.tehnickiDeo = tehnickiDeo;
				this.rezijskiDodatak = rezijskiDodatak;
			}

			/// <summary>
			/// Sums the amounts of every group with 2-decimal rounding and writes the results to
			/// this struct's own fields. Because the struct is a value type, the call must be made
			/// on the podaciTotali field itself; calling it on a copy would leave the form's totals
			/// unchanged. Example: groups with bruto 15.5 and 4.25 give "19.75".
			/// </summary>
			public void svediTotale(ref frmObracunPremijaPrimljenSAO.PodaciTotaliOsig podaciTotaliOsig)
			{
				double ukBrutoPremija = 0.0;
				double ukTehnDeo = 0.0;
				double ukRezDeo = 0.0;

				// Only tarifa rows that popuniStr attached to some group reach these totals.
				for (int i = 0; i < podaciTotaliOsig.idOsig.Count; i++)
				{
					// bruto premija
					string ukBrutoPremijaStr = podaciTotaliOsig.brutoPremijaOsig[i].ToString();
					ukBrutoPremijaStr = Razno.pripremiStrKonvBroj(ukBrutoPremijaStr);
					double ukBrutoPremijaDbl = double.Parse(ukBrutoPremijaStr);
					ukBrutoPremijaDbl = Math.Round(ukBrutoPremijaDbl, 2);
					ukBrutoPremija += ukBrutoPremijaDbl;
					ukBrutoPremija = Math.Round(ukBrutoPremija, 2);

					// tehnicki deo
					string ukTehnDeoStr = podaciTotaliOsig.tehnickiDeoOsig[i].ToString();
					ukTehnDeoStr = Razno.pripremiStrKonvBroj(ukTehnDeoStr);
					double ukTehnDeoDbl = double.Parse(ukTehnDeoStr);
					ukTehnDeoDbl = Math.Round(ukTehnDeoDbl, 2);
					ukTehnDeo += ukTehnDeoDbl;
					ukTehnDeo = Math.Round(ukTehnDeo, 2);

					// rezijski deo
					string ukRezDeoStr = podaciTotaliOsig.rezijskiDodatakOsig[i].ToString();
					ukRezDeoStr = Razno.pripremiStrKonvBroj(ukRezDeoStr);
					double ukRezDeoDbl = double.Parse(ukRezDeoStr);
					ukRezDeoDbl = Math.Round(ukRezDeoDbl, 2);
					ukRezDeo += ukRezDeoDbl;
					ukRezDeo = Math.Round(ukRezDeo, 2);
				}
				
				string ukBrutoPremijaStr2 = ukBrutoPremija.ToString();
				ukBrutoPremijaStr2 = Razno.usaglasiDecSeparator(ukBrutoPremijaStr2);
				this.brutoPremija = ukBrutoPremijaStr2;

				string ukTehnDeoStr2 = ukTehnDeo.ToString();
				ukTehnDeoStr2 = Razno.usaglasiDecSeparator(ukTehnDeoStr2);
				this.tehnickiDeo = ukTehnDeoStr2;

				string ukRezDeoStr2 = ukRezDeo.ToString();
				ukRezDeoStr2 = Razno.usaglasiDecSeparator(ukRezDeoStr2);
				this.rezijskiDodatak = ukRezDeoStr2;
			}
		}
		public frmObracunPremijaPrimljenSAO.PodaciTotali podaciTotali;

		public frmBorderoSAOSpoljaO.PodaciBorderoi podaciBorderoi;

		private System.Windows.Forms.Button button5;
		private System.Windows.Forms.ColumnHeader columnHeader10;
		private System.Windows.Forms.ColumnHeader columnHeader9;
		private System.Windows.Forms.ColumnHeader columnHeader8;
		private System.Windows.Forms.ColumnHeader columnHeader7;
		private System.Windows.Forms.ColumnHeader columnHeader6;
		private System.Windows.Forms.ColumnHeader columnHeader5;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader11;
		private System.Windows.Forms.ListView listView1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.TextBox textBox2;
		private System.Windows.Forms.Panel panel1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Stores the bordero data and builds the controls. It then gives the two list structs
		/// fresh empty ArrayLists so their methods can add to them, and sets the totals to empty
		/// strings.
		/// </summary>
		public frmObracunPremijaPrimljenSAO(ref frmBorderoSAOSpoljaO.PodaciBorderoi podaciBorderoi)
		{
			this.podaciBorderoi = podaciBorderoi;
			InitializeComponent();

			ArrayList pom = new ArrayList();
			ArrayList pom2 = new ArrayList();
			ArrayList pom3 = new ArrayList();
			ArrayList pom4 = new ArrayList();
			ArrayList pom5 = new ArrayList();
			ArrayList pom6 = new ArrayList();
			ArrayList pom7 = new ArrayList();
			this.podaciTotaliTarife = new PodaciTotaliTarife(ref pom, ref pom2, ref pom3, ref pom4, ref pom5, ref pom6, ref pom7);	

			ArrayList pomU = new ArrayList();
			ArrayList pomU2 = new ArrayList();
			ArrayList pomU3 = new ArrayList();
			ArrayList pomU4 = new ArrayList();
			ArrayList pomU5 = new ArrayList();
			ArrayList pomU6 = new ArrayList();
			ArrayList pomU7 = new ArrayList();
			ArrayList pomU8 = new ArrayList();
			this.podaciTotaliOsig = new PodaciTotaliOsig(ref pomU, ref pomU2, ref pomU3, ref pomU4, ref pomU5, ref pomU6, ref pomU7, ref pomU8);
			
			this.podaciTotali = new PodaciTotali("","","");
		}

		/// <summary>
		/// Order matters: sum per tarifa, sort, link to groups, sum per group, sort groups, compute
		/// grand totals, then fill the ListView. The lists are never cleared, so call this only
		/// once per form instance.
		/// </summary>
		public void postaviPodatke()
		{
			// datum od, do
			textBox1.Text = podaciPeriod.datumPoc;
			textBox2.Text = podaciPeriod.datumKraj;

			// svedi izvestaj po tarifama
			podaciTotaliTarife.svediPoTarifama(ref podaciBorderoi);

			// sortiraj podatke
			podaciTotaliTarife.sortirajTarife();


			// nadji vrste osiguranja i zameni tarife
			for (int i = 0; i < podaciTotaliTarife.idTarifa.Count; i++)
			{
				// i is the row's position after sorting. That index is what ends up stored in
				// redoviStruktTarife, which is why the sort has to come before this loop.
				int id = (int)podaciTotaliTarife.idTarifa[i];
				bool greskaRekurzija = false;
				// On the first failed lookup the method returns here. Totals are not computed and
				// the ListView is not filled. Groups already created stay in podaciTotaliOsig.
				if (nadjiVrstuOsiguranja(id, i, ref greskaRekurzija) == false) 
				{
					postaviDugmad();
					return; // greska
				}
			}

			// svedi po vrstama osiguranja
			podaciTotaliOsig.svediPoVrstamaOsig(ref podaciTotaliTarife);

            // sortiraj podatke
			podaciTotaliOsig .sortirajVrsteOsig();

            // svedi ukupno
			podaciTotali.svediTotale(ref podaciTotaliOsig);

			// popuni izvestaj
			popuniPrikaz();

			// postavi dugmad
			postaviDugmad();
		}
		private void postaviDugmad()
		{
		}


		/// <summary>
		/// Walks up the O_OSIGURANJE hierarchy from idVrstaOsig, one query per level, recursing on
		/// NAD_OSIGURANJE until a row has none. It then passes that top-level row to popuniStr,
		/// with redTarife passed along unchanged. Example: 7 has parent 3, and 3 has no parent, so
		/// tarifa row redTarife joins group 3. Any failure makes every level return false.
		/// </summary>
		private bool nadjiVrstuOsiguranja(int idVrstaOsig, int redTarife, ref bool greskaRekurzija)
		{
			if (greskaRekurzija == true) 
			{
				return false; // napusta rekurziju u prvom plitkom nivou
			}

			// Example text for id 7: "SELECT A.OSIGURANJE,A.NAD_OSIGURANJE,A.NAZIV,A.SIFRANBS FROM
			// O_OSIGURANJE A WHERE A.OSIGURANJE = 7".
			string upit = upitNadjiVrstuOsiguranja(idVrstaOsig);

			try 
			{
				DataTable dt = DBPersistance.DbSelect.Select(upit,"");
				// When no row matches, nothing is grouped and the method still returns true, so
				// that tarifa row joins no group and is left out of the group and grand totals.
				if (dt.Rows.Count > 0) 
				{
					// A new BindingContext gives a fresh manager positioned on the first row, so
					// Current is row 0 of the result.
					BindingContext bc = new BindingContext();
					BindingManagerBase bmb = bc[dt];
					DataRowView drw = (DataRowView)bmb.Current;
					DataRow dr = drw.Row;

					// A non-null NAD_OSIGURANJE means this row is not top-level. The cast to int
					// assumes the column holds an integer.
					if (dr["NAD_OSIGURANJE"] != System.DBNull.Value) 
					{
						// ovo nije vrsta osiguranja najviseg nivoa
						int idNadOsiguranje = (int)dr["NAD_OSIGURANJE"];
						if (nadjiVrstuOsiguranja(idNadOsiguranje, redTarife, ref greskaRekurzija) == false) 
						{
							greskaRekurzija = false; // signalizira plitki (prvi) nivo
							Razno.ObavestenjePukoServer(); // greska
							return false;
						}
					}
					else 
					{
						// ovo je vrsta osiguranja najviseg nivoa
						podaciTotaliOsig.popuniStr(dr, redTarife);
					}
				}
			}
			catch 
			{
				// Reached on any exception from the query, the row access or the int casts at this
				// level. The notice is shown and false is returned to the caller.
				greskaRekurzija = false; // signalizira plitki (prvi) nivo
				Razno.ObavestenjePukoServer(); // greska
				return false;
			}

			if (greskaRekurzija == true) 
			{
				return false; // u bilo kojoj rekurziji da se ispostavi greska, to se dalje signalizira
			}

			return true;
		}
		private string upitNadjiVrstuOsiguranja(int idVrstaOsig)
		{
			string strKom = "";
			strKom += "SELECT ";
			strKom += "A.OSIGURANJE,";
			strKom += "A.NAD_OSIGURANJE,";
			strKom += "A.NAZIV,";
			strKom += "A.SIFRANBS";
			strKom += " FROM ";
			strKom += "O_OSIGURANJE A";
			strKom += " WHERE ";
			strKom += "A.OSIGURANJE = ";
			strKom += idVrstaOsig;
			return strKom;
		}
		/// <summary>
		/// Rebuilds the ListView: one row per bordero entry with its amounts formatted by
		/// konvertujBrojUnovac. After those come a blank row, the tarifa totals, a blank row, the
		/// group totals, a blank row and the grand total.
		/// </summary>
		private void popuniPrikaz()
		{
			listView1.Items.Clear();
			for (int i = 0; i < podaciBorderoi.id.Count; i++)
			{
				// Eleven entries, one per ListView column in the order of the Columns.AddRange
				// call. Button5Click reads SubItems 0 to 10 by index.
				string[] pomStr = new string[11];
                pomStr[0] = podaciBorderoi.rBr[i].ToString();
                pomStr[1] = podaciBorderoi.oznaka[i].ToString();
                pomStr[2] = podaciBorderoi.datum[i].ToString();
                pomStr[3] = podaciBorderoi.sifraVrstaOsiguranja[i].ToString();
                pomStr[4] = podaciBorderoi.oznakaPolisa[i].ToString();
                pomStr[5] = podaciBorderoi.periodPoc[i].ToString();
                pomStr[6] = podaciBorderoi.periodKraj[i].ToString();
                pomStr[7] = podaciBorderoi.sifraNazivPartner[i].ToString();
				string pomStrBruto = podaciBorderoi.brutoPremija[i].ToString();
				pomStrBruto = Razno.konvertujBrojUnovac(pomStrBruto);
				pomStr[8] = pomStrBruto;

				string pomStrTehn = podaciBorderoi.tehnickiDeo[i].ToString();
				pomStrTehn = Razno.konvertujBrojUnovac(pomStrTehn);
				pomStr[9] = pomStrTehn;

				string pomStrRez = podaciBorderoi.rezijskiDodatak[i].ToString();
				pomStrRez = Razno.konvertujBrojUnovac(pomStrRez);
				pomStr[10] = pomStrRez;

				ListViewItem pomItem = new ListViewItem(pomStr[0]);
				for (int j = 1; j < pomStr.Length; j++)
				{
					pomItem.SubItems.Add(pomStr[j]);
				}
			
				listView1.Items.Add(pomItem);
			}

			// With no bordero rows the summary blocks are skipped and the view stays empty.
			if (podaciBorderoi.id.Count > 0)
			{
				// prazan red
				ubaciPrazanRed();

				// totali tarife
				popuniTotaleTarife();

				// prazan red
				ubaciPrazanRed();

				// totali vrste osiguranja
				popuniTotaleVrstaOsig();

				// prazan red
				ubaciPrazanRed();

				// totali
				popuniTotale();
			}
		}
		/// <summary>
		/// Adds a row with one empty cell per column, eleven here. Every ListView item then has
		/// SubItems 0 to 10, which Button5Click indexes without checks.
		/// </summary>
		private void ubaciPrazanRed()
		{
			int kol = listView1.Columns.Count;
			string[] pomStr = new string[kol];
			for (int i = 0; i < kol; i++)
			{
				pomStr[i] = "";
			}
			ListViewItem pomItem = new ListViewItem(pomStr[0]);
			for (int i = 1; i < pomStr.Length; i++)
			{
				pomItem.SubItems.Add(pomStr[i]);
			}
			listView1.Items.Add(pomItem);
		}
		/// <summary>
		/// Each total row leaves columns 0 to 6 empty and puts its label, "Tarifa: " plus the
		/// sifra, in column 7, which is the Partner column. An empty amount is shown as "0,00"
		/// instead of being passed to konvertujBrojUnovac.
		/// </summary>
		private void popuniTotaleTarife()
		{
			for (int i = 0; i < podaciTotaliTarife.idTarifa.Count; i++)
			{
				string[] pomStr = new string[11];
				for (int j = 0; j < 7; j++)
				{
					pomStr[j] = "";
				}
				string nazivTarife = "";
				nazivTarife += "Tarifa: ";
				nazivTarife += podaciTotaliTarife.sifraTarifa[i].ToString();
				pomStr[7] = nazivTarife;
				string pomStrNaknada = podaciTotaliTarife.brutoPremijaTarifa[i].ToString();
				if (pomStrNaknada.Length > 0) 
				{
					pomStrNaknada = Razno.konvertujBrojUnovac(pomStrNaknada);
				}
				else 
				{
					pomStrNaknada = "0,00";
				}
				pomStr[8] = pomStrNaknada;

				string pomStrTehn = podaciTotaliTarife.tehnickiDeoTarifa[i].ToString();
				if (pomStrTehn.Length > 0) 
				{
					pomStrTehn = Razno.konvertujBrojUnovac(pomStrTehn);
				}
				else 
				{
					pomStrTehn = "0,00";
				}
				pomStr[9] = pomStrTehn;

				string pomStrRez = podaciTotaliTarife.rezijskiDodatakTarifa[i].ToString();
				if (pomStrRez.Length > 0) 
				{
					pomStrRez = Razno.konvertujBrojUnovac(pomStrRez);
				}
				else 
				{
					pomStrRez = "0,00";
				}
				pomStr[10] = pomStrRez;

				ListViewItem pomItem = new ListViewItem(pomStr[0]);
				for (int j = 1; j < pomStr.Length; j++)
				{
					pomItem.SubItems.Add(pomStr[j]);
				}
			
				listView1.Items.Add(pomItem);
			}
		}
		/// <summary>
		/// Same layout as the tarifa totals, labelled "Vrsta osiguranja: " plus the sifra. The rows
		/// appear in the order left by sortirajVrsteOsig.
		/// </summary>
		private void popuniTotaleVrstaOsig()
		{
			for (int i = 0; i < podaciTotaliOsig.idOsig.Count; i++)
			{
				string[] pomStr = new string[11];
				for (int j = 0; j < 7; j++)
				{
					pomStr[j] = "";
				}
				string nazivOsig = "";
				nazivOsig += "Vrsta osiguranja: ";
				nazivOsig += podaciTotaliOsig.sifraOsig[i].ToString();
				pomStr[7] = nazivOsig;
				string pomStrBruto = podaciTotaliOsig.brutoPremijaOsig[i].ToString();
				if (pomStrBruto.Length > 0) 
				{
					pomStrBruto = Razno.konvertujBrojUnovac(pomStrBruto);
				}
				else 
				{
					pomStrBruto = "0,00";
				}
				pomStr[8] = pomStrBruto;

				string pomStrTehn = podaciTotaliOsig.tehnickiDeoOsig[i].ToString();
				if (pomStrTehn.Length > 0) 
				{
					pomStrTehn = Razno.konvertujBrojUnovac(pomStrTehn);
				}
				else 
				{
					pomStrTehn = "0,00";
				}
				pomStr[9] = pomStrTehn;

				string pomStrRez = podaciTotaliOsig.rezijskiDodatakOsig[i].ToString();
				if (pomStrRez.Length > 0) 
				{
					pomStrRez = Razno.konvertujBrojUnovac(pomStrRez);
				}
				else 
				{
					pomStrRez = "0,00";
				}
				pomStr[10] = pomStrRez;

				ListViewItem pomItem = new ListViewItem(pomStr[0]);
				for (int j = 1; j < pomStr.Length; j++)
				{
					pomItem.SubItems.Add(pomStr[j]);
				}
			
				listView1.Items.Add(pomItem);
			}
		}
		/// <summary>
		/// Adds the single "Ukupno" row from podaciTotali. The fields are still "" if the totals
		/// were never computed, and then every amount shows "0,00".
		/// </summary>
		private void popuniTotale()
		{
			string[] pomStr = new string[11];
			for (int j = 0; j < 7; j++)
			{
				pomStr[j] = "";
			}
			pomStr[7] = "Ukupno";
			string pomStrBruto = this.podaciTotali.brutoPremija;
			if (pomStrBruto.Length > 0) 
			{
				pomStrBruto = Razno.konvertujBrojUnovac(pomStrBruto);
			}
			else 
			{
				pomStrBruto = "0,00";
			}
			pomStr[8] = pomStrBruto;

			string pomStrTehn = this.podaciTotali.tehnickiDeo;
			if (pomStrTehn.Length > 0) 
			{
				pomStrTehn = Razno.konvertujBrojUnovac(pomStrTehn);
			}
			else 
			{
				pomStrTehn = "0,00";
			}
			pomStr[9] = pomStrTehn;

			string pomStrRez = this.podaciTotali.rezijskiDodatak;
			if (pomStrRez.Length > 0) 
			{
				pomStrRez = Razno.konvertujBrojUnovac(pomStrRez);
			}
			else 
			{
				pomStrRez = "0,00";
			}
			pomStr[10] = pomStrRez;

			ListViewItem pomItem = new ListViewItem(pomStr[0]);
			for (int j = 1; j < pomStr.Length; j++)
			{
				pomItem.SubItems.Add(pomStr[j]);
			}
			
			listView1.Items.Add(pomItem);
		}


		/// <summary>
		/// Serialises what the ListView currently shows, not the underlying lists, as one XML
		/// fragment per ArrayList entry. The result is a Koren root with the two date elements and
		/// then one Red element per ListView item, which includes the blank and total rows.
		/// </summary>
		private void Button5Click(object sender, System.EventArgs e)
		{
			string encoding = "<?xml version=\"1.0\"?>";
			string startTag = "<Koren>";
			string endTag = "</Koren>";
			ArrayList pomListaXML = new ArrayList();
			pomListaXML.Add(encoding);
			pomListaXML.Add(startTag);

			string st1 = "<";
			string st2 = ">";
			string st3 = "/";

			ArrayList nizZaglavlja = new ArrayList();
			ArrayList nizZaglavljaPodaci = new ArrayList();

			nizZaglavlja.Add("DatumPocTag");
			string datumPocStr = this.podaciPeriod.datumPoc;
			nizZaglavljaPodaci.Add(datumPocStr);

			nizZaglavlja.Add("DatumKrajTag");
			string datumKrajStr = this.podaciPeriod.datumKraj;
			nizZaglavljaPodaci.Add(datumKrajStr);

			// Builds each header element as open tag, value, close tag. Unlike the row cells
			// below, these values do not go through iskejpujAmpersend.
			for (int i = 0; i < nizZaglavlja.Count; i++)
			{
				string pom = st1; pom += nizZaglavlja[i].ToString(); pom += st2;
				pom += nizZaglavljaPodaci[i].ToString();
				pom += st1; pom += st3; pom += nizZaglavlja[i].ToString(); pom += st2;
				pomListaXML.Add(pom);
			}

			string tagRed = "Red";
			string redTag = "RT";
			string brojTag = "BrojTag";
			string datTag = "DatumTag";
			string osigTag = "OsigTag";
			string polisaTag = "PolisaTag";
			string pocevTag = "PocevTag";
			string zakljTag = "ZakljTag";
			string partnerTag = "PartnerTag";
			string brutoTag = "BrutoTag";
			string tehnTag = "TehnDeoTag";
			string rezTag = "RezDeoTag";
			// Each item becomes a Red element with eleven children, SubItems 0 to 10 in column
			// order. Example: a cell "1" in column 0 becomes "<RT>1</RT>".
			for (int i = 0; i < this.listView1.Items.Count; i++)
			{
				ListViewItem pomItem = this.listView1.Items[i];

				string pom = st1; pom += tagRed; pom += st2;
				pomListaXML.Add(pom);

				pom = st1; pom += redTag; pom += st2;
				pom += Razno.iskejpujAmpersend(pomItem.SubItems[0].Text);
				pom += st1; pom += st3; pom += redTag; pom += st2;
				pomListaXML.Add(pom);

				pom = st1; pom += brojTag; pom += st2;
				pom += Razno.iskejpujAmpersend(pomItem.SubItems[1].Text);
				pom += st1; pom += st3; pom += brojTag; pom += st2;
				pomListaXML.Add(pom);

				pom = st1; pom += datTag; pom += st2;
				pom += Razno.iskejpujAmpersend(pomItem.SubItems[2].Text);
				pom += st1; pom += st3; pom += datTag; pom += st2;
				pomListaXML.Add(pom);

				pom = st1; pom += osigTag; pom += st2;
				pom += Razno.iskejpujAmpersend(pomItem.SubItems[3].Text);
				pom += st1; pom += st3; pom += osigTag; pom += st2;
				pomListaXML.Add(pom);

				pom = st1; pom += polisaTag; pom += st2;
				pom += Razno.iskejpujAmpersend(pomItem.SubItems[4].Text);
				pom += st1; pom += st3; pom += polisaTag; pom += st2;
				pomListaXML.Add(pom);

				pom = st1; pom += pocevTag; pom += st2;
				pom += Razno.iskejpujAmpersend(pomItem.SubItems[5].Text);
				pom += st1; pom += st3; pom += pocevTag; pom += st2;
				pomListaXML.Add(pom);

				pom = st1; pom += zakljTag; pom += st2;
				pom += Razno.iskejpujAmpersend(pomItem.SubItems[6].Text);
				pom += st1; pom += st3; pom += zakljTag; pom += st2;
				pomListaXML.Add(pom);

				pom = st1; pom += partnerTag; pom += st2;
				pom += Razno.iskejpujAmpersend(pomItem.SubItems[7].Text);
				pom += st1; pom += st3; pom += partnerTag; pom += st2;
				pomListaXML.Add(pom);

				pom = st1; pom += brutoTag; pom += st2;
				pom += Razno.iskejpujAmpersend(pomItem.SubItems[8].Text);
				pom += st1; pom += st3; pom += brutoTag; pom += st2;
				pomListaXML.Add(pom);

				pom = st1; pom += tehnTag; pom += st2;
				pom += Razno.iskejpujAmpersend(pomItem.SubItems[9].Text);
				pom += st1; pom += st3; pom += tehnTag; pom += st2;
				pomListaXML.Add(pom);

				pom = st1; pom += rezTag; pom += st2;
				pom += Razno.iskejpujAmpersend(pomItem.SubItems[10].Text);
				pom += st1; pom += st3; pom += rezTag; pom += st2;
				pomListaXML.Add(pom);

				pom = st1; pom += st3; pom += tagRed; pom += st2;
				pomListaXML.Add(pom);
			}

			pomListaXML.Add(endTag);

			napraviPraviloTransform(ref pomListaXML);
		}

		/// <summary>
		/// Writes the entries one per line to a fixed file name under folderAplikacije plus
		/// folderStampaO, replacing any existing file. It then applies the fixed XSLT template from
		/// the same folder.
		/// </summary>
		private void napraviPraviloTransform(ref ArrayList podaci)
		{
			string imePodataka = "praviloObracunPremijaPrimljeniBorderoSAO.xml";
			string adresaPodataka = Razno.folderAplikacije;
			adresaPodataka += Razno.folderStampaO;
			adresaPodataka += imePodataka;

			if (File.Exists(adresaPodataka)) 
			{
				File.Delete(adresaPodataka);
			}

			// The writer is flushed and closed before transformisi runs, so the data file is
			// complete when XPathDocument reads it.
			StreamWriter wrt = File.CreateText(adresaPodataka);
			for (int i = 0; i < podaci.Count; i++)
			{
				string red = podaci[i].ToString();
				wrt.WriteLine(red);
			}
					
			wrt.Flush();
			wrt.Close();

			string imeSablona = "obracunPremijaPrimljeniBorderoSAO_XSLT.xml";
			string adresaSablona = Razno.folderAplikacije;
			adresaSablona += Razno.folderStampaO;
			adresaSablona += imeSablona;

			transformisi(adresaPodataka, adresaSablona);
		}

		/// <summary>
		/// Loads the template and the data file, then writes the transform output to a fixed report
		/// file in the same folder and opens it. Load and XPathDocument are outside the try, so
		/// their exceptions go to the caller instead of showing the message below.
		/// </summary>
		private void transformisi(string adresaPodataka, string adresaSablona)
		{
			XslTransform trans = new XslTransform();
			trans.Load(adresaSablona);
			XPathDocument data = new XPathDocument(adresaPodataka);
			
			string adresa = "Obracunata premija primljena u SAO.xml";
			string adresaIzvestaj = Razno.folderAplikacije + Razno.folderStampaO + adresa;
			try 
			{
				if (File.Exists(adresaIzvestaj)) 
				{
					File.Delete(adresaIzvestaj);
				}
				// The parameterless UTF8Encoding writes no byte order mark.
				// WriteStartDocument(true) adds standalone="yes" to the declaration.
				UTF8Encoding encUTF8 = new UTF8Encoding();
				XmlTextWriter wrt = new XmlTextWriter(adresaIzvestaj, encUTF8);
				wrt.Formatting = Formatting.Indented;
				wrt.WriteStartDocument(true);
				trans.Transform(data, null, wrt, null);
				wrt.Close();
						
				prikaziIzvestaj(adresaIzvestaj);
			}
			catch 
			{
				// Any failure while deleting, writing, transforming or opening the report shows
				// this message, for example when the old report file cannot be deleted.
				string poruka = "Izveštaj je već startovan.\r\n";
				poruka += "Nije moguće startovanje izveštaja.";
				Razno.ObavestenjeGenericko(poruka);
			}
		}

		/// <summary>
		/// With UseShellExecute set to true, the shell opens the file with whatever program is
		/// associated with its extension.
		/// </summary>
		private void prikaziIzvestaj(string adresaIzvestaj)
		{
			System.Diagnostics.Process proc = new Process();
			proc.StartInfo.FileName = adresaIzvestaj;
		
			proc.StartInfo.UseShellExecute = true;
			proc.Start();
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposes the designer container only when called from Dispose(), not from the
			// finalizer. The base call then releases the form's own controls and handle.
			if( disposing )
			{
				if( components != null )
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
			this.panel1 = new System.Windows.Forms.Panel();
			this.textBox2 = new System.Windows.Forms.TextBox();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.listView1 = new System.Windows.Forms.ListView();
			this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
			this.button5 = new System.Windows.Forms.Button();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel1.Controls.Add(this.textBox2);
			this.panel1.Controls.Add(this.textBox1);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Location = new System.Drawing.Point(12, 18);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(182, 72);
			this.panel1.TabIndex = 0;
			// 
			// textBox2
			// 
			this.textBox2.BackColor = System.Drawing.Color.White;
			this.textBox2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBox2.Location = new System.Drawing.Point(77, 36);
			this.textBox2.Name = "textBox2";
			this.textBox2.ReadOnly = true;
			this.textBox2.Size = new System.Drawing.Size(88, 20);
			this.textBox2.TabIndex = 22;
			// 
			// textBox1
			// 
			this.textBox1.BackColor = System.Drawing.Color.White;
			this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBox1.Location = new System.Drawing.Point(77, 14);
			this.textBox1.Name = "textBox1";
			this.textBox1.ReadOnly = true;
			this.textBox1.Size = new System.Drawing.Size(88, 20);
			this.textBox1.TabIndex = 21;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(9, 34);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(70, 18);
			this.label2.TabIndex = 20;
			this.label2.Text = "zaključno sa:";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(20, 17);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(55, 18);
			this.label1.TabIndex = 19;
			this.label1.Text = "počev od:";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(22, 10);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(59, 18);
			this.label3.TabIndex = 1;
			this.label3.Text = "za period:";
			// 
			// listView1
			// 
			this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						this.columnHeader11,
																						this.columnHeader1,
																						this.columnHeader2,
																						this.columnHeader7,
																						this.columnHeader4,
																						this.columnHeader5,
																						this.columnHeader6,
																						this.columnHeader3,
																						this.columnHeader8,
																						this.columnHeader9,
																						this.columnHeader10});
			this.listView1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.listView1.FullRowSelect = true;
			this.listView1.GridLines = true;
			this.listView1.HideSelection = false;
			this.listView1.Location = new System.Drawing.Point(13, 100);
			this.listView1.MultiSelect = false;
			this.listView1.Name = "listView1";
			this.listView1.Size = new System.Drawing.Size(993, 542);
			this.listView1.TabIndex = 2;
			this.listView1.UseCompatibleStateImageBehavior = false;
			this.listView1.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader11
			// 
			this.columnHeader11.Text = "R. Br.";
			this.columnHeader11.Width = 50;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Broj";
			this.columnHeader1.Width = 90;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Datum";
			this.columnHeader2.Width = 73;
			// 
			// columnHeader7
			// 
			this.columnHeader7.Text = "Vrsta osiguranja";
			this.columnHeader7.Width = 100;
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "Polisa";
			this.columnHeader4.Width = 100;
			// 
			// columnHeader5
			// 
			this.columnHeader5.Text = "počev od";
			this.columnHeader5.Width = 73;
			// 
			// columnHeader6
			// 
			this.columnHeader6.Text = "zaklj. sa";
			this.columnHeader6.Width = 73;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "Partner";
			this.columnHeader3.Width = 110;
			// 
			// columnHeader8
			// 
			this.columnHeader8.Text = "Bruto premija";
			this.columnHeader8.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeader8.Width = 100;
			// 
			// columnHeader9
			// 
			this.columnHeader9.Text = "Tehnički deo";
			this.columnHeader9.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeader9.Width = 100;
			// 
			// columnHeader10
			// 
			this.columnHeader10.Text = "Režijski deo";
			this.columnHeader10.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeader10.Width = 100;
			// 
			// button5
			// 
			this.button5.Location = new System.Drawing.Point(12, 643);
			this.button5.Name = "button5";
			this.button5.Size = new System.Drawing.Size(150, 23);
			this.button5.TabIndex = 6;
			this.button5.Text = "Štampaj...";
			this.button5.UseVisualStyleBackColor = true;
			this.button5.Click += new System.EventHandler(this.Button5Click);
			// 
			// frmObracunPremijaPrimljenSAO
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1018, 678);
			this.Controls.Add(this.button5);
			this.Controls.Add(this.listView1);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = global::Osiguranje.Properties.Resources.dalnelor;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmObracunPremijaPrimljenSAO";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Obračunata premija primljena u SAO";
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
