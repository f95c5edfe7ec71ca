<?xml version="1.0" encoding="UTF-8"?>
<!-- Invoice in a foreign currency, in English, with the dinar equivalent at the invoice's rate. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns="http://www.w3.org/1999/xhtml">
	<xsl:import href="InoFaktura.xsl"/>
	<xsl:template name="dodatak">
		<p>Dinar equivalent at the exchange rate of <xsl:apply-templates select="Kurs" mode="kurs"/>:
			net amount <xsl:apply-templates select="IznosOsnovicaDin" mode="iznos"/>,
			VAT <xsl:apply-templates select="IznosPDVDin" mode="iznos"/>,
			total <b><xsl:apply-templates select="IznosUkupnoDin" mode="iznos"/></b> dinars</p>
	</xsl:template>
</xsl:stylesheet>
