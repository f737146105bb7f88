namespace selroTo.Api
{
    using System;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// Summary description for IRefMetaCollection.
    /// </summary>
    [ComVisible(false)]
    public interface IRefMetaCollection<T>: IEditableMetaCollection<T> where T : Meta
    {
        /// <summary>
        /// Adds a reference by name and returns the new item.
        /// </summary>
        T Add(String name);
    }
}
