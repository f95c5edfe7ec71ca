/*
 * Computes, for a chosen cutoff date, the share of each loaded premium that falls on the days
 * after that date, and shows it per row, per type, per root type and in total. nadjiPodatke drives
 * the work in a fixed order. It queries the rows, lets PodaciBorderoi.popuniStr split each premium
 * by days, sorts the rows, sums them per O_OSIGURANJE id in PodaciTotaliTarife, climbs
 * NAD_OSIGURANJE to a root type in nadjiVrstuOsiguranja, groups the type totals under that root in
 * PodaciTotaliOsig, and finishes with grand totals in PodaciTotali. Each of these structs keeps
 * its rows as parallel ArrayLists, where one index across all lists is one row. The print button
 * exports the list view as XML, runs an XSLT template over it and opens the result.
 */
namespace Osiguranje {
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Data;
	using DBPersistance;
	using System.IO;
	using System.Text;
	using System.Xml;
	using System.Xml.Xsl;
	using System.Xml.XPath;
	using System.Diagnostics;
	
	/// <summary>
	/// Prenosna premija primljena u SAO.
	/// </summary>
	public class frmPrenosnaPremijaPrimljenSAO : Form {
	
		#region Struktura PodaciNaDan
		
		/// <summary>
		/// Holds the cutoff date as date-only text in the current culture's format. nadjiPodatke
		/// parses it back with DateTime.Parse, and upitNadjiPodatke converts it for the query, so
		/// the text must stay parseable under the same culture.
		/// </summary>
		public struct PodaciNaDan {
		
			#region Instancne varijable
			public string		naDan;
			#endregion
		
			#region Konstruktor
			public PodaciNaDan(string naDan) {
				this.naDan = naDan;
			}
			#endregion
		
		}
		#endregion
		
		#region Struktura PodaciBorderoi
		
		/// <summary>
		/// Column store for the loaded rows: each field is one column, and the same index across
		/// all 25 lists is one row. Every add, swap and clear must touch all the lists together, or
		/// rows become misaligned. The struct holds only list references, so any copy of it shares
		/// the same lists.
		/// </summary>
		public struct PodaciBorderoi {
		
			#region Instancne varijable
			
			public ArrayList		id;
			
			public ArrayList		rBr;
			public ArrayList		oznaka;
			public ArrayList		datum;
			
			public ArrayList		idPartner;
			public ArrayList		sifraPartner;
			public ArrayList		nazivPartner;
			public ArrayList		sifraNazivPartner;
			
			public ArrayList		oznakaPolisa;
			public ArrayList		periodPoc;
			public ArrayList		periodKraj;
			
			public ArrayList		idVrstaOsiguranja;
			public ArrayList		sifraVrstaOsiguranja;
			public ArrayList		nazivVrstaOsiguranja;
			public ArrayList		sifraNazivVrstaOsiguranja;
			
			/// <summary>
			/// The three day-count columns hold boxed ints, unlike the text columns next to them,
			/// which is why obrniRedove unboxes them.
			/// </summary>
			public ArrayList		ukupnoDana;
			public ArrayList		protekloDana;
			public ArrayList		prenetoDana;
			
			/// <summary>
			/// Amounts are stored as normalized text, not numbers. obracunataPremija and
			/// brutoPremija receive the same source text.
			/// </summary>
			public ArrayList		obracunataPremija;
			public ArrayList		brutoPremija;
			public ArrayList		tehnickiDeo;
			public ArrayList		rezijskiDodatak;
			
			/// <summary>
			/// Carried-over parts already rounded to cents, with any rounding gap moved into the
			/// overhead part.
			/// </summary>
			public ArrayList		brutoPremijaPreneta;
			public ArrayList		tehnickiDeoPreneta;
			public ArrayList		rezijskiDodatakPreneta;
			
			#endregion
		
			#region Konstruktor
			/// <summary>
			/// Stores the caller's list references as given. Once the form's constructor finishes,
			/// these fields are the only way the lists are reached.
			/// </summary>
			public PodaciBorderoi(ref ArrayList id, ref ArrayList rBr, ref ArrayList oznaka, ref ArrayList datum,
				ref ArrayList idPartner, ref ArrayList sifraPartner, ref ArrayList nazivPartner, ref ArrayList sifraNazivPartner,
				ref ArrayList oznakaPolisa, ref ArrayList periodPoc, ref ArrayList periodKraj,
				ref ArrayList idVrstaOsiguranja, ref ArrayList sifraVrstaOsiguranja, ref ArrayList nazivVrstaOsiguranja, ref ArrayList sifraNazivVrstaOsiguranja,
				ref ArrayList ukupnoDana, ref ArrayList protekloDana, ref ArrayList prenetoDana,
				ref ArrayList obracunataPremija, ref ArrayList brutoPremija, ref ArrayList tehnickiDeo, ref ArrayList rezijskiDodatak,
				ref ArrayList brutoPremijaPreneta, ref ArrayList tehnickiDeoPreneta, ref ArrayList rezijskiDodatakPreneta
			) {
				this.id							= id;
			
				this.rBr						= rBr;
				this.oznaka						= oznaka;
				this.datum						= datum;
			
				this.idPartner					= idPartner;
				this.sifraPartner				= sifraPartner;
				this.nazivPartner				= nazivPartner;
				this.sifraNazivPartner			= sifraNazivPartner;
			
				this.oznakaPolisa				= oznakaPolisa;
				this.periodPoc					= periodPoc;
				this.periodKraj					= periodKraj;
			
				this.idVrstaOsiguranja			= idVrstaOsiguranja;
				this.sifraVrstaOsiguranja		= sifraVrstaOsiguranja;
				this.nazivVrstaOsiguranja		= nazivVrstaOsiguranja;
				this.sifraNazivVrstaOsiguranja	= sifraNazivVrstaOsiguranja;
			
				this.ukupnoDana					= ukupnoDana;
				this.protekloDana				= protekloDana;
				this.prenetoDana				= prenetoDana;
			
				this.obracunataPremija          = obracunataPremija;
				this.brutoPremija				= brutoPremija;
				this.tehnickiDeo				= tehnickiDeo;
				this.rezijskiDodatak			= rezijskiDodatak;
			
				this.brutoPremijaPreneta		= brutoPremijaPreneta;
				this.tehnickiDeoPreneta			= tehnickiDeoPreneta;
				this.rezijskiDodatakPreneta     = rezijskiDodatakPreneta;
			}
			#endregion
			
