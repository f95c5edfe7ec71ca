<?xml version="1.0" encoding="UTF-8"?>
<!-- Unearned-premium notice with the sums per insurance kind. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns="http://www.w3.org/1999/xhtml">
	<xsl:import href="PrenosnaPremijaSektori.xsl"/>
	<xsl:variable name="naslovZbirno">Saldo po rizicima</xsl:variable>
</xsl:stylesheet>
