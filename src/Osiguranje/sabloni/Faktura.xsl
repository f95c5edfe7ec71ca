<?xml version="1.0" encoding="UTF-8"?>
<!-- Invoice (FormDokument, kind 2) in the default currency. The other invoice templates import it:
     FakturaDK adds the currency clause, the *ImaInstr ones the account's payment instructions,
     InoFaktura gives the English texts and the amounts in the invoice currency. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns="http://www.w3.org/1999/xhtml">
	<xsl:include href="Osnova.xsl"/>
	<xsl:param name="Sediste"/>
	<xsl:param name="Datum"/>
	<xsl:param name="Datum1"/>
	<xsl:param name="IznosSlovima"/>
	<xsl:param name="DatumDospeca"/>
	<!-- Amount columns: "Din" prints IznosOsnovicaDin, IznosPDVDin, IznosUkupnoDin; "" the amounts in the invoice currency. -->
	<xsl:variable name="din">Din</xsl:variable>
	<xsl:variable name="kolonaOsiguranje">OsiguranjeNaziv</xsl:variable>
	<xsl:variable name="tFaktura">FAKTURA br.</xsl:variable>
	<xsl:variable name="tKupac">Kupac</xsl:variable>
	<xsl:variable name="tDatumIzdavanja">Datum izdavanja</xsl:variable>
	<xsl:variable name="tDatumPrometa">Datum prometa</xsl:variable>
	<xsl:variable name="tRok">Rok plaćanja</xsl:variable>
	<xsl:variable name="tPolisa">Polisa</xsl:variable>
	<xsl:variable name="tOd">od</xsl:variable>
	<xsl:variable name="tPeriod">Period osiguranja</xsl:variable>
	<xsl:variable name="tRb">R.br.</xsl:variable>
	<xsl:variable name="tOpis">Opis</xsl:variable>
	<xsl:variable name="tOsiguranje">Vrsta osiguranja</xsl:variable>
	<xsl:variable name="tOsnovica">Osnovica</xsl:variable>
	<xsl:variable name="tStopa">Stopa PDV %</xsl:variable>
	<xsl:variable name="tPDV">PDV</xsl:variable>
	<xsl:variable name="tUkupno">Ukupno</xsl:variable>
	<xsl:variable name="tZaUplatu">Za uplatu</xsl:variable>
	<xsl:variable name="tSlovima">Slovima</xsl:variable>
	<xsl:variable name="tRacun">Račun</xsl:variable>
	<xsl:variable name="tInstrukcije">Instrukcije za plaćanje</xsl:variable>
	<xsl:variable name="tNapomena">Napomena</xsl:variable>
	<xsl:variable name="tDatum">Datum</xsl:variable>
	<xsl:variable name="tPotpis">M.P. ____________________ ovlašćeno lice</xsl:variable>
	<xsl:template match="/Rezultat">
		<html>
			<head><title><xsl:value-of select="concat($tFaktura, ' ', Dokument/Broj)"/></title></head>
			<body>
				<xsl:for-each select="Dokument">
					<p><xsl:value-of select="concat($Sediste, ', ', $Datum)"/></p>
					<p>
						<xsl:value-of select="$tKupac"/>: <b><xsl:value-of select="PartnerNaziv"/></b><br/>
						<xsl:value-of select="PartnerAdresa"/><br/>
						<xsl:value-of select="PartnerGrad"/><br/>
						<xsl:value-of select="concat(DaLiFLice, ': ', PartnerPIB)"/>
					</p>
					<h3><xsl:value-of select="concat($tFaktura, ' ', Broj)"/></h3>
					<p>
						<xsl:value-of select="$tDatumIzdavanja"/>: <xsl:apply-templates select="DatumIzdavanja" mode="datum"/><br/>
						<xsl:value-of select="$tDatumPrometa"/>: <xsl:apply-templates select="DatumPocetka" mode="datum"/><br/>
						<xsl:value-of select="$tRok"/>: <xsl:value-of select="$DatumDospeca"/>
					</p>
					<xsl:if test="PolisaBroj">
						<p><xsl:value-of select="concat($tPolisa, ' ', PolisaBroj, ' ', $tOd, ' ')"/><xsl:apply-templates select="PolisaDatum" mode="datum"/>, <xsl:value-of select="$tPeriod"/>: <xsl:apply-templates select="PolisaDatumPocetka" mode="datum"/> - <xsl:apply-templates select="PolisaDatumZavrsetka" mode="datum"/></p>
					</xsl:if>
					<table border="1" cellspacing="0" cellpadding="2">
						<tr>
							<th><xsl:value-of select="$tRb"/></th><th><xsl:value-of select="$tOpis"/></th><th><xsl:value-of select="$tPolisa"/></th>
							<th><xsl:value-of select="$tOsiguranje"/></th><th><xsl:value-of select="$tPeriod"/></th><th><xsl:value-of select="$tStopa"/></th>
							<th><xsl:value-of select="$tOsnovica"/></th><th><xsl:value-of select="$tPDV"/></th><th><xsl:value-of select="$tUkupno"/></th>
						</tr>
						<xsl:for-each select="Stavka">
							<tr>
								<td><xsl:value-of select="position()"/></td>
								<td><xsl:value-of select="Naziv"/></td>
								<td><xsl:value-of select="PolisaBroj"/></td>
								<td><xsl:value-of select="*[name() = $kolonaOsiguranje]"/></td>
								<td><xsl:value-of select="PolisaPeriod"/></td>
								<td align="right"><xsl:apply-templates select="StopaPDV" mode="iznos"/></td>
								<xsl:call-template name="iznosi"/>
							</tr>
						</xsl:for-each>
						<tr>
							<th colspan="6" align="right"><xsl:value-of select="$tUkupno"/></th>
							<xsl:call-template name="iznosi"/>
						</tr>
					</table>
					<xsl:call-template name="dodatak"/>
					<p><xsl:value-of select="$tZaUplatu"/>: <b><xsl:apply-templates select="*[name() = concat('IznosUkupno', $din)]" mode="iznos"/><xsl:value-of select="concat(' ', ValutaOznaka)"/></b></p>
					<p><xsl:value-of select="$tSlovima"/>: <xsl:value-of select="$IznosSlovima"/></p>
					<xsl:call-template name="placanje"/>
					<xsl:if test="Napomena"><p><xsl:value-of select="concat($tNapomena, ': ', Napomena)"/></p></xsl:if>
					<p><xsl:value-of select="concat($tDatum, ': ', $Datum1)"/></p>
					<p><xsl:value-of select="$tPotpis"/></p>
				</xsl:for-each>
			</body>
		</html>
	</xsl:template>
	<!-- The base, VAT and total cells of an item or of the whole invoice. -->
	<xsl:template name="iznosi">
		<td align="right"><xsl:apply-templates select="*[name() = concat('IznosOsnovica', $din)]" mode="iznos"/></td>
		<td align="right"><xsl:apply-templates select="*[name() = concat('IznosPDV', $din)]" mode="iznos"/></td>
		<td align="right"><xsl:apply-templates select="*[name() = concat('IznosUkupno', $din)]" mode="iznos"/></td>
	</xsl:template>
	<!-- After the items: the currency clause (FakturaDK) or the dinar equivalent (InoFakturaDin). -->
	<xsl:template name="dodatak"/>
	<xsl:template name="placanje">
		<p><xsl:value-of select="concat($tRacun, ': ', RacunBroj, ', ', BankaNaziv)"/></p>
	</xsl:template>
</xsl:stylesheet>
