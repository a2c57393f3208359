using System;
using System.Collections.Generic;
using AM.Protocol.Firmware;
using AM.Protocol.Usb;

namespace AM.Protocol.Dsp
{
	/// <summary>
	/// Base class of every DSP block: where the block sits in the device
	/// (channel type, channel and block index) and how it goes on the wire.
	/// </summary>
	public abstract class BasicBlock
	{
		#region Enumerations

		/// <summary>
		/// Position of a data segment in a CRC running over several segments.
		/// </summary>
		public enum Crc8MultiFlag
		{
			Start,
			Continue,
			End
		}

		#endregion

		#region Properties

		private ChannelTypes _channelType;
		public ChannelTypes ChannelType
			{
			get { return _channelType; }
			set { _channelType = value; }
			}

		private int _channelIndex;
		/// <summary>
		/// Channel number, 1-based.
		/// </summary>
		public int ChannelIndex
			{
			get { return _channelIndex; }
			set { _channelIndex = value; }
			}

		private int _dspBlockIndex;
		/// <summary>
		/// Index of the block among the blocks of its type in its channel, 1-based.
		/// </summary>
		public int DspBlockIndex
			{
			get { return _dspBlockIndex; }
			set { _dspBlockIndex = value; }
			}

		public abstract DspBlockTypes DspBlockType { get; }

		#endregion

		public abstract BaseUsbPacket[] GetBlockWritePackets(bool doNvWrite);

		/// <summary>
		/// The DBR packet that asks the device for this block.
		/// </summary>
		public UsbPacketDbr GetBlockReadPacket()
			{
			UsbPacketDbr packet = new UsbPacketDbr();
			packet.CompileHeader(this);
			return packet;
			}

		#region Static Functions

		/// <summary>
		/// CRC-8 of the data of a block written in one packet.
		/// </summary>
		public static byte GetCrc8(List<byte> data)
			{
			return GetCrc8Multi(data, Crc8MultiFlag.End, Crc8.StartCrc8Type1());
			}

		/// <summary>
		/// CRC-8 of the data of a block written in several packets, one segment at a time.
		/// </summary>
		/// <param name="data">The data of this segment.</param>
		/// <param name="flag">Start ignores <paramref name="runningCrc"/>; End finalises the CRC.</param>
		/// <param name="runningCrc">The value returned for the previous segment.</param>
		public static byte GetCrc8Multi(List<byte> data, Crc8MultiFlag flag, byte runningCrc)
			{
			byte crc = (flag == Crc8MultiFlag.Start) ? Crc8.StartCrc8Type1() : runningCrc;
			crc = Crc8.UpdateCrc8Type1(crc, data.ToArray());
			if (flag == Crc8MultiFlag.End)
				crc = Crc8.EndCrc8Type1(crc);
			return crc;
			}

		/// <summary>
		/// Rebuilds the block a DBR reply describes.
		/// </summary>
		public static BasicBlock CreateDspBlockFromDbr(UsbPacketDbr dbr)
			{
			switch (dbr.DspBlockType)
				{
				case DspBlockTypes.Compressor:
					return new CompressorBlock(dbr);
				case DspBlockTypes.StCompressor:
					return new StCompressorBlock(dbr);
				case DspBlockTypes.Filter:
					return new FilterBlock(dbr);
				case DspBlockTypes.Crossover:
					return new CrossoverBlock(dbr);
				case DspBlockTypes.Delay:
					return new DelayBlock(dbr);
				case DspBlockTypes.Volume:
					return new VolumeBlock(dbr);
				case DspBlockTypes.PanVolume:
					return new PanBlock(dbr);
				case DspBlockTypes.Trim:
					return new TrimBlock(dbr);
				case DspBlockTypes.Inverter:
					return new InvertBlock(dbr);
				default:
					throw new Exception("Unexpected block type in CreateDspBlockFromDbr.");
				}
			}

		#endregion
		}
	}
