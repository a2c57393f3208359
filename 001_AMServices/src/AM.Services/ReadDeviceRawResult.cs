/*
 * Outcome of ReadDevice; only Success lets an exchange complete.
 */
namespace AM.Services
{
	public enum ReadDeviceRawResult
	{
		ReadFailure,
		RunawayFailure,
		MalformedPacketFailure,
		Success
	}
}
