/*
 * Holds one level-trim value in dB for a channel block. It exchanges the value with the device as
 * a single 5.23 fixed-point word followed by a CRC8 byte. Both directions go through
 * AdavConverters, and the LevelTrim setter clamps every value, decoded ones included.
 */
using System;
using AM.Protocol.Processors.Adav;
using AM.Protocol.Usb;
using System.Linq;
using System.Collections.Generic;
using AM.Protocol.Dsp;

namespace AM.Protocol.Dsp
{
	public class TrimBlock : BasicBlock
	{
		#region Constants

		/// <summary>
		/// Trim range that LevelTrim clamps into: 20 is stored as 12 and -120 as -96.
		/// </summary>
		public const double TRIM_MAX = 12.0;
		public const double TRIM_MIN = -96.0;
		public const double TRIM_DEFAULT = 0.0;

		#endregion

		#region c'tor

		public TrimBlock() 
			{
			LevelTrim = TRIM_DEFAULT;
			}

		public TrimBlock(double t)
			{
			LevelTrim = t;
			}

		#endregion

		#region Override Function

		public override DspBlockTypes DspBlockType
			{
			get { return DspBlockTypes.Trim; }
			}

		#endregion

		#region Properties

		private double _levelTrim;
		public double LevelTrim
			{
			get { return _levelTrim; }
			set 
				{
				if (value > TRIM_MAX)
					_levelTrim = TRIM_MAX;
				else if (value < TRIM_MIN)
					_levelTrim = TRIM_MIN;
				else
					_levelTrim = value;
				}
			}
		#endregion

		public TrimBlock(UsbPacketDbr dbr)
			{
			if (dbr.DspBlockType != DspBlockTypes.Trim)
				throw new Exception("Type mismatch when trying to reconstruct TrimBlock.");

			ChannelType = dbr.ChannelType;
			ChannelIndex = dbr.ChannelIndex;
			DspBlockIndex = dbr.DspBlockIndex;
			// The reply's first word is converted back to dB and then clamped by the setter. A
			// reply for any other block type has already thrown above.
			LevelTrim = AdavConverters.Convert5_23ToDecibels(dbr.GetReturnedDspData(0));
			}

		public override BaseUsbPacket[] GetBlockWritePackets(bool doNvWrite)
			{
			// Determine how many packets will be required
			BaseUsbPacket[] packets = new BaseUsbPacket[1];

			UsbPacketDbw packet = new UsbPacketDbw();
			packet.CompileHeader(this, doNvWrite, UsbPacketDbw.DBW_SINGLE_SEGMENT);
			
			List<byte> dataList = new List<byte>();
			uint trim = AdavConverters.ConvertDecibelsTo5_23(LevelTrim);

			dataList.AddRange(UsbDataStream.ConvertUInt32ToBytes(trim));

			// Add the crc
			// Calculate the CRC8 byte.
			dataList.Add(GetCrc8(dataList));

			packet.Data = dataList.ToArray();

			packets[0] = packet;

			return packets;
			}
		}
	}
