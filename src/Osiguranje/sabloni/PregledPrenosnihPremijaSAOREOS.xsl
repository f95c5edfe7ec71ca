<?xml version="1.0" encoding="UTF-8"?>
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns="http://www.w3.org/1999/xhtml">
	<xsl:output method="xml" encoding="UTF-8" indent="yes"/>
	<xsl:decimal-format name="sr" decimal-separator="," grouping-separator="."/>
	<xsl:param name="Naslov"/>
	<xsl:param name="Datum"/>
	<xsl:template match="/Rezultat">
		<html>
			<head><title><xsl:value-of select="$Naslov"/></title></head>
			<body>
				<h3><xsl:value-of select="$Naslov"/></h3>
				<p>Na dan: <xsl:value-of select="$Datum"/></p>
				<table border="1" cellspacing="0" cellpadding="2">
					<tr>
						<th>Šifra NBS</th><th>Vrsta osiguranja</th><th>Polisa</th><th>Početak</th><th>Završetak</th><th>Broj dana</th>
						<th>Premija po borderou</th><th>Preneto po borderou</th><th>Od toga prenosno</th><th>Prenosna tehnička premija</th><th>Prenosni režijski dodatak</th>
					</tr>
					<xsl:for-each select="Polisa">
						<tr>
							<td><xsl:value-of select="SifraNBS"/></td>
							<td><xsl:value-of select="NazivVrsteOsiguranja"/></td>
							<td><xsl:value-of select="BrojPolise"/></td>
							<td><xsl:value-of select="DatumPocetka"/></td>
							<td><xsl:value-of select="DatumZavrsetka"/></td>
							<td align="right"><xsl:value-of select="BrojDana"/></td>
							<xsl:call-template name="iznosi"><xsl:with-param name="p" select="."/></xsl:call-template>
						</tr>
					</xsl:for-each>
					<tr>
						<th colspan="6" align="right">Ukupno</th>
						<xsl:call-template name="iznosi"><xsl:with-param name="p" select="Polisa"/></xsl:call-template>
					</tr>
				</table>
			</body>
		</html>
	</xsl:template>
	<xsl:template name="iznosi">
		<xsl:param name="p"/>
		<td align="right"><xsl:value-of select="format-number(sum($p/BorderoPremija), '#.##0,00', 'sr')"/></td>
		<td align="right"><xsl:value-of select="format-number(sum($p/PrenetoPoBorderou), '#.##0,00', 'sr')"/></td>
		<td align="right"><xsl:value-of select="format-number(sum($p/OdTogaPrenosno), '#.##0,00', 'sr')"/></td>
		<td align="right"><xsl:value-of select="format-number(sum($p/PrenosnaTehPremija), '#.##0,00', 'sr')"/></td>
		<td align="right"><xsl:value-of select="format-number(sum($p/PrenosniRezijDodatak), '#.##0,00', 'sr')"/></td>
	</xsl:template>
</xsl:stylesheet>