			#region Metode
			/// <summary>
			/// Appends one database row to every column list, one entry per list, and derives the
			/// day counts and carried-over amounts from it. naDanDat must already be a date with no
			/// time part, because day differences are taken from it. Casting BORDERODOKSPOLJA,
			/// PARTNER or OSIGURANJE to int throws if the value is null or not an int; nadjiPodatke
			/// catches that and shows the server-failure notice.
			/// </summary>
			public void popuniStr(DataRow dr, DateTime naDanDat) {
			
				// id
				int i = (int) dr["BORDERODOKSPOLJA"];
				this.id.Add(i);
				
				// rBr
				string s = dr["REDNIBROJ"].ToString();
				this.rBr.Add(s);
				
				// oznaka
				s = dr["OZNAKA"].ToString();
				this.oznaka.Add(s);
				
				// datum
				s = dr["DATUM"].ToString();
				// Keeps only the text before the first space, which drops the time part that
				// ToString adds to a date value. When there is no space, or the space is the first
				// character, the text stays whole.
				int poz = s.IndexOf(" ");
				if (poz > 0) {
					s = s.Substring(0, poz);
				}
				this.datum.Add(s);
				
				// idPartner
				i = (int) dr["PARTNER"];
				this.idPartner.Add(i);
				
				// sifraPartner
				string sifraPar = dr["SIFRAPARTNER"].ToString();
				this.sifraPartner.Add(sifraPar);
				
				// nazivPartner
				string nazivPar = dr["NAZIVPARTNER"].ToString();
				this.nazivPartner.Add(nazivPar);
				
				// sifraNazivPartner
				string snj = "";
				snj += "[";
				snj += sifraPar;
				snj += "] ";
				snj += nazivPar;
				this.sifraNazivPartner.Add(snj);
				
				// oznakaPolisa
				s = dr["POLISABROJ"].ToString();
				this.oznakaPolisa.Add(s);
				
				// periodPoc
				string ppoc = dr["PERIODPOC"].ToString();
				poz = ppoc.IndexOf(" ");
				if (poz > 0) {
					ppoc = ppoc.Substring(0, poz);
				}
				this.periodPoc.Add(ppoc);
				// Re-parses the trimmed start text under the current culture to get the DateTime
				// used in the day arithmetic below; text it cannot parse throws.
				DateTime ppocDat = DateTime.Parse(ppoc).Date;
				
				// periodKraj
				string pkr = dr["PERIODKRAJ"].ToString();
				poz = pkr.IndexOf(" ");
				if (poz > 0) {
					pkr = pkr.Substring(0, poz);
				}
				this.periodKraj.Add(pkr);
				DateTime pkrDat = DateTime.Parse(pkr).Date;
				
				// idVrstaOsiguranja
				i = (int) dr["OSIGURANJE"];
				this.idVrstaOsiguranja.Add(i);
				
				// sifraVrstaOsiguranja
				string sifraOsig = dr["SIFRAOSIGURANJE"].ToString();
				this.sifraVrstaOsiguranja.Add(sifraOsig);
				
				// nazivVrstaOsiguranja
				string nazivOsig = dr["NAZIVOSIGURANJE"].ToString();
				this.nazivVrstaOsiguranja.Add(nazivOsig);
				
				// sifraNazivVrstaOsiguranja
				string snjOsig = "";
				snjOsig += "[";
				snjOsig += sifraOsig;
				snjOsig += "] ";
				snjOsig += nazivOsig;
				this.sifraNazivVrstaOsiguranja.Add(snjOsig);
				
				// brutoPremija & obracunataPremija
				s = dr["BRUTOPREMIJA"].ToString();
				// The raw text is normalized by Razno.usaglasiDecSeparator and stored that way for
				// display. A copy prepared by pripremiStrKonvBroj is parsed with double.Parse and
				// rounded to two decimals for the arithmetic.
				s = Razno.usaglasiDecSeparator(s);
				this.brutoPremija.Add(s);
				this.obracunataPremija.Add(s);
				string brP = Razno.pripremiStrKonvBroj(s);
				double brPdbl = double.Parse(brP);
				brPdbl = Math.Round(brPdbl, 2);
				
				// tehnickiDeo
				s = dr["TEHNICKIDEO"].ToString();
				s = Razno.usaglasiDecSeparator(s);
				this.tehnickiDeo.Add(s);
				string teD = Razno.pripremiStrKonvBroj(s);
				double teDdbl = double.Parse(teD);
				teDdbl = Math.Round(teDdbl, 2);
				
				// rezijskiDodatak
				s = dr["REZIJSKIDODATAK"].ToString();
				s = Razno.usaglasiDecSeparator(s);
				this.rezijskiDodatak.Add(s);
				string rD = Razno.pripremiStrKonvBroj(s);
				double rDdbl = double.Parse(rD);
				rDdbl = Math.Round(rDdbl, 2);
				
				// ukupnoDana & protekloDana & prenetoDana
				TimeSpan trajanje = pkrDat.Subtract(ppocDat);
				// Inclusive day count of the period. If the end is 364 days after the start, Days
				// is 364 and the period counts 365 days; start and end on the same day give 1.
				int dan_ukupno = trajanje.Days + 1;
				this.ukupnoDana.Add(dan_ukupno);
				int dan_protekli	= 0;
				int dan_prenetona	= dan_ukupno;
				// If the period starts after the cutoff, nothing has elapsed and the whole period
				// is carried. Otherwise elapsed days include both the start day and the cutoff
				// day, and carried days run from the day after the cutoff to the end, so elapsed
				// plus carried equals the total. For a 365-day period with the cutoff 100 days
				// after the start, elapsed is 101 and carried is 264.
				if (! (DateTime.Compare(ppocDat, naDanDat) > 0)) {
					TimeSpan protekli			= naDanDat.Subtract(ppocDat);
					dan_protekli				= protekli.Days + 1;
					TimeSpan prenetonadan		= pkrDat.Subtract(naDanDat);
					dan_prenetona				= prenetonadan.Days;
				}
				this.protekloDana.Add(dan_protekli);
				this.prenetoDana.Add(dan_prenetona);
				
				// brutoPremijaPreneta & tehnickiDeoPreneta & rezijskiDodatakPreneta
				double procenatDanaZaPrenos	= dan_prenetona * 1.0 / (dan_ukupno * 1.0);
				
				// Each part is scaled by the same fraction and rounded to cents on its own, so the
				// rounded technical and overhead parts may not add up to the rounded gross.
				// Math.Round with two arguments rounds midpoints to the even digit.
				double dblBrPrenPremija		= brPdbl * procenatDanaZaPrenos;
				dblBrPrenPremija			= Math.Round(dblBrPrenPremija, 2);
				
				double dblTehnDeoPreneta	= teDdbl * procenatDanaZaPrenos;
				dblTehnDeoPreneta			= Math.Round(dblTehnDeoPreneta, 2);
				
				double dblRezDodatakPreneta	= rDdbl * procenatDanaZaPrenos;
				dblRezDodatakPreneta		= Math.Round(dblRezDodatakPreneta, 2);
				
				// Any cent gap left by rounding is added to the overhead part, so technical plus
				// overhead matches gross. Example: a 3-day period with the cutoff on its first day
				// carries 2/3. Gross 100 gives 66.67, technical 50 and overhead 50 give 33.33
				// each, the gap is 0.01, and overhead becomes 33.34.
				double dblTmp				= dblBrPrenPremija - dblTehnDeoPreneta - dblRezDodatakPreneta;
				dblTmp						= Math.Round(dblTmp, 2);
				if (dblTmp != 0.0) {
					dblRezDodatakPreneta 	+= dblTmp;
					dblTmp					= Math.Round(dblTmp, 2);
				}
				
				// brutoPremijaPreneta
				string brPrenP				= dblBrPrenPremija.ToString();
				brPrenP						= Razno.usaglasiDecSeparator(brPrenP);
				this.brutoPremijaPreneta.Add(brPrenP);
				
				// tehnickiDeoPreneta
				string tehnDeoPreneta		= dblTehnDeoPreneta.ToString();
				tehnDeoPreneta				= Razno.usaglasiDecSeparator(tehnDeoPreneta);
				this.tehnickiDeoPreneta.Add(tehnDeoPreneta);
				
				// rezijskiDodatakPreneta
				string rezDodatakPreneta	= dblRezDodatakPreneta.ToString();
				rezDodatakPreneta			= Razno.usaglasiDecSeparator(rezDodatakPreneta);
				this.rezijskiDodatakPreneta.Add(rezDodatakPreneta);
				
			}
			//--
			public void sortiraj() {
				// Orders rows by REDNIBROJ with an exchange sort. For each position i, every later
				// row that compares smaller is swapped into i, so i ends up holding the smallest
				// remaining value. The cost grows with the square of the row count. When both
				// values parse as int they compare numerically, so 9 comes before 10; otherwise
				// they compare as text with the culture-sensitive String.Compare.
				for (int redI = 0; redI < this.id.Count - 1; redI++) {
					bool jeIprihvatili		= true;
					
					string brDi				= this.rBr[redI].ToString();
					int brDiInt				= -1;
					try {
						brDiInt				= int.Parse(brDi);
					}
					catch {
						jeIprihvatili		= false;
					}
					
					for (int redJ = redI + 1; redJ < this.id.Count; redJ++) {
						bool jeJprihvatili	= true;
						
						string brDj			= this.rBr[redJ].ToString();
						int brDjInt			= -1;
						try {
							brDjInt			= int.Parse(brDj);
						}
						catch {
							jeJprihvatili	= false;
						}
						
						bool zameni     				= false;
						
						if (jeIprihvatili && jeJprihvatili) {
							if (brDjInt < brDiInt) {
								zameni     	        = true;
							}
						}
						else {
							if (String.Compare(brDj, brDi) < 0) {
								zameni     	        = true;
							}
						}
						
						if (zameni) {
							obrniRedove(redI, redJ);
							// After a swap, position i holds row j's number, so the key is updated
							// and later rows are compared against the new occupant of i.
							brDi     	          	= brDj;
							brDiInt					= brDjInt;
						}
					}
				}
			}
			//--
			private void obrniRedove(int prviRed, int drugiRed) {
				// id
				int v = (int) this.id[prviRed];
				// Exchanges two rows by swapping the entries at both indices in each of the 25
				// column lists. A column added to the struct must also be added here, or it would
				// stay in place while the rest of its row moves. The id, partner-id, type-id and
				// day-count entries are unboxed as int; all others are read through ToString.
				this.id[prviRed] = this.id[drugiRed];
				this.id[drugiRed] = v;
				
				// rBr
				string s = this.rBr[prviRed].ToString();
				this.rBr[prviRed] = this.rBr[drugiRed];
				this.rBr[drugiRed] = s;
				
				// oznaka
				s = this.oznaka[prviRed].ToString();
				this.oznaka[prviRed] = this.oznaka[drugiRed];
				this.oznaka[drugiRed] = s;
				
				// datum
				s = this.datum[prviRed].ToString();
				this.datum[prviRed] = this.datum[drugiRed];
				this.datum[drugiRed] = s;
				
				// idPartner
				v = (int) this.idPartner[prviRed];
				this.idPartner[prviRed] = this.idPartner[drugiRed];
				this.idPartner[drugiRed] = v;
				
				// sifraPartner
				s = this.sifraPartner[prviRed].ToString();
				this.sifraPartner[prviRed] = this.sifraPartner[drugiRed];
				this.sifraPartner[drugiRed] = s;
				
				// nazivPartner
				s = this.nazivPartner[prviRed].ToString();
				this.nazivPartner[prviRed] = this.nazivPartner[drugiRed];
				this.nazivPartner[drugiRed] = s;
				
				// sifraNazivPartner
				s = this.sifraNazivPartner[prviRed].ToString();
				this.sifraNazivPartner[prviRed] = this.sifraNazivPartner[drugiRed];
				this.sifraNazivPartner[drugiRed] = s;
				
				// oznakaPolisa
				s = this.oznakaPolisa[prviRed].ToString();
				this.oznakaPolisa[prviRed] = this.oznakaPolisa[drugiRed];
				this.oznakaPolisa[drugiRed] = s;
				
				// periodPoc
				s = this.periodPoc[prviRed].ToString();
				this.periodPoc[prviRed] = this.periodPoc[drugiRed];
				this.periodPoc[drugiRed] = s;
				
				// periodKraj
				s = this.periodKraj[prviRed].ToString();
				this.periodKraj[prviRed] = this.periodKraj[drugiRed];
				this.periodKraj[drugiRed] = s;
				
				// idVrstaOsiguranja
				v = (int) this.idVrstaOsiguranja[prviRed];
				this.idVrstaOsiguranja[prviRed] = this.idVrstaOsiguranja[drugiRed];
				this.idVrstaOsiguranja[drugiRed] = v;
				
				// sifraVrstaOsiguranja
				s = this.sifraVrstaOsiguranja[prviRed].ToString();
				this.sifraVrstaOsiguranja[prviRed] = this.sifraVrstaOsiguranja[drugiRed];
				this.sifraVrstaOsiguranja[drugiRed] = s;
				
				// nazivVrstaOsiguranja
				s = this.nazivVrstaOsiguranja[prviRed].ToString();
				this.nazivVrstaOsiguranja[prviRed] = this.nazivVrstaOsiguranja[drugiRed];
				this.nazivVrstaOsiguranja[drugiRed] = s;
				
				// sifraNazivVrstaOsiguranja
				s = this.sifraNazivVrstaOsiguranja[prviRed].ToString();
				this.sifraNazivVrstaOsiguranja[prviRed] = this.sifraNazivVrstaOsiguranja[drugiRed];
				this.sifraNazivVrstaOsiguranja[drugiRed] = s;
				
				// ukupnoDana
				v = (int) this.ukupnoDana[prviRed];
				this.ukupnoDana[prviRed] = this.ukupnoDana[drugiRed];
				this.ukupnoDana[drugiRed] = v;
				
				// protekloDana
				v = (int) this.protekloDana[prviRed];
				this.protekloDana[prviRed] = this.protekloDana[drugiRed];
				this.protekloDana[drugiRed] = v;
				
				// prenetoDana
				v = (int) this.prenetoDana[prviRed];
				this.prenetoDana[prviRed] = this.prenetoDana[drugiRed];
				this.prenetoDana[drugiRed] = v;
				
				// obracunataPremija
				s = this.obracunataPremija[prviRed].ToString();
				this.obracunataPremija[prviRed] = this.obracunataPremija[drugiRed];
				this.obracunataPremija[drugiRed] = s;
				
				// brutoPremija
				s = this.brutoPremija[prviRed].ToString();
				this.brutoPremija[prviRed] = this.brutoPremija[drugiRed];
				this.brutoPremija[drugiRed] = s;
				
				// tehnickiDeo
				s = this.tehnickiDeo[prviRed].ToString();
				this.tehnickiDeo[prviRed] = this.tehnickiDeo[drugiRed];
				this.tehnickiDeo[drugiRed] = s;
				
				// rezijskiDodatak
				s = this.rezijskiDodatak[prviRed].ToString();
				this.rezijskiDodatak[prviRed] = this.rezijskiDodatak[drugiRed];
				this.rezijskiDodatak[drugiRed] = s;
				
				// brutoPremijaPreneta
				s = this.brutoPremijaPreneta[prviRed].ToString();
				this.brutoPremijaPreneta[prviRed] = this.brutoPremijaPreneta[drugiRed];
				this.brutoPremijaPreneta[drugiRed] = s;
				
				// tehnickiDeoPreneta
				s = this.tehnickiDeoPreneta[prviRed].ToString();
				this.tehnickiDeoPreneta[prviRed] = this.tehnickiDeoPreneta[drugiRed];
				this.tehnickiDeoPreneta[drugiRed] = s;
				
				// rezijskiDodatakPreneta
				s = this.rezijskiDodatakPreneta[prviRed].ToString();
				this.rezijskiDodatakPreneta[prviRed] = this.rezijskiDodatakPreneta[drugiRed];
				this.rezijskiDodatakPreneta[drugiRed] = s;
			}
			//--
			public void isprazniStr() {
				// Empties every column list in place rather than replacing it, so every copy of
				// the struct sees the empty state. nadjiPodatke calls this before each reload so
				// rows do not pile up across loads.
				this.id.Clear();
				
				this.rBr.Clear();
				this.oznaka.Clear();
				this.datum.Clear();
				
				this.idPartner.Clear();
				this.sifraPartner.Clear();
				this.nazivPartner.Clear();
				this.sifraNazivPartner.Clear();
				
				this.oznakaPolisa.Clear();
				this.periodPoc.Clear();
				this.periodKraj.Clear();
				
				this.idVrstaOsiguranja.Clear();
				this.sifraVrstaOsiguranja.Clear();
				this.nazivVrstaOsiguranja.Clear();
				this.sifraNazivVrstaOsiguranja.Clear();
				
				this.ukupnoDana.Clear();
				this.protekloDana.Clear();
				this.prenetoDana.Clear();
				
				this.obracunataPremija.Clear();
				this.brutoPremija.Clear();
				this.tehnickiDeo.Clear();
				this.rezijskiDodatak.Clear();
				
				this.brutoPremijaPreneta.Clear();
				this.tehnickiDeoPreneta.Clear();
				this.rezijskiDodatakPreneta.Clear();
			}
			#endregion
		
		}
		#endregion
		
