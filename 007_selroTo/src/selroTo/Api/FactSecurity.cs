/*
 * A named rule string on a cube, with a FactDataState. Rule and State can be set and are tracked
 * through IChangeable; the name, read-only on Meta, changes only through Rename.
 */
namespace selroTo.Api
{
    using System;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// Summary description for IFactSecurity.
    /// </summary>
    [ComVisible(false)]
    public interface FactSecurity :
        Meta,
        INotifyObject,
        IChangeable
    {
        Cube Cube 
        { get;}

        String Rule
        { get; set; }

        FactDataState State
        { get; set; }

        void Rename(String newName);

    }
}
