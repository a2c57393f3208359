using System;
using AM.Protocol.Usb;

namespace AM.Protocol.Firmware
{
    /// <summary>
    /// ADAV4604 firmware DBW packet.
    /// </summary>
    public class UsbPacketDbw : BaseUsbPacket
    {
        /// <summary>
        /// The payload limit is 60 bytes, lower than the 64 used by the other firmware packets.
        /// </summary>
        public const int MAXIMUM_DATA_LENGTH = 60;

        private byte _multiSegmentFlag;
        private byte _channelType;
        private byte _channelNumber;
        private byte _dspType;
        private byte _indexNumber;
        private byte _writeToNv;
        private byte[] _data;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public UsbPacketDbw()
        {
            _cmdStr = "DBW";
        }

        /// <summary>
        /// Multi segment flag. Indicates if MCU packet should be used to handle more than 64 bytes of data at a time.
        /// </summary>
        public byte MultiSegmentFlag
        {
            get { return _multiSegmentFlag; }
            set { _multiSegmentFlag = value; }
        }

        /// <summary>
        /// Write data to non-volatile memory flag.
        /// </summary>
        public byte WriteToNvMemory
        {
            get { return _writeToNv; }
            set { _writeToNv = value; }
        }

        /// <summary>
        /// Channel type.
        /// </summary>
        public byte ChannelType
        {
            get { return _channelType; }
            set { _channelType = value; }
        }

        /// <summary>
        /// Channel number.
        /// </summary>
        public byte ChannelNumber
        {
            get { return _channelNumber; }
            set { _channelNumber = value; }
        }

        /// <summary>
        /// DSP type.
        /// </summary>
        public byte DspType
        {
            get { return _dspType; }
            set { _dspType = value; }
        }

        /// <summary>
        /// Data index.
        /// </summary>
        public byte IndexNumber
        {
            get { return _indexNumber; }
            set { _indexNumber = value; }
        }

        /// <summary>
        /// Parameter data.
        /// </summary>
        public byte[] Data
        {
            get { return _data; }

            set
            {
                // Null clears the data. Arrays of up to 60 bytes are stored by reference, so later
                // changes to the caller's array show up in ByteStream. Longer arrays throw and
                // leave the previous data in place.
                if (value == null)
                {
                    _data = null;
                    return;
                }

                if (value.Length <= MAXIMUM_DATA_LENGTH)
                {
                    _data = value;
                }
                else throw new ArgumentException("UsbPacketDbw::Data::Array length too long.");
            }
        }

        /// <summary>
        /// Overridden to return the byte stream of the DBW packet.
        /// </summary>
        public override byte[] ByteStream
        {
            get
            {
                //Create a byte stream.
                UsbDataStream pkt = new UsbDataStream();

                pkt.StartPacket();
                pkt.AddCommandString(_cmdStr);
                // The transaction id is always 1.
                pkt.AddTransactionId(1);

                // Six header bytes, in this fixed order, come before the length byte.
                pkt.AddData(_multiSegmentFlag);
                pkt.AddData(_channelType);
                pkt.AddData(_channelNumber);
                pkt.AddData(_dspType);
                pkt.AddData(_indexNumber);
                pkt.AddData(_writeToNv);
                // Data must be set before ByteStream is read, because a null array throws on
                // .Length. The length always fits in one byte since the setter caps it at 60.
                pkt.AddData((byte)_data.Length);
                pkt.AddData(_data);

                pkt.EndPacket();

                return pkt.ToByteStream();
            }
        }
    }
}
