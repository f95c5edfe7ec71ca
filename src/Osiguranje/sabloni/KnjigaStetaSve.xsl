<?xml version="1.0" encoding="UTF-8"?>
<!-- Claims book of all tariffs: within a period, each NBS code's claims followed by that code's total. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns="http://www.w3.org/1999/xhtml">
	<xsl:import href="KnjigaSteta.xsl"/>
	<xsl:template name="stete">
		<xsl:param name="stete"/>
		<xsl:for-each select="$stete[Broj != 'UKUPNO']">
			<xsl:variable name="kod" select="SifraNBS"/>
			<xsl:apply-templates select="."/>
			<xsl:if test="generate-id() = generate-id($stete[Broj != 'UKUPNO' and SifraNBS = $kod][last()])">
				<xsl:apply-templates select="$stete[Broj = 'UKUPNO' and SifraNBS = $kod]"/>
			</xsl:if>
		</xsl:for-each>
		<xsl:apply-templates select="$stete[Broj = 'UKUPNO' and (SifraNBS = 'UKUPNO' or substring(SifraNBS, string-length(SifraNBS)) = 'g')]"/>
	</xsl:template>
</xsl:stylesheet>
