<?xml version="1.0" encoding="utf-8"?>
<!-- The sample account's stylesheet: an order of the ERP Link stand-in becomes an import document
     for the sample database (stubs/navision.xml). -->
<xsl:stylesheet version="1.0" id="sample-navision-370" xmlns:xsl="http://www.w3.org/1999/XSL/Transform"
    xmlns:sel="urn:selletec" exclude-result-prefixes="sel">
  <xsl:output method="xml" indent="yes" />

  <xsl:template match="/Order">
    <Import>
      <NameMapping>
        <XmlName>Price</XmlName>
        <DBName>Unit Price</DBName>
      </NameMapping>
      <Series>
        <Table>Customer</Table>
        <Field>No.-</Field>
        <Code>CUST</Code>
        <PrimaryKey>1</PrimaryKey>
      </Series>
      <Series>
        <Table>Sales_Header</Table>
        <Field>No.-</Field>
        <Code>S-ORD</Code>
        <PrimaryKey>1</PrimaryKey>
      </Series>
      <Reference>
        <SourceTable>Customer</SourceTable>
        <SourceColumn>No.</SourceColumn>
        <DestTable>Sales_Header</DestTable>
        <DestColumn>Sell-to_Customer_No.</DestColumn>
      </Reference>
      <Reference>
        <SourceTable>Sales_Header</SourceTable>
        <SourceColumn>No.</SourceColumn>
        <DestTable>Sales_Line</DestTable>
        <DestColumn>Document_No.-</DestColumn>
      </Reference>
      <xsl:for-each select="Lines/Line">
        <RequiredItem>
          <Table>Item</Table>
          <Field>No.</Field>
          <Value><xsl:value-of select="ItemNo" /></Value>
        </RequiredItem>
      </xsl:for-each>
      <Customer>
        <E-Mail-><xsl:value-of select="Customer/Email" /></E-Mail->
        <Name><xsl:value-of select="Customer/Name" /></Name>
        <City><xsl:value-of select="sel:UpperCase(string(Customer/City))" /></City>
        <Wmx2Nav_SaveCustomerNo><xsl:value-of select="Customer/ContactId" /></Wmx2Nav_SaveCustomerNo>
        <Wmx2Nav_RowAction>OnlyCreate</Wmx2Nav_RowAction>
      </Customer>
      <Sales_Header>
        <External_Document_No.->WEB<xsl:value-of select="@Id" /></External_Document_No.->
        <Document_Type>1</Document_Type>
        <Order_Date><xsl:value-of select="substring(@Date, 1, 10)" /></Order_Date>
      </Sales_Header>
      <xsl:for-each select="Lines/Line">
        <Sales_Line>
          <No.-><xsl:value-of select="ItemNo" /></No.->
          <Document_Type->1</Document_Type->
          <Document_No.- />
          <Type>2</Type>
          <Description><xsl:value-of select="Description" /></Description>
          <Quantity><xsl:value-of select="Quantity" /></Quantity>
          <Price><xsl:value-of select="Price" /></Price>
        </Sales_Line>
      </xsl:for-each>
    </Import>
  </xsl:template>
</xsl:stylesheet>
