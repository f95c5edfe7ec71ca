<?xml version="1.0" encoding="UTF-8"?>
<!-- Other document kinds (FormDokument, not fixed, no statement): a Dokument row per item.
     FakturaZakupnina and FakturaPosredovanjeZastupanje import it; their rows add DatumPrijema. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns="http://www.w3.org/1999/xhtml">
	<xsl:include href="Osnova.xsl"/>
	<xsl:param name="Sediste"/>
	<xsl:param name="Datum"/>
	<xsl:param name="IznosSlovima"/>
	<xsl:variable name="tNaslov">RAČUN</xsl:variable>
	<xsl:template match="/Rezultat">
		<html>
			<head><title><xsl:value-of select="$tNaslov"/></title></head>
			<body>
				<xsl:for-each select="Dokument[1]">
					<p><xsl:value-of select="concat($Sediste, ', ', $Datum)"/></p>
					<p>
						<b><xsl:value-of select="PartnerNaziv"/></b><br/>
						<xsl:value-of select="PartnerAdresa"/><br/>
						<xsl:value-of select="PartnerGrad"/><br/>
						<xsl:value-of select="concat(DaLiFLice, ': ', PartnerPIB)"/>
					</p>
					<h3><xsl:value-of select="concat($tNaslov, ' br. ', RacunBroj)"/></h3>
					<p>
						Datum izdavanja: <xsl:apply-templates select="DatumIzdavanja" mode="datum"/><br/>
						<xsl:if test="DatumPrijema">Datum prometa: <xsl:apply-templates select="DatumPrijema" mode="datum"/><br/></xsl:if>
						Datum dospeća: <xsl:apply-templates select="DatumZavrsetka" mode="datum"/><br/>
						Kurs: <xsl:apply-templates select="Kurs" mode="kurs"/>
					</p>
				</xsl:for-each>
				<table border="1" cellspacing="0" cellpadding="2">
					<tr><th>R.br.</th><th>Opis</th><th>Osnovica</th><th>Stopa PDV %</th><th>PDV</th><th>Ukupno</th></tr>
					<xsl:for-each select="Dokument">
						<tr>
							<td><xsl:value-of select="position()"/></td>
							<td><xsl:value-of select="Opis"/></td>
							<td align="right"><xsl:apply-templates select="IznosOsnovica" mode="iznos"/></td>
							<td align="right"><xsl:apply-templates select="StopaPDV" mode="iznos"/></td>
							<td align="right"><xsl:apply-templates select="IznosPDV" mode="iznos"/></td>
							<td align="right"><xsl:apply-templates select="Ukupno" mode="iznos"/></td>
						</tr>
					</xsl:for-each>
					<xsl:for-each select="Dokument[1]">
						<tr>
							<th colspan="2" align="right">Ukupno</th>
							<th align="right"><xsl:apply-templates select="UkupnaOsnovica" mode="iznos"/></th>
							<th/>
							<th align="right"><xsl:apply-templates select="UkupanPorez" mode="iznos"/></th>
							<th align="right"><xsl:apply-templates select="UkupnoSuma" mode="iznos"/></th>
						</tr>
					</xsl:for-each>
				</table>
				<p>Slovima: <xsl:value-of select="$IznosSlovima"/></p>
				<xsl:for-each select="Dokument[1]">
					<p>Račun: <xsl:value-of select="concat(ZiroRacun, ', ', BankaNaziv)"/></p>
				</xsl:for-each>
				<p>M.P. ____________________ ovlašćeno lice</p>
			</body>
		</html>
	</xsl:template>
</xsl:stylesheet>
