/*
 * Builds a PAW packet carrying a parameter id, a non-volatile write flag and up to 64 data bytes.
 * Fields come from the constructors or the properties. The stream is rebuilt from them on every
 * read of ByteStream, so changes made after construction appear in the next read.
 */
namespace AM.Protocol.Usb {
    using System;

    public class UsbPacketPaw : BaseUsbPacket, INonVolatilePacket {
        public const string COMMAND_ID = UsbDataStream.PACKET_PAW;
        /// <summary>
        /// 64 data bytes become 128 hex characters, so a full packet is 1+3+4+2+2+128+2+1 = 143
        /// bytes, within USB_MAX_PACKET_LENGTH of 145.
        /// </summary>
        public const int MAXIMUM_DATA_LENGTH = 32*2;

        private byte _paramId;
        private byte[] _data;
        private bool _writeParamToNvMemory;

        public UsbPacketPaw() {
            _cmdStr = UsbDataStream.PACKET_PAW;
        }

        /// <summary>
        /// Parameter id, indexes into device parameter table
        /// </summary>
        public byte ParamId {
            get { return _paramId; }
            set { _paramId = value; }
        }

        /// <summary>
        /// Chaining to this() sets _cmdStr before the id and flag are stored.
        /// </summary>
        public UsbPacketPaw(byte pId, bool nvWrite)
            : this() {
            _paramId = pId;
            _writeParamToNvMemory = nvWrite;
        }

        /// <summary>
        /// Denotes that the data being sent should be saved to the non-volatile memory (Flash)
        /// </summary>
        public bool WriteParamToNVMemory {
            get {
                return _writeParamToNvMemory;
            }
            set {
                _writeParamToNvMemory = value;
            }
        }

        /// <summary>
        /// Actual data to update the parameter with.
        /// </summary>
        public byte[] Data {
            get {
                return _data;
            }
            set {
                if (value == null) {
                    _data = null;
                    return;
                }

                // A too-long array throws and leaves the previous data in place. An accepted array
                // is kept by reference, so later changes to the caller's array change the packet.
                if (value.Length <= MAXIMUM_DATA_LENGTH) {
                    _data = value;
                } else {
                    throw new ArgumentException("UsbPacketPaw::Data::Array length too long.");
                }
            }
        }


        public override byte[] ByteStream {
            get {
                UsbDataStream ds = new UsbDataStream();
                ds.StartPacket();
                ds.AddCommandString(_cmdStr);
                // The transaction id is fixed at 1 and encoded as '0001'. The flag that follows
                // adds '00' or '01'.
                ds.AddTransactionId(1);
                ds.AddData(_paramId);
                ds.AddData(_writeParamToNvMemory);
                ds.AddData(_data);
                ds.EndPacket();

                return ds.ToByteStream();
            }
        }

        /// <summary>
        /// The hash is the parameter id alone, ranging from 0 to 255, so packets for the same
        /// parameter share a hash whatever their data.
        /// </summary>
        public override int GetHashCode() {
            return _paramId;
        }
    }
}
