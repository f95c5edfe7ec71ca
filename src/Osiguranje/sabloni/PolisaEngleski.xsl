<?xml version="1.0" encoding="UTF-8"?>
<!-- English texts of the policy prints, imported after their Serbian base by InoPolisa and PolisaTransportaIno. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns="http://www.w3.org/1999/xhtml">
	<xsl:variable name="tBroj">No.</xsl:variable>
	<xsl:variable name="tSifra">Class of insurance</xsl:variable>
	<xsl:variable name="tPrethodna">Previous policy</xsl:variable>
	<xsl:variable name="tNovo">new policy</xsl:variable>
	<xsl:variable name="tUgovarac">Policyholder</xsl:variable>
	<xsl:variable name="tMatBroj">Registration No.</xsl:variable>
	<xsl:variable name="tOsiguranici">Insured</xsl:variable>
	<xsl:variable name="tTrajanje">Period of insurance</xsl:variable>
	<xsl:variable name="tOd">from</xsl:variable>
	<xsl:variable name="tDo">to</xsl:variable>
	<xsl:variable name="tDana">days</xsl:variable>
	<xsl:variable name="tPredmet">Subject-matter insured</xsl:variable>
	<xsl:variable name="tListPokrica">Cover note</xsl:variable>
	<xsl:variable name="tOpis">Description</xsl:variable>
	<xsl:variable name="tTarifa">Tariff</xsl:variable>
	<xsl:variable name="tTarifnaGrupa">Tariff group</xsl:variable>
	<xsl:variable name="tSuma">Sum insured</xsl:variable>
	<xsl:variable name="tStopa">Premium rate</xsl:variable>
	<xsl:variable name="tPremija">Premium</xsl:variable>
	<xsl:variable name="tUcesce">Deductible %</xsl:variable>
	<xsl:variable name="tUkupnaPremija">Total premium</xsl:variable>
	<xsl:variable name="tKurs">Exchange rate</xsl:variable>
	<xsl:variable name="tUslovi">Conditions of insurance</xsl:variable>
	<xsl:variable name="tKomentar">Note</xsl:variable>
	<xsl:variable name="tEndorsmenti">Endorsements / attachments</xsl:variable>
	<xsl:variable name="tOsiguravac">Insurer</xsl:variable>
	<xsl:variable name="tNaslov">INSURANCE POLICY</xsl:variable>
	<xsl:variable name="tVrstaTransporta">Mode of transport</xsl:variable>
	<xsl:variable name="tBrojPozicije">Position No.</xsl:variable>
	<xsl:variable name="tBrojZakljucka">Contract No.</xsl:variable>
	<xsl:variable name="tBrojUpisa">Entry No.</xsl:variable>
	<xsl:variable name="tRoba">Goods</xsl:variable>
	<xsl:variable name="tPakovanje">Packing</xsl:variable>
	<xsl:variable name="tKolicina">Quantity</xsl:variable>
	<xsl:variable name="tDatumOtpreme">Date of dispatch</xsl:variable>
	<xsl:variable name="tPrevoznoSredstvo">Conveyance</xsl:variable>
	<xsl:variable name="tNaPalubi">On deck</xsl:variable>
	<xsl:variable name="tPodPalubom">Under deck</xsl:variable>
	<xsl:variable name="tDa">yes</xsl:variable>
	<xsl:variable name="tNe">no</xsl:variable>
	<xsl:variable name="tRelacija">Voyage</xsl:variable>
	<xsl:variable name="tRizici">Risks covered</xsl:variable>
	<xsl:variable name="tPremijaNaDT">Premium on DT</xsl:variable>
	<xsl:variable name="tMestoPrijave">Place of declaration</xsl:variable>
	<xsl:variable name="tDatumPrijave">Date of declaration</xsl:variable>
	<xsl:variable name="tDatumPrijema">Date of receipt</xsl:variable>
	<xsl:variable name="tValuta">Currency</xsl:variable>
	<xsl:variable name="tIznosCarine">Customs duty</xsl:variable>
	<xsl:variable name="tDevizna">Amounts in foreign currency</xsl:variable>
	<xsl:template name="rok">
		<xsl:choose>
			<xsl:when test="NaNeodredjeno = 1">indefinite duration</xsl:when>
			<xsl:otherwise>definite duration</xsl:otherwise>
		</xsl:choose>
	</xsl:template>
</xsl:stylesheet>
