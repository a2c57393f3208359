/*
 * Keeps the full configuration of a unit with eight mic/line inputs, four stereo inputs and three
 * outputs, each channel holding lists of DSP blocks, plus one shared object of global parameters.
 * OnNewDocument rebuilds all three channel lists with numbered default blocks and then seeds
 * filter and crossover settings into them. SetParameter and SetDspBlock overwrite one parameter or
 * one existing block slot, chosen by the index, type and channel numbers the incoming object
 * reports about itself. GetAllWritePackets and GetAllReadPackets walk the parameters and then
 * every channel in one fixed order, flattening the whole state into lists of USB packets. Blocks
 * can only be replaced, never added, so the channel lists must be built by OnNewDocument or filled
 * by deserialization before SetDspBlock is called.
 */
using System.Xml.Serialization;
using System.Collections.Generic;
using Alletor.Framework.Config;

using AM.Protocol.Dsp;
using AM.Protocol.Usb;
using AM.Protocol.Parameters;

namespace AM.Protocol.Config
{
    /// <summary>
    /// Marks the class for XmlSerializer with AM as an included type. The serializer stores the
    /// public read-write properties below, needs the public parameterless constructor, and does not
    /// store the constants.
    /// </summary>
    [XmlInclude(typeof(AM))]
    public class AM : BaseConfigDocument
    {
        /// <summary>
        /// Channel counts used only when OnNewDocument builds defaults. Nothing else checks them,
        /// and the packet builders follow whatever Count the lists have, so a loaded document with
        /// other counts is walked exactly as it is.
        /// </summary>
        public const int NUM_MIC_LINE_CHANNELS = 8;
        public const int NUM_STEREO_CHANNELS = 4;
        public const int NUM_OUTPUT_CHANNELS = 3;

        /// <summary>
        /// Initialized at construction, so an object made by the parameterless constructor starts
        /// with empty, non-null lists that the packet builders can loop over without a null check
        /// on the lists themselves.
        /// </summary>
        private List<MicLineChannelAM> _micLineChannels = new List<MicLineChannelAM>();
        private List<StereoInputChannelAM> _stereoChannels = new List<StereoInputChannelAM>();
        private List<OutputChannelAM> _outputChannels = new List<OutputChannelAM>();

        /// <summary>
        /// Global parameters. SetParameter swaps its properties out one object at a time and
        /// OnNewDocument replaces the whole object, so references taken from it earlier can stop
        /// matching the document.
        /// </summary>
        private AMParameters _parameters = new AMParameters();

        /// <summary>
        /// Leaves every list empty; OnNewDocument or deserialization is what fills the channels.
        /// XmlSerializer requires this public parameterless constructor.
        /// </summary>
        public AM()
        {
        }

        /// <summary>
        /// Empties the three channel lists in place, keeping the same list objects, so a caller
        /// holding a list from one of the properties sees it empty too. The parameters object is
        /// left as it is.
        /// </summary>
        public override void DeleteContents()
        {
            // Clearing rather than replacing matters to callers that cached a list; OnNewDocument,
            // by contrast, swaps in new list instances.
            _micLineChannels.Clear();
            _stereoChannels.Clear();
            _outputChannels.Clear();
        }

        /// <summary>
        /// Resets the document to eight mic/line, four stereo and three output channels with
        /// default blocks, a fresh parameters object and seeded filter settings. Returns false
        /// without touching the contents if the base class declines.
        /// </summary>
        public override bool OnNewDocument()
        {
            // The base check comes first, so a refused new document keeps its current channels and
            // parameters untouched.
            if (!base.OnNewDocument())
                return false;

            // One counter serves all three loops; each loop resets it to zero before use.
            int i;
            // A new list instance rather than Clear, so a list handed out earlier by
            // MicLineChannels keeps its old channels and is no longer the document's list.
            _micLineChannels = new List<MicLineChannelAM>();
            for (i = 0; i < NUM_MIC_LINE_CHANNELS; i++)
            {
                MicLineChannelAM chan = new MicLineChannelAM();
                // Channel numbers passed on are 1-based: index 0 becomes channel 1 and index 7
                // becomes channel 8. SetDspBlockInChannel subtracts one from a block's
                // ChannelIndex, so the two conventions must stay matched.
                chan.BuildDefaultBlockList(i + 1, ChannelTypes.MicLineInput);
                _micLineChannels.Add(chan);
            }

            // Stereo inputs are numbered 1 to 4 in their own list, independent of the mic/line
            // numbering; the ChannelTypes value passed along is what tells them apart.
            _stereoChannels = new List<StereoInputChannelAM>();
            for (i = 0; i < NUM_STEREO_CHANNELS; i++)
            {
                StereoInputChannelAM chan = new StereoInputChannelAM();
                chan.BuildDefaultBlockList(i + 1, ChannelTypes.StereoInput);
                _stereoChannels.Add(chan);
            }

            // Outputs 1 to 3, built the same way but with the Output channel type.
            _outputChannels = new List<OutputChannelAM>();
            for (i = 0; i < NUM_OUTPUT_CHANNELS; i++)
            {
                OutputChannelAM chan = new OutputChannelAM();
                chan.BuildDefaultBlockList(i + 1, ChannelTypes.Output);
                _outputChannels.Add(chan);
            }

            // Any parameter objects installed earlier through SetParameter are dropped here along
            // with the old parameters object.
            _parameters = new AMParameters();

            // Must run after the lists are built, since it indexes straight into each channel's
            // filter and crossover blocks.
            SetInitialConfigValues();

            return true;
        }

        /// <summary>
        /// Exposes the live list, not a copy: changes made through it change the document and what
        /// both packet builders emit.
        /// </summary>
        public List<MicLineChannelAM> MicLineChannels
        {
            get { return _micLineChannels; }
            // The setter accepts any list, including one whose length differs from
            // NUM_MIC_LINE_CHANNELS. The packet builders and SetDspBlock later read its Count or
            // index it with no null check, so it must not be null.
            set { _micLineChannels = value; }
        }

        /// <summary>
        /// Live list of stereo inputs; the same rules as MicLineChannels apply, and SetDspBlock
        /// searches it for blocks tagged StereoInput.
        /// </summary>
        public List<StereoInputChannelAM> StereoChannels
        {
            get { return _stereoChannels; }
            set { _stereoChannels = value; }
        }

