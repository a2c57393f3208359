using AM.Protocol.Usb;

namespace AM.Protocol.Firmware
{
    /// <summary>
    /// ACK packet.
    /// </summary>
    public class UsbPacketAck : BaseUsbPacket
    {
        public UsbPacketAck()
        {
            _cmdStr = "ACK";
        }

        /// <summary>
        /// Overridden to return the byte stream of the ACK packet.
        /// </summary>
        public override byte[] ByteStream
        {
            get
            {
                UsbDataStream pkt = new UsbDataStream();

                pkt.StartPacket();
                pkt.AddCommandString(_cmdStr);
                pkt.EndPacket();

                return pkt.ToByteStream();
            }
        }
    }
}
