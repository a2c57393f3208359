/*
 * Static relay that lets any code announce a DSP block change to all DspBlockChanged subscribers,
 * synchronously on the caller's thread.
 */
using AM.Protocol.Dsp;

namespace AM.Services
{
	public static class ProcessingObserverService
	{
		#region delegates

		public delegate void BlockChangedEventHandler(ChannelTypes chanType, int chanIndex, DspBlockTypes blockType);
		#endregion
		
		#region events
		public static event BlockChangedEventHandler DspBlockChanged;
		#endregion
		
		#region service methods
		/// <summary>
		/// Does nothing when no handler is attached.
		/// </summary>
		public static void NotifyService(ChannelTypes chanType, int index, DspBlockTypes dspType)
		{
			if (DspBlockChanged != null)
			{
				DspBlockChanged(chanType, index, dspType);
			}
		}
		#endregion
	}
}
