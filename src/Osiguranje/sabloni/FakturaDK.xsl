<?xml version="1.0" encoding="UTF-8"?>
<!-- Invoice in the default currency with a currency clause. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns="http://www.w3.org/1999/xhtml">
	<xsl:import href="Faktura.xsl"/>
	<xsl:param name="OznakaDK"/>
	<xsl:param name="VrstaKursaDK"/>
	<xsl:template name="dodatak">
		<p>Devizna klauzula: <xsl:value-of select="$OznakaDK"/>, <xsl:value-of select="$VrstaKursaDK"/> kurs.</p>
		<xsl:if test="SrednjiKurs &gt; 0">
			<p>Srednji kurs na dan izdavanja: <xsl:apply-templates select="SrednjiKurs" mode="kurs"/>,
				iznos u <xsl:value-of select="Devizna"/>: <xsl:value-of select="format-number(IznosUkupnoDin div SrednjiKurs, '#.##0,00', 'sr')"/></p>
		</xsl:if>
	</xsl:template>
</xsl:stylesheet>
