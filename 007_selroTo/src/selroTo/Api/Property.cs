/*
 * A read-only string value tied to one member within one property group.
 */
namespace selroTo.Api
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Summary description for IProperty.
    /// </summary>
    [ComVisible(false)]
    public interface Property : Meta, INotifyObject
    {
        PropertyGroup Group { get; }

        Member Member { get; }

        String Value
        { get; }
    }
}
