/*
 * Exercises the protocol library mostly without a window: a document's save and open round trip
 * through the document manager, the full set of read and write packets a new document makes, PAR
 * and DBR replies landing back in a document, the parsing of monitor and sync replies, the filter
 * calculators and value converters, and the compiling of firmware images into NFD and NFM packets.
 * The helpers build device reply frames with UsbDataStream, key DSP blocks by channel and block
 * position so that blocks and packets can be matched as sorted lists, and compare documents
 * through their XML serialisation. Only the document-manager test sets up WinformsApplication, and
 * it puts the application name back afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using Alletor.Framework;
using Alletor.Framework.Config;
using Alletor.Framework.Controls;
using Alletor.Framework.Dialogs;
using Alletor.Framework.FrameWindow;
using AM.Protocol.Dsp;
using AM.Protocol.Dsp.Calculators;
using AM.Protocol.Parameters;
using AM.Protocol.Processors.Adav;
using AM.Protocol.Usb;
using Xunit;
using AMDocument = AM.Protocol.Config.AM;
using Fw = AM.Protocol.Firmware;

namespace AM.Tests
{
    /// <summary>
    /// The protocol library (AM.Protocol) as the program uses it: the configuration document,
    /// the packets to and from the device, the filter calculators and the firmware images.
    /// </summary>
    public class ProtocolTests
    {
        #region Helpers

        /// <summary>
        /// OnNewDocument fills in the defaults; going through here makes a failed initialisation
        /// show as an assertion in whichever test needs a default document.
        /// </summary>
        private static AMDocument NewDocument()
        {
            AMDocument doc = new AMDocument();
            Assert.True(doc.OnNewDocument());
            return doc;
        }

        /// <summary>A reply frame as the device sends it: {CMD txid payload checksum}.</summary>
        private static byte[] Reply(string command, params byte[] payload)
        {
            // The transaction id is 1 for every reply, and the payload bytes go in as given, so a
            // caller lays them out in the order the device sends them.
            UsbDataStream ds = new UsbDataStream();
            ds.StartPacket();
            ds.AddCommandString(command);
            ds.AddTransactionId(1);
            ds.AddData(payload);
            ds.EndPacket();
            return ds.ToByteStream();
        }

        private static IEnumerable<BasicBlock> Blocks(AMDocument doc)
        {
            // Lists a channel does not use yield nothing: no channel holds a pan block, which the
            // DBR test relies on.
            IEnumerable<BasicChannelAM> channels = doc.MicLineChannels.Cast<BasicChannelAM>().Concat(doc.StereoChannels).Concat(doc.OutputChannels);
            foreach (BasicChannelAM c in channels)
                foreach (IEnumerable<BasicBlock> list in new IEnumerable<BasicBlock>[] { c.CompressorBlocks, c.StCompressorBlocks, c.FilterBlocks, c.CrossoverBlocks, c.DelayBlocks, c.VolumeBlocks, c.PanBlocks, c.TrimBlocks, c.InvertBlocks })
                    foreach (BasicBlock b in list)
                        yield return b;
        }

        /// <summary>
        /// One key per block position, such as "MicLineInput 8 Inverter 1"; the overloads give
        /// blocks, DBW and DBR packets the same key, so sorted lists of them can be compared
        /// directly.
        /// </summary>
        private static string Key(ChannelTypes c, int ci, DspBlockTypes b, int bi) { return string.Format("{0} {1} {2} {3}", c, ci, b, bi); }
        private static string Key(BasicBlock b) { return Key(b.ChannelType, b.ChannelIndex, b.DspBlockType, b.DspBlockIndex); }
        private static string Key(UsbPacketDbw p) { return Key(p.ChannelType, p.ChannelIndex, p.DspBlockType, p.DspBlockIndex); }
        private static string Key(UsbPacketDbr p) { return Key(p.ChannelType, p.ChannelIndex, p.DspBlockType, p.DspBlockIndex); }

        /// <summary>What the block sends to the device, as text.</summary>
        private static string Wire(BasicBlock b)
        {
            // Two blocks compare equal only if every packet they write is byte for byte the same.
            return string.Join("", b.GetBlockWritePackets(false).Select(p => Encoding.ASCII.GetString(p.ByteStream)));
        }

        private static string Xml(object o)
        {
            // The whole document as one XML string, so any field lost in a round trip shows as a
            // difference.
            StringWriter w = new StringWriter();
            new XmlSerializer(o.GetType()).Serialize(w, o);
            return w.ToString();
        }

        private static double[] Response(FilterBlock f, bool preventNyquistWarp, params double[] freqs)
        {
            double[] db = new double[freqs.Length];
            // Fills db with the magnitude in dB at each frequency at a 48000 Hz rate;
            // preventNyquistWarp goes to both Process and MagnitudeResponse so the coefficients
            // and their evaluation agree.
            SecondOrderFilterCalculator.MagnitudeResponse(freqs, db, SecondOrderFilterCalculator.Process(f, 48000.0, preventNyquistWarp), 48000.0, preventNyquistWarp);
            return db;
        }

        private static double[] Response(CrossoverBlock c, params double[] freqs)
        {
            double[] db = new double[freqs.Length];
            // Crossovers are always evaluated here with the flag false.
            CrossoverFilterCalculator.MagnitudeResponse(freqs, db, CrossoverFilterCalculator.Process(c, 48000.0, false), 48000.0, false);
            return db;
        }

        private static byte Crc1(IEnumerable<byte> data)
        {
            // Start, one update over all the bytes, then end: the complete CRC-8 of the first
            // kind, used to check packet data and the check value below.
            return Fw.Crc8.EndCrc8Type1(Fw.Crc8.UpdateCrc8Type1(Fw.Crc8.StartCrc8Type1(), data.ToArray()));
        }

        private static byte Crc2(IEnumerable<byte> data)
        {
            return Fw.Crc8.EndCrc8Type2(Fw.Crc8.UpdateCrc8Type2(Fw.Crc8.StartCrc8Type2(), data.ToArray()));
        }

        #endregion

        /// <summary>A frame window holding a plain config control, enough for the document manager.</summary>
        private class DocumentFrame : BaseFrameWindow
        {
            public DocumentFrame()
            {
                // One BaseConfigControl in the content panel and no remembered window position is
                // all the document manager needs from a frame.
                rememberPosition = false;
                panelContent.Controls.Add(new BaseConfigControl());
            }
        }

        [Fact]
        public void Document_NewSaveOpen_ThroughTheDocumentManager_KeepsParametersAndBlocks()
        {
            // The application name is global, so it is saved here and restored in finally for the
            // tests that run after this one.
            string previousName = WinformsApplication.ApplicationName;
            string path = Path.GetTempFileName();
            DocumentFrame frame = new DocumentFrame();
            SingleDocumentManager manager = new SingleDocumentManager(frame, typeof(AMDocument), ".amc", "AM");
            try
            {
                WinformsApplication.ApplicationName = "AM.Tests.Protocol";
                WinformsApplication.InitApplication(frame, new object(), manager, new SystemMessageBox());

                // File > New gave an untitled default document
                AMDocument doc = Assert.IsType<AMDocument>(manager.ConfigDocument);
                // The manager's document must match a freshly initialised one field for field.
                Assert.Equal(Xml(NewDocument()), Xml(doc));
                // The edits span parameters and blocks of every channel type, so the saved file
                // has to carry both halves of the document.
                doc.Parameters.ZoneName.ZoneName = "Lobby";
                doc.Parameters.VirtualVolumeChan3.VVValue = 150;
                doc.MicLineChannels[7].FilterBlocks[3].Gain = -4.5;
                doc.StereoChannels[3].TrimBlocks[1].LevelTrim = -12.0;
                doc.OutputChannels[2].DelayBlocks[0].Temperature = -5.0;
                doc.OutputChannels[2].CrossoverBlocks[1].EqType = CrossoverBlock.CrossoverFilterType.LinkwitzRiley4;
                Assert.True(doc.OnSaveDocument(path));
                // The XML after saving is what the reopened file must reproduce.
                string saved = Xml(doc);

                // File > Open loads the file into the open document
                doc.OutputChannels[0].FilterBlocks[0].Gain = 9.0;
                // Open reloads into the same document object rather than a new one, and it undoes
                // the gain of 9.0 set after saving: that filter reads 0.0 again.
                Assert.Same(doc, manager.OpenConfigDocument(path));
                Assert.Equal(saved, Xml(doc));
                Assert.Equal("Lobby", doc.Parameters.ZoneName.ZoneName);
                Assert.Equal(-4.5, doc.MicLineChannels[7].FilterBlocks[3].Gain);
                Assert.Equal(-5.0, doc.OutputChannels[2].DelayBlocks[0].Temperature);
                Assert.Equal(0.0, doc.OutputChannels[0].FilterBlocks[0].Gain);
                Assert.Equal(CrossoverBlock.CrossoverFilterType.LinkwitzRiley4, doc.OutputChannels[2].CrossoverBlocks[1].EqType);

                // File > Save writes the opened file again
                doc.OutputChannels[1].VolumeBlocks[0].Muted = true;
                // OnFileSave writes back to the path the document was opened from without asking;
                // a fresh AMDocument reading that path sees the muted volume block.
                Assert.True(manager.OnFileSave());
                AMDocument reopened = new AMDocument();
                Assert.True(reopened.OnOpenDocument(path));
                Assert.Equal(Xml(doc), Xml(reopened));
                Assert.True(reopened.OutputChannels[1].VolumeBlocks[0].Muted);
            }
            finally
            {
                frame.Dispose();
                WinformsApplication.ApplicationName = previousName;
                File.Delete(path);
            }
        }

        [Fact]
        public void NewDocument_ReadAndWritePackets_CoverEveryParameterAndBlock()
        {
            AMDocument doc = NewDocument();
            // Sorted keys of every block the document holds, the reference the packet lists are
            // matched against.
            List<string> blocks = Blocks(doc).Select(Key).OrderBy(k => k).ToList();

            // 8 mic/line (4 filters, compressor, trim, inverter), 4 stereo (4 filters, stereo compressor, 2 trims),
            // 3 outputs (7 filters, 2 crossovers, compressor, delay, volume, inverter)
            Assert.Equal(8 * 7 + 4 * 7 + 3 * 13, blocks.Distinct().Count());
            // Indexes start at 1: the last mic/line channel is 8 and the last output filter is 7.
            Assert.Contains("MicLineInput 8 Inverter 1", blocks);
            Assert.Contains("Output 3 Filter 7", blocks);

            List<BaseUsbPacket> write = doc.GetAllWritePackets();
            // Each parameter id 1 to 45 is written once; every other write packet is a DBW, so the
            // total is 45 plus the DBWs.
            Assert.Equal(Enumerable.Range(1, 45), write.OfType<UsbPacketPaw>().Select(p => (int)p.ParamId).OrderBy(i => i));
            List<UsbPacketDbw> dbw = write.OfType<UsbPacketDbw>().ToList();
            Assert.Equal(write.Count, 45 + dbw.Count);
            // A block may span several DBW packets; counting only the single-segment or
            // first-segment packets must give exactly one key per block.
            Assert.Equal(blocks, dbw.Where(p => p.MultiSegmentValue == UsbPacketDbw.DBW_SINGLE_SEGMENT || p.MultiSegmentValue == UsbPacketDbw.DBW_MULTI_SEGMENT_START).Select(Key).OrderBy(k => k));
            // An empty frame is 11 bytes (8 before the data, 3 after), so each packet must carry
            // at least that and stay within the USB packet limit.
            Assert.All(write, p => Assert.InRange(p.ByteStream.Length, 11, (int)UsbDataStream.USB_MAX_PACKET_LENGTH));
            // Block writes always ask for non-volatile memory; a parameter write asks only once
            // its own WriteParamToNvMemory is set.
            Assert.All(dbw, p => Assert.True(p.WriteParamToNVMemory));
            doc.Parameters.Channel1Priority.WriteParamToNvMemory = true;
            Assert.True(((UsbPacketPaw)doc.Parameters.Channel1Priority.GetParamWritePacket()).WriteParamToNVMemory);

            // the last data byte of a block is the CRC-8 of its data, over all the segments of a compressor
            foreach (IGrouping<string, UsbPacketDbw> block in dbw.GroupBy(Key))
            {
                // The segment data is joined in order, so a multi-segment compressor is checked as
                // one run, its last byte excluded from the CRC it holds.
                byte[] data = block.SelectMany(p => p.Data).ToArray();
                Assert.Equal(Crc1(data.Take(data.Length - 1)), data[data.Length - 1]);
            }

            // Reads mirror writes without segments: one PAR per parameter and exactly one DBR per
            // block.
            List<BaseUsbPacket> read = doc.GetAllReadPackets();
            Assert.Equal(45 + blocks.Count, read.Count);
            Assert.Equal(Enumerable.Range(1, 45), read.OfType<UsbPacketPar>().Select(p => (int)p.ParamId).OrderBy(i => i));
            Assert.Equal(blocks, read.OfType<UsbPacketDbr>().Select(Key).OrderBy(k => k));
        }

        [Fact]
        public void ParAndDbrReplies_LandInTheirPlaceInTheDocument()
        {
            AMDocument doc = NewDocument();

            // The PAR payload is the parameter id, then its value; only that parameter changes,
            // channel 2 keeping its default of 201, the 0 dB value.
            UsbPacketPar par = Assert.IsType<UsbPacketPar>(PacketFactory.BuildPacket(Reply("PAR", (byte)BaseParameter.AppParams.PARAM_VIRTUAL_C3_VALUE, 150)));
            doc.SetParameter(BaseParameter.CreateParameterFromPar(par));
            Assert.Equal(150, doc.Parameters.VirtualVolumeChan3.VVValue);
            Assert.Equal(201, doc.Parameters.VirtualVolumeChan2.VVValue);

            // the device keeps the name in 32 bytes, padded with zeros
            par = (UsbPacketPar)PacketFactory.BuildPacket(Reply("PAR", new byte[] { (byte)BaseParameter.AppParams.PARAM_ZONE_NAME, (byte)'H', (byte)'a', (byte)'l', (byte)'l' }.Concat(new byte[28]).ToArray()));
            // 4 name bytes and 28 zeros make the 32; the padding does not show in the name.
            doc.SetParameter(BaseParameter.CreateParameterFromPar(par));
            Assert.Equal("Hall", doc.Parameters.ZoneName.ZoneName);
            // A character outside ASCII is written as '?'.
            Assert.Equal((byte)'?', ((UsbPacketPaw)new ParamZoneName { ZoneName = "Zone \u20AC" }.GetParamWritePacket()).Data[5]);

            // A device answers DBR with the block header and the block's fields in the layout its DBW carries them
            BasicBlock[] sent =
            {
                new FilterBlock(FilterBlock.GeneralFilterType.ShelvingHigh2, 6400.0, -4.5, 0.7, false) { ChannelType = ChannelTypes.Output, ChannelIndex = 3, DspBlockIndex = 6 },
                new CrossoverBlock(CrossoverBlock.CrossoverFilterType.LinkwitzRiley4, CrossoverBlock.CrossoverFilterPassType.HighPass, 120.0, false) { ChannelType = ChannelTypes.Output, ChannelIndex = 2, DspBlockIndex = 2 },
                new CompressorBlock(-70.0, 3.0, 20.0, 800.0, -12.5, 4.0, 6.0, true) { ChannelType = ChannelTypes.MicLineInput, ChannelIndex = 5, DspBlockIndex = 1 },
                new StCompressorBlock(-60.0, 2.5, 50.0, 1000.0, -30.0, 8.0, -3.0, true) { ChannelType = ChannelTypes.StereoInput, ChannelIndex = 2, DspBlockIndex = 1 },
                new DelayBlock(480, false, DelayBlock.DelayUnits.Metres, -5.0) { ChannelType = ChannelTypes.Output, ChannelIndex = 1, DspBlockIndex = 1 },
                new VolumeBlock(-6.0, true) { ChannelType = ChannelTypes.Output, ChannelIndex = 3, DspBlockIndex = 1 },
                new TrimBlock(-12.0) { ChannelType = ChannelTypes.StereoInput, ChannelIndex = 4, DspBlockIndex = 2 },
                new InvertBlock(true) { ChannelType = ChannelTypes.MicLineInput, ChannelIndex = 8, DspBlockIndex = 1 },
                new PanBlock(-3.0, 25.0, true, true) { ChannelType = ChannelTypes.Output, ChannelIndex = 1, DspBlockIndex = 1 },
            };
            foreach (BasicBlock source in sent)
            {
                // Each DBR is built from its block's own DBW: the four header bytes, then only the
                // field bytes picked out of the joined DBW data.
                byte[] data = source.GetBlockWritePackets(false).Cast<UsbPacketDbw>().SelectMany(p => p.Data).ToArray();
                IEnumerable<byte> fields;
                switch (source.DspBlockType)
                {
                    // The fields start after 20 bytes for a filter, 40 for a crossover and 156 for
                    // either compressor; the other types use all their data but the last byte, the
                    // CRC.
                    case DspBlockTypes.Filter: fields = data.Skip(20).Take(20); break;
                    case DspBlockTypes.Crossover: fields = data.Skip(40).Take(16); break;
                    case DspBlockTypes.Compressor:
                    case DspBlockTypes.StCompressor: fields = data.Skip(120 + 36).Take(32); break;
                    default: fields = data.Take(data.Length - 1); break;
                }
                byte[] header = { (byte)source.ChannelType, (byte)source.ChannelIndex, (byte)source.DspBlockType, (byte)source.DspBlockIndex };
                UsbPacketDbr dbr = Assert.IsType<UsbPacketDbr>(PacketFactory.BuildPacket(Reply("DBR", header.Concat(fields).ToArray())));

                // CreateDspBlockFromDbr must choose the class from the header and rebuild a block
                // that writes exactly what the source writes.
                BasicBlock block = BasicBlock.CreateDspBlockFromDbr(dbr);
                Assert.IsType(source.GetType(), block);
                Assert.Equal(Wire(source), Wire(block));
                if (block is PanBlock)
                {
                    // the document has no pan block to replace
                    Assert.Throws<Exception>(() => doc.SetDspBlock(block));
                    continue;
                }
                doc.SetDspBlock(block);
                // The parsed object itself replaces the block at that key; the values are not
                // copied into the old one.
                Assert.Same(block, Blocks(doc).Single(b => Key(b) == Key(source)));
            }
        }

        [Fact]
        public void PacketFactory_ParsesMonitorAndSyncReplies_AndRefusesMalformedOnes()
        {
            // 51 zero bytes with three readings set; a reading left at zero comes out as -40 dB,
            // the bottom of the scale, as input 2 shows.
            byte[] moi = new byte[51];
            moi[1] = 0x0A; moi[2] = 0x3D;          // input 1: -20 dB (type 1)
            moi[4] = 0xCC; moi[5] = 0xCC;          // priority 1: -20 dB (type 2)
            moi[48] = 0x03; moi[49] = 0xFF; moi[50] = 0xFF; // stereo: 0 dB
            UsbPacketMoi mi = Assert.IsType<UsbPacketMoi>(PacketFactory.BuildPacket(Reply("MOI", moi)));
            Assert.Equal(-20.0, mi.MonitorMicLineInput1, 2);
            Assert.Equal(-20.0, mi.MonitorMicLineInPrio1, 2);
            Assert.Equal(-40.0, mi.MonitorMicLineInput2, 2);
            Assert.Equal(0.0, mi.MonitorStereoIn, 2);

            byte[] moo = new byte[27];
            moo[0] = 0x07; moo[1] = 0xFF; moo[2] = 0xFF;   // line out left: 0 dB (type 2)
            moo[19] = 0xCC; moo[20] = 0xCC;                // amplifier: -20 dB (type 2)
            UsbPacketMoo mo = Assert.IsType<UsbPacketMoo>(PacketFactory.BuildPacket(Reply("MOO", moo)));
            Assert.Equal(0.0, mo.MonitorLineOutLeft, 2);
            Assert.Equal(-20.0, mo.MonitorAmpOutMono, 2);

            // 29 bytes: twelve 201s, then 17 zeros, then a few changed; byte i feeds parameter i
            // for each one checked (3, 9, 13, 24, 25), 27 parameters in all, and byte 27 set to 1
            // reads back as the thermal flag.
            byte[] vpr = Enumerable.Repeat((byte)201, 12).Concat(new byte[17]).ToArray();
            vpr[3] = 150; vpr[9] = 4; vpr[13] = 1; vpr[24] = 2; vpr[25] = 1; vpr[27] = 1;
            UsbPacketVpr vp = Assert.IsType<UsbPacketVpr>(PacketFactory.BuildPacket(Reply("VPR", vpr)));
            BaseParameter[] ps = vp.GetDataAsAppParameters();
            Assert.Equal(new[] { 22, 23, 24, 25, 26, 27, 28, 29, 30, 31, 32, 33, 34, 35, 36, 37, 38, 39, 40, 41, 42, 43, 44, 45, 1, 3, 2 }, ps.Select(p => (int)p.GetParameterIndex()));
            Assert.Equal(150, ((ParamVirtualVolumeValue)ps[3]).VVValue);
            Assert.Equal(4, ((ParamVirtualFilterValue)ps[9]).VFValue);
            Assert.Equal(1, ((ParamVirtualVolumeFlags)ps[13]).VVFlags);
            Assert.Equal(ParamActiveBgm.BgmChannel.BGM_2, ((ParamActiveBgm)ps[24]).ActiveBgmChannel);
            Assert.True(((ParamVcaInputEnable)ps[25]).VcaInputEnable);
            Assert.True(vp.GetThermalModeData());
            Assert.False(vp.GetFaultModeData());

            // Malformed input gives null rather than an exception: null, a short frame, no start
            // byte, odd hex with no end byte, and an ACK frame with no payload.
            Assert.Null(PacketFactory.BuildPacket(null));
            Assert.Null(PacketFactory.BuildPacket(Encoding.ASCII.GetBytes("{MOI00")));            // too short
            Assert.Null(PacketFactory.BuildPacket(Encoding.ASCII.GetBytes("MOI0000000A3D20}")));  // no start byte
            Assert.Null(PacketFactory.BuildPacket(Encoding.ASCII.GetBytes("{MOI00000A3D2")));     // odd hex, no end byte
            Assert.Null(PacketFactory.BuildPacket(Reply("ACK")));
        }

        [Fact]
        public void Calculators_AndConverters_GiveKnownValues()
        {
            // EQ filters: the gain at the frequencies that define them, for the device (false) and for the graph (true)
            foreach (bool graph in new[] { false, true })
            {
                // A bell gives its full gain at its centre and none far below it.
                double[] bell = Response(new FilterBlock(FilterBlock.GeneralFilterType.Bell, 1000.0, 6.0, 1.4, false), graph, 1000.0, 20.0);
                Assert.Equal(6.0, bell[0], 3);
                Assert.Equal(0.0, bell[1], 2);
                // Butterworth filters of first and second order are 3.01 dB down at their corner.
                Assert.Equal(-3.01, Response(new FilterBlock(FilterBlock.GeneralFilterType.ButterworthLow2, 1000.0, 0.0, 1.0, false), graph, 1000.0)[0], 2);
                Assert.Equal(-3.01, Response(new FilterBlock(FilterBlock.GeneralFilterType.ButterworthHigh1, 1000.0, 0.0, 1.0, false), graph, 1000.0)[0], 2);
            }
            // A low shelf gives full gain at 20 Hz, half (3 dB) at its corner and none at 19 kHz;
            // the high shelf mirrors that with -12 dB.
            double[] lowShelf = Response(new FilterBlock(FilterBlock.GeneralFilterType.ShelvingLow2, 1000.0, 6.0, 0.7, false), false, 20.0, 1000.0, 19000.0);
            Assert.Equal(new[] { 6.0, 3.0, 0.0 }, lowShelf.Select(d => Math.Round(d, 1)));
            double[] highShelf = Response(new FilterBlock(FilterBlock.GeneralFilterType.ShelvingHigh1, 1000.0, -12.0, 0.7, false), false, 20.0, 1000.0, 19000.0);
            Assert.Equal(new[] { 0.0, -6.0, -12.0 }, highShelf.Select(d => Math.Round(d, 0)));
            // A notch cuts below -60 dB at its centre, an all-pass is flat everywhere, and a 12 dB
            // bell with the last constructor argument true gives 0 dB.
            Assert.True(Response(new FilterBlock(FilterBlock.GeneralFilterType.Notch, 1000.0, 0.0, 1.0, false), false, 1000.0)[0] < -60.0);
            Assert.All(Response(new FilterBlock(FilterBlock.GeneralFilterType.AllPass2, 1000.0, 0.0, 1.0, false), false, 20.0, 1000.0, 19000.0), d => Assert.Equal(0.0, d, 6));
            Assert.Equal(0.0, Response(new FilterBlock(FilterBlock.GeneralFilterType.Bell, 1000.0, 12.0, 1.0, true), false, 1000.0)[0], 6);

            // the DSP takes the feedback coefficients negated: y(n) = b0.x(n) + ... + a1'.y(n-1) + a2'.y(n-2)
            FilterBlock lowPass = new FilterBlock(FilterBlock.GeneralFilterType.ButterworthLow2, 1000.0, 0.0, 1.0, false);
            // The first three 32-bit words of the data divided by 2^23 (0x800000, the 0 dB value
            // of ConvertDecibelsTo5_23) give 1.815341 and -0.831006, the negated feedback terms,
            // then 0.003916, the first feed-forward term; the cast to int makes a negative word
            // negative.
            byte[] dbw = ((UsbPacketDbw)lowPass.GetBlockWritePackets(false)[0]).Data;
            Assert.Equal(1.815341, (int)UsbDataStream.ConvertBytesToUInt32(dbw, 0) / 8388608.0, 5);
            Assert.Equal(-0.831006, (int)UsbDataStream.ConvertBytesToUInt32(dbw, 4) / 8388608.0, 5);
            Assert.Equal(0.003916, (int)UsbDataStream.ConvertBytesToUInt32(dbw, 8) / 8388608.0, 5);

            // crossovers: sections and gain at the corner
            CrossoverBlock xo = new CrossoverBlock(CrossoverBlock.CrossoverFilterType.Butterworth4, CrossoverBlock.CrossoverFilterPassType.LowPass, 1000.0, false);
            // A fourth-order Butterworth crossover is two second-order sections; Bessel2 below is
            // one.
            Assert.Equal(2, CrossoverFilterCalculator.Process(xo, 48000.0, false).Length);
            double[] bw4 = Response(xo, 20.0, 1000.0, 4000.0);
            Assert.Equal(0.0, bw4[0], 2);
            Assert.Equal(-3.01, bw4[1], 2);
            // A fourth-order Butterworth loses 10·log10(1 + w^8), w being 4 kHz over 1 kHz each
            // prewarped by tan(pi·f/48000); at the corner w is 1, giving the -3.01 dB above.
            double warped = Math.Tan(Math.PI * 4000.0 / 48000.0) / Math.Tan(Math.PI * 1000.0 / 48000.0);  // bilinear transform
            Assert.Equal(-10.0 * Math.Log10(1.0 + Math.Pow(warped, 8)), bw4[2], 6);
            xo.EqType = CrossoverBlock.CrossoverFilterType.LinkwitzRiley4;
            xo.EqPassType = CrossoverBlock.CrossoverFilterPassType.HighPass;
            // A Linkwitz-Riley 4 high pass is 6.02 dB down at its corner.
            Assert.Equal(-6.02, Response(xo, 1000.0)[0], 2);
            xo.EqType = CrossoverBlock.CrossoverFilterType.Bessel2;
            Assert.Equal(1, CrossoverFilterCalculator.Process(xo, 48000.0, false).Length);
            xo.Bypass = true;
            Assert.Equal(0.0, Response(xo, 1000.0)[0], 6);

            // converters
            Assert.Equal(0x800000u, AdavConverters.ConvertDecibelsTo5_23(0.0));
            // 201 is the virtual volume for 0 dB, virtual value 9 is -96 dB, and 10 is the virtual
            // filter value for 0 dB.
            Assert.Equal(201, VirtualVolumeConverter.GetVirtualVolumeFromDb(0.0));
            Assert.Equal(-96.0, VirtualVolumeConverter.GetVirtualVolume(9));
            Assert.Equal(10, VirtualFilterConverter.GetVirtualFilterFromDb(0.0));
            // At 20 °C, 48000 samples, one second at 48 kHz, is 343 m of sound travel; 1 ms is 48
            // samples.
            Assert.Equal(343.0, DelayBlock.ConvertSamplesDelayToMetres(48000, 20.0), 6);
            Assert.Equal(48, DelayBlock.ConvertMillisecsToSamplesDelay(1.0));

            // CRC-8 check values, and a CRC run over several segments
            byte[] check = Encoding.ASCII.GetBytes("123456789");
            // Check values of "123456789" for the two CRC-8 kinds; a CRC started on the first four
            // bytes and ended on the other five must equal the one-pass CRC, whatever the 0x55
            // passed with Start.
            Assert.Equal(0xF4, Crc1(check));
            Assert.Equal(0xA1, Crc2(check));
            byte crc = BasicBlock.GetCrc8Multi(check.Take(4).ToList(), BasicBlock.Crc8MultiFlag.Start, 0x55);
            crc = BasicBlock.GetCrc8Multi(check.Skip(4).ToList(), BasicBlock.Crc8MultiFlag.End, crc);
            Assert.Equal(BasicBlock.GetCrc8(check.ToList()), crc);
        }

        [Fact]
        public void FirmwareImages_CompileIntoNfdAndNfmPackets()
        {
            // The parameters and program files hold text lists of hex bytes, bin holds a raw 64
            // KiB image; finally deletes all three.
            string parameters = Path.GetTempFileName();
            string program = Path.GetTempFileName();
            string bin = Path.GetTempFileName();
            try
            {
                File.WriteAllText(parameters, "0xAA\n");
                File.WriteAllText(program, "0xBB, 0xCC\n");
                // Compiles into two NFD packets, each ending with both CRCs of its own bytes: an
                // info block at 0xBF00 with the version as 1, 2, then revision 0x0304 high byte
                // first, then 0 and the stream length; and the stream itself at address 0.
                Fw.AdavFirmwareImage adav = new Fw.AdavFirmwareImage { ParametersFileName = parameters, ProgramFileName = program, VersionMajor = 1, VersionMinor = 2, VersionRevision = 0x0304 };
                Fw.UsbPacketNfd[] nfd = adav.Compile();

                // The bytes of the two files in the compiled layout, 7 and 9 bytes, 16 in all,
                // which is the length in the info block.
                byte[] stream = { 0x01, 0x00, 0x04, 0x00, 0x10, 0x00, 0xAA, 0x01, 0x00, 0x05, 0x00, 0x14, 0x00, 0xBB, 0xCC, 0x00 };
                byte[] info = { 1, 2, 3, 4, 0, (byte)stream.Length };
                Assert.Equal(2, nfd.Length);
                Assert.Equal(0xBF00, nfd[0].StartAddress);
                Assert.Equal(info.Concat(new[] { Crc1(info), Crc2(info) }), nfd[0].Data);
                Assert.Equal(0, nfd[1].StartAddress);
                Assert.Equal(stream.Concat(new[] { Crc1(stream), Crc2(stream) }), nfd[1].Data);
                // On the wire the packet is ASCII hex after the NFD command text.
                Assert.StartsWith("{NFD0001BF0008010203040010", Encoding.ASCII.GetString(nfd[0].ByteStream));

                // 0x1A00 + 0xD200 = 0xEC00, so the marker bytes at 0x1A00 and 0xEBFF are the first
                // and last bytes sent, and the four version bytes at 0xEB80 lie inside that range
                // too.
                byte[] image = new byte[0x10000];
                image[0x1A00] = 0x5A;
                image[0xEBFF] = 0xA5;
                image[0xEB80] = 1; image[0xEB81] = 2; image[0xEB82] = 0; image[0xEB83] = 3;
                File.WriteAllBytes(bin, image);
                Fw.MicroFirmwareImage micro = new Fw.MicroFirmwareImage { BinFileName = bin };
                Fw.UsbPacketNfm[] nfm;
                // Another stream holds the file open for reading, so Compile must open it
                // read-only and share it with readers.
                using (new FileStream(bin, FileMode.Open, FileAccess.Read, FileShare.Read))  // read by another at the same time
                    nfm = micro.Compile();

                byte[] sent = image.Skip(0x1A00).Take(0xD200).ToArray();
                // 0xD200 bytes fill 840 packets of 64; the two CRC bytes need one more, and the
                // info packet makes 842; the data packets start at 0, 64, 128 and so on.
                Assert.Equal(0xD200 / 64 + 2, nfm.Length);
                Assert.Equal(sent.Concat(new[] { Crc1(sent), Crc2(sent) }), nfm.Take(nfm.Length - 1).SelectMany(p => p.Data));
                Assert.Equal(Enumerable.Range(0, nfm.Length - 1).Select(i => i * 64), nfm.Take(nfm.Length - 1).Select(p => (int)p.StartAddress));
                // The info gives the four version bytes, then 0xD200, the length sent, high byte
                // first, and it goes to 0xDF00.
                byte[] microInfo = { 1, 2, 0, 3, 0xD2, 0x00 };
                Assert.Equal(0xDF00, nfm.Last().StartAddress);
                Assert.Equal(microInfo.Concat(new[] { Crc1(microInfo), Crc2(microInfo) }), nfm.Last().Data);
                Assert.All(nfm, p => Assert.InRange(p.ByteStream.Length, 11, (int)UsbDataStream.USB_MAX_PACKET_LENGTH));
            }
            finally
            {
                File.Delete(parameters);
                File.Delete(program);
                File.Delete(bin);
            }
        }
    }
}
