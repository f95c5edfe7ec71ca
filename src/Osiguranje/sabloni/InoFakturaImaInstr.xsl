<?xml version="1.0" encoding="UTF-8"?>
<!-- InoFaktura with the account's payment instructions. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns="http://www.w3.org/1999/xhtml">
	<xsl:import href="InoFaktura.xsl"/>
	<xsl:import href="Instrukcije.xsl"/>
</xsl:stylesheet>
