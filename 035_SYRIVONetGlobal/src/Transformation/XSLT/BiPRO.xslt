<?xml version="1.0" encoding="utf-8"?>
<!--
  Upgrade of stored BiPRO documents below revision 409 (BT_Transformator.BiproTransformieren), in its
  plainest form: the document, whose version nodes BT_Transformator has already set to the current
  revision, is copied unchanged; what the current data model reads of an older revision is carried
  through as it stands. Parameters as BT_Transformator passes them; the output encoding is the source's.
-->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="xml" indent="no"/>

  <!-- revision read from the document, and source/target system (both "calnedex") -->
  <xsl:param name="revnummer"/>
  <xsl:param name="source"/>
  <xsl:param name="target"/>

  <xsl:template match="@*|node()">
    <xsl:copy>
      <xsl:apply-templates select="@*|node()"/>
    </xsl:copy>
  </xsl:template>
</xsl:stylesheet>
