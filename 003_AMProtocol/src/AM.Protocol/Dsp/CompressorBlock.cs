/*
 * Holds one compressor/gate DSP block's settings, clamping each value to its range on assignment.
 * The settings are serialized into four write packets, or rebuilt from a read reply. The write
 * path computes a 34-point gain curve from the thresholds and ratios. It adds attack and release
 * as per-sample smoothing fractions, then scaled integer copies of every setting. One CRC is
 * chained across all four payloads and appended to the last. The read constructor undoes the same
 * integer scaling.
 */
using System;
using System.Collections.Generic;
using AM.Protocol.Processors.Adav;
using AM.Protocol.Usb;

namespace AM.Protocol.Dsp
{
	public class CompressorBlock : BasicBlock
	{
		/// <summary>
		/// The input levels are -90 dB twice, then -87 dB rising in 3 dB steps to 6 dB at index 33.
		/// </summary>
		private const int NUM_TRANSFER_POINTS = 34;

		/// <summary>
		/// Thresholds and gains are in dB, as the curve passes them to ConvertDecibelsTo5_23.
		/// Attack and release are in milliseconds, as ConvertRmsTime divides them by 1000.
		/// </summary>
		public const double GATETHRESHOLD_MAX = -50.0;

		public const double GATETHRESHOLD_MIN = -90.0;

		public const double GATETHRESHOLD_DEFAULT = -80.0;

		public const double GATERATIO_MAX = 10.0;

		public const double GATERATIO_MIN = 1.0;

		public const double GATERATIO_DEFAULT = 2.0;

		public const double ATTACK_MAX = 100.0;

		public const double ATTACK_MIN = 10.0;

		public const double ATTACK_DEFAULT = 10.0;

		public const double RELEASE_MAX = 2000.0;

		public const double RELEASE_MIN = 200.0;

		public const double RELEASE_DEFAULT = 500.0;

		public const double THRESHOLD_MAX = 0.0;

		public const double THRESHOLD_MIN = -40.0;

		public const double THRESHOLD_DEFAULT = -20.0;

		public const double RATIO_MAX = 20.0;

		public const double RATIO_MIN = 1.0;

		public const double RATIO_DEFAULT = 2.0;

		public const double OUTPUTGAIN_MAX = 24.0;

		public const double OUTPUTGAIN_MIN = -24.0;

		public const double OUTPUTGAIN_DEFAULT = 0.0;

		public const bool COMP_ENABLED_DEFAULT = false;
		
		private double _gateThreshold;

		private double _gateRatio;

		private double _attack;

		private double _release;

		private double _threshold;

		private double _ratio;

		private double _gain;

		private bool _compressorEnabled;
		
		public override DspBlockTypes DspBlockType
		{
			get
			{
				return DspBlockTypes.Compressor;
			}
		}

		public bool CompressorEnabled
		{
			get
			{
				return this._compressorEnabled;
			}
			set
			{
				this._compressorEnabled = value;
			}
		}

		/// <summary>
		/// Out-of-range values are clamped rather than rejected; for example -95 is stored as -90.
		/// The other setters behave the same way with their own limits.
		/// </summary>
		public double GateThreshold
		{
			get
			{
				return this._gateThreshold;
			}
			set
			{
				if (value > GATETHRESHOLD_MAX)
				{
					this._gateThreshold = GATETHRESHOLD_MAX;
				}
				else
				{
					if (value < GATETHRESHOLD_MIN)
					{
						this._gateThreshold = GATETHRESHOLD_MIN;
					}
					else
					{
						this._gateThreshold = value;
					}
				}
			}
		}

		public double GateRatio
		{
			get
			{
				return this._gateRatio;
			}
			set
			{
				if (value > GATERATIO_MAX)
				{
					this._gateRatio = GATERATIO_MAX;
				}
				else
				{
					if (value < GATERATIO_MIN)
					{
						this._gateRatio = GATERATIO_MIN;
					}
					else
					{
						this._gateRatio = value;
					}
				}
			}
		}

