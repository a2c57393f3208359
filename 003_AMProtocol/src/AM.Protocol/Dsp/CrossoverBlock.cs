/*
 * Holds one crossover filter's settings: filter family and order, low-pass or high-pass, clamped
 * cutoff frequency and bypass. These are serialized into a single write packet, or rebuilt from a
 * read reply. The write path asks CrossoverFilterCalculator for coefficient sets at the system
 * sample rate and sends two section slots. When only one section comes back, the second slot is
 * filled with a pass-through section. The setting words and a CRC follow the two slots.
 */
using System;
using System.Collections.Generic;
using AM.Protocol.Dsp.Calculators;
using AM.Protocol.Processors.Adav;
using AM.Protocol.Usb;

namespace AM.Protocol.Dsp
{
	public class CrossoverBlock : BasicBlock
	{
		/// <summary>
		/// These numeric values are sent to and read from the device by plain casts, so renumbering
		/// them changes the wire format.
		/// </summary>
		public enum CrossoverFilterType
		{
			Butterworth1 = 0,
			Butterworth2 = 1,
			Butterworth3 = 2,
			Butterworth4 = 3,
			Bessel2 = 4,
			Bessel3 = 5,
			Bessel4 = 6,
			LinkwitzRiley2 = 7,
			LinkwitzRiley4 = 8
		}

		/// <summary>
		/// LowPass is 0 and HighPass is 1 on the wire, through the same casts.
		/// </summary>
		public enum CrossoverFilterPassType
		{
			LowPass,
			HighPass
		}

		public const double FREQUENCY_MAX = 20000.0;

		public const double FREQUENCY_MIN = 20.0;

		public const double FREQUENCY_DEFAULT = 1000.0;

		public const CrossoverBlock.CrossoverFilterType EQTYPE_DEFAULT = CrossoverBlock.CrossoverFilterType.Butterworth2;

		public const CrossoverBlock.CrossoverFilterPassType EQPASSTYPE_DEFAULT = CrossoverBlock.CrossoverFilterPassType.LowPass;

		public const bool BYPASS_DEFAULT = true;


		private CrossoverBlock.CrossoverFilterType _eqType;

		private CrossoverBlock.CrossoverFilterPassType _eqPassType;

		private double _frequency;

		private bool _bypass;

		public override DspBlockTypes DspBlockType
		{
			get
			{
				return DspBlockTypes.Crossover;
			}
		}

		public CrossoverBlock.CrossoverFilterType EqType
		{
			get
			{
				return this._eqType;
			}
			set
			{
				this._eqType = value;
			}
		}

		public CrossoverBlock.CrossoverFilterPassType EqPassType
		{
			get
			{
				return this._eqPassType;
			}
			set
			{
				this._eqPassType = value;
			}
		}

		/// <summary>
		/// The cutoff is in Hz and is clamped to 20..20000, so 25000 is stored as 20000.
		/// </summary>
		public double Frequency
		{
			get
			{
				return this._frequency;
			}
			set
			{
				if (value > FREQUENCY_MAX)
				{
					this._frequency = FREQUENCY_MAX;
				}
				else
				{
					if (value < FREQUENCY_MIN)
					{
						this._frequency = FREQUENCY_MIN;
					}
					else
					{
						this._frequency = value;
					}
				}
			}
		}

		public bool Bypass
		{
			get
			{
				return this._bypass;
			}
			set
			{
				this._bypass = value;
			}
		}

		/// <summary>
		/// Returns true for every type without looking at the argument.
		/// </summary>
		public static bool IsFrequencyVariable(CrossoverBlock.CrossoverFilterType type)
		{
			return true;
		}

		public CrossoverBlock()
		{
			this.EqType = EQTYPE_DEFAULT;
			this.EqPassType = EQPASSTYPE_DEFAULT;
			this.Frequency = FREQUENCY_DEFAULT;
			this.Bypass = BYPASS_DEFAULT;
		}

		/// <summary>
		/// The frequency is clamped by its setter. The enum arguments are stored unchecked.
		/// </summary>
		public CrossoverBlock(CrossoverBlock.CrossoverFilterType type, CrossoverBlock.CrossoverFilterPassType p, double f, bool b)
		{
			this.EqType = type;
			this.EqPassType = p;
			this.Frequency = f;
			this.Bypass = b;
		}

