/*
 * Builds a parameter read request, in which the parameter id is followed by 66 zero bytes. Also
 * parses the reply, in which the id sits at byte 6 of the decoded stream and its data starts at
 * byte 7.
 */
namespace AM.Protocol.Usb
{
    public class UsbPacketPar : BaseUsbPacket
    {
        public const string COMMAND_ID = UsbDataStream.PACKET_PAR;
        public const int MAXIMUM_DATA_LENGTH = 66;

        byte _paramId;
        byte[] _data;

        public UsbPacketPar()
        {
            _cmdStr = "PAR";
            this._paramId = 0;
        }

        public byte ParamId
        {
            get { return _paramId; }
            set { _paramId = value; }
        }

        public UsbPacketPar(byte[] byteStream)
        {
            _cmdStr = "PAR";
            this._data = byteStream;
            this.ParamId = this._data[6];
        }

        public byte GetReturnedParameterData(int offset)
        {
            try
            {
                // A null stream or an offset past the end returns 0, so a short reply reads as
                // zeros.
                return this._data[offset + 7];
            }
            catch
            {
                return 0;
            }
        }

        public override byte[] ByteStream
        {
            get
            {
                UsbDataStream ds = new UsbDataStream();
                ds.StartPacket();
                ds.AddCommandString(this._cmdStr);
                ds.AddTransactionId(0x01);
                ds.AddData(_paramId);
                for (int i = 0; i < MAXIMUM_DATA_LENGTH; i++)
                {
                    ds.AddData((byte)0x00);
                }
                ds.EndPacket();
                return ds.ToByteStream();
            }
        }
    }
}