		public double Attack
		{
			get
			{
				return this._attack;
			}
			set
			{
				if (value > ATTACK_MAX)
				{
					this._attack = ATTACK_MAX;
				}
				else
				{
					if (value < ATTACK_MIN)
					{
						this._attack = ATTACK_MIN;
					}
					else
					{
						this._attack = value;
					}
				}
			}
		}

		public double Release
		{
			get
			{
				return this._release;
			}
			set
			{
				if (value > RELEASE_MAX)
				{
					this._release = RELEASE_MAX;
				}
				else
				{
					if (value < RELEASE_MIN)
					{
						this._release = RELEASE_MIN;
					}
					else
					{
						this._release = value;
					}
				}
			}
		}

		public double Threshold
		{
			get
			{
				return this._threshold;
			}
			set
			{
				if (value > THRESHOLD_MAX)
				{
					this._threshold = THRESHOLD_MAX;
				}
				else
				{
					if (value < THRESHOLD_MIN)
					{
						this._threshold = THRESHOLD_MIN;
					}
					else
					{
						this._threshold = value;
					}
				}
			}
		}

		/// <summary>
		/// The minimum of 1 keeps the curve's division by the ratio nonzero and never expands above
		/// the threshold.
		/// </summary>
		public double Ratio
		{
			get
			{
				return this._ratio;
			}
			set
			{
				if (value > RATIO_MAX)
				{
					this._ratio = RATIO_MAX;
				}
				else
				{
					if (value < RATIO_MIN)
					{
						this._ratio = RATIO_MIN;
					}
					else
					{
						this._ratio = value;
					}
				}
			}
		}

		public double OutputGain
		{
			get
			{
				return this._gain;
			}
			set
			{
				if (value > OUTPUTGAIN_MAX)
				{
					this._gain = OUTPUTGAIN_MAX;
				}
				else
				{
					if (value < OUTPUTGAIN_MIN)
					{
						this._gain = OUTPUTGAIN_MIN;
					}
					else
					{
						this._gain = value;
					}
				}
			}
		}

		/// <summary>
		/// Compression starts disabled, so the default curve is flat unity at every point.
		/// </summary>
		public CompressorBlock()
		{
			this.GateThreshold = GATETHRESHOLD_DEFAULT;
			this.GateRatio = GATERATIO_DEFAULT;
			this.Attack = ATTACK_DEFAULT;
			this.Release = RELEASE_DEFAULT;
			this.Threshold = THRESHOLD_DEFAULT;
			this.Ratio = RATIO_DEFAULT;
			this.OutputGain = OUTPUTGAIN_DEFAULT;
			this.CompressorEnabled = COMP_ENABLED_DEFAULT;
		}

		/// <summary>
		/// Each argument passes through its clamping setter. Channel type and indexes are left at
		/// their defaults.
		/// </summary>
		public CompressorBlock(double gt, double gr, double a, double r, double t, double ra, double g, bool ce)
		{
			this.GateThreshold = gt;
			this.GateRatio = gr;
			this.Attack = a;
			this.Release = r;
			this.Threshold = t;
			this.Ratio = ra;
			this.OutputGain = g;
			this.CompressorEnabled = ce;
		}

		/// <summary>
		/// Throws if the reply is for another block type. Each raw word is unscaled and then
		/// clamped by its setter. For example, 8000 at offset 0 gives gate threshold -80, 100 at
		/// offset 8 gives attack 10 ms, and 2400 at offset 24 gives 2400/100 - 24 = 0 dB output
		/// gain.
		/// </summary>
		public CompressorBlock(UsbPacketDbr dbr)
		{
			if (dbr.DspBlockType != DspBlockTypes.Compressor)
			{
				throw new Exception("Type mismatch when trying to reconstruct CompressorBlock.");
			}
			this.ChannelType = dbr.ChannelType;
			this.ChannelIndex = dbr.ChannelIndex;
			this.DspBlockIndex = dbr.DspBlockIndex;
			this.GateThreshold = -(dbr.GetReturnedDspData(0) / 100.0);
			this.GateRatio = dbr.GetReturnedDspData(4) / 100.0;
			this.Attack = dbr.GetReturnedDspData(8) / 10.0;
			this.Release = dbr.GetReturnedDspData(12) / 10.0;
			this.Threshold = -(dbr.GetReturnedDspData(16) / 100.0);
			this.Ratio = dbr.GetReturnedDspData(20) / 100.0;
			this.OutputGain = dbr.GetReturnedDspData(24) / 100.0 + OUTPUTGAIN_MIN;
			// Any nonzero word means enabled.
			this.CompressorEnabled = Convert.ToBoolean(dbr.GetReturnedDspData(28));
		}

