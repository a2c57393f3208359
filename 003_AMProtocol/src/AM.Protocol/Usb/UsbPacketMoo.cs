/*
 * Builds the MOO request and exposes output monitoring values from a received MOO reply. It uses
 * the same two constructors as the MOI packet: one caches a fixed request, the other keeps the
 * received stream.
 */
namespace AM.Protocol.Usb {
    public class UsbPacketMoo : BaseUsbMonPacket {
        public const string COMMAND_ID = UsbDataStream.PACKET_MOO;
        private UsbDataStream _dataStream;

        public UsbPacketMoo() {
            _dataStream = new UsbDataStream();

            // Produces 11 bytes: start byte, 'MOO', '0000' for transaction id 0, the checksum pair
            // and the end byte. Fields must be added before EndPacket so that the checksum covers
            // them.
            _dataStream.StartPacket();
            _dataStream.AddCommandString(UsbDataStream.PACKET_MOO);
            _dataStream.AddTransactionId(0);
            _dataStream.EndPacket();

            _txByteStream = _dataStream.ToByteStream();
            _cmdStr = UsbDataStream.PACKET_MOO;
        }

        /// <summary>
        /// Three outputs with three values each, at a stride of 9. The first value of each output
        /// goes through GetMonitoringDataType2 at 0, 9 and 18. The next two go through
        /// GetMonitoringDataType1 at +3 and +6.
        /// </summary>
        public double MonitorLineOutLeft {
            get { return GetMonitoringDataType2(0);  }
        }

        public double MonitorLineOutLeftCompIn {
            get { return GetMonitoringDataType1(3); }
        }

        public double MonitorLineOutLeftCompGr {
            get { return GetMonitoringDataType1(6); }
        }

        public double MonitorLineOutRight {
            get { return GetMonitoringDataType2(9); }
        }

        public double MonitorLineOutRightCompIn {
            get { return GetMonitoringDataType1(12); }
        }

        public double MonitorLineOutRightCompGr {
            get { return GetMonitoringDataType1(15); }
        }

        public double MonitorAmpOutMono {
            get { return GetMonitoringDataType2(18); }
        }

        public double MonitorAmpOutMonoCompIn {
            get { return GetMonitoringDataType1(21); }
        }

        public double MonitorAmpOutMonoCompGr {
            get { return GetMonitoringDataType1(24); }
        }

        public UsbPacketMoo(byte[] byteStream) {
            _rxByteStream = byteStream;
            _cmdStr = UsbDataStream.PACKET_MOO;
        }

        public override byte[] ByteStream {
            get { return _txByteStream; }
        }
    }

}
