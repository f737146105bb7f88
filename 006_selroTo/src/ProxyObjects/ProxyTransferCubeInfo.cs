/*
 * Transfer parameters between two proxy cubes. The constructor checks both cubes and wraps each in
 * a ProxyCubeReference. The obneDor members read the source and destination back as CubeReference,
 * and TransferMethod reads and writes straight through to the inherited property.
 */
using System.Runtime.InteropServices;
using obneDor;

namespace selroTo.ProxyObjects
{
	[ComVisible(true)]
	[ComDefaultInterface(typeof(TransferCubeInfo))]
	public class ProxyTransferCubeInfo : selroTo.GarroRen.Impl.TransferCubeInfo, obneDor.TransferCubeInfo
	{
		public ProxyTransferCubeInfo(selroTo.Api.Cube source, selroTo.Api.Cube destination)
		{
			// Both cubes are checked before either reference is built, so a failure leaves source
			// and destination unset.
			MetaProxy.MustBeProxy(source);
			MetaProxy.MustBeProxy(destination);

			this.source = new ProxyCubeReference(source);
			this.destination = new ProxyCubeReference(destination);
		}

		#region TransferCubeInfo Members

		obneDor.TransferMethod obneDor.TransferCubeInfo.TransferMethod
		{
			get
			{
				return TransferMethod;
			}
			set
			{
				TransferMethod = value;
			}
		}

		CubeReference obneDor.TransferCubeInfo.SourceCube
		{
			get
			{
				return (CubeReference) SourceCube;
			}
		}

		CubeReference obneDor.TransferCubeInfo.DestinationCube
		{
			get
			{
				return (CubeReference) DestinationCube;
			}
		}

		#endregion
	}
}
