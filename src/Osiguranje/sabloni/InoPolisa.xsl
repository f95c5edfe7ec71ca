<?xml version="1.0" encoding="UTF-8"?>
<!-- Policy in a foreign currency (codes other than 01 and 07), in English. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns="http://www.w3.org/1999/xhtml">
	<xsl:import href="Polisa.xsl"/>
	<xsl:import href="PolisaEngleski.xsl"/>
</xsl:stylesheet>
