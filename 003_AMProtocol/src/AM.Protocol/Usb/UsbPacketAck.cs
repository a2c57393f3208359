using AM.Protocol.Usb;

namespace AM.Protocol.Usb
{
    /// <summary>
    /// ACK packet.
    /// </summary>
    public class UsbPacketAck : BaseUsbPacket
    {
        /// <summary>
        /// Unlike the DBR, DBW, NAK, PAR and PAW packets, no transaction id is added between the
        /// command string and the end of the packet.
        /// </summary>
        public const string COMMAND_ID = UsbDataStream.PACKET_ACK;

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
