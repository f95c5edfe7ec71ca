<?xml version="1.0" encoding="UTF-8"?>
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns="http://www.w3.org/1999/xhtml">
	<xsl:output method="xml" encoding="UTF-8" indent="yes"/>
	<xsl:decimal-format name="sr" decimal-separator="," grouping-separator="."/>
	<xsl:param name="Period"/>
	<xsl:template match="/Rezultat">
		<html>
			<head><title>Prihodi / Troškovi</title></head>
			<body>
				<h3>Prihodi i troškovi po mestima</h3>
				<p>Period: <xsl:value-of select="$Period"/></p>
				<table border="1" cellspacing="0" cellpadding="2">
					<tr><th>Šifra</th><th>Mesto prihoda/troška</th><th>Prihod</th><th>Trošak</th><th>Saldo</th></tr>
					<xsl:for-each select="MestoTroska">
						<tr>
							<td><xsl:value-of select="Sifra"/></td>
							<td><xsl:value-of select="Naziv"/></td>
							<xsl:call-template name="iznosi"><xsl:with-param name="m" select="."/></xsl:call-template>
						</tr>
					</xsl:for-each>
					<tr>
						<th colspan="2" align="right">Ukupno</th>
						<xsl:call-template name="iznosi"><xsl:with-param name="m" select="MestoTroska"/></xsl:call-template>
					</tr>
				</table>
			</body>
		</html>
	</xsl:template>
	<xsl:template name="iznosi">
		<xsl:param name="m"/>
		<td align="right"><xsl:value-of select="format-number(sum($m/Prihod), '#.##0,00', 'sr')"/></td>
		<td align="right"><xsl:value-of select="format-number(sum($m/Trosak), '#.##0,00', 'sr')"/></td>
		<td align="right"><xsl:value-of select="format-number(sum($m/Prihod) - sum($m/Trosak), '#.##0,00', 'sr')"/></td>
	</xsl:template>
</xsl:stylesheet>
