<?xml version="1.0" encoding="UTF-8"?>
<!-- Unearned-premium notice (FormDokument, kind 15): per period, insurance kind and policy.
     PrenosnaPremijaSektori and PrenosnaPremijaSaldoRizici import it and add the SumarnoOsigSektor sums. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns="http://www.w3.org/1999/xhtml">
	<xsl:include href="Osnova.xsl"/>
	<xsl:param name="Datum"/>
	<xsl:template match="/Rezultat">
		<html>
			<head><title>Obaveštenje o prenosnoj premiji</title></head>
			<body>
				<h3>Obaveštenje o primljenoj prenosnoj premiji</h3>
				<p>Datum: <xsl:value-of select="$Datum"/></p>
				<table border="1" cellspacing="0" cellpadding="2">
					<tr>
						<th>Polisa</th><th>Datum polise</th><th>Početak</th><th>Završetak</th><th>Broj dana</th><th>Preostalo dana</th>
						<th>Bruto premija</th><th>Prenosna premija</th><th>Tehnička premija</th><th>Režijski dodatak</th>
					</tr>
					<xsl:for-each select="Period">
						<tr><th colspan="10" align="left"><xsl:value-of select="Naziv"/></th></tr>
						<xsl:for-each select="Osiguranje">
							<tr>
								<th colspan="6" align="left"><xsl:value-of select="concat(SifraNBS, ' ', Naziv)"/></th>
								<xsl:call-template name="sume"/>
							</tr>
							<xsl:for-each select="Polisa">
								<tr>
									<td><xsl:value-of select="Broj"/><xsl:if test="OSIGSEKTOR"> (<xsl:value-of select="OSIGSEKTOR"/>)</xsl:if></td>
									<td><xsl:apply-templates select="DatumPolise" mode="datum"/></td>
									<td><xsl:apply-templates select="DatumPocetka" mode="datum"/></td>
									<td><xsl:apply-templates select="DatumZavrsetka" mode="datum"/></td>
									<td align="right"><xsl:value-of select="BrojDana"/></td>
									<td align="right"><xsl:value-of select="BrojDanaPreostalo"/></td>
									<xsl:call-template name="sume"/>
								</tr>
							</xsl:for-each>
						</xsl:for-each>
						<xsl:for-each select="Suma">
							<tr>
								<th colspan="6" align="right">Ukupno <xsl:value-of select="../Naziv"/></th>
								<xsl:call-template name="sume"/>
							</tr>
						</xsl:for-each>
					</xsl:for-each>
					<xsl:for-each select="Sumarno">
						<tr>
							<th colspan="6" align="right">UKUPNO</th>
							<xsl:call-template name="sume"/>
						</tr>
					</xsl:for-each>
				</table>
				<xsl:call-template name="zbirno"/>
			</body>
		</html>
	</xsl:template>
	<xsl:template name="sume">
		<td align="right"><xsl:apply-templates select="BrutoPremija" mode="iznos"/></td>
		<td align="right"><xsl:apply-templates select="PrenosnaPremija" mode="iznos"/></td>
		<td align="right"><xsl:apply-templates select="TehnickaPremija" mode="iznos"/></td>
		<td align="right"><xsl:apply-templates select="RezijskiDodatak" mode="iznos"/></td>
	</xsl:template>
	<xsl:template name="zbirno"/>
</xsl:stylesheet>
