/*
 * Holds one volume level in dB and a mute flag for a channel block. GetBlockWritePackets sends
 * them as two 32-bit words: the level in 5.23 fixed point and the mute flag as 0 or 1. A CRC8 byte
 * over those words follows them. The UsbPacketDbr constructor reads the same two words back at
 * offsets 0 and 4.
 */
using System;
using AM.Protocol.Processors.Adav;
using AM.Protocol.Usb;
using System.Collections.Generic;
using System.Linq;

namespace AM.Protocol.Dsp
{
	public class VolumeBlock : BasicBlock
	{
		#region Constants

		/// <summary>
		/// The Volume setter clamps into this range, so 15 dB becomes 12 and -100 dB becomes -96.
		/// </summary>
		public const double VOLUME_MAX = 12.0;
		public const double VOLUME_MIN = -96.0;
		public const double VOLUME_DEFAULT = 0.0;

		public const bool MUTED_DEFAULT = false;

		#endregion

		#region c'tor

		public VolumeBlock() 
			{
			Volume = VOLUME_DEFAULT;
			Muted = MUTED_DEFAULT;
			}

		public VolumeBlock(double v, bool m)
			{
			Volume = v;
			Muted = m;
			}

		#endregion

		#region Override Function

		public override DspBlockTypes DspBlockType
			{
			get { return DspBlockTypes.Volume; }
			}

		#endregion

		#region Properties

		private double _volume;
		public double Volume
			{
			get { return _volume; }
			set 
				{
				if (value > VOLUME_MAX)
					_volume = VOLUME_MAX;
				else if (value < VOLUME_MIN)
					_volume = VOLUME_MIN;
				else
					_volume = value;
				}
			}

		private bool _muted;
		public bool Muted
			{
			get { return _muted; }
			set { _muted = value; }
			}

		#endregion

		public VolumeBlock(UsbPacketDbr dbr)
			{
			// Throws before any property is set when the reply belongs to another block type.
			if (dbr.DspBlockType != DspBlockTypes.Volume)
				throw new Exception("Type mismatch when trying to reconstruct VolumeBlock.");

			ChannelType = dbr.ChannelType;
			ChannelIndex = dbr.ChannelIndex;
			DspBlockIndex = dbr.DspBlockIndex;
			Volume = AdavConverters.Convert5_23ToDecibels(dbr.GetReturnedDspData(0));
			Muted = Convert.ToBoolean(dbr.GetReturnedDspData(4));	
			}

		public override BaseUsbPacket[] GetBlockWritePackets(bool doNvWrite)
			{
			// Determine how many packets will be required
			BaseUsbPacket[] packets = new BaseUsbPacket[1];

			UsbPacketDbw packet = new UsbPacketDbw();
			packet.CompileHeader(this, doNvWrite, UsbPacketDbw.DBW_SINGLE_SEGMENT);
			
			List<byte> dataList = new List<byte>();

			// Volume
			uint level = AdavConverters.ConvertDecibelsTo5_23(Volume);
			dataList.AddRange(UsbDataStream.ConvertUInt32ToBytes(level));
			
			// Muted
			dataList.AddRange(UsbDataStream.ConvertUInt32ToBytes(Convert.ToUInt32(Muted)));

			// Add the crc
			// Calculate the CRC8 byte.
			dataList.Add(GetCrc8(dataList));

			packet.Data = dataList.ToArray();

			packets[0] = packet;

			return packets;
			}
		}
	}
