/*
 * Shows a dialog that collects the non-cancelled bordero entries dated inside a chosen period. For
 * each entry it loads the matching detail rows from the database, flagged REOSIGURANJE = TRUE.
 * Foreign-currency amounts are converted at the middle rate of the bordero date, and the rows are
 * listed with subtotals per tariff, per top-level insurance type and overall. The caller passes in
 * the full bordero list and must call postaviPodatke for the first load; every later period change
 * re-runs nadjiPodatke, which rebuilds all aggregates in a fixed order. Rows live in parallel
 * ArrayLists inside the nested structs, so one index addresses one row across every list. The
 * print button turns the visible list into XML, applies an XSLT template and opens the result
 * through the shell.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using DBPersistance;
using System.Xml;
using System.Xml.Xsl;
using System.Xml.XPath;
using System.Diagnostics;

namespace Osiguranje
{
	#region public class frmObracunPremijeDateREO
	public class frmObracunPremijeDateREO : System.Windows.Forms.Form
	{
	
		#region public struct PodaciDatum
		/// <summary>
		/// Holds the selected report period as display text plus the predefined-period mode.
		/// datumPoc and datumKraj are read back later with DateTime.Parse. An empty string in
		/// either one means no period is set: printing is then disabled, and nadjiPodatke stops
		/// right after clearing the list.
		/// </summary>
		public struct PodaciDatum
		{
			public string datumPoc;
			public string datumKraj;
			/// <summary>
			/// Period code from 0 to 7, as listed above postaviDatumePeriod; it only decides the
			/// dates while jestPredefPeriod is true.
			/// </summary>
			public int vrstaPredefPeriod;
			public bool jestPredefPeriod;
			//
			//
			public PodaciDatum(string datumPoc, string datumKraj, int vrstaPredefPeriod, bool jestPredefPeriod)
			{
				this.datumPoc = datumPoc;
				this.datumKraj = datumKraj;
				this.vrstaPredefPeriod = vrstaPredefPeriod;
				this.jestPredefPeriod = jestPredefPeriod;
			}
		} // public PodaciDatum
		#endregion

		#region public struct PodaciBorderoi
		/// <summary>
		/// Row store for the displayed detail lines: every field is an ArrayList, and index i
		/// across all of them is one row. Any method that adds, inserts, swaps or clears must touch
		/// every list, or later indexed reads fall out of step or run past the end. One source
		/// bordero can occupy several adjacent rows, one per result row of the detail query.
		/// Amounts are kept as text: a number, a "0.00" default, an empty placeholder, or "-" when
		/// no middle rate was found.
		/// </summary>
		public struct PodaciBorderoi
		{
			// svi redovi sa borderoa
			public System.Collections.ArrayList id;
			public System.Collections.ArrayList rBr;
			public System.Collections.ArrayList oznaka;
			public System.Collections.ArrayList datum;
			public System.Collections.ArrayList idPartner;
			public System.Collections.ArrayList sifraPartner;
			public System.Collections.ArrayList nazivPartner;
			// sifra i naziv zajedno
			public System.Collections.ArrayList sifraNazivPartner;
			public System.Collections.ArrayList oznakaPolisa;
			public System.Collections.ArrayList periodPoc;
			public System.Collections.ArrayList periodKraj;
			public System.Collections.ArrayList idVrstaOsiguranja;
			public System.Collections.ArrayList sifraVrstaOsiguranja;
			public System.Collections.ArrayList nazivVrstaOsiguranja;
			// sifra i naziv zajedno
			public System.Collections.ArrayList sifraNazivVrstaOsiguranja;
			/// <summary>
			/// Amount columns as text, normalized through Razno.usaglasiDecSeparator when written
			/// and read back through Razno.pripremiStrKonvBroj before parsing.
			/// </summary>
			public System.Collections.ArrayList brutoPremija;
			public System.Collections.ArrayList tehnickiDeo;
			public System.Collections.ArrayList rezijskiDodatak;
			public System.Collections.ArrayList idValuta;
			/// <summary>
			/// 0 for foreign-currency rows and 1 for local ones once dopuniStr has run;
			/// prepisiPodatke starts every new row at 0.
			/// </summary>
			public System.Collections.ArrayList lokalna;
			/// <summary>
			/// Middle rate text used for conversion: "1.0000" when no conversion took place, "-"
			/// when the rate query returned nothing.
			/// </summary>
			public System.Collections.ArrayList kursSrednji;
			//
			//
			public PodaciBorderoi(ref System.Collections.ArrayList id, ref System.Collections.ArrayList rBr, ref System.Collections.ArrayList oznaka,
				ref System.Collections.ArrayList datum, ref System.Collections.ArrayList idPartner, ref System.Collections.ArrayList sifraPartner,
				ref System.Collections.ArrayList nazivPartner, ref System.Collections.ArrayList sifraNazivPartner, ref System.Collections.ArrayList oznakaPolisa,
				ref System.Collections.ArrayList periodPoc, ref System.Collections.ArrayList periodKraj, ref System.Collections.ArrayList idVrstaOsiguranja,
				ref System.Collections.ArrayList sifraVrstaOsiguranja, ref System.Collections.ArrayList nazivVrstaOsiguranja,
				ref System.Collections.ArrayList sifraNazivVrstaOsiguranja, ref System.Collections.ArrayList brutoPremija,
				ref System.Collections.ArrayList tehnickiDeo, ref System.Collections.ArrayList rezijskiDodatak,
				ref System.Collections.ArrayList idValuta, ref System.Collections.ArrayList lokalna, ref System.Collections.ArrayList kursSrednji)
			{
				this.id = id;
				this.rBr = rBr;
				this.oznaka = oznaka;
				this.datum = datum;
				this.idPartner = idPartner;
				this.sifraPartner = sifraPartner;
				this.nazivPartner = nazivPartner;
				this.sifraNazivPartner = sifraNazivPartner;
				this.oznakaPolisa = oznakaPolisa;
				this.periodPoc = periodPoc;
				this.periodKraj = periodKraj;
				this.idVrstaOsiguranja = idVrstaOsiguranja;
				this.sifraVrstaOsiguranja = sifraVrstaOsiguranja;
				this.nazivVrstaOsiguranja = nazivVrstaOsiguranja;
				this.sifraNazivVrstaOsiguranja = sifraNazivVrstaOsiguranja;
				this.brutoPremija = brutoPremija;
				this.tehnickiDeo = tehnickiDeo;
				this.rezijskiDodatak = rezijskiDodatak;
				this.idValuta = idValuta;
				this.lokalna = lokalna;
				this.kursSrednji = kursSrednji;
			} // public PodaciBorderoi
			//
			public void prepisiPodatke(ref frmPregledBorderoREO.PodaciBorderoi podaciBorderoi, int redBordero, ref frmObracunPremijeDateREO.PodaciDatum podaciDatum,
				ref int idDodat, ref int redZadnji)
			{
				// Cancelled entries (storniran == 1) are skipped. idDodat then keeps the caller's
				// value, which nadjiPodatke sets to 0 so it can tell that nothing was appended.
				int storniran = (int) podaciBorderoi.storniran[redBordero];
				if (storniran == 1)
				{
					return;
				}
				//
				// provera datuma
				//
				string datumPocKomp = podaciDatum.datumPoc;
				// Both period ends and the entry date are parsed with DateTime.Parse under the
				// current culture and cut to the date part, so the time of day plays no part in
				// the comparison.
				DateTime datPoc = DateTime.Parse(datumPocKomp).Date;
				string datumKrajKomp = podaciDatum.datumKraj;
				DateTime datKraj = DateTime.Parse(datumKrajKomp).Date;
				string datumRedBor = podaciBorderoi.datum[redBordero].ToString();
				DateTime datRedBor = DateTime.Parse(datumRedBor).Date;
				// The period is inclusive at both ends: an entry dated exactly on datumPoc or on
				// datumKraj is kept.
				if (DateTime.Compare(datRedBor, datPoc) < 0 ||
					DateTime.Compare(datRedBor, datKraj) > 0)
				{
					return;
				}
				//
				// po Bordero-u samo za id
				//
				redZadnji = this.id.Count;
				idDodat = (int) podaciBorderoi.id[redBordero];
				this.id.Add(idDodat);
				// Only id, oznaka and datum come from the source entry. Every other list gets a
				// placeholder so that all lists grow by one and stay aligned. kursSrednji starts
				// at "1.0000", which is what remains for local-currency rows, because
				// popraviPoSrednjemKursu is only reached for rows with lokalna 0.
				rBr.Add("");
				string oznDodat = podaciBorderoi.oznaka[redBordero].ToString();
				this.oznaka.Add(oznDodat);
				this.datum.Add(datumRedBor);
				idPartner.Add(0);
				sifraPartner.Add("");
				nazivPartner.Add("");
				sifraNazivPartner.Add("");
				oznakaPolisa.Add("");
				periodPoc.Add("");
				periodKraj.Add("");
				idVrstaOsiguranja.Add(0);
				sifraVrstaOsiguranja.Add("");
				nazivVrstaOsiguranja.Add("");
				sifraNazivVrstaOsiguranja.Add("");
				brutoPremija.Add("");
				tehnickiDeo.Add("");
				rezijskiDodatak.Add("");
				idValuta.Add(0);
				this.lokalna.Add(0);
				kursSrednji.Add("1.0000");
			} // public void prepisiPodatke
			//
			public void dopuniStr(DataRow dr, int red, bool samoDopuna, ref int lokalna)
			{
				// Writes one detail query row into the row store. With samoDopuna true it
				// overwrites the placeholder row at red. With false it first duplicates row red at
				// red + 1 and writes into the copy, which keeps id, oznaka and datum of the same
				// bordero. The ref argument lokalna receives the LOKALNA column folded to 0 or 1.
				int nalaziSe = red;
				if (!samoDopuna)
				{
					//
					// samo zbog dodavanja jos tarifa
					//
					ubaciRedIstiBordero(red);
					// From here on the target is the freshly inserted copy, not the original row.
					nalaziSe = nalaziSe + 1;
				}
				int id;
				string podatak;
				//
				//
				id = (int) dr["PARTNER"];
				this.idPartner[nalaziSe] = id;
				podatak = dr["SIFRAPARTNER"].ToString();
				sifraPartner[nalaziSe] = podatak;
				string partnerNaziv = dr["NAZIVPARTNER"].ToString();
				nazivPartner[nalaziSe] = partnerNaziv;
				// The combined display text has the form "[code] name"; for example, code "12" and
				// name "Abc" give "[12] Abc".
				string partnerSifraNaziv = "";
				partnerSifraNaziv += "[";
				partnerSifraNaziv += podatak;
				partnerSifraNaziv += "] ";
				partnerSifraNaziv += partnerNaziv;
				sifraNazivPartner[nalaziSe] = partnerSifraNaziv;
				//
				podatak = dr["BROJPOLISE"].ToString();
				oznakaPolisa[nalaziSe] = podatak;
				podatak = dr["DATUMPOCOSIG"].ToString();
				periodPoc[nalaziSe] = podatak;
				podatak = dr["DATUMKRAJOSIG"].ToString();
				periodKraj[nalaziSe] = podatak;
				//
				id = (int) dr["OSIGURANJE"];
				idVrstaOsiguranja[nalaziSe] = id;
				string vrstaOsigSifra = dr["SIFRAOSIGURANJE"].ToString();
				sifraVrstaOsiguranja[nalaziSe] = vrstaOsigSifra;
				string vrstaOsigNaziv = dr["NAZIVOSIGURANJE"].ToString();
				nazivVrstaOsiguranja[nalaziSe] = vrstaOsigNaziv;
				string vrstaOsigSifraNaziv = "";
				vrstaOsigSifraNaziv += "[";
				vrstaOsigSifraNaziv += vrstaOsigSifra;
				vrstaOsigSifraNaziv += "] ";
				vrstaOsigSifraNaziv += vrstaOsigNaziv;
				sifraNazivVrstaOsiguranja[nalaziSe] = vrstaOsigSifraNaziv;
				//
				podatak = "0.00";
				if (dr["BRUTODATO"] != DBNull.Value)
				{
					podatak = dr["BRUTODATO"].ToString();
					podatak = Razno.usaglasiDecSeparator(podatak);
				}
				brutoPremija[nalaziSe] = podatak;
				podatak = "0.00";
				if (dr["TEHNICKADATO"] != DBNull.Value)
				{
					podatak = dr["TEHNICKADATO"].ToString();
					podatak = Razno.usaglasiDecSeparator(podatak);
				}
				tehnickiDeo[nalaziSe] = podatak;
				podatak = "0.00";
				if (dr["REZIJADATO"] != DBNull.Value)
				{
					podatak = dr["REZIJADATO"].ToString();
					podatak = Razno.usaglasiDecSeparator(podatak);
				}
				rezijskiDodatak[nalaziSe] = podatak;
				id = (int) dr["VALUTA"];
				idValuta[nalaziSe] = id;
				// LOKALNA is parsed from its text and any non-zero value becomes 1, so callers
				// only need to test 0 (foreign currency) against 1 (local).
				lokalna = Int32.Parse(dr["LOKALNA"].ToString());
				if (lokalna != 0)
				{
					lokalna = 1;
				}
				this.lokalna[nalaziSe] = lokalna;
			} // public void dopuniStr
			//
			public void popraviPoSrednjemKursu(DataRow dr, int red)
			{
				// Converts the row's three amounts into local currency with the middle rate of the
				// given rate row. The rate is rounded to 4 decimals, and each amount to 2 decimals
				// both before and after multiplying. Example: rate 117.1234 with bruto 100.00,
				// tehnicki 70.00 and rezijski 30.00 gives 11712.34, 8198.64 (from 8198.638) and
				// 3513.70 (from 3513.702).
				string srednjiKurs = dr["SREDNJIKURS"].ToString();
				srednjiKurs = Razno.usaglasiDecSeparator(srednjiKurs);
				kursSrednji[red] = srednjiKurs;
				//
				// konverzija dela u domacu valutu
				//
				//
				// parsiraj kurs
				//
				string procPom = Razno.pripremiStrKonvBroj(srednjiKurs);
				double kurs = Double.Parse(procPom);
				kurs = Math.Round(kurs, 4);
				//
				// brutoPremija
				//
				procPom = this.brutoPremija[red].ToString();
				procPom = Razno.pripremiStrKonvBroj(procPom);
				double brutoPremijaPom = Double.Parse(procPom);
				brutoPremijaPom = Math.Round(brutoPremijaPom, 2);
				brutoPremijaPom = brutoPremijaPom * kurs;
				brutoPremijaPom = Math.Round(brutoPremijaPom, 2);
				//
				// tehnickiDeo
				//
				procPom = this.tehnickiDeo[red].ToString();
				procPom = Razno.pripremiStrKonvBroj(procPom);
				double tehnPom = Double.Parse(procPom);
				tehnPom = Math.Round(tehnPom, 2);
				tehnPom = tehnPom * kurs;
				tehnPom = Math.Round(tehnPom, 2);
				//
				// rezijskiDodatak
				//
				procPom = this.rezijskiDodatak[red].ToString();
				procPom = Razno.pripremiStrKonvBroj(procPom);
				double rezPom = Double.Parse(procPom);
				rezPom = Math.Round(rezPom, 2);
				rezPom = rezPom * kurs;
				rezPom = Math.Round(rezPom, 2);
				//
				// usaglasi
				//
				double usaglPom = brutoPremijaPom - tehnPom - rezPom;
				usaglPom = Math.Round(usaglPom, 2);
				if (usaglPom != 0)
				{
					rezPom = rezPom + usaglPom;
					rezPom = Math.Round(rezPom, 2);
				}
				procPom = brutoPremijaPom.ToString();
				procPom = Razno.usaglasiDecSeparator(procPom);
				brutoPremija[red] = procPom;
				procPom = tehnPom.ToString();
				procPom = Razno.usaglasiDecSeparator(procPom);
				tehnickiDeo[red] = procPom;
				procPom = rezPom.ToString();
				procPom = Razno.usaglasiDecSeparator(procPom);
				rezijskiDodatak[red] = procPom;
			} // public void popraviPoSrednjemKursu
			//
			public void nePostojiSrednjiKurs(int red)
			{
				// Marks a foreign-currency row that has no rate on its bordero date: the rate and
				// all three amounts become "-". svediPoTarifama counts "-" as 0, so such a row
				// still appears in the list but adds nothing to any subtotal.
				kursSrednji[red] = "-";
				brutoPremija[red] = "-";
				tehnickiDeo[red] = "-";
				rezijskiDodatak[red] = "-";
			} // public void nePostojiSrednjiKurs
			//
			private void ubaciRedIstiBordero(int red)
			{
				// Inserts at red + 1 a copy of every column of row red, shifting all later rows
				// down by one. dopuniStr then overwrites the partner, policy, insurance, amount
				// and currency columns of the copy.
				int idDodat;
				string podatak;
				idDodat = (int) id[red];
				id.Insert(red + 1, idDodat);
				//
				podatak = rBr[red].ToString();
				rBr.Insert(red + 1, podatak);
				podatak = oznaka[red].ToString();
				oznaka.Insert(red + 1, podatak);
				podatak = datum[red].ToString();
				datum.Insert(red + 1, podatak);
				idDodat = (int) idPartner[red];
				idPartner.Insert(red + 1, idDodat);
				podatak = sifraPartner[red].ToString();
				sifraPartner.Insert(red + 1, podatak);
				podatak = nazivPartner[red].ToString();
				nazivPartner.Insert(red + 1, podatak);
				podatak = sifraNazivPartner[red].ToString();
				sifraNazivPartner.Insert(red + 1, podatak);
				podatak = oznakaPolisa[red].ToString();
				oznakaPolisa.Insert(red + 1, podatak);
				podatak = periodPoc[red].ToString();
				periodPoc.Insert(red + 1, podatak);
				podatak = periodKraj[red].ToString();
				periodKraj.Insert(red + 1, podatak);
				idDodat = (int) idVrstaOsiguranja[red];
				idVrstaOsiguranja.Insert(red + 1, idDodat);
				podatak = sifraVrstaOsiguranja[red].ToString();
				sifraVrstaOsiguranja.Insert(red + 1, podatak);
				podatak = nazivVrstaOsiguranja[red].ToString();
				nazivVrstaOsiguranja.Insert(red + 1, podatak);
				podatak = sifraNazivVrstaOsiguranja[red].ToString();
				sifraNazivVrstaOsiguranja.Insert(red + 1, podatak);
				podatak = brutoPremija[red].ToString();
				brutoPremija.Insert(red + 1, podatak);
				podatak = tehnickiDeo[red].ToString();
				tehnickiDeo.Insert(red + 1, podatak);
				podatak = rezijskiDodatak[red].ToString();
				rezijskiDodatak.Insert(red + 1, podatak);
				idDodat = (int) idValuta[red];
				idValuta.Insert(red + 1, idDodat);
				podatak = lokalna[red].ToString();
				lokalna.Insert(red + 1, podatak);
				podatak = kursSrednji[red].ToString();
				kursSrednji.Insert(red + 1, podatak);
			} // ubaciRedIstiBordero
			//
			public void sortiraj()
			{
				// Exchange sort over the rows, keyed by oznaka. The part after '/' (godinaIzBroj)
				// is compared first, then the part between '-' and '/'. Each part is compared as
				// an integer when both sides parse, otherwise as text with String.Compare.
				// Example: "K-12/5" and "K-7/5" share the part 5, and 7 < 12 numerically, so
				// "K-7/5" comes first, whereas plain text comparison would have put "12" before
				// "7".
				for (int i = 0; i < id.Count - 1; i++)
				{
					string broj = oznaka[i].ToString();
					string rBrIzBroj = "";
					string godinaIzBroj = "";
					nadjiRBrOznaka(broj, out rBrIzBroj, out godinaIzBroj);
					int rBrPorediBr = 0;
					int godinaPorediBr = 0;
					// An oznaka without '-' or '/' yields empty parts. These fail Int32.Parse and
					// fall back to text comparison, where the empty string sorts before any
					// non-empty text.
					bool brJestBroj = true;
					bool godinaJestBroj = true;
					try
					{
						rBrPorediBr = Int32.Parse(rBrIzBroj);
					}
					catch
					{
						brJestBroj = false;
					}
					try
					{
						godinaPorediBr = Int32.Parse(godinaIzBroj);
					}
					catch
					{
						godinaJestBroj = false;
					}
					// Row i always holds the smallest key seen so far; every later row j that
					// sorts before it is swapped into position i.
					for (int j = i + 1; j < id.Count; j++)
					{
						string brojNaPoziciji = oznaka[j].ToString();
						string rBrIzBrojNaPoziciji = "";
						string godinaIzBrojNaPoziciji = "";
						nadjiRBrOznaka(brojNaPoziciji, out rBrIzBrojNaPoziciji, out godinaIzBrojNaPoziciji);
						int rBrPorediBrNaPoziciji = 0;
						int godinaPorediBrNaPoziciji = 0;
						bool brJestBrojNaPoziciji = true;
						bool godinaJestBrojNaPoziciji = true;
						try
						{
							rBrPorediBrNaPoziciji = Int32.Parse(rBrIzBrojNaPoziciji);
						}
						catch
						{
							brJestBrojNaPoziciji = false;
						}
						try
						{
							godinaPorediBrNaPoziciji = Int32.Parse(godinaIzBrojNaPoziciji);
						}
						catch
						{
							godinaJestBrojNaPoziciji = false;
						}
						bool menjaj = false;
						bool proveriBr = false;
						// The second part decides first: a smaller value at j means swap, equal
						// values hand the decision to the first part through proveriBr, and a
						// larger value leaves the order unchanged.
						if (godinaJestBroj && godinaJestBrojNaPoziciji)
						{
							if (godinaPorediBrNaPoziciji == godinaPorediBr)
							{
								proveriBr = true;
							}
							else if (godinaPorediBrNaPoziciji < godinaPorediBr)
							{
								menjaj = true;
							}
						}
						else
						{
							int compPom = String.Compare(godinaIzBrojNaPoziciji, godinaIzBroj);
							if (compPom == 0)
							{
								proveriBr = true;
							}
							else if (compPom < 0)
							{
								menjaj = true;
							}
						}
						if (!menjaj)
						{
							if (proveriBr)
							{
								// Reached only when the second parts are equal. The rows swap if
								// row j's first part is smaller, compared numerically when both
								// parsed and as text otherwise; equal first parts leave the rows
								// where they are.
								if (brJestBroj && brJestBrojNaPoziciji)
								{
									if (rBrPorediBrNaPoziciji < rBrPorediBr)
									{
										menjaj = true;
									}
								}
								else
								{
									int compPom = String.Compare(rBrIzBrojNaPoziciji, rBrIzBroj);
									if (compPom < 0)
									{
										menjaj = true;
									}
								}
							}
						} // if (!menjaj)
						if (menjaj)
						{
							obrniRedove(i, j);
							//
							rBrIzBroj = rBrIzBrojNaPoziciji;
							rBrPorediBr = rBrPorediBrNaPoziciji;
							godinaIzBroj = godinaIzBrojNaPoziciji;
							godinaPorediBr = godinaPorediBrNaPoziciji;
							godinaJestBroj = godinaJestBrojNaPoziciji;
							brJestBroj = brJestBrojNaPoziciji;
						} // if (menjaj)
					} // for (int j = i + 1; j < id.Count; j++)
				} // for (int i = 0; i < id.Count - 1; i++)
			} // public void sortiraj
			//
			private void nadjiRBrOznaka(string oznaka, out string rBrOznaka, out string rBrGodina)
			{
				// Splits oznaka around the first '-' and the first '/' after it. For "K-12/5",
				// rBrOznaka becomes "12" and rBrGodina becomes "5". If either separator is
				// missing, both outputs stay empty.
				rBrOznaka = "";
				rBrGodina = "";
				string oznakaLocal = oznaka;
				int index = oznakaLocal.IndexOf("-");
				if (index < 0)
				{
					return;
				}
				int duzina = oznakaLocal.Length;
				if (index + 1 > duzina)
				{
					return;
				}
				oznakaLocal = oznakaLocal.Substring(index + 1);
				//
				index = oznakaLocal.IndexOf("/");
				if (index < 0)
				{
					return;
				}
				duzina = oznakaLocal.Length;
				if (index + 1 > duzina)
				{
					return;
				}
				rBrOznaka = oznakaLocal.Substring(0, index);
				rBrGodina = oznakaLocal.Substring(index + 1);
			} // private void nadjiRBrOznaka
			//
			private void obrniRedove(int prviRed, int drugiRed)
			{
				// Swaps rows prviRed and drugiRed in every list of the row store. The id-like
				// columns and lokalna are unboxed to int for the swap; all the other columns are
				// copied through ToString.
				int idDodat;
				string podatak;
				idDodat = (int) id[prviRed];
				id[prviRed] = id[drugiRed];
				id[drugiRed] = idDodat;
				//
				podatak = rBr[prviRed].ToString();
				rBr[prviRed] = rBr[drugiRed];
				rBr[drugiRed] = podatak;
				podatak = oznaka[prviRed].ToString();
				oznaka[prviRed] = oznaka[drugiRed];
				oznaka[drugiRed] = podatak;
				podatak = datum[prviRed].ToString();
				datum[prviRed] = datum[drugiRed];
				datum[drugiRed] = podatak;
				idDodat = (int) idPartner[prviRed];
				idPartner[prviRed] = idPartner[drugiRed];
				idPartner[drugiRed] = idDodat;
				podatak = sifraPartner[prviRed].ToString();
				sifraPartner[prviRed] = sifraPartner[drugiRed];
				sifraPartner[drugiRed] = podatak;
				podatak = nazivPartner[prviRed].ToString();
				nazivPartner[prviRed] = nazivPartner[drugiRed];
				nazivPartner[drugiRed] = podatak;
				podatak = sifraNazivPartner[prviRed].ToString();
				sifraNazivPartner[prviRed] = sifraNazivPartner[drugiRed];
				sifraNazivPartner[drugiRed] = podatak;
				podatak = oznakaPolisa[prviRed].ToString();
				oznakaPolisa[prviRed] = oznakaPolisa[drugiRed];
				oznakaPolisa[drugiRed] = podatak;
				podatak = periodPoc[prviRed].ToString();
				periodPoc[prviRed] = periodPoc[drugiRed];
				periodPoc[drugiRed] = podatak;
				podatak = periodKraj[prviRed].ToString();
				periodKraj[prviRed] = periodKraj[drugiRed];
				periodKraj[drugiRed] = podatak;
				idDodat = (int) idVrstaOsiguranja[prviRed];
				idVrstaOsiguranja[prviRed] = idVrstaOsiguranja[drugiRed];
				idVrstaOsiguranja[drugiRed] = idDodat;
				podatak = sifraVrstaOsiguranja[prviRed].ToString();
				sifraVrstaOsiguranja[prviRed] = sifraVrstaOsiguranja[drugiRed];
				sifraVrstaOsiguranja[drugiRed] = podatak;
				podatak = nazivVrstaOsiguranja[prviRed].ToString();
				nazivVrstaOsiguranja[prviRed] = nazivVrstaOsiguranja[drugiRed];
				nazivVrstaOsiguranja[drugiRed] = podatak;
				podatak = sifraNazivVrstaOsiguranja[prviRed].ToString();
				sifraNazivVrstaOsiguranja[prviRed] = sifraNazivVrstaOsiguranja[drugiRed];
				sifraNazivVrstaOsiguranja[drugiRed] = podatak;
				podatak = brutoPremija[prviRed].ToString();
				brutoPremija[prviRed] = brutoPremija[drugiRed];
				brutoPremija[drugiRed] = podatak;
				podatak = tehnickiDeo[prviRed].ToString();
				tehnickiDeo[prviRed] = tehnickiDeo[drugiRed];
				tehnickiDeo[drugiRed] = podatak;
				podatak = rezijskiDodatak[prviRed].ToString();
				rezijskiDodatak[prviRed] = rezijskiDodatak[drugiRed];
				rezijskiDodatak[drugiRed] = podatak;
				idDodat = (int) idValuta[prviRed];
				idValuta[prviRed] = idValuta[drugiRed];
				idValuta[drugiRed] = idDodat;
				//
				idDodat = (int) lokalna[prviRed];
				lokalna[prviRed] = lokalna[drugiRed];
				lokalna[drugiRed] = idDodat;
				podatak = kursSrednji[prviRed].ToString();
				kursSrednji[prviRed] = kursSrednji[drugiRed];
				kursSrednji[drugiRed] = podatak;
			} // obrniRedove
			//
			public void isprazniStr()
			{
				// Empties every list in place. nadjiPodatke calls this at the start of each load
				// so that rows from a previous period never remain.
				id.Clear();
				rBr.Clear();
				oznaka.Clear();
				datum.Clear();
				idPartner.Clear();
				sifraPartner.Clear();
				nazivPartner.Clear();
				sifraNazivPartner.Clear();
				oznakaPolisa.Clear();
				periodPoc.Clear();
				periodKraj.Clear();
				idVrstaOsiguranja.Clear();
				sifraVrstaOsiguranja.Clear();
				nazivVrstaOsiguranja.Clear();
				sifraNazivVrstaOsiguranja.Clear();
				brutoPremija.Clear();
				tehnickiDeo.Clear();
				rezijskiDodatak.Clear();
				idValuta.Clear();
				lokalna.Clear();
				kursSrednji.Clear();
			} // public void isprazniStr
		} // public struct PodaciBorderoi
		#endregion

		#region public struct PodaciTotaliTarife
		/// <summary>
		/// Subtotals of the detail rows, one row per insurance id, kept in parallel ArrayLists
		/// indexed by tariff row. Amount slots start as "" and are treated as 0 until the first
		/// addition writes a number into them.
		/// </summary>
		public struct PodaciTotaliTarife
		{
			public System.Collections.ArrayList idTarifa;
			public System.Collections.ArrayList sifraTarifa;
			public System.Collections.ArrayList nazivTarifa;
			public System.Collections.ArrayList sifraNazivTarifa;
			public System.Collections.ArrayList brutoPremijaTarifa;
			public System.Collections.ArrayList tehnickiDeoTarifa;
			public System.Collections.ArrayList rezijskiDodatakTarifa;
			//
			//
			public PodaciTotaliTarife(ref System.Collections.ArrayList idTarifa,
				ref System.Collections.ArrayList sifraTarifa, ref System.Collections.ArrayList nazivTarifa, ref System.Collections.ArrayList sifraNazivTarifa,
				ref System.Collections.ArrayList brutoPremijaTarifa, ref System.Collections.ArrayList tehnickiDeoTarifa, ref System.Collections.ArrayList rezijskiDodatakTarifa)
			{
				this.idTarifa = idTarifa;
				this.sifraTarifa = sifraTarifa;
				this.nazivTarifa = nazivTarifa;
				this.sifraNazivTarifa = sifraNazivTarifa;
				this.brutoPremijaTarifa = brutoPremijaTarifa;
				this.tehnickiDeoTarifa = tehnickiDeoTarifa;
				this.rezijskiDodatakTarifa = rezijskiDodatakTarifa;
			} // public PodaciTotaliTarife
			//
			public void svediPoTarifama(ref frmObracunPremijeDateREO.PodaciBorderoi podaciBorderoi)
			{
				// One pass over all detail rows. For each row it finds the tariff row with the
				// same idVrstaOsiguranja by linear search, creates that tariff row if it is
				// absent, and adds the detail row's three amounts to its running totals. Example:
				// detail rows with ids 5, 9, 5 and bruto 10.00, 4.00, 2.50 yield two tariff rows,
				// id 5 with 12.50 and id 9 with 4.00. They stay in first-seen order until
				// sortirajTarife reorders them.
				for (int bor = 0; bor < podaciBorderoi.id.Count; bor++)
				{
					int idOsig = (int) podaciBorderoi.idVrstaOsiguranja[bor];
					int redTarif = -1;
					int pom;
					for (int i = 0; i < idTarifa.Count; i++)
					{
						pom = (int) idTarifa[i];
						if (idOsig == pom)
						{
							redTarif = i;
							break;
						}
					} // for (int i = 0; i < idTarifa.Count; i++)
					if (redTarif == -1)
					{
						dodajRedTarifa(ref podaciBorderoi, bor);
						// dodajRedTarifa appends, so a newly created tariff row is always the last
						// index.
						redTarif = idTarifa.Count - 1;
					} // if (redTarif == -1)
					//
					//
					// brutoPremijaTarifa
					//
					//
					double brutoTotPom = 0;
					string procPomA = brutoPremijaTarifa[redTarif].ToString();
					if (procPomA.Length > 0)
					{
						procPomA = Razno.pripremiStrKonvBroj(procPomA);
						brutoTotPom = Double.Parse(procPomA);
					}
					brutoTotPom = Math.Round(brutoTotPom, 2);
					double brutoBorPom = 0;
					// A detail amount that is "" (placeholder with no detail data) or "-" (no
					// middle rate) contributes 0. Any other amount is parsed, rounded to 2
					// decimals and added, and the sum is rounded again before being stored back as
					// text.
					procPomA = podaciBorderoi.brutoPremija[bor].ToString();
					if (procPomA.Length > 0)
					{
						if (String.Compare(procPomA, "-") != 0)
						{
							procPomA = Razno.pripremiStrKonvBroj(procPomA);
							brutoBorPom = Double.Parse(procPomA);
						}
					}
					brutoBorPom = Math.Round(brutoBorPom, 2);
					double brutoUkup = brutoTotPom + brutoBorPom;
					brutoUkup = Math.Round(brutoUkup, 2);
					procPomA = brutoUkup.ToString();
					procPomA = Razno.usaglasiDecSeparator(procPomA);
					brutoPremijaTarifa[redTarif] = procPomA;
					//
					//
					// tehnickiDeoTarifa
					//
					//
					double tehnTotPom = 0;
					procPomA = tehnickiDeoTarifa[redTarif].ToString();
					if (procPomA.Length > 0)
					{
						procPomA = Razno.pripremiStrKonvBroj(procPomA);
						tehnTotPom = Double.Parse(procPomA);
					}
					tehnTotPom = Math.Round(tehnTotPom, 2);
					double tehnBorPom = 0;
					procPomA = podaciBorderoi.tehnickiDeo[bor].ToString();
					if (procPomA.Length > 0)
					{
						if (String.Compare(procPomA, "-") != 0)
						{
							procPomA = Razno.pripremiStrKonvBroj(procPomA);
							tehnBorPom = Double.Parse(procPomA);
						}
					}
					tehnBorPom = Math.Round(tehnBorPom, 2);
					double tehnUkup = tehnTotPom + tehnBorPom;
					tehnUkup = Math.Round(tehnUkup, 2);
					procPomA = tehnUkup.ToString();
					procPomA = Razno.usaglasiDecSeparator(procPomA);
					tehnickiDeoTarifa[redTarif] = procPomA;
					//
					//
					// rezijskiDodatakTarifa
					//
					//
					double rezijaTotPom = 0;
					procPomA = rezijskiDodatakTarifa[redTarif].ToString();
					if (procPomA.Length > 0)
					{
						procPomA = Razno.pripremiStrKonvBroj(procPomA);
						rezijaTotPom = Double.Parse(procPomA);
					}
					rezijaTotPom = Math.Round(rezijaTotPom, 2);
					double rezijaBorPom = 0;
					procPomA = podaciBorderoi.rezijskiDodatak[bor].ToString();
					if (procPomA.Length > 0)
					{
						if (String.Compare(procPomA, "-") != 0)
						{
							procPomA = Razno.pripremiStrKonvBroj(procPomA);
							rezijaBorPom = Double.Parse(procPomA);
						}
					}
					rezijaBorPom = Math.Round(rezijaBorPom, 2);
					double rezijaUkup = rezijaTotPom + rezijaBorPom;
					rezijaUkup = Math.Round(rezijaUkup, 2);
					procPomA = rezijaUkup.ToString();
					procPomA = Razno.usaglasiDecSeparator(procPomA);
					rezijskiDodatakTarifa[redTarif] = procPomA;
				} // for (int bor = 0; bor < podaciBorderoi.id.Count; bor++)
			} // public void svediPoTarifama
			//
			private void dodajRedTarifa(ref frmObracunPremijeDateREO.PodaciBorderoi podaciBorderoi, int redBorderoi)
			{
				// Starts a tariff row from the code and names of the given detail row. Its amount
				// slots are empty, and svediPoTarifama fills them in the same iteration.
				int id;
				string podatak;
				//
				id = (int) podaciBorderoi.idVrstaOsiguranja[redBorderoi];
				idTarifa.Add(id);
				podatak = podaciBorderoi.sifraVrstaOsiguranja[redBorderoi].ToString();
				sifraTarifa.Add(podatak);
				podatak = podaciBorderoi.nazivVrstaOsiguranja[redBorderoi].ToString();
				nazivTarifa.Add(podatak);
				podatak = podaciBorderoi.sifraNazivVrstaOsiguranja[redBorderoi].ToString();
				sifraNazivTarifa.Add(podatak);
				brutoPremijaTarifa.Add("");
				tehnickiDeoTarifa.Add("");
				rezijskiDodatakTarifa.Add("");
			} // dodajRedTarifa
			//
			public void sortirajTarife()
			{
				// Exchange sort ascending by sifraTarifa, using culture-aware String.Compare.
				// nadjiPodatke must run it before tariff indices are handed to
				// PodaciTotaliOsig.popuniStr, because those indices are stored and later used to
				// read the tariff totals.
				for (int i = 0; i < idTarifa.Count - 1; i++)
				{
					string sifra = sifraTarifa[i].ToString();
					for (int j = i + 1; j < idTarifa.Count; j++)
					{
						string sifraNaPoziciji = sifraTarifa[j].ToString();
						if (String.Compare(sifraNaPoziciji, sifra) < 0)
						{
							obrniRedove(i, j);
							sifra = sifraNaPoziciji;
						}
					}
				}
			} // public void sortirajTarife
			//
			private void obrniRedove(int prviRed, int drugiRed)
			{
				// Swaps two tariff rows across all seven lists, so that code, names and amounts
				// stay together.
				int id;
				string podatak;
				//
				id = (int) idTarifa[prviRed];
				idTarifa[prviRed] = idTarifa[drugiRed];
				idTarifa[drugiRed] = id;
				podatak = sifraTarifa[prviRed].ToString();
				sifraTarifa[prviRed] = sifraTarifa[drugiRed];
				sifraTarifa[drugiRed] = podatak;
				podatak = nazivTarifa[prviRed].ToString();
				nazivTarifa[prviRed] = nazivTarifa[drugiRed];
				nazivTarifa[drugiRed] = podatak;
				podatak = sifraNazivTarifa[prviRed].ToString();
				sifraNazivTarifa[prviRed] = sifraNazivTarifa[drugiRed];
				sifraNazivTarifa[drugiRed] = podatak;
				podatak = brutoPremijaTarifa[prviRed].ToString();
				brutoPremijaTarifa[prviRed] = brutoPremijaTarifa[drugiRed];
				brutoPremijaTarifa[drugiRed] = podatak;
				podatak = tehnickiDeoTarifa[prviRed].ToString();
				tehnickiDeoTarifa[prviRed] = tehnickiDeoTarifa[drugiRed];
				tehnickiDeoTarifa[drugiRed] = podatak;
				podatak = rezijskiDodatakTarifa[prviRed].ToString();
				rezijskiDodatakTarifa[prviRed] = rezijskiDodatakTarifa[drugiRed];
				rezijskiDodatakTarifa[drugiRed] = podatak;
			} // obrniRedove
			//
			public void isprazniStr()
			{
				// Clears the tariff rows in place before each rebuild.
				idTarifa.Clear();
				sifraTarifa.Clear();
				nazivTarifa.Clear();
				sifraNazivTarifa.Clear();
				brutoPremijaTarifa.Clear();
				tehnickiDeoTarifa.Clear();
				rezijskiDodatakTarifa.Clear();
			} // public void isprazniStr
		} // public struct PodaciTotaliTarife
		#endregion

		#region public struct PodaciTotaliOsig
		/// <summary>
		/// Subtotals per top-level insurance type. Besides code, name and amounts,
		/// redoviStruktTarife holds, for each type row, an ArrayList of tariff row indices into
		/// PodaciTotaliTarife; the totals of those tariffs make up the type's sums.
		/// </summary>
		public struct PodaciTotaliOsig
		{
			public System.Collections.ArrayList idOsig;
			public System.Collections.ArrayList sifraOsig;
			public System.Collections.ArrayList nazivOsig;
			public System.Collections.ArrayList sifraNazivOsig;
			public System.Collections.ArrayList brutoPremijaOsig;
			public System.Collections.ArrayList tehnickiDeoOsig;
			public System.Collections.ArrayList rezijskiDodatakOsig;
			public System.Collections.ArrayList redoviStruktTarife;
			//
			//
			public PodaciTotaliOsig(ref System.Collections.ArrayList idOsig,
				ref System.Collections.ArrayList sifraOsig, ref System.Collections.ArrayList nazivOsig, ref System.Collections.ArrayList sifraNazivOsig,
				ref System.Collections.ArrayList brutoPremijaOsig, ref System.Collections.ArrayList tehnickiDeoOsig, ref System.Collections.ArrayList rezijskiDodatakOsig,
				ref System.Collections.ArrayList redoviStruktTarife)
			{
				this.idOsig = idOsig;
				this.sifraOsig = sifraOsig;
				this.nazivOsig = nazivOsig;
				this.sifraNazivOsig = sifraNazivOsig;
				this.brutoPremijaOsig = brutoPremijaOsig;
				this.tehnickiDeoOsig = tehnickiDeoOsig;
				this.rezijskiDodatakOsig = rezijskiDodatakOsig;
				this.redoviStruktTarife = redoviStruktTarife;
			} // public PodaciTotaliOsig
			//
			public void popuniStr(DataRow dr, int redTarife)
			{
				// dr is an O_OSIGURANJE row without a parent. If its OSIGURANJE id already has a
				// type row, the tariff index is just appended to that row's index list. Otherwise
				// a new row is created with code SIFRANBS, name NAZIV, empty amounts and a
				// one-element index list. Example: tariffs 0 and 2 rolling up to the same top type
				// give one row with the list [0, 2].
				int rednibr = -1;
				int id = (int) dr["OSIGURANJE"];
				int pom;
				for (int i = 0; i < idOsig.Count; i++)
				{
					pom = (int) idOsig[i];
					if (id == pom)
					{
						rednibr = i;
						break;
					}
				} // for (int i = 0; i < idOsig.Count; i++)
				if (rednibr >= 0)
				{
					// ArrayList is a reference type, so Add already changes the stored list;
					// assigning it back leaves the same reference in place.
					System.Collections.ArrayList pomoc = (System.Collections.ArrayList) redoviStruktTarife[rednibr];
					pomoc.Add(redTarife);
					redoviStruktTarife[rednibr] = pomoc;
					return;
				} // if (rednibr >= 0)
				//
				// novi red osiguranja
				//
				this.idOsig.Add(id);
				string sifra = dr["SIFRANBS"].ToString();
				sifraOsig.Add(sifra);
				string naziv = dr["NAZIV"].ToString();
				nazivOsig.Add(naziv);
				string sifraNaziv = "";
				sifraNaziv += "[";
				sifraNaziv += sifra;
				sifraNaziv += "] ";
				sifraNaziv += naziv;
				sifraNazivOsig.Add(sifraNaziv);
				brutoPremijaOsig.Add("");
				tehnickiDeoOsig.Add("");
				rezijskiDodatakOsig.Add("");
				//
				System.Collections.ArrayList pomoc2 = new System.Collections.ArrayList();
				pomoc2.Add(redTarife);
				redoviStruktTarife.Add(pomoc2);
			} // public void popuniStr
			//
			public void svediPoVrstamaOsig(ref frmObracunPremijeDateREO.PodaciTotaliTarife podaciTotaliTarife)
			{
				// For each type row, sums the tariff totals named in its index list, rounding
				// every term and the running sum to 2 decimals, and stores the three sums as text.
				// Tariff totals are parsed without an empty check. svediPoTarifama wrote all three
				// amounts for every tariff row it created, so none of them is empty here.
				for (int red = 0; red < idOsig.Count; red++)
				{
					//
					// iz koliko je elemenata u strukturi koji se odnose na vrstu osig.svediti podatke
					//
					double brutoOsigTot = 0;
					double tehOsigTot = 0;
					double rezijaOsigTot = 0;
					System.Collections.ArrayList redoviTarifaStr = (System.Collections.ArrayList) redoviStruktTarife[red];
					for (int i = 0; i < redoviTarifaStr.Count; i++)
					{
						int redTarifa = (int) redoviTarifaStr[i];
						string procPom = podaciTotaliTarife.brutoPremijaTarifa[redTarifa].ToString();
						procPom = Razno.pripremiStrKonvBroj(procPom);
						double brutoTPom = Double.Parse(procPom);
						brutoTPom = Math.Round(brutoTPom, 2);
						brutoOsigTot = brutoOsigTot + brutoTPom;
						brutoOsigTot = Math.Round(brutoOsigTot, 2);
						//
						// tehDeoTot
						//
						procPom = podaciTotaliTarife.tehnickiDeoTarifa[redTarifa].ToString();
						procPom = Razno.pripremiStrKonvBroj(procPom);
						double tehPom = Double.Parse(procPom);
						tehPom = Math.Round(tehPom, 2);
						tehOsigTot = tehOsigTot + tehPom;
						tehOsigTot = Math.Round(tehOsigTot, 2);
						//
						// rezijaTot
						//
						procPom = podaciTotaliTarife.rezijskiDodatakTarifa[redTarifa].ToString();
						procPom = Razno.pripremiStrKonvBroj(procPom);
						double rezijaPom = Double.Parse(procPom);
						rezijaPom = Math.Round(rezijaPom, 2);
						rezijaOsigTot = rezijaOsigTot + rezijaPom;
						rezijaOsigTot = Math.Round(rezijaOsigTot, 2);
					} // for (int i = 0; i < redoviTarifaStr.Count; i++)
					//
					// ubaci
					//
					string brutoStr = brutoOsigTot.ToString();
					brutoStr = Razno.usaglasiDecSeparator(brutoStr);
					brutoPremijaOsig[red] = brutoStr;
					string tehStr = tehOsigTot.ToString();
					tehStr = Razno.usaglasiDecSeparator(tehStr);
					tehnickiDeoOsig[red] = tehStr;
					string rezijaStr = rezijaOsigTot.ToString();
					rezijaStr = Razno.usaglasiDecSeparator(rezijaStr);
					rezijskiDodatakOsig[red] = rezijaStr;
				} // for (int red = 0; red < idOsig.Count; red++)
			} // public void svediPoVrstamaOsig
			//
			public void sortirajVrsteOsig()
			{
				// Exchange sort by the type code sifraOsig. It runs after svediPoVrstamaOsig, and
				// obrniRedove moves the index lists along with the amounts, so every row keeps its
				// own tariff indices.
				for (int i = 0; i < idOsig.Count - 1; i++)
				{
					string sifra = sifraOsig[i].ToString();
					for (int j = i + 1; j < idOsig.Count; j++)
					{
						string sifraNaPoziciji = sifraOsig[j].ToString();
						if (String.Compare(sifraNaPoziciji, sifra) < 0)
						{
							obrniRedove(i, j);
							sifra = sifraNaPoziciji;
						} // if (String.Compare(sifraNaPoziciji, sifra) < 0)
					} // for (int j = i + 1; j < idOsig.Count; j++)
				} // for (int i = 0; i < idOsig.Count - 1; i++)
			} // public void sortirajVrsteOsig
			//
			private void obrniRedove(int prviRed, int drugiRed)
			{
				int id;
				string podatak;
				//
				id = (int) idOsig[prviRed];
				idOsig[prviRed] = idOsig[drugiRed];
				idOsig[drugiRed] = id;
				podatak = sifraOsig[prviRed].ToString();
				sifraOsig[prviRed] = sifraOsig[drugiRed];
				sifraOsig[drugiRed] = podatak;
				podatak = nazivOsig[prviRed].ToString();
				nazivOsig[prviRed] = nazivOsig[drugiRed];
				nazivOsig[drugiRed] = podatak;
				podatak = sifraNazivOsig[prviRed].ToString();
				sifraNazivOsig[prviRed] = sifraNazivOsig[drugiRed];
				sifraNazivOsig[drugiRed] = podatak;
				podatak = brutoPremijaOsig[prviRed].ToString();
				brutoPremijaOsig[prviRed] = brutoPremijaOsig[drugiRed];
				brutoPremijaOsig[drugiRed] = podatak;
				podatak = tehnickiDeoOsig[prviRed].ToString();
				tehnickiDeoOsig[prviRed] = tehnickiDeoOsig[drugiRed];
				tehnickiDeoOsig[drugiRed] = podatak;
				podatak = rezijskiDodatakOsig[prviRed].ToString();
				rezijskiDodatakOsig[prviRed] = rezijskiDodatakOsig[drugiRed];
				rezijskiDodatakOsig[drugiRed] = podatak;
				//
				System.Collections.ArrayList prviPom = new System.Collections.ArrayList();
				System.Collections.ArrayList prviRedInt = (System.Collections.ArrayList) redoviStruktTarife[prviRed];
				for (int i = 0; i < prviRedInt.Count; i++)
				{
					int pom = (int) prviRedInt[i];
					prviPom.Add(pom);
				} // for (int i = 0; i < prviRedInt.Count; i++)
				System.Collections.ArrayList drugiPom = new System.Collections.ArrayList();
				System.Collections.ArrayList drugiRedInt = (System.Collections.ArrayList) redoviStruktTarife[drugiRed];
				for (int i = 0; i < drugiRedInt.Count; i++)
				{
					int pom = (int) drugiRedInt[i];
					drugiPom.Add(pom);
				} // for (int i = 0; i < drugiRedInt.Count; i++)
				redoviStruktTarife[prviRed] = drugiPom;
				redoviStruktTarife[drugiRed] = prviPom;
			} // private void obrniRedove
			//
			public void isprazniStr()
			{
				// Clears every type row, including the index lists, before each rebuild.
				idOsig.Clear();
				sifraOsig.Clear();
				nazivOsig.Clear();
				sifraNazivOsig.Clear();
				brutoPremijaOsig.Clear();
				tehnickiDeoOsig.Clear();
				rezijskiDodatakOsig.Clear();
				redoviStruktTarife.Clear();
			} // public void isprazniStr
		} // public struct PodaciTotaliOsig
		#endregion

		#region public struct PodaciTotali
		/// <summary>
		/// Grand totals over all insurance type rows, kept as text. They start as empty strings;
		/// popuniTotale shows "0,00" for any value that is still empty.
		/// </summary>
		public struct PodaciTotali
		{
			public string brutoPremija;
			public string tehnickiDeo;
			public string rezijskiDodatak;
			//
			//
			public PodaciTotali(string brutoPremija, string tehnickiDeo, string rezijskiDodatak)
			{
				this.brutoPremija = brutoPremija;
				this.tehnickiDeo = tehnickiDeo;
				this.rezijskiDodatak = rezijskiDodatak;
			} // public PodaciTotali
			//
			public void svediTotale(ref frmObracunPremijeDateREO.PodaciTotaliOsig podaciTotaliOsig)
			{
				// Adds up the three amounts of every type row, rounding each term and the running
				// sum to 2 decimals. A tariff whose insurance id found no O_OSIGURANJE row belongs
				// to no type row, so its amounts are missing from these totals.
				double brutoTot = 0;
				double tehDeoTot = 0;
				double rezijaTot = 0;
				for (int red = 0; red < podaciTotaliOsig.idOsig.Count; red++)
				{
					string procPom = podaciTotaliOsig.brutoPremijaOsig[red].ToString();
					procPom = Razno.pripremiStrKonvBroj(procPom);
					double brutoPom = Double.Parse(procPom);
					brutoPom = Math.Round(brutoPom, 2);
					brutoTot = brutoTot + brutoPom;
					brutoTot = Math.Round(brutoTot, 2);
					//
					// tehDeoTot
					//
					procPom = podaciTotaliOsig.tehnickiDeoOsig[red].ToString();
					procPom = Razno.pripremiStrKonvBroj(procPom);
					double tehPom = Double.Parse(procPom);
					tehPom = Math.Round(tehPom, 2);
					tehDeoTot = tehDeoTot + tehPom;
					tehDeoTot = Math.Round(tehDeoTot, 2);
					//
					// rezijaTot
					//
					procPom = podaciTotaliOsig.rezijskiDodatakOsig[red].ToString();
					procPom = Razno.pripremiStrKonvBroj(procPom);
					double rezijaPom = Double.Parse(procPom);
					rezijaPom = Math.Round(rezijaPom, 2);
					rezijaTot = rezijaTot + rezijaPom;
					rezijaTot = Math.Round(rezijaTot, 2);
				} // for (int red = 0; red < podaciTotaliOsig.idOsig.Count; red++)
				//
				// upisi
				//
				string procUpis = brutoTot.ToString();
				procUpis = Razno.usaglasiDecSeparator(procUpis);
				brutoPremija = procUpis;
				string procUpis2 = tehDeoTot.ToString();
				procUpis2 = Razno.usaglasiDecSeparator(procUpis2);
				tehnickiDeo = procUpis2;
				string procUpis3 = rezijaTot.ToString();
				procUpis3 = Razno.usaglasiDecSeparator(procUpis3);
				rezijskiDodatak = procUpis3;
			} // public void svediTotale
		} // public struct PodaciTotali
		#endregion

		#region public"
		/// <summary>
		/// Full bordero list handed in by the caller. It is only read, through prepisiPodatke,
		/// which takes it by ref.
		/// </summary>
		public frmPregledBorderoREO.PodaciBorderoi podaciBorderoiSvi;
		/// <summary>
		/// These structs hold ArrayLists. Methods called on these fields act on the form's own
		/// struct values, and the lists they contain are created once in the constructor and reused
		/// by every rebuild.
		/// </summary>
		public PodaciBorderoi podaciBorderoi;
		public PodaciTotaliTarife podaciTotaliTarife;
		public PodaciTotaliOsig podaciTotaliOsig;
		public PodaciTotali podaciTotali;
		public PodaciDatum podaciDatum;
		#endregion

		#region private"
		/// <summary>
		/// Mode passed in by the caller. The values 1 and 3 set different window titles, and 3 also
		/// switches the report header texts and the output file name; any other value keeps the
		/// defaults.
		/// </summary>
		int vrstaPremijaFakultativ;
		private System.Windows.Forms.Button button5;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.TextBox textBox2;
		private System.Windows.Forms.Button button6;
		private System.Windows.Forms.Button button7;
		private System.Windows.Forms.RadioButton radioButton1;
		private System.Windows.Forms.RadioButton radioButton2;
		private System.Windows.Forms.RadioButton radioButton3;
		private System.Windows.Forms.RadioButton radioButton4;
		private System.Windows.Forms.RadioButton radioButton5;
		private System.Windows.Forms.RadioButton radioButton6;
		private System.Windows.Forms.RadioButton radioButton7;
		private System.Windows.Forms.CheckBox checkBox2;
		private System.Windows.Forms.RadioButton dugmeNulaPredefPeriod;
		#endregion

		#region Windows Form Designer"
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.ColumnHeader columnHeader5;
		private System.Windows.Forms.ColumnHeader columnHeader6;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader7;
		private System.Windows.Forms.ColumnHeader columnHeader8;
		private System.Windows.Forms.ColumnHeader columnHeader9;
		private System.Windows.Forms.ColumnHeader columnHeader10;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ListView listView1;
		private System.ComponentModel.IContainer components = null;
		#endregion

		#region public frmObracunPremijeDateREO
		public frmObracunPremijeDateREO(ref frmPregledBorderoREO.PodaciBorderoi podaciBorderoi, int vrstaPremijaFakultativ)
		{
			// Stores the source list and the mode, builds the controls, then sets podaciDatum to
			// free-period mode with empty dates. postaviDatumePeriod then fills in 01.01. of the
			// current year through today. No data is loaded here: the caller must call
			// postaviPodatke.
			podaciBorderoiSvi = podaciBorderoi;
			this.vrstaPremijaFakultativ = vrstaPremijaFakultativ;
			InitializeComponent();
			podaciDatum = new PodaciDatum("", "", 0, false);
			postaviDatumePeriod();
			// PodaciBorderoi
			System.Collections.ArrayList id = new System.Collections.ArrayList();
			System.Collections.ArrayList rBr = new System.Collections.ArrayList();
			System.Collections.ArrayList oznaka = new System.Collections.ArrayList();
			System.Collections.ArrayList datum  = new System.Collections.ArrayList();
			System.Collections.ArrayList idPartner = new System.Collections.ArrayList();
			System.Collections.ArrayList sifraPartner = new System.Collections.ArrayList();
			System.Collections.ArrayList nazivPartner = new System.Collections.ArrayList();
			System.Collections.ArrayList sifraNazivPartner = new System.Collections.ArrayList();
			System.Collections.ArrayList oznakaPolisa = new System.Collections.ArrayList();
			System.Collections.ArrayList periodPoc = new System.Collections.ArrayList();
			System.Collections.ArrayList periodKraj = new System.Collections.ArrayList();
			System.Collections.ArrayList idVrstaOsiguranja = new System.Collections.ArrayList();
			System.Collections.ArrayList sifraVrstaOsiguranja = new System.Collections.ArrayList();
			System.Collections.ArrayList nazivVrstaOsiguranja = new System.Collections.ArrayList();
			System.Collections.ArrayList sifraNazivVrstaOsiguranja = new System.Collections.ArrayList();
			System.Collections.ArrayList brutoPremija = new System.Collections.ArrayList();
			System.Collections.ArrayList tehnickiDeo = new System.Collections.ArrayList();
			System.Collections.ArrayList rezijskiDodatak = new System.Collections.ArrayList();
			System.Collections.ArrayList idValuta = new System.Collections.ArrayList();
			System.Collections.ArrayList lokalna = new System.Collections.ArrayList();
			System.Collections.ArrayList kursSrednji = new System.Collections.ArrayList();
			// Each struct receives freshly created, empty ArrayLists; its fields then refer to
			// those same list objects for the lifetime of the form.
			this.podaciBorderoi = new PodaciBorderoi(ref id, ref rBr, ref oznaka, ref datum, ref idPartner, ref sifraPartner, ref nazivPartner,
				ref sifraNazivPartner, ref oznakaPolisa, ref periodPoc, ref periodKraj, ref idVrstaOsiguranja, ref sifraVrstaOsiguranja,
				ref nazivVrstaOsiguranja, ref sifraNazivVrstaOsiguranja, ref brutoPremija, ref tehnickiDeo, ref rezijskiDodatak, ref idValuta,
				ref lokalna, ref kursSrednji);
			// PodaciTotaliTarife
			System.Collections.ArrayList idTarifa = new System.Collections.ArrayList();
			System.Collections.ArrayList sifraTarifa = new System.Collections.ArrayList();
			System.Collections.ArrayList nazivTarifa = new System.Collections.ArrayList();
			System.Collections.ArrayList sifraNazivTarifa = new System.Collections.ArrayList();
			System.Collections.ArrayList brutoPremijaTarifa = new System.Collections.ArrayList();
			System.Collections.ArrayList tehnickiDeoTarifa = new System.Collections.ArrayList();
			System.Collections.ArrayList rezijskiDodatakTarifa = new System.Collections.ArrayList();
			podaciTotaliTarife = new PodaciTotaliTarife(ref idTarifa, ref sifraTarifa, ref nazivTarifa, ref sifraNazivTarifa,
				ref brutoPremijaTarifa, ref tehnickiDeoTarifa, ref rezijskiDodatakTarifa);
			// PodaciTotaliOsig
			System.Collections.ArrayList idOsig = new System.Collections.ArrayList();
			System.Collections.ArrayList sifraOsig = new System.Collections.ArrayList();
			System.Collections.ArrayList nazivOsig = new System.Collections.ArrayList();
			System.Collections.ArrayList sifraNazivOsig = new System.Collections.ArrayList();
			System.Collections.ArrayList brutoPremijaOsig = new System.Collections.ArrayList();
			System.Collections.ArrayList tehnickiDeoOsig = new System.Collections.ArrayList();
			System.Collections.ArrayList rezijskiDodatakOsig = new System.Collections.ArrayList();
			System.Collections.ArrayList redoviStruktTarife = new System.Collections.ArrayList();
			podaciTotaliOsig = new PodaciTotaliOsig(ref idOsig, ref sifraOsig, ref nazivOsig, ref sifraNazivOsig,
				ref brutoPremijaOsig, ref tehnickiDeoOsig, ref rezijskiDodatakOsig, ref redoviStruktTarife);
			// PodaciTotali
			podaciTotali = new PodaciTotali("", "", "");
			// The title depends on vrstaPremijaFakultativ, so it is set after InitializeComponent,
			// which assigns the default title.
			postaviFormu();
		} // public frmObracunPremijeDateREO
		#endregion
		//
		//
		#region private void postaviFormu()
		private void postaviFormu()
		{
			if (this.vrstaPremijaFakultativ == 1)
			{
				this.Text = "Obračun premije date u REO";
			}
			else if (this.vrstaPremijaFakultativ == 3)
			{
				this.Text = "Obračun fakultativa datih u REO";
			}
		} // private void postaviFormu()
		#endregion
		//
		#region public void postaviPodatke()
		public void postaviPodatke()
		{
			// Public entry for the first load. It does not reset the period, so it uses whatever
			// podaciDatum currently holds.
			nadjiPodatke();
		} // public void postaviPodatke()
		#endregion
		//
		#region public void postaviDugmad()
		public void postaviDugmad()
		{
			// In predefined mode the period radio buttons are enabled and the two date-picker
			// buttons disabled; in free mode it is the other way round. The print button needs
			// both dates non-empty, which fails in predefined mode while code 0 is selected.
			if (podaciDatum.jestPredefPeriod)
			{
				this.button6.Enabled = false;
				this.button7.Enabled = false;
				this.radioButton1.Enabled = true;
				this.radioButton2.Enabled = true;
				this.radioButton3.Enabled = true;
				this.radioButton4.Enabled = true;
				this.radioButton5.Enabled = true;
				this.radioButton6.Enabled = true;
				this.radioButton7.Enabled = true;
			}
			else
			{
				this.button6.Enabled = true;
				this.button7.Enabled = true;
				this.radioButton1.Enabled = false;
				this.radioButton2.Enabled = false;
				this.radioButton3.Enabled = false;
				this.radioButton4.Enabled = false;
				this.radioButton5.Enabled = false;
				this.radioButton6.Enabled = false;
				this.radioButton7.Enabled = false;
			}
			if (podaciDatum.datumPoc.Length > 0 &&
				podaciDatum.datumKraj.Length > 0)
			{
				this.button5.Enabled = true;
			}
			else
			{
				this.button5.Enabled = false;
			}
		} // public void postaviDugmad
		#endregion
		//
		#region private void nadjiPodatke
		private void nadjiPodatke()
		{
			// Rebuilds everything for the current period in a fixed order. It clears, copies and
			// completes the detail rows, then sorts them. It sums and sorts the tariffs and maps
			// the tariffs to top types. It sums and sorts the types and computes the grand total.
			// Last it fills the list and sets the buttons. Each later step reads indices or totals
			// produced by an earlier one.
			listView1.Items.Clear();
			this.podaciBorderoi.isprazniStr();
			// Without both dates the list stays empty and only the buttons are updated.
			if (podaciDatum.datumPoc.Length == 0 ||
				podaciDatum.datumKraj.Length == 0)
			{
				postaviDugmad();
				return;
			}
			for (int bor = 0; bor < this.podaciBorderoiSvi.id.Count; bor++)
			{
				// idBordero is reset to 0 for every entry, so if prepisiPodatke leaves it
				// unchanged, that marks a skipped entry.
				int idBordero = 0;
				int redZadnji = -1;
				this.podaciBorderoi.prepisiPodatke(ref podaciBorderoiSvi, bor, ref podaciDatum, ref idBordero, ref redZadnji);
				if (idBordero <= 0)
				{
					continue;
				}
				// On a database error the load stops here: the list is already cleared, the row
				// store holds a partial result, and postaviDugmad is not called.
				if (!nadjiDopunu(idBordero, redZadnji))
				{
					return;
				}
			} // for (int bor = 0; bor < this.podaciBorderoiSvi.id.Count; bor++)
			//
			this.podaciBorderoi.sortiraj();
			//
			// svedi i orkestriraj podatke po tarifama
			//
			podaciTotaliTarife.isprazniStr();
			// Tariffs are rebuilt from the sorted detail rows and sorted before the mapping below,
			// because the tariff indices stored in PodaciTotaliOsig must match the final tariff
			// order.
			podaciTotaliTarife.svediPoTarifama(ref podaciBorderoi);
			podaciTotaliTarife.sortirajTarife();
			//
			// svedi i orkestriraj podatke po vrstama osiguranja
			//
			podaciTotaliOsig.isprazniStr();
			for (int tar = 0; tar < podaciTotaliTarife.idTarifa.Count; tar++)
			{
				int idVrstaOsig = (int) podaciTotaliTarife.idTarifa[tar];
				// Each tariff walks the parent chain of its insurance separately; a failed query
				// ends the load before any totals are computed or shown.
				bool greskaRekurzije = false;
				if (!nadjiVrstuOsiguranja(idVrstaOsig, tar, ref greskaRekurzije))
				{
					postaviDugmad();
					return;
				}
			} // for (int tar = 0; tar < podaciTotaliTarife.idTarifa.Count; tar++)
			// Type totals are computed from the stored tariff indices. The types are sorted
			// afterwards, which is safe because obrniRedove carries the index lists along.
			podaciTotaliOsig.svediPoVrstamaOsig(ref podaciTotaliTarife);
			podaciTotaliOsig.sortirajVrsteOsig();
			//
			// svedi i orkestriraj podatke za sve vrste osiguranja
			//
			podaciTotali.svediTotale(ref podaciTotaliOsig);
			//
			// popuni prikaz
			//
			popuniPrikaz();
			//
			postaviDugmad();
		} // private void nadjiPodatke
		#endregion

		#region private bool nadjiVrstuOsiguranja(int idVrstaOsig, int redTarife, ref bool greskaRekurzije)
		// Nalazi redove u tabeli O_OSIGURANJE koji odgovaraju id-u SubOsiguranja
		// Vraca False ako program nije uspeo da startuje select komandu.
		private bool nadjiVrstuOsiguranja(int idVrstaOsig, int redTarife, ref bool greskaRekurzije)
		{
			// Reads the O_OSIGURANJE row for idVrstaOsig. If that row has a NAD_OSIGURANJE value,
			// the method calls itself with the parent id, following the chain up to a row without
			// a parent. That row is then registered with the tariff index through popuniStr.
			// Example: insurance 14 with parent 3, where 3 has no parent, registers the tariff
			// under 3. When no row is found, the tariff is registered nowhere and true is
			// returned.
			if (greskaRekurzije)
			{
				return false;
			}
			string deoSelectUslovDB = upitNadjiVrstuOsiguranja(idVrstaOsig);
			DataTable tabelaPom;
			DataRow drow;
			DataRowView drowView;
			BindingContext bindingPom;
			BindingManagerBase bmPomocna;
			try
			{
				tabelaPom = DbSelect.Select(deoSelectUslovDB, "");
				if (tabelaPom.Rows.Count > 0)
				{
					bindingPom = new BindingContext();
					bmPomocna = bindingPom[tabelaPom];
					// The first result row is taken as the current position of a new
					// BindingContext, which starts at position 0.
					drowView = (DataRowView) bmPomocna.Current;
					drow = drowView.Row;
					if (drow["NAD_OSIGURANJE"] != DBNull.Value)
					{
						int nadOsiguranje = (int) drow["NAD_OSIGURANJE"];
						if (!nadjiVrstuOsiguranja(nadOsiguranje, redTarife, ref greskaRekurzije))
						{
							greskaRekurzije = false;
							// A failure deeper in the chain shows the server notice once at every
							// level on its way back up, and each level returns false.
							Razno.ObavestenjePukoServer();
							return false;
						}
					} // if (drow["NAD_OSIGURANJE"] != DBNull.Value)
					else
					{
						podaciTotaliOsig.popuniStr(drow, redTarife);
					}
				} // if (tabelaPom.Rows.Count > 0)
			}
			catch
			{
				greskaRekurzije = false;
				Razno.ObavestenjePukoServer();
				return false;
			}
			if (greskaRekurzije)
			{
				return false;
			}
			return true;
		} // private bool nadjiVrstuOsiguranja
		#endregion

		#region private string upitNadjiVrstuOsiguranja(int idVrstaOsig)
		private string upitNadjiVrstuOsiguranja(int idVrstaOsig)
		{
			// Builds the lookup of one O_OSIGURANJE row by its integer id; the id is appended as
			// decimal text.
			string glavniUpit = "";
			glavniUpit += "SELECT ";
			glavniUpit += "A.OSIGURANJE,";
			glavniUpit += "A.NAD_OSIGURANJE,";
			glavniUpit += "A.NAZIV,";
			glavniUpit += "A.SIFRANBS";
			glavniUpit += " FROM ";
			glavniUpit += "O_OSIGURANJE A";
			glavniUpit += " WHERE ";
			glavniUpit += "A.OSIGURANJE = ";
			glavniUpit += idVrstaOsig.ToString();
			return glavniUpit;
		} // private string upitNadjiVrstuOsiguranja(int idVrstaOsig)
		#endregion

		#region private bool nadjiDopunu(int idBorderoDok, int red)
		// Vraca False ako program nije uspeo da startuje select komandu.
		private bool nadjiDopunu(int idBorderoDok, int red)
		{
			// Runs the detail query for one bordero and spreads its rows over the row store,
			// starting at red, the placeholder row that prepisiPodatke just appended. Returns
			// false only when a query threw. Zero result rows leave the placeholder row in the
			// list with empty fields.
			string deoSelectUslovDB = upitNadjiDopunu(idBorderoDok);
			DataTable tabelaPom;
			int redNalaska;
			int lokalna;
			try
			{
				tabelaPom = DbSelect.Select(deoSelectUslovDB, "");
				if (tabelaPom.Rows.Count > 0)
				{
					// Trace for three result rows with red = 4. The first fills row 4 (samoDopuna
					// true, idx stays 0). The second inserts and fills row 5, after which idx
					// becomes 1. The third inserts and fills row 6, after which idx becomes 2.
					// After its update, redNalaska always names the row just written.
					int idx = 0;
					bool samoDopuna = true;
					foreach (DataRow drow in tabelaPom.Rows)
					{
						if (drow.RowState != DataRowState.Deleted)
						{
							// Preset to -1; dopuniStr always overwrites it with 0 or 1.
							lokalna = -1;
							redNalaska = red + idx;
							podaciBorderoi.dopuniStr(drow, redNalaska, samoDopuna, ref lokalna);
							if (samoDopuna)
							{
								samoDopuna = false;
							}
							else
							{
								idx = idx + 1;
							}
							redNalaska = red + idx;
							// Foreign-currency rows (lokalna 0) are converted at the middle rate
							// on the bordero date. A query error aborts the whole load, while a
							// missing rate turns the row's amounts into "-".
							if (lokalna == 0)
							{
								int idValPom = (int) this.podaciBorderoi.idValuta[redNalaska];
								string datumBorPom = this.podaciBorderoi.datum[redNalaska].ToString();
								bool postojiKurs = false;
								if (!this.nadjiSrednjiKursNaDanBorderoa(idValPom, datumBorPom, redNalaska, out postojiKurs))
								{
									return false;
								}
								if (!postojiKurs)
								{
									podaciBorderoi.nePostojiSrednjiKurs(redNalaska);
								} // if (!postojiKurs)
							} // if (lokalna == 0)
						} // if (drow.RowState != DataRowState.Deleted)
					} // foreach (DataRow drow in tabelaPom.Rows)
				} // if (tabelaPom.Rows.Count > 0)
			}
			catch
			{
				Razno.ObavestenjePukoServer();
				return false;
			}
			return true;
		} // private bool nadjiDopunu
		#endregion

		#region private string upitNadjiDopunu(int idBorderoDok)
		private string upitNadjiDopunu(int idBorderoDok)
		{
			// Joins the bordero, its elements, the O_OSIGURAVAC rows they point at, and the
			// policy, partner, currency and insurance rows of each, keeping only rows with
			// REOSIGURANJE = TRUE. BRUTODATO is computed in SQL as REZIJSKIDODATAK +
			// TEHNICKAPREMIJA, so before conversion bruto equals the sum of the two parts. A NULL
			// in either part makes BRUTODATO NULL, which dopuniStr turns into "0.00".
			string glavniUpit = "";
			glavniUpit += "SELECT ";
			glavniUpit += "C.OSIGURAVAC,";
			glavniUpit += "B.PARTNER,";
			glavniUpit += "B.SIFRA AS SIFRAPARTNER,";
			glavniUpit += "B.NAZIV AS NAZIVPARTNER,";
			glavniUpit += "D.POLISA,";
			glavniUpit += "D.BROJ AS BROJPOLISE,";
			glavniUpit += "D.DATUMPOLISE,";
			glavniUpit += "D.DATUMPOCETKA AS DATUMPOCOSIG,";
			glavniUpit += "D.DATUMZAVRSETKA AS DATUMKRAJOSIG,";
			glavniUpit += "A.VALUTA,";
			glavniUpit += "A.LOKALNA,";
			glavniUpit += "G.OSIGURANJE,";
			glavniUpit += "G.SIFRANBS AS SIFRAOSIGURANJE,";
			glavniUpit += "G.NAZIV AS NAZIVOSIGURANJE,";
			glavniUpit += "(C.REZIJSKIDODATAK + C.TEHNICKAPREMIJA) AS BRUTODATO,";
			glavniUpit += "C.REZIJSKIDODATAK AS REZIJADATO,";
			glavniUpit += "C.TEHNICKAPREMIJA AS TEHNICKADATO";
			glavniUpit += " FROM ";
			glavniUpit += "O_VALUTA A,";
			glavniUpit += "PARTNER B,";
			glavniUpit += "O_OSIGURAVAC C,";
			glavniUpit += "O_POLISA D,";
			glavniUpit += "O_BORDEROREODOK E,";
			glavniUpit += "O_BORDEROREODOKELEMENTI F,";
			glavniUpit += "O_OSIGURANJE G";
			glavniUpit += " WHERE ";
			glavniUpit += "E.BORDEROREODOK = ";
			glavniUpit += idBorderoDok.ToString();
			glavniUpit += " AND ";
			glavniUpit += "F.BORDEROREODOK = E.BORDEROREODOK";
			glavniUpit += " AND ";
			glavniUpit += "C.OSIGURAVAC = F.OSIGURAVAC";
			glavniUpit += " AND ";
			glavniUpit += "C.POLISA = D.POLISA";
			glavniUpit += " AND ";
			glavniUpit += "G.OSIGURANJE = D.OSIGURANJE";
			glavniUpit += " AND ";
			glavniUpit += "C.PARTNER = B.PARTNER";
			glavniUpit += " AND ";
			glavniUpit += "D.VALUTA = A.VALUTA";
			glavniUpit += " AND ";
			glavniUpit += "C.REOSIGURANJE = TRUE";
			return glavniUpit;
		} // upitNadjiDopunu
		#endregion

		#region private bool nadjiSrednjiKursNaDanBorderoa(int idValuta, string datumBordero, int red, out bool postojiKurs)
		private bool nadjiSrednjiKursNaDanBorderoa(int idValuta, string datumBordero, int red, out bool postojiKurs)
		{
			// postojiKurs is set true only when a rate row was found and applied to row red. The
			// return value only reports whether the query ran without an exception.
			postojiKurs = false;
			string glavniUpit = upitNadjiSrednjiKursNaDanBorderoa(idValuta, datumBordero);
			DataTable tabelaPom;
			DataRow drow;
			DataRowView drowView;
			BindingContext bindingPom;
			BindingManagerBase bmPomocna;
			try
			{
				tabelaPom = DbSelect.Select(glavniUpit, "");
				if (tabelaPom.Rows.Count > 0)
				{
					bindingPom = new BindingContext();
					bmPomocna = bindingPom[tabelaPom];
					drowView = (DataRowView) bmPomocna.Current;
					drow = drowView.Row;
					podaciBorderoi.popraviPoSrednjemKursu(drow, red);
					postojiKurs = true;
				} // if (tabelaPom.Rows.Count > 0)
			}
			catch
			{
				Razno.ObavestenjePukoServer();
				return false;
			}
			return true;
		} // private bool nadjiSrednjiKursNaDanBorderoa
		#endregion

		#region private string upitNadjiSrednjiKursNaDanBorderoa(int idValuta, string datumBordero)
		private string upitNadjiSrednjiKursNaDanBorderoa(int idValuta, string datumBordero)
		{
			// Selects SREDNJIKURS for the currency on exactly the given date; the date text is
			// converted by Razno.KonvertujDatumStrZaBazu and enclosed in quotes.
			string glavniUpit = "";
			glavniUpit += "SELECT ";
			glavniUpit += "A.SREDNJIKURS";
			glavniUpit += " FROM ";
			glavniUpit += "O_KURSNALISTA A";
			glavniUpit += " WHERE ";
			glavniUpit += "A.VALUTA = ";
			glavniUpit += idValuta.ToString();
			glavniUpit += " AND ";
			glavniUpit += "A.DATUM = ";
			glavniUpit = glavniUpit + "'" + Razno.KonvertujDatumStrZaBazu(datumBordero) + "'";
			return glavniUpit;
		} // upitNadjiSrednjiKursNaDanBorderoa
		#endregion

		#region private void CheckBox2CheckedChanged(object sender, System.EventArgs e)
		private void CheckBox2CheckedChanged(object sender, System.EventArgs e)
		{
			// Switches between predefined and free period. Leaving predefined mode checks the
			// hidden dugmeNulaPredefPeriod, which unchecks whichever visible period button was on
			// and resets the period code to 0. Either way the dates are recomputed and the data
			// reloaded. Entering predefined mode with code 0 sets no dates, so the list stays
			// empty until a period button is chosen.
			bool trenutnaVr = podaciDatum.jestPredefPeriod;
			bool novaVr = false;
			if (checkBox2.Checked)
			{
				novaVr = true;
			}
			if (novaVr != trenutnaVr)
			{
				podaciDatum.jestPredefPeriod = novaVr;
				if (!podaciDatum.jestPredefPeriod)
				{
					// Setting Checked raises DugmeNulaPredefPeriodCheckedChanged, which may itself
					// reset the dates and reload before the lines below do both again.
					dugmeNulaPredefPeriod.Checked = true;
				}
				postaviDatumePeriod();
				nadjiPodatke();
			}
		} // private void CheckBox2CheckedChanged(object sender, System.EventArgs e)
		#endregion

		#region private void postaviDatumePeriod()
		// 1 - prvi kv
		// 2 - drugi kv
		// 3 - treci kv
		// 4 - cetvrti kv
		// 5 - prva polovina god
		// 6 - druga polovina god
		// 7 - cela go
		// 0 - nista, slobodan izbor
		private void postaviDatumePeriod()
		{
			// Sets both dates from the mode. In predefined mode the code picks a fixed span of the
			// current year written as dd.MM.yyyy text; for example, code 2 gives 01.04. to 30.06.
			// Code 0, or any code without a case, leaves both dates empty. In free mode the span
			// runs from 01.01. of the current year to today. The result goes into podaciDatum and
			// is mirrored in the read-only text boxes.
			string datPoc = "";
			string datKraj = "";
			DateTime danasnjiDat = DateTime.Today.Date;
			int godina = danasnjiDat.Year;
			if (podaciDatum.jestPredefPeriod)
			{
				switch (podaciDatum.vrstaPredefPeriod)
				{
					case 1:
						datPoc = "01.01." + godina.ToString();
						datKraj = "31.03." + godina.ToString();
						break;
					case 2:
						datPoc = "01.04." + godina.ToString();
						datKraj = "30.06." + godina.ToString();
						break;
					case 3:
						datPoc = "01.07." + godina.ToString();
						datKraj = "30.09." + godina.ToString();
						break;
					case 4:
						datPoc = "01.10." + godina.ToString();
						datKraj = "31.12." + godina.ToString();
						break;
					case 5:
						datPoc = "01.01." + godina.ToString();
						datKraj = "30.06." + godina.ToString();
						break;
					case 6:
						datPoc = "01.07." + godina.ToString();
						datKraj = "31.12." + godina.ToString();
						break;
					case 7:
						datPoc = "01.01." + godina.ToString();
						datKraj = "31.12." + godina.ToString();
						break;
				} // switch (podaciDatum.vrstaPredefPeriod)
			}
			else
			{
				// Today's text is DateTime.ToString() in the current culture, cut at the first
				// space so that only the date part remains.
				string danasStr = danasnjiDat.ToString();
				int indexDel = danasStr.IndexOf(" ");
				if (indexDel > 0)
				{
					danasStr = danasStr.Substring(0, indexDel);
				}
				datPoc = "01.01." + godina.ToString();
				datKraj = danasStr;
			}
			podaciDatum.datumPoc = datPoc;
			podaciDatum.datumKraj = datKraj;
			textBox1.Text = podaciDatum.datumPoc;
			textBox2.Text = podaciDatum.datumKraj;
		} // private void postaviDatumePeriod()
		#endregion

		#region private void Button6Click(object sender, System.EventArgs e)
		private void Button6Click(object sender, System.EventArgs e)
		{
			// Lets the user pick a new start date; the data is reloaded only if the choice was
			// accepted.
			if (postavljanjeDatumPeriod(ref textBox1, ref textBox2, 1))
			{
				nadjiPodatke();
			}
		} // private void Button6Click(object sender, System.EventArgs e)
		#endregion

		#region private void Button7Click(object sender, System.EventArgs e)
		private void Button7Click(object sender, System.EventArgs e)
		{
			// Same as Button6Click, but for the end date.
			if (postavljanjeDatumPeriod(ref textBox1, ref textBox2, 2))
			{
				nadjiPodatke();
			}
		} // private void Button7Click(object sender, System.EventArgs e)
		#endregion

		#region private bool postavljanjeDatumPeriod(ref TextBox poljeDatumPoc, ref TextBox poljeDatumKraj, int poljeIzbor)
		// poljeIzbor
		// 1 - poljeDatumPoc
		// 2 - poljeDatumKraj
		private bool postavljanjeDatumPeriod(ref TextBox poljeDatumPoc, ref TextBox poljeDatumKraj, int poljeIzbor)
		{
			// Opens frmIzborDatuma on the current start date (poljeIzbor 1) or end date (2). A
			// start later than the current end, or an end earlier than the current start, is
			// refused with a message; equal dates are accepted. On acceptance, the date part of
			// the choice is stored in podaciDatum and shown in the matching text box. Returns true
			// only in that case; cancelling returns false and changes nothing.
			string pocetni = poljeDatumPoc.Text;
			if (pocetni.Length == 0)
			{
				Razno.NeocekivanaGreska();
				return false;
			}
			// Both text boxes must already hold parseable dates. Empty text shows
			// Razno.NeocekivanaGreska and returns false before the dialog opens.
			DateTime datPocPom = DateTime.Parse(pocetni).Date;
			string krajni = poljeDatumKraj.Text;
			if (krajni.Length == 0)
			{
				Razno.NeocekivanaGreska();
				return false;
			}
			DateTime datKrajPom = DateTime.Parse(krajni).Date;
			DateTime datPomocni = datPocPom;
			if (poljeIzbor == 2)
			{
				datPomocni = datKrajPom;
			}
			frmIzborDatuma izborDat = new frmIzborDatuma(datPomocni);
			if (izborDat.ShowDialog() == DialogResult.OK)
			{
				DateTime datIzbor = izborDat.datumIzbor;
				bool jestPrihv = true;
				if (poljeIzbor == 1)
				{
					if (DateTime.Compare(datIzbor, datKrajPom) > 0)
					{
						jestPrihv = false;
					}
				}
				else if (poljeIzbor == 2)
				{
					if (DateTime.Compare(datIzbor, datPocPom) < 0)
					{
						jestPrihv = false;
					}
				}
				else
				{
					// A poljeIzbor other than 1 or 2 is only reported after the dialog has closed
					// with OK.
					Razno.NeocekivanaGreska();
					return false;
				}
				if (!jestPrihv)
				{
					string poruka = "Početni datum ne može biti\r\n";
					poruka += "pre krajnjeg !?\r\n\r\n";
					poruka += "Nemoguće postavljanje datuma !!!";
					Razno.GreskaGenericka(poruka);
					return false;
				} // if (!jestPrihv)
				string datIzborStr = datIzbor.ToString();
				int indexDel = datIzborStr.IndexOf(" ");
				if (indexDel > 0)
				{
					datIzborStr = datIzborStr.Substring(0, indexDel);
				}
				if (poljeIzbor == 1)
				{
					podaciDatum.datumPoc = datIzborStr;
					poljeDatumPoc.Text = podaciDatum.datumPoc;
				}
				else if (poljeIzbor == 2)
				{
					podaciDatum.datumKraj = datIzborStr;
					poljeDatumKraj.Text = podaciDatum.datumKraj;
				}
				return true;
			} // if (izborDat.ShowDialog() == DialogResult.OK)
			return false;
		} // private bool postavljanjeDatumPeriod(ref TextBox poljeDatumPoc, ref TextBox poljeDatumKraj, int poljeIzbor)
		#endregion

		#region private void RadioButton1CheckedChanged(object sender, System.EventArgs e)
		private void RadioButton1CheckedChanged(object sender, System.EventArgs e)
		{
			// Each period button handler passes itself as dugmeIzbor. CheckedChanged fires both
			// for the button being checked and for the one being unchecked, and only the checked
			// one leads to a reload.
			if (promenaDugmePredefPeriod(ref radioButton1, ref radioButton2, ref radioButton3, ref radioButton4,
				ref radioButton5, ref radioButton6, ref radioButton7, ref dugmeNulaPredefPeriod, ref radioButton1))
			{
				nadjiPodatke();
			}
		} // private void RadioButton1CheckedChanged(object sender, System.EventArgs e)
		#endregion

		#region private void RadioButton2CheckedChanged(object sender, System.EventArgs e)
		private void RadioButton2CheckedChanged(object sender, System.EventArgs e)
		{
			// Same as the first handler, for code 2.
			if (promenaDugmePredefPeriod(ref radioButton1, ref radioButton2, ref radioButton3, ref radioButton4,
				ref radioButton5, ref radioButton6, ref radioButton7, ref dugmeNulaPredefPeriod, ref radioButton2))
			{
				nadjiPodatke();
			}
		} // private void RadioButton2CheckedChanged(object sender, System.EventArgs e)
		#endregion

		#region private void RadioButton3CheckedChanged(object sender, System.EventArgs e)
		private void RadioButton3CheckedChanged(object sender, System.EventArgs e)
		{
			// Same as the first handler, for code 3.
			if (promenaDugmePredefPeriod(ref radioButton1, ref radioButton2, ref radioButton3, ref radioButton4,
				ref radioButton5, ref radioButton6, ref radioButton7, ref dugmeNulaPredefPeriod, ref radioButton3))
			{
				nadjiPodatke();
			}
		} // private void RadioButton3CheckedChanged(object sender, System.EventArgs e)
		#endregion

		#region private void RadioButton4CheckedChanged(object sender, System.EventArgs e)
		private void RadioButton4CheckedChanged(object sender, System.EventArgs e)
		{
			// Same as the first handler, for code 4.
			if (promenaDugmePredefPeriod(ref radioButton1, ref radioButton2, ref radioButton3, ref radioButton4,
				ref radioButton5, ref radioButton6, ref radioButton7, ref dugmeNulaPredefPeriod, ref radioButton4))
			{
				nadjiPodatke();
			}
		} // private void RadioButton4CheckedChanged(object sender, System.EventArgs e)
		#endregion

		#region private void RadioButton5CheckedChanged(object sender, System.EventArgs e)
		private void RadioButton5CheckedChanged(object sender, System.EventArgs e)
		{
			// Same as the first handler, for code 5.
			if (promenaDugmePredefPeriod(ref radioButton1, ref radioButton2, ref radioButton3, ref radioButton4,
				ref radioButton5, ref radioButton6, ref radioButton7, ref dugmeNulaPredefPeriod, ref radioButton5))
			{
				nadjiPodatke();
			}
		} // private void RadioButton5CheckedChanged(object sender, System.EventArgs e)
		#endregion

		#region private void RadioButton6CheckedChanged(object sender, System.EventArgs e)
		private void RadioButton6CheckedChanged(object sender, System.EventArgs e)
		{
			// Same as the first handler, for code 6.
			if (promenaDugmePredefPeriod(ref radioButton1, ref radioButton2, ref radioButton3, ref radioButton4,
				ref radioButton5, ref radioButton6, ref radioButton7, ref dugmeNulaPredefPeriod, ref radioButton6))
			{
				nadjiPodatke();
			}
		} // private void RadioButton6CheckedChanged(object sender, System.EventArgs e)
		#endregion

		#region private void RadioButton7CheckedChanged(object sender, System.EventArgs e)
		private void RadioButton7CheckedChanged(object sender, System.EventArgs e)
		{
			// Same as the first handler, for code 7.
			if (promenaDugmePredefPeriod(ref radioButton1, ref radioButton2, ref radioButton3, ref radioButton4,
				ref radioButton5, ref radioButton6, ref radioButton7, ref dugmeNulaPredefPeriod, ref radioButton7))
			{
				nadjiPodatke();
			}
		} // private void RadioButton7CheckedChanged(object sender, System.EventArgs e)
		#endregion

		#region private void DugmeNulaPredefPeriodCheckedChanged(object sender, System.EventArgs e)
		private void DugmeNulaPredefPeriodCheckedChanged(object sender, System.EventArgs e)
		{
			// The hidden button maps to code 0, meaning no predefined span; it lets code clear the
			// visible buttons of the group.
			if (promenaDugmePredefPeriod(ref radioButton1, ref radioButton2, ref radioButton3, ref radioButton4,
				ref radioButton5, ref radioButton6, ref radioButton7, ref dugmeNulaPredefPeriod, ref dugmeNulaPredefPeriod))
			{
				nadjiPodatke();
			}
		} // private void DugmeNulaPredefPeriodCheckedChanged(object sender, System.EventArgs e)
		#endregion

		#region private bool promenaDugmePredefPeriod
		private bool promenaDugmePredefPeriod(ref RadioButton dugmePrviKvartal, ref RadioButton dugmeDrugiKvartal, ref RadioButton dugmeTreciKvartal,
			ref RadioButton dugmeCetvrtiKvartal, ref RadioButton dugmePrvaPolovinaGod, ref RadioButton dugmeDrugaPolovinaGod,
			ref RadioButton dugmeCelaGod, ref RadioButton dugmeNulaPeriod, ref RadioButton dugmeIzbor)
		{
			// Maps the button that raised the event to its period code, but only if that button is
			// now checked; an unchecked sender yields -1 and returns false. Buttons are matched by
			// reference, since == on two RadioButton variables compares object identity. A code
			// equal to the current one also returns false, so selecting the same period again does
			// not reload. Otherwise the code is stored, the dates are recomputed, and true tells
			// the caller to reload.
			int trenVr = podaciDatum.vrstaPredefPeriod;
			int novaVr = -1;
			if (dugmePrviKvartal == dugmeIzbor)
			{
				if (dugmePrviKvartal.Checked)
				{
					novaVr = 1;
				}
			}
			else if (dugmeDrugiKvartal == dugmeIzbor)
			{
				if (dugmeDrugiKvartal.Checked)
				{
					novaVr = 2;
				}
			}
			else if (dugmeTreciKvartal == dugmeIzbor)
			{
				if (dugmeTreciKvartal.Checked)
				{
					novaVr = 3;
				}
			}
			else if (dugmeCetvrtiKvartal == dugmeIzbor)
			{
				if (dugmeCetvrtiKvartal.Checked)
				{
					novaVr = 4;
				}
			}
			else if (dugmePrvaPolovinaGod == dugmeIzbor)
			{
				if (dugmePrvaPolovinaGod.Checked)
				{
					novaVr = 5;
				}
			}
			else if (dugmeDrugaPolovinaGod == dugmeIzbor)
			{
				if (dugmeDrugaPolovinaGod.Checked)
				{
					novaVr = 6;
				}
			}
			else if (dugmeCelaGod == dugmeIzbor)
			{
				if (dugmeCelaGod.Checked)
				{
					novaVr = 7;
				}
			}
			else if (dugmeNulaPeriod == dugmeIzbor)
			{
				if (dugmeNulaPeriod.Checked)
				{
					novaVr = 0;
				}
			}
			if (novaVr == -1)
			{
				return false;
			}
			if (novaVr != trenVr)
			{
				podaciDatum.vrstaPredefPeriod = novaVr;
				postaviDatumePeriod();
				return true;
			}
			return false;
		} // private bool promenaDugmePredefPeriod
		#endregion

		#region private void popuniPrikaz()
		private void popuniPrikaz()
		{
			// Writes one list line per detail row in the ten-column order of listView1. If there
			// is at least one detail row, it then adds a blank line, the tariff subtotals, a blank
			// line, the type subtotals, a blank line and the grand total. With no detail rows,
			// only the cleared list remains.
			listView1.Items.Clear();
			for (int i = 0; i < podaciBorderoi.id.Count; i++)
			{
				string[] redoviPrikazivanje = new string[10];
				redoviPrikazivanje[0] = podaciBorderoi.oznaka[i].ToString();
				redoviPrikazivanje[1] = podaciBorderoi.datum[i].ToString();
				redoviPrikazivanje[2] = podaciBorderoi.sifraVrstaOsiguranja[i].ToString();
				redoviPrikazivanje[3] = podaciBorderoi.oznakaPolisa[i].ToString();
				redoviPrikazivanje[4] = podaciBorderoi.periodPoc[i].ToString();
				redoviPrikazivanje[5] = podaciBorderoi.periodKraj[i].ToString();
				redoviPrikazivanje[6] = podaciBorderoi.sifraNazivPartner[i].ToString();
				// Detail amounts are shown through Razno.konvertujBrojUnovac as they are; only the
				// subtotal and total lines replace an empty amount with "0,00".
				string procPom = podaciBorderoi.brutoPremija[i].ToString();
				procPom = Razno.konvertujBrojUnovac(procPom);
				redoviPrikazivanje[7] = procPom;
				procPom = podaciBorderoi.tehnickiDeo[i].ToString();
				procPom = Razno.konvertujBrojUnovac(procPom);
				redoviPrikazivanje[8] = procPom;
				procPom = podaciBorderoi.rezijskiDodatak[i].ToString();
				procPom = Razno.konvertujBrojUnovac(procPom);
				redoviPrikazivanje[9] = procPom;
				ListViewItem redLista = new ListViewItem(redoviPrikazivanje[0]);
				for (int j = 1; j < redoviPrikazivanje.Length; j++)
				{
					redLista.SubItems.Add(redoviPrikazivanje[j]);
				}
				listView1.Items.Add(redLista);
			} // for (int i = 0; i < podaciBorderoi.id.Count; i++)
			if (podaciBorderoi.id.Count > 0)
			{
				ubaciPrazanRed();
				popuniTotaleTarife();
				ubaciPrazanRed();
				popuniTotaleVrstaOsig();
				ubaciPrazanRed();
				popuniTotale();
			}
		} // private void popuniPrikaz()
		#endregion

		#region private void ubaciPrazanRed()
		private void ubaciPrazanRed()
		{
			// Adds a separator line with an empty cell for every column of listView1.
			int broj = listView1.Columns.Count;
			string[] redoviPrikazivanje = new string[broj];
			for (int i = 0; i < broj; i++)
			{
				redoviPrikazivanje[i] = "";
			}
			ListViewItem redLista = new ListViewItem(redoviPrikazivanje[0]);
			for (int j = 1; j < redoviPrikazivanje.Length; j++)
			{
				redLista.SubItems.Add(redoviPrikazivanje[j]);
			}
			listView1.Items.Add(redLista);
		} // private void ubaciPrazanRed()
		#endregion

		#region private void popuniTotaleTarife()
		private void popuniTotaleTarife()
		{
			// One line per tariff row: columns 0 to 5 are empty, the Partner column shows "Tarifa:
			// " followed by the code, and the three amount columns hold the subtotals.
			for (int i = 0; i < podaciTotaliTarife.idTarifa.Count; i++)
			{
				string[] redoviPrikazivanje = new string[11];
				redoviPrikazivanje[0] = "";
				redoviPrikazivanje[1] = "";
				redoviPrikazivanje[2] = "";
				redoviPrikazivanje[3] = "";
				redoviPrikazivanje[4] = "";
				redoviPrikazivanje[5] = "";
				string txtPom = "";
				txtPom += "Tarifa: ";
				txtPom += podaciTotaliTarife.sifraTarifa[i].ToString();
				redoviPrikazivanje[6] = txtPom;
				string procPom = podaciTotaliTarife.brutoPremijaTarifa[i].ToString();
				if (procPom.Length > 0)
				{
					procPom = Razno.konvertujBrojUnovac(procPom);
				}
				else
				{
					procPom = "0,00";
				}
				redoviPrikazivanje[7] = procPom;
				procPom = podaciTotaliTarife.tehnickiDeoTarifa[i].ToString();
				if (procPom.Length > 0)
				{
					procPom = Razno.konvertujBrojUnovac(procPom);
				}
				else
				{
					procPom = "0,00";
				}
				redoviPrikazivanje[8] = procPom;
				procPom = podaciTotaliTarife.rezijskiDodatakTarifa[i].ToString();
				if (procPom.Length > 0)
				{
					procPom = Razno.konvertujBrojUnovac(procPom);
				}
				else
				{
					procPom = "0,00";
				}
				redoviPrikazivanje[9] = procPom;
				ListViewItem redLista = new ListViewItem(redoviPrikazivanje[0]);
				for (int j = 1; j < redoviPrikazivanje.Length; j++)
				{
					redLista.SubItems.Add(redoviPrikazivanje[j]);
				}
				listView1.Items.Add(redLista);
			} // for (int i = 0; i < podaciTotaliTarife.idTarifa.Count; i++)
		} // private void popuniTotaleTarife()
		#endregion

		#region private void popuniTotaleVrstaOsig()
		private void popuniTotaleVrstaOsig()
		{
			// One line per insurance type row, laid out like the tariff lines but labelled "Vrsta
			// osiguranja: " followed by the type code.
			for (int i = 0; i < podaciTotaliOsig.idOsig.Count; i++)
			{
				string[] redoviPrikazivanje = new string[11];
				redoviPrikazivanje[0] = "";
				redoviPrikazivanje[1] = "";
				redoviPrikazivanje[2] = "";
				redoviPrikazivanje[3] = "";
				redoviPrikazivanje[4] = "";
				redoviPrikazivanje[5] = "";
				string txtPom = "";
				txtPom += "Vrsta osiguranja: ";
				txtPom += podaciTotaliOsig.sifraOsig[i].ToString();
				redoviPrikazivanje[6] = txtPom;
				string procPom = podaciTotaliOsig.brutoPremijaOsig[i].ToString();
				if (procPom.Length > 0)
				{
					procPom = Razno.konvertujBrojUnovac(procPom);
				}
				else
				{
					procPom = "0,00";
				}
				redoviPrikazivanje[7] = procPom;
				procPom = podaciTotaliOsig.tehnickiDeoOsig[i].ToString();
				if (procPom.Length > 0)
				{
					procPom = Razno.konvertujBrojUnovac(procPom);
				}
				else
				{
					procPom = "0,00";
				}
				redoviPrikazivanje[8] = procPom;
				procPom = podaciTotaliOsig.rezijskiDodatakOsig[i].ToString();
				if (procPom.Length > 0)
				{
					procPom = Razno.konvertujBrojUnovac(procPom);
				}
				else
				{
					procPom = "0,00";
				}
				redoviPrikazivanje[9] = procPom;
				ListViewItem redLista = new ListViewItem(redoviPrikazivanje[0]);
				for (int j = 1; j < redoviPrikazivanje.Length; j++)
				{
					redLista.SubItems.Add(redoviPrikazivanje[j]);
				}
				listView1.Items.Add(redLista);
			} // for (int i = 0; i < podaciTotaliOsig.idOsig.Count; i++)
		} // private void popuniTotaleVrstaOsig()
		#endregion

		#region private void popuniTotale()
		private void popuniTotale()
		{
			// A single line with "Ukupno" in the Partner column and the grand totals in the amount
			// columns.
			string[] redoviPrikazivanje = new string[10];
			redoviPrikazivanje[0] = "";
			redoviPrikazivanje[1] = "";
			redoviPrikazivanje[2] = "";
			redoviPrikazivanje[3] = "";
			redoviPrikazivanje[4] = "";
			redoviPrikazivanje[5] = "";
			redoviPrikazivanje[6] = "Ukupno";
			string procPom = podaciTotali.brutoPremija;
			if (procPom.Length > 0)
			{
				procPom = Razno.konvertujBrojUnovac(procPom);
			}
			else
			{
				procPom = "0,00";
			}
			redoviPrikazivanje[7] = procPom;
			procPom = podaciTotali.tehnickiDeo;
			if (procPom.Length > 0)
			{
				procPom = Razno.konvertujBrojUnovac(procPom);
			}
			else
			{
				procPom = "0,00";
			}
			redoviPrikazivanje[8] = procPom;
			procPom = podaciTotali.rezijskiDodatak;
			if (procPom.Length > 0)
			{
				procPom = Razno.konvertujBrojUnovac(procPom);
			}
			else
			{
				procPom = "0,00";
			}
			redoviPrikazivanje[9] = procPom;
			ListViewItem redLista = new ListViewItem(redoviPrikazivanje[0]);
			for (int j = 1; j < redoviPrikazivanje.Length; j++)
			{
				redLista.SubItems.Add(redoviPrikazivanje[j]);
			}
			listView1.Items.Add(redLista);
		} // private void popuniTotale()
		#endregion

		#region private void Button5Click(object sender, System.EventArgs e)
		private void Button5Click(object sender, System.EventArgs e)
		{
			// Serializes the current list contents, not the underlying structs, into XML lines.
			// These are a declaration, a Koren root and four header tags: two mode-dependent texts
			// and the two period dates. Then comes one Red element per list line, with the ten
			// cell texts in fixed tags. Separator and total lines are exported as well, so the
			// report reproduces them as shown on screen.
			string koren = "<?xml version=\"1.0\"?>";
			string korenOtv = "<Koren>";
			string korenZat = "</Koren>";
			System.Collections.ArrayList xmlString = new System.Collections.ArrayList();
			xmlString.Add(koren);
			xmlString.Add(korenOtv);
			//
			string levaZag = "<";
			string desnaZag = ">";
			string kosaCrta = "/";
			System.Collections.ArrayList tagNazivZa = new System.Collections.ArrayList();
			System.Collections.ArrayList tagVrednost = new System.Collections.ArrayList();
			tagNazivZa.Add("VrstaTag");
			string vrednost = "premije date";
			// Mode 3 changes both header texts; any other mode uses the default texts.
			if (this.vrstaPremijaFakultativ == 3)
			{
				vrednost = "fakultativa datog";
			}
			tagVrednost.Add(vrednost);
			tagNazivZa.Add("Vrsta2Tag");
			vrednost = "prenete premije";
			if (this.vrstaPremijaFakultativ == 3)
			{
				vrednost = "prenetog fakultativa";
			}
			tagVrednost.Add(vrednost);
			tagNazivZa.Add("PeriodPocTag");
			string datumPoc = podaciDatum.datumPoc;
			tagVrednost.Add(datumPoc);
			tagNazivZa.Add("PeriodKrajTag");
			string datumKraj = podaciDatum.datumKraj;
			tagVrednost.Add(datumKraj);
			// Header values are inserted as they are, without passing through
			// Razno.iskejpujAmpersend.
			for (int i = 0; i < tagNazivZa.Count; i++)
			{
				string proc = levaZag;
				proc += tagNazivZa[i].ToString();
				proc += desnaZag;
				proc += tagVrednost[i].ToString();
				proc += levaZag;
				proc += kosaCrta;
				proc += tagNazivZa[i].ToString();
				proc += desnaZag;
				xmlString.Add(proc);
			}
			string redZatv = "Red";
			string brojZatv = "BrojTag";
			string datumZatv = "DatumTag";
			string tarZatv = "TarTag";
			string polisaZatv = "PolisaTag";
			string datumPocZatv = "DatumPocTag";
			string datumKrajZatv = "DatumKrajTag";
			string partnerZatv = "PartnerTag";
			string brutoZatv = "BrutoTag";
			string tehZatv = "TehnoTag";
			string rezijaZatv = "RezijaTag";
			// Cells are read by position 0 to 9, which matches the column order set in
			// InitializeComponent; each cell text passes through Razno.iskejpujAmpersend before
			// being placed between its tags.
			for (int i = 0; i < listView1.Items.Count; i++)
			{
				ListViewItem red = listView1.Items[i];
				string procZa = levaZag;
				procZa += redZatv;
				procZa += desnaZag;
				xmlString.Add(procZa);
				//
				// broj
				//
				procZa = levaZag;
				procZa += brojZatv;
				procZa += desnaZag;
				string procPom = Razno.iskejpujAmpersend(red.SubItems[0].Text);
				procZa += procPom;
				procZa += levaZag;
				procZa += kosaCrta;
				procZa += brojZatv;
				procZa += desnaZag;
				xmlString.Add(procZa);
				//
				// datum
				//
				procZa = levaZag;
				procZa += datumZatv;
				procZa += desnaZag;
				procPom = Razno.iskejpujAmpersend(red.SubItems[1].Text);
				procZa += procPom;
				procZa += levaZag;
				procZa += kosaCrta;
				procZa += datumZatv;
				procZa += desnaZag;
				xmlString.Add(procZa);
				//
				// tarifa
				//
				procZa = levaZag;
				procZa += tarZatv;
				procZa += desnaZag;
				procPom = Razno.iskejpujAmpersend(red.SubItems[2].Text);
				procZa += procPom;
				procZa += levaZag;
				procZa += kosaCrta;
				procZa += tarZatv;
				procZa += desnaZag;
				xmlString.Add(procZa);
				//
				// polisa
				//
				procZa = levaZag;
				procZa += polisaZatv;
				procZa += desnaZag;
				procPom = Razno.iskejpujAmpersend(red.SubItems[3].Text);
				procZa += procPom;
				procZa += levaZag;
				procZa += kosaCrta;
				procZa += polisaZatv;
				procZa += desnaZag;
				xmlString.Add(procZa);
				//
				// datumPoc
				//
				procZa = levaZag;
				procZa += datumPocZatv;
				procZa += desnaZag;
				procPom = Razno.iskejpujAmpersend(red.SubItems[4].Text);
				procZa += procPom;
				procZa += levaZag;
				procZa += kosaCrta;
				procZa += datumPocZatv;
				procZa += desnaZag;
				xmlString.Add(procZa);
				//
				// datumKraj
				//
				procZa = levaZag;
				procZa += datumKrajZatv;
				procZa += desnaZag;
				procPom = Razno.iskejpujAmpersend(red.SubItems[5].Text);
				procZa += procPom;
				procZa += levaZag;
				procZa += kosaCrta;
				procZa += datumKrajZatv;
				procZa += desnaZag;
				xmlString.Add(procZa);
				//
				// partner
				//
				procZa = levaZag;
				procZa += partnerZatv;
				procZa += desnaZag;
				procPom = Razno.iskejpujAmpersend(red.SubItems[6].Text);
				procZa += procPom;
				procZa += levaZag;
				procZa += kosaCrta;
				procZa += partnerZatv;
				procZa += desnaZag;
				xmlString.Add(procZa);
				//
				// bruto
				//
				procZa = levaZag;
				procZa += brutoZatv;
				procZa += desnaZag;
				procPom = Razno.iskejpujAmpersend(red.SubItems[7].Text);
				procZa += procPom;
				procZa += levaZag;
				procZa += kosaCrta;
				procZa += brutoZatv;
				procZa += desnaZag;
				xmlString.Add(procZa);
				//
				// tech
				//
				procZa = levaZag;
				procZa += tehZatv;
				procZa += desnaZag;
				procPom = Razno.iskejpujAmpersend(red.SubItems[8].Text);
				procZa += procPom;
				procZa += levaZag;
				procZa += kosaCrta;
				procZa += tehZatv;
				procZa += desnaZag;
				xmlString.Add(procZa);
				//
				// rezija
				//
				procZa = levaZag;
				procZa += rezijaZatv;
				procZa += desnaZag;
				procPom = Razno.iskejpujAmpersend(red.SubItems[9].Text);
				procZa += procPom;
				procZa += levaZag;
				procZa += kosaCrta;
				procZa += rezijaZatv;
				procZa += desnaZag;
				xmlString.Add(procZa);
				//
				procZa = levaZag;
				procZa += kosaCrta;
				procZa += redZatv;
				procZa += desnaZag;
				xmlString.Add(procZa);
			} // for (int i = 0; i < listView1.Items.Count; i++)
			//
			xmlString.Add(korenZat);
			//
			// xml se pravi, slede transform i prikaz
			//
			napraviPraviloTransform(ref xmlString);
		} // private void Button5Click(object sender, System.EventArgs e)
		#endregion

		#region private void napraviPraviloTransform(ref System.Collections.ArrayList podaci)
		private void napraviPraviloTransform(ref System.Collections.ArrayList podaci)
		{
			//
			// napravi fajl sa podacima
			//
			string imeFajlaPodaci = "praviloObracunPremijaDatiBorderoREO.xml";
			// Writes the XML lines to a fixed file in the application's print folder, deleting any
			// existing file first. It then hands that file and the XSLT template from the same
			// folder to transformisi. Because the name is fixed, each print overwrites the
			// previous data file.
			string adresaPodaci = Razno.folderAplikacije + Razno.folderStampaO + imeFajlaPodaci;
			if (System.IO.File.Exists(adresaPodaci))
			{
				System.IO.File.Delete(adresaPodaci);
			}
			// File.CreateText writes UTF-8, which XML readers assume when the declaration names no
			// encoding.
			System.IO.StreamWriter sw = System.IO.File.CreateText(adresaPodaci);
			for (int i = 0; i < podaci.Count; i++)
			{
				string podatak = podaci[i].ToString();
				sw.WriteLine(podatak);
			}
			sw.Flush();
			sw.Close();
			//
			// lociraj sablon i fajl za stampu
			//
			string imeFajlaPodaciSablon = "obracunPremijaDatiBorderoREO_XSLT.xml";
			string adresaSablon = Razno.folderAplikacije + Razno.folderStampaO + imeFajlaPodaciSablon;
			//
			// transformisi
			//
			transformisi(adresaPodaci, adresaSablon);
		} // private void napraviPraviloTransform
		#endregion

		#region private void transformisi(string adresaPodataka, string adresaSablona)
		private void transformisi(string adresaPodataka, string adresaSablona)
		{
			// create xsl transformer
			XslTransform xslt = new XslTransform();

			// load the xsl file into the transformer
			xslt.Load( adresaSablona );
			
			// Loads the template and the data file, then transforms into a mode-dependent output
			// file in the same folder and opens it. Loading happens before the try block, so an
			// error there does not turn into the notice below.
			XPathDocument xmlDoc = new XPathDocument(adresaPodataka);

			string imeFajlaOdrediste = "Obracunata premija data u REO.xml";
			if (this.vrstaPremijaFakultativ == 3)
			{
				imeFajlaOdrediste = "Obracunati fakultativi dati u REO.xml";
			}
			string adresaOdrediste = Razno.folderAplikacije + Razno.folderStampaO + imeFajlaOdrediste;
			try
			{
				// The old output file is deleted first. If deleting, writing, transforming or
				// opening throws, the user only sees the notice that the report is already
				// running.
				if (System.IO.File.Exists(adresaOdrediste) == true)
				{
					System.IO.File.Delete(adresaOdrediste);
				}
				System.Text.UTF8Encoding encoding = new System.Text.UTF8Encoding();
				XmlTextWriter tw = new XmlTextWriter(adresaOdrediste, encoding);
				tw.Formatting = Formatting.Indented;
				// WriteStartDocument(true) writes an XML declaration with standalone="yes" ahead
				// of the transform output.
				tw.WriteStartDocument(true);

				// perform the actual transform of the XML data (using the stylesheet)
				// and write the result to the file
				xslt.Transform(xmlDoc, null, tw, null);

				tw.Close();
				prikaziIzvestaj(adresaOdrediste);
			}
			catch
			{
				string poruka = "Izveštaj je već startovan.\r\n";
				poruka += "Nije moguće startovanje izveštaja.";
				Razno.ObavestenjeGenericko(poruka);
			}
		} // private void transformisi(string adresaPodataka, string adresaSablona)
		#endregion

		#region private void prikaziIzvestaj(string adresaIzvestaj)
		private void prikaziIzvestaj(string adresaIzvestaj)
		{
			// With UseShellExecute, the output file opens in whatever program the system
			// associates with its extension; the form does not wait for that program.
			Process proces = new Process();
			proces.StartInfo.FileName = adresaIzvestaj;
			proces.StartInfo.UseShellExecute = true;
			proces.Start();
		} // private void prikaziIzvestaj(string adresaIzvestaj)
		#endregion
		//
		// Windows Form Designer generated code
		#region protected override void Dispose( bool disposing )
		protected override void Dispose( bool disposing )
		{
			// Designer components are released only on an explicit Dispose, not from the
			// finalizer; the base form then frees its controls.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion
		//
		#region private void InitializeComponent()
		private void InitializeComponent()
		{
			this.listView1 = new System.Windows.Forms.ListView();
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
			this.label3 = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.dugmeNulaPredefPeriod = new System.Windows.Forms.RadioButton();
			this.checkBox2 = new System.Windows.Forms.CheckBox();
			this.radioButton7 = new System.Windows.Forms.RadioButton();
			this.radioButton6 = new System.Windows.Forms.RadioButton();
			this.radioButton5 = new System.Windows.Forms.RadioButton();
			this.radioButton4 = new System.Windows.Forms.RadioButton();
			this.radioButton3 = new System.Windows.Forms.RadioButton();
			this.radioButton2 = new System.Windows.Forms.RadioButton();
			this.radioButton1 = new System.Windows.Forms.RadioButton();
			this.button7 = new System.Windows.Forms.Button();
			this.button6 = new System.Windows.Forms.Button();
			this.textBox2 = new System.Windows.Forms.TextBox();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.button5 = new System.Windows.Forms.Button();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// listView1
			// 
			this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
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
			this.listView1.Location = new System.Drawing.Point(12, 216);
			this.listView1.MultiSelect = false;
			this.listView1.Name = "listView1";
			this.listView1.Size = new System.Drawing.Size(993, 458);
			this.listView1.TabIndex = 16;
			this.listView1.UseCompatibleStateImageBehavior = false;
			this.listView1.View = System.Windows.Forms.View.Details;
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
			this.columnHeader7.Width = 96;
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "Polisa";
			this.columnHeader4.Width = 100;
			// 
			// columnHeader5
			// 
			this.columnHeader5.Text = "počev od";
			this.columnHeader5.Width = 63;
			// 
			// columnHeader6
			// 
			this.columnHeader6.Text = "zaklj. sa";
			this.columnHeader6.Width = 63;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "Partner";
			this.columnHeader3.Width = 170;
			// 
			// columnHeader8
			// 
			this.columnHeader8.Text = "Bruto premija";
			this.columnHeader8.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeader8.Width = 105;
			// 
			// columnHeader9
			// 
			this.columnHeader9.Text = "Tehnički deo";
			this.columnHeader9.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeader9.Width = 105;
			// 
			// columnHeader10
			// 
			this.columnHeader10.Text = "Režijski deo";
			this.columnHeader10.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeader10.Width = 105;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(21, 9);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(90, 18);
			this.label3.TabIndex = 15;
			this.label3.Text = "Period borderoa";
			// 
			// panel1
			// 
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel1.Controls.Add(this.dugmeNulaPredefPeriod);
			this.panel1.Controls.Add(this.checkBox2);
			this.panel1.Controls.Add(this.radioButton7);
			this.panel1.Controls.Add(this.radioButton6);
			this.panel1.Controls.Add(this.radioButton5);
			this.panel1.Controls.Add(this.radioButton4);
			this.panel1.Controls.Add(this.radioButton3);
			this.panel1.Controls.Add(this.radioButton2);
			this.panel1.Controls.Add(this.radioButton1);
			this.panel1.Controls.Add(this.button7);
			this.panel1.Controls.Add(this.button6);
			this.panel1.Controls.Add(this.textBox2);
			this.panel1.Controls.Add(this.textBox1);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Location = new System.Drawing.Point(12, 15);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(470, 190);
			this.panel1.TabIndex = 14;
			// 
			// dugmeNulaPredefPeriod
			// 
			this.dugmeNulaPredefPeriod.Checked = true;
			this.dugmeNulaPredefPeriod.Location = new System.Drawing.Point(81, 115);
			this.dugmeNulaPredefPeriod.Name = "dugmeNulaPredefPeriod";
			this.dugmeNulaPredefPeriod.Size = new System.Drawing.Size(104, 24);
			this.dugmeNulaPredefPeriod.TabIndex = 45;
			this.dugmeNulaPredefPeriod.TabStop = true;
			this.dugmeNulaPredefPeriod.Text = "radioButton8";
			this.dugmeNulaPredefPeriod.UseVisualStyleBackColor = true;
			this.dugmeNulaPredefPeriod.Visible = false;
			this.dugmeNulaPredefPeriod.CheckedChanged += new System.EventHandler(this.DugmeNulaPredefPeriodCheckedChanged);
			// 
			// checkBox2
			// 
			this.checkBox2.Location = new System.Drawing.Point(197, 8);
			this.checkBox2.Name = "checkBox2";
			this.checkBox2.Size = new System.Drawing.Size(157, 24);
			this.checkBox2.TabIndex = 44;
			this.checkBox2.Text = "po predefinisanom periodu";
			this.checkBox2.UseVisualStyleBackColor = true;
			this.checkBox2.CheckedChanged += new System.EventHandler(this.CheckBox2CheckedChanged);
			// 
			// radioButton7
			// 
			this.radioButton7.Enabled = false;
			this.radioButton7.Location = new System.Drawing.Point(197, 161);
			this.radioButton7.Name = "radioButton7";
			this.radioButton7.Size = new System.Drawing.Size(215, 19);
			this.radioButton7.TabIndex = 43;
			this.radioButton7.Text = "čitava tekuća godina (01.01 do 31.12)";
			this.radioButton7.UseVisualStyleBackColor = true;
			this.radioButton7.CheckedChanged += new System.EventHandler(this.RadioButton7CheckedChanged);
			// 
			// radioButton6
			// 
			this.radioButton6.Enabled = false;
			this.radioButton6.Location = new System.Drawing.Point(197, 139);
			this.radioButton6.Name = "radioButton6";
			this.radioButton6.Size = new System.Drawing.Size(259, 19);
			this.radioButton6.TabIndex = 42;
			this.radioButton6.Text = "druga polovina tekuće godine (01.07 do 31.12)";
			this.radioButton6.UseVisualStyleBackColor = true;
			this.radioButton6.CheckedChanged += new System.EventHandler(this.RadioButton6CheckedChanged);
			// 
			// radioButton5
			// 
			this.radioButton5.Enabled = false;
			this.radioButton5.Location = new System.Drawing.Point(197, 118);
			this.radioButton5.Name = "radioButton5";
			this.radioButton5.Size = new System.Drawing.Size(250, 19);
			this.radioButton5.TabIndex = 41;
			this.radioButton5.Text = "prva polovina tekuće godine (01.01 do 30.06)";
			this.radioButton5.UseVisualStyleBackColor = true;
			this.radioButton5.CheckedChanged += new System.EventHandler(this.RadioButton5CheckedChanged);
			// 
			// radioButton4
			// 
			this.radioButton4.Enabled = false;
			this.radioButton4.Location = new System.Drawing.Point(197, 97);
			this.radioButton4.Name = "radioButton4";
			this.radioButton4.Size = new System.Drawing.Size(251, 19);
			this.radioButton4.TabIndex = 40;
			this.radioButton4.Text = "četvrti kvartal tekuće godine (01.10 do 31.12)";
			this.radioButton4.UseVisualStyleBackColor = true;
			this.radioButton4.CheckedChanged += new System.EventHandler(this.RadioButton4CheckedChanged);
			// 
			// radioButton3
			// 
			this.radioButton3.Enabled = false;
			this.radioButton3.Location = new System.Drawing.Point(197, 77);
			this.radioButton3.Name = "radioButton3";
			this.radioButton3.Size = new System.Drawing.Size(242, 19);
			this.radioButton3.TabIndex = 39;
			this.radioButton3.Text = "treći kvartal tekuće godine (01.07 do 30.09)";
			this.radioButton3.UseVisualStyleBackColor = true;
			this.radioButton3.CheckedChanged += new System.EventHandler(this.RadioButton3CheckedChanged);
			// 
			// radioButton2
			// 
			this.radioButton2.Enabled = false;
			this.radioButton2.Location = new System.Drawing.Point(197, 56);
			this.radioButton2.Name = "radioButton2";
			this.radioButton2.Size = new System.Drawing.Size(243, 19);
			this.radioButton2.TabIndex = 38;
			this.radioButton2.Text = "drugi kvartal tekuće godine (01.04 do 30.06)";
			this.radioButton2.UseVisualStyleBackColor = true;
			this.radioButton2.CheckedChanged += new System.EventHandler(this.RadioButton2CheckedChanged);
			// 
			// radioButton1
			// 
			this.radioButton1.Enabled = false;
			this.radioButton1.Location = new System.Drawing.Point(197, 34);
			this.radioButton1.Name = "radioButton1";
			this.radioButton1.Size = new System.Drawing.Size(238, 19);
			this.radioButton1.TabIndex = 37;
			this.radioButton1.Text = "prvi kvartal tekuće godine (01.01 do 31.03)";
			this.radioButton1.UseVisualStyleBackColor = true;
			this.radioButton1.CheckedChanged += new System.EventHandler(this.RadioButton1CheckedChanged);
			// 
			// button7
			// 
			this.button7.Location = new System.Drawing.Point(169, 56);
			this.button7.Name = "button7";
			this.button7.Size = new System.Drawing.Size(25, 22);
			this.button7.TabIndex = 36;
			this.button7.Text = "...";
			this.button7.UseVisualStyleBackColor = true;
			this.button7.Click += new System.EventHandler(this.Button7Click);
			// 
			// button6
			// 
			this.button6.Location = new System.Drawing.Point(169, 34);
			this.button6.Name = "button6";
			this.button6.Size = new System.Drawing.Size(25, 22);
			this.button6.TabIndex = 35;
			this.button6.Text = "...";
			this.button6.UseVisualStyleBackColor = true;
			this.button6.Click += new System.EventHandler(this.Button6Click);
			// 
			// textBox2
			// 
			this.textBox2.BackColor = System.Drawing.Color.White;
			this.textBox2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBox2.Location = new System.Drawing.Point(81, 57);
			this.textBox2.Name = "textBox2";
			this.textBox2.ReadOnly = true;
			this.textBox2.Size = new System.Drawing.Size(88, 20);
			this.textBox2.TabIndex = 34;
			// 
			// textBox1
			// 
			this.textBox1.BackColor = System.Drawing.Color.White;
			this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBox1.Location = new System.Drawing.Point(81, 35);
			this.textBox1.Name = "textBox1";
			this.textBox1.ReadOnly = true;
			this.textBox1.Size = new System.Drawing.Size(88, 20);
			this.textBox1.TabIndex = 33;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(13, 55);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(70, 18);
			this.label2.TabIndex = 32;
			this.label2.Text = "zaključno sa:";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(24, 38);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(55, 18);
			this.label1.TabIndex = 31;
			this.label1.Text = "počev od:";
			// 
			// button5
			// 
			this.button5.Location = new System.Drawing.Point(10, 675);
			this.button5.Name = "button5";
			this.button5.Size = new System.Drawing.Size(150, 23);
			this.button5.TabIndex = 13;
			this.button5.Text = "Štampaj...";
			this.button5.UseVisualStyleBackColor = true;
			this.button5.Click += new System.EventHandler(this.Button5Click);
			// 
			// frmObracunPremijeDateREO
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1016, 708);
			this.Controls.Add(this.listView1);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.button5);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = global::Osiguranje.Properties.Resources.dalnelor;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmObracunPremijeDateREO";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Obračun premije date u REO";
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion
	} // public class frmObracunPremijeDateREO
	#endregion
} // namespace Osiguranje
