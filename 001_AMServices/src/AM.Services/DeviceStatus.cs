/*
 * Connection states; OfflineConnected means the device is attached but not opened.
 */
namespace AM.Services
{
	public enum DeviceStatus
	{
		Unknown,
		Determining,
		Offline,
		OfflineConnected,
		Online
	}
}
