<?xml version="1.0" encoding="UTF-8"?>
<!-- Credit note (FormDokument, kind 6): a Dokument row per item. KnjiznoZaduzenje imports it. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns="http://www.w3.org/1999/xhtml">
	<xsl:include href="Osnova.xsl"/>
	<xsl:param name="Sediste"/>
	<xsl:param name="Datum"/>
	<xsl:variable name="tNaslov">KNJIŽNO ODOBRENJE</xsl:variable>
	<xsl:variable name="tIznos">Iznos odobrenja</xsl:variable>
	<xsl:template match="/Rezultat">
		<html>
			<head><title><xsl:value-of select="$tNaslov"/></title></head>
			<body>
				<xsl:for-each select="Dokument[1]">
					<p><xsl:value-of select="concat($Sediste, ', ', $Datum)"/></p>
					<p>
						<b><xsl:value-of select="NazivPartner"/></b><br/>
						<xsl:value-of select="AdresaPartnera"/><br/>
						<xsl:value-of select="MestoPartnera"/><br/>
						<xsl:value-of select="concat(DaLiFLice, ': ', PIBPartnera)"/>
					</p>
					<h3><xsl:value-of select="concat($tNaslov, ' br. ', BrojOdobrenja)"/></h3>
					<p>Datum izdavanja: <xsl:apply-templates select="DatumIzdavanja" mode="datum"/></p>
				</xsl:for-each>
				<table border="1" cellspacing="0" cellpadding="2">
					<tr><th>R.br.</th><th>Opis</th><th>Stopa PDV %</th><th><xsl:value-of select="$tIznos"/></th></tr>
					<xsl:for-each select="Dokument">
						<tr>
							<td><xsl:value-of select="position()"/></td>
							<td><xsl:value-of select="Opis"/></td>
							<td align="right"><xsl:apply-templates select="Porez" mode="iznos"/></td>
							<td align="right"><xsl:apply-templates select="IznosOdobrenja" mode="iznos"/></td>
						</tr>
					</xsl:for-each>
					<tr>
						<th colspan="3" align="right">Ukupno</th>
						<th align="right"><xsl:value-of select="format-number(sum(Dokument/IznosOdobrenja), '#.##0,00', 'sr')"/></th>
					</tr>
				</table>
				<xsl:for-each select="Dokument[1]">
					<p>Račun: <xsl:value-of select="concat(ZiroRacun, ', ', NazivBanka)"/></p>
				</xsl:for-each>
				<p>M.P. ____________________ ovlašćeno lice</p>
			</body>
		</html>
	</xsl:template>
</xsl:stylesheet>
