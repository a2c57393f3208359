/*
 * Builds a DSP block write packet. After the transaction id, the stream holds a segment marker,
 * channel type, channel index, block type, block index, the NV-write flag, a length byte, and up
 * to 60 data bytes. The marker constants tell a single segment apart from the start, continuing
 * and final segments of a multi-packet write. CompileHeader fills every sent field except Data,
 * which must be set separately.
 */
using System;

namespace AM.Protocol.Usb
{
    public class UsbPacketDbw : BaseUsbPacket, INonVolatilePacket
    {
        public const string COMMAND_ID = UsbDataStream.PACKET_DBW;
        public const byte DBW_SINGLE_SEGMENT = 0x00;
        public const byte DBW_MULTI_SEGMENT_START = 0xFF;
        public const byte DBW_MULTI_SEGMENT_CONTINUE = 0xFE;
        public const byte DBW_MULTI_SEGMENT_END = 0x01;
        public const int MAXIMUM_DATA_LENGTH = 60;

        byte[] _data;
        Dsp.DspBlockTypes _dspBlockType;
        int _dspBlockIndex;
        Dsp.ChannelTypes _channelType;
        int _channelIndex;
        bool _doNvWrite;
        byte _multiSegmentValue;

        public UsbPacketDbw()
        {
            _cmdStr = "DBW";
            this._dspBlockIndex = 0;
            this._dspBlockType = Dsp.DspBlockTypes.Unknown;
            this._channelIndex = 0;
            this._channelType = Dsp.ChannelTypes.Unknown;
            this._doNvWrite = false;
            this._multiSegmentValue = DBW_SINGLE_SEGMENT;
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

        public bool WriteParamToNVMemory
        {
            get { return _doNvWrite; }
            set { _doNvWrite = value; }
        }

        public byte MultiSegmentValue
        {
            get { return _multiSegmentValue; }
            set { _multiSegmentValue = value; }
        }

        public byte[] Data
        {
            get { return _data; }

            set
            {
                // Null is accepted here, but ByteStream reads the length of Data, so Data must be
                // non-null before the stream is built.
                if (null == value)
                {
                    _data = null;
                }
                else
                {
                    // The limit is 60, so the length byte sent ahead of the data always fits.
                    if (value.Length > MAXIMUM_DATA_LENGTH)
                    {
                        throw new ArgumentException("UsbPacketPaw::Data::Array length too long.");
                    }
                    _data = value;
                }
            }
        }

        /// <summary>
        /// Sets every field that ByteStream sends except Data.
        /// </summary>
        public void CompileHeader(Dsp.BasicBlock block, bool doNvWrite, byte multiSegValue)
        {
            this.ChannelIndex = block.ChannelIndex;
            this.ChannelType = block.ChannelType;
            this.DspBlockIndex = block.DspBlockIndex;
            this.DspBlockType = block.DspBlockType;
            this.WriteParamToNVMemory = doNvWrite;
            this.MultiSegmentValue = multiSegValue;
        }

        public override byte[] ByteStream
        {
            get
            {
                UsbDataStream ds = new UsbDataStream();
                ds.StartPacket();
                ds.AddCommandString(this._cmdStr);
                ds.AddTransactionId(0x01);
                // The segment marker comes first, ahead of the four addressing bytes that DBR also
                // sends.
                ds.AddData(_multiSegmentValue);
                ds.AddData((byte)_channelType);
                ds.AddData((byte)_channelIndex);
                ds.AddData((byte)_dspBlockType);
                ds.AddData((byte)_dspBlockIndex);
                ds.AddData(_doNvWrite);
                ds.AddData((byte)_data.Length);
                ds.AddData(_data);
                ds.EndPacket();
                return ds.ToByteStream();
            }
        }

        public override int GetHashCode()
        {
            // The hash joins the decimal digits of the four address fields and parses the result
            // back: channel type 1, index 2, block type 3 and index 4 give 1234.
            return Convert.ToInt32(string.Format("{0}{1}{2}{3}", (int)_channelType, _channelIndex, (int)_dspBlockType, _dspBlockIndex));
        }
    }
}
