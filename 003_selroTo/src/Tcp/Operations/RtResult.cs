/*
 * Outcome codes for operations, with NoError first and therefore equal to zero.
 */
using selroTo.Tcp.Operations;

namespace selroTo.Tcp.Operations
	{
	public enum RtResult
		{
		NoError,
		CreatedLogTableDir,
		LicenseEntryDoesNotExist,
		WentOffline,
		ExceededMaxNumberOfUsers,
		FailedPushingMetaData,
		FailedPushingFactData,
		FailedCreatingLogTable
		};
	} // namespace
