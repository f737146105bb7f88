using System.Runtime.InteropServices;

namespace selroTo.Api.FactoryHelper
{
    /// <summary>
    /// Marks the proxy objects a provider hands out, so they can be told from the objects they
    /// wrap.
    /// </summary>
    [ComVisible(false)]
    public interface IProxyObject
    {
    }
}
