/*
 * Shared static helpers for a Windows Forms insurance and bookkeeping client. The static
 * constructor fills fixed ids, separators, folder segments and instalment labels, which the other
 * methods read. The helpers show standard message boxes, convert dates and money between display
 * text and query text, and build the next automatic number for documents, policies, cashboxes,
 * cash orders, ledger orders and policy annexes. Each number generator reads the active fiscal
 * year suffix and a prefix from the database, collects existing numbers, parses out the highest
 * counter with the same prefix and suffix, and adds one. The remaining helpers split a posting
 * amount across cost centres by stored shares and compute instalments.
 */
using System;
using System.Windows.Forms;

namespace Osiguranje
{
	/// <summary>
	/// Holds only static members, so all settings are process-wide and every caller shares one
	/// copy.
	/// </summary>
	public class Razno
	{
		/// <summary>
		/// Selects between two program variants; the constructor sets 1 and the meaning of the
		/// values is in its comment.
		/// </summary>
		public static int vrstaAplikacije;
		/// <summary>
		/// Day and month of the fiscal year's start, with no year, in dd.MM. form.
		/// </summary>
		public static string pocFiskGodPodr;
		/// <summary>
		/// Day-and-month end of the fiscal year; this and the next field hold the same text after
		/// the constructor runs.
		/// </summary>
		public static string krajFiskGodPodrNP;
		public static string krajFiskGodPodrP;
		/// <summary>
		/// Starts empty; the folder segments below begin with a backslash.
		/// </summary>
		public static string folderAplikacije;
		/// <summary>
		/// Relative folder segment with leading and trailing backslashes.
		/// </summary>
		public static string folderStampa;
		/// <summary>
		/// Unlike the other folder segments, this one has no trailing backslash.
		/// </summary>
		public static string folderTemp;
		public static string folderStampaO;
		public static string folderStampa1;
		/// <summary>
		/// Display name paired with idDinar.
		/// </summary>
		public static string nazivDinar;
		public static int idDinar;
		/// <summary>
		/// Display labels for the two cash-order kinds, paired with idBlagNalogIsplata and
		/// idBlagNalogNaplata.
		/// </summary>
		public static string blagNalogIsplata;
		public static string blagNalogNaplata;
		public static int idBlagNalogIsplata;
		public static int idBlagNalogNaplata;
		public static int idDnevnikBlagajne;
		public static int idIzvod;
		public static int idFakturaIzlazna;
		public static int idObrNaknStete;
		public static int idObrProvBroker;
		public static int idObrPasPremSaosig;
		public static int idObrPasPremReosig;
		public static int idObrUcSaosigNaknStete;
		public static int idObrUcReosigNaknStete;
		public static int idObrPlateGarant;
		public static int idIzvodStavkaPravilo;
		public static int idObrPlataStavkaPravilo;
		public static int idObrPrenPremije;
		/// <summary>
		/// Document type ids listed together for automatic orders; the constructor fills this with
		/// seven ids.
		/// </summary>
		public static int[] idVrsteDokAutoNalozi;
		public static int idPocStanjeVrstaNordevel;
		public static int idPocStanjeVrstaGarant;
		public static int idPocStanjeVrsta;
		/// <summary>
		/// Written between the prefix and the counter in document, cashbox and order numbers, and
		/// searched for again when those numbers are parsed.
		/// </summary>
		public static string veznikAutoBroj;
		/// <summary>
		/// Connector used only in policy numbers, so policy numbers carry a space where other
		/// numbers carry a dash.
		/// </summary>
		public static string veznikAutoBrojZalvoza;
		/// <summary>
		/// Separates the counter from the two-digit fiscal year suffix in every generated number.
		/// </summary>
		public static string razdAutoBroj;
		/// <summary>
		/// Appended to the document-type prefix by nadjiBrojNalog, so order numbers never share a
		/// prefix with the plain document numbers of the same type.
		/// </summary>
		public static string dodatakPrefiksNalog;
		/// <summary>
		/// Starts empty; nadjiBrojBlagNalog compares it with kupacGarant to decide whether cashbox
		/// ids become letters.
		/// </summary>
		public static string kupac;
		public static string kupacNordevel;
		public static string kupacGarant;
		public static string kupacLorrotor;
		public static int idFaktUlazAvansNordevel;
		public static int idFaktUlazNordevel;
		public static int idFaktIzlazAvansNordevel;
		public static int idFaktIzlazNordevel;
		public static int idFaktIzlazAutoKasko;
		public static int idFaktIzlazJadran;
		public static int idNalogZatvaranjeNordevel;
		/// <summary>
		/// Numeric limits kept with the customer-specific settings.
		/// </summary>
		public static int maxBrojSANordevel;
		public static int maxBrojSAGarant;
		public static int idIspravkeNordevel;
		public static string nazivIspravkeNordevel;

		/* Valuta */
		public static int idValutaDinNordevel;
		public static int idValutaEvroGarant;
		public static int idValutaEvroNordevel;
		/// <summary>
		/// Partner names kept as customer-specific exceptions.
		/// </summary>
		public static string partnerIzuzetekNordevel;
		public static string partnerIzuzetekNordevelDrugi;
		/// <summary>
		/// Digit and letter tables; abeceda turns a cashbox's position into a letter, so position 0
		/// gives "A" and position 25 gives "Z".
		/// </summary>
		public static string[] cifreStr;
		public static string[] abeceda;

		/* Saosiguranje progr */
		public static int idBorderoSAOPremije;
		public static int idBorderoSAOStete;
		public static int idObrNaknadaStete;
		public static int idBorderoREOPremije;
		public static int idBorderoREOStete;
		public static int idBorderoREOFakultativi;
		public static int idMMS;

		/* Prijem premijskih obracuna */
		public static int idPrimljeniBorderoSAOPremije;

		/* Osiguranje sifarnici */
		public static int idOsiguranjeVrstaTransport;
		public static int idGradKorenDomaci;

		/* Interval otplate polise */
		public static string intervNemaIntervPolisaStr;
		public static int intervNemaIntervPolisaBroj;
		public static string intervJedanMesecPolisaStr;
		public static int intervJedanMesecPolisaBroj;
		public static string intervKvartalPolisaStr;
		public static int intervKvartalPolisaBroj;
		public static string intervPolaGodPolisaStr;
		public static int intervPolaGodPolisaBroj;
		public static string intervGodinaPolisaStr;
		public static int intervGodinaPolisaBroj;
		
		/// <summary>
		/// Runs once, before the first access to any member, so every field below has its value
		/// before any helper reads it.
		/// </summary>
		static Razno()
		{
			vrstaAplikacije = 1; /* 1 - man program ; 2 - ars5 program */

			/* STAMPA */
			pocFiskGodPodr = "01.01.";
			krajFiskGodPodrNP = "31.12.";
			krajFiskGodPodrP = "31.12.";
			folderAplikacije = "";
			folderStampa = @"\stampa\";
			folderTemp = @"\temp";
			folderStampaO = @"\izvestaji\";
			folderStampa1 = @"\sabloni\";
			idDinar = 1;
			nazivDinar = "Dinar (Din)";
			blagNalogIsplata = "Nalog blagajni - isplata";
			blagNalogNaplata = "Nalog blagajni - naplata";
			idBlagNalogIsplata = 1;
			idBlagNalogNaplata = 2;

			/* BLAGAJNA */
			idDnevnikBlagajne = 19;

			/* FAKTURE */
			idIzvod = 4;

			/* FAKTURA IZLAZNA */
			idFakturaIzlazna = 2;

			/* MAN BROKERI I ZASTUPNICI */
			idObrNaknStete = 13;
			idObrProvBroker = 25;
			idObrPasPremSaosig = 26;
			idObrPasPremReosig = 27;
			idObrUcSaosigNaknStete = 28;
			idObrUcReosigNaknStete = 29;

			/* GARANT */
			idObrPlateGarant = 10;

			/* DOK PRAVILA BILANSNA SEMA I STAVKE */
			idIzvodStavkaPravilo = 1 ;
			idObrPlataStavkaPravilo = 2;

			/* NORDEVEL OSIGURANJE */
			/* Prenosne premije */
			idObrPrenPremije = 15;
			/* AUTO NALOG */
			idVrsteDokAutoNalozi = new int[]{2,13,25,26,27,28,29};
			/* Pocetno stanje */
			idPocStanjeVrstaNordevel = 20;
			/* Pocetno stanje */
			idPocStanjeVrstaGarant = 8;
			/* Pocetno stanje */
			idPocStanjeVrsta = 0;
			/* Slozen auto broj */
			veznikAutoBroj = "-";
			veznikAutoBrojZalvoza = " ";
			razdAutoBroj = "/";
			/* Prefiks dodatak nalog */
			dodatakPrefiksNalog = "-NK";
			/* KUPAC */
			kupac = "";
			kupacNordevel = "Nordevel";
			kupacGarant = "Osiguranje";
			kupacLorrotor = "Lorrotor";
			/* Avansni racun */
			idFaktUlazAvansNordevel = 60;
			idFaktUlazNordevel = 1;
			/* Jasni racun */
			idFaktIzlazAvansNordevel = 33;
			idFaktIzlazNordevel = 2;
			/* Izlazne fakture za polise */
			idFaktIzlazAutoKasko = 256;
			idFaktIzlazJadran = 2;
			/* Nalog zatvaranja oku */
			idNalogZatvaranjeNordevel = 100;
			/* Nordevel specificnosti */
			maxBrojSANordevel = 1;
			maxBrojSAGarant = 2;
			idIspravkeNordevel = 70;
			nazivIspravkeNordevel = "Ispravke";

			/* Valuta */
			idValutaDinNordevel = 1; /* Dinar */
			idValutaEvroGarant = 2; /* Evro */
			idValutaEvroNordevel = 3; /* Evro */

			/* Partner izuzetak */
			partnerIzuzetekNordevel = "Vesna - gorivo";
			partnerIzuzetekNordevelDrugi = "BLAGAJNA NORDEVEL";

			/* Konverzija broja u uvac (ceo deo sa tackama) */
			cifreStr = new string[]{"0","1","2","3","4","5","6","7","8","9"};
			abeceda = new string[]{"A","B","C","D","E","F","G","H","I","J","K","L","M","N","O","P","Q","R","S","T","U","V","W","X","Y","Z"};

			/* Ars program za ovo ministarstvo saosiguranje */
			/* Bordero - Primljene premije od ino saosigurivaca */
			idBorderoSAOPremije = 200;
			/* Bordero - Prenete odštete sa ak */
			idBorderoSAOStete = 210;
			/* Obračun naknada šteta */
			idObrNaknadaStete = 211;
			/* Prenete premije reosigururanj */
			idBorderoREOPremije = 220;
			/* Bordero reosiguranje štete */
			idBorderoREOStete = 221;
			/* Bordero reosiguranje fakutativi */
			idBorderoREOFakultativi = 222;
			/* Bordero MMS */
			idMMS = 223;

			/* Prijem premijskih obracuna */
			idPrimljeniBorderoSAOPremije = 250;

			/* OSIGURANJE SIFARNICI */
			/* Obicna robe i roba zbog kicme tipa brodovi - za ovo ministarstvo je obicna roba */
			idOsiguranjeVrstaTransport = 1;
			idGradKorenDomaci = 1;

			/* OSIGURANJE OTPLATA */
			intervNemaIntervPolisaStr = "";
			intervNemaIntervPolisaBroj = 0;
			intervJedanMesecPolisaStr = "1 mesec";
			intervJedanMesecPolisaBroj = 1;
			intervKvartalPolisaStr = "3 meseca (kvartal)";
			intervKvartalPolisaBroj = 2;
			intervPolaGodPolisaStr = "6 meseci (pola godine)";
			intervPolaGodPolisaBroj = 3;
			intervGodinaPolisaStr = "12 meseci (godinu dana)";
			intervGodinaPolisaBroj = 4;
		}

