/*
 * Every 750 ms, publishes the current device status through DeviceStatusChanged, even when it is
 * unchanged. It then queues a connection check, whose result the next tick publishes.
 */
using Alletor.Framework;
using Alletor.Framework.Services;
using AM.Protocol.Usb;

namespace AM.Services
{
	public class DeviceStatusService : BaseWorkerService
	{
		#region constants
		private const int THREAD_SLEEP = 750;
		#endregion

		#region members
		private DeviceCommsService commsService;
		#endregion

		#region events

		public event DeviceStatusChangedHandler DeviceStatusChanged;
		#endregion

		#region ctor

		public DeviceStatusService() : base("Device Status", THREAD_SLEEP)
		{
			commsData.Packet = null;
			commsData.Verb = DeviceCommsVerb.ACTION_CHECK_CONNECTED;

			commsService = WinformsApplication.ServiceControlManager.GetService<DeviceCommsService>();
		}
		#endregion

		/// <summary>
		/// Field initializers run before the constructor body, so this object already exists when
		/// the constructor sets its Verb.
		/// </summary>
		private DeviceCommsData commsData = new DeviceCommsData();




		#region service methods

		public override void OnServiceDoWork()
		{
			// just publish what the device is doing anyway
			if (DeviceStatusChanged != null)
				DeviceStatusChanged(DeviceStatusData.DeviceInfoSet.DeviceStatus);

			// see where we are...
			commsService.Notify(commsData);
		}


		#endregion
	}
}
