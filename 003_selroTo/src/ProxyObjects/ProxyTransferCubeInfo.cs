/*
 * Describes a cube-to-cube transfer for COM. The constructor passes both cubes to
 * MetaProxy.MustBeProxy and wraps each in a ProxyCubeReference, which sets up its own proxy
 * dimension list. The explicit members cast the stored references and convert TransferMethod
 * between the Api and obneDor enums by numeric value.
 */
using System.Runtime.InteropServices;

namespace selroTo.ProxyObjects
{
    [ComVisible(true)]
    [ComDefaultInterface(typeof(obneDor.TransferCubeInfo))]
    public class ProxyTransferCubeInfo : GarroRen.Impl.TransferCubeInfo, obneDor.TransferCubeInfo
    {
        public ProxyTransferCubeInfo(Api.Cube source, Api.Cube destination)
        {
            MetaProxy.MustBeProxy(source);
            MetaProxy.MustBeProxy(destination);
            // Source and destination are wrapped only after both checks have run.
            this.source = new ProxyCubeReference(source);
            this.destination = new ProxyCubeReference(destination);
        }

        #region Explicit implementations for Com interface

        obneDor.TransferMethod obneDor.TransferCubeInfo.TransferMethod
        {
            get { return (obneDor.TransferMethod)this.TransferMethod; }
            set { this.TransferMethod = (selroTo.Api.TransferMethod)value; }
        }

        obneDor.CubeReference obneDor.TransferCubeInfo.SourceCube
        {
            get { return (obneDor.CubeReference)this.SourceCube; }
        }

        obneDor.CubeReference obneDor.TransferCubeInfo.DestinationCube
        {
            get { return (obneDor.CubeReference)this.DestinationCube; }
        }
        
        #endregion
    }
}
