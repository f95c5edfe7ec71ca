<?xml version="1.0" encoding="UTF-8"?>
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns="http://www.w3.org/1999/xhtml">
	<xsl:output method="xml" encoding="UTF-8" indent="yes"/>
	<xsl:decimal-format name="sr" decimal-separator="," grouping-separator="."/>
	<xsl:param name="Period"/>
	<xsl:template match="/Rezultat">
		<html>
			<head><title>Pregled premija po rizicima</title></head>
			<body>
				<h3>Pregled premija po rizicima za period <xsl:value-of select="$Period"/></h3>
				<table border="1" cellspacing="0" cellpadding="2">
					<tr><th>Broj polise</th><th>Rizik</th><th>Početak</th><th>Završetak</th><th></th><th>Bruto premija</th><th>Tehnička premija</th><th>Režijski dodatak</th></tr>
					<xsl:for-each select="Osiguranje">
						<tr>
							<th colspan="5" align="left"><xsl:value-of select="concat(SifraNBS, ' ', Naziv)"/></th>
							<xsl:apply-templates select="." mode="iznosi"/>
						</tr>
						<xsl:for-each select="Polisa">
							<tr>
								<td><xsl:value-of select="Broj"/></td>
								<td><xsl:value-of select="OSIGSEKTOR"/></td>
								<td><xsl:apply-templates select="DatumPocetka"/></td>
								<td><xsl:apply-templates select="DatumZavrsetka"/></td>
								<td><xsl:value-of select="concat(Indikator1, ' ', Indikator2)"/></td>
								<xsl:apply-templates select="." mode="iznosi"/>
							</tr>
						</xsl:for-each>
					</xsl:for-each>
					<tr>
						<th colspan="5" align="right">Ukupno</th>
						<xsl:apply-templates select="Sumarno" mode="iznosi"/>
					</tr>
				</table>
				<p>* polisa bez dokumenta o izdavanju; ** datum polise je van perioda</p>
				<h4>Salda po rizicima</h4>
				<table border="1" cellspacing="0" cellpadding="2">
					<tr><th>Rizik</th><th>Bruto premija</th><th>Tehnička premija</th><th>Režijski dodatak</th></tr>
					<xsl:for-each select="SumarnoPoRizicima">
						<tr>
							<td><xsl:value-of select="RIZIKOPIS"/></td>
							<xsl:apply-templates select="." mode="iznosi"/>
						</tr>
					</xsl:for-each>
				</table>
			</body>
		</html>
	</xsl:template>
	<xsl:template match="*" mode="iznosi">
		<td align="right"><xsl:value-of select="format-number(BrutoPremija, '#.##0,00', 'sr')"/></td>
		<td align="right"><xsl:value-of select="format-number(TehnickaPremija, '#.##0,00', 'sr')"/></td>
		<td align="right"><xsl:value-of select="format-number(RezijskiDodatak, '#.##0,00', 'sr')"/></td>
	</xsl:template>
	<xsl:template match="DatumPocetka|DatumZavrsetka">
		<xsl:value-of select="concat(substring(., 9, 2), '.', substring(., 6, 2), '.', substring(., 1, 4))"/>
	</xsl:template>
</xsl:stylesheet>
