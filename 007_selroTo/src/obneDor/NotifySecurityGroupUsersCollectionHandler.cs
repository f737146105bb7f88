namespace obneDor
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Handler of the events that report users added to or deleted from a security group, in the
    /// form of the other collection events.
    /// </summary>
    [ComVisible(true)]
    public delegate void NotifySecurityGroupUsersCollectionHandler([In, MarshalAs(UnmanagedType.Interface)] SecurityGroupUsersArray items);
}