		/* Poruke */
		public static void ObavestenjePukoServer()
		{
			// Builds the server connection message with CR-LF line breaks and shows it modally
			// with no icon.
			string poruka = "G R E Š K A\r\n";
			poruka += "Nije moguće uspostaviti vezu sa serverom !!!\r\n";
			poruka += "Pozovite administratora sistema.";

			MessageBox.Show(poruka, "Greška");
		}

		/// <summary>
		/// Shows a fixed error text for an unexpected failure; it takes no arguments and returns
		/// nothing.
		/// </summary>
		public static void NeocekivanaGreska()
		{
			string poruka = "G R E Š K A\r\n";
			poruka += "Neočekivana greška !!!\r\n";
			poruka += "Pozovite administratora sistema.";

			MessageBox.Show(poruka, "Greška");
		}

		/// <summary>
		/// Builds the duplicate-entry message: element 0 names what already exists and every later
		/// element goes on its own line, separated by commas and ended with a period. For
		/// {"šifra","A1","B2"} the text reads "Već postoji šifra", then "A1,", then "B2.". With one
		/// element no list appears. izmena picks the edit wording over the insert wording. The
		/// array is read only, despite ref.
		/// </summary>
		public static void PovredaSaglasnosti(ref Array parametri, bool izmena)
		{
			string opis = "G R E Š K A\r\n";
			opis += "Već postoji ";
			opis += parametri.GetValue(0).ToString() + "\r\n";
			for(int i = 1; i < parametri.Length; i++)
			{
				opis += parametri.GetValue(i).ToString();
				if(i < parametri.Length - 1)
				{
					opis += ",";
				}
				else
				{
					opis += ".";
				}
				opis += "\r\n";
			}
			if(izmena)
			{
				opis += "Nemoguća izmena u bazi !!!";
			}
			else
			{
				opis += "Nemoguć unos u bazu !!!";
			}

			MessageBox.Show(opis, "Greška");
		}

		/// <summary>
		/// Shows the fixed message for a record that is in use and cannot be deleted.
		/// </summary>
		public static void NemoguceBrisanje()
		{
			string poruka = "G R E Š K A\r\n";
			poruka += "Podatak je u upotrebi.\r\n";
			poruka += "Nemoguće brisanje.";

			MessageBox.Show(poruka, "Greška");
		}

