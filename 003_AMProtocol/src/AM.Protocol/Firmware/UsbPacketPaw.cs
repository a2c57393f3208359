using System;
using AM.Protocol.Usb;

namespace AM.Protocol.Firmware
{
    /// <summary>
    /// ADAV4604 firmware PAW packet.
    /// </summary>
    public class UsbPacketPaw : BaseUsbPacket
    {
        /// <summary>
        /// The payload is limited to 64 bytes.
        /// </summary>
        public const int MAXIMUM_DATA_LENGTH = 64;

        private byte _paramId;
        private byte[] _data;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public UsbPacketPaw()
        {
            _cmdStr = "PAW";
        }

        /// <summary>
        /// Parameter Id.
        /// </summary>
        public byte ParamId
        {
            get { return _paramId; }
            set { _paramId = value; }
        }

        /// <summary>
        /// Data associated with the parameter.
        /// </summary>
        public byte[] Data
        {
            get { return _data; }

            set
            {
                // Null clears the data. Arrays of up to 64 bytes are stored by reference, and
                // longer arrays throw, keeping the previous value.
                if (value == null)
                {
                    _data = null;
                    return;
                }

                if (value.Length <= MAXIMUM_DATA_LENGTH)
                {
                    _data = value;
                }
                else throw new ArgumentException("UsbPacketPaw::Data::Array length too long.");
            }
        }

        /// <summary>
        /// Overridden to return the byte stream of the PAW packet.
        /// </summary>
        public override byte[] ByteStream
        {
            get
            {
                //Create a byte stream.
                UsbDataStream pkt = new UsbDataStream();

                pkt.StartPacket();
                pkt.AddCommandString(_cmdStr);
                pkt.AddTransactionId(1);

                pkt.AddData(_paramId);
                // Unlike NFM and TAS, no length byte is written: the payload follows the parameter
                // id directly.
                pkt.AddData(_data);

                pkt.EndPacket();

                return pkt.ToByteStream();
            }
        }
    }
}