        /// <summary>
        /// Live list of outputs; SetInitialConfigValues expects each entry to carry at least seven
        /// filter and two crossover blocks.
        /// </summary>
        public List<OutputChannelAM> OutputChannels
        {
            get { return _outputChannels; }
            set { _outputChannels = value; }
        }

        /// <summary>
        /// Replacing this object changes which parameter instances both packet builders and
        /// SetParameter use. It must not be null, since those methods dereference its properties
        /// without a check.
        /// </summary>
        public AMParameters Parameters
        {
            get { return _parameters; }
            set { _parameters = value; }
        }

        /// <summary>
        /// Builds the full sequence of packets that writes the whole configuration: the 45 global
        /// parameters first, one packet each, then every block of every channel. Channel order is
        /// mic/line, then stereo, then outputs; within each channel the block kinds go compressor,
        /// crossover, delay, filter, invert, pan, stereo compressor, trim, volume.
        /// </summary>
        public List<BaseUsbPacket> GetAllWritePackets()
        {
            // 512 is only the starting capacity; the list grows past it if the channels hold more
            // blocks.
            List<BaseUsbPacket> packets = new List<BaseUsbPacket>(512);
            // Parameters are added in the order of their property names, and GetAllReadPackets
            // uses the same order, so the first 45 entries of both lists refer to the same
            // parameters.
            packets.Add(_parameters.ActiveBgm.GetParamWritePacket());
            packets.Add(_parameters.AlertToneVolume.GetParamWritePacket());
            packets.Add(_parameters.BellTonePriority.GetParamWritePacket());
            packets.Add(_parameters.BellToneVolume.GetParamWritePacket());
            packets.Add(_parameters.Channel1Priority.GetParamWritePacket());
            packets.Add(_parameters.Channel2Priority.GetParamWritePacket());
            packets.Add(_parameters.Channel3Priority.GetParamWritePacket());
            packets.Add(_parameters.Channel4Priority.GetParamWritePacket());
            packets.Add(_parameters.Channel5Priority.GetParamWritePacket());
            packets.Add(_parameters.Channel6Priority.GetParamWritePacket());
            packets.Add(_parameters.Channel7Priority.GetParamWritePacket());
            packets.Add(_parameters.Channel8Priority.GetParamWritePacket());
            packets.Add(_parameters.ChimesTonePriority.GetParamWritePacket());
            packets.Add(_parameters.ChimesToneVolume.GetParamWritePacket());
            packets.Add(_parameters.EvacToneVolume.GetParamWritePacket());
            packets.Add(_parameters.FrontPanelEnable.GetParamWritePacket());
            packets.Add(_parameters.PriorityMonitorSigLevel.GetParamWritePacket());
            packets.Add(_parameters.VcaInputEnable.GetParamWritePacket());
            packets.Add(_parameters.VirtualFilterBass.GetParamWritePacket());
            packets.Add(_parameters.VirtualFilterBassFlags.GetParamWritePacket());
            packets.Add(_parameters.VirtualFilterTreble.GetParamWritePacket());
            packets.Add(_parameters.VirtualFilterTrebleFlags.GetParamWritePacket());
            packets.Add(_parameters.VirtualVolumeBgm.GetParamWritePacket());
            packets.Add(_parameters.VirtualVolumeBgmFlags.GetParamWritePacket());
            packets.Add(_parameters.VirtualVolumeChan1.GetParamWritePacket());
            packets.Add(_parameters.VirtualVolumeChan1Flags.GetParamWritePacket());
            packets.Add(_parameters.VirtualVolumeChan2.GetParamWritePacket());
            packets.Add(_parameters.VirtualVolumeChan2Flags.GetParamWritePacket());
            packets.Add(_parameters.VirtualVolumeChan3.GetParamWritePacket());
            packets.Add(_parameters.VirtualVolumeChan3Flags.GetParamWritePacket());
            packets.Add(_parameters.VirtualVolumeChan4.GetParamWritePacket());
            packets.Add(_parameters.VirtualVolumeChan4Flags.GetParamWritePacket());
            packets.Add(_parameters.VirtualVolumeChan5.GetParamWritePacket());
            packets.Add(_parameters.VirtualVolumeChan5Flags.GetParamWritePacket());
            packets.Add(_parameters.VirtualVolumeChan6.GetParamWritePacket());
            packets.Add(_parameters.VirtualVolumeChan6Flags.GetParamWritePacket());
            packets.Add(_parameters.VirtualVolumeChan7.GetParamWritePacket());
            packets.Add(_parameters.VirtualVolumeChan7Flags.GetParamWritePacket());
            packets.Add(_parameters.VirtualVolumeChan8.GetParamWritePacket());
            packets.Add(_parameters.VirtualVolumeChan8Flags.GetParamWritePacket());
            packets.Add(_parameters.VirtualVolumeMaster.GetParamWritePacket());
            packets.Add(_parameters.VirtualVolumeMasterFlags.GetParamWritePacket());
            packets.Add(_parameters.VoxMonitorChannels.GetParamWritePacket());
            packets.Add(_parameters.VoxMonitorSigLevel.GetParamWritePacket());
            packets.Add(_parameters.ZoneName.GetParamWritePacket());

            // Loops run on each list's own Count, so a channel list of any size is handled and an
            // empty one adds nothing.
            for (int c = 0; c < _micLineChannels.Count; c++)
            {
                // A block kind absent from a channel, held as a null list, is skipped; an empty
                // list likewise adds nothing.
                if (_micLineChannels[c].CompressorBlocks != null)
                {
                    for (int b = 0; b < _micLineChannels[c].CompressorBlocks.Count; b++)
                    {
                        // A block may contribute several packets, hence AddRange, while
                        // GetAllReadPackets adds exactly one read packet per block; beyond the
                        // first 45 entries the write and read lists need not line up one to one.
                        // The same true argument is passed for every block in all three channel
                        // groups.
                        packets.AddRange(_micLineChannels[c].CompressorBlocks[b].GetBlockWritePackets(true));
                    }
                }
                if (_micLineChannels[c].CrossoverBlocks != null)
                {
                    for (int b = 0; b < _micLineChannels[c].CrossoverBlocks.Count; b++)
                    {
                        packets.AddRange(_micLineChannels[c].CrossoverBlocks[b].GetBlockWritePackets(true));
                    }
                }
                if (_micLineChannels[c].DelayBlocks != null)
                {
                    for (int b = 0; b < _micLineChannels[c].DelayBlocks.Count; b++)
                    {
                        packets.AddRange(_micLineChannels[c].DelayBlocks[b].GetBlockWritePackets(true));
                    }
                }
                if (_micLineChannels[c].FilterBlocks != null)
                {
                    for (int b = 0; b < _micLineChannels[c].FilterBlocks.Count; b++)
                    {
                        packets.AddRange(_micLineChannels[c].FilterBlocks[b].GetBlockWritePackets(true));
                    }
                }
                if (_micLineChannels[c].InvertBlocks != null)
                {
                    for (int b = 0; b < _micLineChannels[c].InvertBlocks.Count; b++)
                    {
                        packets.AddRange(_micLineChannels[c].InvertBlocks[b].GetBlockWritePackets(true));
                    }
                }
                if (_micLineChannels[c].PanBlocks != null)
                {
                    for (int b = 0; b < _micLineChannels[c].PanBlocks.Count; b++)
                    {
                        packets.AddRange(_micLineChannels[c].PanBlocks[b].GetBlockWritePackets(true));
                    }
                }
                if (_micLineChannels[c].StCompressorBlocks != null)
                {
                    for (int b = 0; b < _micLineChannels[c].StCompressorBlocks.Count; b++)
                    {
                        packets.AddRange(_micLineChannels[c].StCompressorBlocks[b].GetBlockWritePackets(true));
                    }
                }
                if (_micLineChannels[c].TrimBlocks != null)
                {
                    for (int b = 0; b < _micLineChannels[c].TrimBlocks.Count; b++)
                    {
                        packets.AddRange(_micLineChannels[c].TrimBlocks[b].GetBlockWritePackets(true));
                    }
                }
                if (_micLineChannels[c].VolumeBlocks != null)
                {
                    for (int b = 0; b < _micLineChannels[c].VolumeBlocks.Count; b++)
                    {
                        packets.AddRange(_micLineChannels[c].VolumeBlocks[b].GetBlockWritePackets(true));
                    }
                }
            }

            // Stereo channels are walked with the same nine-kind order, after all mic/line blocks.
            for (int c = 0; c < _stereoChannels.Count; c++)
            {
                if (_stereoChannels[c].CompressorBlocks != null)
                {
                    for (int b = 0; b < _stereoChannels[c].CompressorBlocks.Count; b++)
                    {
                        packets.AddRange(_stereoChannels[c].CompressorBlocks[b].GetBlockWritePackets(true));
                    }
                }
                if (_stereoChannels[c].CrossoverBlocks != null)
                {
                    for (int b = 0; b < _stereoChannels[c].CrossoverBlocks.Count; b++)
                    {
                        packets.AddRange(_stereoChannels[c].CrossoverBlocks[b].GetBlockWritePackets(true));
                    }
                }
                if (_stereoChannels[c].DelayBlocks != null)
                {
                    for (int b = 0; b < _stereoChannels[c].DelayBlocks.Count; b++)
                    {
                        packets.AddRange(_stereoChannels[c].DelayBlocks[b].GetBlockWritePackets(true));
                    }
                }
                if (_stereoChannels[c].FilterBlocks != null)
                {
                    for (int b = 0; b < _stereoChannels[c].FilterBlocks.Count; b++)
                    {
                        packets.AddRange(_stereoChannels[c].FilterBlocks[b].GetBlockWritePackets(true));
                    }
                }
                if (_stereoChannels[c].InvertBlocks != null)
                {
                    for (int b = 0; b < _stereoChannels[c].InvertBlocks.Count; b++)
                    {
                        packets.AddRange(_stereoChannels[c].InvertBlocks[b].GetBlockWritePackets(true));
                    }
                }
                if (_stereoChannels[c].PanBlocks != null)
                {
                    for (int b = 0; b < _stereoChannels[c].PanBlocks.Count; b++)
                    {
                        packets.AddRange(_stereoChannels[c].PanBlocks[b].GetBlockWritePackets(true));
                    }
                }
                if (_stereoChannels[c].StCompressorBlocks != null)
                {
                    for (int b = 0; b < _stereoChannels[c].StCompressorBlocks.Count; b++)
                    {
                        packets.AddRange(_stereoChannels[c].StCompressorBlocks[b].GetBlockWritePackets(true));
                    }
                }
                if (_stereoChannels[c].TrimBlocks != null)
                {
                    for (int b = 0; b < _stereoChannels[c].TrimBlocks.Count; b++)
                    {
                        packets.AddRange(_stereoChannels[c].TrimBlocks[b].GetBlockWritePackets(true));
                    }
                }
                if (_stereoChannels[c].VolumeBlocks != null)
                {
                    for (int b = 0; b < _stereoChannels[c].VolumeBlocks.Count; b++)
                    {
                        packets.AddRange(_stereoChannels[c].VolumeBlocks[b].GetBlockWritePackets(true));
                    }
                }
            }

            // Output channel blocks come last, again in the same kind order.
            for (int c = 0; c < _outputChannels.Count; c++)
            {
                if (_outputChannels[c].CompressorBlocks != null)
                {
                    for (int b = 0; b < _outputChannels[c].CompressorBlocks.Count; b++)
                    {
                        packets.AddRange(_outputChannels[c].CompressorBlocks[b].GetBlockWritePackets(true));
                    }
                }
                if (_outputChannels[c].CrossoverBlocks != null)
                {
                    for (int b = 0; b < _outputChannels[c].CrossoverBlocks.Count; b++)
                    {
                        packets.AddRange(_outputChannels[c].CrossoverBlocks[b].GetBlockWritePackets(true));
                    }
                }
                if (_outputChannels[c].DelayBlocks != null)
                {
                    for (int b = 0; b < _outputChannels[c].DelayBlocks.Count; b++)
                    {
                        packets.AddRange(_outputChannels[c].DelayBlocks[b].GetBlockWritePackets(true));
                    }
                }
                if (_outputChannels[c].FilterBlocks != null)
                {
                    for (int b = 0; b < _outputChannels[c].FilterBlocks.Count; b++)
                    {
                        packets.AddRange(_outputChannels[c].FilterBlocks[b].GetBlockWritePackets(true));
                    }
                }
                if (_outputChannels[c].InvertBlocks != null)
                {
                    for (int b = 0; b < _outputChannels[c].InvertBlocks.Count; b++)
                    {
                        packets.AddRange(_outputChannels[c].InvertBlocks[b].GetBlockWritePackets(true));
                    }
                }
                if (_outputChannels[c].PanBlocks != null)
                {
                    for (int b = 0; b < _outputChannels[c].PanBlocks.Count; b++)
                    {
                        packets.AddRange(_outputChannels[c].PanBlocks[b].GetBlockWritePackets(true));
                    }
                }
                if (_outputChannels[c].StCompressorBlocks != null)
                {
                    for (int b = 0; b < _outputChannels[c].StCompressorBlocks.Count; b++)
                    {
                        packets.AddRange(_outputChannels[c].StCompressorBlocks[b].GetBlockWritePackets(true));
                    }
                }
                if (_outputChannels[c].TrimBlocks != null)
                {
                    for (int b = 0; b < _outputChannels[c].TrimBlocks.Count; b++)
                    {
                        packets.AddRange(_outputChannels[c].TrimBlocks[b].GetBlockWritePackets(true));
                    }
                }
                if (_outputChannels[c].VolumeBlocks != null)
                {
                    for (int b = 0; b < _outputChannels[c].VolumeBlocks.Count; b++)
                    {
                        packets.AddRange(_outputChannels[c].VolumeBlocks[b].GetBlockWritePackets(true));
                    }
                }
            }
            // A new list is built on every call, so callers can reorder or trim it without
            // affecting the next call.
            return packets;
        }

