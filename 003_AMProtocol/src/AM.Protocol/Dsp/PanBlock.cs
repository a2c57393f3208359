/*
 * Holds the pan and volume settings of one channel block: a direct volume in dB, a pan percentage,
 * a mute flag and a flag choosing direct volume. GetBlockWritePackets packs them into one
 * single-segment write packet of five 32-bit words plus a CRC8 byte. The UsbPacketDbr constructor
 * rebuilds a block from a read reply. The pan setting is sent twice, once as a sine-law level from
 * GetPanPercentageAsLevel and once as the raw percentage, and only the raw percentage is read
 * back.
 */
using System;
using AM.Protocol.Processors.Adav;
using AM.Protocol.Usb;
using System.Collections.Generic;
using System.Linq;

namespace AM.Protocol.Dsp
{
	public class PanBlock : BasicBlock
	{
		#region Constants

		public const double DIRECT_VOL_MAX = 12.0;
		public const double DIRECT_VOL_MIN = -100.0;
		public const double DIRECT_VOL_DEFAULT = 0.0;

		public const double PAN_PERC_MAX = 100.0;
		public const double PAN_PERC_MIN = 0.0;
		public const double PAN_PERC_DEFAULT = 50.0;

		public const bool MUTED_DEFAULT = false;
		public const bool USE_DIRECT_DEFAULT = false;

		#endregion

		#region c'tor

		public PanBlock() 
			{
			DirectVolume = DIRECT_VOL_DEFAULT;
			UseDirectVolume = USE_DIRECT_DEFAULT;
			PanPercentage = PAN_PERC_DEFAULT;
			Muted = MUTED_DEFAULT;
			}

		/// <summary>
		/// Parameter order is volume, percentage, use-direct, muted. The setters clamp volume to
		/// -100..12 dB and percentage to 0..100.
		/// </summary>
		public PanBlock(double dv, double pp, bool udv, bool m)
			{
			DirectVolume = dv;
			UseDirectVolume = udv;
			PanPercentage = pp;
			Muted = m;
			}

		#endregion

		#region Override Function

		public override DspBlockTypes DspBlockType
			{
			get { return DspBlockTypes.PanVolume; }
			}

		#endregion

		#region Properties

		private double _directVolume;
		public double DirectVolume
			{
			get { return _directVolume; }
			set 
				{
				if (value > DIRECT_VOL_MAX)
					_directVolume = DIRECT_VOL_MAX;
				else if (value < DIRECT_VOL_MIN)
					_directVolume = DIRECT_VOL_MIN;
				else
					_directVolume = value;
				}
			}

		private double _panPercentage;
		public double PanPercentage
			{
			get { return _panPercentage; }
			set 
				{
				if (value > PAN_PERC_MAX)
					_panPercentage = PAN_PERC_MAX;
				else if (value < PAN_PERC_MIN)
					_panPercentage = PAN_PERC_MIN;
				else
					_panPercentage = value;
				}
			}

		private bool _muted;
		public bool Muted
			{
			get { return _muted; }
			set { _muted = value; }
			}

		private bool _useDirectVolume;
		public bool UseDirectVolume
			{
			get { return _useDirectVolume; }
			set { _useDirectVolume = value; }
			}

		#endregion

		/// <summary>
		/// Maps 0..100 % onto 0..90 degrees and returns the sine as a 5.23 fixed-point word: 0 %
		/// gives 0, 50 % gives sin 45° ≈ 0.7071 and 100 % gives 1.
		/// </summary>
		private uint GetPanPercentageAsLevel()
			{
			double normalized = _panPercentage/PAN_PERC_MAX;
			
			if (normalized < 0)
				normalized = 0;
			else if (normalized > 1)
				normalized = 1;

			double angleInDegrees = normalized*90;

			return AdavConverters.ConvertFracTo5_23(Math.Sin(angleInDegrees*(Math.PI/180.0)));
			}

		public PanBlock(UsbPacketDbr dbr)
			{
			if (dbr.DspBlockType != DspBlockTypes.PanVolume)
				throw new Exception("Type mismatch when trying to reconstruct PanBlock.");

			ChannelType = dbr.ChannelType;
			ChannelIndex = dbr.ChannelIndex;
			DspBlockIndex = dbr.DspBlockIndex;
			DirectVolume = AdavConverters.Convert5_23ToDecibels(dbr.GetReturnedDspData(0));
			Muted = Convert.ToBoolean(dbr.GetReturnedDspData(8));
			UseDirectVolume = Convert.ToBoolean(dbr.GetReturnedDspData(12));
			// The word at offset 16 holds hundredths of a percent, so 5000 reads as 50. The
			// derived level at offset 4 is not read.
			PanPercentage = ((double)dbr.GetReturnedDspData(16))/PAN_PERC_MAX;
			}

		public override BaseUsbPacket[] GetBlockWritePackets(bool doNvWrite)
			{
			// Determine how many packets will be required
			BaseUsbPacket[] packets = new BaseUsbPacket[1];

			UsbPacketDbw packet = new UsbPacketDbw();
			packet.CompileHeader(this, doNvWrite, UsbPacketDbw.DBW_SINGLE_SEGMENT);

			List<byte> dataList = new List<byte>();

			// Direct Volume
			uint directVol = AdavConverters.ConvertDecibelsTo5_23(DirectVolume);
			dataList.AddRange(UsbDataStream.ConvertUInt32ToBytes(directVol));

			// Pan Percentage
			dataList.AddRange(UsbDataStream.ConvertUInt32ToBytes(GetPanPercentageAsLevel()));

			// Muted
			dataList.AddRange(UsbDataStream.ConvertUInt32ToBytes(Convert.ToUInt32(Muted)));

			// Use Direct Volume
			dataList.AddRange(UsbDataStream.ConvertUInt32ToBytes(Convert.ToUInt32(UseDirectVolume)));

			// Pan Percentage
			double roundedPP = Math.Round(PanPercentage, 2);
			// Stores hundredths of a percent after rounding to two places: 50 becomes 5000 and
			// 12.5 becomes 1250.
			uint panPerc = (uint)((roundedPP*PAN_PERC_MAX));
			dataList.AddRange(UsbDataStream.ConvertUInt32ToBytes(panPerc));

			// Add the crc
			// Calculate the CRC8 byte.
			dataList.Add(GetCrc8(dataList));

			packet.Data = dataList.ToArray();

			packets[0] = packet;

			return packets;
			}
		}
	}
