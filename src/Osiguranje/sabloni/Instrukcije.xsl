<?xml version="1.0" encoding="UTF-8"?>
<!-- Payment block of the *ImaInstr invoices: the bank account's instructions, a line per row. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns="http://www.w3.org/1999/xhtml">
	<xsl:template name="placanje">
		<p><xsl:value-of select="$tInstrukcije"/>:</p>
		<table cellspacing="0" cellpadding="1">
			<xsl:for-each select="/Rezultat/Instrukcije">
				<tr><td><xsl:value-of select="LevoInstr"/></td><td><xsl:value-of select="DesnoInstr"/></td></tr>
			</xsl:for-each>
		</table>
	</xsl:template>
</xsl:stylesheet>
