// Stand-in for the USB HID device of the A2036 (vendor 0xC1CA, product 0x0021): no real device is reached.
namespace UsbLibrary
{
	/// <summary>
	/// Outcome of an I/O call on a <see cref="UsbHidDevice"/>.
	/// </summary>
	public enum IOCompletionStatus
	{
		IO_SUCCESS,
		IO_DEVICE_DISCONNECTED,
		IO_DEVICE_NOT_OPEN,
		IO_DEVICE_UNREACHABLE,
		IO_OPEN_FAILED
	}
}
