/*
 * Builds the MOI request and exposes monitoring values from a received MOI reply. The
 * parameterless constructor assembles a fixed request once through UsbDataStream and caches it in
 * _txByteStream. The byte-array constructor only keeps the received stream in _rxByteStream. The
 * monitoring properties pass fixed offsets to the inherited GetMonitoringDataType1 and
 * GetMonitoringDataType2 helpers.
 */
namespace AM.Protocol.Usb {
    public class UsbPacketMoi : BaseUsbMonPacket {
        public const string COMMAND_ID = UsbDataStream.PACKET_MOI;
        private UsbDataStream _dataStream;

        public UsbPacketMoi() {
            _dataStream = new UsbDataStream();

            // Order matters: StartPacket clears the list and writes the start byte, and EndPacket
            // sums every byte added so far into the checksum, so all fields must go between them.
            // The result is 11 bytes: start byte, 'MOI', '0000' for transaction id 0, two hex
            // checksum characters, end byte.
            _dataStream.StartPacket();
            _dataStream.AddCommandString(UsbDataStream.PACKET_MOI);
            _dataStream.AddTransactionId(0);
            _dataStream.EndPacket();

            _txByteStream = _dataStream.ToByteStream();
            _cmdStr = UsbDataStream.PACKET_MOI;
        }

        /// <summary>
        /// Input values sit at offsets 0, 6, ..., 42 and priorities at 3, 9, ..., 45, so each of
        /// the eight channels spans a stride of 6. The stereo input follows at 48.
        /// </summary>
        public double MonitorMicLineInput1 {    // inputs
            get { return GetMonitoringDataType1(0);  }
        }

        public double MonitorMicLineInput2 {
            get { return GetMonitoringDataType1(6); }
        }

        public double MonitorMicLineInput3 {
            get { return GetMonitoringDataType1(12); }
        }

        public double MonitorMicLineInput4 {
            get { return GetMonitoringDataType1(18); }
        }

        public double MonitorMicLineInput5 {
            get { return GetMonitoringDataType1(24); }
        }

        public double MonitorMicLineInput6 {
            get { return GetMonitoringDataType1(30); }
        }

        public double MonitorMicLineInput7 {
            get { return GetMonitoringDataType1(36); }
        }

        public double MonitorMicLineInput8 {
            get { return GetMonitoringDataType1(42); }
        }

        public double MonitorMicLineInPrio1 {   // priorities
            get { return GetMonitoringDataType2(3);  }
        }

        public double MonitorMicLineInPrio2 {
            get { return GetMonitoringDataType2(9); }
        }

        public double MonitorMicLineInPrio3 {
            get { return GetMonitoringDataType2(15); }
        }

        public double MonitorMicLineInPrio4 {
            get { return GetMonitoringDataType2(21); }
        }

        public double MonitorMicLineInPrio5 {
            get { return GetMonitoringDataType2(27); }
        }

        public double MonitorMicLineInPrio6 {
            get { return GetMonitoringDataType2(33); }
        }

        public double MonitorMicLineInPrio7 {
            get { return GetMonitoringDataType2(39); }
        }

        public double MonitorMicLineInPrio8 {
            get { return GetMonitoringDataType2(45); }
        }

        public double MonitorStereoIn {
            get { return GetMonitoringDataType1(48); }
        }

        /// <summary>
        /// Builds no request. ByteStream returns _txByteStream, which only the parameterless
        /// constructor assigns in this class.
        /// </summary>
        public UsbPacketMoi(byte[] byteStream) {
            _rxByteStream = byteStream;
            _cmdStr = UsbDataStream.PACKET_MOI;
        }

        public override byte[] ByteStream {
            get { return _txByteStream; }
        }
    }
}