        /// <summary>
        /// Builds the matching read requests: one packet per global parameter in the same order as
        /// the write list, then one packet per block, walking channels and block kinds in the same
        /// order as GetAllWritePackets.
        /// </summary>
        public List<BaseUsbPacket> GetAllReadPackets()
        {
            // Starting capacity only, as in the write builder.
            List<BaseUsbPacket> packets = new List<BaseUsbPacket>(512);
            packets.Add(_parameters.ActiveBgm.GetParamReadPacket());
            packets.Add(_parameters.AlertToneVolume.GetParamReadPacket());
            packets.Add(_parameters.BellTonePriority.GetParamReadPacket());
            packets.Add(_parameters.BellToneVolume.GetParamReadPacket());
            packets.Add(_parameters.Channel1Priority.GetParamReadPacket());
            packets.Add(_parameters.Channel2Priority.GetParamReadPacket());
            packets.Add(_parameters.Channel3Priority.GetParamReadPacket());
            packets.Add(_parameters.Channel4Priority.GetParamReadPacket());
            packets.Add(_parameters.Channel5Priority.GetParamReadPacket());
            packets.Add(_parameters.Channel6Priority.GetParamReadPacket());
            packets.Add(_parameters.Channel7Priority.GetParamReadPacket());
            packets.Add(_parameters.Channel8Priority.GetParamReadPacket());
            packets.Add(_parameters.ChimesTonePriority.GetParamReadPacket());
            packets.Add(_parameters.ChimesToneVolume.GetParamReadPacket());
            packets.Add(_parameters.EvacToneVolume.GetParamReadPacket());
            packets.Add(_parameters.FrontPanelEnable.GetParamReadPacket());
            packets.Add(_parameters.PriorityMonitorSigLevel.GetParamReadPacket());
            packets.Add(_parameters.VcaInputEnable.GetParamReadPacket());
            packets.Add(_parameters.VirtualFilterBass.GetParamReadPacket());
            packets.Add(_parameters.VirtualFilterBassFlags.GetParamReadPacket());
            packets.Add(_parameters.VirtualFilterTreble.GetParamReadPacket());
            packets.Add(_parameters.VirtualFilterTrebleFlags.GetParamReadPacket());
            packets.Add(_parameters.VirtualVolumeBgm.GetParamReadPacket());
            packets.Add(_parameters.VirtualVolumeBgmFlags.GetParamReadPacket());
            packets.Add(_parameters.VirtualVolumeChan1.GetParamReadPacket());
            packets.Add(_parameters.VirtualVolumeChan1Flags.GetParamReadPacket());
            packets.Add(_parameters.VirtualVolumeChan2.GetParamReadPacket());
            packets.Add(_parameters.VirtualVolumeChan2Flags.GetParamReadPacket());
            packets.Add(_parameters.VirtualVolumeChan3.GetParamReadPacket());
            packets.Add(_parameters.VirtualVolumeChan3Flags.GetParamReadPacket());
            packets.Add(_parameters.VirtualVolumeChan4.GetParamReadPacket());
            packets.Add(_parameters.VirtualVolumeChan4Flags.GetParamReadPacket());
            packets.Add(_parameters.VirtualVolumeChan5.GetParamReadPacket());
            packets.Add(_parameters.VirtualVolumeChan5Flags.GetParamReadPacket());
            packets.Add(_parameters.VirtualVolumeChan6.GetParamReadPacket());
            packets.Add(_parameters.VirtualVolumeChan6Flags.GetParamReadPacket());
            packets.Add(_parameters.VirtualVolumeChan7.GetParamReadPacket());
            packets.Add(_parameters.VirtualVolumeChan7Flags.GetParamReadPacket());
            packets.Add(_parameters.VirtualVolumeChan8.GetParamReadPacket());
            packets.Add(_parameters.VirtualVolumeChan8Flags.GetParamReadPacket());
            packets.Add(_parameters.VirtualVolumeMaster.GetParamReadPacket());
            packets.Add(_parameters.VirtualVolumeMasterFlags.GetParamReadPacket());
            packets.Add(_parameters.VoxMonitorChannels.GetParamReadPacket());
            packets.Add(_parameters.VoxMonitorSigLevel.GetParamReadPacket());
            packets.Add(_parameters.ZoneName.GetParamReadPacket());

            // The null checks and loop bounds mirror the write builder, so a block kind skipped
            // there is skipped here too.
            for (int c = 0; c < _micLineChannels.Count; c++)
            {
                if (_micLineChannels[c].CompressorBlocks != null)
                {
                    for (int b = 0; b < _micLineChannels[c].CompressorBlocks.Count; b++)
                    {
                        // One read packet per block, unlike the AddRange used for writes. With
                        // eight mic/line channels each holding four filter blocks, for example,
                        // this walk adds 32 filter read packets for that channel group.
                        packets.Add(_micLineChannels[c].CompressorBlocks[b].GetBlockReadPacket());
                    }
                }
                if (_micLineChannels[c].CrossoverBlocks != null)
                {
                    for (int b = 0; b < _micLineChannels[c].CrossoverBlocks.Count; b++)
                    {
                        packets.Add(_micLineChannels[c].CrossoverBlocks[b].GetBlockReadPacket());
                    }
                }
                if (_micLineChannels[c].DelayBlocks != null)
                {
                    for (int b = 0; b < _micLineChannels[c].DelayBlocks.Count; b++)
                    {
                        packets.Add(_micLineChannels[c].DelayBlocks[b].GetBlockReadPacket());
                    }
                }
                if (_micLineChannels[c].FilterBlocks != null)
                {
                    for (int b = 0; b < _micLineChannels[c].FilterBlocks.Count; b++)
                    {
                        packets.Add(_micLineChannels[c].FilterBlocks[b].GetBlockReadPacket());
                    }
                }
                if (_micLineChannels[c].InvertBlocks != null)
                {
                    for (int b = 0; b < _micLineChannels[c].InvertBlocks.Count; b++)
                    {
                        packets.Add(_micLineChannels[c].InvertBlocks[b].GetBlockReadPacket());
                    }
                }
                if (_micLineChannels[c].PanBlocks != null)
                {
                    for (int b = 0; b < _micLineChannels[c].PanBlocks.Count; b++)
                    {
                        packets.Add(_micLineChannels[c].PanBlocks[b].GetBlockReadPacket());
                    }
                }
                if (_micLineChannels[c].StCompressorBlocks != null)
                {
                    for (int b = 0; b < _micLineChannels[c].StCompressorBlocks.Count; b++)
                    {
                        packets.Add(_micLineChannels[c].StCompressorBlocks[b].GetBlockReadPacket());
                    }
                }
                if (_micLineChannels[c].TrimBlocks != null)
                {
                    for (int b = 0; b < _micLineChannels[c].TrimBlocks.Count; b++)
                    {
                        packets.Add(_micLineChannels[c].TrimBlocks[b].GetBlockReadPacket());
                    }
                }
                if (_micLineChannels[c].VolumeBlocks != null)
                {
                    for (int b = 0; b < _micLineChannels[c].VolumeBlocks.Count; b++)
                    {
                        packets.Add(_micLineChannels[c].VolumeBlocks[b].GetBlockReadPacket());
                    }
                }
            }

            // Stereo channels follow all mic/line blocks, as in the write list.
            for (int c = 0; c < _stereoChannels.Count; c++)
            {
                if (_stereoChannels[c].CompressorBlocks != null)
                {
                    for (int b = 0; b < _stereoChannels[c].CompressorBlocks.Count; b++)
                    {
                        packets.Add(_stereoChannels[c].CompressorBlocks[b].GetBlockReadPacket());
                    }
                }
                if (_stereoChannels[c].CrossoverBlocks != null)
                {
                    for (int b = 0; b < _stereoChannels[c].CrossoverBlocks.Count; b++)
                    {
                        packets.Add(_stereoChannels[c].CrossoverBlocks[b].GetBlockReadPacket());
                    }
                }
                if (_stereoChannels[c].DelayBlocks != null)
                {
                    for (int b = 0; b < _stereoChannels[c].DelayBlocks.Count; b++)
                    {
                        packets.Add(_stereoChannels[c].DelayBlocks[b].GetBlockReadPacket());
                    }
                }
                if (_stereoChannels[c].FilterBlocks != null)
                {
                    for (int b = 0; b < _stereoChannels[c].FilterBlocks.Count; b++)
                    {
                        packets.Add(_stereoChannels[c].FilterBlocks[b].GetBlockReadPacket());
                    }
                }
                if (_stereoChannels[c].InvertBlocks != null)
                {
                    for (int b = 0; b < _stereoChannels[c].InvertBlocks.Count; b++)
                    {
                        packets.Add(_stereoChannels[c].InvertBlocks[b].GetBlockReadPacket());
                    }
                }
                if (_stereoChannels[c].PanBlocks != null)
                {
                    for (int b = 0; b < _stereoChannels[c].PanBlocks.Count; b++)
                    {
                        packets.Add(_stereoChannels[c].PanBlocks[b].GetBlockReadPacket());
                    }
                }
                if (_stereoChannels[c].StCompressorBlocks != null)
                {
                    for (int b = 0; b < _stereoChannels[c].StCompressorBlocks.Count; b++)
                    {
                        packets.Add(_stereoChannels[c].StCompressorBlocks[b].GetBlockReadPacket());
                    }
                }
                if (_stereoChannels[c].TrimBlocks != null)
                {
                    for (int b = 0; b < _stereoChannels[c].TrimBlocks.Count; b++)
                    {
                        packets.Add(_stereoChannels[c].TrimBlocks[b].GetBlockReadPacket());
                    }
                }
                if (_stereoChannels[c].VolumeBlocks != null)
                {
                    for (int b = 0; b < _stereoChannels[c].VolumeBlocks.Count; b++)
                    {
                        packets.Add(_stereoChannels[c].VolumeBlocks[b].GetBlockReadPacket());
                    }
                }
            }

            // Output channels last, matching the write order.
            for (int c = 0; c < _outputChannels.Count; c++)
            {
                if (_outputChannels[c].CompressorBlocks != null)
                {
                    for (int b = 0; b < _outputChannels[c].CompressorBlocks.Count; b++)
                    {
                        packets.Add(_outputChannels[c].CompressorBlocks[b].GetBlockReadPacket());
                    }
                }
                if (_outputChannels[c].CrossoverBlocks != null)
                {
                    for (int b = 0; b < _outputChannels[c].CrossoverBlocks.Count; b++)
                    {
                        packets.Add(_outputChannels[c].CrossoverBlocks[b].GetBlockReadPacket());
                    }
                }
                if (_outputChannels[c].DelayBlocks != null)
                {
                    for (int b = 0; b < _outputChannels[c].DelayBlocks.Count; b++)
                    {
                        packets.Add(_outputChannels[c].DelayBlocks[b].GetBlockReadPacket());
                    }
                }
                if (_outputChannels[c].FilterBlocks != null)
                {
                    for (int b = 0; b < _outputChannels[c].FilterBlocks.Count; b++)
                    {
                        packets.Add(_outputChannels[c].FilterBlocks[b].GetBlockReadPacket());
                    }
                }
                if (_outputChannels[c].InvertBlocks != null)
                {
                    for (int b = 0; b < _outputChannels[c].InvertBlocks.Count; b++)
                    {
                        packets.Add(_outputChannels[c].InvertBlocks[b].GetBlockReadPacket());
                    }
                }
                if (_outputChannels[c].PanBlocks != null)
                {
                    for (int b = 0; b < _outputChannels[c].PanBlocks.Count; b++)
                    {
                        packets.Add(_outputChannels[c].PanBlocks[b].GetBlockReadPacket());
                    }
                }
                if (_outputChannels[c].StCompressorBlocks != null)
                {
                    for (int b = 0; b < _outputChannels[c].StCompressorBlocks.Count; b++)
                    {
                        packets.Add(_outputChannels[c].StCompressorBlocks[b].GetBlockReadPacket());
                    }
                }
                if (_outputChannels[c].TrimBlocks != null)
                {
                    for (int b = 0; b < _outputChannels[c].TrimBlocks.Count; b++)
                    {
                        packets.Add(_outputChannels[c].TrimBlocks[b].GetBlockReadPacket());
                    }
                }
                if (_outputChannels[c].VolumeBlocks != null)
                {
                    for (int b = 0; b < _outputChannels[c].VolumeBlocks.Count; b++)
                    {
                        packets.Add(_outputChannels[c].VolumeBlocks[b].GetBlockReadPacket());
                    }
                }
            }

            // The caller gets a fresh list whose length is 45 plus the number of blocks in every
            // non-null block list across all channels.
            return packets;
        }