		/// <summary>
		/// Throws on a block-type mismatch. The frequency arrives in tenths of a hertz, so 10000
		/// becomes 1000.0 Hz. The raw enum words are cast without range checks.
		/// </summary>
		public CrossoverBlock(UsbPacketDbr dbr)
		{
			if (dbr.DspBlockType != DspBlockTypes.Crossover)
			{
				throw new Exception("Type mismatch when trying to reconstruct CrossoverBlock.");
			}
			this.ChannelType = dbr.ChannelType;
			this.ChannelIndex = dbr.ChannelIndex;
			this.DspBlockIndex = dbr.DspBlockIndex;
			this.EqType = (CrossoverBlock.CrossoverFilterType)dbr.GetReturnedDspData(0);
			this.EqPassType = (CrossoverBlock.CrossoverFilterPassType)dbr.GetReturnedDspData(4);
			this.Frequency = dbr.GetReturnedDspData(8) / 10.0;
			this.Bypass = Convert.ToBoolean(dbr.GetReturnedDspData(12));
		}

		public override BaseUsbPacket[] GetBlockWritePackets(bool doNvWrite)
		{
			UsbPacketDbw[] packets = new UsbPacketDbw[1];
			UsbPacketDbw packet = new UsbPacketDbw();
			packet.CompileHeader(this, doNvWrite, UsbPacketDbw.DBW_SINGLE_SEGMENT);
			List<byte> dataList = new List<byte>();
			// Sections are expected with A0 already normalized to 1, because only A1, A2 and
			// B0..B2 are written.
			SecondOrderCoefficients[] sections = CrossoverFilterCalculator.Process(this, DspDefines.SystemSampleRate, false);
			// A1 and A2 are written negated, while the B coefficients keep their sign.
			uint a1 = AdavConverters.ConvertFilterCoeffTo5_23(-sections[0].A1);
			uint a2 = AdavConverters.ConvertFilterCoeffTo5_23(-sections[0].A2);
			uint b0 = AdavConverters.ConvertFilterCoeffTo5_23(sections[0].B0);
			uint b1 = AdavConverters.ConvertFilterCoeffTo5_23(sections[0].B1);
			uint b2 = AdavConverters.ConvertFilterCoeffTo5_23(sections[0].B2);
			dataList.AddRange(UsbDataStream.ConvertUInt32ToBytes(a1));
			dataList.AddRange(UsbDataStream.ConvertUInt32ToBytes(a2));
			dataList.AddRange(UsbDataStream.ConvertUInt32ToBytes(b0));
			dataList.AddRange(UsbDataStream.ConvertUInt32ToBytes(b1));
			dataList.AddRange(UsbDataStream.ConvertUInt32ToBytes(b2));
			// A second returned section fills slot two. Otherwise slot two becomes b0 = 1 with all
			// other coefficients 0, which passes the signal through unchanged.
			if (sections.Length == 2)
			{
				a1 = AdavConverters.ConvertFilterCoeffTo5_23(-sections[1].A1);
				a2 = AdavConverters.ConvertFilterCoeffTo5_23(-sections[1].A2);
				b0 = AdavConverters.ConvertFilterCoeffTo5_23(sections[1].B0);
				b1 = AdavConverters.ConvertFilterCoeffTo5_23(sections[1].B1);
				b2 = AdavConverters.ConvertFilterCoeffTo5_23(sections[1].B2);
			}
			else
			{
				a1 = 0u;
				a2 = 0u;
				b0 = AdavConverters.ConvertFilterCoeffTo5_23(1.0);
				b1 = 0u;
				b2 = 0u;
			}
			dataList.AddRange(UsbDataStream.ConvertUInt32ToBytes(a1));
			dataList.AddRange(UsbDataStream.ConvertUInt32ToBytes(a2));
			dataList.AddRange(UsbDataStream.ConvertUInt32ToBytes(b0));
			dataList.AddRange(UsbDataStream.ConvertUInt32ToBytes(b1));
			dataList.AddRange(UsbDataStream.ConvertUInt32ToBytes(b2));
			dataList.AddRange(UsbDataStream.ConvertUInt32ToBytes((uint)this.EqType));
			dataList.AddRange(UsbDataStream.ConvertUInt32ToBytes((uint)this.EqPassType));
			// The frequency is sent in tenths: 1234.56 rounds to 1234.6 and is sent as 12346.
			double roundedFreq = Math.Round(this.Frequency, 1);
			uint freq = (uint)(roundedFreq * 10.0);
			dataList.AddRange(UsbDataStream.ConvertUInt32ToBytes(freq));
			dataList.AddRange(UsbDataStream.ConvertUInt32ToBytes(Convert.ToUInt32(this.Bypass)));
			// The CRC covers all 56 data bytes (ten coefficient words plus four setting words) and
			// is appended as the 57th byte.
			dataList.Add(BasicBlock.GetCrc8(dataList));
			packet.Data = dataList.ToArray();
			packets[0] = packet;
			return packets;
		}
	}
}
