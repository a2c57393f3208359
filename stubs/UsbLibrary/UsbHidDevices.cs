// Stand-in for the USB HID device of the A2036 (vendor 0xC1CA, product 0x0021): no real device is reached.
namespace UsbLibrary
{
	/// <summary>
	/// The USB HID devices on the bus: here the one simulated A2036, plugged in unless a test unplugs it.
	/// </summary>
	public static class UsbHidDevices
	{
		#region constants
		private const ushort VENDOR_ID = 0xC1CA;
		private const ushort PRODUCT_ID = 0x0021;
		#endregion

		#region members
		private static bool pluggedIn = true;

		// counts the times the device was plugged back in, so that a handle opened before an unplug stays closed
		internal static int PlugIns;
		#endregion

		#region properties

		/// <summary>
		/// Whether the simulated device is plugged in (true at start).
		/// </summary>
		public static bool PluggedIn
		{
			get { return pluggedIn; }
			set
			{
				if (value && !pluggedIn)
					PlugIns++;

				pluggedIn = value;
			}
		}
		#endregion

		#region methods

		/// <summary>
		/// Whether a device with the given vendor and product id is plugged in.
		/// </summary>
		public static bool IsConnected(ushort vendorId, ushort productId)
		{
			return pluggedIn && vendorId == VENDOR_ID && productId == PRODUCT_ID;
		}
		#endregion
	}
}