        /// <summary>
        /// Installs one parameter object in place of the current one, choosing the slot from the
        /// index the object reports. Every one of the 45 parameters the packet builders emit has a
        /// case here.
        /// </summary>
        public void SetParameter(BaseParameter bp)
        {
            // The raw index is cast to the AppParams enum; a number with no matching case reaches
            // the default branch.
            switch ((BaseParameter.AppParams)bp.GetParameterIndex())
            {
                case BaseParameter.AppParams.PARAM_ACTIVE_BGM:
                    // The incoming object itself is stored, so later changes to it by the caller
                    // show up in the document. A mismatch between the reported index and the
                    // object's class throws InvalidCastException rather than the message below.
                    _parameters.ActiveBgm = (ParamActiveBgm)bp;
                    break;
                case BaseParameter.AppParams.PARAM_FRONT_PANEL_ENABLE:
                    _parameters.FrontPanelEnable = (ParamFrontPanelEnable)bp;
                    break;
                case BaseParameter.AppParams.PARAM_VCA_INPUT_ENABLE:
                    _parameters.VcaInputEnable = (ParamVcaInputEnable)bp;
                    break;
                case BaseParameter.AppParams.PARAM_VOX_MONITOR_SIGLEVEL:
                    _parameters.VoxMonitorSigLevel = (ParamVoxMonitorSigLevel)bp;
                    break;
                case BaseParameter.AppParams.PARAM_VOX_MONITOR_CHANNELS:
                    _parameters.VoxMonitorChannels = (ParamVoxMonitorChannels)bp;
                    break;
                case BaseParameter.AppParams.PARAM_CHANNEL1_PRIORITY:
                    // All eight channel priorities and the bell and chimes priorities share the
                    // ParamChannelPriority type, so only the enum value decides which slot is
                    // filled.
                    _parameters.Channel1Priority = (ParamChannelPriority)bp;
                    break;
                case BaseParameter.AppParams.PARAM_CHANNEL2_PRIORITY:
                    _parameters.Channel2Priority = (ParamChannelPriority)bp;
                    break;
                case BaseParameter.AppParams.PARAM_CHANNEL3_PRIORITY:
                    _parameters.Channel3Priority = (ParamChannelPriority)bp;
                    break;
                case BaseParameter.AppParams.PARAM_CHANNEL4_PRIORITY:
                    _parameters.Channel4Priority = (ParamChannelPriority)bp;
                    break;
                case BaseParameter.AppParams.PARAM_CHANNEL5_PRIORITY:
                    _parameters.Channel5Priority = (ParamChannelPriority)bp;
                    break;
                case BaseParameter.AppParams.PARAM_CHANNEL6_PRIORITY:
                    _parameters.Channel6Priority = (ParamChannelPriority)bp;
                    break;
                case BaseParameter.AppParams.PARAM_CHANNEL7_PRIORITY:
                    _parameters.Channel7Priority = (ParamChannelPriority)bp;
                    break;
                case BaseParameter.AppParams.PARAM_CHANNEL8_PRIORITY:
                    _parameters.Channel8Priority = (ParamChannelPriority)bp;
                    break;
                case BaseParameter.AppParams.PARAM_BELL_TONE_PRIORITY:
                    _parameters.BellTonePriority = (ParamChannelPriority)bp;
                    break;
                case BaseParameter.AppParams.PARAM_CHIMES_TONE_PRIORITY:
                    _parameters.ChimesTonePriority = (ParamChannelPriority)bp;
                    break;
                case BaseParameter.AppParams.PARAM_PRIORITY_MONITOR_SIGLEVEL:
                    _parameters.PriorityMonitorSigLevel = (ParamPriorityMonitorSigLevel)bp;
                    break;
                case BaseParameter.AppParams.PARAM_ZONE_NAME:
                    _parameters.ZoneName = (ParamZoneName)bp;
                    break;
                // The four tone volumes share ParamToneVolume; as with priorities, only the index
                // chooses among bell, chimes, alert and evac.
                case BaseParameter.AppParams.PARAM_BELL_TONE_VOLUME:
                    _parameters.BellToneVolume = (ParamToneVolume)bp;
                    break;
                case BaseParameter.AppParams.PARAM_CHIMES_TONE_VOLUME:
                    _parameters.ChimesToneVolume = (ParamToneVolume)bp;
                    break;
                case BaseParameter.AppParams.PARAM_ALERT_TONE_VOLUME:
                    _parameters.AlertToneVolume = (ParamToneVolume)bp;
                    break;
                case BaseParameter.AppParams.PARAM_EVAC_TONE_VOLUME:
                    _parameters.EvacToneVolume = (ParamToneVolume)bp;
                    break;
                // Value entries: the eight channel volumes, BGM and master share
                // ParamVirtualVolumeValue, while bass and treble use ParamVirtualFilterValue.
                case BaseParameter.AppParams.PARAM_VIRTUAL_C1_VALUE:
                    _parameters.VirtualVolumeChan1 = (ParamVirtualVolumeValue)bp;
                    break;
                case BaseParameter.AppParams.PARAM_VIRTUAL_C2_VALUE:
                    _parameters.VirtualVolumeChan2 = (ParamVirtualVolumeValue)bp;
                    break;
                case BaseParameter.AppParams.PARAM_VIRTUAL_C3_VALUE:
                    _parameters.VirtualVolumeChan3 = (ParamVirtualVolumeValue)bp;
                    break;
                case BaseParameter.AppParams.PARAM_VIRTUAL_C4_VALUE:
                    _parameters.VirtualVolumeChan4 = (ParamVirtualVolumeValue)bp;
                    break;
                case BaseParameter.AppParams.PARAM_VIRTUAL_C5_VALUE:
                    _parameters.VirtualVolumeChan5 = (ParamVirtualVolumeValue)bp;
                    break;
                case BaseParameter.AppParams.PARAM_VIRTUAL_C6_VALUE:
                    _parameters.VirtualVolumeChan6 = (ParamVirtualVolumeValue)bp;
                    break;
                case BaseParameter.AppParams.PARAM_VIRTUAL_C7_VALUE:
                    _parameters.VirtualVolumeChan7 = (ParamVirtualVolumeValue)bp;
                    break;
                case BaseParameter.AppParams.PARAM_VIRTUAL_C8_VALUE:
                    _parameters.VirtualVolumeChan8 = (ParamVirtualVolumeValue)bp;
                    break;
                case BaseParameter.AppParams.PARAM_VIRTUAL_BGM_VALUE:
                    _parameters.VirtualVolumeBgm = (ParamVirtualVolumeValue)bp;
                    break;
                case BaseParameter.AppParams.PARAM_VIRTUAL_BASS_VALUE:
                    _parameters.VirtualFilterBass = (ParamVirtualFilterValue)bp;
                    break;
                case BaseParameter.AppParams.PARAM_VIRTUAL_TREBLE_VALUE:
                    _parameters.VirtualFilterTreble = (ParamVirtualFilterValue)bp;
                    break;
                case BaseParameter.AppParams.PARAM_VIRTUAL_MASTER_VALUE:
                    _parameters.VirtualVolumeMaster = (ParamVirtualVolumeValue)bp;
                    break;
                // Flag entries pair with the value entries above, using ParamVirtualVolumeFlags
                // for volumes and ParamVirtualFilterFlags for bass and treble.
                case BaseParameter.AppParams.PARAM_VIRTUAL_C1_FLAGS:
                    _parameters.VirtualVolumeChan1Flags = (ParamVirtualVolumeFlags)bp;
                    break;
                case BaseParameter.AppParams.PARAM_VIRTUAL_C2_FLAGS:
                    _parameters.VirtualVolumeChan2Flags = (ParamVirtualVolumeFlags)bp;
                    break;
                case BaseParameter.AppParams.PARAM_VIRTUAL_C3_FLAGS:
                    _parameters.VirtualVolumeChan3Flags = (ParamVirtualVolumeFlags)bp;
                    break;
                case BaseParameter.AppParams.PARAM_VIRTUAL_C4_FLAGS:
                    _parameters.VirtualVolumeChan4Flags = (ParamVirtualVolumeFlags)bp;
                    break;
                case BaseParameter.AppParams.PARAM_VIRTUAL_C5_FLAGS:
                    _parameters.VirtualVolumeChan5Flags = (ParamVirtualVolumeFlags)bp;
                    break;
                case BaseParameter.AppParams.PARAM_VIRTUAL_C6_FLAGS:
                    _parameters.VirtualVolumeChan6Flags = (ParamVirtualVolumeFlags)bp;
                    break;
                case BaseParameter.AppParams.PARAM_VIRTUAL_C7_FLAGS:
                    _parameters.VirtualVolumeChan7Flags = (ParamVirtualVolumeFlags)bp;
                    break;
                case BaseParameter.AppParams.PARAM_VIRTUAL_C8_FLAGS:
                    _parameters.VirtualVolumeChan8Flags = (ParamVirtualVolumeFlags)bp;
                    break;
                case BaseParameter.AppParams.PARAM_VIRTUAL_BGM_FLAGS:
                    _parameters.VirtualVolumeBgmFlags = (ParamVirtualVolumeFlags)bp;
                    break;
                case BaseParameter.AppParams.PARAM_VIRTUAL_BASS_FLAGS:
                    _parameters.VirtualFilterBassFlags = (ParamVirtualFilterFlags)bp;
                    break;
                case BaseParameter.AppParams.PARAM_VIRTUAL_TREBLE_FLAGS:
                    _parameters.VirtualFilterTrebleFlags = (ParamVirtualFilterFlags)bp;
                    break;
                case BaseParameter.AppParams.PARAM_VIRTUAL_MASTER_FLAGS:
                    _parameters.VirtualVolumeMasterFlags = (ParamVirtualVolumeFlags)bp;
                    break;
                // An index outside the handled set throws a plain Exception and leaves every
                // parameter unchanged.
                default:
                    throw new System.Exception("Unexpected parameter ID in SetParameter.");
            }
        }

