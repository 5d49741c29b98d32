<?xml version="1.0" encoding="utf-8"?>
<!-- Turns the XML of a catalog conversion report (ConversionReport.ToXml) into an HTML page. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" indent="yes" encoding="utf-8"/>

  <xsl:template match="/Report">
    <html>
      <head>
        <title><xsl:value-of select="Title"/></title>
        <link rel="stylesheet" type="text/css" href="ConversionReport_Files/ConversionReport.css"/>
        <script type="text/javascript">
          function toggle(id, image) {
            var section = document.getElementById(id);
            var hidden = section.style.display == 'none';
            section.style.display = hidden ? '' : 'none';
            image.src = 'ConversionReport_Files/ConversionReport_' + (hidden ? 'Minus' : 'Plus') + '.gif';
          }
        </script>
      </head>
      <body>
        <h1><xsl:value-of select="Title"/></h1>
        <p>Run by <xsl:value-of select="RunBy"/>, started <xsl:value-of select="Summary/StartTime"/>: <xsl:value-of select="Summary/Status"/></p>
        <xsl:apply-templates select="Summary/Webservice"/>
        <xsl:apply-templates select="Statistics"/>
        <xsl:if test="Parameters/Parameter">
          <h2 onclick="toggle('parameters', this.firstChild)"><img src="ConversionReport_Files/ConversionReport_Minus.gif"/> Parameters</h2>
          <table id="parameters">
            <tr><th>Key</th><th>Value</th></tr>
            <xsl:for-each select="Parameters/Parameter">
              <tr><td><xsl:value-of select="@Key"/></td><td><xsl:value-of select="@Value"/></td></tr>
            </xsl:for-each>
          </table>
        </xsl:if>
        <h2 onclick="toggle('issues', this.firstChild)"><img src="ConversionReport_Files/ConversionReport_Minus.gif"/> Issues</h2>
        <table id="issues">
          <tr><th>Level</th><th>Issue</th><th>Item</th><th>Message</th><th>Reference</th></tr>
          <xsl:for-each select="Issues/Issue">
            <tr class="{@Level}">
              <td><xsl:value-of select="@Level"/></td>
              <td><xsl:value-of select="@IssueID"/></td>
              <td><xsl:value-of select="Item"/></td>
              <td><xsl:value-of select="Message"/><xsl:if test="MissingLanguage"> (missing: <xsl:value-of select="MissingLanguage"/>)</xsl:if></td>
              <td><xsl:value-of select="ReferenceTo"/></td>
            </tr>
          </xsl:for-each>
        </table>
      </body>
    </html>
  </xsl:template>

  <xsl:template match="Webservice">
    <p>Service <xsl:value-of select="Name"/> at <xsl:value-of select="Url"/>, client <xsl:value-of select="Client"/>, user <xsl:value-of select="User"/></p>
  </xsl:template>

  <xsl:template match="Statistics">
    <h2 onclick="toggle('statistics', this.firstChild)"><img src="ConversionReport_Files/ConversionReport_Minus.gif"/> Statistics</h2>
    <table id="statistics">
      <tr><th>Items</th><td><xsl:value-of select="NumberOfItems"/></td></tr>
      <tr><th>Errors</th><td><xsl:value-of select="NumberOfErrors"/></td></tr>
      <tr><th>Warnings</th><td><xsl:value-of select="NumberOfWarnings"/></td></tr>
      <xsl:for-each select="StatisticsDetails/Item">
        <tr><th><xsl:value-of select="@Type"/></th><td><xsl:value-of select="@Number"/></td></tr>
      </xsl:for-each>
    </table>
  </xsl:template>
</xsl:stylesheet>
