using System;
using selroTo.Api.FactoryHelper;
using System.Runtime.InteropServices;

namespace selroTo.Api
{
    /// <summary>
    /// Xml import meta data info
    /// </summary>
    [ComVisible(false)]
    public interface XmlImportMetaDataInfo : BaseImportParams, IDisposable, selroTo.Api.CancelationParameter
    {
        /// <summary>
        /// Gets the import parameters
        /// </summary>
        ImportParams ImportParams
        {
            // IDisposable is inherited, so callers should dispose these parameters once the import
            // is done.
            get;
        }
    }
}
