/*
 * Process-wide connection state and traffic counters shared by the device services, updated in
 * place by DeviceCommsService; Reset zeroes the counters.
 */
namespace AM.Services
{
    public struct DEVICE_INFO_SET
	{
		public DeviceStatus DeviceStatus;
		public uint ReceivedPackets;
		public uint SentPackets;
		public uint FailedWrites;
		public uint FailedReads;
		public uint BogusPackets;
		public uint MaxRetry;
		public uint LastRetryCount;
		public uint MaxRetryCount;
		public uint OfflineCount;
		public uint QueueSize;
	}
	
	public static class DeviceStatusData
	{
		/// <summary>
		/// A public field rather than a property, so struct members can be changed in place, as in
		/// DeviceInfoSet.FailedReads++.
		/// </summary>
		public static DEVICE_INFO_SET DeviceInfoSet;

        /// <summary>
        /// Leaves DeviceStatus and MaxRetry untouched.
        /// </summary>
        public static void Reset()
        {
            DeviceInfoSet.BogusPackets = 0;
            DeviceInfoSet.FailedReads = 0;
            DeviceInfoSet.FailedWrites = 0;
            DeviceInfoSet.LastRetryCount = 0;
            DeviceInfoSet.MaxRetryCount = 0;
            DeviceInfoSet.OfflineCount = 0;
            DeviceInfoSet.QueueSize = 0;
            DeviceInfoSet.ReceivedPackets = 0;
            DeviceInfoSet.SentPackets = 0;
        }
	}
}
