<?xml version="1.0" encoding="UTF-8"?>
<!-- Policy (FormPolisa, "Štampa polise"): Polisa with its nested Stavka rows, and the Endorsment rows.
     InoPolisa, PolisaNezgoda, PolisaTransporta(Ino) and PolisaKlinicka import it. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns="http://www.w3.org/1999/xhtml">
	<xsl:include href="Osnova.xsl"/>
	<xsl:param name="UgovaracGrad"/>
	<xsl:param name="Sediste"/>
	<xsl:param name="Datum"/>
	<xsl:variable name="tBroj">br.</xsl:variable>
	<xsl:variable name="tSifra">Šifra osiguranja</xsl:variable>
	<xsl:variable name="tPrethodna">Prethodna polisa</xsl:variable>
	<xsl:variable name="tNovo">nova polisa</xsl:variable>
	<xsl:variable name="tUgovarac">Ugovarač osiguranja</xsl:variable>
	<xsl:variable name="tMatBroj">Matični broj</xsl:variable>
	<xsl:variable name="tOsiguranici">Osiguranici</xsl:variable>
	<xsl:variable name="tTrajanje">Trajanje osiguranja</xsl:variable>
	<xsl:variable name="tOd">od</xsl:variable>
	<xsl:variable name="tDo">do</xsl:variable>
	<xsl:variable name="tDana">dana</xsl:variable>
	<xsl:variable name="tPredmet">Predmet osiguranja</xsl:variable>
	<xsl:variable name="tListPokrica">List pokrića</xsl:variable>
	<xsl:variable name="tOpis">Opis</xsl:variable>
	<xsl:variable name="tTarifa">Tarifa</xsl:variable>
	<xsl:variable name="tTarifnaGrupa">Tarifna grupa</xsl:variable>
	<xsl:variable name="tSuma">Suma osiguranja</xsl:variable>
	<xsl:variable name="tStopa">Premijska stopa</xsl:variable>
	<xsl:variable name="tPremija">Premija</xsl:variable>
	<xsl:variable name="tUcesce">Učešće u šteti %</xsl:variable>
	<xsl:variable name="tUkupnaPremija">Ukupna premija</xsl:variable>
	<xsl:variable name="tKurs">Kurs</xsl:variable>
	<xsl:variable name="tUslovi">Uslovi osiguranja</xsl:variable>
	<xsl:variable name="tKomentar">Napomena</xsl:variable>
	<xsl:variable name="tEndorsmenti">Endorsmenti / prilozi</xsl:variable>
	<xsl:variable name="tOsiguravac">Osiguravač</xsl:variable>
	<xsl:variable name="tNaslov">POLISA OSIGURANJA</xsl:variable>
	<xsl:template match="/Rezultat">
		<html>
			<head><title><xsl:value-of select="$tNaslov"/></title></head>
			<body>
				<xsl:for-each select="Polisa">
					<h3><xsl:value-of select="concat($tNaslov, ' ', $tBroj, ' ', PolisaBroj)"/></h3>
					<h4><xsl:value-of select="OsiguranjeNaziv"/></h4>
					<p>
						<xsl:value-of select="concat($tSifra, ': ', OsiguranjeSifra, ' ', SifraOsiguranja)"/><br/>
						<xsl:value-of select="$tPrethodna"/>: <xsl:choose><xsl:when test="PredPolisaBroj"><xsl:value-of select="PredPolisaBroj"/></xsl:when><xsl:otherwise><xsl:value-of select="$tNovo"/></xsl:otherwise></xsl:choose>
					</p>
					<p>
						<xsl:value-of select="$tUgovarac"/>: <b><xsl:value-of select="UgovaracNaziv"/></b><br/>
						<xsl:value-of select="concat(UgovaracAdresa, ', ', $UgovaracGrad)"/><br/>
						<xsl:value-of select="concat(PIBJMBG, ' ', UgovaracPIB, ', ', $tMatBroj, ': ', UgovaracMatBroj)"/>
					</p>
					<xsl:call-template name="osiguranici"/>
					<p>
						<xsl:value-of select="$tTrajanje"/>: <xsl:call-template name="rok"/><xsl:value-of select="concat(', ', $tOd, ' ')"/>
						<xsl:apply-templates select="DatumPocetka" mode="datum"/><xsl:value-of select="concat(' ', VremePocetka, ' ', $tDo, ' ')"/>
						<xsl:apply-templates select="DatumZavrsetka" mode="datum"/><xsl:value-of select="concat(' ', VremeZavrsetka, ' (', BrojDana, ' ', $tDana, ')')"/>
					</p>
					<xsl:if test="Predmet"><p style="white-space: pre-line"><xsl:value-of select="concat($tPredmet, ': ', Predmet)"/></p></xsl:if>
					<xsl:if test="Tekst"><p style="white-space: pre-line"><xsl:value-of select="Tekst"/></p></xsl:if>
					<p><xsl:value-of select="concat($tListPokrica, ': ', ListPokrica)"/></p>
					<xsl:call-template name="posebno"/>
					<table border="1" cellspacing="0" cellpadding="2">
						<tr>
							<th><xsl:value-of select="$tOpis"/></th><th><xsl:value-of select="$tTarifa"/></th><th><xsl:value-of select="$tTarifnaGrupa"/></th>
							<th><xsl:value-of select="$tSuma"/></th><th><xsl:value-of select="$tStopa"/></th>
							<th><xsl:value-of select="concat($tPremija, ' (', ValutaOznaka, ')')"/></th><th><xsl:value-of select="$tUcesce"/></th>
						</tr>
						<xsl:for-each select="Stavka">
							<tr>
								<td><xsl:value-of select="Opis"/></td>
								<td><xsl:value-of select="Tarifa"/></td>
								<td><xsl:value-of select="TarifnaGrupa"/></td>
								<td align="right"><xsl:value-of select="concat(IznosOsiguranja, ' ', Oznaka)"/></td>
								<td align="right"><xsl:apply-templates select="PremijskaStopa" mode="stopa"/></td>
								<td align="right"><xsl:apply-templates select="Premija" mode="iznos"/></td>
								<td><xsl:apply-templates select="UcesceSteta" mode="iznos"/><xsl:if test="OpisUcesceSteta"> (<xsl:value-of select="OpisUcesceSteta"/>)</xsl:if></td>
							</tr>
						</xsl:for-each>
					</table>
					<xsl:call-template name="premija"/>
					<xsl:if test="UsloviOsiguranja"><p><xsl:value-of select="concat($tUslovi, ': ', UsloviOsiguranja)"/></p></xsl:if>
					<xsl:if test="Komentar"><p style="white-space: pre-line"><xsl:value-of select="concat($tKomentar, ': ', Komentar)"/></p></xsl:if>
				</xsl:for-each>
				<xsl:if test="Endorsment">
					<h4><xsl:value-of select="$tEndorsmenti"/></h4>
					<xsl:for-each select="Endorsment">
						<p><b><xsl:value-of select="concat(RB, '. ', Naziv)"/></b></p>
						<p style="white-space: pre-line"><xsl:value-of select="XML"/></p>
					</xsl:for-each>
				</xsl:if>
				<p><xsl:value-of select="concat($Sediste, ', ', $Datum)"/></p>
				<table width="100%"><tr>
					<td><xsl:value-of select="$tUgovarac"/><br/><br/>____________________</td>
					<td align="right"><xsl:value-of select="$tOsiguravac"/><br/><br/>____________________</td>
				</tr></table>
			</body>
		</html>
	</xsl:template>
	<xsl:template name="osiguranici">
		<p style="white-space: pre-line"><xsl:value-of select="concat($tOsiguranici, ':&#10;', Osiguranici)"/></p>
	</xsl:template>
	<xsl:template name="rok">
		<xsl:value-of select="concat('polisa sa ', PolisaRokTrajanja, ' rokom trajanja')"/>
	</xsl:template>
	<!-- The transport data (PolisaTransporta) or the clinical study (PolisaKlinicka). -->
	<xsl:template name="posebno"/>
	<xsl:template name="premija">
		<p>
			<xsl:value-of select="concat($tSuma, ': ')"/><xsl:apply-templates select="UkupnaSumaOsiguranja" mode="iznos"/><xsl:value-of select="concat(' ', ValutaOznaka2)"/><br/>
			<xsl:value-of select="concat($tPremija, ': ', IznosPremije, ' ', ValutaOznaka2)"/><br/>
			<b><xsl:value-of select="concat($tUkupnaPremija, ': ', IznosUkupnePremije, ' ', ValutaOznaka2)"/></b><br/>
			<xsl:value-of select="concat($tKurs, ': ')"/><xsl:apply-templates select="Kurs" mode="kurs"/>
		</p>
	</xsl:template>
</xsl:stylesheet>
