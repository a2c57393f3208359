/*
 * Compressor block variant that reports its own block type and decodes a read reply of eight
 * 32-bit words into the CompressorBlock properties.
 */
using System;
using AM.Protocol.Dsp;
using AM.Protocol.Usb;

namespace AM.Protocol.Dsp
{
	public class StCompressorBlock : CompressorBlock
	{
		#region C'tor

		public StCompressorBlock() { }

		public StCompressorBlock(double gt, double gr, double a, double r, double t, double ra, double g, bool ce)
			: base(gt, gr, a, r, t, ra, g, ce)
		{ }

		#endregion

		#region Override Function

		public override DspBlockTypes DspBlockType
		{
			get { return DspBlockTypes.StCompressor; }
		}

		#endregion

		public StCompressorBlock(UsbPacketDbr dbr)
		{
			if (dbr.DspBlockType != DspBlockTypes.StCompressor)
				throw new Exception("Type mismatch when trying to reconstruct StCompressorBlock.");

			ChannelType = dbr.ChannelType;
			ChannelIndex = dbr.ChannelIndex;
			DspBlockIndex = dbr.DspBlockIndex;
			// Thresholds arrive as positive hundredths of dB and are negated, so 2000 reads as
			// -20.0. Attack and release are in tenths, ratios are in hundredths, and output gain
			// is in hundredths offset by OUTPUTGAIN_MIN.
			GateThreshold = -((double)dbr.GetReturnedDspData(0) / 100.0);
			GateRatio = (double)dbr.GetReturnedDspData(4) / 100.0;
			Attack = (double)dbr.GetReturnedDspData(8) / 10.0;
			Release = (double)dbr.GetReturnedDspData(12) / 10.0;
			Threshold = -((double)dbr.GetReturnedDspData(16) / 100.0);
			Ratio = (double)dbr.GetReturnedDspData(20) / 100.0;
			OutputGain = ((double)dbr.GetReturnedDspData(24) / 100.0) + OUTPUTGAIN_MIN;
			CompressorEnabled = Convert.ToBoolean(dbr.GetReturnedDspData(28));
		}
	}
}
