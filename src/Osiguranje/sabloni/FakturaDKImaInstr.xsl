<?xml version="1.0" encoding="UTF-8"?>
<!-- FakturaDK with the account's payment instructions. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns="http://www.w3.org/1999/xhtml">
	<xsl:import href="FakturaDK.xsl"/>
	<xsl:import href="Instrukcije.xsl"/>
</xsl:stylesheet>
