using selroTo.Api;
using System.Runtime.InteropServices;

namespace selroTo.Api.FactoryHelper
{
    /// <summary>
    /// Accessor to L1 meta collection
    /// </summary>
    /// <typeparam name="T">L1 class</typeparam>
    /// <example> This sample demonstrates how to use L1 collection accessor interface<code>
    /// <![CDATA[
    /// private selroTo.Api.IMetaCollection<selroTo.Api.Alias> m_L1Alias = null;
    /// public selroTo.Api.IMetaCollection<selroTo.Api.Alias> L1Collection
    /// {
    /// 	get { return m_L1Alias; }
    /// }
    /// ]]></code></example>
    [ComVisible(false)]
    public interface IL1CollectionAccessor<T> where T : Meta
    {
        /// <summary>
        /// Gets L1 meta collection
        /// </summary>
        IMetaCollection<T> L1Collection
        {
            // Only a getter is declared, so callers reach the L1 collection through this accessor
            // but cannot replace it; T is limited to Meta types.
            get;
        }
    }
}
