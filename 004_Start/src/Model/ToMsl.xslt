<?xml version="1.0" encoding="utf-8"?>
<!-- Builds the mapping (MSL) from the conceptual model: each entity set to the table of the same
     name, each property to the column of the same name (see ToSsdl.xslt). -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform"
    xmlns:c="http://schemas.microsoft.com/ado/2009/11/edm"
    xmlns="http://schemas.microsoft.com/ado/2009/11/mapping/cs" exclude-result-prefixes="c">
  <xsl:output indent="yes"/>
  <xsl:template match="/c:Schema">
    <xsl:variable name="ns" select="@Namespace"/>
    <Mapping Space="C-S">
      <EntityContainerMapping StorageEntityContainer="{$ns}StoreContainer" CdmEntityContainer="{c:EntityContainer/@Name}">
        <xsl:for-each select="c:EntityContainer/c:EntitySet">
          <xsl:variable name="type" select="substring-after(@EntityType, '.')"/>
          <EntitySetMapping Name="{@Name}">
            <EntityTypeMapping TypeName="{$ns}.{$type}">
              <MappingFragment StoreEntitySet="{@Name}">
                <xsl:for-each select="/c:Schema/c:EntityType[@Name=$type]/c:Property">
                  <ScalarProperty Name="{@Name}" ColumnName="{@Name}"/>
                </xsl:for-each>
              </MappingFragment>
            </EntityTypeMapping>
          </EntitySetMapping>
        </xsl:for-each>
      </EntityContainerMapping>
    </Mapping>
  </xsl:template>
</xsl:stylesheet>
