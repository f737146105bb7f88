/*
 * Base interface of the named API objects, with a string Id, a Name, a MetaType tag and a
 * last-update time. All four are read-only, and the deleted and updated events come from
 * INotifyObject.
 */
namespace selroTo.Api
{
    using System;
    using System.Runtime.InteropServices;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Base meta object.
    /// </summary>
    [ComVisible(false)]
    public interface Meta : INotifyObject
    {
        /// <summary>
        /// Id is a string key, the one the string indexer and Contains(String) of IMetaCollection
        /// take.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1056:UriPropertiesShouldNotBeStrings")]
        String Id
        { get;}

        String Name
        { get; }

        MetaType MetaType
        {  get; }

        DateTime LastUpdated
        {  get; }
    }
}
