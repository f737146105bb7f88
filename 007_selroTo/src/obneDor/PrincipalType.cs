/*
 * Principal kinds start at 1 (User 1, Group 2, Neither 3), so default(PrincipalType), which is 0,
 * matches no named value.
 */
namespace obneDor
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    [Guid("8BB6A7ED-CEC0-4949-860D-EB4F51D7B5FE")]
    public enum PrincipalType
    {
        PrincipalType_User = 1,
        PrincipalType_Group = 2,
        PrincipalType_Neither = 3
    }
}
