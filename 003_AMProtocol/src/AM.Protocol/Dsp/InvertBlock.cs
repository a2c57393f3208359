/*
 * Holds a single polarity-invert flag for one channel block and converts it to and from the
 * device's 32-bit word form. Writing sends one of two fixed words plus a CRC8 byte, and reading
 * compares the returned word with the invert word.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using AM.Protocol.Dsp;
using AM.Protocol.Usb;

namespace AM.Protocol.Dsp
{
	public class InvertBlock : BasicBlock
	{
		#region Constants

		public const bool INVERT_DEFAULT = false;
		/// <summary>
		/// Wire words for the two states; the device reply is compared against SS_INVERT_VALUE
		/// exactly.
		/// </summary>
		const uint SS_INVERT_VALUE   = (uint)0xF800000;
		const uint SS_NONINVERT_VALUE = (uint)0x800000;

		#endregion

		#region C'tor

		public InvertBlock() 
			{
			Invert = INVERT_DEFAULT;
			}

		public InvertBlock(bool i)
			{
			Invert = i;
			}

		#endregion

		#region Override Function

		public override DspBlockTypes DspBlockType
			{
			get { return DspBlockTypes.Inverter; }
			}

		#endregion

		#region Properties

		private bool _invert;
		public bool Invert
			{
			get { return _invert; }
			set { _invert = value; }
			}

		#endregion

		public InvertBlock(UsbPacketDbr dbr)
			{
			if (dbr.DspBlockType != DspBlockTypes.Inverter)
				throw new Exception("Type mismatch when trying to reconstruct InvertBlock.");

			ChannelType = dbr.ChannelType;
			ChannelIndex = dbr.ChannelIndex;
			DspBlockIndex = dbr.DspBlockIndex;
			// Only an exact match with SS_INVERT_VALUE reads as inverted; any other word,
			// SS_NONINVERT_VALUE included, gives false.
			if (dbr.GetReturnedDspData(0) == SS_INVERT_VALUE)
				Invert = true;
			else
				Invert = false;
			}

		public override BaseUsbPacket[] GetBlockWritePackets(bool doNvWrite)
			{
			// Determine how many packets will be required
			BaseUsbPacket[] packets = new BaseUsbPacket[1];

			UsbPacketDbw packet = new UsbPacketDbw();
			packet.CompileHeader(this, doNvWrite, UsbPacketDbw.DBW_SINGLE_SEGMENT);
			
			List<byte> dataList = new List<byte>();

			if (Invert)
				dataList.AddRange(UsbDataStream.ConvertUInt32ToBytes(SS_INVERT_VALUE));
			else
				dataList.AddRange(UsbDataStream.ConvertUInt32ToBytes(SS_NONINVERT_VALUE));

			// Add the crc
			// Calculate the CRC8 byte.
			dataList.Add(GetCrc8(dataList));

			packet.Data = dataList.ToArray();

			packets[0] = packet;

			return packets;
			}
		}
	}