		/// <summary>
		/// Confirmation for removing predmet with OK and Cancel buttons; the caller checks the
		/// returned DialogResult. komentar must not be null; an empty komentar leaves out the extra
		/// paragraph.
		/// </summary>
		public static DialogResult PitalicaDaNe(string predmet, string komentar)
		{
			string poruka = "U P O Z O R E NJ E\r\n";
			if (komentar.Length > 0)
			{
				poruka += "\r\n"+komentar +"\r\n";
			}
			poruka += "\r\nŽelite li zaista da uklonite\r\n";
			poruka += predmet+"?";

			return MessageBox.Show(poruka, "Upozorenje", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
		}

		/// <summary>
		/// Same text as PitalicaDaNe, but with Yes and No buttons, so callers must compare with
		/// DialogResult.Yes rather than OK.
		/// </summary>
		public static DialogResult OdlukaDaNe ( string predmet,
			string komentar )
		{
			string poruka = "U P O Z O R E NJ E\r\n";
			if ( komentar.Length > 0 )
			{
				poruka += "\r\n"+komentar+"\r\n";
			}
			poruka += "\r\nŽelite li zaista da uklonite\r\n";
			poruka += predmet+"?";

			return MessageBox.Show(poruka, "Upozorenje", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
		}

		/// <summary>
		/// Appends a question mark to the caller's text, so opis should be phrased as a question
		/// without one.
		/// </summary>
		public static DialogResult OdlukaDaNeGenericka ( string opis )
		{
			string poruka = "U P O Z O R E NJ E\r\n\r\n";
			poruka += opis;
			poruka += "?";

			return MessageBox.Show(poruka, "Upozorenje", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
		}

		/// <summary>
		/// Error box with the Hand icon and a blank line after the header.
		/// </summary>
		public static void GreskaGenericka ( string opis )
		{
			string poruka = "G R E Š K A\r\n\r\n";
			poruka += opis;

			MessageBox.Show(poruka, "Greška", MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}

		/// <summary>
		/// Information box with the Asterisk icon.
		/// </summary>
		public static void ObavestenjeGenericko ( string opis )
		{
			string poruka = "O B A V E Š T E NJ E\r\n\r\n";
			poruka += opis;

			MessageBox.Show(poruka, "Obaveštenje", MessageBoxButtons.OK,
				MessageBoxIcon.Asterisk);
		}

		/// <summary>
		/// Shown with the same Asterisk icon as the information box; only the title and header
		/// differ.
		/// </summary>
		public static void UpozorenjeGenericko ( string opis )
		{
			string poruka = "U P O Z O R E NJ E\r\n\r\n";
			poruka += opis;

			MessageBox.Show(poruka, "Upozorenje", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}

		/* ListView */
		public static int NadjiOznacenuStavkuLV(ref ListView lista)
		{
			// Scans from the top and returns the index of the first selected item; -1 means
			// nothing is selected, or the list is empty.
			int idPodatak = -1;
			ListViewItem stavka;
			for(int i = 0; i < lista.Items.Count; i++)
			{
				stavka = lista.Items[i];
				if(stavka.Selected)
				{
					idPodatak = i;
					break;
				}
			}

			return idPodatak;
		}

		/* Datumi */
		public static string KonvertujDatumZaBazu(DateTime datum)
		{
			// Produces year/month/day with no zero padding, so day 5 of month 3 gives "yyyy/3/5".
			string dan = datum.Day.ToString();
			string mesec = datum.Month.ToString();
			string godina = datum.Year.ToString();

			string konvDatum = godina+"/"+mesec+"/"+dan;

			return konvDatum;
		}

		/// <summary>
		/// Expects text with at least two dots in day.month.year order and swaps the parts into
		/// year/month/day, keeping their padding. Everything after the second dot, including any
		/// time text, becomes the year part. Without two dots, IndexOf returns -1 and Substring
		/// throws.
		/// </summary>
		public static string KonvertujDatumStrZaBazu(string datum)
		{
			string temp = datum;
			int tacka = temp.IndexOf(".");
			string dan = temp.Substring(0, tacka);
			temp = temp.Substring(tacka+1);
			tacka = temp.IndexOf(".");
			string mesec = temp.Substring(0, tacka);
			string godina = temp.Substring(tacka+1);

			string konvDatum = godina+"/"+mesec+"/"+dan;

			return konvDatum;
		}

		/// <summary>
		/// Formats a DateTime as dd.MM.yyyy with leading zeros, so day 5 of month 3 gives "05.03."
		/// plus the year.
		/// </summary>
		public static string KonvertujDatumKlotUstring(System.DateTime datum)
		{
			string datumKlot = "";

			string dan = datum.Day.ToString();
			string mesec = datum.Month.ToString();
			string godina = datum.Year.ToString();

			if(dan.Length < 2)
			{
				dan = dan.Insert(0, "0");
			}

			if(mesec.Length < 2)
			{
				mesec = mesec.Insert(0, "0");
			}

			// Only a one-digit year is padded, to two digits; four-digit years pass through
			// unchanged.
			if(godina.Length < 2)
			{
				godina = godina.Insert(0, "0");
			}

			datumKlot = dan+"."+mesec+"."+godina;

			return datumKlot;

		}
	
		/// <summary>
		/// Takes the day and month from dot-separated text and pads each to two digits, so
		/// "5.3.yyyy" gives "05.03.". Both dots must be present.
		/// </summary>
		public static string NadjiDanMesec(string datum)
		{
			string temp = datum;
			string tacka = ".";
			int tackaPoz = temp.IndexOf(tacka);
			string danStr = temp.Substring(0, tackaPoz);
			while(danStr.Length < 2)
			{
				danStr = danStr.Insert(0, "0");
			}
			temp = temp.Remove(0, tackaPoz+1);
			tackaPoz = temp.IndexOf(tacka);
			string mesecStr = temp.Substring(0, tackaPoz);
			while(mesecStr.Length < 2)
			{
				mesecStr = mesecStr.Insert(0, "0");
			}

			string danMesec = danStr+tacka+mesecStr+tacka;

			return danMesec;
		}

		/// <summary>
		/// Drops everything up to and including the second dot. When more than four characters
		/// remain, as in "yyyy hh:mm:ss", the text is cut at the first space, leaving only the
		/// year.
		/// </summary>
		public static string NadjiGodinu(string datum)
		{
			string temp = datum;
			string tacka = ".";
			string blank = " ";
			int tackaPoz = temp.IndexOf(tacka);
			temp = temp.Remove(0, tackaPoz+1);
			tackaPoz = temp.IndexOf(tacka);
			temp = temp.Remove(0, tackaPoz+1);
			if(temp.Length > 4)
			{
				int blankPoz = temp.IndexOf(blank);
				temp = temp.Substring(0, blankPoz);
			}

			return temp;
		}

		/// <summary>
		/// Returns the text between the first and second dots, unpadded, so "05.3.yyyy" gives "3".
		/// </summary>
		public static string NadjiMesec(string datum)
		{
			string temp = datum;
			string tacka = ".";
			int tackaPoz = temp.IndexOf(tacka);
			temp = temp.Remove(0, tackaPoz+1);
			tackaPoz = temp.IndexOf(tacka);
			temp = temp.Substring(0, tackaPoz);

			return temp;
		}

		/// <summary>
		/// Builds a lowercase month name followed by the year, such as "mart " plus the year for
		/// month 3. A month outside 1 to 12 adds no name and returns the year alone.
		/// </summary>
		public static string prevediMesecGodinu(int mesec, int godina)
		{
			string opis = "";
			switch(mesec)
			{
				case 1:
					opis += "januar ";
					break;
				case 2:
					opis += "februar ";
					break;
				case 3:
					opis += "mart ";
					break;
				case 4:
					opis += "april ";
					break;
				case 5:
					opis += "maj ";
					break;
				case 6:
					opis += "jun ";
					break;
				case 7:
					opis += "jul ";
					break;
				case 8:
					opis += "avgust ";
					break;
				case 9:
					opis += "septembar ";
					break;
				case 10:
					opis += "oktobar ";
					break;
				case 11:
					opis += "novembar ";
					break;
				case 12:
					opis += "decembar ";
					break;
			}
			
			opis += godina.ToString();

			return opis;
		}
	
		/* Treeview */
		public static int NadjiOznacenoTV(out bool nadjeno, ref TreeNode cvor, ref System.Collections.ArrayList cvorovi)
		{
			// Walks the list until it meets the same node, then returns that node's index and sets
			// nadjeno. If the node is absent, it returns -1 and nadjeno stays false.
			int idOznaka = -1;
			nadjeno = false;

			foreach(TreeNode cvor1 in cvorovi)
			{
				if(cvor1 == cvor)
				{
					idOznaka = cvorovi.IndexOf(cvor);
					nadjeno = true;
					break;
				}
			}

			return idOznaka;
		}

		/// <summary>
		/// Accepts both boolean text and numeric text from a data source: "true"/"false" in any
		/// letter case map to 1/0, "1" maps to 1, and every other string, including "2" and "",
		/// maps to 0. A null argument throws at ToLower.
		/// </summary>
		public static int KonvertujDamirovuBudzu(string strAliBool)
		{
			string str = strAliBool.ToLower();
			if((string.Compare(str, "true") == 0) || (string.Compare(str, "false") == 0))
			{
				if(string.Compare(str, "true") == 0)
				{
					return 1;
				}
				else
				{
					return 0;
				}
			}
			else
			{
				if(string.Compare(str, "1") == 0)
				{
					return 1;
				}
				else
				{
					return 0;
				}
			}
		}

		/* Provere datuma */
		public static bool proveraDatuma(System.DateTime pocetak, System.DateTime kraj)
		{
			// Compares only the date parts, so a start later in the day than an end on the same
			// date still passes. On failure it shows the error itself, so callers only need to
			// react to false.
			if(pocetak.Date > kraj.Date)
			{
				string opis = "";
				opis += "Početak ne može biti\r\n";
				opis += "pre kraja.";

				GreskaGenericka(opis);

				return false;
			}

			return true;
		}

		/// <summary>
		/// Reformats a money TextBox as the user types. The text is stripped to digits and dots,
		/// extra dots are dropped, the value is rounded to two decimals and then shown with dot
		/// thousands separators and a comma before the decimals. If the text is empty, the method
		/// returns and nothing is changed. The field is written only when the text differs, and the
		/// caret is moved to keep the cursor near where the user was typing.
		/// </summary>
		public static void namestiNovacPrikaz(ref TextBox polje, ref Array blokeriPolja, int rBrPolja, int polozajKaret, int maxDuzCeoDeo)
		{
			string trenutnoStanje = polje.Text;
			if(trenutnoStanje.Length == 0)
			{
				return;
			}

			// Commas become dots and every other non-digit, including a minus sign, is removed, so
			// the field cannot hold a negative value.
			trenutnoStanje = izbaciNeBrojeve(trenutnoStanje);
			trenutnoStanje = izbaciVisestrukeTacke(trenutnoStanje);

			string lokDecSep = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
			// The internal dot is switched to the culture's separator so that double.Parse below
			// reads the decimals correctly in comma cultures.
			trenutnoStanje = usaglasiDecSep(trenutnoStanje, lokDecSep);

			/* Sknupnjavanje vrednosti ceonog dela */
			int tackaPosMain = trenutnoStanje.IndexOf(lokDecSep);
			// If the integer part is longer than maxDuzCeoDeo, leading digits are cut: with a
			// limit of 3, "12345.6" becomes "345.6". Text with no separator gives -1 here and is
			// not cut.
			if(tackaPosMain > maxDuzCeoDeo)
			{
				int kolikoOdBrisati = tackaPosMain - maxDuzCeoDeo;
				trenutnoStanje = trenutnoStanje.Substring(kolikoOdBrisati);
			}

			try
			{
				double tempDoub = double.Parse(trenutnoStanje);
				// Math.Round uses banker's rounding, so a value exactly halfway, such as 2.125,
				// rounds to the even neighbour.
				tempDoub = System.Math.Round(tempDoub, 2);
				trenutnoStanje = tempDoub.ToString();
			}
			catch
			{
				// Text that cannot be parsed, such as a lone dot, is shown as zero.
				trenutnoStanje = "0.0";
			}

			trenutnoStanje = staviInterniDecSeparator(trenutnoStanje, lokDecSep);
			trenutnoStanje = konvertujBrojUnovac(trenutnoStanje);

			if(string.Compare(polje.Text, trenutnoStanje) != 0)
			{
				int novaPoz = polozajKaret;
				// A longer result, usually from a new thousands dot, moves the caret one place
				// right so that it stays after the digit just typed.
				if(trenutnoStanje.Length > polje.Text.Length)
				{
					novaPoz = polozajKaret + 1;
				}

				int zarezMain = trenutnoStanje.IndexOf(",");
				// A comma at index 1 means a single integer digit such as "5,00"; the caret goes
				// right after that digit.
				if(zarezMain == 1)
				{
					novaPoz = 1;
				}

				bool diktator = true;
				// The array slot at rBrPolja is set to true before Text is assigned, because that
				// assignment raises the box's change event again. This method never resets the
				// slot to false.
				blokeriPolja.SetValue(diktator, rBrPolja);
				polje.Text = trenutnoStanje;
				polje.SelectionStart = novaPoz;
			}
		}

		/// <summary>
		/// Replaces only the first dot with the given separator; callers run izbaciVisestrukeTacke
		/// first so at most one dot remains.
		/// </summary>
		private static string usaglasiDecSep(string sirovo, string decSeparator)
		{
			string konacno = sirovo;

			int tackaPos = konacno.IndexOf(".");
			if(tackaPos >= 0)
			{
				konacno = konacno.Remove(tackaPos, 1);
				konacno = konacno.Insert(tackaPos, decSeparator);
			}

			return konacno;
		}

		/// <summary>
		/// Reverse of usaglasiDecSep: the first culture separator becomes a dot, which is the form
		/// konvertujBrojUnovac expects.
		/// </summary>
		private static string staviInterniDecSeparator(string sirovo, string decSeparator)
		{
			string konacno = sirovo;

			int decSeparatorPos = konacno.IndexOf(decSeparator);
			if(decSeparatorPos >= 0)
			{
				konacno = konacno.Remove(decSeparatorPos, 1);
				konacno = konacno.Insert(decSeparatorPos, ".");
			}

			return konacno;
		}

		/// <summary>
		/// Walks from the end so that a removal never shifts characters that are still unvisited.
		/// Dots stay, commas become dots and all other non-digits are removed, so "-1,2a" becomes
		/// "1.2".
		/// </summary>
		private static string izbaciNeBrojeve(string sirovo)
		{
			string konacno = sirovo;

			int len = konacno.Length - 1;
			for(int i = len; i >= 0; i--)
			{
				string znak = konacno.Substring(i, 1);
				if((string.Compare(znak, ".") == 0))
				{
				}
				else if((string.Compare(znak, ",") == 0))
				{
					/* Normalizacija - da string bude u # normed formi # */
					konacno = konacno.Remove(i, 1);
					konacno = konacno.Insert(i, ".");
				}
				else
				{
					bool cif = false;
					for(int j = 0; j <= 9; j++)
					{
						if(string.Compare(znak, j.ToString()) == 0)
						{
							cif = true;
							break;
						}
					}

					if(!cif)
					{
						konacno = konacno.Remove(i, 1);
					}
				}
			}

			return konacno;
		}

		/// <summary>
		/// Keeps only the last dot and removes the earlier ones: "1.2.3" becomes "12.3". Each pass
		/// moves the tail from the last remaining dot into temp, cutting that dot off from every
		/// tail after the first. Input with zero or one dot comes back unchanged.
		/// </summary>
		private static string izbaciVisestrukeTacke(string sirovo)
		{
			string konacno = sirovo;
			string temp = "";
			int brojTacaka = 0;

			int poz = sirovo.LastIndexOf(".");
			while(poz >= 0)
			{
				string preseceno = konacno.Substring(poz);
				brojTacaka++;
				if(brojTacaka > 1)
				{
					preseceno = preseceno.Substring(1);
				}
				temp = preseceno+temp;
				konacno = konacno.Substring(0, poz);
				poz = konacno.LastIndexOf(".");
			}

			temp = konacno+temp;
			if(brojTacaka > 1)
			{
				return temp;
			}
			else
			{
				return sirovo;
			}
		}

		/// <summary>
		/// Turns a number string with a dot as the decimal point into money display form, such as
		/// "1234.5" into "1.234,50". When the text parses in the current culture, its first comma
		/// is changed to a dot first. The integer part gets thousands dots, and the decimal part is
		/// padded to two digits but never cut. Empty or separator-only input gives "0,00".
		/// </summary>
		public static string konvertujBrojUnovac(string neformatirano)
		{
			string text = neformatirano;

			try
			{
				double lala = double.Parse(neformatirano);
				int zarenzmain = text.IndexOf(",");
				if(zarenzmain >= 0)
				{
					text = text.Remove(zarenzmain, 1);
					text = text.Insert(zarenzmain, ".");
				}
			}
			catch
			{
			}

			string cetoDeo = "";
			string decimalDeo = "";
			int decimalSeparatorPos = text.IndexOf(".");
			if(decimalSeparatorPos >= 0)
			{
				cetoDeo = text.Substring(0, decimalSeparatorPos);
				if(decimalSeparatorPos + 1 < text.Length)
				{
					decimalDeo = text.Substring(decimalSeparatorPos + 1);
					if(decimalDeo.Length == 1)
					{
						decimalDeo += "0";
					}
				}
				else
				{
					decimalDeo = "00";
				}
			}
			else
			{
				cetoDeo = text;
				decimalDeo = "00";
			}

			// An input such as ".5" has an empty integer part; it is shown as "0" so the result
			// reads "0,50".
			if(cetoDeo.Length == 0)
			{
				cetoDeo = "0";
			}

			text = staviTriCifreSep(cetoDeo)+","+decimalDeo;
			// staviTriCifreSep counts a leading minus as a digit, so "-123" comes back as "-.123".
			// The dot right after the minus is removed here.
			string prviZnak = text.Substring(0,1);
			if(string.Compare(prviZnak, "-") == 0)
			{
				string drugiZnak = text.Substring(1, 1);
				if(string.Compare(drugiZnak, ".") == 0)
				{
					text = text.Remove(1, 1);
				}
			}

			return text;
		}

		/// <summary>
		/// Variant with a chosen decimal count: short decimals are padded with zeros, such as
		/// "1234.5" with 3 giving "1.234,500", but longer decimals are kept whole. With
		/// brojDecimala 0, both the comma and any decimals are dropped, so "1234.5" gives "1.234".
		/// Unlike the single-argument version, this one never converts an incoming comma.
		/// </summary>
		public static string konvertujBrojUnovac(string neformatirano, int brojDecimala)
		{
			string cetoDeo = "";
			string decimalsDeo = "";
			string text = neformatirano;

			int decimalSeparatorPos = neformatirano.IndexOf(".");
			if(decimalSeparatorPos >= 0)
			{
				cetoDeo = text.Substring(0, decimalSeparatorPos);
				if(decimalSeparatorPos + 1 < text.Length)
				{
					decimalsDeo = text.Substring(decimalSeparatorPos + 1);
					if(decimalsDeo.Length < brojDecimala)
					{
						for(int i = brojDecimala - decimalsDeo.Length; i > 0; i--)
						{
							decimalsDeo += "0";
						}
					}
				}
				else
				{
					decimalsDeo = "";
					for(int i = 0; i < brojDecimala; i++)
					{
						decimalsDeo += "0";
					}
				}
			}
			else
			{
				cetoDeo = text;
				decimalsDeo = "";
				for(int i = 0; i < brojDecimala; i++)
				{
					decimalsDeo += "0";
				}
			}

			if(cetoDeo.Length == 0)
			{
				cetoDeo = "0";
			}

			if(brojDecimala > 0)
			{
				text = staviTriCifreSep(cetoDeo)+","+decimalsDeo;
			}
			else
			{
				text = staviTriCifreSep(cetoDeo);
			}
			string prviZnak = text.Substring(0,1);
			if(string.Compare(prviZnak, "-") == 0)
			{
				string drugiZnak = text.Substring(1, 1);
				if(string.Compare(drugiZnak, ".") == 0)
				{
					text = text.Remove(1, 1);
				}
			}

			return text;
		}

		/// <summary>
		/// Inserts a dot after every group of three characters counted from the right. For
		/// "1234567", poz starts at 3 and then 0, giving "1234.567" and then "1.234.567". Strings
		/// of three or fewer characters are unchanged.
		/// </summary>
		private static string staviTriCifreSep(string ceoDeo)
		{
			string text = ceoDeo;

			int poz = text.Length - 1 - 3;
			while(poz >= 0)
			{
				text = text.Insert(poz+1, ".");
				poz -= 3;
			}

			return text;
		}

		/// <summary>
		/// Reverse of the money format: every thousands dot is removed and the comma becomes a dot,
		/// so "1.234,50" gives "1234.50". Text with no comma keeps only the dot removal, so "1.234"
		/// becomes "1234".
		/// </summary>
		public static string konvertujNovacUBroj(string sirovo)
		{
			string text = sirovo;

			int poz = text.IndexOf(".");
			while(poz >= 0)
			{
				text = text.Remove(poz, 1);
				poz = text.IndexOf(".");
			}

			int zarezPos = text.IndexOf(",");
			if(zarezPos < 0)
			{
				return text;
			}
			else
			{
				text = text.Remove(zarezPos, 1);
				text = text.Insert(zarezPos, ".");
				return text;
			}
		}

		/// <summary>
		/// Prepares dot-decimal text for double.Parse by putting the culture's decimal separator in
		/// place of the first dot. Text without a dot is returned as it is.
		/// </summary>
		public static string pripremiStrKonvBroj(string sirovo)
		{
			string text = sirovo;
			int separatorPos = text.IndexOf(".");
			if(separatorPos < 0)
			{
				return text;
			}
			else
			{
				string decSeparator = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
				text = text.Remove(separatorPos, 1);
				text = text.Insert(separatorPos, decSeparator);
				return text;
			}
		}

		/// <summary>
		/// Reverse of pripremiStrKonvBroj: the first culture separator becomes a dot, giving the
		/// form stored in the result lists.
		/// </summary>
		public static string usaglasiDecSeparator(string sirovo)
		{
			string text = sirovo;
			string decSeparator = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
			int decSepPos = text.IndexOf(decSeparator);
			if(decSepPos >= 0)
			{
				text = text.Remove(decSepPos, 1);
				text = text.Insert(decSepPos, ".");
			}
			
			return text;
		}

		/* ODEBA UPOZORENJE */
		public static void napraviSacekusu(out Label sacekusa, string opis, int sirina, int visina, ref Form roditeljSacekuse)
		{
			// Creates a bordered Label as a wait notice, attaches it to the parent form and
			// centres it. The new label goes back through the out parameter, and the caller must
			// remove or dispose it.
			sacekusa = new Label();
			sacekusa.BorderStyle = BorderStyle.FixedSingle;
			sacekusa.Width = sirina;
			sacekusa.Height = visina;
			sacekusa.Text = opis;
			sacekusa.Parent = roditeljSacekuse;
			sacekusa.BringToFront();

			// Integer division happens before the value reaches the double, so Round has nothing
			// left to round. A parent 800 wide and a label 200 wide give Left 300.
			double kaNulti = (roditeljSacekuse.Right - roditeljSacekuse.Left) / 2 - sacekusa.Width / 2;
			kaNulti =System.Math.Round(kaNulti, 0);

			double kaGore = (roditeljSacekuse.Bottom - roditeljSacekuse.Top) / 2 - sacekusa.Height / 2;
			kaGore = System.Math.Round(kaGore,0);

			sacekusa.Left = int.Parse(kaNulti.ToString());
			sacekusa.Top = int.Parse(kaGore.ToString());

			sacekusa.Show();
		}

		/* Razno */
		public static void omoguciNavodnike(string sirovo, ref string obradjeno)
		{
			// Puts a backslash before every double quote. When quotes are found, the escaped text
			// is appended to the incoming value of obradjeno; when none are found, obradjeno is
			// replaced with the input. Callers that want only the escaped text should pass
			// obradjeno empty. For a"b the loop adds a\" and then the rest, giving a\"b.
			string pretresi = sirovo;
			bool ima = false;

			int navodnikPoz = pretresi.IndexOf("\"");
			while(navodnikPoz >= 0)
			{
				ima = true;
				pretresi = pretresi.Insert(navodnikPoz, @"\");
				obradjeno = obradjeno+pretresi.Substring(0, navodnikPoz+2);
				pretresi = pretresi.Remove(0, navodnikPoz+2);
				navodnikPoz = pretresi.IndexOf("\"");
			}

			if(!ima)
			{
				obradjeno = pretresi;
			}
			else
			{
				obradjeno = obradjeno+pretresi;
			}
		}

		/// <summary>
		/// Exchange sort in place using culture-sensitive string.Compare; uzlazno false reverses
		/// the order. On a swap, both slots receive the elements' ToString values, so swapped
		/// non-string items become strings. Cost grows with the square of the count.
		/// </summary>
		public static void sortirajStringove(ref System.Collections.ArrayList stringovi, bool uzlazno)
		{
			for(int i = 0; i < stringovi.Count - 1; i++)
			{
				string spoljni = stringovi[i].ToString();
				for(int j = i + 1; j < stringovi.Count; j++)
				{
					string unutrasnji = stringovi[j].ToString();
					bool trampa = false;
					if(uzlazno)
					{
						if(string.Compare(spoljni, unutrasnji) > 0)
						{
							trampa = true;
						}
					}
					else
					{
						if(string.Compare(unutrasnji, spoljni) > 0)
						{
							trampa = true;
						}					
					}
					if(trampa)
					{
						// spoljni must follow the swap so that later comparisons in the inner loop
						// use the new value at position i.
						stringovi[i] = unutrasnji;
						stringovi[j] = spoljni;
						string pom = spoljni;
						spoljni = unutrasnji;
						unutrasnji = pom;
					}
				}
			}
		}

		/// <summary>
		/// Repeatedly removes trimString from the start and then from the end, so "  12 " trimmed
		/// with " " gives "12". Empty input, an empty trim text, or a trim text longer than the
		/// input return the input unchanged.
		/// </summary>
		public static string trimujString(string stringZaTrim, string trimString)
		{
			if((stringZaTrim.Length == 0) || (trimString.Length == 0) || (trimString.Length > stringZaTrim.Length))
			{
				return stringZaTrim;
			}

			string obradjeno = stringZaTrim;
			int duzinaTrima = trimString.Length;

			int trimPos = obradjeno.IndexOf(trimString);
			while(trimPos == 0)
			{
				obradjeno = obradjeno.Substring(duzinaTrima);
				if(obradjeno.Length < trimString.Length)
				{
					break;
				}
				trimPos = obradjeno.IndexOf(trimString);
			}

			// Removal from the end is applied only when the last occurrence ends exactly at the
			// end of the string.
			trimPos = obradjeno.LastIndexOf(trimString);
			while(trimPos >= 0 && trimPos + duzinaTrima == obradjeno.Length)
			{
				obradjeno = obradjeno.Substring(0, trimPos);
				if(obradjeno.Length < trimString.Length)
				{
					break;
				}
				trimPos = obradjeno.LastIndexOf(trimString);
			}
			
			return obradjeno;
		}

		/************************************** AUTO BROJ *************************************/
		/* *Auto broj* - dokumenti */
		public static string nadjiBrojDokumenta(int idVrstaDokumenta)
		{
			// Builds the next document number as prefix, dash, counter and slash, followed by the
			// two-digit active-year suffix, such as FA-13/24 when FA-12/24 is the highest existing
			// number. Without an active fiscal year it returns "". The counter is one more than
			// the highest counter found with the same prefix and suffix, and it starts at 1.
			string brojDok = "";
			string sufiksAktGod = "";
			nadjiSufiksAktGod(ref sufiksAktGod);
			if(sufiksAktGod.Length == 0)
			{
				return brojDok;
			}

			string upit = upitNadjiOznakuDokumenta(idVrstaDokumenta);
			System.Data.DataTable dtOznaka = DBPersistance.DbSelect.Select(upit, "");
			System.Windows.Forms.BindingContext bindContextO= new System.Windows.Forms.BindingContext();
			// The binding manager's Current gives the first row of the result, so only the first
			// prefix row is used.
			System.Windows.Forms.BindingManagerBase bindManagerO = bindContextO[dtOznaka];
			System.Data.DataRowView bindRowO = (System.Data.DataRowView)bindManagerO.Current;
			string prefiksDokMain = bindRowO["PREFIKS"].ToString();
			brojDok += prefiksDokMain;
			brojDok += veznikAutoBroj;

			upit = upitNadjiBrojDokumenta(idVrstaDokumenta);
			System.Data.DataTable dtDokumenti = DBPersistance.DbSelect.Select(upit, "");

			int zadnjiBrojDok = 0;
			if(dtDokumenti.Rows.Count > 0)
			{
				System.Collections.ArrayList stari = new System.Collections.ArrayList();
				foreach(System.Data.DataRow red in dtDokumenti.Rows)
				{
					// Freshly loaded rows are not normally in the Deleted state; the check keeps
					// deleted rows from being read, which would throw.
					if(red.RowState == System.Data.DataRowState.Deleted)
					{
						continue;
					}
					string stariAuto = red["BROJ"].ToString();
					stari.Add(stariAuto);
				}
				// The counter is filtered by both prefix and year suffix, so numbering restarts at
				// 1 in each new fiscal year.
				nadjiZadnjuOznakuDok(ref stari, prefiksDokMain, sufiksAktGod, ref zadnjiBrojDok);
			}
			zadnjiBrojDok++;

			brojDok += zadnjiBrojDok.ToString();
			brojDok += razdAutoBroj;
			brojDok += sufiksAktGod;

			return brojDok;
		}

		/// <summary>
		/// Gathers candidate numbers from several tables with UNION. Only the first two parts
		/// filter by type id; the rest return all their numbers, and the prefix filter in
		/// nadjiZadnjuOznakuDok selects among them. UNION also removes duplicate strings.
		/// </summary>
		private static string upitNadjiBrojDokumenta(int idVrstaDokumenta)
		{
			string uslov = "";

			uslov += "SELECT ";
			uslov += "A.BROJ";
			uslov += " FROM ";
			uslov += "F_DOKUMENTIZNUTRA A";
			uslov += " WHERE ";
			uslov += "A.VRSTA = ";
			uslov += idVrstaDokumenta.ToString();
			uslov += " UNION ";
			uslov += "SELECT ";
			uslov += "A.BROJ";
			uslov += " FROM ";
			uslov += "O_DOKUMENT A";
			uslov += " WHERE ";
			uslov += "A.DOKUMENTVRSTA = ";
			uslov += idVrstaDokumenta.ToString();
			uslov += " UNION ";
			uslov += "SELECT ";
			uslov += "A.OZNAKA AS BROJ";
			uslov += " FROM ";
			uslov += "O_BORDERODOK A";
			uslov += " UNION ";
			uslov += "SELECT ";
			uslov += "A.OZNAKA AS BROJ";
			uslov += " FROM ";
			uslov += "O_BORDEROREODOK A";
			uslov += " UNION ";
			uslov += "SELECT ";
			uslov += "A.OZNAKA AS BROJ";
			uslov += " FROM ";
			uslov += "O_OBRSTETADOK A";
			uslov += " UNION ";
			uslov += "SELECT ";
			uslov += "A.OZNAKA AS BROJ";
			uslov += " FROM ";
			uslov += "O_MMSDOK A";
			uslov += " UNION ";
			uslov += "SELECT ";
			uslov += "A.BROJ";
			uslov += " FROM ";
			uslov += "O_POLISA A";

			return uslov;
		}

		/// <summary>
		/// Reads the text prefix configured for the document type.
		/// </summary>
		private static string upitNadjiOznakuDokumenta(int idVrstaDokumenta)
		{
			string uslov = "";

			uslov += "SELECT ";
			uslov += "A.PREFIKS";
			uslov += " FROM ";
			uslov += "F_DOKUMENTVRSTA A";
			uslov += " WHERE ";
			uslov += "A.DOKUMENTVRSTA = ";
			uslov += idVrstaDokumenta.ToString();

			return uslov;
		}

        /* *Auto broj* - broj polise */
		public static string nadjiBrojPolise(int idOsiguranje)
		{
			// Builds the next policy number as the insurance type's code, a space, the counter, a
			// slash and the year suffix, such as "AK 5/24". Candidate numbers come from the shared
			// union query with the insurance id in its type filters, and
			// nadjiZadnjuOznakuDokPolisa picks the highest counter. Without an active year it
			// returns "".
			string brojPol = "";
			string sufiksAktGod = "";
			nadjiSufiksAktGod(ref sufiksAktGod);
			if(sufiksAktGod.Length == 0)
			{
				return brojPol;
			}

			string upit = upitNadjiOznakuPolise(idOsiguranje);
			System.Data.DataTable dtOznaka = DBPersistance.DbSelect.Select(upit, "");
			System.Windows.Forms.BindingContext bindContextO= new System.Windows.Forms.BindingContext();
			System.Windows.Forms.BindingManagerBase bindManagerO = bindContextO[dtOznaka];
			System.Data.DataRowView bindRowO = (System.Data.DataRowView)bindManagerO.Current;
			string prefiksDokMain = bindRowO["PREFIKS"].ToString();
			brojPol += prefiksDokMain;
			brojPol += veznikAutoBrojZalvoza;

			upit = upitNadjiBrojDokumenta(idOsiguranje);
			System.Data.DataTable dtDokumenti = DBPersistance.DbSelect.Select(upit, "");

			int zadnjiBrojDok = 0;
			if(dtDokumenti.Rows.Count > 0)
			{
				System.Collections.ArrayList stari = new System.Collections.ArrayList();
				foreach(System.Data.DataRow red in dtDokumenti.Rows)
				{
					if(red.RowState == System.Data.DataRowState.Deleted)
					{
						continue;
					}
					string stariAuto = red["BROJ"].ToString();
					stari.Add(stariAuto);
				}
				zadnjiBrojDok = nadjiZadnjuOznakuDokPolisa(ref stari, prefiksDokMain, sufiksAktGod);
			}
			zadnjiBrojDok++;

			brojPol += zadnjiBrojDok.ToString();
			brojPol += razdAutoBroj;
			brojPol += sufiksAktGod;

			return brojPol;
		}

		/// <summary>
		/// Takes the policy prefix from the insurance type's OZNAKA column, renamed to PREFIKS so
		/// the reader matches the document path.
		/// </summary>
		private static string upitNadjiOznakuPolise(int idOsiguranje)
		{
			string uslov = "";

			uslov += "SELECT ";
			uslov += "A.OZNAKA AS PREFIKS";
			uslov += " FROM ";
			uslov += "O_OSIGURANJE A";
			uslov += " WHERE ";
			uslov += "A.OSIGURANJE = ";
			uslov += idOsiguranje.ToString();

			return uslov;
		}

		/// <summary>
		/// Reads the active fiscal year and keeps the characters after the first two, so a
		/// four-digit year gives its last two digits. If no year is active, the ref value is left
		/// as it was; callers pass "" and treat "" as failure.
		/// </summary>
		private static void nadjiSufiksAktGod(ref string sufiksAktGod)
		{
			string upit = upitNadjiSufiksAktGod();
			System.Data.DataTable dtAktGod = DBPersistance.DbSelect.Select(upit, "");
			if(dtAktGod.Rows.Count > 0)
			{
				System.Windows.Forms.BindingContext bindContext = new System.Windows.Forms.BindingContext();
				System.Windows.Forms.BindingManagerBase bindManager = bindContext[dtAktGod];
				System.Data.DataRowView bindRow = (System.Data.DataRowView)bindManager.Current;
				int uCelostiSu = (int) bindRow["GODINA"];
				sufiksAktGod = uCelostiSu.ToString();
				sufiksAktGod = sufiksAktGod.Substring(2);
			}
		}

		/// <summary>
		/// Selects the year flagged active. The double-quoted literal relies on the database
		/// accepting double quotes around strings, as MySQL does by default.
		/// </summary>
		private static string upitNadjiSufiksAktGod()
		{
			string uslov = "";

			uslov += "SELECT ";
			uslov += "A.GODINA";
			uslov += " FROM ";
			uslov += "F_FISKALNA_GODINA A";
			uslov += " WHERE ";
			uslov += "A.AKTIVNO LIKE ";
			uslov += "\"1\"";

			return uslov;
		}

        /// <summary>
        /// Finds the highest counter among numbers of the form prefix + connector + counter +
        /// separator + suffix and raises zadnjiBroj when a higher one is found. It never lowers it.
        /// For "FA-12/24" with prefix "FA" and suffix "24": the prefix is cut, text up to the dash
        /// is removed leaving "12/24", "24" is compared numerically with the suffix and 12 is the
        /// candidate. Entries whose parts do not parse are skipped.
        /// </summary>
        private static void nadjiZadnjuOznakuDok(ref System.Collections.ArrayList listaOznaka, string prefiks, string sufiks, ref int zadnjiBroj)
		{
			string trim = " ";
			for(int i = 0; i < listaOznaka.Count; i++)
			{
				string oznaka = listaOznaka[i].ToString();
				// The prefix must start the string; an occurrence elsewhere does not count.
				int pretraga = oznaka.IndexOf(prefiks);
				if(pretraga != 0)
				{
					continue;
				}
				int pomPoz = prefiks.Length;
				oznaka = oznaka.Remove(0, pomPoz);

				pretraga = oznaka.IndexOf(veznikAutoBroj);
				if(pretraga == -1)
				{
					continue;
				}
				pomPoz = pretraga + 1;
				oznaka = oznaka.Remove(0, pomPoz);

				pretraga = oznaka.IndexOf(razdAutoBroj);
				if(pretraga == -1)
				{
					continue;
				}
				int sufPos = pretraga + 1;
				if(pretraga + 1 > oznaka.Length)
				{
					continue;
				}
				string sufiksTemp = oznaka.Substring(sufPos);
				sufiksTemp = trimujString(sufiksTemp, trim);
				int sufiksBr = -1;
				try
				{
					sufiksBr = int.Parse(sufiksTemp);
				}
				catch
				{
				}
				if(sufiksBr == -1)
				{
					continue;
				}

				// The suffix is compared as a number, so "024" also matches "24".
				int trazSufiks = int.Parse(sufiks);
				if(trazSufiks != sufiksBr)
				{
					continue;
				}

				pomPoz = pretraga;
				string brojTemp = oznaka.Substring(0, pomPoz);
				brojTemp = trimujString(brojTemp, trim);
				int brojBr = -1;
				try
				{
					brojBr = int.Parse(brojTemp);
				}
				catch
				{
				}
				if(brojBr == -1)
				{
					continue;
				}

				if(brojBr > zadnjiBroj)
				{
					zadnjiBroj = brojBr;
				}
			}
		}

		/// <summary>
		/// Same parsing as nadjiZadnjuOznakuDok, but with the policy connector, a local result
		/// starting at 0, and every entry containing ")" skipped.
		/// </summary>
		private static int nadjiZadnjuOznakuDokPolisa(ref System.Collections.ArrayList listaOznaka, string prefiks, string sufiks)
		{
			int zadnjiBroj = 0;
			string trim = " ";
			for(int i = 0; i < listaOznaka.Count; i++)
			{
				string oznaka = listaOznaka[i].ToString();
				int kosaZagraPoz = oznaka.IndexOf(")");
				if(kosaZagraPoz >= 0)
				{
					continue;
				}
				int pretraga = oznaka.IndexOf(prefiks);
				if(pretraga != 0)
				{
					continue;
				}
				int pomPoz = prefiks.Length;
				oznaka = oznaka.Remove(0, pomPoz);

				pretraga = oznaka.IndexOf(veznikAutoBrojZalvoza);
				if(pretraga == -1)
				{
					continue;
				}
				pomPoz = pretraga + 1;
				oznaka = oznaka.Remove(0, pomPoz);

				pretraga = oznaka.IndexOf(razdAutoBroj);
				if(pretraga == -1)
				{
					continue;
				}
				int sufPos = pretraga + 1;
				if(pretraga + 1 > oznaka.Length)
				{
					continue;
				}
				string sufiksTemp = oznaka.Substring(sufPos);
				sufiksTemp = trimujString(sufiksTemp, trim);
				int sufiksBr = -1;
				try
				{
					sufiksBr = int.Parse(sufiksTemp);
				}
				catch
				{
				}
				if(sufiksBr == -1)
				{
					continue;
				}

				int trazSufiks = int.Parse(sufiks);
				if(trazSufiks != sufiksBr)
				{
					continue;
				}
				pomPoz = pretraga;
				string brojTemp = oznaka.Substring(0, pomPoz);
				brojTemp = trimujString(brojTemp, trim);
				int brojBr = -1;
				try
				{
					brojBr = int.Parse(brojTemp);
				}
				catch
				{
				}
				if(brojBr == -1)
				{
					continue;
				}
	
				if(brojBr > zadnjiBroj)
				{
					zadnjiBroj = brojBr;
				}
			}

			return zadnjiBroj;
		}

		/* *Auto broj* - nalog blagajni */
		public static string nadjiBrojBlagajne(int idVrstaDokumenta, string oznakaValuta)
		{
			// Builds the next cashbox code as type prefix, dash, currency mark, dash, counter,
			// slash and year suffix, such as "BL-EUR-3/24". Because the currency is part of the
			// matched prefix, each currency has its own counter. Candidates are the OZNAKA values
			// of every cashbox row.
			string brojDok = "";
			string sufiksAktGod = "";
			nadjiSufiksAktGod(ref sufiksAktGod);
			if(sufiksAktGod.Length == 0)
			{
				return brojDok;
			}

			string upit = upitNadjiOznakuDokumenta(idVrstaDokumenta);
			System.Data.DataTable dtOznaka = DBPersistance.DbSelect.Select(upit, "");
			System.Windows.Forms.BindingContext bindContextO= new System.Windows.Forms.BindingContext();
			System.Windows.Forms.BindingManagerBase bindManagerO = bindContextO[dtOznaka];
			System.Data.DataRowView bindRowO = (System.Data.DataRowView)bindManagerO.Current;
			string prefiksDokMain = bindRowO["PREFIKS"].ToString();
			prefiksDokMain += veznikAutoBroj;
			prefiksDokMain += oznakaValuta;
			brojDok += prefiksDokMain;
			brojDok += veznikAutoBroj;

			upit = upitNadjiBrojBlagajne();
			System.Data.DataTable dtDokumenti = DBPersistance.DbSelect.Select(upit, "");

			int zadnjiBrojDok = 0;
			if(dtDokumenti.Rows.Count > 0)
			{
				System.Collections.ArrayList stari = new System.Collections.ArrayList();
				foreach(System.Data.DataRow red in dtDokumenti.Rows)
				{
					if(red.RowState == System.Data.DataRowState.Deleted)
					{
						continue;
					}
					string stariAuto = red["OZNAKA"].ToString();
					stari.Add(stariAuto);
				}
				nadjiZadnjuOznakuDok(ref stari, prefiksDokMain, sufiksAktGod, ref zadnjiBrojDok);
			}
			zadnjiBrojDok++;

			brojDok += zadnjiBrojDok.ToString();
			brojDok += razdAutoBroj;
			brojDok += sufiksAktGod;

			return brojDok;
		}

		/// <summary>
		/// Has no filter; prefix and suffix matching pick out the relevant rows.
		/// </summary>
		private static string upitNadjiBrojBlagajne()
		{
			string uslov = "";

			uslov += "SELECT ";
			uslov += "A.OZNAKA";
			uslov += " FROM ";
			uslov += "F_BLAGAJNA A";

			return uslov;
		}

		/* *Auto broj* - dokumenti blagajne */
		public static string nadjiBrojBlagNalog(int idVrstaDokumenta, string identBlagajna)
		{
			// Builds the next cash order number as order-kind code plus cashbox identifier, dash,
			// counter, slash and year suffix. Only when kupac equals kupacGarant is the identifier
			// replaced by a letter for the cashbox's position within its fiscal year. Counters are
			// taken only from orders of the same kind and are separate for each cashbox because
			// the identifier is part of the prefix.
			string brojDok = "";
			string sufiksAktGod = "";
			nadjiSufiksAktGod(ref sufiksAktGod);
			if(sufiksAktGod.Length == 0)
			{
				return brojDok;
			}

			string upit = upitNadjiOznakuBlagNalog(idVrstaDokumenta);
			System.Data.DataTable dtOznaka = DBPersistance.DbSelect.Select(upit, "");
			System.Windows.Forms.BindingContext bindContextO= new System.Windows.Forms.BindingContext();
			System.Windows.Forms.BindingManagerBase bindManagerO = bindContextO[dtOznaka];
			System.Data.DataRowView bindRowO = (System.Data.DataRowView)bindManagerO.Current;
			string prefiksDokMain = bindRowO["OZNAKA"].ToString();
			string identBlagajStr = identBlagajna;
			// String equality compares text, so this branch is taken only after kupac has been
			// assigned that exact text.
			if(kupac == kupacGarant)
			{
				/* Po slovu - Osiguranje */
				mapirajBrojBlagUSlovo(identBlagajna, ref identBlagajStr);
			}

			prefiksDokMain += identBlagajStr;
			brojDok += prefiksDokMain;
			brojDok += veznikAutoBroj;

			upit = upitNadjiBrojBlagNalog(idVrstaDokumenta);
			System.Data.DataTable dtDokumenti = DBPersistance.DbSelect.Select(upit, "");

			int zadnjiBrojDok = 0;
			if(dtDokumenti.Rows.Count > 0)
			{
				System.Collections.ArrayList stari = new System.Collections.ArrayList();
				foreach(System.Data.DataRow red in dtDokumenti.Rows)
				{
					if(red.RowState == System.Data.DataRowState.Deleted)
					{
						continue;
					}
					string stariAuto = red["OZNAKA"].ToString();
					stari.Add(stariAuto);
				}
				nadjiZadnjuOznakuDok(ref stari, prefiksDokMain, sufiksAktGod, ref zadnjiBrojDok);
			}
			zadnjiBrojDok++;

			brojDok += zadnjiBrojDok.ToString();
			brojDok += razdAutoBroj;
			brojDok += sufiksAktGod;

			return brojDok;
		}
		
		/// <summary>
		/// Reads the short code of the cash order kind.
		/// </summary>
		private static string upitNadjiOznakuBlagNalog(int idVrstaDokumenta)
		{
			string uslov = "";

			uslov += "SELECT ";
			uslov += "A.OZNAKA";
			uslov += " FROM ";
			uslov += "F_VRSTANALOGBLAGAJNA A";
			uslov += " WHERE ";
			uslov += "VRSTANALOGBLAGAJNA = ";
			uslov += idVrstaDokumenta.ToString();

			return uslov;
		}

		/// <summary>
		/// Limits candidates to orders of the same kind.
		/// </summary>
		private static string upitNadjiBrojBlagNalog(int idVrstaDokumenta)
		{
			string uslov = "";

			uslov += "SELECT ";
			uslov += "A.OZNAKA";
			uslov += " FROM ";
			uslov += "F_NALOGBLAGAJNA A";
			uslov += " WHERE ";
			uslov += "VRSTANALOGBLAGAJNA = ";
			uslov += idVrstaDokumenta.ToString();

			return uslov;
		}

		/* *Auto broj* - create nalog */
		public static string nadjiBrojNalog(int idVrstaDokumenta)
		{
			// Builds the next ledger order number with the "-NK" marker after the type prefix,
			// such as P-NK-5/24. Candidates are order codes of the same type only.
			string brojDok = "";
			string sufiksAktGod = "";
			nadjiSufiksAktGod(ref sufiksAktGod);
			if(sufiksAktGod.Length == 0)
			{
				return brojDok;
			}

			string upit = upitNadjiOznakuDokumenta(idVrstaDokumenta);
			System.Data.DataTable dtOznaka = DBPersistance.DbSelect.Select(upit, "");
			System.Windows.Forms.BindingContext bindContextO= new System.Windows.Forms.BindingContext();
			System.Windows.Forms.BindingManagerBase bindManagerO = bindContextO[dtOznaka];
			System.Data.DataRowView bindRowO = (System.Data.DataRowView)bindManagerO.Current;
			string prefiksDokMain = bindRowO["PREFIKS"].ToString();
			prefiksDokMain += dodatakPrefiksNalog;
			brojDok += prefiksDokMain;
			brojDok += veznikAutoBroj;

			upit = upitNadjiBrojNalog(idVrstaDokumenta);
			System.Data.DataTable dtDokumenti = DBPersistance.DbSelect.Select(upit, "");

			int zadnjiBrojDok = 0;
			if(dtDokumenti.Rows.Count > 0)
			{
				System.Collections.ArrayList stari = new System.Collections.ArrayList();
				foreach(System.Data.DataRow red in dtDokumenti.Rows)
				{
					if(red.RowState == System.Data.DataRowState.Deleted)
					{
						continue;
					}
					string stariAuto = red["OZNAKA"].ToString();
					stari.Add(stariAuto);
				}
				nadjiZadnjuOznakuDok(ref stari, prefiksDokMain, sufiksAktGod, ref zadnjiBrojDok);
			}
			zadnjiBrojDok++;

			brojDok += zadnjiBrojDok.ToString();
			brojDok += razdAutoBroj;
			brojDok += sufiksAktGod;

			return brojDok;
		}

		/// <summary>
		/// Reads existing order codes for one document type.
		/// </summary>
		private static string upitNadjiBrojNalog(int idVrstaDokumenta)
		{
			string uslov = "";

			uslov += "SELECT ";
			uslov += "A.OZNAKA";
			uslov += " FROM ";
			uslov += "F_NALOG A";
			uslov += " WHERE ";
			uslov += "A.DOKUMENTVRSTA = ";
			uslov += idVrstaDokumenta.ToString();

			return uslov;
		}

		/// <summary>
		/// Converts a numeric cashbox id into its position among the cashboxes of the same fiscal
		/// year, sorted by id, and then into a letter: the first becomes "A" and the second "B". If
		/// the id is not found, the ref value stays as passed. identBlagajna must parse as an
		/// integer.
		/// </summary>
		private static void mapirajBrojBlagUSlovo(string identBlagajna, ref string identBlagajnaSlovo)
		{
			System.Collections.ArrayList sviIDovi = new System.Collections.ArrayList();
			skupiSveIDBlag(identBlagajna, ref sviIDovi);

			int identPoz = -1;
			for(int i = 0; i < sviIDovi.Count; i++)
			{
				int ima = (int) sviIDovi[i];
				if(int.Parse(identBlagajna) == ima)
				{
					identPoz = i;
					break;
				}
			}

			if(identPoz >= 0)
			{
				identBlagajnaSlovo = abeceda[identPoz];
			}
		}

		/// <summary>
		/// Appends each non-null cashbox id from the query to the list the caller passed in.
		/// </summary>
		private static void skupiSveIDBlag(string identBlagajna, ref System.Collections.ArrayList identBlagLista)
		{
			string upit = upitSkupiSveIDBlag(identBlagajna);
			System.Data.DataTable dtBlagajne = DBPersistance.DbSelect.Select(upit, "");
			if(dtBlagajne.Rows.Count > 0)
			{
				int identBlagajnaTren;
				foreach(System.Data.DataRow red in dtBlagajne.Rows)
				{
					if(red["BLAGAJNA"] == System.DBNull.Value)
					{
						continue;
					}
					identBlagajnaTren = (int) red["BLAGAJNA"];
					identBlagLista.Add(identBlagajnaTren);
				}
			}
		}

		/// <summary>
		/// The subquery finds the fiscal year of the given cashbox, and the outer query lists every
		/// cashbox in that year in ascending id order; this order fixes the letter mapping. The id
		/// is escaped and quoted before being placed in the text.
		/// </summary>
		private static string upitSkupiSveIDBlag(string identBlagajna)
		{
			string uslov = "";

			uslov += "SELECT ";
			uslov += "A.BLAGAJNA";
			uslov += " FROM ";
			uslov += "F_BLAGAJNA A";
			uslov += " WHERE ";
			uslov += "A.FISKALNAGODINA = (";
			uslov += "SELECT M.FISKALNAGODINA";
			uslov += " FROM ";
			uslov += "F_BLAGAJNA M";
			uslov += " WHERE ";
			uslov += "M.BLAGAJNA = ";
			uslov += "'" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(identBlagajna ?? "") + "'";
			uslov += ")";
			uslov += " ORDER BY ";
			uslov += "A.BLAGAJNA ASC";

			return uslov;
		}

		/* DISKOVI */
		public static void nadjiLogickeDiskove(ref System.Collections.ArrayList spisakLogickihDiskova, ref System.Collections.ArrayList spisakVrstaLogickogDiska)
		{
			// Appends each drive's root name and its DriveType name to two parallel lists, so the
			// same index describes the same drive in both.
			System.IO.DriveInfo[] diskovi = System.IO.DriveInfo.GetDrives();
			System.IO.DriveInfo di;
			string logDisk;
			string vrstaLogDiska;
			foreach(System.IO.DriveInfo di1 in diskovi)
			{
				di = di1;
				logDisk = di.Name;
				spisakLogickihDiskova.Add(logDisk);
				vrstaLogDiska = di.DriveType.ToString();
				spisakVrstaLogickogDiska.Add(vrstaLogDiska);
			}
		}

		/* Konverzija slash in screen */
		public static string preradiAdresu(string sirovo)
		{
			// Doubles every backslash, walking backwards so that an insertion never shifts an
			// unvisited position. "C:\a\" becomes "C:\\a\\"; a trailing backslash is appended
			// instead of inserted.
			string konacno = sirovo;

			string koscrt = "\\";
			int len = konacno.Length-1;
			for(int i = len; i >= 0; i--)
			{
				string znak = konacno.Substring(i, 1);
				if(string.Compare(znak, koscrt) == 0)
				{
					if(i < konacno.Length - 1)
					{
						konacno = konacno.Insert(i, koscrt);
					}
					else
					{
						konacno +=koscrt;
					}
				}
			}

			return konacno;
		}
	
		/*********************************** RASPODELA STAVKI ************************************/
		/* Pravila za raspodelu */
		public static void raspIznosStavke ( int vrstaSA,
			int vrstaStavka, string iznosDuguje, string iznosPotrazuje,
			string iznosDugujeV, string iznosPotrazujeV,
			ref System.Collections.ArrayList razdIznosDuguje,
			ref System.Collections.ArrayList razdIznosPotrazuje,
			ref System.Collections.ArrayList razdIznosDugujeV,
			ref System.Collections.ArrayList razdIznosPotrazujeV,
			ref System.Collections.ArrayList idSA,
			ref System.Collections.ArrayList SAnaziv,
			ref System.Collections.ArrayList SAsifra,
			ref bool mozeSeRazd  )
		{
			// Splits a posting's four amounts (debit, credit, and the two V amounts) across cost
			// units by stored shares. The rule rows fill idSA, SAnaziv and SAsifra in parallel
			// with the shares. If no rule exists, or the shares do not sum to exactly 1.0000, an
			// error is shown and mozeSeRazd is set false. mozeSeRazd is never set true here, so
			// the caller must start it as true. All output lists are appended to, not cleared.
			System.Collections.ArrayList koefPodele =
				new System.Collections.ArrayList();
			System.Collections.ArrayList koefPodeleBroj =
				new System.Collections.ArrayList();

			nadjiRaspIznosStavke(vrstaSA, vrstaStavka, ref koefPodele,
				ref idSA, ref SAnaziv, ref SAsifra);

			if(idSA.Count == 0)
			{
				string upozorenje = "";
				upozorenje += "Nije postavljeno pravilo za\r\n";
				upozorenje += "podelu stavke.\r\n";
				upozorenje += "Nemoguća podela.";

				GreskaGenericka(upozorenje);

				mozeSeRazd = false;
				return;
			}

			if(!dobarZbirKoefRasp(ref koefPodele, ref koefPodeleBroj))
			{
				string upozorenje = "";
				upozorenje += "Zbir koeficijenata raspodele\r\n";
				upozorenje += "različit je od 1.0000 !!!\r\n";
				upozorenje += "Nemoguća podela.";

				GreskaGenericka(upozorenje);

				mozeSeRazd = false;
				return;
			}

			// Each result list gets one entry per share, in the same order as idSA.
			nadjiRaspIznose(iznosDuguje, ref razdIznosDuguje,
				ref koefPodeleBroj);
			nadjiRaspIznose(iznosPotrazuje, ref razdIznosPotrazuje,
				ref koefPodeleBroj);
			nadjiRaspIznose(iznosDugujeV, ref razdIznosDugujeV,
				ref koefPodeleBroj);
			nadjiRaspIznose(iznosPotrazujeV, ref razdIznosPotrazujeV,
				ref koefPodeleBroj);
		}

		/// <summary>
		/// Loads share, cost unit id, name and code for each rule row of the posting type. Any
		/// exception during the query or reading ends the method silently, and the lists keep
		/// whatever was added before it. A null MESTOTROSKA would fail the int cast and stop
		/// reading at that row.
		/// </summary>
		private static void nadjiRaspIznosStavke ( int vrstaSA,
			int vrstaStavka, ref System.Collections.ArrayList koefPodele,
			ref System.Collections.ArrayList idSA,
			ref System.Collections.ArrayList SAnaziv,
			ref System.Collections.ArrayList SAsifra  )
		{
			try
			{
				string upit = upitNadjiRaspIznosStavke(vrstaSA, vrstaStavka);
				System.Data.DataTable dt =
					DBPersistance.DbSelect.Select(upit, "");
				if(dt.Rows.Count > 0)
				{
					string koefStr;
					int sa;

					foreach(System.Data.DataRow red in dt.Rows)
					{
						if(red.RowState == System.Data.DataRowState.Deleted)
						{
							continue;
						}
						koefStr = red["UDEO"].ToString();
						koefPodele.Add(koefStr);
						sa = (int) red["MESTOTROSKA"];
						idSA.Add(sa);
						koefStr = red["NAZIV"].ToString();
						SAnaziv.Add(koefStr);
						koefStr = red["SIFRA"].ToString();
						SAsifra.Add(koefStr);
					}
				}
			} catch {}
		}

		/// <summary>
		/// For the cost-centre table value, the query joins the cost-centre names and codes and
		/// skips rules without a cost centre. The switch compares against the DBPersistance.Tabele
		/// enum values.
		/// </summary>
		private static string upitNadjiRaspIznosStavke ( int vrstaSA,
			int vrstaStavka )
		{
			string uslov = "";

			uslov += "SELECT ";
			uslov += "A.UDEO,";
			uslov += "A.MESTOTROSKA,";
			switch(vrstaSA)
			{
				case (int)DBPersistance.Tabele.SaosigLice:
					break;
				case (int)DBPersistance.Tabele.MestoTroska:
					uslov += "B.NAZIV,";
					uslov += "B.SIFRA";
					break;
			}
			uslov += " FROM ";
			uslov += "F_PRAVILASTAVKADOK A,";
			uslov += "O_MESTOTROSKA B";
			uslov += " WHERE ";
			uslov += "A.VRSTASTAVKA = ";
			uslov += vrstaStavka.ToString();
			switch(vrstaSA)
			{
				case (int)DBPersistance.Tabele.SaosigLice:
					break;
				case (int)DBPersistance.Tabele.MestoTroska:
					uslov += " AND ";
					uslov += "NOT A.MESTOTROSKA IS NULL";
					uslov += " AND ";
					uslov += "B.MESTOTROSKA = A.MESTOTROSKA";
					break;
			}
			
			return uslov;
		}

		/// <summary>
		/// Parses each share as a dot-decimal string, rounds it to four places and stores it in
		/// koefPodeleBroj even when the check fails. The running sum is rounded after each
		/// addition, so 0.3333 + 0.3333 + 0.3334 compares exactly equal to 1.0.
		/// </summary>
		private static bool dobarZbirKoefRasp ( ref System.Collections.ArrayList
			koefPodele, ref System.Collections.ArrayList koefPodeleBroj )
		{
			double zbir = 0.0;
			for(int i = 0; i < koefPodele.Count; i++ )
			{
				string tempStr = koefPodele[i].ToString();
				tempStr = pripremiStrKonvBroj(tempStr);
				double udeo = double.Parse(tempStr);
				udeo = System.Math.Round(udeo, 4);
				koefPodeleBroj.Add(udeo);
				zbir += udeo;
				zbir = System.Math.Round(zbir, 4);
			}

			if(zbir == 1.0)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// An empty amount gives one empty string for each share. Otherwise each part is amount
		/// times share rounded to cents, and the rounding difference is put on the largest part so
		/// the parts add up exactly. For 1.00 with shares 0.3333, 0.3333 and 0.3334, each part is
		/// 0.33 and the sum is 0.99, so the first largest part becomes 0.34.
		/// </summary>
		private static void nadjiRaspIznose ( string iznos,
			ref System.Collections.ArrayList razdIznos, ref System.Collections.ArrayList
			koefPodeleBroj )
		{
			if(iznos.Length == 0)
			{
				string nemaIznos = "";
				for(int i = 0; i < koefPodeleBroj.Count; i++)
				{
					razdIznos.Add(nemaIznos);
				}
				return;
			}

			System.Collections.ArrayList razdIznosBroj =
				new System.Collections.ArrayList();
			string iznosTemp = pripremiStrKonvBroj(iznos);
			double iznosBroj = double.Parse(iznosTemp);
			iznosBroj = System.Math.Round(iznosBroj, 2);

			double zbir = 0.0;
			double maksDel = 0.0;
			int maksDelPoz = 0;
			for(int i = 0; i < koefPodeleBroj.Count; i++ )
			{
				double koef = (double) koefPodeleBroj[i];
				koef = System.Math.Round(koef, 4);
				double razd = iznosBroj * koef;
				razd = System.Math.Round(razd, 2);
				razdIznosBroj.Add(razd);
				zbir += razd;
				zbir = System.Math.Round(zbir, 2);
				// Strictly greater, so the first of equal largest parts takes the correction; if
				// every part is zero or negative, position 0 takes it.
				if(razd > maksDel)
				{
					maksDel = razd;
					maksDel = System.Math.Round(maksDel, 2);
					maksDelPoz = i;
				}
			}

			if(zbir > iznosBroj)
			{
				double izbrisati = zbir - iznosBroj;
				izbrisati = System.Math.Round(izbrisati, 2);
				double tempMaxDel = (double) razdIznosBroj[maksDelPoz];
				tempMaxDel = System.Math.Round(tempMaxDel, 2);
				tempMaxDel = tempMaxDel - izbrisati;
				tempMaxDel = System.Math.Round(tempMaxDel, 2);
				razdIznosBroj[maksDelPoz] = tempMaxDel;
			}
			else if(zbir < iznosBroj)
			{
				double dodati = iznosBroj - zbir;
				dodati = System.Math.Round(dodati, 2);
				double tempMaxDel = (double)razdIznosBroj[maksDelPoz];
				tempMaxDel = System.Math.Round(tempMaxDel, 2);
				tempMaxDel = tempMaxDel + dodati;
				tempMaxDel = System.Math.Round(tempMaxDel, 2);
				razdIznosBroj[maksDelPoz] = tempMaxDel;
			}

			for(int i = 0; i < razdIznosBroj.Count; i++ )
			{
				double tren = (double) razdIznosBroj[i];
				tren = System.Math.Round(tren, 2);
				// ToString uses the current culture, and usaglasiDecSeparator then turns its
				// separator into a dot for the result lists.
				string str = tren.ToString();
				str = usaglasiDecSeparator(str);
				razdIznos.Add(str);
			}
		}

		/* Za Nordevel pomocna funk za ars program */
		public static void duplikatNordevel(ref string analiza)
		{
			// Replaces analiza with kupacNordevel only when that name, compared without regard to
			// letter case, first occurs at index 1 of analiza. A match at index 0 or later than 1
			// leaves analiza unchanged.
			string subAnaliza = analiza.ToLower();
			string kupac = kupacNordevel.ToLower();
			int pos = subAnaliza.IndexOf(kupac);
			if(pos == 1)
			{
				analiza = kupacNordevel;
			}
		}

		/*********************************** BROJ ANEKS POLISA ************************************/
		/* *Auto broj* - polise aneksa */
		public static string nadjiBrojAneksPolisa(string brojPolisa, bool obracun)
		{
			// Builds the next annex number by adding "/A", or "/O" when obracun is true, to the
			// policy number, followed by a counter: with "P/A1" and "P/A2" present it returns
			// "P/A3". If the query throws, the server message is shown and "" is returned.
			string brojPol = "";
			string oznaka = "/A";
			if(obracun)
			{
				oznaka = "/O";
			}
			string oznakaAneks = brojPolisa + oznaka;

			System.Collections.ArrayList stariAneksi =
				new System.Collections.ArrayList();
			string upit = upitNadjiBrojAneksPolisa(oznakaAneks);
			System.Data.DataTable dt;

			try
			{
				dt = DBPersistance.DbSelect.Select(upit, "");
				if(dt.Rows.Count > 0)
				{
					string neki;
					foreach(System.Data.DataRow red in dt.Rows)
					{
						if(red.RowState == System.Data.DataRowState.Deleted)
						{
							continue;
						}
						neki = red["BROJ"].ToString();
						stariAneksi.Add(neki);
					}
				}

			}
				catch
			{
				ObavestenjePukoServer();
				return brojPol;
			}

			int brojZadnjiAneks = nadjiBrojZadnjiAneks(ref stariAneksi,
				oznakaAneks);

			brojZadnjiAneks++;
			brojPol = oznakaAneks + brojZadnjiAneks.ToString();

			return brojPol;
		}

		/// <summary>
		/// Matches every policy number that starts with the annex base. The base is escaped before
		/// being quoted, and the trailing % makes it a prefix match.
		/// </summary>
		public static string upitNadjiBrojAneksPolisa(string oznakaAneksKlot)
		{
			string uslov = "";

			uslov += "SELECT ";
			uslov += "A.BROJ";
			uslov += " FROM ";
			uslov += "O_POLISA A";
			uslov += " WHERE ";
			uslov += "A.BROJ LIKE ";
			uslov += "'"+MySql.Data.MySqlClient.MySqlHelper.EscapeString(oznakaAneksKlot ?? "")+"%'";

			return uslov;
		}

		/// <summary>
		/// Parses the characters after the base length of each entry as an integer and keeps the
		/// largest. Entries whose tail does not parse, or that are no longer than the base, are
		/// skipped by the empty catch, and the result is 0 when none parse.
		/// </summary>
		private static int nadjiBrojZadnjiAneks(ref System.Collections.ArrayList
		listaOznaka, string oznakaAneksKlot)
		{
			int brojZadnji = 0;

			for(int i = 0; i < listaOznaka.Count; i++)
			{
				string oznaka = listaOznaka[i].ToString();
				int poz = oznaka.IndexOf(oznaka);
				string aneksCifra = "";
				if(poz == 0)
				{
					if(oznaka.Length > oznakaAneksKlot.Length)
					{
						aneksCifra = oznaka.Substring(oznakaAneksKlot.Length);
					}
				}
				try
				{
					int cifra = int.Parse(aneksCifra);
					if(cifra > brojZadnji)
					{
						brojZadnji = cifra;
					}
				} catch {}
			}

			return brojZadnji;
		}

		/************************************** XML **************************************/
		/* XML */
		public static string iskejpujAmpersend(string sirovo)
		{
			// Adds "amp;" after every ampersand, walking backwards so that insertions do not shift
			// unvisited characters, so "a&b" becomes "a&amp;b". Text already holding "&amp;" is
			// escaped again into "&amp;amp;".
			string konacno = sirovo;

			int pozicija = konacno.IndexOf("&");
			if(pozicija >= 0)
			{
				int len = konacno.Length-1;
				for(int i = len; i >= 0; i--)
				{
					char znak = konacno[i];
					string str = "";
					str += znak;
					if(string.Compare(str, "&", false) == 0)
					{
						string zamena = "amp;";
						konacno = konacno.Insert(i + 1, zamena);
					}
				}
			}
			
			return konacno;
		}
		/// <summary>
		/// Escapes only ampersands; other XML special characters pass through unchanged.
		/// </summary>
		public static string IskejpujXML(string sirovo)
		{
			string konacno = IskejpujAmpersend(sirovo);
			return konacno;
		}

		/// <summary>
		/// Private twin of iskejpujAmpersend with the same backward insertion of "amp;".
		/// </summary>
		private static string IskejpujAmpersend(string sirovo)
		{
			string konacno = sirovo;

			if(konacno.IndexOf("&") >= 0)
			{
				for(int i = konacno.Length - 1; i >= 0; i--)
				{
					string str = "" + konacno[i];
					if(string.Compare(str, "&", false) == 0)
					{
						konacno = konacno.Insert(i + 1, "amp;");
					}
				}
			}

			return konacno;
		}

		/******************************* INTERVALI OTPLATE PREMIJE *********************************/
		public static void sracunajRateKasko(double osnovica,
			double stopaPorez, ref double porez, ref double osnovicaPrvaRata, ref double
			osnovicaOstaleRate, int brojRata)
		{
			// Computes tax as osnovica times stopaPorez percent, rounded to cents. Each instalment
			// is the base divided by brojRata, rounded to a whole number, and the first instalment
			// takes the remainder. For 1000 in 3 instalments with a rate of 20, tax is 200, the
			// later instalments are 333 each, and the first is 334. brojRata must be positive.
			porez = osnovica * (stopaPorez / 100);
			porez = System.Math.Round(porez, 2);

			double temp = osnovica / (brojRata * 1.0);
			temp = System.Math.Round(temp, 2);
			// Whole-number rounding is banker's rounding: 5 in 2 instalments gives 2.5, rounded to
			// 2, so the first instalment becomes 3.
			osnovicaOstaleRate = System.Math.Round(temp, 0);
			double pom = osnovicaOstaleRate * (brojRata * 1.0);
			pom = System.Math.Round(pom, 2);
			double razlika = osnovica - pom;
			razlika = System.Math.Round(razlika, 2);
			osnovicaPrvaRata = osnovicaOstaleRate + razlika;
			osnovicaPrvaRata = System.Math.Round(osnovicaPrvaRata, 2);
		}

		/// <summary>
		/// Same instalment split as the overload above, without the tax step.
		/// </summary>
		public static void sracunajRateKasko (double osnovica, 
			ref double osnovicaPrvaRata, ref double osnovicaOstaleRate,
			int brojRata )
		{
			double temp = osnovica / (brojRata * 1.0);
			temp = System.Math.Round(temp, 2);
			osnovicaOstaleRate = System.Math.Round(temp, 0);
			double pom = osnovicaOstaleRate * (brojRata * 1.0);
			pom = System.Math.Round(pom, 2);
			double razlika = osnovica - pom;
			razlika = System.Math.Round(razlika, 2);
			osnovicaPrvaRata = osnovicaOstaleRate + razlika;
			osnovicaPrvaRata = System.Math.Round(osnovicaPrvaRata, 2);
		}

		/// <summary>
		/// Maps an instalment label to its code by exact, culture-sensitive comparison: the empty
		/// label gives 0, the four period labels give 1 to 4, and any other text gives -1.
		/// </summary>
		public static int mapirajIntervalRataPolisa(string intervalOpis)
		{
			int intervalBroj = -1;

			if(string.Compare(intervNemaIntervPolisaStr, intervalOpis) == 0)
			{
				intervalBroj = intervNemaIntervPolisaBroj;
			}
			else if(string.Compare(intervJedanMesecPolisaStr, intervalOpis) == 0)
			{
				intervalBroj = intervJedanMesecPolisaBroj;
			}
			else if(string.Compare(intervKvartalPolisaStr, intervalOpis) == 0)
			{
				intervalBroj = intervKvartalPolisaBroj;
			}
			else if(string.Compare(intervPolaGodPolisaStr, intervalOpis) == 0)
			{
				intervalBroj = intervPolaGodPolisaBroj;
			}
			else if(string.Compare(intervGodinaPolisaStr, intervalOpis) == 0)
			{
				intervalBroj = intervGodinaPolisaBroj;
			}

			return intervalBroj;
		}
	}
}
