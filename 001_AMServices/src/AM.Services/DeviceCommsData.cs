/*
 * One queued device request: the verb, the packet to send, and the callback that receives the
 * reply and a success flag.
 */
using AM.Protocol.Usb;
namespace AM.Services
{
	public class DeviceCommsData
	{
		public DeviceCommsVerb Verb = DeviceCommsVerb.ACTION_NONE;

		public BaseUsbPacket Packet;

		public event DeviceCommsCompletionRoutine CompletionRoutine;

		public void OnCompletionRoutine(BaseUsbPacket rxPkt, bool result)
		{
			if (CompletionRoutine != null)
				CompletionRoutine(rxPkt, result);
		}
	}
}
