<?xml version="1.0" encoding="UTF-8"?>
<!-- Claims book of one tariff (FormSteta, "Knjiga šteta"): the claims of each Period, then the total
     rows the code appends (Broj UKUPNO: per NBS code, per group "<code>g", and the period's UKUPNO).
     KnjigaStetaSve imports it and puts each code's total under that code's claims. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns="http://www.w3.org/1999/xhtml">
	<xsl:include href="Osnova.xsl"/>
	<xsl:param name="Naslov"/>
	<xsl:param name="Reaktivirane"/>
	<xsl:template match="/Rezultat">
		<html>
			<head><title>Knjiga šteta</title></head>
			<body>
				<h3>KNJIGA <xsl:value-of select="$Reaktivirane"/>ŠTETA</h3>
				<h4><xsl:value-of select="$Naslov"/></h4>
				<table border="1" cellspacing="0" cellpadding="2">
					<tr>
						<th>Broj štete</th><th>Polisa</th><th>Period osiguranja</th><th>Osiguranici</th><th>Vrsta osiguranja</th>
						<th>Datum štete</th><th>Datum prijave</th><th>Datum podnošenja</th><th>Datum kompletiranja</th><th>Uzrok</th><th>Vrsta štete</th>
						<th>Korisnik</th><th>Valuta</th><th>Iznos</th><th>Iznos (din.)</th><th>Datum likvidacije</th><th>Datum isplate</th>
						<th>Regres</th><th>Napomena</th><th>Statusi</th>
					</tr>
					<xsl:for-each select="Period">
						<xsl:variable name="p" select="Period"/>
						<tr><th colspan="20" align="left"><xsl:value-of select="Naziv"/></th></tr>
						<xsl:call-template name="stete">
							<xsl:with-param name="stete" select="../Stete[Period = $p]"/>
						</xsl:call-template>
					</xsl:for-each>
				</table>
			</body>
		</html>
	</xsl:template>
	<xsl:template name="stete">
		<xsl:param name="stete"/>
		<xsl:apply-templates select="$stete[Broj != 'UKUPNO']"/>
		<xsl:apply-templates select="$stete[Broj = 'UKUPNO']"/>
	</xsl:template>
	<xsl:template match="Stete">
		<tr>
			<td><xsl:value-of select="Broj"/></td>
			<td><xsl:value-of select="pBroj"/></td>
			<td><xsl:value-of select="PERIODOSIGURANJA"/></td>
			<td style="white-space: pre-line"><xsl:value-of select="Osiguranici"/></td>
			<td><xsl:value-of select="concat(SifraNBS, ' ', VrstaOsiguranja)"/></td>
			<td><xsl:apply-templates select="DatumStete" mode="datum"/></td>
			<td><xsl:apply-templates select="DatumPrijave" mode="datum"/></td>
			<td><xsl:apply-templates select="DatumPodnosenja" mode="datum"/></td>
			<td><xsl:apply-templates select="DatumKompletiranja" mode="datum"/></td>
			<td style="white-space: pre-line"><xsl:value-of select="Uzrok"/></td>
			<td><xsl:value-of select="vsNaziv"/></td>
			<td style="white-space: pre-line"><xsl:value-of select="Korisnik"/></td>
			<td><xsl:value-of select="Valuta"/></td>
			<td align="right"><xsl:apply-templates select="Likvidacija/Iznos" mode="iznos"/></td>
			<td align="right"><xsl:apply-templates select="Likvidacija/IznosDin" mode="iznos"/></td>
			<td><xsl:apply-templates select="Likvidacija/DatumLikvidacije" mode="datum"/></td>
			<td><xsl:apply-templates select="DatumIsplate" mode="datum"/></td>
			<td style="white-space: pre-line"><xsl:value-of select="Likvidacija/Regres"/></td>
			<td><xsl:value-of select="Likvidacija/Napomena"/></td>
			<td>
				<xsl:for-each select="Statusi/DatumS1">Redovna: <xsl:apply-templates select="." mode="datum"/><br/></xsl:for-each>
				<xsl:for-each select="Statusi/DatumS2">Prigovor: <xsl:apply-templates select="." mode="datum"/><br/></xsl:for-each>
				<xsl:for-each select="Statusi/DatumS3">Sudska: <xsl:apply-templates select="." mode="datum"/><br/></xsl:for-each>
				<xsl:for-each select="Statusi/DatumS4">Zaključena: <xsl:apply-templates select="." mode="datum"/></xsl:for-each>
			</td>
		</tr>
	</xsl:template>
	<xsl:template match="Stete[Broj = 'UKUPNO']">
		<tr>
			<th colspan="14" align="right">
				<xsl:choose>
					<xsl:when test="SifraNBS = 'UKUPNO'">UKUPNO <xsl:value-of select="../Period[Period = current()/Period]/Naziv"/></xsl:when>
					<xsl:when test="substring(SifraNBS, string-length(SifraNBS)) = 'g'">Ukupno grupa <xsl:value-of select="substring(SifraNBS, 1, string-length(SifraNBS) - 1)"/> (oba perioda)</xsl:when>
					<xsl:otherwise>Ukupno <xsl:value-of select="SifraNBS"/></xsl:otherwise>
				</xsl:choose>
			</th>
			<th align="right"><xsl:apply-templates select="Likvidacija/IznosDin" mode="iznos"/></th>
			<th colspan="5"/>
		</tr>
	</xsl:template>
</xsl:stylesheet>