		#region Struktura PodaciTotaliTarife
		
		/// <summary>
		/// Carried-over totals per O_OSIGURANJE id found in the loaded rows, kept as parallel lists
		/// where one index is one type. Amounts are stored as normalized text and re-parsed on each
		/// addition.
		/// </summary>
		public struct PodaciTotaliTarife {
		
			#region Instancne varijable
			
			public ArrayList		idTarifa;
			public ArrayList		sifraTarifa;
			public ArrayList		nazivTarifa;
			public ArrayList		sifraNazivTarifa;
			public ArrayList		brutoPremijaTarifa;
			public ArrayList		tehnickiDeoTarifa;
			public ArrayList		rezijskiDodatakTarifa;
			
			#endregion
		
			#region Konstruktor
			public PodaciTotaliTarife(ref ArrayList idTarifa, ref ArrayList sifraTarifa, ref ArrayList nazivTarifa, ref ArrayList sifraNazivTarifa,
				ref ArrayList brutoPremijaTarifa, ref ArrayList tehnickiDeoTarifa, ref ArrayList rezijskiDodatakTarifa
			) {
				this.idTarifa				= idTarifa;
				this.sifraTarifa			= sifraTarifa;
				this.nazivTarifa			= nazivTarifa;
				this.sifraNazivTarifa		= sifraNazivTarifa;
				this.brutoPremijaTarifa		= brutoPremijaTarifa;
				this.tehnickiDeoTarifa		= tehnickiDeoTarifa;
				this.rezijskiDodatakTarifa	= rezijskiDodatakTarifa;
			}
			//--
			public void svediPoTarifama(ref PodaciBorderoi podaciBorderoi) {
				// Adds each loaded row's carried-over gross, technical and overhead amounts to the
				// totals of its type. The total row is found by linear search on idTarifa; if none
				// exists, a new one is appended and used, so each id gets one total row, in order
				// of first appearance. Example: two rows of one type carrying 66.67 and 10.00
				// gross leave 76.67 in that type's gross total.
				for (int redI = 0; redI < podaciBorderoi.id.Count; redI++) {
					int idVrstaOs		= (int) podaciBorderoi.idVrstaOsiguranja[redI];
					int redIdVrstaOs	= -1;
					for (int redJ = 0; redJ < this.idTarifa.Count; redJ++) {
						int idTa		= (int) this.idTarifa[redJ];
						if (idVrstaOs == idTa) {
							redIdVrstaOs	= redJ;
							break;
						}
					}
					if (redIdVrstaOs == -1) {
						this.dodajRedTarifa(ref podaciBorderoi, redI);
						redIdVrstaOs	= this.idTarifa.Count - 1;
					}
					
					double brutoPremijaTArifaDbl	= 0;
					string brP						= this.brutoPremijaTarifa[redIdVrstaOs].ToString();
					// A newly added total row holds empty text, which is treated as zero instead
					// of being parsed.
					if (brP.Length > 0) {
						brP							= Razno.pripremiStrKonvBroj(brP);
						brutoPremijaTArifaDbl		= double.Parse(brP);
					}
					brutoPremijaTArifaDbl			= Math.Round(brutoPremijaTArifaDbl, 2);
					
					double brPremijaPrenetoDbl		= 0;
					string brPreneta				= podaciBorderoi.brutoPremijaPreneta[redI].ToString();
					if (brPreneta.Length > 0) {
						brPreneta					= Razno.pripremiStrKonvBroj(brPreneta);
						brPremijaPrenetoDbl			= double.Parse(brPreneta);
					}
					brPremijaPrenetoDbl				= Math.Round(brPremijaPrenetoDbl, 2);
					
					// The running total is rounded to cents after each addition and written back
					// as normalized text, so the next row of the same type re-parses it.
					double brutoPremijaTarDbl		= brutoPremijaTArifaDbl + brPremijaPrenetoDbl;
					brutoPremijaTarDbl				= Math.Round(brutoPremijaTarDbl, 2);
					string brutoPrem				= brutoPremijaTarDbl.ToString();
					brutoPrem						= Razno.usaglasiDecSeparator(brutoPrem);
					this.brutoPremijaTarifa[redIdVrstaOs]		= brutoPrem;
					
					double tehnDeoTarifaDbl			= 0;
					string tehD						= this.tehnickiDeoTarifa[redIdVrstaOs].ToString();
					if (tehD.Length > 0) {
						tehD						= Razno.pripremiStrKonvBroj(tehD);
						tehnDeoTarifaDbl			= double.Parse(tehD);
					}
					tehnDeoTarifaDbl				= Math.Round(tehnDeoTarifaDbl, 2);
					
					double tehDeoPrenetoDbl			= 0;
					string tehDeoPreneta			= podaciBorderoi.tehnickiDeoPreneta[redI].ToString();
					if (tehDeoPreneta.Length > 0) {
						tehDeoPreneta				= Razno.pripremiStrKonvBroj(tehDeoPreneta);
						tehDeoPrenetoDbl			= double.Parse(tehDeoPreneta);
					}
					tehDeoPrenetoDbl				= Math.Round(tehDeoPrenetoDbl, 2);
					
					double tehnDeoTarifaTarDbl		= tehnDeoTarifaDbl + tehDeoPrenetoDbl;
					tehnDeoTarifaTarDbl				= Math.Round(tehnDeoTarifaTarDbl, 2);
					string tehnDeoTarifa			= tehnDeoTarifaTarDbl.ToString();
					tehnDeoTarifa					= Razno.usaglasiDecSeparator(tehnDeoTarifa);
					this.tehnickiDeoTarifa[redIdVrstaOs]		= tehnDeoTarifa;
					
					double rezDodatakTarifaDbl		= 0;
					string rezD						= this.rezijskiDodatakTarifa[redIdVrstaOs].ToString();
					if (rezD.Length > 0) {
						rezD						= Razno.pripremiStrKonvBroj(rezD);
						rezDodatakTarifaDbl			= double.Parse(rezD);
					}
					rezDodatakTarifaDbl				= Math.Round(rezDodatakTarifaDbl, 2);
					
					double rezDodatakPrenetoDbl		= 0;
					string rezDPreneta				= podaciBorderoi.rezijskiDodatakPreneta[redI].ToString();
					if (rezDPreneta.Length > 0) {
						rezDPreneta					= Razno.pripremiStrKonvBroj(rezDPreneta);
						rezDodatakPrenetoDbl		= double.Parse(rezDPreneta);
					}
					rezDodatakPrenetoDbl			= Math.Round(rezDodatakPrenetoDbl, 2);
					
					double rezDodatakTarifaTarDbl	= rezDodatakTarifaDbl + rezDodatakPrenetoDbl;
					rezDodatakTarifaTarDbl			= Math.Round(rezDodatakTarifaTarDbl, 2);
					string rezDTarifa				= rezDodatakTarifaTarDbl.ToString();
					rezDTarifa						= Razno.usaglasiDecSeparator(rezDTarifa);
					this.rezijskiDodatakTarifa[redIdVrstaOs]	= rezDTarifa;
				}
			}
			//--
			private void dodajRedTarifa(ref PodaciBorderoi podaciBorderoi, int redBorderoi) {
				int iv		= (int) podaciBorderoi.idVrstaOsiguranja[redBorderoi];
				this.idTarifa.Add(iv);
				
				string sv	= podaciBorderoi.sifraVrstaOsiguranja[redBorderoi].ToString();
				this.sifraTarifa.Add(sv);
				
				sv	= podaciBorderoi.nazivVrstaOsiguranja[redBorderoi].ToString();
				this.nazivTarifa.Add(sv);
				
				sv	= podaciBorderoi.sifraNazivVrstaOsiguranja[redBorderoi].ToString();
				this.sifraNazivTarifa.Add(sv);
				
				this.brutoPremijaTarifa.Add("");
				this.tehnickiDeoTarifa.Add("");
				this.rezijskiDodatakTarifa.Add("");
			}
			//--
			public void sortirajTarife() {
				for (int redI = 0; redI < this.idTarifa.Count - 1; redI++) {
					string sifraVrO		= this.sifraTarifa[redI].ToString();
					for (int redJ = redI + 1; redJ < this.idTarifa.Count; redJ++) {
						string sifraVrOpom		= this.sifraTarifa[redJ].ToString();
						if (String.Compare(sifraVrOpom, sifraVrO) < 0) {
							this.obrniRedove(redI, redJ);
							sifraVrO		= sifraVrOpom;
						}
					}
				}
			}
			//--
			private void obrniRedove(int prviRed, int drugiRed) {
				// idTarifa
				int v = (int) this.idTarifa[prviRed];
				// Swaps one total row between two positions across all seven lists; the id list is
				// unboxed as int and the rest are swapped as text.
				this.idTarifa[prviRed] = this.idTarifa[drugiRed];
				this.idTarifa[drugiRed] = v;
				
				// sifraTarifa
				string s = this.sifraTarifa[prviRed].ToString();
				this.sifraTarifa[prviRed] = this.sifraTarifa[drugiRed];
				this.sifraTarifa[drugiRed] = s;
				
				// nazivTarifa
				s = this.nazivTarifa[prviRed].ToString();
				this.nazivTarifa[prviRed] = this.nazivTarifa[drugiRed];
				this.nazivTarifa[drugiRed] = s;
				
				// sifraNazivTarifa
				s = this.sifraNazivTarifa[prviRed].ToString();
				this.sifraNazivTarifa[prviRed] = this.sifraNazivTarifa[drugiRed];
				this.sifraNazivTarifa[drugiRed] = s;

				// brutoPremijaTarifa
				s = this.brutoPremijaTarifa[prviRed].ToString();
				this.brutoPremijaTarifa[prviRed] = this.brutoPremijaTarifa[drugiRed];
				this.brutoPremijaTarifa[drugiRed] = s;
				
				// tehnickiDeoTarifa
				s = this.tehnickiDeoTarifa[prviRed].ToString();
				this.tehnickiDeoTarifa[prviRed] = this.tehnickiDeoTarifa[drugiRed];
				this.tehnickiDeoTarifa[drugiRed] = s;

				// rezijskiDodatakTarifa
				s = this.rezijskiDodatakTarifa[prviRed].ToString();
				this.rezijskiDodatakTarifa[prviRed] = this.rezijskiDodatakTarifa[drugiRed];
				this.rezijskiDodatakTarifa[drugiRed] = s;
			}
			//--
			public void isprazniStr() {

				// Clears the seven lists in place, so they remain the same list objects the form's
				// struct refers to.
				this.idTarifa.Clear();
				this.sifraTarifa.Clear();
				this.nazivTarifa.Clear();
				this.sifraNazivTarifa.Clear();
				
				this.brutoPremijaTarifa.Clear();
				this.tehnickiDeoTarifa.Clear();
				this.rezijskiDodatakTarifa.Clear();
			}
			#endregion
		
		}
		#endregion
		
