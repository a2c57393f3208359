// Stand-in for the USB HID device of the A2036 (vendor 0xC1CA, product 0x0021): no real device is reached.
using System;
using System.Collections.Generic;

namespace UsbLibrary
{
	/// <summary>
	/// A handle on the simulated device. Write takes the host's 65-byte output reports (report id 0, then 64 bytes)
	/// and collects the ASCII packet from '{' to '}'; at '}' the device computes its one reply, which Read hands out
	/// in 65-byte input reports.
	/// </summary>
	public class UsbHidDevice
	{
		#region constants
		private const byte START_BYTE = 0x7B;
		private const byte END_BYTE = 0x7D;
		#endregion

		#region members
		private ushort vendorId;
		private ushort productId;
		private int openedAtPlugIn = -1;

		private List<byte> request;
		private byte[] reply;
		private int replyIndex;
		#endregion

		#region ctor

		/// <summary>
		/// Opens a handle on the device with the given ids.
		/// </summary>
		/// <exception cref="ArgumentException">No such device is plugged in.</exception>
		public UsbHidDevice(ushort vendorId, ushort productId)
		{
			if (!UsbHidDevices.IsConnected(vendorId, productId))
				throw new ArgumentException("No USB HID device with these vendor and product ids is connected.");

			this.vendorId = vendorId;
			this.productId = productId;
		}
		#endregion

		#region properties

		public bool IsConnected
		{
			get { return UsbHidDevices.IsConnected(vendorId, productId); }
		}

		/// <summary>
		/// Open, and not unplugged since it was opened.
		/// </summary>
		public bool IsOpen
		{
			get { return IsConnected && openedAtPlugIn == UsbHidDevices.PlugIns; }
		}
		#endregion

		#region methods

		public bool Open()
		{
			if (!IsConnected)
				return false;

			openedAtPlugIn = UsbHidDevices.PlugIns;
			return true;
		}

		public void Close()
		{
			openedAtPlugIn = -1;
			request = null;
			reply = null;
		}

		/// <summary>
		/// The device sends nothing unasked, so there is no stale input to drop; the reply to the packet just
		/// written is kept for Read.
		/// </summary>
		public void Flush()
		{
		}

		public IOCompletionStatus Write(byte[] report)
		{
			if (!IsConnected)
				return IOCompletionStatus.IO_DEVICE_DISCONNECTED;
			if (!IsOpen)
				return IOCompletionStatus.IO_DEVICE_NOT_OPEN;

			// byte 0 is the report id; bytes outside a '{'...'}' frame are padding
			for (int i = 1; i < report.Length; i++)
			{
				if (report[i] == START_BYTE)
				{
					request = new List<byte>();
					reply = null;
				}

				if (request == null)
					continue;

				request.Add(report[i]);

				if (report[i] == END_BYTE)
				{
					reply = SimulatedDevice.Answer(request.ToArray());
					replyIndex = 0;
					request = null;
				}
			}

			return IOCompletionStatus.IO_SUCCESS;
		}

		public IOCompletionStatus Read(byte[] report)
		{
			if (!IsConnected)
				return IOCompletionStatus.IO_DEVICE_DISCONNECTED;
			if (!IsOpen)
				return IOCompletionStatus.IO_DEVICE_NOT_OPEN;

			Array.Clear(report, 0, report.Length);

			for (int i = 1; i < report.Length && reply != null && replyIndex < reply.Length; i++)
				report[i] = reply[replyIndex++];

			return IOCompletionStatus.IO_SUCCESS;
		}
		#endregion
	}
}
