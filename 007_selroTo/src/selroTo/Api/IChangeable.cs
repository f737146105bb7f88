namespace selroTo.Api
{
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// Summary description for IChangeable.
    /// </summary>
    [ComVisible(false)]
    public interface IChangeable
    {
        /// <summary>
        /// True while edits made on this object have not yet been applied.
        /// </summary>
        bool IsModified
        { get;}

        /// <summary>
        /// Sends the pending edits; IsModified should be false afterwards.
        /// </summary>
        void ApplyChanges();
    }
}