		#region Struktura PodaciTotaliOsig
		
		/// <summary>
		/// Totals grouped by root insurance type. A root is the O_OSIGURANJE record reached by
		/// following NAD_OSIGURANJE upward until it is null. Next to the parallel lists of id,
		/// code, name, label and amounts, each root keeps a list of positions into
		/// PodaciTotaliTarife whose totals roll up to it.
		/// </summary>
		public struct PodaciTotaliOsig {
		
			#region Instancne varijable
			
			public ArrayList		idOsig;
			public ArrayList		sifraOsig;
			public ArrayList		nazivOsig;
			public ArrayList		sifraNazivOsig;
			public ArrayList		brutoPremijaOsig;
			public ArrayList		tehnickiDeoOsig;
			public ArrayList		rezijskiDodatakOsig;
			
			/// <summary>
			/// Element i is an ArrayList of int positions in PodaciTotaliTarife that belong to root
			/// type i.
			/// </summary>
			public ArrayList		redoviStruktTarife;
			
			#endregion
		
			#region Konstruktor
			public PodaciTotaliOsig(ref ArrayList idOsig, ref ArrayList sifraOsig, ref ArrayList nazivOsig, ref ArrayList sifraNazivOsig,
				ref ArrayList brutoPremijaOsig, ref ArrayList tehnickiDeoOsig, ref ArrayList rezijskiDodatakOsig, ref ArrayList redoviStruktTarife
			) {
				this.idOsig					= idOsig;
				this.sifraOsig				= sifraOsig;
				this.nazivOsig				= nazivOsig;
				this.sifraNazivOsig			= sifraNazivOsig;
				this.brutoPremijaOsig		= brutoPremijaOsig;
				this.tehnickiDeoOsig		= tehnickiDeoOsig;
				this.rezijskiDodatakOsig	= rezijskiDodatakOsig;
				
				this.redoviStruktTarife		= redoviStruktTarife;
			}
			//--
			public void popuniStr(DataRow dr, int redTarife) {
				// Registers tariff position redTarife under the root type described by dr. dr must
				// come from upitNadjiVrstuOsiguranja, because OSIGURANJE, SIFRANBS and NAZIV are
				// read from it. If the root id is already listed, the position is appended to its
				// list; otherwise a new root row is added with empty amounts and a one-element
				// position list.
				int redSaId				= -1;
				int idVrO				= (int) dr["OSIGURANJE"];
				for (int redI = 0; redI < this.idOsig.Count; redI++) {
					int idOs			= (int) this.idOsig[redI];
					if (idVrO == idOs) {
						redSaId			= redI;
						break;
					}
				}
				if (redSaId >= 0) {
					ArrayList redoviStruktT	= (ArrayList) this.redoviStruktTarife[redSaId];
					redoviStruktT.Add(redTarife);
					this.redoviStruktTarife[redSaId] = redoviStruktT;
				}
				else {
					this.idOsig.Add(idVrO);
				
					string sifraOs				= dr["SIFRANBS"].ToString();
					this.sifraOsig.Add(sifraOs);
				
					string nazivOs				= dr["NAZIV"].ToString();
					this.nazivOsig.Add(nazivOs);
				
					string snjOs				= "";
					snjOs						+= "[";
					snjOs						+= sifraOs;
					snjOs						+= "] ";
					snjOs						+= nazivOs;
					this.sifraNazivOsig.Add(snjOs);
					
					this.brutoPremijaOsig.Add("");
					this.tehnickiDeoOsig.Add("");
					this.rezijskiDodatakOsig.Add("");
					
					ArrayList redoviStruktT		= new ArrayList();
					redoviStruktT.Add(redTarife);
					this.redoviStruktTarife.Add(redoviStruktT);
				}
			}
			//--
			public void svediPoVrstamaOsig(ref PodaciTotaliTarife podaciTotaliTarife) {
				for (int redI = 0; redI < this.idOsig.Count; redI++) {
					double bruPremijaDbl		= 0;
					double tehDeoDbl			= 0;
					double rezDodatDbl			= 0;
					ArrayList redoviStruktT		= (ArrayList) this.redoviStruktTarife[redI];
					for (int redJ = 0; redJ < redoviStruktT.Count; redJ++) {
						int redTarife			= (int) redoviStruktT[redJ];
						string bruPremija		= podaciTotaliTarife.brutoPremijaTarifa[redTarife].ToString();
						
						bruPremija				= Razno.pripremiStrKonvBroj(bruPremija);
						double bruPremijaThis	= double.Parse(bruPremija);
						bruPremijaThis			= Math.Round(bruPremijaThis, 2);
						
						bruPremijaDbl			+= bruPremijaThis;
						bruPremijaDbl			= Math.Round(bruPremijaDbl, 2);
						
						string tehDeo			= podaciTotaliTarife.tehnickiDeoTarifa[redTarife].ToString();
						
						tehDeo					= Razno.pripremiStrKonvBroj(tehDeo);
						double tehDeoThis		= double.Parse(tehDeo);
						tehDeoThis				= Math.Round(tehDeoThis, 2);
						
						tehDeoDbl				+= tehDeoThis;
						tehDeoDbl				= Math.Round(tehDeoDbl, 2);
						
						string rezDodat			= podaciTotaliTarife.rezijskiDodatakTarifa[redTarife].ToString();
						
						rezDodat				= Razno.pripremiStrKonvBroj(rezDodat);
						double rezDodatThis		= double.Parse(rezDodat);
						rezDodatThis			= Math.Round(rezDodatThis, 2);
						
						rezDodatDbl				+= rezDodatThis;
						rezDodatDbl				= Math.Round(rezDodatDbl, 2);
					}
					
					string bruPremijaUk			= bruPremijaDbl.ToString();
					bruPremijaUk					= Razno.usaglasiDecSeparator(bruPremijaUk);
					this.brutoPremijaOsig[redI]	= bruPremijaUk;
					
					string tehDeoUk				= tehDeoDbl.ToString();
					tehDeoUk						= Razno.usaglasiDecSeparator(tehDeoUk);
					this.tehnickiDeoOsig[redI]	= tehDeoUk;
					
					string rezDodatUk				= rezDodatDbl.ToString();
					rezDodatUk					= Razno.usaglasiDecSeparator(rezDodatUk);
					this.rezijskiDodatakOsig[redI]	= rezDodatUk;
				}
			}
			//--
			public void sortirajVrsteOsig() {
				for (int redI = 0; redI < this.idOsig.Count - 1; redI++) {
					string sifraVrO		= this.sifraOsig[redI].ToString();
					for (int redJ = redI + 1; redJ < this.idOsig.Count; redJ++) {
						string sifraVrOpom		= this.sifraOsig[redJ].ToString();
						if (String.Compare(sifraVrOpom, sifraVrO) < 0) {
							this.obrniRedove(redI, redJ);
							sifraVrO		= sifraVrOpom;
						}
					}
				}
			}
			//--
			private void obrniRedove(int prviRed, int drugiRed) {
				// idOsig
				int v = (int) this.idOsig[prviRed];
				// Swaps one root row between two positions across the seven value lists, then
				// swaps the position lists as fresh copies built element by element from the two
				// originals.
				this.idOsig[prviRed] = this.idOsig[drugiRed];
				this.idOsig[drugiRed] = v;
				
				// sifraOsig
				string s = this.sifraOsig[prviRed].ToString();
				this.sifraOsig[prviRed] = this.sifraOsig[drugiRed];
				this.sifraOsig[drugiRed] = s;
				
				// nazivOsig
				s = this.nazivOsig[prviRed].ToString();
				this.nazivOsig[prviRed] = this.nazivOsig[drugiRed];
				this.nazivOsig[drugiRed] = s;
				
				// sifraNazivOsig
				s = this.sifraNazivOsig[prviRed].ToString();
				this.sifraNazivOsig[prviRed] = this.sifraNazivOsig[drugiRed];
				this.sifraNazivOsig[drugiRed] = s;
				
				// brutoPremijaOsig
				s = this.brutoPremijaOsig[prviRed].ToString();
				this.brutoPremijaOsig[prviRed] = this.brutoPremijaOsig[drugiRed];
				this.brutoPremijaOsig[drugiRed] = s;
				
				// tehnickiDeoOsig
				s = this.tehnickiDeoOsig[prviRed].ToString();
				this.tehnickiDeoOsig[prviRed] = this.tehnickiDeoOsig[drugiRed];
				this.tehnickiDeoOsig[drugiRed] = s;
				
				// rezijskiDodatakOsig
				s = this.rezijskiDodatakOsig[prviRed].ToString();
				this.rezijskiDodatakOsig[prviRed] = this.rezijskiDodatakOsig[drugiRed];
				this.rezijskiDodatakOsig[drugiRed] = s;
				
				// redoviStruktTarife
				ArrayList lista		= new ArrayList();
				ArrayList listaN	= (ArrayList) this.redoviStruktTarife[prviRed];
				for (int redI = 0; redI < listaN.Count; redI++) {
					int vrtarN		= (int) listaN[redI];
					lista.Add(vrtarN);
				}
				
				ArrayList lista2	= new ArrayList();
				ArrayList listaN2	= (ArrayList) this.redoviStruktTarife[drugiRed];
				for (int redI = 0; redI < listaN2.Count; redI++) {
					int vrtarN			= (int) listaN2[redI];
					lista2.Add(vrtarN);
				}
				
				this.redoviStruktTarife[prviRed]	= lista2;
				this.redoviStruktTarife[drugiRed]	= lista;
			}
			//--
			public void isprazniStr() {
				// Clears the value lists, then empties each inner position list, and only then
				// clears the outer list that holds them.
				this.idOsig.Clear();
				this.sifraOsig.Clear();
				this.nazivOsig.Clear();
				this.sifraNazivOsig.Clear();
				this.brutoPremijaOsig.Clear();
				this.tehnickiDeoOsig.Clear();
				this.rezijskiDodatakOsig.Clear();
				
				for (int redI = 0; redI < this.redoviStruktTarife.Count; redI++) {
					ArrayList redoviStruktT	= (ArrayList) this.redoviStruktTarife[redI];
					redoviStruktT.Clear();
				}
				
				this.redoviStruktTarife.Clear();
			}
			#endregion
		
		}
		#endregion
		
