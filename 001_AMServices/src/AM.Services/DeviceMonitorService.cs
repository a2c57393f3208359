/*
 * While the device is online, queues a monitor request every 100 ms tick, alternating between the
 * input and output monitor packets. One request object is reused, with its Packet and Verb
 * reassigned before each Notify. Replies reach listeners through DeviceCommsService's monitor
 * events, since no completion handler is attached.
 */
using AM.Protocol.Usb;
using Alletor.Framework.Services;
using Alletor.Framework;

namespace AM.Services
{
	public class DeviceMonitorService : BaseWorkerService
	{
		#region constants
		private const int THREAD_SLEEP = 100;
		#endregion

		#region members

		private DeviceCommsService commsService;
		private UsbPacketMoi inputPacket;
		private UsbPacketMoo outputPacket;

		private DeviceCommsData commsData = new DeviceCommsData();
		
		#endregion

		#region ctor

		public DeviceMonitorService() : base("Device Monitor", THREAD_SLEEP)
		{
			inputPacket = new UsbPacketMoi();
			outputPacket = new UsbPacketMoo();
			
			commsService = WinformsApplication.ServiceControlManager.GetService<DeviceCommsService>();
		}

		private bool requestInputPacket = true;
		#endregion

		#region service methods

		public override void OnServiceDoWork()
		{
			if (DeviceStatusData.DeviceInfoSet.DeviceStatus == DeviceStatus.Online)
			{
				if (requestInputPacket)
				{
					commsData.Packet = inputPacket;
					commsData.Verb = DeviceCommsVerb.ACTION_ONLINE_MONITOR_INPUT;
				}
				else
				{
					commsData.Packet = outputPacket;
					commsData.Verb = DeviceCommsVerb.ACTION_ONLINE_MONITOR_OUTPUT;
				}

				commsService.Notify(commsData);
				// Flips only when a request was queued, so the alternation carries on across
				// offline periods.
				requestInputPacket = ! requestInputPacket;
			}
		}
		#endregion
	}
}
