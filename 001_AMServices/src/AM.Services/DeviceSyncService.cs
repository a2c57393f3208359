/*
 * Once a second while the device is online, queues the VPR packet through DeviceCommsService.
 * Replies are dispatched by their command, so a VPR reply raises VirtualParameterRequestPacket.
 */
using AM.Protocol.Usb;
using Alletor.Framework;
using Alletor.Framework.Services;

namespace AM.Services
{
	public class DeviceSyncService : BaseWorkerService
	{
		#region constants
		private const int THREAD_SLEEP = 1000;
		#endregion
		
		#region members
		
		private DeviceCommsService commsService;
		/// <summary>
		/// One packet object, created once and resent on each tick.
		/// </summary>
		private UsbPacketVpr vprPacket;

		private DeviceCommsData commsData = new DeviceCommsData();
		#endregion
		
		#region ctor
		
		public DeviceSyncService() : base("Device Sync", THREAD_SLEEP)
		{
			vprPacket = new UsbPacketVpr();

			commsService = WinformsApplication.ServiceControlManager.GetService<DeviceCommsService>();
		}
		#endregion

		#region service methods
		public override void OnServiceDoWork()
		{
			if (DeviceStatusData.DeviceInfoSet.DeviceStatus == DeviceStatus.Online)
			{
				// kick off a round of VPR packet sending
				commsData.Packet = vprPacket;
				commsData.Verb = DeviceCommsVerb.ACTION_ONLINE_MONITOR_OUTPUT;
				commsService.Notify(commsData);
			}
		}
		#endregion
	}
}
