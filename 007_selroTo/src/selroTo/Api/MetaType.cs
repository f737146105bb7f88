/*
 * Numeric tag for the kind of a meta object, read from Meta.MetaType. The values run without gaps
 * from 0x0 Database to 0x13 UnDefined, twenty in all, so casting an int outside 0 to 19 yields no
 * named value.
 */
namespace selroTo.Api
{
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// Summary description for MetaType.
    /// </summary>
    [ComVisible(false)]
    public enum MetaType
    {
        Database            = 0x0,
        Dimension           = 0x1,
        Cube                = 0x2,
        Slice               = 0x3,
        SecurityGroup       = 0x4,
        DataSecurityRange   = 0x5,
        Fact                = 0x6,
        Member              = 0x7,
        AliasGroup          = 0x8,
        Alias               = 0x9,
        Hierarchy           = 0xA,
        Subset              = 0xB,
        MetaSecurity        = 0xC,
        CubeDimension       = 0xD,        
        DataSecurity        = 0xE,
        Children            = 0xF,
        Parents             = 0x10,
        PropertyGroup       = 0x11,
        Property            = 0x12,
        /// <summary>
        /// UnDefined is 19, not zero, so a default-initialised MetaType reads as Database.
        /// </summary>
        UnDefined           = 0x13
    };
}
