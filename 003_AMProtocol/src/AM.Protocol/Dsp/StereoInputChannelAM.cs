namespace AM.Protocol.Dsp
{
	/// <summary>
	/// A stereo input channel: 4 EQ filters, a stereo compressor and a trim for each side (left, right).
	/// </summary>
	public class StereoInputChannelAM : BasicChannelAM
	{
		protected override int GetDefaultBlockCount(DspBlockTypes blockType)
			{
			switch (blockType)
				{
				case DspBlockTypes.Filter:
					return 4;
				case DspBlockTypes.StCompressor:
					return 1;
				case DspBlockTypes.Trim:
					return 2;
				default:
					return 0;
				}
			}
		}
	}
