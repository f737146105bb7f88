namespace selroTo.Api
{
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// Summary description for IDiscardable.
    /// </summary>
    [ComVisible(false)]
    public interface IDiscardable
    {
        /// <summary>
        /// Drops pending changes instead of applying them.
        /// </summary>
        void Discard();
    }
}
