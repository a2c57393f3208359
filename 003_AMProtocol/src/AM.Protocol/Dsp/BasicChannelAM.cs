using System.Collections.Generic;

namespace AM.Protocol.Dsp
{
	/// <summary>
	/// The DSP blocks of one channel of the device, one list per block type.
	/// The lists are filled by <see cref="BuildDefaultBlockList"/> (or by the
	/// XmlSerializer when a document is opened), never by a constructor.
	/// </summary>
	public abstract class BasicChannelAM
	{
		#region Properties

		private List<CompressorBlock> _compressorBlocks;
		public List<CompressorBlock> CompressorBlocks
			{
			get { return _compressorBlocks; }
			set { _compressorBlocks = value; }
			}

		private List<StCompressorBlock> _stCompressorBlocks;
		public List<StCompressorBlock> StCompressorBlocks
			{
			get { return _stCompressorBlocks; }
			set { _stCompressorBlocks = value; }
			}

		private List<FilterBlock> _filterBlocks;
		public List<FilterBlock> FilterBlocks
			{
			get { return _filterBlocks; }
			set { _filterBlocks = value; }
			}

		private List<CrossoverBlock> _crossoverBlocks;
		public List<CrossoverBlock> CrossoverBlocks
			{
			get { return _crossoverBlocks; }
			set { _crossoverBlocks = value; }
			}

		private List<DelayBlock> _delayBlocks;
		public List<DelayBlock> DelayBlocks
			{
			get { return _delayBlocks; }
			set { _delayBlocks = value; }
			}

		private List<VolumeBlock> _volumeBlocks;
		public List<VolumeBlock> VolumeBlocks
			{
			get { return _volumeBlocks; }
			set { _volumeBlocks = value; }
			}

		private List<PanBlock> _panBlocks;
		public List<PanBlock> PanBlocks
			{
			get { return _panBlocks; }
			set { _panBlocks = value; }
			}

		private List<TrimBlock> _trimBlocks;
		public List<TrimBlock> TrimBlocks
			{
			get { return _trimBlocks; }
			set { _trimBlocks = value; }
			}

		private List<InvertBlock> _invertBlocks;
		public List<InvertBlock> InvertBlocks
			{
			get { return _invertBlocks; }
			set { _invertBlocks = value; }
			}

		#endregion

		/// <summary>
		/// Replaces the block lists by the default blocks of this kind of channel.
		/// </summary>
		/// <param name="channelIndex">Channel number, 1-based.</param>
		/// <param name="type">Channel type the blocks are addressed to.</param>
		public void BuildDefaultBlockList(int channelIndex, ChannelTypes type)
			{
			CompressorBlocks = BuildBlocks<CompressorBlock>(channelIndex, type);
			StCompressorBlocks = BuildBlocks<StCompressorBlock>(channelIndex, type);
			FilterBlocks = BuildBlocks<FilterBlock>(channelIndex, type);
			CrossoverBlocks = BuildBlocks<CrossoverBlock>(channelIndex, type);
			DelayBlocks = BuildBlocks<DelayBlock>(channelIndex, type);
			VolumeBlocks = BuildBlocks<VolumeBlock>(channelIndex, type);
			PanBlocks = BuildBlocks<PanBlock>(channelIndex, type);
			TrimBlocks = BuildBlocks<TrimBlock>(channelIndex, type);
			InvertBlocks = BuildBlocks<InvertBlock>(channelIndex, type);
			}

		/// <summary>
		/// Number of blocks of the given type that this kind of channel has.
		/// </summary>
		protected abstract int GetDefaultBlockCount(DspBlockTypes blockType);

		/// <summary>
		/// Creates the default blocks of one type, addressed to the given channel and numbered from 1.
		/// </summary>
		private List<T> BuildBlocks<T>(int channelIndex, ChannelTypes type) where T : BasicBlock, new()
			{
			List<T> blocks = new List<T>();
			int count = GetDefaultBlockCount(new T().DspBlockType);
			for (int i = 0; i < count; i++)
				{
				T block = new T();
				block.ChannelType = type;
				block.ChannelIndex = channelIndex;
				block.DspBlockIndex = i + 1;
				blocks.Add(block);
				}
			return blocks;
			}
		}
	}
