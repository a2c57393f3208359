using AM.Protocol.Usb;

namespace AM.Protocol.Firmware
{
    /// <summary>
    /// Restore device configuration from non-volatile memory.
    /// </summary>
    public class UsbPacketRes : BaseUsbPacket
    {
        public UsbPacketRes()
        {
            _cmdStr = "RES";
        }

        /// <summary>
        /// Overridden to return the byte stream of the RES packet.
        /// </summary>
        public override byte[] ByteStream
        {
            get
            {
                //Create a byte stream.
                UsbDataStream pkt = new UsbDataStream();

                // This packet has no payload, only the start byte, the command code, transaction
                // id 1 and the end byte.
                pkt.StartPacket();
                pkt.AddCommandString(_cmdStr);
                pkt.AddTransactionId(1);
                pkt.EndPacket();

                return pkt.ToByteStream();
            }
        }
    }
}