		#region Struktura PodaciTotali
		
		/// <summary>
		/// Grand totals over all root types, kept as normalized text for the summary line. The form
		/// starts them as empty text, which popuniTotale would show as 0,00.
		/// </summary>
		public struct PodaciTotali {
		
			#region Instancne varijable
			
			public string		brutoPremija;
			public string		tehnickiDeo;
			public string		rezijskiDodatak;
			
			#endregion
		
			#region Konstruktor
			public PodaciTotali(string brutoPremija, string tehnickiDeo, string rezijskiDodatak) {
				this.brutoPremija		= brutoPremija;
				this.tehnickiDeo		= tehnickiDeo;
				this.rezijskiDodatak	= rezijskiDodatak;
			}
			//--
			public void svediTotale(ref PodaciTotaliOsig podaciTotaliOsig) {
				// Sums the cent-rounded totals of every root type into the three grand totals,
				// rounding the running sums to cents after each step, so 81.67 and 10.00 give
				// 91.67. A tariff whose O_OSIGURANJE lookup returned no row was never attached to
				// a root, so it does not reach these sums.
				double brutoPremijaDbl		= 0;
				double tehnickiDeoDbl		= 0;
				double rezijskiDodatakDbl	= 0;
				
				for (int redI = 0; redI < podaciTotaliOsig.idOsig.Count; redI++) {
					string brutoPrem		= podaciTotaliOsig.brutoPremijaOsig[redI].ToString();
					
					brutoPrem				= Razno.pripremiStrKonvBroj(brutoPrem);
					double brutoPremThis	= double.Parse(brutoPrem);
					brutoPremThis			= Math.Round(brutoPremThis, 2);
					
					brutoPremijaDbl			+= brutoPremThis;
					brutoPremijaDbl			= Math.Round(brutoPremijaDbl, 2);
					
					string tehnDeo			= podaciTotaliOsig.tehnickiDeoOsig[redI].ToString();
					
					tehnDeo					= Razno.pripremiStrKonvBroj(tehnDeo);
					double tehnDeoThis		= double.Parse(tehnDeo);
					tehnDeoThis				= Math.Round(tehnDeoThis, 2);
					
					tehnickiDeoDbl			+= tehnDeoThis;
					tehnickiDeoDbl			= Math.Round(tehnickiDeoDbl, 2);
					
					string rezDodatak		= podaciTotaliOsig.rezijskiDodatakOsig[redI].ToString();
					
					rezDodatak				= Razno.pripremiStrKonvBroj(rezDodatak);
					double rezDodThis		= double.Parse(rezDodatak);
					rezDodThis				= Math.Round(rezDodThis, 2);
					
					rezijskiDodatakDbl		+= rezDodThis;
					rezijskiDodatakDbl		= Math.Round(rezijskiDodatakDbl, 2);
				}
				
				string brPremija			= brutoPremijaDbl.ToString();
				brPremija					= Razno.usaglasiDecSeparator(brPremija);
				this.brutoPremija			= brPremija;
				
				string teDeo				= tehnickiDeoDbl.ToString();
				teDeo						= Razno.usaglasiDecSeparator(teDeo);
				this.tehnickiDeo			= teDeo;
				
				string rezD					= rezijskiDodatakDbl.ToString();
				rezD						= Razno.usaglasiDecSeparator(rezD);
				this.rezijskiDodatak		= rezD;
			}
			#endregion
		
		}
		#endregion
		
		/// <summary>
		/// Cutoff date shared by the text box, the query and the print output.
		/// </summary>
		public PodaciNaDan			podaciNaDan;
		
		/// <summary>
		/// Loaded rows, filled by nadjiPodatke and read by popuniPodatke and the totals stages.
		/// </summary>
		public PodaciBorderoi			podaciBorderoi;
		
		/// <summary>
		/// Per-type totals derived from podaciBorderoi.
		/// </summary>
		public PodaciTotaliTarife		podaciTotaliTarife;
		
		/// <summary>
		/// Root-type totals derived from podaciTotaliTarife.
		/// </summary>
		public PodaciTotaliOsig		podaciTotaliOsig;
		
		/// <summary>
		/// Grand totals derived from podaciTotaliOsig; the struct's members are strings, so only
		/// this field holds the results.
		/// </summary>
		public PodaciTotali			podaciTotali;
		
		private ColumnHeader columnHeader12;
		private TextBox textBox1;
		private Button button1;
		private Panel panel1;
		private Label label3;
		private ColumnHeader columnHeader10;
		private ColumnHeader columnHeader9;
		private ColumnHeader columnHeader8;
		private ColumnHeader columnHeader3;
		private ColumnHeader columnHeader6;
		private ColumnHeader columnHeader5;
		private ColumnHeader columnHeader7;
		private ColumnHeader columnHeader2;
		private ColumnHeader columnHeader1;
		private ColumnHeader columnHeader11;
		private ListView listView1;
		private Button button5;
		private System.ComponentModel.IContainer components = null;
		
