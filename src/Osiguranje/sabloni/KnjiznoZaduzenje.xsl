<?xml version="1.0" encoding="UTF-8"?>
<!-- Debit note (FormDokument, kind 5). -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns="http://www.w3.org/1999/xhtml">
	<xsl:import href="KnjiznoOdobrenje.xsl"/>
	<xsl:variable name="tNaslov">KNJIŽNO ZADUŽENJE</xsl:variable>
	<xsl:variable name="tIznos">Iznos zaduženja</xsl:variable>
</xsl:stylesheet>
