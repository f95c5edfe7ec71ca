-- Osiguranje: tables and the seed rows the program needs.
-- Server: MariaDB/MySQL with lower_case_table_names=1 (the code spells tables in several cases).
-- Flags are TINYINT (not TINYINT(1)): the code reads them as numbers.

SET FOREIGN_KEY_CHECKS = 0;
SET NAMES utf8;

-- ---------------------------------------------------------------- registers

CREATE TABLE Grad (
  Grad INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Nad_Grad INT NULL,
  Naziv VARCHAR(100) NULL,
  PTTBroj VARCHAR(10) NULL,
  Upisao VARCHAR(50) NULL,
  Domace TINYINT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE O_SEKTORI (
  SEKTORI INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  SIFRA VARCHAR(20) NULL,
  NAZIV VARCHAR(255) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE O_KAP (
  KAP INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  SIFRA VARCHAR(20) NULL,
  NAZIV VARCHAR(255) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE Partner (
  Partner INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Grad INT NULL,
  Sifra VARCHAR(20) NULL,
  Naziv VARCHAR(255) NULL,
  PIB VARCHAR(20) NULL,
  Adresa VARCHAR(255) NULL,
  MatBroj VARCHAR(20) NULL,
  RegBroj VARCHAR(40) NULL,
  SifraDelatnosti VARCHAR(20) NULL,
  OpisDelatnosti VARCHAR(255) NULL,
  WWW VARCHAR(100) NULL,
  EMail VARCHAR(100) NULL,
  Lice VARCHAR(100) NULL,
  Telefon VARCHAR(100) NULL,
  Faks VARCHAR(100) NULL,
  Racun VARCHAR(100) NULL,
  Upisao VARCHAR(50) NULL,
  Arhiviran TINYINT NULL,
  PovezanoLice TINYINT NULL,
  Inostrani TINYINT NULL,
  Sektor INT NULL,
  DaLiFLice TINYINT NULL,
  FOREIGN KEY (Grad) REFERENCES Grad (Grad)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE Delatnosti (
  Delatnosti INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Naziv VARCHAR(255) NULL,
  Opis TEXT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE o_Osiguranje (
  Osiguranje INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Nad_Osiguranje INT NULL,
  Upitnik INT NULL,
  SifraNBS VARCHAR(10) NULL,
  SifraOsiguranja VARCHAR(20) NULL,
  Naziv VARCHAR(255) NULL,
  MINSamopridrzaj DECIMAL(18,2) NULL,
  MAXSamopridrzaj DECIMAL(18,2) NULL,
  Oznaka VARCHAR(10) NULL,
  OznakaStete VARCHAR(10) NULL,
  TehnickaPremijaProc DECIMAL(9,4) NULL,
  RezijskiDodatakProc DECIMAL(9,4) NULL,
  Arhiviran TINYINT NULL,
  NazivEngleski VARCHAR(255) NULL,
  FOREIGN KEY (Upitnik) REFERENCES o_Upitnik (Upitnik)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE o_Upitnik (
  Upitnik INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Naziv VARCHAR(255) NULL,
  Dokument VARCHAR(255) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE o_Valuta (
  Valuta INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Naziv VARCHAR(50) NULL,
  Oznaka VARCHAR(10) NULL,
  Lokalna TINYINT NOT NULL DEFAULT 0
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE o_KursnaLista (
  KursnaLista INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Valuta INT NULL,
  Datum DATE NULL,
  ProdajniKurs DECIMAL(18,4) NULL,
  SrednjiKurs DECIMAL(18,4) NULL,
  KupovniKurs DECIMAL(18,4) NULL,
  UNIQUE (Valuta, Datum),
  FOREIGN KEY (Valuta) REFERENCES o_Valuta (Valuta)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE o_Banka (
  Banka INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Naziv VARCHAR(255) NULL,
  Adresa VARCHAR(255) NULL,
  Telefon VARCHAR(100) NULL,
  Lice VARCHAR(100) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE o_BankaRacun (
  BankaRacun INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Banka INT NULL,
  Valuta INT NULL,
  Racun VARCHAR(50) NULL,
  Stanje DECIMAL(18,2) NULL,
  Instrukcije TEXT NULL,
  FOREIGN KEY (Banka) REFERENCES o_Banka (Banka),
  FOREIGN KEY (Valuta) REFERENCES o_Valuta (Valuta)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE PorezVrsta (
  PorezVrsta INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Naziv VARCHAR(100) NULL,
  Zakucano TINYINT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE Porez (
  Porez INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Naziv VARCHAR(100) NULL,
  PNP DECIMAL(5,2) NULL,
  PorezVrsta INT NULL,
  FOREIGN KEY (PorezVrsta) REFERENCES PorezVrsta (PorezVrsta)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE o_VrstaNovcanogToka (
  VrstaNovcanogToka INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Sifra VARCHAR(20) NULL,
  Naziv VARCHAR(255) NULL,
  Neutralno TINYINT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE o_Ugovor (
  Ugovor INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Partner INT NULL,
  Broj VARCHAR(40) NULL,
  Datum DATE NULL,
  Provizija DECIMAL(9,4) NULL,
  FOREIGN KEY (Partner) REFERENCES Partner (Partner)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE Sprema (
  Sprema INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Naziv VARCHAR(100) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE Radnik (
  Radnik INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Sifra VARCHAR(20) NULL,
  Ime VARCHAR(100) NULL,
  Prezime VARCHAR(100) NULL,
  JMBG VARCHAR(13) NULL,
  Sprema INT NULL,
  Grad INT NULL,
  Adresa VARCHAR(255) NULL,
  Telefon VARCHAR(100) NULL,
  FOREIGN KEY (Sprema) REFERENCES Sprema (Sprema),
  FOREIGN KEY (Grad) REFERENCES Grad (Grad)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE o_Parametar (
  Parametar INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Naziv VARCHAR(50) NULL UNIQUE,
  Vrednost TEXT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE o_MestoTroska (
  MestoTroska INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Nad_MestoTroska INT NULL,
  Sifra VARCHAR(20) NULL,
  Naziv VARCHAR(255) NULL,
  Komentar TEXT NULL,
  Arhiviran TINYINT NULL,
  FOREIGN KEY (Nad_MestoTroska) REFERENCES o_MestoTroska (MestoTroska)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE o_PravilaRaspodele (
  MestoTroska INT NOT NULL PRIMARY KEY,
  Stopa DECIMAL(9,4) NULL,
  FOREIGN KEY (MestoTroska) REFERENCES o_MestoTroska (MestoTroska)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE o_UzrokStete (
  UzrokStete INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Naziv VARCHAR(255) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE o_StatusStete (
  Status INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Naziv VARCHAR(100) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE o_VrstaStete (
  Vrsta INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Naziv VARCHAR(100) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE o_VrstaPolise (
  VrstaPolise INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Naziv VARCHAR(100) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE o_UslovOsiguranja (
  UslovOsiguranja INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Osiguranje INT NULL,
  Tekst TEXT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE o_Endorsment (
  Endorsment INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Naziv VARCHAR(255) NULL,
  Dokument VARCHAR(255) NULL,
  Domace TINYINT NULL,
  XML TEXT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE o_Ponuda (
  Ponuda INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Partner INT NULL,
  Osiguranje INT NULL,
  Broj INT NULL,
  Godina CHAR(2) NULL,
  DatumSlanja DATE NULL,
  DatumOdgovora DATE NULL,
  Arhiviran TINYINT NULL,
  FOREIGN KEY (Partner) REFERENCES Partner (Partner),
  FOREIGN KEY (Osiguranje) REFERENCES o_Osiguranje (Osiguranje)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- ---------------------------------------------------------------- policies

CREATE TABLE o_Polisa (
  Polisa INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Pred_Polisa INT NULL,
  Ponuda INT NULL,
  Ugovarac INT NULL,
  Broker INT NULL,
  Osiguranje INT NULL,
  Broj VARCHAR(40) NULL UNIQUE,
  VrstaPolise INT NULL,
  DatumPolise DATE NULL,
  DatumPocetka DATE NULL,
  VremePocetka VARCHAR(10) NULL,
  DatumZavrsetka DATE NULL,
  VremeZavrsetka VARCHAR(10) NULL,
  DatumPocetkaAK DATE NULL,
  DatumZavrsetkaAK DATE NULL,
  Tekst TEXT NULL,
  Predmet TEXT NULL,
  Komentar TEXT NULL,
  ListPokrica VARCHAR(100) NULL,
  BrojDana INT NULL,
  Valuta INT NULL,
  Kurs DECIMAL(18,4) NULL,
  SumaOsiguranja DECIMAL(18,2) NULL,
  IznosCarine DECIMAL(18,2) NULL,
  UkupnaSumaOsiguranja DECIMAL(18,2) NULL,
  Premija DECIMAL(18,2) NULL,
  Kolicina DECIMAL(18,2) NULL,
  UkupnaPremija DECIMAL(18,2) NULL,
  RezijskiDodatak DECIMAL(18,2) NULL,
  RezijskiDodatakProc DECIMAL(9,4) NULL,
  TehnickaPremija DECIMAL(18,2) NULL,
  TehnickaPremijaProc DECIMAL(9,4) NULL,
  ProvizijaBrokera DECIMAL(18,2) NULL,
  ProvizijaBrokeraProc DECIMAL(9,4) NULL,
  NaNeodredjeno TINYINT NULL,
  Arhiviran TINYINT NULL,
  Storniran TINYINT NULL,
  T_VrstaTransporta VARCHAR(100) NULL,
  T_BrojPozicije VARCHAR(100) NULL,
  T_BrojZakljucka VARCHAR(100) NULL,
  T_BrojUpisa VARCHAR(100) NULL,
  T_Pakovanje VARCHAR(100) NULL,
  T_Roba VARCHAR(100) NULL,
  T_DatumOtpreme DATE NULL,
  T_PrevoznoSredstvo VARCHAR(100) NULL,
  T_NaPalubi TINYINT NULL,
  T_PodPalubom TINYINT NULL,
  T_Relacija VARCHAR(100) NULL,
  T_Rizici TEXT NULL,
  T_PremijaNaDT DECIMAL(18,2) NULL,
  T_MestoPrijave VARCHAR(100) NULL,
  T_DatumPrijave DATE NULL,
  T_DatumPrijema DATE NULL,
  T_Valuta INT NULL,
  T_Kurs DECIMAL(18,4) NULL,
  T_IznosCarine DECIMAL(18,2) NULL,
  T_Devizna TINYINT NULL,
  S_RezijskiDodatak DECIMAL(18,2) NULL,
  S_RezijskiDodatakProc DECIMAL(9,4) NULL,
  S_TehnickaPremija DECIMAL(18,2) NULL,
  S_TehnickaPremijaProc DECIMAL(9,4) NULL,
  S_ProvizijaBrokera DECIMAL(18,2) NULL,
  S_ProvizijaBrokeraProc DECIMAL(9,4) NULL,
  DatumStorno DATE NULL,
  KURSOBRPREMIJE DECIMAL(18,4) NULL,
  VRSTAKURSOBRPREMIJE INT NULL,
  FOREIGN KEY (Ugovarac) REFERENCES Partner (Partner),
  FOREIGN KEY (Broker) REFERENCES Partner (Partner),
  FOREIGN KEY (Osiguranje) REFERENCES o_Osiguranje (Osiguranje),
  FOREIGN KEY (Ponuda) REFERENCES o_Ponuda (Ponuda)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE o_PolisaStavka (
  PolisaStavka INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Polisa INT NULL,
  Opis VARCHAR(255) NULL,
  Tarifa VARCHAR(20) NULL,
  TarifnaGrupa VARCHAR(20) NULL,
  UcesceSteta DECIMAL(9,2) NULL,
  OpisUcesceSteta VARCHAR(255) NULL,
  DoplPopust INT NULL,
  SumaOsiguranja DECIMAL(18,2) NULL,
  PremijskaStopa DECIMAL(12,6) NULL,
  Premija DECIMAL(18,2) NULL,
  T_SumaOsiguranja DECIMAL(18,2) NULL,
  T_PremijskaStopa DECIMAL(12,6) NULL,
  T_Premija DECIMAL(18,2) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE o_Osiguranici (
  Polisa INT NOT NULL,
  Partner INT NOT NULL,
  PRIMARY KEY (Polisa, Partner),
  FOREIGN KEY (Partner) REFERENCES Partner (Partner)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE o_Osiguravac (
  Osiguravac INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Partner INT NULL,
  Polisa INT NULL,
  RezijskiDodatak DECIMAL(18,2) NULL,
  RezijskiDodatakProc DECIMAL(9,4) NULL,
  TehnickaPremija DECIMAL(18,2) NULL,
  TehnickaPremijaProc DECIMAL(9,4) NULL,
  ProvizijaBrokera DECIMAL(18,2) NULL,
  ProvizijaBrokeraProc DECIMAL(9,4) NULL,
  Provizija DECIMAL(18,2) NULL,
  ProvizijaProc DECIMAL(9,4) NULL,
  Datum DATE NULL,
  BrojDana INT NULL,
  Reosiguranje TINYINT NULL,
  Fakultativ TINYINT NULL,
  FOREIGN KEY (Partner) REFERENCES Partner (Partner)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE o_PolisaUslovi (
  Polisa INT NOT NULL,
  UslovOsiguranja INT NOT NULL,
  PRIMARY KEY (Polisa, UslovOsiguranja)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE o_PolisaEndorsmenti (
  Polisa INT NOT NULL,
  Endorsment INT NOT NULL,
  RB INT NULL,
  PRIMARY KEY (Polisa, Endorsment),
  FOREIGN KEY (Endorsment) REFERENCES o_Endorsment (Endorsment)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE o_MMS (
  Polisa INT NOT NULL PRIMARY KEY,
  Naslov VARCHAR(255) NULL,
  NazivReda1 VARCHAR(255) NULL,
  VrednostReda1 VARCHAR(255) NULL,
  NazivReda2 VARCHAR(255) NULL,
  VrednostReda2 VARCHAR(255) NULL,
  Napomena TEXT NULL,
  Datum DATE NULL,
  ClanKomisije1 VARCHAR(100) NULL,
  ClanKomisije2 VARCHAR(100) NULL,
  ClanKomisije3 VARCHAR(100) NULL,
  SumaOsiguranja DECIMAL(18,2) NULL,
  MMS DECIMAL(18,2) NULL,
  MMSProc DECIMAL(9,4) NULL,
  Samopridrzaj DECIMAL(18,2) NULL,
  SamopridrzajProc DECIMAL(9,4) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE o_polisaklinickaekstra (
  Polisa INT NOT NULL PRIMARY KEY,
  NazivStudije VARCHAR(255) NULL,
  BrojProtokola VARCHAR(100) NULL,
  BrojPacijenataOd VARCHAR(20) NULL,
  BrojPacijenataDo VARCHAR(20) NULL,
  BrojFaze VARCHAR(20) NULL,
  Fransiza DECIMAL(18,2) NULL,
  FransProc DECIMAL(9,4) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE o_istrazivac (
  IDIstrazivac INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  ImePrezime VARCHAR(255) NULL,
  NazivInstitucije VARCHAR(255) NULL,
  Adresa VARCHAR(255) NULL,
  Grad VARCHAR(255) NULL,
  Drzava VARCHAR(255) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE o_polisaistrazivaci (
  Polisa INT NOT NULL,
  IDIstrazivac INT NOT NULL,
  PRIMARY KEY (Polisa, IDIstrazivac)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE o_polisarate (
  Polisa INT NOT NULL PRIMARY KEY,
  BrojRata INT NULL,
  IntervalRate VARCHAR(30) NULL,
  DatumPrveRate DATE NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE O_TERPOKRPREDMOSIG (
  TERPOKRPREDMOSIG INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  POLISA INT NULL,
  TERITORIJALNOPOKRICE VARCHAR(100) NULL,
  VOZILOVRSTA VARCHAR(100) NULL,
  VOZILOMARKA VARCHAR(100) NULL,
  VOZILOTIP VARCHAR(100) NULL,
  NAMENA VARCHAR(100) NULL,
  REGBROJ VARCHAR(100) NULL,
  ZAPREMINA VARCHAR(100) NULL,
  SNAGA VARCHAR(100) NULL,
  NOSIVOST VARCHAR(100) NULL,
  SASIJABROJ VARCHAR(100) NULL,
  MOTORBROJ VARCHAR(100) NULL,
  REGMESTABROJ VARCHAR(100) NULL,
  GODINAPROIZV VARCHAR(100) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- ---------------------------------------------------------------- documents

CREATE TABLE f_DokumentVrsta (
  DokumentVrsta INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Naziv VARCHAR(100) NULL,
  Opis TEXT NULL,
  Prihod INT NULL,
  Arhiviran TINYINT NULL,
  Zakucano TINYINT NOT NULL DEFAULT 0,
  Prefiks VARCHAR(20) NULL,
  Izvod TINYINT NOT NULL DEFAULT 0
) ENGINE=InnoDB DEFAULT CHARSET=utf8 AUTO_INCREMENT=257;

CREATE TABLE o_Dokument (
  Dokument INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Polisa INT NULL,
  Steta INT NULL,
  Partner INT NULL,
  DokumentVrsta INT NULL,
  DokumentPodvrsta INT NULL,
  Broj VARCHAR(40) NULL,
  Napomena TEXT NULL,
  DatumIzdavanja DATE NULL,
  DatumPrijema DATE NULL,
  DatumPocetka DATE NULL,
  DatumZavrsetka DATE NULL,
  BankaRacun INT NULL,
  Valuta INT NULL,
  Kurs DECIMAL(18,4) NULL,
  IznosOsnovica DECIMAL(18,2) NULL,
  IznosPDV DECIMAL(18,2) NULL,
  StopaPDV DECIMAL(5,2) NULL,
  Arhiviran TINYINT NULL,
  Storniran TINYINT NULL,
  Azurirano DATETIME NULL,
  Blagajna TINYINT NULL,
  DeviznaKlauzula INT NULL,
  KursDevKlauzula INT NULL,
  FOREIGN KEY (Partner) REFERENCES Partner (Partner),
  FOREIGN KEY (DokumentVrsta) REFERENCES f_DokumentVrsta (DokumentVrsta),
  FOREIGN KEY (Valuta) REFERENCES o_Valuta (Valuta),
  FOREIGN KEY (BankaRacun) REFERENCES o_BankaRacun (BankaRacun)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE o_DokumentStavka (
  DokumentStavka INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Dokument INT NULL,
  Polisa INT NULL,
  Partner INT NULL,
  Porez INT NULL,
  Osiguranje INT NULL,
  Steta INT NULL,
  VrstaNovcanogToka INT NULL,
  Naziv VARCHAR(255) NULL,
  IznosOsnovica DECIMAL(18,2) NULL,
  IznosPDV DECIMAL(18,2) NULL,
  StopaPDV DECIMAL(5,2) NULL,
  Uplata TINYINT NULL,
  Rezija TINYINT NULL,
  Prihod INT NULL,
  Materijalna TINYINT NULL,
  FOREIGN KEY (Dokument) REFERENCES o_Dokument (Dokument) ON DELETE CASCADE,
  FOREIGN KEY (Partner) REFERENCES Partner (Partner),
  FOREIGN KEY (Porez) REFERENCES Porez (Porez)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE o_DokumentStavkaVeza (
  DokumentStavkaVeza INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  DokumentStavka INT NULL,
  Dokument INT NULL,
  Dokument_Stavka INT NULL,
  Iznos DECIMAL(18,2) NULL,
  FOREIGN KEY (DokumentStavka) REFERENCES o_DokumentStavka (DokumentStavka) ON DELETE CASCADE
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE o_DokumentVeza (
  DokumentVlasnik INT NOT NULL,
  DokumentPripadajuci INT NOT NULL,
  PRIMARY KEY (DokumentVlasnik, DokumentPripadajuci)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE O_DOSPECERATE (
  DOKUMENT INT NOT NULL,
  RBROJRATA INT NOT NULL,
  DATUMRATA DATE NULL,
  OSNOVICA DECIMAL(18,2) NULL,
  POREZ DECIMAL(18,2) NULL,
  PRIMARY KEY (DOKUMENT, RBROJRATA)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE o_RaspodelaTroska (
  MestoTroska INT NOT NULL,
  Dokument INT NOT NULL,
  Iznos DECIMAL(18,2) NULL,
  IznosProc DECIMAL(9,4) NULL,
  PRIMARY KEY (MestoTroska, Dokument),
  FOREIGN KEY (MestoTroska) REFERENCES o_MestoTroska (MestoTroska),
  FOREIGN KEY (Dokument) REFERENCES o_Dokument (Dokument) ON DELETE CASCADE
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE f_DokumentSpolja (
  DokumentSpolja INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Broj VARCHAR(40) NULL,
  IDDokumenta INT NULL,
  Vrsta INT NULL,
  DatumDokumenta DATE NULL,
  Partner INT NULL,
  Stornirano TINYINT NULL DEFAULT 0,
  DatumStorno DATE NULL,
  RazlogStorno VARCHAR(255) NULL,
  Knjizeno TINYINT NOT NULL DEFAULT 0,
  Zabrana TINYINT NOT NULL DEFAULT 0
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE f_DokumentIznosi (
  DokumentIznosi INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  DokumentIznutra INT NULL,
  DokumentSpolja INT NULL,
  Iznos DECIMAL(18,2) NULL,
  IznosOsnov DECIMAL(18,2) NULL,
  IznosPDV DECIMAL(18,2) NULL,
  StopaPDV DECIMAL(5,2) NULL,
  MestoTroska INT NULL,
  Porez INT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE F_DOKUMENTIZNUTRA (
  DOKUMENTIZNUTRA INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  BROJ VARCHAR(40) NULL,
  VRSTA INT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- ---------------------------------------------------------------- claims

CREATE TABLE o_Steta (
  Steta INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Polisa INT NULL,
  Osiguranje INT NULL,
  Partner INT NULL,
  Ostecenik INT NULL,
  Status INT NULL,
  Vrsta INT NULL,
  Broj INT NULL,
  Godina INT NULL,
  Slovo VARCHAR(5) NULL,
  DatumPrijave DATE NULL,
  DatumStete DATE NULL,
  DatumPodnosenja DATE NULL,
  DatumKompletiranja DATE NULL,
  DatumIsplate DATE NULL,
  DatumReaktivacije DATE NULL,
  Reaktiviran TINYINT NULL,
  SumaOsiguranja DECIMAL(18,2) NULL,
  Iznos DECIMAL(18,2) NULL,
  Osteceno VARCHAR(255) NULL,
  Valuta INT NULL,
  Kurs DECIMAL(18,4) NULL,
  Arhiviran TINYINT NULL,
  Storniran TINYINT NULL,
  FOREIGN KEY (Polisa) REFERENCES o_Polisa (Polisa),
  FOREIGN KEY (Partner) REFERENCES Partner (Partner),
  FOREIGN KEY (Ostecenik) REFERENCES Partner (Partner),
  FOREIGN KEY (Status) REFERENCES o_StatusStete (Status)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE o_IstorijaStatusa (
  Status INT NOT NULL,
  Steta INT NOT NULL,
  Datum DATE NULL,
  PRIMARY KEY (Status, Steta)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE o_StetaUzroci (
  Steta INT NOT NULL,
  UzrokStete INT NOT NULL,
  PRIMARY KEY (Steta, UzrokStete),
  FOREIGN KEY (UzrokStete) REFERENCES o_UzrokStete (UzrokStete)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE o_Likvidacija (
  Likvidacija INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Steta INT NULL,
  Broj INT NULL,
  UsloviOsiguranja TEXT NULL,
  Datum DATE NULL,
  TekstLikvidacije1 TEXT NULL,
  TekstLikvidacije2 TEXT NULL,
  Regres VARCHAR(255) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE o_LikvidacijaUslovi (
  Likvidacija INT NOT NULL,
  UslovOsiguranja INT NOT NULL,
  PRIMARY KEY (Likvidacija, UslovOsiguranja),
  FOREIGN KEY (Likvidacija) REFERENCES o_Likvidacija (Likvidacija) ON DELETE CASCADE
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE o_Obracun (
  Obracun INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Likvidacija INT NULL,
  TekstSume TEXT NULL,
  Suma DECIMAL(18,2) NULL,
  Iznos DECIMAL(18,2) NULL,
  Amortizacija DECIMAL(18,2) NULL,
  Spaseno DECIMAL(18,2) NULL,
  Ostalo DECIMAL(18,2) NULL,
  Fransiza DECIMAL(18,2) NULL,
  Akontacija DECIMAL(18,2) NULL,
  Isplata DECIMAL(18,2) NULL,
  Valuta INT NULL,
  ObrIsplata DECIMAL(18,2) NULL,
  ObrValuta INT NULL,
  Kurs DECIMAL(18,4) NULL,
  ObrSuma DECIMAL(18,2) NULL,
  ObrIznos DECIMAL(18,2) NULL,
  ObrAmortizacija DECIMAL(18,2) NULL,
  ObrSpaseno DECIMAL(18,2) NULL,
  ObrOstalo DECIMAL(18,2) NULL,
  ObrFransiza DECIMAL(18,2) NULL,
  ObrAkontacija DECIMAL(18,2) NULL,
  Osnov TEXT NULL,
  TekstObracuna TEXT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE O_OBRSTETADOK (
  OBRSTETADOK INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  OZNAKA VARCHAR(40) NULL UNIQUE,
  DATUM DATE NULL,
  STETA INT NULL,
  LIKVIDACIJA INT NULL,
  UNIQUE (STETA, LIKVIDACIJA)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- ---------------------------------------------------------------- bordereaux and numbering

CREATE TABLE O_BORDERODOK (
  BORDERODOK INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  OZNAKA VARCHAR(40) NULL,
  DATUM DATE NULL,
  STORNIRAN TINYINT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- VRSTA: 220 premije, 221 štete, 222 fakultativi (Razno.idBorderoREO*)
CREATE TABLE O_BORDEROREODOK (
  BORDEROREODOK INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  OZNAKA VARCHAR(40) NULL,
  DATUM DATE NULL,
  STORNIRAN TINYINT NULL,
  VRSTA INT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE O_BORDEROREODOKELEMENTI (
  BORDEROREODOK INT NOT NULL,
  OSIGURAVAC INT NOT NULL,
  PRIMARY KEY (BORDEROREODOK, OSIGURAVAC)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE O_BORDERODOKSPOLJA (
  BORDERODOKSPOLJA INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  REDNIBROJ INT NULL,
  OZNAKA VARCHAR(40) NULL,
  DATUM DATE NULL,
  PARTNER INT NULL,
  POLISABROJ VARCHAR(40) NULL,
  PERIODPOC DATE NULL,
  PERIODKRAJ DATE NULL,
  OSIGURANJE INT NULL,
  BRUTOPREMIJA DECIMAL(18,2) NULL,
  TEHNICKIDEO DECIMAL(18,2) NULL,
  REZIJSKIDODATAK DECIMAL(18,2) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE o_Bordero (
  Bordero INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Osiguravac INT NULL,
  Premija DECIMAL(18,2) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE O_MMSDOK (
  MMSDOK INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  OZNAKA VARCHAR(40) NULL UNIQUE,
  DATUM DATE NULL,
  MMSPOLISA INT NULL UNIQUE
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE F_FISKALNA_GODINA (
  GODINA INT NOT NULL PRIMARY KEY,
  AKTIVNO TINYINT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- ---------------------------------------------------------------- users and rights

-- OVLASTI: six '0'/'1' flags: user accounts, document accuracy, registers, policies,
-- claims and settlements, guest in premium review.
CREATE TABLE F_OVLASCENJA (
  OVLASCENJA INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  OVLASTI VARCHAR(255) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE F_KORISNICI (
  KORISNICI INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  NAZIV VARCHAR(50) NULL UNIQUE,
  LOZINKA VARCHAR(50) NULL,
  OVLASCENJA INT NULL,
  FOREIGN KEY (OVLASCENJA) REFERENCES F_OVLASCENJA (OVLASCENJA)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

SET FOREIGN_KEY_CHECKS = 1;

-- ---------------------------------------------------------------- seed rows

INSERT INTO f_DokumentVrsta (DokumentVrsta, Naziv, Prefiks, Arhiviran, Zakucano, Izvod) VALUES
  (1, 'Faktura partnera', 'FP', 0, 1, 0),
  (2, 'Faktura', 'F', 0, 1, 0),
  (3, 'Kratkoročni plasmani', 'KP', 0, 1, 0),
  (4, 'Izvod', 'IZ', 0, 1, 1),
  (5, 'Knjižno zaduženje', 'KZ', 0, 1, 0),
  (6, 'Knjižno odobrenje', 'KO', 0, 1, 0),
  (13, 'Naknada štete', 'NS', 0, 1, 0),
  (14, 'Početno stanje partnera', 'PS', 0, 1, 0),
  (15, 'Obračun prenosne premije', 'OPP', 0, 1, 0),
  (16, 'Obračun aktivne prenosne premije saosiguranja', 'OPPAS', 0, 1, 0),
  (17, 'Obračun pasivne prenosne premije saosiguranja', 'OPPPS', 0, 1, 0),
  (18, 'Obračun prenosne premije reosiguranja', 'OPPR', 0, 1, 0),
  (23, 'Rezervacija štete', 'RS', 0, 1, 0),
  (25, 'Provizija brokera', 'PB', 0, 1, 0),
  (26, 'Pasivna premija saosiguranja', 'PPS', 0, 1, 0),
  (27, 'Pasivna premija reosiguranja', 'PPR', 0, 1, 0),
  (28, 'Učešće saosiguravača u šteti', 'USS', 0, 1, 0),
  (29, 'Učešće reosiguravača u šteti', 'URS', 0, 1, 0),
  (211, 'Obračun naknade štete', 'ONS', 0, 1, 0),
  (223, 'MMŠ', 'MMS', 0, 1, 0),
  (256, 'Faktura auto-kasko', 'FAK', 0, 1, 0);

INSERT INTO F_FISKALNA_GODINA (GODINA, AKTIVNO) VALUES (YEAR(CURDATE()), 1);

INSERT INTO o_StatusStete (Status, Naziv) VALUES
  (1, 'Redovna'), (2, 'Prigovor'), (3, 'Sudska'), (4, 'Zaključena');

INSERT INTO o_VrstaPolise (VrstaPolise, Naziv) VALUES
  (1, 'Osnovna polisa'), (2, 'Saosiguravanje'), (3, 'Reosiguravanje');

INSERT INTO o_Valuta (Valuta, Naziv, Oznaka, Lokalna) VALUES
  (1, 'Dinar', 'Din', 1), (2, 'Evro', 'EUR', 0);

INSERT INTO o_Parametar (Naziv, Vrednost) VALUES
  ('O_Sediste', 'Beograd'), ('O_NazivFirme', 'Osiguranje a.d.o.');

INSERT INTO PorezVrsta (PorezVrsta, Naziv, Zakucano) VALUES
  (1, 'PDV', 1), (2, 'Bez poreza', 1);

INSERT INTO Porez (Porez, Naziv, PNP, PorezVrsta) VALUES
  (1, 'Oslobođeno poreza', 0.00, 2);

INSERT INTO Grad (Grad, Nad_Grad, Naziv, PTTBroj, Domace) VALUES
  (1, NULL, 'Srbija', '', 1);

INSERT INTO F_OVLASCENJA (OVLASCENJA, OVLASTI) VALUES (1, '111110');

INSERT INTO F_KORISNICI (NAZIV, LOZINKA, OVLASCENJA) VALUES ('admin', 'admin', 1);
