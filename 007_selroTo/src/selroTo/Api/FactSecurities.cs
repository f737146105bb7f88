/*
 * Editable collection of fact security rules. NewItem builds one from a name and a rule string,
 * and an overload also sets its FactDataState.
 */
using System.Runtime.InteropServices;

namespace selroTo.Api
{
    /// <summary>
    /// Summary description for FactSecurities.
    /// </summary>
    [ComVisible(false)]
    public interface FactSecurities:
        IEditableMetaCollection<FactSecurity>,
        INotifyCollection<FactSecuritiesArray>
    {
        FactSecurity NewItem(string name, string rule);

        FactSecurity NewItem(string name, string rule, FactDataState state);
    }
}
