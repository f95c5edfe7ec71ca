<?xml version="1.0" encoding="UTF-8"?>
<!-- Settlement decision (FormSteta, lower "Štampa"): one Likvidacija row with its nested Obracun lines,
     and the payout per currency in Isplata (the first one is printed). -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns="http://www.w3.org/1999/xhtml">
	<xsl:include href="Osnova.xsl"/>
	<xsl:param name="PartnerAdresa"/>
	<xsl:param name="OstecenikAdresa"/>
	<xsl:param name="Sediste"/>
	<xsl:param name="NazivFirme"/>
	<xsl:param name="IznosSlovima"/>
	<xsl:param name="OznakaObracun"/>
	<xsl:param name="ObracunLikvidacija"/>
	<xsl:param name="IznosTekst"/>
	<xsl:param name="SlovimaTekst"/>
	<xsl:param name="Osnov"/>
	<xsl:param name="TekstObracuna"/>
	<xsl:template match="/Rezultat">
		<html>
			<head><title>Odluka o likvidaciji štete</title></head>
			<body>
				<xsl:for-each select="Likvidacija">
					<p><b><xsl:value-of select="$NazivFirme"/></b><br/><xsl:value-of select="$Sediste"/></p>
					<xsl:if test="$OznakaObracun != ''"><p>Broj: <xsl:value-of select="$OznakaObracun"/></p></xsl:if>
					<h3>ODLUKA O LIKVIDACIJI ŠTETE</h3>
					<p>Šteta br. <xsl:value-of select="concat(BrojStete, ', likvidacija br. ', Broj, ' od ')"/><xsl:apply-templates select="Datum" mode="datum"/><xsl:value-of select="concat(' ', $ObracunLikvidacija)"/></p>
					<p>
						Osiguranik: <b><xsl:value-of select="PartnerNaziv"/></b>, <xsl:value-of select="concat(PartnerAdresa, ', ', $PartnerAdresa)"/>, <xsl:value-of select="concat(DaLiFLice, ': ', PartnerPIB)"/>
						<xsl:if test="OstecenikNaziv != ''"><br/><xsl:value-of select="concat(OstecenikNaziv, ' ', OstecenikAdresa, ', ', $OstecenikAdresa)"/></xsl:if>
					</p>
					<table cellspacing="0" cellpadding="2">
						<tr><td>Polisa</td><td><xsl:value-of select="BrojPolise"/></td></tr>
						<tr><td>Datum nastanka štete</td><td><xsl:apply-templates select="DatumStete" mode="datum"/></td></tr>
						<tr><td>Datum prijave</td><td><xsl:apply-templates select="DatumPrijave" mode="datum"/></td></tr>
						<tr><td>Uzrok</td><td><xsl:value-of select="Uzrok"/></td></tr>
						<tr><td>Iznos štete</td><td><xsl:apply-templates select="Iznos" mode="iznos"/><xsl:value-of select="concat(' ', Oznaka)"/></td></tr>
						<tr><td>Kurs</td><td><xsl:apply-templates select="KURS" mode="kurs"/></td></tr>
						<tr><td>Uslovi osiguranja</td><td><xsl:value-of select="UslovOsiguranja"/><xsl:if test="UsloviOsiguranja"><br/><xsl:value-of select="UsloviOsiguranja"/></xsl:if></td></tr>
					</table>
					<xsl:if test="TekstLikvidacije1"><p style="white-space: pre-line"><xsl:value-of select="TekstLikvidacije1"/></p></xsl:if>
					<table border="1" cellspacing="0" cellpadding="2">
						<tr>
							<th>Suma</th><th>Iznos štete</th><th>Amortizacija</th><th>Spaseno</th><th>Ostalo</th><th>Franšiza</th><th>Akontacija</th><th>Isplata</th><th>Valuta</th>
							<th>Kurs</th><th>Obr. suma</th><th>Obr. iznos</th><th>Obr. isplata</th><th>Obr. valuta</th>
						</tr>
						<xsl:for-each select="Obracun">
							<tr>
								<td align="right"><xsl:apply-templates select="Suma" mode="iznos"/></td>
								<td align="right"><xsl:apply-templates select="Iznos" mode="iznos"/></td>
								<td align="right"><xsl:apply-templates select="Amortizacija" mode="iznos"/></td>
								<td align="right"><xsl:apply-templates select="Spaseno" mode="iznos"/></td>
								<td align="right"><xsl:apply-templates select="Ostalo" mode="iznos"/></td>
								<td align="right"><xsl:apply-templates select="Fransiza" mode="iznos"/></td>
								<td align="right"><xsl:apply-templates select="Akontacija" mode="iznos"/></td>
								<td align="right"><xsl:apply-templates select="Isplata" mode="iznos"/></td>
								<td><xsl:value-of select="Oznaka"/></td>
								<td align="right"><xsl:apply-templates select="Kurs" mode="kurs"/></td>
								<td align="right"><xsl:apply-templates select="ObrSuma" mode="iznos"/></td>
								<td align="right"><xsl:apply-templates select="ObrIznos" mode="iznos"/></td>
								<td align="right"><xsl:apply-templates select="ObrIsplata" mode="iznos"/></td>
								<td><xsl:value-of select="ObrOznaka"/></td>
							</tr>
						</xsl:for-each>
					</table>
					<xsl:if test="$Osnov != ''"><p style="white-space: pre-line">Osnov: <xsl:value-of select="$Osnov"/></p></xsl:if>
					<xsl:if test="$TekstObracuna != ''"><p style="white-space: pre-line"><xsl:value-of select="$TekstObracuna"/></p></xsl:if>
					<xsl:for-each select="/Rezultat/Isplata[1]">
						<p><b><xsl:value-of select="concat($IznosTekst, Isplata, ' ', Oznaka)"/></b><br/><xsl:value-of select="concat($SlovimaTekst, $IznosSlovima)"/></p>
					</xsl:for-each>
					<xsl:if test="TekstLikvidacije2"><p style="white-space: pre-line"><xsl:value-of select="TekstLikvidacije2"/></p></xsl:if>
					<xsl:if test="Regres"><p>Regres: <xsl:value-of select="Regres"/></p></xsl:if>
					<table width="100%"><tr>
						<td>Likvidator<br/><br/>____________________</td>
						<td align="right">Ovlašćeno lice<br/><br/>____________________</td>
					</tr></table>
				</xsl:for-each>
			</body>
		</html>
	</xsl:template>
</xsl:stylesheet>
