<?xml version="1.0" encoding="UTF-8"?>
<!-- Recapitulation of a claim reserve (FormStetaRezervacija): the sums without the single claims. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns="http://www.w3.org/1999/xhtml">
	<xsl:import href="Rezervacija.xsl"/>
	<xsl:variable name="tNaslov">Rekapitulacija rezervisanih šteta</xsl:variable>
	<xsl:template match="Stete"/>
</xsl:stylesheet>
