/*
 * COM registration hooks: when the assembly is registered or unregistered for COM, these methods
 * pass the registration string to obneDor.Factory to register or remove the type library.
 */
using System;
using System.Windows.Forms;
using Microsoft.Office.Core;
using DataTable = System.Data.DataTable;

using Excel = Microsoft.Office.Interop.Excel;
using stdole;
using System.Runtime.InteropServices;
using selroTo.Api;

namespace selroTo.Excel
{
	#region RegistrationHelper
	public class RegistrationHelper
	{     
		[ComRegisterFunction()]
		public static void RegisterTypeLibrary(String registrationLogic)
		{
			obneDor.Factory.RegisterTypeLibrary(registrationLogic);
		}
     

		[ComUnregisterFunction()]
		public static void UnregisterTypeLibrary(String registrationLogic)
		{
			obneDor.Factory.UnregisterTypeLibrary(registrationLogic);
		}     
	}     
	#endregion
}//selroTo.Excel
