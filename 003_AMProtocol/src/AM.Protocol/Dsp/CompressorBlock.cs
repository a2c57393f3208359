using System;
using System.Collections.Generic;
using AM.Protocol.Processors.Adav;
using AM.Protocol.Usb;

namespace AM.Protocol.Dsp
{
	public class CompressorBlock : BasicBlock
	{
		private const int NUM_TRANSFER_POINTS = 34;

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

		public double GateThreshold
		{
			get
			{
				return this._gateThreshold;
			}
			set
			{
				if (value > -50.0)
				{
					this._gateThreshold = -50.0;
				}
				else
				{
					if (value < -90.0)
					{
						this._gateThreshold = -90.0;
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
				if (value > 10.0)
				{
					this._gateRatio = 10.0;
				}
				else
				{
					if (value < 1.0)
					{
						this._gateRatio = 1.0;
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
				if (value > 100.0)
				{
					this._attack = 100.0;
				}
				else
				{
					if (value < 10.0)
					{
						this._attack = 10.0;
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
				if (value > 2000.0)
				{
					this._release = 2000.0;
				}
				else
				{
					if (value < 200.0)
					{
						this._release = 200.0;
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
				if (value > 0.0)
				{
					this._threshold = 0.0;
				}
				else
				{
					if (value < -40.0)
					{
						this._threshold = -40.0;
					}
					else
					{
						this._threshold = value;
					}
				}
			}
		}

		public double Ratio
		{
			get
			{
				return this._ratio;
			}
			set
			{
				if (value > 20.0)
				{
					this._ratio = 20.0;
				}
				else
				{
					if (value < 1.0)
					{
						this._ratio = 1.0;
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
				if (value > 24.0)
				{
					this._gain = 24.0;
				}
				else
				{
					if (value < -24.0)
					{
						this._gain = -24.0;
					}
					else
					{
						this._gain = value;
					}
				}
			}
		}

		public CompressorBlock()
		{
			this.GateThreshold = -80.0;
			this.GateRatio = 2.0;
			this.Attack = 10.0;
			this.Release = 500.0;
			this.Threshold = -20.0;
			this.Ratio = 2.0;
			this.OutputGain = 0.0;
			this.CompressorEnabled = false;
		}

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
			this.OutputGain = dbr.GetReturnedDspData(24) / 100.0 + -24.0;
			this.CompressorEnabled = Convert.ToBoolean((long)((ulong)dbr.GetReturnedDspData(28)));
		}

		private uint[] GetCompressorTransferCurve()
		{
			uint[] array = new uint[34];
			double[] array2 = new double[34];
			array2[0] = -90.0;
			array2[1] = -90.0;
			double num = array2[0] + 3.0;
			for (int i = 2; i < 34; i++)
			{
				array2[i] = num;
				num += 3.0;
			}
			for (int j = 0; j < 34; j++)
			{
				if (array2[j] < this._gateThreshold && this._compressorEnabled)
				{
					double num2 = (this._gateThreshold - array2[j]) * this._gateRatio;
					double num3 = this._gateThreshold - num2;
					array[j] = AdavConverters.ConvertDecibelsTo5_23(-(array2[j] - num3));
				}
				else
				{
					if (array2[j] > this._threshold && this._compressorEnabled)
					{
						double num4 = (array2[j] - this._threshold) / this._ratio;
						double num5 = this._threshold + num4;
						array[j] = AdavConverters.ConvertDecibelsTo5_23(-(array2[j] - num5));
					}
					else
					{
						array[j] = AdavConverters.ConvertFracTo5_23(1.0);
					}
				}
			}
			return array;
		}

		private uint ConvertRmsTime(double rms)
		{
			double num = 48000.0 * (rms / 1000.0);
			double fraction = 1.0 - Math.Exp(-2.0 / num);
			return AdavConverters.ConvertFracTo5_23(fraction);
		}

		public override BaseUsbPacket[] GetBlockWritePackets(bool doNvWrite)
		{
			UsbPacketDbw[] array = new UsbPacketDbw[4];
			UsbPacketDbw usbPacketDbw = new UsbPacketDbw();
			usbPacketDbw.CompileHeader(this, doNvWrite, 255);
			UsbPacketDbw usbPacketDbw2 = new UsbPacketDbw();
			usbPacketDbw2.CompileHeader(this, doNvWrite, 254);
			UsbPacketDbw usbPacketDbw3 = new UsbPacketDbw();
			usbPacketDbw3.CompileHeader(this, doNvWrite, 254);
			UsbPacketDbw usbPacketDbw4 = new UsbPacketDbw();
			usbPacketDbw4.CompileHeader(this, doNvWrite, 1);
			uint[] compressorTransferCurve = this.GetCompressorTransferCurve();
			List<byte> list = new List<byte>();
			List<byte> list2 = new List<byte>();
			List<byte> list3 = new List<byte>();
			List<byte> list4 = new List<byte>();
			for (int i = 0; i < 34; i++)
			{
				if (i < 15)
				{
					list.AddRange(UsbDataStream.ConvertUInt32ToBytes(compressorTransferCurve[i]));
				}
				else
				{
					if (i < 30)
					{
						list2.AddRange(UsbDataStream.ConvertUInt32ToBytes(compressorTransferCurve[i]));
					}
					else
					{
						list3.AddRange(UsbDataStream.ConvertUInt32ToBytes(compressorTransferCurve[i]));
					}
				}
			}
			list3.AddRange(UsbDataStream.ConvertUInt32ToBytes(1730u));
			list3.AddRange(UsbDataStream.ConvertUInt32ToBytes(this.ConvertRmsTime(this._attack)));
			list3.AddRange(UsbDataStream.ConvertUInt32ToBytes(AdavConverters.ConvertDecibelsTo5_23(this._gain / 2.0)));
			list3.AddRange(UsbDataStream.ConvertUInt32ToBytes(0u));
			list3.AddRange(UsbDataStream.ConvertUInt32ToBytes(this.ConvertRmsTime(this._release)));
			uint num = (uint)(Math.Round(-this._gateThreshold, 2) * 100.0);
			list3.AddRange(UsbDataStream.ConvertUInt32ToBytes(num));
			uint num2 = (uint)(Math.Round(this._gateRatio, 2) * 100.0);
			list3.AddRange(UsbDataStream.ConvertUInt32ToBytes(num2));
			uint num3 = (uint)(Math.Round(this._attack, 1) * 10.0);
			list3.AddRange(UsbDataStream.ConvertUInt32ToBytes(num3));
			uint num4 = (uint)(Math.Round(this._release, 1) * 10.0);
			list3.AddRange(UsbDataStream.ConvertUInt32ToBytes(num4));
			uint num5 = (uint)(Math.Round(-this._threshold, 2) * 100.0);
			list3.AddRange(UsbDataStream.ConvertUInt32ToBytes(num5));
			uint num6 = (uint)(Math.Round(this._ratio, 2) * 100.0);
			list3.AddRange(UsbDataStream.ConvertUInt32ToBytes(num6));
			double num7 = Math.Round(this._gain, 2);
			uint num8 = (uint)(num7 * 100.0 - -2400.0);
			list4.AddRange(UsbDataStream.ConvertUInt32ToBytes(num8));
			list4.AddRange(UsbDataStream.ConvertUInt32ToBytes(Convert.ToUInt32(this._compressorEnabled)));
			byte b = BasicBlock.GetCrc8Multi(list, BasicBlock.Crc8MultiFlag.Start, 0);
			b = BasicBlock.GetCrc8Multi(list2, BasicBlock.Crc8MultiFlag.Continue, b);
			b = BasicBlock.GetCrc8Multi(list3, BasicBlock.Crc8MultiFlag.Continue, b);
			b = BasicBlock.GetCrc8Multi(list4, BasicBlock.Crc8MultiFlag.End, b);
			list4.Add(b);
			usbPacketDbw.Data = list.ToArray();
			usbPacketDbw2.Data = list2.ToArray();
			usbPacketDbw3.Data = list3.ToArray();
			usbPacketDbw4.Data = list4.ToArray();
			array[0] = usbPacketDbw;
			array[1] = usbPacketDbw2;
			array[2] = usbPacketDbw3;
			array[3] = usbPacketDbw4;
			return array;
		}
	}
}
