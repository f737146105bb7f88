using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Extensibility;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Excel;
using ReportingObjects = selroTo.ReportingObjects;
using System.Drawing;
using stdole;
using selroTo.Api;


namespace selroTo.Excel
{
	using Excel = Microsoft.Office.Interop.Excel;

	/// <summary>
	/// The object for implementing an Add-in.
	/// </summary>
	/// <seealso class='IDTExtensibility2' />
	[ProgId("selroTo.Excel.Connect"), ComVisible(true), ClassInterface(ClassInterfaceType.AutoDual)]
	public partial class Connect : Object, Extensibility.IDTExtensibility2
	{
		#region membervariables
		Excel._Application m_Excel;
		private Microsoft.Office.Core.CommandBarButton cbbModeler;
		private Microsoft.Office.Core.CommandBarButton cbbSlice;
		private Microsoft.Office.Core.CommandBarButton rcbbExpandChildren;
		private Microsoft.Office.Core.CommandBarButton cbbExpandChildren;
		private Microsoft.Office.Core.CommandBarButton rcbbCollapseChildren;
		private Microsoft.Office.Core.CommandBarButton cbbCollapseChildren;
		private Microsoft.Office.Core.CommandBarButton rcbbDrillThrough;
		private Microsoft.Office.Core.CommandBarButton cbbDrillThrough;
		private Microsoft.Office.Core.CommandBarButton rcbbSpread;
		private Microsoft.Office.Core.CommandBarButton cbbSpread;
		private Microsoft.Office.Core.CommandBarButton rcbbPasteValues;
		private Microsoft.Office.Core.CommandBarComboBox ddCalcSetting;

		#region AxHost
		/// <summary>
		/// AxHost is subclassed only to reach its protected static GetIPictureDispFromPicture,
		/// which turns a .NET Image into the OLE picture type that command bar buttons take.
		/// </summary>
		class MyHost : AxHost 
		{
			/// <summary>
			/// The private constructor keeps the class from being instantiated; only the static
			/// helper is meant to be used.
			/// </summary>
			private MyHost() : base("59EE46BA-677D-4D20-BF10-8D8067CB8B33") {}

			public static stdole.IPictureDisp IPictureDisp(System.Drawing.Image image) 
			{
				return (stdole.IPictureDisp)AxHost.GetIPictureDispFromPicture(image);
			}
		}
		#endregion
		#endregion		


		#region Implementation of IDTExtensibility2
		/// <summary>
		/// Implements the OnAddInsUpdate method of the IDTExtensibility2 interface.
		/// Receives notification when the collection of Add-ins has changed.
		/// </summary>
		/// <param term='custom'>
		///	Array of parameters that are host application specific.
		///	</param>
		/// <seealso class='IDTExtensibility2' />      
		public void OnAddInsUpdate(ref System.Array custom) 
		{		
		}		
		
		/// <summary>
		/// Implements the OnBeginShutdown method of the IDTExtensibility2 interface.
		/// Receives notification the AddInof is being unloaded.
		/// </summary>
		/// <param term='custom'>
		///	Array of parameters that are host application specific.
		///	</param>
		/// <seealso class='IDTExtensibility2' />      
		public void OnBeginShutdown(ref System.Array custom) 
		{
		}
	
		/// <summary>
		/// Implements the OnDisconnection method of the IDTExtensibility2 interface.
		/// This method is called when the Add-in is being unloaded.
		/// </summary>
		/// <param term='RemoveMode'>
		///	Describes how the Add-in is being unloaded.
		///	</param>
		/// <param term='custom'>
		///	Array of parameters that are host application specific.
		///	</param>
		/// <seealso class='IDTExtensibility2' />
		public void OnDisconnection(Extensibility.ext_DisconnectMode RemoveMode, ref System.Array custom) 
		{
			// Two collect-and-wait passes run on disconnect. The first pass runs finalizers that
			// release COM wrappers. The second collects what those finalizers freed, so Excel
			// references are dropped before the add-in unloads.
			System.GC.Collect();
			System.GC.WaitForPendingFinalizers();
			System.GC.Collect();
			System.GC.WaitForPendingFinalizers();		
		}

		/// <summary>
		/// Implements the OnStartupComplete method of the IDTExtensibility2 interface.
		/// Receives notification that the host application has completed loading.
		/// </summary>
		/// <param term='custom'>
		///	Array of parameters that are host application specific.
		///	</param>
		/// <seealso class='IDTExtensibility2' />
		public void OnStartupComplete(ref System.Array custom)
		{	
			// Once Excel has finished loading, recalculation is set to manual so that writing
			// report ranges does not start a recalculation on every write. The stored calculation
			// setting is then brought in line with it.
			m_Excel.Calculation= XlCalculation.xlCalculationManual;
			API.sSettings.UpdateCalcSetting();
			
		}

		#endregion
	} //Connect
} //cyleNia