        /// <summary>
        /// Replaces one existing DSP block, chosen by the channel type, channel number and block
        /// index the block carries. A block can only overwrite a slot that already exists.
        /// </summary>
        public void SetDspBlock(BasicBlock dsp)
        {
            // The channel type picks which of the three channel lists to search.
            switch (dsp.ChannelType)
            {
                case ChannelTypes.MicLineInput:
                    // ToArray copies only the references; the channel objects are the ones the
                    // document holds, so replacing a block through the array changes the document.
                    // The typed array is accepted as BasicChannelAM[] through array covariance.
                    SetDspBlockInChannel(_micLineChannels.ToArray(), dsp);
                    break;
                case ChannelTypes.StereoInput:
                    SetDspBlockInChannel(_stereoChannels.ToArray(), dsp);
                    break;
                case ChannelTypes.Output:
                    SetDspBlockInChannel(_outputChannels.ToArray(), dsp);
                    break;
                // A channel type other than the three handled ones throws before anything changes.
                default:
                    throw new System.Exception("Unexpected channel type in SetDspBlock.");
            }
        }

        /// <summary>
        /// Converts the block's 1-based channel and block numbers to 0-based positions and assigns
        /// the block into the list of its kind. Any failure along the way is reported as one
        /// generic exception.
        /// </summary>
        private void SetDspBlockInChannel(BasicChannelAM[] chanList, BasicBlock dsp)
        {
            // For a block with ChannelIndex 3 and DspBlockIndex 2 this gives chan 2 and index 1,
            // the third channel and its second block of that kind. A number of 0 or less turns
            // negative and fails inside the try.
            int chan = dsp.ChannelIndex - 1;
            int index = dsp.DspBlockIndex - 1;
            // The try covers an out-of-range channel or block number, a null block list, a failed
            // cast to the block class and an unknown block type; each ends in the catch below.
            try
            {
                // The block type decides which of the nine block lists receives the block, and it
                // must agree with the block's actual class or the cast fails.
                switch (dsp.DspBlockType)
                {
                    case DspBlockTypes.Compressor:
                        // Assignment through the indexer only overwrites an existing entry, so the
                        // list must already hold at least index + 1 blocks of that kind.
                        chanList[chan].CompressorBlocks[index] = (CompressorBlock)dsp;
                        break;
                    case DspBlockTypes.StCompressor:
                        chanList[chan].StCompressorBlocks[index] = (StCompressorBlock)dsp;
                        break;
                    case DspBlockTypes.Filter:
                        chanList[chan].FilterBlocks[index] = (FilterBlock)dsp;
                        break;
                    case DspBlockTypes.Crossover:
                        chanList[chan].CrossoverBlocks[index] = (CrossoverBlock)dsp;
                        break;
                    case DspBlockTypes.Delay:
                        chanList[chan].DelayBlocks[index] = (DelayBlock)dsp;
                        break;
                    case DspBlockTypes.Inverter:
                        chanList[chan].InvertBlocks[index] = (InvertBlock)dsp;
                        break;
                    case DspBlockTypes.Volume:
                        chanList[chan].VolumeBlocks[index] = (VolumeBlock)dsp;
                        break;
                    case DspBlockTypes.Trim:
                        chanList[chan].TrimBlocks[index] = (TrimBlock)dsp;
                        break;
                    case DspBlockTypes.PanVolume:
                        chanList[chan].PanBlocks[index] = (PanBlock)dsp;
                        break;
                    // An unknown block type throws here only to reach the catch and its common
                    // message.
                    default:
                        throw new System.Exception();
                }
            }
            catch
            {
                // The original exception is not attached as an inner exception, so callers see
                // only this message whatever went wrong. A failure leaves the document unchanged,
                // because the assignment is the last step in each case.
                throw new System.Exception("Unexpected channel/block combination in SetDspBlock.");
            }
        }

