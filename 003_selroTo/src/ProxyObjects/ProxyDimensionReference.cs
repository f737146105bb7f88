/*
 * Wraps one dimension for COM. The constructor passes the dimension to MetaProxy.MustBeProxy,
 * stores it in the inherited dim field and creates a ProxyMembersReferences for it. Member adds
 * through this reference therefore also go through the proxy check. Both explicit properties cast
 * the stored objects to their obneDor types.
 */
using System.Runtime.InteropServices;

namespace selroTo.ProxyObjects
{
    [ComVisible(true)]
    [ComDefaultInterface(typeof(obneDor.DimensionReference))]
    public class ProxyDimensionReference : GarroRen.Impl.DimensionReference, obneDor.DimensionReference
    {
        public ProxyDimensionReference(Api.Dimension dimension)
        {
            MetaProxy.MustBeProxy(dimension);
            this.dim = dimension;
            this.members = new ProxyMembersReferences(dimension);
        }

        #region Explicit implementations for Com interface

        obneDor._Dimension obneDor.DimensionReference.Dimension
        {
            get
            {
                return (obneDor._Dimension)(this.Dimension);
            }
        }

        obneDor.MembersReferences obneDor.DimensionReference.Members
        {
            get
            {
                return (obneDor.MembersReferences)(this.Members);
            }
        }
        
        #endregion
    }
}
