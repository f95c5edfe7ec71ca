<?xml version="1.0" encoding="UTF-8"?>
<!-- Included by the print templates: output, the Serbian number format, dates and amounts. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns="http://www.w3.org/1999/xhtml">
	<xsl:output method="xml" encoding="UTF-8" indent="yes"/>
	<xsl:decimal-format name="sr" decimal-separator="," grouping-separator="."/>
	<!-- 2024-03-15T00:00:00+01:00 is printed as 15.03.2024 -->
	<xsl:template match="*" mode="datum">
		<xsl:value-of select="concat(substring(., 9, 2), '.', substring(., 6, 2), '.', substring(., 1, 4))"/>
	</xsl:template>
	<xsl:template match="*" mode="iznos">
		<xsl:value-of select="format-number(., '#.##0,00', 'sr')"/>
	</xsl:template>
	<xsl:template match="*" mode="kurs">
		<xsl:value-of select="format-number(., '#.##0,0000', 'sr')"/>
	</xsl:template>
	<xsl:template match="*" mode="stopa">
		<xsl:value-of select="format-number(., '#.##0,00####', 'sr')"/>
	</xsl:template>
</xsl:stylesheet>