        /// <summary>
        /// Seeds default filter frequencies and bypass flags into freshly built channels. It
        /// indexes fixed positions, so BuildDefaultBlockList must give each mic/line channel at
        /// least four filter blocks, each stereo channel at least two, and each output at least
        /// seven filter blocks and two crossover blocks, or the indexing throws and OnNewDocument
        /// does not return true.
        /// </summary>
        private void SetInitialConfigValues()
        {
            // Every mic/line channel gets the same four frequencies, 200, 800, 1600 and 6400;
            // filter blocks past the fourth keep the values BuildDefaultBlockList gave them.
            foreach (MicLineChannelAM chan in _micLineChannels)
            {
                chan.FilterBlocks[0].Frequency = 200.0;
                chan.FilterBlocks[1].Frequency = 800.0;
                chan.FilterBlocks[2].Frequency = 1600.0;
                chan.FilterBlocks[3].Frequency = 6400.0;
            }

            // Stereo channels get only two points, 200 and 6400, the lowest and highest of the
            // mic/line set.
            foreach (StereoInputChannelAM chan in _stereoChannels)
            {
                chan.FilterBlocks[0].Frequency = 200.0;
                chan.FilterBlocks[1].Frequency = 6400.0;
            }

            // Outputs get the densest set of frequencies plus bypass settings for the crossovers
            // and one filter.
            foreach (OutputChannelAM chan in _outputChannels)
            {
                // Six frequencies, each double the one before: 200, 400, 800, 1600, 3200, 6400.
                chan.FilterBlocks[0].Frequency = 200.0;
                chan.FilterBlocks[1].Frequency = 400.0;
                chan.FilterBlocks[2].Frequency = 800.0;
                chan.FilterBlocks[3].Frequency = 1600.0;
                chan.FilterBlocks[4].Frequency = 3200.0;
                chan.FilterBlocks[5].Frequency = 6400.0;
                // Both crossover blocks start at the same frequency, 200.
                chan.CrossoverBlocks[0].Frequency = 200.0;
                chan.CrossoverBlocks[1].Frequency = 200.0;
                // Both crossover blocks start bypassed; the frequencies set just above stay stored
                // in the block objects.
                chan.CrossoverBlocks[0].Bypass = true;
                chan.CrossoverBlocks[1].Bypass = true;
                // The seventh filter block is bypassed and gets no frequency here, so it keeps
                // whatever BuildDefaultBlockList gave it.
                chan.FilterBlocks[6].Bypass = true;
            }
        }
    }
}
