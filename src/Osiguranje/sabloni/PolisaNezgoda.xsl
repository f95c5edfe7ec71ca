<?xml version="1.0" encoding="UTF-8"?>
<!-- Accident insurance policy (NBS codes 01..). -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns="http://www.w3.org/1999/xhtml">
	<xsl:import href="Polisa.xsl"/>
	<xsl:variable name="tNaslov">POLISA OSIGURANJA OD POSLEDICA NEZGODE</xsl:variable>
	<xsl:variable name="tOsiguranici">Osigurana lica</xsl:variable>
</xsl:stylesheet>
