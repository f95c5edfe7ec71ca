<?xml version="1.0" encoding="UTF-8"?>
<!-- Unearned-premium notice with the sums per insurance kind and the contractor's sector. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns="http://www.w3.org/1999/xhtml">
	<xsl:import href="PrenosnaPremija.xsl"/>
	<xsl:variable name="naslovZbirno">Saldo po rizicima i sektorima</xsl:variable>
	<xsl:template name="zbirno">
		<h4><xsl:value-of select="$naslovZbirno"/></h4>
		<table border="1" cellspacing="0" cellpadding="2">
			<tr><th/><th>Bruto premija</th><th>Prenosna premija</th><th>Tehnička premija</th><th>Režijski dodatak</th></tr>
			<xsl:for-each select="SumarnoOsigSektor">
				<tr>
					<td><xsl:value-of select="OSIGSEKTOR"/></td>
					<xsl:call-template name="sume"/>
				</tr>
			</xsl:for-each>
		</table>
	</xsl:template>
</xsl:stylesheet>
