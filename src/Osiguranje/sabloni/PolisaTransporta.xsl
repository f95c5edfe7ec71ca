<?xml version="1.0" encoding="UTF-8"?>
<!-- Transport policy (NBS codes 07..): the policy with its transport data. PolisaTransportaIno imports it. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns="http://www.w3.org/1999/xhtml">
	<xsl:import href="Polisa.xsl"/>
	<xsl:variable name="tNaslov">POLISA TRANSPORTNOG OSIGURANJA</xsl:variable>
	<xsl:variable name="tTransport">Podaci o prevozu</xsl:variable>
	<xsl:variable name="tVrstaTransporta">Vrsta transporta</xsl:variable>
	<xsl:variable name="tBrojPozicije">Broj pozicije</xsl:variable>
	<xsl:variable name="tBrojZakljucka">Broj zaključka</xsl:variable>
	<xsl:variable name="tBrojUpisa">Broj upisa</xsl:variable>
	<xsl:variable name="tRoba">Roba</xsl:variable>
	<xsl:variable name="tPakovanje">Pakovanje</xsl:variable>
	<xsl:variable name="tKolicina">Količina</xsl:variable>
	<xsl:variable name="tDatumOtpreme">Datum otpreme</xsl:variable>
	<xsl:variable name="tPrevoznoSredstvo">Prevozno sredstvo</xsl:variable>
	<xsl:variable name="tNaPalubi">Na palubi</xsl:variable>
	<xsl:variable name="tPodPalubom">Pod palubom</xsl:variable>
	<xsl:variable name="tDa">da</xsl:variable>
	<xsl:variable name="tNe">ne</xsl:variable>
	<xsl:variable name="tRelacija">Relacija</xsl:variable>
	<xsl:variable name="tRizici">Rizici</xsl:variable>
	<xsl:variable name="tPremijaNaDT">Premija na DT</xsl:variable>
	<xsl:variable name="tMestoPrijave">Mesto prijave</xsl:variable>
	<xsl:variable name="tDatumPrijave">Datum prijave</xsl:variable>
	<xsl:variable name="tDatumPrijema">Datum prijema</xsl:variable>
	<xsl:variable name="tValuta">Valuta</xsl:variable>
	<xsl:variable name="tIznosCarine">Iznos carine</xsl:variable>
	<xsl:variable name="tDevizna">Iznosi u devizama</xsl:variable>
	<xsl:template name="posebno">
		<h4><xsl:value-of select="$tTransport"/></h4>
		<table cellspacing="0" cellpadding="1">
			<tr><td><xsl:value-of select="$tVrstaTransporta"/></td><td><xsl:value-of select="T_VrstaTransporta"/></td></tr>
			<tr><td><xsl:value-of select="$tBrojPozicije"/></td><td><xsl:value-of select="T_BrojPozicije"/></td></tr>
			<tr><td><xsl:value-of select="$tBrojZakljucka"/></td><td><xsl:value-of select="T_BrojZakljucka"/></td></tr>
			<tr><td><xsl:value-of select="$tBrojUpisa"/></td><td><xsl:value-of select="T_BrojUpisa"/></td></tr>
			<tr><td><xsl:value-of select="$tRoba"/></td><td><xsl:value-of select="T_Roba"/></td></tr>
			<tr><td><xsl:value-of select="$tPakovanje"/></td><td><xsl:value-of select="T_Pakovanje"/></td></tr>
			<tr><td><xsl:value-of select="$tKolicina"/></td><td><xsl:apply-templates select="Kolicina" mode="iznos"/></td></tr>
			<tr><td><xsl:value-of select="$tDatumOtpreme"/></td><td><xsl:apply-templates select="T_DatumOtpreme" mode="datum"/></td></tr>
			<tr><td><xsl:value-of select="$tPrevoznoSredstvo"/></td><td><xsl:value-of select="T_PrevoznoSredstvo"/></td></tr>
			<tr><td><xsl:value-of select="$tNaPalubi"/></td><td><xsl:call-template name="daNe"><xsl:with-param name="da" select="NaPalubi = 'R'"/></xsl:call-template></td></tr>
			<tr><td><xsl:value-of select="$tPodPalubom"/></td><td><xsl:call-template name="daNe"><xsl:with-param name="da" select="PodPalubom = 'R'"/></xsl:call-template></td></tr>
			<tr><td><xsl:value-of select="$tRelacija"/></td><td><xsl:value-of select="T_Relacija"/></td></tr>
			<tr><td><xsl:value-of select="$tRizici"/></td><td style="white-space: pre-line"><xsl:value-of select="T_Rizici"/></td></tr>
			<tr><td><xsl:value-of select="$tPremijaNaDT"/></td><td><xsl:apply-templates select="T_PremijaNaDT" mode="iznos"/></td></tr>
			<tr><td><xsl:value-of select="$tMestoPrijave"/></td><td><xsl:value-of select="T_MestoPrijave"/></td></tr>
			<tr><td><xsl:value-of select="$tDatumPrijave"/></td><td><xsl:apply-templates select="T_DatumPrijave" mode="datum"/></td></tr>
			<tr><td><xsl:value-of select="$tDatumPrijema"/></td><td><xsl:apply-templates select="T_DatumPrijema" mode="datum"/></td></tr>
			<tr><td><xsl:value-of select="$tValuta"/></td><td><xsl:value-of select="T_ValutaOznaka"/></td></tr>
			<tr><td><xsl:value-of select="$tKurs"/></td><td><xsl:apply-templates select="T_Kurs" mode="kurs"/></td></tr>
			<tr><td><xsl:value-of select="$tIznosCarine"/></td><td><xsl:apply-templates select="T_IznosCarine" mode="iznos"/></td></tr>
			<tr><td><xsl:value-of select="$tDevizna"/></td><td><xsl:call-template name="daNe"><xsl:with-param name="da" select="T_Devizna = 1"/></xsl:call-template></td></tr>
		</table>
		<xsl:if test="Stavka/T_SumaOsiguranja">
			<table border="1" cellspacing="0" cellpadding="2">
				<tr>
					<th><xsl:value-of select="$tOpis"/></th><th><xsl:value-of select="concat($tSuma, ' (', T_ValutaOznaka, ')')"/></th>
					<th><xsl:value-of select="$tStopa"/></th><th><xsl:value-of select="concat($tPremija, ' (', T_ValutaOznaka, ')')"/></th>
				</tr>
				<xsl:for-each select="Stavka">
					<tr>
						<td><xsl:value-of select="Opis"/></td>
						<td align="right"><xsl:apply-templates select="T_SumaOsiguranja" mode="iznos"/></td>
						<td align="right"><xsl:apply-templates select="T_PremijskaStopa" mode="stopa"/></td>
						<td align="right"><xsl:apply-templates select="T_Premija" mode="iznos"/></td>
					</tr>
				</xsl:for-each>
			</table>
		</xsl:if>
	</xsl:template>
	<xsl:template name="daNe">
		<xsl:param name="da"/>
		<xsl:choose><xsl:when test="$da"><xsl:value-of select="$tDa"/></xsl:when><xsl:otherwise><xsl:value-of select="$tNe"/></xsl:otherwise></xsl:choose>
	</xsl:template>
</xsl:stylesheet>
