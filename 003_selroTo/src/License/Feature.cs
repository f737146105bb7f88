namespace selroTo
{
	/// <summary>
	/// A licensed feature, checked through LicenseService.FeatureEnabled. It sits in the root
	/// namespace because the license service and both parts of Proxy name it without a using.
	/// </summary>
	internal enum Feature
	{
		Security,
		ReplicationServer,
		EditData
	}
}
