/*
 * Adds two strings on top of the untyped add and delete events: one names the kind of element
 * held, the other the kind of collection.
 */
namespace selroTo.Api
{
    using System;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// Summary description for ICollectionDescription.
    /// </summary>
    [ComVisible(false)]
    public interface ICollectionDescription: INotifyCollection
    {
        String ContainingElementKind
        { get;}

        String TargetCollectionKind
        { get;}
    }
}
