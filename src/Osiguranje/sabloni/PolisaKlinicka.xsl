<?xml version="1.0" encoding="UTF-8"?>
<!-- Clinical trials liability policy (NBS code 1318): the policy with the study, the insured
     (the contractor a), the others b), c)...), the investigators in pairs (poDva) and the patients. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns="http://www.w3.org/1999/xhtml">
	<xsl:import href="Polisa.xsl"/>
	<xsl:param name="SlovoPretposlednje"/>
	<xsl:param name="SlovoPoslednje"/>
	<xsl:template name="osiguranici">
		<p><xsl:value-of select="$tOsiguranici"/>:<br/>
			<xsl:value-of select="concat('a) ', UgovaracNaziv, ', ', UgovaracAdresa, ', ', $UgovaracGrad)"/>
			<xsl:for-each select="Osiguranici"><br/><xsl:value-of select="concat(Naziv, ', ', Adresa, Mesto, Tekst)"/></xsl:for-each>
			<br/><xsl:value-of select="$SlovoPretposlednje"/>istraživači:
		</p>
		<table cellspacing="0" cellpadding="2">
			<xsl:for-each select="poDva">
				<tr>
					<td><xsl:value-of select="leviIstrazivac"/><br/><xsl:value-of select="leviNazivInstitucije"/><br/><xsl:value-of select="concat(leviAdresa, ' ', leviGrad, ' ', leviDrzava)"/></td>
					<td><xsl:if test="desniIstrazivac != ''"><xsl:value-of select="desniIstrazivac"/><br/><xsl:value-of select="desniNazivInstitucije"/><br/><xsl:value-of select="concat(desniAdresa, ' ', desniGrad, ' ', desniDrzava)"/></xsl:if></td>
				</tr>
			</xsl:for-each>
		</table>
		<p><xsl:value-of select="concat($SlovoPoslednje, 'ispitanici uključeni u kliničko ispitivanje, broj ispitanika: ', BrojPacijenata)"/></p>
	</xsl:template>
	<xsl:template name="posebno">
		<p>
			Tarifa: <xsl:value-of select="TarTarGrupa"/><br/>
			Naziv studije: <xsl:value-of select="NazivStudije"/><br/>
			Broj protokola: <xsl:value-of select="BrojProtokola"/><br/>
			Faza: <xsl:value-of select="BrojFaze"/>
		</p>
	</xsl:template>
	<xsl:template name="premija">
		<p>
			<xsl:value-of select="concat($tSuma, ': ', ValutaOznaka2, ' ', IznosSumeOsiguranja, sveUDin)"/><br/>
			<xsl:if test="Frans != ''"><xsl:value-of select="Frans"/><br/></xsl:if>
			<xsl:if test="FransP != ''"><xsl:value-of select="FransP"/><br/></xsl:if>
			<b><xsl:value-of select="concat($tUkupnaPremija, ': ', ValutaOznaka2, ' ', IznosUkupnePremije, uDin)"/></b><br/>
			<xsl:value-of select="concat($tKurs, ': ')"/><xsl:apply-templates select="Kurs" mode="kurs"/>
		</p>
	</xsl:template>
</xsl:stylesheet>
