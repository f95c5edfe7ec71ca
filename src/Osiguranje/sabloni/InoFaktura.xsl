<?xml version="1.0" encoding="UTF-8"?>
<!-- Invoice in a foreign currency, in English: the amounts in the invoice currency. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns="http://www.w3.org/1999/xhtml">
	<xsl:import href="Faktura.xsl"/>
	<xsl:variable name="din" select="''"/>
	<xsl:variable name="kolonaOsiguranje">NazivEngleski</xsl:variable>
	<xsl:variable name="tFaktura">INVOICE No.</xsl:variable>
	<xsl:variable name="tKupac">Bill to</xsl:variable>
	<xsl:variable name="tDatumIzdavanja">Date of issue</xsl:variable>
	<xsl:variable name="tDatumPrometa">Date of supply</xsl:variable>
	<xsl:variable name="tRok">Payment due</xsl:variable>
	<xsl:variable name="tPolisa">Policy</xsl:variable>
	<xsl:variable name="tOd">dated</xsl:variable>
	<xsl:variable name="tPeriod">Period of insurance</xsl:variable>
	<xsl:variable name="tRb">No.</xsl:variable>
	<xsl:variable name="tOpis">Description</xsl:variable>
	<xsl:variable name="tOsiguranje">Class of insurance</xsl:variable>
	<xsl:variable name="tOsnovica">Net amount</xsl:variable>
	<xsl:variable name="tStopa">VAT rate %</xsl:variable>
	<xsl:variable name="tPDV">VAT</xsl:variable>
	<xsl:variable name="tUkupno">Total</xsl:variable>
	<xsl:variable name="tZaUplatu">Amount due</xsl:variable>
	<xsl:variable name="tSlovima">In words</xsl:variable>
	<xsl:variable name="tRacun">Bank account</xsl:variable>
	<xsl:variable name="tInstrukcije">Payment instructions</xsl:variable>
	<xsl:variable name="tNapomena">Note</xsl:variable>
	<xsl:variable name="tDatum">Date</xsl:variable>
	<xsl:variable name="tPotpis">____________________ authorized signature</xsl:variable>
</xsl:stylesheet>
