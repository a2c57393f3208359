using System;
using AM.Protocol.Processors.Adav;
using AM.Protocol.Usb;
using System.Linq;
using System.Collections.Generic;
using AM.Protocol.Dsp.Calculators;

namespace AM.Protocol.Dsp
{
	/// <summary>
	/// Parametric EQ section. Frequency, Gain and QFactor are clamped by their setters. The device
	/// receives both the computed second-order coefficients and the raw parameters.
	/// </summary>
	public class FilterBlock : BasicBlock
	{
		#region Enumerations

		/// <summary>
		/// Sent as its ordinal and cast back on read, so the member order is part of the wire
		/// format.
		/// </summary>
		public enum GeneralFilterType
		{
			Bell,
			ShelvingLow1,
			ShelvingLow2,
			ShelvingHigh1,
			ShelvingHigh2,
			Notch,
            ButterworthLow1,
            ButterworthHigh1,
            ButterworthLow2,
            ButterworthHigh2,
            AllPass2,
		}

		#endregion

		#region Constants

		public const double GAIN_MAX = 18.0;
		public const double GAIN_MIN = -18.0;
		public const double GAIN_DEFAULT = 0.0;

		public const double Q_MAX = 10.0;
		public const double Q_MIN = 0.1;
		public const double Q_DEFAULT = 1.4142;

		public const double FREQUENCY_MAX = 20000.0;
		public const double FREQUENCY_MIN = 20.0;
		public const double FREQUENCY_DEFAULT = 1000.0;

		public const GeneralFilterType EQTYPE_DEFAULT = GeneralFilterType.Bell;
		public const bool BYPASS_DEFAULT = false;

		#endregion

		#region c'tor

		public FilterBlock()
			{
			EqType = EQTYPE_DEFAULT;
			Frequency = FREQUENCY_DEFAULT;
			Gain = GAIN_DEFAULT;
			QFactor = Q_DEFAULT;
			Bypass = BYPASS_DEFAULT;
			}

		/// <summary>
		/// Constructs a fully explicit state Filter.
		/// </summary>
		/// <param name="type"><see cref="GeneralFilterType"/></param>
		/// <param name="f"><see cref="Frequency"/></param>
		/// <param name="g"><see cref="Gain"/></param>
		/// <param name="q"><see cref="QFactor"/></param>
		/// <param name="b"><see cref="Bypass"/></param>
		public FilterBlock(GeneralFilterType type, double f, double g, double q, bool b)
			{
			EqType = type;
			Frequency = f;
			Gain = g;
			QFactor = q;
			Bypass = b;
			}

		#endregion

		#region override functions

		public override DspBlockTypes DspBlockType
			{
			get { return DspBlockTypes.Filter; }
			}

		#endregion

		#region Properties

		private GeneralFilterType _eqType;
		public GeneralFilterType EqType
			{
			get { return _eqType; }
			set { _eqType = value; }
			}

		private double _frequency;
		public double Frequency
			{
			get { return _frequency; }
			set
				{
				if (value > FREQUENCY_MAX)
					_frequency = FREQUENCY_MAX;
				else if (value < FREQUENCY_MIN)
					_frequency = FREQUENCY_MIN;
				else
					_frequency = value;
				}
			}

		private double _gain;
		public double Gain
			{
			get { return _gain; }
			set
				{
				if (value > GAIN_MAX)
					_gain = GAIN_MAX;
				else if (value < GAIN_MIN)
					_gain = GAIN_MIN;
				else
					_gain = value;
				}
			}

		private double _qFactor;
		public double QFactor
			{
			get { return _qFactor; }
			set 
				{ 
				if (value > Q_MAX)
					_qFactor = Q_MAX;
				else if (value < Q_MIN)
					_qFactor = Q_MIN;
				else
					_qFactor = value;
				}
			}

		private bool _bypass;
		public bool Bypass
			{
			get { return _bypass; }
			set { _bypass = value; }
			}

		#endregion

		#region Static Functions

		public static bool IsFrequencyVariable(GeneralFilterType type)
			{
			// All filters currently have variable frequencies
			return true;
			}

		/// <summary>
		/// Lets us know whether or not the gain makes sense for the
		/// specified filter.  For example, a high pass filter
		/// does not have a gain value.
		/// </summary>
		/// <param name="type"></param>
		/// <returns></returns>
		public static bool IsGainVariable(GeneralFilterType type)
			{
			// Any type not listed reports no gain control, including Notch, the Butterworth types,
			// AllPass2 and any member added later.
			switch (type)
				{
                case GeneralFilterType.Bell:
                case GeneralFilterType.ShelvingLow1:
                case GeneralFilterType.ShelvingLow2:
                case GeneralFilterType.ShelvingHigh1:
                case GeneralFilterType.ShelvingHigh2:
					return true;
				default:
					return false;
				}
			}

