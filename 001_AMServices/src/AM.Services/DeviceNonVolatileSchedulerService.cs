/*
 * Schedules parameter writes: each Notify stores a batch of requests under a key. The worker first
 * sends the batch as a volatile write. Once 1000 ms pass without a newer batch for that key, it
 * resends the batch with WriteParamToNVMemory set and drops the record. Speed-regulation-only
 * batches get just the volatile write. All table access is under one lock.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Alletor.Framework;
using Alletor.Framework.Services;
using AM.Protocol.Usb;

namespace AM.Services
{
	[Flags]
	public enum CommitStatusFlags
	{
		Dirty = 0x01,
		VolatileWrite = 0x02,
		NonVolatileWrite = 0x04
	}
	
	/// <summary>
	/// The key is the hash code of the first request's packet, so an empty list throws, and batches
	/// whose first packets hash alike replace each other.
	/// </summary>
	public class NonVolatilePacketRecord
	{
		public int Key;
		public List<DeviceCommsData> CommsData;
		public CommitStatusFlags CommitStatus;
		public DateTime LastNonVolatileWrite;
		public bool SpeedRegulationOnly;
		
		public NonVolatilePacketRecord(List<DeviceCommsData> commsData, bool speedRegulationOnly)
		{
			CommsData = commsData;
			Key = commsData[0].Packet.GetHashCode();
			CommitStatus = CommitStatusFlags.Dirty;
			LastNonVolatileWrite = DateTime.Now;
			SpeedRegulationOnly = speedRegulationOnly;
		}
	}
	
	public class DeviceNonVolatileSchedulerService : BaseWorkerService
	{
		#region constants
		private const int THREAD_SLEEP = 175;
		private const int TABLE_SIZE = 1024;
		private const int NON_VOLITILE_WRITE_WAIT = 1000;
		#endregion
		
		#region members
		
		private DeviceCommsService commsService;
		private Hashtable packetRecords;
		
		private object syncObject = new object();
		#endregion
		
		#region ctor
		
		public DeviceNonVolatileSchedulerService() : base("Non Volitile Scheduler", THREAD_SLEEP)
		{
			commsService = WinformsApplication.ServiceControlManager.GetService<DeviceCommsService>();
			packetRecords = new Hashtable(TABLE_SIZE);
		}
		#endregion
		
		#region service methods
		
		public override void OnServiceDoWork()
		{
			List<Int32> keysToRemove;

			lock (syncObject)
			{
				keysToRemove = new List<Int32>(packetRecords.Count);
				
				IDictionaryEnumerator enumerator = packetRecords.GetEnumerator();
				while (enumerator.MoveNext())
				{
					DictionaryEntry entry = (DictionaryEntry)enumerator.Current;
					NonVolatilePacketRecord rec = (NonVolatilePacketRecord) entry.Value;
					
					TimeSpan ts = DateTime.Now - rec.LastNonVolatileWrite;
					
					// Example: a batch notified at t=0 gets its volatile write on the first tick.
					// On the first tick after t=1000 ms it gets its non-volatile write and is
					// removed. A new Notify at t=600 moves that point to t=1600.
					bool writeToNonVol = ts.TotalMilliseconds > NON_VOLITILE_WRITE_WAIT && ! rec.SpeedRegulationOnly;
					
					if ((rec.CommitStatus & CommitStatusFlags.Dirty) != 0)
					{
						if (writeToNonVol)
						{
							if ((rec.CommitStatus & CommitStatusFlags.NonVolatileWrite) == 0)
							{
								for (int i = 0; i < rec.CommsData.Count; i++)
								{
									((INonVolatilePacket) rec.CommsData[i].Packet).WriteParamToNVMemory = true;
									commsService.Notify(rec.CommsData[i]);
								}
								
								keysToRemove.Add(rec.Key);
							}
						}
						else
						{
							// volatile writes
							if ((rec.CommitStatus & CommitStatusFlags.VolatileWrite) == 0)
							{
								rec.CommitStatus |= CommitStatusFlags.VolatileWrite;
								
								if (rec.SpeedRegulationOnly)
								{
									// Speed-only records end with only VolatileWrite set, which
									// clears Dirty, so they are not sent again; they stay in the
									// table until a later Notify with the same key replaces them.
									rec.CommitStatus = CommitStatusFlags.VolatileWrite;
								}
								
								for (int i = 0; i < rec.CommsData.Count; i++)
								{
									((INonVolatilePacket) rec.CommsData[i].Packet).WriteParamToNVMemory = false;
									commsService.Notify(rec.CommsData[i]);
								}
							}
						}
					}
				}
				
				// remove them if we need to
				for (int i = 0; i < keysToRemove.Count; i++)
				{
					packetRecords.Remove(keysToRemove[i]);
				}
			}
		}
		
		/// <summary>
		/// Ignored unless the device is online; otherwise replaces any record with the same key,
		/// which restarts its 1000 ms wait.
		/// </summary>
		public void Notify(List<DeviceCommsData> commsData, bool speedRegulationOnly)
		{
			if (DeviceStatusData.DeviceInfoSet.DeviceStatus != DeviceStatus.Online)
				return;
			
			lock (syncObject)
			{
				NonVolatilePacketRecord nrec = new NonVolatilePacketRecord(commsData, speedRegulationOnly);
				
				nrec.CommitStatus = CommitStatusFlags.Dirty;
				
				if (packetRecords[nrec.Key] == null)
					packetRecords.Add(nrec.Key, nrec);
				else
					packetRecords[nrec.Key] = nrec;
			}
		}
		#endregion
	}
}
