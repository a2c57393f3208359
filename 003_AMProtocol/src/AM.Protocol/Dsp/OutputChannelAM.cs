namespace AM.Protocol.Dsp
{
	/// <summary>
	/// An output channel: 6 EQ filters and an all-pass filter, a low-pass and a high-pass crossover, a compressor, a delay, a level and a polarity inverter.
	/// </summary>
	public class OutputChannelAM : BasicChannelAM
	{
		protected override int GetDefaultBlockCount(DspBlockTypes blockType)
			{
			switch (blockType)
				{
				case DspBlockTypes.Filter:
					return 7;
				case DspBlockTypes.Crossover:
					return 2;
				case DspBlockTypes.Compressor:
					return 1;
				case DspBlockTypes.Delay:
					return 1;
				case DspBlockTypes.Volume:
					return 1;
				case DspBlockTypes.Inverter:
					return 1;
				default:
					return 0;
				}
			}
		}
	}
