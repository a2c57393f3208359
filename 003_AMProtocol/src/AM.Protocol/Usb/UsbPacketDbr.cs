/*
 * Builds a DSP block read request and parses its reply. The request carries channel type, channel
 * index, block type and block index as one byte each, followed by 63 zero bytes. The reply
 * constructor takes the decoded stream from PacketFactory and reads the same four fields from
 * bytes 6 to 9. It exposes the returned data as 32-bit words starting at byte 10.
 */
using Dsp = AM.Protocol.Dsp;

namespace AM.Protocol.Usb
{
    public class UsbPacketDbr : BaseUsbPacket
    {
        public const string COMMAND_ID = UsbDataStream.PACKET_DBR;
        public const int MAXIMUM_DATA_LENGTH = 63;

        /// <summary>
        /// Set only by the reply constructor; on a request object it stays null.
        /// </summary>
        byte[] _data;
        Dsp.DspBlockTypes _dspBlockType;
        int _dspBlockIndex;
        Dsp.ChannelTypes _channelType;
        int _channelIndex;

        public UsbPacketDbr()
        {
            _cmdStr = "DBR";
            this._dspBlockIndex = 0;
            this._dspBlockType = Dsp.DspBlockTypes.Unknown;
            this._channelIndex = 0;
            this._channelType = Dsp.ChannelTypes.Unknown;
            this._data = null;
        }

        public Dsp.DspBlockTypes DspBlockType
        {
            get { return _dspBlockType; }
            set { _dspBlockType = value; }
        }

        public int DspBlockIndex
        {
            get { return _dspBlockIndex; }
            set { _dspBlockIndex = value; }
        }

        public Dsp.ChannelTypes ChannelType
        {
            get { return _channelType; }
            set { _channelType = value; }
        }

        public int ChannelIndex
        {
            get { return _channelIndex; }
            set { _channelIndex = value; }
        }

        /// <summary>
        /// Copies a block's addressing so the request targets that block; call this before reading
        /// ByteStream.
        /// </summary>
        public void CompileHeader(Dsp.BasicBlock block)
        {
            this.ChannelIndex = block.ChannelIndex;
            this.ChannelType = block.ChannelType;
            this.DspBlockIndex = block.DspBlockIndex;
            this.DspBlockType = block.DspBlockType;
        }

        public UsbPacketDbr(byte[] byteStream)
        {
            _cmdStr = "DBR";
            this._data = byteStream;
            this.ChannelType = (Dsp.ChannelTypes)this._data[6];
            this.ChannelIndex = this._data[7];
            this.DspBlockType = (Dsp.DspBlockTypes)this._data[8];
            this.DspBlockIndex = this._data[9];
        }

        public uint GetReturnedDspData(int offset)
        {
            try
            {
                // offset counts bytes after the header, so offset 4 reads from byte 14. Any
                // failure is reported as 0.
                return UsbDataStream.ConvertBytesToUInt32(this._data, offset + 10);
            }
            catch
            {
                return 0;
            }
        }

        public override byte[] ByteStream
        {
            get
            {
                UsbDataStream ds = new UsbDataStream();
                ds.StartPacket();
                ds.AddCommandString(this._cmdStr);
                ds.AddTransactionId(0x01);
                ds.AddData((byte)_channelType);
                // These casts keep only the low eight bits, so an index of 300 is sent as 44.
                ds.AddData((byte)_channelIndex);
                ds.AddData((byte)_dspBlockType);
                ds.AddData((byte)_dspBlockIndex);
                // The zero padding gives every request the same length.
                for (int i = 0; i < MAXIMUM_DATA_LENGTH; i++)
                {
                    ds.AddData((byte)0x00);
                }
                ds.EndPacket();
                return ds.ToByteStream();
            }
        }
    }
}