		/// <summary>
		/// Each point holds a gain in dB as a 5.23 value. The gate branch is tested first, but the
		/// two ranges cannot overlap because the gate threshold is at most -50 and the compressor
		/// threshold at least -40. Gate example: threshold -80, ratio 2, input -90 gives a drop of
		/// 20, a level of -100 and a gain of -10 dB. Compressor example: threshold -20, ratio 2,
		/// input 0 gives a level of -10 and a gain of -10 dB. When disabled, every point is unity.
		/// </summary>
		private uint[] GetCompressorTransferCurve()
		{
			uint[] curve = new uint[NUM_TRANSFER_POINTS];
			double[] inputLevels = new double[NUM_TRANSFER_POINTS];
			inputLevels[0] = -90.0;
			inputLevels[1] = -90.0;
			double level = inputLevels[0] + 3.0;
			for (int i = 2; i < NUM_TRANSFER_POINTS; i++)
			{
				inputLevels[i] = level;
				level += 3.0;
			}
			for (int j = 0; j < NUM_TRANSFER_POINTS; j++)
			{
				if (inputLevels[j] < this._gateThreshold && this._compressorEnabled)
				{
					double gateDrop = (this._gateThreshold - inputLevels[j]) * this._gateRatio;
					double gatedLevel = this._gateThreshold - gateDrop;
					curve[j] = AdavConverters.ConvertDecibelsTo5_23(-(inputLevels[j] - gatedLevel));
				}
				else
				{
					if (inputLevels[j] > this._threshold && this._compressorEnabled)
					{
						double excess = (inputLevels[j] - this._threshold) / this._ratio;
						double compressedLevel = this._threshold + excess;
						curve[j] = AdavConverters.ConvertDecibelsTo5_23(-(inputLevels[j] - compressedLevel));
					}
					else
					{
						curve[j] = AdavConverters.ConvertFracTo5_23(1.0);
					}
				}
			}
			return curve;
		}

		/// <summary>
		/// Converts milliseconds to a sample count at the system rate, then to 1 - exp(-2/samples).
		/// At 48000 Hz, 10 ms is 480 samples, which gives about 0.00416.
		/// </summary>
		private uint ConvertRmsTime(double rms)
		{
			double samples = DspDefines.SystemSampleRate * (rms / 1000.0);
			double fraction = 1.0 - Math.Exp(-2.0 / samples);
			return AdavConverters.ConvertFracTo5_23(fraction);
		}

