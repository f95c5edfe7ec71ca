<?xml version="1.0" encoding="UTF-8"?>
<!-- Claim reserve (FormStetaRezervacija, "Štampa rezerv."): insurance kinds, their tariffs and claims.
     Rekapitulacija imports it and leaves out the claims. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns="http://www.w3.org/1999/xhtml">
	<xsl:include href="Osnova.xsl"/>
	<xsl:param name="DatumRezervacije"/>
	<xsl:param name="DatumStampe"/>
	<xsl:variable name="tNaslov">Rezervacija šteta</xsl:variable>
	<xsl:template match="/Rezultat">
		<html>
			<head><title><xsl:value-of select="$tNaslov"/></title></head>
			<body>
				<h3><xsl:value-of select="$tNaslov"/></h3>
				<p>Datum rezervacije: <xsl:value-of select="$DatumRezervacije"/><br/>Datum štampe: <xsl:value-of select="$DatumStampe"/></p>
				<table border="1" cellspacing="0" cellpadding="2">
					<tr>
						<th rowspan="2">Vrsta osiguranja / tarifa / šteta</th><th rowspan="2">Komada</th>
						<th colspan="2">Rezerva</th><th colspan="2">Saosiguranje</th><th colspan="2">Reosiguranje</th>
					</tr>
					<tr><th>materijalna</th><th>nematerijalna</th><th>materijalna</th><th>nematerijalna</th><th>materijalna</th><th>nematerijalna</th></tr>
					<xsl:apply-templates select="Vrste | Tarife"/>
					<xsl:for-each select="Sumarno">
						<tr><th align="right">UKUPNO</th><xsl:call-template name="sume"/></tr>
					</xsl:for-each>
				</table>
			</body>
		</html>
	</xsl:template>
	<xsl:template match="Vrste">
		<tr><th align="left"><xsl:value-of select="concat(SifraNBS, ' ', Naziv)"/></th><xsl:call-template name="sume"/></tr>
		<xsl:apply-templates select="Tarife"/>
	</xsl:template>
	<xsl:template match="Tarife">
		<tr><td><b><xsl:value-of select="concat(SifraNBS, ' ', Naziv)"/></b></td><xsl:call-template name="sume"/></tr>
		<xsl:apply-templates select="Stete"/>
	</xsl:template>
	<xsl:template match="Stete">
		<tr>
			<td>
				<xsl:value-of select="concat(BrojStete, ', polisa ', BrojPolise, ', ', Partner)"/><br/>
				prijava <xsl:apply-templates select="DatumPrijave" mode="datum"/>, nastanak <xsl:apply-templates select="DatumStete" mode="datum"/>
				<xsl:if test="Osteceno">, oštećeno: <xsl:value-of select="Osteceno"/></xsl:if>
			</td>
			<xsl:call-template name="sume"/>
		</tr>
	</xsl:template>
	<xsl:template name="sume">
		<td align="right"><xsl:value-of select="Komada"/></td>
		<td align="right"><xsl:apply-templates select="RezervaMaterijalna" mode="iznos"/></td>
		<td align="right"><xsl:apply-templates select="RezervaNematerijalna" mode="iznos"/></td>
		<td align="right"><xsl:apply-templates select="SaosMaterijalna" mode="iznos"/></td>
		<td align="right"><xsl:apply-templates select="SaosNematerijalna" mode="iznos"/></td>
		<td align="right"><xsl:apply-templates select="ReosMaterijalna" mode="iznos"/></td>
		<td align="right"><xsl:apply-templates select="ReosNematerijalna" mode="iznos"/></td>
	</xsl:template>
</xsl:stylesheet>
