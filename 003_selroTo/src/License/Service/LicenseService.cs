/*
 * Lazily creates one shared instance whose feature check reports every feature as enabled.
 */
namespace selroTo.License.Service
{
	class LicenseService
	{
		private static LicenseService theInstance;

		private LicenseService() { }

		public static LicenseService Instance()
		{
			return theInstance ?? (theInstance = new LicenseService());
		}

		public bool FeatureEnabled(Feature feature) { return true; }
	}
}
