<?xml version="1.0" encoding="UTF-8"?>
<!-- Transport policy in a foreign currency, "Ino obrazac" (FormPolisaIzborStampe): in English. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns="http://www.w3.org/1999/xhtml">
	<xsl:import href="PolisaTransporta.xsl"/>
	<xsl:import href="PolisaEngleski.xsl"/>
	<xsl:variable name="tNaslov">MARINE CARGO INSURANCE POLICY</xsl:variable>
	<xsl:variable name="tTransport">Transport details</xsl:variable>
</xsl:stylesheet>