		/// <summary>
		/// Lets us know whether or not the q factor makes sense for the
		/// specified filter.
		/// </summary>
		/// <param name="type"></param>
		/// <returns></returns>
		public static bool IsQVariable(GeneralFilterType type)
			{
			// Same rule as IsGainVariable, except that Notch also takes a Q.
			switch (type)
				{
                case GeneralFilterType.Bell:
                case GeneralFilterType.ShelvingLow1:
                case GeneralFilterType.ShelvingLow2:
                case GeneralFilterType.ShelvingHigh1:
                case GeneralFilterType.ShelvingHigh2:
                case GeneralFilterType.Notch:
					return true;
				default:
					return false;
				}
			}

		#endregion

		/// <summary>
		/// Returned fields are scaled: frequency in tenths of a hertz, gain in hundredths of a
		/// decibel offset by 18 dB, and Q in hundredths. The clamping setters still apply.
		/// </summary>
		public FilterBlock(UsbPacketDbr dbr)
			{
			if (dbr.DspBlockType != DspBlockTypes.Filter)
				throw new Exception("Type mismatch when trying to reconstruct FilterBlock.");

			ChannelType = dbr.ChannelType;
			ChannelIndex = dbr.ChannelIndex;
			DspBlockIndex = dbr.DspBlockIndex;
			Frequency = (double)dbr.GetReturnedDspData(0) / 10.0;
			Gain = ((double)dbr.GetReturnedDspData(4)/100.0) + GAIN_MIN;
			QFactor = ((double)dbr.GetReturnedDspData(8) / 100.0);
			EqType = (GeneralFilterType)dbr.GetReturnedDspData(12);
			Bypass = Convert.ToBoolean(dbr.GetReturnedDspData(16));
			}

		public override BaseUsbPacket[] GetBlockWritePackets(bool doNvWrite)
			{
			// Determine how many packets will be required
			BaseUsbPacket[] packets = new BaseUsbPacket[1];

			// Single packet configuration
			UsbPacketDbw packet = new UsbPacketDbw();
			packet.CompileHeader(this, doNvWrite, UsbPacketDbw.DBW_SINGLE_SEGMENT);

			List<byte> dataList = new List<byte>();

            // NOTE for 2nd order filters the order of the numbers below is A1, A2, B0, B1, B2
            SecondOrderCoefficients c1 = SecondOrderFilterCalculator.Process(this, DspDefines.SystemSampleRate, false);
            uint a1 = AdavConverters.ConvertFilterCoeffTo5_23(-c1.A1);     // reverse the negation going into the DSP
            uint a2 = AdavConverters.ConvertFilterCoeffTo5_23(-c1.A2);     // reverse the negation going into the DSP
            uint b0 = AdavConverters.ConvertFilterCoeffTo5_23(c1.B0);
            uint b1 = AdavConverters.ConvertFilterCoeffTo5_23(c1.B1);
            uint b2 = AdavConverters.ConvertFilterCoeffTo5_23(c1.B2);
            dataList.AddRange(UsbDataStream.ConvertUInt32ToBytes(a1));
            dataList.AddRange(UsbDataStream.ConvertUInt32ToBytes(a2));
            dataList.AddRange(UsbDataStream.ConvertUInt32ToBytes(b0));
            dataList.AddRange(UsbDataStream.ConvertUInt32ToBytes(b1));
            dataList.AddRange(UsbDataStream.ConvertUInt32ToBytes(b2));

			// now frequency
			double roundedFreq = Math.Round(Frequency, 1);
			// Example: 1000 Hz is sent as 10000 and 20000 Hz as 200000.
			uint freq = (uint)((roundedFreq * 10.0));
			dataList.AddRange(UsbDataStream.ConvertUInt32ToBytes(freq));

			// Gain 
			double roundedGain = Math.Round(Gain, 2);
			// convert to 1/100 of decibels and add 18dB offset
			uint gain = (uint)((roundedGain * 100) - (GAIN_MIN * 100));
			// Example: -18 dB encodes as 0, 0 dB as 1800 and +18 dB as 3600, so no clamped gain
			// produces a negative value before the uint cast.
			dataList.AddRange(UsbDataStream.ConvertUInt32ToBytes(gain));

			// QFactor
			double roundedQ = Math.Round(QFactor, 2);
			// Rounding before the cast stops a product like 140.999... from truncating to 140. The
			// default Q of 1.4142 encodes as 141.
			uint qFactor = (uint)Math.Round(roundedQ * 100);
			dataList.AddRange(UsbDataStream.ConvertUInt32ToBytes(qFactor));

			// Eq Type
			dataList.AddRange(UsbDataStream.ConvertUInt32ToBytes((uint)EqType));

			// Bypass
			dataList.AddRange(UsbDataStream.ConvertUInt32ToBytes(Convert.ToUInt32(Bypass)));

			// Add the crc
			// Calculate the CRC8 byte.
			dataList.Add(GetCrc8(dataList));

			packet.Data = dataList.ToArray();

			packets[0] = packet;

			return packets;
			}
		}
	}
