using System;
using AM.Protocol.Usb;

namespace AM.Protocol.Firmware
{
    /// <summary>
    /// ADAV4604 firmware NFD packet.
    /// </summary>
    public class UsbPacketNfd : BaseUsbPacket
    {
        public const string COMMAND_ID = UsbDataStream.PACKET_NFD;
        /// <summary>
        /// The payload length goes out in a single byte, and the setter rejects anything longer
        /// than this.
        /// </summary>
        public const int MAXIMUM_DATA_LENGTH = 64;

        private UInt16 _startAddr;
        private byte[] _data;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public UsbPacketNfd()
        {
            _cmdStr = "NFD";
        }

        /// <summary>
        /// Starting address of the data payload.
        /// </summary>
        public UInt16 StartAddress
        {
            get { return _startAddr; }
            set { _startAddr = value; }
        }

        /// <summary>
        /// Data associated with the firmware.
        /// </summary>
        public byte[] Data
        {
            get { return _data; }

            set
            {
                if (value == null)
                {
                    _data = null;
                    return;
                }

                // Null is accepted here, but ByteStream reads the data length, so Data must hold
                // an array before the stream is built. An empty array is allowed.
                if (value.Length <= MAXIMUM_DATA_LENGTH)
                {
                    _data = value;
                }
                else throw new ArgumentException("UsbPacketNfd::Data::Array length too long.");
            }
        }

        /// <summary>
        /// Overridden to return the byte stream of the NFD packet.
        /// </summary>
        public override byte[] ByteStream
        {
            get
            {
                //Create a byte stream.
                UsbDataStream pkt = new UsbDataStream();

                // Layout: start, "NFD", transaction id, 16-bit start address, one length byte, the
                // data, end.
                pkt.StartPacket();
                pkt.AddCommandString(_cmdStr);
                // Every NFD packet uses transaction id 1.
                pkt.AddTransactionId(1);

                pkt.AddData(_startAddr);
                pkt.AddData((byte)_data.Length);
                pkt.AddData(_data);

                pkt.EndPacket();

                return pkt.ToByteStream();
            }
        }
    }
}

namespace AM.Protocol.Usb
{
    /// <summary>
    /// The ADAV4604 firmware NFD packet under the name the USB packet layer (and DeviceCommsService) uses.
    /// </summary>
    public class UsbPacketNfd : AM.Protocol.Firmware.UsbPacketNfd
    {
    }
}
