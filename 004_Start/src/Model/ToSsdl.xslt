<?xml version="1.0" encoding="utf-8"?>
<!-- Builds the storage model (SSDL) from the conceptual model: one dbo table per entity set, named
     like it, one column per property, named like it, with the SQL Server type of its CLR type. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform"
    xmlns:c="http://schemas.microsoft.com/ado/2009/11/edm" xmlns:a="http://schemas.microsoft.com/ado/2009/02/edm/annotation"
    xmlns="http://schemas.microsoft.com/ado/2009/11/edm/ssdl" exclude-result-prefixes="c a">
  <xsl:output indent="yes"/>
  <xsl:template match="/c:Schema">
    <Schema Namespace="{@Namespace}.Store" Provider="System.Data.SqlClient" ProviderManifestToken="2008" Alias="Self">
      <xsl:for-each select="c:EntityType">
        <EntityType Name="{@Name}">
          <Key><xsl:for-each select="c:Key/c:PropertyRef"><PropertyRef Name="{@Name}"/></xsl:for-each></Key>
          <xsl:for-each select="c:Property">
            <Property Name="{@Name}">
              <xsl:attribute name="Type">
                <xsl:choose>
                  <xsl:when test="@Type='Int32'">int</xsl:when>
                  <xsl:when test="@Type='Int64'">bigint</xsl:when>
                  <xsl:when test="@Type='Byte'">tinyint</xsl:when>
                  <xsl:when test="@Type='Double'">float</xsl:when>
                  <xsl:when test="@Type='DateTime'">datetime</xsl:when>
                  <xsl:when test="@MaxLength='Max'">nvarchar(max)</xsl:when>
                  <xsl:otherwise>nvarchar</xsl:otherwise>
                </xsl:choose>
              </xsl:attribute>
              <xsl:copy-of select="@Nullable"/>
              <xsl:if test="@MaxLength!='Max'"><xsl:copy-of select="@MaxLength"/></xsl:if>
              <xsl:if test="@a:StoreGeneratedPattern"><xsl:attribute name="StoreGeneratedPattern"><xsl:value-of select="@a:StoreGeneratedPattern"/></xsl:attribute></xsl:if>
            </Property>
          </xsl:for-each>
        </EntityType>
      </xsl:for-each>
      <EntityContainer Name="{@Namespace}StoreContainer">
        <xsl:for-each select="c:EntityContainer/c:EntitySet">
          <EntitySet Name="{@Name}" EntityType="Self.{substring-after(@EntityType, '.')}" Schema="dbo"/>
        </xsl:for-each>
      </EntityContainer>
    </Schema>
  </xsl:template>
</xsl:stylesheet>
