<?xml version="1.0" encoding="UTF-8"?>
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns="http://www.w3.org/1999/xhtml">
	<xsl:output method="xml" encoding="UTF-8" indent="yes"/>
	<xsl:decimal-format name="sr" decimal-separator="," grouping-separator="."/>
	<xsl:param name="Period"/>
	<xsl:template match="/Rezultat">
		<html>
			<head><title>Stanje prihoda premija</title></head>
			<body>
				<h3>Stanje prihoda premija</h3>
				<p>Period: <xsl:value-of select="$Period"/></p>
				<table border="1" cellspacing="0" cellpadding="2">
					<tr><th>Broj polise</th><th>Datum polise</th><th>Premija</th><th>Fakturisano</th><th>Naplaćeno</th><th>Nenaplaćeno</th></tr>
					<xsl:for-each select="Vrsta">
						<tr>
							<th colspan="2" align="left"><xsl:value-of select="concat(SifraNBS, ' ', Naziv)"/></th>
							<xsl:call-template name="iznosi"><xsl:with-param name="p" select="Polisa"/></xsl:call-template>
						</tr>
						<xsl:for-each select="Polisa">
							<tr>
								<td><xsl:value-of select="Broj"/></td>
								<td><xsl:value-of select="DatumPolise"/></td>
								<xsl:call-template name="iznosi"><xsl:with-param name="p" select="."/></xsl:call-template>
							</tr>
						</xsl:for-each>
					</xsl:for-each>
					<tr>
						<th colspan="2" align="right">Ukupno</th>
						<xsl:call-template name="iznosi"><xsl:with-param name="p" select="Vrsta/Polisa"/></xsl:call-template>
					</tr>
				</table>
			</body>
		</html>
	</xsl:template>
	<xsl:template name="iznosi">
		<xsl:param name="p"/>
		<td align="right"><xsl:value-of select="format-number(sum($p/Premija), '#.##0,00', 'sr')"/></td>
		<td align="right"><xsl:value-of select="format-number(sum($p/Fakturisano), '#.##0,00', 'sr')"/></td>
		<td align="right"><xsl:value-of select="format-number(sum($p/Naplaceno), '#.##0,00', 'sr')"/></td>
		<td align="right"><xsl:value-of select="format-number(sum($p/Nenaplaceno), '#.##0,00', 'sr')"/></td>
	</xsl:template>
</xsl:stylesheet>
