using System;
using System.Collections.Generic;
using AM.Protocol.Dsp.Calculators;
using AM.Protocol.Processors.Adav;
using AM.Protocol.Usb;

namespace AM.Protocol.Dsp
{
	public class CrossoverBlock : BasicBlock
	{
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

		public double Frequency
		{
			get
			{
				return this._frequency;
			}
			set
			{
				if (value > 20000.0)
				{
					this._frequency = 20000.0;
				}
				else
				{
					if (value < 20.0)
					{
						this._frequency = 20.0;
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

		public static bool IsFrequencyVariable(CrossoverBlock.CrossoverFilterType type)
		{
			return true;
		}

		public CrossoverBlock()
		{
			this.EqType = CrossoverBlock.CrossoverFilterType.Butterworth2;
			this.EqPassType = CrossoverBlock.CrossoverFilterPassType.LowPass;
			this.Frequency = 1000.0;
			this.Bypass = true;
		}

		public CrossoverBlock(CrossoverBlock.CrossoverFilterType type, CrossoverBlock.CrossoverFilterPassType p, double f, bool b)
		{
			this.EqType = type;
			this.EqPassType = p;
			this.Frequency = f;
			this.Bypass = b;
		}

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
			this.Bypass = Convert.ToBoolean((long)((ulong)dbr.GetReturnedDspData(12)));
		}

		public override BaseUsbPacket[] GetBlockWritePackets(bool doNvWrite)
		{
			UsbPacketDbw[] array = new UsbPacketDbw[1];
			UsbPacketDbw usbPacketDbw = new UsbPacketDbw();
			usbPacketDbw.CompileHeader(this, doNvWrite, 0);
			List<byte> list = new List<byte>();
			SecondOrderCoefficients[] array2 = CrossoverFilterCalculator.Process(this, 48000.0, false);
			uint num = AdavConverters.ConvertFilterCoeffTo5_23(-array2[0].A1);
			uint num2 = AdavConverters.ConvertFilterCoeffTo5_23(-array2[0].A2);
			uint num3 = AdavConverters.ConvertFilterCoeffTo5_23(array2[0].B0);
			uint num4 = AdavConverters.ConvertFilterCoeffTo5_23(array2[0].B1);
			uint num5 = AdavConverters.ConvertFilterCoeffTo5_23(array2[0].B2);
			list.AddRange(UsbDataStream.ConvertUInt32ToBytes(num));
			list.AddRange(UsbDataStream.ConvertUInt32ToBytes(num2));
			list.AddRange(UsbDataStream.ConvertUInt32ToBytes(num3));
			list.AddRange(UsbDataStream.ConvertUInt32ToBytes(num4));
			list.AddRange(UsbDataStream.ConvertUInt32ToBytes(num5));
			if (array2.Length == 2)
			{
				num = AdavConverters.ConvertFilterCoeffTo5_23(-array2[1].A1);
				num2 = AdavConverters.ConvertFilterCoeffTo5_23(-array2[1].A2);
				num3 = AdavConverters.ConvertFilterCoeffTo5_23(array2[1].B0);
				num4 = AdavConverters.ConvertFilterCoeffTo5_23(array2[1].B1);
				num5 = AdavConverters.ConvertFilterCoeffTo5_23(array2[1].B2);
			}
			else
			{
				num = 0u;
				num2 = 0u;
				num3 = AdavConverters.ConvertFilterCoeffTo5_23(1.0);
				num4 = 0u;
				num5 = 0u;
			}
			list.AddRange(UsbDataStream.ConvertUInt32ToBytes(num));
			list.AddRange(UsbDataStream.ConvertUInt32ToBytes(num2));
			list.AddRange(UsbDataStream.ConvertUInt32ToBytes(num3));
			list.AddRange(UsbDataStream.ConvertUInt32ToBytes(num4));
			list.AddRange(UsbDataStream.ConvertUInt32ToBytes(num5));
			list.AddRange(UsbDataStream.ConvertUInt32ToBytes((uint)this.EqType));
			list.AddRange(UsbDataStream.ConvertUInt32ToBytes((uint)this.EqPassType));
			double num6 = Math.Round(this.Frequency, 1);
			uint num7 = (uint)(num6 * 10.0);
			list.AddRange(UsbDataStream.ConvertUInt32ToBytes(num7));
			list.AddRange(UsbDataStream.ConvertUInt32ToBytes(Convert.ToUInt32(this.Bypass)));
			list.Add(BasicBlock.GetCrc8(list));
			usbPacketDbw.Data = list.ToArray();
			array[0] = usbPacketDbw;
			return array;
		}
	}
}
