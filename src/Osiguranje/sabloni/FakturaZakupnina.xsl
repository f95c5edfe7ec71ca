<?xml version="1.0" encoding="UTF-8"?>
<!-- Lease invoice (FormDokument, print method 2). -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns="http://www.w3.org/1999/xhtml">
	<xsl:import href="OstaliDokumenti.xsl"/>
	<xsl:variable name="tNaslov">FAKTURA ZA ZAKUPNINU</xsl:variable>
</xsl:stylesheet>
