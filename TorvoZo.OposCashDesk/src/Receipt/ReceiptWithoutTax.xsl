<?xml version="1.0" encoding="utf-8"?>
<!-- Plain receipt template: turns the receipt XML (ReceiptProduction) into printable HTML. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" encoding="utf-8"/>
  <xsl:param name="culture"/>
  <xsl:template match="/Order">
    <html>
      <body>
        <h3>Receipt (without tax)</h3>
        <p><xsl:value-of select="Date"/> - <xsl:value-of select="ConfirmationNumber"/></p>
        <xsl:for-each select="Contractors/Contractor"><p><xsl:value-of select="."/></p></xsl:for-each>
        <table>
          <xsl:for-each select="OrderItems/OrderItem">
            <tr><td><xsl:value-of select="Quantity"/></td><td><xsl:value-of select="ProductName"/><xsl:if test="ConsumerCategory != ''"> - <xsl:value-of select="ConsumerCategory"/></xsl:if></td><td><xsl:value-of select="Price"/></td></tr>
          </xsl:for-each>
        </table>
        <p>Total: <xsl:value-of select="Price"/></p>
        <xsl:for-each select="ReceiptNote/ReceiptNoteHeader"><p><xsl:value-of select="."/></p></xsl:for-each>
        <xsl:for-each select="ReceiptNote/ReceiptNoteItems/ReceiptNoteItem"><p><xsl:value-of select="."/></p></xsl:for-each>
        <xsl:if test="Fiscal"><p><xsl:value-of select="Fiscal/TransactionId"/></p></xsl:if>
      </body>
    </html>
  </xsl:template>
</xsl:stylesheet>
