<?xml version="1.0" encoding="UTF-8"?>
<!-- Probable maximum loss (FormPolisa, "Štampa MMŠ"). SumaOsiguranja is the one stored with the MMŠ;
     the policy's sum in dinars has the same alias and so comes as SumaOsiguranja1. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns="http://www.w3.org/1999/xhtml">
	<xsl:include href="Osnova.xsl"/>
	<xsl:param name="Sediste"/>
	<xsl:param name="Datum"/>
	<xsl:param name="OznakaDokument"/>
	<xsl:template match="/Rezultat">
		<html>
			<head><title>MMŠ</title></head>
			<body>
				<xsl:for-each select="MMS">
					<p><xsl:value-of select="concat($Sediste, ', ', $Datum)"/></p>
					<xsl:if test="$OznakaDokument != ''"><p>Broj: <xsl:value-of select="$OznakaDokument"/></p></xsl:if>
					<h3><xsl:value-of select="Naslov"/></h3>
					<p>
						Polisa: <xsl:value-of select="PolisaBroj"/><br/>
						Ugovarač: <b><xsl:value-of select="UgovaracNaziv"/></b>, <xsl:value-of select="concat(UgovaracAdresa, ', ', UgovaracGrad)"/>
					</p>
					<table border="1" cellspacing="0" cellpadding="2">
						<tr><td><xsl:value-of select="NazivReda1"/></td><td><xsl:value-of select="VrednostReda1"/></td></tr>
						<tr><td><xsl:value-of select="NazivReda2"/></td><td><xsl:value-of select="VrednostReda2"/></td></tr>
						<tr><td>Suma osiguranja po polisi (din.)</td><td align="right"><xsl:apply-templates select="SumaOsiguranja1" mode="iznos"/></td></tr>
						<tr><td>Suma osiguranja</td><td align="right"><xsl:apply-templates select="SumaOsiguranja" mode="iznos"/></td></tr>
						<tr><td>MMŠ (<xsl:apply-templates select="MMSProc" mode="iznos"/> %)</td><td align="right"><xsl:apply-templates select="MMS" mode="iznos"/></td></tr>
						<tr><td>Samopridržaj (<xsl:apply-templates select="SamopridrzajProc" mode="iznos"/> %)</td><td align="right"><xsl:apply-templates select="Samopridrzaj" mode="iznos"/></td></tr>
					</table>
					<xsl:if test="Napomena"><p style="white-space: pre-line">Napomena: <xsl:value-of select="Napomena"/></p></xsl:if>
					<p>Datum: <xsl:apply-templates select="Datum" mode="datum"/></p>
					<p>
						Komisija:<br/>
						<xsl:value-of select="concat('1. ', ClanKomisije1)"/> ____________________<br/>
						<xsl:value-of select="concat('2. ', ClanKomisije2)"/> ____________________<br/>
						<xsl:value-of select="concat('3. ', ClanKomisije3)"/> ____________________
					</p>
				</xsl:for-each>
			</body>
		</html>
	</xsl:template>
</xsl:stylesheet>
