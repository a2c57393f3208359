namespace AM.Protocol.Dsp
{
	/// <summary>
	/// A mic/line input channel: 4 EQ filters, a compressor, an input trim and a polarity inverter.
	/// </summary>
	public class MicLineChannelAM : BasicChannelAM
	{
		protected override int GetDefaultBlockCount(DspBlockTypes blockType)
			{
			switch (blockType)
				{
				case DspBlockTypes.Filter:
					return 4;
				case DspBlockTypes.Compressor:
					return 1;
				case DspBlockTypes.Trim:
					return 1;
				case DspBlockTypes.Inverter:
					return 1;
				default:
					return 0;
				}
			}
		}
	}
