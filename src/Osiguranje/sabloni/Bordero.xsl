<?xml version="1.0" encoding="UTF-8"?>
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns="http://www.w3.org/1999/xhtml">
	<xsl:output method="xml" encoding="UTF-8" indent="yes"/>
	<xsl:decimal-format name="sr" decimal-separator="," grouping-separator="."/>
	<xsl:param name="Naslov"/>
	<xsl:param name="Partner"/>
	<xsl:param name="Period"/>
	<xsl:template match="/Rezultat">
		<html>
			<head><title><xsl:value-of select="$Naslov"/></title></head>
			<body>
				<h3><xsl:value-of select="$Naslov"/></h3>
				<p>Partner: <xsl:value-of select="$Partner"/></p>
				<p>Period: <xsl:value-of select="$Period"/></p>
				<table border="1" cellspacing="0" cellpadding="2">
					<tr><th>Broj</th><th>Datum</th><th>Polisa</th><th>Valuta</th><th>Kurs</th><th>Iznos u valuti</th><th>Iznos</th></tr>
					<xsl:for-each select="Dokument">
						<tr>
							<td><xsl:value-of select="Broj"/></td>
							<td><xsl:value-of select="Datum"/></td>
							<td><xsl:value-of select="Polisa"/></td>
							<td><xsl:value-of select="Valuta"/></td>
							<td align="right"><xsl:value-of select="format-number(Kurs, '#.##0,0000', 'sr')"/></td>
							<td align="right"><xsl:value-of select="format-number(IznosOsnovica, '#.##0,00', 'sr')"/></td>
							<td align="right"><xsl:value-of select="format-number(Iznos, '#.##0,00', 'sr')"/></td>
						</tr>
					</xsl:for-each>
					<tr>
						<th colspan="6" align="right">Ukupno</th>
						<th align="right"><xsl:value-of select="format-number(Sumarno/Iznos, '#.##0,00', 'sr')"/></th>
					</tr>
				</table>
			</body>
		</html>
	</xsl:template>
</xsl:stylesheet>
