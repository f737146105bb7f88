/*
 * Security settings of one database, reached through Database.Security: an IsSecured switch plus
 * editable collections of groups and users.
 */
namespace selroTo.Api
{
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// Summary description for Security.
    /// </summary>
    [ComVisible(false)]
    public interface Security : Meta, INotifyObject
    {
        Database Database { get; }

        bool IsSecured { get; set; }

        SecurityGroups Groups { get; }

        SecurityUsers Users { get; }
    }
}