		/// <summary>
		/// The curve is split 15, 15 and 4 points, giving 60 and 60 bytes in the first two
		/// payloads. The third payload holds 4 points, five control words and six setting words, 60
		/// bytes in total. The fourth holds the gain, the enable word and the CRC, 9 bytes in
		/// total.
		/// </summary>
		public override BaseUsbPacket[] GetBlockWritePackets(bool doNvWrite)
		{
			UsbPacketDbw[] packets = new UsbPacketDbw[4];
			UsbPacketDbw packet1 = new UsbPacketDbw();
			packet1.CompileHeader(this, doNvWrite, UsbPacketDbw.DBW_MULTI_SEGMENT_START);
			UsbPacketDbw packet2 = new UsbPacketDbw();
			packet2.CompileHeader(this, doNvWrite, UsbPacketDbw.DBW_MULTI_SEGMENT_CONTINUE);
			UsbPacketDbw packet3 = new UsbPacketDbw();
			packet3.CompileHeader(this, doNvWrite, UsbPacketDbw.DBW_MULTI_SEGMENT_CONTINUE);
			UsbPacketDbw packet4 = new UsbPacketDbw();
			packet4.CompileHeader(this, doNvWrite, UsbPacketDbw.DBW_MULTI_SEGMENT_END);
			uint[] compressorTransferCurve = this.GetCompressorTransferCurve();
			List<byte> data1 = new List<byte>();
			List<byte> data2 = new List<byte>();
			List<byte> data3 = new List<byte>();
			List<byte> data4 = new List<byte>();
			for (int i = 0; i < NUM_TRANSFER_POINTS; i++)
			{
				if (i < 15)
				{
					data1.AddRange(UsbDataStream.ConvertUInt32ToBytes(compressorTransferCurve[i]));
				}
				else
				{
					if (i < 30)
					{
						data2.AddRange(UsbDataStream.ConvertUInt32ToBytes(compressorTransferCurve[i]));
					}
					else
					{
						data3.AddRange(UsbDataStream.ConvertUInt32ToBytes(compressorTransferCurve[i]));
					}
				}
			}
			data3.AddRange(UsbDataStream.ConvertUInt32ToBytes(1730u));
			data3.AddRange(UsbDataStream.ConvertUInt32ToBytes(this.ConvertRmsTime(this._attack)));
			// The dB value is halved before conversion, so a 6 dB output gain is sent as 3 dB
			// here.
			data3.AddRange(UsbDataStream.ConvertUInt32ToBytes(AdavConverters.ConvertDecibelsTo5_23(this._gain / 2.0)));
			data3.AddRange(UsbDataStream.ConvertUInt32ToBytes(0u));
			data3.AddRange(UsbDataStream.ConvertUInt32ToBytes(this.ConvertRmsTime(this._release)));
			// The thresholds are non-positive, so they are negated before scaling. Values are
			// rounded to two decimals and scaled by 100, so -80 is sent as 8000.
			uint gateThreshold = (uint)(Math.Round(-this._gateThreshold, 2) * 100.0);
			data3.AddRange(UsbDataStream.ConvertUInt32ToBytes(gateThreshold));
			uint gateRatio = (uint)(Math.Round(this._gateRatio, 2) * 100.0);
			data3.AddRange(UsbDataStream.ConvertUInt32ToBytes(gateRatio));
			uint attack = (uint)(Math.Round(this._attack, 1) * 10.0);
			data3.AddRange(UsbDataStream.ConvertUInt32ToBytes(attack));
			uint release = (uint)(Math.Round(this._release, 1) * 10.0);
			data3.AddRange(UsbDataStream.ConvertUInt32ToBytes(release));
			uint threshold = (uint)(Math.Round(-this._threshold, 2) * 100.0);
			data3.AddRange(UsbDataStream.ConvertUInt32ToBytes(threshold));
			uint ratio = (uint)(Math.Round(this._ratio, 2) * 100.0);
			data3.AddRange(UsbDataStream.ConvertUInt32ToBytes(ratio));
			double roundedGain = Math.Round(this._gain, 2);
			// The gain is shifted by +24 dB so the range -24..24 maps to 0..4800 unsigned. For
			// example, 0 dB is sent as 2400.
			uint gain = (uint)(roundedGain * 100.0 - OUTPUTGAIN_MIN * 100.0);
			data4.AddRange(UsbDataStream.ConvertUInt32ToBytes(gain));
			data4.AddRange(UsbDataStream.ConvertUInt32ToBytes(Convert.ToUInt32(this._compressorEnabled)));
			// The CRC is chained Start, Continue, Continue, End over the payloads in packet order,
			// seeded with 0. It must be computed before being appended, and only the last packet
			// carries it.
			byte crc = BasicBlock.GetCrc8Multi(data1, BasicBlock.Crc8MultiFlag.Start, 0);
			crc = BasicBlock.GetCrc8Multi(data2, BasicBlock.Crc8MultiFlag.Continue, crc);
			crc = BasicBlock.GetCrc8Multi(data3, BasicBlock.Crc8MultiFlag.Continue, crc);
			crc = BasicBlock.GetCrc8Multi(data4, BasicBlock.Crc8MultiFlag.End, crc);
			data4.Add(crc);
			packet1.Data = data1.ToArray();
			packet2.Data = data2.ToArray();
			packet3.Data = data3.ToArray();
			packet4.Data = data4.ToArray();
			packets[0] = packet1;
			packets[1] = packet2;
			packets[2] = packet3;
			packets[3] = packet4;
			return packets;
		}
	}
}
