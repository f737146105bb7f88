/*
 * Editable list of users built on this namespace's ICollection<T>. The indexer is re-declared with
 * new and keeps its setter, so users can be replaced in place.
 */
namespace selroTo.Api
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Summary description for SecurityUsersCollection.
    /// </summary>
    [ComVisible(false)]
    public interface SecurityUsersCollection: ICollection<SecurityUser>, MetaCollection
    {
        new SecurityUser this[int index]
        { get; set;}

        int Count
        { get;}

        SecurityUser[] ToArray();
    }
}
