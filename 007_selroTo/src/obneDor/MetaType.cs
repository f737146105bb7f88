/*
 * Kinds of metadata object, numbered implicitly in declaration order from MetaType_Database 0
 * through MetaType_Property 18 to MetaType_UnDefined 19. Inserting a value in the middle shifts
 * every later number that the COM side sees.
 */
namespace obneDor
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    [Guid("A2E61EDC-37FE-4C5A-B8C9-856087F1D156")]
    public enum MetaType
    {
        MetaType_Database,
        MetaType_Dimension,
        MetaType_Cube,
        MetaType_Slice,
        MetaType_SecurityGroup,
        MetaType_DataSecurityRange,
        MetaType_Fact,
        MetaType_Member,
        MetaType_AliasGroup,
        MetaType_Alias,
        MetaType_Hierarchy,
        MetaType_Subset,
        MetaType_MetaSecurity,
        MetaType_CubeDimension,
        MetaType_DataSecurity,
        MetaType_Children,
        MetaType_Parents,
        MetaType_PropertyGroup,
        MetaType_Property,
        MetaType_UnDefined
    }
}
