<?xml version="1.0" encoding="UTF-8"?>
<!-- Claim report (FormSteta, "Štampa"): one Steta row. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns="http://www.w3.org/1999/xhtml">
	<xsl:include href="Osnova.xsl"/>
	<xsl:param name="PartnerAdresa"/>
	<xsl:param name="Sediste"/>
	<xsl:template match="/Rezultat">
		<html>
			<head><title>Prijava štete</title></head>
			<body>
				<xsl:for-each select="Steta">
					<p><xsl:value-of select="$Sediste"/></p>
					<h3>PRIJAVA ŠTETE br. <xsl:value-of select="BrojStete"/></h3>
					<p>
						Podnosilac prijave: <b><xsl:value-of select="PartnerNaziv"/></b><br/>
						<xsl:value-of select="$PartnerAdresa"/><br/>
						<xsl:value-of select="concat(DaLiFLice, ': ', PartnerPIB)"/>
					</p>
					<table cellspacing="0" cellpadding="2">
						<tr><td>Polisa</td><td><xsl:value-of select="concat(BrojPolise, ', ', PeriodPolise)"/></td></tr>
						<tr><td>Vrsta osiguranja</td><td><xsl:value-of select="concat(SifraNBS, ' ', OsiguranjeNaziv)"/></td></tr>
						<tr><td>Ukupna suma osiguranja po polisi</td><td><xsl:apply-templates select="UkupnaSumaOsiguranja" mode="iznos"/></td></tr>
						<tr><td>Datum nastanka štete</td><td><xsl:apply-templates select="DatumStete" mode="datum"/></td></tr>
						<tr><td>Datum prijave</td><td><xsl:apply-templates select="DatumPrijave" mode="datum"/></td></tr>
						<tr><td>Datum podnošenja</td><td><xsl:apply-templates select="DatumPodnosenja" mode="datum"/></td></tr>
						<tr><td>Datum kompletiranja</td><td><xsl:apply-templates select="DatumKompletiranja" mode="datum"/></td></tr>
						<tr><td>Datum isplate</td><td><xsl:apply-templates select="DatumIsplate" mode="datum"/></td></tr>
						<xsl:if test="Reaktiviran = 1"><tr><td>Datum reaktivacije</td><td><xsl:apply-templates select="DatumReaktivacije" mode="datum"/></td></tr></xsl:if>
						<tr><td>Uzroci štete</td><td><xsl:value-of select="UzrociStete"/></td></tr>
						<tr><td>Oštećeno</td><td><xsl:value-of select="Osteceno"/></td></tr>
						<tr><td>Suma osiguranja</td><td><xsl:apply-templates select="SumaOsiguranja" mode="iznos"/></td></tr>
						<tr><td>Procenjeni iznos štete</td><td><xsl:apply-templates select="Iznos" mode="iznos"/></td></tr>
						<tr><td>Kurs</td><td><xsl:apply-templates select="Kurs" mode="kurs"/></td></tr>
					</table>
					<table width="100%"><tr>
						<td>Podnosilac prijave<br/><br/>____________________</td>
						<td align="right">Primio<br/><br/>____________________</td>
					</tr></table>
				</xsl:for-each>
			</body>
		</html>
	</xsl:template>
</xsl:stylesheet>