		public frmPrenosnaPremijaPrimljenSAO() {
			// InitializeComponent must run first, because postaviFormu at the end writes to
			// textBox1, which exists only after it.
			InitializeComponent();
			
			// Empty texts mark totals that have not been computed yet.
			this.podaciTotali		= new PodaciTotali("", "", "");
			
			// Each struct receives its own new lists. Later reloads clear these lists rather than
			// creating new ones, so they live as long as the form.
			ArrayList idOsig		= new ArrayList();
			ArrayList sifraOsig		= new ArrayList();
			ArrayList nazivOsig		= new ArrayList();
			ArrayList sifraNazivOsig	= new ArrayList();
			ArrayList brutoPremijaOsig	= new ArrayList();
			ArrayList tehnickiDeoOsig	= new ArrayList();
			ArrayList rezijskiDodatakOsig	= new ArrayList();
			
			ArrayList redoviStruktTarife	= new ArrayList();
			
			this.podaciTotaliOsig	= new PodaciTotaliOsig(ref idOsig, ref sifraOsig, ref nazivOsig, ref sifraNazivOsig,
				ref brutoPremijaOsig, ref tehnickiDeoOsig, ref rezijskiDodatakOsig,
				ref redoviStruktTarife
			);
			
			ArrayList idTarifa			= new ArrayList();
			ArrayList sifraTarifa		= new ArrayList();
			ArrayList nazivTarifa		= new ArrayList();
			ArrayList sifraNazivTarifa	= new ArrayList();
			ArrayList brutoPremijaTarifa	= new ArrayList();
			ArrayList tehnickiDeoTarifa		= new ArrayList();
			ArrayList rezijskiDodatakTarifa	= new ArrayList();
			
			this.podaciTotaliTarife	= new PodaciTotaliTarife(ref idTarifa, ref sifraTarifa, ref nazivTarifa, ref sifraNazivTarifa,
				ref brutoPremijaTarifa, ref tehnickiDeoTarifa, ref rezijskiDodatakTarifa
			);
			
			ArrayList id						= new ArrayList();
			
			ArrayList rBr						= new ArrayList();
			ArrayList oznaka					= new ArrayList();
			ArrayList datum						= new ArrayList();
			
			ArrayList idPartner					= new ArrayList();
			ArrayList sifraPartner				= new ArrayList();
			ArrayList nazivPartner				= new ArrayList();
			ArrayList sifraNazivPartner			= new ArrayList();
			
			ArrayList oznakaPolisa				= new ArrayList();
			ArrayList periodPoc					= new ArrayList();
			ArrayList periodKraj				= new ArrayList();
			
			ArrayList idVrstaOsiguranja			= new ArrayList();
			ArrayList sifraVrstaOsiguranja		= new ArrayList();
			ArrayList nazivVrstaOsiguranja		= new ArrayList();
			ArrayList sifraNazivVrstaOsiguranja	= new ArrayList();
			
			ArrayList ukupnoDana				= new ArrayList();
			ArrayList protekloDana				= new ArrayList();
			ArrayList prenetoDana				= new ArrayList();
			
			ArrayList obracunataPremija			= new ArrayList();
			ArrayList brutoPremija				= new ArrayList();
			ArrayList tehnickiDeo				= new ArrayList();
			ArrayList rezijskiDodatak			= new ArrayList();
			
			ArrayList brutoPremijaPreneta		= new ArrayList();
			ArrayList tehnickiDeoPreneta		= new ArrayList();
			ArrayList rezijskiDodatakPreneta	= new ArrayList();
			
			this.podaciBorderoi		= new PodaciBorderoi(ref id,
				ref rBr, ref oznaka, ref datum,
				ref idPartner, ref sifraPartner, ref nazivPartner, ref sifraNazivPartner,
				ref oznakaPolisa, ref periodPoc, ref periodKraj,
				ref idVrstaOsiguranja, ref sifraVrstaOsiguranja, ref nazivVrstaOsiguranja, ref sifraNazivVrstaOsiguranja,
				ref ukupnoDana, ref protekloDana, ref prenetoDana,
				ref obracunataPremija, ref brutoPremija, ref tehnickiDeo, ref rezijskiDodatak,
				ref brutoPremijaPreneta, ref tehnickiDeoPreneta, ref rezijskiDodatakPreneta
			);
			
			this.podaciNaDan		= new PodaciNaDan("");
			
			// Sets the cutoff to today and shows it; no data is loaded until postaviPodatke runs
			// or a date is picked with the button.
			this.nadjiDanDanas();
			this.postaviFormu();
		}
		//--
		private void postaviFormu() {
			// Copies the stored cutoff into the read-only text box.
			this.textBox1.Text		= this.podaciNaDan.naDan;
		}
		//--
		public void postaviPodatke() {
			// Loads and displays the report for the current cutoff.
			this.nadjiPodatke();
			this.postaviDugmad();
		}
		//--
		private void postaviDugmad() {
		
		}
		//--
		private void nadjiDanDanas() {
			// Today's date as date-only text, with the time part cut off at the first space of the
			// culture's ToString output, the same way the loaded date fields are trimmed.
			DateTime noviDan		= DateTime.Today.Date;
			string sNoviDan			= noviDan.ToString();
			int poz					= sNoviDan.IndexOf(" ");
			if (poz > 0) {
				sNoviDan			= sNoviDan.Substring(0, poz);
			}
			this.podaciNaDan.naDan	= sNoviDan;
		}
		//--
		private void nadjiPodatke() {
			// Runs the whole pipeline: clear, query, split each row by days, sort, sum per type,
			// resolve root types, sum per root, grand totals, display. Each stage reads what the
			// previous one wrote, so the order cannot change. Because the list view is cleared
			// here, any early return leaves it empty.
			this.listView1.Items.Clear();
			// All three list structures are cleared in place before new rows are added.
			// podaciTotali is not cleared, but svediTotale overwrites it whenever the pipeline
			// completes.
			this.podaciBorderoi.isprazniStr();
			this.podaciTotaliTarife.isprazniStr();
			this.podaciTotaliOsig.isprazniStr();
			
			// An empty cutoff cannot be queried, so only the unexpected-error notice is shown.
			if (this.podaciNaDan.naDan.Length == 0) {
				Razno.NeocekivanaGreska();
			}
			else {
				// The cutoff is parsed once here and passed to every row's day arithmetic.
				DateTime naDan	= DateTime.Parse(this.podaciNaDan.naDan).Date;
				
				string upit		= this.upitNadjiPodatke();
				
				try {
					DataTable dt		= DbSelect.Select(upit, "");
					if (dt.Rows.Count > 0) {
						// Rows marked deleted are skipped. Any exception in this loop, including
						// date parsing or int casts inside popuniStr, lands in the catch and is
						// reported as a server failure. The rows read so far stay in
						// podaciBorderoi but are not displayed.
						foreach (DataRow dr in dt.Rows) {
							if (dr.RowState == DataRowState.Deleted) {
								continue;
							}
							this.podaciBorderoi.popuniStr(dr, naDan);
						}
					}
				}
				catch {
					Razno.ObavestenjePukoServer();
					this.postaviDugmad();
					return;
				}
				
				// The totals do not depend on row order, but the list view shows the rows in this
				// sorted order.
				this.podaciBorderoi.sortiraj();
				
				// The field is passed by ref, so svediPoTarifama reads these rows directly rather
				// than a copy.
				this.podaciTotaliTarife.svediPoTarifama(ref this.podaciBorderoi);
				this.podaciTotaliTarife.sortirajTarife();
				
				// Each tariff is mapped to its root type separately, with a fresh error flag. The
				// first failure stops the load, and nothing is displayed.
				for (int redI = 0; redI < this.podaciTotaliTarife.idTarifa.Count; redI++) {
					int idVrsteOsig	= (int) this.podaciTotaliTarife.idTarifa[redI];		
					
					bool greskaRekur				= false;
					
					if (! this.nadjiVrstuOsiguranja(idVrsteOsig, redI, ref greskaRekur)) {
						this.postaviDugmad();
						return;
					}
				}
				
				// The root sums must follow the mapping loop, which fills redoviStruktTarife.
				// Sorting afterwards moves the sums and position lists together.
				this.podaciTotaliOsig.svediPoVrstamaOsig(ref this.podaciTotaliTarife);
				this.podaciTotaliOsig.sortirajVrsteOsig();
				
				this.podaciTotali.svediTotale(ref this.podaciTotaliOsig);
				
				this.popuniPodatke();
				this.postaviDugmad();
			}
		}
		//--
		private string upitNadjiPodatke() {
			// Joins the loaded rows with partner and insurance-type records and keeps only rows
			// whose period ends strictly after the cutoff, so a period ending on the cutoff day is
			// not loaded. The aliases here are the column names popuniStr reads, so both must
			// change together. The cutoff is converted by Razno.KonvertujDatumStrZaBazu and placed
			// inside quotes in the query text.
			string up		= "";
			up				+= "SELECT ";
			up				+= "A.REDNIBROJ,";
			up				+= "A.BORDERODOKSPOLJA,";
			up				+= "A.OZNAKA,";
			up				+= "A.DATUM,";
			up				+= "A.PARTNER,";
			up				+= "B.NAZIV AS NAZIVPARTNER,";
			up				+= "B.SIFRA AS SIFRAPARTNER,";
			up				+= "A.POLISABROJ,";
			up				+= "A.PERIODPOC,";
			up				+= "A.PERIODKRAJ,";
			up				+= "A.OSIGURANJE,";
			up				+= "C.NAZIV AS NAZIVOSIGURANJE,";
			up				+= "C.SIFRANBS AS SIFRAOSIGURANJE,";
			up				+= "A.BRUTOPREMIJA,";
			up				+= "A.TEHNICKIDEO,";
			up				+= "A.REZIJSKIDODATAK";
			up				+= " FROM ";
			up				+= "O_BORDERODOKSPOLJA A,";
			up				+= "PARTNER B,";
			up				+= "O_OSIGURANJE C";
			up				+= " WHERE ";
			up				+= "B.PARTNER = A.PARTNER";
			up				+= " AND ";
			up				+= "C.OSIGURANJE = A.OSIGURANJE";
			up				+= " AND ";
			up				+= "A.PERIODKRAJ > ";
			up				+= "'" + Razno.KonvertujDatumStrZaBazu(this.podaciNaDan.naDan) + "'";
			
			return up;
		}
		//--
		private bool nadjiVrstuOsiguranja(int idVrstaOsig, int redTarife, ref bool greskaRekurzija) {
			// Walks from a tariff's type up the NAD_OSIGURANJE chain by recursion, one query per
			// level, and registers the tariff position under the first record whose parent is
			// null. If a query fails at any level, it shows the server-failure notice and returns
			// false. A lookup that finds no row returns true without registering anything. The ref
			// flag is checked on entry and on exit, and this method only ever sets it to false.
			if (greskaRekurzija) {
				return false;
			}
		
			string upit		= this.upitNadjiVrstuOsiguranja(idVrstaOsig);
			
			try {
				DataTable vrstaOsiguanja		= DbSelect.Select(upit, "");
				if (vrstaOsiguanja.Rows.Count > 0) {
					// A new BindingContext's manager starts at position 0, so Current is the first
					// row of the result.
					BindingContext bc			= new BindingContext();
					BindingManagerBase bmb		= bc[vrstaOsiguanja];
					System.Data.DataRowView drv		= (System.Data.DataRowView)bmb.Current;
					DataRow dr						= drv.Row;
					
					// A parent id means the root has not been reached, so the same tariff position
					// is passed one level up. Only a root row reaches popuniStr, so a resolved
					// tariff is counted under one root.
					if (dr["NAD_OSIGURANJE"] != System.DBNull.Value) {
						int nadId			= (int) dr["NAD_OSIGURANJE"];
						bool greska			= false;
						bool uspeh			= this.nadjiVrstuOsiguranja(nadId, redTarife, ref greska);
						if ((!uspeh) || greska) {
							greskaRekurzija	= false;
							Razno.ObavestenjePukoServer();
							return false;
						}
					}
					else {
						this.podaciTotaliOsig.popuniStr(dr, redTarife);
					}
				}
			}
			catch {
				greskaRekurzija			= false;
				Razno.ObavestenjePukoServer();
				return false;
			}
			if (greskaRekurzija) {
				return false;
			}
			return true;
		}
		//--
		private string upitNadjiVrstuOsiguranja(int idVrstaOsig) {
			// Reads one insurance-type record by id, with the integer written straight into the
			// query text. NAZIV and SIFRANBS are the names PodaciTotaliOsig.popuniStr reads, and
			// NAD_OSIGURANJE drives the recursion.
			string up		= "";
			up				+= "SELECT ";
			up				+= "A.OSIGURANJE,";
			up				+= "A.NAD_OSIGURANJE,";
			up				+= "A.NAZIV,";
			up				+= "A.SIFRANBS";
			up				+= " FROM ";
			up				+= "O_OSIGURANJE A";
			up				+= " WHERE ";
			up				+= "A.OSIGURANJE = ";
			up				+= idVrstaOsig.ToString();
			
			return up;
		}
		//--
		private void popuniPodatke() {
			// Writes one list view line per loaded row, with 11 cells in the column order set in
			// InitializeComponent. Only when there are rows does it append the per-type totals,
			// the root-type totals and the grand total, each block preceded by a blank line.
			this.listView1.Items.Clear();
			
			for (int redI = 0; redI < this.podaciBorderoi.id.Count; redI++) {
				string[] tekst						= new string[11];
				tekst[0]							= this.podaciBorderoi.rBr[redI].ToString();
				tekst[1]							= this.podaciBorderoi.oznaka[redI].ToString();
				tekst[2]							= this.podaciBorderoi.datum[redI].ToString();
				tekst[3]							= this.podaciBorderoi.sifraVrstaOsiguranja[redI].ToString();
				tekst[4]							= this.podaciBorderoi.sifraNazivPartner[redI].ToString();
				tekst[5]							= this.podaciBorderoi.ukupnoDana[redI].ToString();
				tekst[6]						 	= this.podaciBorderoi.prenetoDana[redI].ToString();
				// Amounts are formatted by Razno.konvertujBrojUnovac for display only; the stored
				// texts are unchanged, and the elapsed day count is not shown.
				string s							= this.podaciBorderoi.obracunataPremija[redI].ToString();
				s									= Razno.konvertujBrojUnovac(s);
				tekst[7]							= s;
				s									= this.podaciBorderoi.brutoPremijaPreneta[redI].ToString();
				s									= Razno.konvertujBrojUnovac(s);
				tekst[8]							= s;
				s									= this.podaciBorderoi.tehnickiDeoPreneta[redI].ToString();
				s									= Razno.konvertujBrojUnovac(s);
				tekst[9]							= s;
				s									= this.podaciBorderoi.rezijskiDodatakPreneta[redI].ToString();
				s									= Razno.konvertujBrojUnovac(s);
				tekst[10]							= s;	
				
				ListViewItem item					= new ListViewItem(tekst[0]);
				
				for (int redJ = 1; redJ < tekst.Length; redJ++) {
					item.SubItems.Add(tekst[redJ]);
				}
				
				this.listView1.Items.Add(item);
			}
			
			// odvoji rezultate jos prazni red
			if (this.podaciBorderoi.id.Count > 0) {
				this.ubaciPrazanRed();
				this.popuniTotaleTarife();
				this.ubaciPrazanRed();
				this.popuniTotaleVrstaOsig();
				this.ubaciPrazanRed();
				this.popuniTotale();
			}
		}
		//--
		private void ubaciPrazanRed() {
			// Builds a line of empty cells, one per list view column, used to separate the blocks.
			int brKolona					= this.listView1.Columns.Count;
			string[] tekst					= new String[brKolona];
			
			for (int redI = 0; redI < brKolona; redI++) {
				tekst[redI]					= "";
			}
			
			ListViewItem item				= new ListViewItem(tekst[0]);
			
			for (int redJ = 1; redJ < tekst.Length; redJ++) {
				item.SubItems.Add(tekst[redJ]);
			}
			
			this.listView1.Items.Add(item);
		}
		//--
		private void popuniTotaleTarife() {
			// One summary line per type. The first seven cells are empty, "Tarifa: " plus the code
			// sits under the calculated-premium column, and the three carried-over totals fill the
			// last three cells, with empty text shown as 0,00.
			for (int redI = 0; redI < this.podaciTotaliTarife.idTarifa.Count; redI++) {
				string[] tekst						= new string[11];
				
				tekst[0]							= "";
				tekst[1]							= "";
				tekst[2]							= "";
				tekst[3]							= "";
				tekst[4]							= "";
				tekst[5]							= "";
				tekst[6]							= "";
				
				string stringTekst					= "";
				stringTekst							+= "Tarifa: ";
				stringTekst							+= this.podaciTotaliTarife.sifraTarifa[redI].ToString();
				tekst[7]							= stringTekst;
				
				stringTekst							= this.podaciTotaliTarife.brutoPremijaTarifa[redI].ToString();
				if (stringTekst.Length > 0) {
					stringTekst						= Razno.konvertujBrojUnovac(stringTekst);
				}
				else {
					stringTekst						= "0,00";
				}
				tekst[8]							= stringTekst;
				
				stringTekst							= this.podaciTotaliTarife.tehnickiDeoTarifa[redI].ToString();
				if (stringTekst.Length > 0) {
					stringTekst						= Razno.konvertujBrojUnovac(stringTekst);
				}
				else {
					stringTekst						= "0,00";
				}
				tekst[9]							= stringTekst;
				
				stringTekst							= this.podaciTotaliTarife.rezijskiDodatakTarifa[redI].ToString();
				if (stringTekst.Length > 0) {
					stringTekst						= Razno.konvertujBrojUnovac(stringTekst);
				}
				else {
					stringTekst						= "0,00";
				}
				tekst[10]							= stringTekst;

				ListViewItem item					= new ListViewItem(tekst[0]);
				
				for (int redJ = 1; redJ < tekst.Length; redJ++) {
					item.SubItems.Add(tekst[redJ]);
				}
				
				this.listView1.Items.Add(item);
			}
		}
		//--
		private void popuniTotaleVrstaOsig() {
			// Same layout as the type lines, labelled with the root type's code.
			for (int redI = 0; redI < this.podaciTotaliOsig.idOsig.Count; redI++) {
				string[] tekst						= new string[11];
				
				tekst[0]							= "";
				tekst[1]							= "";
				tekst[2]							= "";
				tekst[3]							= "";
				tekst[4]							= "";
				tekst[5]							= "";
				tekst[6]							= "";
				
				string stringTekst					= "";
				stringTekst							+= "Vrsta osiguranja: ";
				stringTekst							+= this.podaciTotaliOsig.sifraOsig[redI].ToString();
				tekst[7]							= stringTekst;
				
				stringTekst							= this.podaciTotaliOsig.brutoPremijaOsig[redI].ToString();
				if (stringTekst.Length > 0) {
					stringTekst						= Razno.konvertujBrojUnovac(stringTekst);
				}
				else {
					stringTekst						= "0,00";
				}
				tekst[8]							= stringTekst;
				
				stringTekst							= this.podaciTotaliOsig.tehnickiDeoOsig[redI].ToString();
				if (stringTekst.Length > 0) {
					stringTekst						= Razno.konvertujBrojUnovac(stringTekst);
				}
				else {
					stringTekst						= "0,00";
				}
				tekst[9]							= stringTekst;
				
				stringTekst							= this.podaciTotaliOsig.rezijskiDodatakOsig[redI].ToString();
				if (stringTekst.Length > 0) {
					stringTekst						= Razno.konvertujBrojUnovac(stringTekst);
				}
				else {
					stringTekst						= "0,00";
				}
				tekst[10]							= stringTekst;

				ListViewItem item					= new ListViewItem(tekst[0]);
				
				for (int redJ = 1; redJ < tekst.Length; redJ++) {
					item.SubItems.Add(tekst[redJ]);
				}
				
				this.listView1.Items.Add(item);
			}
		}
		//--
		private void popuniTotale() {
			// A single line with the grand totals, labelled "Ukupno" in the eighth cell; an empty
			// total shows as 0,00.
			string[] tekst						= new string[11];
				
			tekst[0]							= "";
			tekst[1]							= "";
			tekst[2]							= "";
			tekst[3]							= "";
			tekst[4]							= "";
			tekst[5]							= "";
			tekst[6]							= "";
			
			tekst[7]							= "Ukupno";
			
			string stringTekst					= this.podaciTotali.brutoPremija;
			if (stringTekst.Length > 0) {
				stringTekst						= Razno.konvertujBrojUnovac(stringTekst);
			}
			else {
				stringTekst						= "0,00";
			}
			tekst[8]							= stringTekst;
			
			stringTekst							= this.podaciTotali.tehnickiDeo;
			if (stringTekst.Length > 0) {
				stringTekst						= Razno.konvertujBrojUnovac(stringTekst);
			}
			else {
				stringTekst						= "0,00";
			}
			tekst[9]							= stringTekst;
			
			stringTekst							= this.podaciTotali.rezijskiDodatak;
			if (stringTekst.Length > 0) {
				stringTekst						= Razno.konvertujBrojUnovac(stringTekst);
			}
			else {
				stringTekst						= "0,00";
			}
			tekst[10]							= stringTekst;
			
			ListViewItem item					= new ListViewItem(tekst[0]);
			
			for (int redJ = 1; redJ < tekst.Length; redJ++) {
				item.SubItems.Add(tekst[redJ]);
			}
			
			this.listView1.Items.Add(item);
		}
		//--
		private void Button1Click(object sender, EventArgs e) {
			// The data is reloaded only when the date dialog is confirmed; cancelling keeps the
			// previous date and the lines already shown.
			if (this.promenaNaDan(ref this.textBox1)) {
				this.nadjiPodatke();
			}
		}
		//--
		private bool promenaNaDan(ref TextBox poljeNaDan) {
			// Opens frmIzborDatuma on the date in the box, or on today if the box is empty. On OK,
			// it stores the chosen date as date-only text in both podaciNaDan and the box, and
			// returns whether a date was accepted.
			DateTime noviDan			= DateTime.Today.Date;
			string sNoviDan				= poljeNaDan.Text;
			if (sNoviDan.Length > 0) {
				noviDan					= DateTime.Parse(sNoviDan).Date;
			}
			
			frmIzborDatuma izDat		= new frmIzborDatuma(noviDan);
			if (izDat.ShowDialog() == DialogResult.OK) {
				noviDan					= izDat.datumIzbor;
				
				sNoviDan				= noviDan.ToString();
				int poz					= sNoviDan.IndexOf(" ");
				if (poz > 0) {
					sNoviDan			= sNoviDan.Substring(0, poz);
				}
				
				this.podaciNaDan.naDan					= sNoviDan;
				poljeNaDan.Text							= this.podaciNaDan.naDan;
				
				return true;
			}
			else {
				return false;
			}
			
		}
		//--
		private void Button5Click(object sender, EventArgs e) {
			// Builds the print XML as text lines: a declaration, a Koren root, a DanTag holding
			// the cutoff, then one Red element per list view line, with 11 child tags taken from
			// the cells in order. Blank separator lines and summary lines are exported too, so the
			// XML mirrors the list view. Cell texts pass through Razno.iskejpujAmpersend; the
			// cutoff text does not.
			string header			= "<?xml version=\"1.0\"?>";
			string korenO			= "<Koren>";
			string korenZ			= "</Koren>";
			
			ArrayList dataList		= new ArrayList();
			
			dataList.Add(header);
			dataList.Add(korenO);
			
			string prO				= "<";
			string zag				= ">";
			string prZ				= "/";
			
			ArrayList tagList		= new ArrayList();
			ArrayList vrednList		= new ArrayList();
			
			// DanTag
			tagList.Add("DanTag");
			string vred				= this.podaciNaDan.naDan;
			vrednList.Add(vred);
			
			for (int redI = 0; redI < tagList.Count; redI++) {
				string korVred		= prO;
				korVred				+= tagList[redI].ToString();
				korVred				+= zag;
				korVred				+= vrednList[redI].ToString();
				
				korVred				+= prO;
				korVred				+= prZ;
				korVred				+= tagList[redI].ToString();
				korVred				+= zag;
				dataList.Add(korVred);
			}
			//--
			string redOTag			= "Red";
			string rTag				= "RT";
			string brojTag			= "BrojTag";
			string datTag			= "DatumTag";
			string osigTag			= "OsigTag";
			string parTag			= "PartnerTag";
			string ukDanaTag		= "UkupnoTag";
			string prDanaTag		= "PrenosTag";
			string obrTag			= "ObrPremijaTag";
			string brutoTag			= "BrutoTag";
			string tehnTag			= "TehnDeoTag";
			string rezdTag			= "RezDeoTag";
			
			for (int redI = 0; redI < this.listView1.Items.Count; redI++) {
				ListViewItem item		= this.listView1.Items[redI];
				
				string korVred			= prO;
				korVred					+= redOTag;
				korVred					+= zag;
				dataList.Add(korVred);
				
				korVred					= prO;
				korVred					+= rTag;
				korVred					+= zag;
				korVred					+= Razno.iskejpujAmpersend(item.SubItems[0].Text);
				korVred					+= prO;
				korVred					+= prZ;
				korVred					+= rTag;
				korVred					+= zag;
				
				dataList.Add(korVred);
				
				korVred					= prO;
				korVred					+= brojTag;
				korVred					+= zag;
				korVred					+= Razno.iskejpujAmpersend(item.SubItems[1].Text);
				korVred					+= prO;
				korVred					+= prZ;
				korVred					+= brojTag;
				korVred					+= zag;
				
				dataList.Add(korVred);
				
				korVred					= prO;
				korVred					+= datTag;
				korVred					+= zag;
				korVred					+= Razno.iskejpujAmpersend(item.SubItems[2].Text);
				korVred					+= prO;
				korVred					+= prZ;
				korVred					+= datTag;
				korVred					+= zag;
				
				dataList.Add(korVred);
				
				korVred					= prO;
				korVred					+= osigTag;
				korVred					+= zag;
				korVred					+= Razno.iskejpujAmpersend(item.SubItems[3].Text);
				korVred					+= prO;
				korVred					+= prZ;
				korVred					+= osigTag;
				korVred					+= zag;
				
				dataList.Add(korVred);
				
				korVred					= prO;
				korVred					+= parTag;
				korVred					+= zag;
				korVred					+= Razno.iskejpujAmpersend(item.SubItems[4].Text);
				korVred					+= prO;
				korVred					+= prZ;
				korVred					+= parTag;
				korVred					+= zag;
				
				dataList.Add(korVred);
				
				korVred					= prO;
				korVred					+= ukDanaTag;
				korVred					+= zag;
				korVred					+= Razno.iskejpujAmpersend(item.SubItems[5].Text);
				korVred					+= prO;
				korVred					+= prZ;
				korVred					+= ukDanaTag;
				korVred					+= zag;
				
				dataList.Add(korVred);
				
				korVred					= prO;
				korVred					+= prDanaTag;
				korVred					+= zag;
				korVred					+= Razno.iskejpujAmpersend(item.SubItems[6].Text);
				korVred					+= prO;
				korVred					+= prZ;
				korVred					+= prDanaTag;
				korVred					+= zag;
				
				dataList.Add(korVred);
				
				korVred					= prO;
				korVred					+= obrTag;
				korVred					+= zag;
				korVred					+= Razno.iskejpujAmpersend(item.SubItems[7].Text);
				korVred					+= prO;
				korVred					+= prZ;
				korVred					+= obrTag;
				korVred					+= zag;
				
				dataList.Add(korVred);
				
				korVred					= prO;
				korVred					+= brutoTag;
				korVred					+= zag;
				korVred					+= Razno.iskejpujAmpersend(item.SubItems[8].Text);
				korVred					+= prO;
				korVred					+= prZ;
				korVred					+= brutoTag;
				korVred					+= zag;
				
				dataList.Add(korVred);
				
				korVred					= prO;
				korVred					+= tehnTag;
				korVred					+= zag;
				korVred					+= Razno.iskejpujAmpersend(item.SubItems[9].Text);
				korVred					+= prO;
				korVred					+= prZ;
				korVred					+= tehnTag;
				korVred					+= zag;
				
				dataList.Add(korVred);
				
				korVred					= prO;
				korVred					+= rezdTag;
				korVred					+= zag;
				korVred					+= Razno.iskejpujAmpersend(item.SubItems[10].Text);
				korVred					+= prO;
				korVred					+= prZ;
				korVred					+= rezdTag;
				korVred					+= zag;
				
				dataList.Add(korVred);
				
				korVred					= prO;
				korVred					+= prZ;
				korVred					+= redOTag;
				korVred					+= zag;
				
				dataList.Add(korVred);
			}
			
			dataList.Add(korenZ);
			
			this.napraviPraviloTransform(ref dataList);
		}
		//--
		private void napraviPraviloTransform(ref ArrayList podaci) {
			// Writes the XML lines to a fixed file in the application's print folder, deleting any
			// earlier copy first, then transforms it with a fixed template file from the same
			// folder. Both paths are plain concatenations of Razno.folderAplikacije,
			// Razno.folderStampaO and the file name.
			string praviloNaziv			= "praviloPrenosnaPremijaPrimljeniBorderoSAO.xml";
			
			string praviloAdr			= Razno.folderAplikacije;
			praviloAdr					+= Razno.folderStampaO;
			praviloAdr					+= praviloNaziv;
			
			if (File.Exists(praviloAdr)) {
				File.Delete(praviloAdr);
			}
			
			// File.CreateText writes UTF-8 text. The writer is flushed and closed before the
			// transform opens the same file.
			StreamWriter sw				= File.CreateText(praviloAdr);
			
			for (int redI = 0; redI < podaci.Count; redI++) {
				string red				= podaci[redI].ToString();
				sw.WriteLine(red);
			}
			
			sw.Flush();
			sw.Close();
			
			string sablonNaziv			= "prenosnaPremijaPrimljeniBorderoSAO_XSLT.xml";
			
			string sablonAdr			= Razno.folderAplikacije;
			sablonAdr					+= Razno.folderStampaO;
			sablonAdr					+= sablonNaziv;
			
			this.transformisi(praviloAdr, sablonAdr);
		}
		//--
		private void transformisi(string adresaPodataka, string adresaSablona) {
			// Applies the template to the written data, writes the result to a fixed output file
			// with indentation, then opens it. The template and data are loaded before the try, so
			// errors there are not caught by this method. Errors while deleting or writing the
			// output, such as the file being held open by another program, show the message that
			// the report is already started.
			XslTransform myXslTransform	= new XslTransform();
			myXslTransform.Load(adresaSablona);
			 
			XPathDocument myXPathDoc	= new XPathDocument(adresaPodataka);
			
			string izlazNaziv			= "Prenosna premija primljena u SAO.xml";
			
			string izlazAdr				= Razno.folderAplikacije;
			izlazAdr					+= Razno.folderStampaO;
			izlazAdr					+= izlazNaziv;
			
			try {
				if (File.Exists(izlazAdr)) {
					File.Delete(izlazAdr);
				}
			
				// new UTF8Encoding() writes no byte-order mark, and WriteStartDocument(true)
				// writes an XML declaration marked standalone="yes".
				UTF8Encoding utf8Enc	= new UTF8Encoding();
				XmlTextWriter myWriter	= new XmlTextWriter(izlazAdr, utf8Enc);
				myWriter.Formatting		= Formatting.Indented;
				myWriter.WriteStartDocument(true);
				
				myXslTransform.Transform(myXPathDoc, null, myWriter, null);
				
				myWriter.Close();
				
				this.prikaziIzvestaj(izlazAdr);
			}
			catch {
				string poruka		= "Izveštaj je već startovan.\r\n";
				poruka				+= "Nije moguće startovanje izveštaja.";
				Razno.ObavestenjeGenericko(poruka);
			}
		}
		//--
		private void prikaziIzvestaj(string adresaIzvestaj) {
			// Starts the file through the shell, so it opens in whatever program the system
			// associates with its extension.
			Process		proc				= new Process();
			proc.StartInfo.FileName			= adresaIzvestaj;
			proc.StartInfo.UseShellExecute	= true;
			proc.Start();
		}
		//--
		protected override void Dispose(bool disposing) {
			// Releases the designer component container, if one exists, before the base form
			// cleanup.
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Creates and lays out the controls. The list view's 11 columns are added in an order that
		/// must match the cell indexes filled by popuniPodatke and the totals methods and read by
		/// Button5Click, because those methods place and read cells by index, not by column.
		/// </summary>
		private void InitializeComponent() {
			this.button5 = new System.Windows.Forms.Button();
			this.listView1 = new System.Windows.Forms.ListView();
			this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader12 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
			this.label3 = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.button1 = new System.Windows.Forms.Button();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// button5
			// 
			this.button5.Location = new System.Drawing.Point(12, 633);
			this.button5.Name = "button5";
			this.button5.Size = new System.Drawing.Size(150, 23);
			this.button5.TabIndex = 10;
			this.button5.Text = "Štampaj...";
			this.button5.UseVisualStyleBackColor = true;
			this.button5.Click += new System.EventHandler(this.Button5Click);
			// 
			// listView1
			// 
			this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
									this.columnHeader11,
									this.columnHeader1,
									this.columnHeader2,
									this.columnHeader7,
									this.columnHeader3,
									this.columnHeader5,
									this.columnHeader6,
									this.columnHeader12,
									this.columnHeader8,
									this.columnHeader9,
									this.columnHeader10});
			this.listView1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.listView1.FullRowSelect = true;
			this.listView1.GridLines = true;
			this.listView1.HideSelection = false;
			this.listView1.Location = new System.Drawing.Point(13, 76);
			this.listView1.MultiSelect = false;
			this.listView1.Name = "listView1";
			this.listView1.Size = new System.Drawing.Size(993, 556);
			this.listView1.TabIndex = 9;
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
			this.columnHeader1.Width = 70;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Datum";
			this.columnHeader2.Width = 72;
			// 
			// columnHeader7
			// 
			this.columnHeader7.Text = "Vrsta osiguranja";
			this.columnHeader7.Width = 90;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "Saosiguravač - partner";
			this.columnHeader3.Width = 130;
			// 
			// columnHeader5
			// 
			this.columnHeader5.Text = "Ukupno";
			this.columnHeader5.Width = 63;
			// 
			// columnHeader6
			// 
			this.columnHeader6.Text = "Za prenos";
			this.columnHeader6.Width = 63;
			// 
			// columnHeader12
			// 
			this.columnHeader12.Text = "Obrač. premija";
			this.columnHeader12.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeader12.Width = 108;
			// 
			// columnHeader8
			// 
			this.columnHeader8.Text = "Bruto premija";
			this.columnHeader8.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeader8.Width = 108;
			// 
			// columnHeader9
			// 
			this.columnHeader9.Text = "Tehnički deo";
			this.columnHeader9.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeader9.Width = 108;
			// 
			// columnHeader10
			// 
			this.columnHeader10.Text = "Režijski deo";
			this.columnHeader10.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeader10.Width = 108;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(22, 8);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(50, 18);
			this.label3.TabIndex = 8;
			this.label3.Text = "na dan:";
			// 
			// panel1
			// 
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel1.Controls.Add(this.button1);
			this.panel1.Controls.Add(this.textBox1);
			this.panel1.Location = new System.Drawing.Point(12, 16);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(142, 51);
			this.panel1.TabIndex = 7;
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(101, 13);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(26, 22);
			this.button1.TabIndex = 22;
			this.button1.Text = "...";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.Button1Click);
			// 
			// textBox1
			// 
			this.textBox1.BackColor = System.Drawing.Color.White;
			this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBox1.Location = new System.Drawing.Point(12, 14);
			this.textBox1.Name = "textBox1";
			this.textBox1.ReadOnly = true;
			this.textBox1.Size = new System.Drawing.Size(88, 20);
			this.textBox1.TabIndex = 21;
			// 
			// frmPrenosnaPremijaPrimljenSAO
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1018, 670);
			this.Controls.Add(this.button5);
			this.Controls.Add(this.listView1);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = global::Osiguranje.Properties.Resources.dalnelor;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmPrenosnaPremijaPrimljenSAO";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Prenosna premija primljena u SAO";
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
