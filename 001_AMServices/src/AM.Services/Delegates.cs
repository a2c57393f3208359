/*
 * Callback signatures for request completion, device status changes and received packets.
 */
using AM.Protocol.Usb;

namespace AM.Services
{
	public delegate void DeviceCommsCompletionRoutine(BaseUsbPacket rxPkt, bool result);

	public delegate void DeviceStatusChangedHandler(DeviceStatus status);

	public delegate void PacketReceivedHandler(BaseUsbPacket packet);
}
