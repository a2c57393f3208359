namespace AM.Protocol.Usb
{
    /// <summary>
    /// NAK packet: the device refuses a request.
    /// </summary>
    public class UsbPacketNak : BaseUsbPacket
    {
        public const string COMMAND_ID = UsbDataStream.PACKET_NAK;

        public UsbPacketNak()
        {
            _cmdStr = COMMAND_ID;
        }

        /// <summary>
        /// Overridden to return the byte stream of the NAK packet.
        /// </summary>
        public override byte[] ByteStream
        {
            get
            {
                UsbDataStream pkt = new UsbDataStream();

                pkt.StartPacket();
                pkt.AddCommandString(_cmdStr);
                // Unlike ACK, this packet carries transaction id 1 between the command string and
                // the end marker.
                pkt.AddTransactionId(1);
                pkt.EndPacket();

                return pkt.ToByteStream();
            }
        }
    }
}
